using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Prism.Events;
using Unity;
using Unity.ServiceLocation;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 026's document path as the desktop joins it: MainModule's loader registers B2DocumentManager, which builds a document of the
    /// form 99026 (026's Templates, copied beside the program) for a tax payer's stream and period; B2Calculate computes its total,
    /// the control ratio finds a given mismatch, and the document is saved and read back through the in-process data portal.
    /// </summary>
    public class CalculateTests : IClassFixture<CalculateTests.Domain>
    {
        const string Form = "99026";
        static readonly string A = CellKey.ConvertCellNumber("010001000001"), B = CellKey.ConvertCellNumber("010002000001"),
            Total = CellKey.ConvertCellNumber("010003000001"), Given = CellKey.ConvertCellNumber("010004000001");

        public class Domain : IDisposable
        {
            public readonly Side Server;
            readonly AppDomain server;

            public Domain()
            {
                Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                    "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
                // The program's templates (026's, in bin) where the running program reads them: beside it.
                foreach (var t in Directory.GetFiles(Path.Combine(Programs.Bin, "Templates"), "*.xml", SearchOption.AllDirectories))
                {
                    var to = Path.Combine(Application.StartupPath, t.Substring(Programs.Bin.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(t, to, true);
                }
                var file = Path.Combine(Programs.Bin, "..", "033_part/App.config");
                server = AppDomain.CreateDomain("calc", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
                Server = (Side)server.CreateInstanceAndUnwrap(typeof(Side).Assembly.FullName, typeof(Side).FullName);
                Server.Start();
            }

            public void Dispose() => AppDomain.Unload(server);
        }

        public class Side : MarshalByRefObject
        {
            IB2DocumentManager docs;

            /// <summary>The desktop's start (B2Bootstrapper, MainModule, the module loaders) over the in-process portal to 021.</summary>
            public void Start()
            {
                B2LocalContext.IsPgSql = true;
                var container = new UnityContainer();
                container.RegisterInstance(new EventAggregator());
                var locator = new UnityServiceLocator(container);
                ServiceLocator.SetLocatorProvider(() => locator);
                new DataPortalTests.Side().ClientStart(null);
                new MainModule(container).Initialize();
                foreach (var loader in container.ResolveAll<IB2ModuleLoader>()) loader.Load();
                docs = container.Resolve<IB2DocumentManager>();
            }

            /// <summary>A stream of a new tax payer, the form 99026 of a doc type of its own, a period of the database.</summary>
            Guid[] Seed()
            {
                var ids = new DataPortalTests.Side().MakeStream("76" + DateTime.Now.Ticks % 100000000);
                using (var db = new B2PgDbContext())
                {
                    var type = new B2NDocType { Id = Guid.NewGuid(), TypeName = "Форма " + Form, Description = "Форма " + Form };
                    var form = new B2NDocForm { Id = Guid.NewGuid(), DocTypeId = type.Id, BeginDate = new DateTime(2010, 1, 1), DocFormNum = Form };
                    db.B2NDocType.Add(type);
                    db.B2NDocForm.Add(form);
                    db.SaveChanges();
                    return ids.Concat(new[] { db.B2NReportPeriod.OrderBy(p => p.BeginDate).First().Id, form.Id, type.Id }).ToArray();
                }
            }

            /// <summary>
            /// Builds the document, sets the cells as the form's grid does (the total's binding blank), calculates ("algorithms", as the
            /// form's Calculate), checks (B2VerifyProcess, as the form's Check), saves (as on the document's first save) and reads it back.
            /// </summary>
            public string[] CalculateCheckSave(string a, string b, string given)
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    var reportId = docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString();
                    var report = B2StandardReport.GetItem(reportId);
                    report.Bk.SetValue(A, a, iscreate: true);
                    report.Bk.SetValue(B, b, iscreate: true);
                    report.Bk.SetValue(Given, given, iscreate: true);
                    report.Bk.SetValue(Total, "", iscreate: true);
                    var calculated = new B2ProcessCalculate(reportId).Process("algorithms");
                    var total = report.Bk.GetValue(Total);
                    var check = new B2VerifyProcess().Process(false, null, report.ReportPar);
                    var errors = string.Join("|", check.TemplateErrors.Select(e => e.LeftSide + e.OperationMark + e.RightSide));
                    report.SaveReport(false, false, false, false, false);
                    docId = report.ReportPar.DocId;
                    B2StandardReport.ClearReport(reportId);
                    var back = new B2StandardReport(new ReportParams(docId));
                    var r = new[] { calculated.ToString(), total, check.Rez.ToString(), errors, back.Bk.GetValue(Total), back.Bk.GetValue(Given) };
                    B2StandardReport.ClearReport(back.ReportId);
                    return r;
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                    {
                        if (docId != null) db.B2NDocument.Remove(db.B2NDocument.Find(Guid.Parse(docId)));
                        db.B2NDocForm.Remove(db.B2NDocForm.Find(ids[6]));
                        db.B2NDocType.Remove(db.B2NDocType.Find(ids[7]));
                        db.SaveChanges();
                    }
                    new DataPortalTests.Side().DropStream(ids.Take(5).ToArray());
                }
            }
        }

        readonly Domain d;
        public CalculateTests(Domain domain) { d = domain; }

        [Fact]
        public void TheTotalIsCalculatedTheControlRatioFindsTheMismatchAndTheDocumentIsSaved()
        {
            var r = d.Server.CalculateCheckSave("100", "23", "124");
            Assert.Equal("True", r[0]);
            Assert.Equal("123", r[1]);                          // SUM of the two cells, by the template's formula
            Assert.Equal("RcError", r[2]);
            Assert.Equal("124=123", r[3]);                      // line 040 given against the calculated 030
            Assert.Equal("123", r[4]);                          // both read back from the database
            Assert.Equal("124", r[5]);
        }

        [Fact]
        public void AConsistentDocumentPassesTheCheck()
        {
            var r = d.Server.CalculateCheckSave("1500", "-500", "1000");
            Assert.Equal("1000", r[1]);
            Assert.Equal("Success", r[2]);
            Assert.Equal("", r[3]);
        }
    }
}
