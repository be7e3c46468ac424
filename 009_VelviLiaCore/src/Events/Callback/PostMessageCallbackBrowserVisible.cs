/*
 * Keeps the base visibility detection but posts a BrowserVisibleMessage through the watched
 * browser instead of calling the script callback. The callback is still stored by the base class,
 * but this Notify does not invoke it. HasDocument is true only when a non-null document differs,
 * by Equals, from the document seen at the previous notification.
 */
using System;
using log4net;
using VelviLia.Core.Events.Data;
using VelviLia.Core.Views;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Events.Callback
{
    public class PostMessageCallbackBrowserVisible : CallbackBrowserVisible
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackBrowserVisible));

        public PostMessageCallbackBrowserVisible(ClientAutomationBaseWebBrowser pWebBrowser, AnalysisApplication pSpotfireApplication, object pCallback) : base(pWebBrowser, pSpotfireApplication, pCallback)
        {
        }

        protected override void Notify(object sender, EventArgs e)
        {
            try
            {
                var message = new BrowserVisibleMessage()
                {
                    IsVisible = m_webBrowser.Visible,
                    HasDocument = m_spotfireApplication.Document != null && !Equals(m_previousDocument, m_spotfireApplication.Document)
                };
                m_webBrowser.PostMessageToBrowser(message);
                // As in the base class, the baseline moves only after a successful post. A failed
                // post leaves it, so the new document is reported again next time.
                m_previousDocument = m_spotfireApplication.Document;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }
    }
}
