/*
 * Runs the CopyCrsData stored procedure inside a SQL transaction on the B2SqlDbContext connection,
 * then commits. It passes the old and new document ids, the reference id, and two table-valued
 * parameters converted from the command's MassData and MassData2. It returns the same command
 * object without setting anything on it.
 */
using System.Data;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    using System.Data.SqlClient;
    using Csla;
    using Csla.Server;
    using Csla.Data;
    using DrasaVex.Domain.CrsDocument.Command;
    using DrasaVex.CoreLib;

    public class CopyCrsDataCommandFactory : ObjectFactory
    {
        public CopyCrsDataCommand Execute(CopyCrsDataCommand cmdObj)
        {
            using (var mng = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cm = mng.Connection.CreateCommand())
                {
                    cm.Transaction = mng.Transaction;
                    // A timeout of zero lets the procedure run as long as it needs instead of
                    // failing after the default 30 seconds.
                    cm.CommandTimeout = 0;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "CopyCrsData";
                    cm.Parameters.Add("@oldDocId", SqlDbType.UniqueIdentifier).Value = cmdObj.OldDocId;
                    cm.Parameters.Add("@newDocId", SqlDbType.UniqueIdentifier).Value = cmdObj.NewDocId;
                    cm.Parameters.Add("@docRefId", SqlDbType.VarChar, 30).Value = cmdObj.DocRefId;
                    // SqlDbType.Structured sends the converted DataTable as a table-valued
                    // parameter.
                    cm.Parameters.Add("@cells", SqlDbType.Structured).Value = ConvertTo.ToDataTable(cmdObj.MassData);
                    cm.Parameters.Add("@notcells", SqlDbType.Structured).Value = ConvertTo.ToDataTable(cmdObj.MassData2);
                    cm.ExecuteNonQuery();
                    // Commit is reached only if the procedure completes without throwing.
                    mng.Commit();
                }
            }
            return cmdObj;
        }
    }
}
