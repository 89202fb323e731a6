/*
 * Stores one short per row and converts it to and from every numeric type, bool, char and string.
 * Reads widen or narrow with plain C# casts, and writes narrow into short the same way, so in the
 * default unchecked context out-of-range integers keep their low 16 bits rather than throwing.
 * Bool maps to 0 and 1, and string parsing and formatting go through Stable.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_Int16 : ValuedColumn<short>
{
	public override OiDataType Type => OiDataType.Int16;

	public override Type TypeInfo => typeof(short);


	internal override string GetAs_String(int aRowIndex) => Stable.StableToString(ExactGetValue(aRowIndex));


	/// <summary>
	/// Any non-zero value reads as true, negative values included.
	/// </summary>
	internal override bool GetAs_Bool(int aRowIndex) => ExactGetValue(aRowIndex) != 0;


	internal override sbyte GetAs_Int8(int aRowIndex) => (sbyte)ExactGetValue(aRowIndex);

	internal override short GetAs_Int16(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override int GetAs_Int32(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override long GetAs_Int64(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override byte GetAs_UInt8(int aRowIndex) => (byte)ExactGetValue(aRowIndex);

	/// <summary>
	/// Negative values wrap on the unsigned reads, e.g. -1 gives 65535 as ushort and 4294967295 as
	/// uint.
	/// </summary>
	internal override ushort GetAs_UInt16(int aRowIndex) => (ushort)ExactGetValue(aRowIndex);

	internal override uint GetAs_UInt32(int aRowIndex) => (uint)ExactGetValue(aRowIndex);

	internal override ulong GetAs_UInt64(int aRowIndex) => (ulong)ExactGetValue(aRowIndex);


	internal override float GetAs_Float(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override double GetAs_Double(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override decimal GetAs_Decimal(int aRowIndex) => (decimal)ExactGetValue(aRowIndex);


	internal override char GetAs_Char(int aRowIndex) => (char)ExactGetValue(aRowIndex);


	internal override void SetFrom_String(int aRowIndex, string? aValue) => ExactSetValue(aRowIndex, Stable.StrToShort(aValue));


	internal override void SetFrom_Bool(int aRowIndex, bool aValue) => ExactSetValue(aRowIndex, aValue ? (short)1 : (short)0);


	internal override void SetFrom_Int8(int aRowIndex, sbyte aValue) => ExactSetValue(aRowIndex, aValue);

	internal override void SetFrom_Int16(int aRowIndex, short aValue) => ExactSetValue(aRowIndex, aValue);

	/// <summary>
	/// Keeps the low 16 bits, e.g. 70000 becomes 4464 (70000 - 65536).
	/// </summary>
	internal override void SetFrom_Int32(int aRowIndex, int aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_Int64(int aRowIndex, long aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_UInt8(int aRowIndex, byte aValue) => ExactSetValue(aRowIndex, aValue);

	internal override void SetFrom_UInt16(int aRowIndex, ushort aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_UInt32(int aRowIndex, uint aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_UInt64(int aRowIndex, ulong aValue) => ExactSetValue(aRowIndex, (short)aValue);


	/// <summary>
	/// Float, double and decimal writes truncate toward zero, e.g. 3.9 becomes 3 and -3.9 becomes
	/// -3. A decimal outside the short range throws OverflowException, since decimal-to-integer
	/// conversions are always checked.
	/// </summary>
	internal override void SetFrom_Float(int aRowIndex, float aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_Double(int aRowIndex, double aValue) => ExactSetValue(aRowIndex, (short)aValue);

	internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) => ExactSetValue(aRowIndex, (short)aValue);


	internal override void SetFrom_Char(int aRowIndex, char aValue) => ExactSetValue(aRowIndex, (short)aValue);

}
