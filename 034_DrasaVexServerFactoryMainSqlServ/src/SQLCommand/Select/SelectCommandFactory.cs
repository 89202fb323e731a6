/*
 * Runs a caller-supplied query text and returns its result set column by column in up to four
 * ArrayList properties. Execute fills a DataTable through a SqlDataAdapter inside the manager's
 * transaction, then copies column 0 into Parameter1, column 1 into Parameter2, and so on. No
 * parameters are attached, so the text must be complete as given.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Csla.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.SQLCommand.Select;


namespace DrasaVex.Server.Factory.Main.SqlServer.SQLCommand.Select
{
    public class SelectCommandFactory : ObjectFactory
    {
        [RunLocal]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SelectCommand Execute(SelectCommand cmd)
        {
            
            using (TransactionManager<SqlConnection, SqlTransaction> man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand sqlCommand = man.Connection.CreateCommand())
                {
                    sqlCommand.CommandType = CommandType.Text;
                    sqlCommand.CommandText = cmd.Text;
                    sqlCommand.Transaction = man.Transaction;

                    DataTable table = new DataTable();
                    using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand))
                    {
                        da.Fill(table);
                    }

                    var enumerableTable = table.AsEnumerable();

                    // Each list keeps row order, so index r of every Parameter list comes from the
                    // same result row. For a two-column result, Parameter3 and Parameter4 keep
                    // their earlier values, and columns past the fourth are not copied.
                    for (int ix = 0; ix < table.Columns.Count; ix++)
                    {

                        switch (ix)
                        {
                            case 0:
                                // ItemArray holds DBNull.Value for SQL nulls, so the lists can
                                // contain DBNull rather than null.
                                cmd.Parameter1 = new ArrayList(enumerableTable.Select(s => s.ItemArray[0]).ToList());
                                break;
                            case 1:
                                cmd.Parameter2 = new ArrayList(enumerableTable.Select(s => s.ItemArray[1]).ToList());
                                break;
                            case 2:
                                cmd.Parameter3 = new ArrayList(enumerableTable.Select(s => s.ItemArray[2]).ToList());
                                break;
                            case 3:
                                cmd.Parameter4 = new ArrayList(enumerableTable.Select(s => s.ItemArray[3]).ToList());
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return cmd;
        }


    }
}
