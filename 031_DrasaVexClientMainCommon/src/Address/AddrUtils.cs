/*
 * Splits an address item into a name and a KLADR abbreviation written before or after it, and maps
 * spellings of an abbreviation to one canonical listed form. The static constructor fills four
 * case-insensitive lookups from the source list: two tries (abbreviation plus space, and space
 * plus abbreviation), a dictionary of listed names and a dictionary of dotted and undotted
 * synonyms. SplitAddressItem uses the tries, and GetCanonicalKladrAbbrev uses the dictionaries.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;


namespace DrasaVex.Client.Main.Common.Address
{
	#region Утилиты, связанные с адресами
	public static class AddrUtils
	{
		#region KLADR

		// Сокращения КЛАДР

		static string[] fSrcKladrAbbrevs = new string[] {
				"а/я", "аал", "автодорога", "аллея", "АО", "Аобл", "арбан", "аул",
				"балка", "берег", "б-р", "бугор", "бухта", "вал", "взв.", "влд.", "вн.тер. г.", "волость", "въезд",
				"высел", "г", "г.о.", "г.ф.з.", "городок", "гп", "гск", "д", "двлд.", "днп", "ДОМ", "дор", "дп",
				"ж/д_будка", "ж/д_казарм", "ж/д_оп", "ж/д_платф", "ж/д_пост", "ж/д_рзд", "ж/д_ст", "ж/р",
				"жилзона", "жилрайон", "жт",
				"заезд", "заимка", "зд.", "зона",
				"к.", "казарма", "канал", "кв-л", "км", "кольцо", "кордон", "коса", "кот.", "кп", "край",
				"линия", "лпх",
				"м", "м.р-н", "массив", "маяк", "мгстр.", "местность", "месторожд.",
				"мкр", "мост",
				"н/п", "наб", "нп",
				"обл", "округ", "ОНС", "остров",
				"п", "п/о", "п/р", "п/ст", "пав.", "парк", "пгт", "пер", "переезд", "п-к", "пл", "платф", "пл-ка",
				"погост", "полустанок", "порт", "починок",
				"пр-кт", "проезд", "промзона", "просек", "просека", "проселок", "проток", "проулок", "Респ", "рзд", "р-н", "рп", "ряд", "ряды",
				"с", "с/а", "с/мо", "с/о", "с/п", "с/с", "сад", "сзд.", "сквер", "сл", "снт", "соор.", "спуск", "ст", "стр", "ст-ца",
				"тер", "тер. ГСК", "тер. ДНО", "тер. ДНП", "тер. ДНТ", "тер. ДПК", "тер. ОНО", "тер. ОНП", "тер. ОНТ", "тер. ОПК",
				"тер. СНО", "тер. СНП", "тер. СНТ", "тер. СПК", "тер. ТСН", "тер.ф.х.",
				"тоннель", "тракт", "туп",
				"у", "ул", "ус.", "уч-к",
				"ф/х", "ферма", "х",
				"Чувашия",
				"ш",
				"ю."
		};

		/// <summary>
		/// Keys are an abbreviation plus a space, matched at the start of an item; values are
		/// canonical abbreviations.
		/// </summary>
		static Trie<string> fKladrAbbrs_AsPrefix = new Trie<string>(true, CharComparer.InvariantIgnoreCase);
		/// <summary>
		/// Keys are a space plus an abbreviation, matched at the end of an item; values are
		/// canonical abbreviations.
		/// </summary>
		static Trie<string> fKladrAbbrs_AsSuffix = new Trie<string>(false, CharComparer.InvariantIgnoreCase);
		/// <summary>
		/// Listed abbreviations are mapped to themselves, so a lookup in any case returns the
		/// listed casing, e.g. "дом" gives "ДОМ".
		/// </summary>
		static Dictionary<string, string> fKladrAbbrs_ByName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		static Dictionary<string, string> fKladrAbbrs_BySynonyms = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// Runs after the static field initializers, so the source list and the empty lookups exist
		/// when InitDicts fills them.
		/// </summary>
		static AddrUtils()
		{
			InitDicts();
		}

		// Отделить сокращение КЛАДР от имени. Если сокращения нет - вернуть null в rAbbrev.
		// Признаком отделенности сокращения является пробел. Если есть сокращение, пробел удаляется.
		// Напр., из "10-ый Пигмалионовский проезд" вернется "10-ый Пигмалионовский" и "проезд".
		public static bool SplitAddressItem(string aItem, out string rName, out string rAbbrev)
		{
			if (aItem.IsNullOrEmpty())
			{
				rName = null;
				rAbbrev = null;
				return false;
			}
			string xAbbrev;
			int xLen;

			// The trailing abbreviation is tried first, so an item with both keeps the leading one
			// in rName. For "Садовая ул." the key " ул." matches 4 characters, giving "Садовая"
			// and the canonical "ул".
			if (fKladrAbbrs_AsSuffix.FindPrefix(aItem, out xLen, out xAbbrev))
			{
				rAbbrev = xAbbrev;
				rName = aItem.Left(aItem.Length - xLen);
				return true;
			}

			// For "ул. Садовая" the key "ул. " matches 4 characters and rName is "Садовая".
			if (fKladrAbbrs_AsPrefix.FindPrefix(aItem, out xLen, out xAbbrev))
			{
				rAbbrev = xAbbrev;
				rName = aItem.XSubstring(xLen);
				return true;
			}

			// Unlike empty input, an item with no abbreviation comes back whole in rName.
			rName = aItem;
			rAbbrev = null;
			return false;
		}

		// По отделенному сокращению получить его каноническое представление
		public static string GetCanonicalKladrAbbrev(string aAbbrev)
		{
			string xS = null;
			if (aAbbrev.IsNullOrEmpty())
				return aAbbrev;

			// Listed names are checked before synonyms. "УЛ." is not listed, so it resolves
			// through synonyms to "ул"; unknown text is returned unchanged.
			if (fKladrAbbrs_ByName.TryGetValue(aAbbrev, out xS)) 
				return xS;

			if (fKladrAbbrs_BySynonyms.TryGetValue(aAbbrev, out xS)) 
				return xS;

			return aAbbrev;
		}

		static void InitDicts()
		{
			foreach (string xS in fSrcKladrAbbrevs)
			{
				fKladrAbbrs_AsPrefix.Enrich(xS + " ", xS);
				fKladrAbbrs_AsSuffix.Enrich(" " + xS, xS);

				fKladrAbbrs_ByName.Enrich(xS, xS);
			}

			// Формы записи, с точкой и без
			AddKladrSynonym(new string[] { "влд", "влд." });
			// The canonical form is whichever group member is listed: "г" here, but "влд." in the
			// group above, since only the dotted form is in the list.
			AddKladrSynonym(new string[] { "г", "г." });
			AddKladrSynonym(new string[] { "д", "д." });
			AddKladrSynonym(new string[] { "км", "км." });
			AddKladrSynonym(new string[] { "мкр", "мкр." });
			AddKladrSynonym(new string[] { "наб", "наб." });
			AddKladrSynonym(new string[] { "обл", "обл." });
			AddKladrSynonym(new string[] { "п", "п." });
			AddKladrSynonym(new string[] { "пер", "пер." });
			AddKladrSynonym(new string[] { "пл", "пл." });
			AddKladrSynonym(new string[] { "платф", "платф." });
			AddKladrSynonym(new string[] { "с", "с." });
			AddKladrSynonym(new string[] { "ст", "ст." });
			AddKladrSynonym(new string[] { "стр", "стр." });
			AddKladrSynonym(new string[] { "тер", "тер." });
			AddKladrSynonym(new string[] { "туп", "туп." });
			AddKladrSynonym(new string[] { "ул", "ул." });
			AddKladrSynonym(new string[] { "х", "х." });
			AddKladrSynonym(new string[] { "ш", "ш." });
		}

		// Несколько форм одного сокращения
		static void AddKladrSynonym(params string[] aStrings)
		{
			string xCanonical = null;
			bool xFound = false;
			// The first member found among listed names becomes every member's canonical value; a
			// group with none listed adds nothing.
			foreach (string xS in aStrings)
				if (fKladrAbbrs_ByName.TryGetValue(xS, out xCanonical))
				{
					xFound = true;
					break;
				}
			if (!xFound)
				return;
			foreach (string xS in aStrings)
			{
				// Trie entries for every spelling let the dotted form split off too, returning the
				// canonical value.
				fKladrAbbrs_BySynonyms.Enrich(xS, xCanonical);
				fKladrAbbrs_AsPrefix.Enrich(xS + " ", xCanonical);
				fKladrAbbrs_AsSuffix.Enrich(" " + xS, xCanonical);
			}
		}

		#endregion // KLADR
	}
	#endregion Утилиты, связанные с адресами
}
