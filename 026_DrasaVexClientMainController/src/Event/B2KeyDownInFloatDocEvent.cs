/*
 * Prism pub-sub event forwarding a WinForms key press along with the report and report part ids it
 * belongs to.
 */
using System;
using Prism.Events;
using System.Windows.Forms;


namespace DrasaVex.Client.Main.Controller.Event
{
   public class B2KeyDownInFloatDocEventArgs : EventArgs
    {
        public KeyEventArgs Args { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
    }
   public class B2KeyDownInFloatDocEvent : PubSubEvent<B2KeyDownInFloatDocEventArgs>
    {
        public B2KeyDownInFloatDocEvent()
        { }
    }
}
