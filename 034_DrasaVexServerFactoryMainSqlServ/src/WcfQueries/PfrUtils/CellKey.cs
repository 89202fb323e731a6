/*
 * Defines the six-part address of a stored cell and how such addresses are ordered. The fields are
 * compared in the order Key, TableNum, LineNum, MiniNum, MicroNum, NanoNum, and the first one that
 * differs decides the result. CellKey.CompareTo goes through the shared static comparer, which
 * PfrCellsStorage hands to its tree, so a lookup there matches only when all six parts are equal.
 */
using System;
using DrasaVex.CoreLib.Collections;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils
{
    internal class CellKey : IComparable<CellKey>
    {

        public PfrKey Key;

        public int TableNum;

        public int LineNum;

        public int MiniNum;

        public int MicroNum;

        public int NanoNum;



        public int CompareTo(CellKey other)
        {
            return CellKeysComparer.StaticComparer.Compare(this, other);
        }
    }


    internal class CellKeysComparer : IKeysComparer<CellKey>
    {
        public static readonly CellKeysComparer StaticComparer = new CellKeysComparer();


        /// <summary>
        /// Returns only -1, 0 or 1, using relational tests rather than subtraction, so extreme
        /// values such as int.MinValue cannot overflow. Example: with equal Key, (TableNum 1,
        /// LineNum 9) sorts before (TableNum 2, LineNum 0), because TableNum is the first part that
        /// differs.
        /// </summary>
        public int Compare(CellKey aKey1, CellKey aKey2)
        {
            if (aKey1.Key != aKey2.Key)
            {
                return aKey1.Key < aKey2.Key ? -1 : 1;
            }


            if (aKey1.TableNum != aKey2.TableNum)
            {
                return aKey1.TableNum < aKey2.TableNum ? -1 : 1;
            }


            if (aKey1.LineNum != aKey2.LineNum)
            {
                return aKey1.LineNum < aKey2.LineNum ? -1 : 1;
            }



            if (aKey1.MiniNum != aKey2.MiniNum)
            {
                return aKey1.MiniNum < aKey2.MiniNum ? -1 : 1;
            }

            if (aKey1.MicroNum != aKey2.MicroNum)
            {
                return aKey1.MicroNum < aKey2.MicroNum ? -1 : 1;
            }


            if (aKey1.NanoNum != aKey2.NanoNum)
            {
                return aKey1.NanoNum < aKey2.NanoNum ? -1 : 1;
            }

            return 0;
        }
    }

}
