/*
 * Tracks nesting and counters for dynamic import sections. DynContext nodes form a chain up to a
 * root made by the public constructor. Each child from CreateScion links to its parent, takes its
 * dynamic type from a tag, and starts at the parent's sheet and row positions. DynCtxCollection
 * finds a context by its exact tag object. DynStates lazily keeps one DynState per sheet and per
 * sheet, sheet index and row, each holding a current count and its highest count.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Export.KprImport
{
    internal class DynContext
    {
        public readonly DynContext Parent;
        public readonly ExchangeTemplate.Tag Tag;
        /// <summary>
        /// Each context gets its own key instance; CreateScion does not copy it, nor Dimension or
        /// CreateFakeRowDynamic.
        /// </summary>
        public CellKey Key = new CellKey();

        public ImpDynamicType Type;
        public ImpDynamicDimension Dimension;

        public int SheetIndex;
        public int RowIndex;
        public int PseudoNum;
        public int PseudoCode;
        public int SavedRowIndex;
        public bool CreateFakeRowDynamic;

        public DynContext()
        {
            Parent = null;
            Tag = null;
        }

        private DynContext(DynContext aParent, ExchangeTemplate.Tag aTag)
        {
            Parent = aParent;
            Tag = aTag;
            // A null tag leaves Type at its default value.
            if (aTag != null)
                Type = (ImpDynamicType)aTag.ImportDynamic;
        }

        /// <summary>
        /// Copies only the five position fields, so the child continues from where the parent
        /// stands now; because they are ints, later moves in one do not affect the other.
        /// </summary>
        public DynContext CreateScion(ExchangeTemplate.Tag aTag)
        {
            DynContext ctx = new DynContext(this, aTag);
            ctx.SheetIndex = SheetIndex;
            ctx.RowIndex = RowIndex;
            ctx.PseudoNum = PseudoNum;
            ctx.PseudoCode = PseudoCode;
            ctx.SavedRowIndex = SavedRowIndex;
            return ctx;
        }
    }

    internal class DynCtxCollection
    {
        private readonly List<DynContext> fItems = new List<DynContext>();

        public DynCtxCollection()
        {

        }

        public void Add(DynContext aItem)
        {
            fItems.Add(aItem);
        }

        /// <summary>
        /// Compares by reference rather than equality and returns the earliest added match, or null
        /// when there is none.
        /// </summary>
        public DynContext FindByTag(ExchangeTemplate.Tag aTag)
        {
            foreach (DynContext ctx in fItems)
                if (ReferenceEquals(ctx.Tag, aTag))
                    return ctx;

            return null;
        }
    }

    internal class DynState
    {
        private int fCount;
        private int fContinualMaxCount;
        private int fMaxCount;

        public DynState()
        {
        }

        public DynState(int aCount)
        {
            fCount = aCount;
        }

        public int GetCount()
        {
            return fCount;
        }

        public int GetMaxCount()
        {
            return fMaxCount;
        }

        /// <summary>
        /// The maximum only rises: after three increases it is 3, ResetCount drops the count to 0,
        /// and SetCountToMax brings it back to 3. SetCount below the maximum leaves the maximum as
        /// it is.
        /// </summary>
        public void IncreaseCount()
        {
            fCount++;

            if (fCount > fMaxCount)
                fMaxCount = fCount;
        }

        public void ResetCount()
        {
            fCount = 0;
        }

        public void SetCount(int aValue)
        {
            fCount = aValue;

            if (fCount > fMaxCount)
                fMaxCount = fCount;
        }

        public void SetCountToMax()
        {
            fCount = fMaxCount;
        }

        public int GetContinualMaxCount()
        {
            return fContinualMaxCount;
        }

        /// <summary>
        /// Stored separately; no other member of this class reads or changes it.
        /// </summary>
        public void SetContinualMaxCount(int aValue)
        {
            fContinualMaxCount = aValue;
        }
    }

    internal class DynStates
    {
        private AvlTree<CellKey, DynState> fStates = new AvlTree<CellKey, DynState>(CellKeyComparer.StaticComparer);
        /// <summary>
        /// This one lookup key is refilled on every call, so the tree stores a duplicate; storing
        /// the shared key would let the next call change a key already in the tree.
        /// </summary>
        private static CellKey fStaticKey = new CellKey();

        public DynStates()
        {

        }

        public DynState GetSheetState(int aSheet)
        {
            DynState state = null;
            // Length 1 marks a sheet-only key, which keeps it apart from the three-part row keys.
            fStaticKey.Length = 1;
            fStaticKey.Sheet = aSheet;

            if (!fStates.TryGetValue(fStaticKey, out state))
            {
                state = new DynState();
                fStates.Add(fStaticKey.Duplicate(), state);
            }

            return state;
        }

        public DynState GetRowState(int aSheet, int aSheetIndex, int aRow)
        {
            DynState state = null;

            fStaticKey.Length = 3;
            fStaticKey.Sheet = aSheet;
            fStaticKey.SheetIndex = aSheetIndex;
            fStaticKey.Row = aRow;

            if (!fStates.TryGetValue(fStaticKey, out state))
            {
                state = new DynState();
                fStates.Add(fStaticKey.Duplicate(), state);
            }

            return state;
        }
    }
}
