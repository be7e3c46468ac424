/*
 * Forwards visibility changes of the panel web browser to a JavaScript callback, along with
 * whether the analysis document changed since the last notification. The constructor records the
 * current document and subscribes Notify to VisibleChanged. Dispose removes that subscription.
 */
using log4net;
using VelviLia.Core.Views;
using Spotfire.Dxp.Application;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;

namespace VelviLia.Core.Legacy.Callback
{
    public class CallbackBrowserVisible : ICallback
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected object m_callback;
        protected ClientAutomationBaseWebBrowser m_webBrowser;
        protected AnalysisApplication m_spotfireApplication;
        /// <summary>
        /// Document seen at the last successful notification; it starts as the document open at
        /// construction.
        /// </summary>
        protected Document m_previousDocument;

        public CallbackBrowserVisible(ClientAutomationBaseWebBrowser p_webBrowser, AnalysisApplication p_spotfireApplication, object p_javascriptCallback)
        {
            // Store objects
            m_webBrowser = p_webBrowser;
            m_callback = p_javascriptCallback;
            m_spotfireApplication = p_spotfireApplication;
            m_previousDocument = m_spotfireApplication.Document;

            // Attach to webBrowser visibility
            m_webBrowser.VisibleChanged += Notify;
        }

        protected virtual void Notify(Object sender, EventArgs e)
        {
            // The second argument is "true" only when a document is open and differs from the
            // stored one. For example, if a new analysis opens and the browser is then shown, the
            // call gets "true", and the next toggle gets "false".
            try
            {
                // Call javascript function
                // "Visible" argument is String because int doesn't work
                ((dynamic)m_callback)(
                    m_webBrowser.Visible ? "true" : "false",
                    (m_previousDocument == m_spotfireApplication.Document || m_spotfireApplication.Document == null) ? "false" : "true"
                );

                // This line is skipped if the callback throws, so the next notification reports
                // the change again.
                m_previousDocument = m_spotfireApplication.Document;
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message, exception);
            }
        }

        public void Dispose()
        {
            m_webBrowser.VisibleChanged -= Notify;
        }

        /// <summary>
        /// Returning false keeps per-table unregistration from ever removing this callback.
        /// </summary>
        public bool ListenDataTable(string p_dataTableName)
        {
            return false;
        }
    }
}
