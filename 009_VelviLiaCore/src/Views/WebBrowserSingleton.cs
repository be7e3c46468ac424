/*
 * Keeps one browser per process in a static field and hands it to every panel view. The browser is
 * recreated only when none exists or a forced reload is requested. GenerateBrowser picks WebView2
 * or the legacy WebBrowser and configures the callback wrapper factory for the kind it chose.
 */
using ClientAutomationCommon.Core;
using log4net;
using VelviLia.Core.Configuration;
using VelviLia.Core.Events;
using Spotfire.Dxp.Application;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelviLia.Core.Views;

// To handle multiple instances of the Panel in one document, a single web browser instance is shared between them
public static class WebBrowserSingleton
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(WebBrowserSingleton));
    public static ClientAutomationBaseWebBrowser PanelBrowser = null;

    public static ClientAutomationBaseWebBrowser SetPanelBrowser(Uri uri, string force, Preference preferences)
    {
        // A null or unparseable force string yields false.
        bool.TryParse(force, out var forceVal);
        // The old browser is disposed before being replaced; a null uri leaves no browser at all.
        if (PanelBrowser == null || (forceVal && PanelBrowser != null))
        {
            PanelBrowser?.Dispose();
            PanelBrowser = uri == null ? null : GenerateBrowser(uri, preferences);
        }
        else if (PanelBrowser.Url == null || string.IsNullOrEmpty(PanelBrowser.Url.AbsoluteUri))
        {
            // A reused browser with no address is navigated; in every other case, the existing
            // browser is returned unchanged and uri is ignored.
            PanelBrowser.Navigate(uri);
        }

        return PanelBrowser;
    }

    public static ClientAutomationBaseWebBrowser GetPanelBrowser()
    {
        return PanelBrowser;
    }

    private static ClientAutomationBaseWebBrowser GenerateBrowser(Uri url, Preference preferences)
    {
        ClientAutomationBaseWebBrowser webBrowser = null;
        // WebView2 is used only when the preference is enabled and the major version of the
        // AnalysisApplication assembly is at least 47.
        if (preferences.UseWebViewFeature && typeof(AnalysisApplication).Assembly.GetName().Version.Major >= 47)
        {
            try
            {
                webBrowser = new ClientAutomationWebViewWebBrowser(url.AbsoluteUri)
                {
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    MinimumSize = new Size(20, 20),
                    Name = "mashupBrowser",
                    Size = new Size(1000, 384),
                    TabIndex = 1
                };
            }
            catch (Exception exception)
            {
                // Only exceptions thrown during construction fall back to the legacy browser;
                // later asynchronous initialization failures are just logged inside the WebView2
                // wrapper.
                Logger.Error(
                    "Error while creating WebView2 browser. Defaulting to legacy WebBrowser component",
                    exception);

                webBrowser = null;
            }
        }

        if (webBrowser == null)
        {
            webBrowser = new InternetExplorerWebBrowser(url.AbsoluteUri)
            {
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                MinimumSize = new Size(20, 20),
                Name = "mashupBrowser",
                Size = new Size(1000, 384),
                TabIndex = 1
            };
        }

        // The key is "post-message" for WebView2 and "default" for the legacy browser.
        CallbackWrapperFactory.ConfigureFactory(webBrowser.CallbackWrapperStrategyKey);
            
        if (url != null)
        {
            webBrowser.Navigate(url);
        }

        return webBrowser;
    }
}
