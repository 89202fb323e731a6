/*
 * Prism pub-sub event raised for report part group deactivation.
 */
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2ReportPartGroupDeactivatedEvent : PubSubEvent<B2ReportPartGroupDeactivatedEventArgs>
    {
    }

}
