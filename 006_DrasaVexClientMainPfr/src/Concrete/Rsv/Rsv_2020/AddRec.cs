namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
    using DrasaVex.CoreLib.Crypto;
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.Client.Main.Pfr.Dicts;
    using DrasaVex.Client.Main.Pfr.Utils;
    using System;
    using System.Collections.Generic;
    using DrasaVex.Domain.Enums;

    /// <summary>
    ///     Запись формы "РС-В"/"РС-В2"/"РС-В3" об уплате страховых взносов в сумме по дополнительному тарифу.
    /// </summary>
    internal class AddRec: SDChildRecord<AddRec>, IFieldsHasheable
    {
        #region Properties

        #region Property PCode Код тарифа
        private string fCode;

        /// <summary>
        /// Описание свойства 'Код тарифа'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<string> PCode = RegisterProperty<string>(x => x.Code, "Код тарифа");

        /// <summary>
        /// Код тарифа
        /// </summary>
        public string Code
        {
            get { return GetProperty(PCode, ref fCode); }
            set { SetProperty(PCode, ref fCode, value); }
        }
        #endregion Property PCode

        #region Property PFees1 Сумма выплат, 1-й месяц
        private decimal fFees1;

        /// <summary>
        /// Описание свойства 'Сумма выплат, 1-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees1 = RegisterProperty<decimal>(x => x.Fees1, "Сумма выплат, 1-й месяц");

        /// <summary>
        /// Сумма выплат, 1-й месяц
        /// </summary>
        public decimal Fees1
        {
            get { return GetProperty(PFees1, ref fFees1); }
            set { SetProperty(PFees1, ref fFees1, value); }
        }
        #endregion Property PFees1

        #region Property PFees2 Сумма выплат, 2-й месяц
        private decimal fFees2;

        /// <summary>
        /// Описание свойства 'Сумма выплат, 2-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees2 = RegisterProperty<decimal>(x => x.Fees2, "Сумма выплат, 2-й месяц");

        /// <summary>
        /// Сумма выплат, 2-й месяц
        /// </summary>
        public decimal Fees2
        {
            get { return GetProperty(PFees2, ref fFees2); }
            set { SetProperty(PFees2, ref fFees2, value); }
        }
        #endregion Property PFees2

        #region Property PFees3 Сумма выплат, 3-й месяц
        private decimal fFees3;

        /// <summary>
        /// Описание свойства 'Сумма выплат, 3-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFees3 = RegisterProperty<decimal>(x => x.Fees3, "Сумма выплат, 3-й месяц");

        /// <summary>
        /// Сумма выплат, 3-й месяц
        /// </summary>
        public decimal Fees3
        {
            get { return GetProperty(PFees3, ref fFees3); }
            set { SetProperty(PFees3, ref fFees3, value); }
        }
        #endregion Property PFees3

        #region Property PTax1 Сумма исчисленных страховых взносов, 1-й месяц
        private decimal fTax1;

        /// <summary>
        /// Описание свойства 'Сумма исчисленных страховых взносов, 1-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax1 = RegisterProperty<decimal>(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");

        /// <summary>
        /// Сумма исчисленных страховых взносов, 1-й месяц
        /// </summary>
        public decimal Tax1
        {
            get { return GetProperty(PTax1, ref fTax1); }
            set { SetProperty(PTax1, ref fTax1, value); }
        }
        #endregion Property PTax1

        #region Property PTax2 Сумма исчисленных страховых взносов, 2-й месяц
        private decimal fTax2;

        /// <summary>
        /// Описание свойства 'Сумма исчисленных страховых взносов, 2-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax2 = RegisterProperty<decimal>(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");

        /// <summary>
        /// Сумма исчисленных страховых взносов, 2-й месяц
        /// </summary>
        public decimal Tax2
        {
            get { return GetProperty(PTax2, ref fTax2); }
            set { SetProperty(PTax2, ref fTax2, value); }
        }
        #endregion Property PTax2

        #region Property PTax3 Сумма исчисленных страховых взносов, 3-й месяц
        private decimal fTax3;

        /// <summary>
        /// Описание свойства 'Сумма исчисленных страховых взносов, 3-й месяц'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTax3 = RegisterProperty<decimal>(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");

        /// <summary>
        /// Сумма исчисленных страховых взносов, 3-й месяц
        /// </summary>
        public decimal Tax3
        {
            get { return GetProperty(PTax3, ref fTax3); }
            set { SetProperty(PTax3, ref fTax3, value); }
        }
        #endregion Property PTax3

        #region Property PFeesPast Сумма выплат, всего за прошлые периоды
        private decimal fFeesPast;

        /// <summary>
        /// Описание свойства 'Сумма выплат, всего за прошлые периоды'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PFeesPast = RegisterProperty<decimal>(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");

        /// <summary>
        /// Сумма выплат, всего за прошлые периоды
        /// </summary>
        public decimal FeesPast
        {
            get { return GetProperty(PFeesPast, ref fFeesPast); }
            set { SetProperty(PFeesPast, ref fFeesPast, value); }
        }
        #endregion Property PFeesPast

        #region Property PTaxPast Сумма исчисленных страховых взносов, всего за прошлые периоды
        private decimal fTaxPast;

        /// <summary>
        /// Описание свойства 'Сумма исчисленных страховых взносов, всего за прошлые периоды'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PTaxPast = RegisterProperty<decimal>(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");

        /// <summary>
        /// Сумма исчисленных страховых взносов, всего за прошлые периоды
        /// </summary>
        public decimal TaxPast
        {
            get { return GetProperty(PTaxPast, ref fTaxPast); }
            set { SetProperty(PTaxPast, ref fTaxPast, value); }
        }
        #endregion Property PTaxPast

        #region Property PAllYearFees Сумма выплат, всего с начала года
        /// <summary>
        /// Описание свойства 'Сумма выплат, всего с начала года'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PAllYearFees = RegisterProperty<decimal>(x => x.AllYearFees, "Сумма выплат, всего с начала года");
        #endregion Property PAllYearFees

        #region Property PAllYearTax Сумма исчисленных страховых взносов, всего с начала года
        /// <summary>
        /// Описание свойства 'Сумма исчисленных страховых взносов, всего с начала года'
        /// </summary>
        public static OiBindableRecord<AddRec>.OiPropertyInfo<decimal> PAllYearTax = RegisterProperty<decimal>(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
        #endregion Property PAllYearTax

        #endregion Properties

        #region Ячейки
        /// <summary>
        /// Формирование отображений ячеек отчета в полях записи формы.
        /// </summary>
        /// <returns>Список отображений ячеек отчета в полях записи формы.</returns>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Only stored fields are mapped to report cells. AllYearFees and AllYearTax have no
            // rule, so they are never read from or written to a cell.
            return new List<PropertyToCellRule>()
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

        /// <summary>
        /// Инициализация правил ячеек.
        /// </summary>
        static AddRec()
        {
            // Cell rules and dependencies are registered once per type, in the static constructor,
            // before any instance is used.
            SetCellRules(GetCellRules());
            BuildDependencies();
        }
        #endregion Ячейки

        #region AssignFrom
        /// <summary>
        /// Присвоить значения полей записи формы.
        /// </summary>
        /// <param name="aSrc">Источник, из которого копируются значения записи формы.</param>
        public override void AssignFrom(AddRec aSrc)
        {
            base.AssignFrom(aSrc);

            // Backing fields are copied directly rather than through the property setters. The
            // calculated totals are not copied, because they are derived from these fields.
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
        #endregion AssignFrom

        #region Зависимости
        /// <summary>
        /// Регистрация зависимостей.
        /// </summary>
        protected static void BuildDependencies()
        {
            // The year-to-date totals are computed and have no backing field. These registrations
            // link each total to the four fields it sums, so that a change to any one of them also
            // reaches the dependent total. A new term added to AllYearFees or AllYearTax needs its
            // own line here.
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
            RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
            RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
        }
        #endregion Зависимости

        #region Calculated properties
        #region GetRootRec
        /// <summary>
        /// Получить корневую запись формы.
        /// </summary>
        /// <returns>Корневая запись формы.</returns>
        public RootRec GetRootRec()
        {
            // This record's Parent is expected to be a container whose own Parent is the RootRec.
            // The cast throws if that grandparent is of another type. If Parent is set but
            // Parent.Parent is null, the result is null.
            return Parent == null ? null : (RootRec)(Parent.Parent);
        }
        #endregion GetRootRec

        #region ReportBegDate Начало отчетного периода
        /// <summary>
        /// Начало отчетного периода.
        /// </summary>
        public DateTime ReportBegDate
        {
            get
            {
                RootRec root = GetRootRec();
                // With no root attached, today's date stands in as the start of the reporting
                // period.
                return root == null ? DateTime.Today : root.ReportBegDate;
            }
        }
        #endregion ReportBegDate Начало отчетного периода

        #region GetFees
        /// <summary>
        /// Возвращает сумму выплаты за указанный месяц отчетного периода.
        /// </summary>
        /// <param name="aMonth">Номер месяца отчетного периода - 1,2,3.</param>
        /// <returns>Сумма выплаты.</returns>
        public decimal GetFees(int aMonth)
        {
            switch (aMonth)
            {
                case 1: return Fees1;
                case 2: return Fees2;
                case 3: return Fees3;
                // Any month outside 1..3 yields 0, not an exception. Callers looping over a period
                // get zero for invalid months.
                default: return 0;
            }
        }
        #endregion GetFees

        #region SetFees
        /// <summary>
        /// Устанавливает сумму выплаты на указанный месяц отчетного периода.
        /// </summary>
        /// <param name="aMonth">Номер месяца отчетного периода - 1,2,3.</param>
        public void SetFees(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
                case 1: Fees1 = aValue; break;
                case 2: Fees2 = aValue; break;
                case 3: Fees3 = aValue; break;
                // A month outside 1..3 is ignored silently and nothing is stored.
                default: break;
            }
        }
        #endregion SetFees

        #region GetTax
        /// <summary>
        /// Возвращает сумму начислений с участия в выплате для указанного месяца отчетного периода.
        /// </summary>
        /// <param name="aMonth">Номер месяца отчетного периода - 1,2,3.</param>
        /// <returns>Сумма начислений.</returns>
        public decimal GetTax(int aMonth)
        {
            switch (aMonth)
            {
                case 1: return Tax1;
                case 2: return Tax2;
                case 3: return Tax3;
                // As in GetFees, a month outside 1..3 yields 0.
                default: return 0;
            }
        }
        #endregion GetTax

        #region SetTax
        /// <summary>
        /// Устанавливает сумму начислений с участия в выплате для указанного месяца отчетного периода.
        /// </summary>
        /// <param name="aMonth">Номер месяца отчетного периода - 1,2,3.</param>
        public void SetTax(int aMonth, decimal aValue)
        {
            switch (aMonth)
            {
                case 1: Tax1 = aValue; break; 
                case 2: Tax2 = aValue; break;
                case 3: Tax3 = aValue; break;
                // A month outside 1..3 is ignored silently.
                default: break;
            }
        }
        #endregion SetTax

        #region AllYearFees
        /// <summary>
        /// Сумма выплат всего с начала года.
        /// </summary>
        public decimal AllYearFees { get { return Fees1 + Fees2 + Fees3 + FeesPast; } }
        #endregion AllYearFees

        #region AllYearTax
        /// <summary>
        /// Сумма начислений, всего с участия в выплате с начала года.
        /// </summary>
        public decimal AllYearTax { get { return Tax1 + Tax2 + Tax3 + TaxPast; } }
        #endregion AllYearTax

        #region IsMonthContainsOnlyZeroSums
        /// <summary>
        /// Проверяет, содержит ли указанный месяц только нулевые значения в полях
        /// "Сумма выплаты" и "Сумма начислений".
        /// </summary>
        /// <param name="aMonth">Номер месяца отчетного периода - 1,2,3.</param>
        /// <returns>Правда, если в указанном месяце и выплата, и начисления равны нулю, а также для месяца вне отчетного периода.</returns>
        public bool IsMonthContainsOnlyZeroSums(int aMonth)
        {
            switch (aMonth)
            {
                case 1: return (Fees1 == 0)&&(Tax1 == 0);
                case 2: return (Fees2 == 0)&&(Tax2 == 0);
                case 3: return (Fees3 == 0)&&(Tax3 == 0);
                // Months outside 1..3 count as all-zero, so callers that skip empty months also
                // skip invalid ones.
                default: return true;
            }
        }
        #endregion IsMonthContainsOnlyZeroSums
        #endregion Calculated properties

        #region RecalcTax
        /// <summary>
        /// Пересчитать начисления по допольнительному тарифу.
        /// </summary>
        /// <param name="aYear">Год, за который идет отчет.</param>
        public void RecalcTax(int aYear)
        {
            // Ставка тарифа
            decimal rate = 0;

            // Получем ставку тарифа
            PfrRatesDicts.AddTariffInfo tariff = PfrRatesDicts.GetAddTariff(Code, aYear);
            // If no tariff is found for this code and year, the rate stays 0. The recalculation
            // then still runs and overwrites all four contribution fields with whatever
            // CalculateMonthCharges yields for a zero rate, instead of keeping the old values.
            if (tariff != null)
            {
                rate = tariff.Rate;
            }

            // These locals shadow the Tax1..Tax3 and TaxPast properties inside this method. The
            // properties are reached only through "this." further down. Renaming a local, or
            // dropping "this." below, would silently assign the local to itself, and the
            // properties would not be updated.
            decimal Tax1;
            decimal Tax2;
            decimal Tax3;
            decimal TaxPast;

            // All four contribution values, including the past-period one, are derived from the
            // matching payment sums and the single rate for the year. Any contribution entered by
            // hand is replaced.
            PfrUtils.CalculateMonthCharges
            (
                Fees1,
                Fees2,
                Fees3,
                FeesPast,
                rate,
                out Tax1,
                out Tax2,
                out Tax3,
                out TaxPast
            );

            // Обновили начисления по дополнительному тарифу
            this.Tax1 = Tax1;
            // Each assignment goes through SetProperty. Because of the dependencies registered in
            // BuildDependencies, every one of these writes is a change to a master of AllYearTax.
            this.Tax2 = Tax2;
            this.Tax3 = Tax3;
            this.TaxPast = TaxPast;
        }
        #endregion RecalcTax

        #region IFieldsHashable
        /// <summary>
        /// Добавить поля записи в хэш.
        /// </summary>
        /// <param name="aHasher">Объект для вычисления хэшей.</param>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // The hash covers the code and the three monthly payment and contribution sums only.
            // FeesPast and TaxPast are left out, so changing only the past-period totals does not
            // change the hash. Adding a field, removing one or reordering these calls changes the
            // hash of every existing record.
            aHasher.Add(Code);
            aHasher.Add(Fees1);
            aHasher.Add(Fees2);
            aHasher.Add(Fees3);
            aHasher.Add(Tax1);
            aHasher.Add(Tax2);
            aHasher.Add(Tax3);
        }
        #endregion IFieldsHasheable
    }
}
