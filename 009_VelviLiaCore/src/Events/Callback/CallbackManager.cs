/*
 * Keeps the list of live ICallback watchers and decides when they are created and disposed. The
 * strategy decides registration. Under Default, each Register call creates a watcher and adds it.
 * Under ConnectorWebPanelView, a Register call only removes and disposes an existing matching
 * watcher and adds nothing. Removal by table name and OnDataTableChanged dispose watchers and drop
 * them. Dispose disposes all of them and empties the list.
 */
using log4net;
using VelviLia.Core.Views;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using System;
using System.Linq;
using log4net.Core;


namespace VelviLia.Core.Events.Callback
{
    public class CallbackManager
    {
        protected System.Collections.Generic.List<ICallback> m_callbacks;
        
        public CallbackManager(CallbackWrapperCreationStrategies callbackWrapperCreationStrategies = CallbackWrapperCreationStrategies.Default)
        {
            m_callbacks = new System.Collections.Generic.List<ICallback>();
            CallbackWrapperCreationStrategy = callbackWrapperCreationStrategies;
        }

        /// <summary>
        /// Settable after construction, so a change affects only later Register calls.
        /// </summary>
        public CallbackWrapperCreationStrategies CallbackWrapperCreationStrategy { get; set; }

        public virtual void RegisterDataTableChange(Document p_document, object p_callback)
        {
            ICallback callbackDataTableChange = null;
            
            // In this branch callbackDataTableChange stays null: the first existing table watcher
            // is disposed and nothing replaces it.
            if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.ConnectorWebPanelView)
            {
                ICallback existingCallBack = m_callbacks.FirstOrDefault(c => c is CallbackDataTableChange);
                if (existingCallBack != null)
                {
                    m_callbacks.Remove(existingCallBack);
                    existingCallBack.Dispose();
                }
            }
            else if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default)
            {
                // Earlier table watchers are kept, so two calls in Default mode make both
                // callbacks fire on each change.
                callbackDataTableChange = new CallbackDataTableChange(p_document.Data.Tables, p_callback);
            }

            if (callbackDataTableChange != null)
            {
                m_callbacks.Add(callbackDataTableChange);
            }
        }
        public virtual void RegisterDataColumnChange(Document p_document, string p_dataTableName, object p_callback)
        {
            // Null, empty or blank table names return without doing anything.
            if (!string.IsNullOrWhiteSpace(p_dataTableName) && !string.IsNullOrEmpty(p_dataTableName))
            {
                DataTable lDataTable;
                // An unknown table throws before any existing watcher is touched.
                if (!p_document.Data.Tables.TryGetValue(p_dataTableName, out lDataTable))
                {
                    throw new Exception("Data table " + p_dataTableName + " not found.");
                }

                ICallback callbackDataColumnChange = null;
                if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.ConnectorWebPanelView)
                {
                    // Matches only column watchers whose listened table has this exact name; only
                    // the first match is removed.
                    ICallback existingCallBack = m_callbacks.FirstOrDefault(c =>
                        c is CallbackDataColumnChange callback && 
                            callback.ListenedDataTable != null &&
                            callback.ListenedDataTable.Name == p_dataTableName);
                    if (existingCallBack != null)
                    {
                        m_callbacks.Remove(existingCallBack);
                        existingCallBack.Dispose();
                    }
                }
                else if (CallbackWrapperCreationStrategy == CallbackWrapperCreationStrategies.Default)
                {
                    callbackDataColumnChange = new CallbackDataColumnChange(lDataTable, p_callback);
                }
                
                if (callbackDataColumnChange != null)
                {
                    m_callbacks.Add(callbackDataColumnChange);   
                }
            }
        }

        public void UnregisterListenerOnDataTable(string p_dataTableName)
        {
            // The Where query is lazy. It is enumerated here before RemoveAll runs, so each
            // matching watcher is disposed first and then dropped. Among the shown types, only
            // column watchers return true.
            var result = m_callbacks.Where(p_callback => p_callback.ListenDataTable(p_dataTableName));
            foreach (var lCallback in result)
            {
                lCallback.Dispose();
            }
            m_callbacks.RemoveAll(p_callback => p_callback.ListenDataTable(p_dataTableName));
        }

        public void Dispose()
        {
            // Disposes every watcher before clearing, so no trigger or event subscription stays
            // attached.
            m_callbacks.ForEach(p_callback => p_callback.Dispose());
            m_callbacks.Clear();
        }

        public void UnregisterDataTableChange(CallbackDataTableChange cb)
        {
            // These two methods remove without disposing, so the caller must still call Dispose on
            // the watcher.
            if (m_callbacks.Contains(cb))
            {
                m_callbacks.Remove(cb);
            }
        }

        public void UnregisterDataColumnChangeCallback(CallbackDataColumnChange cb)
        {
            if (m_callbacks.Contains(cb))
            {
                m_callbacks.Remove(cb);
            }
        }

        public void OnDataTableChanged(DataTableCollection dataTables)
        {
            // WARNING : ToList is required, because we modify the collection inside the loop
            foreach (CallbackDataColumnChange callback in m_callbacks.OfType<CallbackDataColumnChange>().ToList())
            {
                // The column watcher's table is checked against the collection. Watchers whose
                // table is gone are removed and disposed, so they stop observing a detached table.
                if (!dataTables.Contains(callback.ListenedDataTable))
                {
                    m_callbacks.Remove(callback);
                    callback.Dispose();
                }
            }
        }
    }
}
