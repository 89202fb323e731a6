/*
 * Inserts a branch office inside one SQL Server transaction. It first saves the branch's tax payer
 * and swaps in the returned instance. If the branch has no id yet it gets a new GUID. Then the
 * CreateBranchOffice stored procedure links the tax payer's legal-person subject to the head tax
 * payer id, and the transaction commits.
 */
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Domain.Interfaces;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Server;
using Csla;
using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Edit
{
	public class BranchOfficeEditFactory : ObjectFactory
	{
		private void InsertObject(BranchOfficeEdit obj)
		{
			using (var cm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
			{
				// The saved instance returned by Save replaces the old reference, so the subject
				// id read for the procedure comes from the saved tax payer.
				LoadProperty(obj, BranchOfficeEdit.TaxPayerProperty, ((Csla.Core.ISavable)obj.TaxPayer).Save());
				if (obj.Id == Guid.Empty)
				{
					LoadProperty(obj, BranchOfficeEdit.IdProperty, Guid.NewGuid());
				}

				using (SqlCommand sqlCommand = new SqlCommand("CreateBranchOffice", cm.Connection))
				{
					sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
					sqlCommand.Transaction = cm.Transaction;
					sqlCommand.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.Id;
					// The cast throws InvalidCastException unless the tax payer implements
					// ILegalPersonTaxPayer.
					sqlCommand.Parameters.Add("@Branch_SUBJECT_ID", System.Data.SqlDbType.UniqueIdentifier).Value = ((ILegalPersonTaxPayer)obj.TaxPayer).GetLegalPerson().SubjectId;
					sqlCommand.Parameters.Add("@HEAD_TAX_PAYER_ID", System.Data.SqlDbType.UniqueIdentifier).Value = obj.HeadTaxPayerId;
					sqlCommand.ExecuteNonQuery();
				}

				// Commit is reached only if the save and the procedure call both finished without
				// throwing.
				cm.Commit();
			}
		}
	}
}
