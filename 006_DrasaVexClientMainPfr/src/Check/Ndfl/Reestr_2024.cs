/*
 * Builds a register of the Ndfl6Data2024 sub-documents of one document, along with grouped totals
 * and record counters. Calculate picks a source: either the adjustment chain or the document's
 * plain sub-documents. It passes each RootRec to ProcessRecord, which adds TItem rows, feeds the
 * TSummaryDict and bumps the counters. TSummaryDict keeps fine groups of TSummaryItem keyed by
 * correction type, residentship, rate and KBK, and GetRepresentationList merges those groups along
 * whichever dimensions the caller leaves out. The adjusted-person IDs are loaded at the start of
 * each Calculate and looked up for every sheet. GetSummaryHtmlReportText reports the counters and
 * only works after Calculate has run.
 */
using Ndfl_2024 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
    /// <summary>
    /// One instance serves one document context. Callers set IsUnleashed and UseAdjustemtsChain
    /// before Calculate, then read ReestrList, Summary and the counters, which are public fields
    /// filled in place.
    /// </summary>
    internal class Reestr_2024
    {
        /// <summary>
        /// Fixed at construction; it supplies the document ID for the adjusted-persons query and
        /// the sub-document query.
        /// </summary>
        private PfrDocContext fDocContext;

        /// <summary>
        /// Passed to whichever reader Calculate uses: as DefaultIsUnleashed on the chain iterator,
        /// or as aIsUnleashed on the buffered reader. Nothing else here reads it.
        /// </summary>
        public bool IsUnleashed;
        /// <summary>
        /// Picks the record source in Calculate. True reads the actual sub-documents from a server
        /// query sorted by FIO. False reads the "main" sub-documents of this document directly.
        /// </summary>
        public bool UseAdjustemtsChain;

        /// <summary>
        /// Null until Calculate first runs, and GetSummaryHtmlReportText treats null as "not
        /// calculated". Rows follow the order in which records are read, with a record's sheets in
        /// their list order.
        /// </summary>
        public List<TItem> ReestrList;
        /// <summary>
        /// Calculate replaces this with a new instance, so groups never carry over from an earlier
        /// run.
        /// </summary>
        public TSummaryDict Summary;
        /// <summary>
        /// The counters start at zero with the object and only grow, in EnsumSubDoc, once per
        /// processed record. SheetsCount, the no-sheet counter and the multi-sheet counter skip
        /// cancelling records.
        /// </summary>
        public int SubDocsCount;
        public int SheetsCount;
        public int SubDocsCount_ByCorr_Source;
        public int SubDocsCount_ByCorr_Correction;
        public int SubDocsCount_ByCorr_Cancel;
        public int SubDocsCount_NoSheets;
        public int SubDocsCount_MultiSheets;

        public Reestr_2024(PfrDocContext aDocContext)
        {
            fDocContext = aDocContext;
        }

        /// <summary>
        /// Returns false if stop was pressed and true otherwise. Either way, ReestrList and Summary
        /// hold whatever was processed before the loop ended.
        /// </summary>
        public bool Calculate(IProgressBlock aProgress)
        {
            // Cleared first so that, if the progress setup below throws, the object still reads as
            // not calculated.
            ReestrList = null;

            aProgress.SetAppearance(true);
            aProgress.StopEnabled = true;

            aProgress.Caption = "Сбор сводных данных...";

            ReestrList = new List<TItem>();
            Summary = new TSummaryDict();

            // Loaded before any record is read, because CalculateItem checks this set for every
            // sheet. It is never null afterwards, since LoadAdjustedPersons returns an empty set
            // when the query yields no table.
            fAdjustedPersonIDs = LoadAdjustedPersons(fDocContext.DocId);

            if (UseAdjustemtsChain)
            {
                // The cache exists only while this branch runs and is released once the loop
                // finishes.
                fDocInfoCache = new PfrDocInfoCache();

                var iter = new PfrActualSubDocsIterator(fDocInfoCache);
                iter.DefaultIsUnleashed = IsUnleashed;

                // The query returns the document's sub-documents sorted by FIO. The iterator
                // yields RootRec records of type Ndfl6Data2024 from it, and WithCount gives the
                // progress block its total from the row count.
                var table = WcfPfrFormQueries.Ndfl2024_GetAllActualSubDocs_Solo(fDocContext.DocId, aSortByFio: true);

                foreach (var rec in ProgressManager.IterateWithProgress(iter.EnumerateActualSubDocsTable<Ndfl_2024.RootRec>(table, PfrSubDocType.Ndfl6Data2024).WithCount(table.RowCount), aProgress))
                {
                    ProcessRecord(rec);
                }

                fDocInfoCache = null;
            }
            else
            {
                // Queries the "main" set, limited to Ndfl6Data2024 sub-documents. The buffered
                // reader yields untyped records, which are cast to RootRec before processing.
                var query = fDocContext.QuerySubdocs("main", aSubDocTypes: new List<PfrSubDocType> { PfrSubDocType.Ndfl6Data2024 });

                foreach (var rawRec in ProgressManager.IterateWithProgress(new SDBufferedReader(fDocContext, query, aIsUnleashed: IsUnleashed), aProgress))
                {
                    var rec = rawRec as Ndfl_2024.RootRec;
                    ProcessRecord(rec);
                }
            }

            // Checked once, after the loop, and turned into the method's result.
            if (aProgress.IsStopPressed(true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each record adds one or more rows but counts once in EnsumSubDoc. Example: a correcting
        /// record with two sheets adds two rows and two summary enrichments, and raises
        /// SubDocsCount by 1, SheetsCount by 2 and the multi-sheet counter by 1.
        /// </summary>
        private void ProcessRecord(Ndfl_2024.RootRec aRec)
        {
            // Recalculated first, so the sheet amounts copied in CalculateItem and summed into
            // Summary match the record's current data.
            aRec.RecalcAutoCalc();

            // A cancelling record gets a single row even when it has sheets, so none of its sheet
            // amounts reach the rows or the summary totals.
            if (aRec.Sheets.Count > 0 && aRec.CorrType != PfrCorrType.Cancelling)
            {
                foreach (var srec in aRec.Sheets)
                {
                    var item = new TItem(aRec, srec);
                    ReestrList.Add(item);

                    CalculateItem(aRec, srec, item);

                    Summary.EnrichWith(aRec, srec);
                }
            }
            else
            {
                // A row without a sheet has SheetIndex -1, and all its amount fields stay null
                // because CalculateItem is not called.
                var item = new TItem(aRec, null);
                ReestrList.Add(item);

                // The summary is still enriched, so the record counts in a group. With a null
                // sheet the key carries no rate or KBK.
                Summary.EnrichWith(aRec, null);
            }
            // Runs exactly once per record, however many sheets it has.
            EnsumSubDoc(aRec);
        }

        /// <summary>
        /// Fills one row from one sheet. The amounts are taken as RecalcAutoCalc left them; nothing
        /// is summed here except the deductions.
        /// </summary>
        private void CalculateItem(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet, TItem aItem)
        {
            aItem.TotalIncome = aSheet.TotalIncomesSum;
            // Adds monthly and yearly deductions, e.g. 1000 from monthly deductions plus 400
            // yearly gives 1400.
            aItem.TotalDeducts = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
            aItem.TaxingIncome = aSheet.TaxingIncome;
            aItem.CalculTax = aSheet.CalculTax;
            aItem.TakenTax = aSheet.TakenTax;
            aItem.ProfitTaxCredit = aSheet.ProfitTaxCredit;
            aItem.ForeignTax = aSheet.ForeignTax;
            aItem.OvertakenTax = aSheet.OvertakenTax;
            aItem.NonTakenTax = aSheet.NonTakenTax;
            aItem.NonTakenIncome = aSheet.NonTakenIncome;
            aItem.AdvancePayment = aSheet.AdvancePayment;

            // Months, income codes and deduct codes go into sets, so repeated entries for the same
            // month or code mark it only once.
            foreach (var incRec in aSheet.RawIncomes)
            {
                aItem.EnrichWithMonth(incRec.Month);

                aItem.EnrichWithIncomeCode(incRec.IncomeID);
                foreach (var dctRec in incRec.Deducts)
                {
                    aItem.EnrichWithDeductCode(dctRec.DeductID);
                }
            }
            // Yearly deductions contribute their codes as well, so a code shows up whether it came
            // with an income or for the whole year.
            foreach (var dctRec in aSheet.YDeducts)
            {
                aItem.EnrichWithDeductCode(dctRec.DeductID);
            }

            // A row is marked adjusted only when the record is linked to a person and that ID came
            // back from the adjusted-persons query. Unlinked records are never marked.
            aItem.IsAdjusted = false;
            if (aRec.PfrPersonID.NotEmpty() && fAdjustedPersonIDs != null)
            {
                aItem.IsAdjusted = fAdjustedPersonIDs.Contains(aRec.PfrPersonID);
            }
        }

        /// <summary>
        /// Counts records, not rows. Every record raises SubDocsCount, but the sheet-related
        /// counters apply only to non-cancelling records.
        /// </summary>
        private void EnsumSubDoc(Ndfl_2024.RootRec aRec)
        {
            SubDocsCount++;
            if (aRec.CorrType != PfrCorrType.Cancelling)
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
            // A correction type other than these three counts in SubDocsCount but in no per-type
            // counter.
            switch (aRec.CorrType)
            {
                case PfrCorrType.Source:
                    SubDocsCount_ByCorr_Source++;
                    break;
                case PfrCorrType.Correcting:
                    SubDocsCount_ByCorr_Correction++;
                    break;
                case PfrCorrType.Cancelling:
                    SubDocsCount_ByCorr_Cancel++;
                    break;
            }
        }

        /// <summary>
        /// Renders the seven record counters as HTML, first as a table and then as a name–value
        /// list with the same labels. Table rows fill only the name and count of the four declared
        /// columns. Returns null if Calculate has never run; row data and Summary are not read.
        /// </summary>
        public string GetSummaryHtmlReportText()
        {
            if (ReestrList == null)
            {
                return null;
            }
            var text = new HtmlReportMaker(Encoding.UTF8);
            {
                text
                    .StartReport()

                      .StartTable(new HtmlReportMaker.ColsDecl() {
                        HtmlReportMaker.ColDecl.NewNameCol(),
                        HtmlReportMaker.ColDecl.NewCountCol(),
                        HtmlReportMaker.ColDecl.NewMoneyWithCentsCol(),
                        HtmlReportMaker.ColDecl.NewMoneyNoCentsCol()})

                      .EmitTableHeader(new HtmlReportMaker.TableHeader() { Rows = {
                        new HtmlReportMaker.HeadRow() { Cells = {
                          new HtmlReportMaker.HeadCell() { Text = "Наименование", RowSpan = 2 },
                          new HtmlReportMaker.HeadCell() { Text = "Показатели", ColSpan = 3 },
                        }},
                        new HtmlReportMaker.HeadRow() { Cells = {
                          new HtmlReportMaker.HeadCell() { Text = "Кол-во" },
                          new HtmlReportMaker.HeadCell() { Text = "Сумма" },
                          new HtmlReportMaker.HeadCell() { Text = "Налог" },
                        }},
                      }})

                      .StartTableBody()
                      .EmitSimpleTableRow(new object[] { "Общее количество сведений", SubDocsCount })
                      .EmitSimpleTableRow(new object[] { "Общее количество ставок/КБК", SheetsCount })
                      .EmitSimpleTableRow(new object[] { "Количество исходных сведений", SubDocsCount_ByCorr_Source })
                      .EmitSimpleTableRow(new object[] { "Количество корректирующих сведений", SubDocsCount_ByCorr_Correction })
                      .EmitSimpleTableRow(new object[] { "Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel })
                      .EmitSimpleTableRow(new object[] { "Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets })
                      .EmitSimpleTableRow(new object[] { "Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets })
                      .EndTableBody()
                      .EndTable()

                      .StartNameValueTable()
                      .EmitNameValueTableRow("Общее количество сведений", SubDocsCount.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Общее количество ставок/КБК", SheetsCount.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Количество исходных сведений", SubDocsCount_ByCorr_Source.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Количество корректирующих сведений", SubDocsCount_ByCorr_Correction.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Количество отменяющих сведений", SubDocsCount_ByCorr_Cancel.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Количество сведений с более чем одной ставкой", SubDocsCount_MultiSheets.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EmitNameValueTableRow("Количество сведений без единой ставки и не являющихся отменяющими", SubDocsCount_NoSheets.ToString(), aValueType: HtmlReportMaker.CellType.ColonedNameValueSep)
                      .EndNameValueTable()

                      .EndReport()
                      ;
            }
            // Returns the markup built up by the chained calls above.
            return text.GetText();
        }

        /// <summary>
        /// Non-null only while Calculate walks the adjustment chain.
        /// </summary>
        private PfrDocInfoCache fDocInfoCache;

        /// <summary>
        /// Refilled at the start of each Calculate and holds only non-empty person IDs.
        /// </summary>
        private HashSet<Guid> fAdjustedPersonIDs;

        /// <summary>
        /// Reads the PersonID column of the server table for the document. Empty GUIDs are skipped
        /// and duplicates collapse in the set. A null table gives an empty set rather than null.
        /// </summary>
        private HashSet<Guid> LoadAdjustedPersons(Guid aDocID)
        {
            var res = new HashSet<Guid>();

            var table = WcfPfrFormQueries.Ndfl2024_GetInfoForReestr_Solo(aDocID);
            if (table == null)
            {
                return res;
            }

            var col_PersonID = table.FindColumn("PersonID");

            foreach (var row in table.Rows)
            {
                var personID = row.GetGuid(col_PersonID);
                if (personID.NotEmpty())
                {
                    res.Add(personID);
                }
            }

            return res;
        }
        
        /// <summary>
        /// One register row: a record's person data plus, when built from a sheet, its rate, KBK
        /// and amounts. The string properties derive display text from the raw fields on demand.
        /// </summary>
        internal class TItem
        {
            public TItem(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet)
            {
                Doc = aRec.Doc;
                SubDocID = aRec.SubDocID;
                if (aSheet != null)
                {
                    // Position of this sheet within the record's Sheets, as returned by
                    // XIndexOfRef. The value -1 marks a row built without a sheet.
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
                // Amounts start at zero only for sheet rows, so a sheetless row keeps them null
                // and the two kinds can be told apart. CalculateItem then overwrites these zeros.
                if (aSheet != null)
                {
                    Rate = aSheet.Rate;
                    Kbk = aSheet.Kbk;
                    TotalIncome = 0;
                    TotalDeducts = 0;
                    TaxingIncome = 0;
                    CalculTax = 0;
                    TakenTax = 0;
                    ProfitTaxCredit = 0;
                    ForeignTax = 0;
                    OvertakenTax = 0;
                    NonTakenTax = 0;
                    NonTakenIncome = 0;
                    AdvancePayment = 0;
                }
                // Correction code: null for source records, CorrNum passed through NumToCode(2)
                // for correcting ones, and "99" for cancelling ones. Any other type also leaves it
                // null.
                switch (aRec.CorrType)
                {
                    case PfrCorrType.Source:
                        CorrNum = null;
                        break;
                    case PfrCorrType.Correcting:
                        CorrNum = aRec.CorrNum.NumToCode(2);
                        break;
                    case PfrCorrType.Cancelling:
                        CorrNum = "99";
                        break;
                }

                IsPDLinked = aRec.PfrPersonID.NotEmpty();
            }

            public DocSlot Doc;
            /// <summary>
            /// The containing document's correction number as text. Null when there is no document
            /// or the number is zero or negative.
            /// </summary>
            public string VDocCorrNum
            {
                get
                {
                    if (Doc != null && Doc.CorrectionNumber > 0)
                    {
                        return Doc.CorrectionNumber.ToString();
                    }
                    return null;
                }
            }
            public long SubDocID;
            public int SheetIndex;

            public int? SheetNum { get; set; }
            public string Surname { get; set; }
            public string Name { get; set; }
            public string Patronymic { get; set; }
            public string Inn { get; set; }
            public string Passport { get; set; }
            public string Residentship { get; set; }
            public DateTime? BirthDate { get; set; }
            public decimal? Rate { get; set; }
            public string Kbk { get; set; }
            public decimal? TotalIncome { get; set; }
            public decimal? TotalDeducts { get; set; }
            public decimal? TaxingIncome { get; set; }
            public decimal? CalculTax { get; set; }
            public decimal? TakenTax { get; set; }
            public decimal? ProfitTaxCredit { get; set; }
            public decimal? ForeignTax { get; set; }
            public decimal? OvertakenTax { get; set; }
            public decimal? NonTakenTax { get; set; }
            public decimal? NonTakenIncome { get; set; }
            public decimal? AdvancePayment { get; set; }
            public bool IsAdjusted { get; set; }
            /// <summary>
            /// "У" for adjusted rows, empty string otherwise.
            /// </summary>
            public string IsAdjustedStr {
                get
                {
                    if (!IsAdjusted)
                    {
                        return cMonthNo;
                    }
                    return "У";
                }
            }
            public string CorrNum { get; set; }

            /// <summary>
            /// Values outside 1..12 are ignored, so month 0 or 13 sets no flag.
            /// </summary>
            public void EnrichWithMonth(int aMonth)
            {
                if (aMonth >= 1 && aMonth <= 12)
                {
                    fIsMonth[aMonth] = true;
                }
            }

            /// <summary>
            /// Thirteen slots let month numbers index directly; slot 0 is never set.
            /// </summary>
            private bool[] fIsMonth = new bool[13];
            public bool[] IsMonth
            {
                get
                {
                    return fIsMonth;
                }
            }
            const string cMonthYes = "X";
            const string cMonthNo = "";
            /// <summary>
            /// Each of the twelve month properties reads one slot, returning "X" when that month
            /// occurred and an empty string otherwise.
            /// </summary>
            public string IsMonth01Str
            {
                get
                {
                    if (!fIsMonth[1])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth02Str
            {
                get
                {
                    if (!fIsMonth[2])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth03Str
            {
                get
                {
                    if (!fIsMonth[3])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth04Str
            {
                get
                {
                    if (!fIsMonth[4])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth05Str
            {
                get
                {
                    if (!fIsMonth[5])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth06Str
            {
                get
                {
                    if (!fIsMonth[6])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth07Str
            {
                get
                {
                    if (!fIsMonth[7])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth08Str
            {
                get
                {
                    if (!fIsMonth[8])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth09Str
            {
                get
                {
                    if (!fIsMonth[9])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth10Str
            {
                get
                {
                    if (!fIsMonth[10])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth11Str
            {
                get
                {
                    if (!fIsMonth[11])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth12Str
            {
                get
                {
                    if (!fIsMonth[12])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }

            private readonly HashSet<int> fIncomeCodes = new HashSet<int>();
            private readonly HashSet<int> fDeductCodes = new HashSet<int>();

            /// <summary>
            /// The cached text is dropped only when the code is new to the set, so re-adding a
            /// known code keeps the cache.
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

            private string fIncomeCodesStr;
            /// <summary>
            /// Built lazily and cached: IDs are sorted ascending, mapped through
            /// NdflDicts.IncomeIDToCode and joined with ", ". For example, IDs 7 and 3 appear as
            /// the code for 3 followed by the code for 7.
            /// </summary>
            public string IncomeCodesStr
            {
                get
                {
                    if (fIncomeCodesStr == null)
                    {
                        fIncomeCodesStr = string.Join(", ", from x in fIncomeCodes orderby x select NdflDicts.IncomeIDToCode(x)).Denull();
                    }
                    return fIncomeCodesStr;
                }
            }
            private string fDeductCodesStr;
            /// <summary>
            /// ID 0 is left out and the rest are mapped through NdflDicts.DeductIDToCode. These are
            /// not sorted, so their order follows the set's enumeration.
            /// </summary>
            public string DeductCodesStr
            {
                get
                {
                    if (fDeductCodesStr == null)
                    {
                        fDeductCodesStr = string.Join(", ", from x in fDeductCodes  where x != 0  select NdflDicts.DeductIDToCode(x)).Denull();
                    }
                    return fDeductCodesStr;
                }
            }

            /// <summary>
            /// True when the record carries a non-empty person ID; the string form shows "Да" or
            /// "Нет".
            /// </summary>
            public bool IsPDLinked;
            public string IsPDLinkedStr {
                get
                {
                    if (!IsPDLinked)
                    {
                        return "Нет";
                    }
                    return "Да";
                }
            }
        }

        /// <summary>
        /// Aggregate for all rows sharing a key: counts, summed amounts, and the union of months
        /// and codes. Built from a record and sheet for fine groups in TSummaryDict, or from
        /// another item for merged groups in GetRepresentationList.
        /// </summary>
        internal class TSummaryItem
        {
            public TSummaryItem(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet)
            {
                EnrichWith(aRec, aSheet, aIsNew: true);
            }

            /// <summary>
            /// Starts from empty totals and sets, then adds the source's key fields, amounts,
            /// counts, months and codes. The IsAll flags are not copied; the caller sets them.
            /// </summary>
            public TSummaryItem(TSummaryItem aSrcItem)
            {
                EnrichWith(aSrcItem, aIsNew: true);
            }

            public PfrCorrType? CorrType { get; set; }
            /// <summary>
            /// Set when the item merges groups of different correction types; CorrTypeStr then
            /// shows "все" instead of a single type.
            /// </summary>
            public bool IsAllCorrType;
            public string CorrTypeStr {
                get
                {
                    if (!IsAllCorrType)
                    {
                        return NdflDicts.CorrTypeToAbbrevName(CorrType);
                    }
                    return "все";
                }
            }

            public PfrResidentStatus? Residentship { get; set; }
            /// <summary>
            /// Set when groups of different residentship are merged; ResidentshipStr then shows
            /// "все".
            /// </summary>
            public bool IsAllResidentship;
            public string ResidentshipStr {
                get
                {
                    if (!IsAllResidentship)
                    {
                        return NdflUtils.GetResidentStatusAbbreviatedName(Residentship);
                    }
                    return "все";
                }
            }

            public decimal? Rate { get; set; }
            public string Kbk { get; set; }
            /// <summary>
            /// Set when groups of different rate and KBK are merged; RateStr then shows "все"
            /// instead of the rate and KBK joined by ", ".
            /// </summary>
            public bool IsAllRates;
            public string RateStr {
                get
                {
                    if (!IsAllRates)
                    {
                        return Rate.ToString() + ", " + Kbk;
                    }
                    return "все";
                }
            }

            /// <summary>
            /// SubDocsCount grows by one on each EnrichWith call, i.e. per sheet fed in. A record
            /// whose two sheets share one key therefore counts twice here.
            /// </summary>
            public int SubDocsCount { get; set; }
            public int SheetsCount { get; set; }

            public decimal? TotalIncome { get; set; }
            public decimal? TotalDeducts { get; set; }
            public decimal? TaxingIncome { get; set; }
            public decimal? CalculTax { get; set; }
            public decimal? TakenTax { get; set; }
            public decimal? ProfitTaxCredit { get; set; }
            public decimal? ForeignTax { get; set; }
            public decimal? OvertakenTax { get; set; }
            public decimal? NonTakenTax { get; set; }
            public decimal? NonTakenIncome { get; set; }
            public decimal? AdvancePayment { get; set; }

            /// <summary>
            /// Same layout as in TItem: slot 0 unused, months 1 to 12.
            /// </summary>
            private readonly bool[] fIsMonth = new bool[13];
            public void EnrichWithMonth(int aMonth)
            {
                if (aMonth >= 1 && aMonth <= 12)
                {
                    fIsMonth[aMonth] = true;
                }
            }
            /// <summary>
            /// ORs each month flag, so a month seen in either item stays marked.
            /// </summary>
            private void EnrichWithMonths(TSummaryItem aItem)
            {
                for (int i = 1; i <= 12; i++)
                {
                    fIsMonth[i] = fIsMonth[i] || aItem.IsMonth[i];
                }
            }
            public bool[] IsMonth
            {
                get
                {
                    return fIsMonth;
                }
            }
            const string cMonthYes = "X";
            const string cMonthNo = "";
            public string IsMonth01Str
            {
                get
                {
                    if (!fIsMonth[1])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth02Str
            {
                get
                {
                    if (!fIsMonth[2])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth03Str
            {
                get
                {
                    if (!fIsMonth[3])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth04Str
            {
                get
                {
                    if (!fIsMonth[4])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth05Str
            {
                get
                {
                    if (!fIsMonth[5])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth06Str
            {
                get
                {
                    if (!fIsMonth[6])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth07Str
            {
                get
                {
                    if (!fIsMonth[7])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth08Str
            {
                get
                {
                    if (!fIsMonth[8])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth09Str
            {
                get
                {
                    if (!fIsMonth[9])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth10Str
            {
                get
                {
                    if (!fIsMonth[10])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth11Str
            {
                get
                {
                    if (!fIsMonth[11])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }
            public string IsMonth12Str
            {
                get
                {
                    if (!fIsMonth[12])
                    {
                        return cMonthNo;
                    }
                    return cMonthYes;
                }
            }

            private readonly HashSet<int> fIncomeCodes = new HashSet<int>();
            private readonly HashSet<int> fDeductCodes = new HashSet<int>();

            /// <summary>
            /// Same cache rule as in TItem: the text resets only when the code is new.
            /// </summary>
            private void EnrichWithIncomeCode(int aCode)
            {
                if (fIncomeCodes.Add(aCode))
                {
                    fIncomeCodesStr = null;
                }
            }

            /// <summary>
            /// Adds the other item's income IDs to this item's set.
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

            private string fIncomeCodesStr;
            public string IncomeCodesStr
            {
                get
                {
                    if (fIncomeCodesStr == null)
                    {
                        fIncomeCodesStr = string.Join(", ", from x in fIncomeCodes orderby x select NdflDicts.IncomeIDToCode(x)).Denull();
                    }
                    return fIncomeCodesStr;
                }
            }
            private string fDeductCodesStr;
            public string DeductCodesStr
            {
                get
                {
                    if (fDeductCodesStr == null)
                    {
                        fDeductCodesStr = string.Join(", ", from x in fDeductCodes where x != 0  select NdflDicts.DeductIDToCode(x)).Denull();
                    }
                    return fDeductCodesStr;
                }
            }

            public void EnrichWith(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet)
            {
                EnrichWith(aRec, aSheet, aIsNew: false);
            }

            /// <summary>
            /// When aIsNew, the key fields come from the record and both counts reset. Amounts are
            /// zeroed only when a sheet is given, so a group started without a sheet keeps null
            /// totals. Every call then counts one entry and, if there is a sheet, adds its amounts
            /// and codes.
            /// </summary>
            private void EnrichWith(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet, bool aIsNew)
            {
                if (aIsNew)
                {
                    CorrType = aRec.CorrType;
                    Residentship = aRec.ResidentStatus;
                    if (aSheet != null)
                    {
                        Rate = aSheet.Rate;
                        Kbk = aSheet.Kbk;
                        TotalIncome = 0;
                        TotalDeducts = 0;
                        TaxingIncome = 0;
                        CalculTax = 0;
                        TakenTax = 0;
                        ProfitTaxCredit = 0;
                        ForeignTax = 0;
                        OvertakenTax = 0;
                        NonTakenTax = 0;
                        NonTakenIncome = 0;
                        AdvancePayment = 0;
                    }
                    SubDocsCount = 0;
                    SheetsCount = 0;
                }

                SubDocsCount += 1;
                if (aSheet != null)
                {
                    SheetsCount += 1;
                    // These additions are lifted nullable addition, so a null total stays null and
                    // later sheet amounts cannot revive a group created without a sheet.
                    TotalIncome += aSheet.TotalIncomesSum;
                    TotalDeducts += aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
                    TaxingIncome += aSheet.TaxingIncome;
                    CalculTax += aSheet.CalculTax;
                    TakenTax += aSheet.TakenTax;
                    ProfitTaxCredit += aSheet.ProfitTaxCredit;
                    ForeignTax += aSheet.ForeignTax;
                    OvertakenTax += aSheet.OvertakenTax;
                    NonTakenTax += aSheet.NonTakenTax;
                    NonTakenIncome += aSheet.NonTakenIncome;
                    AdvancePayment += aSheet.AdvancePayment;

                    // Mirrors CalculateItem, so a group's months and codes are the union over all
                    // its rows.
                    foreach (var incRec in aSheet.RawIncomes)
                    {
                        EnrichWithMonth(incRec.Month);

                        EnrichWithIncomeCode(incRec.IncomeID);
                        foreach (var dctRec in incRec.Deducts)
                        {
                            EnrichWithDeductCode(dctRec.DeductID);
                        }
                    }
                    foreach (var dctRec in aSheet.YDeducts)
                    {
                        EnrichWithDeductCode(dctRec.DeductID);
                    }
                }
            }

            public void EnrichWith(TSummaryItem aItem)
            {
                EnrichWith(aItem, aIsNew: false);
            }

            /// <summary>
            /// Merges another group into this one. With aIsNew the key fields are copied first.
            /// Amounts combine through NullableAdd, counts add up, month flags are ORed and code
            /// sets are unioned.
            /// </summary>
            public void EnrichWith(TSummaryItem aItem, bool aIsNew)
            {
                if (aIsNew)
                {
                    CorrType = aItem.CorrType;
                    Residentship = aItem.Residentship;
                    Rate = aItem.Rate;
                    Kbk = aItem.Kbk;
                }

                TotalIncome = TotalIncome.NullableAdd(aItem.TotalIncome);
                TotalDeducts = TotalDeducts.NullableAdd(aItem.TotalDeducts);
                TaxingIncome = TaxingIncome.NullableAdd(aItem.TaxingIncome);
                CalculTax = CalculTax.NullableAdd(aItem.CalculTax);
                TakenTax = TakenTax.NullableAdd(aItem.TakenTax);
                ProfitTaxCredit = ProfitTaxCredit.NullableAdd(aItem.ProfitTaxCredit);
                ForeignTax = ForeignTax.NullableAdd(aItem.ForeignTax);
                OvertakenTax = OvertakenTax.NullableAdd(aItem.OvertakenTax);
                NonTakenTax = NonTakenTax.NullableAdd(aItem.NonTakenTax);
                NonTakenIncome = NonTakenIncome.NullableAdd(aItem.NonTakenIncome);
                AdvancePayment = AdvancePayment.NullableAdd(aItem.AdvancePayment);

                SubDocsCount += aItem.SubDocsCount;
                SheetsCount += aItem.SheetsCount;

                EnrichWithMonths(aItem);
                EnrichWithIncomes(aItem);
                EnrichWithDeducts(aItem);
            }
        }

        /// <summary>
        /// Each true flag keeps that dimension separate in GetRepresentationList; a false flag
        /// merges all of its values into one group.
        /// </summary>
        internal class TSummaryRepresentationOptions
        {
            public bool DistinctByCorrType;
            public bool DistinctByResidentship;
            public bool DistinctByRates;
        }

        internal class TSummaryDict
        {
            /// <summary>
            /// Fine groups keyed by correction type, residentship, rate and KBK joined with "|".
            /// The ordinal comparer keeps keys exact.
            /// </summary>
            private readonly Dictionary<string, TSummaryItem> fItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

            public void Clear()
            {
                fItems.Clear();
            }

            /// <summary>
            /// Parts are joined with "|" in a fixed order. String concatenation turns a null KBK
            /// into nothing after the last separator.
            /// </summary>
            private static string GetKey(PfrCorrType aCorrType, PfrResidentStatus aResident, decimal? aRate, string aKbk)
            {
                return
                      ((int)aCorrType).StableToString() + "|"
                    + ((int)aResident).StableToString() + "|"
                    + aRate.StableToString() + "|"
                    + aKbk;
            }
            private static string GetKey(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet)
            {
                return GetKey(
                      aRec.CorrType,
                      aRec.ResidentStatus.Denull(unchecked((PfrResidentStatus)(-1))),
                      aSheet?.Rate,
                      aSheet?.Kbk
                );
            }

            /// <summary>
            /// The first entry for a key creates the group through the aIsNew path; later entries
            /// are added to it.
            /// </summary>
            public void EnrichWith(Ndfl_2024.RootRec aRec, Ndfl_2024.SheetRec aSheet)
            {
                var key = GetKey(aRec, aSheet);
                var current = fItems.GetValueDef(key);
                if (current == null)
                {
                    current = new TSummaryItem(aRec, aSheet);
                    fItems.Add(key, current);
                }
                else
                {
                    current.EnrichWith(aRec, aSheet);
                }
            }

            /// <summary>
            /// Builds merged groups on demand and leaves the fine groups untouched. Each fine key
            /// is cut down to the chosen dimensions, with "*" for a merged one. With only
            /// DistinctByRates set, source and correcting groups at the same rate and KBK both map
            /// to "*|*|rate:KBK" and become one item showing "все" for type and residentship.
            /// </summary>
            public List<TSummaryItem> GetRepresentationList(TSummaryRepresentationOptions aOptions)
            {
                var _repMap = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

                foreach (var item in fItems.Values)
                {
                    string repKey
                        = (aOptions.DistinctByCorrType ? ((int?)item.CorrType).StableToString() : "*") + "|"
                        + (aOptions.DistinctByResidentship ? ((int?)item.Residentship).StableToString() : "*") + "|"
                        + (aOptions.DistinctByRates ? item.Rate.StableToString() + ":" + item.Kbk : "*");
                    var repItem = _repMap.GetValueDef(repKey);
                    if (repItem == null)
                    {
                        // The first fine group seeds the merged item through the copy constructor.
                        // The IsAll flags are set here because the copy does not carry them.
                        repItem = new TSummaryItem(item)
                        {
                            IsAllCorrType = !aOptions.DistinctByCorrType
                          , IsAllResidentship = !aOptions.DistinctByResidentship
                          , IsAllRates = !aOptions.DistinctByRates
                        };
                        _repMap.Add(repKey, repItem);
                    }
                    else
                    {
                        repItem.EnrichWith(item);
                    }
                }

                // Sorted by type, then residentship, rate and KBK. A merged dimension sorts as
                // -100, or empty KBK, for every item, so it does not affect the order. Missing
                // values go through Denull, with residentship becoming -1 and KBK an empty string.
                var res =
                           (from x
                            in _repMap.Values
                            orderby
                                x.IsAllCorrType ? -100 : (int)x.CorrType.Denull(),
                                x.IsAllResidentship ? -100 : (int)x.Residentship.Denull(unchecked((PfrResidentStatus)(-1))),
                                x.IsAllRates ? -100 : x.Rate.Denull(),
                                x.IsAllRates ? "" : x.Kbk.Denull()
                            select x)
                            .ToList();

                return res;
            }
        }
    }
}
