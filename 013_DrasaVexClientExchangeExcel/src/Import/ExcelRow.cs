/*
 * Pairs a sheet row number with that row's cells, so a buffered row keeps its position.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    public struct ExcelRow
    {
        public int rowNo;
        public IList<Cell> cells;
        public ExcelRow(int rowNo, IList<Cell> cells)
        {
            this.rowNo = rowNo;
            this.cells = cells;
        }
    }
}
