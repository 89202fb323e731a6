/*
 * Prism pub-sub event carrying whether thousands separators are shown.
 */
using Prism.Events;
using System;
namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ShowThousandsSepChangedEventArgs :EventArgs
    {
        public bool ShowThousandsSep { get; set; }
    }

    public class B2ShowThousandsSepChangedEvent : PubSubEvent<B2ShowThousandsSepChangedEventArgs>
    {
        public B2ShowThousandsSepChangedEvent()
        { }

    }
}
