/*
 * Describes one header band of a data grid, which can hold nested child bands and the columns
 * grouped under it. New bands are visible and centred, with the B2Color.Ordinar background and a
 * regular font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.ViewModel.DataGrid
{
  [Serializable]
  public class B2GridBand
  {
    public string Caption { get; set; }
    public string BandName { get; set; }
    public int RowCount { get; set; }
    public bool Visible { get; set; }
    /// <summary>
    /// Childs is a public field rather than a property and is never created here, so it stays null
    /// until it is assigned.
    /// </summary>
    public List<B2GridBand> Childs;
    public List<B2GridColumn> Columns { get; set; }
    public bool IsFixedLeft { get; set; }
    public bool IsFixedRight { get; set; }
    public CellAlignmentEnum Align { get; set; }
    public FontStyle[] FontStyle { get; set; }

    public string IdBand { get; set; }

    public string Hint { get; set; }

    public Color BColor { get; set; }

    /// <summary>
    /// Childs, Columns, Caption and the remaining strings are not set here and stay null.
    /// </summary>
    public B2GridBand()
    {
      Visible = true;
      Align = CellAlignmentEnum.Center;
      BColor = B2Color.Ordinar;
      FontStyle = new[] { System.Drawing.FontStyle.Regular };
    }
  }
}
