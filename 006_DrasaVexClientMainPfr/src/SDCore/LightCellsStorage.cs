/*
 * Keeps the field values of subdocuments as strings in one dictionary, keyed by the pair of
 * subdocument id and PfrKey, and reads them back as typed values. IntSetValue fills the
 * dictionary. SetCurrentSubDocID picks which subdocument the getters without an id read, while the
 * overloads that take an id ignore that choice. Each typed getter fetches the raw string through
 * GetValue and parses it with Stable or ConvertUtils, and returns the supplied default or null
 * when parsing fails. Clear empties the cells and sets the current id back to 0, so the current id
 * has to be set again before reading by key alone.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Utils;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    internal class LightCellsStorage
    {
        /// <summary>
        /// The key is (subdocument id, PfrKey cast to int), so each subdocument holds one string
        /// per field.
        /// </summary>
        private readonly Dictionary<ValueTuple<long, int>, string> fCells;
        /// <summary>
        /// Subdocument read by the overloads that take only a PfrKey; it is 0 until
        /// SetCurrentSubDocID is called, and again after Clear.
        /// </summary>
        private long fCurrSubDocID;

        /// <summary>
        /// A capacity of zero or less falls back to the dictionary's default sizing.
        /// </summary>
        public LightCellsStorage(int aCapacity = 0)
        {
            if (aCapacity > 0)
                fCells = new Dictionary<ValueTuple<long, int>, string>(aCapacity);
            else
                fCells = new Dictionary<ValueTuple<long, int>, string>();
        }

        /// <summary>
        /// Inserts the value; when the key already exists, Add throws ArgumentException and the
        /// catch overwrites the entry, so the last write for a (subdocument, key) pair wins.
        /// </summary>
        internal void IntSetValue(long aSubDocID, PfrKey aKey, string aValue)
        {
            var key = new ValueTuple<long, int>(aSubDocID, (int)aKey);
            try
            {
                fCells.Add(key, aValue);
            }
            catch (ArgumentException)
            {
                fCells[key] = aValue;
            }
        }

        public void SetCurrentSubDocID(long aSubDocID)
        {
            fCurrSubDocID = aSubDocID;
        }

        public void Clear()
        {
            fCells.Clear();
            fCurrSubDocID = 0;
        }

        #region Методы чтения значений полей текущего поддокумента.

        /// <summary>
        /// Reads from the given subdocument no matter what the current id is; a missing key yields
        /// whatever GetValueDef returns for an absent entry.
        /// </summary>
        public string GetValue(long aSubDocID, PfrKey aKey)
        {
            var key = new ValueTuple<long, int>(aSubDocID, (int)aKey);
            return fCells.GetValueDef(key);
        }

        public string GetValue(PfrKey aKey)
        {
            var key = new ValueTuple<long, int>(fCurrSubDocID, (int)aKey);
            return fCells.GetValueDef(key);
        }

        public string GetString(PfrKey aKey)
        {
            return GetValue(aKey);
        }

        /// <summary>
        /// Example: a stored "42" gives 42, and a string that TryStrToInt rejects, such as "abc",
        /// gives aDefault.
        /// </summary>
        public int GetInt(PfrKey aKey, int aDefault = 0)
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public int? GetNuInt(PfrKey aKey)
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aKey), out aRes))
                return aRes;
            return null;
        }
        /// <summary>
        /// Parsed exactly like GetDecimal; only the name differs.
        /// </summary>
        public decimal GetMoney(PfrKey aKey, decimal aDefault = 0)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public decimal? GetNuMoney(PfrKey aKey)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aKey), out aRes))
                return aRes;
            return null;
        }
        public decimal GetDecimal(PfrKey aKey, decimal aDefault = 0)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public decimal? GetNuDecimal(PfrKey aKey)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aKey), out aRes))
                return aRes;
            return null;
        }
        public double GetDouble(PfrKey aKey, double aDefault = 0)
        {
            double aRes;
            if (Stable.TryStrToDbl(GetValue(aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public double? GetNuDouble(PfrKey aKey)
        {
            double aRes;
            if (Stable.TryStrToDbl(GetValue(aKey), out aRes))
                return aRes;
            return null;
        }
        /// <summary>
        /// Has no default parameter: the result is whatever StrToDate makes of the raw string.
        /// </summary>
        public DateTime? GetDate(PfrKey aKey)
        {
            return Stable.StrToDate(GetValue(aKey));
        }
        public bool GetBool(PfrKey aKey, bool aDefault = false)
        {
            return ConvertUtils.StrToBool(GetValue(aKey), aDefault);
        }
        public bool? GetNuBool(PfrKey aKey)
        {
            return ConvertUtils.StrToNuBool(GetValue(aKey));
        }
        /// <summary>
        /// The stored string is parsed as an int and converted to T by NumericCastTo, so an enum is
        /// kept as its number; for example "3" becomes the member whose value is 3. A failed parse
        /// returns aDefault.
        /// </summary>
        public T GetEnum<T>(PfrKey aKey, T aDefault = default(T))
            where T : struct
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aKey), out aRes))
                return NumericCastTo<T>.From(aRes);
            return aDefault;
        }
        /// <summary>
        /// Works like GetEnum but converts to T? and returns null instead of a default when parsing
        /// fails.
        /// </summary>
        public T? GetNuEnum<T>(PfrKey aKey)
            where T : struct
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aKey), out aRes))
                return NumericCastTo<T?>.From(aRes);
            return null;
        }
        #endregion

        #region Методы чтения значений заданного поддокумента.

        /// <summary>
        /// This and the readers below repeat the typed readers above, but each takes the
        /// subdocument id explicitly and leaves the current id untouched.
        /// </summary>
        public string GetString(long aSubDocID, PfrKey aKey)
        {
            return GetValue(aSubDocID, aKey);
        }

        public int GetInt(long aSubDocID, PfrKey aKey, int aDefault = 0)
        {
            int aRes; 
            if (Stable.TryStrToInt(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public int? GetNuInt(long aSubDocID, PfrKey aKey)
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return null;
        }
        public decimal GetMoney(long aSubDocID, PfrKey aKey, decimal aDefault = 0)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public decimal? GetNuMoney(long aSubDocID, PfrKey aKey)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return null;
        }
        public decimal GetDecimal(long aSubDocID, PfrKey aKey, decimal aDefault = 0)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public decimal? GetNuDecimal(long aSubDocID, PfrKey aKey)
        {
            decimal aRes;
            if (Stable.TryStrToDecimal(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return null;
        }
        public double GetDouble(long aSubDocID, PfrKey aKey, double aDefault = 0)
        {
            double aRes;
            if (Stable.TryStrToDbl(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return aDefault;
        }
        public double? GetNuDouble(long aSubDocID, PfrKey aKey)
        {
            double aRes;
            if (Stable.TryStrToDbl(GetValue(aSubDocID, aKey), out aRes))
                return aRes;
            return null;
        }
        public DateTime? GetDate(long aSubDocID, PfrKey aKey)
        {
            return Stable.StrToDate(GetValue(aSubDocID, aKey));
        }
        public bool GetBool(long aSubDocID, PfrKey aKey, bool aDefault = false)
        {
            return ConvertUtils.StrToBool(GetValue(aSubDocID, aKey), aDefault);
        }
        public bool? GetNuBool(long aSubDocID, PfrKey aKey)
        {
            return ConvertUtils.StrToNuBool(GetValue(aSubDocID, aKey));
        }
        public T GetEnum<T>(long aSubDocID, PfrKey aKey, T aDefault = default(T))
            where T : struct
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aSubDocID, aKey), out aRes))
                return NumericCastTo<T>.From(aRes);
            return aDefault;
        }
        public T? GetNuEnum<T>(long aSubDocID, PfrKey aKey)
            where T : struct
        {
            int aRes;
            if (Stable.TryStrToInt(GetValue(aSubDocID, aKey), out aRes))
                return NumericCastTo<T?>.From(aRes);
            return null;
        }
        #endregion
    }
}
