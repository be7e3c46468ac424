using System;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Application;
using log4net;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Persistence;

namespace WebPanelForWebPlayer.Core
{
  [Serializable]
  [PersistenceVersion(1, 0)]
  public class Preference : CustomPreference
  {    
    PreferenceProperty<bool> m_debugMode;
    PreferenceProperty<string> m_licensekey;

    #region Constructor

    public Preference()
    {
      m_debugMode = AddPreference(new PreferenceProperty<bool>("DebugMode", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup, false));
      m_licensekey = AddPreference(new PreferenceProperty<string>("Licensekey", "1.0", PreferencePersistenceScope.Server, PreferenceUsage.UserGroup));
    }
  
    #endregion

    public bool DebugMode
    {
      get
      {
        return m_debugMode.Value;
      }
    }
    public string LicenseKey
    {
      get
      {
        return m_licensekey.Value;
      }
    }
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
