/*
 * Builds a DevExpress banded grid from a pattern grid input model and fills it from delimited
 * strings. Each model column becomes one band holding one grid column, and the column's ValueType
 * code picks its cell editor. Cell values come either from Bk.GetValue2, keyed by the column's
 * Cell or its PatternData attribute, or from the caller's values list, which holds one string per
 * column. Execute stores ReportId, Bk and cedit, which CreateColumn, ShowEdit and
 * CreateBoundDataTable read, so those methods rely on Execute having run first. Picker columns
 * call ShowEdit, which either opens a pattern input dialog or looks up a dictionary and writes the
 * returned keys into cells of the focused row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Drawing;
using DevExpress.XtraEditors.Mask;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using System.Data;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.PatternDialog;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Core;
using DevExpress.XtraEditors.DXErrorProvider;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Domain.Util;
using Unity;

namespace DrasaVex.Client.Main.Controller
{
    public class B2PatternGridInputController
    {
        /// <summary>
        /// Set in Execute from B2KeyBindingContainer.GetContainer for the current report;
        /// CreateBoundDataTable reads cell values from it only when no caller values are given.
        /// </summary>
        private B2KeyBindingContainer Bk;
        /// <summary>
        /// Created anew on each Execute call; CreateColumn uses its DefaulTextEditor for every
        /// column whose ValueType matches none of its branches.
        /// </summary>
        private B2CellEditors cedit;
        /// <summary>
        /// Report identifier saved by Execute; ShowEdit passes it to the pattern list, the pattern
        /// manager and the dictionary container.
        /// </summary>
        private string ReportId;

        /// <summary>
        /// Returns a fully configured grid whose view is bound to a freshly built DataTable; when
        /// values is given, the table is filled from it instead of from Bk.
        /// </summary>
        public DevExpress.XtraGrid.GridControl Execute(B2PatternGridInput b2Model, string reportId, List<string> values = null)
        {
            ReportId = reportId;
            // Must be assigned before CreateBoundDataTable runs below, because that method reads
            // from Bk when values is null.
            Bk = B2KeyBindingContainer.GetContainer(reportId, -1, null);

            var grid = new GridControl();
            var view = new BandedGridView();
            cedit = new B2CellEditors();

            grid.MainView = view;
            grid.Name = "gridControl"; // Имя для обработки сочетания клавиш
            grid.TabIndex = 0;
            grid.ViewCollection.AddRange(new BaseView[] { view });
            // CreateBoundDataTable reaches the grid through view.GridControl, so this link has to
            // exist before the data table is built.
            view.GridControl = grid;
            view.Name = "gridView"; // имя по умолчанию
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.RowAutoHeight = true;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.ShowBands = true;
            view.OptionsView.ShowColumnHeaders = true;
            view.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            view.OptionsSelection.MultiSelect = true;
            // Cell-range selection together with the clipboard options below lets users copy
            // blocks of formatted cell text without column headers.
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            view.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            view.OptionsBehavior.EditorShowMode = EditorShowMode.Default;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsCustomization.AllowBandMoving = false;
            view.OptionsCustomization.AllowColumnMoving = false;
            view.OptionsCustomization.AllowGroup = false;
            view.OptionsCustomization.AllowChangeBandParent = false;
            view.OptionsCustomization.AllowChangeColumnParent = false;
            view.OptionsCustomization.AllowQuickHideColumns = false;
            view.OptionsCustomization.AllowSort = false;
            view.OptionsMenu.EnableColumnMenu = false;
            view.OptionsMenu.EnableFooterMenu = false;
            view.Appearance.BandPanel.TextOptions.WordWrap = WordWrap.Wrap;
            view.Appearance.BandPanel.Options.UseTextOptions = true;
            view.Appearance.Row.TextOptions.VAlignment = VertAlignment.Center;
            view.OptionsFind.AllowFindPanel = false;
            // The double-click handler checks b2Model.IsReadOnly again, so a read-only grid also
            // never raises editor buttons.
            view.OptionsBehavior.ReadOnly = b2Model.IsReadOnly;
            view.OptionsClipboard.AllowCopy = DefaultBoolean.True;
            view.OptionsClipboard.ClipboardMode = DevExpress.Export.ClipboardMode.Formatted;
            view.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;

            // Bands and columns are created first because the DataTable columns are named after
            // the same FieldName values the grid columns bind to.
            CreateBandsColumns(b2Model, view);

            // CreateBoundDataTable already assigns and refreshes the data source through
            // view.GridControl; this line assigns the same table again.
            grid.DataSource = CreateBoundDataTable(b2Model, view, values);

            view.DoubleClick += (sender, args) => {
                var v = sender as GridView;

                // Control.MousePosition is in screen coordinates, so it is converted to grid
                // client coordinates before the hit test.
                var p = v.GridControl.PointToClient(Control.MousePosition);
                var hit = v.CalcHitInfo(p);
                if (hit.InRowCell && !b2Model.IsReadOnly)
                {
                    // Показываем только у кнопки!
                    v.ShowEditor();
                    // Any ButtonEdit-based editor matches here, including the date editor as well
                    // as the picker editors built in CreateColumn.
                    var be = v.ActiveEditor as ButtonEdit;
                    if (be != null)
                    {
                        var eventArgs = new ButtonPressedEventArgs(be.Properties.Buttons[0]);
                        // RaiseButtonClick is not public, so it is looked up by reflection; if the
                        // lookup returns null the double-click does nothing further.
                        var methodInfo = typeof(RepositoryItemButtonEdit).GetMethod("RaiseButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                        if (methodInfo != null)
                        {
                            // Raising the first button's click runs the same ButtonClick handlers
                            // as pressing that button, for example ShowEdit for K, C, SP and SF
                            // columns.
                            methodInfo.Invoke(be.Properties, new object[] { eventArgs });
                        }
                    }
                }
            };

            return grid;
        }

        /// <summary>
        /// Создание бэндов и колонок по модели
        /// </summary>
        /// <param name="aB2Grid"></param>
        /// <param name="gridView"></param>
        private void CreateBandsColumns(B2PatternGridInput aB2Grid, BandedGridView gridView)
        {
            // Each model column gets its own band, so the band caption carries the column's
            // Caption while the grid column header shows NumHeader.
            foreach (var col in aB2Grid.Columns)
            {
                var band = new GridBand()
                   {
                       Name = col.FieldName,
                       Caption = col.Caption,
                       RowCount = 5,
                       Width = col.Width,
                       Visible = true,
                       AppearanceHeader = { TextOptions = { HAlignment = HorzAlignment.Center,  WordWrap = WordWrap.Wrap}, Options = { UseTextOptions = true } }
                   };
                gridView.Bands.Add(band);

                // CreateColumn sets MinWidth to the column width so the band starts at that width.
                CreateColumn(band, col, gridView, aB2Grid);

                foreach (BandedGridColumn column in band.Columns)
                {
                    // The minimum width is then reset to zero so users can narrow columns below
                    // their starting width.
                    column.MinWidth = 0;
                }
            }
        }

        /// <summary>
        /// Создаёт колонку в бэнде с задаными параметрами 
        /// </summary>
        /// <param name="band"></param>
        /// <param name="colInfo"></param>
        /// <param name="gridView"></param>
        /// <param name="aB2Grid"></param>
        private void CreateColumn(GridBand band, B2PatternGridInputColumn colInfo, BandedGridView gridView, B2PatternGridInput aB2Grid)
        {
            // K, C and SP columns are read-only for typing, so their values only change through
            // ShowEdit; SF instead relies on its editor's own ReadOnly flag.
            var col = new BandedGridColumn
            {
                Caption = string.IsNullOrEmpty(colInfo.NumHeader)? " " : colInfo.NumHeader,
                FieldName = colInfo.FieldName,
                Visible = true,
                Width = colInfo.Width,
                MinWidth = colInfo.Width,
                OptionsColumn =
                                 {
                                     AllowSort = DefaultBoolean.False,
                                     ReadOnly = colInfo.ValueType == "K" || colInfo.ValueType == "C" || colInfo.ValueType == "SP",
                                     AllowEdit = !colInfo.IsReadOnly
                                 },
                AppearanceHeader = { TextOptions = { HAlignment = HorzAlignment.Center, VAlignment = VertAlignment.Bottom, WordWrap = WordWrap.Wrap }, Options = { UseTextOptions = true } }
            };
            // Both back colors are set so read-only text cells show a plain gray fill.
            if (colInfo.IsReadOnly && colInfo.ValueType == "S")
            {
                // серый цвет для текстовых ячеек, доступных только для чтения
                col.AppearanceCell.BackColor = B2Color.Readonly;
                col.AppearanceCell.BackColor2 = B2Color.Readonly;
                col.AppearanceCell.Options.UseBackColor = true;
            }

            // Цепляем стили если они есть
            if (colInfo.Styles != null)
            {
                foreach (FontStyle style in colInfo.Styles)
                {
                    // Each style is toggled with XOR, not added: Bold then Italic gives
                    // Bold|Italic, Bold listed twice cancels out, and a style the header font
                    // already has is removed.
                    col.AppearanceHeader.Font = new Font(col.AppearanceHeader.Font, col.AppearanceHeader.Font.Style ^ style);
                }
            }

            // Editor choice runs in this order: read-only S gives a memo, D a date editor, N or M
            // a numeric editor, K/C/SP/SF a button picker, and everything else, including editable
            // S, the default text editor.
            if (colInfo.IsReadOnly && colInfo.ValueType == "S")
            {
                // The memo editor shows text on several lines, which works with RowAutoHeight so a
                // long read-only text makes its row taller.
                var mem = new RepositoryItemMemoEdit();
                mem.AllowMouseWheel = false;
                mem.ReadOnly = true;


                col.ColumnEdit = mem;

            } else
                if (colInfo.ValueType == "D")
                {
                    var menu = new RepositoryItemDateEdit
                    {
                        NullDate = DateTime.MinValue,
                        NullText = string.Empty,
                        AllowMouseWheel = false,
                        ShowToday = false
                    };
                    menu.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
                    // This is the same dd.MM.yyyy format CreateBoundDataTable uses to parse stored
                    // dates, so values round-trip between storage and display.
                    menu.Mask.EditMask = "dd.MM.yyyy";
                    menu.Mask.UseMaskAsDisplayFormat = true;
                    menu.Buttons[0].Kind = ButtonPredefines.Glyph;
                    menu.Buttons[0].Image = Client.Main.Controller.Properties.Resources.calendar;
                    menu.Buttons[0].IsLeft = true;
                    menu.ContextImageAlignment = ContextImageAlignment.Near;
                    // The calendar drop-down opens only on double-click; the left glyph button
                    // carries the calendar image.
                    menu.ShowDropDown = ShowDropDown.DoubleClick;
                    col.ColumnEdit = menu;

                } else
                    if (colInfo.ValueType == "N" || colInfo.ValueType == "M")
                    {
                        var menu = new RepositoryItemTextEdit { AllowMouseWheel = false };
                        // Without a FormatMask the editor takes integers only and has no extra
                        // validation handlers.
                        menu.Mask.MaskType = MaskType.Numeric;
                        menu.Mask.EditMask = "###########################0";
                        menu.Mask.UseMaskAsDisplayFormat = false;

                        if (!string.IsNullOrWhiteSpace(colInfo.FormatMask))
                        {
                            // A FormatMask containing a dot switches to a regex allowing an
                            // optional minus and a fraction after either '.' or ','; for example
                            // "-12,5" passes here, and Validating then normalizes the separator.
                            if (colInfo.FormatMask.Contains("."))
                            {
                                menu.Mask.MaskType = MaskType.RegEx;
                                menu.Mask.EditMask = @"-?\d*([\.\,]\d*)?";
                            } else
                            {
                                // Without a dot in FormatMask the editor stays integer-only, but
                                // still gets the KeyPress and Validating handlers below.
                                menu.Mask.MaskType = MaskType.Numeric;
                                menu.Mask.EditMask = "############################0";
                            }

                            menu.KeyPress += (sender, e) => {
                                var text = sender as TextEdit;
                                // Backspace (char 8) on a one-character value sets EditValue to
                                // null instead of leaving an empty string, and marks the key
                                // handled.
                                if (e.KeyChar == 8 && text.EditValue != null && text.EditValue.ToString().Count() == 1)
                                {
                                    text.EditValue = null;
                                    e.Handled = true;
                                }
                            };

                            menu.Validating += (sender, e) =>
                            {
                                var text = sender as TextEdit;
                                // An empty cell is always accepted without any format or range
                                // check.
                                if (text == null || string.IsNullOrEmpty(text.Text))
                                    return;

                                var value = NumberFormatHelper.ReplaceNumberSeparators(text.Text);
                                var message = NumberFormatHelper.ValidateFormatMask(value, colInfo.FormatMask, CellEditorTypeEnum.NumericMask);
                                // A non-empty message from ValidateFormatMask means the value
                                // breaks the column's FormatMask; the error is shown and e.Cancel
                                // keeps the editor open.
                                if (!string.IsNullOrEmpty(message))
                                {
                                    XtraMessageBox.Show(
                                       string.Format("Несоответствие формату ввода значения.\n\nВведенное значение {0}.\n" + message,
                                           value),
                                       "Несоответствие формату",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                                    e.Cancel = true;
                                    return;
                                }

                                decimal numValue = 0;
                                // A value that passes the mask but does not fit decimal.TryParse,
                                // such as one with too many digits, is rejected with a range
                                // error; the parsed number itself is not kept.
                                if (!string.IsNullOrWhiteSpace(value) && !decimal.TryParse(value, out numValue))
                                {
                                    XtraMessageBox.Show(
                                        string.Format("Введенное значение выходит за рамки допустимого диапазона."),
                                        "Ошибка",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                    e.Cancel = true;
                                }
                            };
                        }
                        col.ColumnEdit = menu;
                    } else
                        if (colInfo.ValueType == "K" || colInfo.ValueType == "C" || colInfo.ValueType == "SP" || colInfo.ValueType == "SF")
                        {
                            // The picker editor is read-only, so users cannot type in these cells;
                            // values arrive only through ShowEdit.
                            var menu = new RepositoryItemButtonEdit
                            {
                                NullText = string.Empty,
                                AllowMouseWheel = false,
                                ReadOnly = true
                            };
                            menu.Buttons[0].Kind = ButtonPredefines.Glyph;
                            menu.Buttons[0].Image = Client.Main.Controller.Properties.Resources.next_32x32;
                            menu.Buttons[0].IsLeft = true;

                            // ButtonClick and DoubleClick both call ShowEdit with the active
                            // editor as a TextEdit, which RepositoryItemButtonEdit's editor
                            // derives from.
                            menu.ButtonClick += (sender, args) => ShowEdit(colInfo, sender as TextEdit, gridView, aB2Grid);
                            // Иногда кнопка не нажимается, при даблклике тоже должно отвыать
                            menu.DoubleClick += (sender, args) => ShowEdit(colInfo, sender as TextEdit, gridView, aB2Grid);

                            col.ColumnEdit = menu;
                        } else col.ColumnEdit = cedit.DefaulTextEditor;

            // Ctrl+V is suppressed in every column editor, so paste through an editor is blocked
            // while copy stays enabled; columns that use the shared default editor each add this
            // handler to that same item.
            col.ColumnEdit.KeyDown += (sender, args) =>
            {
                if (args.Control && args.KeyCode == Keys.V)
                {
                    args.SuppressKeyPress = true;
                }
            };

            band.Columns.Add(col);
        }

        /// <summary>
        /// For K type
        /// </summary>
        /// <param name="colInfo"></param>
        /// <param name="edit"></param>
        /// <param name="gridView"></param>
        /// <param name="aB2Grid"></param>
        private void ShowEdit(B2PatternGridInputColumn colInfo, TextEdit edit, BandedGridView gridView, B2PatternGridInput aB2Grid)
        {
            if (colInfo.ValueType == "SP" || colInfo.ValueType == "SF")
            {
                // SP loads the column's named pattern for this report, while SF always loads the
                // pattern named "SF" with a null report id.
                var pat = (colInfo.ValueType != "SF") ?
                                        B2PatternList.Instance.GetPattern(ReportId, colInfo.PatternName) :
                                        B2PatternList.Instance.GetPattern(null, "SF");

                // The cell's current value, or an empty string when it is null, is passed as the
                // starting input for the pattern dialog.
                var patInput = B2PatternManager.GetPatternInput(pat, ReportId, colInfo.PatternName, (edit.EditValue ?? "").ToString());

                // The dialog service is resolved from the Unity container through the service
                // locator on every call.
                var dialogService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IPatternInputDialogService>();
                PatternInputDialogServiceResult result = dialogService.ShowDialog(patInput);

                // When the dialog returns null the cell keeps its old value.
                if (result != null)
                {
                    edit.EditValue = result.Value;
                }
            } else
            {
                var bDic = B2DictionaryContainer.Instance;
                string key1, key2;
                List<string> setKeys;
                // Cells are written only when GetDictionary returns true, which also fills key1,
                // key2 and setKeys.
                if (bDic.GetDictionary(ReportId, colInfo.DictKey, out key1, out key2, out setKeys, (edit.EditValue ?? "").ToString()))
                {
                    // Row and column are captured before any writes, so later SetRowCellValue
                    // calls all target the row that had focus when the dialog opened.
                    var rowHandle = gridView.FocusedRowHandle;
                    var columnFocused = gridView.FocusedColumn;

                    // The target column is the first model column whose FieldName matches this one
                    // after RemoveNNXXX; SetDictValue picks key2 for it, otherwise key1.
                    var grdCol = aB2Grid.Columns.FirstOrDefault(f => CellKey.RemoveNNXXX(f.FieldName) == CellKey.RemoveNNXXX(colInfo.FieldName));
                    if (grdCol != null)
                        gridView.SetRowCellValue(rowHandle, gridView.Columns[grdCol.FieldName], colInfo.SetDictValue ? key2 : key1);
                    // DictSet names further columns to fill, matched on Key after RemoveNNXXX
                    // rather than on FieldName.
                    if (!string.IsNullOrWhiteSpace(colInfo.DictSet))
                    {
                        int i = 0;
                        // With semicolons, entry i receives setKeys[i]; blank entries are skipped
                        // but still advance i, so "A;;B" writes setKeys[0] to A and setKeys[2] to
                        // B, and entries past the end of setKeys are ignored.
                        if (colInfo.DictSet.IndexOf(';') >= 0)
                            foreach (string one in colInfo.DictSet.Split(';').ToList())
                            {
                                if (!string.IsNullOrWhiteSpace(one) && rowHandle >= 0 && columnFocused != null && setKeys.Count > i)
                                {
                                    var grdColDup = aB2Grid.Columns.FirstOrDefault(f => CellKey.RemoveNNXXX(f.Key) == CellKey.RemoveNNXXX(one));
                                    if (grdColDup != null)
                                        gridView.SetRowCellValue(rowHandle, gridView.Columns[grdColDup.FieldName], setKeys[i]);
                                }
                                i++;
                            }
                        else
                        {
                            // A single DictSet entry gets the other key of the pair: key1 when
                            // SetDictValue is true, since the main column then holds key2.
                            var grdColDupl = aB2Grid.Columns.FirstOrDefault(f => CellKey.RemoveNNXXX(f.Key) == CellKey.RemoveNNXXX(colInfo.DictSet));
                            if (grdColDupl != null)
                                gridView.SetRowCellValue(rowHandle, gridView.Columns[grdColDupl.FieldName],
                                    colInfo.SetDictValue ? key1 : key2);
                        }
                    }
                    // Refreshes the view so the values written above appear at once.
                    gridView.RefreshData();
                }
            }
        }

        /// <summary>
        /// Создаём датасорс для грида
        /// </summary>
        /// <param name="aB2Grid"></param>
        /// <param name="view"></param>
        /// <param name="values"></param>
        public DataTable CreateBoundDataTable(B2PatternGridInput aB2Grid, BandedGridView view, List<string> values = null)
        {
            // Количество строк
            var rowscnt = 0;
            // PatternData attributes are matched to columns by position and used only for columns
            // whose Cell is blank.
            var atrs = new List<string>();
            // Забираем атрибуты из грида
            if (!string.IsNullOrWhiteSpace(aB2Grid.PatternData))
                atrs = aB2Grid.PatternData.Split(';').Select(CellKey.RemoveNNXXX).ToList();

            var dt = new DataTable();
            var cntCol = 0;
            foreach (var col in aB2Grid.Columns)
            {
                //Добавляем столбцы, з датой разберёмся если что
                if (col.ValueType == "D")
                    dt.Columns.Add(col.FieldName, typeof(DateTime));
                else
                    dt.Columns.Add(col.FieldName);
                //Если грузим от пользователя, то этот ключ не нужен
                if (values == null)
                    rowscnt = Math.Max(rowscnt, Bk.GetValue2(!string.IsNullOrWhiteSpace(col.Cell) ? col.Cell : atrs[cntCol], col.SheetNum,
                                                       col.RowNum).Split(aB2Grid.Delimiter[0]).Length);
                cntCol++;
            }
            //Если грузим от пользователей
            if (values != null)
                rowscnt = (new[] { rowscnt }.Concat(values.Select(one => one.Split(aB2Grid.Delimiter[0]).Length))).Max();

            for (var j = 0; j < rowscnt; j++)
            {
                var newrow = dt.NewRow();
                cntCol = 0;
                foreach (var col in aB2Grid.Columns)
                {
                    // Для пользовательских данных мы итерируем только по внешнему массиву, стоколбцов больше если пользователь выбрал данные из двух групп
                    if (values != null && cntCol >= values.Count) break;
                    List<string> atrlist;
                    if (values == null)
                        atrlist = (Bk.GetValue2(!string.IsNullOrWhiteSpace(col.Cell) ? col.Cell : atrs[cntCol], col.SheetNum, col.RowNum)).Split(aB2Grid.Delimiter[0]).ToList();
                    else
                        //Данные от пользователя
                        atrlist = values[cntCol].Split(aB2Grid.Delimiter[0]).ToList();
                    
                    // A shorter list leaves its cell empty in later rows rather than failing on
                    // the index.
                    if (atrlist.Count > j)
                    {
                        if (col.ValueType == "D")
                        {
                            DateTime data;
                            // Dates are parsed with the client culture in the editor's dd.MM.yyyy
                            // format; a text that does not parse leaves the cell empty.
                            if (DateTime.TryParseExact(atrlist[j], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out data))
                                newrow[col.FieldName] = data;                                
                        } else
                            newrow[col.FieldName] = atrlist[j];
                    }
                    cntCol++;
                }
                dt.Rows.Add(newrow);
            }
            // The table is assigned and refreshed on the grid here as well as returned, so a
            // caller may use either.
            view.GridControl.DataSource = dt;
            view.GridControl.RefreshDataSource();
            return dt;
        }

    }
}
