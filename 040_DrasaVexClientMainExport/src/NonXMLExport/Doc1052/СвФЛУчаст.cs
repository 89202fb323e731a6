/*
 * Builds an individual participant element for one deal row with three attributes, a full-name
 * child, and one more child chosen by the tax-number cell. When that cell is filled, the child is
 * ИННФЛ; when it is null or empty, the child is a detailed СвФЛ. The name child and the СвФЛ child
 * are created on first access and filled from the row at that point.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвФЛУчаст : NoXmlStringer1052WithRowIndex
    {
        private ФИО _фио;
        private ИННФЛ _иннфл;
        private СвФЛ2 _свфл;
        private string _inn;

        public xmlInteger НомПорСд { get { return xint(getCellValue("030000100002")); } }
        public xmlString СведОтнАгент { get { return xsCellValue("030000100028"); } }
        public xmlString КодВД { get { return xsCellValue("030000100003"); } }

        protected override void fillAttribs()
        {
            AddAttrib("НомПорСд", НомПорСд, true);
            AddAttrib("СведОтнАгент", СведОтнАгент, true);
            AddAttrib("КодВД", КодВД, true);
        }

        public ФИО ФИО
        {
            get
            {
                if (_фио == null)
                {
                    _фио = new ФИО();
                    _фио.assign(getCellValue("030000100005"), getCellValue("030000100006"), getCellValue("030000100007"));
                }
                return _фио;
            }
        }
        /// <summary>
        /// Depends on _inn, which initThis assigns just before adding this child, so the order of
        /// steps in initThis matters.
        /// </summary>
        public ИННФЛ ИННФЛ { get { return TextOnlyStringer.factory(ref _иннфл, _inn); } }
        public СвФЛ2 СвФЛ
        {
            get
            {
                if (_свфл == null)
                {
                    // The factory call must set _свфл before initСвФЛ runs, because initСвФЛ reads
                    // СвФЛ back through this getter and the null check is what stops it from
                    // recursing.
                    factory(ref _свфл, Data);
                    initСвФЛ();
                }
                return _свфл;
            }
        }

        private void initСвФЛ()
        {
            СвФЛ.assign(getCellValue("030000100008"), getCellValue("030000100009"),
                getCellValue("030000100010"), getCellValue("030000100011"));

            СвФЛ.УдЛичнФЛ.assign(getCellValue("030000100012"), getCellValue("030000100013"),
                getCellValue("030000100015"), getCellValue("030000100014"));

            СвФЛ.АдрИн.assign(getCellValue("030000100026"), getCellValue("030000100027"));
            // Each child is attached only after its values are assigned, and the address goes in
            // with a flag tied to its emptiness.
            СвФЛ.СвФЛ_Add_УдЛичнФЛ();
            СвФЛ.СвФЛ_Add_АдрИн();

        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ФИО);
            _inn = getCellValue("030000100004");
            if (string.IsNullOrEmpty(_inn))
                addSubElement(СвФЛ);
            else
                addSubElement(ИННФЛ);
        }

        public СвФЛУчаст(ExportData exportData, int индексСтрокиСделки)
            : base(exportData, индексСтрокиСделки)
        {
        }
    }
}
