/*
 * Event message tagged with the type name DocumentReady when constructed.
 */
using VelviLia.Core.Events;
using System;

namespace VelviLia.Core.Views.Data
{
    class DocumentReadyEventMessage : EventMessage<string>
    {
        public DocumentReadyEventMessage()
        {
            Type = "DocumentReady";
        }
    }

}
