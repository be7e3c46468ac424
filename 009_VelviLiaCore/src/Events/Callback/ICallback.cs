namespace VelviLia.Core.Events.Callback
{
    public interface ICallback
    {
        /// <summary>
        /// Registers the table in which the callback is listening.
        /// </summary>
        /// <param name="p_dataTableName">Name of the table.</param>
        /// <returns><code>true</code> if the callback is registered for the given datatable, <code>false</code> otherwise.</returns>
        /// <remarks>Used for the <see cref="CallbackDataColumnChange"/> to make sure we call back once for data table change.</remarks>
        bool ListenDataTable(string p_dataTableName);

        /// <summary>
        /// Dispose the callback object
        /// </summary>
        void Dispose();
    }
}
