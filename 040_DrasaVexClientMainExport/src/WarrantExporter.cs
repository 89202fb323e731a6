/*
 * Writes a warrant (power of attorney) record to an XML file and can validate that file against an
 * XSD schema. Each public static entry point creates a fresh WarrantExporter and calls one of the
 * Prepare methods, which sets the mode, the warrant, the taxpayer, the output folder and an
 * ExportedFile whose error list collects every problem. It then calls DoExport, which builds a
 * file ID, writes the Файл/Документ tree through a set of builder methods that share the fXml
 * writer, and optionally runs the schema check. In check-only mode the file goes to the temp
 * folder and is deleted afterwards unless the caller asked to keep it when errors were found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.WarrantExport;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using System.Linq;

namespace DrasaVex.Client.Main.Export
{
  [SuppressMessage("ReSharper",
                   "RedundantArgumentDefaultValue")]
  [SuppressMessage("CheckNamespace",
                   "OI0001:Не совпадает пространство имен с расположением файла.",
                   Justification = "B2Next Client")]
  [SuppressMessage("ReSharper",
                   "CheckNamespace")]
  [SuppressMessage("ReSharper",
                   "UnusedMember.Global")]
  [SuppressMessage("ReSharper",
                   "ArrangeThisQualifier")]
  public class WarrantExporter
  {
    /// <summary>
    /// Bare XSD file name; CheckExportedFileBySchema resolves it against the folder returned by
    /// TemplateProvider.GetSchemaFilesFolder and also records it on the file result.
    /// </summary>
    private const string cWarrantSchemaFileName = "ON_DOV_1_890_00_05_02_02.xsd";
    
    //----- общие переменные ---------
    internal enum EnAction 
    {
      ExportDocument,
      CheckBySchema,
      ExportAlone
    }

    internal EnAction fAction;
    internal DocSlot fDoc;
    internal ReportStream fAccStream;
    internal SenderProperties fSenderProps;
    internal Warrant fWarrant;
    internal string fFolder;
    internal bool fCheckBySchema;

    /// <summary>
    /// Used only in CheckBySchema mode: when true and errors were recorded, the temporary file and
    /// its name on the result are kept so a viewer can open it.
    /// </summary>
    internal bool KeepFileIfHasErrors = false;

    //------- внутренние переменные
    private XmlFormer fXml;
    /// <summary>
    /// Result object shared with the caller; fErrors below is its Errors list, so every error added
    /// during export lands on this file.
    /// </summary>
    private ExportedFile fFileResult;
    private ExchangeErrorsList fErrors;
    private string fFileName;
    private bool fAbortedByUser;
    private Person fTaxpayer;
    private string fFileID;
    private bool fSmartBranchActive;
    internal ExportedFile FileResult { get { return fFileResult; } }
    internal ExchangeErrorsList Errors { get { return fErrors; } }
    internal bool AbortedByUser { get { return fAbortedByUser; } }
    
    /// <summary>
    /// Export triggered from a report document; the file is added to aDocResult and returned, or
    /// null when the warrant is missing (the reason is then in aDocResult.CommonErrors).
    /// </summary>
    public static ExportedFile ExportWarrant(DocSlot aDoc, 
                                             Warrant aWarrant, 
                                             SenderProperties aSenderProps, 
                                             string aFolder,
                                             bool aCheckBySchema,
                                             ExportedDocument aDocResult)
    {
      if (!InitialCheck(aDoc, aWarrant, aSenderProps, aFolder, aCheckBySchema, aDocResult))
      {
        return null;
      }

      WarrantExporter export = new WarrantExporter();
      export.PrepareForExportFromDocument(aDoc, aWarrant, aSenderProps, aFolder, aCheckBySchema, aDocResult);
      export.DoExport();
      return export.FileResult;
    }

    /// <summary>
    /// Check-only run: writes a temporary file, validates it against the schema and returns the
    /// collected errors, with the file already deleted.
    /// </summary>
    public static ExchangeErrorsList CheckWarrant(Warrant aWarrant)
    {
      WarrantExporter export = new WarrantExporter();
      export.PrepareForCheckBySchema(aWarrant);
      export.DoExport();
      return export.Errors;
    }

    /// <summary>
    /// Shows the errors as an HTML/text log report when any exist, otherwise a confirmation
    /// message.
    /// </summary>
    private static void CheckWarrantAndShowResults_Old(Warrant aWarrant)
    {
      var errors = CheckWarrant(aWarrant);
      if (errors.Count > 0)
      {
        var html = errors.BuildLogReportText(ExchangeReportFormat.Html);
        var text = errors.BuildLogReportText(ExchangeReportFormat.Text);
        LogBrowserForm.Execute(html, text, "Результаты форматно-логического контроля файла ИСОП");
      }
      else
        OiDialogs.GreenInfoMsgBox("Ошибки или замечания не найдены.", "Форматно-логический контроль ИСОП");
    }

    public static void CheckWarrantAndShowResults(Warrant aWarrant)
    {
      // Same check as CheckWarrant, but the file is kept when errors exist so the XML viewer can
      // show it alongside the check results.
      WarrantExporter export = new WarrantExporter();
      export.PrepareForCheckBySchema(aWarrant);
      export.KeepFileIfHasErrors = true;
      export.DoExport();
      if (export.Errors.Count > 0)
        PilotXmlViewerForm.ExecuteAfterCheck(export.FileResult, "Результаты форматно-логического контроля файла ИСОП");
      else
        OiDialogs.GreenInfoMsgBox("Ошибки или замечания не найдены.", "Форматно-логический контроль ИСОП");
    }

    public static void CheckWarrantAndShowResults(Guid aWarrantID)
    {
      var warrant = Warrant.LoadRecord(aWarrantID);
      CheckWarrantAndShowResults(warrant);
    }

      /// <summary>
      /// Only the warrant is checked: a null warrant or an empty ID adds a Critical error to
      /// aDocResult.CommonErrors and stops the export; aDocResult must therefore be non-null.
      /// </summary>
      private static bool InitialCheck(DocSlot aDoc, Warrant aWarrant, SenderProperties aSenderProps, string aFolder, bool aCheckBySchema, ExportedDocument aDocResult)
      {
        if (aWarrant == null || aWarrant.ID.IsEmpty())
        {
          aDocResult.CommonErrors.Add(ErrorLevel.Critical, "Доверенность отправителя отсутствует или не задана. Выгрузка файла доверенности невозможна.");
          return false;
        }

        return true;
      }

    /// <summary>
    /// Returns null when the options dialog is cancelled, when the folder cannot be created
    /// (Stuff.SafeIO reports failure as false) or when no result comes back; otherwise shows the
    /// results form and returns the written file name.
    /// </summary>
    public static string AskAndExportWarrantStandalone(Guid aWarrantID)
    {
      var dOptions = ExportOneWarrantOptionsForm.Execute();
      if (dOptions == null)
        return null;
      

      var folderOk = Stuff.SafeIO(() => Directory.CreateDirectory(dOptions.Folder));
      if (!folderOk)
        return null;

      var result = ExportWarrantStandalone(aWarrantID, dOptions.Folder, dOptions.CheckBySchema);
      if (result == null)
        return null;

      ExportOneResultsForm.ExecuteAfterWarrantExport(result);
      return result.FileName;
    }

    /// <summary>
    /// An unknown ID does not throw: it yields an ExportedFile with a Fatal error and no file on
    /// disk.
    /// </summary>
    public static ExportedFile ExportWarrantStandalone(Guid aWarrantID, string aFolder, bool aCheckBySchema)
    {
      Warrant warrant = Warrant.LoadRecord(aWarrantID);
      if (warrant == null)
      {
        var commonResult = new ExportedFile(null);
        commonResult.Errors.Add(ErrorLevel.Fatal, "Доверенность не найдена в базе данных.", "");
        return commonResult;
      }
      
      return ExportWarrantStandalone(warrant, aFolder, aCheckBySchema);
    }

    public static ExportedFile ExportWarrantStandalone(Warrant aWarrant, string aFolder, bool aCheckBySchema)
    {
      WarrantExporter export = new WarrantExporter();
      export.PrepareForStandaloneExport(aWarrant, aFolder, aCheckBySchema);
      export.DoExport();
      return export.FileResult;
    }

    /// <summary>
    /// The taxpayer and receiver data come from the document's report stream, and the file entry is
    /// created inside the caller's aDocResult so its errors are reported with the rest of the
    /// document.
    /// </summary>
    private void PrepareForExportFromDocument(DocSlot aDoc, Warrant aWarrant, SenderProperties aSenderProps, string aFolder, bool aCheckBySchema, ExportedDocument aDocResult)
    {
      fAction = EnAction.ExportDocument;
      fWarrant = aWarrant;
      fDoc = aDoc;
      fTaxpayer = aDoc.Stream.Sender;
      fAccStream = aDoc.Stream;
      fSenderProps = aSenderProps;
      fFolder = aFolder;
      fCheckBySchema = aCheckBySchema;

      //---- создаем файл xml 
      fFileResult = aDocResult.AddFile(FileType.Warrant, "");
      fErrors = fFileResult.Errors;
    }

    /// <summary>
    /// Needs no sender properties and no stream: the receiver code is imitated from the taxpayer's
    /// KPP/INN, and the file goes to the system temp folder under a throwaway ExportedDocument.
    /// </summary>
    private void PrepareForCheckBySchema(Warrant aWarrant)
    {
      fAction = EnAction.CheckBySchema;
      fWarrant = aWarrant;
      fTaxpayer = fWarrant.GetOrigin();
      fAccStream = null;
      fSenderProps = null;  //---- не нужно для проверки по формату
      fFolder = Path.GetTempPath();
      fCheckBySchema = true;

      //---- создаем файл xml 
      var result = new ExportedDocument(null, null);
      fFileResult = result.AddFile(FileType.Warrant, "");
      fErrors = fFileResult.Errors;
    }

    private void PrepareForStandaloneExport(Warrant aWarrant, string aFolder, bool aCheckBySchema)
    {
      fAction = EnAction.ExportAlone;
      fWarrant = aWarrant;
      fTaxpayer = fWarrant.GetOrigin();
      fAccStream = null;

      // There is no report stream here, so sender data starts as "no intermediary, no sender type"
      // and is then filled in from the warrant itself.
      fSenderProps = new SenderProperties { IsIntermediatorPresent = false, SenderType = ExportUniSenderType.None };
      fSenderProps.CalculateSenderDataForStandaloneWarrantExport(aWarrant);

      fFolder = aFolder;
      fCheckBySchema = aCheckBySchema;

      //---- создаем файл xml 
      var result = new ExportedDocument(null, null);
      fFileResult = result.AddFile(FileType.Warrant, "");
      fErrors = fFileResult.Errors;
    }

    /// <summary>
    /// Prepare* must run first, because this relies on fAction, fWarrant, fTaxpayer, fFileResult
    /// and fErrors being set. When the ID cannot be built, it returns before creating a file, and
    /// IsCompleted is left unset.
    /// </summary>
    private void DoExport()
    {
      fXml = null;
      try
      {
        switch (fAction)
        {
          case EnAction.ExportDocument:
          case EnAction.ExportAlone:
            fSmartBranchActive = false;
            fFileID = BuildFileIDForDocumentExport();
            if (fFileID.IsNullOrEmpty())
              return;
            // The file name is the ID plus ".xml", and the same ID is written into the ИдФайл
            // attribute, so the name and the content match.
            fFileName = Path.Combine(fFolder, fFileID + ".xml");
            fFileResult.FileName = fFileName;
            break;

          case EnAction.CheckBySchema:
            fSmartBranchActive = false;
            fFileID = BuildFileIDForCheckBySchema();
            // The check-by-schema ID returns null only for a taxpayer that is neither juridical
            // nor natural, after an error has been recorded in fErrors.
            if (fFileID.IsNullOrEmpty())
              return;
            fFileName = Path.Combine(fFolder, fFileID + ".xml");
            // For a check the name goes on the result only when it may be kept; otherwise the
            // result never refers to a file that is about to be deleted.
            if (KeepFileIfHasErrors)
            {
              fFileResult.FileName = fFileName;
            }
            break;
        }

        // fXml is assigned so the Build* methods can reach the writer; the using block disposes it
        // when writing ends. An exception skips IsCompleted and the schema check.
        using (var xml = XmlFormer.CreateForFileWriting(fFileName, Stuff.Windows1251))
        {
          fXml = xml;
          fXml.StartXml();
          BuildFileNode();
          fXml.EndXml();
          fXml = null;
        }

        if (fFileResult != null)
          fFileResult.IsCompleted = true;
        
        // Validation runs on the closed file, after the using block, and its findings are added to
        // fErrors.
        if (fCheckBySchema)
          CheckExportedFileBySchema(fFileName);

        switch (fAction)
        {
          case EnAction.CheckBySchema:
            try
            {
              // Any exception while deleting is swallowed, so a locked temp file does not turn a
              // finished check into a failure.
              if (fFileName.NotNullOrEmpty())
              {
                var isNeedFileDeleted = true;
                if (KeepFileIfHasErrors && fErrors != null && fErrors.Count > 0)
                  isNeedFileDeleted = false;
                if (isNeedFileDeleted)
                {
                  File.Delete(fFileName);
                  if (fFileResult != null)
                    fFileResult.FileName = null;
                }
              }
            }
            catch
            {
            }
            break;
        }
      }
      finally
      {
        fXml = null;
      }
    }

    /// <summary>
    /// Builds ON_DOV_&lt;addressee&gt;_&lt;receiver&gt;_&lt;sender id&gt;_&lt;today
    /// yyyyMMdd&gt;_&lt;new GUID&gt;. Example: receiver 7702, no intermediary, legal sender INN
    /// 7702123456 and KPP 770201001 gives ON_DOV_7702_7702_7702123456770201001_ followed by the
    /// date and GUID. Returns null after adding a Critical error when required data is missing.
    /// </summary>
    private string BuildFileIDForDocumentExport()
    {
      var result = "ON_DOV";

      var kodNO = GetReceiverImnsCode();
      // The missing-receiver error is raised only when a stream exists; without one
      // GetReceiverImnsCode falls back to the imitated code, which is never empty.
      if (kodNO.IsNullOrEmpty() && fAccStream != null)
      {
        AddError(ErrorLevel.Critical, "В сведениях о комплекте отчетности не указана ИФНС, куда сдается отчетность. Выгрузка доверенности невозможна.");
        return null;
      }

      //--- вычисляем код адресата, например - межрайонной ИФНС (Статья 4 Приложения 3)
      string adresseeCode = null;
      // With an intermediary the addressee part is the intermediary's code and the receiver part
      // stays the inspectorate code, so the two parts differ.
      if (fSenderProps.IsIntermediatorPresent)
      {
        adresseeCode = fSenderProps.IntermediatorCode;
        if (adresseeCode.IsNullOrEmpty())
        {
          AddError(ErrorLevel.Critical, "Не указан код межрегиональной ИФНС. Выгрузка доверенности невозможна.");
          return null;
        }
      }
      else
        adresseeCode = kodNO;
      
      result += "_" + adresseeCode + "_" + kodNO;

      //------- отправитель - юрлицо или ип (Статья 3 Приложения 3)
      switch (fSenderProps.IntSenderData.Nature)
      {
        case PersonNature.LegalPerson:
          if (fSenderProps.IntSenderData.Inn.IsNullOrEmpty())
          {
            AddError(ErrorLevel.Critical, "В сведениях об отправителе не указан ИНН. Выгрузка доверенности невозможна.");
            return null;
          }
          if (fSenderProps.IntSenderData.Kpp.IsNullOrEmpty())
          {
            AddError(ErrorLevel.Critical, "В сведениях об отправителе не указан КПП. Выгрузка доверенности невозможна.");
            return null;
          }
          result += "_" + fSenderProps.IntSenderData.Inn
                    + fSenderProps.IntSenderData.Kpp;
          break;
        // A private person without an INN gets twelve zeros instead of an error.
        case PersonNature.PrivatePerson:
          if (fSenderProps.IntSenderData.Inn.NotNullOrEmpty())
            result += "_" + fSenderProps.IntSenderData.Inn;
          else
            result += "_" + "000000000000";
          break;
        default:
          AddError(ErrorLevel.Critical, "Не удается определить тип отправителя (юр- или физлицо). Выгрузка доверенности невозможна.");
          return null;
      }

      result += "_" + DateTime.Today.ToString("yyyyMMdd");
      result += "_" + Guid.NewGuid();
      return result;
    }

    /// <summary>
    /// Same layout as the document-export ID, but both code parts use the imitated code and a
    /// missing INN/KPP is zero-filled. Only an undeterminable taxpayer nature fails.
    /// </summary>
    private string BuildFileIDForCheckBySchema()
    {
      string result = "ON_DOV";

      //----- обрабатываем поля: код налогового органа отправителя и межрегиональной ИФНС
      string imnsCode = GetImitatedImnsCode();
      result += "_" + imnsCode + "_" + imnsCode;

      //----- обрабатываем поля: код типа отправителя и инн/кпп отправителя

      switch (fTaxpayer.Nature)
      {
        case PersonNature.LegalPerson:
          result += "_" + Stuff.CaseNullOrEmpty(fTaxpayer.Inn, "0000000000")
                    + Stuff.CaseNullOrEmpty(fTaxpayer.Kpp, "000000000");
          break;
        case PersonNature.PrivatePerson:
          result += "_" + Stuff.CaseNullOrEmpty(fTaxpayer.Inn, "000000000000");
          break;
        default:
          result += "_" + "0000000000" + "_" + "000000000";
          AddError(ErrorLevel.Critical, "Не удается определить тип доверителя (юр- или физлицо). Проверка доверенности невозможна.");
          return null;
      }

      //----- обрабатываем поля: дата создания файла и идентификатор файла

      result += "_" + DateTime.Today.ToString("yyyyMMdd");
      result += "_" + Guid.NewGuid();
      return result;
    }

    /// <summary>
    /// Root element: the file ID, the program version from Exporter and the fixed format version
    /// 5.02, then the single Документ child.
    /// </summary>
    private void BuildFileNode()
    {
      var exchangeVersion = Exporter.GetVersionStringForExport();
      fXml.OpenNode("Файл");
      //----- обязательные атрибуты узла Файл
      fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
      fXml.AddAttribute("ИдФайл", fFileID);
      fXml.AddAttribute("ВерсПрог", exchangeVersion);
      fXml.AddAttribute("ВерсФорм", "5.02");

      BuildDocumentNode();
      fXml.CloseNode("Файл");
    }

    private void BuildDocumentNode()
    {
      fXml.OpenNode("Документ");

      //----- обязательные атрибуты узла Документ
      fXml.AddAttribute("КНД", "1167005");
      // Recomputed here rather than taken from the ID. With an intermediary, the ID's second part
      // is the intermediary code, while КодНО is the receiver code.
      fXml.AddAttribute("КодНО", GetReceiverImnsCode());

      BuildWarrantNode();
      BuildOriginNode();
      BuildPrincipalNode();
      BuildAgentNode();
      // The child nodes are written in this fixed order; the witness block appears only when the
      // warrant has a witness.
      if (fWarrant.WitnessType != WarrantWitnessType.Absent)
        BuildWitnessNode();

      fXml.CloseNode();
    }

    private void BuildWarrantNode()
    {
      fXml.OpenNode("УчСвДов");

      // A non-blank warrant GUID, trimmed, takes precedence as the number; otherwise series and
      // number are used.
      if (fWarrant.WarrantGuid.NotNullOrWhiteSpace())
        fXml.AddAttribute("НомДовер", fWarrant.WarrantGuid.XTrim());
      else
        fXml.AddAttribute("НомДовер", fWarrant.SeriesAndNumber());

      fXml.AddAttribute("ДатаНач", fWarrant.BegDate.StableToString());
      fXml.AddAttributeN("ДатаОкон", fWarrant.EndDate.StableToString());

      fXml.CloseNode();
    }

    /// <summary>
    /// Сведения о доверителе
    /// </summary>
    private void BuildOriginNode()
    {
      // The subject record is chosen by the taxpayer's nature. Any other nature leaves СвПредст
      // empty.
      fXml.OpenNode("СвПредст");

      IntWarSubject subj = null;
      switch (fTaxpayer.Nature)
      {
        case PersonNature.LegalPerson:
          subj = IntWarSubject.CreateFromWarrantSubjectRecord(fWarrant.LRepresent);
          BuildLPDataNode("НПЮЛ", subj);
          break;

        case PersonNature.PrivatePerson:
          subj = IntWarSubject.CreateFromWarrantSubjectRecord(fWarrant.NRepresent);
          BuildNPDataNode("НПФЛ", subj);
          break;
      }

      fXml.CloseNode();
    }

    /// <summary>
    /// Сведения о представителе
    /// </summary>
    private void BuildPrincipalNode()
    {
      // Both principal records are converted up front, because a legal principal may also carry a
      // natural-person part.
      var princType = fWarrant.PrincipalType;
      var pNature = fWarrant.GetPrincipalNature();
      var intLPrincipal = IntWarSubject.CreateFromWarrantSubjectRecord(fWarrant.LPrincipal);
      var intNPrincipal = IntWarSubject.CreateFromWarrantSubjectRecord(fWarrant.NPrincipal);

      fXml.OpenNode("СвДовер");

      // "1" means no principal, and then no СвЮЛФЛ node is written. Holder-of-power types give
      // "2", general-agent types give "3", and any other type writes no ПрДов attribute.
      if (princType == WarrantPrincipalType.NoPrincipal)
        fXml.AddAttribute("ПрДов", "1");
      else
      {
        switch (princType)
        {
          case WarrantPrincipalType.LHolderOfPower:
          case WarrantPrincipalType.NHolderOfPower:
            fXml.AddAttribute("ПрДов", "2");
            break;
          case WarrantPrincipalType.LGeneralAgent:
          case WarrantPrincipalType.NGeneralAgent:
            fXml.AddAttribute("ПрДов", "3");
            break;
        }

        fXml.OpenNode("СвЮЛФЛ");
        switch (pNature)
        {
          case PersonNature.LegalPerson:
            BuildLPDataNode("ЮЛ", intLPrincipal);
            // For a legal principal the ФЛ block is added only when the natural-person record has
            // a surname, name, patronymic or INN.
            if (IsNPSubjectPresent(intNPrincipal))
              BuildNPDataNode("ФЛ", intNPrincipal);
            break;

          case PersonNature.PrivatePerson:
            BuildNPDataNode("ФЛ", intNPrincipal);
            break;
        }

        fXml.CloseNode();
      }

      fXml.CloseNode();
    }

    private void BuildAgentNode()
    {
      fXml.OpenNode("СвУпПред");

      BuildPowersNodes();
      BuildAgentDataNode();

      fXml.CloseNode();
    }

    private void BuildAgentDataNode()
    {
      fXml.OpenNode("СвПред");

      // Organisation data comes from LAgent for a legal agent, or from LRepresent when the agent
      // is warrant-driven and the taxpayer is a legal person. NAgent adds no organisation block.
      switch (fWarrant.AgentType)
      {
        case WarrantAgentType.LAgent:
          fXml.OpenNode("СвОрг");

          fXml.AddAttribute("НаимОрг", fWarrant.LAgent.FullName);
          fXml.AddAttribute("ИННЮЛ", fWarrant.LAgent.Inn);
          fXml.AddAttribute("КПП", fWarrant.LAgent.Kpp);
          fXml.AddAttributeN("ОГРН", fWarrant.LAgent.Ogrn);

          fXml.CloseNode();
          break;

        //----- eсли представитель - ЮЛ, заполняем только случай 
        //----- когда представтель - юлицо, при этом доверителем является также ЮЛ,
        //----- в этом случае Doverit и Povereju должны быть равны
        case WarrantAgentType.WarrantDriven:
          if (fTaxpayer.Nature == PersonNature.LegalPerson)
          {
            fXml.OpenNode("СвОрг");

            fXml.AddAttribute("НаимОрг", fWarrant.LRepresent.FullName);
            fXml.AddAttribute("ИННЮЛ", fWarrant.LRepresent.Inn);
            fXml.AddAttribute("КПП", fWarrant.LRepresent.Kpp);
            fXml.AddAttributeN("ОГРН", fWarrant.LRepresent.Ogrn);

            fXml.CloseNode();
          }
          break;

        case WarrantAgentType.NAgent:
          break;
      }

      // The natural-person block is always written from NAgent, whatever the agent type.
      BuildNPDataNode("СведФизЛ", IntWarSubject.CreateFromWarrantSubjectRecord(fWarrant.NAgent));
      fXml.CloseNode();
    }

    private void BuildPowersNodes()
    {
      // Codes are gathered from all places, de-duplicated and sorted. Example: 07, 01, 07 gives
      // ПрОблПолн 01 then 07. If 99 is among them, only 99 is written, so 07, 99 gives just 99.
      if (fWarrant.Powers.Places != null)
      {
        List<string> pairs =
          fWarrant.Powers.Places
                  .SelectMany(x => x.Codes)
                  .Select(x => x.Code)
                  .Distinct()
                  .OrderBy(x => x).ToList();
        if (pairs.Contains("99"))
          pairs = new List<string> { "99" };

        foreach (var item in pairs)
          fXml.SimpleNode("ПрОблПолн", item);

      }
    }
    
    private void BuildWitnessNode()
    {
      fXml.OpenNode("Удостов");

      // A legal-person witness adds the organisation block; the СвФизЛиц block from NWitness
      // follows in every case.
      if (fWarrant.WitnessType == WarrantWitnessType.LegalPerson)
      {
        fXml.OpenNode("СвОрган");

        fXml.AddAttribute("НаимОрг", fWarrant.LWitness.FullName);
        fXml.AddAttribute("ИННЮЛ", fWarrant.LWitness.Inn);
        fXml.AddAttribute("КПП", fWarrant.LWitness.Kpp);
        fXml.AddAttributeN("ОГРН", fWarrant.LWitness.Ogrn);

        fXml.CloseNode();
      }

      //----- Сведения о физлице, удостоверившем полномочия
      fXml.OpenNode("СвФизЛиц");
      fXml.AddAttributeN("ИННФЛ", fWarrant.NWitness.Inn);

      fXml.OpenNode("ФИО");
      fXml.AddAttribute("Фамилия", fWarrant.NWitness.Surname);
      fXml.AddAttribute("Имя", fWarrant.NWitness.Name);
      fXml.AddAttributeN("Отчество", fWarrant.NWitness.Patronymic);
      fXml.CloseNode();

      fXml.CloseNode();

      fXml.CloseNode();
    }

    private void BuildLPDataNode(string aNodeName, IntWarSubject aSubject)
    {
      bool isOgrnDataPresent = false;
      fXml.OpenNode(aNodeName);

      //----- обязательные атрибуты узла
      fXml.AddAttribute("НаимОрг", aSubject.FullName);
      fXml.AddAttribute("ИННЮЛ", aSubject.Inn);
      fXml.AddAttribute("КПП", aSubject.Kpp);

      // ОГРН is written when the subject has one, or when the warrant has a 05, 06 or 07 power
      // code; in that second case it goes through AddAttribute even with an empty value.
      if (aSubject.Ogrn.NotNullOrEmpty())
        isOgrnDataPresent = true;
      else if (Has567Permissions())
        isOgrnDataPresent = true;

      if (isOgrnDataPresent)
        fXml.AddAttribute("ОГРН", aSubject.Ogrn);

      //----- заполняем подстановку для СвРукОрг

      fXml.OpenNode("СвРукОрг");

      fXml.AddAttributeN("ИННФЛ", aSubject.LeaderInn);
      fXml.OpenNode("ФИО");
      fXml.AddAttribute("Фамилия", aSubject.LeaderSurname);
      fXml.AddAttribute("Имя", aSubject.LeaderName);
      fXml.AddAttributeN("Отчество", aSubject.LeaderPatronymic);
      fXml.CloseNode();  //---- закрыли ФИО

      fXml.CloseNode();  //---- закрыли СвРукОрг
      fXml.CloseNode(aNodeName);
    }

    /// <summary>
    /// Optional attributes use AddAttributeN; ФИО and the identity document (УдЛичн) are always
    /// written, so aSubject.Passport must be non-null.
    /// </summary>
    private void BuildNPDataNode(string aNodeName, IntWarSubject aSubject)
    {
      fXml.OpenNode(aNodeName);

      fXml.AddAttributeN("ИННФЛ", aSubject.Inn);
      fXml.AddAttributeN("ОГРНИП", aSubject.Ogrn);
      fXml.AddAttributeN("Гражданство", aSubject.Citizenship.NumberCode);
      fXml.AddAttributeN("ДатаРожд", aSubject.BirthDate.StableToString());

      fXml.OpenNode("ФИО");
      fXml.AddAttribute("Фамилия", aSubject.Surname);
      fXml.AddAttribute("Имя", aSubject.Name);
      fXml.AddAttributeN("Отчество", aSubject.Patronymic);
      fXml.CloseNode();  //---- закрыли ФИО

      BuildPassportNode("УдЛичн", aSubject.Passport);

      fXml.CloseNode(aNodeName);
    }

    private void BuildPassportNode(string aNodeName, Certificate aPassport)
    {
      fXml.OpenNode(aNodeName);

      fXml.AddAttribute("КодВидДок", aPassport.Type.Code);
      // Series and number are joined with a space into one attribute value.
      fXml.AddAttribute("СерНомДок", aPassport.Series.Combine(" ", aPassport.Number));
      fXml.AddAttribute("ДатаДок", aPassport.IssueDate.StableToString());
      fXml.AddAttribute("ВыдДок", aPassport.IssureOrg);

      fXml.CloseNode(aNodeName);
    }


    /// <summary>
    /// Scans every code of every place and stops at the first 05, 06 or 07; null Places gives
    /// false.
    /// </summary>
    private bool Has567Permissions()
    {
      if (fWarrant.Powers.Places != null)
      {
        foreach (var exchangeTrustSectionItefDov in fWarrant.Powers.Places)
        {
          foreach (var exchPower in exchangeTrustSectionItefDov.Codes)
          {
            switch (exchPower.Code)
            {
              case "05":
              case "06":
              case "07":
                return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// ExportDocument reads the FNS receiver code from the stream, with forms 1067 and 1071
    /// overridden to 0023. CheckBySchema always imitates the code. ExportAlone imitates it when
    /// there is no stream, which is the state PrepareForStandaloneExport leaves.
    /// </summary>
    private string GetReceiverImnsCode()
    {
      string result = null;

      switch (fAction)
      {
        case EnAction.ExportDocument:
          result = fAccStream.ReceiverCodeOfType(StateAgencyType.Fns);

          //--- может быть особая ситуация для мелких юр. лиц (род. подразделение)

          if (fDoc != null && IsRequiringImns0023(fDoc.DocForm.FormNum))
            result = "0023";
          break;

        case EnAction.CheckBySchema:
          result = GetImitatedImnsCode();
          break;

        case EnAction.ExportAlone:
          if (fAccStream != null)
            result = fAccStream.ReceiverCodeOfType(StateAgencyType.Fns);
          else
            result = GetImitatedImnsCode();
          break;
      }

      return result;
    }

    private static bool IsRequiringImns0023(int aDocFormNum)
    {
      switch (aDocFormNum)
      {
        case 1067: // Утверждена приказом ФНС России от 21.03.2014 N ММВ-7-3/141@ (в ред. Приказов ФНС России от 25.07.2014 N ММВ-7-3/387@, от 24.12.2014 N ММВ-7-3/656@)
        case 1071: // Утверждена приказом ФНС России от 09.07.2015г. N ММВ-7-3/311@
          return true;
      }
      return false;
    }

    /// <summary>
    /// имитирует Код Налогового органа, имитация - по первым 4 значениям КПП
    /// </summary>
    /// <returns>код Налогового органа</returns>
    private string GetImitatedImnsCode()
    {
      // Example: KPP 770201001 gives 7702. A KPP shorter than four characters or null falls back
      // to the INN's first four characters, and failing that to 7701, so the result always has
      // four characters.
      string imnsField = null;
      if (fTaxpayer != null)
      {
        imnsField = Stuff.Left(fTaxpayer.Kpp, 4);
        if (imnsField.XLength() != 4)
          imnsField = Stuff.Left(fTaxpayer.Inn, 4);
      }

      if (imnsField.XLength() != 4)
        imnsField = "7701";

      return imnsField;
    }



    /// <summary>
    /// Records the schema name on the result, then runs the check in CheckFileByVsax, which writes
    /// its findings into fErrors.
    /// </summary>
    private void CheckExportedFileBySchema(string aFileName)
    {
      var schema = cWarrantSchemaFileName;
      if (fFileResult != null)
      {
        fFileResult.Schema = schema;
        fFileResult.SchemaCheckMethod = SchemaCheckMethod.NoCheck;
      }

      var folder = TemplateProvider.GetSchemaFilesFolder();
      var schemaFile = Path.Combine(folder, schema);

      SchemaChecker.CheckFileByVsax(aFileName, schemaFile, false, fErrors, null);
    }

    private bool IsNPSubjectPresent(IntWarSubject aSubject)
    {
      if (aSubject.Surname.NotNullOrEmpty())
        return true;
      if (aSubject.Name.NotNullOrEmpty())
        return true;
      if (aSubject.Patronymic.NotNullOrEmpty())
        return true;
      if (aSubject.Inn.NotNullOrEmpty())
        return true;
      
      return false;
    }

    private bool IsNPSubjectPresent(WarrantSubject aSubject)
    {
      if (aSubject.Surname.NotNullOrEmpty())
        return true;
      if (aSubject.Name.NotNullOrEmpty())
        return true;
      if (aSubject.Patronymic.NotNullOrEmpty())
        return true;
      if (aSubject.Inn.NotNullOrEmpty())
        return true;

      return false;
    }

    /// <summary>
    /// Only constructs the exception; the caller decides whether to throw it.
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
    /// Errors are dropped when no error list has been attached yet; every Prepare method attaches
    /// one before DoExport runs.
    /// </summary>
    private void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
    {
      if (fErrors != null)
        fErrors.Add(aLevel, aMessage, "", aFlags, null, 0, 0);
    }

    /// <summary>
    /// Internal wrapper over AddError with the same arguments.
    /// </summary>
    internal void LogError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
    {
      AddError(aLevel, aMessage, aFlags);
    }
  }
}
