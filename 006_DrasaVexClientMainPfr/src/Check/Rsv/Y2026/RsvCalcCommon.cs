/*
 * Static lookups for the 2026 RSV calculation. They map an aggregated rate code to its tariff
 * codes, give the rate fractions for a tariff code, convert between section 3.2.2 tariff codes and
 * a reason/class pair in both directions, and give a top rate by year. The two dictionary-based
 * lookups build their tables on the first call and keep them in static fields shared by every
 * later call. The two 3.2.2 converters cover the same twelve codes and invert each other, and none
 * of the methods calls another.
 */
using System.Collections.Generic;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{
	/// <summary> Хелпер по расчёту РСВ-1(4) </summary>
	internal class RsvCalcCommon
	{
		#region Операции с базой: Конвертация/получение ставок и пр.

		/// <summary> Преобразовать укрупнённую тарифную ставку в список исходных тарифных кодов </summary>
		static private Dictionary<string, List<string>> fDict_MainRateToRateCode2026 = null;
		/// <summary>
		/// Maps an aggregated code to the tariff codes it stands for. Each base code and its ВЖ and
		/// ВП variants share one target, so НР, ВЖНР and ВПНР all give "01".
		/// </summary>
		public static List<string> ConvertMainRateToRateCode2026(string aMainCode, int aYear)
		{
			if (fDict_MainRateToRateCode2026 == null)
			{
				// The АСБ group is the only one that expands to two codes, "10" and "11". "НВ"
				// gives a list holding one empty string, not an empty list.
				fDict_MainRateToRateCode2026 = new Dictionary<string, List<string>>
				{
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

					{ "ПВ", new List<string>() { "32" } },
					{ "ВЖПВ", new List<string>() { "32" } },
					{ "ВППВ", new List<string>() { "32" } },

					{ "МД", new List<string>() { "01" } },
					{ "НВ", new List<string>() { "" } },
				};
			}

			// An unknown code yields a fresh empty list, so callers never get null; for example
			// "АСБ" gives ["10","11"], while an unlisted code gives [].
			return fDict_MainRateToRateCode2026.GetValueDef(aMainCode) ?? new List<string>();
		}

		/// <summary> Получить локальное значение ставки РСВ </summary>
		static private Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2026_LowRate = null;
		/// <summary>
		/// rLowRate is the rate up to the base limit and rOverRate the rate above it. Codes in the
		/// switch set both values and return at once. Every other code falls through to the
		/// dictionary and gets an over-limit rate of 0.
		/// </summary>
		public static void GetRsvRateValueByTariffCode2026(
			string aTariffCode, int aYear, out decimal rLowRate, out decimal rOverRate)
		{
			switch (aTariffCode)
			{
				// Ставки РСВ в порядке ОП и ЗП
				case "01":
					// For example, "01" gives 0.30 below the limit and 0.151 above it.
					rLowRate = 0.30m; rOverRate = 0.151m; return;
				case "06":
					rLowRate = 0.15m; rOverRate = 0.076m; return;
				case "13":
				case "20":
				case "24":
					rLowRate = 0.15m; rOverRate = 0.15m; return;
				case "30":
					rLowRate = 0.076m; rOverRate = 0.076m; return;
				case "31":
				case "32":
					rLowRate = 0.15m; rOverRate = 0.15m; return;
			}

			// The table is filled only on the first call that misses the switch, and reused
			// afterwards.
			if (fDict_GetRsvRateValueByTariffCode2026_LowRate == null)
			{
				// Ставки РСВ. Если ОП = ЗП, только одно значение
				fDict_GetRsvRateValueByTariffCode2026_LowRate = new Dictionary<string, decimal>()
				{
					{ "07", 0m },
					{ "10", 0.076m }, { "11", 0.076m }, { "14", 0.076m }, { "15", 0.076m },
					{ "16", 0.076m }, { "17", 0.076m }, { "18", 0.076m }, { "19", 0m },
					{ "21", 0m }, { "22", 0.076m }, { "23", 0.076m }, { "25", 0.076m },
					{ "26", 0.076m }, { "27", 0.076m }, { "28", 0.076m }, { "29", 0.076m },

					{ "110", 0.09m }, { "120", 0.06m },
					{ "140", 0.08m }, { "240", 0.08m },
					{ "134", 0.07m }, { "234", 0.07m },
					{ "133", 0.06m }, { "233", 0.06m },
					{ "132", 0.04m }, { "232", 0.04m },
					{ "131", 0.02m }, { "231", 0.02m },
				};
			}

			// -1 marks a code found in neither the switch nor the table, which keeps it apart from
			// codes whose rate really is 0, such as "07", "19" and "21". For example "10" gives
			// 0.076 and 0, while "99" gives -1 and 0.
			rLowRate = fDict_GetRsvRateValueByTariffCode2026_LowRate.GetValueDef(aTariffCode, -1m);
			rOverRate = 0m;
		}
		#endregion


		#region Операции с тарифными кодами для раздела 3.2.2

		/// <summary> Определить Причину и Класс условий по тарифному коду РСВ (ОП) </summary>
		public static bool GetReasonAndClassFor322Code(string aCode, out string rReason, out string rClass)
		{
			// Both outputs are cleared first, so every false return leaves them null.
			rReason = null;
			rClass = null;
			if (aCode.IsNullOrEmpty()) { return false; }
			switch (aCode)
			{
				// Reasons 1 and 2 carry no working-conditions class.
				case "110": rReason = "1"; rClass = null; return true;
				case "120": rReason = "2"; rClass = null; return true;

				// For reasons 3 and 4 the first digit sets the reason (1→3, 2→4) and the class
				// grows as the last two digits fall. For example "140" is class 1 and "131" is
				// class 5, so "233" gives reason 4 with class 3.
				case "140": rReason = "3"; rClass = "1"; return true;
				case "240": rReason = "4"; rClass = "1"; return true;

				case "134": rReason = "3"; rClass = "2"; return true;
				case "234": rReason = "4"; rClass = "2"; return true;

				case "133": rReason = "3"; rClass = "3"; return true;
				case "233": rReason = "4"; rClass = "3"; return true;

				case "132": rReason = "3"; rClass = "4"; return true;
				case "232": rReason = "4"; rClass = "4"; return true;

				case "131": rReason = "3"; rClass = "5"; return true;
				case "231": rReason = "4"; rClass = "5"; return true;
			}

			return false;
		}

		/// <summary> Получить тарифные коды по Причине и Классу условий для РСВ (ОП) </summary>
		public static string Get322TariffCodeByReasonAndClass(string aReason, string aClass)
		{
			// This is the inverse of GetReasonAndClassFor322Code; for example reason "3" with
			// class "2" gives "134".
			if (aReason.IsNullOrEmpty()) { return null; }
			switch (aReason)
			{
				// Reasons 1 and 2 ignore aClass entirely, so any class value still yields "110" or
				// "120".
				case "1": return "110";
				case "2": return "120";

				case "3":
					// Reasons 3 and 4 need a class; a missing class gives null.
					if (aClass.IsNullOrEmpty()) { return null; }
					switch (aClass)
					{
						case "1": return "140";
						case "2": return "134";
						case "3": return "133";
						case "4": return "132";
						case "5": return "131";
					}
					// A class outside 1–5 breaks out here and ends at the final null.
					break;

				case "4":
					if (aClass.IsNullOrEmpty()) { return null; }
					switch (aClass)
					{
						case "1": return "240";
						case "2": return "234";
						case "3": return "233";
						case "4": return "232";
						case "5": return "231";
					}
					break;
			}
			// This is also the result for any reason other than 1–4.
			return null;
		}
		#endregion


		#region Вспомогательные функции

		/// <summary> Получить предельную ставку для расчёта страховых взносов </summary>
		public static decimal GetTopEstimateRate(int aYear)
		{
			// Years from 2023 onward give 0.30, earlier years 0.22; for example 2026 gives 0.30
			// and 2022 gives 0.22.
			if (aYear >= 2023) { return 0.30m; }
			return 0.22m;
		}
		#endregion
	}
}
