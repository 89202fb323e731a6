using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Abstract base class for individual 'typed' column, which can represent <b>NULL</b> values</summary>
    internal abstract class NullableColumn<T>: BaseColumn where T : struct
    {
        /// <summary>
        /// Both lists grow, clear and serialize together, so fHasValues[i] tells whether fData[i]
        /// holds a real value.
        /// </summary>
        protected readonly List<bool> fHasValues = new List<bool>();
        protected readonly List<T> fData = new List<T>();

        #region Row (content) basic methods

        /// <summary>
        /// Each new row starts empty, with a default payload beside it.
        /// </summary>
        internal override void Grow()
        { fHasValues.Add(false); fData.Add(default(T)); }

        /// <summary>
        /// The payload is reset as well as the flag, so an empty cell always carries default(T).
        /// </summary>
        public override void SetToNull(int aRowIndex)
        { fHasValues[aRowIndex] = false; fData[aRowIndex] = default(T); }

        public override bool IsNull(int aRowIndex)
        { return !fHasValues[aRowIndex]; }

        public override bool HasValue(int aRowIndex)
        { return fHasValues[aRowIndex]; }

        internal override int Count
        { get { return fData.Count; } }

        internal override void Clear()
        { fHasValues.Clear(); fData.Clear(); }

        #endregion
        #region Typed content access - protected methods

        /// <summary>Returns value, which can also be <b>NULL</b>.</summary>
        protected T? ExactGetValue(int aRowIndex)
        { return fHasValues[aRowIndex] ? fData[aRowIndex] : (T?)null; }

        /// <summary>Sets the value, which can also be <b>NULL</b>.</summary>
        protected void ExactSetValue(int aRowIndex, T? aValue)
        { if (aValue != null) { fHasValues[aRowIndex] = true; fData[aRowIndex] = aValue.Value; } else fHasValues[aRowIndex] = false; }

        /// <summary>Returns non-NULL value. If original is NULL value, default value is returned.</summary>
        protected T GetNonNullValue(int aRowIndex)
        { return fHasValues[aRowIndex] ? fData[aRowIndex] : default(T); }

        /// <summary>Returns non-NULL value from given cell, without checking if the value is NULL or not.</summary>
        protected T DirectGetNonNullValue(int aRowIndex)
        { return fData[aRowIndex]; }

        /// <summary>Sets non-NULL to the cell.</summary>
        protected void SetNonNullValue(int aRowIndex, T aValue)
        { fHasValues[aRowIndex] = true; fData[aRowIndex] = aValue; }

        internal override object GetObjectValue(int aRowIndex)
        { T? xValue = null; if(fHasValues[aRowIndex]) xValue = fData[aRowIndex]; return xValue; }

        #endregion
        #region Content serialize/deserialize

        protected override void SerializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        {
            // Flags go under the prefix plus "e_" and data under the bare prefix; both names must
            // match between saving and restoring.
            OiDataSerializing.SerializeHomogenousList(aInfo, aNamePrefix + "e_", fHasValues);
            OiDataSerializing.SerializeHomogenousList(aInfo, aNamePrefix, fData);
        }

        protected override void DeserializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        {
            // Restore order and names mirror SerializeContent, so that both lists come back with
            // the same length.
            OiDataSerializing.DeserializeHomogenousListTo(aInfo, aNamePrefix + "e_", fHasValues);
            OiDataSerializing.DeserializeHomogenousListTo(aInfo, aNamePrefix, fData);
        }

        #endregion
    }
}
