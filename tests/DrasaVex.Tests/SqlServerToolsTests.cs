using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using Csla.Server;
using DrasaVex.Domain.Version.Command;
using DrasaVex.Server.Factory.Base;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The SQL Server edition (034 factories by name, 041 and 011 without a server, 011's mapping form) and the update downloader (014).</summary>
    public class SqlServerToolsTests
    {
        /// <summary>
        /// It derives from MarshalByRefObject, so CreateInstanceAndUnwrap returns a proxy and
        /// Resolve runs inside the other domain, under that domain's config.
        /// </summary>
        public class LoaderProbe : MarshalByRefObject
        {
            public string Resolve(string name)
            {
                // Returns null when no type is found; otherwise it returns "FullName, simple
                // assembly name", the form compared against in the assertion.
                var t = new ObjectFactoryLoader().GetFactoryType(name);
                return t == null ? null : t.FullName + ", " + t.Assembly.GetName().Name;
            }
        }

        [Fact]
        public void FactoryNameResolvesToSqlServerFactoryUnlessPgSql()
        {
            // The factory name is read from the command's ObjectFactoryAttribute, so the test
            // follows whatever the attribute names.
            var name = typeof(GetAppServerVersionCommand).GetCustomAttribute<ObjectFactoryAttribute>().FactoryTypeName;
            var config = Path.GetTempFileName();
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"RdbmsServer\" value=\"mssql\"/></appSettings></configuration>");
            // ApplicationBase is the test's own folder, so the new domain can load the test
            // assembly and the factory assemblies from there.
            var domain = AppDomain.CreateDomain("mssql", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var probe = (LoaderProbe)domain.CreateInstanceAndUnwrap(typeof(LoaderProbe).Assembly.FullName, typeof(LoaderProbe).FullName);
                Assert.Equal("DrasaVex.Server.Factory.Main.SqlServer.Version.GetAppServerVersionCommandFactory, DrasaVex.Server.Factory.Main.SqlServer", probe.Resolve(name));
            }
            finally
            {
                // Unloading the domain and deleting the temp config both happen in finally, so
                // they run even when the assertion fails.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void SqlServerToolsReportNoServer()
        {
            // Nothing listens on 127.0.0.1:1433 here.
            Assert.Equal(20000 & 0xFF, Programs.Run("DrasaVex.SqlServerManagement.exe", null,
                "-S", "127.0.0.1", "-AU", "sa", "-AP", "x", "-U", "b2app", "-P", "x", "-DB", "Balance2N", "-verysilent").Code);
            // Backup_Restore reports the same missing server differently: exit code 1 and its
            // connection-error text in the output.
            var backup = Programs.Run("DrasaVex.Backup_Restore.exe", null, "-S", "127.0.0.1", "-DB", "Balance2N", "-U", "b2app", "-P", "x");
            Assert.Equal(1, backup.Code);
            Assert.Contains("Ошибка соединения с сервером базы данных", backup.Output);
        }

        [Fact]
        public void BackupStateWithAnUnnamedServiceKeepsItsDatabase()
        {
            // 011's Settings as saved for a default instance: the service's name is written as <name />.
            var file = Path.GetTempFileName();
            // The service's <name /> is empty, yet the DataBase nested under it must still be
            // read. The test expects name to be null rather than an empty string, and exactly one
            // database.
            File.WriteAllText(file, "<state>\n\t<Server>\n\t\t<name>srv</name>\n\t\t<Service>\n\t\t\t<name />\n\t\t\t<DataBase>\n\t\t\t\t<name>Balance2N</name>\n\t\t\t</DataBase>\n\t\t</Service>\n\t</Server>\n</state>");
            // The exe is loaded into the test process, and its Settings type is found by full
            // name.
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "DrasaVex.Backup_Restore.exe")).GetType("DrasaVex.Backup_Restore.Settings");
            object Get(object o, string name) => o.GetType().GetProperty(name).GetValue(o);
            // Settings(file, false) opens the file for reading; the chain then takes servers[0]
            // and that server's services[0].
            var service = ((System.Collections.IList)Get(((System.Collections.IList)Get(Activator.CreateInstance(type, file, false), "servers"))[0], "services"))[0];
            Assert.Null(Get(service, "name"));
            Assert.Equal(1, ((System.Collections.IList)Get(service, "dataBase")).Count);
        }

        [Fact]
        public void BackupStateWrittenOnOneLineKeepsItsServer()
        {
            // A state file for -state without line breaks: its first server stands right after <state>.
            var file = Path.GetTempFileName();
            // The whole state is on one line, so the reader must find the first Server without
            // relying on line breaks.
            File.WriteAllText(file, "<state><Server><name>srv</name><Service><name>SQLEXPRESS</name><DataBase><name>Balance2N</name></DataBase></Service></Server></state>");
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "DrasaVex.Backup_Restore.exe")).GetType("DrasaVex.Backup_Restore.Settings");
            var servers = (System.Collections.IList)type.GetProperty("servers").GetValue(Activator.CreateInstance(type, file, false));
            Assert.Equal(1, servers.Count);
            // The test expects the server's ToString to give its name.
            Assert.Equal("srv", servers[0].ToString());
        }

        [Fact]
        public void BackupStateKeepsTheDatabasePasswordOutOfTheFileAndReadsItBack()
        {
            // 011's Settings saved with a database that has a password, then opened again as -state reads it.
            var file = Path.GetTempFileName();
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "DrasaVex.Backup_Restore.exe")).GetType("DrasaVex.Backup_Restore.Settings");
            object Get(object o, string name) => o.GetType().GetProperty(name).GetValue(o);
            object First(object o, string name) => ((System.Collections.IList)Get(o, name))[0];
            // Settings(file, true) is the instance to save. The Server, Service and DataBase
            // objects are built from their nested types and linked through their lists before the
            // non-public save is called.
            var saved = Activator.CreateInstance(type, file, true);
            var server = Activator.CreateInstance(type.GetNestedType("Server"));
            var service = Activator.CreateInstance(type.GetNestedType("Server").GetNestedType("Service"));
            var db = Activator.CreateInstance(type.GetNestedType("Server").GetNestedType("Service").GetNestedType("DataBase"));
            db.GetType().GetProperty("name").SetValue(db, "Balance2N");
            db.GetType().GetProperty("password").SetValue(db, "Pa55word");
            ((System.Collections.IList)Get(service, "dataBase")).Add(db);
            ((System.Collections.IList)Get(server, "services")).Add(service);
            ((System.Collections.IList)Get(saved, "servers")).Add(server);
            type.GetMethod("save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(saved, null);
            type.GetField("forSave").SetValue(saved, false);
            var text = File.ReadAllText(file);
            Assert.Contains("Balance2N", text);
            // The file must hold the database name but not the password in plain text.
            Assert.DoesNotContain("Pa55word", text);
            // A fresh read-mode Settings on the same file must still return the original password,
            // so save has to store it in a form that loading turns back.
            Assert.Equal("Pa55word", Get(First(First(First(Activator.CreateInstance(type, file, false), "servers"), "services"), "dataBase"), "password"));
        }

        [Fact]
        public void MappingFormClosesOnItsCloseButton()
        {
            // 011 -mapping: Program.ShowMapping shows the form; its «Закрыть» (btnClose) only sets the dialog result.
            var show = Assembly.LoadFrom(Path.Combine(Programs.Bin, "DrasaVex.Backup_Restore.exe")).GetType("DrasaVex.Backup_Restore.Program")
                .GetMethod("ShowMapping", BindingFlags.NonPublic | BindingFlags.Static);
            // WinForms needs an STA thread with its own message loop. Invoke returns only once the
            // form is gone, so Join finishing within 60 s is the pass condition.
            var ui = new Thread(() =>
            {
                // A Forms timer ticks on the thread that created it, so the clicks happen on the
                // form's own thread. Every 500 ms it clicks btnClose on each open form; ToArray
                // copies OpenForms first because closing a form changes that collection.
                var click = new System.Windows.Forms.Timer { Interval = 500 };
                click.Tick += (s, e) =>
                {
                    foreach (var form in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms)))
                        ((System.Windows.Forms.Button)form.Controls.Find("btnClose", true)[0]).PerformClick();
                };
                click.Start();
                show.Invoke(null, new object[] { "127.0.0.1", "Balance2N", "Balance2N" });
                click.Stop();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000), "the mapping form stays open after «Закрыть»");
        }

        [Fact]
        public void DownloaderChecksTheHash()
        {
            var body = new byte[200000];
            // The fixed seed 7 gives the same 200000 bytes on every run.
            new Random(7).NextBytes(body);
            string hash;
            // BitConverter gives "AB-CD-..."; removing the dashes and lowercasing leaves 64 hex
            // characters for the 32-byte digest.
            using (var sha = SHA256.Create()) hash = BitConverter.ToString(sha.ComputeHash(body)).Replace("-", "").ToLowerInvariant();
            // The port is picked at random in 18000–18999, which makes a clash with a port in use
            // less likely.
            var port = 18000 + new Random().Next(1000);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    // Every request gets the same body. listener.Stop in the outer finally makes
                    // GetContext throw, and the catch ends the thread.
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var url = $"http://127.0.0.1:{port}/Setup_B2N_PG.exe";
                var right = Programs.TempDir();
                // Arguments are the file name, version, expected hash, destination folder, URL and
                // "1"; the saved file must match the served bytes exactly.
                Programs.Succeeds("B2NUpdateDownloader.exe", null, "Setup_B2N_PG.exe", "2.1.0.0", hash, right, url, "1");
                Assert.Equal(body, File.ReadAllBytes(Path.Combine(right, "Setup_B2N_PG.exe")));

                // A wrong hash: the file arrives, the downloader refuses it and waits on its error page instead of exiting 0.
                var wrong = Programs.TempDir();
                // It is started directly rather than through Programs.Run, because this run is
                // expected not to exit. The hash given here does not match the body.
                var info = new ProcessStartInfo("mono", $"\"{Path.Combine(Programs.Bin, "B2NUpdateDownloader.exe")}\" Setup_B2N_PG.exe 2.1.0.0 {new string('0', 64)} \"{wrong}\" {url} 1") { UseShellExecute = false };
                using (var p = Process.Start(info))
                {
                    var file = Path.Combine(wrong, "Setup_B2N_PG.exe");
                    // Polls up to 60 × 500 ms = 30 s until the file exists at the full body
                    // length.
                    for (int i = 0; i < 60 && !(File.Exists(file) && new FileInfo(file).Length == body.Length); i++) Thread.Sleep(500);
                    // If the downloader is still running 5 s later, it did not exit; it is then
                    // killed.
                    Assert.False(p.WaitForExit(5000));
                    p.Kill();
                    // The full-size file is still there, so the hash is checked only after the
                    // download has finished.
                    Assert.Equal(body.Length, new FileInfo(file).Length);
                }
            }
            finally
            {
                // Stopping the listener also ends the server thread's loop.
                listener.Stop();
            }
        }
    }
}
