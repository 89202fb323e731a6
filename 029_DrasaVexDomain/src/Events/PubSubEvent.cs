namespace DrasaVex.Domain.Events
{
    /// <summary>
    /// Generic event keyed by payload type; TPayload has no constraints.
    /// </summary>
    public class PubSubEvent<TPayload>
    {
        /// <summary>
        /// Публикация события
        /// </summary>
        /// <param name="aArgs"></param>
        public void Publish(TPayload aArgs)
        {
        }
    }
}
