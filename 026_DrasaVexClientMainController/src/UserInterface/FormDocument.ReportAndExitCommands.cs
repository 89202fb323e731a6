/*
 * Exposes the form's report state and builds Prism commands for showing the legal-act reference,
 * save-and-close, close, CRS export to an Excel template, and exchange with interface tables. Each
 * command is created on first access of its property and cached in a backing field, so every later
 * read returns the same instance. The static Excel helpers form a chain: a showReport* method
 * calls askSetTemplatePath, which asks for a destination folder and writes the master template
 * path and a timestamped output file name into the ExcelRepParams. afterExec then runs the chosen
 * report routine and either opens the result in Excel or offers to reveal it in Explorer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using CommonServiceLocator;
using Unity; using Unity.Resolution;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2025;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.ReportContext;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs;
using DrasaVex.Client.Exchange.Excel.Templates.KND1151053;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023;
using DrasaVex.Core.Utils;
using DrasaVex.Client.Exchange.Excel.Templates.FATCA;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Interface.MessageBox;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
  /// <summary>
  /// Форма документа
  /// </summary>
  public partial class FormDocument : DevExpress.XtraEditors.XtraForm, IImportToEditorHost, Module.Interface.IFormDocument, Module.Interface.DocEditor.IFormDocument2
  {
    public B2StandardReport Report => _report;

    public ReportParams Rp { get; private set; }

    public bool IsFormBusy
    {
      get { return _isFormBusy; }
      set { _isFormBusy = value; }
    } // IsFormBusy

    public FindSettings FindSettings
    {
      get { return _findSettings; }
      set { _findSettings = value; }
    }

    #region excel-Report *****************************************

    /// <summary>
    /// Returns a three-state result. It returns null when the user cancels file selection.
    /// Otherwise it fills Rp.fileNames from the dialog, sets a fixed activeKey and returns whatever
    /// the import routine reports.
    /// </summary>
    private static bool? execImportUOKS(ExcelRepParams Rp)
    {
      if (excelDialogs.SelectExcelFile(out Rp.fileNames))
      {
        Rp.activeKey = "040000000000";
        return DrasaVex.Client.Exchange.Excel.Templates.UOKS.ImportUOKS.execImport(Rp, excelUOKS.initByExcelForm);
      }
      return null;
    }

    protected static void afterExec(ExcelRepParams Rp, Func<ExcelRepParams, bool> executed)
    {
      // A fresh message box wrapper is made on each call. The delegate's result alone decides
      // between opening the file and showing an error that names Rp.dstPath, so dstPath must
      // already hold the full output file path.
      IMessageBox MessageBox = new excelDialogs.CMsgBox();
      if (executed(Rp))
        tryRunExcel(Rp.dstPath, MessageBox);
      else MessageBox.MessageBox($"При выгрузке файла \"{Rp.dstPath}\" произошла ошибка ", "Ошибка выгрузки", HMessageBoxButtons.OK, HMessageBoxIcon.Information);
    }

    protected static void tryRunExcel(string xlFileName, IMessageBox box)
    {
      // If Excel automation is available, the file is opened directly. Otherwise the user is asked
      // whether to open the containing folder.
      bool isXlAvailible = ExcelAutomator.xlAvailible();
      if (isXlAvailible)
      {
        DrasaVex.Client.Exchange.Excel.Common.ExcelUtils.startXL(xlFileName);
      }
      else
      {
        if (HDialogResult.Yes == box.MessageBox($"Данные выгружены и сохранены в файл \"{xlFileName}\"  \n Открыть папку, содержащую файл?", "Файл выгружен", HMessageBoxButtons.YesNo, HMessageBoxIcon.Question))
        {
          // Explorer's "/select," switch opens the folder with the file highlighted. The quotes
          // keep paths that contain spaces as one argument.
          string argument = "/select, \"" + xlFileName + "\"";
          System.Diagnostics.Process.Start("explorer.exe", argument);
        }
      }
    }

    private static void showReportCRS_06_2025(ExcelRepParams erp)
    {
      // The template name serves twice: as the suffix of the master file under the startup folder
      // and as the prefix of the output file name.
      if (askSetTemplatePath(erp, "Произвести экспорт сведений о счетах в Excel-шаблон?", "CRS_2025_ф5-06_2026-07-26"))
        afterExec(erp, ReportOESR.showReport);
    }

    private static void showReportCRS_06_2023(ExcelRepParams erp)
    {
      if (askSetTemplatePath(erp, "Произвести экспорт сведений о счетах в Excel-шаблон?", "CRS_2022_ф5-06_2023-03-31"))
        afterExec(erp, DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2023.ReportOESR.showReport);
    }

    private static void showReportFATCA(ExcelRepParams erp)
    {
      if (askSetTemplatePath(erp, "Произвести выгрузку Отчета по счетам/выплатам FATCA в Excel?", "FATCA_8966_2025_02_24"))
        afterExec(erp, FatcaReport.showReport);
    }

    protected static string getTemplatePath(ExcelRepParams Rp, string templateName)
    {
      // For example, templateName "FATCA_8966_2025_02_24" yields
      // <StartupPath>\Xml\B2N\Xlsx\master_FATCA_8966_2025_02_24.xlsx. The interpolated ".xlsx"
      // only appends the extension.
      string applicationStartupPath = System.Windows.Forms.Application.StartupPath;
      string templatePath = $@"master_{templateName}{".xlsx"}";
      string path = System.IO.Path.Combine(applicationStartupPath,
          @"Xml\B2N\Xlsx",
          templatePath);
      return path;
    }

    private static bool askPathQuestion(string Question, ExcelRepParams erp)
    {
      // The dialog starts from the import folder and can change the path through ref. erp.dstPath
      // is overwritten only when the user confirms, so on cancel erp is left untouched.
      string path = DrasaVex.Client.Exchange.Excel.Common.ExcelUtils.ImportFolderName();
      // mainMenuForm must be a WinForms Form here, or the cast throws InvalidCastException.
      bool result = QuestWitnPatn.execWithThePath((Form)erp.mainMenuForm, Question, ref path);
      if (result)
        erp.dstPath = path;
      return result;
    }

    private static bool askSetTemplatePath(ExcelRepParams erp, string Q, string spattern)
    {
      // The order matters: askPathQuestion first leaves the chosen folder in dstPath, and the
      // Combine below appends the file name to that folder. For example, folder C:\Out and
      // spattern "knd_1151056" give C:\Out\knd_1151056_<dtToString(now)>.xlsx, with fileNames
      // holding the single master template.
      if (askPathQuestion(Q, erp))
      {
        string f = FormDocument.getTemplatePath(erp, spattern);
        erp.fileNames = new string[] { f };
        erp.dstPath = System.IO.Path.Combine(erp.dstPath, $@"{spattern}_{DrasaVex.Client.Exchange.Excel.Common.ExcelUtils.dtToString(DateTime.Now)}{".xlsx"}");
        return true;
      }
      return false;
    }

    private static void showReportKND1151053(ExcelRepParams erp)
    {
      if (askSetTemplatePath(erp, cQExpIno, "knd_1151056"))
      {
        // A primary report (CorrectionNo 0 or below) uses exchange type 1 with no dialog. A
        // correction shows the selector for the active child form, and only a positive result lets
        // the export run.
        int exchangeType = erp.CorrectionNo <= 0 ? 1 : excelExchangeSelector1151056.select(erp.mainMenuForm.ActiveChildForm);
        if (exchangeType > 0)
          afterExec(erp, Report1151056.showReport);
      }
    }

    private static void showReport1151056_2023(ExcelRepParams erp)
    {
      if (askSetTemplatePath(erp, cQExpIno, "knd_1151056_2023"))
      {
        int exchangeType = erp.CorrectionNo <= 0 ? 1 : excelExchangeSelector1151056.select(erp.mainMenuForm.ActiveChildForm);
        if (exchangeType > 0)
          afterExec(erp, Report1151056_2023.showReport);
      }
    }

    private static void showReport1151056_2023_BigData(ExcelRepParams erp)
    {
      // Uses the same template and dialogs as showReport1151056_2023 but hands off to the BigData
      // export routine.
      if (askSetTemplatePath(erp, cQExpIno, "knd_1151056_2023"))
      {
        int exchangeType = erp.CorrectionNo <= 0 ? 1 : excelExchangeSelector1151056.select(erp.mainMenuForm.ActiveChildForm);
        if (exchangeType > 0)
          afterExec(erp, Report1151056_2023.showReportBigData);
      }
    }

    private static void showReport1151056_2025(ExcelRepParams erp)
    {
      if (askSetTemplatePath(erp, cQExpIno, "knd_1151056_2025"))
      {
        int exchangeType = erp.CorrectionNo <= 0 ? 1 : excelExchangeSelector1151056.select(erp.mainMenuForm.ActiveChildForm);
        if (exchangeType > 0)
          afterExec(erp, Report1151056_2025.showReport);
      }
    }

    private static void showReport1151056_2025_BigData(ExcelRepParams erp)
    {
      // Uses the same template and dialogs as showReport1151056_2025 but hands off to the BigData
      // export routine.
      if (askSetTemplatePath(erp, cQExpIno, "knd_1151056_2025"))
      {
        int exchangeType = erp.CorrectionNo <= 0 ? 1 : excelExchangeSelector1151056.select(erp.mainMenuForm.ActiveChildForm);
        if (exchangeType > 0)
          afterExec(erp, Report1151056_2025.showReportBigData);
      }
    }
    #endregion

    private ExcelRepParams getExcelRepParams()
    {
      // Takes a snapshot of the form's current document state for the Excel routines. Guid.Parse
      // throws FormatException if Rp.DocId is not a GUID string. tag carries the stream id only
      // when the report stream type prints as "FinMarket" and is empty otherwise. progress is
      // bound to this form, and the sheet limit comes from the report's dynamic limits.
      return new ExcelRepParams()
      {
        mainMenuForm = _mainMenuForm,
        activePart = getActivePart(),
        docFormNum = Rp.DocFormNum,
        docID = Guid.Parse(Rp.DocId),
        dbName = Rp.DbName,
        tableName = Rp.TableNo,
        CorrectionNo = Rp.CorrectionNumber,
        turnMode = _report.DocumentDataTurnMode,
        standardReport = Report,
        inn = ReportContext.ReportContext.Instance.GetTaxPayerInn(Report.Instance.Id),
        tag = "FinMarket" == Rp.ReportStreamType.ToString() ? Rp.ReportStreamId.ToString() : string.Empty,
        periodStart = Rp.PeriodStart,
        periodEnd = Rp.PeriodEnd,
        progress = new excelProgress(this),
        MessageBox = new excelDialogs.CMsgBox(),
        MaxSheetCount = Report.DynLimits.SheetsLimit
      };
    }

    private string HMS(DateTime? startDate, DateTime? endDate)
    {
      // Returns an empty string if either end is missing.
      if (startDate == null || endDate == null)
        return String.Empty;

      var diffDate = endDate - startDate;
      string result;
      // Seconds is the seconds component (0–59), not the total. For 125.4 s: Seconds 5 gives "05
      // сек.", and TotalMinutes 2.09 truncates to 2, giving "02 мин. 05 сек.". Exactly 120 s drops
      // the seconds and gives "02 мин. ". Durations under one second, or negative ones, give an
      // empty string. Minutes are never folded into hours, so 90 minutes reads "90 мин.".
      var seconds = diffDate.Value.Seconds > 0 ? diffDate.Value.Seconds.ToString("00") + " сек." : string.Empty;
      var minutes = (int)Math.Truncate(diffDate.Value.TotalMinutes);
      var minutesText = minutes > 0 ? minutes.ToString("00") + " мин. " : string.Empty;
      result = minutesText + seconds;
      return result;
    }

    #region NormDocCommand
    /// <summary>
    /// "Ссылка на законодательный акт"
    /// </summary>
    public DelegateCommand NormDocCommand
    {
      get { return _normDocCommand ?? (_normDocCommand = new DelegateCommand(OnNormDoc, OnNormDocCanExecute)); }
    } // NormDocCommand

    /// <summary>
    /// Если у отчета задана ссылка на законодательный акт
    /// </summary>
    /// <returns></returns>
    private bool OnNormDocCanExecute()
    {
      // Whitespace-only text counts as absent and disables the command.
      return !string.IsNullOrWhiteSpace(Report.Instance.NormativeDoc);
    } // OnNormDocCanExecute

    /// <summary>
    /// Показ ссылки на законодательный акт
    /// </summary>
    private void OnNormDoc()
    {
      GridHintDialog form = new GridHintDialog("Ссылка на законодательный акт");
      // Tabs become spaces, and each '\n' (the second character of the Windows newline "\r\n")
      // becomes the RTF \line control word so line breaks survive in the rich-text view. Trim
      // removes outer whitespace.
      form.SetRichText(Report.Instance.NormativeDoc.Replace('\t', ' ').Replace(Environment.NewLine[1].ToString(), "\\line").Trim());
      form.ShowDialog();
    } // OnNormDoc
    #endregion NormDocCommand

    #region SaveAndExitDocumentCommand
    /// <summary>
    /// Сохранить и закрыть
    /// </summary>
    public DelegateCommand SaveAndExitDocumentCommand
    {
      get { return _saveAndExitDocumentCommand ?? (_saveAndExitDocumentCommand = new DelegateCommand(OnSaveAndExitDocument, SaveAndExitDocumentCanExecute)); }
    } // SaveAndExitDocumentCommand

    /// <summary>
    /// Даступность кнопки "Сохранить и закрыть"
    /// </summary>
    /// <returns></returns>
    private bool SaveAndExitDocumentCanExecute()
    {
      // Read-only and test-mode documents cannot be saved (the Save command's rule), so
      // save-and-close is disabled for them.
      return SaveDocumentCanExecute();
    }

    /// <summary>
    /// Сохранить и закрыть документ
    /// </summary>
    private void OnSaveAndExitDocument()
    {
      // _isSaved is cleared first so that a true left over from an earlier save cannot close the
      // form. The form closes only if it is true after OnSaveDocument returns.
      _isSaved = false;
      OnSaveDocument();

      if (_isSaved)
      {
        Close();
      }
    } // OnSaveAndExitDocument
    #endregion SaveAndExitDocumentCommand

    #region ExitDocumentCommand
    /// <summary>
    /// Закрыть
    /// </summary>
    public DelegateCommand ExitDocumentCommand
    {
      get { return _exitDocumentCommand ?? (_exitDocumentCommand = new DelegateCommand(OnExitDocument, ExitDocumentanExecute)); }
    } // ExitDocumentCommand

    private bool ExitDocumentanExecute()
    {
      // Closing is always available, whatever the document state.
      return true;
    } // ExitDocumentanExecute

    /// <summary>
    /// Закрыть документ
    /// </summary>
    private void OnExitDocument()
    {
      Close();
    } // OnExitDocument
    #endregion ExitDocumentCommand
    #region ExportToExel
    /// <summary>
    /// Экспорт в Excel-шаблон отчетности
    /// </summary>
    public DelegateCommand ExportToExelTemplateCommand
    {
      get { return _exportToExelTemplateCommand ?? (_exportToExelTemplateCommand = new DelegateCommand(OnExportToExelTemplateCommand, ExportToExelTemplateCanExecute)); }
    }

    private bool ExportToExelTemplateCanExecute()
    {
      // Enabled only when the document is not keys-only and its form number is either the CRS
      // big-data form or the CRS main form.
      return !Rp.OnlyKeys  && (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum) || TemplateUtils.IsOfrcrsMain(_report.ReportPar.DocFormNum));
    }

    private void OnExportToExelTemplateCommand()
    {
      // The document is saved first, and the export is dropped if that save does not go through. A
      // DocId that is not a GUID also ends the command silently.
      if (!SaveDocumentBeforeAction(null, null))
        return;
      Guid reportStId;
      if (!Guid.TryParse(Rp.DocId, out reportStId))
        return;
      // The intermediate XML is written to the system temp folder. Its name joins taxpayer INN and
      // KPP, the period end as yyyyMMdd (31 Mar 2025 gives 20250331) and a new GUID, so repeated
      // exports never collide.
      string resultStPath = Path.GetTempPath();
      var ex = new Exporter();
      ex.IsCrsFullExport = true;
      string result = "CRS_UVCRS_9965_9965_" +
                      ReportContext.ReportContext.Instance.GetTaxPayerInn(_report.Instance.Id) +
                      ReportContext.ReportContext.Instance.GetTaxPayerKpp(_report.Instance.Id) +
                      "_" + Rp.PeriodEnd.ToString("yyyyMMdd") + "_" +
                      Guid.NewGuid().ToString() + ".xml";
      FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
      folderBrowser.ShowNewFolderButton = true;
      // The folder dialog opens at the last successful export folder. That setting is updated only
      // after success.
      folderBrowser.SelectedPath = LocalSettings.Instance.ExportExcelTemplatePath;
      folderBrowser.Description = "Выберите директорию для сохранения результата";
      if (folderBrowser.ShowDialog() == DialogResult.OK)
      {
        var newPath = folderBrowser.SelectedPath;
        bool resultExport = false;
        string resultExportFilePath = "";
              
        using (var w = WaitFormManager.Show("Подождите", "Идет экспорт данных..."))
        {
          // A converter is resolved from the Unity container, and ParameterOverride supplies its
          // constructor arguments: every exported file, the chosen folder and the correction
          // number as a string.
          if (ex.ExportDocument(reportStId, Path.Combine(resultStPath, result)))
          {
            var converterExcelBackground = ServiceLocator.Current.
              GetInstance<IUnityContainer>().Resolve<IConvertXmlToExcelBackground>(
              new ParameterOverride("sourceFile",
              ex.ExportResult.AllFileNames().ToArray()), new ParameterOverride("targetDir", newPath),
              new ParameterOverride("CorrectNum", Report.ReportPar.CorrectionNumber.ToString()));
            resultExportFilePath = converterExcelBackground.Proccess();
            // A non-empty path from Proccess counts as success, and only then are the temp XML
            // files deleted. On either failure they are left in the temp folder and the error box
            // below is shown. The wait form is disposed by the using block before any message box
            // appears.
            if (!string.IsNullOrWhiteSpace(resultExportFilePath))
            {
              foreach (string source in ex.ExportResult.AllFileNames())
              {
                File.Delete(source);
              }
              resultExport = true;
            }
          }
        }
        if (resultExport)
        {
          LocalSettings.Instance.ExportExcelTemplatePath = newPath;
          if (OiDialogs.YesNoMsgBox("Экспорт выполнен. Открыть папку со сформированным файлом?", "Экспорт в Excel-файл шаблона", MessageBoxDefaultButton.Button1))
          {
            // This works whether Proccess returns a bare file name or a full path, because
            // Path.Combine returns a rooted second argument unchanged.
            string argument = "/select, \"" + Path.Combine(newPath, resultExportFilePath) + "\"";
            Process.Start("explorer.exe", argument);
          }
        }
        else
        {
          OiDialogs.ErrorMsgBox("Ошибка при формировании файла.", "Экспорт в Excel-файл шаблона");
        }
      }
    }
    #endregion ExportToExcel

    #region ImportFromUinITTableM     
    public DelegateCommand ImportFromUniInterfaceTableCommand
    {
      get { return _importFromUniInterfaceTableCommand ?? (_importFromUniInterfaceTableCommand = new DelegateCommand(OnImportFromUniInterfaceTableCommand, ImportFromUniInterfaceTableCanExecute)); }
    }

    private bool ImportFromUniInterfaceTableCanExecute()
    {
      // Requires an editable document, a form number that supports this import, and an MS SQL
      // local context.
      return !_report.ReportPar.Readonly &&
              TemplateUtils.IsImportUinITTable(_report.ReportPar.DocFormNum) && B2LocalContext.IsMsSql;
    }

    private void OnImportFromUniInterfaceTableCommand()
    {
      // new Guid throws FormatException if DocId is not a GUID string.
      Guid reportStId = new Guid(_report.ReportPar.DocId);
      ExchangeUniITForm formUniIT = new ExchangeUniITForm(true, reportStId);
      // The active part code is captured before the dialog and the reload, so the same tab can be
      // reactivated afterwards.
      string template = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).GetActivePartCode();
      if (formUniIT.ShowDialog() == DialogResult.OK)
      {
        ((IImportToEditorHost)this).ReloadDocumentNeeded();
        // For forms that need dictionary data, the screen form is refreshed under a wait form.
        // DoEvents lets pending UI messages run around the refresh, then dictionary cells are
        // filled for key container -1, and the report is saved.
        if (TemplateUtils.IsFillDictForms(_report.ReportPar.DocFormNum))
        {
          using (WaitFormManager.Show(" ... Идет заполнение данными экранной формы ..."))
          {
            Application.DoEvents();
            ForceRefresh();
            Application.DoEvents();
            B2KeyBindingContainer.GetContainer(Rp.ReportId, -1).FillDictionaryCell(null);
          }
          _report.SaveReport(false, false, false, false, true);
        }
        Action ac = () => { ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).ActivateTabForName(template); };
        // BeginInvoke queues the tab activation on the form's message loop instead of running it
        // now, during the reload work.
        BeginInvoke(ac);
        SetActiveChildForm();
        OpenClosePanel(true);
        // After the import replaces the document data, all three check statuses are set to No.
        SetCheckStatusCommand.Execute(new Guid(_report.ReportPar.DocId), DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
        // Tells navigator nodes of type SignLetterPrev to refresh, with ShowKrutilka false.
        ServiceLocator.Current.GetInstance<EventAggregator>().
             GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
             {
               ItemType = NavigatorItemType.SignLetterPrev,
               ShowKrutilka = false
             });
        OiDialogs.InfoMsgBox("Импорт из интерфейсных таблиц завершен.", "Импорт из интерфейсных таблиц");
      }
    }
    #endregion ImportFromUinITT     

    #region ExportToUinITTableM
    public DelegateCommand ExportToUniInterfaceTableCommand
    {
      get { return _exportToUniInterfaceTableCommand ?? (_exportToUniInterfaceTableCommand = new DelegateCommand(OnExportToUniInterfaceTableCommand, ExportToUniInterfaceTableCommandCanExecute)); }
    }

    private bool ExportToUniInterfaceTableCommandCanExecute()
    {
      return !_report.ReportPar.Readonly &&
              TemplateUtils.IsExportUinITTable(_report.ReportPar.DocFormNum) && B2LocalContext.IsMsSql;
    }

    private void OnExportToUniInterfaceTableCommand()
    {
      Guid reportStId = new Guid(_report.ReportPar.DocId);
      // The false flag selects export where the import command passes true. The dialog's result is
      // not inspected.
      ExchangeUniITForm formUniIT = new ExchangeUniITForm(false, reportStId);
      formUniIT.ShowDialog();
    }
    #endregion ImportFromUinITT               

    #region ImportFromInterfaceTableM
    public DelegateCommand ImportFromInterfaceTableCommand
    {
      get { return _importFromInterfaceTableCommand ?? (_importFromInterfaceTableCommand = new DelegateCommand(OnImportFromInterfaceTableCommand, ImportFromInterfaceTableCanExecute)); }
    }

    private bool ImportFromInterfaceTableCanExecute()
    {
      // Enabled for editable documents whose form is CRS big-data or FATCA main. Unlike the UniIT
      // commands, it does not require an MS SQL context.
      var result = !_report.ReportPar.Readonly &&
              (
                (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
                 ||
                (TemplateUtils.IsOfrfatcaMain(_report.ReportPar.DocFormNum))
              );
      return result;
    }
    #endregion ImportFromInterfaceTableM

  } // FormDocument
}
