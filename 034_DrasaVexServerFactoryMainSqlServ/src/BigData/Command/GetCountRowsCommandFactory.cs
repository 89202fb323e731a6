/*
 * Counts the rows of one part of a document, with the part picked by its code. The document's
 * database and table number are first resolved through BigDataControlClass.GetDbParam. The count
 * comes back through an output parameter and is stored on the command's Result.
 */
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
    public class GetCountRowsCommandFactory : ObjectFactory
    {
        public GetCountRowsCommand Execute(GetCountRowsCommand ebdc)
        {
            string tableNo = "";
            string dbname = "";
            // GetDbParam fills dbname and tableNo by ref from the document id; the empty strings
            // are only their starting values.
            BigDataControlClass.GetDbParam(ebdc.DocumentId, ref dbname, ref tableNo);
            using (var cm = Csla.Data.ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    // Only rows whose PARENT_CELL_ID is null are counted, so rows attached to a
                    // parent cell are left out. An unknown part code gives 0.
                    cmd.CommandText = "select @count = count(*) from " + BigDataControlClass.GetTablePartName(dbname, tableNo) + " prt" +
                                      " join " + BigDataControlClass.GetTableRowName(dbname, tableNo) + " grow on prt.ID = grow.PART_ID" +
                                      " where prt.DOCUMENT_ID = @docId and prt.CODE = @partId and grow.PARENT_CELL_ID is null";
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = ebdc.DocumentId;
                    // Because the parameter is sized at 10, a longer part code is truncated to its
                    // first 10 characters before matching.
                    cmd.Parameters.Add("@partId", SqlDbType.VarChar, 10).Value = ebdc.PartCode;
                    cmd.Parameters.Add("@count", SqlDbType.Int).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    int count;
                    // count(*) always yields a number, so the parse succeeds; if it ever failed,
                    // count would keep its default of 0.
                    int.TryParse(cmd.Parameters["@count"].Value.ToString(), out count);
                    ebdc.Result = count;
                }
            }

            return ebdc;
        }
    }
}
