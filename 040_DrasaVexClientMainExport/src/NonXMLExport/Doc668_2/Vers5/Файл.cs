/*
 * Forms the root file element. It writes the file id, the escaped program version, the format
 * version and the XML Schema instance namespace declaration. During initialisation it adds the
 * Документ element as its only child.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    using global::DrasaVex.Client.Main.Export.NonXMLExport.Common;

    public class Файл : FileStringer668_2
    {
        /// <summary>
        /// Of the version attributes, only the program version is escaped, through the static
        /// helper on NoXMLStringer.
        /// </summary>
        public string ВерсПрог { get { if (Data != null) return NoXMLStringer.ecranedString(Data.ВерсПрог); return string.Empty; } }
        public string ВерсФорм { get { if (Data != null) return Data.ВерсФорм; return string.Empty; } }
        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл);
            AddAttrib("ВерсПрог", ВерсПрог);
            AddAttrib("ВерсФорм", ВерсФорм);
            AddAttrib("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");
        }
        Документ _документ;
        /// <summary>
        /// The backing field is passed by reference to factory together with the current export
        /// data.
        /// </summary>
        public Документ Документ { get { return factory(ref _документ, Data); } }
        protected override void initThis(ExportData exportData)
        {
            // Base initialisation runs before the document child is attached.
            base.initThis(exportData);
            addSubElement(Документ);
        }
    }
}
