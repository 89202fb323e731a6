/*
 * Imports an OESR Excel workbook into the report document. execImport opens the file, picks a
 * form-specific subclass by form number, lets a dialog adjust sheets and options, and then runs
 * the import under a splash controller. execute clears the target parts and copies the
 * report-parameter and sender sheets cell by cell into fixed keys. It then loads
 * controlling-person rows into a map keyed by row number, and only after that walks the
 * legal-entity sheet and then the individual sheet. Each data row becomes a dynamic page, and
 * semicolon-separated columns collect into per-page lists that afterRowParced turns into dynamic
 * sub-rows.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using NLog;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Module.Interface;
using RENBERIO.SysLib.Lib2;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    public abstract class ImportOESR : TemplateImporter
    {
        #region
        /// <summary>
        /// Sheet names shared by descXlBooks and the accYLS, accFLS and ctrlEntities lookups. Each
        /// lookup finds its descriptor by exact name match, so renaming one constant without the
        /// other leaves that sheet unresolved and fails formatIsValid.
        /// </summary>
        public const string cAccYL = "Счета ЮЛ (СБОЮЛ)";
        public const string cAccFL = "Счета ФЛ";
        public const string cCtPrs = "Контролирующие лица";
        #endregion

        /// <summary>
        /// Rows per save block. The loops save when ++counter exceeds this value, so a save happens
        /// every 101 counted rows. execute also passes it to progressAdvance at the end.
        /// </summary>
        protected const int bufferSize = 100;
        /// <summary>
        /// Prefix for controlling-person keys. writeControlPersons appends a two-digit suffix, so
        /// suffix byte 5 becomes "010005300005".
        /// </summary>
        private const string ctrlEntityRow = "0100053000";
        /// <summary>
        /// Prefix for the second half of a controlling-person record (columns AA onward). Suffix
        /// byte 3 becomes "010008500003".
        /// </summary>
        private const string ctrlEntityClassRow = "0100085000";
        private const char sep = ',';

        protected readonly Logger _logger;
        /// <summary>
        /// Hooks the form subclasses must supply: newDynaPage returns the index of a new page for a
        /// key template, newDynaRowNo returns a new row index inside a page, clearParts empties the
        /// listed parts, and saveImport flushes pending writes.
        /// </summary>
        protected abstract int newDynaPage(string pageKey);
        protected abstract int newDynaRowNo(string rowKey, int pageNo = 0);
        protected abstract void clearParts(params int[] Parts);
        protected abstract void saveImport();

        /// <summary>
        /// Filled by assignSheetDescriptors from the dialog's descriptor list before formatIsValid
        /// runs, and handed back by setSheetDescriptors.
        /// </summary>
        private sheetDescriptor[] _sheetDescriptors;

        /// <summary>
        /// currentSheet and currentRow exist only so logError can say where a failure happened.
        /// </summary>
        private string currentSheet;
        private uint currentRow;
        /// <summary>
        /// Raised by the afterWrite callback once for each page actually written. Both sheet loops
        /// stop when it reaches MaxSheetCount, and a sheet is skipped entirely if the limit is
        /// already reached when it starts.
        /// </summary>
        protected int LoadedSheetsCount;
        protected int MaxSheetCount;
        /// <summary>
        /// Maps the number in column A of the controlling-person sheet to that person's records.
        /// Each record is a two-element array: the first dictionary holds columns before AA and the
        /// second holds AA onward, each keyed by the last two digits of the cell key. Several rows
        /// with the same number add several records.
        /// </summary>
        protected Dictionary<int, IList<Dictionary<byte, string>[]>> ControlPersonStrings;
        protected ColRefDBType[] partAccYL;
        protected ColRefDBType[] partAccFizL;
        protected ColRefDBType[] partCP;
        /// <summary>
        /// True while the legal-entity sheet is processed and false for the individual sheet. It
        /// selects the branches in afterRowParced, writeTINandY and setEntityIndividualSign.
        /// </summary>
        protected bool isEntity = false;

        /// <summary>
        /// Default descriptors, with data starting at row 6 on all three sheets. execImport puts a
        /// list built from them into the dialog, so the dialog can change the descriptors without
        /// touching this static array.
        /// </summary>
        protected static readonly sheetDescriptor[] descXlBooks = new sheetDescriptor[] {
            new sheetDescriptor() {
                Name = cAccYL,
                startRowNo = 6
            },
            new sheetDescriptor() {
                Name = cAccFL,
                startRowNo = 6
            },
            new sheetDescriptor() {
                Name = cCtPrs,
                startRowNo = 6
            }
        }.ToArray();

        /// <summary>
        /// Sender-sheet keys whose value also needs a decoded dictionary value. setCellValue writes
        /// the decoded value to the same key with its last character changed to '2'. For example,
        /// "700000800003" is decoded through dict_tipname_UL and written to "700000800002".
        /// </summary>
        private static readonly Dictionary<string, string> b2nDicts = new Dictionary<string, string>()
        {
            {  "700060600003"   ,   "ReportingCode"                                     },
            { "700000800003"    ,   "dict_tipname_UL"       },
            { "700050800003"    ,   "dict_vidname_UL"       },
            { "700001100003"    ,   "dict_vidaddress"       },
            { "700062600003"    ,   "dict_tipname_UL"       },
            { "700062700003"    ,   "dict_vidname_UL"       },
            { "700061100003"    ,   "dict_vidaddress"       }
        };

        //вид
        private string setDueDilThirdParty(cellType ct) { return getFromDict(ct, "DueDilThirdParty", 1, 2); }

        /// <summary>
        /// Converters referenced from the column tables. Each one decodes the cell value through
        /// the named dictionary via getFromDict with the same 1, 2 arguments.
        /// </summary>
        private string setTipTransl(cellType ct) { return getFromDict(ct, "TranslitType_org", 1, 2); }

        private string setTipNaim(cellType ct) { return getFromDict(ct, "dict_tipname_UL", 1, 2); }
        private string setTipOrgCli(cellType ct) { return getFromDict(ct, "dict_prenum", 1, 2); }

        /// <summary>
        /// Passes 3 rather than 1 as the first numeric argument, matching the valueByCode(cval, 3,
        /// 1) lookup that getNoInnReason makes on the same dictionary.
        /// </summary>
        private string setNoCodeINN(cellType ct) { return getFromDict(ct, "ReasonNoINNFL", 3, 2); }

        private string setSBOYL(cellType ct) { return getFromDict(ct, "TrustIndicia", 1, 2); }

        private string setReportingPersonCode(cellType ct) { return getFromDict(ct, "ReportingPersonCode", 1, 2); }
        private string setDogKat(cellType ct) { return getFromDict(ct, "AcctNumberClass", 1, 2); }
        private string setState(cellType ct) { return getFromDict(ct, "dict_sost_acc", 1, 2); }
        private string setPriznak(cellType ct) { return getFromDict(ct, "dict_acc_typeC", 1, 2); }
        private string setDogVid(cellType ct) { return getFromDict(ct, "AcctContractType", 1, 2); }

        /// <summary>
        /// Returns null when the file cannot be opened, the format check fails or the dialog is
        /// cancelled. Otherwise it returns the result of execWithSplash. The start and end times
        /// are written back into Rp around the run.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool? res = null;
            FileStream fs;
            // The document and its stream come back together. Both must exist and the stream must
            // be readable before anything else is attempted.
            SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fs);
            if ((null != xlDoc) && (null != fs) && fs.CanRead)
            {
                try
                {
                    ImportOESR importer;
                    // The form number picks the concrete importer: "716" builds ImportOESR_716 and
                    // "777" builds ImportOESR_777_M.
                    if ("716" == Rp.docFormNum)
                        importer = new ImportOESR_716(xlDoc, Rp);
                    else if ("777" == Rp.docFormNum)
                        importer = new ImportOESR_777_M(xlDoc, Rp);
                    else
                        importer = null;
                    Rp.activeKey = "01";
                    // The dialog gets the first file name, a list copied from the default
                    // descriptors, the correction number and the form number.
                    DialogSetting ds = new DialogSetting()
                    {
                        OwnerForm = Rp.mainMenuForm,
                        xlFileName = Rp.fileNames.First(),
                        descXlBooks = descXlBooks.ToList(),
                        correctionMo = Rp.CorrectionNo,
                        docFormMum = Rp.docFormNum
                    };
                    // Descriptors must be set before formatIsValid. The row properties it calls
                    // look up the sheets by name in those descriptors.
                    importer.assignSheetDescriptors(ds.descXlBooks);
                    if (importer.formatIsValid())
                    {
                        // The dialog may edit ds. getFromDialogSetting then copies the edited
                        // descriptors, the clear flag and the transliteration flag into the
                        // importer.
                        if (importDialog(ds))
                        {
                            importer.getFromDialogSetting(ds);
                            Rp.startDate = DateTime.Now;
                            res = importer.execWithSplash();
                            Rp.endDate = DateTime.Now;
                        }
                    }
                    else
                    {
                        // A format failure reports an error and leaves res null.
                        FormatErrorMSG(Rp);
                    }
                }
                finally
                {
                    // The finally block releases the stream and the document even when the import
                    // throws. The exception itself still propagates to the caller.
                    fs.Dispose();
                    xlDoc.Dispose();
                }
            }
            return res;
        }

        /// <summary>
        /// Transliteration stays off until getFromDialogSetting reads the dialog flag. The debug
        /// fields start empty so logError prints no nulls.
        /// </summary>
        protected ImportOESR(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
            execTranslit = false;
            _logger = LogManager.GetCurrentClassLogger();
            _dbgRef = String.Empty;
            _dbgValue = string.Empty;
        }

        /// <summary>
        /// Same initialisation as the protected constructor, but also passes the report parameters
        /// to the base class.
        /// </summary>
        public ImportOESR(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            execTranslit = false;
            _logger = LogManager.GetCurrentClassLogger();
            _dbgRef = String.Empty;
            _dbgValue = string.Empty;
        }

        protected override bool formatIsValid()
        {
            // Each of the three property getters resolves and caches its sheet's rows. The format
            // is valid only when all three sheets resolve.
            return ((null != accYLS) && (null != accFLS) && (null != ctrlEntities));
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return _sheetDescriptors;
        }

        /// <summary>
        /// Stores a snapshot of the descriptors, so later changes to the dialog list do not affect
        /// this array.
        /// </summary>
        private void assignSheetDescriptors(IEnumerable<sheetDescriptor> shDescs) { _sheetDescriptors = shDescs.ToArray(); }

        public override void getFromDialogSetting(DialogSetting ds)
        {
            // bTag1 from the dialog becomes the execTranslit switch that all the tte/ttr
            // converters read.
            xlRp.SheetDescriptors = ds.descXlBooks.ToArray();
            xlRp.clearData = ds.clearPart;
            execTranslit = ds.bTag1;
        }

        /// <summary>
        /// Built lazily from the descriptor named cAccYL and cached. getMaxRowCount clears the
        /// cache so the next read enumerates the rows again.
        /// </summary>
        protected IEnumerable<Row> accYLS
        {
            get
            {
                if (null == _accYLS)
                    _accYLS = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => cAccYL == sd.Name));
                return _accYLS;
            }
        }

        /// <summary>
        /// Lazy, cached rows of the individual-accounts sheet. Like accYLS, getMaxRowCount resets
        /// it after counting.
        /// </summary>
        protected IEnumerable<Row> accFLS
        {
            get
            {
                if (null == _accFLS)
                    _accFLS = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => cAccFL == sd.Name));
                return _accFLS;
            }
        }

        /// <summary>
        /// Lazy, cached rows of the controlling-persons sheet. writeAccYLS reads it once to fill
        /// ControlPersonStrings.
        /// </summary>
        protected IEnumerable<Row> ctrlEntities
        {
            get
            {
                if (null == _ctrlEntities)
                    _ctrlEntities = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => cCtPrs == sd.Name));
                return _ctrlEntities;
            }
        }

        /// <summary>
        /// Estimates the progress maximum by counting both data sheets, then resets both caches so
        /// the write loops enumerate again. For example, 50 legal-entity rows and 40 individual
        /// rows give 50 + 40 - 12 = 78.
        /// </summary>
        protected int getMaxRowCount()
        {
            int res = accYLS.Count();
            _accYLS = null;
            res += accFLS.Count() - 12;
            _accFLS = null;
            return res;
        }

        /// <summary>
        /// Runs the exchange inside a SplashController built on this importer and the report's
        /// splash setting. The controller is disposed afterwards, and its result is returned.
        /// </summary>
        public bool execWithSplash()
        {
            bool res = false;
            using (SplashController final = new SplashController(this, xlRp.splash))
            {
                res = final.execExchange();
            }
            return res;
        }

        protected SplashController splashController;

        /// <summary>
        /// Does nothing while splashController is null, so the write methods can report progress
        /// unconditionally.
        /// </summary>
        protected void progressText(string text)
        {
            if (!(null == splashController))
            {
                splashController.textMessage(text);
            }
        }

        /// <summary>
        /// The order matters. Parts are cleared first, the fixed sheets go before the progress
        /// range is set, and legal entities go before individuals. Only writeAccYLS loads the
        /// controlling persons that its pages consume. Row failures are logged inside the write
        /// loops, so execute itself returns true once it completes.
        /// </summary>
        public override bool execute()
        {
            DateTime dBegin = DateTime.Now;
            _logger.Info($"CRS - Начало импорта  {dBegin.ToString("HH:mm:ss")} ");

            progressText("Очистка базы данных");

            // Empties parts 60, 70 and 1 so that rerunning the import does not add to earlier
            // data.
            clearParts(60, 70, 1);

            writeОбщиеПараметрыОтчета();
            writeСведенияОбОтправителе();

            int maxRowCount = getMaxRowCount();
            setProgressController(maxRowCount, (99));

            // The sheet label used in failure logs. writeAccYLS changes it while it loads
            // controlling persons and sets it back afterwards.
            currentSheet = "Юридические лица";
            writeAccYLS();
            currentSheet = "Физические лица";
            writeAccFLS();

            DateTime dEnd = DateTime.Now;
            // Advances progress by one more block so the bar reaches its end after the last
            // partial block.
            progressAdvance(bufferSize);
            _logger.Info($"CRS - Импорт завершен  {dEnd.ToString("HH:mm:ss")} ");
            _logger.Info($"CRS - Общее время, сек  {secBetween(dBegin, dEnd)} ");
            return true;
        }

        /// <summary>
        /// Row caches behind the lazy properties. A null value means "not yet read".
        /// </summary>
        private IEnumerable<Row> _accYLS, _accFLS, _ctrlEntities;
        private IEnumerable<Row> _accCommonParams;
        private IEnumerable<Row> _accSenderNotes;
        /// <summary>
        /// Reads the report-parameter sheet and keeps only the row indices listed in nums. Those
        /// are the rows that writeОбщиеПараметрыОтчета has keys for.
        /// </summary>
        protected IEnumerable<Row> accCommonParams
        {
            get
            {
                if (null == _accCommonParams)
                    _accCommonParams = xlRowsBySheetName("Общие параметры Отчета", 2)
                                        .Where(w => nums.Contains(w.RowIndex.Value));
                return _accCommonParams;
            }
        }

        /// <summary>
        /// Lazy, cached rows of the sender sheet. writeСведенияОбОтправителе walks them once with a
        /// single enumerator.
        /// </summary>
        protected IEnumerable<Row> accSenderNotes
        {
            get
            {
                if (null == _accSenderNotes)
                    _accSenderNotes = xlRowsBySheetName("Сведения об отправителе", 2);
                return _accSenderNotes;
            }
        }

        /// <summary>
        /// Must list the same row numbers as the cKeys dictionary in writeОбщиеПараметрыОтчета. A
        /// row missing here is filtered out before it can be looked up.
        /// </summary>
        private readonly uint[] nums = new uint[] { 2, 4, 5, 6, 7, 8, 9 };
        /// <summary>
        /// Copies column B of each selected row into the key mapped to its row number. For example,
        /// the value in B4 goes to "600001300002".
        /// </summary>
        protected void writeОбщиеПараметрыОтчета()
        {
            Dictionary<uint, string> cKeys = new Dictionary<uint, string>
            {
                { 2, "600000200003" },
                { 4, "600001300002" },
                { 5, "600001400002" },
                { 6, "600001500002" },
                { 7, "600001700002" },
                { 8, "600001800002" },
                { 9, "600001900002" },
            };
            foreach (Row row in accCommonParams)
            {
                setCellValue(row, cKeys);
            }
        }
        /// <summary>
        /// Walks the sender sheet in three stages over one enumerator. Rows before 17 map by row
        /// number through cKeys. The block that starts at row 17 (row 17 plus following rows with
        /// A, B and C all filled) goes into dynamic rows. The remaining rows map through cNOD,
        /// after subtracting the number of extra block rows.
        /// </summary>
        protected void writeСведенияОбОтправителе()
        {
            Dictionary<uint, string> cKeys = new Dictionary<uint, string>
            {
                { 2, "700060600003" },
                { 4, "700000800003" },
                { 5, "700050800003" },
                { 6, "700000900002" },
                { 7, "700050900002" },
                { 8, "700001200002" },
                { 10, "700001100003" },
                { 12, "700001400002" },
                { 13, "700001500002" },
                { 14, "700001600002" },
            };

            // Maps the column letters of the repeatable block to their keys. Only columns A, B and
            // C are read.
            Dictionary<string, string> d2nDicts = new Dictionary<string, string>()
            {
                { "A", "700062200001" },
                {
                    "B" ,
                    "700062200002"
                },
                {
                    "C",
                    "700062200003"
                }
            };
            // Keyed by template row numbers that assume the block is just row 17. The sheet row
            // number minus rowShift is used for the lookup.
            Dictionary<uint, string> cNOD = new Dictionary<uint, string>
            {
                { 20, "700062600003" },
                { 21, "700062700003" },
                { 22, "700062800002" },
                { 23, "700062900002" },
                { 24, "700061200002" },
                { 26, "700061100003" },
                { 28, "700061400002" },
                { 29, "700061500002" },
                { 30, "700061600002" },
            };

            // Counts the block rows after 17 that carried values. For example, filled rows 17, 18
            // and 19 give a shift of 2, so sheet row 22 is looked up as 20 and maps to
            // "700062600003".
            uint rowShift = 0;

            var rowEn = accSenderNotes.GetEnumerator();
            // c17 records whether the enumerator has a current row. Every loop tests it before
            // Current and advances only at the end of an iteration, so the row that ends one stage
            // is the first row the next stage sees.
            bool c17 = rowEn.MoveNext();
            for (; c17 && rowEn.Current.RowIndex < 17; c17 = rowEn.MoveNext())
            {
                setCellValue(rowEn.Current, cKeys);
            }

            // A row ends the block when isRow17 rejects it. That row is not skipped; it becomes
            // the first row mapped through cNOD.
            for (; c17 && isRow17(rowEn.Current); c17 = rowEn.MoveNext())
            {
                Row row = rowEn.Current;
                var cells = row.OfType<Cell>();
                // Joins the row's cells with d2nDicts on column letter and drops empty values. The
                // result is a dictionary from column letter to text.
                var celsValues = cells.Join(d2nDicts,
                    c => ExcelUtils.columnReference(c.CellReference),
                    ck => ck.Key,
                    (c, ck) => new { s = cellStringValue(c), celKey = ck.Key, datKey = ck.Value }
                    ).Where(w => !string.IsNullOrEmpty(w.s))
                    .ToDictionary(d => d.celKey, d => d.s);
                if (celsValues.Any())
                {
                    // Allocates one dynamic row for each block row that has at least one value.
                    // Empty rows allocate nothing.
                    int tmpRowNo = newDynRowIdx(d2nDicts.Values.First(), 0);
                    setCellValues(celsValues, tmpRowNo);
                    // Row 17 adds no shift because cNOD's keys already account for it. Each
                    // further filled block row pushes the tail of the sheet down by one.
                    rowShift += 17 == rowEn.Current.RowIndex ? (uint)0 : (uint)1;
                }
            }

            for (; c17; c17 = rowEn.MoveNext())
            {
                // Reads column B of the actual row but looks up the key by the shifted row number.
                setCellValue(rowEn.Current, cNOD, shift: rowShift);
            }
        }

        /// <summary>
        /// Row 17 is always part of the block, and rows before it never are. A later row belongs
        /// only if A, B and C all have non-empty text, so the first partly filled row ends the
        /// block.
        /// </summary>
        private bool isRow17(Row R)
        {
            uint iNum = R.RowIndex;
            if (17 == iNum)
                return true;
            if (17 < iNum)
            {
                IList<Cell> cells = R.OfType<Cell>().ToList();
                // Cells are matched by exact reference, such as "A18". A row without that cell
                // counts as empty in that column.
                Cell A = cells.FirstOrDefault(c => "A" + iNum == c.CellReference);
                Cell B = cells.FirstOrDefault(c => "B" + iNum == c.CellReference);
                Cell C = cells.FirstOrDefault(c => "C" + iNum == c.CellReference);
                return hasValue(A) && hasValue(B) && hasValue(C);
            }
            return false;
        }
        /// <summary>
        /// A missing cell counts as having no value.
        /// </summary>
        private bool hasValue(Cell C) { return (null != C) ? !string.IsNullOrEmpty(cellStringValue(C)) : false; }

        /// <summary>
        /// Finds the cell in column colRef of the real sheet row, but chooses the target key by the
        /// row number minus shift. With shift 2 and row 22, it reads B22 and looks up key 20. Rows
        /// without a mapped key, or without the cell, are ignored.
        /// </summary>
        private void setCellValue(Row row, Dictionary<uint, string> cellsKeys,
            string colRef = "B", uint shift = 0)
        {
            uint iNum = row.RowIndex;
            uint rowNum = iNum;
            iNum -= shift;
            Cell cell = row.OfType<Cell>()
                .FirstOrDefault(f => f.CellReference == colRef + rowNum);
            if ((null != cell) && cellsKeys.ContainsKey(iNum))
            {
                string cKey = cellsKeys[iNum];
                string cVal = cellStringValue(cell);
                // The raw value is always written. The decoded value is written only for keys
                // listed in b2nDicts.
                docManager.SetCellValue(cVal, cKey, markEdited: true);
                if (b2nDicts.ContainsKey(cKey))
                {
                    string bVal = getFromDict(cVal, b2nDicts[cKey], 1, 2);
                    // Changes the last character of the key to '2' to address the decoded-value
                    // key: "700001100003" becomes "700001100002".
                    char[] ak = cKey.ToArray();
                    ak[ak.Length - 1] = '2';
                    cKey = new string(ak);
                    docManager.SetCellValue(bVal, cKey, markEdited: true);
                }
            }
        }

        /// <summary>
        /// Counts saved blocks, for the progress text only. Each sheet loop sets it back to zero.
        /// </summary>
        int blockCnt = 0;
        /// <summary>
        /// Builds both column tables, switches to entity mode, and loads every controlling person
        /// before the first legal-entity row. Each entity page looks up its persons by row number
        /// in ControlPersonStrings. Rows are then written and saved in blocks until MaxSheetCount
        /// pages exist.
        /// </summary>
        protected void writeAccYLS()          //Счета ЮЛ СБОЮЛ
        {
            blockCnt = 0;
            rowNoAccYL = string.Empty;
            partAccYL = setAccYL_Part();
            isEntity = true;
            partCP = CP_Part();
            // A fresh map for each run, so persons from an earlier import cannot attach to the
            // current rows.
            ControlPersonStrings = new Dictionary<int, IList<Dictionary<byte, string>[]>>();
            progressText("Подготовка импорта Юрлиц  - загрузка Контролирующих лиц");
            currentSheet = cCtPrs;
            foreach (Row row in ctrlEntities)
            {
                currentRow = row.RowIndex;
                appendCtrlEntity2(row);
            }
            progressText(" Контролирующие лица загружены. ");
            currentRow = 0;
            int counter = 0;
            currentSheet = "Юридические лица";
            progressText("Юрлица: Начало загрузки");
            // Skips the whole sheet when the page limit was already reached. Unlike the row loop,
            // the final saveImport still runs.
            if (MaxSheetCount > LoadedSheetsCount)
            {
                foreach (Row row in accYLS)
                {
                    currentRow = row.RowIndex;
                    // The callback runs only when writeAccYL actually writes a page, so skipped or
                    // failed rows do not count toward the limit.
                    writeAccYL(row, () => { LoadedSheetsCount++; });
                    // Every enumerated row is counted here, including empty ones that writeAccYL
                    // returns from early.
                    if (++counter > bufferSize)
                    {
                        saveImport();
                        progressText($"Юрлица: Сохранено блоков - {++blockCnt}");
                        counter = 0;
                    }
                    // Stops after the page that brings the loaded count up to the limit. With
                    // MaxSheetCount 5, the loop breaks right after the fifth page.
                    if (MaxSheetCount < 1 + LoadedSheetsCount)
                    {
                        break;
                    }
                }
            }
            // Flushes the last partial block. It also runs when the loop was skipped or a block
            // was just saved.
            saveImport();
            progressText("Импорт Юрлиц завершен ");
        }

        /// <summary>
        /// Uses only cells with a stored value and joins them against partCP. Column A must parse
        /// as an integer, and that number becomes the key. Rows without column A, or with a
        /// non-numeric A, are dropped.
        /// </summary>
        protected void appendCtrlEntity2(Row row)
        {
            IList<Cell> rowCells = row.OfType<Cell>().Where(c => null != c.CellValue).ToList();
            IList<cellType> cps = getJunction(rowCells, partCP);

            if (cps.Any())
            {
                cellType ct = cps.FirstOrDefault(w => "A" == w.p.colRef);
                if (null != ct)
                {
                    string ns = extractValue(ct);
                    if (int.TryParse(ns, out int number))
                    {
                        // Skip(1) drops the first joined entry, expected to be column A. The
                        // remaining entries carry the person's values.
                        appendControlPersonString(
                            number,
                            cps.Skip(1));
                    }
                }
            }
        }

        /// <summary>
        /// Adds one two-part record under rowNo, creating the list on first use. The second of two
        /// rows with the same number becomes a second record for that legal-entity row.
        /// </summary>
        private void appendControlPersonString(int rowNo, IEnumerable<cellType> row)
        {
            IList<Dictionary<byte, string>[]> lst = null;
            if (!ControlPersonStrings.ContainsKey(rowNo))
            {
                lst = new List<Dictionary<byte, string>[]>();
                ControlPersonStrings.Add(rowNo, lst);
            }
            else
            {
                lst = ControlPersonStrings[rowNo];
            }

            _dbgRef = string.Empty;
            _dbgValue = string.Empty;
            Dictionary<byte, string> lr2 = new Dictionary<byte, string>();
            Dictionary<byte, string> lr1 = new Dictionary<byte, string>();
            // The order is significant: writeControlPersons reads the first element as the
            // before-AA half and the last as the AA-onward half.
            Dictionary<byte, string>[] lr = new Dictionary<byte, string>[] { lr1, lr2 };
            try
            {
                // The column number of AA, used as the split point between the two halves.
                uint zd = ExcelUtils.columnReferenceToNo("AA");
                foreach (var ct in row)
                {
                    _dbgRef = ct.p.colRef;
                    _dbgValue = cellStringValue(ct.c);
                    // Only 12-character keys whose last two characters parse as a byte are stored.
                    // "010005300014" gives 14, while "NomPP" is skipped.
                    if (12 == ct.p.cellKey.Length && byte.TryParse(ct.p.cellKey.Substring(10, 2), out byte kk))
                    {
                        // A converter's result is stored when one exists; otherwise the raw value
                        // is stored. Action handlers play no part in this path.
                        var cv = (null != ct.p.func) ? ct.p.func(ct) : extractValue(ct);
                        if (ExcelUtils.columnReferenceToNo(ct.p.colRef) < zd)
                        {  //	первая половина
                            // Adding a suffix already present in the same half throws. The catch
                            // below logs it, and whatever was collected up to then is still kept.
                            lr1.Add(kk, cv);
                        }
                        else
                        {
                            lr2.Add(kk, cv);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logError();
            }
            // Rows that yield no stored value in either half add no record.
            if (lr1.Any() || lr2.Any())
                lst.Add(lr);
        }

        /// <summary>
        /// One column's value is written in one of three ways. An action handler (a list collector)
        /// runs without writing anything itself. Otherwise a converter's result is written, or
        /// otherwise the raw value, always to the cell key in the given page and row.
        /// </summary>
        protected void WriteData(cellType ct, int idxPage = 0, int idxRow = 0)
        {
            if (null != ct.p.action)
            {
                ct.p.action(ct);
            }
            else
            if (null != ct.p.func)
            {
                setB2CellValue(ct.p.func(ct), ct.p.cellKey, idxPage, idxRow);
            }
            else
            {
                string val = extractValue(ct);
                setB2CellValue(val, ct.p.cellKey, idxPage, idxRow);
            }
        }
        protected int idxPage { get { return _idxPage; } }

        /// <summary>
        /// Every later write in the row targets the page index stored here, until the next row
        /// creates a new page.
        /// </summary>
        protected void createNewPage(string keyTemplate)
        {
            _idxPage = newDynaPage(keyTemplate);
        }

        int _idxPage;
        /// <summary>
        /// The column and text last processed, kept so logError can point to the value that failed.
        /// </summary>
        protected string _dbgRef;
        protected string _dbgValue;

        /// <summary>
        /// The column-A number of the current legal-entity row. writeControlPersons matches it
        /// against ControlPersonStrings.
        /// </summary>
        protected string rowNoAccYL;
        /// <summary>
        /// Skips rows with no stored values or with no key template. Otherwise it opens a page,
        /// resets the per-page state, writes every column except A, flushes the collected lists in
        /// afterRowParced, and only then counts the page.
        /// </summary>
        void writeAccYL(Row rowYL, System.Action afterWrite)
        {
            _dbgRef = String.Empty;
            _dbgValue = String.Empty;
            try
            {
                IList<Cell> cellsYL = rowYL.OfType<Cell>().Where(c => null != c.CellValue).ToList();
                if (!cellsYL.Any())
                    return;
                IList<cellType> cts = getJunction(cellsYL, partAccYL);
                string keyTemplate = getKeyTemplate(cts);
                if (!String.IsNullOrEmpty(keyTemplate))
                {
                    // Takes the first joined entry, expected to be column A, as the row number
                    // used to find this entity's controlling persons.
                    rowNoAccYL = extractValue(cts.First());
                    createNewPage(keyTemplate);
                    // The page is created before the reset here, while writeAccFizL resets first.
                    // Both happen before any column is written, so each value sees fresh per-page
                    // state.
                    beforeNewPage();
                    // Column A holds the row number, not a report value, so it is not written to
                    // the page.
                    foreach (cellType ct in cts.Where(j => "A" != j.p.colRef))
                    {
                        _dbgRef = ct.p.colRef;
                        _dbgValue = cellStringValue(ct.c);
                        WriteData(ct, idxPage);
                    }
                    afterRowParced();
                    afterWrite();
                }
            }
            catch (Exception)
            {
                logError();
            }
        }

        /// <summary>
        /// Logs at Info level, using the position fields the loops and writers keep updated.
        /// </summary>
        protected void logError()
        {
            string msg = $" Сбой  раздел: {currentSheet}  строка: {currentRow}  колонка: {_dbgRef}  значение: {_dbgValue} ";
            _logger.Info(msg);
        }
        /// <summary>
        /// Runs after all columns of a row, when the address, TIN, external-entity and document
        /// lists are complete. Entity pages also get controlling persons and the
        /// name-transliteration fix-up; individual pages get their documents.
        /// </summary>
        protected virtual void afterRowParced()
        {
            setEntityIndividualSign();
            writeLstExpYL();
            writeTINandY();
            writeAddrInfos();
            if (isEntity)
            {
                writeControlPersons();
                write_YL_Translated();
            }
            if (!isEntity)
            {
                writeDULS();
            }
        }

        /// <summary>
        /// The legal-entity column table. A column listed twice writes both a raw code and its
        /// decoded value. Columns with an empty key and a handler fill the per-page lists instead
        /// of writing directly. Several keys depend on whether this is the 716 form, and the order
        /// of entries sets the order in which values are processed.
        /// </summary>
        protected ColRefDBType[] setAccYL_Part()
        {
            ColRefDBType[] res = new ColRefDBType[] {
                crt("A",	"010000000000",	"",	"",null,null),
                crt("B",	"010060400003",	"",	"",null,null),
                crt("B",	"010060400002",	"",	"",null,setPriznak),
                crt("C",	"010000400003",	"",	"",null, getAccTypeCode),
                crt("C",	"010000400002",	"",	"",null, getAccTypeDesc),
                crt("D",	"010000500002",	"",	"",null,null),
                crt("E",	"010000600002",	"",	"d",null,null),
                crt("F",	"010050500003",	"",	"",null,null),
                crt("F",	"010050500002",	"",	"",null,setDogVid),
                crt("G",	"010006000003",	"",	"",null,null),
                crt("G",	"010006000002","",	"",null,setDogKat),
                crt("H",	"010000700003",	"",	"",null,null),
                crt("H",	"010000700002",	"",	"",null,setState),
                crt("I",	"010050700003",	"",	"",null,null),
                crt("I",	"010050700002","",	"",null,setAccCloseJust),
                crt("J",	"010051000003",	"",	"",null,null),
                crt("K",	"010001200002",	"",	"n",null,null),
                crt("L",	"010001200003",	"",	"",null,null),
                crt("M",	"010001500002",	"",	"n",null,null),
                crt("N",	"010001500003",	"",	"",null,null),
                crt("O",	"010001500004",	"",	"d",null,null),
                crt("P",	"010001600002",	"",	"n",null,null),
                crt("Q",	"010001600003",	"",	"",null,null),
                crt("R",	"010001600004",	"",	"d",null,null),
                crt("S",	"010001700002",	"",	"n",null,null),
                crt("T",	"010001700003",	"",	"",null,null),
                crt("U",	"010001700004",	"",	"d",null,null),
                crt("V",	"010000800002",	"",	"n",null,null),
                crt("W",	"010000800003",	"",	"",null,null),
                crt("X",	"010000800004",	"",	"d",null,null),
                crt("Y",	"010053500003",	"",	"i",null,null),
                crt("Y",	"010053500002",	"",	"",null,setDueDilThirdParty),
                crt("Z",	"",	"",	"",     expName,null),
                crt("AA",	"",	"",	"",  expINN,null),
                crt("AB",	"",	"",	"",  expKPP,null),
                crt("AC",	"010003500003",	"",	"i",null,null),
                crt("AC",	"010003500002",	"",	"",null,setReportingPersonCode),
                crt("AD",	"010057200003",	"",	"i",null,null),
                crt("AD",	"010057200002",	"",	"",null,setSBOYL),

                crt("AE",	"",	"",	"",     tinKS,null),
                crt("AF",	"",	"",	"",     tinID,null),
                crt("AG",	"",	"",	"",     tinCodeNP,null),
                crt("AH",	"",	"",	"",     tinDescCodeNP,null),
                crt("AI",	"",	"",	"",     tinTypeID,null),
                crt("AJ",	"",	"",	"",     tinRqResult,null),

                crt("AK",	"010006500002",	"",	"",null,null),
                crt("AL",	"010007600003",	"",	"",null,null),
                crt("AL",	"010007600002",	"",	"",null,setNoCodeINN),
                crt("AM",	"010006400002",	"",	"",null,null),
                crt("AN",	"010003200003",	"",	"",null,null),
                crt("AN",	"010003200002",	"",	"",null,setTipOrgCli),
                crt("AO",	"010003300003",	"",	"",null,null),
                crt("AO",	"010003300002",	"",	"",null,setTipNaim),
                crt("AP",	"010053400003",	"",	"i",null,getTranslType),
                crt("AP",	"010053400002",	"",	"",null,setTipTransl),
                crt("AQ",	"010003400002",	"",	"",null,tte_AQ),
                crt("AR",	"010054000002",	"",	"",null,tte_AR),
                crt("AS",	"010007700002",	"",	"",null,ttr),

                crt("AT",	"",	"",	"",addrVid,null),
                crt("AU",	"",	"",	"",addrCod,null),
                crt("AV",	"",	"",	"",fix,null),
                crt("AW",	"",	"",	"",addrAddArbitrary,null),
                crt("AX",	"",	"",	"",addrArbitrary,null),

                crt("AY",	"010004700003",	"",	"i",null,null),

                crt("AZ",   (this is ImportOESR_716) ? "010008100002"  : "010008000000",	"",	"",null,withSvedClass),
                crt("BA",   (this is ImportOESR_716) ? "010008200002"  : "010008100000",	"",	"",null,withSvedClass),
                crt("BB",   (this is ImportOESR_716) ? "010008300002"  : "010008200000",	"",	"",null,withSvedClass),
                crt("BC",   (this is ImportOESR_716) ? "010008900002"  : "010008300000",	"",	"",null,null),
                crt("BD",   (this is ImportOESR_716) ? "010008800002"  : "010008400002",	"",	"",null,repExceptSign),
                crt("BE",   (this is ImportOESR_716) ? "010009400002"  : "010009600000",	"",	"",null,forOLTP),
                crt("BG",   (this is ImportOESR_716) ? "010009800002"  : "010009800000",	"",	"",null,forOLTP),
                crt("BH",   (this is ImportOESR_716) ? "010010000002"  : "010010000000",	"",	"",null,forOLTP),
                crt("BI",   (this is ImportOESR_716) ? "010009700002"  : "010009900000",	"",	"",null,forOLTP),

                crt("BJ",	"010029900003",	"",	"",null,getCorrectionSign),
            };
            // Adds the decoded correction entry for column BJ only for the 716 form. The Where
            // clause leaves the single-element sequence empty for other forms.
            IEnumerable<ColRefDBType> part1 = res.Concat(
                    Enumerable.Repeat(crt("BJ",	"010029900002",	"",	"",null,gtetUtochKorr), 1)
                    .Where(w => this is ImportOESR_716));

            ColRefDBType[] part2 = new ColRefDBType[] {
                crt("BK",	"010001800002",	"",	"",null,null),
                crt("BL",	"010001900002",	"",	"",null,null),
            };
            IEnumerable<ColRefDBType> part3 = part1.Concat(part2);

            ColRefDBType[] part4 = new ColRefDBType[] {
                crt("BM",	"010050800002",	"",	"d",null,null),
                crt("BN",	"010010400002",	"",	"",null,forSvedMigr),
                crt("BO",	"010010500002",	"",	"",null,forSvedMigr),
                crt("BP",	"010010600002",	"",	"d",null,forSvedMigr),
            };
            IEnumerable<ColRefDBType> part5 = part3.Concat(part4);
            return part5.ToArray();
        }

        /// <summary>
        /// Returns the value unchanged. On the first call for a page, it also writes "1" to
        /// "010010300002". The once-per-page flag is reset in beforeNewPage, and unlike forOLTP
        /// this happens for any form and even for an empty value.
        /// </summary>
        private string forSvedMigr(cellType ct)
        {
            string cval = extractValue(ct);
            if (!SvedMigrSet)
            {
                setB2CellValue("1", "010010300002", idxPage);
                SvedMigrSet = true;
            }
            return cval;
        }

        /// <summary>
        /// For the 716 form only, the first non-empty value on a page also writes "1" to
        /// "010009600002". Columns BE to BI share the forOLTPSet flag, so the flag key is written
        /// at most once per page.
        /// </summary>
        private string forOLTP(cellType ct)
        {
            string cval = extractValue(ct);
            if ((this is ImportOESR_716) && !forOLTPSet && !string.IsNullOrEmpty(cval))
            {
                setB2CellValue("1", "010009600002", idxPage);
                forOLTPSet = true;
            }
            return cval;
        }

        /// <summary>
        /// Like forOLTP, but marks "010008000002" when a non-empty value appears in any column
        /// routed here on a 716 page.
        /// </summary>
        private string withSvedClass(cellType ct)
        {
            string cval = extractValue(ct);
            if ((this is ImportOESR_716) && !SvedClassSet && !string.IsNullOrEmpty(cval))
            {
                setB2CellValue("1", "010008000002", idxPage);
                SvedClassSet = true;
            }
            return cval;
        }
        protected bool SvedClassSet;
        protected bool forOLTPSet;
        protected bool SvedMigrSet;
        /// <summary>
        /// Set from the dialog. When false, transRusLat and transLatRus return their input
        /// unchanged.
        /// </summary>
        protected bool execTranslit;

        /// <summary>
        /// Raw transliteration inputs of the current legal-entity row. write_YL_Translated reads
        /// them, and beforeNewPage clears them.
        /// </summary>
        string transLitType;
        string transLitName;
        string LatName;
        /// <summary>
        /// Records the raw column-AP value before it is written.
        /// </summary>
        private string getTranslType(cellType ct)
        {
            transLitType = extractValue(ct);
            return transLitType;
        }
        /// <summary>
        /// Keeps the raw column-AQ name for write_YL_Translated, while returning the name
        /// transliterated when execTranslit is on.
        /// </summary>
        private string tte_AQ(cellType ct)
        {
            LatName = extractValue(ct);
            return transRusLat(LatName);
        }

        private string tte_AR(cellType ct)
        {
            transLitName = extractValue(ct);
            return transRusLat(transLitName);
        }

        /// <summary>
        /// Does nothing unless transliteration is on. It also does nothing when converting the name
        /// changes nothing and the name is non-empty, or when column AR already supplied a
        /// transliterated name. Otherwise the converted name moves into "010054000002", the
        /// Russian-name key is cleared, and the transliteration sign and its decoded value are set
        /// to 3. The 777 form writes through its own trySetB2CellValue.
        /// </summary>
        private void write_YL_Translated()
        {
            if (execTranslit)
            {
                // Преобразовать LatName в транслитерацию Eng 
                string rus = _Lib2.Translit_RU_ENG(LatName);
                if (rus == LatName && !string.IsNullOrEmpty(rus))
                    return;
                if (string.IsNullOrEmpty(transLitName))
                {
                    transLitType = "3";
                    string bVal = getFromDict("3", "TranslitType_org", 1, 2);
                    if (this is ImportOESR_777)
                    {
                        ImportOESR_777 imp777 = (ImportOESR_777)this;
                        imp777.trySetB2CellValue(string.Empty, "010003400002", idxPage, 0);
                        imp777.trySetB2CellValue(rus, "010054000002", idxPage, 0);
                        imp777.trySetB2CellValue("3", "010053400003", idxPage, 0);
                        imp777.trySetB2CellValue(bVal, "010053400002", idxPage, 0);
                    }
                    else
                    {
                        setB2CellValue(string.Empty, "010003400002", idxPage);   //  010003400002    Наименование юридического лица (рус)
                        setB2CellValue(rus, "010054000002", idxPage);   //  010054000002	Транслитерация наименования
                        setB2CellValue("3", "010053400003", idxPage);   //  010053400003	Признак наличия транслитерации    3
                        setB2CellValue(bVal, "010053400002", idxPage);  //  010053400002	Тип транслитерации
                    }
                }
            }

        }

        /// <summary>
        /// Only "2" and "3" pass through; any other value, such as "1", becomes empty.
        /// </summary>
        private string getCorrectionSign(cellType ct)
        {
            string cval = extractValue(ct);
            if ("2" == cval)
                return "2";
            if ("3" == cval)
                return "3";
            return String.Empty;
        }

        /// <summary>
        /// Only "1" passes through; anything else becomes empty.
        /// </summary>
        private string repExceptSign(cellType ct)
        {
            string cval = extractValue(ct);
            if ("1" == cval)
                return "1";
            return String.Empty;
        }

        /// <summary>
        /// Writes one dynamic row under "010004300000" for each collected address. The address kind
        /// and country code are stored both raw and decoded.
        /// </summary>
        private void writeAddrInfos()
        {
            foreach (var a in lstAddrInfo)
            {
                var res = new Dictionary<string, string> {
                    { "010004300007",       a.вид},                                     //010004300007	Вид адресной информации
                    { "010004300001",       getFromDict(a.вид,"dict_vidaddress", 1, 2)},  //010004300001	Вид адресной информации
                    { "010004300003",       a.кодСтраны},                               //010004300003	Код страны
                    { "010004300002",       getFromDict(a.кодСтраны,"d02", 1, 2)},        //010004300002	Код страны
                    { "010004300004",       a.фиксиров},                                //010004300004	Адрес (фиксированный формат)
                    { "010004300005",       a.допПроизвольн},                           //010004300005	Адрес (дополнительные сведения)
                    { "010004300006",       a.произвольн},                              //010004300006	Адрес (произвольный формат)
                };
                setCellValues(idxPage,
                    newDynaRowNo("010004300000", idxPage),
                    res);
            }
        }

        /// <summary>
        /// One address assembled from the same index across the address columns.
        /// </summary>
        class addrInfo
        {
            public string вид;
            public string кодСтраны;
            public string фиксиров;
            public string допПроизвольн;
            public string произвольн;
        }
        IList<addrInfo> lstAddrInfo;

        /// <summary>
        /// Splits the column on ';' and grows the list to the longest column seen, then gives the
        /// i-th piece to the i-th address. With "A;B" in one column and "RU" in another, the second
        /// address gets no country value.
        /// </summary>
        private void internalAddr(cellType ct, System.Action<addrInfo, string> valSetter)
        {
            string cval = extractValue(ct);
            string[] splited = splitAndTrim(cval, ';');
            while (lstAddrInfo.Count < splited.Length)
            {
                lstAddrInfo.Add(new addrInfo());
            }
            for (int i = 0; i < splited.Length; i++)
            {
                // Pieces that come back null are stored as empty strings.
                valSetter(lstAddrInfo[i], null == splited[i] ? string.Empty : splited[i].Trim());
            }
        }

        /// <summary>
        /// Address kinds and country codes are upper-cased so that later dictionary lookups see a
        /// single letter case. The free-text parts are transliterated instead.
        /// </summary>
        private void addrVid(cellType ct)
        {
            internalAddr(ct, (a, s) => a.вид = string.IsNullOrEmpty(s) ? string.Empty : s.ToUpper());
        }

        private void addrCod(cellType ct)
        {
            internalAddr(ct, (a, s) => a.кодСтраны = string.IsNullOrEmpty(s) ? string.Empty : s.ToUpper());
        }
        private void fix(cellType ct)
        {
            internalAddr(ct, (a, s) => a.фиксиров = transRusLat(s));
        }
        private void addrAddArbitrary(cellType ct)
        {
            internalAddr(ct, (a, s) => a.допПроизвольн = transRusLat(s));
        }
        private void addrArbitrary(cellType ct)
        {
            internalAddr(ct, (a, s) => a.произвольн = transRusLat(s));
        }

        /// <summary>
        /// Writes one dynamic row for each collected TIN record. Entity pages use "010007300000"
        /// keys; individual pages use "010006300000" keys and add the relation-found and
        /// citizenship-by-investment fields.
        /// </summary>
        private void writeTINandY()
        {
            TINandY m;
            if (isEntity)
            {
                foreach (var lr in lsTiNandYs)
                {
                    m = lr;
                    setCellValues(idxPage,
                        newDynaRowNo("010007300000", idxPage),
                        new Dictionary<string, string>
                        {
                    { "010007300003",   m.кодСтраны},
                    { "010007300002",   getFromDict(m.кодСтраны,"d02", 1, 2)},  //d02	Коды государств (территорий)
                    { "010007300004",   m.ТИН},
                    { "010007300007",   m.кодПричиныНепредоставленияТИН},
                    { "010007300005",   getFromDict(m.кодПричиныНепредоставленияТИН, "ReasonNoTinFL", 3, 2)},  //ReasonNoTinFL	Коды причин отсутствия ИНН ФЛ
                    { "010007300006",   m.описаниеПричиныНепредоставления},
                    { "010007300008",   m.типИдентификатораЮЛ},
                    { "010007300010",   m.кодРезультатЗапроса},
                    { "010007300011",   getFromDict(m.кодРезультатЗапроса, "RequestResult", 1, 2)}
                        }
                    );
                }
            }
            else
            {
                foreach (var lr in lsTiNandYs)
                {
                    m = lr;
                    setCellValues(idxPage,
                        newDynaRowNo("010006300000", idxPage),
                        new Dictionary<string, string>
                        {
                            {   "010006300003",   m.кодСтраны},
                            {   "010006300002",   getFromDict(m.кодСтраны,"d02", 1, 2)},  //d02	Коды государств (территорий)
                    { "010006300004",   m.ТИН},
                    { "010006300007",   m.кодПричиныНепредоставленияТИН},
                    { "010006300005",   getFromDict(m.кодПричиныНепредоставленияТИН, "ReasonNoTinFL", 3, 2)},  //ReasonNoTinFL	Коды причин отсутствия ИНН ФЛ
                    { "010006300006",   m.описаниеПричиныНепредоставления},
                    { "010006300008",   m.типИдентификатораЮЛ},
                    { "010006300010",   m.кодРезультатЗапроса},
                    { "010006300011",   getFromDict(m.кодРезультатЗапроса, "RequestResult", 1, 2)},
                    { "010006300014",   m.ВыявленПризнакСвязи},
                    { "010006300012",   m.кодРезультатГражданствоНаИнвестиции}

                        }
                    );
                }
            }
        }

        /// <summary>
        /// A joined entry without a cell carries its text in cellValue; all others defer to the
        /// base extraction.
        /// </summary>
        protected internal string extractValue(cellType ct)
        {
            return (null == ct.c)
                ? ct.cellValue
                : base.extractValue(ct);
        }

        class TINandY
        {
            public string кодСтраны;
            public string ТИН;
            public string кодПричиныНепредоставленияТИН;
            public string описаниеПричиныНепредоставления;
            public string типИдентификатораЮЛ;
            public string кодРезультатЗапроса;
            public string ВыявленПризнакСвязи;
            public string кодРезультатГражданствоНаИнвестиции;
        }
        IList<TINandY> lsTiNandYs;

        /// <summary>
        /// Same split-by-index scheme as internalAddr. The i-th piece of each TIN column fills the
        /// i-th TIN record.
        /// </summary>
        private void internalTIN(cellType ct, System.Action<TINandY, string> valSetter)
        {
            string cval = extractValue(ct);
            string[] splited = splitAndTrim(cval, ';');
            while (lsTiNandYs.Count < splited.Length)
            {
                lsTiNandYs.Add(new TINandY());
            }
            for (int i = 0; i < splited.Length; i++)
            {
                valSetter(lsTiNandYs[i], null == splited[i] ? string.Empty : splited[i].Trim());
            }
        }

        private void tinKS(cellType ct)
        {
            internalTIN(ct, (a, s) => a.кодСтраны = string.IsNullOrEmpty(s) ? string.Empty : s.ToUpper());
        }
        private void tinID(cellType ct)
        {
            internalTIN(ct, (a, s) => a.ТИН = s);
        }
        private void tinCodeNP(cellType ct)
        {
            internalTIN(ct, (a, s) => a.кодПричиныНепредоставленияТИН = s);
        }
        private void tinDescCodeNP(cellType ct)
        {
            internalTIN(ct, (a, s) => a.описаниеПричиныНепредоставления = s);
        }
        private void tinTypeID(cellType ct)
        {
            internalTIN(ct, (a, s) => a.типИдентификатораЮЛ = s);
        }
        private void tinRqResult(cellType ct)
        {
            internalTIN(ct, (a, s) => a.кодРезультатЗапроса = s);
        }

        /// <summary>
        /// expName, expINN and expKPP fill name, INN and KPP of the same indexed records in
        /// lstExpYL.
        /// </summary>
        private void expName(cellType ct)
        {
            internalExpYL(ct, (src, val) => src.name = val);
        }
        private void expINN(cellType ct)
        {
            internalExpYL(ct, (src, val) => src.inn = val);
        }
        private void expKPP(cellType ct)
        {
            internalExpYL(ct, (src, val) => src.kpp = val);
        }
        /// <summary>
        /// Does nothing when the row had no column-A number. A non-numeric number throws, and the
        /// catch in writeAccYL logs it. Each stored record produces two dynamic rows, one per half,
        /// even when a half is empty. Suffix byte 7 becomes "010005300007" or "010008500007".
        /// </summary>
        private void writeControlPersons()
        {
            if (string.IsNullOrEmpty(rowNoAccYL))
                return;
            int intRowNoAccYL = int.Parse(rowNoAccYL);
            if (ControlPersonStrings.ContainsKey(intRowNoAccYL))
            {
                IList<Dictionary<byte, string>[]> lst = ControlPersonStrings[intRowNoAccYL];
                foreach (Dictionary<byte, string>[] item in lst)
                {
                    var part1 = item.First();
                    var part2 = item.Last();
                    var cps1 = part1.ToDictionary(b => ctrlEntityRow + b.Key.ToString("00"), s => s.Value);
                    setCellValues(idxPage,
                        newDynaRowNo("010005300000", idxPage),
                        cps1
                        );
                    var cps2 = part2.ToDictionary(b => ctrlEntityClassRow + b.Key.ToString("00"), s => s.Value);
                    setCellValues(idxPage,
                        newDynaRowNo("010008500000", idxPage),
                        cps2
                        );
                }
            }
        }
        /// <summary>
        /// Writes one dynamic row under "010053800000" for each collected name, INN and KPP triple.
        /// </summary>
        private void writeLstExpYL()
        {
            foreach (var ee in lstExpYL)
            {
                const string repExtCountry = "010053800000";
                var res = new Dictionary<string, string> {
                    { "010053800001",  ee.name},
                    { "010053800002",  ee.inn},
                    { "010053800003",  ee.kpp}
                };
                setCellValues(idxPage,
                    newDynaRowNo(repExtCountry, idxPage),
                    res);
            }
        }

        /// <summary>
        /// Clears every per-page flag and list. Without this, addresses, TINs, documents and
        /// once-per-page markers from the previous row would leak into the next page.
        /// </summary>
        protected void beforeNewPage()
        {
            SvedClassSet = false;
            forOLTPSet = false;
            SvedMigrSet = false;
            lstExpYL = new List<strExpYL>();
            lsTiNandYs = new List<TINandY>();
            lstAddrInfo = new List<addrInfo>();
            lstDuls = new List<string>();
            transLitType = string.Empty;
            transLitName = string.Empty;
            LatName = string.Empty;
        }

        /// <summary>
        /// One entry built by index from the Z, AA and AB columns.
        /// </summary>
        class strExpYL
        {
            public string name;
            public string inn;
            public string kpp;
        }
        IList<strExpYL> lstExpYL;
        /// <summary>
        /// Same indexed split as the other collectors. Pieces are assigned exactly as splitAndTrim
        /// returns them, with no null-to-empty step.
        /// </summary>
        private void internalExpYL(cellType ct, System.Action<strExpYL, string> valSetter)
        {
            string cval = extractValue(ct);
            string[] splited = splitAndTrim(cval, ';');
            while (lstExpYL.Count < splited.Length)
            {
                lstExpYL.Add(new strExpYL());
            }
            for (int i = 0; i < splited.Length; i++)
            {
                valSetter(lstExpYL[i], splited[i]);
            }
        }

        /// <summary>
        /// Writes "Entity" or "Individual" raw to "010002100003" and its decoded value to
        /// "010002100002".
        /// </summary>
        private void setEntityIndividualSign()
        {
            string segnum = (isEntity) ? "Entity" : "Individual";
            string segval = getFromDict(segnum, "dict_vlad_type", 1, 2);
            setB2CellValue(segval, "010002100002", idxPage);
            setB2CellValue(segnum, "010002100003", idxPage);
        }

        /// <summary>
        /// The individual-account column table. Column K is used three times: the raw amount, a
        /// flag that is "1" above 1,000,000, and that flag decoded. Unlike the entity table, BF
        /// uses the same key on both forms, and the decoded BL entry is added only for the 716
        /// form.
        /// </summary>
        protected ColRefDBType[] setAccFizL_Part()
        {
            ColRefDBType[] res = new ColRefDBType[] {
                crt("A",	"010000000000",	"",	"i",null,null),
                crt("B",	"010060400003",	"",	"",null,null),
                crt("B",	"010060400002",	"",	"",null,setSpecSign),
                crt("C",	"010000400003",	"",	"",null, getAccTypeCode),
                crt("C",	"010000400002",	"",	"",null, getAccTypeDesc),

                crt("D",	"010000500002",	"",	"",null,null),
                crt("E",	"010000600002",	"",	"d",null,null),
                crt("F",	"010050500003",	"",	"",null,null),
                crt("F",	"010050500002",	"",	"",null,setVidDoc),
                crt("G",	"010006000003",	"",	"",null,null),
                crt("G",	"010006000002",	"",	"",null,setKatDoc),
                crt("H",	"010000700003",	"",	"",null,null),
                crt("H",	"010000700002",	"",	"",null,setAccState),

                crt("I",	"010050700003",	"",	"",null,null),
                crt("I",	"010050700002",	"",	"",null,setAccCloseJust),
                crt("J",	"010051000003",	"",	"",null,null),
                crt("J",	"010051000002",	"",	"",null,setAccJoint),

                crt("K",	"010001200002",	"",	"n",null,null),
                crt("K",	"010003600003",	"",	"",null,getIs1000000),
                crt("K",	"010003600002",	"",	"",null,getTxtIs1000000),

                crt("L",	"010001200003",	"",	"",null,null),
                crt("M",	"010001500002",	"",	"n",null,null),
                crt("N",	"010001500003",	"",	"",null,null),
                crt("O",	"010001500004",	"",	"d",null,null),
                crt("P",	"010001600002",	"",	"n",null,null),
                crt("Q",	"010001600003",	"",	"",null,null),
                crt("R",	"010001600004",	"",	"d",null,null),
                crt("S",	"010001700002",	"",	"n",null,null),
                crt("T",	"010001700003",	"",	"",null,null),
                crt("U",	"010001700004",	"",	"d",null,null),
                crt("V",	"010000800002",	"",	"n",null,null),
                crt("W",	"010000800003",	"",	"",null,null),
                crt("X",	"010000800004",	"",	"d",null,null),
                crt("Y",	"010053500003",	"",	"i",null,null),
                crt("Y",	"010053500002",	"",	"",null,get3Part),
                crt("Z",	"010053800001",	"",	"",expName,null),
                crt("AA",	"010053800002",	"",	"", expINN,null),
                crt("AB",	"010053800003",	"",	"",expKPP,null),
                crt("AC",	"010003500003",	"",	"i",null,null),
                crt("AC",	"010003500002",	"",	"",null,getRepPerson),
                crt("AD",	"010006300003",	"",	"", tinKS,null),
                crt("AE",	"010006300004",	"",	"", tinID,null),
                crt("AF",	"010006300007",	"",	"", tinCodeNP,null),
                crt("AG",	"010006300006",	"",	"", tinDescCodeNP,null),
                crt("AH",	"010006300008",	"",	"", tinTypeID,null),
                crt("AI",	"010006300014",	"",	"", tinBindReveal,null),
                crt("AJ",	"010006300012",	"",	"", tinRqResult,null),
                crt("AK",	"010006300010",	"",	"", tinRqOffshResult,null),
                crt("AL",	"010006500002",	"",	"",null,null),
                crt("AM",	"010006600003",	"",	"",null,null),
                crt("AM",	"010006600002",	"",	"",null,getNoInnReason),
                crt("AN",	"010056600002",	"",	"",setDuls,null),
                crt("AO",	"010002600003",	"",	"",null,null),
                crt("AO",	"010002600002",	"",	"",null,getTipName),
                crt("AP",	"010052600003",	"",	"i",null,null),
                crt("AP",	"010052600002",	"",	"",null,getTranslitType),
                crt("AQ",	"010002700002",	"",	"",null,tte_F_AQ),
                crt("AR",	"010006700002",	"",	"",null,ttr),
                crt("AS",	"010002800002",	"",	"",null,tte),
                crt("AT",	"010006800003",	"",	"i",null,null),
                crt("AT",	"010006800002",	"",	"",null,getReasonNoBirth),
                crt("AU",	"010004300007",	"",	"",addrVid,null),
                crt("AV",	"010004300003",	"",	"",addrCod,null),
                crt("AW",	"010004300004",	"",	"",fix,null),
                crt("AX",	"010004300005",	"",	"",addrAddArbitrary,null),
                crt("AY",	"010004300006",	"",	"",addrArbitrary,null),

                crt("AZ",	"010004700003",	"",	"i",null,null),
                crt("AZ",	"010004700002",	"",	"",null,gtetRasx),

                crt("BA",   (this is ImportOESR_716) ? "010009100002"  : "010009000000",	"",	"",null,withSvedClass),
                crt("BB",   (this is ImportOESR_716) ? "010009200002"  : "010009100000",	"",	"",null,withSvedClass),
                crt("BC",   (this is ImportOESR_716) ? "010009300002"  : "010009200000",	"",	"",null,withSvedClass),
                crt("BD",   (this is ImportOESR_716) ? "010010100002"  : "010009300000",	"",	"",null,withSvedClass),
                crt("BE",   (this is ImportOESR_716) ? "010008900002"  : "010009400000",	"",	"",null,null),
                crt("BF",                              "010009500002"                 ,   "",  "",null,repExceptSign),
                crt("BG",   (this is ImportOESR_716) ? "010009400002"  : "010009600000",	"",	"",null,forFizOLTP),
                crt("BI",   (this is ImportOESR_716) ? "010009800002"  : "010009800000",	"",	"",null,forFizOLTP),
                crt("BJ",   (this is ImportOESR_716) ? "010010000002"  : "010010000000",	"",	"",null,forFizOLTP),
                crt("BK",   (this is ImportOESR_716) ? "010009700002"  : "010009900000",	"",	"",null,forFizOLTP),
                crt("BL",	"010029900003",	"",	"",null,getCorrectionSign),
            };
            // As in the entity table, the 716-only entry is added by filtering a one-element
            // sequence.
            IEnumerable<ColRefDBType> part1 = res.Concat(
                    Enumerable.Repeat(crt("BL",	"010029900002",	"",	"",null,gtetUtochKorr), 1)
                    .Where(w => this is ImportOESR_716));
            ColRefDBType[] part2 = new ColRefDBType[] {
                crt("BM",	"010001800002",	"",	"",null,null),
                crt("BN",	"010001900002",	"",	"",null,null),
                crt("BO",	"010008600002",	"",	"",null,withSvedClass),
                crt("BP",	"010008700002",	"",	"",null,withSvedClass),

            };
            IEnumerable<ColRefDBType> part3 = part1.Concat(part2);

            ColRefDBType[] part4 = new ColRefDBType[] {
                crt("BQ",	"010050800002",	"",	"d",null,null),
                crt("BR",	"010010400002",	"",	"",null,forSvedMigr),
                crt("BS",	"010010500002",	"",	"",null,forSvedMigr),
                crt("BT",	"010010600002",	"",	"d",null,forSvedMigr),
            };
            IEnumerable<ColRefDBType> part5 = part3.Concat(part4);
            return part5.ToArray();
        }

        /// <summary>
        /// The same logic as forOLTP, sharing the forOLTPSet flag, so "010009600002" is written
        /// once per individual page.
        /// </summary>
        private string forFizOLTP(cellType ct)
        {
            string cval = extractValue(ct);
            if ((this is ImportOESR_716) && !forOLTPSet && !string.IsNullOrEmpty(cval))
            {
                setB2CellValue("1", "010009600002", idxPage);
                forOLTPSet = true;
            }
            return cval;
        }

        /// <summary>
        /// Returns the value unchanged when transliteration does not alter it. With execTranslit
        /// off this always happens, because transRusLat returns its input. When the value does
        /// change, "2" is written to the transliteration sign of the page.
        /// </summary>
        private string tte_F_AQ(cellType ct)
        {
            var cval = extractValue(ct);
            var rus = transRusLat(cval);
            if (cval == rus)
                return cval;
            if (execTranslit)
            {
                if (this is ImportOESR_777)
                {
                    ImportOESR_777 imp777 = (ImportOESR_777)this;
                    imp777.trySetB2CellValue("2", "010052600003", idxPage, 0);
                }
                else
                {
                    setB2CellValue("2", "010052600003", idxPage);
                }
            }

            return rus;
        }

        /// <summary>
        /// Non-numeric input counts as 0. The test is strictly greater: "1500000" gives "1", while
        /// "1000000" gives empty. Parsing follows the current culture.
        /// </summary>
        private string getIs1000000(cellType ct)
        {
            string cval = extractValue(ct);
            if (!double.TryParse(cval, out double dd))
            {
                dd = 0;
            }
            return (dd > 1000000) ? "1" : string.Empty;
        }

        /// <summary>
        /// Document entries for the current individual page, reset in beforeNewPage.
        /// </summary>
        IList<string> lstDuls;
        private void setDuls(cellType ct)
        {
            string cval = extractValue(ct);
            // Splits on ';' without trimming or dropping anything, so "a;;b" adds three entries
            // including an empty one.
            string[] splited = cval.Split(new char[] { ';' });
            splited.ForEach(s => lstDuls.Add(s));
        }

        /// <summary>
        /// Each collected document gets its own dynamic row under "010056600000".
        /// </summary>
        private void writeDULS()
        {
            foreach (string sss in lstDuls)
            {
                setB2CellValue(sss, "010056600002", idxPage, newDynaRowNo("010056600000", idxPage));
            }
        }

        private void tinBindReveal(cellType ct)
        {
            internalTIN(ct, (y, s) => y.ВыявленПризнакСвязи = s);
        }

        private void tinRqOffshResult(cellType ct)
        {
            internalTIN(ct, (y, s) => y.кодРезультатГражданствоНаИнвестиции = s);
        }

        /// <summary>
        /// Unlike writeAccYLS, empty rows are skipped before they are counted, and no controlling
        /// persons are loaded. The page limit is still checked after every row.
        /// </summary>
        private void writeAccFLS()          //Счета ФЛ
        {
            blockCnt = 0;
            partAccFizL = setAccFizL_Part();
            isEntity = false;
            int counter = 0;
            currentRow = 0;
            progressText(" Импорт Физлиц  - начало ");
            if (MaxSheetCount > LoadedSheetsCount)
            {
                foreach (Row row in accFLS)
                {
                    currentRow = row.RowIndex;
                    IList<Cell> cellsYL = row.OfType<Cell>().Where(c => null != c.CellValue).ToList();
                    if (cellsYL.Any())
                    {
                        writeAccFizL(cellsYL, () => { LoadedSheetsCount++; });
                        if (++counter > bufferSize)
                        {
                            saveImport();
                            progressText($"Импорт Физлиц  сохранено блоков {++blockCnt}");
                            counter = 0;
                        }
                    }
                    if (MaxSheetCount < 1 + LoadedSheetsCount)
                    {
                        break;
                    }
                }
            }
            saveImport();
            progressText(" Импорт Физлиц  завершен ");
        }

        /// <summary>
        /// Resets the per-page state, opens the page, and writes every joined entry except the
        /// first, expected to be column A. Failures are logged and leave the page uncounted, as in
        /// writeAccYL.
        /// </summary>
        private void writeAccFizL(IList<Cell> cells, System.Action afterWrite)
        {
            _dbgRef = string.Empty;
            _dbgValue = string.Empty;
            try
            {
                IList<cellType> cts = getJunction(cells, partAccFizL);
                string keyTemplate = getKeyTemplate(cts);
                if (!String.IsNullOrEmpty(keyTemplate))
                {
                    beforeNewPage();
                    createNewPage(keyTemplate);
                    foreach (cellType ct in cts.Skip(1))
                    {
                        _dbgRef = ct.p.colRef;
                        _dbgValue = cellStringValue(ct.c);
                        WriteData(ct, idxPage);
                    }
                    afterRowParced();
                    afterWrite();
                }
            }
            catch (Exception)
            {
                logError();
            }
        }

        /// <summary>
        /// getAccTypeCode and getAccTypeDesc look the same value up in dict_tipns. They differ only
        /// in the last valueByCode argument: 4 here, 1 in getAccTypeDesc.
        /// </summary>
        private string getAccTypeCode(cellType ct)
        {
            string val = extractValue(ct);
            IB2NDictionary dict = docManager.getB2NDictionary("dict_tipns");
            return dict.valueByCode(val, 2, 4);
        }

        private string getAccTypeDesc(cellType ct)
        {
            string val = extractValue(ct);
            IB2NDictionary dict = docManager.getB2NDictionary("dict_tipns");
            return dict.valueByCode(val, 2, 1);
        }

        private string setSpecSign(cellType ct) { return getFromDict(ct, "dict_acc_typeC", 1, 2); }
        private string gtetUtochKorr(cellType ct) { return getFromDict(ct, "dict_utoch_corr", 1, 2); }
        private string setVidDoc(cellType ct) { return getFromDict(ct, "AcctContractType", 1, 2); }
        private string setKatDoc(cellType ct) { return getFromDict(ct, "AcctNumberClass", 1, 2); }
        private string setAccState(cellType ct) { return getFromDict(ct, "dict_sost_acc", 1, 2); }
        private string setAccCloseJust(cellType ct) { return getFromDict(ct, "closed_enforce", 1, 2); }
        private string setAccJoint(cellType ct) { return getFromDict(ct, "joint_acc", 1, 2); }
        private string getRepPerson(cellType ct) { return getFromDict(ct, "ReportingPersonCode", 1, 2); }
        private string get3Part(cellType ct) { return getFromDict(ct, "DueDilThirdParty", 1, 2); }


        /// <summary>
        /// Reuses the threshold check and decodes "1" through ConfirmBeneficiary. Amounts at or
        /// below the threshold give an empty string.
        /// </summary>
        private string getTxtIs1000000(cellType ct)
        {
            var result11M = getIs1000000(ct);
            return ("1" == result11M) ? getFromDict(result11M, "ConfirmBeneficiary", 1, 2) : @"";
        }

        private string gtetRasx(cellType ct)
        {
            return getFromDict(ct, "ConfirmCountryCode", 1, 2);
        }

        /// <summary>
        /// Looks the dictionary up once and reuses it for every row.
        /// </summary>
        private string getTranslitType(cellType ct)
        {
            if (null == TranslitType_ind)
            {
                TranslitType_ind = findDictionary("TranslitType_ind");
            }
            return getFromDict(TranslitType_ind, ct, 1, 2);
        }
        private IB2NDictionary TranslitType_ind;

        /// <summary>
        /// The controlling-person column table. Column A maps to "NomPP", which is not a
        /// 12-character key, so only its number is used. Columns up to Y fill the first half of a
        /// record and AA to AF the second, giving suffixes 01 to 06 under ctrlEntityClassRow.
        /// </summary>
        protected ColRefDBType[] CP_Part()
        {
            ColRefDBType[] res = new ColRefDBType[] {
                crt("A",    "NomPP", "", "i", null, null),
                crt("B",	"010005300014",	"",	"",	null,	tte),
                crt("B",	"010005300001",	"",	"",	null,	getVidEntity),
                crt("C",	"010005300003",	"",	"",	null,	tte),
                crt("C",	"010005300002",	"",	"",	null,	setCountry),
                crt("D",	"010005300004",	"",	"",	null,	null),
                crt("E",	"010005300026",	"",	"",	null,	twoSymb),
                crt("E",	"010005300005",	"",	"",	null,	setNoTinReason),
                crt("F",	"010005300006",	"",	"",	null,	ttr),
                crt("G",	"010005300027",	"",	"i",	null,	null),
                crt("H",	"010005300028",	"",	"i",	null,	null),
                crt("I",	"010005300029",	"",	"",	null,	twoSymb),
                crt("J",	"010005300034",	"",	"",	null,	null),
                crt("J",	"010005300033",	"",	"",	null,	fromPattern),
                crt("K",	"010005300020",	"",	"",	null,	null),
                crt("L",	"010005300022",	"",	"",	null,	null),
                crt("L",	"010005300021",	"",	"",	null,	getNoInnReason),
                crt("M",	"010005300031",	"",	"",	null,	null),
                crt("N",	"010005300015",	"",	"",	null,	null),
                crt("N",	"010005300007",	"",	"",	null,	getTteTipName),
                crt("O",	"010005300032",	"",	"i",	null,	null),
                crt("P",	"010005300008",	"",	"",	null,	tte),
                crt("Q",	"010005300023",	"",	"",	null,	ttrAndProc),
                crt("R",	"010005300017",	"",	"",	null,	tte),
                crt("S",	"010005300019",	"",	"",	null,	null),
                crt("S",	"010005300018",	"",	"",	null,	getReasonNoBirth),
                crt("T",	"010005300016",	"",	"",	null,	null),
                crt("T",	"010005300009",	"",	"",	null,	setVidAddr),
                crt("U",	"010005300010",	"",	"",	null,	null),
                crt("V",	"010005300011",	"",	"",	null,	tteAddrProc),
                crt("W",	"010005300012",	"",	"",	null,	tteAddrProc),
                crt("X",	"010005300013",	"",	"",	null,	tte),
                crt("Y",	"010005300025",	"",	"i",	null,	null),
                crt("Y",	"010005300024",	"",	"",	null,	getConfirmCC),
                crt("AA",	"010008500001",	"",	"",	null,	null),
                crt("AB",	"010008500002",	"",	"",	null,	null),
                crt("AC",	"010008500003",	"",	"",	null,	null),
                crt("AD",	"010008500004",	"",	"",	null,	null),
                crt("AE",	"010008500005",	"",	"",	null,	null),
                crt("AF",	"010008500006",	"",	"",	null,	null)
            };
            return res;
        }

        IB2NDictionary dictRequestOffshoreResult;
        string separRequestOffshoreResult;
        /// <summary>
        /// Splits a '|' list, decodes each part through RequestOffshoreResult, and joins the
        /// results with the delimiter the document defines for the CPersonRequestOffshoreResult
        /// pattern. "1|2" becomes decoded1, delimiter, decoded2. The dictionary and delimiter are
        /// fetched once and cached.
        /// </summary>
        private string fromPattern(cellType ct)
        {
            var cval = extractValue(ct);
            if (string.IsNullOrEmpty(cval))
                return string.Empty;
            var arVal = splitAndTrim(cval, '|');
            if (null == dictRequestOffshoreResult)
            {
                dictRequestOffshoreResult = findDictionary("RequestOffshoreResult");
            }
            if (string.IsNullOrEmpty(separRequestOffshoreResult))
                separRequestOffshoreResult = docManager.GetB2NPatternDelimeter("CPersonRequestOffshoreResult");
            return string.Join(separRequestOffshoreResult, arVal.Select(s => getFromDict(dictRequestOffshoreResult, s, 1, 2)));
        }

        /// <summary>
        /// Left-pads a single character with a zero: "7" becomes "07". Empty and longer values pass
        /// through unchanged.
        /// </summary>
        private string twoSymb(cellType ct)
        {
            var cval = extractValue(ct);
            return (1 == cval.Length) ? $"0{cval}" : cval;
        }

        /// <summary>
        /// ENG to RU when transliteration is on; otherwise the input unchanged.
        /// </summary>
        private string transLatRus(string s) { return execTranslit ? _Lib2.Translit_ENG_RU(s) : s; }

        private string ttr(cellType ct)
        {
            string cval = extractValue(ct);
            return transLatRus(cval);
        }

        /// <summary>
        /// Trims each comma-separated part before transliterating, so "a , b" becomes "a,b".
        /// </summary>
        private string ttrAndProc(cellType ct)
        {
            string j = ','.ToString();
            var cval = extractValue(ct);
            var s = cval.Split(new char[] { ',' });
            var l = string.Join(j, s.Select(s1 => s1.Trim()));
            return transLatRus(l);
        }

        private string transRusLat(string s) { return execTranslit ? _Lib2.Translit_RU_ENG(s) : s; }

        private string tte(cellType ct)
        {
            string cval = extractValue(ct);
            return transRusLat(cval);
        }

        /// <summary>
        /// The same trimming as ttrAndProc, but transliterating RU to ENG.
        /// </summary>
        private string tteAddrProc(cellType ct)
        {
            string j = ','.ToString();
            var cval = extractValue(ct);
            var s = cval.Split(new char[] { ',' });
            var l = string.Join(j, s.Select(s1 => s1.Trim()));
            return transRusLat(l);
        }

        /// <summary>
        /// Decodes through ReasonNoBirth with valueByCode(cval, 3, 1).
        /// </summary>
        private string getReasonNoBirth(cellType ct)
        {
            string cval = extractValue(ct);
            string vid = docManager.getB2NDictionary("ReasonNoBirth")
                .valueByCode(cval, 3, 1);
            return vid;
        }

        private string getNoInnReason(cellType ct)
        {
            var cval = extractValue(ct);
            var reas = docManager.getB2NDictionary("ReasonNoINNFL")
                .valueByCode(cval, 3, 1);
            return reas;
        }

        private string setVidAddr(cellType ct) { return getFromDict(ct, "dict_vidaddress", 1, 2); }
        private string getConfirmCC(cellType ct) { return getFromDict(ct, "ConfirmCountryCode", 1, 2); }

        /// <summary>
        /// Transliterates the value before the dict_tipname_FL lookup, unlike getTipName, which
        /// looks up the raw value.
        /// </summary>
        private string getTteTipName(cellType ct)
        {
            string cval = tte(ct);
            return getFromDict(cval, "dict_tipname_FL", 1, 2);
        }

        private string getTipName(cellType ct) { return getFromDict(ct, "dict_tipname_FL", 1, 2); }
        private string getVidEntity(cellType ct) { return getFromDict(ct, "dict_vidkl", 1, 2); }
        private string setCountry(cellType ct) { return getFromDict(ct, "d02", 1, 2); }
        private string setNoTinReason(cellType ct) { return getFromDict(ct, "ReasonNoTinFL", 1, 2); }
    }
}
