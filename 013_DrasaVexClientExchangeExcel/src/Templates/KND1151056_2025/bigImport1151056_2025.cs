/*
 * Imports a spreadsheet laid out for the 2025 form by supplying column-to-field maps for two
 * sections and keeping running sums of selected numeric columns while rows are read. Default maps
 * for section 3 and section 4 are built once. findRowWriter checks each section's column header
 * row for a set cell text and, on a match, calls RecreateColRefDBType, which derives replacement
 * maps through execColumnException. Converter delegates inside the maps add cell values to the
 * shared totals object as cells are processed, and afterImport writes that object's text to the
 * report parameters. In the last quarter, section 3 rows are also passed to the part 34 handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Templates.KND1151056;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2025
{
    public class bigImport1151056_2025 : DrasaVex.Client.Exchange.Excel.Templates.KND1151056.bigImport1151056
    {
        /// <summary>
        /// Whole-cell texts that findRowWriter looks for in the section 3 and section 4 column
        /// header rows.
        /// </summary>
        private const string oldSign2023_3 = "121*";
        private const string oldSign2023_4 = "081*";
        /// <summary>
        /// Running sums shared by every total_ converter delegate below; they fill as cells are
        /// read and are rendered by afterImport.
        /// </summary>
        private readonly RunningTotals_KND1151056_2025 totals;

        /// <summary>
        /// The defaults are built here and the active maps are left null, so ColRefTypes3 and
        /// ColRefTypes4 serve the defaults until RecreateColRefDBType assigns replacements.
        /// </summary>
        public bigImport1151056_2025(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            totals = new RunningTotals_KND1151056_2025();

            _activeColRefTypes4 = null;
            _activeColRefTypes3 = null;
            _defaultColRefTypes3 = getDefaultColRefTypes3();
            _defaultColRefTypes4 = getDefaultColRefTypes4();
        }

        /// <summary>
        /// In the last quarter parts 32, 33, 34 and 42 are processed; in other quarters the base
        /// list applies unchanged.
        /// </summary>
        protected override string[] bigParts => IsLastQuart 
            ? new string[] { "32", "33", "34", "42" } 
            : base.bigParts;

        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] _defaultColRefTypes3;
        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] _activeColRefTypes3;
        protected override DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] ColRefTypes3
        {
            get
            {
                if (null == _defaultColRefTypes3) 
                {
                    _defaultColRefTypes3 = getDefaultColRefTypes3();
                }
                // The active map wins once RecreateColRefDBType has set it. The null check above
                // rebuilds the defaults if the property is read before the constructor body has
                // assigned them.
                return _activeColRefTypes3 ?? _defaultColRefTypes3;
            }
        }
        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] getDefaultColRefTypes3()
        {
            // Columns A to J map by a fixed field code; the rest map by position number within
            // part 32, 33 or 34. Entries carrying a converter delegate update a running total as
            // the cell is read. Column Y is the column RecreateColRefDBType passes to
            // execColumnException for this map.
            return new DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[]
            {
            TemplateImporter.crt("A","070000400003",""),
            TemplateImporter.crt("B","070000600003",""),
            TemplateImporter.crt("C","070000700003",""),
            TemplateImporter.crt("D","070001600003",""),
            TemplateImporter.crt("E","070000900003",""),
            TemplateImporter.crt("F","070000800003",""),
            TemplateImporter.crt("G","070001000003",""),
            TemplateImporter.crt("H","070001300003","","D"),
            TemplateImporter.crt("I","070001400003",""),
            TemplateImporter.crt("J","070001200003",""),

            TemplateImporter.crt2("K",  2,  0, "32", ""),
            TemplateImporter.crt2("L", 29,  0, "32", ""),
            TemplateImporter.crt2("M", 30,  0, "32", ""),
            TemplateImporter.crt2("N",  3,  0, "32", ""),
            TemplateImporter.crt2("O",  4,  0, "32", ""),
            TemplateImporter.crt2("P",  5,  0, "32", "n", null, total_32_040_dcm8),
            TemplateImporter.crt2("Q",  6,  0, "32", ""),
            TemplateImporter.crt2("R",  7,  0, "32", "d"),
            TemplateImporter.crt2("S",  8,  0, "32", ""),
            TemplateImporter.crt2("T",  9,  0, "32", "d"),
            TemplateImporter.crt2("U", 10,  0, "32", "", null, total_32_090_dcm8),
            TemplateImporter.crt2("V", 11,  0, "32", "n", null, total_32_100_dcm8),
            TemplateImporter.crt2("W", 12,  0, "32", "d"),
            TemplateImporter.crt2("X", 13,  0, "32", "n", null, dcm8),
            TemplateImporter.crt2("Y", 31,  0, "32", "n", null, total_32_130),
            TemplateImporter.crt2("Z", 16,  0, "32", "n", null, total_32_140),
            TemplateImporter.crt2("AA",17,  0, "32", ""),
            TemplateImporter.crt2("AB",18,  0, "32", ""),
            TemplateImporter.crt2("AC",19,  0, "32", ""),
            TemplateImporter.crt2("AD",20,  0, "32", ""),
            TemplateImporter.crt2("AE",32,  0, "32", ""),

            TemplateImporter.crt2("AF", 3,   0, "33", ""),
            TemplateImporter.crt2("AG", 4,   0, "33", "D"),
            TemplateImporter.crt2("AH", 5,   0, "33", ""),
            TemplateImporter.crt2("AI", 6,   0, "33", "D"),
            TemplateImporter.crt2("AJ", 7,   0, "33", ""),
            TemplateImporter.crt2("AK", 8,   0, "33", ""),
            TemplateImporter.crt2("AL", 9,   0, "33", ""),
            TemplateImporter.crt2("AM", 10,  0, "33", ""),
            TemplateImporter.crt2("AN", 11,  0, "33", ""),
            TemplateImporter.crt2("AO", 12,  0, "33", ""),
            TemplateImporter.crt2("AP", 13,  0, "33", ""),
            TemplateImporter.crt2("AQ", 14,  0, "33", ""),
            TemplateImporter.crt2("AR", 15,  0, "33", ""),
            TemplateImporter.crt2("AS", 16,  0, "33", ""),
            TemplateImporter.crt2("AT", 17,  0, "33", ""),
            TemplateImporter.crt2("AU", 18,  0, "33", ""),
            TemplateImporter.crt2("AV", 19,  0, "33", ""),
            TemplateImporter.crt2("AW", 20,  0, "33", "D"),
            TemplateImporter.crt2("AX", 21,  0, "33", ""),
            TemplateImporter.crt2("AY", 22,  0, "33", ""),
            TemplateImporter.crt2("AZ", 23,  0, "33", ""),
            TemplateImporter.crt2("BA", 24, 0, "33", ""),
            TemplateImporter.crt2("BB", 25, 0, "33", ""),
            TemplateImporter.crt2("BC", 26, 0, "33", ""),
            TemplateImporter.crt2("BD", 27, 0, "33", "D"),
            TemplateImporter.crt2("BE", 28, 0, "33", ""),
            TemplateImporter.crt2("BF", 29, 0, "33", ""),
            TemplateImporter.crt2("BG", 30, 0, "33", ""),

            TemplateImporter.crt2("BH", 1, 0, "34", ""),
            TemplateImporter.crt2("BI", 2, 0, "34", ""),
            TemplateImporter.crt2("BJ", 3, 0, "34", ""),
            TemplateImporter.crt2("BK", 4, 0, "34", "n", null, total_34_030),
            TemplateImporter.crt2("BL", 5, 0, "34", "d"),
            TemplateImporter.crt2("BM", 6, 0, "34", "n"),
            TemplateImporter.crt2("BN", 7, 0, "34", "n", null, total_34_060),
            TemplateImporter.crt2("BO", 8, 0, "34", "d"),
            TemplateImporter.crt2("BP", 9, 0, "34", ""),
            TemplateImporter.crt2("BQ", 10, 0, "34", ""),
            TemplateImporter.crt2("BR", 11, 0, "34", "")
            };
        }

        /// <summary>
        /// dcm8 converts the cell first, and the sum is taken from that converted text rather than
        /// from the raw cell, so what is added matches the value returned.
        /// </summary>
        string total_32_040_dcm8(cellType ct)
        {
            var s = dcm8(ct);
            rtotal(s, d => totals.total_32_040 += d);
            return s;
        }
        string total_32_090_dcm8(cellType ct)
        {
            var s = dcm8(ct);
            rtotal(s, d => totals.total_32_090 += d);
            return s;
        }
        string total_32_100_dcm8(cellType ct)
        {
            var s = dcm8(ct);
            rtotal(s, d => totals.total_32_100 += d);
            return s;
        }
        /// <summary>
        /// Unlike the dcm8 variants, these return the raw extracted text and add it only if it
        /// parses. For example, column Y cells of 10 and 2.5 on two rows leave total_32_130 at 12.5
        /// if both parse, while unparseable text adds nothing but is still returned.
        /// </summary>
        string total_32_130(cellType ct)
        {
            return rtotal(ct, d => totals.total_32_130 += d);
        }
        string total_32_140(cellType ct)
        {
            return rtotal(ct, d => totals.total_32_140 += d);
        }
        string total_34_030(cellType ct)
        {
            return rtotal(ct, d => totals.total_34_030 += d);
        }
        string total_34_060(cellType ct)
        {
            return rtotal(ct, d => totals.total_34_060 += d);
        }

        /// <summary>
        /// Rows with an empty column A are skipped entirely, including the part 34 copy. In the
        /// last quarter the same cells go on to the part 34 handler after the base writer has run.
        /// </summary>
        protected override void writerRow3(IList<Cell> cells)
        {
            var no = extractColumnValue(cells, "A");
            if (string.IsNullOrEmpty(no))
                return;

            base.writerRow3(cells);
            if (IsLastQuart)
                newBigRow34(cells);
        }

        protected void newBigRow34(IList<Cell> xlRow)
        {
            // First throws InvalidOperationException when no handler has intID 34.
            var part34 = handlers.First(h => 34 == h.intID);
            part34.newBigRow(getJunction(xlRow, Part34));
        }

        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] _defaultColRefTypes4;
        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] _activeColRefTypes4;
        protected override DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] ColRefTypes4
        {
            get
            {
                if (null == _defaultColRefTypes4)
                {
                    _defaultColRefTypes4 = getDefaultColRefTypes4();
                }
                return _activeColRefTypes4 ?? _defaultColRefTypes4;
            }
        }
        /// <summary>
        /// Section 4 columns A to F map by fixed codes with part 41, and G to R map by position
        /// within part 42. Column P is the one passed to execColumnException for this map.
        /// </summary>
        private DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[] getDefaultColRefTypes4()
        {
            return new DrasaVex.Client.Exchange.Excel.Common.ColRefDBType[]
            {
                TemplateImporter.crt("A", "090000400003","41", ""),
                TemplateImporter.crt("B", "090000700003","41",""),
                TemplateImporter.crt("C", "090001600003","41",""),
                TemplateImporter.crt("D", "090000900003","41",""),
                TemplateImporter.crt("E", "090000800003","41",""),
                TemplateImporter.crt("F",  "090001000003","41",""),
                TemplateImporter.crt2("G", 2, 0, "42", ""),
                TemplateImporter.crt2("H", 3, 0, "42", ""),
                TemplateImporter.crt2("I", 4, 0, "42", ""),
                TemplateImporter.crt2("J", 5, 0, "42", ""),
                TemplateImporter.crt2("K", 6, 0, "42", ""),
                TemplateImporter.crt2("L", 7, 0, "42", "n", null, total_42_050_dcm8),
                TemplateImporter.crt2("M", 8, 0, "42", ""),
                TemplateImporter.crt2("N", 9, 0, "42", "d"),
                TemplateImporter.crt2("O", 10, 0, "42", "n", null, dcm8),
                TemplateImporter.crt2("P", 12, 0, "42", "n", null, total_42_090),
                TemplateImporter.crt2("Q", 13, 0, "42", ""),
                TemplateImporter.crt2("R", 14, 0, "42", "")
            };
        }

        /// <summary>
        /// Same pattern as the part 32 dcm8 totals: the sum is taken from the converted text.
        /// </summary>
        string total_42_050_dcm8(cellType ct)
        {
            var s = dcm8(ct);
            rtotal(s, d => totals.total_42_050 += d);
            return s;
        }
        string total_42_090(cellType ct)
        {
            return rtotal(ct, d => totals.total_42_090 += d);
        }

        /// <summary>
        /// Both overloads add only values that tryExcelDecimal accepts. A failed parse leaves the
        /// total untouched and does not throw here.
        /// </summary>
        string rtotal(cellType ct, Action<decimal> add)
        {
            var s = extractValue(ct);
            decimal value = 0;

            if (ExcelUtils.tryExcelDecimal(s, out value))
            {
                add(value);
            }
            return s;
        }
        /// <summary>
        /// Overload for text that has already been converted, used by the dcm8 totals so they do
        /// not extract the cell a second time.
        /// </summary>
        void rtotal(string V, Action<decimal> add)
        {
            decimal value = 0;

            if (ExcelUtils.tryExcelDecimal(V, out value))
            {
                add(value);
            }
        }

        /// <summary>
        /// Runs after rows are read, so the text reflects sums over the whole import. Nothing in
        /// this class resets the totals, so they keep growing for the life of the instance.
        /// </summary>
        protected override void afterImport()
        {
            xlRp.Text = totals.getText();
        }

        /// <summary>
        /// The base rebuild runs first.
        /// </summary>
        protected override void RecreateColRefDBType()
        {
            base.RecreateColRefDBType();
            // Each active map is assigned only while it is still null, so only the first call has
            // an effect. A header match in either section sets both active maps at once, and later
            // matches leave them unchanged.
            if (null == _activeColRefTypes3) _activeColRefTypes3 = execColumnException("Y", _defaultColRefTypes3);
            if (null == _activeColRefTypes4) _activeColRefTypes4 = execColumnException("P", _defaultColRefTypes4);
        }

        /// <summary>
        /// Always returns defWriter. The only effect of a header match is switching the column maps
        /// that later reads use.
        /// </summary>
        protected override Action<IList<Cell>> findRowWriter(string name, IList<Cell> columnsRow, Action<IList<Cell>> defWriter)
        {
            Action<IList<Cell>> res = defWriter;

            // Each section is tested only against its own constant: section 3 against "121*" and
            // section 4 against "081*".
            if (name == cRazdel3)
            {
                if (thisIsDocVersion2023(oldSign2023_3, columnsRow))
                {
                    RecreateColRefDBType();
                }
            }

            if (name == cRazdel4)
            {
                if (thisIsDocVersion2023(oldSign2023_4, columnsRow))
                {
                    RecreateColRefDBType();
                }
            }

            return res;
        }

        /// <summary>
        /// Exact whole-cell string equality, so the asterisk is matched literally, not as a
        /// wildcard. Any single matching cell in the row is enough.
        /// </summary>
        private bool thisIsDocVersion2023(String code2023, IList<Cell> colRow)
        {
            return colRow.Any(cr => code2023 == cellStringValue(cr));
        }
    }
}
