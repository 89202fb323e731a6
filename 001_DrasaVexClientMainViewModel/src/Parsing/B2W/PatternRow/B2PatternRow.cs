/*
 * Builds the description of one printable document row from a pattern XML element. The constructor
 * copies the element's attributes into Header, then walks its item children in document order and
 * looks up each item's key cell for the report in B2CellInfoList. It keeps only items whose cell
 * is found, filling in their dictionary, format, type and read-only data from that cell. A
 * description that begins with a backslash may carry a style prefix, which is cut off and turned
 * into font styles.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Client.Main.ViewModel.Parsing.Utils;
using DrasaVex.Core.Utils;
namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternRow
{
    /// <summary>
    /// Объект, описывающий что можно печатать в одной строке документа
    /// </summary>
    public class B2PatternRow
    {

        public B2PatternHeader Header;
        public List<B2PatternItem> Items;
        public string ReportId;

        public B2PatternRow(XElement pattern, string reportId)
        {
            // ReportId is assigned first because the item loop below passes it to the cell lookup.
            ReportId = reportId;

            Header = new B2PatternHeader
            {
                Key = GetAttribute.GetStringAttribute(pattern, "key"),
                Change = GetAttribute.GetStringAttribute(pattern, "change"),
                Note = GetAttribute.GetStringAttribute(pattern, "note"),
                Delimiter = GetAttribute.GetStringAttribute(pattern, "delimiter"),
                AltDelimiter = GetAttribute.GetStringAttribute(pattern, "alt_delimiter"),
                Title = GetAttribute.GetStringAttribute(pattern, "title"),
                WidthScale = GetAttribute.GetDoubleAttribute(pattern, "width_scale")
            };

            Items = new List<B2PatternItem>();

            foreach (XElement tItem in pattern.Elements("item"))
            {
                var item = new B2PatternItem();
                item.Desc = GetAttribute.GetStringAttribute(tItem, "desc");
                item.KeyCell = GetAttribute.GetStringAttribute(tItem, "key");

                // A null result drops the item entirely, so Items can be shorter than the number
                // of item elements.
                var ci = B2CellInfoList.Instance.GetCell(ReportId, item.KeyCell);
                if (ci != null)
                {
                    item.DictKey = ci.DictKey;
                    item.DictPreview = null;
                    item.DictSet = ci.DictSet;
                    item.Format = ci.FormatMask;
                    item.ValueType = ci.TypeCell; //E - строка, R - число, T - дата
                    item.PatternKey = ci.PatternKey;
                    item.ReadOnly = ci.ReadOnly;

                    // обработка стилей в описании
                    if (!string.IsNullOrWhiteSpace(item.Desc) && item.Desc.StartsWith(@"\"))
                    {
                        // Example: Desc "\ab Total" gives j = 3, styletext = "AB" and Desc =
                        // "Total". When there is no space, neither Desc nor FontStyle is changed
                        // here.
                        int j = item.Desc.IndexOf(" ");
                        if (j != -1)
                        {
                            // три символа после \
                            var styletext = item.Desc.Substring(1, j - 1).ToUpper();
                            item.Desc = item.Desc.Substring(j + 1, item.Desc.Length - j - 1);
                            item.FontStyle = FontUtils.GetListStyles(styletext);
                        }
                    }
                    else item.FontStyle = new[] { System.Drawing.FontStyle.Regular };

                    Items.Add(item);
                }

            }
        }
    }
}
