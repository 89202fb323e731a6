/*
 * Holds one tariff code's quarterly contribution figures as a bindable child record: payments,
 * assessable base, its civil-contract share and computed contributions for each of three months,
 * plus totals for past periods. The static constructor registers a property descriptor for each
 * value, then builds the cell-export rules and the dependency links; both steps read those
 * descriptors, so registration has to come first. The four year-to-date totals are computed from
 * their parts and linked to them as dependents, so a change to a part also affects the total.
 * Month-indexed accessors let callers work with month 1–3 by number, and RecalcTax rewrites the
 * contribution amounts from the base and a rate looked up by code and year. The hashing method
 * feeds the code and the twelve monthly values, in a fixed order, into a FieldsHasher.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    internal class MainRec : DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord<MainRec>, IFieldsHasheable
    {    
        /// <summary>
        /// Each stored value has a private backing field and a static descriptor. The property
        /// accessors pass both to GetProperty/SetProperty, so reads and writes go through the base
        /// record instead of the field alone.
        /// </summary>
        private string fCode;
        public static OiPropertyInfo<string> PCode;
        private decimal fFees1;
        public static OiPropertyInfo<decimal> PFees1;
        private decimal fFees2;
        public static OiPropertyInfo<decimal> PFees2;
        private decimal fFees3;
        public static OiPropertyInfo<decimal> PFees3;
        private decimal fBase1;
        public static OiPropertyInfo<decimal> PBase1;
        private decimal fBase2;
        public static OiPropertyInfo<decimal> PBase2;
        private decimal fBase3;
        public static OiPropertyInfo<decimal> PBase3;
        private decimal fCivilBase1;
        public static OiPropertyInfo<decimal> PCivilBase1;
        private decimal fCivilBase2;
        public static OiPropertyInfo<decimal> PCivilBase2;
        private decimal fCivilBase3;
        public static OiPropertyInfo<decimal> PCivilBase3;
        private decimal fTax1;
        public static OiPropertyInfo<decimal> PTax1;
        private decimal fTax2;
        public static OiPropertyInfo<decimal> PTax2;
        private decimal fTax3;
        public static OiPropertyInfo<decimal> PTax3;
        private decimal fFeesPast;
        public static OiPropertyInfo<decimal> PFeesPast;
        private decimal fBasePast;
        public static OiPropertyInfo<decimal> PBasePast;
        private decimal fCivilBasePast;
        public static OiPropertyInfo<decimal> PCivilBasePast;
        private decimal fTaxPast;
        public static OiPropertyInfo<decimal> PTaxPast;
        /// <summary>
        /// These four descriptors have no backing fields. Their properties only sum other values,
        /// and they are registered so that dependencies can refer to them.
        /// </summary>
        public static OiPropertyInfo<decimal> PAllYearFees;
        public static OiPropertyInfo<decimal> PAllYearBase;
        public static OiPropertyInfo<decimal> PAllYearCivilBase;
        public static OiPropertyInfo<decimal> PAllYearTax;

        // Регистрация свойств записи
        static MainRec()
        {
            // Each registration pairs a lambda selecting the property with its Russian caption.
            // The descriptors are static, so all MainRec instances share them.
            PCode = RegisterProperty<string>(x => x.Code, "Код тарифа");
            PFees1 = RegisterProperty<decimal>(x => x.Fees1, "Сумма выплат, 1-й месяц");
            PFees2 = RegisterProperty<decimal>(x => x.Fees2, "Сумма выплат, 2-й месяц");
            PFees3 = RegisterProperty<decimal>(x => x.Fees3, "Сумма выплат, 3-й месяц");
            PBase1 = RegisterProperty<decimal>(x => x.Base1, "База для исчисления ОПС, всего, 1-й месяц");
            PBase2 = RegisterProperty<decimal>(x => x.Base2, "База для исчисления ОПС, всего, 2-й месяц");
            PBase3 = RegisterProperty<decimal>(x => x.Base3, "База для исчисления ОПС, всего, 3-й месяц");
            PCivilBase1 = RegisterProperty<decimal>(x => x.CivilBase1, "в т.ч. по гражданско-правовым договорам, 1-й месяц");
            PCivilBase2 = RegisterProperty<decimal>(x => x.CivilBase2, "в т.ч. по гражданско-правовым договорам, 2-й месяц");
            PCivilBase3 = RegisterProperty<decimal>(x => x.CivilBase3, "в т.ч. по гражданско-правовым договорам, 3-й месяц");
            PTax1 = RegisterProperty<decimal>(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
            PTax2 = RegisterProperty<decimal>(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
            PTax3 = RegisterProperty<decimal>(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
            PFeesPast = RegisterProperty<decimal>(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
            PBasePast = RegisterProperty<decimal>(x => x.BasePast, "База для исчисления ОПС, всего за прошлые периоды");
            PCivilBasePast = RegisterProperty<decimal>(x => x.CivilBasePast, "в т.ч. по гражданско-правовым договорам, всего за прошлые периоды");
            PTaxPast = RegisterProperty<decimal>(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
            PAllYearFees = RegisterProperty<decimal>(x => x.AllYearFees, "Сумма выплат, всего с начала года");
            PAllYearBase = RegisterProperty<decimal>(x => x.AllYearBase, "База для исчисления ОПС, всего с начала года");
            PAllYearCivilBase = RegisterProperty<decimal>(x => x.AllYearCivilBase, "в т.ч. по гражданско-правовым договорам, всего с начала года");
            PAllYearTax = RegisterProperty<decimal>(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
            // Must run after every descriptor above is assigned: GetCellRules reads the static
            // fields, and any still unassigned would be null inside the rules.
            SetCellRules(GetCellRules());
            // Runs last for the same reason. It refers to both the component descriptors and the
            // PAllYear* descriptors.
            BuildDependencies();
        }

        // Код тарифа
        public string Code
        {
            // The string getter may return null when no code has been set, because the backing
            // field starts as null.
            get { return GetProperty(PCode, ref fCode); }
            set { SetProperty(PCode, ref fCode, value); }
        }

        // Сумма выплат, 1-й месяц
        public decimal Fees1
        {
            get { return GetProperty(PFees1, ref fFees1); }
            set { SetProperty(PFees1, ref fFees1, value); }
        }

        // Сумма выплат, 2-й месяц
        public decimal Fees2
        {
            get { return GetProperty(PFees2, ref fFees2); }
            set { SetProperty(PFees2, ref fFees2, value); }
        }

        // Сумма выплат, 3-й месяц
        public decimal Fees3
        {
            get { return GetProperty(PFees3, ref fFees3); }
            set { SetProperty(PFees3, ref fFees3, value); }
        }

        // База для исчисления ОПС, всего, 1-й месяц
        public decimal Base1
        {
            get { return GetProperty(PBase1, ref fBase1); }
            set { SetProperty(PBase1, ref fBase1, value); }
        }

        // База для исчисления ОПС, всего, 2-й месяц
        public decimal Base2
        {
            get { return GetProperty(PBase2, ref fBase2); }
            set { SetProperty(PBase2, ref fBase2, value); }
        }

        // База для исчисления ОПС, всего, 3-й месяц
        public decimal Base3
        {
            get { return GetProperty(PBase3, ref fBase3); }
            set { SetProperty(PBase3, ref fBase3, value); }
        }

        // в т.ч. по гражданско-правовым договорам, 1-й месяц
        public decimal CivilBase1
        {
            get { return GetProperty(PCivilBase1, ref fCivilBase1); }
            set { SetProperty(PCivilBase1, ref fCivilBase1, value); }
        }

        // в т.ч. по гражданско-правовым договорам, 2-й месяц
        public decimal CivilBase2
        {
            get { return GetProperty(PCivilBase2, ref fCivilBase2); }
            set { SetProperty(PCivilBase2, ref fCivilBase2, value); }
        }

        // в т.ч. по гражданско-правовым договорам, 3-й месяц
        public decimal CivilBase3
        {
            get { return GetProperty(PCivilBase3, ref fCivilBase3); }
            set { SetProperty(PCivilBase3, ref fCivilBase3, value); }
        }

        // Сумма исчисленных страховых взносов, 1-й месяц
        public decimal Tax1
        {
            get { return GetProperty(PTax1, ref fTax1); }
            set { SetProperty(PTax1, ref fTax1, value); }
        }

        // Сумма исчисленных страховых взносов, 2-й месяц
        public decimal Tax2
        {
            get { return GetProperty(PTax2, ref fTax2); }
            set { SetProperty(PTax2, ref fTax2, value); }
        }

        // Сумма исчисленных страховых взносов, 3-й месяц
        public decimal Tax3
        {
            get { return GetProperty(PTax3, ref fTax3); }
            set { SetProperty(PTax3, ref fTax3, value); }
        }

        // Правила выгрузки свойств записи в ячейки контейнеров
        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Builds 17 rules: the code as a string, plus the twelve monthly and four past-period
            // decimals, all with CellRuleOptions.None. The year-to-date totals have no rule, so
            // they are not written to cells.
            return new List<PropertyToCellRule>
                {
                    Rule_String(PCode, PfrKey.RsvMainCode),
                    Rule_Decimal(PFees1, PfrKey.RsvMainFees1, CellRuleOptions.None),
                    Rule_Decimal(PFees2, PfrKey.RsvMainFees2, CellRuleOptions.None),
                    Rule_Decimal(PFees3, PfrKey.RsvMainFees3, CellRuleOptions.None),
                    Rule_Decimal(PBase1, PfrKey.RsvMainBase1, CellRuleOptions.None),
                    Rule_Decimal(PBase2, PfrKey.RsvMainBase2, CellRuleOptions.None),
                    Rule_Decimal(PBase3, PfrKey.RsvMainBase3, CellRuleOptions.None),
                    Rule_Decimal(PCivilBase1, PfrKey.RsvMainCivilBase1, CellRuleOptions.None),
                    Rule_Decimal(PCivilBase2, PfrKey.RsvMainCivilBase2, CellRuleOptions.None),
                    Rule_Decimal(PCivilBase3, PfrKey.RsvMainCivilBase3, CellRuleOptions.None),
                    Rule_Decimal(PTax1, PfrKey.RsvMainTax1, CellRuleOptions.None),
                    Rule_Decimal(PTax2, PfrKey.RsvMainTax2, CellRuleOptions.None),
                    Rule_Decimal(PTax3, PfrKey.RsvMainTax3, CellRuleOptions.None),
                    Rule_Decimal(PFeesPast, PfrKey.RsvMainFeesPast, CellRuleOptions.None),
                    Rule_Decimal(PBasePast, PfrKey.RsvMainBasePast, CellRuleOptions.None),
                    Rule_Decimal(PCivilBasePast, PfrKey.RsvMainCivilBasePast, CellRuleOptions.None),
                    Rule_Decimal(PTaxPast, PfrKey.RsvMainTaxPast, CellRuleOptions.None),
                };
        }

        // Копирование свойств записи из образца
        public override void AssignFrom(MainRec aSrc)
        {
            // The base part is copied first, then the backing fields are assigned directly. This
            // skips SetProperty, so per-property setter handling does not run during the copy. The
            // year-to-date totals need no copying because they are recomputed from these fields on
            // read.
            base.AssignFrom(aSrc);
            fCode = aSrc.fCode;
            fFees1 = aSrc.fFees1;
            fFees2 = aSrc.fFees2;
            fFees3 = aSrc.fFees3;
            fBase1 = aSrc.fBase1;
            fBase2 = aSrc.fBase2;
            fBase3 = aSrc.fBase3;
            fCivilBase1 = aSrc.fCivilBase1;
            fCivilBase2 = aSrc.fCivilBase2;
            fCivilBase3 = aSrc.fCivilBase3;
            fTax1 = aSrc.fTax1;
            fTax2 = aSrc.fTax2;
            fTax3 = aSrc.fTax3;
            fFeesPast = aSrc.fFeesPast;
            fBasePast = aSrc.fBasePast;
            fCivilBasePast = aSrc.fCivilBasePast;
            fTaxPast = aSrc.fTaxPast;
        }
        
        // Логические зависимости свойств записи
        protected static void BuildDependencies()
        {
            // Изменяемое свойство, оповещаемое об изменении другого свойства (основного)
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
            // Each total depends on exactly four masters: its three monthly values and its
            // past-period value. This matches the sums in the AllYear* getters, so a new component
            // must be added both to the getter and to a registration here.
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase1);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase2);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase3);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBasePast);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase1);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase2);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase3);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBasePast);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
            OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
        }
        
        // Корневая запись
        public RootRec GetRootRec()
        {
            // The root is the grandparent: Parent.Parent. Returns null when Parent is null or the
            // grandparent is null; a grandparent of another type throws InvalidCastException at
            // the cast.
            return Parent != null ? (RootRec)Parent.Parent : null;
        }

        // Период формирования отчета (за который подаем)

        public DateTime ReportBegDate
        {
            get
            {
                RootRec lRec = GetRootRec();
                // A record not attached under a root falls back to today's date instead of
                // failing.
                return lRec != null ? lRec.ReportBegDate : DateTime.Today;
            }
        }


        // [F1_Dec_15_100_PastTotalFees]  Обязательно  Сумма выплат, всего за прошлые периоды
        public decimal FeesPast
        {
            get { return GetProperty(PFeesPast, ref fFeesPast); }
            set { SetProperty(PFeesPast, ref fFeesPast, value); }
        }
        
        // [F1_Dec_16_100_PastTotalBase]  Обязательно  База для исчисления ОПС, всего за прошлые периоды
        public decimal BasePast
        {
            get { return GetProperty(PBasePast, ref fBasePast); }
            set { SetProperty(PBasePast, ref fBasePast, value); }
        }
        
        // [F1_Dec_17_100_PastTotalCivilBase]  Обязательно  в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
        public decimal CivilBasePast
        {
            get { return GetProperty(PCivilBasePast, ref fCivilBasePast); }
            set { SetProperty(PCivilBasePast, ref fCivilBasePast, value); }
        }
        
        // [F1_Dec_18_100_PastTotalTax]  Обязательно  Сумма исчисленных страховых взносов, всего за прошлые периоды
        public decimal TaxPast
        {
            get { return GetProperty(PTaxPast, ref fTaxPast); }
            set { SetProperty(PTaxPast, ref fTaxPast, value); }
        }


        // Сумма выплат, всего с начала года
        public decimal AllYearFees
        {
            // Example: Fees1 = 100, Fees2 = 200, Fees3 = 0, FeesPast = 50 gives 350. Reading the
            // total goes through each component's getter.
            get { return Fees1 + Fees2 + Fees3 + FeesPast;; }
        }
        
        // База для исчисления ОПС, всего с начала года
        public decimal AllYearBase
        {
            // Same four-part sum as the payments total, built over the base values.
            get { return Base1 + Base2 + Base3 + BasePast;; }
        }
        
        // в т.ч. по гражданско-правовым договорам, всего с начала года
        public decimal AllYearCivilBase
        {
            // Sums the civil-contract share of the base over the three months and past periods.
            get { return CivilBase1 + CivilBase2 + CivilBase3 + CivilBasePast;; }
        }
        
        // Сумма исчисленных страховых взносов, всего с начала года
        public decimal AllYearTax
        {
            // Sums the computed contributions, so after RecalcTax it reflects the recalculated
            // amounts.
            get { return Tax1 + Tax2 + Tax3 + TaxPast;; }
        }
        
        // Значение свойства из текущего месяца 

        // Сумма выплат, по месяцам
        public decimal GetFees(int aMonth)
        {
            // aMonth is 1, 2 or 3. Any other value, such as 0 or 4, yields 0 instead of an error,
            // so callers cannot tell an out-of-range month from a zero amount.
            switch (aMonth) 
            {
                case 1:
                    return Fees1;
                case 2:
                    return Fees2;
                case 3:
                    return Fees3;
                default:
                    return 0;
            }
        }
        // Сумма выплат, по месяцам
        public void SetFees(int aMonth, decimal aValue)
        {
            // Writes go through the public setters, so SetProperty handling applies. An aMonth
            // outside 1–3 is silently ignored.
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
                default:
                    break;
            }
        }
        
        // База для исчисления ОПС, всего, по месяцам
        public decimal GetBase(int aMonth)
        {
            // Same 1–3 mapping as GetFees; other months read as 0.
            switch (aMonth) 
            {
                case 1:
                    return Base1;
                case 2:
                    return Base2;
                case 3:
                    return Base3;
                default:
                    return 0;
            }
        }
        // База для исчисления ОПС, всего, по месяцам
        public void SetBase(int aMonth, decimal aValue)
        {
            // Same mapping as SetFees; months outside 1–3 leave every value unchanged.
            switch (aMonth) 
            {
                case 1:
                    Base1 = aValue;
                    break;
                case 2:
                    Base2 = aValue;
                    break;
                case 3:
                    Base3 = aValue;
                    break;
                default:
                    break;
            }
        }
        
        // в т.ч. по гражданско-правовым договорам, по месяцам
        public decimal GetCivilBase(int aMonth)
        {
            // Same 1–3 mapping; other months read as 0.
            switch (aMonth) 
            {
                case 1:
                    return CivilBase1;
                case 2:
                    return CivilBase2;
                case 3:
                    return CivilBase3;
                default:
                    return 0;
            }
        }
        // в т.ч. по гражданско-правовым договорам, по месяцам
        public void SetCivilBase(int aMonth, decimal aValue)
        {
            // Months outside 1–3 are ignored without changing any value.
            switch (aMonth) 
            {
                case 1:
                    CivilBase1 = aValue;
                    break;
                case 2:
                    CivilBase2 = aValue;
                    break;
                case 3:
                    CivilBase3 = aValue;
                    break;
                default:
                    break;
            }
        }
        
        // Сумма исчисленных страховых взносов, по месяцам
        public decimal GetTax(int aMonth)
        {
            // Same 1–3 mapping; other months read as 0.
            switch (aMonth) 
            {
                case 1:
                    return Tax1;
                case 2:
                    return Tax2;
                case 3:
                    return Tax3;
                default:
                    return 0;
            }
        }
        // Сумма исчисленных страховых взносов, по месяцам
        public void SetTax(int aMonth, decimal aValue)
        {
            // Months outside 1–3 are ignored. RecalcTax uses the properties directly instead of
            // this method.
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
                default:
                    break;
            }
        }
        
        // Содержит только нули в суммах за месяц?
        public bool IsMonthContainsOnlyZeroSums(int aMonth)
        {
            // True only when all four monthly values (payments, base, civil base, contributions)
            // are exactly zero for that month. Example: Fees2 = 0, Base2 = 0, CivilBase2 = 0, Tax2
            // = 5 gives false for month 2. Any month outside 1–3, such as 4, gives true.
            switch (aMonth)
            {
                case 1:
                    return Fees1 == 0 && Base1 == 0 && CivilBase1 == 0 && Tax1 == 0;
                case 2:
                    return Fees2 == 0 && Base2 == 0 && CivilBase2 == 0 && Tax2 == 0;
                case 3:
                    return Fees3 == 0 && Base3 == 0 && CivilBase3 == 0 && Tax3 == 0;
                default:
                    return true;
            }
        }
        
        // Пересчитать суммы взносов
        public void RecalcTax(int aYear)
        {
            // The coefficient stays 0 when no tariff is found for this code and year. The
            // calculation below still runs and overwrites all four contribution values.
            decimal lCoef = 0;
            // The lookup is keyed by the record's Code and the aYear argument, so changing Code
            // calls for another RecalcTax to bring the contributions in line.
            PfrRatesDicts.MainTariffInfo lInfo = PfrRatesDicts.GetMainTariff(Code, aYear);
            // The rate is the sum of the two parts. Example: EnsurPart 0.10 and CumulPart 0.12
            // give a coefficient of 0.22.
            if (lInfo != null)
                lCoef = lInfo.EnsurPart + lInfo.CumulPart;

            decimal lTax1, lTax2, lTax3, lTaxPast;
            // Contributions are computed only from the three monthly bases and the past-period
            // base. Payments and the civil-contract base do not feed this calculation.
            PfrUtils.CalculateMonthCharges(Base1, Base2, Base3, BasePast, lCoef, out lTax1, out lTax2, out lTax3, out lTaxPast);
            // The results are assigned through the setters, one after another, so each dependent
            // AllYearTax notification fires per assignment rather than once.
            Tax1 = lTax1;
            Tax2 = lTax2;
            Tax3 = lTax3;
            TaxPast = lTaxPast;
        }

        /// <summary>
        /// An explicit interface implementation, reachable only through an IFieldsHasheable
        /// reference. It adds the code and the twelve monthly values; past-period values and
        /// year-to-date totals are not part of the hash. Reordering or adding calls changes the
        /// resulting hash.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // должны быть в том же порядке, как перечислены в описании формы

            aHasher.Add(this.Code);       // Код тарифа

            // Данные по выплатам за месяц
            aHasher.Add(this.Fees1);      // Сумма выплат, месяц1
            aHasher.Add(this.Fees2);      // Сумма выплат, месяц2
            aHasher.Add(this.Fees3);      // Сумма выплат, месяц3
            aHasher.Add(this.Base1);      // База для исчисления ОПС, всего, месяц1
            aHasher.Add(this.Base2);      // База для исчисления ОПС, всего, месяц2
            aHasher.Add(this.Base3);      // База для исчисления ОПС, всего, месяц3
            aHasher.Add(this.CivilBase1); // База для исчисления ОПС, всего, в т.ч. по гражд-правовым, месяц1
            aHasher.Add(this.CivilBase2); // База для исчисления ОПС, всего, в т.ч. по гражд-правовым, месяц2
            aHasher.Add(this.CivilBase3); // База для исчисления ОПС, всего, в т.ч. по гражд-правовым, месяц3
            aHasher.Add(this.Tax1);       // Сумма исчисленных ВС, месяц1
            aHasher.Add(this.Tax2);       // Сумма исчисленных ВС, месяц2
            aHasher.Add(this.Tax3);       // Сумма исчисленных ВС, месяц3
        }

    }
}
