/*
 * Static helpers that delete, clear, create, re-create and drop the storage of large documents.
 * That storage is spread across part, row and cell tables, whose names BigDataControlClass builds
 * from a database name and a table number. Delete and Clear run inside the caller's transaction
 * and do nothing unless dbName equals the name returned by DataBaseOperationFactory. Create picks
 * the next free table number by scanning sys.tables and runs embedded SQL scripts with that number
 * substituted. ReCreate reruns one script for a database or a table number, and Drop removes the
 * numbered tables. Children are always removed before their parents: cells, then rows, then parts.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
  using System.Data;
  using System.Data.SqlClient;
  using System.IO;
  using System.Reflection;

  using Csla;
  using Csla.Data;
  using Csla.Server;

  /// <summary>
  /// The big data document operation factory.
  /// </summary>
  public class DocumentOperationFactory : ObjectFactory
  {
    /// <summary>
    /// Удаление большого документа.
    /// </summary>
    /// <param name="docId">
    /// Уникальный идентификатор документа.
    /// </param>
    /// <param name="dbName">
    /// Номер базы данных.
    /// </param>
    /// <param name="man">
    /// Менеджер подключений.
    /// </param>
    /// <param name="tabNo">
    /// Номер таблицы.
    /// </param>
    public static void DeleteBigDataDocument(
      System.Guid docId,
      string dbName,
      TransactionManager<SqlConnection, SqlTransaction> man,
      string tabNo = null)
    {
      // For any other database name the method returns without deleting anything.
      if (dbName != DataBaseOperationFactory.GetDatabaseName())
      {
        return;
      }

      // The command joins the caller's transaction, so all four statements commit or roll back
      // together with the caller's work.
      var cmd = man.Connection.CreateCommand();
      cmd.Transaction = man.Transaction;
      cmd.CommandTimeout = 300;
      cmd.CommandType = CommandType.Text;

      // Очищаем родителей, чтобы не было ошибок внешних связей
      cmd.CommandText =
        "update " +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        " set parent_cell_id = null where id in (select r.id from " +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        " r, " +
        BigDataControlClass.GetTablePartName(dbName, tabNo) +
        " p where r.part_id = p.id and p.document_id = @docId)";
      // The update clears parent links for every row in every part of the document, including
      // child rows. This lets the cells those rows point to be deleted in the next step.
      var param = new SqlParameter
      {
        Direction = ParameterDirection.Input,
        DbType = DbType.Guid,
        Value = docId,
        ParameterName = "@docId"
      };

      cmd.Parameters.Add(param);
      cmd.ExecuteNonQuery();
      // The same command is reused, so its parameters are cleared and each statement carries
      // exactly one @docId.
      cmd.Parameters.Clear();

      // Cells go first because they belong to rows, which in turn belong to parts.
      cmd.CommandText =
        "delete from " +
        BigDataControlClass.GetTableCellName(dbName, tabNo) +
        "where ROW_ID in (select r.id from " +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        " r, " +
        BigDataControlClass.GetTablePartName(dbName, tabNo) +
        " p where r.part_id = p.id and p.document_id = @docId)";
      param = new SqlParameter
      {
        Direction = ParameterDirection.Input,
        DbType = DbType.Guid,
        Value = docId,
        ParameterName = "@docId"
      };
      cmd.Parameters.Add(param);
      cmd.ExecuteNonQuery();
      cmd.Parameters.Clear();

      cmd.CommandText =
        "delete from " +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        "where id in (select r.id from " +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        " r, " +
        BigDataControlClass.GetTablePartName(dbName, tabNo) +
        " p where r.part_id = p.id and p.document_id = @docId)";
      param = new SqlParameter
      {
        Direction = ParameterDirection.Input,
        DbType = DbType.Guid,
        Value = docId,
        ParameterName = "@docId"
      };
      cmd.Parameters.Add(param);
      cmd.ExecuteNonQuery();
      cmd.Parameters.Clear();

      // Parts are deleted last, once no rows refer to them.
      cmd.CommandText =
        "delete from " +
        BigDataControlClass.GetTablePartName(dbName, tabNo) +
        " where document_id = @docId";
      param = new SqlParameter
      {
        Direction = ParameterDirection.Input,
        DbType = DbType.Guid,
        Value = docId,
        ParameterName = "@docId"
      };
      cmd.Parameters.Add(param);
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Очистка большого документа.
    /// </summary>
    /// <param name="docId">
    /// Уникальный идентификатор документа.
    /// </param>
    /// <param name="dbName">
    /// Номер базы данных.
    /// </param>
    /// <param name="man">
    /// Менеджер подключений.
    /// </param>
    /// <param name="tabNo">
    /// Номер таблицы.
    /// </param>
    public static void ClearBigDataDocument(
      System.Guid docId,
      string dbName,
      TransactionManager<SqlConnection, SqlTransaction> man,
      string tabNo = null)
    {
      // When dbName does not match the current database name, the document is left untouched.
      if (dbName != DataBaseOperationFactory.GetDatabaseName())
      {
        return;
      }

      var cmd = man.Connection.CreateCommand();
      cmd.Transaction = man.Transaction;
      cmd.CommandTimeout = 300;
      cmd.CommandType = CommandType.Text;
      cmd.Parameters.Clear();

      // Only the rows of the document's parts are deleted; the part records stay, so the document
      // can be filled again.
      cmd.CommandText =
        "delete from" +
        BigDataControlClass.GetTableRowName(dbName, tabNo) +
        " r where r.part_id in (select id from " +
        BigDataControlClass.GetTablePartName(dbName, tabNo) +
        " where document_id = @docId)";
      var param = new SqlParameter
      {
        Direction = ParameterDirection.Input,
        DbType = DbType.Guid,
        Value = docId,
        ParameterName = "@docId"
      };
      cmd.Parameters.Add(param);
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Создание большого документа.
    /// </summary>
    /// <returns>
    /// Номер таблицы.
    /// </returns>
    public static string CreateBigDataDocument()
    {
      // tbName keeps its initial empty value only if the reader returns no record.
      var tbName = string.Empty;
      using (var db = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = db.Connection.CreateCommand())
        {
          cmd.CommandType = CommandType.Text;
          // The prefix 'b2n_big_data_part_' is 18 characters long, so substring(name, 19, 5) reads
          // the number after it. With tables up to b2n_big_data_part_7 the result is 8; with none,
          // isnull gives 1.
          cmd.CommandText = "select isnull(max(Cast(substring(name, 19, 5) as INT)) + 1,1) mx from sys.tables s where name like 'b2n_big_data_part_%'";
          var rm = cmd.ExecuteReader();
          while (rm.Read())
          {
            tbName = rm["mx"].ToString();
          }

          rm.Close();
        }

        using (var cmd = db.Connection.CreateCommand())
        {
          cmd.CommandType = CommandType.Text;

          // The scripts are read from resources embedded in this assembly, and a wrong resource
          // name leaves the stream null, which StreamReader rejects.
          var asm = Assembly.GetExecutingAssembly();

          var resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects2.sql";
          string result;
          using (var stream = asm.GetManifestResourceStream(resourceName))
          {
            using (var reader = new StreamReader(stream))
            {
              result = reader.ReadToEnd();
            }
          }

          // Each occurrence of the @TBNAME@ placeholder is replaced with the new number, and the
          // whole script is run as one batch.
          cmd.CommandText = result.Replace("@TBNAME@", tbName);
          cmd.ExecuteNonQuery();

          // The second script is run with the same number on the same connection, always after the
          // first one.
          resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects4.sql";
          using (var stream = asm.GetManifestResourceStream(resourceName))
          {
            using (var reader = new StreamReader(stream))
            {
              result = reader.ReadToEnd();
            }
          }

          cmd.CommandText = result.Replace("@TBNAME@", tbName);
          cmd.ExecuteNonQuery();
        }
      }

      return tbName;
    }

    /// <summary>
    /// Пересоздание большого документа.
    /// </summary>
    /// <param name="dbName">
    /// Номер базы данных.
    /// </param>
    /// <param name="tbName">
    /// Номер таблицы.
    /// </param>
    public static void ReCreateBigDataDocument(string dbName, string tbName)
    {
      using (var db = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = db.Connection.CreateCommand())
        {
          cmd.CommandType = CommandType.Text;

          var asm = Assembly.GetExecutingAssembly();

          string resourceName;
          // A non-blank dbName selects the script keyed by @DBNAME@. Otherwise the script keyed by
          // @TBNAME@ is used and tbName fills it in.
          if (!string.IsNullOrWhiteSpace(dbName))
          {
            resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects3.sql";
          }
          else
          {
            resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects4.sql";
          }

          string result;
          using (var stream = asm.GetManifestResourceStream(resourceName))
          {
            using (var reader = new StreamReader(stream))
            {
              result = reader.ReadToEnd();
            }
          }

          if (!string.IsNullOrWhiteSpace(dbName))
          {
            cmd.CommandText = result.Replace("@DBNAME@", dbName);
          }
          else if (!string.IsNullOrWhiteSpace(tbName))
          {
            cmd.CommandText = result.Replace("@TBNAME@", tbName);
          }

          cmd.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Уничтожение большого документа.
    /// </summary>
    /// <param name="man">
    /// Менеджер подключений.
    /// </param>
    /// <param name="tbNo">
    /// Номер таблицы.
    /// </param>
    public static void DropBigDataDocument(TransactionManager<SqlConnection, SqlTransaction> man, string tbNo)
    {
      // A null table number is treated as empty. Doubling "]" keeps the value inside the bracketed
      // table name.
      var tableNo = (tbNo ?? string.Empty).Replace("]", "]]");
      using (var cmd = man.Connection.CreateCommand())
      {
        cmd.CommandType = CommandType.Text;
        cmd.Transaction = man.Transaction;

        // Tables are dropped child first, in the order cell, row, part, inside the caller's
        // transaction.
        cmd.CommandText = "drop table [b2n_big_data_cell_" + tableNo + "]";
        cmd.ExecuteNonQuery();

        cmd.CommandText = "drop table [b2n_big_data_row_" + tableNo + "]";
        cmd.ExecuteNonQuery();

        cmd.CommandText = "drop table [b2n_big_data_part_" + tableNo + "]";
        cmd.ExecuteNonQuery();

        // The calculate table is dropped only if OBJECT_ID finds it. Single quotes are doubled
        // because the name sits inside an N'...' literal.
        cmd.CommandText = "if OBJECT_ID (N'[b2N_big_data_calculate_" + tableNo.Replace("'", "''") + "]', N'U') is not null " + "drop table [b2n_big_data_calculate_" + tableNo + "]";
        cmd.ExecuteNonQuery();
      }
    }
  }
}
