/*
 * Maps the licensing enums (key class, main type, binding type, subtype) to Russian display names
 * and to the string tokens used in license data. Display names come from public dictionaries read
 * through GetValueDef, and short subtype names fall back to the full names. The token converters
 * work in pairs: one turns an enum into its token and the other parses the token back. Undefined
 * and unknown inputs are kept out of the token text so they read back as Undefined.
 */
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Solver.LicsCommon
{
	//////////////////////////////////////////////////////////////////////////////////////////////////////
	public static class SolvDicts {
		/// <summary>
		/// Each enum has a full-name table, and key classes and subtypes also have a short-name
		/// table. The fields are readonly only as references, so callers can still add or change
		/// entries, and every lookup below sees those changes.
		/// </summary>
		public static readonly Dictionary<SolvKeyClass, string> KeyClasses =new Dictionary<SolvKeyClass, string> {
			{ SolvKeyClass.Undefined,	"(отсутствует)"},
			{ SolvKeyClass.DebugKey,	"Отладочные ключи разработчиков"},
			{ SolvKeyClass.FightKey,	"Боевые ключи"},
			{ SolvKeyClass.BigKtrKey,	"Ключи для крупных контрактов"}
		};
		//--
		public static readonly Dictionary<SolvKeyClass, string> KeyClassesShort =new Dictionary<SolvKeyClass, string> {
			{ SolvKeyClass.Undefined,	"(нет)"},
			{ SolvKeyClass.DebugKey,	"Отладочный"},
			{ SolvKeyClass.FightKey,	"Боевой"},
			{ SolvKeyClass.BigKtrKey,	"Крупный контракт"}
		};
		//--
		public static readonly Dictionary<SolvMainType, string> MainTypes =new Dictionary<SolvMainType, string> {
			{ SolvMainType.Undefined,		"(отсутствует)"},
			{ SolvMainType.Imns,			"Отчетность в ФНС"},
			{ SolvMainType.IndPfr,			"РСВ, НДФЛ и отчетность в СФР/ПФР"},
			{ SolvMainType.PermSystem,		"Модуль разграничения прав доступа"},
			{ SolvMainType.Fuoks,			"Формирование уведомлений о контролируемых сделках"},
			{ SolvMainType.BigNds,			"НДС (доп. лицензия)"},
			{ SolvMainType.BigProfit,		"Прибыль и расчет налогов с выплат иностранным организациям"},
			{ SolvMainType.Ofr,				"Отчетность ОФР"},
			{ SolvMainType.Taxmon,			"Документы для налогового мониторинга"}
		};
		//--
		public static readonly Dictionary<SolvBindType, string> BindTypes =new Dictionary<SolvBindType, string> {
			{ SolvBindType.Undefined,	"(отсутствует)"},
			//
			{ SolvBindType.Inn_Kpp,		"по ИНН и КПП"},
			{ SolvBindType.Inn_ASCount,	"по ИНН (множественная)"},
			{ SolvBindType.Inn_Imns,	"по ИНН и коду ИФНС"},
			{ SolvBindType.Inn,			"по ИНН"},
			{ SolvBindType.Inn_Giin,	"по ИНН и GIIN"},
			//
			//Далее привязки по серийному номеру - имеют отношение к методике продления ключей с помощью перезаписи аппаратного ключа
			{ SolvBindType.DbSerial,	"по номеру БД"},
			{ SolvBindType.HwSerial,	"по коду оборудования"}
		};
		//--
		public static readonly Dictionary<SolvSubType, string> AllSubTypes =new Dictionary<SolvSubType, string> {
			{ SolvSubType.Undefined,					"(отсутствует)"},
			//--	Imns
			{ SolvSubType.ImnsClasik,					"Организация, применяющая ОСНО"},
			{ SolvSubType.ImnsUsn,						"Организация, применяющая УСНО"},
			{ SolvSubType.ImnsKredit,					"Кредитная организация"},
			{ SolvSubType.ImnsStrahovaya,				"Страховая организация"},
			{ SolvSubType.ImnsBudzetnaya,				"Бюджетная организация"},
			{ SolvSubType.ImnsInn,						"Представительство иностранной организации"},
			{ SolvSubType.ImnsUsnNpfond,				"Негосударственный пенсионный фонд"},
			{ SolvSubType.ImnsIndivid,					"Индивидуальный предприниматель"},
			//--	BigNds
			{ SolvSubType.BigNdsLite,					"НДС-ПЛЮС"},
			{ SolvSubType.BigNdsProf,					"НДС-ПРОФ"},
			{ SolvSubType.BigNdsPremium,				"НДС-Премиум"},
			{ SolvSubType.BigNdsBigData,				"НДС-Big Data"},
			//--	BigProfit
			{ SolvSubType.BigProfitLite,				"Прибыль-Лайт"},
			{ SolvSubType.BigProfitStandart,			"Прибыль-Стандарт"},
			{ SolvSubType.BigProfitProf,				"Прибыль-Проф"},
			//--	Ofr
			{ SolvSubType.OfrStart,						"ОЭСР: СТАРТ"},
			{ SolvSubType.OfrNominal,					"ОЭСР: НОМИНАЛ"},
			{ SolvSubType.OfrProf,						"ОЭСР: ПРОФ"},
			{ SolvSubType.OfrBigData,					"ОЭСР: Big Data"},
			{ SolvSubType.OfrImportLicense,				"ОЭСР: Импорт из интерфейсных таблиц"},
			//--	Taxmon (FATCA)
			{ SolvSubType.Fatca8966Start,				"FATCA 8966: СТАРТ"},
			{ SolvSubType.Fatca8966Nominal,				"FATCA 8966: НОМИНАЛ"},
			{ SolvSubType.Fatca8966Prof,				"FATCA 8966: ПРОФ"},
			{ SolvSubType.Fatca8966BigData,				"FATCA 8966: Big Data"},
			{ SolvSubType.Fatca173,						"FATCA 8966: 173-ФЗ"},
			{ SolvSubType.Fatca8966ImportLicense,		"FATCA 8966: Импорт из интерфейсных таблиц"},
			//--	IndPfr
			{ SolvSubType.IndPfrStart,					"Старт"},
			{ SolvSubType.IndPfrPlus,					"Плюс"},
			{ SolvSubType.IndPfrProf,					"Проф"},
			{ SolvSubType.IndPfrPremium,				"Премиум"}
		};
		//--
		public static readonly Dictionary<SolvSubType, string> ShortSubTypes =new Dictionary<SolvSubType, string> {
			{ SolvSubType.Undefined,					"-"},
			//--	Imns
			{ SolvSubType.ImnsClasik,					"ОСНО"},
			{ SolvSubType.ImnsUsn,						"УСНО"},
			{ SolvSubType.ImnsKredit,					"Кредитная орг."},
			{ SolvSubType.ImnsStrahovaya,				"Страховая орг."},
			{ SolvSubType.ImnsBudzetnaya,				"Бюджетная орг."},
			{ SolvSubType.ImnsInn,						"Иностр. орг."},
			{ SolvSubType.ImnsUsnNpfond,				"НПФ"},
			{ SolvSubType.ImnsIndivid,					"ИП"},
			//--	BigNds
			{ SolvSubType.BigNdsLite,					"НДС-ПЛЮС"},
			{ SolvSubType.BigNdsProf,					"НДС-ПРОФ"},
			{ SolvSubType.BigNdsPremium,				"НДС-Премиум"},
			{ SolvSubType.BigNdsBigData,				"НДС-Big Data"},
			//--	BigProfit
			{ SolvSubType.BigProfitLite,				"Прибыль-Лайт"},
			{ SolvSubType.BigProfitStandart,			"Прибыль-Стандарт"},
			{ SolvSubType.BigProfitProf,				"Прибыль-Проф"},
			//--	Ofr
			{ SolvSubType.OfrStart,						"ОЭСР: СТАРТ"},
			{ SolvSubType.OfrNominal,					"ОЭСР: НОМИНАЛ"},
			{ SolvSubType.OfrProf,						"ОЭСР: ПРОФ"},
			{ SolvSubType.OfrBigData,					"ОЭСР: Big Data"},
			{ SolvSubType.OfrImportLicense,				"ОЭСР: Импорт инт. таблиц"},
			//--	Taxmon
			{ SolvSubType.Fatca8966Start,				"FATCA 8966: СТАРТ"},
			{ SolvSubType.Fatca8966Nominal,				"FATCA 8966: НОМИНАЛ"},
			{ SolvSubType.Fatca8966Prof,				"FATCA 8966: ПРОФ"},
			{ SolvSubType.Fatca8966BigData,				"FATCA 8966: Big Data"},
			{ SolvSubType.Fatca173,						"FATCA 8966: 173-ФЗ"},
			{ SolvSubType.Fatca8966ImportLicense,		"FATCA 8966: Импорт инт. таблиц"}
		};

		//------------------------------------------------------------------------//
		//--	public Print methods
		//------------------------------------------------------------------------//

		public static string GetMainTypeName(SolvMainType aValue) {
			// Undefined has its own entry, "(отсутствует)", so it gets a printable name rather
			// than going through the missing-key path of GetValueDef.
			return MainTypes.GetValueDef(aValue);
		}
		//--
		public static string GetSubTypeName(SolvSubType aValue) {
			return AllSubTypes.GetValueDef(aValue);
		}
		//--
		public static string GetShortSubTypeName(SolvSubType aValue) {
			// ShortSubTypes has no IndPfr entries, so IndPfrStart and the other IndPfr subtypes
			// reach the full-name lookup below whenever GetValueDef yields null for a missing key.
			string res =ShortSubTypes.GetValueDef(aValue);
			if (res!=null)	//Не null позволяет задавать сокращения "" или "-".
				return res;
			// Fallback to the full name, so a subtype without a short form still prints, for
			// example IndPfrPlus gives "Плюс".
			return AllSubTypes.GetValueDef(aValue);
		}
		//--
		public static string GetKeyClassName(SolvKeyClass aValue, bool aShort =false) {
			// aShort only picks the table. Both tables have the same four keys, so a value found
			// in one is also found in the other.
			return aShort ? KeyClassesShort.GetValueDef(aValue) : KeyClasses.GetValueDef(aValue);
		}
		//--
		public static string GetSubTypeNamesSentence(SolvSubType aValue1, SolvSubType aValue2 =SolvSubType.Undefined,
		                                             SolvSubType aValue3 =SolvSubType.Undefined,
		                                             SolvSubType aValue4 =SolvSubType.Undefined,
		                                             SolvSubType aValue5 =SolvSubType.Undefined)
		{
			// The checks run from the last argument down, so the highest argument that is not
			// Undefined sets how many names are joined. Earlier Undefined arguments are still
			// printed with their own name "(отсутствует)". For example, (ImnsUsn, Undefined,
			// ImnsKredit) yields three quoted names with "(отсутствует)" in the middle.
			if (aValue5!=SolvSubType.Undefined)
				return $"\"{GetSubTypeName(aValue1)}\", \"{GetSubTypeName(aValue2)}\", \"{GetSubTypeName(aValue3)}\","
				     + $" \"{GetSubTypeName(aValue4)}\" или \"{GetSubTypeName(aValue5)}\"";
			if (aValue4!=SolvSubType.Undefined)
				return $"\"{GetSubTypeName(aValue1)}\", \"{GetSubTypeName(aValue2)}\", \"{GetSubTypeName(aValue3)}\" или \"{GetSubTypeName(aValue4)}\"";
			if (aValue3!=SolvSubType.Undefined)
				return $"\"{GetSubTypeName(aValue1)}\", \"{GetSubTypeName(aValue2)}\" или \"{GetSubTypeName(aValue3)}\"";
			// Two values give "\"A\" или \"B\"". The last two names are joined by "или" and any
			// earlier ones by commas.
			if (aValue2!=SolvSubType.Undefined)
				return $"\"{GetSubTypeName(aValue1)}\" или \"{GetSubTypeName(aValue2)}\"";
			// A single argument, or one followed only by Undefined, gives just the quoted full
			// name, and this includes "(отсутствует)" when aValue1 is Undefined.
			return $"\"{GetSubTypeName(aValue1)}\"";
		}

		//--------------------------------------------------------//
		//--	Converters enums to strings
		//--------------------------------------------------------//

		//--
		public static string BindTypeToToken(SolvBindType aValue) {
			// Each token is spelled exactly like its enum member name. Undefined and any value not
			// listed here give null, so callers writing tokens must handle a null result.
			switch (aValue) {
				case SolvBindType.Inn_Kpp:			return "Inn_Kpp";
				case SolvBindType.Inn_ASCount:		return "Inn_ASCount";
				case SolvBindType.Inn_Imns:			return "Inn_Imns";
				case SolvBindType.Inn:				return "Inn";
				case SolvBindType.Inn_Giin:			return "Inn_Giin";
				case SolvBindType.DbSerial:				return "DbSerial";
				case SolvBindType.HwSerial:			return "HwSerial";
				default:							return null;
			}
		}
		//--
		public static SolvBindType TokenToBindType(string aValue) {
			// Empty input is turned into Undefined before the switch, so Undefined survives a
			// round trip: BindTypeToToken gives null, and this method reads it back as Undefined.
			if (aValue.IsNullOrEmpty())
				return SolvBindType.Undefined;
			// The match is exact and case-sensitive, so "inn" or " Inn" does not match. Any
			// unknown token gives Undefined and raises no error, which means a typo in stored data
			// cannot be told apart from a missing binding.
			switch (aValue) {
				case "Inn_Kpp":			return SolvBindType.Inn_Kpp;
				case "Inn_ASCount":		return SolvBindType.Inn_ASCount;
				case "Inn_Imns":		return SolvBindType.Inn_Imns;
				case "Inn":				return SolvBindType.Inn;
				case "Inn_Giin":		return SolvBindType.Inn_Giin;
				case "DbSerial":			return SolvBindType.DbSerial;
				case "HwSerial":		return SolvBindType.HwSerial;
				default:				return SolvBindType.Undefined;
			}
		}
		//--
		public static string MainTypeToToken(SolvMainType aValue) {
			// Works like BindTypeToToken. The tokens match the member names, and Undefined or any
			// unlisted value returns null.
			switch (aValue) {
				case SolvMainType.Imns:			return "Imns";
				case SolvMainType.IndPfr:		return "IndPfr";
				case SolvMainType.PermSystem:	return "PermSystem";
				case SolvMainType.Fuoks:		return "Fuoks";
				case SolvMainType.BigNds:		return "BigNds";
				case SolvMainType.BigProfit:	return "BigProfit";
				case SolvMainType.Ofr:			return "Ofr";
				case SolvMainType.Taxmon:		return "Taxmon";
				default:						return null;
			}
		}
		//--
		public static SolvMainType TokenToMainType(string aValue) {
			// Null or empty input gives Undefined here, matching the null that MainTypeToToken
			// returns for Undefined.
			if (aValue.IsNullOrEmpty())
				return SolvMainType.Undefined;
			// This is the exact inverse of MainTypeToToken for its eight listed tokens. Any other
			// string, including a differently cased one, gives Undefined.
			switch (aValue) {
				case "Imns":			return SolvMainType.Imns;
				case "IndPfr":			return SolvMainType.IndPfr;
				case "PermSystem":		return SolvMainType.PermSystem;
				case "Fuoks":			return SolvMainType.Fuoks;
				case "BigNds":			return SolvMainType.BigNds;
				case "BigProfit":		return SolvMainType.BigProfit;
				case "Ofr":				return SolvMainType.Ofr;
				case "Taxmon":			return SolvMainType.Taxmon;
				default:				return SolvMainType.Undefined;
			}
		}
	}
}
