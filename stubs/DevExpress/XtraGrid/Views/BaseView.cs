// Stand-in for DevExpress WinForms (XtraGrid.Views.Base): the views; a column view keeps the rows of the grid's
// DataSource (filtered and sorted into row handles) and shows them in the grid's DataGridView in virtual mode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl _grid;
        protected int UpdateLocks;

        public GridControl GridControl { get => _grid; set => SetGridControl(value); }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public int ViewCaptionHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public object DataSource => _grid?.DataSource;
        public bool IsFocusedView => _grid != null && _grid.ContainsFocus;

        public void SetGridControl(GridControl grid)
        {
            if (_grid == grid) return;
            _grid = grid;
            if (grid != null && !grid.ViewCollection.Contains(this)) grid.ViewCollection.Add(this);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() => UpdateLocks++;
        public virtual void EndUpdate() { if (UpdateLocks > 0) UpdateLocks--; if (UpdateLocks == 0) RefreshData(); }
        /// <summary>Disposing the result ends the update, for callers that wrap it in a using block.</summary>
        public IDisposable BeginDataUpdate() { BeginUpdate(); return new DataUpdateEnd(this); }
        sealed class DataUpdateEnd : IDisposable { readonly BaseView v; public DataUpdateEnd(BaseView view) { v = view; } public void Dispose() => v.EndDataUpdate(); }
        public void EndDataUpdate() => EndUpdate();
        public void CancelUpdate() { if (UpdateLocks > 0) UpdateLocks--; }
        public virtual void RefreshData() { }
        public virtual object GetRow(int rowHandle) => null;
        public virtual int RowCount => 0;
        public virtual void LayoutChanged() => RefreshData();
        public virtual void Invalidate() { }
        public void Focus() => _grid?.Focus();
        internal virtual void Attach(DataGridView dgv) { }
        internal virtual void Detach() { }
        internal virtual void OnDataSourceChanged() => RefreshData();

        public event EventHandler Click, DoubleClick, GotFocus, LostFocus, DataSourceChanged, Layout;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove, MouseWheel;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event PrintInitializeEventHandler PrintInitialize;

        protected void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        protected void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        protected void RaiseGotFocus() => GotFocus?.Invoke(this, EventArgs.Empty);
        protected void RaiseLostFocus() => LostFocus?.Invoke(this, EventArgs.Empty);
        protected void RaiseDataSourceChanged() => DataSourceChanged?.Invoke(this, EventArgs.Empty);
        protected void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        protected void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        protected void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        protected void RaiseMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);
        protected void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        protected void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
        protected void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        protected virtual void RaisePrintInitialize(PrintInitializeEventArgs e) => PrintInitialize?.Invoke(this, e);
        internal void DoPrintInitialize(object ps) => RaisePrintInitialize(new PrintInitializeEventArgs(ps));
    }

    public abstract class ColumnView : BaseView
    {
        internal DataGridView Dgv;
        IList _list;
        PropertyDescriptorCollection _props;
        readonly List<int> _rows = new List<int>();
        int _focusedRow = GridControl.InvalidRowHandle, _syncing, _lastRowCount = -1;
        GridColumn _focusedColumn;
        bool _columnsDirty = true;
        IBindingList _bound;
        string _findText;

        protected ColumnView() { Columns = CreateColumnCollection(); SortInfo.View = this; }
        protected ColumnView(GridControl grid) : this() { SetGridControl(grid); }

        public GridColumnCollection Columns { get; }
        protected virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        ColumnViewOptionsBehavior _optBehavior;
        ColumnViewOptionsSelection _optSelection;
        public ColumnViewOptionsBehavior OptionsBehavior => _optBehavior ?? (_optBehavior = CreateOptionsBehavior());
        public ColumnViewOptionsSelection OptionsSelection => _optSelection ?? (_optSelection = CreateOptionsSelection());
        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior() => new ColumnViewOptionsBehavior();
        protected virtual ColumnViewOptionsSelection CreateOptionsSelection() => new ColumnViewOptionsSelection();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsLayout OptionsLayout { get; } = new ColumnViewOptionsLayout();
        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();
        public ViewFilter ActiveFilter { get; } = new ViewFilter();
        public bool ActiveFilterEnabled { get; set; } = true;
        /// <summary>
        /// ActiveFilterEnabled and ActiveFilterString are only stored here. Rows are filtered only
        /// by the find text and CustomRowFilter. In DevExpress, setting the string filters the
        /// view's rows, and the flag turns that filter on and off.
        /// </summary>
        public string ActiveFilterString { get; set; }
        public ColumnView DataController => this;
        /// <summary>Filter of the view apart from the find panel (the stand-in keeps what was set).</summary>
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; set; }
        public BaseEdit ActiveEditor => _editor;
        BaseEdit _editor;
        int _editorRow;
        GridColumn _editorCol;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor, HiddenEditor, RowCountChanged, ColumnFilterChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler InitNewRow;

        // ---- data ----
        internal Type GetColumnType(GridColumn col)
        {
            var pd = FindProperty(col.FieldName);
            if (pd != null) return pd.PropertyType;
            return col.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : col.UnboundType == UnboundColumnType.Integer ? typeof(int)
                : col.UnboundType == UnboundColumnType.Decimal ? typeof(decimal) : col.UnboundType == UnboundColumnType.DateTime ? typeof(DateTime)
                : col.UnboundType == UnboundColumnType.String ? typeof(string) : typeof(object);
        }

        PropertyDescriptor FindProperty(string field)
        {
            if (_props == null || string.IsNullOrEmpty(field)) return null;
            return _props.Find(field, true);
        }

        void LoadList()
        {
            if (_bound != null) _bound.ListChanged -= OnListChanged;
            _bound = null; _list = null; _props = null;
            var ds = GridControl?.DataSource;
            if (ds == null) return;
            try { _list = ListBindingHelper.GetList(ds, GridControl.DataMember ?? "") as IList; }
            catch { _list = null; }
            if (_list == null && ds is IEnumerable en) _list = en.Cast<object>().ToList();
            if (_list == null) return;
            _props = ListBindingHelper.GetListItemProperties(_list);
            _bound = _list as IBindingList;
            if (_bound != null) _bound.ListChanged += OnListChanged;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (UpdateLocks > 0) return;
            if (e.ListChangedType == ListChangedType.Reset) { RefreshData(); return; }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
            {
                int h = _rows.IndexOf(e.NewIndex);
                if (h >= 0) { Dgv?.InvalidateRow(h); return; }
            }
            // A change of the rows' properties re-reads them only: Mono's BindingSource raises it when its DataSource is replaced, before
            // its position knows the new list (focusing a row then set a position past a shorter list: "list position"); the Reset after it rebuilds the rows.
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) { _props = ListBindingHelper.GetListItemProperties(_list); return; }
            RebuildRows();
        }

        public override void RefreshData()
        {
            if (UpdateLocks > 0) return;
            LoadList();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && _props != null) PopulateColumns();
            RebuildRows();
        }

        internal override void OnDataSourceChanged()
        {
            RefreshData();
            RaiseDataSourceChanged();
        }

        public void PopulateColumns()
        {
            if (_props == null) LoadList();
            if (_props == null) return;
            int i = 0;
            foreach (PropertyDescriptor pd in _props)
            {
                if (Columns.ColumnByFieldName(pd.Name) != null || !pd.IsBrowsable) continue;
                var c = Columns.AddField(pd.Name);
                c.Caption = pd.DisplayName;
                c.VisibleIndex = i++;
            }
        }

        void RebuildRows()
        {
            int prev = _focusedRow;
            object prevRow = IsValidRowHandle(prev) ? GetRow(prev) : null;
            _rows.Clear();
            if (_list != null)
            {
                for (int i = 0; i < _list.Count; i++)
                    if (RowPasses(i)) _rows.Add(i);
                SortRows();
            }
            if (_rows.Count != _lastRowCount) { _lastRowCount = _rows.Count; RowCountChanged?.Invoke(this, EventArgs.Empty); }
            SyncGrid();
            int idx = prevRow == null ? -1 : IndexOfRow(prevRow);
            int target = idx >= 0 ? idx : _rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(prev < 0 ? 0 : prev, _rows.Count - 1));
            SetFocus(target, _focusedColumn, prev != target || (prevRow == null && IsValidRowHandle(target)));
        }

        int IndexOfRow(object row)
        {
            for (int h = 0; h < _rows.Count; h++) if (Equals(_list[_rows[h]], row)) return h;
            return -1;
        }

        bool RowPasses(int listIndex)
        {
            bool visible = true;
            if (!string.IsNullOrEmpty(_findText))
            {
                visible = false;
                foreach (var c in Columns)
                    if (c.Visible && (GetDisplayText(listIndex, c) ?? "").IndexOf(_findText, StringComparison.CurrentCultureIgnoreCase) >= 0) { visible = true; break; }
            }
            if (CustomRowFilter != null)
            {
                var e = new RowFilterEventArgs(listIndex, visible);
                CustomRowFilter(this, e);
                if (e.Handled) visible = e.Visible;
            }
            return visible;
        }

        void SortRows()
        {
            // Grouped columns come first, so the rows of a group stay together.
            var keys = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();
            keys.AddRange((SortInfo.Count > 0 ? SortInfo.Select(s => s.Column) : Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex)).Where(c => !keys.Contains(c)));
            if (keys.Count == 0) return;
            var sorted = _rows.ToList();
            sorted.Sort((a, b) =>
            {
                foreach (var c in keys)
                {
                    int r = CompareRows(c, a, b);
                    if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return a.CompareTo(b);
            });
            _rows.Clear(); _rows.AddRange(sorted);
        }

        int CompareRows(GridColumn c, int a, int b)
        {
            object va = GetListValue(a, c), vb = GetListValue(b, c);
            if (c.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var e = new CustomColumnSortEventArgs(c, a, b, va, vb, _list[a], _list[b], c.SortOrder);
                CustomColumnSort(this, e);
                if (e.Handled) return e.Result;
            }
            if (c.SortMode == ColumnSortMode.DisplayText) return string.Compare(GetDisplayText(a, c), GetDisplayText(b, c), StringComparison.CurrentCulture);
            if (va == null || va is DBNull) return vb == null || vb is DBNull ? 0 : -1;
            if (vb == null || vb is DBNull) return 1;
            if (va is IComparable ca && va.GetType() == vb.GetType()) return ca.CompareTo(vb);
            return string.Compare(va.ToString(), vb.ToString(), StringComparison.CurrentCulture);
        }

        // ---- values ----
        public override int RowCount => _rows.Count;
        public int DataRowCount => _rows.Count;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < _rows.Count;
        public bool IsFirstRow => FocusedRowHandle == 0;
        public bool IsLastRow => FocusedRowHandle == _rows.Count - 1;
        /// <summary>
        /// A row handle here is just the row's position among the filtered and sorted rows, so
        /// handle and visible index are the same number. Grouped columns only order the rows and no
        /// group rows exist. In DevExpress, group rows get negative handles and visible indexes
        /// differ from handles once rows are grouped.
        /// </summary>
        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
        public int GetVisibleIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;
        public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? _rows[rowHandle] : GridControl.InvalidRowHandle;
        public int GetRowHandle(int dataSourceIndex) { int h = _rows.IndexOf(dataSourceIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }
        public int GetFocusedDataSourceRowIndex() => GetDataSourceRowIndex(FocusedRowHandle);
        public override object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) && InList(_rows[rowHandle]) ? _list[_rows[rowHandle]] : null;
        public int FindRowByValue(string fieldName, object value)
        {
            for (int h = 0; h < _rows.Count; h++) if (Equals(GetRowCellValue(h, fieldName), value)) return h;
            return GridControl.InvalidRowHandle;
        }
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public object GetRowCellValue(int rowHandle, GridColumn column) => IsValidRowHandle(rowHandle) && column != null ? GetListValue(_rows[rowHandle], column) : null;
        public object GetRowCellValue(int rowHandle, string fieldName) => IsValidRowHandle(rowHandle) ? GetListValue(_rows[rowHandle], fieldName) : null;
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) => InList(listSourceRowIndex) ? GetListValue(listSourceRowIndex, column) : null;
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) => InList(listSourceRowIndex) ? GetListValue(listSourceRowIndex, fieldName) : null;
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => IsValidRowHandle(rowHandle) && column != null ? GetDisplayText(_rows[rowHandle], column, rowHandle) : "";
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        bool InList(int i) => _list != null && i >= 0 && i < _list.Count;

        object GetListValue(int listIndex, string fieldName)
        {
            var c = Columns.ColumnByFieldName(fieldName);
            if (c != null) return GetListValue(listIndex, c);
            return ReadPath(_list[listIndex], fieldName);
        }

        object GetListValue(int listIndex, GridColumn column)
        {
            if (!InList(listIndex)) return null;
            var row = _list[listIndex];
            if (column.IsUnbound || FindProperty(column.FieldName) == null && CustomUnboundColumnData != null && !column.FieldName.Contains("."))
            {
                var e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return ReadPath(row, column.FieldName);
        }

        object ReadPath(object row, string path)
        {
            if (row == null || string.IsNullOrEmpty(path)) return null;
            var pd = FindProperty(path);
            if (pd != null) return pd.GetValue(row);
            object cur = row;
            foreach (var part in path.Split('.'))
            {
                if (cur == null) return null;
                var p = TypeDescriptor.GetProperties(cur).Find(part, true);
                if (p == null) return null;
                cur = p.GetValue(cur);
            }
            return cur;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int li = _rows[rowHandle];
            var row = _list[li];
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            var pd = FindProperty(column.FieldName);
            if (column.IsUnbound || pd == null)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, li, row, value, false));
            else if (!pd.IsReadOnly)
                pd.SetValue(row, ConvertTo(value, pd.PropertyType));
            Dgv?.InvalidateRow(rowHandle);
            OnRowsChanged();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? Columns.AddField(fieldName), value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);

        static object ConvertTo(object value, Type t)
        {
            if (value == null || value is DBNull) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : (t == typeof(object) ? value : null);
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(value)) return value;
            if (value is string s && s.Length == 0 && Nullable.GetUnderlyingType(t) != null) return null;
            try { return u.IsEnum ? Enum.Parse(u, value.ToString()) : Convert.ChangeType(value, u); }
            catch { return TypeDescriptor.GetConverter(u).ConvertFrom(value); }
        }

        protected internal virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column) => column.ColumnEdit;

        string GetDisplayText(int listIndex, GridColumn c, int rowHandle = -1)
        {
            object v = GetListValue(listIndex, c);
            string text = FormatValue(c, v, GetRowCellRepositoryItem(rowHandle, c));
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(c, listIndex, v, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        static string FormatValue(GridColumn c, object v, RepositoryItem edit)
        {
            if (v == null || v is DBNull || v is Image) return "";   // an image is drawn, not written
            if (edit != null) return edit.GetDisplayText(v);
            var f = c.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(f) && v is IFormattable fm)
                return f.Contains("{") ? string.Format(f, v) : fm.ToString(f, null);
            return v is bool b ? (b ? "Да" : "Нет") : v.ToString();
        }

        public int LocateByValue(string fieldName, object value)
        {
            for (int h = 0; h < _rows.Count; h++) if (Equals(GetRowCellValue(h, fieldName), value)) return h;
            return GridControl.InvalidRowHandle;
        }

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = Math.Max(0, startRowHandle); h < _rows.Count; h++) if (Equals(GetRowCellValue(h, column), value)) return h;
            return GridControl.InvalidRowHandle;
        }

        // ---- focus and selection ----
        public int FocusedRowHandle
        {
            get => _focusedRow;
            set => SetFocus(value, _focusedColumn, false);
        }

        public GridColumn FocusedColumn
        {
            get => _focusedColumn;
            set => SetFocus(_focusedRow, value, false);
        }

        public void FocusInvalidRow() => SetFocus(GridControl.InvalidRowHandle, _focusedColumn, false);
        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = _rows.Count - 1;
        public void MoveNext() => MoveBy(1);
        public void MoveBy(int delta) { if (_rows.Count > 0) FocusedRowHandle = Math.Max(0, Math.Min(_rows.Count - 1, FocusedRowHandle + delta)); }

        void SetFocus(int row, GridColumn col, bool force)
        {
            if (row != GridControl.InvalidRowHandle && !IsValidRowHandle(row)) row = _rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(row, _rows.Count - 1));
            int prevRow = _focusedRow; var prevCol = _focusedColumn;
            _focusedRow = row; _focusedColumn = col;
            if (Dgv != null && _syncing == 0)
            {
                _syncing++;
                try
                {
                    if (IsValidRowHandle(row) && Dgv.RowCount > row && Dgv.ColumnCount > 0)
                    {
                        int ci = col != null ? Dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(dc => dc.Tag == col)?.Index ?? -1 : -1;
                        if (ci < 0) ci = Dgv.CurrentCellAddress.X >= 0 ? Dgv.CurrentCellAddress.X : FirstDisplayedColumn();
                        if (ci >= 0 && (Dgv.CurrentCellAddress.Y != row || Dgv.CurrentCellAddress.X != ci)) Dgv.CurrentCell = Dgv[ci, row];
                        if (!OptionsSelection.MultiSelect || Dgv.SelectedRows.Count <= 1) { if (!Dgv.Rows[row].Selected && Dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect) Dgv.Rows[row].Selected = true; }
                    }
                    else if (!IsValidRowHandle(row)) Dgv.CurrentCell = null;
                }
                catch (InvalidOperationException) { }
                finally { _syncing--; }
            }
            // A bound BindingSource follows the focused row (its Current is the focused row), before the event's handlers read it.
            if (IsValidRowHandle(row) && GridControl?.DataSource is BindingSource bs && _list == bs && bs.Position != _rows[row]) bs.Position = _rows[row];
            if (prevRow != row || force) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevRow, row));
            if (prevCol != col) FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prevCol, col));
        }

        void BeginInvokeSafe(Action a) { if (Dgv != null && Dgv.IsHandleCreated) Dgv.BeginInvoke(a); }

        int FirstDisplayedColumn() { foreach (DataGridViewColumn c in Dgv.Columns) if (c.Visible) return c.Index; return -1; }

        public bool IsMultiSelect => OptionsSelection.MultiSelect;
        public int SelectedRowsCount => GetSelectedRows().Length;

        public int[] GetSelectedRows()
        {
            if (Dgv != null && IsMultiSelect)
            {
                var set = new SortedSet<int>();
                foreach (DataGridViewRow r in Dgv.SelectedRows) set.Add(r.Index);
                foreach (DataGridViewCell c in Dgv.SelectedCells) set.Add(c.RowIndex);
                return set.Where(IsValidRowHandle).ToArray();
            }
            return IsValidRowHandle(_focusedRow) ? new[] { _focusedRow } : new int[0];
        }

        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);

        public void SelectRow(int rowHandle)
        {
            if (Dgv == null || !IsValidRowHandle(rowHandle) || rowHandle >= Dgv.RowCount) return;
            if (Dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect) Dgv.Rows[rowHandle].Selected = true;
            else foreach (DataGridViewCell c in Dgv.Rows[rowHandle].Cells) c.Selected = true;
        }

        public void UnselectRow(int rowHandle) { if (Dgv != null && IsValidRowHandle(rowHandle) && rowHandle < Dgv.RowCount) Dgv.Rows[rowHandle].Selected = false; }
        public void ClearSelection() => Dgv?.ClearSelection();
        public void SelectAll() { if (Dgv != null && IsMultiSelect) Dgv.SelectAll(); }
        /// <summary>
        /// Both do nothing in this stub, so each selection change in between still raises
        /// SelectionChanged. DevExpress holds the event back between them and raises it once at
        /// EndSelection.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { }

        public GridCell[] GetSelectedCells()
        {
            if (Dgv == null) return new GridCell[0];
            return Dgv.SelectedCells.Cast<DataGridViewCell>().Where(c => c.OwningColumn?.Tag is GridColumn)
                .OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).Select(c => new GridCell(c.RowIndex, (GridColumn)c.OwningColumn.Tag)).ToArray();
        }

        public GridColumn[] GetSelectedCells(int rowHandle) => GetSelectedCells().Where(c => c.RowHandle == rowHandle).Select(c => c.Column).ToArray();
        public void SelectCell(int rowHandle, GridColumn column) { var c = CellOf(rowHandle, column); if (c != null) c.Selected = true; }
        public void UnselectCell(int rowHandle, GridColumn column) { var c = CellOf(rowHandle, column); if (c != null) c.Selected = false; }
        public void UnselectCell(GridCell cell) => UnselectCell(cell.RowHandle, cell.Column);
        public void SelectCell(GridCell cell) => SelectCell(cell.RowHandle, cell.Column);

        DataGridViewCell CellOf(int rowHandle, GridColumn column)
        {
            if (Dgv == null || !IsValidRowHandle(rowHandle) || rowHandle >= Dgv.RowCount) return null;
            var dc = Dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == column);
            return dc == null ? null : Dgv[dc.Index, rowHandle];
        }

        // ---- editing ----
        public virtual void ShowEditor() { if (Dgv != null && Dgv.CurrentCell != null && !Dgv.CurrentCell.ReadOnly) Dgv.BeginEdit(true); }
        /// <summary>Closes the active editor, the overlay too, discarding its value (CloseEditor keeps it).</summary>
        public virtual void HideEditor() { DropEditor(); Dgv?.CancelEdit(); }
        public virtual bool PostEditor()
        {
            // An overlay editor's value is written straight to the row without raising
            // ValidatingEditor. DevExpress raises ValidatingEditor before it posts any editor's
            // value.
            if (_editor != null) { var v = _editor.EditValue; if (!Equals(v, GetRowCellValue(_editorRow, _editorCol))) SetRowCellValue(_editorRow, _editorCol, v); return true; }
            if (Dgv != null && Dgv.IsCurrentCellInEditMode) return Dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            return true;
        }

        public void CloseEditor() { PostEditor(); DropEditor(); if (Dgv != null && Dgv.IsCurrentCellInEditMode) Dgv.EndEdit(); }

        // Cells with a repository item are edited by that item's editor, placed over the cell.
        void ShowOverlayEditor(RepositoryItem item, int row, GridColumn col, int colIndex)
        {
            DropEditor();
            var ed = item.CreateEditor();
            _editor = ed; _editorRow = row; _editorCol = col;
            ed.EditValue = GetRowCellValue(row, col);
            ed.Bounds = Dgv.GetCellDisplayRectangle(colIndex, row, false);
            ed.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(); Dgv?.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { DropEditor(); Dgv?.Focus(); e.Handled = true; }
            };
            ed.Leave += (s, e) => { if (_editor == ed) CloseEditor(); };
            Dgv.Controls.Add(ed);
            ed.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        void DropEditor()
        {
            var ed = _editor;
            if (ed == null) return;
            _editor = null;
            ed.Parent?.Controls.Remove(ed);
            ed.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Only closes the editor in this stub and always reports success. In DevExpress it also
        /// validates the focused row and saves it to the data source, and it returns false when the
        /// row is invalid.
        /// </summary>
        public virtual bool UpdateCurrentRow() { CloseEditor(); return true; }
        public void ShowFindPanel() { if (GridControl != null && OptionsFind.AllowFindPanel) { GridControl.FindPanel.Visible = true; GridControl.FindBox.Focus(); } }
        public void HideFindPanel() { if (GridControl != null && !OptionsFind.AlwaysVisible) { GridControl.FindPanel.Visible = false; if (OptionsFind.ClearFindOnClose) FindFilterText = null; } }
        public bool IsFindPanelVisible => GridControl != null && GridControl.FindPanel.Visible;
        public string FindFilterText { get => _findText; set { if (_findText == value) return; _findText = value; RebuildRows(); if (GridControl != null && GridControl.FindBox.Text != (value ?? "")) GridControl.FindBox.Text = value ?? ""; } }
        public void ClearSorting() => SortInfo.ClearGroupAndSorting();
        public void BeginSort() => BeginUpdate();
        public void EndSort() => EndUpdate();
        public void RefreshRow(int rowHandle) { if (Dgv != null && IsValidRowHandle(rowHandle) && rowHandle < Dgv.RowCount) Dgv.InvalidateRow(rowHandle); }
        public void RefreshRowCell(int rowHandle, GridColumn column) => RefreshRow(rowHandle);
        public override void Invalidate() => Dgv?.Invalidate();
        public void InvalidateRow(int rowHandle) => RefreshRow(rowHandle);

        public virtual void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            int li = _rows[rowHandle];
            if (_list is IBindingList bl && !bl.AllowRemove) return;
            if (_list.IsReadOnly || _list.IsFixedSize) return;
            _list.RemoveAt(li);
            if (_bound == null) RefreshData();
        }

        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(x => x)) DeleteRow(h); }

        /// <summary>
        /// The new item is committed at once (EndEdit, EndNew) and focused under an ordinary row
        /// handle. In DevExpress it stays a pending new row until it is posted, and the user can
        /// cancel it.
        /// </summary>
        public virtual void AddNewRow()
        {
            if (_list == null) RefreshData();
            if (_list == null) return;
            object item = null;
            if (_list is IBindingList bl && bl.AllowNew) { item = bl.AddNew(); if (item is IEditableObject eo) eo.EndEdit(); if (_list is ICancelAddNew can) can.EndNew(_list.Count - 1); }
            else if (!_list.IsFixedSize && !_list.IsReadOnly)
            {
                var t = ListBindingHelper.GetListItemType(_list);
                if (t != null && t.GetConstructor(Type.EmptyTypes) != null) { item = Activator.CreateInstance(t); _list.Add(item); }
            }
            if (item == null) return;
            if (_bound == null) RebuildRows();
            int h = IndexOfRow(item);
            if (h >= 0) { FocusedRowHandle = h; InitNewRow?.Invoke(this, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(h)); }
        }

        // ---- columns in the DataGridView ----
        internal void OnColumnChanged(GridColumn c) { _columnsDirty = true; if (Dgv != null && UpdateLocks == 0 && _syncing == 0) SyncGrid(); }
        internal void OnColumnsChanged() => OnColumnChanged(null);

        public virtual IEnumerable<GridColumn> GetOrderedVisibleColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        public List<GridColumn> VisibleColumns => GetOrderedVisibleColumns().ToList();

        protected internal virtual bool IsEditable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        protected virtual void ApplyViewOptions(DataGridView d) { }

        internal void SyncGrid()
        {
            if (Dgv == null) return;
            _syncing++;
            try
            {
                if (_columnsDirty)
                {
                    _columnsDirty = false;
                    Dgv.Columns.Clear();
                    foreach (var c in GetOrderedVisibleColumns())
                    {
                        var t = GetColumnType(c);
                        bool check = (Nullable.GetUnderlyingType(t) ?? t) == typeof(bool) || c.ColumnEdit is RepositoryItemCheckEdit;
                        DataGridViewColumn dc = check ? new DataGridViewCheckBoxColumn { ThreeState = t != typeof(bool) } : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                        dc.HeaderText = c.OptionsColumn.ShowCaption ? c.GetCaption() : "";
                        dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                        dc.Width = Math.Max(c.Width, 5);
                        dc.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, dc.Width));
                        dc.Tag = c;
                        dc.ToolTipText = c.ToolTip;
                        dc.ReadOnly = !IsEditable || c.ReadOnly;
                        dc.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        dc.Frozen = c.Fixed == FixedStyle.Left;
                        ApplyAppearance(dc.DefaultCellStyle, c.AppearanceCell);
                        ApplyAppearance(dc.HeaderCell.Style, c.AppearanceHeader);
                        Dgv.Columns.Add(dc);
                    }
                }
                ApplyViewOptions(Dgv);
                if (GridControl != null && GridControl.MainView == this && OptionsFind.AlwaysVisible && OptionsFind.AllowFindPanel) GridControl.FindPanel.Visible = true;
                Dgv.ReadOnly = !IsEditable;
                Dgv.MultiSelect = OptionsSelection.MultiSelect;
                int want = Dgv.ColumnCount == 0 ? 0 : _rows.Count;
                if (Dgv.RowCount != want) { Dgv.RowCount = 0; Dgv.RowCount = want; }
                Dgv.Invalidate();
            }
            finally { _syncing--; }
            OnRowsChanged();
        }

        internal static void ApplyAppearance(DataGridViewCellStyle s, AppearanceObject a)
        {
            if (a == null) return;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) s.BackColor = a.BackColor;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) s.ForeColor = a.ForeColor;
            if (a.Options.UseFont) s.Font = a.Font;
            if (a.Options.UseTextOptions)
            {
                var h = a.TextOptions.HAlignment; var v = a.TextOptions.VAlignment;
                int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
                int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
                s.Alignment = (DataGridViewContentAlignment)(1 << (row * 4 + col));
                if (a.TextOptions.WordWrap == WordWrap.Wrap) s.WrapMode = DataGridViewTriState.True;
            }
        }

        internal override void Attach(DataGridView dgv)
        {
            if (Dgv == dgv) { RefreshData(); return; }
            Detach();
            Dgv = dgv;
            _columnsDirty = true;
            dgv.CellValueNeeded += OnCellValueNeeded;
            dgv.CellValuePushed += OnCellValuePushed;
            dgv.CellFormatting += OnCellFormatting;
            dgv.CurrentCellChanged += OnCurrentCellChanged;
            dgv.SelectionChanged += OnDgvSelectionChanged;
            dgv.CellBeginEdit += OnCellBeginEdit;
            dgv.CellEndEdit += OnCellEndEdit;
            dgv.CellValidating += OnCellValidating;
            dgv.CurrentCellDirtyStateChanged += OnDirty;
            dgv.ColumnHeaderMouseClick += OnHeaderClick;
            dgv.DataError += OnDataError;
            dgv.EditingControlShowing += OnEditingControlShowing;
            dgv.Click += OnDgvClick;
            dgv.DoubleClick += OnDgvDoubleClick;
            dgv.MouseDown += OnDgvMouseDown;
            dgv.MouseUp += OnDgvMouseUp;
            dgv.MouseMove += OnDgvMouseMove;
            dgv.MouseWheel += OnDgvMouseWheel;
            dgv.KeyDown += OnDgvKeyDown;
            dgv.KeyUp += OnDgvKeyUp;
            dgv.KeyPress += OnDgvKeyPress;
            dgv.Enter += OnDgvEnter;
            dgv.Leave += OnDgvLeave;
            dgv.Scroll += OnDgvScroll;
            dgv.CellMouseClick += OnCellClick;
            AttachMore(dgv, true);
            RefreshData();
        }

        internal override void Detach()
        {
            var dgv = Dgv;
            if (dgv == null) return;
            dgv.CellValueNeeded -= OnCellValueNeeded;
            dgv.CellValuePushed -= OnCellValuePushed;
            dgv.CellFormatting -= OnCellFormatting;
            dgv.CurrentCellChanged -= OnCurrentCellChanged;
            dgv.SelectionChanged -= OnDgvSelectionChanged;
            dgv.CellBeginEdit -= OnCellBeginEdit;
            dgv.CellEndEdit -= OnCellEndEdit;
            dgv.CellValidating -= OnCellValidating;
            dgv.CurrentCellDirtyStateChanged -= OnDirty;
            dgv.ColumnHeaderMouseClick -= OnHeaderClick;
            dgv.DataError -= OnDataError;
            dgv.EditingControlShowing -= OnEditingControlShowing;
            dgv.Click -= OnDgvClick;
            dgv.DoubleClick -= OnDgvDoubleClick;
            dgv.MouseDown -= OnDgvMouseDown;
            dgv.MouseUp -= OnDgvMouseUp;
            dgv.MouseMove -= OnDgvMouseMove;
            dgv.MouseWheel -= OnDgvMouseWheel;
            dgv.KeyDown -= OnDgvKeyDown;
            dgv.KeyUp -= OnDgvKeyUp;
            dgv.KeyPress -= OnDgvKeyPress;
            dgv.Enter -= OnDgvEnter;
            dgv.Leave -= OnDgvLeave;
            dgv.Scroll -= OnDgvScroll;
            dgv.CellMouseClick -= OnCellClick;
            AttachMore(dgv, false);
            Dgv = null;
        }

        internal virtual void AttachMore(DataGridView dgv, bool attach) { }
        protected internal virtual void OnRowsChanged() { }

        static GridColumn ColOf(DataGridView d, int index) => index >= 0 && index < d.Columns.Count ? d.Columns[index].Tag as GridColumn : null;

        void OnCellValueNeeded(object s, DataGridViewCellValueEventArgs e)
        {
            var c = ColOf(Dgv, e.ColumnIndex);
            if (c != null && IsValidRowHandle(e.RowIndex)) e.Value = GetRowCellValue(e.RowIndex, c);
        }

        void OnCellValuePushed(object s, DataGridViewCellValueEventArgs e)
        {
            var c = ColOf(Dgv, e.ColumnIndex);
            if (c != null) SetRowCellValue(e.RowIndex, c, e.Value);
        }

        protected internal virtual void StyleCell(int rowHandle, GridColumn c, DataGridViewCellStyle style) { }

        void OnCellFormatting(object s, DataGridViewCellFormattingEventArgs e)
        {
            var c = ColOf(Dgv, e.ColumnIndex);
            if (c == null || !IsValidRowHandle(e.RowIndex)) return;
            StyleCell(e.RowIndex, c, e.CellStyle);
            if (Dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
            e.Value = GetDisplayText(_rows[e.RowIndex], c, e.RowIndex);
            e.FormattingApplied = true;
        }

        void OnCurrentCellChanged(object s, EventArgs e)
        {
            if (_syncing > 0) return;
            if (_editor != null) CloseEditor();
            var a = Dgv.CurrentCellAddress;
            if (a.Y < 0 && _rows.Count > 0) return;
            var col = ColOf(Dgv, a.X) ?? _focusedColumn;
            if (col != null && !col.OptionsColumn.AllowFocus)
            {
                // Columns that take no focus are stepped over to the next one that does.
                var next = Dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Tag is GridColumn g && g.OptionsColumn.AllowFocus)
                    .OrderBy(c => Math.Abs(c.Index - a.X)).FirstOrDefault();
                // Mono's grid selects the current row alone when the current cell is set: the rows a Ctrl/Shift click selected stay selected.
                // The step is made on the row that is current when it runs (the program may have focused another row meanwhile).
                // A column out of view is not stepped to: the real grid keeps the horizontal scroll position when a row gets focus.
                if (next != null && a.Y >= 0) { BeginInvokeSafe(() => { var y = Dgv?.CurrentCellAddress.Y ?? -1; if (y >= 0 && y < Dgv.RowCount && Dgv.CurrentCellAddress.X == a.X && next.Displayed) { var keep = Dgv.SelectedRows.Cast<DataGridViewRow>().ToList(); Dgv.CurrentCell = Dgv[next.Index, y]; foreach (var r in keep) if (r.Index >= 0 && r.DataGridView == Dgv && !r.Selected) r.Selected = true; } }); }
            }
            _syncing++;
            try { SetFocus(a.Y >= 0 ? a.Y : GridControl.InvalidRowHandle, col, false); }
            finally { _syncing--; }
        }

        void OnDgvSelectionChanged(object s, EventArgs e)
        {
            if (_syncing > 0 || (GridControl != null && GridControl.Disposing)) return;   // a DataGridView clears its selection when disposed; the grid raises nothing then
            // Every change is reported here as Refresh with the focused row, whichever rows
            // changed. DevExpress reports Add or Remove with the affected row when a single row's
            // selection changes.
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, FocusedRowHandle));
        }

        void OnCellBeginEdit(object s, DataGridViewCellCancelEventArgs e)
        {
            var c = ColOf(Dgv, e.ColumnIndex);
            if (c != null && (!c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || !IsEditable)) { e.Cancel = true; return; }
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            e.Cancel = ce.Cancel;
            if (e.Cancel || c == null) return;
            var item = GetRowCellRepositoryItem(e.RowIndex, c);
            if (item != null && !(item is RepositoryItemCheckEdit)) { e.Cancel = true; ShowOverlayEditor(item, e.RowIndex, c, e.ColumnIndex); return; }
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        void OnCellEndEdit(object s, DataGridViewCellEventArgs e) => HiddenEditor?.Invoke(this, EventArgs.Empty);

        void OnCellValidating(object s, DataGridViewCellValidatingEventArgs e)
        {
            if (ValidatingEditor == null || !Dgv.IsCurrentCellInEditMode) return;
            var a = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, a);
            if (!a.Valid)
            {
                var x = new InvalidValueExceptionEventArgs(a.ErrorText, null, e.FormattedValue);
                InvalidValueException?.Invoke(this, x);
                if (x.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(a.ErrorText);
                if (x.ExceptionMode != ExceptionMode.Ignore && x.ExceptionMode != ExceptionMode.NoAction) e.Cancel = true;
            }
        }

        void OnDirty(object s, EventArgs e)
        {
            if (Dgv.CurrentCell is DataGridViewCheckBoxCell && Dgv.IsCurrentCellDirty) Dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        void OnHeaderClick(object s, DataGridViewCellMouseEventArgs e)
        {
            var c = ColOf(Dgv, e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !AllowSortColumn(c)) return;
            var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // A click always sorts by the clicked column alone, clearing every other sort. In
            // DevExpress, Shift+click adds the column to the existing sort and Ctrl+click clears
            // its sorting.
            foreach (var o in Columns) o.SortOrder = ColumnSortOrder.None;
            SortInfo.Clear();
            c.SortOrder = order;
            RebuildRows();
            foreach (DataGridViewColumn dc in Dgv.Columns) dc.HeaderCell.SortGlyphDirection = dc.Tag == c ? (order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
        }

        protected internal virtual bool AllowSortColumn(GridColumn c) => c.OptionsColumn.AllowSort != DefaultBoolean.False;

        void OnDataError(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }

        void OnEditingControlShowing(object s, DataGridViewEditingControlShowingEventArgs e) { }

        // The view's mouse points are the grid control's, as in the real grid: the rows' table lies below the find panel.
        protected DXMouseEventArgs ToDX(MouseEventArgs e) => new DXMouseEventArgs(e.Button, e.Clicks, e.X + Dgv.Left, e.Y + Dgv.Top, e.Delta);
        Point _lastMouse;
        int _lastClicks;
        MouseButtons _lastButton;

        void OnDgvClick(object s, EventArgs e) => RaiseClick(new DXMouseEventArgs(_lastButton, 1, _lastMouse.X, _lastMouse.Y, 0));
        void OnDgvDoubleClick(object s, EventArgs e) => RaiseDoubleClick(new DXMouseEventArgs(_lastButton, 2, _lastMouse.X, _lastMouse.Y, 0));

        void OnDgvMouseDown(object s, MouseEventArgs e)
        {
            _lastMouse = new Point(e.X + Dgv.Left, e.Y + Dgv.Top); _lastClicks = e.Clicks; _lastButton = e.Button;
            // A click takes the keyboard, as the real grid does (Mono leaves it nowhere once the focused overlay editor is disposed).
            if (!Dgv.Focused) Dgv.Focus();
            if (e.Button == MouseButtons.Right)
            {
                var h = Dgv.HitTest(e.X, e.Y);
                // The row the click selects is announced as the real grid does, before the menu that acts on it (the navigator's slot menu read the row selected before).
                if (h.RowIndex >= 0 && h.RowIndex < _rows.Count && !IsRowSelected(h.RowIndex)) { FocusedRowHandle = h.RowIndex; OnDgvSelectionChanged(Dgv, EventArgs.Empty); }
            }
            RaiseMouseDown(ToDX(e));
            OnViewMouseDown(e);
        }

        void OnDgvMouseUp(object s, MouseEventArgs e) { RaiseMouseUp(ToDX(e)); OnViewMouseUp(e); }
        void OnDgvMouseMove(object s, MouseEventArgs e) => RaiseMouseMove(ToDX(e));
        void OnDgvMouseWheel(object s, MouseEventArgs e) => RaiseMouseWheel(ToDX(e));
        void OnDgvKeyDown(object s, KeyEventArgs e) => RaiseKeyDown(e);
        void OnDgvKeyUp(object s, KeyEventArgs e) => RaiseKeyUp(e);
        void OnDgvKeyPress(object s, KeyPressEventArgs e)
        {
            // The keystroke that opened the overlay editor is its first character, as the real grid's editor takes it.
            if (_editor is TextEdit te && !char.IsControl(e.KeyChar)) { te.MaskBox.Text = e.KeyChar.ToString(); te.MaskBox.SelectionStart = 1; e.Handled = true; return; }
            RaiseKeyPress(e);
        }
        void OnDgvEnter(object s, EventArgs e) => RaiseGotFocus();
        void OnDgvScroll(object s, ScrollEventArgs e) => CloseEditor();

        void OnCellClick(object s, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || !IsEditable || Dgv.IsCurrentCellInEditMode || _editor != null) return;
            var cell = Dgv[e.ColumnIndex, e.RowIndex];
            if (cell.ReadOnly || cell is DataGridViewCheckBoxCell || Dgv.CurrentCell != cell) return;
            Dgv.BeginEdit(true);
        }
        void OnDgvLeave(object s, EventArgs e) => RaiseLostFocus();
        protected internal virtual void OnViewMouseDown(MouseEventArgs e) { }
        protected internal virtual void OnViewMouseUp(MouseEventArgs e) { }

        // ---- export and print ----
        IEnumerable<string[]> Table(bool header)
        {
            var cols = GetOrderedVisibleColumns().ToList();
            if (header) yield return cols.Select(c => c.GetCaption()).ToArray();
            for (int h = 0; h < _rows.Count; h++) yield return cols.Select(c => GetRowCellDisplayText(h, c)).ToArray();
        }

        public void ExportToCsv(string fileName) => File.WriteAllLines(fileName, Table(true).Select(r => string.Join(";", r.Select(Csv))), Encoding.UTF8);
        public void ExportToText(string fileName) => File.WriteAllLines(fileName, Table(true).Select(r => string.Join("\t", r)), Encoding.UTF8);
        public void ExportToHtml(string fileName)
        {
            var b = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">");
            bool first = true;
            foreach (var r in Table(true)) { b.Append("<tr>"); foreach (var v in r) b.Append(first ? "<th>" : "<td>").Append(System.Net.WebUtility.HtmlEncode(v)).Append(first ? "</th>" : "</td>"); b.Append("</tr>"); first = false; }
            File.WriteAllText(fileName, b.Append("</table></body></html>").ToString(), Encoding.UTF8);
        }
        public void ExportToRtf(string fileName)
        {
            var b = new StringBuilder(@"{\rtf1\ansi\deff0 ");
            foreach (var r in Table(true)) b.Append(RtfText(string.Join("\t", r))).Append(@"\par ");
            File.WriteAllText(fileName, b.Append('}').ToString());
        }
        public void ExportToPdf(string fileName) => DevExpress.XtraPrinting.PrintingSystemBase.WriteSimplePdf(fileName, Table(true).ToList(), GetOrderedVisibleColumns().Count() > 6);
        public void ExportToXlsx(string fileName) => DevExpress.XtraPrinting.PrintingSystemBase.WriteSimpleXlsx(fileName, Table(true).ToList());
        /// <summary>
        /// The options are ignored in this stub, so the file is the same plain table as
        /// ExportToXlsx(fileName). DevExpress applies the given export options.
        /// </summary>
        public void ExportToXlsx(string fileName, object options) => ExportToXlsx(fileName);

        static string Csv(string v) => v.IndexOfAny(new[] { ';', '"', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
        static string RtfText(string v) { var b = new StringBuilder(); foreach (var ch in v) { if (ch == '\\' || ch == '{' || ch == '}') b.Append('\\').Append(ch); else if (ch > 127) b.Append(@"\u").Append((int)ch).Append('?'); else if (ch == '\t') b.Append(@"\tab "); else b.Append(ch); } return b.ToString(); }

        public void ShowPrintPreview()
        {
            var ps = new DevExpress.XtraPrinting.PrintingSystemBase();
            DoPrintInitialize(ps);
            ps.ShowTable(ViewCaption ?? Name, Table(true).ToList(), true);
        }

        public void Print()
        {
            var ps = new DevExpress.XtraPrinting.PrintingSystemBase();
            DoPrintInitialize(ps);
            ps.ShowTable(ViewCaption ?? Name, Table(true).ToList(), false);
        }
    }

    public class ViewFilter
    {
        /// <summary>
        /// Clear does nothing and IsEmpty is always true in this stub, whatever Criteria holds. In
        /// DevExpress, Clear removes the view's column filters and IsEmpty is false while any
        /// filter is set.
        /// </summary>
        public void Clear() { }
        public bool IsEmpty => true;
        public object Criteria { get; set; }
        public object NonColumnFilterCriteria { get; set; }
        public override string ToString() => "";
    }
}
