/*
 * Presents a column of System.Byte values addressed by row index, converting each cell to or from
 * the library's other scalar types. Each getter fetches the byte through ExactGetValue and casts
 * it. Each setter narrows its argument to Byte before ExactSetValue stores it, and every input
 * type wider than a byte is cast explicitly. When unchecked, integer inputs keep only their low 8
 * bits.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.CoreLib.Data.Columns
{
	// 1 byte unsigned
	internal class Column_UInt8 : ValuedColumn<System.Byte>
	{
		public override OiDataType Type
		{
			get { return OiDataType.UInt8; }
		}

		public override System.Type TypeInfo
		{
			get { return typeof(System.Byte); }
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
			// Values above 127 wrap when unchecked, so 200 reads as -56.
			return (SByte)( ExactGetValue(aRowIndex));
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
			return (Single)(ExactGetValue(aRowIndex));
		}
		internal override Double GetAs_Double(Int32 aRowIndex)
		{
			return (Double)(ExactGetValue(aRowIndex));
		}
		internal override Decimal GetAs_Decimal(Int32 aRowIndex)
		{
			return (Decimal)(ExactGetValue(aRowIndex));
		}
		internal override Char GetAs_Char(Int32 aRowIndex)
		{
			// Each byte becomes the code unit with the same number, so 233 reads as 'é'.
			return (Char)(ExactGetValue(aRowIndex));
		}

		internal override void SetFrom_String (Int32 aRowIndex, String aValue)
		{
			ExactSetValue(aRowIndex, Stable.StrToByte (aValue, 0));
		}
		internal override void SetFrom_Bool (Int32 aRowIndex, Boolean aValue)
		{
			ExactSetValue(aRowIndex, (aValue ? (Byte)1 : (Byte)0));
		}
		internal override void SetFrom_Int8 (Int32 aRowIndex, SByte aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Int16 (Int32 aRowIndex, Int16 aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Int32 (Int32 aRowIndex, Int32 aValue)
		{
			// Only the low 8 bits remain when unchecked, so 256 is stored as 0 and 257 as 1.
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Int64 (Int32 aRowIndex, Int64 aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_UInt8 (Int32 aRowIndex, Byte aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
		internal override void SetFrom_UInt16 (Int32 aRowIndex, UInt16 aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_UInt32 (Int32 aRowIndex, UInt32 aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_UInt64 (Int32 aRowIndex, UInt64 aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Float (Int32 aRowIndex, Single aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Double (Int32 aRowIndex, Double aValue)
		{
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Decimal (Int32 aRowIndex, Decimal aValue)
		{
			// The fraction is truncated, so 255.9m is stored as 255, while 256m throws
			// OverflowException.
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
		internal override void SetFrom_Char (Int32 aRowIndex, Char aValue)
		{
			// When unchecked, only the low byte of the UTF-16 code unit is kept. So 'A' stores 65,
			// but '€' (U+20AC) stores 0xAC, which is 172.
			ExactSetValue(aRowIndex, (Byte)aValue);
		}
	}
}
