using System;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Unity;
using Unity.ServiceLocation;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 006's personified forms as the desktop runs them: a document made by CreateDocumentForImportCommand in a tax payer's PFR
    /// report stream, its records written through PfrDocContext, checked by PfrEngine with the checker ImplementersProvider gives
    /// for the form number, and exported by PfrExportDispatcher; the client domain (020 config) talks to the server domain
    /// (033 config, 021's factories and PfrDocQueries) over WCF on ports 19940/19941.
    /// </summary>
    public class PfrTests : IClassFixture<PfrTests.Domains>
    {
        public class Domains : IDisposable
        {
            public readonly Side Server, Client;

            public Domains()
            {
                Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                    "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
                Programs.CopyTemplates();
                var service = File.ReadAllText(Path.Combine(Programs.Bin, "..", "033_part/App.config"));
                Make("server", service, out Server);
                Server.Start();
                var mode = Server.ClientStart(null);
                // The desktop's portal and query endpoints (020 config) on a config that also reaches the database: the factories'
                // [RunLocal] fetches (DocumentLightInfo of every document record) run in the calling domain.
                var desktop = File.ReadAllText(Path.Combine(Programs.Bin, "..", "020_DrasaVexClientDesktop/app.config"));
                Make("client", service
                    .Replace("<appSettings>", "<appSettings>\n    <add key=\"CslaDataPortalProxy\" value=\"Csla.DataPortalClient.WcfProxy, Csla\" />")
                    .Replace(Between(service, "<services>", "</services>"), Between(desktop, "<client>", "</client>").Replace("\"netTcpBinding\"", "\"customBinding\""))
                    // Mono's netTcpBinding always flows transactions: each channel factory it opens leaves a completed TransactionScope
                    // current on the calling thread, which fails the next local EF call there. The same wire without the flow element:
                    .Replace(Between(service, "<netTcpBinding>", "</netTcpBinding>"), "<customBinding><binding name=\"WcfDataPortalBinding\" openTimeout=\"00:30:00\" closeTimeout=\"00:30:00\" " +
                        "receiveTimeout=\"00:30:00\" sendTimeout=\"00:30:00\"><binaryMessageEncoding><readerQuotas maxDepth=\"1024\" maxStringContentLength=\"2147483647\" " +
                        "maxArrayLength=\"2147483647\" maxBytesPerRead=\"2147483647\" /></binaryMessageEncoding><tcpTransport transferMode=\"Streamed\" " +
                        "maxReceivedMessageSize=\"2147483647\" maxBufferSize=\"2147483647\" maxBufferPoolSize=\"2147483647\" /></binding></customBinding>"), out Client);
                Client.ClientStart(mode);
            }

            static string Between(string text, string open, string close) =>
                text.Substring(text.IndexOf(open), text.IndexOf(close) + close.Length - text.IndexOf(open));

            static AppDomain Make(string name, string config, out Side side)
            {
                var file = Path.Combine(Programs.TempDir(), name + ".config");
                File.WriteAllText(file, config.Replace(":9910/", ":19940/").Replace(":9911/", ":19941/"));
                var domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
                side = (Side)domain.CreateInstanceAndUnwrap(typeof(Side).Assembly.FullName, typeof(Side).FullName);
                return domain;
            }

            // The domains stay loaded: Mono's unload of a domain that has run WCF clients and EF can bring the test host down.
            public void Dispose() => Server.Stop();
        }

        public class Side : DataPortalTests.Side
        {
            /// <summary>
            /// Server side: the shipped rows of 039's Init (the month period of the year, the form of the number, the PFR office),
            /// and a tax payer with its PFR number (the add-tax-payer wizard's path) with a PFR report stream. 605 ships no
            /// template, so its doc type and form are the test's own. Gives stream, period and form ids.
            /// </summary>
            public Guid[] SeedPfr(string formNum, int year, int month)
            {
                var inn = "77" + (DateTime.Now.Ticks % 100000000).ToString("D8");
                Guid period, form;
                B2NStateAgencyOffice office;
                using (var db = new B2PgDbContext())
                {
                    var level = new Guid("00000000-0000-0000-0001-" + month.ToString("D12"));
                    period = db.B2NReportPeriod.Single(p => p.ReportLevelId == level && p.PeriodIndex == year).Id;
                    form = db.B2NDocForm.Where(f => f.DocFormNum == formNum).Select(f => f.Id).FirstOrDefault();
                    if (form == Guid.Empty)
                    {
                        var type = Guid.NewGuid();
                        db.B2NDocType.Add(new B2NDocType { Id = type, TypeName = "Форма " + formNum, Description = "Форма " + formNum });
                        db.B2NDocForm.Add(new B2NDocForm { Id = form = Guid.NewGuid(), DocTypeId = type, BeginDate = new DateTime(2010, 1, 1), DocFormNum = formNum });
                        db.SaveChanges();
                    }
                    office = db.B2NStateAgencyOffice.First(o => db.B2NStateAgency.Any(a => a.Id == o.StateAgencyId && a.Type == (int)StateAgencyType.Pfr));
                }
                ITaxPayer tp = OsnoTaxPayerEdit.CreateTaxPayer();
                var lp = ((ILegalPersonTaxPayer)tp).GetLegalPerson();
                lp.Inn = inn;
                lp.Kpp = "770101001";
                lp.ShortName = "ООО Кадры " + inn;
                lp.FullName = "Общество Кадры " + inn;
                lp.PfrNumber = "087-001-000001";
                lp.IsSameAddress = true;
                lp.RegAddress.CountryId = DrasaVex.Client.Main.Common.Dicts.CountriesDict.cRussiaCountryID;
                lp.RegAddress.RegionId = 77;
                lp.RegAddress.City = "Москва";
                tp = (ITaxPayer)((Csla.Core.ISavable)tp).Save();
                var rs = ReportStreamEdit.NewReportStream(((OsnoTaxPayerEdit)tp).Id);
                rs.ReportStreamTypeValue = ReportStreamType.Pfr;
                rs.ReceiverId = office.Id;
                rs.ReceiverCode = office.Code;
                rs.ReceiverName = office.Code;
                rs.ReportStreamShortName = "ПФР " + inn;
                return new[] { rs.Save().Id, period, form };
            }

            /// <summary>
            /// Client side: a document of the form in the stream and period as the import makes it, the subdocuments its implementer
            /// needs, and one record per person (SZV-M: surname, name, SNILS, INN; 2-NDFL: surname, name, INN, birth date) written through the document's context.
            /// </summary>
            public Guid MakeDoc(Guid[] seed, params string[][] persons)
            {
                try { return IntMakeDoc(seed, persons); }
                catch (System.ServiceModel.FaultException e) { throw new Exception(e.Message); }   // Mono can't carry a fault to another domain
            }

            Guid IntMakeDoc(Guid[] seed, string[][] persons)
            {
                if (!ServiceLocator.IsLocationProviderSet)   // the desktop's bootstrapper sets it; the document's events go through it
                    ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(new UnityContainer()));
                var doc = new DocumentEdit { IsNewDocument = true, StreamId = seed[0], PeriodId = seed[1], DocFormId = seed[2],
                    Status = DocumentStatus.InProgress, InstanceNumber = 1, CorrectionNumber = 0, Unit = (DocumentUnit)3 };
                var id = CreateDocumentForImportCommand.Execute(doc);
                var ctx = PfrDocContextProvider.GetDocContext(id);
                ctx.DocImplementer.AddNecessarySubDocs(ctx);
                var volume = ctx.FindVolumeByCode("main");
                foreach (var p in persons)
                {
                    var type = ctx.DocImplementer.GetSubDocTypeForNewPersonAdded(null);
                    var rec = ImplementersProvider.GetSubDocImplementer(type).CreateRecord();
                    rec.Doc = ctx.Doc;
                    if (rec is Client.Main.Pfr.Concrete.SzvM.SzvM_2016.RootRec szvm)
                    {
                        szvm.Surname = p[0]; szvm.Name = p[1]; szvm.Snils = p[2]; szvm.Inn = p[3];
                    }
                    else if (rec is Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.RootRec ndfl)
                    {
                        ndfl.Surname = p[0]; ndfl.Name = p[1]; ndfl.Inn = p[2];
                        ndfl.BirthDate = p[3] == "" ? (DateTime?)null : DateTime.Parse(p[3]);
                        ndfl.CitizenshipID = 643;
                        ndfl.ResidentStatus = PfrResidentStatus.Resident;
                        ndfl.PassportCertType = 21;
                        ndfl.PassportSeries = "45 10";
                        ndfl.PassportNumber = "123456";
                    }
                    ctx.SaveNewSubDoc_WithContent(volume, type, Guid.Empty, rec);
                }
                return id;
            }

            /// <summary>The SZV-M title sheet as its editor saves it: a supplementing form for the typed year and month.</summary>
            public void SzvMTitle(Guid docId, int year, int month)
            {
                var ctx = PfrDocContextProvider.GetDocContext(docId);
                var title = (Client.Main.Pfr.Concrete.SzvM.SzvMOpt_2016.RootRec)ctx.GetSpecialSubdocForEditing("static", PfrSubDocType.SzvMHeader);
                title.CorrType = PfrCorrType.Additional; title.CorrYear = year; title.CorrMonth = month;
                ctx.SetSpecialSubdoc("static", PfrSubDocType.SzvMHeader, title);
            }

            /// <summary>
            /// EFS-1's payment orders as its export (and the orders box's "recalculate") brings them up to date from the persons'
            /// entries: an order whose sums were counted before, then the recalculation; gives worker|employer|count|sum.
            /// </summary>
            public string DsvOrderAfterRecalc(Guid docId)
            {
                var ctx = PfrDocContextProvider.GetDocContext(docId);
                var orders = (Client.Main.Pfr.Concrete.Efs.Efs_2023.DsvOrdersRootRec)ctx.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, false);
                orders.Orders.Add(new Client.Main.Pfr.Concrete.Efs.Efs_2023.DsvOrderRec { OrderID = Guid.NewGuid().ToString(), Number = "15",
                    WorkerSum = 100m, EmployerSum = 50m, PersonsCount = 2, Sum = 150m });
                orders.RecalcTotalSumsByPersonalEntries(ctx.DocId, ctx.DbName);
                var o = orders.Orders[0];
                return o.WorkerSum + "|" + o.EmployerSum + "|" + o.PersonsCount + "|" + o.Sum;
            }

            /// <summary>The columns the person dictionary's dialog (PfrPersonsListForm2) reads from the tax payer's person list.</summary>
            public string PersonListColumns() =>
                string.Join("|", DrasaVex.Domain.Queries.WcfPfrPersonQueries.GetPfrPersonsInfoList_Solo(Guid.NewGuid()).Columns.Select(c => c.Name));

            /// <summary>The stream form's save of a typed PFR office: the office of the code under the PFR agency.</summary>
            public Guid? PfrOffice(string code, string name) =>
                DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command.GetOrAddContoraCommand.Execute(code, (int)StateAgencyType.Pfr, name);

            /// <summary>The document as FormDocument opens it (B2StandardReport of 026's template): the tabs of its PFR parts.</summary>
            public string[] PfrTabs(Guid docId)
            {
                var report = new B2StandardReport(new ReportParams(docId.ToString()));
                try { return report.Instance.PfrParts.Select(p => p.Caption + "|" + p.Controls.Count).ToArray(); }
                finally { B2StandardReport.ClearReport(report.ReportId); }
            }

            /// <summary>The check of the editor's "Проверить": what the checker wrote, as "level|place|text".</summary>
            public string[] Check(Guid docId)
            {
                var result = new B2VerProcessResult();
                ((IPfrEngine)new PfrEngine()).CheckDocument(docId, result, null);
                return result.TemplateErrors.Select(e => e.ErrorLevel + "|" + e.Tab + "|" + e.Condition)
                    .Concat(result.PfrErrors.Select(e => e.Level + "|" + e.PersonSnils + "|" + e.Message)).ToArray();
            }

            /// <summary>Export of the document into a new folder: the files' names and contents, then the errors.</summary>
            public string[] Export(Guid docId)
            {
                var folder = Programs.TempDir();
                var exported = new ExportResult().AddDocument(DocSlot.LoadRecord(docId));
                var dispatcher = new PfrExportDispatcher();
                Assert.True(dispatcher.CanExport(DocSlot.LoadRecord(docId).DocForm.FormNum));
                dispatcher.ExportDocument(exported.Doc, folder, new ExportingParams { Sender = new SenderProperties() }, exported);
                return Directory.GetFiles(folder).SelectMany(f => new[] { Path.GetFileName(f), File.ReadAllText(f) })
                    .Concat(exported.CommonErrors.Concat(exported.Files.SelectMany(f => f.Errors)).Select(e => "error|" + e.Text)).ToArray();
            }
        }

        readonly Domains d;
        public PfrTests(Domains domains) { d = domains; }

        [Fact]
        public void SzvMWithAGoodPersonPassesTheCheckAndItsExportAsksForTheLicence()
        {
            var seed = d.Server.SeedPfr("623", 2026, 5);
            var id = d.Client.MakeDoc(seed, new[] { "Иванов", "Иван", "112-233-445 95", "500100732259" });
            // The template's PFR parts, which make FormDocument bring up 006's editor: the insurer's data and the persons' list.
            Assert.Equal(new[] { "Сведения о страхователе|1", "Сведения о застрахованных лицах|1" }, d.Client.PfrTabs(id));
            var errors = d.Client.Check(id);
            Assert.True(errors.Length == 0, string.Join("\n", errors));
            // Without a licence (the limited mode that runs here) the licence server answers no power for the PFR stream, and the
            // export master refuses before writing any file.
            var export = d.Client.Export(id);
            Assert.True(export.Length == 1, string.Join("\n", export));
            Assert.StartsWith("error|Для выгрузки требуется лицензия", export[0]);
        }

        [Fact]
        public void PfrStreamOfficeIsTheShippedOneOrANewOneOfItsCode()
        {
            Assert.Equal(new Guid("2d0c3f7e-5b8a-4c61-9a3e-7f1b6c2d4e04"), d.Client.PfrOffice("087001", "ОСФР"));
            var code = "0879" + DateTime.Now.Ticks % 100;
            var added = d.Client.PfrOffice(code, "ОСФР " + code);
            Assert.NotNull(added);
            Assert.Equal(added, d.Client.PfrOffice(code, "другое"));
        }

        [Fact]
        public void ThePersonListGivesTheDismissDateItsDialogReads()
        {
            Assert.Contains("|DismissDate", d.Client.PersonListColumns());
        }

        [Fact]
        public void SzvMCheckFindsAWrongSnils()
        {
            var seed = d.Server.SeedPfr("623", 2026, 6);
            var id = d.Client.MakeDoc(seed, new[] { "Петров", "Пётр", "112-233-445 96", "" });
            var errors = d.Client.Check(id);
            Assert.True(errors.Length == 1, string.Join("\n", errors));
            Assert.Contains("СНИЛС", errors[0]);
        }

        [Fact]
        public void SzvMCheckReportsAMonthOutOfRangeOnTheTitleSheet()
        {
            var seed = d.Server.SeedPfr("623", 2026, 7);
            var id = d.Client.MakeDoc(seed, new[] { "Петров", "Пётр", "112-233-445 95", "" });
            d.Client.SzvMTitle(id, 2026, 13);   // the month's spin edit takes any number
            var errors = d.Client.Check(id);
            Assert.True(errors.Length == 1, string.Join("\n", errors));
            Assert.Contains("Месяц отчетного периода должен быть в пределах от 1 до 12.", errors[0]);
        }

        [Fact]
        public void EfsOrdersOfADocumentWithoutPersonalEntriesAreRecalculatedToNothing()
        {
            var seed = d.Server.SeedPfr("963", 2026, 13);
            var id = d.Client.MakeDoc(seed);
            Assert.Equal("||0|0", d.Client.DsvOrderAfterRecalc(id));
        }

        [Fact]
        public void NdflCheckFindsAMissingBirthDateAndPassesACompletePerson()
        {
            var seed = d.Server.SeedPfr("605", 2026, 12);
            var bad = d.Client.MakeDoc(seed, new[] { "Сидоров", "Сидор", "500100732259", "" });
            var good = d.Client.MakeDoc(seed, new[] { "Сидоров", "Сидор", "500100732259", "1980-02-03" });
            var errors = d.Client.Check(bad).Where(e => e.Split('|')[0].EndsWith("Error")).ToArray();
            Assert.True(errors.Length == 1, string.Join("\n", errors));
            Assert.Contains("Не указана дата рождения сотрудника.", errors[0]);
            errors = d.Client.Check(good).Where(e => e.Split('|')[0].EndsWith("Error")).ToArray();
            Assert.True(errors.Length == 0, string.Join("\n", errors));
            var export = d.Client.Export(good);
            Assert.True(export.Length == 1, string.Join("\n", export));
            Assert.StartsWith("error|Для выгрузки требуется лицензия", export[0]);
        }

        [Fact]
        public void Ndfl2015CertificatesOfOtherAddressesAreNoFullCopies()
        {
            // The 2-NDFL merge deletes all but one of the certificates of one hash as full copies.
            string Hash(string city)
            {
                var rec = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.RootRec { Surname = "Сидоров", Name = "Сидор", Inn = "500100732259" };
                rec.RusAddress.CustomAddress.City = city;
                return rec.GetHash();
            }
            Assert.Equal(Hash("Москва"), Hash("Москва"));
            Assert.NotEqual(Hash("Москва"), Hash("Тверь"));
        }

        [Fact]
        public void NdflSocialDeductionsAskForTheirNotificationBut326And327()
        {
            bool Asks(int deductId)
            {
                var sheet = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.SheetRec();
                sheet.YDeducts.Add(new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.YDeductRec { DeductID = deductId });
                return sheet.HasYDeductsWithCategoryAndRequiringNotification(EnNdflYDeductCategory.Social);
            }
            Assert.True(Asks(320));
            Assert.False(Asks(326));
            Assert.False(Asks(104));   // a standard deduction
        }

        /// <summary>The NDFL sheet's incomes (StructuredIncomes, whose OnChanged the sheet and its incomes list follow) tell a listener that takes and
        /// releases their update lock itself once per change.</summary>
        [Fact]
        public void NdflIncomesTellAListenerThatTakesTheirLockOnce()
        {
            int Told(Action<EventHandler> listen, Action begin, Action end, Action sort)
            {
                var told = 0;
                listen((s, e) => { if (++told <= 3) { begin(); end(); } });   // bounded: the notice that comes again would go on until the stack overflows
                sort();
                return told;
            }
            var y2015 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.StructuredIncomes();
            var y2021 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.StructuredIncomes();
            var y2022 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.StructuredIncomes();
            var y2024 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.StructuredIncomes();
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[]
            {
                Told(h => y2015.OnChanged += h, y2015.BeginUpdate, y2015.EndUpdate, y2015.Sort),
                Told(h => y2021.OnChanged += h, y2021.BeginUpdate, y2021.EndUpdate, y2021.Sort),
                Told(h => y2022.OnChanged += h, y2022.BeginUpdate, y2022.EndUpdate, y2022.Sort),
                Told(h => y2024.OnChanged += h, y2024.BeginUpdate, y2024.EndUpdate, y2024.Sort),
            });
        }

        /// <summary>«Изменить» on the NDFL sheet's incomes list (NdflIncomesControl.EditSelectedIncome): the user picks another month, clears the
        /// sum, presses OK, is told the sum is missing and cancels; the dialog answers false and the income it was given stays as it was.</summary>
        [Fact]
        public void NdflIncomeDialogCancelledAfterARefusedOkLeavesTheIncome()
        {
            string Edit(Func<bool> execute, Func<string> income)
            {
                var refused = false;
                var pressed = false;
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var open = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToList();
                        var dialog = open.FirstOrDefault(f => f.GetType().Name == "EditIncomeForm");
                        var box = open.FirstOrDefault(f => f.Modal && f != dialog);
                        if (box != null) { refused = true; box.DialogResult = System.Windows.Forms.DialogResult.OK; }
                        else if (dialog != null && !pressed)
                        {
                            pressed = true;
                            ((DevExpress.XtraEditors.BaseEdit)dialog.Controls.Find("theMonth", true)[0]).EditValue = 5;
                            ((DevExpress.XtraEditors.BaseEdit)dialog.Controls.Find("theIncomeSum", true)[0]).EditValue = null;
                            var ok = (DevExpress.XtraEditors.SimpleButton)dialog.Controls.Find("theOK", true)[0];
                            dialog.BeginInvoke(new Action(ok.PerformClick));   // after this tick: Mono fires no tick while one runs
                        }
                        else if (dialog != null) dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    };
                    timer.Start();
                    var answer = execute();
                    return answer + " " + refused + " " + income();
                }
            }
            var p2015 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.EditIncomeParams
                { Residentship = PfrResidentStatus.Resident, Rate = 13, Date = new DateTime(2015, 1, 1), Month = 3, IncomeID = 2000, IncomeSum = 1000 };
            Assert.Equal("False True 3 1000", Edit(() => Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015.EditIncomeForm.Execute(p2015), () => p2015.Month + " " + p2015.IncomeSum));
            var p2021 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.EditIncomeParams
                { Residentship = PfrResidentStatus.Resident, Rate = 13, Date = new DateTime(2021, 1, 1), Month = 3, IncomeID = 2000, IncomeSum = 1000 };
            Assert.Equal("False True 3 1000", Edit(() => Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021.EditIncomeForm.Execute(p2021), () => p2021.Month + " " + p2021.IncomeSum));
            var p2022 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.EditIncomeParams
                { Residentship = PfrResidentStatus.Resident, Rate = 13, Date = new DateTime(2022, 1, 1), Month = 3, IncomeID = 2000, IncomeSum = 1000 };
            Assert.Equal("False True 3 1000", Edit(() => Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.EditIncomeForm.Execute(p2022), () => p2022.Month + " " + p2022.IncomeSum));
            var p2024 = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.EditIncomeParams
                { Residentship = PfrResidentStatus.Resident, Rate = 13, Date = new DateTime(2024, 1, 1), Month = 3, IncomeID = 2000, IncomeSum = 1000 };
            Assert.Equal("False True 3 1000", Edit(() => Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.EditIncomeForm.Execute(p2024), () => p2024.Month + " " + p2024.IncomeSum));
        }

        /// <summary>The editor's lists tell their own listeners (the NDFL sheet recalculates its taxes on OnOiListChanged) of a batch change too.</summary>
        [Fact]
        public void ABatchRemovalFromAListTellsItsListeners()
        {
            var deducts = new Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022.SheetRec().YDeducts;
            deducts.SetCount(2);
            var told = 0;
            deducts.OnOiListChanged += (s, e) => told++;
            deducts.RemoveAll(x => true);
            Assert.Equal(1, told);
        }

        /// <summary>The tax-service files' ФИО as the exporters write it (wfRRN): surname and name always, no empty patronymic.</summary>
        [Fact]
        public void TheFioNodeLeavesOutAnEmptyPatronymic()
        {
            Assert.Equal("<ФИО Фамилия=\"Иванов\" Имя=\"\"/>", new FioWriter().Write("Иванов", "", ""));
        }

        class FioWriter : PfrExportBase
        {
            protected override void DoExport() { }

            public string Write(string surname, string name, string patronymic)
            {
                fXml = DrasaVex.CoreLib.Xml.XmlFormer.CreateForMemoryWriting();
                WriteFioForImns(surname, name, patronymic, EnWriteFio.wfRRN);
                fXml.EndXml();
                return fXml.StringContent().Trim();
            }
        }
    }
}
