/*
 * Creates a correction of an existing document. It first reads the old document in a separate
 * context to get its DbNo and TableNo. Then, inside one SQL transaction, it runs the
 * CreateCorrectedDocument stored procedure under a fresh Guid. When either field holds text, it
 * also copies data through DuplicateDocument on the same transaction manager. The new id is loaded
 * into the command's NewDocIdProperty before the commit.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class CorrectReportCommandFactory : ObjectFactory
  {
    public CorrectReportCommand Execute(CorrectReportCommand cmd)
    {
      B2NDocument oldDoc;
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        oldDoc = k.DbContext.B2NDocument.FirstOrDefault(s => s.Id == cmd.OldDocId);
      }


      using (var man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      {
        var newId = System.Guid.NewGuid();
        CreateCorrectedDocument(cmd.OldDocId, newId, cmd.CopyPrevData, man);
        LoadProperty(cmd, CorrectReportCommand.NewDocIdProperty, newId);

        // The duplication step runs when at least one of DbNo or TableNo has non-whitespace text.
        // When both are blank, only the stored procedure's work is committed.
        if (!string.IsNullOrWhiteSpace(oldDoc.DbNo) || !string.IsNullOrWhiteSpace(oldDoc.TableNo))
        {
          DuplicateDocumentOperationFactory.DuplicateDocument(cmd.OldDocId, newId, cmd.CopyPrevData, oldDoc.DbNo, man, oldDoc.TableNo, cmd.Parts);
        }

        man.Commit();
      }

      return cmd;
    }

    private void CreateCorrectedDocument(Guid oldDocId, Guid newDocId, bool copyPrevData, TransactionManager<SqlConnection, SqlTransaction> man)
    {
      using (var cmd = man.Connection.CreateCommand())
      {
        // A timeout of 0 removes the client-side time limit. Enlisting the command in
        // man.Transaction ties its work to the same commit as the duplication step.
        cmd.CommandTimeout = 0;
        cmd.Transaction = man.Transaction;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = "CreateCorrectedDocument";
        cmd.Parameters.Add("@oldDocId", SqlDbType.UniqueIdentifier).Value = oldDocId;
        cmd.Parameters.Add("@copyPrevData", SqlDbType.Bit).Value = copyPrevData;
        cmd.Parameters.Add("@newDocId", SqlDbType.UniqueIdentifier).Value = newDocId;
        cmd.ExecuteNonQuery();
      }
    }
  }
}
