/*
 * Base of the panel messages: a type string and a payload of type T, serialized as type and data.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events
{
    public abstract class EventMessage<T>
    {
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
