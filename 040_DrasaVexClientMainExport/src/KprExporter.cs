using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Unity;

using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export
{
  /// <summary>
  /// Holds the whole state of one export session in fields; a nested sub-file export runs on a new
  /// instance created in Perform_FileCreate, so the outer session's fields are not overwritten.
  /// </summary>
  internal class KprExporter : IExportImplementer
  {
    //
    // Данные, специфичные для конкретной сессии экспорта, объявленные здесь,
    // должны быть либо проинициализированы при начале сессии, либо обнулены при
    // завершении сессии. Иначе будут проблемы, если сессии вложены, например, 
    // выгружается основной файл, до выгрузке которого вызывается 
    // выгрузка подфайла, и до выгрузки оного - вычисляется формула, которая это
    // в том числе и проделывает.
    //

    internal IKprCellsStorage ReportData
    {
      // Cell storage of the running session; ExportMainFile and ExportSubTags both reset it to
      // null in their finally blocks, so it is only meaningful while a build is in progress.
      get { return fReportData; }
    }

    /// <summary>
    /// In a top-level export this is the parent of the ExportedDocument passed in and is reset to
    /// null at the end; in sub-file mode it is the ExportResult created by ExportSubFile and left
    /// in place, so Perform_FileCreate can read the nested files and errors afterwards.
    /// </summary>
    internal ExportResult ExportResult
    {
      get { return fExportResult; }
    }

    private IKprCellsStorage fReportData;
    /// <summary>
    /// Created per session with handlers attached; the finally blocks detach the handlers, call
    /// Cleanup and set it to null, so formula callbacks cannot reach this object after the session.
    /// </summary>
    private FormulaCalculator fCalculator;
    /// <summary>
    /// Non-null only while an XML document is being written; SetCurrentFileName and the writing
    /// methods depend on it being set by BuildExportingXml or ExportSubTags.
    /// </summary>
    private DrasaVex.CoreLib.Xml.XmlFormer fXml;
    /// <summary>
    /// Target folder for the XML file, attachments and copied external files; in Check mode it is
    /// the system temp path.
    /// </summary>
    private string fCurrentExportFolder;

    private XStack<int> fDynamicIndex; // получение значения функции Occurs, переданного через OnExternalValueNeed/
    private KprLeftJoinRows fLeftJoinRows; // временная коллекция, получается при разборе конструкции Dynamic=5, интерпретируется при выводе данных "широкого профиля" 
    private XStack<NeaState> fNeaCheck; // проверка на выгрузку только пустых тэгов; если было установлено Checking, а значение непустое - должен выгрузиться последний элемент из оставшихся, чтобы тэги не были вложенными; если NoChecking, выгрузка всех тэгов должна продолжаться
    private bool fStrictFractionLength; // параметр актуален только для fIsSubFileProcessing = false; параметр шаблона выгрузки, включающий принудительную нормализацию длины дробной части
    private bool fCheckSchema; // параметр актуален только для fIsSubFileProcessing = false; внутренний параметр для использования в Exporter, передает назначение пользователя на выгрузку
    private SenderProperties fSender; // параметр актуален только для fIsSubFileProcessing = false; параметры отправителя аа выгрузку. Для проверки и как есть, для выгрузки можно детализировать
    /// <summary>
    /// Copied from ExportingParams and handed on to nested exporters in Perform_FileCreate; the
    /// imitation flag goes into ExchangeSubjects.CreateFromDocSlot.
    /// </summary>
    private bool fImitateSignaturesIfAbsent;
    /// <summary>
    /// When true, attachments requested by formulas are not written in BuildAndCheckExportingXml.
    /// </summary>
    private bool fDontExportAttachedFiles;

    /// <summary>
    /// Set by BreakIfStopPressed or by a nested exporter that was stopped; checked after each build
    /// to skip attachments, schema work and further multi-file outputs.
    /// </summary>
    private bool fAbortedByUser;
    private ExportResult fExportResult;
    private ExportedDocument fCurrentExportingDocument;
    /// <summary>
    /// The ExportedFile that receives errors, the file name, the schema name and the position map;
    /// AddError, the area ranges and the checkpoints all write into it, so it must be set while a
    /// file is being built.
    /// </summary>
    private ExportedFile fCurrentExportingFile;
    private IProgressBlock fProgressBlock;
    /// <summary>
    /// True only between the start of ExportSubFile and its finally block.
    /// </summary>
    private bool fIsSubFileProcessing;
    /// <summary>
    /// True while building inside a tag named "empty": values, formulas and empty checks still run,
    /// but no XML nodes, attributes or text are written.
    /// </summary>
    private bool fIsSkippingXml;
    /// <summary>
    /// Big-data exporter created on the first InlineBigData special tag; nested sub-file exporters
    /// receive and return it by ref, and PerformExportAction closes it once at the end of the
    /// top-level export.
    /// </summary>
    private IB2ExportBigData fBDExporter;
    private EnActionMode fActionMode;
    /// <summary>
    /// Attachment list of the current document, loaded on the first OnAttachedFileAdd call and
    /// reset to null for each output file so it is reloaded for the next one.
    /// </summary>
    private List<AttachedFileItem> fAttachedFiles;
    /// <summary>
    /// Sheet or row instance currently written as its own file in multi-file mode, 0 otherwise;
    /// BuildTag_RowDynamics uses it to unmask the sheet index and passes it to
    /// KprLeftJoinRows.Create.
    /// </summary>
    private int fMultiFilesIndex;
    private EnMultiFilesMode fMultiFilesMode;


    //

    private static readonly DateTime cZeroDate = new DateTime(1900, 1, 1);
    /// <summary>
    /// Zero value formatted in place of an empty numeric field that still has to be exported.
    /// </summary>
    private static readonly FormulaValue cZeroNumberFormulaValue = new FormulaValue(0.0m);
    /// <summary>
    /// Dates outside this range only produce a warning; the value is still exported.
    /// </summary>
    private static readonly DateTime cMinAllowedDate = new DateTime(1900, 1, 1);
    private static readonly DateTime cMaxAllowedDate = new DateTime(2100, 1, 1);

    /// <summary>
    /// Repetition mode chosen by BuildTag; the enum numbers are not the template's dynamic
    /// attribute values, since BuildTag maps dynamic 4 and 5 to Dyn4 and Dyn5 explicitly.
    /// </summary>
    private enum DynamicsType
    {
      None = 0,
      Tables = 1,
      Rows = 2,
      TablesAndRows = 3,
      Pseudo = 4,
      Dyn4 = 6, // специальный случай; формируется в файле шаблона атрибутом dynamic="4", обрабатывается в функции BuildTag_Dynamics4.
      Dyn5 = 7, // формируется в файле шаблона атрибутом dynamic5, обрабатывается в функции BuildTag_Dynamics5. Плохо защищено от неправилного использования: должно задаваться не на отчетном уровне, а на уровне детали. Минимальная информация проверяется - заполнение ключа тэга.
    }

    /// <summary>
    /// Export writes files into the target folder; Check builds into the temp folder, validates,
    /// deletes the file and keeps only its bare name in the result.
    /// </summary>
    internal enum EnActionMode
    {
      Export = 0,
      Check = 1,
    }

    /// <summary>
    /// One entry per tag with an active empty flag: BuildTagValues pushes NoChecking and switches
    /// it to Checking, NonEmptyDataOccured turns Checking into Closed and commits the XML
    /// transaction, and the base NoChecking entry pushed at session start keeps Top valid at the
    /// root.
    /// </summary>
    private enum NeaState
    {
      NoChecking = 0,
      Checking = 1,
      Closed = 2,
    }

    /// <summary>
    /// Set by ExportInMultiFilesMode from which index of the MultiFiles key is masked.
    /// </summary>
    private enum EnMultiFilesMode
    {
      None = 0,
      Sheets = 1,
      Rows = 2,
    }

    /// <summary>
    /// The stacks start empty; ExportMainFile and ExportSubTags clear them and push their base
    /// entries before each build.
    /// </summary>
    public KprExporter()
    {
      fCalculator = null;
      fDynamicIndex = new XStack<int>();
      fLeftJoinRows = null;
      fNeaCheck = new XStack<NeaState>();
      fXml = null;
      fAbortedByUser = false;
      fActionMode = EnActionMode.Export;
      fExportResult = null;
      fAttachedFiles = null;
    }

    /// <summary>
    /// Returns a new object because all session state lives in fields, so each caller gets its own
    /// set.
    /// </summary>
    IExportImplementer IExportImplementer.CreateInstance()
    {
      return new KprExporter();
    }

    /// <summary>
    /// True only when the form's export format is Xml and its export template exists.
    /// </summary>
    bool IExportImplementer.CanExport(int aTemplateNum)
    {
      DocExportFormatType type = TemplateProvider.GetExportFormatOfDocForm(aTemplateNum);
      if (type == DocExportFormatType.Xml)
      {
        if (TemplateProvider.IsExportTemplateExists(aTemplateNum))
        {
          return true;
        }
        else
          return false;
      }
      else
        return false;
    }

    /// <summary>
    /// Export mode writes into aFolder; all work is done in PerformExportAction.
    /// </summary>
    void IExportImplementer.ExportDocument(DrasaVex.Client.Main.Common.Records.DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult)
    {
      this.PerformExportAction(EnActionMode.Export, aDoc, aFolder, aParams, aResult);
    }

    /// <summary>
    /// Reports Custom checking for Xml forms, handled by CheckDocument, and CannotCheck for others;
    /// template existence is not tested here.
    /// </summary>
    ExporterCheckMethod IExportImplementer.GetCheckingMethod(int aTemplateNum)
    {
      DocExportFormatType type = TemplateProvider.GetExportFormatOfDocForm(aTemplateNum);
      if (type == DocExportFormatType.Xml)
      {
        return ExporterCheckMethod.Custom;
      }
      else
        return ExporterCheckMethod.CannotCheck;
    }

    /// <summary>
    /// aFolder is not used; Check mode takes the temp path as its folder in PerformExportAction.
    /// </summary>
    void IExportImplementer.CheckDocument(DrasaVex.Client.Main.Common.Records.DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult)
    {
      this.PerformExportAction(EnActionMode.Check, aDoc, "", aParams, aResult);
    }

    /// <summary>
    /// Sets up the session from aParams, loads the document's cells, runs IntExportDocument and
    /// always releases the report and the big-data exporter. A null aParams is replaced with
    /// defaults, and a stop request before the load returns at once with AbortedByUser set and
    /// aResult untouched. Critical errors become common errors of aResult; other exceptions leave
    /// through the finally block.
    /// </summary>
    private void PerformExportAction(EnActionMode aAction, DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult)
    {
      if (aParams == null)
      {
        aParams = new ExportingParams();
      }
      // A stub progress block is used when none is given, so later code such as
      // BuildSpecialTag_InlineBigData can call fProgressBlock without a null check.
      fProgressBlock = (aParams.ProgressBlock != null) ? aParams.ProgressBlock : ProgressManager.CreateStubProgressBlock(null);
      fProgressBlock.StopEnabled = true;

      if (fProgressBlock.IsStopPressed(true)) // перед первой тяжелой операцией, но полюбому в первых мегабайтах памяти
      {
        aParams.AbortedByUser = true;
        return;
      }

      fActionMode = aAction;
      switch (fActionMode)
      {
        case EnActionMode.Export:
          fCurrentExportFolder = aFolder;
          break;
        case EnActionMode.Check:
          // Check mode never writes into the user's folder; the generated file is deleted again in
          // BuildAndCheckExportingXml.
          fCurrentExportFolder = System.IO.Path.GetTempPath();
          break;
      }
      fCurrentExportingDocument = aResult;
      // aResult must belong to an ExportResult, since its Parent becomes the session result.
      fExportResult = aResult.Parent;
      fAbortedByUser = false;
      fCheckSchema = aParams.CheckSchema;

      fSender = aParams.Sender;
      if (fSender == null)
      {
        // A default sender is used when none is passed, so subjects and nested exporters always
        // receive one.
        fSender = SenderProperties.GetDefaultObject();
      }
      fImitateSignaturesIfAbsent = aParams.ImitateSignaturesIfAbsent;
      fDontExportAttachedFiles = aParams.DontExportAttachedFiles;

      Guid? bigRepID = null;
      IB2ReportLoader reportLoader = ExternalRefs.GetReportLoader();
      StdReportStorage stdStorage = null;
      IKprCellsStorage storage = null;

      // When the form template cannot contain empty rows on import, the report is loaded through
      // the report loader into a StdReportStorage and must be unloaded in the finally block;
      // otherwise a RoCellsStorage is built straight from the document.
      bool testForNestedSimpleCompositeRecords = !TemplateProvider.CanTemplateContainEmptyRowsOnImport(aDoc.DocForm.FormNum);
      try
      {
        if (testForNestedSimpleCompositeRecords)
        {
          bigRepID = new System.Guid(reportLoader.LoadReport(aDoc.ID.ToString()));
          stdStorage = StdReportStorage.CreateFromReportID(bigRepID.Value, aDoc.DocForm.FormNum, true);
          storage = stdStorage;
        }
        else
        {
          storage = RoCellsStorage.LoadFromDoc(aDoc);
        }

        // Only ExchangeCriticalErrorException is caught here; it is recorded at Critical level on
        // the document, and the steps after the try block still run.
        try
        {
          IntExportDocument(aDoc, storage, fCurrentExportFolder);
        }
        catch (ExchangeCriticalErrorException e)
        {
          aResult.CommonErrors.Add(
              ErrorLevel.Critical,
              e.Message,
              "",
              ErrorFlags.None,
              null);
        }
      }
      finally
      {
        // The big-data exporter may have been created by this session or handed back by a nested
        // sub-file; it is closed once here, close failures are ignored, and the field is cleared
        // for the next session.
        if (fBDExporter != null)
        {
          try
          {
            fBDExporter.CloseExport();
          }
          catch { }; // не получилось, так не получилось
          fBDExporter = null;
        }
        if (testForNestedSimpleCompositeRecords)
        {
          reportLoader.UnloadReport(bigRepID.Value.ToString());
        }
      }

      // The abort flag is passed back through aParams; the document and result fields are cleared
      // so the public properties no longer point at the finished export.
      if (fAbortedByUser)
      {
        aParams.AbortedByUser = true;
      }
      fCurrentExportingDocument = null;
      fExportResult = null;
    }

    /// <summary>
    /// Builds one sub-file requested by a formula of an outer export, running on a fresh instance.
    /// It creates its own ExportResult with one document and a SubFile entry, uses the given
    /// template number and shares the outer cell storage, sender, progress block, action mode and
    /// big-data exporter. Perform_FileCreate copies the resulting files into the outer document
    /// afterwards.
    /// </summary>
    internal bool ExportSubFile(EnActionMode aActionMode, DocSlot aDoc, IKprCellsStorage aReportData, SenderProperties aSender, string aExportFolder,
        int aTemplateNum, IProgressBlock aProgressBlock, ref IB2ExportBigData rBDExporter)
    {
      bool result = false;

      // эти параметры совпадают с параметрами, установленными методом ExportDocument
      fProgressBlock = aProgressBlock;
      fAbortedByUser = false;
      fActionMode = aActionMode;

      // в режиме подфайла management полностью разруливается при первом проходе
      fExportResult = new ExportResult();
      fSender = aSender;
      fExportResult.ExportFolder = aExportFolder;
      // Shared by reference so a big-data exporter created here is reused by the outer export
      // instead of being opened a second time.
      fBDExporter = rBDExporter; // BD == "больших данных"
      fIsSubFileProcessing = true;
      {
        try
        {
          fCurrentExportingDocument = fExportResult.AddDocument(aDoc);
          fCurrentExportingFile = fCurrentExportingDocument.AddFile(FileType.SubFile);
          // aTemplateNum is above zero here, so ExportMainFile loads the template by number rather
          // than the document's own one.
          ExportMainFile(aDoc, aReportData, aExportFolder, aTemplateNum);
          fCurrentExportingFile = null;
          if (fAbortedByUser)
          {
            return false;
          }
        }
        finally
        {
          fCurrentExportingFile = null;
          fCurrentExportingDocument = null;
          // If this run created or replaced the big-data exporter, it is handed back to the
          // caller, and the local field is cleared so this instance never closes it.
          if (!object.ReferenceEquals(fBDExporter, rBDExporter))
          {
            rBDExporter = fBDExporter;
          }
          fBDExporter = null;
          fIsSubFileProcessing = false;
        }
      }
      fCurrentExportingDocument = null;
      if (result)
      {
        result = !fExportResult.HasCriticalErrors();
      }

      return result;
    }

    /// <summary>
    /// Writes selected template tags into an XmlFormer and ExportedFile supplied by the caller,
    /// without creating a file entry, starting the document or naming a file. Stacks and session
    /// fields are reset as in ExportMainFile, and the calculator is built from the given storage
    /// and subjects. A missing main template is loaded and stored back into aParams, so later calls
    /// with the same parameters reuse it.
    /// </summary>
    public void ExportSubTags(Exporter.ExportSubTagParams aParams)
    {
      // fReportData должно быть установлено до вызова данного метода; копируем оставшиеся данные из параметров
      fCurrentExportFolder = aParams.Folder;
      fSender = aParams.Sender ?? new SenderProperties();
      fCurrentExportingFile = aParams.ResFile;
      fCurrentExportingDocument = aParams.ResFile.Parent;
      fExportResult = aParams.ResFile.Parent.Parent;

      fActionMode = EnActionMode.Export;

      fDynamicIndex.Clear();
      fDynamicIndex.Push(0);
      fLeftJoinRows = null;
      // A fresh check stack with the base NoChecking entry, so NonEmptyDataOccured at the top
      // level has nothing to commit.
      fNeaCheck = new XStack<NeaState>();
      fNeaCheck.Push(NeaState.NoChecking);
      fAttachedFiles = null;

      try
      {
        fProgressBlock = aParams.ProgressBlock;
        fReportData = aParams.CellsStorage;

        ExchangeTemplate exportTemplate = LoadExportTemplate(aParams.ExportTemplateNum);
        if (aParams.MainTemplate == null)
        {
          aParams.MainTemplate = GetMainTemplate(aParams.Doc.DocForm.FormNum, true);
        }

        fCalculator = FormulaCalculator.CreateForKprExport(fReportData, aParams.Subjects);
        AttachHandlers(fCalculator);

        fCalculator.MainTemplate = aParams.MainTemplate;

        fXml = aParams.Xml;

        // Tags are written in the order of TagsToExport; a name missing from the template throws a
        // critical error, leaving earlier tags already written into the caller's XmlFormer.
        foreach (string tagName in aParams.TagsToExport)
        {
          ExchangeTemplate.Tag etag = exportTemplate.FindSubTag(tagName);
          if (etag == null)
          {
            throw this.CriticalError("В шаблоне выгрузки " + aParams.ExportTemplateNum.ToString()
              + " не найден тэг " + tagName + ". Выгрузка прервана.");
          }

          ExportSubTag(etag);
        }
      }
      finally
      {
        // The caller owns the XmlFormer, so only the reference is dropped; the calculator is
        // detached and cleaned so it cannot call back later.
        fXml = null;
        if (fCalculator != null)
        {
          DetachHandlers(fCalculator);
          fCalculator.Cleanup();
          fCalculator = null;
        }
        fLeftJoinRows = null;
        fReportData = null;
        fProgressBlock = null;
      }

      fCurrentExportFolder = null;
    }

    /// <summary>
    /// Sheet and row indexes of -1 give the tag no sheet or row context, as at the document root.
    /// </summary>
    private void ExportSubTag(ExchangeTemplate.Tag aET)
    {
      BuildTag(aET, -1, -1);
    }

    /// <summary>
    /// A new MainFile entry receives the output; the document is marked completed only when no
    /// critical error was recorded on it.
    /// </summary>
    private void IntExportDocument(DocSlot aDoc, IKprCellsStorage aReportData, string aExportFolder)
    {
      BreakIfStopPressed();

      fCurrentExportingFile = fCurrentExportingDocument.AddFile(FileType.MainFile);
      ExportMainFile(aDoc, aReportData, aExportFolder);
      fCurrentExportingFile = null;

      fCurrentExportingDocument.IsCompleted = !fCurrentExportingDocument.HasCriticalError();
    }

    /// <summary>
    /// Prepares one session around a loaded storage and template and writes either one file or one
    /// file per sheet or row. aTemplateNum above zero comes from a sub-file request and selects the
    /// template by number; 0 uses the document's own template. The finally block clears the map
    /// position provider, XmlFormer, calculator, join list and storage even when the build throws.
    /// </summary>
    private void ExportMainFile(DocSlot aDoc, IKprCellsStorage aReportData, string aExportFolder, int aTemplateNum = 0)
    {
      BreakIfStopPressed();

      if (fSender == null)
      {
        fSender = new SenderProperties();
      }

      fCurrentExportFolder = aExportFolder;
      // Occurs starts at base value 0 so formulas outside pseudo loops get 0, and the check stack
      // gets its base entry.
      fDynamicIndex.Clear();
      fDynamicIndex.Push(0);
      fLeftJoinRows = null;
      fNeaCheck = new XStack<NeaState>();
      fNeaCheck.Push(NeaState.NoChecking);
      fAttachedFiles = null;

      try
      {
        fReportData = aReportData;

        MainTemplate mainTemplate;

        // Subjects come from the document and the sender, with the signature imitation flag copied
        // from the session parameters.
        ExchangeSubjects subjs = ExchangeSubjects.CreateFromDocSlot(aDoc, fSender, fImitateSignaturesIfAbsent);
        fCalculator = FormulaCalculator.CreateForKprExport(fReportData, subjs);
        AttachHandlers(fCalculator);

        fXml = null;

        ExchangeTemplate exportTemplate;
        if (aTemplateNum > 0)
        {
          exportTemplate = LoadExportTemplate(aTemplateNum);
        }
        else
        {
          exportTemplate = LoadExportTemplate(aDoc);
        }

        // The template-wide strict fraction flag; ConvertNumbericValueByFormat also honours the
        // per-node flag.
        this.fStrictFractionLength = exportTemplate.StrictFractionLength;

        mainTemplate = GetMainTemplate(aDoc.DocForm.FormNum, true);
        fCalculator.MainTemplate = mainTemplate;

        // Without a MultiFiles key one file is built; with it, ExportInMultiFilesMode builds a
        // file per non-empty sheet or row instance.
        if (exportTemplate.MultiFiles == null)
        {
          BuildAndCheckExportingXml(aDoc, exportTemplate);
        }
        else
        {
          ExportInMultiFilesMode(aDoc, exportTemplate);
        }
      }
      finally
      {
        fCurrentExportingFile.Map.PosProvider = null;
        fXml = null;
        if (fCalculator != null)
        {
          DetachHandlers(fCalculator);
          fCalculator.Cleanup();
          fCalculator = null;
        }
        fLeftJoinRows = null;
        fReportData = null;
      }

      fCurrentExportFolder = "";
    }

    /// <summary>
    /// Binds the formula callbacks for file naming, the Occurs value, sub-file creation,
    /// attachments and external files; DetachHandlers must clear the same five.
    /// </summary>
    private void AttachHandlers(FormulaCalculator aCalculator)
    {
      aCalculator.OnFileIDOccured = OnFileIDOccured;
      aCalculator.OnExternalValueNeed = OnExternalValueNeed;
      aCalculator.OnFileCreateOccured = OnFileCreate;
      aCalculator.OnAttachedFileAdd = OnAttachedFileAdd;
      aCalculator.OnAddExternalFile = OnAddExternalFile;
    }

    /// <summary>
    /// Cleared before Cleanup so the calculator keeps no delegates pointing back into this exporter
    /// once the session ends.
    /// </summary>
    private void DetachHandlers(FormulaCalculator aCalculator)
    {
      aCalculator.OnFileIDOccured = null;
      aCalculator.OnExternalValueNeed = null;
      aCalculator.OnFileCreateOccured = null;
      aCalculator.OnAttachedFileAdd = null;
      aCalculator.OnAddExternalFile = null;
    }

    /// <summary>
    /// The template file name comes from the document; an empty name throws a critical error, which
    /// PerformExportAction records as a common error.
    /// </summary>
    private ExchangeTemplate LoadExportTemplate(DocSlot aDoc)
    {
      string fileName = TemplateProvider.GetExportTemplateFileName(aDoc);
      if (Stuff.IsNullOrEmpty(fileName))
      {
        throw this.CriticalError("Ошибка получения шаблона выгрузки для данного документа.");
      }

      return LoadExportTemplateFile(fileName);
    }

    /// <summary>
    /// Same as the document overload, but the template is chosen by number for sub-files and
    /// sub-tag exports.
    /// </summary>
    private ExchangeTemplate LoadExportTemplate(int aTemplateNum)
    {
      string fileName = TemplateProvider.GetExportTemplateFileName(aTemplateNum);
      if (Stuff.IsNullOrEmpty(fileName))
      {
        throw this.CriticalError("Ошибка получения шаблона выгрузки номер " + aTemplateNum.ToString() + ".");
      }

      return LoadExportTemplateFile(fileName);
    }

    /// <summary>
    /// Template parse errors are turned into critical errors carrying the full message, so one bad
    /// template stops this file only.
    /// </summary>
    private ExchangeTemplate LoadExportTemplateFile(string aFileName)
    {
      ExchangeTemplate et = new ExchangeTemplate();
      try
      {
        et.LoadFromFile(aFileName);
      }
      catch (ExportTempateErrorException e)
      {
        throw CriticalError(e.FullErrorMessage());
      }

      return et;
    }

    /// <summary>
    /// Returns null when the form template cannot be obtained; the error is logged DebugOnly to the
    /// current file only when asked, and callers still assign the result to the calculator.
    /// </summary>
    private MainTemplate GetMainTemplate(int aTemplateNum, bool aLogErrorIfFailed)
    {
      string error;
      MainTemplate mt = TemplateProvider.GetMainTemplate(aTemplateNum, out error, true);
      if (mt == null)
      {
        if (aLogErrorIfFailed)
        {
          this.AddError(ErrorLevel.Error,
              "Ошибка описания отчетной формы (" + aTemplateNum.ToString() + "): " + error,
              ErrorFlags.DebugOnly);
        }
      }
      return mt;
    }

    /// <summary>
    /// Writes one XML file per non-empty sheet instance or per non-empty row instance of the
    /// MultiFiles key, whichever index the key masks. The first file reuses the ExportedFile
    /// created by the caller and every later one gets a new MainFile entry. A stop request ends the
    /// loop after the current file.
    /// </summary>
    private void ExportInMultiFilesMode(DocSlot aDoc, ExchangeTemplate aExportTemplate)
    {
      CellKey multiKey = aExportTemplate.MultiFiles;
      // Exactly one of the two masks must be set; both or neither throw a critical error.
      if (multiKey.IsSheetIndexVvMasked() && multiKey.IsRowIndexVvvMasked())
      {
        throw this.CriticalError("Ошибка шаблона выгрузки: неоднозначность задания маски ключа многофайлового экспорта.");
      }
      if (multiKey.IsSheetIndexVvMasked())
      {
        fMultiFilesMode = EnMultiFilesMode.Sheets;
      }
      else if (multiKey.IsRowIndexVvvMasked())
      {
        fMultiFilesMode = EnMultiFilesMode.Rows;
      }
      else
      {
        throw this.CriticalError("Ошибка шаблона выгрузки: не найдена маска ключа многофайлового экспорта.");
      }


      bool isFirstFile = true;
      bool atLeastOneFileExported = false;
      fMultiFilesIndex = 0;
      if (fMultiFilesMode == EnMultiFilesMode.Sheets)
      {
        // Example: three sheet instances with instance 1 empty give two files, for instances 0 and
        // 2; fMultiFilesIndex holds the instance so nested key lookups can unmask it.
        int sheetCount = fReportData.GetSheetsCount(multiKey.Sheet);
        for (int sheetnum = 0; sheetnum < sheetCount; sheetnum++)
        {
          fMultiFilesIndex = sheetnum;
          bool exportThiSheet = !fReportData.IsSheetEmpty(multiKey.Sheet, sheetnum);
          if (exportThiSheet)
          {
            // The calculator's index is set before the filter runs, so the filter formula sees the
            // instance it is deciding about.
            fCalculator.MultiFilesIndex = sheetnum;
            exportThiSheet = CheckFilter(aExportTemplate.Filter);
          }
          if (exportThiSheet)
          {
            if (isFirstFile)
            {
              BuildAndCheckExportingXml(aDoc, aExportTemplate, sheetnum);
              isFirstFile = false;
            }
            else
            {
              fCurrentExportingFile = fCurrentExportingDocument.AddFile(FileType.MainFile);
              BuildAndCheckExportingXml(aDoc, aExportTemplate, sheetnum);
            }
            atLeastOneFileExported = true;
            if (fAbortedByUser)
            {
              break;
            }
          }
        }
      }
      else if (fMultiFilesMode == EnMultiFilesMode.Rows)
      {
        // Rows are counted only in sheet instance 0 of the key's sheet, so row mode splits files
        // by rows of that first instance.
        int rowCount = fReportData.GetRowsCount(multiKey.Sheet, 0, multiKey.Row);
        for (int rownum = 0; rownum < rowCount; rownum++)
        {
          fMultiFilesIndex = rownum;
          bool exportThisRow = !fReportData.IsRowEmpty(multiKey.Sheet, 0, multiKey.Row, rownum);
          if (exportThisRow)
          {
            fCalculator.MultiFilesIndex = rownum;
            exportThisRow = CheckFilter(aExportTemplate.Filter);
          }
          if (exportThisRow)
          {
            if (isFirstFile)
            {
              BuildAndCheckExportingXml(aDoc, aExportTemplate, rownum);
              isFirstFile = false;
            }
            else
            {
              fCurrentExportingFile = fCurrentExportingDocument.AddFile(FileType.MainFile);
              BuildAndCheckExportingXml(aDoc, aExportTemplate, rownum);
            }
            atLeastOneFileExported = true;
            if (fAbortedByUser)
            {
              break;
            }
          }
        }
      }
      // Reset so later code outside multi-file mode sees index 0.
      fMultiFilesIndex = 0;
      // When nothing passed the emptiness and filter tests, the document gets an error whose
      // wording depends on the mode; it is raised with ForceOverThreshold.
      if (!atLeastOneFileExported && !fAbortedByUser && fCurrentExportingDocument != null)
      {
        switch (this.fActionMode)
        {
          case EnActionMode.Export:
            fCurrentExportingDocument.CommonErrors.Add(
                ErrorLevel.Error,
                "В документе отсутствуют или не найдены данные, подходящие для выгрузки.",
                "",
                ErrorFlags.ForceOverThreshold,
                null);
            break;
          case EnActionMode.Check:
            fCurrentExportingDocument.CommonErrors.Add(
                ErrorLevel.Error,
                "В документе отсутствуют или не найдены данные, подходящие для форматно-логического контроля.",
                "",
                ErrorFlags.ForceOverThreshold,
                null);
            break;
        }
      }
    }

    /// <summary>
    /// Builds one XML file and runs everything that follows it, in order: file name check,
    /// attachments, schema name, schema validation and, in Check mode, removal of the file.
    /// Attachments are reset first so each file starts with a fresh list.
    /// </summary>
    private void BuildAndCheckExportingXml(DocSlot aDoc, ExchangeTemplate aExportTemplate, int aMultiFilesIndex = 0)
    {
      this.fAttachedFiles = null;
      this.fCalculator.MultiFilesIndex = aMultiFilesIndex;

      BuildExportingXml(aExportTemplate);
      // The name is set during the build by the OnFileIDOccured callback; if no formula supplied
      // it, the file cannot be written and a critical error stops the export.
      if (Stuff.IsNullOrWhiteSpace(GetCurrentFileName()))
      {
        throw this.CriticalError("Не удалось вычислить имя формируемого файла.");
      }

      // Attachments are written only in Export mode, when not stopped, not disabled by the
      // parameters, and only if a formula requested one.
      if (!fAbortedByUser)
      {
        if (this.fActionMode == EnActionMode.Export)
        {
          if (!this.fDontExportAttachedFiles)
          {
            if (fAttachedFiles != null)
            {
              ExportAttachedFiles(this.fCurrentExportFolder, this.fAttachedFiles);
            }
          }
        }
      }

      if (!fAbortedByUser)
      {
        // The schema name is stored on the file even when validation does not run.
        FillSchemaFileName(aExportTemplate);
        if (fCheckSchema || this.fActionMode == EnActionMode.Check)
        {
          CheckMainFileBySchema(aDoc, aExportTemplate, GetCurrentFileName());
        }
      }

      // In Check mode the file served only for validation, so it is deleted and the result keeps
      // just the bare file name.
      if (this.fActionMode == EnActionMode.Check)
      {
        if (System.IO.File.Exists(GetCurrentFileName()))
        {
          System.IO.File.Delete(GetCurrentFileName());
        }

        DeletePathFromCurrentFileName();
      }
    }

    /// <summary>
    /// Writes the whole document through an XmlFormer with deferred file writing, so the file name
    /// can still be set while tags are being built. The former becomes the map's position provider,
    /// letting ranges recorded during the build refer to positions in the output. Sheet, row and
    /// pseudo indexes start at -1 so root formulas have no row context.
    /// </summary>
    private void BuildExportingXml(ExchangeTemplate aTemplate)
    {
      fXml = null;

      fCalculator.SheetIndex = -1;
      fCalculator.RowIndex = -1;
      fCalculator.PseudoIndex = -1;

      using (XmlFormer xf = DrasaVex.CoreLib.Xml.XmlFormer.CreateForDeferredFileWriting(aTemplate.Encoding))
      {
        fXml = xf;
        fCurrentExportingFile.Map.PosProvider = xf;

        fXml.StartXml();
        BuildHeaderAndXml(aTemplate);
        fXml.EndXml();

        fCurrentExportingFile.Map.PosProvider = null;

        fXml = null;
      }
      // The file counts as completed only when a name was obtained and a file entry exists.
      if ((!Stuff.IsNullOrWhiteSpace(GetCurrentFileName())) && (fCurrentExportingFile != null))
      {
        fCurrentExportingFile.IsCompleted = true;
      }
    }

    /// <summary>
    /// Writes processing instructions, the root element with its raw and namespace attributes, and
    /// then all root attributes and child tags.
    /// </summary>
    private void BuildHeaderAndXml(ExchangeTemplate aTemplate)
    {
      BreakIfStopPressed();

      // Each processing instruction is trimmed and written before the root element.
      foreach (string s in aTemplate.ProcessingInstructions)
      {
        fXml.InsertProcessingInstruction(s.Trim());
      }

      // не используем CalculateString, потому что там теряем информацию о том, какой реквизит не может быть выгружен - формула еще не разбиралась и прций нет
      fXml.OpenNode(aTemplate.RootName.OriginalName);

      if (!Stuff.IsNullOrEmpty(aTemplate.RootRawAttributes1))
      {
        fXml.AddRawAttributesContent(aTemplate.RootRawAttributes1);
      }
      if (!Stuff.IsNullOrEmpty(aTemplate.RootRawAttributes2))
      {
        fXml.AddRawAttributesContent(aTemplate.RootRawAttributes2);
      }

      // Without an xsi URI in the template, the standard XML Schema instance namespace is used.
      string w3xsiUri = aTemplate.Xsi;
      if (Stuff.IsNullOrEmpty(w3xsiUri))
      {
        w3xsiUri = "http://www.w3.org/2001/XMLSchema-instance";
      }

      string specialNoNamespaceSchemaLocation = CalculateString(aTemplate.FileSchema);

      // 0 writes only the xsi namespace, 1 also adds noNamespaceSchemaLocation from the FileSchema
      // formula, and any other value writes neither.
      switch (aTemplate.IncludeSchema)
      {
        case 0: // не вставлять
          fXml.AddAttribute("xmlns:xsi", w3xsiUri);
          break;
        case 1: // внутренняя ссылка
          fXml.AddAttribute("xmlns:xsi", w3xsiUri);
          fXml.AddAttribute("xsi:noNamespaceSchemaLocation", specialNoNamespaceSchemaLocation);
          break;
      }

      // Root attributes are built before child tags because attributes belong to the still open
      // start tag.
      BuildAttributes(aTemplate.Childs, -1, -1, -1);
      BuildTags(aTemplate.Childs, -1, -1);

      fXml.CloseNode(aTemplate.RootName.OriginalName);
    }

    /// <summary>
    /// Builds each attribute of a node with the calculator's indexes set to the given sheet, row
    /// and pseudo index for the duration of the using block.
    /// </summary>
    private void BuildAttributes(ExchangeTemplate.NodeChilds aChilds, int aSheetIndex, int aRowIndex, int aPseudoIndex)
    {
      using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex, aPseudoIndex))
      {
        foreach (ExchangeTemplate.Attribute et in aChilds.Attributes)
        {
          BuildAtribute(et);
        }
      }
    }

    /// <summary>
    /// Evaluates the attribute value, stores it into a calculator variable when PropSet is given,
    /// applies the filter, converts and validates the value, then writes it. The variable is set
    /// before the filter, so later formulas see it even when this attribute is filtered out. An
    /// attribute without a name still runs conversion and validation but writes nothing.
    /// </summary>
    private void BuildAtribute(ExchangeTemplate.Attribute aET)
    {
      string value = null;

      FormulaValue fValue = CalculateValue(aET.Key.Expression);

      if (!Stuff.IsNullOrWhiteSpace(aET.PropSet))
      {
        fCalculator.PropSet(aET.PropSet.Trim(), fValue);
      }

      if (CheckFilter(aET.Filter))
      {
        if (CheckAndConvertValue(aET, fValue, out value, false, true))
        {
          if (!aET.Name.IsAbsent)
          {
            // The parent tag's index construct already wrote an attribute with this name, so
            // writing it again would duplicate it; the error is logged and nothing is written.
            if (aET.ParentTag != null && Stuff.NotNullOrEmpty(aET.ParentTag.IndexName) && aET.ParentTag.IndexName == aET.Name.OriginalName)
            {
              this.LogXError(ErrorLevel.Error,
                  "Ошибка шаблона выгрузки: атрибут " + aET.Name.OriginalName + " уже выгружен конструкцией index.",
                  aET,
                  ErrorFlags.DebugOnly);
              return;
            }

            AffectedArea area = CollectAffectedAreaFromAttribute(aET);
            // The balanced range ties the written span to the cells of the attribute's key in the
            // file's map.
            using (this.BalancedAreaRange(area, null))
            {
              fXml.AddAttribute(aET.Name.OriginalName, ShieldXmlBadChars(value));
            }

            // Under an active empty check, a non-empty attribute value keeps the enclosing tag.
            if (IsNeaChecking()) // 2012-08-08
            {
              if (!IsValueEmpty(aET, value, true))
              {
                NonEmptyDataOccured();
              }
            }
          }
        }
      }
    }

    private AffectedArea CollectAffectedAreaFromAttribute(ExchangeTemplate.Attribute aET)
    {
      return CollectAffectedArea(aET.Key);
    }

    /// <summary>
    /// Decides whether a converted value counts as empty for the empty-tag check: null or "" always
    /// does; numeric attributes count when B2Stuff.IsCellTrivial says so; and a format with a
    /// single enum value counts a value equal to that one value as empty. Example: a format whose
    /// only enum value is "1" makes "1" empty.
    /// </summary>
    private bool IsValueEmpty(ExchangeTemplate.NodeCore aET, string aValue, bool aIsAttribute)
    {
      if (Stuff.IsNullOrEmpty(aValue))
      {
        return true;
      }

      if (aET != null && aET.Format != null)
      {
        if (aIsAttribute)
        {
          switch (aET.Format.Type)
          {
            case ValueFormatType.IntegerNum:
              if (B2Stuff.IsCellTrivial(aValue))
              {
                return true;
              }
              break;
            case ValueFormatType.RealNum:
              if (B2Stuff.IsCellTrivial(aValue))
              {
                return true;
              }
              break;
          }
        }

        if (aET.Format.IsSingleEnum && aValue == aET.Format.Enum[0])
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// A missing or blank filter passes; if evaluating it throws a formula error, CalculateBool
    /// returns false, so the node is skipped.
    /// </summary>
    private bool CheckFilter(CompiledFormula aFilterExpression)
    {
      if (aFilterExpression == null)
      {
        return true;
      }
      if (Stuff.IsNullOrWhiteSpace(aFilterExpression.FormulaText))
      {
        return true;
      }

      return CalculateBool(aFilterExpression);
    }

    /// <summary>
    /// Converts a formula value to the string written for a node and decides whether the node is
    /// exported at all. Empty values follow the presence requirement; non-empty values are
    /// formatted by type, validated, and checked against the enum list. Validation problems are
    /// logged but do not stop export, so a value can be written and still carry an error. Both call
    /// sites pass true for aConditionalResult.
    /// </summary>
    private bool CheckAndConvertValue(ExchangeTemplate.NodeCore aET, FormulaValue aValue, out string rStrValue,
        bool aIsTag, bool aConditionalResult)
    {
      bool exportThisElement;
      string resText = null;
      ValueFormat vf;
      bool valueIsEmpty;
      bool emptyFlag;

      vf = aET.Format;

      // Recomputed here; with the empty flag set, empty numeric values are not replaced by a
      // formatted zero.
      emptyFlag = CalculateBool(aET.EmptyFlag);

      // A non-empty result of the test expression is itself the error message.
      if (!Stuff.IsNullOrEmpty(vf.TestExpression))
      {
        resText = CalculateString(vf.TestExpression);
        if (!Stuff.IsNullOrEmpty(resText))
        {
          this.LogFormatError(ErrorLevel.Error, resText, aET, aValue);
        }
      }

      // A value is empty when it has no value, or is a date at or before cZeroDate.
      valueIsEmpty = false;
      if (aValue.IsEmpty())
      {
        valueIsEmpty = true;
      }
      else if (aValue.Type == FormulaValueType.Date)
      {
        if (aValue.AsDate().Value <= cZeroDate)
        {
          valueIsEmpty = true;
        }
      }

      exportThisElement = true;
      // Example: an empty RealNum field marked required without the empty flag is written as zero;
      // NonRequired is not exported; ConditionallyRequired follows aConditionalResult;
      // RequiredOrEmpty is exported with an empty string.
      if (valueIsEmpty)
      {
        rStrValue = "";
        if (vf.Required == PresenceRequirement.NonRequired)
        {
          exportThisElement = false;
        }
        else if (vf.Required == PresenceRequirement.ConditionallyRequired)
        {
          exportThisElement = aConditionalResult;
        }
        if (!emptyFlag)
        {
          if (exportThisElement)
          {
            if (vf.IsTypeNumberic() && vf.Required != PresenceRequirement.RequiredOrEmpty)
            {
              rStrValue = ConvertNumbericValueByFormat(aET, cZeroNumberFormulaValue);
            }
          }
        }
      }
      else
      {
        switch (vf.Type)
        {
          case ValueFormatType.Char:
          case ValueFormatType.Text:
            rStrValue = aValue.AsString();
            if (vf.Length > 0)
            {
              // Text longer than a positive Length is cut with Stuff.Left; a Length of 0 leaves it
              // unchanged.
              rStrValue = Stuff.Left(rStrValue, vf.Length);
            }
            break;
          case ValueFormatType.IntegerNum:
          case ValueFormatType.RealNum:
            rStrValue = ConvertNumbericValueByFormat(aET, aValue);
            break;
          case ValueFormatType.Date:
            {
              DateTime? dtVal = aValue.AsDate();
              if (!dtVal.HasValue)
              {
                this.LogFormatError(ErrorLevel.Error,
                    "Значение реквизита должно быть датой.",
                    aET, aValue);
                rStrValue = aValue.AsString();
              }
              else
              {
                DateTime dtDate = dtVal.Value;
                // Date-typed values at or before cZeroDate were already treated as empty, so this
                // warning is reached only for values of another type that AsDate turns into such a
                // date.
                if (dtDate <= cMinAllowedDate)
                {
                  this.LogFormatError(ErrorLevel.Warning,
                      "Значение даты - менее " + Stable.DateToStr(cMinAllowedDate) + ".",
                      aET, aValue);
                }
                else if (dtDate >= cMaxAllowedDate)
                {
                  this.LogFormatError(ErrorLevel.Warning,
                      "Значение даты - более " + Stable.DateToStr(cMaxAllowedDate) + ".",
                      aET, aValue);
                }
                // Length 10 gives Stable.DateToStr, Length 8 gives two-digit day, month and year
                // separated by dots, otherwise DateFormat is used if set; a failing custom format
                // logs a warning and falls back to Stable.DateToStr.
                if (vf.Length == 10)
                {
                  rStrValue = Stable.DateToStr(dtDate);
                }
                else if (vf.Length == 8)
                {
                  rStrValue = dtDate.ToString("dd.MM.yy", Stable.Culture);
                }
                else if (!Stuff.IsNullOrEmpty(vf.DateFormat))
                {
                  try
                  {
                    rStrValue = dtDate.ToString(vf.DateFormat, Stable.Culture);
                  }
                  catch (Exception ex)
                  {
                    this.LogXError(ErrorLevel.Warning,
                        "Ошибка преобразования даты " + Stable.DateToStr(dtDate) + " по формату \"" + vf.DateFormat + "\": " + Stuff.EndWith(ex.Message, "."),
                        aET);
                    rStrValue = Stable.DateToStr(dtDate);
                  }
                }
                else
                {
                  rStrValue = Stable.DateToStr(dtDate);
                }
              }
              break;
            }
          // Код строки
          case ValueFormatType.Code:
            // Codes are padded or cut to Length by PadCode.
            rStrValue = PadCode(aValue.AsString(), vf.Length);
            break;
          // Инн плательщика 
          case ValueFormatType.Inn:
            // INN
            rStrValue = PadCode(aValue.AsString(), vf.Length);

            bool isInnCorrect;
            // Length 10 validates as a legal entity INN, 12 as an individual INN, and any other
            // length with the Empty type; a failure logs the validator's text.
            switch (vf.Length)
            {
              case 10:
                isInnCorrect = B2Validators.ValidateInn(rStrValue, out resText, B2Validators.InnType.Juridical, null, true, false, false);
                break;
              case 12:
                isInnCorrect = B2Validators.ValidateInn(rStrValue, out resText, B2Validators.InnType.Individual, null, true, false, false);
                break;
              default:
                isInnCorrect = B2Validators.ValidateInn(rStrValue, out resText, B2Validators.InnType.Empty, null, true, false, false);
                break;
            }

            if (!isInnCorrect)
            {
              LogFormatError(ErrorLevel.Error, resText, aET, aValue);
            }
            break;
          // КПП плательщика 
          case ValueFormatType.Kpp:
            // KPP
            rStrValue = PadCode(aValue.AsString(), vf.Length);

            if (!B2Validators.ValidateKpp(rStrValue, out resText))
            {
              LogFormatError(ErrorLevel.Error, resText, aET, aValue);
            }

            break;
          case ValueFormatType.Unp:
            rStrValue = PadCode(aValue.AsString(), vf.Length);
            break;
          default:
            rStrValue = aValue.AsString();
            break;
        }
        if (vf.Enum != null)
        {
          // The value is trimmed before the enum lookup; a value outside the list is logged but
          // still exported.
          if (Array.IndexOf(vf.Enum, rStrValue.Trim()) < 0)
          {
            this.LogFormatError(
                ErrorLevel.Error,
                "Значение реквизита (" + rStrValue + ") не входит в список допустимых значений " +
                    "(" + String.Join(", ", vf.Enum) + ").",
                aET);
          }
        }
      }

      return exportThisElement;
    }

    /// <summary>
    /// Fits a code to a required length: shorter values get leading zeros and longer ones keep
    /// their rightmost characters through Stuff.Right. Example: "123" with length 5 becomes
    /// "00123", "1234567" with length 5 becomes "34567". Empty input gives "", and a length of 0 or
    /// below leaves the value as it is.
    /// </summary>
    private static string PadCode(string aValue, int aRequiredLength)
    {
      if (Stuff.IsNullOrEmpty(aValue))
      {
        return "";
      }
      // else
      if (aRequiredLength <= 0)
      {
        return aValue;
      }

      // else
      if (aValue.Length < aRequiredLength)
      {
        return aValue.PadLeft(aRequiredLength, '0');
      }
      if (aValue.Length > aRequiredLength)
      {
        return Stuff.Right(aValue, aRequiredLength);
      }
      // else
      return aValue;
    }

    /// <summary>
    /// Formats a number for output and checks its digit count against the format. Empty values
    /// become 0; values that do not convert to decimal log an error and also become 0. The string
    /// is returned even when the digit check fails.
    /// </summary>
    private string ConvertNumbericValueByFormat(
          ExchangeTemplate.NodeCore aET,
          FormulaValue aValue)
    {
      decimal value;
      string resStr;
      ValueFormat vf;

      vf = aET.Format;
      if (aValue.IsEmpty())
      {
        value = 0;
      }
      else if (!aValue.TryDecimal(out value))
      {
        this.LogFormatError(ErrorLevel.Error,
            "Значение реквизита должно быть числом.",
            aET, aValue);
        value = 0;
      }

      // With fractional digits in the format and a strict flag on the template or node, the value
      // is formatted with exactly Frac digits; otherwise trailing zeros are dropped.
      if (vf.Frac > 0)
      {
        if (fStrictFractionLength || aET.StrictFractionLength)
        {
          resStr = Stable.FormatDecimal(value, vf.Frac, true);
        }
        else
        {
          resStr = Stable.StableToStringWithoutTrailingZeroes(value);
        }
      }
      else
      {
        resStr = Stable.StableToStringWithoutTrailingZeroes(value);
      }

      if (vf.Length > 0)
      {
        // Only digit characters are counted, so signs and separators do not count: "-123.45" has 5
        // digits, and with Length 4 an error is logged.
        int effectiveLength = 0;
        for (int zz = 0; zz < resStr.Length; zz++)
        {
          if (Stable.IsDigit(resStr[zz]))
          {
            effectiveLength++;
          }
        }
        if (effectiveLength > vf.Length)
        {
          this.LogFormatError(
              ErrorLevel.Error,
              "Количество знаков в числе (" + effectiveLength.ToString() + ") " +
                  "превышает допускаемое форматом (" + vf.Length.ToString() + ").",
              aET, aValue);
        }
      }

      return resStr;
    }

    /// <summary>
    /// Replaces every character below code 32 with '?', including tab, carriage return and line
    /// feed, so "a\tb" becomes "a?b". Null or empty gives "", and an unchanged string is returned
    /// as the same instance.
    /// </summary>
    private static string ShieldXmlBadChars(string aString)
    {
      if (Stuff.IsNullOrEmpty(aString))
      {
        return "";
      }

      bool changeMade = false;
      char[] zzz = aString.ToArray();
      for (int i = 0; i < aString.Length; i++)
      {
        if (zzz[i] < (char)32)
        {
          zzz[i] = '?';
          changeMade = true;
        }
      }
      if (changeMade)
      {
        return new string(zzz);
      }
      else
      {
        return aString;
      }
    }

    /// <summary>
    /// All ordinary tags are built before all special tags, so special tags come after the ordinary
    /// children in the output whatever their order in the template.
    /// </summary>
    private void BuildTags(ExchangeTemplate.NodeChilds aChilds, int aSheetIndex, int aRowIndex)
    {
      foreach (ExchangeTemplate.Tag et in aChilds.Tags)
      {
        BuildTag(et, aSheetIndex, aRowIndex);
      }

      foreach (ExchangeTemplate.SpecialTag specialTag in aChilds.SpecialTags) // 2012-12-08
      {
        BuildSpecialTag(specialTag, aSheetIndex, aRowIndex);
      }
    }

    /// <summary>
    /// Chooses how a template tag repeats and hands it to the matching BuildTag_* method. Dynamic 0
    /// repeats by pseudo-codes when MaxOccurs is set and otherwise builds once; other dynamic
    /// values build a key, fill its missing sheet and row indexes from the context and classify it
    /// by which indexes remain -1. Dynamic 4 and 5 always use their own methods. A tag named
    /// "empty" is processed with XML writing switched off.
    /// </summary>
    private void BuildTag(ExchangeTemplate.Tag aET, int aSheetIndex, int aRowIndex)
    {
      int maxOccurs = 0;
      DynamicsType actualDynType = DynamicsType.None;
      CellKey key = null;
      int nextVal = 0;

      BreakIfStopPressed();

      bool doInsertNameEmpty = false;
      bool save_fIsSkippingXml = false;
      // The name comparison ignores case, so "Empty" or "EMPTY" also suppresses writing for this
      // tag and everything beneath it.
      if ((!aET.Name.IsAbsent) && Stuff.NotNullOrEmpty(aET.Name.OriginalName) && (String.Compare(aET.Name.OriginalName, "empty", StringComparison.OrdinalIgnoreCase) == 0))
      {
        doInsertNameEmpty = true;
      }

      try
      {
        if (doInsertNameEmpty)
        {
          // The previous flag is saved and restored in the finally block, so nesting and
          // exceptions leave the outer setting intact.
          save_fIsSkippingXml = fIsSkippingXml;
          fIsSkippingXml = true;
        }

        using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex))
        {
          // определяем, мы - в стандартном режиме или в режиме dynamic, и какой из режимов действует
          //
          key = null;
          actualDynType = DynamicsType.None;
          if (aET.Dynamic == 0)
          {
            if (aET.MaxOccurs != null)
            {
              // MaxOccurs is a formula; its integer result sets how many pseudo occurrences are
              // built.
              maxOccurs = CalculateInt(aET.MaxOccurs);
              actualDynType = DynamicsType.Pseudo;
            }
          }
          else
          {
            // Only -2, -1, 1, 2, 4 and 5 are accepted; 3 and any other value throw a critical
            // error that stops the file.
            switch (aET.Dynamic)
            {
              case -2:
              case -1:
              case 1:
              case 2:
              case 4:
              case 5:
                break;
              case 3:
                throw CriticalError("Случай dynamic=\"3\" не реализован в данной программе. Обратитесь к разработчику.");
              default:
                throw CriticalError("Неизвестный алгоритм формирования динамических разделов: " + aET.Dynamic.ToString() + ". Обратитесь к разработчику.");
            }
            //
            // формируем ключ - как заданный вручную, так и заполненный полностью или частично из контекста (выражением)
            //
            key = null;
            if (aET.Key != null)
            {
              if (aET.Key.Key != null && !aET.Key.Key.IsEmpty())
              {
                // The key is duplicated because its indexes are filled in below, and changing the
                // template's own key would leak into later occurrences.
                key = aET.Key.Key.Duplicate();
              }
              else if (aET.Key.Expression != null)
              {
                key = CalculateCellKey(aET.Key.Expression, aET);
                // An expression that yields no key leaves the key null, which keeps the mode at
                // None for dynamic values other than 4 and 5.
                if (key.IsEmpty())
                {
                  key = null;
                }
              }
            }

            // в зависимости от типа dynamic, заполняем индексы ключа
            //
            if (key != null)
            {
              // Dynamic 1 and 4 take any missing sheet and row index from the current context.
              if (aET.Dynamic == 1)
              {
                if (aSheetIndex >= 0)
                {
                  if (key.SheetIndex == -1)
                  {
                    key.SheetIndex = aSheetIndex;
                  }
                }
                if (aRowIndex >= 0)
                {
                  if (key.RowIndex == -1)
                  {
                    key.RowIndex = aRowIndex;
                  }
                }
              }
              else if (aET.Dynamic == 4)
              {
                if (aSheetIndex >= 0)
                {
                  if (key.SheetIndex == -1)
                  {
                    key.SheetIndex = aSheetIndex;
                  }
                }
                if (aRowIndex >= 0)
                {
                  if (key.RowIndex == -1)
                  {
                    key.RowIndex = aRowIndex;
                  }
                }
              }
              else if (aET.Dynamic < 0)
              {
                // Negative dynamic values give the number of consecutive rows to take, such as 2
                // for -2; the sheet index is filled only when both context indexes are known.
                nextVal = -aET.Dynamic;
                if ((aSheetIndex >= 0) && (aRowIndex >= 0))
                {
                  if (key.SheetIndex == -1)
                  {
                    key.SheetIndex = aSheetIndex;
                  }
                }
              }
              // Example: sheet and row indexes both -1 loop over sheets and their rows; a missing
              // sheet index with a fixed row loops over sheets; a fixed sheet with a missing row
              // loops over rows; both fixed keep mode None.
              if (key.SheetIndex == -1)
              {
                if (key.RowIndex == -1)
                {
                  actualDynType = DynamicsType.TablesAndRows; // перебираем и листы, и строки в них
                }
                else
                {
                  actualDynType = DynamicsType.Tables; // перебираем листы, добавляем указанную строку в листе
                  aRowIndex = -1; // сбрасываем, так как строка нам задана ключом глобально для всех листов, и текущее значение обрабатываться не должно
                }
              }
              else if (key.RowIndex == -1)
              {
                actualDynType = DynamicsType.Rows; // для заданного листа сканируем строки, и для каждой заново обрабатываем тэг
              }
            } //if (key != null)
            // Dynamic 4 and 5 override the classification above, even when no key was formed.
            if (aET.Dynamic == 4)
            {
              actualDynType = DynamicsType.Dyn4;
            }
            else if (aET.Dynamic == 5)
            {
              actualDynType = DynamicsType.Dyn5;
            }
          } // aET.Dynamic != 0

          switch (actualDynType)
          {
            case DynamicsType.None:
              // не является динамичным
              BuildTag_NoDynamics(aET, key, maxOccurs, aSheetIndex, aRowIndex);
              break;
            case DynamicsType.Tables:
              BuildTag_TableDynamics(aET, key, aSheetIndex, aRowIndex);
              break;
            case DynamicsType.Rows:
              BuildTag_RowDynamics(aET, key, nextVal, aSheetIndex, aRowIndex, -1);
              break;
            case DynamicsType.TablesAndRows:
              BuildTag_TableAndRowDynamics(aET, key);
              break;
            case DynamicsType.Pseudo:
              BuildTag_PseudoDynamics(aET, maxOccurs, aSheetIndex, aRowIndex);
              break;
            case DynamicsType.Dyn4:
              BuildTag_Dynamics4(aET, key, aSheetIndex, aRowIndex);
              break;
            case DynamicsType.Dyn5:
              BuildTag_Dynamics5(aET, key, aSheetIndex, aRowIndex);
              break;
          }
        }
      }
      finally
      {
        if (doInsertNameEmpty)
        {
          fIsSkippingXml = save_fIsSkippingXml;
        }
      }
    }

    /// <summary>
    /// Builds a tag once. When pseudo-codes exist, the code for the current Occurs level becomes
    /// the pseudo index and also fills a key row of -1. The value comes from OutData, else the
    /// key's cell, else the key expression, else an empty value.
    /// </summary>
    private void BuildTag_NoDynamics(ExchangeTemplate.Tag aET, CellKey aKey, int aMaxOccurs, int aSheetIndex, int aRowIndex)
    {
      int pseudoCode = -1;
      FormulaValue fValue;

      int iOccursCounter = 0;

      if (aET.PseudoCodes != null)
      {
        pseudoCode = aET.GetPseudoCode(GetDynamicIndex(), 0); // за глубину отвечает номер внутри функции occurs, по которой обрабатывается данный тег

        // если задан псевдоиндекс, и есть ключ - подставляем как индекс строки
        // данный функционал выводит псевдоиндекс за пределы динамической конструкции, 
        // что нужно далеко не всегда
        if (aKey != null)
        {
          if (aKey.Row == -1)
          {
            aKey.Row = pseudoCode;
          }
        }
      }

      // применяем сещение по строкам, заданное через attrOffset (DownRow)
      aRowIndex += aET.DownRow;

      using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex))
      {
        // устанавливаем псевдоиндекс
        if (pseudoCode >= 0)
        {
          fCalculator.PseudoIndex = pseudoCode;
        }

        if (aET.OutData != null)
        {
          fValue = CalculateValue(aET.OutData);
        }
        else if (aKey != null)
        {
          // 2012-12-02    не IsEmptyCell, чтобы была только пустота
          fValue = new FormulaValue(fCalculator.GetCellValue(aKey));
        }
        else if (aET.Key != null)
        {
          fValue = CalculateValue(aET.Key.Expression);
        }
        else
        {
          fValue = new FormulaValue();
        }

        if (BuildTagValues(aET, fValue, aSheetIndex, aRowIndex, pseudoCode))
        {
          iOccursCounter++;
        }

        if (iOccursCounter == 0)
        {
          CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex, pseudoCode);
        }
      } // using fCalculator.KeepIndexes
    }

    /// <summary>
    /// Repeats the tag for every non-empty instance of the key's sheet, passing the instance number
    /// as the sheet index and keeping the context row. If no instance exists and the empty flag is
    /// exactly zero, one pass with instance 0 is made so the tag is still written; every sheet then
    /// counts as non-empty.
    /// </summary>
    private void BuildTag_TableDynamics(ExchangeTemplate.Tag aET, CellKey aKey, int aSheetIndex, int aRowIndex)
    {
      int zz, kol, iOccursCounter;
      FormulaValue fValue = new FormulaValue();
      FormulaValue fValueToUse = null;
      bool exportDataInSheet = false;

      iOccursCounter = 0;
      kol = fReportData.GetSheetsCount(aKey.Sheet);

      // иногда листы не выгружаются физически, и их число не равно максимальному, прописанному через shortOccurs:
      // так бывает при работе с PrintReportAdapter.
      // Надеялся с помощью sheetNum="Occurs()" выкрутиться - но не сработало, 
      // так как, похоже, нумерация листов идет по shortOccurs, 
      // так что пришлось лезть с нелогическими исправлениями
      if (kol == 0)
      {
        if (aET.EmptyFlagIsExactlyZero)
        {
          kol = 1; // даем поработать один цикл, в котором сработает выгрузка - только выгрузка, не эмуляция пустоты
        }
      }

      for (zz = 0; zz < kol; zz++)
      {
        if (aET.EmptyFlagIsExactlyZero)
        {
          exportDataInSheet = true;
        }
        else
        {
          exportDataInSheet = !fReportData.IsSheetEmpty(aKey.Sheet, zz);
        }
        if (exportDataInSheet)
        {
          if (aET.OutData != null)
          {
            fValueToUse = CalculateValue(aET.OutData);
          }
          else
          {
            // Without OutData the same empty value is passed for every sheet, so the tag's content
            // comes from its attributes and children.
            fValueToUse = fValue;
          }
          BuildTagValues(aET, fValueToUse, zz, aRowIndex, -1);
          iOccursCounter++;
        }
      }
      if (iOccursCounter == 0)
      {
        CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex);
      }
    }

    /// <summary>
    /// Repeats the tag for rows of the key's sheet instance, starting at upperBound and stepping by
    /// the tag's Step. A row is built when non-empty or when the empty flag is exactly zero. A
    /// Dynamic5 construct on the tag first builds the joined-row list that nested Dyn5 tags read.
    /// </summary>
    private void BuildTag_RowDynamics(ExchangeTemplate.Tag aET, CellKey aKey, int aNext, int aSheetIndex, int aRowIndex, int aPseudoIndex)
    {
      int rowcount;
      bool lastTagByWideJoin = false;
      int zz;
      CellKey kk;
      int iOccursCounter = 0;
      FormulaValue valOut = new FormulaValue();
      FormulaValue valOutToUse;
      FormulaValue valFilter = new FormulaValue();
      bool exportThisRow;
      int upperBound;
      bool exportDataInRow = false;

      try
      {
        // Обработка элемента с dynamic5 - "широкий профиль" - расчет и получение буфера, 
        // дополнительных буферов и значений по ним, 
        // которые потом используются в функции BuildTag_Dynamics5 и сопутствующих.
        if (aET.Dynamic5 != null)
        {
          // Only one joined-row list can be active; a nested construct logs a debug error and the
          // tag is not built.
          if (fLeftJoinRows != null)
          {
            this.LogXError(ErrorLevel.Error,
                "Вложенные тэги с dynamic5 не поддерживаются.", aET, ErrorFlags.DebugOnly);
            return;
          }
          fLeftJoinRows = new KprLeftJoinRows();
          // Marks this call as the owner of the list, so only it clears the list in the finally
          // block.
          lastTagByWideJoin = true;
          if (!fLeftJoinRows.Create(this, aET.Dynamic5, aSheetIndex, fMultiFilesIndex))
          {
            // не удалось разобрать конструкцию Dynamic5 - все, обрабатывать не можем
            return;
          }
        }

        upperBound = 0;
        // With a positive count, the loop starts at aRowIndex + aNext - 1: for dynamic -2 at row 3
        // it starts at row 4.
        if (aNext > 0)
        {
          upperBound = aRowIndex + aNext - 1;
        }
        // A copy, because RowIndex changes on each pass.
        kk = aKey.Duplicate();

        if (fMultiFilesMode == EnMultiFilesMode.Sheets)
        {
          // In sheet multi-file mode, the masked sheet index is resolved to the sheet instance
          // being written.
          kk.UnmaskSheetIndex(aSheetIndex, this.fMultiFilesIndex);
        }

        iOccursCounter = 0;

        rowcount = fReportData.GetRowsCount(kk.Sheet, kk.SheetIndex, kk.Row);
        // иногда на отчетных формах строки не выгружаются физически, и их число не равно максимальному, прописанному через longOccurs
        // так бывает при работе с PrintReportAdapter:
        // Надеялся с помощью shiftRow="Occurs()*2" выкрутиться - но не сработало, 
        // так как, похоже, нумерация листов в таких строках идет по longOccurs,
        // так что пришлось опять лезть с нелогическими исправлениями
        if (rowcount == 0)
        {
          if (aET.EmptyFlagIsExactlyZero)
          {
            rowcount = 1; // даем поработать один цикл, в котором сработает выгрузка - только выгрузка, не эмуляция пустоты - чтобы спасти ситуацию.
          }
        }

        using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex, aPseudoIndex))
        {
          // цикл по строкам
          for (zz = upperBound; zz < rowcount; zz += aET.Step)
          {
            // Исходно на заданном листе (или на текущем в случае tagProps.Sheet == '')
            // находим нужную строку как функцию от заданного для этого листа ключа и rowNum
            // rownum изменяяется в цикле
            kk.RowIndex = zz;
            // не устанавливаем Occurs на случай выражений
            // expr = "occurs"
            // - здесь уже неважно, что мы его не устанавливаем,
            // потому что для задания occurs можно использовать OnExternalValueNeed
            fCalculator.RowIndex = zz;
            if (aET.EmptyFlagIsExactlyZero)
            {
              exportDataInRow = true;
            }
            else
            {
              exportDataInRow = !fReportData.IsRowEmpty(kk.Sheet, kk.SheetIndex, kk.Row, zz);
            }
            if (exportDataInRow)
            {
              valOutToUse = valOut;
              if (aET.OutData != null)
              {
                valOutToUse = CalculateValue(aET.OutData);
              }
              else
              {
                // With a column in the key, the first cell is assigned into the shared valOut
                // object, which is reused for later rows without OutData.
                if (kk.Column > 0)
                {
                  // Вряд ли пустая строка может попасть на вывод после фильтрации,
                  // так что ставим на вывод первую ячейку строки как значение.
                  valOutToUse.AssignString(fCalculator.GetCellValue(kk));
                }
              }

              exportThisRow = BuildTagValues(aET, valOutToUse, aSheetIndex, zz, aPseudoIndex);

              iOccursCounter++;

              // With a positive count, the first row rejected by the filter ends the sequence.
              if (aNext > 0 && !exportThisRow)
              {
                break;
              }
              // Trace: after row 4 with Step 1, rows 5 and 6 satisfy the skip condition and row 7
              // does not; zz is stepped back to 6, and the loop step moves to row 7, so rows 5 and
              // 6 are not built.
              if (aET.SkipCondition != null)
              {
                // идем вперед, пока выполняется установленное в файле выгрузки выражение 
                while (zz + aET.Step < rowcount)
                {
                  zz += aET.Step;
                  fCalculator.RowIndex = zz;
                  valFilter = CalculateValue(aET.SkipCondition);
                  if (!valFilter.AsBool())
                  {
                    zz -= aET.Step; // переходим на найденную строку
                    // и обрываем - выполняется цикл по стандартным правилам
                    break;
                  }
                }
              }
            } // if (!fReportData.IsRowEmpty())
          } // for (zz = upperBound; zz < rowcount; zz += aET.Step)

          if (iOccursCounter == 0)
          {
            CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex, aPseudoIndex);
          }
        }
      }
      finally
      {
        if (lastTagByWideJoin)
        {
          fLeftJoinRows = null; // обнуляем переменную, указывающую на сформированный на предыдущем шаге список строк-кандидатов
        }
      }
    }

    /// <summary>
    /// Repeats the tag for every row of every sheet instance of the key's sheet, passing both loop
    /// indexes to BuildTagValues. Empty sheets and rows are skipped unless the empty flag is
    /// exactly zero, which also forces one pass when a count is zero.
    /// </summary>
    private void BuildTag_TableAndRowDynamics(ExchangeTemplate.Tag aET, CellKey aKey)
    {
      int kolsheet, kolrow, zz, yy;
      FormulaValue fValue = new FormulaValue();
      FormulaValue fValueToUse;
      CellKey kk = aKey.Duplicate();
      bool exportSheet = false;
      bool exportRow = false;
      int iOccursCounter;

      iOccursCounter = 0;
      kolsheet = fReportData.GetSheetsCount(aKey.Sheet);

      // иногда листы не выгружаются физически, и их число не равно максимальному, прописанному через shortOccurs
      // так бывает при работе с PrintReportAdapter:
      // Надеялся с помощью sheetNum="Occurs()" выкрутиться - но не сработало, 
      // так как, похоже, нумерация листов идет по shortOccurs, 
      // так что пришлось лезть с нелогическими исправлениями
      if (kolsheet == 0)
      {
        if (aET.EmptyFlagIsExactlyZero)
        {
          kolsheet = 1; // даем поработать один цикл, в котором сработает выгрузка - только выгрузка, не эмуляция пустоты
        }
      }

      for (zz = 0; zz < kolsheet; zz++)
      {
        if (aET.EmptyFlagIsExactlyZero)
        {
          exportSheet = true;
        }
        else
        {
          exportSheet = !fReportData.IsSheetEmpty(aKey.Sheet, zz);
        }
        if (exportSheet)
        {
          kk.SheetIndex = zz;
          kolrow = 1;
          if (aKey.RowIndex == -1)
          {
            kolrow = fReportData.GetRowsCount(aKey.Sheet, zz, aKey.Row);
          }
          // иногда на отчетных формах строки не выгружаются физически, и их число не равно максимальному, прописанному через longOccurs
          // так бывает при работе с PrintReportAdapter:
          // Надеялся с помощью shiftRow="Occurs()*2" выкрутиться - но не сработало, 
          // так как, похоже, нумерация листов в таких строках идет по longOccurs,
          // так что пришлось опять лезть с нелогическими исправлениями
          if (kolrow == 0)
          {
            if (aET.EmptyFlagIsExactlyZero)
            {
              kolrow = 1; // даем поработать один цикл, в котором сработает выгрузка - только выгрузка, не эмуляция пустоты - чтобы спасти ситуацию.
            }
          }

          for (yy = 0; yy < kolrow; yy++)
          {
            if (aET.EmptyFlagIsExactlyZero)
            {
              exportRow = true;
            }
            else
            {
              exportRow = !fReportData.IsRowEmpty(aKey.Sheet, zz, aKey.Row, yy);
            }
            if (exportRow)
            {
              if (aET.OutData != null)
              {
                fValueToUse = CalculateValue(aET.OutData);
              }
              else
              {
                fValueToUse = fValue;
              }
              kk.RowIndex = yy;
              BuildTagValues(aET, fValueToUse, zz, yy, -1);
              iOccursCounter++;
            }
          }
        }
      }
      if (iOccursCounter == 0)
      {
        CheckTagToBeNonEmpty(aET, -1, -1);
      }
    }

    /// <summary>
    /// Builds the tag once per pseudo occurrence, up to aMaxOccurs. Codes come from the template
    /// padded with 0, or are 1, 2, 3 and so on when none are given: maxOccurs 3 with codes 5 and 7
    /// gives 5, 7, 0. A new Occurs level is pushed so formulas see the 1-based occurrence number.
    /// </summary>
    private void BuildTag_PseudoDynamics(ExchangeTemplate.Tag aET, int aMaxOccurs, int aSheetIndex, int aRowIndex)
    {
      int[] pseudocodes = new int[aMaxOccurs];
      int pseudocode; // для замены пустых псевдокодов на последовательные порядковые числа
      FormulaValue fValue;
      int iOccursCounter;

      if (aET.PseudoCodes != null)
      {
        for (int zz = 0; zz < aMaxOccurs; zz++)
        {
          pseudocodes[zz] = (zz < aET.PseudoCodes.Length) ? aET.PseudoCodes[zz] : 0;
        }
      }
      else
      {
        for (int zz = 0; zz < aMaxOccurs; zz++)
        {
          pseudocodes[zz] = zz + 1;
        }
      }

      iOccursCounter = 0;

      // BalancedPush removes the level again when the block ends, including on exceptions.
      using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex))
      using (fDynamicIndex.BalancedPush(0))
      {
        // цикл работает в порядке pseudocodes[]
        for (int zz = 0; zz < aMaxOccurs; zz++)
        {
          fDynamicIndex.Top = zz + 1;
          pseudocode = pseudocodes[zz];

          // pseudocode задает номер в аттрибуте occurs.
          fCalculator.PseudoIndex = pseudocode;
          if (aET.OutData != null)
          {
            fValue = CalculateValue(aET.OutData);
          }
          else
          {
            // Without OutData the value comes from the key: the cell for a fixed key or the
            // expression result otherwise.
            fValue = CalculateValue(aET.Key);
          }

          if (BuildTagValues(aET, fValue, aSheetIndex, aRowIndex, pseudocode))
          {
            iOccursCounter++;
          }
        }
      }

      if (iOccursCounter == 0)
      {
        CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex);
      }
    }

    /// <summary>
    /// Builds the tag once per non-empty instance of the key's sheet, using the instance number as
    /// sheet index. When that finds no non-empty sheet, including when no key was formed, the
    /// sheets of the additional Key4 key are scanned the same way.
    /// </summary>
    private void BuildTag_Dynamics4(ExchangeTemplate.Tag aET, CellKey aKey, int aSheetIndex, int aRowIndex)
    {
      int sheetCount, ind, iOccursCounter;
      FormulaValue intValue = new FormulaValue();
      FormulaValue valOut;
      bool nonEmptySheetFound = false;

      // цикл по листам
      iOccursCounter = 0;
      sheetCount = (aKey != null) ? fReportData.GetSheetsCount(aKey.Sheet) : 0;
      for (ind = 0; ind < sheetCount; ind++)
      {
        if (!fReportData.IsSheetEmpty(aKey.Sheet, ind))
        {
          nonEmptySheetFound = true;
          valOut = intValue;
          if (aET.OutData != null)
          {
            valOut = CalculateValue(aET.OutData);
          }
          if (BuildTagValues(aET, valOut, ind, aRowIndex, -1))
          {
            iOccursCounter++;
          }
        }
      }

      if (!nonEmptySheetFound)
      {
        // сканируем листы по дополнительному ключу, если он задан.
        if ((aET.Key4 != null) && (aET.Key4.Key != null) && !aET.Key4.Key.IsEmpty())
        {
          sheetCount = fReportData.GetSheetsCount(aET.Key4.Key.Sheet);

          // цикл по листам
          for (ind = 0; ind < sheetCount; ind++)
          {
            if (!fReportData.IsSheetEmpty(aET.Key4.Key.Sheet, ind))
            {
              nonEmptySheetFound = true;
              valOut = intValue;
              if (aET.OutData != null)
              {
                valOut = CalculateValue(aET.OutData);
              }
              if (BuildTagValues(aET, valOut, ind, aRowIndex, -1))
              {
                iOccursCounter++;
              }
            }
          }
        }
      }

      if (iOccursCounter == 0)
      {
        CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex);
      }
    }

    /// <summary>
    /// Builds the tag once for each row of the joined-row list that matches the value of the
    /// join-data formula. It needs the list set up by an enclosing tag with Dynamic5 and a
    /// join-data expression; without either, nothing is written.
    /// </summary>
    private void BuildTag_Dynamics5(ExchangeTemplate.Tag aET, CellKey aKey, int aSheetIndex, int aRowIndex)
    {
      string joinData;
      List<int> rowList;
      int iOccursCounter;
      FormulaValue intValue = new FormulaValue();
      FormulaValue valOut;

      if (fLeftJoinRows == null)
      {
        // список строк-кандидатов не сформирован - выход
        return;
      }

      if (aET.JoinDataExpression == null)
      {
        // присоединенных данных нет - выход
        return;
      }

      using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex))
      {
        joinData = CalculateString(aET.JoinDataExpression);

        // Each returned row number becomes the row index, while the sheet index stays the one of
        // the context.
        rowList = fLeftJoinRows.GetRows(joinData);

        iOccursCounter = 0;
        foreach (int rowNum in rowList)
        {
          valOut = intValue;
          if (aET.OutData != null)
          {
            valOut = CalculateValue(aET.OutData);
          }
          BuildTagValues(aET, valOut, aSheetIndex, rowNum, -1);

          iOccursCounter++;
        }
      }

      if (iOccursCounter == 0)
      {
        CheckTagToBeNonEmpty(aET, aSheetIndex, aRowIndex);
      }
    }

    /// <summary>
    /// Writes one occurrence of a tag: the index attribute, the attributes, then either the
    /// converted text value or the child tags. With the empty flag set, output, ranges and errors
    /// are checkpointed and rolled back unless some non-empty value appeared inside. Returns false
    /// only when the filter rejects the occurrence; otherwise it returns true.
    /// </summary>
    private bool BuildTagValues(
        ExchangeTemplate.Tag aET,
        FormulaValue aValue,
        int aSheetIndex, int aRowIndex, int aPseudoIndex)
    {
      bool result;
      result = true;
      string valueToExport;
      bool allowRollback = false;
      ExportedFile.Checkpoint errorsCheckpoint = new ExportedFile.Checkpoint();
      FileRangesMap<AffectedArea>.Checkpoint fileCheckpoint = new FileRangesMap<AffectedArea>.Checkpoint();
      AffectedArea area = null;
      bool areaNeedsClosing = false;
      string propSet = null;

      // The tag value is stored into the calculator variable before the filter, so it is set even
      // for a rejected occurrence.
      if (!Stuff.IsNullOrWhiteSpace(aET.PropSet))
      {
        fCalculator.PropSet(aET.PropSet.Trim(), aValue);
      }

      using (fCalculator.KeepIndexes(aSheetIndex, aRowIndex, aPseudoIndex))
      {
        if (!CheckFilter(aET.Filter))
        {
          return false;
        }

        // Pushes a new check level and starts an XML transaction; NonEmptyDataOccured commits it,
        // and otherwise the code after the node rolls it back together with the map and error
        // checkpoints.
        if (CalculateBool(aET.EmptyFlag))
        {
          allowRollback = true;
          fNeaCheck.Push(NeaState.NoChecking);
          if (!fIsSkippingXml)
          {
            fXml.StartTransaction();
          }

          fNeaCheck.Top = NeaState.Checking;

          // Это установка точек роллбека ..........
          fCurrentExportingFile.MakeErrorsCheckpoint(ref errorsCheckpoint);
          fCurrentExportingFile.Map.MakeCheckpoint(ref fileCheckpoint);
        }

        // The area range is opened before the start tag and closed after the end tag, so the map
        // covers the whole node.
        if (!fIsSkippingXml)
        {
          area = new AffectedArea();
          this.OpenAreaRange(area, propSet);
          areaNeedsClosing = true;
          fXml.OpenNode(aET.Name.OriginalName);
        }

        if (!Stuff.IsNullOrEmpty(aET.IndexName))
        {
          if (!fIsSkippingXml)
          {
            fXml.AddAttribute(aET.IndexName, ShieldXmlBadChars(aET.IndexValue));
          }
        }

        // Attributes come before text and children because they belong to the start tag.
        BuildAttributes(aET.Childs, aSheetIndex, aRowIndex, aPseudoIndex);

        bool valueExported = false;

        if (CheckAndConvertValue(aET, aValue, out valueToExport, true, true))
        {
          if (!Stuff.IsNullOrEmpty(valueToExport))
          {
            // The coding name is compared case-insensitively; the text is encoded with code page
            // 1251 and then Base64, so "AB" becomes "QUI=".
            if (Stuff.XToLowerInvariant(Stuff.Denull(aET.Coding)) == "base64")
            {
              byte[] bytes = System.Text.Encoding.GetEncoding(1251).GetBytes(valueToExport);
              valueToExport = Convert.ToBase64String(bytes);
            }
            if (!fIsSkippingXml)
            {
              if (aET.CData)
              {
                fXml.SetCData(valueToExport);
              }
              else
              {
                fXml.SetText(valueToExport);
              }
            }
            valueExported = true;
            if (areaNeedsClosing)
            {
              CollectAffectedAreaFromTagTo(aET, area);
            }
            if (IsNeaChecking()) // 2012-08-08
            {
              if (!IsValueEmpty(aET, valueToExport, false))
              {
                NonEmptyDataOccured();
              }
            }
          }
        }
        // Child tags are built only when no text value was written, so a node never gets both.
        if (!valueExported)
        {
          BuildTags(aET.Childs, aSheetIndex, aRowIndex);
        }

        if (!fIsSkippingXml)
        {
          fXml.CloseNode(aET.Name.OriginalName);
          if (areaNeedsClosing)
          {
            this.CloseAreaRange();
          }
        }

        if (allowRollback)
        {
          bool rollback;
          rollback = false;
          // Still Checking means nothing non-empty was written, so the node, its map ranges and
          // its errors are rolled back.
          if (fNeaCheck.Top == NeaState.Checking)
          {
            fCurrentExportingFile.Map.RollbackToCheckpoint(ref fileCheckpoint);
            fCurrentExportingFile.RollbackErrorsToCheckpoint(ref errorsCheckpoint);
            if (!fIsSkippingXml)
            {
              fXml.RollbackTransaction();
            }
            rollback = false;
          }
          else
          {
            rollback = true;
          }
          fNeaCheck.Pop();
          // After popping, a kept node also counts as non-empty data for an enclosing tag that is
          // still checking.
          if (rollback && IsNeaChecking()) // 2012-08-08 есть смысл - таговые атрибуты ведь пробрасываются наверх
          {
            NonEmptyDataOccured();
          }
        }
      } // using(fCalculator.KeepIndexes ..
      return result;
    }

    /// <summary>
    /// Adds the key's source cells to the node's area once its value has been written.
    /// </summary>
    protected void CollectAffectedAreaFromTagTo(ExchangeTemplate.Tag aET, AffectedArea aArea)
    {
      if (aET.Key != null)
      {
        CollectAffectedAreaTo(aET.Key, ref aArea);
      }
    }

    private void CheckTagToBeNonEmpty(ExchangeTemplate.Tag aET, int aSheetIndex, int aRowIndex, int aPseudoIndex = -1)
    {
    }

    /// <summary>
    /// The Occurs value of the innermost repetition level, read for pseudo-codes and by
    /// OnExternalValueNeed.
    /// </summary>
    private int GetDynamicIndex()
    {
      return fDynamicIndex.Top;
    }

    private void SetDynamicIndex(int aValue)
    {
      fDynamicIndex.Top = aValue;
    }

    private int PopDynamicIndex()
    {
      return fDynamicIndex.Pop();
    }

    private void PushDynamicIndex(int aValue)
    {
      fDynamicIndex.Push(aValue);
    }

    /// <summary>
    /// True while the innermost empty-flag tag has not yet seen a non-empty value.
    /// </summary>
    private bool IsNeaChecking()
    {
      return fNeaCheck.Top == NeaState.Checking;
    }

    /// <summary>
    /// The first non-empty value under a checking tag closes the check and commits its XML
    /// transaction; later calls at the same level do nothing.
    /// </summary>
    private void NonEmptyDataOccured()
    {
      if (fNeaCheck.Top == NeaState.Checking)
      {
        fNeaCheck.Top = NeaState.Closed;
        if (!fIsSkippingXml)
        {
          fXml.CommitTransaction();
        }
      }
    }

    /// <summary>
    /// Writes a special tag after its filter passes; only SpecialExport tags of the InlineBigData
    /// subtype produce output, and other types are ignored.
    /// </summary>
    private void BuildSpecialTag(ExchangeTemplate.SpecialTag aET, int aSheetIndex, int aRowIndex)
    {
      BreakIfStopPressed();

      if (!CheckFilter(aET.Filter))
      {
        return;
      }

      switch (aET.SpecType)
      {
        case ExchangeTemplate.SpecTagType.SpecialExport:
          switch (aET.SubType)
          {
            case ExchangeTemplate.SpecTagSubType.InlineBigData:
              // Marked non-empty first, so an enclosing empty-flag tag keeps the big-data output
              // instead of rolling it back.
              NonEmptyDataOccured();
              BuildSpecialTag_InlineBigData(aET);
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Resolves the big-data exporter from the Unity container and initialises it on first use,
    /// then writes the template's part of the document straight into the current XmlFormer as a
    /// progress sub-action.
    /// </summary>
    private void BuildSpecialTag_InlineBigData(ExchangeTemplate.SpecialTag aET)
    {
      if (fBDExporter == null)
      {
        fBDExporter = ExternalRefs.Unity.Resolve<IB2ExportBigData>();
        fBDExporter.InitExport();
      }

      fProgressBlock.ExecuteSubAction(
          delegate(IProgressBlock x)
          {
            fBDExporter.ExportToXmlFormer(this.fCurrentExportingDocument.Doc.ID, this.fXml, aET.PartCode, x);
          },
          "Экспорт разделов \"больших данных\" ...");
    }

    /// <summary>
    /// Validates the written file against its schema file in the schema folder. A method of -1
    /// skips the check, and 0 skips it when no schema name is set; otherwise a missing name or file
    /// is logged as an error. Method 2 calls CheckFileByVsax with false and any other method with
    /// true, and errors go to the current file with its map.
    /// </summary>
    private void CheckMainFileBySchema(DocSlot aDoc, ExchangeTemplate aTemplate, string aFileName)
    {
      string necked;
      necked = CalculateString(aTemplate.FileSchema);
      string fullNamewithPath = "";

      if (!Stuff.IsNullOrEmpty(necked))
      {
        fullNamewithPath = Path.Combine(TemplateProvider.GetSchemaFilesFolder(), necked);
      }

      if (aTemplate.SchemeCheckMethod == -1)
      {
        return;
      }

      if (aTemplate.SchemeCheckMethod == 0 && Stuff.IsNullOrEmpty(necked))
      {
        return;
      }

      if (Stuff.IsNullOrEmpty(necked))
      {
        LogError(ErrorLevel.Error,
            "В файле описания выгрузки не указано название схемы форматно-логического контроля.");
        return;
      }

      if (!File.Exists(fullNamewithPath))
      {
        LogError(ErrorLevel.Error,
            "Не найден файл схемы форматно-логического контроля " + fullNamewithPath + ". Проверка на соответствие схеме форматно-логического контроля невозможна.");
        return;
      }

      if (aTemplate.SchemeCheckMethod == 2)
      {
        // VSAX
        SchemaChecker.CheckFileByVsax(aFileName, fullNamewithPath, false,
            fCurrentExportingFile.Errors, fCurrentExportingFile.Map);
      }
      else
      {
        // VSAX_2007
        SchemaChecker.CheckFileByVsax(aFileName, fullNamewithPath, true,
            fCurrentExportingFile.Errors, fCurrentExportingFile.Map);
      }
    }

    /// <summary>
    /// Stores the evaluated schema name on the current file unless the method is -1, the name is
    /// empty or no file is being built.
    /// </summary>
    private void FillSchemaFileName(ExchangeTemplate aTemplate)
    {
      string necked;

      if (aTemplate.SchemeCheckMethod == -1)
      {
        return;
      }

      necked = CalculateString(aTemplate.FileSchema);
      if (Stuff.IsNullOrEmpty(necked))
      {
        return;
      }

      if (fCurrentExportingFile == null)
      {
        return;
      }

      fCurrentExportingFile.Schema = necked;
    }

    /// <summary>
    /// Each Calculate method logs a formula error on the current file and returns a default value,
    /// so one bad formula does not stop the export.
    /// </summary>
    private FormulaValue CalculateValue(string aFormulaText)
    {
      try
      {
        return fCalculator.EvaluateFormula(aFormulaText);
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return new FormulaValue();
    }

    private FormulaValue CalculateValue(CompiledFormula aCompiledFormula)
    {
      try
      {
        return fCalculator.EvaluateFormula(aCompiledFormula);
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return new FormulaValue();
    }

    private FormulaValue CalculateValue(ExchangeTemplate.KeyInfo aKeyInfo)
    {
      if (aKeyInfo == null)
      {
        return new FormulaValue();
      }

      if (aKeyInfo.Key != null)
      {
        return new FormulaValue(fCalculator.GetCellValue(aKeyInfo.Key));
      }

      try
      {
        return fCalculator.EvaluateFormula(aKeyInfo.Expression);
      }
      catch (FormulaErrorException e)
      {
        LogError(ErrorLevel.Error, e.FullErrorMessage(), e.Flags);
      }

      return new FormulaValue();
    }

    private string CalculateString(string aFormulaText, string aDefault = "")
    {
      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aFormulaText);
        return value.AsString();
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    private string CalculateString(CompiledFormula aCompiledFormula, string aDefault = "")
    {
      if (aCompiledFormula == null)
      {
        return aDefault;
      }

      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aCompiledFormula);
        return value.AsString();
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    private int CalculateInt(string aFormulaText, int aDefault = 0)
    {
      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aFormulaText);
        // AsInt(0) gives 0 for results that are not integers.
        return value.AsInt(0);
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    private int CalculateInt(CompiledFormula aCompiledFormula, int aDefault = 0)
    {
      if (aCompiledFormula == null)
      {
        return aDefault;
      }

      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aCompiledFormula);
        return value.AsInt(0);
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    private bool CalculateBool(string aFormulaText, bool aDefault = false)
    {
      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aFormulaText);
        return value.AsBool();
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    private bool CalculateBool(CompiledFormula aCompiledFormula, bool aDefault = false)
    {
      if (aCompiledFormula == null)
      {
        return aDefault;
      }

      try
      {
        FormulaValue value = fCalculator.EvaluateFormula(aCompiledFormula);
        return value.AsBool();
      }
      catch (FormulaErrorException e)
      {
        this.LogError(ErrorLevel.Error,
            e.FullErrorMessage(), e.Flags);
      }

      return aDefault;
    }

    /// <summary>
    /// Returns an empty CellKey for a blank formula, a result that is not a key, or a formula
    /// error, which is also logged with the tag's path.
    /// </summary>
    private CellKey CalculateCellKey(string aFormulaText, ExchangeTemplate.Tag aET = null)
    {
      if (Stuff.IsNullOrWhiteSpace(aFormulaText))
      {
        return new CellKey();
      }

      try
      {
        FormulaValue value = fCalculator.EvaluateCellKey(aFormulaText);
        if (value.IsKey())
        {
          return value.AsCellKey();
        }
        else
        {
          return new CellKey();
        }
      }
      catch (FormulaErrorException e)
      {
        LogXError(ErrorLevel.Error, "Ошибка расчета ключа: " + e.FullErrorMessage(), aET, e.Flags);
        return new CellKey();
      }
    }

    private CellKey CalculateCellKey(CompiledFormula aCompiledFormula, ExchangeTemplate.Tag aET = null)
    {
      if (aCompiledFormula == null)
      {
        return new CellKey();
      }

      try
      {
        FormulaValue value = fCalculator.EvaluateCellKey(aCompiledFormula);
        if (value.IsKey())
        {
          return value.AsCellKey();
        }
        else
        {
          return new CellKey();
        }
      }
      catch (FormulaErrorException e)
      {
        LogXError(ErrorLevel.Error, "Ошибка расчета ключа: " + e.FullErrorMessage(), aET, e.Flags);
        return new CellKey();
      }
    }

    /// <summary>
    /// Only the first name per XmlFormer is taken: once its FileName is set, later calls change
    /// nothing. The name is combined with the export folder, and nothing happens while no XmlFormer
    /// exists.
    /// </summary>
    private void SetCurrentFileName(string aFileName)
    {
      string osNativeFileName = Path.Combine(this.fCurrentExportFolder, aFileName);
      if (fXml != null && Stuff.IsNullOrEmpty(fXml.FileName))
      {
        if (fCurrentExportingFile != null)
        {
          fCurrentExportingFile.FileName = osNativeFileName;
        }
        fXml.FileName = osNativeFileName;
      }
    }

    private string GetCurrentFileName()
    {
      if (fCurrentExportingFile != null)
      {
        return fCurrentExportingFile.FileName;
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Keeps only the name part, so "folder\name.xml" becomes "name.xml".
    /// </summary>
    private void DeletePathFromCurrentFileName()
    {
      if (fCurrentExportingFile != null && !Stuff.IsNullOrEmpty(fCurrentExportingFile.FileName))
      {
        fCurrentExportingFile.FileName = System.IO.Path.GetFileName(fCurrentExportingFile.FileName);
      }
    }

    /// <summary>
    /// A blank ID is ignored; otherwise ".xml" is appended, so "ABC" names the file "ABC.xml".
    /// </summary>
    private void OnFileIDOccured(string aFileID)
    {
      if (Stuff.IsNullOrWhiteSpace(aFileID))
      {
        return;
      }

      SetCurrentFileName(aFileID + ".xml");
    }

    /// <summary>
    /// Supplies the value of the "occurs" name, matched case-insensitively, from the innermost
    /// Occurs level; other names leave aValue unchanged.
    /// </summary>
    private void OnExternalValueNeed(string aName, FormulaValue aValue)
    {
      if (Stuff.IsNullOrEmpty(aName))
      {
        return;
      }
      switch (Stuff.XToLowerInvariant(aName))
      {
        case "occurs":
          if (fDynamicIndex.HasItems())
          {
            aValue.AssignInt(fDynamicIndex.Top);
          }
          break;
      }
    }

    private void OnFileCreate(int aTemplateNum, out string rFileName, out string rErrorMessage)
    {
      Perform_FileCreate(aTemplateNum, out rFileName, out rErrorMessage);
    }

    /// <summary>
    /// Runs a nested export for the requested template on a new instance that shares this session's
    /// storage, sender, folder, mode, progress block and big-data exporter. Every file it produced
    /// is copied into the current document as a SubFile, and the name and extension of the first
    /// one is returned. Its first critical error text and its stop flag are passed back to this
    /// session.
    /// </summary>
    private void Perform_FileCreate(int aTemplateNum, out string rFileName, out string rErrorMessage)
    {
      rFileName = "";
      rErrorMessage = "";

      KprExporter exp = new KprExporter();
      exp.fCheckSchema = fCheckSchema;
      exp.fImitateSignaturesIfAbsent = this.fImitateSignaturesIfAbsent;
      exp.fDontExportAttachedFiles = this.fDontExportAttachedFiles;
      exp.ExportSubFile(this.fActionMode, fCurrentExportingDocument.Doc, fReportData, this.fSender,
          this.fCurrentExportFolder, aTemplateNum, this.fProgressBlock, ref this.fBDExporter);

      foreach (DrasaVex.Client.Main.Export.ExportedDocument doc in exp.ExportResult.Documents)
      {
        foreach (DrasaVex.Client.Main.Export.ExportedFile expf in doc.Files)
        {
          DrasaVex.Client.Main.Export.ExportedFile newf = fCurrentExportingDocument.AddDuplicatedFile(expf);
          newf.Type = FileType.SubFile;

          if (Stuff.IsNullOrEmpty(rFileName))
          {
            rFileName = Stuff.SplitFileName(newf.FileName, EnSplitFilePart.NameAndExt);
          }
        }
      }

      if (exp.ExportResult.HasCriticalErrors())
      {
        rErrorMessage = exp.ExportResult.GetFirstCriticalErrorText();
      }
      if (exp.fAbortedByUser)
      {
        this.fAbortedByUser = true;
      }
    }

    /// <summary>
    /// Loads the document's attachments on first use and takes the first one of the requested type;
    /// its returned name comes from SetFileNameToExport, and "" is returned when no attachment has
    /// that type.
    /// </summary>
    private void OnAttachedFileAdd(B2WAttachmentType aType, string aFileNameWithoutExt, out string rFileName)
    {
      if (fAttachedFiles == null)
      {
        fAttachedFiles = LoadAttachedFiles(this.fCurrentExportingDocument.Doc);
      }

      foreach (AttachedFileItem item in fAttachedFiles)
      {
        if (item.Record.AttachmentType == aType)
        {
          rFileName = item.SetFileNameToExport(aFileNameWithoutExt);
          return;
        }
      }

      rFileName = ""; // nothing found for such a type
    }

    /// <summary>
    /// An empty list is returned for a null document.
    /// </summary>
    private List<AttachedFileItem> LoadAttachedFiles(DocSlot aDoc)
    {
      List<AttachedFileItem> result = new List<AttachedFileItem>();

      if (aDoc == null)
      {
        return result;
      }

      List<DrasaVex.Client.Main.Common.Records.AttachedFile> records = DrasaVex.Client.Main.Common.Records.AttachedFile.GetFilesAttachedToDocument(aDoc.ID);
      foreach (DrasaVex.Client.Main.Common.Records.AttachedFile record in records)
      {
        result.Add(new AttachedFileItem(record));
      }

      return result;
    }

    /// <summary>
    /// Writes each attachment marked for export into the folder, each under its own Attachment
    /// entry that gets an Info message with its size on success or a Critical error with the write
    /// message on failure.
    /// </summary>
    private void ExportAttachedFiles(string aFolder, List<AttachedFileItem> aItems)
    {
      if (aItems == null)
      {
        return;
      }

      string message = null;
      foreach (AttachedFileItem item in aItems)
      {
        if (item.NeedExport)
        {
          string fileName = System.IO.Path.Combine(aFolder, item.OutFileName);
          ExportedFile exporterFile = this.fCurrentExportingDocument.AddFile(FileType.Attachment, fileName);
          if (item.Record.TryWriteToFile(fileName, out message))
          {
            exporterFile.Errors.Add(new ExchangeError(
                ErrorLevel.Info,
                "Успешно выгружено: " + Lingua.FineBytesLengthString(item.Record.LastContentLength, Lingua.EnFineBytesLength.DualForm) + ".",
                "",
                ErrorFlags.None,
                null));
            exporterFile.IsCompleted = true;
          }
          else
          {
            exporterFile.Errors.Add(new ExchangeError(
                ErrorLevel.Critical,
                message,
                "",
                ErrorFlags.None,
                null));
          }
        }
      }
    }

    /// <summary>
    /// Copies a file named by a formula next to the export, or in Check mode only reports what
    /// would be copied. The entry is added to the current document before the source is checked, so
    /// a missing source leaves an entry holding the error. Schema checking is switched off for the
    /// entry.
    /// </summary>
    private void OnAddExternalFile(string aSrcFileName, string aDestFileName, FileType aFileType)
    {
      if (Stuff.IsNullOrEmpty(aSrcFileName))
      {
        this.LogError(ErrorLevel.Error,
            "Не указано имя файла, прилагаемого к выгружаемому документу.");
        return;
      }

      // Example: source "scan.pdf" with destination "form1" gives "form1.pdf"; without a
      // destination the source name "scan.pdf" is kept.
      string destFileNameOnly = aDestFileName;
      if (Stuff.IsNullOrEmpty(destFileNameOnly))
      {
        destFileNameOnly = DrasaVex.CoreLib.Stuff.SplitFileName(aSrcFileName, EnSplitFilePart.NameAndExt);
      }
      else
      {
        string ext = DrasaVex.CoreLib.Stuff.SplitFileName(aSrcFileName, EnSplitFilePart.Ext);
        if (Stuff.NotNullOrEmpty(ext))
        {
          destFileNameOnly = destFileNameOnly + "." + ext;
        }
      }

      // Combine() вместо +"\\". Так Combine() работает корректно и с /, и с \, 
      // в любых комбинациях, но имя возвращает обязательно с \\, и это нужно! Иначе для Веба 
      // такое имя файла не будет работать.
      string destFileName = Path.Combine(fCurrentExportFolder, destFileNameOnly);


      if (aFileType == FileType.None)
      {
        // A type of None is recorded as Attachment.
        aFileType = FileType.Attachment;
      }

      ExportedFile exFile = this.fCurrentExportingDocument.AddFile(aFileType, destFileName);

      exFile.SchemaCheckMethod = SchemaCheckMethod.NoCheck;
      if (!File.Exists(aSrcFileName))
      {
        exFile.Errors.Add(new ExchangeError(
            ErrorLevel.Error,
            "Файл " + aSrcFileName + " не найден.",
            "",
            ErrorFlags.None,
            null));
        return;
      }

      // Check mode copies nothing; it records the source size, or a warning when the size cannot
      // be read, and marks the entry completed.
      if (this.fActionMode == EnActionMode.Check)
      {
        long checkFileLng;
        string failureDescr;

        checkFileLng = Stuff.SafeFileLength(aSrcFileName, out failureDescr);
        if (checkFileLng >= 0)
        {
          exFile.Errors.Add(new ExchangeError(
              ErrorLevel.Info,
              "При выгрузке будет скопирован файл " + aSrcFileName
              + ". Размер файла: " + Lingua.FineBytesLengthString(checkFileLng, Lingua.EnFineBytesLength.DualForm) + ".",
              "",
              ErrorFlags.None,
              null));
        }
        else
        {
          exFile.Errors.Add(new ExchangeError(
              ErrorLevel.Info,
              "При выгрузке будет скопирован файл " + aSrcFileName + ".",
              "",
              ErrorFlags.None,
              null));
          exFile.Errors.Add(new ExchangeError(
              ErrorLevel.Warning,
              "Не удалось определить размер файла по следующей причине: " + Stuff.EndWith(failureDescr, "."),
              "",
              ErrorFlags.None,
              null));
        }
        exFile.IsCompleted = true;
        return;
      }
      else // this.fActionMode == EnActionMode.Export
      {
        bool safeFileCopyResult;
        string copyErrorMessage;

        // Copying overwrites an existing destination; a failure is logged with the reason and the
        // entry stays incomplete.
        safeFileCopyResult = DrasaVex.CoreLib.Stuff.SafeIO(() => File.Copy(aSrcFileName, destFileName, true), out copyErrorMessage);
        if (!safeFileCopyResult)
        {
          exFile.Errors.Add(new ExchangeError(
              ErrorLevel.Error,
              "Не удалось скопировать файл " + aSrcFileName + " в файл " + destFileName + " по следующей причине: " + Stuff.EndWith(copyErrorMessage, "."),
              "",
              ErrorFlags.None,
              null));
          return;
        }
      }

      long fileLength;
      string lengthFailureDescr;
      fileLength = Stuff.SafeFileLength(aSrcFileName, out lengthFailureDescr);
      if (fileLength >= 0)
      {
        exFile.Errors.Add(new ExchangeError(
            ErrorLevel.Info,
            "Скопирован файл " + aSrcFileName
            + ". Размер файла: " + Lingua.FineBytesLengthString(fileLength, Lingua.EnFineBytesLength.DualForm) + ".",
            "",
            ErrorFlags.None,
            null));
      }
      else
      {
        exFile.Errors.Add(new ExchangeError(
            ErrorLevel.Info,
            "Скопирован файл " + aSrcFileName + ".",
            "",
            ErrorFlags.None,
            null));
        exFile.Errors.Add(new ExchangeError(
            ErrorLevel.Warning,
            "Не удалось определить размер файла по следующей причине: " + Stuff.EndWith(lengthFailureDescr, "."),
            "",
            ErrorFlags.None,
            null));
      }
      exFile.IsCompleted = true;
    }

    /// <summary>
    /// Loads the export template by number, checks its formulas and declared variables through a
    /// ConsistencyCheckingContext, and writes a text report named after the template number into
    /// the folder. The folder is created and any old report deleted first. A template that cannot
    /// be found or parsed adds a critical common error, and the report is written anyway.
    /// </summary>
    public void CheckTemplateForConsistency(int aTemplateNumber, string aReportFolder)
    {
      string reportFile = "";

      System.IO.Directory.CreateDirectory(aReportFolder);
      reportFile = Path.Combine(aReportFolder, aTemplateNumber.ToString() + "x_check.txt");

      if (File.Exists(reportFile))
      {
        File.Delete(reportFile);
      }

      fExportResult = new ExportResult();
      // A document with no source gives critical errors a place in the result's common errors.
      fCurrentExportingDocument = fExportResult.AddDocument(null);
      var context = new ConsistencyCheckingContext();

      try
      {
        string fileName = TemplateProvider.GetExportTemplateFileName(aTemplateNumber);
        if (Stuff.IsNullOrEmpty(fileName))
        {
          throw this.CriticalError("Ошибка получения шаблона выгрузки для данного документа.");
        }

        ExchangeTemplate exportTemplate;
        exportTemplate = new ExchangeTemplate();
        try
        {
          exportTemplate.LoadFromFile(fileName);
        }
        catch (ExportTempateErrorException e)
        {
          throw CriticalError(e.FullErrorMessage());
        }

        context.CheckFormula(exportTemplate.FileSchema);
        CheckNodeChildsForConsistency(context, exportTemplate.Childs);
      }
      catch (ExchangeCriticalErrorException ex)
      {
        fExportResult.CommonErrors.Add(
            ErrorLevel.Critical,
            ex.Message,
            "",
            ErrorFlags.None,
            null);
      }

      string s = fExportResult.BuildLogReportText(ExchangeReportFormat.Text, null);
      s = s + "\r\n";
      // A fixed leading block of the text log is cut when present, so the report starts with the
      // actual findings.
      if (s.StartsWith("  Выгруженные файлы отсутствуют.\r\n\r\n"))
      {
        s = Stuff.XSubstring(s, "  Выгруженные файлы отсутствуют.\r\n\r\n".Length);
      }

      s = s + context.BuildReportText();

      // The report is written in the Windows1251 encoding from Stuff.
      File.WriteAllText(reportFile, s, Stuff.Windows1251);

      fExportResult = null;
    }

    /// <summary>
    /// Visits attributes and then tags, recursing through each tag's children; special tags are not
    /// visited.
    /// </summary>
    private void CheckNodeChildsForConsistency(ConsistencyCheckingContext aContext, ExchangeTemplate.NodeChilds aChilds)
    {
      foreach (ExchangeTemplate.Attribute attribute in aChilds.Attributes)
      {
        CheckAttributeForConsistency(aContext, attribute);
      }
      foreach (ExchangeTemplate.Tag tag in aChilds.Tags)
      {
        CheckTagForConsistency(aContext, tag);
      }
    }

    private void CheckAttributeForConsistency(ConsistencyCheckingContext aContext, ExchangeTemplate.Attribute aNode)
    {
      if (!Stuff.IsNullOrEmpty(aNode.PropSet))
      {
        aContext.VariableFound(aNode.PropSet);
      }
      aContext.CheckFormula(aNode.Filter);
      aContext.CheckFormula(aNode.EmptyFlag);
      aContext.CheckFormula(aNode.Format.TestExpression);
      if (aNode.Key != null)
      {
        aContext.CheckFormula(aNode.Key.Expression);
      }
    }

    private void CheckTagForConsistency(ConsistencyCheckingContext aContext, ExchangeTemplate.Tag aNode)
    {
      if (!Stuff.IsNullOrEmpty(aNode.PropSet))
      {
        aContext.VariableFound(aNode.PropSet);
      }
      aContext.CheckFormula(aNode.Filter);
      aContext.CheckFormula(aNode.EmptyFlag);
      if (aNode.Key != null)
      {
        aContext.CheckFormula(aNode.Key.Expression);
      }
      aContext.CheckFormula(aNode.MaxOccurs);
      aContext.CheckFormula(aNode.SkipCondition);
      if (aNode.Key4 != null)
      {
        aContext.CheckFormula(aNode.Key4.Expression);
      }
      aContext.CheckFormula(aNode.JoinDataExpression);
      CheckNodeChildsForConsistency(aContext, aNode.Childs);
    }

    /// <summary>
    /// Sets the abort flag and throws ExchangeUserBreakException, which unwinds the build through
    /// the finally blocks that clear the session state.
    /// </summary>
    private void BreakIfStopPressed()
    {
      if (fProgressBlock != null && fProgressBlock.IsStopPressed(true))
      {
        this.fAbortedByUser = true;
        throw new ExchangeUserBreakException();
      }
    }

    /// <summary>
    /// Only creates the exception; callers throw it themselves.
    /// </summary>
    internal ExchangeCriticalErrorException CriticalError(string aMessage)
    {
      return new ExchangeCriticalErrorException(aMessage);
    }

    internal ExchangeCriticalErrorException CriticalError(string aMessage, Exception aInnerException)
    {
      return new ExchangeCriticalErrorException(aMessage, aInnerException);
    }

    /// <summary>
    /// Errors go to the file being built; with no current file the call does nothing.
    /// </summary>
    private void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
    {
      this.fCurrentExportingFile?.Errors.Add(aLevel, aMessage, "", aFlags);
    }

    /// <summary>
    /// Passed on to the current file's error list, if one exists.
    /// </summary>
    internal void IncreaseErrorsCountThresholdIfExceeded(int aIncreaseBy)
    {
      this.fCurrentExportingFile?.Errors.IncreaseErrorsCountThresholdIfExceeded(aIncreaseBy);
    }

    internal void LogError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
    {
      AddError(aLevel, aMessage, aFlags);
    }

    /// <summary>
    /// Appends the template node's path to the message when the node has one, so the error can be
    /// traced to the template.
    /// </summary>
    internal void LogXError(
        ErrorLevel aLevel,
        string aMessage,
        ExchangeTemplate.NodeCore aSrcNode,
        ErrorFlags aFlags = ErrorFlags.None)
    {
      if (aSrcNode != null)
      {
        if (!Stuff.IsNullOrEmpty(aSrcNode.Path))
        {
          AddError(aLevel, Stuff.EndWith(aMessage, ".") + " Узел: " + aSrcNode.Path, aFlags);
          return;
        }
      }

      AddError(aLevel, aMessage, aFlags);
    }

    /// <summary>
    /// Adds the attribute name, its note and the offending value to the message, and always flags
    /// the error as Rollbackable.
    /// </summary>
    internal void LogFormatError(
        ErrorLevel aLevel,
        string aMessage,
        ExchangeTemplate.NodeCore aSrcNode,
        FormulaValue aValue = null)
    {
      if (aSrcNode != null)
      {
        AddError(aLevel,
            Stuff.EndWith(aMessage, ".") +
                " Название реквизита: " + (aSrcNode.Name != null ? Stuff.Denull(aSrcNode.Name.OriginalName) : "(null)") +
                (!Stuff.IsNullOrEmpty(aSrcNode.Note) ? " (" + aSrcNode.Note + ")" : "") +
                (aValue != null ? ", значение: " + aValue.AsString() : "") + ".", ErrorFlags.Rollbackable);
      }
      else
      {
        AddError(aLevel, aMessage, ErrorFlags.Rollbackable);
      }
    }

    /// <summary>
    /// Joins the text with the severity code, path and value, each added only when not empty, and
    /// logs the result as an Error.
    /// </summary>
    internal void LogSchemaError(string aErrorText, string aCriticalCode = "",
        string aPath = "", string aValue = "", ErrorFlags aFlags = ErrorFlags.None)
    {
      string message =
          Stuff.EndWith(aErrorText, ".") +
          (!Stuff.IsNullOrEmpty(aCriticalCode) ? " Серьезность ошибки: " + aCriticalCode + "." : "") +
          (!Stuff.IsNullOrEmpty(aPath) ? " Путь: " + aPath + "." : "") +
          (!Stuff.IsNullOrEmpty(aValue) ? " Значение: " + aValue + "." : "");

      AddError(ErrorLevel.Error, message, aFlags);
    }

    /// <summary>
    /// Returns null when the key gives no cells.
    /// </summary>
    private AffectedArea CollectAffectedArea(ExchangeTemplate.KeyInfo aKey)
    {
      AffectedArea area = null;
      CollectAffectedAreaTo(aKey, ref area);
      return area;
    }

    /// <summary>
    /// A fixed key is cloned, unmasked and converted from screen to database form before it becomes
    /// an area item; otherwise the calculator collects the cells the expression refers to. The area
    /// is created on the first item.
    /// </summary>
    private void CollectAffectedAreaTo(ExchangeTemplate.KeyInfo aKey, ref AffectedArea rArea)
    {
      if (aKey == null)
      {
        return;
      }
      if (aKey.Key != null && !aKey.Key.IsEmpty())
      {
        CellKey keyClone = fCalculator.UnmaskKeyClone(aKey.Key);
        fCalculator.ConvertScreenToDb(keyClone);
        AffectedItem item = AffectedItem.NewKprCellArea(keyClone);
        if (rArea == null)
        {
          rArea = new AffectedArea(item);
        }
        else
        {
          rArea.Add(item);
        }
      }
      else if (aKey.Expression != null)
      {
        fCalculator.CollectAffectedAreaTo(aKey.Expression, ref rArea, true);
      }
    }

    /// <summary>
    /// Returns a keeper meant for a using block, so the range is closed when the block ends.
    /// </summary>
    protected FileRangesMap<AffectedArea>.RangeKeeper BalancedAreaRange(AffectedArea aArea, string aComment)
    {
      return fCurrentExportingFile.Map.OpenBalanced(aArea, aComment);
    }

    /// <summary>
    /// Opens a range that must be closed with CloseAreaRange; BuildTagValues pairs the two around
    /// each written node.
    /// </summary>
    protected void OpenAreaRange(AffectedArea aArea, string aComment)
    {
      fCurrentExportingFile.Map.OpenRange(aArea, aComment);
    }

    protected void CloseAreaRange()
    {
      fCurrentExportingFile.Map.CloseRange();
    }
  }
}
