/*
 * Holds one editable postal address as a CSLA business object whose values live in registered
 * managed properties: a Guid key, a KLADR code, country and region ids, names and codes, and for
 * region, area, city, locality and street both a name and a separate type field, plus building,
 * block, apartment and a free-text form. Each public property reads and writes through GetProperty
 * and SetProperty, so CSLA runs its checks and tracks edits. Loading and saving are not in this
 * class; the ObjectFactory attribute sends data portal calls to a factory type in a server
 * assembly. Clone fetches a stored address and turns it into a new one under a fresh key.
 */
using Csla;
using Csla.Data;
using System;
using System.Reflection;

namespace DrasaVex.Domain.Address.Edit
{
    /// <summary>
    /// The factory is named by an assembly-qualified string, so renaming or moving that type breaks
    /// data portal calls only at run time, not at compile time.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Address.Edit.AddressEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AddressEdit : BusinessBase<AddressEdit>
    {
        #region Business Methods

        /// <summary>
        /// The lambda takes its name from the public property, so each registration and its
        /// property stay tied by name; these fields must stay static readonly and be registered
        /// once per type.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Код КЛАДР
        /// </summary>
        public static readonly PropertyInfo<string> KladrCodeProperty = RegisterProperty<string>(c => c.KladrCode);

        /// <summary>
        /// Nullable so an address can exist with no country id; CountryName and CountryCode are
        /// separate strings that this class never fills from the id.
        /// </summary>
        public static readonly PropertyInfo<int?> CountryIdProperty = RegisterProperty<int?>(c => c.CountryId);

        /// <summary>
        /// Страна
        /// </summary>
        public static readonly PropertyInfo<string> CountryNameProperty = RegisterProperty<string>(c => c.CountryName);
        
         /// <summary>
        /// Код страны
        /// </summary>
        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty<string>(c => c.CountryCode);


        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public static readonly PropertyInfo<string> ZipCodeProperty = RegisterProperty<string>(c => c.ZipCode);

        /// <summary>
        /// Nullable like CountryId; RegionName and RegionCode are stored independently and this
        /// class does not derive them from this id.
        /// </summary>
        public static readonly PropertyInfo<int?> RegionIdProperty = RegisterProperty<int?>(c => c.RegionId);
        
         /// <summary>
        /// Регион
        /// </summary>
        public static readonly PropertyInfo<string> RegionNameProperty = RegisterProperty<string>(c => c.RegionName);

        /// <summary>
        /// Код региона
        /// </summary>
        public static readonly PropertyInfo<string> RegionCodeProperty = RegisterProperty<string>(c => c.RegionCode);
        
        /// <summary>
        /// Тип области
        /// </summary>
        public static readonly PropertyInfo<string> AbRegionProperty = RegisterProperty<string>(c => c.AbRegion);

        /// <summary>
        /// Район
        /// </summary>
        public static readonly PropertyInfo<string> AreaProperty = RegisterProperty<string>(c => c.Area);

        /// <summary>
        /// Тип района
        /// </summary>
        public static readonly PropertyInfo<string> AbAreaProperty = RegisterProperty<string>(c => c.AbArea);
        /// <summary>
        /// Город
        /// </summary>
        public static readonly PropertyInfo<string> CityProperty = RegisterProperty<string>(c => c.City);

        /// <summary>
        /// Тип города
        /// </summary>
        public static readonly PropertyInfo<string> AbCityProperty = RegisterProperty<string>(c => c.AbCity);

        /// <summary>
        /// Населенный пункт
        /// </summary>
        public static readonly PropertyInfo<string> LocalityProperty = RegisterProperty<string>(c => c.Locality);

        /// <summary>
        /// Тип населенного пункта
        /// </summary>
        public static readonly PropertyInfo<string> AbLocalityProperty = RegisterProperty<string>(c => c.AbLocality);

        /// <summary>
        /// Улица
        /// </summary>
        public static readonly PropertyInfo<string> StreetProperty = RegisterProperty<string>(c => c.Street);

        /// <summary>
        /// Тип улицы
        /// </summary>
        public static readonly PropertyInfo<string> AbStreetProperty = RegisterProperty<string>(c => c.AbStreet);
      
        /// <summary>
        /// Номер дома
        /// </summary>
        public static readonly PropertyInfo<string> BuildingProperty = RegisterProperty<string>(c => c.Building);
        
        /// <summary>
        /// Корпус
        /// </summary>
        public static readonly PropertyInfo<string> BlockProperty = RegisterProperty<string>(c => c.Block);
        
        /// <summary>
        /// Квартира
        /// </summary>
        public static readonly PropertyInfo<string> ApartmentProperty = RegisterProperty<string>(c => c.Apartment);
        
        /// <summary>
        /// Адрес для не структурированного ввода
        /// </summary>
        public static readonly PropertyInfo<string> NonStructProperty = RegisterProperty<string>(c => c.NonStruct);

        /// <summary>
        /// The public setter goes through SetProperty, so assigning a key counts as an edit and is
        /// subject to CSLA rules and authorization; Clone instead replaces the key with
        /// LoadProperty.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Held as a plain string with no rule here tying it to the name fields below, so callers
        /// must keep code and names in agreement themselves.
        /// </summary>
        public string KladrCode
        {
            get { return GetProperty(KladrCodeProperty); }
            set { SetProperty (KladrCodeProperty, value); }
        }

        public int? CountryId
        {
            get { return GetProperty(CountryIdProperty); }
            set { SetProperty(CountryIdProperty, value); }
        }

        public string CountryName
        {
            get { return GetProperty(CountryNameProperty); }
            set { SetProperty(CountryNameProperty, value); }
        }

        public string CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
            set { SetProperty(CountryCodeProperty, value); }
        }


        public string ZipCode
        {
            get { return GetProperty(ZipCodeProperty); }
            set { SetProperty(ZipCodeProperty, value); }
        }


        public int? RegionId
        {
            get { return GetProperty(RegionIdProperty); }
            set { SetProperty(RegionIdProperty, value); }
        }

        public string RegionName
        {
            get { return GetProperty(RegionNameProperty);}
            set { SetProperty(RegionNameProperty, value); }
        }

        public string RegionCode
        {
            get { return GetProperty(RegionCodeProperty); }
            set { SetProperty(RegionCodeProperty, value); }
        }


        /// <summary>
        /// Each Ab-prefixed field holds the type word for the level beside it, kept apart from the
        /// name so the two can be shown or matched separately.
        /// </summary>
        public string AbRegion
        {
            get { return GetProperty(AbRegionProperty); }
            set { SetProperty(AbRegionProperty, value); }
        }

        public string Area
        {
            get { return GetProperty(AreaProperty); }
            set { SetProperty(AreaProperty, value); }
        }

        public string AbArea
        {
            get { return GetProperty(AbAreaProperty); }
            set { SetProperty(AbAreaProperty, value); }
        }

        public string City
        {
            get { return GetProperty(CityProperty); }
            set { SetProperty(CityProperty, value); }
        }

        public string AbCity
        {
            get { return GetProperty(AbCityProperty); }
            set { SetProperty(AbCityProperty, value); }
        }

        public string Locality {
            get { return GetProperty(LocalityProperty); }
            set { SetProperty(LocalityProperty, value); }
        }

        public string AbLocality
        {
            get { return GetProperty(AbLocalityProperty); }
            set { SetProperty(AbLocalityProperty, value); }
        }

        public string Street
        {
            get { return GetProperty (StreetProperty); }
            set { SetProperty(StreetProperty, value); }
        }

        public string AbStreet
        {
            get { return GetProperty (AbStreetProperty); }
            set { SetProperty(AbStreetProperty, value); }
        }

        public string Building
        {
            get { return GetProperty(BuildingProperty); }
            set { SetProperty(BuildingProperty, value); }
        }

        public string Block
        {
            get { return GetProperty(BlockProperty); }
            set { SetProperty(BlockProperty, value); }
        }

        public string Apartment
        {
            get { return GetProperty(ApartmentProperty); }
            set { SetProperty(ApartmentProperty, value); }
        }

        /// <summary>
        /// Kept alongside the structured fields; nothing in this class clears one form when the
        /// other is set, so both may hold values at once.
        /// </summary>
        public string NonStruct
        {
            get { return GetProperty(NonStructProperty); }
            set { SetProperty(NonStructProperty, value); }
        }

        #endregion

        /// <summary>
        /// Copies a stored address: it fetches the object with that id through the data portal,
        /// gives the copy a new Guid and flags it new, so a later save sees IsNew and can insert a
        /// second row instead of changing the source. The source address is left untouched.
        /// </summary>
        public static AddressEdit Clone(Guid id)
        {
            // This is a full fetch through the object factory, loading every field as stored for
            // the given id.
            var clone = DataPortal.Fetch<AddressEdit>(id);
            // LoadProperty skips rules, authorization and change tracking, so swapping the key
            // does not count as an edit; without a new key the copy would carry the source's id
            // and a save would collide with it.
            clone.LoadProperty(IdProperty, Guid.NewGuid());
            // MarkNew sets IsNew and also marks the object dirty; without it the fetched copy
            // would still look old and unchanged and would not be inserted.
            clone.MarkNew();
            return clone;
        }

    }
}
