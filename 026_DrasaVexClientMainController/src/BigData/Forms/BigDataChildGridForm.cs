/*
 * Hosts a banded grid supplied by the caller, bound to a DataTable, and lets the user add, delete,
 * clear and paste rows unless the form was opened read-only. AddDataGridControl must run before
 * the form is shown, because every handler dereferences _grid and _view, which it sets. Row-count
 * and cell-value changes set _isDirty, Shown resets it, and FormClosing asks for confirmation when
 * it is set, unless DialogResult is already OK. Rows added here get negative Ids from the
 * decrementing _rowNum counter. Paste parses tab-separated clipboard text, checks every target
 * cell against the column types in _cols, and writes values only if all checks pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CsvHelper.Configuration;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using CsvHelper;
using Clipboard = System.Windows.Forms.Clipboard;

namespace DrasaVex.Client.Main.Controller.BigData.Forms
{
    public partial class BigDataChildGridForm : XtraForm
    {
        /// <summary>
        /// The caller's grid; its DataSource is cast to DataTable in every data operation, so it
        /// must be bound to a DataTable.
        /// </summary>
        private GridControl _grid;

        /// <summary>
        /// The grid's DefaultView, cast to BandedGridView in AddDataGridControl; the cast throws if
        /// the default view is of another type.
        /// </summary>
        private BandedGridView _view;

        /// <summary>
        /// Read-only switch that disables the toolbar buttons, cancels editors and blocks Ctrl+V.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Counter for the Ids of new rows; it starts at -2 and AddRow decrements before assigning,
        /// so the first added row gets -3 and the next -4.
        /// </summary>
        private int _rowNum;

        /// <summary>
        /// Unsaved-change flag read by FormClosing.
        /// </summary>
        private bool _isDirty;

        private B2CellEditors cedit;
        /// <summary>
        /// Column descriptors matched by FieldName in ProbePasteValue; a grid column with no
        /// matching entry accepts any pasted text.
        /// </summary>
        private List<B2BigGridBandColumn> _cols;

        public BigDataChildGridForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches the grid and configures the form; the readOnly argument is also captured by the
        /// popup-menu lambda below.
        /// </summary>
        public void AddDataGridControl(string formCaption, GridControl grid, BigDataParams bpr, bool readOnly, List<B2BigGridBandColumn> cols)
        {
            _grid = grid;
            _view = (BandedGridView)_grid.DefaultView;
            _readOnly = readOnly;
            _rowNum = -2;

            Text = formCaption;

            // BeginUpdate and EndUpdate batch the layout changes so the group recalculates once
            // after the grid item is added.
            layoutControlGroup1.BeginUpdate();
            var item = layoutControlGroup1.AddItem(string.Empty, _grid);
            item.TextVisible = false;
            layoutControlGroup1.Padding = DevExpress.XtraLayout.Utils.Padding.Empty;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.EndUpdate();

            _view.CustomColumnDisplayText += GridViewOnCustomColumnDisplayText;
            _view.FocusedRowChanged += GridViewOnFocusedRowChanged;
            _view.KeyDown += GridViewOnKeyDown;
            _view.ShowingEditor += GridViewShowingEditor;
            _grid.ProcessGridKey += GridControl1OnProcessGridKey;

            // Programmatic changes from AddRow, DeletedRow and paste also raise these events, so
            // they count as unsaved changes too.
            _view.RowCountChanged += (sender, args) => _isDirty = true;
            _view.CellValueChanged += (sender, args) => _isDirty = true;
            
            // Sets the initial toolbar state; it runs again on every focused-row change.
            RaiseCanExecuteChanged();

            // On an editable form, the default grid menu is replaced entirely by Add and, when a
            // row has focus, Delete; on a read-only form the default menu is left unchanged.
            _view.PopupMenuShowing += (sender, args) =>
            {
                var menu = args.Menu as GridViewMenu;
                if (menu != null)
                {
                    if (!readOnly)
                    {
                        menu.Items.Clear();
                        menu.Items.Add(new DXMenuCheckItem("Добавить строку", false,
                            DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"),
                            (o, eventArgs) => { AddRow(); }) { Shortcut = Shortcut.CtrlR });

                        // int.MinValue is the grid's invalid row handle, meaning no row has focus.
                        if (_view.FocusedRowHandle != int.MinValue)
                        {
                            menu.Items.Add(new DXMenuCheckItem("Удалить строку", false,
                                DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/remove_16x16.png"),
                                (o, eventArgs) => { DeletedRow(); }) { Shortcut = Shortcut.CtrlD });
                        }
                    }
                }
               
            };
            // Width is the total of the visible column widths plus 50, but at least half the
            // current form width. If the form is 1000 wide and the columns total 300, max(350,
            // 500) gives 500; if they total 1200, the result is 1250.
            int width = Math.Max(_view.Columns.Where(c => c.Visible).Sum(c => c.Width) + 50, Size.Width / 2);

            // Capping at the current width means the form can shrink to fit narrow grids but never
            // grows.
            Size = new Size(Math.Min(width, Size.Width), Size.Height);

            cedit = new B2CellEditors();
            _cols = cols;
        }

        /// <summary>
        /// Cancelling here stops any in-place editor from opening while read-only and shows the
        /// message instead.
        /// </summary>
        private void GridViewShowingEditor(object sender, CancelEventArgs e)
        {
            if (_readOnly)
            {
                XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Intercepts Ctrl+V at the grid level so the grid's own key handling does not process it;
        /// in read-only mode only a message is shown.
        /// </summary>
        private void GridControl1OnProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (_readOnly)
                {
                    XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                }
                else
                {
                    DoPasteFromClipboard();
                }

                // Both flags are set in either branch so the key goes no further into the grid.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete availability depends on the focused row's Id, so it is re-evaluated whenever
        /// focus moves.
        /// </summary>
        private void GridViewOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs focusedRowChangedEventArgs)
        {
            RaiseCanExecuteChanged();
        }

        private void GridViewOnKeyDown(object sender, KeyEventArgs e)
        {
            // This checks the view's own OptionsBehavior.ReadOnly, which is separate from
            // _readOnly; any key not in the navigation and modifier list is swallowed and
            // reported.
            if (_view.OptionsBehavior.ReadOnly && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.End && e.KeyCode != Keys.Home && e.KeyCode != Keys.Capital && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.Snapshot && e.KeyCode != Keys.Pause && e.KeyCode != Keys.NumLock && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin)
            {
                e.SuppressKeyPress = true;
                XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // With no editor open, Escape sets DialogResult to Cancel, which closes the modal form
            // through FormClosing, where the dirty prompt can still keep it open.
            if (e.KeyCode == Keys.Escape && _view.ActiveEditor == null)
            {

                DialogResult = DialogResult.Cancel;
            }

            // Delete clears only the focused cell to null; it does not remove the row.
            if (e.KeyCode == Keys.Delete)
            {
                if (_view != null && _view.FocusedRowHandle != int.MinValue && _view.FocusedColumn != null)
                {
                    var field = _view.FocusedColumn.FieldName;
                    _view.SetRowCellValue(_view.FocusedRowHandle, field, null);
                }
            }
            else if (e.Control && e.KeyCode == Keys.R)
            {
                // Checking the button's Enabled state applies the same rules as
                // RaiseCanExecuteChanged, including read-only.
                if (AddBt.Enabled)
                {
                    AddRow();
                    e.SuppressKeyPress = true;
                }
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                if (DeleteBt.Enabled)
                {
                    DeletedRow();
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Delete needs an editable form and a focused row with a non-null Id; Save and Add need
        /// only an editable form.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            DeleteBt.Enabled = DeleteRowCanExecute() && !_readOnly;
            SaveBt.Enabled = !_readOnly;
            AddBt.Enabled = !_readOnly;
        }

        /// <summary>
        /// A RowNum column shows the 1-based data-source index instead of its stored value, so
        /// index 0 displays as "1".
        /// </summary>
        private void GridViewOnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "RowNum")
            {
                e.DisplayText = (e.ListSourceRowIndex + 1).ToString();
            }
            else if (e.Column.ColumnEdit is RepositoryItemDateEdit && e.DisplayText.Length > 10)
            {
                e.DisplayText = e.DisplayText.Substring(0, 10);
            }
        }

        /// <summary>
        /// Returns the same DataTable instance the grid is bound to, so the caller sees every
        /// added, edited and removed row. RecordCount is its current row count.
        /// </summary>
        public ChildGridServiceResult GetResult()
        {
            return new ChildGridServiceResult()
            {
                RecordCount = ((DataTable)_grid.DataSource).Rows.Count,
                List = (DataTable)_grid.DataSource
            };
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // CloseEditor commits a value still being typed into the data row; without it, the
            // last edit would be missing from GetResult.
            _view.CloseEditor();
            // Setting OK closes the modal form, and FormClosing then returns immediately without
            // any prompt.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No DialogResult is set here, so FormClosing decides whether to prompt and then sets
            // Cancel.
            Close();
        }

        private void btnAddRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddRow();
        }

        private void btnDeleteRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeletedRow();
        }

        /// <summary>
        /// Rows whose Id is null cannot be deleted; DeletedRow applies the same check.
        /// </summary>
        private bool DeleteRowCanExecute()
        {
            if (_readOnly)
                return false;

            if (_view == null || _view.FocusedRowHandle == int.MinValue)
                return false;

            var rowId = _view.GetRowCellValue(_view.FocusedRowHandle, "Id");

            if (rowId == null)
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Removes the focused row's DataRow and keeps the focus in the same column. The table
        /// never becomes empty: the last remaining row is replaced by a fresh blank one.
        /// </summary>
        private void DeletedRow()
        {
            if (_view != null && _view.FocusedRowHandle != int.MinValue)
            {
                var column = _view.FocusedColumn;
                var focusedRowHandle = _view.FocusedRowHandle;

                var rowId = _view.GetRowCellValue(_view.FocusedRowHandle, "Id");

                if (rowId == null)
                    return;

                var allRows = ((DataTable)_grid.DataSource).Rows;
                if (allRows.Count > 1)
                {
                    ((DataTable)_grid.DataSource).Rows.Remove(_view.GetDataRow(_view.FocusedRowHandle));
                    // Focus stays on the same handle unless the last row was removed. With three
                    // rows and handle 2 removed, two rows remain and 2 > 1, so handle 1 is
                    // selected.
                    _view.SelectCell(focusedRowHandle > ((DataTable)_grid.DataSource).Rows.Count - 1 ? focusedRowHandle - 1 : focusedRowHandle, column);
                }
                else
                {
                    // With a single row in the table, handle 0 is that row.
                    allRows.Remove(_view.GetDataRow(0));
                    var newRow = ((DataTable)_grid.DataSource).NewRow();
                    // The replacement row takes the current _rowNum value without decrementing it,
                    // for example -2 if no row has been added yet.
                    newRow["Id"] = _rowNum;
                    ((DataTable)_grid.DataSource).Rows.Add(newRow);
                    _view.SelectCell(0, column);
                    // Forces the view to rebind after the remove-and-add sequence on the
                    // single-row table.
                    _grid.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Appends a blank row with a new negative Id and focuses its third column, which requires
        /// the view to have at least three columns. Using dTable.Rows.Count - 1 as the row handle
        /// relies on the view listing rows in table order.
        /// </summary>
        private void AddRow()
        {
            if (_view != null)
            {
                var dTable = (DataTable)_grid.DataSource;
                var row = dTable.NewRow();

                // The counter is decremented before use, so each added row gets an Id below any Id
                // handed out before.
                _rowNum--;
                row["Id"] = _rowNum;

                dTable.Rows.Add(row);

                _view.FocusedRowHandle = dTable.Rows.Count - 1;
                _view.FocusedColumn = _view.Columns[2];
                _view.ClearSelection();
                _view.SelectCell(dTable.Rows.Count - 1, _view.Columns[2]);
            }
        }

        /// <summary>
        /// OK closes at once. Otherwise a dirty form asks for confirmation; answering No resets
        /// DialogResult to None and cancels the close so the form stays open. Any other outcome
        /// ends as Cancel.
        /// </summary>
        private void BigDataChildGridForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                return;

            if (_isDirty && XtraMessageBox.Show("Внесённые изменения будут потеряны. Продолжить?", "Выход", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                DialogResult = DialogResult.None;
                e.Cancel = true;
                return;
            }

            DialogResult = DialogResult.Cancel;
        }

        private void BigDataChildGridForm_Shown(object sender, EventArgs e)
        {
            // Clearing the flag here means change events raised while the grid was bound and laid
            // out before display do not count as user edits.
            _isDirty = false;
        }

        /// <summary>
        /// Returns false when the start cell is invalid, when a value fails its type check, or when
        /// an exception is caught; it returns true otherwise, including when the clipboard holds no
        /// text.
        /// </summary>
        private bool DoPasteFromClipboard()
        {
            try
            {
                var error = false;
                if (Clipboard.ContainsData(DataFormats.Text))
                {
                    var csvRows = new List<string[]>();
                    string textToPaste = Clipboard.GetText();
                    if (!string.IsNullOrEmpty(textToPaste))
                    {
                        using (var stringReader = new StringReader(textToPaste))
                        {
                            // Tab is the delimiter for cells copied from a spreadsheet. Blank
                            // lines are kept so empty rows stay in position, and quotes are
                            // ignored so quote characters are pasted as literal text. Read returns
                            // null at the end of the input.
                            using (
                                var csvReader = new CsvParser(stringReader,
                                    new Configuration()
                                    {
                                        Delimiter = "\t",
                                        IgnoreBlankLines = false,
                                        IgnoreQuotes = true
                                    }))
                            {
                                string[] fields;
                                while ((fields = csvReader.Read()) != null)
                                {
                                    csvRows.Add(fields);
                                }
                            }
                        }
                    }

                    const string msgCaption = "Идет вставка данных";
                    // The wait form stays visible for the whole paste and is closed when the using
                    // block disposes it.
                    using (
                        IWaitStateKeeper wait = WaitFormManager.Show("Подождите", "Идет вставка данных ...",
                            EnWait.None))
                    {
                        if (csvRows.Count > 0)
                        {
                            // A single pasted value with several cells selected is copied into
                            // every selected cell instead of being pasted as a block.
                            bool isOneCell = csvRows.Count == 1 && csvRows[0].Count() == 1;
                            bool isSelectedMany = _view.GetSelectedCells().Count() > 1;

                            long newRowsCount = 0;
                            int startRowHandle = _view.FocusedRowHandle;
                            int startColumnIndex = _view.FocusedColumn.VisibleIndex;
                            // When one whole row is selected, the block starts at the first
                            // visible column rather than at the focused column.
                            if (EntireRowSelected())
                            {
                                startColumnIndex = 0;
                            }
                            // A negative focused handle or column index aborts the paste without
                            // any message.
                            if (startRowHandle < 0 || startColumnIndex < 0)
                            {
                                return false;
                            }

                            //insert by one cell value into multi selection
                            if (isOneCell && isSelectedMany)
                            {
                                // Every selected cell is checked first and written only if all
                                // checks pass, so a bad value leaves the selection unchanged.
                                foreach (var col in _view.GetSelectedCells())
                                {
                                    if (!ProbePasteValue(col.Column, csvRows, 0, 0))
                                    {
                                        error = true;
                                        break;
                                    }
                                }
                                if (!error)
                                {
                                    foreach (var col in _view.GetSelectedCells())
                                    {
                                        if (!SetPasteValue(col.RowHandle, col.Column, csvRows, 0, 0))
                                        {
                                            error = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Checks the whole block first. Lines that fall beyond the current
                                // last row do not stop this loop, because the write pass appends
                                // rows for them.
                                for (int rowNum = 0; rowNum < csvRows.Count; rowNum++)
                                {
                                    if (!_view.IsValidRowHandle(startRowHandle + rowNum) && startRowHandle + rowNum < _view.RowCount)
                                        break;

                                    for (int colNum = 0; colNum < csvRows[rowNum].Length; colNum++)
                                    {
                                        // Pasted columns that extend past the last visible column
                                        // are dropped without error.
                                        if (startColumnIndex + colNum >= _view.VisibleColumns.Count)
                                            break;

                                        if (!ProbePasteValue(_view.VisibleColumns[startColumnIndex + colNum], csvRows, rowNum, colNum))
                                        {
                                            error = true;
                                            break;
                                        }
                                    }

                                    if (error)
                                        break;
                                }

                                // Refreshes the view between the check pass and the write pass.
                                _view.RefreshData();

                                if (!error)
                                {
                                    //insert data, if not enough rows
                                    long newRowsReq = 0;
                                    // The number of missing rows is the pasted line count minus
                                    // the rows from the start row to the end. With 5 rows, focus
                                    // on handle 3 and 4 pasted lines, 4 - 5 + 3 = 2 rows are
                                    // appended.
                                    newRowsReq = csvRows.Count - _view.RowCount + startRowHandle;
                                    newRowsCount = newRowsReq;
                                    if (newRowsCount > 0)
                                    {
                                        DataTable grdData = (DataTable)_grid.DataSource;
                                        for (int i = 0; i < newRowsCount; i++)
                                        {
                                            var newRow = grdData.NewRow();
                                            _rowNum--;
                                            // Appended rows get fresh negative Ids, the same way
                                            // AddRow assigns them.
                                            newRow["Id"] = _rowNum;

                                            grdData.Rows.Add(newRow);
                                        }
                                    }

                                    for (int rowNum = 0; rowNum < csvRows.Count; rowNum++)
                                    {
                                        // Writes the same block that was checked; after the rows
                                        // are appended, every target handle should be valid.
                                        if (!_view.IsValidRowHandle(startRowHandle + rowNum))
                                            break;

                                        for (int colNum = 0; colNum < csvRows[rowNum].Length; colNum++)
                                        {
                                            if (startColumnIndex + colNum >= _view.VisibleColumns.Count)
                                                break;

                                            if (!SetPasteValue(startRowHandle + rowNum, _view.VisibleColumns[startColumnIndex + colNum], csvRows, rowNum, colNum))
                                            {
                                                error = true;
                                                break;
                                            }
                                        }

                                        if (error)
                                        {
                                            break;
                                        }

                                        // The count includes the current line, so after the first
                                        // of 4 lines the caption still reports 4.
                                        wait.SubCaption = msgCaption + " (осталось " + (csvRows.Count - rowNum) + " строк) ...";
                                    }
                                    _view.RefreshData();
                                }
                            }
                        }
                    }

                    var result = false;
                    if (error)
                    {
                        // One format warning covers both check failures and write failures.
                        XtraMessageBox.Show("Невозможно выполнить вставку, так как формат одной или нескольких ячеек\nне совпадает с форматом вставляемых данных.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        result = true;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                var msg = "Ошибка при вставке из буфера обмена.";
                XtraMessageBox.Show(msg + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            // Reached only when the clipboard holds no text.
            return true;
        }

        /// <summary>
        /// True only when exactly one row is selected and the number of selected cells equals the
        /// number of visible columns.
        /// </summary>
        private bool EntireRowSelected()
        {
            var selCells = _view.GetSelectedCells();
            if (selCells.Length == 0)
                return false;
            return _view.GetSelectedRows().Length == 1 && selCells.Length == _view.VisibleColumns.Count;
        }

        /// <summary>
        /// Decimal, money and double columns are all checked with decimal.TryParse, integer columns
        /// with int.TryParse and date columns with DateTime.TryParse, all using the current
        /// culture. An empty string always passes because it is later written as null; any
        /// exception counts as a failure.
        /// </summary>
        private bool ProbePasteValue(GridColumn col, List<string[]> csvRows, int i, int j)
        {
            try
            {
                var sColumn = _cols.FirstOrDefault(f => f.FieldName == col.FieldName);
                if (sColumn != null)
                {
                    if (sColumn.Properties.Type == CellTypeEnum.Decimal ||
                        sColumn.Properties.Type == CellTypeEnum.MoneyWithFraction ||
                        sColumn.Properties.Type == CellTypeEnum.Double)
                    {
                        decimal value;
                        if (!string.IsNullOrEmpty(csvRows[i][j]) && !decimal.TryParse(csvRows[i][j], out value))
                        {
                            return false;
                        }
                    }
                    else if (sColumn.Properties.Type == CellTypeEnum.Integer)
                    {
                        int value;
                        if (!string.IsNullOrEmpty(csvRows[i][j]) && !int.TryParse(csvRows[i][j], out value))
                        {
                            return false;
                        }
                    }
                    else if (sColumn.Properties.Type == CellTypeEnum.Date)
                    {
                        DateTime value;
                        if (!string.IsNullOrEmpty(csvRows[i][j]) && !DateTime.TryParse(csvRows[i][j], out value))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the raw string and leaves any type conversion to the view and the DataTable
        /// column; an empty string becomes null. An exception returns false, which stops the paste,
        /// but cells already written keep their new values.
        /// </summary>
        private bool SetPasteValue(int rowHandler, GridColumn col, List<string[]> csvRows, int i, int j)
        {
            try
            {
                if (!string.IsNullOrEmpty(csvRows[i][j]))
                {
                    _view.SetRowCellValue(rowHandler, col, csvRows[i][j]);
                }
                else
                {
                    _view.SetRowCellValue(rowHandler, col, null);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
