/*
 * Fills an Excel report built from a template workbook. The constructor pairs three data sheets
 * with per-column style arrays for a Styler and creates the DataOESR object that supplies the
 * report values. In beforeCloseDstXL, two fixed sheets are then filled in. The general-parameters
 * sheet gets values in the second cell of rows 2 and 4–9. The sender sheet gets values keyed by
 * row index, then a list of three-value records from row 17 down, adding cloned rows and shifting
 * later rows. Each edited worksheet is saved afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.OESR_Template;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2025
{
    public class ReportOESR : XLTemplater
    {
        public const string template = "CRS_2025_ф5-06_2026-07-26";
        public static bool showReport(ExcelRepParams Rp)
        {
            return Excecuted(() => new ReportOESR(Rp));
        }

        /// <summary>
        /// First() throws if fileNames is empty; only the first file name is used, as the template
        /// path.
        /// </summary>
        public ReportOESR(ExcelRepParams Rp) : this(Rp.docFormNum, Rp.docID, Rp.fileNames.First(), Rp.dstPath) { }

        /// <summary>
        /// Styles for the first data sheet, one entry per column from A to BP, each giving a column
        /// letter, a type code and an optional third code.
        /// </summary>
        cellStyle[] stylesYurL = {
            cs2("A", "i", "r"), cs2("B", "s", "c"), cs2("C", "s", "c"), cs2("D", "s"), cs2("E", "d"),
            cs2("F", "s", "c"), cs2("G", "s", "c"), cs2("H", "s", "c"), cs2("I", "s", "c"), cs2("J", "s", "c"), cs2("K", "n"), cs2("L", "s", "c"),
            cs2("M", "n"), cs2("N", "s", "c"), cs2("O",  "d"), cs2("P", "n"), cs2("Q", "s", "c"), cs2("R", "d"), cs2("S", "n"), cs2("T", "s", "c"),
            cs2("U", "d"), cs2("V", "n"), cs2("W", "s", "c"), cs2("X", "d"), cs2("Y", "s", "c"), cs2("Z", "s"), cs2("AA", "s"), cs2("AB", "s"), cs2("AC", "s", "c"), cs2("AD", "s", "c"), cs2("AE", "s"), cs2("AF", "s"), cs2("AG", "s"), cs2("AH", "s"), cs2("AI", "s"), cs2("AJ", "s"), 
            cs2("AK", "s", "с"), cs2("AL", "s", "c"), cs2("AM", "s", "с"), cs2("AN", "s", "с"), cs2("AO", "s", "с"), cs2("AP", "s", "c"), cs2("AQ", "s"), cs2("AR", "s"), 
            cs2("AS", "s"), cs2("AT", "s"), cs2("AU", "s"), cs2("AV", "s"), cs2("AW", "s"), cs2("AX", "s"), cs2("AY", "s", "c"), cs2("AZ", "s"), cs2("BA", "s"), cs2("BB", "s"), 
            cs2("BC", "s"), cs2("BD", "i"), cs2("BE", "s"), cs2("BF", "s"), cs2("BG", "s"), cs2("BH", "s"), cs2("BI", "s"), 
            cs2("BJ", "s", "c"), cs2("BK", "s", "l"), cs2("BL", "s", "l"), cs2("BM", "d"), cs2("BN", "s"), cs2("BO", "s"), cs2("BP", "d")
                                   };

        /// <summary>
        /// Styles for the third data sheet; it runs from A to BT, four columns more than the first
        /// sheet.
        /// </summary>
        cellStyle[] stylesFizL = {
            cs2("A", "i"), cs2("B", "s", "c"), cs2("C", "s", "c"), cs2("D", "s"), cs2("E", "d"),
            cs2("F", "s", "c"), cs2("G", "s", "c"), cs2("H", "s"), cs2("I", "s", "c"), cs2("J", "s", "c"), cs2("K", "n"), cs2("L", "s", "c"),
            cs2("M", "n"), cs2("N", "s", "c"), cs2("O",  "d"), cs2("P", "n"), cs2("Q", "s", "c"), cs2("R", "d"), cs2("S", "n"), cs2("T", "s", "c"),
            cs2("U", "d"), cs2("V", "n"), cs2("W", "s", "c"), cs2("X", "d"), cs2("Y", "s", "c"), cs2("Z", "s"), cs2("AA", "s"), cs2("AB", "s"), cs2("AC", "s", "c"), cs2("AD", "s"), cs2("AE", "s"), cs2("AF", "s"), cs2("AG", "s"), cs2("AH", "s"), cs2("AI", "s"), cs2("AJ", "s"), 
            cs2("AK", "s"), cs2("AL", "s", "c"), cs2("AM", "s", "c"), cs2("AN", "s"), cs2("AO", "s", "c"), cs2("AP", "s", "c"), cs2("AQ", "s"), cs2("AR", "s"), 
            cs2("AS", "s"), cs2("AT", "s", "c"), cs2("AU", "s"), cs2("AV", "s"), cs2("AW", "s"), cs2("AX", "s"), cs2("AY", "s"), cs2("AZ", "s", "c"), cs2("BA", "s"), cs2("BB", "s"), 
            cs2("BC", "s"), cs2("BD", "s"), cs2("BE", "s"), cs2("BF", "s", "c"), cs2("BG", "s"), cs2("BH", "s"), cs2("BI", "s"), cs2("BJ", "s"), cs2("BK", "s"), 
            cs2("BL", "s", "c"), cs2("BM", "s", "l"), cs2("BN", "s", "l"), cs2("BO", "s"), cs2("BP", "s"), cs2("BQ", "d"), cs2("BR", "s"), cs2("BS", "s"), cs2("BT", "d")
                                   };

        /// <summary>
        /// Styles for the second data sheet, covering columns A to AF only.
        /// </summary>
        cellStyle[] stylesOvers = {
            cs2("A", "i"), cs2("B", "s", "c"), cs2("C", "s", "c"), cs2("D", "s"), cs2("E", "s", "c"),
            cs2("F", "s"), cs2("G", "s", "c"), cs2("H", "s", "c"), cs2("I", "s", "c"), cs2("J", "s", "c"), cs2("K", "s", "c"), cs2("L", "s", "c"),
            cs2("M", "s"), cs2("N", "s", "c"), cs2("O", "s", "c"), cs2("P", "s"), cs2("Q", "s"), cs2("R", "s"), cs2("S", "s", "c"), cs2("T", "s", "c"),
            cs2("U", "s", "c"), cs2("V", "s"), cs2("W", "s"), cs2("X", "s"), cs2("Y", "s", "c"), cs2("Z", "s"), cs2("AA", "s"), cs2("AB", "s"), cs2("AC", "s"),
            cs2("AD", "s"), cs2("AE", "s"), cs2("AF", "s")
                                   };

        protected ReportOESR(string docFormNum, Guid docID, string templatePath, string dstPath) : base(templatePath, dstPath)
        {
            // The second sheet name gets stylesOvers and the third gets stylesFizL, so array order
            // here must follow DataOESR.sheetNames.
            var Styles =
                new KeyValuePair<string, cellStyle[]>[]
                    {
                        new KeyValuePair<string, cellStyle[]>(DataOESR.sheetNames[0], stylesYurL),
                        new KeyValuePair<string, cellStyle[]>(DataOESR.sheetNames[1], stylesOvers),
                        new KeyValuePair<string, cellStyle[]>(DataOESR.sheetNames[2], stylesFizL),
                    };
            Styler = new Styler(Styles);

            data = new DataOESR(docFormNum, docID);
        }

        protected override void beforeCloseDstXL()
        {
			ОбщиеПараметрыОтчета();
			СведенияОбОтправителе();
        }

        private void ОбщиеПараметрыОтчета()
        {
            var tvs = ((DataOESR)data).getОбщиеПараметрыОтчета();
            var sd = GetDstSheetData("Общие параметры Отчета");
            if (null != sd) {
                // Picks rows 2 and 4 through 9 in document order, so tvs[0] goes to row 2, tvs[1]
                // to row 4, and so on. tvs needs at least as many entries as rows found, and a row
                // missing from the sheet shifts every later value up one row.
                var rows = sd.Descendants<Row>().Where(w => 4 <= w.RowIndex && w.RowIndex < 10 || w.RowIndex == 2).ToList();
                for (int i = 0; i < rows.Count; i++) {
                    var R = rows[i];
                    // Takes the second cell element present in the row, which is column B only
                    // when the row also stores a cell for column A.
                    var fc = R.OfType<Cell>().Skip(1).FirstOrDefault();
                    // Null or empty values leave the template cell as it is.
                    if (!string.IsNullOrEmpty(tvs[i]) && null != fc) {
                        fc.DataType = CellValues.String;
                        fc.CellValue = new CellValue(tvs[i]);
                    }
                }
                var dstWorksheet = sd.Parent as Worksheet;
                dstWorksheet.Save();
            }
        }

        private void СведенияОбОтправителе()
        {
            var sd = GetDstSheetData("Сведения об отправителе");
            if (null != sd) {
                var intss = ((DataOESR)data).getПризнакОчитывющейся_ЛиквидированнаяОФР();
                // Max throws if the dictionary is empty; rows beyond the highest key are not
                // collected.
                var max = intss.Keys.Max();
                var rows = sd.Descendants<Row>().Where(w => w.RowIndex <= max).ToList();
                foreach (var Row in rows) {
                    if (intss.ContainsKey(Row.RowIndex)) {
                        var fc = Row.OfType<Cell>().Skip(1).FirstOrDefault();
                        var face=intss[Row.RowIndex];
                        if (null != fc && !string.IsNullOrEmpty(face)) {
                            fc.DataType = CellValues.String;
                            fc.CellValue = new CellValue(face);
                        }
                    }
                }
                var trs = ((DataOESR)data).getОтозванныеЛицензии();
                // Row 17 is found only if the highest key is at least 17.
                var R17 = rows.FirstOrDefault(rr => 17 == rr.RowIndex);
                // The first record goes into row 17 itself; each later record gets a fresh row.
                Row currR = R17;
                foreach (var tvs in trs) {
                    if(null == currR) {
                        // Clones the last filled row, so a new row keeps its formatting and also
                        // its old values wherever the new record has an empty value. With three
                        // records the data ends up in rows 17, 18 and 19.
                        currR = (Row)R17.CloneNode(true);
                        // The clone starts with the same index as the row it copies. For the
                        // second record, collected rows from 18 up move down one, and the clone
                        // goes from 17 to 18; cell references are rewritten to match.
                        foreach (var R in rows.Where(w => w.RowIndex > currR.RowIndex).Concat(new[] { currR })) {
                            R.RowIndex++;
                            R.OfType<Cell>().ForEach(c => NewCellReference(c, R.RowIndex));
                        }
                        // InsertAfter needs the copied row to be a direct child of sd.
                        sd.InsertAfter(currR, R17);

                        R17 = currR;
                    }
                    int rdi = 0;
                    // Only the first three cells are written, and tvs needs an entry for each cell
                    // taken.
                    var tds = currR.OfType<Cell>().Take(3);
                    foreach (var fc in tds) {
                        var face = tvs[rdi++];
                        if (null != fc && !string.IsNullOrEmpty(face)) {
                            fc.CellValue = new CellValue(face);
                            fc.DataType = CellValues.String;
                        }
                    }
                    // Clearing currR makes the next record add a new row.
                    currR = null;
                }
                var dstWorksheet = sd.Parent as Worksheet;
                dstWorksheet.Save();
            }
            
        }

        /// <summary>
        /// Rebuilds a cell reference from its column letters and the new row number, so C17 becomes
        /// C18 when the row moves to 18. If no column part is returned, the reference is left
        /// unchanged.
        /// </summary>
        private static void NewCellReference(Cell cell, uint RowIdx)
        {
            var cr = ExcelUtils.columnReference(cell);
            if (!string.IsNullOrEmpty(cr)) {
                cell.CellReference = cr + RowIdx;
            }
        }
    }
}
