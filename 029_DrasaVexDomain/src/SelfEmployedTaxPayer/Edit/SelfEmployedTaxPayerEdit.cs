/*
 * Holds an editable self-employed taxpayer as a CSLA business object, with identifiers, fund
 * registration numbers and classifier codes as managed properties and a child private-person
 * object. New instances come from CreateTaxPayer and stored ones from GetTaxPayerEdit, both
 * through the CSLA data portal. On creation a fresh object graph is built: new Guids, a private
 * person linked to the same subject id, and an empty address and identity card attached to that
 * person. AddBusinessRules registers format rules for the two pension-fund numbers and the OKTMO
 * code, and CheckBusinessRules reruns every rule on demand. The taxpayer type always reads as
 * Individual.
 */
using System;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.PrivatePerson.Edit;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using DrasaVex.Domain.Certificate.Edit;


namespace DrasaVex.Domain.SelfEmployedTaxPayer.Edit
{
    [Serializable]

    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.SelfEmployedTaxPayer.Edit.SelfEmployedTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelfEmployedTaxPayerEdit : BusinessBase<SelfEmployedTaxPayerEdit>, IPrivatePersonTaxPayer, ITaxPayer
    {
        #region fields (CSLA)

        /// <summary>
        /// Id, SubjectId and SelfEmployedId are three separate keys, and DataPortal_Create gives
        /// each its own new Guid.
        /// </summary>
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

        public static readonly PropertyInfo<Guid> SelfEmployedIdProperty = RegisterProperty<Guid>(c => c.SelfEmployedId);
        public Guid SelfEmployedId
        {
            get { return GetProperty(SelfEmployedIdProperty); }
            set { SetProperty(SelfEmployedIdProperty, value); }
        }

        /// <summary>
        /// Child object holding the person's data; a created taxpayer gets one with its own address
        /// and identity card already attached.
        /// </summary>
        public static readonly PropertyInfo<PrivatePersonEdit> PrivatePersonProperty = RegisterProperty<PrivatePersonEdit>(c => c.PrivatePerson);

        public PrivatePersonEdit PrivatePerson
        {
            get { return GetProperty(PrivatePersonProperty); }
            set { SetProperty(PrivatePersonProperty, value); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);

        /// <summary>
        /// The getter returns the constant Individual and never reads the stored field, so whatever
        /// the private setter loads has no effect on what callers see.
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return TaxPayerTypeEnum.Individual; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }


        public static readonly PropertyInfo<string> OgrnipProperty = RegisterProperty<string>(c => c.Ogrnip);

        public string Ogrnip
        {
            get { return GetProperty(OgrnipProperty); }
            set { SetProperty(OgrnipProperty, value); }
        }

        public static readonly PropertyInfo<string> PfrRegnumProperty = RegisterProperty<string>(c => c.PfrRegnum);

        public string PfrRegnum
        {
            get { return GetProperty(PfrRegnumProperty); }
            set { SetProperty(PfrRegnumProperty, value); }
        }

        public static readonly PropertyInfo<string> PfrRegnumSelfProperty = RegisterProperty<string>(c => c.PfrRegnumSelf);

        public string PfrRegnumSelf
        {
            get { return GetProperty(PfrRegnumSelfProperty); }
            set { SetProperty(PfrRegnumSelfProperty, value); }
        }

        /// <summary>
        /// Unlike the PFR numbers, the FSS numbers have no format rule, so any string, including
        /// empty or null, is accepted here.
        /// </summary>
        public static readonly PropertyInfo<string> FssRegnumProperty = RegisterProperty<string>(c => c.FssRegnum);

        public string FssRegnum
        {
            get { return GetProperty(FssRegnumProperty); }
            set { SetProperty(FssRegnumProperty, value); }
        }

        public static readonly PropertyInfo<string> FssRegnumSelfProperty = RegisterProperty<string>(c => c.FssRegnumSelf);

        public string FssRegnumSelf
        {
            get { return GetProperty(FssRegnumSelfProperty); }
            set { SetProperty(FssRegnumSelfProperty, value); }
        }


        public static readonly PropertyInfo<string> OkvedCodeProperty = RegisterProperty<string>(c => c.OkvedCode);

        public string OkvedCode
        {
            get { return GetProperty(OkvedCodeProperty); }
            set { SetProperty(OkvedCodeProperty, value); }

        }

        public static readonly PropertyInfo<string> OkvedNameProperty = RegisterProperty<string>(c => c.OkvedName);

        public string OkvedName
        {
            get { return GetProperty(OkvedNameProperty); }
            set { SetProperty(OkvedNameProperty, value); }
        }

        public static readonly PropertyInfo<string> OkpoProperty = RegisterProperty<string>(c => c.Okpo);

        public string Okpo
        {
            get { return GetProperty(OkpoProperty); }
            set { SetProperty(OkpoProperty, value); }
        }

        public static readonly PropertyInfo<string> OkfsCodeProperty = RegisterProperty<string>(c => c.OkfsCode);

        public string OkfsCode
        {
            get { return GetProperty(OkfsCodeProperty); }
            set { SetProperty(OkfsCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> OkfsNameProperty = RegisterProperty<string>(c => c.OkfsName);

        public string OkfsName
        {
            get { return GetProperty(OkfsNameProperty); }
            set { SetProperty(OkfsNameProperty, value); }
        }

        public static readonly PropertyInfo<string> OkopfCodeProperty = RegisterProperty<string>(c => c.OkopfCode);

        public string OkopfCode
        {
            get { return GetProperty(OkopfCodeProperty); }
            set { SetProperty(OkopfCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> OkopfNameProperty = RegisterProperty<string>(c => c.OkopfName);

        public string OkopfName
        {
            get { return GetProperty(OkopfNameProperty); }
            set { SetProperty(OkopfNameProperty, value); }
        }

        /// <summary>
        /// A plain bool with no rule, so it stays false until something sets it.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(c => c.IsBranchOffice);

        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }

        public static readonly PropertyInfo<string> BookRegNumberProperty = RegisterProperty<string>(c => c.BookRegNumber);

        public string BookRegNumber
        {
            get { return GetProperty(BookRegNumberProperty); }
            set { SetProperty(BookRegNumberProperty, value); }
        }

        public static readonly PropertyInfo<string> BookOrderNumberProperty = RegisterProperty<string>(c => c.BookOrderNumber);

        public string BookOrderNumber
        {
            get { return GetProperty(BookOrderNumberProperty); }
            set { SetProperty(BookOrderNumberProperty, value); }
        }

        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);

        public string Oktmo
        {
            get { return GetProperty(OktmoProperty); }
            set { SetProperty(OktmoProperty, value); }
        }

        #endregion

        #region methods
        /// <summary>
        /// Goes through the data portal's create path, so the caller gets the fully built graph
        /// from DataPortal_Create rather than a bare instance.
        /// </summary>
        public static SelfEmployedTaxPayerEdit CreateTaxPayer()
        {
            return DataPortal.Create<SelfEmployedTaxPayerEdit>();
        }

        /// <summary>
        /// The id is passed as the fetch criteria; loading it is left to the data portal.
        /// </summary>
        public static SelfEmployedTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            return DataPortal.Fetch<SelfEmployedTaxPayerEdit>(id);
        }

        /// <summary>
        /// SetProperty only runs the rules of the property being changed, so this public wrapper
        /// lets callers run every rule, for example to flag a bad value that was loaded and never
        /// edited.
        /// </summary>
        public void CheckBusinessRules()
        {
            base.BusinessRules.CheckRules();
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The empty string passes, as does a number shaped like 087-123-456789 (three, three
            // and six digits with hyphens).
            BusinessRules.AddRule(new RegExMatch(PfrRegnumProperty, @"^$|\d{3}-\d{3}-\d{6}", "Неверный формат рег. номера в ПФР"));
            BusinessRules.AddRule(new RegExMatch(PfrRegnumSelfProperty, @"^$|\d{3}-\d{3}-\d{6}", "Неверный формат рег. номера в ПФР"));
            // Unlike the fund numbers, both lengths are anchored: only empty, exactly 8 digits or
            // exactly 11 digits (the two lengths of an OKTMO code) pass, so "1234567890" (10 digits)
            // or a value with spaces fails.
            BusinessRules.AddRule(new RegExMatch(OktmoProperty, @"^$|^\d{8}$|^\d{11}$", "Неверный формат ОКТМО"));
        }

        /// <summary>
        /// RunLocal makes the data portal run this create on the calling side without going to the
        /// server, so it must not rely on server resources.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();

            var privatePerson = DataPortal.Create<PrivatePersonEdit>();

            // LoadProperty sets the values without running business rules or marking the
            // properties as changed, so a new object does not start out dirty because of its own
            // keys.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            LoadProperty(SelfEmployedIdProperty, Guid.NewGuid());

            privatePerson.Id = Guid.NewGuid();
            // This reads SubjectId after it was loaded above; if the order were swapped, the
            // person would get Guid.Empty instead of the taxpayer's subject id.
            privatePerson.SubjectId = SubjectId;
            // The address and identity card are created and given ids before they are attached, so
            // the person never holds a child without an id.
            var address = DataPortal.Create<AddressEdit>();
            address.Id = Guid.NewGuid();
            privatePerson.Address = address;

            var idCard = DataPortal.Create<CertificateEdit>();
            idCard.Id = Guid.NewGuid();
            privatePerson.IdentityCard = idCard;

            // The person is attached only once its whole sub-graph is built, and LoadProperty
            // again avoids triggering rules or dirty tracking on the new taxpayer.
            LoadProperty(PrivatePersonProperty, privatePerson);
        }

        /// <summary>
        /// Returns the same instance as the PrivatePerson property, offered as a method for callers
        /// that need one.
        /// </summary>
        public PrivatePersonEdit GetPrivatePerson()
        {
            return PrivatePerson;
        }
        #endregion
    }
}
