/*
 * Implements the document form's view commands: importing interface-table data into the open
 * document, filling the first two CRS sheets from a dialog, and display toggles for data turning,
 * thousands separators, multiline tabs and minimal row height. The interface-table import runs in
 * one of two ways. CRS big-data forms are imported in 1000-row chunks under a cancellable progress
 * dialog. Other forms take a single buffer call, followed by a reload, a refill and a save. Each
 * display toggle writes the value to local settings and to the report instance, then resyncs its
 * bar button with the handler detached, refreshes the report binding and reactivates the
 * previously active tab through BeginInvoke. Commands are created lazily as DelegateCommands whose
 * CanExecute predicates check the read-only, only-keys, test-mode, status and busy flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.FinStateAttachedFilesDialog;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Info;
using Csla;
using DevExpress.XtraLayout;
using Prism.Commands;
using DrasaVex.Client.Exchange.Excel;
using CommonServiceLocator;
using Unity;
using NLog;
using Prism.Events;
using LocalSettings = DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
  /// <summary>
  /// Форма отображения и редактирования документов
  /// </summary>
  public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, IFormDocument2
  {
    /// <summary>
    /// Команда импорта подчиненной таблицы из буфера
    /// </summary>
    private void OnImportFromInterfaceTableCommand()
    {
      // DocId is kept as a string; a malformed value makes the Guid constructor throw here, before
      // any dialog is shown.
      Guid _docId = new Guid(_report.ReportPar.DocId);

      // The second argument tells the import dialog whether the document is a CRS big-data form;
      // the same check is stored in isCrs below.
      var form = new CrsImportItForm(_docId, TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum));

      form.ShowDialog();
      // Only OK continues; any other result leaves the document untouched.
      if (form.DialogResult == DialogResult.OK)
      {
        bool formClear, ramClear;
        // In the CRS path, ramClear false triggers a delete of the old data before import, and
        // formClear triggers clearing of the interface tables afterwards; the non-CRS path passes
        // both flags straight to the import call.
        form.GetData(out formClear, out ramClear);
        // The taxpayer is fetched only for its Inn, which every import call receives.
        TaxPayerInfo _tp = Csla.DataPortal.Fetch<TaxPayerInfo>(new Guid(_report.ReportPar.TaxPayerId));
        bool _isSuccess = false;
        // The active tab code is captured before any reload so the same tab can be reactivated
        // once the import finishes.
        var template = ((B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).GetActivePartCode();
        // rezM holds three added-record counters that the final message prints; it stays at zero
        // unless an import call replaces it.
        List<int> rezM = new List<int> { 0, 0, 0 };
        List<int> rez = new List<int> {0, 0, 0};
        var isCrs = TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum);
        var isStop = false;
        try
        {
          // Row counts of the buffer tables; CrsImport uses only the first two entries to find
          // where its chunk loop ends.
          List<int> rezz = GetCountRecordBufTableCommand.Execute(isCrs);
          if (isCrs)

          {
            // Old document data is deleted only when the dialog's ramClear flag is off; both false
            // arguments distinguish this call from the post-import clearing below.
            if (!ramClear)
            {
              using (WaitFormManager.Show("Подождите", "Идет удаление старых данных...", EnWait.None))
              {
                ClearCrsTableCommand.Execute(_docId, false, false);
              }
            }

              var startTime = DateTime.Now;
              // The lambda receives the progress block x; isStop is captured so a cancel is still
              // known after the progress dialog closes.
              ProgressManager.Execute((x) =>
              {
                rezM = CrsImport(rezz, x, _docId, _tp.Inn);
                if (x.IsStopPressed()) isStop = true;
              }, "Импорт счетов из интерфейсных таблиц");

              // The elapsed load time is shown only when B2LocalContext.IsTelvatra is set.
              if (B2LocalContext.IsTelvatra)
              {
                TimeSpan stopTime = DateTime.Now - startTime;
                OiDialogs.InfoMsgBox("Время загрузки: " + stopTime);
              }

              // Interface tables are not cleared after a stopped import, so the rows that were not
              // imported remain in the buffer.
              if (formClear && !isStop)
              {
                using (WaitFormManager.Show("Подождите", "Идет очистка интерфейсных таблиц...", EnWait.None))
                {
                  ClearCrsTableCommand.Execute(_docId, true, true);
                }
              }

              // Success is set even after a stop, so the partial counts still reach the result
              // message.
              _isSuccess = true;

          }
          else
          {
            using (WaitFormManager.Show("Подождите", "Идет импорт данных...", EnWait.None))
            {
              // Non-CRS forms import in one call: a range of 0 to 0 with the fourth argument
              // false, unlike the chunked calls in CrsImport, plus the period-end year as a
              // four-digit string.
              rezM = ImportFormBufTableCommand.Execute(_docId, formClear, ramClear, false, 0, 0, _tp.Inn, _report.ReportPar.PeriodEnd.ToString("yyyy"));

              _isSuccess = true;
            }
          }
        }
        catch (Exception exc)
        {
          // Closes any wait form still showing before the error box appears; _isSuccess stays
          // false, so no refresh or result message follows.
          WaitFormManager.Hide();
          OiDialogs.ErrorMsgBox("Ошибка при импорте: " + exc.Message, "Импорт из интерфейсных таблиц");
          _isSuccess = false;

          _logger.Error(exc);
        }

        if (_isSuccess)
        {

          if (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
          {
            // CRS big-data documents skip the reload; the CRS user-control binding is only
            // deactivated.
            B2BindingContainer.Instance.GetBindingForCrsUc(_report.ReportPar.ReportId, true).IsActive = false;
          }
          else
          {
            ((IImportToEditorHost)this).ReloadDocumentNeeded();
            
            // The splash manager is created without an owner form and is closed only after the
            // save below.
            var sms = new DevExpress.XtraSplashScreen.SplashScreenManager((Form)null, typeof(WaitForm5), true, true);
            sms.ShowWaitForm();
            sms.SetWaitFormCaption(" Подождите ");
            sms.SetWaitFormDescription(" Идет заполнение данными экранной формы ... ");

            // DoEvents on both sides of ForceRefresh lets the splash text paint and pending
            // messages run before and after the screen refresh.
            System.Windows.Forms.Application.DoEvents();
            ForceRefresh();
            System.Windows.Forms.Application.DoEvents();

            B2KeyBindingContainer.GetContainer(Rp.ReportId).FillDictionaryCell(new List<string> { "01", "02" });

            // The "algorithms" calculation runs only when TemplateUtils.IsOfrfatcaMain is true for
            // the form number.
            if (TemplateUtils.IsOfrfatcaMain(_report.ReportPar.DocFormNum))
            {
              B2ProcessCalculate calc = new B2ProcessCalculate(Rp.ReportId.ToString());
              calc.Process("algorithms");
            }
            // The imported and recalculated data is saved before the splash is closed.
            _report.SaveReport(false);
            if (sms.IsSplashFormVisible) sms.CloseWaitForm();
          }

          if (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
          {
            // The CRS part caption is updated with the sheet count, which GetCountSheetCommand
            // reads from the document after the import.
            B2BindingContainer.Instance.GetBindingForCrsPart(_report.ReportPar.ReportId, true).SetCaption(null, GetCountSheetCommand.Execute(new Guid(_report.ReportPar.DocId), true));
          }

          DocCheckStatus checkStaus = DocCheckStatus.No;
          // All three check statuses are reset to No, because the document data has just changed.
          SetCheckStatusCommand.Execute(new Guid(_report.ReportPar.DocId), checkStaus, checkStaus, checkStaus);
          
          B2NodeChildRefreshEventArgs argss = new B2NodeChildRefreshEventArgs();
          argss.ItemType = NavigatorItemType.Document;
          argss.ShowKrutilka = false;

          // Navigator document nodes are asked to refresh with ShowKrutilka off.
          ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(argss);
          

          //Возвращаем на последнюю активную вкладку, так как сегодняшняя дата может попасть на видимую часть
          //если этого не сделать, то насчитанное ранее остается в некоторых ячейках, что путает
          this.BeginInvoke(new Action(() =>
          {
            ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).
              ActivateTabForName(template);
          }));
          // The tab reactivation above is posted through BeginInvoke, so it runs after these calls
          // return control to the message loop.
          SetActiveChildForm();
          OpenClosePanel(true);

          if (TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum))
          {
            // For CRS forms, a stopped import changes the heading to an interrupted-import notice,
            // while the counters still show what was added before the stop.
            OiDialogs.InfoMsgBox((isStop ? "Импорт прерван." + Environment.NewLine + "Результаты импорта из интерфейсных таблиц." : "Импорт из интерфейсных таблиц завершен.") + Environment.NewLine + Environment.NewLine +
                                  "Добавлено: " + Environment.NewLine +
                                  "Юридических лиц - " + rezM[0] + Environment.NewLine +
                                  "Физических лиц -  " + rezM[1] + Environment.NewLine +
                                  "Контролирующих лиц - " + rezM[2], "Импорт из интерфейсных таблиц");
          }
          else
          {
            OiDialogs.InfoMsgBox("Импорт из интерфейсных таблиц завершен." + Environment.NewLine + Environment.NewLine +
                                  "Добавлено: " + Environment.NewLine +
                                  "Субъектов - " + rezM[0] + Environment.NewLine +
                                  "Значимых владельцев -  " + rezM[1] + Environment.NewLine +
                                  "Сгруппированной информации -  " + rezM[2] + Environment.NewLine, "Импорт из интерфейсных таблиц");
          }

        }
      }
    }

    /// <summary>
    /// Imports in windows of 1000 rows and sums the three counters per chunk. The loop runs
    /// stopPos/1000+1 times, which is also the step denominator. For example, with rezz[0]=2500 and
    /// rezz[1]=1200, stopPos is 2500 and step is 1/3. The three calls cover rows 0–999, 1000–1999
    /// and 2000–2999. With empty buffers, stopPos is 0 and one call covers 0–999.
    /// </summary>
    private List<int> CrsImport(List<int> rezz, IProgressBlock _progress, Guid docId, string inn)
    {
      List<int> rez = new List<int> { 0, 0, 0 };
      int startPos = 0;

      // Only the first two buffer counts determine the range; a third count, if present, is not
      // used here.
      int stopPos = Math.Max(rezz[0], rezz[1]);
      _progress.SetAppearance(allowCancel: true);
      _progress.Caption = "Импорт счетов из интерфейсных таблиц";
      _progress.StopEnabled = true;
      // Position starts at 0.01, so after every step it slightly exceeds 1; it is clamped to
      // exactly 1 after the loop.
      _progress.Position = 0.01;
      double step = (double) 1 / ((stopPos - startPos)/1000 + 1);

      bool first = true;

      for (int i = startPos; i <= stopPos; i += 1000)
      {
        var tmpStart = i;
        var tmpStop = i + 1000 - 1;

        // The period year is sent only with the first chunk; later chunks pass "0000" instead.
        var rezTmp = ImportFormBufTableCommand.Execute(docId, false, true, true, tmpStart, tmpStop, inn, first ? _report.ReportPar.PeriodEnd.ToString("yyyy") : "0000");
        rez[0] += rezTmp[0];
        rez[1] += rezTmp[1];
        rez[2] += rezTmp[2];
        _progress.Position += step;
        first = false;

        // When stop is pressed, the sums collected so far are returned and Position is left where
        // it is.
        if (_progress.IsStopPressed()) return rez;
      }

      _progress.Position = 1;
      return rez;
    }

    #region Two sheet of CRS fill

    public DelegateCommand CrsFillTwoSheetCommand
    {
      get
      {
        return _crsFillTwoSheetCommand ??
               (_crsFillTwoSheetCommand = new DelegateCommand(OnCrsFillTwoSheetCommand, CrsFillTwoSheetCanExecute));
      }
    }

    private bool CrsFillTwoSheetCanExecute()
    {
      // Available only for editable documents whose form number is a CRS main or CRS big-data
      // form.
      return !_report.ReportPar.Readonly && (TemplateUtils.IsOfrcrsMain(_report.ReportPar.DocFormNum) || TemplateUtils.IsOfrCrsBigData(_report.ReportPar.DocFormNum));
    }

    private void OnCrsFillTwoSheetCommand()
    {
      // The fill dialog is resolved from the Unity container anew on every execution.
      ICrsFillTwoSheet dlg = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ICrsFillTwoSheet>();

      var caption = _report.ReportPar.DocFormCaption;

      // Nothing is filled or reloaded when the dialog returns false.
      if (!dlg.ShowDialog(caption))
      {
        return;
      }

      // The active tab is remembered before the reload so it can be restored afterwards.
      var part = ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).GetActivePartCode();

      try
      {
        dlg.Fill(new Guid(_report.ReportPar.DocId));
        ((IImportToEditorHost)this).ReloadDocumentNeeded();
        // BeginInvoke posts the tab activation to the form's message queue, so it runs after the
        // reload and SetActiveChildForm have completed.
        this.BeginInvoke(new Action(() =>
        {
          ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId)).
            ActivateTabForName(part);
        }));
        SetActiveChildForm();
      }
      catch (Exception ex)
      {
        // Every exception from the fill or the reload gets the same message about an unsuitable
        // XML file; the details go only to the log.
        DevExpress.XtraEditors.XtraMessageBox.Show("Ошибка при импорте. Возможно выбран несоответствующий формату XML-файл.", "Импорт первых двух вкладок отчёта с уведомлениями по CRS", MessageBoxButtons.OK);
        _logger.Error(ex);
      }
    }

    #endregion

    #region TurnData

    /// <summary>
    /// Команда поворота данных
    /// </summary>
    public DelegateCommand<bool?> TurnDataCommand
    {
      get
      {
        return _turnDataCommand ??
               (_turnDataCommand = new DelegateCommand<bool?>(OnTurnData, TurnDataCanExecute));
      }
    }

    private bool TurnDataCanExecute(bool? turnMode)
    {
      if (!Rp.OnlyKeys)
      {
        // Turning is offered only outside only-keys mode and when the loaded instance reports
        // IsTurnable.
        return _report != null && _report.Instance != null && _report.Instance.IsTurnable;
      }
        return false;
    }

    private void OnTurnData(bool? turnMode)
    {
      // A null argument converts to 0, just as false does; true converts to 1.
      var intTurnMode = Convert.ToInt32(turnMode);
      // An unchanged mode returns early, which avoids clearing formulas and repainting for
      // nothing.
      if (intTurnMode == _report.DocumentDataTurnMode)
        return;

      // сохраняем значения в локальных настройках
      LocalSettings.LocalSettings.Instance.DocumentDataTurnMode = intTurnMode;
      _report.DocumentDataTurnMode = intTurnMode;
      // Updates the button without re-raising CheckedChanged, so the command does not run a second
      // time.
      RefreshTurnDataButtonState(turnMode);
      // The previous cursor is saved and restored in finally, even if the repaint throws.
      var saveCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        // поскольку меняется знак, то для всех формул заполненные значения сбрасываются
        B2FormulaList.Instance.ClearFormulaValues(Rp.ReportId);

        // перерисовываем все ReportPart, для повернутых данных
        RepaintTurnableReportParts();

        var rowNamesBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
        // Row names are refreshed after the repaint so the list matches the new turn mode.
        rowNamesBinding.UpdateListName();
      }
      finally
      {
        Cursor.Current = saveCursor;
      }
    }

    private void RefreshTurnDataButtonState(bool? turnMode)
    {
      // Detaching the handler keeps the Checked assignment from invoking biTurnData_CheckedChanged
      // and re-entering the command; null is shown as unchecked.
      biTurnData.CheckedChanged -= new ItemClickEventHandler(biTurnData_CheckedChanged);
      biTurnData.Checked = turnMode ?? false;
      biTurnData.CheckedChanged += new ItemClickEventHandler(biTurnData_CheckedChanged);
    }

    #endregion TurnData
    
    #region ShowThousandsSep

    public DelegateCommand<bool?> ShowThousandsSepCommand
    {
      get
      {
        return _showThousandsSepCommand ??
               (_showThousandsSepCommand = new DelegateCommand<bool?>(OnShowThousandsSep, ShowThousandsSepCanExecute));
      }
    }

    private bool ShowThousandsSepCanExecute(bool? arg)
    {
      // Disabled in only-keys mode and when no report instance is loaded.
      if (Rp.OnlyKeys)
        return false;
      return _report != null && _report.Instance != null;
    }

    private void OnShowThousandsSep(bool? val)
    {
      // A null value is ignored, so neither settings nor the display change.
      if (!val.HasValue)
        return;

      LocalSettings.LocalSettings.Instance.ShowThousandsSeparator = val.Value;
      _report.Instance.ShowThousandsSep = val.Value;
      RefreshShowThousandsSepButtonState(val.Value);

      // БД
      if (_report.ReportPar.CrsBigData )
      {
        var binding = (B2CrsAccountGroupBinding)B2BindingContainer.Instance.GetBindingForCrsUc(_report.ReportId, true);
        binding.RefreshDecimal();
      }

      var saveCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
        {
        // When the binding is not a B2ReportBinding, the grid refresh and the tab restore are both
        // skipped.
        var binding = B2BindingContainer.Instance.GetReportBinding(_report.Instance.Id) as B2ReportBinding;
        if (binding != null)
        {
          var part = binding.GetActivePartCode();
          B2BindingContainer.RefreshGrid(Rp.ReportId);
          this.BeginInvoke(new Action(() =>
          {
            binding.ActivateTabForName(part);
          }));
        }
      }
      finally
      {
        Cursor.Current = saveCursor;
      }
    }

    private void BiShowThousandsSepOnCheckedChanged(object sender, ItemClickEventArgs itemClickEventArgs)
    {
      // The button path executes the shared command and also publishes
      // B2ShowThousandsSepChangedEvent; executing the command directly publishes nothing.
      DocumentCommands.ShowThousandsSepCommand.Execute(biShowThousandsSep.Checked);
      _eventAggregator.GetEvent<B2ShowThousandsSepChangedEvent>().Publish(new B2ShowThousandsSepChangedEventArgs{ShowThousandsSep = biShowThousandsSep.Checked});
    }
    private void RefreshShowThousandsSepButtonState(bool val)
    {
      // Same detach-set-reattach pattern as the turn button, so syncing the check state does not
      // execute the command again.
      this.biShowThousandsSep.CheckedChanged -=
        new DevExpress.XtraBars.ItemClickEventHandler(this.BiShowThousandsSepOnCheckedChanged);
      this.biShowThousandsSep.Checked = val;
      this.biShowThousandsSep.CheckedChanged +=
        new DevExpress.XtraBars.ItemClickEventHandler(this.BiShowThousandsSepOnCheckedChanged);
    }

    #endregion

    #region TabMultiLine

    public DelegateCommand<bool?> TabMultiLineCommand
    {
      get
      {
        return _tabMultilineCommand ??
               (_tabMultilineCommand =
                new DelegateCommand<bool?>(OnTabMultiLine, TabMultiLineCanExecute));
      }
    }

    private bool TabMultiLineCanExecute(bool? arg)
    {
      // Always enabled; OnTabMultiLine itself does not check whether _report or its instance is
      // null.
      return true;
    }

    private void OnTabMultiLine(bool? val)
    {
      if (!val.HasValue)
        return;
      LocalSettings.LocalSettings.Instance.TabMultiLine = val.Value;

      _report.Instance.TabMultiLine = val.Value;

      RefreshTabMultiLineButtonState(val.Value);

      // The cursor is reset to Default rather than to a saved value.
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        var binding = B2BindingContainer.Instance.GetReportBinding(_report.Instance.Id) as B2ReportBinding;
        if (binding != null)
          this.BeginInvoke(new Action(() =>
          {
            // SetTabMultiLine is deferred by BeginInvoke, so it runs after the finally block has
            // already reset the cursor.
            binding.SetTabMultiLine(val.Value);
          }));
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    private void RefreshTabMultiLineButtonState(bool val)
    {
      this.biTabMultiLine.CheckedChanged -=
        new DevExpress.XtraBars.ItemClickEventHandler(this.BiTabMultiLineOnCheckedChanged);
      this.biTabMultiLine.Checked = val;
      this.biTabMultiLine.CheckedChanged +=
        new DevExpress.XtraBars.ItemClickEventHandler(this.BiTabMultiLineOnCheckedChanged);
    }

    #endregion

    #region MinRowHeight

    public DelegateCommand<bool?> MinRowHeightCommand
    {
      get
      {
        return _minRowHeightCommand ?? (_minRowHeightCommand = new DelegateCommand<bool?>(OnMinRowHeight, MinRowHeightCanExecute));
      }
    }

    private bool MinRowHeightCanExecute(bool? arg)
    {
      // Unlike thousands separators, this toggle is allowed in only-keys mode.
      return _report != null && _report.Instance != null;
    }

    private void OnMinRowHeight(bool? val)
    {
      if (!val.HasValue)
        return;

      LocalSettings.LocalSettings.Instance.MinRowHeight = val.Value;

      _report.Instance.MinRowHeight = val.Value;

      RefreshMinRowHeightButtonState(val.Value);

      Cursor.Current = Cursors.WaitCursor;
      try
      {
        var binding = B2BindingContainer.Instance.GetReportBinding(_report.Instance.Id) as B2ReportBinding;
        if (binding != null)
        {
          var code = binding.GetActivePartCode();
          // RefreshAll sorts but does not refresh CRS big-data content, so CRS user controls keep
          // their current rows.
          binding.RefreshAll(doSort:true, refreshCrsBigData:false);
          this.BeginInvoke(new Action(() =>
          {
            binding.ActivateTabForName(code);
          }));
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    private void MinRowHeightOnCheckedChanged(object sender, ItemClickEventArgs itemClickEventArgs)
    {
      // Runs the shared command with the button's new state; no event is published for this
      // toggle.
      DocumentCommands.MinRowHeightCommand.Execute(biMinRowHeight.Checked);
    }

    private void RefreshMinRowHeightButtonState(bool val)
    {
      this.biMinRowHeight.CheckedChanged -=
        new DevExpress.XtraBars.ItemClickEventHandler(this.MinRowHeightOnCheckedChanged);
      this.biMinRowHeight.Checked = val;
      this.biMinRowHeight.CheckedChanged +=
        new DevExpress.XtraBars.ItemClickEventHandler(this.MinRowHeightOnCheckedChanged);
    }

    #endregion MinRowHeight

    #region AttachFiles

    /// <summary>
    /// Команда присоединения файлов к отчету о ФХД МКК
    /// </summary>
    public DelegateCommand AttachFilesCommand
    {
      get
      {
        return _attachFilesCommand ??
               (_attachFilesCommand = new DelegateCommand(OnAttachFiles, AttachFilesCanExecute));
      }
    }

    /// <summary>
    /// Метод проверки выполнения команды присоединения файлов к отчету о ФХД МКК
    /// </summary>
    /// <returns>true - команду выполнить, false - иначе</returns>
    private bool AttachFilesCanExecute()
    {
      // Enabled whenever PossibleAtt is nonzero, and the same value is passed on to the dialog.
      return Rp.PossibleAtt != 0 ;
    }

    /// <summary>
    /// Команда присоединения файлов
    /// </summary>
    private void OnAttachFiles()
    {
    
      var unity = ServiceLocator.Current.GetInstance<IUnityContainer>();
      var dialog = unity.Resolve<IFinStateAttachedFilesDialog>();
      // The dialog receives the document id and the instance's read-only flag, so read-only
      // handling is left to the dialog.
      dialog.ShowDialog(_report.Document.Id, _report.Instance.IsReadOnly, Rp.PossibleAtt);
    }

    #endregion

    #region SaveDocument

    public DelegateCommand SaveDocumentCommand
    {
      get
      {
        return _saveDocumentCommand ?? (_saveDocumentCommand = new DelegateCommand(OnSaveDocument, SaveDocumentCanExecute));
      }
    }

    private bool SaveDocumentCanExecute()
    {
      // Saving is blocked for read-only documents and in test mode.
      return !Rp.Readonly && !Rp.IsTestMode;
    }

    #endregion SaveDocument


    #region CalculateDocument

    public DelegateCommand CalculateDocumentCommand
    {
      get
      {
        return _calculateDocumentCommand ??
               (_calculateDocumentCommand = new DelegateCommand(OnCalculateDocument, CalculateDocumentCanExecute));
      }
    }

    private bool CalculateDocumentCanExecute()
    {

      if (Rp.Readonly)
      {
        return false;
      }

      // For PFR documents the decision is delegated to _pfrEditorSide.CanRecalc, and test mode is
      // not checked on that branch.
      if (IsPfrDocument())
        return _pfrEditorSide.CanRecalc();
      return !Rp.IsTestMode;
    }

    private void OnCalculateDocument()
    {
      // Delegates to OnCalculateDoc, which performs the calculation itself.
      OnCalculateDoc();
    }


    #endregion CalculateDocument

    #region ValidateDocument

    public DelegateCommand ValidateDocumentCommand
    {
      get
      {
        return _validateDocumentCommand ??
               (_validateDocumentCommand = new DelegateCommand(OnValidateDocument, ValidateDocumentCanExecute));
      }
    }

    private bool ValidateDocumentCanExecute()
    {
      // Both branches also require only-keys mode to be off; they differ only in the per-kind
      // predicate.
      if (IsPfrDocument())
      {
        return !Rp.OnlyKeys && ValidatePfrDocumentCanExecute();
      }

      return !Rp.OnlyKeys && ValidateStandardDocumentCanExecute();
    }
    #endregion ValidateDocument

    #region SheetValidateDocument

    /// <summary>
    /// Метод проверки рассчитанных счетов CRS
    /// </summary>
    public DelegateCommand SheetValidateDocumentCommand
    {
      get
      {
        return _sheetValidateDocumentCommand ??
               (_sheetValidateDocumentCommand = new DelegateCommand(OnSheetValidateDocument, SheetValidateDocumentCanExecute));
      }
    }

    /// <summary>
    /// Метод проверки выполнения команды проверки рассчитанных счетов CRS
    /// </summary>
    private bool SheetValidateDocumentCanExecute()
    {
      // Sheet validation exists only for big-data documents and not in only-keys mode; the XSD
      // check below uses the identical condition.
      return !Rp.OnlyKeys  && Rp.CrsBigData;  
    }
    #endregion SheetValidateDocument

    #region SheetXsdValidateDocument

    /// <summary>
    /// Метод XSD проверки формы сведений для обмена с внешними системами для БД
    /// </summary>
    public DelegateCommand SheetXsdValidateDocumentCommand
    {
      get
      {
        return _sheetXsdValidateDocumentCommand ??
               (_sheetXsdValidateDocumentCommand = new DelegateCommand(OnSheetXsdValidateDocument, SheetXsdValidateDocumentCanExecute));
      }
    }

    /// <summary>
    /// Метод проверки выполнения команды метода XSD проверки формы сведений для обмена с внешними системами для БД
    /// </summary>
    private bool SheetXsdValidateDocumentCanExecute()
    {
      return !Rp.OnlyKeys && Rp.CrsBigData;
    }
    #endregion SheetXsdValidateDocument

    #region Контроль показателей

    /// <summary>
    /// Метод проверки документа
    /// </summary>
    private bool ValidateStandardDocumentCanExecute()
    {
      // Validation requires a nonzero status and no running calculation.
      bool res = Rp.Status != 0 && !_isFormBusy;

      return res;
    }


    /// <summary>
    /// Метод проверки документа
    /// </summary>
    private bool ValidatePfrDocumentCanExecute()
    {
      // Отчет не находится в режиме расчета
      if (_isFormBusy)
      {
        return false;
      }

      // Не Расчетная версия
      if (Rp.IsTestMode)
      {
        return false;
      }

      // Документ не записан в БД
      if ((DocumentStatus)Rp.Status == DocumentStatus.InProgress)
      {
        return false;
      }

      // В режиме "Просмотр ключевых данных"
      if (Rp.OnlyKeys)
      {
        return false;
      }

      return true;
    }
    #endregion
  }
}
