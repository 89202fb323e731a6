/*
 * Writes an organisation's НаимОрг and ИННЮЛ as attributes from the СведОрг value of an
 * ОтправительПолучатель record, returning empty strings when that value is absent. The constructor
 * only stores the record, does not call initThis, and no children are added.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using Он = DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class СведОрг : NoXMLStringer668_2
    {
        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель op;

        public string НаимОрг
        {
            get
            {
                // Comparing the nullable СведОрг with null is the same test as !HasValue, which
                // ОтпрПолТип checks before adding this element.
                if (op.СведОрг == null)
                {
                    return string.Empty;
                }
                return op.СведОрг.Value.НаимОрг;
            }
        }

        public string ИННЮЛ
        {
            get
            {
                if (op.СведОрг == null)
                {
                    return string.Empty;
                }
                return op.СведОрг.Value.ИННЮЛ;
            }
        }

        public СведОрг(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", NoXMLStringer.ecranedString( НаимОрг));
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
        }
    }
}
