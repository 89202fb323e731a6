/*
 * Recalculates the summary sheets of a 2017 Rsv report from its per-person data and writes them
 * back into the report's cells. DoRecalc runs the steps in a fixed order. It loads the current
 * report cells (fKpr) and, for quarters 2 to 4, the actual report of the previous quarter
 * (fPrevKpr). It then sums every RsvData2017 subdocument into fMainRecs3 and fAddRecs3 and
 * rebuilds the records of sheet blocks 1, 2 and 4 into fRecs112, fRecs131 and fRecs132.
 * RecalcSection112 must run before the other two because it sets fOneMainRate, which they use when
 * creating new records. WriteCalculatedKprSections then runs on the main thread and replaces each
 * block whose list is not null.
 */
namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017
{
    using System;
    using DevExpress.Data;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DrasaVex.Client.Main.Common.Records;
    using DrasaVex.Client.Main.Common.Records.Core;
    using DrasaVex.Client.Main.Export.Cells;
    using DrasaVex.Client.Main.Pfr.Check.Common;
    using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017;
    using DrasaVex.Client.Main.Pfr.Dicts;
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.Client.Main.Pfr.Utils;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.CoreLib;
    using DrasaVex.CoreLib.Data;
    using DrasaVex.Domain;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.QueryRecords.Pfr;
    using DrasaVex.Domain.Queries;
    using System.Collections.Generic;
    using System.Linq;
    
    internal class Recalc_Rsv2017 : PfrRecalcBase
    {
        /// <summary>
        /// Progress goes 0 → 0.05 while loading, 0.05 → 0.85 during collection, then 0.9, 0.95 and
        /// 1.0. CheckForUserBreak is called between stages. The three RecalcSection calls read only
        /// the fields filled by the loaders and CollectSection3, so they must stay after them.
        /// </summary>
        protected override void DoRecalc()
        {
            this.fProgress.StopEnabled = true;
            this.fProgress.Position = 0.0;
            this.CheckForUserBreak();
            this.CheckForManualOverrideInStdRecalc();
            this.LoadCurrentKpr();
            this.LoadPrevKpr();
            this.fProgress.Position = 0.05;
            this.CheckForUserBreak();
            // Collection runs in its own progress block. CollectSection3 reports its position as a
            // 0..1 fraction of rows, and 0.05 and 0.85 are passed as the span for that block.
            this.fProgress.ExecuteProjected(delegate(IProgressBlock x)
            {
                x.StopEnabled = true;
                this.CollectSection3(x);
            }, 0.05, 0.85, ProjectedCaption.IgnoreCaption_IgnoreSubCaption);
            // RecalcSection112 sets fOneMainRate, which RecalcSection131 and RecalcSection132 copy
            // into any record they create, so this order must be kept.
            this.RecalcSection112();
            this.RecalcSection131();
            this.RecalcSection132();
            this.fProgress.Position = 0.9;
            this.CheckForUserBreak();
            // Writing the cells is marshalled to the main thread. RefreshDataInDocument and
            // StdRecalcDocument are called only after the new sheet data is written.
            this.fProgress.InvokeInMainThread(delegate
            {
                this.WriteCalculatedKprSections();
            });
            this.RefreshDataInDocument();
            this.fProgress.Position = 0.95;
            this.CheckForUserBreak();
            this.StdRecalcDocument();
            this.fProgress.Position = 1.0;
        }
        
        /// <summary>
        /// Builds the cell storage of the report being recalculated. Every Collect method reads
        /// from it, and the skip flags in RecalcSection112 and RecalcSection132 come from it.
        /// </summary>
        private void LoadCurrentKpr()
        {
            this.fKpr = StdReportStorage.CreateFromReportID(this.fReportID, this.fDoc.DocForm.FormNum, true);
        }
        
        /// <summary>
        /// Finds the actual Rsv document of the preceding quarter in the same year and stream, for
        /// example Quartal2 when the current period is Quartal3. Both fields are cleared first so
        /// that no previous values survive an early return. For Quartal1 or any other month, a
        /// missing period or a missing document, fPrevKpr stays null, and the Recalc methods then
        /// compare against empty collections.
        /// </summary>
        private void LoadPrevKpr()
        {
            this.fPrevDoc = null;
            this.fPrevKpr = null;
            B2WMonth lPrevB2WMonth = 0;
            switch (this.fDoc.Period.Month)
            {
                case B2WMonth.Quartal2:
                    lPrevB2WMonth = B2WMonth.Quartal1;
                    break;
                case B2WMonth.Quartal3:
                    lPrevB2WMonth = B2WMonth.Quartal2;
                    break;
                case B2WMonth.Quartal4:
                    lPrevB2WMonth = B2WMonth.Quartal3;
                    break;
                default:
                    return;
            }
            // The previous period is looked up by the current year, so a first-quarter report
            // never gets a previous one.
            Guid? lPrevPeriodID = WcfPeriodQueries.FindPeriodByYearAndB2WMonth_Solo(this.fDoc.Period.Year, lPrevB2WMonth);
            if (!lPrevPeriodID.HasValue)
            {
                return;
            }
            // Only the actual document of the Rsv form type in the current document's stream
            // counts.
            Guid? lPrevDocID = WcfDocQueries.GetActualDocInPeriod_Solo(this.fDoc.Stream.ID, lPrevPeriodID.Value, B2DocForms.Rsv.Type_Guid);
            if (!lPrevDocID.HasValue)
            {
                return;
            }
            this.fPrevDoc = RecordBase<DocSlot, Guid>.LoadRecord(lPrevDocID.Value);
            this.fPrevKpr = RoCellsStorage.LoadFromDoc(this.fPrevDoc);
        }
        
        /// <summary>
        /// Clears both accumulators and sums every RsvData2017 subdocument returned for this
        /// document, whichever document each one belongs to. Rows of other subdocument types only
        /// advance the progress. Main records are summed per code into fMainRecs3. Additional
        /// records are summed per code into fAddRecs3, together with counts of positive fees.
        /// </summary>
        private void CollectSection3(IProgressBlock aProgress)
        {
            this.fMainRecs3.Clear();
            this.fAddRecs3.Clear();
            // Holds one DocInfo per distinct DocID, so each other document and its context are
            // loaded once per collection, however many of its subdocuments appear.
            var lDocInfoCache = new Dictionary<Guid, DocInfo>();
            OiDataTable lSubDocsTable = WcfPfrFormQueries.Rsv2017_GetRsvAllActualSubDocs_Solo(this.fDoc.ID, false);
            OiDataColumn lColID = lSubDocsTable.FindColumn("ID");
            OiDataColumn lColPersonID = lSubDocsTable.FindColumn("PersonID");
            OiDataColumn lColSubdocType = lSubDocsTable.FindColumn("SubdocType");
            OiDataColumn lColDocID = lSubDocsTable.FindColumn("DocID");
            OiDataColumn lColDbNum = lSubDocsTable.FindColumn("DbNum");
            int lRowCount = lSubDocsTable.RowCount;
            int lPos = 0;
            foreach (OiDataRow lSubDocRow in lSubDocsTable.Rows)
            {
                Int64 lSubDocID = lSubDocRow.GetInt64(lColID);
                Guid? lPersonID = lSubDocRow.GetNuGuid(lColPersonID);
                PfrSubDocType lSubDocType = (PfrSubDocType)lSubDocRow.GetInt32(lColSubdocType);
                Guid lDocID = lSubDocRow.GetGuid(lColDocID);
                string lDbNum = lSubDocRow.GetString(lColDbNum);
                if (lSubDocType != PfrSubDocType.RsvData2017)
                {
                    lPos++;
                    // The position is the fraction of rows handled so far; the 3rd of 12 rows
                    // gives 3 / 12.0 = 0.25. With zero rows the loop body never runs, so there is
                    // no division by zero.
                    aProgress.Position = lPos / (double)lRowCount;
                    this.CheckForUserBreak();
                    continue;
                }
                DocInfo lDocinfo = this.GetDocInfo(lDocInfoCache, lDocID);
                RootRec lSubDoc = null;
                // Subdocuments of the document being recalculated are read through fDocContext
                // (passing true) and run CalculateAfterLoading. Those of other documents are read
                // through that document's own context (passing false) and run RecalcPastSums
                // against its separate cache.
                bool lIsCurrentDoc = lDocID == this.fDoc.ID;
                if (lIsCurrentDoc)
                {
                    lSubDoc = this.fDocContext.ReadSubDoc(lSubDocID, true) as RootRec;
                    lSubDoc.CalculateAfterLoading(this.fDocContext.CalcCache);
                }
                else
                {
                    lSubDoc = lDocinfo.DocContext.ReadSubDoc(lSubDocID, false) as RootRec;
                    lSubDoc.RecalcPastSums(lDocinfo.CalcCache);
                }
                CalcRec lRec = null;
                foreach (MainRec lMainRec in lSubDoc.MainRecs)
                {
                    // A code not seen yet yields no record here, so a new CalcRec is created and
                    // added under the code, or under an empty string when the code is null.
                    lRec = this.fMainRecs3.GetValueDef(lMainRec.Code);
                    if (lRec == null)
                    {
                        lRec = new CalcRec() { Code = lMainRec.Code };
                        this.fMainRecs3.Add(lRec.Code ?? "", lRec);
                    }
                    // Each running sum is rounded to two decimals after every addition, not once
                    // at the end. The Civil fields take the CivilBase values of the main record.
                    lRec.Fees1 = RoundToCents(lRec.Fees1 + lMainRec.Fees1);
                    lRec.Fees2 = RoundToCents(lRec.Fees2 + lMainRec.Fees2);
                    lRec.Fees3 = RoundToCents(lRec.Fees3 + lMainRec.Fees3);
                    lRec.Base1 = RoundToCents(lRec.Base1 + lMainRec.Base1);
                    lRec.Base2 = RoundToCents(lRec.Base2 + lMainRec.Base2);
                    lRec.Base3 = RoundToCents(lRec.Base3 + lMainRec.Base3);
                    lRec.Civil1 = RoundToCents(lRec.Civil1 + lMainRec.CivilBase1);
                    lRec.Civil2 = RoundToCents(lRec.Civil2 + lMainRec.CivilBase2);
                    lRec.Civil3 = RoundToCents(lRec.Civil3 + lMainRec.CivilBase3);
                    lRec.Tax1 = RoundToCents(lRec.Tax1 + lMainRec.Tax1);
                    lRec.Tax2 = RoundToCents(lRec.Tax2 + lMainRec.Tax2);
                    lRec.Tax3 = RoundToCents(lRec.Tax3 + lMainRec.Tax3);
                }
                foreach (AddRec lAddRec in lSubDoc.AddRecs)
                {
                    lRec = this.fAddRecs3.GetValueDef(lAddRec.Code);
                    if (lRec == null)
                    {
                        lRec = new CalcRec() { Code = lAddRec.Code };
                        this.fAddRecs3.Add(lRec.Code ?? "", lRec);
                    }
                    lRec.Fees1 = RoundToCents(lRec.Fees1 + lAddRec.Fees1);
                    lRec.Fees2 = RoundToCents(lRec.Fees2 + lAddRec.Fees2);
                    lRec.Fees3 = RoundToCents(lRec.Fees3 + lAddRec.Fees3);
                    lRec.Tax1 = RoundToCents(lRec.Tax1 + lAddRec.Tax1);
                    lRec.Tax2 = RoundToCents(lRec.Tax2 + lAddRec.Tax2);
                    lRec.Tax3 = RoundToCents(lRec.Tax3 + lAddRec.Tax3);
                    // Count1 to Count3 count the additional records with a fee above zero in that
                    // column. For fees 100, 0 and -5 in column 1, Count1 grows by one.
                    if (lAddRec.Fees1 > 0.0M)
                    {
                        lRec.Count1++;
                    }
                    if (lAddRec.Fees2 > 0.0M)
                    {
                        lRec.Count2++;
                    }
                    if (lAddRec.Fees3 > 0.0M)
                    {
                        lRec.Count3++;
                    }
                }
                // Only subdocuments of the current document are saved back after recalculation.
                // Those of other documents are only read.
                if (lIsCurrentDoc)
                {
                    this.fDocContext.SaveExistingSubDocIfChanged(lSubDocID, lSubDoc, false);
                }
                lPos++;
                aProgress.Position = lPos / (double)lRowCount;
                this.CheckForUserBreak();
            }
        }
        
        /// <summary>
        /// Returns the cached DocInfo for aDocID, creating it on first request. Creating one loads
        /// the document, gets its context and invalidates that context's cache before any
        /// subdocument is read. It also collects the year corrections for the document's stream and
        /// period. Each new DocInfo has its own empty calc cache.
        /// </summary>
        private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
        {
            DocInfo lRes = aCache.GetValueDef(aDocID);
            if (lRes == null)
            {
                lRes = new DocInfo();
                lRes.DocID = aDocID;
                lRes.Doc = RecordBase<DocSlot, Guid>.LoadRecord(aDocID);
                lRes.DocContext = PfrDocContextProvider.GetDocContext(lRes.Doc);
                lRes.DocContext.InvalidateCache();
                lRes.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(lRes.Doc.Stream.ID, lRes.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
                aCache.Add(aDocID, lRes);
            }
            return lRes;
        }
        
        /// <summary>
        /// Rebuilds the per-rate records of sheet block 1, which hold the Value11 and Value12
        /// grids. Records come from the current and previous cells and are filled with the section
        /// 3 main sums, then totals and month charges are derived. When the flag cell
        /// "010005900002" on sheet 0 is set, the method returns without assigning fRecs112, and
        /// WriteCalculatedKprSections then leaves block 1 untouched.
        /// </summary>
        private void RecalcSection112()
        {
            decimal lRate = 0;
            decimal lShareBase = 0;
            decimal lShareTax = 0;
            decimal lShareBasePL = 0;
            decimal lShareTaxPL = 0;
            Dictionary<string, CalcRec> lTab1 = null;
            Dictionary<string, CalcRec> lTab2 = null;
            if (KprCellsStorageEx.GetBool(this.fKpr, "010005900002", 0, 0))
            {
                return;
            }
            lTab1 = this.CollectSection11(this.fKpr);
            if (this.fPrevKpr != null)
            {
                lTab2 = this.CollectSection11(this.fPrevKpr);
            }
            else
            {
                lTab2 = new Dictionary<string, CalcRec>();
            }
            // Every rate code present in the previous quarter is kept in the current result, and
            // added as an empty record if the current sheets lack it. A rate used earlier in the
            // year therefore keeps its sheet.
            foreach (CalcRec lCmpRec in lTab2.Values)
            {
                CalcRec lRec = lTab1.GetValueDef(lCmpRec.Code);
                if (lRec == null)
                {
                    lRec = new CalcRec() { Code = lCmpRec.Code, IsActivated = true };
                    lTab1.Add(lRec.Code, lRec);
                }
                else
                {
                    lRec.IsActivated = true;
                }
            }
            foreach (CalcRec lRec in lTab1.Values)
            {
                lRec.ZeroLine11(30, true, true, true, true, true);
                lRec.ZeroLine11(40, true, true, true, true, true);
                lRec.ZeroLine11(50, true, true, true, true, true);
                lRec.ZeroLine11(51, true, true, false, false, false);
                lRec.ZeroLine11(60, true, true, true, true, true);
                lRec.ZeroLine11(61, true, true, true, true, true);
                lRec.ZeroLine11(62, true, true, true, true, true);
                lRec.ZeroLine12(30, true, true, true, true, true);
                lRec.ZeroLine12(40, true, true, false, false, false);
                lRec.ZeroLine12(50, true, true, true, true, true);
                lRec.ZeroLine12(60, true, true, true, true, true);
            }
            foreach (CalcRec lRec3 in this.fMainRecs3.Values)
            {
                // A main code with no rate codes for the year contributes nothing. Otherwise the
                // first candidate already present in lTab1 is used, and only when none is present
                // is a record created under the first candidate. Several main codes can thus land
                // on one rate record and add into the same lines.
                List<string> lRates = RsvCalcCommon.ConvertMainRateToRateCode2017(lRec3.Code, this.fDoc.Period.Year);
                bool lIsFomsNecessary = RsvCalcCommon.IsFomsNecessaryForMainRate2017(lRec3.Code);
                if (lRates == null || lRates.Count == 0)
                {
                    continue;
                }
                CalcRec lRec = null;
                foreach (string lRateCode in lRates)
                {
                    lRec = lTab1.GetValueDef(lRateCode);
                    if (lRec != null)
                    {
                        break;
                    }
                }
                if (lRec == null)
                {
                    lRec = new CalcRec() { Code = lRates[0], IsActivated = false };
                    lTab1.Add(lRec.Code, lRec);
                }
                lRec.IsActivated = true;
                lRec.AddToLineRsv11(30, 0, 0, lRec3.Fees1, lRec3.Fees2, lRec3.Fees3);
                lRec.AddToLineRsv11(50, 0, 0, lRec3.Base1, lRec3.Base2, lRec3.Base3);
                lRec.AddToLineRsv11(61, 0, 0, lRec3.Tax1, lRec3.Tax2, lRec3.Tax3);
                PfrRatesDicts.MainTariffInfo lTariff = PfrRatesDicts.GetMainTariff(lRec3.Code, this.fDoc.Period.Year);
                if (lTariff != null)
                {
                    lRec.LowRate = lTariff.EnsurPart + lTariff.CumulPart;
                    lRec.OverRate = lTariff.OverEnsurPart + lTariff.OverCumulPart;
                    if (lIsFomsNecessary)
                    {
                        lRec.FomsRate = lTariff.FomsPart;
                    }
                    if (lIsFomsNecessary)
                    {
                        lRec.AddToLineRsv12(30, 0, 0, lRec3.Fees1, lRec3.Fees2, lRec3.Fees3);
                    }
                }
            }
            // Drops records that are neither in the previous quarter nor fed by section 3. A
            // current sheet whose code is unused this quarter and absent last quarter disappears
            // when blocks are written.
            lTab1 = lTab1.Values.Where(aRec => aRec.IsActivated).ToDictionary(aRec => aRec.Code, aRec => aRec);
            foreach (CalcRec lRec in lTab1.Values)
            {
                // lRec2 is the previous quarter's record with the same code, or null. Every
                // CalcTotalColumns call receives it.
                CalcRec lRec2 = lTab2.GetValueDef(lRec.Code);
                lRec.CalcTotalColumns11(30, lRec2);
                lRec.CalcTotalColumns11(51, lRec2);
                lRec.Value11[50, 3] = RoundToCents((lRec.Value11[50, 3]).Denull() + (lRec.Value11[51, 3]).Denull());
                lRec.Value11[50, 4] = RoundToCents((lRec.Value11[50, 4]).Denull() + (lRec.Value11[51, 4]).Denull());
                lRec.Value11[50, 5] = RoundToCents((lRec.Value11[50, 5]).Denull() + (lRec.Value11[51, 5]).Denull());
                lRec.CalcTotalColumns11(50, lRec2);
                for (int lCol = 1; lCol <= 5; lCol++)
                {
                    lRec.Value11[40, lCol] = RoundToCents((lRec.Value11[30, lCol]).Denull() - (lRec.Value11[50, lCol]).Denull());
                }
                lRec.CalcTotalColumns11(61, lRec2);
                lShareBase = lRec2 != null ? (lRec2.Value11[51, 1]).Denull() : 0;
                PfrUtils.CalculateMonthCharges((lRec.Value11[51, 3]).Denull(), (lRec.Value11[51, 4]).Denull(), (lRec.Value11[51, 5]).Denull(), lShareBase, (lRec.Value11[51, 1]).Denull(), lRec.OverRate, out lShareTax, out lShareTaxPL, out lShareBasePL, out lRate, out lShareBase);
                lRec.Value11[62, 3] = lShareTax;
                lRec.Value11[62, 4] = lShareTaxPL;
                lRec.Value11[62, 5] = lShareBasePL;
                lRec.Value11[62, 2] = lShareTax + lShareTaxPL + lShareBasePL;
                lRec.Value11[62, 1] = lShareBase;
                for (int lCol = 1; lCol <= 5; lCol++)
                {
                    lRec.Value11[60, lCol] = RoundToCents((lRec.Value11[61, lCol]).Denull() + (lRec.Value11[62, lCol]).Denull());
                }
                lRec.CalcTotalColumns12(30, lRec2);
                lRec.CalcTotalColumns12(40, lRec2);
                for (int lCol = 1; lCol <= 5; lCol++)
                {
                    lRec.Value12[50, lCol] = RoundToCents((lRec.Value12[30, lCol]).Denull() - (lRec.Value12[40, lCol]).Denull());
                }
                lShareBase = lRec2 != null ? (lRec2.Value12[50, 1]).Denull() : 0;
                PfrUtils.CalculateMonthCharges((lRec.Value12[50, 3]).Denull(), (lRec.Value12[50, 4]).Denull(), (lRec.Value12[50, 5]).Denull(), lShareBase, (lRec.Value12[50, 1]).Denull(), lRec.FomsRate, out lShareTax, out lShareTaxPL, out lShareBasePL, out lRate, out lShareBase);
                lRec.Value12[60, 3] = lShareTax;
                lRec.Value12[60, 4] = lShareTaxPL;
                lRec.Value12[60, 5] = lShareBasePL;
                lRec.Value12[60, 2] = RoundToCents(lShareTax + lShareTaxPL + lShareBasePL);
                lRec.Value12[60, 1] = lShareBase;
            }
            // fOneMainRate is the code of the only rate record when exactly one remains, and null
            // for zero or several records.
            this.fRecs112 = lTab1.Values.ToList();
            this.fMainKprFeesCount = lTab1.Count;
            if (this.fMainKprFeesCount == 1)
            {
                this.fOneMainRate = lTab1.Values.First().Code;
            }
            else
            {
                this.fOneMainRate = null;
            }
        }
        
        /// <summary>
        /// Reads sheet block 1 into records keyed by the rate code in cell "010000100002". Sheets
        /// with an empty code are skipped. When two sheets share a code, the first one wins and the
        /// later one is ignored.
        /// </summary>
        private Dictionary<string, CalcRec> CollectSection11(IKprCellsStorage aCells)
        {
            Dictionary<string, CalcRec> lRes = new Dictionary<string, CalcRec>();
            int lSheetsCount = aCells.GetSheetsCount(1);
            for (int sheetNo = 0; sheetNo < lSheetsCount; sheetNo++)
            {
                string lCode = KprCellsStorageEx.GetString(aCells, "010000100002", sheetNo, 0);
                if (lCode.NotNullOrEmpty() && !lRes.ContainsKey(lCode))
                {
                    CalcRec lRec = new CalcRec() { Code = lCode, IsActivated = false };
                    lRec.ReadRsv_112(aCells, sheetNo);
                    lRes.Add(lCode, lRec);
                }
            }
            return lRes;
        }
        
        /// <summary>
        /// Rebuilds the sheet block 2 records, matched by reason code and tariff code. Unlike the
        /// other two Recalc methods, it has no flag that skips it.
        /// </summary>
        private void RecalcSection131()
        {
            List<CalcRec> lRecs = null;
            List<CalcRec> lPrevRecs = null;
            lRecs = this.CollectSection131(this.fKpr);
            if (this.fPrevKpr != null)
            {
                lPrevRecs = this.CollectSection131(this.fPrevKpr);
            }
            else
            {
                lPrevRecs = new List<CalcRec>();
            }
            if (this.fPrevKpr != null)
            {
                foreach (CalcRec lPrevRec in lPrevRecs)
                {
                    if (lPrevRec.Tariff13Code.NotNullOrEmpty() && lPrevRec.ReasonCode.NotNullOrEmpty())
                    {
                        CalcRec lRec = this.FindIn131(lRecs, lPrevRec.ReasonCode, lPrevRec.Tariff13Code);
                        if (lRec != null)
                        {
                            lRec.IsActivated = true;
                        }
                        else
                        {
                            lRec = new CalcRec()
                            {
                                Tariff13Code = lPrevRec.Tariff13Code,
                                ReasonCode = lPrevRec.ReasonCode,
                                FillCode = lPrevRec.FillCode,
                                ClassCode = lPrevRec.ClassCode,
                                AddRate = lPrevRec.AddRate,
                                IsActivated = true
                            };
                            lRecs.Add(lRec);
                        }
                    }
                }
            }
            foreach (CalcRec lRec in lRecs)
            {
                lRec.ZeroLine13(10, false, false, true, true, true);
                lRec.ZeroLine13(20, true, true, true, true, true);
                lRec.ZeroLine13(30, true, true, false, false, false);
                lRec.ZeroLine13(40, true, true, true, true, true);
                lRec.ZeroLine13(50, true, true, true, true, true);
            }
            // Only additional codes that RsvCalcCommon assigns to 131 are used. AddRate is written
            // onto the shared fAddRecs3 record when a tariff exists. Code "21" maps to reason "1"
            // and "22" to reason "2". Any other code keeps a null reason and so matches only a
            // record whose reason code is also null.
            foreach (CalcRec lRec3 in this.fAddRecs3.Values)
            {
                if (RsvCalcCommon.IsAddRateBelongsTo131(lRec3.Code))
                {
                    PfrRatesDicts.AddTariffInfo lTariff = PfrRatesDicts.GetAddTariff(lRec3.Code, this.fDoc.Period.Year);
                    if (lTariff != null)
                    {
                        lRec3.AddRate = lTariff.Rate;
                    }
                    string lReasonCode = null;
                    switch (lRec3.Code)
                    {
                        case "21":
                            lReasonCode = "1";
                            break;
                        case "22":
                            lReasonCode = "2";
                            break;
                    }
                    // The tariff code is ignored here, so the first record with this reason is
                    // used. A new record takes fOneMainRate as its tariff code, which is null
                    // unless block 1 ended with exactly one rate.
                    CalcRec lRec = this.FindIn131(lRecs, lReasonCode, "*");
                    if (lRec == null)
                    {
                        lRec = new CalcRec() { ReasonCode = lReasonCode, Tariff13Code = this.fOneMainRate, AddRate = lRec3.AddRate };
                        lRecs.Add(lRec);
                    }
                    lRec.IsActivated = true;
                    lRec.AddToLineRsv13(10, 0, 0, lRec3.Count1, lRec3.Count2, lRec3.Count3);
                    lRec.AddToLineRsv13(40, 0, 0, lRec3.Fees1, lRec3.Fees2, lRec3.Fees3);
                    lRec.AddToLineRsv13(50, 0, 0, lRec3.Tax1, lRec3.Tax2, lRec3.Tax3);
                }
            }
            lRecs = lRecs.Where(aRec => aRec.IsActivated).ToList();
            foreach (CalcRec lRec in lRecs)
            {
                // The previous-quarter record is matched by reason and tariff when the tariff is
                // known, otherwise by reason alone. A record without a reason code gets no
                // previous record.
                CalcRec lPrevRec = null;
                if (lRec.ReasonCode.NotNullOrEmpty())
                {
                    if (lRec.Tariff13Code.NotNullOrEmpty())
                    {
                        lPrevRec = this.FindIn131(lPrevRecs, lRec.ReasonCode, lRec.Tariff13Code);
                    }
                    else
                    {
                        lPrevRec = this.FindIn131(lPrevRecs, lRec.ReasonCode, "*");
                    }
                }
                lRec.CalcTotalColumns13(30, lPrevRec);
                lRec.CalcTotalColumns13(40, lPrevRec);
                for (int lCol = 1; lCol <= 5; lCol++)
                {
                    lRec.Value13[20, lCol] = RoundToCents((lRec.Value13[40, lCol]).Denull() + (lRec.Value13[30, lCol]).Denull());
                }
                lRec.CalcTotalColumns13(50, lPrevRec);
            }
            this.fRecs131 = lRecs;
        }
        
        /// <summary>
        /// Works like RecalcSection131 on sheet block 4, but matches by class code. When the flag
        /// cell "040001800002" on sheet 0 is set, it returns without assigning fRecs132, and block
        /// 4 is then not rewritten.
        /// </summary>
        private void RecalcSection132()
        {
            List<CalcRec> lRecs = null;
            List<CalcRec> lPrevRecs = null;
            if (KprCellsStorageEx.GetBool(this.fKpr, "040001800002", 0, 0))
            {
                return;
            }
            lRecs = this.CollectSection132(this.fKpr);
            if (this.fPrevKpr != null)
            {
                lPrevRecs = this.CollectSection132(this.fPrevKpr);
            }
            else
            {
                lPrevRecs = new List<CalcRec>();
            }
            if (this.fPrevKpr != null)
            {
                foreach (CalcRec lPrevRec in lPrevRecs)
                {
                    // A previous-quarter record is carried over only when its class, tariff and
                    // reason codes are all present, and it is matched on all three.
                    if (lPrevRec.ClassCode.NotNullOrEmpty() && lPrevRec.Tariff13Code.NotNullOrEmpty() && lPrevRec.ReasonCode.NotNullOrEmpty())
                    {
                        CalcRec lRec = this.FindIn132(lRecs, lPrevRec.ClassCode, lPrevRec.ReasonCode, lPrevRec.Tariff13Code);
                        if (lRec != null)
                        {
                            lRec.IsActivated = true;
                        }
                        else
                        {
                            lRec = new CalcRec()
                            {
                                Tariff13Code = lPrevRec.Tariff13Code,
                                ReasonCode = lPrevRec.ReasonCode,
                                FillCode = lPrevRec.FillCode,
                                ClassCode = lPrevRec.ClassCode,
                                AddRate = lPrevRec.AddRate,
                                IsActivated = true
                            };
                            lRecs.Add(lRec);
                        }
                    }
                }
            }
            foreach (CalcRec lRec in lRecs)
            {
                lRec.ZeroLine13(10, false, false, true, true, true);
                lRec.ZeroLine13(20, true, true, true, true, true);
                lRec.ZeroLine13(30, true, true, false, false, false);
                lRec.ZeroLine13(40, true, true, true, true, true);
                lRec.ZeroLine13(50, true, true, true, true, true);
            }
            foreach (CalcRec lRec3 in this.fAddRecs3.Values)
            {
                if (RsvCalcCommon.IsAddRateBelongsTo132(lRec3.Code))
                {
                    PfrRatesDicts.AddTariffInfo lTariff = PfrRatesDicts.GetAddTariff(lRec3.Code, this.fDoc.Period.Year);
                    if (lTariff != null)
                    {
                        lRec3.AddRate = lTariff.Rate;
                    }
                    // Codes "23" to "27" map to class codes "1" to "5". Any other code leaves a
                    // null class, which matches only a record whose class code is null.
                    string lClassCode = null;
                    switch (lRec3.Code)
                    {
                        case "23":
                            lClassCode = "1";
                            break;
                        case "24":
                            lClassCode = "2";
                            break;
                        case "25":
                            lClassCode = "3";
                            break;
                        case "26":
                            lClassCode = "4";
                            break;
                        case "27":
                            lClassCode = "5";
                            break;
                    }
                    // Matches on class only. Reason and tariff are passed as the "*" wildcard.
                    CalcRec lRec = this.FindIn132(lRecs, lClassCode, "*", "*");
                    if (lRec == null)
                    {
                        lRec = new CalcRec() { ClassCode = lClassCode, Tariff13Code = this.fOneMainRate, AddRate = lRec3.AddRate };
                        lRecs.Add(lRec);
                    }
                    lRec.IsActivated = true;
                    lRec.AddToLineRsv13(10, 0, 0, lRec3.Count1, lRec3.Count2, lRec3.Count3);
                    lRec.AddToLineRsv13(40, 0, 0, lRec3.Fees1, lRec3.Fees2, lRec3.Fees3);
                    lRec.AddToLineRsv13(50, 0, 0, lRec3.Tax1, lRec3.Tax2, lRec3.Tax3);
                }
            }
            lRecs = lRecs.Where(aRec => aRec.IsActivated).ToList();
            foreach (CalcRec lRec in lRecs)
            {
                CalcRec lPrevRec = null;
                // The previous record is matched by class, reason and tariff when the tariff is
                // known, otherwise by class alone. Without a class code there is no previous
                // record.
                if (lRec.ClassCode.NotNullOrEmpty())
                {
                    if (lRec.Tariff13Code.NotNullOrEmpty())
                    {
                        lPrevRec = this.FindIn132(lPrevRecs, lRec.ClassCode, lRec.ReasonCode, lRec.Tariff13Code);
                    }
                    else
                    {
                        lPrevRec = this.FindIn132(lPrevRecs, lRec.ClassCode, "*", "*");
                    }
                }
                lRec.CalcTotalColumns13(30, lPrevRec);
                lRec.CalcTotalColumns13(40, lPrevRec);
                for (int lCol = 1; lCol <= 5; lCol++)
                {
                    lRec.Value13[20, lCol] = RoundToCents((lRec.Value13[40, lCol]).Denull() + (lRec.Value13[30, lCol]).Denull());
                }
                lRec.CalcTotalColumns13(50, lPrevRec);
            }
            this.fRecs132 = lRecs;
        }
        
        /// <summary>
        /// Reads every non-empty sheet of block 2 into an inactive record, in sheet order.
        /// </summary>
        private List<CalcRec> CollectSection131(IKprCellsStorage aCells)
        {
            List<CalcRec> lRes = new List<CalcRec>();
            int lSheetsCount = aCells.GetSheetsCount(2);
            for (int sheetNo = 0; sheetNo < lSheetsCount; sheetNo++)
            {
                if (! aCells.IsSheetEmpty(2, sheetNo))
                {
                    CalcRec lRec = new CalcRec() { IsActivated = false };
                    lRec.ReadRsv_131(aCells, sheetNo);
                    lRes.Add(lRec);
                }
            }
            return lRes;
        }
        
        /// <summary>
        /// Reads the non-empty sheets of block 4. Sheets whose class code is empty are dropped, so
        /// every returned record has a class code.
        /// </summary>
        private List<CalcRec> CollectSection132(IKprCellsStorage aCells)
        {
            List<CalcRec> lRes = new List<CalcRec>();
            int lSheetsCount = aCells.GetSheetsCount(4);
            for (int sheetNo = 0; sheetNo < lSheetsCount; sheetNo++)
            {
                if (! aCells.IsSheetEmpty(4, sheetNo))
                {
                    CalcRec lRec = new CalcRec() { IsActivated = false };
                    lRec.ReadRsv_132(aCells, sheetNo);
                    if (lRec.ClassCode.NotNullOrEmpty())
                    {
                        lRes.Add(lRec);
                    }
                }
            }
            return lRes;
        }
        
        /// <summary>
        /// Returns the first record whose reason code equals aReasonCode. When aTariffCode is "*"
        /// the tariff is not compared; otherwise the record's tariff must also match, and the
        /// search continues past records whose tariff differs. For example, records (reason "1",
        /// tariff "A") and (reason "1", tariff "B") return the first one for "*" and the second one
        /// for "B".
        /// </summary>
        private CalcRec FindIn131(List<CalcRec> aList, string aReasonCode, string aTariffCode)
        {
            bool lIgnoreTariffCode = aTariffCode == "*";
            foreach (CalcRec lRec in aList)
            {
                if (lRec.ReasonCode == aReasonCode)
                {
                    if (! lIgnoreTariffCode)
                    {
                        if (lRec.Tariff13Code != aTariffCode)
                        {
                            continue;
                        }
                        return lRec;
                    }
                    return lRec;
                }
            }
            return null;
        }
        
        /// <summary>
        /// The class code must always match exactly. Reason and tariff are each compared unless
        /// passed as "*". The first record that passes is returned, or null if none does.
        /// </summary>
        private CalcRec FindIn132(List<CalcRec> aList, string aClassCode, string aReasonCode, string aTariffCode)
        {
            bool lIgnoreTariffCode = aTariffCode == "*";
            bool lIgnoreReasonCode = aReasonCode == "*";
            foreach (CalcRec lRec in aList)
            {
                if (lRec.ClassCode == aClassCode)
                {
                    if (lIgnoreTariffCode || lRec.Tariff13Code == aTariffCode)
                    {
                        if (lIgnoreReasonCode || lRec.ReasonCode == aReasonCode)
                        {
                            return lRec;
                        }
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Writes each non-null record list into its sheet block: fRecs112 to block 1, fRecs131 to
        /// block 2 and fRecs132 to block 4, the same blocks the Collect methods read. A block is
        /// cleared first; its first record goes on sheet 0 and every further record on a newly
        /// added sheet. An empty list leaves the block cleared, while a null list leaves the block
        /// as it was.
        /// </summary>
        private void WriteCalculatedKprSections()
        {
            StdReportDirectStorage lCells = StdReportDirectStorage.CreateFromReportID(this.fReportID);
            if (this.fRecs112 != null)
            {
                lCells.ClearSheetsBlock(1);
                bool lFirstRec = true;
                foreach (CalcRec lRec in this.fRecs112)
                {
                    int lSheetNo;
                    if (lFirstRec)
                    {
                        lSheetNo = 0;
                        lFirstRec = false;
                    }
                    else
                    {
                        lSheetNo = lCells.AddSheet(1);
                    }
                    lRec.WriteRsv_112(lCells, lSheetNo);
                }
            }
            if (this.fRecs131 != null)
            {
                lCells.ClearSheetsBlock(2);
                bool lFirstRec = true;
                foreach (CalcRec lRec in this.fRecs131)
                {
                    int lSheetNo;
                    if (lFirstRec)
                    {
                        lSheetNo = 0;
                        lFirstRec = false;
                    }
                    else
                    {
                        lSheetNo = lCells.AddSheet(2);
                    }
                    lRec.WriteRsv_131(lCells, lSheetNo);
                }
            }
            if (this.fRecs132 != null)
            {
                lCells.ClearSheetsBlock(4);
                bool lFirstRec = true;
                foreach (CalcRec lRec in this.fRecs132)
                {
                    int lSheetNo;
                    if (lFirstRec)
                    {
                        lSheetNo = 0;
                        lFirstRec = false;
                    }
                    else
                    {
                        lSheetNo = lCells.AddSheet(4);
                    }
                    lRec.WriteRsv_132(lCells, lSheetNo);
                }
            }
        }
        
        /// <summary>
        /// Holds everything loaded once for another document whose subdocuments are collected. Its
        /// own calc cache is the one passed to RecalcPastSums for that document's subdocuments.
        /// </summary>
        private class DocInfo
        {
            public Guid DocID;
            public DocSlot Doc;
            public PfrDocContext DocContext;
            public YearDocCorrections YearDocCorrections;
            public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
            
            public DocInfo()
            {
            }
        }
        
        /// <summary>
        /// Rounds to two decimals with Math.Round's default midpoint rule, which rounds to even, so
        /// 1.005 gives 1.00 while 1.015 gives 1.02.
        /// </summary>
        private static decimal RoundToCents(decimal aValue)
        {
            return Math.Round(aValue, 2);
        }
        
        private IKprCellsStorage fKpr;
        private DocSlot fPrevDoc;
        /// <summary>
        /// fPrevKpr is null when there is no previous quarter. Each Recalc method then uses empty
        /// previous collections, and CalcTotalColumns gets a null previous record.
        /// </summary>
        private IKprCellsStorage fPrevKpr;
        private int fMainKprFeesCount;
        /// <summary>
        /// fOneMainRate is set by RecalcSection112 and used as the tariff code of the block 2 and
        /// block 4 records created from additional rates.
        /// </summary>
        private string fOneMainRate;
        private List<CalcRec> fRecs112;
        private List<CalcRec> fRecs131;
        private List<CalcRec> fRecs132;
        /// <summary>
        /// fMainRecs3 and fAddRecs3 are keyed by section 3 main and additional codes and are
        /// cleared at the start of each CollectSection3 call.
        /// </summary>
        private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
        private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();
    }
}
