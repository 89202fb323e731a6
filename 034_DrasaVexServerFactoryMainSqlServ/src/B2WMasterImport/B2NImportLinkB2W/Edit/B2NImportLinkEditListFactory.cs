/*
 * Builds and saves a list of links between B2N records and B2W ids. Fetch walks each taxpayer
 * whose subject is not listed as a branch child, then that taxpayer's branches, and adds one row
 * for each of these: the taxpayer, its report streams, its documents (unless onlyRef), its
 * employees with their natural persons, and its envoys. Each row gets its stored B2W id from
 * GetLinkW and a context string from GetContext. Update runs inside one transaction: it removes
 * deleted items, then inserts, deletes or updates link rows for new or dirty items. The branch
 * employee dictionary is refilled for each top-level taxpayer, so a parent must be processed
 * before its branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Domain;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit;
using Domain = DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.B2WMasterImport.B2WContoraSearch;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Edit
{
    public class B2NImportLinkEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Holds every link row, loaded by the first GetLinkW call and kept for the life of this
        /// factory instance, so rows written after that load are not seen by later lookups.
        /// </summary>
        private List<SqlServer.B2NImportLinkB2W> _listLink;

        /// <summary>
        /// Holds employees of the current top-level taxpayer that are flagged ShowInBranches, keyed
        /// by employee id. Dictionary.Add throws if the same id is added twice before the next
        /// Clear.
        /// </summary>
        private Dictionary<Guid, B2NEmployee> _listEmployeForBranch = new Dictionary<Guid, B2NEmployee>();

        [RunLocal]
        public B2NImportLinkEditList Update(B2NImportLinkEditList obj)
        {
            // With CSLA's DbContextManager, a nested GetManager call with the same name returns
            // this same context. That is why the rows that InsertObject and DeleteObject add or
            // remove in their own using blocks are written by the SaveChanges below.
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var rez = new B2NImportLinkEditList();
                using (var parentTransaction = ctx.DbContext.Database.BeginTransaction())
                {
                    foreach (var doc in GetDeletedList<B2NImportLinkEdit>(obj))
                    {
                        // Deleted items are matched by B2NId only. When no row exists, tmpDoc is
                        // null and there is nothing to remove.
                        var tmpDoc = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(l => l.B2NId == doc.B2NId);
                        if (tmpDoc != null)
                            DeleteObject(doc, tmpDoc);
                    }
                    // The deleted list is cleared once its rows are marked for removal, so the
                    // same items are not removed again on a later save.
                    GetDeletedList<B2NImportLinkEdit>(obj).Clear();

                    rez.RaiseListChangedEvents = false;
                    // Only a new or dirty item can change the table. Example: an item with B2WId 5
                    // and no stored row is inserted, while an item with B2WId null and no stored
                    // row changes nothing.
                    foreach (var obj1 in obj.Where(o => o.IsDirty || o.IsNew))
                    {
                        var dataObject = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(l => l.B2NId == obj1.B2NId);
                        if (dataObject == null && obj1.B2WId != null)
                        {
                            InsertObject(obj1);
                        }

                        if (dataObject != null && obj1.B2WId == null)
                        {
                            DeleteObject(obj1, dataObject);
                        }

                        if (dataObject != null && obj1.B2WId != null)
                        {
                            UpdateObject(obj1, dataObject);
                        }
                    }
                    rez.RaiseListChangedEvents = true;

                    // One SaveChanges writes every add, remove and property change from the loop
                    // above. If anything throws before Commit, the transaction is disposed without
                    // being committed.
                    ctx.DbContext.SaveChanges();
                    parentTransaction.Commit();
                }
                // The saved obj is returned to the client.
                return obj;
            }
        }

        public B2NImportLinkEditList Fetch(bool onlyRef)
        {
            var rez = new B2NImportLinkEditList();
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {

                //Для каждого налогоплательщика в портале
                foreach (var tp in ctx.DbContext.B2NTaxPayer
                    .Include(t => t.B2NSubject.B2NLegalPerson)
                    .Include(t => t.B2NSubject.B2NPrivatePerson)
                    .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.All(a => a.ChildId != t.SubjectId)).ToList())
                {
                    // Clearing here means each branch only receives the flagged employees of its
                    // own parent, which AddOneTporBr collects on the parent call just before.
                    _listEmployeForBranch.Clear();
                    AddOneTporBr(tp, rez, onlyRef);

                    //процедура добавлення обособленного и обособленного подразделения выгрузки вместе
                    foreach (var child in ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NLegalPerson).Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
                        .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().ParentId == tp.SubjectId).ToList())
                    {
                        AddOneTporBr(child, rez, onlyRef, tp);
                    }
                }
            }
            return rez;
        }

        private void AddOneTporBr(B2NTaxPayer tp, B2NImportLinkEditList rez, bool onlyRef, B2NTaxPayer parentTp = null)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var context = "";
                // Gives the INN alone, or the INN and KPP joined by a comma. Example: INN "123"
                // with KPP "456" gives "123,456", and with a blank KPP gives "123".
                var ogrnipOrOgrnInnKpp = tp.B2NSubject.Inn + (!string.IsNullOrWhiteSpace(tp.B2NSubject.Kpp) ? "," + tp.B2NSubject.Kpp : "");

                //НП
                rez.AddElem(tp.Id, GetLinkW(B2WObjectType.TaxPayer, tp.Id),
                    B2WObjectType.TaxPayer, GetContext(B2WObjectType.TaxPayer, tp, ogrnipOrOgrnInnKpp));

                //отчетности
                foreach (var rs in ctx.DbContext.B2NReportStream
                    .Include(t => t.B2NStateAgencyOffice_ReceiverId.B2NStateAgency)
                    .Include(t => t.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency)
                    .Include(t => t.B2NReportStreamType)
                    .Include(t => t.B2NTaxPayer).Where(t => t.B2NTaxPayer.Id == tp.Id).ToList())
                {
                    // The report stream's context is kept in a variable because it becomes the
                    // prefix of the context of every document in that stream.
                    context = GetContext(B2WObjectType.ReportStream, rs, ogrnipOrOgrnInnKpp);
                    rez.AddElem(rs.Id, GetLinkW(B2WObjectType.ReportStream, rs.Id),
                        B2WObjectType.ReportStream, context);

                    // With onlyRef set, documents are skipped, but report streams, employees and
                    // envoys are still listed.
                    if (onlyRef) continue;
                    //документы
                    foreach (var doc in ctx.DbContext.B2NDocument.Where(t => t.TaxPayerId == tp.Id && t.ReportStreamId == rs.Id)
                        .Include(f => f.B2NDocForm).Include(p => p.B2NReportPeriod).ToList())
                    {
                        rez.AddElem(doc.Id, GetLinkW(B2WObjectType.Document, doc.Id),
                             B2WObjectType.Document, GetContext(B2WObjectType.Document, doc, context));
                    }
                }

                //сотрудники
                foreach (var emp in ctx.DbContext.B2NEmployee.Include(e => e.B2NPrivatePerson).Include(e => e.B2NEmployeePosition)
                    .Where(t => t.EmployerId.Value == tp.SubjectId).ToList())
                {
                    rez.AddElem(emp.Id, GetLinkW(B2WObjectType.Employe, emp.Id),
                        B2WObjectType.Employe, GetContext(B2WObjectType.Employe, emp, ogrnipOrOgrnInnKpp));

                    //для терегбанков - на филиалы тоже ссылаем сотрудников...
                    if (parentTp == null)
                    {
                        if (emp.ShowInBranches != null && emp.ShowInBranches.Value)
                        {
                            _listEmployeForBranch.Add(emp.Id, emp);
                        }
                    }

                    // A row for the employee's natural person is added after each employee. A
                    // person employed more than once gets more than one such row.
                    rez.AddElem(emp.PrivatePersonId.Value, GetLinkW(B2WObjectType.NaturalPerson, emp.PrivatePersonId.Value),
                        B2WObjectType.NaturalPerson, GetContext(B2WObjectType.NaturalPerson, emp.B2NPrivatePerson));
                }
                // For a branch, the parent's flagged employees are added again, with the branch's
                // INN/KPP as the context prefix.
                if (parentTp != null)
                {
                    // The parent's flagged employees are added once for each branch.
                    foreach (var b in _listEmployeForBranch)
                    {
                        rez.AddElem(b.Key, GetLinkW(B2WObjectType.Employe, b.Key),
                            B2WObjectType.Employe, GetContext(B2WObjectType.Employe, b.Value, ogrnipOrOgrnInnKpp));
                    }
                }
                
                //представители
                foreach (var env in ctx.DbContext.B2NEnvoy.Where(t => t.PrincipalId.Value == tp.SubjectId 
                    && t.B2NSubject_SubjectId.Type == (byte)SubjectType.Envoy).ToList())
                {
                    rez.AddElem(env.Id, GetLinkW(B2WObjectType.Envoy, env.Id),
                        B2WObjectType.Envoy, GetContext(B2WObjectType.Envoy, env, ogrnipOrOgrnInnKpp));
                }
            }
        }

        /// <summary>
        /// Each case builds a context from the object of the matching type. The `as` cast yields
        /// null for a mismatched object, and the member access that follows then throws. A type
        /// with no case keeps id null and returns an empty string.
        /// </summary>
        private string GetContext(B2WObjectType type, object obj, string beginContext = "")
        {
            string rez = "";
            Guid? id = null;
            switch (type)
            {
                case B2WObjectType.TaxPayer:
                    var tp = obj as B2NTaxPayer;
                    id = tp.Id;
                    rez = beginContext;
                    break;

                case B2WObjectType.OrganizationGNI:
                    var lp = obj as B2NLegalPerson;
                    id = lp.Id;
                    rez = beginContext;
                    break;

                case B2WObjectType.NaturalPerson:
                    var pp = obj as B2NPrivatePerson;
                    id = pp.Id;
                    rez = pp.LastName + " " + pp.FirstName + " " + pp.PatrName;
                    break;

                case B2WObjectType.ReportStream:
                    var rs = obj as B2NReportStream;
                    id = rs.Id;
                    rez = beginContext;
                    string receiver = "";
                    string secondReceiver = "";
                    int attributionCodeReceiver = 0;
                    int attributionCodeSecondReceiver = 0;
                    // When Issecondreceiver is false, the receiver office fills the first slot and
                    // the optional Receiver2 office fills the second. Otherwise the receiver
                    // office moves to the second slot and the first slot stays empty.
                    if (rs.Issecondreceiver == false)
                    {
                        receiver = rs.B2NStateAgencyOffice_ReceiverId.Code;
                        attributionCodeReceiver = rs.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.Type.StateAgencyTypeB2NToB2W();
                        if (rs.B2NStateAgencyOffice_Receiver2Id != null)
                        {
                            secondReceiver = rs.B2NStateAgencyOffice_Receiver2Id.Code;
                            attributionCodeSecondReceiver = rs.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency.Type.StateAgencyTypeB2NToB2W();
                        }
                    }
                    else
                    {
                        secondReceiver = rs.B2NStateAgencyOffice_ReceiverId.Code;
                        attributionCodeSecondReceiver = rs.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.Type.StateAgencyTypeB2NToB2W();
                    }

                    // GetContora is only called for a receiver whose agency type maps to a
                    // non-zero code, and its return value is not used here.
                    if (attributionCodeReceiver != 0)
                    {
                        ImportB2WContoraCash.GetContora(receiver, attributionCodeReceiver, null);
                    }

                    if (attributionCodeSecondReceiver != 0)
                    {
                        ImportB2WContoraCash.GetContora(secondReceiver, attributionCodeSecondReceiver, null);
                    }

                    // Appends the receiver, the second receiver and the mapped stream type code,
                    // with "0" for an empty slot. Example: prefix "123,456", receiver "7701" and
                    // no second receiver give "123,456,7701,0," followed by the type code.
                    rez += "," + (string.IsNullOrWhiteSpace(receiver) ? "0" : receiver) + "," +
                        (string.IsNullOrWhiteSpace(secondReceiver) ? "0" : secondReceiver) +
                        "," + EnumUtils<int>.ReportStreamTypeB2NToB2W(rs.B2NReportStreamType.Code);
                    break;

                case B2WObjectType.Employe:
                    var emp = obj as B2NEmployee;
                    id = emp.Id;
                    rez = beginContext + "," +
                        emp.B2NPrivatePerson.LastName + " " +
                        emp.B2NPrivatePerson.FirstName + " " +
                        emp.B2NPrivatePerson.PatrName + "," + emp.B2NEmployeePosition.ShortName;
                    break;

                case B2WObjectType.Envoy:
                    var env = obj as B2NEnvoy;
                    id = env.Id;
                    rez = beginContext + "," + env.B2NSubject_SubjectId.ShortName + ",Организация-представитель";
                    break;

                case B2WObjectType.Warrant:
                    var war = obj as B2NWarrant;
                    id = war.Id;
                    rez = beginContext;
                    break;

                case B2WObjectType.Document:
                    var doc = obj as B2NDocument;
                    id = doc.Id;
                    // The period name is fetched through the data portal once for each document.
                    // ReportPeriodId.Value throws when the document has no period.
                    var period = Csla.DataPortal.Fetch<Domain.ReportPeriod.Info.ReportPeriodInfo>(new Domain.ReportPeriod.Criteria.ReportPeriodByID(doc.ReportPeriodId.Value)).PeriodFullName;
                    rez = beginContext + "," + doc.B2NDocForm.DocFormNum + "," + period;

                    // A correction suffix appears only above zero, and an instance suffix only
                    // above one. Example: correction 2 and instance 1 add only ",Ут.2".
                    if (doc.CorrectionNumber > 0)
                        rez += ",Ут." + doc.CorrectionNumber;
                    if (doc.InstanceNumber > 1)
                        rez += ",Экз." + doc.InstanceNumber;
                    break;
            }
            // A non-blank context returned by GetContextFromLinkCommand for this id replaces the
            // one built above. The built string is kept only when the command returns null or
            // whitespace.
            if (id != null)
            {
                string tmpRez = Domain.B2WMasterImport.B2NImportLinkB2W.Command.GetContextFromLinkCommand.Execute(id.Value);
                if (!string.IsNullOrWhiteSpace(tmpRez))
                    rez = tmpRez;
            }
            return rez;
        }

        /// <summary>
        /// Looks up the cached link by both B2N id and object type, so the same id stored under
        /// another type does not match. It returns null when no link exists.
        /// </summary>
        private int? GetLinkW(B2WObjectType type, Guid idN)
        {
            if (_listLink == null)
            {
                using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    _listLink = ctx.DbContext.B2NImportLinkB2W.ToList();
                }
            }

            var lnk = _listLink.FirstOrDefault(l => l.B2NId == idN && l.ObjectType == (byte)type);

            if (lnk != null)
                return lnk.B2WId;
            else
                return null;
        }

        #region Update

        /// <summary>
        /// Setting properties on the tracked entity is enough, because the caller's SaveChanges
        /// writes them. Callers only reach this when B2WId is not null, so .Value is safe to read
        /// here.
        /// </summary>
        private void UpdateObject(B2NImportLinkEdit obj, SqlServer.B2NImportLinkB2W doc)
        {
            doc.B2NId = obj.B2NId;
            doc.B2WId = obj.B2WId.Value;
            doc.ObjectContext = obj.B2Context;
            doc.ObjectType = (byte)obj.B2WObjectType;
        }

        /// <summary>
        /// The new row is only added to the shared context here. It reaches the database only
        /// through Update's SaveChanges and transaction commit.
        /// </summary>
        private void InsertObject(B2NImportLinkEdit obj)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var doc = new SqlServer.B2NImportLinkB2W();
                doc.B2NId = obj.B2NId;
                doc.B2WId = obj.B2WId.Value;
                doc.ObjectContext = obj.B2Context;
                doc.ObjectType = (byte)obj.B2WObjectType;
                ctx.DbContext.B2NImportLinkB2W.Add(doc);
            }
        }

        /// <summary>
        /// Removal marks the tracked row for deletion in the shared context. The delete is executed
        /// by Update's SaveChanges, not here.
        /// </summary>
        private void DeleteObject(B2NImportLinkEdit obj, SqlServer.B2NImportLinkB2W doc)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                ctx.DbContext.B2NImportLinkB2W.Remove(doc);
            }
        }

        #endregion
    }
}
