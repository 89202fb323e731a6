/*
 * Holds a document's cells as strings in a sorted tree keyed by four coordinates: a PfrKey plus
 * table, line and mini numbers. PfrCellsStorage fills the tree from a data table or from the
 * current result set of a SQL reader, and each load first discards what was there. It then offers
 * lookup, set and removal by coordinates, plus an equality test between two stores that also
 * handles null stores. CellsStorageEx adds typed getters and setters on top: values are written as
 * strings with StableToString and parsed back with the Stable helpers. A missing or unparsable
 * cell yields a default or null, and setting a null value removes the cell.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.PfrUtils.DeleteMe {
    using System;
    using System.Data.SqlClient;
    using CoreLib;
    using CoreLib.Collections;
    using CoreLib.Data;
    using CoreLib.Meta;
    using Domain.Enums;
    using Util;
    using WcfQueries.PfrUtils;

    internal class PfrCellsStorage {
        /// <summary>
        /// Ordered by CellKeysComparer.StaticComparer; a cell is identified by all four coordinates
        /// together, so the same PfrKey in another table, line or mini slot is a separate entry.
        /// </summary>
        private readonly AvlTree<CellKey, string> fCells
            = new AvlTree<CellKey, string>(CellKeysComparer.StaticComparer);

        public PfrCellsStorage() { }

        public PfrCellsStorage(OiDataTable aTable) {
            LoadFromTable(aTable);
        }

        /// <summary>
        /// Consumes only the reader's current result set; the caller keeps ownership of the reader
        /// and disposes it.
        /// </summary>
        public PfrCellsStorage(SqlDataReader aReader) {
            LoadFromSqlReader(aReader);
        }

        /// <summary>
        /// Columns are located by name (KEY, TABLE_NUM, LINE_NUM, MINI_NUM, VALUE), so their order
        /// in the table does not matter. Values go into the tree directly rather than through
        /// SetValue, so an empty string read here is stored as a cell instead of being dropped.
        /// </summary>
        public void LoadFromTable(OiDataTable aTable) {
            // Clearing first makes a reload replace earlier contents instead of merging with them.
            fCells.Clear();
            var vKeyCol  = aTable.FindColumn("KEY");
            var vTabNCol = aTable.FindColumn("TABLE_NUM");
            var vLinNCol = aTable.FindColumn("LINE_NUM");
            var vMinNCol = aTable.FindColumn("MINI_NUM");
            var vValCol  = aTable.FindColumn("VALUE");
            foreach (var vRow in aTable.Rows) {
                var vKey = new CellKey {
                    Key      = (PfrKey)vRow.GetInt32(vKeyCol),
                    TableNum = vRow.GetInt32(vTabNCol),
                    LineNum  = vRow.GetInt32(vLinNCol),
                    MiniNum  = vRow.GetInt32(vMinNCol),
                };
                fCells.Set(vKey, vRow.GetString(vValCol));
            }
        }

        /// <summary>
        /// Reads rows until the current result set ends and never calls NextResult, leaving any
        /// following result set to the caller. Columns are read by position, so the query must
        /// select key, table number, line number, mini number and value in that order, as
        /// SubDocContent.Load does.
        /// </summary>
        public void LoadFromSqlReader(SqlDataReader aReader) {
            fCells.Clear();
            while (aReader.Read()) {
                var vKey     = (PfrKey)aReader.XGetInt32(0, 0);
                var vTableNo = aReader.XGetInt32(1, 0);
                var vLineNo  = aReader.XGetInt32(2, 0);
                var vMiniNo  = aReader.XGetInt32(3, 0);
                var vValue   = aReader.XGetString(4);
                // Going through SetValue means a row with a null or empty value removes any cell
                // at those coordinates instead of adding one.
                SetValue(vKey, vValue, vTableNo, vLineNo, vMiniNo);
            }
        }

        public void Clear() {
            fCells.Clear();
        }

        /// <summary>
        /// Builds the same four-part key used for storing and returns aDefault when no cell exists
        /// at those coordinates.
        /// </summary>
        public string GetValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, string aDefault = null) {
            var vKey = new CellKey {
                Key      = aKey,
                TableNum = aTableNum,
                LineNum  = aLineNum,
                MiniNum  = aMiniNum,
            };
            return fCells.GetValueDef(vKey, aDefault);
        }

        public void SetValue(PfrKey aKey, string aValue, int aTableNum, int aLineNum, int aMiniNum) {
            // здесь пока без возможности указать, что нужно удалить ключ - только если значение пустое, что считаем равносильным
            if (aValue.NotNullOrEmpty()) {
                var vKey = new CellKey {
                    Key      = aKey,
                    TableNum = aTableNum,
                    LineNum  = aLineNum,
                    MiniNum  = aMiniNum,
                };
                fCells.Set(vKey, aValue);
            } else {
                RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }

        public void RemoveValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum) {
            var vKey = new CellKey {
                Key      = aKey,
                TableNum = aTableNum,
                LineNum  = aLineNum,
                MiniNum  = aMiniNum,
            };
            fCells.TryDelete(vKey);
        }

        /// <summary>
        /// Compares cell by cell in two passes, so that cells present in only one of the stores are
        /// caught from either side.
        /// </summary>
        public static bool AreEqual(PfrCellsStorage aStore1, PfrCellsStorage aStore2) {
            // Two null stores are equal; a null store and a non-null store are not.
            if (aStore1 == null || aStore2 == null) return (aStore1 == null && aStore2 == null);
            var vTree1 = aStore1.fCells;
            var vTree2 = aStore2.fCells;
            // First pass: every cell of the first store must match the value at the same
            // coordinates in the second store, where a missing cell is read as the lookup default.
            foreach (var vKvp1 in vTree1.All(true)) {
                var vVal2 = vTree2.GetValueDef(vKvp1.Key);
                if (vKvp1.Value.AreNotEqual(vVal2)) return false;
            }
            // Second pass compares only emptiness, so a cell present only in the second store
            // counts as a difference when exactly one side is null or empty; cells present in both
            // stores were already compared in full by the first pass.
            foreach (var vKvp2 in vTree2.All(true)) {
                var vIsEmpty1 = vTree1.GetValueDef(vKvp2.Key).IsNullOrEmpty();
                var vIsEmpty2 = vKvp2.Value.IsNullOrEmpty();
                if (vIsEmpty1 || vIsEmpty2) {
                    if (vIsEmpty1 != vIsEmpty2) return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Typed accessors over PfrCellsStorage. Table, line and mini numbers default to 0, so a scalar
    /// cell can be addressed by its PfrKey alone. Getters return aDefault or null when the cell is
    /// missing or its text does not parse, and nullable setters remove the cell when given null.
    /// </summary>
    internal static class CellsStorageEx {

        public static string GetString(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                     , int aMiniNum = 0) {
            return aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
        }

        /// <summary>
        /// For example, a cell holding "42" returns 42, while a missing cell or one holding "abc"
        /// returns aDefault.
        /// </summary>
        public static int GetInt(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                               , int aMiniNum = 0, int aDefault = 0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToInt(vVal, out var vRes, 0)) return vRes;
            return aDefault;
        }

        /// <summary>
        /// Unlike GetInt, this tells a missing or unparsable cell (null) apart from a stored zero.
        /// </summary>
        public static int? GetNuInt(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                  , int aMiniNum = 0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToInt(vVal, out var vRes, 0)) return vRes;
            return null;
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, int aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            // Values are written with StableToString so that the Stable parsers used by the
            // getters can read them back.
            aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, int? aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            if (aValue.HasValue) {
                aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum);
            } else {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }

        /// <summary>
        /// Parses exactly as GetDecimal does; the two differ only in name.
        /// </summary>
        public static decimal GetMoney(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                     , int aMiniNum = 0, decimal aDefault = 0m) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDecimal(vVal, out var vRes, 0.0m)) return vRes;
            return aDefault;
        }

        public static decimal? GetNuMoney(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                        , int aMiniNum = 0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDecimal(vVal, out var vRes, 0.0m)) return vRes;
            return null;
        }

        public static decimal GetDecimal(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0
                                       , int aLineNum = 0, int aMiniNum = 0, decimal aDefault = 0m) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDecimal(vVal, out var vRes, 0.0m)) return vRes;
            return aDefault;
        }

        public static decimal? GetNuDecimal(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0
                                          , int aLineNum = 0, int aMiniNum = 0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDecimal(vVal, out var vRes, 0.0m)) return vRes;
            return null;
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, decimal aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, decimal? aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            if (aValue.HasValue) {
                aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum);
            } else {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }

        public static double GetDouble(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                     , int aMiniNum = 0, double aDefault = 0.0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDbl(vVal, out var vRes, 0.0)) return vRes;
            return aDefault;
        }

        public static double? GetNuDouble(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0
                                        , int aLineNum = 0, int aMiniNum = 0) {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToDbl(vVal, out var vRes, 0.0)) return vRes;
            return null;
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, double aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, double? aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            if (aValue.HasValue) {
                aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum);
            } else {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }

        /// <summary>
        /// The cell text, or null for a missing cell, goes straight to StrToDate; there is no
        /// default parameter of its own.
        /// </summary>
        public static DateTime? GetDate(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0
                                      , int aLineNum = 0, int aMiniNum = 0) {
            return aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum).StrToDate();
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, DateTime aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, DateTime? aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            if (aValue.HasValue) {
                aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum);
            } else {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }

        /// <summary>
        /// Booleans are stored as "1" and "0". After trimming, any other text, including "true",
        /// yields aDefault.
        /// </summary>
        public static bool GetBool(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                 , int aMiniNum = 0, bool aDefault = false) {
            return ConvertUtils.StrToBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum), aDefault);
        }

        public static bool? GetNuBool(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                    , int aMiniNum = 0) {
            return ConvertUtils.StrToNuBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum));
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, bool aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetValue(this PfrCellsStorage aStorage, PfrKey aKey, bool? aValue, int aTableNum = 0
                                  , int aLineNum = 0, int aMiniNum = 0) {
            // BoolToString(null) returns null, which SetValue treats as empty and so removes the
            // cell, matching the other nullable setters.
            aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum);
        }

        /// <summary>
        /// Enums are stored as their integer value. SetEnum with a member whose value is 3 writes
        /// "3", and GetEnum parses "3" and converts it to T through NumericCastTo.
        /// </summary>
        public static T GetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                 , int aMiniNum = 0, T aDefault = default) where T: struct {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToInt(vVal, out var vRes, 0)) return NumericCastTo<T>.From(vRes);
            return aDefault;
        }

        public static T? GetNuEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, int aTableNum = 0, int aLineNum = 0
                                      , int aMiniNum = 0) where T: struct {
            var vVal = aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum);
            if (Stable.TryStrToInt(vVal, out var vRes, 0)) return NumericCastTo<T?>.From(vRes);
            return null;
        }

        public static void SetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, T aValue, int aTableNum = 0
                                    , int aLineNum = 0, int aMiniNum = 0) where T: struct {
            var vIntValue = NumericCastTo<int>.From(aValue);
            aStorage.SetValue(aKey, vIntValue.StableToString(), aTableNum, aLineNum, aMiniNum);
        }

        public static void SetEnum<T>(this PfrCellsStorage aStorage, PfrKey aKey, T? aValue, int aTableNum = 0
                                    , int aLineNum = 0, int aMiniNum = 0) where T: struct {
            if (aValue.HasValue) {
                var vIntValue = NumericCastTo<int>.From(aValue.Value); 
                aStorage.SetValue(aKey, vIntValue.StableToString(), aTableNum, aLineNum, aMiniNum);
            } else {
                aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum);
            }
        }
    }
}
