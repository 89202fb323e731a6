/*
 * Writes the representative's document name and organisation name, read from Data through
 * NoXMLStringer.ecranedString, as the НаимДок and НаимОрг attributes. The getters dereference Data
 * directly, so Data must be set before fillAttribs runs.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    public class СвПред : NoXMLStringer668
    {
        string наимДокField;
        string наимОргField;

        public string НаимДок
        {
            get { return NoXMLStringer.ecranedString(Data.ПредставительНаимДок); }
        }

        public string НаимОрг
        {
            get { return NoXMLStringer.ecranedString(Data.ПредставительНаимОрг); }
        }


        protected override void fillAttribs()
        {
            AddAttrib("НаимДок", НаимДок);
            AddAttrib("НаимОрг", НаимОрг, false);
        }
    }

}
