/*
 * Holds what is known about one report cell: its key, type, dictionary and pattern links, format
 * mask, recalculation formula and read-only flag.
 */
namespace DrasaVex.Client.Main.ViewModel.Parsing.Others
{
  public class B2CellInfo
  {
    public string ReportId;
    public string KeyCell;
    public string TypeCell;
    public string DictKey;
    public string DictSet;
    public string Recalculate;
    public string FormatMask;
    public string PatternKey;
    public string PatternData;
    public bool ReadOnly;
  }
}
