/*
 * Editable CSLA business object for a bank taxpayer: identifiers, registration and bank codes,
 * report receiver, a branch flag and a nested editable legal person. The static factory methods
 * send create and fetch requests to the CSLA data portal, and the ObjectFactory attribute directs
 * the portal to a named server-side factory type. Values live in CSLA managed properties. Public
 * setters go through SetProperty, which runs business rules and change tracking, while
 * LoadProperty only stores the value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Domain.BankTaxPayer.Edit
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BankTaxPayer.Edit.BankTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BankTaxPayerEdit : BusinessBase<BankTaxPayerEdit>, ILegalPersonTaxPayer, ITaxPayer
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }
        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty = RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }
        public static readonly PropertyInfo<string> RegNumberProperty = RegisterProperty<string>(c => c.RegNumber);
        public string RegNumber
        {
            get { return GetProperty(RegNumberProperty); }
            set { SetProperty(RegNumberProperty, value); }
        }
        public static readonly PropertyInfo<String> BikProperty = RegisterProperty<String>(c => c.Bik);
        public String Bik
        {
            get { return GetProperty(BikProperty); }
            set { SetProperty(BikProperty, value); }
        }
        public static readonly PropertyInfo<String> MfoProperty = RegisterProperty<String>(c => c.Mfo);
        public String Mfo
        {
            get { return GetProperty(MfoProperty); }
            set { SetProperty(MfoProperty, value); }
        }
        public static readonly PropertyInfo<string> ReportReceiverProperty = RegisterProperty<string>(c => c.ReportReceiver);
        public string ReportReceiver
        {
            get { return GetProperty(ReportReceiverProperty); }
            set { SetProperty(ReportReceiverProperty, value); }
        }
        /// <summary>
        /// The getter ignores the stored field and reports Credit for every instance. The private
        /// setter writes through LoadProperty, so a loaded value runs no rules, does not mark the
        /// object dirty and never changes what the getter returns.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return TaxPayerTypeEnum.Credit; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        public static readonly PropertyInfo<Guid> BankIdProperty = RegisterProperty<Guid>(c => c.BankId);
        public Guid BankId
        {
            get { return GetProperty(BankIdProperty); }
            set { SetProperty(BankIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(p => p.IsBranchOffice);

        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }   

        /// <summary>
        /// Create with no criteria. Any identifiers or child objects come from the create path the
        /// data portal runs.
        /// </summary>
        public static BankTaxPayerEdit CreateTaxPayer()
        {
            return DataPortal.Create<BankTaxPayerEdit>();
        }

        /// <summary>
        /// The Guid is handed to the data portal as the fetch criteria, so the fetch handler looks
        /// the record up by that value.
        /// </summary>
        public static BankTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            return DataPortal.Fetch<BankTaxPayerEdit>(id);
        }

        /// <summary>
        /// Returns the same LegalPersonEdit reference that LegalPerson holds, not a copy, so edits
        /// made through it change this object's child.
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            return LegalPerson;
        }

        /// <summary>
        /// Passes an existing taxpayer as the create criteria, so the create handler receives tp as
        /// a template. The returned object is a new instance, not tp.
        /// </summary>
        public static BankTaxPayerEdit CreateLikeTaxPayer(BankTaxPayerEdit tp)
        {
            return DataPortal.Create<BankTaxPayerEdit>(tp);
        }
        
        /// <summary>
        /// RunLocal keeps this create on the calling side rather than sending it to a remote data
        /// portal.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            // The legal person child is created through its own data portal call before any of
            // this object's ids are assigned.
            LegalPersonEdit lp = DataPortal.Create<LegalPersonEdit>();

            // Three independent new Guids are generated. LoadProperty stores them without running
            // rules or counting them as user edits.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(BankIdProperty, Guid.NewGuid());
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            // SubjectId must be loaded above before it is copied here. Otherwise the legal person
            // would receive Guid.Empty instead of the value this object holds, and the two would
            // not share one SubjectId.
            lp.SubjectId = SubjectId;
            // The child is attached only after its SubjectId has been set.
            LoadProperty(LegalPersonProperty, lp);
        }
    }
}
