/*
 * Reports whether a document has any edited cell in a big-data table set by setting the command's
 * Result flag. Execute resolves the database name, joins the part, row and cell tables for that
 * database and table number, and checks whether the query put a cell id into an output parameter.
 * The same command object is returned for callers to read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Security;
using Csla.Server;
using NLog;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.BigData;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    public class ExistEditedBigDataCommandFactory : ObjectFactory
    {
        public ExistEditedBigDataCommand Execute(ExistEditedBigDataCommand ebdc)
        {
            // The factory's default database applies unless the command carries a non-blank
            // DbName.
            string dbname = DataBaseOperationFactory.GetDatabaseName();
            if (!string.IsNullOrWhiteSpace(ebdc.DbName))
            {
                dbname = ebdc.DbName;
            }

            string tablnum = ebdc.TbName;
            using (var cm = Csla.Data.ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Zero means the command waits with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "select top 1 @rez = cell.id from " + BigDataControlClass.GetTablePartName(dbname, tablnum) + " prt join " + BigDataControlClass.GetTableRowName(dbname, tablnum) + " grow on prt.ID = grow.PART_ID join " + BigDataControlClass.GetTableCellName(dbname, tablnum) + " cell on cell.ROW_ID = grow.ID where prt.DOCUMENT_ID = @docId and cell.ISEDITED = 1";
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = ebdc.DocumentId;
                    cmd.Parameters.Add("@rez", SqlDbType.BigInt).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();

                    // If no edited cell matches, the select assigns nothing, so @rez stays DBNull
                    // and Result is false.
                    ebdc.Result = cmd.Parameters["@rez"].Value != DBNull.Value;
                }
            }

            return ebdc;
        }
    }
}
