/*
 * Six-part cell address, made of a PfrKey followed by table, line, mini, micro and nano numbers,
 * whose ordering is delegated to the shared CellKeysComparer.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Collections;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   internal class CellKey : IComparable<CellKey> {

      //-------- КЛЮЧ --------
      //
      public PfrKey Key;
      public int    TableNum;
      public int    LineNum;
      public int    MiniNum;
      public int    MicroNum;
      public int    NanoNum; 

      public int CompareTo(CellKey other) {
         return CellKeysComparer.StaticComparer.Compare(this, other);
      }
   }
}
