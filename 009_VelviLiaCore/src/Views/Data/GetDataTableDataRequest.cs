/*
 * JSON request for the rows of a named data table, which can be limited by marking, row range and
 * columns, with a delimiter and a flag asking for JSON output.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class GetDataTableDataRequest
    {
        [JsonProperty("dataTableName")]
        public string DataTableName { get; set; }

        [JsonProperty("markingName")]
        public string MarkingName { get; set; }

        /// <summary>
        /// Nullable, so an absent index stays null rather than becoming 0.
        /// </summary>
        [JsonProperty("fromRowIndex")]
        public int? FromRowIndex { get; set; }

        [JsonProperty("toRowIndex")]
        public int? ToRowIndex { get; set; }

        [JsonProperty("columns")]
        public string Columns { get; set; }
        
        [JsonProperty("delimiter")]
        public string Delimiter { get; set; }

        [JsonProperty("inJson")]
        public bool InJson { get; set; }
    }
}
