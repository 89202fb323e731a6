/*
 * Stores bool? per row in NullableColumn<bool>, which keeps a list of has-value flags beside the
 * data list, and converts it to and from strings and the numeric types. Getters that return a
 * nullable type pass null through; getters that return a plain type turn null into false or 0.
 * Setters given a present number store true for any non-zero value. A null input, or a string that
 * fails NotNullOrEmpty, goes to SetToNull, which clears the flag and resets the data to false.
 */
namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Represents column of nullable boolean ('bool?') values.</summary>
    internal class Column_NuBool: NullableColumn<bool>
    {
        #region Row (content) basic methods

        /// <summary>
        /// Reports the nullable kind and typeof(bool?), where Column_Bool reports the plain pair.
        /// </summary>
        public override OiDataType Type { get { return OiDataType.NuBool; } }
        public override System.Type TypeInfo { get { return typeof(bool?); } }

        #endregion
        #pragma warning disable 1591
        #region Converting FROM

        /// <summary>
        /// A null row reads as false; GetNonNullValue would also return default(bool), that is
        /// false, for it.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        { return HasValue(aRowIndex) && GetNonNullValue(aRowIndex); }

        /// <summary>
        /// Returns null when the row's flag is clear, otherwise the stored value.
        /// </summary>
        internal override bool? GetAs_NuBool(int aRowIndex)
        { return ExactGetValue(aRowIndex); }

        /// <summary>
        /// Gives "1", "0" or null; SetFrom_String reads "1" back as true and "0" as false.
        /// </summary>
        internal override string GetAs_String(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? "1" : "0") : null; }

        #endregion
        #region Converting TO

        /// <summary>
        /// Sets the flag and the data together, so a row that was null reads this value afterwards.
        /// </summary>
        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        { SetNonNullValue(aRowIndex, aValue); }

        /// <summary>
        /// For null only the flag is cleared and the old data stays in fData; every getter in this
        /// class checks the flag first, so that data is not read.
        /// </summary>
        internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
        { ExactSetValue(aRowIndex, aValue); }

        /// <summary>
        /// A non-empty string stores a value that is true only for exactly "1", so "0", "yes" and
        /// "true" store false; otherwise the row is set to null.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        { if (aValue.NotNullOrEmpty()) SetNonNullValue(aRowIndex, aValue == "1"); else SetToNull(aRowIndex); }

        #endregion
        #region INTEGER GET-METHODS
        #region int8 (sbyte)

        /// <summary>
        /// Plain-typed integer getters give 1 for true and 0 for both false and null, so false and
        /// null can't be told apart; the nullable variants can.
        /// </summary>
        internal override sbyte GetAs_Int8(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (sbyte)1 : (sbyte)0) : (sbyte)0; }

        /// <summary>
        /// Nullable integer getters return null for a null row, else 1 or 0; the (sbyte?)null
        /// branch gives the conditional expression a nullable type.
        /// </summary>
        internal override sbyte? GetAs_NuInt8(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (sbyte)1 : (sbyte)0) : (sbyte?)null; }

        #endregion
        #region int16 (short)

        internal override short GetAs_Int16(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (short)1 : (short)0) : (short)0; }

        internal override short? GetAs_NuInt16(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (short)1 : (short)0) : (short?)null; }

        #endregion
        #region int32 (int)

        internal override int GetAs_Int32(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : 0; }

        internal override int? GetAs_NuInt32(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : (int?)null; }

        #endregion
        #region int64 (long)

        internal override long GetAs_Int64(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1L : 0L) : 0L; }

        internal override long? GetAs_NuInt64(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1L : 0L) : (long?)null; }

        #endregion
        #region uint8 (byte)

        internal override byte GetAs_UInt8(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (byte)1 : (byte)0) : (byte)0; }

        internal override byte? GetAs_NuUInt8(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (byte)1 : (byte)0) : (byte?)null; }

        #endregion
        #region uint16 (ushort)

        internal override ushort GetAs_UInt16(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (ushort)1 : (ushort)0) : (ushort)0; }

        internal override ushort? GetAs_NuUInt16(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? (ushort)1 : (ushort)0) : (ushort?)null; }

        #endregion
        #region uint32 (uint)

        /// <summary>
        /// The inner 1 or 0 is an int cast to uint; a null row gives 0U.
        /// </summary>
        internal override uint GetAs_UInt32(int aRowIndex)
        { return HasValue(aRowIndex) ? (uint)(GetNonNullValue(aRowIndex) ? 1 : 0) : 0U; }

        internal override uint? GetAs_NuUInt32(int aRowIndex)
        { return HasValue(aRowIndex) ? (uint)(GetNonNullValue(aRowIndex) ? 1 : 0) : (uint?)null; }

        #endregion
        #region uint64 (ulong)

        /// <summary>
        /// Builds 1L or 0L and casts it to ulong, the same result as a 1UL or 0UL constant.
        /// </summary>
        internal override ulong GetAs_UInt64(int aRowIndex)
        { return HasValue(aRowIndex) ? (ulong)(GetNonNullValue(aRowIndex) ? 1L : 0L) : 0UL; }

        internal override ulong? GetAs_NuUInt64(int aRowIndex)
        { return HasValue(aRowIndex) ? (ulong)(GetNonNullValue(aRowIndex) ? 1L : 0L) : (ulong?)null; }

        #endregion
        #endregion
        #region INTEGER SET-METHODS
        #region int8 (sbyte)

        /// <summary>
        /// Any non-zero value stores true with the flag set: 5 and -3 both read back as true, and 0
        /// reads back as false, not null.
        /// </summary>
        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        /// <summary>
        /// A null input clears the row through SetToNull; only a present value is tested against
        /// zero.
        /// </summary>
        internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region int16 (short)

        internal override void SetFrom_Int16(int aRowIndex, short aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region int32 (int)

        internal override void SetFrom_Int32(int aRowIndex, int aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region int64 (long)

        internal override void SetFrom_Int64(int aRowIndex, long aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region uint8 (byte)

        internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region uint16 (ushort)

        internal override void SetFrom_UInt16(int aRowIndex, ushort aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region uint32 (uint)

        internal override void SetFrom_UInt32(int aRowIndex, uint aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region uint64 (ulong)

        internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #endregion
        #region REAL GET-METHODS
        #region float

        /// <summary>
        /// A null row reads as 0 here; the nullable real getters below return null instead.
        /// </summary>
        internal override float GetAs_Float(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : 0; }

        /// <summary>
        /// The (float?)null branch gives the conditional a nullable type, so the int 1 or 0
        /// converts to float?.
        /// </summary>
        internal override float? GetAs_NuFloat(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : (float?)null; }

        #endregion
        #region double

        internal override double GetAs_Double(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : 0; }

        internal override double? GetAs_NuDouble(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : (double?)null; }

        #endregion
        #region decimal

        internal override decimal GetAs_Decimal(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : 0; }

        internal override decimal? GetAs_NuDecimal(int aRowIndex)
        { return HasValue(aRowIndex) ? (GetNonNullValue(aRowIndex) ? 1 : 0) : (decimal?)null; }

        #endregion
        #endregion
        #region REAL SET-METHODS
        #region float

        /// <summary>
        /// 0.0 and -0.0 store false; NaN never compares equal to 0 and so stores true.
        /// </summary>
        internal override void SetFrom_Float(int aRowIndex, float aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region double

        internal override void SetFrom_Double(int aRowIndex, double aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region decimal

        /// <summary>
        /// Decimal zero of any scale, such as 0.00m, equals 0 and stores false.
        /// </summary>
        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        { SetNonNullValue(aRowIndex, aValue != 0); }

        /// <summary>
        /// Null clears the row, following the same rule as the nullable integer setters.
        /// </summary>
        internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
        { if (aValue != null) SetNonNullValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #endregion
        #pragma warning restore 1591
    }
}
