/*
 * A one-element value tuple struct whose equality, ordering, hash and text all come from Item1.
 * Equals and CompareTo use the default comparers for T1, while the structural versions use the
 * comparer passed in. ITuple exposes it as a list of length one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.CoreLib
{
	[Serializable]
	public struct ValueTuple<T1> : IEquatable<ValueTuple<T1>>, IStructuralEquatable, IStructuralComparable, IComparable, IComparable<ValueTuple<T1>>, IValueTupleInternal, ITuple
	{
		public T1 Item1;
		public ValueTuple(T1 item1) { Item1 = item1; }

		/// <summary>
		/// Only a boxed ValueTuple&lt;T1&gt; can match; a bare T1 with the same value is not equal.
		/// </summary>
		public override bool Equals(object obj) { return obj is ValueTuple<T1> && Equals((ValueTuple<T1>)obj); }

		public bool Equals(ValueTuple<T1> other) { return EqualityComparer<T1>.Default.Equals(Item1,other.Item1); }

		bool IStructuralEquatable.Equals(object other, IEqualityComparer comparer)
		{
			// Unlike the comparisons, a value of another type gives false here rather than
			// throwing.
			if (other == null || !(other is ValueTuple<T1>)) { return false; }
			var bOther = (ValueTuple<T1>)other;
			return comparer.Equals(Item1,bOther.Item1);
		}

		int IComparable.CompareTo(object other)
		{
			// Any tuple sorts after null, while a non-null object of another type throws
			// ArgumentException.
			if (other == null) { return 1; }
			
			if (!(other is ValueTuple<T1>)) { throw new ArgumentException("Type mismatch in ValueType comparation.","other"); }

			var bOther = (ValueTuple<T1>)other;
			return Comparer<T1>.Default.Compare(Item1,bOther.Item1);
		}

		public int CompareTo(ValueTuple<T1> other)
		{
			return Comparer<T1>.Default.Compare(Item1,other.Item1);
		}

		int IStructuralComparable.CompareTo(object other, IComparer comparer)
		{
			if (other == null) { return 1; }

			if (!(other is ValueTuple<T1>)) { throw new ArgumentException("Type mismatch in ValueType comparation.","other"); }

			var bOther = (ValueTuple<T1>)other;
			return comparer.Compare(Item1,bOther.Item1);
		}

		public override int GetHashCode() { return EqualityComparer<T1>.Default.GetHashCode(Item1); }
		int IStructuralEquatable.GetHashCode(IEqualityComparer comparer) { return comparer.GetHashCode(Item1); }

		int IValueTupleInternal.GetHashCode(IEqualityComparer comparer) { return comparer.GetHashCode(Item1); }


		public override string ToString() { return "(" + Stuff.SafeToString(Item1) + ")"; }

		/// <summary>
		/// Gives the item text and the closing parenthesis, without the opening one.
		/// </summary>
		string IValueTupleInternal.ToStringEnd() { return Stuff.SafeToString(Item1) + ")"; }


		int ITuple.Length => 1;

		object ITuple.this[int index]
		{
			get
			{
				if (index != 0) { throw new IndexOutOfRangeException(); }
				return this.Item1;
			}
		}
	}
}
