/*
 * Imports 6-NDFL XML files into reporting documents in two modes: a mass mode that links each
 * recognized file group to a reporting set and period in the database, and an editor mode that
 * loads every fitting file into one given document. Each run first recognizes files: it parses the
 * XML, reads the taxpayer and period, checks the format version against the year, applies the INN
 * and period restrictions, and registers the file. Loading then prepares a target document per
 * group (create, replace or append) and processes the group's files in order. The first file with
 * no cell cache is imported into memory; each later file, or every file when appending, is merged
 * into fS1Sheets and fS2Sheets, which are then written back over the section cells before saving.
 * Every layout choice is made from the group's DocVersion, which the report year decides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
  //--------------------------------------------------------------------------------------------------------------------
  //  Массовый импорт - обработка файлов алгоритмом 6-НДФЛ.
  //--------------------------------------------------------------------------------------------------------------------
  internal class MassImport_Ndfl6m : MassImport_Base
  {
    //
    //  Переменные окружения при многофайловом режиме работы.
    //
    protected TFileGroup          fCurrGroup;                 // Текущая группа файлов, над которой производится загрузка.
    //
    //  Собственные переменные.
    //
    public bool MergeDatesInS1 = true;         // Объединять в разделе 1 разные строки с одинаковыми датами (Раздел 1 в 3-НДФЛ).
    /// <summary>
    /// Merged section 1 sheets of the group now being loaded, one per KBK. The collect and append
    /// methods fill the list, and StoreS1ToCells writes it back in list order. ClearBeforeGroupLoad
    /// empties it at the start of every group, so sheets never carry over from one document to the
    /// next.
    /// </summary>
    private readonly List<S1Sheet> fS1Sheets = new List<S1Sheet>();
    /// <summary>
    /// Merged section 2 sheets of the current group, one per pair of KBK and rate as matched by
    /// FindS2Sheet. The list has the same lifecycle as fS1Sheets: cleared per group, filled from
    /// cells and XML, and written back by StoreS2ToCells.
    /// </summary>
    private readonly List<S2Sheet> fS2Sheets = new List<S2Sheet>();

    //------------------------------------------------------------------------------------------------------------------
    //  Конструктор.
    //------------------------------------------------------------------------------------------------------------------
    public MassImport_Ndfl6m()
    {
      // The document type is set on construction, before any import runs, so inherited logic works
      // with the monthly 6-NDFL type. InspectPeriodSituation queries documents by the same type
      // Guid.
      fDocTypeID = B2DocForms.Ndfl6_Month.Type_Guid;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Возвращает вид фомы 6-НДФЛ.
    //------------------------------------------------------------------------------------------------------------------
    protected override PmiFormType GetFormType() { return PmiFormType.Ndfl6m; }

    //------------------------------------------------------------------------------------------------------------------
    //  Имя формы для сообщений и заголовков диалогов.
    //------------------------------------------------------------------------------------------------------------------
    protected override string cFormName { get { return "6-НДФЛ"; } }

    //------------------------------------------------------------------------------------------------------------------
    //  Вариант запуска массового импорта, вызываемый из меню.
    //------------------------------------------------------------------------------------------------------------------
    public static void AskAndMassImport()
    {
      // A new importer is created on each menu call, so recognition info, merge lists and ImResult
      // from an earlier run are never reused.
      var lImporter = new MassImport_Ndfl6m();
      lImporter.DoAskAndMassImport();
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Варианты многофайлового режима работы.
    //------------------------------------------------------------------------------------------------------------------
    private void DoAskAndMassImport()
    {
      // The mode is set before the options dialog runs; ImportFiles sets the same value again
      // before it does any work.
      fMultiMode = ImMassMultiMode.LinkToDocs;
      // A null result means the user cancelled the dialog. In that case nothing is imported and no
      // results form is shown.
      var lInputData = Ndfl6m_MassImportOptionsForm.Execute();
      if (lInputData == null)
        return;
      //
      var lFileNames = lInputData.FileNames;
      // All options are copied from the dialog before ImportFiles runs. Recognition reads the INN
      // and period restrictions in ApplyRestrictionsToFile, and loading reads IsAppendingImport
      // and MergeDatesInS1, so changing this order would make recognition run with stale values.
      IsAppendingImport = lInputData.IsAppendingImport;
      UseInnRestriction = lInputData.UseInnRestriction;
      RestrictInn = lInputData.RestrictInn;
      UsePeriodRestriction = lInputData.UsePeriodRestriction;
      RestrictYear = lInputData.RestrictYear;
      RestrictPeriod = lInputData.RestrictPeriod;
      MergeDatesInS1 = lInputData.MergeDatesInS1;
      // Only this mass mode takes ManualMultiLinking from the dialog. ImportFileGroup reads it
      // together with IsManualLinkingRequired to reject groups for which the user made no choice.
      ManualMultiLinking = lInputData.ManualMultiLinking;
      //
      var lRes = ImportFiles(lFileNames);
      // ImportFiles returns null when the user declines the linking step; nothing was loaded, so
      // the results form is skipped.
      if (lRes == null)
        return;
      MassImportResultForm.Execute(lRes);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Вариант визардного режима / запуск массового импорта из редактора документа.
    //------------------------------------------------------------------------------------------------------------------
    public static bool AskAndMassImportToDocInEditor(DocSlot   aDoc,
                                                     IImportToEditorHost aHost,
                                                     IWin32Window aOwner)
    {
      // A new importer is created per call, like the menu variant, so no state is shared between
      // editor invocations.
      var lImporter = new MassImport_Ndfl6m();
      return lImporter.DoAskAndMassImportToDocInEditor(aDoc, aHost, aOwner);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Варианты многофайлового режима работы.
    //------------------------------------------------------------------------------------------------------------------
    private bool DoAskAndMassImportToDocInEditor(DocSlot   aDoc,
                                                 IImportToEditorHost aHost,
                                                 IWin32Window aOwner)
    {
      // In editor mode the target document is fixed, so there is no linking to reporting sets and
      // no linking dialog.
      fMultiMode = ImMassMultiMode.ToOneDoc;
      // A null result means the user cancelled. The method then returns false, which tells the
      // caller that no document was loaded.
      var lInputData = Ndfl6m_MassImportOptionsForm.ExecuteAsOneDocInEditor(aDoc);
      if (lInputData == null)
        return false;
      //
      var lFileNames = lInputData.FileNames;
      IsAppendingImport = lInputData.IsAppendingImport;
      UseInnRestriction = lInputData.UseInnRestriction;
      // The INN and period restriction values come from the open document, not from the dialog.
      // When the user turns the restrictions on, files of another taxpayer or period are rejected
      // at recognition. Example: for a document of 2023, Quartal2, a file with Период 21
      // (Quartal1) fails the period check.
      RestrictInn = aDoc.Stream.Sender.Inn;
      UsePeriodRestriction = lInputData.UsePeriodRestriction;
      RestrictYear = aDoc.Period.Year;
      RestrictPeriod = aDoc.Period.Month;
      MergeDatesInS1 = lInputData.MergeDatesInS1;
      //
      var lRes = ImportFilesToDoc(aDoc, lFileNames, aHost, aOwner);
      if (lRes == null)
        return false;
      // The count is taken before the results form is shown. The boolean return tells the editor
      // host whether at least one document came out of the import.
      var lHasResultDocs = lRes.ImportedDocsCount() > 0;
      //
      ImportResultsForm.ExecuteFromDocEditor(lRes);
      return lHasResultDocs;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Обработка набора файлов в режиме Б: привязка к таблице документов.
    //------------------------------------------------------------------------------------------------------------------
    public ImportResult ImportFiles(List<string> aFileNames)
    {
      // Mode B runs in this order: recognition and linking under one progress window, then the
      // user's linking confirmation, then loading under a second progress window.
      fMultiMode = ImMassMultiMode.LinkToDocs;
      FileNames = aFileNames;
      // A new result object is created for each call. Every later step adds its common errors and
      // import units to it.
      ImResult = new ImportResult();
      ProgressManager.Execute(x => ImportStep1(x), "Распознавание файлов...");
      // When the user declines the linking proposal, null is returned before anything is loaded.
      if (!AskAboutLinking())
        return null;
      // This runs after the user's linking choices and before loading, so the groups that
      // ImportStep2 iterates reflect those choices.
      CollateFilesWithSameAccStreams();
      ProgressManager.Execute(x => ImportStep2(x), "Загрузка файлов...");
      return ImResult;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Обработка набора файлов в режиме В: привязка в запускаему из конкретного элемента на странице Учетные данных.
    //------------------------------------------------------------------------------------------------------------------
    public ImportResult ImportFilesToDoc(DocSlot   aDoc,
                                         List<string> aFileNames,
                                         IImportToEditorHost aHost,
                                         IWin32Window aOwner)
    {
      // Mode C: fDoc is stored here because PrepareDocumentForImport_OneDocMode reads it as the
      // single target of every group.
      fMultiMode = ImMassMultiMode.ToOneDoc;
      fDoc = aDoc;
      FileNames = aFileNames;
      ImResult = new ImportResult();
      // Only recognition runs here. The matched and non-matched file lists it produces decide
      // whether loading happens at all.
      ProgressManager.Execute(x => ImportStep1_ForOneDoc(x), "Распознавание файлов...");
      //
      if (fOneDocMatchedFiles.IsNullOrEmpty())
      {
        // Одноко или отсутствуют файлы на входе, или их невозможно запускать в текущий документ.
        if (fOneDocNonMatchedFiles.NotNullOrEmpty())
        {
          ImResult.CommonErrors.Add(ErrorLevel.Fatal, "Отсутствуют файлы, подходящие для загрузки в данный документ.");
          //
          foreach (var lInfo in fOneDocNonMatchedFiles)
          {
            // The message from recognition, if any, gets a "not loaded" suffix; otherwise a
            // generic message is used. Example: "Ошибка XML: ..." for a.xml becomes "Файл a.xml:
            // Ошибка XML: ... Файл не был загружен.".
            var lMessage = lInfo.BadMessage;
            if (lMessage.NotNullOrEmpty())
              lMessage += " Файл не был загружен.";
            else
              lMessage = "Файл не может быть загружен в указанный документ.";
            lMessage = "Файл " + lInfo.FileName + ": " + lMessage;
            ImResult.CommonErrors.Add(ErrorLevel.Error, lMessage);
          }
          // Returning here means that no loading step runs and the host is not asked to reload the
          // document.
          return ImResult;
        }
        return null;
      }
      //
      if (IsAppendingImport)
      {
        // Appending reads the document's current cells from the database, so the editor has to
        // save pending changes first. If the host reports that the save did not happen, null is
        // returned and nothing is loaded.
        if (!aHost.SaveUnsavedBeforeOperationNeeded())
          return null;
      }
      // The flag is cleared before loading. ImportStep2_ForOneDoc sets it once a load was
      // attempted, and the host is then told to reload the document it shows.
      fNeedRefreshOfDoc = false;
      ProgressManager.Execute(x => ImportStep2_ForOneDoc(x), "Загрузка файлов...");
      if (fNeedRefreshOfDoc)
        aHost.ReloadDocumentNeeded();
      return ImResult;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Первый этап импорта - распознавание входных файлов.
    //------------------------------------------------------------------------------------------------------------------
    private void ImportStep1(IProgressBlock aProgress)
    {
      var lRes = false;
      //
      // 1. Распознавание входных файлов.
      //
      lRes = IntRecognizeFiles(aProgress);
      if (!lRes)
        return;
      //
      // 2. Привязка файлов к периоду и комплекту отчетности.
      //
      lRes = LinkFilesToAccStreams(aProgress);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Первый этап импорта - распознавание входных файлов.
    //------------------------------------------------------------------------------------------------------------------
    private void ImportStep1_ForOneDoc(IProgressBlock aProgress)
    {
      // Editor mode needs only recognition; linking to reporting sets is skipped because the
      // target document is given.
      var lRes = false;
      //
      // 1. Распознавание входных файлов.
      //
      lRes = IntRecognizeFiles(aProgress);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Возвращает тип формы по заданному периоду.
    //------------------------------------------------------------------------------------------------------------------
    private static EnDocVersion GetDestFormTypeByPeriod(int            aYear,
                                                     B2WMonth       aMonth)
    {
      // Only the year selects the version; the month argument is not read. Example: 2025 and 2024
      // give v2024, 2023 gives v2023, 2022 gives v2022, and any earlier year gives v2021.
      // Recognition already rejects years before 2021.
      if (aYear >= 2024) return EnDocVersion.v2024;     // По новой форме.
      //
      if (aYear >= 2023) return EnDocVersion.v2023;     // По новой форме.
      if (aYear >= 2022) return EnDocVersion.v2022;     // По новой форме.
      return EnDocVersion.v2021;                        // По старой форме.
    }

    //------------------------------------------------------------------------------------------------------------------
    //  По типу формы возвращает Guid формы отчетности.
    //------------------------------------------------------------------------------------------------------------------
    private static Guid GetDestFormID(EnDocVersion aFormType)
    {
      // v2022 and v2023 map to the same form Guid, and every other value, including
      // EnDocVersion.None, maps to the 2024 form.
      switch (aFormType)
      {
        case EnDocVersion.v2021: return B2DocForms.Ndfl6_Month.Form_2021_Guid;
        case EnDocVersion.v2022: return B2DocForms.Ndfl6_Month.Form_2022_Guid;
        case EnDocVersion.v2023: return B2DocForms.Ndfl6_Month.Form_2022_Guid;
        case EnDocVersion.v2024: return B2DocForms.Ndfl6_Month.Form_2024_Guid;
        default: return B2DocForms.Ndfl6_Month.Form_2024_Guid;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  По типу формы возвращает номер формы отчетности.
    //------------------------------------------------------------------------------------------------------------------
    private static int GetDestFormNum(EnDocVersion aFormType)
    {
      // The form number for v2022 and v2023 is the same, and the default branch returns the 2024
      // number. These numbers go to the in-memory import and to SaveImportedData.
      switch (aFormType)
      {
        case EnDocVersion.v2021: return 822;
        case EnDocVersion.v2022: return 903;
        case EnDocVersion.v2023: return 903;
        case EnDocVersion.v2024: return 993;
        default: return 993;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  По типу формы возвращает номер шаблона для для выгрузки.
    //------------------------------------------------------------------------------------------------------------------
    private static int GetDestExportTemplateNum(EnDocVersion aFormType)
    {
      // Unlike the form number, v2023 gets its own export template number here. A 2023 file is
      // therefore parsed with a template that differs from 2022, while the document is saved with
      // the same form number as 2022.
      switch (aFormType)
      {
        case EnDocVersion.v2021: return 822;
        case EnDocVersion.v2022: return 903;
        case EnDocVersion.v2023: return 100903;
        case EnDocVersion.v2024: return 993;
        default: return 993;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Второй этап импорта - загрузка файлов.
    //------------------------------------------------------------------------------------------------------------------
    private void ImportStep2(IProgressBlock aProgress)
    {
      // The progress bar is determinate with a stop button, and it advances once per file group in
      // the loop below.
      aProgress.SetAppearance(true, 1);
      aProgress.Caption = "Загрузка файлов...";
      aProgress.StopEnabled = true;
      // The counter is reset at the start of every loading pass.
      fFilesWithoutRefreshingCount = 0;

      try
      {
        // Groups are loaded one after another. No break exception is passed here, so a stop by the
        // user is detected afterwards through IsStopPressed and is reported as a warning, not as
        // an abort.
        foreach (var lGroup in ProgressManager.IterateWithProgress(fAllFileGroups, aProgress))
        {
          Stuff.Sleep(50);                      // Задержка нужна, чтобы рисовался прогресс.
          ImportFileGroup(lGroup);
          Stuff.Sleep(50);                      // Задержка нужна, чтобы рисовался прогресс.
        }
        if (aProgress.IsStopPressed())
          ImResult.CommonErrors.Add(ErrorLevel.Warning, "Загрузка файлов была остановлена пользователем.");
      }
      catch (OiFatalErrorException E)
      {
        if (ImResult != null)
          ImResult.CommonErrors.Add(ErrorLevel.SystemError, E.Message);
        else
          OiDialogs.ErrorMsgBox(E.Message, "Ошибка загрузки");
      }
      // The total refresh runs after the loop, whether the loop finished, was stopped or ended on
      // a fatal error.
      SendTotalRefreshEvent(true);
      // The epilogue is added once, after all groups are done, so it covers every unit of the run.
      if (ImResult != null)
        ImResult.AddErrorsEpilogue();
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Второй этап импорта - загрузка файлов в один выбранный документ.
    //------------------------------------------------------------------------------------------------------------------
    private void ImportStep2_ForOneDoc(IProgressBlock aProgress)
    {
      // The progress setup matches ImportStep2 even though only one group is loaded here.
      aProgress.SetAppearance(true, 1);
      aProgress.Caption = "Загрузка файлов...";
      aProgress.StopEnabled = true;
      fFilesWithoutRefreshingCount = 0;
      //
      if (fOneDocMatchedFiles.IsNullOrEmpty())
      {
        ImResult.CommonErrors.Add(ErrorLevel.Error, "Отсутствуют файлы, подходящие для загрузки в данный документ.");
        return;
      }
      //
      var lGroup = new TFileGroup(fOneDocMatchedFiles[0]);
      foreach (var lInfo in fOneDocMatchedFiles.Skip(1))
        lGroup.Files.Add(lInfo);
      // The unit stays null when ImportFileGroup throws a fatal error. The code below checks for
      // null before it attaches rejected files or the summary.
      ImportedUnit lImUnit = null;
      try
      {
        Stuff.Sleep(50);                      // Задержка нужна, чтобы рисовался прогресс.
        lImUnit = ImportFileGroup(lGroup);
        Stuff.Sleep(50);                      // Задержка нужна, чтобы рисовался прогресс.
        if (aProgress.IsStopPressed())
          ImResult.CommonErrors.Add(ErrorLevel.Warning, "Загрузка файлов была остановлена пользователем.");
      }
      catch (OiFatalErrorException E)
      {
        if (ImResult != null)
          ImResult.CommonErrors.Add(ErrorLevel.SystemError, E.Message);
        else
          OiDialogs.ErrorMsgBox(E.Message, "Ошибка загрузки");
      }
      // The flag is set even after a fatal error, so the editor reloads whenever loading was
      // attempted.
      fNeedRefreshOfDoc = true;
      //
      if (lImUnit != null && fOneDocNonMatchedFiles.NotNullOrEmpty())
      {
        foreach (var lInfo in fOneDocNonMatchedFiles)
        {
          var lImportedFile = lImUnit.AddFile(lInfo.FileName, EnImportedFileType.MainFile);
          //
          var lMessage = lInfo.BadMessage;
          if (lMessage.NotNullOrEmpty())
            lMessage += " Файл не был загружен.";
          else
            lMessage = "Файл не может быть загружен в указанный документ.";
          lImportedFile.Errors.Add(ErrorLevel.Error, lMessage);
        }
      }
      //
      {
        // Example: 3 matched files and 1 rejected file give the warning "Загружено файлов: 3 из
        // 4.". The count covers matched files even when some of them recorded errors while
        // loading.
        var lSuccess = fOneDocMatchedFiles.Count;
        var lFailed = fOneDocNonMatchedFiles.Count;
        var lTotalCount = lSuccess + lFailed;
        if (lTotalCount > 0 && lImUnit != null)
        {
          var lMes = "Загружено файлов: " + lSuccess + " из " + lTotalCount + ".";
          lImUnit.CommonErrors.Add(ErrorLevel.Warning, lMes);
        }
        if (ImResult != null)
          ImResult.AddErrorsEpilogue();
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Загрузка одной группы файлов.
    //------------------------------------------------------------------------------------------------------------------
    private ImportedUnit ImportFileGroup(TFileGroup aGroup)
    {
      // Each group gets its own result unit. fImUnit is shared state that the prepare, perform and
      // file-moving steps write their messages and files into, so it must be set before any of
      // them run.
      fImUnit = ImResult.AddUnit();
      fImUnit.CreateDocWithSubjects();
      ImResult.TaskFilesCount++;                // Это только предварительный подсчет, в ходе загрузки может возрасти.
      //
      // 1. Проверки, можно ли вообще выполнить загрузку?
      //
      if (fMultiMode == ImMassMultiMode.LinkToDocs)
      {
        //
        // Проверки для случая загрузки через привязку к БД.
        //
        if (!aGroup.IsGoodFile)                                                // Распознаные проблемы во входному файле.
        {
          // Groups are checked in a fixed order: recognition problems, linking problems, no
          // reporting set, and then an unmade manual choice. Each failing case returns the unit,
          // so the group still appears in the results with its reason. Editor mode skips all of
          // these checks.
          MakeupAsNonImportable(aGroup, aGroup.FileBadMessage);
          return fImUnit;
        }
        if (!aGroup.IsGoodLinking)                                             // Проблемы привязки к комплекту отчетности.
        {
          // The linking message is used only after the file itself passed recognition, so a group
          // reports one reason, never both.
          MakeupAsNonImportable(aGroup, aGroup.LinkingBadMessage);
          return fImUnit;
        }
        if (aGroup.AccStream == null)                                          // Не найден Комплект отчетности.
        {
          // Linking may succeed but still find no reporting set; without one, no document can be
          // looked up or created.
          MakeupAsNonImportable(aGroup, "Отсутствует подходящий комплект отчетности.");
          return fImUnit;
        }
        if (ManualMultiLinking && aGroup.IsManualLinkingRequired)              // Не выполнена ручная привязка комплекта отчетности.
        {
          // This applies only when the user asked for manual choice and the group had several
          // candidate sets but none was picked.
          MakeupAsNonImportable(aGroup, "Имеется несколько подходящих комплектов отчетности. Пользователь не сделал требуемый выбор.");
          return fImUnit;
        }
      }

      // 2. Загрузка файлов.
      //

      // Запуск и подготовка к загрузке.
      if (fMultiMode == ImMassMultiMode.LinkToDocs)
      {
        // On success, preparation binds aGroup.Doc and DocVersion and, when appending, loads
        // aGroup.Cells. On failure the unit is returned without loading anything.
        if (!PrepareDocumentForImport_LinkToDocsMode(aGroup))
          return fImUnit;
      }
      else if (fMultiMode == ImMassMultiMode.ToOneDoc)
      {
        if (!PrepareDocumentForImport_OneDocMode(aGroup))
          return fImUnit;
      }
      // Загрузка.
      fCurrGroup = aGroup;
      PerformImportOfFileGroup(aGroup);
      fCurrGroup = null;
      // Переносы файлов после загрузки.
      if (fMultiMode == ImMassMultiMode.LinkToDocs && fMoveImportedFiles)
        MoveImportedFilesToFolder(fImUnit, fMoveImportedFolder);

      // The checking flags are reset only when a document is bound to the group, because its
      // content has just changed.
      if (aGroup.DocID.NotEmpty())
        ResetDocumentCheckingFlags(aGroup.DocID);
      // Mass mode refreshes after each group with false, and ImportStep2 sends a final refresh
      // with true once all groups are done. Editor mode relies on the host reload instead.
      if (fMultiMode == ImMassMultiMode.LinkToDocs)
        SendTotalRefreshEvent(false);
      return fImUnit;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Запуск и подготовка к загрузке для режима "b: привязка к таблице документов (Mass*.exe)".
    //------------------------------------------------------------------------------------------------------------------
    private bool PrepareDocumentForImport_LinkToDocsMode(TFileGroup aGroup)
    {
      // Any document or cells left on the group from earlier are cleared first, so a failed
      // preparation leaves the group with no target.
      aGroup.Cells = null;
      aGroup.SetDoc(null, EnDocVersion.None);
      //
      // 1. Проверки распознанных значений.
      //
      if (aGroup.Year <= 0)
      {
        // A non-positive year means no usable period was recognized for the group.
        MakeupAsNonImportable(aGroup, "Не определен или указан неверно отчетный период.");
        return false;
      }
      // The year and quarter are looked up in the period reference table. A null result means the
      // period is not listed there, and the group is rejected.
      var lPeriod = Period.LoadRecord(aGroup.Year, aGroup.Month);
      if (lPeriod == null)
      {
        MakeupAsNonImportable(aGroup, "Отчетный период (" + Period.YearAndMonthToString(aGroup.Year, aGroup.Month) +
                              ") не найден в справочнике. Возможно, в импортируемом файле указано некорректное значение или год, в данный момент не поддерживаемый программой.");
        return false;
      }
      // The version is fixed here from the year and is stored on the group by SetDoc at the end of
      // this method.
      var lDocVersion = GetDestFormTypeByPeriod(aGroup.Year, aGroup.Month);
      //
      // 2. Проверка текущей ситуации в периоде.
      //    Возвращает null, если документ не найден.
      //
      Guid? lDocID;
      // This fails when the reporting set already holds a document whose status is not "in
      // progress", or more than one document. On success, lDocID is null when no document exists.
      if (!InspectPeriodSituation(aGroup, lPeriod, out lDocID))
        return false;
      //
      // 3. Создание либо открытие документа.
      //
      var lNewDocFormID = GetDestFormID(lDocVersion);
      DocSlot lDoc;
      ImpCellsStorage             lCells = null;
      // When a document exists, it is either appended to or replaced, depending on
      // IsAppendingImport. When none exists, a new one is created.
      if (lDocID.NotNullOrEmpty())
      {
        var lExDoc = DocSlot.LoadRecord(lDocID.Value);
        // The existing instance number is read before any deletion, so a replacement document
        // takes over the same number.
        var lInstNo = lExDoc.InstanceNumber;
        //
        if (IsAppendingImport)
        {
          lDoc = lExDoc;
          // Appending loads the existing document's cells into the cache. PerformImportOfFileGroup
          // then merges every file into them instead of importing the first file from scratch.
          lCells = ImpCellsStorage.CreateAndLoadExistingDoc(lDocID.Value);
          fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Сведения дозагружаются в существующий документ (в дополнение к уже имевшимся там). " +
                                   GetAccStreamAndPeriodInfoForReport(aGroup));
        }
        else
        {
          // Replacement deletes the old document before creating the new one. If the deletion
          // fails, nothing is created and the group is not loaded.
          if (!DeleteDocument(aGroup, lDocID.Value))
            return false;
          // The replacement is created in the group's reporting set and period with the form Guid
          // chosen from the version and with status "in progress".
          if (!CreateNewDocument(aGroup, aGroup.AccStream.Id, lPeriod.ID, lNewDocFormID, lInstNo, 0, 3, DocumentStatus.InProgress, out lDoc))
            return false;
          fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Новый документ загружается на место существующего (старый документ был удален). " +
                                   GetAccStreamAndPeriodInfoForReport(aGroup));
        }
      }
      else                                              //  Документ отсутствует.
      {
        // With no existing document, a new one is created with instance number 1 and status "in
        // progress".
        if (!CreateNewDocument(aGroup, aGroup.AccStream.Id, lPeriod.ID, lNewDocFormID, 1, 0, 3, DocumentStatus.InProgress, out lDoc))
          return false;
        fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Для загружаемых сведений создан новый документ. " +
                                 GetAccStreamAndPeriodInfoForReport(aGroup));
      }
      // The version stored here drives every later per-version switch for this group. Cells stays
      // null unless appending loaded them.
      aGroup.SetDoc(lDoc, lDocVersion);
      aGroup.Cells = lCells;
      //
      return true;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Запуск и подготовка к загрузке для режима "в: в конкретный документ в редакторе".
    //------------------------------------------------------------------------------------------------------------------
    private bool PrepareDocumentForImport_OneDocMode(TFileGroup aGroup)
    {
      // There is no lookup of existing documents here: the document open in the editor (fDoc) is
      // always the target.
      ImpCellsStorage             lCells = null;
      aGroup.Cells = null;
      aGroup.SetDoc(null, EnDocVersion.None);
      //
      // 1. Проверки распознанных значений.
      //
      if (aGroup.Year <= 0)
      {
        MakeupAsNonImportable(aGroup, "Не определен или указан неверно отчетный период.");
        return false;
      }
      var lPeriod = Period.LoadRecord(aGroup.Year, aGroup.Month);
      if (lPeriod == null)
      {
        MakeupAsNonImportable(aGroup, "Отчетный период (" + Period.YearAndMonthToString(aGroup.Year, aGroup.Month) +
                              ") не найден в справочнике. Возможно, в импортируемом файле указано некорректное значение или год, в данный момент не поддерживаемый программой.");
        return false;
      }
      // The version comes from the year recognized in the files, and the merge layouts of this
      // group are chosen from it.
      var lDocVersion = GetDestFormTypeByPeriod(aGroup.Year, aGroup.Month);
      var lNewDocFormID = GetDestFormID(lDocVersion);
      //
      // 2. Создание либо открытие документа.
      //
      if (IsAppendingImport)
      {
        lCells = ImpCellsStorage.CreateAndLoadExistingDoc(fDoc.ID);
        fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Сведения дозагружаются в существующий документ (в дополнение к уже имевшимся там).");
      }
      aGroup.SetDoc(fDoc, lDocVersion);
      aGroup.Cells = lCells;
      //
      return true;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Проверяет текущую ситуацию в периоде для гарантии, что документ можно будет загрузить.
    //  aDocID == null - документ не найден.
    //------------------------------------------------------------------------------------------------------------------
    private bool InspectPeriodSituation(TFileGroup aGroup, Period aPeriod, out Guid? aDocID)
    {
      // The out value starts as null, so every failing exit reports no document.
      aDocID = null;
      //
      var lDocsInfo = WcfDocQueries.GetDocsInfoInPeriodForImport_Solo(aGroup.AccStream.Id, aPeriod.ID, B2DocForms.Ndfl6_Month.Type_Guid);
      // A null list means the query failed. This is reported as a non-importable group, which
      // differs from an empty list, meaning no document.
      if (lDocsInfo == null)
      {
        MakeupAsNonImportable(aGroup, "Ошибка получения списка документов из существующего комплекта отчетности.");
        return false;
      }
      //
      var lDocIDCol = lDocsInfo.FindColumn("DocID");
      var lStatusCol = lDocsInfo.FindColumn("Status");
      var lDbNoCol = lDocsInfo.FindColumn("DbNo");
      //
      var lCount = 0;
      Guid? lFoundDocID = null;
      var lFoundNonlocalDoc = false;
      // Every row is counted. A row whose status is not "in progress" marks a non-local document
      // and is skipped. Otherwise its DocID is kept, so when several rows qualify, the last one
      // read wins.
      foreach (var lRow in lDocsInfo.Rows)
      {
        lCount++;
        var lStatus = lRow.GetInt32(lStatusCol);
        if (lStatus != (int)DocumentStatus.InProgress)
        {
          lFoundNonlocalDoc = true;
          continue;
        }
        lFoundDocID = lRow.GetGuid(lDocIDCol);
      }
      //
      if (lCount == 0)
      {
        // No document in the period: loading may go ahead, and the caller creates a new document.
        aDocID = null;
        return true;
      }
      // Exactly one document, in progress, is the only reusable case. Example: two in-progress
      // rows give count 2 and the "more than one document" message. One row with another status
      // sets lFoundNonlocalDoc and gives the status message instead.
      if (lCount == 1 && !lFoundNonlocalDoc && lFoundDocID != null)
      {
        aDocID = lFoundDocID;
        return true;
      }
      {
        // The message names the most specific cause, and a document in another status takes
        // precedence over there being several documents.
        var lNote = GetAccStreamAndPeriodInfoForReport(aGroup);
        if (lFoundNonlocalDoc)
          MakeupAsNonImportable(aGroup, "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствуют документы " + cFormName +
                                        " в состоянии, отличном от \"В работе\". " + lNote);
        else if (lCount > 1)
          MakeupAsNonImportable(aGroup, "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствует более одного документа " +
                                        cFormName + ". " + lNote);
        else
          MakeupAsNonImportable(aGroup, "Загрузка невозможна. " + lNote);
        return false;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Строковое описание ситуации для отчетов.
    //------------------------------------------------------------------------------------------------------------------
    private string GetAccStreamAndPeriodInfoForReport(TFileGroup aGroup)
    {
      // The text includes the reporting set's name, KPP, receiver codes, taxpayer INN/KPP and
      // name, and the period. Combine joins each pair of values with the given separator. The
      // parent organization is added only when ParentSubjectId is set.
      return "Комплект отчетности: " + aGroup.AccStream.AccStreamName + ", КПП " + aGroup.AccStream.AccStreamKpp + ", " +
        aGroup.AccStream.ReceiverCode.Combine(", ", aGroup.AccStream.Receiver2Code) + ", налогоплательщик [" +
        aGroup.AccStream.TpInn.Combine("/", aGroup.AccStream.TpKpp) + " ] " + aGroup.AccStream.TpName +
        (aGroup.AccStream.ParentSubjectId.NotNullOrEmpty() ? ", головная организация " + aGroup.AccStream.ParentOrg : "") +
        "; период: " + Period.YearAndMonthToString(aGroup.Year, aGroup.Month) + ".";
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Перенос сведений одной группы файлов в соответствующий документ.
    //------------------------------------------------------------------------------------------------------------------
    void PerformImportOfFileGroup(TFileGroup aGroup)
    {
      // The merge lists are cleared first, so sheets from the previous group cannot be written
      // into this group's document.
      ClearBeforeGroupLoad();
      var lFileNames = aGroup.Files.Select(x => x.FileName).ToList();
      //
      var lCellsWereLoaded = false;
      // The form and template numbers are taken from the version that preparation stored on the
      // group.
      var lDocFormNum = GetDestFormNum(aGroup.DocVersion);
      var lExportTemplateNum = GetDestExportTemplateNum(aGroup.DocVersion);
      // While no cell cache exists, a file is imported into memory and its cells become the
      // group's cache. Once cells exist, each further file is merged. Example: three files without
      // appending means file 1 fills Cells, and files 2 and 3 are merged onto sheets collected
      // from file 1.
      foreach (var lFName in lFileNames)                        // Режим объединения файлов.
      {
        // Each file gets its own entry in the unit. fImFile points to that entry while the file is
        // processed and is cleared afterwards.
        fImFile = fImUnit.AddFile(lFName, EnImportedFileType.MainFile);
        //
        if (aGroup.Cells == null)
        {
          // The importer is finalized whether or not it produced cells. If it produced none, the
          // next file is tried in this branch again.
          var lImp = Importer.CreateKprImporter();
          lImp.ImportFileToMemory(fImFile, lExportTemplateNum, lDocFormNum);
          if (lImp.Cells != null)
            aGroup.Cells = lImp.Cells;
          lImp.BreakAndFinalize();
        }
        else
        {
          // Анализ и импорт.
          //
          if (!lCellsWereLoaded)
          {
            // Existing sheets are collected only once per group, before the first merge, so values
            // already in the cells are not counted twice.
            CollectS1FromCells(aGroup.Cells);
            CollectS2FromCells(aGroup.Cells);
          }
          DoAppendingImportOfFile(aGroup, fImFile);
          lCellsWereLoaded = true;
        }
        //
        fImFile = null;
      }
      //
      if (lCellsWereLoaded && aGroup.Cells != null)
      {
        PostProcessAppended();
        StoreAppendedToCells(aGroup.Cells);
      }
      //
      if (aGroup.Cells != null)
      {
        // The cells are saved into the group's document with the first file entry of the unit as
        // the source and with the form number of the version. If no file produced cells, nothing
        // is saved.
        Importer.SaveImportedData(aGroup.Doc, aGroup.Cells, fImUnit.Files[0], lDocFormNum);
      }
      // The unit counts as imported only when no critical error was recorded, including errors
      // from any file merged into it.
      fImUnit.IsImported = (!fImUnit.HasCriticalErrors());
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение содержимого одного входного файла в имеющуюся загруженную информацию.
    //------------------------------------------------------------------------------------------------------------------
    private void DoAppendingImportOfFile(TFileGroup aGroup, ImportedFile aImFile)
    {
      // A null result means the file could not be opened for import; this file then contributes
      // nothing to the merge.
      var lXml = OpenXDocumentForImport(aImFile.FileName, aImFile);
      if (lXml == null)
        return;
      //

      AppendS1FromXml(lXml, aImFile);
      AppendS2FromXml(lXml, aImFile);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Очистка объединяющих переменных перед следущей группой файлов.
    //------------------------------------------------------------------------------------------------------------------
    private void ClearBeforeGroupLoad()
    {
      fS1Sheets.Clear();
      fS2Sheets.Clear();
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Перенос всей информации из загруженных (и объединения при многофайловом режиме) в переменные для объединения.
    //------------------------------------------------------------------------------------------------------------------
    private void CollectS1FromCells(ImpCellsStorage aCells)
    {
      // The number of section 1 sheets is read, and each sheet is read with the layout for the
      // group's version.
      var lCount = aCells.GetSheetsCount(1);
      for (var j = 0; j < lCount; j++)
      {
        S1Sheet lSheet = null;
        switch (fCurrGroup.DocVersion)
        {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            lSheet = CollectS1Sheet_2021(aCells, j);
            break;
          case EnDocVersion.v2023:
            lSheet = CollectS1Sheet_2023(aCells, j);
            break;
          case EnDocVersion.v2024:
            lSheet = CollectS1Sheet_2024(aCells, j);
            break;
        }
        // A null sheet (a version with no case) or a sheet that is empty for the version is
        // dropped. StoreS1ToCells later numbers the kept sheets again from 0.
        if (lSheet == null || lSheet.IsEmpty(fCurrGroup.DocVersion))
          continue;
        fS1Sheets.Add(lSheet);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Перенос одного листа раздела 1 из кэша в перменную.
    //------------------------------------------------------------------------------------------------------------------
    private S1Sheet CollectS1Sheet_2021(ImpCellsStorage aCells, int aIndex)
    {
      // This is the 2021 layout, which v2022 also uses: a KBK, a total of paid tax, a table of
      // date/sum rows, the total of returned tax, and a second table of date/sum rows.
      var lItem = new S1Sheet();
      lItem.Kbk = aCells.GetString("010000200004", aIndex);
      lItem.TotalPaidTax = aCells.GetNuDecimal("010000300004", aIndex);
      // Rows that have neither a date nor a sum are skipped, so blank lines of a table are not
      // carried into the merge.
      var lCount = aCells.GetRowsCount(1, aIndex, 6);
      for (var i = 0; i < lCount; i++)
      {
        var lRow = new S1Row();
        lRow.Date = aCells.GetDate("010000600002", aIndex, i);
        lRow.Sum = aCells.GetNuDecimal("010000600004", aIndex, i);
        if (!lRow.IsEmpty())
          lItem.PaidTaxes.Add(lRow);
      }
      lItem.TotalRetTax = aCells.GetNuDecimal("010000800004", aIndex);
      lCount = aCells.GetRowsCount(1, aIndex, 11);
      for (var i = 0; i < lCount; i++)
      {
        var lRow = new S1Row();
        lRow.Date = aCells.GetDate("010001100002", aIndex, i);
        lRow.Sum = aCells.GetNuDecimal("010001100004", aIndex, i);
        if (!lRow.IsEmpty())
          lItem.RetTaxes.Add(lRow);
      }
      //
      return lItem;
    }

    /// <summary>
    /// This is the 2023 layout: the paid tax is four fixed amounts instead of a table, while
    /// returned tax stays a dated table.
    /// </summary>
    private S1Sheet CollectS1Sheet_2023(ImpCellsStorage aCells, int aIndex)
    {
      var lItem = new S1Sheet();
      lItem.Kbk = aCells.GetString("010000200004", aIndex);
      lItem.TotalPaidTax = aCells.GetNuDecimal("010000300004", aIndex);

      lItem.PaidTax1 = aCells.GetNuDecimal("010001700004", aIndex);
      lItem.PaidTax2 = aCells.GetNuDecimal("010001800004", aIndex);
      lItem.PaidTax3 = aCells.GetNuDecimal("010001900004", aIndex);
      lItem.PaidTax4 = aCells.GetNuDecimal("010002000004", aIndex);

      lItem.TotalRetTax = aCells.GetNuDecimal("010000800004", aIndex);
      var lCount = aCells.GetRowsCount(1, aIndex, 11);
      for (var i = 0; i < lCount; i++)
      {
        var lRow = new S1Row();
        lRow.Date = aCells.GetDate("010001100002", aIndex, i);
        lRow.Sum = aCells.GetNuDecimal("010001100004", aIndex, i);
        if (!lRow.IsEmpty())
          lItem.RetTaxes.Add(lRow);
      }
      //
      return lItem;
    }

    /// <summary>
    /// This is the 2024 layout: both paid and returned tax are six fixed amounts each, with no
    /// tables, so PaidTaxes and RetTaxes stay empty.
    /// </summary>
    private S1Sheet CollectS1Sheet_2024(ImpCellsStorage aCells, int aIndex)
    {
      var lItem = new S1Sheet();
      lItem.Kbk = aCells.GetString("010000200004", aIndex);
      lItem.TotalPaidTax = aCells.GetNuDecimal("010000300004", aIndex);
      //
      lItem.PaidTax1 = aCells.GetNuDecimal("010001700004", aIndex);
      lItem.PaidTax2 = aCells.GetNuDecimal("010001800004", aIndex);
      lItem.PaidTax3 = aCells.GetNuDecimal("010001900004", aIndex);
      lItem.PaidTax4 = aCells.GetNuDecimal("010002000004", aIndex);
      lItem.PaidTax5 = aCells.GetNuDecimal("010002200004", aIndex);
      lItem.PaidTax6 = aCells.GetNuDecimal("010002300004", aIndex);
      lItem.TotalRetTax = aCells.GetNuDecimal("010000800004", aIndex);
      lItem.RetTax1 = aCells.GetNuDecimal("010000900004", aIndex);
      lItem.RetTax2 = aCells.GetNuDecimal("010001000004", aIndex);
      lItem.RetTax3 = aCells.GetNuDecimal("010001200004", aIndex);
      lItem.RetTax4 = aCells.GetNuDecimal("010001300004", aIndex);
      lItem.RetTax5 = aCells.GetNuDecimal("010002400004", aIndex);
      lItem.RetTax6 = aCells.GetNuDecimal("010002500004", aIndex);
      //
      return lItem;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Перенос всей информации из загруженных (и объединения при многофайловом режиме) в переменные для объединения.
    //------------------------------------------------------------------------------------------------------------------
    private void CollectS2FromCells(ImpCellsStorage aCells)
    {
      // Section 2 sheets are read one per sheet index, and empty ones are dropped, as in
      // CollectS1FromCells.
      var lCount = aCells.GetSheetsCount(2);
      for (var j = 0; j < lCount; j++)
      {
        S2Sheet lSheet = null;
        // The version grouping differs from section 1: here v2022 shares the layout of v2023,
        // while in section 1 it shares the layout of v2021.
        switch (fCurrGroup.DocVersion)
        {
          case EnDocVersion.v2021:
            lSheet = CollectS2Sheet_2021(aCells, j);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            lSheet = CollectS2Sheet_2022(aCells, j);
            break;
          case EnDocVersion.v2024:
            lSheet = CollectS2Sheet_2024(aCells, j);
            break;
        }
        if (lSheet == null || lSheet.IsEmpty(fCurrGroup.DocVersion))
          continue;
        fS2Sheets.Add(lSheet);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Перенос одного листа раздела 2 из кэша в перменную.
    //------------------------------------------------------------------------------------------------------------------
    private S2Sheet CollectS2Sheet_2021(ImpCellsStorage aCells, int aIndex)
    {
      // This is the 2021 layout: rate and KBK identify the sheet, and the rest are income, person
      // count, deduction and tax sums.
      var lItem = new S2Sheet();
      lItem.Rate = aCells.GetNuDecimal("020000100003", aIndex);
      lItem.Kbk = aCells.GetString("020000200003", aIndex);
      lItem.IncomeSum = aCells.GetNuDecimal("020000500003", aIndex);
      lItem.Income_Dividents = aCells.GetNuDecimal("020000700003", aIndex);
      lItem.Income_Work = aCells.GetNuDecimal("020000800003", aIndex);
      lItem.Income_Civil = aCells.GetNuDecimal("020000900003", aIndex);
      lItem.PersonsCount = aCells.GetNuInt("020001000003", aIndex);
      lItem.DeductSum = aCells.GetNuDecimal("020001100003", aIndex);
      lItem.CalculTax = aCells.GetNuDecimal("020001200003", aIndex);
      lItem.CalculTaxDividents = aCells.GetNuDecimal("020001300003", aIndex);
      lItem.AdvancePayment = aCells.GetNuDecimal("020001400003", aIndex);
      lItem.TakenTax = aCells.GetNuDecimal("020001500003", aIndex);
      lItem.NonTakenTax = aCells.GetNuDecimal("020001600003", aIndex);
      lItem.OvertakenTax = aCells.GetNuDecimal("020001700003", aIndex);
      lItem.RetTax = aCells.GetNuDecimal("020001800003", aIndex);
      //
      return lItem;
    }

    /// <summary>
    /// This layout, used for v2022 and v2023, is the 2021 set plus four more values: income and
    /// person count for the additional category, its calculated tax, and the profit tax credit.
    /// </summary>
    private S2Sheet CollectS2Sheet_2022(ImpCellsStorage aCells, int aIndex)
    {
      var lItem = new S2Sheet();
      lItem.Rate = aCells.GetNuDecimal("020000100003", aIndex);
      lItem.Kbk = aCells.GetString("020000200003", aIndex);
      lItem.IncomeSum = aCells.GetNuDecimal("020000500003", aIndex);
      lItem.Income_Dividents = aCells.GetNuDecimal("020000700003", aIndex);
      lItem.Income_Work = aCells.GetNuDecimal("020000800003", aIndex);
      lItem.Income_Civil = aCells.GetNuDecimal("020000900003", aIndex);
      lItem.PersonsCount = aCells.GetNuInt("020001000003", aIndex);
      lItem.DeductSum = aCells.GetNuDecimal("020001100003", aIndex);
      lItem.CalculTax = aCells.GetNuDecimal("020001200003", aIndex);
      lItem.CalculTaxDividents = aCells.GetNuDecimal("020001300003", aIndex);
      lItem.AdvancePayment = aCells.GetNuDecimal("020001400003", aIndex);
      lItem.TakenTax = aCells.GetNuDecimal("020001500003", aIndex);
      lItem.NonTakenTax = aCells.GetNuDecimal("020001600003", aIndex);
      lItem.OvertakenTax = aCells.GetNuDecimal("020001700003", aIndex);
      lItem.RetTax = aCells.GetNuDecimal("020001800003", aIndex);
      lItem.Income_Specs = aCells.GetNuDecimal("020002400003", aIndex);
      lItem.PersonsSpecsCount = aCells.GetNuInt("020002000003", aIndex);
      lItem.CalculTaxSpecs = aCells.GetNuDecimal("020002200003", aIndex);
      lItem.ProfitTaxCredit = aCells.GetNuDecimal("020002300003", aIndex);
      //
      return lItem;
    }

    /// <summary>
    /// The 2024 layout drops the separate income kinds and the dividend tax. It adds the taxable
    /// base, the foreign tax, and six split amounts each for withheld and returned tax, read from
    /// the cell codes listed.
    /// </summary>
    private S2Sheet CollectS2Sheet_2024(ImpCellsStorage aCells, int aIndex)
    {
      return new S2Sheet
             {
               Rate = aCells.GetNuDecimal("020000100003", aIndex),
               Kbk = aCells.GetString("020000200003", aIndex),
               PersonsCount = aCells.GetNuInt("020001000003", aIndex),
               PersonsSpecsCount = aCells.GetNuInt("020002000003", aIndex), //Квалифицированы спорктмены/тренеры
               IncomeSum = aCells.GetNuDecimal("020000500003", aIndex),
               Income_Specs = aCells.GetNuDecimal("020002400003", aIndex),//iii. Начисленный доход по операциям,  Квалифицированые  спортсмены/тренеры
               DeductSum = aCells.GetNuDecimal("020001100003", aIndex),
               TaxingIncome = aCells.GetNuDecimal("020002800003", aIndex), //Налоговая база
               CalculTax = aCells.GetNuDecimal("020001200003", aIndex),
               CalculTaxSpecs = aCells.GetNuDecimal("020002200003", aIndex),//viii. Исчисленный налог Квалифицированые  спортсмены/тренеры
               AdvancePayment = aCells.GetNuDecimal("020001400003", aIndex),
               ProfitTaxCredit = aCells.GetNuDecimal("020002300003", aIndex),
               ForeignTax = aCells.GetNuDecimal("020003700003", aIndex),        //Сумма налога в иностранном государстве
               TakenTax = aCells.GetNuDecimal("020001500003", aIndex),          //Сum of withheld tax
               TakenTax1 = aCells.GetNuDecimal("020000600003", aIndex),         //СумНалУдерж1Мес
               TakenTax2 = aCells.GetNuDecimal("020000700003", aIndex),         //СумНалУдерж23_1Мес
               TakenTax3 = aCells.GetNuDecimal("020000800003", aIndex),         //СумНалУдерж2Мес
               TakenTax4 = aCells.GetNuDecimal("020000900003", aIndex),         //СумНалУдерж23_2Мес
               TakenTax5 = aCells.GetNuDecimal("020003300003", aIndex),         //СумНалУдерж3Мес
               TakenTax6 = aCells.GetNuDecimal("020003400003", aIndex),         //СумНалУдерж23_3Мес
               NonTakenTax = aCells.GetNuDecimal("020001600003", aIndex),
               OvertakenTax = aCells.GetNuDecimal("020001700003", aIndex),
               RetTax = aCells.GetNuDecimal("020001800003", aIndex),            //Sum of returned tax
               RetTax1 = aCells.GetNuDecimal("020002900003", aIndex),           //СумНалВозвр1Мес
               RetTax2 = aCells.GetNuDecimal("020003000003", aIndex),           //СумНалВозвр23_1Мес
               RetTax3 = aCells.GetNuDecimal("020003100003", aIndex),           //СумНалВозвр2Мес
               RetTax4 = aCells.GetNuDecimal("020003200003", aIndex),           //СумНалВозвр23_2Мес
               RetTax5 = aCells.GetNuDecimal("020003500003", aIndex),           //СумНалВозвр3Мес
               RetTax6 = aCells.GetNuDecimal("020003600003", aIndex)            //СумНалВозвр23_3Мес
             };
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение XML-файла с переменными для объединения, раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS1FromXml(XDocument  aXml,
                                 ImportedFile aImFile)
    {
      // When the НДФЛ6.2 element is absent, nothing is merged for section 1 and no error is
      // recorded.
      var lNodeCalcSums = aXml.XPathSelectElement("/Файл/Документ/НДФЛ6.2");
      if (lNodeCalcSums == null)
        return;
      var lNum = 0;
      // Each ОбязНА node is a section 1 sheet keyed by КБК, and nodes with an equal KBK are summed
      // into one sheet. Example: files with СумНалУд 100 and 50 under the same KBK give one sheet
      // with TotalPaidTax 150, plus whatever the cells held.
      foreach (var lNodeCalcSum in lNodeCalcSums.Elements("ОбязНА"))
      {
        // The counter is 1-based and counts every node, skipped ones included, so messages name
        // the node's position within the element.
        lNum++;
        var lKbk = lNodeCalcSum.StringAttribute("КБК", "");
        // A node without КБК cannot be matched to a sheet, so it is reported as an error on the
        // file and skipped.
        if (lKbk.IsNullOrEmpty())
        {
          aImFile.Errors.Add(ErrorLevel.Error, "Раздел 1 (ОбязНА, узел " + lNum + "): КБК не указан. Лист не может быть загружен.");
          continue;
        }
        var lSheet = FindS1Sheet(lKbk);
        // A new KBK gets a new sheet at the end of the list, so it is written after the sheets
        // that already existed.
        if (lSheet == null)
        {
          lSheet = new S1Sheet();
          lSheet.Kbk = lKbk;
          fS1Sheets.Add(lSheet);
        }
        //
        switch (fCurrGroup.DocVersion)
        {
          // v2021 and v2022 add dated rows to the tables, v2023 adds four fixed paid amounts plus
          // a returns table, and v2024 adds six fixed amounts each. Any other version leaves a new
          // sheet holding only its KBK.
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            AppendS1SheetFromNode_2021(lSheet, lNodeCalcSum); break;
          case EnDocVersion.v2023:
            AppendS1SheetFromNode_2023(lSheet, lNodeCalcSum); break;
          case EnDocVersion.v2024:
            AppendS1SheetFromNode_2024(lSheet, lNodeCalcSum); break;

        }
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение одного узла XML-файла с переменными для объединения, раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS1SheetFromNode_2021(S1Sheet    aItem,
                                       XElement aNode)
    {
      // CellMath.IncreaseBy adds the attribute value onto the sheet field by reference, with
      // rounding type Graphic.
      CellMath.IncreaseBy(ref aItem.TotalPaidTax, aNode.NuMoneyAttribute("СумНалУд"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TotalRetTax, aNode.NuMoneyAttribute("СумНалВоз"), RoundType.Graphic);
      //
      foreach (var lGroupNode in aNode.Elements("СведСумНалУд"))
      {
        // Each СведСумНалУд row is added by its due date through AppendRowToS1, so with
        // MergeDatesInS1 set, rows of equal date are summed.
        var lDate = lGroupNode.DateAttribute("СрокНал");
        var lSum = lGroupNode.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.PaidTaxes, MergeDatesInS1, lDate, lSum);
      }
      foreach (var lGroupNode in aNode.Elements("СведСумНалВоз"))
      {
        // Return rows are keyed by ДатаВозвр and go through the same date merging as paid rows.
        var lDate = lGroupNode.DateAttribute("ДатаВозвр");
        var lSum = lGroupNode.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.RetTaxes, MergeDatesInS1, lDate, lSum);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение одного узла XML-файла с переменными для объединения, раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS1SheetFromNode_2023(S1Sheet aItem,
                                       XElement aNode)
    {
      // The totals are summed as in the 2021 layout, while the paid tax detail is read from term
      // attributes instead of dated rows.
      CellMath.IncreaseBy(ref aItem.TotalPaidTax, aNode.NuMoneyAttribute("СумНалУд"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TotalRetTax, aNode.NuMoneyAttribute("СумНалВоз"), RoundType.Graphic);
      // Only the first СведСумНалУд child is read, and its four term amounts are added onto
      // PaidTax1 to PaidTax4.
      var lGroupNode = aNode.Element("СведСумНалУд");
      if (lGroupNode != null)
      {
        CellMath.IncreaseBy(ref aItem.PaidTax1, lGroupNode.NuMoneyAttribute("СумНал1Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax2, lGroupNode.NuMoneyAttribute("СумНал2Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax3, lGroupNode.NuMoneyAttribute("СумНал3Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax4, lGroupNode.NuMoneyAttribute("СумНал4Срок"), RoundType.Graphic);
      }
      //
      foreach (var lGroupNode2 in aNode.Elements("СведСумНалВоз"))
      {
        // Returns in this layout are still dated rows and go through AppendRowToS1.
        var lDate = lGroupNode2.DateAttribute("ДатаВозвр");
        var lSum = lGroupNode2.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.RetTaxes, MergeDatesInS1, lDate, lSum);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение одного узла XML-файла с переменными для объединения, раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS1SheetFromNode_2024(S1Sheet    aItem,
                                       XElement aNode)
    {
      // The totals are summed as in the other layouts.
      CellMath.IncreaseBy(ref aItem.TotalPaidTax, aNode.NuMoneyAttribute("СумНалУд"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TotalRetTax, aNode.NuMoneyAttribute("СумНалВоз"), RoundType.Graphic);

      // Only the first СведСумНалУд child is read, and its six term amounts are added onto
      // PaidTax1 to PaidTax6.
      var lGroupNode1 = aNode.Element("СведСумНалУд");
      if (lGroupNode1 != null)
      {
        CellMath.IncreaseBy(ref aItem.PaidTax1, lGroupNode1.NuMoneyAttribute("СумНал1Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax2, lGroupNode1.NuMoneyAttribute("СумНал2Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax3, lGroupNode1.NuMoneyAttribute("СумНал3Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax4, lGroupNode1.NuMoneyAttribute("СумНал4Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax5, lGroupNode1.NuMoneyAttribute("СумНал5Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.PaidTax6, lGroupNode1.NuMoneyAttribute("СумНал6Срок"), RoundType.Graphic);
      }
      //
      var lGroupNode2 = aNode.Element("СведСумНалВоз");
      // Only the first СведСумНалВоз child is read, and its six term amounts are added onto
      // RetTax1 to RetTax6; no dated rows exist in this layout.
      if (lGroupNode2 != null)
      {
        CellMath.IncreaseBy(ref aItem.RetTax1, lGroupNode2.NuMoneyAttribute("СумНалВоз1Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.RetTax2, lGroupNode2.NuMoneyAttribute("СумНалВоз2Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.RetTax3, lGroupNode2.NuMoneyAttribute("СумНалВоз3Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.RetTax4, lGroupNode2.NuMoneyAttribute("СумНалВоз4Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.RetTax5, lGroupNode2.NuMoneyAttribute("СумНалВоз5Срок"), RoundType.Graphic);
        CellMath.IncreaseBy(ref aItem.RetTax6, lGroupNode2.NuMoneyAttribute("СумНалВоз6Срок"), RoundType.Graphic);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Добавление пары дата-сумма в список централизованного склейпвания разделов отчетности.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendRowToS1(List<S1Row> aList,
                               bool      aMergeSameDates,
                               DateTime?   aDate,
                               decimal?    aSum)
    {
      // With merging on and a date present, the first row with an equal date receives the sum, and
      // no row is added. Example: (10.04, 100) followed by (10.04, 30) gives one row (10.04, 130).
      // With merging off, or with no date, a new row is always appended.
      if (aMergeSameDates && aDate.NotNullOrEmpty())
      {
        foreach (var lRow in aList)
        {
          if (lRow.Date == aDate)
          {
            CellMath.IncreaseBy(ref lRow.Sum, aSum, RoundType.Graphic);
            return;
          }
        }
      }
      //
      var lNew = new S1Row();
      // The new row keeps the given values as they are, including a null sum.
      lNew.Date = aDate;
      lNew.Sum = aSum;
      aList.Add(lNew);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение XML-файла с переменными для объединения, раздел 2.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS2FromXml(XDocument  aXml,
                                 ImportedFile aImFile)
    {
      // When the НДФЛ6.2 element is absent, nothing is merged for section 2 and no error is
      // recorded.
      var lNodeCalcSums = aXml.XPathSelectElement("/Файл/Документ/НДФЛ6.2");
      if (lNodeCalcSums == null)
        return;
      var lNum = 0;
      // Each РасчСумНал node is a section 2 sheet keyed by KBK and rate, and nodes with an equal
      // key are summed into one sheet.
      foreach (var lNodeCalcSum in lNodeCalcSums.Elements("РасчСумНал"))
      {
        lNum++;
        // A missing Ставка reads as 0, and a zero rate rejects the node. A missing КБК reads as an
        // empty string and is still accepted.
        var lRate = lNodeCalcSum.DecimalAttribute("Ставка", 0);
        var lKbk = lNodeCalcSum.StringAttribute("КБК", "");
        if (lRate == 0)
        {
          aImFile.Errors.Add(ErrorLevel.Error, "Раздел 2 (РасчСумНал, узел " + lNum + "): Ставка не указана или указана нулевой. Лист не может быть загружен.");
          continue;
        }
        var lSheet = FindS2Sheet(lKbk, lRate);
        // A new key gets a new sheet at the end of the list, holding its rate and KBK.
        if (lSheet == null)
        {
          lSheet = new S2Sheet();
          lSheet.Rate = lRate;
          lSheet.Kbk = lKbk;
          fS2Sheets.Add(lSheet);
        }
        //
        switch (fCurrGroup.DocVersion)
        {
          // v2021 has its own set of attributes, v2022 and v2023 share the extended set, and v2024
          // uses the split withheld and returned amounts.
          case EnDocVersion.v2021:
            AppendS2SheetFromNode_2021(lSheet, lNodeCalcSum);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            AppendS2SheetFromNode_2022(lSheet, lNodeCalcSum);
            break;
          case EnDocVersion.v2024:
            AppendS2SheetFromNode_2024(lSheet, lNodeCalcSum);
            break;
        }
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Объединение одного узла XML-файла с переменными для объединения, раздел 2.
    //------------------------------------------------------------------------------------------------------------------
    private void AppendS2SheetFromNode_2021(S2Sheet aItem, XElement aNode)
    {
      // Every attribute value is added onto the sheet by reference, so each total across files is
      // the sum over all nodes with the same key.
      CellMath.IncreaseBy(ref aItem.IncomeSum, aNode.NuMoneyAttribute("СумНачислНач"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Dividents, aNode.NuMoneyAttribute("СумНачислДив"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Work, aNode.NuMoneyAttribute("СумНачислДог"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Civil, aNode.NuMoneyAttribute("СумНачислРаб"), RoundType.Graphic);
      // Person counts are added up too. Example: КолФЛ 5 in one file and 3 in another under the
      // same key give 8.
      CellMath.IncreaseBy(ref aItem.PersonsCount, aNode.NuIntAttribute("КолФЛ"));
      CellMath.IncreaseBy(ref aItem.DeductSum, aNode.NuMoneyAttribute("СумВыч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTax, aNode.NuMoneyAttribute("СумНалИсч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTaxDividents, aNode.NuMoneyAttribute("СумНалИсчДив"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax, aNode.NuMoneyAttribute("СумНалУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.OvertakenTax, aNode.NuMoneyAttribute("СумНалИзлУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.NonTakenTax, aNode.NuMoneyAttribute("СумНалНеУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.AdvancePayment, aNode.NuMoneyAttribute("СумФикс"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax, aNode.NuMoneyAttribute("СумНалВозвр"), RoundType.Graphic);
    }

    /// <summary>
    /// This is the 2021 set plus income, person count and calculated tax for the additional
    /// category, and the profit tax credit.
    /// </summary>
    private void AppendS2SheetFromNode_2022(S2Sheet aItem, XElement aNode)
    {
      CellMath.IncreaseBy(ref aItem.IncomeSum, aNode.NuMoneyAttribute("СумНачислНач"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Dividents, aNode.NuMoneyAttribute("СумНачислДив"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Work, aNode.NuMoneyAttribute("СумНачислДог"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Civil, aNode.NuMoneyAttribute("СумНачислРаб"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.PersonsCount, aNode.NuIntAttribute("КолФЛ"));
      CellMath.IncreaseBy(ref aItem.DeductSum, aNode.NuMoneyAttribute("СумВыч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTax, aNode.NuMoneyAttribute("СумНалИсч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTaxDividents, aNode.NuMoneyAttribute("СумНалИсчДив"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax, aNode.NuMoneyAttribute("СумНалУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.OvertakenTax, aNode.NuMoneyAttribute("СумНалИзлУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.NonTakenTax, aNode.NuMoneyAttribute("СумНалНеУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.AdvancePayment, aNode.NuMoneyAttribute("СумФикс"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax, aNode.NuMoneyAttribute("СумНалВозвр"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Specs, aNode.NuMoneyAttribute("СумНачислКвал"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.PersonsSpecsCount, aNode.NuIntAttribute("КолКвал"));
      CellMath.IncreaseBy(ref aItem.CalculTaxSpecs, aNode.NuMoneyAttribute("СумНалИсчКвал"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.ProfitTaxCredit, aNode.NuMoneyAttribute("СумНалПриб"), RoundType.Graphic);
    }

    /// <summary>
    /// The 2024 set adds the taxable base, the foreign tax, and six split amounts each for withheld
    /// and returned tax. The dividend and other income kinds are not read here.
    /// </summary>
    private void AppendS2SheetFromNode_2024(S2Sheet aItem, XElement aNode)
    {
      CellMath.IncreaseBy(ref aItem.PersonsCount, aNode.NuIntAttribute("КолФЛ"));
      CellMath.IncreaseBy(ref aItem.PersonsSpecsCount, aNode.NuIntAttribute("КолКвал"));
      CellMath.IncreaseBy(ref aItem.IncomeSum, aNode.NuMoneyAttribute("СумНачислНач"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.Income_Specs, aNode.NuMoneyAttribute("СумНачислКвал"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.DeductSum, aNode.NuMoneyAttribute("СумВыч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TaxingIncome, aNode.NuMoneyAttribute("НалБаза"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTax, aNode.NuMoneyAttribute("СумНалИсч"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.CalculTaxSpecs, aNode.NuMoneyAttribute("СумНалИсчКвал"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.AdvancePayment, aNode.NuMoneyAttribute("СумФикс"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.ProfitTaxCredit, aNode.NuMoneyAttribute("СумНалПриб"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.ForeignTax, aNode.NuMoneyAttribute("СумНалИнГос"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax, aNode.NuMoneyAttribute("СумНалУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax1, aNode.NuMoneyAttribute("СумНалУдерж1Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax2, aNode.NuMoneyAttribute("СумНалУдерж23_1Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax3, aNode.NuMoneyAttribute("СумНалУдерж2Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax4, aNode.NuMoneyAttribute("СумНалУдерж23_2Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax5, aNode.NuMoneyAttribute("СумНалУдерж3Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.TakenTax6, aNode.NuMoneyAttribute("СумНалУдерж23_3Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.OvertakenTax, aNode.NuMoneyAttribute("СумНалИзлУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.NonTakenTax, aNode.NuMoneyAttribute("СумНалНеУдерж"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax, aNode.NuMoneyAttribute("СумНалВозвр"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax1, aNode.NuMoneyAttribute("СумНалВозвр1Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax2, aNode.NuMoneyAttribute("СумНалВозвр23_1Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax3, aNode.NuMoneyAttribute("СумНалВозвр2Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax4, aNode.NuMoneyAttribute("СумНалВозвр23_2Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax5, aNode.NuMoneyAttribute("СумНалВозвр3Мес"), RoundType.Graphic);
      CellMath.IncreaseBy(ref aItem.RetTax6, aNode.NuMoneyAttribute("СумНалВозвр23_3Мес"), RoundType.Graphic);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Поиск листа в списке пооиска листов 1.
    //  aKbk не может быть пустым, иначе возвращает null.
    //------------------------------------------------------------------------------------------------------------------
    private S1Sheet FindS1Sheet(string aKbk)
    {
      // An empty KBK never matches, so AppendS1FromXml must reject such nodes before it gets here.
      if (aKbk.IsNullOrEmpty())
        return null;
      // The first sheet with an equal KBK is returned, so only that sheet receives merged values.
      return fS1Sheets.FirstOrDefault(x => x.Kbk == aKbk);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Поиск листа в списке пооиска листов 2.
    //  Null в aKbk и 0 в aRate могут быть.
    //------------------------------------------------------------------------------------------------------------------
    private S2Sheet FindS2Sheet(string aKbk, decimal aRate)
    {
      // Both sides go through Denull before the comparison, so a null KBK or rate on a sheet
      // collected from cells can still equal the node's values.
      return fS2Sheets.FirstOrDefault(x => x.Kbk.Denull() == aKbk.Denull() && x.Rate.Denull() == aRate);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Постобработка объединенных данных:
    //  - пересортировка разделов, где неудобно было делать во время объединения.
    //------------------------------------------------------------------------------------------------------------------
    private void PostProcessAppended()
    {
      // Dated tables are sorted only after all files of the group are merged, so rows appended
      // from later files end up in date order. The v2024 layout has no tables.
      switch (fCurrGroup.DocVersion)
      {
        case EnDocVersion.v2021:
        case EnDocVersion.v2022:
        case EnDocVersion.v2023:
          foreach (var lSheet in fS1Sheets)
          {
            // List.Sort is not stable, so rows with equal dates (possible when date merging is
            // off) may change their relative order.
            lSheet.PaidTaxes.Sort((x, y) => SortUtils.Compare(x.Date, y.Date, false, false));
            lSheet.RetTaxes.Sort((x, y) => SortUtils.Compare(x.Date, y.Date, false, false));
          }
          break;
        case EnDocVersion.v2024:
          break;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Запись объединенных данных в кэш для сохранения в БД.
    //------------------------------------------------------------------------------------------------------------------
    private void StoreAppendedToCells(ImpCellsStorage aCells)
    {
      // Section 1 is written before section 2. Each section store removes its own cells first, so
      // the order between the two does not affect the result.
      StoreS1ToCells(aCells);
      StoreS2ToCells(aCells);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Запись данных раздела 1 в кэш для сохранения в БД.
    //------------------------------------------------------------------------------------------------------------------
    private void StoreS1ToCells(ImpCellsStorage aCells)
    {
      // All section 1 cells are removed before writing. Sheets or rows beyond the merged count
      // therefore do not remain from the cells that were loaded.
      aCells.RemoveCells(1);
      // Sheet indexes start at 0 and follow the list order: sheets from the cells first, then new
      // KBKs in the order they were met.
      var lSheetNum = -1;
      foreach (var lSheet in fS1Sheets)
      {
        lSheetNum++;
        // KBK and total paid tax are written for every version; the version-specific values
        // follow.
        aCells.SetValue("010000200004", lSheet.Kbk, lSheetNum);
        aCells.SetValue("010000300004", lSheet.TotalPaidTax, lSheetNum);
        switch (fCurrGroup.DocVersion)
        {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            StoreS1SheetToCells_2021(aCells, lSheet, lSheetNum);
            break;
          case EnDocVersion.v2023:
            StoreS1SheetToCells_2023(aCells, lSheet, lSheetNum);
            break;
          case EnDocVersion.v2024:
            StoreS1SheetToCells_2024(aCells, lSheet, lSheetNum);
            break;
          // With any other version, only the KBK and the total paid tax are written for each
          // sheet.
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Table rows are numbered from 0 per sheet in list order, which after PostProcessAppended is
    /// date order.
    /// </summary>
    private void StoreS1SheetToCells_2021(ImpCellsStorage aCells, S1Sheet aItem, int aIndex)
    {
      var lRowNum = -1;
      foreach (var lRow in aItem.PaidTaxes)
      {
        lRowNum++;
        aCells.SetValue("010000600002", lRow.Date, aIndex, lRowNum);
        aCells.SetValue("010000600004", lRow.Sum, aIndex, lRowNum);
      }
      aCells.SetValue("010000800004", aItem.TotalRetTax, aIndex);

      lRowNum = -1;
      foreach (var lRow in aItem.RetTaxes)
      {
        lRowNum++;
        aCells.SetValue("010001100002", lRow.Date, aIndex, lRowNum);
        aCells.SetValue("010001100004", lRow.Sum, aIndex, lRowNum);
      }
    }


    /// <summary>
    /// The four term amounts are written as fixed cells, and returns as a dated table.
    /// </summary>
    private void StoreS1SheetToCells_2023(ImpCellsStorage aCells, S1Sheet aItem, int aIndex)
    {
      aCells.SetValue("010001700004", aItem.PaidTax1, aIndex);
      aCells.SetValue("010001800004", aItem.PaidTax2, aIndex);
      aCells.SetValue("010001900004", aItem.PaidTax3, aIndex);
      aCells.SetValue("010002000004", aItem.PaidTax4, aIndex);

      aCells.SetValue("010000800004", aItem.TotalRetTax, aIndex);
      var lRowNum = -1;
      foreach (var lRow in aItem.RetTaxes)
      {
        lRowNum++;
        aCells.SetValue("010001100002", lRow.Date, aIndex, lRowNum);
        aCells.SetValue("010001100004", lRow.Sum, aIndex, lRowNum);
      }
    }

    /// <summary>
    /// All twelve term amounts are written as fixed cells, with the return total alongside them.
    /// </summary>
    private void StoreS1SheetToCells_2024(ImpCellsStorage aCells, S1Sheet aItem, int aIndex)
    {
      aCells.SetValue("010001700004", aItem.PaidTax1, aIndex);
      aCells.SetValue("010001800004", aItem.PaidTax2, aIndex);
      aCells.SetValue("010001900004", aItem.PaidTax3, aIndex);
      aCells.SetValue("010002000004", aItem.PaidTax4, aIndex);
      aCells.SetValue("010002200004", aItem.PaidTax5, aIndex);
      aCells.SetValue("010002300004", aItem.PaidTax6, aIndex);
      aCells.SetValue("010000800004", aItem.TotalRetTax, aIndex);
      aCells.SetValue("010000900004", aItem.RetTax1, aIndex);
      aCells.SetValue("010001000004", aItem.RetTax2, aIndex);
      aCells.SetValue("010001200004", aItem.RetTax3, aIndex);
      aCells.SetValue("010001300004", aItem.RetTax4, aIndex);
      aCells.SetValue("010002400004", aItem.RetTax5, aIndex);
      aCells.SetValue("010002500004", aItem.RetTax6, aIndex);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Запись данных раздела 2 в кэш для сохранения в БД.
    //------------------------------------------------------------------------------------------------------------------
    private void StoreS2ToCells(ImpCellsStorage aCells)
    {
      // All section 2 cells are removed first, so the merged sheet list fully defines the section.
      aCells.RemoveCells(2);
      var lSheetNum = -1;
      foreach (var lSheet in fS2Sheets)
      {
        lSheetNum++;
        aCells.SetValue("020000100003", lSheet.Rate, lSheetNum);
        aCells.SetValue("020000200003", lSheet.Kbk, lSheetNum);
        // The versions are grouped as in CollectS2FromCells, so each value goes back to the cell
        // it was read from.
        switch (fCurrGroup.DocVersion)
        {
          case EnDocVersion.v2021:
            StoreS2SheetToCells_2021(aCells, lSheet, lSheetNum);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            StoreS2SheetToCells_2022(aCells, lSheet, lSheetNum);
            break;
          case EnDocVersion.v2024:
            StoreS2SheetToCells_2024(aCells, lSheet, lSheetNum);
            break;
        }
      }
    }

    /// <summary>
    /// This writes the same cells that CollectS2Sheet_2021 reads.
    /// </summary>
    private void StoreS2SheetToCells_2021(ImpCellsStorage aCells, S2Sheet aItem, int aIndex)
    {
      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex);
      aCells.SetValue("020000700003", aItem.Income_Dividents, aIndex);
      aCells.SetValue("020000800003", aItem.Income_Work, aIndex);
      aCells.SetValue("020000900003", aItem.Income_Civil, aIndex);
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex);
      aCells.SetValue("020001100003", aItem.DeductSum, aIndex);
      aCells.SetValue("020001200003", aItem.CalculTax, aIndex);
      aCells.SetValue("020001300003", aItem.CalculTaxDividents, aIndex);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex);
      aCells.SetValue("020001500003", aItem.TakenTax, aIndex);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex);
      aCells.SetValue("020001800003", aItem.RetTax, aIndex);
    }

    /// <summary>
    /// This writes the same cells that CollectS2Sheet_2022 reads.
    /// </summary>
    private void StoreS2SheetToCells_2022(ImpCellsStorage aCells, S2Sheet aItem, int aIndex)
    {
      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex);
      aCells.SetValue("020000700003", aItem.Income_Dividents, aIndex);
      aCells.SetValue("020000800003", aItem.Income_Work, aIndex);
      aCells.SetValue("020000900003", aItem.Income_Civil, aIndex);
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex);
      aCells.SetValue("020001100003", aItem.DeductSum, aIndex);
      aCells.SetValue("020001200003", aItem.CalculTax, aIndex);
      aCells.SetValue("020001300003", aItem.CalculTaxDividents, aIndex);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex);
      aCells.SetValue("020001500003", aItem.TakenTax, aIndex);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex);
      aCells.SetValue("020001800003", aItem.RetTax, aIndex);
      aCells.SetValue("020002400003", aItem.Income_Specs, aIndex);
      aCells.SetValue("020002000003", aItem.PersonsSpecsCount, aIndex);
      aCells.SetValue("020002200003", aItem.CalculTaxSpecs, aIndex);
      aCells.SetValue("020002300003", aItem.ProfitTaxCredit, aIndex);
    }

    /// <summary>
    /// This writes the same cells that CollectS2Sheet_2024 reads, including the split withheld and
    /// returned amounts.
    /// </summary>
    private void StoreS2SheetToCells_2024(ImpCellsStorage aCells, S2Sheet aItem, int aIndex)
    {
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex);
      aCells.SetValue("020002000003", aItem.PersonsSpecsCount, aIndex);
      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex);
      aCells.SetValue("020002400003", aItem.Income_Specs, aIndex);
      aCells.SetValue("020001100003", aItem.DeductSum, aIndex);
      aCells.SetValue("020002800003", aItem.TaxingIncome, aIndex);
      aCells.SetValue("020001200003", aItem.CalculTax, aIndex);
      aCells.SetValue("020002200003", aItem.CalculTaxSpecs, aIndex);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex);
      aCells.SetValue("020002300003", aItem.ProfitTaxCredit, aIndex);
      aCells.SetValue("020003700003", aItem.ForeignTax, aIndex);
      aCells.SetValue("020001500003", aItem.TakenTax, aIndex);
      aCells.SetValue("020000600003", aItem.TakenTax1, aIndex);
      aCells.SetValue("020000700003", aItem.TakenTax2, aIndex);
      aCells.SetValue("020000800003", aItem.TakenTax3, aIndex);
      aCells.SetValue("020000900003", aItem.TakenTax4, aIndex);
      aCells.SetValue("020003300003", aItem.TakenTax5, aIndex);
      aCells.SetValue("020003400003", aItem.TakenTax6, aIndex);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex);
      aCells.SetValue("020001800003", aItem.RetTax, aIndex);
      aCells.SetValue("020002900003", aItem.RetTax1, aIndex);
      aCells.SetValue("020003000003", aItem.RetTax2, aIndex);
      aCells.SetValue("020003100003", aItem.RetTax3, aIndex);
      aCells.SetValue("020003200003", aItem.RetTax4, aIndex);
      aCells.SetValue("020003500003", aItem.RetTax5, aIndex);
      aCells.SetValue("020003600003", aItem.RetTax6, aIndex);
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Класс одной строки в листе Раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private class S1Row
    {
      /// <summary>
      /// One date/sum pair of a dated section 1 table. The date is the key for merging in
      /// AppendRowToS1 and for sorting.
      /// </summary>
      public DateTime? Date;        // Дата
      public decimal?  Sum;         // Сумма

      //--------------------------------------------------------------------------------------------------------------------
      //  Возвращает true, если все поля пустые.
      //--------------------------------------------------------------------------------------------------------------------
      public bool IsEmpty()
      {
        // A row is empty only when both its date and its sum are empty.
        if (Date.NotNullOrEmpty())
          return false;
        if (Sum.NotNullOrEmpty())
          return false;
        return true;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Класс одного листа Раздел 1.
    //------------------------------------------------------------------------------------------------------------------
    private class S1Sheet
    {
      /// <summary>
      /// A single sheet type holds every layout. Which fields are filled depends on the version:
      /// tables for v2021/v2022, PaidTax1-4 plus RetTaxes for v2023, and PaidTax1-6 plus RetTax1-6
      /// for v2024.
      /// </summary>
      public string Kbk;                         // КБК.
      public decimal? TotalPaidTax;
      public decimal? PaidTax1;                              // СумНалУдерж1Срок.
      public decimal? PaidTax2;                              // СумНалУдерж2Срок.
      public decimal? PaidTax3;                              // СумНалУдерж3Срок.
      public decimal? PaidTax4;                              // СумНалУдерж4Срок.
      public decimal? PaidTax5;                              // СумНалУдерж5Срок.
      public decimal? PaidTax6;                              // СумНалУдерж6Срок.
      /// <summary>
      /// The list is readonly and created with the sheet, so collect and append code can add rows
      /// without a null check.
      /// </summary>
      public readonly List<S1Row> PaidTaxes = new List<S1Row>();//  Суммы удержанного налога, строки таблицы.
      public decimal? TotalRetTax;                           // СумНалПер по строке 030.
      public decimal? RetTax1;                              // СумНалВозвр1Срок.
      public decimal? RetTax2;                              // СумНалВозвр2Срок.
      public decimal? RetTax3;                              // СумНалВозвр3Срок.
      public decimal? RetTax4;                              // СумНалВозвр4Срок.
      public decimal? RetTax5;                              // СумНалВозвр5Срок.
      public decimal? RetTax6;                              // СумНалВозвр6Срок.
      public readonly List<S1Row> RetTaxes = new List<S1Row>();//   Суммы перечисленного налога, строки таблицы.


      //--------------------------------------------------------------------------------------------------------------------
      //  Возвращает true, если все значения пустые.
      //--------------------------------------------------------------------------------------------------------------------
      public bool IsEmpty(EnDocVersion aVersion)
      {
        // A sheet with a KBK or either total is never empty, so every sheet that has a KBK is kept
        // by the collect methods.
        if (Kbk.NotNullOrEmpty())
          return false;
        if (TotalPaidTax.NotNullOrEmpty())
          return false;
        if (TotalRetTax.NotNullOrEmpty())
          return false;
        //
        switch (aVersion)
        {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            foreach (var lRow in PaidTaxes)
              if (!lRow.IsEmpty()) return false;
            foreach (var lRow in RetTaxes)
              if (!lRow.IsEmpty()) return false;
            break;
          case EnDocVersion.v2023:
            if (PaidTax1.NotNullOrEmpty()) return false;
            if (PaidTax2.NotNullOrEmpty()) return false;
            if (PaidTax3.NotNullOrEmpty()) return false;
            if (PaidTax4.NotNullOrEmpty()) return false;
            foreach (var lRow in RetTaxes)
              if (!lRow.IsEmpty()) return false;
            break;
          case EnDocVersion.v2024:
            if (PaidTax1.NotNullOrEmpty()) return false;
            if (PaidTax2.NotNullOrEmpty()) return false;
            if (PaidTax3.NotNullOrEmpty()) return false;
            if (PaidTax4.NotNullOrEmpty()) return false;
            if (PaidTax5.NotNullOrEmpty()) return false;
            if (PaidTax6.NotNullOrEmpty()) return false;
            if (RetTax1.NotNullOrEmpty()) return false;
            if (RetTax2.NotNullOrEmpty()) return false;
            if (RetTax3.NotNullOrEmpty()) return false;
            if (RetTax4.NotNullOrEmpty()) return false;
            if (RetTax5.NotNullOrEmpty()) return false;
            if (RetTax6.NotNullOrEmpty()) return false;
            break;
        }
        return true;
      }

    }

    //------------------------------------------------------------------------------------------------------------------
    //  Класс одной строки в листе Раздел 2.
    //------------------------------------------------------------------------------------------------------------------
    private class S2Sheet
    {
      /// <summary>
      /// One section 2 sheet, keyed by Rate and Kbk; the fields filled depend on the version's
      /// layout.
      /// </summary>
      public decimal? Rate;                        // Ставка.
      public string   Kbk;                         // КБК.
      public decimal? IncomeSum;                   // СумНачислНач.
      public decimal? Income_Dividents;            // СумНачислДив.
      public decimal? Income_Work;                 // СумНачислДог.
      public decimal? Income_Civil;                // СумНачислРаб.
      public decimal? Income_Specs;                // СумНачислКвал.
      public int?     PersonsCount;                // КолФЛ.
      public int?     PersonsSpecsCount;           // КолКвал.
      public decimal? DeductSum;                   // СумВыч.
      public decimal? TaxingIncome;                //Налоговая база.
      public decimal? CalculTax;                   // СумНалИсч.
      public decimal? CalculTaxDividents;          // СумНалИсчДив.
      public decimal? CalculTaxSpecs;              // СумНалИсчКвал.
      public decimal? AdvancePayment;              // СумФикс.
      public decimal? ProfitTaxCredit;             // СумНалПрибКвал.
      public decimal? ForeignTax;                  //Сумма налога в иностранном государстве
      public decimal? TakenTax;                    // СумНалУдерж.
      public decimal? TakenTax1;                   // TakenTax in Jan
      public decimal? TakenTax2;                   // TakenTax in jan for  december
      public decimal? TakenTax3;                   // TakenTax in Feb
      public decimal? TakenTax4;                   // TakenTax in Feb for December
      public decimal? TakenTax5;                   // TakenTax in March
      public decimal? TakenTax6;                   // TakenTax in March for December
      public decimal? NonTakenTax;                 // СумНалНеУдерж.
      public decimal? OvertakenTax;                // СумНалИзлУдерж.
      public decimal? RetTax;                      // СумНалВозвр.
      public decimal? RetTax1;
      public decimal? RetTax2;
      public decimal? RetTax3;
      public decimal? RetTax4;
      public decimal? RetTax5;
      public decimal? RetTax6;

      /// <summary>
      /// Any filled rate or KBK makes the sheet non-empty. The field lists follow the two layout
      /// groups, and the split 2024 amounts are checked only for v2024.
      /// </summary>
      public bool IsEmpty(EnDocVersion aVersion)
      {
        switch (aVersion)
        {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            if (Rate.NotNullOrEmpty()) return false;
            if (Kbk.NotNullOrEmpty()) return false;
            if (IncomeSum.NotNullOrEmpty()) return false;
            if (Income_Dividents.NotNullOrEmpty()) return false;
            if (Income_Work.NotNullOrEmpty()) return false;
            if (Income_Civil.NotNullOrEmpty()) return false;
            if (Income_Specs.NotNullOrEmpty()) return false;
            if (PersonsCount.NotNullOrEmpty()) return false;
            if (PersonsSpecsCount.NotNullOrEmpty()) return false;
            if (DeductSum.NotNullOrEmpty()) return false;
            if (CalculTax.NotNullOrEmpty()) return false;
            if (CalculTaxDividents.NotNullOrEmpty()) return false;
            if (CalculTaxSpecs.NotNullOrEmpty()) return false;
            if (AdvancePayment.NotNullOrEmpty()) return false;
            if (ProfitTaxCredit.NotNullOrEmpty()) return false;
            if (TakenTax.NotNullOrEmpty()) return false;
            if (NonTakenTax.NotNullOrEmpty()) return false;
            if (OvertakenTax.NotNullOrEmpty()) return false;
            if (RetTax.NotNullOrEmpty()) return false;
            break;
          case EnDocVersion.v2024:
            if (Rate.NotNullOrEmpty()) return false;
            if (Kbk.NotNullOrEmpty()) return false;
            if (PersonsCount.NotNullOrEmpty()) return false;
            if (PersonsSpecsCount.NotNullOrEmpty()) return false;
            if (IncomeSum.NotNullOrEmpty()) return false;
            if (Income_Specs.NotNullOrEmpty()) return false;
            if (DeductSum.NotNullOrEmpty()) return false;
            if (TaxingIncome.NotNullOrEmpty()) return false;
            if (CalculTax.NotNullOrEmpty()) return false;
            if (CalculTaxSpecs.NotNullOrEmpty()) return false;
            if (AdvancePayment.NotNullOrEmpty()) return false;
            if (ProfitTaxCredit.NotNullOrEmpty()) return false;
            if (ForeignTax.NotNullOrEmpty()) return false;
            if (TakenTax.NotNullOrEmpty()) return false;
            if (TakenTax1.NotNullOrEmpty()) return false;
            if (TakenTax2.NotNullOrEmpty()) return false;
            if (TakenTax3.NotNullOrEmpty()) return false;
            if (TakenTax4.NotNullOrEmpty()) return false;
            if (TakenTax5.NotNullOrEmpty()) return false;
            if (TakenTax6.NotNullOrEmpty()) return false;
            if (NonTakenTax.NotNullOrEmpty()) return false;
            if (OvertakenTax.NotNullOrEmpty()) return false;
            if (RetTax.NotNullOrEmpty()) return false;
            if (RetTax1.NotNullOrEmpty()) return false;
            if (RetTax2.NotNullOrEmpty()) return false;
            if (RetTax3.NotNullOrEmpty()) return false;
            if (RetTax4.NotNullOrEmpty()) return false;
            if (RetTax5.NotNullOrEmpty()) return false;
            if (RetTax6.NotNullOrEmpty()) return false;
            break;
        }
        return true;
      }
    }


    //------------------------------------------------------------------------------------------------------------------
    //  Выполняет распознавание всех входных файлов.
    //------------------------------------------------------------------------------------------------------------------
    private bool RecognizeFiles()
    {
      // Runs recognition under its own progress window and returns whether it completed.
      bool lRes = false;
      ProgressManager.Execute(x => lRes = IntRecognizeFiles(x), "Распознавание файлов...");
      return lRes;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Процесс распознавания всех входных файлов.
    //------------------------------------------------------------------------------------------------------------------
    private bool IntRecognizeFiles(IProgressBlock aProgress)
    {
      // The progress bar is determinate with a stop button and advances once per input file.
      aProgress.SetAppearance(true, 1);
      aProgress.StopEnabled = true;
      aProgress.Caption = "Распознавание файлов...";
      try
      {
        // The exception passed here is expected to surface when the user presses stop. It is
        // caught below, and the result is marked as aborted.
        foreach (var lFName in ProgressManager.IterateWithProgress(FileNames, aProgress, new OiUserBreakException()))
        {
          var lInfo = RecognizeFile(lFName);
          if (lInfo != null)
          {
            // Restrictions are applied before registration, so a file that fails them is
            // registered as bad with the restriction message.
            ApplyRestrictionsToFile(lInfo);
            if (fMultiMode == ImMassMultiMode.ToOneDoc)
              RegisterRecognizedFile_OneDoc(lInfo);
            else
              RegisterRecognizedFile(lInfo);
          }
        }
      }
      catch (OiFatalErrorException E)
      {
        // A fatal error ends recognition of all remaining files, and the step returns false, so
        // linking is skipped.
        ImResult.CommonErrors.Add(ErrorLevel.SystemError, E.Message);
        return false;
      }
      catch (OiUserBreakException)
      {
        ImResult.AbortedByUser = true;
        return false;
      }
      //
      return true;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Распознавание одного входного файла.
    //------------------------------------------------------------------------------------------------------------------
    private RecognizedInfo RecognizeFile(string aFileName)
    {
      //
      //  Подготовка к анализу файла.
      //
      var lInfo = new RecognizedInfo();
      // The info starts as not good with no message. Only the end of RecognizeXDoc sets IsGood.
      lInfo.FileName = aFileName;
      lInfo.IsGood = false;
      lInfo.BadMessage = null;
      // fRecognInfo is the shared target of every recognition helper, which write into it instead
      // of returning values. It must point to the current file before any helper runs.
      fRecognInfo = lInfo;
      //
      var lXml = OpenXDocumentForRecognizing(aFileName);
      // A file that cannot be parsed is returned marked bad rather than as null, so it is still
      // registered and shown in the results.
      if (lXml == null)
        return lInfo;
      //
      //
      RecognizeXDoc(lXml);
      return lInfo;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Открывает XDocument для последующего распознавания данных.
    //------------------------------------------------------------------------------------------------------------------
    private XDocument OpenXDocumentForRecognizing(string  aFileName)
    {
      // The reader prohibits DTD processing and has no resolver. A file that contains a DTD
      // therefore raises XmlException and is marked bad, and no external resource is fetched.
      string lMsg = null;
      XDocument lXDoc = null;
      try
      {
        // A failed SafeIO result is turned into OiFatalErrorException, which IntRecognizeFiles
        // treats as fatal for the whole run. An XmlException that reaches the catch below only
        // marks this file bad.
        var lSafeRes = Stuff.SafeIO(() =>
        {
          var lSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
          using (var lReader = XmlReader.Create(aFileName, lSettings))
            lXDoc = XDocument.Load(lReader);
        }, out lMsg);
        if (!lSafeRes)
          throw new OiFatalErrorException(lMsg);
      }
      catch (XmlException E)
      {
        fRecognInfo.MarkBad("Ошибка XML: " + E.Message);
        return null;
      }
      //
      return lXDoc;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Распознавание XDocument.
    //------------------------------------------------------------------------------------------------------------------
    private void RecognizeXDoc(XDocument aXml)
    {
      // A document without a root, or with a root not named Файл, is marked bad, with a hint about
      // a possible format mismatch for the second case.
      if (aXml.Root == null)
      {
        fRecognInfo.MarkBad("Не найден корневой узел xml-файла.");
        return;
      }
      //
      if (aXml.Root.Name != "Файл")
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Корневой узел должен иметь имя \"Файл\"."));
        return;
      }
      var lFileNode = aXml.Root;
      //
      var lIdFile = GetNonEmptyAtribute(lFileNode, "ИдФайл");
      // An empty result ends recognition with IsGood still false; this method sets no message of
      // its own here.
      if (lIdFile.IsNullOrEmpty())
        return;
      // The prefix check ignores case, so "no_ndfl6.2_..." passes as well.
      if (!lIdFile.StartsWith("NO_NDFL6.2_", StringComparison.InvariantCultureIgnoreCase))
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + lIdFile + ")."));
        return;
      }
      fRecognInfo.FileVersionStr = GetNonEmptyAtribute(lFileNode, "ВерсФорм");
      if (fRecognInfo.FileVersionStr.IsNullOrEmpty())
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отсутствует версия формата файла ВерсФорм."));
        return;
      }
      // Only these four exact strings are accepted. Example: "5.04" or "5.1" ends recognition with
      // the unsupported version message.
      switch (fRecognInfo.FileVersionStr)
      {
        case "5.01":
          fRecognInfo.FileVersion = FileVersion.f501;
          break;
        case "5.02":
          fRecognInfo.FileVersion = FileVersion.f502;
          break;
        case "5.03":
          fRecognInfo.FileVersion = FileVersion.f503;
          break;
        case "5.05":
          fRecognInfo.FileVersion = FileVersion.f505;
          break;
        default:
          fRecognInfo.MarkBad("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + fRecognInfo.FileVersionStr + "\").");
          return;
      }
      //
      if (!LoadTaxpayer_501(aXml))
        return;
      //
      fRecognInfo.IsGood = true;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Загрузка информации о периоде и налогоплательшике, формат версии 5.01.
    //------------------------------------------------------------------------------------------------------------------
    private bool LoadTaxpayer_501(XDocument aXml)
    {
      // Despite the version in its name, this method is used for every accepted format version.
      string lCheckMes;
      //
      var lDocNode = aXml.Root.XPathSelectElement("Документ");
      if (lDocNode == null)
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отсутствует узел \"Документ\"."));
        return false;
      }
      // The KND must be present and exactly equal to the expected value, otherwise the file is not
      // this form.
      fRecognInfo.Knd = GetNonEmptyAtribute(lDocNode, "КНД");
      if (fRecognInfo.Knd.IsNullOrEmpty())
        return false;
      if (fRecognInfo.Knd != "1151100")
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("КНД в файле (" + fRecognInfo.Knd + ") не соответствует ожидаемому (1151100)."));
        return false;
      }
      //  Информация о периоде.
      //
      var lPeriodYear = GetNonEmptyAtribute(lDocNode, "ОтчетГод");
      if (lPeriodYear.IsNullOrEmpty())
        return false;
      // StableToInt(0) gives 0 for text that is not a number, which then fails the year check like
      // any year before 2021.
      fRecognInfo.Year = lPeriodYear.StableToInt(0);
      if (fRecognInfo.Year < 2021)
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Некорректный отчетный год загружаемого файла (" + lPeriodYear + ")."));
        return false;
      }
      // The flag is cleared first, because the period switch below sets it only for the codes that
      // need it.
      fRecognInfo.IsLiquidation = false;
      //
      var lPeriodVal = GetNonEmptyAtribute(lDocNode, "Период");
      if (lPeriodVal.IsNullOrEmpty())
        return false;
      // Each accepted code maps to a quarter: 21 to Quartal1, 31 to Quartal2, 33 to Quartal3, 34
      // to OtherInYear. The 5x/90 and 83-86 codes map to the same quarters and also set
      // IsLiquidation. Any other code is rejected.
      switch (lPeriodVal)
      {
        //------- Обычные кварталы.
        case "21": fRecognInfo.Month = B2WMonth.Quartal1; break;
        case "31": fRecognInfo.Month = B2WMonth.Quartal2; break;
        case "33": fRecognInfo.Month = B2WMonth.Quartal3; break;
        case "34": fRecognInfo.Month = B2WMonth.OtherInYear; break;
        //------- Ликвифация.
        case "51": fRecognInfo.Month = B2WMonth.Quartal1; fRecognInfo.IsLiquidation = true; break;
        case "52": fRecognInfo.Month = B2WMonth.Quartal2; fRecognInfo.IsLiquidation = true; break;
        case "53": fRecognInfo.Month = B2WMonth.Quartal3; fRecognInfo.IsLiquidation = true; break;
        case "90": fRecognInfo.Month = B2WMonth.OtherInYear; fRecognInfo.IsLiquidation = true; break;
        //------- Реорганизация.
        case "83": fRecognInfo.Month = B2WMonth.Quartal1; fRecognInfo.IsLiquidation = true; break;
        case "84": fRecognInfo.Month = B2WMonth.Quartal2; fRecognInfo.IsLiquidation = true; break;
        case "85": fRecognInfo.Month = B2WMonth.Quartal3; fRecognInfo.IsLiquidation = true; break;
        case "86": fRecognInfo.Month = B2WMonth.OtherInYear; fRecognInfo.IsLiquidation = true; break;
        //------- Ошибка.
        default:
          fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отчетный период не распознаётся программой (" + lPeriodVal + ")."));
          return false;
      }
      // The recognized period is copied to the file period fields before the checks below, so a
      // file rejected later still carries it.
      fRecognInfo.FileYear = fRecognInfo.Year;
      fRecognInfo.FileMonth = fRecognInfo.Month;                   // Это только для контекстных меню печати.
      //
      // В КПР 2023 поддерживают только периоды обычных кварталов.
      //
      if (fRecognInfo.IsLiquidation)
      {
        // Liquidation and reorganization codes are recognized only so they can be rejected with a
        // specific message. Codes 90 and 86 stop here, so only code 34 reaches the OtherInYear
        // check.
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Сведения являются ликвидационными (реорганизационными) и должны загружаться так же, как сведения за 4-й квартал."));
        return false;
      }
      if (fRecognInfo.Month == B2WMonth.OtherInYear)
      {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Сведения за 4-й квартал загружаются отдельным пунктом меню."));
        return false;
      }
      //
      fRecognInfo.ImnsCode = GetNonEmptyAtribute(lDocNode, "КодНО");
      // The tax office code is required; it is validated only after the taxpayer node has been
      // read.
      if (fRecognInfo.ImnsCode.IsNullOrEmpty())
        return false;
      //
      //  (Не)Резидент РФ.
      //
      var lOkato = lDocNode.XPathSelectElement("СвНП");
      // СвНП is optional for these two codes; when it is absent, OKTMO and OKATO stay unset.
      if (lOkato != null)
      {
        fRecognInfo.Oktmo = lOkato.StringAttribute("ОКТМО","");
        fRecognInfo.Okato = lOkato.StringAttribute("ОКАТО", "");
      }
      //
      //  Сведения о ЮЛ.
      //
      var lUlNode = lDocNode.XPathSelectElement("СвНП/НПЮЛ");
      // A legal person needs both an INN and a KPP. If НПЮЛ is absent, НПФЛ is tried, where only
      // the INN is required and ФИО is optional. If neither node exists, the file is rejected.
      if (lUlNode != null)
      {
        fRecognInfo.Nature = PersonNature.LegalPerson;
        fRecognInfo.OrgName = lUlNode.StringAttribute("НаимОрг", "");
        fRecognInfo.Inn = GetNonEmptyAtribute(lUlNode, "ИННЮЛ");
        if (fRecognInfo.Inn.IsNullOrEmpty())
          return false;
        fRecognInfo.Kpp = GetNonEmptyAtribute(lUlNode, "КПП");
        if (fRecognInfo.Kpp.IsNullOrEmpty())
          return false;
      }
      else
      {
        //
        //  Сведния о ФЛ.
        //
        lUlNode = lDocNode.XPathSelectElement("СвНП/НПФЛ");
        if (lUlNode != null)
        {
          fRecognInfo.Nature = PersonNature.PrivatePerson;
          //
          fRecognInfo.Inn = GetNonEmptyAtribute(lUlNode, "ИННФЛ");
          if (fRecognInfo.Inn.IsNullOrEmpty())
            return false;
          var lFioNode = lUlNode.XPathSelectElement("ФИО");
          if (lFioNode != null)
          {
            fRecognInfo.FioSurname = lFioNode.StringAttribute("Фамилия", "");
            fRecognInfo.FioName = lFioNode.StringAttribute("Имя", "");
            fRecognInfo.FioPatronymic = lFioNode.StringAttribute("Отчество", "");
            // For a private person, OrgName is built from the three name parts, so later messages
            // can show a name just as they do for an organization.
            fRecognInfo.OrgName = Stuff.Fio(fRecognInfo.FioSurname, fRecognInfo.FioName, fRecognInfo.FioPatronymic);
          }
        }
        else
        {
          fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
          return false;
        }
      }
      //
      //  Проверяет ИФНС.
      //
      if (!B2Validators.ValidateImnsCode(fRecognInfo.ImnsCode, out lCheckMes))
      {
        // The tax office code is validated first, then INN and KPP according to the person's
        // nature.
        fRecognInfo.MarkBad("Ошибка кода ИФНС (\"" + fRecognInfo.ImnsCode + "\"): " + lCheckMes);
        return false;
      }
      //
      // ИНН И КПП проверяем в соответствии с формой собственности.
      //
      switch (fRecognInfo.Nature)
      {
        case PersonNature.LegalPerson:
          // A legal person's INN is validated as the legal-person type, and then the KPP is
          // validated.
          if (!B2Validators.ValidateInn(fRecognInfo.Inn, out lCheckMes, B2Validators.InnType.LegalPerson, null, false, true, true))
          {
            fRecognInfo.MarkBad("Ошибка ИНН (\"" + fRecognInfo.Inn + "\"): " + lCheckMes);
            return false;
          }
          if (!B2Validators.ValidateKpp(fRecognInfo.Kpp, out lCheckMes))
          {
            fRecognInfo.MarkBad("Ошибка КПП (\"" + fRecognInfo.Kpp + "\"): " + lCheckMes);
            return false;
          }
          break;
        case PersonNature.PrivatePerson:
          // A private person's INN is validated as the private-person type; no KPP is read or
          // checked for this case.
          if (!B2Validators.ValidateInn(fRecognInfo.Inn, out lCheckMes, B2Validators.InnType.PrivatePerson, null, false, true, true))
          {
            fRecognInfo.MarkBad("Ошибка ИНН (\"" + fRecognInfo.Inn + "\"): " + lCheckMes);
            return false;
          }
          break;
      }
      //
      //  Проверяет версию формата на соответствие годам.
      //
      switch (fRecognInfo.FileVersion)
      {
        // Format 5.01-5.03 is allowed only before 2024, and 5.05 only from 2024 on. Example: 5.05
        // with year 2023 is rejected with the version-mismatch message.
        case FileVersion.f501:
        case FileVersion.f502:
        case FileVersion.f503:
          if (fRecognInfo.Year >= 2024)
          {
            fRecognInfo.MarkBad("Версия формата файла (\"" + fRecognInfo.FileVersionStr + "\") не соответствует отчетному году файла (" + fRecognInfo.Year + ").");
            return false;
          }
          break;
        case FileVersion.f505:
          if (fRecognInfo.Year < 2024)
          {
            fRecognInfo.MarkBad("Версия формата файла (\"" + fRecognInfo.FileVersionStr + "\") не соответствует отчетному году файла (" + fRecognInfo.Year + ").");
            return false;
          }
          break;
      }
      //
      return true;
    }

    //------------------------------------------------------------------------------------------------------------------
    //  Применение общих ограничений к распознанному файлу.
    //------------------------------------------------------------------------------------------------------------------
    private void ApplyRestrictionsToFile   (RecognizedInfo aInfo)
    {
      // Restrictions apply only to files that passed recognition. A file that is already bad keeps
      // its own message.
      if (aInfo.IsGood)
      {
        if (UseInnRestriction)
        {
          // An INN mismatch sets BadMessage directly. That is safe here because a good file has no
          // message yet.
          if (!aInfo.Inn.AreEqual(RestrictInn))
          {
            aInfo.IsGood = false;
            aInfo.BadMessage = "ИНН из файла (" + aInfo.Inn + ") не соответствует выставленному ограничению (" + RestrictInn + ").";
          }
        }
        //
        if (UsePeriodRestriction)
        {
          if (aInfo.Year != RestrictYear)
          {
            aInfo.IsGood = false;
            // Year and period mismatches are appended to any earlier message with Combine.
            // Example: restrictions 2023/Quartal2 and a file of 2024/Quartal1 produce both
            // messages, joined by a space.
            aInfo.BadMessage = aInfo.BadMessage.Combine(" ", "Год периода из файла (" + aInfo.Year + ") не соответствует выставленному ограничению (" + RestrictYear + ").");
          }
          if (aInfo.Month != RestrictPeriod)
          {
            aInfo.IsGood = false;
            aInfo.BadMessage = aInfo.BadMessage.Combine(" ", "Период из файла (" + Period.MonthToString(aInfo.Month, false) + ") не соответствует выставленному ограничению (" + Period.MonthToString(RestrictPeriod, false) + ").");
          }
        }
      }
    }
  }
}
