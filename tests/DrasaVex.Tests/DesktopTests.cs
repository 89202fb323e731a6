/*
 * Tests the built desktop client from outside: most facts load Balance-2N.exe from Programs.Bin,
 * look up a type by full name and invoke one member by reflection, some against an HttpListener on
 * a fixed local port that stands in for the remote server. The last fact runs the whole stack
 * instead. It prepares the database with the PostgreSQL tool, builds a temporary folder of links
 * and copies, starts the service under mono-service and the client on an Xvfb display, then polls
 * the X window tree and sends keys with xdotool. Registrations and static fields set on the loaded
 * assembly, such as the WebRequest prefix and KELite's fields, last for the rest of the test
 * process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 020 started as the README starts it (Program.Main: Bootstrapper, Login, MainForm) on a display of its own, against 033
    /// started by mono-service; both from a folder of links to bin/ whose configs name the ports 29910/29911.
    /// </summary>
    public class DesktopTests
    {
        /// <summary>
        /// Runs a program to its end and returns what it printed; a non-null display is passed as
        /// DISPLAY so the X tools talk to the Xvfb server.
        /// </summary>
        static string Sh(string file, string args, string display = null)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (display != null) info.EnvironmentVariables["DISPLAY"] = display;
            using (var p = Process.Start(info))
            {
                // The text is all of stdout followed by all of stderr, not interleaved in the
                // order it was printed.
                var output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Answers whether something accepts TCP connections on the loopback port; the connection
        /// is closed at once, and only a refused or failed connect (SocketException) gives false.
        /// </summary>
        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>The sending jobs' check for CryptoPro (B2Utils.cades_present): Mono has no COM activation, which answers "not installed".</summary>
        [Fact]
        public void CryptoProCheckAnswersNotInstalled()
        {
            // GetType with throwOnError true makes a missing or renamed type fail the test with a
            // type-load error instead of a null reference further on.
            var utils = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.B2Utils", true);
            Assert.False((bool)utils.GetMethod("cades_present").Invoke(null, null));
        }

        /// <summary>B2Utils.DownloadFile (the FSS and FSRAR certificates) reads a reply sent without Content-Length, here a chunked one.</summary>
        [Fact]
        public void DownloadFileReadsAReplyWithoutContentLength()
        {
            var utils = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.B2Utils", true);
            // The listener serves one request: BeginGetContext is called once, so a second request
            // would get no answer.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:19953/");
            listener.Start();
            listener.BeginGetContext(r =>
            {
                var ctx = listener.EndGetContext(r);
                // Chunked transfer means the reply carries no Content-Length header, so the reader
                // must read until the body ends.
                ctx.Response.SendChunked = true;
                ctx.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                ctx.Response.Close();
            }, null);
            // The finally stops the listener even when the assertion fails, so the port is free
            // for the next run.
            try { Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])utils.GetMethod("DownloadFile").Invoke(null, new object[] { "http://127.0.0.1:19953/cert.cer" })); }
            finally { listener.Stop(); }
        }

        /// <summary>The e-filing sign-in (KELite.ke_command) reads the token's lifetime, the last field of the answer, without the closing brace.</summary>
        [Fact]
        public void KeSignInReadsTheLastFieldOfTheTokenAnswer()
        {
            var kelite = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.KELite", true);
            // expires_in is the last field, so its value ends at the closing brace rather than at
            // a comma; the expected result is "3600" as a string, brace not included.
            Assert.Equal("3600", kelite.GetMethod("json_auth_value").Invoke(null, new object[] { "{\"access_token\":\"abc\",\"expires_in\":3600}", "expires_in" }));
        }

        /// <summary>The e-filing report check (KELite.ke_check_draft) fails when its task ends "failed", also when the server says why.</summary>
        [Fact]
        public void KeReportCheckFailsWhenTheTaskFailsWithAMessage()
        {
            var kelite = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.KELite", true);
            // Static fields, set before the call; they stay set for any later use of KELite in
            // this process.
            kelite.GetField("auto_cert_vkl").SetValue(null, false);
            kelite.GetField("ke_token_expired").SetValue(null, DateTime.Now.AddHours(1));
            // The registration is process-wide: every WebRequest.Create for this https prefix goes
            // through ToHttp from here on.
            WebRequest.RegisterPrefix("https://127.0.0.1:8093/", new ToHttp());   // the e-filing host of the settings, served over http
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:19954/");
            listener.Start();
            // The worker answers exactly two requests, in order: first an object with id "t1"
            // (with a trailing comma), then one whose task-state is failed and whose error carries
            // a message. GetContext blocks until a request arrives or the listener stops.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                foreach (var answer in new[] { "{\r\n  \"id\": \"t1\",\r\n}", "{\r\n  \"task-state\": \"failed\",\r\n  \"error\": {\r\n    \"message\": \"Bad report\"\r\n  }\r\n}" })
                {
                    var ctx = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                // Arguments are passed by position; the check must return false and leave the
                // server's message in the static ke_error.
                Assert.False((bool)kelite.GetMethod("ke_check_draft").Invoke(null, new object[] { true, false }));
                Assert.Equal("Bad report", kelite.GetField("ke_error").GetValue(null));
            }
            finally { listener.Stop(); }
        }

        class ToHttp : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) => WebRequest.Create("http://127.0.0.1:19954" + uri.PathAndQuery);
        }

        /// <summary>The INN check of the taxpayer wizard (InnValidatorService) answers "invalid" for a letter typed among the digits.</summary>
        [Fact]
        public void InnCheckAnswersInvalidForALetterAmongTheDigits()
        {
            // dynamic lets the test call InnCrcValidate and read IsValid off its result without
            // naming the result type.
            dynamic validator = Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.Module.InnValidator.InnValidatorService", true));
            // The fourth character is the capital letter O, not the digit zero.
            Assert.False((bool)validator.InnCrcValidate("77O7083893").IsValid);
        }

        /// <summary>The branch-property import (OpenXlParser) reads a cell with a built-in date style as the date it shows.</summary>
        [Fact]
        public void BranchPropertyImportReadsADateStyledCellAsADate()
        {
            // The workbook is the least the parser needs: a stylesheet, one worksheet and a
            // workbook listing it.
            var path = Path.Combine(Programs.TempDir(), "branches.xlsx");
            string sheetId;
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var book = doc.AddWorkbookPart();
                var styles = book.AddNewPart<WorkbookStylesPart>();
                // Cell format 0 is the default; format 1 uses built-in number format 14, the short
                // date of the spreadsheet standard, with ApplyNumberFormat set.
                styles.Stylesheet = new Stylesheet(new CellFormats(new CellFormat { NumberFormatId = 0 }, new CellFormat { NumberFormatId = 14, ApplyNumberFormat = true }));
                var sheet = book.AddNewPart<WorksheetPart>();
                // B2 holds a plain number; B5 holds serial 45000 styled with format 1, which
                // counting days from 1899-12-30 is 15 March 2023.
                sheet.Worksheet = new Worksheet(new SheetData(new Row(new Cell { CellReference = "B2", CellValue = new CellValue("2024") }) { RowIndex = 2 },
                    new Row(new Cell { CellReference = "B5", CellValue = new CellValue("45000"), StyleIndex = 1 }) { RowIndex = 5 }));
                // The relationship id is the only way the test addresses the sheet afterwards: the
                // parser gets a new Sheet carrying just this Id.
                sheetId = book.GetIdOfPart(sheet);
                book.Workbook = new Workbook(new Sheets(new Sheet { Id = sheetId, SheetId = 1, Name = "Общий" }));
            }
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel.OpenXlParser", true);
            // The document's using block has already ended, so the file is saved and closed before
            // the parser opens it by path.
            using (var parser = (IDisposable)Activator.CreateInstance(type, path))
            {
                // Passing the parameter types picks the (Sheet, string) overload of GetCellValue.
                var value = (string)type.GetMethod("GetCellValue", new[] { typeof(Sheet), typeof(string) }).Invoke(parser, new object[] { new Sheet { Id = sheetId }, "B5" });
                // StartsWith leaves room for a time part after the date.
                Assert.StartsWith("15.03.2023", value);
            }
        }

        /// <summary>The CRS rules (Verify716RuleList) refuse a report kind out of their list, and keep doing so on the next call.</summary>
        [Fact]
        public void CrsRulesRefuseAReportKindOutOfTheList()
        {
            // Verify is static and is given the same message list for both calls, so the list
            // collects the messages of both.
            var rules = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.ConvertExcelXml.Verify716RuleList", true);
            var verify = rules.GetMethod("Verify");
            var mes = new System.Collections.Generic.List<string>();
            // A kind in the list passes and adds no message; Assert.Single below then proves the
            // refused kind added exactly one, naming it.
            Assert.True((bool)verify.Invoke(null, new object[] { "600000200003", "CRS701", mes }));
            Assert.False((bool)verify.Invoke(null, new object[] { "600000200003", "CRS799", mes }));
            Assert.Contains("CRS799", Assert.Single(mes));
        }

        /// <summary>The CRS XML-to-Excel reader yields every AccountReport, also those written one right after the other.</summary>
        [Fact]
        public void CrsXmlReaderYieldsAdjacentAccounts()
        {
            var path = Path.Combine(Programs.TempDir(), "crs.xml");
            // The three AccountReport elements follow each other with no whitespace between them.
            File.WriteAllText(path, "<CRS_OECD><CrsBody><AccountReport><N>1</N></AccountReport><AccountReport><N>2</N></AccountReport><AccountReport><N>3</N></AccountReport></CrsBody></CRS_OECD>");
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.ConvertExcelXml.ConvertXmlExcel", true);
            // StreamAccountReportItem is non-public and returns a sequence; ToArray below
            // enumerates it, and the values 1, 2, 3 in order show that none was skipped.
            var items = (System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement>)type.GetMethod("StreamAccountReportItem", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Activator.CreateInstance(type), new object[] { path });
            Assert.Equal(new[] { "1", "2", "3" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, x => x.Value)));
        }

        /// <summary>The forms reference (ReportFormDictionary) shows a form's begin date whether or not it has an XML format date.</summary>
        [Fact]
        public void FormsReferenceShowsTheBeginDateOfAForm()
        {
            var type = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.ReportFormsDict.ReportFormDictionary", true);
            // reduce is a non-public instance method; the type of its first parameter is the info
            // type the test builds.
            var reduce = type.GetMethod("reduce", BindingFlags.Instance | BindingFlags.NonPublic);
            var infoType = reduce.GetParameters()[0].ParameterType;
            string BeginDate(DateTime? begin, DateTime? xmlFormat)
            {
                // true allows a non-public parameterless constructor.
                var nfo = Activator.CreateInstance(infoType, true);
                // InitInfo is static and fills the info passed first; of its 18 arguments the
                // begin date is the fourth and the XML format date the sixteenth.
                infoType.GetMethod("InitInfo").Invoke(null, new object[] { nfo, Guid.NewGuid(), null, begin, null, 99026, false, false, "", "99026", null, 0, false, false, null, xmlFormat, "", "" });
                // The dictionary is created without running any constructor, so reduce is called
                // on an object whose fields are all defaults.
                var row = reduce.Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type), new[] { nfo });
                return (string)row.GetType().GetProperty("BeginDate").GetValue(row);
            }
            // With a begin date the row shows it as dd.MM.yyyy; with only an XML format date it
            // shows an empty string.
            Assert.Equal("01.01.2025", BeginDate(new DateTime(2025, 1, 1), null));
            Assert.Equal("", BeginDate(null, new DateTime(2025, 1, 1)));
        }

        /// <summary>
        /// Each call of News runs GetWebNews on a new thread that has a Windows Forms
        /// synchronization context but no message loop and blocks on Result. A download that needed
        /// that context would wait for ever; the 30-second Join turns that into a failure. The
        /// thread is a background one so a hung call does not keep the test process alive.
        /// </summary>
        [Fact]
        public void NewsWindowGetsTheSitesNewsOnTheWindowThread()
        {
            // SiteNewsHtml.ShowNewsForm waits for GetNews.GetWebNews on the window thread, whose context the download must not need.
            var getNews = Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.Update.WebNews.GetNews").GetMethod("GetWebNews");
            string News()
            {
                string text = null;
                var ui = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                    dynamic news = ((dynamic)getNews.Invoke(null, null)).Result;
                    // "none" stands for an empty list; otherwise the first item's text is
                    // returned.
                    text = news.Count == 0 ? "none" : news[0].Text;
                }) { IsBackground = true };
                ui.Start();
                Assert.True(ui.Join(30000), "the news download waits for the window thread");
                return text;
            }
            Assert.Equal("none", News());  // nothing listens at B2NNewsUrl (the tests' config) yet
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:19952/");
            listener.Start();
            // One request is served, with a single news item whose text the second call must
            // return.
            listener.BeginGetContext(r =>
            {
                var ctx = listener.EndGetContext(r);
                var body = Encoding.UTF8.GetBytes("<news><item id=\"7\" date=\"2026-12-01\" url=\"http://127.0.0.1/7\">Новая форма 99026</item></news>");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }, null);
            try { Assert.Equal("Новая форма 99026", News()); }
            finally { listener.Stop(); }
        }

        [Fact]
        public void ClientStartsThroughBootstrapperAndLoginToMainForm()
        {
            // Creates or updates the balance2n database and its b2app user before the service
            // needs them.
            Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
            var dir = Programs.TempDir();
            // Every file of bin/ is linked into the temporary folder so the two programs find
            // their libraries beside them.
            foreach (var f in Directory.GetFiles(Programs.Bin)) Sh("ln", $"-s \"{f}\" \"{dir}\"");
            foreach (var (exe, config) in new[] { ("B2NWindowsService.exe", "033_part/App.config"), ("Balance-2N.exe", "020_DrasaVexClientDesktop/app.config") })
            {
                // The linked config is deleted first so that WriteAllText below makes a new file
                // instead of writing through the link into bin/.
                File.Delete(Path.Combine(dir, exe + ".config"));
                // a copy, not a link: mono reads the config beside the exe's real path
                File.Delete(Path.Combine(dir, exe));
                File.Copy(Path.Combine(Programs.Bin, exe), Path.Combine(dir, exe));
                // The config comes from the project's source folder, one level above bin/, with
                // the ports 9910 and 9911 rewritten to 29910 and 29911.
                File.WriteAllText(Path.Combine(dir, exe + ".config"), File.ReadAllText(Path.Combine(Programs.Bin, "..", config)).Replace(":9910/", ":29910/").Replace(":9911/", ":29911/"));
            }
            var lockFile = Path.Combine(dir, "srv.lock");
            // mono-service detaches the service and writes its process id to the lock file, so
            // WaitForExit returns once it has started; the finally kills that id. MONO_IOMAP=all
            // makes Mono forgiving of path case and separators.
            var info = new ProcessStartInfo("mono-service", $"-l:{lockFile} -d:{dir} {dir}/B2NWindowsService.exe") { UseShellExecute = false, WorkingDirectory = dir };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(info).WaitForExit();
            var xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":39 -screen 0 1280x1024x24") { UseShellExecute = false });
            Process client = null;
            try
            {
                // Polls up to 60 times half a second apart until both service ports accept; the
                // loop ends either way and the asserts below report a service that never came up.
                for (var i = 0; i < 60 && !(Listening(29910) && Listening(29911)); i++) Thread.Sleep(500);
                var run = new ProcessStartInfo("mono", $"\"{dir}/Balance-2N.exe\"") { UseShellExecute = false, WorkingDirectory = dir };
                run.EnvironmentVariables["MONO_IOMAP"] = "all";
                run.EnvironmentVariables["DISPLAY"] = ":39";
                // MainForm_Shown puts the program's version in the main window's caption.
                Assert.True(File.Exists(Path.Combine(Programs.Bin, "Balance-2N.exe")), "bin/Balance-2N.exe is not built");
                // MainForm_Shown puts this version in the main window's caption, and xwininfo
                // lists window names, so finding " " + version means the client got past login to
                // the main form.
                var version = AssemblyName.GetAssemblyName(Path.Combine(dir, "Balance-2N.exe")).Version.ToString();
                client = Process.Start(run);
                var windows = "";
                // Up to 180 polls a second apart, ending early if the client exits.
                for (var i = 0; i < 180 && !client.HasExited && !windows.Contains(" " + version); i++)
                {
                    Thread.Sleep(1000);
                    windows = Sh("xwininfo", "-root -tree", ":39");
                }
                Assert.False(client.HasExited, "the client ended at start: " + (client.HasExited ? client.ExitCode.ToString() : ""));
                Assert.Contains(" " + version, windows);
                Assert.DoesNotContain("Непредвиденная ошибка", windows);
                // F11, the shortcut of Сервис ▸ «Поиск документов», opens the document search though no menu was opened.
                for (var i = 0; i < 60 && !windows.Contains("Критерии поиска документов"); i++)
                {
                    // F11 is sent every tenth second, since a key sent while the window is still
                    // starting may be lost.
                    if (i % 10 == 0) Sh("xdotool", "key F11", ":39");   // again while the window may still be busy starting
                    Thread.Sleep(1000);
                    windows = Sh("xwininfo", "-root -tree", ":39");
                }
                Assert.Contains("Критерии поиска документов", windows);
                // Escape closes the search and takes the focused window with it; F12, the form catalogue, still opens from the
                // navigator's tree once its first node is clicked.
                Sh("xdotool", "sleep 1 key Escape sleep 2 mousemove 195 132 click 1 sleep 1 key F12", ":39");
                // The quote and colon match how xwininfo prints the end of a window name, so only
                // a window titled this way counts.
                for (var i = 0; i < 15 && !windows.Contains("Поиск бланков отчетных форм\":"); i++)
                {
                    Thread.Sleep(1000);
                    windows = Sh("xwininfo", "-root -tree", ":39");
                }
                Assert.DoesNotContain("Критерии поиска документов", windows);
                Assert.Contains("Поиск бланков отчетных форм\":", windows);
            }
            finally
            {
                // Cleanup runs even on failure: the client, then the service by the id in the lock
                // file, then Xvfb.
                if (client != null && !client.HasExited) client.Kill();
                if (File.Exists(lockFile)) Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
                xvfb.Kill();
            }
        }
    }
}
