/*
 * Builds a read-only list of the branch offices under one head organisation. Fetch resolves the
 * head tax payer id to its subject id. It then loads every branch row whose parent is that
 * subject, together with the child and its tax payers, and copies each row into a
 * BranchOfficeInfo. Read-only is lifted and list change events are switched off while the list
 * fills, then both are restored before returning.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.BranchOffice.Info;
using System;
using System.Data.Entity;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Info
{
    public class BranchOfficeInfoListFactory : ObjectFactory
    {
        public BranchOfficeInfoList Fetch(Guid headTaxPayerId)
        {
            BranchOfficeInfoList listObj = new BranchOfficeInfoList();
            SetIsReadOnly(listObj, false);
            // Stops a ListChanged event from firing on each Add during the bulk fill.
            listObj.RaiseListChangedEvents = false;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // First throws if no tax payer has this id, so an unknown head id fails instead of
                // giving an empty list.
                Guid headSubjectId = ctx.DbContext.B2NTaxPayer.First(t => t.Id == headTaxPayerId).SubjectId;

                var entList = ctx.DbContext.B2NBranchOffice
                    .Include(b => b.Parent).Include(b => b.Child.B2NTaxPayer)
                    .Where(b => b.Parent.Id == headSubjectId)                     
                    .ToList();

                foreach (var ent in entList)
                {
                    var infoObj = new BranchOfficeInfo();
                    LoadProperty(infoObj, BranchOfficeInfo.IdProperty, ent.Id);
                    LoadProperty(infoObj, BranchOfficeInfo.ParentIdProperty, ent.ParentId);
                    LoadProperty(infoObj, BranchOfficeInfo.ChildIdProperty, ent.ChildId);
                    LoadProperty(infoObj, BranchOfficeInfo.KppProperty, ent.Child.Kpp); //берем КПП юридического лица отдела компании, т.к. стандартно у компаний и  у ее отделов (филиалов) КПП указывается одинаковый.
                    
                    // Takes the child's first tax payer; a child with no tax payer makes First
                    // throw.
                    LoadProperty(infoObj, BranchOfficeInfo.ChildTaxPayerIdProperty, ent.Child.B2NTaxPayer.First().Id);
                    listObj.Add(infoObj);
                }
            }
            listObj.RaiseListChangedEvents = true;
            SetIsReadOnly(listObj, true);
            return listObj;
        }
    }   
}
