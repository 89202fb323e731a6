/*
 * Pairs an OpenXML cell with a ColRefDBType and an optional text value. Setting cellValue clears
 * the cell, and a value that was never set reads as an empty string.
 */
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Common
{
  public class cellType
  {
    private string _cellValue;

    public cellType()
    {
      _cellValue = null;
    }

    /// <summary>
    /// Ячейка в Excel
    /// </summary>
    public Cell c
    {
      get;
      set;
    }

    public ColRefDBType p
    {
      get;
      set;
    }

    /// <summary>
    /// Значение ячейки
    /// </summary>
    public string cellValue
    {
      get
      {
        return _cellValue??string.Empty;
      }
      set
      {
        // Assigning a value always nulls c, so the cell and the text are not kept together.
        _cellValue = value;
        c = null;
      }
    }
  }
}
