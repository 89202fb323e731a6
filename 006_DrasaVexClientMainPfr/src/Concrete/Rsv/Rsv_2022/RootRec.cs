/*
 * Holds one person's insurance-contributions report record: identity fields, the correction type,
 * settings flags and two row lists of monthly payments, one main and one for the additional
 * tariff. Properties go through the base GetProperty/SetProperty path, and GetCellRules maps most
 * of them to storage keys. Correction type is instead read from and written to the express fields.
 * After loading, IntRecalcPastSums fills prior-period sums from a server query, and RecalcTaxes
 * then runs only when AutoCalc is on. Current and total sums are computed live from the row lists,
 * and changes to either list raise change notifications for the matching current and total sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.Queries;
using DevExpress.XtraEditors;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
	/// <summary>
	/// Данные РСВ
	/// </summary>
	internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, ISDPersonLinkSource, ISDPersonFioSource
	{

		#region Static

		/// <summary>
		/// Order matters here: every P* descriptor must be registered before GetCellRules and
		/// BuildDependencies run, because both read those static fields and would see nulls
		/// otherwise.
		/// </summary>
		static RootRec()
		{
			PSnils = RegisterProperty<String>(x => x.Snils, "СНИЛС");
			PInn = RegisterProperty<String>(x => x.Inn, "ИНН");
			PBirthDate = RegisterProperty<DateTime?>(x => x.BirthDate, "Дата рождения");
			PCitizenshipID = RegisterProperty<Int32?>(x => x.CitizenshipID, "Гражданство");
			PGender = RegisterProperty<BioGender>(x => x.Gender, "Пол");
			PCertType = RegisterProperty<Int32?>(x => x.CertType, "Тип документа");
			PSeriesNumber = RegisterProperty<String>(x => x.SeriesNumber, "Серия, номер (через пробел)");
			// CorrType and IsCancelling are registered but get no cell rule below; the correction
			// type reaches storage only through the express fields.
			PCorrType = RegisterProperty<PfrCorrType>(x => x.CorrType, "Тип справки");
			PIsCancelling = RegisterProperty<Boolean>(x => x.IsCancelling, "Справка является аннулирующей");
			PAutoCalc = RegisterProperty<Boolean>(x => x.AutoCalc, "Авторасчет сумм исчисленных взносов");
			// Both row lists are registered with RegisterList rather than RegisterProperty and are
			// exposed read-only; callers change their contents, never replace them.
			PMainRecs =
				RegisterList<SDList<MainRec>>(x => x.MainRecs, "Сведения о сумме выплат");
			PAddRecs =
				RegisterList<SDList<AddRec>>(x => x.AddRecs, "Сведения о выплатах по дополнительному тарифу");
            // These two flags are labelled as settings in their captions and are stored like
            // ordinary cell values.
            PCopyCorrOrigin =
                RegisterProperty<Boolean>(x => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)");
            PExportAllMonths =
                RegisterProperty<Boolean>(x => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)");

			// Event args are built once here and reused by the Notify* methods, so each
			// notification does not allocate new args; the strings must match the calculated
			// property names exactly or bound views will not refresh.
			fAllMainPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainPastFees");
			fAllMainPastBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastBase");
			fAllMainPastCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainPastCivilBase");
			fAllMainPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainPastTax");
			fAllAddPastFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddPastFees");
			fAllAddPastTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddPastTax");

			fAllMainCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentFees");
			fAllMainCurrentBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentBase");
			fAllMainCurrentCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentCivilBase");
			fAllMainCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainCurrentTax");
			fAllAddCurrentFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentFees");
			fAllAddCurrentTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddCurrentTax");

			fAllMainTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalFees");
			fAllMainTotalBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalBase");
			fAllMainTotalCivilBaseChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalCivilBase");
			fAllMainTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllMainTotalTax");
			fAllAddTotalFeesChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalFees");
			fAllAddTotalTaxChangedEventArgs = new PropertyChangedEventArgs("AllAddTotalTax");

			SetCellRules(GetCellRules());

			BuildDependencies();
		}

		#endregion Static

		#region Private fields

		private String fSnils;
		/// <summary>
		/// СНИЛС
		/// </summary>
		public static OiPropertyInfo<String> PSnils;

		private String fInn;
		/// <summary>
		/// ИНН
		/// </summary>
		public static OiPropertyInfo<String> PInn;

		private DateTime? fBirthDate;
		/// <summary>
		/// Дата рождения
		/// </summary>
		public static OiPropertyInfo<DateTime?> PBirthDate;

		private Int32? fCitizenshipID;
		/// <summary>
		/// Гражданство
		/// </summary>
		public static OiPropertyInfo<Int32?> PCitizenshipID;

		private BioGender fGender;
		/// <summary>
		/// Пол
		/// </summary>
		public static OiPropertyInfo<BioGender> PGender;

		private Int32? fCertType;
		/// <summary>
		/// Тип документа
		/// </summary>
		public static OiPropertyInfo<Int32?> PCertType;

		private String fSeriesNumber;
		/// <summary>
		/// Серия, номер(через пробел)
		/// </summary>
		public static OiPropertyInfo<String> PSeriesNumber;

		private PfrCorrType fCorrType;
		/// <summary>
		///  Тип справки
		/// </summary>
		public static OiPropertyInfo<PfrCorrType> PCorrType;

		/// <summary>
		///  Справка является аннулирующей
		/// </summary>
		public static OiPropertyInfo<Boolean> PIsCancelling;

		private Boolean fAutoCalc;
		/// <summary>
		/// Признак авторасчета сумм исчисленных взносов
		/// </summary>
		public static OiPropertyInfo<Boolean> PAutoCalc;

		private SDList<MainRec> fMainRecs;
		/// <summary>
		/// Сведения о сумме выплат
		/// </summary>
		public static OiPropertyInfo<SDList<MainRec>> PMainRecs;

		private SDList<AddRec> fAddRecs;
		/// <summary>
		/// Сведения о выплатах по дополнительному тарифу
		/// </summary>
		public static OiPropertyInfo<SDList<AddRec>> PAddRecs;

		private Boolean fCopyCorrOrigin;
		/// <summary>
		/// Копировать значения из последней Исходной справки за этот год при заполнении новой Корректирующей справки
		/// </summary>
		public static OiPropertyInfo<Boolean> PCopyCorrOrigin;

        private Boolean fExportAllMonths;
        /// <summary>
        /// Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы
        /// </summary>
        public static OiPropertyInfo<Boolean> PExportAllMonths;

		#endregion Private fields

		#region Constructors

        /// <summary>
        /// Set only by the constructor and never read in this class.
        /// </summary>
        public Boolean IsOptions { get; protected set; }

		/// <summary>
		/// Default constructor builds a normal record, not an options one.
		/// </summary>
		public RootRec() : this (aIsOptions: false)
		{
		}


		public RootRec(Boolean aIsOptions)
		{
			IsOptions = aIsOptions;
		}

		#endregion Constructors

		#region Public properties

		/// <summary>
		/// СНИЛС
		/// </summary>
		public String Snils
		{
			// Every scalar property follows this pattern: the descriptor plus the backing field
			// passed by ref to the base accessors.
			get { return GetProperty(PSnils, ref fSnils); }
			set { SetProperty(PSnils, ref fSnils, value); }
		}

		/// <summary>
		/// ИНН
		/// </summary>
		public String Inn
		{
			get { return GetProperty(PInn, ref fInn); }
			set { SetProperty(PInn, ref fInn, value); }
		}

		/// <summary>
		/// Дата рождения
		/// </summary>
		public DateTime? BirthDate
		{
			get { return GetProperty(PBirthDate, ref fBirthDate); }
			set { SetProperty(PBirthDate, ref fBirthDate, value); }
		}

		/// <summary>
		/// Гражданство
		/// </summary>
		public Int32? CitizenshipID
		{
			get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
			set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
		}

		/// <summary>
		/// Пол
		/// </summary>
		public BioGender Gender
		{
			get { return GetProperty(PGender, ref fGender); }
			set { SetProperty(PGender, ref fGender, value); }
		}

		/// <summary>
		/// Тип документа
		/// </summary>
		public Int32? CertType
		{
			get { return GetProperty(PCertType, ref fCertType); }
			set { SetProperty(PCertType, ref fCertType, value); }
		}

		/// <summary>
		/// Серия, номер(через пробел)
		/// </summary>
		public String SeriesNumber
		{
			get { return GetProperty(PSeriesNumber, ref fSeriesNumber); }
			set { SetProperty(PSeriesNumber, ref fSeriesNumber, value); }
		}

		/// <summary>
		/// Тип справки
		/// </summary>
		public PfrCorrType CorrType
		{
			get { return GetProperty(PCorrType, ref fCorrType); }
			set { SetProperty(PCorrType, ref fCorrType, value); }
		}

		/// <summary>
		/// Справка является аннулирующей(Ничего не сдаем)
		/// </summary>
		public Boolean IsCancelling
		{
			// IsCancelling has no field of its own; it is true exactly when CorrType equals
			// Cancelling.
			get { return GetProperty(PCorrType, ref fCorrType) == PfrCorrType.Cancelling; }
			// Setting false always writes Source, so clearing the flag on a record of any other
			// correction type turns it into Source rather than restoring the earlier value.
			set { SetProperty(PCorrType, ref fCorrType, value ? PfrCorrType.Cancelling : PfrCorrType.Source); }
		}

		/// <summary>
		/// Признак авторасчета сумм исчисленных взносов
		/// </summary>
		public Boolean AutoCalc
		{
			get { return GetProperty(PAutoCalc, ref fAutoCalc); }
			set { SetProperty(PAutoCalc, ref fAutoCalc, value); }
		}

		/// <summary>
		/// Сведения о сумме выплат
		/// </summary>
		public SDList<MainRec> MainRecs
		{
			// Lists have no setter; GetList receives the field by ref and is the only path to
			// them.
			get { return GetList(PMainRecs, ref fMainRecs); }
		}

		/// <summary>
		/// Сведения о выплатах по дополнительному тарифу
		/// </summary>
		public SDList<AddRec> AddRecs
		{
			get { return GetList(PAddRecs, ref fAddRecs); }
		}

		/// <summary>
		/// Копировать значения из последней Исходной справки за этот год при заполнении новой Корректирующей справки
		/// </summary>
		public Boolean CopyCorrOrigin
		{
			get { return GetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin); }
			set { SetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin, value); }
		}

        /// <summary>
        /// Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы
        /// </summary>
        public Boolean ExportAllMonths
        {
            get { return GetProperty(PExportAllMonths, ref fExportAllMonths); }
            set { SetProperty(PExportAllMonths, ref fExportAllMonths, value); }
        }

		#endregion Public properties

		#region Protected static methods

		protected static List<PropertyToCellRule> GetCellRules()
		{
			// Each rule pairs a descriptor with its storage key; CitizenshipID and CertType use
			// Nullable options so an empty cell maps to null, and the lists use count keys with
			// table dimension.
			return new List<PropertyToCellRule>()
			{
				SDRecordBase<RootRec>.Rule_String(PSnils, PfrKey.RsvSnils),
				SDRecordBase<RootRec>.Rule_String(PInn, PfrKey.RsvInn),
				SDRecordBase<RootRec>.Rule_Date(PBirthDate, PfrKey.RsvBirthDate),
				SDRecordBase<RootRec>.Rule_Int(PCitizenshipID, PfrKey.RsvCitizenshipID, CellRuleOptions.Nullable),
				SDRecordBase<RootRec>.Rule_Enum<BioGender>(PGender, PfrKey.RsvGender),
				SDRecordBase<RootRec>.Rule_Int(PCertType, PfrKey.RsvCertType, CellRuleOptions.Nullable),
				SDRecordBase<RootRec>.Rule_String(PSeriesNumber, PfrKey.RsvSeriesNumber),
				SDRecordBase<RootRec>.Rule_Bool(PAutoCalc, PfrKey.RsvAutoCalc),
				SDRecordBase<RootRec>.Rule_List<SDList<MainRec>>(PMainRecs, PfrKey.RsvMainRecsCount, ListDimension.Tables),
				SDRecordBase<RootRec>.Rule_List<SDList<AddRec>>(PAddRecs, PfrKey.RsvAddRecsCount, ListDimension.Tables),
				SDRecordBase<RootRec>.Rule_Bool(PCopyCorrOrigin, PfrKey.RsvCopyCorrOrigin),
				SDRecordBase<RootRec>.Rule_Bool(PExportAllMonths, PfrKey.RsvExportAllMonths)
			};
		}

		#endregion Protected static methods

		#region Specific methods

		/// <summary>
		/// Reads the name fields via the base helper, then casts the stored integer back to the
		/// enum; an integer with no matching enum member is still cast without error.
		/// </summary>
		protected override void ReadExpressFieldsFromStorage(Domain.Interfaces.IPfrSubDocExpressFields aExFields)
		{
			ReadFioFieldsFromStorage(aExFields);
			CorrType = (PfrCorrType)aExFields.CorrType;
		}

		/// <summary>
		/// Mirror of the read path: name fields first, then the enum stored as its integer value.
		/// </summary>
		protected override void WriteExpressFieldsToStorage(Domain.Interfaces.IPfrSubDocExpressFields aExFields)
		{
			WriteFioFieldsToStorage(aExFields);
			aExFields.CorrType = (Int32)CorrType;
		}

		/// <summary>
		/// Backing fields are assigned directly, bypassing the setters; CorrType is read through
		/// the source's property, the other fields straight from the source's fields.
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
			// Lists go through Duplicate() while the scalar fields are assigned as is.
			fMainRecs = aSrc.fMainRecs.Duplicate();
			fAddRecs = aSrc.fAddRecs.Duplicate();
			fCopyCorrOrigin = aSrc.fCopyCorrOrigin;
			fExportAllMonths = aSrc.fExportAllMonths;
		}


		/// <summary>
		/// Ties IsCancelling to CorrType, since IsCancelling is derived from CorrType and has no
		/// value of its own.
		/// </summary>
		protected static void BuildDependencies()
		{
			RegisterDependency_OnChangeMasterProperty(PIsCancelling, PCorrType);
		}

		protected override void BeforeWriteToStorage()
		{
			// Only a cancelling record on a correction document is emptied; a cancelling record
			// with no Doc, or on a non-correction document, keeps its rows.
			if (IsCancelling && (Doc != null) && Doc.IsCorrection())
			{
				if (MainRecs.Count > 0) { MainRecs.Clear(); }
				if (AddRecs.Count > 0) { AddRecs.Clear(); }
			}

			// Clearing happens before the base write so the emptied lists are what gets stored.
			base.BeforeWriteToStorage();
		}

		public override String GetInn()
		{
			return Inn;
		}

		public override String GetSnils()
		{
			return Snils;
		}

		#endregion Specific method

		#region Calculated fields

		/// <summary>
		/// Past-period sums are kept in fields written only by IntRecalcPastSums; they stay zero
		/// until that runs successfully.
		/// </summary>
		private decimal fAllMainPastFees;
		public decimal AllMainPastFees { get { return fAllMainPastFees; } }
		private static readonly PropertyChangedEventArgs fAllMainPastFeesChangedEventArgs;
		private decimal fAllMainPastBase;
		public decimal AllMainPastBase { get { return fAllMainPastBase; } }
		private static readonly PropertyChangedEventArgs fAllMainPastBaseChangedEventArgs;
		private decimal fAllMainPastCivilBase;
		public decimal AllMainPastCivilBase { get { return fAllMainPastCivilBase; } }
		private static readonly PropertyChangedEventArgs fAllMainPastCivilBaseChangedEventArgs;
		private decimal fAllMainPastTax;
		public decimal AllMainPastTax { get { return fAllMainPastTax; } }
		private static readonly PropertyChangedEventArgs fAllMainPastTaxChangedEventArgs;

		private decimal fAllAddPastFees;
		public decimal AllAddPastFees { get { return fAllAddPastFees; } }
		private static readonly PropertyChangedEventArgs fAllAddPastFeesChangedEventArgs;
		private decimal fAllAddPastTax;
		public decimal AllAddPastTax { get { return fAllAddPastTax; } }
		private static readonly PropertyChangedEventArgs fAllAddPastTaxChangedEventArgs;

		/// <summary>
		/// Current sums add the three monthly columns of every row on each read; an empty list
		/// gives 0, e.g. one row with Fees 100, 200, 300 gives 600.
		/// </summary>
		public decimal AllMainCurrentFees { get { return MainRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); } }
		private static readonly PropertyChangedEventArgs fAllMainCurrentFeesChangedEventArgs;
		public decimal AllMainCurrentBase { get { return MainRecs.Sum(x => x.Base1 + x.Base2 + x.Base3); } }
		private static readonly PropertyChangedEventArgs fAllMainCurrentBaseChangedEventArgs;
		public decimal AllMainCurrentCivilBase { get { return MainRecs.Sum(x => x.CivilBase1 + x.CivilBase2 + x.CivilBase3); } }
		private static readonly PropertyChangedEventArgs fAllMainCurrentCivilBaseChangedEventArgs;
		public decimal AllMainCurrentTax { get { return MainRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); } }
		private static readonly PropertyChangedEventArgs fAllMainCurrentTaxChangedEventArgs;

		public decimal AllAddCurrentFees { get { return AddRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); } }
		private static readonly PropertyChangedEventArgs fAllAddCurrentFeesChangedEventArgs;
		public decimal AllAddCurrentTax { get { return AddRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); } }
		private static readonly PropertyChangedEventArgs fAllAddCurrentTaxChangedEventArgs;

		/// <summary>
		/// Totals add the stored past sum to the live current sum, so they go stale in the past
		/// part until past sums are recalculated.
		/// </summary>
		public decimal AllMainTotalFees { get { return AllMainPastFees + AllMainCurrentFees; } }
		private static readonly PropertyChangedEventArgs fAllMainTotalFeesChangedEventArgs;
		public decimal AllMainTotalBase { get { return AllMainPastBase + AllMainCurrentBase; } }
		private static readonly PropertyChangedEventArgs fAllMainTotalBaseChangedEventArgs;
		public decimal AllMainTotalCivilBase { get { return AllMainPastCivilBase + AllMainCurrentCivilBase; } }
		private static readonly PropertyChangedEventArgs fAllMainTotalCivilBaseChangedEventArgs;
		public decimal AllMainTotalTax { get { return AllMainPastTax + AllMainCurrentTax; } }
		private static readonly PropertyChangedEventArgs fAllMainTotalTaxChangedEventArgs;

		public decimal AllAddTotalFees { get { return AllAddPastFees + AllAddCurrentFees; } }
		private static readonly PropertyChangedEventArgs fAllAddTotalFeesChangedEventArgs;
		public decimal AllAddTotalTax { get { return AllAddPastTax + AllAddCurrentTax; } }
		private static readonly PropertyChangedEventArgs fAllAddTotalTaxChangedEventArgs;

		/// <summary>
		/// Raises the four current sums and the four totals; past sums are not raised because list
		/// edits do not change them.
		/// </summary>
		private void NotifyCurrentPeriodMainChanged()
		{
			RaisePropertyChanged(fAllMainCurrentFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentCivilBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentTaxChangedEventArgs);
			RaisePropertyChanged(fAllMainTotalFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainTotalBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainTotalCivilBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainTotalTaxChangedEventArgs);
		}

		/// <summary>
		/// Same as the main variant, limited to the fees and tax pair that the additional-tariff
		/// rows carry.
		/// </summary>
		private void NotifyCurrentPeriodAddChanged()
		{
			RaisePropertyChanged(fAllAddCurrentFeesChangedEventArgs);
			RaisePropertyChanged(fAllAddCurrentTaxChangedEventArgs);
			RaisePropertyChanged(fAllAddTotalFeesChangedEventArgs);
			RaisePropertyChanged(fAllAddTotalTaxChangedEventArgs);
		}

		/// <summary>
		/// Only changes reported for the two list descriptors trigger sum notifications; other
		/// properties and a null descriptor go straight to the base handler.
		/// </summary>
		protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
		{
			if (aPropInfo != null)
			{
				if (aPropInfo == PMainRecs)
				{
					NotifyCurrentPeriodMainChanged();
				}
				else if (aPropInfo == PAddRecs)
				{
					NotifyCurrentPeriodAddChanged();
				}
			}

			base.OnChildPropertyChanged(aPropInfo);
		}

		/// <summary>
		/// Report start date drives the year passed to the tax and base calculations; without a Doc
		/// it falls back to today, so the current year is used.
		/// </summary>
		public DateTime ReportBegDate
		{
			get
			{
				if (Doc != null)
				{
					// Denull is applied to the period begin date because that date is nullable.
					return Doc.Period.BeginDate.Denull();
				}
				else
				{
					return DateTime.Today;
				}
			}
		}

		/// <summary>
		/// Past sums are written into the rows before taxes are recalculated; tax recalculation
		/// additionally requires IsUnleashed and AutoCalc.
		/// </summary>
		protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
		{
			base.OnCalculateAfterLoading(aCachedData);
			YearDocCorrections lDocCorrections = GetDocCorrectionsForCalculation(aCachedData);
			IntRecalcPastSums(lDocCorrections);
			if (IsUnleashed && AutoCalc)
			{
				RecalcTaxes();
			}
		}


		/// <summary>
		/// Holder stored in the shared calculation cache so year corrections are fetched once and
		/// reused.
		/// </summary>
		private class TCalcCache
		{
			public YearDocCorrections DocCorrections;
		}

		/// <summary>
		/// Lazily creates the cache entry under "rsv.corrs", then queries corrections only while
		/// none are cached and a Doc exists.
		/// </summary>
		private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
		{
			// The key is not tied to a document, so every record using the same storage receives
			// whatever the first query returned.
			TCalcCache lRootCache = aCachedData["rsv.corrs"] as TCalcCache;
			if (lRootCache == null)
			{
				lRootCache = new TCalcCache();
				aCachedData["rsv.corrs"] = lRootCache;
			}

			// With no Doc the entry stays null and null is returned; a later call that has a Doc
			// will still perform the query.
			if ((lRootCache.DocCorrections == null) && (Doc != null))
			{
				lRootCache.DocCorrections =
					WcfDocQueries.CollectYearCorrections_Solo(Doc.Stream.ID, Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false);
			}

			return lRootCache.DocCorrections;
		}


		/// <summary>
		/// Lets a caller fetch corrections once for a document and pass them to RecalcOnLoad for
		/// many records.
		/// </summary>
		public static YearDocCorrections PrepareMassive_RecalcOnLoad(DocSlot aDoc)
		{
			return WcfDocQueries.CollectYearCorrections_Solo(aDoc.Stream.ID, aDoc.Period.ID, B2DocForms.Rsv.Type_Guid, false);
		}

		/// <summary>
		/// Same sequence as after-load calculation, driven by an explicit read-only flag; the
		/// corrections argument may be null and is handed unchanged to the past-sums query.
		/// </summary>
		public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs = null)
		{
			IntRecalcPastSums(aCachedDocCorrs);
			if (AutoCalc && (aIsReadOnly == false))
			{
				RecalcTaxes();
			}
		}

        /// <summary>
        /// Public entry that recalculates past sums only, using the shared cache for corrections.
        /// </summary>
        public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
        {
            YearDocCorrections lDocCorrections = GetDocCorrectionsForCalculation(aCachedData);
            IntRecalcPastSums(lDocCorrections);
		}

        /// <summary>
        /// Exits without touching anything when there is no Doc or no linked person, so earlier
        /// past sums and row values remain.
        /// </summary>
        private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
		{
			// найдём сведения за предыдущие периоды за этот год
			if (Doc == null) { return; }
			// The person link is required because the query is per person within the document's
			// stream and period.
			if (Stuff.IsEmpty(PfrPersonID)) { return; }
			var lCalcRslt =
				WcfPfrFormQueries.Rsv2022_CalcPersonPastSums_Solo(Doc.Stream.ID, Doc.Period.ID, PfrPersonID, "*", "*", aCachedDocCorrs);

			// Totals are zeroed only after the query returns, so a failing query leaves the old
			// values in place.
			fAllMainPastFees = 0;
			fAllMainPastBase = 0;
			fAllMainPastCivilBase = 0;
			fAllMainPastTax = 0;
			fAllAddPastFees = 0;
			fAllAddPastTax = 0;

            foreach (var dItem in lCalcRslt.MainItems)
			{
				// Each result item updates the first row with the same Code; rows with no matching
				// item keep their previous past values.
				MainRec lMainRec = MainRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (lMainRec != null)
				{
					lMainRec.FeesPast = dItem.Fees;
					lMainRec.BasePast = dItem.Base;
					lMainRec.CivilBasePast = dItem.CivilBase;
					lMainRec.TaxPast = dItem.Tax;
				}

				// Items with no matching row still count toward the totals, so totals can exceed
				// the sum of the rows' past values.
				fAllMainPastFees += dItem.Fees;
				fAllMainPastBase += dItem.Base;
				fAllMainPastCivilBase += dItem.CivilBase;
				fAllMainPastTax += dItem.Tax;
			} // for

            // Same matching as above; additional-tariff rows receive only fees and tax.
            foreach (var dItem in lCalcRslt.AddItems)
			{
				AddRec lAddRec = AddRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (lAddRec != null)
				{
					lAddRec.FeesPast = dItem.Fees;
					lAddRec.TaxPast = dItem.Tax;
				}

				fAllAddPastFees += dItem.Fees;
				fAllAddPastTax += dItem.Tax;
			} // for
		}


		/// <summary>
		/// Each row computes its own tax for the report year; past sums should be current first if
		/// the row calculation depends on them.
		/// </summary>
		public void RecalcTaxes()
		{
			int lReportYear = ReportBegDate.Year;

			foreach (var lMainRec in MainRecs)
			{
				lMainRec.RecalcTax(lReportYear);
			}

			foreach (var lAddRec in AddRecs)
			{
				lAddRec.RecalcTax(lReportYear);
			}
		}

		/// <summary>
		/// Assigns each row's monthly base from its fees, capping the running total at the year's
		/// income limit, which starts from the stored past base.
		/// </summary>
		public void RecalcMainBases()
		{
			int lReportYear = ReportBegDate.Year;
			decimal lLimit = PfrRatesDicts.GetPfrImcomeLimit(lReportYear);

			decimal lPrevTotalBase = 0;
			lPrevTotalBase = fAllMainPastBase;

			// Months are processed in order, and within each month special codes are handled in
			// the first pass and all other codes in the second, so special codes consume the
			// remaining limit first.
			for (int q = 1; q <= 3; q++)
			{
				for (int lPass = 1; lPass <= 2; lPass++)
				{
					foreach (var lMainRec in MainRecs)
					{
						Boolean lIsSpecialCode = (lMainRec.Code == "НР") || (lMainRec.Code == "ВЖНР") || (lMainRec.Code == "ВПНР");
						// True in pass 1 only for the three special codes and in pass 2 only for
						// the rest, so each row is handled once per month.
						if (lIsSpecialCode == (lPass == 1))
						{
							decimal lFees = lMainRec.GetFees(q);
							decimal lBase;
							// Example with limit 1000 and past base 900: fees 50 give base 50
							// (total 950); fees 100 give 1000 − 950 = 50 (total 1000); any further
							// fees give 0.
							if ((lPrevTotalBase + lFees) <= lLimit)
							{
								lBase = lFees;
							}
							else if (lPrevTotalBase >= lLimit)
							{
								lBase = 0;
							}
							else
							{
								lBase = lLimit - lPrevTotalBase;
							}
							// The running total advances by the assigned base, not by the fees, so
							// the cap holds across rows and months.
							lMainRec.SetBase(q, lBase);
							lPrevTotalBase += lBase;
						}
					} // for lMainRec
				} // for lPass
			} // for q
		}


		/// <summary>
		/// Null or empty code returns null even when creation is requested; otherwise returns the
		/// first row with that code, optionally appending a new one.
		/// </summary>
		public MainRec FindMainRec(String aCode, Boolean aCreateIfNotExists = false)
		{
			if (aCode.IsNullOrEmpty()) { return null; }

			var lMainRec = MainRecs.FirstOrDefault(x => x.Code == aCode);
			if (lMainRec == null)
			{
				if (aCreateIfNotExists)
				{
					lMainRec = new MainRec();
					lMainRec.Code = aCode;
					MainRecs.Add(lMainRec);
				}
			}

			return lMainRec;
		}


		/// <summary>
		/// Same lookup and create rules as FindMainRec, applied to additional-tariff rows.
		/// </summary>
		public AddRec FindAddRec(String aCode, Boolean aCreateIfNotExists = false)
		{
			if (aCode.IsNullOrEmpty()) { return null; }

			var lAddRec = AddRecs.FirstOrDefault(x => x.Code == aCode);
			if (lAddRec == null)
			{
				if (aCreateIfNotExists)
				{
					lAddRec = new AddRec();
					lAddRec.Code = aCode;
					AddRecs.Add(lAddRec);
				}
			}

			return lAddRec;
		}

		#endregion Calculated fields

		#region IFieldsHasheable Members

		/// <summary>
		/// Hash covers the name parts, identity fields, IsCancelling and both lists; AutoCalc, the
		/// two settings flags and the exact CorrType are left out, so switching between
		/// non-cancelling types does not change it.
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
			aHasher.Add(MainRecs);
			aHasher.Add(AddRecs);
		}

		#endregion

		#region Члены ISDPersonLinkSource

		DateTime? ISDPersonLinkSource.PersonBirthDate => BirthDate;

		int? ISDPersonLinkSource.PersonPassportCertType => CertType;

		/// <summary>
		/// Series and number are given only as one combined string below, so the separate parts are
		/// null.
		/// </summary>
		string ISDPersonLinkSource.PersonPassportSeries => null;

		string ISDPersonLinkSource.PersonPassportNumber => null;

		string ISDPersonLinkSource.PersonPassportSeriesAndNumber => SeriesNumber;

		/// <summary>
		/// The record holds no resident status, so none is supplied.
		/// </summary>
		PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus => null;

		int? ISDPersonLinkSource.PersonCitizenshipID => CitizenshipID;

		#endregion

	}
}
