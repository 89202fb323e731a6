namespace DrasaVex.Domain.PfrPerson.Info
{
    using System;
    using System.Diagnostics;
    using Csla;
    using Csla.Server;
    using Enums;
    using System.Threading.Tasks;

    using DrasaVex.CoreLib;
    using Dicts;
    using NsiCountry.Info;
    using PfrAddress.Info;
    using Certificate.Info;
    using DrasaVex.Domain.PfrPerson.Criteria;

    /// <summary>
    /// Class    : PfrPersonInfo<br/>
    /// InfoType : RO<br/>
    /// DB Prefix: ref<br/>
    /// DB Table : ref.PfrPerson_View<br/>
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Info.PfrPersonInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrPersonInfo : ReadOnlyBase<PfrPersonInfo>
    {
        #region Properties

        /// <summary>
        /// Идентификатор записи о персонифицированном сотруднике<br/>
        /// Тип: uniqueIdentifier<br/>
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Primary key of the view row and the value passed as the id in GetRecord.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Идентификатор работодателя-налогоплательщика<br/>
        /// Тип: uniqueIdentifier<br/>
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<Guid> EmployerTaxpayerIdProperty =
            RegisterProperty<Guid>(c => c.EmployerTaxpayerId);
        public Guid EmployerTaxpayerId
        {
            get { return GetProperty(EmployerTaxpayerIdProperty); }
        }

        /// <summary>
        /// Фамилия<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 100
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<String> SurnameProperty =
            RegisterProperty<String>(c => c.SurName);
        /// <summary>
        /// The property info is spelled SurnameProperty while the member is SurName. Use the
        /// registered name when referring to it through CSLA metadata.
        /// </summary>
        public String SurName
        {
            get { return GetProperty(SurnameProperty); }
        }

        /// <summary>
        /// Имя<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 100
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<String> NameProperty =
            RegisterProperty<String>(c => c.Name);
        public String Name
        {
            get { return GetProperty(NameProperty); }
        }

        /// <summary>
        /// Отчество<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 100
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> PatronymicProperty =
            RegisterProperty<String>(c => c.Patronymic);
        public String Patronymic
        {
            get { return GetProperty(PatronymicProperty); }
        }

        /// <summary>
        /// Табельный номер<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 250
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<String> TabNumberProperty =
            RegisterProperty<String>(c => c.TabNumber);
        public String TabNumber
        {
            get { return GetProperty(TabNumberProperty); }
        }

        /// <summary>
        /// СНИЛС<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 11
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> SnilsProperty =
            RegisterProperty<String>(c => c.Snils);
        /// <summary>
        /// The field is at most 11 characters, with no separators stored at this length. Nothing
        /// here validates or formats it.
        /// </summary>
        public String Snils
        {
            get { return GetProperty(SnilsProperty); }
        }

        /// <summary>
        /// ИНН<br/>
        /// Тип: nchar<br/>
        /// Максимальная длина: 12
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> InnProperty =
            RegisterProperty<String>(c => c.Inn);
        /// <summary>
        /// Declared nchar(12), so values shorter than 12 may arrive padded with trailing spaces.
        /// </summary>
        public String Inn
        {
            get { return GetProperty(InnProperty); }
        }

        /// <summary>
        /// Дата увольнения<br/>
        /// Тип: datetime<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DismissDateProperty =
            RegisterProperty<DateTime?>(c => c.DismissDate);
        public DateTime? DismissDate
        {
            get { return GetProperty(DismissDateProperty); }
        }

        /// <summary>
        /// Дата рождения<br/>
        /// Тип: datetime<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BirthDateProperty =
            RegisterProperty<DateTime?>(c => c.BirthDate);
        public DateTime? BirthDate
        {
            get { return GetProperty(BirthDateProperty); }
        }

        /// <summary>
        /// Тип места рождения<br/>
        /// Тип: int<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<PfrBirthPlaceType> BirthPlaceTypeProperty =
            RegisterProperty<PfrBirthPlaceType>(c => c.BirthPlaceType);
        /// <summary>
        /// The database column allows NULL, but this is a non-nullable enum. A missing value
        /// therefore shows up as the enum's default (zero) member rather than as null.
        /// </summary>
        public PfrBirthPlaceType BirthPlaceType
        {
            get { return GetProperty(BirthPlaceTypeProperty); }
        }

        /// <summary>
        /// Страна рождения<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 50
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> BirthCountryProperty =
            RegisterProperty<String>(c => c.BirthCountry);
        public String BirthCountry
        {
            get { return GetProperty(BirthCountryProperty); }
        }

        /// <summary>
        /// Регион рождения<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 150
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> BirthRegionProperty =
            RegisterProperty<String>(c => c.BirthRegion);
        public String BirthRegion
        {
            get { return GetProperty(BirthRegionProperty); }
        }

        /// <summary>
        /// Район рождения<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 100
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> BirthDistrictProperty =
            RegisterProperty<String>(c => c.BirthDistrict);
        public String BirthDistrict
        {
            get { return GetProperty(BirthDistrictProperty); }
        }

        /// <summary>
        /// Город рождения<br/>
        /// Тип: nvarchar<br/>
        /// Максимальная длина: 100
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> BirthCityProperty =
            RegisterProperty<String>(c => c.BirthCity);
        public String BirthCity
        {
            get { return GetProperty(BirthCityProperty); }
        }

        /// <summary>
        /// Пол<br/>
        /// Тип: int<br/>
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<BioGender> GenderProperty =
            RegisterProperty<BioGender>(c => c.Gender);
        public BioGender Gender
        {
            get { return GetProperty(GenderProperty); }
        }

        /// <summary>
        /// Numeric form of Gender for consumers that need the raw int. It is derived on every read
        /// and has no backing field of its own.
        /// </summary>
        public int IntGender
        {
            get { return (int)Gender; }
        }

        /// <summary>
        /// Идентификатор гражданства<br/>
        /// Тип: int<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<Int32?> CitizenshipCountryIdProperty =
            RegisterProperty<Int32?>(c => c.CitizenshipCountryId);
        public Int32? CitizenshipCountryId
        {
            get { return GetProperty(CitizenshipCountryIdProperty); }
        }

        /// <summary>
        /// Ключ. Гражданство<br/>
        /// Тип: int<br/>
        /// Таблица: ref.nsi_Country<br/>
        /// Допустимо NULL: Да
        /// </summary>
        [field: NonSerialized]
        NsiCountriesDict _fCitizenshipKeeper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CountryInfo Citizenship
        {
            // Resolves the country through a lookup dictionary created on first access. The field
            // is NonSerialized, so after the object crosses the data portal it is null again and
            // gets re-created on the next read. A null CitizenshipCountryId is passed straight to
            // GetItem.
            get { return Stuff.EnsureCreated(ref _fCitizenshipKeeper).GetItem(CitizenshipCountryId); }
        }

        /// <summary>
        /// Паспорт<br/>
        /// Тип: uniqueIdentifier<br/>
        /// Таблица: cert.Certificate_View<br/>
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<CertificateInfo> PassportProperty =
            RegisterProperty<CertificateInfo>(c => c.Passport);
        /// <summary>
        /// Child read-only object loaded with the record. The summary marks the column NOT NULL,
        /// but this class does nothing to stop it from being null.
        /// </summary>
        public CertificateInfo Passport
        {
            get { return GetProperty(PassportProperty); }
        }

        /// <summary>
        /// Адрес регистрации<br/>
        /// Тип: uniqueIdentifier<br/>
        /// Таблица: ref.PfrAddress_View<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<PfrAddressInfo> RegAddressProperty =
            RegisterProperty<PfrAddressInfo>(c => c.RegAddress);
        /// <summary>
        /// May be null, because the column is nullable. ActualAddress below follows the same rule.
        /// </summary>
        public PfrAddressInfo RegAddress
        {
            get { return GetProperty(RegAddressProperty); }
        }

        /// <summary>
        /// Адрес фактический<br/>
        /// Тип: uniqueIdentifier<br/>
        /// Таблица: ref.PfrAddress_View<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<PfrAddressInfo> ActualAddressProperty =
            RegisterProperty<PfrAddressInfo>(c => c.ActualAddress);
        public PfrAddressInfo ActualAddress
        {
            get { return GetProperty(ActualAddressProperty); }
        }

        /// <summary>
        ///   Является ли адресом регистрации
        /// Тип: tinyint
        /// Допустимо устанавливать NULL: Нет<br/>
        /// </summary>
        public static readonly PropertyInfo<bool> IsActualAddressProperty =
            RegisterProperty<bool>(c => c.IsActualAddress);
        /// <summary>
        /// The summary describes this flag as "is registration address", although the member is
        /// named IsActualAddress. Check the meaning against the factory before relying on it to
        /// choose between RegAddress and ActualAddress.
        /// </summary>
        public bool IsActualAddress
        {
            get { return GetProperty(IsActualAddressProperty); }
        }

        /// <summary>
        /// Телефон домашний<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 30
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> HomePhoneProperty =
            RegisterProperty<String>(c => c.HomePhone);
        public String HomePhone
        {
            get { return GetProperty(HomePhoneProperty); }
        }

        /// <summary>
        /// Телефон рабочий<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 30
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> WorkPhoneProperty =
            RegisterProperty<String>(c => c.WorkPhone);
        public String WorkPhone
        {
            get { return GetProperty(WorkPhoneProperty); }
        }

        /// <summary>
        /// Признак резиденства<br/>
        /// Тип: int<br/>
        /// Допустимо NULL: Нет
        /// </summary>
        public static readonly PropertyInfo<Int32> ResidentStatusProperty =
            RegisterProperty<Int32>(c => c.IntResidentStatus);
        /// <summary>
        /// The registered property is named ResidentStatusProperty, yet it backs this integer
        /// member. The enum view below reads the same field, so both always agree.
        /// </summary>
        public Int32 IntResidentStatus
        {
            get { return GetProperty(ResidentStatusProperty); }
        }

        /// <summary>
        /// Casts the stored integer to the enum without a range check. A database value that
        /// matches no PfrResidentStatus member still yields an enum value, so a switch over it
        /// needs a default branch.
        /// </summary>
        public PfrResidentStatus ResidentStatus
        {
            get { return (PfrResidentStatus)GetProperty(ResidentStatusProperty); }
        }

        /// <summary>
        /// Идентификатор страны проживания (если иностранный)<br/>
        /// Тип: int<br/>
        /// Таблица: ref.nsi_Country<br/>
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<Int32?> ForeignCountryIdProperty =
            RegisterProperty<Int32?>(c => c.ForeignCountryId);
        public Int32? ForeignCountryId
        {
            get { return GetProperty(ForeignCountryIdProperty); }
        }

        /// <summary>
        /// Ключ. Страна проживания<br/>
        /// Тип: int<br/>
        /// Таблица: ref.nsi_Country<br/>
        /// Допустимо NULL: Да
        /// </summary>
        [field: NonSerialized]
        NsiCountriesDict _fForeignCountryKeeper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CountryInfo ForeignCountry
        {
            // Same lazy, non-serialized dictionary pattern as Citizenship, but with its own field,
            // so each property creates and keeps a separate NsiCountriesDict instance.
            get { return Stuff.EnsureCreated(ref _fForeignCountryKeeper).GetItem(ForeignCountryId); }
        }

        /// <summary>
        /// Адрес (если проживает за пределами РФ)<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 250
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> ForeignAddressProperty =
            RegisterProperty<String>(c => c.ForeignAddress);
        public String ForeignAddress
        {
            get { return GetProperty(ForeignAddressProperty); }
        }

        /// <summary>
        /// Инн (если проживает за пределами РФ)<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 50
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> ForeignInnProperty =
            RegisterProperty<String>(c => c.ForeignInn);
        public String ForeignInn
        {
            get { return GetProperty(ForeignInnProperty); }
        }

        /// <summary>
        /// Идентификатор для присвоения уникального номера<br/>
        /// Тип: varchar<br/>
        /// Максимальная длина: 50
        /// Допустимо NULL: Да
        /// </summary>
        public static readonly PropertyInfo<String> CustomIDProperty =
            RegisterProperty<String>(c => c.CustomID);
        /// <summary>
        /// A free-form identifier used for assigning a unique number. It is independent of Id.
        /// </summary>
        public String CustomID
        {
            get { return GetProperty(CustomIDProperty); }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Fetches synchronously through the CSLA data portal. The criteria carry both the id and
        /// the database name, so the same id can be looked up in different databases. Loading is
        /// done by the PfrPersonInfoFactory named in the ObjectFactory attribute.
        /// </summary>
        public static PfrPersonInfo GetRecord(Guid id, string dbName)
        {
            return DataPortal.Fetch<PfrPersonInfo>(new PfrPersonCriteria(id, dbName));
        }

        /// <summary>
        /// Asynchronous counterpart of GetRecord with identical criteria. Exceptions from the
        /// factory surface when the task is awaited.
        /// </summary>
        public static Task<PfrPersonInfo> GetRecordAsync(Guid id, string dbName)
        {
            return DataPortal.FetchAsync<PfrPersonInfo>(new PfrPersonCriteria(id, dbName));
        }
        
        #endregion

    }
}
