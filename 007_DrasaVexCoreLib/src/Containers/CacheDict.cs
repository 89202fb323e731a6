using System.Collections.Generic;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>
	/// Fixed-size cache: a key goes to one slot by its hash and a newer key in the same slot
	/// replaces the older one. Safe for concurrent readers and writers (entries are immutable).
	/// </summary>
	public class CacheDict<TKey, TValue>
	{
		private sealed class Entry
		{
			internal readonly int Hash;
			internal readonly TKey Key;
			internal readonly TValue Value;
			internal Entry(int aHash, TKey aKey, TValue aValue) { Hash = aHash; Key = aKey; Value = aValue; }
		}

		private readonly Entry[] fEntries;
		private readonly int fMask;
		private readonly IEqualityComparer<TKey> fComparer = EqualityComparer<TKey>.Default;

		/// <summary>aSize is rounded up to a power of two.</summary>
		public CacheDict(int aSize)
		{
			int lSize = 1;
			while (lSize < aSize) lSize <<= 1;
			fEntries = new Entry[lSize];
			fMask = lSize - 1;
		}

		public bool TryGetValue(TKey aKey, out TValue rValue)
		{
			int lHash = fComparer.GetHashCode(aKey);
			Entry lEntry = fEntries[lHash & fMask];
			if (lEntry != null && lEntry.Hash == lHash && fComparer.Equals(lEntry.Key, aKey))
			{
				rValue = lEntry.Value;
				return true;
			}
			rValue = default(TValue);
			return false;
		}

		public TValue this[TKey aKey]
		{
			set
			{
				int lHash = fComparer.GetHashCode(aKey);
				fEntries[lHash & fMask] = new Entry(lHash, aKey, value);
			}
		}
	}
}
