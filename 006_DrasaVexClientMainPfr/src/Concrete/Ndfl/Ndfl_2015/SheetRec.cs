/*
 * Holds one sheet of a tax form and recalculates its tax figures from the sheet's incomes and
 * deductions. It stores a rate, a raw income list, yearly deductions, notifications, tax amounts
 * and three automation flags. Static cell rules map each of these to a storage key. A
 * StructuredIncomes object is the working copy of the incomes: it is loaded from RawIncomes after
 * a read and written back before a write or on CommitCaches. RecalcTaxes derives the taxable base,
 * the computed tax and the over- or under-withheld amounts, and writes them back depending on the
 * flags. MergeFromSheet folds another sheet into this one, and AddToHasher feeds the stored fields
 * to a hasher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015 {
    /// <summary>
    /// A child record of the form whose parent's parent is the RootRec. Its tax calculation reads
    /// residency status and payment indicator from that RootRec. All persisted fields are declared
    /// in region pairs: a backing field plus a static OiPropertyInfo registered with a caption.
    /// </summary>
    internal class SheetRec : SDChildRecord<SheetRec>, IFieldsHasheable { // Лист
        // А также некоторые вычисляемые сквозные, чтобы ко всем наборам формы долбиться к одному месту, а не
        // in-place искать на существование-индекс
        #region Rate
        private decimal fRate = default(decimal);
        /// <summary>
        /// IntRecalcTaxes compares this value with exactly 13 to choose its algorithm. Any other
        /// value, including 0, takes the per-income branch.
        /// </summary>
        public static OiPropertyInfo<decimal> PRate = RegisterProperty<decimal>(x => x.Rate, "Ставка");
        #endregion
       
        #region RawIncomes
        /// <summary>
        /// The stored form of the incomes. Code that edits or reads income amounts goes through
        /// StructuredIncomes, which is synchronised with this list only in AfterReadFromStorage,
        /// BeforeWriteToStorage and CommitCaches.
        /// </summary>
        private IncomesList fRawIncomes;
        public static OiPropertyInfo<IncomesList> PRawIncomes = RegisterList<IncomesList>(x => x.RawIncomes, "Список доходов");
        #endregion

        #region Годовые вычетов
        private SDList<YDeductRec> fYDeducts;
        public static OiPropertyInfo<SDList<YDeductRec>> PYDeducts = RegisterList<SDList<YDeductRec>>(x => x.YDeducts, "Список годовых вычетов");
        #endregion

        #region Уведомления, подтверждающие право на вычет
        private SDList<NotifRec> fNotifs;
        public static OiPropertyInfo<SDList<NotifRec>> PNotifs = RegisterList<SDList<NotifRec>>(x => x.Notifs, "Список уведомлений, подтверждающих право на вычет");
        #endregion

        #region TotalIncomes (unleash)
        private decimal fTotalIncomes = default(decimal);
        /// <summary>
        /// Registered as Unleashable, so its getter goes through GetUnleashableProperty with
        /// Calc_TotalIncomes as the calculation, rather than through plain GetProperty.
        /// </summary>
        public static OiPropertyInfo<decimal> PTotalIncomes = RegisterProperty<decimal>(x => x.TotalIncomes, OiPropertyFlags.Unleashable, "Общая сумма дохода");
        #endregion

        #region TaxingIncome
        private decimal fTaxingIncome = default(decimal);
        public static OiPropertyInfo<decimal> PTaxingIncome = RegisterProperty<decimal>(x => x.TaxingIncome, "Налоговая база");
        #endregion

        #region CalculTax
        private decimal fCalculTax = default(decimal);
        public static OiPropertyInfo<decimal> PCalculTax = RegisterProperty<decimal>(x => x.CalculTax, "Исчислено налога");
        #endregion

        #region TakenTax
        private decimal fTakenTax = default(decimal);
        public static OiPropertyInfo<decimal> PTakenTax = RegisterProperty<decimal>(x => x.TakenTax, "Удержано налога");
        #endregion

        #region OvertakenTax
        private decimal fOvertakenTax = default(decimal);
        public static OiPropertyInfo<decimal> POvertakenTax = RegisterProperty<decimal>(x => x.OvertakenTax, "Излишне удержано налога");
        #endregion

        #region TransferredTax
        private decimal fTransferredTax = default(decimal);
        public static OiPropertyInfo<decimal> PTransferredTax = RegisterProperty<decimal>(x => x.TransferredTax, "Перечислено налога");
        #endregion

        #region NonTakenTax
        private decimal fNonTakenTax = default(decimal);
        public static OiPropertyInfo<decimal> PNonTakenTax = RegisterProperty<decimal>(x => x.NonTakenTax, "Не удержано налога");
        #endregion

        #region AdvancePayemnt
        private decimal fAdvancePayemnt = default(decimal);
        public static OiPropertyInfo<decimal> PAdvancePayemnt = RegisterProperty<decimal>(x => x.AdvancePayemnt, "Фиксированные авансовые платежи");
        #endregion

        #region AutoCalcTax
        private bool fAutoCalcTax = default(bool);
        /// <summary>
        /// When true, RecalcTaxes overwrites TaxingIncome, CalculTax, OvertakenTax and NonTakenTax
        /// with freshly computed values. When false, those four keep whatever was entered, although
        /// the ideal values are still computed.
        /// </summary>
        public static OiPropertyInfo<bool> PAutoCalcTax = RegisterProperty<bool>(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");
        #endregion

        #region TakenTaxSameAsCalc
        private bool fTakenTaxSameAsCalc = default(bool);
        /// <summary>
        /// When true and tax is marked as withheld, RecalcTaxes sets TakenTax to CalculTax minus
        /// the advance payment, floored at zero.
        /// </summary>
        public static OiPropertyInfo<bool> PTakenTaxSameAsCalc = RegisterProperty<bool>(x => x.TakenTaxSameAsCalc, "Флаг \"Удержанный налог равен начисленному\"");
        #endregion

        #region TransferredSameAsTaken
        private bool fTransferredSameAsTaken = default(bool);
        /// <summary>
        /// When true and tax is marked as withheld, RecalcTaxes copies TakenTax into TransferredTax
        /// after TakenTax has been updated.
        /// </summary>
        public static OiPropertyInfo<bool> PTransferredSameAsTaken = RegisterProperty<bool>(x => x.TransferredSameAsTaken, "Флаг \"Перечисленный налог равен удержанному\"");
        #endregion

        // Сделал readonly, т.к. разрешать подменять объект не вижу смысла.
        // Сущность присоединена к событиям OnStructuredIncomesChanged коллекции.
        private readonly StructuredIncomes fStructuredIncomes;

        // Эвенты указанных полей. А также события обновления списочных ячеек
        private static PropertyChangedEventArgs fTotalIncomesSumChangedEventArgs = new PropertyChangedEventArgs("TotalIncomesSum");
        /// <summary>
        /// Raised by property name because TotalMDeductsSum has no registered OiPropertyInfo to
        /// pass to RaisePropertyChanged.
        /// </summary>
        private static PropertyChangedEventArgs fTotalMDeductsSumChangedEventArgs = new PropertyChangedEventArgs("TotalMDeductsSum");

        #region TotalYDeduct_Standard
        /// <summary>
        /// These five totals have no backing fields. Each get recomputes them from YDeducts, and
        /// their change notifications come only from NotifyTotalYDeductsSumsChanged.
        /// </summary>
        public static OiPropertyInfo<decimal> PTotalYDeduct_Standard = RegisterProperty<decimal>(x => x.TotalYDeduct_Standard, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма стандартных вычетов");
        #endregion

        #region TotalYDeduct_Social
        public static OiPropertyInfo<decimal> PTotalYDeduct_Social = RegisterProperty<decimal>(x => x.TotalYDeduct_Social, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма социальных вычетов");
        #endregion

        #region TotalYDeduct_Property
        public static OiPropertyInfo<decimal> PTotalYDeduct_Property = RegisterProperty<decimal>(x => x.TotalYDeduct_Property, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма имущественных вычетов");
        #endregion

        #region TotalYDeduct_Invest
        public static OiPropertyInfo<decimal> PTotalYDeduct_Invest = RegisterProperty<decimal>(x => x.TotalYDeduct_Invest, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма инвестиционных вычетов");
        #endregion

        #region TotalYDeduct_All
        public static OiPropertyInfo<decimal> PTotalYDeduct_All = RegisterProperty<decimal>(x => x.TotalYDeduct_All, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма годовых вычетов");
        #endregion

        // Индекс в List нужен для тех случаев, когда надо получить в составе события индекс этого Sheet в List
        internal int Index;

        // ==============================

        static SheetRec() {
            // Runs once per type, so the property-to-cell mapping is shared by every SheetRec
            // instance.
            SetCellRules(GetCellRules());
        }

        public SheetRec() {
            // Created here and never replaced, so the OnChanged subscription made next stays valid
            // for the whole life of the sheet.
            this.fStructuredIncomes = new StructuredIncomes();
            this.fStructuredIncomes.OnChanged += OnStructuredIncomesChanged;
        }

        #region Props
        // ==============================

        public decimal Rate {
            get { return this.GetProperty(PRate, ref this.fRate); }
            set { this.SetProperty(PRate, ref this.fRate, value); }
        }

        public IncomesList RawIncomes {
            get { return this.GetList(PRawIncomes, ref this.fRawIncomes); }
        }

        public SDList<YDeductRec> YDeducts {
            get { return this.GetList(PYDeducts, ref this.fYDeducts); }
        }

        public SDList<NotifRec> Notifs {
            get { return this.GetList(PNotifs, ref this.fNotifs); }
        }

        public decimal TotalIncomes {
            // Calc_TotalIncomes supplies the value from StructuredIncomes.TotalIncomesSum, so
            // edits to the structured incomes show up here without going through RawIncomes.
            get { return this.GetUnleashableProperty<decimal>(PTotalIncomes, ref this.fTotalIncomes, Calc_TotalIncomes); }
            set { this.SetUnleashableProperty(PTotalIncomes, ref this.fTotalIncomes, value); }
        }

        private decimal Calc_TotalIncomes() {
            if (this.fStructuredIncomes == null) {
                return 0.ToDecimal();
            }
            return this.fStructuredIncomes.TotalIncomesSum;
        }

        public decimal TaxingIncome {
            get { return this.GetProperty(PTaxingIncome, ref this.fTaxingIncome); }
            set { this.SetProperty(PTaxingIncome, ref this.fTaxingIncome, value); }
        }

        public decimal CalculTax {
            get { return this.GetProperty(PCalculTax, ref this.fCalculTax); }
            set { this.SetProperty(PCalculTax, ref this.fCalculTax, value); }
        }

        public decimal TakenTax {
            get { return this.GetProperty(PTakenTax, ref this.fTakenTax); }
            set { this.SetProperty(PTakenTax, ref this.fTakenTax, value); }
        }

        public decimal OvertakenTax {
            get { return this.GetProperty(POvertakenTax, ref this.fOvertakenTax); }
            set { this.SetProperty(POvertakenTax, ref this.fOvertakenTax, value); }
        }

        public decimal TransferredTax {
            get { return this.GetProperty(PTransferredTax, ref this.fTransferredTax); }
            set { this.SetProperty(PTransferredTax, ref this.fTransferredTax, value); }
        }

        public decimal NonTakenTax {
            get { return this.GetProperty(PNonTakenTax, ref this.fNonTakenTax); }
            set { this.SetProperty(PNonTakenTax, ref this.fNonTakenTax, value); }
        }

        public decimal AdvancePayemnt {
            get { return this.GetProperty(PAdvancePayemnt, ref this.fAdvancePayemnt); }
            set { this.SetProperty(PAdvancePayemnt, ref this.fAdvancePayemnt, value); }
        }

        public bool AutoCalcTax {
            get { return this.GetProperty(PAutoCalcTax, ref this.fAutoCalcTax); }
            set { this.SetProperty(PAutoCalcTax, ref this.fAutoCalcTax, value); }
        }

        public bool TakenTaxSameAsCalc {
            get { return this.GetProperty(PTakenTaxSameAsCalc, ref this.fTakenTaxSameAsCalc); }
            set { this.SetProperty(PTakenTaxSameAsCalc, ref this.fTakenTaxSameAsCalc, value); }
        }

        public bool TransferredSameAsTaken {
            get { return this.GetProperty(PTransferredSameAsTaken, ref this.fTransferredSameAsTaken); }
            set { this.SetProperty(PTransferredSameAsTaken, ref this.fTransferredSameAsTaken, value); }
        }

        /// <summary>
        /// Each rule ties a registered property to a PfrKey cell. List rules use a count key with
        /// ListDimension.Lines, so list length is stored as a count and items are laid out as
        /// lines. TotalYDeduct_* and the StructuredIncomes sums have no rule and are not stored.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules() {
            return new List<PropertyToCellRule> {
                Rule_Decimal(PRate,				PfrKey.NdflShRate),
                Rule_List<SDList<IncomeRec>>(PRawIncomes,		PfrKey.NdflShIncomesCount,					ListDimension.Lines),
                Rule_List   (PYDeducts,			PfrKey.NdflShYDeductsCount,			ListDimension.Lines),
                Rule_List   (PNotifs,			PfrKey.NdflShNotifsCount,				ListDimension.Lines),
                Rule_Decimal(PTotalIncomes,		PfrKey.NdflShTotalIncomes),
                Rule_Decimal(PTaxingIncome,		PfrKey.NdflShTaxingIncome),
                Rule_Decimal(PCalculTax,		PfrKey.NdflShCalculTax),
                Rule_Decimal(PTakenTax,			PfrKey.NdflShTakenTax),
                Rule_Decimal(POvertakenTax,		PfrKey.NdflShOvertakenTax),
                Rule_Decimal(PTransferredTax,	PfrKey.NdflShTransferredTax),
                Rule_Decimal(PNonTakenTax,		PfrKey.NdflShNonTakenTax),
                Rule_Decimal(PAdvancePayemnt,	PfrKey.NdflShAdvancePayment),
                Rule_Bool   (PAutoCalcTax,		PfrKey.NdflShAutoCalcTax),
                Rule_Bool   (PTakenTaxSameAsCalc,	PfrKey.NdflShTakenTaxSameAsCalc),
                Rule_Bool   (PTransferredSameAsTaken,  PfrKey.NdflShTransferredSameAsTaken),
            };
        }

        protected override void AfterReadFromStorage() {
            // The structured view is rebuilt from the freshly read raw list before the base hook
            // runs. Without this, StructuredIncomes would still hold the incomes from before the
            // read.
            this.fStructuredIncomes.LoadFromIncomesList(this.RawIncomes);
            base.AfterReadFromStorage();
        }
        protected override void BeforeWriteToStorage() {
            // Structured edits are flushed into RawIncomes first, because only the raw list has a
            // cell rule and is actually stored.
            this.fStructuredIncomes.SaveToIncomesList(this.RawIncomes);
            base.BeforeWriteToStorage();
        }

        public void CommitCaches() {
            // Performs the same flush as BeforeWriteToStorage for callers that need RawIncomes
            // current without a storage write.
            this.fStructuredIncomes.SaveToIncomesList(this.RawIncomes);
        }

        public void RecalcAutoCalc() {
            this.RecalcTaxes();
        }

        /// <summary>
        /// Values RecalcTaxes computes regardless of AutoCalcTax, so a caller can compare them with
        /// the sheet's current, possibly manual, figures.
        /// </summary>
        internal struct TIdealTaxes {
            public decimal TaxingIncome;
            public decimal CalculTax;
            public decimal OvertakenTax;
            public decimal NonTakenTax;
        }

        /// <summary>
        /// Recalculates exactly as RecalcTaxes does, but also returns the computed values to the
        /// caller instead of discarding them.
        /// </summary>
        internal void RecalcAutoCalcAndGetIdealValues(out TIdealTaxes rIdeal) {
            rIdeal = new TIdealTaxes();
            this.IntRecalcTaxes(ref rIdeal);
        }

        public RootRec GetRootRec() {
            if (this.Parent != null) {
                // The sheet's Parent is its containing list, so the root is two levels up. The
                // result is null when the sheet is detached.
                return (RootRec)this.Parent.Parent;
            }
            return null;
        }


        #region StructuredIncomes
        public StructuredIncomes StructuredIncomes {
            get { return this.fStructuredIncomes; }
        }
        private void OnStructuredIncomesChanged(object aSender, EventArgs aArgs) {
            this.NotifyTotalMonthSumsChanged();
        }
        #endregion

        protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo) {
            // Only a change to the yearly deductions list is handled here. Changes to Notifs or
            // RawIncomes do not re-raise the yearly totals.
            if ((aPropInfo != null) && ReferenceEquals(aPropInfo, PYDeducts)) {
                this.NotifyTotalYDeductsSumsChanged();
            }
            base.OnChildPropertyChanged(aPropInfo);
        }
        private void NotifyTotalMonthSumsChanged() {
            // TotalIncomes is re-raised because its calculated value comes from StructuredIncomes,
            // and TotalMDeductsSum is raised through the cached event args.
            base.RaisePropertyChanged(PTotalIncomes);
            base.RaisePropertyChanged(fTotalMDeductsSumChangedEventArgs);
        }
        private void NotifyTotalYDeductsSumsChanged() {
            base.RaisePropertyChanged(PTotalYDeduct_All);
            base.RaisePropertyChanged(PTotalYDeduct_Standard);
            base.RaisePropertyChanged(PTotalYDeduct_Social);
            base.RaisePropertyChanged(PTotalYDeduct_Property);
            base.RaisePropertyChanged(PTotalYDeduct_Invest);
        }

        public decimal TotalIncomesSum {
            get { return this.fStructuredIncomes.TotalIncomesSum; }
        }
        public decimal TotalMDeductsSum {
            get { return this.fStructuredIncomes.TotalDeductsSum; }
        }
        /// <summary>
        /// Returns 0 when no yearly deduction has the category, because Sum over an empty sequence
        /// is zero.
        /// </summary>
        public decimal TotalYDeductSumByCategory(int aCategory) {
            return this.YDeducts.Where(x => x.Category == aCategory).Sum(x => x.Sum);
        }
        public bool HasYDeductsWithCategory(int aCategory) {
            return this.YDeducts.Any(x => x.Category == aCategory);
        }
        public bool HasYDeductsWithCategory(EnNdflYDeductCategory aCategory) {
            return this.HasYDeductsWithCategory((int)aCategory);
        }
        public bool HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory aCategory) {
            int lCategory = (int)aCategory;
            // True only when some deduction has the category and NdflDicts reports that its
            // DeductID needs a notification.
            return this.YDeducts.Any(x => (x.Category == lCategory) && (NdflDicts.IsYearDeductRequireNotification(x.DeductID)));
        }
        public decimal TotalYDeduct_Standard {
            get { return this.TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Standard); }
        }
        public decimal TotalYDeduct_Social {
            get { return this.TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Social); }
        }
        public decimal TotalYDeduct_Property {
            get { return this.TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Property); }
        }
        public decimal TotalYDeduct_Invest {
            get { return this.TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Invest); }
        }
        public decimal TotalYDeduct_All {
            get { return this.YDeducts.Sum(x => x.Sum); }
        }
        public bool HasNotifWithType(EnNdflNotifType aType) {
            return this.Notifs.Any(x => x.DocType == aType);
        }
        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate) {
            // Income items are checked first. Yearly deductions count as disallowed only when at
            // least one exists and the rate permits none at all, so an empty list never triggers
            // this.
            if (this.StructuredIncomes.HasDisallowedItems(aResidentship, aRate, aDate)) {
                return true;
            }
            if ((this.YDeducts.Count > 0) && (!NdflDicts.IsAnyYearDeductAllowed(aRate))) {
                return true;
            }
            return false;
        }
        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate) {
            // Called unconditionally and stored before the deduction check, so income cleanup
            // always runs even when deductions will also be cleared.
            bool lResult_1 = this.StructuredIncomes.RemoveDisallowedItems(aResidentship, aRate, aDate);
            bool lResult_2 = false;
            if ((this.YDeducts.Count > 0) && (!NdflDicts.IsAnyYearDeductAllowed(aRate))) {
                // All yearly deductions go at once: the check is rate-wide, not per deduction, so
                // none are filtered individually.
                this.YDeducts.Clear();
                lResult_2 = true;
            }
        	// Recalculates only when something was removed, so an unchanged sheet keeps its
        	// current tax figures.
        	if (lResult_1 || lResult_2) {
        		this.RecalcAutoCalc();
        	}
        	return (lResult_1 || lResult_2);
    }

    /// <summary>
    /// Recalculates and discards the ideal values. RecalcAutoCalc and RemoveDisallowedItems route
    /// through here.
    /// </summary>
    public void RecalcTaxes() {
        TIdealTaxes lIdeal;
        lIdeal = new TIdealTaxes();
        this.IntRecalcTaxes(ref lIdeal);
    }

    /// <summary>
    /// Computes the ideal figures first, then applies them according to the flags. The second half
    /// reads the stored CalculTax, so with AutoCalcTax off, a manually entered tax drives TakenTax,
    /// OvertakenTax and NonTakenTax.
    /// </summary>
    internal void IntRecalcTaxes(ref TIdealTaxes aIdeal) {
        decimal lTotalIncomes, lTotalDeducts, lTotalYDeducts;

        // At rate 13, incomes, per-income deductions and yearly deductions are pooled and taxed
        // once. Any other rate taxes each income separately and ignores yearly deductions.
        bool lRState_Is13 = (this.Rate == 13);
        if (lRState_Is13) {
            // Ставка 13%
            lTotalIncomes = 0.ToDecimal();
            lTotalDeducts = 0.ToDecimal();
            lTotalYDeducts = 0.ToDecimal();
            foreach (StructuredIncomes.TIncome lRawIncome in this.fStructuredIncomes.AllIncomes()) {
                lTotalIncomes += lRawIncome.Sum.RussRound(2);
                lTotalDeducts += lRawIncome.Deducts.Sum(x => x.Sum.RussRound(2));
            }
            // Each amount is passed through RussRound(2) before summing, so the totals are built
            // from per-item rounded values.
            lTotalYDeducts = this.YDeducts.Sum(x => x.Sum.RussRound(2));

            aIdeal.TaxingIncome = Math.Max(0.ToDecimal(), lTotalIncomes - lTotalDeducts - lTotalYDeducts).RussRound(2);
            // Example: incomes of 100000 and 50000, income deductions of 3000 and yearly
            // deductions of 7000 give a base of 140000 and a tax of 140000 × 13 / 100 = 18200. A
            // negative base is clamped to 0.
            aIdeal.CalculTax = (aIdeal.TaxingIncome * this.Rate / 100).RussRound(0);
        }
        else {
            decimal lIncomeSum_1, lIncomeDeductSum_1;
            decimal lIncomeTax_1;
            // Ставка отлична от 13%
            lTotalIncomes = 0.ToDecimal();
            lTotalDeducts = 0.ToDecimal();
            lTotalYDeducts = 0.ToDecimal();
            lIncomeSum_1 = 0.ToDecimal();
            lIncomeDeductSum_1 = 0.ToDecimal();
            lIncomeTax_1 = 0.ToDecimal();
            foreach (StructuredIncomes.TIncome lRawIncome in this.fStructuredIncomes.AllIncomes()) {
                lIncomeSum_1 = lRawIncome.Sum.RussRound(2);
                lTotalIncomes += lIncomeSum_1;
                lIncomeDeductSum_1 = lRawIncome.Deducts.Sum(x => x.Sum.RussRound(2));
                lTotalDeducts += lIncomeDeductSum_1;
                // Each income is clamped at zero before tax, so an over-deducted income cannot
                // offset another. Example at rate 30: income 1000 with deduction 1500 gives 0, and
                // income 2000 with none gives 600, so CalculTax is 600 while TaxingIncome is 3000
                // − 1500 = 1500.
                lIncomeTax_1 += (Math.Max(0.ToDecimal(), lIncomeSum_1 - lIncomeDeductSum_1) * this.Rate / 100.ToDecimal()).RussRound(0);
            }
            // Yearly deductions are always zero outside rate 13 and play no part in that base.
            lTotalYDeducts = 0.ToDecimal();
            aIdeal.TaxingIncome = Math.Max(0.ToDecimal(), lTotalIncomes - lTotalDeducts - lTotalYDeducts).RussRound(2);
            aIdeal.CalculTax = lIncomeTax_1.RussRound(0);
        }
        // Applied before the withholding logic below, which reads this.CalculTax and must see the
        // new value.
        if (this.AutoCalcTax) {
            this.TaxingIncome = aIdeal.TaxingIncome;
            this.CalculTax = aIdeal.CalculTax;
        }

        RootRec lRootRec = this.GetRootRec();
        PfrResidentStatus lResidentship = PfrResidentStatus.None;
        if (lRootRec != null) {

            lResidentship = lRootRec.ResidentStatus.Denull(PfrResidentStatus.None);
        }
        decimal lAdvancePayemnt;
        // An advance payment is counted only when the root reports Patent status. With no root, or
        // any other status, it is treated as zero.
        if (lResidentship == PfrResidentStatus.Patent) {
            lAdvancePayemnt = this.AdvancePayemnt;
        }else {
            lAdvancePayemnt = 0.ToDecimal();
        }

        // Индикатор "Доход, не удержанный налоговым агентом"
        EnPaymentIndicator lRootPayInd = EnPaymentIndicator.Taken;
        if (lRootRec != null) {
            lRootPayInd = lRootRec.PaymentIndicator;
        }
        decimal lFinTax;
        // When the root marks the income as not withheld, the withheld, transferred and overpaid
        // amounts are forced to zero regardless of the flags. As a result, NonTakenTax becomes
        // CalculTax minus the advance payment, when that is positive.
        if ((lRootPayInd == EnPaymentIndicator.NonTaken) || (lRootPayInd == EnPaymentIndicator.ReorgNonTaken)) {
            // Незачем вычислять значения, сразу проецируем на формулы.
            this.TakenTax = 0.ToDecimal();
            this.TransferredTax = 0.ToDecimal();

            this.OvertakenTax = 0.ToDecimal();
            aIdeal.OvertakenTax = 0.ToDecimal();
            // Example: CalculTax 18200 with no advance gives −18200, which becomes NonTakenTax
            // 18200 below.
            lFinTax = this.TakenTax - this.CalculTax + lAdvancePayemnt;
        }else {
            if (this.TakenTaxSameAsCalc) {
                // Example: CalculTax 18200 and advance payment 5000 give TakenTax 13200. The
                // result is floored at 0 when the advance exceeds the tax.
                this.TakenTax = Math.Max(0.ToDecimal(), this.CalculTax - lAdvancePayemnt);
            }
            // This step comes after the TakenTax update, so the transferred amount copies the new
            // withheld value.
            if (this.TransferredSameAsTaken) {
                // 1:1 копируем удержанный налог в перечисленный налог
                this.TransferredTax = this.TakenTax;
            }

            // Рассчитываем избыточный или недостающий налог
            lFinTax = this.TakenTax - this.CalculTax + lAdvancePayemnt;
            aIdeal.OvertakenTax = 0.ToDecimal();
            // A positive balance means too much was withheld. Continuing the example, 13200 −
            // 18200 + 5000 = 0, so neither overpaid nor unpaid tax arises.
            if (lFinTax > 0) {
                aIdeal.OvertakenTax = lFinTax.RussRound(0);
            }
            if (this.AutoCalcTax) {
                this.OvertakenTax = aIdeal.OvertakenTax;
            }
        }

        aIdeal.NonTakenTax = 0.ToDecimal();
        // A negative balance is reported as a positive unpaid amount. For example, −700 becomes
        // NonTakenTax 700. This applies to both indicator branches.
        if (lFinTax < 0) {
            aIdeal.NonTakenTax = (0.ToDecimal() - lFinTax).RussRound(0);
        }
        if (this.AutoCalcTax) {
            this.NonTakenTax = aIdeal.NonTakenTax;
        }
    }
    #endregion

    /// <summary>
    /// A sheet counts as zero only if every income, deduction and tax figure is zero. The stored
    /// TotalIncomes value itself is not checked, only TotalIncomesSum.
    /// </summary>
    public bool IsZeroSheet() {
        if (this.TotalIncomesSum != 0.ToDecimal()) {
            return false;
        }
        if (this.TotalMDeductsSum != 0.ToDecimal()) {
            return false;
        }
        if (this.TotalYDeduct_All != 0.ToDecimal()) {
            return false;
        }
    	if (this.TaxingIncome != 0.ToDecimal()) {
    		return false;
    	}
    	if (this.CalculTax != 0.ToDecimal()) {
    		return false;
    	}
    	if (this.TakenTax != 0.ToDecimal()) {
    		return false;
    	}
    	if (this.OvertakenTax != 0.ToDecimal()) {
    		return false;
    	}
    	if (this.TransferredTax != 0.ToDecimal()) {
    		return false;
    	}
    	if (this.NonTakenTax != 0.ToDecimal()) {
    		return false;
    	}

        RootRec lRootRec = this.GetRootRec();
        if (lRootRec != null) {
            // The advance payment is checked only for Patent residents, matching IntRecalcTaxes,
            // which ignores it for everyone else.
            if (lRootRec.ResidentStatus.Denull(PfrResidentStatus.None) == PfrResidentStatus.Patent) {
    		    if (this.AdvancePayemnt != 0.ToDecimal()) {
    		    	return false;
    		    }
            }
    	}
        return true;
    }

    /// <summary>
    /// Adds the source's scalar tax figures into this sheet and merges its structured incomes. It
    /// then moves copies of the yearly deductions and notifications and empties those lists on the
    /// source.
    /// </summary>
    public void MergeFromSheet(SheetRec aSrc, MergeIncomesParams aOptions) {
        this.TotalIncomes += aSrc.TotalIncomes;

        this.TaxingIncome += aSrc.TaxingIncome;
        this.CalculTax += aSrc.CalculTax;
        this.TakenTax += aSrc.TakenTax;
        this.OvertakenTax += aSrc.OvertakenTax;
        this.TransferredTax += aSrc.TransferredTax;
        this.NonTakenTax += aSrc.NonTakenTax;
        this.AdvancePayemnt += aSrc.AdvancePayemnt;

        // aOptions is passed through unchanged; how incomes are combined is decided inside
        // StructuredIncomes.MergeFrom.
        this.StructuredIncomes.MergeFrom(aSrc.StructuredIncomes, aOptions);

        foreach (YDeductRec lYDeduct in aSrc.YDeducts) {
            this.YDeducts.Add(lYDeduct.Duplicate());
        }
        // The list is cleared only after the loop finishes, because clearing it inside the foreach
        // would modify the collection being enumerated.
        aSrc.YDeducts.Clear();
        foreach (NotifRec lNotif in aSrc.Notifs) {
            this.Notifs.Add(lNotif.Duplicate());
        }
        aSrc.Notifs.Clear();

        // Both sheets are recalculated because the merge changed this sheet's contents and emptied
        // the source's deduction lists. Fields covered by the flags are then recomputed on each
        // sheet.
        this.RecalcTaxes();
        aSrc.RecalcTaxes();
    }

    /// <summary>
    /// Feeds the rate, the structured incomes, both lists, the tax amounts and the three flags to
    /// the hasher in a fixed order. TotalIncomes and the computed TotalYDeduct_* totals are not
    /// included, so changes to them alone do not reach the hasher.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
        aHasher.Add(this.Rate);
        aHasher.Add(this.StructuredIncomes);
        aHasher.Add(this.YDeducts);
        aHasher.Add(this.Notifs);

        aHasher.Add(this.TaxingIncome);
        aHasher.Add(this.CalculTax);
        aHasher.Add(this.TakenTax);
        aHasher.Add(this.OvertakenTax);
        aHasher.Add(this.TransferredTax);
        aHasher.Add(this.NonTakenTax);
        aHasher.Add(this.AdvancePayemnt);
        aHasher.Add(this.AutoCalcTax);
        aHasher.Add(this.TakenTaxSameAsCalc);
        aHasher.Add(this.TransferredSameAsTaken);
    }
}
}
