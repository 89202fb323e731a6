// Stand-in for DevExpress WinForms (XtraGrid views other than the table): card, tile, layout and explorer views
// show their rows as a plain list; painters and scroll info for the code that draws cells itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardOptionsView : ColumnViewOptionsView
    {
        public bool ShowQuickCustomizeButton { get; set; }
        public bool ShowLines { get; set; } = true;
        public bool ShowHorzScrollBar { get; set; } = true;
        public bool ShowFieldCaptions { get; set; } = true;
        public bool ShowEmptyFields { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowCardCaption { get; set; } = true;
    }

    public class CardOptionsBehavior : ColumnViewOptionsBehavior
    {
        public bool FieldAutoHeight { get; set; }
        public bool AutoHorzWidth { get; set; }
    }

    public class CardView : ColumnView
    {
        public CardView() { }
        public CardView(GridControl grid) : base(grid) { }
        public CardOptionsView OptionsView { get; } = new CardOptionsView();
        public new CardOptionsBehavior OptionsBehavior => (CardOptionsBehavior)base.OptionsBehavior;
        protected override ColumnViewOptionsBehavior CreateOptionsBehavior() => new CardOptionsBehavior();
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public DevExpress.XtraEditors.Controls.BorderStyles CardScrollButtonBorderStyle { get; set; }
        public DevExpress.XtraTab.TabHeaderLocation DetailTabHeaderLocation { get; set; }
        public int FocusedCardTopFieldIndex { get; set; }
        public object Images { get; set; }
        public string PaintStyleName { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Tile
{
    /// <summary>
    /// In this stub the class adds nothing to ColumnView. DevExpress's TileView has tile options,
    /// item templates and its own item events, and none of these exist here.
    /// </summary>
    public class TileView : ColumnView
    {
        public TileView() { }
        public TileView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewStyle { SingleRecordView, Row, Column, MultiRow, MultiColumn, Carousel }

    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) : base(grid) { }
        public LayoutViewStyle ViewMode { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewStyle { Default, ExtraLarge, Large, Medium, Small, Tiles, List, Content }
    public enum SelectionDrawMode { Default, AroundItem, AroundImage }

    public class WinExplorerViewOptionsView : ColumnViewOptionsView
    {
        public WinExplorerViewStyle Style { get; set; }
        public DevExpress.Utils.Drawing.ImageLayoutMode ImageLayoutMode { get; set; }
    }

    public class WinExplorerViewStyleOptions
    {
        public int ItemWidth { get; set; }
        public Size ImageSize { get; set; }
        public int HorizontalIndent { get; set; }
        public int VerticalIndent { get; set; }
        public DefaultBoolean ShowDescription { get; set; }
        public int ImageToTextIndent { get; set; }
        public Padding CheckBoxMargins { get; set; }
        public Padding ImageMargins { get; set; }
        public SelectionDrawMode SelectionDrawMode { get; set; }
        public Padding ContentMargins { get; set; }
    }

    public class WinExplorerViewStyles
    {
        public WinExplorerViewStyleOptions Small { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Large { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Content { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions List { get; } = new WinExplorerViewStyleOptions();
    }

    public class WinExplorerViewColumns
    {
        public GridColumn TextColumn { get; set; }
        public GridColumn MediumImageIndexColumn { get; set; }
    }

    public class WinExplorerViewOptionsImageLoad
    {
        public bool AsyncLoad { get; set; }
        public bool LoadThumbnailImagesFromDataSource { get; set; } = true;
        public Size DesiredThumbnailSize { get; set; }
    }

    public class WinExplorerViewAppearances : ViewAppearances
    {
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
    }

    public class WinExplorerItemViewInfo
    {
        public int RowHandle { get; set; }
        public object Row { get; set; }
        public bool IsFocused { get; set; }
    }

    public class WinExplorerViewItemClickEventArgs : EventArgs
    {
        public WinExplorerViewItemClickEventArgs(WinExplorerItemViewInfo itemInfo, DXMouseEventArgs mouseInfo) { ItemInfo = itemInfo; MouseInfo = mouseInfo; }
        public WinExplorerItemViewInfo ItemInfo { get; }
        public DXMouseEventArgs MouseInfo { get; }
    }
    public delegate void WinExplorerViewItemClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);

    public class WinExplorerViewItemDoubleClickEventArgs : WinExplorerViewItemClickEventArgs
    {
        public WinExplorerViewItemDoubleClickEventArgs(WinExplorerItemViewInfo itemInfo, DXMouseEventArgs mouseInfo) : base(itemInfo, mouseInfo) { }
    }
    public delegate void WinExplorerViewItemDoubleClickEventHandler(object sender, WinExplorerViewItemDoubleClickEventArgs e);

    // The items are listed one per row with the text column; clicks name the item under the mouse.
    public class WinExplorerView : ColumnView
    {
        public WinExplorerView() { }
        public WinExplorerView(GridControl grid) : base(grid) { }
        public WinExplorerViewOptionsView OptionsView { get; } = new WinExplorerViewOptionsView();
        public WinExplorerViewStyles OptionsViewStyles { get; } = new WinExplorerViewStyles();
        public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
        public WinExplorerViewOptionsImageLoad OptionsImageLoad { get; } = new WinExplorerViewOptionsImageLoad();
        public WinExplorerViewAppearances Appearance { get; } = new WinExplorerViewAppearances();
        public event WinExplorerViewItemClickEventHandler ItemClick;
        public event WinExplorerViewItemDoubleClickEventHandler ItemDoubleClick;
        /// <summary>
        /// Nothing in this class raises GetThumbnailImage, so its handlers are never called.
        /// DevExpress raises this event to ask for item thumbnails.
        /// </summary>
        public event ThumbnailImageEventHandler GetThumbnailImage;

        public override IEnumerable<GridColumn> GetOrderedVisibleColumns()
        {
            var c = ColumnSet.TextColumn ?? Columns.FirstOrDefault(x => x.Visible);
            return c == null ? base.GetOrderedVisibleColumns() : new[] { c };
        }

        protected override void ApplyViewOptions(DataGridView d)
        {
            d.ColumnHeadersVisible = false; d.RowHeadersVisible = false;
            d.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            d.CellBorderStyle = DataGridViewCellBorderStyle.None;
            d.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        WinExplorerItemViewInfo ItemAt(Point p)
        {
            var h = Dgv?.HitTest(p.X, p.Y);
            return h == null || h.RowIndex < 0 ? null : new WinExplorerItemViewInfo { RowHandle = h.RowIndex, Row = GetRow(h.RowIndex), IsFocused = h.RowIndex == FocusedRowHandle };
        }

        protected internal override void OnViewMouseUp(MouseEventArgs e)
        {
            var item = ItemAt(e.Location);
            if (item == null) return;
            if (e.Clicks >= 2) ItemDoubleClick?.Invoke(this, new WinExplorerViewItemDoubleClickEventArgs(item, ToDX(e)));
            else ItemClick?.Invoke(this, new WinExplorerViewItemClickEventArgs(item, ToDX(e)));
        }

        internal override void AttachMore(DataGridView dgv, bool attach)
        {
            if (attach) dgv.CellDoubleClick += OnDouble; else dgv.CellDoubleClick -= OnDouble;
        }

        /// <summary>
        /// The event arguments carry the left button and two clicks, but the position is always
        /// zero and IsFocused stays false. DevExpress reports where the mouse actually was.
        /// </summary>
        void OnDouble(object s, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) ItemDoubleClick?.Invoke(this, new WinExplorerViewItemDoubleClickEventArgs(new WinExplorerItemViewInfo { RowHandle = e.RowIndex, Row = GetRow(e.RowIndex) }, new DXMouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public enum GridColumnInfoType { Column, EmptyColumn, Indicator, BehindColumn }

    public class GridViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo, Rectangle bounds) { Cache = cache; ViewInfo = viewInfo; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public GridViewInfo ViewInfo { get; }
        public Rectangle Bounds { get; }
    }

    // Draws a cell's display text in its bounds.
    public class GridPainter
    {
        public GridPainter(GridView view) { View = view; }
        public GridView View { get; }
        /// <summary>
        /// Only the display text is drawn, with no cell background, borders or editor painting,
        /// whereas DevExpress paints the cell through its editor's painter.
        /// </summary>
        public virtual void DrawRowCell(GridViewDrawArgs e, GridCellInfo cell)
        {
            if (cell == null) return;
            var text = View.GetRowCellDisplayText(cell.RowHandle, cell.Column);
            TextRenderer.DrawText(e.Graphics, text, cell.Appearance.Font, cell.Bounds, cell.Appearance.ForeColor.IsEmpty ? SystemColors.WindowText : cell.Appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    using DevExpress.XtraGrid.Views.Grid.Drawing;

    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumn Column { get; set; }
        public GridColumnInfoType Type { get; set; }
        public bool AllowColoring { get; set; }
    }

    public class GridBandInfoArgs : GridColumnInfoArgs
    {
        public DevExpress.XtraGrid.Views.BandedGrid.GridBand Band { get; set; }
    }

    // Draws a cell's text (the view info the grid gives for the cell) at its place.
    public class EditorHelper
    {
        /// <summary>
        /// The editor argument is ignored, and viewInfo is drawn as plain text through
        /// Convert.ToString. In DevExpress the editor's painter draws its own view info.
        /// </summary>
        public void DrawCellEdit(GridViewDrawArgs e, object editor, object viewInfo, AppearanceObject appearance, Point location)
        {
            var r = new Rectangle(location, new Size(Math.Max(0, e.Bounds.Right - location.X), Math.Max(0, e.Bounds.Bottom - location.Y)));
            TextRenderer.DrawText(e.Graphics, Convert.ToString(viewInfo), appearance?.Font ?? Control.DefaultFont, r,
                appearance == null || appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class GridSkinElementsPainter
    {
        public GridSkinElementsPainter(BaseView view) { View = view; }
        public BaseView View { get; }
        public ObjectPainter Column { get; } = new ObjectPainter();
    }
}

namespace DevExpress.XtraGrid.Scrolling
{
    public class ScrollInfo
    {
        public ScrollBar VScroll { get; set; }
        public ScrollBar HScroll { get; set; }
        public int VScrollPos { get => VScroll?.Value ?? 0; set { if (VScroll != null) VScroll.Value = value; } }
        public int VScrollPosition => VScrollPos;
        public int HScrollPos { get => HScroll?.Value ?? 0; set { if (HScroll != null) HScroll.Value = value; } }
        public int VScrollSize => VScroll?.Width ?? SystemInformation.VerticalScrollBarWidth;
        public int HScrollSize => HScroll?.Height ?? SystemInformation.HorizontalScrollBarHeight;
        public bool VScrollVisible => VScroll?.Visible ?? false;
        public bool HScrollVisible => HScroll?.Visible ?? false;
    }
}

namespace DevExpress.XtraPrinting.Native
{
    public static class IEnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action) { foreach (var i in items) action(i); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [System.ComponentModel.ToolboxItem(false)]
    public class RibbonPageGroup : System.ComponentModel.Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
    }

    [System.ComponentModel.ToolboxItem(false)]
    public class RibbonPage : System.ComponentModel.Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }
}
