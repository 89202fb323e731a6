/*
 * Inserts an imported document through the CreateDocumentForImport stored procedure and reports
 * the document id back on the command. Execute gives the document a new Guid when its id is empty,
 * opens a SQL transaction manager under the B2SqlDbContext name, and calls the private helper. The
 * helper obtains a manager by that same name, binds the document's fields as parameters and runs
 * the procedure. Both levels call Commit before returning. The helper returns true whenever the
 * procedure completes, so Result carries the document's id unless an exception escapes.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Document.Command;
using System.Data.SqlClient;
using DrasaVex.Domain.Document.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class CreateDocumentForImportCommandFactory : ObjectFactory
  {
    public CreateDocumentForImportCommand Execute(CreateDocumentForImportCommand cmd)
    {
      DocumentEdit aDoc = cmd.Doc;
      // Stuff.IsEmpty decides whether an id must be generated. The id set here is the one sent as
      // @Id and returned in Result.
      if (Stuff.IsEmpty(aDoc.Id))
      {
        aDoc.Id = Guid.NewGuid();
      }


      using (var tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      {
        if (CreateDocumentForImport(aDoc))
        {
          cmd.Result = aDoc.Id;
        }
        else
        {
          cmd.Result = Guid.Empty;
        }

        tm.Commit();

        return cmd;
      }

    }

    private bool CreateDocumentForImport(DocumentEdit aDoc)
    {
      using (var tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = tm.Connection.CreateCommand())
        {
          cmd.Transaction = tm.Transaction;
          cmd.CommandTimeout = 0;
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "CreateDocumentForImport";

          //param
          cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = aDoc.Id;
          cmd.Parameters.Add("@StreamId", SqlDbType.UniqueIdentifier).Value = aDoc.StreamId;
          cmd.Parameters.Add("@PeriodId", SqlDbType.UniqueIdentifier).Value = aDoc.PeriodId;
          cmd.Parameters.Add("@DocFormId", SqlDbType.UniqueIdentifier).Value = aDoc.DocFormId;
          cmd.Parameters.Add("@CorrectionNum", SqlDbType.Int).Value = aDoc.CorrectionNumber;
          cmd.Parameters.Add("@InstanceNum", SqlDbType.Int).Value = aDoc.InstanceNumber;
          // Status and Unit are cast to int before being bound to the SmallInt and TinyInt
          // parameters.
          cmd.Parameters.Add("@Status", SqlDbType.SmallInt).Value = (int) aDoc.Status;
          cmd.Parameters.Add("@Unit", SqlDbType.TinyInt).Value = (int) aDoc.Unit;

          // A missing RegDate or DbNo is sent as DBNull, so the procedure receives SQL NULL
          // instead of a CLR null.
          if (aDoc.RegDate != null)
          {
            cmd.Parameters.Add("@RegDate", SqlDbType.Date).Value = aDoc.RegDate.Value;
          }
          else
          {
            cmd.Parameters.Add("@RegDate", SqlDbType.Date).Value = DBNull.Value;
          }

          if (aDoc.DbNo != null)
          {
            cmd.Parameters.Add("@DbName", SqlDbType.VarChar).Value = aDoc.DbNo;
          }
          else
          {
            cmd.Parameters.Add("@DbName", SqlDbType.VarChar).Value = DBNull.Value;
          }

          //executing
          cmd.ExecuteNonQuery();
        }
        
        tm.Commit();
      }
      
      return true;
    }
  }
}
