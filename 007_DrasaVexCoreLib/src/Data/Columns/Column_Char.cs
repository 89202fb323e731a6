/*
 * Stores one UTF-16 char per row through ValuedColumn<char> and converts by plain casts on the
 * character code. Narrowing reads to 8-bit types and writes from wider integers keep only the low
 * bits in an unchecked context.
 */
namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Represents column of (unicode) character ('char') values.</summary>
    internal class Column_Char: ValuedColumn<char>
    {
        #pragma warning disable 1591
        public override OiDataType Type { get { return OiDataType.Char; } }
        public override System.Type TypeInfo { get { return typeof(char); } }

        #region Converting FROM

        /// <summary>
        /// Returns a one-character string; SetFrom_String keeps only the first character on the way
        /// back.
        /// </summary>
        internal override string GetAs_String(int aRowIndex)
        { return new string(ExactGetValue(aRowIndex), 1); }

        /// <summary>
        /// Any code other than U+0000 reads as true, so the digit '0' (code 48) is true.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        { return ExactGetValue(aRowIndex) != '\0'; }

        /// <summary>
        /// In an unchecked context only the low 8 bits survive: 'é' (code 233) reads as -23.
        /// </summary>
        internal override sbyte GetAs_Int8(int aRowIndex)
        { return (sbyte)ExactGetValue(aRowIndex); }

        internal override short GetAs_Int16(int aRowIndex)
        { return (short)ExactGetValue(aRowIndex); }

        internal override int GetAs_Int32(int aRowIndex)
        { return (int)ExactGetValue(aRowIndex); }

        internal override long GetAs_Int64(int aRowIndex)
        { return (long)ExactGetValue(aRowIndex); }

        /// <summary>
        /// Keeps the low 8 bits, so code 0x141 reads as 0x41.
        /// </summary>
        internal override byte GetAs_UInt8(int aRowIndex)
        { return (byte)ExactGetValue(aRowIndex); }

        internal override ushort GetAs_UInt16(int aRowIndex)
        { return (ushort)ExactGetValue(aRowIndex); }

        internal override uint GetAs_UInt32(int aRowIndex)
        { return (uint)ExactGetValue(aRowIndex); }

        internal override ulong GetAs_UInt64(int aRowIndex)
        { return (ulong)ExactGetValue(aRowIndex); }

        /// <summary>
        /// Codes 0 to 65535 fit exactly in a float, so 'A' reads as 65.0.
        /// </summary>
        internal override float GetAs_Float(int aRowIndex)
        { return (float)ExactGetValue(aRowIndex); }

        internal override double GetAs_Double(int aRowIndex)
        { return (double)ExactGetValue(aRowIndex); }

        internal override decimal GetAs_Decimal(int aRowIndex)
        { return (decimal)ExactGetValue(aRowIndex); }

        internal override char GetAs_Char(int aRowIndex)
        { return ExactGetValue(aRowIndex); }

        #endregion
        #region Converting TO

        /// <summary>
        /// Keeps only the first character, so "AB" stores 'A'; when NotNullOrEmpty is false the row
        /// goes to SetToNull.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        { if (aValue.NotNullOrEmpty()) ExactSetValue(aRowIndex, aValue[0]); else SetToNull(aRowIndex); }

        /// <summary>
        /// Stores code 1 for true and code 0 for false, which GetAs_Bool reads back correctly
        /// because any non-zero code is true.
        /// </summary>
        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        { ExactSetValue(aRowIndex, aValue ? '\x1' : '\x0'); }

        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_Int16(int aRowIndex, short aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        /// <summary>
        /// Keeps the low 16 bits in an unchecked context: 65 and 65601 (0x10041) both store 'A',
        /// and -1 stores U+FFFF.
        /// </summary>
        internal override void SetFrom_Int32(int aRowIndex, int aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_Int64(int aRowIndex, long aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_UInt16(int aRowIndex, ushort aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_UInt32(int aRowIndex, uint aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_UInt64(int aRowIndex, ulong aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        /// <summary>
        /// Goes through ushort and truncates toward zero, so 65.9 stores 'A'; values outside 0 to
        /// 65535 have no defined result unchecked.
        /// </summary>
        internal override void SetFrom_Float(int aRowIndex, float aValue)
        { ExactSetValue(aRowIndex, (char)(ushort)aValue); }

        internal override void SetFrom_Double(int aRowIndex, double aValue)
        { ExactSetValue(aRowIndex, (char)(ushort)aValue); }

        /// <summary>
        /// The decimal conversion truncates toward zero and throws OverflowException outside the
        /// char range, for example for 70000m or -1m.
        /// </summary>
        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        { ExactSetValue(aRowIndex, (char)aValue); }

        internal override void SetFrom_Char(int aRowIndex, char aValue)
        { ExactSetValue(aRowIndex, aValue); }

        #endregion
        #pragma warning restore 1591
    }
}
