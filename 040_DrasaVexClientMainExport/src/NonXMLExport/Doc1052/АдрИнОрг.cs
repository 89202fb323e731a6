/*
 * Builds the address element for an organisation participant from five cells of one deal row,
 * found through the row index given to the base class. Each value is read at most once and then
 * cached, so fillAttribs and isEmpty work on the same objects. This lets the owner call isEmpty
 * before it decides whether to attach the element.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class АдрИнОрг : NoXmlStringer1052WithRowIndex
    {
        private xmlString _ДомУлица;
        private xmlString _Район;
        private xmlString _ГородИндекс;
        private xmlString _Регион;
        private xmlString _Страна;

        /// <summary>
        /// The cell is read on first access only, and every later read of these five properties
        /// returns the stored value.
        /// </summary>
        public xmlString ДомУлица { get { if (_ДомУлица == null) _ДомУлица = xsCellValue("020000100010"); return _ДомУлица; } }
        public xmlString Район { get { if (_Район == null) _Район = xsCellValue("020000100014"); return _Район; } }
        public xmlString ГородИндекс { get { if (_ГородИндекс == null) _ГородИндекс = xsCellValue("020000100015"); return _ГородИндекс; } }
        public xmlString Регион { get { if (_Регион == null) _Регион = xsCellValue("020000100016"); return _Регион; } }
        public xmlString Страна { get { if (_Страна == null) _Страна = xsCellValue("020000100017"); return _Страна; } }

        protected override void fillAttribs()
        {
            AddAttrib("ДомУлица", ДомУлица);
            AddAttrib("Район", Район);
            AddAttrib("ГородИндекс", ГородИндекс);
            AddAttrib("Регион", Регион);
            AddAttrib("Страна", Страна);
        }

        public bool isEmpty()
        {
            bool _isEmpty = ДомУлица.isEmpty &&
                Район.isEmpty &&
                ГородИндекс.isEmpty &&
                Регион.isEmpty &&
                Страна.isEmpty;

            return _isEmpty;
        }

        public АдрИнОрг(ExportData exportData, int индексСтрокиСделки)
            : base(exportData, индексСтрокиСделки)
        {
        }
    }
}
