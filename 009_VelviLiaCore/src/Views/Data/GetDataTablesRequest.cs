/*
 * JSON request whose only field is a separator string, read from "separator".
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class GetDataTablesRequest
    {
        [JsonProperty("separator")]
        public string Separator { get; set; }
    }
}
