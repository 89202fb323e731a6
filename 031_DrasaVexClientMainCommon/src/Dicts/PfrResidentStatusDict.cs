/*
 * Maps each PfrResidentStatus value to a display item with a Russian name, using a fixed table of
 * ten entries built once when the class is first used. GetByID looks the status up through
 * GetValueDef. GetNameByID turns a null item into an empty string. The nullable overload also
 * turns a null status into an empty string, so callers can show a name without checking for null.
 */
namespace DrasaVex.Client.Main.Common.Dicts {
	using System.Collections.Generic;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.Enums;

	public static class PfrResidentStatusDict {
		#region  class DictItem

		/// <summary>
		/// Pairs a status with its display name; ID repeats the dictionary key, so an item taken
		/// from GetAllItems still carries its status.
		/// </summary>
		public class DictItem {
			public PfrResidentStatus ID;
			public string Name;
		}
		#endregion  class DictItem


		/// <summary>
		/// The collection initializer adds each pair with Add, so listing one status twice would
		/// throw when the type is initialized; each status may appear only once.
		/// </summary>
		private static readonly Dictionary<PfrResidentStatus, DictItem> fItemsByID = new Dictionary<PfrResidentStatus, DictItem> {
			// @formatter:off
			{ PfrResidentStatus.Resident                     , new DictItem { ID = PfrResidentStatus.Resident                     , Name = "резидент"                                                   } },
			{ PfrResidentStatus.NonResident                  , new DictItem { ID = PfrResidentStatus.NonResident                  , Name = "нерезидент"                                                 } },
			{ PfrResidentStatus.NRSpecialist                 , new DictItem { ID = PfrResidentStatus.NRSpecialist                 , Name = "нерезидент - специалист"                                    } },
			{ PfrResidentStatus.NRAssistant                  , new DictItem { ID = PfrResidentStatus.NRAssistant                  , Name = "нерезидент - участник программы содействия"                 } },
			{ PfrResidentStatus.NRRefugee                    , new DictItem { ID = PfrResidentStatus.NRRefugee                    , Name = "нерезидент - беженец"                                       } },
			{ PfrResidentStatus.Patent                       , new DictItem { ID = PfrResidentStatus.Patent                       , Name = "иностранный гражданин, работающий по патенту"               } },
			{ PfrResidentStatus.ResSpecialist, new DictItem { ID = PfrResidentStatus.ResSpecialist, Name = "резидент - высококвалифицированный специалист"              } },
			{ PfrResidentStatus.Remote                       , new DictItem { ID = PfrResidentStatus.Remote                       , Name = "нерезидент – дистанционный работник / работы в сети Интернет" } },
			{ PfrResidentStatus.NREaes                       , new DictItem { ID = PfrResidentStatus.NREaes                       , Name = "нерезидент – гражданин ЕАЭС"                                } },
			{ PfrResidentStatus.ForAgent                     , new DictItem { ID = PfrResidentStatus.ForAgent                     , Name = "иностранный агент"                                          } },
			// @formatter:on
		};


		/// <summary>
		/// Returns the dictionary's own value collection rather than a copy, and Dictionary does
		/// not promise any order for it.
		/// </summary>
		public static ICollection<DictItem> GetAllItems() {
			return fItemsByID.Values;
		}


		public static DictItem GetByID( PfrResidentStatus aID ) {
			return fItemsByID.GetValueDef( aID );
		}


		public static string GetNameByID( PfrResidentStatus aID ) {
			var item = GetByID( aID );
			// A status with no item gives an empty string, not null.
			return item != null ? item.Name : "";
		}

		/// <summary>
		/// A null status returns an empty string without any lookup; any other value goes to the
		/// non-nullable overload.
		/// </summary>
		public static string GetNameByID( PfrResidentStatus? aID ) {
			return aID != null ? GetNameByID( aID.Value ) : "";
		}
	}
}
