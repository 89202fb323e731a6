/*
 * Binds the form's Excel template to DataOESR. It gives each of the three sheets its own
 * per-column cell styles, looked up by sheet name. showReport builds a ReportOESR from the request
 * parameters and runs it through the base class's Excecuted. The protected constructor registers
 * the styles with a Styler and creates the data source, which then fills the sheets. The three
 * style arrays must keep the same length and sheet order as the row buffers and names in DataOESR.
 */
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.DataManager;
using Err = System.Collections.Generic.List<string>;
using System;


using System.Collections.Generic; //KeyValuePair

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2023
{
    public class ReportOESR : XLTemplater
    {
        public const string template = "CRS_2022_ф5-06_2023-03-31";
        public static bool showReport(ExcelRepParams Rp)
        {
            // The report is built inside the lambda, so construction happens within whatever
            // Excecuted wraps around it.
            return Excecuted(() =>
            {
                return new ReportOESR(Rp);
            });

        }
        /// <summary>
        /// Only the first entry of Rp.fileNames is used as the template path; an empty list makes
        /// First() throw.
        /// </summary>
        public ReportOESR(ExcelRepParams Rp) : this(Rp.docFormNum, Rp.docID, Rp.fileNames.First(), Rp.dstPath)
        {
        }

        /// <summary>
        /// One style per column from A to BL, 64 entries, which matches cntYurL in DataOESR.
        /// </summary>
        private cellStyle[] stylesYurL = {
            cs2("A", "i", "r"),           cs2("B", "s","c"),
            cs2("C", "s","c"),cs2("D", "s"),cs2("E", "d"),cs2("F", "s","c"),
            cs2("G", "s","c"),cs2("H", "s","c"),cs2("I", "s","c"),cs2("J", "s","c"),
            cs2("K", "n"),cs2("L", "s","c"),cs2("M", "n"),cs2("N", "s","c"),
            cs2("O", "d"),cs2("P", "n"),cs2("Q", "s","c"),cs2("R", "d"),
            cs2("S", "n"),cs2("T", "s","c"),cs2("U", "d"),cs2("V", "n"),
            cs2("W", "s","c"),cs2("X", "d"),cs2("Y", "s","c"),cs2("Z", "s"),
            cs2("AA", "s"),cs2("AB", "s"),cs2("AC", "s","c"),cs2("AD", "s","c"),
            cs2("AE", "s"),cs2("AF", "s"),cs2("AG", "s"),cs2("AH", "s"),
            cs2("AI", "s"),cs2("AJ", "s"),cs2("AK", "s","с"),cs2("AL", "s","c"),
            cs2("AM", "s","с"),cs2("AN", "s","с"),cs2("AO", "s","с"),cs2("AP", "s","c"),
            cs2("AQ", "s"),cs2("AR", "s"),cs2("AS", "s"),cs2("AT", "s"),
            cs2("AU", "s"),cs2("AV", "s"),cs2("AW", "s"),cs2("AX", "s"),
            cs2("AY", "s","c"),cs2("AZ", "s"),cs2("BA", "s"),cs2("BB", "s"),
            cs2("BC", "s"),cs2("BD", "i"),cs2("BE", "s"),cs2("BF", "s"),
            cs2("BG", "s"),cs2("BH", "s"),cs2("BI", "s"),cs2("BJ", "s","c"),
            cs2("BK", "s","l"),cs2("BL", "s","l")
        };

        /// <summary>
        /// Covers columns A to BN, 66 entries, which matches cntFizL in DataOESR.
        /// </summary>
        private cellStyle[] stylesFizL = {
            cs2("A", "i"),cs2("B", "s","c"),
            cs2("C", "s","c"),cs2("D", "s"),cs2("E", "d"),cs2("F", "s","c"),
            cs2("G", "s","c"),cs2("H", "s"),cs2("I", "s","c"),
            cs2("J", "s","c"),cs2("K", "n"),cs2("L", "s","c"),cs2("M", "n"),
            cs2("N", "s","c"),cs2("O", "d"),cs2("P", "n"),cs2("Q", "s","c"),
            cs2("R", "d"),cs2("S", "n"),cs2("T", "s","c"),cs2("U", "d"),
            cs2("V", "n"),cs2("W", "s","c"),cs2("X", "d"),cs2("Y", "s","c"),
            cs2("Z", "s"),cs2("AA", "s"),cs2("AB", "s"),cs2("AC", "s","c"),
            cs2("AD", "s"),cs2("AE", "s"),cs2("AF", "s"),cs2("AG", "s"),
            cs2("AH", "s"),cs2("AI", "s"),cs2("AJ", "s"),cs2("AK", "s"),
            cs2("AL", "s","c"),cs2("AM", "s","c"),cs2("AN", "s"),cs2("AO", "s","c"),
            cs2("AP", "s","c"),cs2("AQ", "s"),cs2("AR", "s"),cs2("AS", "s"),
            cs2("AT", "s","c"),cs2("AU", "s"),cs2("AV", "s"),cs2("AW", "s"),
            cs2("AX", "s"),cs2("AY", "s"),cs2("AZ", "s","c"),cs2("BA", "s"),
            cs2("BB", "s"),cs2("BC", "s"),cs2("BD", "s"),cs2("BE", "s"),
            cs2("BF", "s","c"),cs2("BG", "s"),cs2("BH", "s"),cs2("BI", "s"),
            cs2("BJ", "s"),cs2("BK", "s"),cs2("BL", "s","c"),cs2("BM", "s","l"),
            cs2("BN", "s","l")
        };

        /// <summary>
        /// Covers columns A to AB, 28 entries, which matches cntOvers in DataOESR.
        /// </summary>
        private cellStyle[] stylesOvers = {
            cs2("A", "i"),cs2("B", "s","c"),cs2("C", "s","c"),cs2("D", "s"),
            cs2("E", "s","c"),cs2("F", "s"),cs2("G", "s","c"),cs2("H", "s","c"),
            cs2("I", "s","c"),cs2("J", "s","c"),cs2("K", "s","c"),cs2("L", "s","c"),
            cs2("M", "s"),cs2("N", "s","c"),cs2("O", "s","c"),cs2("P", "s"),
            cs2("Q", "s"),cs2("R", "s"),cs2("S", "s","c"),cs2("T", "s","c"),
            cs2("U", "s","c"),cs2("V", "s"),cs2("W", "s"),cs2("X", "s"),
            cs2("Y", "s","c"),cs2("Z", "s"),cs2("AA", "s"),cs2("AB", "s")
        };

        protected ReportOESR(string docFormNum, Guid docID, string templatePath, string dstPath) : base(templatePath, dstPath)
        {
            // Instance field initializers have already run at this point, so the three arrays are
            // filled. Each one is keyed by the sheet name at the same index as the data writer
            // that fills that sheet.
            var styles = new[]{                
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[0], stylesYurL),
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[1], stylesOvers),
                new KeyValuePair<string,cellStyle[]>(DataOESR.sheetNames[2], stylesFizL)
            };
            this.Styler = new Styler(styles);
            // The data source gets the same document identifiers that were passed in, so styling
            // and data refer to one document.
            data = new DataOESR(docFormNum, docID);
        }


    } //class ReportOESR
}
