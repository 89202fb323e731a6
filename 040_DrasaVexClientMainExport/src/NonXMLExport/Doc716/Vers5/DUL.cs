/*
 * Writes an identity-document element whose number, type and issuer are carried as attributes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class DUL : NoXMLStringer716
    {
        xmlString _numdul, _typedul, _issuedby;
        public xmlString NumDUL { get { return _numdul; } }
        public xmlString TypeDUL { get { return _typedul; } }
        public xmlString issuedBy { get { return _issuedby; } }

        /// <summary>
        /// Registers NumDUL, TypeDUL and issuedBy in that order, passing true for all three.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("NumDUL", NumDUL, true);
            AddAttrib("TypeDUL", TypeDUL, true);
            AddAttrib("issuedBy", issuedBy, true);
        }
    }
}
