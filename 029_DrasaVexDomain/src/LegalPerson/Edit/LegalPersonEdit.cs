/*
 * A CSLA editable business object for a legal person, holding its identifiers, names,
 * classification codes, contacts, two AddressEdit children and a CertificateEdit child as
 * registered managed properties. Validation is set up in AddBusinessRules: a custom KppRule warns
 * on a malformed KPP, and a regex rule checks the PFR number. DataPortal_Create fills a new object
 * with fresh Guids and child objects. ClearPostAddress and SetNewPostAddress replace the postal
 * address without running rule checks. The DevExpress IDXDataErrorInfo methods turn broken rules
 * into error text for editors.
 */
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DrasaVex.Domain.LegalPerson.Edit
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Edit.LegalPersonEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LegalPersonEdit : BusinessBase<LegalPersonEdit>, IDXDataErrorInfo
    {
        #region has a
        /// <summary>
        /// The Id is given a fresh Guid in DataPortal_Create; it is never read from the SubjectId
        /// field.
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
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);

        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);

        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }
        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);

        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }
        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);

        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
            set { SetProperty(FullNameProperty, value); }
        }
        /// <summary>
        /// Both address properties hold child business objects, so their own rules and dirty state
        /// belong to the AddressEdit instances stored here.
        /// </summary>
        public static readonly PropertyInfo<AddressEdit> RegAddressProperty = RegisterProperty<AddressEdit>(c => c.RegAddress);

        public AddressEdit RegAddress
        {
            get { return GetProperty(RegAddressProperty); }
            set { SetProperty(RegAddressProperty, value); }
        }
        public static readonly PropertyInfo<bool> IsSameAddressProperty = RegisterProperty<bool>(c => c.IsSameAddress);

        public bool IsSameAddress
        {
            get { return GetProperty(IsSameAddressProperty); }
            set { SetProperty(IsSameAddressProperty, value); }
        }
        public static readonly PropertyInfo<AddressEdit> PostAddressProperty = RegisterProperty<AddressEdit>(c => c.PostAddress);

        public AddressEdit PostAddress
        {
            get { return GetProperty(PostAddressProperty); }
            set { SetProperty(PostAddressProperty, value); }
        }
        public static readonly PropertyInfo<string> OgrnProperty = RegisterProperty<string>(c => c.Ogrn);

        
        public string Ogrn
        {
            get { return GetProperty(OgrnProperty); }
            set { SetProperty(OgrnProperty, value); }
        }
        /// <summary>
        /// This is the only property registered with a friendly display name; the others fall back
        /// to their property names wherever CSLA shows a name.
        /// </summary>
        public static readonly PropertyInfo<string> PfrNumberProperty = RegisterProperty<string>(c => c.PfrNumber, "Регистрационный номер в ПФР");

        public string PfrNumber
        {
            get { return GetProperty(PfrNumberProperty); }
            set { SetProperty(PfrNumberProperty, value); }
        }
        public static readonly PropertyInfo<string> OkpoProperty = RegisterProperty<string>(c => c.Okpo);

        public string Okpo
        {
            get { return GetProperty(OkpoProperty); }
            set { SetProperty(OkpoProperty, value); }
        }
        public static readonly PropertyInfo<string> IndustryNameProperty = RegisterProperty<string>(c => c.IndustryName);

        public string IndustryName
        {
            get { return GetProperty(IndustryNameProperty); }
            set { SetProperty(IndustryNameProperty, value); }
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
        public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);

        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
            set { SetProperty(PhoneProperty, value); }
        }
        public static readonly PropertyInfo<string> FaxProperty = RegisterProperty<string>(c => c.Fax);

        public string Fax
        {
            get { return GetProperty(FaxProperty); }
            set { SetProperty(FaxProperty, value); }
        }
        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);

        public string Email
        {
            get { return GetProperty(EmailProperty); }
            set { SetProperty(EmailProperty, value); }
        }
        public static readonly PropertyInfo<string> OkoguProperty = RegisterProperty<string>(c => c.Okogu);

        public string Okogu
        {
            get { return GetProperty(OkoguProperty); }
            set { SetProperty(OkoguProperty, value); }
        }
        public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);

        public string Okato
        {
            get { return GetProperty(OkatoProperty); }
            set { SetProperty(OkatoProperty, value); }
        }
        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);

        public string Oktmo
        {
            get { return GetProperty(OktmoProperty); }
            set { SetProperty(OktmoProperty, value); }
        }
        public static readonly PropertyInfo<string> FssRegNumberProperty = RegisterProperty<string>(c => c.FssRegNumber);

        public string FssRegNumber
        {
            get { return GetProperty(FssRegNumberProperty); }
            set { SetProperty(FssRegNumberProperty, value); }
        }
        public static readonly PropertyInfo<string> FssAddCodeProperty = RegisterProperty<string>(c => c.FssAddCode);

        public string FssAddCode
        {
            get { return GetProperty(FssAddCodeProperty); }
            set { SetProperty(FssAddCodeProperty, value); }
        }
        /// <summary>
        /// This starts as a new CertificateEdit with its own Guid, created in DataPortal_Create.
        /// </summary>
        public static readonly PropertyInfo<CertificateEdit> InnRegCertificateProperty = RegisterProperty<CertificateEdit>(c => c.InnRegCertificate);

        public CertificateEdit InnRegCertificate
        {
            get { return GetProperty(InnRegCertificateProperty); }
            set { SetProperty(InnRegCertificateProperty, value); }
        }
        public static readonly PropertyInfo<LegalPersonCategory> CategoryProperty = RegisterProperty<LegalPersonCategory>(c => c.Category);

        public LegalPersonCategory Category
        {
            get { return GetProperty(CategoryProperty); }
            set { SetProperty(CategoryProperty, value); }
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
        #endregion

        #region business rules

        /// <summary>
        /// Public wrapper that reruns every rule on this object. Callers use it to refresh broken
        /// rules, for example after loading values with LoadProperty, which skips rule checks.
        /// </summary>
        public void CheckBusinessRules()
        {
            BusinessRules.CheckRules();
        }
        /// <summary>
        /// Rules are registered per type. The PFR pattern accepts an empty string, ten digits such
        /// as "1234567890", or a 3-3-6 grouping such as "123-456-789012"; nine digits or
        /// "123456789012" without dashes fail and give an error. Unlike the KPP check, this one
        /// blocks validity.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The KPP rule adds a warning, not an error. A bad KPP therefore leaves IsValid and
            // IsSelfValid true and does not stop a save.
            BusinessRules.AddRule(new KppRule(KppProperty));
            //реквизиты можно оставить незаполенными, но, если они заполнены, то должны соответствовать формату:  
            //(10 цифр) - для НПФ          
            BusinessRules.AddRule(new RegExMatch(PfrNumberProperty,"^(|\\d{10}|\\d{3}-\\d{3}-\\d{6})$", "Неверный формат регистрационного номера в СФР."));

        }

        /// <summary>
        /// A nested rule bound to whichever property is passed in. Here it is only attached to Kpp.
        /// </summary>
        public class KppRule : BusinessRule
        {
            public KppRule(IPropertyInfo primaryProperty)
                : base(primaryProperty)
            {
            }

            /// <summary>
            /// The value is read with ReadProperty, so no authorization check runs. The pattern
            /// needs exactly nine characters: four digits, then either two digits or two uppercase
            /// Latin letters, then three digits. "770101001" and "7701AB001" pass; "7701ab001"
            /// (lowercase) and "77010100" (eight characters) warn. A null or empty KPP also warns,
            /// unlike an empty PFR number.
            /// </summary>
            protected override void Execute(RuleContext context)
            {
                var value = (string)ReadProperty(context.Target, PrimaryProperty);
                var currentObject = (LegalPersonEdit)context.Target;
                Regex uncompiledKppRegex = 
                    new Regex(@"^\d{4}(\d{2}|[A-Z]{2})\d{3}$");
                if (string.IsNullOrEmpty(value) || !uncompiledKppRegex.IsMatch(value))
                {
                    context.AddWarningResult(string.Format("КПП должен состоять ровно из 4 цифр, 2 латинских букв или 2 цифр, и трех цифр"));
                }
            }
        }
        #endregion
        #region factory methods
        /// <summary>
        /// Passes an existing instance as create criteria to the data portal. How that criteria is
        /// used depends on the create handler that receives it.
        /// </summary>
        private static LegalPersonEdit CreateLike(LegalPersonEdit obj)
        {
            return DataPortal.Create<LegalPersonEdit>(obj);
        }

        /// <summary>
        /// RunLocal keeps this create on the client side of the data portal, with no server round
        /// trip. The children are created through the data portal in the same way.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The base create runs first so the default object setup is done before the child
            // properties are loaded.
            base.DataPortal_Create();
            CertificateEdit innReg;
            AddressEdit regAddress;
            AddressEdit postAddress;
            // Each child gets its own new Guid, so the certificate and the two addresses never
            // share an identifier with each other or with the parent.
            innReg = DataPortal.Create<CertificateEdit>();
            innReg.Id = Guid.NewGuid();
            regAddress = DataPortal.Create<AddressEdit>();
            regAddress.Id = Guid.NewGuid();
            postAddress = DataPortal.Create<AddressEdit>();
            postAddress.Id = Guid.NewGuid();
            // LoadProperty sets values without running rules or authorization. A freshly created
            // object therefore shows no KPP warning until rules are checked.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(InnRegCertificateProperty, innReg);
            LoadProperty(RegAddressProperty, regAddress);
            LoadProperty(PostAddressProperty, postAddress);
        }

        /// <summary>
        /// BypassPropertyChecks lets the setter run without authorization and rule checks.
        /// Afterwards PostAddress is null, so callers must handle a missing postal address.
        /// </summary>
        public void ClearPostAddress()
        {
            using (BypassPropertyChecks)
            {
                PostAddress = null;
            }
        }
        /// <summary>
        /// Unlike DataPortal_Create, no Id is assigned here, so the new address keeps whatever Id
        /// its own create gives it.
        /// </summary>
        public void SetNewPostAddress()
        {
            using (BypassPropertyChecks)
            {
                PostAddress = DataPortal.Create<AddressEdit>();
            }
        }
        #endregion

        #region  IDataErrorInfo Members
        /// <summary>
        /// DevExpress calls this for each bound property. If this object has no error-severity
        /// broken rules, info is left untouched. Otherwise the description of the first broken rule
        /// for that property name is copied into info. Because a KPP warning alone keeps
        /// IsSelfValid true, that warning never reaches the editor through this method.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (!IsSelfValid)
            {
                BrokenRule rule = BusinessRules.GetBrokenRules().GetFirstBrokenRule(propertyName);
                if (rule != null)
                    info.ErrorText = rule.Description;
            }
        }

        /// <summary>
        /// Only error-severity broken rules are joined into the whole-object text, so warnings such
        /// as the KPP one are left out. Nothing is set when the object is self-valid, and child
        /// objects' rules are not included.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            if (!IsSelfValid)
                info.ErrorText = BusinessRules.GetBrokenRules().ToString(RuleSeverity.Error);
        }
        #endregion
    }
        
    }
