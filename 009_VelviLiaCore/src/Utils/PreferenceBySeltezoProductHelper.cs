/*
 * Fetches a typed preference from the preference manager and returns it through the
 * ISeltezoPreference interface. Callers that look up helpers by product name can then read license
 * settings without knowing the concrete preference type T.
 */
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Preferences;
using ClientAutomationCommon.Core;

namespace VelviLia.Core.Utils {
    public class PreferenceBySeltezoProductHelper<T> : BasePreferenceBySeltezoProductHelper
        where T : CustomPreference, ISeltezoPreference {
        /// <summary>
        /// Return a SeltezoPreference object from pref manager.
        /// </summary>
        public override ISeltezoPreference GetSeltezoPreference(PreferenceManager pm) {
            T pref = pm.GetPreference<T>();
            ISeltezoPreference discWpPref = (ISeltezoPreference) pref;
            if (discWpPref != null) return discWpPref;
            throw new System.NotSupportedException(string.Format("Preference of type {0} is not a ISeltezoPreference", pref.GetType()));
        }
    }
}
