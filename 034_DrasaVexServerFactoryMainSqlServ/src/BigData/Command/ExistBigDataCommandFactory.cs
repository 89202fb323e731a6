/*
 * Counts the top-level rows of one document part that have at least one non-null cell, and stores
 * that count in the command's Result. The database name defaults to
 * DataBaseOperationFactory.GetDatabaseName() and is replaced by the command's DbName when one is
 * given. The count comes back through an output parameter of a single text command.
 */
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Server;
using Csla.Data;
using Csla;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    public class ExistBigDataCommandFactory : ObjectFactory
    {
        public ExistBigDataCommand Execute(ExistBigDataCommand ebdc)
        {
            string dbName = DataBaseOperationFactory.GetDatabaseName();
            // A blank or whitespace DbName keeps the default database, so callers only set it to
            // target another one.
            if (!string.IsNullOrWhiteSpace(ebdc.DbName))
            {
                dbName = ebdc.DbName;
            }
            string tbName = ebdc.TbName;
            using (var ctlx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = ctlx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 lets the count run without a time limit.
                    cmd.CommandTimeout = 0;
                    // The part table is joined to its rows and restricted to this document and
                    // part code; PARENT_CELL_ID is null keeps only top-level rows, and the EXISTS
                    // clause skips rows whose cells are all null.
                    cmd.CommandText = "select @count = count(grow.ID) from " + BigDataControlClass.GetTablePartName(dbName, tbName) + " prt join " + BigDataControlClass.GetTableRowName(dbName, tbName) + " grow on prt.ID = grow.PART_ID " +
                                    "where prt.DOCUMENT_ID = @docId and prt.CODE = @partId and grow.PARENT_CELL_ID is null and exists (select 1 from " + BigDataControlClass.GetTableCellName(dbName, tbName) + " cell where cell.ROW_ID = grow.ID and cell.CELL_VALUE is not null)";
                    
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = ebdc.DocumentId;
                    cmd.Parameters.Add("@partId", SqlDbType.VarChar, 10).Value = ebdc.PartName;
                    // The SELECT assigns the count to @count instead of returning a result set,
                    // which is why ExecuteNonQuery is enough.
                    cmd.Parameters.Add("@count", SqlDbType.Int).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    int result;
                    // If the output value cannot be parsed, TryParse leaves result at 0, so Result
                    // is 0 in that case.
                    int.TryParse(cmd.Parameters["@count"].Value.ToString(), out result);
                    ebdc.Result = result;
                }
            }
            return ebdc;
        }
    }
}
