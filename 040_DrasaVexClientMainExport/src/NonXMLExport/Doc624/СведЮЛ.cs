/*
 * Writes an organisation element from a stored 624 struct, as attributes only with no child
 * elements. НаимОрг, СтрРег, КодНПРег and АдрОргЗаРФ are escaped; ИННЮЛ, КПП and Тлф are passed
 * unchanged.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    public class СведЮЛ : NoXMLStringer624
    {
        private ExportData624.structСведЮЛ лпд;
        public string НаимОрг { get { return ecranedString(лпд.НаимОрг); } }
        public string СтрРег { get { return ecranedString(лпд.СтрРег); } }
        public string ИННЮЛ { get { return лпд.ИННЮЛ; } }
        public string КПП { get { return лпд.КПП; } }
        public string КодНПРег { get { return ecranedString(лпд.КодНПРег); } }
        public string АдрОргЗаРФ { get { return ecranedString(лпд.АдрОргЗаРФ); } }
        public string Тлф { get { return лпд.СведЮЛ_Тлф; } }

        public СведЮЛ(ExportData624.structСведЮЛ лпд)
        {
            this.лпд = лпд;
        }

        protected override void fillAttribs()
        {
            // Only НаимОрг and СтрРег are passed as required; the other five are optional.
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("СтрРег", СтрРег, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
            AddAttrib("КодНПРег", КодНПРег, false);
            AddAttrib("АдрОргЗаРФ", АдрОргЗаРФ, false);
            AddAttrib("Тлф", Тлф, false);
        }
    }
}
