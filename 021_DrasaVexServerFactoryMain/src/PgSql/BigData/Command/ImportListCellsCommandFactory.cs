/*
 * Imports a list of cells into a document's big-data tables by handing them to the
 * ImportBigDataCells database procedure. The document is read first for its database and table
 * numbers. The procedure then runs in a transaction that is committed after it returns, and the
 * command comes back unchanged.
 */
using Csla.Data.EF6;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using System.Data.Entity;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class ImportListCellsCommandFactory : ObjectFactory
    {
        public ImportListCellsCommand Execute(ImportListCellsCommand cmd)
        {
            //  сведения о документе
            B2NDocument
                document;
            // DocId must name an existing document; otherwise document is null and reading DbNo
            // throws.
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                document = dbCtx.DbContext.B2NDocument.Include(t => t.B2NDocType.B2NDocForm_DocTypeId).FirstOrDefault(d => d.Id == cmd.DocId);
            var
                dbName = document.DbNo;
            var
                tbName = document.TableNo;

            using (var trans = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var
                    spCmd = trans.Connection.CreateCommand())
                {
                    spCmd.Transaction = trans.Transaction;
                    spCmd.CommandType = CommandType.Text;
                    // Zero disables the command timeout, so a long import is not cut off.
                    spCmd.CommandTimeout = 0;
                    spCmd.CommandText = "call ImportBigDataCells(@DBNAME, @TBNAME, @ONLYMARK, @LIST, @DELIM);";
                    spCmd.Parameters.Add("DBNAME", NpgsqlDbType.Varchar, 20).Value = dbName ?? "";
                    spCmd.Parameters.Add("TBNAME", NpgsqlDbType.Varchar, 20).Value = tbName ?? "";
                    spCmd.Parameters.Add("ONLYMARK", NpgsqlDbType.Boolean).Value = cmd.OnlyMark;
                    // All cells go as one text array, with the DELIM value passed alongside for
                    // the procedure to use; null database or table names are sent as empty
                    // strings.
                    spCmd.Parameters.Add("LIST", NpgsqlDbType.Array | NpgsqlDbType.Text).Value = cmd.OiCells.ToStringArray2();
                    spCmd.Parameters.Add("DELIM", NpgsqlDbType.Varchar).Value = "$#$";

                    spCmd.ExecuteNonQuery();
                }

                trans.Commit();
            }

            return cmd;
        }
    }
}
