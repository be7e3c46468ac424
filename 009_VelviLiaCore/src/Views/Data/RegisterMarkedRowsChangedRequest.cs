/*
 * JSON request to register for marked-row changes in a given table and marking, with flags for a
 * new event handler and for sending data.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class RegisterMarkedRowsChangedRequest
    {
        [JsonProperty("dataTableName")]
        public string DataTableName { get; set; }

        [JsonProperty("markingName")]
        public string MarkingName { get; set; }

        [JsonProperty("isNewEventHandler")]
        public bool IsNewEventHandler { get; set; }

        [JsonProperty("sendData")]
        public bool SendData { get; set; }
    }
}
