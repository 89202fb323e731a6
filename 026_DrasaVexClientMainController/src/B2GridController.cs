/*
 * Builds a DevExpress banded grid from a B2Grid model and wires it into the report's binding
 * containers. Execute configures the view, then calls CreateBands, CreateColumns, SetFixedBands
 * and CreateDataTable in that order. It then registers one grid binding plus one key binding per
 * qualifying cell. The band and column builders read the report id that Execute stores, so they
 * only work after Execute has set it. The public row methods (add, insert, refresh) fill or extend
 * an existing table using the same cell-to-column mapping as the initial build, and ConvertAlign
 * maps model alignment onto DevExpress alignment.
 */
namespace DrasaVex.Client.Main.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using Helpers.CellMergeHelper;
    using Bindings;
    using System.Linq;
    using ViewModel;
    using ViewModel.DataGrid;
    using ViewModel.DataGridSource;
    using ViewModel.Enums;
    using Core;
    using Domain.Util;

    /// <summary>
    /// Holds per-report state (Bk, _reportId) that each Execute call overwrites, so an instance
    /// reflects the last grid it built.
    /// </summary>
    public class B2GridController
    {

        /// <summary>
        /// Key binding container of the current report, fetched in Execute and used to register one
        /// binding per qualifying cell.
        /// </summary>
        private B2KeyBindingContainer Bk;
        /// <summary>
        /// Report id stored by Execute; the band and column builders resolve the B2Report through
        /// it to look up configured band widths.
        /// </summary>
        private String _reportId;
        /// <summary>
        /// Returns the configured grid with its data already bound; isWizard and item are only
        /// passed on to the B2GridBinding.
        /// </summary>
        public GridControl Execute(B2Grid b2Model, bool isWizard = false, DevExpress.XtraLayout.LayoutControlItem item = null)
        {
            var grid = new GridControl();
            var gv = new BandedGridView();

            var font = new Font("Tahoma", 8.25f);

            // Both fields must be set here, before CreateBands and CreateColumns run, because
            // those helpers look up the report by _reportId.
            Bk = B2KeyBindingContainer.GetContainer(b2Model.ReportId);
            _reportId = b2Model.ReportId;

            grid.MainView = gv;
            grid.Name = "gridControl";
            grid.TabIndex = 0;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gv });
            gv.GridControl = grid;
            gv.Name = "gridView";

            // The report-level MinRowHeight flag turns automatic row height off, so rows keep a
            // fixed height.
            var b2Report = (B2Report)B2BindingContainer.Instance.GetReportBinding(_reportId).B2Control;

            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsView.RowAutoHeight = !b2Report.MinRowHeight;
            gv.OptionsView.ColumnAutoWidth = false;
            gv.OptionsView.ShowBands = b2Model.ShowBands;
            gv.OptionsView.ShowColumnHeaders = b2Model.ShowColumnHeaders;
            // Focus stays on the current row when moving past its last cell instead of jumping to
            // the next row.
            gv.OptionsNavigation.AutoMoveRowFocus = false;
            gv.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;

            gv.OptionsSelection.MultiSelect = true;
            // Cell-mode multi-select lets users pick rectangular blocks, which the clipboard
            // settings below copy as plain text without headers.
            gv.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;

            gv.OptionsCustomization.AllowFilter = false;
            gv.OptionsCustomization.AllowBandMoving = false;
            gv.OptionsCustomization.AllowColumnMoving = false;
            gv.OptionsCustomization.AllowGroup = false;
            gv.OptionsCustomization.AllowChangeBandParent = false;
            gv.OptionsCustomization.AllowChangeColumnParent = false;
            gv.OptionsCustomization.AllowQuickHideColumns = false;

            gv.OptionsMenu.EnableColumnMenu = false;
            gv.OptionsMenu.EnableFooterMenu = false;

            gv.Appearance.BandPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

            gv.Appearance.Row.Font = font;
            gv.Appearance.Row.Options.UseFont = true;
            gv.Appearance.HeaderPanel.Font = font;
            gv.Appearance.BandPanel.Font = font;
            gv.Appearance.Row.TextOptions.VAlignment = VertAlignment.Center;

            gv.OptionsFind.AllowFindPanel = false;
            gv.OptionsBehavior.ReadOnly = b2Model.IsReadOnly;

            gv.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            gv.OptionsClipboard.ClipboardMode = DevExpress.Export.ClipboardMode.PlainText;
            gv.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;

            // One merge helper is shared by column creation (header merges), table filling (cell
            // merges) and the binding, so all three see the same merge lists.
            var mergeHelper = new MyCellMergeHelper(gv) { B2Grid = b2Model };
            // Bands must exist before columns, because CreateColumns walks gridView.Bands and
            // matches them to the model by name; fixing runs last because it reads each column's
            // OwnerBand.
            this.CreateBands(b2Model, gv);
            this.CreateColumns(b2Model, gv, mergeHelper);
            this.SetFixedBands(b2Model, gv);
            grid.DataSource = this.CreateDataTable(b2Model, b2Model.DataSource.Rows, gv, mergeHelper);
            var gridBinding = new B2GridBinding(b2Model, grid, b2Model.ReportId, b2Model.ReportPartId, isWizard, item)
            {
                B2ControlType = b2Model.Type,
                UiControlType = grid.GetType().ToString(),
                CellMergeHelper = mergeHelper,
            };

            // Event subscription and registration happen before the cell loop, because every key
            // binding created below points at this gridBinding.
            gridBinding.SubscribeToEvents();
            B2BindingContainer.Instance.Register(gridBinding);
            // Deleted rows are skipped here, but hidden rows are not, so hidden rows still get key
            // bindings even though CreateDataTable leaves them out of the table.
            foreach (var rowItem in b2Model.DataSource.Rows.Where(r => !r.Value.IsDeleted))
            {
                // Only cells that are editable, calculated or bound get a key binding; the Id
                // column and cells without a key are excluded.
                foreach (var cellItem in rowItem.Value.Columns
                    .Where(c => (c.IsReadOnly == false || c.IsCalculate == true || c.IsBind == true) &&
                        c.Name != "Id" && !String.IsNullOrEmpty(c.Key)))
                {
                    // An existing binding for the same key, from an earlier registration, supplies
                    // Value and OldValue in place of the model's values. For example, if it holds
                    // "5" and the model cell holds "3", the new binding carries "5".
                    var ok = Bk.GetBinding(cellItem.Key);

                    Bk.Register(new B2KeyBinding
                                   {
                                       Binding = gridBinding,
                                       FieldName = cellItem.Name,
                                       RowId = rowItem.Value.Id,
                                       Key = cellItem.Key,
                                       KeyTemplate = cellItem.KeyTemplate,
                                       Type = ControlTypeEnum.TableBoxCell,
                                       Value = ok != null ? ok.Value : cellItem.Value,
                                       OldValue = ok != null ? ok.OldValue : cellItem.OldValue,
                                       RowNumber = Convert.ToInt32(CellKey.GetRow_N(cellItem.Key)),
                                       SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cellItem.Key)),
                                       FormatMask = cellItem.Properties.FormatMask,
                                       CellType = cellItem.CellType,
                                       TemplateValue = cellItem.Properties.TemplateValue,
                                       IsCalculated = cellItem.IsCalculate
                                   }, false, true);

                    // When the earlier binding's value differs and it is not marked deleted, its
                    // value is pushed back through Bk.SetValue and its OldValue is copied onto the
                    // model cell.
                    if (ok != null && (ok.Value != cellItem.Value || ok.OldValue != cellItem.OldValue))
                    {
                        if (!ok.IsDeleted)
                        {
                            Bk.SetValue(cellItem.Key, ok.Value, true);
                            cellItem.OldValue = ok.OldValue;
                        }
                    }

                }
            }

            // Initialization is forced so that the view is built before UpdateGridSize sizes the
            // grid.
            if (grid.IsLoaded == false)
                grid.ForceInitialize();
            if (b2Model.AutoHeight)
                gridBinding.UpdateGridSize();
            return grid;
        }

        /// <summary>
        /// Fixes the owner bands of the first ColsFixed columns to the left. It returns without
        /// changes when ColsFixed is 0, when there are fewer columns than ColsFixed, or when any
        /// band already has a fixed style from the model. Because a whole band is fixed, with
        /// ColsFixed 2 and columns A and B in band1 and C in band2, band1 and all of its columns
        /// freeze while band2 does not.
        /// </summary>
        private void SetFixedBands(B2Grid b2Model, BandedGridView gridView)
        {
            if (b2Model.ColsFixed == 0 || gridView.Columns.Count < b2Model.ColsFixed ||
                gridView.Bands.Any(b => b.Fixed != FixedStyle.None))
                return;
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (i < b2Model.ColsFixed)
                {
                    gridView.Columns[i].OwnerBand.Fixed = FixedStyle.Left;
                }
            }
        }

        /// <summary>
        /// Creates one root GridBand per model band. An empty caption becomes a single space, and
        /// the hint is kept in Tag. A band with an IdBand takes its width from the report. Each
        /// listed font style is toggled with XOR, so [Bold, Italic] gives bold italic, while [Bold,
        /// Bold] cancels back to regular. The Any check skips the loop when the list is empty or
        /// only Regular.
        /// </summary>
        private void CreateBands(B2Grid aB2Grid, BandedGridView gridView)
        {
            foreach (var band in aB2Grid.Bands)
            {
                var bv = new GridBand
                {
                    Name = band.BandName,
                    Caption = string.IsNullOrEmpty(band.Caption) ? " " : band.Caption,
                    Visible = band.Visible,
                    RowCount = band.RowCount,
                    Fixed = band.IsFixedRight ? FixedStyle.Right : (band.IsFixedLeft ? FixedStyle.Left : FixedStyle.None),
                    AppearanceHeader =
                        {
                            TextOptions =
                                {
                                    HAlignment = ConvertAlign(band.Align),
                                    WordWrap = WordWrap.Wrap
                                },
                            Options =
                                {
                                    UseTextOptions = true,
                                    UseBackColor = true,
                                    UseFont = true
                                }
                        },
                    Tag = band.Hint
                };

                if (string.IsNullOrWhiteSpace(band.IdBand) == false)
                {
                    var b2Report =
                        (B2Report) B2BindingContainer.Instance.GetReportBinding(_reportId).B2Control;
                    var wdth = b2Report.GetWidth(band.IdBand);
                    if (wdth != null)
                        bv.Width = wdth.Value;
                }

                if (string.IsNullOrEmpty(band.Hint) == false)
                {
                    bv.Image = Properties.Resources.CellHelp_16x16;
                    bv.ImageAlignment = StringAlignment.Far;
                }


                bv.AppearanceHeader.BackColor = band.BColor;
                if (band.FontStyle.Any(f => f != FontStyle.Regular))
                {
                    foreach (var style in band.FontStyle)
                    {
                        bv.AppearanceHeader.Font = new Font(bv.AppearanceHeader.Font,
                            bv.AppearanceHeader.Font.Style ^ style);
                    }
                }

                // Child bands are built recursively and attached before this band joins the view.
                this.CreateBandsRecursive(bv, band);
                gridView.Bands.Add(bv);
            }
        }

        /// <summary>
        /// Applies the same band setup to every child band at any depth; recursion ends at a band
        /// whose Childs is null.
        /// </summary>
        private void CreateBandsRecursive(GridBand parentBand, B2GridBand parentGridBandInfo)
        {
            if (parentGridBandInfo.Childs != null)
            {
                foreach (var band in parentGridBandInfo.Childs)
                {
                    var bv = new GridBand
                    {
                        Name = band.BandName,
                        Caption = string.IsNullOrEmpty(band.Caption) ? " " : band.Caption,
                        
                        Visible = band.Visible,
                        RowCount = band.RowCount,
                        Fixed = band.IsFixedRight ? FixedStyle.Right : (band.IsFixedLeft ? FixedStyle.Left : FixedStyle.None),

                        AppearanceHeader =
                            {
                                TextOptions =
                                    {
                                        HAlignment = ConvertAlign(band.Align),
                                        WordWrap = WordWrap.Wrap
                                    },
                                Options =
                                    {
                                        UseTextOptions = true,
                                        UseBackColor = true,
                                        UseFont = true
                                    }
                            },
                        Tag = band.Hint

                    };

                    if (string.IsNullOrWhiteSpace(band.IdBand) == false)
                    {
                        var b2Report =
                            (B2Report) B2BindingContainer.Instance.GetReportBinding(_reportId).B2Control;
                        var wdth = b2Report.GetWidth(band.IdBand);
                        if (wdth != null)
                            bv.Width = wdth.Value;
                    }

                    if (string.IsNullOrEmpty(band.Hint) == false)
                    {
                        bv.Image = Properties.Resources.CellHelp_16x16;
                        bv.ImageAlignment = StringAlignment.Far;
                    }

                    bv.AppearanceHeader.BackColor = band.BColor;
                    if (band.FontStyle.Any(f => f != FontStyle.Regular))
                    {
                        foreach (var style in band.FontStyle)
                        {
                            bv.AppearanceHeader.Font = new Font(bv.AppearanceHeader.Font,
                                bv.AppearanceHeader.Font.Style ^ style);
                        }
                    }

                    this.CreateBandsRecursive(bv, band);
                    parentBand.Children.Add(bv);
                }
            }
        }

        /// <summary>
        /// Each root band is matched to its model band by name with First, so an unmatched name
        /// throws InvalidOperationException, and with duplicate names the first match wins. Header
        /// merges are only computed when headers are shown.
        /// </summary>
        private void CreateColumns(B2Grid aB2Grid, BandedGridView gridView, MyCellMergeHelper mergeHelper)
        {
            foreach (GridBand band in gridView.Bands)
            {
                var bandInfo = aB2Grid.Bands.First(b => b.BandName == band.Name);
                this.CreateColumnsRecursive(band, bandInfo);
            }
            if (aB2Grid.ShowColumnHeaders)
                mergeHelper.FindColumnHeadersForMerge();
        }

        /// <summary>
        /// Descends into child bands first and then adds this band's own columns. Each child band's
        /// name must match one of the model band's Childs, because the looked-up info is
        /// dereferenced.
        /// </summary>
        private void CreateColumnsRecursive(GridBand band, B2GridBand bandInfo)
        {
            if (band.HasChildren)
            {
                foreach (GridBand childBand in band.Children)
                {
                    var childBandInfo =
                        bandInfo.Childs.FirstOrDefault(c => c.BandName == childBand.Name);
                    this.CreateColumnsRecursive(childBand, childBandInfo);
                }
            }

            if (bandInfo.Columns == null)
                return;
            
            this.CreateBandColumn(band, bandInfo);
        }

        /// <summary>
        /// Adds the model's columns to one band. The first column gets 17 pixels extra when the
        /// band has a hint, each hinted column adds 16, and the sum is scaled by Zoom. For example,
        /// a hinted band, first column Width 100, column hint and Zoom 1.25 give (100+17+16)*1.25 =
        /// 166.25, which Convert.ToInt32 turns into 166.
        /// </summary>
        private void CreateBandColumn(GridBand band, B2GridBand bandInfo)
        {
            bool isFirstColumn = true;
            int hintIconWidth = 0;

            if (!string.IsNullOrEmpty(bandInfo.Hint))
            {
                hintIconWidth = 17;
                
            }

            foreach (var column in bandInfo.Columns)
            {

                var width = column.Width + (isFirstColumn ? hintIconWidth : 0);

                var col = new BandedGridColumn
                              {
                                  Caption = column.Caption,
                                  FieldName = column.FieldName,
                                  Visible = column.Visible,
                                  OptionsColumn = { AllowSort = DevExpress.Utils.DefaultBoolean.False },
                                  Tag = column.Hint,
                                  AppearanceHeader =
                                      {
                                          TextOptions =
                                              {
                                                  HAlignment = HorzAlignment.Center,
                                                  WordWrap = WordWrap.Wrap
                                              },
                                          Options =
                                              {
                                                  UseTextOptions = true,
                                                  UseBackColor = true,
                                                  UseFont = true
                                              }
                                      }
                              };
                // Unbound columns get an Object type here and no DataTable column in
                // CreateDataTable.
                if (column.IsUnbound)
                    col.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                if (!string.IsNullOrEmpty(column.Hint))
                {
                    col.Image = Properties.Resources.CellHelp_16x16;
                    col.ImageAlignment = StringAlignment.Far;
                    width += 16;
                }
                // MinWidth is pinned to the computed width while columns are added, then reset to
                // 0 for every column of the band after the loop.
                col.Width = Convert.ToInt32(width * column.Zoom);
                col.MinWidth = col.Width;
                col.AppearanceHeader.BackColor = column.BColor;
                if (column.FontStyle.Any(f => f != FontStyle.Regular))
                {
                    foreach (var style in column.FontStyle)
                    {
                        band.AppearanceHeader.Font = new Font(band.AppearanceHeader.Font,
                            band.AppearanceHeader.Font.Style ^ style);
                    }
                }

                band.Columns.Add(col);
                isFirstColumn = false;
            }
            foreach (BandedGridColumn col in band.Columns)
            {
                col.MinWidth = 0;
            }
            // A configured report width for this band, set after all columns are added, replaces
            // the band's width.
            if (string.IsNullOrWhiteSpace(bandInfo.IdBand) == false)
            {
                var b2Report = (B2Report) B2BindingContainer.Instance.GetReportBinding(_reportId).B2Control;
                var wdth = b2Report.GetWidth(bandInfo.IdBand);
                if (wdth != null)
                    band.Width = wdth.Value;
            }
        }

        /// <summary>
        /// Builds a new table for the visible, non-deleted rows and rebuilds both merge lists from
        /// scratch, which is why they are cleared first. Each bound model column becomes a string
        /// column; the view parameter is not read.
        /// </summary>
        public DataTable CreateDataTable(B2Grid aB2Grid, OrderedDictionary<string, B2Row> rows, BandedGridView view, MyCellMergeHelper helper)
        {
            var table = new DataTable();

            helper.HMergedCells.Clear();
            helper.VMergedCells.Clear();

            foreach (var column in aB2Grid.Columns)
            {
                if (!column.IsUnbound)
                    table.Columns.Add(column.FieldName);
            }

            // The Id primary key lets Rows.Find locate rows by row id in the insert methods; ids
            // come from dictionary keys, so they are unique.
            table.PrimaryKey = new[] {table.Columns["Id"]};

            // Merge indices recorded later refer to positions in this filtered list, which are the
            // displayed row positions.
            var actualRowsList = rows.Where(r => r.Value.IsVisible && !r.Value.IsDeleted).ToList();

            CreateDataTableRows(table, actualRowsList, helper);

            return table;
        }

        /// <summary>
        /// Fills one DataRow per row and records merges. The Id column gets the dictionary key,
        /// other columns copy the cell Value when the row has such a cell and are left unset
        /// otherwise. Horizontal merges come from the row's start and end indexes, vertical ones
        /// from comparing each row with the next.
        /// </summary>
        private static void CreateDataTableRows(DataTable dataTable, List<KeyValuePair<string, B2Row>> actualRowsList, MyCellMergeHelper helper)
        {
            var vMergeColumns = helper.GetVMergedColumns();


            for (int i = 0; i < actualRowsList.Count; i++)
            {
                var r = actualRowsList[i];
                var dataRow = dataTable.NewRow();
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    if (dataTable.Columns[j].ColumnName == "Id")
                    {
                        dataRow[j] = r.Key;
                        continue;
                    }

                    if (r.Value[dataTable.Columns[j].ColumnName] != null)
                        dataRow[j] = r.Value[dataTable.Columns[j].ColumnName].Value;
                }
                // A horizontal merge is only recorded when the start index is below the end index,
                // so equal or reversed indexes add nothing.
                if (r.Value.StartCellMergeIndex < r.Value.EndCellMergeIndex)
                    helper.AddHMergedCell(i, r.Value.StartCellMergeIndex, r.Value.EndCellMergeIndex, null);
                if (vMergeColumns != null)
                {
                    foreach (var col in vMergeColumns)
                    {
                        // The last row has no successor, so it never opens a vertical merge.
                        if (i < actualRowsList.Count - 1)
                        {
                            var nextR = actualRowsList[i + 1];
                            var currCell = r.Value[col.FieldName];
                            var nextCell = nextR.Value[col.FieldName];

                            // Two adjacent cells merge vertically only when both are read-only and
                            // share a non-blank value. For column values "A","A","B", pair (0,1)
                            // merges and (1,2) does not; "A","A","A" yields the pairs (0,1) and
                            // (1,2).
                            if (currCell.IsReadOnly && nextCell.IsReadOnly 
                                && currCell.Value == nextCell.Value
                                && !string.IsNullOrWhiteSpace(currCell.Value)
                                && !string.IsNullOrWhiteSpace(nextCell.Value))
                                helper.AddVMergedCell(i, i + 1, col.FieldName);
                        }
                    }
                }
                // Rows are appended in list order, so index i passed to the helper equals the
                // row's table position.
                dataTable.Rows.Add(dataRow);
            }
        }
         
        /// <summary>
        /// Maps one row onto a new, unattached DataRow with the same column rules as
        /// CreateDataTableRows but records no merges.
        /// </summary>
        private DataRow CreateDataTableRow(DataTable dataTable, KeyValuePair<string, B2Row> r)
        {
            var dataRow = dataTable.NewRow();

            for (int j = 0; j < dataTable.Columns.Count; j++)
            {
                if (dataTable.Columns[j].ColumnName == "Id")
                {
                    dataRow[j] = r.Key;
                    continue;
                }

                if (r.Value[dataTable.Columns[j].ColumnName] != null)
                    dataRow[j] = r.Value[dataTable.Columns[j].ColumnName].Value;
            }

            return dataRow;
        }

        /// <summary>
        /// Returns a new table rather than updating the current one, and rebuilds the merge lists
        /// along the way.
        /// </summary>
        public DataTable RefreshDataTable(B2Grid aB2Grid, OrderedDictionary<string, B2Row> rows, BandedGridView view, MyCellMergeHelper helper)
        {
            return this.CreateDataTable(aB2Grid, rows, view, helper);
        }

        /// <summary>
        /// Appends the row at the end; no merge entries are added for it.
        /// </summary>
        public DataRow AddDataTableRow(DataTable table, B2Row b2Row, MyCellMergeHelper helper)
        {
            DataRow dataRow = this.CreateDataTableRow(table, new KeyValuePair<string, B2Row>(b2Row.Id, b2Row));

            table.Rows.Add(dataRow);
            return dataRow;
        }

        /// <summary>
        /// Places the new row at the current position of firstGroupRowId, found through the Id key.
        /// If the id is absent, IndexOf returns -1 and InsertAt throws IndexOutOfRangeException.
        /// </summary>
        public DataRow InsertBeforeDataTableRow(DataTable table, B2Row b2Row, string firstGroupRowId, MyCellMergeHelper helper)
        {
            DataRow dataRow = this.CreateDataTableRow(table, new KeyValuePair<string, B2Row>(b2Row.Id, b2Row));

            int ind = table.Rows.IndexOf(table.Rows.Find(firstGroupRowId));

            table.Rows.InsertAt(dataRow, ind);
            return dataRow;
        }

        /// <summary>
        /// Places the new row just after firstGroupRowId. If the id is absent, IndexOf returns -1,
        /// so the row goes to position 0.
        /// </summary>
        public DataRow InsertAfteDataTableRow(DataTable table, B2Row b2Row, string firstGroupRowId, MyCellMergeHelper helper)
        {
            DataRow dataRow = this.CreateDataTableRow(table, new KeyValuePair<string, B2Row>(b2Row.Id, b2Row));

            int ind = table.Rows.IndexOf(table.Rows.Find(firstGroupRowId));

            table.Rows.InsertAt(dataRow, ind + 1);
            return dataRow;
        }

        /// <summary>
        /// Places the new row at rowId's position, pushing that row down one place.
        /// </summary>
        public DataRow InsertAtDataTableRow(DataTable table, B2Row b2Row, string rowId, MyCellMergeHelper helper)
        {
            DataRow dataRow = this.CreateDataTableRow(table, new KeyValuePair<string, B2Row>(b2Row.Id, b2Row));

            int ind = table.Rows.IndexOf(table.Rows.Find(rowId));

            table.Rows.InsertAt(dataRow, ind);
            return dataRow;
        }

        /// <summary>
        /// Left maps to Near and Right to Far; Center and any other value fall back to Center.
        /// </summary>
        public static HorzAlignment ConvertAlign(CellAlignmentEnum align)
        {
            HorzAlignment hAlign = HorzAlignment.Center;
            switch (align)
            {
                case CellAlignmentEnum.Left:
                    hAlign = HorzAlignment.Near;
                    break;
                case CellAlignmentEnum.Right:
                    hAlign = HorzAlignment.Far;
                    break;
                case CellAlignmentEnum.Center:
                    hAlign = HorzAlignment.Center;
                    break;
            }

            return hAlign;
        }
    }
}
