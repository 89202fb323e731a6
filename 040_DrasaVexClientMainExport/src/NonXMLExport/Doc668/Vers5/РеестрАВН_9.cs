/*
 * Wraps one register element and writes two attributes through the base class, the total tax base
 * first and then the operation code, both read straight from the stored element.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers5
{
    public class РеестрАВН_9 : NoXMLStringer668
    {
        ExportData668.элементРеестрАВН_9 e9;
        public string КодОпер { get { return e9.КодОпер; } }
        public string НалБазаИт { get { return e9.НалБазаИт; } }

        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт);
            AddAttrib("КодОпер", КодОпер);
        }
        public РеестрАВН_9(ExportData668.элементРеестрАВН_9 e9) { this.e9 = e9; }
    }
}
