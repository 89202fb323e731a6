using System;
using Unity;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Events {

    /// <summary>
    /// POBJECT - Элемент события обновления содержимого выбранного навигатора
    /// </summary>
    public class NavigatorRefreshEvent : PubSubEvent<NavigatorRefreshEventArgs> {

    }

    /// <summary>
    /// POBJECT - Класс навигатора для обработки события обновления выбранного навигатора
    /// </summary>
    public class NavigatorRefreshEventArgs {
        /// <summary>
        /// Identifier of the navigator whose content must be reloaded.
        /// </summary>
        public Guid NavigatorId { get; set; }
    }
}
