/*
 * Handles the main window's menu clicks and tracks which child form, report part and editor
 * binding is active, so that menus can be refreshed to match. Most handlers open a dialog, a
 * browser page or a child form. Some publish events through the shared Prism event aggregator so
 * that navigator nodes or options listeners can react. The toggle handlers copy each check state
 * into a caption and a static B2LocalContext flag, and the report-list handler builds template
 * paths from the picked string to open a new document. The active-state setters are chained: a
 * report-part binding may switch the active child form and clears the field-level bindings, and
 * each field-level setter clears the other two, so through these setters at most one of the grid,
 * button-edit and PFR bindings is non-null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Desktop.Options;
using DrasaVex.Client.Desktop.Search;
using DrasaVex.Client.Desktop.Update;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Security.Admin;
using DrasaVex.Client.Security.Login;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppReport.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.SQLCommand.Select;
using Prism.Commands;
using Prism.Events;
using UpdateMode = DrasaVex.Domain.Enums.UpdateMode;

namespace DrasaVex.Client.Desktop
{
  public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
  {
    private async void biLoadDatFromNdflFiles_ItemClick(
      object sender,
      ItemClickEventArgs e) {
      // The directory comes from local settings and is read before the connection check. It is
      // only used when the agent database answers.
      string dirPath = LocalSettings.Instance.DatLoadFromDirPath;
      string connectionError;
      // connectionError may be empty, so a newline is added only when there is text. For example,
      // "timeout" is shown as "timeout", a newline, then the fixed message; an empty error shows
      // the fixed message alone.
      if (!AgentDbConnector.CheckConnectAgentDb(out connectionError)){
        int num = (int) XtraMessageBox.Show(connectionError
                                      + (!string.IsNullOrEmpty(connectionError)
                                      ? Environment.NewLine
                                      : string.Empty)
                                      + "Не удалось установить связь с базой данных агента.",
                                      "Загрузка плана счетов из файлов 2-НДФЛ");
      }
      else{
        // Because the handler is async void, the menu event returns at this await and the load
        // continues on the UI context with this form as owner.
        await AgentDbUtils.Load2NdflPlanFromDirAndFromXlsx(dirPath, this);
      }
    }

    private void biFavorites_ItemClick(object sender, ItemClickEventArgs e) {
      // Any state other than Hidden, not only Visible, becomes Hidden, so a panel in another
      // docking state is hidden by the first click.
      this.dpFavorite.Visibility = this.dpFavorite.Visibility == DockVisibility.Hidden ? DockVisibility.Visible : DockVisibility.Hidden;
      // The stored width is applied only once, on the first toggle, whether that toggle shows or
      // hides the panel.
      if (!this._isFirstTimeFavorite) return;
      int result;
      // A missing or non-numeric stored value keeps the designer's width.
      if (int.TryParse(LocalSettings.GetFavoriteValue("FavoriteDockPanelWidth"), out result) && result > 0)
        this.dpFavorite.Width = result;
      // The flag is cleared even when the stored value was zero, negative or unparsable, so later
      // toggles keep whatever width the user has set.
      this._isFirstTimeFavorite = false;
    }

    private void biSearch_ItemClick(object sender, ItemClickEventArgs e) {
      // The callback receives the search form after the search. A null or empty result list opens
      // nothing.
      fmSearch.LoadSearchForm(this, null, (Action<fmSearch>) (sf => {
        if (sf.foundList == null || !sf.foundList.Any())
          return;
        // Results open as an MDI child of this window, together with the criteria that produced
        // them.
        FoundListForm foundListForm = new FoundListForm(sf.foundList, sf.criteria);
        foundListForm.MdiParent = this;
        ((Form) foundListForm).Show();
      }));
    }

    private void biOptions1_ItemClick(object sender, ItemClickEventArgs e) {
      OptionsForm optionsForm = new OptionsForm();
      // The options event is published only on OK, so Cancel leaves subscribers untouched.
      if (((Form) optionsForm).ShowDialog((IWin32Window) this) != DialogResult.OK)
        return;
      this._eventAggregator.GetEvent<OptionsChangedEvent>().Publish(optionsForm.OptionsChangedArgs);
    }

    /// <summary>
    /// Each of these link handlers passes an address to Process.Start, which opens it in the
    /// default browser through the shell.
    /// </summary>
    private void biFnsLegalPersonArea_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("http://lkul.nalog.ru/");
    }

    private void biFnsSelfEmpArea_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://lkip.nalog.ru/");
    }

    private void biFnsForeignTaxPayer_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://service.nalog.ru/ofr/");
    }

    private void biKeGetNew_ItemClick(object sender, ItemClickEventArgs e) {
      KELite_News_Command.Execute();
    }

    /// <summary>
    /// After the sync, a refresh is published for DocFormName navigator items so that their child
    /// nodes reload with the new statuses.
    /// </summary>
    private void biKeSyncDocStatus_ItemClick(object sender, ItemClickEventArgs e) {
      new KELite_Sync().execute();
      _eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs() {
        ItemType = NavigatorItemType.DocFormName,
      });
    }

    /// <summary>
    /// Same pattern as the status sync: run the group bind, then ask the navigator to reload its
    /// DocFormName children.
    /// </summary>
    private void biKeGroupDocBind_ItemClick(object sender, ItemClickEventArgs e) {
      new KELite_Link().Execute_Group_Link();

      _eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs() {
        ItemType = NavigatorItemType.DocFormName,
      });
    }

    private void biRunKeLite_ItemClick(object sender, ItemClickEventArgs e) {
      // When use_ke_api returns true, only the KELite.closed message is shown and the program is
      // not launched.
      if (KELite.use_ke_api()) {
        int num = (int) MessageBox.Show(KELite.closed, "Контур.Экстерн Лайт");
      } else {
        new B2KELite().Show_Program(false);
      }
    }

    private async void biKeLiteOptions_ItemClick(object sender, ItemClickEventArgs e) {
      // A true result from the dialog reruns the group-bind handler with the same arguments, which
      // also publishes the navigator refresh.
      if (await DialogFormInvoker.ImplDialogAsyncNoCloseForm(this.MdiParent, (Form)new B2ServiceOrganSetForm(), "Расширенные настройки ", DevExpress.LookAndFeel.UserLookAndFeel.Default, DevExpress.Utils.DefaultBoolean.True, false, false, true)) {
        this.biKeGroupDocBind_ItemClick(sender, e);
      }
    }

    private void biKExtern_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://extern.kontur.ru/");
    }

    private void biKFocus_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://focus.kontur.ru/?promo=PROMO_CODE");
    }

    private void biKNormative_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://normativ.kontur.ru/account/registration?promocode=PROMO_CODE");
    }

    private void biKInvoicePlus_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://nds.kontur.ru/");
    }

    private void biArrangeHoriz_ItemClick(object sender, ItemClickEventArgs e) {
      this.LayoutMdi(MdiLayout.TileHorizontal);
    }

    private void biArrangeVert_ItemClick(object sender, ItemClickEventArgs e) {
      this.LayoutMdi(MdiLayout.TileVertical);
    }

    private void biArrangeCascade_ItemClick(object sender, ItemClickEventArgs e) {
      this.LayoutMdi(MdiLayout.Cascade);
    }

    private void biCloseAllWindows_ItemClick(object sender, ItemClickEventArgs e) {
      // Closing the forms iterates a snapshot copy. A child that cancels its own closing stays
      // open.
      ArrayList arrayList = new ArrayList((ICollection) this.MdiChildren);
      foreach (Form form in arrayList)
        form.Close();
    }

    private void biSkins_Popup(object sender, EventArgs e)
    {
        TuneSkins();
    }

    private void biCheckWebUpdate_ItemClick(object sender, ItemClickEventArgs e) {
      // The updater is built before the switch, even in the mode that only shows a prompt.
      ClientUpdater updater = new ClientUpdater(true);
      // Only three modes are handled. Any other value falls through the switch and does nothing.
      switch (LocalSettings.Instance.UpdateModeVal) {
        case Domain.Enums.UpdateMode.DoNotUpd:
          int num = (int) XtraMessageBox.Show("Для поиска необходимо выбрать источник обновления в настройках программы.",
                                              "Обновление программы", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          break;
        case Domain.Enums.UpdateMode.WebUpd:
          updater.CheckWebUpdate();
          break;
        case Domain.Enums.UpdateMode.LocalNetUpd:
          updater.CheckUpdateFromDir(true);
          break;
      }
    }

    private void biUserGuide_ItemClick(object sender, ItemClickEventArgs e) {
      // KeepTab is called on the navigator, when one exists, before external content opens.
      if (this._navigatorForm != null)
        this._navigatorForm.KeepTab();
      this.OpenUserManual();
    }

    private void biWebSite_ItemClick(object sender, ItemClickEventArgs e) {
      if (this._navigatorForm != null)
        this._navigatorForm.KeepTab();
      Process.Start("http://www.vendor.example/ru/about/download/");
    }

    private void biWhatsNew_ItemClick(object sender, ItemClickEventArgs e) {
      new WhatsNewForm().ShowDialog((IWin32Window) this);
    }

    private void biAbout_ItemClick(object sender, ItemClickEventArgs e) {
      AboutForm aboutForm = new AboutForm();
      ((Form) aboutForm).ShowDialog();
    }

    private void barButtonItem2_ItemClick_1(object sender, ItemClickEventArgs e) {
      // The wait form has no parent. The finally block closes it after the modal dialog returns,
      // and the visibility check skips closing if it is already gone.
      DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager((Form) null, typeof (TreeListWaitForm), false, false);
      try {
        splashScreenManager.ShowWaitForm();
        ReportFormsDict.ReportFormDictionary reportFormDictionary = new ReportFormsDict.ReportFormDictionary();
        ((Form) reportFormDictionary).ShowDialog();
      } finally {
        if (splashScreenManager.IsSplashFormVisible)
          splashScreenManager.CloseWaitForm();
      }
    }

    private void biCreateAppReport_ItemClick(object sender, ItemClickEventArgs e) {
      if (this._navigatorForm != null)
        this._navigatorForm.KeepTab();
      // The current cursor is saved so that the finally block restores it even if building the
      // archive throws.
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try {
        string text;
        // GetArchived returns the archive path and fills text with an error. An empty text means
        // success.
        string archived = AppReportEdit.GetArchived(out text);
        if (string.IsNullOrEmpty(text)) {
          // Explorer opens with the file selected only when both the file and its folder exist;
          // otherwise success is silent.
          if (File.Exists(archived)) {
            string directoryName = Path.GetDirectoryName(archived);
            if (Directory.Exists(directoryName))
              Process.Start("explorer.exe", "/select, \"" + archived + "\"");
          }
        } else {
          int num = (int) XtraMessageBox.Show(text, "Ошибка при формировании отчета о работе программы", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      } finally {
        Cursor.Current = current;
      }
    }

    private void biHowConnect_ItemClick(object sender, ItemClickEventArgs e) {
    }

    private void biInstallKeLite_ItemClick(object sender, ItemClickEventArgs e) {
      Process.Start("https://www.vendor.example/ru/about/download/?tabs2#tabs-2");
    }

    private void biChangePassword_ItemClick(object sender, ItemClickEventArgs e) {
      // The confirmation appears only when the dialog returns OK.
      if (((XtraForm) new PasswordChangeForm()).ShowDialog((IWin32Window) this) != DialogResult.OK)
        return;
      int num = (int) XtraMessageBox.Show("Пароль изменен.", "Смена пароля", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    private async void biPermissionAdmin_ItemClick(object sender, ItemClickEventArgs e) {

      // The admin dialog opens only when PermAdminCanExecute returns true.
      if (PermAdminCanExecute()) OnPermAdmin();
    }

    private void biReportList_ListItemClick(object sender, ListItemClickEventArgs e) {
      // The list string must contain ")" after its first character, and the text between them is
      // taken. For example, "(ABC_B2N.xml) Title" gives "ABC_B2N.xml".
      string str = (e.Item as BarListItem).Strings[e.Index];
      string strFormNum = str.Substring(1, str.IndexOf(")") - 1).Trim();
      // The main template drops the "_B2N" marker ("ABC.xml"), while the additional template keeps
      // the full name ("ABC_B2N.xml"). Both are resolved under the startup folder.
      string strMain = Application.StartupPath + "\\" + Properties.Settings.Default.MainTemplatePath + "\\" + strFormNum.Replace("_B2N.", ".");
      string strAdd = Application.StartupPath + "\\" + Properties.Settings.Default.AddTemplatePath + "\\" + strFormNum;
      // Both templates must exist, or nothing opens.
      if (!File.Exists(strMain) || !File.Exists(strAdd)) {
        int num = (int) XtraMessageBox.Show("Шаблон документа не найден.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      } else {
        DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager((Form) null, typeof(TreeListWaitForm), false, false);
        try {
          splashScreenManager.ShowWaitForm();
          // Parameters for a blank new document. The visibility and test values come from the
          // toggles, and the type and taxpayer ids are empty GUID strings. DocFormNum is the part
          // before the first "_" ("ABC"), so the name must contain "_".
          ReportParams reportParams = new ReportParams() {
                    IsNew = true,
                    VisibleAll = this.biTabAndRowVisibility.Checked,
                    IsTested = this.biIsTestMode.Checked,
                    MainTemplate = strMain,
                    AddTemplate = strAdd,
                    Status = 0,
                    DocTypeId = Guid.Empty.ToString(),
                    TaxPayerId = Guid.Empty.ToString(),
                    IsTestMode = true,
                    DocFormNum = strFormNum.Substring(0, strFormNum.IndexOf("_", StringComparison.Ordinal))
                  };
          // The report receives the wait-form manager. The finally block still closes the wait
          // form if it is visible after the document is shown.
          B2StandardReport report = new B2StandardReport(reportParams, splashScreenManager);
          FormDocument formDocument = new FormDocument(report);
          // Checked opens the document as a separate top-level window. Unchecked makes it an MDI
          // child of this window.
          if (!this.biInChildWindow.Checked)
            ((Form) formDocument).MdiParent = this;
          ((Form) formDocument).Show();
        } finally {
          if (splashScreenManager.IsSplashFormVisible)
            splashScreenManager.CloseWaitForm();
        }
      }
    }

    private void biInChildWindow_CheckedChanged(object sender, ItemClickEventArgs e) {
      this.biInChildWindow.Caption = this.biInChildWindow.Checked ? "В отдельном окне" : "В дочернем окне";
    }

    private void biTabAndRowVisibility_CheckedChanged(object sender, ItemClickEventArgs e) {
      this.biTabAndRowVisibility.Caption = this.biTabAndRowVisibility.Checked ? "Видимость строк и вкладок полная" : "Видимость строк и вкладок обычная";
      // The flag is stored in the static B2LocalContext, outside this form, and is also read here
      // when a new report is opened from the list.
      B2LocalContext.IsVisibleAll = this.biTabAndRowVisibility.Checked;
    }

    private void biIsTestMode_CheckedChanged(object sender, ItemClickEventArgs e) {
      if (!this.biIsTestMode.Checked)
        this.biIsTestMode.Caption = "Обычный режим";
      else
        this.biIsTestMode.Caption = "Тестовый режим";
      // The test-mode check state is stored in a static context flag, and report parameters built
      // in this file read it too.
      B2LocalContext.IsTestReport = this.biIsTestMode.Checked;
    }

    private void biFormulaDebug_CheckedChanged(object sender, ItemClickEventArgs e) {
      if (!this.biFormulaDebug.Checked)
        this.biFormulaDebug.Caption = "Отладка формул выкл.";
      else
        this.biFormulaDebug.Caption = "Отладка формул вкл.";
      // Formula debugging is kept as a static flag, so it is not tied to any one open document.
      B2LocalContext.IsDebugCalc = this.biFormulaDebug.Checked;
    }

    private void biShoCellNumbers_CheckedChanged(object sender, ItemClickEventArgs e) {
      if (!this.biShoCellNumbers.Checked)
        this.biShoCellNumbers.Caption = "Показ номеров ячеек выкл.";
      else
        this.biShoCellNumbers.Caption = "Показ номеров ячеек вкл.";
      // The cell-number display switch is stored in a static flag.
      B2LocalContext.ShowHint = this.biShoCellNumbers.Checked;
    }

    private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e) {
      ArrayList resultSet;
      ArrayList fieldsList;
      ArrayList fieldsFormat;
      ArrayList tableFieldMap;
      SelectCommand.Execute("SELECT top(10) [ID], [EVENT_TIME] FROM [dbo].[B2N_EVENT_LOG]", out resultSet, out fieldsList, out fieldsFormat, out tableFieldMap);
    }

    private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e) {
      new WizardImportB2W.WizardImportB2W().ShowDialog();
    }

    /// <summary>
    /// The setter acts only when the value changes. Clearing it also clears ActiveReport. Setting a
    /// form while no report is active takes StandardReport from an IFormDocument; other forms leave
    /// ActiveReport null, and an ActiveReport that is already set is kept.
    /// </summary>
    public XtraForm ActiveChildForm {
      get {
        return _activeChildForm;
      }
      set {
        if (_activeChildForm != value) {
          _activeChildForm = value;

          if (_activeChildForm == null
              && ActiveReport != null)
          {
            ActiveReport = null;
          }

          if (_activeChildForm != null
              && ActiveReport == null)
          {
            var formDocument = _activeChildForm as IFormDocument;
            if (formDocument != null)
            {
              ActiveReport = formDocument.StandardReport;
            }
          }

          // When no child is active, the CanExecuteChanged handlers are detached and the delegate
          // commands are unregistered from the Excel import composite commands, so they stop
          // tracking the previous document.
          if (_activeChildForm == null)
          {
            DocumentCommands.ImportFromExcelCommand.CanExecuteChanged -= ImportFromExcelCommandOnCanExecuteChanged;
            DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelCommand);
            
            DocumentCommands.ImportCrsAmountFromExcelCommand.CanExecuteChanged -=ImportCrsAmountFromExcelCommandOnCanExecuteChanged;
            DocumentCommands.ImportCrsTinFromExcelCommand.CanExecuteChanged -= ImportCrsTinFromExcelCommandOnCanExecuteChanged;
            DocumentCommands.ImportCrsUpdateFromExcelCommand.CanExecuteChanged -= ImportCrsUpdateFromExcelCommandOnCanExecuteChanged;

            DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsAmountFromExcelCommand);
            DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsTinFromExcelCommand);
            DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsUpdateFromExcelCommand);
          }

          // The menu is refreshed after the fields and the command registrations are updated, so
          // it reflects the new state.
          RefreshMenuForForm();
        }
      }
    }

    public IB2ReportPartBinding ActiveReportPartBinding {
      get
      {
        return _activeReportPartBinding;
      }
      set
      {
        if (_activeReportPartBinding != value)
        {
          // A binding that belongs to another document first switches the active form, and that
          // setter runs before the binding is stored.
          if (value != null && value.DocumentForm != ActiveChildForm)
          {
            ActiveChildForm = value.DocumentForm;
          }
          _activeReportPartBinding = value;
          RefreshMenuForReportPart();
          // Choosing a new report part drops any grid, button-edit or PFR binding from the
          // previous part, after the report-part menu is refreshed.
          NullSimpleActiveBindings();
        }
      }
    }

    private void NullSimpleActiveBindings() {
      ActiveGridBinding = null;
      ActiveButtonEditBinding = null;
      ActivePfrBinding = null;
    }

    public IB2ReportPartGroupBinding ActiveReportPartGroupBinding {
      get {
        return _activeReportPartGroupBinding;
      }
      set {
        // Unlike the other setters this one has no change check, so every assignment, even of the
        // same value, refreshes the menu.
        _activeReportPartGroupBinding = value;
        RefreshMenuForReportPartGroupBinding();
      }
    }

    public IB2GridBinding ActiveGridBinding {
      get {
        return _activeGridBinding;
      }
      set {
        if (_activeGridBinding != value) {
          _activeGridBinding = value;
          // Clearing the other two runs their setters. Each clear calls this method with null,
          // which matches no branch, and refreshes its own menu. For example, setting a grid while
          // a button edit is active refreshes the button-edit menu and then the grid menu.
          RefreshMutuallyExclusiveActiveBindings(value);
          RefreshMenuForGrid();
        }
      }
    }

    /// <summary>
    /// Branches test the runtime type in order, so an object implementing several interfaces is
    /// treated as a grid binding first. Null matches none and changes nothing.
    /// </summary>
    private void RefreshMutuallyExclusiveActiveBindings(object obj)
    {
      if (obj is IB2GridBinding)
      {
        ActiveButtonEditBinding = null;
        ActivePfrBinding = null;
        return;
      }
      else if (obj is IB2ButtonEditBinding)
      {
        ActiveGridBinding = null;
        ActivePfrBinding = null;
        return;
      }
      else if (obj is IB2PfrBinding)
      {
        ActiveGridBinding = null;
        ActiveButtonEditBinding = null;
        return;
      }
    }

    public IB2ButtonEditBinding ActiveButtonEditBinding {
      get {
        return _activeButtonEditBinding;
      }
      set {
        if (_activeButtonEditBinding != value) {
          _activeButtonEditBinding = value;
          // Setting a button edit clears the grid and PFR bindings before its own menu refresh.
          RefreshMutuallyExclusiveActiveBindings(value);
          RefreshMenuForButtonEdit();
        }
      }
    }

    public IB2PfrBinding ActivePfrBinding {
      get {
        return _activePfrBinding;
      }
      set {
        if (_activePfrBinding != value) {
          _activePfrBinding = value;
          // Setting a PFR binding clears the grid and button-edit bindings before the PFR menu
          // refresh.
          RefreshMutuallyExclusiveActiveBindings(value);
          RefreshMenuForPfr();
        }
      }
    }
  }
}
