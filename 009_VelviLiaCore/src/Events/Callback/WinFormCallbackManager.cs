/*
 * Creates and keeps event callback wrappers for a WinForms host and picks the wrapper class from
 * CallbackWrapperCreationStrategy; this manager passes PostMessage to the base. Data table and
 * data column registrations are appended to the inherited m_callbacks list. The browser visible
 * callback is held alone in its own field and is replaced on each registration. A column
 * registration first looks up its table by name and throws if the table does not exist.
 */
using System.Linq;

using VelviLia.Core.Views;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Events.Callback
{
    public class WinFormCallbackManager : CallbackManager
    {
        #region Var

        /// <summary>
        /// Holds at most one browser visible callback; see RegisterBrowserVisible.
        /// </summary>
        private ICallback browserVisibleCallback;
        #endregion

        #region Constructor

        public WinFormCallbackManager() : base(CallbackWrapperCreationStrategies.PostMessage)
        {

        }
        #endregion

        #region Methods

        public void RegisterBrowserVisible(ClientAutomationBaseWebBrowser p_webBrowser, AnalysisApplication p_spotfireApplication, object p_callback)
        {
            // The previous wrapper is disposed before the field is overwritten, because after the
            // replacement nothing here references it and it could not be disposed later.
            if (browserVisibleCallback != null)
            {
                browserVisibleCallback.Dispose();
            }
            switch (CallbackWrapperCreationStrategy)
            {
                case CallbackWrapperCreationStrategies.Default:
                    browserVisibleCallback = new CallbackBrowserVisible(p_webBrowser, p_spotfireApplication, p_callback);
                    break;
                case CallbackWrapperCreationStrategies.PostMessage:
                    browserVisibleCallback = new PostMessageCallbackBrowserVisible(p_webBrowser, p_spotfireApplication, p_callback);
                    break;
                // ConnectorWebPanelView has no case of its own here, so it gets the same
                // CallbackBrowserVisible as Default.
                default:
                    browserVisibleCallback = new CallbackBrowserVisible(p_webBrowser, p_spotfireApplication, p_callback);
                    break;
            }
        }

        /// <inheritdoc />
        public override void RegisterDataTableChange(Document p_document, object p_callback)
        {
            ICallback cb2 = null;

            // Under Default a wrapper is always made. Under the other strategies one is made only
            // while m_callbacks contains no CallbackDataTableChange instance; otherwise cb2 stays
            // null and nothing is added.
            if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default || m_callbacks.Any(c => c is CallbackDataTableChange) == false || CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default)
            {
                switch (CallbackWrapperCreationStrategy)
                {
                    case CallbackWrapperCreationStrategies.Default:
                        cb2 = new CallbackDataTableChange(p_document.Data.Tables, p_callback);
                        break;
                    case CallbackWrapperCreationStrategies.PostMessage:
                        cb2 = new PostMessageCallbackDataTableChange(p_document.Data.Tables, p_callback);
                        break;
                    case CallbackWrapperCreationStrategies.ConnectorWebPanelView:
                        // The caller's object is registered as it is when it already implements
                        // ICallback; any other object leaves cb2 null and is ignored without an
                        // error.
                        if (p_callback is ICallback cb)
                        {
                            cb2 = cb;
                        }
                        break;
                    default:
                        cb2 = new CallbackDataTableChange(p_document.Data.Tables, p_callback);
                        break;
                }
            }

            if (cb2 != null)
            {
                m_callbacks.Add(cb2);
            }
        }

        /// <inheritdoc />
        public override void RegisterDataColumnChange(Document p_document, string p_dataTableName, object p_callback)
        {
            // A null, empty or whitespace table name registers nothing and raises no error.
            if (string.IsNullOrWhiteSpace(p_dataTableName) == false && string.IsNullOrEmpty(p_dataTableName) == false)
            {
                Spotfire.Dxp.Data.DataTable dataTable = null;
                // An unknown table name throws a System.Exception that names the table.
                if (p_document.Data.Tables.TryGetValue(p_dataTableName, out dataTable) == false)
                {
                    throw new System.Exception($"Data table { p_dataTableName } not found.");
                }

                ICallback cb2 = null;

                // Under the other strategies a wrapper is made only if every
                // CallbackDataColumnChange already listed watches a table with a different name;
                // when none is listed, All returns true. Example: a listener on Sales exists, so
                // registering Sales again adds nothing, while registering Orders adds one.
                if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default || m_callbacks.Where(c => c is CallbackDataColumnChange).All(m => { var dc = m as CallbackDataColumnChange; return dc != null && dc.ListenedDataTable != null && dc.ListenedDataTable.Name != p_dataTableName; }) || CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default)
                {
                    switch (CallbackWrapperCreationStrategy)
                    {
                        case CallbackWrapperCreationStrategies.Default:
                            cb2 = new CallbackDataColumnChange(dataTable, p_callback);
                            break;
                        case CallbackWrapperCreationStrategies.PostMessage:
                            cb2 = new PostMessageCallbackDataColumnChange(dataTable, p_callback);
                            break;
                        case CallbackWrapperCreationStrategies.ConnectorWebPanelView:
                            if (p_callback is ICallback cb)
                            {
                                cb2 = cb;
                            }
                            break;
                        default:
                            cb2 = new CallbackDataColumnChange(dataTable, p_callback);
                            break;
                    }
                }

                // cb2 is null when the check above failed or when a ConnectorWebPanelView callback
                // is not an ICallback.
                if (cb2 != null)
                {
                    m_callbacks.Add(cb2);
                }
            }
        }
        #endregion
    }
}
