/*
 * Prism pub-sub event raised for report part group activation. Its payload identifies the report
 * and the report part by string id.
 */
using System;
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartGroupActivatedEvent : PubSubEvent<B2ReportPartGroupActivatedEventArgs>
    {
    }

    public class B2ReportPartGroupActivatedEventArgs : EventArgs
    {
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
    }

}
