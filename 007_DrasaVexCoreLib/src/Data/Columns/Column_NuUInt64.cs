/*
 * Stores one nullable unsigned 64-bit value per row and converts it to and from every scalar type
 * the column base class exposes, plus strings. Nullable getters check HasValue and return null for
 * an empty row. The non-nullable getters other than GetAs_Bool read through DirectGetNonNullValue
 * without a null check, leaving their result for a null row to the base class. Setters write
 * through SetNonNullValue or call SetToNull when the input has no value or a string is empty or
 * fails to parse. Narrowing uses C#'s explicit conversions, so large values wrap or round, while
 * out-of-range decimal input throws OverflowException.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>
    /// Column type "unsigned 64-bit integer" (NULLable) - (Non-NULLable is implemented as 'Column_UInt64')
    /// </summary>
    internal class Column_NuUInt64 : NullableColumn<ulong>
    {
        #region OiColumn_Base reimplementation
        /// <summary>
        /// Type tag for the nullable 64-bit variant; it must agree with the ulong? reported by
        /// TypeInfo.
        /// </summary>
        public override OiDataType Type {
            get {
                return OiDataType.NuUInt64;
            }
        }

        /// <summary>
        /// Reports ulong? rather than ulong, so consumers see that rows may hold null.
        /// </summary>
        public override System.Type TypeInfo {
            get {
                return typeof(ulong?);
            }
        }
        #endregion OiColumn_Base reimplementation

        #region OiColumn_Nullable<T> implementation
        /// <summary>
        /// A null row yields a null string, not an empty one; formatting goes through
        /// Stable.StableToString.
        /// </summary>
        internal override string GetAs_String(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return Stable.StableToString(GetNonNullValue(aRowIndex));
            return null;
        }

        /// <summary>
        /// A null row reads as false and any nonzero value as true, so 0 and null are
        /// indistinguishable here; GetAs_NuBool keeps them apart.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        {
            return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != (ulong)0;
        }

        internal override bool? GetAs_NuBool(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return DirectGetNonNullValue(aRowIndex) != (ulong)0;
            return null;
        }

        /// <summary>
        /// Keeps only the low 8 bits in an unchecked context, e.g. 300 reads as 44.
        /// </summary>
        internal override sbyte GetAs_Int8(int aRowIndex)
        {
            return (sbyte)DirectGetNonNullValue(aRowIndex);
        }

        internal override sbyte? GetAs_NuInt8(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (sbyte)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        internal override short GetAs_Int16(int aRowIndex)
        {
            return (short)DirectGetNonNullValue(aRowIndex);
        }

        internal override short? GetAs_NuInt16(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (short)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Keeps the low 32 bits as a signed value, so 4294967295 reads as -1 and 4294967296 as 0.
        /// </summary>
        internal override int GetAs_Int32(int aRowIndex)
        {
            return (int)DirectGetNonNullValue(aRowIndex);
        }

        internal override int? GetAs_NuInt32(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (int)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Values above long.MaxValue (9223372036854775807) come back negative in an unchecked
        /// context, e.g. 18446744073709551615 reads as -1.
        /// </summary>
        internal override long GetAs_Int64(int aRowIndex)
        {
            return (long)DirectGetNonNullValue(aRowIndex);
        }

        internal override long? GetAs_NuInt64(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (long)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        internal override byte GetAs_UInt8(int aRowIndex)
        {
            return (byte)DirectGetNonNullValue(aRowIndex);
        }

        internal override byte? GetAs_NuUInt8(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (byte)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        internal override ushort GetAs_UInt16(int aRowIndex)
        {
            return (ushort)DirectGetNonNullValue(aRowIndex);
        }

        internal override ushort? GetAs_NuUInt16(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (ushort)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Keeps the low 32 bits, e.g. 4294967297 reads as 1.
        /// </summary>
        internal override uint GetAs_UInt32(int aRowIndex)
        {
            return (uint)DirectGetNonNullValue(aRowIndex);
        }

        internal override uint? GetAs_NuUInt32(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (uint)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Returns the stored value unchanged.
        /// </summary>
        internal override ulong GetAs_UInt64(int aRowIndex)
        {
            return DirectGetNonNullValue(aRowIndex);
        }

        internal override ulong? GetAs_NuUInt64(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (ulong)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// float carries 24 bits of precision, so large values are rounded, e.g. 16777217 reads
        /// back as 16777216.
        /// </summary>
        internal override float GetAs_Float(int aRowIndex)
        {
            return (float)DirectGetNonNullValue(aRowIndex);
        }

        internal override float? GetAs_NuFloat(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (float)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// double carries 53 bits of precision, so values above 2^53 can round, e.g.
        /// 9007199254740993 reads back as 9007199254740992.
        /// </summary>
        internal override double GetAs_Double(int aRowIndex)
        {
            return (double)DirectGetNonNullValue(aRowIndex);
        }

        internal override double? GetAs_NuDouble(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (double)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Exact for every stored value, since decimal's 96-bit integer range covers all of ulong.
        /// </summary>
        internal override decimal GetAs_Decimal(int aRowIndex)
        {
            return (decimal)DirectGetNonNullValue(aRowIndex);
        }

        internal override decimal? GetAs_NuDecimal(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (decimal)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        internal override char GetAs_Char(int aRowIndex)
        {
            // Keeps the low 16 bits as a UTF-16 code unit, e.g. 65601 reads as 'A'.
            return (char)DirectGetNonNullValue(aRowIndex);
        }

        internal override char? GetAs_NuChar(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (char)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Null or empty text and text that Stable.TryStrToUInt64 rejects both make the row null
        /// rather than zero, so an unparseable string clears any earlier value.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        {
            if (Stuff.NotNullOrEmpty(aValue))
            {
                ulong lValue;
                if (Stable.TryStrToUInt64(aValue, out lValue, 0ul))
                    base.SetNonNullValue(aRowIndex, lValue);
                else
                    SetToNull(aRowIndex);
            }
            else SetToNull(aRowIndex);
        }

        /// <summary>
        /// true is stored as 1 and false as 0, which GetAs_Bool's nonzero test maps back to the
        /// same bool.
        /// </summary>
        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        {
            SetNonNullValue(aRowIndex, aValue ? (ulong)1 : (ulong)0);
        }

        internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (bool)aValue ? (ulong)1 : (ulong)0);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Negative inputs are sign-extended in an unchecked context, so -1 is stored as
        /// 18446744073709551615 and reads back through GetAs_Int8 as -1.
        /// </summary>
        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        /// <summary>
        /// Nullable setters share one shape: no value clears the row, otherwise the value goes
        /// through the same cast as the matching non-nullable setter.
        /// </summary>
        internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_Int16(int aRowIndex, short aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_Int32(int aRowIndex, int aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Same 64-bit pattern reinterpreted, so -1 becomes 18446744073709551615 and GetAs_Int64
        /// returns -1 again.
        /// </summary>
        internal override void SetFrom_Int64(int aRowIndex, long aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// byte, ushort, uint and char all widen implicitly to ulong, so those setters never lose
        /// information.
        /// </summary>
        internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
        {
            SetNonNullValue(aRowIndex, aValue);
        }

        internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, aValue.Value);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_UInt16(int aRowIndex, ushort aValue)
        {
            SetNonNullValue(aRowIndex, aValue);
        }

        internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, aValue.Value);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_UInt32(int aRowIndex, uint aValue)
        {
            SetNonNullValue(aRowIndex, aValue);
        }

        internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, aValue.Value);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
        {
            SetNonNullValue(aRowIndex, aValue);
        }

        internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// The fraction is dropped toward zero, so 3.9f is stored as 3; negative, NaN or too-large
        /// input follows C#'s unchecked float-to-integer rules.
        /// </summary>
        internal override void SetFrom_Float(int aRowIndex, float aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Same truncation as SetFrom_Float, and values above 2^53 already carry double's rounding
        /// before the cast.
        /// </summary>
        internal override void SetFrom_Double(int aRowIndex, double aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Truncates toward zero, e.g. 3.7m is stored as 3; a decimal whose integer part lies
        /// outside 0..18446744073709551615 throws OverflowException.
        /// </summary>
        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        {
            SetNonNullValue(aRowIndex, (ulong)aValue);
        }

        internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (ulong)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Stores the character's UTF-16 code unit, e.g. 'A' becomes 65.
        /// </summary>
        internal override void SetFrom_Char(int aRowIndex, char aValue)
        {
            SetNonNullValue(aRowIndex, aValue);
        }

        internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, aValue.Value);
            else
                SetToNull(aRowIndex);
        }
        #endregion OiColumn_Nullable<T> implementation
    }
}
