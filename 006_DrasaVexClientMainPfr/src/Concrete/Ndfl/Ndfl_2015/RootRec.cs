/*
 * Holds one person's record in a 2015 NDFL report: identity and document fields, two address
 * sub-records and a list of SheetRec sheets. The static constructor registers each property with a
 * display name and maps most of them to PfrKey cells; sheet number and correction type are instead
 * copied to and from the storage express fields. The remaining methods operate on the Sheets list.
 * They drop sheets or items that the residency status and report year do not allow, merge sheets
 * that share a rate, and pull sheets in from duplicate person records. Explicit interface members
 * expose the same data to hashing, person linking and generic NDFL code.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

#endregion

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015 {
	/// <summary>
	/// Person-level root record; data lives in backing fields that are reached only through the
	/// base class GetProperty/SetProperty helpers, keyed by the static property descriptors below.
	/// </summary>
	internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, INdflRootRec, ISDPersonLinkSource, ISDPersonFioSource {
		#region Свойства

		/// <summary>
		/// Every descriptor must be assigned before SetCellRules runs, because GetCellRules reads
		/// these static fields and any not yet registered would still be null in the rule list.
		/// </summary>
		static RootRec() {
			PInn = RegisterProperty(x => x.Inn, "ИНН");
			PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");
			PCitizenshipID = RegisterProperty(x => x.CitizenshipID, "Гражданство");
			PResidentStatus = RegisterProperty(x => x.ResidentStatus, "Статус");
			PForeignInn = RegisterProperty(x => x.ForeignInn, "ИНН в стране гражданства");
			PPassportCertType = RegisterProperty(x => x.PassportCertType, "Тип документа, удостоверяющего личность");
			PPassportSeries = RegisterProperty(x => x.PassportSeries, "Серия документа, удостоверяющего личность");
			PPassportNumber = RegisterProperty(x => x.PassportNumber, "Номер документа, удостоверяющего личность");
			PRusAddress = RegisterSubRecord(x => x.RusAddress, "Адрес места жительства в РФ");
			PForeignAddress = RegisterSubRecord(x => x.ForeignAddress, "Адрес в стране проживания");
			PSheetNum = RegisterProperty(x => x.SheetNum, "Номер справки");
			PCorrType = RegisterProperty(x => x.CorrType, "Тип справки");
			PCorrNum = RegisterProperty(x => x.CorrNum, "Номер корректировки");
			PPaymentIndicator = RegisterProperty(x => x.PaymentIndicator, "Признак справки");
			PSheets = RegisterList(x => x.Sheets, "Список сведений (справок)");

			// -- test --
			PTestValue = RegisterProperty(x => x.TestValue, OiPropertyFlags.Unleashable, "Тестовая вычислимая величина");

			SetCellRules(GetCellRules());
		}

		// --- ИНН ---
		private string fInn;
		/// <summary>
		/// Each property follows one pattern: a private backing field, a static descriptor set in
		/// the static constructor, and accessors that pass both to the base helpers instead of
		/// touching the field directly.
		/// </summary>
		public static OiPropertyInfo<string> PInn;

		public string Inn {
			get { return GetProperty(PInn, ref fInn); }
			set { SetProperty(PInn, ref fInn, value); }
		}

		// --- Дата рождения ---
		private DateTime? fBirthDate;
		public static OiPropertyInfo<DateTime?> PBirthDate;

		public DateTime? BirthDate {
			get { return GetProperty<DateTime>(PBirthDate, ref fBirthDate); }
			set { SetProperty<DateTime>(PBirthDate, ref fBirthDate, value); }
		}

		// --- Гражданство ---
		private int? fCitizenshipID;
		public static OiPropertyInfo<int?> PCitizenshipID;

		/// <summary>
		/// Гражданство в виде кода из справочника
		/// </summary>
		public int? CitizenshipID {
			get { return GetProperty<int>(PCitizenshipID, ref fCitizenshipID); }
			set { SetProperty<int>(PCitizenshipID, ref fCitizenshipID, value); }
		}

		// --- Статус ---
		private PfrResidentStatus? fResidentStatus;
		public static OiPropertyInfo<PfrResidentStatus?> PResidentStatus;

		/// <summary>
		/// Статус (резиндентства)
		/// </summary>
		public PfrResidentStatus? ResidentStatus {
			get { return GetProperty(PResidentStatus, ref fResidentStatus); }
			set { SetProperty(PResidentStatus, ref fResidentStatus, value); }
		}

		// --- ИНН в стране гражданства ---
		private string fForeignInn;
		public static OiPropertyInfo<string> PForeignInn;

		/// <summary>
		/// ИНН в стране гражданства
		/// </summary>
		public string ForeignInn {
			get { return GetProperty(PForeignInn, ref fForeignInn); }
			set { SetProperty(PForeignInn, ref fForeignInn, value); }
		}

		// --- Тип документа, удостоверяющего личность ---
		private int? fPassportCertType;
		public static OiPropertyInfo<int?> PPassportCertType;

		/// <summary>
		/// Тип документа, удостоверяющего личность
		/// </summary>
		public int? PassportCertType {
			get { return GetProperty<int>(PPassportCertType, ref fPassportCertType); }
			set { SetProperty<int>(PPassportCertType, ref fPassportCertType, value); }
		}

		// --- Серия документа, удостоверяющего личность ---
		private string fPassportSeries;
		public static OiPropertyInfo<string> PPassportSeries;

		/// <summary>
		/// Серия документа, удостоверяющего личность
		/// </summary>
		public string PassportSeries {
			get { return GetProperty(PPassportSeries, ref fPassportSeries); }
			set { SetProperty(PPassportSeries, ref fPassportSeries, value); }
		}

		// --- Номер документа, удостоверяющего личность ---
		private string fPassportNumber;
		public static OiPropertyInfo<string> PPassportNumber;

		/// <summary>
		/// Номер документа, удостоверяющего личность
		/// </summary>
		public string PassportNumber {
			get { return GetProperty(PPassportNumber, ref fPassportNumber); }
			set { SetProperty(PPassportNumber, ref fPassportNumber, value); }
		}

		// --- Адрес места жительства в РФ ---
		private Rec_Rus fRusAddress;
		public static OiPropertyInfo<Rec_Rus> PRusAddress;

		/// <summary>
		/// Адрес места жительства в РФ
		/// </summary>
		public Rec_Rus RusAddress {
			// Exposed without a setter, so callers edit the address through the returned
			// sub-record rather than replacing it; the same holds for ForeignAddress and Sheets.
			get { return GetSubRecord<Rec_Rus>(PRusAddress, ref fRusAddress); }
		}

		// --- Адрес в стране проживания ---
		private Rec_Foreign fForeignAddress;
		public static OiPropertyInfo<Rec_Foreign> PForeignAddress;

		/// <summary>
		/// Адрес в стране проживания (для граждан РФ или для резидентов со статусом "Высококвалифицированный иностранный специалист")
		/// </summary>
		public Rec_Foreign ForeignAddress {
			get { return GetSubRecord<Rec_Foreign>(PForeignAddress, ref fForeignAddress); }
		}

		// --- Номер справки ---
		private int? fSheetNum;
		public static OiPropertyInfo<int?> PSheetNum;

		public int? SheetNum {
			get { return GetProperty<int>(PSheetNum, ref fSheetNum); }
			set { SetProperty<int>(PSheetNum, ref fSheetNum, value); }
		}

		// --- Тип справки ---
		private PfrCorrType fCorrType;
		public static OiPropertyInfo<PfrCorrType> PCorrType;

		/// <summary>
		/// Тип справки - первичная, корректирующая
		/// </summary>
		public PfrCorrType CorrType {
			get { return GetProperty<PfrCorrType>(PCorrType, ref fCorrType); }
			set { SetProperty<PfrCorrType>(PCorrType, ref fCorrType, value); }
		}

		// --- Номер корректировки ---
		private int fCorrNum;
		public static OiPropertyInfo<int> PCorrNum;

		public int CorrNum {
			get { return GetProperty<int>(PCorrNum, ref fCorrNum); }
			set { SetProperty<int>(PCorrNum, ref fCorrNum, value); }
		}

		// --- Признак справки ---
		private EnPaymentIndicator fPaymentIndicator;
		public static OiPropertyInfo<EnPaymentIndicator> PPaymentIndicator;

		/// <summary>
		/// Признак аванс\зарплата
		/// </summary>
		public EnPaymentIndicator PaymentIndicator {
			get { return GetProperty(PPaymentIndicator, ref fPaymentIndicator); }
			set { SetProperty(PPaymentIndicator, ref fPaymentIndicator, value); }
		}

		// --- Список сведений (справок) ---
		private SDList<SheetRec> fSheets;
		public static OiPropertyInfo<SDList<SheetRec>> PSheets;

		public SDList<SheetRec> Sheets {
			get { return GetList<SDList<SheetRec>>(PSheets, ref fSheets); }
		}

		// --- Тестовая вычислимая величина ---
		private int? fTestValue;
		public static OiPropertyInfo<int?> PTestValue;

		public int? TestValue {
			// The getter passes Calc_TestValue to GetUnleashableProperty, matching the Unleashable
			// flag given at registration, so the value can come from the calculation rather than
			// only from the stored field.
			get { return GetUnleashableProperty<int>(PTestValue, ref fTestValue, Calc_TestValue); }
			set { SetProperty<int>(PTestValue, ref fTestValue, value); }
		}

		/// <summary>
		/// Reads the backing field fSheetNum directly: a sheet number of 7 yields 14, and a null
		/// sheet number yields null.
		/// </summary>
		private int? Calc_TestValue() {
			if (fSheetNum != null)
				return fSheetNum.Value*2;
			else
				return null;
		}

		#endregion

		#region Прочее

		/// <summary>
		/// SheetNum, CorrType and TestValue have no cell rule here; the first two travel through
		/// the express fields instead. CorrNum uses ConvertZeroToNull, the passport fields map to
		/// Section1Person1 keys, and Sheets is tied to the sheet-count key as a list of tables.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules() {
			return new List<PropertyToCellRule> {
				Rule_String(PInn, PfrKey.NdflInn),
				Rule_Date(PBirthDate, PfrKey.NdflBirthDate),
				Rule_Int(PCitizenshipID, PfrKey.NdflCitizenshipID, CellRuleOptions.Nullable),
				Rule_Enum(PResidentStatus, PfrKey.NdflResidentStatus, CellRuleOptions.Nullable),
				Rule_String(PForeignInn, PfrKey.NdflForeignInn),
				Rule_Int(PPassportCertType, PfrKey.Section1Person1DocType, CellRuleOptions.Nullable),
				Rule_String(PPassportSeries, PfrKey.Section1Person1DocSeries),
				Rule_String(PPassportNumber, PfrKey.Section1Person1DocNumber),
				Rule_SubRec(PRusAddress, PfrKey.NdflRusAddress),
				Rule_SubRec(PForeignAddress, PfrKey.NdflForeignAddress),
				Rule_Int(PCorrNum, PfrKey.NdflCorrNum, CellRuleOptions.ConvertZeroToNull),
				Rule_Enum(PPaymentIndicator, PfrKey.NdflPaymentIndicator, CellRuleOptions.None),
				Rule_List(PSheets, PfrKey.NdflSheetsCount, ListDimension.Tables),
				};
		}

		/// <summary>
		/// Besides the FIO fields, the integer correction type is cast straight to PfrCorrType and
		/// the sheet number is taken from Num; WriteExpressFieldsToStorage is the exact inverse.
		/// </summary>
		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields) {
			ReadFioFieldsFromStorage(aExFields);
			CorrType = (PfrCorrType)aExFields.CorrType;
			SheetNum = aExFields.Num;
		}

		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields) {
			WriteFioFieldsToStorage(aExFields);
			aExFields.CorrType = (int)CorrType;
			aExFields.Num = SheetNum;
		}

		public override string GetInn() {
			return Inn;
		}

		/// <summary>
		/// Without an owning Doc, today's date stands in for the period start; ReportYear follows
		/// the same rule, so both can be used on a detached record.
		/// </summary>
		public DateTime ReportBegDate {
			get {
				if (Doc != null)
					return Doc.Period.BeginDate.Denull();
				else
					return DateTime.Today;
			}
		}

		public int ReportYear {
			get {
				if (Doc != null)
					return Doc.Period.BeginDate.Denull().Year;
				else
					return DateTime.Today.Year;
			}
		}

		/// <summary>
		/// Это то же самое, что и <see cref="SheetRec.HasDisallowedItems"/>
		/// </summary>
		public bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship) {
			// Stops at the first sheet whose rate is not allowed for the residency and year, or
			// that holds a disallowed item; an empty Sheets list gives false.
			foreach (var wSheetRec in Sheets) {
				if (!NdflDicts.IsRateAllowed(wSheetRec.Rate, aResidentship, ReportYear))
					return true;
				if (wSheetRec.HasDisallowedItems(aResidentship, wSheetRec.Rate, ReportBegDate))
					return true;
			}
			return false;
		}

		public void RemoveDisallowedItems() {
			// A null ResidentStatus is passed through Denull, so a status is always supplied to
			// the overload below.
			RemoveDisallowedItems(ResidentStatus.Denull());
		}

		public void RemoveDisallowedItems(PfrResidentStatus aResidentStatus) {
			// Whole sheets with a disallowed rate are removed first, and only the survivors are
			// then trimmed item by item; CommitCaches runs only for sheets whose
			// RemoveDisallowedItems reported a change.
			Sheets.RemoveAll(x => !NdflDicts.IsRateAllowed(x.Rate, aResidentStatus, ReportYear));

			foreach (var wSheetRec in Sheets)
				if (wSheetRec.RemoveDisallowedItems(aResidentStatus, wSheetRec.Rate, ReportBegDate))
					wSheetRec.CommitCaches();
		}

		public void RecalcAutoCalc() {
			foreach (var wSheetRec in Sheets)
				wSheetRec.RecalcAutoCalc();
		}

		/// <summary>
		/// Overwrites Action on the caller's options object, which also replaces
		/// MergeDuplicatePersons when called from the person-merge methods.
		/// </summary>
		public void MergeSheetsWithSameRates(MergeIncomesParams aOptions) {
			aOptions.Action = EnMergeIncomesAction.MergeSameRates;
			// Starts at index 1 because index 0 can only ever be a merge target. Sheets with a
			// rate of zero or less are never merged into an earlier sheet.
			for (int wPos = 1; wPos < Sheets.Count; wPos++) {
				var wCurrSheet = Sheets[wPos];
				var wRate = wCurrSheet.Rate;
				if (wRate <= 0)
					continue;

				//ищем выше справку с такой же ставкой
				SheetRec wPrevSameRateSheet = null;
				// Takes the first earlier sheet with an equal rate, so every later sheet of that
				// rate collapses into the earliest one.
				for (int wPos2 = 0; wPos2 < wPos; wPos2++)
					if (Sheets[wPos2].Rate == wRate) {
						wPrevSameRateSheet = Sheets[wPos2];
						break;
					}
				if (wPrevSameRateSheet == null)
					continue;

				wPrevSameRateSheet.MergeFromSheet(wCurrSheet, aOptions);
				wPrevSameRateSheet.CommitCaches();

				if (!wCurrSheet.StructuredIncomes.HasAnyIncome()) { 
					//если доходов в справке не осталось, то удаляем эту вот справку с той же ставкой

					Sheets.RemoveAt(wPos);
					// Steps back after the removal so the sheet that slid into this index is not
					// skipped. Example: rates [13, 30, 13, 13]; at index 2 the third sheet merges
					// into sheet 0 and, once empty, is removed, leaving [13, 30, 13]; wPos returns
					// to 1, the loop moves to 2, and the last sheet also merges into sheet 0.
					wPos--;
				} else {
					wCurrSheet.CommitCaches();
				}

			}
		}

		/// <summary>
		/// Moves every sheet of the source record into this one, leaving the source without sheets,
		/// and only then optionally merges by rate so the moved sheets take part.
		/// </summary>
		public void MergeFromAnotherPerson(RootRec aSrcRec, MergeIncomesParams aOptions) {
			aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;
			MoveSheetsFromAnotherRecord(aSrcRec);
			if (aOptions.MergeSameRates) {
				MergeSheetsWithSameRates(aOptions);
			}
		}

		/// <summary>
		/// All sources are drained before one rate merge runs over the combined list; null entries
		/// would fail on their Sheets access.
		/// </summary>
		public void MergeFromAnotherPersons(IEnumerable<RootRec> aSrcRecs, MergeIncomesParams aOptions) {
			aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;
			foreach (var wSrcRec in aSrcRecs)
				MoveSheetsFromAnotherRecord(wSrcRec);
			if (aOptions.MergeSameRates) {
				MergeSheetsWithSameRates(aOptions);
			}
		}

		private void MoveSheetsFromAnotherRecord(RootRec aSrcRec) {
			//переносим справки (события) из оригинального раздела 2 к нам в этот
			var wSheets = aSrcRec.Sheets.ToList();
			aSrcRec.Sheets.Clear(); //чистим сначала, чтобы не было проблем со свойством HostingSheetRec
			foreach (var wSheetRec in wSheets)
				Sheets.Add(wSheetRec);

		}

		/// <summary>
		/// Строка с данными паспорта для окна-справочника.
		/// </summary>
		/// <returns>Строка, которая может быть сразу помещена в текстовое поле.</returns>
		public string GetPassportCaption() {
			// Joins series, number and the document type's abbreviation from PassportTypesDict,
			// looked up by PassportCertType.
			return Stuff.Combine(PassportSeries, " ", PassportNumber
				, PassportTypesDict.GetAbbrevNameByID(PassportCertType));
		}

		#endregion

		#region IFieldsHasheable

		/// <summary>
		/// Feeds the FIO fields from the base record, all own properties, both address sub-records
		/// and the sheet list into the hasher; TestValue is left out, so it does not affect the
		/// hash.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
			aHasher.Add(Surname); 
			aHasher.Add(Name);
			aHasher.Add(Patronymic);
			aHasher.Add(Inn);
			aHasher.Add(BirthDate);
			aHasher.Add(CitizenshipID);
			aHasher.AddEnum<PfrResidentStatus>(ResidentStatus);
			aHasher.Add(ForeignInn);
			aHasher.Add(PassportCertType);
			aHasher.Add(PassportSeries);
			aHasher.Add(PassportNumber);
			AddPropertiesToHasher(aHasher, RusAddress);
			AddPropertiesToHasher(aHasher, ForeignAddress);
			aHasher.Add(SheetNum);
			aHasher.AddEnum<PfrCorrType>(CorrType);
			aHasher.Add(CorrNum);
			aHasher.AddEnum(PaymentIndicator);
			aHasher.Add(Sheets);
		}

	#endregion

		#region ISDPersonLinkSource

		DateTime? ISDPersonLinkSource.PersonBirthDate {
			get { return BirthDate; }
		}

		int? ISDPersonLinkSource.PersonPassportCertType {
			get { return PassportCertType; }
		}

		string ISDPersonLinkSource.PersonPassportSeries {
			get { return PassportSeries; }
		}

		string ISDPersonLinkSource.PersonPassportNumber {
			get { return PassportNumber; }
		}

		/// <summary>
		/// Series and number are supplied separately above, so the combined form is reported as
		/// null.
		/// </summary>
		string ISDPersonLinkSource.PersonPassportSeriesAndNumber {
			get { return null; }
		}

		PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus {
			get { return ResidentStatus; }
		}

		int? ISDPersonLinkSource.PersonCitizenshipID {
			get { return CitizenshipID; }
		}

		#endregion

		#region INdflRootRec

		PfrCorrType INdflRootRec.NdflCorrType {
			get { return CorrType; }
		}

		/// <summary>
		/// Sums RawIncomes across all sheets. Null means there is no income record at all, while a
		/// real zero total stays 0: incomes of 100 and -100 return 0, not null.
		/// </summary>
		decimal? INdflRootRec.NdflTotalIncomes_Raw() {
			bool wHasAny = false;
			decimal wResult = 0;
			foreach (var wSheetRec in Sheets)
				foreach (var wIncomeRec in wSheetRec.RawIncomes) {
					wResult += wIncomeRec.Sum;
					wHasAny = true;
				}
			if (wHasAny)
				return wResult;
			else
				return null;
		}

		string INdflRootRec.NdflIncomeCodesStrForGrid_Raw() {
			// Distinct income IDs across all sheets are mapped to codes and joined with ", ",
			// giving an empty string when there are no incomes.
			var wIncomeIDs = Sheets.SelectMany(x => x.RawIncomes).Select(x => x.IncomeID).Distinct();
			var wCodes = wIncomeIDs.Select(x => NdflDicts.IncomeIDToCode(x));
			return string.Join(", ", wCodes);
		}

		void INdflRootRec.NdflRecalcAutoCalc() {
			RecalcAutoCalc();
		}

		void INdflRootRec.NdflMergeFromAnotherPerson(INdflRootRec aSrcRec, MergeIncomesParams aOptions) {
			// A source record of any other NDFL record type is ignored without merging or error.
			var ndfl2015Record = aSrcRec as RootRec;
			if (ndfl2015Record != null)
				MergeFromAnotherPerson(ndfl2015Record, aOptions);
		}

		void INdflRootRec.NdflMergeFromAnotherPersons(IEnumerable<INdflRootRec> aSrcRecs, MergeIncomesParams aOptions) {
			// Sources that are not RootRec are filtered out before the typed merge.
			MergeFromAnotherPersons(aSrcRecs.Select(x => x as RootRec).Where(x => x != null), aOptions);
		}

		#endregion

	} // RootRec

} // namespace
