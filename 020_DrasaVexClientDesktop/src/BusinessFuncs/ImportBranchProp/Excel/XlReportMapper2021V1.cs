/*
 * Declares the cell layout of one Excel report workbook as an ordered list of part mappers. There
 * is one part per sheet: a common header part, then sections 1, 2, 2.1, 3 and 4 on sheets 1 to 6.
 * The constructor runs each Fill method once, and each method builds its own list of XlCellMapper
 * entries before appending one XlReportPartMapper to the shared Parts list. Within a section, a
 * counter that starts at 3 gives each entry its third constructor argument, so the order of the
 * Add calls sets each key's position. The list differs from XlReportMapperV1 only in the keys of
 * section 3.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
	internal class XlReportMapper2021V1 : IXlReportMapper
    {
        /// <summary>
        /// Filled by the constructor in sheet order: index 0 holds sheet 1 and index 5 holds sheet
        /// 6. It has a public setter, so callers can replace the whole list after construction.
        /// </summary>
        public List<XlReportPartMapper> Parts { get; set; }

        /// <summary>
        /// A public field rather than a property, and it holds "1" just as XlReportMapperV1 does,
        /// so this value alone does not tell the two mappers apart.
        /// </summary>
        public string Version = "1";


        /// <summary>
        /// The call order fixes the order of Parts and must stay as it is; moving a Fill call moves
        /// that part's index in the list, even though each part still carries its own sheet number.
        /// </summary>
        public XlReportMapper2021V1()
        {
            // The list has to exist before any Fill method runs, because every Fill method appends
            // to it; creating it later would throw a NullReferenceException on the first Add.
            Parts = new List<XlReportPartMapper>();
            FillCommonPart();
            FillPart1();
            FillPart2();
            FillPart21();
            FillPart3();
            FillPart4();
        }

        /// <summary>
        /// The common part has no counter: its single entry passes 2 and 3 explicitly.
        /// </summary>
        private void FillCommonPart()
        {
            var cells = new List<XlCellMapper>();
            cells.Add(new XlCellMapper("600061000002", XlCellMapper.DynamicMode.Static, 2, 3));
            // The single cell goes in the static list, and the dynamic list is empty. The part
            // uses sheet 1 with a start row of -1 and an empty key template, so nothing in this
            // part is laid out from a starting row.
            Parts.Add(new XlReportPartMapper(cells, new List<XlCellMapper>(), 1, -1, "Общий", string.Empty, XlCellMapper.DynamicMode.Static));
        }

        /// <summary>
        /// Section 1 on sheet 2 takes ten entries. Since i runs from 3, these get positions 3
        /// through 12.
        /// </summary>
        private void FillPart1()
        {

            var cells = new List<XlCellMapper>();

            // Post-increment hands the current value to the entry and then advances, so the first
            // Add gets 3, the second 4, and so on. Inserting a line shifts every entry after it by
            // one.
            int i = 3;
            // This first entry is marked Static, unlike the nine RowDynamic entries after it. It
            // also has a different key stem from the part's template. Even so, it goes into the
            // dynamic list together with them.
            cells.Add(new XlCellMapper("700000400010", XlCellMapper.DynamicMode.Static, i++, -1));
            cells.Add(new XlCellMapper("700000100010", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100002", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100003", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100006", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100007", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100008", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100009", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100004", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("700000100005", XlCellMapper.DynamicMode.RowDynamic, i++, -1));

            // All ten entries are passed as the dynamic list, and the static list is empty. The
            // part uses sheet 2, starts at row 4, and is tagged with the shared stem of the nine
            // RowDynamic keys.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 2, 4, "Раздел 1", "700000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Section 2 is SheetDynamic: sheet 3, data from row 6, and it may repeat per sheet rather
        /// than per row. 43 fields take positions 3 to 45.
        /// </summary>
        private void FillPart2()
        {
            var cells = new List<XlCellMapper>();

            // Positions follow list order: the first three keys take 3 to 5, the paired block
            // takes 6 to 31, and the final block takes 32 to 45.
            int i = 3;
            cells.Add(new XlCellMapper("010001100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002700003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));

            // These 26 entries come in pairs that share a key stem and differ only in the ending
            // 0003 or 0004, so each pair takes two adjacent positions. For example, 010000100003
            // gets 6 and 010000100004 gets 7.
            cells.Add(new XlCellMapper("010000100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000100004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000200003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000200004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000300003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000300004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000400003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000400004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000500003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000500004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000600003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000600004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000700003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000700004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000800003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000800004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010000900004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010001000003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010001000004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002900004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003000003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003000004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003100004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));

            // The last 14 entries all end in 0004, are not in ascending key order, and fill
            // positions 32 to 45. Their order here decides their positions, not their key values.
            cells.Add(new XlCellMapper("010001600004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010001300004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010001700004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010001400004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003200004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002000004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002100004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003700004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002300004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002500004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002600004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003400004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003800004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002800004", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            
            // The part uses SheetDynamic mode to match its entries. Its template 010000000000 is
            // broader than any single key stem in the list.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 3, 6, "Раздел 2", "010000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Section 2.1 on sheet 4 takes 30 RowDynamic entries at positions 3 to 32. The key endings
        /// skip 0003 and 0009, and 0032 sits fifth, at position 7, rather than at the end.
        /// </summary>
        private void FillPart21()
        {
            var cells = new List<XlCellMapper>();

            int i = 3;
            cells.Add(new XlCellMapper("030000100001", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100002", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100004", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100005", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100032", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100006", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100007", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100008", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100010", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100011", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100012", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100013", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100014", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100015", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100016", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100017", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100018", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100019", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100020", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100021", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100022", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100023", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100024", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100025", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100026", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100027", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100028", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100029", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100030", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("030000100031", XlCellMapper.DynamicMode.RowDynamic, i++, -1));

            // The part uses sheet 4, with data from row 5, and is tagged with the common stem of
            // all 30 keys.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 4, 5, "Раздел 2.1", "030000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Section 3 on sheet 5 takes 21 SheetDynamic entries at positions 3 to 23. Here the middle
        /// digits step from 0000100 to 0002100 in ascending order while the ending stays 0003. This
        /// is the one list that differs from XlReportMapperV1, where the same positions carry
        /// different keys.
        /// </summary>
        private void FillPart3()
        {
            var cells = new List<XlCellMapper>();

            int i = 3;
            cells.Add(new XlCellMapper("020000100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000200003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000300003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000400003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000500003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000600003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000700003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000800003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001000003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001200003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001300003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001400003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001500003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001600003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001700003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001800003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020001900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020002000003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020002100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));

            // The part uses sheet 5, with data from row 3, and the same broad template style as
            // section 2.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 5, 3, "Раздел 3", "020000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Section 4 on sheet 6 is the smallest section: two RowDynamic entries at positions 3 and
        /// 4.
        /// </summary>
        private void FillPart4()
        {
            var cells = new List<XlCellMapper>();

            int i = 3;

            cells.Add(new XlCellMapper("040000100001", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("040000100002", XlCellMapper.DynamicMode.RowDynamic, i++, -1));

            // This is the last part added, so it sits at index 5 of Parts. Its sheet number 6 and
            // start row 3 are passed directly rather than derived from the earlier parts.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 6, 3, "Раздел 4", "040000100000", XlCellMapper.DynamicMode.RowDynamic));
        }
	}
}
