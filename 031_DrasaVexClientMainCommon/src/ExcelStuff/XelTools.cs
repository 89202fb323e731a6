/*
 * Turns OpenXml cells and cell texts into usable values. EnumerateRows drives
 * XelRow.ReadFromExcelRow over a sheet's rows, and that method calls GetCellText for each cell.
 * GetCellText resolves shared-string indexes through the document's strings table and turns date
 * serials into date text. The string extension methods then parse those texts into numbers and
 * dates, mapping null or empty text to null, zero or a given default.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using M = DocumentFormat.OpenXml.Math;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common.ExcelStuff
{
    public static class XelTools
    {
        /// <summary>
        /// Lazily yields one XelRow per Row element. With the single-wrapper option the same
        /// instance is refilled for every row, so a caller that keeps rows must copy their values
        /// before advancing. LineNum counts the enumerated Row elements from 1, so it differs from
        /// the sheet's row number where empty rows are left out of the file.
        /// </summary>
        public static IEnumerable<XelRow> EnumerateRows(IEnumerable<Row> aRows, XelDoc aDoc, int aMaxColumnsCount, bool aUseSingleWrapperInstance)
        {
            if (aRows != null && aDoc != null)
            {
                XelRow wrapperToUse = null;
                int rowNum = 0;
                if (aUseSingleWrapperInstance)
                    wrapperToUse = new XelRow();

                foreach (Row row in aRows)
                {
                    ++rowNum;
                    if (!aUseSingleWrapperInstance)
                        wrapperToUse = new XelRow();

                    wrapperToUse.ReadFromExcelRow(row, aDoc, aMaxColumnsCount);
                    wrapperToUse.LineNum = rowNum;
                    yield return wrapperToUse;
                }
            }

        }

        public static string GetCellText(Cell aCell, XelDoc aDoc, EnCellOptions aOptions = EnCellOptions.None)
        {
            bool forceDate = (aOptions & EnCellOptions.ForceDate) == EnCellOptions.ForceDate;

            if (aCell == null)
                return null;

            string resultCellText = null;


            if (aCell == null || aCell.CellValue == null)
                resultCellText = null;
            else
            {
                // A cell with no data type is treated as text, and its stored value is returned as
                // is, so numbers come back in the file's own notation.
                CellValues cellType = CellValues.String;
                if (aCell.DataType != null && aCell.DataType.HasValue)
                    cellType = aCell.DataType.Value;

                #region SharedString
                if (cellType == CellValues.SharedString)
                {
                    if ((aDoc != null) && ( aDoc.StringsTable != null))
                    {
                        // The value holds an index into the shared strings table. Text that is not
                        // a number gives -1, and the cell then yields null.
                        int ID = aCell.CellValue.Text.StableToInt(-1);
                        if (ID >= 0)
                            resultCellText = aDoc.StringsTable.GetValue(ID);
                    }
                }
                #endregion
                else
                    if (cellType == CellValues.Date)
                {
                    resultCellText = CellValueToDate(aCell.CellValue.Text);
                }
                else
                    resultCellText = aCell.CellValue.Text;

                // Date-typed cells are skipped because they were converted above.
                if (forceDate && cellType != CellValues.Date)
                    resultCellText = XelTools.CellValueToDate(resultCellText);
            }

            return resultCellText;
        }

        /// <summary>
        /// Numeric text is read as an OLE Automation date and cut to its date part. For example,
        /// "1.5" is noon on 31 December 1899, which becomes that day. Non-numeric text passes
        /// through unchanged, while numbers outside the OLE Automation range make FromOADate throw.
        /// </summary>
        public static string CellValueToDate(string aCellValue)
        {
            if (aCellValue.IsNullOrEmpty())
                return aCellValue;

            double oaData = 0;
            if (aCellValue.TryStrToDbl(out oaData, 0))
            {
                DateTime dt = DateTime.FromOADate(oaData).Date;
                return dt.StableToString();
            }

            return aCellValue;
        }

        public static decimal? XelStrToNuDecimal(this string aValue)
        {
            if (aValue.IsNullOrEmpty())
                return null;

            return aValue.StableToNuDecimal();
        }

        public static decimal? XelStrToNuDecimal(this string aValue, int aDigits)
        {
            if (aValue.IsNullOrEmpty())
                return null;

            var result = aValue.StableToNuDecimal();
            // Math.Round defaults to banker's rounding, so 2.345 with two digits gives 2.34, not
            // 2.35.
            if (result != null)
                result = Math.Round(result.Value, aDigits);

            return result;
        }


      
        public static decimal XelStrToDecimal(this string aValue)
        {
            // Empty text gives 0, so a blank cell reads the same as a zero one.
            if (aValue.IsNullOrEmpty())
                return 0;

            return aValue.StableToDecimal();
        }

        public static decimal XelStrToDecimal(this string aValue, int aDigits)
        {
            if (aValue.IsNullOrEmpty())
                return 0;

            var d = aValue.StableToDecimal();

            return Math.Round(d, aDigits);
        }


        public static int XelStrToInt(this string aValue, int aDefault = 0)
        {
            if (aValue.IsNullOrEmpty())
                return aDefault;

            // Empty text gives aDefault without parsing.
            return aValue.StableToInt(aDefault);
        }

        public static Int32? XelStrToNuInt(this string aValue)
        {
            // якщо порожні дані - сразу NULL
            if (aValue.IsNullOrEmpty())
                return null;

            //Обрізуємо та видаляємо пробіли.
            aValue = aValue.XTrim().DeleteChar(' ');

            //якщо після видалення пробілів дані стали порожніми - сразу NULL
            if (aValue.IsNullOrEmpty())
                return null;

            // Spaces were removed above, so grouped text such as "1 234" is parsed as 1234.
            return aValue.StableToNuInt();
        }

        /// <summary>
        /// Converts text to a date; if that fails, treats the text as an OLE Automation date number.
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static DateTime? XelStrToDate(this string aValue)
        {
            if (aValue.IsNullOrEmpty())
                return null;

            // Text date formats are tried first. Only when they fail is the text read as an OLE
            // Automation serial, again cut to its date part.
            DateTime? result = aValue.StableToDate();
            if (result != null)
                return result;

            //спробуємо перетворити в десяткове число, а ід нього - значення дати
            double oaData = 0;
            if (aValue.TryStrToDbl(out oaData, 0))
            {
                result = DateTime.FromOADate(oaData).Date;
                return result;
            }

            return null;
        }

    }
}
