/*
 * Builds the УведПравОсв element from nine notice and guarantee attributes in fixed cells, one
 * phone number from a dynamic table row, and the АдрНО and СвБанк children. Each attribute getter
 * passes its backing field by ref to xmlString.strProp or xmlDecimal.dcmProp along with the cell
 * value. initThis attaches the children after base.initThis, with the address first.
 */
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1
{
    public class УведПравОсв : NoXMLStringer543
    {
        private xmlString _номувед;
        public xmlString НомУвед { get { return xmlString.strProp(ref _номувед, extractCellValue("010000400002")); } }

        private xmlString _датавыдувед;
        public xmlString ДатаВыдУвед { get { return xmlString.strProp(ref _датавыдувед, extractCellValue("010000500002")); } }

        private xmlString _номдоггар;
        public xmlString НомДогГар { get { return xmlString.strProp(ref _номдоггар, extractCellValue("010000600002")); } }

        private xmlString _датадоггар;
        public xmlString ДатаДогГар { get { return xmlString.strProp(ref _датадоггар, extractCellValue("010000700002")); } }

        private xmlString _номгар;
        public xmlString НомГар { get { return xmlString.strProp(ref _номгар, extractCellValue("010000800002")); } }

        private xmlString _датагар;
        public xmlString ДатаГар { get { return xmlString.strProp(ref _датагар, extractCellValue("010000900002")); } }

        private xmlString _датаначгар;
        public xmlString ДатаНачГар { get { return xmlString.strProp(ref _датаначгар, extractCellValue("010001000002")); } }

        private xmlString _датаокончгар;
        public xmlString ДатаОкончГар { get { return xmlString.strProp(ref _датаокончгар, extractCellValue("010001100002")); } }

        private xmlDecimal _сумгар;
        /// <summary>
        /// СумГар is the only numeric attribute; its cell text goes through xmlDecimal.dcmProp
        /// instead of strProp.
        /// </summary>
        public xmlDecimal СумГар { get { return xmlDecimal.dcmProp(ref _сумгар, extractCellValue("010001200002")); } }

        /// <summary>
        /// Backing field for ТелОтвИспБанк. Its page is pageIndex when set and otherwise the first
        /// entry of Data.индексыУведомления, and row 0 is always the row read.
        /// </summary>
        private xmlString _телотвиспбанк;
        /// <summary>
        /// The phone comes from the first row of this notice page's dynamic table. When that table has no
        /// rows it is an empty string.
        /// </summary>
        public xmlString ТелОтвИспБанк { get { return xmlString.strProp(ref _телотвиспбанк, Data.индексыУведомления.Any() ? Data.getDynaRowCellValue("010004200002", 0, pageIndex ?? Data.индексыУведомления.First()) : string.Empty); } }

        protected override void fillAttribs()
        {
            AddAttrib("НомУвед", НомУвед);
            AddAttrib("ДатаВыдУвед", ДатаВыдУвед);
            AddAttrib("НомДогГар", НомДогГар);
            AddAttrib("ДатаДогГар", ДатаДогГар);
            AddAttrib("НомГар", НомГар);
            AddAttrib("ДатаГар", ДатаГар);
            AddAttrib("ДатаНачГар", ДатаНачГар);
            AddAttrib("ДатаОкончГар", ДатаОкончГар);
            AddAttrib("СумГар", СумГар);
            AddAttrib("ТелОтвИспБанк", ТелОтвИспБанк);
        }

        private АдрНО _адрно;
        public АдрНО АдрНО
        {
            get
            {
                // Reads cells 010003100002 through 010003900002, the nine that follow the taxpayer
                // address block; unlike СвБанк, this child is given no pageIndex by its action.
                return factory(ref _адрно, Data, () =>
                {
                    _адрно.setАДР(
                        extractCellValue("010003100002"),
                        extractCellValue("010003200002"),
                        extractCellValue("010003300002"),
                        extractCellValue("010003400002"),
                        extractCellValue("010003500002"),
                        extractCellValue("010003600002"),
                        extractCellValue("010003700002"),
                        extractCellValue("010003800002"),
                        extractCellValue("010003900002")
                    );
                });
            }
        }

        private СвБанк _свбанк;
        public СвБанк СвБанк { get { return factory(ref _свбанк, Data, () => _свбанк.pageIndex = pageIndex); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(АдрНО);
            addSubElement(СвБанк);
        }
    }

    public class АдрНО : АдрРФТип
    {
    }
}
