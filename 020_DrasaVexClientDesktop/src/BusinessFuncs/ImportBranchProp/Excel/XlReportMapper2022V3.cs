/*
 * Builds a fixed, in-memory description of how a version-3 Excel report lays out its coded values
 * across worksheet parts. The constructor creates an empty Parts list and then runs seven fill
 * methods in a set order. Each fill method builds a list of XlCellMapper entries and appends
 * exactly one XlReportPartMapper, so Parts ends up holding seven parts in call order. In every
 * section method a local counter starting at 3 hands out consecutive row numbers, so an entry's
 * row comes from its position in the method, not from its code. Nothing is read from a workbook
 * here; the object only carries the mapping for other code to consume.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    /// <summary>
    /// Holds the common part plus six section parts. Every mapping is hard-coded in the private
    /// fill methods, so changing the report layout means editing those methods rather than any data
    /// file.
    /// </summary>
    internal class XlReportMapper2022V3 : IXlReportMapper
    {
        /// <summary>
        /// Filled once by the constructor. The public setter lets a caller replace the whole list
        /// afterwards, in which case none of the mappings built below remain.
        /// </summary>
        public List<XlReportPartMapper> Parts { get; set; }
        /// <summary>
        /// Public writable field rather than a property. It is initialised to "3" and nothing in
        /// this class reads or changes it.
        /// </summary>
        public string Version = "3";

        /// <summary>
        /// Runs the fill methods in a fixed order. The third integer passed to each part comes out
        /// 1 through 7 in that same order, so keep the two in step if calls are moved.
        /// </summary>
        public XlReportMapper2022V3()
        {
            // Must come before the fill calls, because each of them calls Parts.Add and would
            // throw a NullReferenceException on a null list.
            Parts = new List<XlReportPartMapper>();
            // Call order decides each part's index in Parts: the common part is always element 0
            // and FillPart4's part is last.
            FillCommonPart();
            FillPart1();
            FillPart2();
            FillPart21();
            FillPart22();
            FillPart3();
            FillPart4();
        }

        /// <summary>
        /// Builds the single part that carries a fixed cell rather than a run of rows.
        /// </summary>
        private void FillCommonPart()
        {
            List<XlCellMapper> partStaticMap = new List<XlCellMapper>();
            // The only mapping here given explicit numbers, 2 and 3, instead of the row counter
            // and -1, and the only one in Static mode.
            partStaticMap.Add(new XlCellMapper("600061000002", XlCellMapper.DynamicMode.Static, 2, 3));
            // Reverses the list order the section methods use: the filled list goes in as the
            // first argument and an empty list as the second. It also passes -1 and an empty code
            // string where the sections pass a positive number and a part code.
            Parts.Add(new XlReportPartMapper(partStaticMap, new List<XlCellMapper>(), 1, -1, "Общий", string.Empty, XlCellMapper.DynamicMode.Static));
        }

        /// <summary>
        /// Builds the first section: nine RowDynamic entries placed on rows 3 through 11.
        /// </summary>
        private void FillPart1()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            // Post-increment means each Add receives the current value and then bumps it. The
            // first entry therefore gets row 3, and the counter finishes at 12 without being used
            // again.
            int currentRow = 3;
            // Row 3 holds the code ending 0010, ahead of the codes ending 0002 to 0009, so the
            // list order, not the numeric order of the codes, sets the rows.
            map.Add(new XlCellMapper("700000100010", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100002", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100003", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100006", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100007", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100008", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100009", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            // Codes ending 0004 and 0005 land on rows 10 and 11, after 0009 on row 9. Inserting or
            // removing any line shifts every later entry by one row.
            map.Add(new XlCellMapper("700000100004", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("700000100005", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));

            // Section list goes in second with an empty static list first. The part mode
            // RowDynamic matches the mode given to each of its cells, and the part code shares its
            // leading digits with the cell codes above.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 2, 4, "Раздел 1", "700000100000", XlCellMapper.DynamicMode.RowDynamic));
        }


        /// <summary>
        /// Builds a SheetDynamic section of 43 entries covering rows 3 through 45. FillPart22
        /// builds a near-copy of it under different leading digits.
        /// </summary>
        private void FillPart2()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            int currentRow = 3;
            // The first three codes take rows 3, 4 and 5 before the paired codes begin.
            map.Add(new XlCellMapper("010001100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            // From here, codes that differ only in their last digits (0003 then 0004) sit on
            // adjacent rows. For example, 010000100003 gets row 6 and 010000100004 gets row 7.
            map.Add(new XlCellMapper("010000100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000200003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000200004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000300003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000400003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000500003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000500004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000600003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000800003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010000900004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010001000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010001000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002900004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            // From this line on, only codes ending 0004 appear, starting at row 32, each still one
            // row below the previous entry.
            map.Add(new XlCellMapper("010001600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010001300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010001700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010001400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003200004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002500004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010003800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("010002800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));

            // Third argument 3 follows the call order. Mode SheetDynamic matches every cell in the
            // list, and the part code begins with the same 0100 digits as the cell codes.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 3, 6, "Раздел 2", "010000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Builds a RowDynamic section of 30 entries covering rows 3 through 32, all sharing the
        /// code prefix 0300001000.
        /// </summary>
        private void FillPart21()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            int currentRow = 3;
            // Rows 3 through 6 take the codes ending 0001, 0002, 0004 and 0005 in that order.
            map.Add(new XlCellMapper("030000100001", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100002", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100004", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100005", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            // The code ending 0032 is placed at row 7, between 0005 and 0006, so everything from
            // 0006 onward sits one row lower than the earlier numbering would suggest.
            map.Add(new XlCellMapper("030000100032", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100006", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100007", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100008", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100010", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100011", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100012", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100013", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100014", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100015", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100016", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100017", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100018", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100019", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100020", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100021", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100022", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100023", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100024", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100025", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100026", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100027", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100028", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100029", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100030", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("030000100031", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));

            // Part code 030000100000 shares the first ten digits with every cell code above. Third
            // argument 4 matches this method's place in the constructor.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 4, 5, "Раздел 2.1", "030000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Builds a SheetDynamic section of 46 entries covering rows 3 through 48. It mirrors
        /// FillPart2 with 0500 in place of 0100, plus three codes that FillPart2 lacks.
        /// </summary>
        private void FillPart22()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            int currentRow = 3;
            // Like FillPart2, the list opens with codes ending 0011, 0039 and 0027 on rows 3, 4
            // and 5.
            map.Add(new XlCellMapper("050001100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            // These two extra codes take rows 6 and 7. This pushes each mirrored pair two rows
            // lower than in FillPart2; for example, 050000100003 lands on row 8 where 010000100003
            // has row 6.
            map.Add(new XlCellMapper("050004000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050004100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000200003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000200004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000300003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000400003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000500003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000500004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000600003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000800003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050000900004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050001000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050001000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002900004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            // The run of codes ending only in 0004 starts here at row 34, two rows later than the
            // matching run in FillPart2.
            map.Add(new XlCellMapper("050001600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050001300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050001700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050001400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003200004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002000004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002100004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003700004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002300004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002500004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002600004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            // A third extra code at row 45 moves the remaining three entries to rows 46 to 48,
            // three rows below their FillPart2 counterparts. Edits to one of the two lists are not
            // carried over to the other.
            map.Add(new XlCellMapper("050004200004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003400004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050003800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("050002800004", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));

            // Carries the same label text as the part built by FillPart2, so the label alone does
            // not separate these two parts. The third argument 5 and the part code 050000000000
            // differ.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 5, 6, "Раздел 2", "050000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Builds a SheetDynamic section of 20 entries covering rows 3 through 22. Every code ends
        /// in 0003 and the middle digits step up by one hundred per line, except for the jump
        /// between the first two entries.
        /// </summary>
        private void FillPart3()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            int currentRow = 3;
            // First entry goes to row 3. Each following line, up to 020002100003, takes the next
            // row down.
            map.Add(new XlCellMapper("020000100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000300003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000400003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000500003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000600003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000800003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020000900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001200003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001300003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001400003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001500003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001600003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001700003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001800003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020001900003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020002000003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("020002100003", XlCellMapper.DynamicMode.SheetDynamic, currentRow++, -1));

            // Sixth part by call order. It passes 3 as its fourth argument, the same value
            // FillPart4 uses, and shares the 0200 prefix with its cells.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 6, 3, "Раздел 3", "020000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Builds the smallest section: two RowDynamic entries on rows 3 and 4.
        /// </summary>
        private void FillPart4()
        {
            List<XlCellMapper> map = new List<XlCellMapper>();
            int currentRow = 3;
            // Code ending 0001 on row 3, and the next line's code ending 0002 on row 4.
            map.Add(new XlCellMapper("040000100001", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));
            map.Add(new XlCellMapper("040000100002", XlCellMapper.DynamicMode.RowDynamic, currentRow++, -1));

            // Appended last, so it sits at the final index of Parts with 7 as its third argument.
            // The part code shares the first ten digits of both cell codes above.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), map, 7, 3, "Раздел 4", "040000100000", XlCellMapper.DynamicMode.RowDynamic));
        }
    }
}
