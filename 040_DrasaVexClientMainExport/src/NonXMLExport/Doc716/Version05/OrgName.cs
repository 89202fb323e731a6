/*
 * Builds the NameOrg element of an organisation party. createFormStruct copies the four name
 * attributes out of an ExportData716.strName into a new instance. fillAttribs later writes them on
 * the NameOrg tag in a fixed order.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_OrgName
    public class OrgName : TextOnlyStringer
    {
        /// <summary>
        /// obj starts as null, so factory has to supply the instance. Its four private fields are
        /// then filled from the struct, which a static method of the same class can reach.
        /// </summary>
        public static OrgName createFormStruct(ExportData716.strName str)
        {
            OrgName obj = null;
            factory(ref obj, string.Empty);
            xmlString.strProp(ref obj._nametype, str.nameType);
            xmlString.strProp(ref obj._translittype, str.translitType);
            xmlString.strProp(ref obj._nameenteng, str.nameEntEng);
            xmlString.strProp(ref obj._nameenttranslit, str.nameEntTranslit);
            return obj;
        }

        private xmlString _nametype;
        private xmlString _translittype;
        private xmlString _nameenteng;
        private xmlString _nameenttranslit;


        /// <summary>
        /// Makes the element appear as NameOrg, the same name OrganParty_Type uses for the property
        /// returning it.
        /// </summary>
        protected override string TagName { get { return "NameOrg"; } }

        public xmlString nameType { get { return _nametype; } }

        public xmlString TranslitType { get { return _translittype; } }

        public xmlString NameEntEng { get { return _nameenteng; } }

        public xmlString NameEntTranslit { get { return _nameenttranslit; } }

        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType, false);
            AddAttrib("TranslitType", TranslitType, false);
            AddAttrib("NameEntEng", NameEntEng, false);
            AddAttrib("NameEntTranslit", NameEntTranslit, false);
        }
    }
}
