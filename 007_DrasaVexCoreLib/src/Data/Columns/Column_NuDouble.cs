/*
 * Stores nullable double values for a NullableColumn<double> and converts each row to and from the
 * other column types by casting, by string parsing, or by mapping booleans to 1 and 0. The
 * nullable getters, GetAs_String and GetAs_Bool test HasValue first, while the non-nullable
 * numeric getters read DirectGetNonNullValue straight away without that test. Setters go through
 * just two base methods: SetToNull when the input has no value, and SetNonNullValue with a double
 * otherwise.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
{
	/// <summary>
	/// Hold a column of nullable doubles
	/// </summary>
	internal class Column_NuDouble : NullableColumn<double>
	{
		/// <summary>
		/// Type and TypeInfo together describe this column as the nullable double kind, so both
		/// must change together if the stored element type ever changes.
		/// </summary>
		public override OiDataType Type { get { return OiDataType.NuDouble; } }
		public override Type TypeInfo { get { return typeof(Double?); } }

		/// <summary>
		/// Formats through Stable.StableToString, and an empty row yields null rather than an empty
		/// string, so callers can tell a missing value from text.
		/// </summary>
		internal override string GetAs_String(int aRowIndex) { return HasValue(aRowIndex) ? Stable.StableToString(GetNonNullValue(aRowIndex)) : null; }
		/// <summary>
		/// Any non-zero value, including negative ones and NaN, counts as true, and an empty row
		/// reads as false, so this getter cannot tell null apart from zero.
		/// </summary>
		internal override bool GetAs_Bool(int aRowIndex) { return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != 0; }
		internal override bool? GetAs_NuBool(int aRowIndex) { return HasValue(aRowIndex) ? (Boolean?) (DirectGetNonNullValue(aRowIndex) != 0) : null; }
		/// <summary>
		/// Integer casts drop the fraction toward zero, so 3.7 reads as 3 and -3.7 as -3; the row's
		/// null flag is not checked here, so callers that need null awareness use the matching Nu
		/// getter.
		/// </summary>
		internal override SByte GetAs_Int8(int aRowIndex) { return (SByte) DirectGetNonNullValue(aRowIndex); }
		internal override SByte? GetAs_NuInt8(int aRowIndex) { return HasValue(aRowIndex) ? (SByte?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override Int16 GetAs_Int16(int aRowIndex) { return (Int16) DirectGetNonNullValue(aRowIndex); }
		internal override Int16? GetAs_NuInt16(int aRowIndex) { return HasValue(aRowIndex) ? (Int16?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override Int32 GetAs_Int32(int aRowIndex) { return (Int32) DirectGetNonNullValue(aRowIndex); }
		internal override Int32? GetAs_NuInt32(int aRowIndex) { return HasValue(aRowIndex) ? (Int32?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override Int64 GetAs_Int64(int aRowIndex) { return (Int64) DirectGetNonNullValue(aRowIndex); }
		internal override Int64? GetAs_NuInt64(int aRowIndex) { return HasValue(aRowIndex) ? (Int64?) DirectGetNonNullValue(aRowIndex) : null; }
		/// <summary>
		/// Unsigned casts do not clamp a negative stored value to zero; what an out-of-range
		/// conversion gives follows C#'s checked or unchecked context.
		/// </summary>
		internal override Byte GetAs_UInt8(int aRowIndex) { return (Byte) DirectGetNonNullValue(aRowIndex); }
		internal override Byte? GetAs_NuUInt8(int aRowIndex) { return HasValue(aRowIndex) ? (Byte?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override UInt16 GetAs_UInt16(int aRowIndex) { return (UInt16) DirectGetNonNullValue(aRowIndex); }
		internal override UInt16? GetAs_NuUInt16(int aRowIndex) { return HasValue(aRowIndex) ? (UInt16?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override UInt32 GetAs_UInt32(int aRowIndex) { return (UInt32) DirectGetNonNullValue(aRowIndex); }
		internal override UInt32? GetAs_NuUInt32(int aRowIndex) { return HasValue(aRowIndex) ? (UInt32?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override UInt64 GetAs_UInt64(int aRowIndex) { return (UInt64) DirectGetNonNullValue(aRowIndex); }
		internal override UInt64? GetAs_NuUInt64(int aRowIndex) { return HasValue(aRowIndex) ? (UInt64?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override Single GetAs_Float(int aRowIndex) { return (Single) DirectGetNonNullValue(aRowIndex); }
		internal override Single? GetAs_NuFloat(int aRowIndex) { return HasValue(aRowIndex) ? (Single?) DirectGetNonNullValue(aRowIndex) : null; }
		internal override double GetAs_Double(int aRowIndex) { return (double) DirectGetNonNullValue(aRowIndex); }
		internal override double? GetAs_NuDouble(int aRowIndex) { return HasValue(aRowIndex) ? (double?) DirectGetNonNullValue(aRowIndex) : null; }
		/// <summary>
		/// Converting double to decimal rounds to decimal's precision and throws OverflowException
		/// for NaN, infinities or magnitudes beyond decimal's range.
		/// </summary>
		internal override decimal GetAs_Decimal(int aRowIndex) { return (decimal) DirectGetNonNullValue(aRowIndex); }
		internal override decimal? GetAs_NuDecimal(int aRowIndex) { return HasValue(aRowIndex) ? (decimal?) DirectGetNonNullValue(aRowIndex) : null; }
		/// <summary>
		/// The value is truncated to a UTF-16 code unit, so a stored 65.9 reads back as 'A'.
		/// </summary>
		internal override char GetAs_Char(int aRowIndex) { return (char) DirectGetNonNullValue(aRowIndex); }
		internal override char? GetAs_NuChar(int aRowIndex) { return HasValue(aRowIndex) ? (char?) DirectGetNonNullValue(aRowIndex) : null; }

		internal override void SetFrom_String(int aRowIndex, string aValue)
		{
			// Both null and empty text fall through to SetToNull below, so neither is ever handed
			// to the parser.
			if (aValue.NotNullOrEmpty())
			{
				// A string that fails to parse is stored as null instead of raising an error, so
				// bad text and empty text leave the row in the same state.
				if (Stable.TryStrToDbl(aValue, out double xValue, 0))
				{
					SetNonNullValue(aRowIndex, xValue);
				}
				else
				{
					SetToNull(aRowIndex);
				}
			}
			else
			{
				SetToNull(aRowIndex);
			}
		}

		/// <summary>
		/// Booleans are stored as 1 or 0, which matches GetAs_Bool's non-zero test, so a true or
		/// false written here reads back unchanged.
		/// </summary>
		internal override void SetFrom_Bool(int aRowIndex, bool aValue) { SetNonNullValue(aRowIndex, aValue ? 1 : 0); }
		internal override void SetFrom_NuBool(int aRowIndex, bool? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value ? 1 : 0); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int8(int aRowIndex, SByte aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuInt8(int aRowIndex, SByte? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int16(int aRowIndex, Int16 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuInt16(int aRowIndex, Int16? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int32(int aRowIndex, Int32 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuInt32(int aRowIndex, Int32? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// A double holds integers exactly only up to 2^53 (9,007,199,254,740,992), so
		/// 9,007,199,254,740,993 is stored as 9,007,199,254,740,992; the same limit applies to
		/// UInt64 below.
		/// </summary>
		internal override void SetFrom_Int64(int aRowIndex, Int64 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuInt64(int aRowIndex, Int64? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt8(int aRowIndex, Byte aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuUInt8(int aRowIndex, Byte? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt16(int aRowIndex, UInt16 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuUInt16(int aRowIndex, UInt16? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt32(int aRowIndex, UInt32 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuUInt32(int aRowIndex, UInt32? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt64(int aRowIndex, UInt64 aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuUInt64(int aRowIndex, UInt64? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Float(int aRowIndex, Single aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuFloat(int aRowIndex, Single? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Double(int aRowIndex, double aValue) { SetNonNullValue(aRowIndex, (double) aValue); }
		internal override void SetFrom_NuDouble(int aRowIndex, double? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (double) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// Decimal to double rounds to the nearest double, so 0.1m is kept as the binary value
		/// closest to 0.1, not as an exact tenth.
		/// </summary>
		internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) { SetNonNullValue(aRowIndex, (double) aValue); }
		internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (double) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// The character's code point is stored, so 'A' becomes 65.0 and reads back as 'A' through
		/// GetAs_Char.
		/// </summary>
		internal override void SetFrom_Char(int aRowIndex, char aValue) { SetNonNullValue(aRowIndex, aValue); }
		internal override void SetFrom_NuChar(int aRowIndex, char? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value); else SetToNull(aRowIndex); }
	}
}
