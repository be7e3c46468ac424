using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    /*
     1|        add, tables added
     2|        remove, tables removed
     3|        rename, tables renamed
     4|        reorder, there is no list order of tables so this will never happen
     */

    public class DataTablesChangedMessage : EventMessage<string>
    {
        public DataTablesChangedMessage()
        {
            Type = "DataTableChange";
        }

        [JsonProperty("mode")]
        public string Mode { get; set; }
    }
}
