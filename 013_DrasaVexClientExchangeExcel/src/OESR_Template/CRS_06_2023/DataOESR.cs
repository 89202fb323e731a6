/*
 * Exports CRS report rows into three Excel sheets: legal-entity accounts, controlling persons and
 * individual accounts. insertData fetches every row for the document and routes each one by its
 * isIndividual flag. Each routed row is filled into a fixed-width string array for its sheet and
 * passed to that sheet's writer. A legal-entity row and its controlling-person rows share one
 * running number, while individuals are numbered separately.
 */
#region
using System;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
#endregion

namespace DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2023 {
    /// <summary>
    /// данные для шаблонов с родственными ФОРМ-шаблонами OD_0023_CRS 
    /// </summary>
    public class DataOESR : SharedData {
        /// <summary>
        /// Order matters: insertData takes the writers by index 0, 1 and 2, and needThisWriter
        /// admits only writers whose name appears in this list.
        /// </summary>
        internal static readonly string[] sheetNames = new[] {"Счета ЮЛ (СБОЮЛ)", "Контролирующие лица", "Счета ФЛ"};

        private const int cntYurL = 64;
        private const int cntOvers = 28;
        private const int cntFizL = 66;

        private dataWriter writerYurL;
        private dataWriter writerOvers;
        private dataWriter writerFizL;

        private Guid _docId;
        private CrsSheetsUtils crsUtils;

        private crsRow _row;
        /// <summary>
        /// Running row numbers are reset at each insertData call and incremented before use, so the
        /// first row of each kind gets number 1.
        /// </summary>
        private int yurRowNo;
        private int fizRowNo;

        protected override bool needThisWriter(dataWriter dw) => sheetNames.Contains(dw.writerName);
        public DataOESR(string docFormNum, Guid docID) : base(docFormNum, docID) { }
        private crsRow Row { get => _row; }

        public override void insertData() {
            fizRowNo = 0;
            yurRowNo = 0;

            writerYurL = WriterByName(sheetNames[0]);    // СБОЮЛ
            writerOvers = WriterByName(sheetNames[1]);   // КиУ
            writerFizL = WriterByName(sheetNames[2]);    // ФлС

            if (null != progressBlock) {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0.0;
            }

            var allRows = CrsSheetsUtils.getAllRows(docFormNum, docID, out var dataRowsCount, docMan, "6");

            // Equal progress share per row; with 40 rows each row adds 0.025, and the closing
            // assignment of 1.0 absorbs any rounding drift.
            var onePart = 1.0 / dataRowsCount;

            foreach (var row in allRows) {
                _row = row;
                if (Row.isIndividual) {
                    writeFizL();
                } else {
                    writeYurL();  /// проверку на  Row.cAny  потно сломать ...
                }

                if (null != progressBlock) {
                    progressBlock.Position = onePart + progressBlock.Position;
                }
            }
            if (null != progressBlock) progressBlock.Position = 1.0;
        }

        private void writeYurL() {
            if (null == writerYurL) return;
            writerYurL.WriteRow(Row.initYurL(++yurRowNo, () => new string[cntYurL]));
            if (null != writerOvers) {
                // Controlling-person rows reuse yurRowNo without incrementing it, so the third
                // legal entity and all of its controlling persons carry number 3; if the
                // legal-entity writer is absent, the method returns before the increment.
                writerOvers.WriteRows(Row.initOvers(yurRowNo, () => new string[cntOvers]));
            }
        }

        private void writeFizL() {
            if (null == writerFizL) return;
            writerFizL.WriteRow(Row.initFizL(++fizRowNo, () => new string[cntFizL]));
        }
    }
}
