/*
 * Holds a column of signed 8-bit values in which any row may be null, and converts each row to and
 * from the other primitive types, strings and booleans. The nullable getters and GetAs_Bool ask
 * HasValue first and map a null row to null or false. The other plain getters read
 * DirectGetNonNullValue with no check. Reads into wider signed types keep the value exactly, while
 * unsigned targets and char see negative values sign-extended and wrapped. Every other numeric
 * type and char reaches sbyte through an explicit cast, so setters keep the low 8 bits of integers
 * and truncate fractions. Null input goes to SetToNull.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
{
	/// <summary>
	/// A Nullable SByte column.
	/// </summary>
	internal class Column_NuInt8 : NullableColumn<sbyte>
	{
		#region Properties

		// -------------------------------------------------
		// Must implement from SimpleColumnBase
		// -------------------------------------------------
		public override OiDataType Type { get { return OiDataType.NuInt8; } }
		/// <summary>
		/// Reports sbyte? rather than sbyte, so CLR type checks see that a row may be null while
		/// the base stores plain sbyte values.
		/// </summary>
		public override Type TypeInfo { get { return typeof(sbyte?); } }

		#endregion // Properties

		#region Get Data

		// *************************************************
		// Public Overrides: Column Get Methods
		// *************************************************

		// -------------------------------------------------
		// To String
		// -------------------------------------------------
		internal override string GetAs_String(int aRowIndex)
		{
			// A null row gives a null string, not an empty one; only a row that has a value is
			// formatted by Stable.StableToString.
			if (HasValue(aRowIndex))
				return Stable.StableToString(GetNonNullValue(aRowIndex));
			else
				return null;
		}

		// -------------------------------------------------
		// To bool
		// -------------------------------------------------
		internal override bool GetAs_Bool(int aRowIndex)
		{
			// The && skips the read for a null row, which then gives false; any non-zero value,
			// such as -128 or 1, gives true.
			return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != (sbyte)0;
		}

		// -------------------------------------------------
		// To Nu-bool
		// -------------------------------------------------
		internal override bool? GetAs_NuBool(int aRowIndex)
		{
			// A null row stays null instead of collapsing to false, so it can be told apart from a
			// stored 0.
			if (HasValue(aRowIndex))
				return DirectGetNonNullValue(aRowIndex) != (sbyte)0;
			else
				return null;
		}

		// -------------------------------------------------
		// To sbyte
		// -------------------------------------------------
		internal override sbyte GetAs_Int8(int aRowIndex)
		{
			// No HasValue check is made, so a null row returns whatever DirectGetNonNullValue
			// gives for it; a stored value comes back unchanged.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-sbyte
		// -------------------------------------------------
		internal override sbyte? GetAs_NuInt8(int aRowIndex)
		{
			if (HasValue(aRowIndex))
				return DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To Int16
		// -------------------------------------------------
		internal override short GetAs_Int16(int aRowIndex)
		{
			// sbyte widens implicitly to short, so -128 to 127 come back exactly.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-Int16
		// -------------------------------------------------
		internal override short? GetAs_NuInt16(int aRowIndex)
		{
			// Null rows give null; the explicit cast is a plain widening, so -5 reads as -5.
			if (HasValue(aRowIndex))
				return (short)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To Int32
		// -------------------------------------------------
		internal override Int32 GetAs_Int32(int aRowIndex)
		{
			// Widening to Int32 is exact for every sbyte, and null rows are not checked here.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-Int32
		// -------------------------------------------------
		internal override Int32? GetAs_NuInt32(int aRowIndex)
		{
			// Null rows give null; otherwise the value widens exactly.
			if (HasValue(aRowIndex))
				return (Int32)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To Int64
		// -------------------------------------------------
		internal override long GetAs_Int64(int aRowIndex)
		{
			// Widens exactly to long, with no HasValue check.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-Int64
		// -------------------------------------------------
		internal override long? GetAs_NuInt64(int aRowIndex)
		{
			if (HasValue(aRowIndex))
				return DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To byte
		// -------------------------------------------------
		internal override byte GetAs_UInt8(int aRowIndex)
		{
			// In an unchecked context the bits are reinterpreted as unsigned: -1 reads as 255 and
			// -128 as 128; 0 to 127 come back unchanged.
			return (byte)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-byte
		// -------------------------------------------------
		internal override byte? GetAs_NuUInt8(int aRowIndex)
		{
			// Null rows give null; others wrap as in GetAs_UInt8, so -2 reads as 254.
			if (HasValue(aRowIndex))
				return (byte)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To UInt16
		// -------------------------------------------------
		internal override ushort GetAs_UInt16(int aRowIndex)
		{
			// The sign is extended to 16 bits before reinterpretation, so in an unchecked context
			// -1 reads as 65535, not 255.
			return (ushort)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-UInt16
		// -------------------------------------------------
		internal override ushort? GetAs_NuUInt16(int aRowIndex)
		{
			// Null rows give null; others follow GetAs_UInt16, so -128 reads as 65408.
			if (HasValue(aRowIndex))
				return (ushort)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To UInt32
		// -------------------------------------------------
		internal override uint GetAs_UInt32(int aRowIndex)
		{
			// Sign extension to 32 bits means -1 reads as 4294967295 in an unchecked context.
			return (uint)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-UInt32
		// -------------------------------------------------
		internal override uint? GetAs_NuUInt32(int aRowIndex)
		{
			// Null rows give null; a negative value becomes a large unsigned number, so -10 reads
			// as 4294967286.
			if (HasValue(aRowIndex))
				return (uint)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To UInt64
		// -------------------------------------------------
		internal override ulong GetAs_UInt64(int aRowIndex)
		{
			// In an unchecked context the sign extends to 64 bits, so -1 reads as
			// 18446744073709551615.
			return (ulong)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-UInt64
		// -------------------------------------------------
		internal override ulong? GetAs_NuUInt64(int aRowIndex)
		{
			// Null rows give null; a positive value such as 12 comes back unchanged.
			if (HasValue(aRowIndex))
				return (ulong)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To float
		// -------------------------------------------------
		internal override float GetAs_Float(int aRowIndex)
		{
			// Every sbyte fits exactly in a float, so no rounding occurs.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-float
		// -------------------------------------------------
		internal override float? GetAs_NuFloat(int aRowIndex)
		{
			// Null rows give null; others convert exactly, as in GetAs_Float.
			if (HasValue(aRowIndex))
				return DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To double
		// -------------------------------------------------
		internal override double GetAs_Double(int aRowIndex)
		{
			// Every sbyte fits exactly in a double.
			return DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-double
		// -------------------------------------------------
		internal override double? GetAs_NuDouble(int aRowIndex)
		{
			if (HasValue(aRowIndex))
				return DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To decimal
		// -------------------------------------------------
		internal override decimal GetAs_Decimal(int aRowIndex)
		{
			// Every sbyte fits exactly in a decimal, so the cast changes only the type.
			return (decimal)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-decimal
		// -------------------------------------------------
		internal override decimal? GetAs_NuDecimal(int aRowIndex)
		{
			// Null rows give null; otherwise -7 reads as -7 with no fractional part.
			if (HasValue(aRowIndex))
				return (decimal)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		// -------------------------------------------------
		// To char
		// -------------------------------------------------
		internal override char GetAs_Char(int aRowIndex)
		{
			return (char)DirectGetNonNullValue(aRowIndex);
		}

		// -------------------------------------------------
		// To Nu-char
		// -------------------------------------------------
		internal override char? GetAs_NuChar(int aRowIndex)
		{
			// Null rows give null; others map to a code unit as in GetAs_Char.
			if (HasValue(aRowIndex))
				return (char)DirectGetNonNullValue(aRowIndex);
			else
				return null;
		}

		#endregion // Get Data

		#region Set Data

		// *************************************************
		// Public Overrides: Column Set Methods
		// *************************************************

		// -------------------------------------------------
		// String
		// -------------------------------------------------
		internal override void SetFrom_String(int aRowIndex, string aValue)
		{
			// Null and empty strings both clear the row instead of storing 0.
			if (Stuff.NotNullOrEmpty(aValue))
			{
				sbyte vValue;
				// Text rejected by Stable.TryStrToSByte does not throw; the row is set to null, so
				// "abc" leaves the cell null.
				if (Stable.TryStrToSByte(aValue, out vValue))
					SetNonNullValue(aRowIndex, vValue);
				else
					SetToNull(aRowIndex);
			}
			else
			{
				// Reached for null or empty input, with the same result as a failed parse.
				SetToNull(aRowIndex);
			}
		}

		// -------------------------------------------------
		// bool
		// -------------------------------------------------
		internal override void SetFrom_Bool(int aRowIndex, bool aValue)
		{
			// Stores true as 1 and false as 0, so GetAs_Bool returns the bool that was written.
			SetNonNullValue(aRowIndex, aValue ? (sbyte)1 : (sbyte)0);
		}

		// -------------------------------------------------
		// Nu-bool
		// -------------------------------------------------
		internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
		{
			// A null bool clears the row; otherwise it uses the SetFrom_Bool mapping.
			if (aValue != null)
				SetNonNullValue(aRowIndex, aValue.Value ? (sbyte)1 : (sbyte)0);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// sbyte
		// -------------------------------------------------
		internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
		{
			// Stored as given, with no conversion.
			SetNonNullValue(aRowIndex, aValue);
		}

		// -------------------------------------------------
		// Nu-sbyte
		// -------------------------------------------------
		internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
		{
			// The null check keeps writing null apart from writing 0.
			if (aValue != null)
				SetNonNullValue(aRowIndex, aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// Int16
		// -------------------------------------------------
		internal override void SetFrom_Int16(int aRowIndex, short aValue)
		{
			// Keeps the low 8 bits in an unchecked context: 300 is stored as 44, and 200 as -56.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-Int16
		// -------------------------------------------------
		internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
		{
			// Non-null values narrow as in SetFrom_Int16, so 128 is stored as -128.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// Int32
		// -------------------------------------------------
		internal override void SetFrom_Int32(int aRowIndex, Int32 aValue)
		{
			// Only the low 8 bits survive in an unchecked context, so 256 is stored as 0 and 255
			// as -1.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-Int32
		// -------------------------------------------------
		internal override void SetFrom_NuInt32(int aRowIndex, Int32? aValue)
		{
			// Non-null values narrow as in SetFrom_Int32; null clears the row.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// Int64
		// -------------------------------------------------
		internal override void SetFrom_Int64(int aRowIndex, long aValue)
		{
			// Keeps the low 8 bits in an unchecked context, so 257 is stored as 1.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-Int64
		// -------------------------------------------------
		internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
		{
			// Non-null values narrow as in SetFrom_Int64.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// byte
		// -------------------------------------------------
		internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
		{
			// Bytes above 127 turn negative in an unchecked context: 200 is stored as -56, and 255
			// as -1.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-byte
		// -------------------------------------------------
		internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
		{
			// Non-null values follow SetFrom_UInt8, so 128 is stored as -128.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// UInt16
		// -------------------------------------------------
		internal override void SetFrom_UInt16(int aRowIndex, ushort aValue)
		{
			// Keeps the low 8 bits, read as signed, so 65535 is stored as -1.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-UInt16
		// -------------------------------------------------
		internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
		{
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// UInt32
		// -------------------------------------------------
		internal override void SetFrom_UInt32(int aRowIndex, uint aValue)
		{
			// Keeps the low 8 bits in an unchecked context, so 4294967295 is stored as -1.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-UInt32
		// -------------------------------------------------
		internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
		{
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// UInt64
		// -------------------------------------------------
		internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
		{
			// Keeps the low 8 bits, so 384 is stored as -128.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-UInt64
		// -------------------------------------------------
		internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
		{
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// float
		// -------------------------------------------------
		internal override void SetFrom_Float(int aRowIndex, float aValue)
		{
			// Truncates toward zero, so 3.9 is stored as 3 and -3.9 as -3. In an unchecked
			// context, NaN or out-of-range input gives an unspecified result.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-float
		// -------------------------------------------------
		internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
		{
			// Non-null values truncate as in SetFrom_Float.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// double
		// -------------------------------------------------
		internal override void SetFrom_Double(int aRowIndex, double aValue)
		{
			// Truncates toward zero like the float setter, so -2.99 is stored as -2.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-double
		// -------------------------------------------------
		internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
		{
			// Non-null values truncate as in SetFrom_Double.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// decimal
		// -------------------------------------------------
		internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
		{
			// Truncates toward zero, so 127.9 is stored as 127. A decimal outside -128 to 127,
			// such as 200, throws OverflowException even in an unchecked context.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-decimal
		// -------------------------------------------------
		internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
		{
			// Non-null values truncate, and can throw on overflow, as in SetFrom_Decimal.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		// -------------------------------------------------
		// char
		// -------------------------------------------------
		internal override void SetFrom_Char(int aRowIndex, char aValue)
		{
			// Keeps the low 8 bits of the code unit: 'A' is stored as 65, and 'é' (233) as -23.
			SetNonNullValue(aRowIndex, (sbyte)aValue);
		}

		// -------------------------------------------------
		// Nu-char
		// -------------------------------------------------
		internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
		{
			// Null clears the row; others narrow as in SetFrom_Char.
			if (aValue != null)
				SetNonNullValue(aRowIndex, (sbyte)aValue.Value);
			else
				SetToNull(aRowIndex);
		}

		#endregion // Set Data
	}
} // End of Namespace
