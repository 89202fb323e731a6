/*
 * Reads the report's B2W template XML and lists, for one row key, each cell's key with a
 * one-letter value type. The constructor builds a deferred query over every row element under
 * templates/template/rows; each extractKeyTypes call filters those rows by their key attribute, so
 * several rows with the same key have their cells combined.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Exchange.Excel.Common
{
  public class KeyType
  {
    public string key;
    public string type;
  }

  public class DataTypeExtractor
  {
    private readonly XElement xeB2W;
    private readonly IEnumerable<XElement> allRows;

    public DataTypeExtractor(IB2StandardReport standardReport)
    {
      xeB2W = standardReport.Instance.TemplateB2W;
      allRows = xeB2W.Element("templates").Elements("template").Elements("rows").Elements("row");
    }

    private IEnumerable<XElement> rowCells(string rowKey)
    {
      return allRows.Where(r => extractAttrib(r, "key") == rowKey).Elements("cell");
    }

    private string extractAttrib(XElement e, string attribName)
    {
      XAttribute attr = e.Attribute(attribName);
      return attr != null ? attr.Value : string.Empty;
    }

    public IEnumerable<KeyType> extractKeyTypes(string rowKey)
    {
      List<KeyType> keyTypes = new List<KeyType>();
      IEnumerable<XElement> cells = rowCells(rowKey);
      string key, valueType;
      foreach (XElement cell in cells)
      {
        key = extractAttrib(cell, "key");
        valueType = extractAttrib(cell, "value_type");
        // A value_type of exactly N or D is kept, and anything else, including a missing
        // attribute, becomes S.
        keyTypes.Add(new KeyType
        {
          key = key,
          type = "N".Equals(valueType) ? "N" : "D".Equals(valueType) ? "D" : "S"
        });
      }
      return keyTypes;
    }
  }
}
