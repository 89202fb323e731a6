// Stand-in for DevExpress WinForms: two enums of the editors/drawing half (FindMode, ImageLayoutMode) the grid options need; they move to that half when it has them.

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always, FindClick }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode { Default, Stretch, MiddleCenter, TopLeft, ZoomInside, ZoomOutside, Squeeze, StretchHorizontal, StretchVertical }
}

