/*
 * Opens an OLE DB connection over a folder of dBASE IV files and hands it back already open, or
 * returns null when opening fails; the caller owns the connection and must close it.
 */
using System;
using System.Data.OleDb;

namespace DrasaVex.Domain.KladrMasterImport
{
  /// <summary>
  /// DBF-файл
  /// </summary>
  public class DbfConnection
  {
    public static OleDbConnection GetConnection(string folder)
    {
      // определить версию разрядности процесса
      // http://msdn.microsoft.com/ru-RU/data/hh949853.aspx
      // http://msdn.microsoft.com/ru-ru/data/ee517250.aspx
      var str = Environment.Is64BitProcess ? string.Format("Provider = Microsoft.ACE.OLEDB.12.0; Data Source={0}; Extended Properties=dBASE IV;User ID=Admin;Password=;", folder)
        : string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Extended Properties=dBASE IV;User ID=Admin;Password=;", folder);

      var connection = new OleDbConnection(str);

      try
      {
        connection.Open();
      }
      catch(Exception)
      {
        
        connection = null;
      }
   
      return connection;
    }
  }
}
