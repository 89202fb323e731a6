/*
 * A generic static lookup from a struct ID to a name item, built on a map that callers fill. Each
 * closed TId type gets its own fItemsByID, and it must be assigned before any lookup, because none
 * of these methods fill it.
 */
namespace DrasaVex.Client.Main.Common.Dicts
{
	using System.Collections.Generic;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;


	internal static class SimpleDictBase<TId> where TId : struct {
		#region  class DictItem

		public class DictItem {
			public TId ID;
			public string Name;
		}
		#endregion  class DictItem


		public static Dictionary<TId, DictItem> fItemsByID;


		public static ICollection<DictItem> GetAllItems() {
			return fItemsByID.Values;
		}


		public static DictItem GetByID( TId aID ) {
			return fItemsByID.GetValueDef( aID );
		}


		public static string GetNameByID( TId aID ) {
			var item = GetByID( aID );
			return item != null ? item.Name : "";
		}

		public static string GetNameByID( TId? aID ) {
			return aID != null ? GetNameByID( aID.Value ) : "";
		}
	}
}
