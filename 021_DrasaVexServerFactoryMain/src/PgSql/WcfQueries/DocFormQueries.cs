/*
 * Lists every document form with its id, form number and a numeric export format code, reading the
 * form records through the query context's database manager and returning them as a three-column
 * table.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Npgsql;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries {
  /// <summary>
  /// Запросы по шаблонам документов
  /// </summary>
  internal static partial class DocFormQueries {

    /// <summary>
    /// Возвращает форматы экспорта всех шаблонов
    /// </summary>
    public static OiDataTable GetExportFormatsOfAllForms(IWcfQueryContext aCtx) {
      OiDataTable result = new OiDataTable {
        {"ID", typeof(Guid)}
        ,{"FormNum", typeof(int)}
        ,{"ExportFormat", typeof(int)}
      };
      using (IOiDbManager db = aCtx.GetDbManager()) {
        System.Data.Entity.DbSet<B2NDocForm> list = db.DbContext.B2NDocForm;
        foreach (B2NDocForm row in list) {
          // The code stays 0 when the export format is null, empty, or anything other than xml or
          // txt; case is ignored, so "XML" gives 1.
          int exportFormat = 0;
          if (Stuff.NotNullOrEmpty(row.ExportFormatType)) {
            if (row.ExportFormatType.Equals("xml", StringComparison.OrdinalIgnoreCase)) {
              exportFormat = 1;
            } else if (row.ExportFormatType.Equals("txt", StringComparison.OrdinalIgnoreCase)) {
              exportFormat = 2;
            }
          }
          // StableToInt is passed 0 as the fallback for the form number.
          result.AddRow(row.Id, Stable.StableToInt(row.DocFormNum, 0), exportFormat);
        }
      }
      return result;
    }
  }
}
