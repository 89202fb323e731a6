/*
 * Defines an editable CSLA business object for one person record linked to an employer taxpayer.
 * It holds names, identity numbers, birth data, citizenship, phones, resident status and foreign
 * details, plus three child objects: a passport and two addresses. Every value lives in a
 * registered CSLA property and is read and written through GetProperty and SetProperty. Loading
 * goes through the DataPortal to the server factory named in the ObjectFactory attribute, while
 * NewRecord builds a fresh object in place. EnsureChildsCreated and the CreateChild_ methods fill
 * in any child that is still null, for example after a fetch that left one empty.
 */
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.PfrAddress.Edit;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace DrasaVex.Domain.PfrPerson.Edit
{
    /// <summary>
    /// Serializable lets the DataPortal copy the object between client and server. ObjectFactory
    /// routes every DataPortal call for this type to the named server-side factory class instead of
    /// DataPortal_ methods on this class.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Edit.PfrPersonEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrPersonEdit : BusinessBase<PfrPersonEdit>
    {
        #region PropertyInfo
        /// <summary>
        /// Each RegisterProperty call binds a PropertyInfo to the property named in its lambda. The
        /// getters and setters below pass these fields to GetProperty and SetProperty, so CSLA
        /// tracks the values and their changes.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public static readonly PropertyInfo<Guid> Employer_TaxpayerIdProperty = RegisterProperty<Guid>(c => c.Employer_TaxpayerId);
        public static readonly PropertyInfo<string> SurnameProperty = RegisterProperty<string>(c => c.Surname);
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public static readonly PropertyInfo<string> PatronymicProperty = RegisterProperty<string>(c => c.Patronymic);
        public static readonly PropertyInfo<string> TabNumberProperty = RegisterProperty<string>(c => c.TabNumber);
        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty<string>(c => c.Snils);
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public static readonly PropertyInfo<DateTime?> DismissDateProperty = RegisterProperty<DateTime?>(c => c.DismissDate);
        public static readonly PropertyInfo<DateTime?> BirthDateProperty = RegisterProperty<DateTime?>(c => c.BirthDate);
        public static readonly PropertyInfo<PfrBirthPlaceType> BirthPlaceTypeProperty = RegisterProperty<PfrBirthPlaceType>(c => c.BirthPlaceType);
        public static readonly PropertyInfo<string> BirthCountryProperty = RegisterProperty<string>(c => c.BirthCountry);
        public static readonly PropertyInfo<string> BirthRegionProperty = RegisterProperty<string>(c => c.BirthRegion);
        public static readonly PropertyInfo<string> BirthDistrictProperty = RegisterProperty<string>(c => c.BirthDistrict);
        public static readonly PropertyInfo<string> BirthCityProperty = RegisterProperty<string>(c => c.BirthCity);
        public static readonly PropertyInfo<BioGender> GenderProperty = RegisterProperty<BioGender>(c => c.Gender);
        public static readonly PropertyInfo<int?> CitizenshipCountryIdProperty = RegisterProperty<int?>(c => c.CitizenshipCountryId);
        /// <summary>
        /// Because of NonSerialized, this lookup dictionary is not copied with the object, so after
        /// crossing the DataPortal it holds null until the Citizenship getter passes it to
        /// Stuff.EnsureCreated.
        /// </summary>
        [NonSerialized]
        private NsiCountriesDict fCitizenshipKeeper;
        public static readonly PropertyInfo<CertificateEdit> PassportProperty = RegisterProperty<CertificateEdit>(c => c.Passport);
        public static readonly PropertyInfo<PfrAddressEdit> RegAddressProperty = RegisterProperty<PfrAddressEdit>(c => c.RegAddress);
        public static readonly PropertyInfo<PfrAddressEdit> ActualAddressProperty = RegisterProperty<PfrAddressEdit>(c => c.ActualAddress);
        public static readonly PropertyInfo<bool> IsActualAddressProperty = RegisterProperty<bool>(c => c.IsActualAddress);
        public static readonly PropertyInfo<string> HomePhoneProperty = RegisterProperty<string>(c => c.HomePhone);
        public static readonly PropertyInfo<string> WorkPhoneProperty = RegisterProperty<string>(c => c.WorkPhone);
        /// <summary>
        /// This field is registered against IntResidentStatus, so the value is stored as an int.
        /// ResidentStatus below reads and writes the same field through casts, so the two
        /// properties always show the same value.
        /// </summary>
        public static readonly PropertyInfo<int> ResidentStatusProperty = RegisterProperty<int>(c => c.IntResidentStatus);
        public static readonly PropertyInfo<int?> ForeignCountryIdProperty = RegisterProperty<int?>(c => c.ForeignCountryId);
        /// <summary>
        /// This is a separate, non-serialized dictionary used only by ForeignCountry, kept apart
        /// from the citizenship one.
        /// </summary>
        [NonSerialized]
        private NsiCountriesDict fForeignCountryKeeper;
        public static readonly PropertyInfo<string> ForeignAddressProperty = RegisterProperty<string>(c => c.ForeignAddress);
        public static readonly PropertyInfo<string> ForeignInnProperty = RegisterProperty<string>(c => c.ForeignInn);
        public static readonly PropertyInfo<string> CustomIDProperty = RegisterProperty<string>(c => c.CustomID);
        #endregion


        #region Свойства
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public Guid Employer_TaxpayerId
        {
            get { return GetProperty(Employer_TaxpayerIdProperty); }
            set { SetProperty(Employer_TaxpayerIdProperty, value); }
        }

        public string Surname
        {
            get { return GetProperty(SurnameProperty); }
            set { SetProperty(SurnameProperty, value); }
        }

        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        public string Patronymic
        {
            get { return GetProperty(PatronymicProperty); }
            set { SetProperty(PatronymicProperty, value); }
        }

        public string TabNumber
        {
            get { return GetProperty(TabNumberProperty); }
            set { SetProperty(TabNumberProperty, value); }
        }

        public string Snils
        {
            get { return GetProperty(SnilsProperty); }
            set { SetProperty(SnilsProperty, value); }
        }

        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }

        public DateTime? DismissDate
        {
            get { return GetProperty(DismissDateProperty); }
            set { SetProperty(DismissDateProperty, value); }
        }

        public DateTime? BirthDate
        {
            get { return GetProperty(BirthDateProperty); }
            set { SetProperty(BirthDateProperty, value); }
        }

        public PfrBirthPlaceType BirthPlaceType
        {
            get { return GetProperty(BirthPlaceTypeProperty); }
            set { SetProperty(BirthPlaceTypeProperty, value); }
        }

        public string BirthCountry
        {
            get { return GetProperty(BirthCountryProperty); }
            set { SetProperty(BirthCountryProperty, value); }
        }

        public string BirthRegion
        {
            get { return GetProperty(BirthRegionProperty); }
            set { SetProperty(BirthRegionProperty, value); }
        }

        public string BirthDistrict
        {
            get { return GetProperty(BirthDistrictProperty); }
            set { SetProperty(BirthDistrictProperty, value); }
        }

        public string BirthCity
        {
            get { return GetProperty(BirthCityProperty); }
            set { SetProperty(BirthCityProperty, value); }
        }

        public BioGender Gender
        {
            get { return GetProperty(GenderProperty); }
            set { SetProperty(GenderProperty, value); }
        }
        
        /// <summary>
        /// этот метод нужен для того, что б не указывать явное приведение типов для BioGender к int
        /// </summary>
        public int IntGender
        {
            get { return (int)Gender; }
            // The setter goes through Gender and therefore SetProperty, so change tracking still
            // applies. The cast does no range check, so an int with no named BioGender member is
            // stored unchanged.
            set { Gender = (BioGender)value; }
        }

        public int? CitizenshipCountryId
        {
            get { return GetProperty(CitizenshipCountryIdProperty); }
            set { SetProperty(CitizenshipCountryIdProperty, value); }
        }

        /// <summary>
        /// The getter looks up the current CitizenshipCountryId every time it is read, and only the
        /// dictionary object is kept between reads. DebuggerBrowsable Never stops the debugger from
        /// running this lookup when it shows the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CountryInfo Citizenship => Stuff.EnsureCreated(ref fCitizenshipKeeper).GetItem(CitizenshipCountryId);

        public CertificateEdit Passport
        {
            get { return GetProperty(PassportProperty); }
            set { SetProperty(PassportProperty, value); }
        }

        public PfrAddressEdit RegAddress
        {
            get { return GetProperty(RegAddressProperty); }
            set { SetProperty(RegAddressProperty, value); }
        }

        public PfrAddressEdit ActualAddress
        {
            get { return GetProperty(ActualAddressProperty); }
            set { SetProperty(ActualAddressProperty, value); }
        }

        public bool IsActualAddress
        {
            get { return GetProperty(IsActualAddressProperty); }
            set { SetProperty(IsActualAddressProperty, value); }
        }

        public string HomePhone
        {
            get { return GetProperty(HomePhoneProperty); }
            set { SetProperty(HomePhoneProperty, value); }
        }

        public string WorkPhone
        {
            get { return GetProperty(WorkPhoneProperty); }
            set { SetProperty(WorkPhoneProperty, value); }
        }

        public int IntResidentStatus
        {
            get { return GetProperty(ResidentStatusProperty); }
            set { SetProperty(ResidentStatusProperty, value); }
        }

        /// <summary>
        /// This getter and setter cast over ResidentStatusProperty. Setting ResidentStatus to an
        /// enum member stores its int value, and IntResidentStatus then returns that same number.
        /// </summary>
        public PfrResidentStatus ResidentStatus
        {
            get { return (PfrResidentStatus)GetProperty(ResidentStatusProperty); }
            set { SetProperty(ResidentStatusProperty, (int)value); }
        }

        public int? ForeignCountryId
        {
            get { return GetProperty(ForeignCountryIdProperty); }
            set { SetProperty(ForeignCountryIdProperty, value); }
        }

        /// <summary>
        /// This works like Citizenship but looks up ForeignCountryId in fForeignCountryKeeper.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CountryInfo ForeignCountry => Stuff.EnsureCreated(ref fForeignCountryKeeper).GetItem(ForeignCountryId);

        public string ForeignAddress
        {
            get { return GetProperty(ForeignAddressProperty); }
            set { SetProperty(ForeignAddressProperty, value); }
        }

        public string ForeignInn
        {
            get { return GetProperty(ForeignInnProperty); }
            set { SetProperty(ForeignInnProperty, value); }
        }

        public string CustomID
        {
            get { return GetProperty(CustomIDProperty); }
            set { SetProperty(CustomIDProperty, value); }
        }
        #endregion


        /// <summary>
        /// The Id is passed as the fetch criteria. The row is read by the factory named in the
        /// ObjectFactory attribute, not by code in this class.
        /// </summary>
        public static PfrPersonEdit GetRecord(Guid aId)
        {
            return DataPortal.Fetch<PfrPersonEdit>(aId);
        }

        /// <summary>
        /// This is the awaitable form of GetRecord, with the same criteria going to the same
        /// factory.
        /// </summary>
        public static Task<PfrPersonEdit> GetRecordAsync(Guid aId)
        {
            return DataPortal.FetchAsync<PfrPersonEdit>(aId);
        }

        /// <summary>
        /// The object is built with its constructor rather than through DataPortal.Create, so the
        /// server factory is not called. CSLA marks an object built this way as new, so its first
        /// save inserts it. LoadProperty sets values without running business rules.
        /// </summary>
        public static PfrPersonEdit NewRecord(Guid aEmployerTaxpayerId)
        {
            var vNewPerson = new PfrPersonEdit();
            // The Id is generated here on the client, so it is known before the first save and can
            // be used to link the object elsewhere.
            vNewPerson.LoadProperty(IdProperty, Guid.NewGuid());
            vNewPerson.LoadProperty(Employer_TaxpayerIdProperty, aEmployerTaxpayerId);
            // All three children are created at once, so the getters of a new record never return
            // null.
            vNewPerson.LoadProperty(RegAddressProperty, PfrAddressEdit.NewRecord());
            vNewPerson.LoadProperty(ActualAddressProperty, PfrAddressEdit.NewRecord());
            vNewPerson.LoadProperty(PassportProperty, CertificateEdit.NewRecord());
            return vNewPerson;
        }

        /// <summary>
        /// Replaces any null child with a new record, leaving existing children untouched. Each
        /// address then has its own EnsureChildsCreated called, which reaches one level deeper. The
        /// passport gets no such nested call. A maintainer adding a child property should add a
        /// matching step here.
        /// </summary>
        public void EnsureChildsCreated()
        {
            if (ReadProperty(RegAddressProperty) == null)
                LoadProperty(RegAddressProperty, PfrAddressEdit.NewRecord());
            // This runs after the null check above, so ReadProperty cannot return null here and
            // the nested call is always made on an object.
            ReadProperty(RegAddressProperty).EnsureChildsCreated();

            if (ReadProperty(ActualAddressProperty) == null)
                LoadProperty(ActualAddressProperty, PfrAddressEdit.NewRecord());
            ReadProperty(ActualAddressProperty).EnsureChildsCreated();

            if (ReadProperty(PassportProperty) == null)
                LoadProperty(PassportProperty, CertificateEdit.NewRecord());
        }

        /// <summary>
        /// Creates only the registration address, and only when it is null. Unlike
        /// EnsureChildsCreated, it does not call the address's own EnsureChildsCreated, so that
        /// address's children stay as they are.
        /// </summary>
        public void CreateChild_RegAddress()
        {
            if (ReadProperty(RegAddressProperty) == null)
                LoadProperty(RegAddressProperty, PfrAddressEdit.NewRecord());
        }

        /// <summary>
        /// Creates only the actual address, and only when it is null, without reaching into that
        /// address's children.
        /// </summary>
        public void CreateChild_ActualAddress()
        {
            if (ReadProperty(ActualAddressProperty) == null)
                LoadProperty(ActualAddressProperty, PfrAddressEdit.NewRecord());
        }

        /// <summary>
        /// Creates only the passport, and only when it is null. An existing passport is left as it
        /// is.
        /// </summary>
        public void CreateChild_Passport()
        {
            if (ReadProperty(PassportProperty) == null)
                LoadProperty(PassportProperty, CertificateEdit.NewRecord());
        }
    }
}
