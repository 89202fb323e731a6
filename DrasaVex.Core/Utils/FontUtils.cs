/*
 * Parses a list of FontStyle names separated by commas, semicolons, spaces or vertical bars,
 * ignoring case.
 */
using System;
using System.Drawing;
using System.Linq;

namespace DrasaVex.Core.Utils
{
    public static class FontUtils
    {
        /// <summary>Font styles listed in a template attribute ("Bold, Italic"); none gives Regular.</summary>
        public static FontStyle[] GetListStyles(string styles)
        {
            // Unknown names become Regular and are then dropped, like an explicit Regular, and
            // repeats are removed, so "bold,BOLD;x" gives only Bold. Numbers also parse: "3" gives
            // Bold | Italic as a single value.
            var list = (styles ?? "").Split(new[] { ',', ';', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => Enum.TryParse(s, true, out FontStyle f) ? f : FontStyle.Regular)
                .Where(f => f != FontStyle.Regular).Distinct().ToArray();
            return list.Length == 0 ? new[] { FontStyle.Regular } : list;
        }
    }
}
