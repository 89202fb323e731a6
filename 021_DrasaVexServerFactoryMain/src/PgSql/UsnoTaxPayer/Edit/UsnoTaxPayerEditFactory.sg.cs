/*
 * Creates, loads and saves a USNO tax payer through CSLA's object-factory path, pairing each tax
 * payer with a legal person that shares its subject id. Create assigns fresh ids and gets the
 * legal person through the data portal. Fetch loads the legal person row with its subject, tax
 * payers, branch links, addresses and certificate in one query and maps it onto the business
 * object. Update picks delete, insert or update from the object's state. Insert and update write
 * the subject row, then save the child legal person, and call SaveChanges only when the context
 * manager's RefCount is 1.
 */
using System;
using System.Linq;
using System.IO;
using System.Data.Entity.Infrastructure;
using System.Security.Principal;
using System.Data.Entity;
using System.Data.Entity.Validation;
using Csla.Data.EF6;
using System.Data.SqlClient;
using NLog;
using System.Data.Common;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.UsnoTaxPayer.Edit
{
    public partial class UsnoTaxPayerEditFactory : Csla.Server.ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [Csla.RunLocal]
        public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Create()
        {
            var tp = new DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit();
            var lp = Csla.DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            // The legal person takes the subject id just loaded into tp, so this line must stay
            // after the SubjectId LoadProperty or it would copy an empty Guid.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        [Csla.RunLocal]
        public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Create(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
        {
			// One subject id is generated here and given to both the tax payer and its legal
			// person.
			Guid lSubjectId = Guid.NewGuid();
            DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit taxpayer = new DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit();
            // Only the legal person is built from the given object; the new tax payer gets a fresh
            // Id rather than obj.Id.
            DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit lp = Csla.DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>(obj.LegalPerson);
            LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.SubjectIdProperty, lSubjectId);
            lp.SubjectId = lSubjectId;
            LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, lp);
            return taxpayer;
        }
        [Csla.RunLocal]
        public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Fetch(Guid id)
        {
			B2NLegalPerson lp = null;
            DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit taxpayer = null;
			// The Include calls load the subject's tax payers, branch rows, both addresses and
			// certificates in the same query, and the mapping after this using block reads all of
			// them.
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				lp = ctx.DbContext.B2NLegalPerson
					.Include(lp1 => lp1.B2NSubject.B2NTaxPayer)
					.Include(lp1 => lp1.B2NSubject.B2NBranchOffice_ChildId)
					.Include(lp1 => lp1.PostAddress)
					.Include(lp1 => lp1.RegAddress)
					.Include(lp1 => lp1.B2NCertificate)
					.FirstOrDefault(lp1 => lp1.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
			}	
            if (null != lp)
            {
				taxpayer = new DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit();
                // The filter proves that one taxpayer of the subject has this id; that one is
                // taken, even when a subject has several.
                LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IdProperty, lp.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.SubjectIdProperty, lp.SubjectId);
                // The legal person child is built from the loaded entity by the legal person's own
                // data portal Fetch.
                LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, Csla.DataPortal.Fetch<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>(lp));
                // IsBranchOffice is true when the subject has at least one row in its
                // B2NBranchOffice_ChildId collection.
                LoadProperty(taxpayer, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IsBranchOfficeProperty, lp.B2NSubject.B2NBranchOffice_ChildId.Any());
            }
            // Runs only when a taxpayer was loaded, so a missing record returns null.
            if (null != taxpayer)
                MarkOld(taxpayer);
            return taxpayer;
        }
        [Csla.RunLocal]
        public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Update(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
        {
            // A deleted object that was never stored needs no database work and is returned as is.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After deletion the object is reset to new, so a later save would take the
                    // insert branch.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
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

        private void UpdateObject(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
        {
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
			   // The subject row is written first, typed as a legal person, before the legal
			   // person child is saved.
			   DrasaVex.Server.Factory.Main.PgSql.Subject.Edit.SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson,
									 DrasaVex.Domain.Enums.SubjectType.LegalPerson);
                // The category is forced to RUP on every save, whatever the caller set.
                LoadProperty(obj.LegalPerson, DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty, DrasaVex.Domain.Enums.LegalPersonCategory.RUP);
                // Save returns the saved legal person, and it is stored back so the tax payer
                // holds that returned object.
                LoadProperty(obj, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
			   // Only the outermost user of the shared context (RefCount 1) commits; a nested call
			   // leaves SaveChanges to the caller that opened the context.
			   if (ctx.RefCount == 1)
				   ctx.DbContext.SaveChanges();
			}
        }

        private void InsertObject(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
        {
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
			   DrasaVex.Server.Factory.Main.PgSql.Subject.Edit.SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson,
									 DrasaVex.Domain.Enums.SubjectType.LegalPerson);
				B2NTaxPayer taxPayer = new B2NTaxPayer();
				// An empty id is replaced, and the new value is written back onto obj as well as
				// onto the row.
				if (obj.Id == Guid.Empty)
					obj.Id = Guid.NewGuid();
				taxPayer.Id = obj.Id;
                taxPayer.SubjectId = obj.SubjectId;
				// The row is tagged with the Usno tax payer type, stored as a short.
				taxPayer.TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Usno;
				ctx.DbContext.B2NTaxPayer.Add(taxPayer);
                LoadProperty(obj.LegalPerson, DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty, DrasaVex.Domain.Enums.LegalPersonCategory.RUP);
                LoadProperty(obj, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
			   if (ctx.RefCount == 1)
				   ctx.DbContext.SaveChanges();
			}
        }

        /// <summary>Deletes the taxpayer with its streams and documents, as DeleteTaxPayerCommand does.</summary>
        public void Delete(Guid id)
        {
            DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id);
        }
    }
}
