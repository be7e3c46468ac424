/*
 * Metadata for a library item: a description plus free-form string pairs stored under "otherData".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VelviLia.Core.Views.Data
{
    public class LibraryItemMetadata
    {
        public LibraryItemMetadata()
        {
            // Others starts empty rather than null, unless the JSON sets it to null.
            Others = new Dictionary<string, string>();
        }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("otherData")]
        public Dictionary<string, string> Others { get; set; }
    }
}
