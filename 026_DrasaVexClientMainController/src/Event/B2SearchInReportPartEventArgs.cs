/*
 * Payload carrying FindSettings for a search in a report part.
 */
using System;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2SearchInReportPartEventArgs : EventArgs
    {
        public FindSettings Settings { get; set; }
    }
}
