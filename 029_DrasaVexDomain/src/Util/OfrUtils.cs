/*
 * Builds display names for sheets from a party type, a name and an account, with two variants that
 * differ only in spacing after the prefix and around the dash. Only the types "Individual" and
 * "Entity" produce text; any other type, including null, yields an empty string. Null arguments
 * are treated as empty strings throughout.
 */
using System;
using System.Linq;

namespace DrasaVex.Domain.Util
{
    /// <summary>
    /// Утилиты
    /// </summary>
    public static class OfrUtils
    {
        /// <summary>
        /// Возвращает имя листка по типу, имени, счету
        /// </summary>
        public static string GetSheetName(string type, string name, string account)
        {
            string str = "";
            if ((type == null ? "" : type) == "Individual")
            {
                // The name is split on commas and padded to three parts so the indexes below
                // always exist; parts past the third are dropped. Example: name "Ivanov,Ivan" with
                // account "42" gives "ФЛ:  Ivanov Ivan -42".
                var parts = (name == null ? "" : name).Split(',').ToList();
                while (parts.Count() < 3)
                {
                    parts.Add("");
                }
                str = "ФЛ:  " + (parts[0] == null ? "" : parts[0]) + " " + (parts[1] == null ? "" : parts[1]) + " " + (parts[2] == null ? "" : parts[2]) + "-" + (account == null ? "" : account);
            }
            if ((type == null ? "" : type) == "Entity")
            {
                // Entity names are used whole, without splitting on commas.
                str = "ЮЛ:  " + (name == null ? "" : name) + "-" + (account == null ? "" : account);
            }
            return str;
        }

        /// <summary>
        /// Возвращает имя листка для большой таблицы по типу, имени, счету
        /// </summary>
        public static string GetSheetNameBig(string type, string name, string account)
        {
            string str = "";
            if ((type == null ? "" : type) == "Individual")
            {
                var parts = (name == null ? "" : name).Split(',').ToList();
                while (parts.Count() < 3)
                {
                    parts.Add("");
                }
                str = "ФЛ: " + (parts[0] == null ? "" : parts[0]) + " " + (parts[1] == null ? "" : parts[1]) + " " + (parts[2] == null ? "" : parts[2]) + " - " + (account == null ? "" : account);
            }
            if ((type == null ? "" : type) == "Entity")
            {
                str = "ЮЛ: " + (name == null ? "" : name) + " - " + (account == null ? "" : account);
            }
            return str;
        }//GetSheetNameBig
    }
}
