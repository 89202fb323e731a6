/*
 * Holds one private person as a CSLA editable business object. Each field is a registered managed
 * property read and written through GetProperty and SetProperty, so CSLA tracks changes and reruns
 * the rules attached to that property when it is set. Loading goes through the data portal by id.
 * Validation rules are registered in AddBusinessRules and rerun on demand by CheckBusinessRules.
 * The two DevExpress error-info methods turn the resulting broken rules into per-field and
 * whole-object messages for bound editors.
 */
using Csla;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.CslaValidationRules;
using System;
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DrasaVex.Domain.PrivatePerson.Edit
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Edit.PrivatePersonEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PrivatePersonEdit : BusinessBase<PrivatePersonEdit>, IDXDataErrorInfo
    {
        /// <summary>
        /// Passes the id to DataPortal.Fetch. Because of the ObjectFactory attribute on the class,
        /// CSLA routes the load to the factory type named there, not to fetch methods on this
        /// class.
        /// </summary>
        public static PrivatePersonEdit GetPrivatePersonEdit(Guid id) => DataPortal.Fetch<PrivatePersonEdit>(id);

        #region Properties

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty<string>(c => c.FirstName);

        public string FirstName
        {
            get { return GetProperty(FirstNameProperty); }
            set { SetProperty(FirstNameProperty, value); }
        }

        /// <summary>
        /// The second argument is the friendly name CSLA uses for this property in rule messages.
        /// The other properties register without one and fall back to their property names.
        /// </summary>
        public static readonly PropertyInfo<string> LastNameProperty = RegisterProperty<string>(c => c.LastName, "Фамилия");

        public string LastName
        {
            get { return GetProperty(LastNameProperty); }
            set { SetProperty(LastNameProperty, value); }
        }

        public static readonly PropertyInfo<string> PatrNameProperty = RegisterProperty<string>(c => c.PatrName);

        public string PatrName
        {
            get { return GetProperty(PatrNameProperty); }
            set { SetProperty(PatrNameProperty, value); }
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

        public static readonly PropertyInfo<byte> GenderProperty = RegisterProperty<byte>(c => c.Gender);

        public byte Gender
        {
            get { return GetProperty(GenderProperty); }
            set { SetProperty(GenderProperty, value); }
        }

        /// <summary>
        /// Nullable, so an unknown birth date can stay empty rather than holding a default date.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BirthDateProperty = RegisterProperty<DateTime?>(c => c.BirthDate);

        public DateTime? BirthDate
        {
            get { return GetProperty(BirthDateProperty); }
            set { SetProperty(BirthDateProperty, value); }
        }

        public static readonly PropertyInfo<string> BirthPlaceProperty = RegisterProperty<string>(c => c.BirthPlace);

        public string BirthPlace
        {
            get { return GetProperty(BirthPlaceProperty); }
            set { SetProperty(BirthPlaceProperty, value); }
        }

        public static readonly PropertyInfo<int?> CitizenshipIdProperty = RegisterProperty<int?>(c => c.CitizenshipId);

        public int? CitizenshipId
        {
            get { return GetProperty(CitizenshipIdProperty); }
            set { SetProperty(CitizenshipIdProperty, value); }
        }

        /// <summary>
        /// IdentityCard and Address hold other editable business objects. Their own validation
        /// state is separate from the rules registered on this object.
        /// </summary>
        public static readonly PropertyInfo<CertificateEdit> IdentityCardProperty =
            RegisterProperty<CertificateEdit>(c => c.IdentityCard);

        public CertificateEdit IdentityCard
        {
            get { return GetProperty(IdentityCardProperty); }
            set { SetProperty(IdentityCardProperty, value); }
        }

        public static readonly PropertyInfo<AddressEdit> AddressProperty = RegisterProperty<AddressEdit>(c => c.Address);

        public AddressEdit Address
        {
            get { return GetProperty(AddressProperty); }
            set { SetProperty(AddressProperty, value); }
        }

        public static readonly PropertyInfo<string> HomePhoneProperty = RegisterProperty<string>(c => c.HomePhone);

        public string HomePhone
        {
            get { return GetProperty(HomePhoneProperty); }
            set { SetProperty(HomePhoneProperty, value); }
        }

        public static readonly PropertyInfo<string> WorkPhoneProperty = RegisterProperty<string>(c => c.WorkPhone);

        public string WorkPhone
        {
            get { return GetProperty(WorkPhoneProperty); }
            set { SetProperty(WorkPhoneProperty, value); }
        }

        public static readonly PropertyInfo<string> ForeignAddressProperty = RegisterProperty<string>(c => c.ForeignAddress);

        public string ForeignAddress
        {
            get { return GetProperty(ForeignAddressProperty); }
            set { SetProperty(ForeignAddressProperty, value); }
        }

        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty<string>(c => c.Snils);

        public string Snils
        {
            get { return GetProperty(SnilsProperty); }
            set { SetProperty(SnilsProperty, value); }
        }

        #endregion

        /// <summary>
        /// Runs every rule on this object at once. Otherwise a rule runs only when its property is
        /// set, so a property that was never assigned would not be checked.
        /// </summary>
        public void CheckBusinessRules()
        {
            BusinessRules.CheckRules();
        }

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Required breaks when the last name is null or empty. This makes the last name the
            // only mandatory name part; the first and patronymic names have no rules.
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Required(LastNameProperty, "Необходимо указать хотя бы фамилию."));
            BusinessRules.AddRule(new ContainsDigitRule(LastNameProperty));
            BusinessRules.AddRule(new InnRule(InnProperty, false, true));
            // The empty-string branch lets a blank insurance number pass. The second branch is
            // anchored, so the whole value must match the pattern.
            BusinessRules.AddRule(new Csla.Rules.CommonRules.RegExMatch(SnilsProperty, @"^$|^\d{3}-\d{3}-\d{3} \d{2}$", "Неверный формат СНИЛС"));
        }


        #endregion

        /// <summary>
        /// The DevExpress error provider calls this for each bound field. If the object is valid,
        /// or the named property has no broken rule, info is left untouched and no error is shown
        /// for that field.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // IsSelfValid considers only this object's own rules, not those of IdentityCard or
            // Address. Errors in those children never surface through this method or GetError.
            if (!IsSelfValid)
            {
                // Only the first broken rule's description is shown for the field. When a last
                // name is both empty and fails the digit rule, just one message appears.
                var brokenRule = BusinessRules.GetBrokenRules().GetFirstBrokenRule(propertyName);
                if (brokenRule != null)
                {
                    info.ErrorText = brokenRule.Description;
                }
            }
        }

        /// <summary>
        /// ToString with RuleSeverity.Error joins the descriptions of error-severity broken rules
        /// into a single text. Warning and information rules are left out of the summary.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            if (!IsSelfValid)
                info.ErrorText = BusinessRules.GetBrokenRules().ToString(Csla.Rules.RuleSeverity.Error);
        }
    }
}
