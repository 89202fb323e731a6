/*
 * Starts the desktop client. It installs process-wide exception handlers, sets the culture, and
 * registers and applies skins, then lets only one instance run by using a named mutex. The first
 * instance runs the bootstrapper, starts removal of the user's locks, logs in, warms database
 * queries, records a login event and runs MainForm. A second instance brings the existing window
 * forward and exits with code 1. Login may end the process when the connection is forbidden or
 * authentication is cancelled. Each exception that reaches the handlers is logged and can produce
 * an error report before the process is killed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Forms.Error;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.Security.Login;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.App.AppReport.Edit;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Security.Enum;
using SecurityMode = DrasaVex.Domain.Security.Enum.SecurityMode;

namespace DrasaVex.Client.Desktop
{
  internal static class Program
  {
    /// <summary>
    /// Only the process that creates the mutex under this name gets createNew set to true.
    /// </summary>
    private const string MutexName = "DrasaVex.Desktop.PgSql";

    [DllImport("user32.dll")]
    internal static extern IntPtr SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    /// <summary>
    ///   Главная точка входа для приложения.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      // The handlers are attached first so that failures during skin setup, bootstrap and login
      // also reach them.
      Application.ThreadException += ApplicationOnThreadException;
      AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
      TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

      Thread.CurrentThread.CurrentCulture = B2Culture.GetAppClientCulture();

      Logger.Info("Запуск клиентской части программы.");

      Application.EnableVisualStyles();

      //Регистрация в DevExpress SkinManager
      BonusSkins.Register();
      Assembly skinAssembly = typeof(DevExpress.UserSkins.B2Next).Assembly;
      SkinManager.Default.RegisterAssembly(skinAssembly);

      // Style обеспечивает совместимость между DevExpress 15.2.x и 16.2.x
      UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
      // The skin name comes from local settings. The skin assembly is registered before this call
      // so that a custom skin name can resolve.
      UserLookAndFeel.Default.SetSkinStyle(LocalSettings.Instance.ApplicationSkinName);

      SkinManager.EnableFormSkins();
      SkinManager.EnableMdiFormSkins();

      bool createNew;
      // The using block holds the mutex for the whole run of Application.Run. It is released only
      // when the main form closes.
      using (new Mutex(true, MutexName, out createNew))
      {
        if (createNew)
        {
          Bootstrapper bootstrapper = new Bootstrapper();
          bootstrapper.Run();
          // The call's result is not awaited before login starts.
          DeleteUserLocksCommand.ExecuteAsync();
          Login();

          // Вызов выполнения запроса для прогрева БД. Для исключения тормозов при загрузке.
          DbQueryWarm();
          // This runs only after Login returns, so no login event is recorded when Login ends the
          // process.
          IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
          INewEvent newEvent = container.Resolve<INewEvent>();
          newEvent.Create(EventType.UserLoggedIn);

          Application.Run(new MainForm(args));
        }
        else
        {
          try
          {
            // The other instance is found by this executable's file name without its extension,
            // excluding this process's Id. If none is found or any call throws, the message box is
            // shown instead. Environment.Exit(1) in finally ends this instance in every case.
            string appModuleName = Process.GetCurrentProcess().MainModule.ModuleName;
            string appName = Path.GetFileNameWithoutExtension(appModuleName);
            Process process = Process.GetProcessesByName(appName).FirstOrDefault(p => p.Id != Process.GetCurrentProcess().Id);

            SetForegroundWindow(process.MainWindowHandle);
            // The value 1 makes ShowWindow activate and display the window, restoring it if it is
            // minimized.
            ShowWindow(process.MainWindowHandle, 1);
          }
          catch
          {
            XtraMessageBox.Show(@"Клиентская часть приложения ""Баланс-2Н"" уже запущена.", "Клиентская часть приложения уже запущена", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          finally
          {
            Environment.Exit(1);
          }
        }
      }
    }

    private static void DbQueryWarm()
    {
      NavigatorReportSlotInfoList.NavigatorQueryWarm();

      // NavigationTreeItemEditList путь долго грузится в 1-й раз. Его грузим тут, что бы в процессе работы пользователя было все быстро.
      NavigationTreeItemEditList.NavigatorQueryWarm();
    }

    private static void Login()
    {
      // The mode has to be set in the client context here, because GetSecurityMode below reads it
      // back.
      Csla.ApplicationContext.ClientContext.SetSecurityMode(AppSettingsEdit.Obj.SecurityMode);

      if (AppSettingsEdit.Obj.PermConnectMode == PermConnectMode.ServerPower)
      {
        RequestConnectPermission();
      }

      SecurityMode securityMode = Csla.ApplicationContext.ClientContext.GetSecurityMode();
      if (securityMode == SecurityMode.SecurityBase)
      {
        SolverRequest request = new SolverRequest();
        // An expired or absent license only produces a warning, at most once a day. Today's date
        // in dd.MM.yyyy form is compared with the string stored in local settings and then saved
        // there. Any other result continues without a message.
        switch (request.IsPermSysLicActiveEx())
        {
          case SolvPermSysPower.LicenseIsOverdue:
          case SolvPermSysPower.LicenseIsAbsent:
            {
              if (LocalSettings.Instance.LastPermWarningDate != DateTime.Now.ToString("dd.MM.yyyy"))
              {
                string message = "Срок действия лицензии на разграничение прав доступа истек." + Environment.NewLine + "Пожалуйста, приобретите новую лицензию.";
                XtraMessageBox.Show(message, "Баланс-2Н. Проверка лицензии", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                LocalSettings.Instance.LastPermWarningDate = DateTime.Now.ToString("dd.MM.yyyy");
              }
            }
            break;
        }

        CreateBasePermissionsCommand.Execute();

        // The splash screen is closed while the login dialog is open and shown again after
        // success. A cancelled or failed login exits with code 0 before the splash reappears.
        CloseSplashScreen();

        LoginForm auth = new LoginForm();
        if (auth.ShowDialog() == DialogResult.OK)
        {
          Logger.Info("Пользователь {0} успешно авторизован.", Csla.ApplicationContext.User.Identity.Name);
        }
        else
        {
          Logger.Info("Пользователь не смог авторизоваться.");
          Environment.Exit(0);
        }

        ShowSplashScreen();
      }
      else
      {
        // Without base security no login dialog is shown, and an empty principal is set instead.
        Csla.ApplicationContext.User = B2NPrincipal.CreateEmpty();
      }
    }

    /// <summary>
    ///   Запрос на возможность подключения к серверу
    /// </summary>
    private static void RequestConnectPermission()
    {
      try
      {
        // The check sends the machine's DNS domain and the Windows user name. Any exception is
        // only logged, so a failed check lets startup continue.
        string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
        string user = Environment.UserName;

        bool isForbidden = PermConnectCommand.Execute(domain, user);
        if (isForbidden)
        {
          string message = string.Format(@"Подключение к серверу Баланс-2Н запрещено. Обратитесь к администратору." + "\n" + @"Домен: ""{0}""" + "\n" + @"Пользователь ""{1}""", domain, user);
          Logger.Info(message);
          CloseSplashScreen();
          XtraMessageBox.Show(message, "Баланс-2Н", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          Environment.Exit(0);
        }
      }
      catch (Exception exc)
      {
        Logger.Error(exc, "Ошибка при проверке полномочий на подключение к серверу Баланс-2Н.");
      }
    }

    /// <summary>
    ///   Закрытие окна заставки
    /// </summary>
    private static void CloseSplashScreen()
    {
      if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
        SplashScreenManager.CloseDefaultSplashScreen();
    }

    /// <summary>
    ///   Показ окна заставки
    /// </summary>
    private static void ShowSplashScreen()
    {
      SplashScreenManager.ShowForm(null, typeof(SplashScreen1), true, false, false);
    }

    #region Handle unhandled exceptions

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
      // Exceptions that were already observed are ignored. Otherwise the log is flushed before
      // Kill, because Kill gives NLog no chance to write buffered entries.
      if (e.Observed)
        return;

      Logger.Error(e.Exception, "Непредвиденная ошибка");

      LogManager.Flush();
      Process.GetCurrentProcess().Kill();
    }

    private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
    {
      HandleException(e.Exception);
    }

    private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // ExceptionObject can be an object that does not derive from Exception. Such an object is
      // wrapped so that HandleException always gets an Exception.
      Exception exc = e.ExceptionObject as Exception ?? new Exception("Необработанное исключение не унаследованное от System.Exception: " + e.ExceptionObject.ToString());
      HandleException(exc);
    }

    private static void HandleException(Exception ex)
    {
      // The finally block kills the process even if logging or the error form throws. The user
      // only chooses whether to build a report.
      try
      {
        Logger.Error(ex, "Непредвиденная ошибка");

        LogManager.Flush();
        // When the server endpoint cannot be reached, lock removal is skipped and a connection
        // message is shown. For every other error the code first tries to delete the user's locks
        // and ignores any failure.
        if (ex is EndpointNotFoundException)
        {
          if (ErrorForm.ShowForm("Нет связи с сервером приложения Баланс-2Н.\n\nОписание ошибки:\n" + StringUtils.TrimTo1000(ex.Message) + "\n\nСформировать отчет об ошибке для передачи разработчикам?", "Ошибка", MessageBoxButtons.YesNo) == DialogResult.Yes)
            CreateErrorReport();
        }
        else
        {
          try
          {
            DeleteUserLocksCommand.Execute();
          }
          catch { }
          if (ErrorForm.ShowForm("К сожалению, произошла непредвиденная ошибка.\n\nОписание ошибки:\n" + StringUtils.TrimTo1000(ex.Message) + "\n\nСформировать отчет об ошибке для передачи разработчикам?", "Непредвиденная ошибка", MessageBoxButtons.YesNo) == DialogResult.Yes)
            CreateErrorReport();
        }
      }
      catch { }
      finally
      {
        Process.GetCurrentProcess().Kill();
      }
    }

    private static void CreateErrorReport()
    {
      // The finally block restores the cursor even if archiving throws.
      var currCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        string errMsg = null;
        // GetArchived reports failure through errMsg. On success, Explorer opens with the archive
        // selected, but only if the file and its folder exist.
        string archFileName = AppReportEdit.GetArchived(out errMsg);
        if (string.IsNullOrEmpty(errMsg))
        {
          if (File.Exists(archFileName))
          {
            string directory = Path.GetDirectoryName(archFileName);
            if (Directory.Exists(directory))
              Process.Start("explorer.exe", "/select, \"" + archFileName + "\"");
          }
        }
        else
          MessageBox.Show(errMsg, "Ошибка при формировании отчета о работе программы", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        Cursor.Current = currCursor;
      }
    }

    #endregion
  }
}
