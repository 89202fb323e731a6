/*
 * Describes one data-grid control inside a report part: its layout, columns, bands and the row
 * collection it shows. It takes part in the IB2Control tree through Parent and Controls.
 * CalculateAutoHeight reads the sibling controls held by a B2ReportPart parent to decide whether
 * the grid sizes itself to its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W;

namespace DrasaVex.Client.Main.ViewModel.DataGrid
{
  [Serializable]
  public class B2Grid : IB2Control
  {
    private B2RowCollection _dataSource;

    public string Id { get; set; }

    public bool IsVisible { get; set; }

    public bool IsDeleted { get; set; }

    public bool IsNew { get; set; }

    public string Caption { get; set; }

    public List<IB2Control> Controls { get; set; }

    public int Height { get; set; }

    public int Width { get; set; }

    public bool IsReadOnly { get; set; }

    public bool IsCalculate { get; set; }

    public B2RowCollection DataSource
    {
      get { return _dataSource; }
      set { _dataSource = value; }
    }

    public ControlTypeEnum Type { get; set; }

    public string Tooltip { get; set; }

    public string ReportId { get; set; }

    public string ReportPartId
    {
      get; 
      set; 
    }

    public IB2Control Parent { get; set; }

    public List<B2GridColumn> Columns { get; set; }

    public List<B2GridBand> Bands { get; set; }

    public bool ShowBands { get; set; }

    public bool ShowColumnHeaders { get; set; }

    public bool IsDynamic { get; set; }

    public bool AutoHeight { get; set; }

    public double Zoom { get; set; }

    public int VDelta { get; set; }

    public int ColsFixed { get; set; }

    public string IdGrid { get; set; }

    /// <summary>
    /// Only Type and IsVisible get values here. Columns, Bands, Controls and DataSource stay null
    /// and Zoom stays 0 until the loading code assigns them.
    /// </summary>
    public B2Grid()
    {
      Type = ControlTypeEnum.DataGrid;
      IsVisible = true;
    }

    /// <summary>
    /// AutoHeight is false only when the parent is a B2ReportPart whose other controls are all
    /// hidden. For example, a part holding this grid and one hidden label counts 0 other visible
    /// controls, so AutoHeight becomes false. With one visible label the count is 1 and AutoHeight
    /// is true. A parent that is null or not a B2ReportPart also gives true.
    /// </summary>
    public void CalculateAutoHeight()
    {
      var report = Parent as B2ReportPart;
      if (report != null && report.Controls.Count(c => c.IsVisible && c != this) == 0)
        AutoHeight = false;
      else
        AutoHeight = true;
    }
  }
}
