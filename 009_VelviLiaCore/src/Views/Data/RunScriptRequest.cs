using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelviLia.Core.Views.Data
{
    /// <summary>
    /// Represents a request to run a script.
    ///
    /// Request properties:
    /// - `EncodedScript` — the encoded script source.
    /// - `JsonParams` — optional JSON string containing parameters to pass to the script.
    /// </summary>
    public class RunScriptRequest
    {
        [JsonProperty("encodedScript")]
        public string EncodedScript { get; set; }

        [JsonProperty("jsonParams")]
        public string JsonParams { get; set; }
    }
}
