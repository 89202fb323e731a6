/*
 * Holds one person's data in a contributions report: identity fields, a correction type, and two
 * lists of per-code payment records, one for the main tariff and one for the additional tariff.
 * The static constructor registers every property descriptor first, then builds the cell-mapping
 * rules and the dependency from those descriptors. Current-period sums are computed live from the
 * lists, past-period sums come from a server query and are kept in fields, and totals add the two.
 * OnChildPropertyChanged raises change events for the derived sums. The recalc methods fetch past
 * sums, recompute each record's taxes, and cap the main-tariff bases against a yearly limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;
using Pfr=DrasaVex.Client.Main.Pfr;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
	/// <summary>
	/// Staff data record
	/// </summary>
	internal class RootRec : Pfr.SDCore.SDRootRecord<RootRec>, IFieldsHasheable, Pfr.SDCore.ISDPersonLinkSource, Pfr.SDCore.ISDPersonFioSource
	{
		//------------------------------------------------------
		// Declaration
		//------------------------------------------------------
		static RootRec()
		{
			// Each Register call stores a static descriptor that the getters, setters, cell rules
			// and dependency below all look up, so every registration must run before SetCellRules
			// and BuildDependencies.
			PSnils = RegisterProperty(x => x.Snils, "СНИЛС");
			PInn = RegisterProperty(x => x.Inn, "ИНН");
			PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");
			PCitizenshipID = RegisterProperty(x => x.CitizenshipID, "Гражданство");
			PGender = RegisterProperty(x => x.Gender, "Пол");
			PCertType = RegisterProperty(x => x.CertType, "Тип документа");
			PSeriesNumber = RegisterProperty(x => x.SeriesNumber, "Серия, номер (через пробел)");
			PCorrType = RegisterProperty(x => x.CorrType, "Тип справки");
			// PIsCancelling is registered with no backing field of its own; its property reads and
			// writes the CorrType field.
			PIsCancelling = RegisterProperty(x => x.IsCancelling, "Справка является аннулирующей");
			PAutoCalc = RegisterProperty(x => x.AutoCalc, "Авторасчет сумм исчисленных взносов");
			PMainRecs = RegisterList(x => x.MainRecs, "Сведения о сумме выплат");
			PAddRecs = RegisterList(x => x.AddRecs, "Сведения о выплатах по дополнительному тарифу");

			// These two settings live in the same record, and each gets a cell rule like the
			// personal fields.
			PCopyCorrOrigin = RegisterProperty(x => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)");
			PExportAllMonths = RegisterProperty(x => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)");

			// The event-args objects are created once per type here and reused by every instance
			// whenever a derived sum is reported as changed.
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

            // GetCellRules reads the P* descriptors assigned above, so moving this call earlier
            // would build rules over null descriptors.
            SetCellRules(GetCellRules());
			// Links PIsCancelling to PCorrType, because IsCancelling has no storage of its own and
			// only mirrors CorrType.
			BuildDependencies();
		}
        //------------------------------------------------------
        public bool IsOptions { get; protected set; }
        //------------------------------------------------------
        public RootRec() : this(false) { }
		public RootRec(bool aIsOptions)
        {
            // IsOptions is set only here and by derived classes through the protected setter.
            IsOptions = aIsOptions;
        }
		//------------------------------------------------------
		#region Snils
		//------------------------------------------------------
		public static OiPropertyInfo<string> PSnils;
		private string fSnils;
		public string Snils
		{
			get { return GetProperty(PSnils, ref fSnils); }
			set { SetProperty(PSnils, ref fSnils, value); }
		}
		#endregion
		//------------------------------------------------------
		#region Inn
		//------------------------------------------------------
		public static OiPropertyInfo<string> PInn;
		private string fInn;
		public string Inn
		{
			get { return GetProperty(PInn, ref fInn); }
			set { SetProperty(PInn, ref fInn, value); }
		}
		#endregion
		//------------------------------------------------------
		#region BirthDate
		//------------------------------------------------------
		public static OiPropertyInfo<DateTime?> PBirthDate;
		private DateTime? fBirthDate;
		public DateTime? BirthDate
		{
			get { return GetProperty(PBirthDate, ref fBirthDate); }
			set { SetProperty(PBirthDate, ref fBirthDate, value); }
		}
		#endregion
		//------------------------------------------------------
		#region CitizenshipID
		//------------------------------------------------------
		public static OiPropertyInfo<int?> PCitizenshipID;
		private int? fCitizenshipID;
		public int? CitizenshipID
		{
			get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
			set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
		}
		#endregion
		//------------------------------------------------------
		#region Gender
		//------------------------------------------------------
		public static OiPropertyInfo<BioGender> PGender;
		private BioGender fGender;
		public BioGender Gender
		{
			get { return GetProperty(PGender, ref fGender); }
			set { SetProperty(PGender, ref fGender, value); }
		}
		#endregion
		//------------------------------------------------------
		#region CertType
		//------------------------------------------------------
		public static OiPropertyInfo<int?> PCertType;
		private int? fCertType;
		public int? CertType
		{
			get { return GetProperty(PCertType, ref fCertType); }
			set { SetProperty(PCertType, ref fCertType, value); }
		}
		#endregion
		//------------------------------------------------------
		#region SeriesNumber
		//------------------------------------------------------
		public static OiPropertyInfo<string> PSeriesNumber;
		private string fSeriesNumber;
		public string SeriesNumber
		{
			get { return GetProperty(PSeriesNumber, ref fSeriesNumber); }
			set { SetProperty(PSeriesNumber, ref fSeriesNumber, value); }
		}
		#endregion
		//------------------------------------------------------
		#region CorrType
		//------------------------------------------------------
		public static OiPropertyInfo<PfrCorrType> PCorrType;
		private PfrCorrType fCorrType;
		public PfrCorrType CorrType
		{
			get { return GetProperty(PCorrType, ref fCorrType); }
			set { SetProperty(PCorrType, ref fCorrType, value); }
		}
		//------------------------------------------------------
		public static OiPropertyInfo<bool> PIsCancelling;
		public bool IsCancelling
		{
			// Derived from the shared CorrType field: true only when the type is Cancelling.
			get { return GetProperty(PCorrType, ref fCorrType) == PfrCorrType.Cancelling; }
			// Setting false writes Source, which replaces any other non-cancelling CorrType that
			// was there before.
			set { SetProperty(PCorrType, ref fCorrType, value ? PfrCorrType.Cancelling : PfrCorrType.Source); }
		}
		#endregion
		//------------------------------------------------------
		#region Autocalc
		//------------------------------------------------------
		public static OiPropertyInfo<bool> PAutoCalc;
		private bool fAutoCalc;
		public bool AutoCalc
		{
			get { return GetProperty(PAutoCalc, ref fAutoCalc); }
			set { SetProperty(PAutoCalc, ref fAutoCalc, value); }
		}
		#endregion
		//------------------------------------------------------
		#region MainRecs
		//------------------------------------------------------
		public static OiPropertyInfo<SDList<MainRec>> PMainRecs;
		private SDList<MainRec> fMainRecs;
		public SDList<MainRec> MainRecs
		{
			// The list has no setter; callers change its contents in place, and those changes
			// reach OnChildPropertyChanged under PMainRecs.
			get { return GetList(PMainRecs, ref fMainRecs); }
		}
		#endregion
		//------------------------------------------------------
		#region AddRecs
		//------------------------------------------------------
		public static OiPropertyInfo<SDList<AddRec>> PAddRecs;
		private SDList<AddRec> fAddRecs;
		public SDList<AddRec> AddRecs
		{
			get { return GetList(PAddRecs, ref fAddRecs); }
		}
		#endregion
		//------------------------------------------------------
		#region CopyCorrOrigin
		//------------------------------------------------------
		public static OiPropertyInfo<bool> PCopyCorrOrigin;
		private bool fCopyCorrOrigin;
		public bool CopyCorrOrigin
		{
			get { return GetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin); }
			set { SetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin, value); }
		}
		#endregion
		//------------------------------------------------------
		#region ExportAllMonths
		//------------------------------------------------------
		public static OiPropertyInfo<bool> PExportAllMonths;
		private bool fExportAllMonths;
		public bool ExportAllMonths
		{
			get { return GetProperty(PExportAllMonths, ref fExportAllMonths); }
			set { SetProperty(PExportAllMonths, ref fExportAllMonths, value); }
		}
		#endregion
		//------------------------------------------------------
		#region RecalcedResult
		//------------------------------------------------------
		private decimal fAllMainPastFees;
		/// <summary>
		/// Past-period values are held in fields because they come from a server query in
		/// IntRecalcPastSums; the current and total values are computed on each read.
		/// </summary>
		private static PropertyChangedEventArgs fAllMainPastFeesChangedEventArgs;
		private decimal fAllMainPastBase;
		private static PropertyChangedEventArgs fAllMainPastBaseChangedEventArgs;
        private decimal fAllMainPastCivilBase;
        private static PropertyChangedEventArgs fAllMainPastCivilBaseChangedEventArgs;

        private decimal fAllMainPastTax;
		private static PropertyChangedEventArgs fAllMainPastTaxChangedEventArgs;

		private decimal fAllAddPastFees;
		private static PropertyChangedEventArgs fAllAddPastFeesChangedEventArgs;
		private decimal fAllAddPastTax;
		private static PropertyChangedEventArgs fAllAddPastTaxChangedEventArgs;

		private static PropertyChangedEventArgs fAllMainCurrentFeesChangedEventArgs;
		private static PropertyChangedEventArgs fAllMainCurrentBaseChangedEventArgs;
        private static PropertyChangedEventArgs fAllMainCurrentCivilBaseChangedEventArgs;
        private static PropertyChangedEventArgs fAllMainCurrentTaxChangedEventArgs;

		private static PropertyChangedEventArgs fAllAddCurrentFeesChangedEventArgs;
		private static PropertyChangedEventArgs fAllAddCurrentTaxChangedEventArgs;

		private static PropertyChangedEventArgs fAllMainTotalFeesChangedEventArgs;
		private static PropertyChangedEventArgs fAllMainTotalBaseChangedEventArgs;
        private static PropertyChangedEventArgs fAllMainTotalCivilBaseChangedEventArgs;
        private static PropertyChangedEventArgs fAllMainTotalTaxChangedEventArgs;

		private static PropertyChangedEventArgs fAllAddTotalFeesChangedEventArgs;
		private static PropertyChangedEventArgs fAllAddTotalTaxChangedEventArgs;

		//------- main-past --------
		public decimal AllMainPastFees
		{
			// Stays zero until IntRecalcPastSums has run for a document with a person ID.
			get { return fAllMainPastFees; }
		}
		//-------------------------
		public decimal AllMainPastBase
		{
			get { return fAllMainPastBase; }
		}
        //-------------------------
        public decimal AllMainPastCivilBase
        {
            get { return fAllMainPastCivilBase; }
        }
        //-------------------------
        public decimal AllMainPastTax
		{
			get { return fAllMainPastTax; }
		}
		//------- add-past ---------
		public decimal AllAddPastFees
		{
			get { return fAllAddPastFees; }
		}
		//-------------------------
		public decimal AllAddPastTax
		{
			get { return fAllAddPastTax; }
		}
		//---------------------------------
		//---- main-current ---------------
		public decimal AllMainCurrentFees
		{
			// Adds the three monthly values of every record, so an empty list gives 0; for
			// example, two records with Fees 10, 20, 30 and 5, 0, 0 give 65.
			get { return MainRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); }
		}
		//-------------------------------
		public decimal AllMainCurrentBase
		{
			get { return MainRecs.Sum(x => x.Base1 + x.Base2 + x.Base3); }
		}
		//-------------------------------
        public decimal AllMainCurrentCivilBase
        {
            get { return MainRecs.Sum(x => x.CivilBase1 + x.CivilBase2 + x.CivilBase3); }
        }
        //-------------------------------
        public decimal AllMainCurrentTax
		{
			get { return MainRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); }
		}
		//---- add-current ---------------
		public decimal AllAddCurrentFees
		{
			// Same three-month sum as the main-tariff getters, but over AddRecs, which carry only
			// fees and tax.
			get { return AddRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); }
		}
		//-------------------------------
		public decimal AllAddCurrentTax
		{
			get { return AddRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); }
		}
		//---- main-total ---------------
		public decimal AllMainTotalFees
		{
			// Adds the cached past value to the live current value, so it changes whenever either
			// side changes.
			get { return AllMainPastFees + AllMainCurrentFees; }
		}
		//-------------------------------
		public decimal AllMainTotalBase
		{
			get { return AllMainPastBase + AllMainCurrentBase; }
		}
		//-------------------------------
        public decimal AllMainTotalCivilBase
        {
            get { return AllMainPastCivilBase + AllMainCurrentCivilBase; }
        }
        //-------------------------------
        public decimal AllMainTotalTax
		{
			get { return AllMainPastTax + AllMainCurrentTax; }
		}
		//---- add-total ---------------
		public decimal AllAddTotalFees
		{
			get { return AllAddPastFees + AllAddCurrentFees; }
		}
		//-------------------------------
		public decimal AllAddTotalTax
		{
			get { return AllAddPastTax + AllAddCurrentTax; }
		}
		//-------------------------------
		private void NotifyCurrentPeriodMainChanged()
		{
			// The totals depend on the current sums, so both groups are raised together when the
			// main list changes.
			RaisePropertyChanged(fAllMainCurrentFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainCurrentCivilBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainCurrentTaxChangedEventArgs);

			RaisePropertyChanged(fAllMainTotalFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainTotalBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalCivilBaseChangedEventArgs);
            RaisePropertyChanged(fAllMainTotalTaxChangedEventArgs);
		}
		//--
		private void NotifyCurrentPeriodAddChanged()
		{
			// Only the fees and tax event args are raised here, because the additional tariff has
			// no base or civil-base sums.
			RaisePropertyChanged(fAllAddCurrentFeesChangedEventArgs);
			RaisePropertyChanged(fAllAddCurrentTaxChangedEventArgs);

			RaisePropertyChanged(fAllAddTotalFeesChangedEventArgs);
			RaisePropertyChanged(fAllAddTotalTaxChangedEventArgs);
		}
		//--
		protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
		{
			// A null descriptor skips the local notifications but is still passed on to the base
			// handler.
			if (aPropInfo != null)
			{
				// Matched by reference against the static descriptors. Past sums are not raised
				// here because list edits do not change them.
				if (object.ReferenceEquals(aPropInfo, PMainRecs))
					NotifyCurrentPeriodMainChanged();
				else if (object.ReferenceEquals(aPropInfo, PAddRecs))
					NotifyCurrentPeriodAddChanged();
			}

			// Called after the derived-sum events, so the base class handles the child change
			// after this record has raised them.
			base.OnChildPropertyChanged(aPropInfo);
		}
		//--------------------------
		#endregion
		//------------------------------------------------------
		#region Declaration
		//------------------------------------------------------
		protected static List<PropertyToCellRule> GetCellRules()
		{
			// CorrType and IsCancelling have no rule here; CorrType is kept in the express fields
			// through ReadExpressFieldsFromStorage and WriteExpressFieldsToStorage.
			return new List<PropertyToCellRule>
			{
				Rule_String(PSnils, PfrKey.RsvSnils),
				Rule_String(PInn, PfrKey.RsvInn),
				Rule_Date(PBirthDate, PfrKey.RsvBirthDate),
				Rule_Int(PCitizenshipID, PfrKey.RsvCitizenshipID, CellRuleOptions.Nullable),
				Rule_Enum(PGender, PfrKey.RsvGender),

				// Тип документа, удостоверяющий личность
				Rule_Int(PCertType, PfrKey.RsvCertType, CellRuleOptions.Nullable),
				// Серия, номер документа, удостоверяющего личность (через пробел)
                Rule_String(PSeriesNumber, PfrKey.RsvSeriesNumber),

				// Авторасчет взносов
				Rule_Bool(PAutoCalc, PfrKey.RsvAutoCalc),
				// Список выплат по основному тарифу
				Rule_List(PMainRecs, PfrKey.RsvMainRecsCount, ListDimension.Tables),
				// Список выплат по доп. тарифу
				Rule_List(PAddRecs, PfrKey.RsvAddRecsCount, ListDimension.Tables),

				Rule_Bool(PCopyCorrOrigin, PfrKey.RsvCopyCorrOrigin),
				Rule_Bool(PExportAllMonths, PfrKey.RsvExportAllMonths),
			};
		}
		//------------------------------------------------------
		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
		{
			// The name fields are read before CorrType, using the base helper that is paired with
			// WriteFioFieldsToStorage.
			ReadFioFieldsFromStorage(aExFields);
			// The stored integer is cast straight to the enum, so the stored number must match a
			// PfrCorrType value.
			CorrType = (PfrCorrType)aExFields.CorrType;
		}
		//------------------------------------------------------
		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
		{
			WriteFioFieldsToStorage(aExFields);
			aExFields.CorrType = (int)CorrType; // 0902_01 [ПФ-ВыплГод-005 Тип справки]
		}
		//----------------------------
		public override void AssignFrom(RootRec aSrc)
		{
			// fields (standard copy)
			base.AssignFrom(aSrc);

			// properties (handmade copy)
            fCorrType = aSrc.CorrType;

            // Backing fields are assigned directly rather than through the setters, copying the
            // stored values as they are.
            fSnils = aSrc.fSnils;
			fInn = aSrc.fInn;
			fBirthDate = aSrc.fBirthDate;
			fCitizenshipID = aSrc.fCitizenshipID;
			fGender = aSrc.fGender;
			fCertType = aSrc.fCertType;
            fSeriesNumber = aSrc.fSeriesNumber;

			fAutoCalc = aSrc.fAutoCalc;
			// Duplicate is called on each source list instead of assigning the source's list
			// reference to this record.
			fMainRecs = aSrc.fMainRecs.Duplicate();
			fAddRecs = aSrc.fAddRecs.Duplicate();
			fCopyCorrOrigin = aSrc.fCopyCorrOrigin;
			fExportAllMonths = aSrc.fExportAllMonths;
		}
		//======================================================
		protected static void BuildDependencies()
		{
			// IsCancelling is the dependent property and CorrType is the master property it is
			// registered against.
			RegisterDependency_OnChangeMasterProperty(PIsCancelling, PCorrType);
		}
		//------------------------------------------------------
		/// <summary>
		/// Перед отправкой на сервер записи приводятся к согласованному состоянию 
		/// </summary>
		protected override void BeforeWriteToStorage()
		{
			// удаление информации о записях персонифицированного учета из Расчета по страховым взносам
			// (при выборе признака «Аннулирующая»)
			if (IsCancelling && Doc != null && Doc.IsCorrection())
			{
				// This runs only for a cancelling record in a correction document; both payment
				// lists are emptied so the written record carries no payment rows.
				if (MainRecs.Count > 0)
				{
					MainRecs.Clear();
				}
				if (AddRecs.Count > 0)
				{
					AddRecs.Clear();
				}
			}

			// The base write runs after the clearing, so it sees the emptied lists.
			base.BeforeWriteToStorage();
		}
		//------------------------------------------------------
		#endregion
		//------------------------------------------------------
		#region ISDPersonLinkSource members
		//------------------------------------------------------
		DateTime? ISDPersonLinkSource.PersonBirthDate { get { return BirthDate; } }
		//------------------------------------------------------
		int? ISDPersonLinkSource.PersonPassportCertType { get { return CertType; } }
		//------------------------------------------------------
		string ISDPersonLinkSource.PersonPassportSeries { get { return null; } }
		//------------------------------------------------------
		string ISDPersonLinkSource.PersonPassportNumber { get { return null; } }
		//------------------------------------------------------
		string ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return SeriesNumber; } }
		//------------------------------------------------------
		Domain.Enums.PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus { get { return null;  } }
		//------------------------------------------------------
		int? ISDPersonLinkSource.PersonCitizenshipID { get { return CitizenshipID; } }
		//------------------------------------------------------
		public override string GetInn()
		{
			return Inn;
		}
		//------------------------------------------------------
		public override string GetSnils()
		{
			return Snils;
		}
		#endregion
		//------------------------------------------------------
		#region Recalc
		//------------------------------------------------------
		private class TCalcCache
		{
			/// <summary>
			/// The cached corrections are shared by every record that uses the same
			/// IPfrCalcCacheStorage.
			/// </summary>
			public YearDocCorrections DocCorrections;
		}
		//------------------------------------------------------
		protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
		{
			// The base load calculation runs first, then past sums are fetched, and taxes are
			// recomputed last.
			base.OnCalculateAfterLoading(aCachedData);
			var vDocCorrs = GetDocCorrectionsForCalculation(aCachedData);

			IntRecalcPastSums(vDocCorrs);
			// Taxes are recomputed only when IsUnleashed is true and AutoCalc is on; otherwise the
			// stored tax values are kept.
			if (IsUnleashed && AutoCalc)
				RecalcTaxes();
		}
		//------------------------------------------------------
		private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
		{
			// The "rsv.corrs" key lets many records in one calculation pass reuse a single server
			// query for year corrections.
			var vCache = aCachedData["rsv.corrs"] as TCalcCache;
			if (vCache == null)
			{
				vCache = new TCalcCache();
				// The holder is stored even while DocCorrections is null, so a later record that
				// has a Doc can fill it in.
				aCachedData["rsv.corrs"] = vCache;
			}
			// With no Doc, nothing is queried and the method may return null, which is then passed
			// on to IntRecalcPastSums.
			if (vCache.DocCorrections == null && Doc != null)
			{
				// The query uses the document's stream and period IDs and the Rsv form type, with
				// both boolean options false.
				vCache.DocCorrections = WcfDocQueries.CollectYearCorrections_Solo(Doc.Stream.ID, Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
			}

			return vCache.DocCorrections;
		}
		//------------------------------------------------------
		public static YearDocCorrections PrepareMassive_RecalcOnLoad(DocSlot aDoc)
		{
			// Runs the same query as GetDocCorrectionsForCalculation, so a caller can fetch the
			// corrections once and pass them to RecalcOnLoad for many records.
			return WcfDocQueries.CollectYearCorrections_Solo(aDoc.Stream.ID, aDoc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
		}
		//------------------------------------------------------
		public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs = null)
		{
			// aCachedDocCorrs may be null, because the default value is passed through unchanged
			// to IntRecalcPastSums.
			IntRecalcPastSums(aCachedDocCorrs);
			// A read-only load still refreshes the past sums but leaves the per-record taxes
			// untouched.
			if (AutoCalc && !aIsReadOnly) RecalcTaxes();
		}
		//------------------------------------------------------
		public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
		{
			// Recomputes past sums only, without touching taxes, using the same cache as the load
			// path.
			var vDocCorrs = GetDocCorrectionsForCalculation(aCachedData);
			IntRecalcPastSums(vDocCorrs);
		}
		//---------------------------------------------
		/// <summary>
		/// Пересчет сумм за предыдущие периоды
		/// Выполняется:
		/// 1) При загрузке данных формы из хранилища
		/// 2) При ручном выполнении расчетов
        /// </summary>
		private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
		{
			// Нет основы для расчетов
			if (Doc == null)
				return;
            // нет ИЛС
			if (Stuff.IsEmpty(PfrPersonID))
				return;

			// Результаты расчетов сумм за прошлые периоды
			PfrRsvPersonPastSums vPastSums =
                WcfPfrFormQueries.Rsv2023_CalcPersonPastSums_Solo
                (
                    Doc.Stream.ID,
                    Doc.Period.ID,
                    PfrPersonID,
                    "*",
                    "*",
                    aCachedDocCorrs
                );

			// зануляем только тогда, когда мы действительно что-то новое считали
			fAllMainPastFees = 0;
			// The zeroing comes after the early returns and the query, so with no Doc or no person
			// ID the previous past sums stay in place.
			fAllMainPastBase = 0;
            fAllMainPastCivilBase = 0;
            fAllMainPastTax = 0;

            fAllAddPastFees = 0;
			fAllAddPastTax = 0;

			// по кодам основной
			foreach (PfrRsvPersonPastSums.TMainItem dItem in vPastSums.MainItems)
			{
				// The first record with a matching code gets the past values. A code that has no
				// record is still added to the record-level totals below.
				var vMainRec = MainRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (vMainRec != null)
				{
					vMainRec.FeesPast = dItem.Fees;
					vMainRec.BasePast = dItem.Base;
                    vMainRec.CivilBasePast = dItem.CivilBase;
                    vMainRec.TaxPast = dItem.Tax;
				}
				// The totals add up every returned item, so they can exceed the sum of the
				// FeesPast values stored on the records.
				fAllMainPastFees += dItem.Fees;
				fAllMainPastBase += dItem.Base;
                fAllMainPastCivilBase += dItem.CivilBase;
                fAllMainPastTax += dItem.Tax;
            }

			// по кодам доп
			foreach (var dItem in vPastSums.AddItems)
			{
				// Same matching rule as the main loop: first record with the code, with totals
				// kept even when no record matches.
				var vAddRec = AddRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (vAddRec != null)
				{
					vAddRec.FeesPast = dItem.Fees;
					vAddRec.TaxPast = dItem.Tax;
				}
				fAllAddPastFees += dItem.Fees;
				fAllAddPastTax += dItem.Tax;
			}
		}
		//------------------------------------------------------
		/// <summary>
		/// Пересчет исчисленных взносов по всем записям основного и дополнительного тарифов
		/// </summary>
        public void RecalcTaxes()
        {
            // With no Doc, ReportBegDate falls back to today, so the current year is used.
            int vYear = ReportBegDate.Year;
            // основная часть тарифа
            foreach (MainRec dItem in MainRecs)
                dItem.RecalcTax(vYear);
            // доп
            foreach (AddRec dItem in AddRecs)
                dItem.RecalcTax(vYear);
        }
		//------------------------------------------------------
		/// <summary>
		/// s1_2::4.13
		/// </summary>
		public void RecalcMainBases()
		{
			//
			// Пересчет базы для начисления страховых взносов в Пенсионный фонд России: 
			// суммируется за 1, 2, 3 месяцы по порядку (в каждом месяце сначала коды НР, ВЖНР, ВПНР, затем остальные)
			// и вместе с базой за прошлые периоды не может быть больше максимальной величины базы для начисления страховых взносов в расчетном году.
			//
			int vYear = ReportBegDate.Year;
			// The yearly base limit is looked up for the report year, taken from the same
			// ReportBegDate.
			decimal vMaxLim = PfrRatesDicts.GetPfrImcomeLimit(vYear);
			// The running total is then set to the past-period base, so earlier periods use up
			// part of the limit before month 1.
			decimal vTotal = 0;

			// Loop tree:
			//	    1
			//		    MainRecs
			//		        1,2,3
			//	    2
			//		    MainRecs
			//		        1,2,3
			//	    3 
			//		    MainRecs
			//		        1,2,3
			decimal vMaxPosible;

            // Учитываем базу за прошлые периоды
			vTotal = fAllMainPastBase;

			// Months run in order, and within each month the listed codes come first. For example,
			// with a limit of 1000, a past base of 900, an НР fee of 50 and another code's fee of
			// 80 in month 1: НР gets 50 (total 950), the other code gets 50 (total 1000), and
			// every month-2 and month-3 base is 0.
			for (int dMonth = 1; dMonth <= 3; dMonth++)
			{
				// The two phases split the records into complementary sets, so each record is
				// handled exactly once per month.
				for (int dCodePhase = 1; dCodePhase <= 2; dCodePhase++)
				{
					foreach (MainRec dItem in MainRecs)
					{
						// Фаза 1:     НР, ВЖНР, ВПНР
						// Фаза 2: не НР, ВЖНР, ВПНР
						bool vProceedItem = false;
						// A null or empty code fails the phase 1 test and passes the phase 2 test,
						// so such records are capped after the named codes.
						string vCode = dItem.Code;
						if (dCodePhase == 1)
							vProceedItem = vCode.NotNullOrEmpty()
								&&
								(
									vCode == "НР"
									|| vCode == "ВЖНР"
									|| vCode == "ВПНР"
								);
						else
							vProceedItem = vCode.IsNullOrEmpty()
								||
								(
									vCode != "НР"
									&& vCode != "ВЖНР"
									&& vCode != "ВПНР"
								);

						// работаем
						if (vProceedItem)
						{
							// Сумма тружеников в месяц
							decimal vAll = dItem.GetFees(dMonth);

							// Максимально допустимо
							if (vTotal + vAll <= vMaxLim)
							{
								// The whole monthly fee fits under the limit, so it becomes the
								// base unchanged.
								vMaxPosible = vAll;
							}
							else
							{
								if (vTotal >= vMaxLim)
								{
									// The limit has already been reached, so this record gets a
									// zero base for the month.
									vMaxPosible = 0;
								}
								else
								{
									// Only the remainder up to the limit is given, which makes the
									// running total equal the limit exactly.
									vMaxPosible = vMaxLim - vTotal;
								}
							}

							// Присваиваем базу
							dItem.SetBase(dMonth, vMaxPosible);
							// Добавляем базу в общую сумму
							vTotal += vMaxPosible;
						}
					}
				}
			}
		}
		//------------------------------------------------------
		public MainRec FindMainRec(string aCode, bool aCreateIfNotExists = false)
		{
            // An empty code returns null even when aCreateIfNotExists is true, so no record with
            // an empty code is created here.
            if (aCode.IsNullOrEmpty())
                return null;

			// ищем запись для данного кода
			var rec = MainRecs.FirstOrDefault(x => x.Code == aCode);
			// если не нашли и надо - создаем
			if (rec == null && aCreateIfNotExists)
			{
				rec = new MainRec();
				rec.Code = aCode;
				// The new record is appended to MainRecs, which also triggers the child-change
				// notifications for the main sums.
				this.MainRecs.Add(rec);
			}

			return rec;
		}
		//------------------------------------------------------
		public AddRec FindAddRec(string aCode, bool aCreateIfNotExists = false)
        {
            // Works the same way as FindMainRec, but over AddRecs; if several records share a
            // code, the first one is returned.
            if (aCode.IsNullOrEmpty())
                return null;

            // ищем запись для данного кода
            var rec = AddRecs.FirstOrDefault(x => x.Code == aCode);
			// если не нашли и надо - создаем
			if (rec == null && aCreateIfNotExists)
			{
				rec = new AddRec();
				rec.Code = aCode;
				this.AddRecs.Add(rec);
			}

			return rec;
		}
        //------------------------------------------------------
        public System.DateTime ReportBegDate => Doc != null ? Doc.Period.BeginDate.Denull() : System.DateTime.Today;
        //------------------------------------------------------
		#endregion
        //------------------------------------------------------
        public string GetPassportCaption()
        {
            var vPassword = SeriesNumber;
            // The abbreviation is looked up by CertType, which may be null.
            var vPassType = PassportTypesDict.GetAbbrevNameByID(CertType);

            // The caption joins the series/number text and the document-type abbreviation through
            // Stuff.Combine.
            return Stuff.Combine(vPassword, vPassType);
		}
        //------------------------------------------------------
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // The fields are added in a fixed order; changing that order or the field set changes
            // the resulting hash.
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
            // Only the cancelling flag goes into the hash, not CorrType itself, so switching
            // between two non-cancelling types leaves the hash the same.
            aHasher.Add(IsCancelling);

            // ExportAllMonths, CopyCorrOrigin and AutoCalc are not added, so they do not affect
            // the hash.
            aHasher.Add(MainRecs); // lists still. sorted inside
            aHasher.Add(AddRecs); // lists still. sorted inside
        }
        //------------------------------------------------------
	}
}
