using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    partial class bigData1151056_2025
    {
        private const int maxColNum41 = 13;
        private const string codePart41 = "41";

        /// <summary>A part 41 row: its first column is the number part 42 rows refer to.</summary>
        private sealed class row41
        {
            private readonly string[] values;
            public row41(string[] values) { this.values = values; }
            public string ID => values[0];
            /// <summary>An index outside the row (e.g. -1 for a column part 41 lacks) gives null.</summary>
            public string this[int i] => 0 <= i && i < values.Length ? values[i] : null;
        }

        private IList<row41> _p41;

        /// <summary>Part 41 rows, read once.</summary>
        private IList<row41> p41 =>
            _p41 ?? (_p41 = enumerateLsArray(maxColNum41, codePart41, null)
                .Select(ls => new row41(ls.Select(s => null == s ? null : s.cellValue).ToArray())).ToList());
    }
}
