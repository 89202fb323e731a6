/*
 * Paired Prism pub-sub events for a report part with a group being activated or deactivated. Both
 * payloads carry the same two string ids, report and report part.
 */
using System;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartWithGroupDeactivatedEventArgs : EventArgs
    {
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
    }
    /// <summary>
    /// Subscribers can tell the two events apart only by type, since their payloads have the same
    /// shape.
    /// </summary>
    public class B2ReportPartWithGroupDeactivatedEvent : PubSubEvent<B2ReportPartWithGroupDeactivatedEventArgs>
    {
        public B2ReportPartWithGroupDeactivatedEvent()
        {
            
        }
    }

    public class B2ReportPartWithGroupActivatedEventArgs : EventArgs
    {
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
    }
    public class B2ReportPartWithGroupActivatedEvent : PubSubEvent<B2ReportPartWithGroupActivatedEventArgs>
    {
        public B2ReportPartWithGroupActivatedEvent()
        {
            
        }
    }
}
