using Csla;
using DrasaVex.Core;
using System;
using System.IO;
using System.Text;

using System.Diagnostics;
using NLog;
using NLog.Targets;
using System.IO.Compression;
using System.Drawing;

namespace DrasaVex.Domain.App.AppReport.Client.Edit
{
    /// <summary>
    /// Презентационная модель представления информации о клиенте, запустившем приложение
    /// </summary>
    [Serializable]
	public class AppReportClientEdit : BusinessBase<AppReportClientEdit>
    {
        /// <summary>
        /// Журнал логирования
        /// </summary>
        public static readonly PropertyInfo<byte[]> LogProperty = RegisterProperty<byte[]>(c => c.Log);
        public byte[] Log
        {
            get { return GetProperty(LogProperty); }
            set { LoadProperty(LogProperty, value); }
        }

        /// <summary>
        /// Операционная система
        /// </summary>
        public static readonly PropertyInfo<string> OsProperty = RegisterProperty<string>(c => c.Os, "Операционная система");
        public string Os
        {
            get { return GetProperty(OsProperty); }
            set { LoadProperty(OsProperty, value); }
        }

        /// <summary>
        /// Windows директория
        /// </summary>
        public static readonly PropertyInfo<string> WindowsDirectoryProperty = RegisterProperty<string>(c => c.WindowsDirectory, "Папка Windows");
        public string WindowsDirectory
        {
            get { return GetProperty(WindowsDirectoryProperty); }
            set { LoadProperty(WindowsDirectoryProperty, value); }
        }

        /// <summary>
        /// Признак 64-битной ОС
        /// </summary>
        public static readonly PropertyInfo<bool> Is64BitProperty = RegisterProperty<bool>(c => c.Is64Bit, "64-битная ОС");
        public bool Is64Bit
        {
            get { return GetProperty(Is64BitProperty); }
            set { LoadProperty(Is64BitProperty, value); }
        }

        /// <summary>
        /// Имя компьютера
        /// </summary>
        public static readonly PropertyInfo<string> MachineNameProperty = RegisterProperty<string>(c => c.MachineName, "Имя компьютера");
        public string MachineName
        {
            get { return GetProperty(MachineNameProperty); }
            set { LoadProperty(MachineNameProperty, value); }
        }


        /// <summary>
        /// Количество процессоров
        /// </summary>
        public static readonly PropertyInfo<int> ProcessorCountProperty = RegisterProperty<int>(c => c.ProcessorCount, "Количество процессоров");
        public int ProcessorCount
        {
            get { return GetProperty(ProcessorCountProperty); }
            set { LoadProperty(ProcessorCountProperty, value); }
        }


        /// <summary>
        /// Версия .NET Framework
        /// </summary>
        public static readonly PropertyInfo<string> NetFrameworkFriendlyProperty = RegisterProperty<string>(c => c.NetFrameworkFriendly, "Версия .NET Framework");
        public string NetFrameworkFriendly
        {
            get { return GetProperty(NetFrameworkFriendlyProperty); }
            set { LoadProperty(NetFrameworkFriendlyProperty, value); }
        }


        /// <summary>
        /// Версия русского языкового пакета .NET Framework
        /// </summary>
        public static readonly PropertyInfo<string> RussianLangPackVersionProperty = RegisterProperty<string>(c => c.RussianLangPackVersion, "Версия русского языкового пакета .NET Framework");
        public string RussianLangPackVersion
        {
            get { return GetProperty(RussianLangPackVersionProperty); }
            set { SetProperty(RussianLangPackVersionProperty, value); }
        }


        /// <summary>
        /// Имя пользователя
        /// </summary>
        public static readonly PropertyInfo<string> UserNameProperty = RegisterProperty<string>(c => c.UserName, "Имя пользователя");
        public string UserName
        {
            get { return GetProperty(UserNameProperty); }
            set { LoadProperty(UserNameProperty, value); }
        }


        /// <summary>
        /// Доступная свободная память
        /// </summary>
        public static readonly PropertyInfo<ulong> FreePhysicalMemoryProperty = RegisterProperty<ulong>(c => c.FreePhysicalMemory, "Свободная оперативная память");
        public ulong FreePhysicalMemory
        {
            get { return GetProperty(FreePhysicalMemoryProperty); }
            set { LoadProperty(FreePhysicalMemoryProperty, value); }
        }


        /// <summary>
        /// Свободная виртуальная память
        /// </summary>
        public static readonly PropertyInfo<ulong> FreeVirtualMemoryProperty = RegisterProperty<ulong>(c => c.FreeVirtualMemory, "Свободная виртуальная память");
        public ulong FreeVirtualMemory
        {
            get { return GetProperty(FreeVirtualMemoryProperty); }
            set { LoadProperty(FreeVirtualMemoryProperty, value); }
        }


        /// <summary>
        /// Объем памяти
        /// </summary>
        public static readonly PropertyInfo<ulong> TotalVisibleMemorySizeProperty = RegisterProperty<ulong>(c => c.TotalVisibleMemorySize, "Оперативная память");
        public ulong TotalVisibleMemorySize
        {
            get { return GetProperty(TotalVisibleMemorySizeProperty); }
            set { LoadProperty(TotalVisibleMemorySizeProperty, value); }
        }


        /// <summary>
        /// Объем виртуальной памяти
        /// </summary>
        public static readonly PropertyInfo<ulong> TotalVirtualMemorySizeProperty = RegisterProperty<ulong>(c => c.TotalVirtualMemorySize, "Виртуальная память");
        public ulong TotalVirtualMemorySize
        {
            get { return GetProperty(TotalVirtualMemorySizeProperty); }
            set { LoadProperty(TotalVirtualMemorySizeProperty, value); }
        }


        /// <summary>
        /// Количество памяти, занятой процессом
        /// </summary>
        public static readonly PropertyInfo<Int64> ProcessMemorySizeProperty = RegisterProperty<Int64>(c => c.ProcessMemorySize, "Память, занимаемая процессом");
        public Int64 ProcessMemorySize
        {
            get { return GetProperty(ProcessMemorySizeProperty); }
            set { LoadProperty(ProcessMemorySizeProperty, value); }
        }


        /// <summary>
        /// Масштабирование шрифта Windows или "Размер шрифта(Dpi)".
        /// Если =96, то значит используется размер мелкого шрифта, =120-крупного шрифта, =144-очень крупного шрифта
        /// </summary>
        public static readonly PropertyInfo<string> DpiXProperty = RegisterProperty<string>(c => c.DpiX, "Масштаб шрифта");
        public string DpiX
        {
            get { return GetProperty(DpiXProperty); }
            set { LoadProperty(DpiXProperty, value); }
        }

        /// <summary>
        /// Разрешение экрана
        /// </summary>
        public static readonly PropertyInfo<string> ScreenResolutionProperty = RegisterProperty<string>(c => c.ScreenResolution, "Разрешение экрана");
        public string ScreenResolution
        {
            get { return GetProperty(ScreenResolutionProperty); }
            set { LoadProperty(ScreenResolutionProperty, value); }
        }

        /// <summary>
        /// Информация по доступным дискам
        /// </summary>
        public static readonly PropertyInfo<string> DrivesProperty = RegisterProperty<string>(c => c.Drives, "Информация о дисках");
        public string Drives
        {
            get { return GetProperty(DrivesProperty); }
            set { LoadProperty(DrivesProperty, value); }
        }

        public static readonly PropertyInfo<bool?> IsUserInAdminGroupProperty = RegisterProperty<bool?>(c => c.IsUserInAdminGroup, "Пользователь в группе администраторов");
        /// <summary>
        /// Пользователь в группе администраторов. Актуально для UAC.
        /// </summary>
        public bool? IsUserInAdminGroup
        {
            get { return GetProperty(IsUserInAdminGroupProperty); }
            set { LoadProperty(IsUserInAdminGroupProperty, value); }
        }

        public static readonly PropertyInfo<bool?> IsRunAsAdminProperty = RegisterProperty<bool?>(c => c.IsRunAsAdmin, "Запущен от имени администратора");
        /// <summary>
        /// Запущена от имени Администратора. Актуально для UAC.
        /// </summary>
        public bool? IsRunAsAdmin
        {
            get { return GetProperty(IsRunAsAdminProperty); }
            set { LoadProperty(IsRunAsAdminProperty, value); }
        }

        public static readonly PropertyInfo<bool?> IsProcessElevatedProperty = RegisterProperty<bool?>(c => c.IsProcessElevated, "Привилегии повышены");
        /// <summary>
        /// Привилегии повышены. Актуально для UAC.
        /// </summary>
        public bool? IsProcessElevated
        {
            get { return GetProperty(IsProcessElevatedProperty); }
            set { LoadProperty(IsProcessElevatedProperty, value); }
        }

        public static readonly PropertyInfo<bool?> IsUacEnabledProperty = RegisterProperty<bool?>(c => c.IsUacEnabled, "UAC включен");
        /// <summary>
        /// UAC включен
        /// </summary>
        public bool? IsUacEnabled
        {
            get { return GetProperty(IsUacEnabledProperty); }
            set { LoadProperty(IsUacEnabledProperty, value); }
        }

        public static readonly PropertyInfo<string> KeLiteRootDirProperty = RegisterProperty<string>(c => c.KeLiteRootDir, "Корневая папка");
        /// <summary>
        /// Корневой каталог
        /// </summary>
        public string KeLiteRootDir
        {
            get { return GetProperty(KeLiteRootDirProperty); }
            set { LoadProperty(KeLiteRootDirProperty, value); }
        }

        public static readonly PropertyInfo<string> KeLiteVersionProperty = RegisterProperty<string>(c => c.KeLiteVersion, "Номер версии");
        /// <summary>
        /// Номер версии компонента
        /// </summary>
        public string KeLiteVersion
        {
            get { return GetProperty(KeLiteVersionProperty); }
            set { LoadProperty(KeLiteVersionProperty, value); }
        }

        /// <summary>
        /// 64-битное приложение
        /// </summary>
        public static readonly PropertyInfo<bool> Is64BitAppProperty = RegisterProperty<bool>(c => c.Is64BitApp, "64-битное приложение");
        public bool Is64BitApp
        {
            get { return GetProperty(Is64BitAppProperty); }
            set { SetProperty(Is64BitAppProperty, value); }
        }


        /// <summary>
        /// Конфигурационный файл
        /// </summary>
        public static readonly PropertyInfo<byte[]> ConfigProperty = RegisterProperty<byte[]>(c => c.Config);
        public byte[] Config
        {
            get { return GetProperty(ConfigProperty); }
            set { LoadProperty(ConfigProperty, value); }
        }

        public static readonly PropertyInfo<string> VersionProperty = RegisterProperty<string>(c => c.Version, "Номер версии Баланс-2Н");
        /// <summary>
        /// Номер версии Баланс-2Н
        /// </summary>
        public string Version
        {
            get { return GetProperty(VersionProperty); }
            set { LoadProperty(VersionProperty, value); }
        }

        public static readonly PropertyInfo<string> ComponentsProperty = RegisterProperty<string>(c => c.Components, "Установленные компоненты");
        /// <summary>
        /// Установленные компоненты
        /// </summary>
        public string Components
        {
            get { return GetProperty(ComponentsProperty); }
            set { LoadProperty(ComponentsProperty, value); }
        }

        public static readonly PropertyInfo<string> SetupTypeProperty = RegisterProperty<string>(c => c.SetupType, "Тип установки");
        /// <summary>
        /// Тип установки Баланс-2+
        /// </summary>
        public string SetupType
        {
            get { return GetProperty(SetupTypeProperty); }
            set { LoadProperty(SetupTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> InstallLocationProperty = RegisterProperty<string>(c => c.InstallLocation, "Директория установки");
        /// <summary>
        /// Директория установки Баланс-2+
        /// </summary>
        public string InstallLocation
        {
            get { return GetProperty(InstallLocationProperty); }
            set { LoadProperty(InstallLocationProperty, value); }
        }
        
        public static readonly PropertyInfo<string> CryptoProProperty = RegisterProperty<string>(c => c.CryptoPro, "Версия КриптоПро");
        /// <summary>
        /// Версия Криптопро
        /// </summary>
        public string CryptoPro
        {
            get { return GetProperty(CryptoProProperty); }
            set { SetProperty(CryptoProProperty, value); }
        }

        public static readonly PropertyInfo<string> Pdf117Property = RegisterProperty<string>(c => c.Pdf117, "Модуль двухмерной печати");
        /// <summary>
        /// Информация об установленном модуле двухмерной печати
        /// </summary>
        public string Pdf117
        {
            get { return GetProperty(Pdf117Property); }
            set { SetProperty(Pdf117Property, value); }
        }

        public static readonly PropertyInfo<string> ExcelInfoProperty = RegisterProperty<string>(c => c.ExcelInfo, "Информация об Excel");
        /// <summary>
        /// Информация об установленном Excel
        /// </summary>
        public string ExcelInfo
        {
            get { return GetProperty(ExcelInfoProperty); }
            set { SetProperty(ExcelInfoProperty, value); }
        }


        public static readonly PropertyInfo<byte[]> LocalSettingsFileProperty = RegisterProperty<byte[]>(c => c.LocalSettingsFile, "Файл пользовательских настроек");
        /// <summary>
        /// Файл пользовательских настроекк
        /// </summary>
        public byte[] LocalSettingsFile
        {
            get { return GetProperty(LocalSettingsFileProperty); }
            set { SetProperty(LocalSettingsFileProperty, value); }
        }

        public static readonly PropertyInfo<string> IsDebugProperty = RegisterProperty<string>(c => c.IsDebug, "Режим отладки");
        /// <summary>
        /// Режим отладки
        /// </summary>
        public string IsDebug
        {
            get { return GetProperty(IsDebugProperty); }
            set { SetProperty(IsDebugProperty, value); }
        }


        #region Информация о дисках
        /// <summary>
        /// Получить информацию по доступным дискам
        /// </summary>
        /// <returns></returns>
        private string GetDrivesInfo()
        {
            StringBuilder result = new StringBuilder();  //будем их собирать в строку
            DriveInfo[] allDrives = DriveInfo.GetDrives(); //получим список всех дисков

            // Every drive is listed. Label, format and sizes are added only for ready drives,
            // because reading them on a drive that is not ready throws IOException.
            foreach (DriveInfo onedrive in allDrives) //перебираем все диски
            {
                result.Append(string.Format("Диск: {0}", onedrive.Name)); //имя диска
                result.Append(string.Format(", тип: {0}", onedrive.DriveType));
                if (onedrive.IsReady) //если диск готов
                {
                    result.Append(string.Format(", метка диска: {0}", onedrive.VolumeLabel));
                    result.Append(string.Format(", файловая система: {0}", onedrive.DriveFormat));

                    //Сколько пользователю разрешено иметь свободного места на диске 
                    //(принимается во внимание квота пользователя).
                    result.Append(string.Format(", доступно пользователю: {0} байт", onedrive.AvailableFreeSpace));

                    //Сколько всего свободного места осталось на диске.
                    result.Append(string.Format(", доступно всего: {0} байт", onedrive.TotalFreeSpace));


                    //общий размер диска.
                    result.Append(string.Format(", размер диска: {0} байт", onedrive.TotalSize));
                }
                // Each drive takes exactly one line, even when only its name and type are known.
                result.Append(Environment.NewLine); //вот вы и получите "перенос строки"
            }
            return result.ToString();
        }
        #endregion

        /// <summary>
        /// Получение информации о клиенте
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch()
        {
            // Архив с логом
            try
            {
                // The cast throws if the target named "logfile" is missing or is not a FileTarget.
                // That exception is swallowed, and Log stays null.
                FileTarget fileTarget = (FileTarget)LogManager.Configuration.FindTargetByName("logfile");
                // The file name layout may hold date parts, so it is rendered for the current
                // time. The directory of that rendered file is what gets zipped.
                string file = fileTarget.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now });
                string currDirectory = Path.GetDirectoryName(file);
                string archPath;
                if (Directory.Exists(currDirectory))
                {
                    // A random name under the temp folder keeps the archive outside the directory
                    // being zipped. CreateFromDirectory throws if the destination already exists,
                    // and a fresh name avoids that.
                    archPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    ZipFile.CreateFromDirectory(currDirectory, archPath);
                    // The temporary archive is read into memory but never deleted here, so each
                    // report leaves one zip in the temp folder.
                    Log = System.IO.File.ReadAllBytes(archPath);
                }
            }
            catch (Exception)
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Версия
            try
            {
                // GetEntryAssembly can return null when the code is not called from a managed
                // entry point. The NullReferenceException is swallowed, and Version stays empty.
                Version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            catch (Exception)
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Информация о системе
            try
            {
                // Освежаем информацию о памяти
                B2SysInfo.Instance.RefreshMemoryInfo();

                Os = B2SysInfo.Instance.Os;
                WindowsDirectory = B2SysInfo.Instance.WindowsDirectory;
                FreePhysicalMemory = B2SysInfo.Instance.FreePhysicalMemory;
                FreeVirtualMemory = B2SysInfo.Instance.FreeVirtualMemory;
                TotalVisibleMemorySize = B2SysInfo.Instance.TotalPhysicalMemory;
                TotalVirtualMemorySize = B2SysInfo.Instance.TotalVirtualMemory;
                Is64Bit = B2SysInfo.Instance.Is64Bit;
                MachineName = B2SysInfo.Instance.MachineName;
                ProcessorCount = B2SysInfo.Instance.ProcessorCount;
                NetFrameworkFriendly = B2SysInfo.Instance.NetFrameworkFriendly;
                RussianLangPackVersion = B2SysInfo.Instance.RussianLangPackVersion;
                UserName = B2SysInfo.Instance.UserName;
                ProcessMemorySize = B2SysInfo.Instance.MemoryUsage;
                // The disk summary is computed here, inside the system-information block, so an
                // exception from an earlier B2SysInfo property skips it.
                Drives = GetDrivesInfo();
                IsDebug = B2LocalContext.IsDebug ? "Включен" : "Выключен";
                // The UAC checks have their own catch, so a failure there does not discard the
                // system information assigned above. Properties not reached keep null, which these
                // nullable bools can report as unknown.
                try
                {
                    IsUserInAdminGroup = B2Uac.CheckUserInAdminGroup;
                    IsRunAsAdmin = B2Uac.CheckIsRunAsAdmin;
                    IsProcessElevated = B2Uac.CheckIsProcessElevated;
                    IsUacEnabled = B2Uac.CheckIsUacEnabled;
                }
                // у некоторых пользователей возникал ArgumentException при вызове B2Uac методов
                catch (Exception)
                {
                }
                
            }
            catch (Exception)
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Директория установки
            try
            {
                InstallLocation = AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception)
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Версия Баланс-2+ и тип установки
            try
            {
                // Components and SetupType are assigned in order, so if reading SetupType throws,
                // Components is still kept.
                B2Registry registry = new B2Registry(B2Registry.Mode.B2PlusInfo, true);
                Components = registry.InstalledComponents;
                SetupType = registry.SetupType;
            }
            catch (Exception)
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Конфигурационный файл
            try
            {
                // This read comes first in the block. If it throws, the screen resolution and DPI
                // are not collected either, because they share the catch.
                Config = System.IO.File.ReadAllBytes(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

                // Разрешение
                System.Drawing.Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                ScreenResolution = String.Format("{0} x {1}", r.Width, r.Height);

                // Масштабирование элементов экрана
                using (Graphics g = System.Windows.Forms.Application.OpenForms[0].CreateGraphics())
                {
                    // The "F" format uses the current culture's number format and two decimals by
                    // default, so 96 becomes "96.00", or "96,00" under a Russian culture.
                    DpiX = g.DpiX.ToString("F");
                }
            }
            catch
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }

            // Информация об установленном Криптопро
            try
            {
                CryptoPro = GetCryptoProInfo();
            }
            catch (Exception)
            {
                //// При попытке отправки отчёта не представляется возможным узнать об ошибках.
                //// Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }
            try
            {
                Pdf117 = IsPdf417LibraryInstalled()
                    ? "Установлен"
                    : "Не обнаружен";
            }
            catch (Exception)
            {
                //// При попытке отправки отчёта не представляется возможным узнать об ошибках.
                //// Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }
            try
            {
                ExcelInfo = this.GetExcelInfo(); 
            }
            catch (Exception)
            {
                //// При попытке отправки отчёта не представляется возможным узнать об ошибках.
                //// Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }
            try
            {
                LocalSettingsFile = CopyContextFile();
            }
            catch (Exception)
            {
                //// При попытке отправки отчёта не представляется возможным узнать об ошибках.
                //// Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }
            try
            {
                // This value is assigned through SetProperty, unlike most fields here, which use
                // LoadProperty.
                Is64BitApp = Environment.Is64BitProcess;
            }
            catch
            {
                // При попытке отправки отчёта не представляется возможным узнать об ошибках.
                // Логгирования тоже быть не должно, чтобы не было рекурсивного вызова...
            }
            
        }

        /// <summary>
        /// Получить информацию о КЕ из реестра
        /// </summary>
        private void GetKeLiteInfoFromRegistry()
        {
            try
            {
                // Получить SkbScripting CLSID
                string clsid = ReadClassesRootKeyValue(@"SKBKontur.LIT.KELite.Core.KELiteCoreInfo\CLSID", null);
                // Without a CLSID there is nothing to look up, so KeLiteRootDir and KeLiteVersion
                // are left untouched rather than cleared.
                if (String.IsNullOrEmpty(clsid))
                    return;

                // Тип сервера, если:
                // - mscoree.dll, то библиотека .NET - для проверки считываем из Registry\Classes\CLSID\InprocServer32
                // - остальные значения - не .NET библиотека - для проверки считываем из Registry\Classes\CLSID\LocalServer32
                string path1 = @"CLSID\" + clsid + @"\InprocServer32";
                string type = ReadClassesRootKeyValue(path1, null);
                string path2;

                // путь к библиотеке
                if (String.IsNullOrEmpty(type))
                {
                    path2 = ReadClassesRootKeyValue(@"CLSID\" + clsid + @"\LocalServer32", null);
                }
                else
                    if (type.ToLower() == "mscoree.dll")
                    {
                        path2 = ReadClassesRootKeyValue(path1, "CodeBase");
                    }
                    else
                    {
                        return;
                    }

                // Учитываем только путь сборки .NET вида file:///C:\
                if (!String.IsNullOrEmpty(path2) && path2.StartsWith(@"file:///"))
                {
                    // Обрезаем протокол file
                    path2 = path2.Substring(8);

                    // Формируем полный путь к файлу
                    path2 = Path.GetFullPath(path2);

                    // Получаем директорию файла
                    KeLiteRootDir = Path.GetDirectoryName(path2);

                    // Получаем версию файла
                    if (System.IO.File.Exists(path2))
                    {
                        KeLiteVersion = FileVersionInfo.GetVersionInfo(path2).FileVersion;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure blanks both values. A version already read is also discarded if a
                // later step throws.
                KeLiteRootDir = KeLiteVersion = String.Empty;
            }
        }

        private string ReadClassesRootKeyValue(string keyName, string valueName)
        {
            // The key is opened without being disposed. A missing key gives an empty string, not
            // null, so callers test with IsNullOrEmpty.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyName);
            if (rk == null)
                return String.Empty;
            else
            {
                // A null valueName reads the key's default value.
                object value = rk.GetValue(valueName);
                if (value != null)
                    return value.ToString();
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Получить версию КриптоПро
        /// </summary>
        /// <returns></returns>
        private string GetCryptoProInfo()
        {
            const string x86 = @"SOFTWARE\{0}Crypto Pro\Settings";

            // The native registry view is tried first, then the Wow6432Node path. A 32-bit process
            // on a 64-bit OS is redirected by the registry, so the two lookups differ by bitness.
            var crypto = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(x86, string.Empty));
            if (crypto == null)
            {
                crypto = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(x86, @"Wow6432Node\"));
            }
            var message = crypto != null
                ? crypto.GetValue("Version", "не удалось прочитать ключ реестра Version").ToString()
                : "КриптоПро не установлена.";

            return message;
        }

        /// <summary>
        /// Проверяет наличие установленной в ОС библиотеки двухмерной печати штрих кода
        /// </summary>
        /// <returns></returns>
        private bool IsPdf417LibraryInstalled()
        {
            // The default is true, so in the 32-bit branch reaching the end without an exception
            // means the library is present.
            bool installed = true;
            try
            {
                // In a 64-bit process the component is probed through a separate executable
                // instead of COM activation. If the executable cannot be started, Process.Start
                // throws and the catch reports the library as absent.
                if (Environment.Is64BitProcess)
                {
                    // Starts the helper and polls every 300 ms until it exits, with no upper
                    // limit, so a helper that never exits blocks DataPortal_Fetch and the whole
                    // report. Exit code 0 counts as installed and any other code as not installed.
                    using (Process process = Process.Start("Pdf417Print.exe", "/iscom"))
                    {
                        do { } while (!process.WaitForExit(300));
                        installed = process.ExitCode == 0;
                    }
                }
                else
                {
                    // throwOnError makes a missing ProgID throw here, so the catch sets installed
                    // to false. A registered type whose instance cannot be created also lands in
                    // the catch.
                    Type comType = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", throwOnError: true);
                    Activator.CreateInstance(comType); // важно именно через Activator для корректной работы в 64х не интерактивв режиме
                }
            }
            catch (Exception)
            {
                installed = false;
            }
            return installed;
        }

        /// <summary>
        /// Получить информацию об Excel
        /// </summary>
        /// <returns></returns>
        private string GetExcelInfo()
        {
            string message = null;
            try
            {
                Microsoft.Win32.RegistryKey excelProgIdRk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application\\CurVer");
                // Если значение не установлено - Excel не установлен
                if (excelProgIdRk == null)
                {                    
                    return @"Excel не установлен";
                }
                
                //Формат версии Excel: Excel.Application.КодВерсии
                string excelVersion = excelProgIdRk.GetValue(null).ToString();
                // The match is case-insensitive. An unlisted ProgID such as "Excel.Application.18"
                // falls through unchanged, so the raw ProgID text appears in the message.
                switch (excelVersion.ToLower())
                {
                    case "excel.application.9":
                        excelVersion = "Excel 2000";
                        break;
                    case "excel.application.10":
                        excelVersion = "Excel 2002";
                        break;
                    case "excel.application.11":
                        excelVersion = "Excel 2003";
                        break;
                    case "excel.application.12":
                        excelVersion = "Excel 2007";
                        break;
                    case "excel.application.14":
                        excelVersion = "Excel 2010";
                        break;
                    case "excel.application.15":
                        excelVersion = "Excel 2013";
                        break;
                    case "excel.application.16":
                        excelVersion = "Excel 2016";
                        break;
                    case "excel.application.17":
                        excelVersion = "Excel 2019";
                        break;
                }
                message = @"установленная версия: " + excelVersion + ".";
            }
            catch (Exception ex)
            {
                message = @"Ошибка при проверке наличия установленной программы Excel: " + ex.Message;
            }

            return message;
            
        }

        /// <summary>
        /// Локальный файл настроек приложения
        /// </summary>
        /// <returns></returns>
        private byte[] CopyContextFile()
        {
            byte[] result = null;

            // The path is per user, taken from the roaming ApplicationData folder. A missing file
            // returns null and leaves LocalSettingsFile empty.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"WELLAREN INFORM\Balance2npg\Client\B2n.config");

            if (System.IO.File.Exists(path))
            {
                try
                {
                    // A read failure such as a locked file also yields null, so the caller cannot
                    // tell a missing file from an unreadable one.
                    result = System.IO.File.ReadAllBytes(path);
                }
                catch (Exception) { }
            }
            return result;
        }
    }
}
