/*
 * Defines one additional-tariff row of a quarterly insurance-contribution report, a child record
 * holding per-month payments (Fees1–Fees3) and calculated contributions (Tax1–Tax3), plus
 * past-period amounts. The static constructor registers every property, binds the stored ones to
 * report cells, and then links the two computed year totals to their source fields. RecalcTax
 * looks up the rate for Code and a year and rewrites all four contribution amounts from the
 * payments. AddToHasher feeds the code and monthly figures into a checksum, and GetRootRec reaches
 * the report root two levels up to get the period start date.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
/// <summary>
/// Month-indexed helpers map month numbers 1–3 onto the numbered properties; any other number reads
/// as zero and is ignored on write.
/// </summary>
class AddRec : SDChildRecord<AddRec>, IFieldsHasheable
{
  #region Свойства
  /// <summary>
  /// Each stored value follows the same pattern: a backing field, a static descriptor set in the
  /// static constructor, and a property whose getter and setter go through GetProperty and
  /// SetProperty with that descriptor.
  /// </summary>
  private string fCode;
  public static OiPropertyInfo<string> PCode;
  public string Code { get { return GetProperty(PCode, ref fCode); } set { SetProperty(PCode, ref fCode, value); } }

  private decimal fFees1;
  public static OiPropertyInfo<decimal> PFees1;
  public decimal Fees1 { get { return GetProperty(PFees1, ref fFees1); } set { SetProperty(PFees1, ref fFees1, value); } }

  private decimal fFees2;
  public static OiPropertyInfo<decimal> PFees2;
  public decimal Fees2 { get { return GetProperty(PFees2, ref fFees2); } set { SetProperty(PFees2, ref fFees2, value); } }

  private decimal fFees3;
  public static OiPropertyInfo<decimal> PFees3;
  public decimal Fees3 { get { return GetProperty(PFees3, ref fFees3); } set { SetProperty(PFees3, ref fFees3, value); } }

  private decimal fTax1;
  public static OiPropertyInfo<decimal> PTax1;
  public decimal Tax1 { get { return GetProperty(PTax1, ref fTax1); } set { SetProperty(PTax1, ref fTax1, value); } }

  private decimal fTax2;
  public static OiPropertyInfo<decimal> PTax2;
  public decimal Tax2 { get { return GetProperty(PTax2, ref fTax2); } set { SetProperty(PTax2, ref fTax2, value); } }

  private decimal fTax3;
  public static OiPropertyInfo<decimal> PTax3;
  public decimal Tax3 { get { return GetProperty(PTax3, ref fTax3); } set { SetProperty(PTax3, ref fTax3, value); } }

  private decimal fFeesPast;
  public static OiPropertyInfo<decimal> PFeesPast;
  public decimal FeesPast { get { return GetProperty(PFeesPast, ref fFeesPast); } set { SetProperty(PFeesPast, ref fFeesPast, value); } }

  private decimal fTaxPast;
  public static OiPropertyInfo<decimal> PTaxPast;
  public decimal TaxPast { get { return GetProperty(PTaxPast, ref fTaxPast); } set { SetProperty(PTaxPast, ref fTaxPast, value); } }

  /// <summary>
  /// The two totals have descriptors but no backing field and no cell rule; their values are always
  /// summed from the other properties on read.
  /// </summary>
  public static OiPropertyInfo<decimal> PAllYearFees;
  /// <summary>
  /// Сумма всех выплат, начисленных в отчетном периоде
  /// </summary>
  public decimal AllYearFees { get { return Fees1 + Fees2 + Fees3 + FeesPast; } }

  public static OiPropertyInfo<decimal> PAllYearTax;
  /// <summary>
  /// Сумма всех начислений, начисленных в отчетном периоде
  /// </summary>
  public decimal AllYearTax { get { return Tax1 + Tax2 + Tax3 + TaxPast; } }
  #endregion

  /// <summary>
  /// The order here matters: all descriptors must be assigned before SetCellRules and
  /// BuildDependencies run, because both read these static fields and would otherwise see null.
  /// </summary>
  static AddRec()
  {
    PCode = RegisterProperty(x => x.Code, "Код тарифа");

    PFees1 = RegisterProperty(x => x.Fees1, "Сумма выплат, 1-й месяц");
    PFees2 = RegisterProperty(x => x.Fees2, "Сумма выплат, 2-й месяц");
    PFees3 = RegisterProperty(x => x.Fees3, "Сумма выплат, 3-й месяц");

    
    PTax1 = RegisterProperty(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
    PTax2 = RegisterProperty(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
    PTax3 = RegisterProperty(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");

    PFeesPast = RegisterProperty(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
    PTaxPast = RegisterProperty(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");

    PAllYearFees = RegisterProperty(x => x.AllYearFees, "Сумма выплат, всего с начала года");
    PAllYearTax = RegisterProperty(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");
    SetCellRules(GetCellRules());
    BuildDependencies();
  }

  /// <summary>
  /// Only the nine stored properties get a rule; Code is bound as a string, and every amount is
  /// bound as a decimal with CellRuleOptions.None.
  /// </summary>
  protected static List<PropertyToCellRule> GetCellRules()
  {
    return new List<PropertyToCellRule>
    {
      Rule_String(PCode, AddRecCellKeys.CODE), 
      Rule_Decimal(PFees1, AddRecCellKeys.STRAHOVYH_VZNOSOV_OGR_OB_GOS_PENS_OBESP, CellRuleOptions.None), 
      Rule_Decimal(PFees2, AddRecCellKeys.STRAHOVYH_VZNOSOV_OGR_VSEH_NAZN_KROME_OG_PO_VREM_NETRUDTS_UHOD_DETYM_I_DR_DOHOD, CellRuleOptions.None), 
      Rule_Decimal(PFees3, AddRecCellKeys.STRAHOVYH_VZNOSOV_DOPLACH_K_OGRAN_VELICH_BAZY_DLYA_NACHISL_STR_VZNOSOV, CellRuleOptions.None), 
      Rule_Decimal(PTax1, AddRecCellKeys.STRAHOVYH_VZNOSOV_OVS, CellRuleOptions.None), 
      Rule_Decimal(PTax2, AddRecCellKeys.STRAHOVYH_VZNOSOV_OPS, CellRuleOptions.None), 
      Rule_Decimal(PTax3, AddRecCellKeys.STRAHOVYH_VZNOSOV_DOPOLNIT, CellRuleOptions.None),
      Rule_Decimal(PFeesPast, AddRecCellKeys.SUMMA_VYPLAT_VSEGO_ZA_PROSHLYE_PERIODY, CellRuleOptions.None),
      Rule_Decimal(PTaxPast, AddRecCellKeys.SUMMA_ISCHISLENNYH_STRAHOVYH_VZNOSOV_VSEGO_ZA_PROSHLYE_PERIODY, CellRuleOptions.None),
    };
  }

  /// <summary>
  /// Backing fields are copied directly instead of through the setters, so SetProperty is not
  /// called for the copied values.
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
  /// Each total is registered against each of its four source properties (three months plus past
  /// periods), matching the sums in AllYearFees and AllYearTax.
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

  /// <summary>
  /// The root sits two levels up, above the parent collection. If Parent is set but has no parent
  /// of its own, the cast of null yields null. A grandparent that is not a RootRec throws
  /// InvalidCastException.
  /// </summary>
  public RootRec GetRootRec()
  {
    if (Parent != null)
    {
      return (RootRec)Parent.Parent;
    }

    return null;
  }

  /// <summary>
  /// Дата начала отчетного периода
  /// </summary>
  public DateTime ReportBegDate
  {
    get
    {
      var root = GetRootRec();
      // A detached record (no parent) falls back to today's date instead of failing.
      return root == null ? DateTime.Today : root.ReportBegDate;
    }
  }

  /// <summary>
  /// Выплаты (по месяцу)
  /// </summary>
  /// <param name="aMonth">номер месяца</param>
  public decimal GetFees(int aMonth)
  {
    switch (aMonth)
    {
      case 1:
        return Fees1;
      case 2:
        return Fees2;
      case 3:
        return Fees3;
    }

    // Months outside 1–3 return 0, so GetFees(4) and GetFees(0) both give 0.
    return 0;
  }

  /// <summary>
  /// A month outside 1–3 leaves every property unchanged.
  /// </summary>
  public void SetFees(int aMonth, decimal aValue)
  {
    switch (aMonth)
    {
      case 1:
        Fees1 = aValue;
        return;
      case 2:
        Fees2 = aValue;
        return;
      case 3:
        Fees3 = aValue;
        return;
    }
  }

  /// <summary>
  /// Страховые взносы (по месяцу)
  /// </summary>
  /// <param name="aMonth">номер месяца</param>
  public decimal GetTax(int aMonth)
  {
    switch (aMonth)
    {
      case 1:
        return Tax1;
      case 2:
        return Tax2;
      case 3:
        return Tax3;
    }

    return 0;
  }

  public void SetTax(int aMonth, decimal aValue)
  {
    switch (aMonth)
    {
      case 1:
        Tax1 = aValue;
        return;
      case 2:
        Tax2 = aValue;
        return;
      case 3:
        Tax3 = aValue;
        return;
    }
  }

  /// <summary>
  /// Данный метод возращает true если за месяц суммы выплат и страх. взносов равно 0 
  /// </summary>
  /// <param name="aMonth">месяц</param>
  public bool IsMonthContainsOnlyZeroSums(int aMonth)
  {
    // For months outside 1–3 there are no sums, so the answer is true. For month 2 with Fees2 = 0
    // and Tax2 = 5 the result is false, because both amounts must be zero.
    switch (aMonth)
    {
      case 1: return (Fees1 == 0) && (Tax1 == 0);
      case 2: return (Fees2 == 0) && (Tax2 == 0);
      case 3: return (Fees3 == 0) && (Tax3 == 0);
      default: 
        return true;
    }
  }

  public void RecalcTax(int aYear)
  {
    decimal rate = 0;
    // When the dictionary has no tariff for this Code and year, the rate stays 0 and the
    // calculation still runs with that rate.
    var tariff = PfrRatesDicts.GetAddTariff(Code, aYear);
    if (tariff!=null)
    {
      rate = tariff.Rate;
    }

    decimal tax1, tax2, tax3, taxPast;
    // All four contributions come back together from CalculateMonthCharges, and each one
    // overwrites the current value, including TaxPast.
    PfrUtils.CalculateMonthCharges(Fees1, Fees2, Fees3, FeesPast, rate, out tax1, out tax2, out tax3, out taxPast);
    Tax1 = tax1;
    Tax2 = tax2;
    Tax3 = tax3;
    TaxPast = taxPast;
  }

  /// <summary>
  /// Этот метод формируемый по модели для объекта должен обеспечить вхождение полей объекта в контрольную сумму
  /// </summary>
  void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
  {
    // The code and the six monthly amounts are added in a fixed order; the past-period amounts and
    // the computed totals are not part of this input.
    aHasher.Add(Code);
    aHasher.Add(Fees1);
    aHasher.Add(Fees2);
    aHasher.Add(Fees3);
    aHasher.Add(Tax1);
    aHasher.Add(Tax2);
    aHasher.Add(Tax3);
  }
}
}
