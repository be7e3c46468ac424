/*
 * Wraps save options with a panel visibility map keyed by nickname, and reports whether the save
 * targets local storage or the library.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelviLia.Core.Views.Data
{
    public class SaveRequest
    {
        public SaveRequest()
        {
            PanelsVisibilitiesByNickname = new Dictionary<string, bool>();
        }

        [JsonProperty("saveOptions")]
        public SaveOptions Options { get; set; }

        [JsonProperty("panelsVisibilities")]
        public Dictionary<string, bool> PanelsVisibilitiesByNickname { get; set; }

        public bool ExportToLocal()
        {
            // Returns false when the options or the location are null. " Local " matches, because
            // case and surrounding spaces are ignored.
            return Options != null 
                && Options.Location?.ToLower().Trim() == "local";
        }

        public bool ExportToLibrary()
        {
            return Options != null 
                && Options.Location?.ToLower().Trim() == "library";
        }
    }
}
