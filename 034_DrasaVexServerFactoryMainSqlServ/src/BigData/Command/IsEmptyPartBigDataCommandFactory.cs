/*
 * Tells whether a document's part has no filled cells. It looks for any cell with a non-null value
 * under the part's rows and returns true when none is found. The database and table number come
 * from the document id through BigDataControlClass.GetDbParam.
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
    public class IsEmptyPartBigDataCommandFactory : ObjectFactory
    {
        public IsEmptyPartBigDataCommand Execute(IsEmptyPartBigDataCommand ebdc)
        {
            string tableNo = "";
            string dbname = "";
            BigDataControlClass.GetDbParam(ebdc.DocumentId, ref dbname, ref tableNo);
            using (var cm = Csla.Data.ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    // Because of the inner joins, nothing is found for a part with no rows, for
                    // rows without cells, or for cells whose values are all null; an unknown part
                    // code also finds nothing.
                    cmd.CommandText = @"select top 1 @id = prt.id from " + BigDataControlClass.GetTablePartName(dbname, tableNo) + " prt" +
                                        " join " + BigDataControlClass.GetTableRowName(dbname, tableNo) + " grow on prt.ID = grow.PART_ID" +
                                        " join " + BigDataControlClass.GetTableCellName(dbname, tableNo) + " gcell on grow.ID = gcell.ROW_ID" +
                                        " where prt.DOCUMENT_ID = @docId and prt.CODE = @partId and gcell.CELL_VALUE is not null";
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = ebdc.DocumentId;
                    // Because the parameter is sized at 10, a longer part code is truncated before
                    // matching.
                    cmd.Parameters.Add("@partId", SqlDbType.VarChar, 10).Value = ebdc.PartCode;
                    cmd.Parameters.Add("@id", SqlDbType.Int).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // The test is inverted: Result is true when @id stays NULL, meaning the part
                    // is empty, and false as soon as one non-null cell exists.
                    ebdc.Result = cmd.Parameters["@id"].Value == DBNull.Value;
                }
            }

            return ebdc;
        }
    }
}
