/*
 * Loads every document template once from the form queries, links each one to its template type,
 * and indexes the templates by Guid and by form number. EnsureDictsLoaded first makes
 * TemplTypesDict load its types. It then reads the template rows, fills each TemplType and builds
 * the form-number index, and only then assigns fDict, which acts as the loaded flag. Lookups never
 * return null: an unknown Guid or form number gives the shared EmptyTemplate, whose IsEmpty is
 * true. ContoraType maps the numeric ReceiverType onto StateAgencyType.
 */
namespace DrasaVex.Client.Main.Common.Dicts
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.Queries;
	using Csla;
	using DrasaVex.Domain.Enums;

    #region TTemplate
    /// <summary>Шаблон формируемого документа</summary>
    public class TTemplate
	{
		public bool IsEmpty;
		public Guid ID;
		public Guid TemplTypeID;
		public DateTime BegDate;
		public DateTime EndDate;
		public int DocFormNum;
		/// <summary>Можно создавать сторнирующий документ</summary>
		public bool CanCorrect;
		public bool CanInstantiate;
		public string ExportFormatType;
		public string AltName;

		/// <summary>tt.ID типа квитанций, в которые (как альтернатива) можно преобразовать имеющийся документ</summary>
		public Guid? ScatterToTemplTypeID;
		public int AttachmentsSet;
		public bool Disabled;

		/// <summary>Подписывает исполнитель</summary>
		public bool SignExec;

		/// <summary>Получатель [соц. фонд]: 1-ПФР 2-ФСС 3-ФОМС, 4-ФНС, 5-Росстат, 6-Росреестр, 7-ФСГРКиК, 8-Родифинансмонитоинг</summary>
		public int? ReceiverType;
		/// <summary>
		/// Set during loading to the matching type from TemplTypesDict, or to the shared empty type
		/// when TemplTypeID is empty or unknown, so it is never null after loading.
		/// </summary>
		public TTemplType TemplType;

		/// <summary>Контора (орган), которой предназначен документ данного шаблона</summary>
		public StateAgencyType? ContoraType {
			get {
				if( this.ReceiverType == null )
					return null;
				switch( this.ReceiverType.Value ) {

					case 1: return StateAgencyType.Pfr;
					case 2: return StateAgencyType.Fss;
					case 3: return StateAgencyType.Ffoms;
					case 4: return StateAgencyType.FSchet;
					case 5: return StateAgencyType.FGos;
					case 6: return StateAgencyType.Rrr;
					case 7: return StateAgencyType.Fsgrk;
					case 8: return StateAgencyType.Fmr;

                        default:
						return null;
				}
			}
		}
	}
    #endregion TTemplate



    #region class TemplatesDict
    public static class TemplatesDict
	{
		#region private fields
		private static Dictionary<Guid, TTemplate> fDict;
		private static Dictionary<int, TTemplate> fDict_ByFormNum;
		/// <summary>
		/// A single shared sentinel returned on every miss; callers test IsEmpty rather than null,
		/// and any change to it would show on every miss.
		/// </summary>
		private static readonly TTemplate fEmptyItem;
		#endregion private fields



		static TemplatesDict()
		{
			fEmptyItem = new TTemplate { IsEmpty = true };
		}



		#region public API
		public static TTemplate EmptyTemplate {
			get { return fEmptyItem; }
		}

		public static TTemplate GetTemplate( Guid aID )
		{
			EnsureDictsLoaded();
			var item = fDict.GetValueDef( aID );
			return item ?? fEmptyItem;
		}


		public static bool HasID( Guid aID )
		{
			EnsureDictsLoaded();
			return fDict.ContainsKey( aID );
		}

		/// <summary>
		/// Uses the index built by IndexByFormNum; templates with DocFormNum 0 are not in it, so
		/// form number 0 always gives EmptyTemplate.
		/// </summary>
		public static TTemplate GetTemplateByFormNum( int aFormNum )
		{
			EnsureDictsLoaded();
			var item = fDict_ByFormNum.GetValueDef( aFormNum );
			return item ?? fEmptyItem;
		}

		public static bool HasFormNum( int aFormNum )
		{
			EnsureDictsLoaded();
			return fDict_ByFormNum.ContainsKey( aFormNum );
		}
		#endregion public API



		#region private methods
		private static void EnsureDictsLoaded()
		{
			if ( fDict == null )
			{
				// Loads the types before the templates so the fill step finds them already cached.
				TemplTypesDict.EnsureDictsLoaded();

				// fDict is assigned only after types are filled and the form-number index is built.
				var xDict = ReadTemplatesFromDb();
				FillTemplTypesInTemplates( xDict.Values );
				IndexByFormNum( xDict );
				fDict = xDict;
			}
		}


		#region reading from DB
		private static Dictionary<Guid, TTemplate> ReadTemplatesFromDb()
		{
			var res = new Dictionary<Guid, TTemplate>();

			var table = WcfDocFormQueries.GetAllTemplatesList();

			var cID			       = table.FindColumn( "ID" );
			var cTemplTypeID       = table.FindColumn( "TemplTypeID" );
			var cBegDate		   = table.FindColumn( "BegDate" );
			var cEndDate		   = table.FindColumn( "EndDate" );
			var cDocFormNum		   = table.FindColumn( "DocFormNum" );
			var cCanCorrect		   = table.FindColumn( "CanCorrect" );
			var cCanInstantiate    = table.FindColumn( "CanInstantiate" );
			var cExportFormatType  = table.FindColumn( "ExportFormatType" );
			var cAltName	       = table.FindColumn( "AltName" );
			var cScatterToTemplTypeID = table.FindColumn( "ScatterToTemplTypeID" );
			var cAttachmentsSet    = table.FindColumn( "AttachmentsSet" );
			var cDisabled          = table.FindColumn( "Disabled" );
			var cSignExec		   = table.FindColumn( "SignExec" );
			var cReceiverType      = table.FindColumn( "ReceiverType" );

			foreach( var row in table.Rows ) {
				// Null BegDate and EndDate are replaced with Stuff.AncientDate and
				// Stuff.ForeverDate, since the fields cannot hold null; ReceiverType is read with
				// GetInt32 and stored through the int to int? conversion.
				var templ = new TTemplate {
					ID = row.GetGuid( cID ),
					TemplTypeID = row.GetGuid( cTemplTypeID ),
					BegDate = row.GetNuDateTime( cBegDate ).Denull( Stuff.AncientDate ),
					EndDate = row.GetNuDateTime( cEndDate ).Denull( Stuff.ForeverDate ),
					DocFormNum = row.GetInt32( cDocFormNum ),
					CanCorrect = row.GetBool( cCanCorrect ),
					CanInstantiate = row.GetBool( cCanInstantiate ),
					ExportFormatType = row.GetString( cExportFormatType ),
					AltName = row.GetString( cAltName ),
					ScatterToTemplTypeID = row.GetNuGuid( cScatterToTemplTypeID ),
					AttachmentsSet = row.GetInt32( cAttachmentsSet ),
					Disabled = row.GetBool( cDisabled ),
					SignExec = row.GetBool( cSignExec ),
					ReceiverType = row.GetInt32( cReceiverType ),
				};
				res.Enrich( templ.ID, templ );
			}
			return res;
		}

		private static void FillTemplTypesInTemplates( IEnumerable<TTemplate> aTemplates )
		{
			foreach ( var templ in aTemplates )
			{
				if ( templ.TemplTypeID.NotEmpty() )
					templ.TemplType = TemplTypesDict.GetTemplType( templ.TemplTypeID );
				// This is reached only when TemplTypeID is empty, because GetTemplType already
				// returns the empty type on a miss; after this loop no template has a null
				// TemplType.
				if ( templ.TemplType == null ) // пустышки
					templ.TemplType = TemplTypesDict.EmptyTemplType;
			}
		}

		private static void IndexByFormNum( Dictionary<Guid, TTemplate> aDict )
		{
			var xByFormNum = new Dictionary<int, TTemplate>();
			foreach ( var item in aDict.Values )
			{
				// Form number 0 means the template has none, so it is kept out of the index.
				if ( item.DocFormNum != 0 )
					xByFormNum.Enrich( item.DocFormNum, item );
			}
			// Assigned before fDict in EnsureDictsLoaded, so it is ready whenever fDict is
			// non-null.
			fDict_ByFormNum = xByFormNum;
		}
		#endregion reading from DB
		#endregion private methods
	}
    #endregion class TemplatesDict
}
