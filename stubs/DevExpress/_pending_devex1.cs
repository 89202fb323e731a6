// Stand-in for DevExpress WinForms: types of the other half (Data, XtraEditors.FindMode) until that half lands them; drop on merge.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always, FindClick }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode { Default, Stretch, MiddleCenter, TopLeft, ZoomInside, ZoomOutside, Squeeze, StretchHorizontal, StretchVertical }
}

