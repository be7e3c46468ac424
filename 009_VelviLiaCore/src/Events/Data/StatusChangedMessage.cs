/*
 * Message typed "StatusChanged"; Data stays null until the sender sets it.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    public class StatusChangedMessage : EventMessage<string>
    {
        public StatusChangedMessage()
        {
            Type = "StatusChanged";
        }
    }
    
}
