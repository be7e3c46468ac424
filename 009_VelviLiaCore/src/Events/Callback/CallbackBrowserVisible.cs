/*
 * Forwards a web browser's visibility changes to a script callback. The callback gets two strings:
 * whether the browser is now visible, and whether the application holds a non-null document
 * different from the one seen at the previous notification. The constructor records the current
 * document and subscribes to VisibleChanged, and Dispose unsubscribes. ListenDataTable returns
 * false, so CallbackManager's table-name unregistration never removes this watcher.
 */
using System;
using Spotfire.Dxp.Application;
using log4net;
using VelviLia.Core.Views;

namespace VelviLia.Core.Events.Callback
{
    public class CallbackBrowserVisible : ICallback
    {
        private static ILog Logger = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

        protected object m_callback;
        protected ClientAutomationBaseWebBrowser m_webBrowser;
        protected AnalysisApplication m_spotfireApplication;
        protected Document m_previousDocument;

        public CallbackBrowserVisible(ClientAutomationBaseWebBrowser p_webBrowser, AnalysisApplication p_spotfireApplication, object p_javascriptCallback)
        {
            m_webBrowser = p_webBrowser;
            m_callback = p_javascriptCallback;
            m_spotfireApplication = p_spotfireApplication;
            // Baseline for the document comparison, so the first visibility change reports "true"
            // only if a different document was opened after construction.
            m_previousDocument = m_spotfireApplication.Document;
            m_webBrowser.VisibleChanged += Notify;
        }

        protected virtual void Notify(object sender, EventArgs e)
        {
            try
            {
                ((dynamic)m_callback)(
                    ( m_webBrowser.Visible ? "true" : "false" ),
                    ( m_previousDocument == m_spotfireApplication.Document || m_spotfireApplication.Document == null ) ? "false" : "true"
                );
                // Runs only after the callback returns. If the callback throws, the old document
                // is kept, and the next notification reports the new document again.
                m_previousDocument = m_spotfireApplication.Document;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        public void Dispose()
        {
            m_webBrowser.VisibleChanged -= Notify;
        }

        public bool ListenDataTable(string p_dataTableName)
        {
            return false;
        }
    }
}
