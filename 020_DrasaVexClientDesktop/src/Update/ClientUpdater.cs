/*
 * Checks for a newer client build and hands installation to an external program before ending the
 * client. The build is looked for either on the web through UpdateChecker or as a setup executable
 * in a configured folder. Construction reads the entry-assembly version, decides from the WCF
 * client configuration whether the application server is remote, and polls the server for its own
 * and the database's versions, exiting with code 1 if no server version arrives. CheckWebUpdate
 * and CheckUpdateFromDir both use that state and pass through CanUpdateNetVersion, which holds an
 * update back until a remote server is at least as new. Each exits with code 0 once its installer
 * process is started.
 */
namespace DrasaVex.Client.Desktop.Update
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel.Configuration;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using CommonServiceLocator;
    using global::Unity;
    using NLog;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Core;
    using DrasaVex.Domain.App.AppReport.Edit;
    using DrasaVex.Domain.Version.Command;

    /// <summary>
    /// Holds the version state that the update checks compare against, so an instance must be built
    /// before either check runs.
    /// </summary>
    public class ClientUpdater
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When true, CheckWebUpdate reports failures and "already up to date" results in dialogs,
        /// and it asks the document manager to close unsaved documents before updating; when false,
        /// those cases pass silently.
        /// </summary>
        private readonly bool _explicit;


        /// <summary>
        /// The constructor does network work and can end the process through GetVersionsInfo, so
        /// creating an instance is not free of side effects.
        /// </summary>
        public ClientUpdater(bool mode)
        {
            _explicit = mode;
            GetVersionsInfo();
        }
        public string ClientVersion { get; set; }
        /// <summary>
        /// Set only by AppServerMustBeRemote, and null whenever the configured endpoint is local.
        /// </summary>
        public string RemoteHost { get; set; }
        public bool IsRemoteAppServer { get; set; }
        public string AppServerVersion { get; set; }
        public string DbVersion { get; set; }
        public string HostName { get; set; }
        public string DbName { get; set; }

        /// <summary>
        /// Refreshes all version state in place; CanUpdateNetVersion calls it again on Retry, so a
        /// server that has gone away while the user was upgrading it also ends the process here.
        /// </summary>
        public void GetVersionsInfo()
        {
            // Throws if there is no entry assembly, as when running under some hosts, because
            // GetEntryAssembly then returns null.
            ClientVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            // Must run before the error text is chosen, since it decides whether RemoteHost is
            // named in the message.
            IsRemoteAppServer = AppServerMustBeRemote();
            GetAppServerAndDbVersions();

            // Only the application server version decides failure; an empty DbVersion alone is
            // logged but lets the client continue.
            if (string.IsNullOrEmpty(AppServerVersion))
            {
                var errorText = IsRemoteAppServer
                    ? $"Не удалось установить связь с серверной частью Баланс-2Н, установленной на компьютере \"{RemoteHost}\".\nВозможно, служба не запущена или возникли ошибки при запуске."
                    : "Не удалось установить связь с службой Баланс-2Н на данном компьютере.\nВозможно, служба не запущена или возникли ошибки при запуске.";
                Logger.Error(errorText);
                ShowErrorMessageBox(errorText, "Баланс-2Н");

                // Exit code 1 ends the whole client, not just this check.
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Compares the web release with ClientVersion and, if newer (or if a debug reinstall of
        /// the same version is confirmed), launches the downloader and exits.
        /// </summary>
        public void CheckWebUpdate()
        {
            // Despite its name, this flag only records that a debug-build user confirmed
            // reinstalling the current version; it is what lets an equal version (value == 0)
            // reach the install branch below.
            var writeUpdateCheckerErrorsToMainLog = false;
            var updateInfo = UpdateChecker.Check();
            if (!updateInfo.Success)
            {
                Logger.Error("{0} {1}\n{2}", $"При проверке наличия на сайте обновления {B2LocalContext.PpoName} произошла ошибка.", updateInfo.Error, updateInfo.StackTrace);
                if (_explicit)
                {
                    // A NotFound result shows the checker's own error text alone, while other
                    // failures wrap it in a generic "try again later" message.
                    if (!updateInfo.NotFound)
                    {
                        XtraMessageBox.Show($"Не удалось проверить наличие обновления {B2LocalContext.PpoName}. Повторите попытку позднее." + Environment.NewLine + Environment.NewLine + updateInfo.Error,
                            $"Проверка наличия на сайте обновления {B2LocalContext.PpoName}", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    XtraMessageBox.Show(updateInfo.Error, $"Проверка наличия на сайте обновления {B2LocalContext.PpoName}",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                int value;
                try
                {
                    value = VersionComparer.Compare(updateInfo.Version, ClientVersion);
                }
                catch (Exception e)
                {
                    // -2 is a sentinel that falls into the "not newer" branch; even the debug
                    // reinstall path cannot proceed with it, because the install condition accepts
                    // only 0 from that path.
                    value = -2;
                    Logger.Error(e, $"Ошибка при попытке сравнить номер версии обновления на сайте ({updateInfo.Version}) и номер установленной версии {B2LocalContext.PpoName} ({ClientVersion}).");

                }
                if (value <= 0)
                {
                    if (_explicit)
                    {
                        if (B2LocalContext.IsDebug)
                        {

                            if (XtraMessageBox.Show($"Вы используете последнюю версию {B2LocalContext.PpoName}.\nОбновление не требуется." + Environment.NewLine +
                                                    "Вы уверены, что хотите скачать и установить текущую версию?",
                                $"Проверка наличия на сайте обновления {B2LocalContext.PpoName}",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                return;
                            }
                            writeUpdateCheckerErrorsToMainLog = true;
                        }
                        else
                        {
                            XtraMessageBox.Show($"Вы используете последнюю версию {B2LocalContext.PpoName}.\nОбновление не требуется.",
                                 $"Проверка наличия на сайте обновления {B2LocalContext.PpoName}",
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                // Reached for a real update, or for value == 0 after the debug confirmation; a -1
                // or -2 never gets here.
                if (value > 0 || (writeUpdateCheckerErrorsToMainLog && value == 0))
                {
                    // The splash form is closed first so the question dialog is not shown together
                    // with it.
                    if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseDefaultSplashScreen();
                    }

                    string sMsg;
                    if ((IsRemoteAppServer && VersionComparer.Compare(AppServerVersion, ClientVersion) > 0) && updateInfo.Version == AppServerVersion)
                    {
                        sMsg =
                            $"Доступно обновление программы {B2LocalContext.PpoName} до версии {updateInfo.Version}.\n\n" +
                            $"В случае отказа от установки обновления работа программы будет невозможна,\nтак как версия серверной части {B2LocalContext.PpoName} равна {AppServerVersion}.\n" +
                            "Загрузить и установить обновление?";
                    }
                    else
                    {
                        sMsg =
                            $"Доступно обновление программы {B2LocalContext.PpoName} до версии {updateInfo.Version}.\n" +
                            "Загрузить и установить обновление?";
                    }
                    var dr = XtraMessageBox.Show(sMsg, $"Проверка наличия на сайте обновления {B2LocalContext.PpoName}", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        // For a remote server this may loop, asking the user to upgrade the server
                        // first; a false result abandons the update.
                        if (!CanUpdateNetVersion(IsRemoteAppServer, updateInfo.Version, AppServerVersion, RemoteHost)) return;
                        if (_explicit)
                        {
                            // Only in explicit mode is the document manager resolved from the
                            // container and asked to close documents; the other mode skips this
                            // step.
                            var unity = ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>();
                            var mainController = unity.Resolve<IB2DocumentManager>();
                            var canUpdate = mainController.RequestCloseUnsavedOpenDocuments();
                            if (!canUpdate)
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("Не удалось закрыть все открытые документы." + Environment.NewLine + "Закройте все документы и повторите попытку.",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // A new randomly named folder under the temp path is created for each
                        // update attempt and passed to the downloader.
                        var tempDirectory = GetTemporaryDirectory();
                        var appReader = new AppSettingsReader();
                        object aValue = null;
                        // The PostgreSQL key is tried first, regardless of bitness; only otherwise
                        // does the 64-bit or 32-bit key apply.
                        if (B2LocalContext.IsPgSql)
                            aValue = appReader.GetValue("B2NWebUpdateDownloadUrl_PG_64", typeof(string)) as string ?? string.Empty;
                        else if (Environment.Is64BitProcess)
                            aValue = appReader.GetValue("B2NWebUpdateDownloadUrl_64", typeof(string)) as string ?? string.Empty;
                        else
                            aValue = appReader.GetValue("B2NWebUpdateDownloadUrl", typeof(string)) as string ?? string.Empty;

                        // The configured value is a base URL, and the update file name is appended
                        // to it directly, so the base has to end with its own separator.
                        var downloadUrl = aValue.ToString() + updateInfo.FileName;
                        // Arguments are, in order: file name, version, hash, temp folder and full
                        // URL, each quoted with QuoteArgument so spaces and quotes survive the
                        // command line.
                        Process.Start("B2NUpdateDownloader", $"{QuoteArgument(updateInfo.FileName)} {QuoteArgument(updateInfo.Version)} {QuoteArgument(updateInfo.Hash)} {QuoteArgument(tempDirectory)} {QuoteArgument(downloadUrl)}");
                        // The client exits right after starting the downloader, without waiting
                        // for it.
                        Environment.Exit(0);
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when no server upgrade is needed or once the server has caught up, and
        /// false if the user cancels or the versions cannot be compared.
        /// </summary>
        public bool CanUpdateNetVersion(bool isRemoteAppServer, string updateVersion, string appServerVersion, string remoteHost)
        {
            // A local server is treated as always compatible, so no comparison is made.
            if (!isRemoteAppServer) { return true; }
            bool returnResult = true;
            while (true)
            {
                int value;
                try
                {
                    value = VersionComparer.Compare(updateVersion, appServerVersion);

                }
                catch (Exception e)
                {
                    value = -2;
                    Logger.Error(e, $"Ошибка при попытке сравнить номера версий обновления ({updateVersion}) и серверной части ({appServerVersion}) {B2LocalContext.PpoName}.");
                    return false;
                }
                if (value <= 0)
                {
                    returnResult = true;
                    break;
                }

                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseDefaultSplashScreen();
                }

                if (
                    XtraMessageBox.Show(
                        $"Сначала обновите серверную часть {B2LocalContext.PpoName} на компьютере \"{remoteHost}\" до версии {updateVersion}" +
                        Environment.NewLine + "Затем нажмите кнопку \"Повторить\" для продолжения установки.", "Баланс-2Н",
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return false;
                }
                // Re-reads the server version after the user upgrades it; GetVersionsInfo also
                // overwrites ClientVersion, IsRemoteAppServer and RemoteHost, and exits the
                // process if the server cannot be reached.
                GetVersionsInfo();
                appServerVersion = AppServerVersion;
            }
            return returnResult;
        }


        /// <summary>
        /// Looks for a setup executable in the LocalSettings setup folder that is newer than the
        /// client, copies it to the temp path and starts it; isMenu only controls whether "no
        /// update" is reported in a dialog.
        /// </summary>
        public void CheckUpdateFromDir(bool isMenu = false)
        {
            // The surrounding catch swallows every exception, so any failure here, including
            // Convert.ToInt16 on a non-numeric or over-32767 version part, ends the check with no
            // message.
            try
            {
                // "@ver@" marks where the version sits in the file name; the 64-bit masks differ
                // between MS SQL and other databases, while 32-bit uses one mask for all.
                string sFileNameMask = "Setup_B2N_@ver@";
                if (System.Environment.Is64BitProcess)
                {
                    sFileNameMask = (B2LocalContext.IsMsSql) ? "Setup_x64_B2N_@ver@" : "Setup_x64_PG_B2N_@ver@";
                }
                string strSetupDirectory = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.SetupDirectory;
                if (string.IsNullOrWhiteSpace(strSetupDirectory) || !Directory.Exists(strSetupDirectory) || ClientVersion.Split('.').Count() != 4)
                {
                    return;
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(strSetupDirectory);
                // Replacing the placeholder with "*" builds a search pattern such as
                // "Setup_x64_B2N_*.exe".
                FileInfo[] fileInformationArray = directoryInfo.GetFiles(sFileNameMask.Replace("@ver@", "*") + ".exe");
                bool updateVersionIsFound = false;
                string versionInFileName = null;
                FileInfo fileForUpdate = null;
                if (fileInformationArray.Any())
                {
                    //find file with the biggest version
                    fileForUpdate = fileInformationArray.OrderByDescending(f => ParseSetupVersion(f.Name, sFileNameMask.IndexOf("@ver@", System.StringComparison.Ordinal))).FirstOrDefault();
                    //get version
                    versionInFileName = fileForUpdate.Name.Substring(sFileNameMask.IndexOf("@ver@", System.StringComparison.Ordinal));
                    if (versionInFileName.EndsWith(".exe"))
                    {
                        versionInFileName = versionInFileName.Substring(0, versionInFileName.Length - 4);
                    }
                    if (versionInFileName.Split('.').Count() != 4)
                    {
                        return;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        short currentVersionPart = Convert.ToInt16(ClientVersion.Split('.')[i]);

                        if (currentVersionPart < Convert.ToInt16(versionInFileName.Split('.')[i]))
                        {
                            updateVersionIsFound = true;
                            break;
                        }
                        if (currentVersionPart > Convert.ToInt16(versionInFileName.Split('.')[i]))
                        {
                            break;
                        }
                    }
                }
                if (!updateVersionIsFound)
                {
                    if (isMenu)
                    {
                        XtraMessageBox.Show($"Вы используете последнюю версию {B2LocalContext.PpoName}.\nОбновление не требуется.",
                                    $"Проверка наличия в папке обновления {B2LocalContext.PpoName}",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return;
                }
                string sMsg;
                // Same stronger warning as in CheckWebUpdate, used when a remote server is ahead
                // of the client and the found version equals the server's.
                if ((IsRemoteAppServer && VersionComparer.Compare(AppServerVersion, ClientVersion) > 0) && versionInFileName == AppServerVersion)
                {
                    sMsg =
                        $"Обнаружено обновление программы до версии {versionInFileName}.\n\n" +
                        $"В случае отказа от установки обновления работа программы будет невозможна,\nтак как версия серверной части {B2LocalContext.PpoName} равна {AppServerVersion}.\n" +
                        "Запустить процесс обновления?";
                }
                else
                {
                    sMsg =
                        $"Обнаружено обновление программы до версии {versionInFileName}.\n\n" +
                        "Запустить процесс обновления?";
                }
                DialogResult dr = XtraMessageBox.Show(sMsg, $"Проверка наличия в папке обновления {B2LocalContext.PpoName}", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
                if (!CanUpdateNetVersion(IsRemoteAppServer, versionInFileName, AppServerVersion, RemoteHost)) return;
                // The installer is copied into the temp path and run from there, replacing any
                // earlier copy of the same name.
                string sDirectoryForMsiFile = Path.GetTempPath();
                string sourceFileFullPath = fileForUpdate.FullName;
                string newFileFullPath = Path.Combine(sDirectoryForMsiFile, fileForUpdate.Name);
                if (File.Exists(newFileFullPath)) File.Delete(newFileFullPath);
                File.Copy(sourceFileFullPath, newFileFullPath);
                // Wait only covers starting the setup process, not its completion; the client then
                // exits while the setup keeps running.
                Task.Run(() =>
                {
                    Process process = new Process();
                    process.StartInfo = new ProcessStartInfo
                    {
                        FileName = "B2NSetupLocalNetwork",
                        Arguments = QuoteArgument(newFileFullPath)
                    };
                    process.Start();
                }).Wait();

                //close program
                Environment.Exit(0);
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Decides remoteness from the first configured WCF client endpoint only, setting
        /// RemoteHost when its host is not a local alias or this machine's name.
        /// </summary>
        public bool AppServerMustBeRemote()
        {
            // Cleared first so a stale host from an earlier call never survives a local or missing
            // configuration.
            RemoteHost = null;
            // Отдельно получаем секцию "system.serviceModel", чтобы NLog правильно определил путь к .config файлу
            ConfigurationManager.GetSection("system.serviceModel");
            ClientSection clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (clientSection != null)
            {
                // Constructs a collection of all the properties the current ConfigurationElement contains.
                PropertyInformation propertyInfo = clientSection.ElementInformation.Properties[String.Empty];
                if (propertyInfo != null)
                {
                    if (propertyInfo.Value is ChannelEndpointElementCollection endpoints
                        && endpoints.Count > 0)
                    {
                        ChannelEndpointElement endpoint = endpoints[0];
                        // Проверяем, что хост явно не задан как "локальный".
                        // Более точной проверки не нужно, т.к. если пользователю нужно иметь
                        // возможность проверить обновление на удаленном сервере, то он задаст IP или имя компьютера 
                        if (endpoint.Address.Host.ToLower() != "localhost"
                            && endpoint.Address.Host.ToLower() != "(localhost)"
                            && endpoint.Address.Host != "."
                            && endpoint.Address.Host.ToLower() != Environment.MachineName.ToLower())
                        {
                            RemoteHost = endpoint.Address.Host;
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Queries the server up to three times, waiting 0, 5 and 10 seconds before the attempts,
        /// so a failing server delays startup by about 15 seconds plus call time.
        /// </summary>
        private void GetAppServerAndDbVersions()
        {
            AppServerVersion = null;
            DbVersion = null;

            int[] sleeps = { 0, 5000, 10000 };
            for (var i = 0; i < sleeps.Length; i++)
            {
                System.Threading.Thread.Sleep(sleeps[i]);
                try
                {
                    // Reset on every attempt, so values left after the loop come from the last
                    // attempt alone; if that attempt throws, both stay null and GetVersionsInfo
                    // then exits.
                    AppServerVersion = null;
                    DbVersion = null;

                    var serverAppVersion = GetAppServerVersionCommand.Execute();
                    if (string.IsNullOrEmpty(serverAppVersion.DbVersion))
                    {
                        Logger.Error("Не удалось получить номер версии БД. Возможно, нет связи с БД. Количество попыток {0}.", i + 1);
                    }
                    else
                    {
                        Logger.Info("Версия БД \"{0}\". Количество попыток {1}.", serverAppVersion.DbVersion, i + 1);
                        DbVersion = serverAppVersion.DbVersion;
                    }

                    if (string.IsNullOrEmpty(serverAppVersion.AppServerVersion))
                    {
                        Logger.Error("Не удалось получить номер версии сервера приложений. Количество попыток {0}.", i + 1);
                    }
                    else
                    {
                        Logger.Info("Версия сервера приложения \"{0}\". Количество попыток {1}.", serverAppVersion.AppServerVersion, i + 1);
                        AppServerVersion = serverAppVersion.AppServerVersion;
                    }

                    // HostName and DbName are taken from every attempt that returns, even a
                    // partial one.
                    HostName = serverAppVersion.НоstAssemblyName;
                    DbName = serverAppVersion.DbName;

                    // Stops early only when both versions are present; a server version without a
                    // database version still triggers another attempt.
                    if (!string.IsNullOrEmpty(serverAppVersion.DbVersion) &&
                        !string.IsNullOrEmpty(serverAppVersion.AppServerVersion))
                    {
                        return;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, $"Ошибка при получении версии сервера приложений и БД, попытка №{i + 1} из {sleeps.Length}.");
                }
            }

            Logger.Error("Не удалось получить версию сервера приложений или базы данных. Количество попыток {0}.", sleeps.Length);
        }


        /// <summary>
        /// Builds an archived report of the program's work and, on success, opens Explorer with the
        /// file selected; an error message from AppReportEdit is shown instead.
        /// </summary>
        private static void CreateErrorReport()
        {
            // The previous cursor is restored in finally, so an exception from report creation
            // still leaves the cursor as it was.
            var old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string message;
                var reportFilename = AppReportEdit.GetArchived(out message);
                // An empty message is the success signal; the file and its folder are still
                // checked before Explorer is started.
                if (string.IsNullOrEmpty(message))
                {
                    if (File.Exists(reportFilename))
                    {
                        var dir = Path.GetDirectoryName(reportFilename);
                        if (Directory.Exists(dir))
                        {
                            Process.Start("explorer.exe", "/select, \"" + reportFilename + "\"");
                        }
                    }
                }
                else
                {
                    XtraMessageBox.Show(message, "Ошибка при формировании отчета о работе программы", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                Cursor.Current = old;
            }
        }
        /// <summary>
        /// Used for the fatal connection error; the user may ask for an error report before the
        /// process exits.
        /// </summary>
        private void ShowErrorMessageBox(string text, string caption)
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.CloseDefaultSplashScreen();
            }

            if (XtraMessageBox.Show(text + "\n\nСформировать отчет об ошибке для передачи разработчикам?",
                caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                CreateErrorReport();
            }
        }

        /// <summary>
        /// Quotes one command-line argument so that Windows argument parsing gives back the same
        /// string; backslashes are doubled only before a quote or before the closing quote.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // An empty or null value becomes "" so the argument still holds its position in the
            // list.
            if (string.IsNullOrEmpty(value)) return "\"\"";
            var sb = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value)
            {
                // Backslashes are counted rather than written, because how many to emit depends on
                // the next character.
                if (c == '\\') { backslashes++; continue; }
                // Before a quote, n backslashes become 2n+1 so the quote is literal: a\"b becomes
                // a\\\"b; before other characters they are kept as they are.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they do not escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        private static Version ParseSetupVersion(string fileName, int start)
        {
            Version version;
            return Version.TryParse(Path.GetFileNameWithoutExtension(fileName).Substring(start), out version) ? version : new Version();
        }

        /// <summary>
        /// Path.GetRandomFileName gives a random name, and the folder is created at once so the
        /// downloader receives an existing path.
        /// </summary>
        public static string GetTemporaryDirectory()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }
    }
}
