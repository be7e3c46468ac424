/*
 * JSON request carrying a title and a message for an informational notification to the user.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class NotifyInfoRequest
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
