/*
 * Opens modal editors for grid cells: a dictionary tree, pattern input, file picker, memo and
 * postal address. It writes the chosen values back through ReportKeyBindingContainer.SetValue, and
 * also builds the repository editors and context images each cell shows. Each dialog method saves
 * the current cursor, shows a wait cursor while the dialog service is resolved from the Unity
 * container and runs, and restores the cursor in finally. After that it calls GridView.CloseEditor
 * and UpdateCurrentRow so the grid shows the new values. That step runs only when no exception
 * escapes the try block. Cancelling a dialog leaves the stored values untouched.
 */
namespace DrasaVex.Client.Main.Controller.Bindings
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using global::Unity;
    using Module.Interface;
    using Module.Interface.AddressDialog;
    using Module.Interface.MemoDialog;
    using Module.Interface.PatternInputDialog;
    using Module.Interface.SelectFromTreeListBdDictionary;
    using Module.Interface.CompositeCommands;
    using DrasaVex.Client.Main.Controller.PatternDialog;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.Constants;
    using DrasaVex.Client.Main.ViewModel.DataGrid;
    using DrasaVex.Client.Main.ViewModel.DataGridSource;
    using DrasaVex.Client.Main.ViewModel.Pattern;
    using DrasaVex.Domain;
    using DrasaVex.Domain.NsiOkp.Info;
    using DrasaVex.Domain.NsiOkpd2.Info;
    using DrasaVex.Domain.NsiTnved.Info;
    using DrasaVex.Domain.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Controller;
    using Controller.Calculate;
    using Controller.Properties;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DevExpress.XtraEditors.DXErrorProvider;

    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Editor dialogs

        /// <summary>
        /// Shows the tree dictionary named by the cell's DictionaryKey and stores the picked
        /// entry's code and name in the cell and, if configured, in a linked alias cell.
        /// </summary>
        private void ShowDictionaryTree(B2Cell cell)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            var title = "";
            var dctCode = "";

            try
            {
                // The dialog title comes from the code returned by B2DictionaryContainer. A code
                // other than tnved, okp or okpd2 leaves the title empty but still opens the
                // dialog.
                dctCode = B2DictionaryContainer.GetDictionaryCode(cell.DictProperties.DictionaryKey);
                switch (dctCode)
                {
                    case "tnved":
                        title = "ТН ВЭД";
                        break;
                    case "okp":
                        title = "OKП";
                        break;
                    case "okpd2":
                        title = "OKПД2";
                        break;
                }

                var dialog = _container.Resolve<ISelectFromTreeListBdDictionaryService>();
                // The current cell value, _lastKey and the DictionaryInput flag go to the dialog,
                // so it can start from the existing entry.
                var result = dialog.ShowDialog(title, dctCode, cell.Value, _lastKey, cell.DictProperties.DictionaryInput);

                var code = "";
                var codeName = "";

                // A null result or a result without a row counts as a cancel, and nothing is
                // written.
                if (result != null && result.Row != null)
                {
                    // The row type is chosen from the raw key text before the first '('. For
                    // example, "okpd2(x)" gives "okpd2" and casts the row to Okpd2. An unmatched
                    // prefix leaves code and codeName empty, so empty strings are written.
                    var srcCode = cell.DictProperties.DictionaryKey.Split('(')[0];
                    switch (srcCode)
                    {
                        case "tnved":
                            code = ((Tnved)result.Row).Code;
                            codeName = ((Tnved)result.Row).Name;
                            break;
                        case "okp":
                            code = ((Okp)result.Row).Code;
                            codeName = ((Okp)result.Row).CodeName;
                            break;
                        case "okpd2":
                            code = ((Okpd2)result.Row).Code;
                            codeName = ((Okpd2)result.Row).CodeName;
                            break;
                    }
                    // A "K" cell stores the code and sends the name to the alias cell. Every other
                    // cell type stores the name and sends the code to the alias.
                    var value = cell.CellType == "K" ? code : codeName;
                    var aliasValue = cell.CellType == "K" ? codeName : code;
                    ReportKeyBindingContainer.SetValue(cell.Key, value);
                    // The alias is written only when DictionarySet is non-empty and IndexOf(";")
                    // is -1 or 0, meaning it has no ';' or one only at the start. The KeyTemplate
                    // must also differ from "000000000000".
                    if (!string.IsNullOrEmpty(cell.DictProperties.DictionarySet) &&
                        cell.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) <= 0 &&
                        cell.KeyTemplate != "000000000000")
                    {
                        // DictionarySet holds the alias cell key relative to this cell.
                        // ConvertCellNumber resolves it against cell.Key.
                        var aliasKey = CellKey.ConvertCellNumber(cell.DictProperties.DictionarySet.Trim(), cell.Key);
                        ReportKeyBindingContainer.SetValue(aliasKey, aliasValue);
                    }
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }


            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }

        #region ShowPatternInputDialog
        /// <summary>
        /// Shows the pattern input dialog. For a cell in a pattern grid it fills every bound column
        /// of the same sheet and row. Otherwise it edits just this cell's value.
        /// </summary>
        private void ShowPatternInputDialog(B2Cell cell)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // паттерн-группа в списке паттернов
                var patternGroup = B2PatternList.Instance.GetPatternGrid(ReportId, cell.KeyPattern);
                // переменная для хранения данных
                B2PatternInput patternInput = null;
                // Если паттерн-грид
                if (patternGroup != null)
                {
                    // грузим данные
                    var sheetKey = Convert.ToInt32(CellKey.GetSheet_N(cell.Key));
                    // Sheet and row numbers are parsed from the cell key, so the values written
                    // later land in the row that was edited.
                    var rowKey = Convert.ToInt32(CellKey.GetRow_N(cell.Key));
                    var group =
                        B2PatternList.Instance.GetPatternGrid(ReportId, cell.KeyPattern);
                    // The dialog is preloaded from the cell's PatternData for that sheet and row.
                    patternInput = B2PatternManager.GetPatternInput(group, ReportId, cell.KeyPattern, sheetKey, rowKey, cell.PatternData);
                    // Показываем диалог
                    var dialog = _container.Resolve<IPatternInputDialogService>();
                    // Получили выбранные данные
                    var result = dialog.ShowDialog(patternInput, null);
                    // A null result means the dialog was cancelled, and nothing is written.
                    if (result != null)
                    {
                        var columnCounter = 0;
                        var bindColumns = new List<string>();
                        // If any pattern-grid column defines a CellKey, the column keys serve as
                        // targets. Only when all of them are blank does the code fall back to the
                        // ';'-separated PatternData, with RemoveNNXXX applied to each part.
                        if (!group.Columns.All(a => String.IsNullOrWhiteSpace(a.CellKey)))
                        {
                            bindColumns = group.Columns.Select(s => s.CellKey).ToList();
                        }
                        else
                        {
                            // For example, PatternData "a;b;c" yields three targets in that order.
                            // The first returned value goes to the first of them.
                            bindColumns = cell.PatternData.Split(';').Select(CellKey.RemoveNNXXX).ToList();
                        }
                        //Выставляем значения


                        foreach (var value in result.Values)
                        {

                            // Values are matched to bindColumns by position, so the dialog's value
                            // order must follow the column order. Each target key is converted to
                            // the edited sheet and row before the value is stored.
                            ReportKeyBindingContainer.SetValue(CellKey.ConvertCellNumber(bindColumns[columnCounter], numsheet: sheetKey, numrow: rowKey), value);
                            columnCounter++;
                        }
                    }
                }
                else
                {
                    //Голая ячейка или ячейка с подсказкой из паттерна справочника

                    // паттерн
                    var pattern = cell.CellType == "SP"
                        ? B2PatternList.Instance.GetPattern(ReportId, cell.KeyPattern, ReportCalculate, cell.Key)
                        : B2PatternList.Instance.GetPattern(null, "SF", null, null);

                    // грузим данные
                    patternInput = B2PatternManager.GetPatternInput(pattern, ReportId, cell.KeyPattern, ReportKeyBindingContainer.GetValue(cell.Key));

                    // Показываем диалог
                    var dialog = _container.Resolve<IPatternInputDialogService>();
                    // Получили выбранные данные
                    var result = dialog.ShowDialog(patternInput, null);
                    // The single returned Value replaces the cell's stored value. A cancelled
                    // dialog returns null and leaves the value as it was.
                    if (result != null)
                    {
                        //Выставляем значение
                        ReportKeyBindingContainer.SetValue(cell.Key, result.Value);
                    }
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }
        #endregion

        /// <summary>
        /// Lets the user pick a file and stores its name in the cell, with the name form chosen by
        /// the cell type.
        /// </summary>
        private void ShowFileDialog(B2Cell cell)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.InitialDirectory = "c:\\\\";
                try
                {
                    // cell.Parameter, when set, is used as the dialog filter string, for example
                    // "Text (*.txt)|*.txt".
                    openFileDialog.Filter = string.IsNullOrWhiteSpace(cell.Parameter) ? "All files (*.*)|*.*" : cell.Parameter;
                }
                catch
                {
                    // OpenFileDialog.Filter throws on a malformed filter string. The catch falls
                    // back to showing all files instead of failing the whole dialog.
                    openFileDialog.Filter = "All files (*.*)|*.*";
                }

                openFileDialog.RestoreDirectory = true;

                // For "C:\docs\a.pdf", an "F" cell stores "a.pdf" and an "F*" cell stores "a".
                // "FR", in any letter case, stores "a.pdf". Any other type, such as "F#", stores
                // the full path.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var fileName = openFileDialog.FileName;
                    if (cell.CellType == "F")
                    {
                        fileName = openFileDialog.SafeFileName;
                    }
                    else if (cell.CellType == "F*")
                    {
                        fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    }
                    else if (cell.CellType.ToUpper() == "FR")
                    {
                        fileName = System.IO.Path.GetFileName(fileName);
                    }
                    // The value is written only when the user confirms with OK.
                    ReportKeyBindingContainer.SetValue(cell.Key, fileName);
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }


            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }

        /// <summary>
        /// Edits the cell's text in a memo dialog. The dialog receives the cell's MaxLength, the
        /// IsX flag and the read-only state of the whole control.
        /// </summary>
        private void ShowMemoDialog(B2Cell cell)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                var dialog = _container.Resolve<IMemoDialogService>();
                var result = dialog.ShowDialog(cell.Value, cell.Properties.MaxLength, cell.Properties.IsX, _b2Control.IsReadOnly); 

                _lastKey = null; // даже тот кто его открыл, подразумевает потом обнуление.

                // Отказался от Merge т.к. нет определённости со строками, они могут быть длинными и не только из примечаний. Справочники могут также отправлять данные в Memo и merge будет проблемным.
                if (result != null)
                {
                    // The returned memo text replaces the whole value. A null result, meaning
                    // cancel, keeps the old value.
                    ReportKeyBindingContainer.SetValue(cell.Key, result.MemoText);
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }

        /// <summary>
        /// Edits a postal address. Without DictionarySet the address is the cell's own value. With
        /// it, the address fields are spread over several cells listed in DictionarySet.
        /// </summary>
        private void ShowAddressDialog(B2Cell cell, bool extendedAddr)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // In the non-extended form the first two characters of DictionarySet are skipped
                // before the ';' list is split. The extended form uses the whole string.
                int baseOffset = extendedAddr ? 0 : 2;

                PostalAddress deft;
                if (!string.IsNullOrEmpty(cell.DictProperties.DictionarySet))
                {
                    // адрес в формате штрих-кода, но выдаём по разбивке на ячейки.
                    var defaultSourceAddress = (extendedAddr ? "" : "643,");

                    // A comma-joined source string is built from the listed cells in order, so
                    // field positions match the list. The non-extended form starts with a fixed
                    // "643," field.
                    foreach (var key in cell.DictProperties.DictionarySet.Substring(baseOffset).Split(';'))
                    {
                        // An empty key still adds an empty field. That keeps later fields in their
                        // positions. For example, "A;;B" gives valueA + "," + "," + valueB + ",".
                        if (String.IsNullOrEmpty(key))
                        {
                            defaultSourceAddress += ",";
                        }
                        else
                        {
                            defaultSourceAddress +=
                                 ReportKeyBindingContainer.GetValue(
                                     CellKey.ConvertCellNumber(key.Trim(), cell.Key)) + ",";
                        }
                    }
                    deft = new PostalAddress(defaultSourceAddress, extendedAddr);
                }
                else
                {
                    // The single-cell case always parses the value in the non-extended format,
                    // whatever extendedAddr is.
                    deft = new PostalAddress(cell.Value, false);
                }

                var dialog = _container.Resolve<IAdressDialogService>();
                var result = dialog.ShowDialog(deft, extendedAddr);

                // Nothing is written when the dialog is cancelled or returns no AddressRow.
                if (result?.AddressRow != null)
                {
                    if (string.IsNullOrEmpty(cell.DictProperties.DictionarySet))
                    {
                        ReportKeyBindingContainer.SetValue(cell.Key, result.Address.ToString());
                    }
                    else
                    {
                        // sourceindex advances for every list slot, empty ones included, so
                        // AddressRow[i] always corresponds to the i-th DictionarySet entry. Empty
                        // slots are skipped for writing only.
                        int sourceindex = 0;
                        foreach (var key in cell.DictProperties.DictionarySet.Substring(baseOffset).Split(';'))
                        {
                            if (!string.IsNullOrEmpty(key.Trim()))
                                ReportKeyBindingContainer.SetValue(CellKey.ConvertCellNumber(key.Trim(), cell.Key), result.AddressRow[sourceindex].Value);
                            sourceindex++;
                        }
                    }
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
        }
        #endregion

        #region Private

        /// <summary>
        /// Detaches this binding's row, clipboard and manual-change command instances from the
        /// application-wide DocumentCommands composite commands, so those commands stop invoking
        /// this instance.
        /// </summary>
        private void UnregisterCommand()
        {
            #region Rows command
            DocumentCommands.AddRowCommand.UnregisterCommand(this.AddRowCommand);

            DocumentCommands.AddRowsCommand.UnregisterCommand(this.AddRowsCommand);

            DocumentCommands.InsertRowCommand.UnregisterCommand(this.InsertRowCommand);

            DocumentCommands.InsertRowsCommand.UnregisterCommand(this.InsertRowsCommand);

            DocumentCommands.DeleteRowCommand.UnregisterCommand(this.DeleteRowCommand);

            DocumentCommands.ClearRowCommand.UnregisterCommand(this.ClearRowCommand);

            DocumentCommands.ClearColumnCommand.UnregisterCommand(this.ClearColCommand);

            DocumentCommands.CopyCommand.UnregisterCommand(this.CopyToClipboardCommand);

            DocumentCommands.PasteCommand.UnregisterCommand(this.PasteFromClipboardCommand);

            DocumentCommands.MarkManualChangeCommand.UnregisterCommand(this.MarkManualChangeCommand);
            #endregion
        }

        /// <summary>
        /// Sets the context image of a text editor for the cell. A null cell or null Properties
        /// leaves the editor unchanged.
        /// </summary>
        private void AssignContextImage(RepositoryItemTextEdit editor, B2Cell cell)
        {
            if (cell == null || cell.Properties == null) return;
            // An explicit ImageResourceName takes precedence over the cell type. A missing
            // resource, or one that is not an Image, becomes null through the 'as' cast.
            if (!string.IsNullOrEmpty(cell.Properties.ImageResourceName))
            {
                editor.ContextImageAlignment = ContextImageAlignment.Left;
                editor.ContextImage = Resources.ResourceManager.GetObject(cell.Properties.ImageResourceName) as Image;
            }
            else
            {
                // This switch compares the cell type as it is, so letter case matters here.
                // Unmatched types clear any previous image.
                switch (cell.CellType)
                {
                    case "SA":
                    case "SL":
                        editor.ContextImageAlignment = ContextImageAlignment.Left;
                        editor.ContextImage = Resources.Envelope;
                        break;
                    case "SP":
                    case "SF":
                    case "K":
                    case "C":
                        editor.ContextImageAlignment = ContextImageAlignment.Left;
                        // Dictionary-backed cells get the green arrow when DictionaryInput is set,
                        // which is also when CreateEditorForCell hands out _dictEditTextEditor.
                        // Otherwise they get the plain arrow.
                        editor.ContextImage = cell.DictProperties.DictionaryInput
                            ? Resources.nextgreen__32x32
                            : Resources.next_32x32;
                        break;
                    case "F*":
                        editor.ContextImageAlignment = ContextImageAlignment.Left;
                        editor.ContextImage = Resources.file_in_folder;
                        break;
                    case "T":
                        editor.ContextImageAlignment = ContextImageAlignment.Right;
                        editor.ContextImage = Resources.note;
                        break;
                    default:
                        editor.ContextImage = null;
                        break;
                }
            }
            // The alignment set in the branches above is replaced here. The final value depends
            // only on the cell's alignment: Left stays left, and any other value becomes right.
            editor.ContextImageAlignment =
                cell.Properties.Alignment == CellAlignmentEnum.Left ? ContextImageAlignment.Left : ContextImageAlignment.Right;
        }

        /// <summary>
        /// Button-editor variant. Dialog and date types put their icon on the first button instead
        /// of a context image, so the editor must already have at least one button.
        /// </summary>
        private void AssignContextImage(RepositoryItemButtonEdit editor, B2Cell cell)
        {
            if (cell == null || cell.Properties == null) return;
            if (!string.IsNullOrEmpty(cell.Properties.ImageResourceName))
            {
                editor.ContextImageAlignment = ContextImageAlignment.Left;
                editor.ContextImage = Resources.ResourceManager.GetObject(cell.Properties.ImageResourceName) as Image;
            }
            else
            {
                switch (cell.CellType)
                {
                    case "SA":
                    case "SL":
                        editor.Buttons[0].Kind = ButtonPredefines.Glyph;
                        editor.Buttons[0].Image = Resources.Envelope;
                        break;
                    case "SP":
                    case "SF":
                    case "K":
                    case "C":
                        editor.Buttons[0].Kind = ButtonPredefines.Glyph;
                        editor.Buttons[0].Image = cell.DictProperties.DictionaryInput
                            ? Resources.nextgreen__32x32
                            : Resources.next_32x32;
                        break;
                    // Date cells get a calendar glyph, and that button moves to the left edge.
                    case "D":
                        editor.Buttons[0].Kind = ButtonPredefines.Glyph;
                        editor.Buttons[0].Image = Resources.calendar;
                        editor.Buttons[0].IsLeft = true;
                        break;
                    case "F*":
                        editor.ContextImageAlignment = ContextImageAlignment.Left;
                        editor.ContextImage = Resources.file_in_folder;
                        break;
                    case "T":
                        editor.ContextImageAlignment = ContextImageAlignment.Right;
                        editor.ContextImage = Resources.note;
                        break;
                    // Unlike the text-editor variant, unmatched types keep whatever image the
                    // editor already had.
                    default:
                        break;
                }
            }
            // As in the text-editor variant, this final assignment decides the context image
            // alignment from cell.Properties.Alignment alone.
            editor.ContextImageAlignment =
                cell.Properties.Alignment == CellAlignmentEnum.Left ? ContextImageAlignment.Left : ContextImageAlignment.Right;
        }

        /// <summary>
        /// Возвращает редактор для ячейки грида
        /// </summary>
        /// <param name="cell">Ячейка для которой мы ищем редактор</param>
        /// <returns></returns>
        private RepositoryItemTextEdit CreateEditorForCell(B2Cell cell)
        {
            // The editor is picked first by EditorTypeEnum and, for dialog editors, by the
            // upper-cased cell type. Most branches build a new editor wired to
            // RepositoryItemOnEnter and RepositoryItemOnLeave.
            switch (cell.Properties.EditorTypeEnum)
            {
                case CellEditorTypeEnum.Dialog:
                    // A null CellType is treated as "" and falls through to the default arrow
                    // editor.
                    switch ((cell.CellType ?? "").ToUpper())
                    {
                        case "SA":
                        case "SL":
                            // Every editor created here disables the mouse wheel, so scrolling
                            // over a focused cell cannot change its value.
                            var textEditLeft = new RepositoryItemTextEdit { AllowMouseWheel = false };
                            textEditLeft.Enter += RepositoryItemOnEnter;
                            textEditLeft.Leave += RepositoryItemOnLeave;
                            textEditLeft.ContextImage = Resources.Envelope;
                            return textEditLeft;
                        case "SP":
                        case "SF":
                        case "K":
                        case "C":
                            // Dictionary cell types get one of the two shared instance editors
                            // rather than a new one, so any change to them affects every such
                            // cell.
                            return cell.DictProperties.DictionaryInput ? _dictEditTextEditor : _dictTextEditor;
                        case "F":
                        case "F*":
                        case "F#":
                        case "FR":
                            var textEditFP = new RepositoryItemTextEdit { AllowMouseWheel = false };
                            textEditFP.Enter += RepositoryItemOnEnter;
                            textEditFP.Leave += RepositoryItemOnLeave;
                            textEditFP.ContextImage = Resources.file_in_folder;
                            return textEditFP;
                        default:
                            var textEditSp = new RepositoryItemTextEdit { AllowMouseWheel = false };
                            textEditSp.Enter += RepositoryItemOnEnter;
                            textEditSp.Leave += RepositoryItemOnLeave;
                            textEditSp.ContextImage = Resources.next_32x32;
                            return textEditSp;
                    }
                case CellEditorTypeEnum.DateTime:
                    // DateTime.MinValue is the null date and shows as empty text. The drop-down
                    // opens only on double-click, and no Today button is shown.
                    var dateEdit = new RepositoryItemDateEdit
                    {
                        NullDate = DateTime.MinValue,
                        NullText = String.Empty,
                        AllowMouseWheel = false,
                        ShowDropDown = ShowDropDown
                              .DoubleClick,
                        ShowToday = false
                    };
                    // The advancing-caret mask moves the caret to the next date part as each part
                    // is typed.
                    dateEdit.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
                    dateEdit.Buttons[0].IsLeft = true;
                    dateEdit.Enter += RepositoryItemOnEnter;
                    dateEdit.Leave += RepositoryItemOnLeave;
                    dateEdit.ContextImage = Resources.calendar;
                    dateEdit.ContextImageAlignment = ContextImageAlignment.Left;
                    return dateEdit;
                case CellEditorTypeEnum.Memo:
                    // Memo cells get a plain single-line text editor.
                    var noteEdit = new RepositoryItemTextEdit { AllowMouseWheel = false };
                    noteEdit.Enter += RepositoryItemOnEnter;
                    noteEdit.Leave += RepositoryItemOnLeave;
                    return noteEdit;
                default:
                    // Editable cells of all other editor types get a plain text editor.
                    if (!cell.IsReadOnly)
                    {
                        var textEdit = new RepositoryItemTextEdit { AllowMouseWheel = false };
                        textEdit.Enter += RepositoryItemOnEnter;
                        textEdit.Leave += RepositoryItemOnLeave;
                        return textEdit;
                    }

                    // Read-only cells get a memo editor without word wrap and with a note image on
                    // the right, so long text keeps its line breaks without wrapping.
                    var memoEdit = new RepositoryItemMemoEdit {AllowMouseWheel = false};
                    memoEdit.Appearance.Options.UseTextOptions = true;
                    memoEdit.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
                    memoEdit.Enter += RepositoryItemOnEnter;
                    memoEdit.Leave += RepositoryItemOnLeave;
                    memoEdit.ContextImageAlignment = ContextImageAlignment.Right;
                    memoEdit.ContextImage = Resources.note;
                    return memoEdit;
            }
        }
        #endregion
    }
}
