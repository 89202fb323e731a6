/*
 * Writes report rows into up to four sheet parts: ylAccounts, ylOverseer, flAccounts and
 * flOverseer. The constructor picks each part's parser binding out of the given list by the part's
 * type. insertData then fetches all rows, sends each one by isIndividual to writeFizL or
 * writeYurL, and advances the progress bar. Each write method numbers its account rows with its
 * own counter and gives the overseer rows built from the same source row that same number. The
 * current row is kept in Row so the loop and the write methods share it.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Domain;
using Microsoft.Practices.ObjectBuilder2;
using B2RowCollection = DrasaVex.Client.Main.ViewModel.DataGridSource.B2RowCollection;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    public class DataOESR : SharedData
    {
        //======================================
        protected IList<bindParserPart> couples;
        /// <summary>
        /// A binding stays null when no couple of the matching part type was given, and the write
        /// methods test HasValue before using it.
        /// </summary>
        protected bindParserPart? bindYurL;
        protected bindParserPart? bindYurOvers;
        protected bindParserPart? bindFizL;
        protected bindParserPart? bindFizOvers;

        //========================================
        public DataOESR(string docFormNum, Guid docID,
            List<bindParserPart> couples)
            : base(docFormNum, docID)
        {
            this.couples = couples;

            // With a null list all four bindings stay null; insertData then writes nothing and
            // only moves the progress bar.
            if (null != this.couples)
            {
                // FindIndex returns the first match, so if several couples share a part type only
                // the first one is bound.
                int bindYurLIndex = couples.FindIndex(
                (bindParserPart couple) => couple.part is ylAccounts);
                // The cast to bindParserPart? lets the conditional yield null when the part is
                // missing (index -1).
                this.bindYurL = (bindYurLIndex < 0)?
                    (bindParserPart?)null : couples[bindYurLIndex];

                int bindYurOversIndex = couples.FindIndex(
                    (bindParserPart couple) => couple.part is ylOverseer);
                this.bindYurOvers = (bindYurOversIndex < 0) ?
                    (bindParserPart?)null : couples[bindYurOversIndex];

                int bindFizLIndex = couples.FindIndex(
                (bindParserPart couple) => couple.part is flAccounts);
                this.bindFizL = (bindFizLIndex < 0) ?
                    (bindParserPart?)null : couples[bindFizLIndex];

                int bindFizOversIndex = couples.FindIndex(
                    (bindParserPart couple) => couple.part is flOverseer);
                this.bindFizOvers = (bindFizOversIndex < 0) ?
                    (bindParserPart?)null : couples[bindFizOversIndex];
            }

            yurRowNo = fizRowNo = 0;
        }

        //======================================
        crsRow _row = null;
        /// <summary>
        /// Holds the row being written. insertData sets it before calling writeFizL or writeYurL,
        /// which read it.
        /// </summary>
        protected crsRow Row
        {
            set { _row = value; }
            get { return _row; }
        }

        //======================================
        int fizRowNo, yurRowNo;

        //======================================
        public override void insertData()
        {
            //=========================
            if (null != this.progressBlock)
            {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0;
            }

            //=========================
            if (bindYurL.HasValue || bindFizL.HasValue)
            {
                //--------------------
                int size;
                // size receives the row count and is used only to pace the progress bar.
                var rows = CrsSheetsUtils.getAllRows(
                    docFormNum, docID, out size, docMan, "4");

                //--------------------
                int percentage, i = (percentage = size / 100);
                // percentage is size/100 and i counts down from it; each time i reaches 0 it is
                // reset and the bar moves 0.01. With size 200 that happens every 2 rows, 100 steps
                // up to 1.0. Below 100 rows percentage is 0, so i goes negative at once and the
                // bar stays still until the final set to 1.
                foreach (crsRow row in rows)
                {
                    //--------------------
                    Row = row;

                    //--------------------
                    if (Row.isIndividual)
                        writeFizL();
                    else
                        writeYurL();

                    //--------------------
                    if (null != progressBlock && 0 == --i)
                    {
                        i = percentage;
                        progressBlock.Position += 0.01;
                    }
                }
            }

            // Runs after the loop and also when no account part is bound, so a present bar always
            // ends at 1.
            if (null != progressBlock)
                progressBlock.Position = 1;
        }

        //======================================
        string[] G(bindParserPart? bind)
        {
            // Supplies a blank row sized to the part's column count, and the cast requires the
            // bound part to be a partOESR. It is passed as a delegate, so the blank row is built
            // only when initFizL or initYurL invokes it.
            return ((partOESR)bind.Value.part).getRowString();
        }

        //======================================
        void writeFizL()
        {
            // Individual rows are dropped when no flAccounts part is bound, so no flOverseer rows
            // are written for them either. ++fizRowNo numbers accounts from 1, and the overseer
            // rows reuse that number.
            if (!bindFizL.HasValue) return;

            //------
            bindFizL.Value.parser.largeGridRowWrite(
                Row.initFizL(++fizRowNo, () => G(bindFizL)));

            //------
            if (bindFizOvers.HasValue)

                Row.initFizOvers(fizRowNo, () => G(bindFizOvers)).
                    ForEach((IList<string> str) => 
                        bindFizOvers.Value.parser.largeGridRowWrite(str));
        }

        //======================================
        void writeYurL()
        {
            // Mirrors writeFizL with its own counter: ++yurRowNo numbers accounts from 1, and each
            // row returned by initYurOvers carries the same number and is written as its own grid
            // row.
            if (!bindYurL.HasValue) return;

            //------
            bindYurL.Value.parser.largeGridRowWrite(
                Row.initYurL(++yurRowNo, () => G(bindYurL)));

            //------
            if (bindYurOvers.HasValue)

                Row.initYurOvers(yurRowNo, () => G(bindYurOvers)).
                    ForEach((IList<string> str) => 
                        bindYurOvers.Value.parser.largeGridRowWrite(str));
        }
    }
}
