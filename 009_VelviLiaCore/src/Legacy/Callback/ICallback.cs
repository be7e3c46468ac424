/*
 * Internal contract for a disposable listener attached to a named data table.
 */
namespace VelviLia.Core.Legacy.Callback
{
    internal interface ICallback
    {
        bool ListenDataTable(string p_dataTableName);
        void Dispose();
    }
}
