/*
 * Builds an AppReportServerInfo diagnostic snapshot of the machine that runs it. The snapshot
 * holds a zip of the NLog file target's log folder, the entry assembly version, process and OS
 * details from B2SysInfo, installed components, the install folder, the raw configuration file,
 * connection-string parts, and the SQL Server edition, version and collation. Fetch runs each
 * group in its own try block, so a failing source only leaves its own properties unset while the
 * rest still fill. The private helpers return formatted text: GetDbSizes and GetDbFileGroupSizes
 * turn a database error into a text line instead of throwing, and GetDbVersion returns null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Csla;
using Csla.Data.EF6;
using NLog;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppReport.Server.Info;
using NLog.Targets;
using File = System.IO.File;

namespace DrasaVex.Server.Factory.Main.SqlServer.App.AppReportServer.Info
{
    /// <summary>
    /// Derives from Csla's ObjectFactory so Fetch can use LoadProperty, which sets
    /// AppReportServerInfo properties without authorization or business-rule checks.
    /// </summary>
    public class AppReportServerInfoObjectFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the Csla data portal run this fetch in the calling process instead of a
        /// remote one, so every reading below describes the machine that executes it.
        /// </summary>
        [RunLocal]
        private AppReportServerInfo Fetch()
        {
            // Starts with default property values; any block below that fails leaves its
            // properties at those defaults.
            AppReportServerInfo rez = new AppReportServerInfo();
            try
            {
                // Looks up the NLog target named "logfile". If it is missing, the next lines throw
                // a NullReferenceException; if it is not a FileTarget, the cast throws. Either way
                // the log zip is skipped.
                var targetList = LogManager.Configuration.FindTargetByName("logfile");
                var ruleTarget = (FileTarget)targetList;
                // The file name is a layout, so it is rendered against an event stamped now; a
                // date-based pattern thus yields today's path, and the folder of that path is what
                // gets zipped.
                var str = ruleTarget.FileName.Render(new LogEventInfo() { TimeStamp = DateTime.Now });
                var logDirectory = Path.GetDirectoryName(str);
                if (Directory.Exists(logDirectory))
                {
                    // GetRandomFileName gives a fresh name in the temp folder, which matters
                    // because CreateFromDirectory throws if the destination file already exists.
                    var tmpFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    System.IO.Compression.ZipFile.CreateFromDirectory(logDirectory, tmpFileName);
                    // The whole archive is read into memory and stored as the Log byte array.
                    LoadProperty(rez, AppReportServerInfo.LogProperty, System.IO.File.ReadAllBytes(tmpFileName));
                }
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // GetEntryAssembly can return null, for example in a process started from
                // unmanaged code; the exception is then swallowed and Version stays unset.
                LoadProperty(rez, AppReportServerInfo.VersionProperty, Assembly.GetEntryAssembly().GetName().Version.ToString());
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // This is the bitness of the current process, kept apart from the Is64Bit value
                // taken from B2SysInfo below.
                LoadProperty(rez, AppReportServerInfo.Is64BitAppProperty, Environment.Is64BitProcess);
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // RefreshMemoryInfo is called on the shared instance before any of its values are
                // read. These loads share one try block, so an exception on any of them leaves
                // that property and every later one in the block unset. The three helper calls at
                // the end catch their own errors.
                B2SysInfo.Instance.RefreshMemoryInfo();
                LoadProperty(rez, AppReportServerInfo.OsProperty, B2SysInfo.Instance.Os);
                LoadProperty(rez, AppReportServerInfo.WindowsDirectoryProperty, B2SysInfo.Instance.WindowsDirectory);
                LoadProperty(rez, AppReportServerInfo.FreePhysicalMemoryProperty, B2SysInfo.Instance.FreePhysicalMemory);
                LoadProperty(rez, AppReportServerInfo.FreeVirtualMemoryProperty, B2SysInfo.Instance.FreeVirtualMemory);
                LoadProperty(rez, AppReportServerInfo.TotalVisibleMemorySizeProperty, B2SysInfo.Instance.TotalPhysicalMemory);
                LoadProperty(rez, AppReportServerInfo.TotalVirtualMemorySizeProperty, B2SysInfo.Instance.TotalVirtualMemory);
                LoadProperty(rez, AppReportServerInfo.Is64BitProperty, B2SysInfo.Instance.Is64Bit);
                LoadProperty(rez, AppReportServerInfo.MachineNameProperty, B2SysInfo.Instance.MachineName);
                LoadProperty(rez, AppReportServerInfo.ProcessorCountProperty, B2SysInfo.Instance.ProcessorCount);
                LoadProperty(rez, AppReportServerInfo.NetFrameworkFriendlyProperty, B2SysInfo.Instance.NetFrameworkFriendly);
                LoadProperty(rez, AppReportServerInfo.RussianLangPackVersionProperty, B2SysInfo.Instance.RussianLangPackVersion);
                LoadProperty(rez, AppReportServerInfo.UserNameProperty, B2SysInfo.Instance.UserName);
                LoadProperty(rez, AppReportServerInfo.ProcessMemorySizeProperty, B2SysInfo.Instance.MemoryUsage);
                LoadProperty(rez, AppReportServerInfo.DrivesProperty, GetDrivesInfo());
                LoadProperty(rez, AppReportServerInfo.DbSizesProperty, GetDbSizes());
                LoadProperty(rez, AppReportServerInfo.DbFileGroupSizesProperty, GetDbFileGroupSizes());
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // Components and setup type are read from a B2Registry built with Mode.Server.
                var b2Reg =
                    new B2Registry(
                        B2Registry.Mode.Server, true);
                LoadProperty(rez, AppReportServerInfo.ComponentsProperty, b2Reg.InstalledComponents);
                LoadProperty(rez, AppReportServerInfo.SetupTypeProperty, b2Reg.SetupType);
            }
            catch (Exception)
            {
                // ignored
            }
            try
            {
                // BaseDirectory is the folder the AppDomain resolves assemblies from, and it is
                // reported as the install location.
                var path = AppDomain.CurrentDomain.BaseDirectory;
                LoadProperty(rez, AppReportServerInfo.InstallLocationProperty, path);
            }
            catch (Exception)
            {
                // ignored
            }
            try
            {
                // GetDbVersion returns null both when no current version row exists and when its
                // query fails.
                var dbVersion = GetDbVersion();
                LoadProperty(rez, AppReportServerInfo.DbVersionProperty, dbVersion);
            }
            catch (Exception)
            {
                // ignored
            }
            try
            {
                // Stores the raw bytes of the AppDomain's configuration file.
                LoadProperty(rez, AppReportServerInfo.ConfigProperty, System.IO.File.ReadAllBytes(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
            }
            catch
            {
                // ignored
            }
            try
            {
                // Parses the "B2SqlDbContext" connection string without opening a connection. A
                // missing entry throws a NullReferenceException here and skips all three
                // properties.
                SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["B2SqlDbContext"].ConnectionString);
                LoadProperty(rez, AppReportServerInfo.DbInstanceNameProperty, sqlConnectionStringBuilder.DataSource);
                LoadProperty(rez, AppReportServerInfo.DbNameProperty, sqlConnectionStringBuilder.InitialCatalog);
                LoadProperty(rez, AppReportServerInfo.DbUserNameProperty, sqlConnectionStringBuilder.UserID);
            }
            catch
            {
                // ignored
            }
            try
            {
                // Csla's DbContextManager reuses one context per name within the current call
                // context and disposes it when the outermost manager is disposed.
                using (var ctxMgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var sql = @"SELECT
                                        SERVERPROPERTY('Edition')           as Edition,
                                        SERVERPROPERTY('ProductVersion')    as ProductVersion,
                                        SERVERPROPERTY('Collation')         as Collation,
                                        SERVERPROPERTY('InstanceDefaultDataPath')         as InstanceDefaultDataPath;";
                    // SERVERPROPERTY returns a single row, and EF's SqlQuery maps its columns onto
                    // SQlServerInstance by name.
                    var query = ctxMgr.DbContext.Database.SqlQuery < SQlServerInstance > (sql);
                    // FirstOrDefault executes the query; the null check covers a result with no
                    // row.
                    var sqlServerInstance = query.FirstOrDefault();
                    if (sqlServerInstance != null)
                    {
                        LoadProperty(rez, AppReportServerInfo.SqlEditionProperty, sqlServerInstance.Edition);
                        LoadProperty(rez, AppReportServerInfo.SqlVersionProperty, sqlServerInstance.ProductVersion);
                        LoadProperty(rez, AppReportServerInfo.SqlCollationProperty, sqlServerInstance.Collation);
                    }
                }
            }
            catch
            {
                // ignored
            }
            return rez;
        }

        private string GetDbVersion()
        {
            try
            {
                string connectionString =
                    ConfigurationManager.ConnectionStrings["B2SqlDbContext"].ConnectionString;
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.Text;
                        // Declared as an output VarChar(50), so ExecuteNonQuery can hand back the
                        // scalar through the parameter instead of a result set.
                        command.Parameters.Add("@res", System.Data.SqlDbType.VarChar, 50).Direction =
                            System.Data.ParameterDirection.Output;
                        command.CommandText = "SELECT @res = [VERSION_NUMBER] " +
                                              "FROM [dbo].[B2N_VERSION] where [ACTUAL] = 1";
                        command.ExecuteNonQuery();

                        if (command.Parameters["@res"].Value == DBNull.Value)
                            return null;

                        return command.Parameters["@res"].Value.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Row shape for the file-group query; the property names must match the column aliases,
        /// because EF's SqlQuery maps columns to properties by name.
        /// </summary>
        public class DbFileGroupSize
        {
            public string File_Name { get; set; }
            public int Size_MB { get; set; }
            public string FileGroup_Name { get; set; }
            public string File_physical_name { get; set; }
        }

        /// <summary>
        /// Returns a fixed-width text table of the current database's files: a header row, a dash
        /// separator, and one row per file ordered by group and file name.
        /// </summary>
        private List<string> GetDbFileGroupSizes()
        {
            List<string> rez = new List<string>();
            try
            {
                using (var ctxMgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    // sys.database_files.size counts 8 KB pages, so size/128 gives whole megabytes
                    // with integer truncation: 2560 pages is 20 MB and 200 pages is 1 MB. The LEFT
                    // JOIN keeps files without a file group, such as the log file, whose group
                    // name is then null.
                    var sql = @"SELECT fg.name AS [FileGroup_Name], sdf.name AS [File_Name], sdf.size/128 AS [Size_MB], sdf.physical_name as [File_physical_name] FROM sys.database_files sdf LEFT JOIN sys.filegroups fg ON sdf.data_space_id=fg.data_space_id order by fg.name, sdf.name";
                    var query = ctxMgr.DbContext.Database.SqlQuery<DbFileGroupSize>(sql);
                    // {n, -20} left-aligns each value and pads it to 20 characters so columns line
                    // up under the header; longer values are not cut and push the following
                    // columns right.
                    rez.Add(string.Format("{0, -20} {1, -20} {2, -20} {3, -60}",
                        "Группа", "Файл", "Размер (МБ)", "Имя на диске"));
                    rez.Add(new string('-', 120));
                    // The query runs during AddRange, so a failure there leaves the header and
                    // separator followed by the error message.
                    rez.AddRange(query.Select(fgSize => string.Format("{0, -20} {1, -20} {2, -20} {3, -60}",
                        fgSize.FileGroup_Name, fgSize.File_Name, fgSize.Size_MB, fgSize.File_physical_name)));
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the last line, so the report shows why the table is
                // empty or short.
                rez.Add(ex.Message);
            }

            return rez;
        }

        /// <summary>
        /// Returns a text table with one row per database on the server, built from sp_helpdb run
        /// without a database name.
        /// </summary>
        private List<string> GetDbSizes()
        {
            List<string> rez = new List<string>();
            try
            {
                using (var ctxMgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    // INSERT ... EXEC needs a table whose columns match sp_helpdb's result set, so
                    // compatibility_level is declared even though it is not selected. db_id is
                    // cast to varchar so that every column maps onto a string property of DbSize.
                    var sql = @"CREATE TABLE #db_details (name nvarchar(128), db_size nvarchar(50),owner nvarchar(128)
                                    ,db_id int,created varchar(128),status nvarchar(2000),compatibility_level int)

                                    INSERT INTO #db_details EXEC sp_helpdb
                                    SELECT name, db_size, owner, cast(db_id as varchar(128)) as db_id, created, status
                                    FROM #db_details                                    

                                    DROP TABLE #db_details";
                    var query = ctxMgr.DbContext.Database.SqlQuery<DbSize>(sql);
                    rez.Add(string.Format("{0, -20} {1, -20} {2, -20} {3, -20} {4, -20} {5, -60}",
                        "База", "Размер", "Владелец", "Id", "Создана", "Статус"));
                    rez.Add(new string('-', 150));
                    rez.AddRange(query.Select(dbSize => string.Format("{0, -20} {1, -20} {2, -20} {3, -20} {4, -20} {5, -60}",
                        dbSize.name, dbSize.db_size, dbSize.owner, dbSize.db_id, dbSize.created, dbSize.status)));
                }
            }
            catch (Exception ex)
            {
                // As in GetDbFileGroupSizes, the error message is appended after whatever lines
                // were already added.
                rez.Add(ex.Message);
            }

            return rez;
        }

        /// <summary>
        /// Builds one line per drive from DriveInfo.GetDrives, each with its name and type. Label,
        /// file system and space figures are added only for ready drives, because those properties
        /// throw when a drive is not ready, such as an empty optical drive. If anything throws, the
        /// text built so far is returned.
        /// </summary>
        private string GetDrivesInfo()
        {
            var strb = new StringBuilder();
            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();

                foreach (DriveInfo drive in drives)
                {
                    strb.Append(string.Format("Диск: {0}", drive.Name));
                    strb.Append(string.Format(", тип: {0}", drive.DriveType));
                    if (drive.IsReady)
                    {
                        strb.Append(string.Format(", метка диска: {0}", drive.VolumeLabel));
                        strb.Append(string.Format(", файловая система: {0}", drive.DriveFormat));
                        // Space values are right-aligned in 15 characters; for example, 1073741824
                        // bytes prints with 5 leading spaces. AvailableFreeSpace honours the
                        // current user's disk quota, while TotalFreeSpace counts all free space on
                        // the volume.
                        strb.Append(string.Format(", доступно пользователю: {0, 15} байт", drive.AvailableFreeSpace));
                        strb.Append(string.Format(", доступно всего: {0, 15} байт", drive.TotalFreeSpace));
                        strb.Append(string.Format(", размер диска: {0, 15} байт", drive.TotalSize));
                    }
                    strb.Append(Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return strb.ToString();
        }
    }

    /// <summary>
    /// Row shape for the sp_helpdb query in GetDbSizes; the lower-case names match the selected
    /// column names.
    /// </summary>
    public class DbSize
    {
        public string name { get; set; }
        public string db_size { get; set; }
        public string owner { get; set; }
        public string db_id { get; set; }
        public string created { get; set; }
        public string status { get; set; }
    }

    /// <summary>
    /// Row shape for the SERVERPROPERTY query in Fetch.
    /// </summary>
    public class SQlServerInstance
    {
        public string Edition { get; set; }
        public string ProductVersion { get; set; }
        public string Collation { get; set; }
    }
}
