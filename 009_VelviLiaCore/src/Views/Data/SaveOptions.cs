/*
 * Save settings read from JSON: target path, file name, configuration block text, location,
 * library item metadata and a single-execution flag.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class SaveOptions
    {
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("configurationBlockText")]
        public string ConfigurationBlockText { get; set; }

        /// <summary>
        /// SaveRequest compares this value, after lowering its case and trimming it, against
        /// "local" and "library".
        /// </summary>
        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("libraryItemMetaData")]
        public LibraryItemMetadata Metadata { get; set; }

        [JsonProperty("singleExecution")]
        public bool SingleExecution { get; set; }
    }
}
