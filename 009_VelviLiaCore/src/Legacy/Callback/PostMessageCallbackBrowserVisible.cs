namespace VelviLia.Core.Legacy.Callback;

using log4net;
using VelviLia.Core.Views;
using Newtonsoft.Json;
using Spotfire.Dxp.Application;
using System;
using System.Collections.Generic;

/// <summary>
/// Callback BrowserVisible.
/// Extend the CallbackBrowserVisible class and uses the PostMessage call back solution.
/// </summary>
public class PostMessageCallbackBrowserVisible : CallbackBrowserVisible
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackBrowserVisible));

    /// <summary>
    /// Constructor overriding the base class instance
    /// </summary>
    /// <param name="pWebBrowser"></param>
    /// <param name="pSpotfireApplication"></param>
    /// <param name="pCallback"></param>
    public PostMessageCallbackBrowserVisible(
        ClientAutomationBaseWebBrowser pWebBrowser,
        AnalysisApplication pSpotfireApplication,
        object pCallback
    ) : base(pWebBrowser, pSpotfireApplication, pCallback) { }

    /// <summary>
    /// Updated method to call PostMessage call back event and pass over the previous document to the browser
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Notify(object sender, EventArgs e)
    {
        try
        {
            var eventDictionary = new Dictionary<string, object>
            {
                { "isVisible", m_webBrowser.Visible ? "true" : "false" },
                {
                    "hasDocument",
                    (m_previousDocument == m_spotfireApplication.Document || m_spotfireApplication.Document == null)
                        ? "false"
                        : "true"
                }
            };
            m_webBrowser.PostMessageToBrowser("BrowserVisible", JsonConvert.SerializeObject(eventDictionary));

            m_previousDocument = m_spotfireApplication.Document;
        }
        catch (Exception exception)
        {
            Logger.Error(exception.Message, exception);
        }
    }
}
