/*
 * Holds a sparse set of string values addressed by CellKey, kept in an AvlTree ordered by
 * CellKeysComparer. The store is filled from an OiDataTable, reading columns by name, or from an
 * NpgsqlDataReader, reading columns by position, and each load first clears what was there.
 * GetValue, SetValue and RemoveValue then work on one cell at a time, and AreEqual compares two
 * stores. SetValue stores a value only if it passes NotNullOrEmpty; otherwise it deletes the cell.
 */
using System;
using System.Data.Common;
using Npgsql;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   internal class PfrCellsStorage {
      public PfrCellsStorage() {
      }

      public PfrCellsStorage(OiDataTable aTable) {
         LoadFromTable(aTable);
      }

      public PfrCellsStorage(NpgsqlDataReader aReader) {
         LoadFromSqlReader(aReader);
      }

      /// <summary>
      /// CellKey instances placed in this tree must not be changed afterwards, because their fields
      /// fix their position in the ordering.
      /// </summary>
      private readonly AvlTree<CellKey, String> fCells = new AvlTree<CellKey, string>(CellKeysComparer.StaticComparer);

      public void LoadFromTable(OiDataTable aTable) {
         fCells.Clear();
         var KeyCol      = aTable.FindColumn("KEY"     );
         var TableNumCol = aTable.FindColumn("TABLE_NUM");
         var LineNumCol  = aTable.FindColumn("LINE_NUM");
         var MiniNumCol  = aTable.FindColumn("MINI_NUM");
         var MicroNumCol = aTable.FindColumn("MICRO_NUM");
         var NanoNumCol  = aTable.FindColumn("NANO_NUM");
         var ValCol = aTable.FindColumn("VALUE");
         foreach (var lRow in aTable.Rows) {
            var lCellKey = new CellKey {
               Key      = (PfrKey)lRow.GetInt32(KeyCol),
               TableNum = lRow.GetInt32(TableNumCol),
               LineNum  = lRow.GetInt32 (LineNumCol),
               MiniNum  = lRow.GetInt32 (MiniNumCol),
               MicroNum = lRow.GetInt32 (MicroNumCol),
               NanoNum  = lRow.GetInt32 (NanoNumCol),
            };
            // Values go into the tree directly here, without passing through SetValue's
            // NotNullOrEmpty check.
            fCells.Set(lCellKey, lRow.GetString(ValCol));
         }
      }

      public void LoadFromSqlReader(NpgsqlDataReader aReader) {
         fCells.Clear();
         // The query feeding this reader must return key, table, line, mini, micro, nano and value
         // in columns 0 to 6, in that order.
         while (aReader.Read()) {
            PfrKey lKey = (PfrKey)aReader.XGetInt32(0);
            Int32 lTableNum = aReader.XGetInt32(1);
            Int32 lLineNum = aReader.XGetInt32(2);
            Int32 lMiniNum = aReader.XGetInt32(3);
            Int32 lMicroNum = aReader.XGetInt32(4);
            Int32 lNanoNum = aReader.XGetInt32(5);
            var lStrValue = aReader.XGetString(6);
            // Going through SetValue means rows whose value fails NotNullOrEmpty are removed
            // rather than stored, unlike in LoadFromTable.
            SetValue(lKey, lStrValue, lTableNum, lLineNum, lMiniNum, lMicroNum, lNanoNum);
         }
      }

      public void Clear() {
         fCells.Clear();
      }

      public String GetValue(PfrKey aKey, Int32 aTableNum, Int32 aLineNum,
                           Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum, String aDefault = null) {
         // A fresh key is built for each lookup. The tree matches keys through the comparer, so
         // any key with equal fields finds the cell.
         CellKey lCellKey = new CellKey {
            Key = aKey,
            TableNum = aTableNum,
            LineNum = aLineNum,
            MiniNum = aMiniNum,
            MicroNum = aMicroNum,
            NanoNum = aNanoNum,
         };
         return fCells.GetValueDef(lCellKey, aDefault);
      }

      public void SetValue(PfrKey aKey, String aValue, Int32 aTableNum,
                           Int32 aLineNum, Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum) {
         if (aValue.NotNullOrEmpty()) {
            var lCellKey = new CellKey {
               Key = aKey,
               TableNum = aTableNum,
               LineNum = aLineNum,
               MiniNum = aMiniNum,
               MicroNum = aMicroNum,
               NanoNum = aNanoNum,
            };
            fCells.Set(lCellKey, aValue);
         }
         else {
            RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }

      public void RemoveValue(PfrKey aKey, Int32 aTableNum, Int32 aLineNum,
                              Int32 aMiniNum, Int32 aMicroNum, Int32 aNanoNum) {
         CellKey lCellKey = new CellKey {
            Key = aKey,
            TableNum = aTableNum,
            LineNum = aLineNum,
            MiniNum = aMiniNum,
            MicroNum = aMicroNum,
            NanoNum = aNanoNum,
         };
         fCells.TryDelete(lCellKey);
      }


      public static Boolean AreEqual(PfrCellsStorage aStore1, PfrCellsStorage aStore2) {
         // Two null stores are equal; one null store and one non-null store are unequal.
         if (aStore1 == null || aStore2 == null) return aStore1 == null && aStore2 == null;

         AvlTree<CellKey, String> lTree1 = aStore1.fCells;
         AvlTree<CellKey, String> lTree2 = aStore2.fCells;
         String lValue2;
         // First pass: every cell of the first store must have a value in the second store that
         // AreNotEqual does not reject.
         foreach (var lKey1 in lTree1.All(true)) {
            lValue2 = lTree2.GetValueDef(lKey1.Key);
            if (lKey1.Value.AreNotEqual(lValue2)) { return false; }
         }

         // Second pass looks only at emptiness. For each cell of the second store it fails when
         // exactly one side is empty, for example empty in store 1 but "5" in store 2.
         foreach (var lKey2 in lTree2.All(true)) {
            Boolean lBool1 = lTree1.GetValueDef(lKey2.Key).IsNullOrEmpty();
            Boolean lBool2 = lKey2.Value.IsNullOrEmpty();
            if (lBool1 || lBool2) {
               if (lBool1 != lBool2) { return false; }
            }
         }
         return true;
      }
   }

}
