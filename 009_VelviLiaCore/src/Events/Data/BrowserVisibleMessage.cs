/*
 * Message typed "BrowserVisible" that carries the visibility and new-document flags as isVisible
 * and hasDocument.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    public class BrowserVisibleMessage : EventMessage<string>
    {
        public BrowserVisibleMessage()
        {
            Type = "BrowserVisible";
        }
        [JsonProperty("isVisible")]    public bool IsVisible { get; set; }
        [JsonProperty("hasDocument")]  public bool HasDocument { get; set; }
    }
}
