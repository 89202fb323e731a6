using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Csla;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocFormProfile.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.Favorite.Edit;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Criteria;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.ReportLevel.Info;
using DrasaVex.Domain.ReportProfile.Info;
using DrasaVex.Domain.ReportProfileDetails.Criterias;
using DrasaVex.Domain.ReportProfileDetails.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Security.Enum;
using SC = DrasaVex.Domain.Security.Context.User.SC;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Domain.Version.Command;
using DrasaVex.Server.Factory.Main.PgSql.NavigatorReportStream.Info;
using DrasaVex.Server.Factory.Main.PgSql.ReportStream.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.WindowsService;
using Unity;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// 029's business objects through the CSLA data portal to 021's PostgreSQL factories: in-process in a domain with the
    /// server's config (033 App.config), and over WCF from a domain with the desktop's config (020 app.config) to the
    /// server's own hosting classes (033 bootstrapper, 018 services) on ports 19910/19911; B2PgDbContext with 021's factories.
    /// </summary>
    public class DataPortalTests : IClassFixture<DataPortalTests.Domains>
    {
        public class Domains : IDisposable
        {
            public readonly Side Server, Client;
            readonly AppDomain server, client;

            public Domains()
            {
                // The database of the server's config, made (or updated) by 039 as ServerTests does.
                Programs.Succeeds("B2NextPgSqlManagement.exe", null, "-h", "127.0.0.1", "-d", "balance2n", "-U", "b2app", "-W", "b2app",
                    "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent");
                Programs.CopyTemplates();
                server = Make("server", "033_part/App.config", out Server);
                Server.Start();
                var mode = Server.ClientStart(null);
                client = Make("client", "020_DrasaVexClientDesktop/app.config", out Client);
                Client.ClientStart(mode);
            }

            static AppDomain Make(string name, string config, out Side side)
            {
                var file = Path.Combine(Programs.TempDir(), name + ".config");
                File.WriteAllText(file, File.ReadAllText(Path.Combine(Programs.Bin, "..", config)).Replace(":9910/", ":19910/").Replace(":9911/", ":19911/"));
                var domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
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

        /// <summary>Runs in one of the domains; gives back plain values.</summary>
        public class Side : MarshalByRefObject
        {
            WinServiceBootstrapper boot;

            /// <summary>
            /// What B2NWindowsService.OnStart does, on a thread of its own as the service's start runs: local context, bootstrapper,
            /// every IAppService started (Mono's ServiceHost.Open leaves a transaction current on the thread that opens it).
            /// </summary>
            public void Start()
            {
                var t = new System.Threading.Thread(() =>
                {
                    B2LocalContext.IsPgSql = true;
                    boot = new WinServiceBootstrapper();
                    boot.Run();
                    foreach (var s in boot.Container.ResolveAll<IAppService>()) s.RunService();
                });
                t.Start();
                t.Join();
            }

            /// <summary>
            /// What the desktop's start puts in the client context before its first calls (Bootstrapper, Program.Login). The settings'
            /// fetch is [RunLocal]: the client domain, which sees the factory assemblies, gets the mode the server side read.
            /// </summary>
            public SecurityMode ClientStart(SecurityMode? mode)
            {
                ApplicationContext.ClientContext.SetIsDebugMode(false);
                ApplicationContext.ClientContext.SetSecurityMode(mode ?? AppSettingsEdit.Obj.SecurityMode);
                return ApplicationContext.ClientContext.GetSecurityMode();
            }

            public void Stop()
            {
                foreach (var s in boot.Container.ResolveAll<IAppService>()) s.StopService();
            }

            /// <summary>A tax payer and a tax office (with their subjects) and the FNS stream type, written through B2PgDbContext.</summary>
            public Guid[] Seed(string inn)
            {
                using (var db = new B2PgDbContext())
                {
                    Guid tpSubject = Guid.NewGuid(), tp = Guid.NewGuid(), oSubject = Guid.NewGuid(), agency = Guid.NewGuid(), office = Guid.NewGuid();
                    db.B2NSubject.Add(new B2NSubject { Id = tpSubject, Inn = inn, Kpp = "770101001", ShortName = "ООО Тест " + inn, Type = 1 });
                    db.B2NTaxPayer.Add(new B2NTaxPayer { Id = tp, SubjectId = tpSubject, TaxPayerType = (short)TaxPayerTypeEnum.Osno });
                    db.B2NSubject.Add(new B2NSubject { Id = oSubject, ShortName = "ИФНС 7701", Type = 2 });
                    db.B2NStateAgency.Add(new B2NStateAgency { Id = agency, Code = "fns" + inn, SubjectId = oSubject, Type = (int)StateAgencyType.Fns, Alias = "FNS" });
                    db.B2NStateAgencyOffice.Add(new B2NStateAgencyOffice { Id = office, StateAgencyId = agency, Code = "7701", SubjectId = oSubject });
                    if (!db.B2NReportStreamType.Any(t => t.Code == (int)ReportStreamType.Fns))
                        db.B2NReportStreamType.Add(new B2NReportStreamType { Id = Guid.NewGuid(), Code = (int)ReportStreamType.Fns, TypeName = "ФНС" });
                    db.SaveChanges();
                    return new[] { tp, office, tpSubject, oSubject, agency };
                }
            }

            void Unseed(Guid[] ids)
            {
                using (var db = new B2PgDbContext())
                {
                    db.B2NStateAgencyOffice.Remove(db.B2NStateAgencyOffice.Find(ids[1]));
                    db.B2NStateAgency.Remove(db.B2NStateAgency.Find(ids[4]));
                    db.B2NSubject.Remove(db.B2NSubject.Find(ids[3]));
                    db.SaveChanges();
                }
            }

            static NavTreeDefaultCriteria TaxPayers() => new NavTreeDefaultCriteria(Guid.Empty, Guid.Empty, false, false, NavSortType.ByName, true, NavSortType.ByName, true, NavSortType.ByName, true, false);
            static NavigatorReportStreamCriteria Streams(Guid tp) => new NavigatorReportStreamCriteria(tp, Guid.Empty, Guid.Empty, Guid.Empty, false, false, false, NavigatorItemType.AllReportStreams, NavSortType.ByName, true, true);

            public string[] PortalRoundTrip()
            {
                // fetch and update of the settings the start reads
                var before = AppSettingsEdit.Refresh().SecurityMode;
                AppSettingsEdit.Obj.SecurityMode = SecurityMode.SecurityOn;
                AppSettingsEdit.SaveObj();
                var saved = AppSettingsEdit.Refresh().SecurityMode;
                AppSettingsEdit.Obj.SecurityMode = before;
                AppSettingsEdit.SaveObj();
                var version = GetDdVersionCommand.Execute();

                // the navigator's tax payers, a report stream inserted, its slots, the stream updated and deleted
                var inn = "77" + (DateTime.Now.Ticks % 100000000).ToString("D8");
                var ids = Seed(inn);
                var inList = NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()).Any(t => t.Id == ids[0]);
                var rs = ReportStreamEdit.NewReportStream(ids[0]);
                rs.ReportStreamTypeValue = ReportStreamType.Fns;
                rs.ReceiverId = ids[1];
                rs.ReceiverCode = "7701";
                rs.ReceiverName = "ИФНС 7701";
                rs.ReportStreamShortName = "Поток " + inn;
                rs = rs.Save();
                var streams = NavigatorReportStreamInfoList.GetList(Streams(ids[0])).Count(s => s.Id == rs.Id);
                var slots = NavigatorReportSlotShortInfoList.GetList(new NavigatorReportSlotCriteria(rs.Id, Guid.NewGuid())).Count;
                var edit = ReportStreamEdit.GetReportStreamEdit(rs.Id);
                edit.ReportStreamShortName = "Изменён " + inn;
                edit.Save();
                var renamed = ReportStreamEdit.GetReportStreamEdit(rs.Id).ReportStreamShortName;
                edit = ReportStreamEdit.GetReportStreamEdit(rs.Id);
                edit.Delete();
                edit.Save();
                var afterDelete = ReportStreamEdit.GetReportStreamEdit(rs.Id);
                DeleteTaxPayerCommand.Execute(ids[0]);
                var tpLeft = NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()).Any(t => t.Id == ids[0]);
                Unseed(ids);
                return new[] { before.ToString(), saved.ToString(), AppSettingsEdit.Refresh().SecurityMode.ToString(), version, inList.ToString(),
                    streams.ToString(), slots.ToString(), renamed, (afterDelete == null).ToString(), tpLeft.ToString() };
            }

            public string[] EfRoundTrip()
            {
                var inn = "78" + (DateTime.Now.Ticks % 100000000).ToString("D8");
                var ids = Seed(inn);
                var rsId = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NReportStream.Add(new B2NReportStream { Id = rsId, Name = "EF " + inn, SenderId = ids[0], ReceiverId = ids[1], Kpp = "770101001",
                        ReportStreamTypeId = db.B2NReportStreamType.First(t => t.Code == (int)ReportStreamType.Fns).Id, AutoName = false });
                    db.SaveChanges();
                }
                string read, viaFactory, listed, updated, afterDelete;
                using (var db = new B2PgDbContext())
                {
                    var rs = db.B2NReportStream.Include(r => r.B2NTaxPayer.B2NSubject).Include(r => r.Receiver.B2NSubject)
                        .Where(r => r.B2NTaxPayer.B2NSubject.Inn == inn && !r.Archived).Single();
                    read = rs.Name + "|" + rs.B2NTaxPayer.B2NSubject.ShortName + "|" + rs.Receiver.B2NSubject.ShortName;
                    viaFactory = new ReportStreamEditFactory().Fetch(rsId).ReceiverName;
                    listed = new NavigatorReportStreamInfoListFactory().Fetch(Streams(ids[0])).Count.ToString();
                    rs.Name = "EF2 " + inn;
                    db.SaveChanges();
                }
                updated = new ReportStreamEditFactory().Fetch(rsId).ReportStreamShortName;
                using (var db = new B2PgDbContext())
                {
                    db.B2NReportStream.Remove(db.B2NReportStream.Find(rsId));
                    db.B2NTaxPayer.Remove(db.B2NTaxPayer.Find(ids[0]));
                    db.B2NSubject.Remove(db.B2NSubject.Find(ids[2]));
                    db.SaveChanges();
                }
                afterDelete = (new ReportStreamEditFactory().Fetch(rsId) == null).ToString();
                Unseed(ids);
                return new[] { read, viaFactory, listed, updated, afterDelete };
            }

            /// <summary>The add-tax-payer wizard's Osno path (AddTaxPayerWizard FinishClick), then fetch, navigator list and removal.</summary>
            public string[] TaxPayerRoundTrip(string inn)
            {
                ITaxPayer tp = OsnoTaxPayerEdit.CreateTaxPayer();
                var lp = ((ILegalPersonTaxPayer)tp).GetLegalPerson();
                lp.Inn = inn;
                lp.Kpp = "770101001";
                lp.ShortName = "ООО Мастер " + inn;
                lp.FullName = "Общество Мастер " + inn;
                lp.InnRegCertificate.CertificateType = 1;
                lp.RegAddress.City = "Москва";
                tp = (ITaxPayer)((Csla.Core.ISavable)tp).Save();
                var id = ((OsnoTaxPayerEdit)tp).Id;
                var back = OsnoTaxPayerEdit.GetTaxPayerEdit(id);
                var listed = NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()).Count(t => t.Id == id);
                DeleteTaxPayerCommand.Execute(id);
                var left = NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()).Count(t => t.Id == id);
                return new[] { back.LegalPerson.ShortName, back.LegalPerson.Inn, back.LegalPerson.RegAddress.City, listed.ToString(), left.ToString() };
            }

            /// <summary>An entrepreneur's own fields edited on a fetched tax payer and saved through 021's factory.</summary>
            public string EntrepreneurEditRoundTrip(string inn)
            {
                var tp = DrasaVex.Domain.SelfEmployedTaxPayer.Edit.SelfEmployedTaxPayerEdit.CreateTaxPayer();
                tp.PrivatePerson.LastName = "Петров";
                tp.PrivatePerson.FirstName = "Пётр";
                tp.PrivatePerson.Inn = inn + "01";
                tp.Ogrnip = "304500116000157";
                var id = tp.Save().Id;
                var back = DrasaVex.Domain.SelfEmployedTaxPayer.Edit.SelfEmployedTaxPayerEdit.GetTaxPayerEdit(id);
                back.Okpo = "0123456789";
                back.Save();
                string okpo;
                using (var db = new B2PgDbContext())
                {
                    okpo = db.B2NSelfEmployed.First(s => s.Id == back.SelfEmployedId).Okpo;
                    db.B2NSelfEmployed.RemoveRange(db.B2NSelfEmployed.Where(s => s.Id == back.SelfEmployedId));
                    db.SaveChanges();
                }
                DeleteTaxPayerCommand.Execute(id);
                return okpo;
            }

            /// <summary>A new warrant place saved through its list: the list that comes back, and the row under its item's key.</summary>
            public string WarrantPlacesRoundTrip(string inn)
            {
                var list = new DrasaVex.Domain.Warrant.Edit.WarrantPowerPlaceEditList();
                list.AddNew().Inn = inn;
                list = list.Save();
                var id = list.Count == 1 ? list[0].Id : Guid.Empty;
                int rows;
                using (var db = new B2PgDbContext())
                {
                    rows = db.B2NWrntPowerPlace.Count(p => p.Id == id && p.Inn == inn);
                    db.B2NWrntPowerPlace.RemoveRange(db.B2NWrntPowerPlace.Where(p => p.Inn == inn));
                    db.SaveChanges();
                }
                return list.Count + "|" + (list.Count == 1 && list[0].IsNew) + "|" + rows;
            }

            /// <summary>An export's fetch of given rows of a big-data part (ListLinearStructInoCriteria), more than 3000 of them with gaps: the rows it gives back.</summary>
            public string LinearStructOfGappedRows()
            {
                var doc = Guid.NewGuid();
                int[] rows;
                string schema;
                using (var db = new B2PgDbContext())
                {
                    schema = db.Database.SqlQuery<string>("select current_schema()").Single();
                    db.Database.ExecuteSqlCommand("with p as (insert into b2n_big_data_part (code, document_id) values ('1', @p0) returning id), " +
                        "r as (insert into b2n_big_data_row (part_id) select p.id from p, generate_series(1, 6001) returning id) " +
                        "insert into b2n_big_data_cell (row_id, col_num, cell_value) select id, 1, 'x' from r", doc);
                    rows = db.Database.SqlQuery<int>("select r.id from b2n_big_data_row r join b2n_big_data_part p on p.id = r.part_id where p.document_id = @p0 order by r.id", doc).ToArray();
                }
                var list = new DrasaVex.CoreLib.Data.OiDataList<B2ExportRow>();
                list.AddRange(rows.Where((r, i) => i % 2 == 0).Select(r => new B2ExportRow { RowId = r }));
                var got = DataPortal.Fetch<LinearStruct>(new ListLinearStructInoCriteria(doc, "1", list, schema)).Srows.Rows.Select(r => r.GetNuInt32("rowId")).Distinct().Count();
                using (var db = new B2PgDbContext())
                    db.Database.ExecuteSqlCommand("delete from b2n_big_data_cell where row_id in (select r.id from b2n_big_data_row r join b2n_big_data_part p on p.id = r.part_id where p.document_id = @p0); " +
                        "delete from b2n_big_data_row where part_id in (select id from b2n_big_data_part where document_id = @p0); delete from b2n_big_data_part where document_id = @p0", doc);
                return list.Count + "|" + got;
            }

            /// <summary>Two documents in one big-data table set, a cell of the first marked edited: ExistEditedBigDataCommand for each.</summary>
            public string EditedBigDataOfOtherDocument()
            {
                var tb = DrasaVex.Domain.BigData.Command.TableBigDataCommand.Execute();
                Guid a = Guid.NewGuid(), b = Guid.NewGuid();
                try
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand(string.Format("with p as (insert into b2n_big_data_part_{0} (code, document_id) values ('1', @p0), ('1', @p1) returning id, document_id), " +
                            "r as (insert into b2n_big_data_row_{0} (part_id) select id from p returning id, part_id) " +
                            "insert into b2n_big_data_cell_{0} (row_id, col_num, cell_value, isedited) select r.id, 1, 'x', p.document_id = @p0 from r join p on p.id = r.part_id", tb), a, b);
                    return DrasaVex.Domain.BigData.Command.ExistEditedBigDataCommand.Execute(a, null, tb) + "|" + DrasaVex.Domain.BigData.Command.ExistEditedBigDataCommand.Execute(b, null, tb);
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                        db.Database.ExecuteSqlCommand(string.Format("drop table b2n_big_data_cell_{0}, b2n_big_data_row_{0}, b2n_big_data_part_{0}, b2n_big_data_calculate_{0}", tb));
                }
            }

            /// <summary>
            /// The navigator's jobs through their business objects: a tax office found by code (021 includes its
            /// subject), an entrepreneur listed with the OGRNIP of its self-employed row, a favourite made without criteria and
            /// saved, and a new stream's year rows typed as the list's double-click opens them.
            /// </summary>
            public string[] NavigatorJobs(string inn)
            {
                var ids = Seed(inn);
                Guid sub = Guid.NewGuid(), pp = Guid.NewGuid(), ip = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NSubject.Add(new B2NSubject { Id = sub, Inn = inn + "01", ShortName = "Иванов И.", FullName = "Иванов Иван", Type = 0 });
                    db.B2NPrivatePerson.Add(new B2NPrivatePerson { Id = pp, SubjectId = sub, LastName = "Иванов", FirstName = "Иван" });
                    db.B2NTaxPayer.Add(new B2NTaxPayer { Id = ip, SubjectId = sub, TaxPayerType = (short)TaxPayerTypeEnum.Individual });
                    db.B2NSelfEmployed.Add(new B2NSelfEmployed { Id = Guid.NewGuid(), PrivatePersonId = pp, Ogrnip = "304500116000157" });
                    db.SaveChanges();
                }
                var office = StateAgencyOfficeInfo.GetByCodeAndType("7701", StateAgencyType.Fns);
                var ogrnip = NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()).First(t => t.Id == ip).Ogrn;
                var fav = DataPortal.Create<FavoriteEdit>();
                fav.ItemId = ids[0]; fav.TaxPayerId = ids[0]; fav.ItemName = "Избранное " + inn; fav.ItemFullName = fav.ItemName;
                fav.NavigatorItemType = NavigatorItemType.OneTaxPayer.ToString(); fav.ItemHashCode = inn.GetHashCode();
                fav = fav.Save();
                int saved;
                using (var db = new B2PgDbContext()) saved = db.B2NFavorite.Count(f => f.ItemName == "Избранное " + inn);
                var rs = ReportStreamEdit.NewReportStream(ids[0]);
                rs.ReportStreamTypeValue = ReportStreamType.Fns;
                rs.ReceiverId = office.Id;
                rs.ReportStreamShortName = "Годы " + inn;
                rs = rs.Save();
                var years = NavigatorReportStreamDetailsInfoList.GetList(new NavigatorReportStreamDetailsCriteria(rs.Id, false, Guid.Empty, Guid.Empty, null, false, false)).Where(r => r.PeriodAlias != "..").ToList();
                using (var db = new B2PgDbContext())
                {
                    db.B2NFavorite.RemoveRange(db.B2NFavorite.Where(f => f.ItemName == "Избранное " + inn));
                    db.B2NSelfEmployed.RemoveRange(db.B2NSelfEmployed.Where(s => s.PrivatePersonId == pp));
                    db.SaveChanges();
                }
                DeleteTaxPayerCommand.Execute(ip);
                DeleteTaxPayerCommand.Execute(ids[0]);
                Unseed(ids);
                return new[] { office.Name, ogrnip, saved.ToString(), years.Count.ToString(), string.Join(",", years.Select(y => y.ItemType).Distinct()) };
            }

            /// <summary>
            /// A new FNS stream in the navigator's tree and lists: its year nodes (the tree's lazy load) open a period list, and
            /// the list of a period whose forms sit in a folder shows that folder as a row the double-click opens.
            /// </summary>
            public string[] NavigatorPeriodLists(string inn)
            {
                var ids = MakeStream(inn);
                try
                {
                    var years = NavigationTreeItemEditList.LoadReportStreamDynamic(ids[0], ids[1], false, false, null, false);
                    var year = years.First(y => y.Childs != null && y.Childs.Any());
                    var period = year.Childs.First(p => p.Childs != null && p.Childs.Any());
                    var rows = NavigatorReportSlotInfoList.GetList(new NavigatorReportSlotByPeriodCriteria(ids[0], period.Id, null, false, Guid.Empty, null,
                        period.Id, false, period.ItemType, false, NavigatorSlotSortTypeEnum.TaxPayerName, false));
                    var folder = rows.First(r => r.ItemType != NavigatorItemType.Back);
                    return new[] { year.ItemType.ToString(), folder.ItemType.ToString(), folder.ReportSlotName, period.Childs.First().Label };
                }
                finally { DropStream(ids); }
            }

            /// <summary>
            /// «Скрывать ежемесячную отчетность» on: the years of a stream's list (the details the double-click opens from) that its
            /// tree node lacks, for a PFR stream (monthly forms only) and an FNS stream, with the count of the FNS years.
            /// </summary>
            public string[] NavigatorYearsWithoutMonths(string inn)
            {
                var res = new System.Collections.Generic.List<string>();
                foreach (var type in new[] { ReportStreamType.Pfr, ReportStreamType.Fns })
                {
                    var ids = MakeStream(inn + (int)type, type);
                    try
                    {
                        var tree = NavigationTreeItemEditList.LoadReportStreamDynamic(ids[0], ids[1], true, false, null, false).Select(y => y.Tag).ToList();
                        var list = NavigatorReportStreamDetailsInfoList.GetList(new NavigatorReportStreamDetailsCriteria(ids[0], false, Guid.Empty, Guid.Empty, null, false, false, true))
                            .Where(r => r.PeriodAlias != "..").Select(r => r.PeriodIndex).ToList();
                        res.Add(string.Join(",", list.Where(y => !tree.Contains(y))));
                        if (type == ReportStreamType.Fns) res.Add(list.Count.ToString());
                    }
                    finally { DropStream(ids); }
                }
                return res.ToArray();
            }

            /// <summary>A stream made here (server side) for the client to fetch over WCF.</summary>
            public Guid[] MakeStream(string inn, ReportStreamType type = ReportStreamType.Fns)
            {
                var ids = Seed(inn);
                var rs = ReportStreamEdit.NewReportStream(ids[0]);
                rs.ReportStreamTypeValue = type;
                rs.ReceiverId = ids[1];
                rs.ReceiverCode = "7701";
                rs.ReceiverName = "ИФНС 7701";
                rs.ReportStreamShortName = "WCF " + inn;
                return new[] { rs.Save().Id, ids[0], ids[1], ids[3], ids[4] };
            }

            /// <summary>A stream saved with two offices, then with its first office cleared (020 ReportStreamForm): whether it reads back with the second one only.</summary>
            public string SecondReceiverOnly(string inn)
            {
                var ids = MakeStream(inn, ReportStreamType.Fss);
                var office2 = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NStateAgencyOffice.Add(new B2NStateAgencyOffice { Id = office2, StateAgencyId = ids[4], Code = "7702", SubjectId = ids[3] });
                    db.SaveChanges();
                }
                try
                {
                    var rs = ReportStreamEdit.GetReportStreamEdit(ids[0]);
                    rs.ReceiverId2 = office2;
                    rs.Save();
                    rs = ReportStreamEdit.GetReportStreamEdit(ids[0]);
                    rs.ReceiverId = Guid.Empty;
                    rs.Save();
                    rs = ReportStreamEdit.GetReportStreamEdit(ids[0]);
                    return (rs.ReceiverId == Guid.Empty) + "|" + (rs.ReceiverId2 == office2);
                }
                finally
                {
                    DropStream(ids);
                    using (var db = new B2PgDbContext()) { db.B2NStateAgencyOffice.Remove(db.B2NStateAgencyOffice.Find(office2)); db.SaveChanges(); }
                }
            }

            /// <summary>
            /// The consolidated FATCA document the navigator makes from FATCA 8966 documents (040 Exporter_1028.CreateNewDoc) in the slot
            /// of the shipped form 1028 on an OFR stream, and the template 040 reads to save its cells; the form number its record reads back and the template's.
            /// The same for the notifications the navigator's wizards create by form id (020 CreateFatcaN, CreateNewPayerNotification),
            /// and for the plain forms of the FSS and FsRar streams, whose slots offer the FSS send and the alcohol regulator's signing.
            /// </summary>
            public string ConsolidatedFatcaDocument(string inn, string num = "1028", Guid? form = null, ReportStreamType type = ReportStreamType.FinMarket)
            {
                var ids = MakeStream(inn, type);
                Guid doc = Guid.Empty;
                try
                {
                    Guid stream = ids[0], period;
                    using (var db = new B2PgDbContext())
                        period = db.B2NVNavReportSlot.First(s => s.ReportStreamId == stream && s.DocFormNum == num).ReportPeriodId.Value;
                    doc = CreateDocumentForImportCommand.Execute(new DocumentEdit { IsNewDocument = true, StreamId = ids[0], PeriodId = period,
                        DocFormId = form ?? B2DocForms.Fatca_Consolidated.Form_2023_Guid, Status = DocumentStatus.InProgress, InstanceNumber = 1, CorrectionNumber = 0, Unit = DocumentUnit.Empty });
                    var template = DrasaVex.Client.Main.Export.TemplateProvider.GetMainTemplate(int.Parse(num), out var error);
                    return DrasaVex.Client.Main.Common.Records.DocSlot.LoadRecord(doc).DocForm.FormNum + "|" + (template?.TemplateNum.ToString() ?? error);
                }
                finally
                {
                    using (var db = new B2PgDbContext())
                    {
                        var row = db.B2NDocument.Find(doc);
                        if (row != null) { db.B2NDocument.Remove(row); db.SaveChanges(); }
                    }
                    DropStream(ids);
                }
            }

            /// <summary>
            /// The branch wizard's merge (ImpBranchPropStreamWzrd.MergeReportStreams) of a workbook's rows with the tax payer's
            /// streams that BeforeImpStreamCommand lists: a row of an existing stream without a second office, a row with a new KPP.
            /// </summary>
            public string[] BranchStreamMerge(string inn)
            {
                var ids = Seed(inn);
                var rs = ReportStreamEdit.NewReportStream(ids[0]);
                rs.ReportStreamTypeValue = ReportStreamType.Fns;
                rs.DeliveryKpp = "775543001";
                rs.ReceiverId = ids[1];
                rs.ReportStreamShortName = "Филиал " + inn;
                rs.Save();
                var desktop = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe"));
                var wizard = desktop.GetType("DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.ImpBranchPropStreamWzrd", true);
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
                // The offices' fetch that the welcome page starts hasn't finished: the merge fetches them itself.
                wizard.GetField("_receivers", flags).SetValue(null, null);
                var rowType = desktop.GetType("DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel.XlReportStream", true);
                var rows = Array.CreateInstance(rowType, 2);
                foreach (var (i, kpp) in new[] { (0, "775543001"), (1, "775643001") })
                {
                    var row = Activator.CreateInstance(rowType);
                    rowType.GetProperty("Kpp").SetValue(row, kpp);
                    rowType.GetProperty("ReceiverCode").SetValue(row, "7701");
                    rows.SetValue(row, i);
                }
                var merged = (ImpBranchPropStreamEditList)wizard.GetMethod("MergeReportStreams", flags).Invoke(null, new object[] { rows, BeforeImpStreamCommand.Execute(ids[0]).Result });
                DeleteTaxPayerCommand.Execute(ids[0]);
                Unseed(ids);
                return merged.Select(m => m.Action + " " + m.ReportStreamName).ToArray();
            }

            public void DropStream(Guid[] ids)
            {
                DeleteTaxPayerCommand.Execute(ids[1]);
                Unseed(new[] { ids[1], ids[2], Guid.Empty, ids[3], ids[4] });
            }

            /// <summary>Fetches over the portal of this domain's config: a stream id that isn't there, and the navigator's tax payers.</summary>
            public string MissingStreamAndTaxPayers() =>
                (ReportStreamEdit.GetReportStreamEdit(Guid.NewGuid()) == null) + "|" + (NavigatorTaxPayerInfoList.GetTaxPayers(TaxPayers()) != null);

            /// <summary>A person fetched by a subject and by an id that have none (020 WarrantDetailForm, EmployeeEditForm): whether null comes back.</summary>
            public string MissingPrivatePerson() =>
                (DataPortal.Fetch<DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit>(new DrasaVex.Domain.PrivatePerson.Criteria.PrivatePersonBySubjectID(Guid.NewGuid())) == null)
                + "|" + (DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit.GetPrivatePersonEdit(Guid.NewGuid()) == null);

            /// <summary>A person with a SNILS, a passport and an address but no entrepreneur's row (a private tax payer, 035's «СНИЛС»): the SNILS of the person's additional info.</summary>
            public string SnilsWithoutSelfEmployedRow(string inn)
            {
                Guid sub = Guid.NewGuid(), pp = Guid.NewGuid(), card = Guid.NewGuid(), home = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NSubject.Add(new B2NSubject { Id = sub, Inn = inn, ShortName = "Сидоров С.", Type = (short)SubjectType.PrivatePerson });
                    db.B2NCertificate.Add(new B2NCertificate { Id = card, Number = "123456" });
                    db.B2NAddress.Add(new B2NAddress { Id = home, City = "Москва" });
                    db.B2NPrivatePerson.Add(new B2NPrivatePerson { Id = pp, SubjectId = sub, LastName = "Сидоров", FirstName = "Сидор", Snils = "112-233-445 95", IdentityCardId = card, HomeAdressId = home });
                    db.SaveChanges();
                }
                try { return DataPortal.Fetch<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo>(new DrasaVex.Domain.PrivatePerson.Criteria.PrivatePersonBySubjectID(sub)).Snils; }
                finally
                {
                    using (var db = new B2PgDbContext()) db.Database.ExecuteSqlCommand("delete from b2n_private_person where id = @p0; delete from b2n_subject where id = @p1; " +
                        "delete from b2n_certificate where id = @p2; delete from b2n_address where id = @p3", pp, sub, card, home);
                }
            }

            /// <summary>An envoy that is an organisation (020's signers): whether its info says it is legal.</summary>
            public string EnvoyOrganisationIsLegal(string inn)
            {
                Guid sub = Guid.NewGuid(), envoy = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NSubject.Add(new B2NSubject { Id = sub, Inn = inn, Kpp = "770101001", ShortName = "ООО Представитель " + inn, Type = (short)SubjectType.LegalPerson });
                    db.B2NEnvoy.Add(new B2NEnvoy { Id = envoy, SubjectId = sub });
                    db.SaveChanges();
                }
                try { return DataPortal.Fetch<DrasaVex.Domain.Envoy.Info.EnvoyInfo>(new DrasaVex.Domain.Envoy.Criteria.EnvoyByIdCriteria(envoy)).IsLegal.ToString(); }
                finally
                {
                    using (var db = new B2PgDbContext()) { db.B2NEnvoy.Remove(db.B2NEnvoy.Find(envoy)); db.B2NSubject.Remove(db.B2NSubject.Find(sub)); db.SaveChanges(); }
                }
            }

            /// <summary>A warrant row without a format version (b2n_warrant.format_version allows null): the version its edit object reads.</summary>
            public string WarrantWithoutFormatVersion(string inn)
            {
                Guid sub = Guid.NewGuid(), w = Guid.NewGuid();
                using (var db = new B2PgDbContext())
                {
                    db.B2NSubject.Add(new B2NSubject { Id = sub, Inn = inn, Kpp = "770101001", ShortName = "ООО Доверитель " + inn, Type = (short)SubjectType.LegalPerson });
                    db.SaveChanges();
                    db.Database.ExecuteSqlCommand("insert into b2n_warrant (id, subjectid, show_in_branch, is_active, auto_caption, smart_branch_data, smart_kpp_susbst, " +
                        "warrant_type, principal_type, agent_type, witness_type, contora_type) values (@p0, @p1, false, false, false, false, false, 0, 0, 0, 0, 1)", w, sub);
                }
                try { return DataPortal.Fetch<DrasaVex.Domain.Warrant.Edit.WarrantEdit>(w).FormatVersion.ToString(); }
                finally
                {
                    using (var db = new B2PgDbContext()) db.Database.ExecuteSqlCommand("delete from b2n_warrant where id = @p0; delete from b2n_subject where id = @p1", w, sub);
                }
            }

            /// <summary>The navigator's global report streams (GlobalReportStreamsViewModel finds a row by its id): their count and their distinct ids.</summary>
            public string GlobalReportStreamIds()
            {
                var list = DrasaVex.Domain.Navigator.GlobalReportStreams.Info.GlobalReportStreamsInfoList.GetList(
                    new DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria.GlobalReportStreamsCriteria(Guid.Empty, Guid.Empty, Guid.Empty, false, false));
                return list.Count + "|" + list.Select(i => i.Id).Distinct().Count();
            }

            /// <summary>A form of a stream's period profiled for the head office only: how often a branch's and the head office's slot lists show it.</summary>
            public string HeadOnlyFormInSlotLists(string inn)
            {
                var ids = MakeStream(inn);
                B2NVNavReportSlotOk slot;
                using (var db = new B2PgDbContext())
                {
                    var stream = ids[0];
                    slot = db.B2NVNavReportSlotOk.First(s => s.ReportStreamId == stream && s.DocFormNum != null);
                    db.B2NDocFormProfile.Add(new B2NDocFormProfile { DocFormId = slot.DocFormId.Value, TaxPayerType = (short)TaxPayerTypeEnum.Osno, AllowedHead = true, AllowedBranch = false });
                    db.SaveChanges();
                }
                try
                {
                    int Count(bool branch) => NavigatorReportSlotShortInfoList.GetList(new NavigatorReportSlotCriteria(ids[0], slot.ReportPeriodId.Value, folderName: slot.FolderName, isBranch: branch))
                        .Count(s => s.DocFormNum == slot.DocFormNum);
                    return Count(true) + "|" + Count(false);
                }
                finally
                {
                    using (var db = new B2PgDbContext()) db.Database.ExecuteSqlCommand("delete from b2n_doc_form_profile where doc_form_id = @p0", slot.DocFormId.Value);
                    DropStream(ids);
                }
            }

            /// <summary>The form catalogue's fetches (F12, ReportFormDictionary.InitData): the forms, and without criteria the levels, profiles and their periods.</summary>
            public string[] FormCatalogue()
            {
                Guid type = new Guid("00000000-0000-0000-0003-000000099026"), form = new Guid("00000000-0000-0000-0004-000000099026");
                return new[] { DataPortal.Fetch<DocFormInfoList>(null).Single(f => f.Id == form).AltName,
                    DataPortal.Fetch<ReportLevelInfoList>().Any(l => l.Alias == "Quarter4").ToString(),
                    DataPortal.Fetch<ReportProfileInfoList>().Count(p => p.DocTypeId == type).ToString(),
                    DataPortal.Fetch<ReportProfileDetailsInfoList>().Any(p => p.DocFormId == form).ToString(),
                    (DataPortal.Fetch<DocFormProfileInfoList>() != null).ToString() };
            }

            /// <summary>The navigator's fetch of a form's blanks folder (020 NavigatorForm) for a period with no details row of that form.</summary>
            public string MissingProfileDetails() => DataPortal.Fetch<ReportProfileDetailsInfo>(new ReportProfileDetailsCriteria
                { DocFormID = new Guid("00000000-0000-0000-0004-000000099026"), ReportPeriodID = new Guid("00000000-0000-0000-0002-202500000017") }).FullPath ?? "";

            /// <summary>021 SearchReportPeriodCommandFactory from the first quarter of 2025: two quarters on, and a year back (no period there).</summary>
            public string PeriodSearch() => DrasaVex.Domain.ReportPeriod.Command.SearchReportPeriodCommand.Execute(new Guid("00000000-0000-0000-0002-202500000013"), "2") + "|"
                + DrasaVex.Domain.ReportPeriod.Command.SearchReportPeriodCommand.Execute(new Guid("00000000-0000-0000-0002-202500000013"), null, "-1");

            /// <summary>The form catalogue's window (020 ReportFormDictionary) shown: its form list's first image cell, its value and the text its grid gives it.</summary>
            public string FormCatalogueImageCell()
            {
                var type = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe")).GetType("DrasaVex.Client.Desktop.ReportFormsDict.ReportFormDictionary", true);
                using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type))
                {
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    var grid = (DevExpress.XtraGrid.GridControl)form.Controls.Find("gcontrolForms", true)[0];
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                    var rows = grid.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                    var column = view.Columns["colImage"];
                    var cell = rows[rows.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Single(c => c.Tag == column).Index, 0];
                    return view.GetRowCellValue(0, column)?.GetType().Name + "|" + view.GetRowCellDisplayText(0, column) + "|" + cell.FormattedValue;
                }
            }

            public string[] ClientCalls(Guid rsId)
            {
                var rs = ReportStreamEdit.GetReportStreamEdit(rsId);
                var missing = ReportStreamEdit.GetReportStreamEdit(Guid.NewGuid());
                var power = (int)WcfSolverQueries.SolvePermSys().PowerEx;
                return new[] { rs.ReportStreamShortName, rs.ReceiverName, rs.TaxPayerName, (missing == null).ToString(), power.ToString() };
            }

            /// <summary>
            /// Program.Login with security on: the admin CreateBasePermissionsCommand makes (empty password) signs in through LoginForm's
            /// command; then what MainForm reads first, and the navigator's tree, whose rights the server checks.
            /// </summary>
            public string[] SignIn(Guid taxPayer)
            {
                var (user, mode) = (ApplicationContext.User, ApplicationContext.ClientContext.GetSecurityMode());
                CreateBasePermissionsCommand.Execute();
                var wrong = LoginCommand.Execute("admin", "wrong", LoginMode.Password);
                try
                {
                    var right = LoginCommand.Execute("admin", "", LoginMode.Password);
                    ApplicationContext.ClientContext.SetSecurityMode(SecurityMode.SecurityOn);
                    var tree = NavigationTreeItemEditList.SelectNavigationTree(NavSortType.ByName, true, NavSortType.ByName, true, NavSortType.ByName, true, false, false);
                    // the event log's user: the login event Program.Main writes through 020's NewEvent (fire and forget), found by its text
                    var text = "SignIn " + Guid.NewGuid();
                    if (!CommonServiceLocator.ServiceLocator.IsLocationProviderSet)   // the desktop's bootstrapper sets it; the factory loader resolves through it
                        CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => new Unity.ServiceLocation.UnityServiceLocator(new UnityContainer()));
                    ((INewEvent)Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe"))
                        .GetType("DrasaVex.Client.Desktop.EventLog.NewEvent", true))).Create(DrasaVex.Domain.EventLog.EventType.UserLoggedIn, null, text);
                    B2NEventLog ev = null;
                    for (int i = 0; i < 100 && ev == null; i++, System.Threading.Thread.Sleep(100))
                        using (var db = new B2PgDbContext()) ev = db.B2NEventLog.FirstOrDefault(e => e.OthersInfo == text);
                    Guid admin;
                    using (var db = new B2PgDbContext()) admin = db.B2NUser.Single(u => u.UserName == "admin").Id;
                    return new[] { wrong.ToString(), right.ToString(), SC.Obj.User.Name, SC.Obj.IsGrantForGlobal(GlobalPermissions.B2N_SHOW_JOURNAL).ToString(),
                        (ApplicationContext.LocalContext.GetLoginMode() == LoginMode.Password).ToString(), tree.Any(r => r.Childs?.Any(t => t.Id == taxPayer && t.Childs.Any(c => c.ItemType == NavigatorItemType.AllReportStreams)) == true).ToString(),
                        (ApplicationContext.ClientContext.GetUserKey() == admin).ToString(), ev?.UserId == admin ? ev.UserName : "user " + ev?.UserId };
                }
                finally { ApplicationContext.User = user; ApplicationContext.ClientContext.SetSecurityMode(mode); ApplicationContext.ClientContext.SetUserKey(null); }
            }

            /// <summary>Сервис ▸ Настройки ▸ OK (MainForm.biOptions1_ItemClick) with no update folder stored: the option is saved and shown again.</summary>
            public string[] Options()
            {
                var exe = System.Reflection.Assembly.LoadFrom(Path.Combine(Programs.Bin, "Balance-2N.exe"));
                var kelite = exe.GetType("DrasaVex.Client.Desktop.KELite", true);   // as MainForm hands them on
                kelite.GetField("timer_out").SetValue(null, new System.Windows.Forms.Timer());
                kelite.GetField("nav_Attention").SetValue(null, new DevExpress.XtraBars.BarStaticItem());
                var form = exe.GetType("DrasaVex.Client.Desktop.Options.OptionsForm", true);
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                var s = LocalSettings.Instance;
                var (filter, dir, mode) = (s.NavigatorFilter, s.SetupDirectory, s.UpdateModeVal);
                (s.NavigatorFilter, s.SetupDirectory, s.UpdateModeVal) = ("100001", "", UpdateMode.WebUpd);
                try
                {
                    using (var f = (System.Windows.Forms.Form)Activator.CreateInstance(form))
                    {
                        ((DevExpress.XtraEditors.CheckEdit)form.GetField("chWithoutMonthReport", flags).GetValue(f)).Checked = true;
                        form.GetMethod("btnOk_Click", flags).Invoke(f, new object[] { null, EventArgs.Empty });
                    }
                    using (var f = (System.Windows.Forms.Form)Activator.CreateInstance(form))
                        return new[] { s.NavigatorFilter, ((DevExpress.XtraEditors.CheckEdit)form.GetField("chWithoutMonthReport", flags).GetValue(f)).Checked.ToString() };
                }
                finally { (s.NavigatorFilter, s.SetupDirectory, s.UpdateModeVal) = (filter, dir, mode); }
            }

            /// <summary>
            /// Контур.Экстерн ▸ save document flows to the database ▸ «Получить список» (020 KE_SaveBD_Group.get_list): its [RunLocal] select
            /// after a query-service call on the same thread (Mono's ClientBase leaves its channel factory's TransactionScope current).
            /// </summary>
            public int QueryThenSaveToDatabaseList()
            {
                if (!CommonServiceLocator.ServiceLocator.IsLocationProviderSet)   // the desktop's bootstrapper sets it; the factory loader resolves through it
                    CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => new Unity.ServiceLocation.UnityServiceLocator(new UnityContainer()));
                WcfSolverQueries.SolvePermSys();
                DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select b2n_document.id from b2n_document,b2n_doc_form where b2n_doc_form.id=b2n_document.doc_form_id and kondc_guid<>'' and status=3 and kon_status in (12,17,20) and b2n_document.id not in (select doc_id from b2n_workflow_document)",
                    out var ids, out _, out _, out _);
                return ids.Count;
            }
        }

        readonly Domains d;
        public DataPortalTests(Domains domains) { d = domains; }

        [Fact]
        public void InProcessPortalCarriesFetchInsertUpdateDeleteAndCommandsToPgSqlFactories()
        {
            var r = d.Server.PortalRoundTrip();
            Assert.NotEqual(nameof(SecurityMode.SecurityOn), r[0]);
            Assert.Equal(nameof(SecurityMode.SecurityOn), r[1]);  // written by 021's factory and read back
            Assert.Equal(r[0], r[2]);
            Assert.Equal(typeof(GetDdVersionCommand).Assembly.GetName().Version.ToString(), r[3]); // GetDdVersionCommand: b2n_version's actual row, the build's version
            Assert.Equal("True", r[4]);                          // navigator tax payers
            Assert.Equal("1", r[5]);                             // navigator report streams of the tax payer
            Assert.Equal("0", r[6]);                             // no report slots in a period without forms
            Assert.StartsWith("Изменён", r[7]);
            Assert.Equal("True", r[8]);                          // fetch of an id that isn't there: the factory returns null
            Assert.Equal("False", r[9]);                         // DeleteTaxPayerCommand removed the tax payer
        }

        [Fact]
        public void APersonFetchThatFindsNoneGivesNull()
        {
            Assert.Equal("True|True", d.Server.MissingPrivatePerson());   // the factory marked the null result old and threw
        }

        [Fact]
        public void APersonsSnilsIsReadWithoutAnEntrepreneursRow()
        {
            Assert.Equal("112-233-445 95", d.Server.SnilsWithoutSelfEmployedRow("58" + (DateTime.Now.Ticks % 10000000000).ToString("D10")));   // it was read only with one
        }

        [Fact]
        public void AnEnvoyThatIsAnOrganisationIsLegal()
        {
            Assert.Equal("True", d.Server.EnvoyOrganisationIsLegal("57" + (DateTime.Now.Ticks % 100000000).ToString("D8")));   // the flag was inverted
        }

        [Fact]
        public void AWarrantWithoutAFormatVersionIsRead()
        {
            Assert.Equal(nameof(DrasaVex.Domain.Enums.WarrantFormatVersion.Empty), d.Server.WarrantWithoutFormatVersion("56" + (DateTime.Now.Ticks % 100000000).ToString("D8")));
        }

        [Fact]
        public void EachGlobalReportStreamHasItsOwnId()
        {
            Assert.Equal("8|8", d.Server.GlobalReportStreamIds());   // the warrants' row had the B2B row's id
        }

        [Fact]
        public void AHeadOfficeOnlyFormIsListedForTheHeadOfficeNotForABranch()
        {
            Assert.Equal("0|1", d.Server.HeadOnlyFormInSlotLists("55" + (DateTime.Now.Ticks % 100000000).ToString("D8")));   // the two flags were swapped
        }

        [Fact]
        public void PgDbContextAndFactoriesInsertReadUpdateDelete()
        {
            var r = d.Server.EfRoundTrip();
            Assert.StartsWith("EF ", r[0]);
            Assert.Contains("|ООО Тест ", r[0]);
            Assert.EndsWith("|ИФНС 7701", r[0]);
            Assert.Equal("ИФНС 7701", r[1]);
            Assert.Equal("1", r[2]);
            Assert.StartsWith("EF2 ", r[3]);
            Assert.Equal("True", r[4]);
        }

        [Fact]
        public void AStreamLeftWithItsSecondOfficeOnlyReadsBackSo()
        {
            Assert.Equal("True|True", d.Server.SecondReceiverOnly("71" + (DateTime.Now.Ticks % 100000000).ToString("D8")));   // it kept the old second office: both slots showed it
        }

        [Fact]
        public void OsnoTaxPayerFromTheWizardIsSavedFetchedListedAndRemovedThroughItsFactory()
        {
            var inn = "77" + (DateTime.Now.Ticks % 100000000).ToString("D8");
            var r = d.Server.TaxPayerRoundTrip(inn);
            Assert.Equal("ООО Мастер " + inn, r[0]);
            Assert.Equal(inn, r[1]);
            Assert.Equal("Москва", r[2]);
            Assert.Equal("1", r[3]);
            Assert.Equal("0", r[4]);
        }

        [Fact]
        public void EntrepreneursOwnFieldsAreSavedOnUpdate()
        {
            Assert.Equal("0123456789", d.Server.EntrepreneurEditRoundTrip("75" + (DateTime.Now.Ticks % 100000000).ToString("D8")));
        }

        [Fact]
        public void WarrantPlacesListGivesBackItsSavedPlaces()
        {
            Assert.Equal("1|False|1", d.Server.WarrantPlacesRoundTrip("74" + (DateTime.Now.Ticks % 100000000).ToString("D8")));
        }

        [Fact]
        public void AnExportsRowsOfABigDataPartComeBackWithoutTheRowsBetweenThem()
        {
            Assert.Equal("3001|3001", d.Server.LinearStructOfGappedRows());
        }

        [Fact]
        public void EditedBigDataOfAnotherDocumentInTheSameTablesIsNotCounted()
        {
            Assert.Equal("True|False", d.Server.EditedBigDataOfOtherDocument());
        }

        [Fact]
        public void ClientSqlRunsAfterAQueryServiceCall()
        {
            Assert.True(d.Client.QueryThenSaveToDatabaseList() >= 0);
        }

        [Fact]
        public void ConsolidatedFatcaDocumentIsCreatedInItsShippedForm()
        {
            Assert.Equal("1028|1028", d.Server.ConsolidatedFatcaDocument("78" + (DateTime.Now.Ticks % 100000000).ToString("D8")));
        }

        [Fact]
        public void TheFormCatalogueListsFormsLevelsProfilesAndPeriods()
        {
            var r = d.Server.FormCatalogue();
            Assert.Equal("Форма 99026", r[0]);
            Assert.Equal("True", r[1]);   // the levels
            Assert.Equal("4", r[2]);      // 99026 is filed for each quarter
            Assert.Equal("True", r[3]);   // in the periods
            Assert.Equal("True", r[4]);
        }

        [Fact]
        public void AFormsBlanksForAPeriodWithoutDetailsAreNone()
        {
            Assert.Equal("", d.Server.MissingProfileDetails());   // 99026 is quarterly, the year 2025 has no row: the fetch threw
        }

        [Fact]
        public void APeriodSearchThatFindsNoneGivesAnEmptyId()
        {
            Assert.Equal("00000000-0000-0000-0002-202500000014|" + Guid.Empty, d.Server.PeriodSearch());   // the factory threw on the missing period
        }

        [Fact]
        public void TheFormCataloguesImageColumnShowsAnImageNotItsTypeName()
        {
            Assert.Equal("Bitmap||", d.Server.FormCatalogueImageCell());   // the cell is drawn as its image; it wrote «System.Drawing.Bitmap»
        }

        [Fact]
        public void NavigatorFindsOfficeByCodeListsEntrepreneurStoresFavouriteAndTypesYearRows()
        {
            var r = d.Server.NavigatorJobs("76" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
            Assert.StartsWith("ИФНС", r[0]);                                       // its subject's name: read after the context closed, it threw
            Assert.Equal("304500116000157", r[1]);                                // entrepreneurs are stored as SelfEmployed
            Assert.Equal("1", r[2]);                                              // Create() without criteria, then Save inserts
            Assert.NotEqual("0", r[3]);                                           // the catalogue gives the new stream its years
            Assert.Equal(NavigatorItemType.Navigation, (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), r[4]));   // the year row's type is the double-click's year case
        }

        [Fact]
        public void BranchStreamImportMeetsAnOrdinaryPayersExistingStreamAndCreatesANewKpps()
        {
            var r = d.Server.BranchStreamMerge("75" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
            Assert.Equal(ScatterStreamAction.Replace, (ScatterStreamAction)Enum.Parse(typeof(ScatterStreamAction), r[0].Split(' ')[0]));
            Assert.Contains("Филиал", r[0]);
            Assert.Equal(ScatterStreamAction.Create + " ", r[1]);
        }

        [Fact]
        public void StreamYearNodesOpenPeriodListsAndPeriodListsShowTheirFolders()
        {
            var r = d.Server.NavigatorPeriodLists("75" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
            Assert.Equal(NavigatorItemType.Navigation, (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), r[0]));   // was Root: the details kept the years
            Assert.Equal(NavigatorItemType.Folder, (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), r[1]));             // the slot handler's folder case
            Assert.Equal(r[3], r[2]);                                                                                            // the tree's folder node
        }

        [Fact]
        public void WithoutMonthReportsAStreamsYearRowsAreYearNodesOfItsTree()
        {
            var r = d.Server.NavigatorYearsWithoutMonths("73" + DateTime.Now.Ticks % 10000000);
            Assert.Equal("", r[0]);        // PFR: the list kept the years whose periods are all monthly, which the tree leaves out
            Assert.Equal("", r[1]);        // FNS: its quarters stay
            Assert.NotEqual("0", r[2]);
        }

        [Fact]
        public void FatcaNotificationsAreCreatedInTheirShippedForms()
        {
            Assert.Equal("830|830", d.Server.ConsolidatedFatcaDocument("77" + (DateTime.Now.Ticks % 100000000).ToString("D8"), "830", new Guid("9c303938-2904-430d-8e5d-e70e881fb4b4")));
            Assert.Equal("828|828", d.Server.ConsolidatedFatcaDocument("76" + (DateTime.Now.Ticks % 100000000).ToString("D8"), "828", new Guid("E8CF6F8E-347D-4366-811A-FEFBCDABF647")));
        }

        [Fact]
        public void TheFssAndAlcoholFormsAreCreatedInTheirShippedFormsOnTheirStreams()
        {
            Assert.Equal("99004|99004", d.Server.ConsolidatedFatcaDocument("74" + (DateTime.Now.Ticks % 100000000).ToString("D8"), "99004", new Guid("00000000-0000-0000-0004-000000099004"), ReportStreamType.Fss));
            Assert.Equal("499|499", d.Server.ConsolidatedFatcaDocument("73" + (DateTime.Now.Ticks % 100000000).ToString("D8"), "499", new Guid("00000000-0000-0000-0004-000000000499"), ReportStreamType.FsRar));
        }

        [Fact]
        public void AdministratorSignsInWithSecurityOnAndAWrongPasswordIsRefused()
        {
            var ids = d.Server.Seed("72" + (DateTime.Now.Ticks % 100000000).ToString("D8"));
            try { Assert.Equal(new[] { "2", "0", "admin", "True", "True", "True", "True", "admin" }, d.Client.SignIn(ids[0])); }   // the sixth: the tax payer's node and its «Комплекты отчетности» child, which «Показать документ в
            // Навигаторе» (020 NavigatorForm.ShowSlot) walks through; the last two: the user key and the logged event name him
            finally { d.Server.DropStream(new[] { Guid.Empty, ids[0], ids[1], ids[3], ids[4] }); }
        }

        [Fact]
        public void OptionsOkSavesAChangedOptionThatTheFormShowsOnReopening()
        {
            Assert.Equal(new[] { "110001", "True" }, d.Client.Options());
        }

        [Fact]
        public void WcfPortalAndQueriesServeTheDesktopsCalls()
        {
            var inn = "79" + (DateTime.Now.Ticks % 100000000).ToString("D8");
            var ids = d.Server.MakeStream(inn);
            try
            {
                var r = d.Client.ClientCalls(ids[0]);
                Assert.Equal("WCF " + inn, r[0]);
                Assert.Equal("ИФНС 7701", r[1]);
                Assert.Equal("ООО Тест " + inn, r[2]);
                Assert.Equal("True", r[3]);
                Assert.Equal(((int)SolvPermSysPower.Unknown).ToString(), r[4]);   // no licence for the rights subsystem: its state is unknown
            }
            finally
            {
                d.Server.DropStream(ids);
            }
        }
    }
}
