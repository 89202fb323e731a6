/*
 * Describes one column of a data grid: its binding field, position, width, colours, merge flags
 * and a B2Properties object with the column's cell settings. A new column is visible, sits in
 * header row 0, has a zoom of 1.0 and uses the B2Color.Ordinar background with a regular font.
 */
using System;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;

namespace DrasaVex.Client.Main.ViewModel.DataGrid
{
  [Serializable]
  public class B2GridColumn
  {
    public string Caption { get; set; }
    public int RowIndex { get; set; }
    public string FieldName { get; set; }
    public int Width { get; set; }
    public bool Visible { get; set; }
    public int NumberColumns { get; set; }
    public int VisibleIndex { get; set; }
    public bool IsUnbound { get; set; }
    /// <summary>
    /// Unlike B2Cell.Properties, this property is not created on first read, so it stays null until
    /// it is assigned.
    /// </summary>
    public B2Properties Properties { get; set; }
    public Color BColor { get; set; }

    public double Zoom { get; set; }

    public string ColKey { get; set; }

    public string DictKey { get; set; }

    public bool Merge { get; set; }

    public bool MergeHeader { get; set; }

    public string Hint { get; set; }

    public FontStyle[] FontStyle { get; set; }

    /// <summary>
    /// The constructor sets Zoom to 1.0, while a new B2Grid leaves its own Zoom at 0.
    /// </summary>
    public B2GridColumn()
    {
      RowIndex = 0;
      Visible = true;
      Zoom = 1.0;
      BColor = B2Color.Ordinar;
      FontStyle = new[] {System.Drawing.FontStyle.Regular};
    }
  }
}
