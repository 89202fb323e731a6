/*
 * Fills three CRS template sheets for one document: legal-entity accounts, their controlling
 * persons and individual accounts. insertData looks up the writers by sheet name and streams every
 * crsRow from CrsSheetsUtils.getAllRows. It routes each row by its isIndividual flag and advances
 * a progress bar as it goes. Legal-entity and individual rows are numbered separately from 1, and
 * controlling-person rows reuse the number of the account row they follow. Three further public
 * methods read fixed cell codes through docMan.
 */
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2025
{
    public class DataOESR:SharedData
    {
        /// <summary>
        /// Order matters: insertData takes its writers from indexes 0, 1 and 2, and needThisWriter
        /// admits only writers with these names.
        /// </summary>
        internal static readonly string[] sheetNames = new[] 
        {   "Счета ЮЛ (СБОЮЛ)", 
            "Контролирующие лица", 
            "Счета ФЛ",
        };


        /// <summary>
        /// Contains on a string array compares ordinally, so a writer name that differs in case or
        /// spacing is excluded.
        /// </summary>
        protected override bool needThisWriter(dataWriter dw)
        {
            return sheetNames.Contains(dw.writerName);
        }

        /// <summary>
        /// Each writer is checked for null before use, so a sheet without a writer is skipped.
        /// </summary>
        dataWriter writerYurL;
        dataWriter writerOvers;
        dataWriter writerFizL;

        /// <summary>
        /// Lengths of the empty string arrays each row starts from: 68 cells per legal-entity row,
        /// 32 per controlling-person row and 72 per individual row.
        /// </summary>
        private static int cntYurL = 68;
        private static int cntOvers = 32;
        private static int cntFizL = 72;

        private Guid _docId;

        private CrsSheetsUtils crsUtils;

        public DataOESR(string docFormNum, Guid docID)
          : base(docFormNum, docID)
        {
        }

        /// <summary>
        /// Current row during insertData; writeYurL and writeFizL read it through Row rather than a
        /// parameter, so they work only after the loop has set it.
        /// </summary>
        crsRow _row;
        crsRow Row { get { return _row; } }
        int yurRowNo;
        int fizRowNo;
        public override void insertData()
        {
            fizRowNo = 0;
            yurRowNo = 0;
            writerYurL = WriterByName(sheetNames[0]);
            writerOvers = WriterByName(sheetNames[1]);
            writerFizL = WriterByName(sheetNames[2]);

            if (null != progressBlock)
            {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0;
            }
            int cnt;

            IEnumerable<crsRow> crsRows = CrsSheetsUtils.getAllRows(docFormNum, docID, out cnt, docMan, "7");

            // The cast keeps this from integer division. For example, a cnt of 4 gives 0.25, so
            // the position moves through 0.25, 0.5, 0.75 and 1.0.
            double progressBarInc = 1 / (double)cnt;

            foreach( crsRow crsRow in crsRows)
            {
                _row = crsRow;
                if(Row.isIndividual)
                {
                    writeFizL();
                }
                else
                {
                    writeYurL();
                }

                if (null != progressBlock)
                {
                    progressBlock.Position = progressBarInc + progressBlock.Position;
                }
            }

            // Sets the bar to exactly 1, which covers rounding in the summed steps.
            if (null != progressBlock)
                progressBlock.Position = 1d;
        }

        private void writeYurL()
        {
            if (null == writerYurL) return;

            // The pre-increment numbers the first legal-entity row 1; the lambda supplies a new
            // array of cntYurL cells for the row to fill.
            writerYurL.WriteRow(Row.initYurL(++yurRowNo, () => new string[cntYurL]));

            if (null != writerOvers)
            {
                {   writerOvers.WriteRows(Row.initOvers(yurRowNo, () => new string[cntOvers]));
                }
            }
        }
        private void writeFizL()
        {
            if (null == writerFizL) return;

            // Individual rows have their own counter, which starts at 1.
            writerFizL.WriteRow(Row.initFizL(++fizRowNo, () => new string[cntFizL]));
        }

        /// <summary>
        /// Reads one static cell per fixed code and returns the 19 values keyed by the listed
        /// numbers; the keys are not contiguous.
        /// </summary>
        public Dictionary<uint,string> getПризнакОчитывющейся_ЛиквидированнаяОФР()
        {
            Dictionary<uint, string> kvp = new Dictionary<uint, string>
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

            return kvp.ToDictionary(kv => kv.Key, kv => docMan.getStaticRowCellValue(kv.Value));
        }

        /// <summary>
        /// Returns one three-value array per dynamic row index, in the order getDynamicRowsIndexes
        /// yields them; with no dynamic rows the list is empty.
        /// </summary>
        public IList<string[]> getОтозванныеЛицензии()
        {
            string[] codeIDs = new string[] { "700062200001", "700062200002", "700062200003" };
            IList<string []> res = new List<string []>();
            foreach (int idx in docMan.getDynamicRowsIndexes("700062200000"))
            {
                res.Add(codeIDs.Select(s => docMan.getDynaRowCellValue(s, idx)).ToArray());
            }

            return res;
        }

        /// <summary>
        /// Returns seven values, in the order of the codes listed.
        /// </summary>
        public string[] getОбщиеПараметрыОтчета()
        {
            string[] newParCodes = new string[] {   "600000200003", "600001300002", "600001400002",  
                "600001500002"
                , "600001700002", "600001800002"
                ,"600001900002"
            };
            return newParCodes.Select(s => docMan.getStaticRowCellValue(s)).ToArray();
        }
    }
}
