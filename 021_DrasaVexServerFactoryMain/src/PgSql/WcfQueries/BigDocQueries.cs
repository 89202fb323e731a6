using System;
using System.Linq;

using Csla.Data;
using Npgsql;
using NpgsqlTypes;

using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries {
  /// <summary> Длинные таблицы документа </summary>
  internal static class BigDocQueries {
    /// <summary> Очистка длинной таблицы </summary>
    public static void ClearPart(IWcfQueryContext aCtx, Guid aDocID, string aPartCode, string aDbName = "?") {
      // "?" is the default that asks for the database to be looked up from the document record; a
      // null or empty name is passed through unchanged.
      if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?")) {
        aDbName = GetDbName(aCtx, aDocID);
      }
      string tbName = GetTbName(aDocID);
      // An unknown part code yields part id 0, since FirstOrDefault on the key/value list returns
      // the default pair.
      int partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);
      SrvClearPart(aCtx, aDocID, partId, aDbName, tbName);
      return;
    }

    private static void SrvClearPart(IWcfQueryContext aCtx, Guid aDocID, int aPartID, string aDbName, string aTbName) {
      using (Csla.Data.TransactionManager<NpgsqlConnection, NpgsqlTransaction> tr = aCtx.GetTranManager()) {
        bool again = true;
        // PartOperationFactory.ClearPart returns true while work remains, so the part is cleared
        // in several passes and each pass is committed before the next begins.
        while (again) {
          again = PartOperationFactory.ClearPart(aDocID, aDbName, aPartID, tr, aTbName);
          // Committing inside the loop keeps each pass in its own commit; a failure in a later
          // pass leaves earlier passes already committed.
          tr.Commit();
        } // while
      } // using
      return;
    } // SrvClearPart

    /// <summary>
    /// Очистка длинной таблицы (если в длинной таблице только одна строка и она пустая)
    /// </summary>
    public static void ClearAloneEmptyRowInPart(IWcfQueryContext aCtx, Guid aDocID, string aPartCode, string aDbName = "?") {
      // "?" asks for the database to be looked up from the document record; a null or empty name
      // is passed through unchanged.
      if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?")) {
        aDbName = GetDbName(aCtx, aDocID);
      }
      string tbName = GetTbName(aDocID);
      int partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);
      using (var db = aCtx.GetDbManager()) {
        int rowCount = 0; // кол-во строк в длинной таблице
        // A document with a table number keeps its rows and cells in its own tables.
        string rowTable = string.IsNullOrWhiteSpace(tbName) ? SqlUtils.SqlDbPrefix(aDbName) + "B2N_BIG_DATA_ROW" : BigData.BigDataControlClass.GetTableRowName(aDbName, tbName);
        string cellTable = string.IsNullOrWhiteSpace(tbName) ? SqlUtils.SqlDbPrefix(aDbName) + "B2N_BIG_DATA_CELL" : BigData.BigDataControlClass.GetTableCellName(aDbName, tbName);
        string cmdText = "select count(*) a from " + rowTable + " where PART_ID = @PartId; ";
        using (var cmd = ServerUtils.CreateTextSqlCommand(db, cmdText)) {
          ServerUtils.AddInputParam(cmd, "PartId", partId, NpgsqlDbType.Integer);
          ServerUtils.QueryFirstOrDefault(cmd, out rowCount, 0);
        }
        // Only a part with exactly one row goes on to the second check; zero or several rows leave
        // the part untouched.
        if (rowCount != 1) {
          return;
        }
        // проверка на строчку в которой есть записи
        cmdText = "select count(*) a from " + rowTable + " r INNER JOIN "
          + cellTable + " c ON c.ROW_ID = r.ID"
          + " where r.PART_ID = @PartId; ";
        using (var cmd = ServerUtils.CreateTextSqlCommand(db, cmdText)) {
          ServerUtils.AddInputParam(cmd, "PartId", partId, NpgsqlDbType.Integer);
          ServerUtils.QueryFirstOrDefault(cmd, out rowCount, 0);
        }
        // This count covers the cells of the single row, so the part is cleared only when that row
        // has no cells; a row with at least one cell returns here.
        if (rowCount != 0) {
          return;
        }
        SrvClearPart(aCtx, aDocID, partId, aDbName, tbName);
      }
      return;
    } // ClearAloneEmptyRowInPart

    /// <summary> Проверка на пустоту длинной таблицы </summary>
    public static bool IsPartEmpty(IWcfQueryContext aCtx, Guid aDocID, string aPartCode, string aDbName = "?") {
      // "?" asks for the database to be looked up from the document record; a null or empty name
      // is passed through unchanged.
      if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?")) {
        aDbName = GetDbName(aCtx, aDocID);
      }
      string tbName = GetTbName(aDocID);
      int partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);
      // A document with a table number keeps its rows in its own table, the one its part ids come
      // from.
      string cmdText = "select case when exists (select 1 from " + (string.IsNullOrWhiteSpace(tbName)
        ? SqlUtils.SqlDbPrefix(aDbName) + "B2N_BIG_DATA_ROW" : BigData.BigDataControlClass.GetTableRowName(aDbName, tbName))
        + " where PART_ID = @PartId limit 1 ) then 1 else 0 end AS x;";
      int rowCount = 0; // кол-во строк в длинной таблице
      using (var db = aCtx.GetDbManager()) {
        using (var cmd = ServerUtils.CreateTextSqlCommand(db, cmdText)) {
          ServerUtils.AddInputParam(cmd, "PartId", partId, NpgsqlDbType.Integer);
          ServerUtils.QueryFirstOrDefault(cmd, out rowCount, 0);
        }
      }
      // The result is true when the part has no rows and false when at least one row exists for
      // the part.
      return rowCount == 0;
    } // IsPartEmpty

    /// <summary>Получить идентификатор БД органа для результата документа </summary>
    /// <param name="aCtx">Контекст запроса</param>
    /// <param name="aDocID">Идентификатор документа</param>
    /// <returns>Идентификатор БД органа (БД_налогоплательщика)</returns>
    private static string GetDbName(IWcfQueryContext aCtx, Guid aDocID) {
      // Stays null when no document has this id.
      string dbName = null;
      using (var db = aCtx.GetDbManager()) {
        B2NDocument doc = db.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
        if (doc != null) {
          dbName = doc.DbNo;
        }
      }
      return dbName;
    } // GetDbName

    /// <summary>Получить номер таблицы по ID документа</summary>
    /// <param name="aDocID">Идентификатор документа</param>
    /// <returns>Номер таблицы</returns>
    private static string GetTbName(Guid aDocID) {
      string tbName = null;
      // Unlike GetDbName, this opens its manager from ServerUtils rather than from the request
      // context.
      using (var db = ServerUtils.GetDbManager()) {
        B2NDocument doc = db.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
        if (doc != null) {
          tbName = doc.TableNo;
        }
      }
      return tbName;
    } // GetTbName

    /// <summary> Получить идентификатор длинной таблицы по коду длинной таблицы </summary>
    private static int GetPartIDByPartCode(Guid aDocID, string aPartCode, string aDbName, string aTbName) {
      var partList = PartOperationFactory.GetPartList(aDocID, aDbName, aTbName);
      // With no matching code the default pair gives 0; with duplicate codes the first match wins.
      return partList.FirstOrDefault(x => x.Value == aPartCode).Key;
    } // GetPartIDByPartCode
  }
}
