/*
 * Handles mouse, keyboard and wheel input for the banded DevExpress grid that shows a B2 control's
 * rows, and sizes rows from their cell text. Rows are linked to the B2 data source through the
 * value of the grid's "Id" column, and cells through the column's FieldName. The handlers share
 * state: mouse down records _gridViewClickCount, double click and key down set _mustShowEditor,
 * and GridViewOnShownEditor reads the click count to open a type-specific dialog, then clears both
 * values. GetLongestColumnInRow picks the cell most likely to wrap, and
 * CustomCalculateRowCountInCell estimates how many text lines that cell needs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting.Native;
using CommonServiceLocator;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using Prism.Events;
using Point = System.Drawing.Point;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        /// <summary>
        /// In link mode, a left click on any data cell returns early, and opens the value through
        /// the shell only if it starts with "http:" or "https:". In that case the click count is
        /// not recorded and the selection is not cleared. Otherwise a left click stores its click
        /// count for GridViewOnShownEditor, and a click outside the data cells clears the cell
        /// selection.
        /// </summary>
        private void GridViewOnMouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (_isLink && e.Button == MouseButtons.Left)
            {
                // This hit test uses the current cursor position converted to grid coordinates,
                // not the coordinates carried by the event.
                var pt = view.GridControl.PointToClient(Control.MousePosition);
                var hi = view.CalcHitInfo(pt);

                if (hi.InRowCell)
                {
                    var url = view.GetRowCellValue(hi.RowHandle, hi.Column);
                    if (url != null)
                    {
                        // The prefix check is ordinal and case-sensitive, so a value beginning
                        // "HTTP:" is not opened.
                        if (url.ToString().StartsWith("http:", System.StringComparison.Ordinal) || url.ToString().StartsWith("https:", System.StringComparison.Ordinal))
                        {
                            System.Diagnostics.Process.Start(url.ToString());
                        }
                    }

                    return;
                }
            }

            if (e.Button == MouseButtons.Left)
            {
                // A value above zero tells GridViewOnShownEditor that the editor was opened by the
                // mouse, so it should show the cell's special dialog.
                _gridViewClickCount = e.Clicks;
            }

            if (view != null)
            {
                var hit = view.CalcHitInfo(new Point(e.X, e.Y));
                // Selection is cleared for clicks on empty space below the rows, on nothing, on a
                // column header, on the column panel, or in a row to the right of its data area.
                // For example, with DataBounds X=10 and Width=300, a click at X=320 clears the
                // selection.
                if (hit.HitTest == GridHitTest.EmptyRow ||
                    hit.HitTest == GridHitTest.None ||
                    hit.HitTest == GridHitTest.Column ||
                    (hit.HitTest == GridHitTest.ColumnPanel) ||
                    (hit.HitTest == GridHitTest.Row && e.X > hit.RowInfo.DataBounds.X + hit.RowInfo.DataBounds.Width))
                {
                    // BeginSelection/EndSelection batch the unselect calls into one selection
                    // update.
                    view.BeginSelection();
                    var cells = view.GetSelectedCells();
                    cells.ForEach(c => view.UnselectCell(c));
                    view.EndSelection();
                }
            }
        }

        /// <summary>
        /// Double click shows a hint dialog for a cell with a hint, for a column with a Tag, or for
        /// a band with a non-empty Tag. For an editable cell without a hint, it sets
        /// _mustShowEditor. Read-only reports produce a message, and read-only cells are ignored
        /// without one.
        /// </summary>
        private void GridViewOnDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // _lastKey is cleared before any branch, so it is reset even when the handler
                // returns early.
                _lastKey = null;
                var view = (BandedGridView)sender;

                var pt = view.GridControl.PointToClient(Control.MousePosition);
                var info = view.CalcHitInfo(pt);

                if (info.InRowCell)
                {
                    // The row is looked up by its "Id" value in DataSource.Rows, and the first
                    // cell whose Name equals the clicked column's FieldName is used.
                    var id = view.GetRowCellValue(info.RowHandle, "Id");
                    var cells = _b2Control.DataSource.Rows[id.ToString()].Columns.Where(c => c.Name == info.Column.FieldName).ToList();
                    if (!cells.Any()) return;
                    var cell = cells.FirstOrDefault();
                    // A non-blank hint takes priority over editing, so a cell with a hint never
                    // gets its editor from a double click. Tabs are turned into spaces before the
                    // text is shown.
                    if (cell?.Properties != null && !String.IsNullOrWhiteSpace(cell.Properties.Hint))
                    {
                        var hintControl = new GridHintDialog(null);
                        hintControl.SetRichText(cell.Properties.Hint.Replace('\t', ' ').Trim());
                        hintControl.ShowDialog();
                        return;
                    }

                    // Memo cells ("T") skip this check. For other types, a read-only report shows
                    // a message and stops, while a read-only cell, or a cell whose parent is
                    // read-only, stops silently.
                    if (cell != null && cell.CellType != "T")
                    {
                        string strRDonly = "";

                        B2StandardReport sr = B2StandardReport.GetItem(ReportId);
                        bool isReadOlny = false;
                        if (sr != null)
                            isReadOlny = sr.ReportPar.Readonly;

                        if (isReadOlny)
                            strRDonly = "Документ открыт только для чтения";
                        else
                            if (cell.IsReadOnly || cell.IsReadOnlyParent)
                            return;

                        if (!string.IsNullOrWhiteSpace(strRDonly))
                        {
                            XtraMessageBox.Show(strRDonly, "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                    }

                    // Разрешаем эдиторы, только если не ReadOnly ячейка. T - memo-эдитор. Он всегда редактируемый
                    if (cell != null && (!GridView.OptionsBehavior.ReadOnly || cell.CellType == "T"))
                    {
                        // GridViewOnShownEditor clears this flag once an editor is shown, and
                        // GridViewOnKeyDown reassigns it.
                        _mustShowEditor = true;
                    }
                }
                else if (info.HitTest == BandedGridHitTest.Column)
                {
                    // Any non-null column Tag is shown, even an empty one, while the band branch
                    // below also requires the Tag text to be non-empty.
                    if (info.Column.Tag != null)
                    {
                        var hintControl = new GridHintDialog(null);
                        hintControl.SetRichText(info.Column.Tag.ToString().Replace('\t', ' ').Trim());
                        hintControl.ShowDialog();
                        return;
                    }
                }
                else if (info.HitTest == BandedGridHitTest.Band && info.Band.Tag != null && !String.IsNullOrEmpty(info.Band.Tag.ToString()))
                {
                    var hintControl = new GridHintDialog(null);
                    hintControl.SetRichText(info.Band.Tag.ToString().Replace('\t', ' ').Trim());
                    hintControl.ShowDialog();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown to the user, not rethrown, so the grid keeps
                // running after a failed double click.
                var message = "Произошла неожиданная ошибка.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hands wheel scrolling to the parent LayoutControl when the grid has no vertical
        /// scrollbar, or is already at the edge in the wheel's direction. The grid is never
        /// redirected while _isGridContentScrolling is set or Ctrl is held.
        /// </summary>
        private void GridViewOnMouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The view's ScrollInfo is read through _fi, which gives the vertical scrollbar
                // state and position.
                var sv = (ScrollInfo)_fi.GetValue(GridView);
                if (_isGridContentScrolling)
                {
                    return;
                }

                if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    // Если вертикальная полоса скрола не видна или если мы прокрутили данные до верхней границы
                    // или до нижней границы в зависимости от направления скрола, то пусть прокручивается один Parent(LayoutControl)   
                    if (!sv.VScroll.Visible ||
                        (e.Delta > 0 && sv.VScrollPosition == 0) ||
                        (e.Delta < 0 && sv.VScrollPosition > 0 && sv.VScrollPosition >= (sv.VScroll.Maximum - sv.VScroll.LargeChange)))
                    {
                        // For example, Delta=+120 at VScrollPosition 0 lowers the layout's scroll
                        // position by 120, which scrolls it up. With Maximum 100 and LargeChange
                        // 20, a position of 80 counts as the bottom for a negative delta. Setting
                        // Handled stops the grid from also processing the wheel.
                        if (_uiControl.Parent is LayoutControl lay)
                        {
                            ((ILayoutControl)lay).Scroller.VScrollPos -= e.Delta;
                            ((DXMouseEventArgs)e).Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var message = "Произошла неожиданная ошибка.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GridViewOnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
        }

        /// <summary>
        /// Special dialogs open only when the editor appeared after a mouse click
        /// (_gridViewClickCount &gt; 0). Editors opened from the keyboard skip them, because
        /// GridViewOnKeyDown resets the count to zero. The focused cell is then made selected and
        /// _mustShowEditor is cleared every time.
        /// </summary>
        private void GridViewOnShownEditor(object sender, EventArgs e)
        {
            try
            {
                if (_gridViewClickCount > 0)
                {
                    if (GridView.ActiveEditor is DateEdit)
                    {
                        var dateEdit = GridView.ActiveEditor as DateEdit;
                        // Date editors open their drop-down calendar straight away.
                        dateEdit.ShowPopup();
                    }
                    else
                    {
                        var textEdit = GridView.ActiveEditor as TextEdit;
                        if (textEdit != null)
                        {
                            var r = GridView.GetDataRow(GridView.FocusedRowHandle);
                            var cells = _b2Control.DataSource.Rows[(string)r["Id"]].Columns.Where(c => c.Name == GridView.FocusedColumn.FieldName);
                            var cellsList = cells as IList<B2Cell> ?? cells.ToList();
                            if (cellsList.Any())
                            {
                                var cell = cellsList.FirstOrDefault();
                                // The first match wins, in this order: "SA"/"SL" address (SL
                                // passes true), "T" memo, "SP"/"SF" pattern, any type starting
                                // with "F" for a file, a report dictionary whose key (built by
                                // ReportCalculate.GetDictKey from DictionaryKey and cell.Key)
                                // exists for this report, then a database dictionary, then a
                                // database tree dictionary.
                                if (cell.CellType == "SA" || cell.CellType == "SL")
                                {
                                    ShowAddressDialog(cell, cell.CellType == "SL");
                                }
                                else if (cell.CellType == "T")
                                {
                                    ShowMemoDialog(cell);
                                }
                                else if ((cell.CellType == "SP") || (cell.CellType == "SF"))
                                {
                                    ShowPatternInputDialog(cell);
                                }
                                else if ((cell.CellType ?? "").StartsWith("F"))
                                {
                                    ShowFileDialog(cell);
                                }
                                else if (cell.DictProperties != null &&
                                         !String.IsNullOrWhiteSpace(cell.DictProperties.DictionaryKey) &&
                                         B2DictionaryContainer.Instance.IfExistDict(
                                             ReportCalculate.GetDictKey(cell.DictProperties.DictionaryKey,cell.Key), ReportId))
                                {
                                    ShowDictionaryDialog(cell, GridView.ActiveEditor, -1, -1);
                                }
                                else if (DbDictionary.IsDictionaryDb(cell.DictProperties.DictionaryKey))
                                {
                                    ShowDictionaryDbDialog(cell);
                                }
                                else if (DbDictionary.IsTreeDictionaryDb(cell.DictProperties.DictionaryKey))
                                {
                                    ShowDictionaryTree(cell);
                                }
                            }
                        }

                    }

                    
                    // Resetting the count means a later editor in the same cell, shown without a
                    // new click, does not reopen the dialog.
                    _gridViewClickCount = 0;
                }
                MakeFocusedCellSelected();
                _mustShowEditor = false;
            }
            catch (Exception ex)
            {
                var message = "Ошибка при редактировании или просмотре значения ячейки.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts the key code straight to a character, then lowercases it unless Shift is held.
        /// Caps Lock is not considered. For example, Keys.A (65) gives "a", or "A" with Shift. Keys
        /// whose code is not a letter give the character with that code value, not the symbol
        /// typed.
        /// </summary>
        private string KeyToString(KeyEventArgs e)
        {
            string keystr = "";
            keystr = ((char)e.KeyValue).ToString();

            if (!e.Shift)
            {
                keystr = keystr.ToLower();
            }
            else
            {
                keystr = keystr.ToUpper();
            }

            return keystr;

        }

        /// <summary>
        /// Checks run in a fixed order: the read-only gate, Delete, Ctrl+R, Ctrl+D, Down/Up at the
        /// grid edges, shortcut keys, then Enter and Ctrl+T. Unless a branch returns early, the end
        /// of the handler allows the editor for editable views and resets the click count.
        /// </summary>
        private void GridViewOnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // In a read-only view, every key outside the navigation/modifier list is
                // suppressed except Ctrl+F, Ctrl+P, F1, F3, F8 and F9. F6, F7 and Ctrl+S are
                // therefore blocked here, even though the shortcut branch below lists them. The
                // message appears only when the report itself is read-only; otherwise the key is
                // suppressed silently.
                if (GridView.OptionsBehavior.ReadOnly &&
                    e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Left &&
                    e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down &&
                    e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp && e.KeyCode != Keys.End &&
                    e.KeyCode != Keys.Home && e.KeyCode != Keys.CapsLock && e.KeyCode != Keys.ShiftKey &&
                    e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.PrintScreen &&
                    e.KeyCode != Keys.Pause && e.KeyCode != Keys.NumLock && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin)
                {
                    if (!(e.Control && e.KeyCode == Keys.F))
                    {
                        if (!(e.Control && e.KeyCode == Keys.P))
                        {
                            if (!(e.KeyCode == Keys.F3 || e.KeyCode == Keys.F1 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9))
                            {
                                e.SuppressKeyPress = true;
                                if (B2StandardReport.GetItem(ReportId).ReportPar.Readonly)
                                    XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }

                // Delete is not suppressed; the cell is cleared only when OnClearCellCanExecute
                // allows it.
                if (e.KeyCode == Keys.Delete)
                {
                    if (OnClearCellCanExecute())
                    {
                        OnClearCellCommand();
                    }
                }
                else if (e.Control && _b2Control.IsDynamic && e.KeyCode == Keys.R)
                {
                    // Rows are added only for dynamic controls, and the key is suppressed only
                    // when a row was actually added; the same holds for Ctrl+D below.
                    if (AddRowCanExecute())
                    {
                        OnAddRowCommand();
                        e.SuppressKeyPress = true;
                    }
                }
                // Удалить строку
                else if (e.Control && _b2Control.IsDynamic && e.KeyCode == Keys.D)
                {
                    if (DeleteRowCanExecute())
                    {
                        OnDeleteRowCommand();
                        e.SuppressKeyPress = true;
                    }
                }
                // Смещение фокуса вниз, если мы на последней строке
                else if (GridView.IsLastRow && e.KeyCode == Keys.Down)
                {
                    IB2Control editorControl = null;
                    // If there is no next editor control, nothing happens here and the grid
                    // processes Down itself.
                    if (B2ControlHelper.GetNextEditorControl(_b2Control, out editorControl))
                    {
                        B2ControlHelper.FocusUiControl(editorControl, GridView, true);
                        ChangeContainerScrollPosition();
                    }
                }
                // Смещение фокуса вверх, если мы на первой строке. Если новый сосед не будет активен, то мы останемся на
                // текущей строке, т.к. фокус свойство на строку, а не на ячейку
                else if (GridView.IsFirstRow && e.KeyCode == Keys.Up)
                {
                    IB2Control editorControl = null;
                    if (B2ControlHelper.GetPrevEditorControl(_b2Control, out editorControl))
                    {
                        B2ControlHelper.FocusUiControl(editorControl, GridView, false);
                        ChangeContainerScrollPosition();
                    }
                }
                // Шаблонный ввод
                else if ((e.Control && e.KeyCode == Keys.F) || (e.KeyCode == Keys.F3) || (e.KeyCode == Keys.F7) ||
                        (e.KeyCode == Keys.F8) || (e.KeyCode == Keys.F9) || (e.KeyCode == Keys.F1) || (e.KeyCode == Keys.F6) ||
                        (e.Control && e.KeyCode == Keys.S || (e.Control && e.KeyCode == Keys.P)))
                {
                    // Shortcut keys never reach the grid: they are always marked handled and
                    // suppressed. In a floating report part, they are also published with the
                    // report and part ids so event subscribers can act on them.
                    _mustShowEditor = false;
                    if(_reportPartBinding != null && _reportPartBinding.IsFloat)
                    {
                        EventAggregator agg = ServiceLocator.Current.GetInstance<EventAggregator>();

                        B2KeyDownInFloatDocEvent ev = agg.GetEvent<B2KeyDownInFloatDocEvent>();
                        ev.Publish(new B2KeyDownInFloatDocEventArgs() { Args = e, ReportId = this.ReportId, ReportPartId = this.ReportPartId });
                    }

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                else
                {
                    // Доступно только для B2Grid
                    // Если ячейка в режиме редактирования и мы нажимаем Enter, то делаем определенное задействие в методе
                    // SetNextCell
                    if (e.KeyCode == Keys.Return)
                    {
                        try
                        {
                            // A valid editor value moves on to the next cell using the local
                            // fill-direction and include-calculated settings. An invalid value
                            // sets _isFormatError and keeps focus. With no active editor, focus
                            // moves on directly. The return skips the final reset, so
                            // _mustShowEditor stays false.
                            if (GridView.ActiveEditor != null && GridView.ActiveEditor.DoValidate())
                            {
                                SetNextCell(LocalSettings.Instance.FillDataHorizontal, LocalSettings.Instance.FillDataIncludeCalculate);
                            }
                            else if (GridView.ActiveEditor != null)
                            {
                                _isFormatError = true;
                            }
                            else if (GridView.ActiveEditor == null)
                            {
                                SetNextCell(LocalSettings.Instance.FillDataHorizontal, LocalSettings.Instance.FillDataIncludeCalculate);
                            }
                            _mustShowEditor = false;
                            _gridViewClickCount = 0;
                            return;
                        }
                        catch (Exception)
                        {
                            // проверка корректности формата уже произошла в предыдущих эвентах
                        }
                    }
                    // Добавить таблицу при нажатии Ctrl+T
                    else if (e.Control && e.KeyCode == Keys.T && !_b2Control.IsReadOnly)
                    {
                        // Ctrl+T publishes a request to add a dynamic sheet for this report part,
                        // unless the control is read-only.
                        var agg = _eventAggregator.GetEvent<B2AddDynamicSheetEvent>();
                        agg.Publish(new B2AddDynamicSheetEventArgs() { ReportPartId = _b2Control.ReportPartId });                        
                    }
                }

                // Resetting the click count makes GridViewOnShownEditor treat the next editor as
                // opened from the keyboard, so no special dialog appears.
                _mustShowEditor = !GridView.OptionsBehavior.ReadOnly;
                _gridViewClickCount = 0;
            }
            catch (Exception ex)
            {
                var message = "Произошла неожиданная ошибка.";
                _logger.Error(ex, message);
                XtraMessageBox.Show(message + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Takes each cell's horizontal alignment from the B2 cell's Properties.Alignment. A row
        /// with no "Id" value, or a cell without properties, keeps the grid's default alignment.
        /// </summary>
        private void GridViewOnRowCellDefaultAlignment(object sender, RowCellAlignmentEventArgs args)
        {
            var id = _gridView.GetRowCellValue(args.RowHandle, "Id");
            if (id == null)
            {
                return;
            }

            B2Row editorCellRow = _b2Control.DataSource.Rows[id.ToString()];
            var name = args.Column.FieldName;
            var cellEditor = editorCellRow[name];
            if (cellEditor?.Properties != null)
                args.HorzAlignment = cellEditor.Properties.Alignment.ConvertHorizontalAlignment();
        }

        /// <summary>
        /// Returns the index of the visible cell with the most characters per pixel of width, which
        /// is the cell most likely to wrap, or -1 if no cell is visible. Text length is divided by
        /// the column width, less 16 px when a hint is present. For example, 30 chars in 150 px
        /// gives 0.2, which beats 40 chars in 400 px at 0.1. Editable cells with an editor type
        /// count as empty text.
        /// </summary>
        private int GetLongestColumnInRow(B2Row row)
        {
            double longestLen = -1;
            int longestIdx = -1;
            int i = 0;
            while (i < row.Columns.Count)
            {
                if (!_b2Control.Columns[i].Visible)
                {
                    ++i;
                    continue;
                }
                // True only when the row has a merge range covering more than one index and i lies
                // inside it. The range is then measured as one cell with the summed column widths,
                // and i jumps past its end.
                var rangeFlag = !(row.StartCellMergeIndex == row.EndCellMergeIndex)
                                && (i >= row.StartCellMergeIndex)
                                && (i <= row.EndCellMergeIndex);
                // Editable cells that have an editor get empty text, so their ratio is 0 and they
                // lose to any cell containing text.
                string colValue = !row.Columns[i].IsReadOnly && row.Columns[i].Properties != null && row.Columns[i].Properties.EditorTypeEnum != CellEditorTypeEnum.None
                            ? string.Empty
                            : row.Columns[i].Value ?? string.Empty;
                double currentLen = 1;
                bool hintPresence = false;
                if (rangeFlag)
                {
                    double rangeLen = 0.0d;
                    for (int j = row.StartCellMergeIndex; j <= row.EndCellMergeIndex; j++)
                    {
                        rangeLen += _gridView.Columns[j].Width;
                        if (!hintPresence && row.Columns[i].Properties != null && !String.IsNullOrEmpty(row.Columns[i].Properties.Hint))
                        {
                            hintPresence = true;
                        }
                    }
                    currentLen = (double)(colValue).Length / (rangeLen - (hintPresence ? 16 : 0));
                }
                else
                {
                    if (row.Columns[i].Properties != null && !String.IsNullOrEmpty(row.Columns[i].Properties.Hint))
                    {
                        hintPresence = true;
                    }
                    currentLen = (double)(colValue).Length / (double)((_gridView.Columns[i]).Width - (hintPresence ? 16 : 0));
                }
                // The strict comparison keeps the earliest cell on ties. Any visible cell replaces
                // the initial -1, even one with a ratio of 0.
                if (longestLen < currentLen)
                {
                    longestLen = currentLen;
                    longestIdx = i;
                }

                if (rangeFlag)
                {
                    i = row.EndCellMergeIndex + 1;
                }
                else
                {
                    ++i;
                }
            }

            return longestIdx;
        }

        /// <summary>
        /// Estimates how many lines the text of cell longestIdx needs when word-wrapped, using
        /// pixel widths measured with the grid's row font. The result starts at 1. A merged range
        /// is measured as one cell with the summed width of its columns.
        /// </summary>
        private int CustomCalculateRowCountInCell(B2Row row, int longestIdx)
        {
            Graphics currentGraphics = _gridView.GetViewInfo().GInfo.Graphics;
            // The width of one space, converted to an int, is added after every word that contains
            // no newline.
            int spaceWigth = Convert.ToInt32(currentGraphics.MeasureString(" ", _gridView.Appearance.Row.Font).Width);
            string colValue = !row.Columns[longestIdx].IsReadOnly && row.Columns[longestIdx].Properties != null && row.Columns[longestIdx].Properties.EditorTypeEnum != CellEditorTypeEnum.None
                            ? string.Empty
                            : row.Columns[longestIdx].Value ?? string.Empty;

            // Text is split on spaces first. A piece may still contain newlines, which the loop
            // below handles separately.
            var tmpText = colValue.Split(' ');
            var tmpWords = tmpText.Select(w => new { str = w, len = TextUtils.GetStringSize(currentGraphics, w, _gridView.Appearance.Row.Font).Width}).ToArray();

            var rowCount = 1;
            bool rangeFlag = !(row.StartCellMergeIndex == row.EndCellMergeIndex)
                             && (longestIdx >= row.StartCellMergeIndex)
                             && (longestIdx <= row.EndCellMergeIndex);

            int columnWidthInPixels = 0;
            bool hintPresence = false;
            if (rangeFlag)
            {
                for (int j = row.StartCellMergeIndex; j <= row.EndCellMergeIndex; j++)
                {
                    columnWidthInPixels += _gridView.Columns[j].Width;
                    if (!hintPresence && row.Columns[j].Properties != null && !String.IsNullOrEmpty(row.Columns[j].Properties.Hint))
                    {
                        hintPresence = true;
                    }
                }
                columnWidthInPixels -= hintPresence ? 16 : 0;
            }
            else
            {
                if (row.Columns[longestIdx].Properties != null && !String.IsNullOrEmpty(row.Columns[longestIdx].Properties.Hint))
                {
                    hintPresence = true;
                }
                columnWidthInPixels = _gridView.Columns[longestIdx].Width - (hintPresence ? 16 : 0);
            }
            // 4 px is taken off for padding. For example, a 120 px column with a hint becomes 104,
            // then 100.
            int columnWidthTranslatedToSpaceSum = columnWidthInPixels - 4;
            int curStringSpaceSum = 0;
            foreach (var strObj in tmpWords)
            {
                var phrases = strObj.str.Split('\n');
                                
                var words = phrases.Select(w => new { str = w, len = TextUtils.GetStringSize(currentGraphics, w, _gridView.Appearance.Row.Font).Width}).ToArray();
                // A piece containing '\n' starts a new line at each newline and resets the running
                // width there; running past the limit adds a line without resetting the width. A
                // plain word adds its width plus a space, and reaching the limit adds a line and
                // restarts the sum with that word. For example, with limit 100 and space 4, words
                // of 40, 40 and 30 give sums 44, 88, then 122 ≥ 100, so rowCount becomes 2 and the
                // sum becomes 34.
                if(words.Count() > 1)
                {
                    for (int i = 0; i < words.Length; i++ )
                    {
                        curStringSpaceSum += words[i].len;
                        if (curStringSpaceSum > columnWidthTranslatedToSpaceSum)
                        {
                            ++rowCount;
                        }
                        if(i < words.Length -1)
                        {
                            ++rowCount;
                            curStringSpaceSum = 0;
                        }
                    }
                } else
                {
                    curStringSpaceSum += strObj.len + spaceWigth;
                    if (curStringSpaceSum >= columnWidthTranslatedToSpaceSum)
                    {
                        ++rowCount;
                        curStringSpaceSum = strObj.len + spaceWigth;
                    }
                }                
            }

            return rowCount;
        }
    }
}
