// Stand-in for Prism (Prism.Events): event aggregator and payload events, publisher-thread delivery.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Prism.Events
{
    public class EventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        // One event instance per type, created on first request.
        public TEventType GetEvent<TEventType>() where TEventType : class, new()
        {
            lock (_events)
            {
                object ev;
                if (!_events.TryGetValue(typeof(TEventType), out ev))
                    _events[typeof(TEventType)] = ev = new TEventType();
                return (TEventType)ev;
            }
        }
    }

    /// <summary>
    /// This token is an empty marker that nothing here reads, whereas Prism's SubscriptionToken can
    /// be disposed or passed to Unsubscribe to end its subscription.
    /// </summary>
    public class SubscriptionToken
    {
    }

    public class PubSubEvent<TPayload>
    {
        // Subscribers are held weakly (no keep-alive): a collected subscriber drops out.
        private sealed class Subscription
        {
            public readonly WeakReference Target;
            public readonly MethodInfo Method;
            public readonly SubscriptionToken Token = new SubscriptionToken();

            public Subscription(Action<TPayload> action)
            {
                Target = action.Target == null ? null : new WeakReference(action.Target);
                Method = action.Method;
            }

            public bool IsAlive { get { return Target == null || Target.IsAlive; } }

            public bool Matches(Action<TPayload> action)
            {
                return Method == action.Method && (Target == null ? action.Target == null : ReferenceEquals(Target.Target, action.Target));
            }

            public Action<TPayload> GetAction()
            {
                if (Target == null) return (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), Method);
                var target = Target.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, Method);
            }
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            var s = new Subscription(action);
            lock (_subscriptions) _subscriptions.Add(s);
            return s.Token;
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                var i = _subscriptions.FindIndex(s => s.Matches(subscriber));
                if (i >= 0) _subscriptions.RemoveAt(i);
            }
        }

        public void Publish(TPayload payload)
        {
            var actions = new List<Action<TPayload>>();
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.IsAlive);
                foreach (var s in _subscriptions)
                {
                    var a = s.GetAction();
                    if (a != null) actions.Add(a);
                }
            }
            foreach (var a in actions) a(payload);
        }
    }
}
