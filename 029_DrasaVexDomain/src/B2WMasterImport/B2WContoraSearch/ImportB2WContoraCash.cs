/*
 * Holds one process-wide static list of contora records and resolves a B2WIdiD from it by code,
 * type and optional name; SetList must run before GetContora or ClearList, which use the list
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Domain.B2WMasterImport.B2WContoraSearch
{
    /// <summary>
    /// Кеш для контор ImportB2WContora
    /// </summary>
    public static class ImportB2WContoraCash
    {
        /// <summary>
        /// Список контор
        /// </summary>
        private static List<ImportB2WContora> _listContora;

        /// <summary>
        /// Заполнение кэша
        /// </summary>
        /// <param name="list"></param>
        public static void SetList(List<ImportB2WContora> list)
        {
            // Stores the reference, so ClearList empties the caller's own list.
            _listContora = list;
        }

        /// <summary>
        /// Очистка кеша
        /// </summary>
        public static void ClearList()
        {
            _listContora.Clear();
        }

        /// <summary>
        /// Поиск конторы
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetContora(string code, int type, string name = null)
        {
            // The name test passes on equal names, on a null or empty name argument, or when the
            // record's ContoraType is 0, which can only match for a type argument of 0.
            var contors = _listContora.Where(sao => sao.Code == code && sao.ContoraType == type && (sao.Name == name || string.IsNullOrEmpty(name) || sao.ContoraType == 0));
            if (contors.Any())
            {
                ImportB2WContora returnContora = null;
                // With several matches, a record with IsFuflo set wins; otherwise the smallest
                // B2WIdiD is taken, e.g. ids 7 and 3 give 3.
                if (contors.Count() > 1)
                {
                    returnContora = contors.FirstOrDefault(f => f.IsFuflo);
                    if (returnContora != null)
                    {
                        return returnContora.B2WIdiD;

                    }

                    return contors.OrderBy(r => r.B2WIdiD).FirstOrDefault().B2WIdiD;
                }

                return contors.FirstOrDefault().B2WIdiD;
            }

            return 0;
        }
    }
}
