/*
 * Builds the activity element of the organization block: initialization attaches one child, the
 * licensed activity when the data reports one, otherwise the unlicensed one, and none when neither
 * is reported. Both children come from factory, which is given the element's Data.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Деятельность : NoXMLStringerAlco499_31
    {
        
        private Лицензируемая лицензируемая;
        
        private Нелицензируемая нелицензируемая;

        public Лицензируемая Лицензируемая
        {
            get { return NoXMLStringer.factory(ref лицензируемая, Data); }
        }
        
        public Нелицензируемая Нелицензируемая
        {
            get { return factory(ref нелицензируемая, Data); }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (Data.hasЛицензВидДеят())
            {
                addSubElement(Лицензируемая);
                return;
            }
            if (Data.hasНелицензВидДеят())
            {
                addSubElement(Нелицензируемая);
                return;
            }
        }
    }
}
