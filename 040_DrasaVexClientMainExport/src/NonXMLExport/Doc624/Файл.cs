/*
 * Builds the root element on FileStringer624. Its attributes are an xsi namespace declaration,
 * ИдФайл inherited from the base and two version strings, and its single child is the Документ
 * tree, created through factory from the same Data.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624 {
    public class Файл : FileStringer624 {
        Документ _документ;
        public Документ Документ {
            get { return factory(ref _документ, Data); }
        }
        public string ВерсПрог {
            // ВерсПрог passes through ecranedString, while ВерсФорм is returned as stored.
            get { return Data != null ? ecranedString(Data.ВерсПрог) : string.Empty; }
        }
        public string ВерсФорм {
            get { return Data.ВерсФорм; }
        }
        protected override void fillAttribs() {
            AddAttrib("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance", true);
            AddAttrib("ИдФайл", ИдФайл, true);
            AddAttrib("ВерсПрог", ВерсПрог, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
        }
        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            this.addSubElement(Документ);
        }
    }
}
