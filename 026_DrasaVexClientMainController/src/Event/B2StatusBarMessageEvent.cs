/*
 * Prism pub/sub event that delivers a B2StatusBarMessageEventArgs payload to its subscribers.
 */
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2StatusBarMessageEvent : PubSubEvent<B2StatusBarMessageEventArgs>
    {
    }
}
