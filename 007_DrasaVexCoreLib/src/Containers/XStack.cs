using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>Stack whose slots are kept for reuse; Top reads and writes the top item in place.</summary>
	public class XStack<T>
	{
		protected readonly List<T> fItems = new List<T>();
		protected int fTop = -1;

		public void Push(T aValue)
		{
			++fTop;
			if (fTop < fItems.Count) fItems[fTop] = aValue; else fItems.Add(aValue);
		}
		/// <summary>Pushes and returns a keeper that pops on Dispose (for a using block).</summary>
		public PushKeeper BalancedPush(T aValue)
		{
			Push(aValue);
			return new PushKeeper(this);
		}
		public T Pop()
		{
			if (fTop < 0) throw new IndexOutOfRangeException("Pop on empty stack occured.");
			T lValue = fItems[fTop];
			fItems[fTop--] = default(T);
			return lValue;
		}
		public T Top
		{
			get { if (fTop < 0) throw new IndexOutOfRangeException("Stack is empty."); return fItems[fTop]; }
			set { if (fTop < 0) throw new IndexOutOfRangeException("Stack is empty."); fItems[fTop] = value; }
		}
		/// <summary>The top item, or default(T) on an empty stack.</summary>
		public T TopDef { get { return fTop >= 0 ? fItems[fTop] : default(T); } }

		public void Clear()
		{
			for (int i = 0; i <= fTop; i++) fItems[i] = default(T);
			fTop = -1;
		}
		public bool HasItems() { return fTop >= 0; }
		public int Count() { return fTop + 1; }

		/// <summary>Saved state of the stack: its depth and, unless only the depth was asked for, its items.</summary>
		public struct Checkpoint
		{
			internal int Count;
			internal T[] Items;
		}

		/// <summary>Records the stack in rState; aCountOnly keeps only the depth (enough when the
		/// items below it are not popped before the rollback).</summary>
		public void MakeCheckpoint(ref Checkpoint rState, bool aCountOnly)
		{
			rState.Count = fTop + 1;
			if (aCountOnly) { rState.Items = null; return; }
			if (rState.Items == null || rState.Items.Length < rState.Count) rState.Items = new T[rState.Count];
			fItems.CopyTo(0, rState.Items, 0, rState.Count);
		}

		/// <summary>Restores the stack recorded in aState; aDiscarded gets every item now on the
		/// stack that the checkpoint does not hold (pushed after it). A depth-only checkpoint
		/// cannot bring back items popped since.</summary>
		public void RollbackToCheckpoint(ref Checkpoint aState, Action<T> aDiscarded)
		{
			var lCmp = EqualityComparer<T>.Default;
			for (int i = fTop; i >= 0; i--)
			{
				bool lKept = i < aState.Count && (aState.Items == null || lCmp.Equals(fItems[i], aState.Items[i]));
				if (!lKept && aDiscarded != null) aDiscarded(fItems[i]);
			}
			if (aState.Items == null)
			{
				while (fTop >= aState.Count) fItems[fTop--] = default(T);
				return;
			}
			Clear();
			for (int i = 0; i < aState.Count; i++) Push(aState.Items[i]);
		}

		/// <summary>Pops the balanced push on Dispose, unless ReleaseKeeper was called.</summary>
		public class PushKeeper : IDisposable
		{
			private XStack<T> fOwner;
			internal PushKeeper(XStack<T> aOwner) { fOwner = aOwner; }
			public void Dispose() { if (fOwner != null) { fOwner.Pop(); fOwner = null; } }
			public void ReleaseKeeper() { fOwner = null; }
		}
	}
}
