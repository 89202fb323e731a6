/*
 * Stores nullable float values for a NullableColumn<float> and converts each row to and from the
 * other column types by casting, by string parsing, or by mapping booleans to 1 and 0. The
 * nullable getters, GetAs_String and GetAs_Bool check HasValue first, while the non-nullable
 * numeric getters read DirectGetNonNullValue without that check. Every setter either calls
 * SetToNull for a missing input or converts the input to float and passes it to SetNonNullValue,
 * so wide integers, doubles and decimals are rounded to float precision on the way in.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
{
	/// <summary>
	/// Hold a column of nullable floats
	/// </summary>
	internal class Column_NuFloat : NullableColumn<float>
	{
		/// <summary>
		/// Type and TypeInfo both name the nullable float kind and have to stay in step with the
		/// float element type given to NullableColumn.
		/// </summary>
		public override OiDataType Type { get { return OiDataType.NuFloat; } }
		public override Type TypeInfo { get { return typeof(float?); } }

		/// <summary>
		/// An empty row yields null rather than an empty string; the float is passed to
		/// Stable.StableToString as a float, not widened to double first.
		/// </summary>
		internal override string GetAs_String(int aRowIndex) { return HasValue(aRowIndex) ? Stable.StableToString(GetNonNullValue(aRowIndex)) : null; }
		/// <summary>
		/// Any non-zero value, NaN included, reads as true, and an empty row reads as false, so
		/// null and zero look the same through this getter.
		/// </summary>
		internal override bool GetAs_Bool(int aRowIndex) { return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != 0; }
		internal override bool? GetAs_NuBool(int aRowIndex) { return HasValue(aRowIndex) ? (Boolean?) (DirectGetNonNullValue(aRowIndex) != 0) : null; }
		/// <summary>
		/// Integer casts drop the fraction toward zero, so 2.9f reads as 2 and -2.9f as -2; the
		/// null flag is not consulted, so null-aware callers use the Nu getters.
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
		/// Negative values are not clamped to zero for the unsigned types; an out-of-range result
		/// follows C#'s checked or unchecked context.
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
		/// <summary>
		/// Widening float to double is exact, so 0.1f reads back as 0.100000001490116..., the
		/// float's own binary approximation, not as 0.1.
		/// </summary>
		internal override double GetAs_Double(int aRowIndex) { return (double) DirectGetNonNullValue(aRowIndex); }
		internal override double? GetAs_NuDouble(int aRowIndex) { return HasValue(aRowIndex) ? (double?) DirectGetNonNullValue(aRowIndex) : null; }
		/// <summary>
		/// Float to decimal throws OverflowException for NaN, infinities or values beyond decimal's
		/// range.
		/// </summary>
		internal override decimal GetAs_Decimal(int aRowIndex) { return (decimal) DirectGetNonNullValue(aRowIndex); }
		internal override decimal? GetAs_NuDecimal(int aRowIndex) { return HasValue(aRowIndex) ? (decimal?) DirectGetNonNullValue(aRowIndex) : null; }
		/// <summary>
		/// Truncates to a UTF-16 code unit, so a stored 97.5f reads as 'a'.
		/// </summary>
		internal override char GetAs_Char(int aRowIndex) { return (char) DirectGetNonNullValue(aRowIndex); }
		internal override char? GetAs_NuChar(int aRowIndex) { return HasValue(aRowIndex) ? (char?) DirectGetNonNullValue(aRowIndex) : null; }

		internal override void SetFrom_String(int aRowIndex, string aValue)
		{
			// Null and empty strings skip parsing and leave the row null.
			if (aValue.NotNullOrEmpty())
			{
				// TryStrToFloat parses straight to float; on failure the row becomes null rather
				// than an exception being thrown.
				if (Stable.TryStrToFloat(aValue, out float xValue, 0))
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
		/// The int 1 or 0 converts to float implicitly, matching GetAs_Bool's non-zero test so
		/// booleans round-trip.
		/// </summary>
		internal override void SetFrom_Bool(int aRowIndex, bool aValue) { SetNonNullValue(aRowIndex, aValue ? 1 : 0); }
		internal override void SetFrom_NuBool(int aRowIndex, bool? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, aValue.Value ? 1 : 0); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int8(int aRowIndex, SByte aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuInt8(int aRowIndex, SByte? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int16(int aRowIndex, Int16 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuInt16(int aRowIndex, Int16? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// Float keeps a 24-bit significand, so Int32 values above 16,777,216 can round: 16,777,217
		/// is stored as 16,777,216.
		/// </summary>
		internal override void SetFrom_Int32(int aRowIndex, Int32 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuInt32(int aRowIndex, Int32? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Int64(int aRowIndex, Int64 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuInt64(int aRowIndex, Int64? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt8(int aRowIndex, Byte aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuUInt8(int aRowIndex, Byte? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt16(int aRowIndex, UInt16 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuUInt16(int aRowIndex, UInt16? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_UInt32(int aRowIndex, UInt32 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuUInt32(int aRowIndex, UInt32? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// UInt64 and Int64 inputs lose even more digits; 2^64 - 1 is stored as 2^64, which
		/// GetAs_UInt64 cannot return unchanged.
		/// </summary>
		internal override void SetFrom_UInt64(int aRowIndex, UInt64 aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuUInt64(int aRowIndex, UInt64? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
		internal override void SetFrom_Float(int aRowIndex, Single aValue) { SetNonNullValue(aRowIndex, (Single) aValue); }
		internal override void SetFrom_NuFloat(int aRowIndex, Single? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (Single) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// Narrowing double to float rounds to the nearest float, and a double beyond float's range
		/// becomes positive or negative infinity instead of failing.
		/// </summary>
		internal override void SetFrom_Double(int aRowIndex, double aValue) { SetNonNullValue(aRowIndex, (Single) aValue); }
		internal override void SetFrom_NuDouble(int aRowIndex, double? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (Single) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// Decimal's largest magnitude lies well inside float's range, so this cast never overflows
		/// but keeps only about seven significant digits.
		/// </summary>
		internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) { SetNonNullValue(aRowIndex, (Single) aValue); }
		internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (Single) aValue.Value); else SetToNull(aRowIndex); }
		/// <summary>
		/// The character's code point is stored, so 'A' becomes 65f.
		/// </summary>
		internal override void SetFrom_Char(int aRowIndex, char aValue) { SetNonNullValue(aRowIndex, (float) aValue); }
		internal override void SetFrom_NuChar(int aRowIndex, char? aValue) { if (aValue.HasValue) SetNonNullValue(aRowIndex, (float) aValue.Value); else SetToNull(aRowIndex); }
	}
}
