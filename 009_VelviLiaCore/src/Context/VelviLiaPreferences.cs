using System;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Preferences;

namespace VelviLia.Core.Context
{
    /// <summary>
    /// Contains the user preferences shown in tools->options
    /// </summary>
    [Serializable]
    [Obsolete("Replaced by ClientAutomation.core.Preference")]
    [Spotfire.Dxp.Framework.Persistence.PersistenceVersion(1, 0)]
    public class VelviLiaPreferences : CustomPreference
    {
        private readonly PreferenceProperty<string> _baseURL;
        private readonly PreferenceProperty<string> _licenseKey;
        private readonly PreferenceProperty<string> _expirationPeriod;
        private readonly PreferenceProperty<string> _startPage;
        private readonly PreferenceProperty<string> _startDoc;
        private readonly PreferenceProperty<bool> _useWebViewFeature;
        /// <summary>
        /// empty constructor, with preferences properties
        /// </summary>
        public VelviLiaPreferences()
        {
            _baseURL = AddPreference(new PreferenceProperty<string>("BaseURL", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup));

            _licenseKey = AddPreference(new PreferenceProperty<string>("Licensekey", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup));

            _expirationPeriod = AddPreference(new PreferenceProperty<string>("PeriodBeforeExpiration", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup));

            _startPage = AddPreference(new PreferenceProperty<string>("StartPageName", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup));

            _startDoc = AddPreference(new PreferenceProperty<string>("StartDocumentPath", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup));

            _useWebViewFeature = AddPreference(new PreferenceProperty<bool>("UseWebViewFeature", "1.0",
                PreferencePersistenceScope.Server,
                PreferenceUsage.UserGroup, false));
        }
        /// <summary>
        /// some reference information
        /// </summary>
        /// <param name="baseURL"></param>
        /// <param name="licensekey"></param>
        /// <param name="expirationperiod"></param>
        /// <param name="startpage"></param>
        /// <param name="startdoc"></param>
        /// <param name="useWebViewFeature"></param>
        public VelviLiaPreferences(string baseURL,
            string licensekey,
            string expirationperiod,
            string startpage,
            string startdoc,
            bool useWebViewFeature = false) : this()
        {
            _baseURL.Value = baseURL;
            _licenseKey.Value = licensekey;
            _expirationPeriod.Value = expirationperiod;
            _startPage.Value = startpage;
            _startDoc.Value = startdoc;
            _useWebViewFeature.Value = useWebViewFeature;
        }

        /// <summary>
        /// The virtual home page which was strongly (but not uniquely) linked to the URL of the query used to change the current editor page to the home page. 
        /// </summary>
        public string BaseURL
        {
            get { return _baseURL.Value; }
            set { _baseURL.Value = value; }
        }

        /// <summary>
        /// the user's license key
        /// </summary>
        public string LicenseKey
        {
            get { return _licenseKey.Value; }
        }

        /// <summary>
        /// Expiration period
        /// </summary>
        public string ExpirationPeriod
        {
            get { return _expirationPeriod.Value; }
        }

        /// <summary>
        /// Start page
        /// </summary>		
        public string StartPage
        {
            get { return _startPage.Value; }
            set { _startPage.Value = value; }
        }

        /// <summary>
        /// Start document
        /// </summary>		
        public string StartDoc
        {
            get { return _startDoc.Value; }
            set { _startDoc.Value = value; }
        }

        /// <summary>
        /// Webview vs Webbrowser
        /// </summary>
        public bool UseWebViewFeature
        {
            get { return _useWebViewFeature.Value; }
            set { _useWebViewFeature.Value = value; }
        }

        /// <summary>
        /// the category of this panel, fromthe context class configuration
        /// </summary>
        /// <see cref="VelviLiaApplicationContext.PreferencesCategory"/>
        public override string Category
        {
            get { return  VelviLiaApplicationContext.PreferencesCategory; }
        }

        /// <summary>
        /// sub category
        /// </summary>
        public override string SubCategory { get { return "Configuration"; } }
    }

}
