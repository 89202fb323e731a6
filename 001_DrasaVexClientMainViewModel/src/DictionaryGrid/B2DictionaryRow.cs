/*
 * Describes one row of a dictionary grid, with its id, its cells, and Filter and Enabled strings.
 * Its cells can be read by name or by position.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.ViewModel.DictionaryGrid
{
  public class B2DictionaryRow
  {
    public string Id { get; set; }

    public List<B2DictionaryCell> Columns { get; set; }

    /// <summary>
    /// Returns the first cell whose Name equals the key, or null when none match. Columns must be
    /// assigned before use.
    /// </summary>
    public B2DictionaryCell this[string key]
    {
      get { return Columns.FirstOrDefault(c => c.Name == key); }
    }

    /// <summary>
    /// A position outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public B2DictionaryCell this[int key]
    {
      get { return Columns[key]; }
    }

    /// <summary>
    /// Фильтр
    /// </summary>
    public string Filter { get; set; }

    public string Enabled { get; set; }
  }
}
