/*
 * Builds a DevExpress banded grid for one B2BigGrid report model and decides how it gets its rows.
 * Execute stores the model, the BigDataParams, a row cache and the shared cell editors in fields,
 * configures the view, and then lays out bands and columns through CreateBandsColumns,
 * CreateBandsRecursive and CreateColumn. A grid without a CellId is handed to a B2BigGridBinding
 * that is registered in B2BindingContainer. A grid with a CellId is filled from a DataTable of
 * child rows fetched through the CSLA data portal. CreateBoundDataTable reads Bpr, which Execute
 * sets, so Execute has to run first on the same controller instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.Filter;
using Csla;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Client.Main.Controller.BigData.Utils;

namespace DrasaVex.Client.Main.Controller
{
    public class B2BigGridController
    {
        /// <summary>
        /// Resolved once per controller from the service locator; Execute uses it to get the
        /// dictionary container that dialog-column lookups call.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        B2KeyBindingContainer Bk;
        private BigDataParams Bpr;
        /// <summary>
        /// Row cache keyed by report, document, part, database and table. CreateUnboundDataTable
        /// uses it to register a new row id when the document has no rows, and creates it itself if
        /// Execute has not run.
        /// </summary>
        private B2RowsCashContainer cash;
        /// <summary>
        /// Shared editor set for date, money, numeric and default columns. Dialog columns create
        /// their own instance instead, so this one must exist before CreateColumn runs.
        /// </summary>
        private B2CellEditors cedit;

        private IB2DictionaryContainer _dict;
        /// <summary>
        /// Model of the last grid built. Dialog lookup handlers read its ReportId when they fire,
        /// so a later Execute on the same controller changes which report they query.
        /// </summary>
        private B2BigGrid _b2Model;

        /// <summary>
        /// Every call overwrites the fields, so one controller instance describes only the grid it
        /// built last.
        /// </summary>
        public GridControl Execute(B2BigGrid b2Model, BigDataParams bpr)
        {
            var grid = new GridControl();
            var gridView = new BandedGridView();
            // One font object is shared by the row, column header and band header appearances, so
            // all three render at the same size.
            var gridFont = new Font("Microsoft Sans Serif", 8.25F);

            Bk = B2KeyBindingContainer.GetContainer(b2Model.ReportId);
            Bpr = bpr;

            cash = B2RowsCashContainer.GetInstance(b2Model.ReportId, bpr.DocId, bpr.PartNo, null, bpr.DbName, bpr.TbNo);

            cedit = new B2CellEditors();

            _b2Model = b2Model;

            grid.MainView = gridView;
            grid.Name = "gridControl";
            grid.TabIndex = 0;
            grid.ViewCollection.AddRange(new BaseView[] { gridView });

            gridView.GridControl = grid;
            gridView.Name = "gridView";
            gridView.OptionsView.ShowGroupPanel = false;
            // Rows grow to fit their tallest cell, which suits the word-wrapped headers and cell
            // text.
            gridView.OptionsView.RowAutoHeight = true;
            // With ColumnAutoWidth off, columns keep the widths from the model instead of being
            // squeezed to the control width.
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.ShowBands = b2Model.ShowBands;
            gridView.OptionsView.ShowColumnHeaders = b2Model.ShowColumnHeaders;
            gridView.OptionsHint.ShowCellHints = true;
            gridView.OptionsSelection.MultiSelect = true;
            // Cell selection with multi-select lets a user pick a block of cells, which the
            // clipboard settings below copy as plain text without headers.
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Default;

            // Filtering, sorting, grouping and moving are all switched off, so the on-screen
            // layout stays in the band and column order built from the model.
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowBandMoving = false;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowChangeBandParent = false;
            gridView.OptionsCustomization.AllowChangeColumnParent = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;

            gridView.Appearance.BandPanel.TextOptions.WordWrap = WordWrap.Wrap;
            gridView.Appearance.Row.Font = gridFont;
            gridView.Appearance.HeaderPanel.Font = gridFont;
            gridView.Appearance.BandPanel.Font = gridFont;
            gridView.Appearance.Row.TextOptions.VAlignment = VertAlignment.Center;

            gridView.OptionsFind.AllowFindPanel = false;
            // The view-wide read-only flag applies on top of the per-column ReadOnly and AllowEdit
            // settings made in CreateColumn.
            gridView.OptionsBehavior.ReadOnly = b2Model.IsReadOnly;

            gridView.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsClipboard.ClipboardMode = DevExpress.Export.ClipboardMode.PlainText;
            gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;


            // Resolved before the columns are built; dialog-column handlers read this field when a
            // user clicks, enters or double-clicks a cell.
            _dict = _container.Resolve<IB2DictionaryContainer>();

            // Passing CellId decides whether CreateColumn assigns cell editors: only child-row
            // grids, where CellId is set, get typed editors.
            CreateBandsColumns(b2Model, gridView, b2Model.CellId);

            // Without a CellId the grid gets no DataSource here. The binding is given the model,
            // the grid and the report ids, and it subscribes to events before it is registered.
            if (!b2Model.CellId.HasValue)
            {
                var binding = new B2BigGridBinding(b2Model, grid, b2Model.ReportId, b2Model.ReportPartId)
                {
                    B2ControlType = b2Model.Type,
                    UiControlType = grid.GetType().ToString(),
                };
                binding.SubscribeToEvents();
                B2BindingContainer.Instance.Register(binding);
                
            } else
            {
                // CreateBoundDataTable already assigns the table through view.GridControl, which
                // is this grid because gridView.GridControl was set above. It also needs Bpr,
                // which is set earlier in this method.
                grid.DataSource = CreateBoundDataTable(b2Model, gridView);                
            }

            return grid;
        }

        /// <summary>
        /// Bands and columns are added in creation order, and that order is the left-to-right order
        /// on screen. If the model has bands, each column with a blank BandName first gets its own
        /// top-level band captioned by CaptionBand. Each model band is then built with its child
        /// bands and the columns whose BandName matches. Without bands, every column gets its own
        /// band. Example: column A with a blank BandName, columns B and C in band "X", and band X
        /// give band A holding A, then band X holding B and C.
        /// </summary>
        private void CreateBandsColumns(B2BigGrid aB2Grid, BandedGridView gridView, long? cellId)
        {
            if (aB2Grid.Bands != null && aB2Grid.Bands.Any())
            {
                // Only reached when Bands is non-null and non-empty; BandColumns is enumerated
                // without a null check in both branches.
                foreach (var col in aB2Grid.BandColumns.Where(w => string.IsNullOrWhiteSpace(w.BandName)))
                {
                    var band = new GridBand
                    {
                        Name = col.CaptionBand,
                        Caption = col.CaptionBand,
                        Visible = col.Visible,
                        Tag = col.HintBand,
                        RowCount = col.RowCount,
                        AppearanceHeader =
                        {
                            TextOptions =
                            {
                                HAlignment = DevExpress.Utils.HorzAlignment.Center,
                                WordWrap = DevExpress.Utils.WordWrap.Wrap
                            },
                            Options = { UseTextOptions = true }
                        }
                    };
                    // The hint text itself stays in Tag; the image only marks the header as having
                    // one, at its far edge.
                    if (!string.IsNullOrEmpty(col.HintBand))
                    {
                        band.Image = Resources.CellHelp_16x16;
                        band.ImageAlignment = StringAlignment.Far;
                    }
                    gridView.Bands.Add(band);
                    CreateColumn(band, col, cellId);
                }

                foreach (var oneBand in aB2Grid.Bands)
                {
                    var band = new GridBand
                    {
                        Name = oneBand.Caption,
                        Caption = oneBand.Caption,
                        Visible = oneBand.Visible,
                        RowCount = oneBand.RowCount,
                        Tag = oneBand.Hint,
                        AppearanceHeader =
                        {
                            TextOptions =
                            {
                                HAlignment = DevExpress.Utils.HorzAlignment.Center,
                                WordWrap = DevExpress.Utils.WordWrap.Wrap
                            },
                            Options = { UseTextOptions = true }
                        }
                    };
                    if (!string.IsNullOrEmpty(oneBand.Hint))
                    {
                        band.Image = Resources.CellHelp_16x16;
                        band.ImageAlignment = StringAlignment.Far;
                    }

                    gridView.Bands.Add(band);

                    if (oneBand.Childs != null)
                    {
                        // Child bands are nested before this band's own columns are added.
                        CreateBandsRecursive(aB2Grid, oneBand, band, cellId);
                    }
                    
                    // A column whose BandName matches no band anywhere in the tree is never added
                    // to the view.
                    foreach (
                        var col in
                            aB2Grid.BandColumns.Where(bc => bc.BandName == oneBand.BandName))
                    {
                        CreateColumn(band, col, cellId);
                    }

                    // Once the band's columns exist, MinWidth drops from the column width set in
                    // CreateColumn to zero, so columns inside named bands can be narrowed. The
                    // blank-band columns added above keep MinWidth equal to their width.
                    foreach (var colum in band.Columns)
                    {
                        ((BandedGridColumn)colum).MinWidth = 0;
                    }
                }
            }
            else
            {
                // Fallback layout: one band per column, captioned and hinted by the column's
                // CaptionBand and HintBand. MinWidth is reset to zero here too.
                foreach (var col in aB2Grid.BandColumns)
                {
                    var band = new GridBand
                    {
                        Name = col.CaptionBand,
                        Caption = col.CaptionBand,
                        Visible = col.Visible,
                        Tag = col.HintBand,
                        RowCount = col.RowCount,
                        AppearanceHeader =
                        {
                            TextOptions =
                            {
                                HAlignment = DevExpress.Utils.HorzAlignment.Center,
                                WordWrap = DevExpress.Utils.WordWrap.Wrap
                            },
                            Options = { UseTextOptions = true }
                        }
                    };
                    if (!string.IsNullOrEmpty(col.HintBand))
                    {
                        band.Image = Resources.CellHelp_16x16;
                        band.ImageAlignment = StringAlignment.Far;
                    }
                    gridView.Bands.Add(band);
                    CreateColumn(band, col, cellId);

                    foreach (var colum in band.Columns)
                    {
                        ((BandedGridColumn)colum).MinWidth = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one column from the model and adds it to the band. System columns cannot be
        /// edited, whatever their ReadOnly flag says.
        /// </summary>
        private void CreateColumn(GridBand band, B2BigGridBandColumn colInfo, long? cellId)
        {
            BandedGridColumn column;
            column = new BandedGridColumn
            {
                Caption = colInfo.Caption,
                FieldName = colInfo.FieldName,
                Visible = colInfo.Visible,
                Width = colInfo.Width,
                MinWidth = colInfo.Width, // Чтобы не было растягивания колонок
                Tag = colInfo.Hint,

                OptionsColumn =
                {
                    AllowSort = DevExpress.Utils.DefaultBoolean.False,
                    ReadOnly = colInfo.Properties.IsReadOnly,
                    AllowEdit = !(colInfo.IsSystem),
                },
                AppearanceHeader =
                {
                    TextOptions =
                    {
                        HAlignment = DevExpress.Utils.HorzAlignment.Center,
                        WordWrap = DevExpress.Utils.WordWrap.Wrap
                    },
                    Options = { UseTextOptions = true }
                },
                AppearanceCell =
                {
                    BackColor = colInfo.Properties.BColor,
                    BackColor2 = colInfo.Properties.BColor,
                    TextOptions = { HAlignment = ConvertUtils.ConvertHorizontalAlignment(colInfo.Properties.Alignment) },
                    Options =
                    {
                        UseTextOptions = true,
                        UseForeColor = true
                    }
                }
            };


            if (!string.IsNullOrEmpty(colInfo.Hint))
            {
                column.Image = Resources.CellHelp_16x16;
                column.ImageAlignment = StringAlignment.Far;
                // The 16-pixel header icon takes room from the caption, so the width grows by 16
                // while MinWidth keeps the original width. Example: Width 100 with a hint becomes
                // 116, and MinWidth stays 100.
                column.Width += 16;
            }

            // Editors are chosen only when cellId has a value; otherwise ColumnEdit is left unset
            // here. The cell Type checks come before the editor type, so a Date or money column
            // keeps its typed editor even when its EditorTypeEnum is Dialog.
            if (cellId.HasValue)
            {

                // дата
                if (colInfo.Properties.Type == CellTypeEnum.Date)
                {
                    column.ColumnEdit = cedit.DateTimeEditor;
                }

                // сумма
                else if (colInfo.Properties.Type == CellTypeEnum.MoneyWithFraction)
                {
                    column.ColumnEdit = cedit.AmountEditor;
                }
                else if (colInfo.Properties.Type == CellTypeEnum.MoneyWithDoubleFraction)
                {
                    column.ColumnEdit = cedit.DoubleAmountEditor;
                }
                else if (colInfo.Properties.Type == CellTypeEnum.MoneyWithQuatroFraction)
                {
                    column.ColumnEdit = cedit.QuatroAmountEditor;
                }

                // числовое
                else if (colInfo.Properties.Type == CellTypeEnum.Double)
                {
                    column.ColumnEdit = cedit.NumericEditor;                    
                }

                else if (colInfo.Properties.EditorTypeEnum == CellEditorTypeEnum.Dialog)
                {
                    // Each dictionary column gets its own ButtonEditor instance with its own set of
                    // handlers. Each handler captures that column's colInfo, so a click, enter or
                    // double-click runs only that column's lookup.
                    var cR = new B2CellEditors().ButtonEditor;
                    // Click, enter and double-click run the same lookup. The current cell text, or
                    // an empty string when EditValue is null, goes to GetDictionary with the
                    // report id and the column's DictKey. Only when that returns true does the
                    // cell take the chosen name, if SetDictValue is set, or else the code.
                    cR.ButtonClick += (sender, eventArgs) =>
                    {
                        var edit = sender as TextEdit;

                        string code, name;
                        List<string> masks;
                        if (_dict.GetDictionary(_b2Model.ReportId, 
                            colInfo.DictKey, out code, out name, out masks,
                            (edit.EditValue ?? "").ToString()))

                            edit.EditValue = colInfo.SetDictValue ? name : code;
                    };
                    // Runs the same lookup as soon as the cell editor gets focus, so no click is
                    // needed.
                    cR.Enter += (sender, eventArgs) =>
                    {
                        var edit = sender as TextEdit;
                        string code, name;
                        List<string> masks;
                        if (_dict.GetDictionary(_b2Model.ReportId,
                            colInfo.DictKey, out code, out name, out masks, 
                            (edit.EditValue ?? "").ToString()))
                            edit.EditValue = colInfo.SetDictValue ? name : code;
                    };
                    cR.DoubleClick += (sender, eventArgs) =>
                    {

                        var edit = sender as TextEdit;
                        string code, name;
                        List<string> masks;
                        if (_dict.GetDictionary(_b2Model.ReportId,
                            colInfo.DictKey, out code, out name, out masks, 
                            (edit.EditValue ?? "").ToString()))
                            edit.EditValue = colInfo.SetDictValue ? name : code;
                    };
                    column.ColumnEdit = cR;
                    
                }

                # region default

                else
                {
                    // Any other type without a dialog editor falls back to the shared plain text
                    // editor.
                    column.ColumnEdit = cedit.DefaulTextEditor;
                }

                # endregion default
            }
            

            // The grid treats this column as unbound, with values of type object, instead of
            // reading FieldName from the data source.
            if (colInfo.IsUnbound)
            {
                column.UnboundType = UnboundColumnType.Object;
            }
            

            band.Columns.Add(column);
        }

        /// <summary>
        /// Repeats the top-level band loop for each level of Childs. The child band is attached
        /// under parentBand, its own children are built before its columns, and its columns'
        /// MinWidth is reset to zero. Recursion stops at a band whose Childs is null.
        /// </summary>
        private void CreateBandsRecursive(B2BigGrid aB2Grid, B2GridBand bandInfo, GridBand parentBand,
            long? cellId)
        {
            foreach (var oneBand in bandInfo.Childs)
            {
                GridBand band;
                band = new GridBand
                {
                    Name = oneBand.Caption,
                    Caption = oneBand.Caption,
                    Visible = oneBand.Visible,
                    Tag = oneBand.Hint,
                    RowCount = oneBand.RowCount,
                    AppearanceHeader =
                    {
                        TextOptions =
                        {
                            HAlignment = DevExpress.Utils.HorzAlignment.Center,
                            WordWrap = DevExpress.Utils.WordWrap.Wrap
                        },
                        Options = { UseTextOptions = true }
                    }
                };
                if (!string.IsNullOrEmpty(oneBand.Hint))
                {
                    band.Image = Resources.CellHelp_16x16;
                    band.ImageAlignment = StringAlignment.Far;
                }
                parentBand.Children.Add(band);

                if (oneBand.Childs != null)
                {
                    CreateBandsRecursive(aB2Grid, oneBand, band, cellId);
                }

                foreach (
                    var col in
                        aB2Grid.BandColumns.Where(bc => bc.BandName == oneBand.BandName))
                {
                    CreateColumn(band, col, cellId);
                }

                foreach (var colum in band.Columns)
                {
                    ((BandedGridColumn)colum).MinWidth = 0;
                }
            }
        }

        /// <summary>
        /// Fills the view with a list of row ids for the document rather than cell values. docId
        /// must be a GUID string, or the Guid constructor throws before any fetch. The filter, when
        /// given, goes into the fetch criteria.
        /// </summary>
        public object CreateUnboundDataTable(B2BigGrid aB2Grid, BandedGridView view, string docId, string partNo, string dbNo, string tbNo, Filter filter = null)
        {
            var dataList = new List<BdId>();

            // The cache is created here from the given ids only if Execute has not already set it;
            // an existing cache is reused as is.
            if (cash == null)
            {
                cash = B2RowsCashContainer.GetInstance(aB2Grid.ReportId, docId, partNo, null, dbNo,
                    tbNo);

            }

            var rowIds = Csla.DataPortal.Fetch<ListRowIdInfo>(new ListRowIdInfoCriteria(
                (new Guid(docId)), partNo, dbNo, false, tbNo, filter));

            foreach (var rowId in rowIds.RowIds)
            {
                dataList.Add(new BdId()
                {
                    Id = rowId
                });
            }
            // An empty document still shows one row, whose id comes from cash.Register, so the
            // grid is never empty.
            if (rowIds.RowIds.Count == 0)
            {
                dataList.Add( new BdId(){Id = cash.Register()});
            }


            view.GridControl.DataSource = dataList;

            // RefreshDataSource makes the grid reload the list it was just given.
            view.GridControl.RefreshDataSource();

            return dataList;
        }

        /// <summary>
        /// Builds one string column per model field name, keyed by "Id", and loads the child rows
        /// of the cell named by CellId. It needs Bpr from Execute, a non-null CellId, and a field
        /// named "Id" among the model's columns.
        /// </summary>
        public DataTable CreateBoundDataTable(B2BigGrid aB2Grid, BandedGridView view)
        {
            var r = new DataTable();
            foreach (var b2GridBandColumn in aB2Grid.BandColumns)
            {
                r.Columns.Add(b2GridBandColumn.FieldName);
            }
            // The primary key makes duplicate ids throw when rows are added, both here and in
            // AddDataTableRow.
            r.PrimaryKey = new DataColumn[] { r.Columns["Id"] };

            var childRowList = Csla.DataPortal.Fetch<ChildRowInfoList>(new ListChildRowsInfoCriteria((new Guid(Bpr.DocId)), Bpr.PartNo, aB2Grid.CellId.Value, Bpr.DbName, Bpr.TbNo));


            foreach (var child in childRowList)
            {
                var dr = r.NewRow();
                dr["Id"] = child.Id;
                var i = 0;
                // ColNum and Value are read in parallel: the i-th value goes to the column "Col"
                // plus the i-th number. Example: ColNum 3, 5, 7 with Value "a", "b" sets Col3 to
                // "a" and Col5 to "b", and leaves Col7 empty. A number that has no such column in
                // the table throws.
                foreach (var colNum in child.ColNum)
                {
                    if(i < child.Value.Count)
                        dr["Col" + colNum] = child.Value[i];
                    i++;
                }
                r.Rows.Add(dr);
            }

            // With no child rows, a single placeholder row with Id -1 is added and stored as text
            // in the string Id column.
            if (childRowList.Count == 0)
            {
                var dr = r.NewRow();
                dr["Id"] = -1;
                r.Rows.Add(dr);
            }

            // Execute assigns this table to the grid again after this call returns.
            view.GridControl.DataSource = r;
            view.GridControl.RefreshDataSource();

            return r;
        }

        /// <summary>
        /// Appends a row holding only the given id, with the other columns left null. A duplicate
        /// id throws only where Id is the table's primary key, as in tables built by
        /// CreateBoundDataTable.
        /// </summary>
        public DataRow AddDataTableRow(DataTable table, int idRow)
        {
            var r = table.NewRow();
            r["Id"] = idRow;
            table.Rows.Add(r);
            return r;
        }
    }
}
