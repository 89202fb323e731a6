/*
 * Defines element builders for the CRS export: an indexed text-only base, a monetary amount whose
 * currCode attribute is computed on first read by a subclass, an organisation name with a nameType
 * attribute, a TIN built from an ExportData716.strTIN_Type record, and a pool report holding four
 * typed parts. The attribute-bearing types declare their attributes in fillAttribs, reading
 * property values that are fetched lazily into backing fields.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
    /// <summary>
    /// Adds a settable integer index to the text-only stringer; MonAmnt_Type inherits it.
    /// </summary>
    public class TextOnlyStringerIndexed : TextOnlyStringer
    {
        public int index { get; set; }
    }
}

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    /// <summary>
    /// Base for amounts that carry a currCode attribute; subclasses supply the code through
    /// setCurrCode.
    /// </summary>
    public abstract class MonAmnt_Type: TextOnlyStringerIndexed
    {
        xmlString _currcode = null;

        public xmlString currCode
        {
            get
            {
                // The result is kept only when it is non-null: if setCurrCode returns null, as
                // PoolBalance does, every read of currCode calls it again and gets null again.
                if (_currcode == null)
                {
                    _currcode = setCurrCode();
                }
                return _currcode;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("currCode", currCode, true);
        }

        protected abstract xmlString setCurrCode();
    }

    public class NameOrganisation_Type : TextOnlyStringer
    {
        xmlString _nametype = null;

        public xmlString nameType
        {
            get { return _nametype; }
        }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("nameType", nameType, false);
        }
    }

    public class TIN_Type : TextOnlyStringer
    {
        xmlString _issuedby = null;
        /// <summary>
        /// Each attribute property passes its own cache field by reference to xmlString.strProp
        /// together with the matching field of tt, so tt must be set before any of them is read;
        /// the constructor assigns it first.
        /// </summary>
        public   xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, tt.issuedBy); } }

        xmlString _typeidn=null;
        public   xmlString TypeIdn { get { return xmlString.strProp(ref _typeidn, tt.TypeIdn); } }

        xmlString _reasoncodeind=null;
        public   xmlString ReasonCodeInd { get { return xmlString.strProp(ref _reasoncodeind, tt.ReasonCodeInd); } }

        xmlString _reasondescription=null;
        public   xmlString ReasonDescription { get { return xmlString.strProp(ref _reasondescription, tt.ReasonDescription); } }

        xmlString _resIndiciaInd=null;
        public   xmlString ResIndiciaInd { get { return xmlString.strProp(ref _resIndiciaInd, tt.ResIndiciaInd); } }

        xmlString _requestResult = null;

        public xmlString RequestResult
        {
            get { return xmlString.strProp(ref _requestResult, tt.RequestResult); }
        }

        ExportData716.strTIN_Type tt;
        public TIN_Type(ExportData716.strTIN_Type t)
        {
            tt = t;
            text = tt.tinType;
            // Pipes in the TIN text become slashes, so "12|34" is emitted as "12/34"; a null or
            // empty tinType is left as it is.
            if (!string.IsNullOrEmpty(text))
                text = text.Replace("|", "/");          
        }

        protected override void fillAttribs()
        {
            // Only issuedBy passes true as the third argument; the other five use the two-argument
            // overload.
            AddAttrib<xmlString>("issuedBy", issuedBy, true);
            AddAttrib<xmlString>("TypeIdn", TypeIdn);
            AddAttrib<xmlString>("ReasonCodeInd", ReasonCodeInd);
            AddAttrib<xmlString>("ReasonDescription", ReasonDescription);
            AddAttrib<xmlString>("ResIndiciaInd", ResIndiciaInd);
            AddAttrib<xmlString>("RequestResult", RequestResult);
        }
    }

    /// <summary>
    /// Groups the four parts of a pool report behind read-only properties.
    /// </summary>
    public class CorrectablePoolReport_Type
    {
        DocSpec _docspec = null;
        public DocSpec DocSpec
        {
            get { return _docspec; }
        }

        AccountCount _accountcount = null;
        public AccountCount AccountCount
        {
            get { return _accountcount; }
        }

        AccountPoolReportType _accountpoolreporttype = null;
        public AccountPoolReportType AccountPoolReportType
        {
            get { return _accountpoolreporttype; }
        }

        PoolBalance _poolbalance = null;
        public PoolBalance PoolBalance
        {
            get { return _poolbalance; }
        }
    }

    public class DocSpec : DocSpec_Type
    { }

    public class AccountCount : TextOnlyStringer
    { }

    public class AccountPoolReportType : TextOnlyStringer
    { }

    public class PoolBalance : MonAmnt_Type
    {
        protected override xmlString setCurrCode()
        {
            return null;
        }
    }



}
