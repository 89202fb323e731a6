/*
 * Customises drawing and in-cell editing for a DevExpress banded grid that shows a B2 report. The
 * custom cell draw paints the focused cell itself and frames it in black, but only while the grid
 * has focus. The header draw handlers leave the BehindColumn area unpainted and let bands with
 * their own back colour be coloured. The width-change handlers write new column and band widths
 * into the report model. CustomRowCellEdit finds the B2Cell behind a grid cell through the row's
 * "Id" value, can re-derive its type from a type formula, and builds a fresh repository item for
 * its editor type. ShowingEditor lets an editor open only when _mustShowEditor is set; closing an
 * editor or moving to another column clears that flag again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper;
using DrasaVex.Client.Main.Controller.InteractionServices;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Private methods
        /// <summary>
        /// Only the focused cell of a focused grid is custom-drawn; every other cell returns early
        /// and keeps the grid's default painting.
        /// </summary>
        private void GridViewOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!GridView.GridControl.Focused ||
                    e.RowHandle != GridView.FocusedRowHandle ||
                    e.Column != GridView.FocusedColumn)
            {
                return;
            }
            // Cells merged in either direction keep default drawing, so the frame below is only
            // ever drawn around a single unmerged cell.
            bool isVertMerged = CellMergeHelper.IsHMergedCell(e.RowHandle, e.Column) || CellMergeHelper.IsVertMergedCell(e.RowHandle, e.Column);
            if (isVertMerged)
            {
                return;
            }
            // Background is filled first because Handled is set at the end, which suppresses the
            // grid's own painting; this method must then draw everything itself.
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            GridCellInfo cellInfo = e.Cell as GridCellInfo;
            if (cellInfo != null)
            {
                // The editor's content is drawn at the cell value rectangle; if e.Cell is not a
                // GridCellInfo, only the background and the frame appear.
                GridView.GridControl.EditorHelper.DrawCellEdit(new GridViewDrawArgs(e.Cache, GridView.GetViewInfo() as GridViewInfo, e.Bounds), cellInfo.Editor, cellInfo.ViewInfo, e.Appearance, cellInfo.CellValueRect.Location);
            }
            // Four 2-pixel black bars form a frame one pixel outside the bounds. For bounds X=10,
            // Y=20, W=100, H=18: top (9,19,102,2), right (109,19,2,20), bottom (9,37,102,2), left
            // (9,19,2,20).
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, e.Bounds.Width + 2, 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.Right - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Width + 2, 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));
            e.Handled = true;

        }

        /// <summary>
        /// Clearing the flag means the next ShowingEditor cancels until something sets
        /// _mustShowEditor again.
        /// </summary>
        private void GridViewOnHiddenEditor(object sender, EventArgs eventArgs)
        {
            _mustShowEditor = false;
        }

        private void GridViewOnCustomDrawBandHeader(object sender, BandHeaderCustomDrawEventArgs e)
        {
            // The BehindColumn header area is marked handled without drawing anything, so it stays
            // unpainted.
            if (e.Info.Type == GridColumnInfoType.BehindColumn)
            {
                e.Handled = true;
                return;
            }

            if (e.Band == null)
            {
                return;
            }
            // Coloring is enabled only for bands with an explicit back colour; other bands keep
            // the painter's default look.
            if (e.Band.AppearanceHeader.BackColor != Color.Empty)
            {
                e.Info.AllowColoring = true;
            }
        }

        private void GridViewOnCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Info.Type == GridColumnInfoType.BehindColumn)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Column widths are stored in the report by FieldName and cast to short. The casts require
        /// the report binding's control to be a B2Report and this control a B2Grid.
        /// </summary>
        private void GridViewOnColumnWidthChangedHeader(object sender, ColumnEventArgs e)
        {
            ((B2Report)_reportBinding.B2Control).SetWidth((B2Grid)B2Control, e.Column.FieldName, (short)e.Column.Width);
            UpdateLayoutItemWidth();
        }

        /// <summary>
        /// Bands are stored by Name rather than by FieldName, through the same SetWidth call as
        /// columns.
        /// </summary>
        private void GridViewOnBandWidthChangedHeader(object sender, BandEventArgs e)
        {
            ((B2Report)_reportBinding.B2Control).SetWidth((B2Grid)B2Control, e.Band.Name, (short)e.Band.Width);
            UpdateLayoutItemWidth();
        }
        
        /// <summary>
        /// Builds a repository item for the cell being edited. Any exception is logged and shown in
        /// a message box, and the grid then keeps its default editor.
        /// </summary>
        private void GridViewOnCustomRowCellEditForEditing(object o, CustomRowCellEditEventArgs args)
        {
            try
            {
                // Negative row handles are not data rows, so they get the default editor.
                if (args.RowHandle < 0)
                {
                    return;
                }
                object id = _gridView.GetRowCellValue(args.RowHandle, "Id");
                if (id == null)
                {
                    return;
                }
                // The grid's "Id" value, as a string, is the key into the report data source's
                // rows; the field name then selects the B2Cell.
                B2Row row = _b2Control.DataSource.Rows[id.ToString()];
                var fieldName = args.Column.FieldName;
                var cell = row[fieldName];
                // When a type formula is present, it is evaluated on every editor request. Its
                // result is stored in CellType and mapped, upper-cased, to a value type, an editor
                // type and sometimes a background colour.
                if (!string.IsNullOrWhiteSpace(cell.Properties.TypeFormula))
                {
                    var result = ReportCalculate.GetCellType(cell.Properties.TypeFormula, cell.Key);
                    cell.CellType = result;
                    // A null formula result falls into default: the cell becomes a string with the
                    // Readonly colour.
                    switch (result?.ToUpper())
                    {
                        case "K":
                        case "C":
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.String;
                            cell.Properties.Type = CellTypeEnum.String;
                            cell.BColor = B2Color.Dictionary;
                            break;
                        case "S":
                            cell.Properties.Type = CellTypeEnum.String;
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.Memo;
                            break;
                        case "D":
                            cell.Properties.Type = CellTypeEnum.Date;
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.DateTime;
                            break;
                        // "M" changes only the value type; the editor type the cell already had is
                        // kept.
                        case "M":
                            cell.Properties.Type = CellTypeEnum.Double;
                            break;
                        case "N":
                            cell.Properties.Type = CellTypeEnum.Double;
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.Numeric;
                            break;
                        // These codes become plain string cells with the Dialog colour. The String
                        // editor branch below then turns SA/SL, SP/SF and T into read-only dialog
                        // launchers. Those later checks compare CellType exactly, so they match
                        // only the upper-case form.
                        case "SA":
                        case "SL":
                        case "SP":
                        case "T":
                        case "TX":
                        case "SF":
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.String;
                            cell.Properties.Type = CellTypeEnum.String;
                            cell.BColor = B2Color.Dialog;
                            break;
                        case "F*":
                        case "F":
                        case "F#":
                        case "FR":
                            cell.Properties.Type = CellTypeEnum.String;
                            cell.Properties.EditorTypeEnum = CellEditorTypeEnum.String;
                            break;
                        default:
                            cell.Properties.Type = CellTypeEnum.String;
                            cell.BColor = B2Color.Readonly;
                            break;
                    }
                }
                if (cell != null && cell.Properties != null)
                {
                    // The editor type, possibly just rewritten above, chooses the repository item.
                    // A new item is created on each request, so its handlers capture this cell and
                    // row.
                    switch (cell.Properties.EditorTypeEnum)
                    {
                        case CellEditorTypeEnum.Spin:
                        {
                            var spinEdit = new RepositoryItemSpinEdit();
                            AssignContextImage(spinEdit, cell);
                            // A regular-expression mask takes precedence; the simple FormatMask
                            // applies only when RegExMask is empty.
                            if (!string.IsNullOrEmpty(cell.Properties.RegExMask))
                            {
                                spinEdit.Mask.MaskType = MaskType.RegEx;
                                spinEdit.EditMask = cell.Properties.RegExMask;
                            }
                            else if (!string.IsNullOrEmpty(cell.Properties.FormatMask))
                            {
                                spinEdit.Mask.MaskType = MaskType.Simple;
                                spinEdit.Mask.EditMask = cell.Properties.FormatMask;
                            }
                            args.RepositoryItem = spinEdit;
                        }
                        break;
                        case CellEditorTypeEnum.Combobox:
                        {
                            var comboBox = new RepositoryItemComboBox();
                            AssignContextImage(comboBox, cell);
                            if (!string.IsNullOrEmpty(cell.Properties.RegExMask))
                            {
                                comboBox.Mask.MaskType = MaskType.RegEx;
                                comboBox.Mask.EditMask = cell.Properties.RegExMask;
                            }
                            else if (!string.IsNullOrEmpty(cell.Properties.FormatMask))
                            {
                                comboBox.Mask.MaskType = MaskType.Simple;
                                comboBox.Mask.EditMask = cell.Properties.FormatMask;
                            }
                            args.RepositoryItem = comboBox;
                        }
                        break;
                        // String and Calc share one text editor. The context image sits Near for
                        // left-aligned cells and Far otherwise.
                        case CellEditorTypeEnum.String:
                        case CellEditorTypeEnum.Calc:
                        var text = new RepositoryItemTextEdit();
                        text.Appearance.TextOptions.HAlignment = cell.Properties.Alignment.ConvertHorizontalAlignment();
                        text.ContextImageAlignment = cell.Properties.Alignment == CellAlignmentEnum.Left ? ContextImageAlignment.Near : ContextImageAlignment.Far;
                        // The branches below are tried in order and only the first match applies.
                        // Each one makes the editor read-only, so the value can change only
                        // through the dialog or selector that opens on double-click or Enter.
                        if (cell.CellType == "SA" || cell.CellType == "SL")
                        {
                            text.ReadOnly = true;
                            // Lgota receives the editor's parent control, or null when the sender
                            // is not a TextEdit.
                            text.DoubleClick += (sender, e) => Lgota((sender as TextEdit)?.Parent, cell);
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter)
                                    return;
                                Lgota((sender as TextEdit)?.Parent, cell);
                            };
                        }
                        else if (cell.CellType == "T")
                        {
                            text.ReadOnly = true;
                            text.DoubleClick += (sender, e) =>DialogWindows(cell);
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter)
                                    return;
                                DialogWindows(cell);
                            };
                        }
                        else if (cell.CellType == "SP" || cell.CellType == "SF")
                        {
                            text.ReadOnly = true;
                            text.DoubleClick += (sender, e) => B2DictionaryWindows(cell);
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter)
                                    return;
                                B2DictionaryWindows(cell);
                            };
                        }
                        else if (cell.DictProperties != null && !string.IsNullOrWhiteSpace(cell.DictProperties.DictionaryKey) && B2DictionaryContainer.Instance.IfExistDict(ReportCalculate.GetDictKey(cell.DictProperties.DictionaryKey, cell.Key), ReportId))
                        {
                            text.Appearance.BackColor = cell.BColor;
                            text.Appearance.ForeColor = cell.Properties.FColor;
                            text.ReadOnly = true;
                            text.DoubleClick += (sender, e) => SelectFromDictionary(cell);
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter)
                                    return;
                                SelectFromDictionary(cell);
                            };
                        }
                        else if (InteractionServices.SelectFromBDDictionary.DbDictionary.IsDictionaryDb(cell.DictProperties.DictionaryKey))
                        {
                            text.DoubleClick += (sender, e) => SelectFromBDDictionary(cell);
                            text.ReadOnly = true;
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter) return;
                                SelectFromBDDictionary(cell);
                            };
                                
                        }
                        else if (InteractionServices.SelectFromBDDictionary.DbDictionary.IsTreeDictionaryDb(cell.DictProperties.DictionaryKey))
                        {
                            text.DoubleClick += (sender, e) => SelectTreeFromBDDictionary(cell);
                            text.ReadOnly = true;
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter) return;
                                SelectTreeFromBDDictionary(cell);
                            };

                        }
                        else if ((cell.CellType ?? "").StartsWith("F"))
                        {
                            text.ReadOnly = true;
                            text.DoubleClick += (sender, e) => OpenFormula(cell, KeyFromRow(row));
                            text.KeyDown += (sender, e) =>
                            {
                                if (e.KeyCode != Keys.Enter)
                                    return;
                                OpenFormula(cell, KeyFromRow(row));
                            };
                        }
                        AssignContextImage(text, cell);
                        args.RepositoryItem = text;
                        break;
                        // MinValue serves as the null date and shows as empty text. The dropdown
                        // opens only on double-click.
                        case CellEditorTypeEnum.DateTime:
                        var date = new RepositoryItemDateEdit();
                        date.NullDate = DateTime.MinValue;
                        date.NullText = string.Empty;
                        date.ShowDropDown = ShowDropDown.DoubleClick;
                        date.ShowToday = false;
                        date.Appearance.TextOptions.HAlignment = cell.Properties.Alignment.ConvertHorizontalAlignment();
                        date.ContextImageAlignment = cell.Properties.Alignment == CellAlignmentEnum.Left ? ContextImageAlignment.Near : ContextImageAlignment.Far;
                        AssignContextImage(date, cell);
                        date.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
                        // Display text is produced by parsing the value's string with the client
                        // culture. MinValue shows no text; any other date shows as a short date in
                        // the current culture.
                        date.CustomDisplayText += (sender, e) =>
                        {
                            if (e.Value == null || e.Value == DBNull.Value)
                            {
                                return;
                            }
                            var value = e.Value.ToString();
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                return;
                            }
                            var dateTime = DateTime.Parse(value, B2Culture.ClientCulture);
                            if (dateTime == DateTime.MinValue)
                            {
                                e.DisplayText = null;
                                return;
                            }
                            e.DisplayText = dateTime.ToShortDateString();
                        };
                        args.RepositoryItem = date;
                        break;
                        // Numeric cells use a text editor with a mask rather than a spin editor.
                        // Which mask is used depends on FormatMask first and then on RegExMask.
                        case CellEditorTypeEnum.Numeric:
                        var textInt = new RepositoryItemTextEdit();
                        textInt.Appearance.TextOptions.HAlignment = cell.Properties.Alignment.ConvertHorizontalAlignment();
                        AssignContextImage(textInt, cell);
                        if (cell.Properties != null && !string.IsNullOrEmpty(cell.Properties.FormatMask))
                        {
                            // A FormatMask without "." permits integers only. Otherwise the
                            // pattern allows an optional minus, digits and an optional fraction
                            // after "." or ",", so "-12,5" is accepted.
                            if (!cell.Properties.FormatMask.Contains("."))
                            {
                                textInt.Mask.MaskType = MaskType.Numeric;
                                textInt.Mask.EditMask = "############################0";
                            }
                            else
                            {
                                textInt.Mask.MaskType = MaskType.RegEx;
                                textInt.Mask.EditMask = "-?\\d*([\\.\\,]\\d*)?";
                            }
                            // Pressing Backspace when exactly one character remains sets the value
                            // to null instead of an empty string, and the key press is consumed.
                            textInt.KeyPress += (sender, e) =>
                            {
                                var txt = sender as TextEdit;
                                if ((e.KeyChar != (char)Keys.Back) || txt.EditValue == null ||
                                    txt.EditValue.ToString().Count() != 1)
                                {
                                    return;
                                }
                                txt.EditValue = null;
                                e.Handled = true;
                            };
                            // Typing the null symbol as text validates to a real null value.
                            textInt.Validating += (sender, e) =>
                            {
                                var txt = sender as TextEdit;
                                if (txt.EditValue == null)
                                {
                                    return;
                                }
                                string valueTxt = txt.EditValue.ToString();
                                if (valueTxt == CellValue.NullSymbol)
                                {
                                    txt.EditValue = null;
                                }
                            };
                        }
                        else if (!string.IsNullOrEmpty(cell.Properties.RegExMask))
                        {
                            textInt.Mask.MaskType = MaskType.RegEx;
                            textInt.Mask.EditMask = cell.Properties.RegExMask;
                            textInt.Validating += (sender, e) =>
                            {
                                var txt = sender as TextEdit;
                                if (txt.EditValue == null)
                                {
                                    return;
                                }
                                string valueTxt = txt.EditValue.ToString();
                                if (valueTxt == CellValue.NullSymbol)
                                {
                                    txt.EditValue = null;
                                }
                            };
                        }
                        else
                        {
                            // Without any mask setting, the same decimal pattern is used.
                            // Validation then strips a fraction made only of zeros.
                            textInt.Mask.MaskType = MaskType.RegEx;
                            textInt.Mask.EditMask = "-?\\d*([\\.\\,]\\d*)?";
                            textInt.Validating += (sender, e) =>
                            {
                                var txt = sender as TextEdit;
                                if (txt.EditValue == null)
                                {
                                    return;
                                }
                                string valueTxt = txt.EditValue.ToString();
                                // Only the current culture's decimal separator is looked at. With
                                // a culture separator of ",", a value typed with "." returns here
                                // unchanged.
                                if (!valueTxt.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
                                {
                                    return;
                                }
                                // remove trailing part
                                bool wasRemove = false;
                                // The Contains check above ensures at least two parts. Example
                                // with ",": "12,000" gives "12" and "000"; the fraction trims to
                                // empty, so valueTxt becomes "12" and wasRemove is set.
                                string[] strs = valueTxt.Split(char.Parse(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                if (strs[1] != null && strs[1].TrimEnd('0') == string.Empty)
                                {
                                    valueTxt = strs[0];
                                    wasRemove = true;
                                }
                                decimal valueDecimal;
                                // "12" parses as a whole number and is written back as "12". For
                                // "12,50" the fraction "50" is not all zeros, and 12.50 is not
                                // whole, so the value is left as typed.
                                if (decimal.TryParse(valueTxt, out valueDecimal) && valueDecimal % 1 == 0)
                                {
                                    txt.EditValue = Math.Floor(valueDecimal).ToString();
                                }
                                else if(wasRemove)
                                {
                                    txt.EditValue = valueTxt;
                                }
                            };
                        }
                        args.RepositoryItem = textInt;
                        break;
                        default:
                        // Editable cells get a text editor with an optional regex mask and
                        // null-symbol handling. Read-only cells get a memo editor for display
                        // only.
                        if (!cell.IsReadOnly)
                        {
                            var text2 = new RepositoryItemTextEdit();
                            text2.Appearance.TextOptions.HAlignment = cell.Properties.Alignment.ConvertHorizontalAlignment();
                            AssignContextImage(text2, cell);
                            if (!string.IsNullOrEmpty(cell.Properties.RegExMask))
                            {
                                text2.Mask.MaskType = MaskType.RegEx;
                                text2.Mask.EditMask = cell.Properties.RegExMask;
                            }
                            text2.Validating += (sender, e) =>
                            {
                                var txt = sender as TextEdit;
                                if (txt.EditValue == null)
                                {
                                    return;
                                }
                                string valueTxt = txt.EditValue.ToString();
                                if (valueTxt == CellValue.NullSymbol)
                                {
                                    txt.EditValue = null;
                                }
                            };
                            args.RepositoryItem = text2;
                        }
                        else
                        {
                            var memo = new RepositoryItemMemoEdit();
                            AssignContextImage(memo, cell);
                            memo.Appearance.TextOptions.HAlignment = cell.Properties.Alignment.ConvertHorizontalAlignment();
                            args.RepositoryItem = memo;
                        }
                        break;
                    }
                    // These settings apply to whichever item was chosen. The mouse wheel cannot
                    // change values, and enter/leave handling is attached to each new item.
                    args.RepositoryItem.AllowMouseWheel = false;
                    args.RepositoryItem.Enter += RepositoryItemOnEnter;
                    args.RepositoryItem.Leave += RepositoryItemOnLeave;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the exception and then shown to the user together
                // with the exception message.
                var text = "Ошибка при редактировании или просмотре значения ячейки.";
                _logger.Error(ex, text);

                XtraMessageBox.Show(text + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Moving to another column resets the pending editor request and the last key. It then
        /// adjusts the container's scroll position and tells ClearColCommand to re-query whether it
        /// can run.
        /// </summary>
        private void GridViewOnFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            _mustShowEditor = false;
            _lastKey = null;
            ChangeContainerScrollPosition();
            ClearColCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Decides whether the grid may open an editor. Any exception is logged and shown, and in
        /// that case the editor is not cancelled.
        /// </summary>
        private void GridViewOnShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {

                object id = GetIdFromFocusedRow(_gridView);
                // Without a focused row id nothing is cancelled, so the grid's default decision
                // stands.
                if (id == null)
                {
                    return;
                }
                B2Row row = _b2Control.DataSource.Rows[id.ToString()];
                string fieldName = _gridView.FocusedColumn.FieldName;
                B2Cell cell = row[fieldName];
                // Read-only cells cancel editing, but only when the cell and its Properties exist.
                if (cell != null && cell.Properties != null && cell.IsReadOnly)
                {
                    e.Cancel = true;
                }
                // Editing also requires an explicit request through _mustShowEditor and a report
                // that is not in OnlyKeys mode. This check is independent of the read-only check,
                // so either one can cancel.
                if (!_mustShowEditor || _reportBinding.OnlyKeys)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                var text = "Ошибка при редактировании или просмотре значения ячейки.";
                _logger.Error(ex, text);

                XtraMessageBox.Show(text + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Private methods
    }
}
