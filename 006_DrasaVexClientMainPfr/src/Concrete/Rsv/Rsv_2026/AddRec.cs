/*
 * Holds one added-tariff row of a quarterly report. The row has a tariff code, payment and
 * contribution amounts for each of three months, a per-month "disabled" flag, and totals for past
 * periods. The static constructor binds the stored properties to report cells and registers which
 * inputs feed the two derived year-to-date totals. Effective values, the totals, and RecalcTax all
 * treat a disabled month as zero. The record sits two levels below a RootRec, from which it takes
 * the report start date.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
{
  /// <summary>
  /// Запись добавленных тарифов
  /// </summary>
  internal class AddRec : SDChildRecord<AddRec>, IFieldsHasheable
  {
    static AddRec()
    {
      // Cell rules are installed before dependencies are built. Both run in the static
      // constructor, after every static field initializer has run. That is why GetCellRules and
      // BuildDependencies can use PFeesPast, PTaxPast and the total descriptors even though they
      // are declared further down.
      SetCellRules(GetCellRules());
      BuildDependencies();
    }

    //============ Поля и свойства записи

    private string fCode;
    /// <summary>
    /// Each stored value follows the same pattern: a private backing field, a static OiPropertyInfo
    /// registered with a display caption, and accessors that go through GetProperty and SetProperty
    /// with that descriptor.
    /// </summary>
    public static OiPropertyInfo<string> PCode = RegisterProperty(x => x.Code, "Код тарифа");
    public string Code { get { return GetProperty(PCode, ref fCode); } set { SetProperty(PCode, ref fCode, value); } }
    private decimal fFees1;
    public static OiPropertyInfo<decimal> PFees1 = RegisterProperty(x => x.Fees1, "Сумма выплат, 1-й месяц");
    public decimal Fees1 { get { return GetProperty(PFees1, ref fFees1); } set { SetProperty(PFees1, ref fFees1, value); } }
    private decimal fFees2;
    public static OiPropertyInfo<decimal> PFees2 = RegisterProperty(x => x.Fees2, "Сумма выплат, 2-й месяц");
    public decimal Fees2 { get { return GetProperty(PFees2, ref fFees2); } set { SetProperty(PFees2, ref fFees2, value); } }
    private decimal fFees3;
    public static OiPropertyInfo<decimal> PFees3 = RegisterProperty(x => x.Fees3, "Сумма выплат, 3-й месяц");
    public decimal Fees3 { get { return GetProperty(PFees3, ref fFees3); } set { SetProperty(PFees3, ref fFees3, value); } }
    private decimal fTax1;
    public static OiPropertyInfo<decimal> PTax1 = RegisterProperty(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
    public decimal Tax1 { get { return GetProperty(PTax1, ref fTax1); } set { SetProperty(PTax1, ref fTax1, value); } }
    private decimal fTax2;
    public static OiPropertyInfo<decimal> PTax2 = RegisterProperty(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
    public decimal Tax2 { get { return GetProperty(PTax2, ref fTax2); } set { SetProperty(PTax2, ref fTax2, value); } }
    private decimal fTax3;
    public static OiPropertyInfo<decimal> PTax3 = RegisterProperty(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
    public decimal Tax3 { get { return GetProperty(PTax3, ref fTax3); } set { SetProperty(PTax3, ref fTax3, value); } }
    /// <summary>
    /// When a month's disabled flag is true, that month's fees and tax count as zero in the Ef
    /// properties, in the year-to-date totals and in RecalcTax, although the raw amounts stay
    /// stored until NormalizeBeforeWriting.
    /// </summary>
    private bool fIsDisabled1;
    public static OiPropertyInfo<bool> PIsDisabled1 = RegisterProperty(x => x.IsDisabled1, "Строка отсутствует в отчете, 1-й месяц");
    public bool IsDisabled1 { get { return GetProperty(PIsDisabled1, ref fIsDisabled1); } set { SetProperty(PIsDisabled1, ref fIsDisabled1, value); } }
    private bool fIsDisabled2;
    public static OiPropertyInfo<bool> PIsDisabled2 = RegisterProperty(x => x.IsDisabled2, "Строка отсутствует в отчете, 2-й месяц");
    public bool IsDisabled2 { get { return GetProperty(PIsDisabled2, ref fIsDisabled2); } set { SetProperty(PIsDisabled2, ref fIsDisabled2, value); } }
    private bool fIsDisabled3;
    public static OiPropertyInfo<bool> PIsDisabled3 = RegisterProperty(x => x.IsDisabled3, "Строка отсутствует в отчете, 3-й месяц");
    public bool IsDisabled3 { get { return GetProperty(PIsDisabled3, ref fIsDisabled3); } set { SetProperty(PIsDisabled3, ref fIsDisabled3, value); } }

    #region Функции и свойства, производные от полей

    /// <summary>
    /// Pairs each stored property with its PfrKey cell, using the string, decimal or bool rule that
    /// matches the property type. AllYearFees and AllYearTax have no rule, so they are only
    /// computed and never read from or written to a cell.
    /// </summary>
    protected static System.Collections.Generic.List<PropertyToCellRule> GetCellRules()
    {
      return new System.Collections.Generic.List<PropertyToCellRule>()
          {
              Rule_String ( PCode, PfrKey.RsvAddCode),
              Rule_Decimal( PFees1, PfrKey.RsvAddFees1, CellRuleOptions.None ),
              Rule_Decimal( PFees2, PfrKey.RsvAddFees2, CellRuleOptions.None ),
              Rule_Decimal( PFees3, PfrKey.RsvAddFees3, CellRuleOptions.None ),
              Rule_Decimal( PTax1, PfrKey.RsvAddTax1, CellRuleOptions.None ),
              Rule_Decimal( PTax2, PfrKey.RsvAddTax2, CellRuleOptions.None ),
              Rule_Decimal( PTax3, PfrKey.RsvAddTax3, CellRuleOptions.None ),
              Rule_Bool( PIsDisabled1, PfrKey.RsvAddIsDisabled1 , CellRuleOptions.None ),
              Rule_Bool( PIsDisabled2, PfrKey.RsvAddIsDisabled2 , CellRuleOptions.None ),
              Rule_Bool( PIsDisabled3, PfrKey.RsvAddIsDisabled3 , CellRuleOptions.None ),
              Rule_Decimal( PFeesPast, PfrKey.RsvAddFeesPast, CellRuleOptions.None ),
              Rule_Decimal( PTaxPast, PfrKey.RsvAddTaxPast, CellRuleOptions.None ),
          };
    }
    #endregion

    /// <summary>
    /// Создание копии записи
    /// </summary>
    /// <param name="aSrc"></param>
    public override void AssignFrom(AddRec aSrc)
    {
      // The base state is copied first, then every backing field, including the past-period
      // amounts, is assigned directly rather than through the property setters.
      base.AssignFrom(aSrc);
      fCode = aSrc.fCode;
      fFees1 = aSrc.fFees1;
      fFees2 = aSrc.fFees2;
      fFees3 = aSrc.fFees3;
      fTax1 = aSrc.fTax1;
      fTax2 = aSrc.fTax2;
      fTax3 = aSrc.fTax3;
      fIsDisabled1 = aSrc.fIsDisabled1;
      fIsDisabled2 = aSrc.fIsDisabled2;
      fIsDisabled3 = aSrc.fIsDisabled3;
      fFeesPast = aSrc.fFeesPast;
      fTaxPast = aSrc.fTaxPast;
    }

    /// <summary>
    /// Регистрация зависимостей
    /// </summary>
    protected static void BuildDependencies()
    {
      // The masters listed for PAllYearFees are exactly the inputs read by the AllYearFees getter:
      // three monthly fees, FeesPast and the three disabled flags. If the getter gains or loses an
      // input, this list must be kept in step.
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled1);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled2);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PIsDisabled3);

      // Registers the same set of inputs for PAllYearTax: the three monthly taxes, TaxPast and the
      // three flags, matching the AllYearTax getter.
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled1);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled2);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PIsDisabled3);
    }

    /// <summary>
    /// Возвращает корневую запись
    /// </summary>
    /// <returns></returns>
    public RootRec GetRootRec()
    {
      // Returns the grandparent, cast through object to RootRec. It gives null when the record has
      // no parent or when the grandparent is null, and throws an invalid cast if the grandparent
      // is some other type.
      return Parent != null ? (RootRec)(object)Parent.Parent : null;
    }

    /// <summary>
    /// Возвращает дату начала периода расчета
    /// </summary>
    public DateTime ReportBegDate
    {
      get
      {
        var root = GetRootRec();
        // A record not yet attached under a root falls back to today's date.
        return root != null ? root.ReportBegDate : DateTime.Today;
      }
    }

    /// <summary>
    /// The past-period amount has no disabled flag, so it always enters AllYearFees in full.
    /// </summary>
    private decimal fFeesPast;
    /// <summary>
    /// Сумма строки прошлых периодов
    /// </summary>
    public static OiPropertyInfo<decimal> PFeesPast = RegisterProperty(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
    public decimal FeesPast { get { return GetProperty(PFeesPast, ref fFeesPast); } set { SetProperty(PFeesPast, ref fFeesPast, value); } }

    private decimal fTaxPast;
    /// <summary>
    /// Сумма страховых взносов прошлых периодов
    /// </summary>
    public static OiPropertyInfo<decimal> PTaxPast = RegisterProperty(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
    public decimal TaxPast { get { return GetProperty(PTaxPast, ref fTaxPast); } set { SetProperty(PTaxPast, ref fTaxPast, value); } }

    /// <summary>
    /// Сумма строки за все месяца и прошлые периоды, без учета ошибочных
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearFees = RegisterProperty(x => x.AllYearFees, "Сумма выплат, всего с начала года");
    /// <summary>
    /// Example: Fees1 = 100, Fees2 = 200 with IsDisabled2 set, Fees3 = 50, FeesPast = 10 gives 100
    /// + 0 + 50 + 10 = 160.
    /// </summary>
    public decimal AllYearFees { get { return EfFees1 + EfFees2 + EfFees3 + FeesPast; } }

    /// <summary>
    /// Сумма страховых взносов за все месяца и прошлые периоды, без учета ошибочных
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearTax = RegisterProperty(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
    /// <summary>
    /// Built the same way as AllYearFees. With Tax1 = 30, Tax2 = 60 disabled, Tax3 = 15 and TaxPast
    /// = 3, the result is 48.
    /// </summary>
    public decimal AllYearTax { get { return EfTax1 + EfTax2 + EfTax3 + TaxPast; } }

    /// <summary>
    /// Взять сумму строки по номеру месяца
    /// </summary>
    /// <param name="aMonth"></param>
    /// <returns></returns>
    public decimal GetFees(int aMonth)
    {
      // Only months 1 to 3 map to a field. Any other number reads as 0 without raising an error.
      switch (aMonth)
      {
        case 1: return Fees1;
        case 2: return Fees2;
        case 3: return Fees3;
        default: return 0;
      }
    }

    /// <summary>
    ///  Установить сумму строки по номеру месяца
    /// </summary>
    /// <param name="aMonth"></param>
    /// <param name="aValue"></param>
    public void SetFees(int aMonth, decimal aValue)
    {
      // A month outside 1 to 3 is silently ignored, and no field changes.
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

    /// <summary>
    /// Взять сумму страховых взносов по номеру месяца
    /// </summary>
    /// <param name="aMonth"></param>
    /// <returns></returns>
    public decimal GetTax(int aMonth)
    {
      // Any month number other than 1, 2 or 3 returns 0.
      switch (aMonth)
      {
        case 1: return Tax1;
        case 2: return Tax2;
        case 3: return Tax3;
        default: return 0;
      }
    }

    /// <summary>
    /// Установить сумму страховых взносов по номеру месяца
    /// </summary>
    /// <param name="aMonth"></param>
    /// <param name="aValue"></param>
    public void SetTax(int aMonth, decimal aValue)
    {
      // An out-of-range month leaves every tax field unchanged.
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

    /// <summary>
    /// Взять признак отключения строки 
    /// </summary>
    /// <param name="aMonth"></param>
    /// <returns></returns>
    public bool GetIsDisabled(int aMonth)
    {
      // Months outside 1 to 3 report false, meaning they read as enabled.
      switch (aMonth)
      {
        case 1: return IsDisabled1;
        case 2: return IsDisabled2;
        case 3: return IsDisabled3;
        default: return false;
      }
    }

    /// <summary>
    ///  Установить признак отключения строки 
    /// </summary>
    /// <param name="aMonth"></param>
    /// <param name="aValue"></param>
    public void SetIsDisabled(int aMonth, bool aValue)
    {
      // Writes go through the property setters. A month outside 1 to 3 is ignored.
      switch (aMonth)
      {
        case 1:
          IsDisabled1 = aValue;
          break;
        case 2:
          IsDisabled2 = aValue;
          break;
        case 3:
          IsDisabled3 = aValue;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Получить фактическую сумму строки
    /// </summary>
    public decimal EfFees1
    {
      // A disabled month yields 0 whatever Fees1 holds. EfFees2, EfFees3 and the EfTax properties
      // apply the same rule to their own month.
      get { return IsDisabled1 == false ? Fees1 : 0; }
    }

    /// <summary>
    /// Получить фактическую сумму строки
    /// </summary>
    public decimal EfFees2
    {
      get { return IsDisabled2 == false ? Fees2 : 0; }
    }

    /// <summary>
    /// Получить фактическую сумму строки
    /// </summary>
    public decimal EfFees3
    {
      get { return IsDisabled3 == false ? Fees3 : 0; }
    }

    /// <summary>
    /// Получить фактическую сумму страховых взносов
    /// </summary>
    public decimal EfTax1
    {
      get { return IsDisabled1 == false ? Tax1 : 0; }
    }

    /// <summary>
    /// Получить фактическую сумму страховых взносов
    /// </summary>
    public decimal EfTax2
    {
      get { return IsDisabled2 == false ? Tax2 : 0; }
    }

    /// <summary>
    /// Получить фактическую сумму страховых взносов
    /// </summary>
    public decimal EfTax3
    {
      get { return IsDisabled3 == false ? Tax3 : 0; }
    }
    /// <summary>
    /// IsEnabled1, IsEnabled2 and IsEnabled3 are inverted views of the disabled flags. Setting one
    /// stores the negated value into the matching IsDisabled property.
    /// </summary>
    public bool IsEnabled1
    {
      get { return !IsDisabled1; }
      set { IsDisabled1 = !value; }
    }
    public bool IsEnabled2
    {
      get { return !IsDisabled2; }
      set { IsDisabled2 = !value; }
    }
    public bool IsEnabled3
    {
      get { return !IsDisabled3; }
      set { IsDisabled3 = !value; }
    }

    /// <summary>
    /// Получить фактическую сумму строки
    /// </summary>
    /// <param name="aMonth"></param>
    /// <returns></returns>
    public decimal GetEfFees(int aMonth)
    {
      // Gives the same result as EfFees1, EfFees2 or EfFees3 for months 1 to 3, and 0 for any
      // other month.
      switch (aMonth)
      {
        case 1: return IsDisabled1 == false ? Fees1 : 0;
        case 2: return IsDisabled2 == false ? Fees2 : 0;
        case 3: return IsDisabled3 == false ? Fees3 : 0;
        default: return 0;
      }
    }

    /// <summary>
    /// Получить фактическую сумму страховых взносов
    /// </summary>
    /// <param name="aMonth"></param>
    /// <returns></returns>
    public decimal GetEfTax(int aMonth)
    {
      // Mirrors EfTax1, EfTax2 and EfTax3 by month number, with 0 for an unknown month.
      switch (aMonth)
      {
        case 1: return IsDisabled1 == false ? Tax1 : 0;
        case 2: return IsDisabled2 == false ? Tax2 : 0;
        case 3: return IsDisabled3 == false ? Tax3 : 0;
        default: return 0;
      }
    }

    /// <summary>
    /// Checks the raw amounts and ignores the disabled flag, so a disabled month that still holds
    /// nonzero amounts returns false. An out-of-range month counts as all-zero and returns true.
    /// </summary>
    public bool IsMonthContainsOnlyZeroSums(int aMonth)
    {
      switch (aMonth)
      {
        case 1: return Fees1 == 0 && Tax1 == 0;
        case 2: return Fees2 == 0 && Tax2 == 0;
        case 3: return Fees3 == 0 && Tax3 == 0;
        default: return true;
      }
    }

    /// <summary>
    /// Пересчитываем суммы в тарифе
    /// </summary>
    public void RecalcTax(int aYear)
    {
      // The rate stays 0 when PfrRatesDicts has no tariff for this code and year.
      decimal rate = 0;
      var rt = PfrRatesDicts.GetAddTariff(Code, aYear);
      if (rt != null)
        rate = rt.Rate;
      decimal mntCharge1, mntCharge2, mntCharge3, pastCharge;
      // Effective fees are passed in, so a disabled month enters the calculation with 0 fees. The
      // four charges come back through out parameters: three monthly and one for past periods.
      PfrUtils.CalculateMonthCharges(EfFees1, EfFees2, EfFees3, FeesPast, rate, out mntCharge1, out mntCharge2, out mntCharge3, out pastCharge);
      // Disabled months are forced to 0 tax regardless of what the calculation returned. TaxPast
      // has no flag and always takes pastCharge.
      Tax1 = IsDisabled1 ? 0 : mntCharge1;
      Tax2 = IsDisabled2 ? 0 : mntCharge2;
      Tax3 = IsDisabled3 ? 0 : mntCharge3;
      TaxPast = pastCharge;
    }

    internal void NormalizeBeforeWriting()
    {
      // For each disabled month, the raw fees and tax are zeroed. Afterwards Fees1 equals EfFees1
      // (and likewise for the other months), and IsMonthContainsOnlyZeroSums is true for that
      // month. Past-period amounts are not touched.
      if(IsDisabled1)
      {
        Fees1 = 0;
        Tax1 = 0;
      }
      if(IsDisabled2)
      {
        Fees2 = 0;
        Tax2 = 0;
      }
      if(IsDisabled3)
      {
        Fees3 = 0;
        Tax3 = 0;
      }
    }


    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
      // Adds the code, then the three monthly fees, the three taxes and the three disabled flags,
      // in this fixed sequence. FeesPast, TaxPast and the derived totals are not added.
      aHasher.Add(Code);
      aHasher.Add(Fees1);
      aHasher.Add(Fees2);
      aHasher.Add(Fees3);
      aHasher.Add(Tax1);
      aHasher.Add(Tax2);
      aHasher.Add(Tax3);
      aHasher.Add(IsDisabled1);
      aHasher.Add(IsDisabled2);
      aHasher.Add(IsDisabled3);
    }
  }
}
