/*
 * Payload for B2StatusBarMessageEvent: message text and colour, a filter text with its own colour,
 * a document unit, a report id and a NotClear flag.
 */
using System;
using System.Drawing;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2StatusBarMessageEventArgs : EventArgs
    {
        public Color TextColor { get; set; }
        public string Text { get; set; }
        public string DocumentUnit { get; set; }
        public Guid ReportId { get; set; }
        public string TextFilter { get; set; }
        public Color TextFilterColor { get; set; }
        public bool NotClear { get; set; }
    }
}
