/*
 * Validates one income tax report document: person records, each holding income sheets keyed by
 * rate and KBK, plus the section-2 totals the user entered. DoChecking sets up the reporting
 * period and runs document-level collision checks. It then streams every person record through
 * CheckPersonalRecords, which checks identity data, sheet numbering and each sheet (rate and KBK,
 * monthly incomes and deductions, year deductions, notices, totals) before cross-checking all
 * sheets of that person. For non-correction documents, each record is also fed to a recalculation
 * object between S2Check_Start and S2Check_Finish, and the ideal section-2 lines it yields are
 * matched by rate and KBK against the user's lines. Findings go out through AddError or
 * AddStdError, with location strings built by the Place overloads.
 */
namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using DrasaVex.CoreLib;
	using DrasaVex.Enums;

	using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
	using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024;
	using DrasaVex.Client.Main.Pfr.Dicts;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Domain;
	using DrasaVex.Domain.Queries;
	using DrasaVex.Domain.Util;
	using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
	using DrasaVex.Client.UserInterface;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.QueryRecords.Pfr;

	using RootRec = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.RootRec;
	using TIdealTaxes = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.SheetRec.TIdealTaxes;

	/// <summary>
	/// Checker built on PfrCheckBase. Its one override, DoChecking, is the entry point. Every other
	/// member is a private helper, and the helpers share state through the fields below, above all
	/// fRec, the person record being checked.
	/// </summary>
	internal class Check_Ndfl_2024
		: PfrCheckBase
	{
		#region Fields 

		/// <summary>
		/// Captions passed to AddStdError to group findings: one for section-2 lines, one for
		/// document-wide problems with the sheets.
		/// </summary>
		private const string cSection2Caption      = "Раздел 2";
		private const string cSectionSheetsCaption = "Справки о доходах";

		/// <summary>
		/// Upper bound for the year deduction with code 311, checked in CheckSheet_YDeducts; a sum
		/// of 2,000,000.01 gives a critical error.
		/// </summary>
		private const decimal cMaxDeductSum311 = 2000000.00M;
		/// <summary>
		/// Threshold used by CheckAllSheets for reporting years up to 2024. When a person's summed
		/// 13% tax base, counted separately for the dividend KBK and for all other KBKs, exceeds
		/// it, the excess is reported as belonging to the 15% rate.
		/// </summary>
		private const decimal cMaxIncomeSum13 = 5000000.00M;
		// Принцип округления сумм в рублях для сравнения по сумме для верности округлений данных
		private const decimal cMoneyTolerance = 0.014M;
		// Диапазон дат для сравнения дат выдачи уведомлений
		private static readonly DateTime cDate_2005_1_1 = new DateTime(2005, 1, 1);
		// ---------------------------------------------------

		private RootRec fRec;
		/// <summary>
		/// Pairs of (correction number, sheet number) for correcting records seen so far in the
		/// document. A repeated pair anywhere in the document yields a warning, while the same
		/// sheet number under another correction number is accepted.
		/// </summary>
		private readonly HashSet<Tuple<int, int>> fCorrSheetNums = new HashSet<Tuple<int, int>>();
		/// <summary>
		/// Sheet numbers of cancelling records across the whole document; a second cancelling
		/// record with the same number gives a warning.
		/// </summary>
		private readonly HashSet<int> fCancellingSheetNums = new HashSet<int>();

		/// <summary>
		/// Section-2 recalculation object. It is created in S2Check_Start, fed once per person
		/// record, and set back to null in S2Check_Finish.
		/// </summary>
		private Recalc_Ndfl_2024 fRecalcer;
		/// <summary>
		/// True only for documents that are not corrections. It gates every S2Check_ step, so
		/// correction documents skip the section-2 comparison entirely.
		/// </summary>
		private bool fNeedS2Check;

		/// <summary>
		/// Pairs of (month number, income ID) seen in the current sheet. The set is cleared per
		/// sheet in CheckSheet_Incomes and filled only for resident statuses, to flag a second
		/// income with the same code in one month.
		/// </summary>
		private readonly HashSet<Tuple<int, int>> fCheckSheet_Incomes = new HashSet<Tuple<int, int>>();
		/// <summary>
		/// Cleared at the start of each sheet in CheckSheet_Incomes and filled by
		/// CheckSheet_YDeducts, so a repeated year-deduction code is caught within one sheet.
		/// </summary>
		private readonly HashSet<int> fCheckSheet_Deducts = new HashSet<int>();  // Выявляются нарушения, связанные с повторением ГОДОВЫХ вычетов в разных справках.
		/// <summary>
		/// Income IDs already reported as not allowed in the current sheet. Each disallowed code
		/// therefore gives one warning per sheet, however many months use it.
		/// </summary>
		private readonly HashSet<int> fCheckSheet_DisallowedIncomes = new HashSet<int>();
		/// <summary>
		/// Pairs of (income ID, deduction ID) already reported as not allowed in the current sheet;
		/// same once-per-sheet rule as the income set above.
		/// </summary>
		private readonly HashSet<Tuple<int, int>> fCheckSheet_DisallowedMDeducts = new HashSet<Tuple<int, int>>();
		private readonly HashSet<int> fCheckSheet_YDeducts = new HashSet<int>();  // Выявляются нарушения, связанные с повторением ГОДОВЫХ вычетов в разных справках.

		// Пользовательские и расчётные значения приложения 2 (с плоской структурой)
		Dictionary<Tuple<decimal, string>, S2CalcRec> fUserSection2;
		Dictionary<Tuple<decimal, string>, S2CalcRec> fIdealSection2;

		// Расчетные записи приложения 2 упорядоченные в том порядке, в котором этого требуется формат и состоящие только из ставки и кбк
		private List<S2CalcRec> fSortedRateKbkItems;

		/// <summary>
		/// Dismissal date of the current person, read for each person in CheckPersonalRecords. Null
		/// turns off the check on income months.
		/// </summary>
		private DateTime? fDismissDate = null;
		/// <summary>
		/// Status of the current person, taken from the record with None as fallback. It drives the
		/// rate, income, KBK, notice and advance-payment checks for every sheet of that person.
		/// </summary>
		private PfrResidentStatus fResidendStatus = PfrResidentStatus.None;
		/// <summary>
		/// Sheet numbers of source records across the whole document, used by CheckSheetNumber to
		/// reject a repeated number.
		/// </summary>
		private readonly HashSet<int> fSourceSheetNums = new HashSet<int>();
		private DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024.RootRec fOptRec;

		# endregion Fields 

		# region Methods 

		/// <summary>
		/// Runs the whole check in a fixed order: reset the document-wide sets, derive the period
		/// values, load side data, check collisions, then the person loop. Section-2 recalculation
		/// is started before the loop and finished after it, because the recalculation must receive
		/// every person record before its ideal values are read. Progress moves 0 to 0.1 during
		/// setup and 0.1 to 0.9 inside the loop.
		/// </summary>
		protected override void DoChecking()
		{
			// Установка/возврат свойств визуального представления прогресса проверки.
			fProgressBlock.SetAppearance(true, 1, 0);
			fProgressBlock.StopEnabled = true;

			fProgressBlock.Position = 0;

			// These sets collect numbers across all persons of one document; clearing them here
			// keeps a repeated run from counting numbers left over from an earlier run.
			fSourceSheetNums.Clear();
			fCorrSheetNums.Clear();
			fCancellingSheetNums.Clear();

			// The period begin date supplies the year and date used by every rate, income and
			// deduction lookup, so without it the check stops with a critical error.
			if (fDoc.Period.BeginDate.IsNullOrEmpty())
				throw CriticalError($"Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

			// Year and month both come from the period begin. fActualDate is passed to the
			// dictionary lookups for incomes and deductions, and fActualYear selects the
			// year-specific rules such as the 2025 KBK and tax-base checks.
			fActualDate  = fDoc.Period.BeginDate.Denull();
			fActualYear  = fActualDate.Year;
			fActualMonth = fActualDate.Month;
			fActualBeg   = fDoc.Period.BeginDate.Denull();
			fActualEnd   = fDoc.Period.EndDate.Denull();
			fNeedS2Check = !fDoc.IsCorrection();

			// Loaded through an as-cast, so the field is null when the options subdocument is
			// missing or has another type.
			fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2024, false) as DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024.RootRec;

			// Called once before the person loop, which later reads each person's dismissal date
			// through GetPersonDismissDate.
			LoadDismissInfo();     // Подгрузка (если необходимо) информации об увольнении сотрудников.
			EnsureKprPartLoaded(); // Подгрузка (если необходимо) реальных сумм по разделу 2 уточняемого документа для получения верной разницы сумм доходов, с которых удержан и не удержан налог в уточнющем документе

			// Uses a single server query on the document ID, so it runs once here rather than per
			// person.
			CheckForCollisions();     // Контроль отсутствия дублирований справок/лиц внутри документа и его списка уточняемых.

			// ВАЖНО! Перед проверкой Приложения 2 нужно произвести обсчет документа так, как это делает Spk_...
			if (fNeedS2Check) 
				S2Check_Start();

			CheckPersonalRecords();    // Общий цикл проверки сотрудников с частным циклом проверки справок о доходах по каждому сотруднику.

			if (fNeedS2Check)
				S2Check_Finish();     // Сравнение показателей Раздела 2 с данными справок о доходах.
		}

		/// <summary>
		/// Reports duplicate persons, and persons not linked to the employee directory, from the
		/// flags of one server query. For a primary document (correction number 0) only the flags
		/// of the current document are shown. For a correction, flags of the documents it corrects
		/// are reported as well. Every finding is a warning under the sheets caption.
		/// </summary>
		private void CheckForCollisions()
		{
			var sd = WcfPfrFormQueries.Ndfl2024_CheckForSubdocsCollisions_Solo(fDoc.ID);

			// Для первичного документа - только "Текущий".
			if (fDoc.CorrectionNumber == 0)
			{
				if (sd.HasDuplicatesInCurrent)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, 
						"Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");

				if (sd.HasNonLinkedInCurrent)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
						"Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");
			}
			else
			{
				if (sd.HasDuplicatesInCurrent)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
						"Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");

				if (sd.HasNonLinkedInCurrent)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");

				if (sd.HasDuplicatesInPrevious)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "В уточняемых документах имеются справки с дублирующимися лицами. Корректный расчёт данного документа не гарантируется.");

				if (sd.HasNonLinkedInPrevious)
					AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "В уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников. Корректный расчёт данного документа не гарантируется.");
			}
		}

		private void LoadDismissInfo()
		{
			WcfPfrDocQueries.GetPersonsDismissInfo_Solo(fMainDbName, fMainVolumeID);
		}

		/// <summary>
		/// Проверка сотрудник-справки (вместе со вложенными справками о доходах).
		/// </summary>
		private void CheckPersonalRecords()
		{
			// Only data subdocuments of the 2024 type are read. The buffered reader fetches them
			// 20 at a time, moves progress from 0.1 to 0.9 and stops when the user breaks.
			var lReader = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>(1) 
				{ PfrSubDocType.Ndfl6Data2024 }, false);

			fProgressBlock.Position = 0.1;
			foreach (var lItem in new SDBufferedReader(fDocContext, lReader, false, 20).IterateWithProgressInRange(
				fProgressBlock, UserBreak(), 0.1, 0.9))
			{
				var lRec = lItem as RootRec;
				// fRec must point to the current record before any sheet check, because CheckSheet
				// and ReindexSheetsForErrorsLocation walk fRec.Sheets. It is reset to null after
				// the loop.
				fRec = lRec;

				// Makes this record the current one for the checks that follow, before the person
				// ID is used for the dismissal lookup below.
				SetCurentSubDoc(lItem.SubDocID, lItem.PfrPersonID, lRec);

				// Dismissal date and status belong to one person and replace the previous person's
				// values on every pass.
				fDismissDate = GetPersonDismissDate(fCurrPersonID);
				fResidendStatus = fRec.ResidentStatus.Denull(PfrResidentStatus.None);

				CheckPersonalInfo(lRec);
				CheckSheetNumber(lRec);

				if (lRec.CorrType != PfrCorrType.Cancelling)   // аннулирующая не должна содержать справок
				{
					if (lRec.Sheets.Count == 0)
						AddError(ErrorLevel.Critical, "Нет ни одной справки о доходах.");

					// Sheet indexes must be set before CheckSheet, since every Place string for a
					// sheet includes them.
					ReindexSheetsForErrorsLocation();
					// The order number counts from 1 and is used only to locate a sheet whose rate
					// is zero.
					int lSheetOrderNum = 0;
					foreach (var lSheetRec in lRec.Sheets)
					{
						lSheetOrderNum++;
						CheckSheet(lSheetRec, lSheetOrderNum);
					}

					// Cross-sheet checks run after every sheet has been checked, so the per-rate
					// flags and 13% sums cover all sheets of the person.
					CheckAllSheets(lRec.Sheets);
				}

				// Cancelling records reach this call too, so the recalculation receives every
				// record whatever its type.
				if (fNeedS2Check)
					S2Check_ProcessSubdoc(lRec); // Передает запись в обсчет для последующего сравнения с Разделом 2.
			}

			fRec = null;
			UnsetCurrentSubDoc();
		}

		/// <summary>
		/// Checks the person's identity data: name with surname and first name required, INN,
		/// status, birth date, citizenship and identity document. It then checks the same fields
		/// against the employee directory through the CheckPfrDict_ helpers. Status None gives a
		/// "not set" error, the listed statuses pass, and any other value is reported as unset or
		/// wrong.
		/// </summary>
		private void CheckPersonalInfo(RootRec aRec)
		{
			CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
			CheckInn(aRec.Inn, EnInnCheck.None);
			switch (fResidendStatus)
			{
				case PfrResidentStatus.None:
					AddError(ErrorLevel.Critical, "Не указан статус сотрудника.");
					break;
				case PfrResidentStatus.ResSpecialist:
				case PfrResidentStatus.Resident:
				case PfrResidentStatus.NonResident:
				case PfrResidentStatus.NRRefugee:
				case PfrResidentStatus.ForAgent:
				case PfrResidentStatus.Remote:
				case PfrResidentStatus.Patent:
				case PfrResidentStatus.NRSpecialist:
				case PfrResidentStatus.NRAssistant:
				case PfrResidentStatus.NREaes:
					break;
				default:
					AddError(ErrorLevel.Critical, "Не указан или указан неверно статус сотрудника.");
					break;
			}

			if (!aRec.BirthDate.HasValue)
				AddError(ErrorLevel.Critical, "Не указана дата рождения сотрудника.");

			if (aRec.CitizenshipID.Denull() == 0)
				AddError(ErrorLevel.Critical, "Не указано гражданство сотрудника. При отсутствии у налогоплательщика гражданства указывается код страны, выдавшей документ, удостоверяющий его личность.");

			// The three passport cases exclude each other. With type, series and number all empty
			// only one combined error is raised; once a type is set, either a series or a number
			// is enough.
			if (aRec.PassportCertType.Denull() == 0 && aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace())
				AddError(ErrorLevel.Critical, "Не заполнены сведения об удостоверении личности сотрудника.");
			else if (aRec.PassportCertType.Denull() == 0)
				AddError(ErrorLevel.Critical, "Не указан тип удостоверения личности сотрудника.");
			else if (aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace())
				AddError(ErrorLevel.Critical, "Не указаны ни серия, ни номер удостоверения личности сотрудника.");

			CheckPfrDict_Fio(aRec.Surname, aRec.Name, aRec.Patronymic);
			CheckPfrDict_Inn(aRec.Inn);
			CheckPfrDict_BirthDate(aRec.BirthDate);
			CheckPfrDict_CitizenshipID(aRec.CitizenshipID);
			CheckPfrDict_ResidentStatus(aRec.ResidentStatus);
			CheckPfrDict_Passport(aRec.PassportCertType, aRec.PassportSeries, aRec.PassportNumber);
		}

		/// <summary>
		/// Checks sheet numbering by record type. A negative number gives one error and skips the
		/// type-specific checks. A source record needs a non-zero number unique among source
		/// records. A correcting record needs a correction number from 1 to 98 and a unique
		/// (correction, sheet) pair. A cancelling record needs a positive number unique among
		/// cancelling records. Example: two source records numbered 5 give a critical error on the
		/// second; correcting records (1,5) and (2,5) both pass.
		/// </summary>
		private void CheckSheetNumber(RootRec aRec)
		{
			if (aRec.SheetNum.Denull() < 0)
			{
				AddError(ErrorLevel.Critical, "Номер справки должен быть положительным.");
			}
			else if (aRec.CorrType == PfrCorrType.Source)
			{
				if (aRec.SheetNum.Denull() == 0)
					AddError(ErrorLevel.Critical, "Отсутствует номер справки. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
				else if (!fSourceSheetNums.Add(aRec.SheetNum.Value))
					AddError(ErrorLevel.Critical, "Указанный номер справки уже имеется среди исходных сведений. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
			}
			else if (aRec.CorrType == PfrCorrType.Correcting)
			{
				// Zero and out-of-range values get separate messages; for example, 99 fails the 1
				// to 98 range.
				if (aRec.CorrNum == 0)
					AddError(ErrorLevel.Critical, "Отсутствует номер корректировки.");
				else if (aRec.CorrNum < 1 || aRec.CorrNum > 98)
					AddError(ErrorLevel.Critical, "Номер корректировки должен быть в интервале от 1 до 98.");

				int lSheetNum = aRec.SheetNum.Denull();
				if (lSheetNum <= 0)
					AddError(ErrorLevel.Critical, "Отсутствует или указан неверно номер корректируемой справки.");
				else if (!fCorrSheetNums.Add(new Tuple<int, int>(aRec.CorrNum, lSheetNum)))
					AddError(ErrorLevel.Warning, "Указанный номер корректировки и справки уже имеется среди корректирующих сведений.");
			}
			else if (aRec.CorrType == PfrCorrType.Cancelling)
			{
				int lSheetNum = aRec.SheetNum.Denull();
				if (lSheetNum <= 0)
				{
					AddError(ErrorLevel.Critical, "Отсутствует или указан неверно номер аннулируемой справки.");
				}
				else if (!fCancellingSheetNums.Add(lSheetNum))
				{
					AddError(ErrorLevel.Warning, "Указанный номер справки уже имеется среди аннулирующих сведений.");
				}
			}
		}

		/// <summary>
		/// Checks one income sheet, meaning one rate and KBK of the current person, then its
		/// incomes, year deductions, notices and totals. A zero or out-of-range rate ends the
		/// method early, so no later check runs for that sheet. The auto-calculated values are
		/// recalculated before the income and total checks, and the ideal taxes this produces are
		/// handed to CheckSheet_TotalSums.
		/// </summary>
		private void CheckSheet(SheetRec aSheet, int dOrderNum)
		{
			decimal lRate = aSheet.Rate;
			string lKbk = aSheet.Kbk;

			// A zero rate is located by the sheet's order number rather than through Place.
			if (lRate == 0)
			{
				AddError(ErrorLevel.Critical, "Не указана ставка налогообложения.", $"Запись о ставке № {dOrderNum}");
				return;
			}
			else if (lRate < 0 || lRate >= 100)
			{
				AddError(ErrorLevel.Critical, $"Указано неверное значение ставки налогообложения ({lRate}).", Place(aSheet));
				return;
			}
			else if ((fActualYear > 1900) && !NdflDicts.IsRateAllowed(lRate, fResidendStatus, fActualYear, true))
			{
				AddError(ErrorLevel.Warning, $"Указанная ставка не является допустимой для данного статуса и отчетного года.", Place(aSheet));
			}

			if (lKbk.IsNullOrEmpty())
			{
				AddError(ErrorLevel.Critical, "Не указан КБК.", Place(aSheet));
			}
			else if (!Stable.IsDigitalString(lKbk) || (lKbk.Length != 20))
			{
				AddError(ErrorLevel.Critical, $"Ошибочный формат КБК ({lKbk}, ожидается 20 цифр).", Place(aSheet));
			}

			if (lKbk.NotNullOrEmpty())
			{
				// Проверки сочетаний ставки и КБК.
				foreach (var lCheckSheet in fRec.Sheets)
				{
					if (ReferenceEquals(lCheckSheet, aSheet))
						break;
					if (lRate == lCheckSheet.Rate && lKbk == lCheckSheet.Kbk)
					{
						AddError(ErrorLevel.Warning, $"В сведениях по данному сотруднику уже имеется строка с указанной ставкой ({lRate}%) и КБК ({lKbk}).", Place(aSheet));
						break;
					}
				}
			}

			// From 2025 on, each listed rate is matched against its accepted KBK values. A
			// mismatch only produces a warning the user may ignore, and rates not listed here get
			// no notice.
			if (fActualYear >= 2025)
			{
				string noticeMessage = null;

				if (lKbk.NotNullOrEmpty())
				{
					if (lRate == 9)
					{
						if (lKbk != "18210102010011000110")
							noticeMessage = "Проверьте соответствие ставки и КБК. Ставке 9% соответствует КБК 18210102010011000110. Предупреждение можно проигнорировать.";
					}
					else if (lRate == 13)
					{
						switch (lKbk)
						{
							case "18210102010011000110":
							case "18210102060011000110":
							case "18210102070011000110":
							case "18210102130011000110":
							case "18210102200011000110":
							case "18210102210011000110":
							case "18210102240011000110":
							case "18210102010011010110":
								break;
							default:
								noticeMessage = "Проверьте соответствие ставки и КБК. Указанный КБК возможно не соответствует ставке 13%. Предупреждение можно проигнорировать.";
								break;
						}
					}
					else if (lRate == 15)
					{
						bool demandMessage = false;
						switch (lKbk)
						{
							case "18210102060011000110":
							case "18210102070011000110":
							case "18210102080011000110":
							case "18210102140011000110":
							case "18210102180011000110":
							case "18210102190011000110":
							case "18210102220011000110":
							case "18210102230011000110":
							case "18210102240011000110":
							case "18210102080011010110":
								break;
							// At 15%, this KBK is accepted only when the sheet's root record has
							// status NonResident, NRRefugee, ForAgent, Remote or NREaes. Any other
							// status, or no root record, keeps the notice.
							case "18210102010011000110":
								demandMessage = true;
								if (aSheet.GetRootRec() != null)
								{
									var residentStatus = aSheet.GetRootRec().ResidentStatus.Denull(PfrResidentStatus.None);
									switch (residentStatus)
									{
										case PfrResidentStatus.NonResident:
										case PfrResidentStatus.NRRefugee:
										case PfrResidentStatus.ForAgent:
										case PfrResidentStatus.Remote:
											demandMessage = false;
											break;
										default:
											if (residentStatus == PfrResidentStatus.NREaes)
												demandMessage = false;
											break;
									}
								}
								break;
							default:
								demandMessage = true;
								break;
						}
						if (demandMessage)
							noticeMessage = "Проверьте соответствие ставки и КБК. Указанный КБК возможно не соответствует ставке 15%. Предупреждение можно проигнорировать.";
					}
					else if (lRate == 18)
					{
						if (lKbk != "18210102150011000110")
							noticeMessage = "Проверьте соответствие ставки и КБК. Ставке 18% соответствует КБК 18210102150011000110. Предупреждение можно проигнорировать.";
					}
					else if (lRate == 20)
					{
						if (lKbk != "18210102160011000110")
							noticeMessage = "Проверьте соответствие ставки и КБК. Ставке 20% соответствует КБК 18210102160011000110. Предупреждение можно проигнорировать.";
					}
					else if (lRate == 22)
					{
						if (lKbk != "18210102170011000110")
							noticeMessage = "Проверьте соответствие ставки и КБК. Ставке 22% соответствует КБК 18210102170011000110. Предупреждение можно проигнорировать.";
					}
					else if (lRate == 35)
					{
						if (lKbk != "18210102010011000110")
							noticeMessage = "Проверьте соответствие ставки и КБК. Ставке 35% соответствует КБК 18210102010011000110. Предупреждение можно проигнорировать.";
					}
				}

				if (noticeMessage.NotNullOrEmpty())
					AddError(ErrorLevel.Warning, noticeMessage, Place(aSheet));
			}

			// Перерасчет и приведение "авторасчетных" показателей в соответствие.
			aSheet.RecalcAutoCalcAndGetIdealValues(fActualYear, out var lTaxes);

			CheckSheet_Incomes(aSheet);

			// Year deductions are checked only when the dictionary allows any year deduction for
			// this year, rate and KBK.
			if (NdflDicts.IsAnyYearDeductAllowedEx(fActualYear, aSheet.Rate, aSheet.Kbk))
			{
				CheckSheet_YDeducts(aSheet);
			}

			// Total deductions are the monthly deductions plus all year deductions. Example:
			// incomes 100,000, monthly deductions 1,400 and year deductions 120,000 give 121,400,
			// which exceeds the incomes and raises a warning.
			var lIncomesSum = aSheet.TotalIncomesSum;
			var lDeductsSum = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;

			if (lIncomesSum < lDeductsSum)
				AddError(ErrorLevel.Warning, $"Общая сумма вычетов (с вкладок \"Доходы\" и \"Вычеты\", {lDeductsSum.FineMoneyString()}) превышает общую сумму доходов ({lIncomesSum.FineMoneyString()}).", Place(aSheet));

			// 2024/08/09: Проверка 31c.
			if (lKbk.NotNullOrEmpty() && (fActualYear >= 2025))
			{
				// From 2025 the tax base, incomes minus all deductions, is capped for specific
				// rate and KBK pairs. lLimit stays 0 for any other pair, which turns the check
				// off. Example: 13% with the first listed KBK, incomes 3,000,000 and deductions
				// 100,000 give a base of 2,900,000, above 2,400,000, so a warning follows.
				string lMessage = null;
				decimal lLimit = 0M;
				if (lRate == 13M)
				{
					switch (lKbk)
					{
						case "18210102010011000110": lLimit = 2400000M; break;
						case "18210102130011000110": lLimit = 2400000M; break;
						case "18210102200011000110": lLimit = 5000000M; break;
						case "18210102210011000110": lLimit = 5000000M; break;
					}
				}
				else if (lRate == 15M)
				{
					if (lKbk == "18210102080011000110")
						lLimit = 2600000M;
				}
				else if (lRate == 18M)
				{
					if (lKbk == "18210102150011000110")
						lLimit = 15000000M;
				}
				else if (lRate == 20M)
				{
					if (lKbk == "18210102160011000110")
						lLimit = 30000000M;
				}

				if (lLimit > 0M)
				{
					decimal lTaxBase = lIncomesSum - lDeductsSum;
					if (lTaxBase > lLimit)
						lMessage = $"Налоговая база ({Stuff.FineMoneyString(lTaxBase, -1000)}) не должна превышать {Stuff.FineMoneyString(lLimit, 0)} руб.";
				}

				if (lMessage.NotNullOrEmpty())
					AddError(ErrorLevel.Warning, lMessage, Place(aSheet));
			}

			CheckSheet_Notifs(aSheet);

			// The totals are compared with the ideal taxes produced by the recalculation earlier
			// in this method.
			CheckSheet_TotalSums(aSheet, ref lTaxes);
		}

		/// <summary>
		/// Walks every monthly income of the sheet with its deductions. For each income it checks
		/// the code, a positive sum, the month against the dismissal date, a repeated code in one
		/// month for residents, and whether the code is allowed for status, rate and date. For each
		/// deduction it checks the code, a positive sum and whether the pair is allowed, and it
		/// adds the sums of codes 501 to 507. The four per-sheet sets are cleared first.
		/// </summary>
		private void CheckSheet_Incomes(SheetRec aSheet)
		{
			StructuredIncomes lStructuredIncomes = aSheet.StructuredIncomes;

			// 0 means no dismissal date and turns the month check off. A March dismissal gives 3,
			// so the first income in month 4 or later raises one warning per sheet.
			var lMonthOfDismiss = fDismissDate.HasValue ? fDismissDate.Value.Month : 0;
			bool lDismissDateErrAdded = false;

			fCheckSheet_Incomes.Clear();
			fCheckSheet_Deducts.Clear();
			fCheckSheet_DisallowedIncomes.Clear();
			fCheckSheet_DisallowedMDeducts.Clear();

			decimal lDem501 = 0M, lDem502 = 0M, lDem503 = 0M;               // Сумма вычетов по коду "501" |"502" |"503"
			decimal lDem504 = 0M, lDem505 = 0M, lDem506 = 0M, lDem507 = 0M; // Сумма вычетов по коду "504" |"505" |"506" |"507"

			if (lStructuredIncomes.AllIncomesCount() == 0)
			{
				AddError(ErrorLevel.Critical, "Отсутствуют сведения о доходах. Согласно действующему формату, список доходов должен быть непустым для каждой указанной ставки.", Place(aSheet));
			}

			// The validity checks are independent: an income with a zero sum still has its code,
			// month and deductions checked.
			foreach (var lIncome in lStructuredIncomes.AllIncomes())
			{
				if (lIncome.ID == 0)
				{
					AddError(ErrorLevel.Critical, "Отсутствует код дохода.", Place(aSheet, lIncome));
				}
				else if (lIncome.Sum == 0M)
				{
					AddError(ErrorLevel.Critical, "Отсутствует сумма дохода.", Place(aSheet, lIncome));
				}
				else if (lIncome.Sum < 0M)
				{
					AddError(ErrorLevel.Critical, "Сумма дохода должна быть положительной.", Place(aSheet, lIncome));
				}

				if (lIncome.ID != 0)
				{
					if ((lMonthOfDismiss != 0) && !lDismissDateErrAdded && (lIncome.Parent.MonthNum > lMonthOfDismiss))
					{
						AddError(ErrorLevel.Warning, $"Дата увольнения сотрудника - {fDismissDate.StableToString()}. Имеются сведения о доходах, чей месяц выходит за этот предел.", Place(aSheet, lIncome));
						lDismissDateErrAdded = true;
					}

					if ((fResidendStatus == PfrResidentStatus.Resident) || (fResidendStatus == PfrResidentStatus.ResSpecialist))
					{
						if (!fCheckSheet_Incomes.Add(new Tuple<int, int>(lIncome.Parent.MonthNum, lIncome.ID)))
						{
							AddError(ErrorLevel.Warning, $"В данном месяце у сотрудника-резидента уже имеется запись о доходе с указанным кодом.", Place(aSheet, lIncome));
						}
					}

					if ((fResidendStatus != PfrResidentStatus.None) && !NdflDicts.IsIncomeAllowed(lIncome.ID, fResidendStatus, aSheet.Rate, fActualDate, true))
					{
						if (fCheckSheet_DisallowedIncomes.Add(lIncome.ID))
							AddError(ErrorLevel.Warning, $"Указанный код дохода не является допустимым для данного статуса, ставки и отчетного года.", Place(aSheet, lIncome));
					}
				}

				foreach (var lDeduct in lIncome.Deducts)
				{
					if (lDeduct.ID == 0)
					{
						AddError(ErrorLevel.Critical, $"Отсутствует код вычета.", Place(aSheet, lDeduct));
					}
					else if (lDeduct.Sum == 0M)
					{
						AddError(ErrorLevel.Critical, $"Отсутствует сумма вычета.", Place(aSheet, lDeduct));
					}
					else if (lDeduct.Sum < 0M)
					{
						AddError(ErrorLevel.Critical, "Сумма вычета должна быть положительной.", Place(aSheet, lDeduct));
					}

					// Both the allowance check and the summing need both codes, so a deduction
					// with a missing code adds to no total.
					if ((lDeduct.ID != 0) && (lIncome.ID != 0))
					{
						if (!NdflDicts.IsMonthDeductAllowed(lIncome.ID, lDeduct.ID, fActualDate, true))
						{
							if (fCheckSheet_DisallowedMDeducts.Add(new Tuple<int, int>(lIncome.ID, lDeduct.ID)))
								AddError(ErrorLevel.Warning, $"Указанный код вычета не является допустимым для данного кода дохода и отчетного года.", Place(aSheet, lDeduct));
						}

						// Подсчет сумм вычетов
						switch (lDeduct.ID)
						{
							case 501: lDem501 += lDeduct.Sum; break;
							case 502: lDem502 += lDeduct.Sum; break;
							case 503: lDem503 += lDeduct.Sum; break;
							case 504: lDem504 += lDeduct.Sum; break;
							case 505: lDem505 += lDeduct.Sum; break;
							case 506: lDem506 += lDeduct.Sum; break;
							case 507: lDem507 += lDeduct.Sum; break;
						}
					}
				}

				// A single deduction is compared directly, several are summed. Example: income
				// 10,000 with deductions 6,000 and 5,000 gives 11,000 and a critical error.
				switch (lIncome.Deducts.Count)
				{
					case 0: break;
					case 1:
						{
							if (lIncome.Sum < lIncome.Deducts[0].Sum)
								AddError(ErrorLevel.Critical, $"Сумма вычета ({lIncome.Deducts[0].Sum.FineMoneyString()}) превышает сумму дохода ({lIncome.Sum.FineMoneyString()}).", Place(aSheet, lIncome));
							break;
						}
					default:
						{
							var lDedSum = lIncome.Deducts.Sum(x => x.Sum);
							if (lIncome.Sum < lDedSum)
								AddError(ErrorLevel.Critical, $"Сумма всех вычетов по данному доходу в данном месяце ({lDedSum.FineMoneyString()}) превышает сумму дохода ({lIncome.Sum.FineMoneyString()}).", Place(aSheet, lIncome));
							break;
						}
				}

				// Limits are checked after each income against totals built up over the whole
				// sheet so far. Once a code's total passes 4,000, every later income of the sheet
				// reports it again, located at that income.
				if (lDem501 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "501", 4000M, lDem501);

				if (lDem502 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "502", 4000M, lDem502);

				if (lDem503 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "503", 4000M, lDem503);

				if (lDem504 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "504", 4000M, lDem504);

				if (lDem505 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "505", 4000M, lDem505);

				if (lDem506 > 4000)
					AddMonthDeductOverflowError(aSheet, lIncome, "506", 4000M, lDem506);
			}
		}

		/// <summary>
		/// Builds the critical message for a monthly deduction total above its limit, with both
		/// amounts formatted the same way.
		/// </summary>
		private void AddMonthDeductOverflowError(SheetRec aSheet, StructuredIncomes.TIncome aIncome, string aDeductCode, decimal aLimit, decimal aRealSum)
		{
			AddError(ErrorLevel.Critical, $"Сумма всех вычетов по коду {aDeductCode} не должна превышать {aLimit.FineMoneyString(-1000)}. Реальная сумма вычетов составляет {aRealSum.FineMoneyString(-1000)}.", Place(aSheet, aIncome));
		}

		/// <summary>
		/// Определяет облагаемую сумму дохода для текущей ставки и КБК.
		/// </summary>
		/// <param name="aSheet">Проверяемая справка о доходах.</param>
		/// <returns>Облагаемая сумма дохода.</returns>
		private decimal GetTaxingIncome(SheetRec aSheet)
		{
			// Adds income minus its deductions for each income, skipping incomes whose deductions
			// exceed them. It then subtracts the year deductions when allowed, with zero as the
			// floor, and rounds to cents. Example: incomes 50,000 and 3,000 with deductions 1,400
			// and 5,000 add 48,600 and skip the second; year deductions of 2,800 then leave
			// 45,800.
			decimal lRet = 0M;

			StructuredIncomes lStructuredIncomes = aSheet.StructuredIncomes;
			foreach (var lIncome in lStructuredIncomes.AllIncomes())
			{
				decimal lDeductsSum = lIncome.DeductsSum();
				if (lDeductsSum <= lIncome.Sum)
					lRet += lIncome.Sum - lDeductsSum;
			}

			if (NdflDicts.IsAnyYearDeductAllowedEx(fActualYear, aSheet.Rate, aSheet.Kbk))
			{
				// Сокращение на величину годовых вычетов.
				decimal lDeductsYSum = aSheet.TotalYDeduct_All;
				if (lDeductsYSum <= lRet)
					lRet -= lDeductsYSum;
				else
					lRet = 0M;
			}

			return RoundToCents(lRet);
		}

		/// <summary>
		/// Checks each year-deduction row. The first failure among code present, code valid for the
		/// period, non-zero sum, positive sum and code unique within the sheet ends the checks for
		/// that row. Where the dictionary gives a monthly amount, the sum must be a multiple of it
		/// and at most twelve times it. With 1,400 a month, 4,200 passes, 4,300 leaves 100 and
		/// warns, and 18,200 exceeds 16,800 and warns.
		/// </summary>
		private void CheckSheet_YDeducts(SheetRec aSheet)
		{
			fCheckSheet_YDeducts.Clear();

			foreach (var lYDeduct in aSheet.YDeducts)
			{
				if (lYDeduct.DeductID == 0)
				{
					AddError(ErrorLevel.Critical, $"Имеется запись, в которой не указан код вычета.", Place(aSheet, lYDeduct));
					continue;
				}
				else if (!NdflDicts.IsYearDeductAllowed(lYDeduct.DeductID, fActualDate, true))
				{
					AddError(ErrorLevel.Critical, $"Неверный код вычета, либо указанный вычет не действует в данном отчетном периоде.", Place(aSheet, lYDeduct));
					continue;
				}
				else if (lYDeduct.Sum == 0)
				{
					AddError(ErrorLevel.Critical, $"Отсутствует сумма вычета.", Place(aSheet, lYDeduct));
					continue;
				}
				else if (lYDeduct.Sum < 0)
				{
					AddError(ErrorLevel.Critical, "Сумма вычета должна быть положительной.", Place(aSheet, lYDeduct));
					continue;
				}
				else if (!fCheckSheet_Deducts.Add(lYDeduct.DeductID))
				{
					AddError(ErrorLevel.Critical, $"Запись с указанным кодом вычета уже имеется в списке вычетов.", Place(aSheet, lYDeduct));
					continue;
				}

				var lMonthlyDeductSum = NdflDicts.GetYearDeductSum(lYDeduct.DeductID, fActualDate, true);
				if (lMonthlyDeductSum > 0M)
				{
					// A remainder below half a kopeck counts as an exact multiple.
					if (Stuff.FPModulus(lYDeduct.Sum, lMonthlyDeductSum) >= 0.005M)
						AddError(ErrorLevel.Warning, $"Исходя из смысла данного вычета, сумма вычета ({lYDeduct.Sum.FineMoneyString()}) должна быть равной или кратной ежемесячной сумме этого вычета ({lMonthlyDeductSum.FineMoneyString()}).", Place(aSheet, lYDeduct));

					if (lYDeduct.Sum > lMonthlyDeductSum * 12)
						AddError(ErrorLevel.Warning, $"Исходя из смысла данного вычета, сумма вычета ({lYDeduct.Sum.FineMoneyString()}) не должна превышать 12-кратной ежемесячной суммы этого вычета ({(lMonthlyDeductSum * 12).FineMoneyString()}).", Place(aSheet, lYDeduct));
				}

				if ((lYDeduct.DeductID == 311) && (lYDeduct.Sum > cMaxDeductSum311))
					AddError(ErrorLevel.Critical, $"Сумма данного вычета не должна превышать {cMaxDeductSum311.FineMoneyString(-1000)} руб.", Place(aSheet, lYDeduct));
			}
		}

		/// <summary>
		/// Checks each notice's type, number, date and tax office code, then matches notices
		/// against deductions. Property year deductions need a property notice, and a property
		/// notice without them is flagged. Social deductions need a social notice only when some of
		/// them require one. Advance-payment notices are tied to the patent status.
		/// </summary>
		private void CheckSheet_Notifs(SheetRec aSheet)
		{
			foreach (var lNotif in aSheet.Notifs)
			{
				if (lNotif.DocType == EnNdflNotifType.Undefined)
				{
					AddError(ErrorLevel.Critical, $"Не указан тип уведомления.", Place(aSheet, lNotif));
				}

				if (lNotif.Number.IsNullOrWhiteSpace())
				{
					AddError(ErrorLevel.Warning, $"Не указан номер уведомления.", Place(aSheet, lNotif));
				}

				if (lNotif.IssueDate.IsNullOrEmpty())
				{
					AddError(ErrorLevel.Warning, $"Не указана дата уведомления.", Place(aSheet, lNotif));
				}
				else if (!lNotif.IssueDate.Value.BetweenDates(cDate_2005_1_1, DateTime.Today))
				{
					AddError(ErrorLevel.Warning, $"Дата выдачи уведомления ({lNotif.IssueDate.StableToString()}) должна находиться в пределах от 01.01.2005 до текущей даты ({DateTime.Today.StableToString()}).", Place(aSheet, lNotif));
				}

				if (lNotif.ImnsNum.IsNullOrWhiteSpace())
				{
					AddError(ErrorLevel.Warning, $"Не указан номер ИФНС в реквизитах уведомления.", Place(aSheet, lNotif));
				}
				else if (!B2Validators.ValidateImnsCode(lNotif.ImnsNum, out string lErrorMessage, "Номер ИФНС, выдавшей уведомление,", false))
				{
					AddError(ErrorLevel.Warning, lErrorMessage, Place(aSheet, lNotif));
				}
			}

			if (aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Property))
			{
				if (!aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif))
					AddError(ErrorLevel.Warning, $"При наличии имущественных вычетов необходимо указать сведения об уведомлении, подтверждающем право на имущественный вычет.", Place(aSheet));
			}
			else if (aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif))
			{
				AddError(ErrorLevel.Warning, $"Имущественные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на имущественный вычет.", Place(aSheet));
			}

			if (aSheet.HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory.Social))
			{
				if (!aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif))
					AddError(ErrorLevel.Warning, $"При наличии социальных вычетов (за исключением 326, 327) необходимо указать сведения об уведомлении, подтверждающем право на социальный вычет.", Place(aSheet));
			}
			else if (!aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Social) && aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif))
			{
				AddError(ErrorLevel.Warning, $"Социальные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на социальный вычет.", Place(aSheet));
			}

			// при отсутствии у текущего сотрудника фиксированных авансовых платежей проверка на регистрацию не производится
			if (fResidendStatus == PfrResidentStatus.Patent)
			{
				// For a patent worker a notice is required only with a non-zero advance payment,
				// and at most one such notice is accepted.
				if (aSheet.AdvancePayment != 0M)
				{
					if (!aSheet.HasNotifWithType(EnNdflNotifType.AdvancesNotif))
						AddError(ErrorLevel.Warning, $"При наличии фиксированных авансовых платежей необходимо указать сведения об уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи (см. вкладку \"Уведомления\").", Place(aSheet));
					else if (aSheet.Notifs.Count(x => x.DocType == EnNdflNotifType.AdvancesNotif) > 1)
					{
						AddError(ErrorLevel.Warning, $"Допускается указание сведений лишь об одном уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи.", Place(aSheet));
					}
				}
			}
			else if (aSheet.Notifs.Count(x => x.DocType == EnNdflNotifType.AdvancesNotif) > 1)
			{
				AddError(ErrorLevel.Warning, $"Указаны реквизиты уведомления, подтверждающего право на уменьшение налога на фиксированные авансовые платежи, для лица, не являющегося иностранным гражданином, работающим по патенту.", Place(aSheet));
			}
		}

		/// <summary>
		/// Checks the totals block of a sheet: a zero sheet despite incomes, negative sums, taxing
		/// income above total income, non-withheld income above total income, and the advance
		/// payment against the patent status and computed tax. Tax sums must be whole roubles.
		/// Non-withheld tax must equal non-withheld income times the rate, both rounded to roubles:
		/// 10,000 at 13% expects 1,300, so 1,299 warns.
		/// </summary>
		private void CheckSheet_TotalSums(SheetRec aSheet, ref TIdealTaxes aIdeal)
		{
			if ((aSheet.StructuredIncomes.AllIncomesCount() != 0) && aSheet.IsZeroSheet())
			{
				AddError(ErrorLevel.Warning, "Справка является \"нулевой\" (все суммы в закладке \"Общие суммы\" равны нулю).", Place(aSheet));
			}

			decimal lTotalIncomesSum = aSheet.TotalIncomesSum;
			decimal lTaxingIncome = aSheet.TaxingIncome;

			if (lTotalIncomesSum < 0)
			{
				AddError(ErrorLevel.Critical, $"Общая сумма дохода ({lTotalIncomesSum.FineMoneyString()}) не может быть отрицательной.", Place(aSheet));
			}

			if (lTaxingIncome < 0)
			{
				AddError(ErrorLevel.Critical, $"Облагаемая сумма дохода ({lTaxingIncome.FineMoneyString()}) не может быть отрицательной.", Place(aSheet));
			}

			if (lTaxingIncome > lTotalIncomesSum)
			{
				AddError(ErrorLevel.Critical, $"Облагаемая сумма дохода ({lTaxingIncome.FineMoneyString()}) превышает общую сумму дохода ({lTotalIncomesSum.FineMoneyString()}).", Place(aSheet));
			}

			if (lTotalIncomesSum < aSheet.NonTakenIncome)
			{
				AddError(ErrorLevel.Warning, $"Сумма дохода, с которой не удержан налог ({aSheet.NonTakenIncome.FineMoneyString()}), должна быть меньше или равна общей сумме дохода ({lTotalIncomesSum.FineMoneyString()}).", Place(aSheet));
			}

			if (fResidendStatus == PfrResidentStatus.Patent)
			{
				if (aSheet.AdvancePayment > aSheet.CalculTax)
				{
					AddError(ErrorLevel.Warning, $"Сумма фиксированных авансовых платежей ({aSheet.AdvancePayment.FineMoneyString()}) превышает сумму исчисленного налога ({aSheet.CalculTax.FineMoneyString()}).", Place(aSheet));
				}
			}
			else if (aSheet.AdvancePayment != 0M)
			{
				AddError(ErrorLevel.Warning, $"Указана сумма фиксированного авансового платежа ({aSheet.AdvancePayment.FineMoneyString()}) для лица, не являющегося иностранным гражданином, работающим по патенту.", Place(aSheet));
			}

			// Only hand-entered taxes are compared with the ideal values; auto-calculated sheets
			// skip this step.
			if (!aSheet.AutoCalcTax)
			{
				CheckTotalSum(aSheet, aSheet.TaxingIncome, aIdeal.TaxingIncome, "облагаемая сумма дохода");
				CheckTotalSum(aSheet, aSheet.CalculTax, aIdeal.CalculTax, "сумма исчисленного налога");
				CheckTotalSum(aSheet, aSheet.OvertakenTax, aIdeal.OvertakenTax, "сумма излишне удержанного налога");
				CheckTotalSum(aSheet, aSheet.NonTakenTax, aIdeal.NonTakenTax, "не удержанная сумма налога");
			}

			CheckTaxSumForZeroCents(aSheet, aSheet.CalculTax, "Сумма исчисленного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.TakenTax, "Сумма удержанного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.OvertakenTax, "Сумма излишне удержанного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.NonTakenTax, "Не удержанная сумма налога");

			if (aSheet.NonTakenIncome != 0M || aSheet.NonTakenTax != 0M)
			{
				decimal expectedNonTakenTax = RoundToRoubles(aSheet.NonTakenIncome * aSheet.Rate / 100M);
				if (expectedNonTakenTax != RoundToRoubles(aSheet.NonTakenTax))
				{
					AddError(ErrorLevel.Warning, $"\"Не удержано налога\" должно быть равно \"Сумме дохода, с которой не удержан налог\" * ставку. Ожидаемая сумма \"Не удержано налога\": {expectedNonTakenTax.FineMoneyString()}, сумма в документе: {aSheet.NonTakenTax.FineMoneyString()}.", Place(aSheet));
				}
			}

			if (aSheet.NonTakenIncome < aSheet.NonTakenTax)
			{
				AddError(ErrorLevel.Warning, $"Сумма не удержанного налога ({aSheet.NonTakenTax.FineMoneyString()}) превышает Сумму дохода, с которой не удержан налог ({aSheet.NonTakenIncome.FineMoneyString()}).", Place(aSheet));
			}
		}

		/// <summary>
		/// Warns when the entered and ideal values differ by more than 0.003. So 100.00 against
		/// 100.002 passes, and 100.00 against 100.01 warns.
		/// </summary>
		private void CheckTotalSum(SheetRec aSheet, decimal aRealValue, decimal aIdealValue, string aName)
		{
			if (Math.Abs(aRealValue - aIdealValue) > 0.003M)
				AddError(ErrorLevel.Warning, $"Указанная {aName} ({aRealValue.FineMoneyString()}) не совпадает с расчетной ({aIdealValue.FineMoneyString()}).", Place(aSheet));
		}

		// Проверка сумм налоговых обязательств на округление до целых рублей
		private void CheckTaxSumForZeroCents(SheetRec aSheet, decimal aValue, string aName)
		{
			if (aValue.DistanceToRounded() >= 0.005M)
				AddError(ErrorLevel.Warning, $"{aName} ({aValue.FineMoneyString()}) должна быть указана в рублях (без копеек). Выгружаемая сумма будет округлена.", Place(aSheet));
		}

		/// <summary>
		/// Works over all sheets of one person. The first pass groups sheets by rate only, ignoring
		/// KBK, in a fixed table of at most 20 rates. It marks whether any sheet of a rate has
		/// non-withheld or overwithheld tax, and sums 13% tax bases split by the dividend KBK. The
		/// second pass warns for each rate that has both, and for years up to 2024 reports each 13%
		/// sum above 5,000,000 with its excess.
		/// </summary>
		private void CheckAllSheets(IReadOnlyCollection<SheetRec> aSheets)
		{
			// Количество по ставке.
			TCrossCheck[] lCrossChecks = new TCrossCheck[20];
			int lCrossChecksLen = 0;

			decimal lIncomeSum1 = 0m;
			decimal lIncomeSum4 = 0m;
			int lIncomeCount1 = 0;
			int lIncomeCount4 = 0;

			// Предварительный поиск и цикл по разным комбинациям ставка-КБК.
			foreach (var lSheet in aSheets)
			{
				// Ищем ставку.
				int lCrossCheckIndex = -1;
				for (int i = 0; i < lCrossChecksLen; i++)
					if (lSheet.Rate == lCrossChecks[i].Rate)
					{
						lCrossCheckIndex = i;
						break;
					}
				// Не нашли - создаем новый элемент, если позволяет место.
				if (lCrossCheckIndex < 0)
				{
					// A 21st distinct rate finds no free slot, so its sheet is left out of both
					// the per-rate flags and the 13% sums.
					if (lCrossChecksLen >= 20) continue;
					lCrossChecksLen += 1;
					lCrossCheckIndex = lCrossChecksLen - 1;

					lCrossChecks[lCrossCheckIndex].Rate = lSheet.Rate;
					lCrossChecks[lCrossCheckIndex].IsNon = false;
					lCrossChecks[lCrossCheckIndex].IsOver = false;
				}
				// Помечаем ставку как неудержанную или переудержанную.
				if (lSheet.NonTakenTax > 0M) lCrossChecks[lCrossCheckIndex].IsNon = true;
				if (lSheet.OvertakenTax > 0M) lCrossChecks[lCrossCheckIndex].IsOver = true;
				// Копим сведения о налоговых базах по ставке 13% отдельно для дивидендов и прочих доходов.
				if (lSheet.Rate == 13M)
				{
					decimal lSum = lSheet.TaxingIncome;
					if (lSheet.Kbk == "18210102130011000110")
					{
						lIncomeSum4 += lSum;
						lIncomeCount4++;
					}
					else
					{
						lIncomeSum1 += lSum;
						lIncomeCount1++;
					}
				}
			}

			// Делаем и обрабатываем полные проверки всей группы справок.
			for (int i = 0; i < lCrossChecksLen; i++)
			{
				if (lCrossChecks[i].IsNon && lCrossChecks[i].IsOver)
				{
					AddError(ErrorLevel.Warning, 
						$"По ставке {lCrossChecks[i].Rate}% имеются справки, содержащие одновременно переплату (излишне удержано налога) и недоимку (не удержано налога).", 
						$"Ставка {lCrossChecks[i].Rate}%");
				}
			}

			// Example: two non-dividend 13% sheets with bases 3,000,000 and 2,500,000 sum to
			// 5,500,000. The excess of 500,000 is reported with the count 2 appended.
			if (fActualYear <= 2024)
			{
				decimal H0 = cMaxIncomeSum13;
				if (lIncomeSum1 > H0)
				{
					string lMessage = $"Если совокупность налоговых баз (за исключением дивидендов) больше, чем {H0.FineMoneyString(-1000)} руб., то сумма превышения ({(lIncomeSum1 - H0).FineMoneyString(-1000)}) должна быть перенесена в ставку 15%. Совокупность налоговых баз (за исключением дивидендов) равна {lIncomeSum1.FineMoneyString(-1000)} руб.";
					if (lIncomeCount1 > 1)
						lMessage += $"; количество записей со ставкой: {lIncomeCount1}.";
					AddError(ErrorLevel.Warning, lMessage, $"Ставки 13% (кроме див.)");
				}

				if (lIncomeSum4 > H0)
				{
					string lMessage = $"Если налоговая база по дивидендам больше, чем {H0.FineMoneyString(-1000)} руб., то сумма превышения ({(lIncomeSum4 - H0).FineMoneyString(-1000)}) должна быть перенесена в ставку 15%. Налоговая база по дивидендам равна {lIncomeSum4.FineMoneyString(-1000)} руб.";
					if (lIncomeCount4 > 1)
						lMessage += $"; количество записей со ставкой: {lIncomeCount4}.";
					AddError(ErrorLevel.Warning, lMessage, $"Ставки 13% (див.)");
				}
			}
		}

		/// <summary>
		/// Numbers sheets that share rate and KBK with another sheet of the person, so that
		/// locations can tell them apart. A unique sheet keeps 0, the first of a group gets 1,
		/// later ones 2, 3 and so on. Example: sheets (13,A), (15,B), (13,A), (13,A) get 1, 0, 2,
		/// 3. The outer loop stops before the last sheet, which has no later sheets, and skips
		/// sheets already numbered so each group is numbered from its first member only.
		/// </summary>
		private void ReindexSheetsForErrorsLocation()
		{
			// Сначала "обнуляем" всю индексацию.
			foreach (var lSheet in fRec.Sheets)
				lSheet.Index = 0;
			// Потом проходим справки и проставляем индексы
			// (это позволяет отследить дублирование ставки/КБК).
			var lCount = fRec.Sheets.Count;
			for (var i = 0; i < lCount - 1; i++)
			{
				var lSheet = fRec.Sheets[i];
				if (lSheet.Index == 0)
				{
					var lRate = lSheet.Rate;
					var lKbk = lSheet.Kbk;
					int j = 1;
					for (int k = i + 1; k < lCount; k++)
					{
						var lSheet2 = fRec.Sheets[k];
						if ((lSheet2.Rate == lRate) && (lSheet2.Kbk == lKbk))
						{
							lSheet.Index = 1;
							j += 1;
							lSheet2.Index = j;
						}
					}
				}
			}
		}

		#region Сообщения и расположение ошибок.

		/// <summary>
		/// Base location of a sheet: rate and KBK, with "[n]" appended only for sheets numbered by
		/// ReindexSheetsForErrorsLocation.
		/// </summary>
		private string Place(SheetRec aSheet)
		{
			return $"Ставка {aSheet.Rate}%, КБК {aSheet.Kbk}" +
				(aSheet.Index > 0 ? $" [{aSheet.Index}]" : "");
		}

		/// <summary>
		/// Adds the month and, when set, the income code translated by the dictionary.
		/// </summary>
		private string Place(SheetRec aSheet, StructuredIncomes.TIncome aIncome)
		{
			return $"{Place(aSheet)}, месяц {aIncome.Parent.MonthNum}" +
				(aIncome.ID != 0 ? $", код дохода {NdflDicts.IncomeIDToCode(aIncome.ID)}" : "");
		}

		private string Place(SheetRec aSheet, StructuredIncomes.TDeduct aDeduct)
		{
			// Locates a monthly deduction through its parent income, adding the deduction code
			// when set.
			return $"{Place(aSheet, aDeduct.Parent)}" + (aDeduct.ID != 0 ? $", код вычета {NdflDicts.DeductIDToCode(aDeduct.ID)}" : "");
		}

		private string Place(SheetRec aSheet, YDeductRec aYDeduct)
		{
			// Year deductions sit on the deductions tab, so the location names that tab and the
			// deduction code.
			return $"{Place(aSheet)}, вкладка \"Вычеты\"" + (aYDeduct.DeductID != 0 ? $", код вычета {NdflDicts.DeductIDToCode(aYDeduct.DeductID)}" : "");
		}

		private string Place(SheetRec aSheet, NotifRec aNotif)
		{
			// A notice with no number, date or tax office is located by its tab only; otherwise
			// each filled field is appended in turn.
			if (aNotif.Number.IsNullOrWhiteSpace() && (aNotif.IssueDate == null) && aNotif.ImnsNum.IsNullOrWhiteSpace())
				return $"{Place(aSheet)}, вкладка \"Уведомления\"";
			else
				return $"{Place(aSheet)}, уведомление" + (aNotif.Number.NotNullOrEmpty() ? $" номер {aNotif.Number}" : "") + (aNotif.IssueDate != null ? $" от {aNotif.IssueDate.StableToString()}" : "") + (aNotif.ImnsNum.NotNullOrEmpty() ? $" в {aNotif.ImnsNum}" : "");
		}

		#endregion

		#region Проверка Раздела 2 (S2Check).

		///<summary>Инициализирует проверку Раздела 2</summary>
		private void S2Check_Start()
		{
			// 1) Создаем экземпляр класса обсчета.
			fRecalcer = new Recalc_Ndfl_2024();
			// 2) Инициализируем его строго до итерирования справок.
			fRecalcer.InitChecking(fDoc);
		}

		/// <summary>Обсчитывает Раздел 2 в ходе итерирования по справкам</summary>
		private void S2Check_ProcessSubdoc(RootRec aRec)
		{
			// 3) Передаем в него текущую запись в ходе итерирования но только для обработки сумм сотрудника
			fRecalcer.ProcessCheckingItem(aRec);
		}

		/// <summary> Собирает и получает значения приложения 2</summary>
		Dictionary<Tuple<decimal, string>, S2CalcRec> CollectUserSection2()
		{
			// Reads each section-2 sheet into a record keyed by rate and KBK. Rows missing either
			// value are reported and skipped. For a repeated key only the first row is kept and
			// every later one is reported. Sheet numbers in messages are 1-based.
			var lRet = new Dictionary<Tuple<decimal, string>, S2CalcRec>();

			int lSheetsCount = fKpr.GetSheetsCount(2);
			for (int i = 0; i < lSheetsCount; i++)
			{
				var lCalcRec = new S2CalcRec();
				lCalcRec.ReadFromCells(fKpr, i);

				decimal lRate = lCalcRec.Rate.Denull();
				string lKbk = lCalcRec.Kbk.Denull();

				if (lRate == 0M)
				{
					AddStdError(cSection2Caption, ErrorLevel.Warning, $"Лист {(i + 1)}: Не указана ставка.", (i + 1).ToString());
					continue;
				}
				else if (lKbk.IsNullOrEmpty())
				{
					AddStdError(cSection2Caption, ErrorLevel.Warning, $"Лист {(i + 1)}: Не указан КБК.", (i + 1).ToString());
					continue;
				}

				var lKey = new Tuple<decimal, string>(lRate, lKbk);

				if (lRet.ContainsKey(lKey))
					AddStdError(cSection2Caption, ErrorLevel.Warning, $"Лист {(i + 1)}: Ставка {lRate}% КБК '{lKbk}' встречаются более одного раза. Проверяется только первая встреченная запись.", (i + 1).ToString());
				else
					lRet.Add(lKey, lCalcRec);
			}

			return lRet;
		}

		/// <summary>Заканчивает проверку Раздела 2, инициализированную ранее методом S2Check_Start и обработанную по всем справкам методом S2Check_ProcessSubdoc</summary>
		private void S2Check_Finish()
		{
			// Записи плоской структуры идеальной расчетной структуры 
			var lIdealVal = fRecalcer.GetIdealSection2();

			// Финализируем проверку структуры
			fRecalcer.FinalizeChecking();
			// После завершения проверки необходимо освободить объект проверки
			fRecalcer = null;

			// Ideal lines without a rate or KBK are dropped; the rest are keyed the same way as
			// the user's lines so the two sides can be matched.
			fIdealSection2 = new Dictionary<Tuple<decimal, string>, S2CalcRec>();
			foreach (var lItem in lIdealVal)
			{
				// Прежде чем привести к словарю, необходимо облегчить задачу алгоритма сравнения - 
				// обнулить оба Flag для последующего контроля полного совпадения структур, 
				// а также контролировать, что обе комбинации ключевых полей не пустые
				lItem.Flag = false;
				if (lItem.Rate.NotNullOrEmpty() && lItem.Kbk.NotNullOrEmpty())
					// Приведение к Dictionary вследствии запрета конвертировать List к Dictionary из-за вероятности возникновения ошибки
					// из-за дубликатов по синтетическому ключу Tuple<decimal, string> lKey
					fIdealSection2.Enrich(new Tuple<decimal, string>(lItem.Rate.Denull(), lItem.Kbk.Denull()), lItem);
			}

			// Аналогично для загружаемого раздела 2
			fUserSection2 = CollectUserSection2();
			// User lines start unflagged. Any line still unflagged after the matching loop exists
			// only in section 2.
			foreach (var lItem in fUserSection2.Values)
				lItem.Flag = false;

			// Все справки преобразованы, начинаем поэлементное сравнение по синтетическому ключу
			foreach(var lItem in fIdealSection2.Values)
			{
				var lFindKey = new Tuple<decimal, string>(lItem.Rate.Denull(), lItem.Kbk.Denull());
				var lMessageTemplate = $"Ставка {lItem.Rate}% КБК '{lItem.Kbk}'";

				//Ищем элемент в раздел 2
				var lRecFromSection2 = fUserSection2.GetValueDef(lFindKey);

				// Если в разделе нет ставки и кбк которые указаны в справках - выводим ошибку
				if (lRecFromSection2 == null)
				{
					AddStdError(cSection2Caption, ErrorLevel.Warning, $"{lMessageTemplate}: Имеется в справках о доходах, но отсутствует в Разделе 2.");
				}
				else // иначе проверяем суммы
				{
					// Marks the user line as matched, so the final loop does not report it as
					// missing from the sheets.
					lRecFromSection2.Flag = true;

					// Each section-2 line is compared with its ideal counterpart through
					// CheckInt_NeedEqual or CheckMoney_NeedEqual. The user line's sheet index is
					// passed so each finding points at that sheet.
					CheckInt_NeedEqual(lRecFromSection2.PersonsCount, lItem.PersonsCount, ErrorLevel.Warning, "Не совпадает количество из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 110 Кол-во физлиц, получивших доход", "020001000003", lRecFromSection2.SheetIndex);
					CheckInt_NeedEqual(lRecFromSection2.PersonsSpecsCount, lItem.PersonsSpecsCount, ErrorLevel.Warning, "Не совпадает количество высококвалифицированных специалистов, получивших доход, из Р.2 и справок о доходах с указанием в поле \"Статус налогоплательщика\" кода \"3\" или \"7\".", cSection2Caption, lMessageTemplate, "стр. 111 Кол-во высококвалифицированных специалистов, получивших доход", "020002000003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.IncomeSum, lItem.IncomeSum, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 120 Общая сумма дохода", "020000500003", lRecFromSection2.SheetIndex);

					CheckMoney_Compare(lRecFromSection2.Income_Specs, lItem.Income_Specs, EnCompareCriteria.LessOrEqual, ErrorLevel.Warning, "Сумма дохода, начисленная высококвалифицированным сотрудникам, должна быть меньше или равна показателю \"Общая сумма дохода\" справок о доходах со статусом налогоплательщика \"3\" и \"7\".", cSection2Caption, lMessageTemplate, "стр. 121", "020002400003", lRecFromSection2.SheetIndex);

					CheckMoney_NeedEqual(lRecFromSection2.DeductSum, lItem.DeductSum, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах (сумма вычетов + станд., соц., имущ. вычеты).", cSection2Caption, lMessageTemplate, "стр. 130 Сумма вычетов", "020001100003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.TaxingIncome, lItem.TaxingIncome, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 131 Налоговая база", "020002800003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.CalculTax, lItem.CalculTax, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 140 Исчислено налога", "020001200003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.AdvancePayment, lItem.AdvancePayment, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 150 Сумма фиксированного авансового платежа", "020001400003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.ProfitTaxCredit, lItem.ProfitTaxCredit, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 155 Сумма налога на прибыль организаций, подлежащая зачету", "020002300003", lRecFromSection2.SheetIndex);

					CheckMoney_NeedEqual(lRecFromSection2.ForeignTax, lItem.ForeignTax, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 156 Налог, исч. и упл. в иностранном гос-ве", "020003700003", lRecFromSection2.SheetIndex);

					CheckMoney_NeedEqual(lRecFromSection2.TakenTax, lItem.TakenTax, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 160 Удержано налога", "020001500003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.NonTakenTax, lItem.NonTakenTax, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 170 Не удержано налога", "020001600003", lRecFromSection2.SheetIndex);
					CheckMoney_NeedEqual(lRecFromSection2.OvertakenTax, lItem.OvertakenTax, ErrorLevel.Warning, "Не совпадает сумма из Р.2 и справок о доходах.", cSection2Caption, lMessageTemplate, "стр. 180 Излишне удержано налога", "020001700003", lRecFromSection2.SheetIndex);
				}
			}

			// Выводим ошибки на ставки которые содержатся в Разделе 2, но отсутствуют в справках как все не проверенные распознаванием
			foreach(var lItem in fUserSection2.Values)
			{
				// Flag is still false only for user lines that no ideal line matched.
				if (!lItem.Flag)
					AddStdError(cSection2Caption, ErrorLevel.Warning, $"Ставка {lItem.Rate}% КБК '{lItem.Kbk}': такая комбинация ставки и КБК имеется в Разделе 2, но не найдена в справках о доходах.");
			}
		}

		#endregion

		# endregion Methods 

		#region Types 

		/// <summary>
		/// Per-rate entry for CheckAllSheets. It is a value type kept in a fixed array and changed
		/// in place through the array index, so changes to the entry stay in the array.
		/// </summary>
		struct TCrossCheck
		{
		# region Fields 

			/// <summary>
			/// Rate this entry groups; sheets are compared to it by exact decimal equality.
			/// </summary>
			public decimal Rate;
			/// <summary>
			/// Set once any sheet of the rate has non-withheld tax above zero.
			/// </summary>
			public bool IsNon;
			/// <summary>
			/// Set once any sheet of the rate has overwithheld tax above zero; together with IsNon
			/// it triggers the warning.
			/// </summary>
			public bool IsOver;

		# endregion Fields 
		}

		# endregion Types 
	}
}
