/*
 * JSON request naming one data property, read from the "propertyName" field.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class GetDataPropertyRequest
    {
        [JsonProperty("propertyName")]
        public string PropertyName { get; set; }
    }
}
