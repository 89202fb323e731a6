/*
 * Describes the column layout of the CRS 2021 form 5 workbook and plugs it into the templater.
 * Three arrays give a cell style for each column of the "Счета ЮЛ", "Контролирующие лица ЮЛ" and
 * "Счета ФЛ" sheets. The constructor pairs each array with a sheet name from DataOESR.sheetNames
 * and passes that map to a new Styler. It then sets as the data source a DataOESR built from the
 * same form number and document id.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.CommonOESR;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_2021_05_2022
{
    /// <summary>
    /// Shares its name with OESR_Template.ReportOESR, and the CRS_2021_05_2022 namespace tells the
    /// two apart; this one adds per-sheet styling.
    /// </summary>
    public class ReportOESR : XLTemplater
    {
        static string crsTemplate = "CRS_2021_ф5-05_2022-07-06";

        /// <summary>
        /// Column styles for the "Счета ЮЛ" sheet, with one cs2 entry per column from A to BL in
        /// sheet order, 64 entries in all. Only column A gets the extra arguments "r", "" and null.
        /// Changing the form's columns means editing this list.
        /// </summary>
        private cellStyle[] stylesYurL = new cellStyle[]
        {
            cs2("A", "i", "r", "", null),
            cs2("B", "s"),
            cs2("C", "s", "c"),
            cs2("D", "s"),
            cs2("E", "d"),
            cs2("F", "s", "c"),
            cs2("G", "s", "c"),
            cs2("H", "s", "c"),
            cs2("I", "s", "c"),
            cs2("J", "s", "c"),
            cs2("K", "n"),
            cs2("L", "s", "c"),
            cs2("M", "n"),
            cs2("N", "s", "c"),
            cs2("O", "d"),
            cs2("P", "n"),
            cs2("Q", "s", "c"),
            cs2("R", "d"),
            cs2("S", "n"),
            cs2("T", "s", "c"),
            cs2("U", "d"),
            cs2("V", "n"),
            cs2("W", "s", "c"),
            cs2("X", "d"),
            cs2("Y", "s", "c"),
            cs2("Z", "s"),
            cs2("AA", "s"),
            cs2("AB", "s"),
            cs2("AC", "s", "c"),
            cs2("AD", "s", "c"),
            cs2("AE", "s"),
            cs2("AF", "s"),
            cs2("AG", "s"),
            cs2("AH", "s"),
            cs2("AI", "s"),
            cs2("AJ", "s"),
            cs2("AK", "s", "с"),
            cs2("AL", "s", "c"),
            cs2("AM", "s", "с"),
            cs2("AN", "s", "с"),
            cs2("AO", "s", "с"),
            cs2("AP", "s", "c"),
            cs2("AQ", "s"),
            cs2("AR", "s"),
            cs2("AS", "s"),
            cs2("AT", "s"),
            cs2("AU", "s"),
            cs2("AV", "s"),
            cs2("AW", "s"),
            cs2("AX", "s"),
            cs2("AY", "s", "c"),
            cs2("AZ", "s"),
            cs2("BA", "s"),
            cs2("BB", "s"),
            cs2("BC", "s"),
            cs2("BD", "i"),
            cs2("BE", "s"),
            cs2("BF", "s"),
            cs2("BG", "s"),
            cs2("BH", "s"),
            cs2("BI", "s"),
            cs2("BJ", "s", "c"),
            cs2("BK", "s", "c"),
            cs2("BL", "s", "c")
       };

        /// <summary>
        /// Column styles for "Счета ФЛ": 66 entries from A to BN, two more than the ЮЛ table. They
        /// use the same kinds of arguments, but a different set of columns carries the third "c"
        /// argument.
        /// </summary>
        private cellStyle[] stylesFizL = new cellStyle[]
        {
            cs2("A", "i"),
            cs2("B", "s", "c"),
            cs2("C", "s", "c"),
            cs2("D", "s"),
            cs2("E", "d"),
            cs2("F", "s", "c"),
            cs2("G", "s", "c"),
            cs2("H", "s"),
            cs2("I", "s", "c"),
            cs2("J", "s", "c"),
            cs2("K", "n"),
            cs2("L", "s", "c"),
            cs2("M", "n"),
            cs2("N", "s", "c"),
            cs2("O", "d"),
            cs2("P", "n"),
            cs2("Q", "s", "c"),
            cs2("R", "d"),
            cs2("S", "n"),
            cs2("T", "s", "c"),
            cs2("U", "d"),
            cs2("V", "n"),
            cs2("W", "s", "c"),
            cs2("X", "d"),
            cs2("Y", "s", "c"),
            cs2("Z", "s"),
            cs2("AA", "s"),
            cs2("AB", "s"),
            cs2("AC", "s", "c"),
            cs2("AD", "s"),
            cs2("AE", "s"),
            cs2("AF", "s"),
            cs2("AG", "s"),
            cs2("AH", "s"),
            cs2("AI", "s"),
            cs2("AJ", "s"),
            cs2("AK", "s"),
            cs2("AL", "s", "c"),
            cs2("AM", "s", "c"),
            cs2("AN", "s"),
            cs2("AO", "s", "c"),
            cs2("AP", "s", "c"),
            cs2("AQ", "s"),
            cs2("AR", "s"),
            cs2("AS", "s"),
            cs2("AT", "s", "c"),
            cs2("AU", "s"),
            cs2("AV", "s"),
            cs2("AW", "s"),
            cs2("AX", "s"),
            cs2("AY", "s"),
            cs2("AZ", "s", "c"),
            cs2("BA", "s"),
            cs2("BB", "s"),
            cs2("BC", "s"),
            cs2("BD", "s"),
            cs2("BE", "s"),
            cs2("BF", "s", "c"),
            cs2("BG", "s"),
            cs2("BH", "s"),
            cs2("BI", "s"),
            cs2("BJ", "s"),
            cs2("BK", "s"),
            cs2("BL", "s", "c"),
            cs2("BM", "s", "c"),
            cs2("BN", "s", "c")
        };

        /// <summary>
        /// Column styles for "Контролирующие лица ЮЛ": 28 entries from A to AB. Only column A takes
        /// "i"; every other column takes "s".
        /// </summary>
        private cellStyle[] stylesOvers = new cellStyle[]
        {
            cs2("A", "i"),
            cs2("B", "s", "c"),
            cs2("C", "s", "c"),
            cs2("D", "s"),
            cs2("E", "s", "c"),
            cs2("F", "s"),
            cs2("G", "s", "c"),
            cs2("H", "s", "c"),
            cs2("I", "s", "c"),
            cs2("J", "s", "c"),
            cs2("K", "s", "c"),
            cs2("L", "s", "c"),
            cs2("M", "s"),
            cs2("N", "s", "c"),
            cs2("O", "s", "c"),
            cs2("P", "s"),
            cs2("Q", "s"),
            cs2("R", "s"),
            cs2("S", "s", "c"),
            cs2("T", "s", "c"),
            cs2("U", "s", "c"),
            cs2("V", "s"),
            cs2("W", "s"),
            cs2("X", "s"),
            cs2("Y", "s", "c"),
            cs2("Z", "s"),
            cs2("AA", "s"),
            cs2("AB", "s")
        };

        //--------------------------------------------------------------------
        /// <param name="docFormNum"></param>
        /// <param name="docID"></param>
        /// <param name="templatePath">Путь шаблона</param>
        /// <param name="dstPath">Путь выгружаемого файла</param>
        public ReportOESR(string docFormNum, Guid docID, string templatePath, string dstPath) : base(templatePath, dstPath)
        {
            // Instance field initializers run before the base constructor, so the three arrays are
            // already filled here. Index 1 pairs with stylesOvers and index 2 with stylesFizL.
            // Only the first three names of DataOESR.sheetNames get a style table, and
            // "Контролирующие лица ФЛ" has no entry in this map.
            var stDict = new[] {
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[0],      stylesYurL),
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[1],       stylesOvers),
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[2],      stylesFizL)
            };
            // The Styler receives the name-to-styles pairs, so sheets are matched by the exact
            // strings in DataOESR.sheetNames; renaming a sheet there changes which table applies.
            Styler = new Styler(stDict);
            // The data source gets the form number and document id unchanged; templatePath and
            // dstPath go only to the base class.
            data = new DataOESR(docFormNum, docID);
        }
    }
}
