/*
 * Adapter implementing ICallbackWrapper that forwards marking, highlight and document events to a
 * ConnectorWebPanelView, and only logs status changes. The data table and marking names, set in
 * the constructor or through properties, are attached to each marked-records call. Dispose nulls
 * the view, so the forwarding methods must not be called afterwards or they throw.
 */
using log4net;
using VelviLia.Core.Events.Data;
using VelviLia.Core.Interfaces;
using VelviLia.Core.Views;
using Newtonsoft.Json.Linq;

namespace VelviLia.Core.Events
{
    public class ConnectorWebPanelViewCallbackWrapper<T> : ICallbackWrapper where T : ConnectorWebPanelView
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanelViewCallbackWrapper<T>));

        private ConnectorWebPanelView _view;

        /// <summary>
        /// Leaves DataTableName and MarkingName null until set through the properties.
        /// </summary>
        public ConnectorWebPanelViewCallbackWrapper(ConnectorWebPanelView panelView)
        {
            _view = panelView;
        }

        public ConnectorWebPanelViewCallbackWrapper(ConnectorWebPanelView panelView, string dataTableName, string markingName, bool sendRecords)
        {
            _view = panelView;
            DataTableName = dataTableName;
            MarkingName = markingName;
            SendRecords = sendRecords;
        }

        public void Dispose()
        {
            _view = null;
        }

        public bool SendRecords { get; set; }
        public object Callback { get; set; }
        public string MarkingName { get; set; }
        public string DataTableName { get; set; }
        

        public void OnStatusChanged(string status)
        {
            // Status text is only written to the log and never reaches the view.
            Logger.Info(status);
        }

        public void OnMarkedRecordsChanged(string markedRecords)
        {
            // Uses the stored table and marking names, not values carried by the event, so they
            // must be set before marked records arrive.
            _view.OnMarkedRowChanged(DataTableName, MarkingName, markedRecords);
        }

        public void OnHighlightChanged(string highLightedRecords)
        {   
            _view.OnHighlightChanged(highLightedRecords);
        }

        public void OnDocumentClosed(string analysisPath)
        {
            _view.OnDocumentClosed(analysisPath);
        }

        public void OnDocumentChanged(string analysisPath)
        {
            _view.OnDocumentChanged(analysisPath);
        }
    }
}
