/*
 * Two Prism pub-sub events for a report part. One carries string ids and a sheet count. The other
 * is a refresh event whose payload carries Guid ids, the grid, the focused cell position, a scroll
 * offset and flags for how the grid parts are rebuilt.
 */
using System;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    /// <summary>
    /// Событие обновления заголовка вкладки
    /// </summary>

    public class B2ReportPartRefreshCaptionEvent : PubSubEvent<B2ReportPartRefreshCaptionEventArgs>
    {
        public B2ReportPartRefreshCaptionEvent()
        { }
    }

    public class B2ReportPartRefreshEvent : PubSubEvent<B2ReportPartRefreshEventArgs>
    {
        public B2ReportPartRefreshEvent()
        { }
    }

    public class B2ReportPartRefreshCaptionEventArgs : EventArgs
    {
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public int SheetCount { get; set; }
    }

    public class B2ReportPartRefreshEventArgs : EventArgs
    {
        public B2ReportPartRefreshEventArgs()
        {
            // The focused column index starts at -1, while every other int starts at 0 and each
            // bool at false.
            FucusedColumnVisibleIdx = -1;
        }

        /// <summary>
        /// Ids here are Guids, unlike the string ids of the caption event.
        /// </summary>
        public Guid ReportId { get; set; }
        public Guid ReportPartId { get; set; }
        public Guid ReportPartGroupId { get; set; }
        public Client.Main.ViewModel.DataGrid.B2Grid B2Grid { get; set; }
        public int FocusedRowHandle { get; set; }
        public int FucusedColumnVisibleIdx { get; set; }
        //--- смещение внутренности грида для сохранения местоположения
        public int LeftCoord { get; set; }
        //--- заменить динамическую часть 
        public bool ForceRefrechDynamicPart { get; set; }
        public bool ActivateAfterRefrech { get; set; }
        //---создать новую модель для статической части
        public bool NewModelForStaticPart { get; set; }
        public string IdGrid { get; set; }
    }
}
