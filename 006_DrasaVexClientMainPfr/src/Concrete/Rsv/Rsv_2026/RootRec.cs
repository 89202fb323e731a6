/*
 * Holds one person's record in a subdocument: identity fields, a correction type, two settings
 * flags, and two lists of per-code payment rows (MainRecs and AddRecs). Every stored value goes
 * through an OiPropertyInfo descriptor registered in the static constructor, which also installs
 * the sheet-cell rules and the IsCancelling-on-CorrType dependency. After loading, past-period
 * sums are fetched by a server query that takes the year's corrections, cached under one key in
 * the shared calc cache. The results are written into each matching row and into the AllXxxPast
 * totals; when auto-calculation is on, each row then recalculates its tax for the report year.
 * Current and total sums are computed on demand from the rows, and their change notifications are
 * raised whenever a child list reports a change.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;

#endregion

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
 {
 /// <summary>
 /// Besides the base record behaviour, the class supplies a field hash, person-link data and FIO
 /// data. The FIO values Surname, Name and Patronymic, used by the hasher, come from the base
 /// class.
 /// </summary>
 internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, ISDPersonLinkSource, ISDPersonFioSource, IOiFio
   {
   //-------------- инфраструктура ---------------

     private string fSnils;
     public static OiPropertyInfo<string> PSnils;
     private string fInn;
     public static OiPropertyInfo<string> PInn;
     private DateTime? fBirthDate;
     public static OiPropertyInfo<DateTime?> PBirthDate;
     private int? fCitizenshipID;
     public static OiPropertyInfo<int?> PCitizenshipID;
     private BioGender fGender;
     public static OiPropertyInfo<BioGender> PGender;
     private int? fCertType;
     public static OiPropertyInfo<int?> PCertType;
     private string fSeriesNumber;
     public static OiPropertyInfo<string> PSeriesNumber;
     private PfrCorrType fCorrType;
     public static OiPropertyInfo<PfrCorrType> PCorrType;
     /// <summary>
     /// PIsCancelling has no backing field of its own: IsCancelling reads and writes fCorrType
     /// through PCorrType.
     /// </summary>
     public static OiPropertyInfo<bool> PIsCancelling;
     private bool fAutoCalc;
     public static OiPropertyInfo<bool> PAutoCalc;
     private SDList<MainRec> fMainRecs;
     public static OiPropertyInfo<SDList<MainRec>> PMainRecs;
     private SDList<AddRec> fAddRecs;
     public static OiPropertyInfo<SDList<AddRec>> PAddRecs;
     private bool fCopyCorrOrigin;
     public static OiPropertyInfo<bool> PCopyCorrOrigin;
     private bool fExportAllMonths;
     public static OiPropertyInfo<bool> PExportAllMonths;

     /// <summary>
     /// Every descriptor is registered before SetCellRules and BuildDependencies run, because both
     /// read these static fields. Reordering the statements would hand them null descriptors.
     /// </summary>
     static RootRec()
       {
       PSnils = RegisterProperty(x => x.Snils, "СНИЛС");
       PInn = RegisterProperty(x => x.Inn, "ИНН");
       PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");
       PCitizenshipID = RegisterProperty(x => x.CitizenshipID, "Гражданство");
       PGender = RegisterProperty(x => x.Gender, "Пол");
       PCertType = RegisterProperty(x => x.CertType, "Тип документа");
       PSeriesNumber = RegisterProperty(x => x.SeriesNumber, "Серия, номер (через пробел)");
       PCorrType = RegisterProperty(x => x.CorrType, "Тип справки");
       PIsCancelling = RegisterProperty(x => x.IsCancelling, "Справка является аннулирующей");
       PAutoCalc = RegisterProperty(x => x.AutoCalc, "Авторасчет сумм исчисленных взносов");
       PMainRecs = RegisterList(x => x.MainRecs, "Сведения о сумме выплат");
       PAddRecs = RegisterList(x => x.AddRecs, "Сведения о выплатах по дополнительному тарифу");
       PCopyCorrOrigin = RegisterProperty(x => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)");
       PExportAllMonths = RegisterProperty(x => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)");
       SetCellRules(GetCellRules());
       // Registers PIsCancelling as dependent on PCorrType, so a change of CorrType is also
       // reported as a change of IsCancelling.
       BuildDependencies();
       }
     public RootRec() : this(false)
       {
       }
     /// <summary>
     /// aIsOptions marks the instance that holds settings. Only such an instance adds
     /// CopyCorrOrigin and ExportAllMonths to the field hash.
     /// </summary>
     public RootRec(bool aIsOptions)
       {
       IsOptions = aIsOptions;
       }
     public bool IsOptions { get; protected set; }
   //-------------- свойства ---------------
     public string Snils
       {
       get { return GetProperty(PSnils, ref fSnils); }
       set { SetProperty(PSnils, ref fSnils, value); }
       }
     public string Inn
       {
       get { return GetProperty(PInn, ref fInn); }
       set { SetProperty(PInn, ref fInn, value); }
       }
     public DateTime? BirthDate
       {
       get { return GetProperty(PBirthDate, ref fBirthDate); }
       set { SetProperty(PBirthDate, ref fBirthDate, value); }
       }
     public int? CitizenshipID
       {
       get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
       set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
       }
     public BioGender Gender
       {
       get { return GetProperty(PGender, ref fGender); }
       set { SetProperty(PGender, ref fGender, value); }
       }
     public int? CertType
       {
       get { return GetProperty(PCertType, ref fCertType); }
       set { SetProperty(PCertType, ref fCertType, value); }
       }
     public string SeriesNumber
       {
       get { return GetProperty(PSeriesNumber, ref fSeriesNumber); }
       set { SetProperty(PSeriesNumber, ref fSeriesNumber, value); }
       }
     public PfrCorrType CorrType
       {
       get { return GetProperty(PCorrType, ref fCorrType); }
       set { SetProperty(PCorrType, ref fCorrType, value); }
       }
     public bool IsCancelling
       {
       // True only for PfrCorrType.Cancelling; every other correction type reads as false.
       get { return GetProperty(PCorrType, ref fCorrType) == PfrCorrType.Cancelling; }
       // Setting false always stores Source, whatever the previous type was. For example, a record
       // of another non-cancelling type becomes Source after IsCancelling = false.
       set { SetProperty(PCorrType, ref fCorrType, value ? PfrCorrType.Cancelling : PfrCorrType.Source); }
       }
     public bool AutoCalc
       {
       get { return GetProperty(PAutoCalc, ref fAutoCalc); }
       set { SetProperty(PAutoCalc, ref fAutoCalc, value); }
       }
     /// <summary>
     /// The list has no setter; it is obtained lazily through GetList and changed in place.
     /// </summary>
     public SDList<MainRec> MainRecs
       {
       get { return GetList(PMainRecs, ref fMainRecs); }
       }
     public SDList<AddRec> AddRecs
       {
       get { return GetList(PAddRecs, ref fAddRecs); }
       }
     public bool CopyCorrOrigin
       {
       get { return GetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin); }
       set { SetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin, value); }
       }
     public bool ExportAllMonths
       {
       get { return GetProperty(PExportAllMonths, ref fExportAllMonths); }
       set { SetProperty(PExportAllMonths, ref fExportAllMonths, value); }
       }
   //-------------- выгрузка\загрузка ячеек листа ---------------
     protected static List<PropertyToCellRule> GetCellRules()
       {
       // CorrType and IsCancelling have no cell rule here, because CorrType travels through the
       // express fields instead. The two lists are mapped to a count key with
       // ListDimension.Tables, and the nullable ints use CellRuleOptions.Nullable.
       return new List<PropertyToCellRule>
          {
          Rule_String(PSnils, PfrKey.RsvSnils),
          Rule_String(PInn, PfrKey.RsvInn),
          Rule_Date(PBirthDate, PfrKey.RsvBirthDate),
          Rule_Int(PCitizenshipID, PfrKey.RsvCitizenshipID, CellRuleOptions.Nullable),
          Rule_Enum(PGender, PfrKey.RsvGender, CellRuleOptions.None),
          Rule_Int(PCertType, PfrKey.RsvCertType, CellRuleOptions.Nullable),
          Rule_String(PSeriesNumber, PfrKey.RsvSeriesNumber),
          Rule_Bool(PAutoCalc, PfrKey.RsvAutoCalc, CellRuleOptions.None),
          Rule_List(PMainRecs, PfrKey.RsvMainRecsCount, ListDimension.Tables),
          Rule_List(PAddRecs, PfrKey.RsvAddRecsCount, ListDimension.Tables),
          Rule_Bool(PCopyCorrOrigin, PfrKey.RsvCopyCorrOrigin, CellRuleOptions.None),
          Rule_Bool(PExportAllMonths, PfrKey.RsvExportAllMonths, CellRuleOptions.None)
          };
       }
     protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
       {
       ReadFioFieldsFromStorage(aExFields);
       // The stored value is an int, cast straight to PfrCorrType without a range check.
       CorrType = (PfrCorrType)aExFields.CorrType;
       }
     protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
       {
       WriteFioFieldsToStorage(aExFields);
       // Mirrors the read: the enum is written back as its int value next to the FIO fields.
       aExFields.CorrType = (int)CorrType;
       }
     /// <summary>
     /// Copies every stored value from aSrc after the base copy. CorrType is read through the
     /// property getter; the rest come straight from backing fields, so these assignments skip
     /// SetProperty. The lists are taken through Duplicate() rather than by assigning aSrc's list
     /// references.
     /// </summary>
     public override void AssignFrom(RootRec aSrc)
       {
       base.AssignFrom(aSrc);
       fCorrType = aSrc.CorrType;
       fSnils = aSrc.fSnils;
       fInn = aSrc.fInn;
       fBirthDate = aSrc.fBirthDate;
       fCitizenshipID = aSrc.fCitizenshipID;
       fGender = aSrc.fGender;
       fCertType = aSrc.fCertType;
       fSeriesNumber = aSrc.fSeriesNumber;
       fAutoCalc = aSrc.fAutoCalc;
       fMainRecs = aSrc.fMainRecs.Duplicate();
       fAddRecs = aSrc.fAddRecs.Duplicate();
       fCopyCorrOrigin = aSrc.fCopyCorrOrigin;
       fExportAllMonths = aSrc.fExportAllMonths;
       }
     /// <summary>
     /// Called once from the static constructor after all descriptors are registered.
     /// </summary>
     protected static void BuildDependencies()
       {
       RegisterDependency_OnChangeMasterProperty(PIsCancelling, PCorrType);
       }
     /// <summary>
     /// Runs before the record is stored.
     /// </summary>
     protected override void BeforeWriteToStorage()
       {
       // A cancelling record inside a correction document keeps no payment rows. Both lists are
       // emptied first, so the normalization loops below then have nothing to visit.
       if(IsCancelling && Doc != null && Doc.IsCorrection())
         {
         // The Count checks make Clear run only on lists that actually hold rows.
         if(MainRecs.Count > 0)
           MainRecs.Clear();
         if(AddRecs.Count > 0)
           AddRecs.Clear();
         }
       // Each remaining row normalizes itself before base.BeforeWriteToStorage stores the record.
       foreach(MainRec mr in MainRecs)
         mr.NormalizeBeforeWriting();
       foreach(AddRec ar in AddRecs)
         ar.NormalizeBeforeWriting();
       base.BeforeWriteToStorage();
       }

   //-------------- реализация прочих методов и интерфейсов ---------------
     public override string GetInn()
       {
       return Inn;
       }
     public override string GetSnils()
       {
       return Snils;
       }
     /// <summary>
     /// Values are added in a fixed order, and reordering them changes the hash. The correction
     /// type enters only as the IsCancelling flag, so switching between two non-cancelling types
     /// leaves the hash unchanged.
     /// </summary>
     void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
       {
       aHasher.Add(Surname);
       aHasher.Add(Name);
       aHasher.Add(Patronymic);
       aHasher.Add(Snils);
       aHasher.Add(Inn);
       aHasher.Add(BirthDate);
       aHasher.Add(CitizenshipID);
       aHasher.AddEnum(Gender);
       aHasher.Add(CertType);
       aHasher.Add(SeriesNumber);
       aHasher.Add(IsCancelling);
       // The settings flags count only in the options instance. Toggling them on an ordinary
       // record does not change that record's hash.
       if(IsOptions)
         {
         aHasher.Add(CopyCorrOrigin);
         aHasher.Add(ExportAllMonths);
         }
       // Both row lists are hashed as whole lists after the scalar fields.
       aHasher.Add(MainRecs);
       aHasher.Add(AddRecs);
       }
     DateTime? ISDPersonLinkSource.PersonBirthDate
       {
       get { return BirthDate; }
       }
     int? ISDPersonLinkSource.PersonPassportCertType
       {
       get { return CertType; }
       }
     /// <summary>
     /// Series and number are not kept separately here. Both separate values are null, and only the
     /// combined SeriesNumber is offered.
     /// </summary>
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
       get { return SeriesNumber; }
       }
     PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus
       {
       // No resident status is kept on this record, so the link source always reports null.
       get { return null; }
       }
     int? ISDPersonLinkSource.PersonCitizenshipID
       {
       get { return CitizenshipID; }
       }
   //-------------- подсчет итогов за прошлые периоды ---------------
     private decimal fAllMainPastFees;
     /// <summary>
     /// The past totals change only in IntRecalcPastSums, which raises no change notification for
     /// them.
     /// </summary>
     public decimal AllMainPastFees { get { return fAllMainPastFees; } }

     private decimal fAllMainPastCivilFees;
     public decimal AllMainPastCivilFees { get { return fAllMainPastCivilFees; } }

     private decimal fAllMainPastBase;
     public decimal AllMainPastBase { get { return fAllMainPastBase; } }

     private decimal fAllMainPastCivilBase;
     public decimal AllMainPastCivilBase { get { return fAllMainPastCivilBase; } }

     private decimal fAllMainPastTax;
     public decimal AllMainPastTax { get { return fAllMainPastTax; } }

     private static readonly PropertyChangedEventArgs fAllMainPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainPastFees");

     private static readonly PropertyChangedEventArgs fAllMainPastCivilFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainPastCivilFees");

     private static readonly PropertyChangedEventArgs fAllMainPastBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastBase");

     private static readonly PropertyChangedEventArgs fAllMainPastCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastCivilBase");

     private static readonly PropertyChangedEventArgs fAllMainPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainPastTax");

     private decimal fAllAddPastFees;
     public decimal AllAddPastFees { get { return fAllAddPastFees; } }

     private decimal fAllAddPastTax;
     public decimal AllAddPastTax { get { return fAllAddPastTax; } }

     private static readonly PropertyChangedEventArgs fAllAddPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddPastFees");

     private static readonly PropertyChangedEventArgs fAllAddPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddPastTax");



     public decimal AllMainCurrentFees
       {
       // Adds the three monthly EfFees values of every row; an empty list gives 0. The other
       // current sums below follow the same pattern with their own fields.
       get { return MainRecs.Sum(x => x.EfFees1 + x.EfFees2 + x.EfFees3); }
       }

     public decimal AllMainCurrentCivilFees
       {
       get { return MainRecs.Sum(x => x.EfCivilFees1 + x.EfCivilFees2 + x.EfCivilFees3); }
       }

     public decimal AllMainCurrentBase
       {
       get { return MainRecs.Sum(x => x.EfBase1 + x.EfBase2 + x.EfBase3); }
       }

     public decimal AllMainCurrentCivilBase
       {
       get { return MainRecs.Sum(x => x.EfCivilBase1 + x.EfCivilBase2 + x.EfCivilBase3); }
       }

     public decimal AllMainCurrentTax
       {
       get { return MainRecs.Sum(x => x.EfTax1 + x.EfTax2 + x.EfTax3); }
       }

     public decimal AllAddCurrentFees
       {
       get { return AddRecs.Sum(x => x.EfFees1 + x.EfFees2 + x.EfFees3); }
       }

     public decimal AllAddCurrentTax
       {
       get { return AddRecs.Sum(x => x.EfTax1 + x.EfTax2 + x.EfTax3); }
       }

     private static readonly PropertyChangedEventArgs fAllMainCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentFees");

     private static readonly PropertyChangedEventArgs fAllMainCurrentCivilFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentCivilFees");

     private static readonly PropertyChangedEventArgs fAllMainCurrentBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentBase");

     private static readonly PropertyChangedEventArgs fAllMainCurrentCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentCivilBase");

     private static readonly PropertyChangedEventArgs fAllMainCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentTax");

     private static readonly PropertyChangedEventArgs fAllAddCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentFees");

     private static readonly PropertyChangedEventArgs fAllAddCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentTax");




     public decimal AllMainTotalFees
       {
       // Each total is the past total plus the current sum. For example, a past total of 1000 with
       // rows of 200+300+0 and 100+0+0 gives a current sum of 600 and a total of 1600.
       get { return AllMainPastFees + AllMainCurrentFees; }
       }

     public decimal AllMainTotalCivilFees
       {
       get { return AllMainPastCivilFees + AllMainCurrentCivilFees; }
       }

     public decimal AllMainTotalBase
       {
       get { return AllMainPastBase + AllMainCurrentBase; }
       }

     public decimal AllMainTotalCivilBase
       {
       get { return AllMainPastCivilBase + AllMainCurrentCivilBase; }
       }

     public decimal AllMainTotalTax
       {
       get { return AllMainPastTax + AllMainCurrentTax; }
       }

     public decimal AllAddTotalFees
       {
       get { return AllAddPastFees + AllAddCurrentFees; }
       }

     public decimal AllAddTotalTax
       {
       get { return AllAddPastTax + AllAddCurrentTax; }
       }
     private static readonly PropertyChangedEventArgs fAllMainTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalFees");

     private static readonly PropertyChangedEventArgs fAllMainTotalCivilFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalCivilFees");

     private static readonly PropertyChangedEventArgs fAllMainTotalBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalBase");

     private static readonly PropertyChangedEventArgs fAllMainTotalCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalCivilBase");

     private static readonly PropertyChangedEventArgs fAllMainTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalTax");

     private static readonly PropertyChangedEventArgs fAllAddTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalFees");

     private static readonly PropertyChangedEventArgs fAllAddTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalTax");


     /// <summary>
     /// Raises the current and total notifications for the main rows. The past totals are not
     /// raised here, because list edits do not change them.
     /// </summary>
     private void NotifyCurrentPeriodMainChanged()
       {
       RaisePropertyChanged(fAllMainCurrentFeesChangedEventArgs);
       RaisePropertyChanged(fAllMainCurrentCivilFeesChangedEventArgs);
       RaisePropertyChanged(fAllMainCurrentBaseChangedEventArgs);
       RaisePropertyChanged(fAllMainCurrentCivilBaseChangedEventArgs);
       RaisePropertyChanged(fAllMainCurrentTaxChangedEventArgs);
       RaisePropertyChanged(fAllMainTotalFeesChangedEventArgs);
       RaisePropertyChanged(fAllMainTotalCivilFeesChangedEventArgs);
       RaisePropertyChanged(fAllMainTotalBaseChangedEventArgs);
       RaisePropertyChanged(fAllMainTotalCivilBaseChangedEventArgs);
       RaisePropertyChanged(fAllMainTotalTaxChangedEventArgs);
       }
     private void NotifyCurrentPeriodAddChanged()
       {
       RaisePropertyChanged(fAllAddCurrentFeesChangedEventArgs);
       RaisePropertyChanged(fAllAddCurrentTaxChangedEventArgs);
       RaisePropertyChanged(fAllAddTotalFeesChangedEventArgs);
       RaisePropertyChanged(fAllAddTotalTaxChangedEventArgs);
       }

     /// <summary>
     /// The list descriptors are matched by reference. Any other child property only reaches the
     /// base handler, which is called in every case, including a null aPropInfo.
     /// </summary>
     protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
       {
       if(aPropInfo != null)
         {
         if(ReferenceEquals(aPropInfo, PMainRecs))
           NotifyCurrentPeriodMainChanged();
         else
           if(ReferenceEquals(aPropInfo, PAddRecs))
             NotifyCurrentPeriodAddChanged();
         }
       base.OnChildPropertyChanged(aPropInfo);
       }

     public DateTime ReportBegDate
       {
       // Without a document it falls back to today's date. Period.BeginDate is nullable and goes
       // through Denull before use.
       get { return Doc != null ? Doc.Period.BeginDate.Denull() : DateTime.Today; }
       }
     /// <summary>
     /// Order matters: the base runs first, then the corrections are obtained, then past sums are
     /// refreshed, and only then are taxes recalculated, which happens only when IsUnleashed and
     /// AutoCalc are both set.
     /// </summary>
     protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
       {
       base.OnCalculateAfterLoading(aCachedData);
       YearDocCorrections corrs = GetDocCorrectionsForCalculation(aCachedData);
       IntRecalcPastSums(corrs);
       if(IsUnleashed && AutoCalc)
         RecalcTaxes();
       }
     /// <summary>
     /// The fixed key makes every record that shares one IPfrCalcCacheStorage reuse a single
     /// corrections query. The TCalcCache holder is stored even before it is filled.
     /// </summary>
     private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
       {
       const string cCacheKey = "rsv.corrs";
       TCalcCache self = aCachedData[cCacheKey] as TCalcCache;
       if(self == null)
         {
         self = new TCalcCache();
         aCachedData[cCacheKey] = self;
         }
       // If Doc is null, DocCorrections stays null and the next call tries the query again. The
       // method then returns null.
       if(self.DocCorrections == null)
         {
         if(Doc != null)
           {
           self.DocCorrections = WcfDocQueries.CollectYearCorrections_Solo(Doc.Stream.ID, Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
           }
         }
       return self.DocCorrections;
       }

     /// <summary>Метод запрашивает сведения о корректировках за год для последующего пересчета при загрузке.</summary>
     /// <param name="aDoc">Документ.</param>
     /// <returns>Сведения о корректировках.</returns>
     public static YearDocCorrections PrepareMassive_RecalcOnLoad(DocSlot aDoc)
       {
       // Runs the same query as the cache path. A caller can run it once and pass the result to
       // RecalcOnLoad for many records; aDoc must not be null.
       return WcfDocQueries.CollectYearCorrections_Solo(aDoc.Stream.ID, aDoc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
       }


     /// <summary>Метод выполняет пересчет сумм за предыдущие выплатные периоды и, при необходимости, корректирует исчисленные взносы.</summary>
     /// <param name="aIsReadOnly">признак того, что документ открывается в режиме просмотра и будет закрываться без сохранения.</param>
     /// <param name="aCachedDocCorrs">показывает, что результаты проведения корректировочных документов уже подсчитаны.</param>
     public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs = null)
       {
       // aCachedDocCorrs is passed to the query as given, null included. Taxes are recalculated
       // only when AutoCalc is set and the document is not read-only.
       IntRecalcPastSums(aCachedDocCorrs);
       if(AutoCalc && !aIsReadOnly)
         RecalcTaxes();
       }
     /// <summary>Метод выполняет пересчет сумм за предыдущие выплатные периоды, без корректировки исчисленных взносов.</summary>
     /// <param name="aCachedData">Кэш расчетов.</param>
     public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
       {
       // Uses the shared cache path and never recalculates taxes, unlike OnCalculateAfterLoading
       // and RecalcOnLoad.
       YearDocCorrections corrs = GetDocCorrectionsForCalculation(aCachedData);
       IntRecalcPastSums(corrs);
       }
     /// <summary>
     /// Does nothing without a document or a person ID. In that case the past fields of the rows
     /// and the totals keep their earlier values.
     /// </summary>
     private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
       {
       if(Doc == null)
         return;
       if(PfrPersonID.IsEmpty())
         return;

       // Asks the server for this person's past-period sums. Both filter arguments are "*", and
       // the supplied corrections are passed along.
       PfrRsvPersonPastSums sums = WcfPfrFormQueries.Rsv2026_CalcPersonPastSums_Solo(Doc.Stream.ID, Doc.Period.ID, PfrPersonID, "*", "*", aCachedDocCorrs);
       // The totals are reset before accumulating, so repeated calls do not add up across runs.
       fAllMainPastFees = 0m;
       fAllMainPastCivilFees = 0m;
       fAllMainPastBase = 0m;
       fAllMainPastCivilBase = 0m;
       fAllMainPastTax = 0m;
       fAllAddPastFees = 0m;
       fAllAddPastTax = 0m;
       foreach(var dItem in sums.MainItems)
         {
         // With duplicate codes only the first matching row receives the past values. A row whose
         // code is absent from the result keeps its previous past values.
         MainRec sdItem = MainRecs.FirstOrDefault(x => x.Code == dItem.Code);
         if(sdItem != null)
           {
           sdItem.FeesPast = dItem.Fees;
           sdItem.CivilFeesPast = dItem.CivilFees;
           sdItem.BasePast = dItem.Base;
           sdItem.CivilBasePast = dItem.CivilBase;
           sdItem.TaxPast = dItem.Tax;
           }
         // Codes with no row in MainRecs still count toward the totals, so a total can exceed the
         // sum of the rows' past fields.
         fAllMainPastFees += dItem.Fees;
         fAllMainPastCivilFees += dItem.CivilFees;
         fAllMainPastBase += dItem.Base;
         fAllMainPastCivilBase += dItem.CivilBase;
         fAllMainPastTax += dItem.Tax;
         }
       foreach(var dItem in sums.AddItems)
         {
         // Same matching rule as for the main rows: first row by code; codes without a row only
         // feed the totals.
         AddRec sdItem = AddRecs.FirstOrDefault(x => x.Code == dItem.Code);
         if(sdItem != null)
           {
           sdItem.FeesPast = dItem.Fees;
           sdItem.TaxPast = dItem.Tax;
           }
         fAllAddPastFees += dItem.Fees;
         fAllAddPastTax += dItem.Tax;
         }
       }
     /// <summary>Метод пересчитывает суммы исчисленных взносов и дополнительных взносов для всех кодов тарифов.</summary>
     public void RecalcTaxes()
       {
       // Every row is recalculated with the year of the report begin date, which is today's year
       // when there is no document.
       int recalcYear = ReportBegDate.Year;
       foreach(MainRec mr in MainRecs)
         mr.RecalcTax(recalcYear);
       foreach(AddRec ar in AddRecs)
         ar.RecalcTax(recalcYear);
       }
     /// <summary>Метод вычисляет базы для текущего отчетного периода путем распределения выплат до предельной величины базы.</summary>
     public void RecalcMainBases()
       {
       // The ceiling for the report year caps the running base. The running base starts from the
       // past-period base, so room already used in earlier periods is not offered again.
       int year = ReportBegDate.Year;
       decimal ceilingValue = PfrRatesDicts.GetPfrImcomeLimit(year);
       decimal current = 0m;
       current = fAllMainPastBase;
       // pass selects which of the three per-row values is read with GetEfFees and written with
       // SetBase. All rows are processed for one value before the next.
       for(int pass = 1; pass <= 3; pass++)
         {
         // Within each pass, phase 1 handles the three listed codes before phase 2 handles every
         // other code, including empty ones, so the listed codes take the room under the ceiling
         // first.
         for(int phase = 1; phase <= 2; phase++)
           {
           //Фаза 1: коды НР, ВЖНР, ВПНР
           //Фаза 2: прочие коды
           foreach(MainRec mr in MainRecs)
             {
             // A disabled row is skipped for that pass; its base is left unchanged and does not
             // move the running total.
             if(mr.GetIsDisabled(pass))
               continue;
             bool doCode1 = false;
             string subCode1 = mr.Code;
             if(phase == 1)
               doCode1 = subCode1.NotNullOrEmpty() && (subCode1 == "НР" || subCode1 == "ВЖНР" || subCode1 == "ВПНР");
             else
               doCode1 = subCode1.IsNullOrEmpty() || (subCode1 != "НР" && subCode1 != "ВЖНР" && subCode1 != "ВПНР");
             if(doCode1)
               {
               decimal efFees = mr.GetEfFees(pass);
               decimal newBase;
               // Example: ceiling 1000, running 800. Fees of 150 fit (950 ≤ 1000), so the base is
               // 150. Next, fees of 100 would reach 1050, so the base is 1000 − 950 = 50. Every
               // later row gets 0. A sum exactly at the ceiling still fits.
               if(current + efFees <= ceilingValue)
                 {
                 newBase = efFees;
                 }
               else if(current >= ceilingValue)
                 {
                 newBase = 0m;
                 }
               else
                 {
                 newBase = ceilingValue - current;
                 }
               mr.SetBase(pass, newBase);
               // The running total grows only by the base actually granted, never by the full
               // fees.
               current += newBase;
               }
             }
           }
         }
       }
     /// <summary>Метод вычисляет базы по договорам гражданско-правового характера как меньшую из сумм выплат и базы за каждый месяц.</summary>
     public void RecalcMainCivilBases()
       {
       foreach(MainRec mr in MainRecs)
         {
         // The civil base for each month is the smaller of civil fees and base. For example, civil
         // fees of 500 with a base of 300 give 300.
         mr.CivilBase1 = Math.Min(mr.EfCivilFees1, mr.EfBase1);
         mr.CivilBase2 = Math.Min(mr.EfCivilFees2, mr.EfBase2);
         mr.CivilBase3 = Math.Min(mr.EfCivilFees3, mr.EfBase3);
         }
       }
   //-------------- работа с коллекциями ---------------
     public MainRec FindMainRec(string aCode)
       {
       // A null or empty code never matches and returns null. Otherwise the first row with that
       // code is returned.
       if(aCode.IsNullOrEmpty())
         return null;
       return MainRecs.FirstOrDefault(x => x.Code == aCode);
       }
     /// <summary>
     /// Returns the first row with the code, or creates one. A null or empty code returns null and
     /// creates nothing.
     /// </summary>
     public MainRec FindOrCreateMainRec(string aCode, Action<MainRec> aPopulateAction = null)
       {
       if(aCode.IsNullOrEmpty())
         return null;
       MainRec mr = MainRecs.FirstOrDefault(x => x.Code == aCode);
       if(mr == null)
         {
         mr = new MainRec();
         mr.Code = aCode;
         // The populate action runs before the row is added, so the row is filled before it
         // appears in MainRecs.
         if(aPopulateAction != null)
           aPopulateAction(mr);
         MainRecs.Add(mr);
         }
       return mr;
       }
     public AddRec FindAddRec(string aCode)
       {
       if(aCode.IsNullOrEmpty())
         return null;
       return AddRecs.FirstOrDefault(x => x.Code == aCode);
       }
     /// <summary>
     /// Same rules as FindOrCreateMainRec, applied to AddRecs.
     /// </summary>
     public AddRec FindOrCreateAddRec(string aCode, Action<AddRec> aPopulateAction = null)
       {
       if(aCode.IsNullOrEmpty())
         return null;
       AddRec ar = AddRecs.FirstOrDefault(x => x.Code == aCode);
       if(ar == null)
         {
         ar = new AddRec();
         ar.Code = aCode;
         if(aPopulateAction != null)
           aPopulateAction(ar);
         AddRecs.Add(ar);
         }
       return ar;
       }
     public string GetPassportCaption()
       {
       // Joins the combined series and number with the abbreviated document-type name looked up by
       // CertType.
       return Stuff.Combine(SeriesNumber, PassportTypesDict.GetAbbrevNameByID(CertType));
       }
     #region Вложенные типы

     /// <summary>
     /// Holder stored under the cache key. The entry can exist while DocCorrections is still null
     /// and be filled on a later call.
     /// </summary>
     private class TCalcCache
       {
       public YearDocCorrections DocCorrections;
       }

     #endregion
     }
 }
