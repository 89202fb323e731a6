/*
 * Imports a multi-sheet Excel workbook into seven data sections, one per sheet identifier, mapping
 * each column of a sheet to a fixed target code. execImport opens the file, builds an importer,
 * lets a dialog pick the sheets and whether to clear old data, then runs execute under a progress
 * bar controller and disposes the workbook afterwards. execute counts the rows of the chosen
 * sheets to size the progress indicator, optionally clears the matching parts, then loads each
 * sheet in descriptor order. Row sequences are cached lazily in per-sheet fields, and column maps
 * are built once in the constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

using System.IO;


using DrasaVex.Client.Exchange.Excel.Common;
using RENBERIO.SysLib;

using Microsoft.Practices.ObjectBuilder2;
using System.Collections;


using Csla;
using DrasaVex.Client.Main.ViewModel;

using DrasaVex.Domain;
namespace DrasaVex.Client.Exchange.Excel.Templates.UOKS.Uoks1052
{
    /// <summary> Загрузка информации из внешнего файла для сводной  по предпринимателям на 01.10.2014 //_КорректировкаДанных</summary>
    public class ImportUoks_1052 : TemplateImporter
    {
        #region метод загрузки данных по умолчанию
        /// <summary>Метод загрузки данных по умолчанию</summary>
        /// <param name="Rp">Параметры выбора файла для загрузки, типа загрузки, даты загрузки и др.</param>
        /// <param name="importDialog">Метод обработки, в данном случае только UI обработка</param>
        /// <returns>Если диалог был запущен, то результат возварата, иначе null</returns>
        ///<remarks>Запускается из меню, если данные не загружены. Данные загружается из файла, привязка возможна к различным объектам.<br/> Напрмер проекту или за пределы ЖРОС.<br/>
        ///При запуске из меню будут предложены типы загрузки, которые реализованы с этой целью и прописаны в свойстве Sheet</remarks>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            // Stays null when the workbook cannot be opened or the dialog is cancelled, so callers
            // can tell "not run" apart from a true or false outcome of the exchange.
            bool? result = null;
            FileStream fileStream;


            // Opens the template path and hands back the underlying stream through the out
            // parameter, so both can be disposed together in the finally block below.
            SpreadsheetDocument xlDocument = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fileStream);
            // The import runs only when both the document and a readable stream were obtained;
            // otherwise nothing is disposed here and null is returned.
            if (null != xlDocument && null != fileStream && fileStream.CanRead)
            {
                try
                {
                    // The constructor builds all seven column maps up front, before the dialog is
                    // shown.
                    var currTD = new ImportUoks_1052(xlDocument, Rp);
                    var ds = new DialogSetting
                    {
                        xlFileName = Rp.fileNames.First(),
                        OwnerForm = Rp.mainMenuForm

                    };

                    // Fills the dialog with the sheet descriptors, tab captions and sheet names
                    // before the user sees it.
                    currTD.assignDialogSetting(ds);
                    // The dialog callback returns true only when the user confirms; a false result
                    // leaves result null and skips the import entirely.
                    if (importDialog(ds))
                    {
                        // Must run before the exchange: it copies the user's sheet selection and
                        // clear flag into the parameters and rebuilds the descriptor list that
                        // execute iterates.
                        currTD.getFromDialogSetting(ds);
                        // Start and end times are stamped on the shared parameters around the
                        // exchange itself, excluding dialog time.
                        Rp.startDate = DateTime.Now;
                        // The controller drives this importer's execute method while showing
                        // progress; its return becomes the method's result.
                        result = new ProgressBarController(currTD).execExchange();
                        Rp.endDate = DateTime.Now;
                    }

                }
                finally
                {
                    // The stream is disposed before the document; both run even if the dialog or
                    // exchange throws.
                    fileStream.Dispose();
                    xlDocument.Dispose();
                }
            }
            // Null here means the import was not started.
            return result;
        }
        #endregion
        #region Set Rows

        /// <summary>
        /// Each sheet property locates its descriptor by name in the current sheetDescriptors and
        /// caches the resulting rows in its backing field on first access; later reads reuse the
        /// cached sequence until the field is set back to null.
        /// </summary>
        protected IEnumerable<Row> sh1A
        {
            get
            {
                // FindIndex picks the descriptor whose Name equals the section constant, so the
                // same sheet is found even when the user's selection changes descriptor order.
                if (null == _sheet1A) _sheet1A = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => C1A == sd.Name));
                return _sheet1A;
            }
        }
        protected IEnumerable<Row> sh1B
        {
            get
            {
                if (null == _sheet1B) _sheet1B = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => C1B == sd.Name));
                return _sheet1B;
            }
        }
        protected IEnumerable<Row> sh1V
        {
            get
            {
                if (null == _sheet1V) _sheet1V = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => C1V == sd.Name));
                return _sheet1V;
            }
        }
        protected IEnumerable<Row> sh1G
        {
            get
            {
                if (null == _sheet1G) _sheet1G = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => C1G == sd.Name));
                return _sheet1G;
            }
        }
        protected IEnumerable<Row> shTwo
        {
            get
            {
                if (null == _sheetTwo) _sheetTwo = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => CTwo == sd.Name));
                return _sheetTwo;
            }
        }

        protected IEnumerable<Row> shThree
        {
            get
            {
                if (null == _sheetThree) _sheetThree = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => CThree == sd.Name));
                return _sheetThree;
            }
        }
        protected IEnumerable<Row> shFour
        {
            get
            {
                if (null == _sheetFour) _sheetFour = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => CFour == sd.Name));
                return _sheetFour;
            }
        }

        /// <summary>
        /// Backing caches for the sheet properties above; null means "not yet read" and forces a
        /// fresh lookup on the next access.
        /// </summary>
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheet1A;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheet1B;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheet1V;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheet1G;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheetTwo;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheetThree;
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> _sheetFour;


        /// <summary>
        /// Total row count across selected sheets, computed at the start of execute and used to
        /// size the progress indicator.
        /// </summary>
        int allRowsCount;

        /// <summary> Сумма строк во всех листах  </summary>
        ///<remarks>Считаются данные по строкам. На их основании высчитывается инкремент увеличения индикатора</remarks>
        private int getAllRowsCount()
        {
            // Only sheets present in sheetDescriptors are counted. Each case reads the sheet
            // through its property, counts it, then nulls the cache so the load in execute builds
            // a new row sequence instead of reusing the one just counted. For example, 1А with 12
            // rows and 2 with 8 rows gives 20.
            int result = 0;
            foreach (var item in sheetDescriptors)
            {
                switch (item.Name)
                {
                    case C1A: result += sh1A.Count(); _sheet1A = null; break;
                    case C1B: result += sh1B.Count(); _sheet1B = null; break;
                    case C1V: result += sh1V.Count(); _sheet1V = null; break;
                    case C1G: result += sh1G.Count(); _sheet1G = null; break;
                    case CTwo: result += shTwo.Count(); _sheetTwo = null; break;
                    case CThree: result += shThree.Count(); _sheetThree = null; break;
                    case CFour: result += shFour.Count(); _sheetFour = null; break;
                }
            }
            return result;
        }
        #endregion
        #region конструкторы и общие методы
        /// <summary>
        /// Both constructors build the same seven column maps; they differ only in whether import
        /// parameters are passed to the base class.
        /// </summary>
        public ImportUoks_1052(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            crt_1A = getCrt_1A();
            crt_1B = getCrt_1B();
            crt_1V = getCrt_1V();
            crt_1G = getCrt_1G();
            crt_Two = getCrt_Two();
            crt_Three = getCrt_Three();
            crt_Four = getCrt_Four();
        }
        public ImportUoks_1052(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
            crt_1A = getCrt_1A();
            crt_1B = getCrt_1B();
            crt_1V = getCrt_1V();
            crt_1G = getCrt_1G();
            crt_Two = getCrt_Two();
            crt_Three = getCrt_Three();
            crt_Four = getCrt_Four();
        }
        /// <summary>
        /// Exposes the current descriptors plus parallel caption and sheet-name lists to the
        /// dialog; the two lists are appended to, so they are expected to start empty.
        /// </summary>
        public override void assignDialogSetting(DialogSetting ds)
        {
            base.assignDialogSetting( ds);
            ds.descXlBooks = sheetDescriptors;
            // Tab captions and sheet names are added in the same order, so index i in each list
            // refers to the same section.
            tabNames.ForEach(x=>ds.b2nTabNames.Add(x));
            xlSheetNames.ForEach(x=>ds.xlSheetNames.Add(x));
            
        }
        /// <summary>
        /// Reads the user's choices back; the descriptor array replaces any earlier selection in
        /// the parameters.
        /// </summary>
        public override void getFromDialogSetting(DialogSetting ds)
        {
            xlRp.clearData = ds.clearPart;
            xlRp.SheetDescriptors = ds.descXlBooks.ToArray();
            // Rebuilds the active descriptor set from the parameters just assigned, so execute
            // sees only the chosen sheets.
            resetSheetDescriptors();
        }

        /// <summary>
        /// No layout check is made here: every opened workbook is accepted as valid.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {
            // User-chosen descriptors win when present and non-empty; otherwise the static default
            // of all seven sheets is used.
            return (null != xlRp && null != xlRp.SheetDescriptors && xlRp.SheetDescriptors.Any()) ? xlRp.SheetDescriptors : shDescriptors;
        }

        #endregion
        #region главный метод

        /// <summary>
        /// Runs in three passes over the same descriptor list: count rows, gather clear codes, then
        /// load sheets. Progress ends at 100 after loading.
        /// </summary>
        public override bool execute()
        {
            // Counting must come first so the progress controller knows the total before any row
            // increments it.
            allRowsCount = getAllRowsCount();
            setProgressController(allRowsCount,99);

            // Each selected sheet contributes one fixed part number for clearing; unselected
            // sheets add nothing, so their existing data is left alone.
            IList<int> clrs = new List<int>();
            foreach (var item in sheetDescriptors)
            {
                switch (item.Name)
                {
                    case C1A: clrs.Add(70); break;
                    case C1B: clrs.Add(1); break;
                    case C1V: clrs.Add(6); break;
                    case C1G: clrs.Add(7); break;
                    case CTwo: clrs.Add(2); break;
                    case CThree: clrs.Add(3); break;
                    case CFour: clrs.Add(8); break;
                }
            }
            // Clearing happens only when the user asked for it and at least one known sheet is
            // selected; it completes before any sheet is loaded.
            if (xlRp.clearData && clrs.Any()) clearParts(clrs.ToArray());

            // Sheets load in descriptor order, each through its own cached rows and column map;
            // descriptors with other names fall through the switch and are ignored.
            foreach (var item in sheetDescriptors)
            {
                switch (item.Name)
                {
                    case C1A: loadSheet(sh1A, crt_1A); break;
                    case C1B: loadSheet(sh1B, crt_1B); break;
                    case C1V: loadSheet(sh1V, crt_1V); break;
                    case C1G: loadSheet(sh1G, crt_1G); break;
                    case CTwo: loadSheet(shTwo, crt_Two); break;
                    case CThree: loadSheet(shThree, crt_Three); break;
                    case CFour: loadSheet(shFour, crt_Four); break;
                }
            }
            progressAdvance(100);
            return true;
        }
        /// <summary>
        /// Writes every usable row of one sheet into a dynamic row under a single key, then saves
        /// once at the end. Progress advances once per row, including rows that are skipped.
        /// </summary>
        private void loadSheet(IEnumerable<Row> rows, ColRefDBType[] crts)
        {
            // Holds the key for this sheet; it starts empty and, once set, stays the same for all
            // following rows.
            string currentKey = string.Empty;
            
            foreach (Row row in rows)
            {
                ProgressInc();
                // Cells without a stored value are dropped, so blank cells never reach the column
                // mapping.
                var cells = (from cell in row.OfType<Cell>() where null != cell.CellValue select cell).ToList();
                // A row with no valued cells is skipped after its progress tick.
                if (!cells.Any()) continue;
                // Pairs each remaining cell with the entry of crts for its column; the result
                // drives both key extraction and the writes below.
                var junctions = getJunction(cells, crts);
                
                // The key is extracted only while still empty, so the first row yielding a key
                // sets it for the rest of the sheet.
                if (string.IsNullOrEmpty(currentKey))
                {
                    currentKey = extractRowKey(junctions);
                }
                    
                // Rows before the first key-bearing row are not written.
                if (string.IsNullOrEmpty(currentKey))
                    continue;

                // Appends a new dynamic row under the key; the last index in the returned list is
                // taken as the new row's index.
                var idxList = appendDynaRow(currentKey, 0).GetDynamicsList();
                int idxRow = idxList.Last();
                // Every mapped cell of this row is written into that same new row index, its
                // string value converted by the base class.
                junctions.ForEach(ct => cellStringValueToDB(ct, 0,idxRow));
                    
                
            }
            // Saving happens once per sheet, after all its rows; a sheet with no usable rows still
            // reaches this call.
            saveImport();
        }
        #endregion
        #region Публичные константы (имена закладок) и описание листов
        /// <summary> Идентификатор листа раздела 1А</summary>
        public const string C1A = "1А";
        /// <summary> Идентификатор листа раздела 1Б</summary>
        public const string C1B = "1Б";
        /// <summary> Идентификатор листа раздела 1В</summary>
        public const string C1V = "1В";
        /// <summary> Идентификатор листа раздела 1Г </summary>
        public const string C1G = "1Г";
        /// <summary> Идентификатор листа  раздел 2 </summary>
        public const string CTwo = "2";
        /// <summary> Идентификатор листа  раздел 3</summary>
        public const string CThree = "3";
        /// <summary> Идентификатор листа  раздел 4 </summary>
        public const string CFour = "4";
        #endregion
        #region Данные листов (назначение строки для определения позиции начала данных, а также связь с именами закладок, помеченных
        /// <summary>
        /// Prefix joined to each sheet identifier to form the dialog tab captions.
        /// </summary>
        const string rzd = "Раздел ";
        /// <summary>
        /// Default descriptors used when the user made no selection: all seven sheets, each with a
        /// start row number of 5.
        /// </summary>
        private static sheetDescriptor[] shDescriptors = 
            { new sheetDescriptor() { Name = C1A, startRowNo = 5},
            new sheetDescriptor() { Name = C1B, startRowNo = 5},
            new sheetDescriptor() { Name = C1V, startRowNo = 5},
            new sheetDescriptor() { Name = C1G, startRowNo = 5},
            new sheetDescriptor() { Name = CTwo, startRowNo = 5},
            new sheetDescriptor() { Name = CThree, startRowNo = 5},
            new sheetDescriptor() { Name = CFour, startRowNo = 5}
            };
        /// <summary>
        /// Dialog captions, one per sheet, in the same order as xlSheetNames and shDescriptors.
        /// </summary>
        static string[] tabNames = {
            rzd + C1A,
            rzd + C1B,
            rzd + C1V,
            rzd + C1G,
            rzd + CTwo,
            rzd + CThree,
            rzd + CFour
            };

        /// <summary>
        /// Sheet identifiers passed to the dialog, matching the Name values used by every switch in
        /// this class.
        /// </summary>
        static string[] xlSheetNames = { C1A, C1B, C1V, C1G, CTwo, CThree, CFour };
        #endregion
        #region  сетки перекрёстной таблицы колонок
        /// <summary>
        /// Column maps for each sheet, built once per instance and passed to loadSheet; readonly
        /// keeps them fixed after construction.
        /// </summary>
        private readonly ColRefDBType[] crt_1A ;
        private readonly ColRefDBType[] crt_1B;
        private readonly ColRefDBType[] crt_1V;
        private readonly ColRefDBType[] crt_1G;
        private readonly ColRefDBType[] crt_Two;
        private readonly ColRefDBType[] crt_Three;
        private readonly ColRefDBType[] crt_Four;
        private ColRefDBType[] getCrt_1A()
        {
            
            // Maps column letters A through AL to target codes. The codes do not follow column
            // order, so a column's target is changed by editing its own entry. The last four
            // entries pass two extra arguments, with "n" as the last.
            return new ColRefDBType[] {
                crt("A", "700000100001"),
                crt("B", "700000100039"),
                crt("C", "700000100002"),
                crt("D", "700000100003"),
                crt("E", "700000100004"),
                crt("F", "700000100005"),
                crt("G", "700000100006"),
                crt("H", "700000100007"),
                crt("I", "700000100008"),
                crt("J", "700000100009"),
                crt("K", "700000100010"),
                crt("L", "700000100011"),
                crt("M", "700000100036"),
                crt("N", "700000100037"),
                crt("O", "700000100038"),
                crt("P", "700000100012"),
                crt("Q", "700000100013"),
                crt("R", "700000100014"),
                crt("S", "700000100040"),
                crt("T", "700000100041"),
                crt("U", "700000100042"),
                crt("V", "700000100015"),
                crt("W", "700000100017"),
                crt("X", "700000100019"),
                crt("Y", "700000100021"),
                crt("Z", "700000100022"),
                crt("AA", "700000100023"),
                crt("AB", "700000100024"),
                crt("AC", "700000100025"),
                crt("AD", "700000100026"),
                crt("AE", "700000100027"),
                crt("AF", "700000100028"),
                crt("AG", "700000100029"),
                crt("AH", "700000100030"),
                crt("AI", "700000100032","","n"),
                crt("AJ", "700000100033","","n"),
                crt("AK", "700000100034","","n"),
                crt("AL", "700000100035","","n")
                };
            
        }
        private ColRefDBType[] getCrt_1B()
        {

            // Columns A through W; entries K and W pass "d" and entries U and V pass "n" as extra
            // arguments to crt.
            return new ColRefDBType[] {
                crt("A", "010000800001"),
                crt("B", "010000800028"),
                crt("C", "010000800025"),
                crt("D", "010000800029"),
                crt("E", "010000800002"),
                crt("F", "010000800003"),
                crt("G", "010000800004"),
                crt("H", "010000800005"),
                crt("I", "010000800006"),
                crt("J", "010000800008"),
                crt("K", "010000800009","","d"),
                crt("L", "010000800019"),
                crt("M", "010000800030"),
                crt("N", "010000800011"),
                crt("O", "010000800014"),
                crt("P", "010000800020"),
                crt("Q", "010000800021"),
                crt("R", "010000800022"),
                crt("S", "010000800026"),
                crt("T", "010000800027"),
                crt("U", "010000800031","","n"),
                crt("V", "010000800023","","n"),
                crt("W", "010000800024","","d")
                };

        }
        private ColRefDBType[] getCrt_1V()
        {

            // Columns A through Y; P and Y carry "d", U, V and X carry "n", the rest take only a
            // letter and code.
            return new ColRefDBType[] {
                crt("A", "060000800001"),
                crt("B", "060000800002"),
                crt("C", "060000800003"),
                crt("D", "060000800004"),
                crt("E", "060000800005"),
                crt("F", "060000800006"),
                crt("G", "060000800007"),
                crt("H", "060000800008"),
                crt("I", "060000800009"),
                crt("J", "060000800010"),
                crt("K", "060000800011"),
                crt("L", "060000800012"),
                crt("M", "060000800013"),
                crt("N", "060000800014"),
                crt("O", "060000800015"),
                crt("P", "060000800016","","d"),
                crt("Q", "060000800017"),
                crt("R", "060000800018"),
                crt("S", "060000800019"),
                crt("T", "060000800020"),
                crt("U", "060000800021","","n"),
                crt("V", "060000800022","","n"),
                crt("W", "060000800023"),
                crt("X", "060000800024","","n"),
                crt("Y", "060000800025","","d")
                };

        }
        private ColRefDBType[] getCrt_1G()
        {

            // Short map for columns A through I; only H passes the extra "n" argument.
            return new ColRefDBType[] {
                crt("A", "070000800001"),
                crt("B", "070000800002"),
                crt("C", "070000800003"),
                crt("D", "070000800004"),
                crt("E", "070000800005"),
                crt("F", "070000800006"),
                crt("G", "070000800007"),
                crt("H", "070000800008","","n"),
                crt("I", "070000800009")
                };

        }
        private ColRefDBType[] getCrt_Two()
        {

            // Columns A through P, each with only a letter and a code; no entry passes extra
            // arguments.
            return new ColRefDBType[] {
                crt("A", "020000100001"),
                crt("B", "020000100002"),
                crt("C", "020000100011"),
                crt("D", "020000100003"),
                crt("E", "020000100004"),
                crt("F", "020000100005"),
                crt("G", "020000100012"),
                crt("H", "020000100006"),
                crt("I", "020000100007"),
                crt("J", "020000100008"),
                crt("K", "020000100009"),
                crt("L", "020000100010"),
                crt("M", "020000100014"),
                crt("N", "020000100015"),
                crt("O", "020000100016"),
                crt("P", "020000100017")
                };

        }
        protected ColRefDBType[] getCrt_Three()
        {

            // Columns A through R; I, M and O carry the extra "d" argument, and column O maps to a
            // code that sorts before column P's.
            return new ColRefDBType[] {
                crt("A", "030000100001"),
                crt("B", "030000100002"),
                crt("C", "030000100028"),
                crt("D", "030000100003"),
                crt("E", "030000100004"),
                crt("F", "030000100005"),
                crt("G", "030000100006"),
                crt("H", "030000100007"),
                crt("I", "030000100008","","d"),
                crt("J", "030000100009"),
                crt("K", "030000100010"),
                crt("L", "030000100011"),
                crt("M", "030000100012","","d"),
                crt("N", "030000100013"),
                crt("O", "030000100015","","d"),
                crt("P", "030000100014"),
                crt("Q", "030000100026"),
                crt("R", "030000100027")
                };

        }
        private ColRefDBType[] getCrt_Four()
        {

            // Smallest map: six columns A through F with letter and code only.
            return new ColRefDBType[] {
                crt("A", "080000800001"),
                crt("B", "080000800005"),
                crt("C", "080000800006"),
                crt("D", "080000800007"),
                crt("E", "080000800008"),
                crt("F", "080000800010")
                };

        }
        #endregion
    }
}
