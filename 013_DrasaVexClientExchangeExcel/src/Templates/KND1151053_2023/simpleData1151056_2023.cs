/*
 * Builds flat string rows for two sections of a form by reading repeated dynamic rows from the
 * document manager into part objects and left-joining them by ID onto parent rows already held in
 * lst41 and lst31. Section 4 pairs each parent's first two values with one matching child row.
 * Section 3 adds a second join, on ID and ID2, to a grandchild row. A parent with no match still
 * yields a row, and those rows are shortened or padded as described below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    sealed class simpleData1151056_2023 : Data1151056
    {
        public simpleData1151056_2023(ExcelRepParams rp, bool isCorrectiom) : base(rp, isCorrectiom) { }
        protected override IEnumerable<string[]> getRowProducer4()
        {
            IList<P42> lst42 = new List<P42>();
            // Each lambda captures its own idx, so every P42 reads its cells from the dynamic row
            // it was created for.
            docMan.getDynamicRowsIndexes(P42.cells[0], 0).ToList().ForEach((idx) => lst42.Add(new P42((cKey) => docMan.getDynaRowCellValue(cKey, idx))));
            // This is a left join, so a parent appears once for each matching P42, or once with a
            // null when no P42 matches.
            var x = from l41 in lst41
                    join l42 in lst42
                    on l41.ID equals l42.ID
                    into alpha
                    from a in alpha.DefaultIfEmpty()
                    select new { l41, a }
            ;
            foreach (var r in x)
            {
                // Without a match the row holds only the parent's first two values, so it is
                // shorter than a matched row.
                if (r.a == null)
                    yield return r.l41.dataRow.Take(2).ToArray();
                else
                    yield return r.l41.dataRow.Take(2).Concat(r.a.dataRow).ToArray();
            }
        }
        protected override IEnumerable<string[]> getRowProducer3()
        {
            IList<P32> lst32 = new List<P32>();
            // Because idx02 is declared by the foreach, each closure keeps the index of its own
            // row.
            foreach (var idx02 in docMan.getDynamicRowsIndexes(P32.cells[0], 0))
            {
                lst32.Add(new P32((cKey) => docMan.getDynaRowCellValue(cKey, idx02)));
            }
            IList<P33> lst33 = new List<P33>();
            foreach (var idx03 in docMan.getDynamicRowsIndexes(P33.cells[0], 0))
            {
                lst33.Add(new P33((cKey) => docMan.getDynaRowCellValue(cKey, idx03)));
            }

            // When no P32 matches, the second join key becomes "-1"/"-1", and DefaultIfEmpty keeps
            // the parent even if no P33 matches either.
            var i3x = from i31 in lst31
                      join i32 in lst32
                    on i31.ID equals i32.ID
                    into alfa
                      from a in alfa.DefaultIfEmpty()
                      join i33 in lst33 on new { a = a == null ? "-1" : a.ID, a2 = a == null ? "-1" : a.ID2 } equals new { a = i33.ID, a2 = i33.ID2 }
                    into Beta
                      from f in Beta.DefaultIfEmpty()
                      select new { i31, a, f }
            ;
            // A missing P32 becomes P32.Empty without its first cell, which is 22 empty strings,
            // so the columns after it stay aligned. A missing P33 adds nothing to the row.
            return from q in i3x select q.i31.dataRow.Concat((q.a == null ? P32.Empty : q.a.dataRow).Skip(1)).Concat(q.f == null ? new string[0] : q.f.dataRow.Skip(2)).ToArray();
        }

        class P42 : dataPart
        {
            /// <summary>
            /// These are the cell codes this part reads, in the order they appear in its dataRow.
            /// </summary>
            internal static readonly string[] cells = new[] { "110002200028", "110002200001", "110002200029", "110002200030", "110002200002", "110002200003", "110002200004", "110002200005", "110002200006", "110002200012", "110002200027", "110002200031", "110002200015", "110002200016" };

            public P42(Func<string, string> getCellData) : base(cells, getCellData) { }
        }
        class P32 : dataPart2
        {
            internal static readonly string[] cells = new[] { "020002200028", "020002200001", "020002200029", "020002200030", "020002200002",	
                "020002200003",	"020002200004",	"020002200005",	"020002200006",	"020002200007",	"020002200008",	"020002200009",	"020002200010",	"020002200011",	"020002200012",	
                "020002200027",	"020002200031", "020002200014", "020002200015", "020002200016", "020002200017", "020002200018", "020002200032" };
            /// <summary>
            /// Each call builds a new array with one empty string per cell code.
            /// </summary>
            public static string[] Empty { get { return Enumerable.Repeat(string.Empty, cells.Length).ToArray(); } }

            public P32(Func<string, string> getCellData) : base(cells, getCellData) { }
        }
        class P33 : dataPart2
        {
            internal static readonly string[] cells = new[] { "030000100001", "030000100002", "030000100003",	"030000100004",	"030000100005",	
                "030000100006",	"030000100007",	"030000100008",	"030000100009",	"030000100010",	"030000100011",	"030000100012",	"030000100013",	"030000100014",	"030000100015",	
                "030000100016",	"030000100017",	"030000100018",	"030000100019",	"030000100020",	"030000100021",	"030000100022",	"030000100023",	"030000100024",	"030000100025",	
                "030000100026",	"030000100027",	"030000100038",	"030000100039",	"030000100040" };
            public static string[] Empty { get { return Enumerable.Repeat(string.Empty, cells.Length).ToArray(); } }

            public P33(Func<string, string> getCellData) : base(cells, getCellData) { }
        }
    }
}
