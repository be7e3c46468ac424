using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.License;

namespace VelviLia.Core.Context
{
    /// <summary>
    /// used for Spotfire licence function module, which is used to validate a Spotfire project modules
    /// </summary>
    public sealed class VelviLiaLicense : CustomLicense
    {
        /// <summary>
        /// the function for the licence function module
        /// </summary>
        public sealed class Functions : CustomLicense.Functions
        {
            /// <summary>
            /// the function for the module
            /// </summary>
            public static LicensedFunction seltezoWPLicense = CreateLicensedFunction
                            ("VelviLia",
                            "VelviLia",
                            "Description of VelviLia for Tibco Spotfire");
        }
    }

}
