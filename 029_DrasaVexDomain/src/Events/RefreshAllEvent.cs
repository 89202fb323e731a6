/*
 * Broadcasts an empty-payload signal asking every subscriber to refresh, via the shared Prism
 * aggregator.
 */
namespace DrasaVex.Domain.Events
{
    public class RefreshAllEvent : PubSubEventEx<RefreshAllEvent, RefreshAllEvent.Args>
    {
        public static void PublishMe()
        {
            GetEvent().Publish(new Args());
        }

        public class Args
        {
        }
    }
}
