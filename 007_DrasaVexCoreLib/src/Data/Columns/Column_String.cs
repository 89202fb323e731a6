/*
 * Stores one string per row in fData and serves it as any of the scalar types the base column
 * supports, converting on each get and set rather than keeping typed copies. Numbers, decimals and
 * dates are written as text by Stable.StableToString and parsed back by Stable helpers. Guids use
 * the framework's own ToString and TryParse, chars keep one character, and bools are held as "1"
 * or "0". Nullable getters turn a null, empty or unparseable cell into null, while plain getters
 * fall back to a zero or default value. Nullable setters given null clear the row through
 * SetToNull instead of writing text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>
    /// Every typed access goes through ExactGetValue and ExactSetValue of the base ObjectColumn, so
    /// the string in fData is the only state kept. A value set as Int32 and read as Double is
    /// parsed again from its stored text.
    /// </summary>
    internal class Column_String : ObjectColumn<string>
    {
        #region State of the Column
        
        /// <summary>
        /// Reports the column as the String data type, and TypeInfo below gives the matching
        /// runtime type, System.String.
        /// </summary>
        public override OiDataType Type { get { return OiDataType.String; } }
        
        public override Type TypeInfo { get { return typeof(System.String); } }

        /// <summary>
        /// Reads fData directly instead of going through ExactGetValue, so aRowIndex must already
        /// be a valid row of the list.
        /// </summary>
        public bool IsNullOrEmpty(int aRowIndex) { return Stuff.IsNullOrEmpty(this.fData[aRowIndex]); }

        #endregion //State of the Column

        #region Direct Conversions
        
        /// <summary>
        /// The string is stored unchanged, with no trimming or validation. Text that numeric reads
        /// cannot parse is still accepted here.
        /// </summary>
        internal override void SetFrom_String(int aRowIndex, string aValue)
        {
            this.ExactSetValue(aRowIndex, aValue);
        }
        
        internal override string GetAs_String(int aRowIndex) { return ExactGetValue(aRowIndex); }

        /// <summary>
        /// The plain getter passes the text straight to Stable.StableToSByte with 0 as its second
        /// argument and does no emptiness check of its own, unlike GetAs_NuInt8. The same pattern
        /// repeats for every integer, float, double and decimal getter.
        /// </summary>
        internal override sbyte GetAs_Int8(int aRowIndex)
        {
            return Stable.StableToSByte(ExactGetValue(aRowIndex), (sbyte)0);
        }

        /// <summary>
        /// Returns null when the cell is null or empty, and also when Stable.TryStrToSByte reports
        /// failure, so text the helper cannot parse gives null. Because of the short-circuit
        /// &amp;&amp;, v is only read after a successful parse.
        /// </summary>
        internal override sbyte? GetAs_NuInt8(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
            sbyte v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToSByte(vs, out v, (sbyte)0)) ? (sbyte?)v : null;
        }

        /// <summary>
        /// The text comes from Stable.StableToString, and reads of this cell go back through the
        /// Stable parsers, so both directions use the same helper family. Each numeric type, float,
        /// double and decimal follows this pairing.
        /// </summary>
        internal override void SetFrom_Int8(int aRowIndex, sbyte aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        /// <summary>
        /// A null argument clears the cell through SetToNull rather than storing an empty string.
        /// Every other nullable setter in this class follows the same rule.
        /// </summary>
        internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override Int16 GetAs_Int16(int aRowIndex)
        {
            return Stable.StableToShort(ExactGetValue(aRowIndex), (short)0);
        }

        internal override Int16? GetAs_NuInt16(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
            short v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToShort(vs, out v, (short)0)) ? (Int16?)v : null;
        }

        internal override void SetFrom_Int16(int aRowIndex, Int16 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuInt16(int aRowIndex, Int16? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override Int32 GetAs_Int32(int aRowIndex)
        {
            return Stable.StableToInt(ExactGetValue(aRowIndex), (int)0);
        }

        internal override Int32? GetAs_NuInt32(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
            int v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToInt(vs, out v, (int)0)) ? (Int32?)v : null;
        }

        internal override void SetFrom_Int32(int aRowIndex, Int32 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuInt32(int aRowIndex, Int32? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override Int64 GetAs_Int64(int aRowIndex)
        {
            return Stable.StableToInt64(ExactGetValue(aRowIndex), (Int64)0);
        }

        internal override Int64? GetAs_NuInt64(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
            Int64 v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToInt64(vs, out v, (Int64)0)) ? (Int64?)v : null;
        }

        internal override void SetFrom_Int64(int aRowIndex, Int64 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuInt64(int aRowIndex, Int64? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override byte GetAs_UInt8(int aRowIndex)
        {
            return Stable.StableToByte(ExactGetValue(aRowIndex), (byte)0);
        }
        
        internal override byte? GetAs_NuUInt8(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
            byte v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToByte(vs, out v, (byte)0)) ? (byte?)v : null;
        }

        internal override void SetFrom_UInt8(int aRowIndex, byte aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override UInt16 GetAs_UInt16(int aRowIndex)
        {
            return Stable.StableToUShort(ExactGetValue(aRowIndex), (ushort)0);
        }

        internal override UInt16? GetAs_NuUInt16(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            ushort v; 
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToUShort(vs, out v, (UInt16)0)) ? (UInt16?)v : null;
        }

        internal override void SetFrom_UInt16(int aRowIndex, UInt16 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuUInt16(int aRowIndex, UInt16? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override UInt32 GetAs_UInt32(int aRowIndex)
        {
            return Stable.StableToUInt32(ExactGetValue(aRowIndex), (UInt32)0);
        }

        internal override UInt32? GetAs_NuUInt32(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            UInt32 v; 
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToUInt32(vs, out v, (UInt32)0)) ? (UInt32?)v : null;
        }

        internal override void SetFrom_UInt32(int aRowIndex, UInt32 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuUInt32(int aRowIndex, UInt32? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        internal override UInt64 GetAs_UInt64(int aRowIndex)
        {
            return Stable.StableToUInt64(ExactGetValue(aRowIndex), (UInt64)0);
        }

        internal override UInt64? GetAs_NuUInt64(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            UInt64 v; 
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToUInt64(vs, out v, (UInt64)0)) ? (UInt64?)v : null;
        }

        internal override void SetFrom_UInt64(int aRowIndex, UInt64 aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuUInt64(int aRowIndex, UInt64? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }
        
        /// <summary>
        /// Float, double and decimal follow the integer pattern. The parsing is done by Stable's
        /// routines rather than by float.Parse, so the accepted text format is whatever those
        /// routines allow.
        /// </summary>
        internal override float GetAs_Float(int aRowIndex)
        {
            return Stable.StableToFloat(ExactGetValue(aRowIndex), (float)0);
        }
        
        internal override float? GetAs_NuFloat(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);
			float v;
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToFloat(vs, out v, 0f)) ? (float?)v : null;
        }

        internal override void SetFrom_Float(int aRowIndex, float aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }
        
        internal override double GetAs_Double(int aRowIndex)
        {
            return Stable.StableToDbl(ExactGetValue(aRowIndex), (double)0);
        }
        
        internal override double? GetAs_NuDouble(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            double v; 
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToDbl(vs, out v, (Double)0)) ? (Double?)v : null;
        }

        internal override void SetFrom_Double(int aRowIndex, Double aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuDouble(int aRowIndex, Double? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }
        
        internal override decimal GetAs_Decimal(int aRowIndex)
        {
            return Stable.StableToDecimal(ExactGetValue(aRowIndex), 0.0m);
        }

        internal override decimal? GetAs_NuDecimal(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex);  
            decimal v; 
            return (Stuff.NotNullOrEmpty(vs) && Stable.TryStrToDecimal(vs, out v, 0.0m)) ? (decimal?)v : null;
        }

        internal override void SetFrom_Decimal(int aRowIndex, decimal aValue)
        {
            ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
        {
            if (aValue != null)
                ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }
        
        /// <summary>
        /// Only the first character is returned, so "abc" gives 'a'. A null or empty cell gives
        /// '\0', which cannot be told apart from a stored "\0".
        /// </summary>
        internal override char GetAs_Char(int aRowIndex)
        {
            string res = ExactGetValue(aRowIndex);
            return (Stuff.NotNullOrEmpty(res)) ? res[0] : '\0';
        }
        
        /// <summary>
        /// Works like GetAs_Char but returns null instead of '\0' for a null or empty cell. Longer
        /// text is still cut to its first character.
        /// </summary>
        internal override char? GetAs_NuChar(int aRowIndex)
        {
            string res = ExactGetValue(aRowIndex);
            return (Stuff.NotNullOrEmpty(res)) ? (char?)res[0] : null;
        }
        
        /// <summary>
        /// A null, empty or unparseable cell yields new Guid(), the same value as Guid.Empty.
        /// Because of this, a parse failure cannot be told apart from a stored empty Guid.
        /// </summary>
        internal override Guid GetAs_Guid(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            Guid v;
            return (Stuff.NotNullOrEmpty(vs) && Guid.TryParse(vs, out v)) ? v : new Guid();
        }

        internal override Guid? GetAs_NuGuid(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            Guid v;
            return (Stuff.NotNullOrEmpty(vs) && Guid.TryParse(vs, out v)) ? (Guid?)v : null;
        }
        
        /// <summary>
        /// Stable.StrToDate returns a nullable result. If it gives null, or if the cell is null or
        /// empty, the method falls back to new DateTime(), which is DateTime.MinValue.
        /// </summary>
        internal override DateTime GetAs_DateTime(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            if (Stuff.NotNullOrEmpty(vs))
            {
                DateTime? dt = Stable.StrToDate(vs);
                if (dt != null) return dt.Value;
            }
            return new DateTime();
        }

        /// <summary>
        /// Unlike the other nullable getters, this one returns the result of Stable.StrToDate as
        /// is, so a null from that helper flows straight out.
        /// </summary>
        internal override DateTime? GetAs_NuDateTime(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            return (Stuff.NotNullOrEmpty(vs)) ? Stable.StrToDate(vs) : null;                
        }

        /// <summary>
        /// Only the exact text "1" reads as true. "0", "true", " 1", null and empty all read as
        /// false, which matches the "1" and "0" written by SetFrom_Bool.
        /// </summary>
        internal override bool GetAs_Bool(int aRowIndex)
        {
            return ExactGetValue(aRowIndex) == "1";
        }

        internal override bool? GetAs_NuBool(int aRowIndex)
        {
            string vs = ExactGetValue(aRowIndex); 
            // A non-empty cell becomes a definite bool even when it is neither "1" nor "0", so
            // "yes" gives false rather than null.
            return (Stuff.NotNullOrEmpty(vs)) ? vs == "1" : (bool?)null;
        }

        /// <summary>
        /// Stores the char as a one-character string, so GetAs_Char reads back the same character.
        /// </summary>
        internal override void SetFrom_Char(int aRowIndex, char aValue)
        {
            this.ExactSetValue(aRowIndex, new String(aValue, 1));
        }

        internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
        {
            if (aValue != null)
                this.ExactSetValue(aRowIndex, new String(aValue.Value, 1));
            else
                this.SetToNull(aRowIndex);
        }

        /// <summary>
        /// Guid.ToString() writes the default hyphenated form, which Guid.TryParse in GetAs_Guid
        /// reads back to the same value.
        /// </summary>
        internal override void SetFrom_Guid(int aRowIndex, Guid aValue)
        {
            this.ExactSetValue(aRowIndex, aValue.ToString());
        }

        internal override void SetFrom_NuGuid(int aRowIndex, Guid? aValue)
        {
            if (aValue != null)
                this.ExactSetValue(aRowIndex, aValue.Value.ToString());
            else
                this.SetToNull(aRowIndex);
        }

        /// <summary>
        /// Dates are formatted with Stable.StableToString and read back with Stable.StrToDate.
        /// Changing either side alone can break the round trip for dates already stored.
        /// </summary>
        internal override void SetFrom_DateTime(int aRowIndex, DateTime aValue)
        {
            this.ExactSetValue(aRowIndex, Stable.StableToString(aValue));
        }

        internal override void SetFrom_NuDateTime(int aRowIndex, DateTime? aValue)
        {
            if (aValue != null)
                this.ExactSetValue(aRowIndex, Stable.StableToString(aValue.Value));
            else
                this.SetToNull(aRowIndex);
        }

        /// <summary>
        /// false is stored as "0" rather than as null, so GetAs_NuBool returns false, not null, for
        /// this cell.
        /// </summary>
        internal override void SetFrom_Bool(int aRowIndex, bool aValue)
        {
            this.ExactSetValue(aRowIndex, aValue ? "1" : "0");
        }

        internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
        {
            if (aValue != null)
                this.ExactSetValue(aRowIndex, aValue.Value ? "1" : "0");
            else
                this.SetToNull(aRowIndex);
        }

        #endregion //Direct Conversions

        #region Serialization

        /// <summary>
        /// OiDataSerializing.SerializeStringList writes the whole fData list under aNamePrefix.
        /// DeserializeContent must use the same prefix to find it again.
        /// </summary>
        protected override void SerializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        {
            OiDataSerializing.SerializeStringList(aInfo, aNamePrefix, this.fData);
        }

        /// <summary>
        /// Fills the existing fData passed to OiDataSerializing.DeserializeStringListTo with the
        /// strings saved by SerializeContent. The prefix has to match the one used when saving.
        /// </summary>
        protected override void DeserializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        {
            OiDataSerializing.DeserializeStringListTo(aInfo, aNamePrefix, this.fData);
        }

        #endregion //Serialization
    }
}
