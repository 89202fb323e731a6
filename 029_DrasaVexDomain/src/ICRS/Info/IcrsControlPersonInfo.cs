/*
 * Holds one read-only person record as CSLA managed properties: identifiers, tax numbers with the
 * reasons given when they are missing, name, address parts, birth data and contact details. Each
 * public property is paired with a static PropertyInfo field that is registered once for the type.
 * Its getter reads the value from CSLA's field manager through that field. The class has no
 * setters and no fetch code, so values can only be loaded from outside through CSLA's
 * property-loading API. IcrsControlPersonInfoList is the collection these records are returned in.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    #region IcrsControlPersonInfo

    /// <summary>
    /// Сведения о лице (ICRS_CONTROL_PERSON)
    /// </summary>
    [Serializable]
    public class IcrsControlPersonInfo : ReadOnlyBase<IcrsControlPersonInfo>
    {
        #region Свойства
        
        /// <summary>
        /// RegisterProperty takes the property name from the lambda, which ties this static field
        /// to the Id property by name. Registration runs when the type's static fields are
        /// initialized, before any instance reads a value.
        /// </summary>
        public static readonly PropertyInfo<Int32> IdProperty = RegisterProperty<Int32>(c => c.Id);
        /// <summary>
        /// Id
        /// </summary>
        public Int32 Id
        {
            // Id is a non-nullable Int32, so an instance whose value was never loaded reads back 0
            // rather than null.
            get { return GetProperty(IdProperty); }
        }
        
        /// <summary>
        /// This is nullable, so a missing legal person link is held as null and stays distinct from
        /// any integer key.
        /// </summary>
        public static readonly PropertyInfo<Int32?> LegalPersonIdProperty = RegisterProperty<Int32?>(c => c.LegalPersonId);
        /// <summary>
        /// Id юридического лица
        /// </summary>
        public Int32? LegalPersonId
        {
            get { return GetProperty(LegalPersonIdProperty); }
        }
        
        /// <summary>
        /// This is nullable like LegalPersonId; the class neither requires one of the two ids to be
        /// set nor forbids setting both.
        /// </summary>
        public static readonly PropertyInfo<Int32?> PrivatePersonIdProperty = RegisterProperty<Int32?>(c => c.PrivatePersonId);
        /// <summary>
        /// Id физического лица
        /// </summary>
        public Int32? PrivatePersonId
        {
            get { return GetProperty(PrivatePersonIdProperty); }
        }

        /// <summary>
        /// Type and code values such as this one are plain strings. The class checks no format,
        /// length or allowed set, so whatever was loaded is returned unchanged.
        /// </summary>
        public static readonly PropertyInfo<String> PersonTypeProperty = RegisterProperty<String>(c => c.PersonType);
        /// <summary>
        /// Тип лица
        /// </summary>
        public String PersonType
        {
            get { return GetProperty(PersonTypeProperty); }
        }
        
        public static readonly PropertyInfo<String> CountryCodeProperty = RegisterProperty<String>(c => c.CountryCode);
        /// <summary>
        /// Код страны
        /// </summary>
        public String CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
        }
        
        /// <summary>
        /// TinCode is paired with ReasonNoTin and ReasonNoTinDesc. The class does not tie them
        /// together, so any rule that a reason appears only when the number is absent must be
        /// checked by the code using the values.
        /// </summary>
        public static readonly PropertyInfo<String> TinCodeProperty = RegisterProperty<String>(c => c.TinCode);
        /// <summary>
        /// Индивидуальный номер плательщика
        /// </summary>
        public String TinCode
        {
            get { return GetProperty(TinCodeProperty); }
        }
        
        public static readonly PropertyInfo<String> ReasonNoTinProperty = RegisterProperty<String>(c => c.ReasonNoTin);
        /// <summary>
        /// Код причины отсутствия УНП
        /// </summary>
        public String ReasonNoTin
        {
            get { return GetProperty(ReasonNoTinProperty); }
        }
        
        public static readonly PropertyInfo<String> ReasonNoTinDescProperty = RegisterProperty<String>(c => c.ReasonNoTinDesc);
        /// <summary>
        /// Пояснения по причине отсутсвия УНП 
        /// </summary>
        public String ReasonNoTinDesc
        {
            get { return GetProperty(ReasonNoTinDescProperty); }
        }
        
        public static readonly PropertyInfo<String> NamePersonTypeProperty = RegisterProperty<String>(c => c.NamePersonType);
        /// <summary>
        /// Тип ФИО
        /// </summary>
        public String NamePersonType
        {
            get { return GetProperty(NamePersonTypeProperty); }
        }
        
        /// <summary>
        /// NamePerson is returned on its own, and NamePersonType is a separate field; nothing in
        /// this class combines or validates them.
        /// </summary>
        public static readonly PropertyInfo<String> NamePersonProperty = RegisterProperty<String>(c => c.NamePerson);
        /// <summary>
        /// ФИО
        /// </summary>
        public String NamePerson
        {
            get { return GetProperty(NamePersonProperty); }
        }
        
        /// <summary>
        /// AddressType through AddressFree are separate string properties. The class builds no
        /// composed address from them, so joining or formatting them is left to the consumer.
        /// </summary>
        public static readonly PropertyInfo<String> AddressTypeProperty = RegisterProperty<String>(c => c.AddressType);
        /// <summary>
        /// Тип адреса
        /// </summary>
        public String AddressType
        {
            get { return GetProperty(AddressTypeProperty); }
        }
        
        public static readonly PropertyInfo<String> AddressCountryProperty = RegisterProperty<String>(c => c.AddressCountry);
        /// <summary>
        /// Страна адреса
        /// </summary>
        public String AddressCountry
        {
            get { return GetProperty(AddressCountryProperty); }
        }
        
        public static readonly PropertyInfo<String> AddressFixProperty = RegisterProperty<String>(c => c.AddressFix);
        /// <summary>
        /// Фиксированная часть адреса
        /// </summary>
        public String AddressFix
        {
            get { return GetProperty(AddressFixProperty); }
        }
        
        public static readonly PropertyInfo<String> AddressFixFreeProperty = RegisterProperty<String>(c => c.AddressFixFree);
        /// <summary>
        /// Фиксированная часть адреса в свободной форме
        /// </summary>
        public String AddressFixFree
        {
            get { return GetProperty(AddressFixFreeProperty); }
        }
        
        public static readonly PropertyInfo<String> AddressFreeProperty = RegisterProperty<String>(c => c.AddressFree);
        /// <summary>
        /// Адрес в свободной форме
        /// </summary>
        public String AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }
        }
        
        /// <summary>
        /// BirthDatePlace is held as a single string rather than a date, so no date parsing or
        /// range check happens here.
        /// </summary>
        public static readonly PropertyInfo<String> BirthDatePlaceProperty = RegisterProperty<String>(c => c.BirthDatePlace);
        /// <summary>
        /// Дата и место рождения
        /// </summary>
        public String BirthDatePlace
        {
            get { return GetProperty(BirthDatePlaceProperty); }
        }
        
        /// <summary>
        /// This follows the same value-or-reason pairing as the tax number fields, and again the
        /// class does not enforce which one is filled.
        /// </summary>
        public static readonly PropertyInfo<String> ReasonNoBirthDatePlaceProperty = RegisterProperty<String>(c => c.ReasonNoBirthDatePlace);
        /// <summary>
        /// Причина отсутствия даты и места рождения
        /// </summary>
        public String ReasonNoBirthDatePlace
        {
            get { return GetProperty(ReasonNoBirthDatePlaceProperty); }
        }
        
        /// <summary>
        /// Inn and ReasonNoInn form a second number-and-reason pair, separate from TinCode and its
        /// reasons; the two pairs are not linked in this class.
        /// </summary>
        public static readonly PropertyInfo<String> InnProperty = RegisterProperty<String>(c => c.Inn);
        /// <summary>
        /// ИНН
        /// </summary>
        public String Inn
        {
            get { return GetProperty(InnProperty); }
        }
        
        public static readonly PropertyInfo<String> ReasonNoInnProperty = RegisterProperty<String>(c => c.ReasonNoInn);
        /// <summary>
        /// Код причины отсутствия ИНН
        /// </summary>
        public String ReasonNoInn
        {
            get { return GetProperty(ReasonNoInnProperty); }
        }
        
        /// <summary>
        /// Byte? holds null or a value from 0 to 255, so "not recorded" stays apart from every
        /// stored byte value, including 0.
        /// </summary>
        public static readonly PropertyInfo<Byte?> ConfirmDiffCountryCodeProperty = RegisterProperty<Byte?>(c => c.ConfirmDiffCountryCode);
        /// <summary>
        /// Подтверждение отличного от налогового резидента РБ кода страны 
        /// </summary>
        public Byte? ConfirmDiffCountryCode
        {
            get { return GetProperty(ConfirmDiffCountryCodeProperty); }
        }

        public static readonly PropertyInfo<String> LegalPersonAbsIdProperty = RegisterProperty<String>(c => c.LegalPersonAbsId);
        /// <summary>
        /// Идентификационный код юридического лица в системе ABS
        /// </summary>
        public String LegalPersonAbsId
        {
            get { return GetProperty(LegalPersonAbsIdProperty); }
        }

        /// <summary>
        /// These string properties have no length limit in the class; any limit comes from wherever
        /// the values are loaded.
        /// </summary>
        public static readonly PropertyInfo<String> ForeighPhoneProperty = RegisterProperty<String>(c => c.ForeighPhone);
        /// <summary>
        /// Телефон в стране резидентства
        /// </summary>
        public String ForeighPhone
        {
            get { return GetProperty(ForeighPhoneProperty); }
        }

        public static readonly PropertyInfo<String> AddressPostRestanteProperty = RegisterProperty<String>(c => c.AddressPostRestante);
        /// <summary>
        /// Информация об адресе БПД
        /// </summary>
        public String AddressPostRestante
        {
            get { return GetProperty(AddressPostRestanteProperty); }
        }

        /// <summary>
        /// NamePersonCyr is a value separate from NamePerson, and this class derives neither one
        /// from the other.
        /// </summary>
        public static readonly PropertyInfo<String> NamePersonCyrProperty = RegisterProperty<String>(c => c.NamePersonCyr);
        /// <summary>
        /// ФИО на русском для US-person
        /// </summary>
        public String NamePersonCyr
        {
            get { return GetProperty(NamePersonCyrProperty); }
        }

        /// <summary>
        /// A property added after Idtype needs both its own static PropertyInfo field and a getter
        /// that passes that same field. Passing another property's field returns that other
        /// property's value.
        /// </summary>
        public static readonly PropertyInfo<String> IdtypeProperty = RegisterProperty<String>(c => c.Idtype);
        /// <summary>
        /// Тип документа удостоверения личности
        /// </summary>
        public String Idtype
        {
            get { return GetProperty(IdtypeProperty); }
        }

        #endregion
    }

    #endregion
}
