/*
 * Writes up to four name attributes of an organisation: nameType, TranslitType, NameEntEng and
 * NameEntTranslit. fillAttribs reads each one through its read-only property.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /// <summary> Класс "00X_NameOrgType" ("NameOrgType")
    /// </summary>
    public class NameOrgType : NoXMLStringer716
    {
        /// <summary>
        /// Read only through nameType, which returns this field unchanged.
        /// </summary>
        private xmlString _nametype;
        public xmlString nameType { get { return _nametype; } }

        private xmlString _translittype;
        public xmlString TranslitType { get { return _translittype; } }

        private xmlString _nameenteng;
        public xmlString NameEntEng { get { return _nameenteng; } }

        private xmlString _nameenttranslit;
        public xmlString NameEntTranslit { get { return _nameenttranslit; } }


        /// <summary>
        /// Each attribute is passed with false, where INN and OrganRUIN_Type pass true for their
        /// attributes.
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
