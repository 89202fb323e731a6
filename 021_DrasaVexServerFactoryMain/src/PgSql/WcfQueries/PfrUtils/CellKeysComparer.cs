/*
 * Orders CellKey values lexicographically; its single static instance serves both
 * CellKey.CompareTo and the tree in PfrCellsStorage.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;


namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   internal class CellKeysComparer : IKeysComparer<CellKey> {
      public static readonly CellKeysComparer StaticComparer = new CellKeysComparer();

      /// <summary>
      /// The first differing field decides: (K, 1, 9, 0, 0, 0) precedes (K, 2, 0, 0, 0, 0) because
      /// TableNum 1 &lt; 2. All six fields equal gives 0.
      /// </summary>
      public int Compare(CellKey aKey1, CellKey aKey2) {
         if (aKey1.Key != aKey2.Key) return aKey1.Key < aKey2.Key ? -1 : 1;
         if (aKey1.TableNum != aKey2.TableNum) return aKey1.TableNum < aKey2.TableNum ? -1 : 1;
         if (aKey1.LineNum != aKey2.LineNum) return aKey1.LineNum < aKey2.LineNum ? -1 : 1;
         if (aKey1.MiniNum != aKey2.MiniNum) return aKey1.MiniNum < aKey2.MiniNum ? -1 : 1;
         if (aKey1.MicroNum != aKey2.MicroNum) return aKey1.MicroNum < aKey2.MicroNum ? -1 : 1;
         if (aKey1.NanoNum != aKey2.NanoNum) return aKey1.NanoNum < aKey2.NanoNum ? -1 : 1;
         return 0;
      }

   }


}
