/*
 * Builds a DevExpress banded grid that shows one report dictionary and registers a binding for it.
 * Execute reads the report's calculator and runs the preview expression and the list expression.
 * When the list expression is set, AddToModel replaces the model's rows with its deduplicated
 * results. The bands and columns are then built from the model's band tree, and CreateDataTable
 * fills a DataTable through the row filter, the dictionary filter and the enabled flag. The
 * controller keeps the model, the calculator and the last table in fields, so each Execute call
 * overwrites the state left by the previous one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;

namespace DrasaVex.Client.Main.Controller
{
    public class B2DictionaryGridController
    {
        /// <summary>
        /// Model of the grid being built; it is replaced on each Execute call and read by every
        /// helper.
        /// </summary>
        private B2DictionaryGrid _model;
        /// <summary>
        /// Calculator of the report whose ReportId matches the model; it evaluates the preview and
        /// list expressions.
        /// </summary>
        private B2Calculate rep;
        /// <summary>
        /// Table behind the grid's rows; CreateDataTable replaces it on each call.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Builds the grid in a fixed order: view options, then expression evaluation that may
        /// replace the model's rows, then bands, columns and data table, then the binding. Bands
        /// and columns must exist before the data source is assigned.
        /// </summary>
        public GridControl Execute(B2DictionaryGrid obj)
        {
            _model = obj;

            var gridControl = new GridControl();
            var gridView = new BandedGridView();
            // FirstOrDefault is dereferenced directly, so a report matching ReportId has to be in
            // the list.
            rep = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == _model.ReportId).Bc;
            //
            // gridControl
            //
            gridControl.Location = new System.Drawing.Point(0, 0);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl1";
            gridControl.Size = new System.Drawing.Size(200, 200);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new BaseView[] {gridView});
            //
            // gridView и всвязи с ней колонны
            //
            gridView.GridControl = gridControl;
            gridView.Name = "gridView1";
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView.Appearance.BandPanel.TextOptions.WordWrap = WordWrap.NoWrap;
            gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            gridView.OptionsView.RowAutoHeight = true;
            // Leaving the grid drops the checkbox selection.
            gridView.LostFocus += (sender, args) => { gridView.ClearSelection(); };
            //настройка элементов
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.FindFilterText = obj.SearchText;
            gridView.OptionsCustomization.AllowBandMoving = false;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsView.ShowColumnHeaders = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;

            gridView.RowCellStyle += (sender, e) =>
            {
                // Focused and selected rows get the same background. A row whose "enable" cell is
                // false gets dim text; a missing or null value leaves the default colour.
                if (gridView.FocusedRowHandle == e.RowHandle)
                    e.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
                else if (gridView.IsRowSelected(e.RowHandle))
                    e.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;

                // CreateDataTableRow writes the enabled flag into a string column as "True" or
                // "False", and Convert.ToBoolean parses it back here.
                var enable = gridView.GetRowCellValue(e.RowHandle, "enable");
                if ((enable != null) && (!Convert.ToBoolean(enable)))
                    e.Appearance.ForeColor = B2Color.Dim;
            };

            B2FormulaList.Instance.ClearFormulaValues(_model.ReportId);

            // Empties the table left by an earlier call, which is still the data source of the
            // grid that call returned.
            if(_dataTable != null)
                _dataTable.Clear();

            // The value from TurnBeforeProcess is handed back to TurnAfterProcess once the
            // expressions have run. int.MinValue is only a default; when no report matches, both
            // calls are skipped.
            int tb = int.MinValue;
            var rpt = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == _model.ReportId);
            if(rpt != null)
                tb = rpt.TurnBeforeProcess();
            if (!string.IsNullOrEmpty(_model.ExpressPreview))
                rep.Express(_model.ExpressPreview, _model.Cell, _model.OrderNums);
            // A list expression rebuilds the model's rows before any bands or columns are created.
            if (!String.IsNullOrEmpty(_model.Express))
                AddToModel();
            if (rpt != null)
                rpt.TurnAfterProcess(tb);

            //1) строим гриды
            //bands    
            CreateBands(_model, gridView);
            //columns
            CreateColumns(_model, gridView);

            // Columns stretch to fill the grid only when fewer than four are visible.
            gridView.OptionsView.ColumnAutoWidth = gridView.Columns.Count(c => c.Visible) < 4;

            CreateDataTable(_model, _model.DataSource);

            // Layout for a static dictionary (no list expression) with exactly three model
            // columns, where every row carries a single cell.
            if (_model.Columns.Count == 3 && String.IsNullOrEmpty(_model.Express) && (_model.DataSource.Count > 0))
            {
                bool haveUnion = _model.DataSource.Any(ds => ds.Value.Columns.Count != 1);
                if (!haveUnion)
                {
                    // The first row's only field marks the band to keep. Each band whose first
                    // column has another field is hidden, and each visible band is set to five
                    // times the width of the first band.
                    string fName = _model.DataSource.FirstOrDefault().Value.Columns[0].Name;
                    foreach (GridBand band in gridView.Bands.Where(b=> b.Columns.Count > 0 && b.Columns[0].FieldName != fName))
                    {
                        band.Visible = false;
                    }
                    foreach (GridBand band in gridView.Bands.Where(b=>b.Visible))
                    {
                        band.Width = gridView.Bands[0].Width * 5;
                    }
                }
            }

            //показываем бэнды
            gridView.OptionsView.ShowBands = true;
            //назначаем для грида - дата источник и применяем настройки бэнду, colums и datasource (final)
            gridControl.DataSource = _dataTable;
           
            
            //2) добавляем биндинг для таблицы не обязательно биндить все гриды, можно выбрать только те, которые необходимы
            var dictionaryGridBinding = new B2DictionaryGridBinding(_model, gridControl) { B2ControlType = _model.Type, UiControlType = gridControl.GetType().ToString(), GridView = gridView, ReportId = _model.ReportId, ReportPartId = _model.ReportPartId };
            // The binding subscribes to the grid's events and is registered globally under this
            // report and report part.
            dictionaryGridBinding.SubscribeToEvents();
            B2BindingContainer.Instance.Register(dictionaryGridBinding);

            return gridControl;
        }

        /// <summary>
        /// Rebuilds the model's rows from the list expression. If the expression yields nothing,
        /// DataSource stays null and ShowBands keeps its value.
        /// </summary>
        private void AddToModel()
        {
            _model.DataSource = null;
            // Formula values are cleared again so the list expression does not reuse values cached
            // by the preview expression.
            B2FormulaList.Instance.ClearFormulaValues(_model.ReportId);

            B2List list = rep.ExpressList(_model.Express, _model.Cell);

            if (list == null || list.Rows.Count == 0) 
                return;

            _model.DataSource = new Dictionary<string, ViewModel.DictionaryGrid.B2DictionaryRow>();

            // Rows whose cells are all blank are skipped; Distinct relies on the equality of the
            // row type.
            foreach (B2ListRowCell rowCells in list.Rows.Where(rr => rr.Cells.Any(c => !String.IsNullOrWhiteSpace(c.Value))).Distinct())
            {
                B2DictionaryRow dr = new B2DictionaryRow { Columns = new List<B2DictionaryCell>() };
                // A fresh GUID is both the dictionary key and the row's "Id" cell.
                string buff = Guid.NewGuid().ToString();
                int i = 0;
                foreach (B2ListCell cell in rowCells.Cells)
                {
                    // Cells map to model columns by position; cells past the last model column are
                    // dropped, and blank values become "".
                    if (i >= _model.Columns.Count)
                        break;
                    dr.Columns.Add(new B2DictionaryCell { Name = _model.Columns[i].FieldName, Value = String.IsNullOrWhiteSpace(cell.Value) ? "" : cell.Value });
                    i++;
                }
                dr.Columns.Add(new B2DictionaryCell { Name = "Id", Value = buff });

                // Starts true so the first row is always added. For each stored row the flag is
                // reset to false and becomes true at the first differing non-Id cell. If it stays
                // false, the new row duplicates that stored row and is not added.
                bool notCopy = true;
                foreach (B2DictionaryRow row in _model.DataSource.Values)
                {
                    int j = 0;
                    notCopy = false;
                    foreach (B2DictionaryCell cell in row.Columns)
                    {
                        // Example: the stored row {A="1", B="x", Id=g1} and the new row {A="1",
                        // B="x", Id=g2} differ only in Id, which is ignored, so the new row is
                        // dropped.
                        if (!Equals(cell.Value, dr[j].Value) && dr[j].Name != "Id")
                        {
                            notCopy = true;
                            break;
                        }
                        j++;
                    }
                    if (notCopy == false)
                        break;
                }
                if (notCopy)
                    _model.DataSource.Add(buff, dr);
            }
            // Bands are hidden for rows built from an expression.
            _model.ShowBands = false;
        }

        /// <summary>
        /// Creates one top-level band for each band in the model, with centred, non-wrapping
        /// headers, and attaches its child bands recursively.
        /// </summary>
        private void CreateBands(B2DictionaryGrid aB2Grid, BandedGridView gridView)
        {
            foreach (var bandInfo in aB2Grid.Bands)
            {
                var band = new GridBand()
                    {
                        Name = bandInfo.BandName,
                        Caption = bandInfo.Caption,
                        Visible = bandInfo.Visible,
                        RowCount = bandInfo.RowCount,
                        AppearanceHeader =
                        {
                            TextOptions = {HAlignment = HorzAlignment.Center, WordWrap = WordWrap.NoWrap},
                            Options = {UseTextOptions = true}
                        }
                    };
                CreateBandsRecursive(band, bandInfo);
                gridView.Bands.Add(band);
            }
        }

        /// <summary>
        /// Band names are copied from the model so that CreateColumns can later match view bands
        /// back to their band info by name.
        /// </summary>
        private void CreateBandsRecursive(GridBand parentBand, B2DictionaryGridBand parentGridBandInfo)
        {
            if (parentGridBandInfo.Childs != null)
                foreach (var childGridBandInfo in parentGridBandInfo.Childs)
                {
                    var childBand = new GridBand
                        {
                            Name = childGridBandInfo.BandName,
                            Caption = childGridBandInfo.Caption,
                            Visible = childGridBandInfo.Visible,
                            RowCount = childGridBandInfo.RowCount,
                            AppearanceHeader =
                            {
                                TextOptions = {HAlignment = HorzAlignment.Center, WordWrap = WordWrap.NoWrap},
                                Options = {UseTextOptions = true}
                            }
                        };
                    CreateBandsRecursive(childBand, childGridBandInfo);
                    parentBand.Children.AddRange(new[] { childBand });
                }
        }

        /// <summary>
        /// Walks the top-level bands of the view, looks up each one's info by name and adds the
        /// columns of its child bands before its own.
        /// </summary>
        private void CreateColumns(B2DictionaryGrid aB2Grid, BandedGridView gridView)
        {
            foreach (GridBand band in gridView.Bands)
            {
                B2DictionaryGridBand bandInfo = aB2Grid.Bands.First(b => b.BandName == band.Name);
                if (band.HasChildren)
                    CreateColumnsRecursive(band, bandInfo);
                if (bandInfo.Columns != null)
                    foreach (B2DictionaryGridColumn columnInfo in bandInfo.Columns)
                    {
                        var column = new BandedGridColumn
                            {
                                Caption = columnInfo.Caption,
                                FieldName = columnInfo.FieldName,
                                Visible = columnInfo.Visible && columnInfo.Width > 5,
                                Width = columnInfo.Width,
                                OptionsColumn = { FixedWidth = false },
                                ColumnEdit = new RepositoryItemMemoEdit()
                            };
                        // One hidden column hides the whole band that holds it.
                        if (!column.Visible)
                            band.Visible = false;

                        band.Columns.Add(column);
                    }
            }
        }

        /// <summary>
        /// Same column rules as CreateColumns, applied down the child bands matched by name;
        /// FixedWidth is not set here.
        /// </summary>
        private void CreateColumnsRecursive(GridBand band, B2DictionaryGridBand bandInfo)
        {
            if (band.HasChildren)
                foreach (GridBand childBand in band.Children)
                {
                    B2DictionaryGridBand childBandInfo =
                        bandInfo.Childs.FirstOrDefault(c => c.BandName == childBand.Name);
                    CreateColumnsRecursive(childBand, childBandInfo);
                }
            if (bandInfo.Columns != null)
                foreach (B2DictionaryGridColumn columnInfo in bandInfo.Columns)
                {
                    var column = new BandedGridColumn
                    {
                        Caption = columnInfo.Caption,
                        FieldName = columnInfo.FieldName,
                        Visible = columnInfo.Visible && columnInfo.Width > 5,
                        Width = columnInfo.Width,
                        ColumnEdit = new RepositoryItemMemoEdit()
                    };
                    if (!column.Visible)
                        band.Visible = false;
                    band.Columns.Add(column);
                }
        }

        #region формирование datatable

        /// <summary>
        /// Builds one column per model field, then adds each row that passes the row filter and the
        /// dictionary filter.
        /// </summary>
        private void CreateDataTable(B2DictionaryGrid aB2Grid, Dictionary<string, B2DictionaryRow> rows)
        {

            //создание таблицы
            _dataTable = new DataTable();

            //формирование колонок
            foreach (var column in aB2Grid.Columns)
            {
               // Added by name only, so every column holds strings.
               _dataTable.Columns.Add(column.FieldName);
            }
 
            //формирование строк
            int i = 0;
            B2Calculate bc = StandardReport.B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == _model.ReportId).Bc;
            // With no rows, the table keeps its columns but stays empty.
            if (rows == null || rows.Count == 0)
                return;
           
            string valFil = "";           
            string valNam = "";
            if (!String.IsNullOrWhiteSpace(_model.DictFilter))
            {                
                // Example: "concat(#KOD=;ABC)" becomes "#KOD=;ABC)" after upper-casing and
                // removing "CONCAT(", then splits into "#KOD=" and "ABC)".
                var fl = aB2Grid.DictFilter.ToUpper().Replace("CONCAT(", "").Split(';').ToList();
                // The filter is applied only when there are exactly two non-blank parts. The first
                // part, with its trailing '=' and leading '#' removed, gives valNam ("KOD"). The
                // second part, minus its last character ("ABC"), is evaluated to give valFil.
                if (fl.Count() == 2 && !(String.IsNullOrWhiteSpace(fl[0])) && !(String.IsNullOrWhiteSpace(fl[1])))
                {
                    string valBuff = fl[0].TrimEnd('=');
                    valNam = valBuff.TrimStart('#');                    
                    valFil = bc.Express(fl[1].Substring(0, fl[1].Length - 1), _model.Cell);
                }
            }

            foreach (var r in rows)
            {
                // A row with no filter expression is always kept; otherwise the calculator decides
                // for the model's cell.
                if (r.Value.Filter == null || bc.Filter(r.Value.Filter, _model.Cell))
                {
                    // With both filter values set, a row is kept only if any of its cells equals
                    // valFil exactly. valNam is not used to choose which column is compared.
                    if (!(valNam == "") && !(valFil == ""))
                        if (!(r.Value.Columns.Any(a => a.Value == valFil)))
                            continue;
               
                    // A blank Enabled expression means the row is enabled.
                    var en = string.IsNullOrWhiteSpace(r.Value.Enabled) || bc.GetEnabledEdit(r.Value.Enabled, _model.Cell);
                    var row = CreateDataTableRow(_dataTable, r, en);
                    _dataTable.Rows.Add(row);
                    i++;
                }
            }
        }

        /// <summary>
        /// Fills the row column by column. "Id" takes the dictionary key and "enable" takes the
        /// computed flag. Every other column takes the cell of the same name, or stays DBNull when
        /// the row has no such cell.
        /// </summary>
        private DataRow CreateDataTableRow(DataTable dataTable, KeyValuePair<string, B2DictionaryRow> r, bool en)
        {
            DataRow row = dataTable.NewRow();
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].ColumnName == "Id")
                {
                    row[i] = r.Key;
                    continue;
                }
                if (dataTable.Columns[i].ColumnName == "enable")
                {
                    row[i] = en;
                    continue;
                }
                if (r.Value[dataTable.Columns[i].ColumnName] != null)
                    row[i] = r.Value[dataTable.Columns[i].ColumnName].Value;
            }
            return row;
        }
        #endregion
    }
}
