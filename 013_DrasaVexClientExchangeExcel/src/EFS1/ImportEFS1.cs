/*
 * Imports one Excel sheet of grouped records into dynamic pages of part 17. execImport opens the
 * first file and lets the user confirm per-sheet start rows and a clear-data choice in a dialog,
 * then calls execute. execute walks the rows of the sheet named by sheetP1. Each run of
 * consecutive rows with the same column A value gets one new dynamic page holding its header
 * columns (A–Q). Every row in the run also adds a dynamic row on that page for columns R–AX. The
 * current page, the run's A value and a per-row flag are kept in fields between rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Interface;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.EFS1 {
    public class ImportEFS1 : TemplateImporter {
        /// <summary>
        ///  Начало отсчёта num рядов на странице. 
        /// </summary>
        private const int cStartRowNosheetP1 = 4;

        /// <summary>
        /// Used both for the default sheet descriptor and to pick which sheet's rows execute reads,
        /// so renaming the sheet in the workbook breaks both.
        /// </summary>
        private const string sheetP1 = "Р.1 Подр.1 Подр.1.1";

        /// <summary>
        /// Column keys starting with this prefix (R through AX in getEFS1) form the repeatable
        /// dynamic row. All the others (A through Q) are header fields written once per page.
        /// </summary>
        private const string dynRowKey = "1700018000";

        private readonly ColRefDBType[] headerEFS1, dynRowEFS1;

        private IEnumerable<IList<Cell>> _rowsEfs;

        private string emplNo;
        private int idxPage, idxDynRow;
        /// <summary>
        /// Reset at the start of every row, so it only reflects what that row wrote.
        /// </summary>
        private bool flagPart11_Set; // true - если что-то внесли в таб Р1.1


        /// <summary>
        /// Default layout: data on the named sheet starts at row 4. At run time it is replaced by
        /// the descriptors the dialog returns in getFromDialogSetting.
        /// </summary>
        protected static readonly sheetDescriptor[] descXlBooks = new[]{
            // ReSharper disable once PossiblyMistakenUseOfParamsMethod
            new sheetDescriptor {Name = sheetP1, startRowNo = cStartRowNosheetP1},
        }.ToArray();

        /// <summary>
        /// Returns false if the file can't be opened or read, null if the dialog is cancelled, and
        /// otherwise the result of execute, which is true. Only the first file name in Rp is used.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog) {
            bool? res = null;
            FileStream fIn;

            var xlDoc = ExcelImporter.TryOpenXlDocument(Rp.fileNames.First(), out fIn);
            if (null == xlDoc || null == fIn || !fIn.CanRead) {
                return false;
            }

            var im = new ImportEFS1(xlDoc, Rp);

            var dialogSetting = new DialogSetting {
                xlFileName = Rp.fileNames.First(),
                OwnerForm = Rp.mainMenuForm,
            };
            im.assignDialogSetting(dialogSetting);

            try {
                // The dialog can change the start rows and clear flag filled in by
                // assignDialogSetting. These are copied back before validation and execution.
                if (importDialog(dialogSetting)) {
                    // Данные из формы по кнопке «Старт» 
                    im.getFromDialogSetting(dialogSetting);
                    if (im.formatIsValid()) {
                        res = im.execute();
                    }
                }
            }
            finally {
                // Runs even if the dialog or import throws, releasing the stream and document
                // opened above.
                fIn.Dispose();
                xlDoc.Dispose();
            }
            return res;
        }

        public ImportEFS1(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {
            // getEFS1 builds a fresh array on each call. Filtering it twice by the key prefix
            // splits it into 17 header columns (A–Q) and 33 dynamic-row columns (R–AX).
            headerEFS1 = getEFS1()
                .Where(efs => !efs.cellKey.StartsWith(dynRowKey))
                .ToArray();
            dynRowEFS1 = getEFS1()
                .Where(efs => efs.cellKey.StartsWith(dynRowKey))
                .ToArray();
        }

        protected override bool formatIsValid() {
            return true;
        }

        protected override sheetDescriptor[] setSheetDescriptors() {
            return descXlBooks;
        }

        // возвращает показатели раздела 1 Е1:продолж
        //  00801203300 - 00801205500
        private ColRefDBType[] getEFS1() {
            // Maps Excel column letters to data keys. The N–Q entries pass withFlag, so reading
            // those cells through that delegate also raises flagPart11_Set.
            return new[] {
                crt("A", "170000000000"),
                crt("B", "170000300004"), //   00801203300 - 00801205500
                crt("C", "170000300005"),
                crt("D", "170000400005"),
                crt("E", "170000500005"),
                crt("F", "170000400004"),
                crt("G", "170000500004"),
                crt("H", "170000600004"),
                crt("I", "170000700004", string.Empty, "d"),
                crt("J", "170002000004"),
                crt("K", "170002100004"),
                crt("L", "170002200004"),
                crt("M", "170002300004"),
                crt("N", "170000900004", string.Empty, "d", null, withFlag),
                crt("O", "170001000004", string.Empty, string.Empty, null, withFlag),
                crt("P", "170001200004", string.Empty, "d", null, withFlag),
                crt("Q", "170001300004", string.Empty, string.Empty, null, withFlag),
                crt("R", "170001800001"),
                crt("S", "170001800002", string.Empty, "d"),
                crt("T", "170001800003"),
                crt("U", "170001800004"),
                crt("V", "170001800031"),
                crt("W", "170001800005"),
                crt("X", "170001800006"),
                crt("Y", "170001800007"),
                crt("Z", "170001800008"),
                crt("AA", "170001800034"),
                crt("AB", "170001800009"),
                crt("AC", "170001800033"),
                crt("AD", "170001800035"),
                crt("AE", "170001800012"),
                crt("AF", "170001800013"),
                crt("AG", "170001800014"),
                crt("AH", "170001800015"),
                crt("AI", "170001800016"),
                crt("AJ", "170001800032"),
                crt("AK", "170001800017"),
                crt("AL", "170001800018", string.Empty, "d"),
                crt("AM", "170001800019", string.Empty, "d"),
                crt("AN", "170001800020"),
                crt("AO", "170001800021", string.Empty, "d"),
                crt("AP", "170001800023"),
                crt("AQ", "170001800022"),
                crt("AR", "170001800024"),
                crt("AS", "170001800025", string.Empty, "d"),
                crt("AT", "170001800027"),
                crt("AU", "170001800026"),
                crt("AV", "170001800028"),
                crt("AW", "170001800029", string.Empty, "d"),
                crt("AX", "170001800030")
            };
        }

        /// <summary>
        /// Reads the rows of the sheetP1 sheet once and caches them for later enumerations.
        /// </summary>
        private IEnumerable<IList<Cell>> RowsEFS1 {
            get {
                if (null == _rowsEfs) {
                    _rowsEfs = getRowsBySheetName(sheetP1);
                }
                return _rowsEfs;
            }
        }

        /// <summary>
        /// Добавляет диаграмму описателей к параметрам диалогового окна
        /// </summary>
        /// <param name="ds"></param>
        public override void assignDialogSetting(DialogSetting ds) {
            IList<sheetDescriptor> sds = new List<sheetDescriptor>();

            // Builds one descriptor per workbook sheet, not only sheetP1, so the dialog shows
            // every sheet with its detected start row.
            foreach (Sheet sh in xlSheets) {
                var rowStart = getStartRowNo(sh);
                var sheetName = sh.Name;

                sds.Add(new sheetDescriptor { Name = sheetName, startRowNo = rowStart });
            }
            ds.descXlBooks = sds;
        }

        private void getFromDialogSetting(DialogSetting ds) {
            xlRp.clearData = ds.clearPart;
            xlRp.SheetDescriptors = ds.descXlBooks.ToArray();
        }
        /// <summary>возвращает начальный ряд странички</summary>
        /// <param name="sh">проверим слияние ячеек A1:D1</param>
        /// <returns></returns>
        private int getStartRowNo(Sheet sh) {
            // Returns 4 only when all five header merges are present. For example, a sheet with
            // A1:A2–D1:D2 merged but no J1:M1 merge starts at row 1. A sheet with no merge data
            // also starts at row 1.
            var cellMerges = extractMergeCells(sh);
            return (null != cellMerges
                && cellMerges.Any(mc => (string) mc.Reference == "A1:A2")
                && cellMerges.Any(mc => (string) mc.Reference == "B1:B2")
                && cellMerges.Any(mc => (string) mc.Reference == "C1:C2")
                && cellMerges.Any(mc => (string) mc.Reference == "D1:D2")
                && cellMerges.Any(mc => (string) mc.Reference == "J1:M1")
                ? cStartRowNosheetP1
                : 1);
        }

        private int newDynaPage(int pageKey) {
            return docManager.appendDynaSheet(pageKey);
        }

        /// <summary>
        /// Rows are grouped by comparing column A only with the previous non-empty A value. For
        /// example, A values "X","X","Y" give two pages, the first with two dynamic rows, while
        /// "X","Y","X" give three pages.
        /// </summary>
        public override bool execute() {
            emplNo = string.Empty;
            idxPage = 0;
            idxDynRow = 0;
            // Part 17 is the same number used for newDynaPage, so the target part is emptied (or
            // only checked when empty) before any page is appended.
            clearParts(17);

            foreach (IList<Cell> row in RowsEFS1) {
                flagPart11_Set = false;
                var cellTypes = getJunction(row, headerEFS1);
                // Rows with no header-column cells are skipped entirely, even if they carry
                // dynamic-row values. The same happens when column A is empty.
                if (cellTypes.Any()) {
                    var seryNo = valueOfCell("A", row); // серия P1
                    if (string.Empty != seryNo) {
                        if (seryNo != emplNo) {
                            // попался при обходе новый, второй и т.д.  EFS1
                            flagPart11_Set = false;

                            idxPage = newDynaPage(17);
                            // The first matched cell is not stored; its value has already served
                            // as the grouping key in seryNo.
                            cellTypes.Skip(1).ForEach(ct => CellDataToDB(ct, idxPage, 0));
                            emplNo = seryNo;
                        }

                        // Runs for the first row of a run as well as for later ones, so every row
                        // with dynamic values adds one dynamic row to the current page.
                        cellTypes = getJunction(row, dynRowEFS1);
                        if (cellTypes.Any()) {
                            // Здесь пишутся значения новой записи. По сущ. мет. может повторяться сколько угодно раз
                            idxDynRow = newDynRowIdx(dynRowKey, idxPage);
                            cellTypes.ForEach(ct => CellDataToDB(ct, idxPage, idxDynRow));
                            flagPart11_Set = true;
                        }
                        if (flagPart11_Set) {
                            // Marks the page as having section 1.1 data whenever this row wrote
                            // dynamic cells or, through withFlag, one of the flagged header cells.
                            setB2CellValue("1", "170002900006", idxPage);
                        }
                    }
                }
            }
            saveImport();
            return true;
        }

        /// <summary>
        /// Side-effecting value extractor: it returns the cell's value like extractValue but also
        /// records that flagged data was read.
        /// </summary>
        private string withFlag(cellType ct) {
            flagPart11_Set = true;
            return extractValue(ct);
        }

        /// <summary>
        /// With clearData unset, the base clearing is replaced by cleanEmptyPart, so existing data
        /// in the part is kept.
        /// </summary>
        protected override void clearParts(params int[] Parts) {
            if (xlRp.clearData) {
                base.clearParts(Parts);
            } else {
                // не очищая данные только вставим, если пусто
                cleanEmptyPart(Parts);
            }
        }
    }
}
