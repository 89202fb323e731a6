/*
 * Holds one person's record in an RSV 2025 subdocument: identity fields, a correction type,
 * settings flags, and two lists of payment rows, one main and one at the additional tariff. The
 * static constructor registers each property, maps the properties to storage cells, and links
 * IsCancelling to CorrType. Past-period sums come from a per-person server query and are written
 * both to private fields and to the matching rows. Current sums are summed from the lists on each
 * read, and totals add past and current. Changes inside the lists raise change notifications for
 * the current and total sums, and recalculation methods derive bases and taxes from the row
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
	internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, ISDPersonLinkSource, ISDPersonFioSource, IOiFio
	{
		/// <summary>
		/// Order matters here: every P* field must be registered before GetCellRules and
		/// BuildDependencies run, because both read those static fields and would get null
		/// otherwise. The event-args objects are built once so each notification reuses them
		/// instead of allocating.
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
			// IsCancelling is registered as a property but has no backing field of its own; it
			// reads and writes fCorrType through PCorrType.
			PIsCancelling = RegisterProperty(x => x.IsCancelling, "Справка является аннулирующей");
			PAutoCalc = RegisterProperty(x => x.AutoCalc, "Авторасчет сумм исчисленных взносов");

			PMainRecs = RegisterList(x => x.MainRecs, "Сведения о сумме выплат");
			PAddRecs = RegisterList(x => x.AddRecs, "Сведения о выплатах по дополнительному тарифу");

			PCopyCorrOrigin = RegisterProperty(x => x.CopyCorrOrigin, "При добавлении корректирующих сведений заполнять их исходными (Настройки)");
			PExportAllMonths = RegisterProperty(x => x.ExportAllMonths, "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы содержат только нулевые суммы (Настройки)");

			fAllMainPastFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainPastFees");
			fAllMainPastCivilFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainPastCivilFees");
			fAllMainPastBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainPastBase");
			fAllMainPastCivilBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainPastCivilBase");
			fAllMainPastTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainPastTax");
			fAllAddPastFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddPastFees");
			fAllAddPastTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddPastTax");
			fAllMainCurrentFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainCurrentFees");
			fAllMainCurrentCivilFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainCurrentCivilFees");
			fAllMainCurrentBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainCurrentBase");
			fAllMainCurrentCivilBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainCurrentCivilBase");
			fAllMainCurrentTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainCurrentTax");
			fAllAddCurrentFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddCurrentFees");
			fAllAddCurrentTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddCurrentTax");
			fAllMainTotalFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainTotalFees");
			fAllMainTotalCivilFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainTotalCivilFees");
			fAllMainTotalBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainTotalBase");
			fAllMainTotalCivilBaseChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainTotalCivilBase");
			fAllMainTotalTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllMainTotalTax");
			fAllAddTotalFeesChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddTotalFees");
			fAllAddTotalTaxChangedEventArgs = new System.ComponentModel.PropertyChangedEventArgs("AllAddTotalTax");

			SetCellRules(GetCellRules());
			BuildDependencies();
		}

		/// <summary>
		/// Chosen at construction; when true, AddToHasher also includes the two settings flags
		/// CopyCorrOrigin and ExportAllMonths.
		/// </summary>
		public bool IsOptions { get; protected set; }

		public RootRec() : this(false)
		{
			// nop
		}
		public RootRec(bool aIsOptions)
		{
			IsOptions = aIsOptions;
		}

		private string fSnils;
		public static OiPropertyInfo<string> PSnils;
		public string Snils { get { return GetProperty(PSnils, ref fSnils); } set { SetProperty(PSnils, ref fSnils, value); } }

		private string fInn;
		public static OiPropertyInfo<string> PInn;
		public string Inn { get { return GetProperty(PInn, ref fInn); } set { SetProperty(PInn, ref fInn, value); } }

		private DateTime? fBirthDate;
		public static OiPropertyInfo<DateTime?> PBirthDate;
		public DateTime? BirthDate { get { return GetProperty(PBirthDate, ref fBirthDate); } set { SetProperty(PBirthDate, ref fBirthDate, value); } }

		private int? fCitizenshipID;
		public static OiPropertyInfo<int?> PCitizenshipID;
		public int? CitizenshipID { get { return GetProperty(PCitizenshipID, ref fCitizenshipID); } set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); } }

		private BioGender fGender;
		public static OiPropertyInfo<BioGender> PGender;
		public BioGender Gender { get { return GetProperty(PGender, ref fGender); } set { SetProperty(PGender, ref fGender, value); } }

		private int? fCertType;
		public static OiPropertyInfo<int?> PCertType;
		public int? CertType { get { return GetProperty(PCertType, ref fCertType); } set { SetProperty(PCertType, ref fCertType, value); } }

		private string fSeriesNumber;
		public static OiPropertyInfo<string> PSeriesNumber;
		public string SeriesNumber { get { return GetProperty(PSeriesNumber, ref fSeriesNumber); } set { SetProperty(PSeriesNumber, ref fSeriesNumber, value); } }

		private PfrCorrType fCorrType;
		public static OiPropertyInfo<PfrCorrType> PCorrType;
		public PfrCorrType CorrType { get { return GetProperty(PCorrType, ref fCorrType); } set { SetProperty(PCorrType, ref fCorrType, value); } }
		public static OiPropertyInfo<Boolean> PIsCancelling;
		/// <summary>
		/// Setting true stores Cancelling and setting false stores Source, so clearing the flag
		/// replaces any other correction type with Source rather than restoring the previous one.
		/// </summary>
		public Boolean IsCancelling { get { return GetProperty(PCorrType, ref fCorrType) == PfrCorrType.Cancelling; } set { SetProperty(PCorrType, ref fCorrType, value ? PfrCorrType.Cancelling : PfrCorrType.Source); } }

		private bool fAutoCalc;
		public static OiPropertyInfo<bool> PAutoCalc;
		public bool AutoCalc { get { return GetProperty(PAutoCalc, ref fAutoCalc); } set { SetProperty(PAutoCalc, ref fAutoCalc, value); } }

		private SDList<MainRec> fMainRecs;
		public static OiPropertyInfo<SDList<MainRec>> PMainRecs;
		public SDList<MainRec> MainRecs { get { return GetList(PMainRecs, ref fMainRecs); } }

		private SDList<AddRec> fAddRecs;
		public static OiPropertyInfo<SDList<AddRec>> PAddRecs;
		public SDList<AddRec> AddRecs { get { return GetList(PAddRecs, ref fAddRecs); } }

		private bool fCopyCorrOrigin;
		public static OiPropertyInfo<bool> PCopyCorrOrigin;
		public bool CopyCorrOrigin { get { return GetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin); } set { SetProperty(PCopyCorrOrigin, ref fCopyCorrOrigin, value); } }

		private bool fExportAllMonths;
		public static OiPropertyInfo<bool> PExportAllMonths;
		public bool ExportAllMonths { get { return GetProperty(PExportAllMonths, ref fExportAllMonths); } set { SetProperty(PExportAllMonths, ref fExportAllMonths, value); } }

		/// <summary>
		/// Binds each property to its storage key. CorrType and IsCancelling have no rule here;
		/// CorrType travels through the express fields instead. Both lists are stored under a count
		/// key with the Tables dimension.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_String(PSnils, PfrKey.RsvSnils),
				Rule_String(PInn, PfrKey.RsvInn),
				Rule_Date(PBirthDate, PfrKey.RsvBirthDate),
				Rule_Int(PCitizenshipID, PfrKey.RsvCitizenshipID, CellRuleOptions.Nullable),
				Rule_Enum(PGender, PfrKey.RsvGender),
				
				Rule_Int(PCertType, PfrKey.RsvCertType, CellRuleOptions.Nullable),
				Rule_String(PSeriesNumber, PfrKey.RsvSeriesNumber),

				Rule_Bool(PAutoCalc, PfrKey.RsvAutoCalc),

				Rule_List(PMainRecs, PfrKey.RsvMainRecsCount, ListDimension.Tables),
				Rule_List(PAddRecs, PfrKey.RsvAddRecsCount, ListDimension.Tables),

				Rule_Bool(PCopyCorrOrigin, PfrKey.RsvCopyCorrOrigin),
				Rule_Bool(PExportAllMonths, PfrKey.RsvExportAllMonths),
			};
		}

		/// <summary>
		/// Reads the name fields and converts the stored integer back into the PfrCorrType enum;
		/// WriteExpressFieldsToStorage performs the reverse cast, so the two must stay symmetric.
		/// </summary>
		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
		{
			ReadFioFieldsFromStorage(aExFields);
			CorrType = (PfrCorrType) aExFields.CorrType;
		}

		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
		{
			WriteFioFieldsToStorage(aExFields);
			aExFields.CorrType = (int) CorrType;
		}

		/// <summary>
		/// Writes the backing fields directly rather than going through the property setters;
		/// fCorrType alone is read through the source's CorrType getter. The past-sum fields are
		/// not copied and keep this instance's values until the next IntRecalcPastSums.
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
		/// Registers CorrType as the master of IsCancelling, because IsCancelling is derived from
		/// CorrType and has no change of its own to report.
		/// </summary>
		protected static void BuildDependencies()
		{
			OiBindableRecordBase.RegisterDependency_OnChangeMasterProperty(PIsCancelling, PCorrType);
		}

		/// <summary>
		/// A cancelling record inside a correction document must carry no payment rows, so both
		/// lists are emptied before the base write runs. Outside a correction document, or with no
		/// Doc, the rows are kept even when the record is cancelling.
		/// </summary>
		protected override void BeforeWriteToStorage()
		{
			if (IsCancelling && (Doc != null) && (Doc.IsCorrection()))
			{
				if (MainRecs.Count > 0)
					MainRecs.Clear();
				if (AddRecs.Count > 0)
					AddRecs.Clear();
			}
			base.BeforeWriteToStorage();
		}


		public override string GetInn()
		{
			return Inn;
		}

		public override string GetSnils()
		{
			return Snils;
		}

		// -------------
		private decimal fAllMainPastFees;
		/// <summary>
		/// Filled only by IntRecalcPastSums, which assigns the field directly and raises no change
		/// notification; the value stays 0 until that method runs with a Doc and a non-empty person
		/// ID.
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

		private decimal fAllAddPastFees;
		public decimal AllAddPastFees { get { return fAllAddPastFees; } }

		private decimal fAllAddPastTax;
		public decimal AllAddPastTax { get { return fAllAddPastTax; } }

		// -------------
		public decimal AllMainCurrentFees { get { return MainRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); } }
		public decimal AllMainCurrentCivilFees { get { return MainRecs.Sum(x => x.CivilFees1 + x.CivilFees2 + x.CivilFees3); } }
		public decimal AllMainCurrentBase { get { return MainRecs.Sum(x => x.Base1 + x.Base2 + x.Base3); } }
		public decimal AllMainCurrentCivilBase { get { return MainRecs.Sum(x => x.CivilBase1 + x.CivilBase2 + x.CivilBase3); } }
		public decimal AllMainCurrentTax { get { return MainRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); } }

		public decimal AllAddCurrentFees { get { return AddRecs.Sum(x => x.Fees1 + x.Fees2 + x.Fees3); } }
		public decimal AllAddCurrentTax { get { return AddRecs.Sum(x => x.Tax1 + x.Tax2 + x.Tax3); } }

		// -------------
		public decimal AllMainTotalFees { get { return AllMainPastFees + AllMainCurrentFees; } }
		public decimal AllMainTotalCivilFees { get { return AllMainPastCivilFees + AllMainCurrentCivilFees; } }
		public decimal AllMainTotalBase { get { return AllMainPastBase + AllMainCurrentBase; } }
		public decimal AllMainTotalCivilBase { get { return AllMainPastCivilBase + AllMainCurrentCivilBase; } }
		public decimal AllMainTotalTax { get { return AllMainPastTax + AllMainCurrentTax; } }

		public decimal AllAddTotalFees { get { return AllAddPastFees + AllAddCurrentFees; } }
		public decimal AllAddTotalTax { get { return AllAddPastTax + AllAddCurrentTax; } }

		/// <summary>
		/// Raises the current-period names first and the totals after them, since each total is
		/// built from the matching current sum.
		/// </summary>
		private void NotifyCurrentPeriodMainChanged()
		{
			RaisePropertyChanged(fAllMainCurrentFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentCivilFeesChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentCivilBaseChangedEventArgs);
			RaisePropertyChanged(fAllMainCurrentTaxChangedEventArgs);

			// Более производные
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

			// Более производные
			RaisePropertyChanged(fAllAddTotalFeesChangedEventArgs);
			RaisePropertyChanged(fAllAddTotalTaxChangedEventArgs);
		}

		/// <summary>
		/// Only a change that comes from one of the two lists triggers the sum notifications; any
		/// other property, or null, passes straight to the base handler.
		/// </summary>
		protected override void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo)
		{
			if (aPropInfo != null)
			{
				if (ReferenceEquals(aPropInfo, PMainRecs))
					NotifyCurrentPeriodMainChanged();
				else if (ReferenceEquals(aPropInfo, PAddRecs))
					NotifyCurrentPeriodAddChanged();
			}
			base.OnChildPropertyChanged(aPropInfo);
		}

		/// <summary>
		/// Uses the document period's begin date, passing it through Denull. Without a Doc it falls
		/// back to today, so the tax year then follows the system clock.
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

		/// <summary>
		/// Holder kept in the shared calculation cache under the key "rsv.corrs", so every record
		/// calculated with the same cache reuses one corrections query.
		/// </summary>
		private class TCalcCache
		{
			public YearDocCorrections DocCorrections;
		}

		/// <summary>
		/// Order matters: past sums must be loaded before RecalcTaxes runs. Taxes are recalculated
		/// only when the record is unleashed and AutoCalc is on.
		/// </summary>
		protected override void OnCalculateAfterLoading(IPfrCalcCacheStorage aCachedData)
		{
			base.OnCalculateAfterLoading(aCachedData);
			YearDocCorrections docCorr = GetDocCorrectionsForCalculation(aCachedData);
			IntRecalcPastSums(docCorr);
			if (IsUnleashed && AutoCalc)
				RecalcTaxes();
		}

		/// <summary>
		/// Creates the holder lazily on first use. If there is no Doc, DocCorrections stays null
		/// and null is returned, so a later call with a Doc attached will still run the query.
		/// </summary>
		private YearDocCorrections GetDocCorrectionsForCalculation(IPfrCalcCacheStorage aCachedData)
		{
			TCalcCache docCorrCache = aCachedData["rsv.corrs"] as TCalcCache;
			if (docCorrCache == null)
			{
				docCorrCache = new TCalcCache();
				aCachedData["rsv.corrs"] = docCorrCache;
			}
			if (docCorrCache.DocCorrections == null)
			{
				if (Doc != null)
				{
					docCorrCache.DocCorrections = WcfDocQueries.CollectYearCorrections_Solo(
						Doc.Stream.ID,
						Doc.Period.ID,
						B2DocForms.Rsv.Type_Guid,
						false,
						false);
				}
			}
			return docCorrCache.DocCorrections;		
		}

		/// <summary>
		/// Runs the same corrections query as GetDocCorrectionsForCalculation, but with no cache. A
		/// caller can run it once per document and pass the result to RecalcOnLoad for many
		/// records. aDoc is dereferenced without a null check.
		/// </summary>
		public static YearDocCorrections PrepareMassive_RecalcOnLoad(DocSlot aDoc)
		{
			 YearDocCorrections docCorr = WcfDocQueries.CollectYearCorrections_Solo(
						aDoc.Stream.ID,
						aDoc.Period.ID,
						B2DocForms.Rsv.Type_Guid,
						false,
						false);
			 return docCorr;
		}

		/// <summary>
		/// Unlike OnCalculateAfterLoading, this skips the IsUnleashed check and uses the read-only
		/// flag instead. A null aCachedDocCorrs is passed through to the past-sum query as it is.
		/// </summary>
		public void RecalcOnLoad(bool aIsReadOnly, YearDocCorrections aCachedDocCorrs = null)
		{
			IntRecalcPastSums(aCachedDocCorrs);
			if (AutoCalc && !aIsReadOnly)
				RecalcTaxes();
		}

		/// <summary>
		/// Refreshes past sums only and never recalculates taxes, even when AutoCalc is on.
		/// </summary>
		public void RecalcPastSums(IPfrCalcCacheStorage aCachedData)
		{
			YearDocCorrections docCorr = GetDocCorrectionsForCalculation(aCachedData);
			IntRecalcPastSums(docCorr);
		}

		/// <summary>
		/// Returns early with no Doc or an empty person ID; in that case the past fields and the
		/// rows' past values keep whatever they held before.
		/// </summary>
		private void IntRecalcPastSums(YearDocCorrections aCachedDocCorrs)
		{
			if (Doc == null)
				return;

			if (this.PfrPersonID.IsEmpty())
				return;

			PfrRsvPersonPastSums data = WcfPfrFormQueries.Rsv2025_CalcPersonPastSums_Solo(
				Doc.Stream.ID,
				Doc.Period.ID,
				PfrPersonID,
				"*",
				"*",
				aCachedDocCorrs);

			// The totals are reset only after the query returns, so they are rebuilt from scratch
			// rather than added onto the previous load.
			fAllMainPastFees = 0;
			fAllMainPastCivilFees = 0;
			fAllMainPastBase = 0;
			fAllMainPastCivilBase = 0;
			fAllMainPastTax = 0;
			fAllAddPastFees = 0;
			fAllAddPastTax = 0;

			MainRec mainRec;
			// Each server item goes to the first row with the same Code. An item with no matching
			// row still counts toward the totals, so AllMainPastFees can exceed the sum of the
			// rows' FeesPast. A row with no matching item keeps its old past values.
			foreach (PfrRsvPersonPastSums.TMainItem dItem in data.MainItems)
			{
				mainRec = MainRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (mainRec != null)
				{
					mainRec.FeesPast = dItem.Fees;
					mainRec.CivilFeesPast = dItem.CivilFees;
					mainRec.BasePast = dItem.Base;
					mainRec.CivilBasePast = dItem.CivilBase;
					mainRec.TaxPast = dItem.Tax;
				}
				fAllMainPastFees += dItem.Fees;
				fAllMainPastCivilFees += dItem.CivilFees;
				fAllMainPastBase += dItem.Base;
				fAllMainPastCivilBase += dItem.CivilBase;
				fAllMainPastTax += dItem.Tax;
			}

			AddRec addRec;
			// Same matching rule as the main items, but only fees and tax are carried for
			// additional-tariff rows.
			foreach (PfrRsvPersonPastSums.TAddItem dItem in data.AddItems)
			{
				addRec = AddRecs.FirstOrDefault(x => x.Code == dItem.Code);
				if (addRec != null)
				{
					addRec.FeesPast = dItem.Fees;
					addRec.TaxPast = dItem.Tax;
				}
				fAllAddPastFees += dItem.Fees;
				fAllAddPastTax += dItem.Tax;
			}
		}

		/// <summary>
		/// The year for every row's RecalcTax comes from ReportBegDate, so without a Doc the
		/// current calendar year is used.
		/// </summary>
		public void RecalcTaxes()
		{
			int aYear = ReportBegDate.Year;
			foreach (MainRec mainRec in MainRecs)
				mainRec.RecalcTax(aYear);
			foreach (AddRec addRec in AddRecs)
				addRec.RecalcTax(aYear);
		}

		/// <summary>
		/// Splits the yearly income limit across the months in order, starting from the past base
		/// already used. Each month runs two passes: rows coded НР, ВЖНР or ВПНР take room first,
		/// then all other rows, including rows with an empty code. Each row's base is its fees,
		/// capped at the room left.
		/// </summary>
		public void RecalcMainBases()
		{
			int aYear = ReportBegDate.Year;
			decimal incomeLimit = PfrRatesDicts.GetPfrImcomeLimit(aYear);
			// The 0 is replaced at once by the past base, so the cap always counts bases already
			// used in earlier periods.
			decimal usedSum = 0;
			usedSum = fAllMainPastBase;
			decimal fees;
			decimal curVal;
			// Example with a limit of 1000 and a past base of 800: in month 1 an НР row with fees
			// 150 gets base 150 (used 950), and another row with fees 100 gets only 50 (used
			// 1000). Every base in months 2 and 3 is then 0.
			for (int month = 1; month <= 3; month++)
			{
				for (int order = 1; order <= 2; order++)
				{
					foreach (MainRec mainRec in MainRecs)
					{
						bool canProcess = false;
						string code = mainRec.Code;
						if (order == 1)
						{
							canProcess = code.NotNullOrEmpty() && ((code == "НР") ||
																	(code == "ВЖНР") ||
																	(code == "ВПНР"));
						}
						else
						{
							canProcess = code.IsNullOrEmpty() || ((code != "НР") &&
																	(code != "ВЖНР") &&
																	(code != "ВПНР"));
						}

						if (canProcess)
						{
							fees = mainRec.GetFees(month);
							if (usedSum + fees <= incomeLimit)
								curVal = fees;
							else
								if (usedSum >= incomeLimit)
									curVal = 0;
								else
									curVal = incomeLimit - usedSum;
							mainRec.SetBase(month, curVal);
							usedSum += curVal;
						}
					}
				}
			}
		}

		/// <summary>
		/// Each month's civil base is the smaller of that month's civil fees and base; for example,
		/// CivilFees1 300 and Base1 200 give 200. It reads Base, so it belongs after
		/// RecalcMainBases.
		/// </summary>
		public void RecalcMainCivilBases()
		{
			foreach (MainRec mainRec in MainRecs)
			{
				mainRec.CivilBase1 = Math.Min(mainRec.CivilFees1, mainRec.Base1);
				mainRec.CivilBase2 = Math.Min(mainRec.CivilFees2, mainRec.Base2);
				mainRec.CivilBase3 = Math.Min(mainRec.CivilFees3, mainRec.Base3);
			}
		}

		/// <summary>
		/// Returns null for an empty code, and null when no row matches and creation is off. With
		/// creation on, a new row holding only the code is appended to MainRecs.
		/// </summary>
		public MainRec FindMainRec(string aCode, bool aCreateIfNotExists = false)
		{
			if (aCode.IsNullOrEmpty())
				return null;
			MainRec result = MainRecs.FirstOrDefault(x => x.Code == aCode);
			if (result == null)
				if (aCreateIfNotExists)
				{
					result = new MainRec();
					result.Code = aCode;
					MainRecs.Add(result);
				}
			return result;
		}

		/// <summary>
		/// Same lookup and create rules as FindMainRec, applied to the additional-tariff list.
		/// </summary>
		public AddRec FindAddRec(string aCode, bool aCreateIfNotExists = false)
		{
			if (aCode.IsNullOrEmpty())
				return null;
			AddRec result = AddRecs.FirstOrDefault(x => x.Code == aCode);
			if (result == null)
				if (aCreateIfNotExists)
				{
					result = new AddRec();
					result.Code = aCode;
					AddRecs.Add(result);
				}
			return result;
		}

		/// <summary>
		/// Joins the series-and-number text with the short name looked up for CertType.
		/// </summary>
		public string GetPassportCaption()
		{
			return Stuff.Combine(SeriesNumber, PassportTypesDict.GetAbbrevNameByID(CertType));
		}

		/// <summary>
		/// CorrType enters the hash only as the IsCancelling boolean, so switching between two
		/// non-cancelling types leaves the hash unchanged. AutoCalc is not hashed, and the settings
		/// flags are hashed only for options records.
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
			if (IsOptions)
			{
				aHasher.Add(CopyCorrOrigin);
				aHasher.Add(ExportAllMonths);
			}
			aHasher.Add(MainRecs);
			aHasher.Add(AddRecs);
		}

		#region ISDPersonLinkSource
		/// <summary>
		/// Series and number exist here only as one combined string, so the separate series and
		/// number members and the resident status return null.
		/// </summary>
		DateTime? ISDPersonLinkSource.PersonBirthDate { get { return BirthDate; } }
		int? ISDPersonLinkSource.PersonPassportCertType { get { return CertType; } }
		string ISDPersonLinkSource.PersonPassportSeries { get { return null; } }
		string ISDPersonLinkSource.PersonPassportNumber { get { return null; } }
		string ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return SeriesNumber; } }
		PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus { get { return null; } }
		int? ISDPersonLinkSource.PersonCitizenshipID { get { return CitizenshipID; } }
		#endregion

		#region Cached values
		/// <summary>
		/// Built once in the static constructor and reused for every RaisePropertyChanged call on
		/// any instance.
		/// </summary>
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainPastFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainPastCivilFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainPastBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainPastCivilBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainPastTaxChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddPastFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddPastTaxChangedEventArgs;

		private static System.ComponentModel.PropertyChangedEventArgs fAllMainCurrentFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainCurrentCivilFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainCurrentBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainCurrentCivilBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainCurrentTaxChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddCurrentFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddCurrentTaxChangedEventArgs;
		
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainTotalFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainTotalCivilFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainTotalBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainTotalCivilBaseChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllMainTotalTaxChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddTotalFeesChangedEventArgs;
		private static System.ComponentModel.PropertyChangedEventArgs fAllAddTotalTaxChangedEventArgs;
		#endregion
	}
}
