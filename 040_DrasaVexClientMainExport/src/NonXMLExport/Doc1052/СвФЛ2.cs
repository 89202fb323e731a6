/*
 * Holds the personal details of an individual and is written under the tag СвФЛ rather than under
 * the class name. Unlike the row-indexed classes, it reads no cells itself. The owner must call
 * assign to set the four attribute values, then call the two СвФЛ_Add_ methods to attach the
 * identity-document and address children, which are filled through their own assign calls.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    public class СвФЛ2 : NoXMLStringer1052
    {
        private xmlString _датарожд;
        private xmlString _месторожд;
        private xmlString _гражд;
        private xmlString _оксм;
        private УдЛичнФЛ _удличнфл;
        private АдрИн _адрин;

        /// <summary>
        /// These four values stay null until assign is called.
        /// </summary>
        public xmlString ДатаРожд { get { return _датарожд; } }
        public xmlString МестоРожд { get { return _месторожд; } }
        public xmlString Гражд { get { return _гражд; } }
        public xmlString ОКСМ { get { return _оксм; } }

        protected override void fillAttribs()
        {
            AddAttrib("ДатаРожд", ДатаРожд, true);
            AddAttrib("МестоРожд", МестоРожд, true);
            AddAttrib("Гражд", Гражд, true);
            AddAttrib("ОКСМ", ОКСМ);
        }

        public УдЛичнФЛ УдЛичнФЛ { get { return factory(ref _удличнфл, Data); } }
        public АдрИн АдрИн { get { return factory(ref _адрин, Data); } }

        protected override string TagName { get { return "СвФЛ"; } }

        public void assign(string ДатаРожд, string МестоРожд, string Гражд, string ОКСМ)
        {
            _датарожд = xs(ДатаРожд);
            _месторожд = xs(МестоРожд);
            _гражд = xs(Гражд);
            _оксм = xs(ОКСМ);
        }

        protected internal void СвФЛ_Add_УдЛичнФЛ()
        {
            addSubElement(УдЛичнФЛ);
        }

        protected internal void СвФЛ_Add_АдрИн()
        {
            // The address is attached with a flag that is false when it is empty, while the
            // identity document is attached with no flag.
            addSubElement(!АдрИн.isEmpty, АдрИн);
        }
    }
}
