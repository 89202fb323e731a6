/*
 * Collects a diagnostic snapshot of the report server host into an AppReportServerInfo object. The
 * snapshot holds the zipped log directory, the app version and bitness, OS and memory figures, a
 * drive listing, installation data, the config file bytes, PostgreSQL connection settings and
 * server parameters. Fetch fills each group inside its own try/catch, so a source that throws
 * leaves only its own properties unset and the rest of the report is still returned. The private
 * helpers each query one source and turn their own failures into an error message, null or partial
 * text. DbSize and SQlServerInstance are row shapes for the raw SQL queries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using Npgsql;
using NLog;
using NLog.Targets;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppReport.Server.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.App.AppReportServer.Info
{
    /// <summary>
    /// Server-side factory for <see cref="AppReportServerInfo"/>.
    /// </summary>
    public class AppReportServerInfoObjectFactory : ObjectFactory
    {
        #region метод Fetch()

#pragma warning disable 1998

        /// <summary>
        /// Marked RunLocal, so it runs where it is called instead of going through the data portal.
        /// It builds the object with new and writes every value through LoadProperty, which sets
        /// properties without running business or authorization rules.
        /// </summary>
        [RunLocal]
        private AppReportServerInfo Fetch()
        {
            AppReportServerInfo result = new AppReportServerInfo();

#region log

            try
            {
                // A missing "logfile" target gives null and fails on FileName, and a target of
                // another type fails the cast; either way the whole log block is skipped.
                var logfileTarget = (FileTarget) LogManager.Configuration.FindTargetByName("logfile");
                // The file name is a layout, so it is rendered with the current time to resolve
                // any date-based parts into today's actual path.
                var logfilePath = logfileTarget.FileName.Render(new LogEventInfo
                {
                    TimeStamp = DateTime.Now
                });

                // Only the directory of that path is kept, so every file in it goes into the
                // archive, not just the current log.
                var logDirPath = Path.GetDirectoryName(logfilePath);
                if (Directory.Exists(logDirPath))
                {
                    // A random name in the temp folder keeps the destination new, because
                    // CreateFromDirectory throws if the target file already exists.
                    var logfileCopyPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                    ZipFile.CreateFromDirectory(logDirPath, logfileCopyPath);

                    // The whole archive is read into memory and stored as a byte array.
                    LoadProperty(result, AppReportServerInfo.LogProperty, System.IO.File.ReadAllBytes(logfileCopyPath));
                }
            }
            catch (Exception)
            {
                // ignored
            }

#endregion log

#region app

            try
            {
                // GetEntryAssembly can return null in a hosted process; the exception that follows
                // only leaves Version unset.
                LoadProperty(result, AppReportServerInfo.VersionProperty,
                    Assembly.GetEntryAssembly().GetName().Version.ToString());
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                LoadProperty(result, AppReportServerInfo.Is64BitAppProperty, Environment.Is64BitProcess);
            }
            catch (Exception)
            {
                // ignored
            }

#endregion app

#region os

            try
            {
                // All OS values share one try block, so if any getter or helper here throws, every
                // property after it in this block stays unset.
                B2SysInfo.Instance.RefreshMemoryInfo();

                LoadProperty(result, AppReportServerInfo.OsProperty, B2SysInfo.Instance.Os);
                LoadProperty(result, AppReportServerInfo.WindowsDirectoryProperty,
                    B2SysInfo.Instance.WindowsDirectory);
                LoadProperty(result, AppReportServerInfo.FreePhysicalMemoryProperty,
                    B2SysInfo.Instance.FreePhysicalMemory);
                LoadProperty(result, AppReportServerInfo.FreeVirtualMemoryProperty,
                    B2SysInfo.Instance.FreeVirtualMemory);
                LoadProperty(result, AppReportServerInfo.TotalVisibleMemorySizeProperty,
                    B2SysInfo.Instance.TotalPhysicalMemory);
                LoadProperty(result, AppReportServerInfo.TotalVirtualMemorySizeProperty,
                    B2SysInfo.Instance.TotalVirtualMemory);
                LoadProperty(result, AppReportServerInfo.Is64BitProperty, B2SysInfo.Instance.Is64Bit);
                LoadProperty(result, AppReportServerInfo.MachineNameProperty, B2SysInfo.Instance.MachineName);
                LoadProperty(result, AppReportServerInfo.ProcessorCountProperty, B2SysInfo.Instance.ProcessorCount);
                LoadProperty(result, AppReportServerInfo.NetFrameworkFriendlyProperty,
                    B2SysInfo.Instance.NetFrameworkFriendly);
                LoadProperty(result, AppReportServerInfo.RussianLangPackVersionProperty,
                    B2SysInfo.Instance.RussianLangPackVersion);
                LoadProperty(result, AppReportServerInfo.UserNameProperty, B2SysInfo.Instance.UserName);
                LoadProperty(result, AppReportServerInfo.ProcessMemorySizeProperty,
                    B2SysInfo.Instance.MemoryUsage);
                // GetDrivesInfo and GetDbSizes catch their own errors, so they never abort this
                // block; GetDbSizes puts the error text into its list.
                LoadProperty(result, AppReportServerInfo.DrivesProperty, GetDrivesInfo());
                LoadProperty(result, AppReportServerInfo.DbSizesProperty, GetDbSizes());
                LoadProperty(result, AppReportServerInfo.DbFileGroupSizesProperty, new List<string>());
            }
            catch (Exception)
            {
                // ignored
            }

#endregion os

#region installation

            try
            {
                // ReSharper disable once RedundantArgumentDefaultValue
                B2Registry registry = new B2Registry(B2Registry.Mode.MSRegistry, true);

                // Components are loaded before setup type, so a failure on components skips setup
                // type too, but not the other way round.
                LoadProperty(result, AppReportServerInfo.ComponentsProperty, registry.InstalledComponents);
                LoadProperty(result, AppReportServerInfo.SetupTypeProperty, registry.SetupType);
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // BaseDirectory is the folder the app domain loads assemblies from, reported here
                // as the install location.
                LoadProperty(result, AppReportServerInfo.InstallLocationProperty,
                    AppDomain.CurrentDomain.BaseDirectory);
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // GetDbVersion swallows its own errors and returns null, so an unreachable
                // database gives a null version rather than an exception.
                LoadProperty(result, AppReportServerInfo.DbVersionProperty, GetDbVersion());
            }
            catch (Exception)
            {
                // ignored
            }

#endregion installation

#region config

            try
            {
                // Stores the raw bytes of the app domain's configuration file as it is on disk.
                LoadProperty(result, AppReportServerInfo.ConfigProperty,
                    System.IO.File.ReadAllBytes(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
            }
            catch
            {
                // ignored
            }

#endregion config

#region db

            try
            {
                // Only parses the connection string and never opens it, so these three values come
                // from configuration even when the server is down. A missing "B2PgDbContext" entry
                // throws here and skips all three.
                NpgsqlConnection cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["B2PgDbContext"].ConnectionString);
                LoadProperty(result, AppReportServerInfo.DbInstanceNameProperty, cn.DataSource);
                LoadProperty(result, AppReportServerInfo.DbNameProperty, cn.Database);
                LoadProperty(result, AppReportServerInfo.DbUserNameProperty, cn.UserName);
            }
            catch
            {
                // ignored
            }

            try
            {
                // The context is obtained through DbContextManager by name and released when the
                // using block ends.
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // Returns one row of six columns: the version() banner plus five pg_settings
                    // values. Each value is a scalar subquery, so a missing setting yields NULL
                    // instead of dropping the row.
                    const string sql = @"SELECT
										version()    as Edition,
										(select setting from pg_settings where name = 'server_version') as ProductVersion,
										(select setting from pg_settings where name = 'lc_collate')     as Collation,
										(select setting from pg_settings where name = 'search_path')    as SearchPath,
										(select setting from pg_settings where name = 'DateStyle')      as DateFormat,
										(select setting from pg_settings where name = 'lc_time')        as LcTime;";

                    // SqlQuery is deferred; the SQL actually runs at FirstOrDefault below.
                    var info = ctx.DbContext.Database.SqlQuery<SQlServerInstance>(sql);

                    var inst = info.FirstOrDefault();
                    if (inst != null)
                    {
                        LoadProperty(result, AppReportServerInfo.SqlEditionProperty, inst.Edition);
                        LoadProperty(result, AppReportServerInfo.SqlVersionProperty, inst.ProductVersion);
                        LoadProperty(result, AppReportServerInfo.SqlCollationProperty, inst.Collation);
                        LoadProperty(result, AppReportServerInfo.SearchPathProperty, inst.SearchPath);
                        // DateStyle and lc_time are combined; for example "ISO, DMY" and
                        // "ru_RU.UTF-8" give "ISO, DMY (ru_RU.UTF-8)".
                        LoadProperty(result, AppReportServerInfo.DateFormatProperty,
                            string.Format("{0} ({1})", inst.DateFormat, inst.LcTime));
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                // GetDbShemas returns the exception message on failure, so this property can hold
                // an error text instead of a schema list.
                LoadProperty(result, AppReportServerInfo.DbShemasProperty, GetDbShemas());
            }
            catch
            {
                // ignored
            }

#endregion db

            return result;
        }

        /// <summary>
        /// Lists the schemas of the connected database as one comma-separated string.
        /// </summary>
        private string GetDbShemas()
        {
            var builder = new StringBuilder();

            try
            {
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // Drops information_schema and names matching 'pg_%'. In LIKE the underscore
                    // matches any single character, so any name of three or more characters that
                    // starts with "pg" is excluded.
                    const string sql = @"SELECT nspname
									FROM pg_catalog.pg_namespace
									WHERE nspname NOT LIKE 'pg_%' AND nspname != 'information_schema';";

                    var info = ctx.DbContext.Database.SqlQuery<string>(sql);

                    foreach (var name in info)
                    {
                        builder.AppendFormat("{0}, ", name);
                    }

                    // With schemas public and app the builder holds "public, app, "; trimming
                    // spaces and then commas gives "public, app". With no rows the result is an
                    // empty string.
                    return builder.ToString().TrimEnd(' ').TrimEnd(',');
                }
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }

        /// <summary>
        /// Looks up the version number from the B2N_VERSION row marked ACTUAL on a separate
        /// connection. Any exception leads to the null at the end.
        /// </summary>
        private string GetDbVersion()
        {
            try
            {
                string connectionString = ConfigurationManager.ConnectionStrings["B2PgDbContext"].ConnectionString;
                using (var cn = new NpgsqlConnection(connectionString))
                {
                    cn.Open();

                    if (cn.State == System.Data.ConnectionState.Open)
                    {
                        var cmd = cn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.Add(new NpgsqlParameter("@res", NpgsqlTypes.NpgsqlDbType.Varchar, 50)).Direction = System.Data.ParameterDirection.Output;
                        cmd.CommandText = @"SELECT VERSION_NUMBER FROM B2N_VERSION where ACTUAL = true";

                        cmd.ExecuteNonQuery();

                        // DBNull is turned into null so the caller never receives the text of a
                        // DBNull value.
                        if (cmd.Parameters["@res"].Value == DBNull.Value) return null;

                        return cmd.Parameters["@res"].Value.ToString();
                    }
                }
            }
            catch
            {
                // ignored
            }

            return null;
        }

        /// <summary>
        /// Builds a fixed-width text table of every database on the server with its size and owner,
        /// one entry per line.
        /// </summary>
        private List<string> GetDbSizes()
        {
            List<string> result = new List<string>();
            try
            {
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // Databases without CONNECT privilege show 'No Access' and get a NULL sort
                    // key. PostgreSQL puts NULLs first under DESC, so those rows come before the
                    // largest database.
                    const string sql = @"SELECT 
										d.datname AS Name,  
										CASE WHEN pg_catalog.has_database_privilege(d.datname, 'CONNECT')
												THEN pg_catalog.pg_size_pretty(pg_catalog.pg_database_size(d.datname))
												ELSE 'No Access'
											END AS db_size,                                        
										pg_catalog.pg_get_userbyid(d.datdba) AS owner
									FROM pg_catalog.pg_database d
									ORDER BY
									CASE WHEN pg_catalog.has_database_privilege(d.datname, 'CONNECT')
										THEN pg_catalog.pg_database_size(d.datname)
										ELSE NULL
									END DESC";

                    var info = ctx.DbContext.Database.SqlQuery<DbSize>(sql);

                    // The header means database, size and owner. Each column is padded to 20
                    // characters, left-aligned; longer values are not cut and push the next column
                    // right.
                    result.Add(string.Format("{0, -20} {1, -20} {2, -20}", "База", "Размер", "Владелец"));
                    // The separator is 150 dashes, wider than the three 20-character columns.
                    result.Add(new string('-', 150));
                    // The query runs while AddRange enumerates it, so a database error arrives
                    // after the header and separator are already in the list.
                    result.AddRange(info.Select(dbSize =>
                        string.Format("{0, -20} {1, -20} {2, -20}", dbSize.name, dbSize.db_size, dbSize.owner)));
                }
            }
            catch (Exception exc)
            {
                // The error text is added after any lines already present, so the list may hold a
                // header, a separator and then the message.
                result.Add(exc.Message);
            }
            return result;
        }

        /// <summary>
        /// Writes one line per drive reported by DriveInfo.GetDrives, starting with its name and
        /// type.
        /// </summary>
        private string GetDrivesInfo()
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();

                foreach (DriveInfo d in allDrives)
                {
                    builder.Append(string.Format("Диск: {0}", d.Name));
                    builder.Append(string.Format(", тип: {0}", d.DriveType));
                    // Label, format and sizes throw on drives that are not ready, such as an empty
                    // optical drive, so only name and type are written for those.
                    if (d.IsReady)
                    {
                        builder.Append(string.Format(", метка диска: {0}", d.VolumeLabel));
                        builder.Append(string.Format(", файловая система: {0}", d.DriveFormat));
                        // Sizes are in bytes, right-aligned to 15 characters so figures line up
                        // across drives.
                        builder.Append(string.Format(", доступно пользователю: {0, 15} байт",
                            d.AvailableFreeSpace));
                        builder.Append(string.Format(", доступно всего: {0, 15} байт", d.TotalFreeSpace));
                        builder.Append(string.Format(", размер диска: {0, 15} байт", d.TotalSize));
                    }
                    builder.Append(Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // An exception partway through the loop still returns the lines built before it.
            return builder.ToString();
        }

#pragma warning restore 1998

        #endregion метод Fetch()
    }

    /// <summary>
    /// Row shape for GetDbSizes. The lower-case property names match the query aliases, which
    /// PostgreSQL returns in lower case when they are unquoted (name, db_size, owner).
    /// </summary>
    public class DbSize
    {
        private string _name;

        private string _db_size;

        private string _owner;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string db_size
        {
            get { return _db_size; }
            set { _db_size = value; }
        }

        public string owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
    }

    /// <summary>
    /// Row shape for the one-row server settings query in Fetch. Each property pairs with one
    /// column alias there, and Fetch later joins DateFormat and LcTime into a single value.
    /// </summary>
    public class SQlServerInstance
    {
        private string _edition;

        private string _productVersion;

        private string _collation;

        private string _searchPath;

        private string _dataFormat;

        private string _lcTime;

        public string Edition
        {
            get { return _edition; }
            set { _edition = value; }
        }

        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public string Collation
        {
            get { return _collation; }
            set { _collation = value; }
        }

        public string SearchPath
        {
            get { return _searchPath; }
            set { _searchPath = value; }
        }

        public string DateFormat
        {
            get { return _dataFormat; }
            set { _dataFormat = value; }
        }

        public string LcTime
        {
            get { return _lcTime; }
            set { _lcTime = value; }
        }
    }
}
