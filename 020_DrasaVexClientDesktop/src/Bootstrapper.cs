/*
 * Starts the desktop client in a fixed order and refuses to run when versions disagree. Run first
 * brings up the local service, loads every registered module and fills the shared client and local
 * contexts. It then runs maintenance and the update check, and finally compares client,
 * application server and database versions. Any mismatch is logged and shown with an offer to
 * build an error report, and the process ends with exit code 1, or 0 when the user declines a
 * database upgrade. One path differs: a local client newer than its database may upgrade the
 * database and check the versions again.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.ServiceProcess;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using Unity;
using Microsoft.Win32;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Update;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppReport.Edit;
using DrasaVex.Domain.EventLog.Command;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Security;
using ApplicationContext = Csla.ApplicationContext;

namespace DrasaVex.Client.Desktop
{
    public class Bootstrapper : B2Bootstrapper
    {
        /// <summary>
        /// Initializes the three modules one after another in a fixed order. A failure is logged
        /// with the module type and rethrown, so the modules after the failing one are never
        /// initialized and the exception reaches the caller.
        /// </summary>
        protected override void ConfigureModules()
        {
            var mainModule = new MainModule(Container);
            try
            {
                mainModule.Initialize();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Ошибка при инициализации модуля {0}.", mainModule.GetType());
                throw;
            }

            var externalCommModule = new ExternalCommModule(Container);
            try
            {
                externalCommModule.Initialize();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Ошибка при инициализации модуля {0}.", externalCommModule.GetType());
                throw;
            }

            var desktopModule = new DesktopModule(Container);
            try
            {
                desktopModule.Initialize();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Ошибка при инициализации модуля {0}.", desktopModule.GetType());
                throw;
            }
        }

        /// <summary>
        /// An explicit argument always wins. Otherwise debug mode is on when the registry value
        /// exists and is not the string "0", or when the first real command-line argument is
        /// exactly "-debug". Element 0 of GetCommandLineArgs is the program itself. For example,
        /// registry value "1" gives true. With no registry value, arguments ["app.exe", "-debug"]
        /// give true, but ["app.exe", "x", "-debug"] give false.
        /// </summary>
        private static bool GetDebugMode(bool? isDebug = null)
        {
            if (isDebug.HasValue)
                return isDebug.Value;

            var val = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Wellaren Inform\Balance2n", "isdebug", null);
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (val == null || val.ToString() == "0")
            {
                if (commandLineArgs.Length < 2 || commandLineArgs[1] != "-debug")
                    return false;
            }
            return true;
        }

        private static void CheckForUpdate(ClientUpdater clientUpdater)
        {
            // Only the web and local-network update modes trigger a check. Any other mode value
            // falls through the switch and does nothing.
            switch (LocalSettings.Instance.UpdateModeVal)
            {
                case Domain.Enums.UpdateMode.WebUpd:
                    clientUpdater.CheckWebUpdate();
                    break;
                case Domain.Enums.UpdateMode.LocalNetUpd:
                    clientUpdater.CheckUpdateFromDir(false);
                    break;
            }
        }

        /// <summary>
        /// Runs three checks in order, and the first failing one decides the message: client
        /// against application server, then whether the database version could be read, then
        /// application server against database. Each fatal branch ends the process with
        /// Environment.Exit(1), so later checks run only when earlier ones pass.
        /// </summary>
        private void CheckAllVersionEquality(ClientUpdater clientUpdater)
        {
            string errorMessages;
            string recommendation;

            #region Сравнение версий клиентской части и серверной части приложения

            // The versions are compared as strings first. VersionComparer runs only to choose a
            // recommendation when they differ. If it throws, the result becomes -2, which matches
            // neither switch case and leaves the recommendation empty.
            if (clientUpdater.ClientVersion != clientUpdater.AppServerVersion)
            {
                recommendation = string.Empty;

                int resultComparison;
                try
                {
                    resultComparison = VersionComparer.Compare(clientUpdater.ClientVersion, clientUpdater.AppServerVersion);
                }
                catch (Exception ex)
                {
                    resultComparison = -2;
                    Logger.Error(ex,
                        string.Format("Ошибка при попытке сравнить номера версий клиентской ({0}) и серверной ({1}) частей Баланс-2Н",
                            clientUpdater.ClientVersion, clientUpdater.AppServerVersion));
                }

                // Only a remote server gets a recommendation. A result of 1 asks to raise the
                // server on RemoteHost to the client version, and -1 asks to raise this client to
                // the server version. For a local server, only the mismatch message is shown.
                if (clientUpdater.IsRemoteAppServer)
                {
                    errorMessages = string.Format(
                        "Не совпадают версии серверной ({0}) и клиентской ({1}) частей Баланс-2Н.",
                        clientUpdater.AppServerVersion, clientUpdater.ClientVersion);

                    switch (resultComparison)
                    {
                        case 1:
                            recommendation =
                                string.Format("Обновите серверную часть Баланс-2Н на компьютере \"{0}\" до версии {1}.",
                                    clientUpdater.RemoteHost, clientUpdater.ClientVersion);
                            break;
                        case -1:
                            recommendation =
                                string.Format("Обновите клиентскую часть Баланс-2Н на данном компьютере до версии {0}.",
                                    clientUpdater.AppServerVersion);
                            break;
                    }
                }
                else
                {
                    errorMessages = string.Format(
                        "Не совпадают версии серверной ({0}) и клиентской ({1}) частей Баланс-2Н, установленных на данном компьютере.",
                        clientUpdater.AppServerVersion, clientUpdater.ClientVersion);
                }

                // The recommendation is put on its own line only when present, so the log entry
                // and the dialog never end with a blank line.
                if (!string.IsNullOrEmpty(recommendation))
                    recommendation = Environment.NewLine + recommendation;

                Logger.Error(errorMessages + recommendation);
                ShowErrorAndCreateReport(errorMessages + recommendation, "Баланс-2Н");
                Environment.Exit(1);
                return;
            }

            #endregion

            #region Сравнение версий клиентской части и базы данных

            // An empty database version means it could not be read. The message points to the
            // connection settings rather than to a version mismatch.
            if (string.IsNullOrEmpty(clientUpdater.DbVersion))
            {
                errorMessages =
                    "Ошибка при получении номера версии базы данных Баланс-2Н.";
                recommendation =
                    "Проверьте корректность параметров подключения к базе данных Баланс-2Н.";

                if (!string.IsNullOrEmpty(recommendation))
                    recommendation = Environment.NewLine + recommendation;

                Logger.Error(errorMessages + recommendation);
                ShowErrorAndCreateReport(errorMessages + recommendation, "Баланс-2Н");
                Environment.Exit(1);
                return;
            }

            // Here showError decides whether the common error block at the end runs. Only a
            // successful database upgrade clears it.
            if (clientUpdater.AppServerVersion != clientUpdater.DbVersion)
            {
                errorMessages = null;
                recommendation = string.Empty;
                var showError = true;

                int resultComparisonServDb;
                try
                {
                    resultComparisonServDb = VersionComparer.Compare(clientUpdater.AppServerVersion, clientUpdater.DbVersion);
                }
                catch (Exception ex)
                {
                    resultComparisonServDb = -2;
                    Logger.Error(ex,
                        string.Format(
                            "Ошибка при попытке сравнить номера версий серверной части ({0}) и базы данных ({1}) Баланс-2Н.",
                            clientUpdater.AppServerVersion, clientUpdater.DbVersion));
                }

                if (clientUpdater.IsRemoteAppServer)
                {
                    errorMessages = string.Format(
                        "Не совпадают версии серверной части ({0}) и базы данных ({1}) Баланс-2Н.",
                        clientUpdater.AppServerVersion, clientUpdater.DbVersion);

                    // Same mapping as the client check, but here it concerns server and database.
                    // A result of 1 asks to upgrade the database to the server version, and -1
                    // asks to upgrade the server to the database version.
                    switch (resultComparisonServDb)
                    {
                        case 1:
                            recommendation =
                                string.Format("Обновите базу данных Баланс-2Н на компьютере \"{0}\" до версии {1}.",
                                    clientUpdater.RemoteHost, clientUpdater.AppServerVersion);
                            break;
                        case -1:
                            recommendation =
                                string.Format("Обновите серверную часть Баланс-2Н на компьютере \"{0}\" до версии {1}.",
                                    clientUpdater.RemoteHost, clientUpdater.DbVersion);
                            break;
                    }
                }
                else
                {
                    // In the local case the recommendation is chosen from the client-to-database
                    // comparison instead. If that comparison does not give 1, including -2 after
                    // an exception, only this generic mismatch message is shown.
                    errorMessages = string.Format(
                        "Не совпадают версии клиентской части ({0}) и базы данных ({1}) Баланс-2Н, установленных на данном компьютере.",
                        clientUpdater.ClientVersion, clientUpdater.DbVersion);

                    int resultComparisonClientDb;
                    try
                    {
                        resultComparisonClientDb = VersionComparer.Compare(clientUpdater.ClientVersion, clientUpdater.DbVersion);
                    }
                    catch (Exception ex)
                    {
                        resultComparisonClientDb = -2;
                        Logger.Error(ex, string.Format("Ошибка при попытке сравнить номера версий клиентской части ({0}) и базы данных ({1}) Баланс-2Н.", clientUpdater.ClientVersion, clientUpdater.DbVersion));
                    }

                    if (resultComparisonClientDb == 1)
                    {
                        // The upgrade prompt appears only when VersionLeveler.CheckRegistryDb
                        // accepts this host and database. Otherwise the messages below tell the
                        // user to contact the database administrator.
                        if (VersionLeveler.VersionLeveler.CheckRegistryDb(clientUpdater.HostName, clientUpdater.DbName))
                        {
                            if (XtraMessageBox.Show(String.Format("Версия клиентской части ({0}) больше версии базы данных ({1}).\nЗапустить утилиту обновления базы данных?", 
                                clientUpdater.ClientVersion, clientUpdater.DbVersion), "Баланс-2Н", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // After a successful upgrade, the whole check runs again with a
                                // fresh ClientUpdater so that the new database version is read.
                                // That recursive call may still end the process if versions remain
                                // unequal. If the upgrade fails, its message is logged and the
                                // local mismatch error below is shown.
                                if (VersionLeveler.VersionLeveler.ToLevel())
                                {
                                    CheckAllVersionEquality(new ClientUpdater(false));
                                    showError = false;
                                }
                                else
                                {
                                    Logger.Error(VersionLeveler.VersionLeveler.Message);
                                }
                            }
                            else
                            {
                                // Declining the upgrade is treated as a normal stop, so the exit
                                // code is 0 rather than 1.
                                XtraMessageBox.Show("Обновление базы данных не было произведено. Работа программы будет прекращена.", "Баланс-2Н", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                Environment.Exit(0);
                            }
                        }
                        else
                        {
                            errorMessages = ($"Версия клиентской части ({clientUpdater.ClientVersion}) больше версии базы данных \"{clientUpdater.DbName}\" " +
                                             $"({clientUpdater.DbVersion}).");
                            recommendation = "Для обновления базы данных обратитесь к администратору БД.";

                            Logger.Error(VersionLeveler.VersionLeveler.Message);
                        }
                    }
                }

                if (showError)
                {
                    if (!string.IsNullOrEmpty(recommendation))
                        recommendation = Environment.NewLine + recommendation;

                    Logger.Error(errorMessages + recommendation);
                    ShowErrorAndCreateReport(errorMessages + recommendation, "Баланс-2Н");
                    Environment.Exit(1);
                }
            }

            #endregion
        }

        /// <summary>
        /// Looks up the local Windows service by its fixed name. Failing to find it is only a
        /// warning, since the application server may be on another machine.
        /// </summary>
        private static void RunLocalAppServerIfNeed()
        {
            ServiceController[] services;
            try { services = ServiceController.GetServices(); }
            catch (NotImplementedException) { services = new ServiceController[0]; } // Mono has no service manager: no local service
            var service = services.FirstOrDefault(s => s.ServiceName == "B2NWindowsServicePg");

            if (service == null)
            {
                Logger.Warn("На локальном компьютере не обнаружена служба Баланс-2Н (B2NWindowsService). Возможно это сетевая версия программы.");
                return;
            }

            // Only the Stopped state triggers a start. Other states such as StartPending or Paused
            // are left as they are.
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                Logger.Warn("Служба Баланс-2Н остановлена. Будет предпринята попытка ее запуска.");
                try
                {
                    service.Start();
                    // WaitForStatus throws if the service is not running within 30 seconds. That
                    // exception and any start failure are logged and swallowed, so startup
                    // continues and later steps may fail on the server connection instead.
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, string.Format("Ошибка при запуске службы {0}.", service.ServiceName));
                }
            }
        }

        /// <summary>
        /// Runs every IB2ModuleLoader registered in the container on a separate task and blocks the
        /// caller until the task finishes. A loader failure is logged with the loader name and
        /// rethrown. This stops the remaining loaders, and Wait rethrows it wrapped in an
        /// AggregateException.
        /// </summary>
        private void WaitAllModuleLoadedAndContinue()
        {
            var t = new Task(() =>
            {
                var loaders = Container.ResolveAll<IB2ModuleLoader>();
                foreach (var loader in loaders)
                {
                    try
                    {
                        loader.Load();
                    }
                    catch (Exception)
                    {
                        Logger.Error("Ошибка при загрузке модуля {0}.", loader.Name);
                        throw;
                    }
                }
            });
            t.Start();
            t.Wait();
        }

        /// <summary>
        /// Builds the archived report through AppReportEdit.GetArchived and, on success, opens
        /// Explorer with the archive file selected. If no error message comes back but the file or
        /// its folder is missing, nothing is shown.
        /// </summary>
        private static void CreateErrorReport()
        {
            var oldCursorControl = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string errMessage = null;
                var reportFileFullName = AppReportEdit.GetArchived(out errMessage);
                if (string.IsNullOrEmpty(errMessage))
                {
                    if (File.Exists(reportFileFullName))
                    {
                        var path = Path.GetDirectoryName(reportFileFullName);
                        if (Directory.Exists(path))
                        {
                            System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + reportFileFullName + "\"");
                        }
                    }
                }
                else
                {
                    XtraMessageBox.Show(errMessage, "Ошибка при формировании отчета о работе программы", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Restored in finally so the wait cursor does not stay on screen after an
                // exception.
                Cursor.Current = oldCursorControl;
            }
        }

        private void ShowErrorAndCreateReport(string text, string caption)
        {
            // The splash screen is closed first, when it is visible, before the modal message box
            // is shown.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseDefaultSplashScreen();

            if (XtraMessageBox.Show(text + "\n\nСформировать отчет об ошибке для передачи разработчикам?", caption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error) == DialogResult.Yes)
            {
                CreateErrorReport();
            }
        }

        /// <summary>
        /// Must run after the modules are loaded, because it queries the database type through
        /// GetDbTypeCommand. IsMsSql and IsPgSql come from that one type. The displayed product
        /// name depends only on IsMsSql, so any type other than MsSql gets the PostgreSQL name.
        /// </summary>
        private static void ReadDebugModeOption()
        {
            var isDebug = GetDebugMode();
            B2LocalContext.IsDebug = isDebug;
            ApplicationContext.ClientContext.SetIsDebugMode(isDebug);

            var dbTypeCode = GetDbTypeCommand.Execute();
            ApplicationContext.ClientContext.SetDbType(dbTypeCode);

            B2LocalContext.IsMsSql = ApplicationContext.ClientContext.GetDbType() == DbEngineType.MsSql;
            B2LocalContext.IsPgSql = ApplicationContext.ClientContext.GetDbType() == DbEngineType.PgSql;
            B2LocalContext.PpoName = B2LocalContext.IsMsSql ? "Баланс-2Н" : "Баланс-2Н для PostgreSQL";
        }

        /// <summary>
        /// The order matters: the service is started before module loading, and FillContext sets
        /// the event-log flag that ReglamentWork then reads. The update check uses the same
        /// ClientUpdater instance that the version check later compares.
        /// </summary>
        public override void Run()
        {
            base.Run();

            SplashScreenManager.ShowForm(typeof(SplashScreen1), true, false);

            Application.SetCompatibleTextRenderingDefault(false);
            // Enables TLS 1.0, 1.1 and 1.2 for ServicePointManager connections before any update
            // or service calls are made.
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls |
                System.Net.SecurityProtocolType.Tls11 |
                System.Net.SecurityProtocolType.Tls12;

            RunLocalAppServerIfNeed();

            WaitAllModuleLoadedAndContinue();

            ReadDebugModeOption();

            FillLocalContext();

            FillContext();

            ReglamentWork();

            var clientUpdater = new ClientUpdater(false);
            CheckForUpdate(clientUpdater);

            // The splash form is shown again just before the version check.
            // ShowErrorAndCreateReport closes it again if a mismatch has to be reported.
            SplashScreenManager.ShowForm(null, typeof(SplashScreen1), true, false, false);

            CheckAllVersionEquality(clientUpdater);
        }

        /// <summary>
        /// Maintenance tasks: event-log clearing, started through
        /// ClearLogEventCommand.ExecuteAsynch, runs only when FillContext enabled it. The
        /// WcfPfrDocQueries sequence check follows. Any exception is logged and swallowed, so
        /// maintenance failures never stop startup.
        /// </summary>
        private void ReglamentWork()
        {
            try
            {
                if (ApplicationContext.ClientContext.GetNeedLogEvent())
                {
                    ClearLogEventCommand.ExecuteAsynch();
                }

                WcfPfrDocQueries.CheckAndCorrectSequences();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// The tester counts as installed only when the resolved client reports a non-empty path.
        /// Any exception while resolving or querying it is logged and treated as not installed. The
        /// flag is written to LocalContext in every case.
        /// </summary>
        private void FillLocalContext()
        {
            var isTesterInstalled = false;
            try
            {
                var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                var gnivcTesterClient = container.Resolve<IGnivcTester>();
                if (!string.IsNullOrEmpty(gnivcTesterClient.GetTesterPath()))
                {
                    isTesterInstalled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Ошибка поиске установленного приложения ГНИВЦ Tester.");
            }
            ApplicationContext.LocalContext.SetGnivcTesterInstalled(isTesterInstalled);
        }

        private void FillContext()
        {
            ApplicationContext.ClientContext.SetNeedLogEvent(NeedLogCommand.Execute());

            ApplicationContext.ClientContext.SetDomainUserOsKey(string.Format("{0}\\{1}", Environment.MachineName, Environment.UserName));
        }
    }
}
