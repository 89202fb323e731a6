/*
 * Registers a fixed table of numeric code pairs, each paired with a validity range, through one
 * Add_IncomeToDeduct call per row: first code, second code, start date, end date. Nothing is read
 * or returned, so the method's whole effect is that sequence of calls in the order written. Being
 * private, InitIncomeToDeduct can only be invoked from within NdflDicts, including its other
 * partial parts. AncientDate and ForeverDate are referenced without qualification and take the
 * place of a concrete start or end where a row has none. Rows are grouped by first code in
 * ascending order, and by second code within each group.
 */
using System;
using DrasaVex.CoreLib;
using static DrasaVex.CoreLib.Stuff;

namespace DrasaVex.Client.Main.Pfr.Dicts {
    public static partial class NdflDicts {
        /// <summary>
        /// Every start argument is either AncientDate or the first of January, and every end
        /// argument is either ForeverDate or the thirty-first of December, so each closed range
        /// covers whole calendar years. For example, the 1530 and 212 row runs from the first day
        /// of one year to the last day of the fourth year, a four-year span. The DateTime(year,
        /// month, day) constructor gives a midnight value with no time part, so an end date marks
        /// the start of that final day. Keep new rows on these year boundaries so they stay
        /// comparable with the existing ones.
        /// </summary>
        private static void InitIncomeToDeduct() {
            // The 1010 row ends on the last day of a year and the 1011 row starts on the next day,
            // so their ranges meet with neither a gap nor an overlap. Moving one boundary without
            // the other breaks that adjacency.
            Add_IncomeToDeduct(1010, 601, AncientDate, new System.DateTime(2023, 12, 31));
            Add_IncomeToDeduct(1011, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            // Both 1211 rows work as a pair. The 607 range ends the day before the 510 range
            // begins, so any date falls inside at most one of them. They appear out of date order
            // only because rows are sorted by second code.
            Add_IncomeToDeduct(1211, 510, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1211, 607, AncientDate, new System.DateTime(2014, 12, 31));
            // Each of 1240, 1241 and 1243 has a single row, and all three share the same
            // open-ended start.
            Add_IncomeToDeduct(1240, 515, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1241, 516, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1243, 518, new System.DateTime(2025, 1, 1), ForeverDate);
            // The 1530 group has thirteen rows. Its 307 row ends the day before most of its 2xx
            // rows begin, so around that year the group switches from a 3xx second code to 2xx
            // ones.
            Add_IncomeToDeduct(1530, 201, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1530, 204, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1530, 208, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            // This pair also appears two rows above. The two ranges leave one full calendar year
            // covered by neither, so merging them into a single row would widen the pair's
            // coverage to include that year.
            Add_IncomeToDeduct(1530, 208, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1530, 209, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1530, 212, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1530, 216, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            // As with 208, this pair has two rows separated by a one-year gap. The earlier range
            // also starts a year later than 208's first range.
            Add_IncomeToDeduct(1530, 216, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1530, 218, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1530, 222, new System.DateTime(2015, 1, 1), ForeverDate);
            // Many first codes get a 253 row with this same start date. Changing that start means
            // editing every one of them, including the 1011 row and the 3023 row.
            Add_IncomeToDeduct(1530, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1530, 307, AncientDate, new System.DateTime(2009, 12, 31));
            // The 618 row spans AncientDate to ForeverDate and therefore overlaps every other 1530
            // row. For any date, this group has more than one second code whose range contains it.
            Add_IncomeToDeduct(1530, 618, AncientDate, ForeverDate);
            // In the 1531 group, the 308 row ends the day before the 202 row starts, the same
            // hand-over pattern seen in 1530.
            Add_IncomeToDeduct(1531, 202, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1531, 203, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1531, 217, new System.DateTime(2011, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1531, 219, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1531, 223, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1531, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1531, 308, AncientDate, new System.DateTime(2009, 12, 31));
            // The 620 row with this closed range appears identically under 1531, 1533 and 1536. A
            // change meant for all three must be made in each.
            Add_IncomeToDeduct(1531, 620, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            // The 1532 and 202 pair starts at AncientDate, while 1531 and 1533 pair 202 with a
            // fixed start. The same second code can carry different ranges under different first
            // codes, so a row can't be copied between groups without checking its dates.
            Add_IncomeToDeduct(1532, 202, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1532, 205, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1532, 206, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1532, 207, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1532, 208, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1532, 209, new System.DateTime(2011, 1, 1), ForeverDate);
            // This range ends one year later than the other closed ranges in the 1532 group, which
            // end with the 1530-group cutoff.
            Add_IncomeToDeduct(1532, 210, new System.DateTime(2011, 1, 1), new System.DateTime(2015, 12, 31));
            Add_IncomeToDeduct(1532, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1532, 305, AncientDate, new System.DateTime(2009, 12, 31));
            // The 1533 group has no open-ended row apart from 220 and 253. Its 306 row ends the
            // day before its 202 and 203 rows start.
            Add_IncomeToDeduct(1533, 202, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1533, 203, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1533, 220, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1533, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1533, 306, AncientDate, new System.DateTime(2009, 12, 31));
            Add_IncomeToDeduct(1533, 620, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            // In the 1535 group, the 209 row starts four years after the 210 row, although the two
            // second codes are adjacent.
            Add_IncomeToDeduct(1535, 207, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1535, 209, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1535, 210, new System.DateTime(2011, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1535, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1535, 305, AncientDate, new System.DateTime(2009, 12, 31));
            // The 1536 group's 309 row ends the day before the 203 row starts, the same hand-over
            // as the 1530 to 1535 groups.
            Add_IncomeToDeduct(1536, 203, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1536, 224, new System.DateTime(2015, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1536, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1536, 309, AncientDate, new System.DateTime(2009, 12, 31));
            Add_IncomeToDeduct(1536, 620, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            // The 1537 group has only two rows, both open-ended, and no row before the 211 start.
            Add_IncomeToDeduct(1537, 211, new System.DateTime(2011, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1537, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            // The four 1538 rows share one start. Only 215 and the later 253 row stay open, while
            // 214, 216 and 217 close together.
            Add_IncomeToDeduct(1538, 214, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1538, 215, new System.DateTime(2011, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1538, 216, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1538, 217, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1538, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1539, 212, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1539, 213, new System.DateTime(2011, 1, 1), ForeverDate);
            // Within the 1539 group, the 214 row starts one year earlier than 212 and 213, so the
            // group's earliest coverage comes from this row.
            Add_IncomeToDeduct(1539, 214, new System.DateTime(2010, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1539, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1541, 212, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1541, 213, new System.DateTime(2011, 1, 1), new System.DateTime(2014, 12, 31));
            Add_IncomeToDeduct(1541, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            // Unlike the 620 rows under 1531, 1533 and 1536, which close before this start, the
            // 1541 and 620 pair begins the year after those cutoffs and stays open.
            Add_IncomeToDeduct(1541, 620, new System.DateTime(2015, 1, 1), ForeverDate);
            // Start and end fall in the same year, so this single 1543 row covers exactly one
            // calendar year, the narrowest range in the table.
            Add_IncomeToDeduct(1543, 221, new System.DateTime(2015, 1, 1), new System.DateTime(2015, 12, 31));
            // The groups from 1544 through 1554 each carry a 619 row spanning AncientDate to
            // ForeverDate and a 517 row with the same late open start. They differ mainly in their
            // group-specific 2xx second codes.
            Add_IncomeToDeduct(1544, 225, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 233, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 237, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 239, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 251, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1544, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            // The 619 row overlaps every other 1544 row, so any date in this group's dated ranges
            // has at least two matching second codes.
            Add_IncomeToDeduct(1544, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1545, 226, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 234, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 238, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 240, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1545, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1546, 228, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1546, 250, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1546, 251, new System.DateTime(2016, 1, 1), ForeverDate);
            // The 1546 and 252 pair starts at AncientDate, while the 1548 and 252 pair further
            // down starts at a fixed year, another case of one second code having different ranges
            // under different first codes.
            Add_IncomeToDeduct(1546, 252, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1546, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1546, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1546, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1547, 235, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1547, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1547, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1547, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1548, 229, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1548, 241, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1548, 252, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1548, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1548, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1548, 619, AncientDate, ForeverDate);
            // The 1549 group is the last one in this run with a 253 row. The groups after it have
            // none.
            Add_IncomeToDeduct(1549, 227, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1549, 236, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1549, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1549, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1549, 619, AncientDate, ForeverDate);
            // Groups 1551, 1552 and 1553 each have exactly three rows: one group-specific 2xx
            // code, 517 and 619.
            Add_IncomeToDeduct(1551, 230, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1551, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1551, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1552, 232, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1552, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1552, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1553, 231, new System.DateTime(2016, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1553, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1553, 619, AncientDate, ForeverDate);
            // The 1554 group has no 2xx second code. Its rows are 517, 619 and an open-ended 620.
            Add_IncomeToDeduct(1554, 517, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(1554, 619, AncientDate, ForeverDate);
            Add_IncomeToDeduct(1554, 620, new System.DateTime(2016, 1, 1), ForeverDate);
            // 2010 has a single row paired with 403, open at both ends.
            Add_IncomeToDeduct(2010, 403, AncientDate, ForeverDate);
            // Groups 2201 through 2209 each pair with both 404 and 405. Apart from the 2203 and
            // 405 row and both 2209 rows, these ranges are open at both ends.
            Add_IncomeToDeduct(2201, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2201, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2202, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2202, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2203, 404, AncientDate, ForeverDate);
            // Within 2203, the 405 row starts at a fixed year while the 404 row starts at
            // AncientDate, so the two second codes of one first code don't always share coverage.
            Add_IncomeToDeduct(2203, 405, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2204, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2204, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2205, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2205, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2206, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2206, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2207, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2207, 405, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2208, 404, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2208, 405, AncientDate, ForeverDate);
            // The 2209 group is the only one in this run where both rows start at a fixed year.
            Add_IncomeToDeduct(2209, 404, new System.DateTime(2010, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2209, 405, new System.DateTime(2010, 1, 1), ForeverDate);
            // First codes 2720 through 2791 each have one row. 2720 and 2721 share 501, and 2770
            // and 2780 share 504, so one second code can pair with several first codes.
            Add_IncomeToDeduct(2720, 501, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2721, 501, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2730, 502, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2740, 505, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2760, 503, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2761, 506, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2762, 508, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2763, 512, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2770, 504, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2780, 504, AncientDate, ForeverDate);
            Add_IncomeToDeduct(2790, 507, AncientDate, ForeverDate);
            // The 2791 and 509 pair is the only row in this run with a closed end, so it ceases to
            // match after that year.
            Add_IncomeToDeduct(2791, 509, AncientDate, new System.DateTime(2015, 12, 31));
            // The 2792 block has forty-three rows with one shared open-ended start. Its second
            // codes run 201 to 203 (three), 205 to 211 (seven), 213 (one), 215 to 241
            // (twenty-seven) and 250 to 253 (four), then 513 (one): 3 + 7 + 1 + 27 + 4 + 1 = 43.
            // The values 204, 212, 214 and 242 to 249 are skipped.
            Add_IncomeToDeduct(2792, 201, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 202, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 203, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 205, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 206, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 207, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 208, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 209, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 210, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 211, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 213, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 215, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 216, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 217, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 218, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 219, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 220, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 221, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 222, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 223, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 224, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 225, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 226, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 227, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 228, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 229, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 230, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 231, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 232, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 233, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 234, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 235, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 236, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 237, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 238, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 239, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 240, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 241, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 250, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 251, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 252, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2792, 253, new System.DateTime(2025, 1, 1), ForeverDate);
            // This row is where the 2792 block differs from 2793, which ends with 514 instead.
            Add_IncomeToDeduct(2792, 513, new System.DateTime(2025, 1, 1), ForeverDate);
            // The 2793 block lists the same second codes as 2792 in the same order, apart from its
            // last row. An edit meant for both blocks must be repeated in each.
            Add_IncomeToDeduct(2793, 201, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 202, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 203, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 205, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 206, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 207, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 208, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 209, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 210, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 211, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 213, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 215, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 216, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 217, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 218, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 219, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 220, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 221, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 222, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 223, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 224, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 225, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 226, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 227, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 228, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 229, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 230, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 231, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 232, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 233, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 234, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 235, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 236, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 237, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 238, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 239, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 240, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 241, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 250, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 251, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 252, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 253, new System.DateTime(2025, 1, 1), ForeverDate);
            Add_IncomeToDeduct(2793, 514, new System.DateTime(2025, 1, 1), ForeverDate);
            // 3010 and 3011 each have one row, open at both ends.
            Add_IncomeToDeduct(3010, 280, AncientDate, ForeverDate);
            Add_IncomeToDeduct(3011, 511, AncientDate, ForeverDate);
            // The 3023 row is the only 3xxx first code paired with 253, and it shares the 253
            // start used by the 15xx groups.
            Add_IncomeToDeduct(3023, 253, new System.DateTime(2024, 1, 1), ForeverDate);
            // First codes 3030 through 3033 each get the same nine second codes, 290 to 298, with
            // one shared start: four groups of nine make thirty-six rows. Changing that start or
            // adding a code means editing all four groups.
            Add_IncomeToDeduct(3030, 290, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 291, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 292, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 293, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 294, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 295, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 296, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 297, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3030, 298, new System.DateTime(2022, 1, 1), ForeverDate);
            // The 3031 rows repeat the 3030 rows exactly, apart from the first code.
            Add_IncomeToDeduct(3031, 290, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 291, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 292, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 293, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 294, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 295, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 296, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 297, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3031, 298, new System.DateTime(2022, 1, 1), ForeverDate);
            // The 3032 rows repeat the same nine-code pattern.
            Add_IncomeToDeduct(3032, 290, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 291, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 292, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 293, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 294, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 295, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 296, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 297, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3032, 298, new System.DateTime(2022, 1, 1), ForeverDate);
            // The 3033 rows are the last of the four identical nine-row groups.
            Add_IncomeToDeduct(3033, 290, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 291, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 292, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 293, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 294, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 295, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 296, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 297, new System.DateTime(2022, 1, 1), ForeverDate);
            Add_IncomeToDeduct(3033, 298, new System.DateTime(2022, 1, 1), ForeverDate);
            // 4800 is the highest first code and the last row. A new row with a larger first code
            // belongs after it to keep the ascending order.
            Add_IncomeToDeduct(4800, 620, AncientDate, ForeverDate);
        }
    }
}
