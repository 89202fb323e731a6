/*
 * Holds one person's service record for the 2017 format: a SNILS, the correction type and year, a
 * 31 December dismissal flag, an expected pension date, two charge flags, and the NpfRecs and
 * StageRecs child lists. Each value goes through GetProperty/SetProperty (or GetList) with a
 * static registered descriptor, and the static constructor binds part of them to cells. CorrType
 * and CorrYear are stored through the express fields together with the full-name fields.
 * GetActualPeriod and GetActualPeriodEx both call IntGetActualPeriod, which builds the reporting
 * range from CorrType, CorrYear, the document period, IsPension and MakeupDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
  /// <summary>
  /// The seven ISDPersonLinkSource members implemented here all return null, so linking by person
  /// gets only the SNILS from GetSnils and whatever the base record provides.
  /// </summary>
  internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, ISDPersonLinkSource, ISDPersonFioSource
  {
    #region Свойства
    /// <summary>
    /// Backing fields like this are touched only by GetProperty/SetProperty with the matching
    /// descriptor, and by AssignFrom, which copies them directly.
    /// </summary>
    private string fSnils;
    /// <summary>СНИЛС</summary>
    public static OiPropertyInfo<string> PSnils = RegisterProperty<string>(x => x.Snils, "СНИЛС");
    private PfrCorrType fCorrType;
    /// <summary>Тип сведений(исходная/дополняющая/уточняющая)</summary>
    public static OiPropertyInfo<PfrCorrType> PCorrType = RegisterProperty<PfrCorrType>(x => x.CorrType, "Тип сведений");
    private int fCorrYear;
    /// <summary>Дополняющая - за год</summary>
    public static OiPropertyInfo<int> PCorrYear = RegisterProperty<int>(x => x.CorrYear, "Дополняющая - за год");
    private bool fIsDismiss1231;
    /// <summary>Сведения об увольнении ЗЛ 31 декабря</summary>
    public static OiPropertyInfo<bool> PIsDismiss1231 = RegisterProperty<bool>(x => x.IsDismiss1231, "Сведения об увольнении ЗЛ 31 декабря");
    private DateTime? fMakeupDate;
    /// <summary>Предполагаемая дата установления пенсии</summary>
    public static OiPropertyInfo<DateTime?> PMakeupDate = RegisterProperty<DateTime?>(x => x.MakeupDate, "Предполагаемая дата установления пенсии");
    private bool fPensionMainCharges;
    /// <summary>Страховые взносы ОПС начислены (да/нет)</summary>
    public static OiPropertyInfo<bool> PPensionMainCharges = RegisterProperty<bool>(x => x.PensionMainCharges, "Страховые взносы ОПС начислены (да/нет)");
    private EnYesNoAbsent fPensionAddCharges;
    /// <summary>Страховые взносы по доптарифу начислены (да/нет/отсутствуют)</summary>
    public static OiPropertyInfo<EnYesNoAbsent> PPensionAddCharges = RegisterProperty<EnYesNoAbsent>(x => x.PensionAddCharges, "Страховые взносы по доптарифу начислены (да/нет/отсутствуют)");
    /// <summary>
    /// The list fields have no setters; GetList supplies them, and AssignFrom replaces them with
    /// duplicates of the source lists.
    /// </summary>
    private SDList<NpfRec> fNpfRecs;
    /// <summary>Уплата взносов досрочного негосударственного пенсионного страхования</summary>
    public static OiPropertyInfo<SDList<NpfRec>> PNpfRecs = RegisterList(x => x.NpfRecs, "Уплата взносов досрочного негосударственного пенсионного страхования");
    private SDList<StageRec> fStageRecs;
    /// <summary>Стажевые периоды</summary>
    public static OiPropertyInfo<SDList<StageRec>> PStageRecs = RegisterList(x => x.StageRecs, "Стажевые периоды");
    //-----//
    /// <summary>Если = True, то это корневая запись ОПИСИ ОПЦИЙ; = False - иначе - запись СВЕДЕНИЙ</summary>
    public bool IsOptions { get; protected set; }
    /// <summary>
    /// IsPension works like CorrType Correcting in IntGetActualPeriod: either one lets MakeupDate
    /// cut short the end of the period.
    /// </summary>
    public bool IsPension { get; protected set; }

    static RootRec()
    {
      // Runs once for the type, before first use, so every instance shares one set of cell rules.
      SetCellRules(GetCellRules());
    }

    /// <summary>Если = True, то это корневая запись ОПИСИ ОПЦИЙ; = False - иначе - запись СВЕДЕНИЙ</summary>
    public RootRec() : this(false, false) { }

    /// <summary>Если = True, то это корневая запись ОПИСИ ОПЦИЙ; = False - иначе - запись СВЕДЕНИЙ</summary>
    public RootRec(bool aIsOptions, bool aIsPension)
    {
      // Both flags are set only here, because their setters are protected.
      IsOptions = aIsOptions;
      IsPension = aIsPension;
    }

    public string Snils
    {
      get { return GetProperty(PSnils, ref fSnils); }
      set { SetProperty(PSnils, ref fSnils, value); }
    }
    public PfrCorrType CorrType
    {
      get { return GetProperty(PCorrType, ref fCorrType); }
      set { SetProperty(PCorrType, ref fCorrType, value); }
    }
    public int CorrYear
    {
      get { return GetProperty(PCorrYear, ref fCorrYear); }
      set { SetProperty(PCorrYear, ref fCorrYear, value); }
    }
    public bool IsDismiss1231
    {
      get { return GetProperty(PIsDismiss1231, ref fIsDismiss1231); }
      set { SetProperty(PIsDismiss1231, ref fIsDismiss1231, value); }
    }
    public DateTime? MakeupDate
    {
      get { return GetProperty(PMakeupDate, ref fMakeupDate); }
      set { SetProperty(PMakeupDate, ref fMakeupDate, value); }
    }
    public bool PensionMainCharges
    {
      get { return GetProperty(PPensionMainCharges, ref fPensionMainCharges); }
      set { SetProperty(PPensionMainCharges, ref fPensionMainCharges, value); }
    }
    public EnYesNoAbsent PensionAddCharges
    {
      get { return GetProperty(PPensionAddCharges, ref fPensionAddCharges); }
      set { SetProperty(PPensionAddCharges, ref fPensionAddCharges, value); }
    }
    public SDList<NpfRec> NpfRecs
    {
      get { return GetList(PNpfRecs, ref fNpfRecs); }
    }
    public SDList<StageRec> StageRecs
    {
      get { return GetList(PStageRecs, ref fStageRecs); }
    }
    #endregion

    #region Обработка ячеек

    /// <summary>
    /// Lists are mapped to a count key with ListDimension.Tables. CorrType and CorrYear have no
    /// rule here, because they travel through the express fields.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      return new List<PropertyToCellRule>(new PropertyToCellRule[]
      {
        Rule_String(PSnils, PfrKey.SzvStageSnils),
        Rule_Bool(PIsDismiss1231, PfrKey.SzvStageIsDismiss1231),
        Rule_List(PStageRecs, PfrKey.SzvStageStageRecsCount, ListDimension.Tables),
        Rule_Date(PMakeupDate, PfrKey.SzvStageMakeupDate),
        Rule_Bool(PPensionMainCharges, PfrKey.SzvStagePensionMainCharges),
        Rule_Enum(PPensionAddCharges, PfrKey.SzvStagePensionAddCharges),
        Rule_List(PNpfRecs, PfrKey.SzvStageNpfRecsCount, ListDimension.Tables),
      });
    }
    #endregion Обработка ячеек

    #region Сохранение/чтение в/из Express-полей
    protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
    {
      ReadFioFieldsFromStorage(aExFields);
      // The storage keeps the correction type as an int, so the cast must match the PfrCorrType
      // values. The RepYear slot holds CorrYear.
      CorrType = (PfrCorrType)aExFields.CorrType;
      CorrYear = aExFields.RepYear;
    }

    protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
    {
      // Write mirrors the read above, with the same fields in the same slots, so a write followed
      // by a read restores CorrType and CorrYear.
      WriteFioFieldsToStorage(aExFields);
      aExFields.CorrType = (int)CorrType;
      aExFields.RepYear = CorrYear;
    }
    #endregion

    #region IDuplicable<RootRec> Members

    public override void AssignFrom(RootRec aSrc)
    {
      // The base copies its shared state first. The fields below are then copied without going
      // through SetProperty.
      base.AssignFrom(aSrc);

      fCorrType = aSrc.fCorrType;
      fCorrYear = aSrc.fCorrYear;
      fSnils = aSrc.fSnils;
      fIsDismiss1231 = aSrc.fIsDismiss1231;
      // The list is duplicated so that the copy and the source do not share child records.
      fStageRecs = aSrc.fStageRecs.Duplicate();
      fMakeupDate = aSrc.fMakeupDate;
      fPensionMainCharges = aSrc.fPensionMainCharges;
      fPensionAddCharges = aSrc.fPensionAddCharges;

      fNpfRecs = aSrc.fNpfRecs.Duplicate();
    }

    #endregion

    public override string GetSnils()
    {
      return Snils;
    }

    /// <summary>
    /// Начало календарного года отчётного периода.
    /// </summary>
    public DateTime ReportBegDate
    {
      get
      {
        // Gives 1 January of the document period's begin year. For example, a period beginning
        // 2018-04-01 gives 2018-01-01. With no document it gives 1 January of today's year.
        return Doc != null
          ? new DateTime(Doc.Period.BeginDate.Value.Year, 1, 1)
          : new DateTime(DateTime.Today.Year, 1, 1);
      }
    }

    /// <summary>
    /// Календарный год отчётного периода.
    /// </summary>
    public int ReportYear
    {
      get
      {
        // Gives the year from Doc.Period.Year, not from BeginDate as ReportBegDate does. With no
        // document it gives today's year.
        return Doc != null
          ? Doc.Period.Year
          : DateTime.Today.Year;
      }
    }

    // Механизм получения фактического периода отчётности документа (по формам ПФР)    Общее замечание:
    //   корректировочные сведения по пенсии всегда представляются за календарный год.
    //   это и является причиной того, что здесь возможно добавлять перегруженные варианты для различных документов.

    /// <summary>
    /// Возвращает фактический период сведений (для нового формата "2017"). За критерий взят IsPension. Чтобы обработать
    /// случай IsPension - нужно использовать MakeupDate.  
    /// </summary>
    public ValueTuple<DateTime, DateTime> GetActualPeriod()
    {
      DateTime aBeg, aEnd;
      string aErrorMessage;

      // The error message is thrown away here. Callers that need it use GetActualPeriodEx.
      IntGetActualPeriod(out aBeg, out aEnd, out aErrorMessage);

      return new ValueTuple<DateTime, DateTime>(aBeg, aEnd);
    }
    /// <summary>
    /// Возвращает фактический период сведений (для нового формата "2017"). За критерий взят IsPension. Чтобы обработать
    /// случай IsPension - нужно использовать MakeupDate.  
    /// </summary>
    public ValueTuple<DateTime, DateTime, string> GetActualPeriodEx()
    {
      DateTime aBeg, aEnd;
      string aErrorMessage;

      IntGetActualPeriod(out aBeg, out aEnd, out aErrorMessage);

      return new ValueTuple<DateTime, DateTime, string>(aBeg, aEnd, aErrorMessage);
    }

    /// <summary>
    /// Возвращает фактический период сведений (для нового формата "2017").
    /// </summary>
    private void IntGetActualPeriod(out DateTime rDateBeg, out DateTime rDateEnd, out string rErrorMessage)
    {
      // Null means the period was found with no problem. Messages below are only ever added to it.
      rErrorMessage = null;

      if (CorrType == PfrCorrType.Additional)
      {
        // Additional records always cover the whole CorrYear. For example, 2019 gives 2019-01-01
        // to 2019-12-31, and the document period is ignored.
        if (CorrYear > 2000)
        {
          rDateBeg = new DateTime(CorrYear, 1, 1);
          rDateEnd = new DateTime(CorrYear, 12, 31);
          return;
        }
        // When the year is 2000 or lower, the message is kept but the code goes on, so the
        // document period still supplies the dates.
        rErrorMessage = "Не указан год, за который подаются дополняющие сведения.";
      }

      // Each link in the chain is checked, because the dates come from Period.BeginDate.Value.
      if (Doc != null && Doc.Period != null && Doc.Period.BeginDate != null)
      {
        int aYear = Doc.Period.BeginDate.Value.Year;

        rDateBeg = new DateTime(aYear, 1, 1);
        rDateEnd = new DateTime(aYear, 12, 31);

        // For Correcting or pension records the end can move back to MakeupDate. For example,
        // begin 2018-04-01 and MakeupDate 2018-06-15 give 2018-01-01 to 2018-06-15. A MakeupDate
        // that Stuff.BetweenDates places outside the year leaves the end at 31 December.
        if (CorrType == PfrCorrType.Correcting || IsPension)
        {
          if (MakeupDate != null && Stuff.BetweenDates(MakeupDate.Value, rDateBeg, rDateEnd))
          {
            rDateEnd = MakeupDate.Value;
          }
        }
      }
      else
      {
        // With no document period, today's calendar year is used, so both out dates are still set.
        int aYear = DateTime.Today.Year;
        rDateBeg = new DateTime(aYear, 1, 1);
        rDateEnd = new DateTime(aYear, 12, 31);

        // Stuff.Combine appends to any earlier Additional-year message, so both problems can be
        // reported together.
        rErrorMessage = Stuff.Combine(rErrorMessage, " ", "Не указан документ, содержащий сведения.");
      }
    }

    #region IFieldsHasheable Members

    /// <summary>
    /// Every stored field, including both child lists, goes to the hasher. IsOptions and IsPension
    /// are not included, so they do not change the hash.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
        aHasher.Add(Snils);
        aHasher.AddEnum(CorrType);
        aHasher.Add(CorrYear);
        aHasher.Add(IsDismiss1231);
        aHasher.Add(StageRecs.AsEnumerable());
        aHasher.Add(MakeupDate);
        aHasher.Add(PensionMainCharges);
        aHasher.AddEnum(PensionAddCharges);
        aHasher.Add(NpfRecs.AsEnumerable());
    }

    #endregion

    #region ISDPersonLinkSource Members

    /// <summary>
    /// RootRec does not hold a birth date, so the link source has none to give.
    /// </summary>
    DateTime? ISDPersonLinkSource.PersonBirthDate
    {
      get { return null; }
    }

    /// <summary>
    /// No identity document is kept on this record, so every passport member below also returns
    /// null.
    /// </summary>
    int? ISDPersonLinkSource.PersonPassportCertType
    {
      get { return null; }
    }

    string ISDPersonLinkSource.PersonPassportSeries
    {
      get { return null; }
    }

    string ISDPersonLinkSource.PersonPassportNumber
    {
      get { return null; }
    }

    string ISDPersonLinkSource.PersonPassportSeriesAndNumber
    {
      get { return null; }
    }

    /// <summary>
    /// Residence status and citizenship are not stored here either, so both return null.
    /// </summary>
    PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus
    {
      get { return null; }
    }

    int? ISDPersonLinkSource.PersonCitizenshipID
    {
      get { return null; }
    }

    #endregion
  }
}
