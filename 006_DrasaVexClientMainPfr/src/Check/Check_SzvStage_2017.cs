/*
 * Checks one SZV-STAZH (2017) document record by record and reports every problem through AddError
 * with a location label built by the Place overloads. DoChecking fixes the document year window,
 * then CheckPersonalRecords reads each subdocument of the type chosen by fIsPension and hands it
 * to CheckSubdoc. CheckSubdoc resets the per-person state, picks the date window
 * (fActualBeg/fActualEnd) from the correction type, and only then runs the pension-fund and stage
 * checks, which depend on that window. CheckStage walks its benefit periods through CheckLhota,
 * which checks dictionary codes and numeric ranges. The current stage, benefit period and their
 * ordinals live in fields so the Place labels can name them without extra parameters.
 */
#region using...

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain;
using DevExpress.XtraBars;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;

#endregion

namespace DrasaVex.Client.Main.Pfr.Check
{
  // Проверяет документ "Сведения от страхователя для индивидуального (персонифицированного) учета на выплату накопительной пенсии и назначение срочной пенсионной выплаты (СТАЖ) – SZV-THAZH (2017)".
  class Check_SzvStage_2017 : PfrCheckBase
  {
    #region Этапы преобразования

    // Проверяемый код

    private RootRec fRec;

    // Эталонный код

    private RootRec fOptRec;

    /// <summary>
    /// True for the pension-setting variant: it selects which subdocument type is read, which
    /// correction types are accepted, and whether pension-fund payment records are checked.
    /// </summary>
    private bool fIsPension;

    // Текущий обрабатываемый стажевый блок

    private StageRec fCurrStage;

    /// <summary>
    /// One-based ordinal of the stage within the current subdocument, reset to 0 before each
    /// subdocument's stage loop and shown in Place labels.
    /// </summary>
    private int fCurrStageNum; // Его порядковый номер

    // Текущий обрабатываемый льготный блок

    private LhotaRec fCurrLhota;

    /// <summary>
    /// One-based ordinal within the current stage only, reset at the start of every CheckStage, so
    /// numbering restarts for each stage.
    /// </summary>
    private int fCurrLhotaNum; // Его порядковый номер

    /// <summary>
    /// Makes the dismissal-date warning for stages appear at most once per subdocument; CheckSubdoc
    /// clears it before the stage loop.
    /// </summary>
    private bool fWasOverdismissingStageReported;

    /// <summary>
    /// Loaded per subdocument from the person's record; null means no dismissal comparison is made.
    /// </summary>
    private DateTime? fDismissDate; // Дата увольнения работника
    #endregion

    #region Common Properties

    /// <summary>
    /// The flag is fixed for the checker's lifetime, so one instance checks only one of the two
    /// document variants.
    /// </summary>
    public Check_SzvStage_2017(bool aIsPension)
    {
      fIsPension = aIsPension;
    }

    #endregion

    #region Main Workflow

    /// <summary>
    /// Order matters: the year window fields must be set before CheckPersonalRecords, because
    /// CheckSubdoc copies them into the actual window for source and pension-setting records.
    /// </summary>
    protected override void DoChecking()
    {
      // Подготовка основных объектов функции проверки

      fProgressBlock.SetAppearance(true, 1, 0);
      fProgressBlock.StopEnabled = true;

      // Выполнение

      fProgressBlock.Position = 0;

      // Prepared before the subdocument loop, where CheckSubdoc calls CheckSnilsForUniquity for
      // each record.
      InitInnSnilsUniqueChecking();

      // Without a period start the reporting year cannot be taken, so checking stops with a
      // critical error instead of producing per-record messages.
      if (fDoc.Period.BeginDate.IsNullOrEmpty())
        throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

      // Вычитываем эталонный подтип

      fOptRec = fDocContext.GetSpecialSubdoc("static", Domain.Enums.PfrSubDocType.SzvStage2017_Def, false) as RootRec;

      // Определение текущего отчетного периода

      fDocYear = fDoc.Period.Year;
      fDocMonth = 1;

      // The window always spans the whole calendar year, e.g. year 2017 gives 2017-01-01 to
      // 2017-12-31.
      fDocBeg = new DateTime(fDocYear, 1, 1);
      fDocEnd = new DateTime(fDocYear, 12, 31);

      // Проверка документа

      CheckForPfrAttributes();
      CheckPersonalRecords();
    }

    // Выполняет обработку подтипов спецификаций

    private void CheckPersonalRecords()
    {
      // Чтение списка данных стажа

      PfrDocContext.QuerySubdocsCollection lLst = fDocContext.QuerySubdocs("main", new List<Domain.Enums.PfrSubDocType>() { fIsPension ? Domain.Enums.PfrSubDocType.SzvStagePension2017 : Domain.Enums.PfrSubDocType.SzvStage2017 }, false);

      // Детальная проверка выбранных данных стажа
      int i = lLst.Count;
      // j counts processed subdocuments for the progress bar; with i = 3 the bar shows 0.325, 0.55
      // and 0.775, since dividing by i + 1 keeps it below 1.0 inside the loop.
      int j = 0;

      fProgressBlock.Position = 0.10;

      RootRec lRec;

      foreach (SubDocBaseItem lSubDoc in lLst)
      {
        j++;

        fProgressBlock.Position = 0.10 + 0.90 * j / (i + 1);
        if (fProgressBlock.IsStopPressed(true)) throw UserBreak();

        // Чтение проверяемого подтипа данных стажа
        lRec = fDocContext.ReadSubDoc(lSubDoc.ID, false) as RootRec;

        // Keeps the record being checked available in a field for the duration of its check; it is
        // cleared after the loop.
        fRec = lRec;

        // Установка текущего обрабатываемого подтипа данных стажа
        SetCurentSubDoc(lSubDoc.ID, lSubDoc.PersonID, lRec);

        // Проверка текущего подтипа данных стажа
        CheckSubdoc(lRec, lSubDoc);
      }

      fRec = null;

      // Снятие текущего обрабатываемого подтипа данных стажа
      UnsetCurrentSubDoc();
    }

    #endregion

    #region Sunbdoc check

    /// <summary>
    /// Проверяет подтип данных стажа
    /// </summary>
    /// <param name="aRec">Данные Стажа</param>
    private void CheckSubdoc(RootRec aRec, SubDocBaseItem aSubDoc)
    {
      // Reset before the lookup so a previous person's dismissal date never applies to a
      // subdocument without a person.
      fDismissDate = null;

      if (aSubDoc.PersonID.NotEmpty())
        fDismissDate = Domain.Queries.WcfPfrPersonQueries.GetPfrPersonDismissDate_Solo(aSubDoc.PersonID);

      CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);

      CheckSnils(aRec.Snils, EnSnilsCheck.None);

      // The uniqueness key combines the numeric correction type with the correction year (year
      // omitted for source data), so the same SNILS may appear once per type-and-year combination
      // but a repeat within one is critical.
      CheckSnilsForUniquity(aRec.Snils, ((int)aRec.CorrType).StableToString() + "_" + (aRec.CorrType != Domain.Enums.PfrCorrType.Source ? aRec.CorrYear.StableToString() : ""), ErrorLevel.Critical);

      // К отчетному году относятся стажевые блоки и льготные периоды с датами до дат начала и окончания отчетного года
      switch (aRec.CorrType)
      {
        case Domain.Enums.PfrCorrType.Additional:
          // Only a plausible year replaces the window; e.g. CorrYear 2015 gives 2015-01-01 to
          // 2015-12-31, while 0 falls back to the document year and is reported as missing below.
          if (aRec.CorrYear > 2000)
          {
            fActualYear = aRec.CorrYear;
            fActualBeg = new DateTime(fActualYear, 1, 1);
            fActualEnd = new DateTime(fActualYear, 12, 31);
          }
          else
          {
            // До исправления формата справочника ошибочных значений
            fActualYear = fDocYear;
            fActualBeg = fDocBeg;
            fActualEnd = fDocEnd;
          }
          break;
        case Domain.Enums.PfrCorrType.PensionSetting:
        case Domain.Enums.PfrCorrType.Source:
        default:
          fActualYear = fDocYear;
          fActualBeg = fDocBeg;
          fActualEnd = fDocEnd; 
          break;
      }

      
      // Проверяем, верно ли указан тип сведений
      switch (aRec.CorrType)
      {
        case Domain.Enums.PfrCorrType.Source:
          if (fIsPension == true)
            AddError(ErrorLevel.Critical, "Тип сведений для данного документа должен быть \"Назначение пенсии\".");
          break;
        case Domain.Enums.PfrCorrType.Additional:
          if (fIsPension == true)
            AddError(ErrorLevel.Critical, "Тип сведений для данного документа должен быть \"Назначение пенсии\".");
          else
          {
            // Zero is critical, while any year before 2016 only warns; note that the window switch
            // above already used such a year if it exceeded 2000.
            if (aRec.CorrYear == 0)
              AddError(ErrorLevel.Critical, "Не указан год, за который подаются дополняющие сведения.");
            else if (aRec.CorrYear < 2016)
              AddError(ErrorLevel.Warning, "Год, за который подаются дополняющие сведения, должен быть больше 2016.");
          }
          break;
        case Domain.Enums.PfrCorrType.PensionSetting:
          if (fIsPension == false)
            AddError(ErrorLevel.Critical, "Тип сведений для данного документа должен быть \"Исходные\" или \"Дополняющие\".");
          break;
      }

      // Runs after the window is set, because pension-fund periods are compared against fActualBeg
      // and fActualEnd.
      if (fIsPension == true)
      {
        // Для сведений на назначение пенсии проверяем записи о платежах по договорам с НПФ
          CheckPensionData(aRec);
      }

      fWasOverdismissingStageReported = false;

      // Обходим стажевые блоки

      bool lCanBeAfterAdditionalyA = false;

      // Limits the block-order warning to the first offending stage in the subdocument.
      bool lGoOnMessageWasAlreadyGiven = false;

      fCurrStageNum = 0;
      fCurrLhotaNum = 0;

      // Each stage is checked in full before the order rule is evaluated for it, so its errors
      // come before any order warning.
      foreach (StageRec lStage in aRec.StageRecs)
      {
        fCurrStageNum++;
        fCurrStage = lStage;
        CheckStage(lStage);

        // Проверка на позицию блоков в документе
        if (lGoOnMessageWasAlreadyGiven == false)
        {
          // A stage counts as a contract stage if any of its benefit periods carries one of the
          // three codes; a stage with no benefit periods counts as a non-contract stage.
          bool lIsAdditionalyA_VDOGOVORECurrent =

            lStage.LhotaRecs.Any(x => x.StageAdd == "ДОГОВОР" || x.StageAdd == "НЕОПЛДОГ" || x.StageAdd == "НЕОПЛАВТ");

          if (lIsAdditionalyA_VDOGOVORECurrent == true)
          {
            // Contract stages must all come first: e.g. plain, then contract, warns at the second
            // stage, while contract, contract, plain does not warn.
            if (lCanBeAfterAdditionalyA == true)
            {
              AddError(ErrorLevel.Warning, "Если поле \"Доп. сведения\" содержит значения ДОГОВОР, НЕОПЛДОГ или НЕОПЛАВТ, то блок \"Стажевый период\" с таким полем должен быть расположен до любого блока \"Стажевый период\" без значений ДОГОВОР, НЕОПЛДОГ, НЕОПЛАВТ в этом поле.", Place(lStage));
              lGoOnMessageWasAlreadyGiven = true;
            }
          }
          else
          {
            lCanBeAfterAdditionalyA = true;
          }
        }
      }

      fCurrStage = null;
    }

    /// <summary>
    /// Проверяет стажевый блок
    /// </summary>
    /// <param name="aStage">Стажевый блок</param>
    private void CheckStage(StageRec aStage)
    {
      // Only a stage with both dates goes on to range and dismissal checks; its benefit periods
      // are checked in every case.
      if (aStage.BegDate == null && aStage.EndDate == null)
        AddError(ErrorLevel.Critical, "Не указан период работы.", Place(aStage));
      else if (aStage.BegDate == null || aStage.EndDate == null)
        AddError(ErrorLevel.Critical, "Период работы указан не полностью.", Place(aStage));
      else
      {
        // Проверка на некорректность указания периода

        if (aStage.BegDate.Value > aStage.EndDate.Value)
        {
          AddError(ErrorLevel.Critical, "Дата начала периода больше даты окончания.", Place(aStage));
        }
        else
        {
          // Проверка на соответствие периода отчетному

          if (fActualBeg > aStage.BegDate.Value)
            AddError(ErrorLevel.Critical, "Дата начала периода (" + aStage.BegDate.StableToString() + ") меньше даты начала отчетного периода (" + fActualBeg.StableToString() + ").", Place(aStage));

          // Both ends are checked independently, so a stage running over both year bounds yields
          // two critical errors.
          if (fActualEnd < aStage.EndDate.Value)
            AddError(ErrorLevel.Critical, "Дата окончания периода (" + aStage.EndDate.StableToString() + ") больше даты окончания отчетного периода (" + fActualEnd.StableToString() + ").", Place(aStage));

          // Логическая проверка соответствия данных стажа дате увольнения

          if (fWasOverdismissingStageReported == false && fDismissDate != null)
          {
            // Either date past the dismissal date triggers the warning, after which the flag
            // suppresses it for the rest of the subdocument's stages.
            if (aStage.BegDate.Value > fDismissDate || aStage.EndDate.Value > fDismissDate)
            {
              AddError(ErrorLevel.Warning, "Дата увольнения сотрудника - " + fDismissDate.StableToString() + ". Имеются записи о стаже, чей период работы выходит за этот предел.", Place(aStage));
              fWasOverdismissingStageReported = true;
            }
          }
        }
      }

      // Обходим льготные периоды

      fCurrLhotaNum = 0;

      // fCurrLhota and fCurrLhotaNum are kept in fields so Place(LhotaRec) can report both the
      // stage and the period number.
      foreach (LhotaRec lLhota in aStage.LhotaRecs)
      {
        fCurrLhotaNum++;
        fCurrLhota = lLhota;
        CheckLhota(lLhota);
      }

      fCurrLhota = null;
    }

    /// <summary>
    /// Проверяет льготный период
    /// </summary>
    /// <param name="aLhota">Льготный период</param>
    private void CheckLhota(LhotaRec aLhota)
    {
      // All five code fields empty is critical; any one filled is enough to pass this rule.
      if (aLhota.TerrCond.IsNullOrEmpty() && aLhota.SpecCond.IsNullOrEmpty() && aLhota.StageCond.IsNullOrEmpty() && aLhota.EarlyCond.IsNullOrEmpty() && aLhota.StageAdd.IsNullOrEmpty())
        AddError(ErrorLevel.Critical, "В записи о льготном стаже должно быть заполнено хотя бы одно из следующих полей: \"Территориальные условия\", \"Особые условия труда\", \"Исчисление страхового стажа, основание\", \"Досрочное начисление пенсии, основание\", \"Доп. сведения\".", Place(aLhota));

      // Проверка выбранных из справочников значений
      CheckStageDictItem(aLhota, aLhota.TerrCond, Dicts.SzvStageDicts.EnDictType.TerrCond, fActualBeg, "территориальных условий");
      // Every code is validated against fActualBeg, so additional data for an earlier year is
      // checked against that year's dictionaries.
      CheckStageDictItem(aLhota, aLhota.SpecCond, Dicts.SzvStageDicts.EnDictType.SpecCond, fActualBeg, "особых условий труда");
      CheckStageDictItem(aLhota, aLhota.StageCond, Dicts.SzvStageDicts.EnDictType.StageCalc, fActualBeg, "основания для исчисления страхового стажа");
      CheckStageDictItem(aLhota, aLhota.StageAdd, Dicts.SzvStageDicts.EnDictType.StageAdd, fActualBeg, "дополнительных данных для исчисления страхового стажа");
      CheckStageDictItem(aLhota, aLhota.EarlyCond, Dicts.SzvStageDicts.EnDictType.EarlyCond, fActualBeg, "основания для досрочного начисления пенсии");

      // Проверяем все коэффициенты
      if (aLhota.TerrCond.NotNullOrEmpty() && ((aLhota.TerrFactor < 0 && aLhota.TerrFactor != null) || (aLhota.TerrFactor > 1 && aLhota.TerrFactor != null)))
        AddError(ErrorLevel.Warning, "Коэффициент территориальных условий должен быть в пределах от 0 до 1.00.", Place(aLhota));
      // A missing factor or rate passes; the range is checked only when the matching code field is
      // filled, e.g. EarlyRate 2.5 with an early-pension code warns.
      if (aLhota.EarlyCond.NotNullOrEmpty() && ((aLhota.EarlyRate < 0 && aLhota.EarlyRate != null) || (aLhota.EarlyRate > 2 && aLhota.EarlyRate != null)))
        AddError(ErrorLevel.Warning, "Доля ставки в сведениях о досрочном назначении пенсии должна быть в пределах от 0 до 2.00.", Place(aLhota));

      // Time parts are checked as separate fields: minutes against 0–59, days against 0–30, months
      // against 0–11 via Stuff.Between, and null values are skipped.
      if (aLhota.StageMins != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.StageMins.Value, 0, 59))
        AddError(ErrorLevel.Warning, "Количество минут в основании исчисления страхового стажа должно быть в пределах от 0 до 59.", Place(aLhota));

      if (aLhota.StageDays != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.StageDays.Value, 0, 30))
        AddError(ErrorLevel.Warning, "Количество дней в основании исчисления страхового стажа должно быть в пределах от 0 до 30.", Place(aLhota));

      if (aLhota.StageMonths != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.StageMonths.Value, 0, 11))
        AddError(ErrorLevel.Warning, "Количество месяцев в основании исчисления страхового стажа должно быть в пределах от 0 до 11.", Place(aLhota));

      if (aLhota.EarlyMins != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.EarlyMins.Value, 0, 59))
        AddError(ErrorLevel.Warning, "Количество минут в основании для досрочного начисления пенсии должно быть в пределах от 0 до 59.", Place(aLhota));

      if (aLhota.EarlyDays != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.EarlyDays.Value, 0, 30))
        AddError(ErrorLevel.Warning, "Количество дней в основании для досрочного начисления пенсии должно быть в пределах от 0 до 30.", Place(aLhota));

      if (aLhota.EarlyMonths != null && !DrasaVex.CoreLib.Stuff.Between(aLhota.EarlyMonths.Value, 0, 11))
        AddError(ErrorLevel.Warning, "Количество месяцев в основании для досрочного начисления пенсии должно быть в пределах от 0 до 11.", Place(aLhota));
    }

    /// <summary>
    /// Проверяет выбранное из специальных справочников значение данных страхового стажа и/или условий досрочного назначения пенсии
    /// </summary>
    /// <param name="aLhota">Льготный период</param>
    /// <param name="aCode">Код выбранного значения</param>
    /// <param name="aDictType">Тип справочника данных стажа и условий</param>
    /// <param name="aDate">Значение даты для проверки справочника</param>
    /// <param name="aDictTitle">Название справочника</param>
    private void CheckStageDictItem(LhotaRec aLhota, string aCode, Dicts.SzvStageDicts.EnDictType aDictType, DateTime aDate, string aDictTitle)
    {
      // An empty code is not reported here; presence is enforced only collectively in CheckLhota.
      if (aCode.NotNullOrEmpty() && Dicts.SzvStageDicts.IsDictItemAllowed(aDictType, aCode, aDate) == false)
        AddError(ErrorLevel.Critical, "Указанный код " + aDictTitle + " (" + aCode + ") не является допустимым в отчетном году, за который подаются сведения (" + aDate.Year.ToString() + ").", Place(aLhota));
    }

    /// <summary>
    /// Проверяет подтип с записями о сведениях из НПФ для сведений на назначение пенсии
    /// </summary>
    /// <param name="aRec">Подтип</param>
    private void CheckPensionData(RootRec aRec)
    {
      int i = 0;
      // Local flag, so the dismissal warning for payment records appears at most once per
      // subdocument, independent of the stage warning.
      bool lOverdismissingWasReported = false;

      // Mirrors CheckStage's date rules, but records are labelled by the loop ordinal i instead of
      // a field.
      foreach (NpfRec lNpf in aRec.NpfRecs)
      {
        i++;

        if (lNpf.BegDate == null && lNpf.EndDate == null)
          AddError(ErrorLevel.Critical, "Не указан период работы.", Place(lNpf, i));
        else if (lNpf.BegDate == null || lNpf.EndDate == null)
          AddError(ErrorLevel.Critical, "Период работы указан не полностью.", Place(lNpf, i));
        else
        {
          // Проверка на некорректность указания периода

          if (lNpf.BegDate.Value > lNpf.EndDate.Value)
          {
            AddError(ErrorLevel.Critical, "Дата начала периода больше даты окончания.", Place(lNpf, i));
          }
          else
          {
            // Проверка на соответствие периода отчетному

            if (fActualBeg > lNpf.BegDate.Value)
              AddError(ErrorLevel.Critical, "Дата начала периода (" + lNpf.BegDate.StableToString() + ") меньше даты начала отчетного периода (" + fActualBeg.StableToString() + ").", Place(lNpf, i));

            if (fActualEnd < lNpf.EndDate.Value)
              AddError(ErrorLevel.Critical, "Дата окончания периода (" + lNpf.EndDate.StableToString() + ") больше даты окончания отчетного периода (" + fActualEnd.StableToString() + ").", Place(lNpf, i));

            // Логическая проверка соответствия данных по платежам дате увольнения

            if (lOverdismissingWasReported == false && fDismissDate != null)
            {
              // Either end past the dismissal date counts; fDismissDate is non-null here, so the
              // comparison is between actual dates.
              if (lNpf.BegDate.Value > fDismissDate || lNpf.EndDate.Value > fDismissDate)
              {
                AddError(ErrorLevel.Warning, "Дата увольнения сотрудника - " + fDismissDate.StableToString() + ". Имеются записи о платежах, чей период выходит за этот предел.", Place(lNpf, i));
                lOverdismissingWasReported = true;
              }
            }
          }
        }
      }
    }

    #endregion

    #region Misc.

    /// <summary>
    /// Labels use the current fCurrStageNum, so they are only correct for the stage being
    /// processed.
    /// </summary>
    private string Place(StageRec aStage)
    {
      // Null is returned when no stage is current; a date whose text is null or empty appears as
      // "?", e.g. "[3] [? - 31.12.2017]".
      if (aStage == null)
        return null;
      else if (aStage.BegDate == null && aStage.EndDate == null)
        return "Стажевый период [" + fCurrStageNum + "]";
      else
        return "Стажевый период [" + fCurrStageNum + "] [" + (aStage.BegDate.StableToString()).CaseNullOrEmpty("?") + " - " + (aStage.EndDate.StableToString()).CaseNullOrEmpty("?") + "]";
    }

    /// <summary>
    /// Combines the current stage label with the benefit-period ordinal, relying on fCurrStage and
    /// fCurrLhotaNum being set by the loops.
    /// </summary>
    private string Place(LhotaRec aLhota)
    {
      return Stuff.Combine(Place(fCurrStage), ", ", "льготный период [" + fCurrLhotaNum + "]");
    }

    /// <summary>
    /// Payment records are identified only by their ordinal, passed in by CheckPensionData.
    /// </summary>
    private string Place(NpfRec aNpf, int aNum)
    {
      return "Запись о платежах по договору с НПФ [" + aNum + "]";
    }

    #endregion
  }
}
