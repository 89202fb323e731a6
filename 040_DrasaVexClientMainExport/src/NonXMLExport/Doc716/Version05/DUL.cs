/*
 * Writes one identity-document record as three attributes, number, type and issuer, all flagged
 * true and all read from the strDUL struct given to the constructor.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region DUL
    public class DUL : NoXMLStringer716
    {
        #region DUL data

        private ExportData716.strDUL dul;
        /// <summary>
        /// Each getter builds a new xmlString from the struct on every read, so nothing is cached.
        /// </summary>
        public xmlString NumDUL { get { return new xmlString(dul.NumDUL); } }
        public xmlString TypeDUL { get { return new xmlString(dul.TypeDUL); } }
        public xmlString issuedBy { get { return new xmlString(dul.issuedBy); } }

        #endregion
        /// <summary>
        /// Does not call base.fillAttribs, so only these three attributes are added here.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("NumDUL", NumDUL, true);
            AddAttrib("TypeDUL", TypeDUL, true);
            AddAttrib("issuedBy", issuedBy, true);
        }

        public DUL(ExportData716.strDUL d)
        { dul = d; }
    }
    #endregion
}
