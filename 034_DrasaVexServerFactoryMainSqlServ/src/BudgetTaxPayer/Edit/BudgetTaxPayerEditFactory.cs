/*
 * Creates, fetches and saves budget-organisation tax payers, each made of a subject, a tax payer
 * row, a legal person and a budget-org row. The Create methods generate fresh ids and make the
 * legal person share the tax payer's subject id. Fetch reads the whole graph through Entity
 * Framework. Update chooses delete, insert or update from the object's state. Insert and update
 * run their steps inside one SQL transaction and commit at the end.
 */
using Csla;
using Csla.Server;
using Csla.Data;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Enums;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data.EF6;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit;
using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.BudgetTaxPayer.Edit
{
	public partial class BudgetTaxPayerEditFactory : ObjectFactory
	{
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public BudgetTaxPayerEdit Create()
        {
            // Three separate GUIDs are generated: the tax payer id, the budget-org row id and the
            // subject id.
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
		/// Builds a fresh object from a template. New ids are always generated, so the template's
		/// Id, BudgetOrgId and SubjectId are never carried over. Only the legal person data and the
		/// RBS name and code are taken from it.
		/// </summary>
		[Csla.RunLocal()]
		public BudgetTaxPayerEdit Create(BudgetTaxPayerEdit obj)
		{
			var newBudgetTaxPayer = new BudgetTaxPayerEdit();
			// Фабрика юрлица "дочитает" осутствующие свойства
			var lp = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

			LoadProperty(newBudgetTaxPayer, BudgetTaxPayerEdit.IdProperty, Guid.NewGuid());
			LoadProperty(newBudgetTaxPayer, BudgetTaxPayerEdit.BudgetOrgIdProperty, Guid.NewGuid());
			LoadProperty(newBudgetTaxPayer, BudgetTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());

			lp.SubjectId = newBudgetTaxPayer.SubjectId;
			LoadProperty(newBudgetTaxPayer, BudgetTaxPayerEdit.LegalPersonProperty, lp);

			// These go through the property setters rather than LoadProperty, unlike the ids
			// above.
			newBudgetTaxPayer.RbsName = obj.RbsName;
			newBudgetTaxPayer.RbsCode = obj.RbsCode;

			return newBudgetTaxPayer;
		}

        /// <summary>
        /// Finds the budget org whose legal person's subject has a tax payer with this id. The
        /// related rows read later are eager-loaded because the entity is used after the context is
        /// disposed.
        /// </summary>
        [Csla.RunLocal()]
        public BudgetTaxPayerEdit Fetch(Guid id) 
        {
            B2NBudgetOrg budget = null;
            BudgetTaxPayerEdit resBudget = null;
            using (var d = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                budget = d.DbContext.B2NBudgetOrg
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_PostAddressId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_RegAddressId)
                    .Include(b => b.B2NLegalPerson.B2NCertificate)
                    .Where(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer
                                .Any(tp => tp.Id == id)).FirstOrDefault();
            }

            // With no match the method returns null, not an empty object.
            if (budget != null)
            {
                resBudget = new BudgetTaxPayerEdit();
                // Id holds the tax payer id, equal to the argument, while BudgetOrgId below holds
                // the budget-org row id, so the two keys differ.
                LoadProperty(resBudget, BudgetTaxPayerEdit.IdProperty, budget.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(resBudget, BudgetTaxPayerEdit.SubjectIdProperty, budget.B2NLegalPerson.SubjectId);
                LoadProperty(resBudget, BudgetTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(budget.B2NLegalPerson));
                LoadProperty(resBudget, BudgetTaxPayerEdit.RbsCodeProperty, budget.RbsCode);
                LoadProperty(resBudget, BudgetTaxPayerEdit.RbsNameProperty, budget.RbsName);
                LoadProperty(resBudget, BudgetTaxPayerEdit.BudgetOrgIdProperty, budget.Id);
                // True when the subject appears as the child in at least one branch-office link.
                LoadProperty(resBudget, BudgetTaxPayerEdit.IsBranchOfficeProperty, budget.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }
            // Runs only when an object was built.
            if (resBudget != null)
                MarkOld(resBudget);
            return resBudget;
        }	

		// обновление

		[Csla.RunLocal()]
		public BudgetTaxPayerEdit Update(BudgetTaxPayerEdit obj)
		{
			// Deleted and already stored: delete, then mark new. Deleted but never stored: nothing
			// is done. New: insert, then mark old. Stored and dirty: update, then mark old. Stored
			// and clean: returned untouched.
			if (obj.IsDeleted)
			{
				if (!obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						Delete(obj.Id);
					}
					// Marking it new after the delete means a later save would take the insert
					// path instead of updating a removed row.
					MarkNew(obj);
				}
			}
			else
			{
				if (obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						InsertObject(obj);
					}
					// MarkOld clears IsNew and the dirty state, so the next save of unchanged data
					// does nothing and changed data takes the update path.
					MarkOld(obj);
				}
				else
				{
					if (obj.IsDirty)
					{
						using (BypassPropertyChecks(obj))
						{
							UpdateObject(obj);
						}
						MarkOld(obj);
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Updates the subject, then the legal person, then the budget-org row, all on this
		/// transaction manager's connection and transaction.
		/// </summary>
		private void UpdateObject(BudgetTaxPayerEdit obj)
		{
			using (var cm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
			{
				SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, cm);

				// The category is forced to Budget before saving, whatever value the legal person
				// carried.
				LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Budget);
				// Save returns the saved instance, and it replaces the reference held by the tax
				// payer.
				LoadProperty(obj, BudgetTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

				using (SqlCommand sqlCommand = new SqlCommand("UpdateBudgetOrg", cm.Connection))
				{
					sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
					sqlCommand.Transaction = cm.Transaction;

					
					sqlCommand.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.BudgetOrgId;
					// A null RBS name or code is sent as an empty string rather than as a null
					// value.
					sqlCommand.Parameters.Add("@RBS_NAME", System.Data.SqlDbType.VarChar, 500).Value = (obj.RbsName ?? "");
                    sqlCommand.Parameters.Add("@RBS_CODE", System.Data.SqlDbType.VarChar, 32).Value = (obj.RbsCode ?? "");
                    sqlCommand.ExecuteNonQuery();
				}

				cm.Commit();
			}
		}

		/// <summary>
		/// Creates the subject first, then the tax payer row for that subject, then saves the legal
		/// person, then creates the budget-org row with the legal person's id. Each step uses ids
		/// set up before it, and commit is reached only if none of them throws.
		/// </summary>
		private void InsertObject(BudgetTaxPayerEdit obj)
		{
			using (var cm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
			{
				SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, cm);

				using (SqlCommand sqlCommand = new SqlCommand("CreateTaxPayer", cm.Connection))
				{
					sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
					sqlCommand.Transaction = cm.Transaction;
					// An empty Id is replaced here, before it is sent as @ID.
					if (obj.Id == Guid.Empty)
					{
						obj.Id = Guid.NewGuid();
					}


					sqlCommand.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.Id;
					sqlCommand.Parameters.Add("@SUBJECT_ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.SubjectId;

					sqlCommand.Parameters.Add("@TAX_PAYER_TYPE", System.Data.SqlDbType.SmallInt).Value = TaxPayerTypeEnum.Budget;


					sqlCommand.ExecuteNonQuery();
				}
				// The category is set to Budget before this first save, so the legal person is
				// stored with it.
				LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Budget);
				LoadProperty(obj, BudgetTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());
				using (SqlCommand sqlCommand = new SqlCommand("CreateBudgetOrg", cm.Connection))
				{
					sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
					sqlCommand.Transaction = cm.Transaction;

					sqlCommand.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.BudgetOrgId;


					// This reads the Id from the legal person returned by Save, so the budget-org
					// row gets the id as saved.
					sqlCommand.Parameters.Add("@LEGAL_PERSON_ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.LegalPerson.Id;
					sqlCommand.Parameters.Add("@RBS_NAME", System.Data.SqlDbType.VarChar, 500).Value = (obj.RbsName ?? "");
					sqlCommand.Parameters.Add("@RBS_CODE", System.Data.SqlDbType.VarChar, 32).Value = (obj.RbsCode ?? "");
					
					sqlCommand.ExecuteNonQuery();
				}

				cm.Commit();
			}
		}
	}

}
