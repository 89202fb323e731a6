/*
 * Holds one tax sheet record for a year from 2024 on: its rate, its code string, its income,
 * yearly-deduct and notification lists, and the tax amounts derived from them. The static
 * constructor registers every property with the framework and then hands the cell rules that map
 * properties to PfrKey storage keys to SetCellRules. Incomes are edited through a
 * StructuredIncomes cache. The cache is rebuilt from RawIncomes after a storage read and written
 * back before a storage write or on CommitCaches. IntRecalcTaxes derives taxing income,
 * calculated, overtaken and non-taken tax from incomes and yearly deducts, and writes them into
 * the properties only when AutoCalcTax is set. Merging, pruning of disallowed or zero items, the
 * zero-sheet test and field hashing all build on these properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    /// <summary>
    /// Sheet record (for year >= 2024)
    /// </summary>
    internal class SheetRec : SDChildRecord<SheetRec>, IFieldsHasheable
    {
        #region Reg of Fields

        /// <summary>
        /// Tax rate
        /// </summary>
        private decimal fRate = 0;
        /// <summary>
        /// Each static descriptor is assigned in the static constructor and pairs with the backing
        /// field that the accessors pass by ref to GetProperty/SetProperty.
        /// </summary>
        public static OiPropertyInfo<decimal> PRate;

		/// <summary>
		/// Kbk
		/// </summary>
		private string fKbk = null;
		public static OiPropertyInfo<string> PKbk;

        /// <summary>
        /// Persisted form of the incomes. Edits go through fStructuredIncomes and reach this list
        /// only when the cache is saved back.
        /// </summary>
        private IncomesList fRawIncomes = null;
        public static OiPropertyInfo<IncomesList> PRawIncomes;

        /// <summary>
        /// Yearly deducts. Their Sum values feed IntRecalcTaxes and the calculated TotalYDeduct_*
        /// totals.
        /// </summary>
        private SDList<YDeductRec> fYDeducts = null;
        public static OiPropertyInfo<SDList<YDeductRec>> PYDeducts;

        private SDList<NotifRec> fNotifs = null;
        public static OiPropertyInfo<SDList<NotifRec>> PNotifs;

		/// <summary>
		/// Backing field for TotalIncomes. It is read through GetUnleashableProperty with
		/// Calc_TotalIncomes as the computing delegate.
		/// </summary>
		private decimal fTotalIncomes = 0;
		public static OiPropertyInfo<decimal> PTotalIncomes;

        private decimal fTaxingIncome = 0;
        public static OiPropertyInfo<decimal> PTaxingIncome;

        private decimal fCalculTax = 0;
        public static OiPropertyInfo<decimal> PCalculTax;

        private decimal fTakenTax = 0;
        public static OiPropertyInfo<decimal> PTakenTax;

        private decimal fOvertakenTax = 0;
        public static OiPropertyInfo<decimal> POvertakenTax;

        private decimal fNonTakenIncome = 0;
        public static OiPropertyInfo<decimal> PNonTakenIncome;

        private decimal fNonTakenTax = 0;
        public static OiPropertyInfo<decimal> PNonTakenTax;

        private decimal fAdvancePayment = 0;
        public static OiPropertyInfo<decimal> PAdvancePayment;

        /// <summary>
        /// When true, IntRecalcTaxes overwrites TaxingIncome, CalculTax, OvertakenTax and
        /// NonTakenTax with the values it computed. When false, those are left as entered.
        /// </summary>
        private bool fAutoCalcTax = false;
        public static OiPropertyInfo<bool> PAutoCalcTax;

        /// <summary>
        /// When true, IntRecalcTaxes sets TakenTax to CalculTax minus advance payments, profit tax
        /// credit and foreign tax, floored at 0.
        /// </summary>
        private bool fTakenTaxSameAsCalc = false;
        public static OiPropertyInfo<bool> PTakenTaxSameAsCalc;

        /// <summary>
        /// Profit tax credit left from prev reporting period
        /// </summary>
        private decimal fProfitTaxCredit = 0;
        public static OiPropertyInfo<decimal> PProfitTaxCredit;

        /// <summary>
        /// Tax calculated and paid in foreign country
        /// </summary>
        private decimal fForeignTax = 0;
        public static OiPropertyInfo<decimal> PForeignTax;

        /// <summary>
        /// Created in the instance constructor and readonly, so it is assigned for every instance.
        /// Its OnChanged event drives the change notifications for the income totals.
        /// </summary>
        private readonly StructuredIncomes fStructuredIncomes = null;

        private static readonly PropertyChangedEventArgs fTotalIncomesSumChangedEventArgs = 
                new PropertyChangedEventArgs("TotalIncomesSum");

        /// <summary>
        /// Raised by property name, so the string must stay equal to the TotalMDeductsSum property
        /// name for bindings to refresh.
        /// </summary>
        private static readonly PropertyChangedEventArgs fTotalMDeductsSumChangedEventArgs =
                new PropertyChangedEventArgs("TotalMDeductsSum");

        /// <summary>
        /// Calculated sums of year deducts
        /// </summary>
        public static OiPropertyInfo<decimal> PTotalYDeduct_Standard;
        public static OiPropertyInfo<decimal> PTotalYDeduct_Social;
        public static OiPropertyInfo<decimal> PTotalYDeduct_Property;
        public static OiPropertyInfo<decimal> PTotalYDeduct_Invest;
        /// <summary>
        /// TotalYDeduct_All sums every yearly deduct whatever its category. It equals the sum of
        /// the four category totals only when each deduct has one of those four categories.
        /// </summary>
        public static OiPropertyInfo<decimal> PTotalYDeduct_All;

        internal int Index;

        #endregion

        #region Static Constructor

        /// <summary>
        /// The properties must be registered before SetCellRules(GetCellRules()) runs, because the
        /// rules read the static descriptors. Calling it earlier would build rules from null
        /// descriptors.
        /// </summary>
        static SheetRec()
        {
		    PRate = RegisterProperty<decimal>(x => x.Rate, "Ставка");

			PKbk = RegisterProperty<string>(x => x.Kbk, "КБК");

            PRawIncomes = RegisterList<IncomesList>(x => x.RawIncomes,
                        "Список доходов");

            PYDeducts = RegisterList<SDList<YDeductRec>>(x => x.YDeducts,
                        "Список годовых вычетов");

            PNotifs = RegisterList<SDList<NotifRec>>(x => x.Notifs,
                        "Список уведомлений, подтверждающих право на вычет");

            // Registered with the Unleashable flag to match the
            // GetUnleashableProperty/SetUnleashableProperty accessors and their Calc_TotalIncomes
            // delegate.
            PTotalIncomes = RegisterProperty<decimal>(x => x.TotalIncomes, OiPropertyFlags.Unleashable,
                            "Общая сумма дохода");

            PTaxingIncome = RegisterProperty<decimal>(x => x.TaxingIncome, "Налоговая база");

            PCalculTax = RegisterProperty<decimal>(x => x.CalculTax, "Исчислено налога");

            PTakenTax = RegisterProperty<decimal>(x => x.TakenTax, "Удержано налога");

            POvertakenTax = RegisterProperty<decimal>(x => x.OvertakenTax, "Излишне удержано налога");

            PNonTakenIncome = RegisterProperty<decimal>(x => x.NonTakenIncome, 
                            "Доход, с которого не был удержан налог");

            PNonTakenTax = RegisterProperty<decimal>(x => x.NonTakenTax, "Не удержано налога");

            PAdvancePayment = RegisterProperty<decimal>(x => x.AdvancePayment, 
                            "Фиксированные авансовые платежи");

            PAutoCalcTax = RegisterProperty<bool>(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");

            PTakenTaxSameAsCalc = RegisterProperty<bool>(x => x.TakenTaxSameAsCalc,
                            "Флаг \"Удержанный налог равен начисленному\"");

            PProfitTaxCredit = RegisterProperty<decimal>(x => x.ProfitTaxCredit, "Налог на прибыль к зачету");

            PForeignTax = RegisterProperty<decimal>(x => x.ForeignTax, "Налог, исч. и упл. в иностр. гос-ве");

            #region Calc fields

            // The calculated totals have no backing fields and are flagged ReadOnly and
            // Calculable. Their getters compute from YDeducts, and they have no cell rules, so
            // GetCellRules never maps them to storage keys.
            PTotalYDeduct_Standard = RegisterProperty<decimal>(x => x.TotalYDeduct_Standard,
                    OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма стандартных вычетов");

            PTotalYDeduct_Social = RegisterProperty<decimal>(x => x.TotalYDeduct_Social,
                    OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма социальных вычетов");

            PTotalYDeduct_Property = RegisterProperty<decimal>(x => x.TotalYDeduct_Property,
                    OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма имущественных вычетов");

            PTotalYDeduct_Invest = RegisterProperty<decimal>(x => x.TotalYDeduct_Invest,
                    OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма инвестиционных вычетов");
            PTotalYDeduct_All = RegisterProperty<decimal>(x => x.TotalYDeduct_All,
                    OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма годовых вычетов");

            #endregion

            // Installs the property-to-cell mapping once per type, after all descriptors exist.
            SetCellRules(GetCellRules());
        }

        #endregion

        #region Ctor

        public SheetRec()
        {
            // The subscription makes any change inside the cache raise property-changed events for
            // TotalIncomes and TotalMDeductsSum.
            fStructuredIncomes = new StructuredIncomes();
            fStructuredIncomes.OnChanged += OnStructuredIncomesChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Tax rate
        /// </summary>
        public decimal Rate
        {
            get
            {
                return GetProperty<decimal>(PRate, ref fRate);
            }
            set
            {
                SetProperty<decimal>(PRate, ref fRate, value);
            }
        }

		/// <summary>
		/// Kbk
		/// </summary>
		public string Kbk
		{
			get
			{
				return GetProperty(PKbk, ref fKbk);
			}
			set
			{
				SetProperty(PKbk, ref fKbk, value);
			}
		}

        public IncomesList RawIncomes
        {
            get
            {
                // There is no setter: the list is obtained or created through GetList and modified
                // in place.
                return GetList<IncomesList>(PRawIncomes, ref fRawIncomes);
            }
        }

        public SDList<YDeductRec> YDeducts
        {
            get
            {
                return GetList<SDList<YDeductRec>>(PYDeducts, ref fYDeducts);
            }
        }

        public SDList<NotifRec> Notifs
        {
            get
            {
                return GetList<SDList<NotifRec>>(PNotifs, ref fNotifs);
            }
        }

        public decimal TotalIncomes
        {
            get
            {
                return GetUnleashableProperty<decimal>(PTotalIncomes, ref fTotalIncomes, Calc_TotalIncomes);
            }
            set
            {
                SetUnleashableProperty<decimal>(PTotalIncomes, ref fTotalIncomes, value);
            }
        }
		/// <summary>
		/// Reads the total from the income cache. The null check returns 0, although the readonly
		/// field is always set by the constructor.
		/// </summary>
		private decimal Calc_TotalIncomes()
		{
            if (fStructuredIncomes == null)
            {
                return 0;
            }
            return fStructuredIncomes.TotalIncomesSum;
		}

        public decimal TaxingIncome
        {
            get
            {
                return GetProperty<decimal>(PTaxingIncome, ref fTaxingIncome);
            }
            set
            {
                SetProperty<decimal>(PTaxingIncome, ref fTaxingIncome, value);
            }
        }

        public decimal CalculTax
        {
            get
            {
                return GetProperty<decimal>(PCalculTax, ref fCalculTax);
            }
            set
            {
                SetProperty<decimal>(PCalculTax, ref fCalculTax, value);
            }
        }

        public decimal TakenTax
        {
            get
            {
                return GetProperty<decimal>(PTakenTax, ref fTakenTax);
            }
            set
            {
                SetProperty<decimal>(PTakenTax, ref fTakenTax, value);
            }
        }

        public decimal OvertakenTax
        {
            get
            {
                return GetProperty<decimal>(POvertakenTax, ref fOvertakenTax);
            }
            set
            {
                SetProperty<decimal>(POvertakenTax, ref fOvertakenTax, value);
            }
        }

        public decimal NonTakenIncome
        {
            get
            {
                return GetProperty<decimal>(PNonTakenIncome, ref fNonTakenIncome);
            }
            set
            {
                SetProperty<decimal>(PNonTakenIncome, ref fNonTakenIncome, value);
            }
        }

        public decimal NonTakenTax
        {
            get
            {
                return GetProperty<decimal>(PNonTakenTax, ref fNonTakenTax);
            }
            set
            {
                SetProperty<decimal>(PNonTakenTax, ref fNonTakenTax, value);
            }
        }

        public decimal AdvancePayment
        {
            get
            {
                return GetProperty<decimal>(PAdvancePayment, ref fAdvancePayment);
            }
            set
            {
                SetProperty<decimal>(PAdvancePayment, ref fAdvancePayment, value);
            }
        }

        public bool AutoCalcTax
        {
            get
            {
                return GetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax);
            }
            set
            {
                SetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax, value);
            }
        }

        public bool TakenTaxSameAsCalc
        {
            get
            {
                return GetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc);
            }
            set
            {
                SetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value);
            }
        }

        /// <summary>
        /// Profit tax credit left from prev reporting period
        /// </summary>
        public decimal ProfitTaxCredit
        {
            get
            {
                return GetProperty<decimal>(PProfitTaxCredit, ref fProfitTaxCredit);
            }
            set
            {
                SetProperty<decimal>(PProfitTaxCredit, ref fProfitTaxCredit, value);
            }
        }

        /// <summary>
        /// Tax calculated and paid in foreign country
        /// </summary>
        public decimal ForeignTax
        {
            get
            {
                return GetProperty<decimal>(PForeignTax, ref fForeignTax);
            }
            set
            {
                SetProperty<decimal>(PForeignTax, ref fForeignTax, value);
            }
        }

        #endregion

        #region Cell Rules

        /// <summary>
        /// Each rule ties a property descriptor to a PfrKey. The three list rules use a count key
        /// and ListDimension.Lines, and scalar rules use Rule_Decimal, Rule_String or Rule_Bool by
        /// type.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            List<PropertyToCellRule> lRules = new List<PropertyToCellRule>()
            {
                Rule_Decimal(PRate, PfrKey.NdflShRate, CellRuleOptions.None),
                Rule_String(PKbk, PfrKey.NdflShKbk),
                
                Rule_List<SDList<IncomeRec>>(PRawIncomes, PfrKey.NdflShIncomesCount, ListDimension.Lines),

                Rule_List<SDList<YDeductRec>>(PYDeducts, PfrKey.NdflShYDeductsCount, ListDimension.Lines),

                Rule_List<SDList<NotifRec>>(PNotifs, PfrKey.NdflShNotifsCount, ListDimension.Lines),

                Rule_Decimal(PTotalIncomes, PfrKey.NdflShTotalIncomes, CellRuleOptions.None),
                Rule_Decimal(PTaxingIncome, PfrKey.NdflShTaxingIncome, CellRuleOptions.None),
                Rule_Decimal(PCalculTax, PfrKey.NdflShCalculTax, CellRuleOptions.None),
                Rule_Decimal(PTakenTax, PfrKey.NdflShTakenTax, CellRuleOptions.None),
                Rule_Decimal(POvertakenTax, PfrKey.NdflShOvertakenTax, CellRuleOptions.None),
                Rule_Decimal(PNonTakenIncome, PfrKey.NdflShNonTakenIncome, CellRuleOptions.None),
                Rule_Decimal(PNonTakenTax, PfrKey.NdflShNonTakenTax, CellRuleOptions.None),
                Rule_Decimal(PAdvancePayment, PfrKey.NdflShAdvancePayment, CellRuleOptions.None),
                Rule_Bool(PAutoCalcTax, PfrKey.NdflShAutoCalcTax, CellRuleOptions.None),
                Rule_Bool(PTakenTaxSameAsCalc, PfrKey.NdflShTakenTaxSameAsCalc, CellRuleOptions.None),
                Rule_Decimal(PProfitTaxCredit, PfrKey.NdflShProfitTaxCredit, CellRuleOptions.None),
                Rule_Decimal(PForeignTax, PfrKey.NdflShForeignTax, CellRuleOptions.None),
            };

            return lRules;
        }

        #endregion

        #region Storage Events

        /// <summary>
        /// After data was read from storage
        /// </summary>
        protected override void AfterReadFromStorage()
        {
            // The cache is rebuilt from the freshly read RawIncomes before the base handler runs,
            // so StructuredIncomes and its totals reflect the stored data.
            fStructuredIncomes.LoadFromIncomesList(this.RawIncomes);

            base.AfterReadFromStorage();
        }

        protected override void BeforeWriteToStorage()
        {
            // The cache is flushed into RawIncomes before the base write. Without this step, edits
            // made through StructuredIncomes would not be persisted.
            fStructuredIncomes.SaveToIncomesList(this.RawIncomes);

            base.BeforeWriteToStorage();
        }

        #endregion
      
        /// <summary>
        /// Перенести изменения из кешей в PropertyBag-и
        /// </summary>
        public void CommitCaches()
        {
            // Same flush as before a storage write, but with no write. Call it before reading
            // RawIncomes directly after editing through StructuredIncomes.
            fStructuredIncomes.SaveToIncomesList(this.RawIncomes);
        }

        public void RecalcAutoCalc(int aYear)
        {
            // Delegates to RecalcTaxes, which discards the computed ideal values and keeps only
            // the property updates.
            RecalcTaxes(aYear);
        }

        /// <summary>
        /// Just recalcs taxes and autocalc fields, but leaves manually entered
        /// </summary>
        /// <param name="aYear"></param>
        internal void RecalcAutoCalcAndGetIdealValues(int aYear, out TIdealTaxes rIdeal)
        {
            // rIdeal starts zeroed and is filled by IntRecalcTaxes even when AutoCalcTax is false.
            // The caller can then compare the computed values with manually entered ones.
            rIdeal = new TIdealTaxes();
            IntRecalcTaxes(aYear, ref rIdeal);
        }

        /// <summary>
        /// Returns RootRec. Parent may be LiteListRec, if reading from old storage!
        /// </summary>
        public RootRec GetRootRec()
        {
            // Parent is the list holding this sheet, and its own Parent is cast to RootRec. The
            // result is null when there is no Parent, and the hard cast throws if the grandparent
            // is another type.
            return Parent != null ? (RootRec)Parent.Parent : null;
        }       

        public StructuredIncomes StructuredIncomes
        {
            get 
            { 
                return fStructuredIncomes; 
            }
        }
        private void OnStructuredIncomesChanged(object aSender, EventArgs aArgs)
        {
            // Any change in the income cache refreshes both monthly totals (incomes and monthly
            // deducts) in one place.
            NotifyTotalMonthSumsChanged();
        }

        protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
        {
            // Only a change of the YDeducts list refreshes the five calculated yearly totals.
            // Every child change is still passed to the base handler afterwards.
            if ((aPropInfo != null) && ReferenceEquals(aPropInfo, PYDeducts))
            {
                NotifyTotalYDeductsSumsChanged();   
            }
            
            base.OnChildPropertyChanged(aPropInfo);
        }

        private void NotifyTotalMonthSumsChanged()
        {
            // TotalIncomes is raised through its descriptor, while TotalMDeductsSum has no
            // descriptor and is raised through the prebuilt event args.
            RaisePropertyChanged(PTotalIncomes);
            RaisePropertyChanged(fTotalMDeductsSumChangedEventArgs);
        }

        private void NotifyTotalYDeductsSumsChanged()
        {
            RaisePropertyChanged(PTotalYDeduct_All);
            RaisePropertyChanged(PTotalYDeduct_Standard);
            RaisePropertyChanged(PTotalYDeduct_Social);
            RaisePropertyChanged(PTotalYDeduct_Property);
            RaisePropertyChanged(PTotalYDeduct_Invest);
        }

        public decimal TotalIncomesSum
        {
            // Reads the cache directly, unlike TotalIncomes, which goes through the unleashable
            // property machinery.
            get { return fStructuredIncomes.TotalIncomesSum; }
        }

        public decimal TotalMDeductsSum
        {
            get { return fStructuredIncomes.TotalDeductsSum; }
        }

        public decimal TotalYDeductSumByCategory(int aCategory)
        {
            // Filters YDeducts by numeric category and sums their Sum values. An empty list or no
            // match gives 0; for example, two Social deducts of 1000 and 500 give 1500.
            return (from x in YDeducts where x.Category == aCategory select x.Sum).Sum();
        }

        public bool HasYDeductsWithCategory(int aCategory)
        {
            return (from x in YDeducts where x.Category == aCategory select x).Any();
        }

        public bool HasYDeductsWithCategory(EnNdflYDeductCategory aCategory)
        {
            return HasYDeductsWithCategory((int)aCategory);
        }

        /// <summary>
        /// Matches deducts of the category for which IsYearDeductRequireNotification returns true.
        /// </summary>
        public bool HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory aCategory)
        {
            int lCategory = (int)aCategory;
            // A deduct counts only if its category matches and
            // NdflDicts.IsYearDeductRequireNotification returns true for its DeductID.
            return (from x in YDeducts where (x.Category == lCategory) &&
                    (NdflDicts.IsYearDeductRequireNotification(x.DeductID))
                    select x).Any();
        }

        public decimal TotalYDeduct_Standard
        {
            get
            {
                return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Standard);
            }
        }

        public decimal TotalYDeduct_Social
        {
            get
            {
                return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Social);
            }
        }

        public decimal TotalYDeduct_Property
        {
            get
            {
                return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Property);
            }
        }

        public decimal TotalYDeduct_Invest
        {
            get
            {
                return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Invest);
            }
        }

        public decimal TotalYDeduct_All
        {
            get
            {
                // Sums every yearly deduct without a category filter and without the rounding that
                // IntRecalcTaxes applies.
                return (from x in YDeducts select x.Sum).Sum();
            }
        }

        public bool HasNotifWithType(EnNdflNotifType aType)
        {
            // True if at least one notification has the given DocType. An empty Notifs list gives
            // false.
            return (from x in Notifs where (x.DocType == aType) select x).Any();
        }

        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
            // Disallowed incomes are checked first, and a hit there returns true without looking
            // at the yearly deducts.
            if (StructuredIncomes.HasDisallowedItems(aResidentship, aRate, aDate))
            {
                return true;
            }

            // Yearly deducts are judged as a group: if any exist and NdflDicts allows none for the
            // year, rate and code string, the sheet has disallowed items. An empty YDeducts list
            // never makes this true.
            if (YDeducts.Count > 0)
            {
                if (!NdflDicts.IsAnyYearDeductAllowedEx(aDate.DenullYear(2025), aRate, Kbk))
                {
                    return true;
                }
            }

            return false;
        }

        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime aDate)
        {
            // Unlike HasDisallowedItems, aDate is non-nullable here, so the year comes straight
            // from aDate.Year.
            bool lResult1 = StructuredIncomes.RemoveDisallowedItems(aResidentship, aRate, aDate);

            var lResult2 = false;
            if (YDeducts.Count > 0)
            {
                if (!NdflDicts.IsAnyYearDeductAllowedEx(aDate.Year, aRate, Kbk))
                {
                    // All yearly deducts are removed together, since the allowance check is made
                    // for the sheet as a whole, not per deduct.
                    YDeducts.Clear();
                    lResult2 = true;
                }
            }

            // Taxes are recalculated only when something was removed, and the return value tells
            // the caller whether the sheet changed.
            if (lResult1 || lResult2)
            {
                RecalcAutoCalc(aDate.Year);
            }

            return lResult1 || lResult2;
        }

        public void RecalcTaxes(int aYear)
        {
            TIdealTaxes lIdeal = new TIdealTaxes();
            // Runs the full calculation into a throwaway TIdealTaxes, keeping only the property
            // updates that AutoCalcTax and TakenTaxSameAsCalc allow.
            IntRecalcTaxes(aYear, ref lIdeal);
        }

        internal void IntRecalcTaxes(int aYear, ref TIdealTaxes aIdeal)
        {
            // надо пересчитать очень много
            //     рассчитываемые вычеты
            //     рассчитываемые Доход и СуммаНалога в РасчетНал
            //     рассчитываемые СуммаИзлНалУдерж и СуммаНалНеУдерж
            // с учетом флажка "AuthCalcTax"
            // и тут же рассмотрим другие нюансы

            decimal lIncomesSum = 0;
            decimal lMDeductsSum = 0;
            decimal lYDeductsSum = 0;

            decimal lAvailDeduct = 0;

            decimal lTotalMDeduct = 0;
            decimal lTotalYDeduct = 0;

            decimal lNonTakenIncome = 0;
            decimal lTaxingIncome = 0;
            decimal lTakenTax = 0;
            decimal lAddTakenTax = 0;

            // Yearly deducts take part only if NdflDicts allows some yearly deduct for this year,
            // rate and code string. Otherwise their sum is treated as 0 for both the pool and the
            // taxing income.
            if (NdflDicts.IsAnyYearDeductAllowedEx(aYear, Rate, Kbk))
            {
                lYDeductsSum = (from x in YDeducts select x.Sum.RussRound(2)).Sum();
            }
            else
            {
                lYDeductsSum = 0;
            }

            lTakenTax = 0;
            lTaxingIncome = 0;
            lNonTakenIncome = 0;

            // The yearly deduct sum becomes a pool that is used up against per-income remainders
            // in the loop below, in the order AllIncomes yields them.
            lTotalMDeduct = lYDeductsSum.RussRound(2);
            lIncomesSum = 0;
            lMDeductsSum = 0;
            foreach (var lIncome in this.StructuredIncomes.AllIncomes())
            {
                // When Is2NdflMonthRoundingIncome returns false for this income, its remainder is
                // pooled in lNonTakenIncome and taxed once at the end. When it returns true, tax
                // is rounded per income. For example, two 3.50 incomes at 13% give 0 + 0 if
                // rounded one by one, but 7.00 × 13% = 0.91, which gives 1 when pooled.
                var lRoundTheMonth = !FormUtils.Is2NdflMonthRoundingIncome(aYear, Rate, lIncome.ID);

                var lCurIncome = lIncome.DeductsSum();

                var lIncSum = lIncome.Sum.RussRound(2);
                decimal lCurIncomeRounded = lCurIncome.RussRound(2);
                // The income's own deducts are capped at its rounded sum, so monthly deducts never
                // add more than the income to lMDeductsSum.
                if (lCurIncomeRounded > lIncSum)
                {
                    lCurIncomeRounded = lIncSum;
                }

                lIncomesSum += lIncSum;
                lMDeductsSum += lCurIncomeRounded;
                // Only incomes that exceed their deducts leave a remainder. Fully deducted incomes
                // add to the totals but not to the taxed amounts.
                if (lIncome.Sum > lCurIncome)
                {
                    lAvailDeduct = (lIncome.Sum - lCurIncome).RussRound(2);

                    // могут образоваться "излишние" вычеты, которые попадают
                    // в НалБаза (если не выбрано "по ставке 13%")
                    if (lAvailDeduct < 0)
                    {
                        lAvailDeduct = 0;
                    }

                    // если есть доход, с которого не был удержан налог, и мы хотим использовать заначку
                    // с прошлого периода
                    if ((lAvailDeduct > 0) && (lTotalMDeduct > 0))
                    {
                        // Есть для компенсации
                        if (lTotalMDeduct >= lAvailDeduct)
                        {
                            lTotalMDeduct -= lAvailDeduct;
                            lAvailDeduct = 0;
                        }
                        // Не хватило
                        else
                        {
                            lAvailDeduct -= lTotalMDeduct;

                            if (lAvailDeduct < 0)
                            {
                                lAvailDeduct = 0;
                            }

                            lTotalMDeduct = 0;
                        }
                    }

                    lAddTakenTax = 0;
                    if (lRoundTheMonth)
                    {
                        lNonTakenIncome += lAvailDeduct;
                    }
                    else
                    {
                        lTaxingIncome += lAvailDeduct;
                        // Tax for a per-income rounded remainder is rounded with RussRound(0)
                        // immediately and added to lTotalYDeduct, which feeds CalculTax below.
                        lAddTakenTax = (lAvailDeduct*Rate/100).RussRound(0);
                        lTotalYDeduct += lAddTakenTax;
                        lTakenTax += lAddTakenTax;
                    }
                }
            }

            // Taxing income is recomputed from totals rather than from the loop remainders and is
            // floored at 0. For example, incomes 10000, monthly deducts 1000 and yearly deducts
            // 2000 give 7000.
            aIdeal.TaxingIncome = Math.Max(0, lIncomesSum - lMDeductsSum - lYDeductsSum).RussRound(2);
            // Pooled remainders are taxed together, and per-income taxes are added. With a 7000
            // pooled remainder at Rate 13, this gives 910 + 0 = 910.
            aIdeal.CalculTax = (lNonTakenIncome*Rate/100).RussRound(0) 
                                + lTotalYDeduct.RussRound(0);

            if (AutoCalcTax)
            {
                TaxingIncome = aIdeal.TaxingIncome;
                CalculTax = aIdeal.CalculTax;
            }

            var lRootRec = GetRootRec();
            if (lRootRec != null)
            {
                lRootRec.ResidentStatus.Denull(PfrResidentStatus.None);
            }
            
            decimal lFixAvansPayments = AdvancePayment;

            // This uses the CalculTax property, which is the fresh ideal value only if AutoCalcTax
            // just wrote it. For example, CalculTax 910, advance 100 and foreign tax 50 give
            // TakenTax 760.
            if (TakenTaxSameAsCalc)
            {
                TakenTax = Math.Max(0, CalculTax - lFixAvansPayments - ProfitTaxCredit - ForeignTax);
            }

            // Positive means more was taken or credited than calculated, and negative means a
            // shortfall. For example, TakenTax 1000 against CalculTax 910 gives 90 overtaken, and
            // TakenTax 800 gives -110, so NonTakenTax is 110.
            decimal lTmpTax = TakenTax - CalculTax + lFixAvansPayments + ProfitTaxCredit + ForeignTax;

            aIdeal.OvertakenTax = 0;
            if (lTmpTax > 0)
            {
                aIdeal.OvertakenTax = lTmpTax.RussRound(0);
            }
            if (AutoCalcTax)
            {
                OvertakenTax = aIdeal.OvertakenTax;
            }
            

            // When lTmpTax is exactly 0, both OvertakenTax and NonTakenTax come out as 0.
            aIdeal.NonTakenTax = 0;
            if (lTmpTax < 0)
            {
                aIdeal.NonTakenTax = (-lTmpTax).RussRound(0);
            }
            if (AutoCalcTax)
            {
                NonTakenTax = aIdeal.NonTakenTax;
            }
        }

        /// <summary>
        /// Является ли нулевым (если да, его можно удалить без вреда для данных)
        /// </summary>
        public bool IsZeroSheet()
        {
            // Only amounts are tested. Rate, the code string, both flags and Notifs are ignored,
            // so a sheet holding only notifications still counts as zero.
            if (this.TotalIncomesSum != 0)
            {
                return false;
            }
            
            if (this.TotalMDeductsSum != 0)
            {
                return false;
            }
            
            if (this.TotalYDeduct_All != 0)
            {
                return false;
            }

            if (this.TaxingIncome != 0)
            {
                return false;
            }

            if (this.CalculTax != 0)
            {
                return false;
            }

            if (this.TakenTax != 0)
            {
                return false;
            }

            if (this.OvertakenTax != 0)
            {
                return false;
            }

            if (this.NonTakenIncome != 0)
            {
                return false;
            }

            if (this.NonTakenTax != 0)
            {
                return false;
            }

            if (this.ProfitTaxCredit != 0)
            {
                return false;
            }

            if (this.ForeignTax != 0)
            {
                return false;
            }

            if (this.AdvancePayment != 0)
            {
                return false;
            }

            return true;
        }

        public void MergeFromSheet(int aYear, SheetRec aSrc, MergeIncomesParams aOptions)
        {
            // Scalar amounts are added through the property setters. Rate, the code string and
            // both flags are not merged, so this sheet keeps its own.
            TotalIncomes += aSrc.TotalIncomes;
            TaxingIncome += aSrc.TaxingIncome;
            CalculTax += aSrc.CalculTax;
            TakenTax += aSrc.TakenTax;
            OvertakenTax += aSrc.OvertakenTax;
            NonTakenIncome += aSrc.NonTakenIncome;
            NonTakenTax += aSrc.NonTakenTax;
            AdvancePayment += aSrc.AdvancePayment;
            ProfitTaxCredit += aSrc.ProfitTaxCredit;
            ForeignTax += aSrc.ForeignTax;

            // How incomes are combined is decided by StructuredIncomes.MergeFrom and the aOptions
            // passed to it.
            this.StructuredIncomes.MergeFrom(aSrc.StructuredIncomes, aOptions);

            foreach (var lYDeduct in aSrc.YDeducts)
            {
                // Copies made with Duplicate are added here, and the source lists are cleared
                // afterwards, so after the merge the deducts and notifications exist only on this
                // sheet.
                this.YDeducts.Add(lYDeduct.Duplicate());
            }
            aSrc.YDeducts.Clear();

            foreach (var lNotif in aSrc.Notifs)
            {
                this.Notifs.Add(lNotif.Duplicate());
            }
            aSrc.Notifs.Clear();

            // Both sheets are recalculated: this one with the added items, and the source after
            // its deducts and notifications were cleared.
            RecalcTaxes(aYear);
            aSrc.RecalcTaxes(aYear);
       
        }

        public bool RemoveZeroIncomes()
        {
            bool lResult = false;

            foreach (var lMonth in this.StructuredIncomes.Months)
            {
                var lHasRemovals = false;
                foreach (var lIncome in lMonth.Incomes)
                {
                    // Marks are reset first so that stale marks from an earlier pass are not
                    // removed by RemoveMarkedIncomes.
                    lIncome.IsMarked = false;

                    // An income is removable only when its Sum is 0 and every one of its deducts
                    // is 0. For example, an income of 0 with a deduct of 50 is kept.
                    var lOked = lIncome.Sum == 0;
                    if (lOked)
                    {
                        foreach (var lDeduct in lIncome.Deducts)
                        {
                            if (lDeduct.Sum != 0)
                            {
                                lOked = false;
                                break;
                            }
                        }
                    }

                    if (lOked)
                    {
                        lIncome.IsMarked = true;
                        lHasRemovals = true;
                        lResult = true;
                    }
                }
                
                if (lHasRemovals)
                {
                    // Removal happens after the enumeration of the month's incomes has finished,
                    // so the collection is not changed while it is being iterated.
                    lMonth.RemoveMarkedIncomes();
                }
            }

            return lResult;
        }

        #region IFieldsHasheable Members

        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
		    // Fields are added in a fixed order. Reordering, adding or removing entries changes
		    // what the hasher receives. TotalIncomes, the calculated totals and Index are not
		    // included.
		    aHasher.Add(Rate);
			aHasher.Add(Kbk);
			aHasher.Add(this.StructuredIncomes);
            aHasher.Add(YDeducts);
            aHasher.Add(Notifs);
            aHasher.Add(TaxingIncome);
            aHasher.Add(CalculTax);
            aHasher.Add(TakenTax);
            aHasher.Add(OvertakenTax);
            aHasher.Add(NonTakenIncome);
            aHasher.Add(NonTakenTax);
            aHasher.Add(AdvancePayment);
            aHasher.Add(AutoCalcTax);
            aHasher.Add(TakenTaxSameAsCalc);
            aHasher.Add(ProfitTaxCredit);
            aHasher.Add(ForeignTax);
        }

        #endregion

        /// <summary>
        /// Value type holding the computed amounts. It is passed by ref or out so that
        /// IntRecalcTaxes can fill the caller's copy regardless of the AutoCalcTax setting.
        /// </summary>
        internal struct TIdealTaxes
        {
            public decimal TaxingIncome;
            public decimal CalculTax;
            public decimal OvertakenTax;
            public decimal NonTakenTax;
        };
    }
}
