/*
 * Message typed "PanelDisplayed" whose Data starts as an empty string.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    public class PanelDisplayedMessage : EventMessage<string>
    {
        public PanelDisplayedMessage()
        {
            Type = "PanelDisplayed";
            Data = string.Empty;
        }
    }
}
