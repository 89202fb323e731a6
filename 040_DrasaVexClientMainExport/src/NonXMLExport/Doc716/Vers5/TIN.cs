/*
 * Writes a taxpayer identifier as element text with seven attributes. It also exposes a sequence
 * of offshore request results, which is kept out of the attribute list.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class TIN : TextOnlyStringer
    {
        xmlString _tin;
        xmlString _typeidn;
        xmlString _issuedby;
        xmlString _reasoncodeind;
        xmlString _reasondescription;
        xmlString _resindiciaind;
        xmlString _requestresult;
        IEnumerable<RequestOffshoreResult> _requestoffshoreresult;

        /// <summary>
        /// Named fTIN because a member cannot share its enclosing type's name. It is emitted under
        /// the attribute name TIN.
        /// </summary>
        public xmlString fTIN { get { return _tin; } }
        public xmlString TypeIdn { get { return _typeidn; } }
        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString ReasonCodeInd { get { return _reasoncodeind; } }
        public xmlString ReasonDescription { get { return _reasondescription; } }
        public xmlString ResIndiciaInd { get { return _resindiciaind; } }
        public xmlString RequestResult { get { return _requestresult; } }

        /// <summary>
        /// Only TIN and ResIndiciaInd are registered with true; the other five pass false. The
        /// RequestOffshoreResult sequence is not registered as an attribute.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("TIN", fTIN, true);
            AddAttrib("TypeIdn", TypeIdn, false);
            AddAttrib("issuedBy", issuedBy, false);
            AddAttrib("ReasonCodeInd", ReasonCodeInd, false);
            AddAttrib("ReasonDescription", ReasonDescription, false);
            AddAttrib("ResIndiciaInd", ResIndiciaInd, true);
            AddAttrib("RequestResult", RequestResult, false);
        }


        public IEnumerable<RequestOffshoreResult> RequestOffshoreResult { get { return _requestoffshoreresult; } }
    }
}
