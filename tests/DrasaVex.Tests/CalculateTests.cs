using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Core;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Edit;
using DrasaVex.Domain.DocForm.Changer;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using DrasaVex.Domain.ReportStreamInBranch.Criteria;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.UniInterfaceTable.Command;
using DrasaVex.Domain.UniInterfaceTable.Criteria;
using DrasaVex.Domain.UniInterfaceTable.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Prism.Events;
using System.Xml.Linq;
using Unity;
using Unity.ServiceLocation;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 026's document path as the desktop joins it: MainModule's loader registers B2DocumentManager, which builds a document of the
    /// form 99026 (026's Templates, copied beside the program; 039's catalogue) for a tax payer's stream and period; B2Calculate computes its total,
    /// the control ratio finds a given mismatch, and the document is saved and read back through the in-process data portal.
    /// </summary>
    public class CalculateTests : IClassFixture<CalculateTests.Domain>
    {
        const string Form = "99026";
        static readonly string A = CellKey.ConvertCellNumber("010001000001"), B = CellKey.ConvertCellNumber("010002000001"),
            Total = CellKey.ConvertCellNumber("010003000001"), Given = CellKey.ConvertCellNumber("010004000001");

        public class Domain : IDisposable
        {
            public readonly Side Server, Client;
            readonly AppDomain server, client;

            public Domain()
            {
                Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                    "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
                Programs.CopyTemplates();
                server = Make("033_part/App.config", out Server);
                Server.Start();
                client = Make("020_DrasaVexClientDesktop/app.config", out Client);
                Client.ClientStart(Server.ClientStart(null));
            }

            static AppDomain Make(string config, out Side side)
            {
                var file = Path.Combine(Programs.TempDir(), "app.config");
                File.WriteAllText(file, File.ReadAllText(Path.Combine(Programs.Bin, "..", config)).Replace(":9910/", ":19920/").Replace(":9911/", ":19921/"));
                var domain = AppDomain.CreateDomain(config, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
                side = (Side)domain.CreateInstanceAndUnwrap(typeof(Side).Assembly.FullName, typeof(Side).FullName);
                return domain;
            }

            public void Dispose()
            {
                Server.Stop();
                AppDomain.Unload(client);
                AppDomain.Unload(server);
            }
        }

        public class Side : MarshalByRefObject
        {
            IB2DocumentManager docs;
            readonly DataPortalTests.Side services = new DataPortalTests.Side();

            /// <summary>
            /// The application server's services (for the client's licence queries), and the desktop's start (B2Bootstrapper, MainModule,
            /// the module loaders) over the in-process portal to 021.
            /// </summary>
            public void Start()
            {
                services.Start();
                Desktop();
            }

            /// <summary>In place of the desktop's event log (020 registers its NewEvent), which a save with its log writes to.</summary>
            class Events : DrasaVex.Client.Desktop.Module.Interface.INewEvent
            {
                public void Create(DrasaVex.Domain.EventLog.EventType eType, Guid? docId = null, string othersInfo = null) { }
            }

            /// <summary>The desktop's own start, once (on the client's side its data portal and queries go over WCF to the server's).</summary>
            public void Desktop()
            {
                if (docs != null) return;
                var container = new UnityContainer();
                container.RegisterInstance(new EventAggregator());
                container.RegisterType<DrasaVex.Client.Desktop.Module.Interface.INewEvent, Events>();
                var locator = new UnityServiceLocator(container);
                ServiceLocator.SetLocatorProvider(() => locator);
                new MainModule(container).Initialize();
                foreach (var loader in container.ResolveAll<IB2ModuleLoader>()) loader.Load();
                docs = container.Resolve<IB2DocumentManager>();
            }

            public void Stop() => services.Stop();
            public SecurityMode ClientStart(SecurityMode? mode) => services.ClientStart(mode);

            /// <summary>The desktop's question before it calculates a document (FormDocument's Calculate), over WCF to the server's solver.</summary>
            public string MayCalculate(Guid docId)
            {
                var solver = new SolverRequest(true);
                return solver.IsOperationAllowedForDocument(docId, SolvOperation.Calc) + "|" + solver.ErrorMessage;
            }

            /// <summary>A stream of a new tax payer and its slot of the form 99026 for the fourth quarter of 2026, as 039's catalogue ships them.</summary>
            public Guid[] Seed()
            {
                var ids = services.MakeStream("76" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
                if (AppDomain.CurrentDomain.FriendlyName.StartsWith("020")) DrasaVex.Client.Solver.SolverEngine.InvalidateSolverCaches();   // as the navigator after its wizard
                else DrasaVex.Server.Solver.SolverEngine.InvalidateSolverCaches();   // adds one (the server's own in its domain): the licence engine's plane learns the stream
                Guid stream = ids[0];
                DateTime end = new DateTime(2026, 12, 31);
                using (var db = new B2PgDbContext())
                {
                    var slot = db.B2NVNavReportSlot.First(s => s.ReportStreamId == stream && s.DocFormNum == Form && s.PeriodEndDate == end);
                    return ids.Concat(new[] { slot.ReportPeriodId.Value, slot.DocFormId.Value, slot.DocTypeId.Value }).ToArray();
                }
            }

            /// <summary>A new document of the form (with its line 010 when given) saved as the desktop's first save does; its id.</summary>
            public string NewDocument(Guid[] ids, string a = null)
            {
                var report = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString());
                if (a != null) report.Bk.SetValue(A, a, iscreate: true);
                report.SaveReport(false, false, false, false, false);
                B2StandardReport.ClearReport(report.ReportId);
                return report.ReportPar.DocId;
            }

            public void Drop(Guid[] ids, string docId)
            {
                using (var db = new B2PgDbContext())
                {
                    if (docId != null) db.B2NDocument.Remove(db.B2NDocument.Find(Guid.Parse(docId)));
                    db.SaveChanges();
                }
                services.DropStream(ids.Take(5).ToArray());
            }

            /// <summary>The document search (F11, fmSearch): the forms it offers, then the documents of the chosen form and tax payer.</summary>
            public string[] Search()
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    var offered = VReportFormsInfoList.getList(new SelectFromVReportSlotCriteria { searchNameOnly = true }).Count(f => f.Id == ids[7]);
                    var found = VReportSlotInfoList.SelectList(new SelectFromVReportSlotCriteria { FormTypeIDs = new List<Guid> { ids[7] }, TaxPayers = new List<Guid> { ids[1] } });
                    return new[] { offered.ToString(), string.Join("|", found.Select(f => f.DOC_ID)), docId };
                }
                finally
                {
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// Builds the document (the template's grid binds its cells), sets the input cells, calculates ("algorithms", as the
            /// form's Calculate), checks (B2VerifyProcess, as the form's Check), saves (as on the document's first save) and reads it back.
            /// </summary>
            public string[] CalculateCheckSave(string a, string b, string given, bool calculate = true)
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
                    var calculated = calculate && new B2ProcessCalculate(reportId).Process("algorithms");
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
                    Drop(ids, docId);
                }
            }

            /// <summary>A formula as the form's calculation evaluates it, in a new document of the form.</summary>
            public string Formula(string formula)
            {
                var ids = Seed();
                try
                {
                    var report = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString());
                    var r = (report.Bc.Bp.Calculate(formula) ?? "").ToString();
                    B2StandardReport.ClearReport(report.ReportId);
                    return r;
                }
                finally
                {
                    Drop(ids, null);
                }
            }

            /// <summary>
            /// Two documents open, the second with a dynamic sheet of its own; the first one cleared (ClearReportInstance, as the
            /// manager's Clear task): the second's dynamic elements that are left.
            /// </summary>
            public int DynamicsOfAnotherDocumentAfterAClear()
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    var first = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString());
                    var second = new B2StandardReport(new ReportParams(docId));
                    B2DynamicContainer.Instance.AddSheet(second.ReportId, "020000000000");
                    first.ClearReportInstance();
                    var left = B2DynamicContainer.Instance.Elements.Count(e => e.ReportId == second.ReportId);
                    B2StandardReport.ClearReport(first.ReportId);
                    B2StandardReport.ClearReport(second.ReportId);
                    return left;
                }
                finally
                {
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// A file in the internal format written by hand (the header nodes RawFileHeader asks for, the form's number, one cell
            /// «sheet:sheet index:row:row index:column», as RawExporter writes it) loaded into a saved document (RawImporter, «Загрузить в документ»), which
            /// reads the form's shipped template; the document read back.
            /// </summary>
            public string[] LoadRaw(string value)
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    string error, file = Path.Combine(Programs.TempDir(), "doc.xml");
                    File.WriteAllText(file, "<B2RawDoc><Source app='B2N'/><Taxpayer/><AccStream/><Template template_num='" + Form + "'/><TimePeriod year='2026' month='12'/><Doc/>" +
                        "<KprCells><c k='1::10::1' v='" + value + "'/></KprCells></B2RawDoc>");
                    var slot = DrasaVex.Client.Main.Export.Importer.CheckAndLoadDocumentForImport(Guid.Parse(docId), out error);
                    var imported = new DrasaVex.Client.Main.Export.Raw.RawImporter { SilentMode = true }.ImportFileToDocument(slot, file);
                    var back = new B2StandardReport(new ReportParams(docId));
                    var r = new[] { imported.IsCompleted + ":" + imported.ErrorMessage, back.Bk.GetValue(A) };
                    B2StandardReport.ClearReport(back.ReportId);
                    return r;
                }
                finally
                {
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// The editor's «Выгрузить в XML» of a saved document (Exporter, through the KPR exporter: the catalogue's export format xml,
            /// 040's registry branch, its exchange template and schema check) and the file loaded into another tax payer's document of the
            /// form (Importer, as «Загрузить из XML» and the navigator's «Загрузить в документ»), which is read back.
            /// </summary>
            /// <summary>The tax payer's legal person card with its address (the wizard writes them), which the export reads.</summary>
            public void LegalPersonCard(Guid taxPayer)
            {
                using (var db = new B2PgDbContext())
                {
                    var address = new B2NAddress { Id = Guid.NewGuid(), CountryId = DrasaVex.Client.Main.Common.Dicts.CountriesDict.cRussiaCountryID, RegionId = 77, City = "Москва" };
                    db.B2NAddress.Add(address);
                    db.B2NLegalPerson.Add(new B2NLegalPerson { Id = Guid.NewGuid(), SubjectId = db.B2NTaxPayer.Find(taxPayer).SubjectId, RegAddressId = address.Id, IsSameAddress = true });
                    db.SaveChanges();
                }
            }

            public string[] ExchangeXml(string value)
            {
                Guid[] ids = Seed(), to = Seed();
                string docId = null, toId = null;
                try
                {
                    LegalPersonCard(ids[1]);
                    docId = NewDocument(ids, value);
                    toId = NewDocument(to);
                    string folder = Programs.TempDir();
                    var exporter = new DrasaVex.Client.Main.Export.Exporter();
                    bool exported = exporter.ExportDocument(Guid.Parse(docId), folder);
                    var imported = DrasaVex.Client.Main.Export.Importer.ImportFileToDocument(Guid.Parse(toId), Directory.GetFiles(folder, "*.xml").Single());
                    var back = new B2StandardReport(new ReportParams(toId));
                    var r = new[] { exported + ":" + exporter.ExportResult.MaxErrorLevel(), imported.ImportedDocsCount().ToString(), back.Bk.GetValue(A) };
                    B2StandardReport.ClearReport(back.ReportId);
                    return r;
                }
                finally
                {
                    Drop(to, toId);
                    Drop(ids, docId);
                }
            }

            class Box : DrasaVex.Client.Interface.MessageBox.IMessageBox
            {
                public readonly List<string> Shown = new List<string>();
                public DrasaVex.Client.Interface.MessageBox.HDialogResult MessageBox(string text, string caption, DrasaVex.Client.Interface.MessageBox.HMessageBoxButtons buttons,
                    DrasaVex.Client.Interface.MessageBox.HMessageBoxIcon icon) { Shown.Add(text); return DrasaVex.Client.Interface.MessageBox.HDialogResult.OK; }
            }

            /// <summary>
            /// The editor's «Выгрузить в Excel» of a saved document (013's xlExporter) and the workbook loaded into another tax payer's
            /// document of the form as «Загрузить из Excel» does (013's Import.ExcelImporter: both read and write the workbook through
            /// OpenXML, no Excel program), which is read back.
            /// </summary>
            public string[] ExchangeExcel(string value)
            {
                Guid[] ids = Seed(), to = Seed();
                string docId = null, toId = null;
                try
                {
                    docId = NewDocument(ids, value);
                    toId = NewDocument(to);
                    var exporter = new DrasaVex.Client.Exchange.Excel.xlExporter(Guid.Parse(docId), Form, docId, null) { DocFormNum = Form };
                    exporter.Export();
                    string file = exporter.FileName, key;
                    var target = new B2StandardReport(new ReportParams(toId));
                    var box = new Box();
                    var rp = new DrasaVex.Client.Exchange.Excel.ExcelRepParams { standardReport = target, activePart = target.Instance.AllParts.First(),
                        docID = Guid.Parse(toId), docFormNum = Form, fileNames = new[] { file }, MessageBox = box };
                    bool ok = DrasaVex.Client.Exchange.Excel.Import.ExcelImporter.ExecuteExcelImport(rp, (binds, part) => binds, out key);
                    B2StandardReport.ClearReport(target.ReportId);
                    var back = new B2StandardReport(new ReportParams(toId));
                    var r = new[] { ok + ":" + string.Join("|", box.Shown), back.Bk.GetValue(A) };
                    B2StandardReport.ClearReport(back.ReportId);
                    File.Delete(file);
                    return r;
                }
                finally
                {
                    Drop(to, toId);
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// The editor's exchange with the universal interface tables (ExchangeUniITForm): the outside system's load document for
            /// the document's form, tax payer and period is listed, loaded into the document's cell, and the document unloaded back.
            /// </summary>
            public string[] InterfaceTables()
            {
                var ids = Seed();
                string docId = null;
                const int it = 99026;
                try
                {
                    docId = NewDocument(ids);
                    var doc = Guid.Parse(docId);
                    var import = new UniInterfaceTableCriteria(doc, true);
                    using (var db = new B2PgDbContext())
                    {
                        db.B2NExternalTemplate.Add(new B2NExternalTemplate { Id = it, TemplateName = Form });
                        db.B2NExternalAttribute.Add(new B2NExternalAttribute { Id = it, ExtTemplateId = it, CellNum = "010001000001" });
                        db.B2NExternalLoadDoc.Add(new B2NExternalLoadDoc { Id = it, ExtTemplateId = it, Status = 2, Inn = import.Inn, Kpp = import.Kpp,
                            PeriodType = import.PeriodType, PeriodNo = import.PeriodNo, PeriodYear = (short)import.PeriodYear });
                        db.B2NExternalLoadCell.Add(new B2NExternalLoadCell { Id = it, ExtDocId = it, ExtAttrId = it, CellValue = "777" });
                        db.SaveChanges();
                    }
                    var listed = string.Join("|", Csla.DataPortal.Fetch<UniInterfaceTableInfoList>(import).Select(r => r.Id + ":" + r.CellCount + ":" + r.StatusText));
                    ImportUniITCommand.Execute(it, doc);
                    var back = new B2StandardReport(new ReportParams(docId));
                    var a = back.Bk.GetValue(A);
                    B2StandardReport.ClearReport(back.ReportId);
                    ExportUniITCommand.Execute(0, doc);
                    var unloaded = Csla.DataPortal.Fetch<UniInterfaceTableInfoList>(new UniInterfaceTableCriteria(doc, false)).Select(r => r.CellCount + ":" + r.StatusText);
                    return new[] { listed, a, string.Join("|", unloaded) };
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                    {
                        foreach (var table in new[] { "unload_cell", "load_cell" })
                            db.Database.ExecuteSqlCommand("delete from b2n_external_" + table + " where ext_attr_id in (select id from b2n_external_attribute where ext_template_id = @p0)", it);
                        foreach (var table in new[] { "unload_doc", "load_doc", "attribute" })
                            db.Database.ExecuteSqlCommand("delete from b2n_external_" + table + " where ext_template_id = @p0", it);
                        db.Database.ExecuteSqlCommand("delete from b2n_external_template where id = @p0", it);
                    }
                    Drop(ids, docId);
                }
            }
            /// <summary>
            /// The navigator's document commands on a saved document: its slot row as the slot list reads it (the row kind the
            /// commands ask for, the workflow mark), the signing dialog's fetch (as «Готов» opens it) and a new instance
            /// (B2DocumentManager.InstantiateReport, as «Новый экземпляр»), with the instance number written.
            /// </summary>
            public string[] SlotCommands()
            {
                var ids = Seed();
                string docId = null;
                Guid inst = Guid.Empty, flow = Guid.NewGuid();
                try
                {
                    docId = NewDocument(ids);
                    var doc = Guid.Parse(docId);
                    using (var db = new B2PgDbContext())
                    {
                        db.B2NWorkflowDocument.Add(new B2NWorkflowDocument { Id = flow, DocumentName = "flow", DocId = doc });
                        db.SaveChanges();
                    }
                    var slot = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(doc));
                    var light = Csla.DataPortal.Fetch<DocumentLightEdit>(new DocSigningCriteria(doc));
                    inst = docs.InstantiateReport(slot);
                    using (var db = new B2PgDbContext())
                        return new[] { (slot.ItemType == NavigatorItemType.ReportSlot).ToString(), slot.WorkflowExist.ToString(), light.DocFormNum, db.B2NDocument.Find(inst).InstanceNumber.ToString() };
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                    {
                        db.Database.ExecuteSqlCommand("delete from b2n_workflow_document where id = @p0", flow);
                        db.Database.ExecuteSqlCommand("delete from b2n_document where id = @p0", inst);
                    }
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// «Изменить версию бланка»: the versions of the document's form its dialog offers (DocFormInfoList.GetHistoryForDocType), the earlier
            /// one saved for the document (DocFormChangerEditList, as the dialog saves it), then the actual one again (UpdateDocFormCommand, as on opening).
            /// </summary>
            public string[] FormVersion()
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    var doc = Guid.Parse(docId);
                    var versions = DocFormInfoList.GetHistoryForDocType(ids[7], 2025);
                    var earlier = versions.Single(f => f.Id != ids[6]).Id.Value;
                    var list = DocFormChangerEditList.GetDocuments(new List<Guid> { doc });
                    list[0].NewDocFormId = earlier;
                    list.Save();
                    var changed = NavigatorReportSlotInfo.GetObject(doc);
                    UpdateDocFormCommand.Execute(doc, ObsoleteDocFormActions.Update);
                    return new[] { versions.Count.ToString(), (changed.DocFormId == earlier) + ":" + changed.IsActualDocForm + ":" + changed.ObsoleteFormNotify,
                        (NavigatorReportSlotInfo.GetObject(doc).DocFormId == ids[6]).ToString() };
                }
                finally
                {
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// The property tax's branches: a head document whose two sheets of section 2 name two branches (saved as the desktop's first save),
            /// read by 748's group_operations/scattering as the branch wizards read it: the branch streams the stream wizard offers to create, and
            /// the branches the posting wizard lists (before their streams exist; or with the first one's stream holding a document in the given state).
            /// </summary>
            public string[] Branches(DocumentStatus? branchStatus = null)
            {
                var ids = Seed();
                string docId = null;
                Guid[] branch = null;
                try
                {
                    Guid stream = ids[0], period, form, type;
                    using (var db = new B2PgDbContext())
                    {
                        var slot = db.B2NVNavReportSlot.First(s => s.ReportStreamId == stream && s.DocFormNum == "748" && s.PeriodEndDate == new DateTime(2026, 12, 31));
                        period = slot.ReportPeriodId.Value; form = slot.DocFormId.Value; type = slot.DocTypeId.Value;
                    }
                    var reportId = docs.CreateNewDocument(stream, period, form, ids[1], "748", type).ToString();
                    var report = B2StandardReport.GetItem(reportId);
                    B2DynamicContainer.Instance.AddSheet(reportId, "010000000000");
                    for (int n = 0; n < 2; n++)
                    {
                        report.Bk.SetValue(CellKey.ConvertCellNumber("010090100003", numsheet: n), "77010" + (n + 2) + "001", iscreate: true);
                        report.Bk.SetValue(CellKey.ConvertCellNumber("010090200003", numsheet: n), "7701", iscreate: true);
                        report.Bk.SetValue(CellKey.ConvertCellNumber("010090300003", numsheet: n), "ОП " + n, iscreate: true);
                    }
                    report.SaveReport(false, false, false, false, false);
                    docId = report.ReportPar.DocId;
                    B2StandardReport.ClearReport(reportId);

                    var node = XDocument.Load(Path.Combine(Application.StartupPath, "Templates", "748.xml")).Root.Element("group_operations").Element("scattering");
                    var sc = new PostStreamsToBranchCriteria(Guid.Parse(docId), ids[1], "748", stream) { ReportPartKeyTmpl = (string)node.Attribute("ScanMask"),
                        BranchKppKeyTmpl = (string)node.Attribute("BranchKpp"), BranchNameKeyTmpl = (string)node.Attribute("BranchName"),
                        ReceiverCodeKeyTmpl = (string)node.Attribute("AccStreamImns"), OktmoKeyTmpl = "", CalcFlag = "", MainOrgMethod = ScatterMainOrgMethod.KppCompare };
                    var offered = ValidateBeforePostStreamsCommand.Execute(sc).Result;
                    var pc = new PostProfitToBranchCriteria(Guid.Parse(docId), "748", type, ids[1]) { ReportPartKeyTmpl = sc.ReportPartKeyTmpl,
                        BranchKppKeyTmpl = sc.BranchKppKeyTmpl, BranchNameKeyTmpl = sc.BranchNameKeyTmpl, ReceiverCodeKeyTmpl = sc.ReceiverCodeKeyTmpl, CalcFlag = "" };
                    if (branchStatus != null)
                    {
                        branch = services.MakeStream("75" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
                        var b = B2StandardReport.GetItem(docs.CreateNewDocument(branch[0], period, form, branch[1], "748", type).ToString());
                        b.SaveReport(false, false, false, false, false);
                        B2StandardReport.ClearReport(b.ReportId);
                        using (var db = new B2PgDbContext())
                            db.Database.ExecuteSqlCommand("update b2n_report_stream set kpp = '770102001' where id = @p0; update b2n_subject set kpp = '770102001' where id = @p1; " +
                                "insert into b2n_branch_office (id, parent_id, child_id) values (@p2, @p3, @p1); update b2n_document set status = @p4 where id = @p5", branch[0],
                                db.B2NTaxPayer.Find(branch[1]).SubjectId, Guid.NewGuid(), db.B2NTaxPayer.Find(ids[1]).SubjectId, (short)branchStatus, Guid.Parse(b.ReportPar.DocId));
                    }
                    var rows = DocumentToPostEditEditList.GetList(pc);
                    return new[] { string.Join("|", offered.Select(l => l.NewBranchKpp + ":" + l.EffectiveReceiverCode + ":" + l.NewBranchName + ":" + (l.Action == ScatterStreamAction.Create))),
                        string.Join("|", rows.Select(r => r.BranchKpp + ":" + (r.ScatterActionValue == ScatterAction.Unknown))),
                        string.Join("|", rows.Where(r => r.DocId != Guid.Empty).Select(r => r.BranchKpp + ":" + (r.ScatterActionValue == ScatterAction.CreateCorrectAndReplace) + ":" + r.Checked)) };
                }
                finally
                {
                    if (branch != null) services.DropStream(branch);   // its branch link and document with it
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// Two open documents of one form, each with a second copy of a repeating sheet holding two repeating rows; that copy deleted
            /// in the first (B2DynamicContainer.DeleteSheet, as «Удалить лист»): the rows the second still has on it.
            /// </summary>
            public int RowsLeftInTheOtherDocumentAfterASheetIsDeleted()
            {
                const string sheet = "010000000000", row = "0100001XXX00";
                string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
                var dc = B2DynamicContainer.Instance;
                try
                {
                    foreach (var doc in new[] { first, second })
                    {
                        dc.AddSheet(doc, sheet);
                        var copy = dc.AddSheet(doc, sheet).ToString();
                        dc.AddRow(doc, sheet, copy, row);
                        dc.AddRow(doc, sheet, copy, row);
                    }
                    dc.DeleteSheet(first, sheet, 1);
                    return dc.GetListElement(second, sheet, row, "1").Count;
                }
                finally
                {
                    dc.RemoveBinding(first);
                    dc.RemoveBinding(second);
                }
            }

            /// <summary>Two documents of one slot: a document with 100 in line 010 and its instance 2 with 10; the seed's ids, then theirs.</summary>
            public Guid[] TwoDocuments()
            {
                var ids = Seed();
                var report = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString());
                report.Bk.SetValue(A, "100", iscreate: true);
                report.SaveReport(false, false, false, false, false);
                B2StandardReport.ClearReport(report.ReportId);
                var doc = Guid.Parse(report.ReportPar.DocId);
                var inst = docs.InstantiateReport(Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(doc)));
                var second = new B2StandardReport(new ReportParams(inst.ToString()));
                second.Bk.SetValue(A, "10", iscreate: true);
                second.SaveReport(false, false, false, false, false);
                B2StandardReport.ClearReport(second.ReportId);
                using (var db = new B2PgDbContext())   // the wizard's legal person of the tax payer and its address, which the print form reads
                    db.Database.ExecuteSqlCommand("insert into b2n_address (id) values (@p0); insert into b2n_legal_person (id, subject_id, reg_address_id, lp_category) " +
                        "select @p0, subject_id, @p0, 0 from b2n_tax_payer where id = @p1", inst, ids[1]);
                return ids.Concat(new[] { doc, inst }).ToArray();
            }

            public void DropTwo(Guid[] all)
            {
                using (var db = new B2PgDbContext())
                {
                    db.Database.ExecuteSqlCommand("delete from b2n_legal_person where id = @p0; delete from b2n_address where id = @p0", all[all.Length - 1]);
                    db.Database.ExecuteSqlCommand("delete from b2n_document where id = @p0", all[all.Length - 1]);
                }
                Drop(all.Take(all.Length - 2).ToArray(), all[all.Length - 2].ToString());
            }

            /// <summary>
            /// The slot list's group commands on the two documents, as NavigatorForm's OperationGroupCommand runs them (020's
            /// OperationGroupManager.GroupOperationShow, on the desktop's side): the group form's OK pressed for «ready» (head «from the stream»),
            /// «submitted» and print; the stored statuses and signing dates after each, the refreshes published, and the pages of the group
            /// print window (what its preview shows).
            /// </summary>
            public string[] GroupOperations(Guid[] group)
            {
                if (!ServiceLocator.IsLocationProviderSet)
                {
                    var container = new UnityContainer();
                    container.RegisterInstance(new EventAggregator());
                    var locator = new UnityServiceLocator(container);
                    ServiceLocator.SetLocatorProvider(() => locator);
                }
                var refreshed = new List<NavigatorItemType>();
                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<DrasaVex.Client.Main.Controller.Event.B2NodeChildRefreshEvent>().Subscribe(e => refreshed.Add(e.ItemType));
                var manager = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.Forms.OperationGroup.OperationGroupManager", true);
                var r = new List<string>();
                var pressed = new HashSet<Form>();
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !pressed.Contains(f)).ToList())
                            if (f.GetType().Name == "OperationGroup")
                            {
                                pressed.Add(f);
                                var head = (DevExpress.XtraEditors.ComboBoxEdit)f.Controls.Find("cbHead", true)[0];
                                if (head.Enabled) head.SelectedIndex = 0;
                                var ok = (DevExpress.XtraEditors.SimpleButton)f.Controls.Find("btnOK", true)[0];
                                f.BeginInvoke(new Action(() => { try { ok.PerformClick(); } catch (Exception ex) { r.Add(ex.GetBaseException().ToString()); f.Close(); } }));   // after this tick: Mono fires no tick while one runs, and print opens its window inside; Mono drops what a BeginInvoke throws, which left the form open
                            }
                            else if (f is DrasaVex.Client.PrintDoc.Visual.CreateGroupXtra && f.Controls.Find("theMessage", true)[0].Text.StartsWith("Сформировано"))
                            {
                                pressed.Add(f);
                                var rows = (System.Data.DataTable)((DevExpress.XtraGrid.GridControl)f.Controls.Find("theListView", true)[0]).DataSource;
                                foreach (System.Data.DataRow row in rows.Rows)
                                {
                                    var pages = new RENBERIO.Report.Report();
                                    pages.InitReportFromSwapFolder((string)row["Path"]);
                                    var page = pages.Pages(1);
                                    r.Add((string)row["CountPageInReport"] + ":" + string.Join(" ", Enumerable.Range(0, page.Count).Select(i => page[i].Text)));
                                }
                                ((DevExpress.XtraEditors.SimpleButton)f.Controls.Find("theClose", true)[0]).PerformClick();
                            }
                            else if (f.GetType().Name == "OverSharingForm")
                            {
                                pressed.Add(f);
                                r.Add("sharing refused");
                                f.Close();
                            }
                    };
                    timer.Start();
                    foreach (var op in new[] { OperationGroupTypeEnum.ChangeStatusReady, OperationGroupTypeEnum.ChangeStatusSend, OperationGroupTypeEnum.Print })
                    {
                        manager.GetMethod("GroupOperationShow").Invoke(null, new object[] { op, null, group.ToList(), null, TreeContainerNodeTypes.None });
                        using (var db = new B2PgDbContext())
                            r.Add(string.Join(",", group.Select(g => db.B2NDocument.Find(g)).Select(g => g.Status + (g.SigningDate.HasValue ? "+date" : ""))));
                    }
                }
                foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                r.Add(string.Join(",", refreshed.Distinct()));
                return r.ToArray();
            }

            /// <summary>«Изменить статус по ТКС» → «Принят» + «Сдан» as OuterTKS stores it, then the slot's correction.</summary>
            public string[] Correction()
            {
                var ids = Seed();
                string docId = null;
                Guid corr = Guid.Empty;
                try
                {
                    docId = NewDocument(ids);
                    DrasaVex.Domain.SQLCommand.DML.DMLCommand.Execute("update B2N_DOCUMENT set STATUS=3 where ID = '" + docId + "'");
                    var slot = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse(docId)));
                    corr = docs.CorrectReport(slot, false);
                    using (var db = new B2PgDbContext())
                        return new[] { (slot.DocStatus == DocumentStatus.Passed && slot.CanCorrect).ToString(), db.B2NDocument.Find(corr).CorrectionNumber.ToString() };
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand("delete from b2n_document where id = @p0", corr);
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// A favourite document opened (the favourites panel's «Открыть»): the navigator places its period's slot list (020's
            /// ReportSlotListViewModel, the list loading its rows in its own Load), then publishes FavoriteJerkSlotEvent with the document;
            /// the row the list then stands on (its binding source's current row).
            /// </summary>
            public string FavouriteOpensOnItsDocument()
            {
                var ids = Seed();
                string docId = null;
                var desktop = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe"));
                using (var form = new Form())
                {
                    try
                    {
                        docId = NewDocument(ids);
                        var criteria = new NavigatorReportSlotByPeriodCriteria(ids[0], ids[5], null, false, Guid.Empty, null, ids[5], false,
                            NavigatorItemType.Quarter, false, NavigatorSlotSortTypeEnum.TaxPayerName, false);
                        dynamic list = Activator.CreateInstance(desktop.GetType("DrasaVex.Client.Desktop.Navigator.ReportSlotListViewModel", true),
                            criteria, Guid.NewGuid(), new DevExpress.XtraBars.PopupMenu());
                        form.Show();
                        form.Controls.Add(list);
                        list.SubscibeToEvents();
                        var jerk = desktop.GetType("DrasaVex.Client.Desktop.Events.FavoriteJerkSlotEvent", true);
                        dynamic args = Activator.CreateInstance(desktop.GetType("DrasaVex.Client.Desktop.Events.FavoriteJerkSlotEventArgs", true));
                        args.DocumentId = Guid.Parse(docId);
                        dynamic ev = typeof(EventAggregator).GetMethod("GetEvent").MakeGenericMethod(jerk).Invoke(ServiceLocator.Current.GetInstance<EventAggregator>(), null);
                        ev.Publish(args);
                        for (var i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        list.UnsubscribeFromEvents();
                        return ((NavigatorReportSlotInfo)list.Bs.Current).DocumentId + "|" + docId;
                    }
                    finally { Drop(ids, docId); }
                }
            }

            /// <summary>
            /// The editor's window built as the navigator opens a document (B2DocumentManager.CreateFormDocument), shown, and built again
            /// and shown while it stays open; then the first one's bottom panel opened and closed, as a check's result shows and hides it.
            /// </summary>
            public string[] OpenTwice()
            {
                var ids = Seed();
                string docId = null;
                var forms = new List<Form>();
                try
                {
                    docId = NewDocument(ids);
                    ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<INewEvent, ExcelImportTests.Side.Events>();
                    forms.Add((Form)docs.CreateFormDocument(Guid.Parse(docId)));
                    forms[0].Show();
                    forms.Add((Form)docs.CreateFormDocument(Guid.Parse(docId)));
                    forms[1].Show();
                    ((Client.Main.Controller.UserInterface.FormDocument)forms[0]).OpenClosePanel(false);
                    ((Client.Main.Controller.UserInterface.FormDocument)forms[0]).OpenClosePanel(true);
                    return forms.Select(f => f.Text).ToArray();
                }
                finally
                {
                    forms.ForEach(f => f.Close());
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// The editor's window opened as the navigator opens it, in the main window, and shown: whether its first sheet is activated, as
            /// it must be for the main window's menu to be set for the document (the sheet's binding registers its commands and hands itself
            /// to the main window, whose Menu_Set then runs).
            /// </summary>
            public bool FirstSheetActiveOnOpening()
            {
                var ids = Seed();
                string docId = null;
                var main = new Form { IsMdiContainer = true };
                try
                {
                    docId = NewDocument(ids);
                    ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<INewEvent, ExcelImportTests.Side.Events>();
                    DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
                    main.Show();
                    var form = (Form)docs.CreateFormDocument(Guid.Parse(docId), main);
                    form.Show();
                    Application.DoEvents();
                    return DocumentCommands.FindCommand.RegisteredCommands.Count == 1;
                }
                finally
                {
                    main.Close();
                    Drop(ids, docId);
                }
            }

            /// <summary>
            /// Two windows of a document in the main window (020 MainForm), as the navigator opens them, each brought in turn to the front:
            /// chosen from Окна ▸ «Список окон», or clicked into while behind (the X11 driver hands the window a WM_PARENTNOTIFY of the left
            /// button's press): whether the main menu's «Закрыть» (DocumentCommands.ExitCommand) then closes that one.
            /// </summary>
            public bool[] BroughtToTheFront(bool click)
            {
                var ids = Seed();
                string docId = null;
                Form main = null;
                try
                {
                    docId = NewDocument(ids);
                    ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<INewEvent, ExcelImportTests.Side.Events>();
                    Csla.ApplicationContext.ClientContext.SetNeedLogEvent(false);   // as the bootstrapper fills them before the main window
                    Csla.ApplicationContext.LocalContext.SetGnivcTesterInstalled(false);
                    main = (Form)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.MainForm", true), new object[] { new string[0] });
                    main.Show();
                    var docs2 = new[] { docs.CreateFormDocument(Guid.Parse(docId), main), docs.CreateFormDocument(Guid.Parse(docId), main) }
                        .Cast<Client.Main.Controller.UserInterface.FormDocument>().ToArray();
                    foreach (var d in docs2) d.Show();
                    IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Concat(new[] { x }));
                    ToolStripMenuItem Open(ToolStripItemCollection items, string text)
                    {
                        var item = items.OfType<ToolStripMenuItem>().First(m => m.Text == text);
                        item.ShowDropDown();
                        return item;
                    }
                    var menu = All(main).OfType<MenuStrip>().First(m => m.FindForm() == main).Items;
                    return docs2.Select(d =>
                    {
                        if (click) typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(d, new object[] { Message.Create(d.Handle, 0x210, (IntPtr)0x201, IntPtr.Zero) });
                        else Open(Open(menu, "Окна").DropDownItems, "Список окон").DropDownItems[Array.IndexOf(main.MdiChildren, d)].PerformClick();
                        Application.DoEvents();
                        return DocumentCommands.ExitCommand.RegisteredCommands.SequenceEqual(new[] { d.ExitDocumentCommand });
                    }).ToArray();
                }
                finally
                {
                    foreach (var f in main?.MdiChildren ?? new Form[0]) f.Close();   // the main window's own closing asks the user
                    main?.Dispose();
                    Drop(ids, docId);
                }
            }

            static readonly System.Reflection.Assembly Desktop020 = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe"));

            /// <summary>A navigator list (020 NavigatorForm's details pane) shown in a window of its own; its grid's view.</summary>
            static DevExpress.XtraGrid.Views.Grid.GridView Show(Form form, Control list)
            {
                list.Dock = DockStyle.Fill;
                form.Controls.Add(list);
                form.Show();
                Application.DoEvents();
                return (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)list.Controls.Find("gridControl", true)[0]).MainView;
            }

            /// <summary>
            /// The period's slot list (020 ReportSlotListViewModel) with its last row focused, reloaded as the navigator does after a delete
            /// (RefreshData) once that row's document, a second instance, is deleted (B2StandardReport.DeleteReport, as B2DocumentManager.DeleteReport does): rows, focus, position.
            /// </summary>
            public string[] SlotListAfterDelete()
            {
                var ids = Seed();
                string docId = null;
                Guid inst = Guid.Empty;
                try
                {
                    docId = NewDocument(ids);
                    inst = docs.InstantiateReport(Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse(docId))));
                    var criteria = new NavigatorReportSlotByPeriodCriteria(ids[0], ids[5], null, false, Guid.Empty, null, ids[5], false, NavigatorItemType.Quarter, false, NavigatorSlotSortTypeEnum.TaxPayerName, false);
                    using (var form = new Form())
                    {
                        var list = (Control)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.ReportSlotListViewModel", true), criteria, Guid.NewGuid(), null);
                        var view = Show(form, list);
                        var before = view.RowCount;
                        view.FocusedRowHandle = before - 1;
                        B2StandardReport.DeleteReport(inst.ToString());
                        list.GetType().GetMethod("RefreshData").Invoke(list, null);
                        var bs = (BindingSource)list.GetType().GetProperty("Bs").GetValue(list);
                        return new[] { (before - view.RowCount).ToString(), (view.FocusedRowHandle == view.RowCount - 1).ToString(), (bs.Current == view.GetFocusedRow()).ToString() };
                    }
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand("delete from b2n_document where id = @p0", inst);
                    Drop(ids, docId);
                }
            }

            /// <summary>A left click on the first cell of the period's slot list (020 ReportSlotListViewModel) in a narrow window: the list's horizontal scroll offset after it.</summary>
            public int SlotListScrollAfterAClick()
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    var criteria = new NavigatorReportSlotByPeriodCriteria(ids[0], ids[5], null, false, Guid.Empty, null, ids[5], false, NavigatorItemType.Quarter, false, NavigatorSlotSortTypeEnum.TaxPayerName, false);
                    using (var form = new Form { Width = 500, Height = 300 })
                    {
                        Show(form, (Control)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.ReportSlotListViewModel", true), criteria, Guid.NewGuid(), null));
                        var rows = form.Controls[0].Controls.Find("gridControl", true)[0].Controls.OfType<DataGridView>().Single();
                        var cell = rows.GetCellDisplayRectangle(rows.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, 0, false);
                        var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                        foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rows, new object[] { click });
                        for (var i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        return rows.HorizontalScrollingOffset;
                    }
                }
                finally { Drop(ids, docId); }
            }

            /// <summary>A right click on a row's cell in the tax payer's stream list (020 ReportStreamListViewModel): whether its menu opens.</summary>
            public bool StreamListMenuFromACell()
            {
                var ids = Seed();
                try
                {
                    var criteria = new DrasaVex.Domain.NavigatorReportStream.Criteria.NavigatorReportStreamCriteria(ids[1], Guid.Empty, Guid.Empty, Guid.Empty, false, false, false,
                        NavigatorItemType.AllReportStreams, DrasaVex.Domain.Enums.Navigator.NavSortType.ByName, true, false);
                    var menu = new DevExpress.XtraBars.PopupMenu();
                    var opened = false;
                    menu.BeforePopup += (s, e) => { opened = true; e.Cancel = true; };
                    using (var form = new Form { Width = 800, Height = 400 })
                    {
                        var list = (Control)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.ReportStreamListViewModel", true), criteria, Guid.NewGuid(), menu, null);
                        Show(form, list);
                        var grid = list.Controls.Find("gridControl", true)[0];
                        var rows = grid.Controls.OfType<DataGridView>().Single();
                        var cell = rows.GetCellDisplayRectangle(rows.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Width > 20).Index, 0, false);
                        var click = new MouseEventArgs(MouseButtons.Right, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                        foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rows, new object[] { click });
                    }
                    return opened;
                }
                finally { Drop(ids, null); }
            }

            /// <summary>A right click on a cell of the tax payers' list (020 TaxPayerListViewModel): whether the navigator's menu opens.</summary>
            public bool TaxPayerListMenuFromACell()
            {
                var ids = Seed();
                try
                {
                    var criteria = new DrasaVex.Domain.NavigationTreeItem.Criteria.NavTreeDefaultCriteria(Guid.Empty, Guid.Empty, false, false,
                        DrasaVex.Domain.Enums.Navigator.NavSortType.ByName, true, DrasaVex.Domain.Enums.Navigator.NavSortType.ByName, true, DrasaVex.Domain.Enums.Navigator.NavSortType.ByName, true, false);
                    var menu = new DevExpress.XtraBars.PopupMenu();
                    var opened = false;
                    menu.BeforePopup += (s, e) => { opened = true; e.Cancel = true; };
                    using (var form = new Form { Width = 800, Height = 400 })
                    {
                        var list = (Control)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.TaxPayerListViewModel", true), criteria, Guid.NewGuid(), menu, null);
                        Show(form, list);
                        var rows = list.Controls.Find("gridControl", true)[0].Controls.OfType<DataGridView>().Single();
                        var cell = rows.GetCellDisplayRectangle(rows.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Width > 20).Index, 0, false);
                        var click = new MouseEventArgs(MouseButtons.Right, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                        foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rows, new object[] { click });
                    }
                    return opened;
                }
                finally { Drop(ids, null); }
            }

            /// <summary>
            /// The tax payer's document list (020 TreeContainerForm, the navigator's Ctrl+F10) as wide as the main window's MDI area at its
            /// default size, its grid as high as its header and rows and a pixel more (no room left for a horizontal scroll bar): the grid's
            /// paints in 2 s. Bounded: the 200th paint makes the window higher, which ends an endless repaint.
            /// </summary>
            public int DocumentListPaints()
            {
                var ids = Seed();
                try
                {
                    dynamic opts = Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerOptions", true));
                    opts.FormType = TreeContainerNodeTypes.TreeTaxPayer;
                    opts.TaxPayerId = ids[1];
                    using (var form = (Form)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerForm", true), (object)opts))
                    {
                        form.ClientSize = new System.Drawing.Size(1020, 649);
                        form.Show();
                        Application.DoEvents();
                        var rows = form.Controls.Find("gcOP", true)[0].Controls.OfType<DataGridView>().Single();
                        form.Height += rows.ColumnHeadersHeight + rows.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 1 - rows.Height;
                        var paints = 0;
                        rows.Paint += (s, e) => { if (++paints == 200) form.Height += 100; };
                        for (var i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        return paints;
                    }
                }
                finally { Drop(ids, null); }
            }

            /// <summary>
            /// The developer menu's Doc Forms item opening 99026 in test mode (MainForm.biReportList_ListItemClick's parameters, no stored
            /// document): the window shown, its commands registered as the main window does and asked whether they can run.
            /// </summary>
            public bool[] OpenInTestMode()
            {
                var dir = Application.StartupPath + "\\";
                var paths = DrasaVex.Core.Properties.Settings.Default;
                var rp = new ReportParams { IsNew = true, IsTestMode = true, MainTemplate = dir + paths.MainTemplatePath + "\\" + Form + ".xml",
                    AddTemplate = dir + paths.AddTemplatePath + "\\" + Form + "_B2N.xml",
                    DocTypeId = Guid.Empty.ToString(), TaxPayerId = Guid.Empty.ToString(), DocFormNum = Form };
                DrasaVex.Domain.Security.ContextDictionaryExtensions.SetGnivcTesterInstalled(Csla.ApplicationContext.LocalContext, false);   // as 020's Bootstrapper finds it on this machine
                var form = new Client.Main.Controller.UserInterface.FormDocument(new B2StandardReport(rp));
                try
                {
                    form.Show();
                    form.RegisterReportCommands();
                    var r = new[] { form.CheckByGnivcTesterCommand, form.SaveDocumentCommand, form.SaveAndExitDocumentCommand, form.PrintDocumentCommand,
                        form.PilotExportToXmlCommand, form.RawImportToDocCommand, form.RawExportDocCommand }.Select(c => c.CanExecute()).ToArray();
                    form.Close();   // a test-mode document closes without asking to save it
                    return r;
                }
                finally { form.Dispose(); }
            }

            /// <summary>The icon column's texts of the stream's year list (020 ReportStreamDetailsViewModel) and of its period's slot list (ReportSlotListViewModel), row by row.</summary>
            public string[] NavigatorIconColumnTexts()
            {
                var ids = Seed();
                try
                {
                    var years = new DrasaVex.Domain.NavigatorReportStreamDetails.Criteria.NavigatorReportStreamDetailsCriteria(ids[0], false, Guid.Empty, Guid.Empty, null, false, false);
                    var slots = new NavigatorReportSlotByPeriodCriteria(ids[0], ids[5], null, false, Guid.Empty, null, ids[5], false, NavigatorItemType.Quarter, false, NavigatorSlotSortTypeEnum.TaxPayerName, false);
                    return new[] { Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.ReportStreamDetailsViewModel", true), years, Guid.NewGuid(), null, null),
                                   Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.ReportSlotListViewModel", true), slots, Guid.NewGuid(), null) }
                        .Select(list => { using (var form = new Form()) { var view = Show(form, (Control)list); return string.Join("|", Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellDisplayText(h, "ImageIndex"))); } }).ToArray();
                }
                finally { Drop(ids, null); }
            }

            /// <summary>
            /// The editor's copy and paste: in the window the navigator opens, line 010's amount copied and pasted onto line 020's
            /// (the grid binding's commands, which the menus and Ctrl+C/Ctrl+V run), the document saved and read back.
            /// </summary>
            public string[] PasteCell(string a)
            {
                var ids = Seed();
                string docId = null;
                Form form = null;
                try
                {
                    docId = NewDocument(ids, a);
                    ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<INewEvent, ExcelImportTests.Side.Events>();
                    form = (Form)docs.CreateFormDocument(Guid.Parse(docId), isReadonly: false);   // opened for editing, as the navigator opens it
                    form.Show();
                    var reportId = ((DrasaVex.Client.Main.Module.Interface.DocEditor.IFormDocument2)form).ReportID;
                    var grid = B2BindingContainer.Instance.GetBindings(reportId).OfType<B2GridBinding>().Single();
                    grid.GridView.FocusedRowHandle = 0;
                    grid.GridView.FocusedColumn = grid.GridView.VisibleColumns.Last();   // the amount, beside the line's code
                    grid.CopyToClipboardCommand.Execute();
                    grid.GridView.FocusedRowHandle = 1;
                    grid.PasteFromClipboardCommand.Execute();
                    var report = B2StandardReport.GetItem(reportId);
                    var pasted = report.Bk.GetValue(B);
                    report.SaveReport(false, false, false, false, false);
                    var back = new B2StandardReport(new ReportParams(docId));
                    var r = new[] { pasted, back.Bk.GetValue(B) };
                    B2StandardReport.ClearReport(back.ReportId);
                    return r;
                }
                finally
                {
                    form?.Close();
                    Drop(ids, docId);
                }
            }

            /// <summary>A child grid's dialog (BigDataChildGridForm, as ChildGridService fills it) with a cell changed, closed and answered
            /// «Нет» to «Внесённые изменения будут потеряны. Продолжить?»: whether it stays open, and the cell's value.</summary>
            public string ChildGridClosedAnsweringNo()
            {
                var table = new System.Data.DataTable();
                table.Columns.Add("Id", typeof(long));
                table.Columns.Add("Col1");
                table.Rows.Add(-1L, "a");
                var grid = new DevExpress.XtraGrid.GridControl { MainView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView(), DataSource = table };
                using (var form = new DrasaVex.Client.Main.Controller.BigData.Forms.BigDataChildGridForm())
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.AddDataGridControl("Прослеживаемость", grid, null, false, new List<DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn>());
                    form.Show();
                    Application.DoEvents();
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)grid.MainView).SetRowCellValue(0, "Col1", "b");
                    timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.No; };
                    timer.Start();
                    form.Close();   // as its «Выход»
                    timer.Stop();
                    return form.Visible + ":" + table.Rows[0]["Col1"];
                }
            }

            /// <summary>The VAT return's big-data models of form 1084 (026 BigData/Parts): section 9's columns, and the cell of line 180's buyer grid.</summary>
            public string[] VatBigDataGrids()
            {
                var rp = new ReportParams { DocFormNum = "1084" };
                var part9 = DrasaVex.Client.Main.Controller.BigData.Parts.ModelSelector.GetPart("9", "Раздел 9", "", rp);
                var line180 = DrasaVex.Client.Main.Controller.BigData.Parts.ModelSelector.GetGrid("9.1", "Покупатель", "", rp, "180", 7);
                return new[] { part9.Controls.OfType<DrasaVex.Client.Main.ViewModel.BigData.B2BigGrid>().Single().BandColumns.Count.ToString(), line180.CellId.ToString() };
            }

            /// <summary>The VAT return's check of section 9's total (B2BaseFunctions.V078_752) with a line of code 06 in section 9 (100 + 10)
            /// and one in section 9.1 (5): the right side it gives.</summary>
            public string VatSectionNineTotal()
            {
                var ids = Seed();
                var report = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], ids[5], ids[6], ids[1], Form, ids[7]).ToString());
                var doc = Guid.Parse(report.ReportPar.DocId);
                try
                {
                    var bf = report.Bc.Bp.Bf;
                    using (var db = new B2PgDbContext())
                    {
                        report.ReportPar.DbName = db.Database.SqlQuery<string>("select current_schema()").Single();
                        int Part(string code, short[] cols, string[] cells) => db.Database.SqlQuery<int>("with p as (insert into b2n_big_data_part (code, document_id) values (@p0, @p1) returning id), " +
                            "r as (insert into b2n_big_data_row (part_id) select id from p returning id, part_id), " +
                            "c as (insert into b2n_big_data_cell (row_id, col_num, cell_value) select r.id, v.n, v.v from r, unnest(@p2, @p3) v(n, v)) select part_id from r", code, doc, cols, cells).Single();
                        bf.Id9 = Part("9", new short[] { 2, 22, 23 }, new[] { "06", "100", "10" });
                        bf.Id91 = Part("9.1", new short[] { 2, 27 }, new[] { "06", "5" });
                    }
                    bf.V078_752(new B2Checkup { ExpressL = "0" }, out var left, out var right);
                    B2StandardReport.ClearReport(report.ReportId);
                    return right;
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand("delete from b2n_big_data_cell where row_id in (select r.id from b2n_big_data_row r join b2n_big_data_part p on p.id = r.part_id where p.document_id = @p0); " +
                            "delete from b2n_big_data_row where part_id in (select id from b2n_big_data_part where document_id = @p0); delete from b2n_big_data_part where document_id = @p0", doc);
                    Drop(ids, null);
                }
            }

            /// <summary>The CRS rules of a control person (CrsConverterF8Rules.VerifyAccControlPerson) on a new contract's account whose
            /// person has the TIN XX for each reason given: whether rule 7.32 refuses it.</summary>
            public bool[] CrsRule732(params string[] reasons)
            {
                var ids = Seed();   // a new 716 (2025) of the stream, as ExcelImportTests.CrsExport's; its rules built as the document's check builds them
                var report = B2StandardReport.GetItem(docs.CreateNewDocument(ids[0], new Guid("00000000-0000-0000-0002-202500000016"), new Guid("8E2CEBF7-3D28-468F-BD6B-AAC5A13F5A43"), ids[1], "716", new Guid("639365BC-9DBB-4F81-ACA1-27B02760AE29")).ToString());
                try
                {
                    var rules = new DrasaVex.Client.Main.Controller.Crs.CrsConverterF8Rules(report.ReportPar);
                    return reasons.Select(reason => rules.VerifyAccControlPerson(1, new DrasaVex.Domain.CrsDocument.Edit.CrsSheetEdit { CategoryAcc = "2.0",
                        ControlPersons = new DrasaVex.Domain.CrsDocument.Edit.CrsControlPersonEditList { new DrasaVex.Domain.CrsDocument.Edit.CrsControlPersonEdit { Id = "DE/XX", ReasonNoId = reason } } })
                        .Any(e => e[0] == "7.32")).ToArray();
                }
                finally { B2StandardReport.ClearReport(report.ReportId); Drop(ids, null); }
            }

            /// <summary>Ctrl+V in a child grid's dialog on its one amount row, of two copied lines whose second is no number: the amounts after it.</summary>
            public string ChildGridPastedPastItsLastRow()
            {
                var table = new System.Data.DataTable();
                table.Columns.Add("Id", typeof(long));
                table.Columns.Add("Col1", typeof(decimal));
                table.Rows.Add(-1L, 1m);
                var grid = new DevExpress.XtraGrid.GridControl { MainView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView(), DataSource = table };
                var amount = new DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn { FieldName = "Col1", Properties = new DrasaVex.Client.Main.ViewModel.AllProperties.B2BigColProperties { Type = DrasaVex.Client.Main.ViewModel.Enums.CellTypeEnum.Decimal } };
                using (var form = new DrasaVex.Client.Main.Controller.BigData.Forms.BigDataChildGridForm())
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.AddDataGridControl("Прослеживаемость", grid, null, false, new List<DrasaVex.Client.Main.ViewModel.BigData.B2BigGridBandColumn> { amount });
                    form.Show();
                    Application.DoEvents();
                    var view = (DevExpress.XtraGrid.Views.Base.ColumnView)grid.MainView;
                    view.Columns["Id"].Visible = false;
                    view.FocusedRowHandle = 0;
                    view.FocusedColumn = view.Columns["Col1"];
                    Clipboard.SetText("5\r\nabc");
                    timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.DialogResult = DialogResult.OK; };
                    timer.Start();
                    form.GetType().GetMethod("GridControl1OnProcessGridKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(form, new object[] { grid, new KeyEventArgs(Keys.Control | Keys.V) });
                    timer.Stop();
                    form.DialogResult = DialogResult.OK;
                    return string.Join(",", table.Rows.Cast<System.Data.DataRow>().Select(r => r["Col1"]));
                }
            }

            /// <summary>A click on «Все комплекты отчетности» ▸ «Отчетность в ФНС» in the navigator (020 NavigatorForm): whether its details list the stream.</summary>
            public bool NavigatorGroupListsItsStreams()
            {
                var ids = Seed();
                try
                {
                    using (var nav = (Form)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Navigator.NavigatorForm", true)))
                    {
                        nav.Show();
                        Application.DoEvents();
                        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                        var tree = (DevExpress.XtraTreeList.TreeList)nav.GetType().GetField("NavigationTree", flags).GetValue(nav);
                        tree.FocusedNode = tree.FindNode(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.FnsReports);
                        var list = ((Control)nav.GetType().GetField("NavigatorDetails", flags).GetValue(nav)).Controls[0];
                        return (list.GetType().GetProperty("Bs")?.GetValue(list) as BindingSource)?.List.OfType<DrasaVex.Domain.NavigatorReportStream.Info.NavigatorReportStreamInfo>().Any(s => s.Id == ids[0]) == true;
                    }
                }
                finally { Drop(ids, null); }
            }

            /// <summary>The tax payer's document list (020 TreeContainerForm, Ctrl+F10) with a document: each row's texts of its icon and F7/F8/F9 columns.</summary>
            public string DocumentListIconTexts()
            {
                var ids = Seed();
                string docId = null;
                try
                {
                    docId = NewDocument(ids);
                    dynamic opts = Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerOptions", true));
                    opts.FormType = TreeContainerNodeTypes.TreeTaxPayer;
                    opts.TaxPayerId = ids[1];
                    using (var form = (Form)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerForm", true), (object)opts))
                    {
                        form.Show();
                        var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)form.Controls.Find("gcOP", true)[0]).MainView;
                        for (var i = 0; i < 100 && view.RowCount == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        return string.Join(";", Enumerable.Range(0, view.RowCount).Select(h =>
                            string.Join("|", new[] { "ImageIndex", "CalcStatus", "CheckStatus", "XsdCheckStatus" }.Select(f => view.GetRowCellDisplayText(h, f)))));
                    }
                }
                finally { Drop(ids, docId); }
            }

            /// <summary>
            /// The tax payer's document list (020 TreeContainerForm, the navigator's Ctrl+F10) shown, and each command run on its rows: the
            /// windows the command opened, by type (a timer closes the modal ones: the group form, a message, the licence notice), and of a
            /// document window it left open whether it is read-only. A window that press gives a button has it pressed once instead.
            /// </summary>
            string[] OnTheDocumentList(Guid taxPayer, Func<Form, DevExpress.XtraGrid.Views.Grid.GridView, DrasaVex.Domain.DocumentGroup.Info.DocumentGroupInfo[], Action[]> commands,
                Func<Form, DevExpress.XtraEditors.SimpleButton> press = null)
            {
                var pressed = new Dictionary<Form, int>();
                dynamic opts = Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerOptions", true));
                opts.FormType = TreeContainerNodeTypes.TreeTaxPayer;
                opts.TaxPayerId = taxPayer;
                var opened = new List<string>();
                using (var list = (Form)Activator.CreateInstance(Desktop020.GetType("DrasaVex.Client.Desktop.Forms.TreeContainer.TreeContainerForm", true), (object)opts))
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var modal = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
                        foreach (var f in modal)
                        {
                            if (pressed.ContainsKey(f) && (f != modal.Last() || ++pressed[f] < 50)) continue;   // a pressed window closes itself (one left 10 s is closed)
                            opened.Add(f.GetType().Name);
                            var ok = pressed.ContainsKey(f) ? null : press?.Invoke(f);
                            if (ok != null) { pressed[f] = 0; f.BeginInvoke(new Action(() => { try { ok.PerformClick(); } catch (Exception ex) { opened.Add(ex.GetBaseException().Message); f.Close(); } })); }
                            else f.Close();   // after this tick (Mono fires no tick while one runs, and drops what a BeginInvoke throws)
                        }
                    };
                    list.Show();
                    timer.Start();
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)list.Controls.Find("gcOP", true)[0]).MainView;
                    var rows = Enumerable.Range(0, view.RowCount).Select(h => (DrasaVex.Domain.DocumentGroup.Info.DocumentGroupInfo)view.GetRow(h)).ToArray();
                    return commands(list, view, rows).Select(run =>
                    {
                        opened.Clear();
                        run();
                        foreach (var f in Application.OpenForms.OfType<Client.Main.Controller.UserInterface.FormDocument>().ToList())
                        {
                            opened.Add("FormDocument:" + f.Report?.ReportPar.Readonly);
                            f.Close();
                        }
                        return string.Join(",", opened);
                    }).ToArray();
                }
            }

            static object Call(Form list, string method, params object[] args) =>
                list.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, args);

            /// <summary>The list's print, F8 and group delete (its menu's items, OnPrintCommnand, VerifyKS, OnDeleteDocsCommand) with its rows selected.</summary>
            public string[] ListCommands(Guid taxPayer) => OnTheDocumentList(taxPayer, (list, view, rows) =>
                new[] { "OnPrintCommnand", "VerifyKS", "OnDeleteDocsCommand" }.Select(m => (Action)(() => { view.SelectAll(); Call(list, m); })).ToArray());

            /// <summary>
            /// The document moved to the fourth quarter of 2025, as an older document stands, then the list's «Редактировать документ» on it and
            /// «Создать документ» on the third quarter's row without a document (both OpenForm).
            /// </summary>
            public string[] OlderPeriodFromTheList(Guid[] ids, string docId)
            {
                Guid[] periods;
                var stream = ids[0];
                using (var db = new B2PgDbContext())
                {
                    periods = new[] { new DateTime(2025, 12, 31), new DateTime(2025, 9, 30) }.Select(end => db.B2NVNavReportSlot.First(s => s.ReportStreamId == stream && s.DocFormNum == Form && s.PeriodEndDate == end).ReportPeriodId.Value).ToArray();
                    db.Database.ExecuteSqlCommand("update b2n_document set report_period_id = @p0 where id = @p1", periods[0], Guid.Parse(docId));
                }
                return OnTheDocumentList(ids[1], (list, view, rows) => new Action[] {
                    () => Call(list, "OpenForm", rows.Single(r => r.DocumentId == Guid.Parse(docId)), false),
                    () => Call(list, "OpenForm", rows.Single(r => r.DocumentId == null && r.PeriodId == periods[1]), false) });
            }

            /// <summary>
            /// A command of the list's row menu (by its method and argument) on its rows, the group form's OK pressed (head «from the
            /// stream» where it asks for signers) and the export options' (their folder given): per run the windows it opened, then the
            /// document's stored status and XSD check status.
            /// </summary>
            public string[] ThroughTheGroupForm(Guid taxPayer, Guid docId, string folder, string method, params object[] args)
            {
                var stored = new List<string>();
                var opened = OnTheDocumentList(taxPayer, (list, view, rows) => args.DefaultIfEmpty().Select(a => (Action)(() =>
                {
                    view.SelectAll();
                    Call(list, method, args.Length == 0 ? new object[0] : new[] { a });
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "OperationGroupProcForm").ToList()) f.Close();
                    using (var db = new B2PgDbContext()) { var doc = db.B2NDocument.Find(docId); stored.Add(doc.Status + ":" + doc.XsdCheckStatus); }
                })).ToArray(), f =>
                {
                    var head = f.Controls.Find("cbHead", true).OfType<DevExpress.XtraEditors.ComboBoxEdit>().FirstOrDefault();
                    if (head?.Enabled == true) head.SelectedIndex = 0;
                    var export = f.Controls.Find("theExportFolder", true).FirstOrDefault();
                    if (export != null) export.Text = folder;
                    return (DevExpress.XtraEditors.SimpleButton)f.Controls.Find(f.GetType().Name == "OperationGroup" ? "btnOK" : export != null ? "theOK" : "-", true).FirstOrDefault();
                });
                return opened.Zip(stored, (o, s) => o + "|" + s).ToArray();
            }

            /// <summary>
            /// A double click (gvOP_DoubleClick, the mouse over the row) on the seed's row of the third quarter of 2025, which has no document (the
            /// base mode's answer there is fixed; on the seed's own slot it turns on the other streams in the database).
            /// </summary>
            public string[] DoubleClickOnARowWithoutADocument(Guid[] ids) => OnTheDocumentList(ids[1], (list, view, rows) => new Action[] { () =>
            {
                Guid stream = ids[0], older;
                DateTime end = new DateTime(2025, 9, 30);
                using (var db = new B2PgDbContext())
                    older = db.B2NVNavReportSlot.First(s => s.ReportStreamId == stream && s.DocFormNum == Form && s.PeriodEndDate == end).ReportPeriodId.Value;
                view.FocusedRowHandle = Array.FindIndex(rows, r => r.DocumentId == null && r.PeriodId == older);
                var grid = view.GridControl.Controls.OfType<DataGridView>().Single();
                var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, view.FocusedRowHandle, false);
                Cursor.Position = grid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                Call(list, "gvOP_DoubleClick", view, EventArgs.Empty);
            } });
        }

        readonly Domain d;
        public CalculateTests(Domain domain) { d = domain; }

        [Fact]
        public void TheSlotListGoesOnAfterTheDocumentOfItsFocusedLastRowIsDeleted()
        {
            var r = d.Server.SlotListAfterDelete();
            Assert.Equal("1", r[0]);                            // the second instance's row went
            Assert.Equal("True", r[1]);                         // the focus moved to the new last row
            Assert.Equal("True", r[2]);                         // and the list's position with it (it stayed past the shorter list: "list position")
        }

        [Fact]
        public void ASlotListRowClickedKeepsTheListScrolledToItsLeft()
        {
            Assert.Equal(0, d.Server.SlotListScrollAfterAClick());   // the focus stepped to the far «ДО сохранён» column and scrolled to it
        }

        [Fact]
        public void ARightClickOnAStreamRowsCellOpensTheNavigatorsMenu()
        {
            Assert.True(d.Server.StreamListMenuFromACell());
        }

        [Fact]
        public void ARightClickOnATaxPayerRowsCellOpensTheNavigatorsMenu()
        {
            Assert.True(d.Server.TaxPayerListMenuFromACell());
        }

        [Fact]
        public void TheTaxPayersDocumentListSettlesAtTheMainWindowsSize()
        {
            Assert.InRange(d.Server.DocumentListPaints(), 1, 20);   // its grid's scroll bars flipped on and off: it painted without end
        }

        [Fact]
        public void TheNavigatorsIconColumnsShowNoNumbers()
        {
            // a value no item of the column's image combo has shows nothing: the year rows' icon (101) showed «101», the empty slot's (10) «10»
            Assert.Equal(new[] { "||", "||" }, d.Server.NavigatorIconColumnTexts());
        }

        [Fact]
        public void TheSlotListsDocumentRowOffersItsCommandsAndANewInstanceIsNumberTwo()
        {
            var r = d.Server.SlotCommands();
            Assert.Equal("True", r[0]);                         // a ReportSlot row: the kind the ready/submitted/new-instance items ask for
            Assert.Equal("True", r[1]);                         // a workflow file is loaded: view/export are offered
            Assert.Equal(Form, r[2]);                           // the signing dialog's document (021's DocumentLightEditFactory)
            Assert.Equal("2", r[3]);                            // createdocument writes the instance number asked
        }

        [Fact]
        public void TheFormVersionIsChangedToTheEarlierOneAndBackToTheActualOne()
        {
            var r = d.Server.FormVersion();
            Assert.Equal("2", r[0]);                            // 039 ships an earlier version of 99026
            Assert.Equal("True:False:True", r[1]);              // the document on it: not actual for its period, marked for the notice on opening
            Assert.Equal("True", r[2]);
        }

        [Fact]
        public void TheHeadsPropertyTaxNamesTwoBranchesForTheBranchWizards()
        {
            var r = d.Server.Branches();
            Assert.Equal("770102001:7701:ОП 0:True|770103001:7701:ОП 1:True", r[0]);   // both sheets of section 2 stored and read
            Assert.Equal("770102001:True|770103001:True", r[1]);   // no branch stream yet to post to
        }

        [Fact]
        public void APostingWizardRowThatOffersACorrectionOfAConfirmedBranchDocumentCreatesIt()
        {
            Assert.Equal("770102001:True:True", d.Server.Branches(DocumentStatus.Confirmed)[2]);   // checked, but its action was to do nothing
        }

        [Fact]
        public void APostingWizardListsABranchDocumentReadyToSubmitAndOffersASubmittedOnesCorrection()
        {
            Assert.Equal("770102001:False:False", d.Server.Branches(DocumentStatus.Ready)[2]);    // its status image threw: the list failed
            Assert.Equal("770102001:True:False", d.Server.Branches(DocumentStatus.Passed)[2]);   // unticked; ticking its unknown action threw
        }

        [Fact]
        public void DeletingASheetLeavesTheRowsOfAnotherOpenDocument()
        {
            Assert.Equal(2, d.Server.RowsLeftInTheOtherDocumentAfterASheetIsDeleted());   // its rows on that sheet were dropped with the first's
        }

        [Fact]
        public void TwoDocumentsGetReadyThenSubmittedAndPrintThroughTheGroupForm()
        {
            var all = d.Server.TwoDocuments();
            string[] r;
            try { r = d.Client.GroupOperations(all.Skip(all.Length - 2).ToArray()); }
            finally { d.Server.DropTwo(all); }
            Assert.Equal("2+date,2+date", r[0]);                // ready, both signed on the form's date (a document leaving work keeps its signers)
            Assert.Equal("3+date,3+date", r[1]);                // submitted
            Assert.StartsWith("1:", r[2]);                      // the print window built both, with their numbers
            Assert.Contains("100", r[2]);
            Assert.StartsWith("1:", r[3]);
            Assert.Contains(" 10", r[3]);
            Assert.DoesNotContain("100", r[3]);
            Assert.Equal("3+date,3+date", r[4]);                // printing changes no status
            Assert.Contains(NavigatorItemType.ReportSlot.ToString(), r[5].Split(','));   // the refresh the slot list reloads on
        }

        [Fact]
        public void AnAcceptedDocumentIsCorrectedWithCorrectionNumberOne()
        {
            var r = d.Server.Correction();
            Assert.Equal("True", r[0]);                         // stored «Сдан» (3): the status the navigator offers a correction at
            Assert.Equal("1", r[1]);
        }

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
        public void ClearingOneDocumentKeepsTheDynamicSheetsOfAnotherOpenOne()
        {
            Assert.Equal(1, d.Server.DynamicsOfAnotherDocumentAfterAClear());
        }

        [Fact]
        public void TheDocumentSearchOffersTheFormAndFindsTheDocument()
        {
            var r = d.Server.Search();
            Assert.Equal("1", r[0]);      // one row per document type
            Assert.Equal(r[2], r[1]);
        }

        [Fact]
        public void AConsistentDocumentPassesTheCheck()
        {
            var r = d.Server.CalculateCheckSave("1500", "-500", "1000");
            Assert.Equal("1000", r[1]);
            Assert.Equal("Success", r[2]);
            Assert.Equal("", r[3]);
        }

        [Fact]
        public void CheckedBeforeCalculatingTheEmptyTotalIsAMismatch()
        {
            var r = d.Server.CalculateCheckSave("100", "23", "124", false);
            Assert.Equal("", r[1]);                            // the form's grid binds the total's cell, empty until calculated
            Assert.Equal("RcError", r[2]);
            Assert.Equal("124=0", r[3]);                        // the empty side counts as 0
            Assert.Equal("", r[4]);
        }

        [Fact]
        public void TheMonthsBetweenTwoDatesCountTwelveForEachWholeYear()
        {
            Assert.Equal("38", d.Server.Formula("DATEDIFF(#m;15.03.2020;14.06.2023)"));
        }

        [Fact]
        public void ARangeOfAnEarlierDocumentsCellsKeepsItsMarkOnEveryCell()
        {
            Assert.Equal("-010000100001;-010000200001", DrasaVex.Client.Main.Controller.Calculate.BaseFunctions.B2BaseFunctions.ExtractList("-/1/1-2/1"));
        }

        [Fact]
        public void WithoutALicenceTheServerRefusesTheDesktopsCalculation()
        {
            var ids = d.Server.Seed();
            string docId = null;
            try
            {
                docId = d.Server.NewDocument(ids);
                var r = d.Client.MayCalculate(Guid.Parse(docId));
                Assert.Equal("False|Расчет документа доступен только в полнофункциональном режиме.", r);
            }
            finally
            {
                d.Server.Drop(ids, docId);
            }
        }

        [Fact]
        public void TheInterfaceTablesLoadIntoTheDocumentAndTakeItBack()
        {
            var r = d.Server.InterfaceTables();
            Assert.Equal("99026:1:Готов к загрузке", r[0]);   // the outside system's document for this form, tax payer and period
            Assert.Equal("777", r[1]);                          // its cell in the document's cell 010
            Assert.Equal("1:Выгружен", r[2]);                   // and the document's cell back in the unload tables
        }

        [Fact]
        public void AnExportedXmlFileLoadsIntoADocumentOfTheForm()
        {
            d.Client.Desktop();
            var r = d.Client.ExchangeXml("4321");                 // the export and the load ask the server's queries and solver
            Assert.Equal("True:NoError", r[0]);                 // written and accepted by the form's schema
            Assert.Equal("1", r[1]);
            Assert.Equal("4321", r[2]);                         // the file's line 010 in the other document
        }

        [Fact]
        public void AWorkbookTheExcelExportWroteLoadsIntoADocumentOfTheForm()
        {
            var r = d.Server.ExchangeExcel("2468");
            Assert.Equal("True:", r[0]);
            Assert.Equal("2468", r[1]);                         // the workbook's line 010 in the other document
        }

        [Fact]
        public void AFileInTheInternalFormatLoadsIntoTheDocument()
        {
            var r = d.Server.LoadRaw("555");
            Assert.Equal("True:", r[0]);                        // the shipped template read (its column keys were refused before)
            Assert.Equal("555", r[1]);                          // the file's number in the document's line 010
        }

        [Fact]
        public void AFavouriteDocumentOpensOnItsRowOfTheSlotList()
        {
            var r = d.Server.FavouriteOpensOnItsDocument().Split('|');
            Assert.Equal(r[1], r[0]);
        }

        [Fact]
        public void ASecondWindowOfTheDocumentOpensWhileTheFirstStaysOpen()
        {
            var r = d.Server.OpenTwice();
            Assert.StartsWith("99026 - 4 квартал, год 2026", r[0]);   // both windows up, the program going on
            Assert.Equal(r[0], r[1]);
        }

        [Fact]
        public void TheDeveloperMenuOpensAFormInTestModeWithItsStoredDocumentCommandsOff()
        {
            // no GNIVC tester here; save, save-and-close and print are off in test mode; the XML and internal-format exchange need a
            // stored document
            Assert.Equal(new[] { false, false, false, false, false, false, false }, d.Server.OpenInTestMode());
        }

        [Fact]
        public void TheFirstSheetOfAnOpenedDocumentIsActivatedForTheMainMenu()
        {
            Assert.True(d.Server.FirstSheetActiveOnOpening());
        }

        [Fact]
        public void ADocumentChosenFromTheWindowListTakesTheMainMenusCommands()
        {
            d.Client.Desktop();
            Assert.Equal(new[] { true, true }, d.Client.BroughtToTheFront(false));
        }

        [Fact]
        public void ADocumentClickedToTheFrontTakesTheMainMenusCommands()
        {
            d.Client.Desktop();
            Assert.Equal(new[] { true, true }, d.Client.BroughtToTheFront(true));
        }

        [Fact]
        public void ACopiedAmountIsPastedOntoAnotherLineAndSaved()
        {
            var r = d.Server.PasteCell("1234");
            Assert.Equal("1234", r[0]);                         // line 020's amount (the banded grid's paste once wrote to the code column)
            Assert.Equal("1234", r[1]);                         // and so it is saved
        }

        [Fact]
        public void AChildGridAnsweredNoToLosingItsChangeStaysOpenWithIt()
        {
            Assert.Equal("True:b", d.Server.ChildGridClosedAnsweringNo());   // the question came once the form had closed: «Нет» lost the change
        }

        [Fact]
        public void TheVatReturnsSectionNineTotalAddsSection91()
        {
            Assert.Equal("115", d.Server.VatSectionNineTotal());   // 100 + 10 of section 9 and 5 of section 9.1
        }

        [Fact]
        public void ACrsControlPersonsNewContractRefusesTheParagraph13ReasonForTinXX()
        {
            Assert.Equal(new[] { true, false }, d.Server.CrsRule732("22", "01"));   // 22 «Согласно пункту 13 Положения № 693», as rules 4.09 and 7.05.0
        }

        [Fact]
        public void AChildGridsPasteWithABadLineBelowItsLastRowChangesNothing()
        {
            Assert.Equal("1", d.Server.ChildGridPastedPastItsLastRow());   // the lines past the last row went unchecked: «5» was written, then «abc» failed
        }

        [Fact]
        public void TheVatReturnsBigDataSectionAndLineDialogGetTheirGrids()
        {
            var r = d.Server.VatBigDataGrids();
            Assert.True(int.Parse(r[0]) > 2);                   // section 9's columns joined the grid AllModel made (looked up as a plain grid, none was found)
            Assert.Equal("7", r[1]);                            // line 180's grid, tied to its cell
        }

        [Fact]
        public void AClickOnAGroupOfAllReportStreamsListsItsStreams()
        {
            Assert.True(d.Server.NavigatorGroupListsItsStreams());   // the FNS group's node (FnsReports) reached no case of the details' switch
        }

        [Fact]
        public void TheDocumentListsIconColumnsShowNoNumbers()
        {
            // the document's row showed «0|0|0|0», the slots' rows without one «14|-1|-1|-1» (or XSD «4»): an icon or nothing now
            var r = d.Server.DocumentListIconTexts();
            Assert.Contains(";", r);
            Assert.DoesNotMatch("[0-9]", r);
        }

        [Fact]
        public void TheDocumentListsPrintF8AndGroupDeleteTakeAnInWorkDocument()
        {
            var ids = d.Server.Seed();
            var docId = d.Server.NewDocument(ids);              // «В работе», beside the list's rows without a document
            d.Client.Desktop();
            try { Assert.Equal(new[] { "OperationGroup", "OperationGroup", "OperationGroup" }, d.Client.ListCommands(ids[1])); }   // each said «Не найдено подходящих…» (a message)
            finally { d.Server.Drop(ids, docId); }
        }

        [Fact]
        public void TheListsStatusItemsMoveItsDocumentToReadyAndBackToWork()
        {
            var ids = d.Server.Seed();
            var docId = d.Server.NewDocument(ids);              // «В работе»
            d.Client.Desktop();
            try
            {
                // «Готов к сдаче», then «В работе» from ready (OnChangeStateСommand): Recode took neither, «Nullable object must have a value» ended the client
                Assert.Equal(new[] { "OperationGroup|2:0", "OperationGroup|1:0" },
                    d.Client.ThroughTheGroupForm(ids[1], Guid.Parse(docId), null, "OnChangeStateСommand", DocumentStatus.Ready, DocumentStatus.InProgress));
            }
            finally { d.Server.Drop(ids, docId); }
        }

        [Fact]
        public void TheListsExportWritesItsInWorkDocumentsFileWhereTheUserPoints()
        {
            var ids = d.Server.Seed();
            var docId = d.Server.NewDocument(ids, "4321");      // «В работе»
            d.Server.LegalPersonCard(ids[1]);
            var folder = Path.Combine(Programs.TempDir(), "export");
            d.Client.Desktop();
            try
            {
                var r = d.Client.ThroughTheGroupForm(ids[1], Guid.Parse(docId), folder, "OnExportCommand");
                Assert.StartsWith("OperationGroup,ExportOneOptionsForm", r[0]);   // the group form's OK wrote nothing and asked for no folder
                Assert.Contains("Стр010=\"4321\"", File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "NO_99026_*.xml"))));
            }
            finally { d.Server.Drop(ids, docId); }
        }

        [Fact]
        public void TheListsXsdCheckOfAnInWorkDocumentRunsAsTheEditorsF9()
        {
            var ids = d.Server.Seed();
            var docId = d.Server.NewDocument(ids);
            d.Client.Desktop();
            try
            {
                // the editor's F9 without a licence: its notice, no status; with one the results window and the stored status (1, no errors).
                // The group form's OK checked nothing and the column stayed 0
                Assert.Contains(d.Client.ThroughTheGroupForm(ids[1], Guid.Parse(docId), null, "OnXsdCheckCommand")[0],
                    new[] { "OperationGroup,LicLimitationForm|1:0", "OperationGroup,ExportOneResultsForm|1:1" });
            }
            finally { d.Server.Drop(ids, docId); }
        }

        [Fact]
        public void AnOlderPeriodsInWorkDocumentOpensFromTheListAndItsRowWithoutADocumentMeetsTheLicenceNotice()
        {
            var ids = d.Server.Seed();
            var docId = d.Server.NewDocument(ids);
            d.Client.Desktop();
            try { Assert.Equal(new[] { "FormDocument:False", "LicLimitationForm" }, d.Client.OlderPeriodFromTheList(ids, docId)); }   // the notice came on the document, the creation on the empty row
            finally { d.Server.Drop(ids, docId); }
        }

        [Fact]
        public void ADoubleClickOnTheListsRowWithoutADocumentCreatesItForEditingOrMeetsTheLicence()
        {
            var ids = d.Server.Seed();
            d.Client.Desktop();
            try { Assert.Contains(d.Client.DoubleClickOnARowWithoutADocument(ids)[0], new[] { "LicLimitationForm", "MessageBoxForm,FormDocument:False" }); }   // the licence's answer for the seed's stream, as «Создать документ»; it was «Создать документ…?», then the new document read-only (the main window's menu failed on it and the client ended)
            finally { d.Server.Drop(ids, null); }
        }
    }
}
