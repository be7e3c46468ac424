using System;
using log4net;
using SeltezoLicensing;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.License;

namespace Seltezo.DataFunctionCore
{
    public class SeltezoDataFunctionLicense : CustomLicense
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SeltezoDataFunctionLicense));

        public const string LicenseProjectName = "SELTEZODATAFUNCTION";

        /// <summary>License Functions</summary>
        public sealed new class Functions : CustomLicense.Functions
        {
            public static LicensedFunction seltezoDataFunctionLicense = CreateLicensedFunction("seltezoDataFunction", "Seltezo Data Function", @"Pipeline Pilot protocols as data functions: login, library of data functions.");
        }

        /// <summary>
        /// Checks the preference's licence key; tells the user when it has expired or is about to.
        /// </summary>
        public static bool Check(DataFunctionConnectorPreference.Data p_preferenceData, NotificationService p_notifier)
        {
            string l_product = LicenseProjectName.Replace("SELTEZO", string.Empty);
            try
            {
                if (!CheckLicense.CheckLicenseKey(p_preferenceData.LicenseKey, LicenseProjectName))
                {
                    Logger.Error("No valid license. Please contact support@vendor.example");
                    p_notifier.AddErrorNotification("License Expiration",
                        "Your license for " + l_product + " has expired",
                        "Your license for " + l_product + " has expired. Please contact support: support@vendor.example");
                    return false;
                }
                DateTime l_expirationDate = CheckLicense.GetLicenseExpirationDate(p_preferenceData.LicenseKey);
                int l_remainingDays;
                if (Int32.TryParse(p_preferenceData.ExpirationPeriod, out l_remainingDays) && l_expirationDate <= DateTime.Today.AddDays(l_remainingDays))
                {
                    p_notifier.AddWarningNotification("License Expiration Period",
                        "Your license for " + l_product + " is about to expire",
                        $"Your license key for {l_product} will expire in {(l_expirationDate - DateTime.Today).Days} days.");
                }
                return true;
            }
            catch (Exception ex)
            {
                p_notifier.AddErrorNotification("License Expiration",
                    "Error encountered during check of your licence " + l_product + ". \nPlease contact support: support@vendor.example", ex.ToString());
                return false;
            }
        }
    }
}
