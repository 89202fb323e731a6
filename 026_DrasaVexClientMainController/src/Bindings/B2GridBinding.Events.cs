/*
 * Wires a DevExpress banded grid view and its host control to the handlers of this binding, and
 * removes them again on teardown. SubscribeToEvents attaches every grid, tooltip and control
 * handler. UnsubscribeFromEvents detaches each one of them, and Dispose calls it after committing
 * any open editor. A right-click on a data row builds a context menu whose items depend on the
 * matching CanExecute checks. Mouse moves over cells holding http or https text swap the cursor to
 * a hand, keeping the previous cursor in shared fields so it can be restored. ClearRows shrinks
 * the rows of a dynamic control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Public Methods

        /// <summary>
        /// Does nothing unless the control is dynamic. It visits every live row (not deleted, with
        /// a dynamic row group) and counts the live rows that share its row template. A row whose
        /// template has more than one live row is deleted on its own, one row at a time without the
        /// final flag. A row that is the only live row of its template is cleared instead, so the
        /// template keeps one empty row. The count is taken again on each pass rather than once. A
        /// count of zero matches neither branch and the row is left alone.
        /// </summary>
        public void ClearRows()
        {
            if (_b2Control.IsDynamic)
            {
                // ClearRow receives this list by ref and may add to it as each row is cleared. The
                // list is shared across all rows in this call.
                var formulas = new List<B2Formula>();
			    foreach (var gr in _b2Control.DataSource.Rows.Where(r=> r.Value.DynamicRowGroup != null && !r.Value.IsDeleted))
			    {
                    int n = _b2Control.DataSource.Rows.Count(r => r.Value.DynamicRowGroup != null && !r.Value.IsDeleted && r.Value.DynamicRowGroup.RowTemplate == gr.Value.DynamicRowGroup.RowTemplate);
                    if (n > 1)
                    {
                        DeleteRows(gr.Value.DynamicRowGroup.RowTemplate, gr.Value.RowNumber, 1, false);
                    }
                    else if (n == 1)
                    {
                        ClearRow(gr.Value, ref formulas);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches each handler exactly once per call, so a second call without
        /// UnsubscribeFromEvents in between would make every handler fire twice.
        /// </summary>
        public void SubscribeToEvents()
        {
            GridView.RowCellStyle += GridViewOnRowCellStyle;
            GridView.CustomRowCellEdit += GridViewOnCustomRowCellEdit;
            GridView.CustomRowCellEditForEditing += GridViewOnCustomRowCellEditForEditing;
            GridView.CustomUnboundColumnData += GridViewOnCustomUnboundColumnData;
            GridView.ShowingEditor += GridViewOnShowingEditor;
            GridView.HiddenEditor += GridViewOnHiddenEditor;
            GridView.CalcRowHeight += GridViewOnCalcRowHeight;
            GridView.CellValueChanged += GridViewCellChange;
            GridView.RowCellDefaultAlignment += GridViewOnRowCellDefaultAlignment;
            GridView.KeyDown += GridViewOnKeyDown;
            GridView.LostFocus += GridViewOnLostFocus;
            GridView.ShownEditor += GridViewOnShownEditor;
            GridView.CellMerge += GridViewCellMerge;
            GridView.PopupMenuShowing += GridViewOnPopupMenuShowing;
            GridView.MouseWheel += GridViewOnMouseWheel;
            GridView.DoubleClick += GridViewOnDoubleClick;
            GridView.MouseDown += GridViewOnMouseDown;
            GridView.MouseUp += GridViewOnMouseUp;
            GridView.FocusedColumnChanged += GridViewOnFocusedColumnChanged;
            GridView.FocusedRowChanged += GridViewOnFocusedRowChanged;
            GridView.SelectionChanged += GridViewOnSelectionChanged;
            GridView.LeftCoordChanged += GridViewOnLeftCoordChanged;

            GridView.CustomDrawCell += GridViewOnCustomDrawCell;
            GridView.CustomDrawBandHeader += GridViewOnCustomDrawBandHeader;
            GridView.ColumnWidthChanged += GridViewOnColumnWidthChangedHeader;
            GridView.BandWidthChanged += GridViewOnBandWidthChangedHeader;
            GridView.CustomDrawColumnHeader += GridViewOnCustomDrawColumnHeader;
            GridView.KeyPress += GridViewOnKeyPress;
            GridView.MouseMove += GridViewOnMouseMove;
            // Supplies tooltip content to TtCont, which the grid control is then set to use.
            TtCont.GetActiveObjectInfo += TtGetActiveObjectInfo;

            _uiControl.ProcessGridKey += GridControl1OnProcessGridKey;
            _uiControl.ToolTipController = TtCont;
            // Row-count and paint handlers are needed only for auto-height controls.
            // UnsubscribeFromEvents removes them under the same AutoHeight condition.
            if (_b2Control.AutoHeight)
            {
                GridView.RowCountChanged += GridViewOnRowCountChanged;
                _uiControl.Paint += UiControlOnPaint;
            }
            _uiControl.GotFocus += UiControlOnGotFocus;
            _uiControl.LostFocus += UiControlOnLostFocus;
        }

        #endregion

		/// <summary>
		/// Only the right button builds a menu, and wizard mode shows none. Items are added only
		/// for a row cell or empty-row hit within the row's data bounds on a non-negative (data)
		/// row handle. Each item appears only when its CanExecute check passes. If no item
		/// qualifies the menu is not shown.
		/// </summary>
		private void GridViewOnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    if (IsWizard) return;
                    var Menu = sender as DevExpress.XtraGrid.Views.Grid.GridView;
					// Focuses the view first so that the commands run against this view's focused
					// row and selection.
					if(Menu != null && !Menu.IsFocusedView) { Menu.Focus(); }

                    GridViewMenu gv = null;
                    var hitInfo = Menu.CalcHitInfo(new Point(e.X, e.Y));
                    gv = new GridViewMenu(Menu);

                    if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell || hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
                    {
                        // Rejects clicks to the right of the row's data area. For example, with
                        // DataBounds at X 20 and width 300, a click at X 330 gets no row commands.
                        if (hitInfo.RowInfo == null || e.X <= hitInfo.RowInfo.DataBounds.X + hitInfo.RowInfo.DataBounds.Width || hitInfo.RowInfo == null)
                        {
                            if (hitInfo.RowHandle >= 0)
                            {
                                // Float parts other than dynamic report parts show the shortcut
                                // text inside the caption. The Shortcut property is set on the
                                // items either way.
                                var isFloat = _reportPartBinding.IsFloat && !(_reportPartBinding is B2DynamicReportPartBinding);
                                if (AddRowCanExecute())
                                {
                                    var capt = isFloat ? "Добавить строку      Ctrl+R" : "Добавить строку";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnAddRowCommand(), Resources.Add_16x16) { Shortcut = System.Windows.Forms.Shortcut.CtrlR });
                                }

                                if (AddRowsCanExecute())
                                {
                                    var capt = "Добавить несколько строк ";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnAddRowsCommand(), Resources.Add_16x16));
                                }

                                if (InsertRowCanExecute())
                                {
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Вставить строку", (o, args) => OnInsertRowCommand(), Resources.Insert_16x16));
                                }

                                if (InsertRowsCanExecute())
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Вставить несколько строк", (o, args) => OnInsertRowsCommand(), Resources.Insert_16x16));

                                if (DeleteRowCanExecute())
                                {
                                    // The caption switches between the singular and plural wording
                                    // according to how many rows are selected, exactly one versus
                                    // any other count.
                                    var gvs = GridView.SelectedRowsCount == 1 ? "строку" : "строки";
                                    var capt = isFloat ? "Удалить " + gvs + "         Ctrl+D" : "Удалить " + gvs;
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnDeleteRowCommand(), Resources.Remove_16x16) { Shortcut = System.Windows.Forms.Shortcut.CtrlD });
                                }

                                bool copyIsAdded = false;
                                if (CopyToClipboardCanExecute())
                                {
                                    var capt = isFloat ? "Копировать               Ctrl+C" : "Копировать";
                                    // Copy starts a new group only when items precede it. Paste
                                    // starts a group only when Copy was not added, so the two
                                    // share one group when both are present.
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnCopyToClipboard(), Resources.ReportPartGroup) { BeginGroup = gv.Items.Any(), Shortcut = System.Windows.Forms.Shortcut.CtrlC });
                                    copyIsAdded = true;
                                }

                                if (PasteFromClipboardCanExecute())
                                {
                                    var capt = isFloat ? "Вставить                     Ctrl+V" : "Вставить";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnPasteFromClipboard(), Resources.Paste_16x16) { BeginGroup = !copyIsAdded, Shortcut = System.Windows.Forms.Shortcut.CtrlV });
                                }

                                // The print item always opens its own group, separating it from
                                // the clipboard items.
                                if (OnPrintRowCanExecute()) gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Печать выбранной строки", (o, args) => OnPrintRowCommand(), Resources.PrintTitles_16x16) { BeginGroup = true });

                                if (OnClearCellCanExecute())
                                {
                                    var capt = isFloat ? "Очистить                     Delete" : "Очистить";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnClearCellCommand(), DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/clear_16x16.png")) { Shortcut = System.Windows.Forms.Shortcut.Del });
                                }

                                if (MarkManualChangeCanExecute())
                                {
                                    var capt = "Установить признак ручного ввода";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => OnMarkManualChange(), DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png")));
                                }

                                if (TurnRow.CanExecute())
                                {
                                    var capt = isFloat ? "Открыть строку в окне                     Ctrl+O" : "Открыть строку в окне";
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(capt, (o, args) => TurnRow.Execute(), DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png")) { BeginGroup = true, Shortcut = System.Windows.Forms.Shortcut.CtrlO });

                                }

                                // This calculation-view item exists only when the local context is
                                // in debug mode.
                                if (B2LocalContext.IsDebug)
                                    gv.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Показать расчет", (o, args) => OnShowCalcCell()));

                            }
                        }
                    }
                    if (gv.Items.Any())
                        gv.Show(hitInfo.HitPoint);
                }
                catch (Exception ex)
                {
                    // Any failure while building or showing the menu is logged and reported in a
                    // message box rather than propagated out of the mouse event.
                    _logger.Error(ex, "Произошла неожиданная ошибка.");
                    XtraMessageBox.Show("Произошла неожиданная ошибка." + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

		/// <summary>
		/// Hit-tests the current cursor position, converted to grid client coordinates, rather than
		/// the event arguments. A hand cursor marks cells whose text starts with "http:" or
		/// "https:". _isLink records that the hand is active, and _prev holds the cursor it
		/// replaced.
		/// </summary>
		private void GridViewOnMouseMove(object sender, MouseEventArgs e)
        {
            var view = (BandedGridView) sender;
            var pnt = view.GridControl.PointToClient(Control.MousePosition);
            var hInfo = view.CalcHitInfo(pnt);

            if (hInfo.InRowCell)
            {
                var val = view.GetRowCellValue(hInfo.RowHandle, hInfo.Column);

                if (val != null)
                {
                    if (val.ToString().StartsWith("http:") || val.ToString().StartsWith("https:"))
                    {
                        // The cursor is saved and swapped only on entering a link cell, so moving
                        // within link cells does not overwrite _prev with the hand cursor.
                        if (!_isLink)
                        {
                            _isLink = true;
                            _prev = view.GridControl.Cursor;	
                            view.GridControl.Cursor = Cursors.Hand;
                        }
                        return;
                    }
                }
                // Reached for a non-link cell or a null value. Leaving a link cell for an ordinary
                // cell restores the saved cursor.
                if (_isLink)
                {
                    _isLink = false;
                    view.GridControl.Cursor = _prev;
                }
            }
            else
            {
                // Leaving cells entirely, for example onto a header, also restores the saved
                // cursor if a link had set the hand.
                if(_isLink)
                {
                    _isLink = false;
                    view.GridControl.Cursor = _prev;
                }
            }
        }


		/// <summary>
		/// Appends every typed character to _lastKey. Nothing in this handler resets it.
		/// </summary>
		private void GridViewOnKeyPress(object sender, KeyPressEventArgs e)
		{
			_lastKey = _lastKey + e.KeyChar;
		}

		/// <summary>
		/// Forces a full repaint of the view whenever its horizontal scroll position changes.
		/// </summary>
		private void GridViewOnLeftCoordChanged(object sender, EventArgs eventArgs)
		{
			GridView.Invalidate();
		}

        /// <summary>
        /// Mirrors SubscribeToEvents.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            GridView.RowCellStyle -= GridViewOnRowCellStyle;
            GridView.CustomRowCellEdit -= GridViewOnCustomRowCellEdit;
            GridView.CustomRowCellEditForEditing -= GridViewOnCustomRowCellEditForEditing;
            GridView.CustomUnboundColumnData -= GridViewOnCustomUnboundColumnData;
            GridView.CalcRowHeight -= GridViewOnCalcRowHeight;
            GridView.CellValueChanged -= GridViewCellChange;
            GridView.RowCellDefaultAlignment -= GridViewOnRowCellDefaultAlignment;
            GridView.KeyDown -= GridViewOnKeyDown;
            GridView.LostFocus -= GridViewOnLostFocus;
            GridView.ShownEditor -= GridViewOnShownEditor;
             GridView.ShowingEditor -= GridViewOnShowingEditor;
            GridView.HiddenEditor -= GridViewOnHiddenEditor;
            GridView.CellMerge -= GridViewCellMerge;
            GridView.PopupMenuShowing -= GridViewOnPopupMenuShowing;
            GridView.MouseWheel -= GridViewOnMouseWheel;
            GridView.DoubleClick -= GridViewOnDoubleClick;
            GridView.MouseDown -= GridViewOnMouseDown;
            GridView.MouseUp -= GridViewOnMouseUp;
            GridView.FocusedColumnChanged -= GridViewOnFocusedColumnChanged;
            GridView.FocusedRowChanged -= GridViewOnFocusedRowChanged;
            GridView.SelectionChanged-= GridViewOnSelectionChanged;
            GridView.LeftCoordChanged -= GridViewOnLeftCoordChanged;
            GridView.CustomDrawBandHeader -= GridViewOnCustomDrawBandHeader;
            GridView.ColumnWidthChanged -= GridViewOnColumnWidthChangedHeader;
            GridView.BandWidthChanged -= GridViewOnBandWidthChangedHeader;
            GridView.CustomDrawColumnHeader -= GridViewOnCustomDrawColumnHeader;
            GridView.KeyPress -= GridViewOnKeyPress;
            GridView.MouseMove -= GridViewOnMouseMove;
            TtCont.GetActiveObjectInfo -= TtGetActiveObjectInfo;
            _uiControl.ProcessGridKey -= GridControl1OnProcessGridKey;
            // Reads AutoHeight again here, so it must still match its value at subscription time
            // for these two handlers to be removed.
            if (_b2Control.AutoHeight)
            {
                GridView.RowCountChanged -= GridViewOnRowCountChanged;
                _uiControl.Paint -= UiControlOnPaint;
            }
            _uiControl.GotFocus -= UiControlOnGotFocus;
            _uiControl.LostFocus -= UiControlOnLostFocus;
            GridView.CustomDrawCell -= GridViewOnCustomDrawCell;
        }

        /// <summary>
        /// Commits the active in-place editor first, while CellValueChanged and the other handlers
        /// are still attached. After that it detaches handlers, unregisters commands and clipboard
        /// commands, and releases the merge helper. IsDisposed is set last.
        /// </summary>
        public void Dispose()
        {
            if (GridView != null)
            {
				GridView.PostEditor();
            }
            UnsubscribeFromEvents();
            UnregisterCommand();
            UnregisterClipboardCommands();
            // The helper is set to null after disposing, so a repeated Dispose skips it instead of
            // disposing it twice.
            if (CellMergeHelper!=null)
            {
                CellMergeHelper.Dispose();
                CellMergeHelper = null;
            }
			IsDisposed = true;
        }
    }
}
