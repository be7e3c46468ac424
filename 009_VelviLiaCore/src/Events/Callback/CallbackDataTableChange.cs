/*
 * Watches a document's data table collection and calls a script callback with a mode and a JSON
 * array of the current table names. A composite trigger covers tables added or removed and table
 * renames. The mode comes from comparing the table count with the count saved at the previous
 * notification, as in the column watcher. ListenDataTable returns false, so removal by table name
 * never affects this watcher, and Dispose ends the notifications.
 */
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;
using System;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelviLia.Core.Events.Callback
{
    public class CallbackDataTableChange : ICallback
    {
        private static ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected object m_callback;
        protected DataTableCollection m_collection;
        protected int m_previousCount;
        protected ExternalEventManager m_externalEventManager;

        public CallbackDataTableChange(DataTableCollection p_collection, object p_javascriptCallback)
        {
            m_externalEventManager = new ExternalEventManager();
            var trigger1 = Trigger.CreatePropertyTrigger(p_collection, new PropertyName[] { 
                DataTableCollection.PropertyNames.Items
            });
            var trigger2 = Trigger.CreateSubTreeTrigger(p_collection, typeof(DataTable), new PropertyName[] { 
                DataTable.PropertyNames.Name
            });
            var trigger = Trigger.CreateCompositeTrigger(new Trigger[] {trigger1, trigger2});
            m_externalEventManager.AddEventHandler(Notify, new Trigger[] { trigger });
            m_collection = p_collection;
            // Baseline count, so the first change is classified against the table count at
            // construction.
            m_previousCount = m_collection.Count;
            m_callback = p_javascriptCallback;
        }

        protected virtual void Notify()
        {
            string tMode;
            string[] tData = new string[m_collection.Count];
            int i = 0;
            
            // Example: 3 tables before and 2 now gives "remove", 3 and 3 gives "rename", 3 and 4
            // gives "add".
            if (m_previousCount > m_collection.Count)
            {
                tMode = "remove";
            }
            else if (m_previousCount == m_collection.Count)
            {
                tMode = "rename";
            }
            else
            {
                tMode = "add";
            }
            // Stored before the callback, so the next classification uses this count even if the
            // callback fails.
            m_previousCount = m_collection.Count;
            foreach (var item in m_collection)
            {
                tData[i] = item.Name;
                i++;
            }
            
            // The callback is invoked dynamically with two strings, mode and JSON names.
            // Exceptions are logged and not rethrown.
            try
            {
                ((dynamic)m_callback)(
                    tMode, 
                    JsonConvert.SerializeObject(tData));
            }
            catch(Exception ex)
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
            return false;
        }
    }
}
