using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using PfrRatesDicts = DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025 {
  using DrasaVex.Client.Main.Pfr.Utils;
  using DrasaVex.Client.Main.Pfr.SDCore;

  internal class MainRec : SDChildRecord<MainRec>, IFieldsHasheable {

    /// <summary>
    /// Every property is registered before SetCellRules and BuildDependencies run, because both
    /// read the static P fields. If they ran earlier, those fields would still be null.
    /// </summary>
    static MainRec() {
      PCode = RegisterProperty(x => x.Code, "Код тарифа");
      PFees1 = RegisterProperty(x => x.Fees1, "Сумма выплат, 1-й месяц");
      PFees2 = RegisterProperty(x => x.Fees2, "Сумма выплат, 2-й месяц");
      PFees3 = RegisterProperty(x => x.Fees3, "Сумма выплат, 3-й месяц");
      PCivilFees1 = RegisterProperty(x => x.CivilFees1, "Сумма выплат, ГПХ, 1-й месяц");
      PCivilFees2 = RegisterProperty(x => x.CivilFees2, "Сумма выплат, ГПХ, 2-й месяц");
      PCivilFees3 = RegisterProperty(x => x.CivilFees3, "Сумма выплат, ГПХ, 3-й месяц");
      PBase1 = RegisterProperty(x => x.Base1, "База для исчисления ОПС, всего, 1-й месяц");
      PBase2 = RegisterProperty(x => x.Base2, "База для исчисления ОПС, всего, 2-й месяц");
      PBase3 = RegisterProperty(x => x.Base3, "База для исчисления ОПС, всего, 3-й месяц");
      PCivilBase1 = RegisterProperty(x => x.CivilBase1, "База для исчисления ОПС, ГПХ, 1-й месяц");
      PCivilBase2 = RegisterProperty(x => x.CivilBase2, "База для исчисления ОПС, ГПХ, 2-й месяц");
      PCivilBase3 = RegisterProperty(x => x.CivilBase3, "База для исчисления ОПС, ГПХ, 3-й месяц");
      PTax1 = RegisterProperty(x => x.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
      PTax2 = RegisterProperty(x => x.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
      PTax3 = RegisterProperty(x => x.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
      PFeesPast = RegisterProperty(x => x.FeesPast, "Сумма выплат, всего за прошлые периоды");
      PCivilFeesPast = RegisterProperty(x => x.CivilFeesPast, "Сумма выплат, ГПХ, за прошлые периоды");
      PBasePast = RegisterProperty(x => x.BasePast, "База для исчисления ОПС, всего за прошлые периоды");
      PCivilBasePast = RegisterProperty(x => x.CivilBasePast, "в т.ч. по гражданско-правовым договорам, всего за прошлые периоды");
      PTaxPast = RegisterProperty(x => x.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
      PAllYearFees = RegisterProperty(x => x.AllYearFees, "Сумма выплат, всего с начала года");
      PAllYearCivilFees = RegisterProperty(x => x.AllYearCivilFees, "Сумма выплат, ГПХ, с начала года");
      PAllYearBase = RegisterProperty(x => x.AllYearBase, "База для исчисления ОПС, всего с начала года");
      PAllYearCivilBase = RegisterProperty(x => x.AllYearCivilBase, "в т.ч. по гражданско-правовым договорам, всего с начала года");
      PAllYearTax = RegisterProperty(x => x.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");

      // The cell rules map stored properties to report cells. The year-to-date totals are derived,
      // so they get no rule.
      SetCellRules(GetCellRules());
      BuildDependencies();
    }

    #region property Code
    private string fCode;

    /// <summary>
    /// Код тарифа
    /// </summary>
    public static OiPropertyInfo<string> PCode;

    /// <summary>
    /// Код тарифа
    /// </summary>
    public string Code {
      get { return GetProperty(PCode, ref fCode); }
      set { SetProperty(PCode, ref fCode, value); }
    }
    #endregion // property Code

    #region property Fees1
    private decimal fFees1;

    /// <summary>
    /// Сумма выплат, 1-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PFees1;

    /// <summary>
    /// Сумма выплат, 1-й месяц
    /// </summary>
    public decimal Fees1 {
      get { return GetProperty(PFees1, ref fFees1); }
      set { SetProperty(PFees1, ref fFees1, value); }
    }
    #endregion // property Fees1
    #region property Fees2
    private decimal fFees2;

    /// <summary>
    /// Сумма выплат, 2-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PFees2;

    /// <summary>
    /// Сумма выплат, 2-й месяц
    /// </summary>
    public decimal Fees2 {
      get { return GetProperty(PFees2, ref fFees2); }
      set { SetProperty(PFees2, ref fFees2, value); }
    }
    #endregion // property Fees2
    #region property Fees3
    private decimal fFees3;

    /// <summary>
    /// Сумма выплат, 3-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PFees3;

    /// <summary>
    /// Сумма выплат, 3-й месяц
    /// </summary>
    public decimal Fees3 {
      get { return GetProperty(PFees3, ref fFees3); }
      set { SetProperty(PFees3, ref fFees3, value); }
    }
    #endregion // property Fees3

    #region property CivilFees1
    private decimal fCivilFees1;

    /// <summary>
    /// Сумма выплат, ГПХ, 1-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilFees1;

    /// <summary>
    /// Сумма выплат, ГПХ, 1-й месяц
    /// </summary>
    public decimal CivilFees1 {
      get { return GetProperty(PCivilFees1, ref fCivilFees1); }
      set { SetProperty(PCivilFees1, ref fCivilFees1, value); }
    }
    #endregion // property CivilFees1
    #region property CivilFees2
    private decimal fCivilFees2;

    /// <summary>
    /// Сумма выплат, ГПХ, 2-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilFees2;

    /// <summary>
    /// Сумма выплат, ГПХ, 2-й месяц
    /// </summary>
    public decimal CivilFees2 {
      get { return GetProperty(PCivilFees2, ref fCivilFees2); }
      set { SetProperty(PCivilFees2, ref fCivilFees2, value); }
    }
    #endregion // property CivilFees2
    #region property CivilFees3
    private decimal fCivilFees3;

    /// <summary>
    /// Сумма выплат, ГПХ, 3-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilFees3;

    /// <summary>
    /// Сумма выплат, ГПХ, 3-й месяц
    /// </summary>
    public decimal CivilFees3 {
      get { return GetProperty(PCivilFees3, ref fCivilFees3); }
      set { SetProperty(PCivilFees3, ref fCivilFees3, value); }
    }
    #endregion // property CivilFees3

    #region property Base1
    private decimal fBase1;

    /// <summary>
    /// База для исчисления ОПС, всего, 1-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PBase1;

    /// <summary>
    /// База для исчисления ОПС, всего, 1-й месяц
    /// </summary>
    public decimal Base1 {
      get { return GetProperty(PBase1, ref fBase1); }
      set { SetProperty(PBase1, ref fBase1, value); }
    }
    #endregion // property Base1
    #region property Base2
    private decimal fBase2;

    /// <summary>
    /// База для исчисления ОПС, всего, 2-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PBase2;

    /// <summary>
    /// База для исчисления ОПС, всего, 2-й месяц
    /// </summary>
    public decimal Base2 {
      get { return GetProperty(PBase2, ref fBase2); }
      set { SetProperty(PBase2, ref fBase2, value); }
    }
    #endregion // property Base2
    #region property Base3
    private decimal fBase3;

    /// <summary>
    /// База для исчисления ОПС, всего, 3-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PBase3;

    /// <summary>
    /// База для исчисления ОПС, всего, 3-й месяц
    /// </summary>
    public decimal Base3 {
      get { return GetProperty(PBase3, ref fBase3); }
      set { SetProperty(PBase3, ref fBase3, value); }
    }
    #endregion // property Base3

    #region property CivilBase1
    private decimal fCivilBase1;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 1-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilBase1;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 1-й месяц
    /// </summary>
    public decimal CivilBase1 {
      get { return GetProperty(PCivilBase1, ref fCivilBase1); }
      set { SetProperty(PCivilBase1, ref fCivilBase1, value); }
    }
    #endregion // property CivilBase1
    #region property CivilBase2
    private decimal fCivilBase2;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 2-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilBase2;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 2-й месяц
    /// </summary>
    public decimal CivilBase2 {
      get { return GetProperty(PCivilBase2, ref fCivilBase2); }
      set { SetProperty(PCivilBase2, ref fCivilBase2, value); }
    }
    #endregion // property CivilBase2
    #region property CivilBase3
    private decimal fCivilBase3;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 3-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilBase3;

    /// <summary>
    /// База для исчисления ОПС, ГПХ, 3-й месяц
    /// </summary>
    public decimal CivilBase3 {
      get { return GetProperty(PCivilBase3, ref fCivilBase3); }
      set { SetProperty(PCivilBase3, ref fCivilBase3, value); }
    }
    #endregion // property CivilBase3

    #region property Tax1
    private decimal fTax1;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 1-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PTax1;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 1-й месяц
    /// </summary>
    public decimal Tax1 {
      get { return GetProperty(PTax1, ref fTax1); }
      set { SetProperty(PTax1, ref fTax1, value); }
    }
    #endregion // property Tax1
    #region property Tax2
    private decimal fTax2;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 2-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PTax2;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 2-й месяц
    /// </summary>
    public decimal Tax2 {
      get { return GetProperty(PTax2, ref fTax2); }
      set { SetProperty(PTax2, ref fTax2, value); }
    }
    #endregion // property Tax2
    #region property Tax3
    private decimal fTax3;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 3-й месяц
    /// </summary>
    public static OiPropertyInfo<decimal> PTax3;

    /// <summary>
    /// Сумма исчисленных страховых взносов, 3-й месяц
    /// </summary>
    public decimal Tax3 {
      get { return GetProperty(PTax3, ref fTax3); }
      set { SetProperty(PTax3, ref fTax3, value); }
    }
    #endregion // property Tax3

    /// <summary>
    /// Code is mapped as a string and every other field as a decimal, all with no options. The
    /// AllYear properties are left out because they are always computed from these fields.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules() {
      return new List<PropertyToCellRule> {
        Rule_String(PCode, PfrKey.RsvMainCode),
        Rule_Decimal(PFees1, PfrKey.RsvMainFees1, CellRuleOptions.None),
        Rule_Decimal(PFees2, PfrKey.RsvMainFees2, CellRuleOptions.None),
        Rule_Decimal(PFees3, PfrKey.RsvMainFees3, CellRuleOptions.None),
        Rule_Decimal(PCivilFees1, PfrKey.RsvMainCivilFees1, CellRuleOptions.None),
        Rule_Decimal(PCivilFees2, PfrKey.RsvMainCivilFees2, CellRuleOptions.None),
        Rule_Decimal(PCivilFees3, PfrKey.RsvMainCivilFees3, CellRuleOptions.None),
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
        Rule_Decimal(PCivilFeesPast, PfrKey.RsvMainCivilFeesPast, CellRuleOptions.None),
        Rule_Decimal(PBasePast, PfrKey.RsvMainBasePast, CellRuleOptions.None),
        Rule_Decimal(PCivilBasePast, PfrKey.RsvMainCivilBasePast, CellRuleOptions.None),
        Rule_Decimal(PTaxPast, PfrKey.RsvMainTaxPast, CellRuleOptions.None)
      };
    }
    /// <summary>
    /// This writes the backing fields directly instead of going through the property setters. The
    /// year-to-date totals have no backing field, so they come out right from the copied inputs.
    /// Any new stored property has to be added here as well, or copies will lose it.
    /// </summary>
    public override void AssignFrom(MainRec aSrc) {
      base.AssignFrom(aSrc);

      // Code is a string reference, so source and copy end up holding the same string.
      this.fCode = aSrc.fCode;
      this.fFees1 = aSrc.fFees1;
      this.fFees2 = aSrc.fFees2;
      this.fFees3 = aSrc.fFees3;
      this.fCivilFees1 = aSrc.fCivilFees1;
      this.fCivilFees2 = aSrc.fCivilFees2;
      this.fCivilFees3 = aSrc.fCivilFees3;
      this.fBase1 = aSrc.fBase1;
      this.fBase2 = aSrc.fBase2;
      this.fBase3 = aSrc.fBase3;
      this.fCivilBase1 = aSrc.fCivilBase1;
      this.fCivilBase2 = aSrc.fCivilBase2;
      this.fCivilBase3 = aSrc.fCivilBase3;
      this.fTax1 = aSrc.fTax1;
      this.fTax2 = aSrc.fTax2;
      this.fTax3 = aSrc.fTax3;
      this.fFeesPast = aSrc.fFeesPast;
      this.fCivilFeesPast = aSrc.fCivilFeesPast;
      this.fBasePast = aSrc.fBasePast;
      this.fCivilBasePast = aSrc.fCivilBasePast;
      this.fTaxPast = aSrc.fTaxPast;
    }

    /// <summary>
    /// Each year-to-date total is registered as depending on its three monthly fields and its
    /// past-period field. A change to any of the four then counts as a change to the total. These
    /// four inputs must match the ones summed in the matching getter.
    /// </summary>
    protected static void BuildDependencies() {
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
      RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);

      RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees1);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees2);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFees3);
      RegisterDependency_OnChangeMasterProperty(PAllYearCivilFees, PCivilFeesPast);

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
    /// The root record is taken to be the grandparent, meaning this row's parent collection's
    /// parent. The result is null when the row has no parent. The cast throws if the grandparent is
    /// not a RootRec.
    /// </summary>
    public RootRec GetRootRec() {
      return this.Parent != null ? (RootRec)this.Parent.Parent : null;
    }

    /// <summary>
    /// Дата начала отчетного периода корневой записи
    /// </summary>
    public DateTime ReportBegDate {
      // When the row is not attached to a root, today's date stands in for the report start. The
      // result can therefore change from day to day until the row is attached.
      get {
        RootRec rootRec = GetRootRec();
        if (rootRec != null)
          return rootRec.ReportBegDate;

        return DateTime.Today;
      }
    }

    #region property FeesPast
    private decimal fFeesPast;

    /// <summary>
    /// Сумма выплат, всего за прошлые периоды
    /// </summary>
    public static OiPropertyInfo<decimal> PFeesPast;

    /// <summary>
    /// Сумма выплат, всего за прошлые периоды
    /// </summary>
    public decimal FeesPast {
      get { return GetProperty(PFeesPast, ref fFeesPast); }
      set { SetProperty(PFeesPast, ref fFeesPast, value); }
    }
    #endregion // property FeesPast
    #region property CivilFeesPast
    private decimal fCivilFeesPast;

    /// <summary>
    /// Сумма выплат, ГПХ, за прошлые периоды
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilFeesPast;

    /// <summary>
    /// Сумма выплат, ГПХ, за прошлые периоды
    /// </summary>
    public decimal CivilFeesPast {
      get { return GetProperty(PCivilFeesPast, ref fCivilFeesPast); }
      set { SetProperty(PCivilFeesPast, ref fCivilFeesPast, value); }
    }
    #endregion // property CivilFeesPast
    #region property BasePast
    private decimal fBasePast;

    /// <summary>
    /// База для исчисления ОПС, всего за прошлые периоды
    /// </summary>
    public static OiPropertyInfo<decimal> PBasePast;

    /// <summary>
    /// База для исчисления ОПС, всего за прошлые периоды
    /// </summary>
    public decimal BasePast {
      get { return GetProperty(PBasePast, ref fBasePast); }
      set { SetProperty(PBasePast, ref fBasePast, value); }
    }
    #endregion // property BasePast
    #region property CivilBasePast
    private decimal fCivilBasePast;

    /// <summary>
    /// в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
    /// </summary>
    public static OiPropertyInfo<decimal> PCivilBasePast;

    /// <summary>
    /// в т.ч. по гражданско-правовым договорам, всего за прошлые периоды
    /// </summary>
    public decimal CivilBasePast {
      get { return GetProperty(PCivilBasePast, ref fCivilBasePast); }
      set { SetProperty(PCivilBasePast, ref fCivilBasePast, value); }
    }
    #endregion // property CivilBasePast
    #region property TaxPast
    private decimal fTaxPast;

    /// <summary>
    /// Сумма исчисленных страховых взносов, всего за прошлые периоды
    /// </summary>
    public static OiPropertyInfo<decimal> PTaxPast;

    /// <summary>
    /// Сумма исчисленных страховых взносов, всего за прошлые периоды
    /// </summary>
    public decimal TaxPast {
      get { return GetProperty(PTaxPast, ref fTaxPast); }
      set { SetProperty(PTaxPast, ref fTaxPast, value); }
    }
    #endregion // property TaxPast

    #region property AllYearFees
    /// <summary>
    /// Сумма выплат, всего с начала года
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearFees;

    /// <summary>
    /// Сумма выплат, всего с начала года
    /// </summary>
    public decimal AllYearFees {
      // This is always computed from the current values and never stored. For example, 100 + 200 +
      // 300 for the three months plus 400 past gives 1000.
      get { return Fees1 + Fees2 + Fees3 + FeesPast; }
    }
    #endregion // property AllYearFees
    #region property AllYearCivilFees
    /// <summary>
    /// Сумма выплат, ГПХ, с начала года
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearCivilFees;

    /// <summary>
    /// Сумма выплат, ГПХ, с начала года
    /// </summary>
    public decimal AllYearCivilFees {
      // Same pattern as AllYearFees, applied to the contract payment fields.
      get { return CivilFees1 + CivilFees2 + CivilFees3 + CivilFeesPast; }
    }
    #endregion // property AllYearCivilFees
    #region property AllYearBase
    /// <summary>
    /// База для исчисления ОПС, всего с начала года
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearBase;

    /// <summary>
    /// База для исчисления ОПС, всего с начала года
    /// </summary>
    public decimal AllYearBase {
      // This sums the total contribution bases, including the past period.
      get { return Base1 + Base2 + Base3 + BasePast; }
    }
    #endregion // property AllYearBase
    #region property AllYearCivilBase
    /// <summary>
    /// в т.ч. по гражданско-правовым договорам, всего с начала года
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearCivilBase;

    /// <summary>
    /// в т.ч. по гражданско-правовым договорам, всего с начала года
    /// </summary>
    public decimal AllYearCivilBase {
      // This sums the contract bases in the same way as AllYearBase.
      get { return CivilBase1 + CivilBase2 + CivilBase3 + CivilBasePast; }
    }
    #endregion // property AllYearCivilBase
    #region property AllYearTax
    /// <summary>
    /// Сумма исчисленных страховых взносов, всего с начала года
    /// </summary>
    public static OiPropertyInfo<decimal> PAllYearTax;

    /// <summary>
    /// Сумма исчисленных страховых взносов, всего с начала года
    /// </summary>
    public decimal AllYearTax {
      // This sums the calculated contributions. After RecalcTax it reflects the recalculated
      // monthly and past values.
      get { return Tax1 + Tax2 + Tax3 + TaxPast; }
    }
    #endregion // property AllYearTax

    #region Работа с Месяцами
    /// <summary>
    /// The month is 1 to 3 within the quarter. Any other number returns 0 and does not throw.
    /// </summary>
    public decimal GetFees(int aMonth) {
      switch (aMonth) {
        case 1: return Fees1;
        case 2: return Fees2;
        case 3: return Fees3;
      }
      return 0;
    }
    /// <summary>
    /// Any month outside 1 to 3 is ignored without an error, so nothing is changed.
    /// </summary>
    public void SetFees(int aMonth, decimal aValue) {
      switch (aMonth) {
        case 1: Fees1 = aValue; break;
        case 2: Fees2 = aValue; break;
        case 3: Fees3 = aValue; break;
      }
    }
    /// <summary>
    /// The month is 1 to 3. Any other value returns 0.
    /// </summary>
    public decimal GetCivilFees(int aMonth) {
      switch (aMonth) {
        case 1: return CivilFees1;
        case 2: return CivilFees2;
        case 3: return CivilFees3;
      }
      return 0;
    }
    /// <summary>
    /// Any month outside 1 to 3 leaves the fields unchanged.
    /// </summary>
    public void SetCivilFees(int aMonth, decimal aValue) {
      switch (aMonth) {
        case 1: CivilFees1 = aValue; break;
        case 2: CivilFees2 = aValue; break;
        case 3: CivilFees3 = aValue; break;
      }
    }

    /// <summary>
    /// The month is 1 to 3. Any other value returns 0.
    /// </summary>
    public decimal GetBase(int aMonth) {
      switch (aMonth) {
        case 1: return Base1;
        case 2: return Base2;
        case 3: return Base3;
      }
      return 0;
    }
    /// <summary>
    /// Any month outside 1 to 3 leaves the fields unchanged.
    /// </summary>
    public void SetBase(int aMonth, decimal aValue) {
      switch (aMonth) {
        case 1: Base1 = aValue; break;
        case 2: Base2 = aValue; break;
        case 3: Base3 = aValue; break;
      }
    }
    /// <summary>
    /// The month is 1 to 3. Any other value returns 0.
    /// </summary>
    public decimal GetCivilBase(int aMonth) {
      switch (aMonth) {
        case 1: return CivilBase1;
        case 2: return CivilBase2;
        case 3: return CivilBase3;
      }
      return 0;
    }
    /// <summary>
    /// Any month outside 1 to 3 leaves the fields unchanged.
    /// </summary>
    public void SetCivilBase(int aMonth, decimal aValue) {
      switch (aMonth) {
        case 1: CivilBase1 = aValue; break;
        case 2: CivilBase2 = aValue; break;
        case 3: CivilBase3 = aValue; break;
      }
    }

    /// <summary>
    /// The month is 1 to 3. Any other value returns 0.
    /// </summary>
    public decimal GetTax(int aMonth) {
      switch (aMonth) {
        case 1: return Tax1;
        case 2: return Tax2;
        case 3: return Tax3;
      }
      return 0;
    }
    /// <summary>
    /// Any month outside 1 to 3 leaves the fields unchanged.
    /// </summary>
    public void SetTax(int aMonth, decimal aValue) {
      switch (aMonth) {
        case 1: Tax1 = aValue; break;
        case 2: Tax2 = aValue; break;
        case 3: Tax3 = aValue; break;
      }
    }
    /// <summary>
    /// This checks all five amounts for the given month. A month outside 1 to 3 counts as all zero
    /// and returns true, because the getters return 0 for it too.
    /// </summary>
    public bool IsMonthContainsOnlyZeroSums(int aMonth) {
      switch (aMonth) {
        case 1: {
            return (Fees1 == 0) && (CivilFees1 == 0)
              && (Base1 == 0) && (CivilBase1 == 0) && (Tax1 == 0);
          }
        case 2: {
            return (Fees2 == 0) && (CivilFees2 == 0)
            && (Base2 == 0) && (CivilBase2 == 0) && (Tax2 == 0);
          }
        case 3: {
            return (Fees3 == 0) && (CivilFees3 == 0)
            && (Base3 == 0) && (CivilBase3 == 0) && (Tax3 == 0);
          }
      }

      return true;
    }

    /// <summary>
    /// This recalculates the three monthly contributions and the past-period contribution from the
    /// total bases, using the rates of this row's tariff code for the given year. The contract
    /// bases are not passed in, so they do not affect the result.
    /// </summary>
    public void RecalcTax(int aYear) {
      // These are the fallback rates, a low rate of 0 and a final rate of 1. They are used when no
      // tariff is found for the code and year, so the calculation still runs.
      var minTarif = 0m;
      var finalOpsRate = 1m;

      // The lookup is by tariff code and year. A null Code or an unknown code is treated like a
      // missing tariff.
      var tarif = PfrRatesDicts.GetMainTariff(Code, aYear);
      if (tarif != null) {
        minTarif = tarif.LowRate;
        finalOpsRate = tarif.FinalOpsRate;
      }

      decimal tax1; decimal tax2; decimal tax3; decimal taxPast;
      // All four bases go into one call rather than being computed month by month. This lets the
      // helper treat the past period together with the quarter months when it produces the four
      // amounts.
      PfrUtils.CalculateMonthChargesTwoply(Base1, Base2, Base3, BasePast
        , minTarif, finalOpsRate
        , out tax1, out tax2, out tax3, out taxPast);
      // Setting the Tax properties goes through the setters, so the dependency on AllYearTax
      // registered above applies to these changes.
      Tax1 = tax1;
      Tax2 = tax2;
      Tax3 = tax3;
      TaxPast = taxPast;
    }
    #endregion // Работа с Месяцами

    /// <summary>
    /// Only Code and the twelve monthly fields feed the hash, in a fixed order. The past-period and
    /// year-to-date values are not hashed. Changing the order or the set of fields changes every
    /// hash this row produces.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
      aHasher.Add(Code);
      aHasher.Add(Fees1);
      aHasher.Add(Fees2);
      aHasher.Add(Fees3);
      aHasher.Add(CivilFees1);
      aHasher.Add(CivilFees2);
      aHasher.Add(CivilFees3);
      aHasher.Add(Base1);
      aHasher.Add(Base2);
      aHasher.Add(Base3);
      aHasher.Add(CivilBase1);
      aHasher.Add(CivilBase2);
      aHasher.Add(CivilBase3);
      aHasher.Add(Tax1);
      aHasher.Add(Tax2);
      aHasher.Add(Tax3);
    }
  } // class MainRec
} // namespace Rsv_2025
