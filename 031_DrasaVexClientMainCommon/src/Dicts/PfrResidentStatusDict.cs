namespace DrasaVex.Client.Main.Common.Dicts {
	using System.Collections.Generic;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.Enums;

	/// <summary>
	/// Static lookup of display names for residency statuses, keyed by the enum value; the table is
	/// built once in the static initializer and never changes.
	/// </summary>
	public static class PfrResidentStatusDict {
		#region  class DictItem

		public class DictItem {
			public PfrResidentStatus ID;
			public string Name;
		}
		#endregion  class DictItem


		/// <summary>
		/// Each entry's ID must equal its key, because callers that receive a DictItem from
		/// GetAllItems use ID to map back to the enum.
		/// </summary>
		private static readonly Dictionary<PfrResidentStatus, DictItem> fItemsByID = new Dictionary<PfrResidentStatus, DictItem> {
			// @formatter:off
			{ PfrResidentStatus.Resident                     , new DictItem { ID = PfrResidentStatus.Resident                     , Name = "резидент"                                                   } },
			{ PfrResidentStatus.NotResident                  , new DictItem { ID = PfrResidentStatus.NotResident                  , Name = "нерезидент"                                                 } },
			{ PfrResidentStatus.NotResidentSpecialist        , new DictItem { ID = PfrResidentStatus.NotResidentSpecialist        , Name = "нерезидент - специалист"                                    } },
			{ PfrResidentStatus.NotResidentAssistant         , new DictItem { ID = PfrResidentStatus.NotResidentAssistant         , Name = "нерезидент - участник программы содействия"                 } },
			{ PfrResidentStatus.NotResidentRefugee           , new DictItem { ID = PfrResidentStatus.NotResidentRefugee           , Name = "нерезидент - беженец"                                       } },
			{ PfrResidentStatus.NotResidentPatent            , new DictItem { ID = PfrResidentStatus.NotResidentPatent            , Name = "иностранный гражданин, работающий по патенту"               } },
			{ PfrResidentStatus.ResidentHighQualifiedSpecialist, new DictItem { ID = PfrResidentStatus.ResidentHighQualifiedSpecialist, Name = "резидент - высококвалифицированный специалист"              } },
			{ PfrResidentStatus.NotResidentRemoteWorker      , new DictItem { ID = PfrResidentStatus.NotResidentRemoteWorker      , Name = "нерезидент – дистанционный работник / работы в сети Интернет" } },
			{ PfrResidentStatus.NotResidentEAEU              , new DictItem { ID = PfrResidentStatus.NotResidentEAEU              , Name = "нерезидент – гражданин ЕАЭС"                                } },
			{ PfrResidentStatus.ForeignAgent                 , new DictItem { ID = PfrResidentStatus.ForeignAgent                 , Name = "иностранный агент"                                          } },
			// @formatter:on
		};


		/// <summary>
		/// Returns the live value collection of the dictionary, so callers must treat it as
		/// read-only.
		/// </summary>
		public static ICollection<DictItem> GetAllItems() {
			return fItemsByID.Values;
		}


		/// <summary>
		/// An enum value with no entry in the table yields null rather than an exception.
		/// </summary>
		public static DictItem GetByID( PfrResidentStatus aID ) {
			return fItemsByID.GetValueDef( aID );
		}


		/// <summary>
		/// Unknown statuses map to an empty string so the result can go straight into a label or
		/// grid cell.
		/// </summary>
		public static string GetNameByID( PfrResidentStatus aID ) {
			var item = GetByID( aID );
			return item != null ? item.Name : "";
		}

		/// <summary>
		/// A null status also gives an empty string, matching the unknown-value case.
		/// </summary>
		public static string GetNameByID( PfrResidentStatus? aID ) {
			return aID != null ? GetNameByID( aID.Value ) : "";
		}
	}
}
