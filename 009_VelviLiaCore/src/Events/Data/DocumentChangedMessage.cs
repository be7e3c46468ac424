/*
 * Message typed "DocumentChanged" whose Data starts as an empty string, not null.
 */
namespace VelviLia.Core.Events.Data
{
    public class DocumentChangedMessage : EventMessage<string>
    {
        public DocumentChangedMessage()
        {
            Data = string.Empty;
            Type = "DocumentChanged";
        }
    }
}
