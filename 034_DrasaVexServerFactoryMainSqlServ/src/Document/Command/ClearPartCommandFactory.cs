/*
 * Clears one part of a document in a single SQL batch, run inside the transaction held by the CSLA
 * TransactionManager. It removes key-value cells, their linked large objects, and dynamic sheets
 * and rows whose keys start with the part's two-character prefix; for the CRS part it also removes
 * CRS sheets. The command object is returned unchanged.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class ClearPartCommandFactory : ObjectFactory
    {
        [RunLocal]
        public ClearPartCommand Execute(ClearPartCommand cmd2)
        {
            // The command is attached to this manager's transaction, so the deletes become
            // permanent only at Commit below.
            using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                using (var cmd = mgr.Connection.CreateCommand())
                {
                    cmd.Transaction = mgr.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // A timeout of 0 means the batch has no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "begin" + Environment.NewLine;
                    cmd.CommandText += "declare @idT table(id uniqueidentifier) " + Environment.NewLine;
                    // Linked object ids are saved into @idT before the key-value rows are deleted.
                    // Once those rows are gone the links can no longer be found, so the
                    // B2N_SLOB_OBJECT delete below depends on this order.
                    cmd.CommandText += "insert into @idT select OBJ_VALUE_LINK from B2N_DOC_KEY_VALUE where DOC_ID = @docId" +
                        " and key_cell like @partPrefix and OBJ_VALUE_LINK is not null" +
                        Environment.NewLine;
                    cmd.CommandText += "delete from B2N_DOC_KEY_VALUE where doc_id = @docId and key_cell like @partPrefix" +
                        Environment.NewLine;
                    
                    cmd.CommandText += "DELETE FROM B2N_SLOB_OBJECT WHERE ID IN (select id from @idT)" + Environment.NewLine;                    
                    cmd.CommandText += "delete from B2N_DYNAMIC_SHEET where doc_id = @docId" +
                        " and report_part_key like @partPrefix" + Environment.NewLine;
                    cmd.CommandText += "delete from B2N_DYNAMIC_ROW where doc_id = @docId" +
                        " and row_key like @partPrefix" + Environment.NewLine;

                    // Only the exact code CRS also removes every CRS sheet of the document, with
                    // no prefix filter.
                    if (cmd2.PartCode == "CRS")
                    {

                        cmd.CommandText += "delete from B2N_CRS_SHEET where doc_id = @docId" + Environment.NewLine;
                    }
                    cmd.CommandText += "end";
                    cmd.Parameters.AddWithValue("@docId", cmd2.DocumentId);
                    // The LIKE pattern is the first two characters plus %. For example, PartCode
                    // "CRS" gives "CR%", so any part sharing those two characters is cleared too.
                    // A PartCode shorter than two characters makes Substring throw before any SQL
                    // runs.
                    cmd.Parameters.AddWithValue("@partPrefix", cmd2.PartCode.Substring(0, 2) + "%");
                    cmd.ExecuteNonQuery();

                }
                // This line is reached only when ExecuteNonQuery did not throw.
                mgr.Commit();
                
            }
            return cmd2;
        }

    }
}
