/*
 * Carries one queued item's type string, original EventArgs and payload to OnPostedEvent handlers;
 * IdleEventsQueue.ProcessQueue fills it from each dequeued item.
 */
using System;

#pragma warning disable 1591   // Missing XML comment for publicly visible type or member

namespace DrasaVex.Client.UserInterface.Dx
{
    public class QueuedIdleEventArgs : EventArgs
    {
        public string     EventType;
        public EventArgs  OriginEventArgs;
        public Object     Data;
    }
}
#pragma warning restore 1591   // Missing XML comment for publicly visible type or member
