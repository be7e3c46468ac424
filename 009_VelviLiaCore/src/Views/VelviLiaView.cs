/*
 * A panel view that, when the presenter's license is valid, links itself to the presenter, creates
 * the scripting adapter, and obtains the shared panel browser, docking it as its child. With an
 * expired license, only the base control is set up and Browser stays null.
 */
using System;
using System.Windows.Forms;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;
using Spotfire.Dxp.Framework.Preferences;
using ClientAutomationCommon.Core;
using log4net;
using VelviLia.Core.Adapters;
using VelviLia.Core.Configuration;

namespace VelviLia.Core.Views;

public sealed partial class VelviLiaView : UserControl
{
    readonly SpotfireApplicationAdapter _spotfireApplicationAdapter;
    /// <summary>
    /// Also read by Dispose, which skips base disposal when it is set.
    /// </summary>
    readonly bool _isLicenseExpired;
    private static readonly ILog Logger = LogManager.GetLogger(typeof(VelviLiaView));
        
    public VelviLiaView(VelviLiaPresenter presenter):this()
    {
        _isLicenseExpired = presenter.IsLicenseExpired;
        if (!presenter.IsLicenseExpired)
        {
            Presenter = presenter;
            Presenter.View = this;
            // Must run before GetSeltezoWebPanelURL, which reads _spotfireApplicationAdapter.
            _spotfireApplicationAdapter = SpotfireApplicationAdapter.SetSpotfireApplicationAdapterInstance(Presenter, false.ToString(), this);
            var preferences = _spotfireApplicationAdapter.SpotFireApplication.GetService<PreferenceManager>().GetPreference<Preference>();

            // The force flag travels as "True" or "False" and is parsed back by SetPanelBrowser.
            // The returned browser may be the same instance already shown by another view.
            Browser = WebBrowserSingleton.SetPanelBrowser(GetSeltezoWebPanelURL(), GetForceUrl().ToString(),
                preferences); 
            Browser.ObjectForScripting = _spotfireApplicationAdapter;
                
            // Add WebBrowser component
            this.Controls.Add(Browser);

            // Detaches the shared browser when this view's handle goes away, so it is not left
            // inside a view being torn down.
            HandleDestroyed += OnHandleDestroyed; 
        }
    }
        
    /// <summary>
    /// Runs before the public constructor body, while _isLicenseExpired is still false, so
    /// InitializeComponent runs for every view built through that constructor.
    /// </summary>
    VelviLiaView()
    {
        if (!_isLicenseExpired)
        {
            InitializeComponent();
        }
    }

    Uri GetSeltezoWebPanelURL()
    {
        return ((Spotfire.Dxp.Framework.DocumentModel.DocumentNode)Presenter).Context.GetService<DataManager>().GetWebPanelHomepageUrl(_spotfireApplicationAdapter.SpotFireApplication);
    }

    bool GetForceUrl()
    {
        return ((Spotfire.Dxp.Framework.DocumentModel.DocumentNode) Presenter).Context.GetService<DataManager>().GetForceUrl();
    }
        
    public ClientAutomationBaseWebBrowser Browser
    {
        get; set;
    }

    public VelviLiaPresenter Presenter { get; set; }
        
    void OnHandleDestroyed(object sender, EventArgs e)
    {
        this.Controls.Remove(Browser);
    }
}
