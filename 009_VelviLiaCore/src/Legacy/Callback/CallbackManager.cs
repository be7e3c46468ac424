using VelviLia.Core.Views;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelviLia.Core.Legacy.Callback
{
    /// <summary>
    /// Callback management
    /// </summary>
    public class CallbackManager
    {
        /// <summary>
        /// List of current callback
        /// </summary>
        private List<ICallback> m_callbacks;
        private ICallback m_browserVisibleCallback;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CallbackManager()
        {
            m_callbacks = new List<ICallback>();
        }

        /// <summary>
        /// Register a data table change
        /// </summary>
        /// <param name="p_document">The current document</param>
        /// <param name="p_callback">Javascript callback function</param>
        public void RegisterDataTableChange(Document p_document, Object p_callback)
        {
            ICallback callback;
            if (WebBrowserSingleton.PanelBrowser.CallbackWrapperStrategyKey == "post-message")
            {
                callback = new PostMessageCallbackDataTableChange(
                    p_document.Data.Tables,
                    p_callback
                );
            }
            else
            {
                callback = new CallbackDataTableChange(
                    p_document.Data.Tables,
                    p_callback
                );
            }
            m_callbacks.Add(callback);
        }

        /// <summary>
        /// Register a data column change
        /// </summary>
        /// <param name="p_document">The current document</param>
        /// <param name="p_dataTableName">The current data table name to listen</param>
        /// <param name="p_callback">Javascript callback function</param>
        public void RegisterDataColumnChange(Document p_document, String p_dataTableName, Object p_callback)
        {
            if (!string.IsNullOrWhiteSpace(p_dataTableName) && !String.IsNullOrEmpty(p_dataTableName))
            {
                DataTable dataTable;
                if (!p_document.Data.Tables.TryGetValue(p_dataTableName, out dataTable))
                {
                    throw new Exception("Data table " + p_dataTableName + " not found.");
                }

                ICallback callback;
                if (WebBrowserSingleton.PanelBrowser.CallbackWrapperStrategyKey == "post-message")
                {
                    callback = new PostMessageCallbackDataColumnChange(
                        dataTable,
                        p_callback
                    );
                }
                else
                {
                    callback = new CallbackDataColumnChange(
                        dataTable,
                        p_callback
                    );
                }
                m_callbacks.Add(callback);
            }
        }
        
        /// <summary>
        /// Register visibility event
        /// Execute the provided callback when the biwebview visible property is changed
        /// </summary>
        /// <param name="p_webBrowser"></param>
        /// <param name="p_spotfireApplication"></param>
        /// <param name="p_callback">Javascript callback function</param>
        public void RegisterBrowserVisible(ClientAutomationBaseWebBrowser p_webBrowser, AnalysisApplication p_spotfireApplication, Object p_callback)
        {
            // Remove previous handler for safety
            if (m_browserVisibleCallback != null)
            {
                m_browserVisibleCallback.Dispose();
            }

            // Create and create the handler.
            // This implementation allows us tp possibly listen to multiple visibility events.
            // But only one is needed for our case (and one webbroswer existst per panel).
            if (WebBrowserSingleton.PanelBrowser.CallbackWrapperStrategyKey == "post-message")
            {
                m_browserVisibleCallback = new PostMessageCallbackBrowserVisible(p_webBrowser, p_spotfireApplication, p_callback);
            }
            else
            {
                m_browserVisibleCallback = new CallbackBrowserVisible(p_webBrowser, p_spotfireApplication, p_callback);
            }
        }

        /// <summary>
        /// Remove all callbacks for dispose one dataTables
        /// </summary>
        /// <param name="p_dataTableName">Name of dispose dataTable</param>
        public void UnregisterListenerOnDataTable(String p_dataTableName)
        {
            // First, call dispose methdod
            m_callbacks.Where(p_callback => p_callback.ListenDataTable(p_dataTableName)).ToList().ForEach(p_callback => p_callback.Dispose());
            // Then remove
            m_callbacks.RemoveAll(p_callback => p_callback.ListenDataTable(p_dataTableName));
        }

        /// <summary>
        /// Dispose all callbacks
        /// </summary>
        public void Dispose()
        {
            // Dispose all resources
            m_callbacks.ForEach(p_callback => p_callback.Dispose());

            // Clear list
            m_callbacks.Clear();

            if (m_browserVisibleCallback != null)
            {
                m_browserVisibleCallback.Dispose();
                m_browserVisibleCallback = null;
            }
        }
    }
}
