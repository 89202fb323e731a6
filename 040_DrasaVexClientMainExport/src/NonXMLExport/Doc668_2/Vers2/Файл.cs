/*
 * Root element of a 668_2 export file: writes ИдФайл, ВерсПрог and ВерсФорм together with an XML
 * Schema instance namespace declaration, then adds one Документ child obtained through
 * NoXMLStringer.factory.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class Файл : FileStringer668_2
    {
        private Документ _документ;

        public string ВерсПрог
        {
            get
            {
                if (Data != null)
                {
                    // Version strings come from Data: ВерсПрог goes through
                    // NoXMLStringer.ecranedString while ВерсФорм is returned as is, and both are
                    // empty while Data is null.
                    return NoXMLStringer.ecranedString(Data.ВерсПрог);
                }
                return string.Empty;
            }
        }

        public string ВерсФорм
        {
            get
            {
                if (Data != null)
                {
                    return Data.ВерсФорм;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл);
            AddAttrib("ВерсПрог", ВерсПрог);
            AddAttrib("ВерсФорм", ВерсФорм);
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        }


        public Документ Документ
        {
            get
            {
                // factory receives the backing field by ref along with Data, so the Документ it
                // provides can be kept in _документ between calls.
                return NoXMLStringer.factory(ref _документ, Data);
            }
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(Документ);
        }

    }

}
