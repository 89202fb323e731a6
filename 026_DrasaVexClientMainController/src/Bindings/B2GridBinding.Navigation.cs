/*
 * Moves keyboard focus through the editable cells of a DevExpress grid whose rows come from
 * _b2Control.DataSource, and builds the in-place editor for each cell from its ControlTypeEnum.
 * GetFirstCell picks a starting cell and, if that cell cannot be edited, searches onward with
 * GetNextCellLR (across a row, then on to later rows) or GetNextCellUD (down a column, then on to
 * later columns); CurrSelectCell then focuses the result in GridView. onCustomRowCellEdit gives
 * each grid cell an editor whose handlers write values through ReportKeyBindingContainer.SetValue
 * under the cell's Key, or open a dialog for that cell. The data source rows, GridView,
 * ReportKeyBindingContainer and the _isFormatError field are shared across these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using DevExpress.XtraEditors;


using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Windows;


namespace DrasaVex.Client.Main.Controller.Bindings
{
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        /// <summary>
        /// Selects the first editable cell and returns whether one was found. It starts at column 0
        /// of the first row that is not deleted, and uses that cell if it is neither read-only nor
        /// deleted and, when includeCalcCell is false, not calculated. Otherwise isLeftRight picks
        /// the search direction that starts from that cell. With no live rows it returns false and
        /// changes no selection.
        /// </summary>
        public bool GetFirstCell(bool isLeftRight, bool includeCalcCell)
        {
            string key = null;
            string rowId = null;
            bool result = false;
            // Deleted rows are skipped only for choosing the starting row. The later searches walk
            // every row by position and filter on IsVisible instead.
            var rows = _b2Control.DataSource.Rows.Where(r => !r.Value.IsDeleted);
            if (!rows.Any())
            {
                return false;
            }

            var firstRow = rows.FirstOrDefault();
            // Columns[0] requires the first live row to have at least one cell. This direct check
            // does not look at grid column visibility, unlike the two searches.
            var cell = firstRow.Value.Columns[0];
            if (!cell.IsReadOnly && !cell.IsDeleted)
            {
                // This reduces to includeCalcCell || !cell.IsCalculate. Here the cell's own
                // IsCalculate flag is used, not the key binding's IsCalculated.
                if (includeCalcCell || (!includeCalcCell && !cell.IsCalculate))
                {

                    key = cell.Key;
                    rowId = firstRow.Value.Id;
                    CurrSelectCell(rowId, key);
                    return true;

                }
            }

            // The search starts from cell 0 and excludes it. Left-right looks first at cells 1..
            // of this row, and up-down looks first at column 0 of the rows below it.
            if (isLeftRight)
            {
                result = GetNextCellLR(includeCalcCell, firstRow.Value.Id, cell.Key, out key, out rowId);
            }
            else
            {
                result = GetNextCellUD(includeCalcCell, firstRow.Value.Id, cell.Key, out key, out rowId);
            }


            // The out values are only set on success, so the grid is left unchanged when neither
            // search finds a cell.
            if (result)
            {
                CurrSelectCell(rowId, key);
            }

            return result;

        }

        /// <summary>
        /// Focuses the grid cell for a data row Id and cell Key. The grid row is found through the
        /// "Id" column value, and the grid column is the one whose FieldName equals the cell's
        /// Name. The same Name-to-FieldName match is used by the searches to test visibility.
        /// </summary>
        private void CurrSelectCell(string rowId, string key)
        {


            // The grid control gets focus before the lookup, so it keeps focus even when the key
            // is not found below.
            GridView.GridControl.Focus();
            // This is a grid row handle, not a position in DataSource.Rows. The two can differ
            // when the grid is sorted or filtered, which is why the row is located by its Id
            // value.
            var focusRowHandle = GridView.LocateByValue("Id", rowId);
            string filedName = null;
            // Rows is indexed here by the row Id string, while the searches index it by position.
            var colldata = _b2Control.DataSource.Rows[rowId].Columns.FirstOrDefault(c => c.Key == key);

            if (colldata != null)
            {
                filedName = colldata.Name;
            }
            else
            {
                // If the key is not present in the row, the method returns before the current
                // selection is cleared.
                return;
            }

            // The old selection is cleared first so that only the target cell remains selected
            // after SelectCell.
            GridView.ClearSelection();
            GridView.Focus();
            GridView.FocusedRowHandle = focusRowHandle;
            // The focused handle is read back from the view. A row that LocateByValue could not
            // find gives a negative handle, and then no column is focused or scrolled to.
            if (GridView.FocusedRowHandle >= 0)
            {
                // If no grid column has this field name, FocusedColumn is assigned null.
                GridView.FocusedColumn = GridView.Columns.FirstOrDefault(c => c.FieldName == filedName);
                GridView.SelectCell(focusRowHandle, GridView.FocusedColumn);
                // Both the row and the column are scrolled into view, so a cell far to the right
                // in a wide grid is also shown.
                GridView.MakeRowVisible(focusRowHandle);
                GridView.MakeColumnVisible(GridView.FocusedColumn);
            }
        }



        /// <summary>
        /// Finds the next editable cell in reading order after (currRowId, currKey): first the
        /// later cells of the same row, then each later row from cell 0. It does not wrap to the
        /// top. For example, from cell 3 of the row at position 2 it checks cells 4.. of that row,
        /// then cells 0.. of position 3, and so on. A cell qualifies when its grid column is
        /// visible, its Key is not blank, it has a key binding, and it is neither read-only nor
        /// deleted.
        /// </summary>
        private bool GetNextCellLR(bool includeCalcCell, string currRowId, string currKey, out string key, out string rowId)
        {
            key = null;
            rowId = null;
            // The row is found by its Id and then turned into a position, because the loop below
            // walks Rows by index.
            var currRow = _b2Control.DataSource.Rows.FirstOrDefault(r => r.Value.Id == currRowId);
            int rowIndex = _b2Control.DataSource.Rows.IndexOf(currRow.Key);
            if (rowIndex < 0)
            {
                return false;
            }

            var cl = currRow.Value.Columns.FirstOrDefault(r => r.Key == currKey);
            // IndexOf finds the matched cell's position. A key that does not occur in the row
            // gives -1, and the method returns false.
            int currCellIndex = currRow.Value.Columns.IndexOf(cl);
            if (currCellIndex < 0)
            {
                return false;
            }


            // The loop starts at the current row so that the cells to its right are searched
            // before any later row.
            for (int i = rowIndex; i < (_b2Control.DataSource.Rows.Count); i++)
            {
                B2Row row = _b2Control.DataSource.Rows[i];
                if (row.IsVisible)
                {
                    for (int j = currCellIndex + 1; j < (row.Columns.Count); j++)
                    {
                        B2Cell cell = row.Columns[j];
                        // Visibility comes from the control's column whose FieldName equals the
                        // cell Name. The blank-key test comes before GetBinding, so cells with no
                        // key are never looked up.
                        if (_b2Control.Columns.FirstOrDefault(c => c.FieldName == cell.Name).Visible && !string.IsNullOrWhiteSpace(cell.Key))
                        {
                            // Editability is read partly from the cell (IsReadOnly, IsDeleted) and
                            // partly from its key binding (IsCalculated).
                            var kb = ReportKeyBindingContainer.GetBinding(cell.Key);
                            if (kb != null && !cell.IsReadOnly && !cell.IsDeleted)
                            {
                                // When calculated cells are excluded, only bindings with
                                // IsCalculated explicitly false qualify. A binding whose
                                // IsCalculated is null is skipped too.
                                if (includeCalcCell || (!includeCalcCell && kb.IsCalculated.HasValue && !kb.IsCalculated.Value))
                                {
                                    key = cell.Key;
                                    rowId = row.Id;
                                    return true;
                                }
                            }
                        }
                    }
                    // After the first visible row has been scanned, later rows are scanned from
                    // cell 0. Setting the index to -1 makes j start at 0.
                    currCellIndex = -1;
                }
            }

            // Reaching the last row without a match returns false with both out values null.
            return false;
        }

        /// <summary>
        /// Finds the next editable cell going down: first the rows below the current one in the
        /// same column, then each later column from the top row. Rows are indexed by position. For
        /// example, from column 1 of the row at position 2 it checks column 1 of rows 3.., then
        /// column 2 of rows 0.., then column 3 of rows 0... It does not wrap back to earlier
        /// columns.
        /// </summary>
        private bool GetNextCellUD(bool includeCalcCell, string currRowId, string currKey, out string key, out string rowId)
        {
            key = null;
            rowId = null;
            var currRow = _b2Control.DataSource.Rows.FirstOrDefault(r => r.Value.Id == currRowId);
            int rowIndex = _b2Control.DataSource.Rows.IndexOf(currRow.Key);
            if (rowIndex < 0)
            {
                return false;
            }

            var cl = currRow.Value.Columns.FirstOrDefault(r => r.Key == currKey);
            int currCellIndex = currRow.Value.Columns.IndexOf(cl);
            if (currCellIndex < 0)
            {
                return false;
            }
            // Column positions run up to the current row's cell count. Rows with fewer cells are
            // passed over by the bounds test inside the loop.
            for (int minCoount = currCellIndex; minCoount < currRow.Value.Columns.Count; minCoount++)
            {
                // Only the first column pass begins below the current row. The reset at the end of
                // each pass makes later passes begin at position 0.
                for (int i = rowIndex + 1; i < (_b2Control.DataSource.Rows.Count); i++)
                {
                    B2Cell cell;
                    // Hidden rows and rows too short to have this column position are skipped.
                    if (_b2Control.DataSource.Rows[i].IsVisible && minCoount < _b2Control.DataSource.Rows[i].Columns.Count)
                    {
                        cell = _b2Control.DataSource.Rows[i].Columns[minCoount];
                        // Unlike GetNextCellLR, this does not require a non-blank Key or a key
                        // binding. The calculated test below uses the cell's own IsCalculate flag.
                        if (_b2Control.Columns.FirstOrDefault(c => c.FieldName == cell.Name).Visible && !cell.IsReadOnly && !cell.IsDeleted)
                        {
                            if (includeCalcCell || (!includeCalcCell && !cell.IsCalculate))
                            {
                                key = cell.Key;
                                rowId = _b2Control.DataSource.Rows[i].Id;
                                return true;
                            }
                        }
                    }
                }
                // Setting -1 makes the next column's pass start at row 0, because i begins at
                // rowIndex + 1.
                rowIndex = -1;
            }
            // Returns false when every remaining column has been scanned with no match, leaving
            // key and rowId null.
            return false;
        }


        #region Cell Edit

        #region  CellLoad
        /// <summary>
        /// Handles the grid's CustomRowCellEdit event by building a new editor for the cell under
        /// the row handle and column field, chosen by the cell's ControlTypeEnum. Every handler
        /// captures this cell, so its writes go to this cell's Key through
        /// ReportKeyBindingContainer.SetValue. Dialog-based types get a ButtonEdit that opens their
        /// dialog, and the numeric and text types get a TextEdit with validation.
        /// </summary>
        public void onCustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs args)
        {
               // Negative row handles get no B2Cell lookup. Such cells, and cells with no B2Cell,
               // get no editor from this handler.
               B2Cell cell = (args.RowHandle < 0)?null:GetB2Cell(args.RowHandle, args.Column.FieldName);
                if (cell == null)
                {
                    return;
                }

                // List and any unlisted control type fall through without setting args.Editor.
                switch (cell.ControlTypeEnum)
                {
                    case ControlTypeEnum.Date:
                    case ControlTypeEnum.DateTime:
                        // The edit mask takes text shaped like two digits, dot, two digits, dot,
                        // four digits. Its display format matches the dd.MM.yyyy pattern that the
                        // Validating handler parses.
                        var dtEdit = new DevExpress.XtraEditors.DateEdit
                        {
                            Properties = { 
                                CharacterCasing = CharacterCasing.Upper, 
                                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                                DateTimeMaskCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US"),
                                DateTimeMaskManager = new DevExpress.Data.Mask.RegExpDateTimeMaskManager(),
                                Mask = {
                                    EditMask = "\\d\\d\\.\\d\\d\\.\\d\\d\\d\\d" ,
                                    AutoComplete = true,
                                    UseMaskAsDisplayFormat = true,
                                    IgnoreMaskBlank = true,
                                    SaveLiteral = true
                                    
                                },
                                EditMask = "dd.MM.yyyy",
                                DisplayFormat = {
                                    FormatType = DevExpress.Utils.FormatType.Custom,
                                    FormatString = "dd.MM.yyyy" ,
                                }
                                
                            },
                        };

                        dtEdit.Properties.Validating += (s, eventArgs) =>
                        {
                            // The store keeps dates as yyyy-MM-dd. For example, 05.03.2021 is
                            // stored as 2021-03-05. Nothing is stored when the text does not match
                            // dd.MM.yyyy, which includes an empty or partly typed value.
                            DateTime parsedDate;
                            if (!DateTime.TryParseExact(dtEdit.Text, "dd.MM.yyyy",
                                                       System.Globalization.CultureInfo.InvariantCulture,
                                                       System.Globalization.DateTimeStyles.None, out parsedDate))
                            {
                                return;
                            }
                            string val = parsedDate.ToString("yyyy-MM-dd");
                            // The value is written under the Key of the cell captured when the
                            // editor was built, even if grid focus has moved since.
                            this.ReportKeyBindingContainer.SetValue(cell.Key,
                                val,
                                false,
                                false,
                                false,
                                true,false,false,true);
                        };

                        args.Editor = dtEdit;
                        break;

                    // Address, Memo, Pattern, DictionaryInput, DictionaryEditListTree,
                    // DictionaryTree and FileInput editors share one shape. The editor is a
                    // ButtonEdit showing the cell's current text, and its button or a typed key
                    // opens a dialog for the cell. Delete clears the stored value instead.
                    case ControlTypeEnum.Address:
                            // The editor only shows the text. Values change through the dialog or
                            // the Delete key, never by typing into it.
                            var adEdit = new ButtonEdit
                            {
                                Text = cell.RepositoryItemMemoEdit.Text,
                            };

                            adEdit.ButtonClick += (s, eventArgs) =>
                                                      {
                                                          // The second argument is true only when the cell's
                                                          // CellType is "SL".
                                                          ShowAddressDialog(cell, cell.CellType == "SL");
                                                          this.MakeFocusedCellSelected();
                                                      };
                            adEdit.KeyDown += (s, eventArgs) =>
                                                  {
                                                      // Casting KeyData to char keeps the low 16 bits,
                                                      // which hold the key code without the modifier
                                                      // flags. So Shift+A is still seen as the letter 'A',
                                                      // and the Control flag is checked separately below.
                                                      if (eventArgs.KeyCode == Keys.Delete)
                                                      {
                                                          // Delete clears the value only when KeyTemplate
                                                          // differs from this fixed literal. When it matches,
                                                          // Delete does nothing.
                                                          if (cell.KeyTemplate != "000000000000")
                                                          {
                                                              // This is an empty string with the third flag set to
                                                              // true. The date and number editors pass false in
                                                              // that position when they store a typed value.
                                                              this.ReportKeyBindingContainer.SetValue(
                                                                  cell.Key,
                                                                  string.Empty,
                                                                  true,
                                                                  false,
                                                                  false,
                                                                  true, false,false,true);
                                                          }
                                                      }
                                                      else if (
                                                          char.IsLetterOrDigit(
                                                              (char) eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                                      {
                                                          // Ctrl combinations such as Ctrl+C do not open the
                                                          // dialog.
                                                          if (!eventArgs.Control)
                                                          {
                                                              ShowAddressDialog(cell, cell.CellType == "SL");
                                                              this.MakeFocusedCellSelected();
                                                          }
                                                      }
                                                  };

                            args.Editor = adEdit;

                        break;

                    // Memo cells follow the same button and key rules as Address cells, but open
                    // the memo dialog.
                    case ControlTypeEnum.Memo:
                            var mmEdit = new ButtonEdit
                            {
                                Text = cell.RepositoryItemMemoEdit.Text,
                             };

                            mmEdit.ButtonClick += (s, eventArgs) =>
                                                      {
                                                          ShowMemoDialog(cell);
                                                          this.MakeFocusedCellSelected();
                                                      };
                            mmEdit.KeyDown += (s, eventArgs) =>
                                                  {
                                                      if (eventArgs.KeyCode == Keys.Delete)
                                                      {
                                                          if (cell.KeyTemplate != "000000000000")
                                                          {
                                                              this.ReportKeyBindingContainer.SetValue(
                                                                  cell.Key,
                                                                  string.Empty,
                                                                  true,
                                                                  false,
                                                                  false,
                                                                  true, false,false,true);
                                                          }
                                                      }
                                                      else if (
                                                          char.IsLetterOrDigit(
                                                              (char) eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                                      {
                                                          if (!eventArgs.Control)
                                                          {
                                                              ShowMemoDialog(cell);
                                                              this.MakeFocusedCellSelected();
                                                          }
                                                      }
                                                  };

                            args.Editor = mmEdit;

                        break;

                    

                    // Pattern cells open the pattern input dialog under the same rules.
                    case ControlTypeEnum.Pattern:
                            var inputEdit = new ButtonEdit
                                                {
                                                    Text = cell.RepositoryItemMemoEdit.Text,
                                                };

                            inputEdit.ButtonClick += (s, eventArgs) =>
                                                         {
                                                             ShowPatternInputDialog(cell);
                                                             this.MakeFocusedCellSelected();
                                                         };
                            inputEdit.KeyDown += (s, eventArgs) =>
                                                     {
                                                         if (eventArgs.KeyCode == Keys.Delete)
                                                         {
                                                             if (cell.KeyTemplate != "000000000000")
                                                             {
                                                                 this.ReportKeyBindingContainer.SetValue(
                                                                     cell.Key,
                                                                     string.Empty,
                                                                     true,
                                                                     false,
                                                                     false,
                                                                     true, false,false,true);
                                                             }
                                                         }
                                                         else if (
                                                             char.IsLetterOrDigit(
                                                                 (char) eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                                         {
                                                             if (!eventArgs.Control)
                                                             {
                                                                 ShowPatternInputDialog(cell);
                                                                 this.MakeFocusedCellSelected();
                                                             }
                                                         }
                                                     };

                            args.Editor = inputEdit;

                            break;
                    case ControlTypeEnum.DictionaryInput:
                     
                            var diEdit = new ButtonEdit
                            {
                                Text = cell.RepositoryItemMemoEdit.Text,
                            };

                            diEdit.ButtonClick += (s, eventArgs) =>
                                                      {
                                                          // A button click passes the editor and the row
                                                          // handle captured when this editor was built, and -1
                                                          // as the last argument.
                                                          ShowDictionaryDialog(cell, s, args.RowHandle, -1);
                                                          this.MakeFocusedCellSelected();
                                                      };
                            diEdit.KeyDown += (s, eventArgs) =>
                                {
                                    if (eventArgs.KeyCode == Keys.Delete)
                                    {
                                        if (cell.KeyTemplate != "000000000000")
                                        {
                                            this.ReportKeyBindingContainer.SetValue(
                                                cell.Key,
                                                string.Empty,
                                                true,
                                                false,
                                                false,
                                                true, false,false,true);
                                        }
                                    }
                                    else if (char.IsLetterOrDigit((char)eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                        {
                                            if (!eventArgs.Control)
                                            {
                                                // A typed key passes -1 for the row handle, unlike
                                                // the button click above.
                                                ShowDictionaryDialog(cell, s, -1, -1);
                                                this.MakeFocusedCellSelected();
                                            }
                                        }
                                };

                            args.Editor = diEdit;

                            break;

                    

                    // DictionaryEditListTree cells open the dictionary database dialog under the
                    // same button and key rules.
                    case ControlTypeEnum.DictionaryEditListTree:
                            var dbdEdit = new ButtonEdit
                            {
                                Text = cell.RepositoryItemMemoEdit.Text,
                            };

                            dbdEdit.ButtonClick += (s, eventArgs) =>
                                                       {
                                                           ShowDictionaryDbDialog(cell);
                                                           this.MakeFocusedCellSelected();
                                                       };
                            dbdEdit.KeyDown += (s, eventArgs) =>
                                {
                                    if (eventArgs.KeyCode == Keys.Delete)
                                    {
                                        if (cell.KeyTemplate != "000000000000")
                                        {
                                            this.ReportKeyBindingContainer.SetValue(
                                                cell.Key,
                                                string.Empty,
                                                true,
                                                false,
                                                false,
                                                true, false,false,true);
                                        }
                                    }
                                    else if (char.IsLetterOrDigit((char)eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                        {
                                            if (!eventArgs.Control)
                                            {
                                                ShowDictionaryDbDialog(cell);
                                                this.MakeFocusedCellSelected();
                                            }
                                        }
                                };

                            args.Editor = dbdEdit;

                        break;

                    // DictionaryTree cells open the dictionary tree under the same button and key
                    // rules.
                    case ControlTypeEnum.DictionaryTree:                        
                            
                            var dtdEdit = new ButtonEdit
                            {
                                Text = cell.RepositoryItemMemoEdit.Text,
                            };

                            dtdEdit.ButtonClick += (s, eventArgs) =>
                                {
                                    ShowDictionaryTree(cell);
                                    this.MakeFocusedCellSelected();
                                };
                            dtdEdit.KeyDown += (s, eventArgs) =>
                            {
                              
                                 if (eventArgs.KeyCode == Keys.Delete)
                                    {
                                        if (cell.KeyTemplate != "000000000000")
                                        {
                                            this.ReportKeyBindingContainer.SetValue(
                                                cell.Key,
                                                string.Empty,
                                                true,
                                                false,
                                                false,
                                                true, false,false,true);
                                        }
                                    }
                                 else if (char.IsLetterOrDigit((char) eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                     {
                                         if (!eventArgs.Control)
                                         {
                                             ShowDictionaryTree(cell);
                                             this.MakeFocusedCellSelected();
                                         }
                                     }
                                    
                            };

                            args.Editor = dtdEdit;

                            break;

                    case ControlTypeEnum.FileInput:

                            var fiEdit = new ButtonEdit();
                           
                            // Only this editor checks RepositoryItemMemoEdit for null before
                            // reading its text. With no memo item the editor starts empty.
                            if (cell.RepositoryItemMemoEdit != null)
                            {
                                fiEdit.Text = cell.RepositoryItemMemoEdit.Text;
                            }

                            fiEdit.ButtonClick += (s, eventArgs) =>
                                                      {
                                                          ShowFileDialog(cell);
                                                          this.MakeFocusedCellSelected();
                                                      };
                            fiEdit.KeyDown += (s, eventArgs) =>
                                {
                                    if (eventArgs.KeyCode == Keys.Delete)
                                    {
                                        if (cell.KeyTemplate != "000000000000")
                                        {
                                            this.ReportKeyBindingContainer.SetValue(
                                                cell.Key,
                                                string.Empty,
                                                true,
                                                false,
                                                false,
                                                true, false,false,true);
                                        }
                                    }
                                    else if (char.IsLetterOrDigit((char)eventArgs.KeyData) || eventArgs.KeyCode == Keys.Space)
                                        {
                                            // Here a letter, digit or space opens the file dialog
                                            // whether or not Ctrl is held.
                                            ShowFileDialog(cell);
                                            this.MakeFocusedCellSelected();
                                        }
                                };

                            args.Editor = fiEdit;

                        break;

                    // Integer cells have two Validating handlers, which run in the order they were
                    // added. The first checks the format mask and the numeric range and may
                    // cancel. The second parses again and stores the value only if validation was
                    // not cancelled. Empty text passes both without storing anything.
                    case ControlTypeEnum.Integer:

                            var txtEdit =
                                new DevExpress.XtraEditors.TextEdit
                                {
                                    Properties = {
                                        CharacterCasing = CharacterCasing.Upper,
                                        Mask = {
                                            MaskType =
                                                DevExpress.XtraEditors.Mask.MaskType.Numeric,
                                        },
                                        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple
                                    },
                                };
                            // Checks the typed number against the cell's FormatMask and can cancel
                            // validation, which keeps the editor open. It also resets
                            // _isFormatError, which other code can set.
                            txtEdit.Validating += (s, e) =>
                                                            {
                                                                TextEdit te = s as TextEdit;
                                                                if (te != null)
                                                                {
                                                                    if (!string.IsNullOrEmpty(te.Text))
                                                                    {
                                                                        // Separators are normalized before both the mask
                                                                        // check and decimal.TryParse, so both see the same
                                                                        // string.
                                                                        string nValue =
                                                                            ViewModel.Utils.NumberFormatHelper.
                                                                                ReplaceNumberSeparators(te.Text);
                                                                        // A non-empty result is the mismatch message, which
                                                                        // is appended to the dialog text. An empty result
                                                                        // means the value fits the mask.
                                                                        string validFormat =
                                                                            ViewModel.Utils.NumberFormatHelper.ValidateFormatMask(
                                                                                nValue, cell.Properties.FormatMask,
                                                                                cell.Properties.EditorTypeEnum);
                                                                        // When _isFormatError is already set, no message is
                                                                        // shown. Validation is still cancelled silently by
                                                                        // the check further down.
                                                                        if (!string.IsNullOrEmpty(validFormat) &&
                                                                            !_isFormatError)
                                                                        {
                                                                            DevExpress.XtraEditors.XtraMessageBox.Show(
                                                                                string.Format(
                                                                                    "Несоответствие формату ввода значения.\n\nВведенное значение {0}.\n" +
                                                                                    validFormat, nValue),
                                                                                "Несоответствие формату",
                                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Error);
                                                                            e.Cancel = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            decimal numValue;
                                                                            // decimal.TryParse uses the current culture and
                                                                            // fails on text outside decimal's range. The dialog
                                                                            // then reports an out-of-range value.
                                                                            if (!string.IsNullOrWhiteSpace(nValue) &&
                                                                                !decimal.TryParse(nValue, out numValue) &&
                                                                                !_isFormatError)
                                                                            {
                                                                                DevExpress.XtraEditors.XtraMessageBox.Show(
                                                                                    string.Format(
                                                                                        "Введенное значение выходит за рамки допустимого диапазона.",
                                                                                        nValue), "Ошибка",
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Error);
                                                                                e.Cancel = true;
                                                                            }
                                                                        }

                                                                        // A pending _isFormatError always cancels
                                                                        // validation. The flag is then cleared, so it
                                                                        // affects only one validation pass.
                                                                        if (_isFormatError)
                                                                        {
                                                                            e.Cancel = true;
                                                                            _isFormatError = false;
                                                                        }

                                                                        // The flag is cleared on every non-empty pass, so a
                                                                        // stale value cannot cancel a later edit.
                                                                        _isFormatError = false;
                                                                    }
                                                                }
                                                            };
                            // The second handler parses the text again and stores it. It does
                            // nothing when the first handler has already cancelled validation.
                            txtEdit.Validating += (s, e) =>
                                                      {
                                                          TextEdit te = s as TextEdit;
                                                          // The first handler runs earlier, and when it has
                                                          // set e.Cancel nothing is parsed or stored here.
                                                          if (te != null && !e.Cancel)
                                                          {
                                                              if (!string.IsNullOrEmpty(te.Text))
                                                              {
                                                                  string nValue =
                                                                      ViewModel.Utils.NumberFormatHelper.
                                                                          ReplaceNumberSeparators(te.Text);
                                                                  // When the normalized text is blank, TryParse is
                                                                  // skipped and numValue stays 0, so the else branch
                                                                  // stores 0.
                                                                  decimal numValue = 0;
                                                                  if (
                                                                      !string.IsNullOrWhiteSpace(
                                                                          nValue) &&
                                                                      !decimal.TryParse(nValue,
                                                                                        out
                                                                                            numValue))
                                                                  {
                                                                      DevExpress.XtraEditors.XtraMessageBox.Show(
                                                                          string.Format(
                                                                              "Введенное значение выходит за рамки допустимого диапазона.",
                                                                              nValue), "Ошибка",
                                                                          MessageBoxButtons.OK,
                                                                          MessageBoxIcon.Error);
                                                                      e.Cancel = true;
                                                                  }
                                                                  else
                                                                  {
                                                                      // The value is formatted with the cell's FormatMask.
                                                                      // Without a mask the fallback pattern's optional #
                                                                      // digits drop trailing zeros, so 12.50 becomes
                                                                      // "12.5". TrimZero then receives the same mask.
                                                                      this.ReportKeyBindingContainer.SetValue(
                                                                          cell.Key,
                                                                          ViewModel.Utils.
                                                                              NumberFormatHelper.TrimZero(
                                                                                  numValue.ToString(
                                                                                      cell.Properties.
                                                                                           FormatMask ??
                                                                                      "0.#############################"),
                                                                                  cell.Properties.FormatMask),
                                                                          false,
                                                                          false,
                                                                          false,
                                                                          true,false,false,true);
                                                                  }
                                                              }
                                                          }
                                                      };
                            args.Editor = txtEdit;

                            break;
                    // Float cells use a single Validating handler. It parses like the Integer path
                    // but does no mask check and ignores FormatMask when storing.
                    case ControlTypeEnum.Float:

                            var flEdit =
                                new DevExpress.XtraEditors.TextEdit
                                {
                                    Properties = {
                                        CharacterCasing = CharacterCasing.Upper,
                                        Mask = {
                                            MaskType =
                                                DevExpress.XtraEditors.Mask.MaskType.Numeric,
                                        },
                                        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple
                                    },
                                };
                            flEdit.Validating += (s, e) =>
                                                    {
                                                        TextEdit te = s as TextEdit;
                                                        if (te != null)
                                                        {
                                                            if (!string.IsNullOrEmpty(te.Text))
                                                            {
                                                                string nValue =
                                                                    ViewModel.Utils.NumberFormatHelper.
                                                                        ReplaceNumberSeparators(te.Text);
                                                                // Blank normalized text skips TryParse, so numValue
                                                                // keeps its initial 0 and 0 is stored.
                                                                decimal numValue = 0;
                                                                if (
                                                                    !string.IsNullOrWhiteSpace(
                                                                        nValue) &&
                                                                    !decimal.TryParse(nValue,
                                                                                      out
                                                                                          numValue))
                                                                {
                                                                    DevExpress.XtraEditors.XtraMessageBox.Show(
                                                                        string.Format(
                                                                            "Введенное значение выходит за рамки допустимого диапазона.",
                                                                            nValue), "Ошибка",
                                                                        MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Error);
                                                                    // A parse failure cancels validation and stores
                                                                    // nothing, so the previous stored value is kept.
                                                                    e.Cancel = true;
                                                                }
                                                                else
                                                                    this.ReportKeyBindingContainer.SetValue(
                                                                        cell.Key,
                                                                        numValue.ToString("0.#############################"),
                                                                        false,
                                                                        false,
                                                                        false,
                                                                        true,false,false,true);
                                                            }
                                                        }
                                                    };
                            args.Editor = flEdit;

                            break;

                    // Plain input cells only enforce MaxLength. This handler never cancels
                    // validation and never calls SetValue.
                    case ControlTypeEnum.Input:

                            var inEdit =
                                new DevExpress.XtraEditors.TextEdit
                                {
                                    Properties = {
                                        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple
                                    },
                                };
                            inEdit.Validating += (s, e) =>
                                                    {
                                                        TextEdit te = s as TextEdit;
                                                        if (te != null)
                                                        {
                                                            if (!string.IsNullOrEmpty(te.Text))
                                                            {
                                                                // A MaxLength of 0 or less, or missing Properties,
                                                                // means no length limit.
                                                                if (cell.Properties != null &&
                                                                    cell.Properties.MaxLength > 0 &&
                                                                    te.Text.Length > cell.Properties.MaxLength)
                                                                {
                                                                    DevExpress.XtraEditors.XtraMessageBox.Show(
                                                                        "Значение укорочено до максимальной длины - " +
                                                                        cell.Properties.MaxLength + " символов.",
                                                                        "Превышена максимальная длина поля",
                                                                        MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Information);
                                                                    // The text is cut to its first MaxLength characters
                                                                    // after the message. For example, MaxLength 5 turns
                                                                    // "abcdefg" into "abcde".
                                                                    te.Text = te.Text.Substring(0, cell.Properties.MaxLength);
                                                                }
                                                            }
                                                        }
                                                    };
                            args.Editor = inEdit;

                            break;

                    // List cells get no editor from this handler.
                    case ControlTypeEnum.List:

                            break;
                    default:
                        break;
                }
           
        }
        #endregion

        #endregion
    }
}
