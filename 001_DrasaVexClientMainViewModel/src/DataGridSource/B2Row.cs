/*
 * Describes one grid row: its identity, template, position, state flags and its ordered list of
 * cells. Cells can be read by name or by position, and a row can belong to a dynamic row group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.ViewModel.DataGridSource
{
  [Serializable]
  public class B2Row
  {
    public string Id { get; set; }

    public string RowTemplate { get; set; }

    public int RowNumber { get; set; }

    public int SheetNumber { get; set; }

    public bool IsVisible { get; set; }

    public bool IsDeleted { get; set; }

    public bool IsNew { get; set; }

    public short? Height { get; set; }

    public int StartCellMergeIndex { get; set; }

    public int EndCellMergeIndex { get; set; }

    public List<B2Cell> Columns { get; set; }

    /// <summary>
    /// Returns the first cell whose Name equals the key, or null when none match. Columns must be
    /// assigned first, since it is not created here.
    /// </summary>
    public B2Cell this[string key]
    {
      get { return Columns.FirstOrDefault(c => c.Name == key); }
    }

    /// <summary>
    /// Indexes Columns directly, so a position outside 0..Count-1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public B2Cell this[int key]
    {
      get { return Columns[key]; }
    }

    public B2DynamicRowGroup DynamicRowGroup { get; set; }

    public string PatternRow { get; set; }

    /// <summary>
    /// A new row counts as new, visible and not deleted, with row and sheet number 0. Columns is
    /// left null.
    /// </summary>
    public B2Row()
    {
      IsVisible = true;
      IsDeleted = false;
      IsNew = true;
      RowNumber = 0;
      SheetNumber = 0;
    }
  }
}
