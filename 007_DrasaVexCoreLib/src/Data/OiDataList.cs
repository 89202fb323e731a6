/*
 * Serializes a generic list of class instances column by column through ISerializable instead of
 * item by item. On first use for a given T, reflection collects T's instance fields not marked
 * NonSerialized and pairs each one with field accessors and a ChunkSerializer writer/reader. These
 * are cached in static fields, which are shared by every list of that closed T. GetObjectData
 * writes the row and column counts, the column names and, for each column, an array of byte
 * chunks. The deserialization constructor matches the saved names against the cache, creates
 * RowsCount items with new T(), and fills each column from its chunks in row order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using DrasaVex.CoreLib.Data.Internal;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.CoreLib.Data
{
    /// <summary>
    /// With ISerializable present, the formatter calls GetObjectData and the protected constructor
    /// below rather than storing the base List&lt;T&gt; state, so only the columns described here
    /// travel.
    /// </summary>
    [Serializable]
    public class OiDataList<T> : List<T>, ISerializable
        where T : class, new()
    {
        /// <summary>
        /// Describes one serialized field of T. The accessor and serializer delegates are picked
        /// once per column, so the per-row loops only call delegates and never re-inspect the type.
        /// </summary>
        private class ColumnInfo
        {
            public string Name;
            public FieldInfo Field;
            public Type ValueType;
            /// <summary>
            /// Result of TypeStuff.GetDenulledType on ValueType; SetFieldValue_NuEnum32 passes it
            /// to Enum.ToObject as the enum type to rebuild.
            /// </summary>
            public Type DenulledType;

            public TSetProperty SetProperty;
            public TGetProperty GetProperty;

            public TWriteToSerializer WriteToSerializer;
            public TReadFromSerializer ReadFromSerializer;

            public object GetFieldValue(T aItem)
            { return Field.GetValue(aItem); }

            public void SetFieldValue(T aItem, object aValue)
            { Field.SetValue(aItem, aValue); }

            /// <summary>
            /// A value read back for a NuEnumInt32 column is unboxed with (int), so it must be a
            /// boxed int or null; anything else throws InvalidCastException. Enum.ToObject then
            /// gives a boxed DenulledType value, which is what FieldInfo.SetValue stores into the
            /// field.
            /// </summary>
            public void SetFieldValue_NuEnum32(T aItem, object aValue)
            {
                if (aValue == null) Field.SetValue(aItem, null);
                else
                {
                    object vObj = Enum.ToObject(DenulledType, (int)aValue); // если что, тут будет перехват
                    Field.SetValue(aItem, vObj);
                }
            }

            /// <summary>
            /// Needs ValueType set beforehand. Only NuEnumInt32 gets a special setter; every other
            /// standard type uses plain FieldInfo get and set.
            /// </summary>
            public void FillGettersSetters()
            {
                EnStdType vStdType = TypeStuff.GetStdType(ValueType);
                if (vStdType == EnStdType.NuEnumInt32)
                {
                    SetProperty = SetFieldValue_NuEnum32;
                    GetProperty = GetFieldValue;
                }
                else
                {
                    SetProperty = SetFieldValue;
                    GetProperty = GetFieldValue;
                }
            }

            /// <summary>
            /// Maps the field's standard type to a matching ChunkSerializer writer/reader pair. For
            /// any type outside the listed cases it returns false and leaves both delegates null;
            /// EnsureTypeInfoCollected then throws or drops the field.
            /// </summary>
            public bool FillSerReaderWriter()
            {
                EnStdType vStdType = TypeStuff.GetStdType(ValueType);

                switch (vStdType)
                {
                    case EnStdType.String:
                        WriteToSerializer = ChunkSerializer.ObjectWriteString;
                        ReadFromSerializer = ChunkSerializer.ObjectReadString;
                        break;
                    case EnStdType.Int8:
                        WriteToSerializer = ChunkSerializer.ObjectWriteInt8;
                        ReadFromSerializer = ChunkSerializer.ObjectReadInt8;
                        break;
                    case EnStdType.UInt8:
                        WriteToSerializer = ChunkSerializer.ObjectWriteUInt8;
                        ReadFromSerializer = ChunkSerializer.ObjectReadUInt8;
                        break;
                    case EnStdType.Int16:
                        WriteToSerializer = ChunkSerializer.ObjectWriteInt16;
                        ReadFromSerializer = ChunkSerializer.ObjectReadInt16;
                        break;
                    case EnStdType.UInt16:
                        WriteToSerializer = ChunkSerializer.ObjectWriteUInt16;
                        ReadFromSerializer = ChunkSerializer.ObjectReadUInt16;
                        break;
                    case EnStdType.Int32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteInt32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadInt32;
                        break;
                    case EnStdType.UInt32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteUInt32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadUInt32;
                        break;
                    case EnStdType.Int64:
                        WriteToSerializer = ChunkSerializer.ObjectWriteInt64;
                        ReadFromSerializer = ChunkSerializer.ObjectReadInt64;
                        break;
                    case EnStdType.UInt64:
                        WriteToSerializer = ChunkSerializer.ObjectWriteUInt64;
                        ReadFromSerializer = ChunkSerializer.ObjectReadUInt64;
                        break;
                    case EnStdType.Single:
                        WriteToSerializer = ChunkSerializer.ObjectWriteFloat;
                        ReadFromSerializer = ChunkSerializer.ObjectReadFloat;
                        break;
                    case EnStdType.Double:
                        WriteToSerializer = ChunkSerializer.ObjectWriteDouble;
                        ReadFromSerializer = ChunkSerializer.ObjectReadDouble;
                        break;
                    case EnStdType.Decimal:
                        WriteToSerializer = ChunkSerializer.ObjectWriteDecimal;
                        ReadFromSerializer = ChunkSerializer.ObjectReadDecimal;
                        break;
                    case EnStdType.DateTime:
                        WriteToSerializer = ChunkSerializer.ObjectWriteDateTime;
                        ReadFromSerializer = ChunkSerializer.ObjectReadDateTime;
                        break;
                    case EnStdType.Guid:
                        WriteToSerializer = ChunkSerializer.ObjectWriteGuid;
                        ReadFromSerializer = ChunkSerializer.ObjectReadGuid;
                        break;
                    case EnStdType.Bool:
                        WriteToSerializer = ChunkSerializer.ObjectWriteBool;
                        ReadFromSerializer = ChunkSerializer.ObjectReadBool;
                        break;
                    case EnStdType.EnumInt32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteEnum32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadEnum32;
                        break;

                    // The Nu-prefixed standard types have their own writer/reader pairs, separate
                    // from the plain ones above.
                    case EnStdType.NuInt8:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuInt8;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuInt8;
                        break;
                    case EnStdType.NuUInt8:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuUInt8;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuUInt8;
                        break;
                    case EnStdType.NuInt16:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuInt16;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuInt16;
                        break;
                    case EnStdType.NuUInt16:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuUInt16;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuUInt16;
                        break;
                    case EnStdType.NuInt32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuInt32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuInt32;
                        break;
                    case EnStdType.NuUInt32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuUInt32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuUInt32;
                        break;
                    case EnStdType.NuInt64:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuInt64;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuInt64;
                        break;
                    case EnStdType.NuUInt64:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuUInt64;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuUInt64;
                        break;
                    case EnStdType.NuSingle:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuFloat;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuFloat;
                        break;
                    case EnStdType.NuDouble:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuDouble;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuDouble;
                        break;
                    case EnStdType.NuDecimal:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuDecimal;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuDecimal;
                        break;
                    case EnStdType.NuDateTime:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuDateTime;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuDateTime;
                        break;
                    case EnStdType.NuGuid:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuGuid;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuGuid;
                        break;
                    case EnStdType.NuBool:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuBool;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuBool;
                        break;
                    case EnStdType.NuEnumInt32:
                        WriteToSerializer = ChunkSerializer.ObjectWriteNuEnum32;
                        ReadFromSerializer = ChunkSerializer.ObjectReadNuEnum32;
                        break;

                    // Unlisted types, including other enum widths and arbitrary classes, end here.
                    default:
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Bridges between an item of T and a boxed field value, so columns of every type share one
        /// loop shape.
        /// </summary>
        private delegate void TSetProperty(T aItem, object aValue);
        private delegate object TGetProperty(T aItem);

        /// <summary>
        /// The writer receives the boxed value taken by the getter; the reader returns a boxed
        /// value for the setter.
        /// </summary>
        private delegate void TWriteToSerializer(ChunkSerializer aSer, object aValue);
        private delegate object TReadFromSerializer(ChunkSerializer aSer);

        /// <summary>
        /// Null until EnsureTypeInfoCollected finishes; being non-null doubles as the "already
        /// collected" flag.
        /// </summary>
        private static List<ColumnInfo> fSerColumns = null;
        /// <summary>
        /// Parallel to fSerColumns: fSerNames[i] is the name of fSerColumns[i]. The deserializing
        /// constructor relies on this to map a saved name to its column.
        /// </summary>
        private static string[] fSerNames = null;
        /// <summary>
        /// True when T carries IgnoreNonSerializableTypesAttribute; unsupported field types are
        /// then skipped rather than causing an ArgumentException.
        /// </summary>
        private static bool fIgnoreNonSerializableFields = false;

        #region ctrs, serialization support

        public OiDataList() : base()
        { }

        public OiDataList(IEnumerable<T> aCollection) : base(aCollection)
        { }

        public OiDataList(int aCapacity) : base(aCapacity)
        { }

        private static readonly object fTypeInfoLock = new object();
        /// <summary>
        /// Both serialization directions call this first, so whichever runs first fills the cache.
        /// Columns are built into locals and published only at the end, so a thrown
        /// ArgumentException leaves the cache null and the next call tries again.
        /// </summary>
        private static void EnsureTypeInfoCollected()
        {
            if (fSerColumns != null) return;


            fIgnoreNonSerializableFields = Attribute.IsDefined(typeof(T), typeof(IgnoreNonSerializableTypesAttribute));

            Type vAbsentAttrType = typeof(NonSerializedAttribute);

            var vColumnInfoList = new List<ColumnInfo>();
            // Takes public and non-public instance fields, including the hidden backing fields of
            // auto-properties, so such a property becomes a column under its backing field's name.
            // Private fields declared in base classes of T are not returned here and never become
            // columns.
            FieldInfo[] vFields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo vFieldInfo in vFields)
            {
                bool vNeedAdd = true;
                // The NonSerialized check passes inherit=false.
                if (Attribute.IsDefined(vFieldInfo, vAbsentAttrType, false)) vNeedAdd = false;
                
                if (vNeedAdd)
                    {
                    var vInfo = new ColumnInfo();
                    vInfo.Name = vFieldInfo.Name;
                    vInfo.ValueType = vFieldInfo.FieldType;
                    vInfo.DenulledType = Meta.TypeStuff.GetDenulledType(vInfo.ValueType);
                    vInfo.Field = vFieldInfo;
                    vInfo.FillGettersSetters();
                    bool vSerRW = vInfo.FillSerReaderWriter();
                    // An unsupported field is dropped without trace when ignoring is on: it
                    // appears neither in the columns nor in the names, and after deserialization
                    // it keeps whatever new T() gave it.
                    if (!vSerRW)
                    {
                        if (!fIgnoreNonSerializableFields)
                            throw new ArgumentException(
                                "Поле " + vInfo.Name + " в " + typeof(T).FullName + ": сериализация типа " + vInfo.ValueType.Name + " не поддерживается.");
                    }
                    else vColumnInfoList.Add(vInfo);
                }
            }

            // Name snapshot in the same order as the column list, which keeps the parallel-array
            // rule of fSerNames.
            var vNames = vColumnInfoList.Select(x => x.Name).ToArray();

            if (fSerColumns == null)
            {
                // Only the paired assignment happens under the lock, so both arrays are set
                // together.
                lock (fTypeInfoLock)
                {
                    fSerColumns = vColumnInfoList;
                    fSerNames = vNames;
                }
            }
        }

        /// <summary>
        /// "ColsCount" and "RowsCount" are always written. "ColNames" and the per-column entries
        /// are added only when both counts are positive. Example: 3 serializable fields and 1000
        /// items give ColsCount 3, RowsCount 1000, ColNames and keys c0, c1, c2. An empty list
        /// writes just the two counts, and the constructor then yields an empty list.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            if (aInfo == null) throw new ArgumentNullException("aInfo");

            EnsureTypeInfoCollected();

            aInfo.AddValue("ColsCount", fSerColumns.Count);
            aInfo.AddValue("RowsCount", this.Count);

            if ((fSerColumns.Count > 0) && (this.Count > 0))
            {
                aInfo.AddValue("ColNames", fSerNames);

                // Starts at -1 and increments before use, so the first key is "c0". The key number
                // is the column's position in fSerColumns, which matches its position in ColNames.
                int vColCounter = -1;
                foreach (var vCol in fSerColumns)
                {
                    vColCounter++;
                    SerializeColumn(aInfo, vCol, "c" + Stable.StableToString(vColCounter));
                }
            }
        }

        /// <summary>
        /// Builds a column in two passes per chunk. In size-calculation mode the serializer only
        /// accumulates CalculatedSize. Once that reaches 128 KiB, rows vWritingFirstIndex..i are
        /// encoded again into a writing buffer sized to the measured total, and that buffer becomes
        /// one chunk. Each value is therefore fetched and encoded twice, and a chunk can pass 128
        /// KiB by the size of its last value. Example: at 8 bytes per value the size hits 131072 at
        /// i = 16383, so chunk 0 holds rows 0–16383 and the next chunk starts at 16384.
        /// </summary>
        private void SerializeColumn(SerializationInfo aInfo, ColumnInfo aCol, string aParamName)
        {
            List<byte[]> vChunks = new List<byte[]>();
            var vSer = new ChunkSerializer();


            int vRowsCount = this.Count;

            vSer.ResetForSizeCalculation();
            object vTempValue;

            int vWritingFirstIndex = 0;

            for (int i = 0; i < vRowsCount; i++)
            {
                vTempValue = aCol.GetProperty(this[i]);
                aCol.WriteToSerializer(vSer, vTempValue);

                if (vSer.CalculatedSize >= (128 * 1024))
                {
                    vSer.ResetForWriting(vSer.CalculatedSize);
                    for (int j = vWritingFirstIndex; j <= i; j++)
                    {
                        vTempValue = aCol.GetProperty(this[j]);
                        aCol.WriteToSerializer(vSer, vTempValue);
                    }
                    vChunks.Add(vSer.Buffer);

                    vSer.ResetForSizeCalculation();
                    // The next chunk begins right after the row that closed this one; measuring
                    // restarts from zero.
                    vWritingFirstIndex = i + 1;
                }
            }

            // Writes the rows left after the last full chunk. If the final row closed a chunk,
            // vWritingFirstIndex equals vRowsCount and no empty chunk is added.
            if (vWritingFirstIndex < vRowsCount)
            {
                vSer.ResetForWriting(vSer.CalculatedSize);
                for (int i = vWritingFirstIndex; i < vRowsCount; i++)
                {
                    vTempValue = aCol.GetProperty(this[i]);
                    aCol.WriteToSerializer(vSer, vTempValue);
                }
                vChunks.Add(vSer.Buffer);

                vSer.ResetForSizeCalculation();
            }

            byte[][] vRes = vChunks.ToArray();
            vChunks.Clear();
            // Each column is stored as an array of byte arrays under its "cN" key;
            // DeserializeColumn reads the chunks back in this order.
            aInfo.AddValue(aParamName, vRes);
        }

        /// <summary>
        /// Saved ColsCount must equal the local column count. ColNames must have the same length,
        /// and every saved name must exist locally exactly once. Together these make the saved
        /// names a permutation of the local ones, so field order may differ between writer and
        /// reader, but no column may be added, removed or renamed. With zero rows or zero columns
        /// none of this is checked and the list stays empty.
        /// </summary>
        protected OiDataList(SerializationInfo aInfo, StreamingContext aContext)
        {
            if (aInfo == null) throw new ArgumentNullException("aInfo");

            EnsureTypeInfoCollected();

            int vColsCount = (int)aInfo.GetValue("ColsCount", typeof(int));
            int vRowsCount = (int)aInfo.GetValue("RowsCount", typeof(int));


            if ((vColsCount > 0) && (vRowsCount > 0))
            {
                if (vColsCount != fSerColumns.Count)
                    throw new InvalidOperationException("Ошибка десериализации (несоответствие количества колонок).");

                string[] vColNames = (string[])aInfo.GetValue("ColNames", typeof(string[]));

                if ((vColNames == null) || (vColNames.Length != fSerNames.Length))
                    throw new InvalidOperationException("Ошибка десериализации (Ошибка получения списка колонок).");

                // Indexed by local column position; marks each name as it is matched so a repeated
                // saved name is rejected.
                bool[] vColsForUse = new bool[vColsCount];
                for (int i = 0; i < vColsCount; i++) vColsForUse[i] = false;

                foreach (string vColName in vColNames)
                {
                    int vColInd = Array.IndexOf(fSerNames, vColName);
                    if (vColInd < 0)
                        throw new InvalidOperationException("Ошибка десериализации (колонка " + vColName + " не найдена).");
                    if (vColsForUse[vColInd]) 
                        throw new InvalidOperationException("Ошибка десериализации (колонка " + vColName + " использована более одного раза).");
                    vColsForUse[vColInd] = true;
                }


                // Every row is created up front with new T(), which the new() constraint permits.
                // DeserializeColumn then only sets fields on existing items by index.
                this.Capacity = vRowsCount;
                for (int i = 0; i < vRowsCount; i++) this.Add(new T());

                int vColCounter = -1;
                // vColCounter is the position in the saved ColNames, so "cN" refers to the
                // writer's order while vColInd finds the local column by name. Example: saved
                // ["B","A"] against local ["A","B"] reads c0 into local column B at index 1.
                foreach (string vColName in vColNames)
                {
                    vColCounter++;
                    int vColInd = Array.IndexOf(fSerNames, vColName);
                    if (vColInd < 0)
                        throw new InvalidOperationException("Ошибка десериализации (колонка " + vColName + " не найдена).");
                    var vCol = fSerColumns[vColInd];
                    DeserializeColumn(aInfo, vCol, "c" + Stable.StableToString(vColCounter));
                }
            }
        }

        /// <summary>
        /// Reads the chunks in sequence, and values continue across chunk boundaries into
        /// consecutive rows. vTempCounter is the index of the last row filled. Extra values throw
        /// as soon as they exceed the row count; missing values are caught by the final check.
        /// Example: RowsCount 1000 with only 999 values leaves the counter at 998, not 999, so it
        /// throws.
        /// </summary>
        private void DeserializeColumn(SerializationInfo aInfo, ColumnInfo aCol, string aParamName)
        {
            var vSer = new ChunkSerializer();

            byte[][] vChunks = (byte[][])aInfo.GetValue(aParamName, typeof(byte[][]));
            object vTempValue;

            int vTempCounter = -1;

            foreach (byte[] vChunk in vChunks)
            {
                // Each chunk restarts the reader on its own buffer; CanReadMore then controls how
                // many values come out of it.
                vSer.ResetForReading(vChunk);

                while (vSer.CanReadMore())
                {
                    vTempCounter++;
                    // Checked before reading so the indexer below never goes past the last row.
                    if (vTempCounter >= this.Count) 
                        throw new InvalidOperationException("Ошибка десериализации (несоответствие количества строк (*).");

                    vTempValue = aCol.ReadFromSerializer(vSer);
                        
                    aCol.SetProperty(this[vTempCounter], vTempValue);
                }
            }


            if (vTempCounter != (this.Count - 1))
                throw new InvalidOperationException("Ошибка десериализации (несоответствие количества строк (**).");
        }

        #endregion

    }
}
