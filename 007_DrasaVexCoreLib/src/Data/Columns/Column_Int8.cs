/*
 * Stores one sbyte per row and converts it to and from every numeric type, bool, char and string.
 * Each numeric or char write except SetFrom_Int8 narrows with a cast, so in the default unchecked
 * context a value keeps only its low 8 bits and bytes above 127 turn negative. Reads widen
 * exactly, except the unsigned and char reads, which reinterpret negative values.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_Int8 : ValuedColumn<sbyte>
{
	public override OiDataType Type => OiDataType.Int8;

	public override Type TypeInfo => typeof(sbyte);


	internal override string GetAs_String(int aRowIndex) => Stable.StableToString(ExactGetValue(aRowIndex));


	internal override bool GetAs_Bool(int aRowIndex) => ExactGetValue(aRowIndex) != 0;


	internal override sbyte GetAs_Int8(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override short GetAs_Int16(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override int GetAs_Int32(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override long GetAs_Int64(int aRowIndex) => ExactGetValue(aRowIndex);

	/// <summary>
	/// Negative values wrap, e.g. -1 reads as 255 through byte and 65535 through ushort.
	/// </summary>
	internal override byte GetAs_UInt8(int aRowIndex) => (byte)ExactGetValue(aRowIndex);

	internal override ushort GetAs_UInt16(int aRowIndex) => (ushort)ExactGetValue(aRowIndex);

	internal override uint GetAs_UInt32(int aRowIndex) => (uint)ExactGetValue(aRowIndex);

	internal override ulong GetAs_UInt64(int aRowIndex) => (ulong)ExactGetValue(aRowIndex);


	internal override float GetAs_Float(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override double GetAs_Double(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override decimal GetAs_Decimal(int aRowIndex) => (decimal)ExactGetValue(aRowIndex);


	internal override char GetAs_Char(int aRowIndex) => (char)ExactGetValue(aRowIndex);


	internal override void SetFrom_String(int aRowIndex, string? aValue) => ExactSetValue(aRowIndex, Stable.StrToSByte(aValue));


	internal override void SetFrom_Bool(int aRowIndex, bool aValue) => ExactSetValue(aRowIndex, aValue ? (sbyte)1 : (sbyte)0);


	internal override void SetFrom_Int8(int aRowIndex, sbyte aValue) => ExactSetValue(aRowIndex, aValue);

	/// <summary>
	/// Keeps the low 8 bits, e.g. 300 becomes 44.
	/// </summary>
	internal override void SetFrom_Int16(int aRowIndex, short aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_Int32(int aRowIndex, int aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_Int64(int aRowIndex, long aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	/// <summary>
	/// A byte of 200 becomes -56 (200 - 256).
	/// </summary>
	internal override void SetFrom_UInt8(int aRowIndex, byte aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_UInt16(int aRowIndex, ushort aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_UInt32(int aRowIndex, uint aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_UInt64(int aRowIndex, ulong aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);


	/// <summary>
	/// Fractions truncate toward zero, e.g. -2.5f becomes -2.
	/// </summary>
	internal override void SetFrom_Float(int aRowIndex, float aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	internal override void SetFrom_Double(int aRowIndex, double aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

	/// <summary>
	/// A decimal outside -128 to 127 throws OverflowException, as decimal-to-integer conversions
	/// are always checked.
	/// </summary>
	internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);


	/// <summary>
	/// Only the low 8 bits of the code unit remain, e.g. 'é' (233) becomes -23.
	/// </summary>
	internal override void SetFrom_Char(int aRowIndex, char aValue) => ExactSetValue(aRowIndex, (sbyte)aValue);

}
