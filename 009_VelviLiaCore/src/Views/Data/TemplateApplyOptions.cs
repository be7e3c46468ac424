/*
 * Template apply settings read from JSON: path, file name, configuration block text and location.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class TemplateApplyOptions
    {
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("configurationBlockText")]
        public string ConfigurationBlockText { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        /// <summary>
        /// Returns the two location names as capitalized strings; each getter returns the same
        /// literal on every call.
        /// </summary>
        public static class TemplateLocation
        {
            static public string Library { get { return "Library"; } }
            static public string Local { get { return "Local"; } }
        }
    }
}
