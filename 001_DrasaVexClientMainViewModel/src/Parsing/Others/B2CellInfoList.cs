/*
 * Keeps one process-wide registry of B2CellInfo entries, keyed by report id and cell key joined
 * with an underscore. Parsing code registers cells, other code looks them up by key or filters
 * them by dictionary or pattern, and ClearCells drops a report's entries before it is loaded
 * again.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.ViewModel.Parsing.Others
{
  public class B2CellInfoList
  {
    private Dictionary<string, B2CellInfo> _dict;

    private static B2CellInfoList _instance;
    public static B2CellInfoList Instance
    {
      // The instance is created on the first read of Instance, with no lock around it.
      get { return _instance ?? (_instance = new B2CellInfoList()); }
    }

    private B2CellInfoList()
    {
      _dict = new Dictionary<string, B2CellInfo>();
    }

    /// <summary>
    /// A cell registered again under the same report and key replaces the earlier entry. The key
    /// uses the reportId argument, while the filter queries read each entry's own ReportId field.
    /// </summary>
    public void RegisterCell(string reportId, B2CellInfo cell)
    {
      _dict[GetKey(reportId, cell.KeyCell)] = cell;
    }

    public string GetTypeCell(string reportId, string keyCell)
    {
      var cell = FindCell(reportId, keyCell);
      return (cell != null ? cell.TypeCell : null);
    }

    public B2CellInfo GetCell(string reportId, string keyCell)
    {
      return FindCell(reportId, keyCell);
    }

    /// <summary>
    /// Keeps cells with a non-blank DictKey whose DictSet is blank or does not start with "=". For
    /// example, a DictSet of "=A1" is excluded.
    /// </summary>
    public List<B2CellInfo> GetDictCells(string reportId)
    {
      return _dict.Where(c => c.Value.ReportId == reportId && !string.IsNullOrWhiteSpace(c.Value.DictKey) && (string.IsNullOrWhiteSpace(c.Value.DictSet) || !c.Value.DictSet.StartsWith("="))).Select(s=>s.Value).ToList();
    }

    public List<B2CellInfo> GetPatternCells(string reportId, string pattern)
    {
      return _dict.Where(c => c.Value.ReportId == reportId && !string.IsNullOrWhiteSpace(c.Value.PatternKey) && c.Value.PatternKey == pattern).Select(s=>s.Value).ToList();
    }

    /// <summary>
    /// Removes every entry whose key begins with reportId. The list is copied first because the
    /// dictionary cannot be changed while it is being enumerated.
    /// </summary>
    public void ClearCells(string reportId)
    {
      foreach (var key in _dict.Where(w=>w.Key.StartsWith(reportId)).ToList())
        _dict.Remove(key.Key);
    }

    /// <summary>
    /// A null part becomes empty, so ("R1", "A5") gives "R1_A5" and (null, "A5") gives "_A5".
    /// </summary>
    private string GetKey(string reportId, string key)
    {
      return (reportId ?? "") + "_" + (key ?? "");
    }

    private B2CellInfo FindCell(string reportId, string key)
    {
      B2CellInfo res;
      _dict.TryGetValue(GetKey(reportId, key), out res);

      return res;
    }
  }
}
