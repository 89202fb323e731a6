/*
 * Describes the address, money amount, organisation name, taxpayer identifier and pool report
 * elements of the Doc716 version 5 export as classes built on the shared stringer bases.
 * Attribute-bearing types override fillAttribs to hand each named value to AddAttrib, and
 * Address_Type also overrides initThis to choose which child elements it adds. Address_Type needs
 * its address record from setStrAddress before initThis runs, because that record decides between
 * the fixed and free address layouts.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    #region элемент Address_Type
    public class Address_Type : NoXMLStringer716
    {
        private xmlString _legaladdresstype; public xmlString legalAddressType { get { return _legaladdresstype; } }
        protected override void fillAttribs()
        {
            AddAttrib("legalAddressType", legalAddressType);
        }

        private CountryCode _countrycode; public CountryCode CountryCode { get { return _countrycode; } }
        private AddressFix _addressfix; public AddressFix AddressFix { get { return _addressfix; } }
        private AddressFree _addressfree; public AddressFree AddressFree { get { return _addressfree; } }

        /// <summary>
        /// Address record read only through isFix, and only when initThis runs.
        /// </summary>
        private ExportData716.strAddress str;

        /// <summary>
        /// Must be called before initThis, because the branch chosen there reads str through isFix;
        /// if it is called more than once, the last record stored wins.
        /// </summary>
        public void setStrAddress(ExportData716.strAddress s) { str = s; }

        private bool isFix { get { return str.isFix; } }

        /// <summary>
        /// Base setup runs first, then children are added in a set order: CountryCode always, then
        /// for a fixed address AddressFix followed by AddressFree only when it has a value,
        /// otherwise AddressFree alone. So a fixed address gets two or three children, while a
        /// non-fixed one always gets exactly two, CountryCode and AddressFree.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(CountryCode);
            if (isFix)
            {
                addSubElement(AddressFix);
                if (AddressFree.hasValue)   //После того, как костылей стало две реализуем через обычную проверку а не нулл
                    addSubElement(AddressFree);
            }
            else
                addSubElement(AddressFree);            
        }
    }

    #region подэлементы
    #region Address_Type::CountryCode
    /// <summary>
    /// Empty subclasses such as this one add no members; each gives a child element its own type,
    /// and all of its behaviour comes from the base.
    /// </summary>
    public class CountryCode : TextOnlyStringer
    {
    }
    #endregion    
    #region Address_Type::AddressFix
    public class AddressFix : AddressFix_Type
    {
    }
    #endregion
    #region Address_Type::AddressFree
    public class AddressFree : TextOnlyStringer
    {
    }
    #endregion
    #endregion подэлементы
    #endregion

    #region элемент MonAmnt_Type
    /// <summary>
    /// Text element whose only attribute is currCode, passed to AddAttrib with the true flag;
    /// PoolBalance reuses it for the pool total.
    /// </summary>
    public class MonAmnt_Type : TextOnlyStringer
    {
        private xmlString _currcode; public xmlString currCode { get { return _currcode; } }
        protected override void fillAttribs()
        {
            AddAttrib("currCode", currCode, true);
        }
    }
    #endregion

    #region Элемент NameOrganisation_Type
    public class NameOrganisation_Type : TextOnlyStringer
    {
        private xmlString _nametype; public xmlString nameType { get { return _nametype; } }
        private xmlString _translittype; public xmlString TranslitType { get { return _translittype; } }
        private xmlString _nameenteng; public xmlString NameEntEng { get { return _nameenteng; } }
        private xmlString _nameenttranslit; public xmlString NameEntTranslit { get { return _nameenttranslit; } }
        /// <summary>
        /// Of the four attributes, only TranslitType is passed with the true flag; all four go to
        /// AddAttrib in declared order.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType);
            AddAttrib("TranslitType", TranslitType, true);
            AddAttrib("NameEntEng", NameEntEng);
            AddAttrib("NameEntTranslit", NameEntTranslit);
        }
    }
    #endregion

    #region Элемент TIN_Type
    public class TIN_Type : TextOnlyStringer
    {
        private xmlString _tin; public xmlString TIN { get { return _tin; } }
        private xmlString _typeidn; public xmlString TypeIdn { get { return _typeidn; } }
        private xmlString _issuedby; public xmlString issuedBy { get { return _issuedby; } }
        private xmlString _reasoncodeind; public xmlString ReasonCodeInd { get { return _reasoncodeind; } }
        private xmlString _reasondescription; public xmlString ReasonDescription { get { return _reasondescription; } }
        private xmlString _resindiciaind; public xmlString ResIndiciaInd { get { return _resindiciaind; } }
        private xmlString _requestresult; public xmlString RequestResult { get { return _requestresult; } }

        /// <summary>
        /// The seven attributes are written in declared order, and issuedBy alone carries the true
        /// flag.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("TIN", TIN);
            AddAttrib("TypeIdn", TypeIdn);
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("ReasonCodeInd", ReasonCodeInd);
            AddAttrib("ReasonDescription", ReasonDescription);
            AddAttrib("ResIndiciaInd", ResIndiciaInd);
            AddAttrib("RequestResult", RequestResult);
        }
    }
    #endregion
    #region Элемент CorrectablePoolReport_Type
    /// <summary>
    /// Holds its four children as properties only; it derives from no stringer base, so it
    /// overrides neither fillAttribs nor initThis.
    /// </summary>
    public class CorrectablePoolReport_Type
    {
        private DocSpec _docspec; public DocSpec DocSpec { get { return _docspec; } }
        private AccountCount _accountcount; public AccountCount AccountCount { get { return _accountcount; } }
        private AccountPoolReportType _accountpoolreporttype; public AccountPoolReportType AccountPoolReportType { get { return _accountpoolreporttype; } }
        private PoolBalance _poolbalance; public PoolBalance PoolBalance { get { return _poolbalance; } }
    }

    #region подэлементы
    #region CorrectablePoolReport_Type::DocSpec
    public class DocSpec : DocSpec_Type
    {
    }
    #endregion
    #region CorrectablePoolReport_Type::AccountCount
    public class AccountCount : TextOnlyStringer
    {
    }
    #endregion
    #region CorrectablePoolReport_Type::AccountPoolReportType
    public class AccountPoolReportType : TextOnlyStringer
    {
    }
    #endregion
    #region CorrectablePoolReport_Type::PoolBalance
    public class PoolBalance : MonAmnt_Type
    {
    }
    #endregion
    #endregion подэлементы
    #endregion
}
