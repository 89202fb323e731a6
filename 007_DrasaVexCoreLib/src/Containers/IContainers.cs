using System.Collections.Generic;
using System.ComponentModel;

namespace DrasaVex.CoreLib.Containers
{
	/// <summary>Объект, умеющий копировать в себя состояние другого объекта.</summary>
	public interface IAssignable<T>
	{
		/// <summary>
		/// Copies aSrc's state into this instance instead of replacing the reference.
		/// </summary>
		void AssignFrom(T aSrc);
	}

	/// <summary>Элемент мультикарты: список значений, связанных с одним ключом.</summary>
	public interface IMultiMapItem<TValue> : IReadOnlyList<TValue>
	{
		/// <summary>
		/// An item can exist with no values, so check this before using FirstOrDefault.
		/// </summary>
		bool IsEmpty();

		TValue FirstOrDefault { get; }

		/// <summary>
		/// Hidden from IntelliSense because it is for container internals. It may return a
		/// different instance, so callers must keep the returned item.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		IMultiMapItem<TValue> _IntAdvance(TValue aNewItem);
	}
}
