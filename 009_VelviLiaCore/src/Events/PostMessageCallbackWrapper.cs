namespace VelviLia.Core.Events;

using VelviLia.Core.Interfaces;
using VelviLia.Core.Views;
using System;

/// <summary>
/// Using web browser post messages to pass events to the WebBrowsers
/// </summary>
public class PostMessageCallbackWrapper: ICallbackWrapper, IDisposable
{
    public bool SendRecords { get; set; }
    public object Callback { get; set; }
    public string MarkingName { get; set; }
    public string DataTableName { get; set; }
    
    /// <summary>
    ///     Overriden Constructor
    /// </summary>
    /// <param name="callback">The callback object for the SpotfireBridgeUtility class</param>
    /// <param name="dataTableName">The data table name for the marking/highlighting event</param>
    /// <param name="markingName">The marking scheme for the marking/highlighting event</param>
    /// <param name="sendRecords">Whether to pass marked/highlighted records to browser</param>
    public PostMessageCallbackWrapper(
        object callback, 
        string dataTableName, 
        string markingName, 
        bool sendRecords
    ){
        DataTableName = dataTableName;
        MarkingName = markingName;
        Callback = callback;
        SendRecords = sendRecords;
    }
    
    /// <summary>
    /// Provide the new post message for status changes
    /// </summary>
    /// <param name="status">The new status string</param>
    public void OnStatusChanged(string status)
    {
        WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("StatusChanged", status);
    }
    
    /// <summary>
    /// Propagation of DocumentChanged events to the browser using the Post Message Technique
    /// </summary>
    /// <param name="analysisPath">The path or url of the new document</param>
    public void OnDocumentChanged(string analysisPath)
    {
        WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("DocumentChanged", analysisPath);
    }

    /// <summary>
    /// Propagation of DocumentClosed events to the browser using the Post Message Technique
    /// </summary>
    /// <param name="analysisPath">The path or url of the closed document</param>
    public void OnDocumentClosed(string analysisPath)
    {
        WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("DocumentClosed", analysisPath);
    }

    /// <summary>
    /// Post message on marking changed 
    /// </summary>
    /// <param name="markedRecords">The marked records in a json array string representation</param>
    public void OnMarkedRecordsChanged(string markedRecords)
    {
        WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("MarkedRecordsChanged", SendRecords ? markedRecords : string.Empty);
    }

    /// <summary>
    /// Post message on highlight changed 
    /// </summary>
    ///  <param name="highLightedRecords">The marked records in a json array string representation</param>
    public void OnHighlightChanged(string highLightedRecords)
    {
        WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("HighlightChanged", SendRecords ? highLightedRecords : string.Empty);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
    }
}
