using VelviLia.Core.Views;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Adapters
{
    public static class SpotfireApplicationAdapterFactory
    {
        public static SpotfireApplicationAdapter GetSpotFireApplicationAdapter(bool isLegacy,
            AnalysisApplication spotfireApplication, VelviLiaView view)
        {
            if (isLegacy)
            {
                return new SpotfireApplicationAdapterLegacy(spotfireApplication, view);
            }

            return new SpotfireApplicationAdapter(spotfireApplication);
        }
    }
}
