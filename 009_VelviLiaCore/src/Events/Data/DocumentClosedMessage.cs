/*
 * Message typed "DocumentClosed" whose Data starts as an empty string, not null.
 */
namespace VelviLia.Core.Events.Data
{
    public class DocumentClosedMessage : EventMessage<string>
    {
        public DocumentClosedMessage()
        {
            Data = string.Empty;
            Type = "DocumentClosed";
        }
    }
}
