using System;
using System.Collections .Generic ;

namespace DrasaVex.CoreLib.Data
{
	/// <summary>
	/// Интерфейс на IOiDataColumn, который можно обменивать с кодом B2 (для которой возвращаемая информация пока затруднительна в каком-то общем случае).
	/// </summary>
	public interface OiDataColumn 
	{
		/// <summary>
		/// Таблица, которой принадлежит данная колонка.
		/// </summary>
		OiDataTable Table  { get; }
		
		/// <summary>
		/// Индекс колонки в таблице.
		/// </summary>
		int Index  { get; }
		
		/// <summary>
		/// Имя колонки в таблице.
		/// </summary>
		string Name  { get; }
		
		/// <summary>
		/// Тип данных колонки.
		/// </summary>
		OiDataType DataType  { get; }

		/// <summary>
		/// Информация о типе данных колонки.
		/// </summary>
		Type DataTypeInfo { get; }
	}
}
