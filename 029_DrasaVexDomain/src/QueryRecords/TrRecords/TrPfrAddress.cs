/*
 * Holds one address in one of three formats chosen by AddressType. The structured format pairs
 * each part (area, city, locality, street, house, building, apartment) with an Ab* field that is
 * joined to it for display. The foreign format uses country, zip and free text, and the free-text
 * format uses zip and free text. FineAddressString and IsEmptyRecord branch on AddressType and
 * read only that format's fields, while CopyFieldsFrom, ClearFields and HasChanges cover every
 * field. Country and Region turn stored ids into dictionary items through keeper fields that are
 * neither serialized nor copied.
 */
using System;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Domain.QueryRecords.TrRecords {

	[Serializable]
	public class TrPfrAddress :
		TrRecordBase<TrPfrAddress, Guid>
	{
		#region можно_менять

		/// <summary>
		/// Switching the format does not clear the other formats' fields, which are still stored,
		/// copied and compared.
		/// </summary>
		public PfrAddressType AddressType; // тип
		public string KladrCode;

		public int? CountryId;
		/// <summary>
		/// Not serialized, so a deserialized record has this keeper null until the next Country
		/// read passes it by ref to Stuff.EnsureCreated.
		/// </summary>
		[NonSerialized]
		private NsiCountriesDict fCountryKeeper;

		public string ZipCode;

		public int? RegionId;
		[NonSerialized]
		private NsiRegionsDict fRegionKeeper;

		public string Area;
		public string City;
		public string Locality;
		public string Street;
		public string House;
		public string Build;
		public string Apartment;

		public string AbArea;
		public string AbCity;
		public string AbLocality;
		public string AbStreet;
		public string AbHouse;
		public string AbBuild;
		public string AbApartment;

		public string NonStruct;

		#endregion

		#region член, производный от Id_

		public CountryInfo Country {
			get { return Stuff.EnsureCreated( ref fCountryKeeper ).GetItem(CountryId); }
		}
		public RegionInfo Region {
			get { return Stuff.EnsureCreated( ref fRegionKeeper ).GetItem(RegionId); }
		}

		#endregion

		/// <summary> Возвращает очищенную строку с адресом </summary>
		/// <remarks> пустые или содержащие только пробелы куски адреса будут отброшены </remarks>
		public string FineAddressString() {
			string[] partsArray = null;
			switch( AddressType ) {
				case PfrAddressType.Kladr:
					// Each structured part is prefixed with its Ab* companion through
					// Stuff.Combine with a space; ZipCode and the region short name are used as
					// they are.
					string[] kladrParts = {
				ZipCode,
				Region.ShortName,
				Stuff.Combine( AbArea, " ", Area ),
				Stuff.Combine( AbCity, " ", City ),
				Stuff.Combine( AbLocality, " ", Locality ),
				Stuff.Combine( AbStreet, " ", Street ),
				Stuff.Combine( AbHouse, " ", House ),
				Stuff.Combine( AbBuild, " ", Build ),
				Stuff.Combine( AbApartment, " ", Apartment ),
			};
					// Parts that fail NotNullOrEmpty are dropped before the join, so missing parts
					// leave no empty separators: with only ZipCode 101000 and the street part
					// filled, the result is "101000, <street part>" rather than a run of ", , ".
					partsArray = kladrParts
						.Where( x => x.NotNullOrEmpty() )
						.ToArray();
					return string.Join( ", ", partsArray );

				case PfrAddressType.Foreign:
					// The country short name comes from the CountryId lookup, and NonStruct
					// carries the rest of the foreign address as free text.
					string[] foreignParts = { ZipCode, Country.ShortName, NonStruct };
					partsArray = foreignParts
						.Where( x => x.NotNullOrEmpty() )
						.ToArray();
					return string.Join( ", ", partsArray );

				case PfrAddressType.NonStruct:
					// No filtering happens here; zip and free text are joined by Stuff.Combine
					// with a comma separator.
					return Stuff.Combine( ZipCode, ", ", NonStruct );
			}
			// Reached for any AddressType value without a case, so callers must allow for a null
			// string.
			return null;
		}
		/// <summary>
		/// Является ли запись пустой
		/// </summary>
		public override bool IsEmptyRecord() {
			// Only the current format's fields count, so a structured address whose only value is
			// NonStruct, or a foreign address with only Street set, is reported empty. An id of 0
			// counts as unset, the same as null.
			switch( AddressType ) {
				case PfrAddressType.Kladr:
					if( Street.NotNullOrEmpty() )
						return false;
					if( House.NotNullOrEmpty() )
						return false;
					if( Build.NotNullOrEmpty() )
						return false;
					if( Apartment.NotNullOrEmpty() )
						return false;
					if( City.NotNullOrEmpty() )
						return false;
					if( Area.NotNullOrEmpty() )
						return false;
					if( Locality.NotNullOrEmpty() )
						return false;
					if( ZipCode.NotNullOrEmpty() )
						return false;
					if( AbStreet.NotNullOrEmpty() )
						return false;
					if( AbHouse.NotNullOrEmpty() )
						return false;
					if( AbBuild.NotNullOrEmpty() )
						return false;
					if( AbApartment.NotNullOrEmpty() )
						return false;
					if( AbCity.NotNullOrEmpty() )
						return false;
					if( AbArea.NotNullOrEmpty() )
						return false;
					if( AbLocality.NotNullOrEmpty() )
						return false;
					if( RegionId.HasValue && ( RegionId.Value != 0 ) )
						return false;
					if( KladrCode.NotNullOrEmpty() )
						return false;
					break;

				case PfrAddressType.NonStruct:
					if( ZipCode.NotNullOrEmpty() )
						return false;
					if( NonStruct.NotNullOrEmpty() )
						return false;
					break;

				case PfrAddressType.Foreign:
					if( CountryId.HasValue && ( CountryId.Value != 0 ) )
						return false;
					if( ZipCode.NotNullOrEmpty() )
						return false;
					if( NonStruct.NotNullOrEmpty() )
						return false;
					break;
			}
			return true;
		}

		/// <summary> Копирует поля из записи-источника </summary>
		/// <param name="aSrc"> запись-источник </param>
		protected override void DoAssignFrom( TrPfrAddress aSrc ) {
			// The base assignment runs first, and then the address data fields are copied from
			// aSrc.
			base.DoAssignFrom( aSrc );
			CopyFieldsFrom( aSrc );
		}
		/// <summary> Копирует поля из записи-источника </summary>
		/// <param name="aSrc"> запись-источник </param>
		public void CopyFieldsFrom( TrPfrAddress aSrc ) {
			// A null source is ignored and leaves the record unchanged; the keeper dictionaries
			// are not copied, so each record resolves ids through its own.
			if( aSrc != null ) {
				AddressType = aSrc.AddressType;
				KladrCode = aSrc.KladrCode;
				CountryId = aSrc.CountryId;
				ZipCode = aSrc.ZipCode;
				RegionId = aSrc.RegionId;
				Area = aSrc.Area;
				City = aSrc.City;
				Locality = aSrc.Locality;
				Street = aSrc.Street;
				House = aSrc.House;
				Build = aSrc.Build;
				Apartment = aSrc.Apartment;
				AbArea = aSrc.AbArea;
				AbCity = aSrc.AbCity;
				AbLocality = aSrc.AbLocality;
				AbStreet = aSrc.AbStreet;
				AbHouse = aSrc.AbHouse;
				AbBuild = aSrc.AbBuild;
				AbApartment = aSrc.AbApartment;
				NonStruct = aSrc.NonStruct;
			}
		}
		/// <summary> Делает все поля пустыми </summary>
		public void ClearFields() {
			// The format is reset to Kladr, so a cleared record is afterwards judged by the
			// structured-format checks in IsEmptyRecord.
			AddressType = PfrAddressType.Kladr;
			KladrCode = null;
			CountryId = null;
			ZipCode = null;
			RegionId = null;
			Area = null;
			City = null;
			Locality = null;
			Street = null;
			House = null;
			Build = null;
			Apartment = null;
			AbArea = null;
			AbCity = null;
			AbLocality = null;
			AbStreet = null;
			AbHouse = null;
			AbBuild = null;
			AbApartment = null;
			NonStruct = null;
		}

		/// <summary> Есть ли в записи значимые различия </summary>
		protected override bool HasChanges( TrPfrAddress a ) {
			// Every stored field is compared, including fields of formats not selected, so editing
			// a hidden field still counts as a change; a is dereferenced and must not be null.
			if( AddressType != a.AddressType )
				return true;
			if( KladrCode.AreNotEqual( a.KladrCode ) )
				return true;
			if( CountryId != a.CountryId )
				return true;
			if( ZipCode.AreNotEqual( a.ZipCode ) )
				return true;
			if( RegionId != a.RegionId )
				return true;
			if( Area.AreNotEqual( a.Area ) )
				return true;
			if( City.AreNotEqual( a.City ) )
				return true;
			if( Locality.AreNotEqual( a.Locality ) )
				return true;
			if( Street.AreNotEqual( a.Street ) )
				return true;
			if( House.AreNotEqual( a.House ) )
				return true;
			if( Build.AreNotEqual( a.Build ) )
				return true;
			if( Apartment.AreNotEqual( a.Apartment ) )
				return true;
			if( AbArea.AreNotEqual( a.AbArea ) )
				return true;
			if( AbCity.AreNotEqual( a.AbCity ) )
				return true;
			if( AbLocality.AreNotEqual( a.AbLocality ) )
				return true;
			if( AbStreet.AreNotEqual( a.AbStreet ) )
				return true;
			if( AbHouse.AreNotEqual( a.AbHouse ) )
				return true;
			if( AbBuild.AreNotEqual( a.AbBuild ) )
				return true;
			if( AbApartment.AreNotEqual( a.AbApartment ) )
				return true;
			if( NonStruct.AreNotEqual( a.NonStruct ) )
				return true;

			return false;
		}
		/// <summary> Есть ли в записи значимые различия подзаписей </summary>
		protected override bool DoMarkChangesOnSubRecords( TrPfrAddress aPrev ) {
			// The address has no sub-records, so no sub-record change is ever reported.
			return false;
		}
		/// <summary> Устанавливает значение признака "значение изменено" всем полям записи и подзаписей </summary>
		/// <param name="aValue"> выбранное значение признака </param>
		protected override void DoMarkAllChangedOnSubRecords( bool aValue ) {
		}
	}

}
