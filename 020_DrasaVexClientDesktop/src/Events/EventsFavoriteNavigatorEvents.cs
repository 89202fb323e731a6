using System;
using DevExpress.XtraTreeList.Nodes;
using Prism.Events;
using DrasaVex.Domain.Favorite.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop.Events {
    /// <summary>
    /// POBJECT - Добавление навигатора в избранное [событие перетаскивания]
    /// </summary>
    public class FavoriteAddDragDropEvent : PubSubEvent<FavoriteAddDragDropEventArgs> {
    }

    /// <summary>
    /// POBJECT - Добавление навигатора в избранное [информация с навигатора]
    /// </summary>
    public class FavoriteAddDragDropEventArgs {

        /// <summary>
        /// Объект с информацией для ветви навигатора
        /// </summary>
        public TreeListNode TreeNodeObject { get; set; }

        /// <summary>
        /// Объект с информацией для областей данных
        /// </summary>
        public NavigatorReportSlotInfo ReportSlotObject { get; set; }

    }

    /// <summary>
    /// POBJECT - Переход по строке в избранном на документ
    /// </summary>
    public class FavoriteJerkSlotEvent : PubSubEvent<FavoriteJerkSlotEventArgs> {
    }

    /// <summary>
    /// POBJECT - Переход по строке в избранном на документ [информация]
    /// </summary>
    public class FavoriteJerkSlotEventArgs {

        /// <summary>
        /// Идентификатор документа, к котрому должен быть осуществлен переход
        /// </summary>
        public System.Guid DocumentId { get; set; }

    }


    /// <summary>
    /// POBJECT - Переход по строке в навигаторе, подключенном к избранному, на документ
    /// </summary>
    public class FavoriteNavigatorClickEvent : PubSubEvent<FavoriteNavigatorClickEventArgs> {
    }

    /// <summary>
    /// POBJECT - Переход по строке в навигаторе, подключенном к избранному, на документ [информация]
    /// </summary>
    public class FavoriteNavigatorClickEventArgs {

        /// <summary>
        /// Объект навигатора в избранном
        /// </summary>
        public FavoriteInfo FavoriteInfoObject { get; set; }

        /// <summary>
        /// Дескриптор текущей формы
        /// </summary>
        public IntPtr FormHandle { get; set; }

    }
}
