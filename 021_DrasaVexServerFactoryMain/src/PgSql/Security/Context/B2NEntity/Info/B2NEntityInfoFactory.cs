/*
 * Resolves a document, taxpayer or report stream id into an info object holding doc type,
 * taxpayer, report stream and branch ids. When the entity's taxpayer subject is the child of a
 * branch office, the info is marked as a branch and its TaxPayerId is replaced by the parent
 * subject's taxpayer. Documents take a separate early-return path. Taxpayers and report streams
 * fill their ids in the switch and then share the branch block at the end. An entity type of None
 * yields null instead of an info object.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.Context.B2NEntity.Criteria;
using DrasaVex.Domain.Security.Context.B2NEntity.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Context.B2NEntity.Info
{
    public class B2NEntityInfoFactory : ObjectFactory
    {
        [RunLocal]
        public B2NEntityInfo Fetch(GenealogyCriteria criteria)
        {
            // An empty info is what callers get whenever the looked-up entity is not found.
            var info = new B2NEntityInfo();

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                B2NBranchOffice branch = null;

                //если задан идентификатор кт
                if (criteria.EntityType == B2NEntityType.Document)
                {
                    var doc = ctx.DbContext.B2NDocument.Include(i=>i.B2NTaxPayer).FirstOrDefault(w=>w.Id == criteria.Id);
                    if (doc == null) return info;

                    // Finds the branch-office link whose child is the document taxpayer's subject;
                    // its Parent is the head subject.
                    branch = ctx.DbContext.B2NBranchOffice.Include(i => i.Parent.B2NTaxPayer)
                        .FirstOrDefault(w=>w.ChildId == doc.B2NTaxPayer.SubjectId);

                    Guid? docTypeId = doc.DocTypeId;
                    Guid? taxPayerId = doc.TaxPayerId;
                    Guid? reportStreamId = doc.ReportStreamId;

                    Guid? branchId = null;
                    Guid? branchTaxPayerId = null;
                    if (branch != null)
                    {
                        branchId = branch.Id;
                        // Uses the parent subject's first taxpayer, falling back to the document's
                        // own taxpayer when the parent has none.
                        branchTaxPayerId = branch.Parent.B2NTaxPayer.FirstOrDefault()?.Id ?? taxPayerId;
                    }

                    // A document without a doc type returns an empty info, even though it was
                    // found.
                    if (docTypeId != null)
                    {
                        LoadProperty(info, B2NEntityInfo.DocTypeIdProperty, docTypeId);
                        LoadProperty(info, B2NEntityInfo.TaxPayerIdProperty, taxPayerId);
                        LoadProperty(info, B2NEntityInfo.ReportStreamIdProperty, reportStreamId);
                        
                        if (branchId != null)
                        {
                            LoadProperty(info, B2NEntityInfo.IsBranchProperty, true);
                            LoadProperty(info, B2NEntityInfo.BranchIdProperty, branchId.Value);
                            // Overwrites the TaxPayerId loaded just above; for example, a document
                            // of taxpayer A under a branch whose parent has taxpayer P ends with
                            // TaxPayerId P and IsBranch true.
                            LoadProperty(info, B2NEntityInfo.TaxPayerIdProperty, branchTaxPayerId);
                        }
                    }
                    
                    return info;
                }

                switch (criteria.EntityType)
                {
                    case B2NEntityType.None:
                        // Callers must handle both null (for None) and an empty info (for not
                        // found).
                        return null;
                    case B2NEntityType.TaxPayer:
                        // TaxPayerId is set from the criteria before the lookup, so it stays set
                        // even if no such taxpayer exists.
                        LoadProperty(info, B2NEntityInfo.TaxPayerIdProperty, criteria.Id);

                        var taxPayer = ctx.DbContext.B2NTaxPayer.Include(t=>t.B2NSubject.B2NBranchOffice_ChildId).FirstOrDefault(t => t.Id == criteria.Id);

                        // If the subject has several branch links, only the first is used.
                        if (taxPayer != null && taxPayer.B2NSubject.B2NBranchOffice_ChildId.Any())
                            branch = taxPayer.B2NSubject.B2NBranchOffice_ChildId.First();
                        break;
                    case B2NEntityType.ReportStream:
                        LoadProperty(info, B2NEntityInfo.ReportStreamIdProperty, criteria.Id);

                        var reportStream = ctx.DbContext.B2NReportStream.Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId).FirstOrDefault(rs => rs.Id == criteria.Id);

                        if (reportStream != null)
                        {
                            if (reportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any())
                                branch = reportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.First();

                            // For a report stream, the taxpayer id comes from its SenderId, and it
                            // is loaded only when the stream exists.
                            LoadProperty(info, B2NEntityInfo.TaxPayerIdProperty, reportStream.SenderId);
                        }
                        break;
                }

                //если филиал установлен, то 
                if (info.TaxPayerId != Guid.Empty && branch != null)
                {
                    // This runs only when a taxpayer id is set and a branch link was found.
                    LoadProperty(info, B2NEntityInfo.IsBranchProperty, true);
                    LoadProperty(info, B2NEntityInfo.BranchIdProperty, branch.Id);

                    // The branch's ParentId is a subject id, so the head taxpayer is found by
                    // SubjectId; if none exists, TaxPayerId keeps its earlier value.
                    var branchTaxPayer = ctx.DbContext.B2NTaxPayer.FirstOrDefault(tp => tp.SubjectId == branch.ParentId);
                    if (branchTaxPayer != null)
                        LoadProperty(info, B2NEntityInfo.TaxPayerIdProperty, branchTaxPayer.Id);
                }
            }
            
            return info;
        }
    }
}
