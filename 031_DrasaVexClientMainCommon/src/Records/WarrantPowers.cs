/*
 * Loads the power places of a warrant into plain objects. Fetch pulls the domain place list
 * through the DataPortal, using the id that Warrant stores for its Powers slot. It copies each
 * place's Inn, Kpp and Okato, turns each integer power id into a code with NumToCode, and stores
 * the whole list under a single descriptor.
 */
using System;
using System.Collections.Generic;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Client.Main.Common.Records
{
	public class WarrantPowerCode
	{
		public string Code;
	}

	public class WarrantPowerPlace
	{
		public string Inn;
		public string Kpp;
		public string Okato;
		/// <summary>
		/// The reference is readonly: the list is created with the place and filled in place by
		/// Fetch.
		/// </summary>
		public readonly List<WarrantPowerCode> Codes = new List<WarrantPowerCode>();
	}

	public class WarrantPowers
		: RecordBase<WarrantPowers, Guid>, RecordBase<WarrantPowers, Guid>.IDataProvider
	{
	#region Public

		public List<WarrantPowerPlace> Places { get { return PPlaces.Get( this ); } }

		#region IDataProvider implmenenting

		public void Fetch( Guid aID, Data aData )
		{
			// Get DrasaVex.Domain.Warrant.Edit.WarrantPowerPlaceEditList
			WarrantPowerPlaceEditList Data = DataPortal.Fetch<WarrantPowerPlaceEditList>( 
				aID
			);

			var Places = new List<WarrantPowerPlace>();
			// When the fetch returns null, an empty list is still stored, so Places is never null
			// after Fetch.
			if ( Data != null )
				foreach ( WarrantPowerPlaceEdit Place in Data )
				{
					var WPPlace = new WarrantPowerPlace
					{
						Inn = Place.Inn,
						Kpp = Place.Kpp,
						Okato = Place.Okato,
					};
					// A place with a null power list keeps an empty Codes list.
					if ( Place.PowerList != null )
						foreach ( Int32 Id in Place.PowerList )
							WPPlace.Codes.Add( new WarrantPowerCode
							{
								Code = Id.NumToCode( 2 ),
							} );
					Places.Add( WPPlace );
				}
			aData.Set( PPlaces, Places );
		}

		#endregion IDataProvider implmenenting

	#endregion Public

	#region Static ctor

		/// <summary>
		/// Creates the only descriptor, then installs the provider instance.
		/// </summary>
		static WarrantPowers()
		{
			PPlaces = SimpleProperty<List<WarrantPowerPlace>>();

			Provider = new WarrantPowers();
		}

		static PropertyInfo<List<WarrantPowerPlace>> PPlaces;

	#endregion Static ctor
	}
}
