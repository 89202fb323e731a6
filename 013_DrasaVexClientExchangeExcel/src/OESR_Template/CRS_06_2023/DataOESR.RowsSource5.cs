/*
 * Fetches the form's rows with CrsSheetsUtils.getAllRows (section argument "5") and writes each
 * one to one of three sheets. Private persons go to the sheet for sheetNames[2]. Every other row
 * goes to sheetNames[0], and its controlling persons go to sheetNames[1]. insertData drives the
 * loop: it points _row at the current row, then the write methods read it through Row. It also
 * keeps the per-sheet row numbers and advances the optional progress block.
 */
using System;
using System.Linq;

using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.Excel.ExcelReport;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2023
{
    public class DataOESR: SharedData
    {
        /// <summary>
        /// ReportOESR pairs its style arrays with these names by index, so the order here must stay
        /// in step with it.
        /// </summary>
        internal static readonly string[] sheetNames = { "Счета ЮЛ (СБОЮЛ)", "Контролирующие лица", "Счета ФЛ" };
        dataWriter writerYurL,
            writerOvers,
            writerFizL;

        private Guid _docId;
        /// <summary>
        /// Each row buffer's length equals the number of columns in the matching ReportOESR style
        /// array: A..BL is 64, A..AB is 28 and A..BN is 66.
        /// </summary>
        private const int cntYurL = 64;
        private const int cntOvers = 28;
        private const int cntFizL = 66;

        private CrsSheetsUtils crsUtils = null;
        private crsRow _row = null;
        private crsRow Row
        {
            get { return _row; }
        }


        protected override bool needThisWriter(dataWriter dw)
        {
            return sheetNames.Contains(dw.writerName);
        }


        /// <summary>
        /// Sequence numbers written into the first sheet and the third sheet; the sheetNames[1]
        /// sheet has no counter of its own.
        /// </summary>
        int yurRowNo = 0;
        int fizRowNo = 0;

        public DataOESR(string docFormNum, Guid docID) 
            : base(docFormNum, docID) { }

        public override void insertData()
        {
            // Resets the counters so a repeated call numbers rows from 1 again.
            fizRowNo = 0;
            yurRowNo = 0;

            writerYurL = WriterByName(sheetNames[0]);
            writerOvers = WriterByName(sheetNames[1]);
            writerFizL = WriterByName(sheetNames[2]);

            if (null != progressBlock)
            {
                progressBlock.SetAppearance(true, 1);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0;
            }

            int cnt;
            var rows = CrsSheetsUtils.getAllRows(docFormNum, docID, out cnt, docMan, "5");
            // Each row moves the progress bar by an equal share, e.g. cnt = 4 gives 0.25 per row.
            var k = 1.0 / cnt;

            foreach (var row in rows)
            {
                _row = row;
                if (Row.isIndividual) writeFizL();
                else writeYurL();

                if (null != progressBlock)
                {
                    progressBlock.Position = k + progressBlock.Position;
                }
            }
            // Pins the bar to exactly 1 at the end, whatever the summed fractions came to.
            if (null != progressBlock)
                progressBlock.Position = 1;
        }

        private void writeYurL()
        {
            // When this sheet has no writer, the row's controlling persons are skipped as well.
            if (null == writerYurL)
                return;
            
            // Pre-increment makes numbering start at 1 and counts only rows that were actually
            // written.
            writerYurL.WriteRow(Row.initYurL(++yurRowNo, () => new string[cntYurL]));
            if (null != writerOvers)
            {
                // Reuses the just-assigned yurRowNo, so every controlling-person row carries the
                // number of its entity row.
                writerOvers.WriteRows(Row.initOvers(yurRowNo, () => new string[cntOvers]));
            }
        }


        private void writeFizL()
        {
            if (null == writerFizL)
                return;

            writerFizL.WriteRow(Row.initFizL(++fizRowNo, () => new string[cntFizL]));
        }        
    }
}
