/*
 * Builds the row sequences for two combined tables of the Excel template, each row being a string
 * array of cell values. Each part's rows are read from the document's dynamic rows through docMan,
 * with one part object per row index found under that part's first cell key. The lst41 and lst31
 * rows drive left outer joins. Part 42 joins on ID, part 32 joins on ID, and part 33 joins on the
 * ID and ID2 of the matched part-32 row. Each output row joins these cells in sequence, leaving
 * out the leading cells of the joined parts and filling any absent part with empty strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    /// <summary>
    /// Класс содержит основную логику заполнения данных в Excel шаблон.
    /// </summary>
    internal class simpleData1151056_2025 : Data1151056
    {

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="rp">параметры отчета</param>
        /// <param name="isCorrectiom">корректировка</param>
        public simpleData1151056_2025(ExcelRepParams rp, bool isCorrectiom) : base (rp, isCorrectiom) { }

        #region 3 Таблицы от контрагента

        /// <summary>
        /// Таблица с объединением 41-й и 42-й частей.
        /// </summary>
        protected override IEnumerable<string[]> getRowProducer4()
        {
            // This reads every part-42 row before the join. Because the method is an iterator, the
            // read happens only when enumeration starts, and it runs again on each new
            // enumeration.
            IList<P42> lst42 = new List<P42>();
            docMan.getDynamicRowsIndexes(P42.cells[0], 0).ToList().ForEach(idx => lst42.Add(new P42(cKey => docMan.getDynaRowCellValue(cKey, idx))));

            // Left outer join: a part-41 row appears once for each part-42 row with the same ID,
            // or once with a null partner. Part-42 rows whose ID matches no part-41 row are
            // dropped.
            foreach (var tuple in lst41.GroupJoin(lst42, l41 => l41.ID, l42 => l42.ID, (l41, alpha) => new { l41, alpha })
                                       .SelectMany(a => a.alpha.DefaultIfEmpty(), (b, a) => new { b.l41, a }))
            {
                // The first part-42 cell is skipped. With no partner, 12 empty strings (13 keys
                // minus one) take its place so the columns stay aligned.
                yield return tuple.l41.dataRow.Concat(tuple.a == null ? Enumerable.Repeat(string.Empty, P42.cells.Length - 1) : tuple.a.dataRow.Skip(1)).ToArray();
            }
        }

        #endregion

        /// <summary>
        /// Таблица с объединением 31-й 32-й 33-й и 34-й частей.
        /// </summary>
        protected override IEnumerable<string[]> getRowProducer3()
        {
            var lst32 = new List<P32>();
            // Creates one P32 for each dynamic row index found under the first part-32 cell key.
            // Each P32 reads its cells through docMan at that index.
            foreach (int idx in docMan.getDynamicRowsIndexes(P32.cells[0], 0))
            {
                // Each closure gets its own copy of the index, so every P32 reads its own row.
                var idx02 = idx;

                lst32.Add(new P32(cKey => docMan.getDynaRowCellValue(cKey, idx02)));
            }

            var lst33 = new List<P33>();
            // Same reading pattern for part 33, keyed by its first cell.
            foreach (int idx in docMan.getDynamicRowsIndexes(P33.cells[0], 0))
            {
                var idx03 = idx;
                lst33.Add(new P33(cKey => docMan.getDynaRowCellValue(cKey, idx03)));
            }

            var lst34 = new List<P34>();
            // Same reading pattern for part 34, keyed by its first cell.
            foreach (int idx in docMan.getDynamicRowsIndexes(P34.cells[0], 0))
            {
                var idx04 = idx;
                lst34.Add(new P34(cKey => docMan.getDynaRowCellValue(cKey, idx04)));
            }

            // A part-31 row with no part-32 match uses "-1" for both ID and ID2. It then gets a
            // part-33 row only if one carries those exact values. When a part is missing, the
            // empty padding follows the same trims. In the first branch, a missing part 32 adds 21
            // empty strings (22 keys minus one) and a missing part 33 adds 28 (30 minus two).
            // Trailing part-34 rows are padded with P31's key count plus 49 empty strings (21 plus
            // 28). Since g is a deferred query, g.Count() runs the joins a second time.
            var g = lst31.GroupJoin(lst32, i31 => i31.ID, i32 => i32.ID, (i31, alfa) => new { i31, alfa })
                         .SelectMany(a => a.alfa.DefaultIfEmpty(),
                                     (b, a) => new { cdc = b, a })
                         .GroupJoin(lst33, a => new { ID = a.a == null ? "-1" : a.a.ID, ID2 = a.a == null ? "-1" : a.a.ID2 }, i33 => new { i33.ID, i33.ID2 }, (a, Beta) => new { a, Beta })
                         .SelectMany(a => a.Beta.DefaultIfEmpty(),
                                     (a, b) => new { a.a.cdc.i31, a.a.a, b });

            // Part-34 rows are paired by position in the joined sequence, not by key. Rows past
            // lst34.Count get no part-34 cells at all, so they come out shorter than the earlier
            // rows. Part-34 rows past the joined rows follow, with the part-31 to part-33 cells empty.
            return g.Select((q, idx) => (idx < lst34.Count) ?
                                                           q.i31.dataRow
                                                               .Concat((q.a == null ? P32.Empty : q.a.dataRow).Skip(1)
                                                                                                    .Concat((q.b == null ? P33.Empty : q.b.dataRow).Skip(2)))
                                                               .Concat(idx < lst34.Count ? lst34[idx].dataRow : P34.Empty).ToArray()
                                                             :
                                                           q.i31.dataRow
                                                               .Concat((q.a == null ? P32.Empty : q.a.dataRow).Skip(1)
                                                                                                    .Concat(q.b == null ? new string[] { } : q.b.dataRow.Skip(2))).ToArray())
                    .Concat(lst34.Skip(g.Count()).Select(p34 => Enumerable.Repeat(string.Empty, P31.cells.Length + P32.cells.Length - 1 + P33.cells.Length - 2).Concat(p34.dataRow).ToArray()));
        }

        /// <summary>
        /// Reads one part-42 row. Its first key also locates the part's dynamic rows.
        /// </summary>
        private class P42 : dataPart
        {
            public P42(Func<string, string> getCellData) : base(cells, getCellData) { }

            /// <summary>
            /// Holds 13 keys. The padding in getRowProducer4 is derived from this length.
            /// </summary>
            internal static readonly string[] cells = new string[] { "110002200028", "110002200001", "110002200029", "110002200030", "110002200002", "110002200003", "110002200004", "110002200005", "110002200006", "110002200012", "110002200031", "110002200015", "110002200016" };
        }

        /// <summary>
        /// Reads one part-32 row. The joins read its ID and ID2.
        /// </summary>
        private class P32 : dataPart2
        {
            public P32(Func<string, string> getCellData) : base(cells, getCellData) { }

            /// <summary>
            /// Returns a new all-empty array of 22 cells on each call. It stands in for a part-31
            /// row that has no part-32 match.
            /// </summary>
            public static string[] Empty
            {
                get { return Enumerable.Repeat(string.Empty, cells.Length).ToArray(); }
            }

            internal static readonly string[] cells = new string[] { "020002200028", "020002200001", "020002200029", "020002200030", "020002200002", "020002200003", "020002200004", "020002200005", "020002200006", "020002200007", "020002200008", "020002200009", "020002200010", "020002200011", "020002200012", "020002200031", "020002200014", "020002200015", "020002200016", "020002200017", "020002200018", "020002200032" };
        }

        /// <summary>
        /// Reads one part-33 row, matched on the ID and ID2 of the joined part-32 row.
        /// </summary>
        private class P33 : dataPart2
        {
            public P33(Func<string, string> getCellData) : base(cells, getCellData) { }

            /// <summary>
            /// Returns a new all-empty array of 30 cells on each call.
            /// </summary>
            public static string[] Empty
            {
                get { return Enumerable.Repeat(string.Empty, cells.Length).ToArray(); }
            }

            internal static readonly string[] cells = new string[] { "030000100001", "030000100002", "030000100003", "030000100004", "030000100005", "030000100006", "030000100007", "030000100008", "030000100009", "030000100010", "030000100011", "030000100012", "030000100013", "030000100014", "030000100015", "030000100016", "030000100017", "030000100018", "030000100019", "030000100020", "030000100021", "030000100022", "030000100023", "030000100024", "030000100025", "030000100026", "030000100027", "030000100038", "030000100039", "030000100040" };
        }

        /// <summary>
        /// Reads one part-34 row. These rows are paired with the joined rows by position, not by
        /// key.
        /// </summary>
        private class P34 : dataPart
        {
            public P34(Func<string, string> getCellData) : base(cells, getCellData) { }

            /// <summary>
            /// Returns a new all-empty array of 11 cells on each call.
            /// </summary>
            public static string[] Empty
            {
                get { return Enumerable.Repeat(string.Empty, cells.Length).ToArray(); }
            }

            /// <summary>
            /// Holds 11 keys. The first key locates the part's dynamic rows.
            /// </summary>
            internal static readonly string[] cells = new string[] { "140000200001", "140000200002", "140000200003", "140000200004", "140000200005", "140000200006", "140000200007", "140000200008", "140000200009", "140000200010", "140000200011" };
        }

    }
}
