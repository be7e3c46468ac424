namespace VelviLia.Core.Legacy.Callback;

using log4net;
using Spotfire.Dxp.Data;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using VelviLia.Core.Views;

/// <summary>
/// Callback DataTableChange
/// Extend the CallbackDataTableChange class and uses PostMessage call back solution
/// </summary>
public class PostMessageCallbackDataTableChange: CallbackDataTableChange
{
    private static readonly ILog Logger = LogManager.GetLogger(typeof(PostMessageCallbackDataTableChange));

    /// <summary>
    /// Constructor overriding the base class instance
    /// </summary>
    /// <param name="dataTables"></param>
    /// <param name="pCallback"></param>
    public PostMessageCallbackDataTableChange(
        DataTableCollection dataTables,
        object  pCallback
    ):base(dataTables, pCallback){}

    /// <summary>
    /// Updated method to call PostMessage call back event and pass over the table changes to the browser
    /// </summary>
    protected override void Notify()
    {
        // Find the operation done
        String mode;
        String[] dataTablesName = new string[m_collection.Count];
        int i = 0;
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
        m_previousCount = m_collection.Count;

        // Get table's name
        foreach (DataTable table in m_collection)
        {
            dataTablesName[i] = table.Name;
            i ++;
        }
        
        Dictionary<string, object> eventDictionary = new Dictionary<string, object>
        {
            { "mode", mode},
            { "tableNames", dataTablesName}
        };

        // Call javascript event function
        try
        {
            // Convert array to json string to send to javascript
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            WebBrowserSingleton.PanelBrowser.PostMessageToBrowser("DataTableChange", oSerializer.Serialize(eventDictionary));
        }
        catch (Exception exception)
        {
            Logger.Error(exception.Message, exception);
        }
    }
}
