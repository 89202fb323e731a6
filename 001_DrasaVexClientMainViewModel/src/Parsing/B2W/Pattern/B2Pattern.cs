/*
 * Builds an in-memory pattern from one XML pattern element. Header attributes go into a
 * B2PatternHeader, and each child "item" element becomes a B2PatternItem. All values are read
 * through the GetAttribute helpers, so missing attributes come back as null, null or false. An
 * item description that begins with a backslash carries a style prefix up to its first space; that
 * prefix is stripped from the text and turned into font styles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using DrasaVex.Client.Main.ViewModel.Parsing.Utils;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern
{
    public class B2Pattern
    {
        public readonly B2PatternHeader Header;
        public readonly List<B2PatternItem> Items;
        public readonly string ReportId;

        /// <summary>
        /// Items are kept in the document order of the "item" children; an element with no such
        /// children yields an empty list.
        /// </summary>
        public B2Pattern(XElement pattern, string reportId)
        {
            ReportId = reportId;
            Header = new B2PatternHeader
                     {
                         Key = GetAttribute.GetStringAttribute(pattern, "key"),
                         Change = GetAttribute.GetStringAttribute(pattern, "change"),
                         Note = GetAttribute.GetStringAttribute(pattern, "note"),
                         Delimiter = GetAttribute.GetStringAttribute(pattern, "delimiter"),
                         AltDelimiter = GetAttribute.GetStringAttribute(pattern, "alt_delimiter"),
                         Title = GetAttribute.GetStringAttribute(pattern, "title"),

                         WidthScale = GetAttribute.GetDoubleAttribute(pattern, "width_scale"),
                         OnlyOne = GetAttribute.GetStringAttribute(pattern, "only_one"),
                         NotEmptyItem = GetAttribute.GetBoolAttribute(pattern, "not_empty_item"),
                         Dynamic = GetAttribute.GetBoolAttribute(pattern, "dynamic"),
                     };

            Items = new List<B2PatternItem>();

            foreach (XElement c in pattern.Elements("item"))
            {
                var i = new B2PatternItem
                        {
                            Desc = GetAttribute.GetStringAttribute(c, "desc"),
                            DictKey = GetAttribute.GetStringAttribute(c, "dict_key"),
                            DictPreview = GetAttribute.GetStringAttribute(c, "dict_preview"),
                            DictSet = GetAttribute.GetStringAttribute(c, "dict_set"),
                            Format = GetAttribute.GetStringAttribute(c, "format"),
                            ValueType = GetAttribute.GetStringAttribute(c, "value_type"),
                            Check = GetAttribute.GetStringAttribute(c, "check"),
                        };

                // Example: Desc "\bi Total" gives s = "BI" and Desc = "Total", so
                // FontUtils.GetListStyles receives the upper-cased prefix.
                if (!String.IsNullOrWhiteSpace(i.Desc) &&
                    i.Desc.StartsWith("\\"))
                {
                    int p = i.Desc.IndexOf(" ");
                    // A backslash-prefixed description with no space keeps its text unchanged, and
                    // its FontStyle is not assigned here.
                    if (p != -1)
                    {
                        string s = i.Desc.Substring(1, p - 1).ToUpper();
                        i.Desc = i.Desc.Substring(p + 1,
                                                  i.Desc.Length - p - 1);

                        i.FontStyle = FontUtils.GetListStyles(s);
                    }
                }
                else
                {
                    // Descriptions that are null, blank or lack the leading backslash get a single
                    // Regular style.
                    i.FontStyle = new[] {FontStyle.Regular};
                }

                Items.Add(i);
            }
        }

        private B2Pattern()
        {
        }
    }
}
