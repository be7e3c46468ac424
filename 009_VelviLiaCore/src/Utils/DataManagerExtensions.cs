/*
 * Reads the web panel's settings from a data manager's document properties: the homepage address,
 * which falls back to the user preference's base address, and a force-URL flag that accepts either
 * a bool or its text form. A missing property or an unparsable address is not thrown to the
 * caller; it is written to the log and also posted as a warning notification in the application.
 */
using System;
using System.Collections.Generic;

using log4net;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;

using ClientAutomationCommon.Core;

using VelviLia.Core.Context;

namespace VelviLia.Core.Utils
{
    internal static class DataManagerExtensions
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DataManagerExtensions));

        /// <summary>
        /// Uses the startup-URL property if the document has it, otherwise the web panel URL
        /// property. A non-blank value of that property wins; failing that, a non-blank BaseURL
        /// preference; failing both, nothing. Either value must parse as an absolute URI, and a
        /// FormatException from a relative or malformed string is caught and reported.
        /// </summary>
        public static Uri GetWebPanelHomepageUrl(this DataManager dataManager, AnalysisApplication application)
        {
            Uri result = null;
            // Set before the try so that the catch messages can name a property even if the lookup
            // fails early.
            string propertyName = VelviLiaApplicationContext.MashupStartupUrlPropertyName;

            PreferenceManager preferenceManager = application.GetService<PreferenceManager>();
            NotificationService notificationService = application.GetService<NotificationService>();
            try
            {
                Preference pref = preferenceManager.GetPreference<Preference>();
                propertyName = dataManager.Properties.ContainsProperty(DataPropertyClass.Document, VelviLiaApplicationContext.MashupStartupUrlPropertyName) == true ? VelviLiaApplicationContext.MashupStartupUrlPropertyName : VelviLiaApplicationContext.VelviLiaUrlPropertyName;
                DataProperty velviLiaUrlProperty;
                result = dataManager.Properties.TryGetProperty(DataPropertyClass.Document, propertyName, out velviLiaUrlProperty) == true && !string.IsNullOrWhiteSpace(velviLiaUrlProperty.Value.ToString()) ? new Uri(velviLiaUrlProperty.Value.ToString(), UriKind.Absolute) : !string.IsNullOrWhiteSpace(pref.BaseURL) ? new Uri(pref.BaseURL, UriKind.Absolute) : null;
            }
            catch (KeyNotFoundException ex)
            {
                Logger.Warn(propertyName + " property was not found : " + ex.Message);
                notificationService.AddWarningNotification(" " + VelviLiaApplicationContext.PanelTitle + " error", "URI error", propertyName + " property was not found : " + ex.Message);
            }
            catch (FormatException ex)
            {
                Logger.Warn(propertyName + " is not a valid URI : " + ex.Message);
                notificationService.AddWarningNotification(" " + VelviLiaApplicationContext.PanelTitle + " error", "URI error", propertyName + " is not a valid URI : " + ex.Message);
            }
            finally
            {
                // The finally block runs on success and after either caught exception, so a null
                // result always becomes a Uri object and the method never returns null.
                if (result == null)
                {
                    result = new Uri("", UriKind.RelativeOrAbsolute);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when the property is absent or holds neither a bool nor a string. A string
        /// such as "True" or "false" is read by bool.TryParse, which ignores case.
        /// </summary>
        public static bool GetForceUrl(this DataManager dataManager)
        {
            bool result = false;

            DataProperty forceUrlProperty;
            if (dataManager.Properties.TryGetProperty(DataPropertyClass.Document, VelviLiaApplicationContext.ForceUrlPropertyName, out forceUrlProperty))
            {
                if (forceUrlProperty.Value is bool forceUrl)
                {
                    result = forceUrl;
                }
                else if (forceUrlProperty.Value is string forceUrlsStr)
                {
                    bool.TryParse(forceUrlsStr, out result); // false if it cannot be parsed
                }
            }
            return result;
        }
    }
}
