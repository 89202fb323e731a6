/*
 * Assembles the organization block by attaching three children during initialization, in a fixed
 * order: requisites, then the responsible person, then activity. Each child is obtained through
 * factory with the element's Data and stored in its own field.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Организация : NoXMLStringerAlco499_31
    {
        
        private Реквизиты реквизиты;
        
        private ОтветЛицо ответЛицо;

        private Деятельность деятельность;

        public Реквизиты Реквизиты
        {
            get { return factory(ref реквизиты, Data); }
        }
        
        public ОтветЛицо ОтветЛицо
        {
            get { return factory(ref ответЛицо, Data); }
        }
        
        public Деятельность Деятельность
        {
            get { return factory(ref деятельность, Data); }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(Реквизиты);
            addSubElement(ОтветЛицо);
            addSubElement(Деятельность);
        }
    }
}
