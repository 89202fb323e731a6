/*
 * Static query handlers that take an IWcfQueryContext but never read it. Each builds its result
 * only from its own arguments: an echoed string, a deliberately thrown error, a generated
 * OiDataTable, or the combined size of two record lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
  internal static class SampleQueries
  {
    public static string SampleQuery1(IWcfQueryContext aContext, string aStr)
    {
      return "Hello from SampleQuery1. [" + aStr + "]";
    }
    /// <summary>
    /// Never returns normally. ThrowArtificalError always throws an InvalidOperationException whose
    /// message carries aStr, so the caller only ever sees that exception.
    /// </summary>
    public static string ArtificalError(IWcfQueryContext aContext, string aStr)
    {
      string dt = DateTime.Now.ToString();
      ThrowArtificalError("Искусственная ошибка сервера приложений [" + aStr + "]. Можно игнорировать.");
      return dt;
    }
    private static void ThrowArtificalError(string aMessage)
    {
      string dt = DateTime.Now.ToString();
      dt += DateTime.Now.ToString();
      throw new InvalidOperationException(aMessage);
    }
    /// <summary>
    /// Builds a nine-column table with aCount rows, where row i holds i, i+1000, i+2000, i+3000, a
    /// text ending in i, then i+4000 to i+7000. For example, aCount 2 gives rows starting with 0
    /// and 1. Zero or a negative count gives the columns with no rows.
    /// </summary>
    public static OiDataTable SampleQuery3(IWcfQueryContext aContext, int aCount)
    {
      OiDataTable dt = new OiDataTable( // Исходная таблица
         "rowNum", typeof(int)
        , "colNum", typeof(int)
        , "childRowNum", typeof(int)
        , "childColNum", typeof(int)
        , "cellValue", typeof(String)
        , "rowId", typeof(int?)
        , "cellId", typeof(long?)
        , "childRowId", typeof(int?)
        , "childCellId", typeof(long?)
        );
      for (int i = 0; i < aCount; i++)
      {
        dt.AddRow(i, i + 1000, i + 2000, i + 3000, "Ячейка " + i, i + 4000, i + 5000, i + 6000, i + 7000);
      }
      return dt;
    }
    /// <summary>
    /// Adds the two list sizes and treats a null list as empty. For example, 3 cells and a null
    /// dynamics list give 3; both null give 0.
    /// </summary>
    public static int SampleQuery6(IWcfQueryContext aContext, List<CellRec> aCells, List<DynamicRec> aDyns)
    {
      int cnt = 0;
      if (aCells != null)
        cnt += aCells.Count;
      if (aDyns != null)
        cnt += aDyns.Count;
      return cnt;
    }
    /// <summary>
    /// Same count as SampleQuery6, taken over OiDataList arguments.
    /// </summary>
    public static int SampleQuery7(IWcfQueryContext aContext, OiDataList<CellRec> aCells, OiDataList<DynamicRec> aDyns)
    {
      int cnt = 0;
      if (aCells != null)
        cnt += aCells.Count;
      if (aDyns != null)
        cnt += aDyns.Count;
      return cnt;
    }
  }
}
