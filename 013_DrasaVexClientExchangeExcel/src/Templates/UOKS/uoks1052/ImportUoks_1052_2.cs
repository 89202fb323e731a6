/*
 * Imports rows from one worksheet into seven data parts, adding at most one dynamic row per part
 * for each spreadsheet row. execImport opens the template, lets the caller's dialog pick the
 * sheets and the clear flag, and then runs execute through a ProgressBarController. Each part is
 * described by a column map from a getCrt_ method, which pairs a spreadsheet column letter with a
 * twelve-digit cell key. CrtProps takes the row key and part number from a map's first entry.
 * execute walks the rows of the first sheet descriptor, matches each row's valued cells against
 * every map, appends a part row when enough columns match, and saves after each row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel.Common;
using Microsoft.Practices.ObjectBuilder2;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Templates.UOKS.uoks1052 {
    public class ImportUoks_1052_2 : TemplateImporter {
        #region consts
        /// <summary>
        /// Sheet name used by the default descriptor in shDescriptors.
        /// </summary>
        public const string cUOKS = "УОКС";
        #endregion cUOKS
    
        /// <summary>
        /// Returns null when the template cannot be opened or read, or when importDialog returns
        /// false. Otherwise it returns the result of execExchange. Rp.fileNames.First() throws on
        /// an empty list, but it sits inside the try, so the finally block still disposes the
        /// stream and document.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog) {
            bool? scc = null;
            FileStream fs;
            var tplSpreadSheet = TryOpenXlDocument(Rp.templatePath, out fs);

            if (null != tplSpreadSheet && null != fs && fs.CanRead) {
                try {
                    var imp = new ImportUoks_1052_2(tplSpreadSheet, Rp);
                    var ds = new DialogSetting {
                        xlFileName = Rp.fileNames.First(),
                        OwnerForm = Rp.mainMenuForm
                    };
                    // Filled before the dialog runs, so the dialog can show the workbook's sheet
                    // names and descriptors.
                    imp.assignDialogSetting(ds);

                    if (importDialog(ds)) {
                        // Copies the user's choices back into xlRp before the exchange reads them.
                        imp.getFromDialogSetting(ds);
                        // The timestamps bracket only the exchange, not the time spent in the
                        // dialog.
                        Rp.startDate = DateTime.Now;
                        scc = (new ProgressBarController(imp)).execExchange();
                        Rp.endDate = DateTime.Now;
                    }
                } finally {
                    // Runs even if the dialog or the import throws, so the template stream and
                    // document are always released once opened.
                    fs.Dispose();
                    tplSpreadSheet.Dispose();
                }
            }
                
            return scc;
        }
    
        protected override bool formatIsValid() {
            // No structural check is made, so any workbook is accepted for import.
            return true;
        }
    
        public ImportUoks_1052_2(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {
            // Each column map is built once here from its getCrt_ method.
            crt_1A = getCrt_1A();
            crt_1B = getCrt_1B();
            crt_1V = getCrt_1V();
            crt_1G = getCrt_1G();
            crt_Two = getCrt_Two();
            crt_Three = getCrt_Three();
            crt_Four = getCrt_Four();
      }

        /// <summary>
        /// The fallback used by setSheetDescriptors when xlRp holds no descriptors: sheet cUOKS,
        /// data starting at row 2.
        /// </summary>
        private static sheetDescriptor[] shDescriptors =
            new sheetDescriptor[] {
                new sheetDescriptor {Name = cUOKS, startRowNo = 2}
            };

        public override void assignDialogSetting(DialogSetting ds) {
            base.assignDialogSetting(ds);
            // Every sheet in the workbook gets a descriptor with the same fixed arguments. If the
            // workbook has no sheets, the base descriptors are offered instead.
            xlSheetNames.ForEach(ds.xlSheetNames.Add);
            if (ds.xlSheetNames.Any()) {
                ds.descXlBooks = ds.xlSheetNames
                    .Select(s => new sheetDescriptor(s, 'A', 5, 0, null))
                    .ToList();
            } else {
                ds.descXlBooks = sheetDescriptors;
            }
        }
    
        public override void getFromDialogSetting(DialogSetting ds) {
            xlRp.clearData = ds.clearPart;
            // ToArray takes a snapshot of the dialog's list, so later edits to ds do not reach
            // xlRp.
            xlRp.SheetDescriptors = ds.descXlBooks.ToArray();
            resetSheetDescriptors();
        }

        protected override sheetDescriptor[] setSheetDescriptors() {
            // A null or empty array counts as absent and falls back to shDescriptors.
            return null != xlRp && null != xlRp.SheetDescriptors &&
                   xlRp.SheetDescriptors.Any()
                ? xlRp.SheetDescriptors
                : shDescriptors;
        }

        #region crt-s

        /// <summary>
        /// Map for part 1A. Because execute checks against the third entry, a row fills this part
        /// only if a matched cell reaches column C or further.
        /// </summary>
        private ColRefDBType[] getCrt_1A() {
            return new[] {
                crt("A", "700000100001", "", "i"),
                crt("B", "700000100039", "", "i"),
                crt("C", "700000100002", "", "i"),
                crt("D", "700000100003", "", "i"),
                crt("E", "700000100004", "", "i"),
                crt("F", "700000100005", "", "i"),
                crt("G", "700000100006", "", "i"),
                crt("H", "700000100007", "", "i"),
                crt("I", "700000100008", "", "i"),
                crt("J", "700000100009", "", "i"),
                crt("K", "700000100010", "", "i"),
                crt("L", "700000100011", "", "i"),
                crt("M", "700000100036", "", "i"),
                crt("N", "700000100037", "", "i"),
                crt("O", "700000100038", "", "i"),
                crt("P", "700000100012", "", "i"),
                crt("Q", "700000100013", "", ""),
                crt("R", "700000100014", "", ""),
                crt("S", "700000100040", "", "i"),
                crt("T", "700000100041", "", "i"),
                crt("U", "700000100042", "", "i"),
                crt("V", "700000100015", "", "i"),
                crt("W", "700000100017", "", "i"),
                crt("X", "700000100019", "", ""),
                crt("Y", "700000100021", "", "i"),
                crt("Z", "700000100022", "", "i"),
                crt("AA", "700000100023", "", "i"),
                crt("AB", "700000100024", "", "i"),
                crt("AC", "700000100025", "", "i"),
                crt("AD", "700000100026", "", "i"),
                crt("AE", "700000100027", "", "i"),
                crt("AF", "700000100028", "", "i"),
                crt("AG", "700000100029", "", "i"),
                crt("AH", "700000100030", "", "i"),
                crt("AI", "700000100032", "", "n"),
                crt("AJ", "700000100033", "", "n"),
                crt("AK", "700000100034", "", "n"),
                crt("AL", "700000100035", "", "n")
            };
        }

        /// <summary>
        /// Map for part 1B. Columns A and AM also appear in 1V and 1G, and AT in Two and Three. The
        /// threshold column is AN, so A and AM alone never create a 1B row.
        /// </summary>
        private ColRefDBType[] getCrt_1B() {
            return new[] {
                crt("A", "010000800001", "", "i"),
                crt("AM", "010000800028", "", "i"),
                crt("AN", "010000800025", "", "i"),
                crt("AO", "010000800029", "", ""),
                crt("AP", "010000800002", "", ""),
                crt("AQ", "010000800003", "", ""),
                crt("AR", "010000800004", "", ""),
                crt("AS", "010000800005", "", ""),
                crt("AT", "010000800006", "", "i"),
                crt("AU", "010000800008", "", ""),
                crt("AV", "010000800009", "", "d"),
                crt("AW", "010000800019", "", ""),
                crt("AX", "010000800030", "", ""),
                crt("AY", "010000800011", "", ""),
                crt("AZ", "010000800014", "", ""),
                crt("BA", "010000800020", "", ""),
                crt("BB", "010000800021", "", "n"),
                crt("BC", "010000800022", "", "n"),
                crt("BD", "010000800026", "", ""),
                crt("BE", "010000800027", "", "n"),
                crt("BF", "010000800031", "", "n"),
                crt("BG", "010000800023", "", "n"),
                crt("BH", "010000800024", "", "d")
            };
        }

        /// <summary>
        /// Map for part 1V. It shares A and AM with 1B; its threshold column is BI.
        /// </summary>
        private ColRefDBType[] getCrt_1V() {
            return new[] {
                crt("A", "060000800001", "", "i"),
                crt("AM", "060000800002", "", "i"),
                crt("BI", "060000800003", "", ""),
                crt("BJ", "060000800004", "", ""),
                crt("BK", "060000800005", "", "i"),
                crt("BL", "060000800006", "", "i"),
                crt("BM", "060000800007", "", "i"),
                crt("BN", "060000800008", "", "i"),
                crt("BO", "060000800009", "", "i"),
                crt("BP", "060000800010", "", "i"),
                crt("BQ", "060000800011", "", "i"),
                crt("BR", "060000800012", "", ""),
                crt("BS", "060000800013", "", "i"),
                crt("BT", "060000800014", "", "i"),
                crt("BU", "060000800015", "", ""),
                crt("BV", "060000800016", "", "d"),
                crt("BW", "060000800017", "", ""),
                crt("BX", "060000800018", "", ""),
                crt("BY", "060000800019", "", ""),
                crt("BZ", "060000800020", "", ""),
                crt("CA", "060000800021", "", "n"),
                crt("CB", "060000800022", "", "n"),
                crt("CC", "060000800023", "", ""),
                crt("CD", "060000800024", "", "n"),
                crt("CE", "060000800025", "", "d")
            };
        }

        /// <summary>
        /// Map for part 1G. It shares A and AM with 1B; its threshold column is CF.
        /// </summary>
        private ColRefDBType[] getCrt_1G() {
            return new[] {
                crt("A", "070000800001", "", "i"),
                crt("AM", "070000800002", "", "i"),
                crt("CF", "070000800003", "", ""),
                crt("CG", "070000800004", "", "i"),
                crt("CH", "070000800005", "", ""),
                crt("CI", "070000800006", "", ""),
                crt("CJ", "070000800007", "", ""),
                crt("CK", "070000800008", "", "n"),
                crt("CL", "070000800009", "", "")
            };
        }

        /// <summary>
        /// Map for part Two. It shares AT with 1B; its threshold column is CM.
        /// </summary>
        private ColRefDBType[] getCrt_Two() {
            return new[] {
                crt("A", "020000100001", "", "i"),
                crt("AT", "020000100002", "", "i"),
                crt("CM", "020000100011", "", "i"),
                crt("CN", "020000100003", "", "i"),
                crt("CO", "020000100004", "", ""),
                crt("CP", "020000100005", "", ""),
                crt("CQ", "020000100012", "", ""),
                crt("CR", "020000100006", "", ""),
                crt("CS", "020000100007", "", ""),
                crt("CT", "020000100008", "", ""),
                crt("CU", "020000100009", "", ""),
                crt("CV", "020000100010", "", ""),
                crt("CW", "020000100014", "", ""),
                crt("CX", "020000100015", "", ""),
                crt("CY", "020000100016", "", ""),
                crt("CZ", "020000100017", "", "")
            };
        }

        /// <summary>
        /// Map for part Three. It shares AT with 1B and Two; its threshold column is DA.
        /// </summary>
        private ColRefDBType[] getCrt_Three() {
            return new[] {
                crt("A", "030000100001", "", "i"),
                crt("AT", "030000100002", "", "i"),
                crt("DA", "030000100028", "", "i"),
                crt("DB", "030000100003", "", ""),
                crt("DC", "030000100004", "", ""),
                crt("DD", "030000100005", "", ""),
                crt("DE", "030000100006", "", ""),
                crt("DF", "030000100007", "", ""),
                crt("DG", "030000100008", "", "d"),
                crt("DH", "030000100009", "", ""),
                crt("DI", "030000100010", "", ""),
                crt("DJ", "030000100011", "", ""),
                crt("DK", "030000100012", "", ""),
                crt("DL", "030000100013", "", ""),
                crt("DM", "030000100015", "", "d"),
                crt("DN", "030000100014", "", ""),
                crt("DO", "030000100026", "", ""),
                crt("DP", "030000100027", "", "")
            };
        }

        /// <summary>
        /// Map for part Four. It shares BT with 1V; its threshold column is DQ.
        /// </summary>
        private ColRefDBType[] getCrt_Four() {
            return new[] {
                crt("A", "080000800001", "", "i"),
                crt("BT", "080000800005", "", "i"),
                crt("DQ", "080000800006", "", "i"),
                crt("DR", "080000800007", "", ""),
                crt("DS", "080000800008", "", ""),
                crt("DT", "080000800010", "", "")
            };
        }

        /// <summary>
        /// Filled once by the constructor from the matching getCrt_ method.
        /// </summary>
        private readonly ColRefDBType[] crt_1A;
        private readonly ColRefDBType[] crt_1B;
        private readonly ColRefDBType[] crt_1V;
        private readonly ColRefDBType[] crt_1G;
        private readonly ColRefDBType[] crt_Two;
        private readonly ColRefDBType[] crt_Three;
        private readonly ColRefDBType[] crt_Four;
        #endregion crt-s

        public override bool execute() {
            // Count() enumerates every row of descriptor 0 once, only to size the progress range.
            var cntRow = TheSheet.Count();
            setProgressController(cntRow, 99);
            var scc = false;

            // The list order fixes the order in which the parts are filled for each row.
            List<IList<ColRefDBType>> l = new List<IList<ColRefDBType>> {
                getCrt_1A(),
                getCrt_1B(),
                getCrt_1V(),
                getCrt_1G(),
                getCrt_Two(),
                getCrt_Three(),
                getCrt_Four()
            };
            IList<CrtProps> cprsl = l
                .Select(s=>new CrtProps(s))
                .ToList();

            // Clearing runs once, before any row is read, and covers every part number derived by
            // CrtProps.
            if (xlRp.clearData) clearParts(cprsl.Select(s => s.partNo).ToArray());
        
            foreach (var r in RowsByDescriptorIndexEn(0)) {
                // Cells without a CellValue are dropped. A row with no valued cells is skipped
                // entirely, without a save or a progress step.
                var rlst = r.OfType<Cell>().Where(c => null != c.CellValue).ToList();
                if (!rlst.Any()) continue;

                foreach (var cprops in cprsl) {
                    var wlst = getJunctionW(rlst, cprops.crt);
                    // This tests the last element returned by getJunctionW against the map's third
                    // entry. For 1B, a row whose last match is at column AM (39) stays below AN
                    // (40) and is skipped, while one ending at AP (42) is written.
                    if (null != wlst.LastOrDefault()
                        && ExcelUtils.columnReferenceToNo(wlst.Last().p.colRef) >=
                        ExcelUtils.columnReferenceToNo(cprops.crt[2].colRef)) {
                        // A new dynamic row is appended under the part's row key, and its index is
                        // the last entry of the dynamics list.
                        cprops.idxRow = appendDynaRow(cprops.b2wRowKey, 0).GetDynamicsList().Last();
                        // Every matched value goes into that same new row, keyed by its cell key.
                        wlst.ForEach(ct => setB2CellValue(ct.cellValue, ct.p.cellKey, 0, cprops.idxRow));
                    }
                }

                // Set for every non-empty row, so execute returns false only when no row had a
                // valued cell. The import is saved after each such row.
                scc = true;
                if (scc) saveImport();
                ProgressInc();
            }
        
            // Completes the bar to 100, because skipped empty rows never called ProgressInc.
            progressAdvance(100);
            return scc;
        }

        /// <summary>
        /// Per-part state for execute: the column map, the row key derived from it, the part
        /// number, and the index of the row most recently appended.
        /// </summary>
        private class CrtProps {
            public int partNo;
            public int idxRow;
            public string b2wRowKey;
            public IList<ColRefDBType> crt;
            
            public CrtProps(IEnumerable<ColRefDBType> crt) {
                idxRow = 0;
                this.crt = crt.ToList();
                // First() throws on an empty map. Every map defined here has at least six entries.
                b2wRowKey = DocMan.cellKeyTorowKey(this.crt.First().cellKey);
                // The part number is the first two characters of the row key; if the row key
                // starts with "70", partNo is 70. int.Parse throws if those characters are not
                // digits.
                partNo = int.Parse(b2wRowKey.Substring(0, 2));
            }
        }

        private IEnumerable<Row> _theSheet;
        protected IEnumerable<Row> TheSheet {
            // The row enumerable is obtained on first access and reused after that.
            get { return _theSheet ?? (_theSheet = RowsByDescriptorIndexEn(0)); }
        }
    }
}
