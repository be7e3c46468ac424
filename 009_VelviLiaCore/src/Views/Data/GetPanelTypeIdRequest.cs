/*
 * JSON request for a panel's type id; the nickname defaults to "webPanel" when the field is
 * omitted.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    public class GetPanelTypeIdRequest
    {
        [JsonProperty("panelNickName")]
        public string PanelNickName { get; set; } = "webPanel";
    }
}
