using System.Collections.Generic;

namespace DrasaVex.CoreLib.Collections
{
	/// <summary>
	/// Режимы FindNearestValue.
	/// </summary>
	public enum FindNearestType
	{
		/// <summary>
		/// The numeric codes are part of the contract. Do not reorder them without checking where
		/// they are stored or compared.
		/// </summary>
		Lesser = 3,
		LesserOrEqual = 2,
		GreaterOrEqual = 1,
		Greater = 0
	}

	/// <summary>
	/// Интерфейс для сравнения ключей. Интерфейс IComparer .Net не подходит тем, что метод Compare там
	/// ничего не знает о состоянии. Он вызывается для объекта, который является непосредственно классом,
	/// и, таким образом, невозможно сделать какие-то кэширующие значения при преобразовании ключей в класс,
	/// который умеет сравнивать, то есть это класс *синглтон*.
	/// Допустим, что у нас TKey##2 из двух полей: поле1, регистронезависимое строковое значение и поле2, целое.
	/// Нам было бы полезно закэшировать при переходе аргумента функции Compare или ему подобной в этот класс
	/// ToLower для сравнения в поле1, что в @ 10 раз ускорит сравнение. Всё это дело можно было бы сделать на
	/// уровне TKey##2, но нам НЕЗАЧЕМ каждый раз сравнивать, например, 5 ключей, нам надо 50 по ходу алгоритма,
	/// а не 250. Вывод: интерфейс IComparer<> .Net - для типов с собственным внутренним кэшированием 
	/// методов сравнения совершенно не подходит. В том числе - для класса #^#AvlTree.
	/// <br/>
	/// Возможно этот интерфейс станет универсальным: просто из него класс будет генерировать обычный синглтон класса.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	public interface IKeysComparer<TKey>
	{
		/// <summary>
		/// Сравнивает два ключа: 1-й и 2-й, возвращает -1, 0 или 1 если 1-й ключ, соответвенно, меньше, равен или больше 2-го ключа.
		/// </summary>
		int Compare(TKey aKey1, TKey aKey2);
	}

	/// <summary>
	/// Сравнение ключей с поддержкой поиска по префиксу.
	/// </summary>
	public interface IPrefixComparer<TKey> : IKeysComparer<TKey>
	{
		/// <summary>
		/// Both keys are compared under the same rules as Compare, so prefix search agrees with the
		/// tree order.
		/// </summary>
		bool StartsWith(TKey aValue, TKey aPrefix);

		/// <summary>
		/// When this returns false, IncreasePrefix must not be relied on for range ends.
		/// </summary>
		bool IsIncreasePrefixAvailable();

		/// <summary>
		/// The returned bool reports whether rKey could be produced.
		/// </summary>
		bool IncreasePrefix(TKey aKey, out TKey rKey);
	}
}
