/*
 * Message typed "HighlightChanged"; Data stays null until the sender sets it.
 */
namespace VelviLia.Core.Events.Data
{
    public class HighlightChangedMessage : EventMessage<string>
    {
        public HighlightChangedMessage()
        {
            Type = "HighlightChanged";
        }
    }
}
