/*
 * JSON request to open a document by path, with a forceIdempotent flag; the configuration block
 * text defaults to empty when absent.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class OpenDocumentRequest
    {
        [JsonProperty("documentPath")]
        public string DocumentPath { get; set; }

        [JsonProperty("configurationBlockText")]
        public string ConfigurationBlockText { get; set; } = string.Empty;

        [JsonProperty("forceIdempotent")]
        public bool ForceIdempotent { get; set; }
    }
}
