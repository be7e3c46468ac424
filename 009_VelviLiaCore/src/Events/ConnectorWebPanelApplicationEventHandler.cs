/*
 * Abstract application event handler that gives subclasses a helper to delete, from a document,
 * the table named by VelviLiaApplicationContext.WorkaroundToDeleteTaleName.
 */
using System;
using log4net;
using VelviLia.Core.Context;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;

namespace VelviLia.Core.Events
{
    public abstract class ConnectorWebPanelApplicationEventHandler : CustomApplicationEventHandler
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanelApplicationEventHandler));

        protected void RemoveWorkaroundTable(Document currentDocument)
        {
            try
            {
                // A null document or a missing table does nothing. Any error while removing is
                // logged as a warning and swallowed, so the calling event handler continues.
                if (currentDocument != null && currentDocument.Data.Tables.TryGetValue
                        (VelviLiaApplicationContext.WorkaroundToDeleteTaleName, out var table))
                {
                    currentDocument.Data.Tables.Remove(table);
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Error while deleting no_table_infinite_loop spotfire issue workaround", e);
            }
        }
    }
}
