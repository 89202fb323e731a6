/*
 * Payload naming which report part's caption changed and its new caption text.
 */
using System;
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartCaptionChangeEventArgs : EventArgs
    {
        public string ReportPartId { get; set; }
        public string Caption { get; set; }
    }
}
