/*
 * Keeps one byte array reference per row on top of ObjectColumn, where a null reference is the
 * row's null, and serializes the whole list as one entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DrasaVex.CoreLib.Data.Columns
{
    /// <summary>Represents column of byte arrays values.</summary>
    internal class Column_ByteArray: ObjectColumn<byte[]>
    {
        #pragma warning disable 1591
        public override OiDataType Type { get { return OiDataType.ByteArray; } }
        public override System.Type TypeInfo { get { return typeof(byte[]); } }

        /// <summary>
        /// Stores the given array reference itself, so later changes to that array show through the
        /// column.
        /// </summary>
        internal override void SetFrom_ByteArray(int aRowIndex, byte[] aValue)
        { ExactSetValue(aRowIndex, aValue); }

        internal override byte[] GetAs_ByteArray(int aRowIndex)
        { return ExactGetValue(aRowIndex); }

        protected override void SerializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        { aInfo.AddValue(aNamePrefix + "d", fData); }

        /// <summary>
        /// Replaces fData with the list read from the prefix plus "d", the key SerializeContent
        /// writes.
        /// </summary>
        protected override void DeserializeContent(SerializationInfo aInfo, StreamingContext aContext, string aNamePrefix)
        { fData = (List<byte[]>)aInfo.GetValue(aNamePrefix + "d", typeof(List<byte[]>)); }
        #pragma warning restore 1591
    }
}
