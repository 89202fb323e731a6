/*
 * Describes one header band of a dictionary grid, with optional child bands and the columns under
 * it. A new band is visible.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.ViewModel.DictionaryGrid
{
  [Serializable]
  public class B2DictionaryGridBand
  {
    public string Caption { get; set; }
    public string BandName { get; set; }
    public int RowCount { get; set; }
    public bool Visible { get; set; }
    /// <summary>
    /// Childs is a public field and is not created here, so it stays null until it is assigned.
    /// </summary>
    public List<B2DictionaryGridBand> Childs;
    public List<B2DictionaryGridColumn> Columns { get; set; }

    public B2DictionaryGridBand()
    {
      Visible = true;
    }
  }
}
