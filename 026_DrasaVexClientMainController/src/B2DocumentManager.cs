/*
 * Coordinates the client-side life of report documents: it creates and instantiates them from XML
 * templates, opens them into document forms, and corrects, deletes, closes, validates and changes
 * their status. Most operations on a stored document follow the same order: take a lock through
 * LockDocumentCommand, run a server command, then release the lock in a finally block. Open
 * reports live in shared static registries (B2StandardReport.ListReport,
 * B2BindingContainer.Instance, B2KeyBindingContainer), which the lookup, save and close methods
 * search by report or document id as strings. Two nested classes handle printing and status
 * changes, and a background task stores a zipped raw export of a document as an attachment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Data;

using Csla;
using Csla.Data;

using Unity;

using NLog;

using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Exceptions;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.Security.Context;
using User = DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.TaxPayer.Info;

using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternRow;

namespace DrasaVex.Client.Main.Controller
{
  /// <summary>
  /// Implements IB2DocumentManager mostly as a façade. Many members forward straight to static
  /// containers or server commands. The open, correct, delete and obsolete-form paths add locking,
  /// user prompts and cleanup. Instance state is limited to the logger and the Unity container.
  /// </summary>
  public class B2DocumentManager : Module.Interface.IB2DocumentManager
  {
    readonly Logger _logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Resolved once per manager instance from the global service locator. IDocCollabManager,
    /// INewEvent, IKElite and IObsoleteDocFormService are resolved from it only at the point of
    /// use.
    /// </summary>
    readonly global::Unity.IUnityContainer _container = CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>();

    #region B2NDictionary and etc
    public IB2NDictionary GetB2NDictionary(int docFormNum, string dictName)
    { return DrasaVex.Client.Main.Controller.Bindings.B2DictionaryContainer.GetB2NDictionary(docFormNum, dictName); }

    /// <summary>
    /// Looks the key up first as a plain pattern, then as a grid pattern, then as a row pattern,
    /// and returns the delimiter of the first one found. When none of the three exists it returns
    /// string.Empty rather than null.
    /// </summary>
    public string GetB2NPatternDelimeter(string reportId, string keyPattern)
    {
      var pt = PatternDialog.B2PatternList.Instance.GetPattern(reportId, keyPattern);
      if (pt != null)
        return pt.Header.Delimiter;

      var pg = PatternDialog.B2PatternList.Instance.GetPatternGrid(reportId, keyPattern);
      if (pg != null)
        return pg.Header.Delimiter;

      var pr = PatternDialog.B2PatternList.Instance.GetPatternRow(reportId, keyPattern);
      if (pr != null)
        return pr.Header.Delimiter;

      return string.Empty;
    }

    public void FillDictionaryCell(string reportId, List<string> parts = null)
    {
      // Fetches the report's key-binding container with -1 as the second argument, the same call
      // GetKeyBindingContainer makes. A null parts list is passed on unchanged.
      var k = Bindings.B2KeyBindingContainer.GetContainer(reportId, -1);
      k.FillDictionaryCell(parts);
    }

    /// <summary>
    /// Returns true when the open report's part holds data: at least one binding whose key starts
    /// with the first two characters of partCode, is not deleted, temporary or precalculated, and
    /// has a non-null, non-empty value. For partCode "R3_1" the prefix is "R3", so every binding
    /// key beginning with "R3" is examined. A partCode shorter than two characters makes Substring
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public bool IsEmptyPart(Guid reportId, string partCode)
    {
        var k = Bindings.B2KeyBindingContainer.GetContainer(reportId.ToString(), -1);
        return k.Bindings.Any(b => b.Key.StartsWith(partCode.Substring(0, 2)) &&
                              !b.Value.IsDeleted && !b.Value.IsTemp && b.Value.Value != null && b.Value.Value != "" && !b.Value.IsPrecalculateValue);
    }

    /// <summary>
    /// Checks the part against the stored document by document id, through a server command, rather
    /// than against an open report's bindings.
    /// </summary>
    public bool IsEmptyPartDb(Guid docId, string partCode)
    {
      return IsEmptyPartCommand.Execute(docId, partCode);
    }

    public void ClearPart(Guid docId, string partCode)
    {
      ClearPartCommand.Execute(docId, partCode);
    }

    /// <summary>
    /// The import wrappers in this group pass their arguments unchanged to the matching server
    /// command, keyed by document id. addSheet defaults to true in each overload that takes it.
    /// </summary>
    public void ImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true)
    {
      ImportDynamicSheetCommand.Execute(docId, partCode, rowGroupCode, listValues, addSheet);
    }

    public void PartialImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true)
    {
      PartialImportDynamicSheetCommand.Execute(docId, partCode, rowGroupCode, listValues, addSheet);
    }

    public void PartialImportCrsSheet(Guid docId, Dictionary<string, string> listValues)
    {
      PartialImportCrsSheetCommand.Execute(docId, listValues);
    }

    // при корректирующих отчетах
    public void EncorePartialImportDynamicSheet(Guid docId, string partCode, List<string> rowGroupCode, Dictionary<string, string> listValues, bool addSheet = true)
    {
      EncorePartialImportDynamicSheetCommand.Execute(docId, partCode, rowGroupCode, listValues, addSheet);
    }

    public void EncorePartialImportCrsSheet(Guid docId, Dictionary<string, string> listValues)
    {
      EncorePartialImportCrsSheetCommand.Execute(docId, listValues);
    }

    public void UpdateImportCrsSheet(Guid docId, Dictionary<string, string> listValues)
    {
      UpdateImportCrsSheetCommand.Execute(docId, listValues);
    }

    // Для реализации КДЛ, в которых в одном документе могут присутствовать страницы
    // с датой и без нее при корректирующих отчетах
    public B2ReportPart CreateDynamicSheet(string keyTemplate, int numSheet, string reportId, bool isCreateDynamicDate = true)
    {
      return B2StandardReport.CreateDynamicSheet(keyTemplate, numSheet, reportId, isCreateDynamicDate);
    }

    /// <summary>
    /// Returns null when the parameters built from the document id report that the document does
    /// not exist. Otherwise it constructs a B2StandardReport from them and returns its Instance.
    /// aWorkMode defaults to 1, while CreateFormDocument sets 2 for read-only and 0 for editable
    /// opening.
    /// </summary>
    public B2Report LoadB2Report(Guid docId, short aWorkMode = 1)
    {
      var rp = new ReportParams(docId.ToString()) { WorkMode = aWorkMode };
      if (rp.IsNonExists)
        return null;

      var rep = new B2StandardReport(rp);
      return rep.Instance;
    }

    /// <summary>
    /// Creates a correction of the slot's document and returns the new document id. It returns
    /// Guid.Empty when the slot has no document, correction is not allowed, the document is gone,
    /// or another lock holds it. The exclusive-write lock covers only the CorrectReportCommand call
    /// and is released in finally, so an exception from the command does not leave the document
    /// locked.
    /// </summary>
    public Guid CorrectReport(NavigatorReportSlotInfo slotInfo, bool copyPrevData, string parts = null)
    {
      if (slotInfo.DocumentId == null)
        return Guid.Empty;

      if (!CanCorrectReportCommand.Execute(slotInfo.DocumentId.Value))
        return Guid.Empty;

      // Starts as Guid.Empty so the finally block has an id to pass to UnlockDocumentCommand even
      // when the switch returns before a lock was obtained.
      Guid? lockId = Guid.Empty;

      try
      {
        LockDocumentCommand tryLock = LockDocumentCommand.Execute(slotInfo.DocumentId.Value, LockDocumentCommand.LockDocumentType.ExclusiveWrite);
        switch (tryLock.LockResult)
        {
          case LockDocumentCommand.LockDocumentResult.Success:
            lockId = tryLock.Id;
            break;
          case LockDocumentCommand.LockDocumentResult.DocumentNotFount:
            XtraMessageBox.Show("Документ не найден, возможно он удален другим пользователем.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return Guid.Empty;
          case LockDocumentCommand.LockDocumentResult.Locked:
            XtraMessageBox.Show(LockDocumentCommand.GetLockMessageCorrect(tryLock.LockInfo), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return Guid.Empty;
        }

        // Параметр "Корректировать с данными предыдущей корректировки".
        return CorrectReportCommand.Execute(slotInfo.DocumentId.Value, copyPrevData, parts); 
      }
      finally
      {
        UnlockDocumentCommand.Execute(slotInfo.DocumentId.Value, Environment.UserName, Environment.MachineName, lockId);
      }
    }

    /// <summary>
    /// Same flow as the slot overload, but it takes the document id directly and so has no
    /// null-document check.
    /// </summary>
    public Guid CorrectReport(Guid docId, bool copyPrevData, string parts = null)
    {
      if (!CanCorrectReportCommand.Execute(docId))
        return Guid.Empty;

      Guid? lockId = Guid.Empty;

      try
      {
        LockDocumentCommand tryLock = LockDocumentCommand.Execute(docId, LockDocumentCommand.LockDocumentType.ExclusiveWrite);
        switch (tryLock.LockResult)
        {
          case LockDocumentCommand.LockDocumentResult.Success:
            lockId = tryLock.Id;
            break;
          case LockDocumentCommand.LockDocumentResult.DocumentNotFount:
            XtraMessageBox.Show("Документ не найден, возможно он удален другим пользователем.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return Guid.Empty;
          case LockDocumentCommand.LockDocumentResult.Locked:
            XtraMessageBox.Show(LockDocumentCommand.GetLockMessageCorrect(tryLock.LockInfo), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return Guid.Empty;
        }

        return CorrectReportCommand.Execute(docId, copyPrevData, parts);
      }
      finally
      {
        UnlockDocumentCommand.Execute(docId, Environment.UserName, Environment.MachineName, lockId);
      }
    }

    /// <summary>
    /// Creates a new stored document instance for the slot from its form templates and returns its
    /// id, or Guid.Empty when either template file is missing. When the slot already has a
    /// document, the new instance takes that document's unit and the next instance number.
    /// isCopyData is passed on to the instantiate command and also decides the separate data copy
    /// for CRS big-data forms.
    /// </summary>
    public Guid InstantiateReport(NavigatorReportSlotInfo slotInfo, bool isCopyData = false, int firstYearInTree = 0)
    {
      DocFormInfoList docFormsList = DocFormInfoList.GetHistoryForDocType(slotInfo.DocFormTypeId, firstYearInTree);
      string docFormNum = slotInfo.DocFormNum;
      Guid? docFormId = slotInfo.DocFormId;
      // When the form history holds more than one version, the one with the latest BeginDate
      // replaces the slot's form number and form id. With a single entry the slot's own values are
      // kept. The template paths below use the chosen number.
      if (docFormsList.Count > 1)
      {
        var df = docFormsList.OrderByDescending(o => o.BeginDate).FirstOrDefault();
        if (df != null)
        {
          docFormNum = df.FormNum.ToString();
          docFormId = df.Id.Value;
        }
      }

      string main = GetMainTemplatePathByNum(docFormNum);
      string additional = GetAdditionalTemplatePathByNum(docFormNum);

      // Both the main template and its _B2N companion must exist, checked for the possibly
      // replaced docFormNum.
      if (!File.Exists(main) || !File.Exists(additional))
      {
        XtraMessageBox.Show("Шаблон документа не найден.", "Ошибка",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        return Guid.Empty;
      }

      var rp = new ReportParams
      {
        IsNew = true,
        VisibleAll = B2LocalContext.IsVisibleAll,
        IsTested = B2LocalContext.IsTestReport,
        MainTemplate = main,
        AddTemplate = additional,
        Readonly = false,
        DocTypeId = slotInfo.DocFormTypeId.ToString(),
        DocFormCaption = slotInfo.ReportSlotName,
        IsTestMode = false,
        TaxPayerId = slotInfo.TaxPayerId.ToString(),
        DocFormNum = docFormNum,
        ReportStreamId = slotInfo.ReportStreamId,
        PeriodId = slotInfo.PeriodId,
        DocFormId = docFormId ?? Guid.Empty,
        InstanceNumber = 1
      };

      // For a slot that already has a document, the unit comes from that document and the instance
      // number is one more than GetInstanceNoCommand returns, so 2 becomes 3. Otherwise
      // InstanceNumber stays 1.
      if (slotInfo.DocumentId != null)
      {
        rp.UnitDefault = Csla.DataPortal.Fetch<DocumentInfo>(new DocumentInfoCriteria(slotInfo.DocumentId.Value)).Unit;
        rp.InstanceNumber = Domain.Document.Command.GetInstanceNoCommand.Execute(slotInfo.DocumentId.Value) + 1;
      }

      var rep = new B2StandardReport(rp);
      // The document's own InstanceNumber is copied from the parameters before BeforeInstantiate,
      // so the document passed to InstantiateDocCommand carries the computed number.
      rep.Document.InstanceNumber = rp.InstanceNumber;
      
      rep.BeforeInstantiate();

      Guid docId = Domain.Document.Command.InstantiateDocCommand.Execute(rep.Document, slotInfo.DocumentId, isCopyData);

      // For forms that TemplateUtils.IsOfrCrsBigData selects, data is copied by a separate command
      // after instantiation. The prefix passed is "RU", then the four-digit year of PeriodBegin, a
      // dash, the taxpayer's INN and another dash. With isCopyData true, the slot must have both a
      // taxpayer id and a document id, because .Value throws InvalidOperationException on a null
      // Nullable.
      if (TemplateUtils.IsOfrCrsBigData(docFormNum))
      {
        if (isCopyData)
        {
          var taxpayer = Csla.DataPortal.Fetch<TaxPayerInfo>(slotInfo.TaxPayerId.Value);

          Domain.CrsDocument.Command.CopyCrsDataCommand.Execute(
            slotInfo.DocumentId.Value, 
            docId, 
            new List<OneString>(), 
            "RU" + slotInfo.PeriodBegin.ToString("yyyy") + "-" + taxpayer.Inn + "-", 
            CrsList.CrsBigDataInstanceNotCells);
        }
      }

      // The report that was built only to produce the document is passed to ClearReport by its
      // report id before the new document id is returned.
      B2StandardReport.ClearReport(rep.ReportId);

      return docId;
    }

    /// <summary>
    /// Joins the startup folder, the configured main-template folder and the form number with
    /// backslashes. For docFormNum "1234" this gives
    /// &lt;startup&gt;\&lt;MainTemplatePath&gt;\1234.xml.
    /// </summary>
    private string GetMainTemplatePathByNum(string docFormNum)
    {
      return Application.StartupPath + @"\" + Core.Properties.Settings.Default.MainTemplatePath + @"\" + docFormNum + ".xml";
    }

    /// <summary>
    /// Same layout under AddTemplatePath with a _B2N suffix, so "1234" gives 1234_B2N.xml.
    /// </summary>
    private string GetAdditionalTemplatePathByNum(string docFormNum)
    {
      return Application.StartupPath + @"\" + Core.Properties.Settings.Default.AddTemplatePath + @"\" + docFormNum + "_B2N.xml";
    }

    /// <summary>
    /// Opens the slot's document, or creates one when the slot has none, in a FormDocument and
    /// returns it. The object result carries three outcomes. The form comes back on success. Null
    /// comes back when opening is refused: a debug-only form outside debug mode, missing templates,
    /// a test document over an existing one, or cell-key-only mode for a new document. True comes
    /// back when the user declines creation or the lock step ends without opening. On any
    /// exception, a lock recorded in rp.LocId is released before the exception is rethrown.
    /// </summary>
    public object CreateFormDocument(SplashScreenManager splashMan, NavigatorReportSlotInfo reportSlot, Form mdiParent = null, bool isReadonly = true, Guid navigatorId = default(Guid), bool askQuestion = true)
    {
      UserInterface.FormDocument doc = null;

      // Экран ожидания при открытии документа
      if (splashMan == null)
        splashMan = new SplashScreenManager(typeof(UserInterface.SpecialForm.WaitDataLoadForm));
        
      if (TemplateUtils.IsOnlyDebug(reportSlot.DocFormNum))
      {
        if (!B2LocalContext.IsDebug)
        {
          XtraMessageBox.Show("Документ находится в разработке.", "Сообщение",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
          return null;
        }
      }

      ReportParams rp = null;
      B2StandardReport report = null;

      try
      {
        // The period is fetched first because PeriodStart and PeriodEnd require its BeginDate and
        // EndDate to have values.
        ReportPeriodInfo rpInfo = Csla.DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(reportSlot.PeriodId));

        string main = GetMainTemplatePathByNum(reportSlot.DocFormNum);
        string additional = GetAdditionalTemplatePathByNum(reportSlot.DocFormNum);

        if (!File.Exists(main) || !File.Exists(additional))
        {
          XtraMessageBox.Show("Шаблон документа не найден.", "Ошибка",
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
          return null;
        }

        // An InProgress or NotExist document opens editable only when isReadonly is false and
        // cell-key-only display is off. Every other status opens read-only.
        rp = new ReportParams
               {
                 IsNew = reportSlot.DocumentId == null,
                 VisibleAll = B2LocalContext.IsVisibleAll,
                 IsTested = B2LocalContext.IsTestReport,
                 OnlyKeys = B2LocalContext.ShowOnlyCellkey,
                 MainTemplate = main,
                 AddTemplate = additional,
                 Status = (int)reportSlot.DocStatus,
                 Readonly = ((reportSlot.DocStatus != DocumentStatus.InProgress) && (reportSlot.DocStatus != DocumentStatus.NotExist)) || isReadonly || B2LocalContext.ShowOnlyCellkey,
                 DocTypeId = reportSlot.DocFormTypeId.ToString(),
                 DocFormCaption = reportSlot.ReportSlotName,
                 Knd = reportSlot.KndCode,
                 IsTestMode = false,
                 TaxPayerId = reportSlot.TaxPayerId.ToString(),
                 SubjectId = Csla.DataPortal.Fetch<TaxPayerInfo>(reportSlot.TaxPayerId.Value).SubjectId,
                 ExportFormatType = reportSlot.ExportFormatType,
                 DocFormNum = reportSlot.DocFormNum,
                 DocFormId = reportSlot.DocFormId,
                 PeriodId = reportSlot.PeriodId,
                 ReportStreamId = reportSlot.ReportStreamId,
                 CorrectionNumber = reportSlot.CorrectionNumber ?? 0,
                 InstanceNumber = reportSlot.InstanceNumber ?? 0,
                 UnitDefault = Csla.DataPortal.Fetch<DocTypeInfo>(reportSlot.DocFormTypeId).UnitDefault,
                 PossibleAtt = Csla.DataPortal.Fetch<DocFormInfo>(reportSlot.DocFormId).AttachmentsSet,
                 PeriodStart = rpInfo.BeginDate.Value,
                 PeriodEnd = rpInfo.EndDate.Value,
                 NavigatorId = navigatorId
               };

        // WorkMode is derived here, before any lock step: 2 for read-only and 0 for editable.
        rp.WorkMode = (short)(rp.Readonly ? 2 : 0);

        if (reportSlot.DocumentId != null)
        {
          rp.DocId = reportSlot.DocumentId.ToString();

          // An existing document cannot be reopened as a test document. The user is told to delete
          // it first, and the method returns null.
          if (rp.IsTested) {
            XtraMessageBox.Show("Для создания тестового документа необходимо предварительно удалить существующий документ.", "Документ уже существует.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
          }

          // The lock type defaults to SharedRead for read-only opening and ExclusiveWrite for
          // editing. The collaboration check below can replace it.
          if (!rp.IsNew)
          {
            var noLockList = new List<LockDocumentCommand.LockDocumentType>();

            LockDocumentCommand.LockDocumentType checkLockType =
                rp.Readonly ? LockDocumentCommand.LockDocumentType.SharedRead : LockDocumentCommand.LockDocumentType.ExclusiveWrite;

            // Проверка, нужно ли открывать документ на коммуникации на полный доступ.
            if (B2LocalContext.IsDebug && User.SC.Obj.IsSecurityOn) // Под дебагом так можно проверять. В целом документоориентированные полномочия включаются всегда.
            {
              IDocCollabManager dcm = _container.Resolve<IDocCollabManager>();

              bool bb = dcm.IsBlocked(new Guid(rp.DocId));

              if (bb) // документ заблокирован на подачу в коммуникации
              {
                rp.MultiEditor = dcm.GetReasponseInfo(new Guid(rp.DocId)).UserId; // кто ответственный

                if (dcm.IsCurrentResponsible(new Guid(rp.DocId))) // ответственный - текущий пользователь
                {
                  checkLockType = LockDocumentCommand.LockDocumentType.ExclusiveWrite; // мульти-правки будут отключены
                  noLockList.Add(LockDocumentCommand.LockDocumentType.ExclusiveWrite);
                }
                else
                {
                  checkLockType = LockDocumentCommand.LockDocumentType.SharedMultiEdit; // надо ссылаться на чужую блокировку
                  rp.MultiWrite = true;
                }
              }
            }
            // установка блокировки (статусы Open, SheetsExtended, WithChecks)
            LockDocumentCommand tryLock = LockDocumentCommand.Execute(reportSlot.DocumentId.Value, checkLockType, noLockList);
            // Success stores the lock id in rp.LocId, which both catch blocks test to decide
            // whether a lock must be released.
            switch (tryLock.LockResult)
            {
              case LockDocumentCommand.LockDocumentResult.Success:
                rp.LocId = tryLock.Id;
                break;
              case LockDocumentCommand.LockDocumentResult.DocumentNotFount:
                XtraMessageBox.Show(LockDocumentCommand.GetNotFoundMessageDefault(), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returns true, not null, after the not-found warning, the same outcome as a
                // declined prompt.
                return true;
              case LockDocumentCommand.LockDocumentResult.Locked:
                // On a conflicting lock the user can open read-only instead. Yes sets Readonly,
                // takes a SharedRead lock and stores its id. No returns true without opening.
                DialogResult dr = XtraMessageBox.Show(LockDocumentCommand.GetLockMessageOpenReadonly(tryLock.LockInfo), "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                  rp.Readonly = true;
                  tryLock = LockDocumentCommand.Execute(reportSlot.DocumentId.Value, LockDocumentCommand.LockDocumentType.SharedRead);
                  rp.LocId = tryLock.Id;
                  break;
                }
                return true;
            }
          }
        }
        else
        {
            // For a new document, cell-key-only mode blocks creation. With askQuestion set, a No
            // answer returns true.
            if (rp.OnlyKeys)
            {
              OiDialogs.ErrorMsgBox("Отключите режим показа только ключей ячеек", "Создание документа");
              return null;
            }

            if ((askQuestion) && (XtraMessageBox.Show("Создать документ этой отчетной формы?", "Создание документа",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
              return true;

          // Экран ожидания при открытии документа
          if ((splashMan != null) && (splashMan.IsSplashFormVisible))
          {
            splashMan.CloseWaitForm();
            splashMan.ShowWaitForm();
          }
        }

        // Cancellation from the wait form is checked before and after loading. Throwing
        // B2CancelByUserException routes to the first catch, which releases the lock and clears
        // the report.
        if (B2LocalContext.WaitFormLocker.IsCanceled)
          throw new B2CancelByUserException();

        report = LoadReportFromDb(splashMan, rp);

        if (B2LocalContext.WaitFormLocker.IsCanceled)
          throw new B2CancelByUserException();
        
        // Экран ожидания при открытии документа
        if ((splashMan != null) && (splashMan.IsSplashFormVisible))
          splashMan.CloseWaitForm();

        // The form is built only after the splash is closed. With an MDI parent, it opens
        // maximized inside it.
        doc = new UserInterface.FormDocument(report);

        if (mdiParent != null)
        {
          doc.MdiParent = mdiParent;
          doc.WindowState = FormWindowState.Maximized;
        }

        // Событие открытия документа
        _container.Resolve<INewEvent>().Create(rp.Readonly ? Domain.EventLog.EventType.OpenDocForViewing : Domain.EventLog.EventType.OpenDocForEdit, new Guid(rp.DocId));
      }
      catch (B2CancelByUserException ex)
      {
        // Cancellation is logged, releases any lock recorded in rp.LocId, removes the report
        // registered under rp.ReportId, and rethrows the same exception with its stack intact.
        _logger.Error(ex, "Открытие документа прервано пользователем.");

        if ((rp != null) && (rp.DocId != null) && (rp.LocId != Guid.Empty)) // надо почистить блокировку..
          UnlockDocumentCommand.Execute(Guid.Parse(rp.DocId), Environment.UserName, Environment.MachineName, rp.LocId);

        if ((rp != null) && (!string.IsNullOrEmpty(rp.ReportId)))
          B2StandardReport.ClearReport(rp.ReportId);
          
        throw;
      }
      catch (Exception ex)
      {
        // Other failures release the lock the same way but do not clear the report, then rethrow.
        _logger.Error(ex, "Ошибка при создании или открытии формы.");

        if ((rp != null) && (rp.DocId != null) && (rp.LocId != Guid.Empty)) // надо почистить блокировку..
          UnlockDocumentCommand.Execute(Guid.Parse(rp.DocId), Environment.UserName, Environment.MachineName, rp.LocId);

        throw;
      }

      return doc;
    }

    /// <summary>
    /// Constructs the report from its parameters. For a new, tested or dirty report that is
    /// editable and not in test mode, it saves the report at once and, for a new report,
    /// precalculates it once. IsNew and IsTested are reset after the first save. A report that
    /// began as new or tested gets a lock, and the lock id is stored in ReportPar.LocId before the
    /// report is returned.
    /// </summary>
    public static B2StandardReport LoadReportFromDb(SplashScreenManager splashMan, ReportParams rp)
    {
      var report = new B2StandardReport(rp, splashMan);

      // toNew is computed before saving because the save block resets IsNew and IsTested. Computed
      // afterwards, it would be false for every report that was just saved.
      bool toNew = (report.ReportPar.IsNew || report.ReportPar.IsTested) && !report.ReportPar.IsTestMode && !report.ReportPar.Readonly;
        
      if (report.ReportPar.IsNew || report.ReportPar.IsTested || report.IsDirty)
      {
        if (!report.ReportPar.IsTestMode && !report.ReportPar.Readonly) // сразу сохраним, чтобы код СРР был записан.
        {
          if (B2LocalContext.WaitFormLocker.IsCanceled)
            throw new B2CancelByUserException();

          // isNew is captured before the flags are cleared, so precalculation still runs for a
          // report that was new on entry.
          bool isNew = report.ReportPar.IsNew;
          report.SaveReport(false, false, false, false, false);
          report.ReportPar.IsNew = false;
          report.ReportPar.IsTested = false;

          if (isNew && !report.IsPrecalc)
          {
            // Runs the "precalculate" list over the root element of the main template, which is
            // loaded again from rp.MainTemplate. If that changes values, the report is saved a
            // second time. IsPrecalc is then set so the step is not repeated.
            new B2NListCalculate().ListCalculate(report.ReportPar, report.Bk, report.Bc, "precalculate", XDocument.Load(rp.MainTemplate).Root, splashMan);
            if (report.IsDirty)
              report.SaveReport(false, false, false, false, false);
            report.IsPrecalc = true;
          }

          #region Обновление информации об отчете в окне "Открыто" в главном окне.
          var aggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
          var slotRefreshEvent = aggregator.GetEvent<Event.B2NodeChildRefreshEvent>();
          // The event carries the report itself with state IsNew, so the navigator entry
          // identified by NavigatorId can be updated from it.
          slotRefreshEvent.Publish(new Event.B2NodeChildRefreshEventArgs { NavigatorId = report.ReportPar.NavigatorId,
                                                                           Details = new Event.StructSlotDetailsRefresh { stdReport = report, docLifeCycleState = Event.DocLifeCycleState.IsNew },
                                                                           ItemType = NavigatorItemType.ReportSlot });
          #endregion
        }  
      }
      
      if (toNew)
      {
        // The lock type follows ReportPar.Readonly, and the returned id goes into ReportPar.LocId.
        LockDocumentCommand tryLock = LockDocumentCommand.Execute(Guid.Parse(report.ReportPar.DocId), report.ReportPar.Readonly ? LockDocumentCommand.LockDocumentType.SharedRead : LockDocumentCommand.LockDocumentType.ExclusiveWrite);
        report.ReportPar.LocId = tryLock.Id;
      }

      return report;
    }
    #endregion

    #region CreateFormDocument & Load & etc
    /// <summary>
    /// Resolves the slot for the document and opens it with askQuestion true and no splash manager,
    /// so the main overload creates one. Returns null when no slot is found.
    /// </summary>
    public object CreateFormDocument(Guid docId, Form mdiParent = null, bool isReadonly = true, Guid navigatorId = default(Guid))
    {
      NavigatorReportSlotInfo reportSlot = NavigatorReportSlotInfo.GetObject(docId);

      if (reportSlot != null)
        return CreateFormDocument(null, reportSlot, mdiParent, isReadonly, navigatorId);

      return null;
    }

    public void ForceCloseDocument(Guid docId)
    {
      string strId = docId.ToString();
      // All reports open for the document are collected into a list first, so the loop works on a
      // fixed set of ids rather than on the live ListReport while forms close.
      var listIds = B2StandardReport.ListReport.Where(r => r.ReportPar.DocId == strId).Select(r => r.ReportPar.ReportId).ToList();

      foreach (var id in listIds)
      {
        // Each report id is mapped to its binding to reach the form. Ids without a binding are
        // skipped.
        var binding = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(id);
        if (binding != null)
          binding.DocumentForm.ForceClose();
      }
    }

    public void ClearDocumentContent(Guid docId)
    {
      Domain.Document.Command.ClearDocumentContentCommand.Execute(docId);
    }

    /// <summary>
    /// Registers a new report for the given stream, period, form and taxpayer, using the templates
    /// for the form number. The returned value is rp.ReportId parsed as a Guid. It is a report id,
    /// not a document id; DocIdByReportId maps it to the document while the report is registered.
    /// </summary>
    public Guid CreateNewDocument(Guid reportStreamId, Guid reportPeriodId, Guid docFormId, Guid taxPayerId, string docFormNum, Guid docTypeId)
    {
      ReportParams rp = new ReportParams
      {
        MainTemplate = GetMainTemplatePathByNum(docFormNum),
        AddTemplate = GetAdditionalTemplatePathByNum(docFormNum),
        IsNew = true,
        TaxPayerId = taxPayerId.ToString(),
        DocTypeId = docTypeId.ToString(),
        ReportStreamId = reportStreamId,
        PeriodId = reportPeriodId,
        DocFormId = docFormId
      };

      B2StandardReport report = new B2StandardReport(rp);

      return new Guid(rp.ReportId);
    }

    /// <summary>
    /// Returns Guid.Empty when no report is registered under the id.
    /// </summary>
    public Guid DocIdByReportId(Guid reportId)
    {
      var r = B2StandardReport.GetItem(reportId.ToString());
      if (r != null)
        return r.Document.Id;

      return Guid.Empty;
    }

    /// <summary>
    /// Returns true only when SaveReport reports Success. Any other result, or no open report with
    /// that id, gives false.
    /// </summary>
    public bool SaveReport(Guid reportId)
    {
      B2StandardReport r = B2StandardReport.ListReport.FirstOrDefault(rep => rep.ReportPar.ReportId == reportId.ToString());
      if (r != null)
      {
        SaveDocumentResult sdr = r.SaveReport();
        return sdr == SaveDocumentResult.Success;
      }
      return false;
    }

    public bool ShowOpenDocumentForm(Guid docId)
    {
      // Uses the first open report for the document. Returns false when there is none or it has no
      // binding. Otherwise it activates the report's form and restores it if minimized.
      var report = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.DocId == docId.ToString());
      if (report == null)
        return false;

      var b = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(report.ReportPar.ReportId);
      if (b == null)
        return false;

      b.DocumentForm.Activate();
      if (b.DocumentForm.WindowState == FormWindowState.Minimized)
        b.DocumentForm.WindowState = FormWindowState.Normal;

      return true;
    }

    /// <summary>
    /// Calls Close on the form of each dirty report, then returns true only if no dirty report is
    /// still registered. Any exception is logged and gives false.
    /// </summary>
    public bool RequestCloseUnsavedOpenDocuments()
    {
      try
      {
        var dirtyReports = B2StandardReport.ListReport.Where(r => r.IsDirty).ToList();
        foreach (var report in dirtyReports)
        {
          var b = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(report.ReportPar.ReportId);
          if (b != null)
            b.DocumentForm.Close();
        }

        return !B2StandardReport.ListReport.Any(r => r.IsDirty);
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "Не удалось закрыть все несохраненные документы");
        return false;
      }
    }

    /// <summary>
    /// Closes every form open for the document and returns true only when no report for it remains
    /// registered. Exceptions are logged and give false.
    /// </summary>
    public bool RequestCloseDocument(Guid docId)
    {
      string strId = docId.ToString();
      var listIds = B2StandardReport.ListReport.Where(r => r.ReportPar.DocId == strId).Select(r => r.ReportPar.ReportId).ToList();
      
      try
      {
        foreach (var id in listIds)
        {
          var b = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(id);
          if (b != null)
            b.DocumentForm.Close();
        }

        return B2StandardReport.ListReport.All(r => r.ReportPar.DocId != strId);
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "Не удалось закрыть документ.");
        return false;
      }
    }
    #endregion

    #region B2Dynamic, B2KeyBindingContainer and etc
    /// <summary>
    /// Returns the report's key-binding container, with the same -1 second argument used by the
    /// other lookups in this class.
    /// </summary>
    public IB2KeyBindingContainer GetKeyBindingContainer(string aReportId)
    { return B2KeyBindingContainer.GetContainer(aReportId, -1); }

    /// <summary> Получить объект контролера динамических областей ("листов") документа (контейнер) </summary>
    public IB2DynamicContainer GetDynamicContainer()
    { return B2DynamicContainer.Instance; }
    #endregion

    /// <summary>
    /// A null or empty reportId is replaced with a new GUID string, so each load gets its own
    /// report id unless the caller supplies one. The ReportParams result is returned as object.
    /// </summary>
    public object LoadReport(string aDocId, string reportId = null)
    {
      var rd = string.IsNullOrEmpty(reportId) ? Guid.NewGuid().ToString() : reportId;
      ReportParams aRp = B2StandardReport.LoadReport(aDocId, rd);
      return aRp;
    }

    /// <summary>
    /// The string is passed to B2StandardReport.ClearReport, which the other callers in this class
    /// give report ids.
    /// </summary>
    public void ClearReport(string aDocId)
    {
      B2StandardReport.ClearReport(aDocId);
    }

    /// <summary>
    /// Dispatches one task for a report. rep is looked up only when reportParams is a ReportParams;
    /// rtClear and rtSave also accept a string or Guid report id. rtPreCalculate, rtCalculate,
    /// rtGetReportID and rtLoad cast reportParams directly, so they require a ReportParams. Tasks
    /// that find nothing to act on break out of the switch and return false.
    /// </summary>
    public object execStandardReportTask(object reportParams, EnumStandardReportTasks task)
    {
      var rep = reportParams as ReportParams != null ? B2StandardReport.GetItem(((ReportParams)reportParams).ReportId) : null;
     
      switch (task)
      {
        case EnumStandardReportTasks.rtPreCalculate:
          (new B2NListCalculate((ReportParams)reportParams)).precalculate();
          return true;
        case EnumStandardReportTasks.rtCalculate:
          var processCalculate = new Calculate.DocCalc.B2ProcessCalculate(((ReportParams)reportParams).ReportId);
          // CalcStatus becomes YesOk when the "algorithms" process succeeds and YesError
          // otherwise. The task returns true either way.
          rep.CalcStatus = processCalculate.Process("algorithms") ? DocCheckStatus.YesOk : DocCheckStatus.YesError;
          return true;
        case EnumStandardReportTasks.rtTurnModeForSave:
          if (rep == null) return null;
          return rep.TurnBeforeProcess(false);
        case EnumStandardReportTasks.rtNewReportParams:
          // Here reportParams is a document id. New parameters are built for it with a fresh
          // report id; any other argument type returns false.
          if (reportParams is String || reportParams is Guid)
            return new ReportParams((reportParams.ToString()), Guid.NewGuid().ToString(), false, null);
          break;
        case EnumStandardReportTasks.rtGetReportID:
          return ((ReportParams)reportParams).ReportId;
        case EnumStandardReportTasks.rtLoad:
          return new B2StandardReport((ReportParams)reportParams);
        case EnumStandardReportTasks.rtClear:
          // A string or Guid argument is taken as a report id. Clearing removes the report
          // instance first and then the stored content of its document.
          if (rep == null && (reportParams is String || reportParams is Guid))
          {
            string reportId = reportParams.ToString();
            rep = B2StandardReport.GetItem(reportId);
          }
          
          if (rep != null)
          {
            rep.ClearReportInstance();
            ClearDocumentContent(rep.Document.Id);
            return true;
          }
          break;
        case EnumStandardReportTasks.rtSave:
          if (rep == null && (reportParams is String || reportParams is Guid))
          {
            string saveReportId = reportParams.ToString();
            rep = B2StandardReport.GetItem(saveReportId);
          }

          if (rep != null)
            return rep.SaveReport() == SaveDocumentResult.Success;
          break;
      }
      return false;
    }
      
    ///<summary> Удаление. </summary>
    public bool DeleteReport(Guid documentId)
    {
      string rez = null;
      return DeleteReportPacket(documentId, false, ref rez);
    }
      
    ///<summary> Массовое удаление. </summary>
    public bool DeleteReportPacket(Guid documentId, bool isPacket, ref string rez)
    {
      var sol = _container.Resolve<IKElite>();
      bool forced = false; // при об. подтверждений отправки удалять можно только в режиме "как в 9-м ОФР"

      // documentId is used both to fetch the slot and to lock. The permission check and the
      // deletion use the slot's DocumentId.
      NavigatorReportSlotInfo slotInfo = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(documentId));

        if (!User.SC.Obj.IsGrantForDoc(DocPermissions.DeleteDocument, slotInfo.DocumentId.Value))
        {
          rez = "У вас нет полномочий на удаление данного документа.";
          if (!isPacket)
            XtraMessageBox.Show(rez, "Удаление документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        }
      
      // Requests an exclusive-write lock, passing SharedRead and ExclusiveWrite as the no-lock
      // list.
      LockDocumentCommand tryLock = LockDocumentCommand.Execute(documentId, LockDocumentCommand.LockDocumentType.ExclusiveWrite,
                                                                new List<LockDocumentCommand.LockDocumentType>
                                                                {
                                                                  LockDocumentCommand.LockDocumentType.SharedRead,
                                                                  LockDocumentCommand.LockDocumentType.ExclusiveWrite
                                                                });
      Guid? lockId = Guid.Empty;
      switch (tryLock.LockResult)
      {
        case LockDocumentCommand.LockDocumentResult.Success:
          lockId = tryLock.Id;
          break;
        case LockDocumentCommand.LockDocumentResult.DocumentNotFount:
          rez = "Документ не найден, возможно он удален другим пользователем.";
          if (!isPacket)
            XtraMessageBox.Show(rez, "Удаление документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        case LockDocumentCommand.LockDocumentResult.Locked:
          rez = LockDocumentCommand.GetLockMessageDelete(tryLock.LockInfo);
          if (!isPacket)
            XtraMessageBox.Show(rez, "Удаление документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
      }

      try
      {
        // Проверка связанного документа на статусы.
        if (slotInfo.DocKonGuid != "")
        {
          // A linked-document status level of 7 or more blocks deletion outside debug mode. In
          // debug mode, an interactive delete asks for confirmation and sets forced, which skips
          // the second question. A packet delete in debug mode goes ahead without asking.
          if (sol.DocumentKonStatus_Level(slotInfo.DocKonStatus) >= 7)
          {
            if (!B2LocalContext.IsDebug) // <-- условие на релиз 
            {
              rez = "Документ уже был отправлен в ФНС, существует подтверждение даты отправки от спецоператора. Такие документы не могут быть удалены.";
              if (!isPacket)
                XtraMessageBox.Show(rez, "Удаление документа");
              return false;
            }
            
            if (!isPacket)
            {
              if (!OiDialogs.YesNoMsgBox("Документ уже был отправлен в ФНС, существует подтверждение даты отправки от спецоператора." + Environment.NewLine +
                          "Подтвердите удаление.", "Удаление документа", MessageBoxDefaultButton.Button1))
              return false;
              forced = true; // подтвердили удаление - удаляем в любом случае.
            }
          }
        }

        // For a correction (CorrectionNumber not 0), the question is about restoring the last
        // archived copy; for other documents, it is about deleting all data.
        if (!isPacket && !forced)
        {
          var question = slotInfo.CorrectionNumber != 0
                           ? "Удалить документ и восстановить последнюю архивную копию?"
                           : "Удалить документ и все его данные?";
          if (XtraMessageBox.Show(question, "Удаление документа", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
              == DialogResult.No)
            return false;
        }

        using (var WFM = WaitFormManager.Show("Подождите", "Идет удаление документа ...", EnWait.None))
        {
            B2StandardReport.DeleteReport(slotInfo.DocumentId.Value.ToString());

            // Независимо от того, был ли связанный документ удален, если мы удалили документ-родитель
            // связанный тоже должен быть помечен к удалению.
            if (sol.Installed())
            {
                if (slotInfo.DocKonGuid != "")
                {
                    try
                    {
                        // Errors from Remove_DC are swallowed, so the method still returns true
                        // once the local document has been deleted.
                        sol.Remove_DC(slotInfo.DocKonGuid, slotInfo.DocumentId, slotInfo.DocKonStatus);
                    }
                    catch { }
                }
            }
        }
      }
      finally
      {
        // Runs even when a confirmation is declined, using lockId from the successful lock.
        UnlockDocumentCommand.Execute(documentId, Environment.UserName, Environment.MachineName, lockId);
      }

      return true;
    }

    /// <summary>
    /// Does nothing when the report has no group binding for the part.
    /// </summary>
    public void ClearGroupPart(string reportId, string partCode)
    {
      var bg = B2BindingContainer.Instance.GetBindingForReportPartGroup(reportId, partCode);
      if (bg != null) bg.ClearGroup();
    }

    /// <summary>
    /// Appends one page to the part's group and returns the element's ElemMaxNum. orderNumSheet is
    /// set to ElemCount minus one, so 3 elements give 2. Without a group binding, both results are
    /// 0.
    /// </summary>
    public int AddSheet(string reportId, string partCode, out int orderNumSheet)
    {
      orderNumSheet = 0;

      var bg = B2BindingContainer.Instance.GetBindingForReportPartGroup(reportId, partCode);
      if (bg == null)
        return 0;

      bg.AddPages(1);

      var e = B2DynamicContainer.Instance.GetElement(reportId, partCode, null, "0");
      orderNumSheet = e.ElemCount - 1;

      return e.ElemMaxNum;
    }

    /// <summary>
    /// Writes val into a dynamic cell. The key is built from the template, the literal
    /// "999999999999" as given, and the sheet and row numbers. Nothing happens when no container is
    /// returned.
    /// </summary>
    public void SetDynamicValue(string reportId, string template, string val = null, int numSheet = 0, int numRow = 0)
    {
      var k = B2KeyBindingContainer.GetContainer(reportId, -1);
      if (k != null)
        k.SetValue(k.GetDynamicKey(template, "999999999999", new int?[] { numSheet, numRow }), val, false,
                   true);
    }

    #region FormBinding and etc
    /// <summary> Обновить не валидные данные в отчете </summary>
    public void RefreshDocumentData(string reportId)
    {
      ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(reportId)).UpdateListName();
      // List names are updated on the report binding first, then group parts and grids are
      // refreshed for the same report.
      B2BindingContainer.RefreshGroupPart(reportId);
      B2BindingContainer.RefreshGrid(reportId);
    }

    ///<summary> Пробегает по НС, если встречает устаревший, то предлагает перепривязать к действующей НФ. </summary>
    public bool CheckDocForObsoleteBeforeOpen(IWin32Window owner, ref NavigatorReportSlotInfo slot)
    {
      ObsoleteDocFormActions action = default(ObsoleteDocFormActions);
      bool result = false;

      // Список форм для которых нельзя перепривязать при удалении.
      if (slot.IsError == 0 && slot.DocStatus == DocumentStatus.InProgress && !slot.IsActualDocForm
          && slot.ObsoleteFormNotify
          && !TemplateUtils.IsPfrForm(slot.DocFormNum)
          && User.SC.Obj.IsGrantForGlobal(GlobalPermissions.Supervisors))
      {
        var obsoleteDocFormService = _container.Resolve<IObsoleteDocFormService>();
        var dlg = obsoleteDocFormService.CreateAndShowDialog(owner, slot.DocFormTypeId, slot.DocFormId, slot.PeriodId, out action);
        if (dlg == DialogResult.OK)
        {
          if (action == ObsoleteDocFormActions.NoChange)
            return result;

          // Rebinding runs under an exclusive-write lock released in finally. The unlock uses the
          // document id of the reloaded slot.
          LockDocumentCommand tryLock = LockDocumentCommand.Execute(slot.DocumentId.Value, LockDocumentCommand.LockDocumentType.ExclusiveWrite);
          Guid? lockId = null;
          switch (tryLock.LockResult)
          {
            case LockDocumentCommand.LockDocumentResult.Success:
              lockId = tryLock.Id;
              {
                try
                {
                  UpdateDocFormCommand.Execute(slot.DocumentId.Value, action);
                  slot = NavigatorReportSlotInfo.GetObject(slot.DocumentId.Value);
                  // Событие для обновления дерева при обработке устаревших отчетов.
                  var aggregator = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
                  var slotRefreshEvent = aggregator.GetEvent<Event.B2NodeChildRefreshEvent>();
                  slotRefreshEvent.Publish(new Event.B2NodeChildRefreshEventArgs { ItemType =  NavigatorItemType.ReportSlot });
                } finally {
                  UnlockDocumentCommand.Execute(slot.DocumentId.Value, Environment.UserName, Environment.MachineName, lockId);
                }
              }
              break;
            case LockDocumentCommand.LockDocumentResult.DocumentNotFount:
              XtraMessageBox.Show("Документ не найден, возможно он удален другим пользователем.", "Открытие документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              result = true;
              break;
            case LockDocumentCommand.LockDocumentResult.Locked:
              // A lock held by the same user is not treated as an obstacle, but the form is not
              // updated and the result stays false.
              if (LockDocumentCommand.IsSameUser(tryLock.LockInfo)) 
                break;
              XtraMessageBox.Show(LockDocumentCommand.GetLockMessageDefault(tryLock.LockInfo), "Открытие документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              result = true;
              break;
          }
        }
        else
        {
          result = true;
        }
      }

      return result;
    }

    /// <summary> Получить максимальный лист, в котором была использована дата СРР. </summary>
    public int GetMaxCrsSheet(string reportId)
    {
      // Returns -1 when GetBindingForCrsUc finds no binding for the report.
      var obj = B2BindingContainer.Instance.GetBindingForCrsUc(reportId, true);
      if (obj != null)
        return obj.GetMaxShhetNum();

      return -1;
    }

    /// <summary>
    /// Exports the document into a new temp folder with schema checking and reports the outcome.
    /// Returns false on a critical error, on an export error not aborted by the user, or when the
    /// user rejects the log dialog. Returns true for a clean export, an accepted dialog, or an
    /// export the user aborted.
    /// </summary>
    public bool ValidateDocumentByScheme(Guid docId)
    {
      Exporter exp = new Exporter { CheckSchema = true };
      string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      bool ok = false;

      using (var WFM = WaitFormManager.Show("Подождите", "Производится форматно-логический контроль документа ...", EnWait.None))
      {
        ok = exp.ExportDocument(docId, tempFolder);
      }

      if (ok)
      {
        List<string> fileNames = exp.ExportResult.AllFileNames();

        if (exp.ExportResult.HasCriticalErrors())
        {
          OiDialogs.ErrorMsgBox("При форматно-логическом контроле документа произошла критическая ошибка: " + 
                          Environment.NewLine + exp.ExportResult.GetFirstCriticalErrorText(), null);
          return false;
        }

        if (fileNames.Count > 0) 
        {
          ValidateBySchemeForm dlg = new ValidateBySchemeForm();

          string log = exp.ExportResult.BuildLogReportText(ExchangeReportFormat.erfRtf);

          // The log dialog appears only when files were produced and the highest error level is
          // not None.
          bool errWarn = exp.ExportResult.MaxErrorLevel() != ErrorLevel.None;

          if (errWarn && (!dlg.Execute(log)))
            return false;
        }
      }
      else
      {
        if (!exp.ExportResult.AbortedByUser)
        {
          OiDialogs.ErrorMsgBox((exp.ExportResult.HasErrorToShow())
                               ? exp.ExportResult.GetErrorToShow()
                               : "При форматно-логическом контроле документа произошла ошибка.",
                            null);

          return false;
        } 
      }

      return true;
    }

    /// <summary> Метод проверяет на необходимость создания документа на основе текущего периода и обновления НФ </summary>
    /// <returns> false - создаем документ </returns>
    public bool NoCreateDoc(Guid periodId, string template, out bool askQuestion)
    {
      // Starts as true and becomes false only when the user has already confirmed creation in the
      // warning below, so the caller can skip its own question.
      askQuestion = true;

      var rp = Csla.DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(periodId));

      // The cutoff comes from the second part of the entry assembly version. Its first two digits
      // give the year 20YY, and its third digit gives the quarter, mapped to months 3, 6, 9 and
      // 12. For quarter 2 the base is the first day of month 6, and the cutoff is three months
      // later minus one day: the last day of month 8. For templates delayed by three months it is
      // four months later minus one day: the last day of month 9. A third digit outside 1–4 leaves
      // the month at 0, which the DateTime constructor rejects by throwing.
      string[] mainModule = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString().Split('.');

      int year = Convert.ToInt32("20" + mainModule[1].Substring(0, 2));
      int quartal = Convert.ToInt32(mainModule[1].Substring(2, 1));
      int mounth = 0;
      switch (quartal)
      {
        case 1: mounth = 3;
          break;
        case 2: mounth = 6;
          break;
        case 3: mounth = 9;
          break;
        case 4: mounth = 12;
          break;
      }

      DateTime date = new DateTime(year, mounth, 1);
      if (TemplateUtils.IsMessageDelayThreeMonth(template))
      {
        DateTime extDate = date.AddMonths(4);
        date = extDate.AddDays(-1);
      }
      else date = date.AddMonths(3).AddDays(-1);

      // Условие проверяет также и дату начала периода, поэтому дата в сообщение не выводится.
      if ((rp.EndDate.Value > date) || (rp.BeginDate.Value > date)) 
      {
        if (rp.ReportLevelType != PeriodType.CalendarApril && rp.ReportLevelType != PeriodType.CalendarJuly) // #5149 - не выводим сообщение для периода "1 квартал апрель"
        {
          string msg = "Вы открываете для редактирования в программе документ, для которого возможны появления обновлений." +
                    Environment.NewLine + "Это может быть связано либо с работой в устаревшей версии программы, " +
                    Environment.NewLine + "либо с тем, что отчетный период для данного документа еще не завершен, и его форма может измениться." +
                    Environment.NewLine + "Для формирования актуальных форм документов рекомендуем устанавливать последнюю версию программы." +
                    Environment.NewLine + Environment.NewLine + "Создавать документ?";

          if (!OiDialogs.YesNoMsgBox(msg, "Предупреждение при создании документа", MessageBoxDefaultButton.Button1))
            return true;

          askQuestion = false;
        }
      }

      return false;
    }
    #endregion

    #region Snapshot

    ///<summary> Выгрузка документа в спец. формат в temp-папку </summary>
    ///<summary> Запуск в отдельной нити (чтобы выход был быстрым) </summary>
    public void CreateDbDocRawSnapshot(Guid docId)
    {
      // The task is not awaited. Every exception is caught and logged inside
      // CreateDbDocRawSnapshotAsync, so the caller never sees failures.
      Task.Run(() => CreateDbDocRawSnapshotAsync(docId));
    }

    /// <summary>
    /// Exports the document silently to a temp XML file named from the document id and a timestamp,
    /// zips it in memory, and saves the zip as a DocRawSnapshot attachment. No attachment is saved
    /// unless the export succeeded and the file exists. The temp file is deleted in finally, and an
    /// outer catch logs anything else.
    /// </summary>
    private void CreateDbDocRawSnapshotAsync(Guid docId)
    {
      try {
        string tempFileName = string.Empty;

        bool isExported = false;

        try {
          try {
            tempFileName = Path.Combine(Path.GetTempPath(), "Doc_B2N_" + docId + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".b2doc.xml");

            string errorText = null;

            // Export errors come back in errorText as well as through exceptions, and both are
            // only logged. The existence check below decides whether to go on.
            isExported = Exporter.SilentRawExportDocument(docId, tempFileName, out errorText);

            if (!string.IsNullOrEmpty(errorText)) {
              _logger.Error("Ошибка при выгрузке отчета во внутреннем формате (CreateDbDocRawSnapshot, Id документа = {0}): {1}", docId, errorText);
            }
          } catch (Exception ex) {
            _logger.Error(ex, string.Format("Ошибка при выгрузке отчета во внутреннем формате (CreateDbDocRawSnapshot, Id документа = {0})", docId));
          }

          if ((!isExported) || (string.IsNullOrEmpty(tempFileName)) || (!File.Exists(tempFileName))) return; 

          try {
            using (var exportArchStream = new System.IO.MemoryStream()) {
              // leaveOpen is true so the memory stream outlives the archive. The archive must be
              // disposed first so its entries and central directory are written into the stream
              // before ToArray reads it.
              using (var zipArchive = new System.IO.Compression.ZipArchive(exportArchStream, ZipArchiveMode.Create, true)) {
                var zipArchiveEntry = zipArchive.CreateEntry(Path.GetFileName(tempFileName));
                using (var entryStream = zipArchiveEntry.Open()) {
                  using (var memTempStream = new System.IO.MemoryStream(File.ReadAllBytes(tempFileName))) {
                    memTempStream.CopyTo(entryStream);
                  }
                }
              }
              // ToArray copies the whole buffer regardless of Position, so this reset does not
              // change FileData.
              exportArchStream.Position = 0;

              // Each snapshot gets a new attachment Id. Its file name is the XML file name plus
              // ".zip", and AppendOnInsert is set.
              FileEdit fe = new FileEdit {
                                           Id = Guid.NewGuid(),
                                           DocId = docId,
                                           FileType = AttachedFileType.DocRawSnapshot,
                                           FileName = Path.GetFileName(tempFileName) + ".zip",
                                           ModifiedUtc = DateTime.UtcNow,
                                           FileData = exportArchStream.ToArray(),
                                           AppendOnInsert = true
                                         };
        
              fe.Save();
            }
          } catch (Exception ex) {
            _logger.Error(ex, string.Format("Ошибка при сохранении в БД данных отчета во внутреннем формате (CreateDbDocRawSnapshot, Id документа = {0})", docId));
          }
        } finally {
          if (!string.IsNullOrEmpty(tempFileName) && File.Exists(tempFileName)) {
            File.Delete(tempFileName);
          }
        }
      } catch (Exception ex) {
        _logger.Error(ex, string.Format("Ошибка при сохранении в БД данных отчета во внутреннем формате (CreateDbDocRawSnapshot, Id документа = {0})", docId));
      }
    }
    #endregion


    #region PrintDoc
    ///<summary> Печать документа.</summary>
    public class PrintDoc
    {
        /// <summary>
        /// Loaded once in the constructor; Print wraps it in a PrintingDoc provider and passes that
        /// to the visual starter.
        /// </summary>
        readonly NavigatorReportSlotInfo _nfo;

        ///<summary> Конструктор.</summary>
        public PrintDoc(Guid docId)
        {
            _nfo = NavigatorReportSlotInfo.GetObject(docId);
        }

        ///<summary> Печать документа.</summary>
        public  void Print()
        {
          IPrnProvider prn = new PrintingDoc(_nfo);
          global::DrasaVex.Client.PrintDoc.Visual.Starter.MoldAndShowSingleDoc(prn);
        }
    }
    #endregion

    #region DocStatusChanger

    ///<summary> Смена статуса документа. </summary>
    public class DocStatusChanger
    {
        ///<summary> Конструктор. </summary>
        public DocStatusChanger(Guid docId)
        {
            // The slot is read once here, so Set works with the status as it was when the changer
            // was created.
            _nfo = NavigatorReportSlotInfo.GetObject(docId);
        }

        readonly NavigatorReportSlotInfo _nfo;
        /// <summary>
        /// Set assigns Lock and MsgLockError reads it, so the message is only meaningful after a
        /// lock attempt in Set.
        /// </summary>
        protected LockDocumentCommand Lock;

        /// <summary>
        /// Callbacks: AfterSet receives the document id after a successful change,
        /// EnableChangeDocStatus must approve the change, and OnLockError receives the lock
        /// message.
        /// </summary>
        public Action<Guid> AfterSet;
        public Func<NavigatorReportSlotInfo, bool> EnableChangeDocStatus;
        public Action<string> OnLockError;

        ///<summary> Смена статуса. </summary>
        public bool Set(DocumentStatus newDocStatus)
        {
            // Returns true only after UpdateDocStatusCommand has run. It returns false when the
            // slot or its document is missing, the lock fails, or validation rejects the change.
            // The lock is released in finally only when it succeeded, and AfterSet runs after that
            // release.
            bool res = false;

            if (_nfo != null && _nfo.DocumentId != null)
            {
                try
                {
                    Lock = LockDocumentCommand.tryLock(_nfo.DocumentId.Value);

                    if (Lock.LockResult != LockDocumentCommand.LockDocumentResult.Success)
                    {
                        if (OnLockError != null)
                            OnLockError(MsgLockError);
                    }
                    else
                    {
                        if (!Validated())
                            return false;

                        // The status read in the constructor is passed as the old status alongside
                        // the new one.
                        UpdateDocStatusCommand.Execute(_nfo.DocumentId.Value, _nfo.DocStatus, newDocStatus);

                        res = true;

                        // Moving to Ready also starts a background raw snapshot for forms that
                        // TemplateUtils.IsNeedCreateRawFile selects, through the
                        // IB2DocumentManager resolved from the container.
                        if (newDocStatus == DocumentStatus.Ready)
                        {
                          var container = CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>();
                          var docManager = container.Resolve<IB2DocumentManager>();
                          if (TemplateUtils.IsNeedCreateRawFile(_nfo.DocFormNum))
                            docManager.CreateDbDocRawSnapshot(_nfo.DocumentId.Value);
                        }
                    }
                }
                finally
                {
                    if (Lock != null && Lock.LockResult == LockDocumentCommand.LockDocumentResult.Success)
                        UnlockDocumentCommand.unlock(Lock);
                }
            }

            if (res && AfterSet != null)
                AfterSet(_nfo.DocumentId.Value);

            return res;
        }

        ///<summary> Проверка перед сменой статуса. </summary>
        private bool Validated()
        {
            // A missing EnableChangeDocStatus callback counts as a rejection, so Set changes
            // nothing unless a caller supplies one.
            return (EnableChangeDocStatus != null && EnableChangeDocStatus(_nfo));
        }

        ///<summary> Сообщение о блокировке. </summary>
        private string MsgLockError
        { 
            get
            {
                // Returns an empty string for any lock result other than not-found or locked.
                if (LockDocumentCommand.LockDocumentResult.DocumentNotFount == Lock.LockResult)
                    return "Документ не найден, возможно он удален другим пользователем.";
                else if (LockDocumentCommand.LockDocumentResult.Locked == Lock.LockResult)
                    return LockDocumentCommand.GetLockMessageStatusChange(Lock.LockInfo);

                return "";
            }
        }
    }
    #endregion
  }
}
