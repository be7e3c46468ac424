/*
 * Watches one data table's columns and reports each change to a JavaScript callback with a mode,
 * the table name and a JSON array of every current column name. The constructor combines a trigger
 * on the column collection's items with a subtree trigger on any column's Name, so additions,
 * removals and renames all reach Notify. Notify infers the kind of change by comparing the column
 * count with the count stored at the previous notification. ListenDataTable matches by table name,
 * so the callback manager can dispose this listener when that table is unregistered.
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
    public class CallbackDataColumnChange : ICallback
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected object m_callback;
        protected DataTable m_dataTable;
        /// <summary>
        /// Column count after the previous notification, which is the baseline for choosing the
        /// mode.
        /// </summary>
        protected int m_previousCount;

        protected ExternalEventManager m_externalEventManager;

        public CallbackDataColumnChange(DataTable p_dataTable, object p_javascriptCallback)
        {
            // Create trigger for data column
            m_externalEventManager = new ExternalEventManager();
            // Fires when columns are added to or removed from the collection.
            Trigger triggerDataColumnCollection = Trigger.CreatePropertyTrigger(
                p_dataTable.Columns,
                DataColumnCollection.PropertyNames.Items
            );

            // Create trigger for data column name
            Trigger triggerDataColumnName = Trigger.CreateSubTreeTrigger(
                p_dataTable.Columns,
                typeof(DataColumn),
                DataColumn.PropertyNames.Name
            );

            // Merge main and sub trigger
            Trigger compositeTrigger = Trigger.CreateCompositeTrigger(new Trigger[] { triggerDataColumnCollection, triggerDataColumnName });

            // Assign event
            m_externalEventManager.AddEventHandler(Notify, compositeTrigger);

            // Store object
            m_dataTable = p_dataTable;
            // The baseline is taken at registration, so the first change is compared against the
            // table as it was then.
            m_previousCount = m_dataTable.Columns.Count;
            m_callback = p_javascriptCallback;
        }

        protected virtual void Notify()
        {
            // Read current column's name
            DataColumnCollection dataColumns = m_dataTable.Columns;
            String mode;
            // The array is sized to the current count, so the loop below fills it exactly.
            String[] dataColumnsName = new string[dataColumns.Count];
            int i = 0;

            // Find the operation done
            if (m_previousCount > dataColumns.Count)
            {
                // For example, with a previous count of 5, a current count of 4 gives "remove", 5
                // gives "rename" and 6 gives "add".
                mode = "remove";
            }
            else if (m_previousCount == dataColumns.Count)
            {
                mode = "rename";
            }
            else
            {
                mode = "add";
            }
            // The baseline is updated before the callback runs, so a failing callback does not
            // repeat the same mode on the next change.
            m_previousCount = dataColumns.Count;

            // Read columns's name
            foreach (DataColumn column in dataColumns)
            {
                dataColumnsName[i] = column.Name;
                i++;
            }

            // Convert array to json string to send to javascript
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            // Call javascript event function
            try
            {
                ((dynamic)m_callback)(
                    mode,
                    m_dataTable.Name,
                    oSerializer.Serialize(dataColumnsName)
                );
            }
            catch (Exception exception)
            {
                // A failed JavaScript call is logged and swallowed, so the exception does not
                // leave the event handler.
                Logger.Error(exception.Message, exception);
            }
        }

        public void Dispose()
        {
            // Disposing the event manager detaches the composite trigger handler, so Notify stops
            // firing.
            m_externalEventManager.Dispose();
        }

        public bool ListenDataTable(string p_dataTableName)
        {
            // Only a listener on this exact table name matches; the comparison is ordinal and
            // case-sensitive.
            return m_dataTable.Name == p_dataTableName;
        }
    }
}
