/*
 * Creates, loads and saves non-governmental pension fund tax payers, each of which is a tax payer
 * row joined to a legal person through a shared subject id. The Create methods give a new object
 * fresh ids and a legal person carrying the same subject id. Fetch finds the legal person through
 * its subject's tax payers. Update routes by state to Delete, InsertObject or UpdateObject. The
 * two save helpers share one named DbContextManager with the subject and legal person saves they
 * call, and only the outermost holder commits.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.NongovPfTaxPayer.Edit
{
    public partial class NongovPfTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public NongovPfTaxPayerEdit Create()
        {
            // Both ids are fresh GUIDs, so the subject id is chosen here and handed to the legal
            // person instead of being taken from it.
            var tp = new NongovPfTaxPayerEdit();
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, NongovPfTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, NongovPfTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, NongovPfTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        #region Create
        [RunLocal]
        public NongovPfTaxPayerEdit Create(NongovPfTaxPayerEdit obj)
        {
            var item = new NongovPfTaxPayerEdit();
            // The legal person is created from the one on the passed object, but the new tax
            // payer's Id and SubjectId are always fresh and never copied from obj.
            var legalPerson = DataPortal.Create<Domain.LegalPerson.Edit.LegalPersonEdit>(obj.LegalPerson);
            LoadProperty(item, NongovPfTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(item, NongovPfTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            legalPerson.SubjectId = item.SubjectId;
            LoadProperty(item, NongovPfTaxPayerEdit.LegalPersonProperty, legalPerson);
            return item;
        }
        #endregion

        #region Fetch
        [RunLocal]
        public NongovPfTaxPayerEdit Fetch(Guid id)
        {
            B2NLegalPerson legalPerson = null;
            NongovPfTaxPayerEdit item = null;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The related subject, tax payers, branch links, addresses and certificate are
                // loaded in this query, before the context manager is released, so the code after
                // the using block and the legal person fetch can read them.
                legalPerson = ctx.DbContext.B2NLegalPerson
                    .Include(lp => lp.B2NSubject.B2NTaxPayer)
                    .Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(lp => lp.PostAddress)
                    .Include(lp => lp.RegAddress)
                    .Include(lp => lp.B2NCertificate)
                    .FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }

            if (legalPerson != null)
            {
                item = new NongovPfTaxPayerEdit();
                // The Id is taken from the subject's taxpayer that matches the requested id, since
                // a subject may have several.
                LoadProperty(item, NongovPfTaxPayerEdit.IdProperty,
                    legalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(item, NongovPfTaxPayerEdit.SubjectIdProperty, legalPerson.SubjectId);
                LoadProperty(item, NongovPfTaxPayerEdit.LegalPersonProperty,
                    DataPortal.Fetch<Domain.LegalPerson.Edit.LegalPersonEdit>(legalPerson));
                // The flag is true when the subject has at least one row in
                // B2NBranchOffice_ChildId, and false when that collection is empty.
                LoadProperty(item, NongovPfTaxPayerEdit.IsBranchOfficeProperty, 
                    legalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }
            // Skipped when nothing was found, so a null item is returned as null.
            if (item != null) MarkOld(item);
            return item;
        }
        #endregion

        #region Update / DeleteSelf
        [RunLocal]
        public NongovPfTaxPayerEdit Update(NongovPfTaxPayerEdit obj)
        {
            // A deleted object that was never saved needs no database work. A deleted saved one is
            // removed and then marked new, because it no longer exists in storage. A clean,
            // existing object falls through and is returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the saving code work on the object without running
                    // property rules or authorization.
                    using (BypassPropertyChecks(obj))
                        this.Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj);
                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(NongovPfTaxPayerEdit obj)
        {
            // The manager is taken before the subject and legal person saves so that, by CSLA's
            // named-manager sharing, those nested calls use this same context.
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);

                // The category is set before Save, so the legal person is always stored as a
                // NongovPf legal person.
                LoadProperty(obj.LegalPerson,
                    Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty,
                    LegalPersonCategory.NongovPf);

                // Save returns a new instance, so it replaces the child held by the tax payer;
                // otherwise the tax payer would keep the unsaved copy.
                LoadProperty(obj, NongovPfTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                // RefCount is 1 only for the outermost holder of the manager. Nested callers leave
                // SaveChanges to it, so all the changes are committed together.
                if (ctxManager.RefCount == 1)
                    ctxManager.DbContext.SaveChanges();
            }
        }

        private void InsertObject(NongovPfTaxPayerEdit obj)
        {
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject row is created before the tax payer row that refers to it through
                // SubjectId.
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);
                // An empty Id is replaced with a new GUID so the inserted row never gets the empty
                // GUID as its key.
                if (obj.Id == Guid.Empty)
                    obj.Id = Guid.NewGuid();
                var data = new B2NTaxPayer
                {
                    Id = obj.Id,
                    SubjectId = obj.SubjectId,
                    TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.NongovPf
                };
                ctxManager.DbContext.B2NTaxPayer.Add(data);

                LoadProperty(obj.LegalPerson,
                    Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty,
                    LegalPersonCategory.NongovPf);

                LoadProperty(obj, NongovPfTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                if (ctxManager.RefCount == 1)
                    ctxManager.DbContext.SaveChanges();
            }
        }
        #endregion

        /// <summary>Deletes the taxpayer with its streams and documents, as DeleteTaxPayerCommand does.</summary>
        public void Delete(Guid id)
        {
            DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id);
        }
    }
}
