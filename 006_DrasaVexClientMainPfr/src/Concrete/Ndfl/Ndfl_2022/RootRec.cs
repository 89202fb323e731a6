/*
 * Holds one person's record in a 2022 Ndfl report: identity fields (tax number, birth date,
 * citizenship, residency, identity document), correction data and a list of sheets, each with its
 * own rate. The static constructor registers every property and then the cell rules that map most
 * of them to storage keys, while the sheet number and correction type travel through the
 * express-field overrides instead. The rest of the code works on the sheet list: it checks or
 * removes items not allowed for a residency status, merges sheets with equal rate and kbk, and
 * takes over sheets from other person records. It also moves 13% income above a 5,000,000 running
 * net total into a 15% sheet. The record feeds its fields to a digest hasher and exposes them
 * through the person-link and Ndfl interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

#region 13-НДФЛ 2022 revision
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022 {
    internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, INdflRootRec, ISDPersonLinkSource, ISDPersonFioSource {
        public RootRec()
            : base() {
        }

        /// <summary>
        /// Runs once per type; SetCellRules must come last because GetCellRules reads the static P*
        /// fields, which are still null until the registrations above have run.
        /// </summary>
        static RootRec() {
            PInn = RegisterProperty(x => x.Inn, "ИНН");
            PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");
            PCitizenshipID = RegisterProperty(x => x.CitizenshipID, "Гражданство");
            PResidentStatus = RegisterProperty(x => x.ResidentStatus, "Статус");
            PPassportCertType = RegisterProperty(x => x.PassportCertType, "Тип документа, удостоверяющего личность");
            PPassportSeries = RegisterProperty(x => x.PassportSeries, "Серия документа, удостоверяющего личность");
            PPassportNumber = RegisterProperty(x => x.PassportNumber, "Номер документа, удостоверяющего личность");
            PSheetNum = RegisterProperty(x => x.SheetNum, "Номер справки");
            PCorrType = RegisterProperty(x => x.CorrType, "Тип справки");
            PCorrNum = RegisterProperty(x => x.CorrNum, "Номер корректировки");
            PSheets = RegisterList(x => x.Sheets, "Список сведений (справок)");

            // Registered as Unleashable, and its getter passes Calc_TestValue to
            // GetUnleashableProperty; it has no cell rule and is left out of the digest.
            PTestValue = RegisterProperty(x => x.TestValue, OiPropertyFlags.Unleashable, "Тестовая вычислимая величина");

            SetCellRules(GetCellRules());
        }

        #region Properties
        private string fInn;
        public string Inn {
            get { return GetProperty(PInn, ref fInn); }
            set { SetProperty(PInn, ref fInn, value); }
        }
        public static OiPropertyInfo<string> PInn;

        private DateTime? fBirthDate;
        public DateTime? BirthDate {
            get { return GetProperty(PBirthDate, ref fBirthDate); }
            set { SetProperty(PBirthDate, ref fBirthDate, value); }
        }
        public static OiPropertyInfo<DateTime?> PBirthDate;

        private Int32? fCitizenshipID;
        public Int32? CitizenshipID {
            get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
            set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
        }
        public static OiPropertyInfo<Int32?> PCitizenshipID;

        private PfrResidentStatus? fResidentStatus;
        public PfrResidentStatus? ResidentStatus {
            get { return GetProperty(PResidentStatus, ref fResidentStatus); }
            set { SetProperty(PResidentStatus, ref fResidentStatus, value); }
        }
        public static OiPropertyInfo<PfrResidentStatus?> PResidentStatus;

        private Int32? fPassportCertType;
        public Int32? PassportCertType {
            get { return GetProperty(PPassportCertType, ref fPassportCertType); }
            set { SetProperty(PPassportCertType, ref fPassportCertType, value); }
        }
        public static OiPropertyInfo<Int32?> PPassportCertType;

        private string fPassportSeries;
        public string PassportSeries {
            get { return GetProperty(PPassportSeries, ref fPassportSeries); }
            set { SetProperty(PPassportSeries, ref fPassportSeries, value); }
        }
        public static OiPropertyInfo<string> PPassportSeries;

        private string fPassportNumber;
        public string PassportNumber {
            get { return GetProperty(PPassportNumber, ref fPassportNumber); }
            set { SetProperty(PPassportNumber, ref fPassportNumber, value); }
        }
        public static OiPropertyInfo<string> PPassportNumber;

        private int? fSheetNum;
        public int? SheetNum {
            get { return GetProperty(PSheetNum, ref fSheetNum); }
            set { SetProperty(PSheetNum, ref fSheetNum, value); }
        }
        public static OiPropertyInfo<int?> PSheetNum;

        private PfrCorrType fCorrType;
        public PfrCorrType CorrType {
            get { return GetProperty(PCorrType, ref fCorrType); }
            set { SetProperty(PCorrType, ref fCorrType, value); }
        }
        public static OiPropertyInfo<PfrCorrType> PCorrType;

        private int fCorrNum;
        public int CorrNum {
            get { return GetProperty(PCorrNum, ref fCorrNum); }
            set { SetProperty(PCorrNum, ref fCorrNum, value); }
        }
        public static OiPropertyInfo<int> PCorrNum;

        /// <summary>
        /// Has no setter; callers change the list in place through the instance returned by
        /// GetList.
        /// </summary>
        private SDList<SheetRec> fSheets;
        public SDList<SheetRec> Sheets {
            get { return GetList(PSheets, ref fSheets); }
        }
        public static OiPropertyInfo<SDList<SheetRec>> PSheets;


        private Int32? fTestValue;
        public Int32? TestValue {
            get { return GetUnleashableProperty(PTestValue, ref fTestValue, Calc_TestValue); }
            set { SetProperty(PTestValue, ref fTestValue, value); }
        }
        public static OiPropertyInfo<Int32?> PTestValue;

        /// <summary>
        /// Reads the backing field fSheetNum directly rather than the SheetNum getter; for example
        /// a sheet number of 7 gives 14, and no number gives null.
        /// </summary>
        private Int32? Calc_TestValue() {
            if (fSheetNum.HasValue)
                return fSheetNum.Value * 2;
            return null;
        }

        #endregion Properties

        /// <summary>
        /// SheetNum, CorrType and TestValue have no rule here. CorrNum uses ConvertZeroToNull, and
        /// the sheet list is bound to the sheet-count key with ListDimension.Tables.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules() {
            return new List<PropertyToCellRule> {
                Rule_String (PInn, PfrKey.NdflInn), // 201,
                Rule_Date (PBirthDate, PfrKey.NdflBirthDate), // 202,
                Rule_Int (PCitizenshipID, PfrKey.NdflCitizenshipID, CellRuleOptions.Nullable), // 203,
                Rule_Enum<PfrResidentStatus>(PResidentStatus, PfrKey.NdflResidentStatus, CellRuleOptions.Nullable), // 204,
                Rule_Int (PPassportCertType, PfrKey.NdflLinkDocCode, CellRuleOptions.Nullable), // 210
                Rule_String (PPassportSeries, PfrKey.NdflLinkDocSeries), // 211
                Rule_String (PPassportNumber, PfrKey.NdflLinkDocNumber), // 212
                Rule_Int (PCorrNum, PfrKey.NdflCorrNum, CellRuleOptions.ConvertZeroToNull), // 402,
                Rule_List (PSheets, PfrKey.NdflSheetsCount, ListDimension.Tables) // 500
            };
        }

        #region Express Fields

        /// <summary>
        /// FIO fields come first, then the stored int is cast to PfrCorrType and Num becomes the
        /// sheet number; WriteExpressFieldsToStorage below mirrors this mapping.
        /// </summary>
        protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields) {
            ReadFioFieldsFromStorage(aExFields);
            CorrType = (PfrCorrType)aExFields.CorrType;
            SheetNum = aExFields.Num;
        }

        protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields) {
            WriteFioFieldsToStorage(aExFields);
            aExFields.CorrType = (int)CorrType;
            aExFields.Num = SheetNum;
        }


        #endregion Express Fields

        #region Misc Methods

        public override String GetInn() {
            return Inn;
        }

        /// <summary>
        /// Falls back to today when the record is not attached to a document; this date is passed
        /// to the sheet item checks.
        /// </summary>
        public DateTime ReportBegDate {
            get {
                if (Doc != null)
                    return Doc.Period.BeginDate.Denull();
                return DateTime.Today;
            }
        }

        /// <summary>
        /// The year of the same period start, or the current year without a document; used by the
        /// rate-allowance checks.
        /// </summary>
        public int ReportYear {
            get {
                if (Doc != null) {
                    DateTime dateFrom = Doc.Period.BeginDate.Denull();
                    return dateFrom.Year;
                }
                return DateTime.Today.Year;
            }
        }

        /// <summary>
        /// Stops at the first sheet whose rate is not allowed for the given status or which holds
        /// disallowed items; an empty sheet list gives false. Nothing is changed, unlike
        /// RemoveDisallowedItems.
        /// </summary>
        public bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship) {
            foreach (SheetRec sheet in Sheets) {
                if (!NdflDicts.IsRateAllowed(sheet.Rate, aResidentship, ReportYear, true))
                    return true;

                if (sheet.HasDisallowedItems(aResidentship, sheet.Rate, ReportBegDate))
                    return true;
            }
            return false;
        }

        public void RemoveDisallowedItems() {
            // Uses the record's own residency status.
            RemoveDisallowedItems(ResidentStatus.Denull());
        }

        public void RemoveDisallowedItems(PfrResidentStatus aResidentStatus) {
            // Whole sheets with a disallowed rate go first, so the item pruning below runs only on
            // surviving sheets; caches are committed only for sheets whose pruning reported a
            // change.
            Sheets.RemoveAll(x => !NdflDicts.IsRateAllowed(x.Rate, aResidentStatus, ReportYear, true));

            foreach (SheetRec sheet in Sheets) {
                if (sheet.RemoveDisallowedItems(aResidentStatus, sheet.Rate, ReportBegDate))
                    sheet.CommitCaches();
            }
        }

        public void RecalcAutoCalc() {
            foreach (SheetRec sheet in Sheets)
                sheet.RecalcAutoCalc();
        }

        /// <summary>
        /// The outer loop starts at 1 because sheet 0 has no earlier sheet to merge into. Each
        /// later sheet merges into the first earlier sheet with the same rate and kbk. Example:
        /// sheets [13%/A, 15%/B, 13%/A] have the third merged into the first, and it is removed if
        /// no income remains. This overwrites Action on the caller's options object.
        /// </summary>
        public void MergeSheetsWithSameRates(MergeIncomesParams aOptions) {
            aOptions.Action = EnMergeIncomesAction.MergeSameRates;

            for (int i = 1; i < Sheets.Count; i++) {
                SheetRec sheet = Sheets[i];
                decimal rate = sheet.Rate;
                String kbk = sheet.Kbk;
                // Sheets with a non-positive rate or no kbk are never merge sources.
                if (rate <= 0m || kbk.IsNullOrEmpty())
                    continue;

                SheetRec destSheet = null;
                for (int j = 0; j < i; j++) {
                    if (Sheets[j].Rate == rate && Sheets[j].Kbk == kbk) {
                        destSheet = Sheets[j];
                        break;
                    }
                }

                if (destSheet == null)
                    continue;

                destSheet.MergeFromSheet(sheet, aOptions);
                destSheet.CommitCaches();

                // After an emptied sheet is removed, i is decremented so the sheet that shifted
                // into slot i is not skipped. A sheet that keeps income has its caches committed
                // because the merge may have moved only part of it.
                if (!sheet.StructuredIncomes.HasAnyIncome()) {
                    Sheets.RemoveAt(i);
                    i--;
                    continue;
                }

                sheet.CommitCaches();
            }
        }

        /// <summary>
        /// MergeSheetsWithSameRates sets Action again, so when MergeSameRates is on, the options
        /// leave with MergeSameRates as their action.
        /// </summary>
        public void MergeFromAnotherPerson(RootRec aSrcRec, MergeIncomesParams aOptions) {
            aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;

            MoveSheetsFromAnotherRecord(aSrcRec);

            if (aOptions.MergeSameRates)
                MergeSheetsWithSameRates(aOptions);
        }

        public void MergeFromAnotherPersons(IEnumerable<RootRec> aSrcRecs, MergeIncomesParams aOptions) {
            aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;

            foreach (RootRec rec in aSrcRecs)
                MoveSheetsFromAnotherRecord(rec);

            if (aOptions.MergeSameRates)
                MergeSheetsWithSameRates(aOptions);
        }

        /// <summary>
        /// The snapshot is taken before the source list is cleared, so iterating it is unaffected.
        /// The source record ends with no sheets, and its sheets are appended here in their
        /// original order.
        /// </summary>
        private void MoveSheetsFromAnotherRecord(RootRec aSrcRec) {
            List<SheetRec> sheets = new List<SheetRec>(aSrcRec.Sheets);
            aSrcRec.Sheets.Clear();

            foreach (SheetRec sheet in sheets)
                Sheets.Add(sheet);
        }

        /// <summary>
        /// Builds the document caption from the series, number and the abbreviation looked up for
        /// the document type ID.
        /// </summary>
        public String GetPassportCaption() {
            return Stuff.Combine(PassportSeries, " ", PassportNumber, PassportTypesDict.GetAbbrevNameByID(PassportCertType));
        }


        #region Распределение дохода по ставкам
        /// <summary>
        /// Recalculates first so sums are current, then works only on sheets with exactly a 13%
        /// rate. Each such sheet keeps its own running net total, starting at minus its yearly
        /// deducts. Returns true when any income was moved.
        /// </summary>
        public bool RecalcTaxesThreshold_DiscreteRates() {
            RecalcAutoCalc();

            bool res;
            res = false;

            SheetRec dest_sheet15 = null;

            // ToList takes a snapshot because EnsureSheet15Present may append a new sheet to
            // Sheets during the loop.
            List<SheetRec> workSheets = Sheets.Where(x => x.Rate == 13m).ToList();
            foreach (SheetRec workSheet in workSheets) {
                decimal countedDeductsSum = 0;
                foreach (YDeductRec yd in workSheet.YDeducts)
                    countedDeductsSum += Math.Round(yd.Sum, 2);

                decimal countedIncomes = -countedDeductsSum;

                // Once set for a sheet it stays set, so every later month of that sheet also gets
                // RemoveMarkedIncomes called.
                bool needCommitSheetCache = false;
                foreach (StructuredIncomes.TMonth month in workSheet.StructuredIncomes.Months) {
                    foreach (StructuredIncomes.TIncome income in month.Incomes) {
                        // Cleared so that only incomes moved whole in this pass are removed from
                        // the month.
                        income.IsMarked = false;

                        // Net income is floored at zero, so an income whose deducts exceed its sum
                        // never lowers the running total.
                        decimal incomeClearSum = Math.Round(income.Sum - income.DeductsSum(), 2);
                        if (incomeClearSum < 0)
                            incomeClearSum = 0;

                        // Once the threshold has been reached, the whole income is moved with its
                        // deducts and marked for removal, yet it is still added to the running
                        // total.
                        if (countedIncomes >= cTaxesThreshold) {
                            // перенести весь доход на 15
                            EnsureSheet15Present(ref dest_sheet15);
                            MergeIncomeToSheet(dest_sheet15, month.MonthNum, income.ID, income.Sum, income.Deducts);
                            income.IsMarked = true;

                            countedIncomes += incomeClearSum;
                            needCommitSheetCache = true;
                            continue;
                        }

                        // Example: a running total of 4,900,000 and a net income of 300,000 give
                        // an excess of 200,000. The income shrinks to 100,000, 200,000 goes to the
                        // 15% sheet under the same month and income ID, and the total becomes
                        // 5,200,000.
                        decimal incomeClearSumExceptThreshold = countedIncomes + incomeClearSum - cTaxesThreshold;
                        countedIncomes += incomeClearSum;
                        if (incomeClearSumExceptThreshold <= 0)
                            continue;

                        // чистый доход получился больше порога начисления - перенести в ставку 15 избыток
                        income.Sum = Math.Round(income.Sum - incomeClearSumExceptThreshold, 2);

                        EnsureSheet15Present(ref dest_sheet15);
                        // The excess part is moved without deducts; the deducts stay on the
                        // reduced 13% income.
                        MergeIncomeToSheet(dest_sheet15, month.MonthNum, income.ID, incomeClearSumExceptThreshold, null);

                        needCommitSheetCache = true;
                    }

                    if (needCommitSheetCache) {
                        month.RemoveMarkedIncomes();
                        res = true;
                    }
                }

                if (needCommitSheetCache)
                    workSheet.CommitCaches();
            }

            // res is true only if something was moved, and every move ran EnsureSheet15Present
            // first, so dest_sheet15 is set here.
            if (res) {
                RecalcAutoCalc();
                dest_sheet15.CommitCaches();
            }

            return res;
        }

        /// <summary>
        /// Reuses the sheet already found in this pass. Otherwise it takes the first 15% sheet, or
        /// appends a new one that copies the tax flags of the first 13% sheet; when no 15% sheet
        /// exists, the scan covers every sheet, so that 13% sheet is the first in the list.
        /// </summary>
        private void EnsureSheet15Present(ref SheetRec aSheet15) {
            if (aSheet15 != null)
                return;

            SheetRec srcSheet = null;
            foreach (SheetRec sheet in Sheets) {
                if (sheet.Rate == 15m) {
                    aSheet15 = sheet;
                    return;
                }
                if (srcSheet == null && sheet.Rate == 13m)
                    srcSheet = sheet;
            }

            SheetRec newSheet = new SheetRec();
            newSheet.Rate = 15m;

            if (srcSheet != null) {
                newSheet.AutoCalcTax = srcSheet.AutoCalcTax;
                newSheet.TakenTaxSameAsCalc = srcSheet.TakenTaxSameAsCalc;
                newSheet.TransferredSameAsTaken = srcSheet.TransferredSameAsTaken;
            }

            Sheets.Add(newSheet);

            aSheet15 = newSheet;
        }

        /// <summary>
        /// Adds to the income with the same month and income ID, created if absent, and adds each
        /// deduct to the one with the same ID. With null deducts only the sum changes.
        /// </summary>
        private void MergeIncomeToSheet(SheetRec aDestSheet, int aMonthNum, int aIncomeID, decimal aSum, List<StructuredIncomes.TDeduct> aDeducts) {
            var destIncome = aDestSheet.StructuredIncomes.FindOrCreateIncome(aMonthNum, aIncomeID);
            destIncome.Sum = destIncome.Sum + aSum;

            if (aDeducts != null) {
                foreach (var srcDeduct in aDeducts) {
                    StructuredIncomes.TDeduct destDeduct = destIncome.FindOrCreateDeduct(srcDeduct.ID);
                    destDeduct.Sum = destDeduct.Sum + srcDeduct.Sum;
                }
            }

        }


        #endregion Распределение дохода по ставкам

        #region Хеширование для дайджеста

        /// <summary>
        /// Feeds the FIO fields, identity and correction fields in a fixed order and the sheet list
        /// last.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
            aHasher.Add(Surname);
            aHasher.Add(Name);
            aHasher.Add(Patronymic);
            aHasher.Add(Inn);
            aHasher.Add(BirthDate);
            aHasher.Add(CitizenshipID);
            aHasher.AddEnum(ResidentStatus);
            aHasher.Add(PassportCertType);
            aHasher.Add(PassportSeries);
            aHasher.Add(PassportNumber);
            aHasher.Add(SheetNum);

            aHasher.AddEnum(CorrType);
            aHasher.Add(CorrNum);

            aHasher.Add(Sheets);
        }

        #endregion Хеширование для дайджеста

        #endregion Misc Methods


        #region Implementation of ISDPersonLinkSource interface
        DateTime? ISDPersonLinkSource.PersonBirthDate { get { return BirthDate; } }
        int? ISDPersonLinkSource.PersonPassportCertType { get { return PassportCertType; } }
        String ISDPersonLinkSource.PersonPassportSeries { get { return PassportSeries; } }
        String ISDPersonLinkSource.PersonPassportNumber { get { return PassportNumber; } }
        /// <summary>
        /// Always null here; series and number are exposed separately.
        /// </summary>
        String ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return null; } }
        PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus { get { return ResidentStatus; } }
        int? ISDPersonLinkSource.PersonCitizenshipID { get { return CitizenshipID; } }
        #endregion Implementation of ISDPersonLinkSource interface

        #region Implementation of INdflRootRec interface

        PfrCorrType INdflRootRec.NdflCorrType { get { return CorrType; } }

        /// <summary>
        /// Sums raw incomes across all sheets, returning null instead of 0 when no sheet has any
        /// raw income, so "no data" differs from a zero total.
        /// </summary>
        decimal? INdflRootRec.NdflTotalIncomes_Raw() {
            bool hasValue = false;
            decimal sum = 0;

            foreach (SheetRec sheet in Sheets) {
                foreach (IncomeRec income in sheet.RawIncomes) {
                    sum += income.Sum;
                    hasValue = true;
                }
            }

            if (hasValue)
                return sum;
            return null;
        }

        /// <summary>
        /// Income IDs are de-duplicated before conversion, then each is turned into its code and
        /// joined with ", ".
        /// </summary>
        string INdflRootRec.NdflIncomeCodesStrForGrid_Raw() {
            // вычислим коды доходов
            IEnumerable<String> codes = Sheets.SelectMany(x => x.RawIncomes).Select(x => x.IncomeID).Distinct().Select(x => NdflDicts.IncomeIDToCode(x));
            return String.Join(", ", codes);
        }

        void INdflRootRec.NdflRecalcAutoCalc() {
            RecalcAutoCalc();
        }

        /// <summary>
        /// A source that is not a RootRec is ignored without error.
        /// </summary>
        void INdflRootRec.NdflMergeFromAnotherPerson(INdflRootRec aSrcRec, MergeIncomesParams aOptions) {
            RootRec srcRec = aSrcRec as RootRec;
            if (srcRec != null)
                MergeFromAnotherPerson(srcRec, aOptions);
        }

        /// <summary>
        /// Sources that are not RootRec are filtered out lazily; the sequence is enumerated during
        /// the move loop.
        /// </summary>
        void INdflRootRec.NdflMergeFromAnotherPersons(IEnumerable<INdflRootRec> aSrcRecs, MergeIncomesParams aOptions) {
            IEnumerable<RootRec> srcRecs = aSrcRecs.Select(x => x as RootRec).Where(x => x != null);
            MergeFromAnotherPersons(srcRecs, aOptions);
        }

        #endregion Implementation of INdflRootRec interface

        /// <summary>
        /// Compared per 13% sheet against the running net income, after yearly deducts.
        /// </summary>
        private const decimal cTaxesThreshold = 5000000m;
    }
}
#endregion 13-НДФЛ 2022 revision
