/*
 * Creates, loads and saves budget-organisation tax payers, each stored as a tax payer row, a
 * subject, a legal person and a budget-org row linked by ids. Both Create overloads build unsaved
 * objects with fresh ids, and the legal person's SubjectId is set to the tax payer's. Fetch
 * rebuilds an object from the budget-org row reached through the tax payer id and marks it old.
 * Update dispatches on the CSLA IsDeleted, IsNew and IsDirty flags to InsertObject, UpdateObject
 * or Delete. Both write paths first call SubjectEditFactory, then save the legal person with the
 * Budget category, then write the budget-org row, all inside one named context.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data.Entity;
using System.Linq;


namespace DrasaVex.Server.Factory.Main.PgSql.BudgetTaxPayer.Edit
{
    public class BudgetTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public BudgetTaxPayerEdit Create()
        {
            var tp = new BudgetTaxPayerEdit();
            var lp = DataPortal.Create<LegalPersonEdit>();
            LoadProperty(tp, BudgetTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, BudgetTaxPayerEdit.BudgetOrgIdProperty, Guid.NewGuid());
            LoadProperty(tp, BudgetTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, BudgetTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }


        /// <summary>
        /// Produces a new unsaved object from obj: the ids are freshly generated, not copied. The
        /// legal person is created through the data portal with obj.LegalPerson as criteria, and
        /// RbsName and RbsCode are copied over.
        /// </summary>
        [RunLocal]
        public BudgetTaxPayerEdit Create(BudgetTaxPayerEdit obj)
        {
            var budgetTaxPayer = new BudgetTaxPayerEdit();
            var legalPerson = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(budgetTaxPayer, BudgetTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(budgetTaxPayer, BudgetTaxPayerEdit.BudgetOrgIdProperty, Guid.NewGuid());
            LoadProperty(budgetTaxPayer, BudgetTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());            
            legalPerson.SubjectId = budgetTaxPayer.SubjectId;
            LoadProperty(budgetTaxPayer, BudgetTaxPayerEdit.LegalPersonProperty, legalPerson);
            budgetTaxPayer.RbsName = obj.RbsName;
            budgetTaxPayer.RbsCode = obj.RbsCode;

            return budgetTaxPayer;
        }

        
        [RunLocal]
        public BudgetTaxPayerEdit Fetch(Guid id)
        {
            B2NBudgetOrg budgetOrgEnt = null;
            BudgetTaxPayerEdit budgetTaxPayerObj = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //это для примера, содержит множество не нужных join'ов
                budgetOrgEnt = ctx.DbContext.B2NBudgetOrg
                                     .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                                     .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                                     .Include(b => b.B2NLegalPerson.PostAddress)
                                     .Include(b => b.B2NLegalPerson.RegAddress)
                                     .Include(b => b.B2NLegalPerson.B2NCertificate)
                                     .FirstOrDefault(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }
            // If no budget org has a tax payer with this id, the method returns null and nothing
            // is marked old.
            if (budgetOrgEnt != null)
            {
                budgetTaxPayerObj = new BudgetTaxPayerEdit();
                // Takes the subject's taxpayer whose id was requested, since a subject may have
                // several.
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.IdProperty, budgetOrgEnt.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.SubjectIdProperty, budgetOrgEnt.B2NLegalPerson.SubjectId);
                // The already loaded legal person entity is passed as the fetch criteria for the
                // child object.
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.LegalPersonProperty,
                    DataPortal.Fetch<LegalPersonEdit>(budgetOrgEnt.B2NLegalPerson));
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.RbsCodeProperty, budgetOrgEnt.RbsCode);
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.RbsNameProperty, budgetOrgEnt.RbsName);
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.BudgetOrgIdProperty, budgetOrgEnt.Id);
                // True when this subject appears as the child of any branch-office row.
                LoadProperty(budgetTaxPayerObj, BudgetTaxPayerEdit.IsBranchOfficeProperty, budgetOrgEnt.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());               

            }
            // Runs only when an object was built.
            if (budgetTaxPayerObj != null)
                MarkOld(budgetTaxPayerObj);
            return budgetTaxPayerObj;
        }

        [RunLocal]
        public BudgetTaxPayerEdit Update(BudgetTaxPayerEdit obj)
        {
            // A saved object goes to Delete, which throws NotSupportedException, so MarkNew is not
            // reached; deleting an unsaved object does nothing.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete();
                    MarkNew(obj);
                }
            }
            else
            {
                if (obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        InsertObject(obj);
                    MarkOld(obj);
                }
                else
                {
                    // An unchanged existing object is returned as is, without touching the
                    // database.
                    if (obj.IsDirty)
                    {
                        using (BypassPropertyChecks(obj))
                            UpdateObject(obj);
                        MarkOld(obj);
                    }
                }
            }

            return obj;
        }



        private void UpdateObject(BudgetTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject is updated before the legal person is saved, and the category is
                // loaded as Budget without running property checks.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Budget);
                // Save returns the saved instance, and that instance replaces the child reference.
                LoadProperty(obj, BudgetTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

               var budgetOrgEnt = ctx.DbContext.B2NBudgetOrg
                                     .FirstOrDefault(f => f.Id == obj.BudgetOrgId);
                // If no budget-org row has this id, RbsName and RbsCode are silently not stored.
                if (budgetOrgEnt != null)
                {
                    budgetOrgEnt.RbsName = obj.RbsName;
                    budgetOrgEnt.RbsCode = obj.RbsCode;
                }

                // SaveChanges runs only when this call owns the context (RefCount 1); otherwise
                // the outer holder saves.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        private void InsertObject(BudgetTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject is created first under obj.SubjectId so that the tax payer row added
                // below can reference it.
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);

                   var taxPayerEnt = new B2NTaxPayer();
                    // Create normally sets the id already; a new one is generated only when it is
                    // empty.
                    if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();
                    taxPayerEnt.Id = obj.Id;
                    taxPayerEnt.SubjectId = obj.SubjectId;
                    taxPayerEnt.TaxPayerType = 4;
                    ctx.DbContext.B2NTaxPayer.Add(taxPayerEnt);

                    LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Budget);
                    // The legal person is saved before the budget-org row is built, because that
                    // row takes LegalPerson.Id from the saved instance.
                    LoadProperty(obj, BudgetTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
                  
                    var budgetOrgEnt = new B2NBudgetOrg { Id = obj.BudgetOrgId, LegalPersonId = obj.LegalPerson.Id, RbsName = obj.RbsName, RbsCode = obj.RbsCode };
                    ctx.DbContext.B2NBudgetOrg.Add(budgetOrgEnt);

                    // As in UpdateObject, the changes are written only when this call holds the
                    // outermost reference to the context.
                    if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();


            }
        }

        /// <summary>
        /// Deletion is not supported, and any call throws NotSupportedException.
        /// </summary>
        private void Delete()
        {
            throw new NotSupportedException();
        }

    }
}
