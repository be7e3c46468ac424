/*
 * Checks whether the license for a named product is usable and reports problems through the
 * notification service. A product name maps to a helper that reads that product's preference,
 * which supplies the license key and a warning period. The map starts with the core context's
 * project name, and other products add themselves through RegisterLicenseProjectName.
 */
using System;
using System.Collections.Generic;
using SeltezoLicensing;
using VelviLia.Core.Context;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;

namespace VelviLia.Core.Utils {
    public static class WebPanelHelpers {
        // Preference by project name registration
        private static readonly Dictionary<string, BasePreferenceBySeltezoProductHelper>
            RegisteredLicensedProjectNames = new Dictionary<string, BasePreferenceBySeltezoProductHelper>() {
                { VelviLiaApplicationContext.LicenceProjectName, new PreferenceBySeltezoProductHelper<ClientAutomationCommon.Core.Preference>()}
            };

        public static readonly string NotificationTitle = "Seltezo.Connector";


        /// <summary>
        /// Add throws ArgumentException if the name is already registered, including the name
        /// preloaded by the static initializer.
        /// </summary>
        public static void RegisterLicenseProjectName<T>(string webPanelDependentProjectName) where T : CustomPreference, ClientAutomationCommon.Core.ISeltezoPreference {
            RegisteredLicensedProjectNames.Add(webPanelDependentProjectName, new PreferenceBySeltezoProductHelper<T>());
        }

        /// <summary>
        /// Check if license has expired.
        /// </summary>
        public static bool CheckLicenseExpired(string licenseProjectName, PreferenceManager pm, NotificationService notifier) {
            // The result starts as expired, so every path that does not reach the valid-key branch
            // reports the license as expired.
            bool isLicenseExpired = true;
            // Strips the marker for display only; for example, "SELTEZOWP" is shown as "WP". The
            // unmodified name is still used for the lookup and the key check.
            string seltezoProduct = licenseProjectName.Replace("SELTEZO", string.Empty);

            try {
                BasePreferenceBySeltezoProductHelper preferenceHelper;
                if (RegisteredLicensedProjectNames.TryGetValue(licenseProjectName, out preferenceHelper)) {
                    var discPref = preferenceHelper.GetSeltezoPreference(pm);
                    string licenseKey = discPref.LicenseKey;
                    if (!CheckLicense.CheckLicenseKey(licenseKey, licenseProjectName)) {
                        notifier.AddErrorNotification("License Expiration",
                            "Your license for " + seltezoProduct + " has expired",
                            "Your license for " + seltezoProduct +
                            " has expired. Please contact support: support@vendor.example");
                    } else {
                        DateTime licenseExpirationDate = CheckLicense.GetLicenseExpirationDate(licenseKey);

                        int remainingDays;
                        // ExpirationPeriod is the warning window in days. If it is not an integer,
                        // no warning is raised, but the license still counts as valid.
                        if (Int32.TryParse(discPref.ExpirationPeriod, out remainingDays)) {
                            // For example, with a period of 30 and expiry 10 days from today, the
                            // expiry date falls within today plus 30 days. The warning then reads
                            // "will expire in 10 days".
                            if (licenseExpirationDate <= DateTime.Today.AddDays(remainingDays)) {
                                var timeDiff = licenseExpirationDate - DateTime.Today;
                                notifier.AddWarningNotification("License Expiration Period",
                                    "Your license for " + seltezoProduct + " is about to expire",
                                    $"Your license key for {seltezoProduct} will expire in {timeDiff.Days} days.");
                            }
                        }
                        isLicenseExpired = false;
                    }
                } else {
                    notifier.AddErrorNotification("License Not Registered",
                        "License by project name not registered.",
                        "License by project name not registered : " + seltezoProduct + ". \nPlease contact support: support@vendor.example");
                }
            } catch (Exception ex) {
                // Any failure, such as from preference lookup or key parsing, is reported with the
                // exception text as the notification detail and treated as expired.
                notifier.AddErrorNotification("License Expiration",
                    "Error encountered during check of your licence " + seltezoProduct +
                    ". \nPlease contact support: support@vendor.example", ex.ToString());
                isLicenseExpired = true;
            }

            return isLicenseExpired;
        }
    }
}
