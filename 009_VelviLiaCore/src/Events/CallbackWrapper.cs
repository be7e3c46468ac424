namespace VelviLia.Core.Events;

using log4net;
using VelviLia.Core.Interfaces;
using Spotfire.Dxp.Application.Interop;
using System;

/// <summary>
/// Callback wrapper class - legacy approach
/// </summary>
public class CallbackWrapper : ComWrapper, ICallbackWrapper, IDisposable
{
    /// <summary>
    /// log4net logger
    /// </summary>
    private static readonly ILog Logger = LogManager.GetLogger(typeof(CallbackWrapper));

    /// <summary>
    ///     Wrapper around external (to C#) call to a javascript function
    /// </summary>
    /// <param name="callback">The callback object for the SpotfireBridgeUtility class</param>
    /// <param name="dataTableName">The data table name for the marking/highlighting event</param>
    /// <param name="markingName">The marking scheme for the marking/highlighting event</param>
    /// <param name="sendRecords">Whether to pass marked/highlighted records to browser</param>
    public CallbackWrapper(object callback, string dataTableName, string markingName, bool sendRecords) : base(callback)
    {
        DataTableName = dataTableName;
        MarkingName = markingName;
        Callback = callback;
        SendRecords = sendRecords;
    }

    /// <summary>
    /// Should the records of a marking or highlight event be passed to the browser
    /// </summary>
    public bool SendRecords { get; set; }

    /// <summary>
    ///     The interop object to call into
    /// </summary>
    public object Callback { get; set; }

    /// <summary>
    ///     The analysis marking scheme handled by this instance
    /// </summary>
    public string MarkingName { get; set; }

    /// <summary>
    ///     The analysis datatable handled by this instance
    /// </summary>
    public string DataTableName { get; set; }

    /// <summary>
    /// Status call back
    /// </summary>
    /// <param name="status">The new status string</param>
    public virtual void OnStatusChanged(string status)
    {
        InvokeMethod("OnStatusChanged", status);
    }

    /// <summary>
    /// Marking call back
    /// </summary>
    /// <param name="markedRecords">The marked records in a json array string representation</param>
    public virtual void OnMarkedRecordsChanged(string markedRecords)
    {
        if (SendRecords)
        {
            InvokeMethod("OnMarkedRecordsChanged", markedRecords);
        }
        else
        {
            InvokeMethod("OnMarkedRecordsChanged");
        }
    }

    /// <summary>
    /// Highlight callback
    /// </summary>
    /// <param name="highLightedRecords">The marked records in a json array string representation</param>
    public virtual void OnHighlightChanged(string highLightedRecords)
    {
        if (SendRecords)
        {
            InvokeMethod("OnHighlightChanged", highLightedRecords);
        }
        else
        {
            InvokeMethod("OnHighlightChanged");
        }
    }

    /// <summary>
    /// Document closed call back
    /// </summary>
    /// <param name="analysisPath">The path or url of the closed document</param>
    public virtual void OnDocumentClosed(string analysisPath)
    {
        try
        {
            InvokeMethod("OnDocumentClosed", analysisPath);
        }
        catch (Exception ex)
        {
            Logger.Error("Error on document closed", ex);
        }
    }

    /// <summary>
    /// Document changed call back
    /// </summary>
    /// <param name="analysisPath">The path or url of the new document</param>
    public virtual void OnDocumentChanged(string analysisPath)
    {
        InvokeMethod("OnDocumentChanged", analysisPath);
    }
}
