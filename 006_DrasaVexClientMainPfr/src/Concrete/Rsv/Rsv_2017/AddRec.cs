/*
 * Holds one row of payments and charged insurance contributions for a single tariff code, as a
 * child record two levels below a RootRec. The static constructor registers a descriptor for each
 * property, then hands the cell-mapping rules and the dependency links to the base class. Stored
 * values are read and written through GetProperty and SetProperty. The all-year totals have no
 * storage and are summed on each read. Month-indexed accessors map 1..3 onto the three monthly
 * fields, and RecalcTax rewrites every tax value from the fee values and a looked-up rate.
 */
using System;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    /// <summary>
    /// One tariff-code row; GetRootRec expects the grandparent of this record to be a RootRec.
    /// </summary>
    internal class AddRec : SDChildRecord<AddRec>
    {
        private string fCode;

        /// <summary>
        /// Each descriptor like this is assigned in the static constructor and then passed,
        /// together with its backing field, to GetProperty and SetProperty in the matching
        /// property.
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<string> PCode;

        private decimal fFees1;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees1;

        private decimal fFees2;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees2;

        private decimal fFees3;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees3;

        private decimal fTax1;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax1;

        private decimal fTax2;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax2;

        private decimal fTax3;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax3;

        private decimal fFeesPast;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFeesPast;

        private decimal fTaxPast;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTaxPast;

        /// <summary>
        /// PAllYearFees and PAllYearTax have no backing field, because their values come from the
        /// computed getters AllYearFees and AllYearTax, and GetCellRules gives them no cell rule.
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PAllYearFees;

        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PAllYearTax;

        static AddRec()
        {
            // The second argument is the display label for the property.
            PCode          = RegisterProperty<string>(x => x.Code,  "Код тарифа");
            PFees1         = RegisterProperty<decimal>(x => x.Fees1, "Сумма выплат, 1-й месяц");
            PFees2         = RegisterProperty<decimal>(x => x.Fees2, "Сумма выплат, 2-й месяц");
            PFees3         = RegisterProperty<decimal>(x => x.Fees3, "Сумма выплат, 3-й месяц");
            PTax1          = RegisterProperty<decimal>(x => x.Tax1,  "Сумма исчисленных страховых взносов, 1-й месяц");
            PTax2          = RegisterProperty<decimal>(x => x.Tax2,  "Сумма исчисленных страховых взносов, 2-й месяц");
            PTax3          = RegisterProperty<decimal>(x => x.Tax3,  "Сумма исчисленных страховых взносов, 3-й месяц");
            PFeesPast      = RegisterProperty<decimal>(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
            PTaxPast       = RegisterProperty<decimal>(x => x.TaxPast,  "Сумма исчисленных страховых взносов, всего за прошлые периоды");
            PAllYearFees   = RegisterProperty<decimal>(x => x.AllYearFees, "Сумма выплат, всего с начала года");
            PAllYearTax    = RegisterProperty<decimal>(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
           
            // Must stay after the registrations above, because until it is assigned each static
            // descriptor field is still null and the rules and dependencies would capture null
            // descriptors.
            SetCellRules(GetCellRules());
            BuildDependencies();
        }

        public string Code
        {
            // Reads go through the base class with the descriptor rather than returning the field
            // directly, and writes in the setter do the same.
            get { return GetProperty(PCode, ref fCode); }
            set { SetProperty(PCode, ref fCode, value); }
        }


        public decimal Fees1
        {
            get { return GetProperty(PFees1, ref fFees1); }
            set { SetProperty(PFees1, ref fFees1, value); }
        }

        public decimal Fees2
        {
            get { return GetProperty(PFees2, ref fFees2); }
            set { SetProperty(PFees2, ref fFees2, value); }
        }

        public decimal Fees3
        {
            get { return GetProperty(PFees3, ref fFees3); }
            set { SetProperty(PFees3, ref fFees3, value); }
        }

        public decimal Tax1
        {
            get { return GetProperty(PTax1, ref fTax1); }
            set { SetProperty(PTax1, ref fTax1, value); }
        }

        public decimal Tax2
        {
            get { return GetProperty(PTax2, ref fTax2); }
            set { SetProperty(PTax2, ref fTax2, value); }
        }

        public decimal Tax3
        {
            get { return GetProperty(PTax3, ref fTax3); }
            set { SetProperty(PTax3, ref fTax3, value); }
        }


        /// <summary>
        /// Builds nine rules that map each stored property to a PfrKey cell: Code as a string and
        /// the eight amounts as decimals. The two all-year totals are left out, so they are not
        /// mapped to cells.
        /// </summary>
        protected static System.Collections.Generic.List<PropertyToCellRule> GetCellRules()
        {
            return new System.Collections.Generic.List<PropertyToCellRule>
            {
                Rule_String (PCode,  PfrKey.RsvAddCode), 
                Rule_Decimal(PFees1, PfrKey.RsvAddFees1), 
                Rule_Decimal(PFees2, PfrKey.RsvAddFees2), 
                Rule_Decimal(PFees3, PfrKey.RsvAddFees3), 
                Rule_Decimal(PTax1,  PfrKey.RsvAddTax1), 
                Rule_Decimal(PTax2,  PfrKey.RsvAddTax2),
                Rule_Decimal(PTax3,  PfrKey.RsvAddTax3),
                Rule_Decimal(PFeesPast, PfrKey.RsvAddFeesPast),
                Rule_Decimal(PTaxPast,  PfrKey.RsvAddTaxPast)
            };
        }

        /// <summary>
        /// After the base copy, the backing fields are assigned directly instead of through the
        /// setters, so these values never pass through SetProperty.
        /// </summary>
        public override void AssignFrom(AddRec aSrc)
        {
            base.AssignFrom(aSrc);

            fCode = aSrc.fCode;
            fFees1 = aSrc.fFees1;
            fFees2 = aSrc.fFees2;
            fFees3 = aSrc.fFees3;
            fTax1 = aSrc.fTax1;
            fTax2 = aSrc.fTax2;
            fTax3 = aSrc.fTax3;
            fFeesPast = aSrc.fFeesPast;
            fTaxPast = aSrc.fTaxPast;
        }

        /// <summary>
        /// Links each total to the four inputs it sums: fees for months 1 to 3 plus past-period
        /// fees, and tax for months 1 to 3 plus past-period tax.
        /// </summary>
        protected static void BuildDependencies()
        {
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax,  PTax1);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax,  PTax2);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax,  PTax3);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax,  PTaxPast);
        }

        #region Служебные

        public RootRec GetRootRec()
        {
            var parent = Parent;
            // If the parent exists but has no parent of its own, the cast of null yields null. A
            // grandparent of any other type makes the cast throw InvalidCastException.
            return parent == null ? null : (RootRec) parent.Parent;
        }


        /// <summary>
        /// Дата начала предоставляемых сведений. По сути - начало блока данных без префикса. 
        /// </summary>
        public DateTime ReportBegDate
        {
            get
            {
                var rootRec = GetRootRec();
                // A detached record, with no RootRec found, reports today's date instead of a
                // report start date.
                return rootRec == null ? DateTime.Today : rootRec.ReportBegDate;
            }
        }

        public decimal FeesPast
        {
            get { return GetProperty(PFeesPast, ref fFeesPast); }
            set { SetProperty(PFeesPast, ref fFeesPast, value); }
        }

        public decimal TaxPast
        {
            get { return GetProperty(PTaxPast, ref fTaxPast); }
            set { SetProperty(PTaxPast, ref fTaxPast, value); }
        }
                        
        public decimal AllYearFees
        {
            // Summed on every read, for example Fees1=100, Fees2=200, Fees3=0 and FeesPast=50 give
            // 350.
            get { return Fees1 + Fees2 + Fees3 + FeesPast; }
        }


        public decimal AllYearTax
        {
            // Mirrors AllYearFees over the four tax values.
            get { return Tax1 + Tax2 + Tax3 + TaxPast; }
        }

        #endregion



        public decimal GetFees(int aMonth)
        {
            // Months outside 1..3, such as 0 or 4, return 0 instead of failing.
            switch (aMonth)
            {
                case 1:
                    return Fees1;
                case 2:
                    return Fees2;
                case 3:
                    return Fees3;
                default:
                    return 0M;
            }
        }


        /// <summary>
        /// Задаёт выплаты за месяц.
        /// </summary>
        /// <param name="aMonth">Месяц 1..3</param>
        /// <param name="aValue">Значение в рублях.</param>
        public void SetFees(int aMonth, decimal aValue)
        {
            // Any month outside 1..3 is ignored, and no field changes.
            switch (aMonth)
            {
                case 1:
                    Fees1 = aValue;
                    break;

                case 2:
                    Fees2 = aValue;
                    break;

                case 3:
                    Fees3 = aValue;
                    break;
            }
        }

        /// <summary>
        /// Возвращает страховые взносы за месяц.
        /// </summary>
        /// <param name="aMonth">Месяц 1..3</param>
        public decimal GetTax(int aMonth)
        {
            // As in GetFees, an out-of-range month yields 0.
            switch (aMonth)
            {
                case 1:
                    return Tax1;
                case 2:
                    return Tax2;
                case 3:
                    return Tax3;
                default:
                    return 0M;
            }
        }


        /// <summary>
        /// Задаёт страховые взносы за месяц.
        /// </summary>
        /// <param name="aMonth">Месяц 1..3</param>
        /// <param name="aValue">Значение в рублях.</param>
        public void SetTax(int aMonth, decimal aValue)
        {
            // Out-of-range months leave all tax fields unchanged.
            switch (aMonth)
            {
                case 1:
                    Tax1 = aValue;
                    break;

                case 2:
                    Tax2 = aValue;
                    break;

                case 3:
                    Tax3 = aValue;
                    break;
            }
        }

        /// <summary>
        /// Проверяет, что выплаты и взносы за месяц равны нулю.
        /// </summary>
        public bool IsMonthContainsOnlyZeroSums(int aMonth)
        {
            switch (aMonth)
            {
                case 1:  return ((Fees1 == 0) && (Tax1 == 0));
                case 2:  return ((Fees2 == 0) && (Tax2 == 0));
                case 3:  return ((Fees3 == 0) && (Tax3 == 0));
                // A month outside 1..3 counts as all-zero, so month 4 returns true.
                default: return true;
            }
        }


        /// <summary>
        /// Пересчитать страховые взносы исходя из выплат.
        /// </summary>
        /// <param name="aYear">Отчётный год - для выборки тарифа из справочника.</param>
        public void RecalcTax(int aYear)
        {
            // The rate starts at 0, so an unknown code or year still leads to a recalculation with
            // rate 0 rather than skipping it.
            decimal tariffRate = 0;

            // The lookup is keyed by this row's tariff code and the reporting year passed in.
            PfrRatesDicts.AddTariffInfo tariffRec = PfrRatesDicts.GetAddTariff(Code, aYear);
            if (tariffRec != null)
                tariffRate = tariffRec.Rate;

            // All three monthly fee values and the past-period fees go in with the single rate,
            // and four charges come out in the same order.
            PfrUtils.CalculateMonthCharges(Fees1, Fees2, Fees3, FeesPast, tariffRate, out decimal v1, out decimal v2, out decimal v3, out decimal vPast);

            // The results are assigned through the property setters, the same path as ordinary
            // edits. TaxPast is overwritten too, so any past-period tax entered by hand is
            // replaced.
            Tax1 = v1;
            Tax2 = v2;
            Tax3 = v3;
            TaxPast = vPast;
        }
    }
}
