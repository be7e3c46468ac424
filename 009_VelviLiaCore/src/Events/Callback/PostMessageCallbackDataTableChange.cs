/*
 * Keeps the base table-change classification but posts a DataTablesChangedMessage to the shared
 * panel browser instead of invoking the stored script callback. The count baseline is updated
 * before posting, and names are listed in collection order as a JSON string.
 */
using System;
using log4net;
using VelviLia.Core.Events.Data;
using VelviLia.Core.Views;
using Newtonsoft.Json;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Events.Callback
{
    public class PostMessageCallbackDataTableChange : CallbackDataTableChange
    {
        private static ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackDataTableChange));
        
        public PostMessageCallbackDataTableChange(DataTableCollection dataTables, object pCallback) : base(dataTables, pCallback)
        {
        }

        protected override void Notify()
        {
            string tMode;
            string[] tData = new string[m_collection.Count];
            int i = 0;
            
            // Example: 2 tables before and 3 now gives "add", 2 and 2 gives "rename", 2 and 1
            // gives "remove".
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
            m_previousCount = m_collection.Count;
            foreach (var item in m_collection)
            {
                tData[i] = item.Name;
                i++;
            }

            var message = new DataTablesChangedMessage()
            {
                Mode = tMode,
                Data = JsonConvert.SerializeObject(tData)
            };
            
            try
            {
                // All watchers of this type post to the single panel browser. Errors are logged
                // under this class's logger and do not propagate.
                WebBrowserSingleton.PanelBrowser.PostMessageToBrowser(message);
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }
    }
}
