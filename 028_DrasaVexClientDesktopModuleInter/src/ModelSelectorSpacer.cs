/*
 * GetPart returns column mappings for one document part: a top-level map of integer column pairs,
 * plus shell columns that each carry a key, a value and their own map of sub-column pairs, all
 * held in SortedDictionary, so iteration follows ascending key order.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Desktop.Module.Interface;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IModelSelectorSpacer
    {
        ModelSelectorResult GetPart(string partCode, string partName, string partHint, Guid documentId);
    }

    public class ModelSelectorResult
    {
        public SortedDictionary<int, int> ColumnPair;
        public List<ShellColumn> Shell;

        /// <summary>
        /// Both collections start empty rather than null, so callers can add pairs and shells
        /// straight away.
        /// </summary>
        public ModelSelectorResult()
        {
            ColumnPair = new SortedDictionary<int, int>();
            Shell = new List<ShellColumn>();
        }
    }

    public class ShellColumn
    {
        public int Key { get; set; }
        public int Value { get; set; }
        public SortedDictionary<int, int> SubColumnPair;
        /// <summary>
        /// The sub-pair map starts empty, so every shell column can be filled without a null check.
        /// </summary>
        public ShellColumn()
        {
            SubColumnPair = new SortedDictionary<int, int>();
        }
    }
}
