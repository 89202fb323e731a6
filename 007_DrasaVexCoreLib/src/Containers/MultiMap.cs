/*
 * Maps each key to one or more values, keeping a key's values in a holder whose class depends on
 * how many there are. TItem1 to TItem4 keep one to four values in fields, and TManyItems keeps
 * five or more in a list. Add finds the key's holder and calls _IntAdvance to get a holder that
 * also contains the new value, then writes that result back only when it is a different object. A
 * missing key yields one shared TItem0 rather than null. Values keep the order they were added in,
 * and duplicates are kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>
	/// Represents a container of items with a single key.
	/// </summary>
	/// <typeparam name="TKey">Type of the Key by which items can be found.</typeparam>
	/// <typeparam name="TValue">Type of the Value (item) associated with the Key.</typeparam>
	public class MultiMap<TKey,TValue>
	{
		/// <summary>
		/// Every stored holder has at least one value, because a key's first Add stores a TItem1.
		/// No single key is ever removed; only Clear empties the map.
		/// </summary>
		private readonly Dictionary<TKey,IMultiMapItem<TValue>> fItems;

		public MultiMap()
		{
			this.fItems = new Dictionary<TKey,IMultiMapItem<TValue>>();
		}
		/// <summary>
		/// Keys are matched with the given comparer; for example, a case-insensitive string
		/// comparer makes "a" and "A" share one set of values.
		/// </summary>
		public MultiMap(IEqualityComparer<TKey> aKeysComparer)
		{
			this.fItems = new Dictionary<TKey,IMultiMapItem<TValue>>(aKeysComparer);
		}


		/// <summary>
		/// Example with values a to f added under one key: the first Add stores TItem1(a), the next
		/// three replace it with TItem2, TItem3 and TItem4, the fifth replaces it with
		/// TManyItems(a..e), and the sixth appends f to that same list.
		/// </summary>
		public void Add(TKey aKey, TValue aValue)
		{
			IMultiMapItem<TValue> bItems;
			if (this.fItems.TryGetValue(aKey,out bItems))
			{
				var bNewItems = bItems._IntAdvance(aValue);
				// TItem1 to TItem4 return a new, larger holder that must be stored. TManyItems
				// appends in place and returns itself, so the dictionary entry is left as it is.
				if (!ReferenceEquals(bItems,bNewItems))
				{
					this.fItems[aKey] = bNewItems;
				}
			}
			else
			{
				bItems = new TItem1(aValue);
				this.fItems.Add(aKey,bItems);
			}
		}

		/// <summary>
		/// Returns the stored holder itself. A TManyItems grows with later Adds, while a TItem1 to
		/// TItem4 stays unchanged because Add replaces it in the dictionary.
		/// </summary>
		public IMultiMapItem<TValue> GetValues(TKey aKey)
		{
			IMultiMapItem<TValue> bRetVal;
			if (this.fItems.TryGetValue(aKey, out bRetVal)) { return bRetVal; }
			// Callers can enumerate the result or read its Count without checking for null.
			return fEmptyValues;
		}
		public int ValuesCount(TKey aKey)
		{
			IMultiMapItem<TValue> bRetVal;
			if (this.fItems.TryGetValue(aKey, out bRetVal)) { return bRetVal.Count; }
			return 0;
		}
		public bool ContainsKey(TKey aKey)
		{
			return this.fItems.ContainsKey(aKey);
		}

		/// <summary>
		/// This is the dictionary's live key view, so adding a new key or calling Clear while
		/// enumerating it makes the enumeration throw.
		/// </summary>
		public IEnumerable<TKey> Keys()
		{
			return this.fItems.Keys;
		}

		/// <summary>
		/// Yields one holder per key, in the same order as Keys(), not one item per value.
		/// </summary>
		public IEnumerable<IMultiMapItem<TValue>> AllCoupledValues()
		{
			return this.fItems.Values;
		}

		/// <summary>
		/// Counts distinct keys; a key with three values counts once.
		/// </summary>
		public int AllCoupledCount()
		{
			return this.fItems.Count;
		}

		public void Clear()
		{
			this.fItems.Clear();
		}

		/// <summary>
		/// One instance per closed MultiMap type, shared by every map of that type. It has no
		/// fields, and its _IntAdvance returns a new holder, so no map can alter it.
		/// </summary>
		private static readonly TItem0 fEmptyValues = new TItem0();

		public static IMultiMapItem<TValue> StaticEmptyValues { get { return fEmptyValues; } }
		public        IMultiMapItem<TValue> EmptyValues       { get { return fEmptyValues; } }


		/// <summary>
		/// Holds exactly one value. Its members are explicit interface implementations, so they are
		/// reached through IMultiMapItem or the list interfaces.
		/// </summary>
		public class TItem1 : IMultiMapItem<TValue>
		{
			private TValue fItem1;
			public TItem1(TValue aItem1)      { this.fItem1 = aItem1; }

			bool IMultiMapItem<TValue>.IsEmpty() { return false; }

			TValue IMultiMapItem<TValue>.FirstOrDefault => this.fItem1;
			int IReadOnlyCollection<TValue>.Count => 1;

			private IEnumerator<TValue> GetEnumerator()
			{
				yield return this.fItem1;
			}
			IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator	        IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			TValue IReadOnlyList<TValue>.this[int aIndex]
			{
				get
				{
					if (aIndex != 0) { throw new IndexOutOfRangeException(); }
					return this.fItem1;
				}
			}

			/// <summary>
			/// Leaves this holder unchanged and returns a TItem2 with the old value first.
			/// </summary>
			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				return new TItem2(fItem1,aNewItem);
			}
		}
		//-------------------------------------------------------------------------------------------
		public class TItem2 : IMultiMapItem<TValue>
		{
			private TValue fItem1;
			private TValue fItem2;
			public TItem2(TValue aItem1,TValue aItem2)
			{
				this.fItem1 = aItem1;
				this.fItem2 = aItem2;
			}

			bool IMultiMapItem<TValue>.IsEmpty() { return false; }

			TValue IMultiMapItem<TValue>.FirstOrDefault => this.fItem1;
			int IReadOnlyCollection<TValue>.Count => 2;

			private IEnumerator<TValue> GetEnumerator()
			{
				yield return this.fItem1;
				yield return this.fItem2;
			}
			IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator	        IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			TValue IReadOnlyList<TValue>.this[int aIndex]
			{
				get
				{
					switch (aIndex)
					{
						case 0: return this.fItem1;
						case 1: return this.fItem2;
						default: throw new IndexOutOfRangeException();
					}
				}
			}

			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				return new TItem3(fItem1,fItem2,aNewItem);
			}
		}
		//-------------------------------------------------------------------------------------------
		public class TItem3 : IMultiMapItem<TValue>
		{
			private TValue fItem1;
			private TValue fItem2;
			private TValue fItem3;
			public TItem3(TValue aItem1,TValue aItem2,TValue aItem3)
			{
				this.fItem1 = aItem1;
				this.fItem2 = aItem2;
				this.fItem3 = aItem3;
			}

			bool IMultiMapItem<TValue>.IsEmpty() { return false; }

			TValue IMultiMapItem<TValue>.FirstOrDefault => this.fItem1;
			int IReadOnlyCollection<TValue>.Count => 3;

			private IEnumerator<TValue> GetEnumerator()
			{
				yield return this.fItem1;
				yield return this.fItem2;
				yield return this.fItem3;
			}
			IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator	        IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			TValue IReadOnlyList<TValue>.this[int aIndex]
			{
				get
				{
					switch (aIndex)
					{
						case 0: return this.fItem1;
						case 1: return this.fItem2;
						case 2: return this.fItem3;
						default: throw new IndexOutOfRangeException();
					}
				}
			}

			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				return new TItem4(fItem1,fItem2,fItem3,aNewItem);
			}
		}
		//-------------------------------------------------------------------------------------------
		public class TItem4 : IMultiMapItem<TValue>
		{
			private TValue fItem1;
			private TValue fItem2;
			private TValue fItem3;
			private TValue fItem4;
			public TItem4(TValue aItem1,TValue aItem2,TValue aItem3,TValue aItem4)
			{
				this.fItem1 = aItem1;
				this.fItem2 = aItem2;
				this.fItem3 = aItem3;
				this.fItem4 = aItem4;
			}

			bool IMultiMapItem<TValue>.IsEmpty() { return false; }

			TValue IMultiMapItem<TValue>.FirstOrDefault => this.fItem1;
			int IReadOnlyCollection<TValue>.Count => 4;

			private IEnumerator<TValue> GetEnumerator()
			{
				yield return this.fItem1;
				yield return this.fItem2;
				yield return this.fItem3;
				yield return this.fItem4;
			}
			IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator	        IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			TValue IReadOnlyList<TValue>.this[int aIndex]
			{
				get
				{
					switch (aIndex)
					{
						case 0: return this.fItem1;
						case 1: return this.fItem2;
						case 2: return this.fItem3;
						case 3: return this.fItem4;
						default: throw new IndexOutOfRangeException();
					}
				}
			}

			/// <summary>
			/// The fifth value moves the key to a list-backed holder, which from then on grows in
			/// place.
			/// </summary>
			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				return new TManyItems(fItem1,fItem2,fItem3,fItem4,aNewItem);
			}
		}
		//-------------------------------------------------------------------------------------------
		public class TManyItems : IMultiMapItem<TValue>
		{
			private readonly List<TValue> fItems;
			public TManyItems(TValue aItem1,TValue aItem2,TValue aItem3,TValue aItem4,TValue aItem5)
			{
				this.fItems = new List<TValue> { aItem1, aItem2, aItem3, aItem4, aItem5 };
			}

			bool IMultiMapItem<TValue>.IsEmpty() { return fItems.Count == 0; }

			TValue IMultiMapItem<TValue>.FirstOrDefault
			{
				get
				{
					if (this.fItems.Count <= 0) {  return default(TValue); }
					return this.fItems[0];
				}
			}
			int IReadOnlyCollection<TValue>.Count => this.fItems.Count;

			private IEnumerator<TValue> GetEnumerator()         { return this.fItems.GetEnumerator(); }
			IEnumerator<TValue>	 IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator		     IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			/// <summary>
			/// An out-of-range index throws the List's ArgumentOutOfRangeException, not the
			/// IndexOutOfRangeException of the fixed-size holders.
			/// </summary>
			TValue IReadOnlyList<TValue>.this[int aIndex] { get { return this.fItems[aIndex]; } }

			/// <summary>
			/// Returning this same object tells Add not to rewrite the dictionary entry, and anyone
			/// already holding this holder sees the new value.
			/// </summary>
			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				this.fItems.Add(aNewItem);
				return this;
			}
		}

		//-------------------------------------------------------------------------------------------
		public class TItem0 : IMultiMapItem<TValue>
		{
			/// <summary>
			/// Count is 0, enumeration yields nothing, FirstOrDefault is default(TValue) and every
			/// index throws.
			/// </summary>
			bool IMultiMapItem<TValue>.IsEmpty() { return true; }

			TValue IMultiMapItem<TValue>.FirstOrDefault => default(TValue);

			int IReadOnlyCollection<TValue>.Count => 0;

			private IEnumerator<TValue> GetEnumerator()
			{
				yield break;
			}
			IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator() { return GetEnumerator(); }
			IEnumerator	        IEnumerable.GetEnumerator()         { return GetEnumerator(); }

			TValue IReadOnlyList<TValue>.this[int aIndex]
			{
				get { throw new IndexOutOfRangeException(); }
			}

			IMultiMapItem<TValue> IMultiMapItem<TValue>._IntAdvance(TValue aNewItem)
			{
				return new TItem1(aNewItem);
			}
		}
	}
}
