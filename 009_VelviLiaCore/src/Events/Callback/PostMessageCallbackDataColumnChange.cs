/*
 * Keeps the base column-change classification but posts a DataColumnsChangedMessage to the shared
 * panel browser instead of calling the script callback. The callback passed in is stored by the
 * base class and is not used by this Notify. The mode, the count baseline update and the name list
 * follow the same rules as the base class.
 */
using System;
using log4net;
using VelviLia.Core.Events.Data;
using VelviLia.Core.Views;
using Newtonsoft.Json;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Events.Callback
{
    public class PostMessageCallbackDataColumnChange : CallbackDataColumnChange
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackDataColumnChange));

        public PostMessageCallbackDataColumnChange(DataTable lDataTable, object pCallback) : base(lDataTable, pCallback)
        {
        }

        protected override void Notify()
        {
            var dataColumnCollection = m_dataTable.Columns;

            string tMode;
            string[] tData = new string[dataColumnCollection.Count];
            int i = 0;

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
            // Updated before the post, so a failed post does not cause the change to be reported
            // again.
            m_previousCount = dataColumnCollection.Count;
            foreach (var item in dataColumnCollection)
            {
                tData[i] = item.Name;
                i++;
            }

            // Data carries the names already encoded as a JSON string, not as a list. TableName
            // tells the receiver which table's columns changed.
            var message = new DataColumnsChangedMessage()
            {
                Mode = tMode,
                TableName = m_dataTable.Name,
                Data = JsonConvert.SerializeObject(tData)
            };
            
            try
            {
                // Posts to WebBrowserSingleton.PanelBrowser, so every watcher of this type posts
                // to the same panel, whatever browser exists elsewhere. Failures are logged and
                // swallowed.
                WebBrowserSingleton.PanelBrowser.PostMessageToBrowser(message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }
    }
}
