/*
 * Describes one column of a dictionary grid, with its binding field, header row, width and visible
 * position.
 */
using DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.ViewModel.DictionaryGrid
{
  public class B2DictionaryGridColumn
  {
    public string Caption { get; set; }
    public int RowIndex { get; set; }
    public string FieldName { get; set; }
    public int Width { get; set; }
    public bool Visible { get; set; }
    public int VisibleIndex { get; set; }

    /// <summary>
    /// A new column sits in header row 0 and is visible.
    /// </summary>
    public B2DictionaryGridColumn()
    {
      RowIndex = 0;
      Visible = true;
    }
  }
}
