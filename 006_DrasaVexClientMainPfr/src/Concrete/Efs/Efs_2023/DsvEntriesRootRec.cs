/*
 * Defines a child record that links one payment entry to an order by its ID and holds two nullable
 * sums, and a per-document cache of order records keyed by ID. An entry reads order details
 * through the cache handed to it by SetDsvCache, looking the order up again on every property
 * read. The cache is stored in the document context's CalcCache under "DsvOrders" and is rebuilt
 * whenever its bound document ID differs from the context's. None of the order-derived properties
 * has a setter, so NotifyOrderIDChanged must be called after the entry's OrderID or the cache
 * contents change, or bound views keep showing stale values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
	// ********************************
	// DSV entry record class...
	// ********************************

	internal class DsvEntryRec : DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord< DsvEntryRec >, DrasaVex.CoreLib.Crypto.IFieldsHasheable {

		/// <summary>
		/// Static field initializers run before this body, so POrderID, PWorkerSum and PEmployerSum
		/// are already registered when GetCellRules reads them.
		/// </summary>
		static DsvEntryRec() {
			SetCellRules( GetCellRules() );
		}

		public string OrderID {
			get { return GetProperty( POrderID,  ref fOrderID ); }
			set { SetProperty( POrderID, ref fOrderID, value ); }
		}
		private string fOrderID;
		public static OiPropertyInfo<string> POrderID = RegisterProperty< string > ( x => x.OrderID, "Ссылка на внутренний GUID ПП" );

		public Decimal? WorkerSum {
			get { return GetProperty( PWorkerSum, ref fWorkerSum ); }
			set { SetProperty( PWorkerSum, ref fWorkerSum, value ); }
		}
		private Decimal? fWorkerSum;
		public static OiPropertyInfo< Decimal? > PWorkerSum = RegisterProperty< Decimal? > ( x => x.WorkerSum, "Сумма ДСВ работника" );

		public Decimal? EmployerSum {
			get { return GetProperty( PEmployerSum, ref fEmployerSum ); }
			set { SetProperty( PEmployerSum, ref fEmployerSum, value ); }
		}
		private Decimal? fEmployerSum;
		public static OiPropertyInfo< Decimal? > PEmployerSum = RegisterProperty< Decimal? > ( x => x.EmployerSum, "Сумма взносов работодателя" );

		/// <summary>
		/// Maps each property to its PfrKey cell; only the two sums carry the Nullable option.
		/// </summary>
		protected static List< Pfr.SDCore.PropertyToCellRule > GetCellRules() {
			return new List< Pfr.SDCore.PropertyToCellRule >() {
				Rule_String( POrderID, DrasaVex.Domain.Enums.PfrKey.EfDEntOrderID ),
				Rule_Decimal( PWorkerSum, DrasaVex.Domain.Enums.PfrKey.EfDEntWorkerSum, Pfr.SDCore.CellRuleOptions.Nullable ),
				Rule_Decimal( PEmployerSum, DrasaVex.Domain.Enums.PfrKey.EfDEntEmployerSum, Pfr.SDCore.CellRuleOptions.Nullable )
			};
		}

		/// <summary>
		/// Copies the backing fields directly instead of going through SetProperty; fDsvCache is
		/// not copied, so a fresh copy resolves no order until SetDsvCache is called on it.
		/// </summary>
		public override void AssignFrom( DsvEntryRec aSrc ) {
			base.AssignFrom( aSrc );

			this.fOrderID = aSrc.fOrderID;
			this.fWorkerSum = aSrc.fWorkerSum;
			this.fEmployerSum = aSrc.fEmployerSum;
		}

		/// <summary>
		/// Hash input is the three stored values in this fixed order; reordering them changes the
		/// hash, and the cache and order-derived values do not contribute.
		/// </summary>
		void IFieldsHasheable.AddToHasher( FieldsHasher aHasher )
		{
			aHasher.Add( OrderID );
			aHasher.Add( WorkerSum );
			aHasher.Add( EmployerSum );
		}
		
		/// <summary>
		/// Not record data: neither copied by AssignFrom nor hashed.
		/// </summary>
		private DsvOrdersCache fDsvCache;
		
		internal void SetDsvCache( DsvOrdersCache aValue ) {
			fDsvCache = aValue;
		}

		/// <summary>
		/// Returns null when no cache is attached or OrderID is null; otherwise the result of the
		/// cache's case-insensitive lookup. Nothing is memoized here, so each derived getter pays
		/// for a lookup.
		/// </summary>
		private DsvOrderRec GetOrder() {
			if ( fDsvCache != null && OrderID != null ) {
				return fDsvCache.GetByID( OrderID );
			}
			return null;
		}

		/// <summary>
		/// Shared static event args reused on every raise; the strings must match the property
		/// names exactly for bindings to refresh.
		/// </summary>
		private static PropertyChangedEventArgs fVOrderNumChangedEventArgs = new PropertyChangedEventArgs( "VOrderNum" );
		private static PropertyChangedEventArgs fVOrderDateChangedEventArgs = new PropertyChangedEventArgs( "VOrderDate" );
		private static PropertyChangedEventArgs fVReportPeriodChangedEventArgs = new PropertyChangedEventArgs( "VReportPeriod" );

		private static PropertyChangedEventArgs fROrderNumChangedEventArgs = new PropertyChangedEventArgs( "ROrderNum" );
		private static PropertyChangedEventArgs fROrderDateChangedEventArgs = new PropertyChangedEventArgs( "ROrderDate" );
		private static PropertyChangedEventArgs fROrderExecDateChangedEventArgs = new PropertyChangedEventArgs( "ROrderExecDate" );
		private static PropertyChangedEventArgs fROrderReestrNumberChangedEventArgs = new PropertyChangedEventArgs( "ROrderReestrNumber" );
		private static PropertyChangedEventArgs fROrderPeriodYearChangedEventArgs = new PropertyChangedEventArgs( "ROrderPeriodYear" );

		/// <summary>
		/// The only way listeners learn that the order-derived properties below changed.
		/// </summary>
		internal void NotifyOrderIDChanged() {
			RaisePropertyChanged( fVOrderNumChangedEventArgs );
			RaisePropertyChanged( fVOrderDateChangedEventArgs );
			RaisePropertyChanged( fVReportPeriodChangedEventArgs );

			RaisePropertyChanged( fROrderNumChangedEventArgs );
			RaisePropertyChanged( fROrderDateChangedEventArgs );
			RaisePropertyChanged( fROrderExecDateChangedEventArgs );
			RaisePropertyChanged( fROrderReestrNumberChangedEventArgs );
			RaisePropertyChanged( fROrderPeriodYearChangedEventArgs );
		}
		
		/// <summary>
		/// When the order is unresolved, the V-prefixed string properties return "???" while the
		/// R-prefixed ones return null; both read the same order fields.
		/// </summary>
		public string VOrderNum {
			get { 
				var val = GetOrder();
				if ( val != null ) {
					return val.Number;
				}
				return "???";
			}
		}
		
		public DateTime? VOrderDate {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.Date;
				}
				return null;
			}
		}

		public string VReportPeriod {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.VReportPeriod;
				}
				return "???";
			}
		}
		
		public string ROrderNum {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.Number;
				}
				return null;
			}
		}
		
		public DateTime? ROrderDate {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.Date;
				}
				return null;
			}
		}
		
		public DateTime? ROrderExecDate {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.ExecDate;
				}
				return null;
			}
		}
		
		public string ROrderReestrNumber {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.ReestrNumber;
				}
				return null;
			}
		}
		
		public int? ROrderPeriodYear {
			get {
				var val = GetOrder();
				if ( val != null ) {
					return val.PeriodYear;
				}
				return null;
			}
		}
	}

	internal class DsvOrdersCache {

		// *** Fields ***

		private readonly Dictionary< string, DsvOrderRec > fOrdersByID = new Dictionary< string, DsvOrderRec >( StringComparer.InvariantCultureIgnoreCase );
		/// <summary>
		/// Lazily built snapshot of the dictionary values; every mutation resets it to null so
		/// GetList rebuilds it.
		/// </summary>
		private List< DsvOrderRec > fOrders;
		/// <summary>
		/// Document the cache was built for; null means unbound and makes GetOrdersFromDocContext
		/// rebuild.
		/// </summary>
		private Guid? fDocID = null;

		// *** Methods ***

		public void Clear()
		{
			// Leaves fDocID untouched, so the cache stays bound to its document.
			fOrdersByID.Clear();
			fOrders = null;
		}
		
		/// <summary>
		/// Skips null orders and orders with an empty ID; IDs differing only in case share one
		/// slot, so adding "ab" then "AB" keeps just the second order.
		/// </summary>
		public void AddOrReplace( DsvOrderRec aOrder ) {
			if ( aOrder == null || aOrder.OrderID.IsNullOrEmpty() )
				return;
			fOrdersByID.SetValue( aOrder.OrderID, aOrder );
			fOrders = null;
		}

		public void Delete( string aOrderID ) {
			if ( aOrderID.IsNullOrEmpty() )
				return;
			fOrdersByID.Remove( aOrderID );
			fOrders = null;
		}

		public DsvOrderRec GetByID( string aOrderID ) {
			if ( aOrderID.IsNullOrEmpty() )
				return null;
			return fOrdersByID.GetValueDef( aOrderID );
		}
		
		/// <summary>
		/// Returns the same list instance until the next mutation, so a caller changing it affects
		/// later callers; order follows dictionary enumeration.
		/// </summary>
		public List< DsvOrderRec > GetList() {
			if ( fOrders == null ) {
				fOrders = fOrdersByID.Values.ToList();
			}
			return fOrders;
		}

		// *** Creating ***

		private void LoadFromDocContext( Pfr.SDCore.PfrDocContext aDocContext ) {
			// Clearing first keeps a reload from retaining orders no longer in the subdocument.
			Clear();
			fDocID = aDocContext.DocId;
			var rootSubDoc = aDocContext.GetSpecialSubdoc( Pfr.SDCore.PfrDocContext.SpecialVolumeCodes.Static, PfrSubDocType.Efs2023_Orders, true ) as DsvOrdersRootRec;
			// With no orders subdocument the cache stays empty but bound to the document ID, so it
			// is not rebuilt on the next call.
			if ( rootSubDoc == null )
				return;
			foreach (DsvOrderRec el in rootSubDoc.Orders ) {
				AddOrReplace( el );
			}
		}

		public static DsvOrdersCache GetOrdersFromDocContext( Pfr.SDCore.PfrDocContext aDocContext ) {
			var cache = aDocContext.CalcCache[ "DsvOrders" ] as DsvOrdersCache;
			// A stored cache is reused only when it is a DsvOrdersCache bound to this same
			// document ID.
			if ( cache == null || !cache.fDocID.HasValue || cache.fDocID.Value != aDocContext.DocId ) {
				cache = CreateFromDocContext( aDocContext );
				aDocContext.CalcCache[ "DsvOrders" ] = cache;
			}
			return cache;
		}

		/// <summary>
		/// Unlike GetOrdersFromDocContext, always refills from the given list and keeps the
		/// existing instance for this document, so entries already holding it through SetDsvCache
		/// see the new orders.
		/// </summary>
		public static DsvOrdersCache GetAndRefreshOrdersCacheFromDocContext( Pfr.SDCore.PfrDocContext aDocContext, Pfr.SDCore.SDList< DsvOrderRec > aJustLoadedOrders )
		{
			var cache = aDocContext.CalcCache[ "DsvOrders" ] as DsvOrdersCache;
			if ( cache == null || !cache.fDocID.HasValue || cache.fDocID.Value != aDocContext.DocId ) {
				cache = new DsvOrdersCache();
				cache.fDocID = aDocContext.DocId;
				aDocContext.CalcCache[ "DsvOrders" ] = cache;
			}

			// Orders missing from aJustLoadedOrders drop out of the cache.
			cache.Clear();
			foreach ( DsvOrderRec el in aJustLoadedOrders )
			{
				cache.AddOrReplace( el );
			}
			
			return cache;
		}
		
		protected static DsvOrdersCache CreateFromDocContext( Pfr.SDCore.PfrDocContext aDocContext ) {
			var ret = new DsvOrdersCache();
			ret.fDocID = aDocContext.DocId;
			ret.LoadFromDocContext( aDocContext );
			return ret;
		}
	}
}
