/*
 * Reads one warrant subject record. Fetch loads the domain WarrantSubjectEdit by id through the
 * DataPortal and copies its fields into the record's data under descriptors built by the static
 * constructor. Plain values come over unchanged and the person type is cast to WarrantSubjectType.
 * Address, citizenship and passport are kept as sub-record ids after Denull. Warrant refers to
 * eight such records, each loaded by its own id.
 */
using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Common.Records
{
	public class WarrantSubject
		: RecordBase<WarrantSubject, Guid>, RecordBase<WarrantSubject, Guid>.IDataProvider
	{
	#region Public

		/// <summary>
		/// Holds the domain PersonType cast to WarrantSubjectType; an integer with no matching
		/// member still casts.
		/// </summary>
		public WarrantSubjectType PersonType { get { return PPersonType.Get( this ); } }
		public string FullName { get { return PFullName.Get( this ); } }
		public string Inn { get { return PInn.Get( this ); } }
		public string Kpp { get { return PKpp.Get( this ); } }
		public string Ogrn { get { return POgrn.Get( this ); } }
		/// <summary>
		/// A sub-record loaded by the Guid copied from AddressId.
		/// </summary>
		public Address Address { get { return PAddress.Get( this ); } }

		/// <summary>
		/// Fetch copies both the leader fields and the personal fields below whatever PersonType
		/// holds; nothing here clears either group based on the type.
		/// </summary>
		public string LeaderSurname { get { return PLeaderSurname.Get( this ); } }
		public string LeaderName { get { return PLeaderName.Get( this ); } }
		public string LeaderPatronymic { get { return PLeaderPatronymic.Get( this ); } }
		public string LeaderInn { get { return PLeaderInn.Get( this ); } }
		public string LeaderPost { get { return PLeaderPost.Get( this ); } }

		public string Surname { get { return PSurname.Get( this ); } }
		public string Name { get { return PName.Get( this ); } }
		public string Patronymic { get { return PPatronymic.Get( this ); } }
		/// <summary>
		/// The country sub-record uses an Int32 key, unlike the Guid-keyed Address and Passport.
		/// </summary>
		public Country Citizenship { get { return PCitizenship.Get( this ); } }
		/// <summary>
		/// Nullable, copied as-is from the domain BirthDate.
		/// </summary>
		public DateTime? BirthDate { get { return PBirthDate.Get( this ); } }

		/// <summary>
		/// A certificate sub-record keyed by the Guid copied from PassportId.
		/// </summary>
		public Certificate Passport { get { return PPassport.Get( this ); } }

		#region IDataProvider implmenenting

		/// <summary>
		/// Fetches WarrantSubjectEdit for aID and sets every descriptor once. A field added to this
		/// class needs a descriptor, a static-constructor line and a Set here, or its getter has no
		/// stored value.
		/// </summary>
		public void Fetch( Guid aID, Data aData )
		{
			// Get DrasaVex.Domain.Warrant.Edit.WarrantSubjectEdit
			WarrantSubjectEdit Data = DataPortal.Fetch<WarrantSubjectEdit>( aID );

			aData.Set( PPersonType, (WarrantSubjectType)Data.PersonType);
			aData.Set( PFullName, Data.FullName );
			aData.Set( PInn, Data.Inn );
			aData.Set( PKpp, Data.Kpp );
			aData.Set( POgrn, Data.Ogrn );
			// Only the key is stored; each of the three nullable ids goes through Denull before
			// Set.
			aData.Set( PAddress, Data.AddressId.Denull() );
			aData.Set( PLeaderSurname, Data.LeaderSurname );
			aData.Set( PLeaderName, Data.LeaderName );
			aData.Set( PLeaderPatronymic, Data.LeaderPatronymic );
			aData.Set( PLeaderInn, Data.LeaderInn );
			aData.Set( PLeaderPost, Data.LeaderPost );
			aData.Set( PSurname, Data.Surname );
			aData.Set( PName, Data.Name );
			aData.Set( PPatronymic, Data.Patronymic );
			aData.Set( PCitizenship, Data.CitizenshipId.Denull() );
			aData.Set( PBirthDate, Data.BirthDate );
			aData.Set( PPassport, Data.PassportId.Denull() );
		}
		#endregion IDataProvider implmenenting

	#endregion Public

	#region Static ctor

		/// <summary>
		/// Runs once, before the type's first use. It creates the descriptors, with three
		/// sub-records among simple properties, then assigns Provider last, after every descriptor
		/// exists.
		/// </summary>
		static WarrantSubject()
		{
			PPersonType = SimpleProperty<WarrantSubjectType>();
			PFullName = SimpleProperty<string>();
			PInn = SimpleProperty<string>();
			PKpp = SimpleProperty<string>();
			POgrn = SimpleProperty<string>();
			PAddress = SubRecord<Address,Guid>();

			PLeaderSurname = SimpleProperty<string>();
			PLeaderName = SimpleProperty<string>();
			PLeaderPatronymic = SimpleProperty<string>();
			PLeaderInn = SimpleProperty<string>();
			PLeaderPost = SimpleProperty<string>();

			PSurname = SimpleProperty<string>();
			PName = SimpleProperty<string>();
			PPatronymic = SimpleProperty<string>();
			// The key type here must match the Int32 key declared on PCitizenship.
			PCitizenship = SubRecord<Country,Int32>();
			PBirthDate = SimpleProperty<DateTime?>();

			PPassport = SubRecord<Certificate,Guid>();

			Provider = new WarrantSubject();
		}

		/// <summary>
		/// Descriptors shared by all WarrantSubject instances. They are assigned only in the static
		/// constructor and used as keys by Fetch and the getters.
		/// </summary>
		static PropertyInfo<WarrantSubjectType>	PPersonType;
		static PropertyInfo<string>	PFullName;
		static PropertyInfo<string>	PInn;
		static PropertyInfo<string>	PKpp;
		static PropertyInfo<string>	POgrn;
		/// <summary>
		/// Sub-record descriptors hold keys whose types must match what Fetch passes from the
		/// domain ids.
		/// </summary>
		static SubRecordInfo<Address, Guid> PAddress;

		static PropertyInfo<string>	PLeaderSurname;
		static PropertyInfo<string>	PLeaderName;
		static PropertyInfo<string>	PLeaderPatronymic;
		static PropertyInfo<string>	PLeaderInn;
		static PropertyInfo<string>	PLeaderPost;

		static PropertyInfo<string>	PSurname;
		static PropertyInfo<string>	PName;
		static PropertyInfo<string>	PPatronymic;
		static SubRecordInfo<Country, Int32> PCitizenship;
		static PropertyInfo<DateTime?>	PBirthDate;
		static SubRecordInfo<Certificate, Guid> PPassport;

	#endregion Static ctor
	}
}
