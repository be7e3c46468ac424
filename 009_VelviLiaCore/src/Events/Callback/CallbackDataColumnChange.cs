/*
 * Watches one data table's columns and calls a script callback with a mode, the table name and a
 * JSON array of the current column names. One composite trigger, registered on an
 * ExternalEventManager, covers both items added or removed and column renames. The mode is
 * inferred by comparing the column count with the count remembered at the previous notification.
 * Dispose disposes the event manager, which ends the notifications.
 */
using System;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelviLia.Core.Events.Callback
{
    public class CallbackDataColumnChange : ICallback
    {
        private static ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected object m_callback;
        protected DataTable m_dataTable;
        protected int m_previousCount;
        protected ExternalEventManager m_externalEventManager;

        public CallbackDataColumnChange(DataTable p_dataTable, object p_javascriptCallback)
        {
            m_externalEventManager = new ExternalEventManager();
            var trigger1 = Trigger.CreatePropertyTrigger(p_dataTable.Columns, new PropertyName[] {
                DataColumnCollection.PropertyNames.Items
            });
            var trigger2 = Trigger.CreateSubTreeTrigger(p_dataTable.Columns, typeof(DataColumn), new PropertyName[] {
                DataColumn.PropertyNames.Name
            });
            // Combining both triggers means a single Notify handler serves both count changes and
            // renames.
            var trigger = Trigger.CreateCompositeTrigger(new Trigger[] {trigger1, trigger2});
            m_externalEventManager.AddEventHandler(Notify, new Trigger[] { trigger });
            m_dataTable = p_dataTable;
            // Baseline for the first count comparison in Notify.
            m_previousCount = m_dataTable.Columns.Count;
            m_callback = p_javascriptCallback;
        }

        protected virtual void Notify()
        {
            var dataColumnCollection = m_dataTable.Columns;

            string tMode;
            string[] tData = new string[dataColumnCollection.Count];
            int i = 0;

            // Example: previous 5 and now 4 gives "remove", 5 and 5 gives "rename", 5 and 6 gives
            // "add". One add and one remove between notifications leave the count equal, so they
            // are reported as "rename".
            if (m_previousCount > dataColumnCollection.Count)
            {
                tMode = "remove";
            }
            else if (m_previousCount == dataColumnCollection.Count)
            {
                tMode = "rename";
            }
            else
            {
                tMode = "add";
            }
            // Updated before the callback runs, so a failing callback still advances the baseline.
            m_previousCount = dataColumnCollection.Count;
            // The array was sized from the same count, so names fill it in collection order with
            // no gaps.
            foreach (var item in dataColumnCollection)
            {
                tData[i] = item.Name;
                i++;
            }
            
            // The dynamic call needs a delegate-like object taking three strings. Any failure,
            // including a run-time binding mismatch, is logged and swallowed.
            try
            {
                
                ((dynamic)m_callback)(
                    tMode,
                    m_dataTable.Name,
                    JsonConvert.SerializeObject(tData));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        public void Dispose()
        {
            m_externalEventManager.Dispose();
        }

        public bool ListenDataTable(string p_dataTableName)
        {
            // Exact, case-sensitive match on the current table name; CallbackManager uses it to
            // unregister by name.
            return m_dataTable.Name == p_dataTableName;
        }

        /// <summary>
        /// Exposed so CallbackManager can find this watcher by table and drop it when the table
        /// leaves the document.
        /// </summary>
        public DataTable ListenedDataTable => m_dataTable;
    }
}
