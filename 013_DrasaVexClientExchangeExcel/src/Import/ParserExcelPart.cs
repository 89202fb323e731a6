/*
 * Converts one buffered portion of worksheet rows into flat B2BGLinearStruct records and hands
 * them to a shared ConcurentManager for storage. The manager supplies the column map and the
 * shared string table at construction. fillBuffer numbers and stores rows, and parceThenSave then
 * joins each row's cells to the column map and resolves shared strings. It emits into bigData one
 * parent record per column and one child record per ';'-separated part of a multi-row column, then
 * calls manager.saveToDB with this part. fillBuffer must run first, since parsing reads only the
 * buffered rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;

using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    /// <summary>
    /// class The Excel File is parceing by a several parts.
    /// ParserExcelPart is a part of whole multithreading linear oerations load in DB .
    /// This part si perform to save cells retrived from xl
    /// </summary>
    public class ParserExcelPart
    {
        private readonly String bigPartCode;
        private readonly IList<ColRefDBType> colRefsTypes;
        private readonly SharedStringTable xlSharedTable;
        private readonly IList<ExcelRow> excelRows;
        private readonly ConcurentManager manager;
        public readonly List<B2BGLinearStruct> bigData;
        public readonly int partNo;
        private int _xlRowsCount;

        /// <summary>
        /// Called by the public constructor so the row buffer and output list exist before any rows
        /// are added.
        /// </summary>
        private ParserExcelPart(int partNo)
        {
            this.partNo = partNo;
            excelRows = new List<ExcelRow>();
            bigData = new List<B2BGLinearStruct>();
        }

        public ParserExcelPart(int partNo, ConcurentManager manager)
            : this(partNo)
        {
            this.manager = manager;
            this.colRefsTypes = manager.colRefsTypes;
            this.bigPartCode = manager.bigPartCode;
            this.xlSharedTable = manager.xlSharedTable;
        }

        public int xlRowsCount
        {
            get { return _xlRowsCount; }
        }

        /// <summary>
        /// сonverts ExcelRow To Linear(1RowArray) presentation of rows & cols
        /// that is liner data for record in DB
        /// - it maps all data retrived from Excel <ExcelRow> to special data struhure <B2BGLinearStruct>
        /// </summary>
        private void parceExcelRowToLinearStruct(ExcelRow er)
        {
            var row = er.cells;
            var junction = this.getJunction(row);

            int jlength = junction.Count;

            int prevColNo = -1;
            if (jlength > 0)
            {
                int i = -1;
                while (++i < jlength)
                {
                    cellType cellWrap = junction[i];
                    // Multi-row columns keep the raw text so it can be split before each part is
                    // converted by data type; other columns are converted as a whole.
                    string cstrv =  cellWrap.p.subColNo > 0 ? cellStringValue(cellWrap.c) : cellStringValue(cellWrap.c, cellWrap.p);

                    var nls = (!String.IsNullOrEmpty(cstrv))
                        ? newLinearStruct(cstrv, cellWrap.p.colNo, er.rowNo)
                            : null;

                    // An empty cell produces no record and leaves prevColNo unchanged.
                    if (null == nls)
                        continue;

                    // Only the first non-empty cell in a run with the same colNo adds a parent
                    // record; later cells of that column, such as further subcolumns, only add
                    // children.
                    if (prevColNo != cellWrap.p.colNo)
                    {
                        addBigData(nls);
                        prevColNo = cellWrap.p.colNo;
                    }
                    if (cellWrap.p.subColNo > 0)
                    {
                        int childRowNo = 1;
                        // Parts are trimmed and blank parts become empty strings, but their
                        // positions still count toward childRowNo, so 'x; ;y' gives children 1 and
                        // 3.
                        var multyCellValues = cstrv.Split(';').Select(s=>string.IsNullOrEmpty(s) ? string.Empty : s.Trim()).ToArray();
                        // nls already holds the untrimmed text, so only subcolumn 1 replaces it
                        // with the trimmed, rejoined form.
                        assignNlsCellValue(cellWrap.p.subColNo, nls, String.Join(";", multyCellValues));
                        foreach (var cellvalue in multyCellValues)
                        {
                            if(!String.IsNullOrEmpty(cellvalue))
                            {
                                addBigData(newLinearSubStruct(cellvalue.cellStringValue(cellWrap.p.dataType), cellWrap.p.colNo, er.rowNo, childRowNo, cellWrap.p.subColNo));
                            }
                            ++childRowNo;
                        }
                    }
                }
            }
        }

        private string cellStringValue(Cell cell, ColRefDBType crt)
        {
            string cell_string_value = cellStringValue(cell);
            return cell_string_value.cellStringValue(crt.dataType);
        }

        /// <summary>
        /// A shared-string cell stores an index into the shared string table; the item's Text is
        /// preferred, then its inner text, then its XML. A null cell gives an empty string. Other
        /// cells, or an index that does not parse, fall back to the cell's own value text.
        /// ElementAt walks the table from its start.
        /// </summary>
        private string cellStringValue(Cell cell)
        {
            if (null == cell) return string.Empty;
            string temp = string.Empty;

            if (null != cell.DataType)
            {
                if (DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString == cell.DataType)
                {
                    int strId = -1;
                    if (int.TryParse(cell.InnerText, out strId))
                    {
                        SharedStringItem ssi = xlSharedTable.Elements<SharedStringItem>().ElementAt(strId);
                        if (null != ssi.Text)
                        {
                            temp = ssi.Text.Text;
                        }
                        else if (null != ssi.InnerText)
                        {
                            temp = ssi.InnerText;
                        }
                        else if (null != ssi.InnerXml)
                        {
                            temp = ssi.InnerXml;
                        }
                        return temp;
                    }
                }
            }
            return (null != cell.CellValue) ? cell.CellValue.Text : string.Empty;
        }

        /// <summary>
        /// Unlike the reader's join, this keeps empty cells and the Cell itself so shared strings
        /// can be resolved during parsing; cells with no mapped column are dropped.
        /// </summary>
        private IList<cellType> getJunction(IList<Cell> row)
        {
             return
                row.Join(this.colRefsTypes,
                cRef => cRef.CellReference.Value.columnReference(),
                p => p.colRef,
                (c, p) => new cellType { p = p, c = c })
                .ToList();
        }

        private void addBigData(B2BGLinearStruct ls)
        {
            if (null == ls)
                return;

            bigData.Add(ls);
        }

        private static void assignNlsCellValue(int subColNo, B2BGLinearStruct nls, string cellValue)
        {
            if (1 == subColNo || string.IsNullOrEmpty(nls.cellValue))
            {
                nls.cellValue = cellValue;
            }
            else
            {
                if (nls.cellValue.Last() != '}' && nls.cellValue.Length > 10)
                {

                }
            }
        }

        private static B2BGLinearStruct newLinearSubStruct(string value, int colNo, int rowNo, int childRowNo, int childColNo)
        {
            return newLinearStruct(value, colNo, rowNo, childRowNo, childColNo);
        }

        /// <summary>
        /// Parent records are built with both child indexes at their default 0; children get
        /// childRowNo counting from 1 and the subcolumn number.
        /// </summary>
        protected static B2BGLinearStruct newLinearStruct(string value, int colNo, int rowNo, int childRowNo = 0, int childColNo = 0)
        {
            return new B2BGLinearStruct
            {
                childRowNum = childRowNo,
                childColNum = childColNo,

                cellValue = value,
                rowNum = rowNo,
                colNum = colNo
            };
        }


        #region Pattern Iterator
        /// <summary>
        /// Appends rows numbered from startWith + 1, so startWith 10000 with three rows gives 10001
        /// to 10003. The buffer is never cleared, so the returned count covers every call so far.
        /// </summary>
        public int fillBuffer(int startWith, IEnumerable<IList<Cell>> rows)
        {
            int i = 0;
            foreach (IList<Cell> list in rows)
            {
                excelRows.Add(new ExcelRow(startWith + ++i, list));
            }
            this._xlRowsCount = excelRows.Count;

            return xlRowsCount;
        }

        /// <summary>
        /// Parses every buffered row into bigData, then passes the whole part to the manager in a
        /// single call.
        /// </summary>
        public void parceThenSave()
        {
            foreach (ExcelRow er in excelRows)
            {
                parceExcelRowToLinearStruct(er);
            }
            manager.saveToDB(this);
        }
        #endregion //  Pattern Iterator
    }
}
