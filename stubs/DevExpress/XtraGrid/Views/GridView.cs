// Stand-in for DevExpress WinForms (XtraGrid.Views.Grid): the table view, its events, hit info and popup menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Imitates the DevExpress table view on top of a WinForms DataGridView. The view copies its
    /// options and appearances into the DataGridView's settings and cell styles. It turns the
    /// DataGridView's hit tests, mouse events, scrolling and cell painting into DevExpress-style
    /// hit info, menus, events and custom-draw arguments, and it computes column summaries for a
    /// footer. The view-info, hit-info and menu types only measure or wrap that same DataGridView
    /// when they are read. Group rows, the Edit Form and the real view painters have no counterpart
    /// here.
    /// </summary>
    public class ViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject Lines { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle, GridHitInfo hitInfo) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        { RowHandle = rowHandle; HitInfo = hitInfo; }
        public int RowHandle { get; }
        public GridHitInfo HitInfo { get; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, bool allow)
        { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Allow = allow; Point = hitInfo?.HitPoint ?? Point.Empty; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; set; }
        public bool Allow { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridMenuEventArgs : PopupMenuShowingEventArgs
    {
        public GridMenuEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, bool allow) : base(menuType, menu, hitInfo, allow) { }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
        /// <summary>
        /// In this stub State is always Default. In DevExpress it reports whether the row being
        /// styled is focused, selected, even or odd, so a handler that tests it never sees a flag
        /// set here.
        /// </summary>
        public GridRowCellState State => GridRowCellState.Default;
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    [Flags] public enum GridRowCellState { Default = 0, Focused = 1, Selected = 2, Even = 4, Odd = 8 }

    public class CellMergeEventArgs : EventArgs
    {
        public CellMergeEventArgs(int rowHandle1, int rowHandle2, GridColumn column) { RowHandle1 = rowHandle1; RowHandle2 = rowHandle2; Column = column; }
        public int RowHandle1 { get; }
        public int RowHandle2 { get; }
        public GridColumn Column { get; }
        public bool Merge { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, DevExpress.XtraGrid.Drawing.GridColumnInfoArgs info) { Cache = cache; Column = column; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public GridColumn Column { get; }
        public DevExpress.XtraGrid.Drawing.GridColumnInfoArgs Info { get; }
        public Rectangle Bounds => Info?.Bounds ?? Rectangle.Empty;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        /// <summary>
        /// In this stub Painter is null and DefaultDraw draws nothing. In DevExpress, DefaultDraw
        /// paints the header with the view's own painter. A handler here that calls DefaultDraw and
        /// then sets Handled therefore leaves the header cell blank, because the DataGridView skips
        /// its own painting.
        /// </summary>
        public object Painter => null;
        public void DefaultDraw() { }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class EditFormValidateEditorEventArgs : DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs
    {
        public EditFormValidateEditorEventArgs(GridColumn column, object value) : base(value) { Column = column; }
        public GridColumn Column { get; }
    }

    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class RowCellAlignmentEventArgs : EventArgs
    {
        public RowCellAlignmentEventArgs(int rowHandle, GridColumn column, HorzAlignment alignment) { RowHandle = rowHandle; Column = column; HorzAlignment = alignment; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public HorzAlignment HorzAlignment { get; set; }
    }
    public delegate void RowCellAlignmentEventHandler(object sender, RowCellAlignmentEventArgs e);

    public class CustomColumnGroupEventArgs : EventArgs
    {
        public GridColumn Column { get; set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public new GridOptionsBehavior OptionsBehavior => (GridOptionsBehavior)base.OptionsBehavior;
        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;
        protected override ColumnViewOptionsBehavior CreateOptionsBehavior() => new GridOptionsBehavior();
        protected override ColumnViewOptionsSelection CreateOptionsSelection() => new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public ViewAppearances AppearancePrint { get; } = new ViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int DetailHeight { get; set; } = 350;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int GroupRowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        /// <summary>
        /// Every read builds a new GridViewInfo that measures the DataGridView at that moment.
        /// DevExpress instead keeps one view info per view, so a value held between reads here can
        /// go stale.
        /// </summary>
        public GridViewInfo ViewInfo => GetViewInfo();

        public int TopRowIndex
        {
            get => Dgv != null && Dgv.RowCount > 0 ? Dgv.FirstDisplayedScrollingRowIndex : 0;
            set { if (Dgv != null && value >= 0 && value < Dgv.RowCount) Dgv.FirstDisplayedScrollingRowIndex = value; }
        }

        public int LeftCoord
        {
            get => Dgv?.HorizontalScrollingOffset ?? 0;
            set { if (Dgv != null) Dgv.HorizontalScrollingOffset = Math.Max(0, value); }
        }

        public event RowClickEventHandler RowClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event GridMenuEventHandler ShowGridMenu;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow, CustomDrawRowIndicator, CustomDrawFooter;
        public event CellMergeEventHandler CellMerge;
        public event CustomRowCellEditEventHandler CustomRowCellEdit, CustomRowCellEditForEditing;
        public event RowCellAlignmentEventHandler RowCellDefaultAlignment;
        public event RowHeightEventHandler CalcRowHeight;
        public event CustomColumnSortEventHandler CustomColumnGroup;
        public event ColumnEventHandler ColumnWidthChanged;
        public event RowAllowEventHandler GroupRowCollapsing, GroupRowExpanding;
        public event EventHandler LeftCoordChanged, TopRowChanged;
        public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

        // ---- hit testing and menus ----
        public GridHitInfo CalcHitInfo(Point pt) => CalcHitInfo(pt.X, pt.Y);

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            var hi = CreateHitInfo();
            hi.View = this;
            hi.HitPoint = new Point(x, y);
            if (Dgv == null) return hi;
            var h = Dgv.HitTest(x - Dgv.Left, y - Dgv.Top);
            hi.Column = h.ColumnIndex >= 0 && h.ColumnIndex < Dgv.Columns.Count ? Dgv.Columns[h.ColumnIndex].Tag as GridColumn : null;
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell:
                    hi.RowHandle = h.RowIndex; hi.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader:
                    hi.RowHandle = h.RowIndex; hi.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader:
                    hi.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.TopLeftHeader:
                    hi.HitTest = GridHitTest.ColumnPanel; break;
                case DataGridViewHitTestType.None:
                    hi.HitTest = GridHitTest.EmptyRow; break;
                default:
                    hi.HitTest = GridHitTest.None; break;
            }
            if (hi.InRow)
            {
                var r = Dgv.GetRowDisplayRectangle(h.RowIndex, false);
                // Mono's GetColumnsWidth(Visible) counts no column (their state lacks the flag): the visible columns' widths
                int w = Dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                hi.RowInfo = new GridRowInfo { RowHandle = h.RowIndex, RowKey = GetRow(h.RowIndex), Bounds = r, DataBounds = new Rectangle(r.X + Dgv.RowHeadersWidth, r.Y, w, r.Height) };
            }
            return hi;
        }

        protected virtual GridHitInfo CreateHitInfo() => new GridHitInfo();

        public GridViewInfo GetViewInfo() => new GridViewInfo(this);
        DevExpress.XtraGrid.Scrolling.ScrollInfo scrollInfo = new DevExpress.XtraGrid.Scrolling.ScrollInfo();

        protected internal override void OnViewMouseUp(MouseEventArgs e)
        {
            var hi = CalcHitInfo(ToDX(e).Location);
            if (e.Button == MouseButtons.Right)
            {
                var type = hi.InRow ? GridMenuType.Row : hi.HitTest == GridHitTest.Column ? GridMenuType.Column : GridMenuType.User;
                bool allow = type != GridMenuType.Column || OptionsMenu.EnableColumnMenu;
                var args = new GridMenuEventArgs(type, type == GridMenuType.User ? null : new GridViewMenu(this), hi, allow);
                DoShowGridMenu(args);
            }
        }

        protected internal override void OnViewMouseDown(MouseEventArgs e)
        {
            if (RowClick == null) return;
            var hi = CalcHitInfo(ToDX(e).Location);
            if (hi.InRow) RowClick(this, new RowClickEventArgs(ToDX(e), hi.RowHandle, hi));
        }

        protected virtual bool DoShowGridMenu(GridMenuEventArgs e)
        {
            RaisePopupMenuShowing(e);
            RaiseShowGridMenu(e);
            if (e.Menu == null || !e.Allow || e.Menu.Items.Count == 0) return e.Allow;
            e.Menu.Show(e.Point);
            return true;
        }

        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) => PopupMenuShowing?.Invoke(this, e);
        protected virtual void RaiseShowGridMenu(GridMenuEventArgs e) => ShowGridMenu?.Invoke(this, e);

        // ---- styles ----
        protected internal override void StyleCell(int rowHandle, GridColumn c, DataGridViewCellStyle style)
        {
            ApplyAppearance(style, Appearance.Row);
            if (OptionsView.EnableAppearanceEvenRow && rowHandle % 2 == 1) ApplyAppearance(style, Appearance.EvenRow);
            if (OptionsView.EnableAppearanceOddRow && rowHandle % 2 == 0) ApplyAppearance(style, Appearance.OddRow);
            ApplyAppearance(style, c.AppearanceCell);
            if (RowStyle != null)
            {
                var a = new AppearanceObject();
                RowStyle(this, new RowStyleEventArgs(rowHandle, a));
                ApplyAppearance(style, a);
                if (!a.BackColor.IsEmpty) style.SelectionBackColor = ControlPaint.Dark(a.BackColor, 0.1f);
            }
            if (RowCellStyle != null)
            {
                var a = new AppearanceObject();
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, c, a));
                ApplyAppearance(style, a);
            }
            if (!OptionsSelection.EnableAppearanceFocusedRow && !IsMultiSelect) { style.SelectionBackColor = style.BackColor.IsEmpty ? SystemColors.Window : style.BackColor; style.SelectionForeColor = style.ForeColor.IsEmpty ? SystemColors.WindowText : style.ForeColor; }
        }

        protected override void ApplyViewOptions(DataGridView d)
        {
            d.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            d.RowHeadersVisible = OptionsView.ShowIndicator;
            // A DataGridView refuses Fill while a column is frozen (a Fixed column), which DevExpress allows: such a view keeps its widths.
            bool fill = OptionsView.ColumnAutoWidth && !d.Columns.Cast<DataGridViewColumn>().Any(dc => dc.Frozen);
            d.AutoSizeColumnsMode = fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // Filled columns have no horizontal scroll bar, as in DevExpress: Mono rounds each filled width, so they may pass the grid by a
            // pixel without the vertical bar and not with it; rows that fit only without a horizontal bar then flipped both bars in each paint.
            d.ScrollBars = fill ? ScrollBars.Vertical : ScrollBars.Both;
            if (fill)
                foreach (DataGridViewColumn dc in d.Columns) { var c = (GridColumn)dc.Tag; dc.FillWeight = Math.Max(1, c.Width); if (c.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; }
            d.CellBorderStyle = OptionsView.ShowVerticalLines == DefaultBoolean.False
                ? (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.SingleHorizontal)
                : (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.Single);
            d.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            d.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (OptionsView.RowAutoHeight) d.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (OptionsView.ColumnHeaderAutoHeight == DefaultBoolean.True) d.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            d.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            d.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            ApplyAppearance(d.ColumnHeadersDefaultCellStyle, Appearance.HeaderPanel);
            if (!Appearance.Empty.BackColor.IsEmpty) d.BackgroundColor = Appearance.Empty.BackColor;
            if (RowHeight > 0) d.RowTemplate.Height = RowHeight;
            if (ColumnPanelRowHeight > 0) { d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; d.ColumnHeadersHeight = ColumnPanelRowHeight; }
            else d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }

        protected internal override bool AllowSortColumn(GridColumn c) => OptionsCustomization.AllowSort && base.AllowSortColumn(c);

        internal override void AttachMore(DataGridView dgv, bool attach)
        {
            if (attach) { dgv.CellPainting += OnCellPainting; dgv.ColumnWidthChanged += OnColumnWidthChanged; dgv.Scroll += OnScroll; OnRowsChanged(); }
            else if (GridControl?.Footer != null) GridControl.Footer.Visible = false;
            else { dgv.CellPainting -= OnCellPainting; dgv.ColumnWidthChanged -= OnColumnWidthChanged; dgv.Scroll -= OnScroll; }
        }

        void OnScroll(object s, ScrollEventArgs e)
        {
            GridControl?.Footer.Invalidate();
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) LeftCoordChanged?.Invoke(this, EventArgs.Empty);
            else TopRowChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnColumnWidthChanged(object s, DataGridViewColumnEventArgs e)
        {
            GridControl?.Footer.Invalidate();
            if (e.Column.Tag is GridColumn c) ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c));
        }

        void OnCellPainting(object s, DataGridViewCellPaintingEventArgs e)
        {
            var dgv = (DataGridView)s;
            var c = e.ColumnIndex >= 0 && e.ColumnIndex < dgv.Columns.Count ? dgv.Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (c == null) return;
            if (e.RowIndex < 0)
            {
                if (CustomDrawColumnHeader == null) { e.Handled = PaintHeader(e, c); return; }
                var he = new ColumnHeaderCustomDrawEventArgs(new GraphicsCache(e.Graphics), c, new DevExpress.XtraGrid.Drawing.GridColumnInfoArgs { Column = c, Bounds = e.CellBounds, Graphics = e.Graphics, Caption = dgv.Columns[e.ColumnIndex].HeaderText });
                CustomDrawColumnHeader(this, he);
                e.Handled = he.Handled;
                return;
            }
            if (!IsValidRowHandle(e.RowIndex)) return;
            var glyph = e.Value is Image ? null : GetRowCellRepositoryItem(e.RowIndex, c)?.GetDisplayImage(e.Value);
            if (CustomDrawCell == null)
            {
                if (e.Value is Image || glyph != null) e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);   // Mono's PaintBackground leaves out the selection
                if (e.Value is Image image) { DrawImage(e.Graphics, image, e.CellBounds); e.Handled = true; }
                else if (glyph != null) { DrawGlyph(e.Graphics, glyph, Convert.ToString(e.FormattedValue), e.CellStyle.Font, (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, e.CellBounds); e.Handled = true; }
                return;
            }
            var a = new AppearanceObject();
            if (e.CellStyle != null) { a.BackColor = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor; a.ForeColor = e.CellStyle.ForeColor; a.Font = e.CellStyle.Font; }
            var ce = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, a, e.RowIndex, c, GetRowCellValue(e.RowIndex, c), Convert.ToString(e.FormattedValue));
            ce.Cell = new GridCellInfo { Bounds = e.CellBounds, CellValueRect = e.CellBounds, RowHandle = e.RowIndex, Column = c, ViewInfo = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo(null) { DisplayText = ce.DisplayText, Bounds = e.CellBounds } };
            CustomDrawCell(this, ce);
            if (ce.Handled) { e.Handled = true; return; }
            e.PaintBackground(e.CellBounds, true);
            using (var b = new SolidBrush(a.BackColor.IsEmpty ? e.CellStyle.BackColor : a.BackColor))
                if (!a.BackColor.IsEmpty && (e.State & DataGridViewElementStates.Selected) == 0) e.Graphics.FillRectangle(b, Rectangle.Inflate(e.CellBounds, -1, -1));
            if (ce.CellValue is Image cellImage) DrawImage(e.Graphics, cellImage, e.CellBounds);
            else if (glyph != null) DrawGlyph(e.Graphics, glyph, ce.DisplayText, a.Options.UseFont ? a.Font : e.CellStyle.Font, a.ForeColor.IsEmpty ? e.CellStyle.ForeColor : a.ForeColor, e.CellBounds);
            else TextRenderer.DrawText(e.Graphics, ce.DisplayText, a.Options.UseFont ? a.Font : e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0),
                a.ForeColor.IsEmpty ? e.CellStyle.ForeColor : a.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        // A cell's image is drawn in its middle, shrunk to the cell where it is larger (a picture edit's Squeeze).
        static void DrawImage(Graphics g, Image image, Rectangle cell)
        {
            var r = Rectangle.Inflate(cell, -1, -1);
            float scale = Math.Min(1f, Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height));
            int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
            g.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
        }

        // An image combo's cell: its item's image at the left (GlyphAlignment Near), the item's text beside it; the image alone is centred.
        static void DrawGlyph(Graphics g, Image glyph, string text, Font font, Color fore, Rectangle cell)
        {
            var r = new Rectangle(cell.X, cell.Y, text.Length == 0 ? cell.Width : Math.Min(cell.Width, cell.Height), cell.Height);
            DrawImage(g, glyph, r);
            if (text.Length > 0) TextRenderer.DrawText(g, text, font, Rectangle.FromLTRB(r.Right + 2, cell.Y, cell.Right, cell.Bottom), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected internal override DevExpress.XtraEditors.Repository.RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null || rowHandle < 0) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, e);
            return e.Editor?.Properties ?? e.RepositoryItem;
        }

        // ---- footer: the column summaries under the rows ----
        protected internal override void OnRowsChanged()
        {
            var footer = GridControl?.Footer;
            if (footer == null || GridControl.MainView != this) return;
            footer.Visible = OptionsView.ShowFooter;
            if (!OptionsView.ShowFooter) return;
            foreach (var c in Columns)
                foreach (var s in c.Summary) s.SummaryValue = CalcSummary(c, s);
            footer.Invalidate();
        }

        object CalcSummary(GridColumn c, GridSummaryItem s)
        {
            var field = string.IsNullOrEmpty(s.FieldName) ? c.FieldName : s.FieldName;
            var values = Enumerable.Range(0, RowCount).Select(h => GetRowCellValue(h, field)).ToList();
            var nums = values.Where(v => v != null && !(v is DBNull) && !(v is string) && v is IConvertible).Select(v => Convert.ToDecimal(v)).ToList();
            switch (s.SummaryType)
            {
                case DevExpress.Data.SummaryItemType.Sum: return nums.Sum();
                case DevExpress.Data.SummaryItemType.Count: return RowCount;
                case DevExpress.Data.SummaryItemType.Min: return nums.Count > 0 ? nums.Min() : (object)null;
                case DevExpress.Data.SummaryItemType.Max: return nums.Count > 0 ? nums.Max() : (object)null;
                case DevExpress.Data.SummaryItemType.Average: return nums.Count > 0 ? nums.Average() : (object)null;
                case DevExpress.Data.SummaryItemType.Custom:
                    if (CustomSummaryCalculate == null) return null;
                    var start = new DevExpress.Data.CustomSummaryEventArgs(GridControl.InvalidRowHandle, true, DevExpress.Data.CustomSummaryProcess.Start, s, null);
                    CustomSummaryCalculate(this, start);
                    object total = start.TotalValue;
                    for (int h = 0; h < RowCount && !start.TotalValueReady; h++)
                    {
                        var e = new DevExpress.Data.CustomSummaryEventArgs(h, true, DevExpress.Data.CustomSummaryProcess.Calculate, s, values[h]) { TotalValue = total };
                        CustomSummaryCalculate(this, e);
                        total = e.TotalValue;
                        if (e.TotalValueReady) break;
                    }
                    var fin = new DevExpress.Data.CustomSummaryEventArgs(GridControl.InvalidRowHandle, true, DevExpress.Data.CustomSummaryProcess.Finalize, s, null) { TotalValue = total };
                    CustomSummaryCalculate(this, fin);
                    return fin.TotalValue;
                default: return null;
            }
        }

        internal void PaintFooter(Graphics g)
        {
            var d = Dgv;
            if (d == null) return;
            foreach (DataGridViewColumn dc in d.Columns)
            {
                if (!(dc.Tag is GridColumn c) || c.Summary.Count == 0 || !dc.Displayed) continue;
                var r = d.GetColumnDisplayRectangle(dc.Index, false);
                var s = c.Summary[0];
                string text;
                try { text = s.SummaryType == DevExpress.Data.SummaryItemType.Custom && s.SummaryValue == null ? s.DisplayFormat : string.Format(string.IsNullOrEmpty(s.DisplayFormat) ? "{0}" : s.DisplayFormat, s.SummaryValue); }
                catch (FormatException) { text = Convert.ToString(s.SummaryValue); }
                var rect = new Rectangle(r.X, 2, r.Width, 18);
                g.DrawRectangle(SystemPens.ControlDark, rect);
                TextRenderer.DrawText(g, text, d.Font, Rectangle.Inflate(rect, -2, 0), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected internal virtual bool PaintHeader(DataGridViewCellPaintingEventArgs e, GridColumn c) => false;

        // ---- rows and groups ----
        public void MakeRowVisible(int rowHandle) => MakeRowVisible(rowHandle, false);
        /// <summary>
        /// In this stub the invalidate argument is ignored. The row is only scrolled to the top of
        /// the display when it is not shown yet.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (Dgv == null || !IsValidRowHandle(rowHandle) || rowHandle >= Dgv.RowCount) return;
            if (!Dgv.Rows[rowHandle].Displayed) try { Dgv.FirstDisplayedScrollingRowIndex = rowHandle; } catch (InvalidOperationException) { }
        }

        public void MakeColumnVisible(GridColumn column)
        {
            var dc = Dgv?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == column);
            if (dc != null && !dc.Displayed && !dc.Frozen) try { Dgv.FirstDisplayedScrollingColumnIndex = dc.Index; } catch (InvalidOperationException) { }
        }

        /// <summary>
        /// In this stub ExpandAllGroups and both SetRowExpanded overloads do nothing. In DevExpress
        /// they expand or collapse group rows, but this view never forms group rows.
        /// </summary>
        public void ExpandAllGroups() { }
        public void ClearGrouping() { foreach (var c in Columns) c.GroupIndex = -1; }
        public void SetRowExpanded(int rowHandle, bool expanded) { }
        public void SetRowExpanded(int rowHandle, bool expanded, bool recursive) { }
        /// <summary>
        /// In this stub the handle comes back unchanged. DevExpress returns the handle of the first
        /// data row inside the given group row.
        /// </summary>
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle) => groupRowHandle;
        public void CopyToClipboard() { var o = Dgv?.GetClipboardContent(); if (o != null) Clipboard.SetDataObject(o); }
        /// <summary>
        /// In this stub this calls ShowEditor, which gives in-place editing of the cell. DevExpress
        /// instead opens the separate Edit Form.
        /// </summary>
        public void ShowEditForm() => ShowEditor();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None, ColumnButton, ColumnEdge, Column, ColumnPanel, ColumnFilterButton, RowIndicator, RowGroupButton, Row, RowCell,
        RowEdge, EmptyRow, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Footer, CellButton, RowDetail, RowPreview,
        VScrollBar, HScrollBar, FilterPanel, MasterTabPageHeader, RowFooter, CustomizationForm, FixedLeftDiv, FixedRightDiv,
        ViewCaption, Band, BandEdge, BandPanel
    }

    public class GridRowInfo
    {
        public int RowHandle { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle DataBounds { get; set; }
        public object RowKey { get; set; }
    }

    /// <summary>A group row: its drawn text and the text of its group value.</summary>
    public class GridGroupRowInfo : GridRowInfo
    {
        public string GroupText { get; set; }
        public string GroupValueText { get; set; }
    }

    /// <summary>The grid's helper that draws cell editors.</summary>
    public class ContainerHelper : DevExpress.XtraGrid.Drawing.EditorHelper { }

    public class GridHitInfo
    {
        public GridView View { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public GridHitTest HitTest { get; set; }
        public Point HitPoint { get; set; }
        public GridRowInfo RowInfo { get; set; }
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.RowPreview || HitTest == GridHitTest.RowDetail;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InDataRow => InRow && RowHandle >= 0;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool IsValid => View != null;
    }

    public class GridCellInfo
    {
        public Rectangle Bounds { get; set; }
        public Rectangle CellValueRect { get; set; }
        public int RowHandle { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
        public object Editor { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public GridRowInfo RowInfo => new GridRowInfo { RowHandle = RowHandle, Bounds = Bounds, DataBounds = Bounds };
    }

    public class GridViewRects
    {
        public Rectangle Bounds { get; set; }
        public Rectangle Rows { get; set; }
        public Rectangle ColumnPanel { get; set; }
        public int IndicatorWidth { get; set; }
    }

    public class GridColumnsInfo : List<DevExpress.XtraGrid.Drawing.GridColumnInfoArgs>
    {
        public DevExpress.XtraGrid.Drawing.GridColumnInfoArgs this[DevExpress.XtraGrid.Columns.GridColumn column] => Find(c => c.Column == column);
    }


    public class GridViewInfo
    {
        readonly GridView _view;
        public GridViewInfo(GridView view) { _view = view; }
        public GridView View => _view;
        DataGridView Dgv => _view.GridControl?.Dgv;
        public Rectangle Bounds => Dgv?.ClientRectangle ?? Rectangle.Empty;

        public GridViewRects ViewRects
        {
            get
            {
                var d = Dgv;
                if (d == null) return new GridViewRects();
                return new GridViewRects
                {
                    Bounds = d.ClientRectangle, IndicatorWidth = d.RowHeadersVisible ? d.RowHeadersWidth : 0,
                    ColumnPanel = new Rectangle(0, 0, d.ClientSize.Width, d.ColumnHeadersVisible ? d.ColumnHeadersHeight : 0),
                    Rows = new Rectangle(0, d.ColumnHeadersVisible ? d.ColumnHeadersHeight : 0, d.ClientSize.Width, d.ClientSize.Height - (d.ColumnHeadersVisible ? d.ColumnHeadersHeight : 0)),
                };
            }
        }

        public GridColumnsInfo ColumnsInfo
        {
            get
            {
                var r = new GridColumnsInfo();
                var d = Dgv;
                if (d != null) foreach (DataGridViewColumn dc in d.Columns) r.Add(new DevExpress.XtraGrid.Drawing.GridColumnInfoArgs { Column = dc.Tag as DevExpress.XtraGrid.Columns.GridColumn, Bounds = d.GetCellDisplayRectangle(dc.Index, -1, false) });
                return r;
            }
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            var d = Dgv;
            var dc = d?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == column);
            if (dc == null || rowHandle < 0 || rowHandle >= d.RowCount) return null;
            var b = d.GetCellDisplayRectangle(dc.Index, rowHandle, false);
            return new GridCellInfo { Bounds = b, CellValueRect = b, RowHandle = rowHandle, Column = column };
        }

        public GridCellInfo GetGridCellInfo(GridHitInfo hi) => GetGridCellInfo(hi.RowHandle, hi.Column);

        public int CalcRealViewHeight(Rectangle viewRect)
        {
            var d = Dgv;
            if (d == null) return viewRect.Height;
            int h = (d.ColumnHeadersVisible ? d.ColumnHeadersHeight : 0) + 2;
            foreach (DataGridViewRow r in d.Rows) h += r.Height;
            return Math.Min(h, Math.Max(viewRect.Height, h));
        }

        /// <summary>
        /// In this stub the full argument is ignored, and both overloads give the same height.
        /// </summary>
        public int CalcRealViewHeight(Rectangle viewRect, bool full) => CalcRealViewHeight(viewRect);
        public DevExpress.Utils.Drawing.GraphicsInfo GInfo { get { var gi = new DevExpress.Utils.Drawing.GraphicsInfo(); gi.AddGraphics(null); return gi; } }
        /// <summary>
        /// In this stub CalcViewInfo and SetDirty do nothing. In DevExpress they recalculate the
        /// view's layout or mark it for recalculation; here each property reads the DataGridView
        /// anew anyway.
        /// </summary>
        public void CalcViewInfo() { }
        public void SetDirty() { }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(DevExpress.XtraGrid.Views.Grid.GridView view) { View = view; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; }

        public void Show(Point pos) => ShowAt(View.GridControl?.Dgv, pos);
        public void Init(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info) { }
    }
}
