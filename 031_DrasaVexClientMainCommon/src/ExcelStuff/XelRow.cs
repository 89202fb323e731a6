/*
 * Wraps one spreadsheet row in two directions. For import, ReadFromExcelRow fills a list of cell
 * texts placed by column index, which XValues, Count and IsEmpty then read. For export, AddCell
 * and SetCustomHeight build up the OpenXml Row held in the Row field, so that field must be set
 * first, as XelSheet.StartNewRow does.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.CoreLib;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Common.ExcelStuff
{
    public class XelRow
    {
        /// <summary>
        /// Cell texts indexed by zero-based column; gaps left by cells missing from the row hold
        /// null.
        /// </summary>
        private List<string> fValues;

        public XelRow()
        {
            fValues = new List<string>();
        }

        /// <summary>
        /// The OpenXmlElement for import/export
        /// </summary>
        public Row Row;

        /// <summary>
        /// Порядковий номер рядка документа (може не співпадати із внутрішнім pos)
        /// </summary>
        public int LineNum;

        public int Count
        {
            get
            {
                if (fValues == null)
                    return 0;

                return fValues.Count;
            }
        }

        public List<string> Values
        {
            get
            {
                if (fValues == null)
                    fValues = new List<string>();

                return fValues;
            }
        }

        /// <summary>
        /// Returns the cell value by index. If no value returns aDefault.
        /// </summary>
        /// <param name="aIndex"></param>
        /// <param name="aDefault"></param>
        /// <returns></returns>
        public string XValues(int aIndex, string aDefault = null, EnCellOptions aOptions = EnCellOptions.None)
        {
            if (fValues == null)
                return aDefault;

            // Out-of-range indexes, negative ones included, give aDefault instead of throwing, so
            // callers can ask for optional trailing columns.
            if (aIndex < 0 || aIndex >= fValues.Count)
                return aDefault;

            bool force_date = (aOptions & EnCellOptions.ForceDate) == EnCellOptions.ForceDate;
            string result = fValues[aIndex].XTrim();
            if (force_date)
                result = XelTools.CellValueToDate(result);

            return result;
        }
        
        /// <summary>
        /// Clears and refills the list, so one instance can be reused for every row. A cell's
        /// column comes from its reference when it has one, else from its position among the row's
        /// cells. For example, cells "A1" and "C1" land at indexes 0 and 2, with null at 1. Cells
        /// at or beyond aMaxColsCount are dropped.
        /// </summary>
        internal void ReadFromExcelRow(Row aRow, XelDoc aDoc, int aMaxColsCount)
        {
            if (fValues == null)
                fValues = new List<string>();
            else
                fValues.Clear();

            int pos = -1;
            foreach(var cell in aRow.Elements<Cell>())
            {
                pos++;

                string cell_ref = null;
                if (cell.CellReference != null && cell.CellReference.HasValue)
                    cell_ref = cell.CellReference.Value;

                int colInd = pos;
                if (cell_ref.NotNullOrEmpty())
                    colInd = CellRefToInt(cell_ref);

                if (colInd < aMaxColsCount)
                {
                    // Padding with null first lets a cell be stored at its own column even when
                    // earlier cells are absent.
                    EnsureListHasRequiredCount(fValues, colInd + 1);
                    fValues[colInd] = XelTools.GetCellText(cell, aDoc);
                }
            }
        }

        private static void EnsureListHasRequiredCount(List<string> aList, int aRequiredCount, string aFiller = null)
        {
            while (aList.Count < aRequiredCount)
                aList.Add(aFiller);
        }

        /// <summary>
        /// Reads the letters of a reference as bijective base 26 and skips the digits, then
        /// subtracts 1 for a zero-based index. For example, "B3" gives 2 - 1 = 1, and "AA10" gives
        /// 26*1 + 1 = 27, then 26.
        /// </summary>
        private static int CellRefToInt(string aRef)
        {
            if (aRef.IsNullOrEmpty())
                return 0;

            aRef = aRef.ToUpperInvariant();
            int result = 0;
            foreach (char ch in aRef)
            {
                if (ch >= 'A' && ch <= 'Z')
                    result = 26 * result + (ch - 'A' + 1);
            }

            return result - 1;
        }

        /// <summary>
        /// Return true if all values are empty or null
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            if (fValues == null)
                return true;

            // Whitespace-only values count as empty, as do nulls.
            foreach(var i in fValues)
                if (!i.IsNullOrWhiteSpace())
                    return false;

            return true;
        }

        /// <summary>
        /// Writes the text as an inline String cell, with the format enum's number as its style
        /// index. No cell reference is set, so the column follows the order of appending.
        /// </summary>
        public Cell AddCell(string aValue, EnXelCellFormat aFormat = EnXelCellFormat.Default)
        {
            Cell New_Cell = new Cell();
            New_Cell.DataType = CellValues.String;
            New_Cell.CellValue = new CellValue(aValue);
            New_Cell.StyleIndex = (uint)aFormat;

            Row.AppendChild<Cell>(New_Cell);

            return New_Cell;
        }

        public void SetCustomHeight(double aValue)
        {
            Row.CustomHeight = true;
            Row.Height = aValue;
        }

    }
}
