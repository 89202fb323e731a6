using System;

namespace DrasaVex.CoreLib.Collections
{
	/// <summary>Условие переключения режима продолжения поиска нужных элементов, для которых выполняется заданное условие. 
	/// См. метод #^#WhileContiue().</summary>
	public delegate bool AvlContinueCondition<TKey, TValue>(AvlNode<TKey, TValue> aNode) where TKey : IComparable<TKey>;

	/// <summary>Функция, возвращающая 'true', когда узел удовлетворяет заданному условию фильтра, 
	/// и 'false' - когда не удовлетворяет. Включает или исключает память узла из списка найденных по фильтру значений.</summary>
	public delegate bool AvlFilterCondition<TKey, TValue>(AvlNode<TKey, TValue> aNode) where TKey : IComparable<TKey>;

	/// <summary>Функция, возвращающая значение, связанное с ключом Node для быстрой итерации. См.: #^#AvlIterator</summary>
	public delegate TItem AvlIteratorItemProvider<TKey, TValue, TItem>(AvlNode<TKey, TValue> aNode) where TKey : IComparable<TKey>;

	/// <summary>Вызываемый для каждого узла метод. Используется только при рекурсивном обходе дерева.</summary>
	internal delegate void AvlTreeVisitor<TKey, TValue>(AvlNode<TKey, TValue> aNode, int aLevel) where TKey : IComparable<TKey>;

	/// <summary>Режимы позиционирования.</summary>
	internal enum EnSeekEdgeType
	{
		/// <summary>
		/// The numbering mirrors FindNearestType in reverse: Greater 0 maps to ThisPlusEpsilon 0,
		/// and Lesser 3 maps to ThisMinusEpsilon 3. Keep the two enums aligned.
		/// </summary>
		ThisPlusEpsilon = 0,
		ThisOrGreater = 1,
		ThisOrLesser = 2,
		ThisMinusEpsilon = 3,
	}
}
