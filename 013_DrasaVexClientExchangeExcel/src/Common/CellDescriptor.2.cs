/*
 * Holds a cell's key, reference and data type as plain public fields.
 */
namespace DrasaVex.Client.Exchange.Excel.Common
{
  public class CellDescriptor
  {
    public string Key;
    public string Ref;
    public string DataType;
  }
}
