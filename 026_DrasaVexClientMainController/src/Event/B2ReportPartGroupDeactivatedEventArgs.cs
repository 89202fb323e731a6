/*
 * Payload identifying the report and report part of a deactivated group.
 */
using System;
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartGroupDeactivatedEventArgs : EventArgs
    {
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
    }

}
