/*
 * Records nested file regions as ranges that carry user data, and later finds the innermost
 * recorded range that covers a given position. Callers open ranges onto a stack and close or
 * discard them in reverse order. Each new range takes the current stack top as its Parent, and a
 * closed valid non-empty range is appended to a flat list. Before the first search the list is
 * filtered and sorted by start, and a lookup is a binary search followed by a walk up the Parent
 * chain. Any open, close or discard clears the prepared flag, so the next Search re-sorts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib.Containers;


namespace DrasaVex.CoreLib.Xml
{
  public struct FilePos
  {
    public long Line;
    public long Pos;

    public FilePos(long aPos)
    {
      Line = 0;
      Pos = aPos;
    }

    public FilePos(long aLine, long aPos)
    {
      Line = aLine;
      Pos = aPos;
    }

    /// <summary>
    /// A later line always wins regardless of Pos, so (2, 0) compares greater than (1, 500).
    /// </summary>
    public static int Compare(ref FilePos aValue1, ref FilePos aValue2)
    {
      if (aValue1.Line == aValue2.Line)
      {
        if (aValue1.Pos > aValue2.Pos) return 1;
        if (aValue1.Pos < aValue2.Pos) return -1;
        return 0;
      } else
      {
        if (aValue1.Line > aValue2.Line) return 1;
        return -1;
      }
    }

    public override string ToString()
    {
      return "(" + Line.ToString() + ", " + Pos.ToString() + ")";
    }
  }

  /// <summary>
  /// End keeps its default value until the range is closed, and Parent points to the range that was
  /// open when this one opened, which forms the chain that Search walks.
  /// </summary>
  public class FileRange<TData>
  {
    public FilePos Start;
    public FilePos End;

    public TData Data;

    public FileRange<TData> Parent;
    public bool IsDiscarded;
    public string Comment;

    public FileRange(FilePos aStart, TData aData)
    {
      Start = aStart; Data = aData;
    }

    public FileRange(FilePos aStart, FilePos aEnd, TData aData)
    {
      Start = aStart; End = aEnd;
      Data = aData;
    }

    /// <summary>
    /// IsEmpty is the exact complement of IsValidAndNonEmpty, so a reversed range counts as empty
    /// as well as invalid.
    /// </summary>
    public bool IsValid()
    {
      return FilePos.Compare(ref Start, ref End) <= 0;
    }

    public bool IsValidAndNonEmpty()
    {
      return FilePos.Compare(ref Start, ref End) < 0;
    }

    public bool IsEmpty()
    {
      return FilePos.Compare(ref Start, ref End) >= 0;
    }

    /// <summary>
    /// A range counts as discarded if any ancestor is, so ranges closed normally inside a
    /// later-discarded range are still dropped by PrepareForSearching.
    /// </summary>
    public bool IsDiscardedRecursively()
    {
      if (IsDiscarded) return true;

      var lParent = Parent;
      while (lParent != null)
      {
        if (lParent.IsDiscarded) return true;
        lParent = lParent.Parent;
      }
      return false;
    }

    /// <summary>
    /// Start is inclusive and End is exclusive: the range (0,5)-(0,10) contains (0,5) but not
    /// (0,10).
    /// </summary>
    public bool IsInside(ref FilePos aPos)
    {
      return  (FilePos.Compare(ref Start, ref aPos) <= 0) && (FilePos.Compare(ref aPos, ref End) < 0);
    }

    /// <summary>
    /// With equal starts the End comparison is negated, so the longer range sorts first:
    /// (0,5)-(0,20) precedes (0,5)-(0,10), which places an enclosing range before the ranges nested
    /// in it.
    /// </summary>
    public static int Compare(FileRange<TData> aValue1, FileRange<TData> aValue2)
    {
      var lComp = FilePos.Compare(ref aValue1.Start, ref aValue2.Start);
      if (lComp == 0) lComp = -FilePos.Compare(ref aValue1.End, ref aValue2.End);
      return lComp;
    }

    public override string ToString()
    {
      var lDataStr = (Data != null) ? Data.ToString() : "null";
      return "{" + Start.ToString() + " - " + End.ToString() +
        (IsDiscarded ? " [DISCARDED]" : null) + ", " +
        (Stuff.NotNullOrEmpty(Comment) ? "[" + Comment + "]" : "") + ", {" + lDataStr + "}}";
    }

    #region Comparer

    public class Comparer : System.Collections.Generic.IComparer<FileRange<TData>>
    {
      int System.Collections.Generic.IComparer<FileRange<TData>>.Compare(FileRange<TData> x, FileRange<TData> y)
      {
        return Compare(x, y);
      }
    }

    #endregion
  }


  public class FileRangesMap<TData>
  {
    /// <summary>
    /// When false, IntOpenRange still returns a detached range, but closing, discarding and adding
    /// return immediately, so nothing is recorded.
    /// </summary>
    public bool Enabled = true;

    /// <summary>
    /// Closed ranges are kept in close order until PrepareForSearching filters this list and sorts
    /// it.
    /// </summary>
    List<FileRange<TData>> fRanges = new List<FileRange<TData>>();
    /// <summary>
    /// The top of this stack is the innermost open range, and it is the one that every close or
    /// discard pops.
    /// </summary>
    readonly XStack<FileRange<TData>> fOpenRanges = new XStack<FileRange<TData>>();
    /// <summary>
    /// Once the binary search window holds fewer than this many entries, IntBinSearch switches to a
    /// backward linear scan.
    /// </summary>
    private const int cLinearSearchThreshold = 7;

    /// <summary>
    /// Every mutation clears this flag, and Search calls PrepareForSearching whenever it is false.
    /// </summary>
    bool fIsPreparedForSearch;
    
    public FileRange<TData> CurrRange
    {
      get { return fOpenRanges.TopDef; }
    }

    IFilePosProvider fPosProvider;
    public IFilePosProvider PosProvider
    {
      get { return fPosProvider; }
      set { fPosProvider = value; }
    }

    public void Clear()
    {
      fOpenRanges.Clear();
      fRanges.Clear();
      fIsPreparedForSearch = false;
    }

    public void OpenRange(FilePos aStartPos, TData aData, string aComment = null)
    {
      IntOpenRange( ref aStartPos, aData, aComment);
    }

    /// <summary>
    /// The overloads without an explicit position require PosProvider: opening reads GetPos(false)
    /// and closing reads GetPos(true).
    /// </summary>
    public void OpenRange(TData aData, string aComment = null)
    {
      if (fPosProvider == null) throw new InvalidOperationException("Не указан источник позиционирования.");
      var lStart = fPosProvider.GetPos(false);
      IntOpenRange( ref lStart, aData, aComment);
    }

    /// <summary>
    /// The keeper closes whatever range is on top when it is disposed, so a using block balances
    /// this open only if nested opens are closed first.
    /// </summary>
    public RangeKeeper OpenBalanced(TData aData, string aComment = null)
    {
      if (fPosProvider == null) throw new InvalidOperationException("Не указан источник позиционирования.");
      var lStart = fPosProvider.GetPos(false);
      var lRange = IntOpenRange( ref lStart, aData, aComment);
      return new RangeKeeper(lRange, this);
    }

    public void DiscardRange()
    {
      IntDiscardRange();
    }

    public void CloseRange(FilePos aEndPos)
    {
      IntCloseRange(ref aEndPos);
    }

    public void CloseRange()
    {
      IntCloseRange();
    }

    /// <summary>
    /// Each keeper acts at most once, because the first of Dispose, CloseRange or DiscardRange
    /// nulls fOwner; an explicit close inside a using block is therefore not followed by a second
    /// pop on Dispose.
    /// </summary>
    public class RangeKeeper : IDisposable
    {
      FileRangesMap<TData> fOwner;
      FileRange<TData> fRange;

      // ReSharper disable once UnusedMember.Local
      private RangeKeeper()
      {
      }

      internal RangeKeeper(FileRange<TData> aRange, FileRangesMap<TData> aOwner)
      {
        fOwner = aOwner;
        fRange = aRange;
      }

      public void Dispose()
      {
        if (fOwner != null)
        {
          fOwner.IntCloseRangeByKeeper(false);
          fOwner = null;
        }
      }

      public void DiscardRange()
      {
        if (fOwner != null)
        {
          fOwner.IntDiscardRange();
          fOwner = null;
        }
      }

      public void CloseRange()
      {
        if (fOwner != null)
        {
          fOwner.IntCloseRange();
          fOwner = null;
        }
      }

      public void CloseRange(FilePos aEndPos)
      {
        if (fOwner != null)
        {
          fOwner.IntCloseRange(ref aEndPos);
          fOwner = null;
        }
      }
    }

    /// <summary>
    /// A zero-length or reversed range is not stored and is flagged discarded instead.
    /// </summary>
    protected void IntAddRange(FileRange<TData> aRange)
    {
      if (!Enabled) return;

      fIsPreparedForSearch = false;

      if (aRange.IsValidAndNonEmpty())
      {
        fRanges.Add(aRange);
      }
      else aRange.IsDiscarded = true;
    }

    /// <summary>
    /// The disabled path builds the range with the same Parent and Comment but does not push it, so
    /// callers and keepers still receive an object.
    /// </summary>
    protected FileRange<TData> IntOpenRange(ref FilePos aStartPos, TData aData, string aComment)
    {
      if (Enabled)
      {
        fIsPreparedForSearch = false;

        var lRange = new FileRange<TData>(aStartPos, aData);
        lRange.Parent = fOpenRanges.TopDef;
        lRange.Comment = aComment;
        fOpenRanges.Push(lRange);
        return lRange;
      }

      return new FileRange<TData>( aStartPos, aData) {Parent = fOpenRanges.TopDef, Comment = aComment};
    }

    /// <summary>
    /// This throws when nothing is open; otherwise the popped range takes the given end and is
    /// passed through IntAddRange.
    /// </summary>
    protected void IntCloseRange(ref FilePos aEndPos)
    {
      if (!Enabled) return;

      fIsPreparedForSearch = false;

      if (fOpenRanges.HasItems())
      {
        var lRange = fOpenRanges.Pop();
        lRange.End = aEndPos;
        IntAddRange(lRange);
      } else throw new InvalidOperationException("Файловый диапазон не был открыт.");
    }

    protected void IntCloseRange()
    {
      if (!Enabled) return;

      fIsPreparedForSearch = false;
      
      if (fOpenRanges.HasItems())
      {
        var lRange = fOpenRanges.Pop();
        // The range is popped before the provider check, so a missing provider throws after the
        // range has already left the stack.
        if (fPosProvider != null)
        {
          lRange.End = fPosProvider.GetPos(true);
          IntAddRange(lRange);
        } else throw new InvalidOperationException("Не указан источник позиционирования.");
      }
      else throw new InvalidOperationException("Файловый диапазон не был открыт.");
    }

    /// <summary>
    /// Ranges already closed inside this one keep their Parent link to it, so
    /// IsDiscardedRecursively removes them during PrepareForSearching.
    /// </summary>
    protected void IntDiscardRange()
    {
      if (!Enabled) return;

      fIsPreparedForSearch = false;

      if (fOpenRanges.HasItems())
      {
        var lRange = fOpenRanges.Pop();
        lRange.IsDiscarded = true;
        lRange.Parent = null;
      }
      else throw new InvalidOperationException("Файловый диапазон не был открыт.");
    }

    /// <summary>
    /// On the close path a missing provider does not throw; the popped range is dropped without
    /// being stored or flagged.
    /// </summary>
    protected void IntCloseRangeByKeeper(bool aDiscard)
    {
      if (!Enabled) return;

      fIsPreparedForSearch = false;

      if (fOpenRanges.HasItems())
      {
        var lRange = fOpenRanges.Pop();
        if (!aDiscard)
        {
          if (fPosProvider != null)
          {
            lRange.End = fPosProvider.GetPos(true);
            IntAddRange(lRange);
          }
        } else
        {
          lRange.IsDiscarded = true;
          lRange.Parent = null;
        }
      }
      else throw new InvalidOperationException("Файловый диапазон не был открыт.");
    }

    /// <summary>
    /// The list is counted first and copied only when something must be removed, so an all-good
    /// list is sorted in place with no new allocation.
    /// </summary>
    public void PrepareForSearching()
    {
      // убиваем не интересные и необрабатываемые диапазоны
      var lCountToRemove = fRanges.Count( x => x.IsDiscardedRecursively() || !x.IsValid() );
      if (lCountToRemove > 0)
      {
        var lNewList = new List<FileRange<TData>>(fRanges.Count - lCountToRemove);
        lNewList.AddRange( fRanges.Where( x => !x.IsDiscardedRecursively() && x.IsValid() ) );
        fRanges = lNewList;
      }

      // Search and IntBinSearch rely on this order, which is the order defined by
      // FileRange.Compare.
      fRanges.Sort( new FileRange<TData>.Comparer() );
      fIsPreparedForSearch = true;
    }

    public bool IsPreparedForSearch
    {
      get { return fIsPreparedForSearch; }
    }

    /// <summary>
    /// Example: sorted A (0,0)-(0,100) and B (0,10)-(0,20), where B opened inside A so B.Parent is
    /// A. For (0,30) the search yields index 2, B does not contain the position, and the Parent
    /// walk returns A. A position before every start yields index 0 and null.
    /// </summary>
    public FileRange<TData> Search(FilePos aPos)
    {
      if (!fIsPreparedForSearch) PrepareForSearching();
      if (fRanges.Count == 0) return null;
      var lRangeIndex = IntBinSearch(ref aPos);

      if (lRangeIndex > 0)
      {
        var lRange = fRanges[lRangeIndex-1];
        while ( lRange != null )
        {
          if (lRange.IsInside( ref aPos )) return lRange;
          lRange = lRange.Parent;
        }
      }
      return null;
    }

    /// <summary>
    /// This returns how many ranges start at or before aValue, which is the index just past the
    /// last such range; it requires a non-empty list. The two early checks establish Start[first]
    /// &lt;= aValue &lt; Start[last], and each halving keeps that invariant by moving the bound on
    /// the same side as mid.
    /// </summary>
    private int IntBinSearch(ref FilePos aValue)
    {
      var firstIndex = 0;
      var lastIndex = fRanges.Count - 1;
      var lMidIndex = 0;
      if (FilePos.Compare(ref aValue, ref fRanges[lastIndex].Start) >= 0) return lastIndex + 1;
      if (FilePos.Compare(ref aValue, ref fRanges[firstIndex].Start) < 0) return firstIndex;

      while (true)
      {
        if ((lastIndex - firstIndex + 1) < cLinearSearchThreshold)
        {
          return IntLinearSearch( ref aValue, firstIndex, lastIndex );
        }

        lMidIndex = (firstIndex + lastIndex) / 2;

        if (FilePos.Compare(ref aValue, ref fRanges[lMidIndex].Start) < 0) lastIndex = lMidIndex;
        else firstIndex = lMidIndex;
      }
    }

    /// <summary>
    /// The invariant Start[aFirstIndex] &lt;= aValue guarantees a hit at aFirstIndex at the latest.
    /// </summary>
    private int IntLinearSearch(ref FilePos aValue, int aFirstIndex, int aLastIndex)
    {
      for (var i = aLastIndex; i >= aFirstIndex; i--)
      {
        if (FilePos.Compare(ref aValue, ref fRanges[i].Start) >= 0) return i + 1;
      }
      return aFirstIndex;
    }

    public string Dump()
    {
      var lStrB = new StringBuilder();
      foreach (var lRange in fRanges) lStrB.AppendLine(lRange.ToString());
      return lStrB.ToString();
    }

    #region Checkpoints

    /// <summary>
    /// A checkpoint holds the stack state together with the list length at the moment it was taken.
    /// </summary>
    public struct Checkpoint
    {
      public XStack<FileRange<TData>>.Checkpoint OpenRangeCP;
      public int RangesCount;
    }

    public void MakeCheckpoint(ref Checkpoint rState)
    {
      fOpenRanges.MakeCheckpoint(ref rState.OpenRangeCP, false);
      rState.RangesCount = fRanges.Count;
    }

    public Checkpoint MakeCheckpoint()
    {
      var lCP = new Checkpoint();
      MakeCheckpoint(ref lCP);
      return lCP;
    }

    /// <summary>
    /// The callbacks passed to the stack and the list mark each range handed to them as discarded,
    /// so ranges nested inside such a range are also excluded by the recursive check.
    /// </summary>
    public void RollbackToCheckpoint(ref Checkpoint aState)
    {
      fOpenRanges.RollbackToCheckpoint(ref aState.OpenRangeCP, x => { if (x != null) x.IsDiscarded = true; });
      fRanges.SetCount(aState.RangesCount, null, x => { if (x != null) x.IsDiscarded = true; });
    }

    #endregion
  }
}
