/*
 * Defines the address child record of the PFR database. Each address component has three parts: a
 * private backing field, a static `OiPropertyInfo` descriptor created by `RegisterProperty` from a
 * property-selecting lambda and a Russian display name, and a public property. Each property's
 * getter and setter pass that descriptor and the field by ref to `GetProperty` and `SetProperty`.
 * The static constructor builds one property-to-cell rule per property, each tying a descriptor to
 * a `PfrKey`, and hands the list to `SetCellRules`. The rules also name how each value is
 * converted.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress
{
    using System;
    using System.Collections.Generic;
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.Domain.Enums;

    /// <summary>
    /// Детальная запись БД ПФР для сущности "Адрес".
    /// </summary>
    internal class Rec : SDChildRecord<Rec>
    {
        #region Свойства

        /// <summary>
        /// Each f-prefixed field stores the value of the property with the same name. The accessors
        /// pass it by ref together with its descriptor, so other code in the class should read and
        /// write through the property, not the field.
        /// </summary>
        private AddrType fAddressType;
        /// <summary>
        /// Тип адреса.
        /// </summary>
        public static OiPropertyInfo<AddrType> PAddressType = RegisterProperty(c => c.AddressType, "Тип адреса");
        /// <summary>
        /// `AddrType` is a non-nullable enum, so its rule uses `ConvertZeroToNull` instead of
        /// `Nullable`, unlike the two `int?` properties.
        /// </summary>
        public AddrType AddressType { get { return GetProperty(PAddressType, ref fAddressType); } set { SetProperty(PAddressType, ref fAddressType, value); } }

        private string fKladrCode;
        /// <summary>
        /// Код КЛАДРа.
        /// </summary>
        public static OiPropertyInfo<string> PKladrCode = RegisterProperty(c => c.KladrCode, "Код КЛАДРа");
        /// <summary>
        /// `KladrCode` is a plain string mapped by `Rule_String` with no options, like all other
        /// string properties here.
        /// </summary>
        public string KladrCode { get { return GetProperty(PKladrCode, ref fKladrCode); } set { SetProperty(PKladrCode, ref fKladrCode, value); } }

        private int? fCountryID;
        /// <summary>
        /// Страна.
        /// </summary>
        public static OiPropertyInfo<int?> PCountryID = RegisterProperty(c => c.CountryID, "Страна");
        /// <summary>
        /// `CountryID` is `int?`, and its rule is `Rule_Int` with `CellRuleOptions.Nullable`. A new
        /// nullable integer property should get the same pairing.
        /// </summary>
        public int? CountryID { get { return GetProperty(PCountryID, ref fCountryID); } set { SetProperty(PCountryID, ref fCountryID, value); } }

        private string fZipCode;
        /// <summary>
        /// Почтовый индекс.
        /// </summary>
        public static OiPropertyInfo<string> PZipCode = RegisterProperty(c => c.ZipCode, "Почтовый индекс");
        public string ZipCode { get { return GetProperty(PZipCode, ref fZipCode); } set { SetProperty(PZipCode, ref fZipCode, value); } }

        private int? fRegionID;
        /// <summary>
        /// Регион.
        /// </summary>
        public static OiPropertyInfo<int?> PRegionID = RegisterProperty(c => c.RegionID, "Регион");
        /// <summary>
        /// `RegionID` follows the same `int?` pattern as `CountryID`: `Rule_Int` with
        /// `CellRuleOptions.Nullable` and its own key, `PfrKey.AddrRegionID`.
        /// </summary>
        public int? RegionID { get { return GetProperty(PRegionID, ref fRegionID); } set { SetProperty(PRegionID, ref fRegionID, value); } }

        private string fArea;
        /// <summary>
        /// Область.
        /// </summary>
        public static OiPropertyInfo<string> PArea = RegisterProperty(c => c.Area, "Область");
        public string Area { get { return GetProperty(PArea, ref fArea); } set { SetProperty(PArea, ref fArea, value); } }

        private string fCity;
        /// <summary>
        /// Город.
        /// </summary>
        public static OiPropertyInfo<string> PCity = RegisterProperty(c => c.City, "Город");
        public string City { get { return GetProperty(PCity, ref fCity); } set { SetProperty(PCity, ref fCity, value); } }

        private string fLocality;
        /// <summary>
        /// Населенный пункт.
        /// </summary>
        public static OiPropertyInfo<string> PLocality = RegisterProperty(c => c.Locality, "Населенный пункт");
        public string Locality { get { return GetProperty(PLocality, ref fLocality); } set { SetProperty(PLocality, ref fLocality, value); } }

        private string fStreet;
        /// <summary>
        /// Улица.
        /// </summary>
        public static OiPropertyInfo<string> PStreet = RegisterProperty(c => c.Street, "Улица");
        public string Street { get { return GetProperty(PStreet, ref fStreet); } set { SetProperty(PStreet, ref fStreet, value); } }

        private string fHouse;
        /// <summary>
        /// Дом.
        /// </summary>
        public static OiPropertyInfo<string> PHouse = RegisterProperty(c => c.House, "Дом");
        public string House { get { return GetProperty(PHouse, ref fHouse); } set { SetProperty(PHouse, ref fHouse, value); } }

        private string fBuild;
        /// <summary>
        /// Корпус.
        /// </summary>
        public static OiPropertyInfo<string> PBuild = RegisterProperty(c => c.Build, "Корпус");
        public string Build { get { return GetProperty(PBuild, ref fBuild); } set { SetProperty(PBuild, ref fBuild, value); } }

        private string fApartment;
        /// <summary>
        /// Квартира.
        /// </summary>
        public static OiPropertyInfo<string> PApartment = RegisterProperty(c => c.Apartment, "Квартира");
        public string Apartment { get { return GetProperty(PApartment, ref fApartment); } set { SetProperty(PApartment, ref fApartment, value); } }

        private string fAbArea;
        /// <summary>
        /// Область (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbArea = RegisterProperty(c => c.AbArea, "Область (сокращение)");
        /// <summary>
        /// The seven Ab-prefixed properties, `AbArea` through `AbApartment`, match `Area` through
        /// `Apartment` one to one. Each has its own descriptor, string rule and `PfrKey`. Nothing
        /// in this class fills one member of a pair from the other.
        /// </summary>
        public string AbArea { get { return GetProperty(PAbArea, ref fAbArea); } set { SetProperty(PAbArea, ref fAbArea, value); } }

        private string fAbCity;
        /// <summary>
        /// Город (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbCity = RegisterProperty(c => c.AbCity, "Город (сокращение)");
        public string AbCity { get { return GetProperty(PAbCity, ref fAbCity); } set { SetProperty(PAbCity, ref fAbCity, value); } }

        private string fAbLocality;
        /// <summary>
        /// Населенный пункт (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbLocality = RegisterProperty(c => c.AbLocality, "Населенный пункт (сокращение)");
        public string AbLocality { get { return GetProperty(PAbLocality, ref fAbLocality); } set { SetProperty(PAbLocality, ref fAbLocality, value); } }

        private string fAbStreet;
        /// <summary>
        /// Улица (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbStreet = RegisterProperty(c => c.AbStreet, "Улица (сокращение)");
        public string AbStreet { get { return GetProperty(PAbStreet, ref fAbStreet); } set { SetProperty(PAbStreet, ref fAbStreet, value); } }

        private string fAbHouse;
        /// <summary>
        /// Дом (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbHouse = RegisterProperty(c => c.AbHouse, "Дом (сокращение)");
        public string AbHouse { get { return GetProperty(PAbHouse, ref fAbHouse); } set { SetProperty(PAbHouse, ref fAbHouse, value); } }

        private string fAbBuild;
        /// <summary>
        /// Корпус (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbBuild = RegisterProperty(c => c.AbBuild, "Корпус (сокращение)");
        public string AbBuild { get { return GetProperty(PAbBuild, ref fAbBuild); } set { SetProperty(PAbBuild, ref fAbBuild, value); } }

        private string fAbApartment;
        /// <summary>
        /// Квартира (сокращение).
        /// </summary>
        public static OiPropertyInfo<string> PAbApartment = RegisterProperty(c => c.AbApartment, "Квартира (сокращение)");
        public string AbApartment { get { return GetProperty(PAbApartment, ref fAbApartment); } set { SetProperty(PAbApartment, ref fAbApartment, value); } }

        private string fNonStruct;
        /// <summary>
        /// Неструктурированный адрес.
        /// </summary>
        public static OiPropertyInfo<string> PNonStruct = RegisterProperty(c => c.NonStruct, "Неструктурированный адрес");
        /// <summary>
        /// `NonStruct` holds the address as a single string beside the structured components. This
        /// class neither builds it from them nor keeps the two in step.
        /// </summary>
        public string NonStruct { get { return GetProperty(PNonStruct, ref fNonStruct); } set { SetProperty(PNonStruct, ref fNonStruct, value); } }

        #endregion
        /// <summary>
        /// C# runs static field initializers in textual order before the static constructor body.
        /// That is why every `P`-prefixed descriptor is already assigned when `GetCellRules` reads
        /// them here. Building the rules in a field initializer placed above those descriptors
        /// would read them as null.
        /// </summary>
        static Rec()
        {
            // The static constructor runs once for the type, so the rule list is installed once
            // and shared by all `Rec` instances.
            SetCellRules(GetCellRules());
        }

        #region Методы получения правил записи ячеек и маппинга полей

        /// <summary>
        /// Returns a new list on each call, with twenty rules, one for each of the twenty
        /// properties above, in declaration order. The helper is chosen by the property type:
        /// `Rule_Enum` for `AddrType`, `Rule_Int` for `int?`, and `Rule_String` for `string`.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            // To add a property, declare its field, descriptor and accessor, then add a rule here
            // with its `PfrKey`. A property left out of this list has no cell rule passed to
            // `SetCellRules`.
            return new List<PropertyToCellRule>
            {
                SDRecordBase<Rec>.Rule_Enum<AddrType>           (PAddressType, PfrKey.AddrAddressType, CellRuleOptions.ConvertZeroToNull),
                SDRecordBase<Rec>.Rule_String                   (PKladrCode, PfrKey.AddrKladrCode),
                SDRecordBase<Rec>.Rule_Int                      (PCountryID, PfrKey.AddrCountryID, CellRuleOptions.Nullable),
                SDRecordBase<Rec>.Rule_String                   (PZipCode, PfrKey.AddrZipCode),
                SDRecordBase<Rec>.Rule_Int                      (PRegionID, PfrKey.AddrRegionID, CellRuleOptions.Nullable),
                SDRecordBase<Rec>.Rule_String                   (PArea, PfrKey.AddrArea),
                SDRecordBase<Rec>.Rule_String                   (PCity, PfrKey.AddrCity),
                SDRecordBase<Rec>.Rule_String                   (PLocality, PfrKey.AddrLocality),
                SDRecordBase<Rec>.Rule_String                   (PStreet, PfrKey.AddrStreet),
                SDRecordBase<Rec>.Rule_String                   (PHouse, PfrKey.AddrHouse),
                SDRecordBase<Rec>.Rule_String                   (PBuild, PfrKey.AddrBuild),
                SDRecordBase<Rec>.Rule_String                   (PApartment, PfrKey.AddrApartment),
                SDRecordBase<Rec>.Rule_String                   (PAbArea, PfrKey.AddrAbArea),
                SDRecordBase<Rec>.Rule_String                   (PAbCity, PfrKey.AddrAbCity),
                SDRecordBase<Rec>.Rule_String                   (PAbLocality, PfrKey.AddrAbLocality),
                SDRecordBase<Rec>.Rule_String                   (PAbStreet, PfrKey.AddrAbStreet),
                SDRecordBase<Rec>.Rule_String                   (PAbHouse, PfrKey.AddrAbHouse),
                SDRecordBase<Rec>.Rule_String                   (PAbBuild, PfrKey.AddrAbBuild),
                SDRecordBase<Rec>.Rule_String                   (PAbApartment, PfrKey.AddrAbApartment),
                SDRecordBase<Rec>.Rule_String                   (PNonStruct, PfrKey.AddrNonStruct),
                };
        }

        #endregion
    }
}
