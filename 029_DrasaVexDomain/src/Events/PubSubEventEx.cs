/*
 * Base class for Prism events whose static helpers fetch the TEvent instance from the aggregator
 * cached in EventUtils, then publish, subscribe or unsubscribe on it. The new() constraint matches
 * Prism's GetEvent, which creates the event on its first request.
 */
using System;
using Prism.Events;

namespace DrasaVex.Domain.Events
{
    public class PubSubEventEx<TEvent, TPayload> : Prism.Events.PubSubEvent<TPayload>
        where TEvent : PubSubEventEx<TEvent, TPayload>, new()
    {
        public static TEvent GetEvent()
        {
            return EventUtils.GetEventAggregator().GetEvent<TEvent>();
        }

        public static Prism.Events.SubscriptionToken SubscribeToMe(Action<TPayload> aAction)
        {
            TEvent ev = EventUtils.GetEventAggregator().GetEvent<TEvent>();
            return ev.Subscribe(aAction);
        }

        public static void UnsubscribeFromMe(Action<TPayload> aAction)
        {
            TEvent ev = EventUtils.GetEventAggregator().GetEvent<TEvent>();
            ev.Unsubscribe(aAction);
        }
    }
}
