/*
 * Factory through which the application creates web panel instances, registered as docked in the
 * main content region under the panel identifier and licence function. Before each creation it
 * checks the licence key from the user preference. It posts an error notification when the key is
 * rejected or cannot be checked, and a warning when expiry falls within the configured period. The
 * resulting expired flag is passed to the new presenter.
 */
using System;
using System.Drawing;

using ClientAutomationCommon.Core;

using VelviLia.Core.Context;

using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Layout;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;

namespace VelviLia.Core.Presenters
{
    public sealed class VelviLiaFactory : CustomPanelFactory<VelviLiaPresenter>
    {
        public VelviLiaFactory(Bitmap icon)
            : base(
                   VelviLiaIdentifiers.SimplePanel,
                   icon,
                   new DockingPlacement(PanelRegion.MainContent, 0),
                   PanelState.Docked,
                   VelviLiaLicense.Functions.seltezoWPLicense)
        {

        }

        /// <summary>
        /// With no saved preference the licence check is skipped entirely and the panel is created
        /// as not expired. An exception from reading the key or from checking it is treated the
        /// same as a rejected key.
        /// </summary>
        protected override VelviLiaPresenter CreateCore(IServiceProvider context)
        {
            // Create an instance of the handler.
            PreferenceManager preferenceManager = (PreferenceManager)context.GetService(typeof(PreferenceManager));
            NotificationService notificationService = (NotificationService)context.GetService(typeof(NotificationService));
            string licenseKey = "";
            bool isLicenseExpired = false;

            // check if the license has expired
            if (preferenceManager.PreferenceExists<Preference>())
            {
                try
                {
                    licenseKey = preferenceManager.GetPreference<Preference>().LicenseKey;
                    try
                    {
                        if (!SeltezoLicensing.CheckLicense.CheckLicenseKey(licenseKey, VelviLiaApplicationContext.LicenceProjectName))
                        {
                            // The flag only changes the presenter's state; a panel is still
                            // created and returned.
                            notificationService.AddErrorNotification("License Expiration", "Your license has expired. Please contact vendor support: support@vendor.example", "");
                            isLicenseExpired = true;
                        }
                        else
                        {
                            DateTime expire = SeltezoLicensing.CheckLicense.GetLicenseExpirationDate(licenseKey);
                            int periodBeforeExpiration;
                            // ExpirationPeriod is a text setting, and if it is not a whole number
                            // no warning is given. For example, with a period of 30 and expiry 12
                            // days away, 12 ≤ 30, so the warning says 12 days; expiry 40 days away
                            // is outside the window and nothing is shown.
                            if (int.TryParse(preferenceManager.GetPreference<Preference>().ExpirationPeriod, out periodBeforeExpiration))
                            {
                                if (expire <= DateTime.Today.AddDays(periodBeforeExpiration))
                                {
                                    // Today is midnight of the current date, so Days counts whole
                                    // days between that midnight and the expiry date.
                                    var renewal = expire - DateTime.Today;
                                    notificationService.AddWarningNotification("License Expiration Period", "Your license key will expire in " + renewal.Days.ToString() + " days.", "");
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        notificationService.AddErrorNotification("License Expiration", "Your license has expired. Please contact vendor support: support@vendor.example", "");
                        isLicenseExpired = true;
                    }
                }
                catch (Exception)
                {
                    notificationService.AddErrorNotification("License Expiration", "Your license has expired. Please contact vendor support: support@vendor.example", "");
                    isLicenseExpired = true;
                }
            }
            return new VelviLiaPresenter(isLicenseExpired);
        }
    }
}
