/*
 * Builds the same six-part, sheet-by-sheet layout as XlReportMapper2021V1, filling the shared
 * Parts list in one constructor pass. Each Fill method gathers XlCellMapper entries, which are
 * numbered by a counter starting at 3, and appends a single XlReportPartMapper that carries the
 * sheet number, start row, name, key template and mode. The common part, sections 1, 2, 2.1 and 4,
 * and all sheet numbers, start rows and templates match the 2021 mapper. Only section 3 uses a
 * different key set.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
	internal class XlReportMapperV1 : IXlReportMapper
    {
        /// <summary>
        /// This is the list that the constructor fills in sheet order from index 0. It can be
        /// reassigned from outside, because the setter is public.
        /// </summary>
        public List<XlReportPartMapper> Parts { get; set; }

        /// <summary>
        /// A public string field holding "1", the same text as in XlReportMapper2021V1; code that
        /// needs to tell the two mappers apart cannot rely on it.
        /// </summary>
        public string Version = "1";


        /// <summary>
        /// The parts are appended in this order, so Parts[0] is the common part and Parts[5] is
        /// section 4. Reordering these calls reorders the list.
        /// </summary>
        public XlReportMapperV1()
        {
            // The list must be created before the Fill calls, because each of them calls
            // Parts.Add, which would throw on a null list.
            Parts = new List<XlReportPartMapper>();
            FillCommonPart();
            FillPart1();
            FillPart2();
            FillPart21();
            FillPart3();
            FillPart4();
        }

        /// <summary>
        /// The common part holds a single cell with fixed arguments 2 and 3 instead of counter
        /// values.
        /// </summary>
        private void FillCommonPart()
        {
            var cells = new List<XlCellMapper>();
            cells.Add(new XlCellMapper("600061000002", XlCellMapper.DynamicMode.Static, 2, 3));
            // The cell is passed as the static list alongside an empty dynamic list. The part uses
            // sheet 1, a start row of -1, an empty template and Static mode.
            Parts.Add(new XlReportPartMapper(cells, new List<XlCellMapper>(), 1, -1, "Общий", string.Empty, XlCellMapper.DynamicMode.Static));
        }

        /// <summary>
        /// Section 1 on sheet 2 lists ten keys, which take positions 3 through 12 from the counter.
        /// </summary>
        private void FillPart1()
        {

            var cells = new List<XlCellMapper>();

            // The counter is read and then incremented on each Add, so list order alone assigns
            // the positions; adding or removing a line renumbers every later entry.
            int i = 3;
            // The first entry is Static while the rest are RowDynamic, yet it is still passed in
            // the dynamic list. Its key stem differs from the template given below.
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

            // The part uses sheet 2 with data from row 4, in RowDynamic mode, and its template
            // matches the stem shared by the nine RowDynamic keys.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 2, 4, "Раздел 1", "700000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Identical to Section 2 in the 2021 mapper: 43 fields at positions 3 to 45 on sheet 3
        /// from row 6. A change to either list should be weighed against the other.
        /// </summary>
        private void FillPart2()
        {
            var cells = new List<XlCellMapper>();

            // With 43 entries, the counter ends at 46 after the last Add. The last position used
            // is 45.
            int i = 3;
            cells.Add(new XlCellMapper("010001100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010003900003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("010002700003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));

            // This block holds 13 pairs of keys. Each pair shares a stem and ends in 0003 then
            // 0004, so the pair occupies two consecutive positions. For example, 010000200003 gets
            // 8 and 010000200004 gets 9.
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

            // These 14 keys all end in 0004 and are listed out of numeric order. They take
            // positions 32 to 45 strictly in the order written.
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
            
            // The part uses sheet 3, with data from row 6, in SheetDynamic mode, under the
            // template 010000000000.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 3, 6, "Раздел 2", "010000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Section 2.1 on sheet 4 lists 30 RowDynamic keys at positions 3 to 32. The endings jump
        /// from 0002 to 0004, place 0032 fifth, and go from 0008 straight to 0010.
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

            // The part uses sheet 4 with data from row 5, and its template is the stem common to
            // every key above.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 4, 5, "Раздел 2.1", "030000100000", XlCellMapper.DynamicMode.RowDynamic));
        }

        /// <summary>
        /// Section 3 on sheet 5 lists 21 SheetDynamic keys at positions 3 to 23. All of them share
        /// one stem and differ only in their last four digits, which are listed out of numeric
        /// order: 0001, 0024, 0002, 0020 and so on. So a key's value does not predict its position;
        /// 020000100024 gets position 4.
        /// </summary>
        private void FillPart3()
        {
            var cells = new List<XlCellMapper>();

            int i = 3;
            cells.Add(new XlCellMapper("020000100001", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100024", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100002", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100020", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100003", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100005", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100006", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100007", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100008", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100009", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100010", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100018", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100011", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100012", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100021", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100022", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100014", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100015", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100016", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100023", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));
            cells.Add(new XlCellMapper("020000100017", XlCellMapper.DynamicMode.SheetDynamic, i++, -1));

            // The sheet number, start row, name and template match section 3 in the 2021 mapper;
            // only the cell list above differs.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 5, 3, "Раздел 3", "020000000000", XlCellMapper.DynamicMode.SheetDynamic));
        }

        /// <summary>
        /// Section 4 on sheet 6 lists just two RowDynamic keys, at positions 3 and 4.
        /// </summary>
        private void FillPart4()
        {
            var cells = new List<XlCellMapper>();

            int i = 3;

            cells.Add(new XlCellMapper("040000100001", XlCellMapper.DynamicMode.RowDynamic, i++, -1));
            cells.Add(new XlCellMapper("040000100002", XlCellMapper.DynamicMode.RowDynamic, i++, -1));

            // This is the final part, appended at index 5. It uses sheet 6 with data from row 3,
            // under the stem shared by both keys.
            Parts.Add(new XlReportPartMapper(new List<XlCellMapper>(), cells, 6, 3, "Раздел 4", "040000100000", XlCellMapper.DynamicMode.RowDynamic));
        }
	}
}
