/*
 * Prism pub-sub event for a completed search in a report part, carrying a FindSettings value.
 */
using System;
using Prism.Events;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2SearchInReportPartCompleteEventArgs : EventArgs
    {
        public FindSettings Settings { get; set; }
    }
    public class B2SearchInReportPartCompleteEvent : PubSubEvent<B2SearchInReportPartCompleteEventArgs>
    {
        public B2SearchInReportPartCompleteEvent()
        { }
    }
}
