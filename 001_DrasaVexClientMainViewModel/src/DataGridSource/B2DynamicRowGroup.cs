/*
 * Describes a group of rows that can be added to and removed from a grid at run time. It holds the
 * reference row the group starts from, its row template and key template, the limit on its row
 * count, and the formulas and flags read when rows are added or deleted. A counter guarded by a
 * lock hands out the index of each new row.
 */
using System;

namespace DrasaVex.Client.Main.ViewModel.DataGridSource
{
  [Serializable]
  public class B2DynamicRowGroup
  {
    public string Id { get; set; }

    public string ReportId { get; set; }

    public B2Row ReferenceRow { get; set; }

    public B2Row FirstStaticRow { get; set; }

    protected long NextRowIndex { get; set; }

    public long MaxOccurs { get; set; }

    public string MessMaxOccurs { get; set; }

    public string RowTemplate { get; set; }

    /// <summary>The group's identity, shared by all its rows.</summary>
    public string Code => Id;

    /// <summary>The key of the group's row template, as a pasted row's first value names it.</summary>
    public string RowId => RowTemplate;

    public string KeyTemplate { get; set; }

    public short? Height { get; set; }

    private readonly object _lock = new object();

    /// <summary>
    /// Returns the current index and then increments it, under the lock so that two callers never
    /// get the same number. After SetNextRowIndex(5), the next two calls return 5 and then 6.
    /// </summary>
    public long GetNextRowIndex()
    {
      lock (_lock)
      {
        return NextRowIndex++;
      }
    }

    public string CalcAfterAdd { get; set; }

    public string CalcAfterDel { get; set; }

    public string NoAdding { get; set; }

    public string PatternRow { get; set; }

    /// <summary>
    /// MaxOccurs starts at long.MaxValue, so the group has no practical row limit until a value is
    /// set.
    /// </summary>
    public B2DynamicRowGroup()
    {
      MaxOccurs = long.MaxValue;
    }

    /// <summary>
    /// Takes the same lock as GetNextRowIndex, so a reset cannot land in the middle of an
    /// increment. The int argument is widened to the long counter.
    /// </summary>
    public void SetNextRowIndex(int val)
    {
      lock (_lock)
      {
        NextRowIndex = val;
      }
    }
  }
}
