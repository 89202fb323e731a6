using System;
using Csla;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Certificate.Info;

namespace DrasaVex.Domain.PrivatePerson.Info {
    /// <summary>
    /// Информация о физическом лице
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info.PrivatePersonInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PrivatePersonInfo : ReadOnlyBase<PrivatePersonInfo> {
        public static PrivatePersonInfo GetPrivatePersonInfo(Guid id) => DataPortal.Fetch<PrivatePersonInfo>(id);

        #region Properties

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(c => c.Id);
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id {
            // GetProperty runs CSLA's read authorization for IdProperty, so a caller denied read
            // access gets the type's default value, an empty Guid, rather than the stored one. The
            // same holds for every getter in this class.
            get { return GetProperty(IdProperty); }
        }
        /// <summary>
        /// Id субъекта
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty(c => c.SubjectId);
        /// <summary>
        /// Id субъекта
        /// </summary>
        public Guid SubjectId
        {
            // This property has no setter, so no code in this class assigns it. The value can only
            // be loaded through LoadProperty on SubjectIdProperty from code that has access to the
            // field info.
            get { return GetProperty(SubjectIdProperty); }
        }

        /// <summary>
        /// Id информации о плательщике
        /// </summary>
        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty(c => c.TaxPayerId);
        /// <summary>
        /// Id информации о плательщике
        /// </summary>
        public Guid? TaxPayerId
        {
            // This is nullable, unlike Id and SubjectId. Null means no taxpayer record is linked,
            // so callers must check HasValue before using it.
            get { return GetProperty(TaxPayerIdProperty); }
        }

        /// <summary>
        /// ИНН
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty(c => c.Inn);
        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn {
            get { return GetProperty(InnProperty); }
            // LoadProperty writes the field directly, skipping authorization, business rules and
            // change notification. This fits a read-only object that is filled once when loaded.
            private set { LoadProperty(InnProperty, value);}
        }
        /// <summary>
        /// Фамилия
        /// </summary>
        public static readonly PropertyInfo<string> LastNameProperty = RegisterProperty(c => c.LastName);
        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName {
            get { return GetProperty(LastNameProperty); }
            private set { LoadProperty(LastNameProperty, value);}
        }
        /// <summary>
        /// Имя
        /// </summary>
        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty(c => c.FirstName);
        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName {
            get { return GetProperty(FirstNameProperty); }
            private set { LoadProperty(FirstNameProperty, value);}
        }
        /// <summary>
        /// Отчество
        /// </summary>
        public static readonly PropertyInfo<string> PatrNameProperty = RegisterProperty(c => c.PatrName);
        /// <summary>
        /// Отчество
        /// </summary>
        public string PatrName {
            get { return GetProperty(PatrNameProperty); }
            private set { LoadProperty(PatrNameProperty, value);}
        }
        /// <summary>
        /// Пол
        /// </summary>
        public static readonly PropertyInfo<byte> GenderProperty = RegisterProperty(c => c.Gender);
        /// <summary>
        /// Пол
        /// </summary>
        public byte Gender {
            // The value is kept as a raw byte with no mapping in this class. Any comparison must
            // use the same byte codes the data source stores.
            get { return GetProperty(GenderProperty); }
            private set { LoadProperty(GenderProperty, value);}
        }
        /// <summary>
        /// Дата рождения
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BirthDateProperty = RegisterProperty(c => c.BirthDate);
        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime? BirthDate {
            // Null means the birth date is unknown. Sorting or age calculations must handle that
            // case rather than treat it as DateTime.MinValue.
            get { return GetProperty(BirthDateProperty); }
            private set { LoadProperty(BirthDateProperty, value);}
        }
        /// <summary>
        /// Место рождения
        /// </summary>
        public static readonly PropertyInfo<string> BirthPlaceProperty = RegisterProperty(c => c.BirthPlace);
        /// <summary>
        /// Место рождения
        /// </summary>
        public string BirthPlace {
            get { return GetProperty(BirthPlaceProperty); }
            private set { LoadProperty(BirthPlaceProperty, value);}
        }
        /// <summary>
        /// Id гражданства
        /// </summary>
        public static readonly PropertyInfo<int?> CitizenshipIdProperty = RegisterProperty(c => c.CitizenshipId);
        /// <summary>
        /// Id гражданства
        /// </summary>
        public int? CitizenshipId {
            // This id is nullable and separate from CountryCode and Country below, which are
            // read-only here. Nothing in this class keeps the three values in agreement.
            get { return GetProperty(CitizenshipIdProperty); }
            private set { LoadProperty(CitizenshipIdProperty, value);}
        }
        /// <summary>
        /// Код страны
        /// </summary>
        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty(c => c.CountryCode);
        /// <summary>
        /// Код страны
        /// </summary>
        public string CountryCode {
            get { return GetProperty(CountryCodeProperty); }
        }
        /// <summary>
        /// Наименование страны
        /// </summary>
        public static readonly PropertyInfo<string> CountryProperty = RegisterProperty(c => c.Country);
        /// <summary>
        /// Наименование страны
        /// </summary>
        public string Country {
            get { return GetProperty(CountryProperty); }
        }
        /// <summary>
        /// Id документа, удостоверющую личность
        /// </summary>
        public static readonly PropertyInfo<Guid?> IdentityCardIdProperty = RegisterProperty(c => c.IdentityCardId);
        /// <summary>
        /// Id документа, удостоверющую личность
        /// </summary>
        public Guid? IdentityCardId {
            // This id and the Certificate object are loaded independently. A non-null id does not
            // by itself prove that Certificate is populated, so check both.
            get { return GetProperty(IdentityCardIdProperty); }
            private set { LoadProperty(IdentityCardIdProperty, value);}
        }
        /// <summary>
        /// Id адреса постоянного места жительства
        /// </summary>
        public static readonly PropertyInfo<Guid?> HomeAddressIdProperty = RegisterProperty(c => c.HomeAddressId);
        /// <summary>
        /// Id адреса постоянного места жительства
        /// </summary>
        public Guid? HomeAddressId {
            // As with IdentityCardId, this id and the Address object are separate fields. A
            // consumer should not assume one implies the other.
            get { return GetProperty(HomeAddressIdProperty); }
            private set { LoadProperty(HomeAddressIdProperty, value);}
        }
        /// <summary>
        /// Телефон по месту постоянного жительства
        /// </summary>
        public static readonly PropertyInfo<string> HomePhoneProperty = RegisterProperty(c => c.HomePhone);
        /// <summary>
        /// Телефон по месту постоянного жительства
        /// </summary>
        public string HomePhone {
            get { return GetProperty(HomePhoneProperty); }
            private set { LoadProperty(HomePhoneProperty, value);}
        }
        /// <summary>
        /// Телефон по месту работы (учебы)
        /// </summary>
        public static readonly PropertyInfo<string> WorkPhoneProperty = RegisterProperty(c => c.WorkPhone);
        /// <summary>
        /// Телефон по месту работы (учебы)
        /// </summary>
        public string WorkPhone {
            get { return GetProperty(WorkPhoneProperty); }
            private set { LoadProperty(WorkPhoneProperty, value);}
        }
        /// <summary>
        /// Адрес места жительства за пределами Российской Федерации
        /// </summary>
        public static readonly PropertyInfo<string> ForeignAddressProperty = RegisterProperty(c => c.ForeignAddress);
        /// <summary>
        /// Адрес места жительства за пределами Российской Федерации
        /// </summary>
        public string ForeignAddress {
            // This holds free text, unlike the structured home address reached through
            // HomeAddressId and Address. Either may be empty.
            get { return GetProperty(ForeignAddressProperty); }
            private set { LoadProperty(ForeignAddressProperty, value);}
        }
        /// <summary>
        /// Адрес электронной почты
        /// </summary>
        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty(c => c.Email);
        /// <summary>
        /// Адрес электронной почты
        /// </summary>
        public string Email {
            get { return GetProperty(EmailProperty); }
            private set { LoadProperty(EmailProperty, value);}
        }

        /// <summary>
        /// ФИО
        /// </summary>
        public static readonly PropertyInfo<string> FioProperty = RegisterProperty(c => c.Fio);
        /// <summary>
        /// ФИО
        /// </summary>
        public string Fio {
            // This is a stored value, not built from LastName, FirstName and PatrName. It can
            // differ from them if the loader fills them from different sources.
            get { return GetProperty(FioProperty); }
        }

        /// <summary>
        /// Информация о паспорте
        /// </summary>
        public static readonly PropertyInfo<CertificateInfo> CertificateProperty = RegisterProperty(c => c.Certificate);
        /// <summary>
        /// Информация о паспорте
        /// </summary>
        public CertificateInfo Certificate {
            // This is a child read-only object held as a property value. It is null when it was
            // never loaded, so dereference it only after a null check.
            get { return GetProperty(CertificateProperty); }
        }

        /// <summary>
        /// Информация об адресе
        /// </summary>
        public static readonly PropertyInfo<AddressInfo> AddressProperty = RegisterProperty(c => c.Address);
        /// <summary>
        /// Информация об адресе
        /// </summary>
        public AddressInfo Address {
            // Like Certificate, this is null unless it was loaded. Nothing in this class builds it
            // from HomeAddressId.
            get { return GetProperty(AddressProperty); }
        }

        /// <summary>
        /// СНИЛС
        /// </summary>
        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty(c => c.Snils);

        /// <summary>
        /// СНИЛС
        /// </summary>
        public string Snils {
            // This has no setter here, unlike the light list item, where Snils can be set
            // publicly.
            get { return GetProperty(SnilsProperty); }
        }
        #endregion
    }
}
