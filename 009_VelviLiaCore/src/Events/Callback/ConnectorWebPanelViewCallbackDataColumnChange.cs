/*
 * Column watcher whose constructor takes a typed callback receiving mode, table name and JSON
 * column names, passed to the base class as is.
 */
using System;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Events.Callback
{
    public class ConnectorWebPanelViewCallbackDataColumnChange : CallbackDataColumnChange
    {
        public ConnectorWebPanelViewCallbackDataColumnChange(DataTable dataTable, Action<string, string, string> onDataColumnsChanged) : base(dataTable, onDataColumnsChanged)
        {
        }
    }
}
