/*
 * Builds a read-only list of branch offices under one head tax payer. It resolves the tax payer id
 * to its subject, then loads every branch link whose parent subject is that subject. Each link
 * becomes a BranchOfficeInfo carrying the link keys, the child's Kpp and the child's tax payer id.
 * List-change events are switched off while filling and restored before the list is locked.
 */
using DrasaVex.Domain.BranchOffice.Info;
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Info
{
	public class BranchOfficeInfoListFactory : ObjectFactory
    {
        public BranchOfficeInfoList Fetch(Guid headTaxPayerId)
        {
            BranchOfficeInfoList obj = new BranchOfficeInfoList();

            SetIsReadOnly(obj, false);
            // Suppressing events avoids one ListChanged notification per added item while the list
            // is filled.
            obj.RaiseListChangedEvents = false;

            List<B2NBranchOffice> branches;
            using (var d = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // First throws InvalidOperationException if no tax payer has this id, so an
                // unknown id fails instead of giving an empty list.
                var headSubjectId = d.DbContext.B2NTaxPayer.First(t => t.Id == headTaxPayerId).SubjectId;
                // The child subject's tax payers are eager-loaded because they are read in the
                // loop after the context is disposed.
                branches = d.DbContext.B2NBranchOffice
                    .Include(b => b.B2NSubject_ParentId)
                    .Include(b => b.B2NSubject_ChildId.B2NTaxPayer)
                    .Where(b => b.B2NSubject_ParentId.Id == headSubjectId).ToList();
            }
            foreach (var b in branches)
            {
                BranchOfficeInfo branchInfo = new BranchOfficeInfo();
                LoadProperty(branchInfo, BranchOfficeInfo.IdProperty, b.Id);
                LoadProperty(branchInfo, BranchOfficeInfo.ParentIdProperty, b.ParentId);
                LoadProperty(branchInfo, BranchOfficeInfo.ChildIdProperty, b.ChildId); 
                LoadProperty(branchInfo, BranchOfficeInfo.KppProperty, b.B2NSubject_ChildId.Kpp);
                // If a child subject has several tax payers, only the first one returned is used.
                // If it has none, First throws and the whole fetch fails.
                LoadProperty(branchInfo, BranchOfficeInfo.ChildTaxPayerIdProperty, b.B2NSubject_ChildId.B2NTaxPayer.First().Id);
                obj.Add(branchInfo);
            }
            
            obj.RaiseListChangedEvents = true;
            SetIsReadOnly(obj, true);

            return obj;
        }
    }
}
