/*
 * Stores one bool per row through ValuedColumn<bool> and converts it to and from strings, nullable
 * bool, every integer width, float, double and decimal. Reads go through ExactGetValue and turn
 * true into 1 and false into 0, so even the nullable getters here never return null. Writes go
 * through ExactSetValue, and any non-zero number means true. A null numeric input is passed to
 * SetToNull, while a null bool is stored as false.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Represents column of boolean values.</summary>
    internal class Column_Bool: ValuedColumn<bool>
    {
        #pragma warning disable 1591
        /// <summary>
        /// OiDataType.Bool pairs with the non-nullable typeof(bool) below; Column_NuBool reports
        /// the nullable pair instead.
        /// </summary>
        public override OiDataType Type { get { return OiDataType.Bool; } }
        public override System.Type TypeInfo { get { return typeof(bool); } }

        #region Converting FROM

        /// <summary>
        /// Direct read with no conversion. The nullable variant below wraps the same stored value,
        /// so it never yields null.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        { return ExactGetValue(aRowIndex); }

        internal override bool? GetAs_NuBool(int aRowIndex)
        { return ExactGetValue(aRowIndex); }

        /// <summary>
        /// Encodes as "1" or "0", the same two strings SetFrom_String reads back, so a string round
        /// trip keeps the value.
        /// </summary>
        internal override string GetAs_String(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? "1" : "0"; }

        #endregion
        #region Converting TO

        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        { ExactSetValue(aRowIndex, aValue); }

        /// <summary>
        /// A null input does not reach SetToNull here: it is stored as false, so a later
        /// GetAs_NuBool returns false, not null.
        /// </summary>
        internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value); else ExactSetValue(aRowIndex, false); }

        /// <summary>
        /// Only the exact string "1" gives true; "0", "true", " 1", an empty string and null all
        /// store false without throwing.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        { ExactSetValue(aRowIndex, aValue == "1"); }

        #endregion
        #region INTEGER GET-METHODS

        /// <summary>
        /// Each integer getter maps true to 1 and false to 0 in the requested width; the nullable
        /// ones wrap the same result and never return null.
        /// </summary>
        internal override sbyte GetAs_Int8(int aRowIndex)
        { return (sbyte)(ExactGetValue(aRowIndex) ? 1 : 0); }

        internal override sbyte? GetAs_NuInt8(int aRowIndex)
        { return (sbyte)(ExactGetValue(aRowIndex) ? 1 : 0); }

        internal override short GetAs_Int16(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (short)1 : (short)0; }

        internal override short? GetAs_NuInt16(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (short)1 : (short)0; }

        internal override int GetAs_Int32(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override int? GetAs_NuInt32(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override long GetAs_Int64(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1L : 0L; }

        internal override long? GetAs_NuInt64(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1L : 0L; }

        internal override byte GetAs_UInt8(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (byte)1 : (byte)0; }

        internal override byte? GetAs_NuUInt8(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (byte)1 : (byte)0; }

        internal override ushort GetAs_UInt16(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (ushort)1 : (ushort)0; }

        internal override ushort? GetAs_NuUInt16(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? (ushort)1 : (ushort)0; }

        internal override uint GetAs_UInt32(int aRowIndex)
        { return (uint)(ExactGetValue(aRowIndex) ? 1 : 0); }

        internal override uint? GetAs_NuUInt32(int aRowIndex)
        { return (uint)(ExactGetValue(aRowIndex) ? 1 : 0); }

        internal override ulong GetAs_UInt64(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1UL : 0UL; }

        /// <summary>
        /// Builds 1L or 0L and casts it to ulong, which gives the same value as GetAs_UInt64 above.
        /// </summary>
        internal override ulong? GetAs_NuUInt64(int aRowIndex)
        { return (ulong)(ExactGetValue(aRowIndex) ? 1L : 0L); }

        #endregion
        #region INTEGER SET-METHODS

        /// <summary>
        /// Each integer setter stores true for any non-zero value, so 2 and -1 both become true and
        /// only 0 becomes false.
        /// </summary>
        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        /// <summary>
        /// Null goes to SetToNull instead of being stored as false as in SetFrom_NuBool; a present
        /// value follows the non-zero rule.
        /// </summary>
        internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_Int16(int aRowIndex, short aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_Int32(int aRowIndex, int aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_Int64(int aRowIndex, long aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_UInt16(int aRowIndex, ushort aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_UInt32(int aRowIndex, uint aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #region REAL GET-METHODS

        /// <summary>
        /// Real getters return exactly 1 or 0; the int result converts implicitly to float, double
        /// or decimal with no rounding.
        /// </summary>
        internal override float GetAs_Float(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override float? GetAs_NuFloat(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override double GetAs_Double(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override double? GetAs_NuDouble(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override decimal GetAs_Decimal(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        internal override decimal? GetAs_NuDecimal(int aRowIndex)
        { return ExactGetValue(aRowIndex) ? 1 : 0; }

        #endregion
        #region REAL SET-METHODS

        /// <summary>
        /// Same non-zero test: 0.5 stores true, both 0.0 and -0.0 store false, and NaN, which never
        /// compares equal to 0, stores true.
        /// </summary>
        internal override void SetFrom_Float(int aRowIndex, float aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        internal override void SetFrom_Double(int aRowIndex, double aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        /// <summary>
        /// Decimal zero of any scale, such as 0.00m, compares equal to 0 and stores false.
        /// </summary>
        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        { ExactSetValue(aRowIndex, aValue != 0); }

        /// <summary>
        /// Null is passed to SetToNull, as in the nullable integer setters.
        /// </summary>
        internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
        { if (aValue != null) ExactSetValue(aRowIndex, aValue.Value != 0); else SetToNull(aRowIndex); }

        #endregion
        #pragma warning restore 1591
    }
}
