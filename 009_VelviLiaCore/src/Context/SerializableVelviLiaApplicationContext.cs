/*
 * Holds three string settings that Newtonsoft.Json reads and writes under the camelCase keys given
 * by each JsonProperty attribute, not the property names.
 */
using Newtonsoft.Json;

namespace Context
{
    public class SerializableVelviLiaApplicationContext
    {
        [JsonProperty("applicationName")] public string ApplicationName { get; set; }

        [JsonProperty("lastErrorPropertyName")]
        public string LastErrorPropertyName { get; set; }

        [JsonProperty("returnPropertyName")] public string ReturnPropertyName { get; set; }
    }
}
