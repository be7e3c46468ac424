/*
 * Base for helpers whose subclasses return an ISeltezoPreference taken from a given
 * PreferenceManager.
 */
using Spotfire.Dxp.Framework.Preferences;
using ClientAutomationCommon.Core;

namespace VelviLia.Core.Utils
{
    public abstract class BasePreferenceBySeltezoProductHelper
    {
        public abstract ISeltezoPreference GetSeltezoPreference(PreferenceManager pm);
    }
}
