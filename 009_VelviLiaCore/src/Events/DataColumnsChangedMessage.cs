/*
 * Message typed "DataColumnChange" that adds a mode and a table name to the JSON payload. The
 * column watchers fill Mode with "add", "remove" or "rename", and Data with the column names
 * encoded as JSON.
 */
using VelviLia.Core.Events.Data;
using Newtonsoft.Json;

namespace VelviLia.Core.Events
{
    /*
    1|        add, columns added
    2|        remove, columns removed
    3|        rename, columns renamed
     */
    public class DataColumnsChangedMessage : EventMessage<string>
    {
        public DataColumnsChangedMessage()
        {
            Type = "DataColumnChange";
        }

        [JsonProperty("mode")]
        public string Mode { get; set; }
        [JsonProperty("tableName")]
        public string TableName { get; set; }
    }
}
