/*
 * Maps licence-key enumerations to display names and to text tokens. Six static dictionaries hold
 * full captions for key classes, main types, binding types and subtypes, plus short captions for
 * key classes and subtypes. The Get...Name methods read them through Stuff.GetValueDef, and the
 * short subtype lookup falls back to the full table. Two pairs of switch-based methods convert
 * binding and main types to string tokens and back, where Unknown on one side matches null or
 * empty on the other.
 */
using DrasaVex.CoreLib;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Solver.LicsCommon {
	/// <summary>
	/// Полные и краткие имена всяческих типов и подтипов
	/// </summary>
	public static class SolvDicts {
		/// <summary>
		/// Includes Unknown, so an unset key class still has a caption.
		/// </summary>
		public static readonly Dictionary<SolvKeyClass, string> KeyClasses = new Dictionary<SolvKeyClass, string> {
			{ SolvKeyClass.Unknown, "(отсутствует)" },
			{ SolvKeyClass.Debug, "Отладочные ключи разработчиков" },
			{ SolvKeyClass.Circulation, "Боевые ключи" },
			{ SolvKeyClass.Big, "Ключи для крупных контрактов" },
		};

		/// <summary>
		/// Short counterpart of KeyClasses with the same four keys; GetKeyClassName uses it when
		/// aShort is true.
		/// </summary>
		public static readonly Dictionary<SolvKeyClass, string> KeyClassesShort = new Dictionary<SolvKeyClass, string> {
			{ SolvKeyClass.Unknown, "(нет)" },
			{ SolvKeyClass.Debug, "Отладочный" },
			{ SolvKeyClass.Circulation, "Боевой" },
			{ SolvKeyClass.Big, "Крупный контракт" },
		};

		/// <summary>
		/// The token methods below cover every member listed here except Unknown, which has a
		/// caption but no token.
		/// </summary>
		public static readonly Dictionary<SolvMainType, string> MainTypes = new Dictionary<SolvMainType, string> {
			{ SolvMainType.Unknown, "(отсутствует)" },
			{ SolvMainType.Imns, "Отчетность в ФНС" },
			{ SolvMainType.IndPfr, "РСВ, НДФЛ и отчетность в СФР/ПФР" },
			{ SolvMainType.PermSystem, "Модуль разграничения прав доступа" },
			{ SolvMainType.Fuoks, "Формирование уведомлений о контролируемых сделках" },
			{ SolvMainType.BigNds, "НДС (доп. лицензия)" },
			{ SolvMainType.BigProfit, "Прибыль и расчет налогов с выплат иностранным организациям" },
			{ SolvMainType.Ofr, "Отчетность ОФР" },
			{ SolvMainType.Taxmon, "Документы для налогового мониторинга" },
		};

		/// <summary>
		/// Every key except Unknown also has a token in BindTypeToToken.
		/// </summary>
		public static readonly Dictionary<SolvBindType, string> BindTypes = new Dictionary<SolvBindType, string> {
			{ SolvBindType.Unknown, "(отсутствует)" },
			{ SolvBindType.InnKpp, "по ИНН и КПП" },
			{ SolvBindType.InnMulty, "по ИНН (множественная)" },
			{ SolvBindType.InnImns, "по ИНН и коду ИФНС" },
			{ SolvBindType.Inn, "по ИНН" },
			{ SolvBindType.InnGiin, "по ИНН и GIIN" },
			{ SolvBindType.DbSerial, "по номеру БД" },
			{ SolvBindType.HwSerial, "по коду оборудования" },
		};

		/// <summary>
		/// Full subtype captions, grouped by product family. The four GrpWork subtypes appear only
		/// here and not in ShortSubTypes.
		/// </summary>
		public static readonly Dictionary<SolvSubType, string> AllSubTypes = new Dictionary<SolvSubType, string> {
			{ SolvSubType.Unknown, "(отсутствует)" },

			{ SolvSubType.IndOsno, "Организация, применяющая ОСНО" },
			{ SolvSubType.IndUsno, "Организация, применяющая УСНО" },
			{ SolvSubType.IndBank, "Кредитная организация" },
			{ SolvSubType.IndInsurance, "Страховая организация" },
			{ SolvSubType.IndBudget, "Бюджетная организация" },
			{ SolvSubType.IndForeign, "Представительство иностранной организации" },
			{ SolvSubType.IndPencheFond, "Негосударственный пенсионный фонд" },
			{ SolvSubType.IndIp, "Индивидуальный предприниматель" },

			{ SolvSubType.BigNdsPlus, "НДС-ПЛЮС" },
			{ SolvSubType.BigNdsPro, "НДС-ПРОФ" },
			{ SolvSubType.BigNdsPrem, "НДС-Премиум" },
			{ SolvSubType.BigNdsBigData, "НДС-Big Data" },

			{ SolvSubType.BigProfLight, "Прибыль-Лайт" },
			{ SolvSubType.BigProfNorm, "Прибыль-Стандарт" },
			{ SolvSubType.BigProfPro, "Прибыль-Проф" },

			{ SolvSubType.SfrStart, "ОЭСР: СТАРТ" },
			{ SolvSubType.SfrNominal, "ОЭСР: НОМИНАЛ" },
			{ SolvSubType.SfrPro, "ОЭСР: ПРОФ" },
			{ SolvSubType.SfrBigData, "ОЭСР: Big Data" },

			{ SolvSubType.SfrImpIntTables, "ОЭСР: Импорт из интерфейсных таблиц" },

			{ SolvSubType.FatcaStart, "FATCA 8966: СТАРТ" },
			{ SolvSubType.FatcaNominal, "FATCA 8966: НОМИНАЛ" },
			{ SolvSubType.FatcaPro, "FATCA 8966: ПРОФ" },
			{ SolvSubType.FatcaBigData, "FATCA 8966: Big Data" },
			{ SolvSubType.FatcaNf173, "FATCA 8966: 173-ФЗ" },

			{ SolvSubType.FatcaImpIntTables, "FATCA 8966: Импорт из интерфейсных таблиц" },

			{ SolvSubType.GrpWorkStart, "Старт" },
			{ SolvSubType.GrpWorkDoc, "Плюс" },
			{ SolvSubType.GrpWorkPro, "Проф" },
			{ SolvSubType.GrpWorkPre, "Премиум" },
		};

		/// <summary>
		/// Abbreviated captions; where abbreviating adds nothing, the full text is repeated.
		/// Subtypes missing from this table are handled by the fallback in GetShortSubTypeName.
		/// </summary>
		public static readonly Dictionary<SolvSubType, string> ShortSubTypes = new Dictionary<SolvSubType, string> {
			{ SolvSubType.Unknown, "-" },

			{ SolvSubType.IndOsno, "ОСНО" },
			{ SolvSubType.IndUsno, "УСНО" },
			{ SolvSubType.IndBank, "Кредитная орг." },
			{ SolvSubType.IndInsurance, "Страховая орг." },
			{ SolvSubType.IndBudget, "Бюджетная орг." },
			{ SolvSubType.IndForeign, "Иностр. орг." },
			{ SolvSubType.IndPencheFond, "НПФ" },
			{ SolvSubType.IndIp, "ИП" },

			{ SolvSubType.BigNdsPlus, "НДС-ПЛЮС" },
			{ SolvSubType.BigNdsPro, "НДС-ПРОФ" },
			{ SolvSubType.BigNdsPrem, "НДС-Премиум" },
			{ SolvSubType.BigNdsBigData, "НДС-Big Data" },

			{ SolvSubType.BigProfLight, "Прибыль-Лайт" },
			{ SolvSubType.BigProfNorm, "Прибыль-Стандарт" },
			{ SolvSubType.BigProfPro, "Прибыль-Проф" },

			{ SolvSubType.SfrStart, "ОЭСР: СТАРТ" },
			{ SolvSubType.SfrNominal, "ОЭСР: НОМИНАЛ" },
			{ SolvSubType.SfrPro, "ОЭСР: ПРОФ" },
			{ SolvSubType.SfrBigData, "ОЭСР: Big Data" },

			{ SolvSubType.SfrImpIntTables, "ОЭСР: Импорт инт. таблиц" },

			{ SolvSubType.FatcaStart, "FATCA 8966: СТАРТ" },
			{ SolvSubType.FatcaNominal, "FATCA 8966: НОМИНАЛ" },
			{ SolvSubType.FatcaPro, "FATCA 8966: ПРОФ" },
			{ SolvSubType.FatcaBigData, "FATCA 8966: Big Data" },
			{ SolvSubType.FatcaNf173, "FATCA 8966: 173-ФЗ" },

			{ SolvSubType.FatcaImpIntTables, "FATCA 8966: Импорт инт. таблиц" },
		};

		/// <summary>
		/// Thin lookup; what an absent key yields is decided by Stuff.GetValueDef.
		/// </summary>
		public static string GetMainTypeName(SolvMainType aValue) {
			return Stuff.GetValueDef(MainTypes, aValue);
		}

		public static string GetSubTypeName(SolvSubType aValue) {
			return Stuff.GetValueDef(AllSubTypes, aValue);
		}

		/// <summary>
		/// Looks in ShortSubTypes first and, only when that gives null, in AllSubTypes. For
		/// example, GrpWorkPro has no short entry, so if the first lookup yields null for it, the
		/// caption becomes "Проф".
		/// </summary>
		public static string GetShortSubTypeName(SolvSubType aValue) {
			string ss = Stuff.GetValueDef(ShortSubTypes, aValue);
			return ss != null ? ss : Stuff.GetValueDef(AllSubTypes, aValue);
		}

		/// <summary>
		/// For example, Debug gives "Отладочный" with aShort and "Отладочные ключи разработчиков"
		/// without it.
		/// </summary>
		public static string GetKeyClassName(SolvKeyClass aValue, bool aShort = false) {
			return aShort ? Stuff.GetValueDef(KeyClassesShort, aValue) : Stuff.GetValueDef(KeyClasses, aValue);
		}

		/// <summary>
		/// Builds a list of up to five full subtype names, each in double quotes, separated by
		/// commas, with "или" joining the last two. The count is set by the highest argument that
		/// is not Unknown. For example, (IndOsno, IndUsno) gives "Организация, применяющая ОСНО"
		/// или "Организация, применяющая УСНО".
		/// </summary>
		public static string GetSubTypeNamesSentence(SolvSubType aValue1, SolvSubType aValue2 = SolvSubType.Unknown,
															SolvSubType aValue3 = SolvSubType.Unknown, SolvSubType aValue4 = SolvSubType.Unknown,
															SolvSubType aValue5 = SolvSubType.Unknown) {
			// Branches are tested from the fifth argument down, so an Unknown between filled
			// arguments is not skipped. For example, (IndOsno, Unknown, IndIp) names all three,
			// with the middle one shown as "(отсутствует)".
			if (aValue5 != SolvSubType.Unknown) {
				return "\"" + GetSubTypeName(aValue1) + "\", \"" + GetSubTypeName(aValue2) + "\", \"" + GetSubTypeName(aValue3)
					+ "\", \"" + GetSubTypeName(aValue4) + "\" или \"" + GetSubTypeName(aValue5) + "\"";
			} else if (aValue4 != SolvSubType.Unknown) {
				return "\"" + GetSubTypeName(aValue1) + "\", \"" + GetSubTypeName(aValue2) + "\", \"" + GetSubTypeName(aValue3)
					+ "\" или \"" + GetSubTypeName(aValue4) + "\"";
			} else if (aValue3 != SolvSubType.Unknown) {
				return "\"" + GetSubTypeName(aValue1) + "\", \"" + GetSubTypeName(aValue2) + "\" или \"" + GetSubTypeName(aValue3) + "\"";
			} else if (aValue2 != SolvSubType.Unknown) {
				return "\"" + GetSubTypeName(aValue1) + "\" или \"" + GetSubTypeName(aValue2) + "\"";
			} else {
				return "\"" + GetSubTypeName(aValue1) + "\"";
			}
		}

		/// <summary>
		/// Unknown and any value not listed give null. TokenToBindType reverses each mapping, so a
		/// round trip such as InnMulty to "Inn_ASCount" and back returns the same member.
		/// </summary>
		public static string BindTypeToToken(SolvBindType aValue) {
			switch (aValue) {
				case SolvBindType.InnKpp: return "Inn_Kpp";
				case SolvBindType.InnMulty: return "Inn_ASCount";
				case SolvBindType.InnImns: return "Inn_Imns";
				case SolvBindType.Inn: return "Inn";
				case SolvBindType.InnGiin: return "Inn_Giin";
				case SolvBindType.DbSerial: return "DbSerial";
				case SolvBindType.HwSerial: return "HwSerial";
				default: return null;
			}
		}

		/// <summary>
		/// Null or empty input short-circuits to Unknown before the switch.
		/// </summary>
		public static SolvBindType TokenToBindType(string aValue) {
			if (aValue.IsNullOrEmpty()) {
				return SolvBindType.Unknown;
			}
			// Matching is exact and case-sensitive, so "inn_kpp" or a token with surrounding
			// spaces falls to Unknown.
			switch (aValue) {
				case "Inn_Kpp": return SolvBindType.InnKpp;
				case "Inn_ASCount": return SolvBindType.InnMulty;
				case "Inn_Imns": return SolvBindType.InnImns;
				case "Inn": return SolvBindType.Inn;
				case "Inn_Giin": return SolvBindType.InnGiin;
				case "DbSerial": return SolvBindType.DbSerial;
				case "HwSerial": return SolvBindType.HwSerial;
				default: return SolvBindType.Unknown;
			}
		}

		/// <summary>
		/// Each listed member maps to a token spelled like its own name; anything else maps to
		/// null.
		/// </summary>
		public static string MainTypeToToken(SolvMainType aValue) {
			switch (aValue) {
				case SolvMainType.Imns: return "Imns";
				case SolvMainType.IndPfr: return "IndPfr";
				case SolvMainType.PermSystem: return "PermSystem";
				case SolvMainType.Fuoks: return "Fuoks";
				case SolvMainType.BigNds: return "BigNds";
				case SolvMainType.BigProfit: return "BigProfit";
				case SolvMainType.Ofr: return "Ofr";
				case SolvMainType.Taxmon: return "Taxmon";
				default: return null;
			}
		}

		/// <summary>
		/// Inverse of MainTypeToToken with the same exact, case-sensitive matching; unrecognised,
		/// null or empty text gives Unknown.
		/// </summary>
		public static SolvMainType TokenToMainType(string aValue) {
			if (aValue.IsNullOrEmpty()) {
				return SolvMainType.Unknown;
			}
			switch (aValue) {
				case "Imns": return SolvMainType.Imns;
				case "IndPfr": return SolvMainType.IndPfr;
				case "PermSystem": return SolvMainType.PermSystem;
				case "Fuoks": return SolvMainType.Fuoks;
				case "BigNds": return SolvMainType.BigNds;
				case "BigProfit": return SolvMainType.BigProfit;
				case "Ofr": return SolvMainType.Ofr;
				case "Taxmon": return SolvMainType.Taxmon;
				default: return SolvMainType.Unknown;
			}
		}
	}
}
