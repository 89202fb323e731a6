/*
 * Reads a whole dBASE table into an in-memory DataTable through the connection it is given, which
 * must already be open, such as one returned by DbfConnection.GetConnection.
 */
using System.Data;
using System.Data.OleDb;

namespace DrasaVex.Domain.KladrMasterImport
{
  public class DbfTables
  {
    #region Constructors

    public DbfTables(OleDbConnection connection)
    {
      _connection = connection;
    }

    #endregion

    #region Get the table

    public DataTable GetTable(string table)
    {
      var returnValue = new DataTable();

      var command = new OleDbCommand
                      {
                        CommandText = string.Format("select * from [{0}]", (table ?? string.Empty).Replace("]", "]]")),
                        Connection = _connection
                      };

      var dataReader = command.ExecuteReader();

      if (dataReader != null)
      {
        returnValue.Load(dataReader);
      }

      return returnValue;
    }
    #endregion

    #region  Private Structures
    private readonly OleDbConnection _connection;
    #endregion
  }
}
