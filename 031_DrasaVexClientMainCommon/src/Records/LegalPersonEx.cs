/*
 * Loads extra attributes of a legal person into a client-side record, filling only the group of
 * fields that matches the origin carried in the record's ID: bank, insurance, foreign or
 * budgetary. The record type is also its own data provider. The static constructor registers the
 * property descriptors and sets a shared instance as Provider. Fetch maps the ID's origin to a
 * request type, fetches one LegalPersonExInfo through the CSLA data portal and copies the matching
 * fields into the supplied Data. The read-only getters then read those values back through the
 * same descriptors.
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using Csla;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Keyed by TLegalPersonExID, whose Origin chooses both the request type and which property
    /// group Fetch writes, and whose LegalPersonID selects the legal person.
    /// </summary>
    public class LegalPersonEx : DrasaVex.Client.Main.Common.Records.Core.RecordBase<LegalPersonEx, TLegalPersonExID>, DrasaVex.Client.Main.Common.Records.Core.RecordBase<LegalPersonEx, TLegalPersonExID>.IDataProvider
    {
        #region Properties
        /// <summary>
        /// Descriptors are grouped by origin: Fetch writes only the group that matches the ID's
        /// Origin and never writes the others.
        /// </summary>
        private static readonly PropertyInfo<string> PBankRegNumber;
        private static readonly PropertyInfo<string> PBankBik;
        private static readonly PropertyInfo<string> PBankMfo;
        private static readonly PropertyInfo<string> PBankReportReceiver;

        private static readonly PropertyInfo<string> PInsurEgrssdNumber;

        private static readonly PropertyInfo<string> PBudgRsbName;
        private static readonly PropertyInfo<string> PBudgRsbCode;

        private static readonly PropertyInfo<string> PForeignOrgName;
        private static readonly PropertyInfo<string> PForeignTpCode;
        /// <summary>
        /// Both country descriptors are sub-records keyed by int, so Fetch stores a country ID
        /// while the getter returns a Country.
        /// </summary>
        private static readonly SubRecordInfo<Country, int> PForeignRegCountry;
        private static readonly PropertyInfo<string> PForeignAddress;
        private static readonly SubRecordInfo<Country, int> PForeignLocCountry;
        #endregion

        static LegalPersonEx()
        {
            #region Property definition and registration
            PBankRegNumber = SimpleProperty<string>();
            PBankBik = SimpleProperty<string>();
            PBankMfo = SimpleProperty<string>();
            PBankReportReceiver = SimpleProperty<string>();

            PInsurEgrssdNumber = SimpleProperty<string>();

            PBudgRsbName = SimpleProperty<string>();
            PBudgRsbCode = SimpleProperty<string>();

            PForeignOrgName = SimpleProperty<string>();
            PForeignTpCode = SimpleProperty<string>();
            PForeignRegCountry = SubRecord<Country, int>();
            PForeignAddress = SimpleProperty<string>();
            PForeignLocCountry = SubRecord<Country, int>();
            #endregion
            // The shared instance set as Provider is the object whose Fetch fills records of this
            // type.
            Provider = new LegalPersonEx();
        }

        public LegalPersonEx()
        {}

        #region Calculated getters
        public string BankRegNumber { get { return PBankRegNumber.Get(this); } }
        public string BankBik { get { return PBankBik.Get(this); } }
        public string BankMfo { get { return PBankMfo.Get(this); } }
        public string BankReportReceiver { get { return PBankReportReceiver.Get(this); } }

        public string InsurEgrssdNumber { get { return PInsurEgrssdNumber.Get(this); } }

        public string BudgRsbName { get { return PBudgRsbName.Get(this); } }
        public string BudgRsbCode { get { return PBudgRsbCode.Get(this); } }

        public string ForeignOrgName { get { return PForeignOrgName.Get(this); } }
        public string ForeignTpCode { get { return PForeignTpCode.Get(this); } }
        public Country ForeignRegCountry { get { return PForeignRegCountry.Get(this); } }
        public string ForeignAddress { get { return PForeignAddress.Get(this); } }
        public Country ForeignLocCountry { get { return PForeignLocCountry.Get(this); } }
        #endregion

        #region IDataProvider
        public void Fetch(TLegalPersonExID aID, Data aData)
        {
            // An Origin outside the four known values returns at the default case, before any
            // data-portal call, so no property is written.
            LegalPersonExType legalPersonExType = LegalPersonExType.Bank;
            switch (aID.Origin)
            {
                case EnLegalPersonExOrigin.Bank: legalPersonExType = LegalPersonExType.Bank; break;
                case EnLegalPersonExOrigin.Insurance: legalPersonExType = LegalPersonExType.Insurance; break;
                case EnLegalPersonExOrigin.Foreign: legalPersonExType = LegalPersonExType.Foreign; break;
                case EnLegalPersonExOrigin.Budgetary: legalPersonExType = LegalPersonExType.Budgetary; break;
                default: return;
            };
            // The criteria combine the request type chosen above with the legal person's ID.
            LegalPersonExInfo vInfo = Csla.DataPortal.Fetch<LegalPersonExInfo>(new LegalPersonExCriteria(legalPersonExType, aID.LegalPersonID));
            // When the portal returns null, nothing is written and every getter reads an unwritten
            // property.
            if (vInfo != null)
            {
                // The same Origin is switched on again so that only the fields of the requested
                // group are copied.
                switch (aID.Origin)
                {
                    case EnLegalPersonExOrigin.Bank:
                        aData.Set(PBankRegNumber, vInfo.BankRegNumber);
                        aData.Set(PBankBik, vInfo.BankBik);
                        aData.Set(PBankMfo, vInfo.BankMfo);
                        aData.Set(PBankReportReceiver, vInfo.BankReportReceiver);
                    break;

                    case EnLegalPersonExOrigin.Insurance:
                        aData.Set(PInsurEgrssdNumber, vInfo.InsurEgrssdNumber);
                    break;

                    case EnLegalPersonExOrigin.Foreign:
                        aData.Set(PForeignOrgName, vInfo.ForeignOrgName);
                        aData.Set(PForeignTpCode, vInfo.ForeignTpCode);
                        aData.Set(PForeignRegCountry, vInfo.ForeignRegCountryId);
                        // The foreign address is taken from the registration-country address field
                        // of the result.
                        aData.Set(PForeignAddress, vInfo.ForeignRegCountryAddress);
                        aData.Set(PForeignLocCountry, vInfo.ForeignLocCountryId);
                    break;

                    case EnLegalPersonExOrigin.Budgetary:
                        // Source members are spelled Rbs while the target descriptors are spelled
                        // Rsb; the pairing below is name and code.
                        aData.Set(PBudgRsbName, vInfo.BudgRbsName);
                        aData.Set(PBudgRsbCode, vInfo.BudgRbsCode);
                    break;
                }
            }
        }
        #endregion
    }
}
