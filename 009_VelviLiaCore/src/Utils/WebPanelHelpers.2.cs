/*
 * Checks licence keys for a set of registered project names and reports the results through
 * Spotfire notifications. A static registry maps each project name to a helper that reads that
 * project's preference from a PreferenceManager. CheckLicenseExpired walks the registry, validates
 * each licence key and stops at the first valid one. The registry starts with one entry, so other
 * projects must be registered before the check to be included.
 */
using System;
using System.Collections.Generic;
using ClientAutomationCommon.Core;
using SeltezoLicensing;
using VelviLia.Core.Context;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;

namespace Utils
{
    public abstract class BasePreferenceBySeltezoProductHelper
    {
        /// <summary>
        /// Being abstract lets one dictionary hold helpers built for different generic preference
        /// types.
        /// </summary>
        public abstract ISeltezoPreference GetSeltezoPreference(PreferenceManager pm);
    }

    public class PreferenceBySeltezoProductHelper<T> : BasePreferenceBySeltezoProductHelper
        where T : CustomPreference, ISeltezoPreference
    {
        public override ISeltezoPreference GetSeltezoPreference(PreferenceManager pm)
        {
            var pref = pm.GetPreference<T>();
            
            // T already implements ISeltezoPreference, so this pattern match recovers the
            // interface view of the fetched preference.
            if (pref is ISeltezoPreference discngPref)
            {
                return discngPref;
            }
            
            throw new NotSupportedException(
                $"Preference of type {pref.GetType()} is not a ISeltezoPreference");
        }
    }
    
    public static class WebPanelHelpers
    {
        private static readonly Dictionary<string, BasePreferenceBySeltezoProductHelper>
            RegisteredLicensedProjectNames = new Dictionary<string, BasePreferenceBySeltezoProductHelper>
            {
                {
                    VelviLiaApplicationContext.LicenceProjectName,
                    new PreferenceBySeltezoProductHelper<ClientAutomationCommon.Core.Preference>()
                },
            };
            
        /// <summary>
        /// Dictionary.Add throws ArgumentException for a name that is already present, including
        /// the seeded one.
        /// </summary>
        public static void RegisterLicenseProjectName<T>(string webPanelDependentProjectName)
            where T : CustomPreference, ISeltezoPreference
        {
            RegisteredLicensedProjectNames
                .Add(webPanelDependentProjectName, new PreferenceBySeltezoProductHelper<T>());
        }
        
        public static bool CheckLicenseExpired(PreferenceManager pm, NotificationService notifier)
        {
            // Starting at true means an empty registry, or one where no key validates, reports
            // expired.
            var expired = true;
            try
            {
                foreach (var kvp in RegisteredLicensedProjectNames)
                {
                    // Fetching the preference sits outside the inner try, so a failure here is
                    // handled by the outer catch and ends the whole loop.
                    var pref = kvp.Value.GetSeltezoPreference(pm);
                    var licenseKey = pref.LicenseKey;

                    try
                    {
                        // An invalid key only raises an error notification, and the loop moves on
                        // to the next project.
                        if (!CheckLicense.CheckLicenseKey(licenseKey, kvp.Key))
                        {
                            notifier.AddErrorNotification("License Expiration",
                                "Your license has expired. Please contact product support: support@vendor.example",
                                "");
                        }
                        else
                        {
                            var licenseExpirationDate =
                                CheckLicense
                                    .GetLicenseExpirationDate(licenseKey);

                            // ExpirationPeriod is a string count of days. If it does not parse, no
                            // warning is shown, but the licence still counts as valid.
                            if (int.TryParse(pref.ExpirationPeriod, out int expireNotificationPeriod))
                            {
                                // For example, with a period of 30 and a key expiring 10 days from
                                // today, 10 is at most 30, so a warning says it will expire in 10
                                // days.
                                if (licenseExpirationDate <= DateTime.Today.AddDays(expireNotificationPeriod))
                                {
                                    var remainingDays = licenseExpirationDate - DateTime.Today;
                                    notifier.AddWarningNotification(
                                        "License Expiration Period",
                                        "Your license key for " + kvp.Key + "  will expire in " +
                                        remainingDays.Days + " days.", "");
                                }
                            }

                            // One valid licence is enough to return not expired, so later projects
                            // are not checked.
                            expired = false;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        notifier.AddErrorNotification("License Expiration",
                            "Error encountered during check of your licence for " + kvp.Key +
                            ". Please contact product support: support@vendor.example", ex.ToString());

                        // An exception here leaves the check failed for this project, and the loop
                        // continues with the next one.
                        expired = true;
                    }
                }
            }
            catch (Exception ex)
            {
                notifier.AddErrorNotification("License Expiration",
                    "Error encountered during check of your licence(s) for addin using webplayer. Please contact product support: support@vendor.example",
                    ex.ToString());
                expired = true;
            }
            
            return expired;
        }
    }
}
