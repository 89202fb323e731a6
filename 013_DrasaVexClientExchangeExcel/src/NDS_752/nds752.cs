/*
 * Imports one worksheet of an Excel workbook into a numbered big-data part of a report document.
 * execImport picks a concrete importer from the form number and template key, lets a dialog pick
 * the sheet, start cell and column splitters, and then runs execute. execute reads rows in a
 * streaming pass, turns each data cell into linear cell records, and cuts the records into blocks
 * of at most 2000 sheet rows. Each block is saved on a background task. A semaphore of one lets
 * only one save run at a time, and execute waits for the last save and rethrows any save error
 * before returning true. Multi-line cells are split on ';' into sub-rows, and the first sub-row
 * value becomes the caption of the main cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

using NLog;

using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Interface;
using DrasaVex.Core;

namespace DrasaVex.Client.Exchange.Excel.NDS_752
{
    /// <summary>
    /// Base for the per-form importers; subclasses supply the BookHelper that holds sheet
    /// descriptors, column splitters and header matching.
    /// </summary>
    public abstract class nds752 : BigDataPartImporter
    {
        /// <summary>
        /// Sheet rows read per saved block; empty rows count towards this limit too.
        /// </summary>
        private const int bigDataSectionMaxRowsCount = 2000;

        /// <summary>
        /// Created lazily through BH, so subclasses can finish their own setup before
        /// createBookHelper runs.
        /// </summary>
        private BookHelper _bh;
        public readonly char lineSplitter;
        private bool _cbl;
        private BookInfo currentBookInfo;
        /// <summary>
        /// Counts rows read since the last block was handed out; rowBlocks and saveBigDataPart
        /// reset it to zero.
        /// </summary>
        private int bigDataSectionRowCounter;
        /// <summary>
        /// Running total of finished save tasks, added as 1+2+…+k; it is compared with sumBlockNo
        /// to detect that every queued block has been saved.
        /// </summary>
        private int sumExecuted;
        /// <summary>
        /// Sum of the numbers of all blocks queued so far, 1+2+…+n.
        /// </summary>
        private int sumBlockNo;
        /// <summary>
        /// Created with a count of one, so a new save cannot start until the previous one has
        /// released it.
        /// </summary>
        private SemaphoreSlim _semaphore;
        private object objSumExecuted;
        /// <summary>
        /// Number of save tasks that have finished; execute resets it to zero.
        /// </summary>
        private int cntExecuted;
        private int _currentRowNo;
        /// <summary>
        /// Column of the last cell that filled proslInfos; -1 until such a cell is seen in the
        /// current row.
        /// </summary>
        protected int proslInfosColNo;
        /// <summary>
        /// Per-row list of sub-items. The i-th ';'-separated line of each of several cells goes
        /// into the i-th entry.
        /// </summary>
        protected IList<ProslInfo> proslInfos;
        /// <summary>
        /// Set by the save task that finishes last; execute waits on it.
        /// </summary>
        private AutoResetEvent _signalSaved = null;
        /// <summary>
        /// Holds an exception thrown by a background save, so that execute can rethrow it on the
        /// calling thread.
        /// </summary>
        private Exception _saveError;

        /// <summary>
        /// Maps a template key to the constructor of the concrete importer; ndsFactory moves keys 3
        /// and 4 of form 1054 to 13 and 14.
        /// </summary>
        private static readonly Dictionary<int, Func<SpreadsheetDocument, ExcelRepParams, nds752>> codePageBinds =
            new Dictionary<int, Func<SpreadsheetDocument, ExcelRepParams, nds752>>()
            {
                { 1, (doc, rp) => new nds752_8(doc, rp) },
                { 2, (doc, rp) => new nds752_81(doc, rp) },
                { 3, (doc, rp) => new nds752_9(doc, rp) },
                { 4, (doc, rp) => new nds752_91(doc, rp) },
                { 5, (doc, rp) => new nds752_10(doc, rp) },
                { 6, (doc, rp) => new nds752_11(doc, rp) },
                { 13, (doc, rp) => new nds1054_9(doc, rp) },
                { 14, (doc, rp) => new nds1054_91(doc, rp) }
            };

        /// <summary>
        /// Big-data part id to the code passed to saveBigDataPart through bigPartCode.
        /// </summary>
        private static readonly Dictionary<int, string> partsIdCode = new Dictionary<int, string>()
        {
            { 1, "8" }, { 2, "8.1" }, { 3, "9" }, { 4, "9.1" }, { 5, "10" }, { 6, "11" }, { 7, "12" }
        };

        protected abstract BookHelper createBookHelper();

        protected nds752(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
            // By default a load first clears the existing part data, and empty rows are skipped
            // instead of ending the read.
            clearBeforeLoad = true;
            toFirstEmptyRow = false;
            lineSplitter = ';';
            _semaphore = null;
        }

        protected BookHelper BH
        {
            get
            {
                if (null == _bh)
                    _bh = createBookHelper();
                return _bh;
            }
        }

        /// <summary>
        /// Returns null if the template cannot be opened or the dialog is cancelled. Otherwise it
        /// returns the result of execute, and saveImport runs only when that result is true.
        /// int.Parse throws on a key or form number that is not numeric.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool? result = null;
            FileStream fs;
            SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fs);
            if (xlDoc != null && fs != null && fs.CanRead)
            {
                int keyTemplate = int.Parse(Rp.activePart.KeyTemplate);
                int formNo = int.Parse(Rp.docFormNum);
                try
                {
                    nds752 importer = ndsFactory(formNo, keyTemplate)(xlDoc, Rp);
                    DialogSetting ds = new DialogSetting()
                    {
                        xlFileName = Rp.fileNames.First(),
                        OwnerForm = Rp.mainMenuForm,
                        activeKey = Rp.activeKey,
                        colSeparators = importer.ColumnSeparators,
                        isPartEmpty = s => false,
                        clearPart = true
                    };
                    // Fills ds.descXlBooks with one descriptor per sheet before the dialog is
                    // shown, so the user sees the detected start cells.
                    importer.assignDialogSetting(ds);
                    if (importDialog(ds))
                    {
                        // Applies the chosen sheet, splitters and clear flag; this must run before
                        // execute, which reads them.
                        importer.getFromDialogSetting(ds);
                        result = importer.execute();
                        if (result.HasValue && result.Value)
                            importer.saveImport();
                    }
                }
                finally
                {
                    // Runs even when the importer throws, so the file handle and the package are
                    // always released.
                    fs.Dispose();
                    xlDoc.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Example: form 1054 with key 3 becomes key 13 and creates nds1054_9, while form 752 with
        /// key 3 creates nds752_9. A key missing from codePageBinds makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private static Func<SpreadsheetDocument, ExcelRepParams, nds752> ndsFactory(int formNo, int keyTemplate)
        {
            if (1054 == formNo)
            {
                if (3 == keyTemplate || 4 == keyTemplate)
                    keyTemplate = 10 + keyTemplate;
            }
            return codePageBinds[keyTemplate];
        }

        protected override string bigPartCode
        {
            get { return partsIdCode[bigPartID]; }
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return bookInfos().Select(i => i.descriptor).ToArray();
        }

        public virtual IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                // Only the splitters of the first book info are offered, under the single key
                // "00000".
                IList<ColumnVSeparatorDesc> separators = bookInfos().Select(i => i.DSplitters).First();
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>() { { "00000", separators } };
            }
        }

        protected virtual IList<BookInfo> bookInfos()
        {
            return BH.bookInfos;
        }

        protected void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            BH.recreateBookInfos(shD, separs);
        }

        /// <summary>
        /// The start row, sheet name and last row all come from the first sheet descriptor, which
        /// is the sheet the user chose.
        /// </summary>
        public int firstRowNo
        {
            get { return sheetDescriptors.First().startRowNo; }
        }

        public string firstSheetName
        {
            get { return sheetDescriptors.First().Name; }
        }

        public int lastRowNo
        {
            get { return sheetDescriptors.First().lastRowNo; }
        }

        public bool toFirstEmptyRow { get; set; }

        public bool clearBeforeLoad
        {
            get { return _cbl; }
            set { _cbl = value; }
        }

        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The order matters: descriptors are reset, the book infos are rebuilt from the dialog's
        /// sheets and the first entry's splitters, and only then are the column descriptors
        /// corrected for the chosen start cell.
        /// </summary>
        public override void getFromDialogSetting(DialogSetting ds)
        {
            resetSheetDescriptors();
            clearBeforeLoad = ds.clearPart;
            recreateBookInfos(ds.descXlBooks, ds.colSeparators.First().Value);
            correctPart(ds.descXlBooks.First());
        }

        /// <summary>
        /// If header matching found a column map for this sheet and the map's first column equals
        /// the chosen start column, each column is remapped through that map and any result equal
        /// to the default value is dropped. Otherwise every column moves right by the start
        /// column's distance from 'A'. For example, start 'C' gives a shift of 2, and start 'A'
        /// leaves the part unchanged.
        /// </summary>
        protected void correctPart(sheetDescriptor descr)
        {
            if (BH.DynamicMatch.ContainsKey(descr.Name)
                && descr.startColumn.ToString() == BH.DynamicMatch[descr.Name].First().Value)
            {
                IReadOnlyDictionary<string, string> map = BH.DynamicMatch[descr.Name];
                assignPart(initColDescriptors()
                    .Select(s => BookHelper.shiftColRefDBType(map, s))
                    .Where(w => !default(ColRefDBType).Equals(w))
                    .ToArray());
            }
            else
            {
                uint columnShift = (uint)(descr.startColumn > 'A' ? descr.startColumn - 'A' : 0);
                if (columnShift != 0)
                    assignPart(initColDescriptors()
                        .Select(s => BookHelper.shiftColRefDBType(columnShift, s))
                        .ToArray());
            }
        }

        /// <summary>
        /// Returns false without clearing anything when the chosen sheet does not exist. A save
        /// error is rethrown with its original stack trace.
        /// </summary>
        public override bool execute()
        {
            cleanTimeSpan();
            createSync();
            Sheet sheet = xlSheets.OfType<Sheet>().FirstOrDefault(sh => firstSheetName == (string)sh.Name);
            if (null == sheet)
                return false;

            bool result = false;
            // A lazy SAX enumeration, so rows are read only while rowBlocks pulls them.
            IEnumerable<Row> rows = extractRowsSAX(sheet, firstRowNo);
            if (clearBeforeLoad)
                ClearBigDataParts();
            DateTime start = DateTime.Now;
            cntExecuted = 0;
            int blockNo = 0;
            try
            {
                currentBookInfo = bookInfos().First();
                resetCurrentRowNo();
                // Each block is queued for saving as soon as it is produced, so parsing of the
                // next block overlaps with saving of the previous one.
                foreach (List<B2BGLinearStruct> block in rowBlocks(rows))
                {
                    if (block.Any())
                        taskSaveBigData(++blockNo, block);
                    ProgressInc();
                }
                clearSharedStringCache();
                // Taking and returning the semaphore waits for the last running save; the event
                // then waits until the finished count matches the queued count.
                if (sumBlockNo > 0)
                {
                    _semaphore.Wait();
                    _semaphore.Release();
                    _signalSaved.WaitOne();
                }
                if (null != _saveError)
                    ExceptionDispatchInfo.Capture(_saveError).Throw();
                result = true;
            }
            finally
            {
                progressAdvance(100);
            }
            tsRead = DateTime.Now - start;
            assignErrorMessages();
            return result;
        }

        /// <summary>
        /// Stops after the row limit, or at the first empty row when toFirstEmptyRow is set.
        /// Example: with firstRowNo 5 and lastRowNo 10, currentRowNo may reach 6, so six data rows
        /// are read. Because currentRowNo grows only on non-empty rows, the limit counts data rows.
        /// </summary>
        private IEnumerable<List<B2BGLinearStruct>> rowBlocks(IEnumerable<Row> rows)
        {
            foreach (Row row in rows)
            {
                DateTime rowStart = DateTime.Now;
                if (lastRowNo > 0 && currentRowNo > lastRowNo - firstRowNo + 1)
                    break;

                IList<Cell> cells = row.OfType<Cell>().Where(TemplateImporter.cellHasValue).ToList();
                if (toFirstEmptyRow && !cells.Any())
                    break;

                if (cells.Any())
                {
                    // beforeNewRow must reset proslInfos before the cells run, and afterNewRow
                    // writes the collected sub-items after them.
                    beforeNewRow();
                    execNdsRow(cells);
                    afterNewRow();
                    incCurrentRowNo();
                    tsParse = tsParse + (DateTime.Now - rowStart);
                }

                // The accumulated records are handed out and bigData is replaced, so the block
                // list is not shared with the parser while a task saves it.
                if (++bigDataSectionRowCounter >= bigDataSectionMaxRowsCount)
                {
                    List<B2BGLinearStruct> block = bigData;
                    bigData = new List<B2BGLinearStruct>();
                    bigDataSectionRowCounter = 0;
                    yield return block;
                }
            }

            // Whatever is left after the last full block becomes the final block.
            List<B2BGLinearStruct> rest = bigData;
            if (rest.Any())
                yield return rest;
        }

        /// <summary>
        /// Example: 125 seconds gives "02 мин. 05 сек."; a zero span gives an empty string, and a
        /// whole number of minutes gives no seconds part.
        /// </summary>
        private string HMS(TimeSpan span)
        {
            string result = string.Empty;
            if (TimeSpan.Zero != span)
            {
                string seconds = span.Seconds > 0 ? span.Seconds.ToString("00") + " сек." : string.Empty;
                int totalMinutes = (int)Math.Truncate(span.TotalMinutes);
                string minutes = totalMinutes > 0 ? totalMinutes.ToString("00") + " мин. " : string.Empty;
                result = minutes + seconds;
            }
            return result;
        }

        /// <summary>
        /// Saves the current records synchronously and starts a new empty block.
        /// </summary>
        protected void saveBigDataPart()
        {
            saveBigData();
            bigDataSectionRowCounter = 0;
            bigData = new List<B2BGLinearStruct>();
        }

        /// <summary>
        /// Resets all block and save tracking before each execute run.
        /// </summary>
        private void createSync()
        {
            objSumExecuted = new object();
            sumBlockNo = 0;
            sumExecuted = 0;
            _saveError = null;
            _signalSaved = new AutoResetEvent(false);
            _semaphore = B2LocalContext.IsPgSql ? new SemaphoreSlim(1, 1) : new SemaphoreSlim(1, 1);
        }

        private void signalSetAndClear()
        {
            _signalSaved.Set();
            _signalSaved.Dispose();
            _signalSaved = null;
            objSumExecuted = null;
        }

        /// <summary>
        /// Example: after blocks 1, 2 and 3 sumBlockNo is 6, and sumExecuted also reaches 6 (1+2+3)
        /// only when the third task has finished. The Wait here blocks the reader until the
        /// previous save has released the semaphore.
        /// </summary>
        private void taskSaveBigData(int blocNo, List<B2BGLinearStruct> bigDataLst)
        {
            if (!bigDataLst.Any())
                return;
            sumBlockNo += blocNo;
            _semaphore.Wait();
            Task.Run(() =>
            {
                try
                {
                    docManager.saveBigDataPart(bigPartCode, bigDataLst);
                    // The block is cleared only after a successful save; on failure the records
                    // stay and the error is stored.
                    bigDataLst.Clear();
                }
                catch (Exception ex)
                {
                    _saveError = ex;
                }
                finally
                {
                    // The counters are changed under a lock because they are updated from the
                    // background task.
                    lock (objSumExecuted)
                    {
                        sumExecuted += ++cntExecuted;
                    }
                    _semaphore.Release();
                    if (sumExecuted == sumBlockNo)
                        _signalSaved.Set();
                }
            });
        }

        /// <summary>
        /// One-based data row number inside the imported section; every record of a sheet row uses
        /// it.
        /// </summary>
        protected int currentRowNo
        {
            get { return _currentRowNo; }
        }

        protected void setCurrentRowNo(int neValue)
        {
            _currentRowNo = neValue;
        }

        protected void resetCurrentRowNo()
        {
            setCurrentRowNo(1);
        }

        private void incCurrentRowNo()
        {
            setCurrentRowNo(1 + currentRowNo);
        }

        /// <summary>
        /// Pairs the row's cells with the part's column descriptors and processes each pair.
        /// </summary>
        private void execNdsRow(IList<Cell> row)
        {
            IList<cellType> cells = getJunction(row, Part).ToList();
            foreach (cellType ct in cells)
                excecBigCT(ct);
        }

        /// <summary>
        /// A custom action takes over the whole cell. Otherwise func, or the plain extracted value,
        /// is stored in the first target column.
        /// </summary>
        private void excecBigCT(cellType ct)
        {
            if (null != ct.p.action)
            {
                ct.p.action(ct);
            }
            else
            {
                if (null != ct.p.func)
                    setBigDBCellValue(ct.p.func(ct), currentRowNo, ct.p.cols.First());
                else
                {
                    string value = extractValue(ct);
                    setBigDBCellValue(value, currentRowNo, ct.p.cols.First());
                }
            }
        }

        /// <summary>
        /// Returns the record it added, so callers can replace its value later with a caption.
        /// </summary>
        protected B2BGLinearStruct setBigDBCellValue(string value, int rowNo, int colNo, int subRowNo = 0, int subColNo = 0)
        {
            B2BGLinearStruct bgs = newLinearStruct(value, colNo, rowNo, subRowNo, subColNo);
            addBigData(bgs);
            return bgs;
        }

        /// <summary>
        /// The last part goes to [1] and all earlier parts, rejoined with the splitter, go to [0].
        /// For example, "a;b;c" gives ["a;b", "c"], "a;b" gives ["a", "b"], and "a" or "" gives the
        /// trimmed first part and an empty second.
        /// </summary>
        protected string[] extractTwo(string S, char splitter)
        {
            string[] result = new string[] { string.Empty, string.Empty };
            string[] parts = S.Split(splitter);
            int count = parts.Count();
            string last = count > 1 ? parts.Last() : string.Empty;
            result[1] = last.Trim();
            result[0] = (1 == count || 2 == count)
                ? parts.First().Trim()
                : string.Join(splitter.ToString(), parts.Take(count - 1).Select(s => s.Trim()));
            return result;
        }

        /// <summary>
        /// An inner join on the Excel column, so columns missing from either dictionary are
        /// dropped; the result is ordered by column reference.
        /// </summary>
        protected IList<ColumnVSeparatorDesc> getLstColSeparatorDesc(Dictionary<string, string> colsDict, Dictionary<string, char> splitters)
        {
            return colsDict.Select(s => new { col = s.Key, name = s.Value })
                .Join(splitters.Select(s => new { col = s.Key, spl = s.Value }),
                    cs => cs.col,
                    s => s.col,
                    (cs, s) => new ColumnVSeparatorDesc() { ColumnXL = cs.col, ColumnName = cs.name, Separator = s.spl })
                .OrderBy(csd => csd.ColumnXL)
                .ToList();
        }

        /// <summary>
        /// For each sheet it records the detected start column letter and row, and uses 'A' when no
        /// column can be read.
        /// </summary>
        public override void assignDialogSetting(DialogSetting ds)
        {
            var splash = xlRp.splash;
            if (null != splash)
                splash.Run("Подождите", "Идет подготовка к загрузке");
            IList<sheetDescriptor> descriptors = new List<sheetDescriptor>();
            foreach (Sheet sh in xlSheets.Elements<Sheet>())
            {
                string name = sh.Name;
                string startRef = getStartCellRef(sh);
                int rowNo = ExcelUtils.rowNumberOrZero(startRef);
                string colRef = ExcelUtils.columnReference(startRef);
                descriptors.Add(new sheetDescriptor(name, colRef.Any() ? colRef.First() : 'A', rowNo, 0, null));
            }
            ds.descXlBooks = descriptors;
            if (null != splash)
                splash.Stop();
        }

        /// <summary>
        /// Scans from row 1 for a header row that BH recognises, up to BH.naxSearchTryCount rows.
        /// On a match, the data start is the first mapped column plus the next row; for example, a
        /// header in row 4 mapped to column B gives "B5". With no match it returns column A of
        /// BH.defaultFirstDataRowNo.
        /// </summary>
        private string getStartCellRef(Sheet sh)
        {
            bool found = false;
            int tryCount = 0;
            string result = string.Empty;
            string sheetName = sh.Name;
            IEnumerable<Row> rows = extractRowsSAX(sh, 1);
            foreach (Row row in rows)
            {
                tryCount++;
                Dictionary<string, string> values = row.OfType<Cell>()
                    .ToDictionary(c => c.CellReference.Value, c => cellStringValue(c))
                    .Where(d => !string.IsNullOrEmpty(d.Value))
                    .ToDictionary(p => p.Key, p => p.Value);
                found = values.Any() && BH.firstRowFound2(values);
                if (found)
                {
                    BH.createDynamicMatch(sheetName, values);
                    result = BH.DynamicMatch[sheetName].First().Value
                        + (1 + ExcelUtils.rowNumberOrZero(values.First().Key));
                    break;
                }
                if (tryCount >= BH.naxSearchTryCount)
                    break;
            }
            if (!found)
                result = "A" + BH.defaultFirstDataRowNo;
            return result;
        }

        /// <summary>
        /// Looks up the start row by sheet name after normalising both names; otherwise it uses the
        /// first descriptor, or 1 when there are none.
        /// </summary>
        private int getStartRowNo(Sheet sh)
        {
            int index = Helpers.FindIndex<sheetDescriptor>(sheetDescriptors,
                d => TemplateImporter.strNormalize(d.Name) == TemplateImporter.strNormalize((string)sh.Name));
            if (index > -1)
                return sheetDescriptors[index].startRowNo;
            return sheetDescriptors.Any() ? sheetDescriptors.First().startRowNo : 1;
        }

        protected char getSplitter(string colRef, char defValue = ' ')
        {
            return BH.getSplitter(currentBookInfo, colRef, defValue);
        }

        /// <summary>
        /// Example: ["A", "B", "C"] gives "A,...(3)", and a single item is returned as it is.
        /// </summary>
        protected string lstToCaptionString(IList<string> lst)
        {
            return lst.Count > 1 ? string.Format("{0},...({1})", lst.First(), lst.Count) : lst.First();
        }

        /// <summary>
        /// A null or empty value gives no lines instead of one empty line.
        /// </summary>
        protected string[] splitLines(string value)
        {
            return string.IsNullOrEmpty(value) ? Enumerable.Empty<string>().ToArray() : value.Split(lineSplitter);
        }

        /// <summary>
        /// kvt replaces the main cell with the caption, while kvo keeps the full original text
        /// there.
        /// </summary>
        protected void kvt(cellType ct)
        {
            multyOne(ct, true, null);
        }

        protected void kvo(cellType ct)
        {
            multyOne(ct, false, null);
        }

        protected void numDat(cellType ct)
        {
            twoInLine(ct);
        }

        protected void innKpp(cellType ct)
        {
            twoInLine(ct);
        }

        /// <summary>
        /// Each ';'-separated line is converted from an Excel date to dd.MM.yyyy before it is
        /// stored.
        /// </summary>
        protected void multDate(cellType ct)
        {
            multyOne(ct, true, S => ExcelUtils.xlDateToStr(S, "dd.MM.yyyy"));
        }

        protected void multInnKpp(cellType ct)
        {
            multITwo(ct);
        }

        protected void multNumDat(cellType ct)
        {
            multITwo(ct);
        }

        protected void ipRegNo(cellType ct)
        {
            assignProslInfoField(ct, (pi, s) => pi.regNo = s);
        }

        protected void ipCode(cellType ct)
        {
            assignProslInfoField(ct, (pi, s) => pi.code = s);
        }

        protected void ipQuant(cellType ct)
        {
            assignProslInfoField(ct, (pi, s) => pi.quant = s);
        }

        protected void ipCost(cellType ct)
        {
            assignProslInfoField(ct, (pi, s) => pi.cost = ExcelUtils.ExcelDecimal8(s));
        }

        #region Приватные методы
        /// <summary>
        /// Called before each data row's cells are processed.
        /// </summary>
        protected virtual void beforeNewRow()
        {
            proslInfosColNo = -1;
            proslInfos = new List<ProslInfo>();
        }

        protected virtual void afterNewRow()
        {
            saveProsInfos();
        }

        /// <summary>
        /// Splits the cell on ';' and puts the i-th trimmed line into the i-th ProslInfo, adding
        /// entries as needed. Cells with fewer lines leave the fields of later entries untouched.
        /// </summary>
        private void assignProslInfoField(DrasaVex.Client.Exchange.Excel.Common.cellType ct, Action<ProslInfo, string> acc)
        {
            string S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            string[] A0 = S.Split(lineSplitter);
            var A = A0.Select(s => s.Trim()).ToArray();

            while (proslInfos.Count < A.Length) proslInfos.Add(new ProslInfo());

            for (int i = 0; i < A.Length; ++i)
            {
                ProslInfo cpi = proslInfos[i];
                acc(cpi, A[i]);
            }
            proslInfosColNo = ct.p.cols[0];
        }

        /// <summary>
        /// Writes a main record in proslInfosColNo and, for item i, sub-row i+1 with sub-columns 1
        /// to 4 for register number, code, quantity and cost; empty fields are skipped. The main
        /// record's value then becomes the caption of the register numbers.
        /// </summary>
        protected void saveProsInfos()
        {
            if (!(proslInfos.Any()))
                return;


            DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct bgs = setBigDBCellValue(string.Empty, currentRowNo, proslInfosColNo, 0, 0);

            IList<string> regNos = new List<string>();

            for (int i = 0; i < proslInfos.Count; ++i)
            {
                ProslInfo cpi = proslInfos[i];
                regNos.Add(cpi.regNo);

                //регистрационный номер
                if (!string.IsNullOrEmpty(regNos.Last()))
                    setBigDBCellValue(regNos.Last(), currentRowNo, proslInfosColNo, i + 1, 1);

                //код вида товара
                if (!string.IsNullOrEmpty(cpi.code))
                    setBigDBCellValue(cpi.code, currentRowNo, proslInfosColNo, i + 1, 2);

                //ставка в цифровом выражении
                if (!string.IsNullOrEmpty(cpi.quant))
                    setBigDBCellValue(cpi.quant, currentRowNo, proslInfosColNo, i + 1, 3);

                //ставка в денежном выражении
                if (!string.IsNullOrEmpty(cpi.cost))
                    setBigDBCellValue(cpi.cost, currentRowNo, proslInfosColNo, i + 1, 4);
            }
            bgs.cellValue = lstToCaptionString(regNos);
        }

        /// <summary>
        /// Splits one value into two with the column's splitter, which defaults to a space. For
        /// example, "123 456" gives "123" in the first column and "456" in the second; empty halves
        /// are not stored.
        /// </summary>
        protected void twoInLine(cellType ct)
        {
            string S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            var tw = extractTwo(S, getSplitter(ct.p.colRef));
            if (!string.IsNullOrEmpty(tw[0]))
            {
                setBigDBCellValue(tw[0], currentRowNo, ct.p.cols[0]);
            }
            if (!string.IsNullOrEmpty(tw[1]))
            {
                setBigDBCellValue(tw[1], currentRowNo, ct.p.cols[1]);
            }
        }

        /// <summary>
        /// Stores the full text in the main record (sub-row 0), then each ';' line, after optional
        /// conversion, as sub-rows 1..n in sub-column 1.
        /// </summary>
        protected void multyOne(cellType ct, bool updateCaption = true, Func<string, string> handleStr = null)
        {
            string S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            B2BGLinearStruct bgs = setBigDBCellValue(S, currentRowNo, ct.p.cols[0]);
            int i = 1;
            IList<string> Ss = new List<string>();
            string[] A = splitLines(S);
            foreach (string V in A)
            {
                Ss.Add(handleStr == null ? V : handleStr(V));
                setBigDBCellValue(Ss.Last(), currentRowNo, ct.p.cols[0], i++, 1);
            }
            if (updateCaption)
                bgs.cellValue = lstToCaptionString(Ss);
        }

        /// <summary>
        /// Each ';' line is split in two. First halves go to sub-column 1 of the first column and
        /// second halves to sub-column 2 of the second column, or of the same column when the
        /// descriptor has only one. The main records start empty and then receive the captions.
        /// </summary>
        protected void multITwo(cellType ct)
        {
            string S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            int c1 = ct.p.cols[0];
            bool isTwo = (ct.p.cols.Count() > 1);
            int c2 = isTwo ? ct.p.cols[1] : c1;
            
            B2BGLinearStruct bgs1 = setBigDBCellValue(string.Empty, currentRowNo, c1);
            B2BGLinearStruct bgs2 = isTwo ? setBigDBCellValue(string.Empty, currentRowNo, c2) : null;
            IList<string> Ss1 = new List<string>(5);
            IList<string> Ss2 = new List<string>(5);
            int i = 1;
            string[] A = splitLines(S);
            foreach (string V in A)            
            {
                string[] Vs = extractTwo(V, getSplitter(ct.p.colRef));
                Ss1.Add(Vs[0]);
                setBigDBCellValue(Vs[0], currentRowNo, c1, i, 1);
                Ss2.Add(Vs[1]);
                setBigDBCellValue(Vs[1], currentRowNo, c2, i, 2);
                i++;
            }
            bgs1.cellValue = lstToCaptionString(Ss1);
            if (bgs2 != null) bgs2.cellValue = lstToCaptionString(Ss2);
        }

        /// <summary>
        /// Keeps only the last trimmed part after splitting; for example, "Name, 643" with splitter
        /// ',' stores "643".
        /// </summary>
        protected void moneyNameCode(cellType ct)
        {
            string S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            string[] Parts = S.Split(getSplitter(ct.p.colRef));
            string[] PartsT = Parts.Select(s => s.Trim()).ToArray();
            string PartStr = PartsT.Last();
            setBigDBCellValue(PartStr, currentRowNo, ct.p.cols[0]);
        }
        #endregion

        /// <summary>
        /// One sub-item of a row, filled field by field from separate cells that share a line
        /// index.
        /// </summary>
        protected class ProslInfo
        {
            public string regNo;
            public string code;
            public string quant;
            public string cost;
        }
    }
}
