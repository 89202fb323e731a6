/*
 * Wraps the ordered, string-keyed set of rows behind a grid's DataSource. Rows starts as an empty
 * dictionary rather than null.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.ViewModel.DataGridSource
{
  [Serializable]
  public class B2RowCollection
  {
    public OrderedDictionary<string, B2Row> Rows { get; set; }

    public B2RowCollection()
    {
      Rows = new OrderedDictionary<string, B2Row>();
    }
  }
}
