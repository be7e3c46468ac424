namespace VelviLia.Core.Legacy.Callback;

using log4net;
using Spotfire.Dxp.Data;
using System;
using System.Collections.Generic;
using VelviLia.Core.Views;
using System.Web.Script.Serialization;

/// <summary>
/// Callback DataColumnChange.
/// Extend the CallbackDataColumnChange class and uses the PostMessage call back solution.
/// </summary>
public class PostMessageCallbackDataColumnChange:CallbackDataColumnChange
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackDataColumnChange));

    /// <summary>
    /// Constructor overriding the base class instance
    /// </summary>
    /// <param name="lDataTable"></param>
    /// <param name="pCallback"></param>
    public PostMessageCallbackDataColumnChange(
        DataTable lDataTable,
        object pCallback
    ):base(lDataTable, pCallback){}

    /// <summary>
    /// Updated method to call PostMessage call back event and pass over the column changes to the browser
    /// </summary>
    protected override void Notify()
    {
        // Read current column's name
        DataColumnCollection dataColumns = m_dataTable.Columns;
        String mode;
        String[] dataColumnsName = new string[dataColumns.Count];
        int i = 0;
        
        // Find the operation done
        if (m_previousCount > dataColumns.Count)
        {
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
        m_previousCount = dataColumns.Count;

        // Read columns's name
        foreach (DataColumn column in dataColumns)
        {
            dataColumnsName[i] = column.Name;
            i++;
        }
        
        // Convert array to json string to send to javascript
        JavaScriptSerializer oSerializer = new JavaScriptSerializer();
        
        Dictionary<string, object> eventDictionary = new Dictionary<string, object>
        {
            { "mode", mode},
            { "tableName", m_dataTable.Name},
            { "dataColumnsName", dataColumnsName}
        };

        // Call javascript event function
        try
        {
            WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("DataColumnChange", oSerializer.Serialize(eventDictionary));
        }
        catch(Exception exception)
        {
            Logger.Error(exception.Message, exception);
        }
    }
}
