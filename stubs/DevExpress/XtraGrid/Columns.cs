// Stand-in for DevExpress WinForms (XtraGrid.Columns): grid columns, their options and collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Imitates grid columns with their option groups, sort info and summary items. A column
    /// reports each tracked change to the view that its collection hands it on insert. The
    /// sort-info collection sets each column's sort order and asks that view to refresh.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat)
        { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem { }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
        public GridSummaryItem Add(SummaryItemType type, string fieldName, string format)
        { var i = new GridColumnSummaryItem(type, fieldName, format); Add(i); return i; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool Printable { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }
    public enum FilterPopupMode { Default, List, CheckedList, DateSmart, Date, Excel }

    public class OptionsColumnEditForm
    {
        public DefaultBoolean Visible { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
        public bool StartNewRow { get; set; }
        public string Caption { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        internal ColumnView View;
        public int GroupCount { get; internal set; }
        public void AddRange(GridColumnSortInfo[] items)
        {
            foreach (var i in items) { Add(i); i.Column.SortOrder = i.SortOrder; }
            View?.RefreshData();
        }
        public void ClearGroupAndSorting() { foreach (var i in this) i.Column.SortOrder = ColumnSortOrder.None; Clear(); View?.RefreshData(); }
        /// <summary>
        /// Here this clears grouping too, because it just runs ClearGroupAndSorting; in DevExpress,
        /// ClearSorting leaves the grouped columns' sorting in place.
        /// </summary>
        public void ClearSorting() => ClearGroupAndSorting();
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridColumn : Component
    {
        string _caption, _fieldName = "";
        bool _visible;
        int _visibleIndex = -1, _width = 75;
        ColumnSortOrder _sortOrder;

        public GridColumn() { }

        internal void Changed() => View?.OnColumnChanged(this);

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public string FieldName { get => _fieldName; set { _fieldName = value ?? ""; Changed(); } }
        public string Caption { get => _caption; set { _caption = value; Changed(); } }
        public string GetCaption() => string.IsNullOrEmpty(_caption) ? SplitName(FieldName) : _caption;
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0) _visibleIndex = View == null ? 0 : View.Columns.Count(c => c.Visible && c != this);
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }

        /// <summary>A banded column's place among the view's visible columns, which its bands order, as in the real view.</summary>
        public int VisibleIndex
        {
            get => _visible && this is DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn b && b.OwnerBand != null && View != null ? View.VisibleColumns.IndexOf(this) : _visibleIndex;
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }

        internal int SetVisibleIndex => _visibleIndex;
        public int Width { get => _width; set { _width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public bool ReadOnly => OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit;
        public FixedStyle Fixed { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public UnboundColumnType UnboundType { get; set; }
        public bool IsUnbound => UnboundType != UnboundColumnType.Bound;
        public ColumnSortMode SortMode { get; set; }
        /// <summary>
        /// Here setting this only stores the value and tells the view nothing, so rows are not
        /// re-sorted; in DevExpress, setting a column's SortOrder sorts the view by that column.
        /// </summary>
        public ColumnSortOrder SortOrder { get => _sortOrder; set { _sortOrder = value; } }
        public int SortIndex { get; set; } = -1;
        /// <summary>
        /// A plain value here, so setting it groups nothing; in DevExpress, a GroupIndex of zero or
        /// more groups the view by this column.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public ColumnGroupInterval GroupInterval { get; set; }
        public Image Image { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        /// <summary>
        /// An empty body here, so the width never changes; in DevExpress, BestFit resizes the
        /// column to fit its header and cell contents.
        /// </summary>
        public void BestFit() { }

        protected virtual void Assign(GridColumn column)
        {
            Name = column.Name; FieldName = column.FieldName; Caption = column.Caption; Visible = column.Visible;
            VisibleIndex = column.VisibleIndex; Width = column.Width; MinWidth = column.MinWidth; MaxWidth = column.MaxWidth;
            ColumnEdit = column.ColumnEdit; UnboundType = column.UnboundType; Tag = column.Tag; ToolTip = column.ToolTip;
            AppearanceCell.Assign(column.AppearanceCell); AppearanceHeader.Assign(column.AppearanceHeader);
            DisplayFormat.FormatType = column.DisplayFormat.FormatType; DisplayFormat.FormatString = column.DisplayFormat.FormatString;
        }

        static string SplitName(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            var b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (i > 0 && char.IsUpper(s[i]) && char.IsLower(s[i - 1])) b.Append(' ');
                b.Append(s[i]);
            }
            return b.ToString();
        }

        public override string ToString() => GetCaption();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public GridColumnCollection(ColumnView view) { View = view; }
        public ColumnView View { get; }

        protected virtual GridColumn CreateColumn() => new GridColumn();

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

        public GridColumn Add() { var c = CreateColumn(); Add(c); return c; }
        public GridColumn Insert(int index) { var c = CreateColumn(); Insert(index, c); return c; }
        public GridColumn AddField(string fieldName) { var c = CreateColumn(); c.FieldName = fieldName; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public int FindIndex(Predicate<GridColumn> match) { for (int i = 0; i < Count; i++) if (match(this[i])) return i; return -1; }
        public List<GridColumn> FindAll(Predicate<GridColumn> match) => this.Where(c => match(c)).ToList();

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = View;
            View?.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            View?.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            View?.OnColumnsChanged();
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridFormatRule
    {
        public string Name { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn ColumnApplyTo { get; set; }
        public object Rule { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class GridFormatRuleCollection : Collection<GridFormatRule>
    {
        public void AddRange(GridFormatRule[] rules) { foreach (var r in rules) Add(r); }
    }
}
