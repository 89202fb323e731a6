/*
 * Prism pub-sub event whose payload carries the form document of an activated floating report
 * part.
 */
using System;
using Prism.Events;
using DrasaVex.Client.Main.Module.Interface;


namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2FloatReportPartActivatedEvent : PubSubEvent<B2FloatReportPartActivatedEventArgs>
    {
        public B2FloatReportPartActivatedEvent()
        { }
    }

    public class B2FloatReportPartActivatedEventArgs : EventArgs
    {
        public IFormDocument FrmDoc { get; set; }
    }
}
