/*
 * Builds the activity element and attaches exactly one child to it. It adds the licensed-activity
 * element when Data reports a licensed activity kind, otherwise the unlicensed one.
 */
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Деятельность : NoXMLStringerAlco499_30
    {
        #region Классы для внутренних объектов
        private Лицензируемая лицензируемая;
        private Нелицензируемая нелицензируемая;
        #endregion

        #region Свойства, обеспечивающие связь класса с внутренними"классами"
        public Лицензируемая Лицензируемая { get { return factory(ref лицензируемая, Data); } }
        public Нелицензируемая Нелицензируемая {get {return factory(ref нелицензируемая, Data);}}
        #endregion
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Licensed takes precedence when both checks hold. When neither holds, no child is
            // added and the element stays empty.
            if(Data.hasЛицензВидДеят()) addSubElement(Лицензируемая); 
            else if(Data.hasНелицензВидДеят()) addSubElement(Нелицензируемая);

        }


    }
}
