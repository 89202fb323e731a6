using Prism.Events;

namespace DrasaVex.Client.Desktop.Events {
    /// <summary>
    /// POBJECT - Объект события по изменению опций
    /// </summary>
    public class OptionsChangedEvent : PubSubEvent<OptionsChangedEventArgs>
    {
    }

    /// <summary>
    /// POBJECT - Параметры события по изменению опций
    /// </summary>
    public class OptionsChangedEventArgs {
        /// <summary>
        /// Tells subscribers whether the navigator tree must be rebuilt after the options change.
        /// </summary>
        public bool NavTreeMustRefresh { get; set; }

        /// <summary>
        /// Tells subscribers whether the navigator detail view must be reloaded.
        /// </summary>
        public bool NavDetailMustRefresh { get; set; }
    }
}
