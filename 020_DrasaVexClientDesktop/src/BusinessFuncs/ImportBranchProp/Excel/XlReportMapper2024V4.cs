/*
 * Builds a fixed table that assigns twelve-digit codes to row positions, grouped into named report
 * parts. The constructor fills Parts in a set order: a common part first, then sections 1, 2, 2.1,
 * 2.2, 3 and 4. Each section method has its own row counter that starts at 3 and rises with every
 * Add, so the order of the Add calls is the row layout. Within every part, each entry uses the
 * same DynamicMode as the part itself, and each cell code starts with the same two digits as the
 * part code.
 */
using DrasaVex.Client.Main.Common;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    /// <summary>
    /// Once the constructor returns, an instance is fully populated, and nothing in this class
    /// changes Parts afterwards.
    /// </summary>
    class XlReportMapper2024V4 : IXlReportMapper
    {
        /// <summary>
        /// Holds the parts in the order the constructor adds them: index 0 is the common part and
        /// index 6 is section 4. The public setter lets callers replace the whole list.
        /// </summary>
        public List<XlReportPartMapper> Parts { get; set; }

        /// <summary>
        /// A plain public field that holds the text "4" rather than a number, so any comparison
        /// against it is a string comparison.
        /// </summary>
        public string Version = "4";

        /// <summary>
        /// Runs each Fill method once in a fixed order. Calling a Fill method again would append a
        /// duplicate part, because none of them checks what Parts already contains.
        /// </summary>
        public XlReportMapper2024V4()
        {
            // The list must exist before any Fill method runs, because each of them appends to it.
            Parts = new List<XlReportPartMapper>();

            // Called first so that the common part sits at Parts[0]. Reordering these calls
            // changes which part sits at each index.
            FillCommonPart();

            FillPart1();

            FillPart2();

            FillPart21();

            FillPart22();

            FillPart3();

            FillPart4();
        }

        private void FillCommonPart()
        {
            var mappers = new List<XlCellMapper>();
            // This is the only entry whose position is passed directly: third argument 2 and
            // fourth argument 3, instead of a running counter and -1. It is also the only entry in
            // Static mode.
            mappers.Add(new XlCellMapper("600061000002", XlCellMapper.DynamicMode.Static, 2, 3));
            // Unlike every section below, the entry goes into the first list and the second list
            // is empty. The part code is String.Empty and the second number is -1.
            Parts.Add(new XlReportPartMapper(mappers, new List<XlCellMapper>(), 1, -1, "Общий", String.Empty, XlCellMapper.DynamicMode.Static));
        }

        private void FillPart1()
        {
            var mappers = new List<XlCellMapper>();
            // Each row++ hands out the current value before incrementing, so the nine entries
            // below get rows 3 through 11.
            var row = 3;
            // Entries follow list order, not code order: 700000100010 gets row 3 and 700000100002
            // gets row 4. Inserting a line here shifts every later entry down by one.
            mappers.Add(new XlCellMapper("700000100010", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100002", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100003", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100006", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100007", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100008", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100009", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100004", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("700000100005", XlCellMapper.DynamicMode.RowDynamic, row++, -1));

            // Entries go into the second list. The numbers are 2 and 4, the part code 700000100000
            // shares its leading 70 with each cell code, and RowDynamic matches every entry.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 2, 4, "Раздел 1", "700000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Section 2 uses SheetDynamic entries. Most come in pairs whose codes differ only in the
        /// ending, 0003 versus 0004.
        /// </summary>
        private void FillPart2()
        {
            var mappers = new List<XlCellMapper>();
            // With 43 entries the counter runs from 3 to 45. For example, 010000100003 lands on
            // row 6 because three single entries come before it.
            var row = 3;
            mappers.Add(new XlCellMapper("010001100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000200003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000200004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000300003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000400003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000500003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000500004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000600003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000800003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010000900004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010001000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010001000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002900004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            // From here on, only codes ending in 0004 follow, on the same counter, so this entry
            // takes row 32.
            mappers.Add(new XlCellMapper("010001600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010001300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010001700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010001400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003200004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            // The blank line above does not reset the counter, so this entry is row 39.
            mappers.Add(new XlCellMapper("010003700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002500004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010003800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("010002800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            // The numbers are 3 and 6. The part code 010000000000 shares its leading 01 with the
            // cell codes, and SheetDynamic matches every entry.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 3, 6, "Раздел 2", "010000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        private void FillPart21()
        {
            var mappers = new List<XlCellMapper>();
            // Thirty RowDynamic entries, on rows 3 through 32.
            var row = 3;

            // Codes mostly rise, but 030000100032 sits between 030000100005 and 030000100006 at
            // row 7, and 030000100003 and 030000100009 are absent. Row and code therefore cannot
            // be computed from each other.
            mappers.Add(new XlCellMapper("030000100001", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100002", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100004", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100005", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100032", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100006", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100007", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100008", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100010", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100011", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100012", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100013", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100014", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100015", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100016", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100017", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100018", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100019", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100020", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100021", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100022", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100023", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100024", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100025", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100026", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100027", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100028", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100029", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100030", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("030000100031", XlCellMapper.DynamicMode.RowDynamic, row++, -1));

            // The numbers are 4 and 5, with part code 030000100000 and RowDynamic like its
            // entries.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 4, 5, "Раздел 2.1", "030000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Mirrors section 2 with a leading 05 instead of 01, plus three more entries: 050004000003
        /// and 050004100003 after the first three, and 050004200004 in the last run.
        /// </summary>
        private void FillPart22()
        {
            var mappers = new List<XlCellMapper>();
            var row = 3;
            mappers.Add(new XlCellMapper("050001100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050004000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050004100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            // Because of the two extra entries above, 050000100003 is at row 8 here, while its
            // counterpart in section 2 is at row 6.
            mappers.Add(new XlCellMapper("050000100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000200003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000200004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000300003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000400003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000500003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000500004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000600003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000800003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050000900004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050001000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050001000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002900004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            // The run of codes ending only in 0004 starts at row 34 here, two rows later than in
            // section 2.
            mappers.Add(new XlCellMapper("050001600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050001300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050001700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050001400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003200004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002000004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002100004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            mappers.Add(new XlCellMapper("050003700004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002300004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002500004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002600004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            // This extra entry takes row 45 and pushes the last three down by one, so the list
            // ends at row 48.
            mappers.Add(new XlCellMapper("050004200004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003400004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050003800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("050002800004", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            // The second number, 6, and the mode are the same as in section 2. The first number is
            // 5, following the 1-to-7 sequence of the constructor order.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 5, 6, "Раздел 2.2","050000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        private void FillPart3()
        {
            var mappers = new List<XlCellMapper>();
            // Twenty entries, on rows 3 through 22, all ending in 0003. Because 020000200003 is
            // absent, 020000300003 sits at row 4.
            var row = 3;
            mappers.Add(new XlCellMapper("020000100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000300003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000400003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000500003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000600003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000800003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020000900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001200003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001300003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001400003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001500003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001600003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001700003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001800003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020001900003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020002000003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));
            mappers.Add(new XlCellMapper("020002100003", XlCellMapper.DynamicMode.SheetDynamic, row++, -1));

            // The second number is 3 here, lower than in sections 1 to 2.2. The mode is
            // SheetDynamic, like its entries.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 6, 3, "Раздел 3", "020000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        private void FillPart4()
        {
            var mappers = new List<XlCellMapper>();
            // Two RowDynamic entries, on rows 3 and 4.
            var row = 3;
            mappers.Add(new XlCellMapper("040000100001", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            mappers.Add(new XlCellMapper("040000100002", XlCellMapper.DynamicMode.RowDynamic, row++, -1));
            // This is the last part added, so it ends up at Parts[6] with first number 7.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), mappers, 7, 3, "Раздел 4", "040000100000", XlCellMapper.DynamicMode.RowDynamic));
        }
    }
}
