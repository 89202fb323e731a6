/*
 * Writes an organisation identifier as element text plus six attributes describing its issuer,
 * identifier type, reason code, reason description and request result.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class OrganisationIN_Type : TextOnlyStringer
    {
        xmlString _issuedby;
        xmlString _typeidn;
        xmlString _intype;
        xmlString _reasoncodeent;
        xmlString _reasondescription;
        xmlString _requestresult;
        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString TypeIdn { get { return _typeidn; } }
        public xmlString INType { get { return _intype; } }
        public xmlString ReasonCodeEnt { get { return _reasoncodeent; } }
        public xmlString ReasonDescription { get { return _reasondescription; } }
        public xmlString RequestResult { get { return _requestresult; } }


        /// <summary>
        /// Registration order is issuedBy, TypeIdn, INType, ReasonCodeEnt, ReasonDescription,
        /// RequestResult. Only issuedBy and INType pass true; the other four pass false.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("TypeIdn", TypeIdn, false);
            AddAttrib("INType", INType, true);
            AddAttrib("ReasonCodeEnt", ReasonCodeEnt, false);
            AddAttrib("ReasonDescription", ReasonDescription, false);
            AddAttrib("RequestResult", RequestResult, false);
        }
    }
}
