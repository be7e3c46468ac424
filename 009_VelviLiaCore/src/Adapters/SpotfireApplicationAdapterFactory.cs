/*
 * Builds the adapter for a panel and keeps a thread-safe registry of adapters keyed by panel
 * instance Guid. Building does not register, so callers must call SetAdapter before TryGetAdapter
 * can find an adapter.
 */
using System;
using System.Collections.Concurrent;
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
                // Only the legacy variant receives the view.
                return new SpotfireApplicationAdapterLegacy(spotfireApplication, view);
            }

            return new SpotfireApplicationAdapter(spotfireApplication);
        }

        private static readonly ConcurrentDictionary<Guid, SpotfireApplicationAdapterBase> Adapters =
            new ConcurrentDictionary<Guid, SpotfireApplicationAdapterBase>();

        /// <summary>
        /// The adapter kept for a panel instance
        /// </summary>
        public static bool TryGetAdapter(Guid instanceId, out SpotfireApplicationAdapterBase adapter)
        {
            // Returns false, with adapter null, when nothing was stored for that Guid.
            return Adapters.TryGetValue(instanceId, out adapter);
        }

        public static void SetAdapter(Guid instanceId, SpotfireApplicationAdapterBase adapter)
        {
            // Replaces any adapter already stored under this Guid instead of throwing.
            Adapters[instanceId] = adapter;
        }
    }
}
