/*
 * Turns one large report part into rows of string cells for a sheet and hands them to an
 * onRowsReady callback one block at a time. exec fetches the part's row ids and cuts them into
 * blocks of cStepBigData + 1 ids. A background producer fetches each block's LinearStruct through
 * the CSLA data portal, with up to 8 fetches in flight at once. Finished blocks go into a
 * QueueLinearStructs keyed by block number, and the consumer iterator takes them strictly in
 * number order, waiting on an AutoResetEvent until the next one arrives. Each block is then
 * flattened by execRowShortFormat or execRowExtendedFormat, as nfo.bigDataExtendedFormat selects,
 * through setValue into a list of rows. The signals, semaphores, queue, running row number and
 * StringBuilder are instance fields, so two exports running at once on one instance would share
 * them.
 */
namespace DrasaVex.Client.Exchange.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using DataManager;
    using DrasaVex.Domain.BigData.Criteria;
    using DrasaVex.Domain.BigData.Info;
    using DrasaVex.Domain.BigData.RowCell;
    using DrasaVex.CoreLib;
    using Client.Main.ViewModel.BigData;
    using Client.Main.ViewModel.DataGrid;
    using Csla;

    public class bigReader
    {
        #region Константы и поля
        // Размер шага для выборок
        const int cStepBigData = 2000;

        // 0-я колонка
        const int colIdxStrNo = 0;

        // 1-я колонка
        const int colIdxSerial = 1;

        // 2-я колонка
        const int colIdxOpCode = 2;

        // 3-я колонка
        const int colIdxFacturaNo = 3;

        // 4-я колонка
        const int colIdxFacturaDate = 4;

        // Максимальный размер "кадра" при разбивке данных в ячейке
        const int maxValueSize = 30000;

        /// <summary>
        /// Supplies nfo, the lookup from a linear-structure column number to a grid column, the
        /// mapping from that number to a sheet cell index, and the width that setValue gives each
        /// new row.
        /// </summary>
        readonly BigRowDescriptor descriptor = null;

        /// <summary>
        /// Wakes the takeLinearStructs consumer after each taskLinStruct completion; it is created
        /// at the start of that iterator and disposed when the last block has been yielded.
        /// </summary>
        private AutoResetEvent Signal;

        /// <summary>
        /// Limits concurrent taskLinStruct fetches to 8: the producer blocks in Wait before it
        /// starts each task, and the task releases its slot after queuing its block.
        /// </summary>
        private SemaphoreSlim _Semaphore;

        /// <summary>
        /// Set by the completing task that brings Sum_Extracted up to Sum_ToExtract; produceQueue
        /// blocks on it after it has handed every block to a task.
        /// </summary>
        private AutoResetEvent signal_ExtractData = null;

        /// <summary>
        /// Limits concurrent getLinStruct calls in the takeLinearStructs2 path to 8, with the same
        /// pattern as _Semaphore: wait before a task starts, release when its fetch ends.
        /// </summary>
        private SemaphoreSlim semaphore_ExtractData = null;

        /// <summary>
        /// Guards ts_ExtractData and Sum_Extracted, which completing tasks update from pool
        /// threads.
        /// </summary>
        private object lock_ExtractData;

        /// <summary>
        /// Total of the fetch durations of all blocks; up to 8 fetches run side by side, so this
        /// total can exceed the elapsed wall time.
        /// </summary>
        private TimeSpan ts_ExtractData;

        /// <summary>
        /// Sum of the numbers of the blocks started so far, not a count: three blocks give 1 + 2 +
        /// 3 = 6.
        /// </summary>
        private int Sum_ToExtract;

        /// <summary>
        /// Sum of the numbers of the blocks whose fetch has ended, with or without an exception;
        /// when it equals Sum_ToExtract, the whole order is treated as done.
        /// </summary>
        private int Sum_Extracted;

        /// <summary>
        /// Wakes takeLinearStructs2 each time a producer task adds a block to queueLinStructNo.
        /// </summary>
        private AutoResetEvent signalCanDequeue = null;

        /// <summary>
        /// Running row number that the outer row formatters write into column 0. Nothing resets it,
        /// so a second exec on the same instance continues counting where the first one stopped.
        /// </summary>
        private int __rowNo = 0;

        /// <summary>
        /// Backing field for the sb property. It is created on first use and then reused, so code
        /// that builds a new value clears it first.
        /// </summary>
        private StringBuilder _sb = null;

        /// <summary>
        /// Shared between the tasks started by produceQueue, which add blocks, and
        /// takeLinearStructs2, which takes them by block number.
        /// </summary>
        private QueueLinearStructs<LinStructNo> queueLinStructNo;

        /// <summary>
        /// Сведения по части отчета
        /// </summary>
        private SheetNfo nfo
        {
            // Read through descriptor on every access; a null descriptor passed to the constructor
            // makes each member that reads nfo throw NullReferenceException.
            get { return descriptor.nfo; }
        }
        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор
        /// </summary>
        public bigReader(BigRowDescriptor desc)
        {
            // Only stores the descriptor; nothing is fetched until exec or exec_old runs.
            descriptor = desc;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Вернуть "склонение"
        /// </summary>
        string decline(int i)
        {
            // Picks the word form from the last decimal digit alone: 1501 gives "строку", 1502
            // gives "строки", and 5000 gives "строк".
            string s = i.ToString();
            switch (s[s.Length - 1])
            {
                case '1': return "строк" + 'у';
                case '2':
                case '3':
                case '4': return "строк" + 'и';
                default: return "строк";
            }
        }

        /// <summary>
        /// Выборка данных из сложной части отчета в XL-лист
        /// </summary>
        public void exec_old(onRowsReady rr)
        {
            // nfo.part must be a B2ReportBigPart; otherwise the as cast yields null and reading
            // Code throws NullReferenceException.
            string part_code = (nfo.part as B2ReportBigPart).Code;

            // Each row id is keyed by its string form, and the keys array below keeps only those
            // strings; ToDictionary throws ArgumentException if two ids give the same string.
            Dictionary<string, string> dict_rowids =
                Csla.DataPortal.Fetch<Domain.BigData.Info.ListRowIdInfo>(
                    new Domain.BigData.Criteria.ListRowIdInfoCriteria(nfo.docID, part_code, nfo.dbName, false, nfo.tableNo, null)).RowIds.ToDictionary(dict => dict.ToString(), dict => dict.ToString());

            if (null == dict_rowids || 0 == dict_rowids.Count) return;

            string[] keys = dict_rowids.Keys.ToArray();

            bool enableMsg = false;
            // Above 500 ids the user is asked first through nfo.Msg with code 1. A reply of 0
            // abandons the export before any block is fetched; any other reply turns on progress
            // messages.
            if (keys.Length > 500)
            {
                if (null != nfo.Msg && 0 == nfo.Msg(new xlMessage
                {
                    code = 1,
                    text2 = nfo.sheetName,
                    text = string.Format
                ("Вкладка \"{0}\" содержит {1} {2}. Выгрузка данных с этой вкладки может занять продолжительное время. Произвести выгрузку данных?",
                   nfo.sheetName, keys.Length, decline(keys.Length))
                })) return;
                enableMsg = true;
            }

            int intData = 0;
            // cntOfRows + 1 in the progress formula is the id count again.
            int cntOfRows = keys.Length - 1;

            // Blocks come from takeLinearStructs in block-number order, already fetched. Each
            // block is flattened and passed to rr before the next one is taken, so rr runs on this
            // thread.
            foreach (LinStructNo lsn in takeLinearStructs(part_code, keys))
            {
                structListRowsCount strRows = LinStructsToRows(lsn.linStruct);
                rr(strRows.lst);

                intData = 0;

                // Progress is the share of ids covered by the blocks so far, capped at 100, with
                // integer division: with 10000 ids, block 2 gives 100 * 2 * 2000 / 10000 = 40.
                int i = Math.Min(((100 * lsn.No) * bigReader.cStepBigData) / (cntOfRows + 1), 100);
                if (enableMsg && null != nfo.Msg && i != intData)
                {
                    intData = i;
                    nfo.Msg(new xlMessage { code = 3, intData = intData });
                }
                continue;
            }

            // Code 4 closes the progress sequence and is sent only when the id count passed the
            // threshold.
            if (enableMsg)
            {
                nfo.Msg(new xlMessage { code = 4 });
            }
        }

        /// <summary>
        /// Same flow as exec_old, except that the question appears above 5000 ids and blocks come
        /// from takeLinearStructs2, whose producer is produceQueue.
        /// </summary>
        public void exec(onRowsReady rr)
        {
            string part_code = (nfo.part as B2ReportBigPart).Code;

            Dictionary<string, string> dict_rowids =
                Csla.DataPortal.Fetch<Domain.BigData.Info.ListRowIdInfo>(
                    new Domain.BigData.Criteria.ListRowIdInfoCriteria(nfo.docID, part_code, nfo.dbName, false, nfo.tableNo, null)).RowIds.ToDictionary(dict => dict.ToString(), dict => dict.ToString());

            if (null == dict_rowids || 0 == dict_rowids.Count) return;

            string[] keys = dict_rowids.Keys.ToArray();

            bool enableMsg = false;
            // Only parts with more than 5000 ids trigger the question and the progress messages;
            // smaller parts export silently.
            if (keys.Length > 5000)
            {
                if (null != nfo.Msg && 0 == nfo.Msg(new xlMessage
                {
                    code = 1,
                    text2 = nfo.sheetName,
                    text = string.Format
                ("Вкладка \"{0}\" содержит {1} {2}. Выгрузка данных с этой вкладки может занять продолжительное время. Произвести выгрузку данных?",
                   nfo.sheetName, keys.Length, decline(keys.Length))
                })) return;
                enableMsg = true;
            }

            int intData = 0;
            int cntOfRows = keys.Length - 1;

            // Получили линейные структуры, сформированные БД в разрезе 2000-х блоков
            foreach (LinStructNo lsn in takeLinearStructs2(part_code, keys))
            {
                structListRowsCount strRows = LinStructsToRows(lsn.linStruct);
                // rr receives a new list for each block holding only that block's rows; the row
                // numbers in column 0 continue across blocks through __rowNo.
                rr(strRows.lst);

                intData = 0;

                // Same formula as exec_old: with 20000 ids, block 3 reports 100 * 3 * 2000 / 20000
                // = 30, and the last block reaches the cap of 100.
                int i = Math.Min(((100 * lsn.No) * bigReader.cStepBigData) / (cntOfRows + 1), 100);
                if (enableMsg && null != nfo.Msg && i != intData)
                {
                    intData = i;
                    nfo.Msg(new xlMessage { code = 3, intData = intData });
                }
                continue;
            }

            if (enableMsg)
            {
                nfo.Msg(new xlMessage { code = 4 });
            }
        }

        /// <summary>
        /// Время между в форматированном виде
        /// </summary>
        protected static string timeBetween(TimeSpan tSpan)
        {
            // Whole minutes come from TotalMinutes truncated, seconds from the seconds component:
            // 125 seconds give "2 мин. 05 сек.", and 45 seconds give "45 сек." with the minutes
            // part left out.
            int minutes = (int)tSpan.TotalMinutes;
            int seconds = tSpan.Seconds;
            return (minutes > 0 ? minutes.ToString() + " мин. " : string.Empty)
                    + seconds.ToString("00") + " сек.";
        }


        /// <summary>
        /// Структура линейного представления таблицы
        /// </summary>
        private class LinStructNo
        {
            /// <summary>
            /// Filled only by produceQueue; blocks built by taskLinStruct leave it null.
            /// </summary>
            public string part_code;
            /// <summary>
            /// Row id parsed from the key at the block's first position, not the position itself;
            /// it is filled only by produceQueue.
            /// </summary>
            public int firstRowId;
            /// <summary>
            /// Row id parsed from the key at the block's last position, inclusive; filled only by
            /// produceQueue.
            /// </summary>
            public int lastRowId;
            /// <summary>
            /// Marks the block that holds the final key; both consumers stop after yielding it.
            /// </summary>
            public bool isLast;
            /// <summary>
            /// Block number starting at 1; the queue hands blocks out in this order, and progress
            /// is computed from it.
            /// </summary>
            public int No;
            /// <summary>
            /// The fetched structure; it stays null when getLinStruct throws in
            /// taskLinStructInsertToQueue, because the finally clause still queues the block.
            /// </summary>
            public LinearStruct linStruct;
        }

        private SemaphoreSlim createSemaphoreSlim(int maxSemaphor = 8)
        {
            // Initial and maximum counts are equal, so maxSemaphor callers pass Wait before the
            // next one blocks, and each Release must follow a matching Wait.
            return new System.Threading.SemaphoreSlim(maxSemaphor, maxSemaphor);
        }

        #region batch
        private IEnumerable<LinStructNo> takeLinearStructs(string part_code, string[] keys)
        {
            // Null or empty keys make the iterator yield nothing and start no task.
            if (null != keys && keys.Any())
            {
                // Blocks are looked up by No, so they can be taken in order whatever order the
                // fetches finish in.
                QueueLinearStructs<LinStructNo> queue = new QueueLinearStructs<LinStructNo>(_lsn => _lsn.No);

                // Signal and _Semaphore are created before the producer task starts, because
                // taskLinStruct uses both.
                Signal = new AutoResetEvent(false);

                _Semaphore = createSemaphoreSlim(8);

                // Асинхронная-отложенная заливка запроса структур
                Task.Run(() => generateLinearStructQueue(part_code, keys, queue));

                LinStructNo lsn = null;
                // Numbers from generateLinearStructQueue start at 1. Because Signal is an
                // AutoResetEvent, a Set that lands between a failed take and WaitOne stays pending
                // and releases the next wait at once, so the retry finds the block.
                int noTake = 1;
                do
                {
                    // Взять из очереди структурный блок №№ noTake
                    lsn = queue.queueTakeOrNull(noTake);

                    // Yields each consecutive block already waiting, so a burst of finished
                    // fetches is drained without waiting between them.
                    while (null != lsn)
                    {
                        yield return lsn; // отдали
                        // After the last block the inner loop ends with lsn still set, and that
                        // also ends the outer loop.
                        if (lsn.isLast) break;
                        // ну раз этот, то можно брать следующий
                        lsn = queue.queueTakeOrNull(++noTake); // взяли следующий
                    }

                    //В очереди нет элемента с номером noTake
                    if (null == lsn)
                    {
                        // Заблокировать текущий поток ...
                        Signal.WaitOne();
                    }
                } while (null == lsn || !lsn.isLast);

                // These lines run only when the caller enumerates up to the last block; if the
                // foreach stops early, the signal and semaphore are left undisposed.
                if (null != Signal)
                {
                    Signal.Dispose();
                    Signal = null;
                }

                if (null != _Semaphore)
                {
                    _Semaphore.Dispose();
                    _Semaphore = null;
                }

                queue = null;
            }
        }

        private void produceQueue(string part_code, string[] keys)
        {
            // Resets the counters and creates the lock, the completion signal and the semaphore
            // that taskLinStructInsertToQueue uses; all of these must exist before the first task
            // starts.
            Sum_Extracted = 0;
            Sum_ToExtract = 0;
            lock_ExtractData = new object();
            ts_ExtractData = TimeSpan.Zero;

            signal_ExtractData = new AutoResetEvent(false);
            semaphore_ExtractData = createSemaphoreSlim(8);

            int y = 0;

            // count is the last key position, so the loop covers positions 0 through count
            // inclusive.
            int count = keys.Length - 1;

            int No = 1;
            int firstRowId, lastRowId = 0;

            while (y <= count)
            {
                firstRowId = y;
                // Each block spans firstRowId through firstRowId + cStepBigData inclusive, which
                // is cStepBigData + 1 keys. With 5000 keys (count 4999) the blocks are 0-2000,
                // 2001-4001 and 4002-4999, and the third is flagged isLast.
                lastRowId = Math.Min(firstRowId + cStepBigData, count);
                y = 1 + lastRowId;

                // int.Parse runs on the key strings here, so a key that is not an integer throws
                // FormatException inside the producer task.
                LinStructNo lsn = new LinStructNo()
                {
                    isLast = lastRowId >= count,
                    No = No++,
                    linStruct = null,
                    firstRowId = int.Parse(keys[firstRowId]),
                    lastRowId = int.Parse(keys[lastRowId]),
                    part_code = part_code
                };

                // Adds the block number rather than one; the completion check compares this sum
                // with the sum of the numbers of the finished blocks.
                Sum_ToExtract += lsn.No;

                // Blocks here while 8 fetches are running, so this loop advances at the pace of
                // the fetches.
                taskLinStructInsertToQueue(lsn);
            }

            // Keeps the producer task alive until the completion signal is set.
            signal_ExtractData.WaitOne();
        }

        private void taskLinStructInsertToQueue(LinStructNo lsn)
        {
            // Taken on the producer's thread, so the ninth block waits here until a running fetch
            // releases a slot.
            semaphore_ExtractData.Wait();

            Task.Run(() =>
            {
                DateTime start = DateTime.Now;
                try
                {
                    // The data portal receives the block's row-id range, not the key positions.
                    lsn.linStruct = getLinStruct(lsn.part_code, lsn.firstRowId, lsn.lastRowId);
                }
                finally
                {
                    // The finally clause runs whether or not the fetch throws, so in either case
                    // the duration is counted, the slot is released and the block is queued.
                    TimeSpan ts = DateTime.Now - start;

                    lock (lock_ExtractData)
                    {
                        ts_ExtractData += ts;
                        // Adding the block number lets Sum_Extracted reach Sum_ToExtract once
                        // every started block has finished.
                        Sum_Extracted += lsn.No;
                    }

                    semaphore_ExtractData.Release();

                    // The block is queued before the signal is set, so the consumer woken by the
                    // signal finds it on its retry.
                    queueLinStructNo.queueAdd(lsn);
                    signalCanDequeue.Set();

                    // Equal sums mean every block counted so far has finished, and the task that
                    // sees them equal releases produceQueue.
                    if (Sum_Extracted == Sum_ToExtract)
                    {
                        // Заказ реализован
                        signal_ExtractData.Set();
                    }
                }
            });


        }
        #endregion

        #region forBigData
        ///<summary>Обработать 2000-е куски 
        /// для последующей пейджинации на клиенте
        ///</summary>
        private IEnumerable<LinStructNo> takeLinearStructs2(string part_code, string[] keys)
        {
            // Null or empty keys yield nothing and start no producer.
            if (null != keys && keys.Any())
            {
                // Its initial signaled state does not matter, because the loop resets it before
                // each take.
                signalCanDequeue = new AutoResetEvent(true);
                // Created before produceQueue starts, since produceQueue's tasks add to this queue
                // and set signalCanDequeue.
                queueLinStructNo = new QueueLinearStructs<LinStructNo>(s => s.No);

                // Асинхронная-отложенная заливка запроса структур
                Task.Run(() => produceQueue(part_code, keys));

                LinStructNo lsn = null;
                // Numbers from produceQueue start at 1, so the first take asks for block 1.
                int noTake = 1;
                do
                {
                    // Reset before the take, so a Set that comes after the take is kept for the
                    // WaitOne below.
                    signalCanDequeue.Reset();
                    // Взять из очереди структурный блок №№ noTake
                    lsn = queueLinStructNo.queueTakeOrNull(noTake);

                    //В очереди нет элемента с номером noTake
                    if (null == lsn)
                    {
                        // Заблокировать текущий поток ...
                        signalCanDequeue.WaitOne();
                        // Попробовать перепроверить, наверное в очереди есть
                    }
                    else
                    {
                        // noTake moves on only after a block has been yielded; after a wake-up
                        // that brought another block, the same number is tried again.
                        yield return lsn; // отдали
                        noTake++;
                    }

                    // ну раз этот, то можно брать следующий
                    if (null != lsn && lsn.isLast) break;

                } while (true);
            }
        }

        /// <summary>
        /// Получить линейную структуру
        /// </summary>
        private LinearStruct getLinStruct(string part_code, int firstRowId, int lastRowId)
        {                
            // Fetches one block's rows by row-id range, with nfo supplying the document, database
            // and table; the three boolean flags go unchanged to ListLinearStructCriteria.
            var result = 
                Csla.DataPortal.Fetch<LinearStruct>(
                    new Domain.BigData.Criteria.ListLinearStructCriteria(
                        nfo.docID, part_code, nfo.dbName, firstRowId,  lastRowId, true, true, false, nfo.tableNo));

            return result;
        }

        /// <summary>
        /// Заполнить очередь связанных линейных структур
        /// </summary>
        private void generateLinearStructQueue(
            string part_code, string[] keys, QueueLinearStructs<LinStructNo> queue)
        {
            // Lays out blocks the same way as produceQueue: positions y through y + cStepBigData
            // inclusive, numbered from 1, with the last block flagged by count == lastRowId.
            int y = 0;

            int count = keys.Length - 1;
            int blockNo = 0;

            while (y <= count)
            {
                int firstRowId = y;
                int lastRowId = Math.Min(firstRowId + bigReader.cStepBigData, count);
                // Equal to 1 + lastRowId while a full block fits; when lastRowId was clipped to
                // count, y goes past count and the loop ends.
                y = 1 + firstRowId + bigReader.cStepBigData;

                // taskLinStruct blocks here once 8 fetches are in flight, so this loop runs at the
                // pace of the fetches.
                taskLinStruct(part_code, int.Parse(keys[firstRowId]), int.Parse(keys[lastRowId]), ++blockNo, count == lastRowId, queue);
            }
        }

        /// <summary>
        /// Задача по получению порции записей линейной структуры
        /// </summary>
        private void taskLinStruct(string part_code, int firstRowId, int lastRowId, int blockNo, bool flagIsLast, QueueLinearStructs<LinStructNo> queue)
        {
            // Сюда мы можем вернуться только по освобождении семафора!
            _Semaphore.Wait();

            // The task queues its block before it releases the slot and sets Signal, so the
            // consumer woken by Signal can find the block.
            Task.Run(() =>
            {
                LinearStruct ls =
                    Csla.DataPortal.Fetch<LinearStruct>(
                        new Domain.BigData.Criteria.ListLinearStructCriteria(nfo.docID, part_code,
                                nfo.dbName, firstRowId, lastRowId, true, true, false, nfo.tableNo));

                // part_code and the row ids are left unset; takeLinearStructs and exec_old read
                // only No, linStruct and isLast from these blocks.
                queue.queueAdd(
                    new LinStructNo
                    {
                        No = blockNo,
                        linStruct = ls,
                        isLast = flagIsLast
                    });

                _Semaphore.Release();

                Signal.Set();
            }
            );
        }
        #endregion

        /// <summary>
        /// Структура-договор, для возвращения результата вызова LinStructsToRows
        /// </summary>
        struct structListRowsCount
        {
            /// <summary>
            /// Результирующая таблицы
            /// </summary>
            public IList<IList<string>> lst;

            /// <summary>
            /// Количество обработанных элементов линейной структуры
            /// </summary>
            public int rowsCount;
        }

        /// <summary>
        /// Линейная структура -> строки таблицы
        /// </summary>
        private structListRowsCount LinStructsToRows(LinearStruct ls)
        {
            // Each formatter call consumes all consecutive elements that share one rowNum and
            // returns the index after them, so ls.Rows must keep the elements of a row together.
            // rows keeps growing across calls, and each call starts its row at rows.Count + 1.
            int idx = 0;
            IList<IList<string>> rows = new List<IList<string>>();
            if (ls.Rows.Any())
            {
                while (idx < ls.Rows.Count)
                {
                    // The format flag is read from nfo on each call, and one call handles one
                    // logical row.
                    idx = nfo.bigDataExtendedFormat
                                ? execRowExtendedFormat(idx, ls.Rows, rows)
                                : execRowShortFormat(idx, ls.Rows, rows);
                }
            }

            // rowsCount is the index after the last consumed element, which equals ls.Rows.Count
            // when the loop ends; rows stays empty when ls.Rows is empty.
            return new structListRowsCount
            {
                lst = rows,
                rowsCount = idx
            };
        }

        /// <summary>
        /// Обработать одну строку из линейной структуры
        /// Формат выгрузки EXTENDED (отдельный столбец для колонок таблиц-колонок)
        /// </summary>
        private int execRowExtendedFormat(int startIdx, List<B2BGLinearStruct> linStructs, IList<IList<string>> _rows)
        {
            // Sheet rows passed to setValue are 1-based, so the next free row is Count + 1; a null
            // list would mean row 1.
            int rowNo = ++__rowNo;
            int rowInExcel = (null == _rows) ? 1 : 1 + _rows.Count;

            B2BGLinearStruct ls = linStructs[startIdx];
            int rowNum = ls.rowNum;

            // Column 0 gets the running row number, and extra sheet rows added below for the same
            // row receive a copy of it.
            setValue(colIdxStrNo, rowInExcel, rowNo.ToString(), _rows);

            int idx = startIdx;
            int maxTablesRowsCount = 0;

            // Covers every element of the current rowNum and stops at the first element with
            // another rowNum or at the end of the list.
            while (idx < linStructs.Count && rowNum == linStructs[idx].rowNum)
            {
                B2BGLinearStruct sub = linStructs[idx];

                Client.Main.ViewModel.DataGrid.B2GridColumn gc = descriptor.columnByNumberColumns(sub.colNum);

                // Elements whose column is not in the descriptor are skipped and produce no
                // output.
                if (null == gc)
                {
                    idx++; continue;
                }

                string value = string.Empty;

                // Колонки только собственные ...
                if (gc.NumberColumns >= 0)
                {
                    // A plain column: one value goes into the mapped cell of the current sheet
                    // row.
                    value = sub.cellValue;
                    setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                    idx++; continue;
                }

                // Это собственная таблица ...
                int numCols = -gc.NumberColumns;
                // Child column childColNum lands at startColumnIDX + childColNum - 1, so child
                // column 1 is the mapped cell itself.
                int startColumnIDX = descriptor.colNoToXCellIndex(sub.colNum);

                // Each run of equal childRowNum becomes one sheet row: child rows 1, 2 and 3 land
                // on rowInExcel, rowInExcel + 1 and rowInExcel + 2.
                int tableRowCount = 0;

                while (null != sub && sub.childRowId.HasValue && sub.colNum == numCols)
                {
                    int subRowNum = sub.childRowNum;
                    while (null != sub && subRowNum == sub.childRowNum)
                    {
                        setValue(startColumnIDX + sub.childColNum - 1, rowInExcel + tableRowCount, sub.cellValue, _rows);
                        sub = linStructOrNull(++idx, linStructs);
                    }
                    tableRowCount++;
                }
                // The tallest table-column decides how many extra rows receive the key columns
                // afterwards.
                if (maxTablesRowsCount < tableRowCount) maxTablesRowsCount = tableRowCount;
                // If no children were read, the table element itself is skipped so that the outer
                // loop still advances.
                if (0 == tableRowCount) idx++;
            }

            // Добавить дополнительные строки
            // для других таблиц-колонок,
            // с пустыми ключами
            while ((maxTablesRowsCount = maxTablesRowsCount - 1) > 0)
            {
                // The loop decrements first, so with 3 table rows it fills rowInExcel + 2, then
                // rowInExcel + 1, and stops at 0, since the first row already holds the keys.
                // Columns 0, 1, 3 and 4 are copied, and column 2 is not; these reads need
                // descriptor.columnsCount of at least 5.
                int i = rowInExcel - 1;
                setValue(0, rowInExcel + maxTablesRowsCount, _rows[i][0], _rows);
                setValue(1, rowInExcel + maxTablesRowsCount, _rows[i][1], _rows);
                setValue(3, rowInExcel + maxTablesRowsCount, _rows[i][3], _rows);
                setValue(4, rowInExcel + maxTablesRowsCount, _rows[i][4], _rows);
            }

            return idx;
        }

        /// <summary>
        /// Обработать одну строку из линейной структуры
        /// Формат выгрузки SHORT (таблица-колонка интегрирована в основную таблицу)
        /// </summary>
        private int execRowShortFormat(int startIdx, List<B2BGLinearStruct> linStructs, IList<IList<string>> _rows)
        {
            // Counts the sheet rows used by the largest split table-column, so that the key
            // columns can be copied into the extra rows at the end.
            int maxAddedCount = 0;

            // Advances the running number shared with the extended format, so both formats number
            // rows in one sequence.
            int rowNo = ++__rowNo;
            int rowInExcel = (null == _rows) ? 1 : 1 + _rows.Count;

            B2BGLinearStruct ls = linStructs[startIdx];
            int rowNum = ls.rowNum;

            setValue(colIdxStrNo, rowInExcel, rowNo.ToString(), _rows);

            int idx = startIdx;

            while (idx < linStructs.Count && rowNum == linStructs[idx].rowNum)
            {
                B2BGLinearStruct sub = linStructs[idx];

                Client.Main.ViewModel.DataGrid.B2GridColumn gc = descriptor.columnByNumberColumns(sub.colNum);

                if (null == gc)
                {
                    idx++; continue;
                }

                string value = string.Empty;

                // Или это обычное поле, либо таблица-колонка в единичном экземпляре
                if (gc.NumberColumns >= 0 && !sub.childRowId.HasValue)
                {
                    // A plain column, or a table-column element without a child row id, goes
                    // straight into the mapped cell.
                    value = sub.cellValue;
                    setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                    idx++; continue;
                }

                // Это таблица-колонка
                List<IList<string>> localRows = new List<IList<string>>();

                // Child values are first gathered in localRows, indexed by child row and then
                // child column, both 0-based, before they are joined into cells.
                int numCols = Math.Abs(gc.NumberColumns);

                int startColumnIDX = 0;
                int addPseudoRow = 0;
                int maxChildColNum = 0;
                B2BGLinearStruct bufChildSub = linStructOrNull(idx, linStructs);

                // Reads children while colNum equals numCols, the absolute value of the
                // table-column's NumberColumns.
                while (null != bufChildSub && bufChildSub.colNum == numCols)
                {
                    int subRowNum = bufChildSub.childRowNum;
                    // Child row number 0 marks an entry without a child row; it is stepped over
                    // and adds no pseudo-row.
                    if (0 == subRowNum)
                    {
                        // пропустить пустые записи ...
                        bufChildSub = linStructOrNull(++idx, linStructs);
                        continue;
                    }
                    while (null != bufChildSub && subRowNum == bufChildSub.childRowNum)
                    {
                        // maxChildColNum is the widest child column seen and sets how many cells
                        // the joined values fill.
                        maxChildColNum = (maxChildColNum < bufChildSub.childColNum) ? bufChildSub.childColNum : maxChildColNum;

                        // assignValueXY pads a child row with string.Empty up to the column it
                        // writes, and unpack2 drops only nulls. A gap inside a row therefore adds
                        // an empty segment to that column's joined cell, while a row too short for
                        // the column adds nothing.
                        assignValueXY(localRows, startColumnIDX + bufChildSub.childColNum - 1, addPseudoRow, bufChildSub.cellValue);
                        bufChildSub = linStructOrNull(++idx, linStructs);
                    }
                    addPseudoRow++; // доб.подстроки
                }

                // More than 1000 child rows are split into chunks of 1000, each written to its own
                // sheet row: 2500 child rows fill rowInExcel, rowInExcel + 1 and rowInExcel + 2,
                // and maxAddedCount becomes 3.
                if (localRows.Count > 1000)
                {
                    int extraCount = 0;
                    foreach (var shapedList in shapedList(localRows, 1000))
                    {
                        int rowCntr = 0;
                        for (; rowCntr < maxChildColNum; rowCntr++)
                        {
                            value = unpack2(shapedList, rowCntr);
                            setValue(rowCntr + descriptor.colNoToXCellIndex(sub.colNum), rowInExcel + extraCount, value, _rows);
                        }
                        extraCount++;
                        if (maxAddedCount < extraCount) maxAddedCount = extraCount;
                    }
                    // idx has already moved past the children, so continuing goes on with the next
                    // element of the row.
                    continue;
                }

                // Up to 1000 child rows: child column n becomes one cell at the mapped index + n,
                // holding that column's values from all child rows joined with ';'.
                int n = 0;
                for (; n < maxChildColNum; n++)
                {
                    value = unpack2(localRows, n);
                    setValue(n + descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                }
            }

            while ((maxAddedCount = maxAddedCount - 1) > 0)
            {
                // Same decrement-first copy as the extended format, but all five key columns 0
                // through 4 are copied: with maxAddedCount 3, rows rowInExcel + 2 and rowInExcel +
                // 1 are filled.
                int idxRow = rowInExcel - 1;
                setValue(0, rowInExcel + maxAddedCount, _rows[idxRow][0], _rows);
                setValue(1, rowInExcel + maxAddedCount, _rows[idxRow][1], _rows);
                setValue(2, rowInExcel + maxAddedCount, _rows[idxRow][2], _rows);
                setValue(3, rowInExcel + maxAddedCount, _rows[idxRow][3], _rows);
                setValue(4, rowInExcel + maxAddedCount, _rows[idxRow][4], _rows);
            }

            return idx;
        }

        /// <summary>
        /// Yields consecutive chunks of at most shapeSize items as new lists: 2500 items with
        /// shapeSize 1000 give chunks of 1000, 1000 and 500. Null or empty input yields nothing,
        /// and a shapeSize of 0 or less makes the first Take empty, so nothing is yielded.
        /// </summary>
        private IEnumerable<IList<IList<string>>> shapedList(IList<IList<string>> lstMaster, int shapeSize)
        {
            if (null != lstMaster && lstMaster.Any())
            {
                int cnt = 0;
                var bufList = lstMaster.Skip(cnt).Take(shapeSize).ToList();
                while (bufList.Any())
                {
                    yield return bufList;
                    cnt += shapeSize;
                    bufList = lstMaster.Skip(cnt).Take(shapeSize).ToList();
                }
            }
        }

        /// <summary>
        /// Обработать одну строку из линейной структуры
        /// Формат выгрузки SHORT, значения таблицы-колонки упакованы в одну ячейку
        /// </summary>
        private int old_execRowShortFormat(int startIdx, List<B2BGLinearStruct> linStructs, IList<IList<string>> _rows)
        {
            // Same walk as execRowShortFormat, but each table-column is packed into one cell by
            // unpack, without the 1000-row split or the skip of child row 0.
            int rowNo = ++__rowNo;
            int rowInExcel = (null == _rows) ? 1 : 1 + _rows.Count;

            B2BGLinearStruct ls = linStructs[startIdx];
            int rowNum = ls.rowNum;

            setValue(colIdxStrNo, rowInExcel, rowNo.ToString(), _rows);

            int idx = startIdx;

            while (idx < linStructs.Count && rowNum == linStructs[idx].rowNum)
            {
                B2BGLinearStruct sub = linStructs[idx];

                Client.Main.ViewModel.DataGrid.B2GridColumn gc = descriptor.columnByNumberColumns(sub.colNum);

                if (null == gc)
                {
                    idx++; continue;
                }

                string value = string.Empty;

                // Или это обычное поле, либо таблица-колонка в единичном экземпляре
                if (gc.NumberColumns >= 0 && !sub.childRowId.HasValue)
                {
                    value = sub.cellValue;
                    setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                    idx++; continue;
                }

                // Это таблица-колонка
                List<IList<string>> localRows = new List<IList<string>>();

                int numCols = Math.Abs(gc.NumberColumns);

                int startColumnIDX = 0;
                int addPseudoRow = 0;
                B2BGLinearStruct bufChildSub = linStructOrNull(idx, linStructs);

                while (null != bufChildSub && bufChildSub.colNum == numCols)
                {
                    int subRowNum = bufChildSub.childRowNum;
                    while (null != bufChildSub && subRowNum == bufChildSub.childRowNum)
                    {
                        assignValueXY(localRows, startColumnIDX + bufChildSub.childColNum - 1, addPseudoRow, bufChildSub.cellValue);
                        bufChildSub = linStructOrNull(++idx, linStructs);
                    }
                    addPseudoRow++; // доб.подстроки
                }

                // Child rows [a, b] and [c] give "a/b;c" in the mapped cell.
                value = unpack(localRows);
                setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
            }

            return idx;
        }

        private string unpack2(IList<IList<string>> _list, int idxCol)
        {
            // Takes column idxCol from each row and drops rows too short to have it: rows [a, b]
            // and [c] give "a;c" for column 0 and "b" for column 1.
            return string.Join(";", (from l in _list select (l.Count > idxCol) ? l[idxCol] : null).Where(w => null != w));
        }

        /// <summary>
        /// Flattens one LinStructNo by itself, with its own copies of the helpers. Rows are built
        /// on the first read of XlRows, or by execLinStructsToRows, which rebuilds them on each
        /// call. Column 0 gets 0 here instead of the outer running row number.
        /// </summary>
        class LinearStructToRows
        {
            IList<IList<string>> _xlRows = null;
            private readonly bool bigDataExtendedFormat = false;
            LinStructNo lsn = null;
            private readonly BigRowDescriptor descriptor = null;

            /// <summary>
            /// Only stores its arguments; nothing is built until XlRows or execLinStructsToRows is
            /// used.
            /// </summary>
            public LinearStructToRows(BigRowDescriptor descriptor, bool isExtendedFormat, LinStructNo lsn)
            {
                this.descriptor = descriptor;
                this.bigDataExtendedFormat = isExtendedFormat;
                this.lsn = lsn;
            }

            public IList<IList<string>> XlRows
            {
                get
                {
                    // Built once and then cached; a later execLinStructsToRows call replaces the
                    // cache.
                    if (null == _xlRows)
                    {
                        _xlRows = LinStructsToRows();
                    }
                    return _xlRows;
                }
            }

            public void execLinStructsToRows()
            {
                _xlRows = LinStructsToRows();
            }

            /// <summary>
            /// Линейная структура -> строки таблицы
            /// </summary>
            private IList<IList<string>> LinStructsToRows()
            {
                // lsn.linStruct must be set before the rows are built, since ls.Rows is read at
                // once.
                LinearStruct ls = this.lsn.linStruct;
                IList<IList<string>> rows = new List<IList<string>>();
                if (ls.Rows.Any())
                {
                    int idx = 0;
                    while (idx < ls.Rows.Count)
                    {
                        idx = bigDataExtendedFormat
                                    ? execRowExtendedFormat(idx, ls.Rows, rows)
                                    : execRowShortFormat(idx, ls.Rows, rows);
                    }
                }

                return rows;
            }

            /// <summary>
            /// Same chunking as the outer shapedList: consecutive new lists of at most shapeSize
            /// items.
            /// </summary>
            private IEnumerable<IList<IList<string>>> shapedList(IList<IList<string>> lstMaster, int shapeSize)
            {
                if (null != lstMaster && lstMaster.Any())
                {
                    int cnt = 0;
                    var bufList = lstMaster.Skip(cnt).Take(shapeSize).ToList();
                    while (bufList.Any())
                    {
                        yield return bufList;
                        cnt += shapeSize;
                        bufList = lstMaster.Skip(cnt).Take(shapeSize).ToList();
                    }
                }
            }

            private string unpack2(IList<IList<string>> _list, int idxCol)
            {
                return string.Join(";", (from l in _list select (l.Count > idxCol) ? l[idxCol] : null).Where(w => null != w));
            }

            /// <summary>
            /// ДОБАВИТЬ ЗНАЧЕНИЕ ПО ИНДЕКСАМ
            /// </summary>
            private void assignValueXY(IList<IList<string>> _list, int X, int Y, string value)
            {
                // Y is 0-based here; missing rows start empty and a row is padded with
                // string.Empty up to X.
                if (X < 0) return;
                while (1 + Y > _list.Count)
                {
                    _list.Add(new List<string>());
                }
                IList<string> l1 = _list[Y];
                while (l1.Count < 1 + X)
                {
                    l1.Add(string.Empty);
                }
                l1[X] = value;
            }

            /// <summary>
            /// Установить значение в ячейке по индексам
            /// </summary>
            private void setValue(int X, int Y, string value, IList<IList<string>> _list, int maxColCount = -1)
            {
                // Пропустить ячейки с номерами меньше ноля ...
                if (X < 0) return;

                // Проверить кол.строк, доб.с пустыми значениями строк до указанного индекса
                while (Y > _list.Count)
                {
                    // Same rules as the outer setValue: Y is 1-based, new rows get
                    // descriptor.columnsCount nulls, and a write beyond a row's width is dropped.
                    _list.Add(new List<string>());
                    IList<string> l = _list[_list.Count - 1];
                    for (int i = 0; i < descriptor.columnsCount; i++) l.Add(null);
                }

                IList<string> l1 = _list[Y - 1];
                if (l1.Count > X) l1[X] = value;
            }

            /// <summary>
            /// Обработать одну строку из линейной структуры
            /// Формат выгрузки SHORT (таблица-колонка интегрирована в основную таблицу)
            /// </summary>
            private int execRowShortFormat(int startIdx, List<B2BGLinearStruct> linStructs, IList<IList<string>> _rows)
            {
                int maxAddedCount = 0;

                // The row number is fixed at 0 in this class, so column 0 holds "0" on every row.
                int rowNo = 0;
                int rowInExcel = (null == _rows) ? 1 : 1 + _rows.Count;

                B2BGLinearStruct ls = linStructs[startIdx];
                int rowNum = ls.rowNum;

                setValue(colIdxStrNo, rowInExcel, rowNo.ToString(), _rows);

                int idx = startIdx;

                while (idx < linStructs.Count && rowNum == linStructs[idx].rowNum)
                {
                    B2BGLinearStruct sub = linStructs[idx];

                    Client.Main.ViewModel.DataGrid.B2GridColumn gc = descriptor.columnByNumberColumns(sub.colNum);

                    if (null == gc)
                    {
                        idx++; continue;
                    }

                    string value = string.Empty;

                    // Или это обычное поле, либо таблица-колонка в единичном экземпляре
                    if (gc.NumberColumns >= 0 && !sub.childRowId.HasValue)
                    {
                        value = sub.cellValue;
                        setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                        idx++; continue;
                    }

                    // Это таблица-колонка
                    List<IList<string>> localRows = new List<IList<string>>();

                    int numCols = Math.Abs(gc.NumberColumns);

                    int startColumnIDX = 0;
                    int addPseudoRow = 0;
                    int maxChildColNum = 0;
                    B2BGLinearStruct bufChildSub = linStructOrNull(idx, linStructs);

                    while (null != bufChildSub && bufChildSub.colNum == numCols)
                    {
                        int subRowNum = bufChildSub.childRowNum;
                        if (0 == subRowNum)
                        {
                            // пропустить пустые записи ...
                            bufChildSub = linStructOrNull(++idx, linStructs);
                            continue;
                        }
                        while (null != bufChildSub && subRowNum == bufChildSub.childRowNum)
                        {
                            maxChildColNum = (maxChildColNum < bufChildSub.childColNum) ? bufChildSub.childColNum : maxChildColNum;

                            assignValueXY(localRows, startColumnIDX + bufChildSub.childColNum - 1, addPseudoRow, bufChildSub.cellValue);
                            bufChildSub = linStructOrNull(++idx, linStructs);
                        }
                        addPseudoRow++; // доб.подстроки
                    }

                    // Same 1000-row split as the outer short format, with each chunk's joined
                    // values on its own sheet row.
                    if (localRows.Count > 1000)
                    {
                        int extraCount = 0;
                        IEnumerable<IList<IList<string>>> enum_lstOfList = shapedList(localRows, 1000); // функция yield ...                           
                        foreach (var shapedList in enum_lstOfList)
                        {
                            for (int rowCntr = 0; rowCntr < maxChildColNum; rowCntr++)
                            {
                                value = unpack2(shapedList, rowCntr);
                                setValue(rowCntr + descriptor.colNoToXCellIndex(sub.colNum), rowInExcel + extraCount, value, _rows);
                            }
                            extraCount++;
                            if (maxAddedCount < extraCount) maxAddedCount = extraCount;
                        }
                        continue;
                    }

                    for (int rowCntr = 0; rowCntr < maxChildColNum; rowCntr++)
                    {
                        value = unpack2(localRows, rowCntr);
                        setValue(rowCntr + descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                    }
                }

                while ((maxAddedCount = maxAddedCount - 1) > 0)
                {
                    int idxRow = rowInExcel - 1;
                    setValue(0, rowInExcel + maxAddedCount, _rows[idxRow][0], _rows);
                    setValue(1, rowInExcel + maxAddedCount, _rows[idxRow][1], _rows);
                    setValue(2, rowInExcel + maxAddedCount, _rows[idxRow][2], _rows);
                    setValue(3, rowInExcel + maxAddedCount, _rows[idxRow][3], _rows);
                    setValue(4, rowInExcel + maxAddedCount, _rows[idxRow][4], _rows);
                }

                return idx;
            }

            /// <summary>
            /// Differs from the outer extended format in three ways: it steps past the table
            /// element before reading children, it does not check childRowId, and it writes 0 as
            /// the row number. Because of the ++idx, each table-column advances idx even when it
            /// has no children.
            /// </summary>
            private int execRowExtendedFormat(int startIdx, List<B2BGLinearStruct> linStructs, IList<IList<string>> _rows)
            {
                int rowNo = 0;
                int rowInExcel = (null == _rows) ? 1 : 1 + _rows.Count;

                B2BGLinearStruct ls = linStructs[startIdx];
                int rowNum = ls.rowNum;

                setValue(colIdxStrNo, rowInExcel, rowNo.ToString(), _rows);

                int idx = startIdx;
                int maxTablesRowsCount = 0;

                while (idx < linStructs.Count && rowNum == linStructs[idx].rowNum)
                {
                    B2BGLinearStruct sub = linStructs[idx];

                    Client.Main.ViewModel.DataGrid.B2GridColumn gc = descriptor.columnByNumberColumns(sub.colNum);

                    if (null == gc)
                    {
                        idx++; continue;
                    }

                    string value = string.Empty;

                    // Колонки только собственные ...
                    if (gc.NumberColumns >= 0)
                    {
                        value = sub.cellValue;
                        setValue(descriptor.colNoToXCellIndex(sub.colNum), rowInExcel, value, _rows);
                        idx++; continue;
                    }

                    // Это собственная таблица ...
                    int numCols = -gc.NumberColumns;
                    int startColumnIDX = descriptor.colNoToXCellIndex(sub.colNum);

                    int tableRowCount = 0;

                    B2BGLinearStruct bufChildSub = linStructOrNull(++idx, linStructs);
                    while (null != bufChildSub && bufChildSub.colNum == numCols)
                    {
                        int subRowNum = bufChildSub.childRowNum;
                        while (null != bufChildSub && subRowNum == bufChildSub.childRowNum)
                        {
                            // Child column c of child row k lands at startColumnIDX + c - 1 on
                            // sheet row rowInExcel + k - 1, counting child rows by runs of
                            // childRowNum.
                            setValue(startColumnIDX + bufChildSub.childColNum - 1, rowInExcel + tableRowCount, bufChildSub.cellValue, _rows);
                            bufChildSub = linStructOrNull(++idx, linStructs);
                        }
                        tableRowCount++;
                    }
                    if (maxTablesRowsCount < tableRowCount) maxTablesRowsCount = tableRowCount;
                }

                // Добавить дополнительные строки
                // для других таблиц-колонок,
                // с пустыми ключами
                while ((maxTablesRowsCount = maxTablesRowsCount - 1) > 0)
                {
                    // Copies key columns 0, 1, 3 and 4 into the extra rows, with column 2 left
                    // uncopied, as in the outer extended format.
                    int i = rowInExcel - 1;
                    setValue(0, rowInExcel + maxTablesRowsCount, _rows[i][0], _rows);
                    setValue(1, rowInExcel + maxTablesRowsCount, _rows[i][1], _rows);
                    setValue(3, rowInExcel + maxTablesRowsCount, _rows[i][3], _rows);
                    setValue(4, rowInExcel + maxTablesRowsCount, _rows[i][4], _rows);
                }

                return idx;
            }
        }


        /// <summary>
        /// Очередь блоков линейных структур, полученных по результатам запросов.
        /// Элементы выдаются не по порядку поступления, а по номеру No,
        /// что позволяет управляющему алгоритму забирать блоки последовательно,
        /// опрашивая очередь снова и снова, пока нужный блок не поступит.
        /// </summary>
        private class QueueLinearStructs<T>
        {
            /// <summary>
            /// Guards linearStructs, because producer tasks call queueAdd from pool threads while
            /// the consumer takes items.
            /// </summary>
            readonly object _lock;

            readonly List<T> linearStructs = null;

            /// <summary>
            /// Extracts the block number used as the lookup key at take time.
            /// </summary>
            Func<T, int> onGetNo;
            
            /// <summary>
            /// Конструктор
            /// </summary>
            public QueueLinearStructs(Func<T, int> onGetNo)
            {
                _lock = new object();
                linearStructs = new List<T>();
                this.onGetNo = onGetNo;
            }
            
            /// <summary>
            /// Постановка в очередь
            /// </summary>
            public void queueAdd(T lsn)
            {
                lock (_lock)
                {
                    // Items are kept in arrival order; the numbering comes only from onGetNo when
                    // an item is taken.
                    linearStructs.Add(lsn);
                }
            }            

            /// <summary>
            /// Взятие из очереди
            /// </summary>
            public T queueTakeOrNull(int no)
            {
                // default(T) is null for LinStructNo, which both consumers read as "not arrived
                // yet".
                T retValue = default(T);

                // Берем в монитор, чтобы не дать задать значение индекса
                // иным (параллельным) потокам.
                lock (_lock)
                {
                    // Сначала ищем, этот объект в очереди ...
                    int idx = linearStructs.FindIndex(s => no == onGetNo(s));
                    // FindIndex scans the list and returns the first match if two items share a
                    // number; -1 means the number is not present.
                    if (idx > -1)
                    {
                        retValue = linearStructs[idx]; // берем ...
                        // Removing the item means each block number can be taken once.
                        linearStructs.RemoveAt(idx); // освобождаем очередь, потому что весь объект уже здесь ...
                    }
                }
                return retValue; // посылаем его куда надо ...
            }
        }

        /// <summary>
        /// Элемент линейной структуры по индексу idx, либо null, 
        /// если idx выходит за пределы списка
        /// </summary>
        private static B2BGLinearStruct linStructOrNull(int idx, List<B2BGLinearStruct> linStructs)
        {
            // An idx of Count or more gives null, which ends the child-reading loops cleanly at
            // the end of the list.
            return idx < linStructs.Count ? linStructs[idx] : null;
        }

        private int execSubColumnsLast(int idx, int subColsCnt, List<B2BGLinearStruct> ls, out string value)
        {
            value = string.Empty;

            // ls[idx] is the repeating element; the elements after it belong to it while their
            // cellId matches.
            B2BGLinearStruct repeat = ls[idx++];

            // разложить дочерние строки по уровням ...
            Dictionary<int, IList<B2BGLinearStruct>> rowDict = new Dictionary<int, IList<B2BGLinearStruct>>();

            // Выполнять до тех пор, пока не закончится множество
            // или пока не изменится ключ
            while (idx < ls.Count && repeat.cellId == ls[idx].cellId)
            {
                // Children are read in runs of equal childColNum and filed under their
                // childRowNum.
                int childColNum = ls[idx].childColNum;
                while (idx < ls.Count && childColNum == ls[idx].childColNum)
                {
                    int childRowNum = ls[idx].childRowNum;

                    IList<B2BGLinearStruct> lst = null;
                    if (rowDict.ContainsKey(childRowNum)) lst = rowDict[childRowNum];
                    if (null == lst)
                    {
                        lst = new List<B2BGLinearStruct>();
                        rowDict.Add(childRowNum, lst);
                    }
                    lst.Add(ls[idx++]);
                }
            }

            // Values of one child row are joined with a backslash and child rows with ';':
            // children a and c in row 1 and b and d in row 2 give "a\c;b\d" when row 1 is
            // enumerated first.
            foreach (var l in rowDict)
            {
                // Соединить значения дочерних записей в одну строку 
                string curValue = string.Empty;
                foreach (B2BGLinearStruct ls1 in l.Value)
                {
                    // каждый корневой элемент строки
                    curValue += (string.IsNullOrEmpty(curValue) ? "" : "\\") + ls1.cellValue;
                }

                // соединить получившиеся строчки
                value += (string.IsNullOrEmpty(value) ? "" : ";") + curValue;
            }
            // With no children, the repeating element's own value is returned.
            if (string.IsNullOrEmpty(value)) value = repeat.cellValue;

            // Returns the index after the last child consumed, so the caller can continue from
            // there.
            return idx;
        }

        /// <summary>
        /// Предустановленный объект StringBuilder
        /// </summary>
        private StringBuilder sb
        {
            // Created on first use and then shared by appendSB, execSubColumns1 and
            // execSubColumns2.
            get { return _sb ?? (_sb = new StringBuilder()); }
        }

        /// <summary>
        /// Добавление строки в общий SB
        /// </summary>
        private void appendSB(string s)
        {
            string _strDelim = ";";
            // Each value is followed by ';', and a null or empty value adds only the separator;
            // callers trim the final ';' with Substring.
            sb.Append(((string.IsNullOrEmpty(s)) ? "" : s) + _strDelim);
        }

        /// <summary>
        /// Выгрузка не повторяемой конструкции 
        /// дочерних таблиц-колонок разной длины
        /// </summary>
        private int execSubColumns1(int rowIdx, int startX, int startY, List<B2BGLinearStruct> rows, IList<IList<string>> _list)
        {            
            // Clears the shared builder first, so text left over from an earlier call is not
            // carried over.
            sb.Clear();
            int i=1;
            // i counts the elements consumed from rowIdx, with the header counted as 1.
            int idx = i + rowIdx;
            
            // Таблица... ?
            if (idx < rows.Count
               && rows[rowIdx].colNum == rows[idx].colNum
               && rows[idx].childRowId.HasValue
               && rows[idx].childCellId.HasValue)
            {
                B2BGLinearStruct repeater = rows[rowIdx];
                // Skips each following element with the header's colNum: a header with 3 children
                // makes the method return 4.
                while (idx < rows.Count && repeater.colNum == rows[idx].colNum)
                {
                    idx = (++i) + rowIdx;
                }
            }

            // The cell at startX, startY gets either the header's own value or the builder's
            // content without its final separator.
            if (Stuff.IsNullOrEmpty(sb.ToString()))
                setValue(startX, startY, rows[rowIdx].cellValue, _list);
            else
                setValue(startX, startY, sb.ToString().Substring(0, sb.Length - 1), _list);

            return i;
        }

        /// <summary>
        /// Выгрузка повторяемой конструкции 
        /// дочерних таблиц-колонок
        /// </summary>
        private int execSubColumns2(int rowIdx, int startX, int startY, int columnsCount, List<B2BGLinearStruct> rows, IList<IList<string>> _list)
        {
            // i counts the elements consumed from rowIdx, header included, and is the return
            // value.
            int i = 1;
            int idx = i + rowIdx;

            // Таблица... ?
            if (idx < rows.Count
               && rows[rowIdx].colNum == rows[idx].colNum
               && rows[idx].childRowId.HasValue
               && rows[idx].childCellId.HasValue)
            {
                while (idx < rows.Count && rows[rowIdx].colNum == rows[idx].colNum)
                {
                    sb.Clear();

                    int chldnumcols = rows[idx].childColNum;

                    // посчитать уникальные REARRANGER'ы
                    HashSet<int> rearKeys = null;
                    // Collects the distinct childRowNum values among the following elements that
                    // share the header's rowNum and colNum.
                    int idx2 = idx;
                    while (idx2 < rows.Count && rows[rowIdx].rowNum == rows[idx2].rowNum && rows[rowIdx].colNum == rows[idx2].colNum)
                    {
                        if(null == rearKeys)
                        {
                            rearKeys = new HashSet<int>();
                        }
                        rearKeys.Add(rows[idx2++].childRowNum);
                    }
                    int[] rearranger = (null == rearKeys || 0 == rearKeys.Count) ? null : rearKeys.ToArray();
                    if (null != rearranger && rearranger.Length > 0)
                    {
                        int cntr = 0;
                        // Добавить колонки, для которых нет данных ...
                        while (idx < rows.Count && chldnumcols == rows[idx].childColNum)
                        {
                            // Appends one empty placeholder per step of cntr through rearranger
                            // while the entry there is below the current element's childRowNum.
                            while (rearranger[cntr++] < rows[idx].childRowNum && cntr < rearranger.Length)
                            {
                                appendSB(string.Empty); // addEmptyCell
                            }
                            idx = ++i + rowIdx;
                        }
                        // Pads the rest of rearranger with empty placeholders.
                        while (cntr++ < rearranger.Length)
                        {
                            appendSB(string.Empty); // addEmptyCell
                        }

                        // The joined placeholders, minus the final ';', go into child column
                        // chldnumcols of row startY.
                        setValue(startX + chldnumcols - 1, startY, sb.ToString().Substring(0, sb.Length - 1), _list);
                    } 
                }
            }
            return i;
        }

        /// <summary>
        /// Выгрузка повторяемой конструкции 
        /// дочерних таблиц-колонок
        /// </summary>
        private int old_execSubColumns2(int rowIdx, int startX, int startY, List<B2BGLinearStruct> rows, IList<IList<string>> _list)
        {
            // Spreads children over consecutive sheet rows: each run of equal childRowNum is one
            // row starting at startY, with child column c at startX + c - 1; the return value
            // counts the elements consumed, header included.
            int i = 1;
            int idx = i + rowIdx;


            // Таблица... ?
            if (idx < rows.Count
               && rows[rowIdx].colNum == rows[idx].colNum
               && rows[idx].childRowId.HasValue
               && rows[idx].childCellId.HasValue)
            {
                int cntr = 0;

                B2BGLinearStruct repeater = rows[rowIdx];
                while (idx < rows.Count
                    && repeater.colNum == rows[idx].colNum
                    && repeater.rowNum == rows[idx].rowNum)
                {
                    int childRowNum = rows[idx].childRowNum;
                    while (idx < rows.Count && childRowNum == rows[idx].childRowNum)
                    {
                        setValue(
                            startX + rows[idx].childColNum - 1,
                            startY + cntr,
                            rows[idx].cellValue, _list);

                        idx = (++i) + rowIdx;
                    }
                    cntr++;
                }
            }

            return i;
        }

        /// <summary>
        /// Раскрыть дочерние таблицы-колонки внутрь общей таблицы
        /// </summary>
        private void execSubColumns(int startX, int startY, List<B2BGLinearStruct> subRows, IList<IList<string>> _list)
        {
            // Starts at -1 so the first child row lands on startY itself. Each change of
            // childRowNum moves down one row, so a childRowNum that comes back after another one
            // starts a new row again.
            int addPseudoRow = -1;
            int childRowNumTemp = -1;
            foreach (B2BGLinearStruct subRow in subRows)
            {
                if (childRowNumTemp != subRow.childRowNum)
                {
                    addPseudoRow++;
                    childRowNumTemp = subRow.childRowNum;
                }

                setValue(
                    startX + subRow.childColNum - 1,
                    startY + addPseudoRow,
                    subRow.cellValue, _list);
            }
        }

        private void setValueExt(int X, int Y, string value, IList<IList<string>> _list)
        {
            // Null values are ignored so they do not overwrite a cell; empty strings are still
            // written.
            if (null == value) return;

            setValue(X, Y, value, _list);
        }
        
        private IEnumerable<string> substringsAsEnumerable(string str)
        {
            // Splits str into pieces of at most maxValueSize characters: 65000 characters give
            // 30000, 30000 and 5000, and an empty string yields nothing. str is first read when
            // enumeration starts, so a null str throws NullReferenceException at that point.
            int start = 0;
            while (start < str.Length)
            {
                yield return str.Substring(start, Math.Min(maxValueSize, str.Length - start));
                start += maxValueSize;
            }
        }

        /// <summary>
        /// Установить значение в ячейке по индексам
        /// </summary>
        private void setValue(int X, int Y, string value, IList<IList<string>> _list, int maxColCount = -1)
        {
            // Пропустить ячейки с номерами меньше ноля ...
            if (X < 0) return;

            // Проверить кол.строк, доб.с пустыми значениями строк до указанного индекса
            while (Y > _list.Count)
            {
                // Rows added here get descriptor.columnsCount null cells, which fixes their width;
                // a later write at X of columnsCount or more is dropped by the check below.
                _list.Add(new List<string>());
                IList<string> l = _list[_list.Count - 1];
                for (int i = 0; i < descriptor.columnsCount; i++) l.Add(null);
            }

            // Y is 1-based, so Y of 1 addresses _list[0]; rows that already exist keep their own
            // width.
            IList<string> l1 = _list[Y - 1];
            if (l1.Count > X) l1[X] = value;
        }

        /// <summary>
        /// ДОБАВИТЬ ЗНАЧЕНИЕ ПО ИНДЕКСАМ
        /// </summary>
        private void assignValueXY(IList<IList<string>> _list, int X, int Y, string value)
        {
            // Y is 0-based here, unlike in setValue. Missing rows start empty and a row is padded
            // with string.Empty up to X, so rows can end up with different lengths.
            if (X < 0) return;
            while (1 + Y > _list.Count)
            {
                _list.Add(new List<string>());
            }
            IList<string> l1 = _list[Y];
            while (l1.Count < 1 + X)
            {
                l1.Add(string.Empty);
            }
            l1[X] = value;
        }
        #endregion

        /// <summary>
        /// Treats elements as equal when their childRowNum matches and hashes by that same number,
        /// so a distinct pass keeps one element per child row.
        /// </summary>
        private class rowsComparer : IEqualityComparer<B2BGLinearStruct>
        {
            public bool Equals(B2BGLinearStruct ls1, B2BGLinearStruct ls2)
            {
                return null != ls1 && null != ls2 && ls1.childRowNum == ls2.childRowNum;
            }

            public int GetHashCode(B2BGLinearStruct ls)
            {
                return ls.childRowNum;
            }
        }

        /// <summary>
        /// Joins each row's cells with '/' and the rows with ';'; String.Join turns a null cell
        /// into an empty segment.
        /// </summary>
        private string unpack(IList<IList<string>> _list)
        {
            string v = string.Empty;
            foreach (var l in _list)
            {
                if (!string.IsNullOrEmpty(v)) v += ";";
                string cur = String.Join("/", l);
                v += cur;
            }
            return v;
        }
    }
}
