/*
 * Recalculates a 2021 Ndfl document and rebuilds sheet block 2 of its report storage from the
 * Ndfl6Data2021 subdocuments. DoRecalc first reports duplicate or unlinked subdocuments and may
 * stop on the user's answer, then loads the report storage and reads a cell whose value 1 turns
 * off the block-2 aggregation. Process2Ndfl walks the subdocument rows, saves changed subdocuments
 * of the main document, and passes each record to CollectDataFor12, which sums amounts into one
 * S2CalcRec per rate and tax code. The totals are ordered, matched with stored SumRetAgent values
 * and written back on the main thread, and the standard document recalculation runs last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl {
    internal class Recalc_Ndfl_2021 : PfrRecalcBase {
        /// <summary>
        /// Per-document bundle cached by GetDocInfo, so subdocuments of documents other than the
        /// main one are read through one context per document ID.
        /// </summary>
        private class DocInfo {
            public Guid DocID;
            public DocSlot Doc;
            public PfrDocContext DocContext;
            public IPfrCalcCacheStorage CalcCache = new PfrCalcCacheStorage();
        }

        /// <summary>
        /// Running totals for one rate and tax-code pair, which become one sheet of block 2;
        /// CollectDataFor12 fills them and WriteCalculatedKprChanges writes them out.
        /// </summary>
        internal class S2CalcRec {
            internal decimal Rate;
            internal int TaxCode;
            internal string Kbk;
            internal decimal IncomeSum;
            internal decimal MDeductSum;
            internal decimal YDeductSum;
            internal decimal TotalDeductSum;
            internal decimal Income_Dividents;
            internal decimal Income_Work;
            internal decimal Income_Civil;
            internal int PersonsCount;
            internal decimal CalculTax;
            internal decimal CalculTaxDividents;
            internal decimal TakenTax;
            internal decimal OvertakenTax;
            internal decimal TransferredTax;
            internal decimal NonTakenIncome;
            internal decimal NonTakenTax;
            internal decimal AdvancePayment;
            internal decimal CurIncome_Dividents;
            internal decimal CurCalculTax_Dividents;
            internal decimal SumRetAgent;
            internal bool Flag;
            internal int TableIndex;
        }

        private IKprCellsStorage fKpr;
        private bool fIsCorrection;
        private bool fDontRecalc12;
        private DateTime fActualDate;
        private bool fNeedSaveKpr;
        /// <summary>
        /// Keyed by rate and tax code; the KBK comes from the first income that created the entry
        /// and is not part of the key.
        /// </summary>
        private Dictionary<Tuple<decimal /* rate */, int /* taxCode */>, S2CalcRec> fRateKbkItems;
        /// <summary>
        /// Number of valid entries at the start of fRateUsedItems; reset to zero for every sheet.
        /// </summary>
        private int fRateUsedItemsCount;
        /// <summary>
        /// Per-sheet scratch list of the distinct S2CalcRec entries touched by that sheet's
        /// incomes, in order of first use; entries past fRateUsedItemsCount are stale.
        /// </summary>
        private S2CalcRec[] fRateUsedItems = new S2CalcRec[1000];

        /// <summary>
        /// Built by SortAndProcessYDeductsOnCollectedRateKbkItems and used as the sheet order when
        /// block 2 is rewritten.
        /// </summary>
        private List<S2CalcRec> fSortedRateKbkItems;

        protected override void DoRecalc() {
            fProgress.StopEnabled = true;
            fProgress.Position = 0;
            CheckForUserBreak();
            // If collisions are found and the user answers No, the recalculation ends here and
            // nothing is written.
            if (!CheckAndAskAboutCollisions())
                return;
            CheckForUserBreak();

            fIsCorrection = fDoc.IsCorrection();
            // With no period begin date, today's date is used for the KBK and tax-code lookup in
            // CollectDataFor12.
            fActualDate = fDoc.Period.BeginDate.Denull(DateTime.Today);
            LoadCurrentKpr();
            fNeedSaveKpr = false;
            // The storage must be loaded first, because this flag and the stored SumRetAgent
            // values are read from it.
            fDontRecalc12 = fKpr.GetInt("020001900003", 0, 0, 0) == 1;

            fProgress.Position = 0.05;
            CheckForUserBreak();

            // Progress from Process2Ndfl is projected into the 0.05–0.85 span of the outer bar.
            fProgress.ExecuteProjected(
                x => {
                    x.StopEnabled = true;
                    Process2Ndfl(x);
                }, 0.05, 0.85
            );

            // Set only when the aggregation ran; the storage write is marshalled to the main
            // thread and the document data is refreshed afterwards.
            if (fNeedSaveKpr) {
                fProgress.InvokeInMainThread(
                    () => WriteCalculatedKprChanges()
                 );
                RefreshDataInDocument();
            }

            fProgress.Position = 0.95;
            CheckForUserBreak();

            // Runs after block 2 has been rewritten, so the standard recalculation sees the new
            // values.
            StdRecalcDocument();

            fProgress.Position = 1;
        }

        private void LoadCurrentKpr() {
            fKpr = StdReportStorage.CreateFromReportID(fReportID, fDoc.DocForm.FormNum, true);
        }

        private static decimal RoundToCents(decimal aValue) {
            return Math.Round(aValue, 2);
        }

        private static decimal RoundToRoubles(decimal aValue) {
            return Math.Round(aValue, 0);
        }

        /// <summary>
        /// Collects totals from every actual Ndfl6Data2021 subdocument returned for the document,
        /// then, unless the aggregation is turned off, orders them and restores each SumRetAgent
        /// from the current storage.
        /// </summary>
        private void Process2Ndfl(IProgressBlock aProgress) {
            fRateKbkItems = new Dictionary<Tuple<decimal, int>, S2CalcRec>();
            var aDocInfos = new Dictionary<Guid, DocInfo>();
            var aQuery = WcfPfrFormQueries.Ndfl2021_GetAllActualSubDocs_Solo(fDoc.ID, false);
            var col_ID = aQuery.FindColumn(nameof(PfrSubDocsSolo.ID));
            var col_PersonID = aQuery.FindColumn(nameof(PfrSubDocsSolo.PersonID));
            var col_SubdocType = aQuery.FindColumn(nameof(PfrSubDocsSolo.SubdocType));
            var col_DocID = aQuery.FindColumn(nameof(PfrSubDocsSolo.DocID));
            var col_DbNum = aQuery.FindColumn(nameof(PfrSubDocsSolo.DbNum));
            var col_SheetNum = aQuery.FindColumn(nameof(PfrSubDocsSolo.SheetNum));
            foreach (var aQueryRow in aQuery.Rows.IterateWithProgress(aProgress)) {
                var aRowID = aQueryRow.GetInt64(col_ID);
                var aPersonID = aQueryRow.GetNuGuid(col_PersonID);
                var aSubDocType = (PfrSubDocType)aQueryRow.GetInt32(col_SubdocType);
                var aDocID = aQueryRow.GetGuid(col_DocID);
                var aDbNum = aQueryRow.GetString(col_DbNum);
                var aSheetNum = aQueryRow.GetNuInt32(col_SheetNum);
                // Rows of any other subdocument type are read for their columns but otherwise
                // ignored.
                if (aSubDocType == PfrSubDocType.Ndfl6Data2021) {
                    var aDocInfo = GetDocInfo(aDocInfos, aDocID);
                    RootRec aRec = null;
                    // Subdocuments of the main document are read with the flag set and saved if
                    // changed; those of other documents are read without it through their cached
                    // context and never saved.
                    var aIsMainDoc = aDocID == fDoc.ID;
                    if (aIsMainDoc) {
                        aRec = fDocContext.ReadSubDoc(aRowID, true) as RootRec;
                        fDocContext.SaveExistingSubDocIfChanged(aRowID, aRec, false);
                    } else {
                        aRec = aDocInfo.DocContext.ReadSubDoc(aRowID, false) as RootRec;
                    }
                    if (!fDontRecalc12) {
                        CollectDataFor12(aRec);
                    }
                }
            }

            CheckForUserBreak();

            // From here on fSortedRateKbkItems holds the final order; the stored block must be
            // read before WriteCalculatedKprChanges clears it.
            if (!fDontRecalc12) {
                SortAndProcessYDeductsOnCollectedRateKbkItems();
                var aKprSheets = fKpr.GetSheetsCount(2);
                for (var i = 0; i < aKprSheets; i++) {
                    var curRate = fKpr.GetDecimal("020000100003", i, 0);
                    var curKbk = fKpr.GetString("020000200003", i, 0);
                    var curSum = fKpr.GetMoney("020001800003", i, 0);
                    // A stored sheet's SumRetAgent goes to the first ordered item with the same
                    // rate and KBK; a stored sheet with no such item is not carried over, and
                    // items with no stored sheet keep zero.
                    foreach (var aItem in fSortedRateKbkItems) {
                        if (curRate == aItem.Rate && curKbk == aItem.Kbk) {
                            aItem.SumRetAgent = curSum;
                            break;
                        }
                    }
                }

                // Tells DoRecalc to rewrite block 2 even when no items were collected.
                fNeedSaveKpr = true;
            }
        }

        /// <summary>
        /// Same flow as Process2Ndfl, but it queries the main section of the current context only
        /// and decides whether to save by comparing the record's document ID with the context's.
        /// </summary>
        private void Process2Ndfl_Old(IProgressBlock aProgress) {
            var aQuery = fDocContext.QuerySubdocs("main", new List<Domain.Enums.PfrSubDocType> { Domain.Enums.PfrSubDocType.Ndfl6Data2021 }, false);
            var aCnt = aQuery.Count;
            var aCur = 0;
            fRateKbkItems = new Dictionary<Tuple<decimal, int>, S2CalcRec>();
            aProgress.Position = 0.1;
            foreach (var aItem in aQuery) {
                aCur++;
                aProgress.Position = 0.1 + 0.9 * aCur / (aCnt + 1);
                CheckForUserBreak();
                var aRec = fDocContext.ReadSubDoc(aItem.ID, true) as RootRec;
                if (aRec != null) {
                    var aIsMainDoc = aRec.Doc.ID == fDocContext.DocId;
                    if (aIsMainDoc) {
                        fDocContext.SaveExistingSubDocIfChanged(aItem.ID, aRec, false);
                    }
                    if (!fDontRecalc12) {
                        CollectDataFor12(aRec);
                    }
                }
            }

            if (!fDontRecalc12) {
                SortAndProcessYDeductsOnCollectedRateKbkItems();
                var aKprSheets = fKpr.GetSheetsCount(2);
                for (var i = 0; i < aKprSheets; i++) {
                    var curRate = fKpr.GetDecimal("020000100003", i, 0);
                    var curKbk = fKpr.GetString("020000200003", i, 0);
                    var curSum = fKpr.GetMoney("020001800003", i, 0);
                    foreach (var aItem in fSortedRateKbkItems) {
                        if (curRate == aItem.Rate && curKbk == aItem.Kbk) {
                            aItem.SumRetAgent = curSum;
                            break;
                        }
                    }
                }

                fNeedSaveKpr = true;
            }
        }

        /// <summary>
        /// Adds one subdocument record to fRateKbkItems, sheet by sheet; each sheet updates only
        /// the entries its own incomes map to, plus its chosen preferred entry.
        /// </summary>
        private void CollectDataFor12(RootRec aRec) {
            // Cancelling records and records without a resident status add nothing.
            if (aRec.CorrType == PfrCorrType.Cancelling)
                return;
            var aResidentStatus = aRec.ResidentStatus;
            if (aResidentStatus == null)
                return;
            var aStatus = aRec.ResidentStatus.Value;

            decimal aRate, aTax;
            // All incomes of a sheet use the sheet's rate, so every entry touched by one sheet has
            // that rate.
            foreach (var aSheet in aRec.Sheets) {
                aRate = aSheet.Rate;
                aTax = 0;
                // Resetting the count starts a new per-sheet list; the array itself is reused.
                fRateUsedItemsCount = 0;
                var aIncomes = aSheet.StructuredIncomes;
                foreach (var aIncome in aIncomes.AllIncomes()) {
                    S2CalcRec aItem = null;
                    var aIsDividents = false;
                    decimal aIncomeSum = 0;
                    decimal aDeductDividentsSum = 0;
                    // The tax code and KBK depend on the income code, resident status, sheet rate
                    // and fActualDate; the key ignores the KBK.
                    NdflDicts.GetKbkAndTaxCodeByIncome(aIncome.ID, aStatus, aRate, fActualDate, true, out int aTaxCode, out string aKbk);
                    var aKey = new Tuple<decimal, int>(aRate, aTaxCode);
                    aItem = fRateKbkItems.GetValueDef(aKey);
                    if (aItem == null) {
                        aItem = new S2CalcRec() { Rate = aRate, TaxCode = aTaxCode, Kbk = aKbk };
                        fRateKbkItems.Add(aKey, aItem);
                    }
                    var aAlreadyIncludedInUsed = false;
                    // Linear scan by reference, so an entry is listed once per sheet however many
                    // of the sheet's incomes map to it.
                    for (var i = 0; i < fRateUsedItemsCount; i++) {
                        if (object.ReferenceEquals(aItem, fRateUsedItems[i])) {
                            aAlreadyIncludedInUsed = true;
                            break;
                        }
                    }
                    if (!aAlreadyIncludedInUsed) {
                        fRateUsedItemsCount++;
                        fRateUsedItems[fRateUsedItemsCount - 1] = aItem;
                    }
                    aItem.IncomeSum = aItem.IncomeSum + aIncome.Sum;

                    // Only the listed income codes are split into the dividend, work and civil
                    // totals; every code still counts in IncomeSum above.
                    switch (aIncome.ID) {
                        case 1010:
                            aIsDividents = true;
                            aItem.Income_Dividents = aItem.Income_Dividents + aIncome.Sum;
                            aIncomeSum = aIncome.Sum;
                            break;

                        case 2000:
                        case 2002:
                        case 2003:
                        case 2012:
                        case 2013:
                        case 2014:
                        case 2300:
                        case 2530:
                        case 2760:
                        case 2762:
                            aItem.Income_Work = aItem.Income_Work + aIncome.Sum;
                            break;

                        case 2001:
                        case 2010:
                            aItem.Income_Civil = aItem.Income_Civil + aIncome.Sum;
                            break;

                        default:
                            break;
                    }

                    // Deductions with ID 0 or a zero sum are ignored; the rest add to the entry's
                    // MDeductSum, and under code 1010 they also reduce that income's taxable base.
                    foreach (var aDeduct in aIncome.Deducts) {
                        if (aDeduct.ID == 0 || aDeduct.Sum == Decimal.Zero)
                            continue;
                        aItem.MDeductSum = aItem.MDeductSum + aDeduct.Sum;
                        if (aIsDividents) {
                            aDeductDividentsSum += aDeduct.Sum;
                        }
                    }

                    // Tax on code 1010 is computed per income, never below zero, and rounded to
                    // whole units before summing: 10000 income with 2000 deductions at rate 13
                    // gives 8000 × 13 / 100 = 1040.
                    if (aIsDividents) {
                        {
                            aIncomeSum = Math.Max(aIncomeSum - aDeductDividentsSum, Decimal.Zero);
                            aTax += RoundToRoubles(aIncomeSum * aRate / 100);
                        }
                    }
                }

                // Each sheet adds exactly one to PersonsCount of every entry it touched.
                for (var i = 0; i < fRateUsedItemsCount; i++) {
                    fRateUsedItems[i].PersonsCount++;
                }

                // The first listed entry with rate 13 and tax code 1205, or rate 15 and tax code
                // 1320, receives the sheet-level amounts; rate-13 entries with another code are
                // passed over.
                S2CalcRec aPreferItem = null;
                for (var i = 0; i < fRateUsedItemsCount; i++) {
                    var aItem = fRateUsedItems[i];
                    if (aItem.Rate == 13) {
                        if (aItem.TaxCode != 1205)
                            continue;
                        aPreferItem = aItem;
                        break;
                    }
                    if (aItem.Rate == 15 && aItem.TaxCode == 1320) {
                        aPreferItem = aItem;
                        break;
                    }
                }

                // With no such entry, the first entry the sheet touched is used; a sheet without
                // incomes has none and its sheet-level amounts are dropped.
                if (aPreferItem == null && fRateUsedItemsCount > 0) {
                    aPreferItem = fRateUsedItems[0];
                }
                // The year deductions are added only when NdflDicts allows them for the sheet's
                // rate.
                if (aPreferItem != null && NdflDicts.IsAnyYearDeductAllowed(aRate)) {
                    foreach (var aYDeduct in aSheet.YDeducts) {
                        aPreferItem.YDeductSum = aPreferItem.YDeductSum + aYDeduct.Sum;
                    }
                }

                // Each total is rounded to whole units after every addition; Math.Round without a
                // mode rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                if (aPreferItem != null) {
                    aPreferItem.CalculTax = RoundToRoubles(aPreferItem.CalculTax + aSheet.CalculTax);
                    aPreferItem.CalculTaxDividents = RoundToRoubles(aPreferItem.CalculTaxDividents + aTax);
                    aPreferItem.AdvancePayment = RoundToRoubles(aPreferItem.AdvancePayment + aSheet.AdvancePayment);
                    aPreferItem.TakenTax = RoundToRoubles(aPreferItem.TakenTax + aSheet.TakenTax);
                    aPreferItem.NonTakenTax = RoundToRoubles(aPreferItem.NonTakenTax + aSheet.NonTakenTax);
                    aPreferItem.OvertakenTax = RoundToRoubles(aPreferItem.OvertakenTax + aSheet.OvertakenTax);
                }
            }
        }

        /// <summary>
        /// Orders the entries into five groups: (13, 1205), then (15, 1320), then other rate-13
        /// codes, other rate-15 codes and all other rates; within a group, dictionary enumeration
        /// order is kept. It then sets TotalDeductSum on each entry.
        /// </summary>
        private void SortAndProcessYDeductsOnCollectedRateKbkItems() {
            fSortedRateKbkItems = new List<S2CalcRec>();
            foreach (var aItem in fRateKbkItems.Values) {
                if (aItem.Rate == 13 && aItem.TaxCode == 1205) {
                    fSortedRateKbkItems.Add(aItem);
                }
            }
            foreach (var aItem in fRateKbkItems.Values) {
                if (aItem.Rate == 15 && aItem.TaxCode == 1320) {
                    fSortedRateKbkItems.Add(aItem);
                }
            }
            foreach (var aItem in fRateKbkItems.Values) {
                if (aItem.Rate == 13 && aItem.TaxCode != 1205) {
                    fSortedRateKbkItems.Add(aItem);
                }
            }
            foreach (var aItem in fRateKbkItems.Values) {
                if (aItem.Rate == 15 && aItem.TaxCode != 1320) {
                    fSortedRateKbkItems.Add(aItem);
                }
            }
            foreach (var aItem in fRateKbkItems.Values) {
                if (aItem.Rate != 13 && aItem.Rate != 15) {
                    fSortedRateKbkItems.Add(aItem);
                }
            }
            // TotalDeductSum is only filled here, so it must run before WriteCalculatedKprChanges.
            foreach (var aItem in fSortedRateKbkItems) {
                aItem.TotalDeductSum = aItem.MDeductSum + aItem.YDeductSum;
            }
        }

        /// <summary>
        /// Rewrites sheet block 2 from fSortedRateKbkItems, one sheet per entry in that order.
        /// </summary>
        private void WriteCalculatedKprChanges() {
            var aSRS = StdReportDirectStorage.CreateFromReportID(fReportID);
            // Clearing leaves sheet 0 to be reused; the first entry fills it and each later entry
            // gets a new sheet, so three entries end up in sheets 0, 1 and 2.
            aSRS.ClearSheetsBlock(2);
            var aUsed0 = true;
            foreach (var aItem in fSortedRateKbkItems) {
                var aSheetNum = 0;
                if (aUsed0) {
                    aUsed0 = false;
                } else {
                    aSheetNum = aSRS.AddSheet(2);
                }
                aSRS.SetValue("02NN00100003", aItem.Rate, aSheetNum, 0);
                aSRS.SetValue("02NN00200003", aItem.Kbk, aSheetNum, 0);
                aSRS.SetValue("02NN00500003", aItem.IncomeSum, aSheetNum, 0);
                aSRS.SetValue("02NN00700003", aItem.Income_Dividents, aSheetNum, 0);
                aSRS.SetValue("02NN00800003", aItem.Income_Work, aSheetNum, 0);
                aSRS.SetValue("02NN00900003", aItem.Income_Civil, aSheetNum, 0);
                aSRS.SetValue("02NN01000003", aItem.PersonsCount, aSheetNum, 0);
                aSRS.SetValue("02NN01100003", aItem.TotalDeductSum, aSheetNum, 0);
                aSRS.SetValue("02NN01200003", aItem.CalculTax, aSheetNum, 0);
                aSRS.SetValue("02NN01300003", aItem.CalculTaxDividents, aSheetNum, 0);
                aSRS.SetValue("02NN01400003", aItem.AdvancePayment, aSheetNum, 0);
                aSRS.SetValue("02NN01500003", aItem.TakenTax, aSheetNum, 0);
                aSRS.SetValue("02NN01600003", aItem.NonTakenTax, aSheetNum, 0);
                aSRS.SetValue("02NN01700003", aItem.OvertakenTax, aSheetNum, 0);
                aSRS.SetValue("02NN01800003", aItem.SumRetAgent, aSheetNum, 0);
            }
        }

        /// <summary>
        /// Returns true when there are no collisions, when no message applies, or when the user
        /// answers Yes; it returns false only on No.
        /// </summary>
        protected bool CheckAndAskAboutCollisions() {
            var aQuery = WcfPfrFormQueries.Ndfl2021_CheckForSubdocsCollisions_Solo(fDoc.ID);
            if (!aQuery.HasDuplicatesInCurrent && !aQuery.HasDuplicatesInPrevious && !aQuery.HasNonLinkedInCurrent && !aQuery.HasNonLinkedInPrevious) {
                return true;
            }
            var aList = "";
            // For a document with correction number 0 only the current document's flags are
            // considered, and one message is chosen, the combined case first; collisions found
            // only in previous documents then leave the list empty and no question is asked.
            if (fDoc.CorrectionNumber == 0) {
                if (aQuery.HasDuplicatesInCurrent && aQuery.HasNonLinkedInCurrent) {
                    aList = "Данный документ имеет справки с дублирующимися лицами и справки с лицами, не связанными со справочником сотрудников.\r\n" 
                          + "Корректный расчёт данного документа не гарантируется.";
                } else if (aQuery.HasDuplicatesInCurrent) {
                    aList = "Данный документ имеет справки с дублирующимися лицами.\r\n" 
                          + "Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.";
                } else if (aQuery.HasNonLinkedInCurrent) {
                    aList = "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.\r\n" 
                          + "Расчёт данного документа возможен, однако корректный расчёт уточняющего документа провести не удастся. Кроме того, нет возможности проверить документ на наличие дублирующихся сведений.";
                }
            } else {
                // For a correction, every flag that is set adds its own line, and a heading is
                // prepended when any line was added.
                if (aQuery.HasDuplicatesInPrevious) {
                    aList = aList.Combine("\r\n", "- в уточняемых документах имеются справки с дублирующимися лицами;");
                }
                if (aQuery.HasNonLinkedInPrevious) {
                    aList = aList.Combine("\r\n", "- в уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников;");
                }
                if (aQuery.HasDuplicatesInCurrent) {
                    aList = aList.Combine("\r\n", "- в данном документе имеются справки с дублирующимися лицами;");
                }
                if (aQuery.HasNonLinkedInCurrent) {
                    aList = aList.Combine("\r\n", "- в данном документе имеются справки с лицами, не связанными со справочником сотрудников;");
                }
                if (aList.NotNullOrEmpty()) {
                    aList = "Найдены следующие проблемы, которые могут помешать корректному расчёту документа:\r\n" + aList;
                }
            }
            // An empty list means the found collisions do not apply here, so the calculation
            // continues without asking.
            if (aList.IsNullOrEmpty())
                return true;
            aList += "\r\n\r\nПродолжать расчёт?";
            if (OiDialogs.YesNoMsgBox(aList, cStdTitle, MessageBoxDefaultButton.Button1))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the cached DocInfo for the document ID, loading its slot and context only on the
        /// first request.
        /// </summary>
        private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID) {
            var aRes = aCache.GetValueDef(aDocID);
            if (aRes == null) {
                aRes = new DocInfo();
                aRes.DocID = aDocID;
                aRes.Doc = DocSlot.LoadRecord(aDocID);
                aRes.DocContext = PfrDocContextProvider.GetDocContext(aRes.Doc);
                // The context's cache is cleared once, when the entry is first created; later
                // requests reuse the entry without clearing it again.
                aRes.DocContext.InvalidateCache();
                aCache.Add(aDocID, aRes);
            }
            return aRes;
        }
    }
}
