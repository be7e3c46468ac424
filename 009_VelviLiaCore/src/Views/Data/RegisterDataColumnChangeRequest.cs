/*
 * JSON request naming the data table whose column changes should be registered.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class RegisterDataColumnChangeRequest
    {
        [JsonProperty("dataTableName")]
        public string DataTableName { get; set; }
    }
}
