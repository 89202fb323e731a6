/*
 * Turns worksheet rows into lists of mapped, non-empty cell values, one list per record. Each
 * row's cells are joined to the column map by column letter, and rows whose column A holds a value
 * are skipped. When splitLongCells is set, consecutive rows that share the same first mapped value
 * are folded into one record. In that fold, the multi-row columns (subColNo > 0) are accumulated
 * through correctRowMaster using the Splitter character. Results are produced lazily, so rows are
 * read only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    public class ExcelLargeDataReader
    {
        private const char csplitter = ';';
        private readonly Func<Cell, string> onGetCellValue;
        private readonly IEnumerable<Row> excelRows;
        private readonly IList<ColRefDBType> colRefsTypes;
        /// <summary>
        /// Only the mapped columns with subColNo &gt; 0; these are the only columns merged when
        /// rows are folded together.
        /// </summary>
        private readonly IList<ColRefDBType> colRefsTypesMultyRows;
        private readonly bool splitLongCells;
        /// <summary>
        /// Defaults to ';' and can be changed through Splitter before enumeration; the same
        /// character both splits and rejoins merged values.
        /// </summary>
        private char _splitter;

        public ExcelLargeDataReader(bool splitLongCells, IEnumerable<Row> excelRows, IList<ColRefDBType> colRefsTypes,
            Func<Cell, string> onGetCellValue)
        {
            this.splitLongCells = splitLongCells;
            this.colRefsTypes = colRefsTypes;
            this.excelRows = excelRows;
            this.onGetCellValue = onGetCellValue;

            this.colRefsTypesMultyRows = colRefsTypes.Where(w => w.subColNo > 0).ToList();

            _splitter = csplitter;
        }

        public char Splitter
        {
            get { return _splitter; }
            set { _splitter = value; }
        }

        public IEnumerable<IList<cellType>> getCellTypes()
        {
            IList<cellType> rowMaster = null;
            IList<cellType> rowCurrent = null;
            // Keeps rows that have at least one cell and whose first cell is either outside column
            // A or an empty column A cell; a row starting with a non-empty A cell is dropped.
            var R =
                this.excelRows.Select(r => r.OfType<Cell>().ToList()).Where(cells => cells.Any() && this.CellIsAbsentOrEmpty("A", cells.First())).GetEnumerator();

            if (this.splitLongCells)
            {
                if (R.MoveNext())
                {

                    rowMaster = this.getJunction(R.Current);
                    var more = R.MoveNext();

                    while (more)
                    {

                        rowCurrent = this.getJunction(R.Current);
                        // Rows fold only when both have mapped values and their first values
                        // match. A row with no mapped values ends the current record and is itself
                        // yielded later as an empty list.
                        if (rowMaster.Count > 0 && rowCurrent.Count > 0 && rowMaster[0].cellValue == rowCurrent[0].cellValue)
                        {
                            correctRowMaster(rowMaster, rowCurrent);
                        }
                        else
                        {

                            yield return rowMaster;
                            rowMaster = rowCurrent;

                        }
                        more = R.MoveNext();

                    }

                    // The loop always holds back the last record, so it has to be emitted here.
                    yield return rowMaster;
                }
            }
            else
            {
                while (R.MoveNext())
                {
                    rowCurrent = this.getJunction(R.Current);
                    yield return rowCurrent;
                }
            }
        }

        /// <summary>
        /// Merges a continuation row into the master in place, one multi-row column at a time. A
        /// differing value is appended to the master's parts, so 'a;b' plus 'c' gives 'a;b;c',
        /// while an identical value is not repeated. A column that only the continuation has is
        /// inserted into the master.
        /// </summary>
        private void correctRowMaster(IList<cellType> rowMaster, IList<cellType> rowCurrent)
        {
            foreach (var colRef in colRefsTypesMultyRows)
            {
                var col = rowCurrent.FirstOrDefault(f => f.p.colNo == colRef.colNo && f.p.subColNo == colRef.subColNo);
                var colurmas = rowMaster.FirstOrDefault(f => f.p.colNo == colRef.colNo && f.p.subColNo == colRef.subColNo);

                if (null != col)
                {
                    if (null != colurmas)
                    {
                        if (colurmas.cellValue != col.cellValue)
                        {
                            string[] c = colurmas.cellValue.Split(this.Splitter);
                            string[] d = col.cellValue.Split(this.Splitter);
                            colurmas.cellValue = String.Join(this.Splitter.ToString(), c.Concat<string>(d));
                        }
                    }
                    else
                    {
                        // Goes right after the master's cells of the same column, so the
                        // translator sees that column's cells together and writes one parent.
                        var at = rowMaster.Select((f, i) => f.p.colNo == col.p.colNo ? i + 1 : 0).DefaultIfEmpty(0).Max();
                        // at is one past the last master cell with the same colNo: colNos
                        // [1,2,2,3] with colNo 2 give 3. With no such cell, at is 0 and the cell
                        // is appended at the end.
                        rowMaster.Insert(at > 0 ? at : rowMaster.Count, col);
                    }
                }
            }
        }

        /// <summary>
        /// Inner join on column letter: unmapped cells are dropped, a cell matched by several map
        /// entries yields one item each, and empty values are removed, so the result can be empty.
        /// </summary>
        private IList<cellType> getJunction(IList<Cell> row)
        {
            return
                row.Join(this.colRefsTypes,
                cRef => cRef.CellReference.Value.columnReference(),
                p => p.colRef,
                (c, p) => new cellType { p = p, cellValue = this.onGetCellValue(c) })
                .Where(w => !String.IsNullOrEmpty(w.cellValue)).ToList();
        }

        private bool CellIsAbsentOrEmpty(string cellLetter, Cell cell)
        {
            return cellLetter != cell.columnReference() || cellLetter == cell.columnReference() && String.IsNullOrEmpty(this.onGetCellValue(cell));
        }
    }
}
