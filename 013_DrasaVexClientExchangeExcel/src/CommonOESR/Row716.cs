/*
 * Builds rows for form 716 by reading a sheet's values through DocMan, which serves static cells
 * by key and dynamic row groups by key and row index. getIsIndividual reads the kind of entity
 * from one static cell, and the base class caches that answer. Most getters join one value per
 * dynamic row into a single ';'-separated string. initOvers loops over the dynamic rows of block
 * 010005300000 and sets oversIdx before each setOversStringArray call, so getOversData in a
 * subclass reads the row currently being filled.
 */
using DrasaVex.Client.Exchange.DataManager.DocManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR {
    public abstract class Row716 : crsRow 
    {
        public delegate Row716 CreateRow716(int SheetNum, DocMan docMan);

        protected DocMan docMan;
        public Row716(int SheetNum, DocMan docMan) : base(SheetNum) { this.docMan = docMan; }

        protected int oversIdx;

        /// <summary>
        /// Upper-cases static cell 010002100003 and compares it with INDIVIDUAL; the base class
        /// caches the result, so this runs at most once per row object.
        /// </summary>
        protected override bool getIsIndividual() { 
            return cIndividual.Equals(crsExtractValue("010002100003").ToUpper()); 
        }

        protected override string crsExtractValue(string cellKey) {
            return string.IsNullOrEmpty(cellKey) ? string.Empty 
                : docMan.getStaticRowCellValue(cellKey, SheetNum);
        }

        /// <summary>
        /// Chooses the individual or entity group by isIndividual, then replaces the key's last two
        /// digits with the cell number: cellNo 5 on the entity key gives 010007300005. exceJoin
        /// joins the value from each dynamic row of the group.
        /// </summary>
        protected string getOrgData(int cellNo) {
            var key = isIndividual ? "010006300000" : "010007300000";
            var cellKey = key.Remove(key.Length - 2) + cellNo.ToString("00");
            return exceJoin(docMan.getDynamicRowsIndexes(key, SheetNum).Select(num => docMan.getDynaRowCellValue(cellKey, num, SheetNum)));
        }

        protected string getAddrData(int cellNo) {
            var key = "010004300000";
            var cellKey = key.Remove(key.Length - 2) + cellNo.ToString("00");
            return exceJoin(docMan.getDynamicRowsIndexes(key, SheetNum).Select(num => docMan.getDynaRowCellValue(cellKey, num, SheetNum)));
        }

        protected string getAbsID() {
            return string.Empty;
        }
        protected string getAbsID_Owner() {
            return string.Empty;
        }

        public override IList<IList<string>> initYurOvers(int rowNo, Func<string[]> rowFactory) {
            return initOvers(rowNo, rowFactory);
        }

        private string getResIndiciaInd() {
            return "getResIndiciaInd";
        }

        public override IList<IList<string>> initFizOvers(int rowNo, Func<string[]> rowFactory) {
            return initOvers(rowNo, rowFactory);
        }

        /// <summary>
        /// Reads the dynamic row held in oversIdx, so the value only matches the row being built
        /// while initOvers drives setOversStringArray.
        /// </summary>
        protected string getOversData(int cellNo) {
            var key = "0100053000" + cellNo.ToString("00");
            return docMan.getDynaRowCellValue(key, oversIdx, SheetNum);
        }

        protected string ForeignPhone() {
            return string.Empty;
        }
        protected string ForeignAddress() {
            return string.Empty;
        }

        /// <summary>
        /// Adds one factory row per dynamic row of block 010005300000, writes rowNo into column 0
        /// and lets the subclass fill the rest; returns an empty list when the block has no rows.
        /// </summary>
        public override IList<IList<string>> initOvers(int rowNo, Func<string[]> rowFactory) {
            IList<IList<string>> lst = new List<IList<string>>();

            foreach (var num in docMan.getDynamicRowsIndexes("010005300000", SheetNum)) {
                oversIdx = num;
                var row = rowFactory();
                lst.Add(row);
                row[0] = rowNo.ToString();
                setOversStringArray(row);
            }
            return lst;
        }
        protected abstract void setOversStringArray(string[] str);
    }
}
