/*
 * Emits the organisation part of a sender, recipient or agent as name and INN attributes, read
 * from the nullable СведОрг value of the party record. When that value is absent, both getters
 * return empty strings. Only the name goes through ecranedString.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Сведения об организации
    /// </summary>
    public class СведОрг : NoXMLStringer668_2
    {
        private Data668.ExportData668.ОтправительПолучатель op;

        public string НаимОрг
        {
            get
            {
                if (!op.СведОрг.HasValue) return string.Empty;
                return op.СведОрг.Value.НаимОрг;
            }
        }

        public string ИННЮЛ
        {
            get
            {
                if (!op.СведОрг.HasValue) return string.Empty;
                return op.СведОрг.Value.ИННЮЛ;
            }
        }

        public СведОрг(Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", ecranedString(НаимОрг), true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
        }
    }
}
