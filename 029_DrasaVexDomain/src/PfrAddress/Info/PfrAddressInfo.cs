/*
 * Read-only view of one address in the PFR format, holding an address type, a KLADR code, country
 * and region ids, a postal code, the structured parts of the address in two spellings and a
 * free-text remainder. Each value is a CSLA managed property that this class only reads. The data
 * portal routes loading to the server-side factory named in the ObjectFactory attribute, and that
 * factory fills the fields. Country and Region turn the stored ids into lookup entries through
 * dictionary objects kept in non-serialized fields. GetRecord fetches the editable counterpart by
 * id, not this class.
 */
using System;
using System.Diagnostics;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.PfrAddress.Edit;

namespace DrasaVex.Domain.PfrAddress.Info {
    /// <summary>
    /// Адрес в формате ПФР, используется для Адреса по прописке и полис.данных
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrAddress.Info.PfrAddressInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrAddressInfo : ReadOnlyBase<PfrAddressInfo> {
        #region Attributes

        /// <summary>
        /// Each RegisterProperty call keys a managed field by the property named in the lambda. The
        /// factory fills these fields and the getters below read them back, so a new property needs
        /// both a registration here and a getter.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public static readonly PropertyInfo<PfrAddressType> AddressTypeProperty = RegisterProperty<PfrAddressType>(c => c.AddressType);
        public static readonly PropertyInfo<string> KladrCodeProperty = RegisterProperty<string>(c => c.KladrCode);
        /// <summary>
        /// Country and region ids are nullable, so an address can exist without either, and the
        /// null is passed as-is to the dictionary lookup in Country or Region.
        /// </summary>
        public static readonly PropertyInfo<int?> CountryIdProperty = RegisterProperty<int?>(c => c.CountryId);

        /// <summary>
        /// Marked NonSerialized so the country dictionary is not carried across the data portal. On
        /// a deserialized instance this field starts out null and is obtained again through the ref
        /// call in Country.
        /// </summary>
        [NonSerialized]
        private NsiCountriesDict _fCountryKeeper;

        public static readonly PropertyInfo<string> ZipCodeProperty = RegisterProperty<string>(c => c.ZipCode);
        public static readonly PropertyInfo<int?> RegionIdProperty = RegisterProperty<int?>(c => c.RegionId);

        /// <summary>
        /// Same arrangement as the country keeper, for the region dictionary used by Region.
        /// </summary>
        [NonSerialized]
        private NsiRegionsDict _fRegionKeeper;

        public static readonly PropertyInfo<string> AreaProperty = RegisterProperty<string>(c => c.Area);
        public static readonly PropertyInfo<string> CityProperty = RegisterProperty<string>(c => c.City);
        public static readonly PropertyInfo<string> LocalityProperty = RegisterProperty<string>(c => c.Locality);
        public static readonly PropertyInfo<string> StreetProperty = RegisterProperty<string>(c => c.Street);
        public static readonly PropertyInfo<string> HouseProperty = RegisterProperty<string>(c => c.House);
        public static readonly PropertyInfo<string> BuildProperty = RegisterProperty<string>(c => c.Build);
        public static readonly PropertyInfo<string> ApartmentProperty = RegisterProperty<string>(c => c.Apartment);
        /// <summary>
        /// The Ab-prefixed fields pair one for one with Area through Apartment. They are stored as
        /// separate values and are not computed from the fields above, so the factory has to fill
        /// both sets.
        /// </summary>
        public static readonly PropertyInfo<string> AbAreaProperty = RegisterProperty<string>(c => c.AbArea);
        public static readonly PropertyInfo<string> AbCityProperty = RegisterProperty<string>(c => c.AbCity);
        public static readonly PropertyInfo<string> AbLocalityProperty = RegisterProperty<string>(c => c.AbLocality);
        public static readonly PropertyInfo<string> AbStreetProperty = RegisterProperty<string>(c => c.AbStreet);
        public static readonly PropertyInfo<string> AbHouseProperty = RegisterProperty<string>(c => c.AbHouse);
        public static readonly PropertyInfo<string> AbBuildProperty = RegisterProperty<string>(c => c.AbBuild);
        public static readonly PropertyInfo<string> AbApartmentProperty = RegisterProperty<string>(c => c.AbApartment);
        public static readonly PropertyInfo<string> NonStructProperty = RegisterProperty<string>(c => c.NonStruct);
        #endregion

        #region Properties

        /// <summary>
        /// Ид
        /// </summary>
        public Guid Id {
            get {
                // GetProperty applies CSLA's read authorization check for the property before
                // returning the stored value, which ReadProperty would skip.
                return GetProperty(IdProperty);
            }
        }

        /// <summary>
        /// Тип адреса
        /// </summary>
        public PfrAddressType AddressType {
            get {
                return GetProperty(AddressTypeProperty);
            }
        }

        /// <summary>
        /// Код КЛАДР
        /// </summary>
        public string KladrCode {
            get {
                return GetProperty(KladrCodeProperty);
            }
        }

        /// <summary>
        /// Страна
        /// </summary>
        public int? CountryId {
            get {
                return GetProperty(CountryIdProperty);
            }
        }

        /// <summary>
        /// Страна
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CountryInfo Country {
            get {
                // The keeper field is passed by ref to Stuff.EnsureCreated, and the dictionary it
                // returns looks up CountryId. The entry is therefore resolved on every read and
                // never stored on this object. DebuggerBrowsable Never stops the debugger from
                // running this lookup when the object is inspected.
                return Stuff.EnsureCreated(ref _fCountryKeeper).GetItem(CountryId);
            }
        }

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public string ZipCode {
            get {
                return GetProperty(ZipCodeProperty);
            }
        }

        /// <summary>
        /// Код региона
        /// </summary>
        public int? RegionId {
            get {
                return GetProperty(RegionIdProperty);
            }
        }

        /// <summary>
        /// Регион
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RegionInfo Region {
            get {
                // Works like Country, using the region dictionary and RegionId, so each read
                // performs a fresh lookup.
                return Stuff.EnsureCreated(ref _fRegionKeeper).GetItem(RegionId);
            }
        }

        /// <summary>
        /// Район
        /// </summary>
        public string Area {
            get {
                return GetProperty(AreaProperty);
            }
        }

        /// <summary>
        /// Город
        /// </summary>
        public string City {
            get {
                return GetProperty(CityProperty);
            }
        }

        /// <summary>
        /// Нас. пункт
        /// </summary>
        public string Locality {
            get {
                return GetProperty(LocalityProperty);
            }
        }

        /// <summary>
        /// Улица
        /// </summary>
        public string Street {
            get {
                return GetProperty(StreetProperty);
            }
        }

        /// <summary>
        /// Дом
        /// </summary>
        public string House {
            get {
                return GetProperty(HouseProperty);
            }
        }

        /// <summary>
        /// Корпус
        /// </summary>
        public string Build {
            get {
                return GetProperty(BuildProperty);
            }
        }

        /// <summary>
        /// Квартира
        /// </summary>
        public string Apartment {
            get {
                return GetProperty(ApartmentProperty);
            }
        }

        /// <summary>
        /// Район (латиницей)
        /// </summary>
        public string AbArea {
            get {
                return GetProperty(AbAreaProperty);
            }
        }

        /// <summary>
        /// Город (латиницей)
        /// </summary>
        public string AbCity {
            get {
                return GetProperty(AbCityProperty);
            }
        }

        /// <summary>
        /// Нас. пункт (латиницей)
        /// </summary>
        public string AbLocality {
            get {
                return GetProperty(AbLocalityProperty);
            }
        }

        /// <summary>
        /// Улица (латиницей)
        /// </summary>
        public string AbStreet {
            get {
                return GetProperty(AbStreetProperty);
            }
        }

        /// <summary>
        /// Дом (латиницей)
        /// </summary>
        public string AbHouse {
            get {
                return GetProperty(AbHouseProperty);
            }
        }

        /// <summary>
        /// Корпус (латиницей)
        /// </summary>
        public string AbBuild {
            get {
                return GetProperty(AbBuildProperty);
            }
        }

        /// <summary>
        /// Квартира (латиницей)
        /// </summary>
        public string AbApartment {
            get {
                return GetProperty(AbApartmentProperty);
            }
        }

        /// <summary>
        /// Неструктурированная часть адреса
        /// </summary>
        public string NonStruct {
            get {
                return GetProperty(NonStructProperty);
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Загрузка записи.
        /// Используется при отображении информации об адресе в перечислении
        /// </summary>
        /// <param name="aId">Ид загружаемой записи</param>
        public static PfrAddressEdit GetRecord(Guid aId) {
            // The id serves as the fetch criteria, and the call yields a PfrAddressEdit. Callers
            // get the editable address, loaded through the factory that type declares, not this
            // read-only class.
            return DataPortal.Fetch<PfrAddressEdit>(aId);
        }

        #endregion

    }
}
