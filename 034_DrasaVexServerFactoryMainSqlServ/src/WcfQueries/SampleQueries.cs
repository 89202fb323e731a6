/*
 * Sample query handlers, none of which reads its IWcfQueryContext: one echoes a string, one always
 * throws, one builds a generated table, and two count the items in two optional lists. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
  internal static class SampleQueries
  {
    public static string SampleQuery1(IWcfQueryContext aContext, string aStr)
    {
      return "Hello from SampleQuery1. [" + aStr + "]";
    }

    /// <summary>
    /// Never returns normally, because the helper below always throws InvalidOperationException
    /// with aStr in square brackets inside its message.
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
      // An aCount of zero or less gives the columns but no rows.
      for (int i = 0; i < aCount; i++)
      {
        // Each value is the row index plus a multiple of 1000; for i = 2 the row is 2, 1002, 2002,
        // 3002, text ending in 2, 4002, 5002, 6002, 7002.
        dt.AddRow(i, i + 1000, i + 2000, i + 3000, "Ячейка " + i, i + 4000, i + 5000, i + 6000, i + 7000);
      }
      return dt;
    }

    public static int SampleQuery6(IWcfQueryContext aContext, List<CellRec> aCells, List<DynamicRec> aDyns)
    {
      int cnt = 0;
      // A null list counts as zero, so three cells and a null second list give 3.
      if (aCells != null)
        cnt += aCells.Count;
      if (aDyns != null)
        cnt += aDyns.Count;
      return cnt;
    }

    /// <summary>
    /// Same count as SampleQuery6, over OiDataList arguments.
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
