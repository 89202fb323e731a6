using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Идентификатор PersonInfo - компактное представление полей этой структуры
    /// </summary>
    public struct TPersonID
    {
        /// <summary>
        /// ID - UUID записи в одной из таблиц (в зависимости от значения поля Origin)
        /// </summary>
        public Guid ID;

        /// <summary>
        /// Origin - тип записи (в зависимости от типа определяется в какой из таблиц следует искать)
        /// </summary>
        public EnPersonOrigin Origin;

        /// <summary>
        /// Argument order is origin first, but the field order is ID first.
        /// </summary>
        public TPersonID(EnPersonOrigin aOrigin, Guid aID)
        {
            ID = aID;
            Origin = aOrigin;
        }

        /// <summary>
        /// Empty if either part is unset; an ID with origin None counts as empty even when the Guid
        /// is set.
        /// </summary>
        public bool IsEmpty()
        {
            return (Origin == EnPersonOrigin.None) || Stuff.IsEmpty(ID);
        }

        /// <summary>
        /// Сравнение на равенство 2 объектов TPersonInfoID
        /// </summary>
        /// <param name="aValue1"></param>
        /// <param name="aValue2"></param>
        /// <returns></returns>
        public static bool AreEqual(TPersonID aValue1, TPersonID aValue2)
        {
            // Compares the fields directly, matching the default struct equality without boxing.
            return (aValue1.Origin == aValue2.Origin) && (aValue1.ID == aValue2.ID);
        }

        /// <summary>
        /// Строковый дамп
        /// </summary>
        /// <returns></returns>
        public string Dump()
        {
            // Text for logs only. Unknown origins print their numeric value.
            switch (Origin)
            {
                case EnPersonOrigin.Subject:
                    return "(Subject) " + ID.ToString();
                case EnPersonOrigin.LegalPerson:
                    return "(LeganPerson) " + ID.ToString();
                case EnPersonOrigin.PrivatePerson:
                    return "(PrivatePerson) " + ID.ToString();
            }
            return "(" + ((int)Origin).ToString() + ") " + ID.ToString();
        }

        /// <summary>
        /// Получить строку представляющую ключ дл сохранения сведений о персоне в БД приложения
        /// </summary>
        /// <returns></returns>
        public string GetKeyString()
        {
            // The key is stored in the application database, so these prefixes must stay unchanged
            // or saved keys will stop matching. Unknown origins use "(n):" so they cannot clash
            // with the letter prefixes.
            switch (Origin)
            {
                case EnPersonOrigin.Subject:
                    return "S:" + ID.ToString();
                case EnPersonOrigin.LegalPerson:
                    return "L:" + ID.ToString();
                case EnPersonOrigin.PrivatePerson:
                    return "P:" + ID.ToString();
            }
            return "(" + ((int)Origin).ToString() + "):" + ID.ToString();
        }
    }
}
