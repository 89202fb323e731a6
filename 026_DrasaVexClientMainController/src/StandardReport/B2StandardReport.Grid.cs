/*
 * Builds a B2Grid for one report part from XML templates. template holds row and cell definitions,
 * templateB2N holds the column bands, the bands and an optional layout of merge_row and row
 * entries, and b2wTurnTemplate may override row editability. Columns and bands are built first,
 * each followed by a hidden Id entry. Rows then go into grid.DataSource either straight from
 * template's rows or from templateB2N's rows element. A dynamic row opens a B2DynamicRowGroup that
 * is expanded into one row per instance number and is closed by the next visible static row.
 * Formulas are registered in the shared B2FormulaList and instances in the shared
 * B2DynamicContainer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.StandartReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    /// <summary>
    /// Стандартный отчет
    /// </summary>
    public partial class B2StandardReport : IB2StandardReport
    {
        /// <summary>
        /// Формируем грид
        /// </summary>
        /// <param name="template">Шаблон из B2p.xml</param>
        /// <param name="templateB2N">Шаблон из B2p.xml</param>
        /// <param name="b2wTurnTemplate">Шаблон из B2w.xml</param>
        /// <param name="partId">Идентификатор части отчета</param>
        /// <param name="part">Часть отчета</param>
        /// <param name="numSheet">Номер листа</param>
        /// <param name="isCreateDynamicDate">Формируем динамические данные для грида</param>
        /// <param name="isEtalon">Признак того, что это эталон. Если isCreateDynamicDate = false и isEtalon = false, то значит что редактируем данные из b2w</param>
        /// <returns>B2Grid</returns>
        private B2Grid GetGrid(XElement template, XElement templateB2N, XElement b2wTurnTemplate, string partId, B2ReportPart part = null, string numSheet = null, bool isCreateDynamicDate = true, bool isEtalon = false)
        {
            // turn selects how template rows are built in the branch without a rows layout: 0, the
            // default when the attribute is absent, uses the plain GetGridRow overload, and any
            // other value uses the overload that also reads b2wTurnTemplate and templateB2N. turn
            // is passed to every B2GridRowBuilder.Build call. Convert.ToInt32 throws on a
            // non-numeric attribute.
            int turn = 0;
            var attrTurn = template.Attribute("turn");
            if (attrTurn != null)
            {
                turn = Convert.ToInt32(attrTurn.Value);
            }
            // index is the position of the requested sheet among the sheet numbers stored for this
            // part, held as text. It is later passed to Bc.Visible in place of numSheet. It stays
            // null when numSheet is empty, when part is null or when the sheet number is not in
            // the stored list.
            string index = null;

            if (!string.IsNullOrEmpty(numSheet) && part != null)
            {
                // Example: if the container returns [3, 5, 7] for part.KeyTemplate and numSheet is
                // "5", Contains succeeds, FindIndex returns 1 and index becomes "1". For numSheet
                // "4" index stays null.
                List<int> listIndex = B2DynamicContainer.Instance.GetListElement(ReportPar.ReportId, part.KeyTemplate, null, null);
                int indexSheet = Convert.ToInt32(numSheet);
                if (listIndex != null && listIndex.Contains(indexSheet))
                {
                    int f = listIndex.FindIndex(m => m == indexSheet);
                    index = f.ToString();
                }
                if (index == "-1")
                {
                    index = null;
                }
            }

            List<B2GridColumn> columns = new List<B2GridColumn>();
            // если null значит формируется грид для контекстного меню clb.Info.AddRow.Attribute("type").Value == "0", а connect_key будет отсутствовать у части шаблона clb.Info.AddRow
            // в этом случае придумаем и грид и его part типа partId = Guid.NewGuid().ToString()
            string IdGrid = part == null ? Guid.NewGuid().ToString() : part.KeyTemplate + "_" + templateB2N.Attribute("index").Value;
            // index2 counts only the columns actually added and so becomes the visible position.
            // index3 counts every band_column, including ignored ones. Example: with columns at
            // indexes 0, 1 and 2 where 1 has ignore="1", the third column is passed index2 = 1 and
            // index3 = 2.
            var index2 = 0;
            var index3 = 0;
            var bType = templateB2N.Element("band_columns").Attribute("type").Value;
            // band_column elements are sorted by their index attribute as a string, so "10" sorts
            // before "2", and every element needs that attribute or the lambda throws. The
            // band_columns element and its type attribute are required, and bType is the same for
            // all columns.
            foreach (XElement bandNr in templateB2N.Element("band_columns").Elements("band_column").OrderBy(o => o.Attribute("index").Value))
            {
                if (bandNr.Attribute("ignore") == null || bandNr.Attribute("ignore").Value != "1")
                {
                    columns.Add(GetGridColumn(template, bandNr, index2, bType, index3, IdGrid));
                    index2++;
                }
                index3++;
            }

            // The hidden Id column is appended after the template columns. The IdBand below finds
            // it by FieldName, so it must be added before the bands are built. VisibleIndex -1
            // keeps it out of the visible order.
            columns.Add(new B2GridColumn { Caption = "Id", FieldName = "Id", Visible = false, Width = 200, VisibleIndex = -1, IsUnbound = false });

            // ShowBands and ShowColumnHeaders default to true when their attributes are missing,
            // and any present value other than "1" turns them off. IsDynamic and AutoHeight
            // default to false and are switched on only by the value "1".
            bool showBands = templateB2N.Attribute("show_band") == null || templateB2N.Attribute("show_band").Value == "1";
            // Zoom is parsed with the invariant culture, so a value such as "1.25" reads the same
            // regardless of the client's decimal separator. A missing zoom gives 1 and a missing
            // vdelta gives 0. Without a part the grid is editable and has no fixed columns.
            B2Grid grid = new B2Grid
            {
                Id = Guid.NewGuid().ToString(),
                Caption = "Хрень собачья",
                ShowBands = showBands,
                ShowColumnHeaders = templateB2N.Attribute("show_column_headers") == null ||
                                             templateB2N.Attribute("show_column_headers").Value == "1",
                Columns = columns,
                ReportId = ReportPar.ReportId,
                ReportPartId = partId,
                IsDynamic = templateB2N.Attribute("dynamic_row") != null &&
                            templateB2N.Attribute("dynamic_row").Value == "1",
                AutoHeight = templateB2N.Attribute("auto_height") != null &&
                             templateB2N.Attribute("auto_height").Value == "1",
                Zoom = Convert.ToDouble(templateB2N.Attribute("zoom") != null ? templateB2N.Attribute("zoom").Value : "1", CultureInfo.InvariantCulture),
                VDelta = Convert.ToInt32(templateB2N.Attribute("vdelta") != null ? templateB2N.Attribute("vdelta").Value : "0"),
                IsReadOnly = part != null && part.IsReadOnly,
                ColsFixed = part == null ? 0 : part.ColsFixed,
                IdGrid = IdGrid
            };

            // Bands are built after all columns exist because GetGridBand receives grid.Columns,
            // including the Id column. The bands element and its type attribute are required, and
            // bands are ordered by index as text, like the columns.
            grid.Bands = new List<B2GridBand>();
            bType = templateB2N.Element("bands").Attribute("type").Value;
            foreach (XElement bandb in templateB2N.Element("bands").Elements("band").OrderBy(o => o.Attribute("index").Value))
            {
                B2GridBand band = GetGridBand(template, bandb, bType, grid.Columns, IdGrid);
                grid.Bands.Add(band);
            }
            // The hidden IdBand holds only the Id column added above, so the First lookup finds
            // that column.
            grid.Bands.Add(
                new B2GridBand
                {
                    Caption = "IdBand",
                    BandName = "IdBand",
                    Visible = false,
                    Columns = new List<B2GridColumn>() { grid.Columns.First(c => c.FieldName == "Id") }
                });

            // Rows in this collection are keyed by their Id. Each row added below therefore gets a
            // new Guid or reuses the Id of the title row it replaces.
            grid.DataSource = new B2RowCollection();

            // разбираем turn
            bool isTurnTemplateExists = b2wTurnTemplate != null;
            //Файл B2p без разделения на t-шки - когда в отчете нет изменений

            if (templateB2N.Element("rows") == null)
            {
                // Если в тег "rows" нет ни одной строки,
                // из этого следует, что вся шапка статическая
                bool isDynamic = false;
                // Without a rows layout in templateB2N, every template row becomes a grid row in
                // document order. isDynamic tracks whether a dynamic group is still open, and
                // dynamicTitleRow is the row that opened it. The placeholder B2Row is replaced
                // only when a group starts.
                B2Row dynamicTitleRow = new B2Row();

                // template must have a rows element here or the loop throws.
                foreach (XElement rowT in template.Element("rows").Elements("row"))
                {
                    // The enable expression is evaluated again for each template row. The b2w turn
                    // template's rows/enable takes precedence over template's rows/enable, and
                    // with neither the rows stay enabled. Each evaluation also registers the same
                    // expression as an EnabledRows formula under IdGrid, once per row.
                    var flagEnable = true;
                    if (isTurnTemplateExists && b2wTurnTemplate.Element("rows") != null && b2wTurnTemplate.Element("rows").Attribute("enable") != null)
                    {
                        //Если выражение ложно, ячейка ползволяет редактировать данные, иначе - просмотр
                        var attribEnable = b2wTurnTemplate.Element("rows").Attribute("enable").Value;
                        // The cell key is an empty dynamic key on the current sheet, using sheet 0
                        // when numSheet is blank. A non-numeric numSheet makes Convert.ToInt32
                        // throw.
                        flagEnable = Bc.GetEnabledEdit(attribEnable, CellKey.MakeEmptyDynamicCellKey(Convert.ToInt32(string.IsNullOrWhiteSpace(numSheet) ? "0" : numSheet)));

                        B2FormulaList.Instance.AddFormula(new B2Formula
                        {
                            KeyTemplate = IdGrid,
                            Attribute = CalculateAttributeEnum.EnabledRows,
                            ReportId = ReportPar.ReportId,
                            Formula = attribEnable
                        });

                    }
                    else if (template.Element("rows").Attribute("enable") != null)
                    {
                        var attribEnable = template.Element("rows").Attribute("enable").Value;
                        //Если выражение ложно, ячейка ползволяет редактировать данные, иначе - просмотр
                        flagEnable = Bc.GetEnabledEdit(attribEnable, CellKey.MakeEmptyDynamicCellKey(Convert.ToInt32(string.IsNullOrWhiteSpace(numSheet) ? "0" : numSheet)));

                        B2FormulaList.Instance.AddFormula(new B2Formula
                        {
                            KeyTemplate = IdGrid,
                            Attribute = CalculateAttributeEnum.EnabledRows,
                            ReportId = ReportPar.ReportId,
                            Formula = attribEnable
                        });
                    }

                    // With turn 0 the plain overload is used and flagEnable is not passed.
                    // Otherwise the turn overload is tried first, and if it returns null the row
                    // is rebuilt with the plain overload.
                    var gridRow = turn == 0
                        ? GetGridRow(rowT, grid.Columns, part, numSheet)
                        : GetGridRow(rowT, b2wTurnTemplate, templateB2N, grid.Columns, part, numSheet, null, -1, flagEnable);
                    if (gridRow == null && turn != 0)
                    {
                        gridRow = GetGridRow(rowT, grid.Columns, part, numSheet);
                    }
                    // Each row gets a fresh Id. For a row that opens a dynamic group, this Id is
                    // later reused by its first instance row.
                    gridRow.Id = Guid.NewGuid().ToString();

                    // в отчете не используются динамические строки
                    if (isDynamic && rowT.Attribute("type") != null && rowT.Attribute("type").Value == "dynamic")
                    {
                        // Reached when a dynamic row comes while a group is still open. The
                        // earlier group is closed with this new dynamic row as its FirstStaticRow,
                        // on both the title row's group and its reference row's group. The next
                        // check then opens a new group for this row.
                        isDynamic = false;
                        dynamicTitleRow.DynamicRowGroup.FirstStaticRow = gridRow;
                        dynamicTitleRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup.FirstStaticRow = gridRow;
                    }

                    // а тут как раз эта динамика - заполняем колонки динамическими данными
                    if (!isDynamic && rowT.Attribute("type") != null && rowT.Attribute("type").Value == "dynamic")
                    {
                        // Opens a group for this dynamic row. maxOccursAmount stays long.MaxValue,
                        // meaning no limit, unless max_occurs is present. In that case
                        // Bc.MaxOccurs evaluates it and returns a message through
                        // messMaxOccursAmount.
                        isDynamic = true;
                        long maxOccursAmount = long.MaxValue;
                        var messMaxOccursAmount = "";
                        if (rowT.Attribute("max_occurs") != null)
                        {
                            maxOccursAmount = Bc.MaxOccurs(rowT.Attribute("max_occurs").Value, out messMaxOccursAmount);
                        }
                         
                        // The group takes the row's height (null when absent), the calc_after_add
                        // and calc_after_del expressions, no_adding and the pattern attribute.
                        // Convert.ToInt16 throws on a non-numeric height.
                        gridRow.DynamicRowGroup = new B2DynamicRowGroup
                        {
                            Id = Guid.NewGuid().ToString(),
                            MaxOccurs = maxOccursAmount,
                            MessMaxOccurs = messMaxOccursAmount,
                            ReportId = ReportPar.ReportId,
							Height = rowT.Attribute("height") == null ? (short?) null : Convert.ToInt16(rowT.Attribute("height").Value),
                            // 1 - добавлять в динамический грид и таблицу, 2 - добавлять в таблицу, 3 - добавлять в динамический грид
                            CalcAfterAdd = rowT.Attribute("calc_after_add") != null ? rowT.Attribute("calc_after_add").Value : null,
                            CalcAfterDel = rowT.Attribute("calc_after_del") != null ? rowT.Attribute("calc_after_del").Value : null,
                            NoAdding = rowT.Attribute("no_adding") != null ? rowT.Attribute("no_adding").Value : null,
                            PatternRow = rowT.Attribute("pattern") != null ? rowT.Attribute("pattern").Value : null
                        };

                        // A non-blank calc_after_del is registered as a DeleteRow formula, keyed
                        // by the row's key or by its link_key when key is absent.
                        if (!string.IsNullOrWhiteSpace(gridRow.DynamicRowGroup.CalcAfterDel))
                        {      
                            B2FormulaList.Instance.AddFormula(new B2Formula
                            {
                                KeyTemplate = rowT.Attribute("key") != null ? rowT.Attribute("key").Value : rowT.Attribute("link_key")?.Value,
                                Attribute = CalculateAttributeEnum.DeleteRow,
                                ReportId = ReportPar.ReportId,
                                Formula = gridRow.DynamicRowGroup.CalcAfterDel
                            });
                        }

                        // KeyTemplate and RowTemplate prefer key over link_key. If neither
                        // attribute exists, they keep whatever value the new group already had.
                        if (template.Attribute("key") != null)
                        {
                            gridRow.DynamicRowGroup.KeyTemplate = template.Attribute("key").Value;
                        }
                        else if (template.Attribute("link_key") != null)
                        {
                            gridRow.DynamicRowGroup.KeyTemplate = template.Attribute("link_key").Value;
                        }

                        if (rowT.Attribute("key") != null)
                        {
                            gridRow.DynamicRowGroup.RowTemplate = rowT.Attribute("key").Value;
                        }
                        else if (rowT.Attribute("link_key") != null)
                        {
                            gridRow.DynamicRowGroup.RowTemplate = rowT.Attribute("link_key").Value;
                        }
                         

                        // The reference row is built by B2GridRowBuilder from the title row with
                        // row number "0" and mode 1, then given its own Id and pointed back at the
                        // same group. Instance rows are built from it, and code that closes a
                        // group updates ReferenceRow.DynamicRowGroup as well.
                        gridRow.DynamicRowGroup.ReferenceRow = B2GridRowBuilder.Build(gridRow, turn, "0", 1);
                        gridRow.DynamicRowGroup.ReferenceRow.Id = Guid.NewGuid().ToString();
                        gridRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup = gridRow.DynamicRowGroup;

                        // dynamicTitleRow is kept so that a later static row can be set as this
                        // group's FirstStaticRow.
                        dynamicTitleRow = gridRow;


                        #region создаем строку для каждого экземпляра t-шки

                        // Instance numbers depend on ReportPar. A new report that is not tested
                        // gets only 0, and a tested report gets 0 through TestData.numberRow - 1.
                        // Any other report uses the numbers stored in B2DynamicContainer for this
                        // group's KeyTemplate, RowTemplate and sheet.
                        List<int> listNumDyn = new List<int>();

                        if (ReportPar.IsNew && !ReportPar.IsTested)
                        {
                            //В движении - добавление отчета, когда его шаблон выбирается впервые. При этом на этот момент используются тестовые файлы
                            listNumDyn.Add(0);
                        }
                        else if (ReportPar.IsTested)
                        {
                            //В движении - добавление отчета, когда его шаблон не выбирается впервые, т.е. когда идет работа с уже созданным (выбранным) отчетом. Тестовые файлы не используются
                            for (int x = 0; x < TestData.numberRow; x++)
                            {
                                listNumDyn.Add(x);
                            }
                        }
                        else
                        {
                            listNumDyn.AddRange(B2DynamicContainer.Instance.GetListElement(ReportPar.ReportId,
                                gridRow.DynamicRowGroup.KeyTemplate, gridRow.DynamicRowGroup.RowTemplate, numSheet));
                        }

                        // An empty list still yields one instance, number 0, so every dynamic
                        // group shows at least one row.
                        if (listNumDyn.Count == 0)
                        {
                            listNumDyn.Add(0);
                        }


                        foreach (var idListNumDyn in listNumDyn)
                        {
                           
                            // Each instance is built from the reference row, with its number as
                            // text. The last argument is 1 for a new untested report, 3 for a
                            // tested one and 2 otherwise, matching the branches that filled
                            // listNumDyn. The title row itself is never added to the collection.
                            var gridRowChild = B2GridRowBuilder.Build(gridRow.DynamicRowGroup.ReferenceRow, turn, idListNumDyn.ToString(), ReportPar.IsNew && !ReportPar.IsTested ? 1 : ReportPar.IsTested ? 3 : 2);

                            gridRowChild.DynamicRowGroup = gridRow.DynamicRowGroup;
                            // Example: for instance numbers [0, 2, 5], instance 0 takes
                            // gridRow.Id, so the title row's Id now points at the first instance
                            // in the collection. Instances 2 and 5 get new Guids.
                            gridRowChild.Id = idListNumDyn == listNumDyn[0] ? gridRow.Id : Guid.NewGuid().ToString();

                            grid.DataSource.Rows.Add(gridRowChild.Id, gridRowChild);

                            // When building dynamic data, each shown instance is recorded in
                            // B2DynamicContainer under the template's key or link_key (empty if
                            // neither), sheet "0" when numSheet is empty, and the row's
                            // RowTemplate. The group's next row index is advanced once per
                            // instance.
                            if (isCreateDynamicDate)
                            {
                                // Добавляем инфомацию о строке в контейнер
                                string keyTemplate = string.Empty;
                                if (template.Attribute("key") != null)
                                {
                                    keyTemplate = template.Attribute("key").Value;
                                }
                                else if (template.Attribute("link_key") != null)
                                {
                                    keyTemplate = template.Attribute("link_key").Value;
                                }
                                B2DynamicContainer.Instance.AddRow(ReportPar.ReportId, keyTemplate, string.IsNullOrEmpty(numSheet) ? "0" : numSheet, gridRow.RowTemplate, true);
                                gridRow.DynamicRowGroup.GetNextRowIndex();
                            }
                        }

                        // This branch runs when editing existing b2w data, that is, with neither
                        // isCreateDynamicDate nor isEtalon set. If the container already holds an
                        // element for the row, numbering continues after its highest number, so
                        // ElemMaxNum 4 gives a next index of 5. Otherwise each listed instance is
                        // recorded with false and the index is advanced for each.
                        if (!isCreateDynamicDate && !isEtalon)
                        {
                            var keyTemplate = string.Empty;
                            if (template.Attribute("key") != null)
                            {
                                keyTemplate = template.Attribute("key").Value;
                            }
                            else if (template.Attribute("link_key") != null)
                            {
                                keyTemplate = template.Attribute("link_key").Value;
                            }
                            var brd = B2DynamicContainer.Instance.GetElement(ReportPar.ReportId, keyTemplate, gridRow.RowTemplate, numSheet);

                            if (brd != null)
                            {
                                gridRow.DynamicRowGroup.SetNextRowIndex(brd.ElemMaxNum + 1);
                            }
                            else
                            {
                                foreach (var idListNumDyn in listNumDyn)
                                {
                                    B2DynamicContainer.Instance.AddRow(ReportPar.ReportId, keyTemplate, string.IsNullOrEmpty(numSheet) ? "0" : numSheet, gridRow.RowTemplate, false);
                                    gridRow.DynamicRowGroup.GetNextRowIndex();
                                }
                            }
                        }


                        #endregion создаем строку для каждого экземпляра t-шки
                    }
                    else
                    {

                        // A non-dynamic row closes an open group only if its height is not "0" and
                        // it is visible, so hidden rows can sit between the group and its
                        // FirstStaticRow. The closing row is added here and continue skips the
                        // common add below, so every row is added exactly once.
                        if (isDynamic)
                        {
                            if (rowT.Attribute("type") == null || rowT.Attribute("type").Value != "dynamic")
                            {
                                if (rowT.Attribute("height") == null || rowT.Attribute("height").Value != "0")
                                {
                                    if (gridRow.IsVisible)
                                    {
                                        isDynamic = false;
                                        dynamicTitleRow.DynamicRowGroup.FirstStaticRow = gridRow;
                                        dynamicTitleRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup.FirstStaticRow = gridRow;
                                        grid.DataSource.Rows.Add(gridRow.Id, gridRow);
                                        continue;
                                    }
                                }
                            }
                        }

                        // Static rows outside a group, and hidden or zero-height rows inside an
                        // open one, are added as they are.
                        grid.DataSource.Rows.Add(gridRow.Id, gridRow);
                    }
                }

            }
            else
            {
                // With a rows layout in templateB2N, the enable expression is read only from
                // template's rows element. It is evaluated once and registered once as an
                // EnabledRows formula, and b2wTurnTemplate is not consulted in this branch.
                var flagEnable = true;
                //Если в шаблоне в группе строк (rows) есть атрибула enable, значит - это строки шапки и на них будут наложены правила блокировки
                if (template.Element("rows").Attribute("enable") != null)
                {
                    var attribEnable = template.Element("rows").Attribute("enable").Value;

                    //Если выражение ложно, ячейка ползволяет редактировать данные, иначе - просмотр
                    flagEnable = Bc.GetEnabledEdit(attribEnable, CellKey.MakeEmptyDynamicCellKey(Convert.ToInt32(string.IsNullOrWhiteSpace(numSheet) ? "0" : numSheet)));

                    B2FormulaList.Instance.AddFormula(new B2Formula
                    {
                        KeyTemplate = IdGrid,
                        Attribute = CalculateAttributeEnum.EnabledRows,
                        ReportId = ReportPar.ReportId,
                        Formula = attribEnable
                    });
                }

                // align, indent and mergeCell are shared by all layout elements. align is reset to
                // Left at each merge_row, but indent keeps its last value when a later merge_row
                // and its cell give no space attribute.
                bool isDynamic = false;
                B2Row dynamicTitleRow = new B2Row();
                var align = CellAlignmentEnum.None;
                var indent = 0;
                int mergeCell = 0;//номер cell_begin + 1 cell_end (это перепрыгивать колонки которых нет в гриде, т.е если 0 - 8, то он будет идти с 0 по 8, а если 0 - 7 то 0 - 7
                // Layout elements are sorted by index as text, and each needs an index attribute.
                // Only merge_row and row elements are handled; any other element is skipped.
                // styleFont, color and height are reset for each element.
                foreach (var row2 in templateB2N.Element("rows").Elements().OrderBy(o => o.Attribute("index").Value))
                {
                    string styleFont = null;
                    int color = 0;
                    short? height = null;
                    if (row2.Name == "merge_row")
                    {
                        // A merge_row produces one row per instance. Its cells from cell_begin to
                        // cell_end carry a single merged value, and optional other_cell entries
                        // fill positions outside that span. With key_b2w the merge_row is tied to
                        // a template row, which supplies the height, the dynamic flag and a
                        // fallback visibility expression.
                        var flagVisible = true;
                        string valueCell = "";
                        string key_row_t = "";
                        var flag = false;
                        align = CellAlignmentEnum.Left;
                        if (row2.Attribute("key_b2w") != null)
                        {
                            var keyT = row2.Attribute("key_b2w").Value;
                            // First throws if template has no row with that key.
                            var rowT = template.Element("rows").Elements("row").First(o => o.Attribute("key") != null && o.Attribute("key").Value == keyT);
                            string visible = null;

                            // The merge_row's own visible expression takes precedence over the
                            // template row's.
                            if (row2.Attribute("visible") != null)
                            {
                                visible = row2.Attribute("visible").Value;
                            }
                            else if (rowT.Attribute("visible") != null)
                            {
                                visible = rowT.Attribute("visible").Value;
                            }

                            if (rowT.Attribute("height") != null)
                            {
                                height = Convert.ToInt16(rowT.Attribute("height").Value);
                            }
                            if (rowT.Attribute("type") != null)
                            {
                                flag = rowT.Attribute("type").Value == "dynamic";
                            }
                            if (!string.IsNullOrWhiteSpace(visible))
                            {
                                // Visibility is evaluated against the cell key for key_b2w on
                                // sheet numSheet, where Convert.ToInt32 turns a null numSheet into
                                // 0. The sheet position index is passed, or numSheet when index is
                                // null. Test mode skips the evaluation and shows the row.
                                flagVisible = ReportPar.IsTestMode || Bc.Visible(visible, CellKey.ConvertCellNumber(row2.Attribute("key_b2w").Value, numsheet: Convert.ToInt32(numSheet)), index ?? numSheet);
                            }
                            // Only expressions longer than two characters are registered as
                            // Visible formulas under key_b2w. Short values such as "1" are still
                            // evaluated here but are not registered.
                            if (visible != null && visible.Length > 2)
                            {
                                B2FormulaList.Instance.AddFormula(new B2Formula
                                {
                                    KeyTemplate = row2.Attribute("key_b2w").Value,
                                    Attribute = CalculateAttributeEnum.Visible,
                                    ReportId = ReportPar.ReportId,
                                    Formula = visible
                                });
                            }
                            // A template height of "0" hides the row whatever the expression gave.
                            // Test mode or VisibleAll then forces it visible again.
                            if (rowT.Attribute("height") != null)
                            {
                                flagVisible = flagVisible && rowT.Attribute("height").Value != "0";
                            }
                            if (rowT.Attribute("key") != null)
                            {
                                key_row_t = rowT.Attribute("key").Value;
                            }

                            if (ReportPar.IsTestMode ||
                                ReportPar.VisibleAll) //Если включен режим "все видимо", то строка явно отображается
                            {
                                flagVisible = true;
                            }
                        }
                        // cell_b2w also requires key_b2w, which is read here without a check. The
                        // template cell is found by comparing its text with the cell_b2w value,
                        // and First throws if none matches.
                        if (row2.Attribute("cell_b2w") != null)
                        {
                            var keyT = row2.Attribute("key_b2w").Value;
                            var rowT = template.Element("rows").Elements("row").First(o => o.Attribute("key") != null && o.Attribute("key").Value == keyT);
                            var cellT = rowT.Elements("cell").First(o => o.Value == row2.Attribute("cell_b2w").Value);
                            valueCell = cellT.Value.Trim();


                            //*********Разворачивание sle формул в параметрах шаблона*************
                            if (!string.IsNullOrWhiteSpace(valueCell) && valueCell.StartsWith("="))
                            {
                                // A value starting with = is evaluated by Bc.Express without the
                                // sign. A blank value is read with Bk.GetValue for the cell key,
                                // and any other text is shown as is. Here a null numSheet becomes
                                // "0" explicitly.
                                valueCell = Bc.Express(valueCell.TrimStart('='),
                                    CellKey.ConvertCellNumber(row2.Attribute("cell_b2w").Value, numsheet: Convert.ToInt32(numSheet ?? "0")));
                            }
                            //Если sle формула пуста.
                            else if (string.IsNullOrWhiteSpace(valueCell))
                            {
                                valueCell = Bk.GetValue(CellKey.ConvertCellNumber(row2.Attribute("cell_b2w").Value, numsheet: Convert.ToInt32(numSheet ?? "0")));
                            }
                            // Formatting follows a fixed precedence: the merge_row's BColor, align
                            // and space override the cell's back_color, align and space, while
                            // font comes only from the cell. Align "1" means Right, "2" means Left
                            // and any other value means None.
                            if (row2.Attribute("BColor") != null)
                            {
                                color = Convert.ToInt32(row2.Attribute("BColor").Value);
                            }
                            else if (cellT.Attribute("back_color") != null)
                            {
                                color = Convert.ToInt32(cellT.Attribute("back_color").Value);
                            }
                            if (row2.Attribute("align") != null)
                            {
                                align = row2.Attribute("align").Value == "1" ? CellAlignmentEnum.Right : row2.Attribute("align").Value == "2" ? CellAlignmentEnum.Left : CellAlignmentEnum.None;
                            }
                            else if (cellT.Attribute("align") != null)
                            {
                                align = cellT.Attribute("align").Value == "1" ? CellAlignmentEnum.Right : cellT.Attribute("align").Value == "2" ? CellAlignmentEnum.Left : CellAlignmentEnum.None;
                            }
                            if (row2.Attribute("space") != null)
                            {
                                indent = Convert.ToInt32(row2.Attribute("space").Value);
                            }
                            else if (cellT.Attribute("space") != null)
                            {
                                indent = Convert.ToInt16(cellT.Attribute("space").Value);
                            }

                            if (cellT.Attribute("font") != null)
                            {
                                styleFont = cellT.Attribute("font").Value;
                            }
                        }
                        else
                        {//значение берется из текста merge_cell
                            // Without cell_b2w the merged text is the merge_cell element's text,
                            // and that element must exist. Every format then comes from the
                            // merge_row itself.
                            valueCell = row2.Element("merge_cell").Value;

                            if (row2.Attribute("BColor") != null)
                            {
                                color = Convert.ToInt32(row2.Attribute("BColor").Value);
                            }
                            if (row2.Attribute("space") != null)
                            {
                                indent = Convert.ToInt32(row2.Attribute("space").Value);
                            }
                            if (row2.Attribute("align") != null)
                            {
                                align = row2.Attribute("align").Value == "1" ? CellAlignmentEnum.Right : row2.Attribute("align").Value == "2" ? CellAlignmentEnum.Left : CellAlignmentEnum.None;
                            }
                            if (row2.Attribute("font") != null)
                            {
                                styleFont = row2.Attribute("font").Value;
                            }
                            if (row2.Attribute("height") != null)
                            {
                                height = Convert.ToInt16(row2.Attribute("height").Value);
                            }
                            if (row2.Attribute("visible") != null)
                            {
                                // A height of 0 hides the row. When height is absent, the
                                // comparison null != 0 is true, so only the expression decides. In
                                // test mode the row is always visible.
                                flagVisible = (ReportPar.IsTestMode || (height != 0 && Bc.Visible(row2.Attribute("visible").Value))); //Атрибут visible в трехуровневой ячейке
                            }
                        }
                        // dynamicMergeRow, listNumDyn and flagInsertListNumDyn hold per-element
                        // state for a dynamic merge_row. flagInsertListNumDyn records that the
                        // instance list was empty and padded with 0, and it is passed to AddRow
                        // after the instance loop.
                        B2Row dynamicMergeRow = null;
                        List<int> listNumDyn = new List<int>();
                        var flagInsertListNumDyn = false;

                        if (flag)
                        {
                            // For a dynamic template row, a normal grid row is built with row
                            // number "0", no excluded cell and the shared enable flag. It acts as
                            // the group's title, but it is not added to the grid itself; only its
                            // Id and group are reused by the merged rows.
                            var rowT = template.Element("rows").Elements("row").First(o => o.Attribute("key") != null && o.Attribute("key").Value == key_row_t);

                            var gridMergeRow = GetGridRow(rowT, grid.Columns, part, numSheet, "0", excludeCell: -1, enabled: flagEnable);
                            gridMergeRow.Id = Guid.NewGuid().ToString();
                            isDynamic = true;
                            // 1 - добавлять в динамический грид и таблицу, 2 - добавлять в таблицу, 3 - добавлять в динамический грид
                            long maxOccursAmount = long.MaxValue;
                            string messMaxOccursAmount = "";
                            if (rowT.Attribute("max_occurs") != null)
                            {
                                maxOccursAmount = Bc.MaxOccurs(rowT.Attribute("max_occurs").Value, out messMaxOccursAmount);
                            }

                            // Unlike the branch without a layout, KeyTemplate here is template's
                            // key with no link_key fallback, and RowTemplate is the row's key.
                            // PatternRow comes from the built row instead of the pattern
                            // attribute. A missing key attribute on either makes .Value throw.
                            var dynamicRowGroup = new B2DynamicRowGroup
                            {
                                Id = Guid.NewGuid().ToString(),
                                RowTemplate = rowT.Attribute("key").Value,
                                MaxOccurs = maxOccursAmount,
                                MessMaxOccurs = messMaxOccursAmount,
                                KeyTemplate = template.Attribute("key").Value,
                                ReportId = ReportPar.ReportId,
                                Height = rowT.Attribute("height") == null ? (short?)null : Convert.ToInt16(rowT.Attribute("height").Value),
                                CalcAfterAdd = rowT.Attribute("calc_after_add") != null ? rowT.Attribute("calc_after_add").Value : null,
                                CalcAfterDel = rowT.Attribute("calc_after_del") != null ? rowT.Attribute("calc_after_del").Value : null,
                                NoAdding = rowT.Attribute("no_adding") != null ? rowT.Attribute("no_adding").Value : null,
                                PatternRow = gridMergeRow.PatternRow
                            };

                            if (!string.IsNullOrWhiteSpace(dynamicRowGroup.CalcAfterDel))
                            {
                                B2FormulaList.Instance.AddFormula(new B2Formula
                                {
                                    KeyTemplate = dynamicRowGroup.RowTemplate,
                                    Attribute = CalculateAttributeEnum.DeleteRow,
                                    ReportId = ReportPar.ReportId,
                                    Formula = dynamicRowGroup.CalcAfterDel
                                });
                            }

                            gridMergeRow.DynamicRowGroup = dynamicRowGroup;
                            // As in the other branches, the reference row is built from the title
                            // row with number "0" and mode 1, and it points back at the same
                            // group.
                            gridMergeRow.DynamicRowGroup.ReferenceRow = B2GridRowBuilder.Build(gridMergeRow, turn, "0", 1);
                            gridMergeRow.DynamicRowGroup.ReferenceRow.Id = Guid.NewGuid().ToString();
                            gridMergeRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup = gridMergeRow.DynamicRowGroup;

                            dynamicMergeRow = gridMergeRow;
                            dynamicTitleRow = gridMergeRow;

                            // Instance numbers follow the same ReportPar rules as before. The
                            // container lookup here uses template's key and key_row_t.
                            if (ReportPar.IsNew && !ReportPar.IsTested)
                            {
                                //В движении - добавление отчета, когда его шаблон выбирается впервые. При этом на этот момент используются тестовые файлы
                                listNumDyn.Add(0);
                            }
                            else if (ReportPar.IsTested)
                            {
                                //В движении - добавление отчета, когда его шаблон не выбирается впервые, т.е. когда идет работа с уже созданным (выбранным) отчетом. Тестовые файлы не используются
                                for (int x = 0; x < TestData.numberRow; x++)
                                {
                                    listNumDyn.Add(x);
                                }
                            }
                            else
                            {
                                listNumDyn.AddRange(B2DynamicContainer.Instance.GetListElement(ReportPar.ReportId,
                                    template.Attribute("key").Value, key_row_t, numSheet));
                            }

                            if (listNumDyn.Count == 0)
                            {
                                listNumDyn.Add(0);
                                flagInsertListNumDyn = true;
                            }
                        }
                        else
                        {
                            // A static merge_row is emitted once, as instance 0.
                            listNumDyn.Add(0);
                        }

                        foreach (var idListNumDyn in listNumDyn)
                        {
                            // A new row is built for each instance. mergeCell restarts at 0, so
                            // cell positions are counted over the non-Id grid columns for every
                            // instance.
                            var row2T = new B2Row();
                            row2T.StartCellMergeIndex = Convert.ToInt16(row2.Attribute("cell_begin").Value);
                            row2T.EndCellMergeIndex = Convert.ToInt16(row2.Attribute("cell_end").Value);

                            var listCell = new List<B2Cell>();
                            row2T.Columns = listCell;
                            row2T.IsVisible = ReportPar.IsTestMode || flagVisible || ReportPar.VisibleAll;
                            row2T.Id = Guid.NewGuid().ToString();
                            row2T.RowTemplate = key_row_t;
                            row2T.SheetNumber = !string.IsNullOrEmpty(numSheet) ? Convert.ToInt16(numSheet) : 0;
                            row2T.RowNumber = idListNumDyn;
                            row2T.Height = height;
                            row2T.PatternRow = dynamicMergeRow?.DynamicRowGroup.PatternRow;
                            mergeCell = 0;
                            foreach (B2GridColumn column in grid.Columns.Where(c => c.FieldName != "Id"))
                            {
                                // Every column whose position lies within cell_begin..cell_end,
                                // inclusive, gets a read-only cell with the same value, formatting
                                // and hint. Example: cell_begin 0 and cell_end 3, with indent 2
                                // and value "Total", give four cells reading "  Total", because
                                // PadLeft adds indent spaces.
                                if (mergeCell >= row2T.StartCellMergeIndex &&
                                    mergeCell <= row2T.EndCellMergeIndex)
                                {
                                    var cellT = new B2Cell()
                                    {
                                        Name = column.FieldName,
                                        IsReadOnly = true,
                                        Properties =
                                        {
                                            Alignment = align,
                                            Space = indent,
                                            FontStyle = FontUtils.GetListStyles(styleFont)
                                        },
                                        DictProperties = new B2DictProperties(),
                                        Value = string.IsNullOrEmpty(valueCell) ? "" : valueCell.PadLeft(valueCell.Length + indent)
                                    };
                                    // A color of 0 means none was given, and the read-only color
                                    // is used. Any other number is read as a Win32 color value.
                                    if (color != 0)
                                    {
                                        cellT.BColor = ColorTranslator.FromWin32(color);
                                    }
                                    else
                                    {
                                        cellT.BColor = B2Color.Readonly;
                                    }
                                    SetCellHintForMergeCell(template, row2, cellT);
                                    row2T.Columns.Add(cellT);
                                }
                                else
                                {
                                    // Outside the span, a cell is added only when an other_cell
                                    // has col_begin equal to the column position. Columns without
                                    // one get no cell, so the row can hold fewer cells than the
                                    // grid has columns.
                                    if (row2.Elements("other_cell").Where(o => o.Name == "other_cell" && o.Attribute("col_begin") != null && o.Attribute("col_begin").Value == mergeCell.ToString()).Count() > 0)
                                    {
                                        var other_cell = row2.Elements("other_cell").First(o => o.Name == "other_cell" && o.Attribute("col_begin") != null && o.Attribute("col_begin").Value == mergeCell.ToString());

                                        // An other_cell align changes the shared align variable.
                                        // It therefore also applies to later merged cells and
                                        // other_cell entries in this element, and to later
                                        // instances, unless they set their own.
                                        if (other_cell.Attribute("align") != null)
                                        {
                                            align = other_cell.Attribute("align").Value == "1" ? CellAlignmentEnum.Right : other_cell.Attribute("align").Value == "2" ? CellAlignmentEnum.Left : CellAlignmentEnum.None;
                                        }
                                        if (other_cell.Attribute("cell_b2w") == null)
                                        {
                                            // A literal other_cell uses its text as both Value and
                                            // OldValue, with the merge_row's BColor or the
                                            // read-only color.
                                            var cellT = new B2Cell()
                                            {
                                                Name = column.FieldName,
                                                BColor = row2.Attribute("BColor") != null ? ColorTranslator.FromWin32(Convert.ToInt32(row2.Attribute("BColor").Value)) : B2Color.Readonly,
                                                IsReadOnly = true,
                                                Properties = { Alignment = align },
                                                DictProperties = new B2DictProperties(),
                                                Value = other_cell.Value,
                                                OldValue = other_cell.Value
                                            };
                                            SetCellHintForMergeCell(template, row2, cellT);
                                            row2T.Columns.Add(cellT);
                                        }
                                        else
                                        {
                                            // With cell_b2w, the cell is built by GetGridRowCell
                                            // from the template cell whose text matches, in the
                                            // row named by key_b2w, using this instance's number.
                                            var row = row2.Attribute("key_b2w").Value;
                                            var cell = other_cell.Attribute("cell_b2w").Value;

                                            var otherCell = template.Element("rows").Elements("row").First(o => o.Attribute("key") != null && o.Attribute("key").Value == row).Elements("cell").First(o => o.Value == cell);

                                            var cellB2p = GetGridRowCell(otherCell, column, part, numSheet, idListNumDyn.ToString(), true);
                                            row2T.Columns.Add(cellB2p);
                                        }
                                    }
                                }
                                mergeCell++;
                            }
                            // Instance rows of a dynamic merge_row share the group, and the first
                            // instance takes the title row's Id. When creating dynamic data, each
                            // instance is recorded in B2DynamicContainer with true, and the
                            // group's index is advanced.
                            if (flag)
                            {
                                row2T.DynamicRowGroup = dynamicMergeRow.DynamicRowGroup;

                                row2T.Id = idListNumDyn == listNumDyn[0] ? dynamicMergeRow.Id : Guid.NewGuid().ToString();

                                if (isCreateDynamicDate)
                                {
                                    B2DynamicContainer.Instance.AddRow(ReportPar.ReportId, template.Attribute("key").Value,
                                        string.IsNullOrEmpty(numSheet) ? "0" : numSheet, dynamicMergeRow.RowTemplate, true);
                                    dynamicMergeRow.DynamicRowGroup.GetNextRowIndex();

                                }
                            }
                            else
                            {
                                row2T.Id = Guid.NewGuid().ToString();
                            }
                            grid.DataSource.Rows.Add(row2T.Id, row2T);

                            // A static merge_row closes an open group when its own type attribute
                            // is not dynamic and the row is visible. The null check covers a title
                            // row that never received a group.
                            if (!flag)
                            {
                                if (isDynamic && dynamicTitleRow.DynamicRowGroup != null)
                                {
                                    if (row2.Attribute("type") == null || row2.Attribute("type").Value != "dynamic")
                                    {
                                        if (row2T.IsVisible)
                                        {
                                            isDynamic = false;
                                            dynamicTitleRow.DynamicRowGroup.FirstStaticRow = row2T;
                                            dynamicTitleRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup
                                                .FirstStaticRow = row2T;
                                        }
                                    }
                                }
                            }
                        }

                        // After all instances are built, editing existing b2w data either
                        // continues numbering after the stored ElemMaxNum or, when the container
                        // has no element yet, records each instance with flagInsertListNumDyn.
                        if (flag && !isCreateDynamicDate && !isEtalon)
                        {
                            var brd = B2DynamicContainer.Instance.GetElement(ReportPar.ReportId, template.Attribute("key").Value, dynamicMergeRow.RowTemplate, numSheet);

                            if (brd != null)
                            {
                                dynamicMergeRow.DynamicRowGroup.SetNextRowIndex(brd.ElemMaxNum + 1);
                            }
                            else
                            {
                                foreach (var idListNumDyn in listNumDyn)
                                {
                                    B2DynamicContainer.Instance.AddRow(ReportPar.ReportId, template.Attribute("key").Value, string.IsNullOrEmpty(numSheet) ? "0" : numSheet, dynamicMergeRow.RowTemplate, flagInsertListNumDyn);
                                    dynamicMergeRow.DynamicRowGroup.GetNextRowIndex();
                                }
                            }
                        }
                    }
                    else if (row2.Name == "row")
                    {

                        // A row element copies the template rows from key_begin to key_end,
                        // inclusive. checkRow is 0 before key_begin, 1 inside the range and 2 on
                        // the key_end row, after which the loop stops. If key_begin equals
                        // key_end, both steps happen on that one row. If key_begin is never found,
                        // no row is added.
                        int checkRow = 0;
                        bool? rowVisible = null;

                        // A visible attribute overrides each copied row's visibility: "1" shows
                        // the row and any other value hides it. Without the attribute, each row
                        // keeps what GetGridRow computed.
                        if (row2.Attribute("visible") != null)
                        {
                            rowVisible = row2.Attribute("visible").Value == "1";
                        }

                        foreach (var rowT in template.Element("rows").Elements("row"))
                        {
                            int exclude_cell;
                            // exclude_cell defaults to -1 and is passed to GetGridRow for every
                            // row in the range.
                            if (row2.Attribute("exclude_cell") != null)
                                exclude_cell = Convert.ToInt16(row2.Attribute("exclude_cell").Value);
                            else
                                exclude_cell = -1;
                            var rowName = rowT.Attribute("key") != null ? rowT.Attribute("key").Value : null;

                            if (checkRow == 0 && rowName == row2.Attribute("key_begin").Value)
                                checkRow = 1;
                            if (checkRow == 1 && rowName == row2.Attribute("key_end").Value)
                                checkRow = 2;
                            if (checkRow > 0)
                            {
                                var gridRow = GetGridRow(rowT, grid.Columns, part, numSheet, "0", excludeCell: exclude_cell, enabled: flagEnable);

                                if (rowVisible != null)
                                    gridRow.IsVisible = (bool)rowVisible;

                                gridRow.Id = Guid.NewGuid().ToString();

                                // в отчете не используются динамические строки
                                if (isDynamic && rowT.Attribute("type") != null && rowT.Attribute("type").Value == "dynamic")
                                {
                                    // Here a dynamic row closes an open group only if its height
                                    // is not "0" and it is visible. If it is hidden, the group
                                    // stays open, the next check fails, and the row is added below
                                    // as a plain row without a group of its own.
                                    if (rowT.Attribute("height") == null || rowT.Attribute("height").Value != "0")
                                    {
                                        if (gridRow.IsVisible)
                                        {
                                            isDynamic = false;
                                            dynamicTitleRow.DynamicRowGroup.FirstStaticRow = gridRow;
                                            dynamicTitleRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup
                                                .FirstStaticRow = gridRow;
                                        }
                                    }

                                    
                                }

                                // а тут как раз эта динамика - заполняем колонки динамическими данными
                                if (!isDynamic && rowT.Attribute("type") != null && rowT.Attribute("type").Value == "dynamic")
                                {
                                    // Opens a group for this dynamic row, with the same max_occurs
                                    // handling as the branch without a layout. KeyTemplate here
                                    // comes only from template's key.
                                    isDynamic = true;
                                    long maxOccursAmount = long.MaxValue;
                                    var messMaxOccursAmount = "";
                                    if (rowT.Attribute("max_occurs") != null)
                                    {
                                        maxOccursAmount = Bc.MaxOccurs(rowT.Attribute("max_occurs").Value, out messMaxOccursAmount);
                                    }

                                    gridRow.DynamicRowGroup = new B2DynamicRowGroup
                                    {
                                        Id = Guid.NewGuid().ToString(),
                                        RowTemplate = rowT.Attribute("key").Value,
                                        // 1 - добавлять в динамический грид и таблицу, 2 - добавлять в таблицу, 3 - добавлять в динамический грид
                                        MaxOccurs = maxOccursAmount,
                                        MessMaxOccurs = messMaxOccursAmount,
                                        KeyTemplate = template.Attribute("key").Value,
                                        ReportId = ReportPar.ReportId,
                                        Height = rowT.Attribute("height") == null ? (short?)null: Convert.ToInt16(rowT.Attribute("height").Value),
                                        CalcAfterAdd =rowT.Attribute("calc_after_add")!=null? rowT.Attribute("calc_after_add").Value : null,
                                        CalcAfterDel = rowT.Attribute("calc_after_del") != null ? rowT.Attribute("calc_after_del").Value : null,
                                        NoAdding = rowT.Attribute("no_adding") != null ? rowT.Attribute("no_adding").Value : null,
                                        PatternRow = gridRow.PatternRow
                                    };

                                    if (!string.IsNullOrWhiteSpace(gridRow.DynamicRowGroup.CalcAfterDel))
                                    {
                                        B2FormulaList.Instance.AddFormula(new B2Formula
                                        {
                                            KeyTemplate = gridRow.DynamicRowGroup.RowTemplate,
                                            Attribute = CalculateAttributeEnum.DeleteRow,
                                            ReportId = ReportPar.ReportId,
                                            Formula = gridRow.DynamicRowGroup.CalcAfterDel
                                        });
                                    }

                                    gridRow.DynamicRowGroup.ReferenceRow = B2GridRowBuilder.Build(gridRow, turn, "0", 1);
                                    gridRow.DynamicRowGroup.ReferenceRow.Id = Guid.NewGuid().ToString();
                                    gridRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup = gridRow.DynamicRowGroup;

                                    dynamicTitleRow = gridRow;

                                    #region создаем строку для каждого экземпляра t-шки

                                    // Instance numbers follow the same ReportPar rules. The
                                    // container lookup uses template's key and rowName.
                                    List<int> listNumDyn = new List<int>();

                                    if (ReportPar.IsNew && !ReportPar.IsTested)
                                    {
                                        //В движении - добавление отчета, когда его шаблон выбирается впервые. При этом на этот момент используются тестовые файлы
                                        listNumDyn.Add(0);
                                    }
                                    else if (ReportPar.IsTested)
                                    {
                                        //В движении - добавление отчета, когда его шаблон не выбирается впервые, т.е. когда идет работа с уже созданным (выбранным) отчетом. Тестовые файлы не используются
                                        for (int x = 0; x < TestData.numberRow; x++)
                                        {
                                            listNumDyn.Add(x);
                                        }
                                    }
                                    else
                                    {
                                        listNumDyn.AddRange(B2DynamicContainer.Instance.GetListElement(ReportPar.ReportId,
                                        template.Attribute("key").Value, rowName,numSheet));
                                    }
                                    // flagInsertListNumDyn marks that the list was padded with 0
                                    // because the container returned nothing, and it is passed to
                                    // AddRow in the editing branch below.
                                    bool flagInsertListNumDyn = false;

                                    if (listNumDyn.Count == 0)
                                    {
                                        listNumDyn.Add(0);
                                        flagInsertListNumDyn = true;
                                    }

                                    foreach (var idListNumDyn in listNumDyn)
                                    {
                                        // Here instances are built from gridRow itself rather than
                                        // from the reference row. The first instance again takes
                                        // the title row's Id.
                                        var gridRowChild = B2GridRowBuilder.Build(gridRow, turn, idListNumDyn.ToString(), ReportPar.IsNew && !ReportPar.IsTested ? 1 : ReportPar.IsTested ? 3 : 2);
                                        gridRowChild.DynamicRowGroup = gridRow.DynamicRowGroup;
                                        gridRowChild.Id = idListNumDyn == listNumDyn[0] ? gridRow.Id : Guid.NewGuid().ToString();

                                        grid.DataSource.Rows.Add(gridRowChild.Id, gridRowChild);

                                        if (isCreateDynamicDate)
                                        {
                                            B2DynamicContainer.Instance.AddRow(ReportPar.ReportId,
                                                template.Attribute("key").Value, string.IsNullOrEmpty(numSheet) ? "0" : numSheet, gridRow.RowTemplate, true);
                                            gridRow.DynamicRowGroup.GetNextRowIndex();
                                        }
                                    }
                                    // When editing existing b2w data, numbering continues after
                                    // the stored ElemMaxNum. If the container has no element yet,
                                    // each instance is recorded with flagInsertListNumDyn.
                                    if (!isCreateDynamicDate && !isEtalon)
                                    {
                                        var brd = B2DynamicContainer.Instance.GetElement(ReportPar.ReportId, template.Attribute("key").Value, gridRow.RowTemplate, numSheet);

                                        if (brd != null)
                                        {
                                            gridRow.DynamicRowGroup.SetNextRowIndex(brd.ElemMaxNum + 1);
                                        }
                                        else
                                        {
                                            foreach (var idListNumDyn in listNumDyn)
                                            {
                                                B2DynamicContainer.Instance.AddRow(ReportPar.ReportId, template.Attribute("key").Value, string.IsNullOrEmpty(numSheet) ? "0" : numSheet, gridRow.RowTemplate, flagInsertListNumDyn);
                                                gridRow.DynamicRowGroup.GetNextRowIndex();
                                            }
                                        }

                                    }

                                    #endregion создаем строку для каждого экземпляра t-шки
                                }
                                else
                                {
                                    // A visible, non-zero-height static row closes an open group
                                    // and becomes its FirstStaticRow. Unlike the branch without a
                                    // layout, there is no continue here, and the row is added once
                                    // by the line after this block.
                                    if (isDynamic)
                                    {
                                        if (rowT.Attribute("type") == null || rowT.Attribute("type").Value != "dynamic")
                                        {
                                            if (rowT.Attribute("height") == null || rowT.Attribute("height").Value != "0")
                                            {
                                                if (gridRow.IsVisible)
                                                {
                                                    isDynamic = false;
                                                    dynamicTitleRow.DynamicRowGroup.FirstStaticRow = gridRow;
                                                    dynamicTitleRow.DynamicRowGroup.ReferenceRow.DynamicRowGroup
                                                        .FirstStaticRow = gridRow;
                                                }
                                            }
                                        }
                                    }

                                    grid.DataSource.Rows.Add(gridRow.Id, gridRow);
                                }
                            }
                            // Stop once the key_end row has been processed, so template rows after
                            // it are not visited.
                            if (checkRow == 2) break;
                        }
                    }
                }
            }

            // The grid is returned with all its rows in DataSource. The registrations made along
            // the way stay in the shared B2FormulaList and B2DynamicContainer.
            return grid;
        }
    }
}
