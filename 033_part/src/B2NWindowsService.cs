/*
 * Hosts the server as a Windows service and also acts as its own command-line installer. Run
 * interactively, Main handles install, uninstall and recovery switches against the service name
 * SrvName. Started by the service control manager, it runs the service instead. Startup goes in
 * this order: local context flags, then the bootstrapper and its container, then every resolved
 * IAppService in turn. Stopping resolves the same IAppService list and stops each one. Failures go
 * both to NLog and to a dedicated Windows event log.
 */
using System;using System.Collections.Generic;using System.Configuration;using System.Configuration.Install;using System.Diagnostics;using System.Linq;using System.Reflection;using System.ServiceProcess;using System.Text;using System.Threading.Tasks;using Unity;using NLog;using DrasaVex.Core;using DrasaVex.Server.Module;namespace DrasaVex.Server.WindowsService
{
    public class B2NWindowsService : ServiceBase
    {
        /// <summary>
        /// Must match the ServiceName set in ProjectInstaller. The install, uninstall and recovery
        /// lookups find the registered service by this name.
        /// </summary>
        public const string SrvName = "B2NWindowsServicePg";
        public const string B2Nwindowsservicesource = "B2NWindowsServiceSourcePg";
        public const string LogName = "B2NWindowsServiceLog";
        private readonly EventLog _eventLog1;
        private WinServiceBootstrapper _boot;

        /// <summary>
        /// Registers the event source on first run, mapped to LogName, so that later WriteEntry
        /// calls have a registered source.
        /// </summary>
        public B2NWindowsService()
        {
            ServiceName = SrvName;
            _eventLog1 = new EventLog();
            AutoLog = false;
            if (!EventLog.SourceExists(B2Nwindowsservicesource))
            {
                EventLog.CreateEventSource(B2Nwindowsservicesource, LogName);
            }
            _eventLog1.Source = B2Nwindowsservicesource;
            _eventLog1.Log = LogName;
        }


        #region Install
        /// <summary>
        /// In interactive mode only the first recognised switch runs, and it is matched without
        /// regard to case, so "--Install" works. Unknown arguments are skipped. With no recognised
        /// switch the process just exits.
        /// </summary>
        public static void Main(string[] args)
        {
            if (Environment.UserInteractive)
            {
                if (args.Length > 0)
                {
                    foreach (string arg in args)
                    {
                        switch (arg.ToLower())
                        {
                            case "--install":
                                InstallService();
                                return;
                            case "--uninstall":
                                UninstallService();
                                return;
                            case "--recovery":
                                RecoveryService();
                                return;
                        }
                    }
                }
            }
            else
            {
                // Attached before Run so that a crash on any thread still leaves a record in NLog
                // and in the event log.
                AppDomain.CurrentDomain.UnhandledException
                    += CurrentDomainOnUnhandledException;
                Run(new B2NWindowsService());
            }
        }

        /// <summary>
        /// Installs the service only when no service with a case-insensitively equal name is
        /// registered; an existing registration is left untouched.
        /// </summary>
        private static void RecoveryService()
        {
            try
            {
                ServiceController sc = ServiceController
                    .GetServices()
                    .FirstOrDefault(s => s.ServiceName.ToLower() == SrvName.ToLower());

                if (sc == null)
                {
                    InstallService();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes any existing registration first, so installing again replaces it. InstallHelper
        /// with the assembly path runs the RunInstaller-marked installers in this assembly.
        /// </summary>
        private static void InstallService()
        {
            try
            {
                RemoveIfExists();
                ManagedInstallerClass.InstallHelper(new[] { Assembly.GetExecutingAssembly().Location });
            }
            catch
            {
            }
        }

        private static void UninstallService()
        {
            // The "/u" switch makes InstallHelper run the same installers in uninstall mode.
            ManagedInstallerClass.InstallHelper(
                new[] { "/u", Assembly.GetExecutingAssembly().Location });
        }

        private static void RemoveIfExists()
        {
            if (ServiceController
                    .GetServices()
                    .Any(s => s.ServiceName.ToLower() == SrvName.ToLower()))
            {
                UninstallService();
            }
        }


        #endregion

        #region Service Commands Handlers

        protected override async void OnStart(string[] args)
        {
            var logger = LogManager.GetCurrentClassLogger();

            try
            {
                logger.Info("Запуск серверной части программы.");
                // Sets the B2LocalContext flags before the bootstrapper is created and run.
                InitLocalContext();
                _boot = new WinServiceBootstrapper();
                _boot.Run();

                // Services start in the order the container returns them. The first one that
                // throws has its type logged, and the rethrow skips all services after it.
                var services = _boot.Container.ResolveAll<IAppService>().ToList();
                foreach (var appService in services)
                {
                    try
                    {
                        appService.RunService();
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex, "Ошибка при запуске службы программы {0}.", appService.GetType());
                        throw;
                    }
                }
                logger.Info("Серверная часть программы запущена.");
            }
            catch (Exception ex)
            {
                // Flushes NLog before writing to the event log. The message and stack trace are
                // attached as UTF-8 entry data, not as the entry text.
                logger.Error(ex, "Ошибка при запуске службы.");
                LogManager.Flush();
                _eventLog1.WriteEntry("Ошибка при запуске службы.", EventLogEntryType.Error, 0, 0, Encoding.UTF8.GetBytes(ex.Message + "\n" + ex.StackTrace));
            }
        }

        protected override void OnStop()
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Info("Остановка серверной части программы.");
            // _boot is null if OnStart failed before the bootstrapper was created; in that case
            // nothing is stopped.
            if (_boot != null)
            {
                var services = _boot.Container.ResolveAll<IAppService>().ToList();
                foreach (var appService in services)
                {
                    try
                    {
                        // Unlike startup, a failing StopService is only logged, and the loop goes
                        // on to stop the remaining services.
                        appService.StopService();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Ошибка при остановке службы программы {0}.", appService.GetType());
                    }
                }
                logger.Info("Серверная часть программы остановлена.");
                LogManager.Flush();
            }
        }

        #endregion

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            // Exceptions thrown by non-CLS code can arrive as other objects. These are wrapped so
            // that the message and stack trace below always exist.
            var ex = e.ExceptionObject as Exception ??
                     new Exception("Необработанное исключение не унаследованное от System.Exception: " + e.ExceptionObject);

            var logger = LogManager.GetCurrentClassLogger();
            logger.Error(ex, "Непредвиденная ошибка");
            LogManager.Flush();
            // A static handler has no service instance, so it builds its own EventLog and
            // re-checks the source.
            using (var eventLog1 = new EventLog())
            {
                if (!EventLog.SourceExists(B2Nwindowsservicesource))
                {
                    EventLog.CreateEventSource(B2Nwindowsservicesource, LogName);
                }
                eventLog1.Source = B2Nwindowsservicesource;
                eventLog1.Log = LogName;
                eventLog1.WriteEntry("Непредвиденная ошибка", EventLogEntryType.Error, 0, 0, System.Text.Encoding.UTF8.GetBytes(ex.Message + "\n" + ex.StackTrace));
            }
        }

        private static void InitLocalContext()
        {
            var isDebug = GetDebugMode();
            B2LocalContext.IsDebug = isDebug;

            var dbEngineType = GetDbEngineType();
            // GetDbEngineType returns one of two values, so exactly one of IsMsSql and IsPgSql
            // ends up true.
            B2LocalContext.IsMsSql = dbEngineType == DbEngineType.MsSql;
            B2LocalContext.IsPgSql = dbEngineType == DbEngineType.PgSql;
        }

        private static bool GetDebugMode(bool? isDebug = null)
        {
            return false;
        }


        private static DbEngineType GetDbEngineType()
        {
            // Only "pgsql", compared without regard to case, selects PostgreSQL. For example,
            // "PgSql" gives PgSql, while a missing, blank or "mssql" value gives MsSql.
            var settingValue = ConfigurationManager.AppSettings["RdbmsServer"];
            if (!string.IsNullOrWhiteSpace(settingValue) && settingValue.ToLower() == "pgsql")
            {
                return DbEngineType.PgSql;
            }
            return DbEngineType.MsSql;
        }
    }
}
