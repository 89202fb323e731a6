/*
 * Runs a mass import of annual 6-НДФЛ XML files into reporting documents, one document per group
 * of files. DoAskAndMassImport reads the options, and ImportFiles then works in stages.
 * ImportStep1 recognizes each file and applies restrictions, the user confirms linking, files are
 * collated into TFileGroup objects, and ImportStep2 imports each group. For each group,
 * PrepareDocumentForImport reuses, replaces or creates the target document, and
 * PerformImportOfFileGroup hands the files to a form-version-specific importer. On the 2021–2023
 * path this object serves as the importer's IPfrMassKprImporter: the first file is loaded into
 * cells, and sections 1 and 2 of later files are summed from XML into S1Sheet/S2Sheet lists and
 * written back. The fields fCurrGroup, fKprCells, fWasKprChanged, fS1Sheets and fS2Sheets hold
 * state for the group being imported only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
  /// <summary>
  /// Inherits the shared recognition, grouping and document-handling steps from MassImport_Base. It
  /// implements IPfrMassKprImporter so that Import_Ndfl_2022 can call back into it while a group's
  /// files are loaded. One instance serves one import run, because the per-group fields below are
  /// overwritten for each group.
  /// </summary>
  class MassImport_Ndfl6y : MassImport_Base, IPfrMassKprImporter {

    // Аргументы
    public bool                   UsePDLinking;
    /// <summary>
    /// UnlinkableAction is read only by the 2021–2023 import path, and only when UsePDLinking is
    /// true. With linking off, that path always uses DontLinkAll. The 2024 path passes only the
    /// UsePDLinking flag to its importer.
    /// </summary>
    public ImMassPDUnlinkableAction UnlinkableAction;
    /// <summary>
    /// Passed to AppendRowToS1 for every dated row taken from section 1 of an additional file. When
    /// true, a row whose date equals an existing row's date is folded into that row instead of
    /// being added as a new one.
    /// </summary>
    public bool                   MergeDatesInS1 = true;

    // Переменные, общие для всей загрузки
    protected ImpCellsStorage       fKprCells;
    /// <summary>
    /// fKprCells holds the cell storage of the group. It is built from the first file, or loaded
    /// from the existing document when appending. fWasKprChanged becomes true only when a later
    /// file adds sheets through XML. FinishImportAndGetCells rewrites the cells only when both are
    /// set, so a single-file group keeps its cells exactly as loaded.
    /// </summary>
    protected bool                  fWasKprChanged;

    // Переменные загрузки одного набора файлов (комплекта, составляющего один документ)
    protected TFileGroup            fCurrGroup;


    /// <summary>
    /// Used inside the user-facing rejection messages, for example when an existing document has a
    /// different form version or a non-"В работе" status.
    /// </summary>
    protected override string       cFormName                 => "6-НДФЛ";

    protected override PmiFormType  GetFormType()             => PmiFormType.Ndfl6y;

    /// <summary>
    /// Sets the document type to the annual 6-НДФЛ type. InspectPeriodSituation queries existing
    /// documents by the same type Guid.
    /// </summary>
    public MassImport_Ndfl6y() {
      fDocTypeID = B2DocForms.Ndfl6_Year.Type_Guid;
    }

    /// <summary>
    /// A fresh instance per call, so option fields and per-group state from an earlier run cannot
    /// leak into this one.
    /// </summary>
    public static void AskAndMassImport() {
      MassImport_Ndfl6y instance = new MassImport_Ndfl6y();
      instance.DoAskAndMassImport();
    }

    /// <summary>
    /// The options must be copied into the fields before ImportFiles runs, because recognition
    /// (restrictions) and the per-group import both read them from the instance rather than from
    /// the form data.
    /// </summary>
    private void DoAskAndMassImport() {
      // A null result means the options form was closed without starting the import, so nothing is
      // read or changed.
      Ndfl6y_MassImportOptionsForm.Data data = Ndfl6y_MassImportOptionsForm.Execute();
      if (data == null)
        return;
      List<string>        fileNames  = data.FileNames;
      UsePDLinking                   = data.UsePDLinking;
      UnlinkableAction               = data.UnlinkableAction;
      IsAppendingImport              = data.IsAppendingImport;
      UseInnRestriction              = data.UseInnRestriction;
      RestrictInn                    = data.RestrictInn;
      UsePeriodRestriction           = data.UsePeriodRestriction;
      RestrictYear                   = data.RestrictYear;
      MergeDatesInS1                 = data.MergeDatesInS1;
      ManualMultiLinking             = data.ManualMultiLinking;

      // ImportFiles returns null only when the linking dialog is cancelled. In that case no result
      // window is shown, even though recognition has already run.
      ImportResult imResult = ImportFiles(fileNames);
      if (imResult == null)                 // Отменено пользователем
        return;
      MassImportResultForm.Execute(imResult);
    }

    /// <summary>
    /// The stages must run in this order. Recognition fills the recognized-file registry, the
    /// linking dialog can reassign files, collation builds fAllFileGroups, and only then can
    /// ImportStep2 iterate the groups. A new ImportResult per call keeps messages of different runs
    /// apart.
    /// </summary>
    public ImportResult ImportFiles(List<string> aFileNames) {
      FileNames = aFileNames;
      ImResult  = new ImportResult();

      // Предварительная обработка файлов
      ProgressManager.Execute(y => ImportStep1(y), "Распознавание файлов...");

      // Вывод окна настроек "привязки", и перераспределение файлов по "привязка + дата + тип отчетности", если пользователь поменял выставленные флаги
      if (!AskAboutLinking())
        return null;                      // Отменено пользователем
      // Предварительное объединение файлов 6.2 в группы по ключу ("привязка ПД" + ПериодСдачи + КодИФНС + КПП + ИННЮЛ/ИННФЛ + признак ликвидации)
      CollateFilesWithSameAccStreams();

      // Собственно загрузка по "группам"
      ProgressManager.Execute(y => ImportStep2(y), "Загрузка файлов...");
      return ImResult;  // Возвращаем исходный объект, а не результат слияния с аккумулятором общих ошибок
    }

    /// <summary>
    /// When recognition fails fatally or the user stops it, IntRecognizeFiles returns false and
    /// linking is skipped. The outer ImportFiles still goes on to the linking dialog.
    /// </summary>
    private void ImportStep1(IProgressBlock aProgress) {
      Boolean vContinue;
      // Проверка файлов и распределение их в "группы"
      vContinue = IntRecognizeFiles(aProgress);
      if (!vContinue)
        return;

      // Уточнение "привязок" всех ГОДНЫХ файлов, группировка по ним + период + тип отчетности
      vContinue = LinkFilesToAccStreams(aProgress);
    }


    /// <summary>
    /// Определяет версию "первичной" бланка 6-НДФЛ по указанному отчетному периоду
    /// </summary>
    private static EnDocVersion GetDestFormTypeByPeriod(Int32 aYear, B2WMonth aMonth) {
      // Chooses the form layout by reporting year alone; the month is ignored. For example, 2025
      // and 2024 give v2024, 2023 gives v2023, 2022 gives v2022, and any earlier year, including
      // 2021, falls through to v2021.
      if (aYear >= 2024)
        return EnDocVersion.v2024;
      else if (aYear >= 2023)
        return EnDocVersion.v2023;
      else if (aYear >= 2022)
        return EnDocVersion.v2022;

      return EnDocVersion.v2021;
    }

    /// <summary>
    /// Maps a layout to the form Guid of new documents. v2022 and v2023 share one form, so a 2023
    /// file can be appended to a document created for 2022. Any value not listed falls back to the
    /// 2024 form.
    /// </summary>
    private static Guid GetDestFormID(EnDocVersion aFormType) {
      switch (aFormType) {
        case EnDocVersion.v2021:
          return B2DocForms.Ndfl6_Year.Form_2021_Guid;
        case EnDocVersion.v2022:
        case EnDocVersion.v2023:
          return B2DocForms.Ndfl6_Year.Form_2022_Guid;
        case EnDocVersion.v2024:
          return B2DocForms.Ndfl6_Year.Form_2024_Guid;
      }

      return B2DocForms.Ndfl6_Year.Form_2024_Guid;
    }

    /// <summary>
    /// Same grouping as GetDestFormID: v2022 and v2023 map to the same number, and any other value
    /// falls back to the v2024 number.
    /// </summary>
    private static Int32 GetDestFormNum(EnDocVersion aFormType) {
      switch (aFormType) {
        case EnDocVersion.v2021:
          return 825;
        case EnDocVersion.v2022:
        case EnDocVersion.v2023:
          return 908;
        case EnDocVersion.v2024:
          return 994;
      }

      return 994;
    }


    /// <summary>
    /// Imports every collated group under one progress window that the user can stop. Each group is
    /// handled independently, so a rejected group adds messages to its own unit and the loop
    /// continues with the next.
    /// </summary>
    private void ImportStep2(IProgressBlock aProgress) {
      // Подготовительный этап
      aProgress.SetAppearance(true, 1, 0);
      aProgress.Caption = "Загрузка файлов...";
      aProgress.StopEnabled = true;
      // The counter is cleared per run before any group is processed.
      fFilesWithoutRefreshingCount = 0;

      foreach (TFileGroup oneGroup in ProgressManager.IterateWithProgress(fAllFileGroups, aProgress)) {
        // Если слишком жадным, то длительная загрузка приводит к "Сообщение не отвечает"/"Сообщение не обрабатывается"
        Stuff.Sleep(50);

        // Each call creates its own result unit, so groups that are rejected still appear in the
        // report with their reason.
        ImportFileGroup(oneGroup);

        Stuff.Sleep(50);
      }

      // Если загрузка была остановлена пользователем, то в аккумуляторе не будет ошибки, которая выводится в эпилоге. Исправим это
      if (aProgress.IsStopPressed(true))
        ImResult.CommonErrors.Add(ErrorLevel.Info, "Загрузка файлов была остановлена пользователем.", "");

      // After the loop a final refresh is sent with true, whereas each imported group sends one
      // with false.
      SendTotalRefreshEvent(true);

      // The epilogue is added after the stop message, so a stopped run ends with that message in
      // the common errors.
      if (ImResult != null)
        ImResult.AddErrorsEpilogue();
    }



    /// <summary>
    /// Rejects a group at the first failed check, in order: bad file, bad linking, no matching
    /// reporting set, unresolved multiple matches (checked only when ManualMultiLinking is on). A
    /// rejected group gets its unit closed with the message and nothing is written. Only groups
    /// that pass all checks reach document preparation, the importer, file moving and the flag
    /// reset.
    /// </summary>
    private void ImportFileGroup(TFileGroup aGroup) {
      // Создадим "блок" записи в Import.ini для текущего набора файлов
      fImUnit = ImResult.AddUnit();
      // TaskFilesCount grows by one per group, not per file, because a group becomes one document.
      ImResult.TaskFilesCount++;

      // Если группа файлов НЕГОДНА к загрузке, то сразу помечаем блок как закрытый с ошибкой и переходим к следующей группе
      if (!aGroup.IsGoodFile) {
        // FileBadMessage comes from recognition or restrictions, for example a wrong КНД or a
        // correction number above zero.
        MakeupAsNonImportable(aGroup, aGroup.FileBadMessage);
        return;
      }
      if (!aGroup.IsGoodLinking) {
        MakeupAsNonImportable(aGroup, aGroup.LinkingBadMessage);
        return;
      }
      // Подходящая привязка не найдена
      if (aGroup.AccStream == null) {
        // A group can be well-formed and well-linked yet have no reporting set assigned; it is
        // rejected with its own message.
        MakeupAsNonImportable(aGroup, "Отсутствует подходящий комплект отчетности.");
        return;
      }
      // Найдено несколько подходящих привязок, и пользователь не определился с нужной. TFileGroup сам согласован с RecognizedInfo (проблема в интерфейсе группирования)
      if (ManualMultiLinking && aGroup.IsManualLinkingRequired) {
        // Only enforced when manual multi-linking is on; otherwise a group with several candidates
        // proceeds with whatever AccStream it already holds.
        MakeupAsNonImportable(aGroup, "Имеется несколько подходящих комплектов отчетности. Пользователь не сделал требуемый выбор.");
        return;
      }


      // 0. Да, всё здесь нам подошло, сейчас будем выполнять загрузку. Сначала подготовим документ для загрузки
      if (!PrepareDocumentForImport(aGroup))
        return;


      // 1. Собственно загрузка (сбор ФОРМЫ с помощью ImportScript - типовой импорт)
      PerformImportOfFileGroup(aGroup);


      // 2. Переместим загруженные файлы в папку "Перемещенные"?
      if (fMoveImportedFiles)
        MoveImportedFilesToFolder(fImUnit, fMoveImportedFolder);


      // 3. Если документ не был удален, то необходим его пересчет/сохранение
      if (Stuff.NotEmpty(aGroup.DocID))
        ResetDocumentCheckingFlags(aGroup.DocID);


      // 5. Отправка события "Всё обновить"
      SendTotalRefreshEvent(false);
    }



    /// <summary>
    /// Подготовляет документ для импорта. В случае дозагрузки проверяется возможность загрузки
    /// </summary>
    private bool PrepareDocumentForImport(TFileGroup aGroup) {
      // A year of zero or below means recognition did not set it; such a group never reaches the
      // period lookup.
      if (aGroup.Year <= 0) {
        MakeupAsNonImportable(aGroup, "Не определен или указан неверно отчетный период.");
        return false;
      }
      // The annual form is always stored under the fourth-quarter period, so the month is forced
      // here regardless of what the group carried.
      aGroup.Month = B2WMonth.Quartal4;

      // Найдем отчетный период 100% должен быть
      Period vPeriod = Period.LoadRecord(aGroup.Year, aGroup.Month);
      // The period must exist in the reference list for the year. A year the program does not yet
      // know stops the group here with an explanatory message.
      if (vPeriod == null) {
        MakeupAsNonImportable(aGroup, "Отчетный период (" + Period.YearAndMonthToString(aGroup.Year, aGroup.Month) + ") не найден в справочнике. Возможно, в импортируемом файле указано некорректное значение или год, в данный момент не поддерживаемый программой.");
        return false;
      }

      // Определим версию бланка по периоду (фактически мы не способны импортировать неактуальную версию бланка, см. пред.проверку)
      EnDocVersion vDestFormType = GetDestFormTypeByPeriod(aGroup.Year, aGroup.Month);
      if (vDestFormType == EnDocVersion.Unknown) {
        MakeupAsNonImportable(aGroup, "Не удалось определить версию отчетной формы по периоду отчетности.");
        return false;
      }

      // Проверим, есть ли вообще документ в выбранном периоде отчетности
      Guid? vDocIdInPeriod;
      // Returns false when existing documents block the import. Otherwise it returns true, either
      // with no id (no document) or with the id of the single "В работе" document in the period.
      if (!InspectPeriodSituation(aGroup, vPeriod, out vDocIdInPeriod))
        return false; // сообщение будет добавлено внутри метода

      // Идентификатор "вновь создаваемого" документа
      Guid aDestFormID = GetDestFormID(vDestFormType);

      // Создадим или подберем документ
      DocSlot vDocSlot;
      if (vDocIdInPeriod.NotNullOrEmpty()) {        // при Append документа в периодеможет не быть даже при наличии имени файла в списке остальных файлов, например, когда имелся документ в состоянии, отличном от "В работе"
        // Документ уже существует
        DocSlot vOldDocSlot  = DocSlot.LoadRecord(vDocIdInPeriod.Value);
        // Kept so that a document recreated in overwrite mode gets the same instance number as the
        // one it replaces.
        Int32 vHeadInstanceNum = vOldDocSlot.InstanceNumber;
        if (IsAppendingImport) {                    // режим "дозагрузки"
          // Документ создан в другой версии бланка (программно без обратного трения)
          if (vOldDocSlot.DocForm.ID != aDestFormID) {
            MakeupAsNonImportable(aGroup, "Дозагрузка невозможна: в имеющемся комплекте и периоде отчетности присутствует документ иной версии бланка " + cFormName + ".");
            return false;
          }
          // The existing document is reused as is, and IsNewDoc stays false. The 2024 path then
          // appends to its contents instead of clearing them.
          vDocSlot            = vOldDocSlot;
          aGroup.IsNewDoc     = false;

          // Создадим сообщение: Сведения дозагружаются в уже существующий документ
          fImUnit.CommonErrors.Add(ErrorLevel.Info, "Сведения дозагружаются в существующий документ (в дополнение к уже имевшимся там). " + GetAccStreamAndPeriodInfoForReport(aGroup));
        }
        else {                                      // режим "всегда перезагружать"
          // Удаляем нафик старый документ
          if (!DeleteDocument(aGroup, vDocIdInPeriod.Value))
            return false;

          // Создадим новый документ с НТИ и НО уже подобранными
          if (!CreateNewDocument(aGroup, aGroup.AccStream.Id, vPeriod.ID, aDestFormID, vHeadInstanceNum, 0, 3, DocumentStatus.InProgress, out vDocSlot))
            return false;

          // In overwrite mode the old document is deleted first and a new one created. If deletion
          // fails the group stops, and no second document is created beside the old one.
          aGroup.IsNewDoc       = true;

          // Создадим сообщение: Новый документ загружается на место существующего (старый документ был удален)
          fImUnit.CommonErrors.Add(ErrorLevel.Info, "Новый документ загружается на место существующего (старый документ был удален). " + GetAccStreamAndPeriodInfoForReport(aGroup));
        }
      }
      else {
        // Создадим новый документ с НТИ и НО уже подобранными
        if (!CreateNewDocument(aGroup, aGroup.AccStream.Id, vPeriod.ID, aDestFormID, 1, 0, 3, DocumentStatus.InProgress, out vDocSlot))
          return false;

        // With no document in the period a new one is created with instance number 1, whatever the
        // appending mode.
        aGroup.IsNewDoc       = true;

        // Создадим сообщение: Загрузка документа для НТИ
        fImUnit.CommonErrors.Add(ErrorLevel.Info, "Для загружаемых сведений создан новый документ. " + GetAccStreamAndPeriodInfoForReport(aGroup));
      }

      // Binds the chosen document and layout to the group. DocVersion drives every version switch
      // used later while sections are collected, appended and stored.
      aGroup.SetDoc(vDocSlot, vDestFormType);
      return true;
    }

    /// <summary>
    /// Выполняет попытку установить, есть ли уже какой-то документ по группе файлов в выбранном периоде отчетности
    /// </summary>
    private bool InspectPeriodSituation(TFileGroup aGroup, Period aPeriod, out Guid? aDocID) {
      // Defaults to no document, so every false return also leaves the id null.
      aDocID        = null;

      // Fetches the annual 6-НДФЛ documents of this reporting set and period. A null table means
      // the query failed, which is reported differently from an empty table.
      OiDataTable vDocsInPeriod = WcfDocQueries.GetDocsInfoInPeriodForImport_Solo(aGroup.AccStream.Id, aPeriod.ID, B2DocForms.Ndfl6_Year.Type_Guid);
      if (vDocsInPeriod == null) {
        MakeupAsNonImportable(aGroup, "Ошибка получения списка документов из существующего комплекта отчетности.");
        return false;
      }

      // The correction, instance and database number columns are located but only DocID and Status
      // are read below.
      OiDataColumn       vColDocID        = vDocsInPeriod.FindColumn("DocID");
      OiDataColumn       vColStatus       = vDocsInPeriod.FindColumn("Status");
      OiDataColumn       vColCorrection   = vDocsInPeriod.FindColumn("CorrNum");
      OiDataColumn       vColInstanseNum  = vDocsInPeriod.FindColumn("InstanceNum");
      OiDataColumn       vColDbNo         = vDocsInPeriod.FindColumn("DbNo");

      // Проанализиурем результат (если след.строки успешны, значит нет причин для отказа)
      Int32    vCount     = 0;
      // vTacitID ends as the id of the last "В работе" row seen, and vNotInWork records whether
      // any row had another status.
      Guid?    vTacitID   = null;
      Boolean  vNotInWork = false;
      // Every row is counted, including those skipped for status. So two documents where one is
      // not "В работе" give vCount 2 and vNotInWork true.
      foreach (OiDataRow vRow in vDocsInPeriod.Rows) {
        vCount++;
        var vStatus = (DocumentStatus)vRow.GetInt32(vColStatus);
        if (vStatus != DocumentStatus.InProgress) {       // хотя бы один документ в неподходящем состоянии
          vNotInWork = true;
          continue;
        }
        vTacitID = vRow.GetGuid(vColDocID);
      }

      // Нет документов, значитможно загружать
      if (vCount == 0) {
        // Zero rows: the caller creates a new document.
        aDocID        = null;
        return true;
      }
      // Только один документ, состояния "В работе"
      else if (vCount == 1 && !vNotInWork && vTacitID.HasValue) {
        // Exactly one row with status "В работе": its id is returned, and the caller either
        // appends to it or deletes and recreates it.
        aDocID        = vTacitID;
        return true;
      }
      // Иначе - отказ
      else {
        // Any other combination is refused, and the message names the reporting set and period to
        // help the user find the conflicting document.
        string vExplnStr = GetAccStreamAndPeriodInfoForReport(aGroup);
        string vReason;
        // A bad status takes precedence over the count in the message: three documents with one
        // not "В работе" are reported as a status problem, not as "more than one".
        if (vNotInWork)                         // хотя бы один документ в неподходящем состоянии
          vReason = "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствуют документы " + cFormName + " в состоянии, отличном от \"В работе\". ";
        else if (vCount > 1)
          vReason = "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствует более одного документа " + cFormName + ". ";
        else
          vReason = "Загрузка невозможна. ";
        MakeupAsNonImportable(aGroup, vReason + vExplnStr);
        return false;
      }
    }

    /// <summary>
    /// Builds the reporting-set and period description appended to info and rejection messages. The
    /// parent-organisation part is added only when ParentSubjectId is set. The period is printed
    /// from the group's Year and Month, which by this point is always the fourth quarter.
    /// </summary>
    private string GetAccStreamAndPeriodInfoForReport(TFileGroup aGroup) {
      return "Комплект отчетности: " + aGroup.AccStream.AccStreamName + ", КПП " + aGroup.AccStream.AccStreamKpp + ", " + aGroup.AccStream.ReceiverCode.Combine(", ", aGroup.AccStream.Receiver2Code) +
             ", налогоплательщик [" + aGroup.AccStream.TpInn.Combine("/", aGroup.AccStream.TpKpp) + " ] " + aGroup.AccStream.TpName +
             (aGroup.AccStream.ParentSubjectId.NotNullOrEmpty() ? ", головная организация " + aGroup.AccStream.ParentOrg : "") + "; период: " + Period.YearAndMonthToString(aGroup.Year, aGroup.Month) + ".";
    }


    /// <summary>
    /// Выполняет загрузку групп файлов вызовом метода ImportFilesForMassImport
    /// </summary>
    private void PerformImportOfFileGroup(TFileGroup aGroup) {
      // Layouts v2021 to v2023 share the callback-based path, and v2024 uses its own importer. Any
      // other DocVersion imports nothing and adds no message.
      switch (aGroup.DocVersion) {
        case EnDocVersion.v2021:
        case EnDocVersion.v2022:
        case EnDocVersion.v2023:
          PerformImportOfFileGroup_2022(aGroup);
          break;
        case EnDocVersion.v2024:
          PerformImportOfFileGroup_2024(aGroup);
          break;
      }
    }

    /// <summary>
    /// Imports one group through Import_Ndfl_2022, with this object handed over as the callback
    /// importer. The section lists and cell fields are reset first so that sheets of the previous
    /// group cannot be merged into this one.
    /// </summary>
    private void PerformImportOfFileGroup_2022(TFileGroup aGroup) {
      // Очистим сборники специфичных данных по завершении загрузки одной группы файлов
      ClearBeforeGroupLoad();
      fKprCells     = null;
      fWasKprChanged = false;

      // File order is kept as in the group. ProcessFile treats the first file it receives
      // differently from the rest.
      List<string> vFileNames = aGroup.Files.Select(x => x.FileName).ToList();

      Import_Ndfl_2022 vImporter = new Import_Ndfl_2022();

      // режим привязки
      if (UsePDLinking) {
        // Maps the mass-import choice for records that cannot be linked onto the importer's
        // linking mode. The four cases correspond one to one, and any other value leaves the
        // importer's default.
        switch (UnlinkableAction) {
          case ImMassPDUnlinkableAction.LoadUnlinkableUnlinked: // 1. Записать "в никуда"
            vImporter.UseLinking = ImUsePersonDict.DontLinkNonLinked;
            break;
          case ImMassPDUnlinkableAction.LoadAllUnlinked:        // 2. Записать все "в никуда"
            vImporter.UseLinking = ImUsePersonDict.DontLinkAll;
            break;
          case ImMassPDUnlinkableAction.DontLoadUnlinkable:     // 3. Не загружать
            vImporter.UseLinking = ImUsePersonDict.DontLoadNonLinked;
            break;
          case ImMassPDUnlinkableAction.DontLoadAllDocument:    // 4. Не загружать ничего
            vImporter.UseLinking = ImUsePersonDict.CancelOnBadLinking;
            break;
        }
      }
      // "0. Перезапись все в никуда"
      else {
        // Without person-dictionary linking every record is written unlinked.
        vImporter.UseLinking = ImUsePersonDict.DontLinkAll;
      }

      // The importer receives the same appending flag, so it and StartImport agree on whether
      // existing data is kept.
      vImporter.IsAppendingImport = IsAppendingImport;
      // Hands this object to the importer as its IPfrMassKprImporter, through which StartImport,
      // ProcessFile and FinishImportAndGetCells are reached.
      vImporter.MassKprImporter   = this;

      // Must be set before ImportFilesForMassImport, because the callbacks read fCurrGroup.Doc and
      // fCurrGroup.DocVersion.
      fCurrGroup = aGroup;

      using (IProgressBlock vProgressBlockImport = ProgressManager.CreateStubProgressBlock(null)) {   // Прогресс выводится в окне импорта
        vImporter.ImportFilesForMassImport(aGroup.Doc, vFileNames, fImUnit, vProgressBlockImport);
      }

      fKprCells     = null;  // уже была записана в process-функции
      // Cleared after the import so that no later group reads this group's document or version.
      fCurrGroup = null;

      // Не забываем вернуть null, чтобы в случае последующего импорта он работал как положено
      vImporter.MassKprImporter = null;
    }

    /// <summary>
    /// Imports one group through Import_Ndfl_2024. No MassKprImporter is assigned here, so the
    /// callbacks of this class are reached only from the 2022 path, and fS1Sheets and fS2Sheets are
    /// not cleared here.
    /// </summary>
    private void PerformImportOfFileGroup_2024(TFileGroup aGroup) {
      // Очистим сборники специфичных данных по завершении загрузки одной группы файлов
      fKprCells = null;
      fWasKprChanged = false;

      var vFileNames = aGroup.Files.Select(x => x.FileName).ToList();

      var vImporter = new Import_Ndfl_2024();
      // Here linking is a plain flag; the unlinkable-record choice is not passed on.
      vImporter.UseLinking = UsePDLinking;
      // In append mode a newly created document is still filled with ClearAndAppendAll, since it
      // has nothing to append to. Only an existing document gets AppendToExisting. Overwrite mode
      // always clears, for both the КПР part and the ПФР part.
      if (IsAppendingImport) {
        if (aGroup.IsNewDoc) {
          vImporter.AppendingTypeForKprPart = EnKprPartAppendingImportType.ClearAndAppendAll;
          vImporter.AppendingTypeForPfrPart = EnPfrPartAppendingImportType.ClearAndAppendAll;
        }
        else {
          vImporter.AppendingTypeForKprPart = EnKprPartAppendingImportType.AppendToExisting;
          vImporter.AppendingTypeForPfrPart = EnPfrPartAppendingImportType.AppendToExisting;
        }
      }
      else {
        vImporter.AppendingTypeForKprPart = EnKprPartAppendingImportType.ClearAndAppendAll;
        vImporter.AppendingTypeForPfrPart = EnPfrPartAppendingImportType.ClearAndAppendAll;
      }

      using (var vProgressBlockImport = ProgressManager.CreateStubProgressBlock(null)) {      // Прогресс выводится в окне импорта
        vImporter.ImportFilesForMassImport(aGroup.Doc, vFileNames, fImUnit, vProgressBlockImport);
      }
      fKprCells = null;  // уже была записана в process-функции
      fCurrGroup = null;
    }

    /// <summary>
    /// In append mode the existing document's cells are loaded and split into sheets first, so the
    /// files of the group are added on top of them. It returns null, and the aData argument of the
    /// other callbacks is not read here.
    /// </summary>
    object IPfrMassKprImporter.StartImport() {
      if (IsAppendingImport) {
        // Если импортируем в существующий документ в режиме дозагрузки, то загрузим существующие данные - дозагружаемые данные добавятся поверх существующих!
        fKprCells = ImpCellsStorage.CreateAndLoadExistingDoc(fCurrGroup.Doc.ID);
        CollectFromCells(fKprCells);
      }

      return null;
    }

    /// <summary>
    /// Two branches keyed on fKprCells. With no storage yet, the file is loaded whole into new
    /// cells and split into sheets. With storage present, the file's sections 1 and 2 are summed
    /// from XML into the existing sheets. In append mode StartImport already created the storage,
    /// so even the first file takes the XML branch.
    /// </summary>
    void IPfrMassKprImporter.ProcessFile(ImportedFile aImFile, XDocument aXml, PfrImportBase aCallerImporter, object aData) {
      if (fKprCells == null) {
        // 1-м файлом всегда должен быть файл с разделом КПРВ, т.к. в противном случае что "привязывать" загружаемые сведения
        fKprCells = new ImpCellsStorage();
        // The caller is cast to Import_Ndfl_2022; an importer of any other type makes this throw
        // InvalidCastException.
        Import_Ndfl_2022 vImporter = (Import_Ndfl_2022)aCallerImporter;
        // Загружаем здесь весь файл - попутно будет загружен не только КПР, но и Раздел 6.1, если он есть в файле
        vImporter.LoadKprPartTo(aXml, fKprCells);

        // Получим специфичные для этого класса данные и загрузим их
        CollectFromCells(fKprCells);
      }
      else {
        // Вычитываем содержимое узлов НАПРЯМУЮ через Xml для экстремальной производительности
        AppendS1FromXml(aXml, aImFile);
        // Section 2 is appended after section 1 from the same XML, and both read the same НДФЛ6.2
        // node.
        AppendS2FromXml(aXml, aImFile);
        // Marks that the cells no longer match the sheets, so FinishImportAndGetCells must rewrite
        // them.
        fWasKprChanged = true;
      }
    }

    /// <summary>
    /// Called once the group's files are read. When additional files were merged, rows are sorted
    /// and sections 1 and 2 are rebuilt from the sheet lists. It returns the storage, which is null
    /// if no file was processed and append mode was off.
    /// </summary>
    IKprCellsStorage IPfrMassKprImporter.FinishImportAndGetCells(object aData) {
      if (fWasKprChanged && fKprCells != null) {             // было > 1 файла
        PostProcessAppended();

        // Получив новые данные, запишем их обратно в формат ImpCellsStorage
        StoreAppendedToCells(fKprCells);
      }

      return fKprCells;
    }

    /// <summary>
    /// Очищает сборники специфичных данных по завершении загрузки одной группы файлов
    /// </summary>
    private void ClearBeforeGroupLoad() {
      // Called only on the 2021–2023 path, at the start of each group; both section lists start
      // empty so keys from another group cannot match.
      fS1Sheets.Clear();
      fS2Sheets.Clear();
    }

    /// <summary>
    /// Section 1 is collected before section 2; each appends to its own list, so calling this twice
    /// would duplicate sheets.
    /// </summary>
    private void CollectFromCells(ImpCellsStorage aCells) {
      CollectS1FromCells(aCells);
      CollectS2FromCells(aCells);
    }

    /// <summary>
    /// Reads every section-1 sheet from the cells into fS1Sheets using the reader for the group's
    /// layout. v2022 shares the 2021 reader. Sheets for which IsEmpty reports true are dropped, so
    /// list positions can differ from sheet indices in the cells.
    /// </summary>
    private void CollectS1FromCells(ImpCellsStorage aCells) {
      Int32 vCount = aCells.GetSheetsCount(1);
      for (Int32 vIdx = 0; vIdx < vCount; vIdx++) {
        S1Sheet vSheet = null;

        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            vSheet = CollectS1Sheet_2021(aCells, vIdx);
            break;
          case EnDocVersion.v2023:
            vSheet = CollectS1Sheet_2023(aCells, vIdx);
            break;
          case EnDocVersion.v2024:
            vSheet = CollectS1Sheet_2024(aCells, vIdx);
            break;
        }

        // Отбрасываем "пустые" листы
        if (vSheet != null && !vSheet.IsEmpty(fCurrGroup.DocVersion))
          fS1Sheets.Add(vSheet);
      }
    }

    /// <summary>
    /// 2021/2022 section-1 layout: КБК and total paid tax on row 0, followed by two repeating
    /// tables of date and sum, for paid and returned tax. Rows with neither a date nor a sum are
    /// skipped, so an empty row in the middle of a table is closed up.
    /// </summary>
    private S1Sheet CollectS1Sheet_2021(ImpCellsStorage aCells, Int32 aIndex) {
      S1Sheet vSheet        = new S1Sheet();
      vSheet.Kbk            = aCells.GetString("010000200004", aIndex, 0);
      vSheet.TotalPaidTax   = aCells.GetNuDecimal("010000300004", aIndex, 0);

      Int32 vRowsCount  = aCells.GetRowsCount(1, aIndex, 6);
      for (Int32 vRow = 0; vRow < vRowsCount; vRow++) {
        S1Row vItem = new S1Row();

        vItem.Date  = aCells.GetDate("010000600002", aIndex, vRow);
        vItem.Sum   = aCells.GetNuDecimal("010000600004", aIndex, vRow);

        if (!vItem.IsEmpty())
          vSheet.PaidTaxes.Add(vItem);
      }

      vSheet.TotalRetTax        = aCells.GetNuDecimal("010000800004", aIndex, 0);
      vRowsCount                = aCells.GetRowsCount(1, aIndex, 11);
      for (Int32 vRow = 0; vRow < vRowsCount; vRow++) {
        S1Row vItem = new S1Row();

        vItem.Date  = aCells.GetDate("010001100002", aIndex, vRow);
        vItem.Sum   = aCells.GetNuDecimal("010001100004", aIndex, vRow);

        if (!vItem.IsEmpty())
          vSheet.RetTaxes.Add(vItem);
      }

      return vSheet;
    }

    /// <summary>
    /// 2023 section-1 layout: the paid-tax dated table is replaced by four fixed amounts, while
    /// returned tax is still a dated table. PaidTaxes stays empty for this layout.
    /// </summary>
    private S1Sheet CollectS1Sheet_2023(ImpCellsStorage aCells, Int32 aIndex) {
      S1Sheet vSheet = new S1Sheet();
      vSheet.Kbk = aCells.GetString("010000200004", aIndex, 0);
      vSheet.TotalPaidTax = aCells.GetNuDecimal("010000300004", aIndex, 0);

      vSheet.PaidTax1 = aCells.GetNuDecimal("010001700004", aIndex, 0);
      vSheet.PaidTax2 = aCells.GetNuDecimal("010001800004", aIndex, 0);
      vSheet.PaidTax3 = aCells.GetNuDecimal("010001900004", aIndex, 0);
      vSheet.PaidTax4 = aCells.GetNuDecimal("010002000004", aIndex, 0);

      vSheet.TotalRetTax = aCells.GetNuDecimal("010000800004", aIndex, 0);

      Int32 vRowsCount  = aCells.GetRowsCount(1, aIndex, 11);
      for (Int32 vRow = 0; vRow < vRowsCount; vRow++) {
        S1Row vItem = new S1Row();

        vItem.Date  = aCells.GetDate("010001100002", aIndex, vRow);
        vItem.Sum   = aCells.GetNuDecimal("010001100004", aIndex, vRow);

        if (!vItem.IsEmpty())
          vSheet.RetTaxes.Add(vItem);
      }

      return vSheet;
    }

    /// <summary>
    /// 2024 section-1 layout: six fixed paid amounts and six fixed returned amounts, with no dated
    /// tables. Both row lists stay empty for this layout.
    /// </summary>
    private S1Sheet CollectS1Sheet_2024(ImpCellsStorage aCells, Int32 aIndex) {
      S1Sheet vSheet = new S1Sheet();
      vSheet.Kbk            = aCells.GetString("010000200004", aIndex, 0);
      vSheet.TotalPaidTax   = aCells.GetNuDecimal("010000300004", aIndex, 0);

      vSheet.PaidTax1 = aCells.GetNuDecimal("010001700004", aIndex, 0);
      vSheet.PaidTax2 = aCells.GetNuDecimal("010001800004", aIndex, 0);
      vSheet.PaidTax3 = aCells.GetNuDecimal("010001900004", aIndex, 0);
      vSheet.PaidTax4 = aCells.GetNuDecimal("010002000004", aIndex, 0);
      vSheet.PaidTax5 = aCells.GetNuDecimal("010002200004", aIndex, 0);
      vSheet.PaidTax6 = aCells.GetNuDecimal("010002300004", aIndex, 0);

      vSheet.TotalRetTax = aCells.GetNuDecimal("010000800004", aIndex, 0);

      vSheet.RetTax1 = aCells.GetNuDecimal("010000900004", aIndex, 0);
      vSheet.RetTax2 = aCells.GetNuDecimal("010001000004", aIndex, 0);
      vSheet.RetTax3 = aCells.GetNuDecimal("010001200004", aIndex, 0);
      vSheet.RetTax4 = aCells.GetNuDecimal("010001300004", aIndex, 0);
      vSheet.RetTax5 = aCells.GetNuDecimal("010002400004", aIndex, 0);
      vSheet.RetTax6 = aCells.GetNuDecimal("010002500004", aIndex, 0);

      return vSheet;
    }


    /// <summary>
    /// Reads every section-2 sheet. Here v2022 and v2023 share one reader, unlike section 1 where
    /// v2022 shares the 2021 reader. Sheets judged empty for the layout are dropped.
    /// </summary>
    private void CollectS2FromCells(ImpCellsStorage aCells) {
      Int32 vCount  = aCells.GetSheetsCount(2);
      for (Int32 vIdx = 0; vIdx < vCount; vIdx++) {
        S2Sheet vSheet = null;

        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
            vSheet = CollectS2Sheet_2021(aCells, vIdx);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            vSheet = CollectS2Sheet_2022(aCells, vIdx);
            break;
          case EnDocVersion.v2024:
            vSheet = CollectS2Sheet_2024(aCells, vIdx);
            break;
        }

        // Отбрасываем "пустые" листы
        if (vSheet != null && !vSheet.IsEmpty(fCurrGroup.DocVersion))
          fS2Sheets.Add(vSheet);
      }
    }

    /// <summary>
    /// 2021 section-2 layout: rate, КБК, income, deduction, calculated, withheld, not-withheld,
    /// over-withheld and returned tax, each from row 0 of the sheet.
    /// </summary>
    private S2Sheet CollectS2Sheet_2021(ImpCellsStorage aCells, Int32 aIndex) {
      return new S2Sheet() {
        Rate            = aCells.GetNuDecimal("020000100003", aIndex, 0),
        Kbk             = aCells.GetString("020000200003", aIndex, 0),
        IncomeSum       = aCells.GetNuDecimal("020000500003", aIndex, 0),
        Income_Dividents = aCells.GetNuDecimal("020000700003", aIndex, 0),
        Income_Work     = aCells.GetNuDecimal("020000800003", aIndex, 0),
        Income_Civil    = aCells.GetNuDecimal("020000900003", aIndex, 0),
        PersonsCount    = aCells.GetNuInt("020001000003", aIndex, 0),
        DeductSum       = aCells.GetNuDecimal("020001100003", aIndex, 0),
        CalculTax       = aCells.GetNuDecimal("020001200003", aIndex, 0),
        CalculTaxDividents = aCells.GetNuDecimal("020001300003", aIndex, 0),
        AdvancePayment  = aCells.GetNuDecimal("020001400003", aIndex, 0),
        TakenTax        = aCells.GetNuDecimal("020001500003", aIndex, 0),
        NonTakenTax     = aCells.GetNuDecimal("020001600003", aIndex, 0),
        OvertakenTax    = aCells.GetNuDecimal("020001700003", aIndex, 0),
        RetTax          = aCells.GetNuDecimal("020001800003", aIndex, 0)
      };
    }

    /// <summary>
    /// 2022/2023 section-2 layout: the 2021 fields plus four cells for the Specs amounts, the Specs
    /// person count and the profit-tax credit.
    /// </summary>
    private S2Sheet CollectS2Sheet_2022(ImpCellsStorage aCells, Int32 aIndex) {
      return new S2Sheet() {
        Rate            = aCells.GetNuDecimal("020000100003", aIndex, 0),
        Kbk             = aCells.GetString("020000200003", aIndex, 0),
        IncomeSum       = aCells.GetNuDecimal("020000500003", aIndex, 0),
        Income_Dividents = aCells.GetNuDecimal("020000700003", aIndex, 0),
        Income_Work     = aCells.GetNuDecimal("020000800003", aIndex, 0),
        Income_Civil    = aCells.GetNuDecimal("020000900003", aIndex, 0),
        PersonsCount    = aCells.GetNuInt("020001000003", aIndex, 0),
        DeductSum       = aCells.GetNuDecimal("020001100003", aIndex, 0),
        CalculTax       = aCells.GetNuDecimal("020001200003", aIndex, 0),
        CalculTaxDividents = aCells.GetNuDecimal("020001300003", aIndex, 0),
        AdvancePayment  = aCells.GetNuDecimal("020001400003", aIndex, 0),
        TakenTax        = aCells.GetNuDecimal("020001500003", aIndex, 0),
        NonTakenTax     = aCells.GetNuDecimal("020001600003", aIndex, 0),
        OvertakenTax    = aCells.GetNuDecimal("020001700003", aIndex, 0),
        RetTax          = aCells.GetNuDecimal("020001800003", aIndex, 0),
        Income_Specs    = aCells.GetNuDecimal("020002400003", aIndex, 0),
        PersonsSpecsCount = aCells.GetNuInt("020002000003", aIndex, 0),
        CalculTaxSpecs  = aCells.GetNuDecimal("020002200003", aIndex, 0),
        ProfitTaxCredit = aCells.GetNuDecimal("020002300003", aIndex, 0)
      };
    }

    /// <summary>
    /// 2024 section-2 layout: the dividend and contract income cells are not read, and some of
    /// their cell codes are reused for TakenTax2 to TakenTax4. It adds the tax base, foreign tax
    /// and six split amounts each for withheld and returned tax.
    /// </summary>
    private S2Sheet CollectS2Sheet_2024(ImpCellsStorage aCells, Int32 aIndex) {
      return new S2Sheet() {
        Rate                = aCells.GetNuDecimal("020000100003", aIndex, 0),
        Kbk                 = aCells.GetString("020000200003", aIndex, 0),
        PersonsCount        = aCells.GetNuInt("020001000003", aIndex, 0),
        PersonsSpecsCount   = aCells.GetNuInt("020002000003", aIndex, 0),

        IncomeSum           = aCells.GetNuDecimal("020000500003", aIndex, 0),
        Income_Specs        = aCells.GetNuDecimal("020002400003", aIndex, 0),

        DeductSum           = aCells.GetNuDecimal("020001100003", aIndex, 0),

        TaxingIncome        = aCells.GetNuDecimal("020002800003", aIndex, 0),

        CalculTax           = aCells.GetNuDecimal("020001200003", aIndex, 0),
        CalculTaxSpecs      = aCells.GetNuDecimal("020002200003", aIndex, 0),
        AdvancePayment      = aCells.GetNuDecimal("020001400003", aIndex, 0),
        ProfitTaxCredit     = aCells.GetNuDecimal("020002300003", aIndex, 0),
        ForeignTax          = aCells.GetNuDecimal("020003700003", aIndex, 0),

        TakenTax            = aCells.GetNuDecimal("020001500003", aIndex, 0),
        TakenTax1           = aCells.GetNuDecimal("020000600003", aIndex, 0),
        TakenTax2           = aCells.GetNuDecimal("020000700003", aIndex, 0),
        TakenTax3           = aCells.GetNuDecimal("020000800003", aIndex, 0),
        TakenTax4           = aCells.GetNuDecimal("020000900003", aIndex, 0),
        TakenTax5           = aCells.GetNuDecimal("020003300003", aIndex, 0),
        TakenTax6           = aCells.GetNuDecimal("020003400003", aIndex, 0),
        NonTakenTax         = aCells.GetNuDecimal("020001600003", aIndex, 0),
        OvertakenTax        = aCells.GetNuDecimal("020001700003", aIndex, 0),

        RetTax              = aCells.GetNuDecimal("020001800003", aIndex, 0),
        RetTax1             = aCells.GetNuDecimal("020002900003", aIndex, 0),
        RetTax2             = aCells.GetNuDecimal("020003000003", aIndex, 0),
        RetTax3             = aCells.GetNuDecimal("020003100003", aIndex, 0),
        RetTax4             = aCells.GetNuDecimal("020003200003", aIndex, 0),
        RetTax5             = aCells.GetNuDecimal("020003500003", aIndex, 0),
        RetTax6             = aCells.GetNuDecimal("020003600003", aIndex, 0)
      };
    }


    /// <summary>
    /// Adds each ОбязНА node of the additional file to the section-1 sheet with the same КБК,
    /// creating the sheet when none matches. A node without КБК is reported as an error on that
    /// file and skipped. vCounter gives the 1-based position of the node in the message, counting
    /// skipped nodes too.
    /// </summary>
    private void AppendS1FromXml(XDocument aXml, ImportedFile aImFile) {
      // A file without the НДФЛ6.2 node adds nothing to section 1 and raises no error.
      XElement vSection1 = aXml.XPathSelectElement("/Файл/Документ/НДФЛ6.2");
      if (vSection1 == null)
        return;

      Int32 vCounter        = 0;

      foreach (XElement vNode in vSection1.Elements("ОбязНА")) {
        vCounter++;

        String vKbk = vNode.StringAttribute("КБК");
        if (vKbk.IsNullOrEmpty()) {
          aImFile.Errors.Add(ErrorLevel.Error, "Раздел 1 (ОбязНА, узел " + vCounter + "): КБК не указан. Лист не может быть загружен.");
          continue;
        }

        // Sheets are matched by exact КБК string, so two nodes with the same КБК in one or several
        // files add up into one sheet.
        S1Sheet vItem = FindS1Sheet(vKbk);
        if (vItem == null) {                                  // это первый лист с таким КБК
          // Создаем новый элемент и заполняем ключевыми данными (все остальные данные будут просто додобавляться)
          vItem                 = new S1Sheet();
          vItem.Kbk             = vKbk;

          fS1Sheets.Add(vItem);
        }

        // Базовый импортер нам всё "так просто" не загрузит - вычитываем содержимое узлов НАПРЯМУЮ через Xml для экстремальной производительности
        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            AppendS1SheetFromNode_2021(vItem, vNode);
            break;
          case EnDocVersion.v2023:
            AppendS1SheetFromNode_2023(vItem, vNode);
            break;
          case EnDocVersion.v2024:
            AppendS1SheetFromNode_2024(vItem, vNode);
            break;
        }
      }
    }

    /// <summary>
    /// Adds the node's totals to the sheet, then feeds every dated withheld and returned row
    /// through AppendRowToS1. This is where MergeDatesInS1 decides whether equal dates merge.
    /// </summary>
    private void AppendS1SheetFromNode_2021(S1Sheet aItem, XElement aNode) {
      aItem.TotalPaidTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУд"));
      aItem.TotalRetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВоз"));

      foreach (XElement vNode in aNode.Elements("СведСумНалУд")) {
        DateTime? vDate = vNode.DateAttribute("СрокНал");
        Decimal? vSum   = vNode.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.PaidTaxes, MergeDatesInS1, vDate, vSum);
      }

      foreach (XElement vNode in aNode.Elements("СведСумНалВоз")) {
        DateTime? vDate = vNode.DateAttribute("ДатаВозвр");
        Decimal? vSum   = vNode.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.RetTaxes, MergeDatesInS1, vDate, vSum);
      }
    }

    /// <summary>
    /// Only the first СведСумНалУд child is read for the four term amounts, while every
    /// СведСумНалВоз child is added as a dated row.
    /// </summary>
    private void AppendS1SheetFromNode_2023(S1Sheet aItem, XElement aNode) {
      aItem.TotalPaidTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУд"));
      aItem.TotalRetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВоз"));

      XElement vNode = aNode.Element("СведСумНалУд");
      if (vNode != null) {
        aItem.PaidTax1.IncreaseBy(vNode.NuMoneyAttribute("СумНал1Срок"));
        aItem.PaidTax2.IncreaseBy(vNode.NuMoneyAttribute("СумНал2Срок"));
        aItem.PaidTax3.IncreaseBy(vNode.NuMoneyAttribute("СумНал3Срок"));
        aItem.PaidTax4.IncreaseBy(vNode.NuMoneyAttribute("СумНал4Срок"));
      }

      foreach (XElement vNode1 in aNode.Elements("СведСумНалВоз")) {
        DateTime? vDate = vNode1.DateAttribute("ДатаВозвр");
        Decimal? vSum = vNode1.NuMoneyAttribute("СумНал");
        AppendRowToS1(aItem.RetTaxes, MergeDatesInS1, vDate, vSum);
      }
    }

    /// <summary>
    /// Only the first СведСумНалУд and the first СведСумНалВоз child are read; each supplies six
    /// term amounts that are added to the sheet's fixed fields.
    /// </summary>
    private void AppendS1SheetFromNode_2024(S1Sheet aItem, XElement aNode) {
      aItem.TotalPaidTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУд"));
      aItem.TotalRetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВоз"));

      XElement vNode1 = aNode.Element("СведСумНалУд");
      if (vNode1 != null) {
        aItem.PaidTax1.IncreaseBy(vNode1.NuMoneyAttribute("СумНал1Срок"));
        aItem.PaidTax2.IncreaseBy(vNode1.NuMoneyAttribute("СумНал2Срок"));
        aItem.PaidTax3.IncreaseBy(vNode1.NuMoneyAttribute("СумНал3Срок"));
        aItem.PaidTax4.IncreaseBy(vNode1.NuMoneyAttribute("СумНал4Срок"));
        aItem.PaidTax5.IncreaseBy(vNode1.NuMoneyAttribute("СумНал5Срок"));
        aItem.PaidTax6.IncreaseBy(vNode1.NuMoneyAttribute("СумНал6Срок"));
      }

      XElement vNode2 = aNode.Element("СведСумНалВоз");
      if (vNode2 != null) {
        aItem.RetTax1.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз1Срок"));
        aItem.RetTax2.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз2Срок"));
        aItem.RetTax3.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз3Срок"));
        aItem.RetTax4.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз4Срок"));
        aItem.RetTax5.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз5Срок"));
        aItem.RetTax6.IncreaseBy(vNode2.NuMoneyAttribute("СумНалВоз6Срок"));
      }
    }

    /// <summary>
    /// One dated row of a section-1 table.
    /// </summary>
    private class S1Row {
      public DateTime?          Date;
      public Decimal?           Sum;

      /// <summary>
      /// A row counts as empty only when NotNullOrEmpty is false for both its date and its sum.
      /// </summary>
      public Boolean IsEmpty() {
        if (Date.NotNullOrEmpty())
          return false;
        if (Sum.NotNullOrEmpty())
          return false;
        return true;
      }
    }

    /// <summary>
    /// One section-1 sheet, keyed by КБК. Which amount fields are used depends on the layout: dated
    /// lists for 2021/2022, four fixed paid amounts for 2023 and twelve fixed amounts for 2024.
    /// </summary>
    private class S1Sheet {
      public String   Kbk;

      public Decimal? TotalPaidTax;
      public Decimal? PaidTax1;
      public Decimal? PaidTax2;
      public Decimal? PaidTax3;
      public Decimal? PaidTax4;
      public Decimal? PaidTax5;
      public Decimal? PaidTax6;
      public Decimal? TotalRetTax;
      public Decimal? RetTax1;
      public Decimal? RetTax2;
      public Decimal? RetTax3;
      public Decimal? RetTax4;
      public Decimal? RetTax5;
      public Decimal? RetTax6;

      /// <summary>
      /// The lists are created with the sheet and never replaced, so they can be filled and sorted
      /// in place.
      /// </summary>
      public readonly List<S1Row> PaidTaxes = new List<S1Row>();
      public readonly List<S1Row> RetTaxes = new List<S1Row>();

      /// <summary>
      /// A sheet with a КБК or either total is never empty, whatever its layout. Otherwise only the
      /// fields of the given layout are checked, so for v2023 the dated paid list is ignored and
      /// for v2024 both dated lists are ignored.
      /// </summary>
      public Boolean IsEmpty(EnDocVersion aVersion) {
        if (Kbk.NotNullOrEmpty())
          return false;
        if (TotalPaidTax.NotNullOrEmpty())
          return false;
        if (TotalRetTax.NotNullOrEmpty())
          return false;

        switch (aVersion) {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            foreach (S1Row vItem in PaidTaxes) {
              if (!vItem.IsEmpty())
                return false;
            }
            foreach (S1Row vItem in RetTaxes) {
              if (!vItem.IsEmpty())
                return false;
            }
            break;

          case EnDocVersion.v2023:
            if (PaidTax1.NotNullOrEmpty())
              return false;
            if (PaidTax2.NotNullOrEmpty())
              return false;
            if (PaidTax3.NotNullOrEmpty())
              return false;
            if (PaidTax4.NotNullOrEmpty())
              return false;
            foreach (S1Row vItem in RetTaxes) {
              if (!vItem.IsEmpty())
                return false;
            }
            break;

          case EnDocVersion.v2024:
            if (PaidTax1.NotNullOrEmpty())
              return false;
            if (PaidTax2.NotNullOrEmpty())
              return false;
            if (PaidTax3.NotNullOrEmpty())
              return false;
            if (PaidTax4.NotNullOrEmpty())
              return false;
            if (PaidTax5.NotNullOrEmpty())
              return false;
            if (PaidTax6.NotNullOrEmpty())
              return false;

            if (RetTax1.NotNullOrEmpty())
              return false;
            if (RetTax2.NotNullOrEmpty())
              return false;
            if (RetTax3.NotNullOrEmpty())
              return false;
            if (RetTax4.NotNullOrEmpty())
              return false;
            if (RetTax5.NotNullOrEmpty())
              return false;
            if (RetTax6.NotNullOrEmpty())
              return false;
            break;
        }

        return true;
      }
    }

    /// <summary>
    /// Section-1 sheets of the current group, in the order they were first collected or created;
    /// StoreS1ToCells writes them back in this order.
    /// </summary>
    private readonly List<S1Sheet> fS1Sheets = new List<S1Sheet>();


    /// <summary>
    /// Adds one dated row to a section-1 table. With merging on and a date present, the first row
    /// with the same date gets the sum through IncreaseBy and no new row is added: rows (10.03,
    /// 100) and then (10.03, 50) leave one row. A row without a date, or with merging off, is
    /// always appended.
    /// </summary>
    private void AppendRowToS1(List<S1Row> aList, Boolean aMergeSameDates, DateTime? aDate, Decimal? aSum) {
      // Попробуем объединить с существующей строкой - если требуется
      if (aMergeSameDates && aDate.NotNullOrEmpty()) {
        foreach (S1Row vItem in aList) {
          if (vItem.Date == aDate) {
            vItem.Sum.IncreaseBy(aSum);
            return;
          }
        }
      }

      // Добавим новую строку
      S1Row vRow = new S1Row() { Date = aDate, Sum = aSum };
      aList.Add(vRow);
    }


    /// <summary>
    /// Adds each РасчСумНал node of the additional file to the section-2 sheet with the same КБК
    /// and rate, creating the sheet when none matches. A missing or zero rate makes the node an
    /// error on the file, which is skipped. An empty КБК is accepted as part of the key.
    /// </summary>
    private void AppendS2FromXml(XDocument aXml, ImportedFile aImFile) {
      XElement vSection2 = aXml.XPathSelectElement("/Файл/Документ/НДФЛ6.2");
      if (vSection2 == null)
        return;

      Int32 vCounter        = 0;

      foreach (XElement vNode in vSection2.Elements("РасчСумНал")) {
        vCounter++;

        // A missing Ставка attribute is read as 0 and then rejected like an explicit zero.
        Decimal vRate       = vNode.DecimalAttribute("Ставка", 0);
        String  vKbk        = vNode.StringAttribute("КБК");
        if (vRate == 0) {
          aImFile.Errors.Add(ErrorLevel.Error, "Раздел 2 (РасчСумНал, узел " + vCounter + "): Ставка не указана или указана нулевой. Лист не может быть загружен.");
          continue;
        }

        // Sheets with the same КБК but a different rate stay separate; a 13% and a 15% node under
        // one КБК produce two sheets.
        S2Sheet vItem = FindS2Sheet(vKbk, vRate);
        if (vItem == null) {
          // Создаем новый элемент и заполняем ключевыми данными (все остальные данные будут просто додобавляться)
          vItem           = new S2Sheet();
          vItem.Rate      = vRate;
          vItem.Kbk       = vKbk;

          fS2Sheets.Add(vItem);
        }

        // Базовый импортер нам всё "так просто" не загрузит - вычитываем содержимое узлов НАПРЯМУЮ через Xml для экстремальной производительности
        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
            AppendS2SheetFromNode_2021(vItem, vNode);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            AppendS2SheetFromNode_2022(vItem, vNode);
            break;
          case EnDocVersion.v2024:
            AppendS2SheetFromNode_2024(vItem, vNode);
            break;
        }
      }
    }

    /// <summary>
    /// 2021 layout: each attribute amount is added to the matching sheet field with IncreaseBy, so
    /// values from several files and nodes accumulate.
    /// </summary>
    private void AppendS2SheetFromNode_2021(S2Sheet aItem, XElement aNode) {
      aItem.IncomeSum.IncreaseBy(aNode.NuMoneyAttribute("СумНачислНач"));
      aItem.Income_Dividents.IncreaseBy(aNode.NuMoneyAttribute("СумНачислДив"));
      aItem.Income_Work.IncreaseBy(aNode.NuMoneyAttribute("СумНачислДог"));
      aItem.Income_Civil.IncreaseBy(aNode.NuMoneyAttribute("СумНачислРаб"));
      aItem.PersonsCount.IncreaseBy(aNode.NuIntAttribute("КолФЛ"));
      aItem.DeductSum.IncreaseBy(aNode.NuMoneyAttribute("СумВыч"));
      aItem.CalculTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсч"));
      aItem.CalculTaxDividents.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсчДив"));
      aItem.TakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж"));
      aItem.OvertakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИзлУдерж"));
      aItem.NonTakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалНеУдерж"));
      aItem.AdvancePayment.IncreaseBy(aNode.NuMoneyAttribute("СумФикс"));
      aItem.RetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр"));
    }

    /// <summary>
    /// Same accumulation as the 2021 layout, plus the Specs income, Specs person count, Specs tax
    /// and profit-tax credit attributes.
    /// </summary>
    private void AppendS2SheetFromNode_2022(S2Sheet aItem, XElement aNode) {
      aItem.IncomeSum.IncreaseBy(aNode.NuMoneyAttribute("СумНачислНач"));
      aItem.Income_Dividents.IncreaseBy(aNode.NuMoneyAttribute("СумНачислДив"));
      aItem.Income_Work.IncreaseBy(aNode.NuMoneyAttribute("СумНачислДог"));
      aItem.Income_Civil.IncreaseBy(aNode.NuMoneyAttribute("СумНачислРаб"));
      aItem.PersonsCount.IncreaseBy(aNode.NuIntAttribute("КолФЛ"));
      aItem.DeductSum.IncreaseBy(aNode.NuMoneyAttribute("СумВыч"));
      aItem.CalculTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсч"));
      aItem.CalculTaxDividents.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсчДив"));
      aItem.TakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж"));
      aItem.OvertakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИзлУдерж"));
      aItem.NonTakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалНеУдерж"));
      aItem.AdvancePayment.IncreaseBy(aNode.NuMoneyAttribute("СумФикс"));
      aItem.RetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр"));
      aItem.Income_Specs.IncreaseBy(aNode.NuMoneyAttribute("СумНачислКвал"));
      aItem.PersonsSpecsCount.IncreaseBy(aNode.NuIntAttribute("КолКвал"));
      aItem.CalculTaxSpecs.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсчКвал"));
      aItem.ProfitTaxCredit.IncreaseBy(aNode.NuMoneyAttribute("СумНалПриб"));
    }

    /// <summary>
    /// 2024 layout: the dividend and contract income attributes are not read. It adds the tax base,
    /// foreign tax and the month-split withheld and returned amounts, each accumulated into its own
    /// field.
    /// </summary>
    private void AppendS2SheetFromNode_2024(S2Sheet aItem, XElement aNode) {
      aItem.PersonsCount.IncreaseBy(aNode.NuIntAttribute("КолФЛ"));
      aItem.PersonsSpecsCount.IncreaseBy(aNode.NuIntAttribute("КолКвал"));

      aItem.IncomeSum.IncreaseBy(aNode.NuMoneyAttribute("СумНачислНач"));
      aItem.Income_Specs.IncreaseBy(aNode.NuMoneyAttribute("СумНачислКвал"));

      aItem.DeductSum.IncreaseBy(aNode.NuMoneyAttribute("СумВыч"));
      aItem.TaxingIncome.IncreaseBy(aNode.NuMoneyAttribute("НалБаза"));

      aItem.CalculTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсч"));
      aItem.CalculTaxSpecs.IncreaseBy(aNode.NuMoneyAttribute("СумНалИсчКвал"));
      aItem.AdvancePayment.IncreaseBy(aNode.NuMoneyAttribute("СумФикс"));
      aItem.ProfitTaxCredit.IncreaseBy(aNode.NuMoneyAttribute("СумНалПриб"));
      aItem.ForeignTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИнГос"));

      aItem.TakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж"));
      aItem.TakenTax1.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж1Мес"));
      aItem.TakenTax2.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж23_1Мес"));
      aItem.TakenTax3.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж2Мес"));
      aItem.TakenTax4.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж23_2Мес"));
      aItem.TakenTax5.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж3Мес"));
      aItem.TakenTax6.IncreaseBy(aNode.NuMoneyAttribute("СумНалУдерж23_3Мес"));

      aItem.OvertakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалИзлУдерж"));
      aItem.NonTakenTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалНеУдерж"));

      aItem.RetTax.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр"));
      aItem.RetTax1.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр1Мес"));
      aItem.RetTax2.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр23_1Мес"));
      aItem.RetTax3.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр2Мес"));
      aItem.RetTax4.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр23_2Мес"));
      aItem.RetTax5.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр3Мес"));
      aItem.RetTax6.IncreaseBy(aNode.NuMoneyAttribute("СумНалВозвр23_3Мес"));
    }


    /// <summary>
    /// One section-2 sheet, keyed by КБК and rate. It holds the union of fields across all layouts;
    /// each layout reads, appends and stores only its own subset.
    /// </summary>
    private class S2Sheet {
      public Decimal?   Rate;
      public String     Kbk;
      public Decimal?   IncomeSum;
      public Decimal?   Income_Dividents;
      public Decimal?   Income_Work;
      public Decimal?   Income_Civil;
      public Decimal?   Income_Specs;
      public Int32?     PersonsCount;
      public Int32?     PersonsSpecsCount;
      public Decimal?   DeductSum;
      public Decimal?   TaxingIncome;
      public Decimal?   CalculTax;
      public Decimal?   CalculTaxDividents;
      public Decimal?   CalculTaxSpecs;
      public Decimal?   AdvancePayment;
      public Decimal?   ProfitTaxCredit;
      public Decimal?   ForeignTax;
      public Decimal?   TakenTax;
      public Decimal?   TakenTax1;
      public Decimal?   TakenTax2;
      public Decimal?   TakenTax3;
      public Decimal?   TakenTax4;
      public Decimal?   TakenTax5;
      public Decimal?   TakenTax6;
      public Decimal?   NonTakenTax;
      public Decimal?   OvertakenTax;
      public Decimal?   RetTax;
      public Decimal?   RetTax1;
      public Decimal?   RetTax2;
      public Decimal?   RetTax3;
      public Decimal?   RetTax4;
      public Decimal?   RetTax5;
      public Decimal?   RetTax6;

      /// <summary>
      /// For layouts 2021 to 2023 one shared field set is checked, including the Specs fields that
      /// the 2021 reader never fills. For 2024 its own set, with the month splits and without
      /// dividend, contract and civil income, is checked. A sheet with a rate or a КБК is never
      /// empty.
      /// </summary>
      public Boolean IsEmpty(EnDocVersion aVersion) {
        switch (aVersion) {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            if (Rate.NotNullOrEmpty())
              return false;
          if (Kbk.NotNullOrEmpty())
            return false;
          if (IncomeSum.NotNullOrEmpty())
            return false;
          if (Income_Dividents.NotNullOrEmpty())
            return false;
          if (Income_Work.NotNullOrEmpty())
            return false;
          if (Income_Civil.NotNullOrEmpty())
            return false;
          if (Income_Specs.NotNullOrEmpty())
            return false;
          if (PersonsCount.NotNullOrEmpty())
            return false;
          if (PersonsSpecsCount.NotNullOrEmpty())
            return false;
          if (DeductSum.NotNullOrEmpty())
            return false;
          if (CalculTax.NotNullOrEmpty())
            return false;
          if (CalculTaxDividents.NotNullOrEmpty())
            return false;
          if (CalculTaxSpecs.NotNullOrEmpty())
            return false;
          if (AdvancePayment.NotNullOrEmpty())
            return false;
          if (ProfitTaxCredit.NotNullOrEmpty())
            return false;
          if (TakenTax.NotNullOrEmpty())
            return false;
          if (NonTakenTax.NotNullOrEmpty())
            return false;
          if (OvertakenTax.NotNullOrEmpty())
            return false;
          if (RetTax.NotNullOrEmpty())
            return false;
          break;
          case EnDocVersion.v2024:
          if (Rate.NotNullOrEmpty())
            return false;
          if (Kbk.NotNullOrEmpty())
            return false;
          if (PersonsCount.NotNullOrEmpty())
            return false;
          if (PersonsSpecsCount.NotNullOrEmpty())
            return false;
          if (IncomeSum.NotNullOrEmpty())
            return false;
          if (Income_Specs.NotNullOrEmpty())
            return false;
          if (DeductSum.NotNullOrEmpty())
            return false;
          if (TaxingIncome.NotNullOrEmpty())
            return false;
          if (CalculTax.NotNullOrEmpty())
            return false;
          if (CalculTaxSpecs.NotNullOrEmpty())
            return false;
          if (AdvancePayment.NotNullOrEmpty())
            return false;
          if (ProfitTaxCredit.NotNullOrEmpty())
            return false;
          if (ForeignTax.NotNullOrEmpty())
            return false;
          if (TakenTax.NotNullOrEmpty())
            return false;
          if (TakenTax1.NotNullOrEmpty())
            return false;
          if (TakenTax2.NotNullOrEmpty())
            return false;
          if (TakenTax3.NotNullOrEmpty())
            return false;
          if (TakenTax4.NotNullOrEmpty())
            return false;
          if (TakenTax5.NotNullOrEmpty())
            return false;
          if (TakenTax6.NotNullOrEmpty())
            return false;
          if (NonTakenTax.NotNullOrEmpty())
            return false;
          if (OvertakenTax.NotNullOrEmpty())
            return false;
          if (RetTax.NotNullOrEmpty())
            return false;
          if (RetTax1.NotNullOrEmpty())
            return false;
          if (RetTax2.NotNullOrEmpty())
            return false;
          if (RetTax3.NotNullOrEmpty())
            return false;
          if (RetTax4.NotNullOrEmpty())
            return false;
          if (RetTax5.NotNullOrEmpty())
            return false;
          if (RetTax6.NotNullOrEmpty())
            return false;
          break;
        }

        return true;
      }
    }

    /// <summary>
    /// Section-2 sheets of the current group, in the order they were first collected or created;
    /// StoreS2ToCells writes them back in this order.
    /// </summary>
    private readonly List<S2Sheet> fS2Sheets = new List<S2Sheet>();


    /// <summary>
    /// An empty КБК never matches, although AppendS1FromXml already skips such nodes; otherwise the
    /// first sheet with an equal string is returned.
    /// </summary>
    private S1Sheet FindS1Sheet(String aKbk) {
      if (aKbk.IsNullOrEmpty())
        return null;

      return fS1Sheets.FirstOrDefault(x => x.Kbk == aKbk);
    }

    private S2Sheet FindS2Sheet(String aKbk, Decimal aRate) {
      // Both КБК values go through Denull before comparing, as does the stored rate. A sheet whose
      // КБК was null can therefore match a node whose КБК is empty or missing in the same Denull
      // form.
      return fS2Sheets.FirstOrDefault(x => x.Kbk.Denull() == aKbk.Denull() && x.Rate.Denull() == aRate);
    }


    /// <summary>
    /// Запускается после добавления листов из доп.файлов. Сортировка по датам и т.п.
    /// </summary>
    private void PostProcessAppended() {
      foreach (S1Sheet vSheet in fS1Sheets) {
        vSheet.PaidTaxes.Sort((x, y) => SortUtils.Compare(x.Date, y.Date));
        vSheet.RetTaxes.Sort((x, y) => SortUtils.Compare(x.Date, y.Date));
      }
    }


    /// <summary>
    /// Both sections are rebuilt entirely from the sheet lists, so any cell of sections 1 and 2 not
    /// carried by the sheet classes is lost here.
    /// </summary>
    private void StoreAppendedToCells(ImpCellsStorage aCells) {
      StoreS1ToCells(aCells);
      StoreS2ToCells(aCells);
    }

    /// <summary>
    /// Removes every section-1 cell, then writes each sheet at its position in fS1Sheets. Sheets
    /// dropped as empty during collection therefore disappear and the remaining ones are renumbered
    /// from 0.
    /// </summary>
    private void StoreS1ToCells(ImpCellsStorage aCells) {
      // Уничтожаем старые данные раздела 1
      aCells.RemoveCells(1);

      // The counter starts at -1 and is increased before use, so the first sheet is written at
      // index 0.
      Int32 vCounter = -1;
      foreach (S1Sheet vSheet in fS1Sheets) {
        vCounter++;

        // КБК and the total paid tax are written for every layout before the layout-specific part.
        aCells.SetValue("010000200004", vSheet.Kbk, vCounter, 0);
        aCells.SetValue("010000300004", vSheet.TotalPaidTax, vCounter, 0);
        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
          case EnDocVersion.v2022:
            StoreS1SheetToCells_2021(aCells, vSheet, vCounter);
            break;
          case EnDocVersion.v2023:
            StoreS1SheetToCells_2023(aCells, vSheet, vCounter);
            break;
          case EnDocVersion.v2024:
            StoreS1SheetToCells_2024(aCells, vSheet, vCounter);
            break;
        }
      }
    }

    /// <summary>
    /// Writes the dated paid and returned tables row by row from 0 in their sorted order, with the
    /// returned total between them on row 0.
    /// </summary>
    private void StoreS1SheetToCells_2021(ImpCellsStorage aCells, S1Sheet aItem, Int32 aIndex) {
      Int32 vRow = -1;
      foreach (S1Row vItem in aItem.PaidTaxes) {
        vRow++;
        aCells.SetValue("010000600002", vItem.Date, aIndex, vRow);
        aCells.SetValue("010000600004", vItem.Sum, aIndex, vRow);
      }

      aCells.SetValue("010000800004", aItem.TotalRetTax, aIndex, 0);
      vRow = -1;
      foreach (S1Row vItem in aItem.RetTaxes) {
        vRow++;
        aCells.SetValue("010001100002", vItem.Date, aIndex, vRow);
        aCells.SetValue("010001100004", vItem.Sum, aIndex, vRow);
      }
    }

    /// <summary>
    /// Writes the four fixed paid amounts and the returned total, followed by the dated returned
    /// table starting at row 0.
    /// </summary>
    private void StoreS1SheetToCells_2023(ImpCellsStorage aCells, S1Sheet aItem, Int32 aIndex) {
      aCells.SetValue("010001700004", aItem.PaidTax1, aIndex, 0);
      aCells.SetValue("010001800004", aItem.PaidTax2, aIndex, 0);
      aCells.SetValue("010001900004", aItem.PaidTax3, aIndex, 0);
      aCells.SetValue("010002000004", aItem.PaidTax4, aIndex, 0);

      aCells.SetValue("010000800004", aItem.TotalRetTax, aIndex, 0);
      Int32 vRow = -1;
      foreach (S1Row vItem in aItem.RetTaxes) {
        vRow++;
        aCells.SetValue("010001100002", vItem.Date, aIndex, vRow);
        aCells.SetValue("010001100004", vItem.Sum, aIndex, vRow);
      }
    }

    /// <summary>
    /// Writes the six fixed paid amounts and the six fixed returned amounts, all on row 0 of the
    /// sheet.
    /// </summary>
    private void StoreS1SheetToCells_2024(ImpCellsStorage aCells, S1Sheet aItem, Int32 aIndex) {
      aCells.SetValue("010001700004", aItem.PaidTax1, aIndex, 0);
      aCells.SetValue("010001800004", aItem.PaidTax2, aIndex, 0);
      aCells.SetValue("010001900004", aItem.PaidTax3, aIndex, 0);
      aCells.SetValue("010002000004", aItem.PaidTax4, aIndex, 0);
      aCells.SetValue("010002200004", aItem.PaidTax5, aIndex, 0);
      aCells.SetValue("010002300004", aItem.PaidTax6, aIndex, 0);

      aCells.SetValue("010000900004", aItem.RetTax1, aIndex, 0);
      aCells.SetValue("010001000004", aItem.RetTax2, aIndex, 0);
      aCells.SetValue("010001200004", aItem.RetTax3, aIndex, 0);
      aCells.SetValue("010001300004", aItem.RetTax4, aIndex, 0);
      aCells.SetValue("010002400004", aItem.RetTax5, aIndex, 0);
      aCells.SetValue("010002500004", aItem.RetTax6, aIndex, 0);
    }


    /// <summary>
    /// Removes every section-2 cell and writes each sheet at its position in fS2Sheets, renumbered
    /// from 0 in the same way as section 1.
    /// </summary>
    private void StoreS2ToCells(ImpCellsStorage aCells) {
      // Уничтожаем старые данные раздела 2
      aCells.RemoveCells(2);

      Int32 vCounter = -1;
      foreach (S2Sheet vSheet in fS2Sheets) {
        vCounter++;

        // Выполняем здесь поля, которые есть у всех версий бланка
        aCells.SetValue("020000100003", vSheet.Rate, vCounter, 0);
        aCells.SetValue("020000200003", vSheet.Kbk, vCounter, 0);
        switch (fCurrGroup.DocVersion) {
          case EnDocVersion.v2021:
            StoreS2SheetToCells_2021(aCells, vSheet, vCounter);
            break;
          case EnDocVersion.v2022:
          case EnDocVersion.v2023:
            StoreS2SheetToCells_2022(aCells, vSheet, vCounter);
            break;
          case EnDocVersion.v2024:
            StoreS2SheetToCells_2024(aCells, vSheet, vCounter);
            break;
        }
      }
    }

    /// <summary>
    /// Writes the 2021 field set on row 0 of the sheet; fields collected as null are written as
    /// null.
    /// </summary>
    private void StoreS2SheetToCells_2021(ImpCellsStorage aCells, S2Sheet aItem, Int32 aIndex) {
      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex, 0);
      aCells.SetValue("020000700003", aItem.Income_Dividents, aIndex, 0);
      aCells.SetValue("020000800003", aItem.Income_Work, aIndex, 0);
      aCells.SetValue("020000900003", aItem.Income_Civil, aIndex, 0);
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex, 0);
      aCells.SetValue("020001100003", aItem.DeductSum, aIndex, 0);
      aCells.SetValue("020001200003", aItem.CalculTax, aIndex, 0);
      aCells.SetValue("020001300003", aItem.CalculTaxDividents, aIndex, 0);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex, 0);
      aCells.SetValue("020001500003", aItem.TakenTax, aIndex, 0);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex, 0);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex, 0);
      aCells.SetValue("020001800003", aItem.RetTax, aIndex, 0);
    }

    /// <summary>
    /// Writes the 2021 field set plus the four fields that 2022 and 2023 add, on row 0 of the
    /// sheet.
    /// </summary>
    private void StoreS2SheetToCells_2022(ImpCellsStorage aCells, S2Sheet aItem, Int32 aIndex) {
      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex, 0);
      aCells.SetValue("020000700003", aItem.Income_Dividents, aIndex, 0);
      aCells.SetValue("020000800003", aItem.Income_Work, aIndex, 0);
      aCells.SetValue("020000900003", aItem.Income_Civil, aIndex, 0);
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex, 0);
      aCells.SetValue("020001100003", aItem.DeductSum, aIndex, 0);
      aCells.SetValue("020001200003", aItem.CalculTax, aIndex, 0);
      aCells.SetValue("020001300003", aItem.CalculTaxDividents, aIndex, 0);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex, 0);
      aCells.SetValue("020001500003", aItem.TakenTax, aIndex, 0);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex, 0);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex, 0);
      aCells.SetValue("020001800003", aItem.RetTax, aIndex, 0);
      aCells.SetValue("020002400003", aItem.Income_Specs, aIndex, 0);
      aCells.SetValue("020002000003", aItem.PersonsSpecsCount, aIndex, 0);
      aCells.SetValue("020002200003", aItem.CalculTaxSpecs, aIndex, 0);
      aCells.SetValue("020002300003", aItem.ProfitTaxCredit, aIndex, 0);
    }

    /// <summary>
    /// Writes the 2024 field set, including the cell codes that 2024 reuses for the TakenTax2 to
    /// TakenTax4 splits.
    /// </summary>
    private void StoreS2SheetToCells_2024(ImpCellsStorage aCells, S2Sheet aItem, Int32 aIndex) {
      aCells.SetValue("020001000003", aItem.PersonsCount, aIndex, 0);
      aCells.SetValue("020002000003", aItem.PersonsSpecsCount, aIndex, 0);

      aCells.SetValue("020000500003", aItem.IncomeSum, aIndex, 0);
      aCells.SetValue("020002400003", aItem.Income_Specs, aIndex, 0);

      aCells.SetValue("020001100003", aItem.DeductSum, aIndex, 0);

      aCells.SetValue("020002800003", aItem.TaxingIncome, aIndex, 0);

      aCells.SetValue("020001200003", aItem.CalculTax, aIndex, 0);
      aCells.SetValue("020002200003", aItem.CalculTaxSpecs, aIndex, 0);
      aCells.SetValue("020001400003", aItem.AdvancePayment, aIndex, 0);
      aCells.SetValue("020002300003", aItem.ProfitTaxCredit, aIndex, 0);
      aCells.SetValue("020003700003", aItem.ForeignTax, aIndex, 0);

      aCells.SetValue("020001500003", aItem.TakenTax, aIndex, 0);
      aCells.SetValue("020000600003", aItem.TakenTax1, aIndex, 0);
      aCells.SetValue("020000700003", aItem.TakenTax2, aIndex, 0);
      aCells.SetValue("020000800003", aItem.TakenTax3, aIndex, 0);
      aCells.SetValue("020000900003", aItem.TakenTax4, aIndex, 0);
      aCells.SetValue("020003300003", aItem.TakenTax5, aIndex, 0);
      aCells.SetValue("020003400003", aItem.TakenTax6, aIndex, 0);
      aCells.SetValue("020001600003", aItem.NonTakenTax, aIndex, 0);
      aCells.SetValue("020001700003", aItem.OvertakenTax, aIndex, 0);

      aCells.SetValue("020001800003", aItem.RetTax, aIndex, 0);
      aCells.SetValue("020002900003", aItem.RetTax1, aIndex, 0);
      aCells.SetValue("020003000003", aItem.RetTax2, aIndex, 0);
      aCells.SetValue("020003100003", aItem.RetTax3, aIndex, 0);
      aCells.SetValue("020003200003", aItem.RetTax4, aIndex, 0);
      aCells.SetValue("020003500003", aItem.RetTax5, aIndex, 0);
      aCells.SetValue("020003600003", aItem.RetTax6, aIndex, 0);
    }


    #region additional

    /// <summary>
    /// Runs IntRecognizeFiles in its own progress window and returns its result through the
    /// captured local.
    /// </summary>
    private Boolean RecognizeFiles() {
      Boolean dRes = false;
      ProgressManager.Execute(x => dRes = IntRecognizeFiles(x), "Распознавание файлов...");
      return dRes;
    }

    /// <summary>
    /// Recognizes every selected file. The iterator is given an OiUserBreakException, which ends
    /// the loop when the user stops. A fatal I/O error ends recognition for all files with a
    /// critical message, while a user stop is recorded as AbortedByUser; both return false.
    /// </summary>
    private Boolean IntRecognizeFiles(IProgressBlock aProgress) {
      // Подготовительный этап
      aProgress.SetAppearance(true, 1, 0);
      aProgress.StopEnabled = true;
      aProgress.Caption     = "Распознавание файлов...";

      // Прогоняем все выбранные пользователем файлы через метод проверки и сбора необходимой информации
      try {
        foreach (String vFileName in ProgressManager.IterateWithProgress(FileNames, aProgress, new OiUserBreakException())) {
          var vRecogn = RecognizeFile(vFileName);
          if (vRecogn == null)              // нечитаем или пустой файл
            continue;

          // Files already marked bad pass through the restrictions unchanged and are still
          // registered with their BadMessage, so they reach the report as rejected groups.
          ApplyRestrictionsToFile(vRecogn);
          RegisterRecognizedFile(vRecogn);
        }
      }
      catch (OiFatalErrorException vExc) {
        ImResult.CommonErrors.Add(ErrorLevel.Critical, vExc.Message, "");
        return false;
      }
      catch (OiUserBreakException) {
        ImResult.AbortedByUser = true;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds one recognition card. fRecognInfo points at it so the helper methods can write into
    /// it. IsGood starts false and is set true only at the very end of RecognizeXDoc, so any early
    /// return leaves the file rejected.
    /// </summary>
    private RecognizedInfo RecognizeFile(String aFileName) {
      var vRes     = new RecognizedInfo() { FileName = aFileName, IsGood = false, BadMessage = null };
      fRecognInfo  = vRes;

      // A null document means the file was marked bad for an XML error.
      XDocument vXDoc = OpenXDocumentForRecognizing(aFileName);
      if (vXDoc == null)
        return vRes;

      // Выполняем основное распознавание на основе содержимого файла
      RecognizeXDoc(vXDoc);

      return vRes;
    }

    /// <summary>
    /// DTDs are ignored and no XmlResolver is set, so the reader does not follow external
    /// references. When SafeIO reports a failure, its message becomes an OiFatalErrorException that
    /// stops recognition of all files. An XmlException reaching this method marks only this file
    /// bad.
    /// </summary>
    private XDocument OpenXDocumentForRecognizing(String  aFileName) {
      XDocument dXDoc = null;
      String vMsg = null;

      try {
        Boolean vRes = Stuff.SafeIO(() => {
          XmlReaderSettings vSettings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
          using (XmlReader vReader = XmlReader.Create(aFileName, vSettings))
            dXDoc = XDocument.Load(vReader);
        }, out vMsg);
        if (!vRes)
          throw new OiFatalErrorException(vMsg);
      }
      catch (XmlException vEx) {
        fRecognInfo.MarkBad("Ошибка XML: " + vEx.Message);
        return null;
      }

      return dXDoc;
    }


    /// <summary>
    /// Основной метод распознавания файла и сборки "карточки"
    /// </summary>
    private void RecognizeXDoc(XDocument aXml) {
      // Хлебово
      if (aXml.Root == null) {
        // A document without a root element cannot be recognized.
        fRecognInfo.MarkBad("Не найден корневой узел xml-файла.");
        return;
      }
      // The root element must be named "Файл", with an exact, case-sensitive name comparison.
      if (aXml.Root.Name != "Файл") {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Корневой узел должен иметь имя \"Файл\"."));
        return;
      }
      XElement vRoot    = aXml.Root;
      // An empty result ends recognition with IsGood still false, without a message being set
      // here.
      String vFileIdStr = GetNonEmptyAtribute(vRoot, XmlAtt.ИдФайл);
      if (vFileIdStr.IsNullOrEmpty())
        return;
      // The file id must begin with NO_NDFL6.2_, compared without regard to case.
      if (!vFileIdStr.StartsWith("NO_NDFL6.2_", StringComparison.InvariantCultureIgnoreCase)) {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Неверное значение атрибута " + XmlAtt.ИдФайл + " (" + vFileIdStr + ")."));
        return;
      }

      fRecognInfo.FileVersionStr = GetNonEmptyAtribute(vRoot, XmlAtt.ВерсФорм);
      if (fRecognInfo.FileVersionStr.IsNullOrEmpty()) {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отсутствует версия формата файла " + XmlAtt.ВерсФорм + "."));
        return;
      }
      // Only 5.01, 5.02, 5.03 and 5.05 are accepted, and as exact strings; "5.04" or "5.1" is
      // reported as an unsupported format.
      switch (fRecognInfo.FileVersionStr) {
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
          fRecognInfo.MarkBad("Неизвестная или не поддерживаемая версия формата файла (" + XmlAtt.ВерсФорм + "=\"" + fRecognInfo.FileVersionStr + "\").");
          return;
      }
      if (!LoadTaxpayer_501(aXml))            // Версии формата 5.01 .. 5.05 имеют одинаковое строение файла в части свойств налогоплательщика и распознавания отчетного периода
        return;

      // Reached only when every check above and in LoadTaxpayer_501 passed.
      fRecognInfo.IsGood = true;
    }

    /// <summary>
    /// Reads the Документ node: КНД, year, period, tax office code, correction number and the
    /// taxpayer, either a legal or a private person. It then validates the codes and checks that
    /// the format version fits the year. Each failure marks the card bad where a message is built
    /// and returns false.
    /// </summary>
    private Boolean LoadTaxpayer_501(XDocument aXml) {
      String vErrMsg;

      XElement vNodeDoc = aXml.Root.XPathSelectElement("Документ");
      if (vNodeDoc == null) {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отсутствует узел \"" + XmlNode.Документ + "\"."));
        return false;
      }

      fRecognInfo.Knd = GetNonEmptyAtribute(vNodeDoc, XmlAtt.КНД);
      if (fRecognInfo.Knd.IsNullOrEmpty())
        return false;
      // The КНД must equal the expected string exactly, with no trimming or other normalisation.
      if (fRecognInfo.Knd != "1151100") {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("КНД в файле (" + fRecognInfo.Knd + ") не соответствует ожидаемому (1151100)."));
        return false;
      }

      String vYearStr = GetNonEmptyAtribute(vNodeDoc, XmlAtt.ОтчетГод);
      if (vYearStr.IsNullOrEmpty())
        return false;
      // The year must be 2021 or later; for example "2020" is rejected with the value quoted in
      // the message.
      fRecognInfo.Year = vYearStr.StableToInt();
      if (fRecognInfo.Year < 2021) {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Некорректный отчетный год загружаемого файла (" + vYearStr + ")."));
        return false;
      }

      fRecognInfo.IsLiquidation = false;
      String vPeriodStr = GetNonEmptyAtribute(vNodeDoc, XmlAtt.Период);
      if (vPeriodStr.IsNullOrEmpty())
        return false;
      // Regular period codes 21, 31, 33 and 34 give quarters one to four. Codes 51, 52, 53 and 90
      // give the same quarters and set IsLiquidation. Any other code is rejected.
      switch (vPeriodStr) {
        case "21":
          fRecognInfo.Month = B2WMonth.Quartal1;
          break;
        case "31":
          fRecognInfo.Month = B2WMonth.Quartal2;
          break;
        case "33":
          fRecognInfo.Month = B2WMonth.Quartal3;
          break;
        case "34":
          fRecognInfo.Month = B2WMonth.Quartal4;
          break;
        case "51":
          fRecognInfo.Month = B2WMonth.Quartal1;
          fRecognInfo.IsLiquidation = true;
          break;
        case "52":
          fRecognInfo.Month = B2WMonth.Quartal2;
          fRecognInfo.IsLiquidation = true;
          break;
        case "53":
          fRecognInfo.Month = B2WMonth.Quartal3;
          fRecognInfo.IsLiquidation = true;
          break;
        case "90":
          fRecognInfo.Month = B2WMonth.Quartal4;
          fRecognInfo.IsLiquidation = true;
          break;

        default:
          fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отчетный период не распознаётся программой (" + vPeriodStr + ")."));
          return false;
      }
      // A regular file must be for the fourth quarter: "31" is rejected here. A liquidation file
      // of any quarter passes here but is rejected later in ApplyRestrictionsToFile.
      if (!fRecognInfo.IsLiquidation && fRecognInfo.Month != B2WMonth.Quartal4) {
        fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Сведения за 1-3 квартал загружаются отдельным пунктом меню."));
        return false;
      }
      // FileMonth keeps the quarter from the file for the restriction check, while Month is forced
      // to the fourth quarter, under which annual documents are grouped and stored.
      fRecognInfo.FileYear  = fRecognInfo.Year;
      fRecognInfo.FileMonth = fRecognInfo.Month;
      fRecognInfo.Month     = B2WMonth.Quartal4;

      fRecognInfo.ImnsCode = GetNonEmptyAtribute(vNodeDoc, "КодНО");    // так нет среди констант
      if (fRecognInfo.ImnsCode.IsNullOrEmpty())
        return false;

      // A correction number above zero makes ApplyRestrictionsToFile reject the file.
      fRecognInfo.CorrNum   = vNodeDoc.IntAttribute(XmlAtt.НомКорр);

      // ОКТМО and ОКАТО are optional; when СвНП is missing both stay unset, and the missing node
      // is reported just below.
      XElement vNodeInfHead = vNodeDoc.XPathSelectElement("СвНП");
      if (vNodeInfHead != null) {
        fRecognInfo.Oktmo = vNodeInfHead.StringAttribute(XmlAtt.ОКТМО);
        fRecognInfo.Okato = vNodeInfHead.StringAttribute(XmlAtt.ОКАТО);
      }

      // The legal-person node is checked first; if both НПЮЛ and НПФЛ were present, the file would
      // be treated as a legal person.
      XElement vNodeInfJur = vNodeDoc.XPathSelectElement("СвНП/НПЮЛ");
      if (vNodeInfJur != null) {
        fRecognInfo.Nature  = PersonNature.LegalPerson;
        fRecognInfo.OrgName = vNodeInfJur.StringAttribute(XmlAtt.НаимОрг);
        fRecognInfo.Inn     = GetNonEmptyAtribute(vNodeInfJur, XmlAtt.ИННЮЛ);
        if (fRecognInfo.Inn.IsNullOrEmpty())
          return false;
        fRecognInfo.Kpp     = GetNonEmptyAtribute(vNodeInfJur, XmlAtt.КПП);
        if (fRecognInfo.Kpp.IsNullOrEmpty())
          return false;
      }
      else {
        XElement vNodeInfPers = vNodeDoc.XPathSelectElement("СвНП/НПФЛ");
        if (vNodeInfPers != null) {
          fRecognInfo.Nature  = PersonNature.PrivatePerson;
          fRecognInfo.Inn     = GetNonEmptyAtribute(vNodeInfPers, XmlAtt.ИННФЛ);
          if (fRecognInfo.Inn.IsNullOrEmpty())
            return false;

          // The name block is optional; without it OrgName stays unset for a private person.
          XElement vNodeFio = vNodeInfPers.XPathSelectElement("ФИО");
          if (vNodeFio != null) {
            fRecognInfo.FioSurname    = vNodeFio.StringAttribute(XmlAtt.Фамилия);
            fRecognInfo.FioName       = vNodeFio.StringAttribute(XmlAtt.Имя);
            fRecognInfo.FioPatronymic = vNodeFio.StringAttribute(XmlAtt.Отчество);
            fRecognInfo.OrgName       = Stuff.Fio(fRecognInfo.FioSurname, fRecognInfo.FioName, fRecognInfo.FioPatronymic);
          }
        }
        else {
          fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Ожидается узел " + XmlNode.Файл + "/" + XmlNode.Документ + "/" + XmlNode.СвНП + "/" + XmlNode.НПЮЛ + " или " +
                                                                                  XmlNode.Файл + "/" + XmlNode.Документ + "/" + XmlNode.СвНП + "/" + XmlNode.НПФЛ + "."));
          return false;
        }
      }

      // Если вылетаем на каких-то ошибках, переданных в ИП, то файл загрузить нельзя, ставим признаки ниже!
      if (!B2Validators.ValidateImnsCode(fRecognInfo.ImnsCode, out vErrMsg)) {
        // The tax office code is validated only after the taxpayer is read, so a file missing the
        // taxpayer node reports that rather than a code error.
        fRecognInfo.MarkBad("Ошибка кода ИФНС (\"" + fRecognInfo.ImnsCode + "\"): " + vErrMsg);
        return false;
      }
      // A legal person needs a valid legal-person ИНН and a valid КПП; a private person needs only
      // a valid private-person ИНН.
      switch (fRecognInfo.Nature) {
        case PersonNature.LegalPerson:
          if (!B2Validators.ValidateInn(fRecognInfo.Inn, out vErrMsg, B2Validators.InnType.LegalPerson)) {
            fRecognInfo.MarkBad("Ошибка ИНН (\"" + fRecognInfo.Inn + "\"): " + vErrMsg);
            return false;
          }
          if (!B2Validators.ValidateKpp(fRecognInfo.Kpp, out vErrMsg)) {
            fRecognInfo.MarkBad("Ошибка КПП (\"" + fRecognInfo.Kpp + "\"): " + vErrMsg);
            return false;
          }
          break;
        case PersonNature.PrivatePerson:
          if (!B2Validators.ValidateInn(fRecognInfo.Inn, out vErrMsg, B2Validators.InnType.PrivatePerson)) {
            fRecognInfo.MarkBad("Ошибка ИНН (\"" + fRecognInfo.Inn + "\"): " + vErrMsg);
            return false;
          }
          break;
      }

      // Дополнительно проверим, что версия формата файла версии формата файла не противоречит периоду отчетности (исключим загрузку файлов, загруженных "не отсюда" и т.п.)
      switch (fRecognInfo.FileVersion) {
        // Formats 5.01 to 5.03 are accepted only for years before 2024, and 5.05 only from 2024.
        // For example, a 5.05 file with year 2023, or a 5.03 file with year 2024, is rejected.
        case FileVersion.f501:
        case FileVersion.f502:
        case FileVersion.f503:
          if (fRecognInfo.Year >= 2024) {
            fRecognInfo.MarkBad("Версия формата файла (\"" + fRecognInfo.FileVersionStr + "\") не соответствует отчетному году файла (" + fRecognInfo.Year + ").");
            return false;
          }
          break;
        case FileVersion.f505:
          if (fRecognInfo.Year < 2024) {
            fRecognInfo.MarkBad("Версия формата файла (\"" + fRecognInfo.FileVersionStr + "\") не соответствует отчетному году файла (" + fRecognInfo.Year + ").");
            return false;
          }
          break;
      }

      return true;
    }


    /// <summary>
    /// Applies mode restrictions to a file that passed recognition. Liquidation, a quarter other
    /// than the fourth and a correction number above zero each reject at once. The ИНН and year
    /// restrictions are both checked, and when both fail their messages are joined into one
    /// BadMessage.
    /// </summary>
    private void ApplyRestrictionsToFile(RecognizedInfo aInfo) {
      if (!aInfo.IsGood)
        return;
      if (aInfo.IsLiquidation) {
        aInfo.MarkBad("Ликвидационная (реорганизационная) отчетность не поддерживается данным режимом загрузки.");
        return;
      }

      // Загружаем только отчетность за 4-й квартал
      if (aInfo.FileMonth != B2WMonth.Quartal4) {
        // A regular file always reaches this point as fourth quarter; liquidation files have
        // already returned above, so this is a last guard on FileMonth.
        aInfo.MarkBad("Период из файла (" + Period.MonthToString(aInfo.FileMonth, false) + ") не поддерживается данным режимом загрузки. Требуется отчетность за 4-й квартал.");
        return;
      }
      // Дополнительно отбросим корректирующие файлы
      if (aInfo.CorrNum > 0) {
        aInfo.MarkBad("Уточняющие сведения не поддерживаются данным режимом загрузки (номер уточнения в файле: " + aInfo.CorrNum + ").");
        return;
      }

      // Если установлены ограничения на ИНН, то проверим соответствие ИНН
      if (UseInnRestriction && !Stuff.AreEqual(aInfo.Inn, RestrictInn)) {
        // This assignment replaces any earlier BadMessage, whereas the year check below appends to
        // it.
        aInfo.IsGood     = false;
        aInfo.BadMessage = "ИНН из файла (" + aInfo.Inn + ") не соответствует выставленному ограничению (" + RestrictInn + ").";
      }

      // Если установлены ограничения на Год/период, то проверим соответствие периода
      if (UsePeriodRestriction) {
        if (aInfo.Year != RestrictYear) {
          aInfo.IsGood     = false;
          // Combine joins the existing message and the year message with a space, so a file
          // failing both restrictions reports both reasons.
          aInfo.BadMessage = Stuff.Combine(aInfo.BadMessage, " ", "Год периода из файла (" + aInfo.Year.ToString() + ") не соответствует выставленному ограничению (" + RestrictYear + ").");
        }
      }
    }
    #endregion

    // the 6-NDFL file's node names the recognition messages quote
    private static class XmlNode {
      public const string Файл = "Файл", Документ = "Документ", СвНП = "СвНП", НПЮЛ = "НПЮЛ", НПФЛ = "НПФЛ";
    }
  }
}
