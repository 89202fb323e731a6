/*
 * Holds one child row of a report, keyed by a tariff code, with payment and contribution sums for
 * three months plus past-period totals. Each stored value sits in a private field that is read and
 * written only through the base class's GetProperty and SetProperty, using a static descriptor
 * registered below. The static constructor registers the cell mapping and the dependencies of the
 * two derived year totals once per type. RecalcTax looks up a rate for the code and year and
 * overwrites all four contribution sums from the payment sums. The root record is reached through
 * the grandparent, and the report start date is read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using static DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts;
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    internal class AddRec : SDChildRecord<AddRec>, IFieldsHasheable
    {
        /// <summary>
        /// Maps each stored property to a PfrKey cell. Only the nine stored values have rules;
        /// AllYearFees and AllYearTax are computed and get none.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule>
                {
                Rule_String(PCode, PfrKey.RsvAddCode),
                Rule_Decimal(PFees1, PfrKey.RsvAddFees1),
                Rule_Decimal(PFees2, PfrKey.RsvAddFees2),
                Rule_Decimal(PFees3, PfrKey.RsvAddFees3),
                Rule_Decimal(PTax1, PfrKey.RsvAddTax1),
                Rule_Decimal(PTax2, PfrKey.RsvAddTax2),
                Rule_Decimal(PTax3, PfrKey.RsvAddTax3),
                Rule_Decimal(PFeesPast, PfrKey.RsvAddFeesPast),
                Rule_Decimal(PTaxPast, PfrKey.RsvAddTaxPast)
            };
        }


        #region Fields and Props

        /// <summary>
        /// Backing field for Code. The property accessors pass it by ref so the base class can read
        /// and assign it alongside the PCode descriptor.
        /// </summary>
        private string fCode;
        
        /// <summary>
        /// Static descriptor for Code, built from the member expression and a display caption.
        /// Static field initializers run before the static constructor body, so it exists by the
        /// time GetCellRules uses it.
        /// </summary>
        public static OiPropertyInfo<string> PCode = RegisterProperty<string>(x => x.Code, "Код тарифа");

        public string Code
        {
            get { return GetProperty(PCode, ref fCode); }
            set { SetProperty(PCode, ref fCode, value); }
        }



        private Decimal fFees1;
        public static OiPropertyInfo<Decimal> PFees1 = RegisterProperty<decimal>(x => x.Fees1, "Сумма выплат, 1-й месяц");

        public Decimal Fees1
        {
            get { return GetProperty(PFees1, ref fFees1); }
            set { SetProperty(PFees1, ref fFees1, value); }
        }



        private Decimal fFees2;        
        public static OiPropertyInfo<Decimal> PFees2 = RegisterProperty<decimal>(x => x.Fees2, "Сумма выплат, 2-й месяц");

        public Decimal Fees2
        {
            get { return GetProperty(PFees2, ref fFees2); }
            set { SetProperty(PFees2, ref fFees2, value); }
        }



        private Decimal fFees3;
        public static OiPropertyInfo<Decimal> PFees3 = RegisterProperty<decimal>(x => x.Fees3, "Сумма выплат, 3-й месяц");

        public Decimal Fees3
        {
            get { return GetProperty(PFees3, ref fFees3); }
            set { SetProperty(PFees3, ref fFees3, value); }
        }



        private Decimal fTax1;
        public static OiPropertyInfo<Decimal> PTax1 = RegisterProperty<decimal>(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");

        public Decimal Tax1
        {
            get { return GetProperty(PTax1, ref fTax1); }
            set { SetProperty(PTax1, ref fTax1, value); }
        }



        private Decimal fTax2;
        public static OiPropertyInfo<Decimal> PTax2 = RegisterProperty<decimal>(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");

        public Decimal Tax2
        {
            get { return GetProperty(PTax2, ref fTax2); }
            set { SetProperty(PTax2, ref fTax2, value); }
        }



        private Decimal fTax3;
        public static OiPropertyInfo<Decimal> PTax3 = RegisterProperty<decimal>(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");

        public Decimal Tax3
        {
            get { return GetProperty(PTax3, ref fTax3); }
            set { SetProperty(PTax3, ref fTax3, value); }
        }



        private Decimal fFeesPast;
        public static OiPropertyInfo<Decimal> PFeesPast = RegisterProperty<decimal>(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");

        private Decimal fTaxPast;
        public static OiPropertyInfo<Decimal> PTaxPast = RegisterProperty<decimal>(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");

        /// <summary>
        /// Descriptor for a computed total with no backing field. It exists so that dependencies
        /// can be registered against it.
        /// </summary>
        public static OiPropertyInfo<Decimal> PAllYearFees = RegisterProperty<decimal>(x => x.AllYearFees, "Сумма выплат, всего с начала года");

        public static OiPropertyInfo<Decimal> PAllYearTax = RegisterProperty<decimal>(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");


        /// <summary>
        /// Copies the base state and then every stored field directly. The setters are not called
        /// for these fields.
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
        #endregion Fields and props



        #region Dependences

        /// <summary>
        /// Links each year total to the four inputs its getter adds together. Both lists must stay
        /// in step with the sums in AllYearFees and AllYearTax.
        /// </summary>
        protected static void BuildDependencies()
        {

            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);

            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
        }

        #endregion Dependences



        /// <summary>
        /// Runs once, before the type is first used. Cell rules are set before dependencies are
        /// registered.
        /// </summary>
        static AddRec()
        {
            SetCellRules(GetCellRules());
            BuildDependencies();
        }

        /// <summary>
        /// Возвращает ссылку на корневой рекорд. Значение ссылки можно использовать каждый раз, когда это нужно, не вызывая геттер повторно.
        /// </summary>
        /// <returns></returns>
        public RootRec GetRootRec()
        {
            // With no parent the record is detached and there is no root.
            if (Parent != null)
            {
                // The root is taken as the grandparent. The cast throws if that object is not a
                // RootRec, and it gives null if the parent itself has no parent.
                return (RootRec)(this.Parent.Parent);
            }
            return null;
        }

        /// <summary>
        /// Абстрактный подхват начальной даты из рута.
        /// </summary>
        public DateTime ReportBegDate
        {
            get
            {
                var root = GetRootRec();
                    if (root != null)
                    {
                        return root.ReportBegDate;
                    }
                    else
                    {
                        // A detached record falls back to the current date instead of failing.
                        return DateTime.Today;
                    }
            }
        }


        public Decimal FeesPast
        {
            get { return GetProperty(PFeesPast, ref fFeesPast); }
            set { SetProperty(PFeesPast, ref fFeesPast, value); }
        }

        public Decimal TaxPast
        {
            get { return GetProperty(PTaxPast, ref fTaxPast); }
            set { SetProperty(PTaxPast, ref fTaxPast, value); }
        }


        /// <summary>
        /// Вычисляемое свойство, агрегирует суммы выплат за 1,2,3 месяцы, ПЛЮС за прошлые периоды.
        /// </summary>
        public decimal AllYearFees
        {
            get
            {
                // Example: Fees1=100, Fees2=200, Fees3=300 and FeesPast=50 give 650.
                return Fees1 + Fees2 + Fees3 + FeesPast;
            }
        }


        /// <summary>
        /// Вычисляемое свойство, агрегирует суммы исчислений за 1,2,3 месяцы, ПЛЮС за прошлые периоды.
        /// </summary>
        public decimal AllYearTax
        {
            get
            {
                return Tax1 + Tax2 + Tax3 + TaxPast;
            }
        }


        /// <summary>
        /// Months are numbered 1 to 3 within the period. Any other value, including 0, returns 0
        /// rather than throwing.
        /// </summary>
        public decimal GetFees(int aMonth)
        {
            switch (aMonth)
            {
                case 1: return Fees1;
                case 2: return Fees2;
                case 3: return Fees3;
            }
            return 0;
        }

        /// <summary>
        /// A month outside 1 to 3 matches no case, so the call changes nothing and reports nothing.
        /// </summary>
        public void SetFees(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
                case 1: { Fees1 = aValue; break; }
                case 2: { Fees2 = aValue; break; }
                case 3: { Fees3 = aValue; break; }
            }
        }


        /// <summary>
        /// Same month numbering as GetFees. Out-of-range months return 0.
        /// </summary>
        public decimal GetTax(int aMonth)
        {
            switch (aMonth)
            {
                case 1: return Tax1;
                case 2: return Tax2;
                case 3: return Tax3;
            }
            return 0;
        }

        /// <summary>
        /// Out-of-range months are ignored, as in SetFees.
        /// </summary>
        public void SetTax(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
                case 1: { Tax1 = aValue; break; }
                case 2: { Tax2 = aValue; break; }
                case 3: { Tax3 = aValue; break; }
            }
        }



        /// <summary>
        /// Возвращает статус равенства нуля сумм месяца.
        /// </summary>
        /// <param name="aMonth"></param>
        public bool IsMonthContainsOnlyZeroSums(int aMonth)
        {
            // A month counts as empty only when both its payment sum and its contribution sum are
            // exactly zero.
            switch (aMonth)
            {
                case 1: return Fees1 == 0 && Tax1 == 0;
                case 2: return Fees2 == 0 && Tax2 == 0;
                case 3: return Fees3 == 0 && Tax3 == 0;
            }
            // Months outside 1 to 3 hold no data, so they report as all-zero.
            return true;
        }

        public void RecalcTax(int aYear)
        {
            // Stays 0 when no tariff matches the code and year, and that zero rate is still passed
            // on.
            decimal rate = 0;

            AddTariffInfo addTariffInfo = GetAddTariff(Code, aYear);
            if (addTariffInfo != null)
                rate = addTariffInfo.Rate;

            decimal tax1, tax2, tax3, taxPast;

            // Payment sums go in and contribution sums come out per month and for past periods.
            // How each one is derived is decided by PfrUtils.
            PfrUtils.CalculateMonthCharges(Fees1,
                                           Fees2,
                                           Fees3,
                                           FeesPast,
                                           rate,
                                           out tax1,
                                           out tax2,
                                           out tax3,
                                           out taxPast);

            // The results are written through the setters, so every change goes through
            // SetProperty. All four contribution fields are replaced, even when the rate is 0.
            Tax1 = tax1;
            Tax2 = tax2;
            Tax3 = tax3;
            TaxPast = taxPast;
        }





        #region IFieldsHasheable Members

        /// <summary>
        /// Feeds Code and the six monthly sums to the hasher in a fixed order. Changing the order
        /// or the set of fields changes the resulting hash.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            aHasher.Add(this.Code);
            aHasher.Add(this.Fees1);
            aHasher.Add(this.Fees2);
            aHasher.Add(this.Fees3);
            aHasher.Add(this.Tax1);
            aHasher.Add(this.Tax2);
            aHasher.Add(this.Tax3);
        }
        #endregion IFieldsHasheable Members
    }
}
