using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    /// <summary>
    /// Определяет тип TINRus: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class TINRus : TextOnlyStringer
    {  
    }
    /// <summary>
    /// Определяет тип ReasonCodeInd: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class ReasonCodeInd : TextOnlyStringer
    {
    }

    /// <summary>
    /// Определяет тип OrganisationIN_Type: содержит идентификационный номер организации.
    /// </summary>
    public class OrganisationIN_Type : TextOnlyStringer
    {
        #region privateData
        private xmlString _issuedby;
        private xmlString _typeidn;
        private xmlString _intype;
        private xmlString _reasoncodeent;
        private xmlString _reasondescription;
        private xmlString _resIndiciaEnt;
        private xmlString _requestResult;
        #endregion

        utilsNonXML.splitter spl;
        ExportData716.strIN strIN;
        /// <summary>
        /// The values are read from spl and strIN, so they are only valid after setIN has been
        /// called.
        /// </summary>
        public xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, spl[2]); } }
        public xmlString TypeIdn { get { return xmlString.strProp(ref _typeidn, strIN.TypeIdn); } }
        public xmlString INType { get { return xmlString.strProp(ref _intype, spl[0]); } }

        public xmlString ReasonCodeEnt { get { return xmlString.strProp(ref _reasoncodeent, strIN.ReasonCodeEnt); } }
        public xmlString ReasonDescription { get { return xmlString.strProp(ref _reasondescription, strIN.ReasonDescription); } }
        public xmlString ResIndiciaEnt { get { return xmlString.strProp(ref _resIndiciaEnt, strIN.ResIndiciaEnt); } }
        public xmlString RequestResult { get { return xmlString.strProp(ref _requestResult, strIN.RequestResult); } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"issuedBy", issuedBy, required: true);
            AddAttrib<xmlString>(/* schema attrib name */"TypeIdn", TypeIdn, required: false);
            AddAttrib<xmlString>(/* schema attrib name */"INType", INType, required: true);
            AddAttrib<xmlString>(/* schema attrib name */"ReasonCodeEnt", this.ReasonCodeEnt, required: false);
            AddAttrib<xmlString>(/* schema attrib name */"ReasonDescription", ReasonDescription, required: false);
            AddAttrib<xmlString>(/* schema attrib name */"ResIndiciaEnt", ResIndiciaEnt, required: false);
            AddAttrib<xmlString>(/* schema attrib name */"RequestResult", RequestResult, required: false);
        }

        /// <summary>
        /// _IN is split on '/': part 0 is INType, part 1 the element text, part 2 issuedBy. Any '/'
        /// inside a value has to be stored as '|' so the split still works; it is turned back into
        /// '/' in the text after transliteration.
        /// </summary>
        public void setIN(ExportData716.strIN str)
        {
            strIN = str;
            spl = new utilsNonXML.splitter(str._IN, '/');
            // Only the number text is transliterated from Russian to Latin letters; INType and
            // issuedBy are written as they are.
            this.text = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(spl[1]);
            if (!string.IsNullOrEmpty(this.text)) this.text = this.text.Replace("|", "/");
        }
    }
}
