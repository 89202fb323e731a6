/*
 * Two Prism pub-sub events. One carries a report part id for adding a dynamic sheet, the other a
 * boolean turn mode.
 */
using System;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2AddDynamicSheetEvent : PubSubEvent<B2AddDynamicSheetEventArgs>
    {
        public B2AddDynamicSheetEvent() { }
    }

    public class B2TurnModeChangedEvent : PubSubEvent<B2TurnModeChangedEventArgs>
    {
        public B2TurnModeChangedEvent() { }
    }

    public class B2AddDynamicSheetEventArgs : EventArgs
    {
        public String ReportPartId { get; set; }
    }

    public class B2TurnModeChangedEventArgs : EventArgs
    {
        public Boolean TurnMode { get; set; }
    }
}
