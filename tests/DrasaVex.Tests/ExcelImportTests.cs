/*
 * Runs import and export code against a PostgreSQL database from inside a second AppDomain that
 * loads the server's App.config, so the in-process data portal and the EF contexts find their
 * settings. The lazy Server field runs the database management tool once, then creates that domain
 * and a Side proxy inside it. Each test calls one Side method, which registers the desktop
 * services, writes the templates it needs, seeds a taxpayer, a report stream and a document, and
 * returns plain strings that can cross the domain boundary. The tests then assert on those
 * strings: rows imported from a generated workbook and re-read through DocMan, a CRS export to the
 * shipped template, the rows gathered for section 3 of a KND form, and a CRS sheet's correction
 * reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Csla;
using CommonServiceLocator;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.Templates.Прослеживаемость;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.Security;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Unity;
using Unity.ServiceLocation;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 013's import of form 868 ("Отчет об операциях", Import1169010) from a workbook made here, into a document of the CI database
    /// through 019's DocMan and 026's B2DocumentManager, in a domain with the server's config (in-process data portal); the form's
    /// templates are the plainest ones the report needs, written where ReportParams reads them.
    /// </summary>
    public class ExcelImportTests
    {
        /// <summary>
        /// The form number names the template files and is stored on the seeded document form.
        /// </summary>
        const string Form = "868";

        /// <summary>
        /// Derives from MarshalByRefObject so its methods run in the server-config domain and only
        /// strings come back.
        /// </summary>
        public class Side : MarshalByRefObject
        {
            /// <summary>
            /// Records every message text and answers OK, so an import that asks the user goes on
            /// without a window.
            /// </summary>
            class Box : IMessageBox
            {
                public readonly List<string> Shown = new List<string>();
                public HDialogResult MessageBox(string text, string caption, HMessageBoxButtons buttons, HMessageBoxIcon icon) { Shown.Add(text); return HDialogResult.OK; }
            }

            /// <summary>In place of the desktop's event log (020 registers its NewEvent), which the save writes to.</summary>
            internal class Events : DrasaVex.Client.Desktop.Module.Interface.INewEvent
            {
                public void Create(DrasaVex.Domain.EventLog.EventType eType, Guid? docId = null, string othersInfo = null) { }
            }

            /// <summary>
            /// Writes the form template and its B2N link file under Templates: one dynamic row of
            /// 14 string cells whose keys run from 010000100001 (i = 1) to 010000100014.
            /// </summary>
            static void Templates()
            {
                string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates");
                Directory.CreateDirectory(Path.Combine(dir, "B2N"));
                File.WriteAllText(Path.Combine(dir, Form + ".xml"),
                    "<package><templates><template key='010000000000' name='Отчет об операциях'><columns/><rows><row key='010000100000' type='dynamic'>" +
                    string.Concat(Enumerable.Range(1, 14).Select(i => $"<cell key='0100001{i:00000}' value_type='S'/>")) + "</row></rows></template></templates></package>");
                File.WriteAllText(Path.Combine(dir, "B2N", Form + "_B2N.xml"),
                    "<package><main_templates><main_template link_key='010000000000' name='Отчет об операциях'/></main_templates><masters/></package>");
            }

            /// <summary>
            /// Adds a document type, a form, a quarter level, a period and the document itself, all
            /// with new Guids, in one SaveChanges, so each call makes fresh rows.
            /// </summary>
            static Guid Document(Guid tp, Guid stream, string formNum = Form)
            {
                using (var db = new B2PgDbContext())
                {
                    Guid type = Guid.NewGuid(), form = Guid.NewGuid(), level = Guid.NewGuid(), period = Guid.NewGuid(), doc = Guid.NewGuid();
                    db.B2NDocType.Add(new B2NDocType { Id = type, TypeName = "Отчет об операциях", Description = "Отчет об операциях" });
                    db.B2NDocForm.Add(new B2NDocForm { Id = form, DocTypeId = type, BeginDate = new DateTime(2024, 1, 1), DocFormNum = formNum });
                    db.B2NReportLevel.Add(new B2NReportLevel { Id = level, Name = "Квартал", Alias = "quarter", LevelType = "Quarter", Visible = true });
                    db.B2NReportPeriod.Add(new B2NReportPeriod { Id = period, ReportLevelId = level, PeriodIndex = 1, PeriodAlias = "2025", BeginDate = new DateTime(2025, 1, 1), EndDate = new DateTime(2025, 3, 31) });
                    db.B2NDocument.Add(new B2NDocument { Id = doc, DocTypeId = type, Status = 1, TaxPayerId = tp, DocNumber = 1, DocVersion = DateTime.Now, KondcGuid = "",
                        InstanceNumber = 1, ReportPeriodId = period, DocFormId = form, ReportStreamId = stream });
                    db.SaveChanges();
                    return doc;
                }
            }

            /// <summary>
            /// Writes the rows from row 5 downward; the column letter is 'A' + index and a null
            /// element writes no cell, e.g. {"1", null, "ТОВАР-1", "Шт"} gives A5, C5 and D5.
            /// </summary>
            static string Workbook(params string[][] rows)
            {
                var path = Path.Combine(Programs.TempDir(), "868.xlsx");
                using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
                {
                    var wb = doc.AddWorkbookPart();
                    wb.Workbook = new Workbook();
                    var ws = wb.AddNewPart<WorksheetPart>();
                    var data = new SheetData();
                    uint r = 5;
                    foreach (var row in rows)
                    {
                        var xr = new Row { RowIndex = r };
                        for (int i = 0; i < row.Length; i++)
                            if (row[i] != null)
                                xr.Append(new Cell { CellReference = (char)('A' + i) + r.ToString(), DataType = CellValues.String, CellValue = new CellValue(row[i]) });
                        data.Append(xr);
                        r++;
                    }
                    ws.Worksheet = new Worksheet(data);
                    wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Отчет об операциях" }));
                }
                return path;
            }

            /// <summary>Two imports into one new document.</summary>
            public string[] Import()
            {
                try { return DoImport(); } catch (Exception e) { return new[] { e.ToString() }; }   // the domain's exceptions may not cross
            }

            /// <summary>
            /// Provides what the desktop would provide before an import: PgSql mode, a Unity
            /// container behind the service locator with the document manager and a no-op event
            /// log, and the client context's debug and security modes.
            /// </summary>
            static void Desktop()
            {
                B2LocalContext.IsPgSql = true;
                var uc = new UnityContainer();
                uc.RegisterType<IB2DocumentManager, B2DocumentManager>();
                uc.RegisterType<DrasaVex.Client.Desktop.Module.Interface.INewEvent, Events>();
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(uc));
                ApplicationContext.ClientContext.SetIsDebugMode(false);
                ApplicationContext.ClientContext.SetSecurityMode(AppSettingsEdit.Obj.SecurityMode);
            }

            /// <summary>
            /// Seeds a taxpayer through DataPortalTests.Side and saves an FNS report stream for it;
            /// returns the taxpayer id and the saved stream's id.
            /// </summary>
            static Guid[] Stream()
            {
                // "76" plus eight digits from the clock, zero-padded by D8, so that runs against
                // one database differ; ticks ending in 00001234 give 7600001234.
                var inn = "76" + (DateTime.Now.Ticks % 100000000).ToString("D8");
                var ids = new DataPortalTests.Side().Seed(inn);
                var rs = ReportStreamEdit.NewReportStream(ids[0]);
                rs.ReportStreamTypeValue = ReportStreamType.Fns;
                rs.ReceiverId = ids[1];
                rs.ReceiverCode = "7701";
                rs.ReceiverName = "ИФНС 7701";
                rs.ReportStreamShortName = "Excel " + inn;
                return new[] { ids[0], rs.Save().Id };
            }

            string[] DoImport()
            {
                Desktop();
                Templates();
                var ids = Stream();
                var docId = Document(ids[0], ids[1]);

                // Two rows are imported first and then one row into the same document, so the
                // second result shows what became of the earlier rows.
                return Run(docId, new[] { "1", null, "ТОВАР-1", "Шт" }, new[] { "2", null, "ТОВАР-2", null, "Коробка" })
                    .Concat(Run(docId, new[] { "7", null, "ТОВАР-7" })).ToArray();
            }

            /// <summary>
            /// A CRS (716) document of the shipped form with an account number on its first sheet, exported as the editor's «Экспортировать
            /// сведения о счетах в Excel-файл» does (ReportOESR over the shipped template); gives the texts of the legal persons' sheet.
            /// </summary>
            public string[] CrsExport()
            {
                try
                {
                    Desktop();
                    // This export uses the shipped CRS templates instead of the minimal ones that
                    // Templates writes.
                    Programs.CopyTemplates();
                    var ids = Stream();
                    var doc = Guid.NewGuid();
                    using (var db = new B2PgDbContext())
                    {
                        // The type, period and form ids are fixed, unlike the generated ones in
                        // Document, so the document points at the shipped form.
                        db.B2NDocument.Add(new B2NDocument { Id = doc, DocTypeId = new Guid("639365BC-9DBB-4F81-ACA1-27B02760AE29"), Status = 1, TaxPayerId = ids[0],
                            DocNumber = 1, DocVersion = DateTime.Now, KondcGuid = "", InstanceNumber = 1, ReportPeriodId = new Guid("00000000-0000-0000-0002-202500000016"),
                            DocFormId = new Guid("8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43"), ReportStreamId = ids[1] });
                        db.SaveChanges();
                    }
                    var dm = new DocMan(doc);
                    // Takes the section's first dynamic page if there is one, or else appends one;
                    // DefaultIfEmpty(-1) turns "none" into -1.
                    var page = dm.getDynamicPagesIndexes("010000000000").DefaultIfEmpty(-1).First();
                    if (page < 0) page = dm.appendDynaSheet("010000000000");
                    dm.SetCellValue("40817810000000000001", "010000500002", page);
                    // saveImport stores the cell, so the export, which reads the document by its
                    // id, sees it.
                    dm.saveImport();
                    var path = Path.Combine(Programs.TempDir(), "crs.xlsx");
                    var ok = new DrasaVex.Client.Exchange.Excel.OESR_Template.CRS_06_2023.ReportOESR(new ExcelRepParams { docFormNum = "716", docID = doc,
                        fileNames = new[] { Path.Combine(Programs.Bin, "Xml", "B2N", "Xlsx", "master_CRS_2022_ф5-06_2023-03-31.xlsx") }, dstPath = path }).exec();
                    if (!ok) return new[] { "export failed" };
                    using (var xl = SpreadsheetDocument.Open(path, false))
                    {
                        var sheet = xl.WorkbookPart.Workbook.Descendants<Sheet>().Single(x => x.Name == "Счета ЮЛ (СБОЮЛ)");
                        // Rows from 3 on are data; each becomes its non-empty cell texts joined by
                        // '|', so blank cells leave no trace.
                        return ((WorksheetPart)xl.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<Row>().Where(r => r.RowIndex > 2)
                            .Select(r => string.Join("|", r.Elements<Cell>().Select(c => c.CellValue?.Text).Where(t => !string.IsNullOrEmpty(t)))).ToArray();
                    }
                }
                catch (Exception e) { return new[] { e.ToString() }; }
            }

            /// <summary>
            /// The «Раздел 3» rows of KND 1151056 (2025) as Report1151056_2025 takes them from a document (simpleData1151056_2025), for a
            /// document with one part-31 page and two part-34 rows, on the plainest templates those parts need; gives each row's part-34 cells.
            /// </summary>
            public string[] Section3Rows()
            {
                try
                {
                    const string form = "1056";
                    Desktop();
                    string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates");
                    Directory.CreateDirectory(Path.Combine(dir, "B2N"));
                    File.WriteAllText(Path.Combine(dir, form + ".xml"),
                        "<package><templates><template key='070000000000' name='Раздел 3.1' type='dynamic'><columns/><rows>" +
                        string.Concat(new[] { 4, 6, 7, 16, 9, 8, 10, 13, 14, 12 }.Select(r => $"<row key='07000{r:00}00000'><cell key='07000{r:00}00003' value_type='S'/></row>")) +
                        "</rows></template><template key='140000000000' name='Раздел 3.4'><columns/><rows><row key='140000200000' type='dynamic'>" +
                        string.Concat(Enumerable.Range(1, 11).Select(i => $"<cell key='1400002{i:00000}' value_type='S'/>")) + "</row></rows></template></templates></package>");
                    File.WriteAllText(Path.Combine(dir, "B2N", form + "_B2N.xml"),
                        "<package><main_templates><main_template link_key='070000000000' name='Раздел 3.1'/><main_template link_key='140000000000' name='Раздел 3.4'/></main_templates><masters/></package>");
                    var ids = Stream();
                    var docId = Document(ids[0], ids[1], form);
                    var dm = new DocMan(docId);
                    var page = dm.getDynamicPagesIndexes("070000000000").DefaultIfEmpty(-1).First();
                    if (page < 0) page = dm.appendDynaSheet("070000000000");
                    dm.SetCellValue("ORG-1", "070000400003", page);
                    foreach (var name in new[] { "ТОВАР-1", "ТОВАР-2" })
                        dm.SetCellValue(name, "140000200001", 0, dm.appendDynaRow("140000200000", 0).GetDynamicsList().Last());
                    dm.saveImport();

                    // The data class and its row producer are not public, so both are reached by
                    // reflection.
                    var type = typeof(ExcelRepParams).Assembly.GetType("DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023.simpleData1151056_2025");
                    var data = Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null,
                        new object[] { new ExcelRepParams { docFormNum = form, docID = docId }, false }, null);
                    var rows = (IEnumerable<string[]>)type.GetMethod("getRowProducer3", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(data, null);
                    // r.Skip(59) drops the first 59 cells; the rest are joined with '|' after the
                    // first cell.
                    return rows.Select(r => r[0] + "|" + string.Join("|", r.Skip(59))).ToArray();
                }
                catch (Exception e) { return new[] { e.ToString() }; }
            }

            /// <summary>A CRS sheet stored with a correction reference of its own, read back through SelectCrsDocCommand: its CorrRefId.</summary>
            public string CrsSheetCorrRef()
            {
                Desktop();
                var doc = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                    db.Database.ExecuteSqlCommand("insert into b2n_crs_sheet (id, doc_id, doc_ref_id, corr_doc_ref_id, num_sheet) values (@p0, @p1, 'DOC-REF', 'CORR-REF', 1)",
                        (int)(DateTime.Now.Ticks % 1000000000), doc);
                try { return DrasaVex.Domain.CrsDocument.Command.SelectCrsDocCommand.Execute(doc).Sheets.Single().CorrRefId; }
                finally
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand("delete from b2n_crs_sheet where doc_id = @p0", doc);
                }
            }

            /// <summary>Imports the rows as FormDocument's command does; gives back the result, the messages shown and the cells read back through a new DocMan.</summary>
            static string[] Run(Guid docId, params string[][] rows)
            {
                var box = new Box();
                var rp = new ExcelRepParams { docID = docId, docFormNum = Form, MessageBox = box, fileNames = new[] { Workbook(rows) } };
                // Messages go to box and errors to rp.errorMessages; the returned flag tells
                // whether the import succeeded.
                var ok = Import1169010.execImport(rp);
                // A new DocMan rereads the document, so the cells read are the stored ones.
                var dm = new DocMan(docId);
                var read = dm.getDynamicRowsIndexes("010000100001").ToList();
                // Layout: flag, shown messages, errors, row count, then four cells per row under
                // keys ...01, 03, 04 and 05, which hold the sheet's columns A, C, D and E.
                return new[] { ok.ToString(), string.Join("|", box.Shown), string.Join("|", rp.errorMessages), read.Count.ToString() }
                    .Concat(read.SelectMany(i => new[] { dm.getDynaRowCellValue("010000100001", i), dm.getDynaRowCellValue("010000100003", i),
                        dm.getDynaRowCellValue("010000100004", i), dm.getDynaRowCellValue("010000100005", i) })).ToArray();
            }
        }

        /// <summary>The domain with the server's config; it stays loaded (Mono's unload of a domain that has run EF can bring the test host down).</summary>
        static readonly Lazy<Side> Server = new Lazy<Side>(() =>
        {
            // Runs the management tool against the local database once per test run, since the
            // field is lazy.
            Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
            var file = Path.Combine(Programs.TempDir(), "server.config");
            // The server's App.config is copied into a temp folder and becomes the new domain's
            // config file.
            File.Copy(Path.Combine(Programs.Bin, "..", "033_part", "App.config"), file);
            var domain = AppDomain.CreateDomain("excel", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            // This one Side proxy serves every test in the class.
            return (Side)domain.CreateInstanceAndUnwrap(typeof(Side).Assembly.FullName, typeof(Side).FullName);
        });

        [Fact]
        public void CrsAccountsAreExportedToTheShippedExcelTemplate()
        {
            var rows = Server.Value.CrsExport();
            // The message lists all returned strings, which hold the exception text when Side
            // caught one.
            Assert.True(rows.Length == 1, string.Join("\n", rows));
            Assert.StartsWith("1|", rows[0]);                          // the row number, then the account's cells
            Assert.Contains("|40817810000000000001", rows[0]);
        }

        /// <summary>Part-34 rows beyond the part-31 pages still reach the «Раздел 3» sheet, after the joined rows.</summary>
        [Fact]
        public void EveryPart34RowOfKnd1151056ReachesSection3()
        {
            var rows = Server.Value.Section3Rows();
            // ORG-1 marks the row built from the part-31 page; both product names must also
            // appear, each in a row of its own.
            Assert.True(rows.Any(r => r.StartsWith("ORG-1|")), string.Join("\n", rows));
            Assert.Contains(rows, r => r.Contains("|ТОВАР-1|"));
            Assert.Contains(rows, r => r.Contains("|ТОВАР-2|"));
        }

        [Fact]
        public void ACrsSheetIsReadWithItsOwnCorrectionReference()
        {
            // The value inserted into corr_doc_ref_id, not the one in doc_ref_id.
            Assert.Equal("CORR-REF", Server.Value.CrsSheetCorrRef());
        }

        [Fact]
        public void AWorkbookImportsIntoTheDynamicRowsOfTheDocument()
        {
            var r = Server.Value.Import();
            // Each Run gives 4 leading entries plus 4 per row; the first import reads 2 rows, so
            // its 12 entries end before r[12], the second flag.
            Assert.True(r[0] == "True" && r[12] == "True", string.Join("\n", r));
            // Take(12).Skip(1) drops the first flag: no messages, no errors, 2 rows, then each
            // row's four cells.
            Assert.Equal(new[] { "", "", "2", "1", "ТОВАР-1", "Шт", "", "2", "ТОВАР-2", "", "Коробка" }, r.Take(12).Skip(1).ToArray());
            // a second import replaces the section's rows (the warning FormDocument asks first)
            Assert.Equal(new[] { "", "", "1", "7", "ТОВАР-7", "", "" }, r.Skip(13).ToArray());
        }
    }
}
