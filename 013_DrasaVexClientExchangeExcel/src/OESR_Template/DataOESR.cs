/*
 * Feeds CRS rows into the worksheet writers. insertData fetches all rows for the document and
 * sends each one to the ФЛ or ЮЛ pair of sheets, depending on isIndividual, while moving a
 * progress bar in one-percent steps. The current row is kept in _row and shared through Row with
 * writeYurL and writeFizL. Two counters number the account lines per sheet, so each block of
 * controlling persons carries the number of the account line written just before it.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.Excel.ExcelReport;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    public class DataOESR : SharedData
    {
        protected internal static string[] sheetNames = { "Счета ЮЛ", "Контролирующие лица ЮЛ", "Счета ФЛ", "Контролирующие лица ФЛ" };

        // Вывод счетов ЮЛ
        dataWriter writerYurL,      writerYurOvers;
        // Вывод счетов ФЛ
        dataWriter writerFizL,      writerFizOvers;

        static int cntYurL = 50,    cntYurOvers = 26;
        static int cntFizL = 51,    cntFizOvers = 26;

        Guid _docId;                CrsSheetsUtils crsUtils;

        protected override Boolean needThisWriter(dataWriter dw)
        {
            // Only writers whose name exactly matches one of the four sheetNames are kept.
            return sheetNames.Contains(dw.writerName);
        }

        public DataOESR(string docFormNum, Guid docID) : base(docFormNum, docID)
        {
        }

        crsRow _row;

        crsRow Row
        {
            get
            {
                return _row;
            }
        }
        int yurRowNo = 0, fizRowNo = 0;

        public override void insertData()
        {
            yurRowNo = 0;       // Текущий ряд вывода для ЮЛ
            fizRowNo = 0;       // Текущий ряд вывода для ФЛ

            // Принимающие данные объекты
            
            // Вывод счетов ЮЛ
            writerYurL      = WriterByName(sheetNames[0]);
            writerYurOvers  = WriterByName(sheetNames[1]);

            // Вывод счетов ФЛ
            writerFizL      = WriterByName(sheetNames[2]);
            writerFizOvers  = WriterByName(sheetNames[3]);

            if (null != progressBlock)
            {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0;
            }

            int rows;     // Общее количество выходных строк

            // getAllRows also returns the total row count through rows, which sets the progress
            // step.
            var rowsEnum  = CrsSheetsUtils.getAllRows(docFormNum, docID, out rows, docMan, "4");
            // counter counts down from onePercent. For example, rows = 1000 gives onePercent = 10,
            // so every tenth row adds 0.01 and 100 steps reach 1.0. With fewer than 100 rows
            // onePercent is 0, so counter goes negative on the first row, never reaches 0, and the
            // bar jumps to 1 only at the end.
            int onePercent    = (rows / 100), counter = onePercent;

            foreach (var row in rowsEnum)
            {
                // The row is stored before the writers run, because they read it through Row.
                _row = row;
                if (Row.isIndividual)                 // роль отдельного физического лица
                {
                    writeFizL();
                }
                else
                    writeYurL();                     // Остальное - по форме юридического лица

                if (!(null == progressBlock) &&
                    (0 == (counter = counter - 1)))
                {
                    counter = onePercent;
                    progressBlock.Position += 0.01;
                }
            }
            if (null != progressBlock) progressBlock.Position = 1;
        }
        /// <summary>
        /// Действия в первой таблице CRS1-1 для юридического лица
        /// и контролирующих лиц
        /// </summary>
        void writeYurL()
        {
            #region Счета ЮЛ

            // With no account writer the row is skipped entirely, including its controlling
            // persons and the row-number increment.
            if (null == writerYurL) return;
            // The pre-increment numbers account lines from 1, and the factory supplies a fresh
            // array of cntYurL = 50 elements for each row.
            writerYurL.WriteRow(Row.initYurL(++yurRowNo, () => new string[cntYurL]));

            if (null == writerYurOvers) return;
            // The controlling persons reuse yurRowNo without incrementing it, which ties them to
            // the account line just written.
            writerYurOvers.WriteRows(Row.initYurOvers(yurRowNo, () => new string[cntYurOvers]));

            #endregion Счета ЮЛ

        }

        /// <summary>
        /// Действия в первой таблице CRS1-1 для физического лица
        /// и контролирующих лиц
        /// </summary>
        void writeFizL()
        {
            #region Счета ФЛ

            // Follows the same pattern as writeYurL, using the ФЛ writers, the fizRowNo counter
            // and arrays of cntFizL = 51 elements.
            if (null == writerFizL) return;
            writerFizL.WriteRow(Row.initFizL(++fizRowNo, () => new string[cntFizL]));

            if (null == writerFizOvers) return;
            writerFizOvers.WriteRows(Row.initFizOvers(fizRowNo, () => new string[cntFizOvers]));

            #endregion Счета ФЛ
        }
    }
}
