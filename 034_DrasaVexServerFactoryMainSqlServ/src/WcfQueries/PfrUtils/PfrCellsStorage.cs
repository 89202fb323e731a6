/*
 * Holds cells in memory as text values in a tree keyed by CellKey. The tree is filled from an
 * OiDataTable by column name or from a SqlDataReader by column position. GetValue, SetValue and
 * RemoveValue each build a CellKey from the six coordinates and act on the tree; SetValue stores
 * only non-empty text and removes the cell otherwise. AreEqual compares two stores cell by cell.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils
{
    internal class PfrCellsStorage
    {

        /// <summary>
        /// Built with CellKeysComparer, so a lookup matches only when all six key parts are equal.
        /// </summary>
        private readonly AvlTree<CellKey, string> fCells = new AvlTree<CellKey, string>(CellKeysComparer.StaticComparer);




        public PfrCellsStorage() { }

        public PfrCellsStorage(OiDataTable aTable)
        {
            LoadFromTable(aTable);
        }

        public PfrCellsStorage(SqlDataReader aReader)
        {
            LoadFromSqlReader(aReader);
        }


        /// <summary>
        /// Clears the tree first, so the table replaces the current contents rather than merging
        /// with them. It calls fCells.Set directly rather than SetValue, so SetValue's empty-text
        /// check is not applied: an empty VALUE string is kept as an entry.
        /// </summary>
        public void LoadFromTable(OiDataTable aTable)
        {
            fCells.Clear();

            OiDataColumn keyCol = aTable.FindColumn("KEY");
            OiDataColumn tableNumCol = aTable.FindColumn("TABLE_NUM");
            OiDataColumn lineNumCol = aTable.FindColumn("LINE_NUM");
            OiDataColumn miniNumCol = aTable.FindColumn("MINI_NUM");
            OiDataColumn microNumCol = aTable.FindColumn("MICRO_NUM");
            OiDataColumn nanoNumCol = aTable.FindColumn("NANO_NUM");
            OiDataColumn valueCol = aTable.FindColumn("VALUE");

            foreach (OiDataRow row in aTable.Rows)
            {
                var rk = new CellKey()
                {
                    Key = (PfrKey)row.GetInt32(keyCol),
                    TableNum = row.GetInt32(tableNumCol),
                    LineNum = row.GetInt32(lineNumCol),
                    MiniNum = row.GetInt32(miniNumCol),
                    MicroNum = row.GetInt32(microNumCol),
                    NanoNum = row.GetInt32(nanoNumCol),
                };

                fCells.Set(rk, row.GetString(valueCol));
            }
        }

        /// <summary>
        /// Reads columns by position: 0 is the key, 1 to 5 are the table, line, mini, micro and
        /// nano numbers, and 6 is the value, so the query must select them in that order. Each row
        /// goes through SetValue, so empty values are not stored. The reader is read to the end but
        /// not closed here.
        /// </summary>
        public void LoadFromSqlReader(SqlDataReader aReader)
        {
            fCells.Clear();

            while (aReader.Read())
            {
                var key = (PfrKey)aReader.XGetInt32(0);
                int tableNum = aReader.XGetInt32(1);
                int lineNum = aReader.XGetInt32(2);
                int miniNum = aReader.XGetInt32(3);
                int microNum = aReader.XGetInt32(4);
                int nanoNum = aReader.XGetInt32(5);
                string value = aReader.XGetString(6);

                SetValue(key, value, tableNum, lineNum, miniNum, microNum, nanoNum);
            }
        }


        public void Clear()
        {
            fCells.Clear();
        }





        /// <summary>
        /// aDefault is what the lookup gets when no cell has this exact key; the extension getters
        /// rely on its null default.
        /// </summary>
        public string GetValue(PfrKey aKey,
                               int aTableNum,
                               int aLineNum,
                               int aMiniNum,
                               int aMicroNum,
                               int aNanoNum,
                               string aDefault = null)
        {
            var rk = new CellKey()
            {
                Key = aKey,
                TableNum = aTableNum,
                LineNum = aLineNum,
                MiniNum = aMiniNum,
                MicroNum = aMicroNum,
                NanoNum = aNanoNum,
            };

            return fCells.GetValueDef(rk, aDefault);
        }




        /// <summary>
        /// Null or empty text is never stored; it removes the cell instead, so absence is the only
        /// form a blank value takes.
        /// </summary>
        public void SetValue(PfrKey aKey, string aValue,
                             int aTableNum,
                             int aLineNum,
                             int aMiniNum,
                             int aMicroNum,
                             int aNanoNum)
        {
            if (aValue.NotNullOrEmpty())
            {
                var rk = new CellKey()
                {
                    Key = aKey,
                    TableNum = aTableNum,
                    LineNum = aLineNum,
                    MiniNum = aMiniNum,
                    MicroNum = aMicroNum,
                    NanoNum = aNanoNum,
                };
                
                fCells.Set(rk, aValue);
            }
            else
            {
                RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
            }
        }




        public void RemoveValue(PfrKey aKey,
                                int aTableNum,
                                int aLineNum,
                                int aMiniNum,
                                int aMicroNum,
                                int aNanoNum)
        {
            var rk = new CellKey()
            {
                Key = aKey,
                TableNum = aTableNum,
                LineNum = aLineNum,
                MiniNum = aMiniNum,
                MicroNum = aMicroNum,
                NanoNum = aNanoNum,
            };
            
            fCells.TryDelete(rk);
        }



        /// <summary>
        /// Two null stores count as equal, while exactly one null store counts as unequal.
        /// </summary>
        public static bool AreEqual(PfrCellsStorage aStore1, PfrCellsStorage aStore2)
        {
            if (aStore1 == null || aStore2 == null)
            {
                return aStore1 == null && aStore2 == null;
            }


            AvlTree<CellKey, string> ft1 = aStore1.fCells;
            AvlTree<CellKey, string> ft2 = aStore2.fCells;

            //Перебираем одну с проверкой на наличие
            //Перебираем вторую с проверкой на отсутствие


            foreach (var pair in ft1.All(true))
            {
                // ts2 is what store 2 holds at the same key. A single difference reported by
                // AreNotEqual ends the comparison with false.
                string ts2 = ft2.GetValueDef(pair.Key);
                if (pair.Value.AreNotEqual(ts2))
                {
                    return false;
                }
            }

            // This pass only catches keys whose value is empty on exactly one side, such as a
            // non-empty cell in store 2 that store 1 lacks; two empty values count as equal, and
            // differing non-empty texts were already caught by the first pass.
            foreach (var pair in ft2.All(true))
            {
                string ts1 = ft1.GetValueDef(pair.Key);

                bool waitFront = ts1.IsNullOrEmpty();
                bool waitBack = pair.Value.IsNullOrEmpty();

                if (waitFront || waitBack)
                {
                    if (waitFront != waitBack)
                    {
                        return false;
                    }
                }
            }

            return true;
        }




    }
}
