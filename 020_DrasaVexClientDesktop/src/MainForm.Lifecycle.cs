/*
 * Runs the main MDI window's lifecycle and decides which menu items are visible. The constructor
 * starts a one-minute keepalive timer, shows the database name, and works out whether KE-Lite
 * counts as installed, which is stored in the static `KELite` flags that the KE commands and
 * `Form1_Load` read later. `Form1_Load` sets up menus, skins, the security toggle and favorites,
 * then opens the navigator and the news. `MainForm_Shown` builds the title, restores the favorites
 * panel and closes the splash screen. `MainForm_FormClosing` asks for confirmation, then saves
 * settings, clears user locks and logs the exit. `Menu_Set` and `can_import_excel` show or hide
 * the menu items for the current document.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Csla;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using CommonServiceLocator;
using Unity;
using NLog;
using Prism.Commands;
using Prism.Events;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Client.Desktop.Search;
using DrasaVex.Client.Exchange;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export.Word;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Domain.App;
using DrasaVex.Domain.App.AppSettings.Command;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.License.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.User.Command;
using User = DrasaVex.Domain.Security.Context.User;
namespace DrasaVex.Client.Desktop
{
  public partial class MainForm : XtraForm, IMainMenuForm, DrasaVex.Client.Main.Module.Interface.MainForm.IMainMenuForm2
  {
    /// <summary>
    /// Fetches new documents through `B2KELite`, then publishes a refresh event for the navigator's
    /// `DataOutBar` node so the navigator reloads that list.
    /// </summary>
    private void OnKELite_News()
    {
        new B2KELite().Get_New_Documents(false);
        ((PubSubEvent<B2NodeChildRefreshEventArgs>) this._eventAggregator.GetEvent<B2NodeChildRefreshEvent>())
            .Publish(new B2NodeChildRefreshEventArgs {ItemType = NavigatorItemType.DataOutBar});
    }

    /// <summary>
    /// Enabled only while `KELite.installed` is true; the constructor sets that flag.
    /// </summary>
    private bool KELite_News_CanExecute()
    {
        return KELite.installed;
    }


    
    /// <summary>
    /// In KE API mode only a message box with the text in `KELite.closed` is shown; otherwise the
    /// KE-Lite program window is opened.
    /// </summary>
    private void OnKELite_Options()
    {
        if(KELite.use_ke_api() ) MessageBox.Show(KELite.closed,"Настройки КЭ-Лайт: Пользователи и организации");
        else new B2KELite().Show_Program(true);
    }

    private bool KELite_Options_CanExecute()
    {
        return KELite.installed;
    }
    
        /// <summary>
        /// Команда "Настройки КЭ-Лайт" главного меню
        /// </summary>
        public DelegateCommand KELite_Options_Command
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                return this._KELite_Options_Command ?? (this._KELite_Options_Command =
                           new DelegateCommand(this.OnKELite_Options, this.KELite_Options_CanExecute));
            }
        }

        private bool _isFirstTimeFavorite = true;
    /// <summary>
    /// These initializers run before the constructor body, so the service locator must already be
    /// configured when a `MainForm` is created.
    /// </summary>
    private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();
    private readonly EventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();

    /// <summary>
    /// Устанавливает текст подписи о текущей базе в панели состояний
    /// </summary>
    /// <param name="caption">Название базы для отображения</param>
    public void SetDbName(string caption)
        {
            // A null, empty or whitespace-only caption hides the status item. Any other value is
            // shown between markers, e.g. "Main" becomes " <<  Main  >> ".
            if (string.IsNullOrEmpty(caption) || string.IsNullOrWhiteSpace(caption))
            {
                bsDbName.Caption = null;
                bsDbName.Visibility = BarItemVisibility.Never;
            }
            else
            {
                bsDbName.Caption = " <<  " + caption + "  >> ";
                bsDbName.Visibility = BarItemVisibility.Always;
            }

            // Repaints at once so the new caption shows without waiting for the next paint.
            this.Refresh();
        }
    
        string auto_token = "";
    
    public MainForm(string[] args)
    {
      // A due time of 0 fires `Tick` immediately, then every 60,000 ms (one minute), on a
      // thread-pool thread. It starts before the controls exist, which works because `Tick` is
      // static and touches no control.
      _keepaliveTimer = new System.Threading.Timer(Tick, null, 0, 60000);
      this.InitializeComponent();
      // The stored database name is copied into `LocalSettings` before it is shown in the status
      // bar.
      LocalSettings.Instance.DbName = GetOrSetSettingCommand.Execute("DbName");
      SetDbName(LocalSettings.Instance.DbName);

      barButtonItem16.Visibility = BarItemVisibility.Never;

      barButtonItem12.Visibility = BarItemVisibility.Never;
        
      // The journal item is visible only when the client context asks for event logging, and
      // enabled only with the `B2N_SHOW_JOURNAL` permission.
      bbEventLog.Visibility = Csla.ApplicationContext.ClientContext.GetNeedLogEvent() ? BarItemVisibility.Always : BarItemVisibility.Never;
      bbEventLog.Enabled = User.SC.Obj.IsGrantForGlobal(GlobalPermissions.B2N_SHOW_JOURNAL);

      _args = args;
      // Template titles go into the report list only in debug mode.
      if( B2LocalContext.IsDebug) GetTemplates();
      Menu_Lib.save_form(this);

      KELite.Set_B2KELite_Waiter(ref this.splashScreenManager2);

      // A missing `use_ke_api` setting counts as "1" and is written back, so the first run
      // defaults to queue mode. "1" also means queue mode; any other value falls back to
      // detection.
      bool Use_Queue = false;
      string sUseNew = LocalSettings.GetValue("use_ke_api");
      if (sUseNew == null)
      {
          Use_Queue = true;
          LocalSettings.SetValue("use_ke_api", "1");
      }
      else if (sUseNew == "1")
      {
          Use_Queue = true;
      }

      // In queue mode KE-Lite is marked installed without checking. Otherwise it counts as
      // installed only if it is detected and a queue provider is present.
      if (Use_Queue)
      {
          KELite.installed = true;
      }
      else
      {
          KELite.Check_If_Installed();
          if (KELite.installed && !KELite.QueueProvider_Present()) KELite.installed = false;
      }



        if (!B2LocalContext.IsDebug) biKEGetNewsSilent.Visibility = BarItemVisibility.Never;


      string use_ke_timer = LocalSettings.GetValue("use_ke_timer");

      // The KE timer starts off, and its reference is handed to `KELite`. It is switched on only
      // in debug mode with `use_ke_timer` set to "1".
      timer_ke.Enabled = false;
      KELite.executor_in_progress = false;
      KELite.timer_out = timer_ke;
      if (B2LocalContext.IsDebug && use_ke_timer == "1")
      {
          timer_ke.Enabled = true;
      }

      SetVisualComponetState();

      GetDpi();
    }

    /// <summary>
    /// Leaves `rp` unchanged when there is no active report or it returns null params. If the
    /// params are not `ReportParams`, the `as` cast sets `rp` to null.
    /// </summary>
    void GetRp()
    {
        if(_activeReport != null)
        {
            var o = _activeReport.getReportParams();
            if (o != null)
            {
                rp = o as ReportParams;
            }
        }
    }

    /// <summary>
    /// Any big part is importable except in forms 844 and 990; every other case needs an exact
    /// form/part pair. Example: form 844, big part, part "070000000000" skips the first test, but
    /// the 846/844/989 list returns true. Form 990 with part "020000000000" returns false, since
    /// only "070000000000" qualifies. Forms 597, 598, 801, 802, 903 and 993 are importable for any
    /// part.
    /// </summary>
    private bool can_import_excel(bool big_part, string Doc_Form, string Part_Num)
    {
        if (big_part &&
            Doc_Form != "844" && Doc_Form != "990"
        )
        {
            return true;
        }

        if (Doc_Form == "683" && Part_Num == "010000000000") return true;
        if (Doc_Form == "739" && (Part_Num == "010000000000" || Part_Num == "020000000000")) return true;
        if (Doc_Form == "716" && Part_Num == "010000000000") return true;
        if (Doc_Form == "777" && Part_Num == "01") return true;
        if (Doc_Form == "624" && Part_Num == "020000000000") return true;
        if ((Doc_Form == "846" || Doc_Form == "844" || Doc_Form == "989") &&
            (
            Part_Num == "070000000000" || Part_Num == "020000000000" ||
            Part_Num == "31" || Part_Num == "030000000000" ||
            Part_Num == "3"
            )
           ) return true;
        if (
            Doc_Form == "990" && Part_Num == "070000000000") return true;
        if (
            Doc_Form == "747" && 
            (Part_Num == "010000000000" || Part_Num == "020000000000" || Part_Num == "030000000000")) return true;
        if (
            Doc_Form == "748" &&
            (Part_Num == "010000000000" || Part_Num == "020000000000" || Part_Num == "030000000000")) return true;
        if (
            Doc_Form == "635"  && Part_Num == "090000000000") return true;
        if (
            Doc_Form == "728" && Part_Num == "020000000000") return true;
        if (
            Doc_Form == "727" && (Part_Num == "010000000000" || Part_Num == "020000000000")) return true;
        if (
            Doc_Form == "597" || Doc_Form == "598" || Doc_Form == "801" || Doc_Form == "802") return true;
        if (
            Doc_Form == "803" && (Part_Num == "140000000000" || Part_Num == "150000000000")) return true;
        if (Doc_Form == "903") return true;
        if (Doc_Form == "968" && Part_Num == "170000000000") return true;
        return Doc_Form == "993";
    }

    /// <summary>
    /// All document-specific items are hidden first, so an empty `Doc_Id` leaves them hidden and
    /// returns false. An empty `Part_Code` keeps the previous `CurrentDoc.PartCode`. `GetRp`
    /// refreshes `rp` before the correction-number check below uses it.
    /// </summary>
    public bool Menu_Set(string Doc_Id = "", string Form_Num = "", bool Is_Big_Part = false, string Part_Code = "", bool Read_Only = false)
    {
        CheckContractors_menu.Visibility = BarItemVisibility.Never;
        biImportDocFromExcel.Visibility = BarItemVisibility.Never;
        sverkaNDS_menu.Visibility = BarItemVisibility.Never;

        biImportCrsAmountFromExcel.Visibility = BarItemVisibility.Never;
        biImportCrsTinFromExcel.Visibility = BarItemVisibility.Never;
        bbSynchCrsExel.Visibility = BarItemVisibility.Never;

        barButtonItem16.Visibility = BarItemVisibility.Never;

        if (Doc_Id == "") return false;
        barButtonItem16.Visibility = BarItemVisibility.Always;
        CurrentDoc.DocId = Doc_Id;
        CurrentDoc.FormNum = Form_Num;
        if( Part_Code != "") CurrentDoc.PartCode = Part_Code;
        CurrentDoc.ReadOnly = Read_Only;
        GetRp();

        // Contractor checking appears only on big parts of forms 752, 1054 and 1084.
        if (Form_Num == "752" || Form_Num == "1054" || Form_Num == "1084")
        {
            if(Is_Big_Part == true)
            {
                CheckContractors_menu.Visibility = BarItemVisibility.Always;
            }
        }

        // The inner test rules out 716, so only form 777, part "01", with a correction number
        // above 0 shows the sync item. The item is disabled when the document is read-only.
        if ( (Form_Num == "716" && Part_Code == "010000000000") || (Form_Num == "777" && Part_Code == "01") )
        {
            if (Form_Num != "716" && rp != null)
            {
                if (rp.CorrectionNumber > 0)
                {
                    bbSynchCrsExel.Visibility = BarItemVisibility.Always;
                    bbSynchCrsExel.Enabled = !Read_Only;
                }
            }
        }

        // The return value is the import rule alone: a read-only document still returns true, but
        // its import item is disabled.
        var Importok = can_import_excel(Is_Big_Part, Form_Num, Part_Code);
        if (Importok)
        {
            biImportDocFromExcel.Visibility = BarItemVisibility.Always;
            biImportDocFromExcel.Enabled = !Read_Only;
            
        }

        return Importok;
    }

    /// <summary>
    /// Errors are logged and not rethrown, because an unhandled exception in a thread-pool timer
    /// callback ends the process.
    /// </summary>
    private static void Tick(object data)
    {
      try
      {
        UserKeepaliveCommand.Execute();
      }
      catch (Exception ex)
      {
        var logger = LogManager.GetCurrentClassLogger();
        logger.Error(ex, "Ошибка при отправки сигнала об активности клиента");
      }
    }

    /// <summary>
    /// Copies the `B2LocalContext` flags onto the check items one way; the items do not write back
    /// here.
    /// </summary>
    private void SetVisualComponetState()
    {
      biIsTestMode.Checked = B2LocalContext.IsTestReport;
      biTabAndRowVisibility.Checked = B2LocalContext.IsVisibleAll;
      biFormulaDebug.Checked = B2LocalContext.IsDebugCalc;
      biShoCellNumbers.Checked = B2LocalContext.ShowHint;
      biOnlyKeysVisible.Checked = B2LocalContext.ShowOnlyCellkey;
    }

    /// <summary>
    /// Maps horizontal DPI to a scale factor: 120 gives 1.25, 144 gives 1.5, and any other value
    /// (96, 192, ...) gives 1.0.
    /// </summary>
    private void GetDpi()
    {
      var d = 1.0;
      var g = CreateGraphics();

      if (g.DpiX == 120)
        d = 1.25;
      else if(g.DpiX == 144)
        d = 1.5;
      else
        d = 1.0;

      B2LocalContext.Dpi = d;
    }

    private void GetTemplates()
    {
      // The folder listing is outside the try below, so a missing `AddTemplatePath` folder throws
      // out of the method.
      var templateNames = Directory.GetFiles(Application.StartupPath + "\\" + DrasaVex.Core.Properties.Settings.Default.AddTemplatePath)
                                   .Select(f => Path.GetFileName(f)).ToList();

        foreach (var templateName in templateNames)
      {
        try
        {
          // Each added template is paired with its main template by replacing "_B2N." with ".",
          // e.g. "r_B2N.xml" becomes "r.xml". The report name is read from that file's root `name`
          // attribute.
          var fileName = Application.StartupPath + "\\" + DrasaVex.Core.Properties.Settings.Default.MainTemplatePath + "\\" + templateName.Replace("_B2N.", ".");
          var reportName = XDocument.Load(fileName).Root.Attribute("name").Value;
          // Entries read "( file ) name", with the name cut to 100 characters. A file that fails
          // to load, or has no attribute, is skipped silently.
          biReportList.Strings.Add("( " + templateName + " ) " + reportName.Substring(0, Math.Min(reportName.Length, 100)));
        }
        catch { }
      }
    }

    /// <summary>
    /// Walks each skin submenu. Items whose `Tag` is one of the four listed names are hidden; the
    /// item tagged "B2Next" gets a new caption, hint and logo.
    /// </summary>
    private void TuneSkins()
    {
      var skinsToHide = new List<string> {"Valentine", "Pumpkin", "Whiteprint", "Blueprint"};
      for (var i = 0; i < biSkins.ItemLinks.Count; i++)
      {
        if (biSkins.ItemLinks[i] is BarSubItemLink)
        {
          var link = (BarSubItemLink)biSkins.ItemLinks[i];
          for (var j = 0; j < link.Item.ItemLinks.Count; j++)
          {
            if (skinsToHide.Contains(link.Item.ItemLinks[j].Item.Tag.ToString()))
            {
              link.Item.ItemLinks[j].Visible = false;
            }

            if (link.Item.ItemLinks[j].Item.Tag.ToString() == "B2Next")
            {
              var skinCmd = (BarButtonItem)link.Item.ItemLinks[j].Item;
              skinCmd.Caption = "Баланс-2Н";
              skinCmd.Hint = "Тема оформления Баланс-2Н";
              skinCmd.ImageOptions.Image = Properties.Resources.SkinLogoMini;
            }
          }
        }
      }
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      // The KE "get new" item is visible only when KE-Lite is installed and enabled only with its
      // permission; the install item shows exactly when KE-Lite is not installed.
      BarItemVisibility ke_visib = KELite.installed ? BarItemVisibility.Always : BarItemVisibility.Never;
      biKeGetNew.Visibility = ke_visib;
      biKeGetNew.Enabled = User.SC.Obj.IsGrantForGlobal(GlobalPermissions.B2N_KE_GET_NEW);
      biKeSyncDocStatus.Visibility = BarItemVisibility.Never;
      biKeGroupDocBind.Visibility = BarItemVisibility.Never;
      biKeGroupSave.Visibility = BarItemVisibility.Never;
      biKeGroupSaveDB.Visibility = BarItemVisibility.Never;

      biInstallKeLite.Visibility = KELite.installed ? BarItemVisibility.Never : BarItemVisibility.Always;
      TuneSkins();
        
        var secMode = Csla.ApplicationContext.ClientContext.GetSecurityMode();

        // The handler is attached only after the initial `Checked` value is set, so setting it
        // here does not run the save in `biSecurityMode_CheckedChanged`.
        biSecurityMode.Checked = secMode == SecurityMode.On;
        biSecurityMode.Caption = biSecurityMode.Checked ? "Права доступа включены" : "Права доступа отключены";

        biSecurityMode.CheckedChanged += biSecurityMode_CheckedChanged;
        var isDev = B2LocalContext.IsDebug;
        biDebug.Visibility = isDev ? BarItemVisibility.Always : BarItemVisibility.Never;
        biKExternTest.Visibility = biDebug.Visibility;
        biKeAuto.Visibility = BarItemVisibility.Always;
        GetFavoriteData();

      // Events are subscribed before the maximized navigator opens.
      SubscribeToEvents();
      RestoreLocalSettings();

      LoadNavigator(true);
      // Not awaited: the call returns at `Task.Yield`, so loading finishes before the news form
      // appears.
      LoadProjectNews();

      RefreshAllMenu();

      RefreshMenuHelo();
    }

    /// <summary>
    /// Service items depend on the security mode. With security off, "switch on" needs an old
    /// user-permission license or full solver power. With security on, "change password" needs
    /// login mode `None`. "Switch off" is shown only to admins without that license, and non-admins
    /// lose permission admin and B2W import. The parent Service menu is visible when any of its
    /// four items is visible.
    /// </summary>
    private void RefreshMenuService()
    {
        var securityMode = Csla.ApplicationContext.ClientContext.GetSecurityMode();
        var existOldUserPermLicense = LicenseInfoList.IsExistOldUserPermLicense(DateTime.Now)
                              || new SolverRequest().IsPermSysLicActiveEx() == SolvPermSysPower.Full;
        var identity = Csla.ApplicationContext.User.Identity as B2NIdentity;

        if (securityMode == SecurityMode.Off)
        {
            biSwitchOffSecMode.Visibility = BarItemVisibility.Never;
            biSwitchOnSecMode.Visibility = existOldUserPermLicense ? BarItemVisibility.Always : BarItemVisibility.Never;
            biChangePassword.Visibility = BarItemVisibility.Never;
            biPermissionAdmin.Visibility = BarItemVisibility.Never;
        }
        else
        {
            biChangePassword.Visibility =
                (Csla.ApplicationContext.LocalContext.GetLoginMode() == LoginMode.None) ?
                    BarItemVisibility.Always : BarItemVisibility.Never;
            biSwitchOnSecMode.Visibility = BarItemVisibility.Never;
            biSwitchOffSecMode.Visibility = existOldUserPermLicense
                                                ? BarItemVisibility.Never
                                                : (identity != null && identity.UserType == UserType.Admin)
                                                      ? BarItemVisibility.Always : BarItemVisibility.Never;
            if (identity != null && identity.UserType != UserType.Admin)
            {
                biPermissionAdmin.Visibility = BarItemVisibility.Never;
                bbMasterB2WImport.Visibility = BarItemVisibility.Never;
            }
        }

        var serviceVisible = biSwitchOffSecMode.Visibility == BarItemVisibility.Always
                             || biSwitchOnSecMode.Visibility == BarItemVisibility.Always
                             || biChangePassword.Visibility == BarItemVisibility.Always
                             || biPermissionAdmin.Visibility == BarItemVisibility.Always;

        biService.Visibility = serviceVisible
                                   ? BarItemVisibility.Always
                                   : BarItemVisibility.Never;
    }

    /// <summary>
    /// Each call creates a new MDI child and overwrites `_navigatorForm`, so callers check for an
    /// open one first.
    /// </summary>
    private void LoadNavigator(bool isMaximized = false)
    {
      _navigatorForm = new NavigatorForm
      {
        MdiParent = this,
        WindowState = isMaximized ? FormWindowState.Maximized : FormWindowState.Normal
      };
      _navigatorForm.Show();
    }

        /// <summary>
        /// Shows the project news once the form has loaded: unread ones only, unless all is set.
        /// </summary>
        private async Task LoadProjectNews(bool all = false)
        {
            await Task.Yield(); // after Form1_Load, still on the UI thread
            await DrasaVex.Client.Desktop.Update.WebNews.SiteNewsHtml.ShowNewsForm(all);
        }

        /// <summary>
        /// Clears the reference once the navigator is closed.
        /// </summary>
        private void NavigatorForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      _navigatorForm = null;
    }

    /// <summary>
    /// Returns an already open navigator as it is; only when none exists is a new one created, in
    /// normal window state.
    /// </summary>
    public NavigatorForm showNavigator()
    {
      NavigatorForm nav = (NavigatorForm)MdiChildren.FirstOrDefault(f => f is NavigatorForm);

      if (nav == null)
      {
        LoadNavigator();
        nav = _navigatorForm;
      }

      return nav;
    }

    private void MainForm_Shown(object sender, EventArgs e)
    {
      var appType = B2LocalContext.IsMsSql ? Environment.Is64BitProcess ? " 64-bit" : " 32-bit" : "";
      var caption = B2LocalContext.PpoName + appType + " версия " + Assembly.GetExecutingAssembly().GetName().Version;
      if (Csla.ApplicationContext.ClientContext.GetSecurityMode() == SecurityMode.On && Csla.ApplicationContext.User != null && Csla.ApplicationContext.User.Identity != null && !string.IsNullOrWhiteSpace(Csla.ApplicationContext.User.Identity.Name))
        caption = caption + " - " + Csla.ApplicationContext.User.Identity.Name;
      if (B2LocalContext.IsLanin)
        caption += "  - * Режим отладки *";

      Text = caption;

      OiUserInterface.Init();
      OiDialogs.SetUIThreadForm(this);
      int w;
      // Stored values are applied only if they parse; otherwise the designer's width and the
      // current name mode stay.
      bool isWidthCorrect = int.TryParse(LocalSettings.GetFavoriteValue("FavoriteDockPanelWidth"), out w);
      if (isWidthCorrect)
        dpFavorite.Width = w;

      bool checkMenuState;
      bool isCheckMenuStateCorrect = bool.TryParse(LocalSettings.GetFavoriteValue("SwitchFullShortName"), out checkMenuState);
      if (isCheckMenuStateCorrect)
        _checkMenuState = checkMenuState;
      wevFavoriteGrid.ColumnSet.TextColumn = _checkMenuState ? colItemFullName : colItemName;
      // "1" is saved when the user closed the panel, so it reopens hidden.
      if (LocalSettings.GetFavoriteValue("IsUserClosed") == "1")
        dpFavorite.Visibility = DockVisibility.Hidden;

      // The splash screen is closed only after the window is fully set up.
      SplashScreenManager.CloseDefaultSplashScreen();
    }

    private void MainForm_MdiChildActivate(object sender, EventArgs e)
    {
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Answering No cancels the close and returns before any cleanup.
      var closeApp = OiDialogs.YesNoMsgBox("Вы уверены, что хотите завершить работу с программой?", "Баланс-2Н", MessageBoxDefaultButton.Button1);
      if (closeApp == false)
        {
          e.Cancel = true;
          return;
        }
      UnSubscribeToEvents();
      SaveLocalSettings();
      OiDialogs.SetUIThreadForm(null);

      try
      {
          // A failure here is only logged, so the application still closes.
          DeleteUserLocksCommand.Execute();
      }
      catch (Exception ex)
      {
          _logger.Error(ex, "Ошибка при очистке блокировок пользователя");
      }

      // Pending log entries are flushed before the termination event is created.
      LogManager.Flush();

        // пишем в журнал закрытие программы
        var factory = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
        factory.Create(EventType.TerminateApp);
    }

    private void SaveLocalSettings()
    {
      LocalSettings.SetFavoriteValue("FavoriteDockPanelWidth", dpFavorite.Width.ToString());
      LocalSettings.SetFavoriteValue("SwitchFullShortName", _checkMenuState.ToString());
      // Saves "0" only when the panel is `Visible`; any other state, such as hidden or auto-hide,
      // saves "1" and hides the panel on the next start.
      LocalSettings.SetFavoriteValue("IsUserClosed", dpFavorite.Visibility == DockVisibility.Visible ? "0": "1");
      LocalSettings.Instance.MainFormWindowState = WindowState;
      LocalSettings.Instance.ApplicationSkinName = LookAndFeel.ActiveSkinName;
    }

    private void RestoreLocalSettings()
    {
      // Do nothing
    }

    private void favoriteInfoListBindingSource_PositionChanged(object sender, EventArgs e)
    {
      // Matches the exact `LabelControl` type, so subclasses stay.
      foreach (Control control in wevFavoriteGrid.GridControl.Controls)
      {
        if (control.GetType() == typeof(LabelControl))
        {
          wevFavoriteGrid.GridControl.Controls.Remove(control);
        }
      }
    }

    public void OpenUserManual()
    {
      // Нужно использовать путь, указанный в settings.dll.config,
      // но в целях быстрого решения ограничиваемся фиксированным путем
      var fileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Help\\Руководство_пользователя_Баланс-2Н.docx";
      // A missing file and a failed launch each get their own error message; the failure is also
      // logged.
      if (File.Exists(fileName))
      {
        try
        {
          Process.Start(fileName);
        }
        catch (Exception ex)
        {
          _logger.Error(ex, "При открытии руководства пользователя Баланс-2Н произошла ошибка");
          XtraMessageBox.Show(
            "При открытии руководства пользователя Баланс-2Н произошла ошибка.\n\n" + ex.Message,
            "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      else
      {
        XtraMessageBox.Show(
          "Файл руководства пользователя Баланс-2Н не найден.",
          "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // F1 opens the manual at form level, and returning true stops further handling of the key.
      if (keyData == Keys.F1)
      {
        OpenUserManual();
        return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void biSecurityMode_CheckedChanged(object sender, ItemClickEventArgs e)
    {
        var settings = AppSettingsEdit.Obj;
        // Every toggle is saved immediately; if saving throws, the caption below is not updated.
        settings.SecurityMode = biSecurityMode.Checked ? SecurityMode.On : SecurityMode.Off;

        AppSettingsEdit.SaveObj();

        biSecurityMode.Caption = biSecurityMode.Checked ? "Права доступа включены" : "Права доступа отключены";
    }

    private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
    {
      Process.Start(@"https://service.nalog.ru/nbo/");
    }

    private async void biLoadDataFromFile_ItemClick(object sender, ItemClickEventArgs e)
    {
        var selectedFile = B2Dialog.OpenFileDialog("Выбор файла", "Файлы Excel (*.xlsx)|*.xlsx");
        // A cancelled dialog gives a blank path; only `.xlsx` files, in any letter case, are
        // accepted.
        if (string.IsNullOrWhiteSpace(selectedFile) || !selectedFile.ToLower().EndsWith(".xlsx"))
            return;

        var count = 0;
        // The load runs off the UI thread; `count` is set inside the lambda and read after the
        // await resumes on the UI thread.
        await Task.Run(() => count = new WordDocumentHelper().LoadAmountFromExcel(selectedFile));
        if (count == 0)
        {
            OiDialogs.InfoMsgBox("Из файла не загружено ни одного значения");
            return;
        }

        // `Msg.propis` picks one of three word forms for `count`; the verb depends on
        // `IsTaxArmSiA`.
        var message = string.Format("{0} {1} программу {2} из файла {3}", Msg.propis("U(",count,
            "значение", "значения", "значений"), B2LocalContext.IsTaxArmSiA ? "получено" : "загружено", B2LocalContext.PpoName,
            Path.GetFileName(selectedFile));
        OiDialogs.InfoMsgBox(message);
    }
  }
}
