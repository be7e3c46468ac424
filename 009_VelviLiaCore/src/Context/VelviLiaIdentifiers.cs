using Spotfire.Dxp.Application.Extension;

namespace VelviLia.Core.Context
{
    /// <summary>
    /// Camel case identifier for the panel
    /// </summary>
    /// <see cref="VelviLiaApplicationContext.GetPanelTitle"/>
    public sealed class VelviLiaIdentifiers : CustomTypeIdentifiers
    {
        /// <summary>
        /// webpanel identifier
        /// </summary>
        public static readonly string CurrentWebPanelIdentifier = "SpotfireDeveloper.VelviLia";

        /// <summary>
        /// the panel identifier
        /// </summary>
        public static readonly CustomTypeIdentifier SimplePanel =
            CreateTypeIdentifier(CurrentWebPanelIdentifier, (VelviLiaApplicationContext.GetPanelTitle()), VelviLiaApplicationContext.GetPanelTitle() + ".");

        /// <summary>
        /// the Connector web panel identifier
        /// </summary>
        public static readonly CustomTypeIdentifier ConnectorWebPanel =
            CreateTypeIdentifier("SpotfireDeveloper.ConnectorWebPanel", "Connector Web Panel", "Connector Web Panel.");
    }
}
