/*
 * Maps records in the local PostgreSQL database to numeric B2W ids and saves those links as
 * B2NImportLinkB2W rows. Fetch starts from each head tax payer and then each of its branches, and
 * collects their report streams, documents, employees, natural persons and envoys. Each entry gets
 * its stored B2W id and a comma-separated context text. Update writes the edited list back in one
 * transaction. Fetch also fills two instance fields: a lazily loaded cache of all link rows, and
 * the head's employees that must be repeated under each branch.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportLinkB2W.Edit
{
    public class B2NImportLinkEditListFactory  : ObjectFactory
    {
        /// <summary>
        /// Cache of every link row, loaded on the first GetLinkW call and reused for the life of
        /// this factory instance; later changes to the table are not seen through it.
        /// </summary>
        List<DrasaVex.Server.Factory.Main.PgSqlServer.B2NImportLinkB2W> _listLink;

        /// <summary>
        /// RunLocal makes the data portal run this on the calling side instead of sending it to a
        /// remote server.
        /// </summary>
        [RunLocal]
        public Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList Update(Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList obj)
        {


            // DbContextManager hands out one shared context per name while this manager is alive.
            // InsertObject and DeleteObject ask for the same name, so their Add and Remove land in
            // this context and are saved by SaveChanges below.
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var lista = new Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList();

                using (var ctxTransaction = ctx.DbContext.Database.BeginTransaction())
                {
                    // The rows behind items removed from the client list are deleted first. They
                    // are matched by B2NId alone.
                    var deletedList = base.GetDeletedList<Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEdit>(obj);

                    foreach (var item in deletedList)
                    {
                        // When no stored row exists for a deleted item, doc is null and there is
                        // nothing to remove.
                        var doc = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(l => l.B2NId == item.B2NId);
                        if (doc != null)
                            DeleteObject(item, doc);
                    }

                    // The deleted items are already queued for removal, so they are cleared and
                    // the returned list no longer carries them.
                    deletedList.Clear();
                    lista.RaiseListChangedEvents = false;
                    // Items that are neither new nor changed are skipped. An item with no stored
                    // row and no B2WId is also left alone by the branches below.
                    foreach (var item in obj.Where(o => o.IsDirty || o.IsNew))
                    {
                        var doc = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(l => l.B2NId == item.B2NId);
                        // A B2WId decides the action. With no row and a value, the link is
                        // inserted. With a row and no value, it is removed. With a row and a
                        // value, it is updated in place.
                        if (doc == null && item.B2WId.HasValue)
                            InsertObject(item);
                        else if (doc != null && !item.B2WId.HasValue)
                            DeleteObject(item, doc);
                        else if (doc != null && item.B2WId.HasValue)
                            UpdateObject(item, doc);
                    }
                    lista.RaiseListChangedEvents = true;
                    // If SaveChanges throws, Commit is not reached and disposing the transaction
                    // rolls back every insert, update and delete made above.
                    ctx.DbContext.SaveChanges();
                    ctxTransaction.Commit();
                    
                
                }

                // The saved obj is returned to the client.
                return obj;
            }
        }

        /// <summary>
        /// The onlyRef flag keeps documents out of the result; all other object kinds are still
        /// listed.
        /// </summary>
        public Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList Fetch(bool onlyRef)
        {
            var lista = new Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList();
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {

                // Selects head or standalone tax payers: those with no branch-office row naming
                // their own subject as child. All is true on an empty collection, so a payer with
                // no rows is included.
                var listaTP2 = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NLegalPerson)
                    .Include(t => t.B2NSubject.B2NPrivatePerson)
                    .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.All(a => a.ChildId != t.SubjectId)).ToList();
                foreach (var tp in listaTP2)
                {
                    // Cleared before each head, because the head's AddOneTporBr call fills it and
                    // the following branch calls read it.
                    _listEmployeForBranch.Clear();
                    AddOneTporBr(tp, lista, onlyRef);

                    // Finds the branches of the current head: payers whose own branch-office row
                    // has ParentId equal to the head's SubjectId. Payers with no such row compare
                    // a null ParentId and do not match.
                    var bos = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NLegalPerson).Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
                   .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault(a => a.ChildId == t.SubjectId).ParentId == tp.SubjectId).ToList();
                    foreach (var bo in bos)
                    {
                        AddOneTporBr(bo, lista, onlyRef, tp);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Adds one tax payer and everything under it to the result. A null parentTp means a head,
        /// and its shared employees are then collected. A set parentTp means a branch, and the
        /// head's collected employees are added under the branch's own context.
        /// </summary>
        void AddOneTporBr(B2NTaxPayer tp, Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditList rez, bool onlyRef, B2NTaxPayer parentTp = null)
        {

            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {

                // The tax payer context is the Inn, plus the Kpp after a comma when it is not
                // blank. For example, Inn 7701 with Kpp 770101 gives "7701,770101", and a blank
                // Kpp gives "7701".
                var j = tp.B2NSubject.Inn + (!string.IsNullOrWhiteSpace(tp.B2NSubject.Kpp) ? "," + tp.B2NSubject.Kpp : "");
                rez.AddElem(tp.Id, GetLinkW(B2WObjectType.TaxPayer, tp.Id), B2WObjectType.TaxPayer, GetContext(B2WObjectType.TaxPayer, tp, j));
                string cont = "";
                foreach (var str in ctx.DbContext.B2NReportStream.Include(t => t.Receiver.B2NStateAgency).Include(t => t.Receiver2.B2NStateAgency)
                    .Include(t => t.B2NReportStreamType).Include(t => t.B2NTaxPayer).Where(t => t.B2NTaxPayer.Id == tp.Id).ToList())
                {
                    // The stream's context, not the tax payer's, becomes the prefix for the
                    // stream's documents.
                    cont = GetContext(B2WObjectType.ReportStream, str, j);
                    rez.AddElem(str.Id, GetLinkW(B2WObjectType.ReportStream, str.Id), B2WObjectType.ReportStream, cont);
                    if (!onlyRef)
                    {
                        foreach (var doc in ctx.DbContext.B2NDocument.Include(f => f.B2NDocForm).Include(p => p.B2NReportPeriod).Where(t => t.TaxPayerId == tp.Id && t.ReportStreamId == (Guid?)str.Id).ToList())
                        {
                            rez.AddElem(doc.Id, GetLinkW(B2WObjectType.Document, doc.Id), B2WObjectType.Document, GetContext(B2WObjectType.Document, doc, cont));
                        }
                    }
                }
                foreach (var surs in ctx.DbContext.B2NEmployee.Include(e => e.B2NPrivatePerson).Include(e => e.B2NEmployeePosition).Where(t => t.EmployerId.Value == tp.SubjectId).ToList())
                {
                    rez.AddElem(surs.Id, GetLinkW(B2WObjectType.Employe, surs.Id), B2WObjectType.Employe, GetContext(B2WObjectType.Employe, surs, j));
                    // Only a head's employees flagged ShowInBranches are collected; a branch's own
                    // employees never are.
                    if (parentTp == null && surs.ShowInBranches.HasValue && surs.ShowInBranches.Value)
                        _listEmployeForBranch.Add(surs.Id, surs);

                    // Each employee also adds its natural person. A null PrivatePersonId throws
                    // InvalidOperationException here.
                    rez.AddElem(surs.PrivatePersonId.Value, GetLinkW(B2WObjectType.NaturalPerson, surs.PrivatePersonId.Value), B2WObjectType.NaturalPerson, GetContext(
                        B2WObjectType.NaturalPerson, surs.B2NPrivatePerson));
                }
                if (parentTp != null)
                {
                    // The shared officials of the head are added once for each branch.
                    foreach (var s in _listEmployeForBranch)
                        rez.AddElem(s.Key, GetLinkW(B2WObjectType.Employe, s.Key), B2WObjectType.Employe, GetContext(B2WObjectType.Employe, s.Value, j));
                }
                // Only envoys whose principal is this tax payer's subject and whose own subject
                // has the Envoy type are listed.
                foreach (var env in ctx.DbContext.B2NEnvoy.Where(t => t.PrincipalId.Value == tp.SubjectId && t.Subject.Type == (int)SubjectType.Envoy).ToList())
                {
                    rez.AddElem(env.Id, GetLinkW(B2WObjectType.Envoy, env.Id), B2WObjectType.Envoy, GetContext(B2WObjectType.Envoy, env, j));
                }
            }

        }

        /// <summary>
        /// Builds the context text for one object, starting from beginContext. If
        /// GetContextFromLinkCommand returns non-blank text for the object's id, that text replaces
        /// the built one. A type not handled below leaves iw null and returns an empty string.
        /// </summary>
        string GetContext(B2WObjectType type, object obj, string beginContext = "")
        {
            var rez = "";
            Guid? iw = null;

            switch (type)
            {
                case B2WObjectType.TaxPayer:
                    var tpr = obj as B2NTaxPayer;
                    iw = tpr.Id; rez = beginContext;
                    break;
                case B2WObjectType.LegalPerson:
                    var jlr = obj as B2NLegalPerson; iw = jlr.Id; rez = beginContext;
                    break;
                case B2WObjectType.NaturalPerson:
                    // A natural person's context is only the name, without the tax payer prefix.
                    var flr = obj as B2NPrivatePerson; iw = flr.Id; rez = flr.LastName + " " + flr.FirstName + " " + flr.PatrName;
                    break;
                case B2WObjectType.ReportStream:
                    var prs = obj as B2NReportStream; iw = prs.Id; rez = beginContext;
                    var ag1c = ""; var ag2c = "";
                    int ag1t = 0; int ag2t = 0;
                    // A stream whose Issecondreceiver flag is false puts Receiver in the first
                    // slot and Receiver2, if present, in the second. A stream with the flag set
                    // puts Receiver in the second slot and leaves the first empty.
                    if (!prs.Issecondreceiver)
                    {
                        ag1c = prs.Receiver.Code;
                        ag1t = DrasaVex.Domain.Enums.StateAgencyTypeUtils.StateAgencyTypeB2NToB2W(prs.Receiver.B2NStateAgency.Type);
                        if (prs.Receiver2 != null)
                        {
                            ag2c = prs.Receiver2.Code;
                            ag2t = DrasaVex.Domain.Enums.StateAgencyTypeUtils.StateAgencyTypeB2NToB2W(prs.Receiver2.B2NStateAgency.Type);
                        }
                    }
                    else
                    {
                        ag2c = prs.Receiver.Code;
                        ag2t = DrasaVex.Domain.Enums.StateAgencyTypeUtils.StateAgencyTypeB2NToB2W(prs.Receiver.B2NStateAgency.Type);
                    }
                    var c1 = 0;
                    var c2 = 0;
                    if (ag1t != 0)
                        c1 = DrasaVex.Domain.B2WMasterImport.B2WContoraSearch.ImportB2WContoraCash.GetContora(ag1c, ag1t);
                    if (ag2t != 0)
                        c2 = DrasaVex.Domain.B2WMasterImport.B2WContoraSearch.ImportB2WContoraCash.GetContora(ag2c, ag2t);

                    // Empty codes are written as 0. For example, prefix "7701,770101" with
                    // receiver code 7701 and no second receiver gives "7701,770101,7701,0,"
                    // followed by the converted stream type code.
                    rez += "," + (string.IsNullOrWhiteSpace(ag1c)?"0":ag1c)  + "," + (string.IsNullOrWhiteSpace(ag2c) ? "0" : ag2c) + "," +
                        EnumUtils<int>.ReportStreamTypeB2NToB2W(prs.B2NReportStreamType.Code);
                    break;
                case B2WObjectType.Employe:
                    var suc = obj as B2NEmployee; iw = suc.Id;
                    rez = beginContext + "," + suc.B2NPrivatePerson.LastName + " " + suc.B2NPrivatePerson.FirstName + " " + suc.B2NPrivatePerson.PatrName +
                        "," + suc.B2NEmployeePosition.ShortName;
                    break;

                case B2WObjectType.Envoy:
                    var agw = obj as B2NEnvoy; iw = agw.Id;
                    rez = beginContext + "," + agw.Subject.ShortName + ",Организация-представитель";
                    break;
                case B2WObjectType.Warrant:
                    var dw = obj as B2NWarrant; iw = dw.Id;
                    rez = beginContext;
                    break;
                case B2WObjectType.Document:
                    var docr = obj as B2NDocument; iw = docr.Id;
                    // The report period name is fetched through the data portal by ReportPeriodId,
                    // which throws if that id is null.
                    var prdn = Csla.DataPortal.Fetch<DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo>(new DrasaVex.Domain.ReportPeriod.Criteria.ReportPeriodByID(docr.ReportPeriodId.Value)).PeriodFullName;

                    rez = beginContext + "," + docr.B2NDocForm.DocFormNum + "," + prdn;
                    // A correction suffix appears only for CorrectionNumber above 0 and an
                    // instance suffix only for InstanceNumber above 1. Correction 2 with instance
                    // 1 adds only ",Ут.2".
                    if (docr.CorrectionNumber > 0)
                        rez += ",Ут."+docr.CorrectionNumber;
                    if (docr.InstanceNumber > 1)
                        rez += ",Экз." + docr.InstanceNumber;


                    break;
            }
            if (iw.HasValue)
            {
                var y = DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command.GetContextFromLinkCommand.Execute(iw.Value);
                if (!string.IsNullOrWhiteSpace(y))
                    rez = y;
            }
            return rez;

        }

        /// <summary>
        /// Returns the stored B2W id for a record and object type, or null when no link row matches
        /// both.
        /// </summary>
        int? GetLinkW(DrasaVex.Domain.Enums.B2WObjectType type, Guid idN)
        {
            if (_listLink == null)
            {
                using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    _listLink = ctx.DbContext.B2NImportLinkB2W.ToList();
                }
            }
            var la = _listLink.FirstOrDefault(l => l.B2NId == idN && l.ObjectType == (int)type);
            if (la == null)
                return null;
            else return la.B2WId;
        }

        /// <summary>
        /// Only sets values on the tracked entity; the change is written by SaveChanges in Update.
        /// </summary>
        void UpdateObject(DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEdit obj, DrasaVex.Server.Factory.Main.PgSqlServer.B2NImportLinkB2W doc)
        {
            doc.B2NId = obj.B2NId;
            doc.B2WId = obj.B2WId.Value;
            doc.ObjectContext = obj.B2Context;
            // The object type is stored narrowed to a byte.
            doc.ObjectType = (byte)obj.B2WObjectType;
        }

        void InsertObject(DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEdit obj)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var doc = new DrasaVex.Server.Factory.Main.PgSqlServer.B2NImportLinkB2W();
                doc.B2NId = obj.B2NId;
                doc.B2WId = obj.B2WId.Value;
                doc.ObjectContext = obj.B2Context;
                doc.ObjectType = (byte)obj.B2WObjectType;
                // The new row is only added to the shared context; it is written when Update calls
                // SaveChanges.
                ctx.DbContext.B2NImportLinkB2W.Add(doc);
            }
        }

        void DeleteObject(Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEdit obj, DrasaVex.Server.Factory.Main.PgSqlServer.B2NImportLinkB2W doc)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                ctx.DbContext.B2NImportLinkB2W.Remove(doc);
            }
        }


        /// <summary>
        /// Keyed by employee id. Dictionary.Add throws on a duplicate key, which is one reason it
        /// is cleared before each head.
        /// </summary>
        Dictionary<Guid, B2NEmployee> _listEmployeForBranch=new Dictionary<Guid,B2NEmployee>();



    }
}
