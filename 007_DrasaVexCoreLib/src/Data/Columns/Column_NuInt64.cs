/*
 * Keeps a nullable 64-bit signed integer per row on NullableColumn and converts it to and from
 * bool, char, string, decimal and the integer and floating-point types. The nullable getters and
 * the string getter consult HasValue before fetching the raw value. Writes either store an Int64
 * through SetNonNullValue or mark the row null with SetToNull. Because Int64 is the widest signed
 * type here, integer writes other than UInt64 are exact and most conversion loss sits in the
 * getters, which narrow with plain C# casts.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
	{
	class Column_NuInt64 : NullableColumn<Int64>
		{
		/// <summary>
		/// Reports NuInt64 as this column's data type tag; TypeInfo below gives the matching CLR
		/// type, Int64?.
		/// </summary>
		public override OiDataType Type
			{
			get	{ return OiDataType.NuInt64; }
			}

		public override Type TypeInfo
			{
			get	{ return typeof(System.Int64?); }
			}

		internal override string GetAs_String(int aRowIndex)
			{
			// A null row gives a null string rather than an empty one; non-null values are
			// formatted by Stable.StableToString, and SetFrom_String parses text back with
			// Stable.TryStrToInt64.
			return HasValue(aRowIndex) ? Stable.StableToString(GetNonNullValue(aRowIndex)) : null;
			}
		internal override bool GetAs_Bool(int aRowIndex)
			{
			// A null row reads as false; the test compares the whole 64-bit value, so 4294967296,
			// whose low 32 bits are zero, still gives true.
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
			// low 8 bits, e.g. 300 becomes 44.
			return (SByte)DirectGetNonNullValue(aRowIndex);
			}
		internal override SByte? GetAs_NuInt8(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (SByte)DirectGetNonNullValue(aRowIndex) : (SByte?)null;
			}
		internal override System.Int16 GetAs_Int16(int aRowIndex)
			{
			// Narrowing keeps the low bits in an unchecked context, e.g. 70000 reads as Int16 4464
			// and 4294967297 reads as Int32 1.
			return (System.Int16)DirectGetNonNullValue(aRowIndex);
			}
		internal override System.Int16? GetAs_NuInt16(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (System.Int16?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Int32 GetAs_Int32(int aRowIndex)
			{
			return (Int32)DirectGetNonNullValue(aRowIndex);
			}
		internal override Int32? GetAs_NuInt32(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Int32?)DirectGetNonNullValue(aRowIndex) : null;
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
			// Unsigned reads reinterpret negative values in an unchecked context, e.g. -1 reads as
			// 65535 here and as 18446744073709551615 from GetAs_UInt64.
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
			// Int64 to Single rounds to the nearest representable value, e.g. 16777217 reads as
			// 16777216.
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Single? GetAs_NuFloat(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Single?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Double GetAs_Double(int aRowIndex)
			{
			// Double is exact only up to 2^53, so 9007199254740993 reads as 9007199254740992.
			return DirectGetNonNullValue(aRowIndex);
			}
		internal override Double? GetAs_NuDouble(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Double?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override Decimal GetAs_Decimal(int aRowIndex)
			{
			// Decimal can hold every Int64, so this conversion is exact.
			return (Decimal)DirectGetNonNullValue(aRowIndex);
			}
		internal override Decimal? GetAs_NuDecimal(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (Decimal?)DirectGetNonNullValue(aRowIndex) : null;
			}
		internal override char GetAs_Char(int aRowIndex)
			{
			// Only the low 16 bits become the character, e.g. 65601 (65536 + 65) reads as 'A' in
			// an unchecked context.
			return (char)DirectGetNonNullValue(aRowIndex);
			}
		internal override char? GetAs_NuChar(int aRowIndex)
			{
			return HasValue(aRowIndex) ? (char?)DirectGetNonNullValue(aRowIndex) : null;
			}

		internal override void SetFrom_String(int aRowIndex, String aValue)
			{
			// A string that fails NotNullOrEmpty, or text that Stable.TryStrToInt64 rejects,
			// leaves the row null instead of throwing.
			if(aValue.NotNullOrEmpty())
				{
				Int64 svalue;
				if(Stable.TryStrToInt64(aValue, out svalue))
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
			SetNonNullValue(aRowIndex, aValue ? 1L : 0L);
			}
		internal override void SetFrom_NuBool(Int32 aRowIndex, Boolean? aValue)
			{
			// Each nullable setter stores null for a null argument and otherwise converts the same
			// way as its non-nullable counterpart.
			if(aValue != null)
				SetNonNullValue(aRowIndex, ((Boolean)aValue == true) ? 1L : 0L);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int8(int aRowIndex, SByte aValue)
			{
			// SByte, Int16, Int32, Byte, UInt16 and UInt32 all fit in Int64, so these casts are
			// exact widenings.
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuInt8(Int32 aRowIndex, SByte? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int16(int aRowIndex, System.Int16 aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuInt16(Int32 aRowIndex, System.Int16? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int32(int aRowIndex, Int32 aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuInt32(Int32 aRowIndex, Int32? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Int64(int aRowIndex, Int64 aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuInt64(Int32 aRowIndex, Int64? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt8(int aRowIndex, Byte aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuUInt8(Int32 aRowIndex, Byte? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt16(int aRowIndex, System.UInt16 aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuUInt16(Int32 aRowIndex, System.UInt16? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt32(int aRowIndex, UInt32 aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuUInt32(Int32 aRowIndex, UInt32? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_UInt64(int aRowIndex, UInt64 aValue)
			{
			// Values above Int64.MaxValue wrap negative in an unchecked context, e.g.
			// 18446744073709551615 is stored as -1.
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuUInt64(Int32 aRowIndex, UInt64? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Float(int aRowIndex, Single aValue)
			{
			// Floating-point input truncates toward zero, e.g. -2.9 stores -2; in an unchecked
			// context NaN, infinity or values outside Int64 give an unspecified result.
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuFloat(Int32 aRowIndex, Single? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Double(int aRowIndex, Double aValue)
			{
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuDouble(Int32 aRowIndex, Double? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Decimal(int aRowIndex, Decimal aValue)
			{
			// Decimal narrowing truncates toward zero and throws OverflowException outside the
			// Int64 range, even in an unchecked context.
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuDecimal(Int32 aRowIndex, Decimal? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}

		internal override void SetFrom_Char(int aRowIndex, char aValue)
			{
			// Every UTF-16 code from 0 to 65535 fits in Int64, so characters are stored exactly,
			// e.g. 'A' stores 65.
			SetNonNullValue(aRowIndex, (Int64)aValue);
			}
		internal override void SetFrom_NuChar(Int32 aRowIndex, char? aValue)
			{
			if(aValue != null)
				SetNonNullValue(aRowIndex, (Int64)aValue);
			else
				SetToNull(aRowIndex);
			}
		}
	}
