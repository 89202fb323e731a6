/*
 * Imports cells from one document into another by calling the ImportBigDataFromBook database
 * procedure inside a transaction. It first loads the target document through the Entity Framework
 * context to learn its DbNo and TableNo. It then passes those names to the procedure together with
 * both document IDs, the part ID, the cell list and a delimiter.
 */
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class ImportFromBookCommandFactory : ObjectFactory
    {
        public ImportFromBookCommand Execute(ImportFromBookCommand cmd)
        {
            B2NDocument fd;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                fd = ctx.DbContext.B2NDocument.Include(t => t.B2NDocType.B2NDocForm_DocTypeId).FirstOrDefault(d => d.Id == cmd.ToDocId);
            }
            string toDbName = fd.DbNo;
            string toTbName = fd.TableNo;

            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmdt = ctx.Connection.CreateCommand())
                {
                    cmdt.Transaction = ctx.Transaction;
                    cmdt.CommandType = CommandType.Text;
                    cmdt.CommandTimeout = 0;

                    cmdt.CommandText =
                        "call ImportBigDataFromBook(@DOC_ID_FROM, @DOC_ID_TO, @PART_ID, @DBNAME, @TBNAME, @LISTCELL, @DELIM);";

                    cmdt.Parameters.Add("DOC_ID_FROM", NpgsqlDbType.Uuid).Value = cmd.FromDocId;
                    cmdt.Parameters.Add("DOC_ID_TO", NpgsqlDbType.Uuid).Value = cmd.ToDocId;
                    cmdt.Parameters.Add("PART_ID", NpgsqlDbType.Integer).Value = cmd.PartId;
                    // Null names are sent as empty strings, and both name parameters are declared
                    // with a size of 20.
                    cmdt.Parameters.Add("DBNAME", NpgsqlDbType.Varchar, 20).Value = toDbName ?? "";
                    cmdt.Parameters.Add("TBNAME", NpgsqlDbType.Varchar, 20).Value = toTbName ?? "";
                    cmdt.Parameters.Add("LISTCELL", NpgsqlDbType.Text | NpgsqlDbType.Array).Value =
                        cmd.OiCells.ToStringArray();
                    cmdt.Parameters.Add("DELIM", NpgsqlDbType.Varchar).Value = "$#$";

                    cmdt.ExecuteNonQuery();
                }

                // The commit runs only after the procedure returns. An exception from
                // ExecuteNonQuery skips it, so the import is not committed.
                ctx.Commit();
            }
            return cmd;
        }
    }
}
