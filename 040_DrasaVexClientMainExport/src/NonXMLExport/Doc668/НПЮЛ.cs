/*
 * Writes the НПЮЛ element. НаимОрг (escaped), ИННЮЛ and КПП are required attributes and are empty
 * when Data is null. A СвРеоргЮЛ child is added only on demand.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    public class НПЮЛ : NoXMLStringer668
    {
        private СвРеоргЮЛ свРеоргЮЛField;

        public СвРеоргЮЛ СвРеоргЮЛ
        {
            get
            {
                return factory(ref свРеоргЮЛField, Data);
            }
        }

        public string НаимОрг
        {
            get
            {
                if(Data != null)
                    return ecranedString(Data.НаимОрг);
                return string.Empty;
            }
        }

        public string ИННЮЛ
        {
            get
            {
                if(Data != null)
                    return Data.ИНН;
                return string.Empty;
            }
        }

        public string КПП
        {
            get
            {
                if(Data != null)
                    return Data.КПП;
                return string.Empty;
            }
        }
        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The reorganisation child is added only when Data.СвРеоргЮЛ() returns true. Data is
            // read directly here, so the base call above must have set it.
            if (Data.СвРеоргЮЛ())
            {
                addSubElement<СвРеоргЮЛ>(СвРеоргЮЛ);
            }
        }
    }
}
