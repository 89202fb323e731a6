/*
 * Holds one person's Ndfl record: identity and document fields, correction data, and a list of
 * SheetRec sheets, each with a rate and a Kbk. These are registered as Csla properties and mapped
 * to storage cells. Residency checks drop sheets whose rate is not allowed, then items that are
 * not allowed. Duplicate-person merges move sheets in and can then fold sheets with the same rate
 * and Kbk together. Threshold passes run RecalcAutoCalc, split incomes between a lower-rate and a
 * higher-rate sheet once a running tax base passes a limit, and commit the caches of the sheets
 * they changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
	internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, INdflRootRec, ISDPersonLinkSource, ISDPersonFioSource, IOiFio
	{
		#region constants

		/// <summary>
		/// Kbk values that the 2024 threshold pass uses to tell dividend sheets from main sheets.
		/// The 2025 pass reuses them for its main and dividend steps.
		/// </summary>
		internal const string cDividentsKbk13 = "18210102130011000110";
		internal const string cMainKbk15 = "18210102080011000110";
		internal const string cDividentsKbk15 = "18210102140011000110";

		/// <summary>
		/// Running tax-base limit for the 2024 pass: income taxable beyond this amount moves from
		/// the 13 sheet to the 15 sheet.
		/// </summary>
		private static readonly decimal cTaxesThreshold = 5000000;

		#endregion

		// ИНН
		private string fInn;
		public static OiPropertyInfo<string> PInn;
		public string Inn
		{
			get { return GetProperty(PInn, ref fInn); }
			set { SetProperty(PInn, ref fInn, value); }
		}

		// Дата рождения
		private DateTime? fBirthDate;
		public static OiPropertyInfo<DateTime?> PBirthDate;
		public DateTime? BirthDate
		{
			get { return GetProperty(PBirthDate, ref fBirthDate); }
			set { SetProperty(PBirthDate, ref fBirthDate, value); }
		}

		// Гражданство
		private int? fCitizenshipID;
		public static OiPropertyInfo<int?> PCitizenshipID;
		public int? CitizenshipID
		{
			get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
			set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
		}

		// Статус
		private PfrResidentStatus? fResidentStatus;
		public static OiPropertyInfo<PfrResidentStatus?> PResidentStatus;
		public PfrResidentStatus? ResidentStatus
		{
			get { return GetProperty(PResidentStatus, ref fResidentStatus); }
			set { SetProperty(PResidentStatus, ref fResidentStatus, value); }
		}

		// Тип документа, удостоверяющего личность
		private int? fPassportCertType;
		public static OiPropertyInfo<int?> PPassportCertType;
		public int? PassportCertType
		{
			get { return GetProperty(PPassportCertType, ref fPassportCertType); }
			set { SetProperty(PPassportCertType, ref fPassportCertType, value); }
		}

		// Серия документа, удостоверяющего личность
		private string fPassportSeries;
		public static OiPropertyInfo<string> PPassportSeries;
		public string PassportSeries
		{
			get { return GetProperty(PPassportSeries, ref fPassportSeries); }
			set { SetProperty(PPassportSeries, ref fPassportSeries, value); }
		}

		// Номер документа, удостоверяющего личность
		private string fPassportNumber;
		public static OiPropertyInfo<string> PPassportNumber;
		public string PassportNumber
		{
			get { return GetProperty(PPassportNumber, ref fPassportNumber); }
			set { SetProperty(PPassportNumber, ref fPassportNumber, value); }
		}

		// Номер справки
		private int? fSheetNum;
		public static OiPropertyInfo<int?> PSheetNum;
		public int? SheetNum
		{
			get { return GetProperty(PSheetNum, ref fSheetNum); }
			set { SetProperty(PSheetNum, ref fSheetNum, value); }
		}

		// Тип справки
		private PfrCorrType fCorrType;
		public static OiPropertyInfo<PfrCorrType> PCorrType;
		public PfrCorrType CorrType
		{
			get { return GetProperty(PCorrType, ref fCorrType); }
			set { SetProperty(PCorrType, ref fCorrType, value); }
		}

		// Номер корректировки
		private int fCorrNum;
		public static OiPropertyInfo<int> PCorrNum;
		public int CorrNum
		{
			get { return GetProperty(PCorrNum, ref fCorrNum); }
			set { SetProperty(PCorrNum, ref fCorrNum, value); }
		}

		// Список сведений (справок)
		private SDList<SheetRec> fSheets;
		public static OiPropertyInfo<SDList<SheetRec>> PSheets;
		public SDList<SheetRec> Sheets
		{
			get { return GetList(PSheets, ref fSheets); }
		}


		/// <summary>
		/// Every property is registered before SetCellRules runs, because GetCellRules reads the
		/// static P* fields, and those are still null until they are registered.
		/// </summary>
		static RootRec()
		{
			// ИНН
			{
				PInn = RegisterProperty<string>(x => x.Inn, "ИНН");
			}

			// Дата рождения
			{
				PBirthDate = RegisterProperty<DateTime?>(x => x.BirthDate, "Дата рождения");
			}

			// Гражданство
			{
				PCitizenshipID = RegisterProperty<int?>(x => x.CitizenshipID, "Гражданство");
			}

			// Статус
			{
				PResidentStatus = RegisterProperty<PfrResidentStatus?>(x => x.ResidentStatus, "Статус");
			}

			// Тип документа, удостоверяющего личность
			{
				PPassportCertType = RegisterProperty<int?>(x => x.PassportCertType, "Тип документа, удостоверяющего личность");
			}

			// Серия документа, удостоверяющего личность
			{
				PPassportSeries = RegisterProperty<string>(x => x.PassportSeries, "Серия документа, удостоверяющего личность");
			}

			// Номер документа, удостоверяющего личность
			{
				PPassportNumber = RegisterProperty<string>(x => x.PassportNumber, "Номер документа, удостоверяющего личность");
			}

			// Номер справки
			{
				PSheetNum = RegisterProperty<int?>(x => x.SheetNum, "Номер справки");
			}

			// Тип справки
			{
				PCorrType = RegisterProperty<PfrCorrType>(x => x.CorrType, "Тип справки");
			}

			// Номер корректировки
			{
				PCorrNum = RegisterProperty<int>(x => x.CorrNum, "Номер корректировки");
			}

			// Список сведений (справок)
			{
				PSheets = RegisterList<SDList<SheetRec>>(x => x.Sheets, "Список сведений (справок)");
			}


			SetCellRules(GetCellRules());
		}


		/// <summary>
		/// SheetNum and CorrType have no cell rule here; they travel through the express fields in
		/// ReadExpressFieldsFromStorage and WriteExpressFieldsToStorage. Sheets maps to a count
		/// key, with one table per sheet.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_String(PInn, PfrKey.NdflInn),
				Rule_Date(PBirthDate, PfrKey.NdflBirthDate),
				Rule_Int(PCitizenshipID, PfrKey.NdflCitizenshipID, CellRuleOptions.Nullable),
				Rule_Enum(PResidentStatus, PfrKey.NdflResidentStatus, CellRuleOptions.Nullable),
				Rule_Int(PPassportCertType, PfrKey.ДокТипКод, CellRuleOptions.Nullable),
				Rule_String(PPassportSeries, PfrKey.ДокСерия),
				Rule_String(PPassportNumber, PfrKey.ДокНомер),
				Rule_Int(PCorrNum, PfrKey.NdflCorrNum, CellRuleOptions.ConvertZeroToNull),
				Rule_List(PSheets, PfrKey.NdflSheetsCount, ListDimension.Tables)
			};
		}


		/// <summary>
		/// Mirror of WriteExpressFieldsToStorage: it fills the name fields, CorrType (cast from the
		/// stored int) and SheetNum from the express fields.
		/// </summary>
		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
		{
			// Фамилия, Имя, Отчество
			{
				ReadFioFieldsFromStorage(aExFields);
			}

			// Корректировка
			{
				CorrType = (PfrCorrType)aExFields.CorrType;
			}

			// Номер
			{
				SheetNum = aExFields.Num;
			}
		}


		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
		{
			// Фамилия, Имя, Отчество
			{
				WriteFioFieldsToStorage(aExFields);
			}

			// Корректировка
			{
				aExFields.CorrType = (int)CorrType;
			}

			// Номер
			{
				aExFields.Num = SheetNum;
			}
		}


		#region ISDPersonLinkSource implementation

		public override string GetInn()
		{
			return Inn;
		}

		#endregion


		/// <summary>
		/// Falls back to today when the record is not attached to a Doc, so the date-dependent
		/// checks below still get a value.
		/// </summary>
		public DateTime ReportBegDate
		{
			get { return (Doc != null) ? Doc.Period.BeginDate.Denull() : DateTime.Today; }
		}

		/// <summary>
		/// Same fallback as ReportBegDate; this year is passed to rate checks, auto-calc and
		/// merges.
		/// </summary>
		public int ReportYear
		{
			get { return (Doc != null) ? Doc.Period.BeginDate.Denull().Year : DateTime.Today.Year; }
		}

		// есть ли доходы, запрещенные для данного вида резидентства
		public bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
		{
			// Stops at the first sheet whose rate is not allowed, or whose items are not allowed,
			// for the given residency.
			foreach (SheetRec sheet in Sheets)
			{
				if (!NdflDicts.IsRateAllowed(sheet.Rate, aResidentship, ReportYear, true))
					return true;
				if (sheet.HasDisallowedItems(aResidentship, sheet.Rate, ReportBegDate))
					return true;
			}
			return false;
		}

		public void RemoveDisallowedItems()
		{
			// Uses the record's own ResidentStatus after Denull, so a null status is resolved the
			// way Denull resolves it.
			RemoveDisallowedItems(ResidentStatus.Denull());
		}

		public void RemoveDisallowedItems(PfrResidentStatus aResidentStatus)
		{
			// чистим запрещенные Ставки
			Sheets.RemoveAll(x => !NdflDicts.IsRateAllowed(x.Rate, aResidentStatus, ReportYear, true));
			// чистим запрещенные доходы и вычеты
			foreach (SheetRec sheet in Sheets)
			{
				// Caches are committed only on sheets where something was actually removed.
				if (sheet.RemoveDisallowedItems(aResidentStatus, sheet.Rate, ReportBegDate))
				{
					sheet.CommitCaches();
				}
			}
		}

		public void RecalcAutoCalc()
		{
			foreach (SheetRec sheet in Sheets)
				sheet.RecalcAutoCalc(ReportYear);
		}

		/// <summary>
		/// For each sheet from index 1 on, finds the earliest earlier sheet with the same positive
		/// rate and the same non-empty Kbk, and merges it into that sheet. For example, with sheets
		/// [13/A, 15/B, 13/A], sheet 2 merges into sheet 0. Sheet 0 is never a source.
		/// </summary>
		public void MergeSheetsWithSameRates(MergeIncomesParams aOptions)
		{
			// The merge mode is written into the caller's options object, so the options stay
			// changed after the call returns.
			aOptions.Action = EnMergeIncomesAction.MergeSameRates;

			for (int i=1; i < Sheets.Count; i++)
			{
				SheetRec sheet = Sheets[i];
				decimal rate = sheet.Rate;
				string kbk = sheet.Kbk;
				// Sheets with no rate or no Kbk are never merged, either as source or as
				// destination.
				if ((rate <= 0) || kbk.IsNullOrEmpty())
					continue;

				SheetRec destSheet = null;
				for (int j=0; j < i; j++)
				{
					if ((Sheets[j].Rate == rate) && (Sheets[j].Kbk == kbk))
					{
						destSheet = Sheets[j];
						break;
					}
				}
				if (destSheet != null)
				{
					destSheet.MergeFromSheet(ReportYear, sheet, aOptions);
					destSheet.CommitCaches();

					// A source left without any income is removed. The i-- keeps the next sheet,
					// which has moved down into slot i, from being skipped.
					if (!sheet.StructuredIncomes.HasAnyIncome())
					{
						Sheets.RemoveAt(i);
						i--;
					}
					else
					{
						sheet.CommitCaches();
					}
				}
			}
		}

		public void MergeFromAnotherPerson(RootRec aSrcRec, MergeIncomesParams aOptions)
		{
			aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;

			// Sheets are moved first. The same-rate merge then runs over the combined list, so
			// moved sheets can fold into this record's existing sheets.
			MoveSheetsFromAnotherRecord(aSrcRec);
			if (aOptions.MergeSameRates)
				MergeSheetsWithSameRates(aOptions);
		}

		/// <summary>
		/// All sources are moved before a single same-rate merge runs over the result.
		/// </summary>
		public void MergeFromAnotherPersons(IEnumerable<RootRec> aSrcRecs, MergeIncomesParams aOptions)
		{
			aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;

			foreach (var srcRec in aSrcRecs)
				MoveSheetsFromAnotherRecord(srcRec);
			if (aOptions.MergeSameRates)
				MergeSheetsWithSameRates(aOptions);
		}

		private void MoveSheetsFromAnotherRecord(RootRec aSrcRec)
		{
			// The source list is snapshotted because it is cleared before its sheets are appended
			// here. Sheets keep their source order and go after the existing ones.
			var srcSheetsTmpList = aSrcRec.Sheets.ToList();
			aSrcRec.Sheets.Clear();

			foreach (SheetRec sheet in srcSheetsTmpList)
				Sheets.Add(sheet);
		}

		public string GetPassportCaption()
		{
			// Combines series, number and the abbreviated name of the document type looked up by
			// PassportCertType.
			return Stuff.Combine(PassportSeries, " ", PassportNumber, PassportTypesDict.GetAbbrevNameByID(PassportCertType));
		}


		/// <summary>
		/// Выделяет из доходов ставки 13% часть, сумма которой превышает 5000000, и переносит в 15%.
		/// </summary>
		/// <returns>Есть ли воздействие на доходы</returns>
		public EnThresholdResult RecalcTaxesThreshold_2024()
		{
			// Sheets are recalculated before any sum is read, so the split works on the
			// recalculated values.
			RecalcAutoCalc();

			int sheet13Index, sheet15Index, sheetDivs13Index, sheetDivs15Index;
			EnThresholdResult result = EnThresholdResult.None;
			// When there is no 13 sheet, or there is an ambiguous one, the result set by the
			// finder (OK_NoChanges or Error_Ambiguity) is returned unchanged.
			if (!FindSheetsForThreshold_2024(out sheet13Index, out sheet15Index, out sheetDivs13Index, out sheetDivs15Index, out result))
				return result;

			bool wasThreshold = false;
			bool wasDivsThreshold = false;

			if (sheet13Index >= 0)
			{
				// Main and dividend incomes are handled as separate pairs, each with its own
				// running base starting from zero.
				wasThreshold = CalculateThresholdForSheetsPair_2024(sheet13Index, sheet15Index, false);		// кусок "обычных" доходов
			}
			if (sheetDivs13Index >= 0)
			{
				wasDivsThreshold = CalculateThresholdForSheetsPair_2024(sheetDivs13Index, sheetDivs15Index, true);		// кусок дивидентов
			}

			bool hasAnyThreshold = wasThreshold || wasDivsThreshold;
			if (hasAnyThreshold)
				result = EnThresholdResult.OK_SaveNeed;
			else
				result = EnThresholdResult.OK_NoChanges;

			return result;
		}


		/// <summary>
		/// Any rate-13 sheet whose Kbk is not cDividentsKbk13 counts as main. A second main or
		/// second dividend rate-13 sheet stops the search with Error_Ambiguity. For rate 15, only
		/// the first sheet with cMainKbk15 or cDividentsKbk15 is taken; later ones and rate-15
		/// sheets with other Kbk values are ignored.
		/// </summary>
		private bool FindSheetsForThreshold_2024(out int rMain13Index, out int rMain15Index, out int rDivs13Index, out int rDivs15Index, out EnThresholdResult rResult)
		{
			rMain13Index = -1;
			rMain15Index = -1;
			rDivs13Index = -1;
			rDivs15Index = -1;

			rResult = EnThresholdResult.None;
			int index = -1;
			foreach (SheetRec sheet in Sheets)
			{
				index++;

				if (sheet.Rate == 13)
				{
					bool kbk13 = (sheet.Kbk == cDividentsKbk13);
					if (kbk13)
					{
						if (rDivs13Index >= 0)
						{
							rResult = EnThresholdResult.Error_Ambiguity;
							return false;
						}
						rDivs13Index = index;
					}
					else
					{
						if (rMain13Index >= 0)
						{
							rResult = EnThresholdResult.Error_Ambiguity;
							return false;
						}
						rMain13Index = index;
					}
				}
				else if (sheet.Rate == 15)
				{
					bool kbk15 = (sheet.Kbk == cMainKbk15);
					bool kbkDivs15 = (sheet.Kbk == cDividentsKbk15);
					if (kbk15)
					{
						if (rMain15Index < 0)
						{
							rMain15Index = index;
						}
					}
					else if (kbkDivs15)
					{
						if (rDivs15Index < 0)
						{
							rDivs15Index = index;
						}
					}
				}
			}

			// A missing 15 sheet is not an error; it is created later if some income turns out to
			// exceed the threshold.
			if ((rMain13Index < 0) && (rDivs13Index < 0))
			{
				rResult = EnThresholdResult.OK_NoChanges;
				return false;
			}

			return true;
		}


		/// <summary>
		/// Walks the 13 sheet's incomes in month order, keeping a running taxable base. Worked
		/// example, limit 5000000, year deductions 100000, so the base starts at -100000. An income
		/// of 4000000 gives -100000+4000000-5000000 &lt; 0, so it stays and the base becomes
		/// 3900000. The next income of 2000000 exceeds by 900000: it keeps 1100000 and 900000 goes
		/// to the 15 sheet. Every later income is moved whole with its deductions.
		/// </summary>
		private bool CalculateThresholdForSheetsPair_2024(int aSheet13Index, int aSheet15Index, bool aIsDivs)
		{
			SheetRec sheet13 = null;
			SheetRec sheet15 = null;

			if (aSheet13Index < 0)
				return false;
			sheet13 = Sheets[aSheet13Index];
			if (aSheet15Index >= 0)
				sheet15 = Sheets[aSheet15Index];

			decimal yearTaxBase = 0;		// налоговая база "до порога"; тут вычеты по уведомлениям вычитаем целиком, даже если не вычитали из дохода

			foreach (YDeductRec ydeduct in sheet13.YDeducts)
			{
				yearTaxBase += Math.Round(ydeduct.Sum, 2);
			}
			// Year deductions are summed and negated, so the base starts below zero and the
			// threshold is reached only after incomes cover them.
			yearTaxBase = -yearTaxBase;

			bool result = false;
			foreach (StructuredIncomes.TMonth month in sheet13.StructuredIncomes.Months)
			{
				foreach (StructuredIncomes.TIncome income in month.Incomes)
				{
					income.IsMarked = false;
					// Taxable part is the income minus its own deductions, rounded to two places
					// and clamped at zero so the running base never decreases.
					decimal taxBaseAdd = Math.Round(income.Sum - income.DeductsSum(), 2);	// облагаемая по 13%(!) часть дохода
					if (taxBaseAdd < 0)		// не должно быть. если вдруг будет, расчет на корню порвется штанам
						taxBaseAdd = 0;

					if (yearTaxBase >= cTaxesThreshold)
					{
						// весь доход облагается 15%
						EnsureSheet15Present_2024(ref sheet15, sheet13, aIsDivs);
						// A whole income moves together with its deductions, then it is marked for
						// removal from the 13 sheet.
						MergeIncomeToSheet(sheet15, month.MonthNum, income.ID, income.Sum, income.Deducts);
						income.IsMarked = true;
						yearTaxBase += taxBaseAdd;
						result = true;
					}
					else
					{
						// облагается по ставке 13%
						decimal exceedingPart = yearTaxBase + taxBaseAdd - cTaxesThreshold;
						yearTaxBase += taxBaseAdd;

						// разрываем доход на две части
						if (exceedingPart > 0)
						{
							// Only the excess leaves. Because exceedingPart was computed from the
							// taxable part, the income's deductions all stay on the 13 sheet and
							// the moved part carries none.
							income.Sum = Math.Round(income.Sum - exceedingPart, 2);	// кусок дохода у нас остался не помеченный. это условие НЕ всегда верно, т.к. часть облагаемого дохода таки может и по 13%, хоть в таком случае доход весь обязан был быть помечен ранее (ввиду порога)
							EnsureSheet15Present_2024(ref sheet15, sheet13, aIsDivs);
							MergeIncomeToSheet(sheet15, month.MonthNum, income.ID, exceedingPart, null);
							result = true;
						}
					}
				}

				// Marked incomes are removed after each month's loop, not while it is being
				// enumerated. Once result is true, this runs for every later month as well.
				if (result)
					month.RemoveMarkedIncomes();
			}

			if (result)
			{
				sheet13.CommitCaches();
				if (sheet15 != null)
					sheet15.CommitCaches();
			}

			return result;
		}


		/// <summary>
		/// Creates the 15 sheet at most once per pass, through the ref. It appends it at the end so
		/// the indexes already found stay valid, and copies the two auto-calc flags from the 13
		/// sheet.
		/// </summary>
		private void EnsureSheet15Present_2024(ref SheetRec rSheet15, SheetRec aSheet13, bool aIsDivs)
		{
			if (rSheet15 != null)
				return;
			SheetRec sheet15 = new SheetRec();
			sheet15.Rate = 15;
			if (aIsDivs)
				sheet15.Kbk = cDividentsKbk15;
			else
				sheet15.Kbk = cMainKbk15;
			if (aSheet13 != null)
			{
				sheet15.AutoCalcTax = aSheet13.AutoCalcTax;
				sheet15.TakenTaxSameAsCalc = aSheet13.TakenTaxSameAsCalc;
			}
			Sheets.Add(sheet15);
			rSheet15 = sheet15;
		}


		/// <summary>
		/// Each requested step is a pair of rates with its own Kbk values and limit, and the steps
		/// run in a fixed order. In the main chain, each step's higher sheet (cMainKbk15, then the
		/// next literals) is the lower sheet of the next step, so income moved from 13 to 15 is
		/// then tested against the 15-to-18 limit.
		/// </summary>
		public EnThresholdResult RecalcTaxesThreshold_2025(ThresholdIncomesParams aParams)
		{
			RecalcAutoCalc();

			bool wasThreshold = false;

			// The index list is shared across steps to reuse its storage;
			// FindSheetsForThershold_2025 clears it on each call.
			List<int> loSheetsIndexes = null;

			if ((aParams.Steps & EnThresholdSteps.Regular_13to15) != 0)
			{
				bool wasMainThreshold = CalculateThresholdForRatesPair_2025(13, "18210102010011000110", 15, cMainKbk15, 2400000, ref loSheetsIndexes);		// кусок "обычных" доходов
				wasThreshold |= wasMainThreshold;
			}
			if ((aParams.Steps & EnThresholdSteps.Regular_15to18) != 0)
			{
				bool was15to18 = CalculateThresholdForRatesPair_2025(15, cMainKbk15, 18, "18210102150011000110", 2600000, ref loSheetsIndexes);
				wasThreshold |= was15to18;
			}
			if ((aParams.Steps & EnThresholdSteps.Regular_18to20) != 0)
			{
				bool was18to20 = CalculateThresholdForRatesPair_2025(18, "18210102150011000110", 20, "18210102160011000110", 15000000, ref loSheetsIndexes);
				wasThreshold |= was18to20;
			}
			if ((aParams.Steps & EnThresholdSteps.Regular_20to22) != 0)
			{
				bool was20to22 = CalculateThresholdForRatesPair_2025(20, "18210102160011000110", 22, "18210102170011000110", 30000000, ref loSheetsIndexes);
				wasThreshold |= was20to22;
			}

			if ((aParams.Steps & EnThresholdSteps.Divs_13to15) != 0)
			{
				bool wasDivsThreshold = CalculateThresholdForRatesPair_2025(13, cDividentsKbk13, 15, cDividentsKbk15, 2400000, ref loSheetsIndexes);	// кусок дивидентов
				wasThreshold |= wasDivsThreshold;
			}
			if ((aParams.Steps & EnThresholdSteps.Lhota61_13to15) != 0)
			{
				bool wasLhota61Threshold = CalculateThresholdForRatesPair_2025(13, "18210102200011000110", 15, "18210102220011000110", 5000000, ref loSheetsIndexes);	// льгота 61
				wasThreshold |= wasLhota61Threshold;
			}
			if ((aParams.Steps & EnThresholdSteps.Lhota62_13to15) != 0)
			{
				bool wasLhota62Threshold = CalculateThresholdForRatesPair_2025(13, "18210102210011000110", 15, "18210102230011000110", 5000000, ref loSheetsIndexes);	// льгота 62
				wasThreshold |= wasLhota62Threshold;
			}

			if (wasThreshold)
				return EnThresholdResult.OK_SaveNeed;
			else
				return EnThresholdResult.OK_NoChanges;
		}


		private bool CalculateThresholdForRatesPair_2025(decimal aLRate, string aLKbk, decimal aHRate, string aHKbk, decimal aMaxThreshold, ref List<int> rLSheetsIndexes)
		{
			int hSheetIndex = -1;
			// Collects every sheet with the lower rate and Kbk, and only the first sheet with the
			// higher rate and Kbk.
			FindSheetsForThershold_2025(aLRate, aLKbk, aHRate, aHKbk, ref rLSheetsIndexes, ref hSheetIndex);
			if (rLSheetsIndexes.IsNullOrEmpty())
				return false;

			bool wasThreshold = CalculateThresholdForRatesList_2025(rLSheetsIndexes, hSheetIndex, aMaxThreshold, aHRate, aHKbk);
			return wasThreshold;
		}


		private void FindSheetsForThershold_2025(decimal aLRate, string aLKbk, decimal aHRate, string aHKbk, ref List<int> rLSheetsIndexes, ref int rHSheetsIndex)
		{
			rHSheetsIndex = -1;
			if (rLSheetsIndexes == null)
				rLSheetsIndexes = new List<int>();
			else
				rLSheetsIndexes.Clear();

			int index = -1;
			foreach (SheetRec sheet in Sheets)
			{
				index++;
				if (sheet.Rate == aLRate && sheet.Kbk == aLKbk)
				{
					rLSheetsIndexes.Add(index);
				}
				else if (sheet.Rate == aHRate && sheet.Kbk == aHKbk && rHSheetsIndex < 0)
				{
					rHSheetsIndex = index;
				}
			}
		}


		/// <summary>
		/// Same running-base split as the 2024 pair method, but the base is shared across all lower
		/// sheets. Incomes are visited month by month over all lower sheets, so the threshold is
		/// crossed in month order, not sheet by sheet.
		/// </summary>
		private bool CalculateThresholdForRatesList_2025(List<int> aLSheetsIndexes, int aHSheetIndex, decimal aMaxThreshold, decimal aHRate, string aHKbk)
		{
			SheetRec sheetH = null;

			if (aLSheetsIndexes.IsNullOrEmpty())
				return false;
			if (aHSheetIndex >= 0)
				sheetH = Sheets[aHSheetIndex];
			// This query is lazy and looks up Sheets by index on each enumeration. That holds
			// because the higher sheet is only ever appended, which leaves the lower indexes
			// unchanged.
			IEnumerable<SheetRec> sheets = aLSheetsIndexes.Select(x => Sheets[x]);		// дефолтные листы с низкими ставками

			decimal yearTaxBase = 0;		// налоговая база "до порога"; тут вычеты по уведомлениям вычитаем целиком, даже если не вычитали из дохода

			foreach (SheetRec sheet in sheets)
			{
				foreach (YDeductRec ydeduct in sheet.YDeducts)
				{
					yearTaxBase += Math.Round(ydeduct.Sum, 2);
				}
			}
			yearTaxBase = -yearTaxBase;

			bool result = false;
			for (int monthNum = 1; monthNum <= 12; monthNum++)
			{
				foreach (SheetRec sheet in sheets)
				{
					// Months is indexed by monthNum - 1, so each sheet's StructuredIncomes must
					// hold twelve month entries.
					StructuredIncomes.TMonth month = sheet.StructuredIncomes.Months[monthNum - 1];
					foreach (StructuredIncomes.TIncome income in month.Incomes)
					{
						income.IsMarked = false;
						decimal taxBaseAdd = Math.Round(income.Sum - income.DeductsSum(), 2);	// облагаемая по LowRate(!) часть дохода
						if (taxBaseAdd < 0)
							taxBaseAdd = 0;

						if (yearTaxBase >= aMaxThreshold)
						{
							// весь доход облагается HighRate
							EnsureHSheetPresent_2025(ref sheetH, aHRate, aHKbk, sheet);		// помещаем всё в первый попавшийся нам H-лист, и плевать, если при этом растащим доходы одного Лица по нескольким H-листам, который создадим в результате
							MergeIncomeToSheet(sheetH, monthNum, income.ID, income.Sum, income.Deducts);
							income.IsMarked = true;
							yearTaxBase += taxBaseAdd;
							result = true;
						}
						else
						{
							// доход облагается LowRate
							decimal exceedingPart = yearTaxBase + taxBaseAdd - aMaxThreshold;
							yearTaxBase += taxBaseAdd;

							// разрываем доход на две части
							if (exceedingPart > 0)
							{
								income.Sum = Math.Round(income.Sum - exceedingPart, 2);	// кусок дохода у нас остался не помеченный. это условие НЕ всегда верно, т.к. часть облагаемого дохода таки может и во втором варианте, хоть в таком случае доход весь обязан был быть помечен ранее (ввиду порога)
								EnsureHSheetPresent_2025(ref sheetH, aHRate, aHKbk, sheet);
								MergeIncomeToSheet(sheetH, monthNum, income.ID, exceedingPart, null);
								result = true;
							}
						}
					}

					if (result)
						month.RemoveMarkedIncomes();
				}
			}

			if (result)
			{
				foreach (SheetRec sheet in sheets)
					sheet.CommitCaches();
				if (sheetH != null)
					sheetH.CommitCaches();
			}

			return result;
		}


		/// <summary>
		/// Creates the higher sheet once per call, through the ref. The sample lower sheet supplies
		/// the AutoCalcTax and TakenTaxSameAsCalc flags.
		/// </summary>
		private void EnsureHSheetPresent_2025(ref SheetRec rHSheet, decimal aHRate, string aHKbk, SheetRec aSampleLSheet)
		{
			if (rHSheet != null)
				return;

			SheetRec dstSheet = new SheetRec();
			dstSheet.Rate = aHRate;
			dstSheet.Kbk = aHKbk;
			if (aSampleLSheet != null)
			{
				dstSheet.AutoCalcTax = aSampleLSheet.AutoCalcTax;
				dstSheet.TakenTaxSameAsCalc = aSampleLSheet.TakenTaxSameAsCalc;
			}
			Sheets.Add(dstSheet);
			rHSheet = dstSheet;
		}


		/// <summary>
		/// Adds into the income with the same month and ID in the destination, creating it if
		/// absent, so repeated moves accumulate. Deductions are summed by deduction ID; a null list
		/// adds none.
		/// </summary>
		private void MergeIncomeToSheet(SheetRec aDestSheet, int aMonthNum, int aIncomeID, decimal aSum, List<StructuredIncomes.TDeduct> aDeducts)
		{
			StructuredIncomes.TIncome destIncome = aDestSheet.StructuredIncomes.FindOrCreateIncome(aMonthNum, aIncomeID);
			destIncome.Sum += aSum;
			if (aDeducts != null)
			{
				foreach (StructuredIncomes.TDeduct srcDeduct in aDeducts)
				{
					StructuredIncomes.TDeduct destDeduct = destIncome.FindOrCreateDeduct(srcDeduct.ID);
					destDeduct.Sum += srcDeduct.Sum;
				}
			}
		}


		#region IFieldsHasheable implementation

		/// <summary>
		/// Feeds the name fields, every property of this record and the sheet list to the hasher,
		/// one after another.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			aHasher.Add(this.Surname);
			aHasher.Add(this.Name);
			aHasher.Add(this.Patronymic);
			aHasher.Add(this.Inn);
			aHasher.Add(this.BirthDate);
			aHasher.Add(this.CitizenshipID);
			aHasher.AddEnum(this.ResidentStatus);
			aHasher.Add(this.PassportCertType);
			aHasher.Add(this.PassportSeries);
			aHasher.Add(this.PassportNumber);
			aHasher.Add(this.SheetNum);
			aHasher.AddEnum(this.CorrType);
			aHasher.Add(this.CorrNum);
			aHasher.Add(this.Sheets);
		}

		#endregion


		#region ISDPersonLinkSource implementation

		DateTime? ISDPersonLinkSource.PersonBirthDate
		{
			get { return BirthDate; }
		}

		int? ISDPersonLinkSource.PersonPassportCertType
		{
			get { return PassportCertType; }
		}

		string  ISDPersonLinkSource.PersonPassportSeries
		{
			get { return PassportSeries; }
		}

		string  ISDPersonLinkSource.PersonPassportNumber
		{
			get { return PassportNumber; }
		}
		/// <summary>
		/// Always null; series and number are exposed separately above.
		/// </summary>
		string  ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return null; } }

		PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus
		{
			get { return ResidentStatus; }
		}

		int? ISDPersonLinkSource.PersonCitizenshipID
		{
			get { return CitizenshipID; }
		}

		#endregion


		#region INdflRootRec implementation

		PfrCorrType INdflRootRec.NdflCorrType
		{
			get { return CorrType; }
		}

		/// <summary>
		/// Returns null when no sheet has any raw income, so "no incomes" can be told apart from
		/// incomes that add up to zero.
		/// </summary>
		decimal? INdflRootRec.NdflTotalIncomes_Raw()
		{
			bool hasAnySums = false;
			decimal result = 0;
			foreach (SheetRec sheet in Sheets)
			{
				foreach (IncomeRec income in sheet.RawIncomes)
				{
					result += income.Sum;
					hasAnySums = true;
				}
			}
			return hasAnySums ? result : (decimal?)null;
		}

		string INdflRootRec.NdflIncomeCodesStrForGrid_Raw()
		{
			// Income IDs are de-duplicated across all sheets before being turned into codes; they
			// stay in first-seen order.
			IEnumerable<string> incCodes = Sheets
				.SelectMany(x => x.RawIncomes)
				.Select(x => x.IncomeID)
				.Distinct()
				.Select(x => NdflDicts.IncomeIDToCode(x));
			return string.Join(", ", incCodes);
		}

		void INdflRootRec.NdflRecalcAutoCalc()
		{
			RecalcAutoCalc();
		}

		void INdflRootRec.NdflMergeFromAnotherPerson(INdflRootRec aSrcRec, MergeIncomesParams aOptions)
		{
			// Sources that are not this RootRec type are silently ignored.
			RootRec srcMine = (aSrcRec as RootRec);
			if (srcMine != null)
				MergeFromAnotherPerson(srcMine, aOptions);
		}

		void INdflRootRec.NdflMergeFromAnotherPersons(IEnumerable<INdflRootRec> aSrcRecs, MergeIncomesParams aOptions)
		{
			// Non-RootRec entries are filtered out. If none remain, no sheets are moved, but the
			// options are still updated and the same-rate merge can still run.
			MergeFromAnotherPersons(aSrcRecs.Select(x => (x as RootRec)).Where(x => x != null), aOptions);
		}

		#endregion
	}
}
