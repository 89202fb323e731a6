/*
 * Builds an organisation-party element from the ExportData716.strOrganisationParty record fetched
 * from Data for index. initThis stores that record in op and then adds the child elements in a
 * fixed sequence. Every getter reads op, so none should be used before initThis has run. Repeated
 * values (country codes, INs, names and addresses) are exposed as lazy sequences that build one
 * child per entry. The four optional codes TINRus, KPPRus, ConfirmCountryCode and ReasonCodeEnt
 * are added only when their raw string is non-empty.
 */
#region

using System.Collections.Generic;
using DrasaVex.CoreLib;

#endregion

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class OrganisationParty_Type : NoXMLStringer716Indexed
    {
        private ResCountryCode _rescountrycode;
        private IN _in;
        private TINRus _tinrus;
        private KPPRus _kpprus;
        private ConfirmCountryCode _confirmcountrycode;
        private ReasonCodeEnt _reasoncodeent;
        private NameRus_OrganisationParty_Type _namerus;
        private OrgName _name;
        private Address _address;
        private AcctHolderType _acctHolderType;
        private TrustIndicia _trustIndicia;
        /// <summary>
        /// Source record for every getter below; it is unset until initThis assigns it.
        /// </summary>
        private ExportData716.strOrganisationParty op;


        public IEnumerable<ResCountryCode> ResCountryCodes
        {
            get
            {
                foreach (string s in op.ResCountryCodes)
                {
                    // Cleared for each entry so the factory gets a null reference for every string
                    // in the list.
                    _rescountrycode = null;
                    yield return TextOnlyStringer.factory<ResCountryCode>(ref _rescountrycode, s);
                }
            }
        }

        public IEnumerable<IN> INs
        {
            get
            {
                foreach (var s in op.INs)
                {
                    _in = null;
                    // The lambda sets this entry's IN value on the child the factory has just
                    // made.
                    yield return NoXMLStringer.factory<IN>(ref _in, Data, () =>  _in.setIN(s));
                }
            }
        }

        public TINRus TINRus
        {
            get { return TextOnlyStringer.thenFactory<TINRus>(ref _tinrus, op.TINRus); }
        }

        public KPPRus KPPRus
        {
            get { return TextOnlyStringer.thenFactory<KPPRus>(ref _kpprus, op.KPPRus); }
        }

        public ConfirmCountryCode ConfirmCountryCode
        {
            get { return TextOnlyStringer.thenFactory<ConfirmCountryCode>(ref _confirmcountrycode, op.ConfirmCountryCode); }
        }

        public ReasonCodeEnt ReasonCodeEnt
        {
            get { return TextOnlyStringer.thenFactory<ReasonCodeEnt>(ref _reasoncodeent, op.ReasonCodeEnt); }
        }

        public NameRus_OrganisationParty_Type NameShRus
        {
            get { return TextOnlyStringer.factory<NameRus_OrganisationParty_Type>(ref _namerus, op.NameRus); }
        }

        public IEnumerable<OrgName> Names
        {
            get
            {
                foreach (var s in op.Names)
                {
                    // Names are built per entry by OrgName.createFormStruct instead of through a
                    // factory.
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
                    // The lambda copies this entry's address record into the new Address child.
                    yield return NoXMLStringer.factory<Address>(ref _address, Data, ()  => _address.setStrAddress(adr));
                }
            }
        }

        public AcctHolderType AcctHolderType
        {
            get { return TextOnlyStringer.thenFactory<AcctHolderType>(ref _acctHolderType, op.AcctHolderType); }
        }

        public TrustIndicia TrustIndicia
        {
            // A null or empty TrustIndicia falls back to "2", so this element always has a value
            // string. For example, "" gives "2", while "1" stays "1".
            get { return TextOnlyStringer.thenFactory<TrustIndicia>(ref _trustIndicia, string.IsNullOrEmpty(op.TrustIndicia) ? "2" : op.TrustIndicia); }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Must come before every addSubElement call below, since each getter reads op.
            op = Data.getOrganisationParty(index);

            // AcctHolderType, NameShRus and TrustIndicia are added without any emptiness check,
            // unlike the four codes further down.
            this.addSubElement(AcctHolderType);
            this.addSubElements<ResCountryCode>(ResCountryCodes);
            this.addSubElements<IN>(INs);
            // The getter is wrapped in a lambda and paired with a non-empty check on the raw
            // string. The KPPRus, ConfirmCountryCode and ReasonCodeEnt lines below follow the same
            // pattern.
            addSubElement(!string.IsNullOrEmpty(op.TINRus), () => TINRus);
            addSubElement(!string.IsNullOrEmpty(op.KPPRus), () => KPPRus);
            addSubElement(!string.IsNullOrEmpty(op.ConfirmCountryCode), () => ConfirmCountryCode);
            addSubElement(!string.IsNullOrEmpty(op.ReasonCodeEnt), () => ReasonCodeEnt);
            addSubElement(NameShRus);
            addSubElements<OrgName>(Names);
            addSubElements<Address>(Addresses);
            addSubElement(TrustIndicia);
        }


    }
}
