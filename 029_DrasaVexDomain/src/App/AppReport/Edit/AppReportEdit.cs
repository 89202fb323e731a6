/*
 * Gathers diagnostic details about the running program from a client-side snapshot and a
 * server-side snapshot, and renders them either as a zip archive in the temp folder or as a
 * shorter text summary. Both public entry points first fetch an instance through the CSLA data
 * portal. That fetch fills Client and Server independently and leaves either one null when its own
 * fetch throws. CreateArch writes the snapshots' raw files and a report.txt into a fresh temp
 * folder and zips it, while GetString builds a compact string in memory. Every report section sits
 * in its own try/catch, so a failure drops only that section and the rest still appears.
 */
using System;
using Csla;
using Csla.Serialization;
using System.Text;
using System.IO;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Domain.App.AppReport.Client.Edit;
using DrasaVex.Domain.App.AppReport.Server.Info;

namespace DrasaVex.Domain.App.AppReport.Edit
{
    /// <summary>
    /// Serializable as CSLA business objects require; instances are only created through
    /// DataPortal.Fetch in GetArchived and GetString, and only a fetch operation is defined.
    /// </summary>
    [Serializable]
    public class AppReportEdit : BusinessBase<AppReportEdit>
    {

        #region ===== Business Properties =====

        #region Client

        /// <summary>
        /// Отчет о работе клиентской части
        /// </summary>
        public static readonly PropertyInfo<AppReportClientEdit> ClientProperty = RegisterProperty<AppReportClientEdit>(c => c.Client);
        /// <summary>
        /// Отчет о работе клиентской части
        /// </summary>
        public AppReportClientEdit Client
        {
            get { return GetProperty(ClientProperty); }
            // LoadProperty stores the value without running business rules, raising change
            // notification or marking the object dirty, so assigning a snapshot during fetch does
            // not make the report look edited.
            set { LoadProperty(ClientProperty, value); }
        }

        #endregion
        #region Server

        /// <summary>
        /// Отчет о работе серверной части
        /// </summary>
        public static readonly PropertyInfo<AppReportServerInfo> ServerProperty = RegisterProperty<AppReportServerInfo>(c => c.Server);
        /// <summary>
        /// Отчет о работе серверной части
        /// </summary>
        public AppReportServerInfo Server
        {
            get { return GetProperty(ServerProperty); }
            // Loaded the same way as Client; stays null when the server snapshot could not be
            // fetched, and both report builders test for that null before using it.
            set { LoadProperty(ServerProperty, value); }
        }

        #endregion

        #endregion

        #region ===== Methods =====

        /// <summary>
        /// Формирует архив с отчетом о работе программы
        /// </summary>
        /// <param name="msg">Сообщение об ошибке</param>
        /// <returns>Путь до архива с отчетом</returns>
        private string CreateArch(out string msg)
        {
            // Stays null unless the zip is actually created, so callers get null both on an error
            // and in the rare case the folder check below fails.
            string archFile = null;
            // Null on success; set only by the outer catch, so a null result with a null message
            // means the temp folder was not found after creation.
            msg = null;
            try
            {
                // Создаем папку для временных файлов отчета
                var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
                // A random file name under the temp path gives each report its own empty working
                // folder, so files from earlier reports never mix in.
                if (Directory.Exists(dir.FullName))
                {
                    // Collects the text of both sections; it is written out as report.txt only
                    // after every section has been attempted.
                    var report = new StringBuilder();

                    // Делаем отчет клиентской части
                    if (Client != null)
                    {
                        #region Копируем служебные файлы и делаем запись в отчете

                        // Копируем конфиг в папку отчета
                        try
                        {
                            // The config arrives as raw bytes and is written unchanged; if the
                            // bytes are null WriteAllBytes throws and the empty catch simply
                            // leaves the file out of the archive.
                            System.IO.File.WriteAllBytes(Path.Combine(dir.FullName, "Client.config"), Client.Config);
                        }
                        catch (Exception) { }
                        // Копируем файл лога в папку отчета (файл всегда сжимается - у лог файлов расширения нет)
                        try
                        {
                            // The log bytes are already compressed by their producer, so they are
                            // written as-is under a .zip name with no compression done here.
                            System.IO.File.WriteAllBytes(Path.Combine(dir.FullName, "ClientLog.zip"), Client.Log);
                        }
                        catch (Exception) { }
                        // Копируем файл b2n.config (пользовательские настройки) в папку отчета
                        try
                        {
                            // Same pattern as the config: a null or failing write just omits the
                            // file, and the settings entry further down reports on it separately.
                            System.IO.File.WriteAllBytes(Path.Combine(dir.FullName, "B2n.config"), Client.LocalSettingsFile);
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о системе
                        try
                        {
                            // A throw partway through a section leaves the lines already appended
                            // in the builder, so a section can appear cut short rather than vanish
                            // completely.
                            report.AppendLine(String.Format("Клиентская часть, системная информация:"));
                            // Underline lengths are hard-coded to the header text length (39
                            // characters here); changing a header means changing its count to keep
                            // them aligned.
                            report.AppendLine(new string('=', 39));
                            // "{0, -50}" left-aligns the label in a 50-character field, e.g. "Дата
                            // и время (UTC)" (18 chars) gets 32 padding spaces, then the separator
                            // space, so values start at column 52. The timestamps are read when
                            // the report is built, not when the snapshot was taken.
                            report.AppendLine(String.Format("{0, -50} {1}", "Дата и время (локальные)", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")));
                            report.AppendLine(String.Format("{0, -50} {1}", "Дата и время (UTC)", DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm:ss")));
                            // Labels come from the FriendlyName registered on each CSLA property,
                            // so renaming a display name changes the report text; values use
                            // default ToString, and a null value prints as empty.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.OsProperty.FriendlyName, Client.Os));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.Is64BitProperty.FriendlyName, Client.Is64Bit));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.WindowsDirectoryProperty.FriendlyName, Client.WindowsDirectory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.ProcessorCountProperty.FriendlyName, Client.ProcessorCount));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.TotalVisibleMemorySizeProperty.FriendlyName, Client.TotalVisibleMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.FreePhysicalMemoryProperty.FriendlyName, Client.FreePhysicalMemory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.TotalVirtualMemorySizeProperty.FriendlyName, Client.TotalVirtualMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.FreeVirtualMemoryProperty.FriendlyName, Client.FreeVirtualMemory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.ProcessMemorySizeProperty.FriendlyName, Client.ProcessMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.MachineNameProperty.FriendlyName, Client.MachineName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.UserNameProperty.FriendlyName, Client.UserName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.NetFrameworkFriendlyProperty.FriendlyName, Client.NetFrameworkFriendly));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.RussianLangPackVersionProperty.FriendlyName, Client.RussianLangPackVersion));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.ScreenResolutionProperty.FriendlyName, Client.ScreenResolution));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.DpiXProperty.FriendlyName, Client.DpiX));
                            report.AppendLine();
                            report.AppendLine(AppReportClientEdit.DrivesProperty.FriendlyName);
                            report.AppendLine(new String('-', AppReportClientEdit.DrivesProperty.FriendlyName.Length));
                            // Drives is appended as an already formatted block under a dashed rule
                            // whose length is computed from its label rather than hard-coded.
                            report.AppendLine(Client.Drives);

                            // Записываем информацю о безопасности
                            report.AppendLine("Безопасность");
                            // Twelve matches the length of the "Безопасность" header above.
                            report.AppendLine(new string('-', 12));
                            // Nullable flags print "нет данных" when unknown and otherwise
                            // bool.ToString, i.e. True/False; GetString renders the same flags as
                            // Да/Нет instead.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.IsUserInAdminGroupProperty.FriendlyName, Client.IsUserInAdminGroup == null ? "нет данных" : Client.IsUserInAdminGroup.Value.ToString()));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.IsRunAsAdminProperty.FriendlyName, Client.IsRunAsAdmin == null ? "нет данных" : Client.IsRunAsAdmin.Value.ToString()));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.IsProcessElevatedProperty.FriendlyName, Client.IsProcessElevated == null ? "нет данных" : Client.IsProcessElevated.Value.ToString()));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.IsUacEnabledProperty.FriendlyName, Client.IsUacEnabled == null ? "нет данных" : Client.IsUacEnabled.Value.ToString()));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о Баланс-2Н
                        try
                        {
                            // Each section starts with a blank line to separate it from the
                            // previous one.
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, информация о Баланс-2Н");
                            report.AppendLine(new string('=', 40));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.VersionProperty.FriendlyName, Client.Version));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.Is64BitAppProperty.FriendlyName, Client.Is64BitApp));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.SetupTypeProperty.FriendlyName, Client.SetupType));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.ComponentsProperty.FriendlyName, Client.Components));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.InstallLocationProperty.FriendlyName, Client.InstallLocation));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о КриптоПро
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, информация о КриптоПро");
                            report.AppendLine(new string('=', 40));
                            // One-value section; the value's own ToString supplies all the detail.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.CryptoProProperty.FriendlyName, Client.CryptoPro));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о pdf117
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, модуль двухмерной печати (pdf117)");
                            report.AppendLine(new string('=', 51));
                            // Same single-line layout as the previous section, with a 51-character
                            // rule matching its longer header.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.Pdf117Property.FriendlyName, Client.Pdf117));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о Excel
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, информация об установленном Office.Excel");
                            report.AppendLine(new string('=', 58));
                            // Same single-line layout as the previous section.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.ExcelInfoProperty.FriendlyName, Client.ExcelInfo));
                        }
                        catch (Exception) { }

                        // Делаем запись о файле настроек
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, файл информации о пользовательских настройках");
                            report.AppendLine(new string('=', 63));
                            // The status text depends only on whether LocalSettingsFile is null,
                            // not on the outcome of the write at the copy step.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.LocalSettingsFileProperty.FriendlyName, Client.LocalSettingsFile != null ? "Файл скопирован в архив отчета" : "Неудача при копировании файла пользовательских настроек в отчет"));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о режиме отладки
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Клиентская часть, информация о режиме отладки");
                            report.AppendLine(new string('=', 45));
                            // Last client section; the server part below is appended after it into
                            // the same builder.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportClientEdit.IsDebugProperty.FriendlyName, Client.IsDebug));
                        }
                        catch (Exception) { }

                        #endregion
                    }
                    // Делаем отчет серверной части
                    if (Server != null)
                    {
                        #region Копируем служебные файлы и делаем запись в отчете
                        // Копируем конфиг в папку отчета
                        try
                        {
                            // Server files use their own names, so client and server copies can
                            // sit side by side in one folder without overwriting each other.
                            System.IO.File.WriteAllBytes(Path.Combine(dir.FullName, "Server.config"), this.Server.Config);
                        }
                        catch (Exception) { }
                        // Копируем файл лога по работе сервера в папку отчета (файл всегда сжимается - у лог файлов расширения нет)
                        try
                        {
                            // Written unchanged like the client log.
                            System.IO.File.WriteAllBytes(Path.Combine(dir.FullName, "ServerLog.zip"), Server.Log);
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о системе
                        try
                        {
                            // Leading blank line separates this part from the client text; when
                            // Client is null the report therefore begins with an empty line.
                            report.AppendLine();
                            report.AppendLine(String.Format("Серверная часть, системная информация:"));
                            report.AppendLine(new string('=', 38));
                            // These server labels include ": " in the padded text, unlike the
                            // client labels; the times are again read here at build time, so they
                            // say nothing about the server's own clock.
                            report.AppendLine(String.Format("{0, -50} {1}", "Дата и время (локальные): ", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")));
                            report.AppendLine(String.Format("{0, -50} {1}", "Дата и время (UTC): ", DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm:ss")));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.OsProperty.FriendlyName, Server.Os));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.Is64BitProperty.FriendlyName, Server.Is64Bit));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.WindowsDirectoryProperty.FriendlyName, Server.WindowsDirectory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.ProcessorCountProperty.FriendlyName, Server.ProcessorCount));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.TotalVisibleMemorySizeProperty.FriendlyName, Server.TotalVisibleMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.FreePhysicalMemoryProperty.FriendlyName, Server.FreePhysicalMemory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.TotalVirtualMemorySizeProperty.FriendlyName, Server.TotalVirtualMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.FreeVirtualMemoryProperty.FriendlyName, Server.FreeVirtualMemory));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.ProcessMemorySizeProperty.FriendlyName, Server.ProcessMemorySize));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.MachineNameProperty.FriendlyName, Server.MachineName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.UserNameProperty.FriendlyName, Server.UserName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.NetFrameworkFriendlyProperty.FriendlyName, Server.NetFrameworkFriendly));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.RussianLangPackVersionProperty.FriendlyName, Server.RussianLangPackVersion));
                            report.AppendLine();
                            report.AppendLine(AppReportServerInfo.DrivesProperty.FriendlyName);
                            report.AppendLine(new String('-', AppReportServerInfo.DrivesProperty.FriendlyName.Length));
                            report.AppendLine(Server.Drives);

                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о Баланс-2Н
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Серверная часть, информация о Баланс-2Н");
                            report.AppendLine(new string('=', 39));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.VersionProperty.FriendlyName, Server.Version));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.Is64BitAppProperty.FriendlyName, Server.Is64BitApp));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.SetupTypeProperty.FriendlyName, Server.SetupType));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.ComponentsProperty.FriendlyName, Server.Components));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.InstallLocationProperty.FriendlyName, Server.InstallLocation));
                            // The database version appears only in the server part of the archive
                            // report.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DbVersionProperty.FriendlyName, Server.DbVersion));
                        }
                        catch (Exception) { }

                        // Делаем запись в отчет о PGSQL
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Серверная часть, информация о PostgreSQL");
                            report.AppendLine(new string('=', 40));
                            // Database connection and settings values are printed as supplied by
                            // the server snapshot, one per padded line.
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DbInstanceNameProperty.FriendlyName, Server.DbInstanceName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DbNameProperty.FriendlyName, Server.DbName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DbUserNameProperty.FriendlyName, Server.DbUserName));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.SqlEditionProperty.FriendlyName, Server.SqlEdition));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.SqlVersionProperty.FriendlyName, Server.SqlVersion));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.SqlCollationProperty.FriendlyName, Server.SqlCollation));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.SearchPathProperty.FriendlyName, Server.SearchPath));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DbShemasProperty.FriendlyName, Server.DbShemas));
                            report.AppendLine(String.Format("{0, -50} {1}", AppReportServerInfo.DateFormatProperty.FriendlyName, Server.DateFormat));
                        }
                        catch (Exception) { }

                        // Делаем запись о размерах БД
                        try
                        {
                            report.AppendLine();
                            report.AppendLine("Информация о размерах БД");
                            report.AppendLine(new string('-', 24));
                            // Each entry of DbSizes becomes its own line; if DbSizes is null the
                            // foreach throws and the catch leaves just the header and rule in
                            // place.
                            foreach (string str in Server.DbSizes)
                            {
                                report.AppendLine(str);
                            }
                        }
                        catch (Exception) { }

                        #endregion
                    }

                    // Копируем текстовый файл с отчетом в папку отчета
                    System.IO.File.WriteAllText(Path.Combine(dir.FullName, "report.txt"), report.ToString());

                    // Архивируем папку с отчетом
                    string archName = Path.Combine(Path.GetTempPath(), "Balance2N_Report_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + "-" + Guid.NewGuid().ToString() + ".zip");
                    // CreateFromDirectory zips the folder's contents into the temp root; the
                    // 14-digit ddMMyyyyHHmmss stamp plus a new GUID keeps the name unique even for
                    // two reports in the same second, since the call throws if the target file
                    // already exists.
                    System.IO.Compression.ZipFile.CreateFromDirectory(dir.FullName, archName);
                    // Set only after zipping succeeded, so a path is never returned for an archive
                    // that was not written.
                    archFile = archName;
                }
            }
            catch (Exception ex)
            {
                // Reached by failures outside the per-section catches, such as folder creation,
                // writing report.txt or zipping; the caller gets null and this prefixed message.
                msg = "Ошибка при создании отчета о работе программы: " + ex.Message;
                archFile = null;
            }
            // Either the full archive path or null; the method never throws.
            return archFile;
        }

        /// <summary>
        /// Загружает отчеты о работе клиентской и серверной частей
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch()
        {
            // RunLocal makes this fetch execute on the calling side. Each child is fetched through
            // its own data portal call in a separate try, so a failing client snapshot does not
            // stop the server snapshot, and a failure simply leaves the property null.
            try
            {
                Client = DataPortal.Fetch<AppReportClientEdit>();
            }
            catch
            {
            }

            try
            {
                // Independent of the client fetch above; a null result here removes all server
                // sections from both reports.
                Server = DataPortal.Fetch<AppReportServerInfo>();
            }
            catch
            {
            }
        }

        #endregion

        #region ===== API =====
        
        /// <summary>
        /// Формирует архив с отчетом о работе программы
        /// </summary>
        /// <param name="msg">Сообщение об ошибке</param>
        /// <returns>Путь до архива с отчетом</returns>
        public static string GetArchived(out string msg)
        {
            // The fetch is outside any try, so data portal errors propagate to the caller; errors
            // while building the archive come back through msg instead.
            AppReportEdit obj = DataPortal.Fetch<AppReportEdit>();
            // Returns the archive path, or null with msg describing the failure.
            return obj.CreateArch(out msg);
        }
        /// <summary>
        /// Формирует строку с информацией о системе и Балансе-2Н
        /// </summary>
        /// <returns>Строка с отчетом</returns>
        public static string GetString()
        {
            // As in GetArchived, a failure of this fetch itself is not caught here and reaches the
            // caller.
            AppReportEdit obj = DataPortal.Fetch<AppReportEdit>();
            string report;

            // Any failure outside the inner catches is turned into an error string, so the method
            // returns text rather than throwing.
            try
            {
                // All sections below are nested under the Client null check, so when only the
                // client snapshot is missing the result is an empty string even if server data
                // exists.
                StringBuilder sb = new StringBuilder();
                // Делаем отчет клиентской части
                if (obj.Client != null)
                {
                    // Делаем запись в отчет о системе
                    try
                    {
                        sb.AppendLine("Информация о системе");
                        sb.AppendLine(new string('~', 20));
                        // Uses a 40-character label field instead of the archive's 50, keeping the
                        // summary narrower.
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.OsProperty.FriendlyName, obj.Client.Os));
                        // Plain booleans print as Да/Нет here rather than True/False.
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.Is64BitProperty.FriendlyName, obj.Client.Is64Bit ? "Да" : "Нет"));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.WindowsDirectoryProperty.FriendlyName, obj.Client.WindowsDirectory));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.ProcessorCountProperty.FriendlyName, obj.Client.ProcessorCount));
                        // Each size is divided by 1024 and labeled Mb; if the property is an
                        // integer type the division truncates, e.g. 1535 becomes 1. Physical and
                        // virtual totals share one line.
                        sb.AppendLine(String.Format("{0, -40} {1} Mb (виртуальной: {2} Mb)", "Память", obj.Client.TotalVisibleMemorySize / 1024, obj.Client.TotalVirtualMemorySize / 1024));
                        sb.AppendLine(String.Format("{0, -40} {1} Mb (виртуальной: {2} Mb)", "Свободно", obj.Client.FreePhysicalMemory / 1024, obj.Client.FreeVirtualMemory / 1024));
                        sb.AppendLine(String.Format("{0, -40} {1} Mb", AppReportClientEdit.ProcessMemorySizeProperty.FriendlyName, obj.Client.ProcessMemorySize / 1024));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.NetFrameworkFriendlyProperty.FriendlyName, obj.Client.NetFrameworkFriendly));
                    }
                    catch (Exception) { }

                    // Записываем информацю о безопасности
                    try
                    {
                        sb.AppendLine();
                        sb.AppendLine("Информация об UAC");
                        sb.AppendLine(new string('~', 17));
                        // The conditional operator is right-associative, so this reads as null →
                        // "нет данных", otherwise true → "Да", false → "Нет".
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.IsUserInAdminGroupProperty.FriendlyName, obj.Client.IsUserInAdminGroup == null ? "нет данных" : obj.Client.IsUserInAdminGroup.Value ? "Да" : "Нет"));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.IsRunAsAdminProperty.FriendlyName, obj.Client.IsRunAsAdmin == null ? "нет данных" : obj.Client.IsRunAsAdmin.Value ? "Да" : "Нет"));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.IsProcessElevatedProperty.FriendlyName, obj.Client.IsProcessElevated == null ? "нет данных" : obj.Client.IsProcessElevated.Value ? "Да" : "Нет"));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.IsUacEnabledProperty.FriendlyName, obj.Client.IsUacEnabled == null ? "нет данных" : obj.Client.IsUacEnabled.Value ? "Да" : "Нет"));
                    }
                    catch (Exception) { }

                    // Делаем запись в отчет о Баланс-2Н
                    try
                    {
                        sb.AppendLine();
                        sb.AppendLine("Программа Баланс-2Н");
                        sb.AppendLine(new string('~', 19));
                        // Nested tries split the program section into three parts, so a failure in
                        // the version lines still lets the database version and install lines
                        // through.
                        try
                        {
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.VersionProperty.FriendlyName, obj.Client.Version));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.Is64BitAppProperty.FriendlyName, obj.Client.Is64BitApp ? "Да" : "Нет"));
                        }
                        catch (Exception) { }
                        try
                        {
                            // The database version is taken from the server snapshot but shown
                            // among the program details; it is skipped when Server is null.
                            if (obj.Server != null)
                            {
                                sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.DbVersionProperty.FriendlyName, obj.Server.DbVersion));
                            }
                        }
                        catch (Exception) { }
                        try
                        {
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.InstallLocationProperty.FriendlyName, obj.Client.InstallLocation));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.SetupTypeProperty.FriendlyName, obj.Client.SetupType));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.ComponentsProperty.FriendlyName, obj.Client.Components));
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }

                    // Делаем запись в отчет о БД
                    try
                    {
                        // The blank line is appended even without server data, so the next section
                        // still starts on a fresh line.
                        sb.AppendLine();
                        if (obj.Server != null)
                        {
                            sb.AppendLine("Информация о БД");
                            sb.AppendLine(new string('~', 15));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.DbInstanceNameProperty.FriendlyName, obj.Server.DbInstanceName));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.DbNameProperty.FriendlyName, obj.Server.DbName));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.DbUserNameProperty.FriendlyName, obj.Server.DbUserName));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.SqlEditionProperty.FriendlyName, obj.Server.SqlEdition));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.SqlVersionProperty.FriendlyName, obj.Server.SqlVersion));
                            sb.AppendLine(String.Format("{0, -40} {1}", AppReportServerInfo.SqlCollationProperty.FriendlyName, obj.Server.SqlCollation));
                        }
                    }
                    catch (Exception) { }

                    // Делаем запись о размерах БД
                    try
                    {
                        // Lists each DbSizes entry on its own line; a null list throws and drops
                        // this whole section because the header lines come after the check inside
                        // the same try.
                        if (obj.Server != null)
                        {
                            sb.AppendLine();
                            sb.AppendLine("Информация о размерах БД");
                            sb.AppendLine(new string('~', 24));
                            foreach (string str in obj.Server.DbSizes)
                            {
                                sb.AppendLine(str);
                            }
                        }
                    }
                    catch (Exception) { }

                    // Делаем запись в отчет о сторонних программах и компонентах
                    try
                    {
                        // Uses only client data, so it appears whenever Client exists regardless
                        // of Server.
                        sb.AppendLine();
                        sb.AppendLine("Cторонние программы и компоненты");
                        sb.AppendLine(new string('~', 32));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.CryptoProProperty.FriendlyName, obj.Client.CryptoPro));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.Pdf117Property.FriendlyName, obj.Client.Pdf117));
                        sb.AppendLine(String.Format("{0, -40} {1}", AppReportClientEdit.ExcelInfoProperty.FriendlyName, obj.Client.ExcelInfo));

                        // Separate try so a failure reading these two extra entries keeps the
                        // three lines above; their labels carry a fixed product prefix before the
                        // registered display name.
                        try
                        {
                            sb.AppendLine(String.Format("{0, -40} {1}", "Контур.Экстерн Лайт. " + AppReportClientEdit.KeLiteRootDirProperty.FriendlyName, obj.Client.KeLiteRootDir));
                            sb.AppendLine(String.Format("{0, -40} {1}", "Контур.Экстерн Лайт. " + AppReportClientEdit.KeLiteVersionProperty.FriendlyName, obj.Client.KeLiteVersion));
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
                // Reached only when no exception escaped the inner catches; an absent Client
                // yields an empty string here.
                report = sb.ToString();
            }
            catch (Exception ex)
            {
                // The prefix plus the exception message replaces any partial text built so far.
                report = "Ошибка при получении информации о системе: " + ex.Message;
            }
            // Always a string: the summary, an empty string, or the error text.
            return report;
        }

        #endregion

    }
}
