using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.InternalServices;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>033 started as the README starts it; 008, 032 and a query client reach its WCF endpoints on 127.0.0.1.</summary>
    public class ServerTests
    {
        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void ServerAnswersClientToolsAndQueries()
        {
            // The database the server's config names, made (or brought up to date) by 039 as the README says.
            Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
            var lockFile = Path.Combine(Programs.TempDir(), "srv.lock");
            var info = new ProcessStartInfo("mono-service", $"-l:{lockFile} -d:{Programs.Bin} B2NWindowsService.exe") { UseShellExecute = false, WorkingDirectory = Programs.Bin };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(info).WaitForExit();
            try
            {
                for (var i = 0; i < 60 && !(Listening(9910) && Listening(9911)); i++) Thread.Sleep(500);

                // 008 reads the client's endpoint and its binding's security from Balance-2N.exe.config in its folder (020's, as shipped).
                var client = Programs.TempDir();
                File.Copy(Path.Combine(Programs.Bin, "..", "020_DrasaVexClientDesktop/app.config"), Path.Combine(client, "Balance-2N.exe.config"));
                var test = Programs.Run("b2n-clnt.exe", client, "--test").Output;
                Assert.Contains("Connect to app server: SUCCESS", test);
                Assert.DoesNotContain("Error", test);
                var version = Regex.Match(test, @"App server version: (\S+)").Groups[1].Value;
                Assert.NotEqual("", version);

                // 032: a matching setup version passes, a newer one aborts the setup (20001; Linux keeps the low byte).
                string[] Check(string v) => new[] { "CheckServerVersion", "net.tcp://127.0.0.1:9910/server/WcfPortal", v, "/b2_rdbms=pgsql", "/b2_wcfsecmode=None", "/verysilent" };
                Programs.Succeeds("B2NBeforeSetup.exe", client, Check(version));
                Assert.Equal(20001 & 0xFF, Programs.Run("B2NBeforeSetup.exe", client, Check("999.0.0.0")).Code);

                // The desktop's config (020 app.config: the WCF proxy to this server) in a domain of the test's process fetches business objects.
                var config = Path.Combine(client, "desktop.config");
                File.Copy(Path.Combine(Programs.Bin, "..", "020_DrasaVexClientDesktop/app.config"), config);
                var domain = AppDomain.CreateDomain("desktop", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                try
                {
                    var side = (DataPortalTests.Side)domain.CreateInstanceAndUnwrap(typeof(DataPortalTests.Side).Assembly.FullName, typeof(DataPortalTests.Side).FullName);
                    side.ClientStart(DrasaVex.Domain.Security.Enum.SecurityMode.SecurityOff);
                    Assert.Equal("True|True", side.MissingStreamAndTaxPayers());
                }
                finally { AppDomain.Unload(domain); }

                // IB2WcfQueries.SingleCall reaches the PostgreSQL query catalogue of 021.
                var factory = new ChannelFactory<IB2WcfQueries>(new NetTcpBinding(SecurityMode.None) { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue }, "net.tcp://127.0.0.1:9911/server/WcfQueries");
                var answer = (object[])factory.CreateChannel().SingleCall((int)QueryType.SampleQuery1, new object[] { "t" });
                factory.Abort();
                Assert.Equal("Hello from SampleQuery1. [t]", answer[0]);
            }
            finally
            {
                if (File.Exists(lockFile)) Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
            }
        }
    }
}
