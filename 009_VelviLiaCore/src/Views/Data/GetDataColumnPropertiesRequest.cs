using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    /// <summary>
    /// Request for the column properties of a data table.
    /// 
    /// Properties:
    /// - `DataTableName`: The name of the data table whose columns are requested.
    /// </summary>
    public class GetDataColumnPropertiesRequest
    {
        [JsonProperty("dataTableName")]
        public string DataTableName { get; set; }
    }
}
