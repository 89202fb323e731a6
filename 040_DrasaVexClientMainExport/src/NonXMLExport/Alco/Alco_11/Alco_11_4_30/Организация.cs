/*
 * Writes the organisation element. During initialisation it registers three children in this
 * order: requisites, responsible person and activity.
 */
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Организация : NoXMLStringerAlco499_30
    {
        #region Классы для внутренних объектов
        private Реквизиты реквизиты;
        private ОтветЛицо ответЛицо;
        private Деятельность деятельность;
        #endregion

        #region Свойства, обеспечивающие связь класса с внутренними"классами"
        public Реквизиты Реквизиты { get { return factory(ref реквизиты, Data); } }
        public ОтветЛицо ОтветЛицо { get { return factory(ref ответЛицо, Data); } }
        public Деятельность Деятельность { get { return factory(ref деятельность, Data); } }
        #endregion
        protected override void initThis(ExportData exportData)
        {
            // The base initialisation runs first. Only after it do the three getters pass Data to
            // factory to build the children.
            base.initThis(exportData);
            addSubElement(Реквизиты);
            addSubElement(ОтветЛицо);
            addSubElement(Деятельность);
        }

    }
}
