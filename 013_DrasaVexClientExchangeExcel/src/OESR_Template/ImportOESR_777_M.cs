/*
 * Imports a CRS Excel workbook in three phases that run one after another: controlling persons,
 * then legal-entity accounts, then individual accounts, optionally after clearing stored data. The
 * two account phases read worksheet rows lazily in batches and parse each batch into a fresh
 * cell-value dictionary. Each filled dictionary goes to a background save, and a semaphore caps
 * how many saves run at once. Completion is tracked by summing block numbers: the producer totals
 * the numbers it issued, and each save adds its own under a lock. When the totals match, an
 * auto-reset event releases the waiting producer; because the phases never overlap, one counter
 * serves both.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Core;
using DrasaVex.Domain;
using DocumentFormat.OpenXml.Spreadsheet;
#endregion

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    public partial class ImportOESR_777_M : ImportOESR_777
    {
        /// <summary>
        /// Batch size used when xlRp.rowCount is zero or negative.
        /// </summary>
        const int maxRows = 100;
        
        /// <summary>
        /// Each event is created at the start of its phase and set by the save that completes the
        /// phase's block sum; the phase then disposes and nulls it.
        /// </summary>
        private System.Threading.AutoResetEvent signalSaved_YurL = null;
        /// <summary>
        /// Nonzero only while the legal-entity phase waits; it holds the target sum that execSave
        /// compares against.
        /// </summary>
        private long ylSumBlockNo = 0;

        private System.Threading.AutoResetEvent signalSaved_FizL = null;
        private long flSumBlockNo = 0;

        /// <summary>
        /// One slot under PostgreSQL, six otherwise. Wait blocks the parsing loop while every slot
        /// is busy, which also bounds how many filled dictionaries are held at once.
        /// </summary>
        private SemaphoreSlim _semaphore;

        /// <summary>
        /// Guards sumExecuted and both target sums, so publishing a target and counting finished
        /// saves cannot interleave.
        /// </summary>
        private readonly object _saveSync = new object();

        /// <summary>
        /// Hands one block's number and dictionary to a save, which clears the dictionary when
        /// done.
        /// </summary>
        private struct BlocNoCellVals
        {
            public int BlockNo;
            public Dictionary<string, string> CellVals;
        }

        private string dbgSaveMessage;
        /// <summary>
        /// Sum of block numbers whose saves have finished in the current phase; reset at phase
        /// start and whenever a target is reached.
        /// </summary>
        private long sumExecuted = 0;
        public ImportOESR_777_M(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc) : base(xlDoc){}
        public ImportOESR_777_M(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        public override bool execute() {
            _semaphore = B2LocalContext.IsPgSql ? new SemaphoreSlim( 1,  1) : new SemaphoreSlim(6, 6);
            executeM();
            return true;
        }
        /// <summary>
        /// Запуск обработки
        /// </summary>
        public void executeM() {
            splashController = progressController as SplashController;

            flSumBlockNo = 0;
            ylSumBlockNo = 0;

            // Only on request are the stored parts wiped and the sections from
            // writeОбщиеПараметрыОтчета and writeСведенияОбОтправителе rewritten, with that result
            // saved before any account rows are parsed.
            if (xlRp.clearData)
            {
                progressText(" Очистка данных... ");
                var startOp = DateTime.Now;
                clearParts(1);
                showOpTime(startOp);

                docManager.ClearParts(60, 70);

                writeОбщиеПараметрыОтчета();
                writeСведенияОбОтправителе();

                docManager.saveImport();
            }

            /// КиУ
            progressText("Контролирующие лица - загрузка");
            var startCitrl = DateTime.Now;
            // Each phase runs on a pool thread and is waited on, so the phases never overlap; the
            // account phases depend on this because they share sumExecuted and the cellValues
            // field.
            Task.Run(() => loadControlPersons_M()).Wait();
            progressText("Контролирующие лица загружены ");
            showOpTime(startCitrl);

            /// ЮЛ
            progressText(" Импорт Юридических лиц   ");
            var startTimeYurL = DateTime.Now;
            Task.Run(() => writeAccYLS_M()).Wait();
            showOpTime(startTimeYurL);

            System.GC.Collect();

            /// ФЛ
            progressText(" Импорт Физлиц  ");
            var startTimeFizL = DateTime.Now;
            Task.Run(() => writeAccFLS_M()).Wait();
            showOpTime(startTimeFizL);
        }

        private void showOpTime(DateTime startDateTime, String opName = "")
        {
            var end = DateTime.Now;
        }

        private System.Threading.AutoResetEvent newAutoResetEvent()
        {
            return new System.Threading.AutoResetEvent(false);
        }

        /// <summary>
        /// Takes the field by reference, so the field itself ends up null after disposal.
        /// </summary>
        private void eventSetAndClear(ref System.Threading.AutoResetEvent evt)
        {
            evt.Set();
            evt.Dispose();
            evt = null;
        }

        /// <summary>
        /// Lazy batching iterator: worksheet rows are read only as the consuming foreach asks for
        /// the next batch.
        /// </summary>
        private IEnumerable<IList<IList<cellType>>> accFLS_100
        {
            get
            {
                /// Если 0  то 100
                int CntMax = xlRp.rowCount > 0 ? xlRp.rowCount : maxRows;

                IList<IList<cellType>> rows100 = new List<IList<cellType>>();

                int cnt = 0;
                foreach (var row in B2Sheet.SheetRows(WBook, worksheetPart))
                {
                    var i1 = xlRp.imRowNo;
                    // Rows above imRowNo are skipped, as are rows in which no cell carries a
                    // value.
                    if (row.RowIndex < i1) continue;   // пропускаем 3 внутренних строк в шаблоне 
                    // выбираем только строки, в которых есть любое значение
                    if (!row.Descendants<Cell>().Where(c =>
                        null != c.CellValue

                        ).Any()) continue;

                    IList<Cell> cells = B2Sheet.RowCells(WBook, row);

                    // Only the first data row, the one at imRowNo, asks crsTypedCells for all
                    // columns.
                    bool needAllCols = row.RowIndex == xlRp.imRowNo;
                    IList<cellType> crsCells = crsTypedCells(cells, needAllCols);

                    // The counter is compared before it is incremented, so a batch is emitted on
                    // its CntMax-th row. With CntMax 100 and 250 data rows, the batches hold 100,
                    // 100 and 50 rows, and the last one comes from the check after the loop.
                    rows100.Add(crsCells);
                    // пакет 100 записей 
                    if (cnt++ == CntMax - 1)
                    {
                        yield return rows100;
                        rows100 = new List<IList<cellType>>();
                        cnt = 0;
                    }
                }

                if (0 < cnt)
                {
                    yield return rows100;
                }
            }
        }

        /// <summary>
        /// The semaphore wait blocks the parsing thread, and the save then runs on another task;
        /// this method returns without waiting for that save to finish.
        /// </summary>
        private void crsSaveCellValues(int blocNo, Dictionary<string, string> _cellValues)
        {
            _semaphore.Wait();
            Task.Run(() =>
            {
                try
                {
                    execSave(new BlocNoCellVals()
                    {
                        BlockNo = blocNo,
                        CellVals = _cellValues
                    });
                }
                finally
                {
                    // Release is in a finally block, so the slot is freed even if execSave throws.
                    _semaphore.Release();
                }
            });
        }

        /// <summary>
        /// На вход получаем список строк, каждая строка представлены списком ячеек.
        /// </summary>
        /// <param name="rows100"> список строк </param>
        private void writeAccFizL100(IList<IList<cellType>> rows100)
        {
            foreach (IList<cellType> row in rows100)
            {
                writeAccFizL1(row);
            }
        }

        /// <summary>
        ///  На вход получаем список ячеек строки.
        /// </summary>
        /// <param name="cells"> список ячеек </param>
        private void writeAccFizL1(IList<cellType> cells)
        {
            try
            {
                // Rows with an empty key template are ignored; otherwise a new page is opened and
                // every cell after the first is written to it.
                var template = getKeyTemplate(cells);

                if (!String.IsNullOrEmpty(template))
                {
                    beforeNewPage();
                    createNewPage(template);

                    foreach (var cell in cells.Skip(1))
                    {   /// skip Row-No
                        WriteData(cell, idxPage, 0);
                    }

                    afterRowParced();
                }
            }
            catch (Exception)
            {
                // A failure in one row is logged and the batch continues with the next row.
                logError();
            }
        }

        private IEnumerable<IList<IList<cellType>>> accYLS_100
        {
            get
            {
                int CntMax = xlRp.rowCount > 0 ? xlRp.rowCount : maxRows;

                IList<IList<cellType>> rows100 = new List<IList<cellType>>();

                int cnt = 0;

                foreach (var row in B2Sheet.SheetRows(WBook, worksheetPart))
                {
                    var i1 = xlRp.imRowNo;
                    if (row.RowIndex < i1) continue;  // начало значимых данных

                    if (!row.Descendants<Cell>().Where(c =>
                        null != c.CellValue

                        ).Any()) continue;

                    IList<Cell> cells = B2Sheet.RowCells(WBook, row);

                    bool needAllCols = row.RowIndex == xlRp.imRowNo;
                    IList<cellType> crsCells = crsTypedCells(cells, needAllCols);

                    rows100.Add(crsCells);
                    // пакет 100 записей 
                    if (cnt++ == CntMax - 1)
                    {
                        yield return rows100;
                        rows100 = new List<IList<cellType>>();
                        cnt = 0;
                    }
                }

                if (0 < cnt)
                {
                    yield return rows100;
                }
            }
        }

        private void loadControlPersons_M()
        {
            // Загрузка - ctrlEntities
            partCP = CP_Part();

            // A fresh dictionary per call, filled by appendCtrlEntity2 for each entity in
            // ctrlEntities.
            ControlPersonStrings = new Dictionary<int, IList<Dictionary<Byte, string>[]>>();
            foreach (var ctrlEntity in ctrlEntities)
            {
                appendCtrlEntity2(ctrlEntity);
            }
        }

        private void writeAccFLS_M() {
            splashController = progressController as SplashController;
            dbgSaveMessage = "Импорт ФЛ";

            sumExecuted = 0;

            int cntBlock = 0;
            // Block numbers 1 to n are summed, giving n(n+1)/2. Three blocks give 6, which
            // execSave must reach by adding each finished block's number.
            long sumBlockNo = 0;       // общий - для контроля окончания

            // set Part
            partAccFizL = setAccFizL_Part();
            isEntity = false;

            signalSaved_FizL = newAutoResetEvent();
            foreach (IList<IList<cellType>> rows100 in accFLS_100) {
                // A new dictionary per batch is required because the previous one now belongs to a
                // background save that clears it; parsing into it would lose or mix values.
                createNewDictionaryCellValues();
                writeAccFizL100(rows100);

                cntBlock++;
                sumBlockNo += cntBlock;
                crsSaveCellValues(cntBlock, cellValues);
            }

            splashController = null;

            bool waitSaves;
            // If every save finished before this point, sumExecuted already equals sumBlockNo and
            // no save will signal, so no target is published. Publishing inside the lock
            // guarantees that a save still running will see the target.
            lock (_saveSync) {
                waitSaves = sumBlockNo > 0 && sumExecuted != sumBlockNo;
                if (waitSaves) flSumBlockNo = sumBlockNo;
            }

            // The target is only published while saves are outstanding, so the last of them
            // sets the event and WaitOne returns.
            if (waitSaves) {
                signalSaved_FizL.WaitOne();
                eventSetAndClear(ref signalSaved_FizL);
            } else {
                // When no save is outstanding, none will signal, so the event is closed here
                // instead of being waited on.
                eventSetAndClear(ref signalSaved_FizL);
            }
        }

        private void writeAccYLS_M()
        {
            sumExecuted = 0;

            int cntBlock = 0;
            long sumBlockNo = 0;       // общий - для контроля окончания

            splashController = progressController as SplashController;
            dbgSaveMessage = "Импорт ЮЛ";

            isEntity = true;
            // Starts empty and is replaced with each written row's first cell value in
            // writeAccYL1.
            rowNoAccYL = String.Empty;

            // setup AccYL Part b numbers
            partAccYL = setAccYL_Part();

            signalSaved_YurL = newAutoResetEvent();
            foreach (IList<IList<cellType>> rows100 in accYLS_100)
            {
                createNewDictionaryCellValues();
                writeAccYurl100(rows100);
                cntBlock++;
                sumBlockNo += cntBlock;
                crsSaveCellValues(cntBlock, cellValues);
            }
            splashController = null;

            bool waitSaves;
            lock (_saveSync) {
                waitSaves = sumBlockNo > 0 && sumExecuted != sumBlockNo;
                if (waitSaves) ylSumBlockNo = sumBlockNo;
            }

            if (waitSaves) {
                signalSaved_YurL.WaitOne();
                eventSetAndClear(ref signalSaved_YurL);
            } else {
                eventSetAndClear(ref signalSaved_YurL);
            }
        }

        /// <summary>
        /// Контроль количества обработанных блоков
        /// </summary>
        private void execSave(BlocNoCellVals bv) {
            try {
                // A nonzero CorrectionNo sends the block as an update instead of a new save.
                if (0 == xlRp.CorrectionNo) {
                    docManager.crsSaveCellValues(bv.CellVals);
                } else {
                    docManager.crsUpdateImport(bv.CellVals);
                }
            } catch (Exception) {
                // A failed save is logged and still counted, so the phase can complete.
                logError();
            }

            bv.CellVals.Clear();
            lock (_saveSync) {
                // Saves finish in any order. With blocks 1 to 3 finishing as 2, 1, 3, the sum goes
                // 2, 3, 6, and the event is set only at 6.
                sumExecuted += bv.BlockNo;

                progressText($"{dbgSaveMessage}  блок №: {bv.BlockNo} ");

                // Reaching the target resets both the target and the sum before the event is set,
                // so the following phase starts from zero.
                if (ylSumBlockNo > 0 && ylSumBlockNo == sumExecuted) {
                    ylSumBlockNo = 0;
                    sumExecuted = 0;
                    signalSaved_YurL.Set();
                }

                if (flSumBlockNo > 0 && flSumBlockNo == sumExecuted) {
                    flSumBlockNo = 0;
                    sumExecuted = 0;
                    signalSaved_FizL.Set();
                }
            }
        }

        /// <summary>
        /// На вход получаем список строк, каждая строка представлены списком ячеек.
        /// </summary>
        /// <param name="rows100"> список строк </param>
        private void writeAccYurl100(IList<IList<cellType>> rows100)
        {

            foreach (IList<cellType> row in rows100)
            {
                writeAccYL1(row);
            }
        }

        /// <summary>
        ///  На вход получаем список ячеек строки.
        /// </summary>
        /// <param name="cells"> список ячеек </param>
        private void writeAccYL1(IList<cellType> cells)
        {
            try
            {
                var template = getKeyTemplate(cells);
                if (!String.IsNullOrEmpty(template))
                {
                    beforeNewPage();
                    createNewPage(template);

                    // The first cell is kept as rowNoAccYL before the remaining cells are written,
                    // whereas individual-account rows simply skip it.
                    rowNoAccYL = extractValue(cells.First());

                    foreach (var cell in cells.Skip(1))
                    {   // skip Row-No
                        WriteData(cell, idxPage, 0);
                    }

                    afterRowParced();
                }
            }
            catch (Exception)
            {
                logError();
            }
        }

    }
}
