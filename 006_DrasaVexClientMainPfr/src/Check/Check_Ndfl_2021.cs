/*
 * Validates one personal income tax calculation document for a reporting year: the person records,
 * their sheets of income and deductions, and a cross-check of Section 2 against totals rebuilt
 * from those sheets. DoChecking reads the period from the document and runs a collision query,
 * then walks every person subdoc with progress reporting. Per-person state (fRec, dismissal date,
 * resident status) and per-sheet sets in fields are shared by the check methods, so the per-sheet
 * helpers must run in the order CheckSheet calls them. When the document is not a correction,
 * S2Check_Start, S2Check_ProcessSubdoc for each subdoc and S2Check_Finish build aggregates keyed
 * by rate and tax code. S2Check_Finish compares those aggregates with the Section 2 sheets the
 * user filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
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

// Проверка документа "Ндфл за 2021 год" (расчёт)

namespace DrasaVex.Client.Main.Pfr.Check
{
  /// <summary>
  /// Errors are raised through AddError, which attaches to the current subdoc set by
  /// SetCurentSubDoc, and through AddStdError, which attaches to a named section caption such as
  /// cSection2Caption.
  /// </summary>
  internal class Check_Ndfl_2021 : PfrCheckBase
  {
    private const string cSection2Caption = "Раздел 2";
    private const string cSectionSheetsCaption = "Справки о доходах";

    /// <summary>
    /// Applied only to year deduction code 311 in CheckSheet_YDeducts; a sum of 2000000.01 gives an
    /// error, 2000000.00 passes.
    /// </summary>
    private const decimal cMaxDeductSum311 = 2000000.00M; // 311 вычет имущественный

    private const decimal cMaxIncomeSum13 = 5000000.00M; // для ставки 13%

    /// <summary>
    /// Used only when matching Section 2 against the rebuilt totals: 100.00 against 100.01 differs
    /// by 0.01 and passes, 100.00 against 100.02 differs by 0.02 and is reported.
    /// </summary>
    private const decimal cMoneyTolerance = 0.014M; // Допуск при сравнении сумм

    /// <summary>
    /// Lower bound of the allowed issue date range for notifications; the upper bound is today's
    /// date at the time of checking.
    /// </summary>
    private static readonly DateTime cDate_2005_1_1 = new DateTime(2005, 1, 1);

    /// <summary>
    /// Set for each person subdoc in CheckPersonalRecords and reset to null after the loop;
    /// CheckSheet and ReindexSheetsForErrorsLocation read the sheets of the current person through
    /// it.
    /// </summary>
    private DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.RootRec fRec;                          // Текущий обрабатываемый приложение 1
    private DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021.RootRec fOptRec;                    // НДФЛ (Настройки)

    /// <summary>
    /// Loaded per person from GetPersonDismissDate; null means no dismissal month, and then the
    /// month-after-dismissal warning is never raised.
    /// </summary>
    private DateTime? fDismissDate = null;
    private PfrResidentStatus fResidendStatus = PfrResidentStatus.None;
    /// <summary>
    /// These three sets span the whole run, not a single person, so sheet numbers are checked for
    /// uniqueness across all subdocs; DoChecking clears them at the start.
    /// </summary>
    private readonly HashSet<int>             fSourceSheetNums     = new HashSet<int>();
    private readonly HashSet<Tuple<int, int>> fCorrSheetNums       = new HashSet<Tuple<int, int>>();
    private readonly HashSet<int>             fCancellingSheetNums = new HashSet<int>();

    //-----

    private Dictionary<Tuple<decimal, int>, S2CalcRec> fRateKbkItems;   // Разделённые и посчитанные данные раздела 2 (после main-прохода)
    /// <summary>
    /// Holds the distinct aggregate entries touched by the sheet being processed; only the first
    /// fRateUsedItemsCount slots are meaningful, and the count is reset for each sheet, so stale
    /// references past it are ignored.
    /// </summary>
    private S2CalcRec[] fRateUsedItems = new S2CalcRec[1000];           //   фиксированный массив для временного использования
    private int fRateUsedItemsCount;                                    //   размер массива fRateUsedItems

    /// <summary>
    /// Filled for residents only, with (month, income ID) pairs, so a second income with the same
    /// code in the same month of one sheet raises a warning; cleared at the start of
    /// CheckSheet_Incomes.
    /// </summary>
    private readonly HashSet<Tuple<int, int>> fCheckSheet_Incomes = new HashSet<Tuple<int, int>>();              // Множество для проверки уникальности месяц+код для ставки
    /// <summary>
    /// Detects repeated year deduction codes on one sheet; it is cleared in CheckSheet_Incomes and
    /// filled in CheckSheet_YDeducts, so it relies on CheckSheet_Incomes running first for each
    /// sheet.
    /// </summary>
    private readonly HashSet<int> fCheckSheet_Deducts = new HashSet<int>();
    /// <summary>
    /// Holds income IDs already reported as not allowed, so each disallowed code is warned about
    /// only once per sheet.
    /// </summary>
    private readonly HashSet<int> fCheckSheet_DisallowedIncomes = new HashSet<int>();
    /// <summary>
    /// Holds (income ID, deduct ID) pairs already reported as not allowed, so each disallowed pair
    /// is warned about once per sheet.
    /// </summary>
    private readonly HashSet<Tuple<int, int>> fCheckSheet_DisallowedMDeducts = new HashSet<Tuple<int, int>>();    // Множество запрещённых месячных вычетов
    private readonly HashSet<int> fCheckSheet_YDeducts = new HashSet<int>();

    /// <summary>
    /// Set to false for correction documents, which skips the whole Section 2 pass: no aggregates
    /// are built and nothing is compared.
    /// </summary>
    private bool fNeedS2Check;                        // Осуществлять ли проверку раздела 2?
    /// <summary>
    /// Keyed by rate and KBK as read from the Section 2 sheets, unlike fRateKbkItems, which is
    /// keyed by rate and tax code.
    /// </summary>
    private Dictionary<Tuple<decimal, string>, S2CalcRec> fUserSection2;        // Сведения раздела 2 пользователя
    private List<S2CalcRec> fSortedRateKbkItems;               // Агрегированные сведения из справок (данные для Р.2) - отсортированные

    /// <summary>
    /// Serves two roles: an aggregate rebuilt from the person sheets, held in fRateKbkItems, and
    /// one Section 2 sheet as entered by the user, held in fUserSection2; S2Check_Finish compares
    /// the two by rate and KBK.
    /// </summary>
    internal class S2CalcRec
    {
      internal decimal Rate;        // Ставка
      internal int     TaxCode;     // Код налогового органа
      internal string  Kbk;         // КБК

      internal decimal IncomeSum;         // Сумма вычисленных доходов (стр. 110: Общая сумма дохода работника в Российской Федерации, облагаемая по ставке, указанной в строке 100)
      internal decimal MDeductSum;        // Сумма вычисленных вычетов с привязкой к доходу
      internal decimal YDeductSum;        // Сумма вычисленных годовых вычетов
      internal decimal TotalDeductSum;    // Сумма указанных вычетов (и месячных, и годовых)

      internal decimal Income_Dividents;  // Сумма указанных доходов в виде дивидендов (стр. 111)
      internal decimal Income_Work;       // Сумма указанных доходов по трудовым договорам
      internal decimal Income_Civil;      // Сумма указанных доходов по гражданско-правовым договорам

      internal int     PersonsCount;      // Количество физлиц (стр. 120: Количество физических лиц – получателей дохода)

      internal decimal CalculTax;             // Исчисленный налог
      internal decimal CalculTaxDividents;    // Сумма вычисленного налога (от доходов в виде дивидендов)
      internal decimal TakenTax;              // Сумма уже удержанного из дохода налога
      internal decimal OvertakenTax;          // Сумма, излишне удержанного из дохода налога
      internal decimal TransferredTax;        // Сумма, фактически перечисленная в бюджет (без учета возврата)
      internal decimal NonTakenIncome;        // Сумма дохода, с которого налог не был удержан
      internal decimal NonTakenTax;           // Общая сумма налога с неудержанного дохода
      internal decimal AdvancePayment;        // Общая сумма фиксированных авансовых платежей
      internal decimal CurIncome_Dividents;   // Сумма указанных доходов в виде дивидендов только в текущем квартале
      internal decimal CurCalculTax_Dividents;// Сумма вычисленного налога (от дивидентов в текущем квартале)
      internal decimal SumRetAgent;           // ! Значение берётся из Р.2, не проверяется !

      /// <summary>
      /// Reset to false for every user row in S2Check_Finish and set when a rebuilt aggregate
      /// matches it; rows still false afterwards have no matching sheet data.
      /// </summary>
      internal bool Flag;               // (Только для проверки) Флаг (для нахождения лишних строк в разделе 2)
      internal int TableIndex;          // Индекс для сортировки
    }

    //-------------------------------------------------------------------------

    protected override void DoChecking()
    {
      // Progress runs from 0 to 1; CheckPersonalRecords uses the range 0.1 to 0.9 for the subdoc
      // loop.
      fProgressBlock.SetAppearance(true, 1, 0);
      fProgressBlock.StopEnabled = true;
      fProgressBlock.Position = 0;

      // Sheet numbers must be unique within one run only, so the sets are emptied before any
      // subdoc is read.
      fSourceSheetNums.Clear();
      fCorrSheetNums.Clear();
      fCancellingSheetNums.Clear();

      // Период
      if (Stuff.IsNullOrEmpty(fDoc.Period.BeginDate)) throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");
      // Reaching this line means the begin date is present, because an empty date throws a
      // critical error above and ends the check; year and month of the begin date drive the
      // dictionary lookups later on.
      fActualDate = fDoc.Period.BeginDate.Denull();
      fActualYear = fActualDate.Year;
      fActualMonth = fActualDate.Month;
      fActualBeg = fDoc.Period.BeginDate.Denull();
      fActualEnd = fDoc.Period.EndDate.Denull();
      fNeedS2Check = !fDoc.IsCorrection();

      fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2021, false) as DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021.RootRec;

      // The order matters: the collision check and the personal records come after the period
      // fields are set, and S2Check_Start must create fRateKbkItems before CheckPersonalRecords
      // feeds it, while S2Check_Finish reads the result only after every subdoc has been
      // processed.
      LoadDismissInfo();
      EnsureKprPartLoaded();
      CheckForCollisions();

      if (fNeedS2Check) S2Check_Start();
      CheckPersonalRecords();
      if (fNeedS2Check) S2Check_Finish();
    }

    // Проверка документа в целом - наличие конфликтов в подразделах (совпадающие ФИО, несвязанные с СНФЛ и тп)
    private void CheckForCollisions()
    {
      // One server query returns flags for duplicated persons and persons not linked to the
      // employee directory, both in this document and in the documents it corrects.
      var result = WcfPfrFormQueries.Ndfl2021_CheckForSubdocsCollisions_Solo(fDoc.ID);
      // For a primary document (correction number 0) only the flags for the current document are
      // reported; a correction also reports the flags for the documents it corrects. All four
      // cases are warnings and do not stop the check.
      if (fDoc.CorrectionNumber == 0)
      {
        if (result.HasDuplicatesInCurrent)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");
        }
        if (result.HasNonLinkedInCurrent)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");
        }
      }
      else
      {
        if (result.HasDuplicatesInCurrent)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "Данный документ имеет справки с дублирующимися лицами. Рекомендуется провести операцию слияния справок. Корректный расчёт данного документа не гарантируется.");
        }

        if (result.HasNonLinkedInCurrent)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "Данный документ имеет справки с лицами, не связанными со справочником сотрудников.");
        }

        if (result.HasDuplicatesInPrevious)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "В уточняемых документах имеются справки с дублирующимися лицами. Корректный расчёт данного документа не гарантируется.");
        }

        if (result.HasNonLinkedInPrevious)
        {
          AddStdError(cSectionSheetsCaption, ErrorLevel.Warning,
                      "В уточняемых документах имеются справки с лицами, не связанными со справочником сотрудников. Корректный расчёт данного документа не гарантируется.");
        }
      }
    }

    //-------------------------------------------------------------------------

    // Получить информацию из СНФЛ об увольнении (если таковая имеется) для использования при проверке сведений о доходе
    private void LoadDismissInfo()
    {
      WcfPfrDocQueries.GetPersonsDismissInfo_Solo(fMainDbName, fMainVolumeID);
    }

    //-------------------------------------------------------------------------

    private void CheckPersonalRecords() // Проверка всех подсправок (СВЕДЕНИЯ О ДОХОДАХ ФИЗИЧЕСКОГО ЛИЦА)
    {
      // Reads every person subdoc of the income data type; each item is cast to RootRec below.
      var reader = fDocContext.QuerySubdocs("main", new List<PfrSubDocType> {PfrSubDocType.Ndfl6Data2021}, false);

      fProgressBlock.Position = 0.1;

      // The iteration maps its progress onto 0.1–0.9 of the progress block and stops when
      // UserBreak signals that the user requested a stop.
      foreach (var item in ProgressManager.IterateWithProgressInRange(new SDBufferedReader(fDocContext, reader, false, 20), fProgressBlock, UserBreak(), 0.1, 0.9))
      {
        var rec = item as RootRec;
        fRec = rec;
        // Making the subdoc current is what attaches later AddError calls to this person, so it
        // must come before any check on the record.
        SetCurentSubDoc(item.SubDocID, item.PfrPersonID, rec);

        // Dismissal date and resident status are cached in fields because CheckSheet_Incomes,
        // CheckSheet_Notifs and CheckSheet_TotalSums read them without a parameter.
        fDismissDate = GetPersonDismissDate(fCurrPersonID);

        fResidendStatus = fRec.ResidentStatus.Denull(PfrResidentStatus.None);

        CheckPersonalInfo(rec);

        CheckSheetNumber(rec);

        // Cancelling records carry no sheet data to validate, so only personal info and sheet
        // number are checked for them; they still go through the Section 2 pass below.
        if (rec.CorrType != PfrCorrType.Cancelling)
        {
          if (rec.Sheets.Count == 0) AddError(ErrorLevel.Warning, "Нет ни одной справки о доходах.");

          // Must run before the sheet checks, because Place uses the index it sets to tell apart
          // sheets with the same rate.
          ReindexSheetsForErrorsLocation();
          var index = 0;
          foreach (SheetRec sheetRec in rec.Sheets)
          {
            index++;
            CheckSheet(sheetRec, index);
          }
        }

        // Runs after the sheet checks for every subdoc, whatever errors were found, so Section 2
        // totals include data from sheets that failed validation.
        if (fNeedS2Check) S2Check_ProcessSubdoc(rec);
      }

      // Clearing the current subdoc keeps the Section 2 errors raised afterwards from being
      // attached to the last person processed.
      fRec = null;
      UnsetCurrentSubDoc();
    }

    //-------------------------------------------------------------------------

    private void CheckPersonalInfo(RootRec aRec)
    {
      // Surname and name are required; patronymic and INN are checked for format only by the
      // shared helpers.
      CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
      CheckInn(aRec.Inn, EnInnCheck.None);
      // Only None and values outside the listed six statuses are errors; None has its own message
      // so an empty status is told apart from an unknown one.
      switch (fResidendStatus)
      {
        case PfrResidentStatus.None:
          AddError(ErrorLevel.Error, "Не указан статус сотрудника.");
          break;

        case PfrResidentStatus.Resident:
        case PfrResidentStatus.NonResident:
        case PfrResidentStatus.NRSpecialist:
        case PfrResidentStatus.NRAssistant:
        case PfrResidentStatus.NRRefugee:
        case PfrResidentStatus.Patent:
          break;

        default:
          AddError(ErrorLevel.Error, "Не указан или указан неверно статус сотрудника.");
          break;
      }

      if (aRec.BirthDate == null) AddError(ErrorLevel.Error, "Не указана дата рождения сотрудника.");

      if (aRec.CitizenshipID.Denull() == 0)
        AddError(ErrorLevel.Error, "Не указано гражданство сотрудника. При отсутствии у налогоплательщика гражданства указывается код страны, выдавшей документ, удостоверяющий его личность.");

      // The identity document checks are exclusive: if type, series and number are all empty one
      // combined error is raised; otherwise a missing type, or both series and number missing,
      // each give their own error.
      if (aRec.PassportCertType.Denull() == 0 && aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace())
      {
        AddError(ErrorLevel.Error, "Не заполнены сведения об удостоверении личности сотрудника.");
      }
      else
        if (aRec.PassportCertType.Denull() == 0)
        {
          AddError(ErrorLevel.Error, "Не указан тип удостоверения личности сотрудника.");
        }
        else
          if (aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace())
          {
            AddError(ErrorLevel.Error, "Не указаны ни серия, ни номер удостоверения личности сотрудника.");
          }

      // After the format checks the same fields are passed to the CheckPfrDict_ helpers, which run
      // on the raw values whether or not the checks above failed.
      CheckPfrDict_Fio(aRec.Surname, aRec.Name, aRec.Patronymic);
      CheckPfrDict_Inn(aRec.Inn);
      CheckPfrDict_BirthDate(aRec.BirthDate);
      CheckPfrDict_CitizenshipID(aRec.CitizenshipID);
      CheckPfrDict_ResidentStatus(aRec.ResidentStatus);
      CheckPfrDict_Passport(aRec.PassportCertType, aRec.PassportSeries, aRec.PassportNumber);
    }

    //-------------------------------------------------------------------------

    private void CheckSheetNumber(RootRec aRec)
    {
      // A negative number stops all further sheet number checks for this record; zero is handled
      // per correction type below.
      if (aRec.SheetNum.Denull() < 0)
      {
        AddError(ErrorLevel.Error, "Номер справки должен быть положительным.");
      }
      else
        switch (aRec.CorrType)
        {
          // Source records need a positive number unique among source records of this run; for
          // example two source persons both numbered 5 give an error on the second one processed.
          case PfrCorrType.Source:
            if (aRec.SheetNum.Denull() == 0)
            {
              AddError(ErrorLevel.Error, "Отсутствует номер справки. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
            }
            else
              if (!fSourceSheetNums.Add(aRec.SheetNum.Value))
              {
                AddError(ErrorLevel.Error, "Указанный номер справки уже имеется среди исходных сведений. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\".");
              }
            break;

          case PfrCorrType.Correcting:
            // The correction number must be in 1..98; zero has its own message and values outside
            // the range another, and the sheet number is checked afterwards whatever the
            // correction number was.
            if (aRec.CorrNum == 0)
            {
              AddError(ErrorLevel.Error, "Отсутствует номер корректировки.");
            }
            else
              if (aRec.CorrNum < 1 || aRec.CorrNum > 98)
              {
                AddError(ErrorLevel.Error, "Номер корректировки должен быть в интервале от 1 до 98.");
              }

            // Uniqueness for corrections is by the pair (correction number, sheet number), so
            // sheet 5 may appear with correction 1 and with correction 2, but a second (1, 5)
            // gives a warning.
            if (aRec.SheetNum.Denull() <= 0)
            {
              AddError(ErrorLevel.Error, "Отсутствует или указан неверно номер корректируемой справки.");
            }
            else
              if (!fCorrSheetNums.Add(new Tuple<int, int>(aRec.CorrNum, aRec.SheetNum.Denull())))
              {
                AddError(ErrorLevel.Warning, "Указанный номер корректировки и справки уже имеется среди корректирующих сведений.");
              }
            break;

          // Cancelling records are checked for a positive sheet number unique among cancelling
          // records; a repeat is only a warning.
          case PfrCorrType.Cancelling:
            if (aRec.SheetNum.Denull() <= 0)
            {
              AddError(ErrorLevel.Error, "Отсутствует или указан неверно номер аннулируемой справки.");
            }
            else
              if (!fCancellingSheetNums.Add(aRec.SheetNum.Denull()))
              {
                AddError(ErrorLevel.Warning, "Указанный номер справки уже имеется среди аннулирующих сведений.");
              }
            break;
        }
    }

    //-------------------------------------------------------------------------

    private void CheckSheet(SheetRec aSheet, int dOrderNum) // Проверка одной записи - Ставка, Доходы, Вычеты, Итоги
    {
      // With no rate the sheet cannot be placed by Place, so the message uses its 1-based position
      // among the person's sheets, and all further checks of this sheet are skipped.
      if (aSheet.Rate == 0)
      {
        AddError(ErrorLevel.Error, "Не указана ставка налогообложения.", "Запись о ставке № " + dOrderNum);
        return;
      }
      // Rates outside 0..100 (exclusive of 100) stop the sheet check too; a rate the dictionary
      // does not allow for the status and year is only a warning and checking goes on.
      if (aSheet.Rate < 0 || aSheet.Rate >= 100)
      {
        AddError(ErrorLevel.Error, "Указано неверное значение ставки налогообложения (" + aSheet.Rate + ").", Place(aSheet));
        return;
      }
      if (fActualYear > 1900 && !NdflDicts.IsRateAllowed(aSheet.Rate, fResidendStatus, fActualYear, true))
      {
        AddError(ErrorLevel.Warning, "Указанная ставка не является допустимой для данного статуса и отчетного года.", Place(aSheet));
      }

      // Scans the person's sheets that come before this one, stopping at this sheet by reference,
      // so only the second and later sheets with a repeated rate are warned, and each at most
      // once.
      foreach (SheetRec prevSheet in fRec.Sheets)
      {
        if (ReferenceEquals(prevSheet, aSheet)) break;
        if (aSheet.Rate == prevSheet.Rate)
        {
          AddError(ErrorLevel.Warning, "В сведениях по данному сотруднику уже имеется строка с указанной ставкой (" + aSheet.Rate +
                                       "%). Заполнение второй строки с одинаковой ставкой допустимо для дивидендов.", Place(aSheet));
          break;
        }
      }

      SheetRec.TIdealTaxes ideal;
      // Fills ideal with the values the sheet should have when computed automatically;
      // CheckSheet_TotalSums compares the entered totals against them.
      aSheet.RecalcAutoCalcAndGetIdealValues(out ideal);

      // Раздел 1
      CheckSheet_Incomes(aSheet);
      // Year deductions are checked only for rates where the dictionary allows any year deduction;
      // this call must follow CheckSheet_Incomes, which clears the year deduct duplicate set.
      if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate)) CheckSheet_YDeducts(aSheet);

      var totalIncome = aSheet.TotalIncomesSum;

      // Month deductions tied to incomes and year deductions together are compared with the total
      // income; for example incomes of 50000 with deductions of 30000 and 25000 give 55000 and a
      // warning.
      var totalDeduct = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
      if (totalIncome < totalDeduct)
        AddError(ErrorLevel.Warning, "Общая сумма вычетов (с вкладок \"Доходы\" и \"Вычеты\", " + Stuff.FineMoneyString(totalDeduct) + ") превышает общую сумму доходов (" +
                                     Stuff.FineMoneyString(totalIncome) + ").", Place(aSheet));
      // Notifications are checked after income and deductions but the order does not matter for
      // them; the total sums check needs ideal computed above.
      CheckSheet_Notifs(aSheet);
      CheckSheet_TotalSums(aSheet, ref ideal);
    }

    //=========================================================================

    private void CheckSheet_Incomes(SheetRec aSheet)
    {
      var incomes = aSheet.StructuredIncomes;

      // Month 0 means no dismissal date; for a dismissal on 15 June the month is 6, and the first
      // income in month 7 or later triggers one warning per sheet.
      var dismissMonth = fDismissDate.HasValue ? fDismissDate.Value.Month : 0;
      var dismissErrorReported = false;

      // All per-sheet sets are reset here, including fCheckSheet_Deducts used later by
      // CheckSheet_YDeducts.
      fCheckSheet_Incomes.Clear();
      fCheckSheet_Deducts.Clear();
      fCheckSheet_DisallowedIncomes.Clear();
      fCheckSheet_DisallowedMDeducts.Clear();

      // Running totals per limited deduction code across all incomes of the sheet, not per income
      // or per month.
      var sum501 = 0.00M;
      var sum502 = 0.00M;
      var sum503 = 0.00M;
      var sum504 = 0.00M;
      var sum505 = 0.00M;
      var sum506 = 0.00M;
      var sum507 = 0.00M;

      // An empty income list is an error, but the deduction and totals checks that follow still
      // run for the sheet.
      if (incomes.AllIncomesCount() == 0)
      {
        AddError(ErrorLevel.Error, "Отсутствуют сведения о доходах. Согласно действующему формату, список доходов должен быть непустым для каждой указанной ставки.", Place(aSheet));
      }

      foreach (var income in incomes.AllIncomes())
      {
        // The checks form an else-if chain, so an income without a code is not checked for its
        // sum, and a zero sum is reported instead of the negative-sum message.
        if (income.ID == 0)
        {
          AddError(ErrorLevel.Error, "Отсутствует код дохода.", Place(aSheet, income));
        }
        else if (income.Sum == 0.00M)
        {
          AddError(ErrorLevel.Error, "Отсутствует сумма дохода.", Place(aSheet, income));
        }
        else if (income.Sum < 0.00M)
        {
          AddError(ErrorLevel.Error, "Сумма дохода должна быть положительной.", Place(aSheet, income));
        }

        if (income.ID != 0)
        {
          // dismissErrorReported limits the dismissal warning to the first offending income of the
          // sheet.
          if (dismissMonth != 0 && !dismissErrorReported && income.Parent.MonthNum > dismissMonth)
          {
            AddError(ErrorLevel.Warning, "Дата увольнения сотрудника - " + Stable.StableToString(fDismissDate) + ". Имеются сведения о доходах, чей месяц выходит за этот предел.",
                     Place(aSheet, income));
            dismissErrorReported = true;
          }

          // The duplicate code check applies to residents only; for other statuses the set stays
          // empty.
          if (fResidendStatus == PfrResidentStatus.Resident && !fCheckSheet_Incomes.Add(new Tuple<int, int>(income.Parent.MonthNum, income.ID)))
          {
            AddError(ErrorLevel.Warning, "В данном месяце у сотрудника-резидента уже имеется запись о доходе с указанным кодом.", Place(aSheet, income));
          }

          // The dictionary call runs first and Add only for disallowed codes, so the set holds
          // only codes already reported; status None is skipped because CheckPersonalInfo already
          // reported it.
          if (fResidendStatus != PfrResidentStatus.None &&
              !NdflDicts.IsIncomeAllowed(income.ID, fResidendStatus, aSheet.Rate, fActualDate, true) &&
              fCheckSheet_DisallowedIncomes.Add(income.ID))
          {
            AddError(ErrorLevel.Warning, "Указанный код дохода не является допустимым для данного статуса, ставки и отчетного года.", Place(aSheet, income));
          }
        }

        // Deductions are checked even when the income has no code; missing code, zero sum and
        // negative sum are exclusive as for incomes.
        foreach (var deduct in income.Deducts)
        {
          if (deduct.ID == 0)
          {
            AddError(ErrorLevel.Error, "Отсутствует код вычета.", Place(aSheet, deduct));
          }
          else if (deduct.Sum == 0.00M)
          {
            AddError(ErrorLevel.Error, "Отсутствует сумма вычета.", Place(aSheet, deduct));
          }
          else if (deduct.Sum < 0.00M)
          {
            AddError(ErrorLevel.Error, "Сумма вычета должна быть положительной.", Place(aSheet, deduct));
          }

          // Without both codes neither the dictionary check nor the limited sums below can be
          // applied, so such deductions are left out of them but still count in the per-income sum
          // check.
          if (deduct.ID == 0 || income.ID == 0) continue;

          // Warned once per (income code, deduct code) pair on the sheet through the set.
          if (!NdflDicts.IsMonthDeductAllowed(income.ID, deduct.ID, fActualDate, true) && fCheckSheet_DisallowedMDeducts.Add(new Tuple<int, int>(income.ID, deduct.ID)))
          {
            AddError(ErrorLevel.Warning, "Указанный код вычета не является допустимым для данного кода дохода и отчетного года.", Place(aSheet, deduct));
          }

          // Вычеты с ограничением суммы - для контроля сумм
          switch (deduct.ID)
          {
            // Only codes 501 to 507 are accumulated; other deduct codes are not limited here.
            case  501: sum501 += deduct.Sum; break;
            case  502: sum502 += deduct.Sum; break;
            case  503: sum503 += deduct.Sum; break;
            case  504: sum504 += deduct.Sum; break;
            case  505: sum505 += deduct.Sum; break;
            case  506: sum506 += deduct.Sum; break;
            case  507: sum507 += deduct.Sum; break;
          }
        }

        // Контроль сумм вычетов в разрезе одного дохода
        switch (income.Deducts.Count)
        {
          case 0:
            break;

          // One deduction is compared directly and several by their sum; for example an income of
          // 3000 with deductions of 2000 and 1500 gives 3500 and an error at that income.
          case 1:
            if (income.Sum < income.Deducts[0].Sum)
            {
              AddError(ErrorLevel.Error,
                       "Сумма вычета (" + Stuff.FineMoneyString(income.Deducts[0].Sum) + ") превышает сумму дохода (" + Stuff.FineMoneyString(income.Sum) + ").",
                       Place(aSheet, income));
            }
            break;

          default:
            var sum = income.Deducts.Sum(x => x.Sum);
            if (income.Sum < sum)
            {
              AddError(ErrorLevel.Error,
                       "Сумма всех вычетов по данному доходу в данном месяце (" + Stuff.FineMoneyString(sum) + ") превышает сумму дохода (" + Stuff.FineMoneyString(income.Sum) + ").",
                       Place(aSheet, income));
            }
            break;
        }

        // Контроль суммы вычетов по кодам
        if (sum501 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "501", 4000.000M, sum501);
        // The limits are checked after each income against the running sheet totals, so once a
        // total passes its limit the error repeats on every later income; for example two incomes
        // each with 502 for 2500 reach 5000 at the second income and report there.
        if (sum502 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "502", 4000.000M, sum502);
        if (sum503 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "503", 4000.000M, sum503);
        if (sum504 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "504", 4000.000M, sum504);
        if (sum505 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "505", 4000.000M, sum505);
        if (sum506 >      4000.000M)  AddMonthDeductOverflowError(aSheet, income, "506", 4000.000M, sum506);
        if (sum507 >     10000.000M)  AddMonthDeductOverflowError(aSheet, income, "507", 10000.000M, sum507);
      }
    }

    /// <summary>
    /// Builds the limit message with the code, the limit and the accumulated total, placed at the
    /// income where the total was seen over the limit.
    /// </summary>
    private void AddMonthDeductOverflowError(SheetRec aSheet, StructuredIncomes.TIncome aIncome, string aDeductCode, decimal aLimit, decimal aRealSum)
    {
      AddError(ErrorLevel.Error, "Сумма всех вычетов по коду " + aDeductCode + " не должна превышать " +
                                 Stuff.FineMoneyString(aLimit) + ". Реальная сумма вычетов составляет " + Stuff.FineMoneyString(aRealSum) + ".", Place(aSheet, aIncome));
    }

    //-----------------------------------------------------

    private decimal GetTaxingIncome(SheetRec aSheet) // Облагаемая сумма дохода
    {
      var result = 0.00M;

      var incomes = aSheet.StructuredIncomes;
      foreach (var income in incomes.AllIncomes())
      {
        var deductsSum = income.DeductsSum();
        if (deductsSum <= income.Sum) result += income.Sum - deductsSum;
      }

      if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate))
      {
        var yDeductsSum = aSheet.TotalYDeduct_All;
        if (yDeductsSum <= result)
          result -= yDeductsSum;
        else
          result = 0.00M;
      }

      return RoundToCents(result);
    }

    //-----------------------------------------------------

    private void CheckSheet_YDeducts(SheetRec aSheet)
    {
      // The loop stops at the first failing rule for each entry, so an entry with a bad code is
      // never checked for sum, duplicates or limits.
      fCheckSheet_YDeducts.Clear();
      decimal monthlySum;

      foreach (var yDeduct in aSheet.YDeducts)
      {
        if (yDeduct.DeductID == 0)
        {
          AddError(ErrorLevel.Error, "Имеется запись, в которой не указан код вычета.", Place(aSheet, yDeduct));
          continue;
        }
        if (!NdflDicts.IsYearDeductAllowed(yDeduct.DeductID, fActualDate, true))
        {
          AddError(ErrorLevel.Error, "Неверный код вычета, либо указанный вычет не действует в данном отчетном периоде.", Place(aSheet, yDeduct));
          continue;
        }
        if (yDeduct.Sum == 0.00M)
        {
          AddError(ErrorLevel.Error, "Отсутствует сумма вычета.", Place(aSheet, yDeduct));
          continue;
        }
        if (yDeduct.Sum < 0.00M)
        {
          AddError(ErrorLevel.Error, "Сумма вычета должна быть положительной.", Place(aSheet, yDeduct));
          continue;
        }
        // Only entries with a valid code and a positive sum reach the duplicate check, so an
        // invalid first entry does not block a later one with the same code.
        if (!fCheckSheet_Deducts.Add(yDeduct.DeductID))
        {
          AddError(ErrorLevel.Error, "Запись с указанным кодом вычета уже имеется в списке вычетов.", Place(aSheet, yDeduct));
          continue;
        }

        // A positive value from the dictionary means the deduction has a fixed monthly amount;
        // zero skips both multiple checks.
        monthlySum = NdflDicts.GetYearDeductSum(yDeduct.DeductID, fActualDate, true);
        if (monthlySum > 0.00M)
        {
          // The sum must be a whole multiple of the monthly amount; with a monthly 1400, a sum of
          // 4200 gives remainder 0 and passes, while 4300 gives 100 and a warning.
          if (yDeduct.Sum.FPModulus(monthlySum) >= 0.005M)
          {
            AddError(ErrorLevel.Warning,
                     "Исходя из смысла данного вычета, сумма вычета (" + Stuff.FineMoneyString(yDeduct.Sum) + ") должна быть равной или кратной ежемесячной сумме этого вычета (" +
                     Stuff.FineMoneyString(monthlySum) + ").", Place(aSheet, yDeduct));
          }
          // A year covers at most twelve monthly amounts; with a monthly 1400 the cap is 16800, so
          // 18200 passes the multiple check but is warned here.
          if (yDeduct.Sum > 12 * monthlySum)
          {
            AddError(ErrorLevel.Warning,
                     "Исходя из смысла данного вычета, сумма вычета (" + Stuff.FineMoneyString(yDeduct.Sum) + ") не должна превышать 12-кратной ежемесячной суммы этого вычета (" +
                     Stuff.FineMoneyString(12 * monthlySum) + ").", Place(aSheet, yDeduct));
          }
        }

        // Code 311 has a fixed ceiling regardless of the dictionary monthly amount.
        if (yDeduct.DeductID == 311 && yDeduct.Sum > cMaxDeductSum311)
        {
          AddError(ErrorLevel.Error, "Сумма данного вычета не должна превышать " + Stuff.FineMoneyString(cMaxDeductSum311) + " руб.", Place(aSheet, yDeduct));
        }
      }
    }

    //-----------------------------------------------------

    private void CheckSheet_Notifs(SheetRec aSheet)
    {
      // Each notification is checked independently; all findings here are warnings.
      foreach (var notif in aSheet.Notifs)
      {
        if (notif.DocType == EnNdflNotifType.Unknown)
        {
          AddError(ErrorLevel.Error, "Не указан тип уведомления.", Place(aSheet, notif));
        }

        // An advance notification is meant for patent status, so it is warned about for any other
        // status.
        if (notif.DocType == EnNdflNotifType.AdvancesNotif && fResidendStatus != PfrResidentStatus.Patent)
        {
          AddError(ErrorLevel.Warning, "Указаны реквизиты уведомления, подтверждающего право на фиксированные авансовые платежи, для лица, не являющегося иностранным гражданином, работающим по патенту.", Place(aSheet, notif));
        }

        if (notif.Number.IsNullOrWhiteSpace())
        {
          AddError(ErrorLevel.Warning, "Не указан номер уведомления.", Place(aSheet, notif));
        }

        // The date is checked for range only when present; the range is from 01.01.2005 to today
        // inclusive of what BetweenDates accepts.
        if (notif.IssueDate.IsNullOrEmpty())
        {
          AddError(ErrorLevel.Warning, "Не указана дата уведомления.", Place(aSheet, notif));
        }
        else
          if (!notif.IssueDate.Value.BetweenDates(cDate_2005_1_1, DateTime.Today))
          {
            AddError(ErrorLevel.Warning,
                     "Дата выдачи уведомления (" + Stable.StableToString(notif.IssueDate) + ") должна находиться в пределах от 01.01.2005 до текущей даты (" +
                     Stable.StableToString(DateTime.Today) + ").",
                     Place(aSheet, notif));
          }

        // The tax office number is validated only when given; the validator returns its own
        // message text, which is reported as is.
        if (notif.ImnsNum.IsNullOrWhiteSpace())
        {
          AddError(ErrorLevel.Warning, "Не указан номер ИФНС в реквизитах уведомления.", Place(aSheet, notif));
        }
        else
          if (!B2Validators.ValidateImnsCode(notif.ImnsNum, out var str, @"Номер ИФНС, выдавшей уведомление,", false, true))
          {
            AddError(ErrorLevel.Warning, str, Place(aSheet, notif));
          }
      }

      // Property deductions and property notifications must come together: either one without the
      // other gives a warning.
      if (aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Property))
      {
        if (!aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif))
        {
          AddError(ErrorLevel.Warning, "При наличии имущественных вычетов необходимо указать сведения об уведомлении, подтверждающем право на имущественный вычет.",
                   Place(aSheet));
        }
      }
      else
        if (aSheet.HasNotifWithType(EnNdflNotifType.PropertyNotif))
        {
          AddError(ErrorLevel.Warning, "Имущественные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на имущественный вычет.", Place(aSheet));
        }

      // Only social deductions that require a notification demand one; if social deductions exist
      // but none require it, no warning is raised either way, and a social notification is flagged
      // only when the sheet has no social deductions at all.
      if (aSheet.HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory.Social))
      {
        if (!aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif))
        {
          AddError(ErrorLevel.Warning, "При наличии социальных вычетов (за исключением 326, 327) необходимо указать сведения об уведомлении, подтверждающем право на социальный вычет.",
                   Place(aSheet));
        }
      }
      else
        if (!aSheet.HasYDeductsWithCategory(EnNdflYDeductCategory.Social) && aSheet.HasNotifWithType(EnNdflNotifType.SocialNotif))
        {
          AddError(ErrorLevel.Warning, "Социальные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на социальный вычет.", Place(aSheet));
        }

      // For patent status with a non-zero advance payment exactly one advance notification is
      // expected; none and more than one each have their own warning.
      if (fResidendStatus == PfrResidentStatus.Patent && aSheet.AdvancePayment != 0.00M)
      {
        if (!aSheet.HasNotifWithType(EnNdflNotifType.AdvancesNotif))
        {
          AddError(ErrorLevel.Warning, "При наличии фиксированных авансовых платежей необходимо указать сведения об уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи (см. вкладку \"Уведомления\").",
                   Place(aSheet));
        }
        else
          if (aSheet.Notifs.Count(x => x.DocType == EnNdflNotifType.AdvancesNotif) > 1)
          {
            AddError(ErrorLevel.Warning, "Допускается указание сведений лишь об одном уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи.",
                     Place(aSheet));
          }
      }
    }

    //-----------------------------------------------------

    // Проверка "Общие суммы" и контрольные соотношения по суммам (у аннуляций секция не заполняется)
    private void CheckSheet_TotalSums(SheetRec aSheet, ref SheetRec.TIdealTaxes aIdeal)
    {
      // The zero-sheet warning is given only when the sheet has incomes, since an empty income
      // list was already reported as an error.
      if (aSheet.StructuredIncomes.AllIncomesCount() > 0)
        if (aSheet.IsZeroSheet())
        {
          AddError(ErrorLevel.Warning, "Справка является \"нулевой\" (все суммы в закладке \"Общие суммы\" равны нулю).", Place(aSheet));
        }

      var totalIncome = aSheet.TotalIncomesSum;
      var taxingIncome = aSheet.TaxingIncome;

      if (totalIncome < 0.00M)
        AddError(ErrorLevel.Error, "Общая сумма дохода (" + Stuff.FineMoneyString(totalIncome) + ") не может быть отрицательной.", Place(aSheet));
      if (taxingIncome < 0.00M)
        AddError(ErrorLevel.Error, "Облагаемая сумма дохода (" + Stuff.FineMoneyString(taxingIncome) + ") не может быть отрицательной.", Place(aSheet));
      // Taxable income may not exceed total income; both must be non-negative, and each breach is
      // reported separately.
      if (taxingIncome > totalIncome)
        AddError(ErrorLevel.Error, "Облагаемая сумма дохода (" + Stuff.FineMoneyString(taxingIncome) + ") превышает общую сумму дохода (" + Stuff.FineMoneyString(totalIncome) + ").", Place(aSheet));

      // For patent workers the advance payments may not exceed the computed tax; for example
      // advances of 5000 against a computed tax of 4200 give a warning.
      if (fResidendStatus == PfrResidentStatus.Patent && aSheet.AdvancePayment > aSheet.CalculTax)
      {
        AddError(ErrorLevel.Warning, "Сумма фиксированных авансовых платежей (" + Stuff.FineMoneyString(aSheet.AdvancePayment) + ") превышает сумму исчисленного налога (" +
                                     Stuff.FineMoneyString(aSheet.CalculTax) + ").",
                 Place(aSheet));
      }

      // When automatic calculation is on, the entered totals are not compared with the ideal
      // values; otherwise each of the four totals is compared with a tolerance of 0.003.
      if (!aSheet.AutoCalcTax)
      {
        CheckTotalSum(aSheet, aSheet.TaxingIncome, aIdeal.TaxingIncome, "облагаемая сумма дохода");
        CheckTotalSum(aSheet, aSheet.CalculTax, aIdeal.CalculTax, "сумма исчисленного налога");
        CheckTotalSum(aSheet, aSheet.OvertakenTax, aIdeal.OvertakenTax, "сумма излишне удержанного налога");
        CheckTotalSum(aSheet, aSheet.NonTakenTax, aIdeal.NonTakenTax, "не удержанная сумма налога");
      }

      // Tax sums are expected in whole roubles; these five checks run whether or not automatic
      // calculation is on.
      CheckTaxSumForZeroCents(aSheet, aSheet.CalculTax, "Сумма исчисленного налога");
      CheckTaxSumForZeroCents(aSheet, aSheet.TakenTax, "Сумма удержанного налога");
      CheckTaxSumForZeroCents(aSheet, aSheet.OvertakenTax, "Сумма излишне удержанного налога");
      CheckTaxSumForZeroCents(aSheet, aSheet.NonTakenTax, "Не удержанная сумма налога");
      CheckTaxSumForZeroCents(aSheet, aSheet.TransferredTax, "Сумма перечисленного налога");

      // "NonTakenTax" должно быть равно "NonTakenIncome"*"Rate"
      if (aSheet.NonTakenIncome != 0.00M && aSheet.NonTakenTax != 0.00M)
      {
        // Applied only when both values are non-zero; with a non-withheld income of 1000 at rate
        // 13 the expected tax is 130, and both sides are rounded to roubles before comparing.
        var tax = RoundToRoubles(aSheet.NonTakenIncome * aSheet.Rate / 100);
        if (tax != RoundToRoubles(aSheet.NonTakenTax))
          AddError(ErrorLevel.Warning, "\"Не удержано налога\" должно быть равно \"Сумме дохода, с которой не удержан налог\" * ставку. Ожидаемая сумма \"Не удержано налога\": " +
                                       Stuff.FineMoneyString(tax) + ", сумма в документе: " + Stuff.FineMoneyString(aSheet.NonTakenTax) + ".", Place(aSheet));
      }
    }

    private void CheckTotalSum(SheetRec aSheet, decimal aRealValue, decimal aIdealValue, string aName)
    {
      // The tolerance of 0.003 passes differences below a third of a kopeck; 1300.00 against
      // 1300.01 is reported.
      if (Math.Abs(aRealValue - aIdealValue) > 0.003M)
        AddError(ErrorLevel.Warning, "Указанная " + aName + " (" + Stuff.FineMoneyString(aRealValue) + ") не совпадает с расчетной (" + Stuff.FineMoneyString(aIdealValue) + ").", Place(aSheet));
    }

    private void CheckTaxSumForZeroCents(SheetRec aSheet, decimal aValue, string aName)
    {
      // A warning is given when DistanceToRounded returns 0.005 or more; the message tells the
      // user that the export will round the sum.
      if (aValue.DistanceToRounded() >= 0.005M) AddError(ErrorLevel.Warning, aName + " (" + Stuff.FineMoneyString(aValue) +
                                                                             ") должна быть указана в рублях (без копеек). Выгружаемая сумма будет округлена.", Place(aSheet));
    }

    //-----------------------------------------------------

    private void ReindexSheetsForErrorsLocation()
    {
      // Indices are reset first because the same sheet objects are reindexed for each person pass,
      // and the outer loop relies on 0 to mean not yet numbered.
      foreach (var sheet in fRec.Sheets) sheet.Index = 0;

      var count = fRec.Sheets.Count;
      // Sheets whose rate is unique keep index 0; repeated rates are numbered 1, 2, 3 in order.
      // For rates [13, 15, 13, 13] the result is [1, 0, 2, 3], so Place shows "Ставка 13% [2]" for
      // the third sheet.
      for (var srcIndex = 0; srcIndex < count - 1; srcIndex++)
      {
        var srcRecord = fRec.Sheets[srcIndex];

        if (srcRecord.Index != 0) continue; // Данная запись уже была обработана (т.к. является дубликатом), пропускаем её

        var rate = srcRecord.Rate;
        var nextIndex = 1;
        for (var aTmpIndex = srcIndex + 1; aTmpIndex < count; aTmpIndex++)
        {
          var tmpRecord = fRec.Sheets[aTmpIndex];
          if (tmpRecord.Rate == rate)
          {
            srcRecord.Index = 1;
            nextIndex++;
            tmpRecord.Index = nextIndex;
          }
        }
      }
    }

    /// <summary>
    /// The bracketed index appears only for sheets that share their rate with another sheet of the
    /// same person.
    /// </summary>
    private string Place(SheetRec aSheet)
    {
      return "Ставка " + aSheet.Rate + "%" + (aSheet.Index > 0 ? " [" + aSheet.Index + "]" : "");
    }

    /// <summary>
    /// Adds the month and, when the income has a code, the income code as shown to the user,
    /// converted from the ID by the dictionary.
    /// </summary>
    private string Place(SheetRec aSheet, StructuredIncomes.TIncome aIncome)
    {
      return Place(aSheet) + ", месяц " + aIncome.Parent.MonthNum + (aIncome.ID != 0 ? ", код дохода " + NdflDicts.IncomeIDToCode(aIncome.ID) : "");
    }

    /// <summary>
    /// Deductions are placed through their parent income, so the location names rate, month, income
    /// code and deduct code.
    /// </summary>
    private string Place(SheetRec aSheet, StructuredIncomes.TDeduct aDeduct)
    {
      return Place(aSheet, aDeduct.Parent) + (aDeduct.ID != 0 ? ", код вычета " + NdflDicts.DeductIDToCode(aDeduct.ID) : "");
    }

    /// <summary>
    /// Year deductions live on the deductions tab, so the location names that tab instead of a
    /// month.
    /// </summary>
    private string Place(SheetRec aSheet, YDeductRec aYDeduct)
    {
      return Place(aSheet) + ", вкладка \"Вычеты\"" + (aYDeduct.DeductID!=0 ? ", код вычета " + NdflDicts.DeductIDToCode(aYDeduct.DeductID) : "");
    }

    private string Place(SheetRec aSheet, NotifRec aNotif)
    {
      // An entirely blank notification can only be placed by its tab; otherwise the number, date
      // and tax office are appended when present.
      if (aNotif.Number.IsNullOrWhiteSpace() && aNotif.IssueDate == null && aNotif.ImnsNum.IsNullOrWhiteSpace()) return Place(aSheet) + ", вкладка \"Уведомления\"";
      return Place(aSheet) +
             ", уведомление"
              + (aNotif.Number.NotNullOrEmpty() ? " номер " + aNotif.Number : "")
              + (aNotif.IssueDate!=null ? " от " + Stable.StableToString(aNotif.IssueDate) : "")
              + (aNotif.ImnsNum.NotNullOrEmpty() ? " в " + aNotif.ImnsNum : "");
    }

    //=========================================================================
    //    РАЗДЕЛ 2
    //=========================================================================

    private void S2Check_Start()
    {
      // A fresh dictionary per run; fRateUsedItemsCount is also reset, though
      // S2Check_ProcessSubdoc resets it again for every sheet.
      fRateKbkItems = new Dictionary<Tuple<decimal, int>, S2CalcRec>();
      fRateUsedItemsCount = 0;
    }

    //-------------------------------------------------------------------------

    private void S2Check_ProcessSubdoc(RootRec aRec)
    {
      // Persons with no resident status add nothing to Section 2, since the KBK and tax code
      // lookup needs the status.
      if (aRec.ResidentStatus == null) return;
      var status = aRec.ResidentStatus.Value;

      foreach (var sheet in aRec.Sheets)
      {
        var rate = sheet.Rate;
        var dividentCalculTax = 0.00M; // Исчислено с дивидентов
        // The used-entries list is per sheet, so PersonsCount below counts once per sheet for each
        // entry the sheet touched.
        fRateUsedItemsCount = 0; // очищаем перед циклом по доходам


        var incomes = sheet.StructuredIncomes;

        foreach (var income in incomes.AllIncomes())
        {
          S2CalcRec curItem = null;
          bool isDivident = false;
          decimal dividentSum = 0;
          decimal dividentDeductSum = 0;

          // The dictionary maps income code, status, rate and date to a tax code and a KBK; an
          // income with code 0 is looked up and added like any other.
          NdflDicts.GetKbkAndTaxCodeByIncome(income.ID, status, rate, fActualDate, true, out var curTaxCode, out var curKbk);

          // The KBK of an entry is the one returned for the income that created it; later incomes
          // with the same rate and tax code add to it whatever KBK they map to.
          var dictKey = new Tuple<decimal, int>(rate, curTaxCode); // ! Разделяем по ставке и коду налогового органа, без учета КБК
          curItem = fRateKbkItems.GetValueDef(dictKey);
          if (curItem == null)
          {
            curItem = new S2CalcRec {Rate = rate, TaxCode = curTaxCode, Kbk = curKbk};
            fRateKbkItems.Add(dictKey, curItem);
          }

          {
            // Временная коллекция записей, затронутых текущей справкой
            var alreadyInArray = false;
            // A linear search by reference keeps each entry in the used list once, however many
            // incomes of the sheet map to it.
            for (var m = 0; m < fRateUsedItemsCount; m++) if (ReferenceEquals(curItem, fRateUsedItems[m])) alreadyInArray = true;
            if (!alreadyInArray)
            {
              fRateUsedItemsCount++;
              fRateUsedItems[fRateUsedItemsCount - 1] = curItem;
            }
          }

          curItem.IncomeSum += income.Sum;

          // Codes not listed in any case add to IncomeSum only; 1010 also marks the income for the
          // dividend tax computed after its deductions.
          switch (income.ID)
          {
            case 1010: // Дивиденды
              isDivident = true;
              curItem.Income_Dividents += income.Sum;
              dividentSum = income.Sum;
              break;

            case 2000:
            case 2002:
            case 2003:
            case 2012:
            case 2013:
            case 2014:
            case 2300:
            case 2530:
            case 2760:
            case 2762:
              curItem.Income_Work += income.Sum;
              break;

            case 2001:
            case 2010:
              curItem.Income_Civil += income.Sum;
              break;
          }

          // Deductions with no code or a zero sum are left out of MDeductSum, matching the way
          // CheckSheet_Incomes treats them.
          foreach (var deduct in income.Deducts)
          {
            if (deduct.ID != 0 && deduct.Sum != 0.00M)
            {
              curItem.MDeductSum += deduct.Sum;
              if (isDivident) dividentDeductSum += deduct.Sum;
            }
          }

          // Tax on each dividend income is computed on its own and rounded to roubles before
          // summing; a dividend of 10000 with 1000 deducted at rate 13 gives 1170, and deductions
          // above the income give 0.
          if (isDivident) // Исчисленный налог с дивидентов
          {
            dividentSum = Math.Max(dividentSum - dividentDeductSum, 0.00M);
            dividentCalculTax += RoundToRoubles(dividentSum * rate / 100);
          }
        }

        // Each entry the sheet touched gets one more person, so a sheet with incomes under two tax
        // codes adds one to both entries.
        for (var i = 0; i < fRateUsedItemsCount; i++) fRateUsedItems[i].PersonsCount++; // Учитываем физлицо в каждой затронутой записи

        // Определяем запись, к которой относятся годовые вычеты и итоговые суммы налога
        // 1) Выбираем 13% с кодом 1205, если такой нету - 15% с кодом 1320
        // 2) Если нет ни той, ни другой, берем первую доступную
        S2CalcRec entry = null;
        // All entries touched by one sheet share the sheet's rate, so for a 13% sheet this finds
        // the entry with tax code 1205, for a 15% sheet the one with 1320, and for other rates
        // nothing.
        for (var aTmpIndex = 0; aTmpIndex < fRateUsedItemsCount; aTmpIndex++)
        {
          var aTmpRec = fRateUsedItems[aTmpIndex];
          if (aTmpRec.Rate == 13M)
          {
            if (aTmpRec.TaxCode != 1205) continue;
            entry = aTmpRec;
            break;
          }

          if (aTmpRec.Rate == 15M)
            if (aTmpRec.TaxCode == 1320)
            {
              entry = aTmpRec;
              break;
            }
        }

        // Without such an entry the first touched entry is used; if the sheet had no incomes
        // nothing was touched, and its year deductions and tax sums are not added anywhere.
        if (entry == null && fRateUsedItemsCount > 0) entry = fRateUsedItems[0];

        // Вычеты
        if (entry != null)
          if (NdflDicts.IsAnyYearDeductAllowed(rate))
            foreach (var yDeduct in sheet.YDeducts)
              entry.YDeductSum += yDeduct.Sum;

        // Суммы налога
        if (entry != null)
        {
          // Tax sums from the sheet are added to the chosen entry only, and each running total is
          // rounded to roubles after every addition.
          entry.CalculTax = RoundToRoubles(entry.CalculTax + sheet.CalculTax);
          entry.CalculTaxDividents = RoundToRoubles(entry.CalculTaxDividents + dividentCalculTax);
          entry.AdvancePayment = RoundToRoubles(entry.AdvancePayment + sheet.AdvancePayment);
          entry.TakenTax = RoundToRoubles(entry.TakenTax + sheet.TakenTax);
          entry.NonTakenTax = RoundToRoubles(entry.NonTakenTax + sheet.NonTakenTax);
          entry.OvertakenTax = RoundToRoubles(entry.OvertakenTax + sheet.OvertakenTax);
        }
      }
    }

    //=========================================================================

    private Dictionary<Tuple<decimal, string>, S2CalcRec> CollectUserSection2() // Собрать сведения из Раздела 2
    {
      var result = new Dictionary<Tuple<decimal, string>, S2CalcRec>();
      // Section 2 is read sheet by sheet from the form cells, one rate and KBK per sheet; the cell
      // identifiers are passed to fKpr as they stand.
      var wsCnt = fKpr.GetSheetsCount(2); // Строки исходим по количеству листов
      for (var ws = 0; ws < wsCnt; ws++)
      {
        // Money, rate and count cells are read with the typed getters of fKpr for sheet ws.
        var rate = fKpr.GetDecimal("020000100003", ws, 0); // Формат 0-0.00
        var kbk = fKpr.GetString("020000200003", ws, 0);
        var sumRetAgent = fKpr.GetMoney("020001800003", ws, 0);

        // A sheet without a rate cannot be matched, so it is reported with its 1-based number and
        // left out of the result.
        if (rate == 0)
        {
          AddStdError(cSection2Caption, ErrorLevel.Warning, "Лист " + (ws + 1) + ": Не указана ставка.", (ws + 1).ToString());
          continue;
        }

        var rateKbkKey = new Tuple<decimal, string>(rate, kbk);

        // Only the first sheet with a given rate and KBK is kept; later ones are reported and
        // skipped, so their sums are never compared.
        if (result.ContainsKey(rateKbkKey))
        {
          AddStdError(cSection2Caption, ErrorLevel.Warning,
                      "Лист " + (ws + 1) + ": Ставка " + rate + "% КБК '" + kbk + "' встречаются более одного раза. Проверяется только первая встреченная запись.", (ws + 1).ToString());
          continue;
        }

        // MDeductSum, YDeductSum and TaxCode stay at their defaults for user rows; only the fields
        // read from the cells are compared.
        var rec = new S2CalcRec {Rate = rate, Kbk = kbk};

        // Формат 0-0.00
        rec.IncomeSum =             fKpr.GetMoney("020000500003", ws, 0);   // Общая сумма дохода работника в Российской Федерации, облагаемая по ставке, указанной в строке 100
        rec.Income_Dividents =      fKpr.GetMoney("020000700003", ws, 0);   // Сумма дохода, начисленная в виде дивидендов, в отношении которой применяется налоговая ставка, указанная в строке 100
        rec.Income_Work =           fKpr.GetMoney("020000800003", ws, 0);
        rec.Income_Civil =          fKpr.GetMoney("020000900003", ws, 0);
        rec.PersonsCount =          fKpr.GetInt("020001000003", ws, 0);     // Количество физических лиц – получателей дохода, которым начислены выплаты по строке 110
        rec.TotalDeductSum =        fKpr.GetMoney("020001100003", ws, 0);   // Общая сумма вычетов
        rec.CalculTax =             fKpr.GetMoney("020001200003", ws, 0);
        rec.CalculTaxDividents = fKpr.GetMoney("020001300003", ws, 0);  // Сумма начисленного налога с дохода в виде дивидендов
        rec.AdvancePayment =        fKpr.GetMoney("020001400003", ws, 0);
        rec.TakenTax =              fKpr.GetMoney("020001500003", ws, 0);
        rec.NonTakenTax =           fKpr.GetMoney("020001600003", ws, 0);
        rec.OvertakenTax =          fKpr.GetMoney("020001700003", ws, 0);
        rec.SumRetAgent =           sumRetAgent;

        result.Add(rateKbkKey, rec);
      }

      return result;
    }

    //-------------------------------------------------------------------------

    // Отсортировать fRateKbkItems и подсчитать общую сумму вычетов
    private void SortAndProcessYDeductsOnCollectedRateKbkItems()
    {
      // Builds the order 13% with tax code 1205, 15% with 1320, other 13%, other 15%, then all
      // other rates; within each group the dictionary enumeration order is kept.
      fSortedRateKbkItems = new List<S2CalcRec>();

      foreach (var lSheetRec in fRateKbkItems.Values)
        if (lSheetRec.Rate == 13M)
          if (lSheetRec.TaxCode == 1205)
            fSortedRateKbkItems.Add(lSheetRec);

      foreach (var receivedKbkItem in fRateKbkItems.Values)
        if (receivedKbkItem.Rate == 15M)
          if (receivedKbkItem.TaxCode == 1320)
            fSortedRateKbkItems.Add(receivedKbkItem);

      foreach (var lSheetRec in fRateKbkItems.Values)
        if (lSheetRec.Rate == 13M)
          if (lSheetRec.TaxCode != 1205)
            fSortedRateKbkItems.Add(lSheetRec);

      foreach (var receivedKbkItem in fRateKbkItems.Values)
        if (receivedKbkItem.Rate == 15M)
          if (receivedKbkItem.TaxCode != 1320)
            fSortedRateKbkItems.Add(receivedKbkItem);

      foreach (var lSheetRec in fRateKbkItems.Values)
        if (lSheetRec.Rate != 13M)
          if (lSheetRec.Rate != 15M)
            fSortedRateKbkItems.Add(lSheetRec);

      // The total deduction of each aggregate is its month deductions plus the year deductions
      // assigned to it in S2Check_ProcessSubdoc.
      foreach (var lSheetRec in fSortedRateKbkItems)
      {
        lSheetRec.TotalDeductSum = lSheetRec.MDeductSum + lSheetRec.YDeductSum;
      }
    }

    //-------------------------------------------------------------------------

    private void S2Check_Finish()
    {
      // Aggregates must be final before the user rows are read and compared.
      SortAndProcessYDeductsOnCollectedRateKbkItems();
      fUserSection2 = CollectUserSection2();

      // Flags are cleared before matching, so any row left unflagged after the loop below has no
      // matching aggregate.
      foreach (var lSheetRec in fUserSection2.Values)
        lSheetRec.Flag = false;

      foreach (var aCalcRecord in fRateKbkItems.Values)
      {
        // Aggregates are matched by rate and KBK, the key of the user rows, although they were
        // built by rate and tax code.
        var rateKbkKey = new Tuple<decimal, string>(aCalcRecord.Rate, aCalcRecord.Kbk);
        var prefix = "Ставка " + aCalcRecord.Rate + "% КБК '" + aCalcRecord.Kbk + "'";

        // A missing user row is only a warning; the aggregate is then not compared any further.
        var userRec = fUserSection2.GetValueDef(rateKbkKey);

        if (userRec == null)
        {
          AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ": Имеется в справках о доходах, но отсутствует в Разделе 2.");
        }
        else
        {
          userRec.Flag = true; // Ставка+КБК присутствует и в НДФЛ и в Разделе 2

          // Money lines are compared with cMoneyTolerance; the user value and the rebuilt value
          // are passed separately so the message can show both sides.
          if (Math.Abs(aCalcRecord.IncomeSum - userRec.IncomeSum) > cMoneyTolerance)
            AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ", стр. 110 Общая сумма дохода: Не совпадает сумма из Р.2 и справок о доходах.", null, null,
                        null, userRec.IncomeSum.ToString(), "=", aCalcRecord.IncomeSum.ToString());

          if (Math.Abs(aCalcRecord.Income_Dividents - userRec.Income_Dividents) > cMoneyTolerance)
            AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ", стр. 111 сумма дохода, начисленная в виде дивидендов: Не совпадает сумма из Р.2 и справок о доходах.",
                        null, null, null, userRec.Income_Dividents.ToString(), "=", aCalcRecord.Income_Dividents.ToString());

          // The person count has no tolerance; any difference is reported.
          if (aCalcRecord.PersonsCount != userRec.PersonsCount)
            AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ", стр. 120 кол-во физлиц, получивших доход: Не совпадает количество из Р.2 и справок о доходах.", null,
                        null, null, userRec.PersonsCount.ToString(), "=", aCalcRecord.PersonsCount.ToString());

          if (Math.Abs(aCalcRecord.CalculTax - userRec.CalculTax) > cMoneyTolerance)
            AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ", стр. 140 Исчислено налога: Не совпадает сумма из Р.2 и справок о доходах.", null, null, null,
                        userRec.CalculTax.ToString(), "=", aCalcRecord.CalculTax.ToString());

          if (Math.Abs(aCalcRecord.NonTakenTax - userRec.NonTakenTax) > cMoneyTolerance)
            AddStdError(cSection2Caption, ErrorLevel.Warning, prefix + ", стр. 170 Не удержано налога: Не совпадает сумма из Р.2 и справок о доходах.", null, null, null,
                        userRec.NonTakenTax.ToString(), "=", aCalcRecord.NonTakenTax.ToString());
        }
      }

      // Each user row not matched by an aggregate is reported once with its rate and KBK.
      foreach (var lSheetRec in fUserSection2.Values)
        if (!lSheetRec.Flag)
          AddStdError(cSection2Caption, ErrorLevel.Warning,
                      "Ставка " + lSheetRec.Rate + "% КБК '" + lSheetRec.Kbk + "': такая комбинация ставки и КБК имеется в Разделе 2, но не найдена в справках о доходах.");
    }
  }
}
