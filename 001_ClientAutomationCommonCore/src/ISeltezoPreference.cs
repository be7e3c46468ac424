namespace ClientAutomationCommon.Core
{ 
    /// <summary>
    /// Helper Interface to use with properties
    /// </summary>
    public interface ISeltezoPreference
    {
        string TempFolder { get; set; }
        string LicenseKey { get;  }
        string ExpirationPeriod { get;  }
    }
}
