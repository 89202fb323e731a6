/*
 * Turns cell lists read for sections 42, 33 and 34 into fixed-width string rows. Section 42 rows
 * are not copied from their own cells. Instead, each row's first cell value is used as a key into
 * p41, and the matching entry's values are rearranged through translateData42. Sections 33 and 34
 * place each cell by its 1-based column number and pass the rows to a named buffer through
 * partBulkInsert. Every row producer here is a lazy iterator, so source rows are read only while
 * the consumer enumerates them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2025;
using DrasaVex.Domain.BigData.RowCell;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    partial class bigData1151056_2025 : Data1151056
    {
        private const int maxColNum42 = 14; 
        private const string codePart42 = "42";
        private const string codePart32 = "32";
        private readonly int[] colsTable32
            = { 2, 29, 30, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 31, 16, 17, 18, 19, 20, 32 };

        private const int maxColNum33 = 30;
        private const string codePart33 = "33";

        private readonly int[] colsTable33 
            = {3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22
              ,  23, 24, 25, 26, 27, 28, 29, 30}; 

        private const int str33maxColNo = 28;
        private int[] translateTable33 = new int[0];

        private const int maxColNum34 = 11;
        private const string codePart34 = "34";
        private readonly int[] colsTable34 = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        private int[] translateTable34 = new int[0];
        private readonly int[] translateTable32 = { -1, 0, 1,  4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, -1, -1, 16, 17, 18, 19, 20, -1, -1, 
                                                    -1,-1,-1,-1, -1, -1, -1, -1, 2, 3, 15, 21 };
        /// <summary>
        /// Maps each output column of a section 42 row to an index in the matched p41 entry; -1
        /// leaves that column null.
        /// </summary>
        private static readonly int[] translateData42 = { -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, -1, 10, 11, 12 };


        public bigData1151056_2025(ExcelRepParams rp, bool isCorrectiom) : base(rp, isCorrectiom)
        {
        }


        protected override IEnumerable<string[]> getRowProducer4()
        {
            foreach (var ls in enumerateLsArray(maxColNum42, codePart42, null))
            {
                // The first cell's value is the key matched against p41 IDs, and FirstOrDefault
                // takes the first match if several entries share it.
                var unicNo = ls [0].cellValue;

                var sourB = this.p41.FirstOrDefault(l => l.ID == unicNo);
                var res = new string[maxColNum42];
                // When no p41 entry matches, the row is still yielded with all 14 columns null, so
                // there is one output row per input row.
                if (sourB != null)
                    for(int i=0; i<maxColNum42; i++)
                    {
                        // For example, output column 1 reads sourB[0], while output column 0 stays
                        // null.
                        var fromI = translateData42[i];
                        if (fromI >= 0)
                            res[i] = sourB[fromI];
                    }
                yield return res;
            }
        }

        //------------------
        /// <summary>
        /// Загрузка строк раздела 33.
        /// </summary>
        private part33SqlBuffer loadPart33()
        {
            var part33SqlBuffer = new part33SqlBuffer(maxColNum33, "part33");

            part33SqlBuffer
                .partBulkInsert(part33VStrings());
            return part33SqlBuffer;
        }

        private IEnumerable<string[]> part33VStrings()
        {
            foreach (var ls in enumerateLsArray(maxColNum33, codePart33, null))
            {
                // Every column starts as null, so cells missing from the list leave gaps instead
                // of shifting later values left.
                var res = Enumerable.Repeat((string)null, maxColNum33).ToArray();
                ls.ForEach(s =>
                {
                    // colNum is 1-based, so a cell in column 3 lands in res[2]. A colNum of 0 or
                    // above 30 throws IndexOutOfRangeException. If a colNum repeats, the last
                    // cell's value wins.
                    if (null != s)
                        res[s.colNum - 1] = s.cellValue;
                });

                yield return res;
            }
        }
        //------------------
        /// <summary>
        /// Загрузка строк раздела 34.
        /// </summary>
        private Part34SqlBuffer loadPart34()
        {
            var part34SqlBuffer = new Part34SqlBuffer(maxColNum34, "part34");

            part34SqlBuffer
                .partBulkInsert(part34VStrings());
            return part34SqlBuffer;
        }

        private IEnumerable<string[]> part34VStrings()
        {
            foreach (var ls in enumerateLsArray(maxColNum34, codePart34, null))
            {
                var res = Enumerable.Repeat((string)null, maxColNum34).ToArray();
                ls.ForEach(s =>
                {
                    // Uses the same placement as section 33, but within 11 columns, so valid
                    // colNum values are 1 to 11.
                    if (null != s)
                        res[s.colNum - 1] = s.cellValue;
                });

                yield return res;
            }
        }
    }
}
