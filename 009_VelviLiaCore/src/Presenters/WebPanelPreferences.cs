/*
 * JSON settings for the web panel: base URL, debug flag and temporary folder path, under the names
 * baseUrl, isDebug and tempFolder.
 */
using VelviLia.Core.Context;
using Newtonsoft.Json;

namespace VelviLia.Core.Presenters
{
    public class WebPanelPreferences
    {
        [JsonProperty("baseUrl")]
        public string BaseUrl { get; set; }

        [JsonProperty("isDebug")]
        public bool IsDebug { get; set; }
        
        [JsonProperty("tempFolder")]
        public string TempFolder { get; set; }
    }
}
