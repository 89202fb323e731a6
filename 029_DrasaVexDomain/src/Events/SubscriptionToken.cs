/*
 * Declares SubscriptionToken as an empty class carrying no data or behavior.
 */
namespace DrasaVex.Domain.Events
{
    public class SubscriptionToken
    {
    }
}
