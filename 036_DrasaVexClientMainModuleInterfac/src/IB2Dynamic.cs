using System.Collections.Generic;

namespace DrasaVex.Client.Main.Module.Interface
{
	// динамические страницы и динамические строки
	public interface IB2Dynamic
	{
		// тип (таблица или строки внутри таблицы)
		B2DynamicItemType Type { get; }

		// из ключа формируют идентификаторы dtSheet
		string SheetKey { get; } // идентифицирует группу страниц
		/// <summary>
		/// Used only for pages the user added.
		/// </summary>
		int SheetIndex { get; } // используется для страниц, добавл. пользователем

		// из ключа формируют идентификаторы dtRow
		string RowKey { get; } // идентифицирует группу строк

		/// <summary>
		/// Indexes of the existing sheets or rows of this dynamic group.
		/// </summary>
		IEnumerable<int> GetDynamicsList();
	}
}
