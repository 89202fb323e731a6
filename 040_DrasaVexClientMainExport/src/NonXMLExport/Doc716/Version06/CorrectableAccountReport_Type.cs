/*
 * Builds the correctable account report of the 716 non-XML export as a tree of stringer elements.
 * CorrectableAccountReport_Type reads one record of ExportData716, chosen by index, and creates
 * each child lazily through factory or thenFactory. Its initThis registers the children with
 * addSubElement in the order they are emitted. Payments and controlling persons are produced one
 * per data row. Person names, birth details and country details arrive as comma-separated strings
 * that utilsNonXML.splitter cuts into fixed positions.
 */
using DevExpress.Utils;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    /// <summary>
    /// One account report for the record at index; every child getter passes that index or a row
    /// derived from it down to the child it builds.
    /// </summary>
    public class CorrectableAccountReport_Type : NoXMLStringer716Indexed
    {
        #region Переменные

        private DocSpec _docspec;
        private AccountNumber _accountnumber;
        private AccountHolder _accountholder;
        private ControllingPerson _controllingperson;
        private AccountBalance _accountbalance;
        private Payment _payment;

        #endregion

        #region Свойства
        public DocSpec DocSpec
        {
            get
            {
                // The delegate only installs getDocSpec as a callback.
                // Data.docSpecAccReport(index) runs when the callback is invoked, and it reads
                // index at that moment, not when the property was first read.
                return factory(ref _docspec,Data, delegate
                {
                    _docspec.getDocSpec = delegate
                    { return Data.docSpecAccReport(index); };
                });
            }
        }

        public AccountNumber AccountNumber
        {
            get
            {
                // The init delegate copies the report's index into the child so it reads the same
                // record from Data.
                return
                    factory(
                        ref _accountnumber, Data,
                        delegate { _accountnumber.index = index; });
            }
        }

        public AccountHolder AccountHolder
        {
            get
            {
                return
                    factory(
                        ref _accountholder, Data,
                        delegate { _accountholder.index = index; });
            }
        }

        public IEnumerable<ControllingPerson> ControllingPersons
        {
            get
            {
                // A lazy iterator: rows are fetched and elements built only as the sequence is
                // enumerated, and enumerating it again builds new objects.
                foreach(int rowIndex in Data.getCtrlgPersonsRows(index))
                {
                    // The shared field is cleared before each row so factory starts from an empty
                    // field for every row. Each yielded element is a separate object, and after
                    // the loop the field holds only the last one built.
                    _controllingperson = null;
                    factory(ref _controllingperson, Data, delegate {
                        _controllingperson.index = index;
                        _controllingperson.rowIndex = rowIndex;
                    });
                    // The element is built before its value is checked, so rows without data are
                    // dropped here rather than in Data.
                    if (_controllingperson.hasValue)
                        yield return _controllingperson;
                };
            }
        }

        public AccountBalance AccountBalance
        {
            get
            {
                return
                    factory(
                        ref _accountbalance, Data,
                        delegate { _accountbalance.index = index; });
            }
        }

        public IEnumerable<Payment> Payments
        {
            get
            {
                // Here rows are filtered before an element is built, the opposite order to
                // ControllingPersons. Each yielded Payment carries its row through setPaymentRow.
                foreach (ExportData716.strPayment P in Data.paymentRow(index))
                    if (P.hasValue)
                    {
                        _payment = null;
                        yield return factory(ref _payment, Data, delegate
                        { _payment.setPaymentRow(P); });
                    }
            }
        }
        #endregion

        #region Переопределения
        /// <summary>
        /// The addSubElement calls set the output order. Controlling persons are emitted only for
        /// CRS101 account holders, and every filtered payment follows the balance.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(DocSpec);
            addSubElement(AccountNumber);
            addSubElement(AccountHolder);
            // This reads AccountHolder, which may create the holder through its getter. The holder
            // has already been added on the line above, so it exists by this point.
            if(isCRS101())
            {
                addSubElements(ControllingPersons);
            }
            addSubElement(AccountBalance);
            addSubElements(Payments);
        }
        #endregion

        #region Вспомогательные ф-и

        /// <summary>
        /// The comparison ignores case through ToUpper, so "crs101" matches. Any missing link in
        /// the holder, organisation or type chain leaves the string empty and the result false.
        /// </summary>
        private bool isCRS101()
        {
            var acctHoldType = string.Empty;

            if(AccountHolder != null &&
                AccountHolder.Organisation != null &&
                AccountHolder.Organisation.AcctHolderType != null &&
                AccountHolder.Organisation.AcctHolderType.hasValue)
            {
                acctHoldType = AccountHolder.Organisation.AcctHolderType.text.ToUpper();
            }

            return acctHoldType == "CRS101";
        }
        #endregion
    }

    public class AccountNumber : FIAccountNumber_Type { }

    public class AccountHolder : AccountHolder_Type
    {
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
    }
    public class ControllingPerson : ControllingPerson_Type { }

    /// <summary>
    /// Adds the balance amount as an AccountBalance attribute on top of whatever the monetary base
    /// type emits, such as the currency code supplied by setCurrCode.
    /// </summary>
    public class AccountBalance : MonAmnt_Type
    {
        private xmlDecimal _accountBalance;

        public xmlDecimal accountBalance
        {
            get
            {
                // Computed once per instance on first access. A later change of index does not
                // refresh the cached value.
                if(_accountBalance == null)
                {
                    _accountBalance = setAccBalance();
                }
                return _accountBalance;
            }
        }
        protected override void fillAttribs()
        {
            base.fillAttribs();
            AddAttrib("AccountBalance", accountBalance, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

        protected override xmlString setCurrCode()
        {
            // The cast requires the element to have been initialised with ExportData716 data; the
            // currency code is read for the same index as the amount.
            return xmlString.newString(((ExportData716)_exportData).getAccountBalance_CurrCode(index));
        }

        private xmlDecimal setAccBalance()
        {
            string value = ((ExportData716)_exportData).getAccountBalance(index);
            // The raw string from the data source is passed in both value positions, together with
            // the "0.00" pattern.
            return new xmlDecimal(value, value, "0.00");
        }
    }

    /// <summary>
    /// One payment element built from a single strPayment row. setPaymentRow must run before the
    /// child getters or initThis, because Type, PaymentAmnt, PaymentDate and hasValue all read P.
    /// </summary>
    public class Payment_Type : NoXMLStringer716
    {
        #region Переменные
        private Type _type;
        private PaymentAmnt _paymentamnt;
        private PaymentDate _paymentdate;

        ExportData716.strPayment P;

        #endregion

        #region Свойства
        public Type Type
        {
            get
            {
                // The payment type text is taken directly from the row.
                return factory(ref _type, P.type);
            }
        }
        public PaymentAmnt PaymentAmnt
        {
            get
            {
                return factory(ref _paymentamnt, Data, delegate { _paymentamnt.setPayment(P); });
            }
        }
        public PaymentDate PaymentDate
        {
            get
            {
                // The cached element is returned when present. Otherwise the row date is formatted
                // through xmlDate before factory wraps it.
                return _paymentdate ?? factory(ref _paymentdate, new xmlDate(P.date).ToString());
            }
        }
        public override bool hasValue
        {
            get { return P.hasValue; }
        }
        #endregion

        #region Установка режима выгрузки
        public void setPaymentRow(ExportData716.strPayment pr)
        {
            P = pr;
        }
        #endregion

        #region Переопределения
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(Type);
            // Only the date is optional. Type and amount are always added, and the emitted order
            // is type, date, amount.
            addSubElement(PaymentDate.hasValue, PaymentDate);
            addSubElement(PaymentAmnt);
        }
        #endregion
    }

    public class Payment : Payment_Type { }

    /// <summary>
    /// A person name built from one comma-separated string. Positions 0 and 1 are the preceding
    /// title and title. Pairs 2–3, 4–5, 6–7 and 8–9 hold value and name type for first, middle,
    /// prefix and last name. Positions 10, 11 and 12 are the generation identifier, suffix and
    /// general suffix.
    /// </summary>
    public class NamePerson_Type : NoXMLStringer716
    {
        #region Переменные
        private xmlString _nametype;
        private xmlString _translittype;
        private PrecedingTitle _precedingtitle;
        private Title _title;
        private FirstName _firstname;
        private MiddleName _middlename;
        private NamePrefix _nameprefix;
        private LastName _lastname;
        private GenerationIdentifier _generationidentifier;
        private Suffix _suffix;
        private GeneralSuffix _generalsuffix;

        /// <summary>
        /// Set only by initNamePerson. Every name-part getter indexes into it, so initNamePerson
        /// has to be called before those getters or initThis.
        /// </summary>
        utilsNonXML.splitter personProps;

        #endregion

        #region Свойства
        public xmlString nameType
        {
            get { return _nametype; }
        }
        public xmlString TranslitType
        {
            get { return _translittype; }
        }
        #endregion

        #region Переопределения
        /// <summary>
        /// Unlike AccountBalance, this override does not call the base, so only nameType and
        /// TranslitType are added here.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType, false);
            AddAttrib("TranslitType", TranslitType, false);
        }
        public PrecedingTitle PrecedingTitle
        {
            get { return thenFactory(ref _precedingtitle, personProps[0]); }
        }
        public Title Title
        {
            get { return thenFactory(ref _title, personProps[1]); }
        }
        public FirstName FirstName
        {
            // FirstName and LastName use factory, while the other parts use thenFactory. Each
            // passes the value and its name type as a two-element array.
            get { return factory(ref _firstname, new string[] { personProps[2], personProps[3] }); }
        }
        public MiddleName MiddleName
        {
            get { return thenFactory(ref _middlename, new string[] { personProps[4], personProps[5] }); }
        }
        public NamePrefix NamePrefix
        {
            get { return thenFactory(ref _nameprefix, new string[] { personProps[6], personProps[7] }); }
        }
        public LastName LastName
        {
            get { return factory(ref _lastname, new string[] { personProps[8], personProps[9] }); }
        }
        public GenerationIdentifier GenerationIdentifier
        {
            get { return thenFactory(ref _generationidentifier, personProps[10]); }
        }
        public Suffix Suffix
        {
            get
            {
                // The getter returns the field after thenFactory has run, rather than the call's
                // return value; GeneralSuffix below does the same.
                thenFactory(ref _suffix, personProps[11]);
                return _suffix;
            }
        }
        public GeneralSuffix GeneralSuffix
        {
            get
            {
                thenFactory(ref _generalsuffix, personProps[12]);
                return _generalsuffix;
            }
        }


        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The calls keep the splitter's positional order, from titles through first, middle,
            // prefix and last name to the suffixes.
            addSubElement(PrecedingTitle);
            addSubElement(Title);
            addSubElement(FirstName);
            addSubElement(MiddleName);
            addSubElement(NamePrefix);
            addSubElement(LastName);
            addSubElement(GenerationIdentifier);
            addSubElement(Suffix);
            addSubElement(GeneralSuffix); ;
        }

        #endregion

        #region Установка режима выгрузки
        /// <summary>
        /// Example: ",,Ivan,,,,,,Petrov,,,," yields FirstName values {"Ivan", ""} and LastName
        /// values {"Petrov", ""}, and all other parts get empty strings.
        /// </summary>
        public void initNamePerson(string nameType, string name, string translType)
        {
            // nameType and translType become the element's attributes; the name string only feeds
            // the child elements.
            xmlString.strProp(ref _nametype, nameType);
            xmlString.strProp(ref _translittype, translType);
            personProps = new utilsNonXML.splitter(name, ',');
        }
        #endregion
    }

    public class PrecedingTitle : TextOnlyStringer { }
    public class Title : TextOnlyStringer { }

    public class FirstName : NameInfo
    {
        #region Переменные
        private xmlString _xnlnametype;
        #endregion

        #region Свойства
        public xmlString xnlNameType
        {
            get { return _xnlnametype; }
        }
        #endregion

        #region Переопределения
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType, false);
        }

        protected override void setProps(string[] values)
        {
            // values[1] is the second array slot filled by NamePerson_Type. extractValue falls
            // back to "" when that slot cannot be read, and the result is stored through
            // thenStrProp.
            xmlString.thenStrProp(ref _xnlnametype, utilsNonXML.extractValue(values, 1, ""));
        }
        #endregion
    }

    public class MiddleName : NameInfo
    {
        #region Переменные
        private xmlString _xnlnametype;
        #endregion

        #region Свойства
        public xmlString xnlNameType
        {
            get { return _xnlnametype; }
        }
        #endregion

        #region Переопределения
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType, false);
        }

        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype, utilsNonXML.extractValue(values, 1, ""));
        }
        #endregion
    }

    public class NamePrefix : NameInfo
    {
        #region Переменные
        private xmlString _xnlnametype;
        #endregion

        #region Свойства
        public xmlString xnlNameType
        {
            get { return _xnlnametype; }
        }
        #endregion

        #region Переопределения
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType, false);
        }

        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype, utilsNonXML.extractValue(values, 1, ""));
        }
        #endregion
    }

    public class LastName : NameInfo
    {
        #region Переменные
        private xmlString _xnlnametype;
        #endregion

        #region Свойства
        public xmlString xnlNameType
        {
            get { return _xnlnametype; }
        }
        #endregion

        #region Переопределения
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType, false);
        }

        protected override void setProps(string[] values)
        {
            xmlString.thenStrProp(ref _xnlnametype, utilsNonXML.extractValue(values, 1, ""));
        }

        #endregion
    }
    public class GenerationIdentifier : TextOnlyStringer { }
    public class Suffix : TextOnlyStringer { }
    public class GeneralSuffix : TextOnlyStringer { }

    /// <summary>
    /// Wraps an identity document row passed to the constructor. Each getter builds a new xmlString
    /// from the row on every call, and all three attributes are added with the flag set to true.
    /// </summary>
    public class DUL : NoXMLStringer716
    {
        #region Переменные

        ExportData716.strDUL dul;

        #endregion

        #region Свойства

        public xmlString NumDUL
        {
            get { return new xmlString(dul.NumDUL); }
        }
        public xmlString TypeDUL
        {
            get { return new xmlString(dul.TypeDUL); }
        }
        public xmlString issuedBy
        {
            get { return new xmlString(dul.issuedBy); }
        }

        #endregion

        #region Переопределения

        protected override void fillAttribs()
        {
            AddAttrib("NumDUL", NumDUL, true);
            AddAttrib("TypeDUL", TypeDUL, true);
            AddAttrib("issuedBy", issuedBy, true);
        }

        #endregion

        #region Конструктор
        public DUL(ExportData716.strDUL d) { dul = d; }
        #endregion
    }

    public class Person_Name : NamePerson_Type
    {
        /// <summary>
        /// Emits this name under the tag "Name" instead of the one derived from the class.
        /// </summary>
        protected override string TagName { get { return "Name"; } }
    }

    /// <summary>
    /// All four children stay null until initByStr runs, and hasValue checks each one for null
    /// before asking it for a value.
    /// </summary>
    public class BirthInfo : NoXMLStringer716
    {
        #region Переменные

        private BirthDate _birthdate;
        private BirthCity _city;
        private CitySubentity _citysubentity;
        private CountryInfo _countryinfo;

        #endregion

        #region Переопределения

        public override bool hasValue
        {
            get
            {
                // True when at least one child exists and has a value. With no initByStr call, the
                // result is false.
                return (_birthdate != null && _birthdate.hasValue) ||
                       (_city != null && _city.hasValue) ||
                       (_citysubentity != null && _citysubentity.hasValue) ||
                       (_countryinfo != null && _countryinfo.hasValue);
            }
        }

        public BirthDate BirthDate
        {
            get { return _birthdate; }
        }
        public BirthCity City
        {
            get { return _city; }
        }
        public CitySubentity CitySubentity
        {
            get { return _citysubentity; }
        }
        public CountryInfo CountryInfo
        {
            get { return _countryinfo; }
        }

        #endregion

        #region Установка параметров выгрузки

        public void initByStr(string s)
        {
            // Positions are 0 date, 1 city, 2 city subentity, 3 country code and 4 former country
            // name. For example, a string with only positions 0 and 3 filled sets a birth date and
            // a country code, while city and subentity get empty values.
            var PS = new utilsNonXML.splitter(s, ',');
            // The date is passed through xmlDate before factory wraps it; city and subentity use
            // thenFactory.
            factory(ref _birthdate, new xmlDate(PS[0]).ToString());
            thenFactory(ref _city, PS[1]);
            thenFactory(ref _citysubentity, PS[2]);
            // The country pair is handed to CountryInfo.initByStr, which decides later which of
            // the two is emitted.
            factory(ref _countryinfo, Data, delegate { _countryinfo.initByStr(PS[3], PS[4]); });
        }

        #endregion

        #region Переопределения

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(BirthDate);
            addSubElement(City);
            addSubElement(CitySubentity);
            // Only the country block is conditional; date, city and subentity are added as they
            // stand.
            addSubElement(HasValue(CountryInfo) ,CountryInfo);
        }
        #endregion
    }

    /// <summary>
    /// Фамилия, имя, отчество на русском языке
    /// </summary>
    public class NameRus : NoXMLStringer716
    {
        #region Переменные
        xmlString _lastname;
        xmlString _firstname;
        xmlString _middlename;
        #endregion
        #region Свойства
        public xmlString LastName
        {
            get { return _lastname; }
        }
        public xmlString FirstName
        {
            get { return _firstname; }
        }
        public xmlString MiddleName
        {
            get { return _middlename; }
        }
        #endregion
        #region Переопределения
        protected override void fillAttribs()
        {
            AddAttrib("LastName", LastName, true);
            AddAttrib("FirstName", FirstName, true);
            AddAttrib("MiddleName", MiddleName, false);
        }
        #endregion
        #region Перевод в/из строку(ы)
        public void initByString(string s)
        {
            // The field order is last, first, middle. For example "Ivanov,Ivan,Ivanovich" sets
            // LastName "Ivanov", FirstName "Ivan" and MiddleName "Ivanovich". The middle name goes
            // through thenStrProp, unlike the other two.
            var SS = new utilsNonXML.splitter(s, ',');
            xmlString.strProp(ref _firstname, SS[1]);
            xmlString.strProp(ref _lastname, SS[0]);
            xmlString.thenStrProp(ref _middlename, SS[2]);
        }
        #endregion
    }

    /// <summary>
    /// Информация о НИС
    /// </summary>
    public class TIN : TIN_Type
    {
        public TIN(ExportData716.strTIN_Type t, ExportData716 data) : base(t, data) { }
    }
    public class Address :Address_Type
    { }
    public class BirthCity : TextOnlyStringer
    {
        /// <summary>
        /// Emits the birth city under the tag "City" instead of the class name.
        /// </summary>
        protected override string TagName
        {
            get { return "City"; }
        }
    }
    /// <summary>
    /// Дата рождения
    /// </summary>
    public class BirthDate : TextOnlyStringer { }
    public class CitySubentity : TextOnlyStringer { }

    /// <summary>
    /// Emits exactly one child: the current country code when it has a value, otherwise the former
    /// country name.
    /// </summary>
    public class CountryInfo : NoXMLStringer716
    {
        #region Переменные

        private CountryInfo_CountryCode _countrycode;
        private FormerCountryName _formercountryname;
        #endregion

        #region Свойства

        public CountryInfo_CountryCode CountryCode
        {
            get { return _countrycode; }
        }
        public FormerCountryName FormerCountryName
        {
            get { return _formercountryname; }
        }
        public override bool hasValue
        {
            get
            {
                // True when either part has a value, so an element with only a former country name
                // still counts as filled.
                return HasValue(_countrycode) ||
                HasValue(_formercountryname);
            }
        }

        #endregion

        #region Переопределения

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // The former name is added on the else branch without its own value check. In
            // BirthInfo, though, the whole block is skipped unless hasValue is true.
            if (CountryCode != null && CountryCode.hasValue)
                addSubElement(CountryCode);
            else
                addSubElement(FormerCountryName);
        }

        #endregion

        #region Установка параметров выгрузки

        /// <summary>
        /// The parameters share their names with the properties, so the factory calls receive the
        /// passed strings and not the current property values.
        /// </summary>
        public void initByStr(string CountryCode, string FormerCountryName)
        {
            factory(ref _countrycode, CountryCode);
            factory(ref _formercountryname, FormerCountryName);
        }
        #endregion
    }

    public class CountryInfo_CountryCode : TextOnlyStringer
    {
        protected override string TagName
        {
            // Emits this element under "CountryCode" instead of its class name.
            get { return "CountryCode"; }
        }
    }
    public class FormerCountryName : TextOnlyStringer { }
    public class TINRus : TextOnlyStringer { }
    public class ReasonCodeInd : TextOnlyStringer { }
}
