/*
 * Holds the root record of one register entry: a person's identifiers, birth date and
 * special-birth-date parts, citizenship, status, three presence flags, two application groups and
 * three child lists. The static constructor registers a descriptor for each property with the base
 * record and then installs the cell-mapping rules built from those descriptors. Every accessor
 * routes through the base GetProperty/SetProperty with its descriptor and backing field. The
 * storage express fields carry only the FIO, identifiers, birth date and a packed three-character
 * flag string. AssignFrom copies the backing fields and duplicates the lists, AddToHasher feeds
 * the registered values in a fixed order, and the Clear methods reset whole groups.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
  // ============================================================
  // Реестр. Внутренние метод
  // ============================================================


  /// <summary>
  /// Корневая запись панели реестра
  /// </summary>
  internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable {

    //------------------------------------------------------------
    // Список свойств журнала реестра
    //------------------------------------------------------------
    /// <summary>
    /// Принудительная разметка полей для подсборки отчетов!
    /// </summary>
    static RootRec() {
      PSnils = RegisterProperty(x => x.Snils, "СНИЛС");
      PInn   = RegisterProperty(x => x.Inn, "ИНН");
      PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");
      PIsSbd             = RegisterProperty(x => x.IsSbd, "Признак: Особая дата рождения");
      PSbdDay            = RegisterProperty(x => x.SbdDay, "Особая дата рождения: день");
      PSbdMonth          = RegisterProperty(x => x.SbdMonth, "Особая дата рождения: месяц");
      PSbdYear           = RegisterProperty(x => x.SbdYear, "Особая дата рождения: год");
      PCitizenshipID     = RegisterProperty(x => x.CitizenshipID, "Гражданство");
      PStatusCode        = RegisterProperty(x => x.StatusCode, "Статус ЗЛ");
      PIsSzvTd         = RegisterProperty(x => x.IsSzvTd, "Наличие СЗВ-ТД");
      PIsSzvStage      = RegisterProperty(x => x.IsSzvStage, "Наличие СЗВ-СТАЖ");
      PIsDsv           = RegisterProperty(x => x.IsDsv, "Наличие ДСВ-3");
      PTd_ContAppIsPresent = RegisterProperty(x => x.Td_ContAppIsPresent, "Заявление о продлении: наличие");
      PTd_ContAppDate     = RegisterProperty(x => x.Td_ContAppDate, "Заявление о продлении: дата");
      PTd_ContAppStatus   = RegisterProperty(x => x.Td_ContAppStatus, "Заявление о продлении: статус");
      PTd_GetAppIsPresent = RegisterProperty(x => x.Td_GetAppIsPresent, "Заявление о продлении: наличие");
      PTd_GetAppDate     = RegisterProperty(x => x.Td_GetAppDate, "Заявление о продлении: дата");
      PTd_GetAppStatus   = RegisterProperty(x => x.Td_GetAppStatus, "Заявление о продлении: статус");
      // Lists are registered with RegisterList rather than RegisterProperty; their descriptors are
      // typed OiPropertyInfo over SDList, and GetList later reads them.
      PTd_Events = RegisterList(x => x.Td_Events, "Список мероприятий кадрового учета");
      PStageBlocks = RegisterList(x => x.StageBlocks, "Стажевые блоки");
      PDsvEntries = RegisterList(x => x.DsvEntries, "Элементы оплаты ДСВ");
      // This has to come last in the static constructor, because the rule list is built from the
      // descriptors assigned above.
      SetCellRules(GetCellRules());
    }

    //------------------------------------------------------------
    // Конструктор
    //------------------------------------------------------------
    /// <summary> Принудительная инициализация</summary>
    public RootRec() : this(false, false) { }
    //------------------------------------------------------------
    /// <summary> Конструктор </summary>
    public RootRec(bool aIsTd, bool aIsOptions) {
      // IsTd and IsOptions are plain auto-properties, not registered descriptors. They take no
      // part in cell rules or hashing, the field copies in AssignFrom leave them out, and the
      // parameterless constructor leaves both false.
      IsTd = aIsTd;
      IsOptions = aIsOptions;
    }

    //------------------------------------------------------------
    // Опции формирования
    //------------------------------------------------------------

    /// <summary> Вариант подсчета </summary>
    public bool IsOptions { get; protected set; }

    /// <summary> Вариант подсчета </summary>
    public bool IsTd { get; protected set; }

    #region Members ---------------------------------------------

    public string Snils {
      // Each accessor passes its descriptor together with the backing field by ref, so the base
      // class reads and writes the field; what it does on top of that is decided in the base
      // record.
      get { return GetProperty(PSnils, ref fSnils); }
      set { SetProperty(PSnils, ref fSnils, value); }
    }
    /// <summary>
    /// Backing fields are assigned directly by AssignFrom, which bypasses SetProperty.
    /// </summary>
    private string fSnils;
    /// <summary> Обязательно</summary>
    public static SDRecordBase<RootRec>.OiPropertyInfo<string> PSnils;

    public string Inn {
      get { return GetProperty(PInn, ref fInn); }
      set { SetProperty(PInn, ref fInn, value); }
    }
    private string fInn;
    /// <summary> Обязательно</summary>
    public static SDRecordBase<RootRec>.OiPropertyInfo<string> PInn;

    /// <summary>
    /// Snils, Inn and BirthDate have no cell rule in GetCellRules; they are persisted only through
    /// the express fields in ReadExpressFieldsFromStorage and WriteExpressFieldsToStorage.
    /// </summary>
    public DateTime? BirthDate {
      get { return GetProperty(PBirthDate, ref fBirthDate); }
      set { SetProperty(PBirthDate, ref fBirthDate, value); }
    }
    private DateTime? fBirthDate;
    /// <summary> Не обязательно</summary>
    public static SDRecordBase<RootRec>.OiPropertyInfo<DateTime?> PBirthDate;

    /// <summary> Не обязательно</summary>
    public bool IsSbd {
      // IsSbd is the flag for the special birth date; SbdDay, SbdMonth and SbdYear hold its parts
      // as separate ints, each defaulting to 0 until set.
      get { return GetProperty(PIsSbd, ref fIsSbd); }
      set { SetProperty(PIsSbd, ref fIsSbd, value); }
    }
    private bool fIsSbd;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PIsSbd;

    /// <summary> Не обязательно</summary>
    public int SbdDay {
      get { return GetProperty(PSbdDay, ref fSbdDay); }
      set { SetProperty(PSbdDay, ref fSbdDay, value); }
    }
    private int fSbdDay;
    public static SDRecordBase<RootRec>.OiPropertyInfo<int> PSbdDay;

    /// <summary> Не обязательно</summary>
    public int SbdMonth {
      get { return GetProperty(PSbdMonth, ref fSbdMonth); }
      set { SetProperty(PSbdMonth, ref fSbdMonth, value); }
    }
    private int fSbdMonth;
    public static SDRecordBase<RootRec>.OiPropertyInfo<int> PSbdMonth;

    /// <summary> Не обязательно</summary>
    public int SbdYear {
      get { return GetProperty(PSbdYear, ref fSbdYear); }
      set { SetProperty(PSbdYear, ref fSbdYear, value); }
    }
    private int fSbdYear;
    public static SDRecordBase<RootRec>.OiPropertyInfo<int> PSbdYear;

    /// <summary> Не обязательно</summary>
    public int? CitizenshipID {
      // Nullable int; its cell rule is the only one created with CellRuleOptions.Nullable, so null
      // and 0 stay distinct values.
      get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
      set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
    }
    private int? fCitizenshipID;
    public static SDRecordBase<RootRec>.OiPropertyInfo<int?> PCitizenshipID;

    public string StatusCode {
      get { return GetProperty(PStatusCode, ref fStatusCode); }
      set { SetProperty(PStatusCode, ref fStatusCode, value); }
    }
    private string fStatusCode;
    /// <summary>Обязательно</summary>
    public static SDRecordBase<RootRec>.OiPropertyInfo<string> PStatusCode;
    
    /// <summary>
    /// IsSzvTd, IsSzvStage and IsDsv have no cell rules; each is stored as one character of ExData1
    /// in the express fields.
    /// </summary>
    public bool IsSzvTd {
      get { return GetProperty(PIsSzvTd, ref fIsSzvTd); }
      set { SetProperty(PIsSzvTd, ref fIsSzvTd, value); }
    }
    private bool fIsSzvTd;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PIsSzvTd;

    public bool IsSzvStage {
      get { return GetProperty(PIsSzvStage, ref fIsSzvStage); }
      set { SetProperty(PIsSzvStage, ref fIsSzvStage, value); }
    }
    private bool fIsSzvStage;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PIsSzvStage;

    public bool IsDsv {
      get { return GetProperty(PIsDsv, ref fIsDsv); }
      set { SetProperty(PIsDsv, ref fIsDsv, value); }
    }
    private bool fIsDsv;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PIsDsv;


    // ---------------------------
    public bool Td_ContAppIsPresent {
      // The presence flag is separate from the date and status below, and Is_TdContAppEmpty does
      // not look at it.
      get { return GetProperty(PTd_ContAppIsPresent, ref fTd_ContAppIsPresent); }
      set { SetProperty(PTd_ContAppIsPresent, ref fTd_ContAppIsPresent, value); }
    }
    private bool fTd_ContAppIsPresent;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PTd_ContAppIsPresent;

    // -------------------

    /// <summary> "Дата подачи заявления о продлении трудового договора." Required="false" Dimension="Single" </summary>
    public DateTime? Td_ContAppDate {
      get { return GetProperty(PTd_ContAppDate, ref fTd_ContAppDate); }
      set { SetProperty(PTd_ContAppDate, ref fTd_ContAppDate, value); }
    }
    private DateTime? fTd_ContAppDate;
    public static SDRecordBase<RootRec>.OiPropertyInfo<DateTime?> PTd_ContAppDate;

    // -------------------

    /// <summary> "Решение по заявлению о продлении: положительное / отрицательное / не указано" Required="false" Dimension="Single" </summary>
    public EnTdAppState Td_ContAppStatus {
      get { return GetProperty(PTd_ContAppStatus, ref fTd_ContAppStatus); }
      set { SetProperty(PTd_ContAppStatus, ref fTd_ContAppStatus, value); }
    }
    private EnTdAppState fTd_ContAppStatus;
    public static SDRecordBase<RootRec>.OiPropertyInfo<EnTdAppState> PTd_ContAppStatus;

    // ---------------------------
    public bool Td_GetAppIsPresent {
      get { return GetProperty(PTd_GetAppIsPresent, ref fTd_GetAppIsPresent); }
      set { SetProperty(PTd_GetAppIsPresent, ref fTd_GetAppIsPresent, value); }
    }
    private bool fTd_GetAppIsPresent;
    public static SDRecordBase<RootRec>.OiPropertyInfo<bool> PTd_GetAppIsPresent;

    // -------------------

    /// <summary> "Дата подачи заявления о получении оригиналов документов." Required="false" Dimension="Single" </summary>
    public DateTime? Td_GetAppDate {
      get { return GetProperty(PTd_GetAppDate, ref fTd_GetAppDate); }
      set { SetProperty(PTd_GetAppDate, ref fTd_GetAppDate, value); }
    }
    private DateTime? fTd_GetAppDate;
    public static SDRecordBase<RootRec>.OiPropertyInfo<DateTime?> PTd_GetAppDate;

    // -------------------

    /// <summary> "Решение по заявлению об отправлении: положительное / отрицательное / не указано" Required="false" Dimension="Single" </summary>
    public EnTdAppState Td_GetAppStatus {
      get { return GetProperty(PTd_GetAppStatus, ref fTd_GetAppStatus); }
      set { SetProperty(PTd_GetAppStatus, ref fTd_GetAppStatus, value); }
    }
    private EnTdAppState fTd_GetAppStatus;
    public static SDRecordBase<RootRec>.OiPropertyInfo<EnTdAppState> PTd_GetAppStatus;

    // CM:Td_Events ---------------------
    public SDList<TdEventRec> Td_Events => GetList(PTd_Events, ref fTd_Events);

    /// <summary>
    /// The list property has no setter, so callers work on the instance returned by GetList; the
    /// Clear methods below empty these lists in place.
    /// </summary>
    private SDList<TdEventRec> fTd_Events;
    public static OiPropertyInfo<SDList<TdEventRec>> PTd_Events;

    // CM:StageBlocks -------------------
    public SDList<StBlockRec> StageBlocks => GetList(PStageBlocks, ref fStageBlocks);

    private SDList<StBlockRec> fStageBlocks;
    public static OiPropertyInfo<SDList<StBlockRec>> PStageBlocks;

    // CM:DsvEntries -----------------
    public SDList<DsvEntryRec> DsvEntries => GetList(PDsvEntries, ref fDsvEntries);

    private SDList<DsvEntryRec> fDsvEntries;
    public static OiPropertyInfo<SDList<DsvEntryRec>> PDsvEntries;

    //------------------------------------------------------------
    // Списки правил маппинга журнала ВСЕГО реестра
    //------------------------------------------------------------
    protected static List<PropertyToCellRule> GetCellRules() {
      // One rule per cell-stored property: scalars through the typed Rule_* helpers keyed by
      // PfrKey, and each list through Rule_List with a count key and ListDimension.Tables.
      var anRules = new List<PropertyToCellRule> {
        // Свойства
        Rule_Bool(PIsSbd,   PfrKey.EfsIsSbd),
        Rule_Int(PSbdDay,   PfrKey.EfsSbdDay),
        Rule_Int(PSbdMonth, PfrKey.EfsSbdMonth),
        Rule_Int(PSbdYear,  PfrKey.EfsSbdYear),
        Rule_Int(PCitizenshipID, PfrKey.EfsCitizenshipID, CellRuleOptions.Nullable),
        Rule_String(PStatusCode, PfrKey.EfsStatusCode),
        Rule_Bool(PTd_ContAppIsPresent,     PfrKey.EfsTd_ContAppIsPresent),
        Rule_Date(PTd_ContAppDate,          PfrKey.EfsTd_ContAppDate),
        Rule_Enum(PTd_ContAppStatus,        PfrKey.EfsTd_ContAppStatus),
        Rule_Bool(PTd_GetAppIsPresent,      PfrKey.EfsTd_GetAppIsPresent),
        Rule_Date(PTd_GetAppDate,           PfrKey.EfsTd_GetAppDate),
        Rule_Enum(PTd_GetAppStatus,         PfrKey.EfsTd_GetAppStatus),
        Rule_List(PTd_Events,     PfrKey.EfsTd_EventsCount, ListDimension.Tables),
        Rule_List(PStageBlocks,   PfrKey.EfsStageBlocksCount, ListDimension.Tables),
        Rule_List(PDsvEntries,    PfrKey.EfsDsvEntriesCount, ListDimension.Tables),
      };
      // The list is freshly built on each call; the static constructor calls it once and passes
      // the result to SetCellRules.
      return anRules;
    }


    #endregion Members ------------------------------------------

    #region ISDRecord<SDRootRecordBase> -------------------------

    protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields) {
      // FIO fields are read through the base helper first, then identifiers and birth date are
      // copied one to one.
      ReadFioFieldsFromStorage(aExFields);
      Snils = aExFields.Snils;
      Inn = aExFields.Inn;
      BirthDate = aExFields.BirthDate;
      // Flags are decoded by position in ExData1: index 0 must be 'A', index 1 'B', index 2 'C'.
      // Any other character at a position reads as false; for example "A2C" gives IsSzvTd true,
      // IsSzvStage false, IsDsv true.
      IsSzvTd = aExFields.ExData1.XSubstring(0, 1) == "A";
      IsSzvStage = aExFields.ExData1.XSubstring(1, 1) == "B";
      IsDsv = aExFields.ExData1.XSubstring(2, 1) == "C";
    }
    protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields) {
      // Mirrors ReadExpressFieldsFromStorage field for field, so a write followed by a read
      // round-trips the FIO, identifiers, birth date and the three flags.
      WriteFioFieldsToStorage(aExFields);
      aExFields.Snils = Snils;
      aExFields.Inn = Inn;
      aExFields.BirthDate = BirthDate;
      aExFields.ExData1 = $"{(IsSzvTd ? 'A' : '1')}{(IsSzvStage ? 'B' : '2')}{(IsDsv ? 'C' : '3')}";
    }

    /// <summary> присвоить соответствующие свойства другой записи</summary>
    public override void AssignFrom(RootRec aSrc) {
      // The base part is copied first, then every backing field of this class. Scalars and strings
      // are assigned as they are, while the three lists are duplicated so that the two records do
      // not share list instances.
      base.AssignFrom(aSrc);
      fSnils = aSrc.fSnils;
      fInn = aSrc.fInn;
      fBirthDate = aSrc.fBirthDate;
      fIsSbd = aSrc.fIsSbd;
      fSbdDay = aSrc.fSbdDay;
      fSbdMonth = aSrc.fSbdMonth;
      fSbdYear = aSrc.fSbdYear;
      fCitizenshipID = aSrc.fCitizenshipID;
      fStatusCode = aSrc.fStatusCode;
      fIsSzvTd = aSrc.fIsSzvTd;
      fIsSzvStage = aSrc.fIsSzvStage;
      fIsDsv = aSrc.fIsDsv;
      fTd_ContAppIsPresent = aSrc.fTd_ContAppIsPresent;
      fTd_ContAppDate = aSrc.fTd_ContAppDate;
      fTd_ContAppStatus = aSrc.fTd_ContAppStatus;
      fTd_GetAppIsPresent = aSrc.fTd_GetAppIsPresent;
      fTd_GetAppDate = aSrc.fTd_GetAppDate;
      fTd_GetAppStatus = aSrc.fTd_GetAppStatus;
      // The Duplicate calls read the source's backing fields directly, not the Td_Events,
      // StageBlocks and DsvEntries properties, so GetList is not invoked on the source here.
      fTd_Events = aSrc.fTd_Events.Duplicate();
      fStageBlocks = aSrc.fStageBlocks.Duplicate();
      fDsvEntries = aSrc.fDsvEntries.Duplicate();
    }

    #endregion ISDRecord<SDRootRecordBase> ---------------------

    #region IFieldsHasheable ------------------------------------

    /// <summary>
    /// Adds values in a fixed order: scalars first, enums through AddEnum, then the three child
    /// lists through the generic Add. Changing the order, or adding or removing a value, changes
    /// the hash produced for the same data.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
      aHasher.Add(Snils);
      aHasher.Add(Inn);
      aHasher.Add(BirthDate);
      aHasher.Add(IsSbd);
      aHasher.Add(SbdDay);
      aHasher.Add(SbdMonth);
      aHasher.Add(SbdYear);
      aHasher.Add(CitizenshipID);
      aHasher.Add(StatusCode);
      aHasher.Add(IsSzvTd);
      aHasher.Add(IsSzvStage);
      aHasher.Add(IsDsv);
      aHasher.Add(Td_ContAppIsPresent);
      aHasher.Add(Td_ContAppDate);
      aHasher.AddEnum(Td_ContAppStatus);
      aHasher.Add(Td_GetAppIsPresent);
      aHasher.Add(Td_GetAppDate);
      aHasher.AddEnum(Td_GetAppStatus);
  
      aHasher.Add<TdEventRec>(Td_Events);
      aHasher.Add<StBlockRec>(StageBlocks);
      aHasher.Add<DsvEntryRec>(DsvEntries);
    }
    #endregion IFieldsHasheable

    #region Services --------------------------------------------

    /// <summary> Взять ИНН</summary>
    public override string GetInn() {
      // Overrides the base lookup by returning the registered Inn property as it is, including
      // null.
      return Inn;
    }

    /// <summary> Взять СНИЛС</summary>
    public override string GetSnils() {
      // Returns the Snils property directly, with no formatting applied.
      return this.Snils;
    }

    /// <summary> Признак: заявление пуст </summary>
    public bool Is_TdContAppEmpty() {
      // The application counts as empty when it has no date (per NotNullOrEmpty) and its status is
      // still None. Td_ContAppIsPresent is not checked, so a record with the flag true, a null
      // date and status None is still reported empty.
      if (Td_ContAppDate.NotNullOrEmpty()) return false;
      if (Td_ContAppStatus != EnTdAppState.None) return false;
      return true;
    }

    /// <summary> Признак: заявление пуст</summary>
    public bool Is_TdGetAppEmpty() {
      // Same test as Is_TdContAppEmpty, applied to the document-retrieval application fields;
      // Td_GetAppIsPresent is likewise ignored.
      if (Td_GetAppDate.NotNullOrEmpty()) return false;
      if (Td_GetAppStatus != EnTdAppState.None) return false;
      return true;
    }

    public void ClearSzvTd() {
      // Resets both application groups to their defaults (false, null, None) through the property
      // setters and empties the events list. IsSzvTd itself is left unchanged.
      Td_ContAppIsPresent = false;
      Td_ContAppDate = null;
      Td_ContAppStatus = EnTdAppState.None;
      Td_GetAppIsPresent = false;
      Td_GetAppDate = null;
      Td_GetAppStatus = EnTdAppState.None;
      Td_Events.Clear();
    }
    
    public void ClearSzvStages() {
      // Empties the stage blocks in place; IsSzvStage keeps its current value.
      StageBlocks.Clear();
    }

    public void ClearDsv() {
      // Empties the DSV payment entries in place; IsDsv keeps its current value.
      DsvEntries.Clear();
    }
    
    #endregion Services  ---------------------------------------

  } //endclass RootRec
} // endnm
