// Stand-in for DevExpress WinForms (XtraGrid.Views.BandedGrid): banded views; bands order the columns, and the
// band captions are drawn over the column headers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Only ShowCaption is read in this stub (in DrawBand). The other options are stored and change
    /// nothing, unlike DevExpress, where AllowMove and AllowSize control whether the user can drag
    /// or resize a band.
    /// </summary>
    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowHotTrack { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridBand : Component
    {
        bool _visible = true;
        int _visibleIndex = -1;

        public GridBand()
        {
            Children = CreateBandCollection();
            Columns = new GridBandColumnCollection(this);
            OptionsBand = CreateOptionsBand();
        }

        protected virtual GridBandCollection CreateBandCollection() => new GridBandCollection(null, this);
        protected virtual OptionsBand CreateOptionsBand() => new OptionsBand();

        public string Name { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public bool Visible { get => _visible; set { _visible = value; View?.OnColumnsChanged(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; View?.OnColumnsChanged(); } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        /// <summary>
        /// RowCount is stored but never read here, unlike DevExpress, where it sets the band
        /// header's height in rows. Here each band level is a fixed BandRowHeight of 20 pixels, and
        /// a band without children stretches down to the column headers.
        /// </summary>
        public int RowCount { get; set; } = 1;
        public bool AutoFillDown { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public StringAlignment ImageAlignment { get; set; }
        /// <summary>
        /// Fixed is stored but ignored here, unlike DevExpress, where a fixed band stays at the
        /// left or right edge while the grid scrolls. OnPaintBands shifts every band by
        /// HorizontalScrollingOffset alike, and Image and ImageIndex are never drawn.
        /// </summary>
        public FixedStyle Fixed { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsBand OptionsBand { get; }
        public GridBandCollection Children { get; }
        public GridBandColumnCollection Columns { get; }
        public bool HasChildren => Children.Count > 0;
        public GridBand ParentBand { get; internal set; }
        public GridBandCollection Collection { get; internal set; }
        public BandedGridView View => Collection?.View ?? ParentBand?.View;
        public int Index => Collection?.IndexOf(this) ?? -1;
        public GridBand RootBand => ParentBand == null ? this : ParentBand.RootBand;
        public override string ToString() => Caption ?? Name ?? "";

        internal IEnumerable<GridBand> Leaves()
        {
            if (!Visible) yield break;
            if (!HasChildren) { yield return this; yield break; }
            foreach (var b in Children.Ordered()) foreach (var l in b.Leaves()) yield return l;
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        public GridBandCollection(BandedGridView view, GridBand ownerBand) { _view = view; OwnerBand = ownerBand; }
        readonly BandedGridView _view;
        public BandedGridView View => _view ?? OwnerBand?.View;
        public GridBand OwnerBand { get; }
        public virtual GridBand CreateBand() => new GridBand();
        public GridBand Add() { var b = CreateBand(); Add(b); return b; }
        public void AddRange(GridBand[] bands) { foreach (var b in bands) Add(b); }
        public GridBand this[string name] => this.FirstOrDefault(b => b.Name == name || b.Caption == name);
        public List<GridBand> FindAll(Predicate<GridBand> match) => this.Where(b => match(b)).ToList();
        internal IEnumerable<GridBand> Ordered() => this.Where(b => b.Visible).Select((b, i) => new { b, i }).OrderBy(x => x.b.VisibleIndex < 0 ? int.MaxValue : x.b.VisibleIndex).ThenBy(x => x.i).Select(x => x.b);

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.Collection = this; item.ParentBand = OwnerBand;
            View?.AdoptColumns(item);
            View?.OnColumnsChanged();
        }

        protected override void RemoveItem(int index) { base.RemoveItem(index); View?.OnColumnsChanged(); }
        protected override void ClearItems() { base.ClearItems(); View?.OnColumnsChanged(); }
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        public GridBandColumnCollection(GridBand band) { Band = band; }
        public GridBand Band { get; }
        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, BandedGridColumn item)
        {
            if (item.OwnerBand != null && item.OwnerBand != Band) item.OwnerBand.Columns.Remove(item);
            base.InsertItem(index, item);
            item.OwnerBand = Band;
            Band.View?.AdoptColumns(Band);
            Band.View?.OnColumnsChanged();
        }
        protected override void RemoveItem(int index) { this[index].OwnerBand = null; base.RemoveItem(index); }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
        public int ColVIndex { get; set; }
        public int RowIndex { get; set; }
        public int RowCount { get; set; } = 1;
        public bool AutoFillDown { get; set; }
        protected override void Assign(GridColumn column)
        {
            base.Assign(column);
            if (column is BandedGridColumn b) { ColVIndex = b.ColVIndex; RowIndex = b.RowIndex; RowCount = b.RowCount; AutoFillDown = b.AutoFillDown; }
        }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }
        protected override GridColumn CreateColumn() => new BandedGridColumn();
        public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];
        public new BandedGridColumn this[string fieldName] => (BandedGridColumn)base[fieldName];
        public new BandedGridColumn AddField(string fieldName) => (BandedGridColumn)base.AddField(fieldName);
        public new BandedGridColumn AddVisible(string fieldName) => (BandedGridColumn)base.AddVisible(fieldName);
        public new BandedGridColumn AddVisible(string fieldName, string caption) => (BandedGridColumn)base.AddVisible(fieldName, caption);
        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }
    }

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(GridBand band) { Band = band; }
        public GridBand Band { get; }
    }
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public class BandHeaderCustomDrawEventArgs : EventArgs
    {
        public BandHeaderCustomDrawEventArgs(GraphicsCache cache, GridBand band, DevExpress.XtraGrid.Drawing.GridBandInfoArgs info) { Cache = cache; Band = band; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public GridBand Band { get; }
        public DevExpress.XtraGrid.Drawing.GridBandInfoArgs Info { get; }
        public Rectangle Bounds => Info?.Bounds ?? Rectangle.Empty;
        /// <summary>
        /// This Appearance is a fresh object that DrawBand never reads, unlike DevExpress, where
        /// changes a handler makes to e.Appearance affect the default painting. Here only the
        /// band's AppearanceHeader and the view's BandPanel appearance pick the colour and font.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        /// <summary>
        /// DefaultDraw paints nothing in this stub, unlike DevExpress, where it draws the element's
        /// default look. A handler that calls it and then sets Handled leaves the band cell
        /// unpainted, because DrawBand skips its own fill and caption when Handled is true.
        /// </summary>
        public void DefaultDraw() { }
    }
    public delegate void BandHeaderCustomDrawEventHandler(object sender, BandHeaderCustomDrawEventArgs e);

    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = CreateBands(); }
        public BandedGridView(GridControl grid) : this() { SetGridControl(grid); }

        public GridBandCollection Bands { get; }
        protected virtual GridBandCollection CreateBands() => new GridBandCollection(this, null);
        protected override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);
        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;

        /// <summary>A band's columns (and its child bands') are the view's columns too, as in the real view, so Columns[fieldName] finds them.</summary>
        internal void AdoptColumns(GridBand band)
        {
            foreach (var c in band.Columns) if (!Columns.Contains(c)) Columns.Add(c);
            foreach (var b in band.Children) AdoptColumns(b);
        }

        public event BandHeaderCustomDrawEventHandler CustomDrawBandHeader;
        public event BandEventHandler BandWidthChanged;

        public new BandedGridHitInfo CalcHitInfo(Point pt) => (BandedGridHitInfo)base.CalcHitInfo(pt);
        public new BandedGridHitInfo CalcHitInfo(int x, int y) => (BandedGridHitInfo)base.CalcHitInfo(x, y);
        protected override GridHitInfo CreateHitInfo() => new BandedGridHitInfo();

        public override IEnumerable<GridColumn> GetOrderedVisibleColumns()
        {
            var result = new List<GridColumn>();
            foreach (var leaf in Bands.Ordered().SelectMany(b => b.Leaves()))
                result.AddRange(leaf.Columns.Where(c => c.Visible).OrderBy(c => c.RowIndex).ThenBy(c => c.ColVIndex).ThenBy(c => c.SetVisibleIndex));
            if (Bands.Count == 0) return base.GetOrderedVisibleColumns();
            return result;
        }

        // The band captions: one header row per band level, drawn above the column headers.
        int Levels => Bands.Count == 0 || !OptionsView.ShowBands ? 0 : Bands.Max(b => Depth(b));
        static int Depth(GridBand b) => 1 + (b.HasChildren ? b.Children.Max(Depth) : 0);
        const int BandRowHeight = 20;

        protected override void ApplyViewOptions(DataGridView d)
        {
            base.ApplyViewOptions(d);
            int levels = Levels;
            if (levels > 0 && d.ColumnHeadersVisible)
            {
                d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                d.ColumnHeadersHeight = (ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : 24) + levels * BandRowHeight;
                foreach (DataGridViewColumn dc in d.Columns) dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
            }
        }

        // Below the band rows, the column caption in the rest of the header cell.
        protected internal override bool PaintHeader(DataGridViewCellPaintingEventArgs e, GridColumn c)
        {
            int levels = Levels;
            if (levels == 0) return false;
            e.PaintBackground(e.CellBounds, false);
            var r = Rectangle.FromLTRB(e.CellBounds.Left, e.CellBounds.Top + levels * BandRowHeight, e.CellBounds.Right, e.CellBounds.Bottom);
            var font = Appearance.HeaderPanel.Options.UseFont ? Appearance.HeaderPanel.Font : e.CellStyle.Font ?? Control.DefaultFont;
            TextRenderer.DrawText(e.Graphics, Dgv.Columns[e.ColumnIndex].HeaderText, font, Rectangle.Inflate(r, -2, 0), SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            return true;
        }

        internal override void AttachMore(DataGridView dgv, bool attach)
        {
            base.AttachMore(dgv, attach);
            if (attach) { dgv.Paint += OnPaintBands; dgv.ColumnWidthChanged += OnWidth; dgv.Scroll += OnBandScroll; }
            else { dgv.Paint -= OnPaintBands; dgv.ColumnWidthChanged -= OnWidth; dgv.Scroll -= OnBandScroll; }
        }

        void OnBandScroll(object s, ScrollEventArgs e) { if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) Dgv?.Invalidate(); }
        void OnWidth(object s, DataGridViewColumnEventArgs e) { Dgv?.Invalidate(); if (e.Column.Tag is BandedGridColumn c && c.OwnerBand != null) BandWidthChanged?.Invoke(this, new BandEventArgs(c.OwnerBand)); }

        void OnPaintBands(object s, PaintEventArgs e)
        {
            var d = Dgv;
            int levels = Levels;
            if (d == null || levels == 0 || !d.ColumnHeadersVisible) return;
            int x0 = (d.RowHeadersVisible ? d.RowHeadersWidth : 0) - d.HorizontalScrollingOffset;
            var widths = new Dictionary<GridColumn, int>();
            foreach (DataGridViewColumn dc in d.Columns) if (dc.Tag is GridColumn gc && dc.Visible) widths[gc] = dc.Width;
            int x = x0;
            foreach (var b in Bands.Ordered()) x = DrawBand(e.Graphics, b, x, 0, levels, widths);
        }

        int Width(GridBand b, Dictionary<GridColumn, int> widths) =>
            b.HasChildren ? b.Children.Ordered().Sum(c => Width(c, widths)) : b.Columns.Where(c => widths.ContainsKey(c)).Sum(c => widths[c]);

        int DrawBand(Graphics g, GridBand b, int x, int level, int levels, Dictionary<GridColumn, int> widths)
        {
            int w = Width(b, widths);
            int rows = b.HasChildren ? 1 : levels - level;
            var r = new Rectangle(x, level * BandRowHeight, w, rows * BandRowHeight);
            if (w > 0)
            {
                bool handled = false;
                if (CustomDrawBandHeader != null)
                {
                    var a = new BandHeaderCustomDrawEventArgs(new GraphicsCache(g), b, new DevExpress.XtraGrid.Drawing.GridBandInfoArgs { Band = b, Bounds = r, Graphics = g, Caption = b.Caption, Type = DevExpress.XtraGrid.Views.Grid.Drawing.GridColumnInfoType.Column });
                    CustomDrawBandHeader(this, a);
                    handled = a.Handled;
                    if (!handled && a.Info.AllowColoring && !b.AppearanceHeader.BackColor.IsEmpty) { using (var br = new SolidBrush(b.AppearanceHeader.BackColor)) g.FillRectangle(br, r); }
                }
                if (!handled)
                {
                    var bg = b.AppearanceHeader.Options.UseBackColor ? b.AppearanceHeader.BackColor : Appearance.BandPanel.Options.UseBackColor ? Appearance.BandPanel.BackColor : SystemColors.Control;
                    using (var br = new SolidBrush(bg)) g.FillRectangle(br, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    var font = b.AppearanceHeader.Options.UseFont ? b.AppearanceHeader.Font : Appearance.BandPanel.Options.UseFont ? Appearance.BandPanel.Font : Dgv.ColumnHeadersDefaultCellStyle.Font ?? Control.DefaultFont;
                    TextRenderer.DrawText(g, b.OptionsBand.ShowCaption ? b.Caption : "", font, Rectangle.Inflate(r, -2, -1), SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                }
            }
            if (b.HasChildren)
            {
                int cx = x;
                foreach (var c in b.Children.Ordered()) cx = DrawBand(g, c, cx, level + 1, levels, widths);
            }
            return x + w;
        }
    }

    /// <summary>
    /// AdvBandedGridView adds nothing to BandedGridView here, unlike DevExpress, where it allows
    /// freer column layouts inside a band. In this stub RowIndex and ColVIndex only set the order
    /// of a band's columns within the one row of DataGridView headers.
    /// </summary>
    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() { }
        public AdvBandedGridView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum BandedGridHitTest
    {
        None, ColumnButton, ColumnEdge, Column, ColumnPanel, ColumnFilterButton, RowIndicator, RowGroupButton, Row, RowCell,
        RowEdge, EmptyRow, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Footer, CellButton, RowDetail, RowPreview,
        VScrollBar, HScrollBar, FilterPanel, MasterTabPageHeader, RowFooter, CustomizationForm, FixedLeftDiv, FixedRightDiv,
        ViewCaption, Band, BandEdge, BandPanel
    }

    public class BandedGridHitInfo : GridHitInfo
    {
        public GridBand Band { get; set; }
        public new BandedGridHitTest HitTest { get => (BandedGridHitTest)base.HitTest; set => base.HitTest = (GridHitTest)value; }
    }
}
