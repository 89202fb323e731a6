namespace DrasaVex.Client.Main.Common.Dicts
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain;
	using DrasaVex.Domain.Queries;

    #region TTemplType
    /// <summary>Тип формируемого документа</summary>
    public class TTemplType
	{
		public bool IsEmpty;

		/// <summary>tt.ID -- типа формируемого документа (квитанция, опись, заявка, и т.п.)</summary>
		public Guid ID;
		
		/// <summary>tt.TypeName -- Название типа квитанции</summary>
		public string TypeName;
		
		/// <summary>tt.Description -- Краткое описание типа квитанции</summary>
		public string Description;

		/// <summary>Регламентное название типа формируемого документа (квитанция, опись, заявка, отчёт)</summary>
		public string RegularName;

		/// <summary>Назначение квитанции: ДСРВ, ПЕНСИЯ, ЛАН, СЗВ и тт. или пусто</summary>
		public string Knd;

		/// <summary>Можно ли объединить несколько документов этого типа в один</summary>
		public bool IsAccumulable;

		/// <summary>Для упорядочивания по масштабу</summary>
		public int ScaleIndex;

		/// <summary>Номер группы в списке документов</summary>
		public int GroupNo;

		/// <summary>Порядок документов этого типа в списке документов</summary>
		public int OrderNum;
	}
    #endregion TTemplType



    #region class TemplTypesDict
    /// <summary>
    /// Lookup of document types, loaded once from the server; misses return the shared empty type
    /// instead of null.
    /// </summary>
    public class TemplTypesDict
	{
		#region private fields
		private static Dictionary<Guid, TTemplType> fDict;
		private static readonly TTemplType fEmptyItem;
		#endregion private fields



		static TemplTypesDict()
		{
			fEmptyItem = new TTemplType { IsEmpty = true };
		}



		#region public API
		public static TTemplType EmptyTemplType {
			get { return fEmptyItem; }
		}

		public static TTemplType GetTemplType( Guid aID )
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
		#endregion public API



		#region private methods
		/// <summary>
		/// Internal so that TemplatesDict can force types to load before templates; loading is not
		/// synchronized between threads.
		/// </summary>
		internal static void EnsureDictsLoaded()
		{
			if ( fDict == null )
				fDict = ReadTemplTypesFromDb();
		}


		#region reading from DB
		private static Dictionary<Guid, TTemplType> ReadTemplTypesFromDb()
		{
			var res = new Dictionary<Guid, TTemplType>();

			var table = WcfDocFormQueries.GetAllTemplTypesList();

			var cID		        = table.FindColumn( "ID" );
			var cTypeName	    = table.FindColumn( "TypeName" );
			var cDescription    = table.FindColumn( "Description" );
			var cRegularName	= table.FindColumn( "RegularName" );
			var cKnd	        = table.FindColumn( "KND" );
			var cIsAccumulable  = table.FindColumn( "IsAccumulable" );
			var cScaleIndex	    = table.FindColumn( "ScaleIndex" );
			var cGroupNo	    = table.FindColumn( "GroupNo" );
			var cOrderNum 	    = table.FindColumn( "OrderNum" );

			foreach( var row in table.Rows ) {
				var templ = new TTemplType {
					ID = row.GetGuid( cID ),
					TypeName = row.GetString( cTypeName ),
					Description = row.GetString( cDescription ),
					RegularName = row.GetString( cRegularName ),
					Knd    = row.GetString( cKnd ),
					IsAccumulable = row.GetBool( cIsAccumulable ),
					ScaleIndex = row.GetInt32( cScaleIndex ),
					GroupNo = row.GetInt32( cGroupNo ),
					OrderNum = row.GetInt32( cOrderNum ),
				};
				res.Enrich( templ.ID, templ );
			}
			return res;
		}
		#endregion reading from DB
		#endregion private methods
	}
    #endregion class TemplTypesDict
}
