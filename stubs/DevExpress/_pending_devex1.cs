// Stand-in for DevExpress WinForms: types of the other half (Data, XtraEditors.FindMode) until that half lands them; drop on merge.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class CustomSummaryEventArgs : EventArgs
    {
        public object Item { get; set; }
        public bool IsTotalSummary { get; set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always, FindClick }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode { Default, Stretch, MiddleCenter, TopLeft, ZoomInside, ZoomOutside, Squeeze, StretchHorizontal, StretchVertical }
}

