using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Main.Common.ExcelExchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    /// <summary>
    /// Splits the rows of an Excel file into numbered portions, parses several portions at once and
    /// saves them to the banking system strictly in portion order, reporting the running row total.
    /// </summary>
    public class ConcurentManager
    {
        readonly IProgress<ProgressExcelExchangeMessage> progress;
        /// <summary>
        /// Ссылки на данные (идентификаторы реестров и полей)
        /// </summary>
        public readonly IList<ColRefDBType> colRefsTypes;
        /// <summary>
        /// Менеджер АБС для сохранения данных
        /// </summary>
        public readonly DocMan docManager;
        /// <summary>
        /// Сохраняемое большой разовый отчет 
        /// </summary>
        public readonly string bigPartCode;
        /// <summary>
        /// Строковые константы
        /// </summary>
        public readonly SharedStringTable xlSharedTable;
        /// <summary>
        /// Макимально разрешенное количество потоков для обработки xl-файла (парсинга и сохранения в АБС)
        /// </summary>
        const int maxParsingThreads = 2;
        /// <summary>
        /// Объект синхронизации для счетчика nowParsingThreadsCount 
        /// </summary>
        object lockerParsingThreadCounter;

        /// <summary>
        /// Перечислитель строк excel-файла
        /// </summary>
        PartitionedEnumerator<IList<Cell>> _partitionedEnumerator;
        /// <summary>
        /// Счетчик порций строк excel-файла для разбора/парсинга
        /// </summary>
        int currentParcerMo;
        /// <summary>
        /// Счетчик параллельных потоков для разбора/парсинга
        /// </summary>
        int nowParsingThreadsCount;
        /// <summary>
        /// Номер последней порции строк excel-файла для разбора/парсинга
        /// </summary>
        int lastPartNo;
        /// <summary>
        /// Семафор для проверки наличия незавершенных потоков (их может быть не более maxParsingThreads)
        /// </summary>
        AutoResetEvent canProceedParsing;
        /// <summary>
        /// Разобранные партии данных из excel-файла
        /// </summary>
        readonly SynchronizedCollection<ParserExcelPart> parcedParts;
        /// <summary>
        /// Признак активного сохранения в АБС и переходов между сохранениями в порядке следования данных в excel-файле 
        /// </summary>
        bool saveToDBLoopRunning;
        /// <summary>
        /// Семафор для перелючения между сохранениями партий данных в порядке следования данных в excel-файле
        /// </summary>
        readonly AutoResetEvent canProceedSaveToDB;
        /// <summary>
        /// Все данные успешно сохранены (конец цикла)
        /// </summary>
        readonly AutoResetEvent allDataSaved;

        /// <summary>
        /// Менеджер параллелльной обработки/сохренения данных из Excel-файла в АБС (без ручков)
        /// </summary>
        /// <param name="bigPartCode">Сохраняемое большой разовый отчет </param>
        /// <param name="colRefsTypes">Ссылки на данные (идентификаторов реестров и полей) </param>
        /// <param name="xlSharedTable">Строковые константы </param>
        /// <param name="docMan">Менеджер АБС для сохранения данных</param>
        public ConcurentManager(string bigPartCode, IList<ColRefDBType> colRefsTypes, SharedStringTable xlSharedTable, DocMan docMan, IProgress<ProgressExcelExchangeMessage> progress)
        {
            // The shared string table is kept for the parsers, which read cell texts through it.
            this.colRefsTypes = colRefsTypes;
            this.docManager = docMan;
            this.bigPartCode = bigPartCode;
            this.xlSharedTable = xlSharedTable;
            this.progress = progress;
            this.parcedParts = new SynchronizedCollection<ParserExcelPart>();
            this.lockerParsingThreadCounter = new object();
            // Starts unsignalled so the reader blocks once too many portions are outstanding,
            // until the save loop frees a slot.
            this.canProceedParsing = new AutoResetEvent(false);
            // Starts signalled so the first wait in the save loop passes without needing a prior
            // Set.
            this.canProceedSaveToDB = new AutoResetEvent(true);
            this.allDataSaved = new AutoResetEvent(false);
        }

        /// <summary>
        /// Portion numbers start at 1 and grow by one, because the save loop looks for portion 1
        /// first and then each next number.
        /// </summary>
        public ParserExcelPart getParser()
        {
            return new ParserExcelPart(this.currentParcerMo = this.currentParcerMo + 1, this);
        }

        public void writeRows(IEnumerable<IList<Cell>> Rows)
        {
            // The counter is reset for each file, so one manager can import several row sets one
            // after another.
            this.nowParsingThreadsCount = 0;
            this._partitionedEnumerator = new PartitionedEnumerator<IList<Cell>>(Rows);
            runParseAndSave();
        }

        private void runParseAndSave()
        {
            // While reading is still going on, lastPartNo stays at -1, so the save loop's stop
            // test cannot fire early.
            this.lastPartNo = -1;
            this.currentParcerMo = 0;
            int currentRow = 0;
            while (!this._partitionedEnumerator.EOF)
            {
                var pe = this.getParser();
                // fillBuffer returns how many rows it took, so currentRow is the file row index
                // where the next portion starts.
                currentRow = currentRow + pe.fillBuffer(currentRow, this._partitionedEnumerator.getPortion());
                lock (this.lockerParsingThreadCounter)
                {
                    // Counts portions that are parsing or waiting to be saved; it is decremented
                    // only when the save loop takes a portion, not when parsing ends.
                    this.nowParsingThreadsCount++;
                }
                // With a maximum of 2, a third outstanding portion makes the reader wait until a
                // saved portion signals canProceedParsing.
                if (this.nowParsingThreadsCount > maxParsingThreads)
                {
                    this.canProceedParsing.WaitOne();
                }
                Task.Factory.StartNew(() => pe.parceThenSave());
            }
            // Once every portion has been handed out, the last number becomes the stop point for
            // the save loop.
            this.lastPartNo = this.currentParcerMo;
            this.canProceedSaveToDB.Set();
            // Blocks the caller until the save loop has reached the last portion.
            this.allDataSaved.WaitOne();
        }

        /// <summary>
        /// Called by a parser when its portion is ready; portions may arrive in any order and wait
        /// in parcedParts until their turn.
        /// </summary>
        public void saveToDB(ParserExcelPart parser)
        {
            this.parcedParts.Add(parser);
            lock (this.lockerParsingThreadCounter)
            {
                if (!this.saveToDBLoopRunning)
                {
                    this.saveToDBLoopRunning = true;
                    Task.Factory.StartNew(saveToDBLoop);
                }
            }
            // Wakes the save loop so it checks whether the next portion in order has arrived.
            this.canProceedSaveToDB.Set();
        }

        private void saveToDBLoop()
        {
            bool stopIt = false;
            int nextPartNoToSave = 1;
            int savedCount = 0;
            while (!stopIt)
            {
                this.canProceedSaveToDB.WaitOne();
                stopIt = lastPartNo > 0 && nextPartNoToSave > lastPartNo;
                ParserExcelPart pp;
                // Saves as many consecutive portions as are ready; if portion 3 arrives before 2,
                // it stays queued until 2 is saved.
                while (null != (pp = this.findPart(nextPartNoToSave)))
                {
                    this.parcedParts.Remove(pp);
                    bool avoidWaining;
                    lock (this.lockerParsingThreadCounter)
                    {
                        // Frees a parsing slot as soon as a portion leaves the queue, before it is
                        // written to the database.
                        avoidWaining = (--this.nowParsingThreadsCount) <= maxParsingThreads;
                    }
                    if (avoidWaining)
                    {
                        this.canProceedParsing.Set();
                    }
                    // A portion with no data is not written and not reported, but it still moves
                    // the expected number forward.
                    if (pp.bigData.Any())
                    {
                        // Only rows of saved portions are counted in the progress total.
                        savedCount += pp.xlRowsCount;
                        this.docManager.saveBigDataPart(bigPartCode, pp.bigData);
                        partSaved(savedCount);
                    }
                    nextPartNoToSave = 1 + pp.partNo;
                    // Stops after the portion numbered lastPartNo is saved; the test only applies
                    // once lastPartNo has been set above zero.
                    stopIt = lastPartNo > 0 && nextPartNoToSave > lastPartNo;
                    if (stopIt)
                        break;
                }
            }
            lock (this.lockerParsingThreadCounter)
            {
                this.saveToDBLoopRunning = false;
            }
            this.allDataSaved.Set();
        }

        private ParserExcelPart findPart(int partNo)
        {
            lock (this.parcedParts.SyncRoot)
            {
                return this.parcedParts.FirstOrDefault((ParserExcelPart x) => partNo == x.partNo);
            }
        }

        private void partSaved(int savedCount)
        {
            if (null != this.progress)
            {
                // The custom format groups digits by three with spaces, so 1234567 is shown as "1
                // 234 567".
                this.progress.Report(new ProgressExcelExchangeMessage()
                {
                    messageID = ExcelExchangeNessages.rowsSaved,
                    messageText = string.Format("Загружено {0} строк", savedCount.ToString("### ### ###"))
                });
            }
        }
    }
}
