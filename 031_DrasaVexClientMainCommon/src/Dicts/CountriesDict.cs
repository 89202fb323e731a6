/*
 * Lazily builds an in-memory country directory from CountryInfoList and answers lookups by ID,
 * numeric code, two- and three-letter codes, and names. Each public lookup other than the nullable
 * overloads first calls EnsureDictLoaded, which runs LoadDict while the country list is still
 * null. The resulting lists and indexes are shared static state. Alongside the loaded countries, a
 * synthetic stateless entry is added to the citizenship list and every index, but not to the
 * country list.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.NsiCountry.Info;

namespace DrasaVex.Client.Main.Common.Dicts {
	public static class CountriesDict {
		public const int cRussiaCountryID=185;
		/// <summary>
		/// ID of the synthetic entry built in LoadDict; it can be found by ID and by code 000, but
		/// only GetAllCitizenships lists it.
		/// </summary>
		public const int cCitizenlessID=990;

		private static List<CountryDictItem> fAllCountries;
		private static List<CountryDictItem> fAllCitizenships;
		private static Dictionary<Int32, CountryDictItem> fAllItems_ByID;
		private static Dictionary<string, CountryDictItem> fAllItems_ByCode;
		private static Dictionary<string, CountryDictItem> fAllItems_ByAlpha2;
		private static Dictionary<string, CountryDictItem> fAllItems_ByAlpha3;
		private static Dictionary<string, CountryDictItem> fAllItems_ByShortName;
		private static Dictionary<string, CountryDictItem> fAllItems_ByFullName;


		public static IReadOnlyList<CountryDictItem> GetAllCountries() {
			EnsureDictLoaded();
			return fAllCountries;
		}

		public static IReadOnlyList<CountryDictItem> GetAllCitizenships() {
			EnsureDictLoaded();
			return fAllCitizenships;
		}

		public static CountryDictItem GetByID(Int32 aID) {
			EnsureDictLoaded();
			return fAllItems_ByID.GetValueDef(aID);
		}
		
		public static string GetNameByID(Int32 aID) {
			EnsureDictLoaded();
			// ID 0 yields an empty string without a lookup, as does an ID with no entry.
			if (aID!=0) {
				CountryDictItem item=fAllItems_ByID.GetValueDef(aID);
				if(item!=null) {
					return item.ShortName;
				}
			}
			return "";
		}

		public static string GetNameByID(Int32? aID) {
			// A null ID returns an empty string without loading the directory.
			if(aID!=null) return GetNameByID(aID.Value);
			return "";
		}

		public static string GetCodeByID(Int32 aID) {
			EnsureDictLoaded();
			if(aID!=0) {
				CountryDictItem item=fAllItems_ByID.GetValueDef(aID);
				if(item!=null) {
					return item.NumberCode;
				}
			}
			return "";
		}

		public static string GetCodeByID(Int32? aID) {
			if(aID!=null) return GetCodeByID(aID.Value);
			return "";
		}

		/// <summary>
		/// Tries the numeric-code index, then short name, then full name, and returns the first
		/// non-null hit; alpha codes are not consulted here, so a three-letter code needs
		/// FindByAlpha3.
		/// </summary>
		public static CountryDictItem RecognizeCountry(string aKey) {
			EnsureDictLoaded();

			CountryDictItem result=fAllItems_ByCode.GetValueDef(aKey);
			if(result!=null) return result;

			result=fAllItems_ByShortName.GetValueDef(aKey);
			if(result!=null) return result;

			result=fAllItems_ByFullName.GetValueDef(aKey);
			if(result!=null) return result;

			return null;
		}

		public static CountryDictItem FindByCode(string aCode) {
			EnsureDictLoaded();
			// A null or empty code returns null without touching the index.
			if(aCode.NotNullOrEmpty()) {
				return fAllItems_ByCode.GetValueDef(aCode);
			}
			return null;
		}

		public static int? FindByCodeAndGetID(string aCode) {
			EnsureDictLoaded();
			if(aCode.NotNullOrEmpty()) {
				CountryDictItem item=fAllItems_ByCode.GetValueDef(aCode);
				if(item!=null) {
					return item.Id;
				}
			}
			return null;
		}

		public static CountryDictItem FindByAlpha2(string aAlpha2) {
			EnsureDictLoaded();
			if(aAlpha2.NotNullOrEmpty()) {
				return fAllItems_ByAlpha2.GetValueDef(aAlpha2);
			}
			return null;
		}

		public static CountryDictItem FindByAlpha3(string aAlpha3) {
			EnsureDictLoaded();
			if(aAlpha3.NotNullOrEmpty()) {
				return fAllItems_ByAlpha3.GetValueDef(aAlpha3);
			}
			return null;
		}

		/// <summary>
		/// Example: RecognizeCountryAndGetId("xyz",-1) returns -1 when no code or name matches.
		/// </summary>
		public static int RecognizeCountryAndGetId(string aKey,int aDefault=0) {
			EnsureDictLoaded();

			CountryDictItem item=RecognizeCountry(aKey);
			if(item==null) {
				return aDefault;
			}
			return item.Id;
		}

		/// <summary>
		/// Fixed values; the ID equals cRussiaCountryID, while the code and name are literals
		/// rather than values read from the loaded directory.
		/// </summary>
		public static int RissiaCountryId { get { return cRussiaCountryID; } }
		public static string RissiaCountryCode { get { return "643"; } }
		public static string RissiaCountryName { get { return "Российская Федерация"; } }

		private static void EnsureDictLoaded() {
			// The null test on fAllCountries is the load guard, so LoadDict runs again only if
			// that list is null.
			if(fAllCountries==null) {
				LoadDict();
			}
		}

		private static void LoadDict() {
			fAllItems_ByID=new Dictionary<int,CountryDictItem>();
			// Text indexes compare case-insensitively under the invariant culture, so "ru" and
			// "RU" reach the same Alpha2 entry.
			fAllItems_ByCode=new Dictionary<string,CountryDictItem>(StringComparer.InvariantCultureIgnoreCase);
			fAllItems_ByAlpha2=new Dictionary<string,CountryDictItem>(StringComparer.InvariantCultureIgnoreCase);
			fAllItems_ByAlpha3=new Dictionary<string,CountryDictItem>(StringComparer.InvariantCultureIgnoreCase);
			fAllItems_ByShortName=new Dictionary<string,CountryDictItem>(StringComparer.InvariantCultureIgnoreCase);
			fAllItems_ByFullName=new Dictionary<string,CountryDictItem>(StringComparer.InvariantCultureIgnoreCase);

			CountryInfoList rawList=CountryInfoList.GetAllCountries();
			fAllCountries=new List<CountryDictItem>();
			fAllCitizenships=new List<CountryDictItem>();
			// Each loaded record goes into both lists and into the indexes as the same object.
			foreach (CountryInfo rawData in rawList) {
				CountryDictItem n=new CountryDictItem(rawData);
				fAllCountries.Add(n);
				fAllCitizenships.Add(n);
				RegisterCountry(n);
			}


			{
				CountryDictItem citizenless=new CountryDictItem(){
					Id=cCitizenlessID,ShortName="Без гражданства",FullName="Без гражданства",
					NumberCode="000",OrderNum=35,
				};
				fAllCitizenships.Add(citizenless);
				RegisterCountry(citizenless);

				// Both lists are ordered by OrderNum through SortUtils, with ties settled by a
				// case-insensitive current-culture ShortName comparison, so the stateless entry's
				// OrderNum of 35 sets its place among citizenships.
				fAllCountries.Sort((x,y) => SortUtils.ThenComparator(
					SortUtils.Compare(x.OrderNum,y.OrderNum,true),
					String.Compare(x.ShortName,y.ShortName,StringComparison.CurrentCultureIgnoreCase)));
				fAllCitizenships.Sort((x,y) => SortUtils.ThenComparator(
					SortUtils.Compare(x.OrderNum,y.OrderNum,true),
					String.Compare(x.ShortName,y.ShortName,StringComparison.CurrentCultureIgnoreCase)));
			}
		}

		/// <summary>
		/// ID is always indexed; every other key is indexed only when non-empty, so an item with no
		/// alpha-2 code cannot be found by FindByAlpha2. How duplicate keys are handled is left to
		/// Enrich.
		/// </summary>
		private static void RegisterCountry(CountryDictItem aItem) {
			fAllItems_ByID.Enrich(aItem.Id,aItem);
			if(aItem.NumberCode.NotNullOrEmpty()) {
				fAllItems_ByCode.Enrich(aItem.NumberCode,aItem);
			}
			if (aItem.Alpha2.NotNullOrEmpty()) {
				fAllItems_ByAlpha2.Enrich(aItem.Alpha2,aItem);
			}
			if(aItem.Alpha3.NotNullOrEmpty()) {
				fAllItems_ByAlpha3.Enrich(aItem.Alpha3,aItem);
			}
			if(aItem.ShortName.NotNullOrEmpty()) {
				fAllItems_ByShortName.Enrich(aItem.ShortName,aItem);
			}
			if(aItem.FullName.NotNullOrEmpty()) {
				fAllItems_ByFullName.Enrich(aItem.FullName,aItem);
			}
		}

	}

	/// <summary>
	/// Flat copy of a country record; the parameterless constructor serves entries not backed by
	/// CountryInfo, such as the stateless one.
	/// </summary>
	public class CountryDictItem {
		public int Id { get; set; }
		public string ShortName { get; set; }
		public string FullName { get; set; }
		public string NumberCode { get; set; }
		public string Alpha2 { get; set; }
		public string Alpha3 { get; set; }
		public string Comment { get; set; }
		public int OrderNum { get; set; }

		public CountryDictItem() {

		}

		public CountryDictItem(CountryInfo aSrc) {
			Id=aSrc.Id;
			ShortName=aSrc.ShortName;
			FullName=aSrc.FullName;
			NumberCode=aSrc.NumberCode;
			Alpha2=aSrc.Alpha2;
			Alpha3=aSrc.Alpha3;
			Comment=aSrc.Comment;
			OrderNum=aSrc.OrderNum;
		}
	}
}
