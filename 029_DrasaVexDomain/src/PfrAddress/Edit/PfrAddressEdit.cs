/*
 * Holds one editable address record as a CSLA business object whose fields live in registered
 * properties, so that CSLA can track changes and serialize them. The AddressType value decides
 * which fields matter. A Kladr address uses the structured parts with their abbreviations plus a
 * region. A Foreign address uses a country, a zip code and free text. A NonStruct address uses
 * only the zip code and free text. FineAddressString and IsEmptyRecord both branch on that type,
 * and Country and Region are looked up on demand from the dictionary objects by their ids.
 * Existing records load through the data portal and the object factory named on the class, while
 * NewRecord builds one locally with a fresh Id.
 */
using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using System.Diagnostics;
using System.Linq;

namespace DrasaVex.Domain.PfrAddress.Edit
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrAddress.Edit.PfrAddressEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class PfrAddressEdit : BusinessBase<PfrAddressEdit>
	{
		#region Declaring properties
		/// <summary>
		/// Each PropertyInfo registers a field with CSLA, and the matching property below reads and
		/// writes it through GetProperty and SetProperty, so every change goes through CSLA's field
		/// manager.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		public static readonly PropertyInfo<PfrAddressType> AddressTypeProperty = RegisterProperty<PfrAddressType>(c => c.AddressType);
		public static readonly PropertyInfo<string> KladrCodeProperty = RegisterProperty<string>(c => c.KladrCode);
		public static readonly PropertyInfo<int?> CountryIdProperty = RegisterProperty<int?>(c => c.CountryId);			
		/// <summary>
		/// This field is excluded from serialization, so a copy that arrives through the data
		/// portal has it null, and the Country getter passes it by reference to Stuff.EnsureCreated
		/// before each lookup.
		/// </summary>
		[NonSerialized]
		private NsiCountriesDict fCountryKeeper;
		public static readonly PropertyInfo<string> ZipCodeProperty = RegisterProperty<string>(c => c.ZipCode);
		public static readonly PropertyInfo<int?> RegionIdProperty = RegisterProperty<int?>(c => c.RegionId);						
		[NonSerialized]
		private NsiRegionsDict fRegionKeeper;
		public static readonly PropertyInfo<string> AreaProperty = RegisterProperty<string>(c => c.Area);
		public static readonly PropertyInfo<string> CityProperty = RegisterProperty<string>(c => c.City);
		public static readonly PropertyInfo<string> LocalityProperty = RegisterProperty<string>(c => c.Locality);
		public static readonly PropertyInfo<string> StreetProperty = RegisterProperty<string>(c => c.Street);
		public static readonly PropertyInfo<string> HouseProperty = RegisterProperty<string>(c => c.House);
		public static readonly PropertyInfo<string> BuildProperty = RegisterProperty<string>(c => c.Build);
		public static readonly PropertyInfo<string> ApartmentProperty = RegisterProperty<string>(c => c.Apartment);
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
		public Guid Id
		{
			get { return GetProperty(IdProperty); }
			set { SetProperty(IdProperty, value); }
		}

		public PfrAddressType AddressType
		{
			get { return GetProperty(AddressTypeProperty); }
			set { SetProperty(AddressTypeProperty, value); }
		}
		
		public string KladrCode
		{
			get { return GetProperty(KladrCodeProperty); }
			set { SetProperty(KladrCodeProperty, value); }
		}
		
		public int? CountryId
		{
			get { return GetProperty(CountryIdProperty); }
			set { SetProperty(CountryIdProperty, value); }
		}

		/// <summary>
		/// Hides this property from debugger windows, so that inspecting the object does not run
		/// the dictionary lookup.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public CountryInfo Country
		{
			// Looks up the current CountryId, which may be null, in the country dictionary on
			// every read, so the result follows later changes to CountryId.
			get { return Stuff.EnsureCreated(ref fCountryKeeper).GetItem(CountryId); }
		}
		
		public string ZipCode
		{
			get { return GetProperty(ZipCodeProperty); }
			set { SetProperty(ZipCodeProperty, value); }
		}
		
		public int? RegionId
		{
			get { return GetProperty(RegionIdProperty); }
			set { SetProperty(RegionIdProperty, value);}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public RegionInfo Region
		{
			// Works like Country, but uses RegionId and the region dictionary.
			get { return Stuff.EnsureCreated(ref fRegionKeeper).GetItem(RegionId); }
		}
		
		public string Area
		{
			get { return GetProperty(AreaProperty); }
			set { SetProperty(AreaProperty, value); }
		}
		
		public string City
		{
			get { return GetProperty(CityProperty); }
			set { SetProperty(CityProperty, value); }
		}
		
		public string Locality
		{
			get { return GetProperty(LocalityProperty); }
			set { SetProperty(LocalityProperty, value); }
		}
		
		public string Street
		{
			get { return GetProperty(StreetProperty); }
			set { SetProperty(StreetProperty, value); }
		}
		
		public string House
		{
			get { return GetProperty(HouseProperty); }
			set { SetProperty(HouseProperty, value); }
		}
		
		public string Build
		{
			get { return GetProperty(BuildProperty); }
			set { SetProperty(BuildProperty, value); }
		}
		
		public string Apartment
		{
			get { return GetProperty(ApartmentProperty); }
			set { SetProperty(ApartmentProperty, value); }
		}
		
		public string AbArea
		{
			get { return GetProperty(AbAreaProperty); }
			set { SetProperty(AbAreaProperty, value); }
		}
		
		public string AbCity
		{
			get { return GetProperty(AbCityProperty); }
			set { SetProperty(AbCityProperty, value); }
		}
		
		public string AbLocality
		{
			get { return GetProperty(AbLocalityProperty); }
			set { SetProperty(AbLocalityProperty, value); }
		}
		
		public string AbStreet
		{
			get { return GetProperty(AbStreetProperty); }
			set { SetProperty(AbStreetProperty, value); }
		}
		
		public string AbHouse
		{
			get { return GetProperty(AbHouseProperty); }
			set { SetProperty(AbHouseProperty, value); }
		}
		
		public string AbBuild
		{
			get { return GetProperty(AbBuildProperty); }
			set { SetProperty(AbBuildProperty, value); }
		}
		
		public string AbApartment
		{
			get { return GetProperty(AbApartmentProperty); }
			set { SetProperty(AbApartmentProperty, value); }
		}
		
		public string NonStruct
		{
			get { return GetProperty(NonStructProperty); }
			set { SetProperty(NonStructProperty, value); }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds a one-line display form of the address whose parts depend on AddressType, and
		/// returns null for any type value not handled below.
		/// </summary>
		public string FineAddressString()
		{
			switch (AddressType)
			{
				case PfrAddressType.Kladr:
					// Order here is the output order: zip code, region short name, then each
					// abbreviation joined to its value by a space, from area down to apartment.
					string[] kladrStrings = 
					{
						ZipCode,
						Region.ShortName,
						AbArea.Combine(" ", Area),
						AbCity.Combine(" ", City),
						AbLocality.Combine(" ", Locality),
						AbStreet.Combine(" ", Street),
						AbHouse.Combine(" ", House),
						AbBuild.Combine(" ", Build),
						AbApartment.Combine(" ", Apartment)
					};
					// Null or empty parts are dropped before joining, so missing pieces leave no
					// doubled separators; for example, parts "123456", null and "X" give "123456,
					// X".
					string[] kladrStringNotEmpty = kladrStrings.Where(x => x.NotNullOrEmpty()).ToArray();
					return string.Join(", ", kladrStringNotEmpty);
				case PfrAddressType.Foreign:
					string[] foreignStrings = 
					{
						ZipCode,
						Country.ShortName,
						NonStruct
					};
					string[] foreignStringNotEmpty = foreignStrings.Where(x => x.NotNullOrEmpty()).ToArray();
					return string.Join(", ", foreignStringNotEmpty);
				case PfrAddressType.NonStruct:
					// NonStruct addresses use only the zip code and the free text, joined with the
					// Combine extension.
					return ZipCode.Combine(", ", NonStruct);
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns false as soon as any field that matters for the current AddressType holds a
		/// value, and true otherwise, including for type values not listed in the switch.
		/// </summary>
		public bool IsEmptyRecord()
		{
			switch (AddressType)
			{
				// A Kladr record counts as filled if any text part, abbreviation, region or KLADR
				// code is set; CountryId and NonStruct are ignored for this type.
				case PfrAddressType.Kladr:
					if (Street.NotNullOrEmpty())
						return false;
					if (House.NotNullOrEmpty())
						return false;
					if (Build.NotNullOrEmpty())
						return false;
					if (Apartment.NotNullOrEmpty())
						return false;
					if (City.NotNullOrEmpty())
						return false;
					if (Area.NotNullOrEmpty())
						return false;
					if (Locality.NotNullOrEmpty())
						return false;
					if (ZipCode.NotNullOrEmpty())
						return false;
					if (AbStreet.NotNullOrEmpty())
						return false;
					if (AbHouse.NotNullOrEmpty())
						return false;
					if (AbBuild.NotNullOrEmpty())
						return false;
					if (AbApartment.NotNullOrEmpty())
						return false;
					if (AbCity.NotNullOrEmpty())
						return false;
					if (AbArea.NotNullOrEmpty())
						return false;
					if (AbLocality.NotNullOrEmpty())
						return false;
					// A RegionId of 0 counts as unset, just like null.
					if (RegionId != null && RegionId != 0)
						return false;
					if (KladrCode.NotNullOrEmpty())
						return false;
					break;
				case PfrAddressType.NonStruct:
					if (ZipCode.NotNullOrEmpty())
						return false;
					if (NonStruct.NotNullOrEmpty())
						return false;
					break;
				case PfrAddressType.Foreign:
					// A CountryId of 0 counts as unset, so only a nonzero id marks a foreign
					// record as filled.
					if (CountryId != null && CountryId != 0)
						return false;
					if (ZipCode.NotNullOrEmpty())
						return false;
					if (NonStruct.NotNullOrEmpty())
						return false;
					break;
			}
			return true;
		}
		#endregion

		#region Static methods
		/// <summary>
		/// Fetches an existing record by its Guid through the data portal, which hands the id to
		/// the object factory.
		/// </summary>
		public static PfrAddressEdit GetRecord(Guid aId)
		{
			return DataPortal.Fetch<PfrAddressEdit>(aId);
		}

		/// <summary>
		/// Creates a record directly with new, without going through the data portal, so the
		/// factory is not called.
		/// </summary>
		public static PfrAddressEdit NewRecord()
		{
			PfrAddressEdit result = new PfrAddressEdit();
			// LoadProperty sets the Id without running business rules or raising change
			// notification, unlike the Id setter.
			result.LoadProperty(IdProperty, Guid.NewGuid());
			return result;
		}
		#endregion

		#region Operations
		public void EnsureChildsCreated()
		{
		}
		#endregion
	}
}
