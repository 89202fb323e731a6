/*
 * Holds one person's entry in a report form. The entry has identity fields, three insurance flags,
 * an auto-calculation switch, two lists of payment rows keyed by code, and two option flags. The
 * static constructor binds each registered property descriptor to a storage key through cell
 * rules. The row number and correction number travel through the express fields instead. The lists
 * feed computed totals, and those totals are announced as changed whenever a list reports a
 * change. After loading, past-period sums come from a remote query, then taxes and capped bases
 * are recalculated per row, with the reporting year taken from the owning document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
  {
  /// <summary>
  /// Passes itself as the generic argument to SDRootRecord, so the base's static registration
  /// helpers (RegisterProperty, RegisterList, SetCellRules) work with RootRec lambdas such as x
  /// =&gt; x.Snils.
  /// </summary>
  class RootRec: SDRootRecord<RootRec>
    {
    #region orig

    /// <summary>
    /// C# runs every static field initializer before this body, so PSnils, PMainRecs and the other
    /// descriptors already exist when GetCellRules reads them. The rules are set once for the type,
    /// not per instance.
    /// </summary>
    static RootRec()
      {
      SetCellRules(GetCellRules());
      }

    /// <summary>
    /// Only the constructors set this flag. Nothing else in this class reads it.
    /// </summary>
    public bool IsOptions { get; protected set; }

    /// <summary>
    /// Delegates to the flag constructor, so a default instance has IsOptions equal to false.
    /// </summary>
    public RootRec(): this(false)
      { }

    public RootRec(bool aIsOptions)
      {
      IsOptions = aIsOptions;
      }

    #region properties

    #region string Snils

    private String fSnils;
    /// <summary>
    /// Each property follows the same pattern: a private backing field, a public static descriptor
    /// registered with a selector lambda and a display caption, and accessors that pass the
    /// descriptor and the field by ref to GetProperty/SetProperty. A new property needs all three
    /// parts, plus a cell rule and a line in AssignFrom.
    /// </summary>
    public static OiPropertyInfo<string> PSnils =
        RegisterProperty<String>(x => x.Snils, "СНИЛС");
    public string Snils
      {
      get { return GetProperty(PSnils, ref fSnils); }
      set { SetProperty(PSnils, ref fSnils, value); }
      }

    #endregion

    #region string Inn

    private String fInn;
    public static OiPropertyInfo<string> PInn =
        RegisterProperty<String>(x => x.Inn, "ИНН");
    public string Inn
      {
      get { return GetProperty(PInn, ref fInn); }
      set { SetProperty(PInn, ref fInn, value); }
      }

    #endregion

    #region Nullable<System.DateTime> BirthDate

    private Nullable<System.DateTime> fBirthDate;
    public static OiPropertyInfo<Nullable<System.DateTime>> PBirthDate =
        RegisterProperty<Nullable<System.DateTime>>(x => x.BirthDate, "Дата рождения");
    public Nullable<System.DateTime> BirthDate
      {
      get { return GetProperty(PBirthDate, ref fBirthDate); }
      set { SetProperty(PBirthDate, ref fBirthDate, value); }
      }

    #endregion

    #region Nullable<int> CitizenshipID

    private Nullable<int> fCitizenshipID;
    public static OiPropertyInfo<Nullable<int>> PCitizenshipID =
        RegisterProperty<Nullable<int>>(x => x.CitizenshipID, "Гражданство");
    public Nullable<int> CitizenshipID
      {
      get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
      set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
      }

    #endregion

    #region BioGender Gender

    private BioGender fGender;
    public static OiPropertyInfo<BioGender> PGender =
        RegisterProperty<BioGender>(x => x.Gender, "Пол");
    public BioGender Gender
      {
      get { return GetProperty<BioGender>(PGender, ref fGender); }
      set { SetProperty<BioGender>(PGender, ref fGender, value); }
      }

    #endregion

    #region Nullable<int> CertType

    private Nullable<int> fCertType;
    public static OiPropertyInfo<Nullable<int>> PCertType =
        RegisterProperty<Nullable<int>>(x => x.CertType, "Тип документа");
    public Nullable<int> CertType
      {
      get { return GetProperty(PCertType, ref fCertType); }
      set { SetProperty(PCertType, ref fCertType, value); }
      }

    #endregion

    #region string SeriesNumber

    private String fSeriesNumber;
    public static OiPropertyInfo<String> PSeriesNumber =
        RegisterProperty<String>(x => x.SeriesNumber, "Серия, номер (через пробел)");
    public string SeriesNumber
      {
      get { return GetProperty(PSeriesNumber, ref fSeriesNumber); }
      set { SetProperty(PSeriesNumber, ref fSeriesNumber, value); }
      }

    #endregion

    #region Nullable<int> SheetNum

    private Nullable<int> fSheetNum;
    /// <summary>
    /// SheetNum has no cell rule in GetCellRules. It is persisted only through the express field
    /// Num in the read/write overrides below.
    /// </summary>
    public static OiPropertyInfo<Nullable<int>> PSheetNum =
        RegisterProperty<Nullable<int>>(x => x.SheetNum, "Номер справки");
    public Nullable<int> SheetNum
      {
      get { return GetProperty(PSheetNum, ref fSheetNum); }
      set { SetProperty(PSheetNum, ref fSheetNum, value); }
      }

    #endregion

    #region Nullable<int> CorrNum

    private Nullable<int> fCorrNum;
    /// <summary>
    /// CorrNum also has no cell rule. It is stored as text in ExData1 and parsed back to a nullable
    /// int on read.
    /// </summary>
    public static OiPropertyInfo<Nullable<int>> PCorrNum =
        RegisterProperty<Nullable<int>>(x => x.CorrNum, "Номер корректировки");
    public Nullable<int> CorrNum
      {
      get { return GetProperty(PCorrNum, ref fCorrNum); }
      set { SetProperty(PCorrNum, ref fCorrNum, value); }
      }

    #endregion

    #region bool ActiveOPS

    private bool fActiveOPS;
    public static OiPropertyInfo<bool> PActiveOPS =
        RegisterProperty<bool>(x => x.ActiveOPS, "Признак обязательного пенсионного страхования");
    public bool ActiveOPS
      {
      get { return GetProperty<bool>(PActiveOPS, ref fActiveOPS); }
      set { SetProperty<bool>(PActiveOPS, ref fActiveOPS, value); }
      }

    #endregion

    #region bool ActiveOMS

    private bool fActiveOMS;
    public static OiPropertyInfo<bool> PActiveOMS =
        RegisterProperty<bool>(x => x.ActiveOMS, "Признак обязательного медицинского страхования");
    public bool ActiveOMS
      {
      get { return GetProperty<bool>(PActiveOMS, ref fActiveOMS); }
      set { SetProperty<bool>(PActiveOMS, ref fActiveOMS, value); }
      }

    #endregion

    #region bool ActiveOSS

    private bool fActiveOSS;
    public static OiPropertyInfo<bool> PActiveOSS =
        RegisterProperty<bool>(x => x.ActiveOSS, "Признак обязательного социального страхования");
    public bool ActiveOSS
      {
      get { return GetProperty<bool>(PActiveOSS, ref fActiveOSS); }
      set { SetProperty<bool>(PActiveOSS, ref fActiveOSS, value); }
      }

    #endregion

    #region bool AutoCalc

    private bool fAutoCalc;
    public static OiPropertyInfo<bool> PAutoCalc =
        RegisterProperty<bool>(x => x.AutoCalc, "Авторасчет сумм исчисленных взносов");
    public bool AutoCalc
      {
      get { return GetProperty<bool>(PAutoCalc, ref fAutoCalc); }
      set { SetProperty<bool>(PAutoCalc, ref fAutoCalc, value); }
      }

    #endregion

    #region SDList<MainRec> MainRecs

    private SDList<MainRec> fMainRecs;
    /// <summary>
    /// List properties are registered with RegisterList and have no setter. Callers change the list
    /// content through the getter, and the instance comes from GetList via the ref field.
    /// </summary>
    public static OiPropertyInfo<SDList<MainRec>> PMainRecs =
        RegisterList<SDList<MainRec>>(x => x.MainRecs, "Сведения о сумме выплат");
    public SDList<MainRec> MainRecs
      {
      get { return GetList<SDList<MainRec>>(PMainRecs, ref fMainRecs); }
      }

    #endregion

    #region SDList<AddRec> AddRecs

    private SDList<AddRec> fAddRecs;
    public static OiPropertyInfo<SDList<AddRec>> PAddRecs =
        RegisterList<SDList<AddRec>>(x => x.AddRecs, "Сведения о выплатах по дополнительному тарифу");
    public SDList<AddRec> AddRecs
      {
      get { return GetList<SDList<AddRec>>(PAddRecs, ref fAddRecs); }
      }

    #endregion

    #region bool CopyCorrOrigin

    private bool fCopyCorrOrigin;
    /// <summary>
    /// Marked as a settings option in its caption. It is persisted by a cell rule like the data
    /// fields and copied in AssignFrom.
    /// </summary>
    public static OiPropertyInfo<bool> PCopyCorrOrigin =
        RegisterProperty<bool>(x => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)");
    public bool CopyCorrOrigin
      {
      get { return GetProperty<bool>(PCopyCorrOrigin, ref fCopyCorrOrigin); }
      set { SetProperty<bool>(PCopyCorrOrigin, ref fCopyCorrOrigin, value); }
      }

    #endregion

    #region bool ExportAllMonths

    private bool fExportAllMonths;
    public static OiPropertyInfo<bool> PExportAllMonths =
        RegisterProperty<bool>(x => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)");
    public bool ExportAllMonths
      {
      get { return GetProperty<bool>(PExportAllMonths, ref fExportAllMonths); }
      set { SetProperty<bool>(PExportAllMonths, ref fExportAllMonths, value); }
      }

    #endregion

    #endregion

    #endregion

    #region misc

    /// <summary>
    /// Returns one rule per persisted property, pairing its descriptor with a PfrKey. The rules are
    /// split by type (string, date, int, enum, bool, list). The two int fields take
    /// CellRuleOptions.Nullable so an empty cell can map to null. Each list maps to a count key
    /// with ListDimension.Tables.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
      {
      return new List<PropertyToCellRule>
        {
          Rule_String(PSnils, PfrKey.RsvSnils),
          Rule_String(PInn, PfrKey.RsvInn),

          //---Документ, удостоверяющий личность 
          Rule_Date(PBirthDate, PfrKey.RsvBirthDate),
          Rule_Int(PCitizenshipID, PfrKey.RsvCitizenshipID, CellRuleOptions.Nullable),
          Rule_Enum(PGender, PfrKey.RsvGender, CellRuleOptions.None),
          Rule_Int(PCertType, PfrKey.RsvCertType, CellRuleOptions.Nullable),
          Rule_String(PSeriesNumber, PfrKey.RsvSeriesNumber),

          Rule_Bool(PActiveOPS, PfrKey.RsvActiveOPS, CellRuleOptions.None),
          Rule_Bool(PActiveOMS, PfrKey.RsvActiveOMS, CellRuleOptions.None),
          Rule_Bool(PActiveOSS, PfrKey.RsvActiveOSS, CellRuleOptions.None),
          
          Rule_Bool(PAutoCalc, PfrKey.RsvAutoCalc, CellRuleOptions.None),

          //---СВЕДЕНИЯ О СУММЕ ВЫПЛАТ
          Rule_List(PMainRecs, PfrKey.RsvMainRecsCount, ListDimension.Tables),

          //---СВЕДЕНИЯ О ВЫПЛАТАХ ПО ДОПОЛНИТЕЛЬНОМУ ТАРИФУ
          Rule_List(PAddRecs, PfrKey.RsvAddRecsCount, ListDimension.Tables),

          Rule_Bool(PCopyCorrOrigin, PfrKey.RsvCopyCorrOrigin, CellRuleOptions.None),
          Rule_Bool(PExportAllMonths, PfrKey.RsvExportAllMonths, CellRuleOptions.None),
          };
      }

    /// <summary>
    /// Mirrors WriteExpressFieldsToStorage. The name fields go through the base helper, Num maps to
    /// SheetNum, and ExData1 is parsed into CorrNum, so both methods must change together to keep
    /// the round trip intact.
    /// </summary>
    protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
      {
      ReadFioFieldsFromStorage(aExFields);
      SheetNum = aExFields.Num;
      CorrNum = Stable.StableToNuInt(aExFields.ExData1);
      }

    /// <summary>
    /// Writes the same three groups that the read override restores. CorrNum is turned into a
    /// string because ExData1 holds text.
    /// </summary>
    protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
      {
      WriteFioFieldsToStorage(aExFields);
      aExFields.Num = SheetNum;
      aExFields.ExData1 = Stable.StableToString(CorrNum);
      }

    /// <summary>
    /// Copies backing fields directly, so the SetProperty accessors are not invoked for any of
    /// them. The two lists are assigned from Duplicate() of the source's lists rather than from the
    /// source's list references.
    /// </summary>
    public override void AssignFrom(RootRec aSrc)
      {
      base.AssignFrom(aSrc);

      fSheetNum = aSrc.fSheetNum;
      fCorrNum = aSrc.fCorrNum;
      fSnils = aSrc.fSnils;
      fInn = aSrc.fInn;
      fBirthDate = aSrc.fBirthDate;
      fCitizenshipID = aSrc.fCitizenshipID;
      fGender = aSrc.fGender;
      fCertType = aSrc.fCertType;
      fSeriesNumber = aSrc.fSeriesNumber;

      fActiveOPS = aSrc.fActiveOPS;
      fActiveOMS = aSrc.fActiveOMS;
      fActiveOSS = aSrc.fActiveOSS;

      fAutoCalc = aSrc.fAutoCalc;

      fMainRecs = aSrc.fMainRecs.Duplicate();
      fAddRecs = aSrc.fAddRecs.Duplicate();

      fCopyCorrOrigin = aSrc.fCopyCorrOrigin;
      fExportAllMonths = aSrc.fExportAllMonths;
      }

    /// <summary>
    /// Exposes Inn through the base class's override point, so the base can read it without knowing
    /// the concrete property.
    /// </summary>
    public override string GetInn()
      {
      return Inn;
      }

    /// <summary>
    /// Same for Snils.
    /// </summary>
    public override string GetSnils()
      {
      return Snils;
      }

    #endregion

    #region подсчет сумм сведений о выплатах

    /// <summary>
    /// Adds the three month columns of every main row. For example, with two rows of fees (10, 20,
    /// 30) and (5, 0, 0), the result is 65. An empty list gives 0.
    /// </summary>
    public decimal ThisPeriodMainFeesTotal
      {
      get
        {
        return MainRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3);
        }
      }

    public decimal ThisPeriodMainBaseTotal
      {
      get
        {
        return MainRecs.Sum(x => x.Base1 + x.Base2 + x.Base3);
        }
      }

    public decimal ThisPeriodMainCivilBaseTotal
      {
      get
        {
        return MainRecs.Sum(x => x.CivilBase1 + x.CivilBase2 + x.CivilBase3);
        }
      }

    public decimal ThisPeriodMainTaxTotal
      {
      get
        {
        return MainRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3);
        }
      }

    /// <summary>
    /// The event-argument objects are cached once per type, and their strings must match the
    /// property names exactly for listeners that bind by name.
    /// </summary>
    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodMainFeesTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodMainFeesTotal");
    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodMainBaseTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodMainBaseTotal");
    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodMainCivilBaseTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodMainCivilBaseTotal");
    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodMainTaxTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodMainTaxTotal");

    /// <summary>
    /// Raises change for all four main totals together, because any change inside MainRecs may
    /// affect any of the four sums.
    /// </summary>
    private void NotifyThisPeriodMainChanged()
      {
      RaisePropertyChanged(fThisPeriodMainFeesTotalChangedEventArgs);
      RaisePropertyChanged(fThisPeriodMainBaseTotalChangedEventArgs);
      RaisePropertyChanged(fThisPeriodMainCivilBaseTotalChangedEventArgs);
      RaisePropertyChanged(fThisPeriodMainTaxTotalChangedEventArgs);
      }

    public decimal ThisPeriodAddFeesTotal
      {
      get
        {
        return AddRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3);
        }
      }

    public decimal ThisPeriodAddTaxTotal
      {
      get
        {
        return AddRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3);
        }
      }

    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodAddFeesTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodAddFeesTotal");
    private static readonly System.ComponentModel.PropertyChangedEventArgs fThisPeriodAddTaxTotalChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("ThisPeriodAddTaxTotal");

    /// <summary>
    /// The add-rate list only has fees and tax totals, so only those two are raised here.
    /// </summary>
    private void NotifyThisPeriodAddChanged()
      {
      RaisePropertyChanged(fThisPeriodAddFeesTotalChangedEventArgs);
      RaisePropertyChanged(fThisPeriodAddTaxTotalChangedEventArgs);
      }

    /// <summary>
    /// Matches the incoming descriptor by reference against the two list descriptors and refreshes
    /// the matching group of totals. A null descriptor skips both checks. The base handler is
    /// always called afterwards.
    /// </summary>
    protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
      {
      if (aPropInfo != null)
        {
        if (ReferenceEquals(aPropInfo, PMainRecs))
          NotifyThisPeriodMainChanged();
        else if (ReferenceEquals(aPropInfo, PAddRecs))
          NotifyThisPeriodAddChanged();
        }

      base.OnChildPropertyChanged(aPropInfo);
      }

    /// <summary>
    /// With no owning document, this falls back to today's date. Otherwise it returns the period
    /// begin date via Denull. The Year of this value drives the tax and limit calculations below.
    /// </summary>
    public DateTime ReportBegDate
      {
      get
        {
        if (Doc != null)
          return Doc.Period.BeginDate.Denull();
        else
          return DateTime.Today;
        }
      }

    #endregion

    #region permanent auto calc

    /// <summary>
    /// Runs the base step first, then loads corrections from the shared cache and fills the past
    /// sums. Taxes are recalculated after that, and only when both IsUnleashed and AutoCalc are
    /// true, so the tax step sees the refreshed past sums.
    /// </summary>
    protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
      {
      base.OnCalculateAfterLoading(aCachedData);

      var docCorrectionsList = GetDocCorrectionsForCalculation(aCachedData);
      IntRecalcPastSums(docCorrectionsList);

      if (IsUnleashed && AutoCalc)
        RecalcTaxes();
      }

    /// <summary>
    /// The cache entry is keyed "rsv.corrs" in the storage passed in, so every record computed with
    /// the same storage reuses one query result. The query runs only when the cached value is null
    /// and Doc is set. Without a Doc, null is returned and the fetch is tried again on the next
    /// call.
    /// </summary>
    private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
      {
      var ownCache = aCachedData["rsv.corrs"] as TCalcCache;
      if (ownCache == null)
        {
        ownCache = new TCalcCache();
        aCachedData["rsv.corrs"] = ownCache;
        }

      if (ownCache.DocCorrections == null)
        if (Doc != null)
          ownCache.DocCorrections = WcfDocQueries.CollectYearCorrections_Solo(Doc.Stream.ID, Doc.Period.ID,
            B2DocForms.Rsv.Type_Guid, false, false);

      return ownCache.DocCorrections;
      }

    /// <summary>
    /// Static version of the same query for bulk work. The result can be passed to RecalcOnLoad for
    /// each record so that the query runs once.
    /// </summary>
    public static YearDocCorrections PrepareMassive_RecalcOnLoad(DocSlot aDoc)
      {
      var docCorrectionsList = WcfDocQueries.CollectYearCorrections_Solo(aDoc.Stream.ID, aDoc.Period.ID,
            B2DocForms.Rsv.Type_Guid, false, false);
      return docCorrectionsList;
      }

    /// <summary>
    /// Refreshes the past sums first, with aCachedDocCorrs passed through unchanged (null by
    /// default). Taxes are recalculated only when AutoCalc is set and the caller is not read-only.
    /// </summary>
    public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs=null)
      {
      IntRecalcPastSums(aCachedDocCorrs);

      if (AutoCalc && (!aIsReadOnly))
        RecalcTaxes();
      }

    /// <summary>
    /// Recalculates only the past sums, using the same cached-corrections lookup as the after-load
    /// step. Taxes are not touched.
    /// </summary>
    public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
      {
      var docCorrectionsList = GetDocCorrectionsForCalculation(aCachedData);
      IntRecalcPastSums(docCorrectionsList);
      }

    /// <summary>
    /// Returns without changes when there is no document or the person ID is empty. Results are
    /// matched to existing rows by Code, taking the first match. Result items whose code has no row
    /// are skipped, so rows are never created here. Main rows receive four past values and add-rate
    /// rows receive two.
    /// </summary>
    private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
      {
      if (Doc == null)
        return;

      if (PfrPersonID.IsEmpty())
        return;

      var calcResult = WcfPfrFormQueries.Rsv2017_CalcPersonPastSums_Solo(Doc.Stream.ID, Doc.Period.ID,
        PfrPersonID, "*", "*", aCachedDocCorrs);

      foreach (var dItem in calcResult.MainItems)
        {
        var eNewRec = MainRecs.FirstOrDefault(x => x.Code == dItem.Code);
        if (eNewRec != null)
          {
          eNewRec.FeesPast = dItem.Fees;
          eNewRec.BasePast = dItem.Base;
          eNewRec.CivilBasePast = dItem.CivilBase;
          eNewRec.TaxPast = dItem.Tax;
          }
        }

      foreach (var dItem in calcResult.AddItems)
        {
        var eNewRec = AddRecs.FirstOrDefault(x => x.Code == dItem.Code);
        if (eNewRec != null)
          {
          eNewRec.FeesPast = dItem.Fees;
          eNewRec.TaxPast = dItem.Tax;
          }
        }
      }

    /// <summary>
    /// Uses one year for every row, taken from ReportBegDate. Each row computes its own tax from
    /// that year.
    /// </summary>
    public void RecalcTaxes()
      {
      var ActualYear = ReportBegDate.Year;

      foreach (var dr in MainRecs)
        dr.RecalcTax(ActualYear);

      foreach (var dr in AddRecs)
        dr.RecalcTax(ActualYear);
      }

    #region подсчет баз для результирующих документов

    /// <summary>
    /// Caps each month's base so that the running total stays within the year's income limit. The
    /// running total starts at the sum of BasePast over all rows. For example, with a limit of
    /// 1000, a past sum of 900 and fees of 50, 80 and 20: month 1 gives 50 (total 950), month 2
    /// gives 50 (total reaches 1000), and month 3 gives 0. Rows are processed in list order, so
    /// earlier rows use up the limit first.
    /// </summary>
    public void RecalcMainBases()
      {
      var nDocYear = ReportBegDate.Year;
      var nBaseLimit = PfrRatesDicts.GetPfrImcomeLimit(nDocYear);

      //  сначала  находим базу превышения как сумму всех предыдущих периодов
      var nTopBasePeriod = 0m;
      foreach (var dr in MainRecs)
        nTopBasePeriod += dr.BasePast;

      decimal fees, resultBase;

      foreach (var dr in MainRecs)
        {
        for (int month = 1; month <= 3; month++)
          {
          fees = dr.GetFees(month);

          if (nTopBasePeriod + fees <= nBaseLimit)
            resultBase = fees;
          else if (nTopBasePeriod >= nBaseLimit)
            resultBase = 0;
          else
            resultBase = nBaseLimit - nTopBasePeriod;

          dr.SetBase(month, resultBase);
          nTopBasePeriod += resultBase;
          }
        }
      }

    /// <summary>
    /// Same capping, but only the given row gets new bases. Rows before it add their raw fees
    /// (Fees1+Fees2+Fees3) to the running total instead of computed bases. The loop stops at the
    /// given row, so later rows keep their values. If the row is not in MainRecs, no base is set.
    /// </summary>
    public void RecalcMainBasesInEditor(MainRec aCurrRec)
      {
      var nDocYear = ReportBegDate.Year;
      var nBaseLimit = PfrRatesDicts.GetPfrImcomeLimit(nDocYear);

      //  сначала  находим базу превышения как сумму всех предыдущих периодов
      var nTopBasePeriod = 0m;
      foreach (var dr in MainRecs)
        nTopBasePeriod += dr.BasePast;

      decimal fees, resultBase;

      foreach (var dr in MainRecs)
        {
        if (ReferenceEquals(dr, aCurrRec))
          {
          for (int month = 1; month <= 3; month++)
            {
            fees = dr.GetFees(month);
            if (nTopBasePeriod + fees <= nBaseLimit)
              resultBase = fees;
            else if (nTopBasePeriod >= nBaseLimit)
              resultBase = 0;
            else
              resultBase = nBaseLimit - nTopBasePeriod;

            dr.SetBase(month, resultBase);
            nTopBasePeriod += resultBase;
            }
          break;
          }
        else
          {
          nTopBasePeriod += dr.Fees1 + dr.Fees2 + dr.Fees3;
          }
        }
      }

    /// <summary>
    /// Returns null for a null or empty code. Otherwise it returns the first row with that code.
    /// When no row exists and aCreateIfNotExists is true, it creates a row with that code, appends
    /// it to MainRecs and returns it. With the default false, it returns null.
    /// </summary>
    public MainRec FindMainRec(string aCode, bool aCreateIfNotExists=false)
      {
      if (aCode.IsNullOrEmpty())
        return null;

      var eRec = MainRecs.FirstOrDefault(x => x.Code == aCode);
      if (eRec == null)
        {
        if (aCreateIfNotExists)
          {
          eRec = new MainRec();
          eRec.Code = aCode;
          MainRecs.Add(eRec);
          }
        }

      return eRec;
      }

    /// <summary>
    /// Same lookup and optional creation as FindMainRec, but over AddRecs.
    /// </summary>
    public AddRec FindAddRec(string aCode, bool aCreateIfNotExists = false)
      {
      if (aCode.IsNullOrEmpty())
        return null;

      var eRec = AddRecs.FirstOrDefault(x => x.Code == aCode);
      if (eRec == null)
        {
        if (aCreateIfNotExists)
          {
          eRec = new AddRec();
          eRec.Code = aCode;
          AddRecs.Add(eRec);
          }
        }

      return eRec;
      }

    #endregion

    /// <summary>
    /// Wrapper stored under the "rsv.corrs" cache key. Its DocCorrections field stays null until
    /// the first successful query.
    /// </summary>
    private class TCalcCache
      {
      public YearDocCorrections DocCorrections;
      }

    #endregion
    }
  }
