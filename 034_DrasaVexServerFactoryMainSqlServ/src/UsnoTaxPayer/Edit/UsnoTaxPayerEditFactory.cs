/*
 * Creates, loads and saves USN-type tax payers. Each tax payer is paired with a legal person that
 * shares one subject id. The Create overloads build objects locally with new ids. Fetch reads the
 * legal person together with its subject, tax payers, branch links, addresses and certificate,
 * then maps them. Update chooses delete, insert or update from the object's state. Inserts and
 * updates write the subject, the tax payer row and the legal person inside one transaction.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.UsnoTaxPayer.Edit
{
	/// <summary>
	/// Фабрика UsnoTaxPayerEdit
	/// </summary>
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
            // The subject id is set on the legal person before the legal person is stored on the
            // tax payer, so both share one subject.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

		/// <summary>
		/// Создает новый экземпляр UsnoTaxPayerEdit
		/// </summary>
		[Csla.RunLocal]
		public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Create(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
		{
			// One subject id is generated up front and given to both the tax payer and its legal
			// person.
			var subjId = Guid.NewGuid();
			var retVal = new DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit();
			// Only obj's legal person is passed on; the result always gets new ids rather than
			// obj's ids.
			var le = Csla.DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>(obj.LegalPerson);

			LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
			LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.SubjectIdProperty, subjId);
			le.SubjectId = subjId;
			LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, le);

			return retVal;
		}

		/// <summary>
		/// Возвращает экземпляр UsnoTaxPayerEdit
		/// </summary>
		/// <param name="id">Ключ</param>
		[Csla.RunLocal]
		public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Fetch(Guid id)
		{
			B2NLegalPerson item = null;
			DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit retVal = null;

			using (var dbContext = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// The query starts from the legal person whose subject owns a tax payer with this
				// id. Include loads the related rows eagerly, because the mapping below runs after
				// the context is disposed.
				item = dbContext.DbContext.B2NLegalPerson
					.Include(lp => lp.B2NSubject.B2NTaxPayer)
					.Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
					.Include(lp => lp.B2NAddress_PostAddressId)
					.Include(lp => lp.B2NAddress_RegAddressId)
					.Include(lp => lp.B2NCertificate)
					.FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
			}
			if (item != null)
			{
				retVal = new DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit();
				// The key is read from the subject's taxpayer whose id matched the query, as a
				// subject may have several.
				LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IdProperty, item.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
				LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.SubjectIdProperty, item.SubjectId);
				// The legal person child is fetched through the data portal, which is given the
				// entity already loaded here.
				LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, Csla.DataPortal.Fetch<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>(item));
				// The flag is true when the subject has at least one branch-office link.
				LoadProperty(retVal, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.IsBranchOfficeProperty, item.B2NSubject.B2NBranchOffice_ChildId.Any());
			}
			// MarkOld is skipped when no taxpayer matched the id and retVal is still null.
			if (null != retVal)
				MarkOld(retVal);
			// Returns null when no tax payer has this id.
			return retVal;
		}

		/// <summary>
		/// Обновляет экземпляр UsnoTaxPayerEdit
		/// </summary>
		[Csla.RunLocal]
		public DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit Update(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
		{
			// A deleted object that is still new was never stored, so nothing is written for it. A
			// stored deleted object is removed by id and marked new, because it no longer has a
			// row.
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
				// BypassPropertyChecks lets the helpers set properties such as Id without
				// authorization checks.
				using (BypassPropertyChecks(obj))
				{
					InsertObject(obj);
				}
				// MarkOld clears the new and dirty flags, so the next save runs as an update.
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
			// An object that is neither deleted, new nor dirty is returned without any database
			// call.
			return obj;
		}

		private void UpdateObject(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
		{
			// Commit is reached only after every write has succeeded; an exception skips it.
			using (var tranMgr = Csla.Data.TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction>.GetManager("B2SqlDbContext"))
			{
				DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit.SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, DrasaVex.Domain.Enums.SubjectType.LegalPerson, tranMgr);
				// The category is forced to Usno before saving, overwriting any category the legal
				// person held.
				LoadProperty(obj.LegalPerson, DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty, DrasaVex.Domain.Enums.LegalPersonCategory.Usno);
				// Save returns a new legal person instance, so it is loaded back to replace the
				// stale reference.
				LoadProperty(obj, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

				tranMgr.Commit();
			}
		}

		private void InsertObject(DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit obj)
		{
			using (var tranMgr = Csla.Data.TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction>.GetManager("B2SqlDbContext"))
			{
				// The order is subject, then the tax payer row, then the legal person, all on one
				// transaction.
				DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit.SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, DrasaVex.Domain.Enums.SubjectType.LegalPerson, tranMgr);

				using (var cmd = new System.Data.SqlClient.SqlCommand("CreateTaxPayer", tranMgr.Connection))
				{
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.Transaction = tranMgr.Transaction;

					// An empty Id is replaced with a fresh Guid before it is sent as @ID.
					if (obj.Id == Guid.Empty)
					{
						obj.Id = System.Guid.NewGuid();
					}
					cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.Id;
					cmd.Parameters.Add("@SUBJECT_ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
					// The tax payer type is fixed to Usno and sent as a SmallInt.
					cmd.Parameters.Add("@TAX_PAYER_TYPE", System.Data.SqlDbType.SmallInt).Value = DrasaVex.Domain.Enums.TaxPayerTypeEnum.Usno;

					cmd.ExecuteNonQuery();
				}

				LoadProperty(obj.LegalPerson, DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty, DrasaVex.Domain.Enums.LegalPersonCategory.Usno);
				LoadProperty(obj, DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

				tranMgr.Commit();
			}
		}
	}
}
