/*
 * Models an organisation party as read-only residence country codes, an INN element, an address
 * and an organisation name. INN is written as a single element with three attributes: issuer,
 * identifier type and the number itself.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class OrganParty_Type
    {
        IEnumerable<ResCountryCode> _rescountrycode;
        INN _inn;
        Address _address;
        NameOrg _nameorg;
        public IEnumerable<ResCountryCode> ResCountryCode { get { return _rescountrycode; } }
        public INN INN { get { return _inn; } }
        public Address Address { get { return _address; } }
        public NameOrg NameOrg { get { return _nameorg; } }
    }
    public class INN : NoXMLStringer716
    {
        xmlString _issuedby;
        xmlString _intype;
        xmlString _inn;
        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString INType { get { return _intype; } }
        /// <summary>
        /// Named fINN because a C# member cannot share its enclosing type's name. The attribute is
        /// still emitted as INN.
        /// </summary>
        public xmlString fINN { get { return _inn; } }

        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("INType", INType, true);
            AddAttrib("INN", fINN, true);
        }
    }

}
