/*
 * Builds a register of the Ndfl6Data2021 sub-documents in a document context and summarises them
 * for reports. Calculate reads each sub-document through a buffered reader, with progress and stop
 * support, and recalculates it. It turns each rate sheet, or the whole record when it has no
 * sheets or is cancelling, into a TItem row. It also feeds the same record and sheet pairs into a
 * TSummaryDict keyed by correction type, resident status and rate, and updates the counters.
 * GetSummaryHtmlReportText renders those counters and returns null until Calculate has set
 * ReestrList; GetRepresentationList regroups the summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Common;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using RootRec = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.RootRec;
using SheetRec = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.SheetRec;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
    /// <summary>
    /// Holds the results of one Calculate pass: the row list, the grouped summary and the
    /// sub-document counters that the HTML report prints.
    /// </summary>
    internal class Reestr_2021
    {
        /// <summary>
        /// The context that Calculate queries for sub-documents and that the buffered reader reads
        /// them from.
        /// </summary>
        private SDCore.PfrDocContext fDocContext;

        public Reestr_2021(SDCore.PfrDocContext aDocContext)
        {
            fDocContext = aDocContext;
        }

        /// <summary>
        /// Passed unchanged to SDBufferedReader when Calculate builds its reader; set it before
        /// calling Calculate.
        /// </summary>
        public bool IsUnleashed;

        /// <summary>
        /// One row per rate sheet of a non-cancelling record, or one row per record that is
        /// cancelling or has no sheets. It is null before Calculate has run, which
        /// GetSummaryHtmlReportText uses as its "not ready" signal.
        /// </summary>
        public List<TItem> ReestrList;
        /// <summary>
        /// Grouped totals filled alongside ReestrList from the same record and sheet pairs.
        /// </summary>
        public TSummaryDict Summary;

        /// <summary>
        /// SubDocsCount counts every record read, while SheetsCount adds up sheets of
        /// non-cancelling records only. Both are only incremented here, never reset.
        /// </summary>
        public int SubDocsCount;
        public int SheetsCount;

        /// <summary>
        /// Per correction type counters; a record whose CorrType is none of the three cases adds to
        /// none of them.
        /// </summary>
        public int SubDocsCount_ByCorr_Source;
        public int SubDocsCount_ByCorr_Correction;
        public int SubDocsCount_ByCorr_Cancel;

        /// <summary>
        /// Counted only for non-cancelling records: no sheets at all, or more than one sheet.
        /// </summary>
        public int SubDocsCount_NoSheets;
        public int SubDocsCount_MultiSheets;

        /// <summary>
        /// Returns true when the pass finished and false when the user pressed stop; rows read
        /// before the stop stay in ReestrList and Summary.
        /// </summary>
        public bool Calculate(IProgressBlock aProgress)
        {
            // Cleared first so the report reads "not ready" if the query or reader setup throws
            // before the new list is assigned.
            ReestrList = null;
            aProgress.SetAppearance(true, 1, 0);
            aProgress.StopEnabled = true;
            aProgress.Caption = "Сбор сводных данных...";
            // Asks only for sub-documents of type Ndfl6Data2021 in the "main" set; the third
            // argument is passed as true.
            var i = fDocContext.QuerySubdocs("main", new List<Domain.Enums.PfrSubDocType> { Domain.Enums.PfrSubDocType.Ndfl6Data2021 }, true);

            ReestrList = new List<TItem>();
            Summary = new TSummaryDict();
            // ProgressManager.IterateWithProgress drives the progress block while the reader
            // yields records one at a time.
            var iter = new SDCore.SDBufferedReader(fDocContext, i, IsUnleashed);
            foreach (var j in ProgressManager.IterateWithProgress(iter, aProgress))
            {
                // Derived fields are recalculated before any sheet totals are read, so
                // CalculateItem and the summary see fresh sums.
                var rec = j as RootRec;
                rec.RecalcAutoCalc();
                // Cancelling records are never split per sheet, even when they carry sheets; they
                // fall through to the single sheetless row below.
                if (rec.Sheets.Count > 0 && rec.CorrType != Domain.Enums.PfrCorrType.Cancelling)
                {
                    foreach (var sheet in rec.Sheets)
                    {
                        var item = new TItem(rec, sheet);
                        ReestrList.Add(item);
                        CalculateItem(rec, sheet, item);
                        Summary.EnrichWith(rec, sheet);
                    }
                }
                else
                {
                    // The sheetless row keeps SheetIndex -1 and null Rate and totals, and the
                    // summary groups it under a null rate.
                    var xitem = new TItem(rec, null);
                    ReestrList.Add(xitem);
                    Summary.EnrichWith(rec, null);
                }
                // Counters are updated once per record, after all its rows, whichever branch was
                // taken.
                EnsumSubDoc(rec);
            }

            // Passing true is left to IsStopPressed; the result is negated so a stop turns into a
            // false return.
            return !aProgress.IsStopPressed(true);
        }

        /// <summary>
        /// Copies the sheet totals into the row, overwriting the zeros set by the TItem
        /// constructor. It then collects the months, income codes and deduction codes that the
        /// sheet's entries mention.
        /// </summary>
        private void CalculateItem(RootRec aRec, SheetRec aSheet, TItem aItem)
        {
            aItem.TotalIncome = aSheet.TotalIncomesSum;
            // Deductions shown on the row are the monthly deduction sum plus the yearly deductions
            // total, e.g. 1000 + 400 gives 1400.
            aItem.TotalDeducts = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
            aItem.TaxingIncome = aSheet.TaxingIncome;
            aItem.CalculTax = aSheet.CalculTax;
            aItem.TakenTax = aSheet.TakenTax;
            // Each raw income marks its month and income code, and every deduction attached to
            // that income adds its code too.
            foreach (var income in aSheet.RawIncomes)
            {
                aItem.EnrichWithMonth(income.Month);
                aItem.EnrichWithIncomeCode(income.IncomeID);
                foreach (var deduct in income.Deducts)
                {
                    aItem.EnrichWithDeductCode(deduct.DeductID);
                }
            }
            // Yearly deductions are not tied to a month, so they add only deduction codes.
            foreach (var deduct in aSheet.YDeducts)
            {
                aItem.EnrichWithDeductCode(deduct.DeductID);
            }
        }

        /// <summary>
        /// Example: a source record with 2 sheets, a correcting record with 0 sheets and a
        /// cancelling one with 3 give SubDocsCount 3, SheetsCount 2, MultiSheets 1 and NoSheets 1.
        /// Source, Correction and Cancel each end at 1.
        /// </summary>
        private void EnsumSubDoc(RootRec aRec)
        {
            SubDocsCount++;
            // Sheets of cancelling records are excluded from the sheet count and from the no-sheet
            // and multi-sheet tallies.
            if (aRec.CorrType != Domain.Enums.PfrCorrType.Cancelling)
            {
                SheetsCount += aRec.Sheets.Count;

                if (aRec.Sheets.Count == 0)
                {
                    SubDocsCount_NoSheets++;
                }
                else if (aRec.Sheets.Count > 1)
                {
                    SubDocsCount_MultiSheets++;
                }
            }

            // The switch has no default, so any other correction type is counted only in
            // SubDocsCount.
            switch (aRec.CorrType)
            {
                case Domain.Enums.PfrCorrType.Source:
                    SubDocsCount_ByCorr_Source++;
                    break;
                case Domain.Enums.PfrCorrType.Correcting:
                    SubDocsCount_ByCorr_Correction++;
                    break;
                case Domain.Enums.PfrCorrType.Cancelling:
                    SubDocsCount_ByCorr_Cancel++;
                    break;
            }
        }

        /// <summary>
        /// Produces a UTF-8 HTML text with the same seven counters twice: first in a four-column
        /// table, then in a name/value table.
        /// </summary>
        public string GetSummaryHtmlReportText()
        {
            // ReestrList is null until Calculate has assigned it.
            if (ReestrList == null)
            {
                return null;
            }

            var xRep = new HtmlReportMaker(Encoding.UTF8);
            xRep.StartReport();

            // Column kinds are in order: name, count, money with cents, money without cents. The
            // two-row header groups the last three under one spanning cell.
            var xCols = new HtmlReportMaker.ColsDecl
                {
                    HtmlReportMaker.ColDecl.NewNameCol(),
                    HtmlReportMaker.ColDecl.NewCountCol(),
                    HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
                    HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()
                };
            var xHeader = new HtmlReportMaker.TableHeader
            {
                Rows =
                {
                    new HtmlReportMaker.HeadRow
                    {
                        Cells =
                        {
                            new HtmlReportMaker.HeadCell { Text = @"Наименование", RowSpan = 2 },
                            new HtmlReportMaker.HeadCell { Text = @"Показатели", ColSpan = 3 }
                        }
                    },
                    new HtmlReportMaker.HeadRow
                    {
                        Cells =
                        {
                            new HtmlReportMaker.HeadCell { Text = @"Кол-во" },
                            new HtmlReportMaker.HeadCell { Text = @"Сумма" },
                            new HtmlReportMaker.HeadCell { Text = @"Налог" }
                        }
                    }
                }
            };

            xRep.StartTable(xCols);
            xRep.EmitTableHeader(xHeader);
            xRep.StartTableBody();

            // Each row passes only a name and a count; the sum and tax columns receive no values
            // here.
            xRep.EmitSimpleTableRow("Общее количество сведений", SubDocsCount);
            xRep.EmitSimpleTableRow("Общее количество ставок", SheetsCount);
            xRep.EmitSimpleTableRow("Количество исходных сведений", SubDocsCount_ByCorr_Source);
            xRep.EmitSimpleTableRow("Количество корректирующих сведений", SubDocsCount_ByCorr_Correction);
            xRep.EmitSimpleTableRow("Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel);
            xRep.EmitSimpleTableRow("Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets);
            xRep.EmitSimpleTableRow("Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets);
            xRep.EndTableBody();

            xRep.EndTable();

            // The name/value table repeats the counters as number-typed text cells.
            xRep.StartNameValueTable();

            xRep.EmitNameValueTableRow("Общее количество сведений", SubDocsCount.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Общее количество ставок", SheetsCount.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Количество исходных сведений", SubDocsCount_ByCorr_Source.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Количество корректирующих сведений", SubDocsCount_ByCorr_Correction.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets.ToString(), HtmlReportMaker.CellType.Number);
            xRep.EmitNameValueTableRow("Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets.ToString(), HtmlReportMaker.CellType.Number);

            xRep.EndNameValueTable();

            xRep.EndReport();

            return xRep.GetText();
        }


        /// <summary>
        /// One register row: person data copied from the record plus one rate sheet's totals,
        /// months and codes. Sheetless rows keep Rate and all totals null.
        /// </summary>
        internal class TItem
        {
            private const string cMonthYes = @"X";
            private const string cMonthNo = @"";

            public long SubDocID;
            public int SheetIndex;

            /// <summary>
            /// Indexed directly by month number 1..12; slot 0 is never set.
            /// </summary>
            private readonly Boolean[] fIsMonth = new bool[13];
            private readonly HashSet<int> fIncomeCodes = new HashSet<int>();
            /// <summary>
            /// Cached joined text; reset to null only when a new code enters the set, and rebuilt
            /// on the next read of IncomeCodesStr.
            /// </summary>
            private string fIncomeCodesStr;
            private readonly HashSet<int> fDeductCodes = new HashSet<int>();
            private string fDeductCodesStr;
            public bool IsPDLinked;

            /// <summary>
            /// Cheap fields come from the record here; the sheet totals are left at zero and filled
            /// in later by CalculateItem.
            /// </summary>
            public TItem(RootRec aRec, SheetRec aSheet)
            {
                SubDocID = aRec.SubDocID;
                if (aSheet != null)
                {
                    // The sheet's position inside its record's Sheets, found by reference; -1
                    // marks a row without a sheet.
                    SheetIndex = aRec.Sheets.XIndexOfRef(aSheet);
                }
                else
                {
                    SheetIndex = -1;
                }
                SheetNum = aRec.SheetNum;
                Surname = aRec.Surname;
                Name = aRec.Name;
                Patronymic = aRec.Patronymic;
                Inn = aRec.Inn;
                Passport = aRec.GetPassportCaption();
                Residentship = NdflUtils.GetResidentStatusAbbreviatedName(aRec.ResidentStatus);
                BirthDate = aRec.BirthDate;
                // Totals start at 0 only when a sheet exists, so rows for cancelling or sheetless
                // records keep null amounts.
                if (aSheet != null)
                {
                    Rate = aSheet.Rate;
                    TotalIncome = 0;
                    TotalDeducts = 0;
                    TaxingIncome = 0;
                    CalculTax = 0;
                    TakenTax = 0;
                }
                // Source rows get no correction number and cancelling rows get "99". Any other
                // correction type leaves CorrNum null.
                switch (aRec.CorrType)
                {
                    case PfrCorrType.Source:
                        CorrNum = null;
                        break;
                    case PfrCorrType.Correcting:
                        // The correction number is formatted by NumToCode with argument 2.
                        CorrNum = aRec.CorrNum.NumToCode(2);
                        break;
                    case PfrCorrType.Cancelling:
                        CorrNum = @"99";
                        break;
                }

                // Linked when the record's PfrPersonID is not empty; IsPDLinkedStr shows this as
                // "Да" or "Нет".
                IsPDLinked = aRec.PfrPersonID.NotEmpty();
            }

            public int? SheetNum { get; set; }

            public string Surname { get; set; }

            public string Name { get; set; }

            public string Patronymic { get; set; }

            public string Inn { get; set; }

            public string Passport { get; set; }

            public string Residentship { get; set; }

            public DateTime? BirthDate { get; set; }

            public decimal? Rate { get; set; }

            public decimal? TotalIncome { get; set; }

            public decimal? TotalDeducts { get; set; }

            public decimal? TaxingIncome { get; set; }

            public decimal? CalculTax { get; set; }

            public decimal? TakenTax { get; set; }

            public string CorrNum { get; set; }

            /// <summary>
            /// Months outside 1..12 are ignored silently, so they never reach the array.
            /// </summary>
            public void EnrichWithMonth(int aMonth)
            {
                if (aMonth >= 1 && aMonth <= 12)
                {
                    fIsMonth[aMonth] = true;
                }
            }

            /// <summary>
            /// Exposes the live array, not a copy; the IsMonthNNStr properties show "X" for a
            /// marked month and an empty string otherwise.
            /// </summary>
            public Boolean[] IsMonth { get { return fIsMonth; } }

            public string IsMonth01Str { get { return fIsMonth[1] ? cMonthYes : cMonthNo; } }
            public string IsMonth02Str { get { return fIsMonth[2] ? cMonthYes : cMonthNo; } }
            public string IsMonth03Str { get { return fIsMonth[3] ? cMonthYes : cMonthNo; } }
            public string IsMonth04Str { get { return fIsMonth[4] ? cMonthYes : cMonthNo; } }
            public string IsMonth05Str { get { return fIsMonth[5] ? cMonthYes : cMonthNo; } }
            public string IsMonth06Str { get { return fIsMonth[6] ? cMonthYes : cMonthNo; } }
            public string IsMonth07Str { get { return fIsMonth[7] ? cMonthYes : cMonthNo; } }
            public string IsMonth08Str { get { return fIsMonth[8] ? cMonthYes : cMonthNo; } }
            public string IsMonth09Str { get { return fIsMonth[9] ? cMonthYes : cMonthNo; } }
            public string IsMonth10Str { get { return fIsMonth[10] ? cMonthYes : cMonthNo; } }
            public string IsMonth11Str { get { return fIsMonth[11] ? cMonthYes : cMonthNo; } }
            public string IsMonth12Str { get { return fIsMonth[12] ? cMonthYes : cMonthNo; } }

            /// <summary>
            /// A duplicate code leaves the set and the cached text unchanged, so repeated calls
            /// cost nothing.
            /// </summary>
            public void EnrichWithIncomeCode(int aCode)
            {
                if (fIncomeCodes.Add(aCode))
                {
                    fIncomeCodesStr = null;
                }
            }

            public void EnrichWithDeductCode(int aCode)
            {
                if (fDeductCodes.Add(aCode))
                {
                    fDeductCodesStr = null;
                }
            }

            /// <summary>
            /// Codes are sorted by their numeric ID before being mapped to display codes, so IDs
            /// added as 7, 3, 7 print as code(3), code(7).
            /// </summary>
            public string IncomeCodesStr
            {
                get
                {
                    if (fIncomeCodesStr == null)
                    {
                        fIncomeCodesStr = String.Join(", ", from x in fIncomeCodes orderby x select NdflDicts.IncomeIDToCode(x)).Denull();
                    }
                    return fIncomeCodesStr;
                }
            }

            public string DeductCodesStr
            {
                get 
                {
                    if (fDeductCodesStr == null)
                    {
                        // No orderby here: deduction codes follow the set's enumeration order.
                        fDeductCodesStr = String.Join(", ", from x in fDeductCodes select NdflDicts.DeductIDToCode(x)).Denull();
                    }
                    return fDeductCodesStr;
                }
            }

            public string IsPDLinkedStr
            {
                get { return IsPDLinked ? "Да" : "Нет"; }
            }
        }

        /// <summary>
        /// Running totals for one group of rows. It is built either from record and sheet pairs in
        /// TSummaryDict, or by merging other items in GetRepresentationList.
        /// </summary>
        internal class TSummaryItem
        {
            private const string cMonthYes = @"X";
            private const string cMonthNo = @"";

            private readonly Boolean[] fIsMonth = new bool[13];

            public bool IsAllCorrType;
            public bool IsAllResidentship;
            public bool IsAllRates;

            /// <summary>
            /// The first pair of a group sets the group's correction type, resident status and
            /// rate, then counts itself.
            /// </summary>
            public TSummaryItem(RootRec aRec, SheetRec aSheet)
            {
                EnrichWith(aRec, aSheet, true);
            }

            /// <summary>
            /// Starts a merged group from the copied item's key fields. Amounts, counts, months and
            /// codes are added onto empty ones by EnrichWith.
            /// </summary>
            public TSummaryItem(TSummaryItem aSrcItem)
            {
                EnrichWith(aSrcItem, true);
            }

            public PfrCorrType? CorrType { get; set; }

            public string CorrTypeStr
            {
                get
                {
                    return IsAllCorrType ? @"все" : NdflDicts.CorrTypeToAbbrevName(CorrType);
                }
            }

            public PfrResidentStatus? Residentship { get; set; }

            public string ResidentshipStr
            {
                get
                {
                    return IsAllResidentship ? "все" : NdflUtils.GetResidentStatusAbbreviatedName(Residentship);
                }
            }

            public decimal? Rate { get; set; }

            public string RateStr
            {
                get
                {
                    // A null Rate prints as an empty string, because ToString on an empty nullable
                    // returns "".
                    return IsAllRates ? @"все" : Rate.ToString();
                }
            }

            /// <summary>
            /// Grows by one per record and sheet pair, not per distinct sub-document: a record with
            /// two sheets at the same rate adds 2 here.
            /// </summary>
            public Int32 SubDocsCount { get; set; }

            public Int32 SheetsCount { get; set; }

            public decimal? TotalIncome { get; set; }

            public decimal? TotalDeducts { get; set; }

            public decimal? TaxingIncome { get; set; }

            public decimal? CalculTax { get; set; }

            public decimal? TakenTax { get; set; }

            public void EnrichWithMonth(int aMonth)
            {
                if (aMonth >= 1 && aMonth <= 12)
                {
                    fIsMonth[aMonth] = true;
                }
            }

            /// <summary>
            /// Months are merged with a logical OR, so a month marked in either item stays marked.
            /// </summary>
            private void EnrichWithMonths(TSummaryItem aItem)
            {
                for (int i = 1; i <= 12; i++)
                {
                    fIsMonth[i] = fIsMonth[i] || aItem.IsMonth[i];
                }
            }

            public Boolean[] IsMonth { get { return fIsMonth; } }

            public string IsMonth01Str { get { return fIsMonth[1] ? cMonthYes : cMonthNo; } }
            public string IsMonth02Str { get { return fIsMonth[2] ? cMonthYes : cMonthNo; } }
            public string IsMonth03Str { get { return fIsMonth[3] ? cMonthYes : cMonthNo; } }
            public string IsMonth04Str { get { return fIsMonth[4] ? cMonthYes : cMonthNo; } }
            public string IsMonth05Str { get { return fIsMonth[5] ? cMonthYes : cMonthNo; } }
            public string IsMonth06Str { get { return fIsMonth[6] ? cMonthYes : cMonthNo; } }
            public string IsMonth07Str { get { return fIsMonth[7] ? cMonthYes : cMonthNo; } }
            public string IsMonth08Str { get { return fIsMonth[8] ? cMonthYes : cMonthNo; } }
            public string IsMonth09Str { get { return fIsMonth[9] ? cMonthYes : cMonthNo; } }
            public string IsMonth10Str { get { return fIsMonth[10] ? cMonthYes : cMonthNo; } }
            public string IsMonth11Str { get { return fIsMonth[11] ? cMonthYes : cMonthNo; } }
            public string IsMonth12Str { get { return fIsMonth[12] ? cMonthYes : cMonthNo; } }

            private readonly HashSet<int> fIncomeCodes = new HashSet<int>();
            private string fIncomeCodesStr;

            private readonly HashSet<int> fDeductCodes = new HashSet<int>();
            private string fDeductCodesStr;

            private void EnrichWithIncomeCode(int aCode)
            {
                if (fIncomeCodes.Add(aCode))
                {
                    fIncomeCodesStr = null;
                }
            }

            /// <summary>
            /// The merge uses UnionWith, so duplicates across items collapse to one code.
            /// </summary>
            private void EnrichWithIncomes(TSummaryItem aItem)
            {
                fIncomeCodes.UnionWith(aItem.fIncomeCodes);
            }

            private void EnrichWithDeductCode(int aCode)
            {
                if (fDeductCodes.Add(aCode))
                {
                    fDeductCodesStr = null;
                }
            }

            private void EnrichWithDeducts(TSummaryItem aItem)
            {
                fDeductCodes.UnionWith(aItem.fDeductCodes);
            }

            public string IncomeCodesStr
            {
                get
                {
                    if (fIncomeCodesStr == null)
                    {
                        fIncomeCodesStr = String.Join(", ", from x in fIncomeCodes orderby x select NdflDicts.IncomeIDToCode(x)).Denull();
                    }
                    return fIncomeCodesStr;
                }
            }

            public string DeductCodesStr
            {
                get
                {
                    if (fDeductCodesStr == null)
                    {
                        fDeductCodesStr = String.Join(", ", from x in fDeductCodes select NdflDicts.DeductIDToCode(x)).Denull();
                    }
                    return fDeductCodesStr;
                }
            }

            public void EnrichWith(RootRec aRec, SheetRec aSheet)
            {
                EnrichWith(aRec, aSheet, false);
            }

            /// <summary>
            /// With aIsNew the key fields and zero totals are set first, and the pair is then added
            /// like any later one.
            /// </summary>
            private void EnrichWith(RootRec aRec, SheetRec aSheet, bool aIsNew)
            {
                if (aIsNew)
                {
                    CorrType = aRec.CorrType;
                    Residentship = aRec.ResidentStatus;
                    if (aSheet != null)
                    {
                        Rate = aSheet.Rate;
                        TotalIncome = 0;
                        TotalDeducts = 0;
                        TaxingIncome = 0;
                        CalculTax = 0;
                        TakenTax = 0;
                    }
                    // Counts are reset even for sheetless pairs, so the first pair always leaves
                    // SubDocsCount at 1.
                    SubDocsCount = 0;
                    SheetsCount = 0;
                }
                // Every pair counts as one; only pairs with a sheet add to SheetsCount and the
                // amounts.
                SubDocsCount += 1;
                if (aSheet != null)
                {
                    SheetsCount += 1;
                    // Uses lifted nullable addition: a total that is null, as in a group opened by
                    // a sheetless pair, stays null. Otherwise the sums grow, e.g. 0 + 5000 + 3000
                    // gives 8000.
                    TotalIncome = TotalIncome + aSheet.TotalIncomesSum;
                    TotalDeducts = TotalDeducts + (aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All);
                    TaxingIncome = TaxingIncome + aSheet.TaxingIncome;
                    CalculTax = CalculTax + aSheet.CalculTax;
                    TakenTax = TakenTax + aSheet.TakenTax;
                    foreach (var income in aSheet.RawIncomes)
                    {
                        EnrichWithMonth(income.Month);
                        EnrichWithIncomeCode(income.IncomeID);
                        foreach (var deduct in income.Deducts)
                        {
                            EnrichWithDeductCode(deduct.DeductID);
                        }
                    }
                    foreach (var deduct in aSheet.YDeducts)
                    {
                        EnrichWithDeductCode(deduct.DeductID);
                    }
                }
            }

            public void EnrichWith(TSummaryItem aItem)
            {
                EnrichWith(aItem, false);
            }

            /// <summary>
            /// Public so merged items can also be started with aIsNew, as the copy constructor
            /// does. Amounts go through NullableAdd while counts add as plain integers.
            /// </summary>
            public void EnrichWith(TSummaryItem aItem, bool aIsNew)
            {
                if (aIsNew)
                {
                    CorrType = aItem.CorrType;
                    Residentship = aItem.Residentship;
                    Rate = aItem.Rate;
                }
                // Merging the copied item adds its amounts onto this item's starting null values.
                TotalIncome = TotalIncome.NullableAdd(aItem.TotalIncome);
                TotalDeducts = TotalDeducts.NullableAdd(aItem.TotalDeducts);
                TaxingIncome = TaxingIncome.NullableAdd(aItem.TaxingIncome);
                CalculTax = CalculTax.NullableAdd(aItem.CalculTax);
                TakenTax = TakenTax.NullableAdd(aItem.TakenTax);

                SubDocsCount += aItem.SubDocsCount;
                SheetsCount += aItem.SheetsCount;

                EnrichWithMonths(aItem);
                EnrichWithIncomes(aItem);
                EnrichWithDeducts(aItem);
            }
        }

        /// <summary>
        /// Each flag chosen keeps that dimension separate in GetRepresentationList; a cleared flag
        /// folds it into one "все" group.
        /// </summary>
        internal class TSummaryRepresentationOptions
        {
            public bool DistinctByCorrType;
            public bool DistinctByResidentship;
            public bool DistinctByRates;
        }

        /// <summary>
        /// Groups record and sheet pairs by correction type, resident status and rate, and can
        /// regroup them along fewer dimensions for display.
        /// </summary>
        internal class TSummaryDict
        {
            /// <summary>
            /// A null resident status is keyed and sorted as -1.
            /// </summary>
            private const PfrResidentStatus cPfrResidentStatus_BadValue = (PfrResidentStatus)(-1);

            /// <summary>
            /// Ordinal comparison because the keys are built from invariant number strings, not
            /// culture text.
            /// </summary>
            private readonly Dictionary<String, TSummaryItem> fItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

            public void Clear()
            {
                fItems.Clear();
            }

            /// <summary>
            /// The key is three parts joined by "|": the correction type number, the resident
            /// status number and the rate. Two pairs with equal parts share one TSummaryItem.
            /// </summary>
            private static string GetKey(PfrCorrType aCorrType, PfrResidentStatus aResident, decimal? aRate)
            {
                return ((int)aCorrType).StableToString() + @"|" + ((int)aResident).StableToString() + @"|" + aRate.StableToString();
            }

            private static string GetKey(RootRec aRec, SheetRec aSheet)
            {
                // Sheetless pairs get a null rate in the key, the same as a sheet whose Rate is
                // null.
                return GetKey(
                    aRec.CorrType,
                    aRec.ResidentStatus.Denull(cPfrResidentStatus_BadValue),
                    aSheet == null ? default(decimal?) : aSheet.Rate);
            }

            /// <summary>
            /// A new key creates an item seeded from this pair; an existing key adds the pair into
            /// that item.
            /// </summary>
            public void EnrichWith(RootRec aRec, SheetRec aSheet)
            {
                var xKey = GetKey(aRec, aSheet);

                var xItem = fItems.GetValueDef(xKey);
                if (xItem == null)
                {
                    xItem = new TSummaryItem(aRec, aSheet);
                    fItems.Add(xKey, xItem);
                }
                else
                {
                    xItem.EnrichWith(aRec, aSheet);
                }
            }

            /// <summary>
            /// Builds a fresh list on each call and leaves the stored groups unchanged; the stored
            /// items are only read.
            /// </summary>
            public List<TSummaryItem> GetRepresentationList(TSummaryRepresentationOptions aOptions)
            {
                string xKey;
                Dictionary<string, TSummaryItem> xDict;
                TSummaryItem xItem;
                {
                    xDict = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);
                    foreach (var j in fItems.Values)
                    {
                        // Each dimension that is not kept distinct becomes "*". With only
                        // DistinctByRates set, (Source, 1, 13) and (Correcting, 1, 13) both map to
                        // "*|*|13" and merge.
                        xKey = ((aOptions.DistinctByCorrType ? ((int?)j.CorrType).StableToString() : @"*") + @"|" + (aOptions.DistinctByResidentship ? ((int?)j.Residentship).StableToString() : @"*") + @"|" + (aOptions.DistinctByRates ? j.Rate.StableToString() : @"*"));
                        xItem = xDict.GetValueDef(xKey);
                        if (xItem == null)
                        {
                            // The first stored item of each new group is copied, and its flags
                            // make the cleared dimensions print "все".
                            xItem = new TSummaryItem(j) { IsAllCorrType = !aOptions.DistinctByCorrType, IsAllResidentship = !aOptions.DistinctByResidentship, IsAllRates = !aOptions.DistinctByRates };
                            xDict.Add(xKey, xItem);
                        }
                        else
                        {
                            xItem.EnrichWith(j);
                        }
                    }
                }
                // Sorts by correction type, then resident status, then rate; a folded dimension
                // sorts as -100, which puts it ahead. Null values sort as the default correction
                // type and as -1 for resident status.
                return xDict.Values.OrderBy(x => x.IsAllCorrType ? -100 : (int)x.CorrType.Denull(default(PfrCorrType))).ThenBy(x => x.IsAllResidentship ? -100 : (int)x.Residentship.Denull(cPfrResidentStatus_BadValue)).ThenBy(x => x.IsAllRates ? -100 : x.Rate.Denull()).ToList();
            }
        }

    }
}
