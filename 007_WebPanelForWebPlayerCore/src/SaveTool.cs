/*
 * A hidden tool that saves the current analysis when the preference license key passes
 * License.Check. IsEnabledCore refreshes the license flag that both execute paths read.
 * ExecuteAndPromptCore returns one MessageModel reporting success, a save error or a license
 * problem, while ExecuteCore only logs failures.
 */
using System;
using System.Collections.Generic;
using Spotfire.Dxp.Application;
using System.Reflection;
using log4net;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.License;
using Spotfire.Dxp.Application.Extension;

namespace ClientAutomationCommon.Core
{
	public class SaveTool : CustomTool<AnalysisApplication>
	{
    private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// False until IsEnabledCore runs, so an earlier execution reports the license message
		/// instead of saving.
		/// </summary>
		bool m_isLicenseOK;

    public SaveTool() : base("Web Player Save", License.Functions.seltezoWebPlayerSaveLicense)
    {
      m_logger.Debug("WebPlayerSaveTool Constructor");
    }

    /// <summary>
    /// Always enabled; it only re-reads the license key and caches the check result.
    /// </summary>
    protected override bool IsEnabledCore(AnalysisApplication context)
    {
      m_isLicenseOK = License.Check(context.GetService<PreferenceManager>().GetPreference<Preference>().LicenseKey);
      return true;
    }
   

    protected override bool IsVisibleCore(AnalysisApplication p_context)
  	{ 
  		return false;  
  	}	

    /// <summary>
    /// Not an iterator: the save happens as soon as this is called, and the list always holds
    /// exactly one message.
    /// </summary>
    protected override IEnumerable<object> ExecuteAndPromptCore(AnalysisApplication p_context)
    {
      var l_result = new List<object>();
      if (m_isLicenseOK)
      {
        try
        {
          p_context.Save();
          l_result.Add(new MessageModel("Saving document ok"));
        }
        catch (Exception ex)
        {
          m_logger.Error("Error on save", ex);
          l_result.Add(new MessageModel("Error on saving document. Please contact administrator"));
        }
      }
      else
      {
        l_result.Add(new MessageModel("The license is not set, or has expired. Please set a correct license number"));
      }
      return l_result;
    }

    /// <summary>
    /// Save exceptions are logged and swallowed, so the caller gets no failure signal.
    /// </summary>
    protected override void ExecuteCore(AnalysisApplication p_context)
    {
      if (m_isLicenseOK)
      {
        try
        {
          p_context.Save();
        }
        catch (Exception ex)
        {
          m_logger.Error("Error on save", ex);
        }
      }
      else
      {
        m_logger.Warn("The license is not set, or has expired. Please set a correct license number");
      }
    }
  }
}
