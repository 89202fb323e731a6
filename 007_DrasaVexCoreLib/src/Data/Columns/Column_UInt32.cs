/*
 * Presents a column of System.UInt32 values addressed by row index, converting each cell to or
 * from the library's other scalar types. Reads go through ExactGetValue followed by a cast to the
 * requested type. Writes convert the argument to UInt32 and then call ExactSetValue. Wider or
 * signed integers wrap to their low 32 bits when unchecked.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.CoreLib.Data.Columns
{
	// 4 bytes unsigned
	internal class Column_UInt32 : ValuedColumn<System.UInt32>
	{
		public override OiDataType Type
		{
			get { return OiDataType.UInt32; }
		}

		public override System.Type TypeInfo
		{
			get { return typeof(System.UInt32); }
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
			return (SByte)( ExactGetValue(aRowIndex));
		}
		internal override Int16 GetAs_Int16(Int32 aRowIndex)
		{
			return (Int16)( ExactGetValue(aRowIndex));
		}
		internal override Int32 GetAs_Int32(Int32 aRowIndex)
		{
			// Values above Int32.MaxValue wrap when unchecked, so 3000000000 reads as -1294967296.
			return (Int32)(ExactGetValue(aRowIndex));
		}
		internal override Int64 GetAs_Int64(Int32 aRowIndex)
		{
			return (Int64)(ExactGetValue(aRowIndex));
		}
		internal override Byte GetAs_UInt8(Int32 aRowIndex)
		{
			return (Byte)( ExactGetValue(aRowIndex));
		}
		internal override UInt16 GetAs_UInt16(Int32 aRowIndex)
		{
			return (UInt16)( ExactGetValue(aRowIndex));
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
			// Single keeps 24 significant bits, so large values round; 4294967295 reads as
			// 4294967296.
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
			// Keeps the low 16 bits when unchecked, so 65601 (65536 + 65) reads as 'A'.
			return (Char)(ExactGetValue(aRowIndex));
		}

		internal override void SetFrom_String (Int32 aRowIndex, String aValue)
		{
			ExactSetValue(aRowIndex, Stable.StrToUInt32 (aValue, 0));
		}
		internal override void SetFrom_Bool (Int32 aRowIndex, Boolean aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)(aValue ? 1 : 0));
		}
		internal override void SetFrom_Int8 (Int32 aRowIndex, SByte aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Int16 (Int32 aRowIndex, Int16 aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Int32 (Int32 aRowIndex, Int32 aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Int64 (Int32 aRowIndex, Int64 aValue)
		{
			// Only the low 32 bits remain when unchecked, so -1 is stored as 4294967295 and
			// 4294967296 is stored as 0.
			ExactSetValue(aRowIndex, (UInt32)aValue);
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
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Float (Int32 aRowIndex, Single aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Double (Int32 aRowIndex, Double aValue)
		{
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Decimal (Int32 aRowIndex, Decimal aValue)
		{
			// Decimal-to-UInt32 truncates the fraction and throws OverflowException for negatives
			// below -0.99… or for values above 4294967295.
			ExactSetValue(aRowIndex, (UInt32)aValue);
		}
		internal override void SetFrom_Char (Int32 aRowIndex, Char aValue)
		{
			ExactSetValue(aRowIndex, aValue);
		}
	}
}
