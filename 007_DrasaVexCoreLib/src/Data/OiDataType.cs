using System;
using System.Collections .Generic ;

namespace DrasaVex.CoreLib.Data
{
	/// <summary>
	/// Перечисление, описывающее (скаляные) типы данных, с которыми может оперировать ядро B2.
	/// В перечислении указаны коды Делфи-B2 типов данных, имена идентификаторов - сходные по значению типы .NET.
	/// Все скалярные типы (исключая String и ByteArray) имеют свои специальные Nullable-аналоги.
	/// Типы с названиями вида <br /> 
	/// Nu* (например: NuInt32 или NuGuid) <br /> 
	/// - это Nullable-типы, т.е. имеющие дополнительное состояние NULL.<br /> 
	/// </summary>
	[Flags]
	public enum OiDataType : int
	{
		/// <summary>
		/// Неизвестный тип данных.
		/// </summary>
		None = 0,
 
		/// <summary>
		/// Маска состояния типа - поддерживается ли значение NULL для данного типа. <br /> 
		/// В перечислении все типы с "интерфейсом" Nullable имеют ровно на 1 больший код от не-nullable типа, и код той маски 1.
		/// </summary>
		NullableFlag = 1,

		/// <summary>
		/// Целое с помеченным знаком 8-битное. Аналогичен System.SByte.
		/// </summary>
		Int8 = 2,

		/// <summary>
		/// NULL-Целое с помеченным знаком 8-битное. Аналогичен System.SByte со включенным состоянием NULL.
		/// </summary>
		NuInt8 = (Int8 | NullableFlag),

		/// <summary>
		/// Целое с помеченным знаком 16-битное. Аналогичен System.Int16 (.NET Short Integer).
		/// </summary>
		Int16 = 4,

		/// <summary>
		/// NULL-Целое с помеченным знаком 16-битное. Аналогичен System.Int16 со включенным состоянием NULL.
		/// </summary>
		NuInt16 = (Int16 | NullableFlag),

		/// <summary>
		/// Целое с помеченным знаком 32-битное. Аналогичен System.Int32 (.NET Integer).
		/// </summary>
		Int32 = 6,

		/// <summary>
		/// NULL-Целое с помеченным знаком 32-битное. Аналогичен System.Int32 со включенным состоянием NULL.
		/// </summary>
		NuInt32 = (Int32 | NullableFlag),

		/// <summary>
		/// Целое с помеченным знаком 64-битное. Аналогичен System.Int64 (.NET Long Integer).
		/// </summary>
		Int64 = 8,

		/// <summary>
		/// NULL-Целое с помеченным знаком 64-битное. Аналогичен System.Int64 со включенным состоянием NULL.
		/// </summary>
		NuInt64 = (Int64 | NullableFlag),

		/// <summary>
		/// Целое без знака 8-битное. Аналогичен System.Byte.
		/// </summary>
		UInt8 = 10,

		/// <summary>
		/// NULL-Целое без знака 8-битное. Аналогичен System.Byte со включенным состоянием NULL.
		/// </summary>
		NuUInt8 = (UInt8 | NullableFlag),

		/// <summary>
		/// Целое без знака 16-битное. Аналогичен System.UInt16.
		/// </summary>
		UInt16 = 12,

		/// <summary>
		/// NULL-Целое без знака 16-битное. Аналогичен System.UInt16 со включенным состоянием NULL.
		/// </summary>
		NuUInt16 = (UInt16 | NullableFlag),

		/// <summary>
		/// Целое без знака 32-битное. Аналогичен System.UInt32.
		/// </summary>
		UInt32 = 14,

		/// <summary>
		/// NULL-Целое без знака 32-битное. Аналогичен System.UInt32 со включенным состоянием NULL.
		/// </summary>
		NuUInt32 = (UInt32 | NullableFlag),

		/// <summary>
		/// Целое без знака 64-битное. Аналогично System.UInt64.
		/// </summary>
		UInt64 = 16,

		/// <summary>
		/// NULL-Целое без знака 64-битное. Аналогичен System.UInt64 со включенным состоянием NULL.
		/// </summary>
		NuUInt64 = (UInt64 | NullableFlag),

		/// <summary>
		/// Вещественное с плавающей точкой 32-битное. Аналогично System.Single.
		/// </summary>
		Float = 18,

		/// <summary>
		/// NULL-Вещественное с плавающей точкой 32-битное. Аналогичен System.Single со включенным состоянием NULL.
		/// </summary>
		NuFloat = (Float | NullableFlag),

		/// <summary>
		/// Вещественное с плавающей точкой 64-битное. Аналогично System.Double.
		/// </summary>
		Double = 20,

		/// <summary>
		/// NULL-Вещественное с плавающей точкой 64-битное. Аналогичен System.Double со включенным состоянием NULL.
		/// </summary>
		NuDouble = (Double | NullableFlag),

		/// <summary>
		/// Вещественное с фиксированнной точкой. Аналогично System.Decimal или .NET Currency (.NET Money).
		/// </summary>
		Decimal = 22,

		/// <summary>
		/// NULL-Вещественное с фиксированнной точкой. Аналогичен System.Decimal со включенным состоянием NULL.
		/// </summary>
		NuDecimal = (Decimal | NullableFlag),

		/// <summary>
		/// Дата и время. Аналогично System.DateTime.
		/// </summary>
		DateTime = 24,

		/// <summary>
		/// NULL-Дата и время. Аналогичен System.DateTime со включенным состоянием NULL.
		/// </summary>
		NuDateTime = (DateTime | NullableFlag),

		/// <summary>
		/// GUID. Аналогично System.Guid.
		/// </summary>
		Guid = 26,

		/// <summary>
		/// NULL-GUID. Аналогичен System.Guid со включенным состоянием NULL.
		/// </summary>
		NuGuid = (Guid | NullableFlag),

		/// <summary>
		/// Булевское значение. Аналогично System.Boolean.
		/// </summary>
		Bool = 28,

		/// <summary>
		/// NULL-Булевское значение. Аналогичен System.Boolean со включенным состоянием NULL.
		/// </summary>
		NuBool = (Bool | NullableFlag),

		/// <summary>
		/// Символ. Аналогичен System.Char.
		/// </summary>
		Char = 30,

		/// <summary>
		/// NULL-Символ. Аналогичен System.Char со включенным состоянием NULL.
		/// </summary>
		NuChar = (Char | NullableFlag),

		/// <summary>
		/// Строка. Аналогично System.String.
		/// </summary>
		String = 32,

		/// <summary>
		/// Массив байт. Аналогично System.Byte[].
		/// </summary>
		ByteArray = 34
	}
}
