// Stand-in for DevExpress WinForms (XtraGrid): the grid control, a DataGridView in virtual mode shows its main view.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }

    public class GridLevelTree : GridLevelNode { }

    public class ControlNavigatorButtons
    {
        public bool Append { get; set; } = true;
        public bool Remove { get; set; } = true;
        public bool Edit { get; set; } = true;
        public bool EndEdit { get; set; } = true;
        public bool CancelEdit { get; set; } = true;
    }

    public class ControlNavigator
    {
        public ControlNavigatorButtons Buttons { get; } = new ControlNavigatorButtons();
        public System.Windows.Forms.Padding Margin { get; set; }
        public bool Visible { get; set; }
    }

    // The DataGridView that draws the main view; it hands keys to the grid first.
    internal class GridDataView : DataGridView
    {
        readonly GridControl _grid;
        public GridDataView(GridControl grid) { _grid = grid; DoubleBuffered = true; }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var e = new KeyEventArgs(keyData);
            _grid.RaiseProcessGridKey(e);
            // Ctrl+C (Ctrl+Insert) copies the selected cells, as the real grid does unless its clipboard options forbid it.
            if (!e.Handled && (keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.Insert))
                && _grid.MainView is DevExpress.XtraGrid.Views.Grid.GridView v && v.OptionsClipboard.AllowCopy != DevExpress.Utils.DefaultBoolean.False) { v.CopyToClipboard(); return true; }
            return e.Handled || base.ProcessCmdKey(ref msg, keyData);
        }
        // Enter reaches the view's KeyDown, as in the real grid (Mono's grid takes it as a dialog key and raises no KeyDown).
        protected override bool IsInputKey(Keys keyData) => (keyData & Keys.KeyCode) == Keys.Enter || base.IsInputKey(keyData);
        // Mono's grid selects the row under a right click alone; DevExpress keeps a selection the click falls in (the menu acts on it).
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var h = e.Button == MouseButtons.Right ? HitTest(e.X, e.Y) : null;
            var keep = h != null && h.RowIndex >= 0 && h.RowIndex < RowCount && Rows[h.RowIndex].Selected ? SelectedRows.Cast<DataGridViewRow>().ToList() : null;
            base.OnMouseDown(e);
            // Kept at once, so the menu the click opens reads the whole selection, and again after the messages the click queued.
            Action restore = () => { foreach (var r in keep) if (r.Index >= 0 && r.DataGridView == this && !r.Selected) r.Selected = true; };
            if (keep != null) { restore(); BeginInvoke(restore); }
        }
        // A double-click handler may replace the list (the navigator opens the row's node): Mono's grid then reads its disposed handle.
        protected override void OnDoubleClick(EventArgs e)
        {
            try { base.OnDoubleClick(e); } catch (ObjectDisposedException) when (IsDisposed) { }
        }
    }

    public interface IViewController { DevExpress.XtraGrid.Drawing.EditorHelper EditorHelper { get; } }

    [ToolboxItem(true)]
    public class GridControl : UserControl, ISupportInitialize, IViewController
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = -2147483646;
        public const int NewItemRowHandle = -2147483647;

        internal readonly DataGridView Dgv;
        internal readonly Panel Footer, FindPanel;
        internal readonly TextBox FindBox;
        readonly InfoCollection _available = new InfoCollection();
        object _dataSource;
        BaseView _mainView;
        int _init, _update;

        // Mono's ContainerControl offers every key to the menus' shortcuts, which take the top-level control for a Form: in a
        // popup (a drop-down) that cast threw InvalidCastException, so a grid there keeps its keys.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => TopLevelControl is Form && base.ProcessCmdKey(ref msg, keyData);

        public GridControl()
        {
            Dgv = new GridDataView(this)
            {
                Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, AllowUserToResizeRows = false, RowHeadersWidth = 24,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
            };
            Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false, BackColor = SystemColors.Control };
            Footer.Paint += (s, e) => (MainView as GridView)?.PaintFooter(e.Graphics);
            // The find panel: typed text filters the rows of the main view.
            FindPanel = new Panel { Dock = DockStyle.Top, Height = 28, Visible = false, Padding = new Padding(4) };
            FindBox = new TextBox { Dock = DockStyle.Fill };
            var close = new Button { Text = "X", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat };
            FindPanel.Controls.Add(FindBox);
            FindPanel.Controls.Add(close);
            var timer = new Timer { Interval = 400 };
            timer.Tick += (s, e) => { timer.Stop(); if (MainView is ColumnView cv) cv.FindFilterText = FindBox.Text; };
            FindBox.TextChanged += (s, e) => { timer.Stop(); timer.Start(); };
            // Down in the find box goes on to the rows, as in the real grid.
            FindBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Down) { e.Handled = true; Dgv.Focus(); } };
            close.Click += (s, e) => { FindBox.Text = ""; (MainView as ColumnView)?.HideFindPanel(); };
            Dgv.KeyDown += (s, e) => { if (e.Control && e.KeyCode == Keys.F && MainView is ColumnView cv) cv.ShowFindPanel(); };
            // Drops on the hosted grid are the control's own, as the real grid is one control.
            Dgv.DragEnter += (s, e) => OnDragEnter(e); Dgv.DragOver += (s, e) => OnDragOver(e); Dgv.DragDrop += (s, e) => OnDragDrop(e); Dgv.DragLeave += (s, e) => OnDragLeave(e);
            // So is its focus: a click on a cell gives the control GotFocus, another control LostFocus. The real grid's LostFocus
            // comes before its cell editor's Enter, Mono's after it: focus going into the cell editor raises none here.
            Dgv.GotFocus += (s, e) => OnGotFocus(e); Dgv.LostFocus += (s, e) => { if (!Dgv.ContainsFocus) OnLostFocus(e); };
            Controls.Add(Dgv);
            Controls.Add(FindPanel);
            Controls.Add(Footer);
            RegisterAvailableViewsCore(_available);
        }

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (ReferenceEquals(_dataSource, value)) return;
                _dataSource = value;
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
                if (_init == 0) MainViewOrDefault()?.OnDataSourceChanged();
            }
        }

        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; Dgv.AllowDrop = value; } }
        public string DataMember { get; set; }
        public event EventHandler DataSourceChanged;

        public BaseView MainView
        {
            get => _mainView;
            set
            {
                if (_mainView == value) return;
                _mainView?.Detach();
                _mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                if (value.GridControl != this) value.SetGridControl(this);
                if (_init == 0) value.Attach(Dgv);
            }
        }

        BaseView MainViewOrDefault()
        {
            if (_mainView == null) MainView = CreateDefaultView();
            return _mainView;
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public ViewRepositoryCollection Views => ViewCollection;
        public BaseView DefaultView => MainView;
        public BaseView FocusedView { get => MainView; set { } }
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public ToolTipController ToolTipController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool IsLoaded { get; private set; }
        public bool IsPrintingAvailable => true;
        public bool IsFocused => ContainsFocus;
        public DevExpress.XtraGrid.Drawing.EditorHelper EditorHelper { get; } = new DevExpress.XtraGrid.Views.Grid.ViewInfo.ContainerHelper();

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
        }

        protected virtual BaseView CreateDefaultView() => CreateView("GridView");

        public BaseView CreateView(string name)
        {
            for (int i = _available.Count - 1; i >= 0; i--)
                if (_available[i].ViewName == name) return _available[i].CreateView(this);
            return new GridView(this);
        }

        public void BeginInit() => _init++;

        public void EndInit()
        {
            if (--_init > 0) return;
            var v = MainViewOrDefault();
            v.Attach(Dgv);
        }

        public void BeginUpdate() { _update++; Dgv.SuspendLayout(); }

        public void EndUpdate()
        {
            if (_update > 0) _update--;
            Dgv.ResumeLayout();
            if (_update == 0) MainView?.RefreshData();
        }

        public void RefreshDataSource() => MainView?.RefreshData();
        public void ForceInitialize() { if (_init == 0) MainViewOrDefault(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_init == 0) MainViewOrDefault()?.Attach(Dgv);
        }

        // A child's Load comes before its container's, but the real grid's comes once the container's own Load has bound the rows
        // and the work in hand is done (the navigator lists focus a row there): it is raised after the messages in hand.
        protected override void OnLoad(EventArgs e)
        {
            if (!IsHandleCreated) { base.OnLoad(e); IsLoaded = true; return; }
            BeginInvoke((Action)(() => { if (IsDisposed) return; base.OnLoad(e); IsLoaded = true; }));
        }

        // Keys reach the grid's handlers before the view.
        public event KeyEventHandler ProcessGridKey;
        internal void RaiseProcessGridKey(KeyEventArgs e) => ProcessGridKey?.Invoke(this, e);

        public void ExportToXlsx(string fileName) => (MainView as ColumnView)?.ExportToXlsx(fileName);
        public void ExportToCsv(string fileName) => (MainView as ColumnView)?.ExportToCsv(fileName);
        public void ShowPrintPreview() => (MainView as ColumnView)?.ShowPrintPreview();
        public void Print() => (MainView as ColumnView)?.Print();
    }
}
