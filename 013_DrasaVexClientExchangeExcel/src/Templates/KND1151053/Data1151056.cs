/*
 * Exports the notification or correction form to Excel as one flat row per benefit and
 * beneficiary. Receiver pages come from the document's dynamic pages, and benefit and beneficiary
 * grid rows come from linear cell data fetched through the data portal. insertData fills the three
 * lists first. It then lazily enumerates a join of the lists, which is ten receiver cells plus
 * twenty benefit cells plus thirty-eight beneficiary cells per output row. As rows are written, it
 * advances the progress block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    class Data1151056 : SharedData
    {
        protected ExcelRepParams rp;
        /// <summary>
        /// Chooses between the correction and notification page codes, cell lists and grid codes.
        /// </summary>
        private bool isCorrectiom;
        /// <summary>
        /// Set by execData from the join's row count; step is one percent of it, so below 100 rows
        /// it is zero and progress advances on every row.
        /// </summary>
        private int MaxCount;
        private int step;

        /// <summary>
        /// Ten cells read from each receiver page; the value read from the first cell is the key
        /// that benefit rows are joined on.
        /// </summary>
        private static readonly string[] cells3 = new[] { "070000400003", "070000600003", "070000700003", "070001600003", "070000900003", "070000800003", "070001000003", "070001300003", "070001400003", "070001200003" };
        private static readonly string[] cells3Correction = new[] { "080000400003", "080000600003", "080000700003", "080001600003", "080000900003", "080000800003", "080001000003", "080001300003", "080001400003", "080001200003" };
        /// <summary>
        /// Width of a benefit row; column 1 holds the receiver key and is dropped on output.
        /// </summary>
        private static readonly int maxBenefit = 21;
        /// <summary>
        /// Width of a beneficiary row; columns 1 and 2 repeat the benefit keys and are dropped on
        /// output.
        /// </summary>
        private static readonly int maxBenefitor = 20 + 20;

        private Data1151056(ExcelRepParams rp) : base(rp.docFormNum, rp.docID){
			this.rp = rp;
            docMan.turnExchangeMode();//для получения ячеек с чекбоксом в значении  
        }

        public Data1151056(ExcelRepParams rp,bool isCorrectiom) : this(rp)
        {
            this.isCorrectiom = isCorrectiom;
        }

        protected override bool needThisWriter(Common.Templater.dataWriter dw)
        {
            return Report1151056.sheetNames.Contains(dw.writerName);
        }

        /// <summary>
        /// The three assign calls must run before execData is enumerated, because the join reads
        /// receiverOrgs, benefits and benefitors.
        /// </summary>
        public override void insertData()
        {
            assignReceivers();
            assignBenefits();
            assignBenefitors();

            var writer = WriterByName(Report1151056.sheetNames[0]);

            if (null != progressBlock)
            {
                this.progressBlock.SetAppearance(true, 1, 0);
                this.progressBlock.IsProgressBarVisible = true;
                this.progressBlock.Position = 0;
            }

            int i = 0;
            (execData()).ForEach(row => {writer.WriteRow(row); if((++i) > step) { i = 0; if (null != progressBlock) progressBlock.Position += 0.01; }});

            if (null != progressBlock) progressBlock.Position = 1;
        }

        /// <summary>
        /// Holds one joined result; benefitor is null when a benefit has no matching beneficiary
        /// row.
        /// </summary>
        class str2writer
        {
            public string[] org;
            public B2BGLinearStruct[] benefit;
            public B2BGLinearStruct[] benefitor;
            string[] ls2Str(int maxLen, B2BGLinearStruct[] als)
            {
                // A missing row becomes maxLen empty strings, so every output line keeps the same
                // width even without a beneficiary.
                if (null == als) return Enumerable.Repeat(string.Empty, maxLen).ToArray();

                return als.Select(ls => null == ls ? string.Empty : ls.cellValue).ToArray();
            }

            public string[] asStringArray()
            {
                string[] benef = ls2Str(maxBenefit, benefit);
                string[] benefr = ls2Str(maxBenefitor, benefitor); 

                // Produces 10 + 20 + 38 = 68 values by skipping the key columns already carried by
                // the preceding part.
                return org.Concat(benef.Skip(1)).Concat(benefr.Skip(2)).ToArray();
            }
        }

        IEnumerable<string []> execData()
        {
            // Receivers without a benefit row drop out. Each benefit row yields one line per
            // beneficiary matching its first two cells, or a single line with empty beneficiary
            // cells.
            var query = from org in receiverOrgs
                    join benefit in benefits on org[0] equals benefit[0].cellValue
                    join benefitor in benefitors on new { c1 = benefit[0].cellValue, c2 = benefit[1].cellValue} equals new { c1 = benefitor[0].cellValue, c2 = benefitor[1].cellValue}  into g
                    from suba in g.DefaultIfEmpty()
	                select new str2writer{org = org, benefit = benefit, benefitor = suba};

            // Count runs the whole join once; the foreach below runs it again to produce the rows.
            MaxCount = query.Count();
            step = MaxCount / 100;

            foreach (var writerStr in query)
            {
                yield return writerStr.asStringArray();
            }
        }


        
        private void assignReceivers()
        {
            receiverOrgs = new List<string[]>();

            if (isCorrectiom) assignReceiversCorrection();
            else assignReceiversNotification();
            
        }

        private void assignReceiversCorrection()
        {
            // Each index returned for the correction section is one receiver page, and its ten
            // cells are read in cells3Correction order.
            Func<string, int, int, string> getFromDoc = docMan.getDynaRowCellValue;

            foreach (int idxPage in docMan.getDynamicPagesIndexes("080000000000"))
            {
                var s = Enumerable.Repeat(string.Empty, cells3Correction.Length).ToArray();
                receiverOrgs.Add(s);

                int idx = 0;
                cells3Correction.ForEach(cell => s[idx++] = getFromDoc(cell, (int)CellBaseCurrTypes.Current, idxPage));
            }
        }

        private void assignReceiversNotification()
        {
            Func<string, int, int, string> getFromDoc = docMan.getDynaRowCellValue;

            foreach (int idxPage in docMan.getDynamicPagesIndexes("070000000000"))
            {
                var s = Enumerable.Repeat(string.Empty, cells3.Length).ToArray();
                receiverOrgs.Add(s);

                int idx = 0;
                cells3.ForEach(cell => s[idx++] = getFromDoc(cell, (int)CellBaseCurrTypes.Current, idxPage));
            }
        }

        private void assignBenefits()
        {
            benefits = LS2Rows(maxBenefit, getLS(codeLS_3));
        }



        private void assignBenefitors()
        {
            // Columns above 27 move ten places right, so column 28 is stored at position 38, and
            // positions 28 to 37 stay empty.
            benefitors = LS2Rows(maxBenefitor, getLS(codeLS_31), i => i > 27 ? i + 10 : i );
        }
        /// <summary>
        /// Функция конвертации списка B2BAllGridLinearStruct в массив аналог строки сетки
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        private IList<B2BGLinearStruct[]> LS2Rows(int maxColNo, IList<B2BGLinearStruct> lst, Func<int,int> translateColNo = null)
        {
            IList<B2BGLinearStruct[]> ret = new List<B2BGLinearStruct[]>();
            if (!lst.Any()) return (ret);

            int? currRowId = null;
            B2BGLinearStruct[] row = null;

            foreach (var item in lst)
            {
                if (!currRowId.HasValue || !currRowId.Equals(item.rowId))
                {
                    currRowId = item.rowId;
                    row = Enumerable.Repeat((B2BGLinearStruct)null, maxColNo).ToArray();
                    ret.Add(row);
                }

                if (item.colNum > 0 && item.colNum <= maxColNo)
                {
                    var colNo = (translateColNo==null ? item.colNum : translateColNo(item.colNum)); 
                    row[colNo - 1] = item;
                }
            }

            return ret;
        }

        /// <summary>
        /// Grid code parts for the benefit and beneficiary tables, which switch to the correction
        /// codes when isCorrectiom is set.
        /// </summary>
        private string codeLS_3 { get { return isCorrectiom ? "4" : "3"; } }
        private string codeLS_31 { get { return isCorrectiom ? "41" : "31"; } }

        /// <summary>
        /// Методом удалённого доступа получает список данных из таблицы b2b_all_grid_cells_linear в бин формате
        /// </summary>
        /// <param name="codePart">код в текстовом формате, который обозначает прямую привязку на страницу из шаблона документа</param>
        /// <returns> Полученная коллекция B2BAllGridLinearStruct (для последующего формирования реквизитов обычного Excel из данных грида)</returns>
        private IList<B2BGLinearStruct> getLS(string codePart)
        {
            // The row id list bounds the second fetch. With no ids, both bounds are passed as -1.
            var idList = Csla.DataPortal.Fetch<DrasaVex.Domain.BigData.Info.ListRowIdInfo>(
                                new DrasaVex.Domain.BigData.Criteria.ListRowIdInfoCriteria(rp.docID
                                        , codePart, rp.dbName, false, rp.tableName, null));

            return Csla.DataPortal.Fetch<DrasaVex.Domain.BigData.Info.LinearStruct>(
                new DrasaVex.Domain.BigData.Criteria.ListLinearStructCriteria(rp.docID
                                                     , codePart
                                                     , rp.dbName
                                                     , idList.RowIds.Any() ? idList.RowIds.Min() : -1
                                                     , idList.RowIds.Any() ? idList.RowIds.Max() : -1
                                                     , true, true, false, rp.tableName)).Rows;
        }

        /// <summary>
        /// Filled by the assign methods and consumed only by the join in execData.
        /// </summary>
        private IList<string[]> receiverOrgs;
        private IList<B2BGLinearStruct[] > benefits;
        private IList<B2BGLinearStruct[] > benefitors;
    }
}
