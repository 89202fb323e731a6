/*
 * Drives the server's console tool as a separate process, each time in a fresh temp folder, and
 * checks its output or the config file it rewrote. ServiceFolder writes a minimal
 * B2NWindowsService.exe.config with RdbmsServer set to mssql, a B2PgDbContext connection string
 * and one WcfPortal endpoint address. Some tests run b2n-clnt.exe the same way to check that both
 * tools give the same message. The database test needs the PostgreSQL that
 * Programs.PgConnectionString points at to be running.
 */
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>043, the server's console tool, run from a folder that holds the service's config (and 008's log beside it).</summary>
    public class ServerCliTests
    {
        const string Exe = "DrasaVex.Server.Cli.exe";

        /// <summary>
        /// Each call gets its own directory from Programs.TempDir, so no two runs share or see each
        /// other's config.
        /// </summary>
        static string ServiceFolder(string connectionString)
        {
            var dir = Programs.TempDir();
            new XDocument(new XElement("configuration",
                new XElement("appSettings", new XElement("add", new XAttribute("key", "RdbmsServer"), new XAttribute("value", "mssql"))),
                new XElement("connectionStrings", new XElement("add", new XAttribute("name", "B2PgDbContext"), new XAttribute("connectionString", connectionString))),
                new XElement("system.serviceModel", new XElement("services", new XElement("service", new XAttribute("name", "Csla.Server.Hosts.WcfPortal"),
                    new XElement("endpoint", new XAttribute("address", "net.tcp://localhost:9910/server/WcfPortal")))))))
                .Save(Path.Combine(dir, "B2NWindowsService.exe.config"));
            return dir;
        }

        [Fact]
        public void SetConfigWritesAppSettingConnectionStringAndEndpoint()
        {
            var dir = ServiceFolder("Server=nowhere");
            // The three -sc keys cover three forms: a bare appSettings key,
            // connectionStrings.<name>, and service.<service name>.address. Programs.Run quotes
            // each argument, so the '=' and ';' inside a value stay in one argument.
            var run = Programs.Run(Exe, dir, "-sc", "RdbmsServer=pgsql", "-sc", "connectionStrings.B2PgDbContext=Server=127.0.0.1;Port=5432",
                "-sc", "service.Csla.Server.Hosts.WcfPortal.address=net.tcp://127.0.0.1:9910/server/WcfPortal");
            var config = File.ReadAllText(Path.Combine(dir, "B2NWindowsService.exe.config"));
            // These are plain text checks on the saved file: value="pgsql" can only appear if
            // mssql was replaced.
            Assert.Contains("value=\"pgsql\"", config);
            Assert.Contains("connectionString=\"Server=127.0.0.1;Port=5432\"", config);
            Assert.Contains("address=\"net.tcp://127.0.0.1:9910/server/WcfPortal\"", config);
            Assert.Contains("[OK]", run.Output);
        }

        [Fact]
        public void ShowConfigListsTheSettings()
        {
            var run = Programs.Run(Exe, ServiceFolder("Server=nowhere"), "-c");
            Assert.Contains("RdbmsServer", run.Output);
            Assert.Contains("mssql", run.Output);
        }

        [Fact]
        public void ConfigOptionWithoutTheConfigStillRunsTheLogOption()
        {
            // The folder is empty, so neither tool finds its config; for each tool only the
            // not-found message with that tool's own program name is asserted.
            foreach (var (exe, program) in new[] { (Exe, "B2NWindowsService"), ("b2n-clnt.exe", "Balance-2N") })
                Assert.Contains("File " + program + ".exe.config not found.", Programs.Run(exe, Programs.TempDir(), "-c", "-l").Output);
        }

        [Fact]
        public void TestDbConnectsToPostgreSqlAndReportsAFailure()
        {
            // The first run uses the PgConnectionString role and expects SUCCESS; the second uses
            // a role and password that the server should reject.
            Assert.Contains("SUCCESS", Programs.Run(Exe, ServiceFolder(Programs.PgConnectionString()), "-t").Output);
            var failed = Programs.Run(Exe, ServiceFolder("Server=127.0.0.1;Port=5432;Database=postgres;User Id=nobody;Password=wrong;"), "-t").Output;
            Assert.Contains("FAILED", failed);
        }

        [Fact]
        public void LogOptionsPrintTheLogTheProgramsShippedConfigNames()
        {
            // Each tuple holds the tool, how it spells the log option, its shipped config path
            // relative to the checkout's top (Bin/..), and the program name used for both the
            // .exe.config and the log file.
            foreach (var (exe, option, config, program) in new[] { (Exe, "-l", "033_part/App.config", "B2NWindowsService"),
                ("b2n-clnt.exe", "--log", "020_DrasaVexClientDesktop/app.config", "Balance-2N") })
            {
                var dir = Programs.TempDir();
                File.Copy(Path.Combine(Programs.Bin, "..", config), Path.Combine(dir, program + ".exe.config"));
                Directory.CreateDirectory(Path.Combine(dir, "logs"));
                // The log sits at logs/<program>.log under the working folder. The line is found
                // only if the tool follows the log path in the copied config to that file.
                File.WriteAllText(Path.Combine(dir, "logs", program + ".log"), "2026-01-01 00:00:00.0000 INFO Запуск " + program + "\n");
                Assert.Contains("INFO Запуск " + program, Programs.Run(exe, dir, option).Output);
            }
        }

        [Fact]
        public void UnknownOptionAndNoArgumentsPrintHelp()
        {
            // With a null workDir, Programs.Run starts the tool in Bin.
            Assert.Contains("Usage:", Programs.Run(Exe, null).Output);
            var run = Programs.Run(Exe, null, "-x");
            Assert.Contains("Unknown option: -x", run.Output);
        }
    }
}
