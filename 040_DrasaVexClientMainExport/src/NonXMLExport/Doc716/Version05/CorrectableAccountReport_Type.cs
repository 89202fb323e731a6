/*
 * Assembles one correctable account report, including its payments, for export. Each sub-element
 * is created through factory with the report's Data. It is then given this report's index, or, for
 * the document specification, a delegate that looks the spec up by index. initThis adds the
 * children in a fixed order: document spec, account number, holder, controlling persons, balance
 * and payments. Controlling persons and payments are lazy sequences over rows returned by Data,
 * and rows without a value are skipped. Payment_Type turns a single payment row into its type,
 * date and amount children.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class CorrectableAccountReport_Type : NoXMLStringer716Indexed
    {
        #region Sub-elements
        private DocSpec _docspec;
        private AccountNumber _accountnumber;
        private AccountHolder _accountholder;
        private ControllingPerson _controllingperson;
        private AccountBalance _accountbalance;
        private Payment _payment;

        public DocSpec DocSpec
        {
            get
            { return factory(ref _docspec, Data,
            ()=>
            { _docspec.getDocSpec = () => Data.docSpecAccReport(index);}
            ); }
        }
        public AccountNumber AccountNumber
        {
            get
            { return factory(ref _accountnumber, Data, () => { _accountnumber.index = index; }); }
        }
        public AccountHolder AccountHolder
        {
            get
            { return factory(ref _accountholder, Data, () => { _accountholder.index = index; }); }
        }
        public IEnumerable<ControllingPerson> ControllingPerson
        {
            get
            {
                foreach (int rowIndex in Data.getCtrlgPersonsRows(index))
                {
                    // The field is shared across iterations. It is reset so that factory starts
                    // from an empty field for each row, and after enumeration it holds only the
                    // last row's object.
                    _controllingperson = null;
                    factory(ref _controllingperson, Data, () =>
                    {
                        _controllingperson.index = index;
                        _controllingperson.rowIndex = rowIndex;
                    });
                    // Rows whose object has no value are dropped, so the sequence can be shorter
                    // than the row list, or empty.
                    if (_controllingperson.hasValue)
                        yield return _controllingperson;
                }
            }
        } 
        public AccountBalance AccountBalance
        {
            get { return factory(ref _accountbalance, Data, () => { _accountbalance.index = index; }); }
        }
        public IEnumerable<Payment> Payments
        {
            get
            { foreach (ExportData716.strPayment P in Data.paymentRow(index))
                {
                    // Empty payment rows are filtered out before any payment object is created for
                    // them.
                    if (!P.hasValue) continue;
                    _payment = null;                   
                    yield return factory( ref _payment, Data, ()=> { _payment.setPaymentRow(P); });
                }
            }

        }

        #endregion
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(DocSpec);
            addSubElement(AccountNumber);
            addSubElement(AccountHolder);
            // Enumerating the lazy sequences happens here, inside addSubElements. The order of
            // these calls is the order in which the children are added.
            addSubElements(ControllingPerson);
            addSubElement(AccountBalance);
            addSubElements(Payments);
        }
    }

    #region Payment
    public class Payment_Type : NoXMLStringer716
    {
        #region Sub-elements
        private Type _type;
        private PaymentAmnt _paymentamnt;
        private PaymentDate _paymentdate;
        /// <summary>
        /// The payment row that all three children read from. setPaymentRow must set it before the
        /// getters or initThis run.
        /// </summary>
        private ExportData716.strPayment P;
        

        public Type Type
        { get { return factory(ref _type, P.type); } }
        public PaymentAmnt PaymentAmnt
        { get { return factory(ref _paymentamnt, Data, ()=>{ _paymentamnt.setPayment(P); }); } }
        public PaymentDate PaymentDate
        {
            // Once the date element exists, the ?? skips factory. The row's date text goes through
            // xmlDate before use.
            get { return _paymentdate ?? factory(ref _paymentdate, new Common.xmlDate(P.date).ToString()); }
        }
        /// <summary>
        /// Whether the payment counts as empty depends only on the row, not on the child elements.
        /// </summary>
        public  override bool hasValue { get {return P.hasValue;}}
        #endregion
        public void setPaymentRow(ExportData716.strPayment pr)
        {
            P = pr;
            
        }

        #region 2.Type
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(Type);
            // The date is added only when it has a value; the type and amount are added without
            // that check.
            addSubElement(PaymentDate.hasValue, PaymentDate);
            addSubElement(PaymentAmnt);
        }
        #endregion

    }

    /// <summary>
    /// Concrete payment class that the report's Payments sequence creates and yields.
    /// </summary>
    public class Payment : Payment_Type { }

    #endregion
}
