/*
 * Names a data table and its structure column for an SDF data request.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class GetDataTableDataSdfRequest
    {
        [JsonProperty("dataTableName")]
        public string DataTableName { get; set; }
        
        [JsonProperty("structureColumnName")]
        public string StructureColumnName { get; set; }
    }
}
