using System;

namespace VelviLia.Core.Interfaces
{
    /// <summary>
    /// Describes an interface for all classes that can provide a callback wrapper.
    /// </summary>
    public interface ICallbackWrapper: IDisposable
    {
        bool SendRecords { get; set; }
        Object Callback { get; set; }
        string MarkingName { get; set; }
        string DataTableName { get; set; }

        /// <summary>
        /// A method used by the callback strategy to propagate information about status-changes to JavaScript.
        /// </summary>
        /// <param name="status">The status message.</param>
        void OnStatusChanged(string status);
        void OnMarkedRecordsChanged(string markedRecords);
        void OnHighlightChanged(string highLightedRecords);
        void OnDocumentClosed(string analysisPath);
        void OnDocumentChanged(string analysisPath);
    }
}
