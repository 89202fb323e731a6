/*
 * Builds the export tree for one corrected account report and its pieces: balance, payments and a
 * person's name split from one delimited string. Each container reads its data through the shared
 * export data by the report's index and creates its children through the base factories. initThis
 * then registers those children in a fixed order. Each payment carries its own row. A person's
 * name comes from a comma-split string whose slots are handed to the name parts.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    /// <summary>
    /// Определяет тип CorrectableAccountReport_Type: содержит данные об измененном счете финансового учреждения.
    /// </summary>
    public class CorrectableAccountReport_Type : NoXMLStringer716Indexed
    {
        /// <summary>
        /// The element fields are filled by the factory calls in the getters below, with the
        /// report's index or row passed in through the setup delegates.
        /// </summary>
        private DocSpec _docspec;
        private AccountNumber _accountnumber;
        private AccountHolder _accountholder;
        private ControllingPerson _controllingperson;
        private AccountBalance _accountbalance;
        private Payment _payment;

        public DocSpec DocSpec
        {
            get
            {
                return factory<DocSpec>(ref _docspec, Data,
                   delegate
                   {
                       // The lambda reads index when getDocSpec is invoked, not when the DocSpec
                       // element is created, because it captures this instance.
                       _docspec.getDocSpec = () => Data.docSpecAccReport(index);
                   });
            }
        }

        public AccountNumber AccountNumber
        {
            get
            {
                return factory<AccountNumber>(ref _accountnumber, Data,
                   delegate
                   {
                       _accountnumber.index = index;
                   });
            }
        }

        public AccountHolder AccountHolder
        {
            get
            {
                return factory<AccountHolder>(ref _accountholder, Data,
                   delegate
                   {
                       _accountholder.index = index;
                   });
            }
        }

        public IEnumerable<ControllingPerson> ControllingPerson
        {
            get
            {
                // Each row index returned for this report gives one ControllingPerson element,
                // which carries both the report index and its own row index.
                foreach (var rowIndex in Data.getCtrlgPersonsRows(index))
                {
                    // The field is cleared so the factory is not handed the previous row's element
                    // through the ref argument.
                    _controllingperson = null;

                    var ccp = factory<ControllingPerson>(ref _controllingperson, Data,
                    delegate
                    {
                        _controllingperson.index = index;
                        _controllingperson.rowIndex = rowIndex;
                    });

                    // Persons whose element reports no value are skipped, so an empty row adds
                    // nothing to the sequence.
                    if (_controllingperson.hasValue)
                        yield return _controllingperson;
                }
            }
        }

        public AccountBalance AccountBalance
        {
            get
            {
                return factory<AccountBalance>(ref _accountbalance, Data,
                   delegate
                   {
                       _accountbalance.index = index;
                   });
            }
        }

        public IEnumerable<Payment> Payments
        {
            get
            {
                // Rows are filtered on the row's own hasValue before any element is built.
                // ControllingPerson instead checks the built element.
                foreach (var P in Data.paymentRow(index))
                {
                    if (P.hasValue)
                    {
                        _payment = null;
                        var result = factory<Payment>(ref _payment, Data,
                            delegate
                            {
                                // The row is copied into the Payment before initThis runs, so its
                                // Type and PaymentAmnt getters read this row.
                                _payment.setPaymentRow(P);
                            });

                        yield return result;
                    }
                }
            }
        }

        #region NoXMLStriger716implementation

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Children are registered in this order: DocSpec, AccountNumber, AccountHolder, every
            // ControllingPerson, AccountBalance, then every Payment.
            addSubElement<DocSpec>(DocSpec);
            addSubElement<AccountNumber>(AccountNumber);
            addSubElement<AccountHolder>(AccountHolder);
            // The getter is an iterator, so enumerating it here builds the person elements one row
            // at a time.
            addSubElements<ControllingPerson>(ControllingPerson);
            addSubElement<AccountBalance>(AccountBalance);
            addSubElements<Payment>(Payments);
        }
        #endregion
    }

    /// <summary>
    /// Определяет тип AccountNumber: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class AccountNumber : FIAccountNumber_Type
    {

    }

    /// <summary>
    /// Определяет тип AccountHolder: содержит имя тега и Whitespaces в одну строку.
    /// </summary>
    public class AccountHolder : AccountHolder_Type
    {
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
    }

    public class ControllingPerson : ControllingPerson_Type
    {

    }

    public class AccountBalance : MonAmnt_Type
    {
        xmlDecimal _accountBalance;
        /// <summary>
        /// Computed on first read and cached. Later reads return the same xmlDecimal even if the
        /// export data changes.
        /// </summary>
        public xmlDecimal accountBalance
        {
            get
            {
                if (_accountBalance == null)
                    _accountBalance = setAccBalance();

                return _accountBalance;
            }
        }

        protected override void fillAttribs()
        {
            base.fillAttribs();
            // Passing the property, not the field, makes sure the balance is loaded before it is
            // added as a required attribute.
            AddAttrib<xmlDecimal>(/* schema attrib name */"AccountBalance", accountBalance, required: true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

        protected override xmlString setCurrCode()
        {
            // _exportData must be an ExportData716 here, otherwise the cast throws
            // InvalidCastException. The same holds in setAccBalance.
            return xmlString.newString(((ExportData716)_exportData).getAccountBalance_CurrCode(index));
        }

        xmlDecimal setAccBalance()
        {
            var s = ((ExportData716)_exportData).getAccountBalance(index);

            // The same balance value goes into the first two arguments, together with the format
            // "0.00".
            return new xmlDecimal(
                s
                , s
                , "0.00"
                );
        }
    }

    /// <summary>
    /// Определяет тип Payment: содержит данные о переводах средств и их суммарной выплате, произведенной владельцу счета,
    /// или выплатах, от имени владельца счета, в соответствии с учетной записью финансового учреждения.
    /// </summary>
    public class Payment_Type : NoXMLStringer716
    {
        private Type _type;
        private PaymentAmnt _paymentamnt;
        /// <summary>
        /// Row data set by setPaymentRow. Type, PaymentAmnt and hasValue all read it, so it must be
        /// set before any of them is used.
        /// </summary>
        ExportData716.strPayment P;
        public Type Type
        {
            get { return TextOnlyStringer.factory<Type>(ref _type, P.type); }
        }

        public PaymentAmnt PaymentAmnt
        {
            get
            {
                return factory<PaymentAmnt>(ref _paymentamnt, Data,
                   delegate
                   {
                       _paymentamnt.setPayment(P);
                   });
            }
        }

        #region NoXMLStriger716implementation
        /// <summary>
        /// Emptiness follows the payment row alone, not the child elements.
        /// </summary>
        public override bool hasValue
        {
            get
            {
                return P.hasValue;
            }
        }

        public void setPaymentRow(ExportData716.strPayment pr)
        {
            P = pr;
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // Type is registered before PaymentAmnt, and that order fixes their order among the
            // children.
            addSubElement<Type>(Type);
            addSubElement<PaymentAmnt>(PaymentAmnt);
        }
        #endregion

    }
    public class Payment : Payment_Type
    {

    }



    public class NamePerson_Type : NoXMLStringer716
    {
        private xmlString _nametype;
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
        /// Holds the comma-split name string. Slots 0 and 1 are the preceding title and title, and
        /// 2–9 are value/name-type pairs for first, middle, prefix and last name. Slots 10–12 are
        /// the generation identifier, suffix and general suffix.
        /// </summary>
        utilsNonXML.splitter personProps;
        public xmlString nameType { get { return _nametype; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"nameType", nameType, required: false);
        }
        public PrecedingTitle PrecedingTitle
        {
            get
            {
                // thenFactory variants are used for optional parts. FirstName and LastName instead
                // use factory.
                return TextOnlyStringer.thenFactory<PrecedingTitle>(ref _precedingtitle,
                personProps[0]);
            }
        }
        public Title Title
        {
            get
            {
                return TextOnlyStringer.thenFactory<Title>(ref _title,
                personProps[1]);
            }
        }
        public FirstName FirstName
        {
            get
            {
                // NameInfo.factory always builds the element, even from an empty slot, and its
                // first array entry becomes the text. For example, slots "John","Given" give the
                // text John with name-type Given.
                return NameInfo.factory<FirstName>(ref _firstname,
                new[] { personProps[2], personProps[3] });
            }
        }
        public MiddleName MiddleName
        {
            get
            {
                // NameInfo.thenFactory builds only when the value slot is non-empty. When slot 4
                // is empty, _middlename keeps its current value, which may be null.
                return NameInfo.thenFactory<MiddleName>(ref _middlename,
                new[] { personProps[4], personProps[5] });
            }
        }
        public NamePrefix NamePrefix
        {
            get
            {
                return NameInfo.thenFactory<NamePrefix>(ref _nameprefix,
                new[] { personProps[6], personProps[7] });
            }
        }
        public LastName LastName
        {
            get
            {
                // Like FirstName, the last name is always built. Slot 9 becomes its name-type when
                // set.
                return NameInfo.factory<LastName>(ref _lastname,
                new[] { personProps[8], personProps[9] });
            }
        }
        public GenerationIdentifier GenerationIdentifier
        {
            get
            {
                return TextOnlyStringer.thenFactory<GenerationIdentifier>(ref _generationidentifier,
                personProps[10]);
            }
        }
        public Suffix Suffix
        {
            get
            {
                TextOnlyStringer.thenFactory<Suffix>(ref _suffix,
                personProps[11]);
                // The factory's return value is not used here; the getter returns the field
                // instead.
                return _suffix;
            }
        }
        public GeneralSuffix GeneralSuffix
        {
            get
            {
                TextOnlyStringer.thenFactory<GeneralSuffix>(ref _generalsuffix,
                personProps[12]);
                return _generalsuffix;
            }
        }


        /// <summary>
        /// initNamePerson must have run first so personProps holds the name string when the getters
        /// below read it.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // The children are added in schema order, from the preceding title through the general
            // suffix.
            addSubElement<PrecedingTitle>(this.PrecedingTitle);
            addSubElement<Title>(this.Title);
            addSubElement<FirstName>(this.FirstName);
            addSubElement<MiddleName>(this.MiddleName);
            addSubElement<NamePrefix>(this.NamePrefix);
            addSubElement<LastName>(this.LastName);
            addSubElement<GenerationIdentifier>(this.GenerationIdentifier);
            addSubElement<Suffix>(this.Suffix);
            addSubElement<GeneralSuffix>(this.GeneralSuffix);
        }

        public void initNamePerson(string nameType, string name)
        {
            // strProp stores nameType into _nametype, which fillAttribs emits as the optional
            // "nameType" attribute.
            xmlString.strProp(ref _nametype, nameType);
            // Splitting only stores the string. The name-part elements are built later, when
            // initThis reads the getters.
            personProps = new utilsNonXML.splitter(name, ',');
        }
    }


    /// <summary>
    /// Определяет тип PrecedingTitle: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class PrecedingTitle : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип Title: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class Title : TextOnlyStringer
    {

    }
}
