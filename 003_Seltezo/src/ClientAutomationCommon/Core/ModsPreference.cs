/*
 * Declares a persisted Spotfire custom preference holding one string setting, the jobs folder
 * path, stored at server scope per single user group, listed under the category ApplicationContext
 * supplies with the subcategory "Mods Configuration", and exposed read-only through
 * JobsFolderPath.
 */
using System;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.Persistence;


namespace ClientAutomationCommon.Core
{
    [Serializable]
    [PersistenceVersion(1, 0)]
    public class ModsPreference : CustomPreference
    {
        private PreferenceProperty<string> m_jobsFolder;
        public ModsPreference() : base()
        {
            // AddPreference registers the property with the base preference; its result is kept so
            // JobsFolderPath can read the stored value.
            m_jobsFolder = AddPreference(new PreferenceProperty<string>("JobsFolderPath", "1.0",PreferencePersistenceScope.Server, PreferenceUsage.SingleUserGroup));
        }

        public string JobsFolderPath
        {
            get { return m_jobsFolder.Value; }
        }

        public override string Category
        {
            get {return ApplicationContext.ConfigurationCategory;}
        }

        public override string SubCategory
        {
            get { return "Mods Configuration"; }
        }
    }

}
