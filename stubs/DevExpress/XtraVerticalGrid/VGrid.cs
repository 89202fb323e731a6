// Stand-in for DevExpress WinForms (XtraVerticalGrid): a property grid of caption/value rows shown in a
// two-column DataGridView; category rows head their child rows.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// Renders the row tree into a two-column DataGridView, one grid row per BaseRow, with children
    /// indented two spaces per level. Any insert or clear in a row collection rebuilds the whole
    /// grid, and edited values are written back to the row's Properties.Value.
    /// </summary>
    public enum LayoutViewStyle { SingleRecordView, MultiRecordView, BandsView }

    public class VGridAppearanceCollection
    {
        public AppearanceObject BandBorder { get; } = new AppearanceObject();
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject CategoryExpandButton { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
        public AppearanceObject DisabledRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ExpandButton { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
        public AppearanceObject PressedRow { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRecord { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class VGridControl : UserControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() => Rebuild();
        readonly DataGridView _dgv;
        public VGridControl()
        {
            Rows = new VGridRows(this);
            _dgv = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells,
            };
            _dgv.Columns.Add("Caption", "");
            _dgv.Columns.Add("Value", "");
            _dgv.Columns[0].ReadOnly = true;
            _dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _dgv.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            _dgv.CellEndEdit += (s, e) => { if (_dgv.Rows[e.RowIndex].Tag is EditorRow r) r.Properties.Value = _dgv[1, e.RowIndex].Value; };
            Controls.Add(_dgv);
        }

        public VGridRows Rows { get; }
        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get => _dgv.Columns[0].Width; set => _dgv.Columns[0].Width = Math.Max(10, value); }
        /// <summary>
        /// This stub only stores the value and builds no rows from it, unlike DevExpress, where the
        /// grid binds its records to the data source.
        /// </summary>
        public object DataSource { get; set; }

        public void BeginUpdate() => _dgv.SuspendLayout();
        public void EndUpdate() { _dgv.ResumeLayout(); Rebuild(); }

        internal void Rebuild()
        {
            _dgv.Rows.Clear();
            foreach (var r in Rows) Add(r, 0);
        }

        void Add(BaseRow r, int level)
        {
            int i = _dgv.Rows.Add(new string(' ', level * 2) + r.Properties.Caption, r is EditorRow ? r.Properties.Value : null);
            var row = _dgv.Rows[i];
            row.Tag = r;
            if (r is CategoryRow)
            {
                row.DefaultCellStyle.BackColor = SystemColors.Control;
                row.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                row.ReadOnly = true;
            }
            else if (r.Properties.ReadOnly) row.ReadOnly = true;
            if (r.Appearance.Options.UseForeColor) row.DefaultCellStyle.ForeColor = r.Appearance.ForeColor;
            foreach (var c in r.ChildRows) Add(c, level + 1);
        }
    }

    public class VGridRows : Collection<BaseRow>
    {
        readonly VGridControl _grid;
        readonly BaseRow _owner;
        internal VGridRows(VGridControl grid) { _grid = grid; }
        internal VGridRows(BaseRow owner) { _owner = owner; }
        VGridControl Grid => _grid ?? _owner?.Grid;
        public void AddRange(BaseRow[] rows) { foreach (var r in rows) Add(r); }
        protected override void InsertItem(int index, BaseRow item) { base.InsertItem(index, item); item.ParentRows = this; Grid?.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); Grid?.Rebuild(); }
        internal VGridControl OwnerGrid => Grid;
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
    }

    public abstract class BaseRow
    {
        protected BaseRow() { ChildRows = new VGridRows(this); }
        public string Name { get; set; }
        public RowProperties Properties { get; } = new RowProperties();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public VGridRows ChildRows { get; }
        /// <summary>
        /// This stub stores Visible, Expanded and Height but never reads them when it draws rows,
        /// whereas DevExpress hides invisible rows and the children of collapsed categories.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public int Height { get; set; }
        internal VGridRows ParentRows;
        internal VGridControl Grid => ParentRows?.OwnerGrid;
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; Properties.Caption = fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
}
