using System.Collections.Generic;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>
	/// An object that can be given back to the allocator it came from, to be reused by a later
	/// Aquire. Objects made with new belong to no allocator; Forfeit on them does nothing.
	/// </summary>
	public abstract class OiRecuperable<T> where T : OiRecuperable<T>, new()
	{
		internal OiRecuperableAllocator<T> fAllocator;

		/// <summary>Returns this object to its allocator; a second Forfeit does nothing.</summary>
		public virtual void Forfeit()
		{
			OiRecuperableAllocator<T> lAllocator = fAllocator;
			if (lAllocator == null) return;
			fAllocator = null;
			lAllocator.Recuperate((T)this);
		}
	}

	/// <summary>Hands out recycled objects of T, making new ones when none is free.</summary>
	public class OiRecuperableAllocator<T> where T : OiRecuperable<T>, new()
	{
		private readonly Stack<T> fFree = new Stack<T>();

		public T Aquire()
		{
			T lItem = fFree.Count > 0 ? fFree.Pop() : new T();
			lItem.fAllocator = this;
			return lItem;
		}

		internal void Recuperate(T aItem) { fFree.Push(aItem); }

		/// <summary>Drops the free objects kept for reuse.</summary>
		public void Clear() { fFree.Clear(); }
	}
}
