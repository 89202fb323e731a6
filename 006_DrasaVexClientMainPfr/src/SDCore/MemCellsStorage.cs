/*
 * Holds the cells of a subdocument in an AVL tree keyed by SdCellKey, a six-part key ordered by
 * SdCellKeysComparer. Cells come in through LoadFromTable or SetValue and go out through GetValue
 * or ToOiDataTable, which writes the same seven columns that LoadFromTable reads, so a table can
 * be loaded back. SetValue treats null or empty text as a removal, so it stores only non-empty
 * values. The static AreEqual overloads compare the contents of this storage and of
 * TableCellsStorage, counting a missing cell and an empty one as equal, and AreEqual_Common
 * dispatches to them by concrete type.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using System;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    internal class MemCellsStorage : ISdCellsStorage
    {
        /// <summary>
        /// Ordered by Key, then TableNum, LineNum, MiniNum, MicroNum and NanoNum, and enumeration
        /// follows that order.
        /// </summary>
        private readonly AvlTree<SdCellKey, string> fCells
            = new AvlTree<SdCellKey, string>(SdCellKeysComparer.StaticComparer);

        #region Конструкторы

        public MemCellsStorage()
        { }

        public MemCellsStorage(OiDataTable aTable)
        {
            LoadFromTable(aTable);
        }

        /// <summary>
        /// Replaces all contents: the tree is cleared first, column positions are looked up once by
        /// name, and then every row becomes one cell.
        /// </summary>
        public void LoadFromTable(OiDataTable aTable)
        {
            fCells.Clear();
            var rKey = aTable.FindColumn("KEY");
            var rTableNum = aTable.FindColumn("TABLE_NUM");
            var rLineNum = aTable.FindColumn("LINE_NUM");
            var rMiniNum = aTable.FindColumn("MINI_NUM");
            var rMicroNum = aTable.FindColumn("MICRO_NUM");
            var rNanoNum = aTable.FindColumn("NANO_NUM");
            var rValue = aTable.FindColumn("VALUE");

            foreach (var rRow in aTable.Rows)
            {
                // Every key column is read as Int32, so KEY holds the numeric value of the PfrKey.
                var aKey = new SdCellKey {
                    Key = (PfrKey)rRow.GetInt32(rKey),
                    TableNum = rRow.GetInt32(rTableNum),
                    LineNum = rRow.GetInt32(rLineNum),
                    MiniNum = rRow.GetInt32(rMiniNum),
                    MicroNum = rRow.GetInt32(rMicroNum),
                    NanoNum = rRow.GetInt32(rNanoNum)
                };
                fCells.Set(aKey, rRow.GetString(rValue));
            }
        }
        #endregion

        #region Методы.

        public void Clear()
        {
            fCells.Clear();
        }

        /// <summary>
        /// Scratch key that GetValue reuses so it does not allocate a key per lookup. ThreadStatic
        /// gives each thread its own instance, and because a thread-static initializer would run on
        /// only one thread, GetValue creates the instance lazily.
        /// </summary>
        [ThreadStatic]
        private static SdCellKey f__KeyForGetValue;

        #region Реализация методов интерфейса ISdCellsStorage
        
        /// <summary>
        /// Fills the per-thread scratch key and looks it up; aDefault is returned when no cell
        /// matches.
        /// </summary>
        public string GetValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, string aDefault = null)
        {
            if (f__KeyForGetValue == null)
                f__KeyForGetValue = new SdCellKey();
            f__KeyForGetValue.Key = aKey;
            f__KeyForGetValue.TableNum = aTableNum; 
            f__KeyForGetValue.LineNum = aLineNum; 
            f__KeyForGetValue.MiniNum = aMiniNum;
            f__KeyForGetValue.MicroNum = aMicroNum; 
            f__KeyForGetValue.NanoNum = aNanoNum;
            return fCells.GetValueDef(f__KeyForGetValue, aDefault); 
        }

        /// <summary>
        /// Null or empty values are not stored; they delete the cell instead, so readers get
        /// aDefault for it.
        /// </summary>
        public void SetValue(PfrKey aKey, string aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum)
        {
            if (aValue.NotNullOrEmpty())
            {
                var aCellKey = new SdCellKey {
                    Key = aKey,
                    TableNum = aTableNum, LineNum = aLineNum, MiniNum = aMiniNum, MicroNum = aMicroNum, NanoNum = aNanoNum
                };
                fCells.Set(aCellKey, aValue);
            }
            else
            {
                RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }

        /// <summary>
        /// A separate scratch key for RemoveValue, created lazily per thread like the one for
        /// GetValue.
        /// </summary>
        [ThreadStatic]
        private static SdCellKey f__KeyForRemoveValue;

        /// <summary>
        /// Builds the key in the per-thread scratch instance and passes it to TryDelete on the
        /// tree.
        /// </summary>
        public void RemoveValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum)
        {
            if (f__KeyForRemoveValue == null)
                f__KeyForRemoveValue = new SdCellKey();
            f__KeyForRemoveValue.Key = aKey;
            f__KeyForRemoveValue.TableNum = aTableNum;
            f__KeyForRemoveValue.LineNum = aLineNum;
            f__KeyForRemoveValue.MiniNum = aMiniNum;
            f__KeyForRemoveValue.MicroNum = aMicroNum;
            f__KeyForRemoveValue.NanoNum = aNanoNum;
            fCells.TryDelete(f__KeyForRemoveValue);
        }
        #endregion

        /// <summary>
        /// Writes one row for each non-empty cell, in key order, with the PfrKey stored as its int
        /// value and the text passed through Left(1000).
        /// </summary>
        public OiDataTable ToOiDataTable()
        {
            var aTable = new OiDataTable(
                "KEY", typeof(Int32), 
                "TABLE_NUM", typeof(Int32), 
                "LINE_NUM", typeof(Int32), 
                "MINI_NUM", typeof(Int32), 
                "MICRO_NUM", typeof(Int32), 
                "NANO_NUM", typeof(Int32),
                "VALUE", typeof(String)
            );
            foreach (var aPair in fCells.All(true))
            {
                if (aPair.Value.NotNullOrEmpty())
                {
                    aTable.AddRow((int)aPair.Key.Key, aPair.Key.TableNum, aPair.Key.LineNum, aPair.Key.MiniNum, aPair.Key.MicroNum, aPair.Key.NanoNum, 
                        aPair.Value.Left(1000));
                }
            }
            return aTable;
        }

        /// <summary>
        /// The stores are equal when every cell of the first has an equal value in the second and
        /// every non-empty cell of the second is non-empty in the first. Example: first {A:"1"}
        /// against second {A:"1", B:""} is equal, because B is empty in the second and absent from
        /// the first; against second {A:"1", B:"2"} it is not equal, since B is empty only in the
        /// first. Two nulls are equal, but a single null is not.
        /// </summary>
        public static bool AreEqual(MemCellsStorage aStore1, MemCellsStorage aStore2)
        {
            if (aStore1 == null || aStore2 == null)
                return aStore1 == null && aStore2 == null;

            var aCells1 = aStore1.fCells;
            var aCells2 = aStore2.fCells;

            foreach (var aPair in aCells1.All(true))
            {
                var aValue2 = aCells2.GetValueDef(aPair.Key);
                if (aPair.Value.AreNotEqual(aValue2))
                    return false;
            }
            foreach (var aPair in aCells2.All(true))
            {
                // This second pass catches cells that exist only in the second store; pairs where
                // both sides are non-empty were already compared in the first pass.
                var aIsEmptyInFirst = aCells1.GetValueDef(aPair.Key).IsNullOrEmpty();
                var aIsEmptyInSecond = aPair.Value.IsNullOrEmpty();
                if (aIsEmptyInFirst || aIsEmptyInSecond)
                {
                    if (aIsEmptyInFirst != aIsEmptyInSecond)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same rule as the overload above, with the table storage flattened by
        /// ToDictionary so that both sides can be looked up by SdCellKey.
        /// </summary>
        public static bool AreEqual(MemCellsStorage aStore1, TableCellsStorage aStore2)
        {
            if (aStore1 == null || aStore2 == null)
                return aStore1 == null && aStore2 == null;

            var aCells1 = aStore1.fCells;
            var aCells2 = aStore2.ToDictionary();

            foreach (var aPair in aCells1)
            {
                var aValue2 = aCells2.GetValueDef(aPair.Key);
                if (aPair.Value.AreNotEqual(aValue2))
                    return false;
            }
            foreach (var aPair in aCells2)
            {
                var aIsEmptyInFirst = aCells1.GetValueDef(aPair.Key).IsNullOrEmpty();
                var aIsEmptyInSecond = aPair.Value.IsNullOrEmpty();
                if (aIsEmptyInFirst || aIsEmptyInSecond)
                {
                    if (aIsEmptyInFirst != aIsEmptyInSecond)
                        return false;
                }
            }
            return true;
        }

        public static bool AreEqual(TableCellsStorage aStore1, TableCellsStorage aStore2)
        {
            if (aStore1 == null || aStore2 == null)
                return aStore1 == null && aStore2 == null;

            // Both sides are flattened with ToDictionary before the same two-pass comparison.
            var aCells1 = aStore1.ToDictionary();
            var aCells2 = aStore2.ToDictionary();

            foreach (var aPair in aCells1)
            {
                var aValue2 = aCells2.GetValueDef(aPair.Key);
                if (aPair.Value.AreNotEqual(aValue2))
                    return false;
            }
            foreach (var aPair in aCells2)
            {
                var aIsEmptyInFirst = aCells1.GetValueDef(aPair.Key).IsNullOrEmpty();
                var aIsEmptyInSecond = aPair.Value.IsNullOrEmpty();
                if (aIsEmptyInFirst || aIsEmptyInSecond)
                {
                    if (aIsEmptyInFirst != aIsEmptyInSecond)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Dispatches on concrete types; when a table storage is paired with a memory storage, the
        /// memory one is passed first to match the mixed overload. The number in the exception text
        /// names the argument whose type is not supported.
        /// </summary>
        public static bool AreEqual_Common(ISdCellsStorage aStore1, ISdCellsStorage aStore2)
        {
            if (aStore1 == null || aStore2 == null)
                return aStore1 == null && aStore2 == null;
            var aStoreAsMem1 = aStore1 as MemCellsStorage;
            var aStoreAsMem2 = aStore2 as MemCellsStorage;
            if (aStoreAsMem1 != null)
            {
                if (aStoreAsMem2 != null)
                    return AreEqual(aStoreAsMem1, aStoreAsMem2);

                var aStoreAsTable = aStore2 as TableCellsStorage;
                if (aStoreAsTable != null)
                    return AreEqual(aStoreAsMem1, aStoreAsTable);
                 throw new InvalidOperationException("Неизвестный тип хранилища ячеек (2).");
            }
            else
            {
                var aStoreAsTable1 = aStore1 as TableCellsStorage;
                if (aStoreAsTable1 != null)
                {
                    if (aStoreAsMem2 != null)
                        return AreEqual(aStoreAsMem2, aStoreAsTable1);

                    var aStoreAsTable2 = aStore2 as TableCellsStorage;
                    if (aStoreAsTable2 != null)
                        return AreEqual(aStoreAsTable1, aStoreAsTable2);

                    throw new InvalidOperationException("Неизвестный тип хранилища ячеек (2).");
                }
                else
                {
                    throw new InvalidOperationException("Неизвестный тип хранилища ячеек (1).");
                }
            }
        }

        #endregion
    }
}
