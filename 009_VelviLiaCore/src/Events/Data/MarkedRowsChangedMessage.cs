/*
 * Message typed "MarkedRecordsChanged" that adds the table and marking names, as dataTableName and
 * markingName, to the payload.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    public class MarkedRowsChangedMessage : EventMessage<string>
    {
        public MarkedRowsChangedMessage()
        {
            Type = "MarkedRecordsChanged";
        }

        [JsonProperty("dataTableName")]    public string DataTableName { get; set; }
        [JsonProperty("markingName")]    public string MarkingName { get; set; }
    }
}
