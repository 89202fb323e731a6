using System.Collections.Generic;

namespace DrasaVex.Client.Main.PrintDoc.Dictionary
{
    /// <summary>
    /// Справочник пар столбцов Big Data
    /// </summary>
    public class BigDataColumns
    {
        /// <summary>
        /// Словарь [Dbf-колонка] = [B2W-колонка]
        /// В Big Data есть повторяющиеся колонки -
        /// таковыми являются колонки с одинаковыми Id в Подстроке(281) и Подстроке(297)
        /// </summary>
        public SortedDictionary<int, int> ColumnPair;
        /// <summary>
        /// Holds column pairs in the same [Dbf column] = [B2W column] form as ColumnPair, kept
        /// separately for the shell part of the data. Being a SortedDictionary, it iterates in
        /// ascending order of the Dbf column number.
        /// </summary>
        public SortedDictionary<int, int> ShellColumnPair;
        /// <summary>
        /// Holds column pairs in the same form for sub-rows. Because it is a separate dictionary, a
        /// Dbf column Id that repeats between sub-rows can map to a different B2W column here than
        /// it does in ColumnPair.
        /// </summary>
        public SortedDictionary<int, int> SubColumnPair;
        
        #region Конструктор

        /// <summary>
        /// All three maps are created empty here, so callers can add to them straight away without
        /// a null check. Add throws on a Dbf column that is already present, while the indexer
        /// quietly replaces the existing pair.
        /// </summary>
        public BigDataColumns()
        {
            // A SortedDictionary keeps its keys in ascending order, so iterating gives pairs by
            // increasing Dbf column number. That order holds whatever order the pairs were added
            // in.
            ColumnPair = new SortedDictionary<int, int>();
            ShellColumnPair = new SortedDictionary<int, int>();
            SubColumnPair = new SortedDictionary<int, int>();
        }

        #endregion
    }
}
