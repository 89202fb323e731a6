/*
 * Element classes for the Vers6 layout of document 716, each exposing its values through read-only
 * properties over private fields. Classes based on TextOnlyStringer or NoXMLStringer716 that carry
 * attributes override fillAttribs and hand each attribute to AddAttrib by name, in the order the
 * calls are written. Some classes such as BirthInfo, CountryInfo, OrganParty_Type and
 * ReportingGroup derive from nothing listed here and only hold child elements or sequences of
 * them. Many classes add no members at all and differ from their base only by type name.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
    /// <summary>
    /// Adds nothing to TextOnlyStringer, like the other empty subclasses in this file.
    /// </summary>
    public class Title : TextOnlyStringer
    {
    }

    /// <summary>
    /// Carries one attribute, xnlNameType; MiddleName, NamePrefix and LastName have the identical
    /// shape.
    /// </summary>
    public class FirstName : TextOnlyStringer
    {
        private xmlString _xnlnametype;

        public xmlString xnlNameType { get { return _xnlnametype; } }

        /// <summary>
        /// Passes no third argument to AddAttrib, unlike attributes elsewhere in this file that
        /// pass true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("xnlNameType", xnlNameType);
        }
    }

    /// <summary>
    /// Same members as FirstName, so an edit to the xnlNameType attribute needs repeating in all
    /// four name-part classes to keep them alike.
    /// </summary>
    public class MiddleName : TextOnlyStringer
    {
        private xmlString _xnlnametype;

        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("xnlNameType", xnlNameType);
        }
    }

    /// <summary>
    /// Same single-attribute shape as FirstName.
    /// </summary>
    public class NamePrefix : TextOnlyStringer
    {
        private xmlString _xnlnametype;

        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("xnlNameType", xnlNameType);
        }
    }

    /// <summary>
    /// Same single-attribute shape as FirstName.
    /// </summary>
    public class LastName : TextOnlyStringer
    {
        private xmlString _xnlnametype;

        public xmlString xnlNameType { get { return _xnlnametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("xnlNameType", xnlNameType);
        }
    }

    public class GenerationIdentifier : TextOnlyStringer
    {
    }

    public class Suffix : TextOnlyStringer
    {
    }

    public class GeneralSuffix : TextOnlyStringer
    {
    }

    /// <summary>
    /// Seven string attributes plus a sequence of RequestOffshoreResult children exposed through
    /// the property declared after fillAttribs.
    /// </summary>
    public class TIN : TextOnlyStringer
    {
        private xmlString _tin;                     // ИНН ФЛ
        private xmlString _typeidn;                 // Тип лица
        private xmlString _issuedby;                // Код страны обязательства по представлению
        private xmlString _reasoncodeind;           // Причина отсутствия ИНН/TIN
        private xmlString _reasondescription;       // Пояснения
        private xmlString _resindiciaind;
        private xmlString _requestresult;
        /// <summary>
        /// Not passed to AddAttrib; it is reachable only through the RequestOffshoreResult
        /// property.
        /// </summary>
        private IEnumerable<RequestOffshoreResult> _requestoffshoreresult;


        /// <summary>
        /// Named fTIN because a member cannot share the name of its enclosing class; it is still
        /// emitted under the attribute name "TIN".
        /// </summary>
        public xmlString fTIN { get { return _tin; } }

        public xmlString TypeIdn { get { return _typeidn; } }

        public xmlString issuedBy { get { return _issuedby; } }

        public xmlString ReasonCodeInd { get { return _reasoncodeind; } }

        public xmlString ReasonDescription { get { return _reasondescription; } }

        public xmlString ResIndiciaInd { get { return _resindiciaind; } }

        public xmlString RequestResult { get { return _requestresult; } }

        /// <summary>
        /// TIN and ResIndiciaInd are the only two of the seven attributes passed with true as the
        /// third argument.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("TIN", fTIN, true);
            AddAttrib<xmlString>("TypeIdn", TypeIdn);
            AddAttrib<xmlString>("issuedBy", issuedBy);
            AddAttrib<xmlString>("ReasonCodeInd", ReasonCodeInd);
            AddAttrib<xmlString>("ReasonDescription", ReasonDescription);
            AddAttrib<xmlString>("ResIndiciaInd", ResIndiciaInd, true);
            AddAttrib<xmlString>("RequestResult", RequestResult);
        }

        /// <summary>
        /// Inside TIN this name refers to the property, so the class RequestOffshoreResult appears
        /// here only as the element type of the sequence.
        /// </summary>
        public IEnumerable<RequestOffshoreResult> RequestOffshoreResult { get { return _requestoffshoreresult; } }
    }

    /// <summary>
    /// Element type of the sequence returned by TIN.RequestOffshoreResult.
    /// </summary>
    public class RequestOffshoreResult : TextOnlyStringer
    {
    }

    /// <summary>
    /// документ удостоверения личности
    /// </summary>
    public class DUL : NoXMLStringer716
    {
        /// <summary>
        /// Unlike the text-only classes, DUL derives from NoXMLStringer716.
        /// </summary>
        private xmlString _numdul;      // Серия и номер ДУЛ
        private xmlString _typedul;     // Код типа ДУЛ
        private xmlString _issuedby;    // Кем выдан

        /// <summary>
        /// Серия и номер ДУЛ
        /// </summary>
        public xmlString NumDUL { get { return _numdul; } }

        /// <summary>
        /// Код типа ДУЛ
        /// </summary>
        public xmlString TypeDUL { get { return _typedul; } }

        /// <summary>
        /// Кем выдан
        /// </summary>
        public xmlString issuedBy { get { return _issuedby; } }

        /// <summary>
        /// All three attributes are passed with true, in the order NumDUL, TypeDUL, issuedBy.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("NumDUL", NumDUL, true);
            AddAttrib<xmlString>("TypeDUL", TypeDUL, true);
            AddAttrib<xmlString>("issuedBy", issuedBy, true);
        }
    }

    /// <summary>
    /// Adds nothing to NamePerson_Type.
    /// </summary>
    public class Name : NamePerson_Type
    {
    }

    /// <summary>
    /// Inside this class LastName, FirstName and MiddleName name the xmlString properties below,
    /// not the element classes of the same names declared above.
    /// </summary>
    public class NameRus : NoXMLStringer716
    {
        private xmlString _lastname;
        private xmlString _firstname;
        private xmlString _middlename;

        public xmlString LastName { get { return _lastname; } }
        public xmlString FirstName { get { return _firstname; } }
        public xmlString MiddleName { get { return _middlename; } }

        /// <summary>
        /// LastName and FirstName are passed with true; MiddleName is not.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("LastName", LastName, true);
            AddAttrib<xmlString>("FirstName", FirstName, true);
            AddAttrib<xmlString>("MiddleName", MiddleName);
        }
    }

    /// <summary>
    /// Adds nothing to Address_Type.
    /// </summary>
    public class Address : Address_Type
    {
    }

    #region Info elements
    /// <summary>
    /// A plain holder with no base class and no fillAttribs; its four children are separate element
    /// objects.
    /// </summary>
    public class BirthInfo
    {
        private BirthDate _birthdate;
        private City _city;
        private CitySubentity _citysubentity;
        private CountryInfo _countryinfo;

        public BirthDate BirthDate { get { return _birthdate; } }
        public City City { get { return _city; } }
        public CitySubentity CitySubentity { get { return _citysubentity; } }
        public CountryInfo CountryInfo { get { return _countryinfo; } }
    }

    public class BirthDate : TextOnlyStringer
    {
    }

    public class CitySubentity : TextOnlyStringer
    {
    }

    /// <summary>
    /// Plain holder pairing a country code element with a former country name element.
    /// </summary>
    public class CountryInfo
    {
        private CountryCode _countrycode;
        private FormerCountryName _formercountryname;

        public CountryCode CountryCode { get { return _countrycode; } }
        public FormerCountryName FormerCountryName { get { return _formercountryname; } }
    }

    public class FormerCountryName : TextOnlyStringer
    {
    }

    /// <summary>
    /// Inside TIN, the name ReasonCodeInd refers to TIN's xmlString property, not to this class.
    /// </summary>
    public class ReasonCodeInd : TextOnlyStringer
    {
    }

    /// <summary>
    /// Six string attributes; IN inherits all of them unchanged.
    /// </summary>
    public class OrganisationIN_Type : TextOnlyStringer
    {
        private xmlString _issuedby;
        private xmlString _typeidn;
        private xmlString _intype;
        private xmlString _reasoncodeent;
        private xmlString _reasondescription;
        private xmlString _requestresult;

        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString TypeIdn { get { return _typeidn; } }
        public xmlString INType { get { return _intype; } }
        public xmlString ReasonCodeEnt { get { return _reasoncodeent; } }
        public xmlString ReasonDescription { get { return _reasondescription; } }
        public xmlString RequestResult { get { return _requestresult; } }

        /// <summary>
        /// issuedBy and INType are the only two passed with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("issuedBy", issuedBy, true);
            AddAttrib<xmlString>("TypeIdn", TypeIdn);
            AddAttrib<xmlString>("INType", INType, true);
            AddAttrib<xmlString>("ReasonCodeEnt", ReasonCodeEnt);
            AddAttrib<xmlString>("ReasonDescription", ReasonDescription);
            AddAttrib<xmlString>("RequestResult", RequestResult);
        }
    }

    /// <summary>
    /// Two-attribute subset of OrganisationIN_Type, both passed with true, with no inheritance
    /// between the two types.
    /// </summary>
    public class OrganRUIN_Type : TextOnlyStringer
    {
        private xmlString _issuedby;
        private xmlString _intype;

        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString INType { get { return _intype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("issuedBy", issuedBy, true);
            AddAttrib<xmlString>("INType", INType, true);
        }
    }

    public class AcctHolderType : TextOnlyStringer
    {
    }

    public class ResCountryCode : TextOnlyStringer
    {
    }

    /// <summary>
    /// Inherits the six attributes of OrganisationIN_Type without change.
    /// </summary>
    public class IN : OrganisationIN_Type
    {
    }

    public class TINRus: TextOnlyStringer
    {
    }

    public class KPPRus: TextOnlyStringer
    {
    }

    public class ConfirmCountryCode : TextOnlyStringer
    {
    }

    /// <summary>
    /// Inside OrganisationIN_Type the name ReasonCodeEnt refers to its xmlString property, not to
    /// this class.
    /// </summary>
    public class ReasonCodeEnt : TextOnlyStringer 
    {
    }

    public class NameShRus: TextOnlyStringer
    {
    }

    /// <summary>
    /// Four attributes, none passed with true; NameOrg reuses the class unchanged.
    /// </summary>
    public class NameOrgType : NoXMLStringer716
    {
        private xmlString _nametype;
        private xmlString _translittype;
        private xmlString _nameenteng;
        private xmlString _nameenttranslit;

        public xmlString nameType { get { return _nametype; } }
        public xmlString TranslitType { get { return _translittype; } }
        public xmlString NameEntEng { get { return _nameenteng; } }
        public xmlString NameEntTranslit { get { return _nameenttranslit; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("nameType", nameType);
            AddAttrib<xmlString>("TranslitType", TranslitType);
            AddAttrib<xmlString>("NameEntEng", NameEntEng);
            AddAttrib<xmlString>("NameEntTranslit", NameEntTranslit);
        }
    }

    public class NameOrg : NameOrgType
    {
    }

    public class TrustIndicia : TextOnlyStringer
    {
    }
    #endregion Info elements

    /// <summary>
    /// Plain holder: residence country codes are a sequence, so several can be held, while INN,
    /// Address and NameOrg are single objects.
    /// </summary>
    public class OrganParty_Type
    {
        private IEnumerable<ResCountryCode> _rescountrycode;
        private INN _inn;
        private Address _address;
        private NameOrg _nameorg;

        public IEnumerable<ResCountryCode> ResCountryCode { get { return _rescountrycode; } }
        public INN INN { get { return _inn; } }
        public Address Address { get { return _address; } }
        public  NameOrg NameOrg { get { return _nameorg; } }
    }

    /// <summary>
    /// All three attributes are passed with true.
    /// </summary>
    public class INN: NoXMLStringer716
    {
        private xmlString _issuedby;
        private xmlString _intype;
        private xmlString _inn;

        public xmlString issuedBy { get { return _issuedby; } }
        public xmlString INType { get { return _intype; } }
        /// <summary>
        /// Named fINN because a member cannot share the name of its class INN; it is emitted under
        /// the attribute name "INN".
        /// </summary>
        public xmlString fINN { get { return _inn; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("issuedBy", issuedBy, true);
            AddAttrib<xmlString>("INType", INType, true);
            AddAttrib<xmlString>("INN", fINN, true);
        }

    }

    /// <summary>
    /// Adds a DocSpec to the party fields; ReportingFI inherits both.
    /// </summary>
    public class CorrectableOrganisationParty_Type : OrganParty_Type
    {
        private DocSpec _docspec;

        public DocSpec DocSpec { get { return _docspec; } }
    }

    /// <summary>
    /// Within this namespace, the simple name Type resolves to this class before the using
    /// directive for System is consulted, so code here that means System.Type must qualify it.
    /// </summary>
    public class Type : TextOnlyStringer
    {
    }

    public class PaymentDate : TextOnlyStringer
    {
    }

    /// <summary>
    /// One attribute, currCode, passed with true.
    /// </summary>
    public class PaymentAmnt : TextOnlyStringer
    {
        private xmlString _currcode;

        /// <summary>
        /// Код валюты
        /// </summary>
        public xmlString currCode { get { return _currcode; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("currCode", currCode, true);
        }
    }

    /// <summary>
    /// Plain holder for a sequence of account reports.
    /// </summary>
    public class ReportingGroup
    {
        private IEnumerable<AccountReport> _accountreport;

        public IEnumerable<AccountReport> AccountReport { get { return _accountreport; } }
    }

    public class ReportingFI : CorrectableOrganisationParty_Type
    {
    }

    /// <summary>
    /// Adds nothing to CorrectableAccountReport_Type.
    /// </summary>
    public class AccountReport : CorrectableAccountReport_Type
    {
    }

}
