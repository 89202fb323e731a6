using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Common.ExcelStuff;

namespace DrasaVex.Client.Desktop.Navigator
{
    /// <summary>Navigator lists written to an xlsx file: the columns {field, caption, width} as the list view gives them.</summary>
    internal static class NavListExcel
    {
        /// <summary>Writes the items to the file at path (replacing it) and returns the path; empty when nothing was written.</summary>
        public static string ToExcel<T>(this IEnumerable<T> items, string sheetName, List<string[]> fields, ref string path)
        {
            if (items == null || fields == null || fields.Count == 0) return path = "";
            if (File.Exists(path)) File.Delete(path);
            var props = fields.Select(f => typeof(T).GetProperty(f[0])).ToList();
            using (var doc = XelDoc.CreateForExport(path))
            {
                var sheet = doc.AddSheet(sheetName);
                foreach (var f in fields)
                    sheet.AddColumn(int.TryParse(f[2], out int w) && w > 0 ? w / 7d : 15d);
                var row = sheet.StartNewRow();
                foreach (var f in fields) row.AddCell(f[1]);
                foreach (var item in items)
                {
                    row = sheet.StartNewRow();
                    foreach (var p in props) row.AddCell(p == null ? "" : Convert.ToString(p.GetValue(item)));
                }
            }
            return path;
        }

        /// <summary>The text with the characters a file name can't hold replaced by the given string.</summary>
        public static string RemoveIllegalSymbolFileName(this string text, string replacement)
        {
            if (string.IsNullOrEmpty(text)) return text;
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|")) text = text.Replace(c.ToString(), replacement);
            return text;
        }
    }
}
