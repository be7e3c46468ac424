/*
 * Defines the server-scoped, user-group preference set that the tools read, shown under the
 * category and subcategory named in ApplicationContext. Each setting is a PreferenceProperty
 * created and registered in the constructor, and each public property exposes its Value.
 * TempFolder is the only writable one. RegisterPreference adds the type to the add-in and logs
 * rather than throws on failure. PythonTool and SaveTool fetch this object through
 * PreferenceManager each time IsEnabledCore runs.
 */
using System;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Application;
using log4net;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Persistence;

namespace ClientAutomationCommon.Core
{
  [Serializable]
  [PersistenceVersion(1, 0)]
  public class Preference : CustomPreference, ISeltezoPreference
  {    
    static readonly ILog m_logger = LogManager.GetLogger(typeof(Preference));
    PreferenceProperty<bool> m_debugMode;
    PreferenceProperty<string> m_licensekey;
    PreferenceProperty<string> m_expirationPeriod;
    PreferenceProperty<string> m_tempFolder;
    PreferenceProperty<string> m_baseURL;
    PreferenceProperty<string> m_startPage;
    PreferenceProperty<string> m_startDoc;
    PreferenceProperty<bool> m_useWebViewFeature;

    #region Constructor

    public Preference()
    {
      // Every entry uses version "1.0", server persistence and user-group usage; the two booleans
      // default to false, and the string entries pass no default.
      m_debugMode = AddPreference(new PreferenceProperty<bool>("DebugMode", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup, false));
      m_licensekey = AddPreference(new PreferenceProperty<string>("Licensekey", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_expirationPeriod = AddPreference(new PreferenceProperty<string>("PeriodBeforeExpiration", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_tempFolder = AddPreference(new PreferenceProperty<string>("TempFolder", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_baseURL = AddPreference(new PreferenceProperty<string>("BaseURL", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_startPage = AddPreference(new PreferenceProperty<string>("StartPageName", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_startDoc = AddPreference(new PreferenceProperty<string>("StartDocumentPath", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
      m_useWebViewFeature = AddPreference(new PreferenceProperty<bool>("UseWebViewFeature", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup, false));
    }

    /// <summary>
    /// A failing registration is only logged as a warning, so the add-in keeps loading when the
    /// type is already registered.
    /// </summary>
    public static void RegisterPreference(AddIn.PreferenceRegistrar p_registrar)
    {
      try
      {
        p_registrar.Register<Preference>();
      }
      catch (Exception ex)
      {
        m_logger.Warn("Preference may already be present", ex);
      }
    }
  
    #endregion

    /// <summary>
    /// PythonTool copies this into m_debugMode, which decides whether it supports prompting.
    /// </summary>
    public bool DebugMode
    {
      get
      {
        return m_debugMode.Value;
      }
    }
    /// <summary>
    /// Passed to License.Check by both tools on every IsEnabledCore call.
    /// </summary>
    public string LicenseKey
    {
      get
      {
        return m_licensekey.Value;
      }
    }
    public string ExpirationPeriod
    {
      get
      {
        return m_expirationPeriod.Value;
      }
    }
    public string TempFolder
    {
      get
      {
        return m_tempFolder.Value;
      }
      // The only setter here; it writes straight into the underlying preference property.
      set
      {
        m_tempFolder.Value = value;
      }
    }
    public string BaseURL
    {
      get
      {
        return m_baseURL.Value;
      }
    }
    public string StartPage
    {
      get
      {
        return m_startPage.Value;
      }
    }
    public string StartDoc
    {
      get
      {
        return m_startDoc.Value;
      }
    }
    public bool UseWebViewFeature
    {
      get
      {
        return m_useWebViewFeature.Value;
      }
    }
    /// <summary>
    /// Category and SubCategory place these settings under the configuration names from
    /// ApplicationContext.
    /// </summary>
    public override string Category
    {
      get
      {
        return ApplicationContext.ConfigurationCategory;
      }
    }

    public override string SubCategory
    {
      get
      {
        return ApplicationContext.ConfigurationSubCategory;
      }
    }

  }
}
