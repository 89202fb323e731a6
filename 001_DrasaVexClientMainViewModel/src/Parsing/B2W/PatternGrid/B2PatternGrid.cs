/*
 * Reads a pattern XML element into a header and an ordered list of column descriptions for one
 * report. The header comes from attributes on the pattern element. Each column element under
 * table/columns is merged with the matching cell of the first row under table/rows and with one
 * entry of the table's semicolon-separated pattern_data. The result is stored in readonly fields,
 * so a parsed grid does not change afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.ViewModel.Parsing.Utils;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid
{
  public class B2PatternGrid
  {
    public readonly B2PatternGridHeader Header;
    public readonly List<B2PatternGridColumn> Columns;
    public readonly string ReportId;

    public B2PatternGrid(XElement pattern, string reportId)
    {
      ReportId = reportId;

      Header = new B2PatternGridHeader
      {
        Key = GetAttribute.GetStringAttribute(pattern, "key"),
        Note = GetAttribute.GetStringAttribute(pattern, "note"),
        Delimiter = GetAttribute.GetStringAttribute(pattern, "delimiter"),
        Title = GetAttribute.GetStringAttribute(pattern, "title"),
        RowLimit = GetAttribute.GetShortAttribute(pattern, "rows_limit")
      };

      Columns = new List<B2PatternGridColumn>();

      var table = pattern.Element("table");
      var columns = table.Element("columns");
      var rows = table.Element("rows");
      // A missing pattern_data attribute becomes an empty string, and splitting that gives a list
      // with one empty entry. So the first column gets an empty CellKey and the others get none.
      var data = (GetAttribute.GetStringAttribute(table, "pattern_data") ?? "").Split(';').ToList();

      short i = 0;
      foreach (var col in columns.Elements("column"))
      {
        // The input must contain table, columns and rows elements, at least one row, and at least
        // one cell per column; otherwise this loop throws.
        var row0 = rows.Elements("row").ToList()[0];
        var cell0 = col.Elements("cell").ToList()[0];
        // The column's second cell, when there is one, supplies the number shown in the header;
        // otherwise NumHeader is empty.
        var value0 = col.Elements("cell").Count() > 1 ? col.Elements("cell").ToList()[1].Value : "";
        // The first row must have a cell at every column position. For example, three columns need
        // at least three cells in row 0.
        var row0Cell = row0.Elements("cell").ToList()[i];
        var newColumn = new B2PatternGridColumn
        {
          Desc = cell0.Value,
          DictKey = GetAttribute.GetStringAttribute(row0Cell, "dict_key") ?? GetAttribute.GetStringAttribute(col, "dict_key"),
          Key = GetAttribute.GetStringAttribute(row0Cell, "key") ?? GetAttribute.GetStringAttribute(col, "key"),
          DictSet = GetAttribute.GetStringAttribute(row0Cell, "dict_set") ?? GetAttribute.GetStringAttribute(col, "dict_set"),
          DictPreview = GetAttribute.GetStringAttribute(row0Cell, "dict_preview") ?? GetAttribute.GetStringAttribute(col, "dict_preview"),
          Format = GetAttribute.GetStringAttribute(row0Cell, "format") ?? GetAttribute.GetStringAttribute(col, "format"),
          ValueType = GetAttribute.GetStringAttribute(row0Cell, "value_type") ?? GetAttribute.GetStringAttribute(col, "value_type"),
          Width = GetAttribute.GetShortAttribute(col, "width") ?? 100,
          PatternName = GetAttribute.GetStringAttribute(row0Cell, "pattern_key") ?? GetAttribute.GetStringAttribute(col, "pattern_key"),
          Enable = (GetAttribute.GetStringAttribute(row0Cell, "enable") ?? "0") == "1",
          NumHeader = value0
        };
        // A missing width defaults to 100 before this conversion. The converted value is then cast
        // to short.
        newColumn.Width = (short)VideoConvert.ConvertTwipsToPixels(newColumn.Width, MeasureDirection.Horizontal);

        // A caption such as "\B Total" carries a style code. idx is 2, so the script is "B" and
        // the text becomes "Total". If there is no space, the text stays as is and FontStyle is
        // left null.
        if (!string.IsNullOrWhiteSpace(newColumn.Desc) && newColumn.Desc.StartsWith("\\"))
        {
          var idx = newColumn.Desc.IndexOf(" ", StringComparison.Ordinal);
          if (idx != -1)
          {
            var script = newColumn.Desc.Substring(1, idx - 1).ToUpper();
            newColumn.Desc = newColumn.Desc.Substring(idx + 1, newColumn.Desc.Length - idx-1);
            newColumn.FontStyle = FontUtils.GetListStyles(script);
          }
        }
        else
          newColumn.FontStyle = new[] { FontStyle.Regular };
        // CellKey is set only for columns that have a pattern_data entry at the same position. For
        // example, "r1cXXX" becomes "R1C000" and "a_nn" becomes "A_00".
        if (i < data.Count)
        {
          newColumn.CellKey = data[i].ToUpper().Replace("XXX", "000").Replace("NN", "00");
        }
        // NumCol is 1-based, while i counts from 0.
        newColumn.NumCol = (short)(i + 1);

        Columns.Add(newColumn);
        i++;
      }
    }

    /// <summary>
    /// Outside code can only use the constructor that parses an element, so the readonly fields are
    /// always set from a pattern.
    /// </summary>
    private B2PatternGrid(){}
  }

  public class B2PatternGridHeader
  {
    public string Key;
    public string Title;
    public string Note;
    public string Delimiter;
    public short? RowLimit;
  }

  public class B2PatternGridColumn
  {
    public string ValueType;
    public string Desc;
    public string NumHeader;
    public string Format;
    public string DictKey;
    public string DictSet;
    public string DictPreview;
    public FontStyle[] FontStyle;
    public string Key;
    public string CellKey;
    public short NumCol;
    public short Width;
    public string PatternName;
    public bool Enable;
  }
}
