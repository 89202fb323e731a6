/*
 * Turns a List<T> of fixed-size value types, or a List<string>, into byte arrays of about 128 KB
 * each, stored in a SerializationInfo, and rebuilds the list from them. Each list is stored under
 * three names built from the caller's prefix: "cnt" is the item count, "cc" the number of chunks
 * and "d" a byte[][] of chunks. An empty list stores only "cnt", and every reader returns on a
 * zero count before asking for the other two. Primitive lists go through ListChunker, DateTime,
 * decimal and Guid are first turned into 64-bit words, and strings go through StringChunker as
 * length-prefixed UTF-8. Chunks are raw memory copies, so numbers are in the host machine's byte
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

using DrasaVex.CoreLib.Data;



namespace DrasaVex.CoreLib.Data
{
    /// <summary>
    /// Внутренняя вспомогательная сериализация/десериализация универсальных типов данных.
    /// </summary>
    internal static class OiDataSerializing
    {

        // В общем случае буфер данных записывается по кусочкам.
        // Максимальный размер кусочка в байтах.
        private const int cDataChunkBytes = 131072; // 128 Кб


        #region И Ц Т (Однородные списки) #####################################


        #region Универсальные интерфейсные процедуры

        /// <summary>
        /// Сериализация списка однородного типа.
        /// </summary>
        /// <typeparam name="T">
        /// Со-структурный (т.е. быстро переносимый как набор байтов) тип списка элементов.
        /// </typeparam>
        public static void SerializeHomogenousList<T>(SerializationInfo aInfo, string aNamePrefix, List<T> aList) where T : struct
        {
            // A size of 0 means T is not one of the primitive types that Buffer.BlockCopy can copy
            // as is, so the special paths below take over.
            int vItemSize = GetValuedItemSize<T>();

            // Специальная обработка недокументированных типов данных.
            if (vItemSize == 0)
            {
                // The special helpers take the list as object because generic code cannot cast
                // List<T> straight to List<DateTime>. Each helper casts it back to its own list
                // type.
                if (typeof(T) == typeof(DateTime))
                {
                    SerializeHomogenousList_DateTime(aInfo, aNamePrefix, aList);
                    return;
                }
                if (typeof(T) == typeof(Guid))
                {
                    SerializeHomogenousList_Guid(aInfo, aNamePrefix, aList);
                    return;
                }
                if (typeof(T) == typeof(decimal))
                {
                    SerializeHomogenousList_Decimal(aInfo, aNamePrefix, aList);
                    return;
                }
                // Any other struct ends here, including an enum, since typeof(T) for an enum never
                // equals its underlying type.
                throw new InvalidOperationException("Сериализация не поддерживается (тип " + typeof(T).Name + ").");
            }

            // Example: Int32 gives 131072 / 4 = 32768 items per chunk, so 70000 ints make chunks
            // of 32768, 32768 and 4464 items, and "cc" is 3.
            int vItemsInChunk = cDataChunkBytes / vItemSize;

            int vItemsCount = aList.Count;
            // SerializationInfo.AddValue throws on a name that was already added, so two lists
            // stored in one object need different prefixes.
            aInfo.AddValue(aNamePrefix + "cnt", vItemsCount, typeof(int));
            // An empty list writes only "cnt". The reader returns on zero before it looks for "cc"
            // and "d", which are never written.
            if (vItemsCount == 0)
                return;

            List<byte[]> vChunks = new List<byte[]>();
            int vChunkCount = 0;

            int vItemsLeft = vItemsCount;
            int vCountInCurChunk = 0;
            int vListStartIndex = 0;
            ListChunker<T> vListChunker = new ListChunker<T>(vItemSize, aList);
            while (vItemsLeft > 0)
            {
                // Every chunk except the last is full; the last takes the remainder.
                vCountInCurChunk = (vItemsLeft > vItemsInChunk) ? vItemsInChunk : vItemsLeft;
                vListChunker.CopyListRangeToBuffer(vListStartIndex, vCountInCurChunk);
                vListStartIndex += vCountInCurChunk;
                vItemsLeft -= vCountInCurChunk;
                vChunks.Add(vListChunker.BytesBuffer);
                ++vChunkCount;
                // Setting the buffer to null makes CopyListRangeToBuffer allocate a fresh byte
                // array for the next chunk. Reusing the array would overwrite the chunk already
                // kept in vChunks. ItemsBuffer, by contrast, is reused.
                vListChunker.BytesBuffer = null;
            }

            int vArrayOfBytesLength = vChunks.Count;
            byte[][] vArrayOfBytes = new byte[vArrayOfBytesLength][];
            vChunks.CopyTo(vArrayOfBytes);
            vChunks.Clear();
            // "cc" equals the length of the "d" array, and the reader loops over "cc" entries.
            aInfo.AddValue(aNamePrefix + "cc", vArrayOfBytesLength, typeof(int));
            aInfo.AddValue(aNamePrefix + "d", vArrayOfBytes, typeof(byte[][]));
        }


        /// <summary>
        /// Десериализация списка однородного типа.
        /// </summary>
        /// <typeparam name="T">
        /// Со-структурный (т.е. быстро переносимый как набор байтов) тип списка элементов.
        /// </typeparam>
        public static void DeserializeHomogenousListTo<T>(SerializationInfo aInfo, string aNamePrefix, List<T> aList) where T : struct
        {
            // The list is cleared before the type check, so its earlier contents are discarded on
            // every path, including the one that throws.
            aList.Clear();
            int vItemSize = GetValuedItemSize<T>();

            // Специальная обработка недокументированных типов данных.
            if (vItemSize == 0)
            {
                if (typeof(T) == typeof(DateTime))
                {
                    DeserializeHomogenousListTo_DateTime(aInfo, aNamePrefix, aList);
                    return;
                }
                if (typeof(T) == typeof(Guid))
                {
                    DeserializeHomogenousListTo_Guid(aInfo, aNamePrefix, aList);
                    return;
                }
                if (typeof(T) == typeof(decimal))
                {
                    DeserializeHomogenousListTo_Decimal(aInfo, aNamePrefix, aList);
                    return;
                }
                throw new InvalidOperationException("Десериализация не поддерживается (тип " + typeof(T).Name + ").");
            }

            int vItemsCount = aInfo.GetInt32(aNamePrefix + "cnt");
            if (vItemsCount == 0)
                return;

            // The full capacity is reserved once, so appending the chunks does not regrow the
            // list.
            aList.Capacity = vItemsCount;

            int vChunkCount = aInfo.GetInt32(aNamePrefix + "cc");
            ListChunker<T> vListChunker = new ListChunker<T>(vItemSize, aList);
            byte[][] vArrayOfBytes = (byte[][])aInfo.GetValue(aNamePrefix + "d", typeof(byte[][]));

            for (int i = 0; i < vChunkCount; ++i)
            {
                // Clearing the slot once the chunk is taken means vArrayOfBytes stops referencing
                // it. A null slot means a chunk is missing and raises the error below.
                vListChunker.BytesBuffer = vArrayOfBytes[i];
                vArrayOfBytes[i] = null;
                if (vListChunker.BytesBuffer == null)
                    throw new InvalidOperationException("Ошибка десериализации: отсутствует участок данных.");
                // Each chunk's item count comes from its own byte length, so the writer's chunk
                // size does not have to be known here.
                vListChunker.AddToListFromBuffer();
            }

            // Catches a "cnt" that disagrees with the total size of the chunks, for example when
            // "d" holds fewer bytes than announced.
            if (aList.Count != vItemsCount)
                throw new InvalidOperationException("Ошибка десериализации: длина списка не совпадает с заявленной.");
        }


        /// <summary>
        /// Получает размер элемента в байтах для типов со-структурных переносимых как набор байтов.
        /// Возвращает 0, если элемент не относится к данным типам.
        /// </summary>
        /// <typeparam name="T">
        /// Структурный тип значимого элемента.
        /// </typeparam>
        public static int GetValuedItemSize<T>() where T : struct
        {
            // The sizes are those of the primitives in memory, with Boolean as 1 byte and Char as
            // one 2-byte UTF-16 unit. DateTime, Guid, decimal and every other struct return 0.
            Type vItemType = typeof(T);
            if (vItemType == typeof(System.Int32))
                return 4;
            if (vItemType == typeof(System.Int64))
                return 8;
            if (vItemType == typeof(System.Double))
                return 8;
            if (vItemType == typeof(System.Boolean))
                return 1;
            if (vItemType == typeof(System.SByte))
                return 1;
            if (vItemType == typeof(System.Int16))
                return 2;
            if (vItemType == typeof(System.Byte))
                return 1;
            if (vItemType == typeof(System.UInt16))
                return 2;
            if (vItemType == typeof(System.UInt32))
                return 4;
            if (vItemType == typeof(System.UInt64))
                return 8;
            if (vItemType == typeof(System.Single))
                return 4;
            if (vItemType == typeof(System.Char))
                return 2;
            return 0;
        }

        #endregion


        #region Специальное перечисление типов

        /// <summary>
        /// Each DateTime becomes a 64-bit word through ToBinary, which keeps its Kind. That gives 8
        /// bytes per item and 16384 items per chunk.
        /// </summary>
        private static void SerializeHomogenousList_DateTime(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<DateTime> vList = (List<DateTime>)aList;
            int vItemSize = 8;
            int vItemsInChunk = cDataChunkBytes / vItemSize;

            int vItemsCount = vList.Count;
            aInfo.AddValue(aNamePrefix + "cnt", vItemsCount, typeof(int));
            if (vItemsCount == 0)
                return;

            List<byte[]> vChunks = new List<byte[]>();
            int vChunkCount = 0;

            // One staging array the size of a full chunk is reused for every chunk. Only its first
            // vCountInCurChunk entries are copied out, so values left from an earlier chunk never
            // reach the output.
            long[] vAPArray = new long[vItemsInChunk];
            byte[] vChunkBytes = null;

            int vItemsLeft = vItemsCount;
            int vCountInCurChunk = 0;
            int vListIndex = 0;
            while (vItemsLeft > 0)
            {
                vCountInCurChunk = (vItemsLeft > vItemsInChunk) ? vItemsInChunk : vItemsLeft;
                for (int i = 0; i < vCountInCurChunk; ++i)
                    // Можно оптимизировать, но так проще выделять память.
                    vAPArray[i] = vList[vListIndex + i].ToBinary();
                // Each chunk gets its own byte array because vChunks keeps all of them until the
                // end.
                vChunkBytes = new byte[vItemSize * vCountInCurChunk];

                Buffer.BlockCopy(vAPArray, 0, vChunkBytes, 0, vItemSize * vCountInCurChunk);
                vListIndex += vCountInCurChunk;
                vItemsLeft -= vCountInCurChunk;
                vChunks.Add(vChunkBytes);
                ++vChunkCount;
            }
            int vArrayOfBytesLength = vChunks.Count;
            byte[][] vArrayOfBytes = new byte[vArrayOfBytesLength][];
            vChunks.CopyTo(vArrayOfBytes);
            vChunks.Clear();
            aInfo.AddValue(aNamePrefix + "cc", vArrayOfBytesLength, typeof(int));
            aInfo.AddValue(aNamePrefix + "d", vArrayOfBytes, typeof(byte[][]));
        }


        /// <summary>
        /// Reads the chunks in order and takes each chunk's item count from its byte length divided
        /// by 8.
        /// </summary>
        private static void DeserializeHomogenousListTo_DateTime(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<DateTime> vList = (List<DateTime>)aList;
            vList.Clear();

            int vItemSize = 8;
            int vItemsCount = aInfo.GetInt32(aNamePrefix + "cnt");
            if (vItemsCount == 0)
                return;
            vList.Capacity = vItemsCount;

            long[] vAPArray = null;

            int vChunkCount = aInfo.GetInt32(aNamePrefix + "cc");
            byte[][] vArrayOfBytes = (byte[][])aInfo.GetValue(aNamePrefix + "d", typeof(byte[][]));
            int vCountInCurChunk;
            byte[] vChunkBytes;
            for (int i = 0; i < vChunkCount; ++i)
            {
                vChunkBytes = vArrayOfBytes[i];
                vCountInCurChunk = vChunkBytes.Length / vItemSize;
                // The staging array is reallocated only when the chunk length changes. With the
                // writer above, that happens only for the first chunk and for a shorter last one.
                if (vAPArray == null || vAPArray.Length != vCountInCurChunk)
                    vAPArray = new long[vCountInCurChunk];

                Buffer.BlockCopy(vChunkBytes, 0, vAPArray, 0, vCountInCurChunk * vItemSize);

                for (int j = 0; j < vCountInCurChunk; ++j)
                    vList.Add(DateTime.FromBinary(vAPArray[j]));
            }
            if (vList.Count != vItemsCount)
                throw new InvalidOperationException("Ошибка десериализации: длина списка не совпадает с заявленной.");
        }


        /// <summary>
        /// Each 16-byte decimal is overlaid by DecimalToInt64Projection and stored as two ulongs,
        /// bytes 0–7 then bytes 8–15. That gives 8192 items per 128 KB chunk.
        /// </summary>
        private static void SerializeHomogenousList_Decimal(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<decimal> vList = (List<decimal>)aList;
            int vItemSize = 16;
            int vItemsInChunk = cDataChunkBytes / vItemSize;

            int vItemsCount = vList.Count;
            aInfo.AddValue(aNamePrefix + "cnt", vItemsCount, typeof(int));
            if (vItemsCount == 0)
                return;

            List<byte[]> vChunks = new List<byte[]>();
            int vChunkCount = 0;

            // Two ulongs per item, so the staging array holds twice the items of a chunk.
            ulong[] vAPArray = new ulong[vItemsInChunk * 2];
            DecimalToInt64Projection vDecToInt64Proj = new DecimalToInt64Projection();
            byte[] vChunkBytes = null;

            int vItemsLeft = vItemsCount;
            int vCountInCurChunk = 0;
            int vListIndex = 0;
            while (vItemsLeft > 0)
            {
                vCountInCurChunk = (vItemsLeft > vItemsInChunk) ? vItemsInChunk : vItemsLeft;
                for (int i = 0; i < vCountInCurChunk; ++i)
                {
                    // Writing Origin and reading Int1 and Int2 reinterprets the same 16 bytes; no
                    // numeric conversion takes place.
                    vDecToInt64Proj.Origin = vList[vListIndex + i];
                    vAPArray[i * 2] = vDecToInt64Proj.Int1;
                    vAPArray[i * 2 + 1] = vDecToInt64Proj.Int2;
                }
                vChunkBytes = new byte[vItemSize * vCountInCurChunk];

                Buffer.BlockCopy(vAPArray, 0, vChunkBytes, 0, vItemSize * vCountInCurChunk);
                vListIndex += vCountInCurChunk;
                vItemsLeft -= vCountInCurChunk;
                vChunks.Add(vChunkBytes);
                ++vChunkCount;
            }
            int vArrayOfBytesLength = vChunks.Count;
            byte[][] vArrayOfBytes = new byte[vArrayOfBytesLength][];
            vChunks.CopyTo(vArrayOfBytes);
            vChunks.Clear();
            aInfo.AddValue(aNamePrefix + "cc", vArrayOfBytesLength, typeof(int));
            aInfo.AddValue(aNamePrefix + "d", vArrayOfBytes, typeof(byte[][]));
        }


        /// <summary>
        /// Mirrors the decimal writer: byte length / 16 gives the item count, and each value is
        /// rebuilt by storing both words into the projection and reading Origin back.
        /// </summary>
        private static void DeserializeHomogenousListTo_Decimal(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<decimal> vList = (List<decimal>)aList;
            vList.Clear();

            int vItemSize = 16;
            int vItemsCount = aInfo.GetInt32(aNamePrefix + "cnt");
            if (vItemsCount == 0)
                return;
            vList.Capacity = vItemsCount;

            ulong[] vAPArray = null;
            DecimalToInt64Projection vDecToInt64Proj = new DecimalToInt64Projection();

            int vChunkCount = aInfo.GetInt32(aNamePrefix + "cc");
            byte[][] vArrayOfBytes = (byte[][])aInfo.GetValue(aNamePrefix + "d", typeof(byte[][]));
            int vCountInCurChunk;
            byte[] vChunkBytes;
            for (int i = 0; i < vChunkCount; ++i)
            {
                vChunkBytes = vArrayOfBytes[i];
                vCountInCurChunk = vChunkBytes.Length / vItemSize;
                // Two ulongs per item, so the staging array is sized, and compared, at twice the
                // chunk's item count.
                if (vAPArray == null || vAPArray.Length != vCountInCurChunk * 2)
                    vAPArray = new ulong[vCountInCurChunk * 2];

                Buffer.BlockCopy(vChunkBytes, 0, vAPArray, 0, vCountInCurChunk * vItemSize);

                for (int j = 0; j < vCountInCurChunk; ++j)
                {
                    vDecToInt64Proj.Int1 = vAPArray[j * 2];
                    vDecToInt64Proj.Int2 = vAPArray[j * 2 + 1];
                    vList.Add(vDecToInt64Proj.Origin);
                }
            }
            if (vList.Count != vItemsCount)
                throw new InvalidOperationException("Ошибка десериализации: длина списка не совпадает с заявленной.");
        }


        /// <summary>
        /// Uses the same layout as the decimal path, with each 16-byte Guid split into two ulongs
        /// through GuidToInt64Projection.
        /// </summary>
        private static void SerializeHomogenousList_Guid(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<Guid> vList = (List<Guid>)aList;
            int vItemSize = 16;
            int vItemsInChunk = cDataChunkBytes / vItemSize;

            int vItemsCount = vList.Count;
            aInfo.AddValue(aNamePrefix + "cnt", vItemsCount, typeof(int));
            if (vItemsCount == 0)
                return;

            List<byte[]> vChunks = new List<byte[]>();
            int vChunkCount = 0;

            ulong[] vAPArray = new ulong[vItemsInChunk * 2];
            GuidToInt64Projection vGuidToInt64Proj = new GuidToInt64Projection();
            byte[] vChunkBytes = null;

            int vItemsLeft = vItemsCount;
            int vCountInCurChunk = 0;
            int vListIndex = 0;
            while (vItemsLeft > 0)
            {
                vCountInCurChunk = (vItemsLeft > vItemsInChunk) ? vItemsInChunk : vItemsLeft;
                for (int i = 0; i < vCountInCurChunk; ++i)
                {
                    vGuidToInt64Proj.Origin = vList[vListIndex + i];
                    vAPArray[i * 2] = vGuidToInt64Proj.Int1;
                    vAPArray[i * 2 + 1] = vGuidToInt64Proj.Int2;
                }
                vChunkBytes = new byte[vItemSize * vCountInCurChunk];

                Buffer.BlockCopy(vAPArray, 0, vChunkBytes, 0, vItemSize * vCountInCurChunk);
                vListIndex += vCountInCurChunk;
                vItemsLeft -= vCountInCurChunk;
                vChunks.Add(vChunkBytes);
                ++vChunkCount;
            }
            int vArrayOfBytesLength = vChunks.Count;
            byte[][] vArrayOfBytes = new byte[vArrayOfBytesLength][];
            vChunks.CopyTo(vArrayOfBytes);
            vChunks.Clear();
            aInfo.AddValue(aNamePrefix + "cc", vArrayOfBytesLength, typeof(int));
            aInfo.AddValue(aNamePrefix + "d", vArrayOfBytes, typeof(byte[][]));
        }


        /// <summary>
        /// Mirrors the Guid writer. The item count per chunk is the byte length / 16, and values
        /// come back bit for bit through the projection.
        /// </summary>
        private static void DeserializeHomogenousListTo_Guid(SerializationInfo aInfo, string aNamePrefix, object aList)
        {
            List<Guid> vList = (List<Guid>)aList;
            vList.Clear();

            int vItemSize = 16;
            int vItemsCount = aInfo.GetInt32(aNamePrefix + "cnt");
            if (vItemsCount == 0)
                return;
            vList.Capacity = vItemsCount;

            ulong[] vAPArray = null;
            GuidToInt64Projection vGuidToInt64Proj = new GuidToInt64Projection();

            int vChunkCount = aInfo.GetInt32(aNamePrefix + "cc");
            byte[][] vArrayOfBytes = (byte[][])aInfo.GetValue(aNamePrefix + "d", typeof(byte[][]));
            int vCountInCurChunk;
            byte[] vChunkBytes;
            for (int i = 0; i < vChunkCount; ++i)
            {
                vChunkBytes = vArrayOfBytes[i];
                vCountInCurChunk = vChunkBytes.Length / vItemSize;
                if (vAPArray == null || vAPArray.Length != vCountInCurChunk * 2)
                    vAPArray = new ulong[vCountInCurChunk * 2];

                Buffer.BlockCopy(vChunkBytes, 0, vAPArray, 0, vCountInCurChunk * vItemSize);

                for (int j = 0; j < vCountInCurChunk; ++j)
                {
                    vGuidToInt64Proj.Int1 = vAPArray[j * 2];
                    vGuidToInt64Proj.Int2 = vAPArray[j * 2 + 1];
                    vList.Add(vGuidToInt64Proj.Origin);
                }
            }
            if (vList.Count != vItemsCount)
                throw new InvalidOperationException("Ошибка десериализации: длина списка не совпадает с заявленной.");
        }

        #endregion

        #endregion


        #region Р Т Т (Строки) ###################################################

        /// <summary>
        /// Сериализация списка строк.
        /// </summary>
        public static void SerializeStringList(SerializationInfo aInfo, string aNamePrefix, List<string> aList)
        {
            // Strings vary in length, so chunks are cut by encoded size rather than by item count.
            // Each chunk begins with its own 7-bit encoded string count.
            int vAppsCount = aList.Count;
            aInfo.AddValue(aNamePrefix + "cnt", vAppsCount, typeof(int));
            if (vAppsCount == 0)
                return;

            List<byte[]> vChunks = new List<byte[]>();
            int vChunkCount = 0;

            int vItemsLeft = vAppsCount;
            int vItemsInCurChunk = 0;
            int vStartIndex = 0;
            int vEndIndex = 0;
            StringChunker vChunker = new StringChunker();

            while (vItemsLeft > 0)
            {
                // vEndIndex carries over between passes, so each chunk starts where the previous
                // one stopped.
                vStartIndex = vEndIndex;

                // Сначала подсчитываем не записывая, сколько нужен буфер под эти строки.
                vChunker.InitForSizeCalculation();
                // The measuring loop stops only after the string that takes Pos to 128 KB or past
                // it, so every chunk holds at least one string. A chunk can exceed cDataChunkBytes
                // by up to one string, and a very long string gets a chunk of its own.
                while (vChunker.Pos < cDataChunkBytes && vEndIndex < vAppsCount)
                {
                    vChunker.WriteString(aList[vEndIndex]);
                    ++vEndIndex;
                }

                // The measured size still lacks the count prefix, which the next call adds to Pos
                // before the buffer is allocated.
                vItemsInCurChunk = vEndIndex - vStartIndex;

                // Записываем всю необходимую информацию без инициализирования буфера.
                vChunker.Write7BitEncodedInt(vItemsInCurChunk);

                // Инициализация буфера под необходимый размер.
                vChunker.InitForWriting(vChunker.Pos);

                // Теперь действительная выгрузка данных.
                vChunker.Write7BitEncodedInt(vItemsInCurChunk);
                // The buffer already has room for the count written first. Example: "a" and "bc"
                // measure 2 + 3 bytes plus 1 for the count, giving the 6-byte buffer 02 01 61 02
                // 62 63.
                for (int i = 0; i < vItemsInCurChunk; ++i)
                    vChunker.WriteString(aList[vStartIndex + i]);

                vItemsLeft -= vItemsInCurChunk;
                // InitForWriting allocated a new Buffer for this chunk, so later chunks do not
                // overwrite the array stored here.
                vChunks.Add(vChunker.Buffer);
                ++vChunkCount;
            }
            int vArrayOfBytesLength = vChunks.Count;
            byte[][] vArrayOfBytes = new byte[vArrayOfBytesLength][];
            vChunks.CopyTo(vArrayOfBytes);
            vChunks.Clear();
            aInfo.AddValue(aNamePrefix + "cc", vArrayOfBytesLength, typeof(int));
            aInfo.AddValue(aNamePrefix + "d", vArrayOfBytes, typeof(byte[][]));
        }


        /// <summary>
        /// Десериализация списка строк.
        /// </summary>
        public static void DeserializeStringListTo(SerializationInfo aInfo, string aNamePrefix, List<string> aList)
        {
            // The target is cleared first, so it holds only the deserialized strings.
            aList.Clear();

            int vCommandsCount = aInfo.GetInt32(aNamePrefix + "cnt");
            if (vCommandsCount == 0)
                return;
            aList.Capacity = vCommandsCount;

            StringChunker vChunker = new StringChunker();
            int iCount = 0;

            int vChunkCount = aInfo.GetInt32(aNamePrefix + "cc");
            byte[][] vArrayOfBytes = (byte[][])aInfo.GetValue(aNamePrefix + "d", typeof(byte[][]));
            for (int i = 0; i < vChunkCount; ++i)
            {
                vChunker.InitForReading(vArrayOfBytes[i]);
                // The count prefix inside each chunk drives the inner loop, so the reader does not
                // need to know how the writer cut the chunks.
                iCount = vChunker.Read7BitEncodedInt();
                for (int j = 0; j < iCount; ++j)
                    aList.Add(vChunker.ReadString());
            }

            // Catches chunks whose string counts do not add up to "cnt".
            if (aList.Count != vCommandsCount)
                throw new InvalidOperationException("Ошибка десериализации: длина списка не совпадает с заявленной.");
        }

        #endregion


        #region П О М О Щ Н И К И   С Е Р И А Л И З А Ц И И   С П И С К О В ######

        /// <summary>
        /// Класс обёртка для значимого списка.
        /// </summary>
        /// <typeparam name="T">
        /// Структура значимого типа.
        /// </typeparam>
        private class ListChunker<T> where T : struct
        {
            /// <summary>
            /// Целевой буфер списка.
            /// </summary>
            public List<T> List;

            /// <summary>
            /// Размер элемента в байтах.
            /// </summary>
            public int ItemSize;

            /// <summary>
            /// Массив типизированных элементов.
            /// </summary>
            public T[] ItemsBuffer;

            /// <summary>
            /// Массив байт, видом являющийся ItemsBuffer.
            /// </summary>
            public byte[] BytesBuffer;


            /// <summary>
            /// Конструктор.
            /// </summary>
            public ListChunker(int aItemSize, List<T> aList)
            {
                // Both buffers start as null and are allocated on first use.
                ItemSize = aItemSize;
                List = aList;
            }


            /// <summary>
            /// Берёт указанное количество элементов с заданного индекса и копирует в байтовый буфер.
            /// </summary>
            public void CopyListRangeToBuffer(int aListIndex, int aListCount)
            {
                if (aListCount <= 0)
                    return;
                // ItemsBuffer only ever grows, so it can be reused for a shorter last chunk.
                // BytesBuffer must match the size exactly because it becomes the stored chunk.
                NeedsItemsBufferAtLeast(aListCount);
                NeedsBytesBuffer(ItemSize * aListCount);

                // List.CopyTo throws if the range runs past the end of the list.
                List.CopyTo(aListIndex, ItemsBuffer, 0, aListCount);
                Buffer.BlockCopy(ItemsBuffer, 0, BytesBuffer, 0, ItemSize * aListCount);
            }


            /// <summary>
            /// Присоединяет байтовый буфер к целевому списку, применяя соответствующую коррекцию типов.
            /// </summary>
            public void AddToListFromBuffer()
            {
                if (BytesBuffer == null)
                    return;
                // Example: a 12-byte chunk of ints gives 3 items, while a 10-byte chunk leaves a
                // remainder and is rejected below.
                int vTargetCount = BytesBuffer.Length / ItemSize;

                if (BytesBuffer.Length != vTargetCount * ItemSize)
                    throw new ArgumentException("Несовпадение размера буфера и списка.");

                // The size must be exact because AddRange appends the whole ItemsBuffer, so any
                // spare slots would add extra items.
                NeedsItemsBufferExactly(vTargetCount);

                Buffer.BlockCopy(BytesBuffer, 0, ItemsBuffer, 0, ItemSize * vTargetCount);
                List.AddRange(ItemsBuffer);
            }


            // Проверки существования необходимых буферов.

            private void NeedsItemsBufferAtLeast(int aAtLeastCount)
            {
                // Keeps an existing array that is long enough, even if it is longer than needed.
                if (ItemsBuffer == null)
                {
                    ItemsBuffer = new T[aAtLeastCount];
                    return;
                }
                else if (ItemsBuffer.Length < aAtLeastCount)
                {
                    ItemsBuffer = new T[aAtLeastCount];
                }
            }


            /// <summary>
            /// Reallocates on any length difference, because the caller appends the entire array.
            /// </summary>
            private void NeedsItemsBufferExactly(int aExactlyCount)
            {
                if (ItemsBuffer == null)
                {
                    ItemsBuffer = new T[aExactlyCount];
                    return;
                }
                else if (ItemsBuffer.Length != aExactlyCount)
                {
                    ItemsBuffer = new T[aExactlyCount];
                }
            }


            /// <summary>
            /// Reallocates on any length difference, because the caller stores the entire array as
            /// one chunk.
            /// </summary>
            private void NeedsBytesBuffer(int aExactlyCount)
            {
                if (BytesBuffer == null)
                {
                    BytesBuffer = new byte[aExactlyCount];
                    return;
                }
                else if (BytesBuffer.Length != aExactlyCount)
                {
                    BytesBuffer = new byte[aExactlyCount];
                }
            }

        }


        /// <summary>
        /// Класс для сериализации списков строк.
        /// </summary>
        private class StringChunker
        {
            /// <summary>
            /// Не записывать.
            /// </summary>
            public bool Imitate;

            /// <summary>
            /// Текущая позиция в буфере.
            /// </summary>
            public int Pos;

            /// <summary>
            /// Буфер.
            /// </summary>
            public byte[] Buffer;

            /// <summary>
            /// Encoding.UTF8 is fetched on first use and cached in a static field shared by all
            /// instances.
            /// </summary>
            private static Encoding fUtf8;
            private Encoding Utf8
            {
                get
                {
                    if (fUtf8 == null)
                        fUtf8 = Encoding.UTF8;
                    return fUtf8;
                }
            }


            #region С Л У Ж Е Б Н О Е ############################################

            /// <summary>
            /// Инициализация для подсчёта.
            /// </summary>
            public void InitForSizeCalculation()
            {
                // In imitation mode, the write methods only advance Pos, so after writing Pos
                // equals the number of bytes the same writes would need.
                Imitate = true;
                Pos = 0;
            }


            /// <summary>
            /// Инициализация для записи.
            /// </summary>
            public void InitForWriting(int aSize)
            {
                Imitate = false;
                // A new array is allocated on every call, so buffers handed out for earlier chunks
                // are never touched again.
                Buffer = new byte[aSize];
                Pos = 0; ;
            }


            /// <summary>
            /// Инициализация для чтения.
            /// </summary>
            public void InitForReading(byte[] aBuffer)
            {
                Imitate = false;
                // The given array is read in place from its start; it is not copied.
                Buffer = aBuffer;
                Pos = 0; ;
            }
            #endregion


            #region М Е Т О Д Ы   Ч Т Е Н И Я   Д А Н Н Ы Х #######################

            /// <summary>
            /// Писать строку.
            /// </summary>
            public void WriteString(string aValue)
            {
                // A string for which IsNullOrEmpty holds is written as a length of 0 and no bytes.
                if (aValue.IsNullOrEmpty())
                {
                    Write7BitEncodedInt(0);
                    return;
                }
                // The prefix is the UTF-8 byte count, not the character count, so multi-byte
                // characters are sized correctly. For example, a Cyrillic letter takes 2 bytes.
                int vCount = Utf8.GetByteCount(aValue);
                Write7BitEncodedInt(vCount);
                if (Imitate)
                {
                    Pos += vCount;
                    return;
                }
                // The measuring pass sized the buffer for exactly these strings in this order, so
                // the bytes fit.
                Utf8.GetBytes(aValue, 0, aValue.Length, Buffer, Pos);
                Pos += vCount;
            }


            /// <summary>
            /// Действительно до сих пор есть символы в буфере для чтения?
            /// </summary>
            public bool CanReadMore()
            {
                // True while unread bytes remain after Pos, and false when no buffer has been set.
                return (Buffer != null) && (Pos < Buffer.Length);
            }


            /// <summary>
            /// Прочитать строку.
            /// </summary>
            public string ReadString()
            {
                int vCount = Read7BitEncodedInt();
                // A length of 0 returns null, so empty and null strings read back the same way.
                if (vCount == 0)
                    return null;
                // Pos moves first, so decoding starts at Pos - vCount, the first byte of the
                // string.
                Pos += vCount;
                return Utf8.GetString(Buffer, Pos - vCount, vCount);
            }


            /// <summary>
            /// Записывает целое в упакованном формате.
            /// </summary>
            public void Write7BitEncodedInt(int aValue)
            {
                // The uint cast makes a negative value encode its unsigned bit pattern, which
                // takes five bytes.
                uint vValue = (uint)aValue;
                // Seven bits go into each byte, lowest bits first, with the high bit set on every
                // byte but the last. For example, 300 becomes AC 02. Pos advances the same way in
                // both modes, so the measured size always equals the written size.
                while (vValue >= 128)
                {
                    if (!Imitate)
                        Buffer[Pos] = (byte)(vValue | 128);
                    Pos++;
                    vValue >>= 7;
                }
                if (!Imitate)
                    Buffer[Pos] = (byte)vValue;
                Pos++;
            }


            /// <summary>
            /// Читает упакованное целое.
            /// </summary>
            public int Read7BitEncodedInt()
            {
                int result = 0;
                int shift = 0;
                byte currentByte;
                do
                {
                    // shift reaches 35 only when the fifth byte still had its high bit set, so a
                    // value longer than five bytes is rejected.
                    if (shift == 0x23)
                    {
                        throw new FormatException("Ошибка десериализации.");
                    }
                    currentByte = Buffer[Pos];
                    ++Pos;
                    // Example: for AC 02, 0x2C | (0x02 << 7) = 44 + 256 = 300.
                    result |= (currentByte & 0x7f) << shift;
                    shift += 7;
                }
                while ((currentByte & 0x80) != 0);
                return result;
            }

            #endregion
        }

        #endregion


        #region С П Е Ц И А Л Ь Н Ы Е    Т И П Ы    Д А Н Н Ы Х #####################

        /// <summary>
        /// Предназначено для побитового преобразования десятичного значения в значение, состоящее из двух целочисленных.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct DecimalToInt64Projection
        {
            /// <summary>
            /// Int1 at offset 0 and Int2 at offset 8 together cover the 16 bytes of Origin, so
            /// writing one view and reading the other copies the bits unchanged.
            /// </summary>
            [FieldOffset(0)]
            public decimal Origin;
            [FieldOffset(0)]
            public System.UInt64 Int1;
            [FieldOffset(8)]
            public System.UInt64 Int2;
        }


        /// <summary>
        /// Предназначено для побитового преобразования значения типа Guid в значение, состоящее из двух целочисленных.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct GuidToInt64Projection
        {
            /// <summary>
            /// Same overlay as the decimal projection: the two ulongs cover the 16 bytes of the
            /// Guid exactly.
            /// </summary>
            [FieldOffset(0)]
            public Guid Origin;
            [FieldOffset(0)]
            public System.UInt64 Int1;
            [FieldOffset(8)]
            public System.UInt64 Int2;
        }

        #endregion

    }
}
