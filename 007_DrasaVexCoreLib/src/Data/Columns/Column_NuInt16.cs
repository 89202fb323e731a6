/*
 * Stores a nullable 16-bit signed integer per row on top of NullableColumn and converts it to and
 * from bool, char, string, decimal and the integer and floating-point types. The nullable getters
 * and the string getter ask HasValue first and then fetch the raw value. Writes either store a
 * converted Int16 through SetNonNullValue or mark the row null with SetToNull. Narrowing in both
 * directions uses plain C# casts, so out-of-range input is not rejected here and each conversion
 * follows the language rule for its source type.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
	{
	class Column_NuInt16 : NullableColumn<System.Int16>
		{
		/// <summary>
		/// Reports NuInt16 as this column's data type tag; TypeInfo below gives the matching CLR
		/// type, Int16?.
		/// </summary>
		public override OiDataType Type
			{
			get	{ return OiDataType.NuInt16; }
			}

		public override Type TypeInfo
			{
			get	{ return typeof(System.Int16?); }
			}

		internal override string GetAs_String(int aRowIndex)
			{
			// A null row gives a null string rather than an empty one; non-null values are
			// formatted by Stable.StableToString, and SetFrom_String reads text back through
			// Stable.TryStrToShort.
			return HasValue(aRowIndex) ? Stable.StableToString(GetNonNullValue(aRowIndex)) : null;
			}
		internal override bool GetAs_Bool(int aRowIndex)
			{
			// A null row reads as false, so this getter cannot tell null from zero; any non-zero
			// value is true, e.g. -3 gives true.
			if(!HasValue(aRowIndex))
				return false;

			return DirectGetNonNullValue(aRowIndex) != 0;
			}
		internal override Boolean? GetAs_NuBool(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Boolean?)(DirectGetNonNullValue(aRowIndex)!=0) : null;
			}
		internal override SByte GetAs_Int8(int aRowIndex)
			{
			// Reads the raw value without consulting HasValue, as every non-nullable getter here
			// does except GetAs_Bool and GetAs_String; in an unchecked context the cast keeps the
			// low 8 bits, e.g. 300 becomes 44 (300 - 256).
			return (SByte)DirectGetNonNullValue(aRowIndex);
			}
		internal override SByte? GetAs_NuInt8(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (SByte)DirectGetNonNullValue(aRowIndex) : (SByte?)null;
			}
		internal override System.Int16 GetAs_Int16(int aRowIndex)
			{
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override System.Int16? GetAs_NuInt16(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (System.Int16?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Int32 GetAs_Int32(int aRowIndex)
			{
			// Int32, Int64, Single and Double can hold every Int16 exactly, so these widening
			// reads lose nothing.
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Int32? GetAs_NuInt32(int aRowIndex)
			{
			return HasValue(aRowIndex) ?(Int32?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Int64 GetAs_Int64(int aRowIndex)
			{
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Int64? GetAs_NuInt64(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Int64?)DirectGetNonNullValue(aRowIndex) : null;
			}

		internal override Byte GetAs_UInt8(int aRowIndex)
			{
			return (Byte)DirectGetNonNullValue(aRowIndex);
			}
		internal override Byte? GetAs_NuUInt8(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Byte)DirectGetNonNullValue(aRowIndex) : (Byte?)null;
			}

		internal override System.UInt16 GetAs_UInt16(int aRowIndex)
			{
			// In an unchecked context negative values wrap, e.g. -1 reads as 65535; the UInt32 and
			// UInt64 getters sign-extend first, so -1 becomes 4294967295 and 18446744073709551615.
			return (System.UInt16)DirectGetNonNullValue(aRowIndex);
			}
		internal override System.UInt16? GetAs_NuUInt16(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (System.UInt16?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override UInt32 GetAs_UInt32(int aRowIndex)
			{
			return (UInt32)DirectGetNonNullValue(aRowIndex);
			}
		internal override UInt32? GetAs_NuUInt32(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (UInt32?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override UInt64 GetAs_UInt64(int aRowIndex)
			{
			return (UInt64)DirectGetNonNullValue(aRowIndex);
			}
		internal override UInt64? GetAs_NuUInt64(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (UInt64?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Single GetAs_Float(int aRowIndex)
			{
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Single? GetAs_NuFloat(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Single?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Double GetAs_Double(int aRowIndex)
			{
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Double? GetAs_NuDouble(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Double?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Decimal GetAs_Decimal(int aRowIndex)
			{
			// Conversion to Decimal is exact for any Int16.
			return (Decimal)DirectGetNonNullValue(aRowIndex);
			}
		internal override Decimal? GetAs_NuDecimal(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Decimal?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Char GetAs_Char(int aRowIndex)
			{
			return (Char)DirectGetNonNullValue(aRowIndex);
			}
		internal override Char? GetAs_NuChar(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Char?)DirectGetNonNullValue(aRowIndex) : null;
			}

		internal override void SetFrom_String(int aRowIndex, String aValue)
			{
			// A string that fails NotNullOrEmpty, or text that Stable.TryStrToShort rejects,
			// leaves the row null instead of throwing, so unparsable text becomes a null row
			// rather than an error.
			if(aValue.NotNullOrEmpty())
				{
				System.Int16 svalue;
				if(Stable.TryStrToShort(aValue, out svalue))
					SetNonNullValue(aRowIndex, svalue);
				else
					SetToNull(aRowIndex);
				}
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Bool(int aRowIndex, Boolean aValue)
			{
			// True stores 1 and false stores 0, which GetAs_Bool maps back to the same boolean.
			SetNonNullValue(aRowIndex, aValue ? (Int16)1 : (Int16)0);
			}
		internal override void SetFrom_NuBool(Int32 aRowIndex, Boolean? aValue)
			{
			// Each nullable setter stores null for a null argument and otherwise converts the same
			// way as its non-nullable counterpart.
			if(aValue != null)
				SetNonNullValue(aRowIndex, ((Boolean)aValue) ? (Int16)1 : (Int16)0);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int8(int aRowIndex, SByte aValue)
			{
			// SByte here and Byte below widen implicitly to Int16, so these writes are exact.
			SetNonNullValue(aRowIndex, aValue);
			}
		internal override void SetFrom_NuInt8(Int32 aRowIndex, SByte? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (SByte)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int16(int aRowIndex, System.Int16 aValue)
			{
			SetNonNullValue(aRowIndex, aValue);
			}
		internal override void SetFrom_NuInt16(Int32 aRowIndex, System.Int16? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (System.Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int32(int aRowIndex, Int32 aValue)
			{
			// Wider sources are narrowed by an explicit cast that keeps the low 16 bits in an
			// unchecked context, e.g. 70000 is stored as 4464 and UInt16 65535 as -1; the Int64,
			// UInt16, UInt32 and UInt64 setters behave the same way.
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuInt32(Int32 aRowIndex, Int32? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int64(int aRowIndex, Int64 aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuInt64(Int32 aRowIndex, Int64? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt8(int aRowIndex, Byte aValue)
			{
			SetNonNullValue(aRowIndex, aValue);
			}
		internal override void SetFrom_NuUInt8(Int32 aRowIndex, Byte? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Byte)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt16(int aRowIndex, System.UInt16 aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuUInt16(Int32 aRowIndex, System.UInt16? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt32(int aRowIndex, UInt32 aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuUInt32(Int32 aRowIndex, UInt32? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt64(int aRowIndex, UInt64 aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuUInt64(Int32 aRowIndex, UInt64? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Float(int aRowIndex, Single aValue)
			{
			// Floating-point input truncates toward zero, e.g. 2.9 stores 2 and -2.9 stores -2; in
			// an unchecked context NaN, infinity or values outside Int16 give an unspecified
			// result.
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuFloat(Int32 aRowIndex, Single? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Double(int aRowIndex, Double aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuDouble(Int32 aRowIndex, Double? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Decimal(int aRowIndex, Decimal aValue)
			{
			// Decimal narrowing truncates toward zero and throws OverflowException when the value
			// falls outside the Int16 range, even in an unchecked context.
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuDecimal(Int32 aRowIndex, Decimal? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Char(int aRowIndex, char aValue)
			{
			SetNonNullValue(aRowIndex, (Int16)aValue);
			}
		internal override void SetFrom_NuChar(Int32 aRowIndex, char? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int16)aValue);
			else
				SetToNull(aRowIndex);
			}
		}
	}
