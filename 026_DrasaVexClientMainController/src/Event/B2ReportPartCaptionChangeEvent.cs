/*
 * Prism pub-sub event that carries a report part's new caption to subscribers.
 */
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartCaptionChangeEvent : PubSubEvent<B2ReportPartCaptionChangeEventArgs>
    {
    }
}
