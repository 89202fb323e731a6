/*
 * Stores one nullable unsigned 32-bit value per row and converts it to and from every scalar type
 * the column base class exposes, plus strings. Each nullable getter checks HasValue first and
 * returns null for an empty row. The non-nullable getters other than GetAs_Bool read through
 * DirectGetNonNullValue with no null check, so what they yield for a null row depends on the base
 * class. Setters either write through SetNonNullValue, or call SetToNull when the nullable input
 * has no value or a string is empty or unparseable. Narrowing casts follow C#'s explicit
 * conversion rules, so out-of-range numbers wrap or truncate instead of being rejected, except
 * decimal inputs, which throw OverflowException.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>
    /// Column type "unsigned 32-bit integer". (NULLable) - (Non-NULLable is implemented as 'Column_UInt32')
    /// </summary>
    internal class Column_NuUInt32 : NullableColumn<uint>
    {
        #region OiColumn_Base reimplementation
        /// <summary>
        /// Type tag reported to the rest of the data layer; it names the nullable variant, which
        /// must agree with the uint? reported by TypeInfo.
        /// </summary>
        public override OiDataType Type {
            get {
                return OiDataType.NuUInt32;
            }
        }

        /// <summary>
        /// Reports uint? rather than uint, so consumers that inspect the CLR type see that rows may
        /// hold null.
        /// </summary>
        public override System.Type TypeInfo {
            get {
                return typeof(uint?);
            }
        }
        #endregion OiColumn_Base reimplementation

        #region OiColumn_Nullable<T> implementation
        /// <summary>
        /// A null row yields a null string, not an empty one. Formatting goes through
        /// Stable.StableToString rather than the runtime's ToString.
        /// </summary>
        internal override string GetAs_String(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return Stable.StableToString(GetNonNullValue(aRowIndex));
            return null;
        }

        /// <summary>
        /// A null row reads as false and any nonzero value as true, so 0 and null look the same
        /// here; GetAs_NuBool keeps them apart.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        {
            return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != 0;
        }

        internal override bool? GetAs_NuBool(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return DirectGetNonNullValue(aRowIndex) != 0;
            return null;
        }

        /// <summary>
        /// Explicit narrowing keeps only the low 8 bits in an unchecked context, e.g. 300 (0x12C)
        /// reads as 44 (0x2C).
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

        /// <summary>
        /// Keeps the low 16 bits as a signed value, e.g. 65535 reads as -1.
        /// </summary>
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
        /// Values above int.MaxValue come back negative in an unchecked context, e.g. 4294967295
        /// reads as -1.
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
        /// Widening from uint to long is implicit and exact for every stored value.
        /// </summary>
        internal override long GetAs_Int64(int aRowIndex)
        {
            return DirectGetNonNullValue(aRowIndex);
        }

        internal override long? GetAs_NuInt64(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (long)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Keeps the low 8 bits, e.g. 256 reads as 0.
        /// </summary>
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

        /// <summary>
        /// Keeps the low 16 bits, e.g. 65536 reads as 0.
        /// </summary>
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
        /// Returns the stored value unchanged.
        /// </summary>
        internal override uint GetAs_UInt32(int aRowIndex)
        {
            return DirectGetNonNullValue(aRowIndex);
        }

        internal override uint? GetAs_NuUInt32(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (uint)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Implicit widening; exact for every value.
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
        /// double represents every uint exactly, so this conversion is implicit and lossless.
        /// </summary>
        internal override double GetAs_Double(int aRowIndex)
        {
            return DirectGetNonNullValue(aRowIndex);
        }

        internal override double? GetAs_NuDouble(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (double)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Exact: decimal covers the whole uint range.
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

        /// <summary>
        /// Keeps the low 16 bits as a UTF-16 code unit, e.g. 65601 (0x10041) reads as 'A' (0x41).
        /// </summary>
        internal override char GetAs_Char(int aRowIndex)
        {
            return (char)DirectGetNonNullValue(aRowIndex);
        }

        internal override char? GetAs_NuChar(int aRowIndex)
        {
            if (HasValue(aRowIndex))
                return (char)DirectGetNonNullValue(aRowIndex);
            return null;
        }

        /// <summary>
        /// Null or empty text and text that Stable.TryStrToUInt32 rejects both make the row null
        /// rather than zero, so an unparseable string clears any earlier value.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        {
            if (Stuff.NotNullOrEmpty(aValue))
            {
                uint lValue;
                // lValue reaches the row only when parsing succeeds; on failure the else branch
                // sets null instead.
                if (Stable.TryStrToUInt32(aValue, out lValue, 0u))
                    base.SetNonNullValue(aRowIndex, lValue);
                else
                    SetToNull(aRowIndex);
            }
            else SetToNull(aRowIndex);
        }

        /// <summary>
        /// true is stored as 1 and false as 0, which GetAs_Bool's nonzero test turns back into the
        /// same bool.
        /// </summary>
        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        {
            SetNonNullValue(aRowIndex, aValue ? (uint)1 : (uint)0);
        }

        internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (bool)aValue ? (uint)1 : (uint)0);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Negative inputs are sign-extended and reinterpreted in an unchecked context, so -1 is
        /// stored as 4294967295 and reads back through GetAs_Int8 as -1 again.
        /// </summary>
        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        /// <summary>
        /// Nullable setters share one shape: no value clears the row, otherwise the value goes
        /// through the same cast as the matching non-nullable setter.
        /// </summary>
        internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        internal override void SetFrom_Int16(int aRowIndex, short aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Same bit pattern reinterpreted, e.g. -2 is stored as 4294967294.
        /// </summary>
        internal override void SetFrom_Int32(int aRowIndex, int aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Only the low 32 bits survive in an unchecked context, e.g. 4294967296 is stored as 0 and
        /// 4294967297 as 1.
        /// </summary>
        internal override void SetFrom_Int64(int aRowIndex, long aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// byte and ushort widen implicitly to uint, so these setters never lose information.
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
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Same low-32-bit truncation as SetFrom_Int64, e.g. 4294967296 is stored as 0.
        /// </summary>
        internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// The fraction is dropped toward zero, so 3.9f is stored as 3; negative, NaN or too-large
        /// input follows C#'s unchecked float-to-integer rules.
        /// </summary>
        internal override void SetFrom_Float(int aRowIndex, float aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Same truncation toward zero as SetFrom_Float, e.g. 7.99 is stored as 7.
        /// </summary>
        internal override void SetFrom_Double(int aRowIndex, double aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Truncates toward zero, e.g. 3.7m is stored as 3; unlike the float and double casts, a
        /// decimal whose integer part lies outside 0..4294967295 throws OverflowException.
        /// </summary>
        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }

        /// <summary>
        /// Stores the character's UTF-16 code unit, e.g. 'A' becomes 65.
        /// </summary>
        internal override void SetFrom_Char(int aRowIndex, char aValue)
        {
            SetNonNullValue(aRowIndex, (uint)aValue);
        }

        internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
        {
            if (aValue.HasValue)
                SetNonNullValue(aRowIndex, (uint)aValue);
            else
                SetToNull(aRowIndex);
        }
        #endregion OiColumn_Nullable<T> implementation
    }
}
