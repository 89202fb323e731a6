using System;
using Csla;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.TaxPayer.Info
{
    /// <summary>
    /// Информация о плательщике (юр.лицо или ИП).
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Info.TaxPayerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TaxPayerInfo: ReadOnlyBase<TaxPayerInfo>
    {
        #region Свойства для чтения

        #region Идентификатор

        /// <summary>
        /// Уникальный идентификатор (фактически совпадает со значением SubjectId и TaxPayerId непосредственно строки БД).
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Уникальный идентификатор (фактически совпадает со значением SubjectId и TaxPayerId непосредственно строки БД).
        /// </summary>
        public Guid Id
        {
            get
            {
                // ReadProperty returns the stored value directly; this getter does no
                // authorization check, unlike Inn, SubjectId, SubjectType and Type, which use
                // GetProperty.
                return ReadProperty(IdProperty);
            }
        }

        /// <summary>
        /// Уникальный идентификатор информации о юр.лице.
        /// </summary>
        public static readonly PropertyInfo<Guid?> LegalPersonIdProperty = RegisterProperty<Guid?>(c => c.LegalPersonId);
        /// <summary>
        /// Уникальный идентификатор информации о юр.лице.
        /// </summary>
        public Guid? LegalPersonId
        {
            get
            {
                // Null when the record carries no legal person data, for example for a sole
                // trader.
                return ReadProperty(LegalPersonIdProperty);
            }
        }

        /// <summary>
        /// Идентификатор данных о ИП.
        /// </summary>
        public static readonly PropertyInfo<Guid?> PrivatePersonIdProperty = RegisterProperty<Guid?>(c => c.PrivatePersonId);
        /// <summary>
        /// Идентификатор данных о ИП.
        /// </summary>
        public Guid? PrivatePersonId
        {
            get
            {
                // Null when the record carries no sole trader data, for example for a company.
                return ReadProperty(PrivatePersonIdProperty);
            }
        }

        #endregion //Идентификатор

        #region Прочие свойства

        /// <summary>
        /// Полное наименование налогоплательщика.
        /// </summary>
        public static readonly PropertyInfo<String> TaxPayerFullNameProperty = RegisterProperty<string>(c => c.TaxPayerFullName);
        /// <summary>
        /// Полное наименование налогоплательщика.
        /// </summary>
        public String TaxPayerFullName
        {
            get
            {
                return ReadProperty(TaxPayerFullNameProperty);
            }
        }

        /// <summary>
        /// Сокращенное наименование налогоплательщика.
        /// </summary>
        public static readonly PropertyInfo<String> TaxPayerShortNameProperty = RegisterProperty<string>(c => c.TaxPayerShortName);
        /// <summary>
        /// Сокращенное наименование налогоплательщика.
        /// </summary>
        public String TaxPayerShortName
        {
            get
            {
                return ReadProperty(TaxPayerShortNameProperty);
            }
        }

        /// <summary>
        /// ИНН налогоплательщика.
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        /// <summary>
        /// ИНН налогоплательщика.
        /// </summary>
        public String Inn
        {
            get
            {
                // GetProperty, unlike ReadProperty, runs CSLA read authorization, so a caller
                // without read rights gets a default value or an error instead of the stored code.
                return GetProperty(InnProperty);
            }
        }

        /// <summary>
        /// КПП налогоплательщика.
        /// </summary>
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        /// <summary>
        /// КПП налогоплательщика.
        /// </summary>
        public String Kpp
        {
            get
            {
                return ReadProperty(KppProperty);
            }
        }

        /// <summary>
        /// ID опреакционной фирмы.
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        /// <summary>
        /// ID опреакционной фирмы.
        /// </summary>
        public Guid SubjectId
        {
            get
            {
                // Read through GetProperty, so CSLA read authorization rules apply here.
                return GetProperty(SubjectIdProperty);
            }
        }

        /// <summary>
        /// Тип опреакционной фирмы
        /// </summary>
        public static readonly PropertyInfo<SubjectType> SubjectTypeProperty = RegisterProperty<SubjectType>(c => c.SubjectType);
        /// <summary>
        /// Тип опреакционной фирмы
        /// </summary>
        public SubjectType SubjectType
        {
            get
            {
                // Read through GetProperty; GetTaxPayerLabel depends on this value to pick its
                // label format.
                return GetProperty(SubjectTypeProperty);
            }
        }

        /// <summary>
        /// Код категории плательщика.
        /// </summary>
        public static readonly PropertyInfo<int> TaxPayerCategoryProperty = RegisterProperty<int>(c => c.TaxPayerCategory);
        /// <summary>
        /// Код категории плательщика.
        /// </summary>
        public int TaxPayerCategory
        {
            get
            {
                // Zero is the default when no category has been loaded.
                return ReadProperty(TaxPayerCategoryProperty);
            }
        }

        /// <summary>
        /// Код ОКАТО.
        /// </summary>
        public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);
        /// <summary>
        /// Код ОКАТО.
        /// </summary>
        public string Okato
        {
            get
            {
                return ReadProperty(OkatoProperty);
            }
        }

        /// <summary>
        /// Код ОКТМО.
        /// </summary>
        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);
        /// <summary>
        /// Код ОКТМО.
        /// </summary>
        public string Oktmo
        {
            get
            {
                return ReadProperty(OktmoProperty);
            }
        }

        /// <summary>
        /// Признак обособленного подразделения.
        /// </summary>
        public static readonly PropertyInfo<bool> IsSeparateDivisionProperty = RegisterProperty<bool>(c => c.IsSeparateDivision);
        /// <summary>
        /// Признак обособленного подразделения.
        /// </summary>
        public bool IsSeparateDivision
        {
            get
            {
                return ReadProperty(IsSeparateDivisionProperty);
            }
        }

        /// <summary>
        /// Головная организация.
        /// </summary>
        public static readonly PropertyInfo<Guid?> MainOfficeProperty = RegisterProperty<Guid?>(c => c.MainOffice);
        /// <summary>
        /// Головная организация.
        /// </summary>
        public Guid? MainOffice
        {
            get
            {
                // Null when no head organization is linked.
                return ReadProperty(MainOfficeProperty);
            }
        }
        

        /// <summary>
        /// Тип налогоплательщика.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.Type);
        /// <summary>
        /// Тип налогоплательщика.
        /// </summary>
        public TaxPayerTypeEnum Type
        {
            get
            {
                // Read through GetProperty, so CSLA read authorization rules apply here.
                return GetProperty(TypeProperty);
            }
        }

        /// <summary>
        /// Код Okved.
        /// </summary>
        public static readonly PropertyInfo<string> OkvedProperty = RegisterProperty<string>(c => c.Okved);
        /// <summary>
        /// Код Okved.
        /// </summary>
        public string Okved
        {
            get
            {
                return ReadProperty(OkvedProperty);
            }
        }

        /// <summary>
        /// Код Okopf.
        /// </summary>
        public static readonly PropertyInfo<string> OkopfProperty = RegisterProperty<string>(c => c.Okopf);
        /// <summary>
        /// Код Okopf.
        /// </summary>
        public string Okopf
        {
            get
            {
                return ReadProperty(OkopfProperty);
            }
        }

        /// <summary>
        /// Код Ogrn.
        /// </summary>
        public static readonly PropertyInfo<string> OgrnProperty = RegisterProperty<string>(c => c.Ogrn);
        /// <summary>
        /// Код Ogrn.
        /// </summary>
        public string Ogrn
        {
            get
            {
                return ReadProperty(OgrnProperty);
            }
        }
        
        /// <summary>
        /// Идентификатор адреса физического лица.
        /// </summary>
        public static readonly PropertyInfo<Guid> AddressIdProperty = RegisterProperty<Guid>(c => c.AddressId);
        /// <summary>
        /// Идентификатор адреса физического лица.
        /// </summary>
        public Guid AddressId
        {
            get
            {
                // Guid.Empty when no address has been loaded, because the type is not nullable.
                return ReadProperty(AddressIdProperty);
            }
        }
        		
        /// <summary>
        /// Идентификатор адреса юр.лица.
        /// </summary>
        public static readonly PropertyInfo<Guid> AddressUIdProperty = RegisterProperty<Guid>(c => c.AddressUId);
        /// <summary>
        /// Идентификатор адреса юр.лица.
        /// </summary>
        public Guid AddressUId
        {
            get
            {
                // Guid.Empty when no legal address has been loaded, because the type is not
                // nullable.
                return ReadProperty(AddressUIdProperty);
            }
        }

        /// <summary>
        /// Адрес ИП.
        /// </summary>
        public static readonly PropertyInfo<String> AddressProperty = RegisterProperty<string>(c => c.Address);
        /// <summary>
        /// Адрес ИП.
        /// </summary>
        public String Address
        {
            get
            {
                return ReadProperty(AddressProperty);
            }
        }

        /// <summary>
        /// Юридический адрес (для юр.лиц).
        /// </summary>
        public static readonly PropertyInfo<String> AddressUProperty = RegisterProperty<string>(c => c.AddressU);
        /// <summary>
        /// Юридический адрес (для юр.лиц).
        /// </summary>
        public String AddressU
        {
            get
            {
                return ReadProperty(AddressUProperty);
            }
        }

        /// <summary>
        /// Регистрационный номер в ФСС.
        /// </summary>
        public static readonly PropertyInfo<String> FssRegNumberProperty = RegisterProperty<string>(c => c.FssRegNumber);
        /// <summary>
        /// Регистрационный номер в ФСС.
        /// </summary>
        public String FssRegNumber
        {
            get
            {
                return ReadProperty(FssRegNumberProperty);
            }
        }

        /// <summary>
        /// Код ОКПО.
        /// </summary>
        public static readonly PropertyInfo<String> OkpoProperty = RegisterProperty<string>(c => c.Okpo);
        /// <summary>
        /// Код ОКПО.
        /// </summary>
        public String Okpo
        {
            get
            {
                return ReadProperty(OkpoProperty);
            }
        }

        /// <summary>
        /// Признак неактивности.
        /// </summary>
        public static readonly PropertyInfo<Boolean> IsArchivedProperty = RegisterProperty<bool>(c => c.IsArchived);
        /// <summary>
        /// Признак неактивности.
        /// </summary>
        public Boolean IsArchived
        {
            get
            {
                return ReadProperty(IsArchivedProperty);
            }
        }

        /// <summary>
        /// Телефон.
        /// </summary>
        public static readonly PropertyInfo<String> PhoneProperty = RegisterProperty<string>(c => c.Phone);
        /// <summary>
        /// Телефон.
        /// </summary>
        public String Phone
        {
            get
            {
                return ReadProperty(PhoneProperty);
            }
        }

        /// <summary>
        /// E-mail.
        /// </summary>
        public static readonly PropertyInfo<String> EMailProperty = RegisterProperty<string>(c => c.EMail);
        /// <summary>
        /// E-mail.
        /// </summary>
        public String EMail
        {
            get
            {
                return ReadProperty(EMailProperty);
            }
        }

        #endregion //Прочие свойства

        #endregion //Свойства для чтения

        #region Factory Methods

        /// <summary>
        /// Получить информацию о плательщике по идентификатору плательщика.
        /// </summary>
        public static TaxPayerInfo TaxPayerInfoBySubject(Guid subjectID)
        {
            // Passing a criteria object instead of a bare Guid makes the data portal choose the
            // fetch overload that looks up by subject, not the one that looks up by Id.
            var criteria = new TaxPayerInfoCriteria(subjectID);
            return DataPortal.Fetch<TaxPayerInfo>(criteria);
        }
        
        /// <summary>
        /// Получить информацию о плательщике по идентификатору.
        /// </summary>
        public static TaxPayerInfo GetTaxPayerInfo(Guid id) => GetById(id);

        public static TaxPayerInfo GetById(Guid id)
        {
            // A bare Guid goes to the fetch overload keyed by Id; a subject id given here is
            // treated as an Id.
            return DataPortal.Fetch<TaxPayerInfo>(id);
        }

        /// <summary>
        /// Получить информацию о плательщике по идентификатору операционной фирмы.
        /// </summary>
        public static TaxPayerInfo GetBySubjectId(Guid subjectId)
        {
            // Same lookup as TaxPayerInfoBySubject: both build the same criteria and call the same
            // fetch.
            var criteria = new TaxPayerInfoCriteria(subjectId);
            return DataPortal.Fetch<TaxPayerInfo>(criteria);
        }

        #endregion //Factory Methods


        #region Методы

        /// <summary>
        /// Builds a display label from the subject type. A company gives "[Inn/Kpp] name", for
        /// example "[7701234567/770101001] Alpha", using the short name and falling back to the
        /// full name when the short name is null or empty. A sole trader gives "[Inn] ИП full
        /// name". Any other subject type gives a fixed text.
        /// </summary>
        public string GetTaxPayerLabel()
        {
            string result;
            if (SubjectType == SubjectType.LegalPerson)
            {
                // An empty short name counts as missing, the same as null.
                var fullName = String.IsNullOrEmpty(TaxPayerShortName)
                    ? TaxPayerFullName
                    : TaxPayerShortName;

                // A null Inn or Kpp is written as an empty string, giving for example "[/] name".
                result = String.Format("[{0}/{1}] {2}", Inn, Kpp, fullName);
            }
            else if (SubjectType == SubjectType.PrivatePerson)
            {
                // Kpp is left out because only the company format includes it.
                result = String.Format("[{0}] {1}", Inn, "ИП " + TaxPayerFullName);
            }
            else
            {
                // Any subject type other than LegalPerson or PrivatePerson ends up here, including
                // newly added enum values.
                result = "Неизвестный налогоплательщик";
            }

            return result;
        }

        #endregion //Методы
    }
}
