/*
 * Writes an organisation name as element text, with name type, transliteration type, English name
 * and transliterated name as attributes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class NameOrganisation_Type : TextOnlyStringer
    {
        xmlString _nametype;
        xmlString _translittype;
        xmlString _nameenteng;
        xmlString _nameenttranslit;
        public xmlString nameType { get { return _nametype; } }
        public xmlString TranslitType { get { return _translittype; } }
        public xmlString NameEntEng { get { return _nameenteng; } }
        public xmlString NameEntTranslit { get { return _nameenttranslit; } }


        /// <summary>
        /// TranslitType alone is registered with true; nameType, NameEntEng and NameEntTranslit
        /// pass false.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType, false);
            AddAttrib("TranslitType", TranslitType, true);
            AddAttrib("NameEntEng", NameEntEng, false);
            AddAttrib("NameEntTranslit", NameEntTranslit, false);
        }
    }

}
