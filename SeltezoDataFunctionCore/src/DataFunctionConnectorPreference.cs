using System;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Framework.Persistence;
using Spotfire.Dxp.Framework.Preferences;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// The data-function settings: the workflow server, the saved login and the licence key.
    /// </summary>
    [Serializable]
    [PersistenceVersion(1, 0)]
    public class DataFunctionConnectorPreference : CustomPreference
    {
        PreferenceProperty<string> m_licenseKey;
        PreferenceProperty<string> m_expirationPeriod;
        PreferenceProperty<string> m_serverURL;
        PreferenceProperty<string> m_sessionID;
        PreferenceProperty<string> m_userName;
        PreferenceProperty<string> m_password;
        PreferenceProperty<bool> m_savePassword;

        public DataFunctionConnectorPreference()
        {
            m_licenseKey = AddPreference(new PreferenceProperty<string>("Licensekey", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
            m_expirationPeriod = AddPreference(new PreferenceProperty<string>("PeriodBeforeExpiration", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
            m_serverURL = AddPreference(new PreferenceProperty<string>("ServerURL", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
            m_sessionID = AddPreference(new PreferenceProperty<string>("SessionID", "1.0", PreferencePersistenceScope.Local, PreferenceUsage.User));
            m_userName = AddPreference(new PreferenceProperty<string>("UserName", "1.0", PreferencePersistenceScope.Local, PreferenceUsage.User));
            m_password = AddPreference(new PreferenceProperty<string>("Password", "1.0", PreferencePersistenceScope.Local, PreferenceUsage.User));
            m_savePassword = AddPreference(new PreferenceProperty<bool>("SavePassword", "1.0", PreferencePersistenceScope.Local, PreferenceUsage.User, false));
        }

        public override string Category => "Seltezo Data Function";

        public override string SubCategory => "Pipeline Pilot";

        /// <summary>
        /// The values one login works with, read from the preference; when saving, the values set
        /// here are written back to it.
        /// </summary>
        public class Data
        {
            private readonly DataFunctionConnectorPreference m_preference;
            private readonly bool m_save;
            private string m_sessionID;
            private string m_username;
            private string m_password;
            private bool m_savePassword;

            /// <param name="p_save">Write the values set here back to the preference.</param>
            /// <param name="p_sessionID">The session to use instead of the saved one (null: the saved one).</param>
            public Data(DataFunctionConnectorPreference p_preference, AnalysisApplication p_application, bool p_save, string p_sessionID)
            {
                m_preference = p_preference;
                m_save = p_save;
                Application = p_application;
                m_sessionID = p_sessionID ?? p_preference.m_sessionID.Value;
                m_username = p_preference.m_userName.Value;
                m_password = p_preference.m_password.Value;
                m_savePassword = p_preference.m_savePassword.Value;
            }

            public AnalysisApplication Application { get; }

            public string LicenseKey => m_preference.m_licenseKey.Value;

            public string ExpirationPeriod => m_preference.m_expirationPeriod.Value;

            public string BaseURLServer => m_preference.m_serverURL.Value;

            public string SessionID
            {
                get { return m_sessionID; }
                set { m_sessionID = value; if (m_save) m_preference.m_sessionID.Value = value; }
            }

            public string Username
            {
                get { return m_username; }
                set { m_username = value; if (m_save) m_preference.m_userName.Value = value; }
            }

            public string Password
            {
                get { return m_password; }
                set { m_password = value; if (m_save) m_preference.m_password.Value = value; }
            }

            public bool SavePassword
            {
                get { return m_savePassword; }
                set { m_savePassword = value; if (m_save) m_preference.m_savePassword.Value = value; }
            }
        }
    }
}
