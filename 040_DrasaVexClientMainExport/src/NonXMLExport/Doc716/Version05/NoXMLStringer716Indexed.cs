/*
 * Builds the indexed export elements for one Doc716 section: a due-diligence third party, an
 * organisation party and a controlling person. Each class's initThis calls base.initThis first and
 * then reads its record from ExportData716 by index, plus rowIndex where the class has one.
 * OrganisationParty_Type wraps the record's values in child elements and registers them through a
 * fixed sequence of addSubElement calls. Its collection properties clear their cached field before
 * each factory call, and ControllingPerson_Type clears and rebuilds its children on every property
 * read.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class DueDilThirdPartyInfo : NoXMLStringer716Indexed
    {
        private xmlString _tinrus = null;
        private xmlString _kpprus = null;
        private xmlString _nameshrus = null;
        /// <summary>
        /// Must be set before initThis, because it is passed together with index to
        /// getDueDilThirdPartyInfo to pick the record.
        /// </summary>
        public int rowIndex { get; set; }
        public xmlString TINRus { get { return _tinrus; } }
        public xmlString KPPRus { get { return _kpprus; } }
        public xmlString NameShRus { get { return _nameshrus; } }
        protected override void fillAttribs()
        {
            // The getters return fields that only initThis assigns, so fillAttribs yields nulls if
            // it runs first; TINRus and NameShRus pass true as the third argument, KPPRus does
            // not.
            AddAttrib<xmlString>("TINRus", TINRus, true);
            AddAttrib<xmlString>("KPPRus", KPPRus);
            AddAttrib<xmlString>("NameShRus", NameShRus, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Throws InvalidCastException if the caller passes any ExportData that is not an
            // ExportData716.
            ExportData716 d = (ExportData716)exportData;
            ExportData716.strDueDilThirdPartyInfo s = d.getDueDilThirdPartyInfo(rowIndex, index);
            _tinrus = new xmlString(s.TINRus);
            _kpprus = new xmlString(s.KPPRus);
            _nameshrus = new xmlString(s.NameShRus);
        }
    }
    public class OrganisationParty_Type : NoXMLStringer716Indexed
    {
        private ResCountryCode _rescountrycode = null;
        private IN _in = null;
        private TINRus _tinrus = null;
        private KPPRus _kpprus = null;
        private ConfirmCountryCode _confirmcountrycode = null;
        private ReasonCodeEnt _reasoncodeent  = null;
        private NameRus_OrganisationParty_Type _namerus = null;
        private OrgName _name = null;
        private Address _address = null;
        private AcctHolderType _acctHolderType = null;
        private TrustIndicia _trustIndicia = null;
        /// <summary>
        /// Assigned only in initThis, and every property below reads it.
        /// </summary>
        private ExportData716.strOrganisationParty op;
        public IEnumerable<ResCountryCode> ResCountryCodes
        {
            get
            {
                foreach (string s in op.ResCountryCodes)
                {
                    // Cleared before each call so factory starts from null for every code rather
                    // than from the previous item.
                    _rescountrycode = null;
                    yield return factory<ResCountryCode>(ref _rescountrycode, s);
                }
            }
        }
        public IEnumerable<IN> INs { 
            get 
            {
                foreach (ExportData716.strIN s in op.INs)
                {
                    _in = null;
                    // The delegate uses the current s and sets it on _in, the field factory was
                    // given by ref.
                    yield return factory<IN>(ref _in, Data, delegate() { _in.setIN(s); });
                }
            }
        }
        public TINRus TINRus { get { return thenFactory<TINRus>(ref _tinrus, op.TINRus); } }
        public KPPRus KPPRus { get { return thenFactory<KPPRus>(ref _kpprus, op.KPPRus); } }
        public ConfirmCountryCode ConfirmCountryCode { get { return thenFactory<ConfirmCountryCode>(ref _confirmcountrycode, op.ConfirmCountryCode); } }
        public ReasonCodeEnt ReasonCodeEnt { get { return thenFactory<ReasonCodeEnt>(ref _reasoncodeent, op.ReasonCodeEnt); } }
        public NameRus_OrganisationParty_Type NameShRus { get { return factory<NameRus_OrganisationParty_Type>(ref _namerus, op.NameRus); } }
        public IEnumerable<OrgName> Names
        {
            get 
            {
                foreach (ExportData716.strName s in op.Names)
                {
                    // Names bypass factory and the _name field; each item comes straight from
                    // OrgName.createFormStruct.
                    yield return OrgName.createFormStruct(s);
                }
            }
        }
        public IEnumerable<Address> Addresses
        {
            get
            {
                foreach (ExportData716.strAddress adr in op.Addresses)
                {
                    _address = null;
                    yield return factory<Address>(ref _address, Data, delegate() { _address.setStrAddress(adr); });
                }
            }
        }
        public AcctHolderType AcctHolderType { get { return thenFactory<AcctHolderType>(ref _acctHolderType, op.AcctHolderType); } }
        /// <summary>
        /// A null or empty value falls back to "2": "" gives "2", while "1" is kept as "1".
        /// </summary>
        public TrustIndicia TrustIndicia { get { return thenFactory<TrustIndicia>(ref _trustIndicia, String.IsNullOrEmpty(op.TrustIndicia) ? "2" : op.TrustIndicia); } }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // op has to be loaded before the addSubElement calls, since each property getter reads
            // it.
            op = Data.getOrganisationParty(index);
            // The sequence of these calls is the sequence in which the sub-elements are added.
            addSubElement<AcctHolderType>(AcctHolderType);
            addSubElements<ResCountryCode>(ResCountryCodes);
            addSubElements<IN>(INs);
            // These four optional fields are tested on the raw string and passed as delegates, so
            // their getters are only wrapped here; AcctHolderType, NameShRus and TrustIndicia are
            // read directly.
            addSubElement<TINRus>(!String.IsNullOrEmpty(op.TINRus), delegate(){ return TINRus;});
            addSubElement<KPPRus>(!String.IsNullOrEmpty(op.KPPRus), delegate() { return KPPRus; });
            addSubElement<ConfirmCountryCode>(!String.IsNullOrEmpty(op.ConfirmCountryCode), delegate() { return ConfirmCountryCode; });
            addSubElement<ReasonCodeEnt>(!String.IsNullOrEmpty(op.ReasonCodeEnt), delegate() { return ReasonCodeEnt; });
            // The NameShRus property wraps op.NameRus.
            addSubElement<NameRus_OrganisationParty_Type>(NameShRus);
            addSubElements<OrgName>(Names);
            addSubElements<Address>(Addresses);
            addSubElement<TrustIndicia>(TrustIndicia);
        }
    }
    public class Organisation : OrganisationParty_Type { }
    public class AcctHolderType :TextOnlyStringer { }
    public class ControllingPerson_Type : NoXMLStringer716Indexed
    {
        private ControllingPerson_Individual _individual = null;
        private CtrlgPersonType _ctrlgpersontype = null;
        public int rowIndex { get; set; }
        public ControllingPerson_Individual Individual
        {
            get
            {
                // Cleared on every read, so each access builds a new element from Data with this
                // index and rowIndex.
                _individual = null;
                factory<ControllingPerson_Individual>(ref _individual,Data, 
                    delegate() {
                        _individual.index = index;
                        _individual.rowIndex = rowIndex;
                    });
                // An element that has no value is reported as null.
                if (!_individual.hasValue) return null;
                return _individual;
            }
        }
        public CtrlgPersonType CtrlgPersonType
        {
            get
            {
                // Also rebuilt on each read, from getCtrlgPersonType(index, rowIndex).
                _ctrlgpersontype = null;
                return thenFactory<CtrlgPersonType>(ref _ctrlgpersontype, Data.getCtrlgPersonType(index, rowIndex));
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<ControllingPerson_Individual>(Individual);
            addSubElement<CtrlgPersonType>(CtrlgPersonType);
        }
        public override bool hasValue
        {
            get{
                // True when either child has a value; because each getter rebuilds its element,
                // this can build up to four elements, two per property.
                return ((CtrlgPersonType != null) && (CtrlgPersonType.hasValue)) || ((Individual != null) && Individual.hasValue);
            }
    }
}
}
