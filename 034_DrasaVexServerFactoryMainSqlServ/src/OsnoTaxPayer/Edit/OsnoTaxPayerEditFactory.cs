/*
 * Creates, fetches and saves OSNO taxpayer objects, each of which owns a LegalPersonEdit tied to
 * it by a shared SubjectId. Fetch reads the legal person together with its subject, taxpayers,
 * branch links, addresses and certificates in one EF query, then hands that record to the
 * LegalPersonEdit fetch. Update chooses delete, insert or update from the object's state. Insert
 * and update each open one SQL transaction that writes the subject first, then the taxpayer row on
 * insert, then saves the legal person, and commits last.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using System.Data;
using Csla;
using Csla.Data;
using DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.OsnoTaxPayer.Edit
{
    public partial class OsnoTaxPayerEditFactory : Csla.Server.ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public OsnoTaxPayerEdit Create()
        {
          var tp = new OsnoTaxPayerEdit();
          var lp = DataPortal.Create<LegalPersonEdit>();
          LoadProperty(tp, OsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
          LoadProperty(tp, OsnoTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
          lp.SubjectId = tp.SubjectId;
          LoadProperty(tp, OsnoTaxPayerEdit.LegalPersonProperty, lp);
          return tp;
        }

        [Csla.RunLocal()]
        public OsnoTaxPayerEdit Create(OsnoTaxPayerEdit obj)
        {
            // Fresh ids are generated and only the legal person's data is taken from obj, so obj's
            // own Id and SubjectId are not reused.
            var subjId = Guid.NewGuid();
            var res = new OsnoTaxPayerEdit();
            
            var lp = Csla.DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(res, OsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(res, OsnoTaxPayerEdit.SubjectIdProperty, subjId);

            // The copied legal person is rebound to the new subject id so that both objects agree.
            lp.SubjectId = subjId;

            LoadProperty(res, OsnoTaxPayerEdit.LegalPersonProperty, lp);
            return res;
        }

        [Csla.RunLocal]
        public OsnoTaxPayerEdit Fetch(Guid id)
        {
            B2NLegalPerson dto = null;
            OsnoTaxPayerEdit res = null;
            using (var conn = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The includes load every navigation property read below, because the context is
                // disposed before they are used. The filter finds the legal person whose subject
                // has a taxpayer with this id, and the method returns null if there is none.
                dto = conn.DbContext.B2NLegalPerson
                    .Include(lp => lp.B2NSubject.B2NTaxPayer)
                    .Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(lp => lp.B2NAddress_PostAddressId)
                    .Include(lp => lp.B2NAddress_RegAddressId)
                    .Include(lp => lp.B2NCertificate)
                    .FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }
            if (dto != null)
            {
                res = new OsnoTaxPayerEdit();
                // Takes the subject's taxpayer whose id was asked for, since the subject may have
                // several.
                LoadProperty(res, OsnoTaxPayerEdit.IdProperty, dto.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(res, OsnoTaxPayerEdit.SubjectIdProperty, dto.SubjectId);
                LoadProperty(res, OsnoTaxPayerEdit.LegalPersonProperty, 
                    Csla.DataPortal.Fetch<LegalPersonEdit>(dto));

                // This is true when the subject appears as the child in any branch-office link.
                LoadProperty(res, OsnoTaxPayerEdit.IsBranchOfficeProperty,
                    dto.B2NSubject.B2NBranchOffice_ChildId.Any());

            }
            // MarkOld is skipped when nothing was found and res is null.
            if (res != null) MarkOld(res);
            return res;
        }

        [Csla.RunLocal]
        public OsnoTaxPayerEdit Update(OsnoTaxPayerEdit obj)
        {
            if (obj.IsDeleted)
            {
                // Deleting an object that was never stored does nothing. After a real delete,
                // MarkNew marks the object as having no stored row.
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
                // Bypassing property checks lets InsertObject assign obj.Id without authorization
                // or rule checks.
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty state, so a later save of unchanged data takes
                // none of the branches and returns obj as it is.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                // update the existing record
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(OsnoTaxPayerEdit obj)
        {
            using (var tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, tm);

                // Category is forced to None before every save, overwriting whatever value the
                // legal person held.
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.None);
                // Save returns a new instance, and that instance replaces the old child so obj
                // holds the saved state.
                LoadProperty(obj, OsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
                // If any step throws, Commit is never reached and the transaction is disposed
                // without being committed.
                tm.Commit();
            }
        }

        private void InsertObject(OsnoTaxPayerEdit obj)
        {
            using (var tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, tm);

                using (SqlCommand cmd = new SqlCommand("CreateTaxPayer", tm.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = tm.Transaction;
                    // An Id is generated here only when it is still empty, and objects built by
                    // Create already have one.
                    if (obj.Id == Guid.Empty)
                        obj.Id = Guid.NewGuid();

                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    cmd.Parameters.Add("@TAX_PAYER_TYPE", SqlDbType.SmallInt).Value = TaxPayerTypeEnum.Osno;

                    cmd.ExecuteNonQuery();
                }
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.None);
                LoadProperty(obj, OsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
                tm.Commit();
            }
        }
    }
}
