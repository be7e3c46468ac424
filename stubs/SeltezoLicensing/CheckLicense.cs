// Stand-in for the maker's licence-key checker, which can't be had here. It refuses every key,
// always, so the licence checks of the add-ins stay in force.
using System;

namespace SeltezoLicensing
{
    public static class CheckLicense
    {
        /// <summary>Whether <paramref name="licenseKey"/> is valid for <paramref name="projectName"/>: never, here.</summary>
        public static bool CheckLicenseKey(string licenseKey, string projectName)
        {
            return false;
        }

        /// <summary>The expiry date of a key: every key counts as already expired.</summary>
        public static DateTime GetLicenseExpirationDate(string licenseKey)
        {
            return DateTime.MinValue;
        }
    }
}
