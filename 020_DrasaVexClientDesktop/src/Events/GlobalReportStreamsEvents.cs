using System;
using DrasaVex.Domain.Enums;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Events
{
    /// <summary>Double-click (or Enter/Backspace) on an item of the global report streams list.</summary>
    public class GlobalReportStreamsDoubleClickEvent : PubSubEvent<GlobalReportStreamsDoubleClickEventArgs>
    {
    }

    public class GlobalReportStreamsDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }
}
