/*
 * Turns a report part's tree of controls into OpenXML spreadsheet rows: labels, button edits, data
 * grids with band and column-caption headers, and big-data grids. Each row starts with ShiftColCnt
 * key cells. In export mode a key cell holds a row descriptor, and the sheet's first row holds the
 * part key. In DOM mode rows go straight into the worksheet's SheetData, which is then saved; in
 * SAX mode they are buffered in bufferedRows and streamed through an OpenXmlWriter; big-data rows
 * are streamed batch by batch onto a new sheet whenever a row limit is passed. The methods share
 * the running row number idxRow, the columns list, mergeCells, the label list and pageIndex, and
 * columns must exist before merges, because merge heights are computed from column widths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Text.RegularExpressions;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using System.Windows.Media;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.ViewModel;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Core;
using DocumentFormat.OpenXml;
using DrasaVex.Client.Exchange.Excel.BigData;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Exchange.Excel
{
    public class xlSheetParser
    {
        /// <summary>
        /// Row limit for one streamed big-data sheet. whenRowsReadyLarge compares its running row
        /// count with this value and opens a continuation sheet once the count exceeds it.
        /// </summary>
        private const int maxSheetRowsCount = 1000000;
        /// <summary>
        /// Number of key columns put before the data columns of every row; the private constructor
        /// sets it to 1. When it is 0, no key cells, descriptors or part keys are written.
        /// </summary>
        public readonly uint ShiftColCnt;
        /// <summary>
        /// Width of each key column in grid units; calcXlColWidth divides it by 5, so 20 becomes a
        /// sheet column width of 4.
        /// </summary>
        public readonly uint _widthColumnA;
        public readonly Styler styler;

        /// <summary>
        /// True when nfo.part is a B2ReportPart; only then do newRowDescriptor and assignDescStr
        /// write row keys.
        /// </summary>
        private bool _forExport;
        protected bool forExport { get { return _forExport; } }

        /// <summary>
        /// Chains to the nfo constructor and then keeps the styler. styler2 casts this object, so
        /// numeric formats with a mask need a Styler2 here; the other constructor leaves styler
        /// null.
        /// </summary>
        public xlSheetParser(SheetNfo nfo, Styler styler) : this(nfo) { this.styler = styler; }

        private readonly SheetNfo nfo = null;

        /// <summary>
        /// Runs after the private constructor, so the key-column defaults are set first; then the
        /// SAX mode and the export flag are copied from nfo.
        /// </summary>
        public xlSheetParser(SheetNfo nfo) : this()
        {
            this.nfo = nfo;
            SAX = nfo.SAX;
            _forExport = nfo.part is B2ReportPart;
        }

        /// <summary>
        /// Starts at -1 and is raised before each dynamic page or turned row group is used, so the
        /// first such page gets index 0.
        /// </summary>
        private int pageIndex;

        private xlSheetParser()
        {
            ShiftColCnt = 1; //1 - столбец отступа 
            _widthColumnA = 20; //ширина столбца с ключами строк данных
            pageIndex = -1;
        }

        public bool isDebug { get { return false; } }

        /// <summary>
        /// In DOM mode the label rows are merged across the widest grid only after all controls are
        /// parsed, because only then is maxColumnNo known; then the worksheet is saved. In SAX mode
        /// the buffered rows are streamed to the worksheet part instead, without afterPageParsed.
        /// </summary>
        public void fill()
        {
            fillSheet(nfo.part);
            if (SAX) 
            {
                saxGridWrite(nfo.infoSheet.worksheetPart);
            }
            else
            {
                afterPageParsed();
                nfo.infoSheet.workSheet.Save();
            }
        }

        /// <summary>
        /// Re-reads the SAX flag and export flag and only walks the controls; the caller then
        /// writes the grid with largeGridPrepare, largeGridRowWrite and largeGridClose, in that
        /// order.
        /// </summary>
        public void fillLarge()
        {
            SAX = nfo.SAX;
            _forExport = nfo.part is B2ReportPart;
            fillSheet(this.nfo.part);
        }

        private void fillSheet(IB2Control part)
        {
            // A part with no control list produces no rows.
            if (null == part.Controls) return;
            foreach (IB2Control control in part.Controls) Dispatch(control);
        }

        /// <summary>
        /// Shared data-source parts are skipped before the switch; tree views, commands and types
        /// not listed in the switch produce nothing.
        /// </summary>
        private void Dispatch(IB2Control control)
        {
            if (control is XLSharedDataSourceParts)
                return;
            switch (control.Type)
            {
                case ControlTypeEnum.TreeView: break;
                case ControlTypeEnum.Command: break; //kind of Button
                case ControlTypeEnum.DataGrid: execDataGrid(control); break;
                case ControlTypeEnum.ReportPartGroup: execReportPartGroup(control); break;
                case ControlTypeEnum.LayoutGroup: execLayoutGroup(control); break;
                case ControlTypeEnum.ButtonEdit: execButtonEdit(control); break;
                case ControlTypeEnum.Label: execLabel(control); break;
                case ControlTypeEnum.BigDataGrid: execBigDataGrid(control); break;
            }
        }

        /// <summary>
        /// An invisible group hides all its children. A visible caption becomes a style-5 label
        /// followed by an empty row, and then only the visible children are dispatched.
        /// </summary>
        private void execLayoutGroup(IB2Control control)
        {
            B2LayoutGroup clg = control as B2LayoutGroup;
            if (!clg.IsVisible) return;
            if (clg.CaptionVisible)
            {
                showLabel(5, clg.Caption);
            }
            foreach (IB2Control tc in clg.Controls.FindAll(c => c.IsVisible))
                Dispatch(tc);
        }

        /// <summary>
        /// listNo counts only the B2ReportPartInfo children and is pre-incremented, so the first
        /// sheet title gets number 1.
        /// </summary>
        private void execReportPartGroup(IB2Control control)
        {
            B2ReportPartGroup cg = control as B2ReportPartGroup;
            uint listNo = 0;
            foreach (IB2Control c in cg.Controls)
                if (c is B2ReportPartInfo) execReportPartInfo(++listNo, c as B2ReportPartInfo);
        }

        /// <summary>
        /// Only infos without child controls stand for a dynamic sheet. pageIndex is raised before
        /// the sheet is created, so the index advances even when no sheet part comes back.
        /// </summary>
        private void execReportPartInfo(uint listNo, B2ReportPartInfo info_part)
        {
            if (null != info_part &&
                null == info_part.Controls) //В контейнере один динамический контрол - ClientReportPart
            {
                pageIndex++; // здесь в возможно динамическом контейнере
                B2ReportPart rp = null;
                if (nfo.part is B2ReportPart) rp = nfo.docMan.createDynamicSheet((nfo.part as B2ReportPart).KeyTemplate,
                                                                                 info_part.ReportPartIndex,
                                                                                 info_part.ReportId);
                if (null != rp)
                {
                    string listName = info_part.Caption;
                    // A blank caption, or one that starts with "Лист", is replaced by a numbered
                    // title, e.g. the third info becomes "Лист № 3"; any other caption is used as
                    // is.
                    showLabel(Styler.cStyleTitleListNumber, string.IsNullOrWhiteSpace(listName) || listName.StartsWith("Лист") ? "Лист № " + listNo : listName);
                    fillSheet(rp);
                }
            }
        }

        IList<Row> _rowsBuffer = null;
        /// <summary>
        /// Null in DOM mode. In SAX mode the list is created on first use and receives every row
        /// that appendRow creates.
        /// </summary>
        public IList<Row> bufferedRows { get { if (!SAX) return (null); return (_rowsBuffer == null) ? _rowsBuffer = new List<Row>() : _rowsBuffer; } }

        /// <summary>
        /// 1-based index of the last row created. appendRow pre-increments it, so the first row is
        /// 1.
        /// </summary>
        uint idxRow = 0; //индекс заполняемой строки в MS Excel 
        DoubleValue defRowHeight = -1;

        /// <summary>
        /// Вызов из последовательно вызываемых показа строк на странице
        /// </summary>
        /// <param name="caption">Надпись</param>
        private void showLabel(uint styleIndex, string Title, bool emptyRowAfter = true)
        {
            // Called without a row, appendCellToRow opens a new row with its key cells, so the
            // title lands in the first column after the keys. The row is kept in Labels so it can
            // be merged across the full width later.
            Row headerRow = appendCellToRow(newCell(styleIndex, Title));
            Labels.Add(appendLabelInfo(headerRow));
            // естественно, что строка начинается с ячейки расширения 
            if (emptyRowAfter) appendRow();
        }

        private IList<labelInfo> _labels = null;
        /// <summary>
        /// Created on first use. It holds every label row on the sheet until afterPageParsed or
        /// createSectionMerged merges them.
        /// </summary>
        internal IList<labelInfo> Labels { get { return _labels ?? (_labels = new List<labelInfo>()); } }
        /// <summary>
        /// Label row plus a flag; createSectionMerged merges only the entries whose flag is still
        /// false.
        /// </summary>
        internal class labelInfo
        {
            internal Row row;
            internal bool merged = false;
            public labelInfo(Row row) { this.row = row; }
        }
        private labelInfo appendLabelInfo(Row row)
        {
            return new labelInfo(row);
        }

        /// <summary>
        /// For each label row, the title cell sits at position ShiftColCnt. The row is padded with
        /// cells of the title's style up to maxColumnNo cells, and the title is merged through
        /// column maxColumnNo-1. Example: one key column and a 4-column grid give maxColumnNo 5, so
        /// a label in row 7 is merged B7:E7.
        /// </summary>
        private void afterPageParsed()
        {
            if (!Labels.Any()) return;
            if (0 == maxColumnNo && null == columns)
            {
                maxColumnNo = 10;
                uint ii = 1;
                Enumerable.Repeat(ii, (int)maxColumnNo).ForEach(i => appendXLColumn(columns, i, 35));
            }
            if (0 != maxColumnNo)
            {
                foreach (labelInfo info in Labels)
                {
                    uint shiftedRowCaptionCell = shiftX(0);
                    Row row = info.row;
                    // The title cell is the first cell after the key cells.
                    Cell ce = row.Elements<Cell>().ElementAt((int)shiftedRowCaptionCell);
                    string c1 = ce.CellReference;
                    // When the cell has no reference, one is built from its position and the row
                    // number.
                    if (string.IsNullOrEmpty(c1)) c1 = ExcelUtils.colIndexToAZ(shiftedRowCaptionCell) + row.RowIndex;
                    // The padding cells carry the title's style, so the merged range keeps one
                    // look.
                    Enumerable.Repeat(1, (int)maxColumnNo - row.Elements<Cell>().Count()).ForEach(i => row.AppendChild(newCell(ce.StyleIndex))); //Если в строке меньше, чем ячеек по заголовку, то инициализируем нулевой ячейкой для последующего мержа.
                    string c2 = ExcelUtils.colIndexToAZ(maxColumnNo - 1) + row.RowIndex;
                    // Теперь группируем первый столбец, чтобы надпись была во всю ширину
                    cellsMerging(c1, c2);
                }
            }
        }
        /// <summary>
        /// Buffered rows in SAX mode, otherwise the rows of the worksheet's SheetData; used for
        /// counting rows and for finding them by index.
        /// </summary>
        public IEnumerable<Row> allRows { get { return SAX ? (IEnumerable<Row>)bufferedRows : sheetData.Elements<Row>(); } }

        public void createGridBand(IB2Control control)
        {
            B2Grid grid = control as B2Grid;
            // Grids that don't show bands add no band rows.
            if (!grid.ShowBands) return;

            createGridBand(new CellsInBand(grid));
        }

        /// <summary>
        /// Two passes over the band matrix (colCount columns by maxLevel levels). A header that
        /// spans several positions appears there as the same Cell object at each position. Pass one
        /// writes maxLevel rows: each block's cell goes at its top-left position, and filler cells
        /// of style 2 take the positions it covers. Pass two finds each block's extent, merges
        /// multi-position blocks, and sizes rows for single-position ones.
        /// </summary>
        public void createGridBand(CellsInBand cellsBand)
        {
            uint colCount = cellsBand.colCount;
            uint maxLevel = cellsBand.maxLevel;
            // Row count before the band is added; it is also the 0-based position of the first
            // band row in allRows.
            int beforeRowCount = allRows.Count();
            int level = 0;
            for (; level < maxLevel; level++)
            {
                Row r = appendRow();
                int colCntr = 0;
                for (; colCntr < colCount; colCntr++)
                {
                    Cell cell = cellsBand.getCell(colCntr, level);
                    // если это начальная ячейка в банде или это верхний левый отрезок в блоке - тот, что однозначно выше и левее нет ячеек:
                    if (0 == level || (0 != level && cell != cellsBand.getCell(colCntr, level - 1)))
                    {
                        appendCellToRow(cell, r);
                        // Covers the rest of the block's horizontal run with filler cells and
                        // moves the column counter past it, so the block's cell is written only
                        // once.
                        while (colCntr + 1 < colCount && cell == cellsBand.getCell(colCntr + 1, level))
                        {
                            appendCellToRow(newCell(2), r);
                            colCntr++;
                        }
                    }
                    else //заполняем пустыми ячейками
                    {
                        appendCellToRow(newCell(2), r);
                    }
                }
            }
            // Second pass. It only looks at positions where a block starts, i.e. level 0 or a cell
            // different from the one above.
            for (level = 0; level < maxLevel; level++)
            {
                int colCntr = 0;
                for (; colCntr < colCount; colCntr++)
                {
                    if (0 == level || (0 < level && cellsBand.getCell(colCntr, level) != cellsBand.getCell(colCntr, level - 1)))
                    {
                        Cell cell = cellsBand.getCell(colCntr, level);
                        // span1 is the last column and span2 the last level that hold the same
                        // cell, which gives the block's right and bottom edges.
                        int span1 = colCntr; while (span1 + 1 < colCount && cell == cellsBand.getCell(span1 + 1, level)) span1++;
                        int span2 = level; while (span2 + 1 < maxLevel && cell == cellsBand.getCell(colCntr, span2 + 1)) span2++;
                        if (span1 != colCntr || span2 != level)
                        {
                            // сливаем диапазон
                            uint idx1 = (uint)(idxRow + level + 1 - maxLevel);
                            // After pass one idxRow is the last band row, so level L sits in row
                            // idxRow - maxLevel + L + 1. Example: maxLevel 3 and idxRow 12 give
                            // rows 10 to 12 for levels 0 to 2.
                            uint idx2 = (uint)(idxRow + span2 + 1 - maxLevel);
                            string c1 = ExcelUtils.colIndexToAZ(shiftX(colCntr)) + idx1; ;
                            string c2 = ExcelUtils.colIndexToAZ(shiftX(span1)) + idx2;
                            cellsMerging(c1, c2);
                        }
                        else //если значение имеет высоту, то в тот же ряд кладем высоту
                        {
                            // A single-position cell's estimated height goes on the first band
                            // row.
                            Row xlRow = allRows.ElementAt(beforeRowCount);
                            if (null != xlRow)
                            {
                                int rowCount = 0;
                                // The width comes from the columns list at the shifted column
                                // position; it is 0 when that column is missing.
                                double colWidth = getColumnWidth(shiftX(colCntr));
                                DoubleValue height = cellHeight(cell, (float)colWidth, out rowCount);
                                updRowHeight(xlRow, height);
                            }
                        }
                        // Moves the loop to the block's last column, so its covered positions are
                        // not looked at again.
                        colCntr = span1;
                    }
                }
            }
        }

        /// <summary>
        /// Width of the column at the given 0-based position in the columns list (not by
        /// Column.Min); 0 when the list is empty, too short, or the column has no width.
        /// </summary>
        private DoubleValue getColumnWidth(uint colIndex)
        {
            if (null == columns || !columns.Any() || colIndex >= columns.Count()) return 0;
            Column c = columns.ElementAt((int)colIndex) as Column;
            if (null == c || null == c.Width) return 0;
            return c.Width;
        }

        /// <summary>
        /// A direct cast, so it fails if the styler is some other Styler type.
        /// </summary>
        private Styler2 styler2 { get { return (Styler2)styler; } }

        /// <summary>
        /// Background colour codes, compared with the upper-cased BColor.Name of a cell.
        /// </summary>
        private static readonly string[] orangeColors = { "FFFFCA2B", "FFFAC892" };
        private static readonly string[] grayColors = { "FFD8D8D8", "FFCAC8CC" };
        private static readonly string lighteGrayColor = "FFE6E6E6";

        /// <summary>
        /// The style index starts at 22 for bold and 7 otherwise. Right alignment gives 21/6, or
        /// 24/15 on the light grey. Left alignment gives 20/4, 23/13 on light grey, 25/14 on the
        /// grey pair and 12 on the orange pair; later checks override earlier ones, and the orange
        /// case ignores bold. Example: left, "ffcac8cc", not bold → "FFCAC8CC" is in grayColors →
        /// 14. Any other alignment keeps 22/7 whatever the colour.
        /// </summary>
        private uint indexStringCellFormat(CellAlignmentEnum align, string bcolor, bool bold)
        {
            bcolor = bcolor.ToUpper();
            uint ret = (uint)(bold ? 22 : 7);
            if (CellAlignmentEnum.Right == align)
            {
                ret = (uint)(bold ? 21 : 6);
                if (lighteGrayColor.Equals(bcolor)) ret = (uint)(bold ? 24 : 15);
            }
            if (CellAlignmentEnum.Left == align)
            {
                ret = (uint)(bold ? 20 : 4);
                if (lighteGrayColor.Equals(bcolor)) ret = (uint)(bold ? 23 : 13);
                if (grayColors.Contains(bcolor)) ret = (uint)(bold ? 25 : 14);
                if (orangeColors.Contains(bcolor)) ret = 12;
            }
            return ret;
        }

        /// <summary>
        /// A null cell gets style 1. A null type, or one that is a substring of "SC" (also the
        /// empty string), uses the string formats. "N" asks styler2 for a style matching the format
        /// mask, or 27 when there is no mask; "D" gets 17; any other type falls through to 1.
        /// </summary>
        private uint getDataCellStyleIndex(B2Cell c)
        {
            bool bold = null != c && c.Properties.FontStyle.Contains(FontStyle.Bold);
            if (null != c)
            {
                if (null == c.CellType || "SC".Contains(c.CellType))
                {
                    return indexStringCellFormat(c.Properties.Alignment, c.BColor.Name, bold);
                }
                else if (c.CellType.Equals("N"))
                {
                    string mask = c.Properties.FormatMask;
                    if (!string.IsNullOrEmpty(mask))
                    {
                        int iStyle = styler2.indexNumberCellFormat(mask, bold);
                        return (uint)iStyle;
                    }
                    else return 27; //пустой формат
                }
                else if (c.CellType.Equals("D"))
                {
                    return 17;
                }
            }

            return 1;
        }

        /// <summary>
        /// True only when the row has a real range (start below end) and the index lies inside it,
        /// both ends included.
        /// </summary>
        private bool execMerge(B2Row b2row, int cellIndex) { return b2row.StartCellMergeIndex < b2row.EndCellMergeIndex && cellIndex >= b2row.StartCellMergeIndex && cellIndex <= b2row.EndCellMergeIndex; }

        /// <summary>
        /// Only "N" and "D" are typed; everything else, including a null or empty type, is a
        /// string.
        /// </summary>
        private CellValues mapCellDataType(B2Cell c)
        {
            if (!string.IsNullOrEmpty(c.CellType))
            {
                if ("N" == c.CellType) return CellValues.Number;
                if ("D" == c.CellType) return CellValues.Date;
            }
            return CellValues.String;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first ancestor (or the control itself) that is
        /// a report part, or null.
        /// </summary>
        private IB2ReportPart findReportPart(IB2Control control)
        {
            if (null != control)
            {
                if (control is IB2ReportPart) return (IB2ReportPart)control;
                if (null != control.Parent) return findReportPart(control.Parent);
            }
            return null;
        }

        /// <summary>
        /// Writes one sheet row per visible B2Row, in the order the row collection yields them. A
        /// report with Turn equal to 1 switches row keys to turned page numbering. The descriptor
        /// is cleared first, so keys from an earlier grid don't reach this one.
        /// </summary>
        private void createDataRows(IB2Control control)
        {
            B2Grid grid = control as B2Grid;
            B2ReportPart report = findReportPart(control) as B2ReportPart;
            bool isTurn = null != report && 1 == report.Turn;
            IList<B2GridColumn> gridCols = grid.Columns;
            B2RowCollection brc = null == grid ? null : grid.DataSource;
            if (null != brc && brc.Rows.Any())
            {
                rowDescriptor = null; //! сбрасываем 
                foreach (KeyValuePair<string, B2Row> rowPair in brc.Rows)
                {
                    Row xlRow = null;
                    B2Row b2row = rowPair.Value;
                    if (b2row.IsVisible)
                    {
                        // A row without a template drops the descriptor, so assignDescStr writes
                        // no key for it, or only the non-dynamic mark.
                        if (string.IsNullOrEmpty(b2row.RowTemplate)) { rowDescriptor = null; }
                        else newRowDescriptor(gridCols, b2row, isTurn);

                        List<B2Cell> b2cells = b2row.Columns;
                        xlRow = appendRow();
                        for (int cellIndex = 0; cellIndex < b2cells.Count; cellIndex++)
                        {
                            B2Cell b2cell = b2cells[cellIndex];

                            // Grid columns and row cells share indices, so a hidden column drops
                            // its cell and the sheet columns stay packed.
                            if (!gridCols[cellIndex].Visible) continue;

                            Cell xlCell = createXLCell(b2cell);

                            appendCellToRow(xlCell, xlRow);

                            // colName1 is the reference of the cell just added. A filler cell is
                            // added for each visible column up to EndCellMergeIndex, and the index
                            // is set to the end so the loop goes on after the range. Example: one
                            // key column, no hidden columns, range 2..4, row 9: the cell goes to
                            // D, fillers to E and F, merge D9:F9.
                            if (execMerge(b2row, cellIndex))
                            {
                                string colName1 = ExcelUtils.colIndexToAZ((uint)xlRow.ChildElements.Count - 1) + xlRow.RowIndex;
                                // The test comes before the increment, so the body sees indices
                                // start+1 through EndCellMergeIndex.
                                while (cellIndex++ < b2row.EndCellMergeIndex)
                                {
                                    if (gridCols[cellIndex].Visible) appendCellToRow(newCell(xlCell.StyleIndex), xlRow); //расширяем строку до полной длины
                                }
                                cellIndex = b2row.EndCellMergeIndex;

                                string colName2 = ExcelUtils.colIndexToAZ((uint)xlRow.ChildElements.Count - 1) + xlRow.RowIndex;
                                cellsMerging(colName1, colName2);
                            }
                        }
                        // Comes after the cells, so the key cell already exists when the
                        // descriptor text is written.
                        assignDescStr(xlRow);
                    }
                }
            }
        }

        /// <summary>
        /// Null cells and empty values give an empty string. "T" text is cut to 3200 characters,
        /// "D" and "N" are converted by ExcelUtils, and other types are passed on unchanged.
        /// </summary>
        private string extractB2CellValue(B2Cell b2cell)
        {
            string cellText = (null == b2cell || string.IsNullOrEmpty(b2cell.Value)) ? string.Empty
                              : "T" == b2cell.CellType ? b2cell.Value.Substring(0, Math.Min(b2cell.Value.Length, 3200))
                              : "D" == b2cell.CellType ? ExcelUtils.excelDate(b2cell.Value)
                              : "N" == b2cell.CellType ? ExcelUtils.excelNumber(b2cell.Value)
                              : b2cell.Value;
            return cellText;
        }

        /// <summary>
        /// Dates are stored with the Number type, because their value has already been converted by
        /// ExcelUtils.excelDate.
        /// </summary>
        private Cell createXLCell(B2Cell b2cell)
        {
            CellValues dt = b2cell != null ? mapCellDataType(b2cell) : CellValues.String;
            uint styleIndex = getDataCellStyleIndex(b2cell);
            return newCell(styleIndex, extractB2CellValue(b2cell), dt == CellValues.Date ? CellValues.Number : dt);
        }

        /// <summary>
        /// Raises the shared pageIndex and returns the new value.
        /// </summary>
        private int getTurnPageIndex(B2Row b2row) { return pageIndex = pageIndex + 1; }

        /// <summary>
        /// Counts rows under the current template; reset to -1 when the template changes, so the
        /// first numbered row gets 0.
        /// </summary>
        private int _rowCounter;
        private bool _isDynaRow;
        private int _b2rowSheetNumber;
        private bool _isDynaPage;
        private RowDescriptor rowDescriptor;

        /// <summary>
        /// Builds the key for one data row in export mode. A different template resets the row
        /// counter and looks up whether its rows are numbered. Non-turned rows get the current page
        /// index on dynamic pages and the next row number on numbered templates; turned rows get a
        /// new page index only when they belong to a dynamic row group. Example: three rows under
        /// one numbered template get row indices 0, 1, 2.
        /// </summary>
        private void newRowDescriptor(IList<B2GridColumn> gridCols /*list of columns*/, B2Row b2row, bool isTurn)
        {
            if (!forExport || ShiftColCnt == 0) return;

            // The page flag is looked up only when there is no previous descriptor; otherwise the
            // previous descriptor's flag is reused, even if the template changed.
            _isDynaPage = null == rowDescriptor ? isDynaPage(b2row.RowTemplate) : rowDescriptor.isDynaPage;
            if (null == rowDescriptor || (rowDescriptor.RowKey != b2row.RowTemplate))
            {
                _rowCounter = -1; //сбрасываем счетчик для тех строк
                _isDynaRow = isDynaRow(b2row.RowTemplate);
            }
            else
            {
                _isDynaRow = rowDescriptor.isDynaRow;
            }
            int pg_index = -1, rw_index = -1;
            if (isTurn) pg_index = (null == b2row.DynamicRowGroup) ? -1 : ++pageIndex;
            else
            {
                pg_index = _isDynaPage ? pageIndex : -1;
                rw_index = !_isDynaRow ? -1 : ++_rowCounter;
            }
            rowDescriptor = new RowDescriptor(b2row.RowTemplate, pg_index, rw_index);
            // The index is carried along because the B2Row indexer takes the full column index,
            // not the position among visible columns.
            gridCols.Select((gc, index) => new { gc, index }).ForEach(F =>
            {
                if (F.gc.Visible)
                {
                    // Merged positions get a null key, so a merged cell adds no key of its own.
                    rowDescriptor.addCell(b2row.StartCellMergeIndex < b2row.EndCellMergeIndex && F.index >= b2row.StartCellMergeIndex && F.index <= b2row.EndCellMergeIndex ? null : b2row[F.index]);
                }
            });
        }

        /// <summary>
        /// True when docMan numbers the pages of this key.
        /// </summary>
        private bool isDynaPage(string key) { return nfo.docMan.isDynaSheet(key); } //true - страницы c номерами
        private bool isDynaRow(string key) { return nfo.docMan.isDynaRow(key); } // true - строки нумеруются

        /// <summary>
        /// When the descriptor has keys, its text goes into the row's first cell and the numbering
        /// flag is remembered. Otherwise, only the first plain row after a numbered one gets
        /// ExcelUtils.signNotDynaRow, and the flag is cleared. The first child must be a Cell;
        /// appendRow puts a key cell there whenever ShiftColCnt is not 0.
        /// </summary>
        private void assignDescStr(Row xlRow)
        {
            if (!forExport || ShiftColCnt == 0) return;
            if (null != rowDescriptor && rowDescriptor.anyKeys)
            {
                Cell c = xlRow.FirstChild as Cell;
                c.DataType = new EnumValue<CellValues>(CellValues.String);
                c.CellValue = new CellValue(rowDescriptor.ToString());
                prevRowWasDinamic = rowDescriptor.isDynaRow;
            }
            else
            {
                // добавляем суффикс для парсера то, что строка под одним ключом не будет многократно вписана
                if (prevRowWasDinamic)
                {
                    prevRowWasDinamic = false;
                    Cell c = xlRow.FirstChild as Cell;
                    c.DataType = new EnumValue<CellValues>(CellValues.String);
                    c.CellValue = new CellValue(ExcelUtils.signNotDynaRow);
                }
            }
        }
        /// <summary>
        /// Set by rows written with a numbered descriptor; it makes the next plain row carry the
        /// non-dynamic mark once.
        /// </summary>
        private bool prevRowWasDinamic = false;

        /// <summary>
        /// Records the range "start:end". In DOM mode the first use of mergeCells places the
        /// element after SheetData. The rows are then sized to fit the merged text.
        /// </summary>
        private void cellsMerging(string start, string end)
        {
            mergeCells.Append(new MergeCell[] { new MergeCell { Reference = new StringValue(start + ":" + end) } });

            setRowHeight(start, end);
        }

        /// <summary>
        /// Finds the start cell in sheetData; in SAX mode sheetData is a separate empty element, so
        /// nothing is found and no heights change. The widths of the covered columns are added up
        /// and the line estimate is checked against the covered rows; each row then gets an equal
        /// share. Example: 50 characters over width 20 → 3 lines, 45 points; over 2 rows, each gets
        /// 22.5.
        /// </summary>
        private void setRowHeight(string refStart, string refEnd)
        {
            Cell cell = sheetData.Descendants<Cell>().FirstOrDefault(c => c.CellReference == refStart);
            if (null != cell && columns.Any())
            {
                uint rowStart = getRowIndex(refStart);
                uint rowEnd = getRowIndex(refEnd);
                uint colStart = getColIndex(refStart);
                uint colEnd = getColIndex(refEnd);

                //ширина столбца - сумма ширин столбцов
                float colWidth = 0;
                for (int i = (int)colStart; i <= colEnd; i++)
                {
                    Column c = columns.ElementAt(i) as Column;
                    if (null != c.Width) colWidth += (float)c.Width;
                }

                int rowCount = 0;// высота равна высоте ячейки
                DoubleValue height = cellHeight(cell, colWidth, out rowCount);
                List<Row> rows = allRows.Where(row => row.RowIndex >= rowStart && row.RowIndex <= rowEnd).ToList();
                // Heights are shared only when the text needs at least one line per covered row.
                if (null != rows && rows.Any() && rowCount >= rows.Count)
                {
                    height = (DoubleValue)(height / rows.Count);
                    foreach (Row row in rows)
                    {
                        updRowHeight(row, height);
                    }
                }
            }
        }

        /// <summary>
        /// The first call sets a custom height; later calls only raise it, so a row keeps the
        /// tallest height asked for.
        /// </summary>
        private void updRowHeight(Row xlRow, DoubleValue height)
        {
            if (null == xlRow) return;
            if (null == xlRow.CustomHeight)
            {
                xlRow.CustomHeight = true;
                xlRow.Height = height;
            }
            else if (xlRow.Height < height)
            {
                xlRow.Height = height;
            }
        }

        /// <summary>
        /// Splits the text at "\n" into at most 10 pieces, the last one taking the rest. Each piece
        /// needs ceil(length / width) lines at 15 points each. Example: "abc\nabcdefgh" at width 4
        /// → 1 + 2 = 3 lines → 45. Empty text gives 0 lines and height 0.
        /// </summary>
        private DoubleValue cellHeight(Cell cell, float colWidth, out int rowCount)
        {
            string cellText = string.Empty;
            if (null != cell.CellValue && !cell.CellValue.Text.IsNullOrEmpty())
                cellText = cell.CellValue.Text;
            rowCount = 0;
            foreach (string t in cellText.Split(new string[] { "\n" }, 10, StringSplitOptions.None))
            {
                rowCount += (int)Math.Ceiling(t.Length / (colWidth));
            }

            return (DoubleValue)(15 * rowCount);
        }

        /// <summary>
        /// Takes the trailing digits, e.g. "AB12" → 12. A reference without digits gives an empty
        /// match, which UInt32.Parse rejects.
        /// </summary>
        private uint getRowIndex(string cellReference)
        {
            if (null == _regexRow) _regexRow = new Regex("[0-9]*$");
            return UInt32.Parse(_regexRow.Match(cellReference).ToString());
        }
        private Regex _regexRow = null;
        private uint getColIndex(string cellReference) // A | AA | AAA ==> 1N |  N/N + 1N | N/N + N/N + 1N
        {
            if (null == _regexCol) _regexCol = new Regex("^[^0-9]+");
            return getColNameAsIndex(_regexCol.Match(cellReference).ToString());
        }
        private Regex _regexCol = null;

        /// <summary>
        /// Reads the letters as a base-26 number with A=1 and subtracts 1 to get a 0-based index.
        /// Example: "AB" → 1*26+2 = 28 → 27. Reading stops at the first character below 'A'.
        /// </summary>
        private static uint getColNameAsIndex(string colName)
        {
            uint N = 0; colName = colName.ToUpper();
            for (int i = 0; i < colName.Length && !(colName[i] < 'A'); i++)
                N = N * 26 + (uint)(colName[i] - 64);
            return N - 1;
        }

        /// <summary>
        /// Добавление 'ячейки' к 'строке'
        /// </summary>
        /// <param name="row">Сроки xml</param>
        /// <param name="cell">текщщая ячейка xml</param>
        private Row appendCellToRow(Cell cell, Row row = null)
        {
            Row r = row;
            if (null == r) r = appendRow();
            r.AppendChild(cell);
            cell.CellReference = ExcelUtils.colIndexToAZ((uint)(r.ChildElements.Count - 1)) + r.RowIndex;
            return r;
        }

        /// <summary>
        /// Вывод кнопки
        /// </summary>
        /// <param name="control">B2ButtonEdit</param>
        private void execButtonEdit(IB2Control control)
        {
            B2ButtonEdit ce = control as B2ButtonEdit;
            if (null != ce)
            {
                Row r1 = appendCellToRow(newCell(11, ce.Caption));
                appendCellToRow(newCell(11), r1);
                if (ShiftColCnt != 0)
                {
                    rowDescriptor = new RowDescriptor(ce.KeyTemplate,
                                                      isDynaPage(ce.KeyTemplate) ? pageIndex : -1, //при динамических страницах
                                                      -1);
                    rowDescriptor.addCellKey(string.Empty); //для колонки заголовка (первая)
                    rowDescriptor.addCellKey(string.Empty); //для колонки данных    (вторая)
                    rowDescriptor.addCellKey(ce.Key);       //для колонки идентификатора (третья)
                    assignDescStr(r1);
                }

                IEnumerable<Cell> allCells = r1.Elements<Cell>();
                string f = allCells.Skip((int)ShiftColCnt).First().CellReference;
                string l = allCells.Last().CellReference;
                cellsMerging(f, l);

                appendCellToRow(newCell(15, ce.Value), r1);

                appendRow();
            }
        }
        /// <summary>
        /// Читаем тексты надписей
        /// </summary>
        /// <param name="control">Коллекция описательных надписей</param>
        private void execLabel(IB2Control control)
        {
            B2Label c = control as B2Label;
            if (!c.IsVisible) return;
            uint styleIndex = 5;
            if (!c.BColor.Name.Equals("0"))
            {
                styleIndex = Styler.cStyleOrangeLabel;
                if (CellAlignmentEnum.Right == c.Alignment) styleIndex = 16;
            }
            LabelXL xc = control as LabelXL;
            showLabel(styleIndex, c.Caption, null != xc && xc.emptyRowAfter);
        }

        /// <summary>
        /// Resets the big-data counters, then builds the columns before the band and caption rows,
        /// because their merges take widths from those columns. Data rows and the empty row after
        /// them are written only in DOM mode.
        /// </summary>
        private void execDataGrid(IB2Control control)
        {
            largeSheetCounter = largeRowsCounter = 0;
            createXLCols(control);
            createGridBand(control);
            createColsCaptions(control);
            if (!SAX)
            {
                createDataRows(control);
                appendRow();
            }
        }

        ///<summary>
        ///x - 0-ой столбец
        ///</summary>
        private uint shiftX(uint x) { return ShiftColCnt + x; }
        private uint shiftX(int x)
        {
            if (x < 0) new ArgumentOutOfRangeException("x");
            return ShiftColCnt + (uint)x;
        }

        /// <summary>
        /// Widest grid so far, counted in sheet columns including the key columns; afterPageParsed
        /// sizes label merges with it.
        /// </summary>
        private uint maxColumnNo = 0;

        private B2GridColumn getColumnA() { return new B2GridColumn { Width = (int)_widthColumnA }; }

        /// <summary>
        /// Adds the key columns with the key width, hidden because isDebug is false, and then one
        /// column per visible grid column. Existing columns are only widened, so several grids on
        /// one sheet share the widest widths. Example: one key column and widths 100 and 200 give
        /// widths 4, 20 and 40, and maxColumnNo 3.
        /// </summary>
        private void createXLCols(IB2Control control)
        {
            uint colCounter = 1; //0-я колонка - столбик отступа, 1-я - колонка ключей
            B2Grid grid = control as B2Grid;
            List<B2GridColumn> colData = grid.Columns.FindAll(c => c.Visible);
            if (ShiftColCnt != 0)
            {
                B2GridColumn colA = getColumnA();
                Enumerable.Range(0, (int)ShiftColCnt).ForEach(i => appendXLColumn(columns, colCounter++, (uint)colA.Width, isDebug));
            }
            colData.ForEach(col => appendXLColumn(columns, colCounter++, (uint)col.Width)); //список колонок остаётся открытым на случай если будут данные и до них еще описательный запрос
            maxColumnNo = Math.Max(shiftX(colData.Count), maxColumnNo);
        }
        DocumentFormat.OpenXml.Spreadsheet.Columns _columns = null;
        /// <summary>
        /// In SAX mode a separate Columns element is created; in DOM mode the worksheet must
        /// contain exactly one Columns element, or Single throws.
        /// </summary>
        protected DocumentFormat.OpenXml.Spreadsheet.Columns columns { get { return _columns ?? (_columns = SAX ? new Columns() : nfo.infoSheet.workSheet.Elements<Columns>().Single()); } }

        /// <summary>
        /// Writes one caption row with style-2 cells starting after the key cells. Adjacent columns
        /// with the same caption are merged, and a run is merged when a different caption follows
        /// it. Example: captions X, X, Y go to B, C and D, and reaching Y merges B:C.
        /// </summary>
        private void createColsCaptions(IB2Control control)
        {
            B2Grid grid = control as B2Grid;
            if (!grid.ShowColumnHeaders) return;
            List<B2GridColumn> colsCapt = grid.Columns.FindAll(c => c.Visible); //В первой строке - Notable Columns
            if (!colsCapt.Any()) return;

            Row xlRow = appendRow();
            // appendRow has already put the key cells in, so their count is the column of the
            // first caption.
            string startCellReference = ExcelUtils.colIndexToAZ((uint)xlRow.ChildElements.OfType<Cell>().Count()) + xlRow.RowIndex;
            string currentColCellReference = startCellReference;
            var startCaption = colsCapt.First().Caption;
            colsCapt.Select((col, idx) => new { col.Caption, rfr = ExcelUtils.colIndexToAZ(shiftX(idx)) + xlRow.RowIndex })
                    .ForEach(C =>
                    {
                        xlRow.AppendChild(new Cell
                        {
                            CellValue = new CellValue(C.Caption), /* аголовки колонок */
                            CellReference = C.rfr,
                            DataType = new EnumValue<CellValues>(CellValues.String),
                            StyleIndex = 2
                        });
                        if (C.Caption != startCaption)
                        {
                            if (startCellReference != currentColCellReference) cellsMerging(startCellReference, currentColCellReference);
                            startCellReference = C.rfr;
                            startCaption = C.Caption;
                        }
                        currentColCellReference = C.rfr;
                    });
        }

        private void execBigDataGrid_2(IB2Control control)
        {
        }

        /// <summary>
        /// Column count, cell types and cell styles of the big-data grid, used by the row writers.
        /// </summary>
        internal BigRowDescriptor descriptor;
        /// <summary>
        /// Builds a band factory whose key-column settings come from nfo.parcer, writes the header
        /// into columns, and merges the label rows across the resulting column count. It returns
        /// when there are no data columns; otherwise it keeps the current row number and streams
        /// the sheet.
        /// </summary>
        private void execBigDataGrid(IB2Control control)
        {
            largeSheetCounter = largeRowsCounter = 0;

            BigDataBandsFactory0 bf = new ExstendedBigDataBandsFactory(nfo.docID, 
                                                                       (B2ReportBigPart)nfo.part,
                                                                       new ExtendedColsFactory(new ShiftColProps { count = nfo.parcer.ShiftColCnt, width = nfo.parcer._widthColumnA, visible = nfo.parcer.isDebug }));
            hdrFormer = new BigDataHeaderFormer(bf, nfo);
            hdrFormer.assignHeader(this.columns);
            createSectionMerged(Convert.ToUInt32(bf.ColsFactory.Columns.Count));
            descriptor = new BigRowDescriptor(nfo, (bigDataColsFactory)bf.ColsFactory);
            if (0 == descriptor.columnsCount) return;

            saveIdxRow = idxRow;
            bigDataWriteSheet();
        }
        /// <summary>
        /// Row number before the big-data rows; each continuation sheet goes back to it.
        /// </summary>
        uint saveIdxRow;

        /// <summary>
        /// Number of continuation sheets opened; it is passed to onNewLargeSheet and to the part
        /// identifier.
        /// </summary>
        int largeSheetCounter = 0;
        /// <summary>
        /// Rows on the current streamed sheet, summed batch by batch.
        /// </summary>
        int largeRowsCounter = 0;

        BigDataHeaderFormer hdrFormer;
        /// <summary>
        /// Opens the writer, streams all rows, then closes the open elements.
        /// </summary>
        private void bigDataWriteSheet()
        {
            createExcelSheetWriter();
            createBigGridRows();
            finalizeCurrentWriter();
        }

        DocumentFormat.OpenXml.OpenXmlWriter theWriter;
        /// <summary>
        /// Asks nfo for a sheet part for this counter. It writes the Worksheet start, the columns
        /// (which must come before SheetData) and the SheetData start. On a continuation sheet the
        /// first buffered row's key cell is first given the new part identifier. The header rows
        /// come next; the open elements are closed by finalizeCurrentWriter.
        /// </summary>
        private void createExcelSheetWriter()
        {
            infoXlSheet infoSheet = nfo.onNewLargeSheet(nfo.sheetName, largeSheetCounter);
            theWriter = DocumentFormat.OpenXml.OpenXmlWriter.Create(infoSheet.worksheetPart);
            theWriter.WriteStartElement(new Worksheet());
            theWriter.WriteElement(columns);
            theWriter.WriteStartElement(new SheetData());
            if (largeSheetCounter > 0)
            {
                correctHeaderRow();
            }
            hdrFormer.rowsHeader().ForEach(r => theWriter.WriteElement(r));
        }

        /// <summary>
        /// Closes SheetData, writes the merges only if there are any (they must follow SheetData),
        /// closes Worksheet, and releases the writer.
        /// </summary>
        private void finalizeCurrentWriter()
        {
            theWriter.WriteEndElement();
            if (this.hasMerging()) theWriter.WriteElement(this.mergeCells);
            theWriter.WriteEndElement();
            theWriter.Close();
            theWriter.Dispose();
        }

        /// <summary>
        /// Finishes the current sheet, moves the counter on and restores the row number, so the new
        /// sheet's rows are numbered like the first sheet's after its header.
        /// </summary>
        private void onNewExcelSheet()
        {
            finalizeCurrentWriter();
            largeSheetCounter++;
            idxRow = saveIdxRow;
            createExcelSheetWriter();
        }

        /// <summary>
        /// Puts the part identifier, which includes the current sheet counter, in the first cell of
        /// the first buffered row as a string.
        /// </summary>
        private void correctHeaderRow()
        {
            Row firstRow = bufferedRows.FirstOrDefault();
            if (null != firstRow)
            {
                Cell cell1 = firstRow.FirstChild as Cell;
                if (null != cell1)
                {
                    cell1.DataType = new EnumValue<CellValues>(CellValues.String);
                    cell1.CellValue = new CellValue(bigPartID());
                }
            }
        }

        /// <summary>
        /// Opens a writer on the given part and writes the columns and the buffered header rows,
        /// leaving SheetData open. largeGridRowWrite then adds rows and largeGridClose ends the
        /// document.
        /// </summary>
        public void largeGridPrepare(WorksheetPart worksheetPart)
        {
            theWriter = DocumentFormat.OpenXml.OpenXmlWriter.Create(worksheetPart);
            theWriter.WriteStartElement(new Worksheet());
            theWriter.WriteElement(columns);
            theWriter.WriteStartElement(new SheetData());
            foreach (var r in bufferedRows)
            {
                theWriter.WriteElement(r);
            }
        }

        /// <summary>
        /// Null or empty rows are skipped. Key cells come from largeNewRow, then every value
        /// becomes a style-1 string cell, null becoming an empty string. Each row is written at
        /// once and not kept.
        /// </summary>
        public void largeGridRowWrite(IList<string> strRow)
        {
            if (null == strRow || !strRow.Any()) return;
            Row r = largeNewRow();
            strRow.ForEach(str => r.AppendChild(newCell(1, string.IsNullOrEmpty(str) ? "" : str)));
            theWriter.WriteElement(r);
        }

        /// <summary>
        /// Same closing order as finalizeCurrentWriter, but the writer is only closed, not
        /// disposed.
        /// </summary>
        public void largeGridClose()
        {
            theWriter.WriteEndElement();
            if (this.hasMerging()) theWriter.WriteElement(this.mergeCells);
            theWriter.WriteEndElement();
            theWriter.Close();
        }

        /// <summary>
        /// Hands out the buffered rows one at a time.
        /// </summary>
        private IEnumerable<Row> allDataRows()
        {
            foreach (Row r in bufferedRows) yield return r;
        }

        /// <summary>
        /// Streams the buffered SAX rows as one worksheet. Merges are always written; the
        /// mergeCells getter creates an empty element if no merge was made.
        /// </summary>
        public void saxGridWrite(WorksheetPart worksheetPart)
        {
            using (OpenXmlWriter theWriter = this.theWriter = OpenXmlWriter.Create(worksheetPart))
            {
                theWriter.WriteStartElement(new Worksheet());
                theWriter.WriteElement(columns);
                theWriter.WriteStartElement(new SheetData());
                allDataRows().ForEach(r => theWriter.WriteElement(r));
                theWriter.WriteEndElement();
                theWriter.WriteElement(mergeCells);
                theWriter.WriteEndElement();
                theWriter.Close();
            }
        }

        /// <summary>
        /// Merges each label row not marked as merged from the first column after the keys, over
        /// the remaining column count.
        /// </summary>
        private void createSectionMerged(uint columnsConnt)
        {
            if (Labels.Any() && 0 != columnsConnt)
            {
                foreach (labelInfo info in Labels.Where(s => !s.merged))
                {
                    Row r = info.row;
                    MergeCell mc = createMergedCell(r, 1 + ShiftColCnt, (uint)columns.Count() - ShiftColCnt);
                    mergeCells.AppendChild(mc);
                }
            }
        }

        /// <summary>
        /// Uses 1-based column numbers and clamps the end to the column count. Example: one key
        /// column and 6 columns: start 2, count 5 → 7, clamped to 6 → B:F. The row height is set
        /// from the summed widths of those columns and 15 points per estimated line, replacing any
        /// earlier height. The start cell needs a value, because its text is split.
        /// </summary>
        private MergeCell createMergedCell(Row row, uint startColumnNo, uint colCountToMerge)
        {
            uint endColumnNo = startColumnNo + colCountToMerge > columns.Count() ? (uint)columns.Count() : startColumnNo + colCountToMerge;

            Cell cell = row.Elements<Cell>().Skip((int)startColumnNo - 1).First();

            string[] arr = cell.CellValue.Text.Split(new string[] { "\n" }, 10, System.StringSplitOptions.None);
            //устанавливаем стиль колонки для оtсальных объединённых ячеек
            Cell c = new Cell();
            c.StyleIndex = cell.StyleIndex;
            Enumerable.Repeat(row.AppendChild(c), (int)(endColumnNo - startColumnNo) - 1);

            // Take then Skip keeps columns startColumnNo through endColumnNo, counted from 1.
            float colWidth = columns.Elements<Column>().Take((int)endColumnNo).Skip((int)startColumnNo - 1).Sum(column => (float)column.Width);
            int rowCount = 0; //высота равна высоте ячейки
            foreach (string str in arr)
                rowCount += (int)Math.Ceiling(str.Length / (colWidth));
            row.CustomHeight = true;
            row.Height = (DoubleValue)(15 * rowCount);

            string refStart = ExcelUtils.colIndexToAZ(startColumnNo - 1) + row.RowIndex;
            string refEnd = ExcelUtils.colIndexToAZ(endColumnNo - 1) + row.RowIndex;
            return new MergeCell() { Reference = new StringValue(refStart + ":" + refEnd) };
        }

        /// <summary>
        /// Column numbers count from 1. A number below the current count widens that column when
        /// the new width is larger. Then columns are appended until the count reaches the number;
        /// each gets a custom width only when a width was given, and is hidden when visible is
        /// false.
        /// </summary>
        public static void appendXLColumn(Columns xlColumns, uint colunmNo, uint columnWidth = 0, bool visible = true)
        {
            if (colunmNo < xlColumns.Count())
            {
                if (0 != columnWidth)
                {
                    Column xlColumn = (Column)xlColumns.ElementAt((int)colunmNo - 1);
                    uint b2width = calcXlColWidth(columnWidth);
                    if (b2width > xlColumn.Width) xlColumn.Width = b2width;
                }
            }
            while (xlColumns.Count() < colunmNo)
            {
                Column column = new Column { Min = (UInt32Value)colunmNo, Max = (UInt32Value)colunmNo, CustomWidth = columnWidth != 0 };
                if (!visible) column.Hidden = true; 
                if (column.CustomWidth) column.Width = calcXlColWidth(columnWidth);
                xlColumns.Append(column);
            }
        }

        /// <summary>
        /// Splits the text at spaces and measures each word with WPF FormattedText in the given
        /// font and size. Widths are added (the spaces are not measured), and once the sum passes
        /// the pixel limit, the line, including the word that crossed it, is closed. Whatever is
        /// left becomes the last line.
        /// </summary>
        private static List<string> WrapText(string text, double pixels, string fontFamily, float emSize)
        {

            string[] originalLines = text.Split(new string[] { " " }, StringSplitOptions.None);

            List<string> wrappedLines = new List<string>();

            StringBuilder actualLine = new StringBuilder();
            double actualWidth = 0;

            foreach (var item in originalLines)
            {
                FormattedText formattedText = new FormattedText(item, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(fontFamily), emSize, System.Windows.Media.Brushes.Black);
                actualLine.Append(item + " ");
                actualWidth += formattedText.Width;

                if (actualWidth > pixels)
                {
                    wrappedLines.Add(actualLine.ToString());
                    actualLine.Clear();
                    actualWidth = 0;
                }
            }
            if (actualLine.Length > 0) wrappedLines.Add(actualLine.ToString());
            return wrappedLines;
        }
        /// <summary>
        /// Integer division by 5: 100 → 20, and any width below 5 → 0.
        /// </summary>
        private static uint calcXlColWidth(uint width) { return width / 5; }

        #region Методы доступны только после того, как первая команда выполнится дотоянферможно

        DocumentFormat.OpenXml.Spreadsheet.SheetData _sheetData = null;
        /// <summary>
        /// In SAX mode a separate SheetData is created; in DOM mode it is the worksheet's first
        /// SheetData.
        /// </summary>
        private SheetData sheetData { get { return _sheetData ?? (_sheetData = SAX ? new SheetData() : nfo.infoSheet.workSheet.Elements<SheetData>().First()); } }

        private DocumentFormat.OpenXml.Spreadsheet.MergeCells _mergeCells = null;
        /// <summary>
        /// Created on first use, so a worksheet without merges gets no MergeCells element. In DOM
        /// mode it is placed right after SheetData.
        /// </summary>
        protected DocumentFormat.OpenXml.Spreadsheet.MergeCells mergeCells
        {
            get
            {
                if (null == _mergeCells)
                {
                    _mergeCells = new MergeCells();
                    if (!SAX) nfo.infoSheet.workSheet.InsertAfter(_mergeCells, sheetData);
                }
                return _mergeCells;
            }
        }

        /// <summary>
        /// Reads the field, not the property, so the check does not create the element.
        /// </summary>
        private bool hasMerging()
        {
            return null != _mergeCells && _mergeCells.Any();
        }


        /// <summary>
        /// Новая строка
        /// </summary>
        /// <returns>Строка xml</returns>
        private Row appendRow()
        {
            Row r = new Row { RowIndex = ++idxRow };
            if (!SAX) sheetData.AppendChild<Row>(r); else bufferedRows.Add(r);
            appendCellA(r);
            return r;
        }

        /// <summary>
        /// Key cells are empty cells of style 0.
        /// </summary>
        private Cell CellA() { return newCell(); }

        /// <summary>
        /// Создает новую ячейку
        /// </summary>
        /// <param name="value">Текст ячейки</param>
        /// <param name="idxStyle">Стиль ячейки</param>
        /// <returns>Ячейка</returns>
        public Cell newCell(uint styleIndex = 0, string value = null, CellValues? dataType = null)
        {
            Cell newCell = new Cell();
            if (null == dataType)
            {
                dataType = CellValues.String;
            }
            newCell.StyleIndex = styleIndex;
            if (null != value)
            {
                newCell.DataType = new EnumValue<CellValues>(dataType.Value);
                newCell.CellValue = new CellValue(value);
            }
            return newCell;
        }
        #endregion

        protected class bigSheetFiller
        {
            public bigSheetFiller(string sheetName)
            {
            }

            public void fillBigData() { }

        }

        #region Работа с загружаемыми данными по порциям
        /// <summary>
        /// Chooses where rows go: false writes into the worksheet, true into the buffer for
        /// streaming.
        /// </summary>
        bool SAX = false;

        /// <summary>
        /// Shade flag for big-data rows; it changes per batch and whenever the row key changes.
        /// </summary>
        bool isEvenRow = false;
        /// <summary>
        /// Added to a cell's style index when isEvenRow is false; createBigGridRows sets it to 11.
        /// </summary>
        uint deltaStylesIdx = 0;

        /// <summary>
        /// Raises the row number and adds key cells styled from descriptor.cellStyles. Their values
        /// are empty, so they get no value. The row is not stored; the caller writes it, and
        /// descriptor must already exist.
        /// </summary>
        public Row largeNewRow()
        {
            Row xlRow = new Row { RowIndex = (++idxRow) };

            if (ShiftColCnt != 0) Enumerable.Range(0, (int)ShiftColCnt).ForEach(i => xlRow.AppendChild(newCell(largeCellVValue(i), descriptor.cellStyles[i], (int)idxRow, i)));

            return xlRow;
        }

        /// <summary>
        /// Key values for streamed rows are always empty.
        /// </summary>
        private string largeCellVValue(int idx)
        {
            return string.Empty;
        }

        /// <summary>
        /// Определяет специальный флаг строки
        /// </summary>
        /// <param name="xlRow">Xml-строка</param>
        private void appendCellA(Row xlRow)
        {
            if (ShiftColCnt != 0)
            {
                Enumerable.Repeat(0, (int)ShiftColCnt).ForEach(i => xlRow.AppendChild(CellA()).CellReference = ExcelUtils.colIndexToAZ((uint)(xlRow.ChildElements.Count - 1)) + xlRow.RowIndex);

                if (1 == (uint)xlRow.RowIndex)
                {
                    Cell c = xlRow.FirstChild as Cell;
                    c.DataType = new EnumValue<CellValues>(CellValues.String);
                    c.CellValue = ControlTypeEnum.ReportBigPart == nfo.part.Type ? new CellValue(bigPartID()) : new CellValue(((IB2ReportPart)nfo.part).KeyTemplate + (getIsTurn() ? ";1" : string.Empty));
                }
            }
        }

        private bool getIsTurn() { return 1 == ((nfo.part as IB2ReportPart) as B2ReportPart).Turn; }

        /// <summary>
        /// Builds the identifier from the form number, the key template, the part code, the
        /// constant 1, the current sheet counter and the extended-format flag as 1 or 0, and
        /// returns its text.
        /// </summary>
        private string bigPartID()
        {
            var part = nfo.part as IB2ReportPart;
            var grid = (B2ReportBigPart)part;
            return new 
                       DrasaVex.Client.Exchange.Excel.Common.bigPartID
                      (
                       nfo.docMan.documentInfo.DocFormNum,
                       grid.KeyTemplate,
                       grid.Code,
                       1,
                       largeSheetCounter,
                       nfo.bigDataExtendedFormat ? 1 : 0
                       
                      ).ToString();
        }

        /// <summary>
        /// Adds one row per string row through appendRow. Null values get empty style-1 cells.
        /// Dates that parse as dd.MM.yyyy in the client culture are written back in that pattern
        /// and others are kept; every value is stored as a string, with style 6, 8, 9 or 4 by type.
        /// The worksheet is saved and a collection forced after each batch.
        /// </summary>
        private void whenRowsReady(IList<IList<string>> rows)
        {
            if (null != rows)
            {
                foreach (IList<string> row in rows)
                {
                    Row xlRow = appendRow();
                    for (int i = 0; i < descriptor.columnsCount; i++)
                    {
                        if (null == row[i])
                        {
                            xlRow.AppendChild(newCell(1));
                        }
                        else switch (descriptor.getCellTypeByIndex(i))
                            {
                                case CellTypeEnum.Date: 
                                    string d = row[i];
                                    DateTime dt;
                                    if (DateTime.TryParseExact(d, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt))
                                    {
                                        d = dt.Date.ToString("dd.MM.yyyy");
                                    }
                                    xlRow.AppendChild(newCell(6, d));
                                    break;
                                case CellTypeEnum.Integer:
                                case CellTypeEnum.MoneyWithFraction: 
                                    xlRow.AppendChild(newCell(8, row[i]));
                                    break;
                                case CellTypeEnum.BooleanValue:
                                    xlRow.AppendChild(newCell(9, row[i]));
                                    break;
                                default:
                                    xlRow.AppendChild(newCell(4, row[i]));
                                    break;
                            }
                    }
                }
            }
            nfo.infoSheet.workSheet.Save();
            GC.Collect();
        }

        /// <summary>
        /// Returns the first run of 1–2 digits, a dot, 1–2 digits, a dot and 1–4 digits, or the
        /// input unchanged when there is none.
        /// </summary>
        private string formDate(string strDate)
        {
            if (null == _regexDate) _regexDate = new Regex("\\d{1,2}\\.\\d{1,2}\\.\\d{1,4}");
            Match match = _regexDate.Match(strDate);
            return match.Success ? match.Value.ToString() : strDate;
        }
        private Regex _regexDate = null;

        /// <summary>
        /// Resets the shade and sets the odd-shade offset, then has bigReader pass the rows it
        /// reads to whenRowsReadyLarge.
        /// </summary>
        private void createBigGridRows()
        {
            isEvenRow = false;
            deltaStylesIdx = 11;
            new bigReader(descriptor).exec(whenRowsReadyLarge);
        }

        /// <summary>
        /// Each batch flips the shade once. previousKey starts as the batch's first key, so the
        /// first row doesn't flip again, and each later key change flips it, so rows with one key
        /// share a shade. A batch that pushes the count past the limit goes whole onto a new sheet.
        /// Example: 999,900 + 200 = 1,000,100 &gt; 1,000,000 → new sheet, counter 200.
        /// </summary>
        private void whenRowsReadyLarge(IList<IList<string>> rows)
        {
            isEvenRow = !isEvenRow;
            if (null == rows) rows = new List<IList<string>>();
            string previousKey = rows.Any() ? rows.First()[0] : string.Empty;
            if (string.IsNullOrEmpty(previousKey)) previousKey = string.Empty;
            largeRowsCounter += rows.Count;
            if (largeRowsCounter > maxSheetRowsCount)
            {
                onNewExcelSheet();
                largeRowsCounter = rows.Count;
            }
            foreach (IList<string> row in rows)
            {
                Row theRow = this.largeNewRow();

                if (previousKey != row[0])
                {
                    isEvenRow = !isEvenRow;
                    previousKey = row[0];
                }
                for (int i = 0; i < descriptor.columnsCount; i++)
                {
                    Cell cell = null;
                    if (string.IsNullOrEmpty(row[i]))
                    {
                        // Empty values get a shaded empty cell, 32 or 43 by shade, with no
                        // reference.
                        cell = newCell((uint)(isEvenRow ? 32 : 43));
                    }
                    else
                    {
                        // Styles are indexed by sheet column, so the key columns are skipped.
                        int cellIdx = i + (int)ShiftColCnt;
                        cell = newCell(row[i], descriptor.cellStyles[cellIdx], (int)theRow.RowIndex.Value, cellIdx);
                    }
                    theRow.AppendChild(cell);
                }
                theWriter.WriteElement(theRow);
            }
        }

        /// <summary>
        /// Converts the value to the Excel form of its style's type. If that fails and the output
        /// is not empty, the default style is used instead. The reference uses the style's column
        /// code, or the column index when there is no code, and stays null without a row number.
        /// Style 0 stays 0; otherwise the shade offset is added when isEvenRow is false, e.g. 5
        /// becomes 16. Empty output gets no value.
        /// </summary>
        private Cell newCell(string value, cellStyle cellStyle, int rowIdx = -1, int cellIdx = -1)
        {
            string outVal = value;
            bool recognize = true;
            if (!string.IsNullOrEmpty(value))
            {
                switch (cellStyle.type)
                {
                    case cellDataType.dtDate: recognize = ExcelUtils.tryExcelDate(value, out outVal); break;
                    case cellDataType.dtNumber: recognize = ExcelUtils.tryExcelNumber(value, out outVal); break;
                    case cellDataType.dtInteger: recognize = ExcelUtils.tryExcelInteger(value, out outVal); break;
                }
            }
            cellStyle cs = recognize ? cellStyle : string.IsNullOrEmpty(outVal) ? cellStyle : Styler.getDefCellStyle(0);
            Cell res = new Cell();
            res.CellReference = rowIdx < 0 ? null 
                                  : !string.IsNullOrEmpty(cs.colCode) ? cs.colCode + rowIdx 
                                    : cellIdx < 0 ? null
                                      : ExcelUtils.colIndexToAZ((uint)cellIdx) + rowIdx;
            res.StyleIndex = cs.idx == 0 ? 0 : cs.idx + (isEvenRow ? 0 : deltaStylesIdx);
            res.DataType = translateDataType(cs.type);
            res.CellValue = string.IsNullOrEmpty(outVal) ? null : new CellValue(outVal);
            return res;
        }

        /// <summary>
        /// Only string styles stay strings; dates, numbers and integers are written as numbers.
        /// </summary>
        private EnumValue<CellValues> translateDataType(cellDataType dt)
        {
            return dt == cellDataType.dtString ? new EnumValue<CellValues>(CellValues.String) : new EnumValue<CellValues>(CellValues.Number);
        }

        #endregion
    }
}
