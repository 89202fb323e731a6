/*
 * Holds one tariff code's figures for payments, contribution base, its civil-contract portion and
 * computed contributions, each as three monthly values plus a past-periods value. The static
 * constructor registers every property with a caption, binds the stored ones to cells by key, and
 * links each year total to its four inputs. The year totals have no storage and are summed from
 * those inputs on each read. Month-indexed helpers let callers loop over months 1 to 3, and
 * RecalcTax looks up the tariff for the code and a year and overwrites all four tax fields from
 * the bases. The report start date comes from the root record, reached through the parent's
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
  /// <summary>
  /// One row of the main section, typed by its own class so the base can keep per-class property
  /// and rule registrations.
  /// </summary>
  internal class MainRec : SDChildRecord<MainRec>
  {
    #region ---------------------- OiBindableRecord property infos ----------------------

    /// <summary>
    /// Property descriptors are static and shared by every instance; they are filled only in the
    /// static constructor, so they are null until it has run.
    /// </summary>
    public static OiPropertyInfo<string> PCode;
    /// <summary>
    /// Each backing field is passed by ref to GetProperty and SetProperty, so reads and writes of
    /// the public properties go through the base rather than touching the field alone.
    /// </summary>
    string fCode;

    public static OiPropertyInfo<decimal> PFees1;
    decimal fFees1;

    public static OiPropertyInfo<decimal> PFees2;
    decimal fFees2;

    public static OiPropertyInfo<decimal> PFees3;
    decimal fFees3;

    public static OiPropertyInfo<decimal> PBase1;
    decimal fBase1;

    public static OiPropertyInfo<decimal> PBase2;
    decimal fBase2;

    public static OiPropertyInfo<decimal> PBase3;
    decimal fBase3;

    public static OiPropertyInfo<decimal> PCivilBase1;
    decimal fCivilBase1;

    public static OiPropertyInfo<decimal> PCivilBase2;
    decimal fCivilBase2;

    public static OiPropertyInfo<decimal> PCivilBase3;
    decimal fCivilBase3;

    public static OiPropertyInfo<decimal> PTax1;
    decimal fTax1;

    public static OiPropertyInfo<decimal> PTax2;
    decimal fTax2;

    public static OiPropertyInfo<decimal> PTax3;
    decimal fTax3;

    /// <summary>
    /// Past-period values sit alongside the three months and feed both the year totals and the tax
    /// recalculation.
    /// </summary>
    public static OiPropertyInfo<decimal> PFeesPast;
    decimal fFeesPast;

    public static OiPropertyInfo<decimal> PBasePast;
    decimal fBasePast;

    public static OiPropertyInfo<decimal> PCivilBasePast;
    decimal fCivilBasePast;

    public static OiPropertyInfo<decimal> PTaxPast;
    decimal fTaxPast;

    /// <summary>
    /// These four descriptors have no backing fields because their values are computed by the
    /// getters below.
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearFees;
    public static OiPropertyInfo<decimal> PAllYearBase;
    public static OiPropertyInfo<decimal> PAllYearCivilBase;
    public static OiPropertyInfo<decimal> PAllYearTax;

    #endregion

    /// <summary>
    /// Registration must come before SetCellRules and BuildDependencies, since both read the static
    /// descriptors and would get nulls if they ran first.
    /// </summary>
    static MainRec()
    {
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

      // The cell rules cover the sixteen stored decimals and the code only; the four year totals
      // get no rule, so they are not bound to cells.
      SetCellRules(GetCellRules());

      BuildDependencies();
    }

    #region ---------------------- Typed properies ----------------------

    /// <summary>
    /// Code is the key RecalcTax uses to look up the tariff, so changing it changes later
    /// recalculated taxes.
    /// </summary>
    public string Code
    {
      get { return GetProperty(PCode, ref fCode); }

      set { SetProperty(PCode, ref fCode, value); }
    }

    public decimal Fees1
    {
      get
      {
        return GetProperty<decimal>(PFees1, ref fFees1);
      }
      set
      {
        SetProperty<decimal>(PFees1, ref fFees1, value);
      }
    }

    public decimal Fees2
    {
      get
      {
        return GetProperty<decimal>(PFees2, ref fFees2);
      }
      set
      {
        SetProperty<decimal>(PFees2, ref fFees2, value);
      }
    }

    public decimal Fees3
    {
      get
      {
        return GetProperty<decimal>(PFees3, ref fFees3);
      }
      set
      {
        SetProperty<decimal>(PFees3, ref fFees3, value);
      }
    }

    public decimal Base1
    {
      get
      {
        return GetProperty<decimal>(PBase1, ref fBase1);
      }
      set
      {
        SetProperty<decimal>(PBase1, ref fBase1, value);
      }
    }

    public decimal Base2
    {
      get
      {
        return GetProperty<decimal>(PBase2, ref fBase2);
      }
      set
      {
        SetProperty<decimal>(PBase2, ref fBase2, value);
      }
    }

    public decimal Base3
    {
      get
      {
        return GetProperty<decimal>(PBase3, ref fBase3);
      }
      set
      {
        SetProperty<decimal>(PBase3, ref fBase3, value);
      }
    }

    public decimal CivilBase1
    {
      get
      {
        return GetProperty<decimal>(PCivilBase1, ref fCivilBase1);
      }
      set
      {
        SetProperty<decimal>(PCivilBase1, ref fCivilBase1, value);
      }
    }

    public decimal CivilBase2
    {
      get
      {
        return GetProperty<decimal>(PCivilBase2, ref fCivilBase2);
      }
      set
      {
        SetProperty<decimal>(PCivilBase2, ref fCivilBase2, value);
      }
    }

    public decimal CivilBase3
    {
      get
      {
        return GetProperty<decimal>(PCivilBase3, ref fCivilBase3);
      }
      set
      {
        SetProperty<decimal>(PCivilBase3, ref fCivilBase3, value);
      }
    }

    public decimal Tax1
    {
      get
      {
        return GetProperty<decimal>(PTax1, ref fTax1);
      }
      set
      {
        SetProperty<decimal>(PTax1, ref fTax1, value);
      }
    }

    public decimal Tax2
    {
      get
      {
        return GetProperty<decimal>(PTax2, ref fTax2);
      }
      set
      {
        SetProperty<decimal>(PTax2, ref fTax2, value);
      }
    }

    public decimal Tax3
    {
      get
      {
        return GetProperty<decimal>(PTax3, ref fTax3);
      }
      set
      {
        SetProperty<decimal>(PTax3, ref fTax3, value);
      }
    }

    #endregion

    #region ---------------------- GetCellRules ----------------------
    /// <summary>
    /// Builds one rule per stored property: a string rule for the code and a decimal rule with no
    /// options for each of the sixteen amounts, each paired with its own key.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      List<PropertyToCellRule> rules = new List<PropertyToCellRule>();

      rules.Add(Rule_String(PCode, PfrKey.RsvMainCode));

      rules.Add(Rule_Decimal(PFees1, PfrKey.RsvMainFees1, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PFees2, PfrKey.RsvMainFees2, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PFees3, PfrKey.RsvMainFees3, CellRuleOptions.None));

      rules.Add(Rule_Decimal(PBase1, PfrKey.RsvMainBase1, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PBase2, PfrKey.RsvMainBase2, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PBase3, PfrKey.RsvMainBase3, CellRuleOptions.None));

      rules.Add(Rule_Decimal(PCivilBase1, PfrKey.RsvMainCivilBase1, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PCivilBase2, PfrKey.RsvMainCivilBase2, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PCivilBase3, PfrKey.RsvMainCivilBase3, CellRuleOptions.None));

      rules.Add(Rule_Decimal(PTax1, PfrKey.RsvMainTax1, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PTax2, PfrKey.RsvMainTax2, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PTax3, PfrKey.RsvMainTax3, CellRuleOptions.None));

      rules.Add(Rule_Decimal(PFeesPast, PfrKey.RsvMainFeesPast, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PBasePast, PfrKey.RsvMainBasePast, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PCivilBasePast, PfrKey.RsvMainCivilBasePast, CellRuleOptions.None));
      rules.Add(Rule_Decimal(PTaxPast, PfrKey.RsvMainTaxPast, CellRuleOptions.None));

      return rules;
    }
    #endregion

    /// <summary>
    /// Copies the stored fields straight across rather than through the setters; the year totals
    /// need no copy because they are derived from these fields.
    /// </summary>
    public override void AssignFrom(MainRec aSrc)
    {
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

    /// <summary>
    /// Pairs each year total with the four properties its getter adds, e.g. AllYearFees with Fees1,
    /// Fees2, Fees3 and FeesPast; a new summand added to a getter needs a matching line here.
    /// </summary>
    protected static void BuildDependencies()
    {
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);

      RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase1);
      RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase2);
      RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBase3);
      RegisterDependency_OnChangeMasterProperty(PAllYearBase, PBasePast);

      RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase1);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase2);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBase3);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilBase, PCivilBasePast);

      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
      RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
    }

    /// <summary>
    /// Returns null when the record has no parent; otherwise the grandparent is cast to RootRec, so
    /// a grandparent of another type throws InvalidCastException, while a null grandparent yields
    /// null.
    /// </summary>
    public RootRec GetRootRec()
    {
      if(Parent != null)
        return (RootRec)Parent.Parent;
      
      return null;
    }

    /// <summary>
    /// A record not attached to a root falls back to today's date instead of failing.
    /// </summary>
    public DateTime ReportBegDate
    {
      get
      {
        var root = GetRootRec();
        if(root != null)
          return root.ReportBegDate;
        
        return DateTime.Today;
      }
    }

    public decimal FeesPast
    {
      get
      {
        return GetProperty<decimal>(PFeesPast, ref fFeesPast);
      }
      set
      {
        SetProperty<decimal>(PFeesPast, ref fFeesPast, value);
      }
    }

    public decimal BasePast
    {
      get
      {
        return GetProperty<decimal>(PBasePast, ref fBasePast);
      }
      set
      {
        SetProperty<decimal>(PBasePast, ref fBasePast, value);
      }
    }

    public decimal CivilBasePast
    {
      get
      {
        return GetProperty<decimal>(PCivilBasePast, ref fCivilBasePast);
      }
      set
      {
        SetProperty<decimal>(PCivilBasePast, ref fCivilBasePast, value);
      }
    }

    public decimal TaxPast
    {
      get
      {
        return GetProperty<decimal>(PTaxPast, ref fTaxPast);
      }
      set
      {
        SetProperty<decimal>(PTaxPast, ref fTaxPast, value);
      }
    }

    /// <summary>
    /// Sum of the three months and the past periods, e.g. 100 + 200 + 300 + 50 gives 650.
    /// </summary>
    public decimal AllYearFees
    {
      get
      {
        return Fees1 + Fees2 + Fees3 + FeesPast;
      }
    }

    public decimal AllYearBase
    {
      get
      {
        return Base1 + Base2 + Base3 + BasePast;
      }
    }

    public decimal AllYearCivilBase
    {
      get
      {
        return CivilBase1 + CivilBase2 + CivilBase3 + CivilBasePast;
      }
    }

    public decimal AllYearTax
    {
      get
      {
        return Tax1 + Tax2 + Tax3 + TaxPast;
      }
    }

    /// <summary>
    /// Month numbers outside 1 to 3 return 0 rather than throwing, so a loop over a wider range
    /// reads zeros for the extra months.
    /// </summary>
    public decimal GetFees(int aMonth)
    {
      switch(aMonth)
      {
        case 1: return Fees1;
        case 2: return Fees2;
        case 3: return Fees3;
        default: return 0;
      }
    }

    /// <summary>
    /// Month numbers outside 1 to 3 are ignored and nothing is written; the same holds for the
    /// other Set helpers.
    /// </summary>
    public void SetFees(int aMonth, decimal aValue)
    {
      switch(aMonth)
      {
        case 1: Fees1 = aValue; break;
        case 2: Fees2 = aValue; break;
        case 3: Fees3 = aValue; break;
      }
    }

    public decimal GetBase(int aMonth)
    {
      switch(aMonth)
      {
        case 1: return Base1;
        case 2: return Base2;
        case 3: return Base3;
        default: return 0;
      }
    }

    public void SetBase(int aMonth, decimal aValue)
    {
      switch(aMonth)
      {
        case 1: Base1 = aValue; break;
        case 2: Base2 = aValue; break;
        case 3: Base3 = aValue; break;
      }
    }

    public decimal GetCivilBase(int aMonth)
    {
      switch(aMonth)
      {
        case 1: return CivilBase1;
        case 2: return CivilBase2;
        case 3: return CivilBase3;
        default: return 0;
      }
    }

    public void SetCivilBase(int aMonth, decimal aValue)
    {
      switch(aMonth)
      {
        case 1: CivilBase1 = aValue; break;
        case 2: CivilBase2 = aValue; break;
        case 3: CivilBase3 = aValue; break;
      }
    }

    public decimal GetTax(int aMonth)
    {
      switch(aMonth)
      {
        case 1: return Tax1;
        case 2: return Tax2;
        case 3: return Tax3;
        default: return 0;
      }
    }

    public void SetTax(int aMonth, decimal aValue)
    {
      switch(aMonth)
      {
        case 1: Tax1 = aValue; break;
        case 2: Tax2 = aValue; break;
        case 3: Tax3 = aValue; break;
      }
    }

    /// <summary>
    /// True only when payments, base, civil base and tax for that month are all zero; a month
    /// number outside 1 to 3 counts as all zero.
    /// </summary>
    public bool IsMonthContainsOnlyZeroSums(int aMonth)
    {
      switch(aMonth)
      {
        case 1: return (Fees1 == 0) && (Base1 == 0) && (CivilBase1 == 0) && (Tax1 == 0);
        case 2: return (Fees2 == 0) && (Base2 == 0) && (CivilBase2 == 0) && (Tax2 == 0);
        case 3: return (Fees3 == 0) && (Base3 == 0) && (CivilBase3 == 0) && (Tax3 == 0);
        default: return true;
      }
    }

    /// <summary>
    /// Replaces all four tax values, the past-period one included, using the bases and a tariff
    /// found by Code and aYear.
    /// </summary>
    public void RecalcTax(int aYear)
    {
      // Stays 0 when no tariff is found for the code and year, and that zero tariff is still
      // passed on to the calculation below.
      decimal tariff = 0;
      Dicts.PfrRatesDicts.MainTariffInfo mainTariff = Dicts.PfrRatesDicts.GetMainTariff(Code, aYear);
      if(mainTariff != null)
      {
        // The rate is the sum of the two tariff parts, e.g. parts of 0.1 and 0.05 give 0.15.
        tariff = mainTariff.EnsurPart + mainTariff.CumulPart;
      }

      decimal month1Tax, month2Tax, month3Tax, pastTax;
      // The three monthly bases and the past base go in together, and the four results come back
      // as out values.
      PfrUtils.CalculateMonthCharges(Base1, Base2, Base3, BasePast, tariff, out month1Tax, out month2Tax, out month3Tax, out pastTax);

      // Each result goes through its property setter, so the tax fields change the same way as any
      // other edit.
      Tax1 = month1Tax;
      Tax2 = month2Tax;
      Tax3 = month3Tax;
      TaxPast = pastTax;
    }
  }
}
