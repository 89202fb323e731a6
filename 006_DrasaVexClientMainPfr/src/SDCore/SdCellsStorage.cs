/*
 * Defines the six-part cell key used by the subdocument cell storages, together with one comparer
 * that provides an ordering for tree storage and equality with hashing for hash-based collections.
 * All three operations use the same six fields, so keys that one treats as equal are treated as
 * equal by the others.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Utils;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    /// <summary>
    /// Определяет ключ ячейки со значением в СД.
    /// </summary>
    class SdCellKey : IComparable<SdCellKey>
    {
        
        /// <summary>
        /// The fields are mutable so that a scratch key can be refilled for each lookup; a key
        /// already stored in a collection must not be changed.
        /// </summary>
        public PfrKey Key;
        public Int32 TableNum;
        public Int32 LineNum;
        public Int32 MiniNum;
        public Int32 MicroNum;
        public Int32 NanoNum;
        #region Совместимость с интерфейсами

        public int CompareTo(SdCellKey other)
        {
            return SdCellKeysComparer.StaticComparer.Compare(this, other);
        }
        #endregion
    }

    /// <summary>
    /// Сравнение ключей ячеек в СД.
    /// </summary>
    class SdCellKeysComparer : IKeysComparer<SdCellKey>, IEqualityComparer<SdCellKey>
    {
        #region Реализация IKeysComparer<SdCellKey>

        /// <summary>
        /// Сравнение двух ключей ячеек со значением в СД.
        /// </summary>
        public int Compare(SdCellKey aKey1, SdCellKey aKey2)
        {
            // Compares field by field in declaration order and stops at the first difference; the
            // >= is reached only when the fields differ, so it acts as >. Example: keys that
            // differ only in LineNum, 2 against 5, give -1.
            if (aKey1.Key != aKey2.Key)
                if (aKey1.Key >= aKey2.Key) return 1; else return -1;
            if (aKey1.TableNum != aKey2.TableNum)
                if (aKey1.TableNum >= aKey2.TableNum) return 1; else return -1;
            if (aKey1.LineNum != aKey2.LineNum)
                if (aKey1.LineNum >= aKey2.LineNum) return 1; else return -1;
            if (aKey1.MiniNum != aKey2.MiniNum)
                if (aKey1.MiniNum >= aKey2.MiniNum) return 1; else return -1;
            if (aKey1.MicroNum != aKey2.MicroNum)
                if (aKey1.MicroNum >= aKey2.MicroNum) return 1; else return -1;
            if (aKey1.NanoNum != aKey2.NanoNum)
                if (aKey1.NanoNum >= aKey2.NanoNum) return 1; else return -1;
            return 0;
        }

        /// <summary>
        /// Mixes in each value by multiplying the running hash by a fixed constant and then XORing
        /// in the next value.
        /// </summary>
        public static int Hash6(int v1, int v2, int v3, int v4, int v5, int v6)
        {
            int hash = (int)v1 ^ unchecked((int)2166136261);
            hash = (hash * 16777619) ^ v2;
            hash = (hash * 16777619) ^ v3;
            hash = (hash * 16777619) ^ v4;
            // When the last two parts are both zero they are skipped, so such keys hash from the
            // first four parts only, while equality still checks all six.
            if ((v5 | v6) != 0)
            {
                hash = (hash * 16777619) ^ v5;
                hash = (hash * 16777619) ^ v6;
            }
            return (int)hash;
        }

        bool IEqualityComparer<SdCellKey>.Equals(SdCellKey x, SdCellKey y)
        {
            if (x == null || y == null) return x == null && y == null;
            return x.Key == y.Key && x.TableNum == y.TableNum
                && x.LineNum == y.LineNum && x.MiniNum == y.MiniNum
                && x.MicroNum == y.MicroNum && x.NanoNum == y.NanoNum;
        }

        int IEqualityComparer<SdCellKey>.GetHashCode(SdCellKey aObj)
        {
            if (aObj == null) return 0;
            return Hash6((int)aObj.Key, aObj.TableNum, aObj.LineNum, aObj.MiniNum, aObj.MicroNum, aObj.NanoNum);
        }

        #endregion

        /// <summary>
        /// The shared instance used by the AVL tree in MemCellsStorage and by CompareTo.
        /// </summary>
        public static readonly SdCellKeysComparer StaticComparer
            = new SdCellKeysComparer();
    }
}
