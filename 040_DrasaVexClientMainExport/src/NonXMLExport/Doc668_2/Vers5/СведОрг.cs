/*
 * Writes the organization part of a party record as two attributes, the escaped organization name
 * and the taxpayer number. Both come out as empty strings when the record has no organization
 * data.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class СведОрг : NoXMLStringer668_2
    {
        private ExportData668.ОтправительПолучатель op;

        /// <summary>
        /// The HasValue guard makes both getters return empty strings instead of reading Value from
        /// an empty nullable.
        /// </summary>
        public string НаимОрг { get { if(!op.СведОрг.HasValue) return string.Empty; return op.СведОрг.Value.НаимОрг; } }
        public string ИННЮЛ { get { if(!op.СведОрг.HasValue) return string.Empty; return op.СведОрг.Value.ИННЮЛ; } }
        public СведОрг(ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", ecranedString(НаимОрг));
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
        }
    }
}
