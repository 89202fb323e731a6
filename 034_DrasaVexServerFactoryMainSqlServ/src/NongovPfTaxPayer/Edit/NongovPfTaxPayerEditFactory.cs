/*
 * Creates, loads and saves a tax payer of the NongovPf kind that wraps a legal person through a
 * shared subject id. The Create overloads generate fresh ids and a linked legal person. Fetch
 * reads the legal person with its subject, tax payers, branch links, addresses and certificates
 * through EF and maps them. Update dispatches on IsDeleted, IsNew and IsDirty. Inserts and updates
 * run in one SQL transaction: the subject row first, then the tax payer row (insert only), then
 * the legal person saved with the NongovPf category, and then the commit.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.DataPortalClient;
using Csla.Core;
using Csla.Data.EF6;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit;



namespace DrasaVex.Server.Factory.Main.SqlServer.NongovPfTaxPayer.Edit
{
    public partial class NongovPfTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public NongovPfTaxPayerEdit Create()
        {
            var tp = new NongovPfTaxPayerEdit();
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, NongovPfTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, NongovPfTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            // The tax payer and its legal person must share one subject id, because InsertObject
            // creates the subject under obj.SubjectId and then saves the legal person against it.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, NongovPfTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        /// <summary>
        /// The incoming object only serves as criteria for creating its legal person; its own Id
        /// and SubjectId are not reused, and fresh GUIDs are generated.
        /// </summary>
        [RunLocal]
        public Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit Create(Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit obj)
        {
            var result = new NongovPfTaxPayerEdit();
            var legalPerson = DataPortal.Create<Domain.LegalPerson.Edit.LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(result, NongovPfTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(result, NongovPfTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            legalPerson.SubjectId = result.SubjectId;

            LoadProperty(result, NongovPfTaxPayerEdit.LegalPersonProperty, legalPerson);

            return result;
        }

        [RunLocal]
        public Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit Fetch(Guid id)
        {
            B2NLegalPerson legalPerson = null;
            Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit obj = null;

            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Finds the legal person whose subject owns a tax payer with this id, or null if
                // none does. The Includes load the related rows in the same query, so the mapping
                // below can read them after the context is disposed.
                legalPerson = context.DbContext.B2NLegalPerson
                    .Include(lp => lp.B2NSubject.B2NTaxPayer)
                    .Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(lp => lp.B2NAddress_PostAddressId)
                    .Include(lp => lp.B2NAddress_RegAddressId)
                    .Include(lp => lp.B2NCertificate)
                    .FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }

            if (legalPerson != null)
            {
                obj = new NongovPfTaxPayerEdit();
                // The tax payer is picked from the loaded collection again by id; because the
                // query matched on that id, First cannot fail here.
                LoadProperty(obj, NongovPfTaxPayerEdit.IdProperty, legalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(obj, NongovPfTaxPayerEdit.SubjectIdProperty, legalPerson.SubjectId);

                LoadProperty(obj, NongovPfTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(legalPerson));
                // True when the subject appears as the child in at least one branch office link.
                LoadProperty(obj, NongovPfTaxPayerEdit.IsBranchOfficeProperty, legalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }

            // Returns null when no tax payer matches; only a loaded object is marked old, meaning
            // it exists in storage.
            if (obj != null) MarkOld(obj);
            return obj;
        }

        [RunLocal]
        public Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit Update(Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit obj)
        {
            // A deleted object that was never stored needs no database work and is returned
            // unchanged. A stored one is deleted and marked new, because it no longer exists in
            // storage.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }

                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // BypassPropertyChecks lets writes made during the save, such as the Id assignment
                // in InsertObject, skip property authorization and rule checks.
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }

                // MarkOld clears the new and dirty flags, so the next save of this object takes
                // the update branch. An object that is neither new nor dirty falls through and is
                // returned untouched.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }

                MarkOld(obj);
            }

            return obj;
        }

        private void UpdateObject(NongovPfTaxPayerEdit obj)
        {
            // Commit is only reached if every step succeeds; an exception leaves the subject and
            // legal person changes uncommitted.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Обновляем информацию в таблице B2N_SUBJECT.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, ctx);

                // Обновляем информацию в таблице B2N_LEGAL_PERSON.
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.NongovPf);
                // Save returns the saved instance, so the property is reloaded with it; otherwise
                // the tax payer would keep the unsaved copy of its legal person.
                LoadProperty(obj, NongovPfTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                ctx.Commit();
            }
        }

        private void InsertObject(NongovPfTaxPayerEdit obj)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // The subject row is created first because the tax payer row inserted next refers
                // to obj.SubjectId.
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, ctx);

                using (var command = new SqlCommand("CreateTaxPayer", ctx.Connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Transaction = ctx.Transaction;

                    // Guarantees a non-empty id before the row is written, so a caller may leave
                    // Id empty.
                    if (obj.Id == Guid.Empty)
                    {
                        obj.Id = Guid.NewGuid();
                    }

                    command.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    command.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    // The tax payer type is fixed to NongovPf for every row this factory inserts.
                    command.Parameters.Add("@TAX_PAYER_TYPE", SqlDbType.SmallInt).Value = TaxPayerTypeEnum.NongovPf;
                    command.ExecuteNonQuery();
                }

                // The category is set just before saving, so the saved legal person is always
                // stored as NongovPf.
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.NongovPf);
                LoadProperty(obj, NongovPfTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                ctx.Commit();
            }
        }
    }
}
