/*
 * Builds the individual-person and financial-account-number elements of the Doc716 version 05
 * export. PersonParty_Type holds one person record in _person, which a subclass fetches from
 * ExportData716 before it calls the base initThis. The base then skips the record if it has no
 * value; otherwise it turns each list and field of the record into child elements through the
 * factory helpers. FIAccountNumber_Type reads one account record, maps its state and flags to
 * optional attribute values, and puts the account number into the element text.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    using xmlStr = Common.xmlString;
    using xmlBool = Common.xmlBoolean;
    using xmlDate = Common.xmlDate;

    public abstract class PersonParty_Type : NoXMLStringer716Indexed
    {
        protected override string TagName
        {
            get { return "Individual"; }
        }

        private ResCountryCode _rescountrycode;
        /// <summary>
        /// Clears the shared field before each factory call, so every country code in the record
        /// gets its own object rather than the one left from the previous item.
        /// </summary>
        public IEnumerable<ResCountryCode> ResCountryCodes
        {
            get
            {
                foreach (var n in _person.ResCountryCodes)
                {
                    _rescountrycode = null;
                    yield return factory(ref _rescountrycode, n);
                }
            }
        }

        private TIN _tin;
        /// <summary>
        /// Builds a new TIN from each entry directly, with no factory or shared field.
        /// </summary>
        public IEnumerable<TIN> TINS
        {
            get
            {
                foreach (var t in _person.TINs)
                {
                    yield return new TIN(t);
                }
            }
        }

        public IEnumerable<DUL> DULs
        {
            get
            {
                foreach (var t in _person.DULs)
                {
                    yield return new DUL(t);
                }
            }
        }

        private Person_Name _name;
        public IEnumerable<Person_Name> Names
        {
            get
            {
                foreach (var n in _person.Names)
                {
                    _name = null;
                    // The init lambda captures this iteration's n and runs against the freshly
                    // cleared _name.
                    yield return factory(ref _name, Data, () => _name.initNamePerson(n.nameType, n.name, n.translitType));
                }
            }
        }

        private Address _address;
        public IEnumerable<Address> Addresses
        {
            get
            {
                foreach (var adr in _person.Addresses)
                {
                    _address = null;
                    yield return factory(ref _address, Data, () => _address.setStrAddress(adr));
                }
            }
        }

        private BirthInfo _birthinfo;
        /// <summary>
        /// Unlike the list properties, this does not clear the field first, so whatever factory
        /// left in _birthinfo on an earlier read is passed in again; initThis reads this property
        /// twice in one call.
        /// </summary>
        public BirthInfo BirthInfo
        {
            get
            {
                return factory(ref _birthinfo, Data, () => _birthinfo.initByStr(_person.BirthInfo));
            }
        }

        private TINRus _tinrus;
        public TINRus TINRus
        {
            get
            {
                // Cleared on every read, so each access calls thenFactory again; initThis reads
                // this property twice, once for the HasValue test and once for the value.
                _tinrus = null;
                return thenFactory(ref _tinrus, _person.TINRus);
            }
        }

        private ConfirmCountryCode _confirmcountrycode;
        public ConfirmCountryCode ConfirmCountryCode
        {
            get
            {
                _confirmcountrycode = null;
                return thenFactory(ref _confirmcountrycode, _person.ConfirmCountryCode);
            }
        }

        private ReasonCodeInd _reasoncodeind;
        public IEnumerable<ReasonCodeInd> ReasonCodeInds
        {
            get
            {
                foreach (var sReasonCteInd in _person.ReasonCodeInds)
                {
                    _reasoncodeind = null;
                    // The return value is ignored; the result is read back from the ref field, and
                    // an entry is yielded only if it has a value.
                    thenFactory(ref _reasoncodeind, sReasonCteInd);
                    if (HasValue(_reasoncodeind))
                        yield return _reasoncodeind;
                }
            }
        }

        private NameRus _namerus;
        public NameRus NameRus
        {
            get
            {
                // Passes null where the other factory calls pass Data.
                return factory(ref _namerus, null, () => _namerus.initByString(_person.NameRus));
            }
        }

        protected ExportData716.strPerson _person;

        /// <summary>
        /// Reads the record, so a subclass must assign _person before this is checked.
        /// </summary>
        public override bool hasValue
        {
            get { return _person.hasValue; }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // An empty record adds no child elements at all.
            if (!hasValue)
                return;

            // The calls run in this order, which fixes the order in which the children are added.
            addSubElements<ResCountryCode>(ResCountryCodes);
            addSubElements<TIN>(TINS);
            addSubElements<DUL>(DULs);
            addSubElements<Person_Name>(Names);
            addSubElement<NameRus>(NameRus);
            addSubElements<Address>(Addresses);
            addSubElement<BirthInfo>(BirthInfo.hasValue, BirthInfo);
            addSubElement<TINRus>(HasValue(TINRus), TINRus);
            addSubElement<ConfirmCountryCode>(HasValue(ConfirmCountryCode), ConfirmCountryCode);
            addSubElements<ReasonCodeInd>(ReasonCodeInds);
        }
    }

    public class ControllingPerson_Individual : PersonParty_Type
    {
        public int rowIndex { get; set; }

        /// <summary>
        /// rowIndex must be set before init, because it picks the controlling person together with
        /// index.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            // Assigned before base.initThis, because the base checks hasValue, which reads
            // _person.
            _person = ((ExportData716)exportData).getCntrlPerson(index, rowIndex);
            base.initThis(exportData);
        }
    }

    public class AccountHolder_Individual : PersonParty_Type
    {
        protected override void initThis(ExportData exportData)
        {
            _person = ((ExportData716)exportData).getAccHolderPerson(index);
            base.initThis(exportData);
        }
    }

    /// <summary>
    /// Adds no members; everything comes from TextOnlyStringer.
    /// </summary>
    public class CtrlgPersonType : TextOnlyStringer
    {
    }

    public class FIAccountNumber_Type : TextOnlyStringerIndexed
    {
        #region Attributes

        #region AcctNumberType
        private xmlStr _acctnumbertype;
        public xmlStr AcctNumberType { get { return _acctnumbertype; } }
        #endregion

        #region UndocumentedAccount
        private xmlBool _undocumentedaccount;
        public xmlBool UndocumentedAccount { get { return _undocumentedaccount; } }
        #endregion

        #region ClosedAccount
        private xmlBool _closedaccount;
        public xmlBool ClosedAccount { get { return _closedaccount; } }
        #endregion

        #region DormantAccount
        private xmlBool _dormantaccount;
        public xmlBool DormantAccount { get { return _dormantaccount; } }
        #endregion

        #region DateOpen
        private xmlDate _dateopen;
        public xmlDate DateOpen { get { return _dateopen; } }
        #endregion
        #endregion

        #region SubElements

        #region AcctNumberClass
        private xmlStr _acctnumberclass;
        public xmlStr AcctNumberClass { get { return _acctnumberclass; } }
        #endregion

        #region ClosedAccountEnforced
        private xmlBool _closedAccountEnforced;
        public xmlBool ClosedAccountEnforced { get { return _closedAccountEnforced; } }
        #endregion

        #region JointAccount
        private xmlBool _jointAccount;
        public xmlBool JointAccount { get { return _jointAccount; } }
        #endregion

        #region AcctContractType
        private xmlStr _acctContractType;
        public xmlStr AcctContractType { get { return _acctContractType; } }
        #endregion

        #endregion

        /// <summary>
        /// Although some of these properties are grouped under SubElements, all nine are added
        /// through AddAttrib, in this order; DateOpen and AcctNumberClass alone pass the extra true
        /// argument.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib<xmlStr>(nameof(AcctNumberType), AcctNumberType);
            AddAttrib<xmlBool>(nameof(UndocumentedAccount), UndocumentedAccount);
            AddAttrib<xmlBool>(nameof(ClosedAccount), ClosedAccount);
            AddAttrib<xmlBool>(nameof(ClosedAccountEnforced), ClosedAccountEnforced);
            AddAttrib<xmlBool>(nameof(DormantAccount), DormantAccount);
            AddAttrib<xmlBool>(nameof(JointAccount), JointAccount);
            AddAttrib<xmlDate>(nameof(DateOpen), DateOpen, true);
            AddAttrib<xmlStr>(nameof(AcctNumberClass), AcctNumberClass, true);
            AddAttrib<xmlStr>(nameof(AcctContractType), AcctContractType);
        }

        /// <summary>
        /// Lower-case keys compared against the lower-cased account state in initThis.
        /// </summary>
        private const string cUndocumentedAccount = "undocumentedaccount";
        private const string cClosedAccount = "closedaccount";
        private const string cDormantAccount = "dormantaccount";
        private const string cClosedAccountEnforced = "closedaccountenforced";
        private const string cJointAccount = "jointaccount";

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            var acacn = ((ExportData716)exportData).getAccountNumber(index);
            // An empty or null type leaves the attribute unset instead of storing an empty string.
            if (!String.IsNullOrEmpty(acacn.AcctNumberType)) xmlStr.strProp(ref _acctnumbertype, acacn.AcctNumberType);
            // The match ignores case: a state of "ClosedAccount" lowers to "closedaccount" and
            // sets only the closed flag. Any other state leaves all three flags null, and at most
            // one of them is ever set.
            switch (acacn.accState.ToLower())
            {
                case cUndocumentedAccount: xmlBool.boolProp(ref _undocumentedaccount, true); break;
                case cClosedAccount: xmlBool.boolProp(ref _closedaccount, true); break;
                case cDormantAccount: xmlBool.boolProp(ref _dormantaccount, true); break;
            }
            bool isClosedAccountEnforced;
            // Set only for an account already flagged closed, and only when the text parses as a
            // boolean. For example, "False" stores false, while "yes" fails TryParse and leaves
            // the field null.
            if (_closedaccount != null&&_closedaccount.boolValue&&bool.TryParse(acacn.ClosedAccountEnforced, out isClosedAccountEnforced)) xmlBool.boolProp(ref _closedAccountEnforced, isClosedAccountEnforced);
            // A false joint flag is left null rather than stored as false.
            if (acacn.JointAccount) xmlBool.boolProp(ref _jointAccount, true);
            // These three values are handed to the helpers unconditionally; any handling of empty
            // input is left to the helpers.
            xmlDate.dateProp(ref _dateopen, acacn.DateOpen);
            xmlStr.strProp(ref _acctnumberclass, acacn.AcctNumberClass);
            xmlStr.strProp(ref _acctContractType, acacn.AcctContractType);
            // The account number becomes the element's text, and the fields above become its
            // attributes.
            text = acacn.AccountNumber;
        }
    }
}
