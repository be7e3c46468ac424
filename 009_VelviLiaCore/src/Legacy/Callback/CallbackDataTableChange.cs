/*
 * Watches a document's data table collection and reports each change to a JavaScript callback with
 * a mode and a JSON array of all current table names. The constructor combines a trigger on the
 * collection's items with a subtree trigger on each table's Name, so one handler sees additions,
 * removals and renames. Notify derives the mode from how the table count compares with the count
 * stored at the previous notification.
 */
using log4net;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;

namespace VelviLia.Core.Legacy.Callback
{
    public class CallbackDataTableChange : ICallback
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected object m_callback;
        protected DataTableCollection m_collection;
        /// <summary>
        /// Table count after the previous notification.
        /// </summary>
        protected int m_previousCount;

        protected ExternalEventManager m_externalEventManager;

        public CallbackDataTableChange(DataTableCollection p_collection, object p_javascriptCallback)
        {
            // Create trigger for data table collection
            m_externalEventManager = new ExternalEventManager();
            // Catches tables being added to or removed from the collection.
            Trigger triggerDataTableCollection = Trigger.CreatePropertyTrigger(
                p_collection,
                DataTableCollection.PropertyNames.Items
            );

            // Create trigger for data table name
            Trigger triggerDataTableName = Trigger.CreateSubTreeTrigger(
                p_collection,
                typeof(DataTable),
                DataTable.PropertyNames.Name
            );

            // Merge main and sub trigger
            Trigger compositeTrigger = Trigger.CreateCompositeTrigger(new Trigger[] { triggerDataTableCollection, triggerDataTableName });
            
            // Assign event
            m_externalEventManager.AddEventHandler(Notify, compositeTrigger);

            // Store object
            m_collection = p_collection;
            // The starting count comes from the collection at registration time.
            m_previousCount = m_collection.Count;
            m_callback = p_javascriptCallback;
        }

        protected virtual void Notify()
        {
            // Find the operation done
            String mode;
            // Sized to the current count so every table name has a slot.
            String[] dataTablesName = new string[m_collection.Count];
            int i = 0;
            // For example, going from 3 tables to 2 gives "remove", staying at 3 gives "rename"
            // and going to 4 gives "add".
            if (m_previousCount > m_collection.Count)
            {
                mode = "remove";
            }
            else if (m_previousCount == m_collection.Count)
            {
                mode = "rename";
            }
            else
            {
                mode = "add";
            }
            // Stored before the names are read, so the next trigger compares against this state
            // even if the callback fails.
            m_previousCount = m_collection.Count;

            // Get table's name
            foreach (DataTable table in m_collection)
            {
                // The names are serialized below as a JSON array, for example ["Sales","Costs"].
                dataTablesName[i] = table.Name;
                i ++;
            }

            // Convert array to json string to send to javascript
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            // Call javascript event function
            try
            {
                ((dynamic)m_callback)(
                    mode,
                    oSerializer.Serialize(dataTablesName)
                );
            }
            catch (Exception exception)
            {
                // A callback error is only logged, so the change is not retried.
                Logger.Error(exception.Message, exception);
            }
        }

        public void Dispose()
        {
            // Releases the trigger handler registered in the constructor.
            m_externalEventManager.Dispose();
        }

        public bool ListenDataTable(string p_dataTableName)
        {
            // Always false, so UnregisterListenerOnDataTable never removes this listener; only
            // CallbackManager.Dispose does.
            return false;
        }
    }
}
