/*
 * Builds the Excel report for the accident and occupational-disease insurance contribution
 * calculation, filling the "Раздел 3" and "Раздел 4" sheets of a template. The static entry points
 * decide whether the report is a correction from the correction number and hand a factory for the
 * report to Excecuted. The main constructor connects two things: a Styler built from the static
 * per-sheet column styles, and a data source chosen by the big-data flag. Sheet names come from
 * the same style map, so the styles and the sheet list stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.CoreDb;
using DrasaVex.CoreDb.Descriptor;
using DrasaVex.CoreDb.Wrappers;
using RENBERIO.SysLib;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    /// <summary>
    /// формирование отчета «Расчет страховых взносов в ФСС на страхование от несчастных случаев на производстве и профзаболеваний»
    /// </summary>
    public class Report1151056_2025 : XLTemplater
    {
        /// <summary>
        /// The named argument pattern: in the cs2 calls below is a parameter name, not a reference
        /// to this constant.
        /// </summary>
        public const string pattern = "knd_1151056_2025";
        /// <summary>
        /// Set only by the constructor that takes ExcelRepParams; the path-only constructor leaves
        /// it false.
        /// </summary>
        private bool isCorrection;

        /// <summary>
        /// Sets neither Styler nor data, unlike the ExcelRepParams constructor.
        /// </summary>
        public Report1151056_2025(string templatePath, string dstPath)
            : base(templatePath, dstPath)
        { }

        /// <summary>
        /// стиль колонкок  по листам
        /// </summary>
        protected static readonly Dictionary<string, cellStyle[]> namesStyles = new Dictionary<string, cellStyle[]>()
        {
            {"Раздел 3",     getSellStyles3() },
            {"Раздел 4",     getSellStyles4() }
        };

        public static bool showReport(ExcelRepParams Rp)
        {
            // A correction number above zero marks a correction report; zero or a negative number
            // gives a primary one.
            bool isCorrection = Rp.CorrectionNo > 0;
            // The report is created inside a lambda passed to Excecuted, so construction happens
            // only when Excecuted invokes it.
            return Excecuted(() => new Report1151056_2025(Rp, isCorrection, false));
        }

        public static bool showReportBigData(ExcelRepParams Rp)
        {
            bool isCorrection = Rp.CorrectionNo > 0;
            // Same as showReport except that the big-data source is chosen.
            return Excecuted(() => new Report1151056_2025(Rp, isCorrection, true));
        }

        /// <param name="Rp"></param>
        /// <param name="isCorrection">является ли корректирующим отчетом</param>
        /// <param name="bigData">Слишком много строк обычный обработчик отказывается их обрабатывать ?</param>
        public Report1151056_2025(ExcelRepParams Rp, bool isCorrection, bool bigData)
            : base(Rp.templatePath, Rp.dstPath)
        {

            this.isCorrection = isCorrection;

            // Styles are looked up by sheet name, so the keys "Раздел 3" and "Раздел 4" must match
            // the template's sheet names.
            this.Styler = new Styler(namesStyles);

            // The cast gives both branches of the conditional the common type SharedData, since
            // the two data classes differ. With bigData false the simple source is used.
            this.data = !bigData ? (SharedData)new simpleData1151056_2025(Rp, this.isCorrection) : new bigData1151056_2025(Rp, this.isCorrection);
        }

        private static string[] _shNames;

        /// <summary>
        /// Built from the keys of namesStyles on first access and cached, so adding a sheet to that
        /// map also adds it here.
        /// </summary>
        public static string[] sheetNames { get { return _shNames ?? (_shNames = namesStyles.Select(ns => ns.Key).ToArray()); } }

        /// <summary>
        /// стиль колонкок  по листам
        /// </summary>
        private static cellStyle[] getSellStyles3()
        {
            // One entry per column, A through BR in order (70 columns) for section 3. Numeric
            // columns with a pattern show eight decimals, except S, which shows two.
            return new cellStyle[]
            {
                cs2("A","i","c"),cs2("B","i","c"),cs2("C"),cs2("D"),cs2("E","s","c"),cs2("F"),cs2("G"),cs2("H","d"),
                cs2("I"),
                cs2("J"),
                cs2("K","i","c"),cs2("L", "s","c"),cs2("M"),cs2("N", "s","c"),cs2("O", "s","c"),cs2("P", "n",pattern: "0.00000000"),
                cs2("Q","s","c"),
				cs2("R","d"),
                cs2("S", "n",pattern: "0.00"),cs2("T","d"),
                cs2("U", "n",pattern: "0.00000000"),
                cs2("V", "n",pattern: "0.00000000"),
                cs2("W","d"),
                cs2("X", "n",pattern: "0.00000000"),
                cs2("Y","n"),
                cs2("Z","n"),
                cs2("AA", "s","c"),cs2("AB"),cs2("AC"),cs2("AD", "s","c"),cs2("AE"),cs2("AF", "i"),
                cs2("AG","d"),
                cs2("AH"),
                cs2("AI","d"),
                cs2("AJ"),cs2("AK", "s","c"),cs2("AL"),cs2("AM", "s","c"),cs2("AN", "s","c"),cs2("AO", "s","c"),cs2("AP"),
                cs2("AQ"),
				cs2("AR"),
                cs2("AS"),cs2("AT"),cs2("AU"),cs2("AV", "s","c"),cs2("AW","d"),cs2("AX","s","c"),
                cs2("AY"),
                cs2("AZ"),cs2("BA", "s","c"),cs2("BB", "s","c"),cs2("BC"),cs2("BD","d"),cs2("BE"),cs2("BF", "s","c"),cs2("BG"),cs2("BH", "i","c"),
                cs2("BI","i"),cs2("BJ", "s","c"),cs2("BK","n"),cs2("BL","d"),cs2("BM","n"),
                cs2("BN","n"),
                cs2("BO","d"),cs2("BP"),cs2("BQ", "s","c"),cs2("BR", "s","c"),
            };
        }


        /// <summary>
        /// стиль колонкок  по листам
        /// </summary>
        private static cellStyle[] getSellStyles4()
        {
            // One entry per column for section 4, A through S in order (19 columns).
            return new cellStyle[]
            {
                cs2("A","i"),cs2("B"),cs2("C"),cs2("D", "s","c"),cs2("E"),cs2("F", "s","c"),cs2("G","i"),cs2("H","i","c"),
                cs2("I"),
                cs2("J", "s","c"),cs2("K", "s","c"),cs2("L","n",pattern: "0.00000000"),cs2("M","s","c"),cs2("N", "d"),cs2("O","n",pattern: "0.00000000"),cs2("P","n"),cs2("Q","i","c"),
                cs2("R"),cs2("S")
            };
        }


    }
}
