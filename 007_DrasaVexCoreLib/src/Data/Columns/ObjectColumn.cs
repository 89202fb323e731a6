using System.Collections.Generic;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Abstract base class for individual 'typed' column, which cannot represent <b>NULL</b> values, but can keep a reference to instances of reference types</summary>
    internal abstract class ObjectColumn<T>: BaseColumn where T : class
    {
        /// <summary>
        /// A null reference marks an empty cell, so no separate flag list is kept.
        /// </summary>
        protected List<T> fData = new List<T>();

        #region Row (content) basic methods

        /// <summary>
        /// New rows start as null, meaning empty.
        /// </summary>
        internal override void Grow()
        { fData.Add(default(T)); }

        public override void SetToNull(int aRowIndex)
        { fData[aRowIndex] = default(T); }
        
        public override bool IsNull(int aRowIndex)
        { return fData[aRowIndex] == null; }

        public override bool HasValue(int aRowIndex)
        { return fData[aRowIndex] != null; }

        internal override int Count
        { get { return fData.Count; } }

        internal override void Clear()
        { fData.Clear(); }

        #endregion
        #region Typed content access - protected methods

        /// <summary>Returns value, which can also be <b>NULL</b>.</summary>
        protected T ExactGetValue(int aRowIndex)
        { return fData[aRowIndex]; }

        /// <summary>Sets the value, which can also be <b>NULL</b>.</summary>
        protected void ExactSetValue(int aRowIndex, T aValue)
        { fData[aRowIndex] = aValue; }

        /// <summary>
        /// Returns the stored reference itself, so callers share the instance held in the column.
        /// </summary>
        internal override object GetObjectValue(int aRowIndex)
        { return fData[aRowIndex]; }

        #endregion
    }
}
