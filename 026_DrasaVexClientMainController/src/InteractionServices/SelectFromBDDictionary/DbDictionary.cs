/*
 * Holds two fixed lists of codes and tests whether a given code belongs to the flat list or to the
 * tree list.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary
{
    public static class DbDictionary
    {
        public static List<string> DbDictionaryList = new List<string>
        {
            "country",
            "tax_insp",
            "ListKBK",
            "kbk",
            "currency_dig",
            "currency",
            "okved",
            "okfs",
            "okopf",
            "okei",
            "r_region",
            "kpp_imns",
            "officials",
        };

        public static List<string> TreeDbDictionaryList = new List<string>
        {
            "tnved",
            "okp",
            "okpd2"
        };

        public static bool IsDictionaryDb(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }
            // Everything from the first '(' on is dropped, so "okved(2)" is matched as "okved";
            // the match is case-sensitive and untrimmed, so "OKVED" or " okved" give false.
            if (code.Contains("("))
            {
                code = code.Split('(')[0];
            }
            return DbDictionaryList.Contains(code);
        }

        public static bool IsTreeDictionaryDb(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }
            // Same stripping as IsDictionaryDb: "okpd2(x)" becomes "okpd2" and returns true.
            if (code.Contains("("))
            {
                code = code.Split('(')[0];
            }
            return TreeDbDictionaryList.Contains(code);
        }
    }
}
