/*
 * Holds one reference dictionary read from an XML element as a list of string rows, and finds rows
 * by code in any of the first ten columns. The constructor reads the name from the element's key
 * attribute and the column layout from an optional columns element, then turns every item element
 * into a row. Lookups build a code-to-row map per column on first use and keep it in _allDicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Xml;
using System.Xml.Linq;


namespace DrasaVex.Client.Main.Controller.Dictionaries
{
    public class B2NDictionary : DrasaVex.Client.Main.Module.Interface.IB2NDictionary
    {
        private readonly string _name;

        public string Name { get { return _name; } }

        private readonly List<string[]> _items;
        public List<string[]> items { get { return _items; } }

        private readonly int colsCount;

        /// <summary>
        /// Ten slots, one per 0-based column. A slot stays null until that column is first
        /// searched.
        /// </summary>
        private Dictionary<string, string[]>[] _allDicts;

        public B2NDictionary(XElement xDictionary)
        {
            _items = new List<string[]>();
            _allDicts = Enumerable.Repeat<Dictionary<string, string[]>>(null, 10).ToArray();

            _name = getDictName(xDictionary);
            colsCount = getColsCount(xDictionary);

            initDictionary(xDictionary);
        }

        private string getDictName(XElement xDictionary)
        {
            if (!xDictionary.HasAttribute("key"))
                return string.Empty;

            return xDictionary.Attribute("key").Value;
        }

        IList<XElement> extractColumns(XElement xDictionary)
        {
            var xColumns = xDictionary.Element("columns");

            if (xColumns != null)
                return xColumns.Elements("column").ToList();

            return null;
        }

        private int getColsCount(XElement xDictionary)
        {
            var cols = extractColumns(xDictionary);

            if (cols == null)
                return 2;
            else
                return cols.Count;
        }

        /// <summary>
        /// Without a columns element each row is [key attribute, name attribute or else the item's
        /// text]. With one, the row holds the item's attributes named by each column's attr, in
        /// column order.
        /// </summary>
        private void initDictionary(XElement xDictionary)
        {
            var columns = extractColumns(xDictionary);

            foreach (var xItem in xDictionary.Elements("item"))
            {
                var row = new List<string>(colsCount);
                if (columns == null)
                {
                    row.Add(xItem.Attribute("key").Value);
                    row.Add(xItem.HasAttribute("name") ? xItem.Attribute("name").Value : xItem.Value);
                }
                else
                {
                    foreach (var attrName in columns.Select(a => a.Attribute("attr")))
                    {
                        string attrNameStr = (string)attrName;
                        row.Add(xItem.Attribute(attrNameStr).Value);
                    }
                }
                items.Add(row.ToArray());
            }
        }

        /// <summary>
        /// The map is built only once per column. When two rows share a code, the later row
        /// replaces the earlier one.
        /// </summary>
        Dictionary<string, string[]> fromAllDicts(int codeIdx)
        {
            var dict = _allDicts[codeIdx];
            if (dict == null)
            {
                dict = new Dictionary<string, string[]>(items.Count);
                _allDicts[codeIdx] = dict;
                foreach (var s in items)
                    dict[s[codeIdx]] = s;
            }

            return dict;
        }

        /// <summary>
        /// codeColumnNo is 1-based and must lie from 1 to 10 to fit _allDicts. An unknown code
        /// gives an empty array.
        /// </summary>
        public string[] rowByCode(string code, int codeColumnNo = 1)
        {
            int codeIdx = codeColumnNo - 1;

            //  Формируем словарь по индексу колонки code при первом обращении
            //  и кэшируем его
            var fastDict = fromAllDicts(codeIdx);

            string[] ret;
            if (fastDict.TryGetValue(code, out ret))
                return ret;

            return new string[0];
        }

        /// <summary>
        /// A null or unknown code gives an empty string. For example, with the default columns a
        /// row ["01","Name"] makes valueByCode("01") return "Name".
        /// </summary>
        public string valueByCode(string code, int codeClumnNo=1, int valueColumnNo=2)
        {
            var values = code == null ? new string[0] : rowByCode(code, codeClumnNo);
            if (!values.Any())
                return string.Empty;

            return values[valueColumnNo - 1];
        }
    }
}
