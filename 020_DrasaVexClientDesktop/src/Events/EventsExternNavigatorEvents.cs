using Prism.Events;

namespace DrasaVex.Client.Desktop.Events {

    /// <summary>
    /// EEVENT - ФЛТР. Выполнен двойной клик на строке филиала в навигаторе, подключенном к избранному
    /// </summary>
    public class NavigatorBranchOfficeDoubleClickEvent : PubSubEvent<NavigatorBranchOfficeDoubleClickEventArgs> {
    }

}
