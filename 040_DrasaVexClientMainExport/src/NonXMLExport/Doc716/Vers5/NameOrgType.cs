/*
 * Writes an organisation-name element whose name type, transliteration type, English name and
 * transliterated name are attributes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class NameOrgType : NoXMLStringer716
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
        /// All four attributes are registered with false, unlike NameOrganisation_Type, which
        /// passes true for TranslitType.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType, false);
            AddAttrib("TranslitType", TranslitType, false);
            AddAttrib("NameEntEng", NameEntEng, false);
            AddAttrib("NameEntTranslit", NameEntTranslit, false);
        }
    }
}
