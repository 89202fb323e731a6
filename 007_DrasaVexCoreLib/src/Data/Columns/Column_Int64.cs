/*
 * Presents a column of System.Int64 values addressed by row index, converting each cell to or from
 * the library's other scalar types. Each getter reads through ExactGetValue and casts. Each setter
 * converts its argument to Int64 and stores it through ExactSetValue. Narrowing integer casts keep
 * only low bits when unchecked. Fractions are dropped toward zero.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.CoreLib.Data.Columns
{
	// 8 bytes signed
	internal class Column_Int64 : ValuedColumn<System.Int64>
	{
		public override OiDataType Type
		{
			get { return OiDataType.Int64; }
		}

		public override System.Type TypeInfo
		{
			get { return typeof(System.Int64); }
		}

		internal override string GetAs_String(Int32 aRowIndex)
		{
			return Stable.StableToString(ExactGetValue(aRowIndex));
		}

		internal override bool GetAs_Bool(Int32 aRowIndex)
		{
			return !(ExactGetValue(aRowIndex) == 0);
		}
		internal override SByte GetAs_Int8(Int32 aRowIndex)
		{
			// In an unchecked context only the low 8 bits survive, so 300 (0x12C) reads as 44
			// while -1 stays -1.
			return (SByte)ExactGetValue(aRowIndex);
		}
		internal override Int16 GetAs_Int16(Int32 aRowIndex)
		{
			return (Int16)ExactGetValue(aRowIndex);
		}
		internal override Int32 GetAs_Int32(Int32 aRowIndex)
		{
			return (Int32)ExactGetValue(aRowIndex);
		}
		internal override Int64 GetAs_Int64(Int32 aRowIndex)
		{
			return (Int64)ExactGetValue(aRowIndex);
		}
		internal override Byte GetAs_UInt8(Int32 aRowIndex)
		{
			return (Byte)ExactGetValue(aRowIndex);
		}
		internal override UInt16 GetAs_UInt16(Int32 aRowIndex)
		{
			return (UInt16)ExactGetValue(aRowIndex);
		}
		internal override UInt32 GetAs_UInt32(Int32 aRowIndex)
		{
			return (UInt32)ExactGetValue(aRowIndex);
		}
		internal override UInt64 GetAs_UInt64(Int32 aRowIndex)
		{
			// In an unchecked context the bits are reinterpreted, so -1 reads as
			// 18446744073709551615.
			return (UInt64)ExactGetValue(aRowIndex);
		}
		internal override Single GetAs_Float(Int32 aRowIndex)
		{
			return (Single)ExactGetValue(aRowIndex);
		}
		internal override Double GetAs_Double(Int32 aRowIndex)
		{
			return (Double)ExactGetValue(aRowIndex);
		}
		internal override Decimal GetAs_Decimal(Int32 aRowIndex)
		{
			return (Decimal)ExactGetValue(aRowIndex);
		}
		internal override Char GetAs_Char(Int32 aRowIndex)
		{
			return (Char)ExactGetValue(aRowIndex);
		}

		internal override void SetFrom_String (Int32 aRowIndex, String aValue)
		{
			ExactSetValue(aRowIndex, Stable.StrToInt64 (aValue, 0));
		}
		internal override void SetFrom_Bool (Int32 aRowIndex, Boolean aValue)
		{
			ExactSetValue(aRowIndex, (aValue ? 1 : 0));
		}
		internal override void SetFrom_Int8 (Int32 aRowIndex, SByte aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_Int16 (Int32 aRowIndex, Int16 aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_Int32 (Int32 aRowIndex, Int32 aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_Int64 (Int32 aRowIndex, Int64 aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_UInt8 (Int32 aRowIndex, Byte aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_UInt16 (Int32 aRowIndex, UInt16 aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_UInt32 (Int32 aRowIndex, UInt32 aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_UInt64 (Int32 aRowIndex, UInt64 aValue)
		{
			// When unchecked, values above Int64.MaxValue wrap to negatives, so
			// 9223372036854775808 is stored as -9223372036854775808.
			ExactSetValue(aRowIndex, (Int64)aValue);
		}
		internal override void SetFrom_Float (Int32 aRowIndex, Single aValue)
		{
			ExactSetValue(aRowIndex, (Int64)aValue);
		}
		internal override void SetFrom_Double (Int32 aRowIndex, Double aValue)
		{
			// The fraction is dropped toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
			// Out-of-range, NaN or infinite inputs give unspecified results when unchecked.
			ExactSetValue(aRowIndex, (Int64)aValue);
		}
		internal override void SetFrom_Decimal (Int32 aRowIndex, Decimal aValue)
		{
			// Decimal-to-Int64 truncates the same way but throws OverflowException when the
			// integer part does not fit.
			ExactSetValue(aRowIndex, (Int64)aValue);
		}
		internal override void SetFrom_Char (Int32 aRowIndex, Char aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
	}
}
