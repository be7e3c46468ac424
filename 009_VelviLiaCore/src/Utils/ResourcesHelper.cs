/*
 * Exposes the plug-in's embedded strings and icons as static properties, each reading one named
 * entry through one shared ResourceManager. Lookups pass Culture, which starts unset, so the
 * ResourceManager falls back to the current UI culture; assigning Culture switches every property
 * at once. The presenter builds local page paths from the DefaultURL, ErrorBaseURL and
 * ExpiredLicenseKeyURL entries.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

using log4net.Appender;

using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;

using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
namespace VelviLia.Core.Utils
{
    public static class ResourcesHelper
    {

        /// <summary>
        /// The base name is the assembly's simple name plus ".Properties.Resources", which must
        /// match the manifest name of the embedded resources. If it does not, every lookup throws
        /// MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(ResourcesHelper).Assembly.GetName().Name + ".Properties.Resources", typeof(ResourcesHelper).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string BasicCustomPanelFactoryID
        {
            get { return ResourceManager.GetString("BasicCustomPanelFactoryID", Culture); }
        }

        public static Icon BasicCustomPanelIcon
        {
            // The cast assumes the entry is stored as an Icon. For an unknown key GetObject
            // returns null, and the cast passes null through.
            get { return ((Icon)(ResourceManager.GetObject("BasicCustomPanelIcon", Culture))); }
        }

        /// <summary>
        /// The presenter appends this value after an html folder beside the assembly to form the
        /// local fallback page path.
        /// </summary>
        public static string DefaultURL
        {
            get { return ResourceManager.GetString("DefaultURL", Culture); }
        }

        public static Icon SelteZoNicon
        {
            get { return ((Icon)(ResourceManager.GetObject("SelteZoNicon", Culture))); }
        }

        public static string ErrorBaseURL
        {
            get { return ResourceManager.GetString("ErrorBaseURL", Culture); }
        }

        public static string ExpiredLicenseKeyURL
        {
            get { return ResourceManager.GetString("ExpiredLicenseKeyURL", Culture); }
        }

        public static string HelpMenuText
        {
            get { return ResourceManager.GetString("HelpMenuText", Culture); }
        }

        public static string Key
        {
            get { return ResourceManager.GetString("Key", Culture); }
        }

        public static string LicenseProjectName
        {
            get { return ResourceManager.GetString("LicenseProjectName", Culture); }
        }

        public static string Messageboxcaption
        {
            get { return ResourceManager.GetString("Messageboxcaption", Culture); }
        }

        public static string PanelPageTitle
        {
            get { return ResourceManager.GetString("PanelPageTitle", Culture); }
        }

        public static string PanelTitle
        {
            get { return ResourceManager.GetString("PanelTitle", Culture); }
        }

        public static string propnamejspanelurl
        {
            get { return ResourceManager.GetString("propnamejspanelurl", Culture); }
        }

        public static string SampleApplicationToolTitle
        {
            get { return ResourceManager.GetString("SampleApplicationToolTitle", Culture); }
        }

        public static string test
        {
            get { return ResourceManager.GetString("test", Culture); }
        }

        public static string ToolGroupTitle
        {
            get { return ResourceManager.GetString("ToolGroupTitle", Culture); }
        }

        public static string ToolSubgroupTitle
        {
            get { return ResourceManager.GetString("ToolSubgroupTitle", Culture); }
        }
    }
}
