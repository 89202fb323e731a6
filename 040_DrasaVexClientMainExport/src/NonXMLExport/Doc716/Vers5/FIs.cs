/*
 * Models the account-level elements of the Doc716 version 5 export: account holders, organisation
 * and person parties, controlling persons, account numbers, balances, payments and person names.
 * AccountHolder_Type is the only class here that chooses its children at run time, asking the
 * export data whether the holder at its index is an individual. Attribute-bearing classes override
 * fillAttribs to pass each named value to AddAttrib, while plain classes such as PersonParty_Type
 * and Payment_Type only declare child properties. Repeating children are held as IEnumerable
 * properties and single ones as plain properties.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    #region Элемент AccountHolder_Type
    public class AccountHolder_Type : NoXMLStringer716Indexed
    {
        private Organisation _organisation; public Organisation Organisation { get { return _organisation; } }
        /// <summary>
        /// Typed as AccountHolder_Individual, not as the Individual class declared later in this
        /// file for PersonParty_Type.
        /// </summary>
        private AccountHolder_Individual _individual; public AccountHolder_Individual Individual { get { return _individual; } }
        private DueDilThirdParty _dueDilThirdParty; public DueDilThirdParty DueDilThirdParty { get { return _dueDilThirdParty; } }
        private DueDilThirdPartyInfo _dueDilThirdPartyInfo; public DueDilThirdPartyInfo DueDilThirdPartyInfo { get { return _dueDilThirdPartyInfo; } }

        /// <summary>
        /// Delegates to the export data, keyed by the index inherited from NoXMLStringer716Indexed,
        /// so the answer depends on which holder this instance stands for.
        /// </summary>
        private bool isIndividual()
        {
            return Data.accountHolderIsIndividual(index);
        }

        /// <summary>
        /// Base setup runs first, then exactly one of Individual or Organisation is added, never
        /// both, followed in every case by DueDilThirdParty and DueDilThirdPartyInfo. For example,
        /// a holder whose index the data marks as an individual gets Individual, DueDilThirdParty
        /// and DueDilThirdPartyInfo as its three children, in that order.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (isIndividual())
                addSubElement(Individual);
            else
                addSubElement(Organisation);
            addSubElement(DueDilThirdParty);
            addSubElement(DueDilThirdPartyInfo);
        }
    }
    #endregion

    #region Элемент OrganisationParty_Type
    /// <summary>
    /// Carries the index from NoXMLStringer716Indexed but overrides neither fillAttribs nor
    /// initThis; its children are declared as properties, and ResCountryCode and IN may repeat.
    /// </summary>
    public class OrganisationParty_Type : NoXMLStringer716Indexed
    {
        private AcctHolderType _acctholdertype; public AcctHolderType AcctHolderType { get { return _acctholdertype; } }
        private IEnumerable<ResCountryCode> _rescountrycode; public IEnumerable<ResCountryCode> ResCountryCode { get { return _rescountrycode; } }
        private IEnumerable<IN> _in; public IEnumerable<IN> IN { get { return _in; } }
        private TINRus _tinrus; public TINRus TINRus { get { return _tinrus; } }
        private KPPRus _kpprus; public KPPRus KPPRus { get { return _kpprus; } }
        private ConfirmCountryCode _confirmcountrycode; public ConfirmCountryCode ConfirmCountryCode { get { return _confirmcountrycode; } }
        private ReasonCodeEnt _reasoncodeent; public ReasonCodeEnt ReasonCodeEnt { get { return _reasoncodeent; } }
        private NameShRus _nameshrus; public NameShRus NameShRus { get { return _nameshrus; } }
        private NameOrg _nameorg; public NameOrg NameOrg { get { return _nameorg; } }
        private Address _address; public Address Address { get { return _address; } }
        private TrustIndicia _trustindicia; public TrustIndicia TrustIndicia { get { return _trustindicia; } }
    }

    #region подэлементы
    #region OrganisationParty_Type::Organisation
    /// <summary>
    /// Organisation is the child that AccountHolder_Type adds when the holder at its index is not
    /// an individual.
    /// </summary>
    public class Organisation : OrganisationParty_Type
    {
    }
    #endregion
    #endregion
    #endregion




    #region Элемент DueDilThirdParty
    #region подэлементы
    #region DueDilThirdParty::DueDilThirdParty
    /// <summary>
    /// Empty text element that AccountHolder_Type.initThis adds whatever the holder kind.
    /// </summary>
    public class DueDilThirdParty : TextOnlyStringer
    {
    }
    #endregion
    #region DueDilThirdParty::DueDilThirdPartyInfo
    /// <summary>
    /// TINRus, KPPRus and NameShRus are child element types in OrganisationParty_Type, but here the
    /// same names are written as attributes, so they are separate xmlString fields, not those
    /// element types.
    /// </summary>
    public class DueDilThirdPartyInfo : NoXMLStringer716
    {
        /// <summary>
        /// TINRus and NameShRus are passed with the true flag; KPPRus is passed without it.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("TINRus", TINRus, true);
            AddAttrib("KPPRus", KPPRus);
            AddAttrib("NameShRus", NameShRus, true);
        }

        private xmlString _tinrus; public xmlString TINRus { get { return _tinrus; } }
        private xmlString _kpprus; public xmlString KPPRus { get { return _kpprus; } }
        private xmlString _nameshrus; public xmlString NameShRus { get { return _nameshrus; } }        
    }
    #endregion
    #endregion
    #endregion

    #region Элемент ControllingPerson_Type
    /// <summary>
    /// Plain class: one Individual child plus its CtrlgPersonType, with no output logic of its own.
    /// </summary>
    public class ControllingPerson_Type
    {
        //уникальных атрибутов у этого элемента нет, используем атрибуты PersonParty_Type        
        private Individual _individual; public Individual Individual { get { return _individual; } }
        private CtrlgPersonType _ctrlgpersontype; public CtrlgPersonType CtrlgPersonType { get { return _ctrlgpersontype; } }
    }
    #endregion

    #region Элемент PersonParty_Type
    /// <summary>
    /// Plain class with no stringer base; DUL and ReasonCodeInd are its repeating children, and the
    /// rest are single.
    /// </summary>
    public class PersonParty_Type
    {        
        private ResCountryCode _rescountrycode; public ResCountryCode ResCountryCode { get { return _rescountrycode; } }
        private TIN _tin; public TIN TIN { get { return _tin; } }
        private IEnumerable<DUL> _dul; public IEnumerable<DUL> DUL { get { return _dul; } }
        private Name _name; public Name Name { get { return _name; } }
        private NameRus _namerus; public NameRus NameRus { get { return _namerus; } }
        private Address _address; public Address Address { get { return _address; } }
        private BirthInfo _birthinfo; public BirthInfo BirthInfo { get { return _birthinfo; } }
        private TINRus _tinrus; public TINRus TINRus { get { return _tinrus; } }
        private ConfirmCountryCode _confirmcountrycode; public ConfirmCountryCode ConfirmCountryCode { get { return _confirmcountrycode; } }
        private IEnumerable<ReasonCodeInd> _reasoncodeind; public IEnumerable<ReasonCodeInd> ReasonCodeInd { get { return _reasoncodeind; } }
    }

    #region подэлементы
    #region PersonParty_Type::Individual
    /// <summary>
    /// Individual adds nothing to PersonParty_Type; ControllingPerson_Type uses it as its person
    /// child.
    /// </summary>
    public class Individual : PersonParty_Type
    {       
    }
    #endregion
    #endregion
    #endregion

    #region Элемент CtrlgPersonType
    #region подэлементы
    #region CrlgPersonType::CtrlgPersonType
    public class CtrlgPersonType : TextOnlyStringer
    {
    }
    #endregion
    #endregion
    #endregion


    #region Элемент FIAccountNumber_Type
    /// <summary>
    /// Text element with nine attributes of three kinds: strings, xmlBoolean flags for the account
    /// states, and an xmlDate for the opening date.
    /// </summary>
    public class FIAccountNumber_Type : TextOnlyStringer
    {
        private xmlString _acctnumbertype; public xmlString AcctNumberType { get { return _acctnumbertype; } }        
        private xmlBoolean _undocumentedaccount; public xmlBoolean UndocumentedAccount { get { return _undocumentedaccount; } }
        private xmlBoolean _closedaccount; public xmlBoolean ClosedAccount { get { return _closedaccount; } }
        private xmlBoolean _closedaccountenforced; public xmlBoolean ClosedAccountEnforced { get { return _closedaccountenforced; } }
        private xmlBoolean _dormantaccount; public xmlBoolean DormantAccount { get { return _dormantaccount; } }
        private xmlBoolean _jointaccount; public xmlBoolean JointAccount { get { return _jointaccount; } }
        private xmlDate _dateopen; public xmlDate DateOpen { get { return _dateopen; } }
        private xmlString _acctnumberclass; public xmlString AcctNumberClass { get { return _acctnumberclass; } }
        private xmlString _acctcontracttype; public xmlString AcctContractType { get { return _acctcontracttype; } }

        /// <summary>
        /// Attributes go to AddAttrib in declared order. Only DateOpen and AcctNumberClass carry
        /// the true flag; all five boolean flags are passed without it.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("AcctNumberType", AcctNumberType);
            AddAttrib("UndocumentedAccount", UndocumentedAccount);
            AddAttrib("ClosedAccount", ClosedAccount);
            AddAttrib("ClosedAccountEnforced", ClosedAccountEnforced);
            AddAttrib("DormantAccount", DormantAccount);
            AddAttrib("JointAccount", JointAccount);
            AddAttrib("DateOpen", DateOpen, true);
            AddAttrib("AcctNumberClass", AcctNumberClass, true);
            AddAttrib("AcctContractType", AcctContractType);
        }
    }
    #endregion
   
    #region Элемент CorrectableAccountReport_Type
    /// <summary>
    /// Plain holder of one account report's children; ControllingPerson and Payment are
    /// IEnumerable, so a report can hold several of each.
    /// </summary>
    public class CorrectableAccountReport_Type
    {
        private DocSpec _docspec; public DocSpec DocSpec { get { return _docspec; } }
        private AccountNumber _accountnumber; public AccountNumber AccountNumber { get { return _accountnumber; } }
        private AccountHolder _accountholder; public AccountHolder AccountHolder { get { return _accountholder; } }
        private IEnumerable<ControllingPerson> _controllingperson; public IEnumerable<ControllingPerson> ControllingPerson { get { return _controllingperson; } }
        private AccountBalance _accountbalance; public AccountBalance AccountBalance { get { return _accountbalance; } }
        private IEnumerable<Payment> _payment; public IEnumerable<Payment> Payment { get { return _payment; } }
    }

    #region AccountBalance
    /// <summary>
    /// Unlike PoolBalance, which is a text element with a currCode attribute, this class writes
    /// both the currency code and the amount as attributes, each with the true flag.
    /// </summary>
    public class AccountBalance : NoXMLStringer716
    {
        private xmlString _currcode; public xmlString currCode { get { return _currcode; } }
        /// <summary>
        /// The property cannot be named AccountBalance, because C# forbids a member from sharing
        /// its enclosing type's name, so fillAttribs maps fAccountBalance to the attribute name
        /// AccountBalance.
        /// </summary>
        private xmlString _accountbalance; public xmlString fAccountBalance { get { return _accountbalance; } }
        protected override void fillAttribs()
        {
            AddAttrib("currCode", currCode, true);
            AddAttrib("AccountBalance", fAccountBalance, true);
        }
    }
    #endregion
    #region подэлементы
    #region CorrectableAccountReport_Type::AccountNumber
    public class AccountNumber : FIAccountNumber_Type
    {
    }
    #endregion
    #region CorrectableAccountReport_Type::AccountHolder
    /// <summary>
    /// AccountHolder reuses AccountHolder_Type unchanged, so its choice of children is the one made
    /// in AccountHolder_Type.initThis.
    /// </summary>
    public class AccountHolder : AccountHolder_Type
    {
    }
    #endregion
    #region CorrectableAccountReport_Type::ControllingPerson
    public class ControllingPerson : ControllingPerson_Type
    {
    }
    #endregion
    #endregion
    #endregion


    #region Элемент Payment_Type
    /// <summary>
    /// Plain class listing the Type, PaymentDate and PaymentAmnt children; Payment derives from it
    /// without adding anything.
    /// </summary>
    public class Payment_Type
    {
        private Type _type; public Type Type { get { return _type; } }
        private PaymentDate _paymentdate; public PaymentDate PaymentDate { get { return _paymentdate; } }
        private PaymentAmnt _paymentamnt; public PaymentAmnt PaymentAmnt { get { return _paymentamnt; } }
    }

    #region подэлемент
    #region Payment_Type::Payment
    public class Payment : Payment_Type
    {

    }
    #endregion
    #endregion
    #endregion




    #region Элемент NamePerson_Type
    /// <summary>
    /// Unlike the other parts of this file, a person name has both attributes and children:
    /// fillAttribs writes nameType and TranslitType, and among the children Title, MiddleName,
    /// GenerationIdentifier and Suffix may repeat.
    /// </summary>
    public class NamePerson_Type : NoXMLStringer716
    {
        private xmlString _nametype; public xmlString nameType { get { return _nametype; } }//required
        private xmlString _translittype; public xmlString TranslitType { get { return _translittype; } }//optional
        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType);//required
            AddAttrib("TranslitType", TranslitType);//optional
        }

        private PrecedingTitle _precedingtitle; public PrecedingTitle PrecedingTitle { get { return _precedingtitle; } }
        private IEnumerable<Title> _title; public IEnumerable<Title> Title { get { return _title; } }
        private FirstName _firstname; public FirstName FirstName { get { return _firstname; } }
        private IEnumerable<MiddleName> _middlename; public IEnumerable<MiddleName> MiddleName { get { return _middlename; } }
        private NamePrefix _nameprefix; public NamePrefix NamePrefix { get { return _nameprefix; } }
        private LastName _lastname; public LastName LastName { get { return _lastname; } }
        private IEnumerable<GenerationIdentifier> _generationidentifier; public IEnumerable<GenerationIdentifier> GenerationIdentifier { get { return _generationidentifier; } }
        private IEnumerable<Suffix> _suffix; public IEnumerable<Suffix> Suffix { get { return _suffix; } }
        private GeneralSuffix _generalsuffix; public GeneralSuffix GeneralSuffix { get { return _generalsuffix; } }
    }
    #endregion

    #region Элемент StringMin1Max200_Type
    /// <summary>
    /// Defines the single xnlNameType attribute that FirstName, MiddleName, NamePrefix and LastName
    /// below each declare again for themselves rather than inherit from this class.
    /// </summary>
    public class StringMin1Max200_Type : TextOnlyStringer
    {
        private xmlString _xnlnametype; public xmlString xnlNameType { get { return _xnlnametype; } }        
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType);
        }
    }

    #region подэлементы
    #region NamePerson_Type::PrecedingTitle
    /// <summary>
    /// PrecedingTitle and Title, like the last three name parts, carry only text and no attributes.
    /// </summary>
    public class PrecedingTitle : TextOnlyStringer
    {
    }
    #endregion
    #region NamePerson_Type::Title
    public class Title : TextOnlyStringer
    {
    }
    #endregion
    #region NamePerson_Type::FirstName
    /// <summary>
    /// Has the same single xnlNameType attribute as StringMin1Max200_Type, passed without the true
    /// flag; changing that attribute means editing each of the four classes that repeat it.
    /// </summary>
    public class FirstName : TextOnlyStringer
    {
        private xmlString _xnlnametype; public xmlString xnlNameType { get { return _xnlnametype; } }
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType);
        }
    }
    #endregion
    #region NamePerson_Type::MiddleName
    public class MiddleName : TextOnlyStringer
    {
        private xmlString _xnlnametype; public xmlString xnlNameType { get { return _xnlnametype; } }
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType);
        }
    }
    #endregion
    #region NamePerson_Type::NamePrefix
    public class NamePrefix : TextOnlyStringer
    {
        private xmlString _xnlnametype; public xmlString xnlNameType { get { return _xnlnametype; } }
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType);
        }
    }
    #endregion
    #region NamePerson_Type::LastName
    public class LastName : TextOnlyStringer
    {
        private xmlString _xnlnametype; public xmlString xnlNameType { get { return _xnlnametype; } }
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType);
        }
    }
    #endregion
    #region NamePerson_Type::GenerationIdentifier
    /// <summary>
    /// GenerationIdentifier, Suffix and GeneralSuffix carry no attributes, only the text handled by
    /// TextOnlyStringer.
    /// </summary>
    public class GenerationIdentifier : TextOnlyStringer
    {
    }
    #endregion
    #region NamePerson_Type::Suffix
    public class Suffix : TextOnlyStringer
    {
    }
    #endregion
    #region NamePerson_Type::GeneralSuffix
    public class GeneralSuffix : TextOnlyStringer
    {
    }
    #endregion
    #endregion
    #endregion
}
