/*
 * Checks a personal income tax report document in the 2022 format and records warnings and
 * critical errors through the base class's AddError and AddStdError. DoChecking first fixes the
 * reporting period, then checks for duplicate or unlinked persons, then walks every person's data
 * subdocument. For each person it checks identity fields, sheet numbering, and each rate/KBK sheet
 * with its incomes, deductions, notices and totals. While it walks the records, it can also add
 * each sheet's figures into per rate/KBK totals. It does this only when the document is not a
 * correction, and at the end compares those totals with the user's Section 2 sheets. State for the
 * current record (fRec, fResidendStatus, fDismissDate) is set before the sheet checks read it. The
 * per-sheet sets are cleared at the start of each sheet's checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check {
	// НДФЛ, проверка формата 2022
	internal class Check_Ndfl_2022 : PfrCheckBase {
		public Check_Ndfl_2022() : base() { }

		#region Внутренние типы

		// Для подсчета итогов по справкам (для сравнения с Разделом 2)
		internal class S2CalcRec {
			/// <summary>
			/// Serves two sides of one comparison. S2Check_ProcessSubdoc builds instances from the
			/// income sheets, and CollectUserSection2 builds them from Section 2 cells.
			/// S2Check_Finish pairs the two by the same (Rate, Kbk) key.
			/// </summary>
			internal decimal Rate; // Ставка
			internal string Kbk; // КБК

			// Суммы по всем сотрудникам:
			internal decimal IncomeSum; // стр. 110 Общая сумма дохода
			/// <summary>
			/// On the generated side this collects per-income deductions, and YDeductSum collects
			/// year deductions. TotalDeductSum stays zero until
			/// SortAndProcessYDeductsOnCollectedRateKbkItems adds the two together.
			/// </summary>
			internal decimal MDeductSum; // Сумма вычетов по доходам
			internal decimal YDeductSum; // Сумма вычетов с вкладки "Вычеты"
			internal decimal TotalDeductSum; // стр. 130

			internal decimal Income_Dividents; // стр. 111 Сумма дохода, начисленная в виде дивидендов
			internal decimal Income_Work; // Сумма дохода, начисленная по трудовым договорам
			internal decimal Income_Civil; // Сумма дохода, начисленная по гражданско-правовым договорам

			internal decimal Income_Specialist; // стр. 115 Сумма дохода, начисленная высококвалифицированным специалистам
			internal decimal Income_Specialist_IgnoreIncomeCode;

			/// <summary>
			/// On the generated side this grows by one per sheet, so a person with two sheets under
			/// the same rate/KBK pair adds two.
			/// </summary>
			internal int PersonsCount; // стр. 120 количество физических лиц
			internal int SpecialistsCount; // Количество высококвалифицированных специалистов

			/// <summary>
			/// On the generated side the tax sums below are rounded to roubles each time a sheet is
			/// added, not once at the end.
			/// </summary>
			internal decimal CalculTax; // стр. 140
			internal decimal CalculTaxDividents; // Исчислено налога с дивидендов
			internal decimal CalculTaxSpecialists; // Исчислено налога с доходов высококвалифицированных специалистов
			internal decimal AdvancePayment; // стр. 150
			internal decimal ProfitTaxCredit; // стр. 155

			internal decimal TakenTax; // Удержано налога
			internal decimal NonTakenTax; // стр. 170 Не удержано налога
			internal decimal OvertakenTax; // Излишне удержано налога
			internal decimal TransferredTax; // Перечислено налога

			internal decimal NonTakenIncome;
			internal decimal CurIncome_Dividents;
			internal decimal CurCalculTax_Dividents;
			internal decimal SumRetAgent;

			// Для служебного использования
			internal bool Flag;
			internal int TableIndex;
		}

		/// <summary>
		/// Per-rate flags for CheckAllSheets. Because this is a struct held in an array,
		/// assignments like cRates[i].IsNon change the array element itself.
		/// </summary>
		private struct TCrossCheck {
			public decimal Rate;
			public bool IsNon; // Недоимка
			public bool IsOver; // Переплата
		}

		#endregion

		#region Константы

		/// <summary>
		/// Section captions passed to AddStdError to group document-level messages.
		/// </summary>
		private const string cSection2Caption = "Раздел 2";
		private const string cSectionSheetsCaption = "Справки о доходах";

		// Предельная сумма вычета с кодом 311
		private static readonly decimal cMaxDeductSum311 = 2000000.00M;

		// Предельная сумма дохода по ставке 13%
		private static readonly decimal cMaxIncomeSum13 = 5000000.00M;

		// Допуск ошибок округления при сравнении суммарных величин
		private static readonly decimal cMoneyTolerance = 0.014M;

		/// <summary>
		/// Lower bound for a notice's issue date in CheckSheet_Notifs; the upper bound is today's
		/// date.
		/// </summary>
		private static readonly DateTime cDate_2005_1_1 = new DateTime(2005, 1, 1);

		#endregion

		#region Служебные данные

		/// <summary>
		/// Entry point. The order matters: period state and numbering sets first, collisions next,
		/// then S2Check_Start before CheckPersonalRecords, which feeds the Section 2 totals record
		/// by record. S2Check_Finish runs only after every record has been added.
		/// </summary>
		protected override void DoChecking() {
			// The progress position goes from 0 to 0.1 here and in CheckPersonalRecords, and the
			// record loop fills 0.1 to 0.9.
			fProgressBlock.SetAppearance(true, 1, 0);
			fProgressBlock.StopEnabled = true;
			fProgressBlock.Position = 0;

			// The sheet-number sets gather numbers across all records of one run, so they must
			// start empty each time or numbers from a previous run would count as duplicates.
			fSourceSheetNums.Clear();
			fCorrSheetNums.Clear();
			fCancellingSheetNums.Clear();

			// Without a period start date the check cannot go on, so a critical error is thrown
			// instead of recorded.
			if (fDoc.Period.BeginDate.IsNullOrEmpty()) throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

			// The period start date is the reference date for the dictionary lookups of allowed
			// rates, income codes and deduction codes further down.
			fActualDate = fDoc.Period.BeginDate.Denull();
			fActualYear = fActualDate.Year;
			fActualMonth = fActualDate.Month;
			fActualBeg = fDoc.Period.BeginDate.Denull();
			fActualEnd = fDoc.Period.EndDate.Denull();

			// Correction documents skip the whole Section 2 comparison: no totals are built, and
			// S2Check_Finish is not called.
			fNeedS2Check = !fDoc.IsCorrection();
			fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2022, false) as Concrete.Ndfl.NdflOpt_2022.RootRec;

			LoadDismissInfo();

			// Called before anything reads Section 2; CollectUserSection2 later reads its cells
			// through fKpr.
			EnsureKprPartLoaded();
			CheckForCollisions();
			// Must come before CheckPersonalRecords, because S2Check_ProcessSubdoc adds into
			// fRateKbkItems, which is only created here.
			if (fNeedS2Check) S2Check_Start();

			CheckPersonalRecords();
			if (fNeedS2Check) S2Check_Finish();
		}

		/// <summary>
		/// All findings are warnings. For an original document (correction number 0) only the
		/// current document's duplicate and unlinked-person flags are reported. For a correction,
		/// the same flags for the documents it corrects are reported as well.
		/// </summary>
		private void CheckForCollisions() {
			// Итоги проверки дублей данных справок о доходах
			var res = WcfPfrFormQueries.Ndfl2022_CheckForSubdocsCollisions_Solo(fDoc.ID);

			if (fDoc.CorrectionNumber == 0) {
				if (res.HasDuplicatesInCurrent) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");
				if (res.HasNonLinkedInCurrent) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");
			}
			else {
				if (res.HasDuplicatesInCurrent) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");
				if (res.HasNonLinkedInCurrent) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");
				if (res.HasDuplicatesInPrevious) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "В уточняемых документах имеются справки с дублирующимися лицами. Корректный расчёт данного документа не гарантируется.");
				if (res.HasNonLinkedInPrevious) AddStdError(cSectionSheetsCaption, ErrorLevel.Warning, "В уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников. Корректный расчёт данного документа не гарантируется.");
			}
		}

		// Получение дат увольнения
		private void LoadDismissInfo() {
			WcfPfrDocQueries.GetPersonsDismissInfo_Solo(fMainDbName, fMainVolumeID);
		}

		#endregion

		#region Разбор данных

		/// <summary>
		/// Reads every Ndfl6Data2022 subdocument through a buffered reader and shows progress
		/// between 0.1 and 0.9. UserBreak() lets the user stop the loop. Each record becomes the
		/// current one before any of its checks run.
		/// </summary>
		private void CheckPersonalRecords() {
			PfrDocContext.QuerySubdocsCollection info = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>() { PfrSubDocType.Ndfl6Data2022 }, false);
			fProgressBlock.Position = 0.1;
			foreach (ISDRootRecord rec in ProgressManager.IterateWithProgressInRange(new SDBufferedReader(fDocContext, info, false), fProgressBlock, UserBreak(), 0.1, 0.9)) {
				RootRec recData = rec as RootRec;
				// fRec must be set before the sheet checks, because CheckSheet's duplicate scan
				// and ReindexSheetsForErrorsLocation read the sheets through it.
				fRec = recData;
				SetCurentSubDoc(rec.SubDocID, rec.PfrPersonID, recData);

				fDismissDate = GetPersonDismissDate(fCurrPersonID);
				// A missing status becomes None. CheckPersonalInfo then reports it, and
				// CheckSheet_Incomes skips the income-code dictionary check.
				fResidendStatus = recData.ResidentStatus.Denull(PfrResidentStatus.None);

				CheckPersonalInfo(recData);
				CheckSheetNumber(recData);

				// Для аннулирующих справок рабочие данные не проверяем.
				if (recData.CorrType != PfrCorrType.Cancelling) {
					// An empty sheet list is reported, but the calls below still run; with no
					// sheets they do nothing.
					if (recData.Sheets.Count == 0) AddError(ErrorLevel.Critical, "Нет ни одной справки о доходах.");
					// Must come before CheckSheet, because every Place label reads the Index
					// values set here.
					ReindexSheetsForErrorsLocation();
					int sheetsOrder = 0;
					foreach (var sheet in recData.Sheets) {
						sheetsOrder++;
						CheckSheet(sheet, sheetsOrder);
					}
					// Runs after each sheet has been checked on its own, to compare sheets of the
					// same rate.
					CheckAllSheets(recData.Sheets);
				}

				// Подсчет итогов для Раздела 2
				if (fNeedS2Check) S2Check_ProcessSubdoc(recData);
			}
			// Clears the current record so nothing after the loop reports against the last person.
			fRec = null;
			UnsetCurrentSubDoc();
		}

		// Проверка константных данных
		private void CheckPersonalInfo(RootRec aRec) {
			// Only missing values are reported here. Any status listed in the switch passes, and a
			// value outside the listed statuses gets its own critical error.
			CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
			CheckInn(aRec.Inn, EnInnCheck.None);

			switch (fResidendStatus) {
				case PfrResidentStatus.None: AddError(ErrorLevel.Critical, "Не указан статус сотрудника."); break;
				case PfrResidentStatus.Resident: break;
				case PfrResidentStatus.NonResident: break;
				case PfrResidentStatus.NRSpecialist: break;
				case PfrResidentStatus.NRAssistant: break;
				case PfrResidentStatus.NRRefugee: break;
				case PfrResidentStatus.Patent: break;
				case PfrResidentStatus.ResSpecialist: break;
				default: AddError(ErrorLevel.Critical, "Не указан или указан неверно статус сотрудника."); break;
			}
			if (aRec.BirthDate == null) AddError(ErrorLevel.Critical, "Не указана дата рождения сотрудника.");
			if (aRec.CitizenshipID.Denull() == 0) AddError(ErrorLevel.Critical, "Не указано гражданство сотрудника. При отсутствии у налогоплательщика гражданства указывается код страны, выдавшей документ, удостоверяющий его личность.");
			// The else-if chain gives at most one identity-document message. All three fields
			// empty gives the "not filled" error. A missing type alone gives the type error. A
			// type with neither series nor number gives the series/number error.
			if (aRec.PassportCertType.Denull() == 0 && aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace()) AddError(ErrorLevel.Critical, "Не заполнены сведения об удостоверении личности сотрудника.");
			else if (aRec.PassportCertType.Denull() == 0) AddError(ErrorLevel.Critical, "Не указан тип удостоверения личности сотрудника.");
			else if (aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace()) AddError(ErrorLevel.Critical, "Не указаны ни серия, ни номер удостоверения личности сотрудника.");

			CheckPfrDict_Fio(aRec.Surname, aRec.Name, aRec.Patronymic);
			CheckPfrDict_Inn(aRec.Inn);
			CheckPfrDict_BirthDate(aRec.BirthDate);
			CheckPfrDict_CitizenshipID(aRec.CitizenshipID);
			CheckPfrDict_ResidentStatus(aRec.ResidentStatus);
			CheckPfrDict_Passport(aRec.PassportCertType, aRec.PassportSeries, aRec.PassportNumber);
		}

		/// <summary>
		/// Проверка корректировок и нового/замены для справки
		/// </summary>
		private void CheckSheetNumber(RootRec aRec) {
			// A negative number stops the check at once. Each correction type keeps its own set,
			// so one number may appear once as source and once as cancelling without an error.
			if (aRec.SheetNum.Denull() < 0) {
				AddError(ErrorLevel.Critical, "Номер справки должен быть положительным.");
				return;
			}

			switch (aRec.CorrType) {
				case PfrCorrType.Source:
					// HashSet.Add returns false for a repeat. For example, two source records both
					// numbered 5 give a critical error on the second one met.
					if (aRec.SheetNum.Denull() == 0) AddError(ErrorLevel.Critical, "Отсутствует номер справки. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
					else if (!fSourceSheetNums.Add(aRec.SheetNum.Value)) AddError(ErrorLevel.Critical, "Указанный номер справки уже имеется среди исходных сведений. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
					break;

				case PfrCorrType.Correcting:
					// CorrNum 0 means missing, and any other value outside 1–98 is out of range.
					// The sheet number is checked independently, and the (CorrNum, SheetNum) pair
					// must be unique among correcting records; a repeat is only a warning.
					if (aRec.CorrNum == 0) AddError(ErrorLevel.Critical, "Отсутствует номер корректировки.");
					else if (aRec.CorrNum < 1 || aRec.CorrNum > 98) AddError(ErrorLevel.Critical, "Номер корректировки должен быть в интервале от 1 до 98.");
					if (aRec.SheetNum.Denull() <= 0) AddError(ErrorLevel.Critical, "Отсутствует или указан неверно номер корректируемой справки.");
					else if (!fCorrSheetNums.Add(new Tuple<int, int>(aRec.CorrNum, aRec.SheetNum.Denull()))) AddError(ErrorLevel.Warning, "Указанный номер корректировки и справки уже имеется среди корректирующих сведений.");
					break;

				case PfrCorrType.Cancelling:
					// A cancelling record needs a positive sheet number that is unique among
					// cancelling records; a repeat is only a warning.
					if (aRec.SheetNum.Denull() <= 0) AddError(ErrorLevel.Critical, "Отсутствует или указан неверно номер аннулируемой справки.");
					else if (!fCancellingSheetNums.Add(aRec.SheetNum.Denull())) AddError(ErrorLevel.Warning, "Указанный номер справки уже имеется среди аннулирующих сведений.");
					break;
			}
		}

		/// <summary>
		/// Checks one rate/KBK sheet. dOrderNum is the sheet's position, starting at 1. A zero rate
		/// or a rate outside 0–100 returns early and skips all later checks for this sheet.
		/// </summary>
		private void CheckSheet(SheetRec aSheet, int dOrderNum) {
			decimal rate = aSheet.Rate;
			string kbk = aSheet.Kbk;

			// This message is placed by the sheet's position rather than by Place, so sheets with
			// a zero rate are told apart by their order.
			if (rate == 0) { AddError(ErrorLevel.Critical, "Не указана ставка налогообложения.", "Запись о ставке № " + dOrderNum); return; }
			if (rate < 0 || rate >= 100) { AddError(ErrorLevel.Critical, "Указано неверное значение ставки налогообложения (" + rate + ").", Place(aSheet)); return; }
			// The dictionary check runs only when the year is above 1900.
			if (fActualYear > 1900 && !NdflDicts.IsRateAllowed(rate, fResidendStatus, fActualYear, true)) AddError(ErrorLevel.Warning, "Указанная ставка не является допустимой для данного статуса и отчетного года.", Place(aSheet));

			if (kbk.IsNullOrEmpty()) AddError(ErrorLevel.Critical, "Не указан КБК.", Place(aSheet));
			else if (!kbk.IsDigitalString() || kbk.Length != 20) AddError(ErrorLevel.Critical, "Ошибочный формат КБК (" + kbk + ", ожидается 20 цифр).", Place(aSheet));

			if (kbk.NotNullOrEmpty()) {
				// Проверим на "повторы"
				foreach (var otherSheet in fRec.Sheets) {
					// The scan stops when it reaches this sheet itself, so only the later of two
					// matching sheets is warned. ReferenceEquals is used because another sheet may
					// hold equal values. For sheets A(13, K), B(15, K), C(13, K), only C is
					// warned, when its scan meets A.
					if (ReferenceEquals(otherSheet, aSheet)) break;
					if (rate == otherSheet.Rate && kbk == otherSheet.Kbk) {
						AddError(ErrorLevel.Warning, "В сведениях по данному сотруднику уже имеется строка с указанной ставкой (" + rate + "%) и КБК (" + kbk + "). Заполнение второй строки с одинаковой ставкой/КБК допустимо для дивидендов.", Place(aSheet));
						break; // Одного "повтора" достаточно!
					}
				}
			}

			SheetRec.TIdealTaxes ideal;
			// Computes the ideal totals before the sheet's totals are read below. The ideal values
			// are compared in CheckSheet_TotalSums when AutoCalcTax is off.
			aSheet.RecalcAutoCalcAndGetIdealValues(out ideal);

			CheckSheet_Incomes(aSheet);

			// Year deductions are checked only for rates that NdflDicts allows them for.
			if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate)) CheckSheet_YDeducts(aSheet);

			decimal cIncomes = aSheet.TotalIncomesSum;
			decimal cDeductsSum = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
			// For example, incomes of 100000 with 3000 of month deductions and 100000 of year
			// deductions give 103000, which is above 100000 and raises the warning.
			if (cIncomes < cDeductsSum) AddError(ErrorLevel.Warning, "Общая сумма вычетов (с вкладок \"Доходы\" и \"Вычеты\", " + Stuff.FineMoneyString(cDeductsSum) + ") превышает общую сумму доходов (" + Stuff.FineMoneyString(cIncomes) + ").", Place(aSheet));

			CheckSheet_Notifs(aSheet);
			CheckSheet_TotalSums(aSheet, ref ideal);
		}

		/// <summary>
		/// Walks every income of the sheet, checks codes and sums, and adds up the capped deduction
		/// codes for the whole sheet. The per-sheet sets are cleared here, at the start of each
		/// sheet's checks.
		/// </summary>
		private void CheckSheet_Incomes(SheetRec aSheet) {
			StructuredIncomes strInc = aSheet.StructuredIncomes;
			// A month of 0 means no dismissal date is known and turns off the month check below.
			int dismissMonth = fDismissDate.HasValue ? fDismissDate.Value.Month : 0;
			// Makes sure the after-dismissal warning appears at most once per sheet.
			bool dismissMonth_WasWarned = false;
			fCheckSheet_Incomes.Clear();
			fCheckSheet_Deducts.Clear();
			fCheckSheet_DisallowedIncomes.Clear();
			fCheckSheet_DisallowedMDeducts.Clear();

			// На январь 2013 вычеты не превышают...
			decimal monthDeductSum501 = 0.0M;
			decimal monthDeductSum502 = 0.0M;
			decimal monthDeductSum503 = 0.0M;
			decimal monthDeductSum504 = 0.0M;
			decimal monthDeductSum505 = 0.0M;
			decimal monthDeductSum506 = 0.0M;
			// На январь 2015 вычеты не превышают...
			decimal monthDeductSum507 = 0.0M;

			if (strInc.AllIncomesCount() == 0) AddError(ErrorLevel.Critical, "Отсутствуют сведения о доходах. Согласно действующему формату, список доходов должен быть непустым для каждой указанной ставки.", Place(aSheet));

			foreach (var inc in strInc.AllIncomes()) {
				// The else-if chain reports one problem per income: a missing code first, then a
				// zero sum, then a negative sum.
				if (inc.ID == 0) {
					AddError(ErrorLevel.Critical, "Отсутствует код дохода.", Place(aSheet, inc));
				}
				else if (inc.Sum == 0.0M) {
					AddError(ErrorLevel.Critical, "Отсутствует сумма дохода.", Place(aSheet, inc));
				}
				else if (inc.Sum < 0) {
					AddError(ErrorLevel.Critical, "Сумма дохода должна быть положительной.", Place(aSheet, inc));
				}

				if (inc.ID != 0) {
					// Only month numbers are compared, not years. For example, a dismissal in
					// March (3) makes a May income (5) raise the warning.
					if (dismissMonth != 0 && !dismissMonth_WasWarned && inc.Parent.MonthNum > dismissMonth) {
						AddError(ErrorLevel.Warning, "Дата увольнения сотрудника - " + Stable.StableToString(fDismissDate) + ". Имеются сведения о доходах, чей месяц выходит за этот предел.", Place(aSheet, inc));
						dismissMonth_WasWarned = true;
					}

					// Уникальность кода дохода в месяце проверяем только для этих статусов
					if (fResidendStatus == PfrResidentStatus.Resident || fResidendStatus == PfrResidentStatus.ResSpecialist) {
						// The key is (month, income code). A second income with the same code in
						// the same month warns for residents and resident specialists only.
						if (!fCheckSheet_Incomes.Add(new Tuple<int, int>(inc.Parent.MonthNum, inc.ID))) AddError(ErrorLevel.Warning, "В данном месяце у сотрудника-резидента уже имеется запись о доходе с указанным кодом.", Place(aSheet, inc));
					}
					// Если статус неизвестен или неверный (все это было отсеяно ранее), значит, проверить коды доходов невозможно.
					if (fResidendStatus != PfrResidentStatus.None && !NdflDicts.IsIncomeAllowed(inc.ID, fResidendStatus, aSheet.Rate, fActualDate, true)) {
						// The set makes each disallowed income code warn once per sheet, however
						// many months use it.
						if (fCheckSheet_DisallowedIncomes.Add(inc.ID)) AddError(ErrorLevel.Warning, "Указанный код дохода не является допустимым для данного статуса, ставки и отчетного года.", Place(aSheet, inc));
					}
				}

				foreach (var curDeduct in inc.Deducts) {
					if (curDeduct.ID == 0) {
						AddError(ErrorLevel.Critical, "Отсутствует код вычета.", Place(aSheet, curDeduct));
					}
					else if (curDeduct.Sum == 0.0M) {
						AddError(ErrorLevel.Critical, "Отсутствует сумма вычета.", Place(aSheet, curDeduct));
					}
					else if (curDeduct.Sum < 0) {
						AddError(ErrorLevel.Critical, "Сумма вычета должна быть положительной.", Place(aSheet, curDeduct));
					}

					// Runs only when both codes are known, since the dictionary lookup needs the
					// pair. Each disallowed (income, deduction) pair warns once per sheet.
					if (curDeduct.ID != 0 && inc.ID != 0) {
						if (!NdflDicts.IsMonthDeductAllowed(inc.ID, curDeduct.ID, fActualDate, true)) {
							if (fCheckSheet_DisallowedMDeducts.Add(new Tuple<int, int>(inc.ID, curDeduct.ID))) {
								AddError(ErrorLevel.Warning, "Указанный код вычета не является допустимым для данного кода дохода и отчетного года.", Place(aSheet, curDeduct));
							}
						}

						// Only codes 501–507 are added up, for the caps tested below: 4000 for
						// 501–506 and 10000 for 507.
						switch (curDeduct.ID) {
							case 501: monthDeductSum501 += curDeduct.Sum; break;
							case 502: monthDeductSum502 += curDeduct.Sum; break;
							case 503: monthDeductSum503 += curDeduct.Sum; break;
							case 504: monthDeductSum504 += curDeduct.Sum; break;
							case 505: monthDeductSum505 += curDeduct.Sum; break;
							case 506: monthDeductSum506 += curDeduct.Sum; break;
							case 507: monthDeductSum507 += curDeduct.Sum; break;
						}
					}
				}

				// One deduction and several deductions are checked the same way: the deductions
				// together must not be more than the income. For example, an income of 10000 with
				// deductions of 6000 and 5000 gives 11000 and a critical error.
				switch (inc.Deducts.Count) {
					case 0: break;
					case 1: if (inc.Sum < inc.Deducts[0].Sum) AddError(ErrorLevel.Critical, "Сумма вычета (" + Stuff.FineMoneyString(inc.Deducts[0].Sum) + ") превышает сумму дохода (" + Stuff.FineMoneyString(inc.Sum) + ").", Place(aSheet, inc)); break;
					default:
						decimal deductsSum = inc.Deducts.Sum(x => x.Sum);
						if (inc.Sum < deductsSum) AddError(ErrorLevel.Critical, "Сумма всех вычетов по данному доходу в данном месяце (" + Stuff.FineMoneyString(deductsSum) + ") превышает сумму дохода (" + Stuff.FineMoneyString(inc.Sum) + ").", Place(aSheet, inc));
						break;
				}

				if (monthDeductSum501 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "501", 4000.0M, monthDeductSum501);
				if (monthDeductSum502 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "502", 4000.0M, monthDeductSum502);
				if (monthDeductSum503 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "503", 4000.0M, monthDeductSum503);
				if (monthDeductSum504 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "504", 4000.0M, monthDeductSum504);
				if (monthDeductSum505 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "505", 4000.0M, monthDeductSum505);
				if (monthDeductSum506 > 4000.0M) AddMonthDeductOverflowError(aSheet, inc, "506", 4000.0M, monthDeductSum506);
				if (monthDeductSum507 > 10000.0M) AddMonthDeductOverflowError(aSheet, inc, "507", 10000.0M, monthDeductSum507);
			}
		}

		/// <summary>
		/// Records a critical error at the current income, naming the code, its limit and the sum
		/// reached so far.
		/// </summary>
		private void AddMonthDeductOverflowError(SheetRec aSheet, StructuredIncomes.TIncome aIncome, string aDeductCode, decimal aLimit, decimal aRealSum) {
			AddError(ErrorLevel.Critical, "Сумма всех вычетов по коду " + aDeductCode + " не должна превышать " + Stuff.FineMoneyString(aLimit) + ". Реальная сумма вычетов составляет " + Stuff.FineMoneyString(aRealSum) + ".", Place(aSheet, aIncome));
		}

		/// <summary>
		/// Taxable income is worked out income by income: the income minus its own deductions, and
		/// an income whose deductions exceed it adds 0. Year deductions are then taken off if the
		/// rate allows them, with 0 as the floor. For example, 50000 with 1000 deducted plus 2000
		/// with 3000 deducted gives 49000, and year deductions of 1400 leave 47600.
		/// </summary>
		private decimal GetTaxingIncome(SheetRec aSheet) {
			decimal res = 0;
			StructuredIncomes strInc = aSheet.StructuredIncomes;
			decimal deductsSum;
			foreach (var inc in strInc.AllIncomes()) {
				deductsSum = inc.DeductsSum();
				if (deductsSum <= inc.Sum) res += inc.Sum - deductsSum;
			}
			if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate)) {
				decimal yDeduct = aSheet.TotalYDeduct_All;
				if (yDeduct <= res) res -= yDeduct;
				else res = 0;
			}
			return RoundToCents(res);
		}

		/// <summary>
		/// The else-if chain reports the first failing condition for each record. A code is added
		/// to the duplicate set only after it passes the code and sum checks, so a later record
		/// with the same code is reported as a duplicate.
		/// </summary>
		private void CheckSheet_YDeducts(SheetRec aSheet) {
			fCheckSheet_YDeducts.Clear();

			foreach (YDeductRec curDeduct in aSheet.YDeducts) {
				if (curDeduct.DeductID == 0) {
					AddError(ErrorLevel.Critical, "Имеется запись, в которой не указан код вычета.", Place(aSheet, curDeduct));
				}
				else if (!NdflDicts.IsYearDeductAllowed(curDeduct.DeductID, fActualDate, true)) {
					AddError(ErrorLevel.Critical, "Неверный код вычета, либо указанный вычет не действует в данном отчетном периоде.", Place(aSheet, curDeduct));
				}
				else if (curDeduct.Sum == 0.0M) {
					AddError(ErrorLevel.Critical, "Отсутствует сумма вычета.", Place(aSheet, curDeduct));
				}
				else if (curDeduct.Sum < 0) {
					AddError(ErrorLevel.Critical, "Сумма вычета должна быть положительной.", Place(aSheet, curDeduct));
				}
				else if (!fCheckSheet_Deducts.Add(curDeduct.DeductID)) {
					AddError(ErrorLevel.Critical, "Запись с указанным кодом вычета уже имеется в списке вычетов.", Place(aSheet, curDeduct));
				}
				else {
					// Проверка суммы - д.б. кратна месячному размеру вычета и д.б. не больше, чем в годовом размере вычета
					decimal monthlyDeductSum = NdflDicts.GetYearDeductSum(curDeduct.DeductID, fActualDate, true);
					if (monthlyDeductSum > 0.0M) {
						if (Stuff.FPModulus(curDeduct.Sum, monthlyDeductSum) >= 0.005M) AddError(ErrorLevel.Warning, "Исходя из смысла данного вычета, сумма вычета (" + Stuff.FineMoneyString(curDeduct.Sum) + ") должна быть равной или кратной ежемесячной сумме этого вычета (" + Stuff.FineMoneyString(monthlyDeductSum) + ").", Place(aSheet, curDeduct));
						if (curDeduct.Sum > monthlyDeductSum * 12) AddError(ErrorLevel.Warning, "Исходя из смысла данного вычета, сумма вычета (" + Stuff.FineMoneyString(curDeduct.Sum) + ") не должна превышать 12-кратной ежемесячной суммы этого вычета (" + Stuff.FineMoneyString(monthlyDeductSum * 12) + ").", Place(aSheet, curDeduct));
					}

					// Code 311 has a fixed cap of 2000000, checked apart from the monthly rule.
					if (curDeduct.DeductID == 311 && curDeduct.Sum > cMaxDeductSum311) AddError(ErrorLevel.Critical, "Сумма данного вычета не должна превышать " + Stuff.FineMoneyString(cMaxDeductSum311) + " руб.", Place(aSheet, curDeduct));
				}
			}
		}

		/// <summary>
		/// First checks each notice's own fields. It then checks that notices match the deductions
		/// in both directions, and that advance-payment notices match the patent status.
		/// </summary>
		private void CheckSheet_Notifs(SheetRec aSheet) {
			foreach (NotifRec curNotif in aSheet.Notifs) {
				if (curNotif.DocType == 0) {
					AddError(ErrorLevel.Critical, "Не указан тип уведомления.", Place(aSheet, curNotif));
				}
				if (curNotif.Number.IsNullOrWhiteSpace()) AddError(ErrorLevel.Warning, "Не указан номер уведомления.", Place(aSheet, curNotif));
				if (curNotif.IssueDate.IsNullOrEmpty()) AddError(ErrorLevel.Warning, "Не указана дата уведомления.", Place(aSheet, curNotif));
				else if (!curNotif.IssueDate.Value.BetweenDates(cDate_2005_1_1, DateTime.Today)) AddError(ErrorLevel.Warning, "Дата выдачи уведомления (" + Stable.StableToString(curNotif.IssueDate) + ") должна находиться в пределах от 01.01.2005 до текущей даты (" + Stable.StableToString(DateTime.Today) + ").", Place(aSheet, curNotif));
				if (curNotif.ImnsNum.IsNullOrWhiteSpace()) AddError(ErrorLevel.Warning, "Не указан номер ИФНС в реквизитах уведомления.", Place(aSheet, curNotif));
				else { string message; if (!B2Validators.ValidateImnsCode(curNotif.ImnsNum, out message, "Номер ИФНС, выдавшей уведомление,", false, true)) AddError(ErrorLevel.Warning, message, Place(aSheet, curNotif)); }
			}
			if (aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Property)) {
				if (!aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif)) AddError(ErrorLevel.Warning, "При наличии имущественных вычетов необходимо указать сведения об уведомлении, подтверждающем право на имущественный вычет.", Place(aSheet));
			}
			else if (aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif)) AddError(ErrorLevel.Warning, "Имущественные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на имущественный вычет.", Place(aSheet));

			// Only social deductions that need a notice require one. The reverse warning comes
			// only when the sheet has no social deductions at all, so a social notice alongside
			// social deductions that need none is accepted.
			if (aSheet.HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory.Social)) {
				if (!aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif)) AddError(ErrorLevel.Warning, "При наличии социальных вычетов (за исключением 326, 327) необходимо указать сведения об уведомлении, подтверждающем право на социальный вычет.", Place(aSheet));
			}
			else if (!aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Social) && aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif)) AddError(ErrorLevel.Warning, "Социальные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на социальный вычет.", Place(aSheet));

			// Проверка уведомлений о фиксированных авансовых платежах
			if (fResidendStatus == PfrResidentStatus.Patent) {
				// For patent workers a non-zero advance payment needs an advances notice, and more
				// than one such notice warns.
				if (aSheet.AdvancePayment != 0) {
					if (!aSheet.HasNotifWithType(EnNdflNotifType.AdvancesNotif)) AddError(ErrorLevel.Warning, "При наличии фиксированных авансовых платежей необходимо указать сведения об уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи (см. вкладку \"Уведомления\").", Place(aSheet));
					// Если сведения указаны, значит, проверяем на ровно одно уведомление
					else if (aSheet.Notifs.Count(x => x.DocType == EnNdflNotifType.AdvancesNotif) > 1) AddError(ErrorLevel.Warning, "Допускается указание сведений лишь об одном уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи.", Place(aSheet));
				}
			}
			else {
				if (aSheet.Notifs.Count(x => x.DocType == EnNdflNotifType.AdvancesNotif) > 1) AddError(ErrorLevel.Warning, "Указаны реквизиты уведомления, подтверждающего право на уменьшение налога на фиксированные авансовые платежи, для лица, не являющегося иностранным гражданином, работающим по патенту.", Place(aSheet));
			}
		}

		/// <summary>
		/// Checks the sheet's totals against each other. When AutoCalcTax is off it also compares
		/// them with the ideal values from RecalcAutoCalcAndGetIdealValues, then checks that tax
		/// sums are whole roubles.
		/// </summary>
		private void CheckSheet_TotalSums(SheetRec aSheet, ref SheetRec.TIdealTaxes aIdeal) {
			// A zero sheet is reported only when it has incomes; a sheet without incomes has
			// already been reported in CheckSheet_Incomes.
			if (aSheet.StructuredIncomes.AllIncomesCount() > 0 && aSheet.IsZeroSheet()) AddError(ErrorLevel.Warning, "Справка является \"нулевой\" (все суммы в закладке \"Общие суммы\" равны нулю).", Place(aSheet));

			decimal totalIncomes = aSheet.TotalIncomesSum;
			if (totalIncomes < 0.0M) AddError(ErrorLevel.Critical, "Общая сумма дохода (" + Stuff.FineMoneyString(totalIncomes) + ") не может быть отрицательной.", Place(aSheet));

			decimal taxingIncome = aSheet.TaxingIncome;
			if (taxingIncome < 0.0M) AddError(ErrorLevel.Critical, "Облагаемая сумма дохода (" + Stuff.FineMoneyString(taxingIncome) + ") не может быть отрицательной.", Place(aSheet));

			if (taxingIncome > totalIncomes) AddError(ErrorLevel.Critical, "Облагаемая сумма дохода (" + Stuff.FineMoneyString(taxingIncome) + ") превышает общую сумму дохода (" + Stuff.FineMoneyString(totalIncomes) + ").", Place(aSheet));
			if (totalIncomes < aSheet.NonTakenIncome) AddError(ErrorLevel.Warning, "Сумма дохода, с которой не удержан налог (" + Stuff.FineMoneyString(aSheet.NonTakenIncome) + "), должна быть меньше или равна общей сумме дохода (" + Stuff.FineMoneyString(totalIncomes) + ").", Place(aSheet));

			if (fResidendStatus == PfrResidentStatus.Patent) {
				if (aSheet.AdvancePayment > aSheet.CalculTax) AddError(ErrorLevel.Warning, "Сумма фиксированных авансовых платежей (" + Stuff.FineMoneyString(aSheet.AdvancePayment) + ") превышает сумму исчисленного налога (" + Stuff.FineMoneyString(aSheet.CalculTax) + ").", Place(aSheet));
			}
			else {
				if (aSheet.AdvancePayment != 0.0M) AddError(ErrorLevel.Warning, "Указана сумма фиксированного авансового платежа (" + Stuff.FineMoneyString(aSheet.AdvancePayment) + ") для лица, не являющегося иностранным гражданином, работающим по патенту.", Place(aSheet));
			}

			if (!aSheet.AutoCalcTax) {
				CheckTotalSum(aSheet, aSheet.TaxingIncome, aIdeal.TaxingIncome, "облагаемая сумма дохода");
				CheckTotalSum(aSheet, aSheet.CalculTax, aIdeal.CalculTax, "сумма исчисленного налога");
				CheckTotalSum(aSheet, aSheet.OvertakenTax, aIdeal.OvertakenTax, "сумма излишне удержанного налога");
				CheckTotalSum(aSheet, aSheet.NonTakenTax, aIdeal.NonTakenTax, "не удержанная сумма налога");
			}

			// Суммы налога должны быть указаны в целых рублях.
			CheckTaxSumForZeroCents(aSheet, aSheet.CalculTax, "Сумма исчисленного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.TakenTax, "Сумма удержанного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.OvertakenTax, "Сумма излишне удержанного налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.NonTakenTax, "Не удержанная сумма налога");
			CheckTaxSumForZeroCents(aSheet, aSheet.TransferredTax, "Сумма перечисленного налога");

			if (aSheet.NonTakenIncome != 0.0M || aSheet.NonTakenTax != 0.0M) {
				// Expected tax not withheld equals the income with no tax withheld times the rate,
				// rounded to roubles. For example, 10000 at 13% gives 1300, so a stored 1250
				// warns.
				decimal shouldNotTaken = RoundToRoubles(aSheet.NonTakenIncome * aSheet.Rate / 100);
				if (shouldNotTaken != RoundToRoubles(aSheet.NonTakenTax)) AddError(ErrorLevel.Warning, "\"Не удержано налога\" должно быть равно \"Сумме дохода, с которой не удержан налог\" * ставку. Ожидаемая сумма \"Не удержано налога\": " + shouldNotTaken.FineMoneyString() + ", сумма в документе: " + aSheet.NonTakenTax.FineMoneyString() + ".", Place(aSheet));
			}
			// "Сумма не удержанного налога" не превышает "Сумму дохода, с которой не удержан налог".
			if (aSheet.NonTakenIncome < aSheet.NonTakenTax) AddError(ErrorLevel.Warning, "Сумма не удержанного налога (" + Stuff.FineMoneyString(aSheet.NonTakenTax) + ") превышает Сумму дохода, с которой не удержан налог (" + Stuff.FineMoneyString(aSheet.NonTakenIncome) + ").", Place(aSheet));
		}

		/// <summary>
		/// The tolerance of 0.003 is below one kopeck, so any difference of a kopeck or more warns.
		/// </summary>
		private void CheckTotalSum(SheetRec aSheet, decimal aRealValue, decimal aIdealValue, string aName) {
			if (Math.Abs(aRealValue - aIdealValue) > 0.003M) AddError(ErrorLevel.Warning, "Указанная " + aName + " (" + Stuff.FineMoneyString(aRealValue) + ") не совпадает с расчетной (" + Stuff.FineMoneyString(aIdealValue) + ").", Place(aSheet));
		}

		private void CheckTaxSumForZeroCents(SheetRec aSheet, decimal aValue, string aName) {
			// For example, 1300.40 is 0.40 from a whole rouble and warns, while 1300.004 does not.
			if (aValue.DistanceToRounded() >= 0.005M) AddError(ErrorLevel.Warning, aName + " (" + Stuff.FineMoneyString(aValue) + ") должна быть указана в рублях (без копеек). Выгружаемая сумма будет округлена.", Place(aSheet));
		}

		// По каждой ставке справки не должны одновременно содержать и недоимку, и переплату.
		private void CheckAllSheets(IReadOnlyCollection<SheetRec> aSheets) {
			// A fixed array with a linear search. Sheets with a 21st or later distinct rate are
			// skipped by the continue below.
			TCrossCheck[] cRates = new TCrossCheck[20]; // Max 20 ставок!
			int cRatesCount = 0;

			foreach (var sheet in aSheets) {
				int cIndex = -1;
				for (int i = 0; i < cRatesCount; i++) {
					if (sheet.Rate == cRates[i].Rate) { cIndex = i; break; }
				}
				if (cIndex < 0) {
					if (cRatesCount >= 20) continue; // Слишком много ставок - просто пропустим оные

					cRatesCount++;
					cIndex = cRatesCount - 1;
					cRates[cIndex].Rate = sheet.Rate;
					cRates[cIndex].IsNon = false;
					cRates[cIndex].IsOver = false;
				}

				if (sheet.NonTakenTax > 0) cRates[cIndex].IsNon = true;
				if (sheet.OvertakenTax > 0) cRates[cIndex].IsOver = true;
			}

			for (int i = 0; i < cRatesCount; i++) {
				if (cRates[i].IsNon && cRates[i].IsOver) AddError(ErrorLevel.Warning, "По ставке " + cRates[i].Rate + "% имеются справки, содержащие одновременно переплату (излишне удержано налога) и недоимку (не удержано налога).", "Ставка " + cRates[i].Rate + "%");
			}
		}

		// Для облегчения показа ошибок присваиваем всем справкам одинаковой ставки/КБК различные индексы 1, 2 и т.д. в том порядке, в котором данные справки получены.
		// Справки без дубликатов ставки/КБК получают 0 в своем Index.
		private void ReindexSheetsForErrorsLocation() {
			// Every Index is reset first so numbers from an earlier record do not remain. For
			// sheets A(13, K1), B(15, K1), C(13, K1), D(13, K1), the result is A=1, C=2, D=3 and
			// B=0.
			foreach (var sheet in fRec.Sheets) sheet.Index = 0;

			int sheetsCount = fRec.Sheets.Count;
			// The outer loop stops before the last sheet, which has no later sheets to match.
			// Sheets already numbered are skipped, so each group is numbered only from its first
			// member.
			for (int i = 0; i < sheetsCount - 1; i++) {
				var curSheet = fRec.Sheets[i];
				if (curSheet.Index == 0) {
					var curRate = curSheet.Rate;
					var curKbk = curSheet.Kbk;
					int curSheetDoubleCount = 1;
					for (int j = i + 1; j < sheetsCount; j++) {
						var otherSheet = fRec.Sheets[j];
						if (otherSheet.Rate == curRate && otherSheet.Kbk == curKbk) {
							curSheet.Index = 1;
							curSheetDoubleCount++;
							otherSheet.Index = curSheetDoubleCount;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the location label used with sheet errors. The bracketed index appears only when
		/// several sheets share the rate and KBK.
		/// </summary>
		private string Place(SheetRec aSheet) { return "Ставка " + aSheet.Rate + "%, КБК " + aSheet.Kbk + (aSheet.Index > 0 ? " [" + aSheet.Index + "]" : ""); }
		private string Place(SheetRec aSheet, StructuredIncomes.TIncome aIncome) { return Place(aSheet) + ", месяц " + aIncome.Parent.MonthNum + (aIncome.ID != 0 ? ", код дохода " + NdflDicts.IncomeIDToCode(aIncome.ID) : ""); }
		private string Place(SheetRec aSheet, StructuredIncomes.TDeduct aDeduct) { return Place(aSheet, aDeduct.Parent) + (aDeduct.ID != 0 ? ", код вычета " + NdflDicts.DeductIDToCode(aDeduct.ID) : ""); }
		private string Place(SheetRec aSheet, YDeductRec aYDeduct) { return Place(aSheet) + ", вкладка \"Вычеты\"" + (aYDeduct.DeductID != 0 ? ", код вычета " + NdflDicts.DeductIDToCode(aYDeduct.DeductID) : ""); }
		/// <summary>
		/// A notice with no number, date or tax office code is placed by its tab; otherwise the
		/// label lists whichever of these fields are present.
		/// </summary>
		private string Place(SheetRec aSheet, NotifRec aNotif) { return Place(aSheet) + (aNotif.Number.IsNullOrWhiteSpace() && !aNotif.IssueDate.HasValue && aNotif.ImnsNum.IsNullOrWhiteSpace() ? ", вкладка \"Уведомления\"" : ", уведомление" + (aNotif.Number.NotNullOrEmpty() ? " номер " + aNotif.Number : "") + (aNotif.IssueDate.HasValue ? " от " + Stable.StableToString(aNotif.IssueDate) : "") + (aNotif.ImnsNum.NotNullOrEmpty() ? " в " + aNotif.ImnsNum : "")); }

		// Раздел 2, подсчеты

		private void S2Check_Start() { fRateKbkItems = new Dictionary<Tuple<decimal, string>, S2CalcRec>(); }

		// Считываем данные из справок и суммируем их в промежуточный накопитель
		private void S2Check_ProcessSubdoc(RootRec aRec) {
			// A record without a status is skipped completely, so none of its sheets add to any
			// total.
			if (aRec.ResidentStatus == null) return;
			var status = aRec.ResidentStatus.Value;
			bool isForeign = status == PfrResidentStatus.ResSpecialist || status == PfrResidentStatus.NRSpecialist;
			bool isSpecialist = false;
			foreach (var sheet in aRec.Sheets) {
				decimal curRate = sheet.Rate;
				string curKbk = sheet.Kbk;
				decimal sheetTax_NotTaken = 0; // Налог с дивидендов по справке
				StructuredIncomes strInc = sheet.StructuredIncomes;
				S2CalcRec userCalc = null;

				// The key normalises the KBK with Denull, and a new S2CalcRec is created the first
				// time a rate/KBK pair appears.
				Tuple<decimal, string> index = new Tuple<decimal, string>(curRate, curKbk.Denull());
				userCalc = fRateKbkItems.GetValueDef(index);
				if (userCalc == null) {
					userCalc = new S2CalcRec { Rate = curRate, Kbk = curKbk };
					fRateKbkItems.Add(index, userCalc);
				}
				foreach (var inc in strInc.AllIncomes()) {
					bool isDividends = false;
					decimal curIncome_Notax = 0;
					decimal curDividentsDeducts = 0;
					// Every income counts in IncomeSum. Only the listed codes also go into the
					// dividend, employment or civil-contract totals; other codes count in
					// IncomeSum alone.
					userCalc.IncomeSum += inc.Sum;
					switch (inc.ID) {
						case 1010: isDividends = true; userCalc.Income_Dividents += inc.Sum; curIncome_Notax = inc.Sum; break; // дивиденды
						// трудовые договоры
						case 2000: case 2002: case 2003: case 2012: case 2013: case 2014:
						case 2300: case 2530: case 2760: case 2762:
							userCalc.Income_Work += inc.Sum; break;
						case 2001: case 2010: userCalc.Income_Civil += inc.Sum; break; // гражданско-правовые договоры
						default: break;
					}
					// For the two specialist statuses, incomes with the listed codes also go into
					// Income_Specialist, while every income goes into
					// Income_Specialist_IgnoreIncomeCode.
					if (isForeign) {
						switch (inc.ID) {
							case 2000: case 2001: case 2002: case 2003: case 2010:
							case 2012: case 2013: case 2014:
							case 2300: case 2530: case 2760: case 2762:
								userCalc.Income_Specialist += inc.Sum; isSpecialist = true; break;
						}
						userCalc.Income_Specialist_IgnoreIncomeCode += inc.Sum;
					}
					// Only deductions with a code and a non-zero sum are added. Those under a
					// dividend income are also kept aside for the dividend tax below.
					foreach (var curDeduct in inc.Deducts) {
						if (curDeduct.ID != 0 && curDeduct.Sum != 0.0M) {
							userCalc.MDeductSum += curDeduct.Sum;
							if (isDividends) curDividentsDeducts += curDeduct.Sum;
						}
					}
					// Налог с дивидендов: (доход - вычеты) * ставка, с округлением по каждому доходу
					if (isDividends) {
						// Dividend tax is rounded per income, with 0 as the floor. For example,
						// dividends of 10000 with no deductions at 13% add 1300 to the sheet's
						// dividend tax.
						curIncome_Notax = Math.Max(curIncome_Notax - curDividentsDeducts, 0.0M);
						sheetTax_NotTaken += RoundToRoubles(curIncome_Notax * curRate / 100);
					}
				}
				// Counted once per sheet, even when the sheet has no incomes.
				userCalc.PersonsCount++;
				if (isForeign) {
					if (isSpecialist) userCalc.SpecialistsCount++;
				}
				if (NdflDicts.IsAnyYearDeductAllowed(curRate)) {
					foreach (YDeductRec curDedRec in sheet.YDeducts) userCalc.YDeductSum += curDedRec.Sum;
				}

				// Для каждой справки выполняем округление итогов при их суммировании по данной ставке и КБК
				userCalc.CalculTax = RoundToRoubles(userCalc.CalculTax + sheet.CalculTax);
				userCalc.CalculTaxDividents = RoundToRoubles(userCalc.CalculTaxDividents + sheetTax_NotTaken);
				userCalc.AdvancePayment = RoundToRoubles(userCalc.AdvancePayment + sheet.AdvancePayment);
				userCalc.TakenTax = RoundToRoubles(userCalc.TakenTax + sheet.TakenTax);
				userCalc.NonTakenTax = RoundToRoubles(userCalc.NonTakenTax + sheet.NonTakenTax);
				userCalc.OvertakenTax = RoundToRoubles(userCalc.OvertakenTax + sheet.OvertakenTax);
				userCalc.ProfitTaxCredit = RoundToRoubles(userCalc.ProfitTaxCredit + sheet.ProfitTaxCredit);
			}
		}

		// Сбор данных пользователя из Раздела 2 по ставкам и КБК
		private Dictionary<Tuple<decimal, string>, S2CalcRec> CollectUserSection2() {
			// Reads each Section 2 sheet into an S2CalcRec keyed like the generated totals. Sheets
			// without a rate or KBK warn and are skipped. For a repeated rate/KBK pair only the
			// first sheet is kept, and later ones warn.
			Dictionary<Tuple<decimal, string>, S2CalcRec> res = new Dictionary<Tuple<decimal, string>, S2CalcRec>();
			int max = fKpr.GetSheetsCount(2);
			for (int i = 0; i < max; i++) {
				decimal curRate = fKpr.GetDecimal("020000100003", i, 0, 0);
				string curKbk = fKpr.GetString("020000200003", i, 0);
				// The sheet number in messages and in the location argument starts at 1.
				if (curRate == 0) { AddStdError(cSection2Caption, ErrorLevel.Warning, "Лист " + (i + 1) + ": Не указана ставка.", (i + 1) + ""); continue; }
				if (curKbk.IsNullOrEmpty()) { AddStdError(cSection2Caption, ErrorLevel.Warning, "Лист " + (i + 1) + ": Не указан КБК.", (i + 1) + ""); continue; }
				Tuple<decimal, string> index = new Tuple<decimal, string>(curRate, curKbk);
				if (res.ContainsKey(index)) {
					AddStdError(cSection2Caption, ErrorLevel.Warning, "Лист " + (i + 1) + ": Ставка " + curRate + "% КБК '" + curKbk + "' встречаются более одного раза. Проверяется только первая встреченная запись.", (i + 1) + ""); continue;
				}
				S2CalcRec userCalc = new S2CalcRec { Rate = curRate, Kbk = curKbk };
				userCalc.IncomeSum = fKpr.GetMoney("020000500003", i, 0, 0); // стр. 110
				userCalc.Income_Dividents = fKpr.GetMoney("020000700003", i, 0, 0);
				userCalc.Income_Work = fKpr.GetMoney("020000800003", i, 0, 0);
				userCalc.Income_Civil = fKpr.GetMoney("020000900003", i, 0, 0);
				userCalc.Income_Specialist = fKpr.GetMoney("020002400003", i, 0, 0);
				userCalc.PersonsCount = fKpr.GetInt("020001000003", i, 0, 0);
				userCalc.SpecialistsCount = fKpr.GetInt("020002000003", i, 0, 0);
				userCalc.TotalDeductSum = fKpr.GetMoney("020001100003", i, 0, 0);
				userCalc.CalculTax = fKpr.GetMoney("020001200003", i, 0, 0);
				userCalc.CalculTaxDividents = fKpr.GetMoney("020001300003", i, 0, 0);
				userCalc.CalculTaxSpecialists = fKpr.GetMoney("020002200003", i, 0, 0);
				userCalc.AdvancePayment = fKpr.GetMoney("020001400003", i, 0, 0);
				userCalc.ProfitTaxCredit = fKpr.GetMoney("020002300003", i, 0, 0);
				userCalc.TakenTax = fKpr.GetMoney("020001500003", i, 0, 0);
				userCalc.NonTakenTax = fKpr.GetMoney("020001600003", i, 0, 0);
				userCalc.OvertakenTax = fKpr.GetMoney("020001700003", i, 0, 0);
				userCalc.SumRetAgent = fKpr.GetMoney("020001800003", i, 0, 0);
				res.Add(index, userCalc);
			}
			return res;
		}

		// Сортировка элементов коллекции в порядке Раздела 2, плюс расчет общей суммы вычетов
		private void SortAndProcessYDeductsOnCollectedRateKbkItems() {
			// Builds fSortedRateKbkItems in five passes, one per group. The first four take rate
			// 13 or 15, each with or without a specific KBK; the last takes every other rate. Each
			// item falls into exactly one pass.
			fSortedRateKbkItems = new List<S2CalcRec>();
			foreach (var item in fRateKbkItems.Values) {
				if (item.Rate == 13 && item.Kbk == "18210102010011000110") fSortedRateKbkItems.Add(item);
			}
			foreach (var item in fRateKbkItems.Values) {
				if (item.Rate == 15 && item.Kbk == "18210102080011000110") fSortedRateKbkItems.Add(item);
			}
			foreach (var item in fRateKbkItems.Values) {
				if (item.Rate == 13 && item.Kbk != "18210102010011000110") fSortedRateKbkItems.Add(item);
			}
			foreach (var item in fRateKbkItems.Values) {
				if (item.Rate == 15 && item.Kbk != "18210102080011000110") fSortedRateKbkItems.Add(item);
			}
			foreach (var item in fRateKbkItems.Values) {
				if (item.Rate != 13 && item.Rate != 15) fSortedRateKbkItems.Add(item);
			}
			// The items are the same objects as in fRateKbkItems, so the TotalDeductSum set here
			// is what S2Check_Finish compares.
			foreach (var item in fSortedRateKbkItems) {
				item.TotalDeductSum = item.MDeductSum + item.YDeductSum;
			}
		}

		// Проверка собранных данных для Раздела 2
		private void S2Check_Finish() {
			SortAndProcessYDeductsOnCollectedRateKbkItems();
			fUserSection2 = CollectUserSection2();
			// Flags start false so that, after matching, any Section 2 row still unflagged has no
			// counterpart in the income sheets.
			foreach (var item in fUserSection2.Values) item.Flag = false;
			foreach (var gen in fRateKbkItems.Values) {
				Tuple<decimal, string> index = new Tuple<decimal, string>(gen.Rate, gen.Kbk);
				string mess = "Ставка " + gen.Rate + "% КБК '" + gen.Kbk + "'";
				var user = fUserSection2.GetValueDef(index);
				if (user == null) {
					// Записи нет совсем, и сравнивать нечего
					AddStdError(cSection2Caption, ErrorLevel.Warning, mess + ": Имеется в справках о доходах, но отсутствует в Разделе 2.");
				}
				else {
					user.Flag = true; // Помечаем найденную комбинацию ставка-КБК
					// Money fields match within cMoneyTolerance (0.014). For example, 100000.00
					// against 100000.01 passes, and against 100000.02 warns.
					if (Math.Abs(gen.IncomeSum - user.IncomeSum) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 110 Общая сумма дохода: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.IncomeSum.ToString(), "=", gen.IncomeSum.ToString());
					if (Math.Abs(gen.Income_Dividents - user.Income_Dividents) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 111 сумма дохода, начисленная в виде дивидендов: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.Income_Dividents.ToString(), "=", gen.Income_Dividents.ToString());
					if (user.Income_Specialist > gen.Income_Specialist_IgnoreIncomeCode) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 115 Сумма дохода, начисленная высококвалифицированным сотрудникам, должна быть меньше или равна показателю \"Общая сумма дохода\" справок о доходах со статусом налогоплательщика \"3\" и \"7\"."), null, null, null, user.Income_Specialist.ToString(), "<=", gen.Income_Specialist_IgnoreIncomeCode.ToString());
					// Person counts must match exactly, with no tolerance.
					if (gen.PersonsCount != user.PersonsCount) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 120 кол-во физлиц, получивших доход: Не совпадает количество из Р.2 и справок о доходах."), null, null, null, user.PersonsCount.ToString(), "=", gen.PersonsCount.ToString());
					if (Math.Abs(gen.TotalDeductSum - user.TotalDeductSum) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 130 Сумма вычетов: Не совпадает сумма из Р.2 и справок о доходах (сумма вычетов + станд., соц., имущ. вычеты)."), null, null, null, user.TotalDeductSum.ToString(), "=", gen.TotalDeductSum.ToString());
					if (Math.Abs(gen.CalculTax - user.CalculTax) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 140 Исчислено налога: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.CalculTax.ToString(), "=", gen.CalculTax.ToString());
					if (Math.Abs(gen.AdvancePayment - user.AdvancePayment) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 150 Сумма фиксированного авансового платежа: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.AdvancePayment.ToString(), "=", gen.AdvancePayment.ToString());
					if (Math.Abs(gen.ProfitTaxCredit - user.ProfitTaxCredit) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 155 Сумма налога на прибыль организаций, подлежащая зачету: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.ProfitTaxCredit.ToString(), "=", gen.ProfitTaxCredit.ToString());
					if (Math.Abs(gen.NonTakenTax - user.NonTakenTax) > cMoneyTolerance) AddStdError(cSection2Caption, ErrorLevel.Warning, (mess + ", стр. 170 Не удержано налога: Не совпадает сумма из Р.2 и справок о доходах."), null, null, null, user.NonTakenTax.ToString(), "=", gen.NonTakenTax.ToString());
				}
			}
			// Reports the Section 2 rows that no income sheet matched during the loop above.
			foreach (var user in fUserSection2.Values) {
				if (!user.Flag) {
					AddStdError(cSection2Caption, ErrorLevel.Warning, "Ставка " + user.Rate + "% КБК '" + user.Kbk + "': такая комбинация ставки и КБК имеется в Разделе 2, но не найдена в справках о доходах.");
				}
			}
		}

		#endregion

		#region Переменные

		/// <summary>
		/// The record being checked, set per iteration in CheckPersonalRecords and cleared after
		/// the loop.
		/// </summary>
		private RootRec fRec;
		private Concrete.Ndfl.NdflOpt_2022.RootRec fOptRec;
		private DateTime? fDismissDate = null;
		private PfrResidentStatus fResidendStatus = PfrResidentStatus.None;
		/// <summary>
		/// These three sets live for a whole run and are cleared in DoChecking, so numbering
		/// uniqueness is checked across all records.
		/// </summary>
		private readonly HashSet<int> fSourceSheetNums = new HashSet<int>();
		private readonly HashSet<Tuple<int, int>> fCorrSheetNums = new HashSet<Tuple<int, int>>();
		private readonly HashSet<int> fCancellingSheetNums = new HashSet<int>();
		private S2CalcRec[] fRateUsedItems = new S2CalcRec[1000];

		#region Дополнительные

		// Для предотвращения дубликатов месяц/доход
		private readonly HashSet<Tuple<int, int>> fCheckSheet_Incomes = new HashSet<Tuple<int, int>>();
		// Для предотвращения дубликатов вычетов в одной справке
		private readonly HashSet<int> fCheckSheet_Deducts = new HashSet<int>();
		// Для предотвращения дубликатов сообщений о недопустимых доходах
		private readonly HashSet<int> fCheckSheet_DisallowedIncomes = new HashSet<int>();
		// Для предотвращения дубликатов сообщений о недопустимых проф. вычетах
		private readonly HashSet<Tuple<int, int>> fCheckSheet_DisallowedMDeducts = new HashSet<Tuple<int, int>>();
		// Для предотвращения дубликатов соц./имущ. вычетов в одной справке
		private readonly HashSet<int> fCheckSheet_YDeducts = new HashSet<int>();

		#endregion

		#endregion

		#region Переменные для Раздела 2

		/// <summary>
		/// Null until S2Check_Start creates it, so every read of it depends on fNeedS2Check having
		/// been true at the start.
		/// </summary>
		private Dictionary<Tuple<decimal, string>, S2CalcRec> fRateKbkItems; // Наборы данных для каждой ставки и КБК
		/// <summary>
		/// Set in DoChecking from IsCorrection: true only for documents that are not corrections.
		/// </summary>
		bool fNeedS2Check; // Для корректирующих документов Раздел 2 со справками не сверяется
		/// <summary>
		/// Filled by CollectUserSection2 inside S2Check_Finish; each entry's Flag marks whether a
		/// generated total matched it.
		/// </summary>
		Dictionary<Tuple<decimal, string>, S2CalcRec> fUserSection2;
		/// <summary>
		/// Holds the same S2CalcRec objects as fRateKbkItems, in the group order set by
		/// SortAndProcessYDeductsOnCollectedRateKbkItems.
		/// </summary>
		List<S2CalcRec> fSortedRateKbkItems;

		#endregion
	}
}
