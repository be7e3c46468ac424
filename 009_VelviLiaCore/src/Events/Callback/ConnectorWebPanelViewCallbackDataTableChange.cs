/*
 * Table watcher whose constructor takes a typed callback receiving mode and JSON table names,
 * passed to the base class unchanged.
 */
using System;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Events.Callback
{
    public class ConnectorWebPanelViewCallbackDataTableChange : CallbackDataTableChange
    {
        public ConnectorWebPanelViewCallbackDataTableChange(DataTableCollection dataTables, Action<string, string> onDataTableChanged) : base(dataTables, onDataTableChanged)
        {
        }
    }
}
