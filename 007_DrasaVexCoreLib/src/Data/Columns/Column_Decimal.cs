/*
 * Presents a column of System.Decimal values addressed by row index, so that callers can read any
 * cell as one of the library's scalar types or write it from one. Type and TypeInfo report the
 * stored kind. Each GetAs_ method reads the cell through ExactGetValue and then casts it. Each
 * SetFrom_ method converts its argument to Decimal and passes it to ExactSetValue. Integer inputs
 * widen to Decimal exactly, while narrowing reads can throw.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.CoreLib.Data.Columns
{
	// 16 bytes (128-bit) decimal data type
	internal class Column_Decimal : ValuedColumn<System.Decimal>
	{
		public override OiDataType Type
		{
			get { return OiDataType.Decimal; }
		}

		public override System.Type TypeInfo
		{
			get { return typeof(System.Decimal); }
		}

		internal override string GetAs_String(Int32 aRowIndex)
		{
			return Stable.StableToString(ExactGetValue(aRowIndex));
		}

		internal override bool GetAs_Bool(Int32 aRowIndex)
		{
			// A value equals zero whatever its scale, so 0.00m reads as false and 0.01m reads as
			// true.
			return !(ExactGetValue(aRowIndex) == 0);
		}
		internal override SByte GetAs_Int8(Int32 aRowIndex)
		{
			// Decimal-to-integer casts drop the fraction toward zero and throw OverflowException
			// when the result does not fit. So 3.99m reads as 3, -3.99m reads as -3, and 300m
			// throws instead of wrapping.
			return (SByte)(ExactGetValue(aRowIndex));
		}
		internal override Int16 GetAs_Int16(Int32 aRowIndex)
		{
			return (Int16)(ExactGetValue(aRowIndex));
		}
		internal override Int32 GetAs_Int32(Int32 aRowIndex)
		{
			return (Int32)(ExactGetValue(aRowIndex));
		}
		internal override Int64 GetAs_Int64(Int32 aRowIndex)
		{
			return (Int64)(ExactGetValue(aRowIndex));
		}
		internal override Byte GetAs_UInt8(Int32 aRowIndex)
		{
			return (Byte)(ExactGetValue(aRowIndex));
		}
		internal override UInt16 GetAs_UInt16(Int32 aRowIndex)
		{
			return (UInt16)(ExactGetValue(aRowIndex));
		}
		internal override UInt32 GetAs_UInt32(Int32 aRowIndex)
		{
			return (UInt32)(ExactGetValue(aRowIndex));
		}
		internal override UInt64 GetAs_UInt64(Int32 aRowIndex)
		{
			return (UInt64)(ExactGetValue(aRowIndex));
		}
		internal override Single GetAs_Float(Int32 aRowIndex)
		{
			// The inner (Decimal) cast does nothing to a value that is already Decimal. Converting
			// to Single rounds to the nearest float, which keeps only about seven significant
			// digits.
			return (Single)(Decimal)(ExactGetValue(aRowIndex));
		}
		internal override Double GetAs_Double(Int32 aRowIndex)
		{
			return (Double)(Decimal)(ExactGetValue(aRowIndex));
		}
		internal override Decimal GetAs_Decimal(Int32 aRowIndex)
		{
			return (Decimal)(ExactGetValue(aRowIndex));
		}
		internal override Char GetAs_Char(Int32 aRowIndex)
		{
			// The fraction is truncated and values outside 0 to 65535 throw OverflowException, so
			// 65.9m reads as 'A'.
			return (Char)(ExactGetValue(aRowIndex));
		}

		internal override void SetFrom_String (Int32 aRowIndex, String aValue)
		{
			ExactSetValue(aRowIndex, Stable.StrToDecimal (aValue, 0.0m));
		}
		internal override void SetFrom_Bool (Int32 aRowIndex, Boolean aValue)
		{
			ExactSetValue(aRowIndex, (Decimal)(aValue ? 1 : 0));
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
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_Float (Int32 aRowIndex, Single aValue)
		{
			// Single-to-Decimal keeps at most seven significant digits, so 1.1f is stored as 1.1m
			// rather than as its longer binary expansion. NaN or infinity throws
			// OverflowException.
			ExactSetValue(aRowIndex, (Decimal)(Single)aValue);
		}
		internal override void SetFrom_Double (Int32 aRowIndex, Double aValue)
		{
			ExactSetValue(aRowIndex, (Decimal)(Double)aValue);
		}
		internal override void SetFrom_Decimal (Int32 aRowIndex, Decimal aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_Char (Int32 aRowIndex, Char aValue)
		{
			// Char widens implicitly to its UTF-16 code unit, so 'A' is stored as 65.
			ExactSetValue(aRowIndex, aValue);
		}
	}
}
