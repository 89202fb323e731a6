/*
 * Running median over the most recent values. Each window slot owns one node, and the nodes are
 * kept in value order in a doubly linked list between two sentinels. AddValue unlinks the reused
 * slot's node, re-inserts it at its sorted place, then walks in from the low end, so each call
 * takes time linear in the window size.
 */
using DrasaVex.CoreLib.Internal;
namespace DrasaVex.CoreLib
{
    public class MedianSequenceFilter : WindowedSequenceFilterBase
    {
        const bool cSearchFromStart = false;
        /// <summary>
        /// Node of the sorted list. IsTerm marks the two sentinels, which carry no value and stop
        /// scans.
        /// </summary>
        class TItem
        {
            public double Value;
            public TItem Prev;
            public TItem Next;
            public bool IsTerm;
            public int Index = -1;
        }
        TItem[] fWindow;
        TItem fStart;
        TItem fEnd;
        double fLastFilteredValue;
        public MedianSequenceFilter(int aWindowSize)
        {
            if (aWindowSize > 0)
                SetWindowSize(aWindowSize);
        }
        protected override void WindowSizeChanged(int aNewSize)
        {
            fWindow = new TItem[aNewSize];
            for (int i = 0; i < aNewSize; i++)
                fWindow[i] = new TItem { Index = i };
            fStart = new TItem { IsTerm = true, Index = -1 };
            fEnd = new TItem { IsTerm = true, Index = -2 };
            fStart.Next = fEnd;
            fEnd.Prev = fStart;
        }
        /// <summary>
        /// Sentinels are never unlinked, so the list always keeps both of its ends.
        /// </summary>
        void DeleteItem(TItem aItem)
        {
            if (aItem == null || aItem.IsTerm) return;
            aItem.Prev.Next = aItem.Next;
            aItem.Next.Prev = aItem.Prev;
        }
        void InsertBefore(TItem aAt, TItem aNewItem)
        {
            aNewItem.Prev = aAt.Prev;
            aNewItem.Next = aAt;
            aAt.Prev.Next = aNewItem;
            aAt.Prev = aNewItem;
        }
        void InsertAfter(TItem aAt, TItem aNewItem)
        {
            aNewItem.Next = aAt.Next;
            aNewItem.Prev = aAt;
            aAt.Next.Prev = aNewItem;
            aAt.Next = aNewItem;
        }
        public double AddValue(double aValue)
        {
            double result;
            var needDelete = PrepareNextValue();
            var item = fWindow[fPos];
            if (needDelete)
                DeleteItem(item);
            item.Value = aValue;
            // Scans back from the high end past larger values. Inserting after the stopping point
            // puts a repeated value after its equals, and a new minimum lands right after fStart.
            var sitem = fEnd.Prev;
            while (!sitem.IsTerm && sitem.Value > aValue) sitem = sitem.Prev;
            InsertAfter(sitem, item);
            if (fCount > 4)
            {
                // Picks the lower median, at index (fCount - 1) / 2 in sorted order. With 6
                // values, centPos is 3 and then 2, which gives the third smallest.
                var centPos = fCount >> 1;
                if ((fCount & 1) == 0) centPos--;
                item = fStart.Next;
                while (centPos > 0) { centPos--; item = item.Next; }
                result = item.Value;
            }
            else
            {
                // The same index spelled out for small counts: 1 or 2 values give the first node,
                // 3 or 4 give the second.
                switch(fCount)
                {
                    case 1:
                    case 2:
                        result = fStart.Next.Value;
                        break;
                    case 3:
                    case 4:
                        result = fStart.Next.Next.Value;
                        break;
                    default:
                        result = 0.0;
                        break;
                }
            }
            fLastFilteredValue = result;
            return result;
        }
    }
}
