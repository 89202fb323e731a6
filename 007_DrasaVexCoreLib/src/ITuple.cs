/*
 * Internal tuple contract with length, object indexer, comparer-based hashing.
 */
using System.Collections;

namespace DrasaVex.CoreLib
{
	internal interface ITuple
	{
		int Length { get; }

		object this[int index] { get; }
	}

	internal interface IValueTupleInternal : ITuple
	{
		int GetHashCode(IEqualityComparer comparer);

		string ToStringEnd();
	}
}
