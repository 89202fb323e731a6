/*
 * Holds one person record tied to an employer id, with name, identifiers, birth, citizenship,
 * contact and residency fields. A passport and two addresses are kept in TSubRecordHandler fields,
 * each of which exposes an id and a record. Change tracking has two levels: HasChanges compares
 * the person's own fields but only the ids of the sub-records, and the sub-record comparison and
 * marking are handed to the handlers. Loading and saving are delegated to WcfPfrPersonQueries,
 * with the caller's flags passed through.
 */
using System;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Domain.QueryRecords.TrRecords {

	[Serializable]
	public class TrPfrPerson :
		TrRecordBase<TrPfrPerson, Guid>
	{
		#region можно_менять

		public Guid Employer_TaxpayerId;

		public string Surname;
		public string Name;
		public string Patronymic;
		public string TabNumber;

		public string Snils;
		public string Inn;
		public string ForeignInn;

		public DateTime? DismissDate;
		public DateTime? BirthDate;

		public PfrBirthPlaceType BirthPlaceType;
		public string BirthCountry;
		public string BirthRegion;
		public string BirthDistrict;
		public string BirthCity;

		public BioGender Gender;

		public int? CitizenshipCountryId;
		/// <summary>
		/// The country keepers are not serialized, so after deserialization they stay null until a
		/// Citizenship or ForeignCountry read passes them by ref to Stuff.EnsureCreated.
		/// </summary>
		[NonSerialized]
		private NsiCountriesDict fCitizenshipKeeper;

		/// <summary>
		/// Passport, RegAddress and ActualAddress return only the Rec part of these handlers, while
		/// change detection uses their Id part.
		/// </summary>
		public TSubRecordHandler<Guid?, TrPassport, Guid> RefPassport;
		public TSubRecordHandler<Guid?, TrPfrAddress, Guid> RefRegAddress;
		public TSubRecordHandler<Guid?, TrPfrAddress, Guid> RefActualAddress;
		public bool IsActualAddress;

		public string HomePhone;
		public string WorkPhone;

		public PfrResidentStatus ResidentStatus;
		public int? ForeignCountryId;
		[NonSerialized]
		private NsiCountriesDict fForeignCountryKeeper;
		public string ForeignAddress;

		public string FilePfrPersonID;
		public string CustomID;

		#endregion

		#region член, производный от Id_

		public CountryInfo Citizenship {
			get { return Stuff.EnsureCreated( ref fCitizenshipKeeper ).GetItem(CitizenshipCountryId); }
		}
		public TrPassport Passport {
			get { return RefPassport.Rec; }
		}
		public TrPfrAddress RegAddress {
			get { return RefRegAddress.Rec; }
		}
		public TrPfrAddress ActualAddress {
			get { return RefActualAddress.Rec; }
		}
		public CountryInfo ForeignCountry {
			get { return Stuff.EnsureCreated( ref fForeignCountryKeeper ).GetItem(ForeignCountryId); }
		}

		#endregion

		/// <summary>
		/// Leaves Employer_TaxpayerId as Guid.Empty and the handlers at their default values.
		/// </summary>
		public TrPfrPerson() {
			return;
		}
		public TrPfrPerson( Guid aEmployerID ) {
			Employer_TaxpayerId = aEmployerID;
		}

		/// <summary>
		/// Является ли запись пустой
		/// </summary>
		public override bool IsEmptyRecord() {
			// A person record is never treated as empty, whatever its fields hold.
			return false;
		}

		/// <summary> Копирует поля из записи-источника </summary>
		/// <param name="aSrc"> запись-источник </param>
		protected override void DoAssignFrom( TrPfrPerson aSrc ) {
			base.DoAssignFrom( aSrc );
			if( aSrc != null ) {
				Employer_TaxpayerId = aSrc.Employer_TaxpayerId;
				Surname = aSrc.Surname;
				Name = aSrc.Name;
				Patronymic = aSrc.Patronymic;
				TabNumber = aSrc.TabNumber;
				Snils = aSrc.Snils;
				Inn = aSrc.Inn;
				ForeignInn = aSrc.ForeignInn;
				DismissDate = aSrc.DismissDate;
				BirthDate = aSrc.BirthDate;
				BirthPlaceType = aSrc.BirthPlaceType;
				BirthCountry = aSrc.BirthCountry;
				BirthRegion = aSrc.BirthRegion;
				BirthDistrict = aSrc.BirthDistrict;
				BirthCity = aSrc.BirthCity;
				Gender = aSrc.Gender;
				CitizenshipCountryId = aSrc.CitizenshipCountryId;
				IsActualAddress = aSrc.IsActualAddress;
				HomePhone = aSrc.HomePhone;
				WorkPhone = aSrc.WorkPhone;
				ResidentStatus = aSrc.ResidentStatus;
				ForeignCountryId = aSrc.ForeignCountryId;
				ForeignAddress = aSrc.ForeignAddress;
				// Handlers are taken through Duplicate() instead of the plain assignment used for
				// every other field.
				RefPassport = aSrc.RefPassport.Duplicate();
				RefRegAddress = aSrc.RefRegAddress.Duplicate();
				RefActualAddress = aSrc.RefActualAddress.Duplicate();
				FilePfrPersonID = aSrc.FilePfrPersonID;
				CustomID = aSrc.CustomID;
			}
		}

		/// <summary> Есть ли в записи значимые различия </summary>
		protected override bool HasChanges( TrPfrPerson a ) {
			// Expects a to be non-null, since every comparison reads its fields.
			if( Employer_TaxpayerId != a.Employer_TaxpayerId )
				return true;
			if( Surname.AreNotEqual( a.Surname ) )
				return true;
			if( Name.AreNotEqual( a.Name ) )
				return true;
			if( Patronymic.AreNotEqual( a.Patronymic ) )
				return true;
			if( TabNumber.AreNotEqual( a.TabNumber ) )
				return true;
			if( Snils.AreNotEqual( a.Snils ) )
				return true;
			if( Inn.AreNotEqual( a.Inn ) )
				return true;
			if( ForeignInn.AreNotEqual( a.ForeignInn ) )
				return true;
			if( DismissDate != a.DismissDate )
				return true;
			if( BirthDate != a.BirthDate )
				return true;
			if( BirthPlaceType != a.BirthPlaceType )
				return true;
			if( BirthCountry.AreNotEqual( a.BirthCountry ) )
				return true;
			if( BirthRegion.AreNotEqual( a.BirthRegion ) )
				return true;
			if( BirthDistrict.AreNotEqual( a.BirthDistrict ) )
				return true;
			if( BirthCity.AreNotEqual( a.BirthCity ) )
				return true;
			if( Gender != a.Gender )
				return true;
			if( CitizenshipCountryId != a.CitizenshipCountryId )
				return true;
			if( IsActualAddress != a.IsActualAddress )
				return true;
			if( HomePhone.AreNotEqual( a.HomePhone ) )
				return true;
			if( WorkPhone.AreNotEqual( a.WorkPhone ) )
				return true;
			if( ResidentStatus != a.ResidentStatus )
				return true;
			if( ForeignCountryId != a.ForeignCountryId )
				return true;
			if( ForeignAddress.AreNotEqual( a.ForeignAddress ) )
				return true;
			// Sub-records are compared here by id only, through AreNotEqualDenulled; edits inside
			// a passport or address that keep its id are left to DoMarkChangesOnSubRecords.
			if( RefPassport.Id.AreNotEqualDenulled( a.RefPassport.Id ) )
				return true;
			if( RefRegAddress.Id.AreNotEqualDenulled( a.RefRegAddress.Id ) )
				return true;
			if( RefActualAddress.Id.AreNotEqualDenulled( a.RefActualAddress.Id ) )
				return true;
			if( CustomID.AreNotEqual( a.CustomID ) )
				return true;

			return false;
		}
		/// <summary> Есть ли в записи значимые различия подзаписей </summary>
		protected override bool DoMarkChangesOnSubRecords( TrPfrPerson aPrev ) {
			// Separate ifs are used instead of ||, so every handler's MarkChanges runs even after
			// an earlier one returns true. aPrev must not be null, because its handler fields are
			// passed by ref.
			bool result = false;
			if( RefPassport.MarkChanges( ref aPrev.RefPassport ) )
				result = true;
			if( RefRegAddress.MarkChanges( ref aPrev.RefRegAddress ) )
				result = true;
			if( RefActualAddress.MarkChanges( ref aPrev.RefActualAddress ) )
				result = true;
			return result;
		}
		/// <summary> Устанавливает значение признака "значение изменено" всем полям записи и подзаписей </summary>
		/// <param name="aValue"> выбранное значение признака </param>
		protected override void DoMarkAllChangedOnSubRecords( bool aValue ) {
			// Passes the same flag to each of the three handlers.
			RefPassport.MarkAllChanged( aValue );
			RefRegAddress.MarkAllChanged( aValue );
			RefActualAddress.MarkAllChanged( aValue );
		}

		#region Запись

		/// <summary> Загрузка записи по ID (при загрузке адреса и паспорта так же лоадят) </summary>
		public static TrPfrPerson LoadRecord( Guid aId, bool aLoadAddress = true, bool aLoadPassport = true ) {
			// Passes both flags to WcfPfrPersonQueries as given; by default the addresses and the
			// passport are requested as well.
			return WcfPfrPersonQueries.LoadPfrPerson_Solo( aId, aLoadAddress, aLoadPassport );
		}
		/// <summary> Записать в БД </summary>
		public Guid Save( bool aChangedOnly ) {
			// Returns the Guid produced by SavePfrPerson_Solo, passing this record and
			// aChangedOnly through unchanged.
			return WcfPfrPersonQueries.SavePfrPerson_Solo( this, aChangedOnly );
		}

		#endregion
	}

}
