/*
 * Stores one int per row and converts it to and from every numeric type, bool, char and string.
 * Reads and writes use plain C# casts, so in the default unchecked context narrowing keeps the low
 * bits instead of throwing. Writes from sbyte, short, byte, ushort and char always fit, and string
 * work goes through Stable.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_Int32 : ValuedColumn<int>
{
	public override OiDataType Type => OiDataType.Int32;

	public override Type TypeInfo => typeof(int);


	internal override string GetAs_String(int aRowIndex) => Stable.StableToString(ExactGetValue(aRowIndex));


	/// <summary>
	/// Any non-zero value reads as true, e.g. -5.
	/// </summary>
	internal override bool GetAs_Bool(int aRowIndex) => ExactGetValue(aRowIndex) != 0;


	/// <summary>
	/// Narrowing reads keep the low bits, e.g. 300 reads as 44 through both sbyte and byte.
	/// </summary>
	internal override sbyte GetAs_Int8(int aRowIndex) => (sbyte)ExactGetValue(aRowIndex);

	internal override short GetAs_Int16(int aRowIndex) => (short)ExactGetValue(aRowIndex);

	internal override int GetAs_Int32(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override long GetAs_Int64(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override byte GetAs_UInt8(int aRowIndex) => (byte)ExactGetValue(aRowIndex);

	internal override ushort GetAs_UInt16(int aRowIndex) => (ushort)ExactGetValue(aRowIndex);

	internal override uint GetAs_UInt32(int aRowIndex) => (uint)ExactGetValue(aRowIndex);

	internal override ulong GetAs_UInt64(int aRowIndex) => (ulong)ExactGetValue(aRowIndex);


	/// <summary>
	/// A float holds only 24 bits of mantissa, so large ints round, e.g. 16777217 reads as
	/// 16777216.
	/// </summary>
	internal override float GetAs_Float(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override double GetAs_Double(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override decimal GetAs_Decimal(int aRowIndex) => (decimal)ExactGetValue(aRowIndex);


	internal override char GetAs_Char(int aRowIndex) => (char)ExactGetValue(aRowIndex);


	internal override void SetFrom_String(int aRowIndex, string? aValue) => ExactSetValue(aRowIndex, Stable.StrToInt(aValue));


	internal override void SetFrom_Bool(int aRowIndex, bool aValue) => ExactSetValue(aRowIndex, aValue ? 1 : 0);


	internal override void SetFrom_Int8(int aRowIndex, sbyte aValue) => ExactSetValue(aRowIndex, aValue);

	internal override void SetFrom_Int16(int aRowIndex, short aValue) => ExactSetValue(aRowIndex, aValue);

	internal override void SetFrom_Int32(int aRowIndex, int aValue) => ExactSetValue(aRowIndex, aValue);

	/// <summary>
	/// Keeps the low 32 bits, e.g. 4294967297 becomes 1.
	/// </summary>
	internal override void SetFrom_Int64(int aRowIndex, long aValue) => ExactSetValue(aRowIndex, (int)aValue);

	internal override void SetFrom_UInt8(int aRowIndex, byte aValue) => ExactSetValue(aRowIndex, aValue);

	internal override void SetFrom_UInt16(int aRowIndex, ushort aValue) => ExactSetValue(aRowIndex, aValue);

	/// <summary>
	/// uint values above int.MaxValue wrap negative, e.g. 3000000000 becomes -1294967296.
	/// </summary>
	internal override void SetFrom_UInt32(int aRowIndex, uint aValue) => ExactSetValue(aRowIndex, (int)aValue);

	internal override void SetFrom_UInt64(int aRowIndex, ulong aValue) => ExactSetValue(aRowIndex, (int)aValue);


	/// <summary>
	/// Fractions truncate toward zero, e.g. 2.7f becomes 2. A decimal outside the int range throws
	/// OverflowException, because decimal conversions are always checked.
	/// </summary>
	internal override void SetFrom_Float(int aRowIndex, float aValue) => ExactSetValue(aRowIndex, (int)aValue);

	internal override void SetFrom_Double(int aRowIndex, double aValue) => ExactSetValue(aRowIndex, (int)aValue);

	internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) => ExactSetValue(aRowIndex, (int)aValue);


	internal override void SetFrom_Char(int aRowIndex, char aValue) => ExactSetValue(aRowIndex, (int)aValue);

}
