/*
 * Holds one rate sheet of a record: its rate and KBK, a list of incomes, lists of year deductions
 * and notifications, and a set of tax amounts. Each property is read and written through a static
 * OiPropertyInfo registered once in the static constructor, and bound to a storage key by a cell
 * rule. Incomes are edited through a StructuredIncomes cache. The cache is filled from RawIncomes
 * after a storage read and written back before a storage write or on CommitCaches. IntRecalcTaxes
 * derives taxing income and tax amounts from the cache and the year deductions, and the three
 * flags decide which stored amounts it overwrites. Merging sheets, the zero check, removal of
 * disallowed items and field hashing all build on these values.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;




namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{




internal class SheetRec : SDChildRecord<SheetRec>, IFieldsHasheable
{

  /// <summary>
  /// Each static OiPropertyInfo below is assigned in the static constructor and pairs with the
  /// private field after it, which GetProperty and SetProperty receive by ref.
  /// </summary>
  public static OiPropertyInfo<decimal> PRate;
  private decimal fRate;

  public static OiPropertyInfo<string> PKbk;
  private string fKbk;

  public static OiPropertyInfo<IncomesList> PRawIncomes;
  private IncomesList fRawIncomes;

  public static OiPropertyInfo<SDList<YDeductRec>> PYDeducts;
  private SDList<YDeductRec> fYDeducts;

  public static OiPropertyInfo<SDList<NotifRec>> PNotifs;
  private SDList<NotifRec> fNotifs;

  public static OiPropertyInfo<decimal> PTotalIncomes;
  private decimal fTotalIncomes;

  public static OiPropertyInfo<decimal> PTaxingIncome;
  private decimal fTaxingIncome;

  public static OiPropertyInfo<decimal> PCalculTax;
  private decimal fCalculTax;

  public static OiPropertyInfo<decimal> PTakenTax;
  private decimal fTakenTax;

  public static OiPropertyInfo<decimal> POvertakenTax;
  private decimal fOvertakenTax;

  public static OiPropertyInfo<decimal> PTransferredTax;
  private decimal fTransferredTax;

  public static OiPropertyInfo<decimal> PNonTakenIncome;
  private decimal fNonTakenIncome;

  public static OiPropertyInfo<decimal> PNonTakenTax;
  private decimal fNonTakenTax;

  public static OiPropertyInfo<decimal> PAdvancePayment;
  private decimal fAdvancePayment;

  public static OiPropertyInfo<decimal> PProfitTaxCredit;
  private decimal fProfitTaxCredit;

  public static OiPropertyInfo<bool> PAutoCalcTax;
  private bool fAutoCalcTax;

  public static OiPropertyInfo<bool> PTakenTaxSameAsCalc;
  private bool fTakenTaxSameAsCalc;

  public static OiPropertyInfo<bool> PTransferredSameAsTaken;
  private bool fTransferredSameAsTaken;





  /// <summary>
  /// Subscribing to OnChanged makes any change inside the cache raise change notifications for
  /// TotalIncomes and TotalMDeductsSum.
  /// </summary>
  public SheetRec()
  {
    this.fStructuredIncomes = new StructuredIncomes();
    this.fStructuredIncomes.OnChanged += this.OnStructuredIncomesChanged;
  }

  /// <summary>
  /// Registration must come before SetCellRules, because GetCellRules reads these static fields; if
  /// it ran earlier, the rules would be built from null property infos.
  /// </summary>
  static SheetRec()
  {
    PRate = RegisterProperty<decimal>( x=>x.Rate, "Ставка" );
    PKbk = RegisterProperty<string>( x=>x.Kbk, "КБК" );
    PRawIncomes = RegisterList<IncomesList>( x=>x.RawIncomes, "Список доходов" );
    PYDeducts  = RegisterList<SDList<YDeductRec>>( x=>x.YDeducts, "Список годовых вычетов" );
    PNotifs  = RegisterList<SDList<NotifRec>>( x=>x.Notifs, "Список уведомлений, подтверждающих право на вычет" );
    // Only TotalIncomes is registered as Unleashable; its getter passes Calc_TotalIncomes to
    // GetUnleashableProperty.
    PTotalIncomes = RegisterProperty<decimal>( x=>x.TotalIncomes, OiPropertyFlags.Unleashable, "Общая сумма дохода" );
    PTaxingIncome = RegisterProperty<decimal>( x=>x.TaxingIncome, "Налоговая база" );
    PCalculTax = RegisterProperty<decimal>( x=>x.CalculTax, "Исчислено налога" );
    PTakenTax = RegisterProperty<decimal>( x=>x.TakenTax, "Удержано налога" );
    POvertakenTax = RegisterProperty<decimal>( x=>x.OvertakenTax, "Излишне удержано налога" );
    PTransferredTax = RegisterProperty<decimal>( x=>x.TransferredTax, "Перечислено налога" );
    PNonTakenIncome = RegisterProperty<decimal>( x=>x.NonTakenIncome, "Доход, с которого не был удержан налог" );
    PNonTakenTax = RegisterProperty<decimal>( x=>x.NonTakenTax, "Не удержано налога" );
    PAdvancePayment = RegisterProperty<decimal>( x=>x.AdvancePayment, "Фиксированные авансовые платежи" );
    PProfitTaxCredit = RegisterProperty<decimal>( x=>x.ProfitTaxCredit, "Налог на прибыль к зачету" );
    PAutoCalcTax = RegisterProperty<bool>( x=>x.AutoCalcTax, "Флаг \"Авторасчет\"" );
    PTakenTaxSameAsCalc = RegisterProperty<bool>( x=>x.TakenTaxSameAsCalc, "Флаг \"Удержанный налог равен начисленному\"" );
    PTransferredSameAsTaken = RegisterProperty<bool>( x=>x.TransferredSameAsTaken, "Флаг \"Перечисленный налог равен удержанному\"" );

    // The five year-deduction totals are ReadOnly and Calculable, with no backing field and no
    // cell rule, so they are never stored. Their getters re-sum YDeducts on every read.
    PTotalYDeduct_Standard = RegisterProperty<decimal>( x=>x.TotalYDeduct_Standard, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма стандартных вычетов" );
    PTotalYDeduct_Social = RegisterProperty<decimal>( x=>x.TotalYDeduct_Social, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма социальных вычетов" );
    PTotalYDeduct_Property = RegisterProperty<decimal>( x=>x.TotalYDeduct_Property, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма имущественных вычетов" );
    PTotalYDeduct_Invest = RegisterProperty<decimal>( x=>x.TotalYDeduct_Invest, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма инвестиционных вычетов" );
    PTotalYDeduct_All = RegisterProperty<decimal>( x=>x.TotalYDeduct_All, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Сумма годовых вычетов" );

    SetCellRules( GetCellRules() );
  }





  public decimal Rate
  {
    get { return GetProperty( PRate, ref fRate ); }
    set { SetProperty( PRate, ref fRate, value ); }
  }

  public string Kbk
  {
    get { return GetProperty( PKbk, ref fKbk ); }
    set { SetProperty( PKbk, ref fKbk, value ); }
  }





  public IncomesList RawIncomes
  {
    get { return GetList( PRawIncomes, ref fRawIncomes ); }
  }

  public SDList<YDeductRec> YDeducts
  {
    get { return GetList( PYDeducts, ref fYDeducts ); }
  }

  public SDList<NotifRec> Notifs
  {
    get { return GetList( PNotifs, ref fNotifs ); }
  }





  public decimal TotalIncomes
  {
    get { return GetUnleashableProperty( PTotalIncomes, ref fTotalIncomes, Calc_TotalIncomes ); }
    set { SetUnleashableProperty( PTotalIncomes, ref fTotalIncomes, value ); }
  }

  /// <summary>
  /// Returns 0 when there is no cache, otherwise the cache's own income total.
  /// </summary>
  private decimal Calc_TotalIncomes()
  {
    if ( this.fStructuredIncomes == null )
      return 0.0m;
    return this.fStructuredIncomes.TotalIncomesSum;
  }


  public decimal TaxingIncome
  {
    get { return GetProperty( PTaxingIncome, ref fTaxingIncome ); }
    set { SetProperty( PTaxingIncome, ref fTaxingIncome, value ); }
  }

  public decimal CalculTax
  {
    get { return GetProperty( PCalculTax, ref fCalculTax ); }
    set { SetProperty( PCalculTax, ref fCalculTax, value ); }
  }

  public decimal TakenTax
  {
    get { return GetProperty( PTakenTax, ref fTakenTax ); }
    set { SetProperty( PTakenTax, ref fTakenTax, value ); }
  }

  public decimal OvertakenTax
  {
    get { return GetProperty( POvertakenTax, ref fOvertakenTax ); }
    set { SetProperty( POvertakenTax, ref fOvertakenTax, value ); }
  }

  public decimal TransferredTax
  {
    get { return GetProperty( PTransferredTax, ref fTransferredTax ); }
    set { SetProperty( PTransferredTax, ref fTransferredTax, value ); }
  }

  public decimal NonTakenIncome
  {
    get { return GetProperty( PNonTakenIncome, ref fNonTakenIncome ); }
    set { SetProperty( PNonTakenIncome, ref fNonTakenIncome, value ); }
  }

  public decimal NonTakenTax
  {
    get { return GetProperty( PNonTakenTax, ref fNonTakenTax ); }
    set { SetProperty( PNonTakenTax, ref fNonTakenTax, value ); }
  }

  public decimal AdvancePayment
  {
    get { return GetProperty( PAdvancePayment, ref fAdvancePayment ); }
    set { SetProperty( PAdvancePayment, ref fAdvancePayment, value ); }
  }

  public decimal ProfitTaxCredit
  {
    get { return GetProperty( PProfitTaxCredit, ref fProfitTaxCredit ); }
    set { SetProperty( PProfitTaxCredit, ref fProfitTaxCredit, value ); }
  }

  public bool AutoCalcTax
  {
    get { return GetProperty( PAutoCalcTax, ref fAutoCalcTax ); }
    set { SetProperty( PAutoCalcTax, ref fAutoCalcTax, value ); }
  }

  public bool TakenTaxSameAsCalc
  {
    get { return GetProperty( PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc ); }
    set { SetProperty( PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value ); }
  }

  public bool TransferredSameAsTaken
  {
    get { return GetProperty( PTransferredSameAsTaken, ref fTransferredSameAsTaken ); }
    set { SetProperty( PTransferredSameAsTaken, ref fTransferredSameAsTaken, value ); }
  }





  /// <summary>
  /// Maps each stored property to its storage key, and each list to a count key laid out as lines.
  /// A new stored property needs both a registration and a rule here, or it will not round-trip
  /// through storage.
  /// </summary>
  protected static List<PropertyToCellRule> GetCellRules()
  {
    return new List<PropertyToCellRule>
           {
             Rule_Decimal( PRate, PfrKey.NdflShRate ),
             Rule_String( PKbk, PfrKey.NdflShKbk ),
             Rule_List( PRawIncomes, PfrKey.NdflShIncomesCount, ListDimension.Lines ),
             Rule_List( PYDeducts, PfrKey.NdflShYDeductsCount, ListDimension.Lines ),
             Rule_List( PNotifs, PfrKey.NdflShNotifsCount, ListDimension.Lines ),
             Rule_Decimal( PTotalIncomes, PfrKey.NdflShTotalIncomes ),
             Rule_Decimal( PTaxingIncome, PfrKey.NdflShTaxingIncome ),
             Rule_Decimal( PCalculTax, PfrKey.NdflShCalculTax ),
             Rule_Decimal( PTakenTax, PfrKey.NdflShTakenTax ),
             Rule_Decimal( POvertakenTax, PfrKey.NdflShOvertakenTax ),
             Rule_Decimal( PTransferredTax, PfrKey.NdflShTransferredTax ),
             Rule_Decimal( PNonTakenIncome, PfrKey.NdflShNonTakenIncome ),
             Rule_Decimal( PNonTakenTax, PfrKey.NdflShNonTakenTax ),
             Rule_Decimal( PAdvancePayment, PfrKey.NdflShAdvancePayment ),
             Rule_Decimal( PProfitTaxCredit, PfrKey.NdflShProfitTaxCredit ),
             Rule_Bool( PAutoCalcTax, PfrKey.NdflShAutoCalcTax ),
             Rule_Bool( PTakenTaxSameAsCalc, PfrKey.NdflShTakenTaxSameAsCalc ),
             Rule_Bool( PTransferredSameAsTaken, PfrKey.NdflShTransferredSameAsTaken )
           };
  }





  /// <summary>
  /// Fills the cache from RawIncomes before the base handler runs, so the cache already holds the
  /// loaded incomes by the time base.AfterReadFromStorage is called.
  /// </summary>
  protected override void AfterReadFromStorage()
  {
    this.fStructuredIncomes.LoadFromIncomesList( this.RawIncomes );
    base.AfterReadFromStorage();
  }

  /// <summary>
  /// Income changes made through the cache reach RawIncomes only here or in CommitCaches. Without
  /// this flush, those changes would be missing from what is stored.
  /// </summary>
  protected override void BeforeWriteToStorage()
  {
    this.fStructuredIncomes.SaveToIncomesList( this.RawIncomes );
    base.BeforeWriteToStorage();
  }





  /// <summary>
  /// Performs the same flush as BeforeWriteToStorage without a storage write, bringing RawIncomes
  /// in line with the cache.
  /// </summary>
  public void CommitCaches()
  {
    this.fStructuredIncomes.SaveToIncomesList( this.RawIncomes );
  }




  /// <summary>
  /// Both RecalcAutoCalc and RecalcTaxes run IntRecalcTaxes and discard the ideal values;
  /// RecalcAutoCalcAndGetIdealValues also returns them through rIdeal.
  /// </summary>
  public void RecalcAutoCalc()
  {
    RecalcTaxes();
  }

  internal void RecalcAutoCalcAndGetIdealValues( out TIdealTaxes rIdeal )
  {
    rIdeal = new TIdealTaxes();
    IntRecalcTaxes( ref rIdeal );
  }

  /// <summary>
  /// Returns the record two Parent levels up, cast to RootRec, or null when the sheet has no
  /// parent. The direct cast throws if that record is of another type.
  /// </summary>
  public RootRec GetRootRec() => ( Parent != null ) ? (RootRec) Parent.Parent : null;





  private StructuredIncomes fStructuredIncomes = null;


  public StructuredIncomes StructuredIncomes
  {
    get { return this.fStructuredIncomes; }
  }





  private void OnStructuredIncomesChanged( Object aSender, EventArgs aArgs )
  {
    NotifyTotalMonthSumsChanged();
  }

  /// <summary>
  /// Year-total notifications are raised only when the changed child property is the YDeducts list
  /// itself; every change is still passed on to the base.
  /// </summary>
  protected override void OnChildPropertyChanged( OiPropertyInfoBase aPropInfo )
  {
    if ( ( aPropInfo != null ) && ReferenceEquals( aPropInfo, PYDeducts ) )
      NotifyTotalYDeductsSumsChanged();
    base.OnChildPropertyChanged( aPropInfo );
  }


  /// <summary>
  /// TotalIncomes is raised by its property info, while TotalMDeductsSum has no registered info and
  /// is raised with the prebuilt name-only args.
  /// </summary>
  private void NotifyTotalMonthSumsChanged()
  {
    RaisePropertyChanged( PTotalIncomes );
    RaisePropertyChanged( fTotalMDeductsSumChangedEventArgs );
  }

  private void NotifyTotalYDeductsSumsChanged()
  {
    RaisePropertyChanged( PTotalYDeduct_All );
    RaisePropertyChanged( PTotalYDeduct_Standard );
    RaisePropertyChanged( PTotalYDeduct_Social );
    RaisePropertyChanged( PTotalYDeduct_Property );
    RaisePropertyChanged( PTotalYDeduct_Invest );
  }

  private static PropertyChangedEventArgs fTotalIncomesSumChangedEventArgs = new PropertyChangedEventArgs( "TotalIncomesSum" );
  /// <summary>
  /// Shared static args that carry only a property name, so no new instance is allocated per
  /// notification.
  /// </summary>
  private static PropertyChangedEventArgs fTotalMDeductsSumChangedEventArgs = new PropertyChangedEventArgs( "TotalMDeductsSum" );



  public decimal TotalIncomesSum
  {
    get { return this.fStructuredIncomes.TotalIncomesSum; }
  }

  public decimal TotalMDeductsSum
  {
    get { return this.fStructuredIncomes.TotalDeductsSum; }
  }

  /// <summary>
  /// Sums the unrounded Sum of deductions whose Category equals aCategory; an empty list or no
  /// match gives 0. IntRecalcTaxes instead rounds each deduction to 2 places.
  /// </summary>
  public decimal TotalYDeductSumByCategory( int aCategory )
  {
    return this.YDeducts.Where( x => x.Category == aCategory ).Sum( x => x.Sum );
  }

  /// <summary>
  /// Compares the raw integer category; the enum overload below casts and delegates here.
  /// </summary>
  public bool HasYDeductsWithCategory( int aCategory )
  {
    return this.YDeducts.Any( x => { return x.Category == aCategory; } );
  }

  public bool HasYDeductsWithCategory( EnNdflYDeductCategory aCategory )
  {
    return HasYDeductsWithCategory( (int) aCategory );
  }

  /// <summary>
  /// Matches deductions of the category whose deduction ID requires a notification.
  /// </summary>
  public bool HasYDeductsWithCategoryAndRequiringNotification( EnNdflYDeductCategory aCategory )
  {
    Int32 vTargetCategory = (Int32) aCategory;
    return this.YDeducts.Any( x => { return x.Category == vTargetCategory && NdflDicts.IsYearDeductRequireNotification( x.DeductID ); } );
  }

  /// <summary>
  /// Categories are passed as the numbers of EnNdflYDeductCategory (1 to 4) for the standard,
  /// social, property and investment totals.
  /// </summary>
  public decimal TotalYDeduct_Standard
  {
    get { return TotalYDeductSumByCategory( (int) EnNdflYDeductCategory.Standard ); }
  }

  public decimal TotalYDeduct_Social
  {
    get { return TotalYDeductSumByCategory( (int) EnNdflYDeductCategory.Social ); }
  }

  public decimal TotalYDeduct_Property
  {
    get { return TotalYDeductSumByCategory( (int) EnNdflYDeductCategory.Property ); }
  }

  public decimal TotalYDeduct_Invest
  {
    get { return TotalYDeductSumByCategory( (int) EnNdflYDeductCategory.Invest ); }
  }

  public decimal TotalYDeduct_All
  {
    get { return this.YDeducts.Sum( x => x.Sum ); }
  }

  /// <summary>
  /// True when any notification's DocType equals aType; false for an empty list.
  /// </summary>
  public bool HasNotifWithType( EnNdflNotifType aType )
  {
    return this.Notifs.Any( x => { return x.DocType == aType; } );
  }

  public static OiPropertyInfo<decimal> PTotalYDeduct_Standard;
  public static OiPropertyInfo<decimal> PTotalYDeduct_Social;
  public static OiPropertyInfo<decimal> PTotalYDeduct_Property;
  public static OiPropertyInfo<decimal> PTotalYDeduct_Invest;
  public static OiPropertyInfo<decimal> PTotalYDeduct_All;





  /// <summary>
  /// Incomes are checked item by item through the cache, but year deductions are judged as a whole.
  /// Any non-empty deduction list is disallowed when NdflDicts reports that no year deduction is
  /// allowed at aRate.
  /// </summary>
  public bool HasDisallowedItems( PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate )
  {
    if ( this.StructuredIncomes.HasDisallowedItems( aResidentship, aRate, aDate ) )
      return true;
    if ( this.YDeducts.Count > 0  &&  !NdflDicts.IsAnyYearDeductAllowed( aRate ) )
      return true;
    return false;
  }

  /// <summary>
  /// Removes what HasDisallowedItems reports: disallowed incomes are removed by the cache, while
  /// year deductions are cleared entirely rather than filtered. Notifications are kept. Taxes are
  /// recalculated only when something was removed, and the return value says whether anything was.
  /// </summary>
  public bool RemoveDisallowedItems( PfrResidentStatus aResidentship, decimal aRate, DateTime? aDate )
  {
    Boolean vRemIncomes = this.StructuredIncomes.RemoveDisallowedItems( aResidentship, aRate, aDate );
    Boolean vRemYearDeducts = false;
    if ( this.YDeducts.Count > 0  &&  !NdflDicts.IsAnyYearDeductAllowed( aRate ) )
    {
      this.YDeducts.Clear();
      vRemYearDeducts = true;
    }
    if ( vRemIncomes || vRemYearDeducts )
      RecalcAutoCalc();
    return vRemIncomes || vRemYearDeducts;
  }





  public void RecalcTaxes()
  {
    TIdealTaxes vIdeal = new TIdealTaxes();
    IntRecalcTaxes( ref vIdeal );
  }

  /// <summary>
  /// Fills aIdeal from the cache's incomes and the year deductions, then copies ideal or derived
  /// values into the record according to AutoCalcTax, TakenTaxSameAsCalc and
  /// TransferredSameAsTaken. NonTakenIncome is never changed here.
  /// </summary>
  internal void IntRecalcTaxes( ref TIdealTaxes aIdeal )
  {
    Decimal vSumIncomes = 0.0m;
    Decimal vSumDeducts = 0.0m;
    Decimal vYDeductsExpenses = 0.0m;

    Decimal vYDeductsLeft;
    Decimal vAccountedDeducts_Not2Ndfl;
    Decimal vAccountedDeducts_Is2Ndfl;
    Decimal vTempDeduct;
    Boolean vIsRounded;

    // YDeducts -->

    if ( this.Rate == 13.0m )
    {
      // Year deductions count only when Rate is exactly 13, and each one is rounded to 2 places
      // before summing.
      vYDeductsExpenses = this.YDeducts.Sum( x => (decimal) x.Sum.RussRound( 2 ) );
    }
    else
    {
      // Даже если в списке что-то есть, то игнорируем!
      vYDeductsExpenses = 0.0m;
    }

    vTempDeduct = 0.0m; // temp variable
    vAccountedDeducts_Not2Ndfl = 0.0m;
    vAccountedDeducts_Is2Ndfl = 0.0m;
    // vYDeductsLeft is the pool of year deductions still unspent, drawn down income by income in
    // the order AllIncomes yields them.
    vYDeductsLeft = ((Decimal) vYDeductsExpenses).RussRound( 2 );

    Decimal vSumIncomeIterator, vSumDeductIterator, vCurrentResidue, vCurrentIterTemp;
    foreach ( StructuredIncomes.TIncome vIncome in this.StructuredIncomes.AllIncomes() )
    {
      // When vIsRounded is true, the income's residue is pooled in vAccountedDeducts_Is2Ndfl and
      // taxed once at the end. Otherwise its tax is rounded to whole units per income and added to
      // vTempDeduct.
      vIsRounded = ! (
                     FormUtils.Is2NdflMonthRoundingIncome( this.Rate, vIncome.ID )
                     );

      vSumIncomeIterator = vIncome.Sum;
      vSumDeductIterator = vIncome.DeductsSum();
      // For the base, each income and its month deductions are rounded to 2 places, and the
      // deductions are capped at the income. For example, income 1000.00 with deductions 1200.00
      // adds 1000.00 to both sums, so excess deductions never reduce other incomes.
      vCurrentResidue = ((Decimal) vSumIncomeIterator).RussRound( 2 );
      vCurrentIterTemp = ((Decimal) vSumDeductIterator).RussRound( 2 );

      if ( vCurrentIterTemp > vCurrentResidue )
        vCurrentIterTemp = vCurrentResidue;

      vSumIncomes += vCurrentResidue;
      vSumDeducts += vCurrentIterTemp;

      // Only incomes larger than their own deductions, compared unrounded, contribute a residue to
      // the tax.
      if ( vSumIncomeIterator > vSumDeductIterator )
      {
        // loads left deduct:
        vCurrentResidue = ((Decimal) vSumIncomeIterator - vSumDeductIterator).RussRound( 2 );
        if ( vCurrentResidue < 0 )
          vCurrentResidue = 0;

        // use left deduct from Year:
        if ( (vCurrentResidue > 0) && (vYDeductsLeft > 0) )
        {
          if ( vYDeductsLeft >= vCurrentResidue )
          {
            vYDeductsLeft -= vCurrentResidue;
            vCurrentResidue = 0.0m;
          }
          else
          {
            vCurrentResidue -= vYDeductsLeft;
            if ( vCurrentResidue < 0 )
              vCurrentResidue = 0.0m;
            vYDeductsLeft = 0.0m;
          }
        }

        vCurrentIterTemp = 0.0m;
        if ( vIsRounded )
          vAccountedDeducts_Is2Ndfl += vCurrentResidue;
        else
        {
          vAccountedDeducts_Not2Ndfl += vCurrentResidue;
          // Per-income tax, rounded to whole units: a residue of 1234.56 at rate 13 gives
          // 160.4928, which rounds to 160.
          vCurrentIterTemp = (vCurrentResidue * this.Rate / 100).RussRound( 0 );
          vTempDeduct += vCurrentIterTemp;
        }
      }
    }

    // The full year-deduction total is subtracted here, even the part the loop could not spend,
    // and the result is floored at 0. For example, incomes 50000, month deductions 1400 and year
    // deductions 60000 give 0.
    aIdeal.TaxingIncome = Math.Max( 0.0m, vSumIncomes - vSumDeducts - vYDeductsExpenses ).RussRound( 2 );
    // Pooled residues are taxed once, and per-income taxes are added after their own rounding. At
    // rate 13, a pool of 10000.50 gives 1300.065, which rounds to 1300; adding vTempDeduct of 160
    // gives 1460.
    aIdeal.CalculTax = (vAccountedDeducts_Is2Ndfl * this.Rate / 100).RussRound( 0 )
                     + ((Decimal) vTempDeduct).RussRound( 0 );

    // Without AutoCalcTax, aIdeal still receives these values but the stored TaxingIncome and
    // CalculTax are kept, so the steps below work from possibly hand-entered figures.
    if ( this.AutoCalcTax )
    {
      this.TaxingIncome = aIdeal.TaxingIncome;
      this.CalculTax    = aIdeal.CalculTax;
    }

    // Taken tax is the stored CalculTax minus the advance payment and profit tax credit, floored
    // at 0; for example, 1460 - 200 - 0 = 1260. TransferredTax copies TakenTax afterwards, so this
    // step must run first.
    Decimal vAdvancePayment = this.AdvancePayment;
    if ( this.TakenTaxSameAsCalc )
      this.TakenTax = Math.Max( 0.00m, (this.CalculTax - vAdvancePayment - this.ProfitTaxCredit) );

    if ( this.TransferredSameAsTaken )
      this.TransferredTax = this.TakenTax;

    {
      // The balance is split by sign: a positive balance becomes OvertakenTax and a negative one
      // becomes NonTakenTax, each rounded to whole units, and a zero balance sets both to 0. For
      // example, taken 1300, calculated 1460 and advance 200 give 40 overtaken.
      Decimal resOvertakenTax = this.TakenTax - this.CalculTax + vAdvancePayment + this.ProfitTaxCredit;
      aIdeal.OvertakenTax = 0.0m;
      if ( resOvertakenTax > 0 )
      {
        aIdeal.OvertakenTax = ( (Decimal) resOvertakenTax ).RussRound( 0 );
      }
      if ( this.AutoCalcTax )
        this.OvertakenTax = aIdeal.OvertakenTax;

      aIdeal.NonTakenTax = 0.0m;
      if ( resOvertakenTax < 0 )
      {
        aIdeal.NonTakenTax = ( (Decimal)( -resOvertakenTax ) ).RussRound( 0 );
      }
      if ( this.AutoCalcTax )
        this.NonTakenTax = aIdeal.NonTakenTax;
    }

    return;
  }

  /// <summary>
  /// A value type passed by ref, so IntRecalcTaxes fills the caller's own instance.
  /// </summary>
  internal struct TIdealTaxes
  {
    public decimal TaxingIncome;
    public decimal CalculTax;
    public decimal OvertakenTax;
    public decimal NonTakenTax;
  }

  /// <summary>
  /// True only when every listed amount is exactly 0. Rate, Kbk, the notifications and the flags
  /// are not checked, and incomes are read from the cache rather than through TotalIncomes.
  /// </summary>
  public Boolean IsZeroSheet()
  {
    if ( this.TotalIncomesSum != 0.00m )
      return false;
    if ( this.TotalMDeductsSum != 0.00m )
      return false;
    if ( this.TotalYDeduct_All != 0.00m )
      return false;
    if ( this.TaxingIncome != 0.00m )
      return false;
    if ( this.CalculTax != 0.00m )
      return false;
    if ( this.TakenTax != 0.00m )
      return false;
    if ( this.OvertakenTax != 0.00m )
      return false;
    if ( this.TransferredTax != 0.00m )
      return false;
    if ( this.NonTakenIncome != 0.00m )
      return false;
    if ( this.NonTakenTax != 0.00m )
      return false;
    if ( this.ProfitTaxCredit != 0.00m )
      return false;
    if ( this.AdvancePayment != 0.00m )
      return false;
    return true;
  }

  /// <summary>
  /// Adds aSrc's amounts into this sheet and merges the cached incomes. Deductions and
  /// notifications move: copies are added here and the source lists are cleared. Rate and Kbk are
  /// not merged, and aSrc keeps its own amounts apart from what its recalculation below overwrites.
  /// </summary>
  public void MergeFromSheet( SheetRec aSrc, MergeIncomesParams aOptions )
  {
    this.TotalIncomes += aSrc.TotalIncomes;
    this.TaxingIncome += aSrc.TaxingIncome;
    this.CalculTax += aSrc.CalculTax;
    this.TakenTax += aSrc.TakenTax;
    this.OvertakenTax += aSrc.OvertakenTax;
    this.TransferredTax += aSrc.TransferredTax;
    this.NonTakenIncome += aSrc.NonTakenIncome;
    this.NonTakenTax += aSrc.NonTakenTax;
    this.AdvancePayment += aSrc.AdvancePayment;
    this.ProfitTaxCredit += aSrc.ProfitTaxCredit;

    this.StructuredIncomes.MergeFrom( aSrc.StructuredIncomes, aOptions );

    // Duplicates are added instead of the source records, and clearing the source afterwards
    // leaves each record in one sheet only.
    foreach ( YDeductRec vRec in aSrc.YDeducts )
      this.YDeducts.Add( vRec.Duplicate() );
    aSrc.YDeducts.Clear();

    foreach ( NotifRec vRec in aSrc.Notifs )
      this.Notifs.Add( vRec.Duplicate() );
    aSrc.Notifs.Clear();

    // Recalculating both sheets re-derives their flagged figures; with AutoCalcTax on, the
    // TaxingIncome and CalculTax summed above are replaced by values computed from the merged
    // incomes.
    this.RecalcTaxes();
    aSrc.RecalcTaxes();
  }




  /// <summary>
  /// Hashes the cache rather than RawIncomes, so unflushed income edits affect the result.
  /// TotalIncomes and the calculated year totals are not hashed.
  /// </summary>
  void IFieldsHasheable.AddToHasher( FieldsHasher aHasher )
  {
    aHasher.Add( this.Rate );
    aHasher.Add( this.Kbk );
    aHasher.Add( this.StructuredIncomes );
    aHasher.Add( this.YDeducts );
    aHasher.Add( this.Notifs );

    aHasher.Add( this.TaxingIncome );
    aHasher.Add( this.CalculTax );
    aHasher.Add( this.TakenTax );
    aHasher.Add( this.OvertakenTax );
    aHasher.Add( this.TransferredTax );
    aHasher.Add( this.NonTakenIncome );
    aHasher.Add( this.NonTakenTax );
    aHasher.Add( this.AdvancePayment );
    aHasher.Add( this.ProfitTaxCredit );

    aHasher.Add( this.AutoCalcTax );
    aHasher.Add( this.TakenTaxSameAsCalc );
    aHasher.Add( this.TransferredSameAsTaken );
  }




  internal int Index;

}




}
