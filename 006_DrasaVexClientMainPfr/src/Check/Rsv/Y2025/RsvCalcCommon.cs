/*
 * Holds static lookup helpers for 2025 contribution tariffs. ConvertMainRateToRateCode2025 turns a
 * main-rate code into one or more two-digit tariff codes. GetRsvRateValueByTariffCode2025 turns a
 * tariff code into a low and an over rate. GetReasonAndClassFor322Code and
 * Get322TariffCodeByReasonAndClass convert between the three-digit codes and a reason/class pair,
 * and are exact inverses. Those three-digit codes also have entries in the low-rate table. The two
 * tables are built lazily in static fields on first use and then shared by every later call.
 */
using System.Collections.Generic;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025
{
	/// <summary>
	/// Stateless apart from the two lazily built tables, so every member is static and needs no
	/// instance.
	/// </summary>
	internal class RsvCalcCommon
	{
		#region ConvertMainRateToRateCode

		/// <summary>
		/// Stays null until the first conversion call fills it; later calls reuse the same
		/// dictionary.
		/// </summary>
		static Dictionary<string, List<string>> fDict_MainRateToRateCode2025 = null;

		//--

		public static List<string> ConvertMainRateToRateCode2025(string aMainCode, int aYear)
		{
			// Builds the table once. Most codes map to a single tariff, but the three "СБ"
			// variants map to both "10" and "11", so callers must handle lists longer than one.
			if (fDict_MainRateToRateCode2025 == null)
			{
				fDict_MainRateToRateCode2025 = new Dictionary<string, List<string>>() {
					{ "НР", new List<string>() { "01" } },
					{ "ВЖНР", new List<string>() { "01" } },
					{ "ВПНР", new List<string>() { "01" } },
					{ "ОДИТ", new List<string>() { "06" } },
					{ "ВЖИТ", new List<string>() { "06" } },
					{ "ВПИТ", new List<string>() { "06" } },
					{ "ЧЭС", new List<string>() { "07" } },
					{ "ВЖЭС", new List<string>() { "07" } },
					{ "ВПЭС", new List<string>() { "07" } },
					{ "АСБ", new List<string>() { "10", "11" } },
					{ "ВЖСБ", new List<string>() { "10", "11" } },
					{ "ВПСБ", new List<string>() { "10", "11" } },
					{ "ИЦС", new List<string>() { "13" } },
					{ "ВЖЦС", new List<string>() { "13" } },
					{ "ВПЦС", new List<string>() { "13" } },
					{ "КРС", new List<string>() { "14" } },
					{ "ВЖКС", new List<string>() { "14" } },
					{ "ВПКС", new List<string>() { "14" } },
					{ "ТОР", new List<string>() { "15" } },
					{ "ВЖТР", new List<string>() { "15" } },
					{ "ВПТР", new List<string>() { "15" } },
					{ "СПВЛ", new List<string>() { "16" } },
					{ "ВЖВЛ", new List<string>() { "16" } },
					{ "ВПВЛ", new List<string>() { "16" } },
					{ "КЛН", new List<string>() { "17" } },
					{ "ВЖКЛ", new List<string>() { "17" } },
					{ "ВПКЛ", new List<string>() { "17" } },
					{ "АНМ", new List<string>() { "18" } },
					{ "ВЖАН", new List<string>() { "18" } },
					{ "ВПАН", new List<string>() { "18" } },
					{ "САР", new List<string>() { "19" } },
					{ "ВЖАР", new List<string>() { "19" } },
					{ "ВПАР", new List<string>() { "19" } },
					{ "МС", new List<string>() { "20" } },
					{ "ВЖМС", new List<string>() { "20" } },
					{ "ВПМС", new List<string>() { "20" } },
					{ "КВ", new List<string>() { "21" } },
					{ "ВЖКВ", new List<string>() { "21" } },
					{ "ВПКВ", new List<string>() { "21" } },
					{ "ЭКБ", new List<string>() { "22" } },
					{ "ВЖЭК", new List<string>() { "22" } },
					{ "ВПЭК", new List<string>() { "22" } },
					{ "ИНТЦ", new List<string>() { "23" } },
					{ "ВЖТЦ", new List<string>() { "23" } },
					{ "ВПТЦ", new List<string>() { "23" } },
					{ "ОВЭД", new List<string>() { "24" } },
					{ "ВЖОВ", new List<string>() { "24" } },
					{ "ВПОВ", new List<string>() { "24" } },
					{ "ОСТ", new List<string>() { "25" } },
					{ "ВЖОС", new List<string>() { "25" } },
					{ "ВПОС", new List<string>() { "25" } },
					{ "СТУД", new List<string>() { "26" } },
					{ "ВЖСТ", new List<string>() { "26" } },
					{ "ВПСТ", new List<string>() { "26" } },
					{ "ПРОМ", new List<string>() { "27" } },
					{ "ВЖПР", new List<string>() { "27" } },
					{ "ВППР", new List<string>() { "27" } },
					{ "НТ", new List<string>() { "28" } },
					{ "ВЖНТ", new List<string>() { "28" } },
					{ "ВПНТ", new List<string>() { "28" } },
					{ "ЦРО", new List<string>() { "29" } },
					{ "ВЖЦР", new List<string>() { "29" } },
					{ "ВПЦР", new List<string>() { "29" } },
					{ "ПО", new List<string>() { "30" } },
					{ "ВЖПО", new List<string>() { "30" } },
					{ "ВППО", new List<string>() { "30" } },
					{ "ТЕХ", new List<string>() { "31" } },
					{ "ВЖТХ", new List<string>() { "31" } },
					{ "ВПТХ", new List<string>() { "31" } },
					{ "МД", new List<string>() { "01" } },
					{ "НВ", new List<string>() { "" } },
				};
			}

			// aYear plays no part in the lookup; only aMainCode selects the entry.
			List<string> rResult = Stuff.GetValueDef(fDict_MainRateToRateCode2025, aMainCode);

			// Any null from the lookup becomes a fresh empty list, so callers never receive null
			// from this method.
			if (rResult == null)
			{ return new List<string>() { }; }

			return rResult;
		}

		#endregion ConvertMainRateToRateCode

		#region GetRsvRateValueByTariffCode

		/// <summary>
		/// Covers only codes outside the switch below; filled on the first call that gets past the
		/// switch.
		/// </summary>
		static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2025_LowRate = null;

		//--

		public static void GetRsvRateValueByTariffCode2025(string aTariffCode, int aYear, out decimal rLowRate, out decimal rOverRate)
		{
			// Тарифы (кроме трудных - 01; обязательно добавлены - 06, 13, 20, 22, 24, 30, 31; кроме индивидуальных - 19, 21)
			switch (aTariffCode)
			{
				// Codes handled here return before the table is touched and set both rates. Only
				// "01" has two different values: 0.30 below the limit and 0.151 above it. The
				// other cases return equal values.
				case "01":
					rLowRate = 0.30M;
					rOverRate = 0.151M;
					return;
				case "06":
					rLowRate = 0.076M;
					rOverRate = 0.076M;
					return;
				case "13":
					rLowRate = 0.15M;
					rOverRate = 0.15M;
					return;
				case "20":
					rLowRate = 0.15M;
					rOverRate = 0.15M;
					return;
				case "22":
					rLowRate = 0.076M;
					rOverRate = 0.076M;
					return;
				case "24":
					rLowRate = 0.15M;
					rOverRate = 0.15M;
					return;
				case "30":
					rLowRate = 0.076M;
					rOverRate = 0.076M;
					return;
				case "31":
					rLowRate = 0.15M;
					rOverRate = 0.15M;
					return;
			}

			//--

			if (fDict_GetRsvRateValueByTariffCode2025_LowRate == null)
			{
				// Holds the two-digit tariffs not matched by the switch, plus the twelve
				// three-digit codes from GetReasonAndClassFor322Code, whose rates step down from
				// 0.09 for "110" to 0.02 for "131" and "231".
				fDict_GetRsvRateValueByTariffCode2025_LowRate = new Dictionary<string, decimal>() {
						{ "07", 0M }, // 457
						{ "10", 0.076M },
						{ "11", 0.076M },
						{ "14", 0.076M },
						{ "15", 0.076M },
						{ "16", 0.076M },
						{ "17", 0.076M },
						{ "18", 0.076M },
						{ "19", 0M }, //1 0 будет считаться 458 вовод суммы. если 0 то 459 о том что индивидуального тарифа нет
						{ "21", 0M }, //1 0 будет считаться 461 вовод суммы. если 0 то 462 о том что индивидуального тарифа нет
						{ "23", 0.076M },
						{ "25", 0.076M },
						{ "26", 0.076M },
						{ "27", 0.076M },
						{ "28", 0.076M },
						{ "29", 0.076M },
						{ "110", 0.09M },
						{ "120", 0.06M },
						{ "140", 0.08M },
						{ "240", 0.08M },
						{ "134", 0.07M },
						{ "234", 0.07M },
						{ "133", 0.06M },
						{ "233", 0.06M },
						{ "132", 0.04M },
						{ "232", 0.04M },
						{ "131", 0.02M },
						{ "231", 0.02M },
					};
			}

			// The value passed as the fallback is -1, unlike the 0 stored for "07", "19" and "21",
			// so the two cases remain distinguishable. For example, "134" yields 0.07.
			rLowRate = Stuff.GetValueDef(fDict_GetRsvRateValueByTariffCode2025_LowRate, aTariffCode, -1M);

			// Every code resolved through the table gets an over rate of 0, whether or not it was
			// found.
			rOverRate = 0M;
			return;

		}

		#endregion GetRsvRateValueByTariffCode

		#region Get322 / GetTariffCode

		/// <summary>
		/// Returns true only for the twelve listed codes. On false, both outputs stay null, because
		/// they are cleared before any check.
		/// </summary>
		public static bool GetReasonAndClassFor322Code(string aCode, out string rReason, out string rClass)
		{
			rReason = null;
			rClass = null;

			// Guards against null or empty input before the switch and reports it the same way as
			// an unknown code.
			if (aCode.IsNullOrEmpty())
			{ return false; } // нет

			switch (aCode)
			{
				// Reasons "1" and "2" carry no class, so rClass is null even though the call
				// succeeds.
				case "110": rReason = "1"; rClass = null; return true; // ранний
				case "120": rReason = "2"; rClass = null; return true; // выслуга
				case "140": rReason = "3"; rClass = "1"; return true; // вред кл.1
				case "240": rReason = "4"; rClass = "1"; return true; // север кл.1

				case "134": rReason = "3"; rClass = "2"; return true; // вред кл.2
				case "234": rReason = "4"; rClass = "2"; return true; // север кл.2

				case "133": rReason = "3"; rClass = "3"; return true; // вред кл.3
				case "233": rReason = "4"; rClass = "3"; return true; // север кл.3

				case "132": rReason = "3"; rClass = "4"; return true; // вред кл.4
				case "232": rReason = "4"; rClass = "4"; return true; // север кл.4

				case "131": rReason = "3"; rClass = "5"; return true; // вред кл.5
				case "231": rReason = "4"; rClass = "5"; return true; // север кл.5

				default: return false; // возможно не этот случай?
			}
		}

		//--

		public static string Get322TariffCodeByReasonAndClass(string aReason, string aClass)
		{
			if (aReason.IsNullOrEmpty())
			{ return null; }

			switch (aReason)
			{
				// Reasons "1" and "2" ignore aClass entirely, so ("1", "9") still gives "110".
				case "1": return "110";
				case "2": return "120";
				// Reason "3" pairs with the 13x codes and reason "4" with the 2xx codes. A class
				// outside "1"–"5" falls out of the inner switch to the break and ends at the final
				// null.
				case "3":
				{
					if (aClass.IsNullOrEmpty())
					{ return null; }

					switch (aClass)
					{
						case "1": return "140";
						case "2": return "134";
						case "3": return "133";
						case "4": return "132";
						case "5": return "131";
					}
				}
				break;
				case "4":
				{
					if (aClass.IsNullOrEmpty())
					{ return null; }

					switch (aClass)
					{
						case "1": return "240";
						case "2": return "234";
						case "3": return "233";
						case "4": return "232";
						case "5": return "231";
					}
				}
				break;
			}

			// Reached for an unknown reason, or for reason "3" or "4" with an unmatched class.
			return null; // возможно не этот случай?
		}

		#endregion Get322 / GetTariffCode

		#region Top

		/// <summary>
		/// Returns the flat rate used for estimates.
		/// </summary>
		public static decimal GetTopEstimateRate(int aYear)
		{
			// The cut-off is inclusive: 2023 and every later year give 0.30, the same as the "01"
			// low rate, while 2022 gives 0.22.
			if (aYear >= 2023)
			{ return 0.30M; }

			return 0.22M; // старый тариф - может еще кто-то использует?
		}

		#endregion Top

	}
}
