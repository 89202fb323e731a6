/*
 * Holds one tax sheet: a rate, its incomes, yearly deductions, notifications and the resulting tax
 * amounts, each kept in a field described by a static property descriptor registered in the static
 * constructor and mapped to PfrKey cells by GetCellRules. Incomes are edited through a
 * per-instance StructuredIncomes object, which is loaded from RawIncomes after a read from storage
 * and saved back before a write or on CommitCaches. IntRecalcTaxes derives the taxing income, the
 * calculated tax and the over- or under-withheld tax from those incomes and deductions, and copies
 * them into the properties only where the auto flags are set. Changes in the structured incomes
 * and in the yearly deduction list are relayed as property notifications for the totals that
 * depend on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    /// <summary>   
	/// Лист
	/// </summary>
	internal class SheetRec : SDChildRecord<SheetRec>, IFieldsHasheable
	{
		#region Структура данных

		#region Поля
        /// <summary>
        /// Each backing field below is paired with a static descriptor of the same name prefixed by
        /// P; the descriptors start as null and are filled only in the static constructor, so every
        /// getter and setter depends on that constructor having run.
        /// </summary>
        decimal fRate;
        public static OiPropertyInfo<decimal> PRate;

        IncomesList fRawIncomes;
        public static OiPropertyInfo<IncomesList> PRawIncomes;
        
        SDList<YDeductRec> fYDeducts;
        public static OiPropertyInfo<SDList<YDeductRec>> PYDeducts;

        SDList<NotifRec> fNotifs;
        public static OiPropertyInfo<SDList<NotifRec>> PNotifs;

        decimal fTotalIncomes;
        public static OiPropertyInfo<decimal> PTotalIncomes;

        decimal fTaxingIncome;
        public static OiPropertyInfo<decimal> PTaxingIncome;

        decimal fCalculTax;
        public static OiPropertyInfo<decimal> PCalculTax;
        
        decimal fTakenTax;
        public static OiPropertyInfo<decimal> PTakenTax;
        
        decimal fOvertakenTax;
        public static OiPropertyInfo<decimal> POvertakenTax;
        
        decimal fTransferredTax;
        public static OiPropertyInfo<decimal> PTransferredTax;
        
        decimal fNonTakenIncome;
        public static OiPropertyInfo<decimal> PNonTakenIncome;
        
        decimal fNonTakenTax;
        public static OiPropertyInfo<decimal> PNonTakenTax;

        decimal fAdvancePayment;
        public static OiPropertyInfo<decimal> PAdvancePayment;

        bool fAutoCalcTax;
        public static OiPropertyInfo<bool> PAutoCalcTax;

        bool fTakenTaxSameAsCalc;
        public static OiPropertyInfo<bool> PTakenTaxSameAsCalc;
        
        bool fTransferredSameAsTaken;
		public static OiPropertyInfo<bool> PTransferredSameAsTaken;

        internal int Index;
        #endregion /Поля

        /// <summary>
        /// Registration must finish before SetCellRules(GetCellRules()) at the end, because
        /// GetCellRules reads the static descriptors; if a rule were built before its descriptor
        /// was registered, that rule would hold null.
        /// </summary>
        static SheetRec()
        {
            PRate = RegisterProperty<decimal>(x => x.Rate, "Ставка");
			PRawIncomes = RegisterList<IncomesList>(x => x.RawIncomes, "Список доходов");
			PYDeducts = RegisterList<SDList<YDeductRec>>(x => x.YDeducts, "Список годовых вычетов");
			PNotifs = RegisterList<SDList<NotifRec>>(x => x.Notifs, "Список уведомлений, подтверждающих право на вычет");
			// TotalIncomes is the only stored property registered with the Unleashable flag, and
			// it is paired with the GetUnleashableProperty/SetUnleashableProperty accessors below.
			PTotalIncomes = RegisterProperty<decimal>(x => x.TotalIncomes, OiPropertyFlags.Unleashable, "Общая сумма дохода");
			PTaxingIncome = RegisterProperty<decimal>(x => x.TaxingIncome, "Налоговая база");
			PCalculTax = RegisterProperty<decimal>(x => x.CalculTax, "Исчислено налога");
			PTakenTax = RegisterProperty<decimal>(x => x.TakenTax, "Удержано налога");
			POvertakenTax = RegisterProperty<decimal>(x => x.OvertakenTax, "Излишне удержано налога");
			PTransferredTax = RegisterProperty<decimal>(x => x.TransferredTax, "Перечислено налога");
			PNonTakenIncome = RegisterProperty<decimal>(x => x.NonTakenIncome, "Доход, с которого не был удержан налог");
			PNonTakenTax = RegisterProperty<decimal>(x => x.NonTakenTax, "Не удержано налога");
            PAdvancePayment = RegisterProperty<decimal>(x => x.AdvancePayment, "Фиксированные авансовые платежи");
            PAutoCalcTax = RegisterProperty<bool>(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");
            PTakenTaxSameAsCalc = RegisterProperty<bool>(x => x.TakenTaxSameAsCalc, "Флаг \"Удержанный налог равен начисленному\"");
            PTransferredSameAsTaken = RegisterProperty<bool>(x => x.TransferredSameAsTaken, "Флаг \"Перечисленный налог равен удержанному\"");

            fTotalIncomesSumChangedEventArgs = new PropertyChangedEventArgs("TotalIncomesSum");
            fTotalMDeductsSumChangedEventArgs = new PropertyChangedEventArgs("TotalMDeductsSum");

            // These five totals are registered as ReadOnly and Calculable; their getters compute
            // from YDeducts each time, and NotifyTotalYDeductsSumsChanged raises changes for them.
            PTotalYDeduct_Standard = RegisterProperty<decimal>(x => x.TotalYDeduct_Standard, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма стандартных вычетов");
            PTotalYDeduct_Social   = RegisterProperty<decimal>(x => x.TotalYDeduct_Social,   OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма социальных вычетов");
            PTotalYDeduct_Property = RegisterProperty<decimal>(x => x.TotalYDeduct_Property, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма имущественных вычетов");
            PTotalYDeduct_Invest   = RegisterProperty<decimal>(x => x.TotalYDeduct_Invest,   OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма инвестиционных вычетов");
            PTotalYDeduct_All      = RegisterProperty<decimal>(x => x.TotalYDeduct_All,      OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма годовых вычетов");

            SetCellRules(GetCellRules());
        }

        /// <summary>
        /// Every sheet gets its own StructuredIncomes, and the handler is attached here so that any
        /// change in it raises notifications for TotalIncomes and the monthly deduction total.
        /// </summary>
        public SheetRec()
        {
			fStructuredIncomes = new StructuredIncomes();
			fStructuredIncomes.OnChanged += OnStructuredIncomesChanged;
        }

        public decimal Rate
        {
            get
            {
                return GetProperty(PRate, ref fRate);
            }
            set
            {
                SetProperty(PRate, ref fRate, value);
            }
        }

        /// <summary>
        /// RawIncomes, YDeducts and Notifs are get-only; GetList is handed the backing field by
        /// reference, and callers change the contents rather than replacing the list.
        /// </summary>
        public IncomesList RawIncomes
		{
			get
			{
				return GetList(PRawIncomes, ref fRawIncomes);
			}
		}
        public SDList<YDeductRec> YDeducts
        {
            get
            {
                return GetList(PYDeducts, ref fYDeducts);
            }
        }
        public SDList<NotifRec> Notifs
        {
            get
            {
                return GetList(PNotifs, ref fNotifs);
            }
        }
        public decimal TotalIncomes
        {
            get
            {
                // Calc_TotalIncomes is passed in as the calculation for this property, so the
                // computed value comes from the structured incomes rather than from RawIncomes.
                return GetUnleashableProperty(PTotalIncomes, ref fTotalIncomes, Calc_TotalIncomes);
            }
            set
            {
                SetUnleashableProperty(PTotalIncomes, ref fTotalIncomes, value);
            }
        }
        /// <summary>
        /// Returns 0 when there is no structured incomes object; otherwise returns its
        /// TotalIncomesSum.
        /// </summary>
        decimal Calc_TotalIncomes()
        {
            if (fStructuredIncomes == null)
                return 0;
            else
                return fStructuredIncomes.TotalIncomesSum;
        }
        public decimal TaxingIncome
        {
            get
            {
                return GetProperty(PTaxingIncome, ref fTaxingIncome);
            }
            set
            {
                SetProperty(PTaxingIncome, ref fTaxingIncome, value);
            }
        }
        public decimal CalculTax
        {
            get
            {
                return GetProperty(PCalculTax, ref fCalculTax);
            }
            set
            {
                SetProperty(PCalculTax, ref fCalculTax, value);
            }
        }
        public decimal TakenTax
        {
            get
            {
                return GetProperty(PTakenTax, ref fTakenTax);
            }
            set
            {
                SetProperty(PTakenTax, ref fTakenTax, value);
            }
        }
        public decimal OvertakenTax
        {
            get
            {
                return GetProperty(POvertakenTax, ref fOvertakenTax);
            }
            set
            {
                SetProperty(POvertakenTax, ref fOvertakenTax, value);
            }
        }
        public decimal TransferredTax
        {
            get
            {
                return GetProperty(PTransferredTax, ref fTransferredTax);
            }
            set
            {
                SetProperty(PTransferredTax, ref fTransferredTax, value);
            }
        }
        public decimal NonTakenIncome
        {
            get
            {
                return GetProperty(PNonTakenIncome, ref fNonTakenIncome);
            }
            set
            {
                SetProperty(PNonTakenIncome, ref fNonTakenIncome, value);
            }
        }
        public decimal NonTakenTax
        {
            get
            {
                return GetProperty(PNonTakenTax, ref fNonTakenTax);
            }
            set
            {
                SetProperty(PNonTakenTax, ref fNonTakenTax, value);
            }
        }
        public decimal AdvancePayment
        {
            get
            {
                return GetProperty(PAdvancePayment, ref fAdvancePayment);
            }
            set
            {
                SetProperty(PAdvancePayment, ref fAdvancePayment, value);
            }
        }
        public bool AutoCalcTax
        {
            get
            {
                return GetProperty(PAutoCalcTax, ref fAutoCalcTax);
            }
            set
            {
                SetProperty(PAutoCalcTax, ref fAutoCalcTax, value);
            }
        }
        public bool TakenTaxSameAsCalc
        {
            get
            {
                return GetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc);
            }
            set
            {
                SetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value);
            }
        }
        public bool TransferredSameAsTaken
        {
            get
            {
                return GetProperty(PTransferredSameAsTaken, ref fTransferredSameAsTaken);
            }
            set
            {
                SetProperty(PTransferredSameAsTaken, ref fTransferredSameAsTaken, value);
            }
        }
        #endregion /Структура данных

        #region Правила выгрузки в Ладошки
        /// <summary>
        /// Builds one rule per stored property, mapping it to a PfrKey cell; the three lists are
        /// mapped by line count, and the five calculated yearly deduction totals have no rule.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule>
            {
				Rule_Decimal(PRate, PfrKey.NdflShRate),
				Rule_List<SDList<IncomeRec>>(PRawIncomes, PfrKey.NdflShIncomesCount, ListDimension.Lines),
				Rule_List<SDList<YDeductRec>>(PYDeducts, PfrKey.NdflShYDeductsCount, ListDimension.Lines),
				Rule_List<SDList<NotifRec>>(PNotifs, PfrKey.NdflShNotifsCount, ListDimension.Lines),
				Rule_Decimal(PTotalIncomes, PfrKey.NdflShTotalIncomes),
				Rule_Decimal(PTaxingIncome, PfrKey.NdflShTaxingIncome),
				Rule_Decimal(PCalculTax, PfrKey.NdflShCalculTax),
				Rule_Decimal(PTakenTax, PfrKey.NdflShTakenTax),
				Rule_Decimal(POvertakenTax, PfrKey.NdflShOvertakenTax),
				Rule_Decimal(PTransferredTax, PfrKey.NdflShTransferredTax),
				Rule_Decimal(PNonTakenIncome, PfrKey.NdflShNonTakenIncome),
				Rule_Decimal(PNonTakenTax, PfrKey.NdflShNonTakenTax),
				Rule_Decimal(PAdvancePayment, PfrKey.NdflShAdvancePayment),
				Rule_Bool(PAutoCalcTax, PfrKey.NdflShAutoCalcTax),
				Rule_Bool(PTakenTaxSameAsCalc, PfrKey.NdflShTakenTaxSameAsCalc),
				Rule_Bool(PTransferredSameAsTaken, PfrKey.NdflShTransferredSameAsTaken),
            };
        }
        #endregion /Правила выгрузки в Ладошки

        #region AfterReadFromStorage/BeforeWriteToStorage
		/// <summary>
		/// The structured incomes are rebuilt from the freshly read RawIncomes before the base
		/// class finishes its post-read work.
		/// </summary>
		protected override void AfterReadFromStorage()
		{
			fStructuredIncomes.LoadFromIncomesList(RawIncomes);
            base.AfterReadFromStorage();
		}
		/// <summary>
		/// The structured incomes are written into RawIncomes first, so the list that the base
		/// class stores holds the current edits.
		/// </summary>
		protected override void BeforeWriteToStorage()
		{
            fStructuredIncomes.SaveToIncomesList(RawIncomes);
			base.BeforeWriteToStorage();
        }
        #endregion /AfterReadFromStorage/BeforeWriteToStorage

        #region Методы
        /// <summary>
        /// Performs the same save into RawIncomes as BeforeWriteToStorage, but without a storage
        /// write, so RawIncomes can be read in sync with the structured incomes.
        /// </summary>
        public void CommitCaches()
        {
			fStructuredIncomes.SaveToIncomesList(RawIncomes);
        }

        public void RecalcAutoCalc()
        {
            RecalcTaxes();
        }

        /// <summary>
        /// Gives the caller the computed values even when AutoCalcTax is off and the properties are
        /// left as they are.
        /// </summary>
        internal void RecalcAutoCalcAndGetIdealValues(out TIdealTaxes rIdeal)
        {
            rIdeal = new TIdealTaxes();
            IntRecalcTaxes(ref rIdeal);
        }

        /// <summary>
        /// Returns the grandparent cast to RootRec, or null when the sheet has no parent; a
        /// grandparent of any other type makes the cast throw.
        /// </summary>
        public RootRec GetRootRec()
        {
            if (Parent == null)
                return null;
            else
                return (RootRec)Parent.Parent;
        }

        readonly StructuredIncomes fStructuredIncomes;

        public StructuredIncomes StructuredIncomes
        {
            get
            {
                return fStructuredIncomes;
            }
        }

		/// <summary>
		/// Any change in the structured incomes is reported as a change of TotalIncomes and of
		/// TotalMDeductsSum.
		/// </summary>
		void OnStructuredIncomesChanged(object aSender, EventArgs aArgs)
		{
			NotifyTotalMonthSumsChanged();
		}

		/// <summary>
		/// Only a change reported for the yearly deduction list refreshes the five yearly totals; a
		/// null descriptor or any other descriptor goes straight to the base.
		/// </summary>
		protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
		{
            if (aPropInfo != null)
            {
				if (object.ReferenceEquals(aPropInfo, PYDeducts))
				{
					NotifyTotalYDeductsSumsChanged();
				}
			}
			base.OnChildPropertyChanged(aPropInfo);
		}

		void NotifyTotalMonthSumsChanged()
		{
			RaisePropertyChanged(PTotalIncomes);
			RaisePropertyChanged(fTotalMDeductsSumChangedEventArgs);
		}
		static PropertyChangedEventArgs fTotalIncomesSumChangedEventArgs;
		static PropertyChangedEventArgs fTotalMDeductsSumChangedEventArgs;

		void NotifyTotalYDeductsSumsChanged()
		{
			RaisePropertyChanged(PTotalYDeduct_All);
			RaisePropertyChanged(PTotalYDeduct_Standard);
			RaisePropertyChanged(PTotalYDeduct_Social);
			RaisePropertyChanged(PTotalYDeduct_Property);
			RaisePropertyChanged(PTotalYDeduct_Invest);
		}

		public decimal TotalIncomesSum { get { return fStructuredIncomes.TotalIncomesSum; } }
		public decimal TotalMDeductsSum { get { return fStructuredIncomes.TotalDeductsSum; } }

		/// <summary>
		/// Sums Sum over yearly deductions whose Category matches; a category with no deductions
		/// gives 0.
		/// </summary>
		public decimal TotalYDeductSumByCategory(int aCategory)
		{
			return YDeducts.Where(x => x.Category == aCategory).Sum(x => x.Sum);
		}

		public bool HasYDeductsWithCategory(int aCategory)
		{
			return YDeducts.Any(x => x.Category == aCategory);
		}

		public bool HasYDeductsWithCategory(EnNdflYDeductCategory aCategory)
		{
			return HasYDeductsWithCategory((int)aCategory);
		}

		/// <summary>
		/// Matches only deductions of the given category for which the dictionary lookup on
		/// DeductID also requires a notification.
		/// </summary>
		public bool HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory aCategory)
		{
			int category = (int)aCategory;
			// Matches deductions of the category for which IsYearDeductRequireNotification returns
			// true.
			return YDeducts.Any(x => (x.Category == category) && NdflDicts.IsYearDeductRequireNotification(x.DeductID));
		}

		#region Суммы по категориям годовых вычетов
		public static OiPropertyInfo<decimal> PTotalYDeduct_Standard;
		public static OiPropertyInfo<decimal> PTotalYDeduct_Social;
		public static OiPropertyInfo<decimal> PTotalYDeduct_Property;
		public static OiPropertyInfo<decimal> PTotalYDeduct_Invest;
		public static OiPropertyInfo<decimal> PTotalYDeduct_All;

		public decimal TotalYDeduct_Standard { get { return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Standard); } }
		public decimal TotalYDeduct_Social { get { return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Social); } }
		public decimal TotalYDeduct_Property { get { return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Property); } }
		public decimal TotalYDeduct_Invest { get { return TotalYDeductSumByCategory((int)EnNdflYDeductCategory.Invest); } }
		public decimal TotalYDeduct_All { get { return YDeducts.Sum(x => x.Sum); } }
		#endregion Суммы по категориям годовых вычетов

        public bool HasNotifWithType(EnNdflNotifType aType)
        {
            return Notifs.Any(x => x.DocType == aType);
        }

        /// <summary>
        /// Returns true if the structured incomes hold items not allowed for this residency, rate
        /// and date, or if any yearly deduction exists while the rate allows none.
        /// </summary>
        public bool HasDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
			if (StructuredIncomes.HasDisallowedItems(aResidentship, aRate, aDate))
				return true;

			if ((YDeducts.Count > 0) && !NdflDicts.IsAnyYearDeductAllowed(aRate))
				return true;

			return false;
		}

        /// <summary>
        /// Yearly deductions are not filtered one by one: when the rate allows none, the whole list
        /// is cleared. Taxes are recalculated only if the incomes or the deductions actually
        /// changed, and the same flag is returned.
        /// </summary>
        public bool RemoveDisallowedItems(PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate)
        {
            bool wasDeatilIncomesChanged = StructuredIncomes.RemoveDisallowedItems(aResidentship, aRate, aDate);

			bool wereYearDeductsChanged = false;
			if ((YDeducts.Count > 0) && !NdflDicts.IsAnyYearDeductAllowed(aRate))
			{
				YDeducts.Clear();
				wereYearDeductsChanged = true;
			}

			if (wasDeatilIncomesChanged || wereYearDeductsChanged)
				RecalcAutoCalc();

            return wasDeatilIncomesChanged || wereYearDeductsChanged;
        }

		public void RecalcTaxes()
		{
			TIdealTaxes ideal = new TIdealTaxes();
			IntRecalcTaxes(ref ideal);
		}

        /// <summary>
        /// Writes every computed value into aIdeal, so callers always get them back, while the
        /// sheet's own properties change only as the flags allow. At rate 13, yearly deductions
        /// reduce a single base; at any other rate they are ignored, and tax is taken per income
        /// item. Example at rate 13, before RussRound: incomes 100000, monthly deductions 1400 and
        /// yearly deductions 2000 give a base of 96600 and a tax of 96600*13/100 = 12558.
        /// </summary>
        internal void IntRecalcTaxes(ref TIdealTaxes aIdeal)
        {
            #region Пересчет
            bool realtyFirst = (Rate == 13);
            if (realtyFirst)
            {
                // Алгоритм №1: имущество в первую очередь

                decimal incs;
                decimal deds;
                decimal yded;
                incs = 0;
                deds = 0;
                yded = 0;
                // Each amount is passed through RussRound(2) before it is added, so the base is
                // built from the per-item values rather than from the raw sum.
                foreach (var item in StructuredIncomes.AllIncomes())
                {
                    incs += item.Sum.RussRound(2);
                    deds += item.Deducts.Sum(x => x.Sum.RussRound(2));
                }
                yded = YDeducts.Sum(x => x.Sum.RussRound(2));
                // Math.Max keeps the base at zero when deductions exceed incomes.
                aIdeal.TaxingIncome = Math.Max(0, incs - deds - yded).RussRound(2);
                aIdeal.CalculTax = (aIdeal.TaxingIncome * Rate / 100).RussRound(0);
            }
            else
            {
                // Алгоритм №2: все облагается процентом

                decimal incomes;
                decimal mdeducts;
                decimal tax;
                incomes = 0;
                mdeducts = 0;
                tax = 0;
                // Tax here is summed per item, and each item is floored at zero on its own; one
                // item with deductions above its income therefore does not reduce the tax on the
                // others.
                foreach (var item in StructuredIncomes.AllIncomes())
                {
                    decimal curincomes = item.Sum.RussRound(2);
                    incomes += curincomes;

                    decimal curdeducts = item.Deducts.Sum(x => x.Sum.RussRound(2));
                    mdeducts += curdeducts;

                    tax += (Math.Max(0, curincomes - curdeducts) * Rate / 100).RussRound(0);
                }
                decimal ydeducts = 0;
                aIdeal.TaxingIncome = Math.Max(0, incomes - mdeducts - ydeducts).RussRound(2);
                aIdeal.CalculTax = tax.RussRound(0);
            }

            // With AutoCalcTax off, the user's TaxingIncome and CalculTax stay as they are, and
            // the steps below work from those user values.
            if (AutoCalcTax)
            {
                TaxingIncome = aIdeal.TaxingIncome;
                CalculTax = aIdeal.CalculTax;
            }

            RootRec root = GetRootRec();
            // The value -1 stands for "no root or no residency set", and it is never equal to
            // Resident, so such sheets get no advance payment offset.
            PfrResidentStatus rootResidentship = root == null ? (PfrResidentStatus)(-1) : root.ResidentStatus.Denull((PfrResidentStatus)(-1));

			decimal advancePayment;
			if (rootResidentship == PfrResidentStatus.Resident)
				advancePayment = AdvancePayment;
			else
				advancePayment = 0;

			// The withheld tax equals the calculated tax less the advance payment, floored at
			// zero; for example, 12558 - 2000 = 10558.
			if (TakenTaxSameAsCalc)
                TakenTax = Math.Max(0, CalculTax - advancePayment);

            if (TransferredSameAsTaken)
                TransferredTax = TakenTax;

			#region Переплата/недоплата
            {
				// A positive difference is over-withheld tax and a negative one is under-withheld
				// tax, so at most one of the two ideal values is non-zero. For example, TakenTax
				// 11000 against 12558 - 2000 gives over = 442, which goes to OvertakenTax.
				decimal over = TakenTax - CalculTax + advancePayment;
				aIdeal.OvertakenTax = 0;
				if (over > 0)
					aIdeal.OvertakenTax = over.RussRound(0);
				if (AutoCalcTax)
					OvertakenTax = aIdeal.OvertakenTax;

				aIdeal.NonTakenTax = 0;
				if (over < 0)
					aIdeal.NonTakenTax = (-over).RussRound(0);
				if (AutoCalcTax)
					NonTakenTax = aIdeal.NonTakenTax;
			}
			#endregion /Переплата/недоплата

			#endregion /Пересчет
        }

        /// <summary>
        /// Carries the computed values out of IntRecalcTaxes independently of the sheet's
        /// properties and of AutoCalcTax.
        /// </summary>
        internal struct TIdealTaxes
        {
            public decimal TaxingIncome;
            public decimal CalculTax;
            public decimal OvertakenTax;
            public decimal NonTakenTax;
        }

        /// <summary>
        /// Checks the totals and every stored tax amount in turn and returns false at the first
        /// non-zero one; Rate and the flags are not checked. AdvancePayment counts only when a root
        /// exists and is marked Resident.
        /// </summary>
        public bool IsZeroSheet()
        {
            if (TotalIncomesSum != 0)
                return false;

            if (TotalMDeductsSum != 0)
                return false;

            if (TotalYDeduct_All != 0)
                return false;

            if (TaxingIncome != 0)
                return false;

            if (CalculTax != 0)
                return false;

            if (TakenTax != 0)
                return false;

            if (OvertakenTax != 0)
                return false;

            if (TransferredTax != 0)
                return false;

            if (NonTakenIncome != 0)
                return false;

            if (NonTakenTax != 0)
                return false;

            RootRec root = GetRootRec();
            if (root != null)
            {
                PfrResidentStatus rootResidentship = root.ResidentStatus.Denull((PfrResidentStatus)(-1));
                if (rootResidentship == PfrResidentStatus.Resident)
                    if (AdvancePayment != 0)
                        return false;
            }

            return true;
        }
        #endregion /Методы

        /// <summary>
        /// Adds the source's stored amounts to this sheet's amounts, merges the structured incomes,
        /// and moves the yearly deductions and notifications by duplicating them here and then
        /// clearing them in the source. Both sheets are recalculated last, so with AutoCalcTax on,
        /// the summed TaxingIncome, CalculTax, OvertakenTax and NonTakenTax are replaced by values
        /// computed from the merged data. The source's stored amounts are not reset.
        /// </summary>
        public void MergeFromSheet(SheetRec aSrc, MergeIncomesParams aOptions)
        {
            TotalIncomes += aSrc.TotalIncomes;
            TaxingIncome += aSrc.TaxingIncome;
            CalculTax += aSrc.CalculTax;
            TakenTax += aSrc.TakenTax;
            OvertakenTax += aSrc.OvertakenTax;
            TransferredTax += aSrc.TransferredTax;
            NonTakenIncome += aSrc.NonTakenIncome;
            NonTakenTax += aSrc.NonTakenTax;
            AdvancePayment += aSrc.AdvancePayment;

            StructuredIncomes.MergeFrom(aSrc.StructuredIncomes, aOptions);

            // The items are duplicated before the source list is cleared, so this sheet never
            // holds the objects that belong to the source list.
            foreach (var item in aSrc.YDeducts)
            {
                YDeducts.Add(item.Duplicate());
            }
            aSrc.YDeducts.Clear();

            foreach (var item in aSrc.Notifs)
            {
                Notifs.Add(item.Duplicate());
            }
            aSrc.Notifs.Clear();

            RecalcTaxes();
            aSrc.RecalcTaxes();
        }

        #region Реализация интерфейса IFieldsHasheable
        /// <summary>
        /// Hashes the structured incomes in place of RawIncomes; TotalIncomes and Index are not
        /// part of the hash.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            aHasher.Add(Rate);

            aHasher.Add(StructuredIncomes);

            aHasher.Add(YDeducts);
            aHasher.Add(Notifs);

            aHasher.Add(TaxingIncome);
            aHasher.Add(CalculTax);
            aHasher.Add(TakenTax);
            aHasher.Add(OvertakenTax);
            aHasher.Add(TransferredTax);
            aHasher.Add(NonTakenIncome);
            aHasher.Add(NonTakenTax);
            aHasher.Add(AdvancePayment);
            aHasher.Add(AutoCalcTax);
            aHasher.Add(TakenTaxSameAsCalc);
            aHasher.Add(TransferredSameAsTaken);
        }
        #endregion /Реализация интерфейса IFieldsHasheable
    }
}
