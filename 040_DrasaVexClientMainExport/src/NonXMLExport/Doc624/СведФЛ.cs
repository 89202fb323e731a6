/*
 * Writes a person's data element from a 624 data struct. The constructor always adds ФИО and
 * УдЛичнФЛ, and adds each address only when its key fields are filled. A record can therefore
 * carry the Russian address, the foreign one, both or neither. In the attributes, МестоРожд,
 * КодНПИн and Тлф are escaped, while the remaining attributes are passed as stored.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    public class СведФЛ : NoXMLStringer624
    {
        private DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО фИОField;
        private ExportData624.structСведФЛ _лпд;

        public DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО ФИО
        {
            get { return new DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО(_лпд.ФИО.Фамилия, _лпд.ФИО.Имя, _лпд.ФИО.Отчество); }
        }

        public УдЛичнФЛ УдЛичнФл
        {
            get { return new УдЛичнФЛ(_лпд.УдЛичнФЛ.КодВидДок, _лпд.УдЛичнФЛ.СерНомДок, _лпд.УдЛичнФЛ.ДатаДок); }
        }

        public АдрМЖРФ АдрМЖРФ
        {
            get { return new АдрМЖРФ(_лпд.АдрМЖРФ); }
        }

        public АдрМЖИн АдрМЖИн
        {
            get { return new АдрМЖИн(_лпд.АдрМЖИн.ОКСМ, _лпд.АдрМЖИн.АдрИн); }
        }

        public string Пол { get { return _лпд.Пол; } }

        public string ДатаРожд { get { return _лпд.ДатаРожд; } }

        public string Гражд { get { return _лпд.Гражд; } }

        public string МестоРожд { get { return ecranedString(_лпд.МестоРожд); } }

        public string КодНПИн { get { return ecranedString(_лпд.КодНПИн); } }

        public string ИННФЛ { get { return _лпд.ИННФЛ; } }

        public string Тлф { get { return ecranedString(_лпд.СведФЛ_Тлф); } }

        public СведФЛ(ExportData624.structСведФЛ лпд)
        {
            _лпд = лпд;

            addSubElement<DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО>(ФИО);
            addSubElement<УдЛичнФЛ>(УдЛичнФл);
            // The Russian address is added only when both ПризАдр and КодРегион are non-empty.
            addSubElement<АдрМЖРФ>(!string.IsNullOrEmpty(_лпд.АдрМЖРФ.ПризАдр) && !string.IsNullOrEmpty(_лпд.АдрМЖРФ.АдрРФ.КодРегион),АдрМЖРФ);
            // The foreign address needs both ОКСМ and АдрИн; either one alone leaves it out.
            addSubElement<АдрМЖИн>(!string.IsNullOrEmpty(_лпд.АдрМЖИн.ОКСМ) && !string.IsNullOrEmpty(_лпд.АдрМЖИн.АдрИн), АдрМЖИн);
        }

        protected override void fillAttribs()
        {
            AddAttrib("Пол", Пол, true);
            AddAttrib("ДатаРожд", ДатаРожд, true);
            AddAttrib("Гражд", Гражд, true);
            AddAttrib("МестоРожд", МестоРожд, true);
            // The first four attributes are passed as required and the last three as optional.
            AddAttrib("КодНПИн", КодНПИн, false);
            AddAttrib("ИННФЛ", ИННФЛ, false);
            AddAttrib("Тлф", Тлф, false);
        }
    }
}
