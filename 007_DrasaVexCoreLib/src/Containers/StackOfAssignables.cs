using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>
	/// Represents a stack container that is coupled to its lifetime.
	/// The container is used primarily when dealing with a stack of states.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class StackOfAssignables<T> where T : IAssignable<T>,new()
	{
		/// <summary>
		/// Slots are kept after a pop and reused by later pushes; values are copied into them with
		/// AssignFrom, so the stack owns its instances.
		/// </summary>
		protected readonly List<T> fStack = new List<T>();

		//State of the Stack; empty Stack, or some item on top.
		protected int fTop = -1;

		public StackOfAssignables() {}

		public void Push(T aValue)
		{
			++fTop;
			if (fTop >= fStack.Count)
			{
				// For a value type T the default value is used directly; for a reference type a
				// fresh instance is created to copy into.
				fStack.Add((default(T) != null) ? default(T) : new T());
			}
			// The pushed value is copied, so later changes to aValue do not affect the stack.
			AssignSlot(fTop, aValue);
		}
		private void AssignSlot(int aIndex, T aValue)
		{
			T slot = fStack[aIndex];
			slot.AssignFrom(aValue);
			fStack[aIndex] = slot;
		}
		/// <summary>
		/// Meant for a using block: disposing the keeper pops this push, unless ReleaseKeeper was
		/// called.
		/// </summary>
		public PushKeeper BalancedPush(T aValue)
		{
			this.Push(aValue);
			return new PushKeeper(this);
		}
		public T Pop()
		{
			if (fTop < 0) { throw new IndexOutOfRangeException("Pop on empty stack occured."); }
			--fTop;
			// The returned slot stays in the list and is overwritten by the next push at this
			// depth.
			return fStack[fTop + 1];
		}
		public void Drop()
		{
			if (fTop < 0) { throw new IndexOutOfRangeException("Pop on empty stack occured."); }
			--fTop;
		}

		public T TopValue
		{
			get
			{
				if (fTop >= 0) { return fStack[fTop]; }
				throw new IndexOutOfRangeException("Stack is empty.");
			}
			set
			{
				if (fTop >= 0) { AssignSlot(fTop, value); }
				else           { throw new IndexOutOfRangeException("Stack is empty."); }
			}
		}

		public T Peek() { return this.TopValue; }
		public void Poke(T aValue) { this.TopValue = aValue; }

		/// <summary>
		/// aIndex counts down from the top, 0 being the top; past the bottom this returns
		/// default(T).
		/// </summary>
		public T PeekAt(int aIndex)
		{
			if ((fTop - aIndex) >= 0) { return fStack[fTop - aIndex]; }
			return default(T);
		}
		public void PokeAt(int aIndex,T aValue)
		{
			if ((fTop - aIndex) >= 0) { AssignSlot(fTop - aIndex, aValue); }
		}

		/// <summary>
		/// Only resets the top; stored slots are kept for reuse.
		/// </summary>
		public void Clear() { fTop = -1; }

		public bool HasItems() { return fTop >= 0; }
		public int Count() { return fTop + 1; }


		/// <summary>
		/// Used to balance the stack when dealing with states.
		/// </summary>
		public class PushKeeper : IDisposable
		{
			private StackOfAssignables<T> fOwner;

			private PushKeeper() { }

			internal PushKeeper(StackOfAssignables<T> aOwner) { this.fOwner = aOwner; }

			public void Dispose()
			{
				if (fOwner != null) { fOwner.Pop(); }
			}

			public void ReleaseKeeper()
			{
				fOwner = null;
			}
		}
	}
}
