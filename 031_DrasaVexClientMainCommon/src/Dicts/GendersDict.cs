/*
 * Fixed two-entry table of biological genders with display names and one-letter abbreviations,
 * searched linearly by BioGender.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Common.Dicts {
	public static class GendersDict {
		private static List<GendersDictItem> fAllItems=new List<GendersDictItem>() {
			new GendersDictItem() { ID=BioGender.Male, Name="мужской", Abbr="М" },
			new GendersDictItem() { ID=BioGender.Female, Name="женский", Abbr="Ж" }
		};

		/// <summary>
		/// Returns the shared list itself, so a caller that changes it changes every later lookup.
		/// </summary>
		public static List<GendersDictItem> GetAllCountries() {
			return fAllItems;
		}

		public static GendersDictItem GetByID(BioGender aID) {
			return fAllItems.FirstOrDefault(x => x.ID==aID);
		}

		/// <summary>
		/// An unmatched value, or null in the nullable overload, yields an empty string.
		/// </summary>
		public static string GetNameByID(BioGender aID) {
			var item=GetByID(aID);
			if (item!=null) {
				return item.Name;
			}
			return "";
		}

		public static string GetNameByID(BioGender? aID) {
			if (aID!=null) {
				return GetNameByID(aID.Value);
			}
			return "";
		}
	}

	public class GendersDictItem {
		public BioGender ID { get; set; }
		public string Name { get; set; }
		public string Abbr { get; set; }
	}
}
