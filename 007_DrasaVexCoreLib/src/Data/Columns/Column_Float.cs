/*
 * Presents a column of System.Single values addressed by row index, converting each cell to or
 * from the library's other scalar types on demand. Each getter reads through ExactGetValue and
 * casts. Each setter turns its argument into Single before ExactSetValue stores it. Because a
 * Single carries only 24 significant bits, wide integers and doubles are rounded on the way in.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.CoreLib.Data.Columns
{
	// 4 bytes floating point
	internal class Column_Float : ValuedColumn<System.Single>
	{
		public override OiDataType Type
		{
			get { return OiDataType.Float; }
		}

		public override System.Type TypeInfo
		{
			get { return typeof(System.Single); }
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
			return (SByte)(ExactGetValue(aRowIndex));
		}
		internal override Int16 GetAs_Int16(Int32 aRowIndex)
		{
			return (Int16)(ExactGetValue(aRowIndex));
		}
		internal override Int32 GetAs_Int32(Int32 aRowIndex)
		{
			// The fraction is truncated toward zero, so -2.7f reads as -2. In an unchecked
			// context, out-of-range values, NaN and infinities give unspecified results.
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
			return (Single)(ExactGetValue(aRowIndex));
		}
		internal override Double GetAs_Double(Int32 aRowIndex)
		{
			return (Double)(ExactGetValue(aRowIndex));
		}
		internal override Decimal GetAs_Decimal(Int32 aRowIndex)
		{
			// Single-to-Decimal keeps at most seven significant digits and throws
			// OverflowException for NaN or infinity.
			return (Decimal)(Single)(ExactGetValue(aRowIndex));
		}
		internal override Char GetAs_Char(Int32 aRowIndex)
		{
			// Truncates to UInt16 first and then takes that number as a UTF-16 code unit, so 65.7f
			// reads as 'A'.
			return (Char)(UInt16)(ExactGetValue(aRowIndex));
		}

		internal override void SetFrom_String (Int32 aRowIndex, String aValue)
		{
			ExactSetValue(aRowIndex, Stable.StrToFloat (aValue, 0));
		}
		internal override void SetFrom_Bool (Int32 aRowIndex, Boolean aValue)
		{
			ExactSetValue(aRowIndex, (aValue ? 1f : 0f));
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
			// Int32 converts implicitly but rounds to 24 significant bits, so 16777217 is stored
			// as 16777216.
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
			ExactSetValue(aRowIndex, (Single)aValue);
		}
		internal override void SetFrom_Float (Int32 aRowIndex, Single aValue)
		{
			ExactSetValue(aRowIndex, (Single)aValue);
		}
		internal override void SetFrom_Double (Int32 aRowIndex, Double aValue)
		{
			// Narrowing from Double rounds to the nearest Single. Magnitudes beyond Single's range
			// become infinity, so 1e39 is stored as positive infinity.
			ExactSetValue(aRowIndex, (Single)aValue);
		}
		internal override void SetFrom_Decimal (Int32 aRowIndex, Decimal aValue)
		{
			ExactSetValue(aRowIndex, (Single)aValue);
		}
		internal override void SetFrom_Char (Int32 aRowIndex, Char aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
	}
}
