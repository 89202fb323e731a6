/*
 * A plain serializable record of a row's IDs and its unique and order numbers.
 */
using System;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Domain.BigData.ExportList
{
  [Serializable]
  public class B2ExportRow
  {
    public int Id;
    public int RowId;
    public string UniqueNo;
    public string OrderNo;
  }
}
