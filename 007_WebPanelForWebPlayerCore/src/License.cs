/*
 * Declares the licensed functions that gate the tools and the documentation entry. It also offers
 * a Check helper that validates a key against the project name in ApplicationContext. The tools
 * pass these functions to their base constructors and call Check with the key from preferences.
 */
using System.Linq;
using Spotfire.Dxp.Application;
using log4net;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.License;
using SeltezoLicensing;

namespace ClientAutomationCommon.Core
{
  public class License : CustomLicense
  {
    private static readonly ILog Logger = LogManager.GetLogger(typeof(License));

    /// <summary>License Functions</summary>
    public sealed new class Functions : CustomLicense.Functions
    {
  
      /// <summary>
      /// Handed to the PythonTool base constructor; seltezoWebPlayerSaveLicense plays the same role
      /// for SaveTool.
      /// </summary>
      public static LicensedFunction seltezoWebPlayerPythonLicense = CreateLicensedFunction("seltezoWebPlayerPython", "Seltezo Web Player Python", @"Tool to execute Iron Python on a Web Player document using a document property.");
      public static LicensedFunction seltezoWebPlayerSaveLicense = CreateLicensedFunction("seltezoWebPlayerSave", "Seltezo Web Player Save", @"Tool to save document on a Web Player from javascript API");
      public static LicensedFunction seltezoConnectorDocumentationLicense = CreateLicensedFunction("seltezoConnectorDocumentation", "Seltezo Connector Documentation", @"Tool to open the Seltezo documentation.");

    }
    
    /// <summary>
    /// The result becomes m_isLicenseOK in both tools, gating every execution.
    /// </summary>
    public static bool Check(string p_licenseKey)
    {
      return CheckLicense.CheckLicenseKey(p_licenseKey, ApplicationContext.LicenseProjectName);
    }
  }
}
