using VelviLia.Core.Utils;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace VelviLia.Core.Context
{
    /// <summary>
    /// Set up some global, general context to our code based on cookies and config file if any of it is specified
    /// </summary>
    public static class VelviLiaApplicationContext
    {
        /// <summary>
        /// reference to the menu
        /// </summary>
        public static string MenuItem
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.MenuName;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.MenuName = value;
            }
        }

        /// <summary>
        /// the preferences category
        /// </summary>
        public static string PreferencesCategory
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.ConfigurationCategory;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.ConfigurationCategory = value;
            }
        }

        /// <summary>
        /// the preferences subcategory name
        /// </summary>
        public static string PreferencesSubCategory
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.ConfigurationSubCategory;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.ConfigurationSubCategory = value;
            }
        }

        /// <summary>
        /// the licence project name
        /// </summary>
        public static string LicenceProjectName
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.LicenseProjectName;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.LicenseProjectName = value;
            }
        }

        /// <summary>
        /// last error property name, in case of errors we return this
        /// </summary>
        public static string LastErrorPropertyName
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.LastErrorPropertyName;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.LastErrorPropertyName = value;
            }
        }

        /// <summary>
        /// the named result to send to the parent analysis
        /// </summary>
        public static string ReturnPropertyName
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.ReturnPropertyName;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.ReturnPropertyName = value;
            }
        }

        /// <summary>
        /// spotfire deals with string as a variable, so here is the parameter name for it's value
        /// </summary>
        public static string ApplicationContextPropertyName
        {
            get
            {
                return ClientAutomationCommon.Core.ApplicationContext.ApplicationContextPropertyName;
            }
            set
            {
                ClientAutomationCommon.Core.ApplicationContext.ApplicationContextPropertyName = value;
            }
        }

        /// <summary>
        /// the name of the panel
        /// </summary>
        public static string PanelTitle { get; set; } = "VelviLia";

        /// <summary>
        /// The name of the popup in a popup window
        /// </summary>
        public static string PopupTitle { get; set; } = "VelviLia";

        /// <summary>
        /// The name of the panels in a page
        /// </summary>
        public static string PanelPageTitle { get; set; } = "VelviLia Page";

        /// <summary>
        /// as stated, the tool icon
        /// </summary>
        /// <seealso cref="GetToolIcon"/>
        /// <see cref="ResourcesHelper.SelteZoNicon"/>
        public static Bitmap ToolIcon { get; set; } = ResourcesHelper.SelteZoNicon.ToBitmap();

        /// <summary>
        /// internal implementation distinction v1 / v2 .. V2 is the one implemented in this code
        /// </summary>
        public static bool IsLegacy { get; set; } = false;

        /// <summary>
        /// Dummy toggle for future development if we want to handle force url through spotfire credentials
        /// </summary>
        public static string ForceUrlPropertyName { get; set; } = "ForceUrl";

        /// <summary>
        /// This is in statup of document URL, if set, takes precedence ober more refined url schemes
        /// </summary>
        public static string MashupStartupUrlPropertyName { get; set; } = "MashupStartUpURL";

        /// <summary>
        /// This is per user URL home page .. if set, over ride most other URL properly 
        /// </summary>
        public static string VelviLiaUrlPropertyName { get; set; } = "VelviLiaURL";

        /// <summary>
        /// used by the no_table_infinite_loop workaround code
        /// </summary>
        public static readonly string WorkaroundToDeleteTaleName = "to_delete";

        /// <summary>
        /// the logger
        /// </summary>
        public static log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(VelviLiaApplicationContext));

        /// <summary>
        /// clever implementation of ePanelTitle, if there is a XML file in the context location, will read the XML file and retreive the title from it, with a default value if not present
        /// </summary>
        /// <returns></returns>
        public static string GetPanelTitle()
        {
            try
            {
                var parentFolder = Directory.GetParent(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName).GetDirectories();
                foreach (var dir in parentFolder)
                {
                    var childdirs = dir.GetDirectories();

                    foreach (var childdir in childdirs)
                    {
                        if (string.Compare(childdir.Name, "Conf", StringComparison.Ordinal) == 0)
                        {
                            var fileInfo = childdir.GetFiles("config.xml")[0];
                            var doc = new XmlDocument();
                            doc.Load(fileInfo.FullName);
                            return doc.SelectSingleNode("/config/paneltitle/text()").Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error while getting panel title from config file", ex);
            }
            return PanelTitle;
        }

        /// <summary>
        /// clever implementation of icon, if there is a XML file in the context location, will read the XML file and retreive the tool icon from it, with a default value if not present
        /// </summary>
        /// <returns></returns>
        public static Bitmap GetToolIcon()
        {
            try
            {
                var parentFolder = Directory.GetParent(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName).GetDirectories();
                foreach (var dir in parentFolder)
                {
                    var childdirs = dir.GetDirectories();

                    foreach (var childdir in childdirs)
                    {
                        if (string.Compare(childdir.Name, "Conf", StringComparison.Ordinal) == 0)
                        {
                            var fileInfo = childdir.GetFiles("config.xml")[0];
                            var doc = new XmlDocument();
                            doc.Load(fileInfo.FullName);
                            var icon = doc.SelectSingleNode("/config/toolicon/text()");
                            fileInfo = childdir.GetFiles(icon.Value)[0];
                            return new Bitmap(fileInfo.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error while getting icon from config file", ex);
            }
            return ToolIcon;
        }

        /// <summary>
        /// clever implementation of the menu item, if there is a XML file in the context location, will read the XML file and retreive the menu item from it, with a default value if not present
        /// </summary>
        /// <returns></returns>
        public static string GetMenuItem()
        {
            try
            {
                var parentFolder = Directory.GetParent(Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName).GetDirectories();
                foreach (var dir in parentFolder)
                {
                    var childdirs = dir.GetDirectories();

                    foreach (var childdir in childdirs)
                    {
                        if (childdir.Name.CompareTo("Conf") == 0)
                        {
                            var fileInfo = childdir.GetFiles("config.xml")[0];
                            var doc = new XmlDocument();
                            doc.Load(fileInfo.FullName);
                            return doc.SelectSingleNode("/config/menuitem/text()").Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error while loading menuitem from configuration file", ex);
            }
            return MenuItem;
        }
    }
}
