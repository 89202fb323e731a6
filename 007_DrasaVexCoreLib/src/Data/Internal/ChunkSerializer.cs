/*
 * Encodes values into a flat byte array and decodes them from one, moving the shared cursor Pos
 * forward by each value's width. Writing takes two passes. After ResetForSizeCalculation, each
 * Write call only advances Pos while Imitate is true, so CalculatedSize gives the byte count.
 * ResetForWriting then allocates an array of that size, and the same calls, in the same order,
 * store the bytes. ResetForReading points Buffer at an existing array, and Read calls must follow
 * the write order, because nothing in the stream marks a value's type; the static Object* pairs
 * box or unbox values so one signature serves every supported type.
 */
namespace DrasaVex.CoreLib.Data.Internal {

using System;

/// <summary>
/// One instance holds one cursor and one buffer, so it serves one pass at a time. Changing mode
/// takes one of the Reset methods, and each of them sets Pos back to zero.
/// </summary>
internal class ChunkSerializer {

/// <summary>
/// Writes in this mode only count bytes. Pos starts at zero, so CalculatedSize afterwards equals
/// the total length. Clearing Buffer also makes CanReadMore return false until another reset.
/// </summary>
public void ResetForSizeCalculation() {
Imitate = true;
Buffer = null;
Pos = 0;
}

/// <summary>
/// aSize is normally CalculatedSize from a preceding imitation pass. The array has exactly that
/// length, so a write sequence longer than the counted one runs off the end with
/// IndexOutOfRangeException, and a shorter one leaves zero bytes at the tail.
/// </summary>
public void ResetForWriting(int aSize) {
Imitate = false;
Buffer = new byte[aSize];
Pos = 0;
}

/// <summary>
/// The caller's array becomes Buffer by reference, not by copy, so later Read calls see any changes
/// made to it. Read methods never consult Imitate.
/// </summary>
public void ResetForReading(byte[] aBuffer) {
Imitate = false;
Buffer = aBuffer;
Pos = 0;
}

/// <summary>
/// Suits a loop over consecutive records: false for a null Buffer and once Pos reaches the array
/// length. A single byte left still counts as more, even if the next value needs several.
/// </summary>
public bool CanReadMore() {
return ((Buffer != null) && (Pos < Buffer.Length));
}


/// <summary>
/// Reports how many bytes the cursor has passed in any mode; it is the required buffer size after
/// an imitation pass.
/// </summary>
public int CalculatedSize {
get { return Pos; }
}

/// <summary>
/// Starts true, so a fresh instance counts sizes until a reset chooses another mode. Only Write
/// methods check it.
/// </summary>
public bool Imitate = true;
public byte[] Buffer;
/// <summary>
/// Index of the next byte to read or write. Each Read and Write advances it by exactly the encoded
/// width of its value.
/// </summary>
public int Pos;

private byte[] TempBuffer = new byte[16];

/// <summary>
/// Static, so one encoder created on first use serves all instances.
/// </summary>
private static System.Text.Encoding fUtf8;

/// <summary>
/// The encoder writes no byte order mark and throws on invalid input. A malformed byte sequence in
/// ReadString or an unpaired surrogate in WriteString therefore raises an exception instead of
/// being replaced.
/// </summary>
private System.Text.Encoding Utf8 {
get {
if(fUtf8 == null)
fUtf8 = new System.Text.UTF8Encoding(false, true);
return fUtf8;
}
}

// Object serialization members {{{ 

public static void ObjectWriteInt8(ChunkSerializer aSer, object aValue) {
// The unboxing cast needs the boxed type to match exactly. A boxed int passed here throws
// InvalidCastException rather than being narrowed, and the same holds for every Object* writer.
aSer.WriteInt8( (sbyte)aValue );
}

public static void ObjectWriteUInt8(ChunkSerializer aSer, object aValue) {
aSer.WriteUInt8( (byte)aValue );
}

public static void ObjectWriteInt16(ChunkSerializer aSer, object aValue) {
aSer.WriteInt16( (short)aValue );
}

public static void ObjectWriteUInt16(ChunkSerializer aSer, object aValue) {
aSer.WriteUInt16( (ushort)aValue );
}

public static void ObjectWriteInt32(ChunkSerializer aSer, object aValue) {
aSer.WriteInt32( (int)aValue );
}

public static void ObjectWriteUInt32(ChunkSerializer aSer, object aValue) {
aSer.WriteUInt32( (uint)aValue );
}

public static void ObjectWriteInt64(ChunkSerializer aSer, object aValue) {
aSer.WriteInt64( (long)aValue );
}

public static void ObjectWriteUInt64(ChunkSerializer aSer, object aValue) {
aSer.WriteUInt64( (ulong)aValue );
}

public static void ObjectWriteFloat(ChunkSerializer aSer, object aValue) {
aSer.WriteFloat( (float)aValue );
}

public static void ObjectWriteDouble(ChunkSerializer aSer, object aValue) {
aSer.WriteDouble( (double)aValue );
}

public static void ObjectWriteDecimal(ChunkSerializer aSer, object aValue) {
aSer.WriteDecimal( (decimal)aValue );
}

public static void ObjectWriteGuid(ChunkSerializer aSer, object aValue) {
aSer.WriteGuid((Guid)aValue);
}

public static void ObjectWriteDateTime(ChunkSerializer aSer, object aValue) {
aSer.WriteDateTime( (DateTime)aValue );
}

public static void ObjectWriteBool(ChunkSerializer aSer, object aValue) {
aSer.WriteBool( (bool)aValue );
}

public static void ObjectWriteString(ChunkSerializer aSer, object aValue) {
aSer.WriteString( (string)aValue );
}

/// <summary>
/// Unboxing a boxed enum to its underlying type is permitted, so an enum whose underlying type is
/// int passes this cast.
/// </summary>
public static void ObjectWriteEnum32(ChunkSerializer aSer, object aValue) {
aSer.WriteInt32( (int)aValue );
}

/// <summary>
/// A nullable value boxes to null when it has no value and to the underlying value otherwise, so
/// the null test and the unboxing cast both work for Nullable&lt;T&gt; arguments. Layout: one flag
/// byte, then the value only when present.
/// </summary>
public static void ObjectWriteNuEnum32(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
// Null takes one byte and the value is omitted, so a reader must check the flag before reading any
// value bytes.
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteInt32( (int)aValue );
}

public static void ObjectWriteNuInt8(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteInt8( (sbyte)aValue );
}

public static void ObjectWriteNuUInt8(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteUInt8( (byte)aValue );
}

public static void ObjectWriteNuInt16(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteInt16( (short)aValue );
}

public static void ObjectWriteNuUInt16(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteUInt16( (ushort)aValue );
}

public static void ObjectWriteNuInt32(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteInt32( (int)aValue );
}

public static void ObjectWriteNuUInt32(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteUInt32( (uint)aValue );
}

public static void ObjectWriteNuInt64(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteInt64( (long)aValue );
}

public static void ObjectWriteNuUInt64(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteUInt64( (ulong)aValue );
}

public static void ObjectWriteNuFloat(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteFloat( (float)aValue );
}

public static void ObjectWriteNuDouble(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteDouble( (double)aValue );
}

public static void ObjectWriteNuDecimal(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteDecimal( (decimal)aValue );
}

public static void ObjectWriteNuDateTime(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteDateTime( (DateTime)aValue );
}

public static void ObjectWriteNuGuid(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteIsNull(true);
return;
}
aSer.WriteIsNull(false);
aSer.WriteGuid( (Guid)aValue );
}

/// <summary>
/// Nullable bool packs flag and value into one byte instead of a flag byte plus a bool byte: 0 for
/// null, 1 for true, 2 for false.
/// </summary>
public static void ObjectWriteNuBool(ChunkSerializer aSer, object aValue) {
if(aValue == null) {
aSer.WriteUInt8(0);
return;
} else {
if((bool)aValue)
aSer.WriteUInt8(1);
else
aSer.WriteUInt8(2);
}
}

/// <summary>
/// Readers return the value boxed as object, so callers must unbox to the exact type that was
/// written. Each reader consumes the same width as its writer.
/// </summary>
public static object ObjectReadInt8(ChunkSerializer aSer) {
return aSer.ReadInt8();
}

public static object ObjectReadUInt8(ChunkSerializer aSer) {
return aSer.ReadUInt8();
}

public static object ObjectReadInt16(ChunkSerializer aSer) {
return aSer.ReadInt16();
}

public static object ObjectReadUInt16(ChunkSerializer aSer) {
return aSer.ReadUInt16();
}

public static object ObjectReadInt32(ChunkSerializer aSer) {
return aSer.ReadInt32();
}

public static object ObjectReadUInt32(ChunkSerializer aSer) {
return aSer.ReadUInt32();
}

public static object ObjectReadInt64(ChunkSerializer aSer) {
return aSer.ReadInt64();
}

public static object ObjectReadUInt64(ChunkSerializer aSer) {
return aSer.ReadUInt64();
}

public static object ObjectReadFloat(ChunkSerializer aSer) {
return aSer.ReadFloat();
}

public static object ObjectReadDouble(ChunkSerializer aSer) {
return aSer.ReadDouble();
}

public static object ObjectReadDecimal(ChunkSerializer aSer) {
return aSer.ReadDecimal();
}

public static object ObjectReadDateTime(ChunkSerializer aSer) {
return aSer.ReadDateTime();
}

public static object ObjectReadGuid(ChunkSerializer aSer) {
return aSer.ReadGuid();
}

public static object ObjectReadBool(ChunkSerializer aSer) {
return aSer.ReadBool();
}

/// <summary>
/// Reads the flag byte written by WriteIsNull. The value bytes follow only when that flag is
/// nonzero.
/// </summary>
public static object ObjectReadNuInt8(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadInt8();
}

public static object ObjectReadNuUInt8(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadUInt8();
}

public static object ObjectReadNuInt16(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadInt16();
}

public static object ObjectReadNuUInt16(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadUInt16();
}

public static object ObjectReadNuInt32(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadInt32();
}

public static object ObjectReadNuUInt32(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadUInt32();
}

public static object ObjectReadNuInt64(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadInt64();
}

public static object ObjectReadNuUInt64(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadUInt64();
}

public static object ObjectReadNuFloat(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadFloat();
}

public static object ObjectReadNuDouble(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadDouble();
}

public static object ObjectReadNuDecimal(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadDecimal();
}

public static object ObjectReadNuDateTime(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadDateTime();
}

public static object ObjectReadNuGuid(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadGuid();
}

/// <summary>
/// Reverses ObjectWriteNuBool, but any byte other than 0 and 1 yields false. Example: byte 1 gives
/// true, byte 2 gives false, and byte 7 also gives false.
/// </summary>
public static object ObjectReadNuBool(ChunkSerializer aSer) {
int val = aSer.ReadUInt8();
switch(val) {
case 0: return null;
case 1: return true;
default: return false;
}
}


public static object ObjectReadString(ChunkSerializer aSer) {
return aSer.ReadString();
}

/// <summary>
/// Returns a boxed int, not the enum type, so a caller that needs the enum has to convert it.
/// </summary>
public static object ObjectReadEnum32(ChunkSerializer aSer) {
return aSer.ReadInt32();
}

public static object ObjectReadNuEnum32(ChunkSerializer aSer) {
if(aSer.ReadIsNull())
return null;
return aSer.ReadInt32();
}

// Object serialization members }}}

// Read/Write members {{{ 

public sbyte ReadInt8() {
// The cursor moves before the byte is indexed, so Pos - 1 addresses the byte at the old position.
Pos++;
return (sbyte)Buffer[Pos - 1];
}

public byte ReadUInt8() {
Pos++;
return Buffer[Pos - 1];
}

public short ReadInt16() {
int startPos = Pos;
Pos += 2;
// Assembles the two bytes low byte first. Example: bytes 0x34, 0x12 give 0x1234. Bytes 0xFF, 0xFF
// give 0xFFFF, which the short cast turns into -1.
return (short)(this.Buffer[startPos] | (this.Buffer[startPos + 1] << 8));
}

public ushort ReadUInt16() {
int startPos = Pos;
Pos += 2;
return (ushort)(this.Buffer[startPos] | (this.Buffer[startPos + 1] << 8));
}

public int ReadInt32() {
int startPos = Pos;
Pos += 4;
// Low byte first. Shifting the fourth byte by 24 sets the sign bit when that byte is 0x80 or more,
// so bytes 0xFF 0xFF 0xFF 0xFF give -1.
return this.Buffer[startPos] | (this.Buffer[startPos + 1] << 8) | (this.Buffer[startPos + 2] << 16) | (this.Buffer[startPos + 3] << 24);
}

public uint ReadUInt32() {
int startPos = Pos;
Pos += 4;
// The uint casts keep the whole expression unsigned, so it returns as uint directly. A fourth byte
// of 0x80 or more gives 2147483648 and above, not a negative number.
return this.Buffer[startPos] | ((uint)this.Buffer[startPos + 1] << 8) | ((uint)this.Buffer[startPos + 2] << 16) | ((uint)this.Buffer[startPos + 3] << 24);
}

public long ReadInt64() {
int startPos = Pos;
// Fills the eight overlapping byte fields and reads the value back through Origin. This reverses
// WriteInt64, which copied the bytes out in the same offset order.
Int64ToBytesProjection dataConverter = new Int64ToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7]
};
Pos += 8;
return dataConverter.Origin;
}

public ulong ReadUInt64() {
int startPos = Pos;
Int64ToBytesProjection dataConverter = new Int64ToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7]
};
Pos += 8;
// Same bytes as ReadInt64, read through the unsigned field that shares offset zero.
return dataConverter.UOrigin;
}

public float ReadFloat() {
int startPos = Pos;
// Rebuilds the float from its four raw bytes, so negative zero and NaN payloads come back bit for
// bit as WriteFloat stored them.
FloatToBytesProjection dataConverter = new FloatToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3]
};
Pos += 4;
return dataConverter.Origin;
}

public double ReadDouble() {
int startPos = Pos;
DoubleToBytesProjection dataConverter = new DoubleToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7]
};
Pos += 8;
return dataConverter.Origin;
}

public decimal ReadDecimal() {
int startPos = Pos;
// Copies all sixteen bytes of the decimal's in-memory form, including scale and sign, so 1.0m and
// 1.00m stay distinct after a round trip.
DecimalToBytesProjection dataConverter = new DecimalToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7],
Byte8 = this.Buffer[startPos + 8],
Byte9 = this.Buffer[startPos + 9],
Byte10 = this.Buffer[startPos + 10],
Byte11 = this.Buffer[startPos + 11],
Byte12 = this.Buffer[startPos + 12],
Byte13 = this.Buffer[startPos + 13],
Byte14 = this.Buffer[startPos + 14],
Byte15 = this.Buffer[startPos + 15]
};
Pos += 16;
return dataConverter.Origin;
}

public DateTime ReadDateTime() {
int startPos = Pos;
// Restores the DateTime from the eight in-memory bytes that WriteDateTime copied, with no parsing
// or time zone conversion.
DateTimeToBytesProjection dataConverter = new DateTimeToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7]
};
Pos += 8;
return dataConverter.Origin;
}

public Guid ReadGuid() {
int startPos = Pos;
// Uses the Guid's in-memory struct layout, read back exactly as WriteGuid copied it.
GuidToBytesProjection dataConverter = new GuidToBytesProjection() {
Byte0 = this.Buffer[startPos],
Byte1 = this.Buffer[startPos + 1],
Byte2 = this.Buffer[startPos + 2],
Byte3 = this.Buffer[startPos + 3],
Byte4 = this.Buffer[startPos + 4],
Byte5 = this.Buffer[startPos + 5],
Byte6 = this.Buffer[startPos + 6],
Byte7 = this.Buffer[startPos + 7],
Byte8 = this.Buffer[startPos + 8],
Byte9 = this.Buffer[startPos + 9],
Byte10 = this.Buffer[startPos + 10],
Byte11 = this.Buffer[startPos + 11],
Byte12 = this.Buffer[startPos + 12],
Byte13 = this.Buffer[startPos + 13],
Byte14 = this.Buffer[startPos + 14],
Byte15 = this.Buffer[startPos + 15]
};
Pos += 16;
return dataConverter.Origin;
}

/// <summary>
/// Any nonzero byte is true, so the 2 that ObjectWriteNuBool uses for false would read as true
/// here. The plain and nullable bool encodings cannot be mixed.
/// </summary>
public bool ReadBool() {
Pos++;
return Buffer[Pos - 1] != 0;
}

/// <summary>
/// Byte 0 means null, matching WriteIsNull.
/// </summary>
public bool ReadIsNull() {
Pos++;
return Buffer[Pos - 1] == 0;
}

public string ReadString() {
// The prefix is the UTF-8 byte count plus one, which frees 0 for null and 1 for the empty string.
int length = Read7BitEncodedInt();
if(length == 0)
return null;
if(length == 1)
return "";
// Example: prefix 4 means 3 bytes. Pos moves past them first, and GetString decodes from Pos - 3.
length--;
Pos += length;
return Utf8.GetString(Buffer, Pos - length, length);
}

/// <summary>
/// Base-128, lowest group first: each byte carries seven bits, and a set high bit means another
/// byte follows. Example: bytes 0xAC 0x02 give 0x2C | (2 &lt;&lt; 7) = 44 + 256 = 300.
/// </summary>
public int Read7BitEncodedInt() {    
int ret = 0;
int shift = 0;
byte b;
do {
// A continuation bit still set after the fifth byte cannot belong to a valid 32-bit value. Reading
// stops with FormatException before a sixth byte is taken.
if(shift == 5 * 7)  // 5 bytes max per Int32, shift += 7
throw new FormatException("Ошибка десериализации.");
b = Buffer[Pos];
Pos++;
// At shift 28, only the low four bits of the fifth byte fit in the int; its higher bits are
// shifted out and dropped.
ret |= (b & 0x7f) << shift;
shift += 7;
} while((b & 0x80) != 0);
return ret;
}

/// <summary>
/// Every writer follows one pattern. In Imitate mode only Pos moves, by the same width the real
/// store uses, so the counted size matches the later write exactly.
/// </summary>
public void WriteInt8(sbyte aValue) {
if(Imitate) {
Pos++;
return;
}
Buffer[Pos] = (byte)aValue;
Pos++;
}

public void WriteUInt8(byte aValue) {
if(Imitate) {
Pos++;
return;
}
Buffer[Pos] = aValue;
Pos++;
}

public void WriteInt16(short aValue) {
if(Imitate) {
Pos += 2;
return;
}
Buffer[Pos] = (byte)aValue;
// Stores the low byte first, in the order ReadInt16 reassembles.
Buffer[Pos + 1] = (byte)(aValue >> 8);
Pos += 2;
}

public void WriteUInt16(ushort aValue) {
if(Imitate) {
Pos += 2;
return;
}
Buffer[Pos] = (byte)aValue;
Buffer[Pos + 1] = (byte)(aValue >> 8);
Pos += 2;
}

/// <summary>
/// Explicit layout puts Origin, UOrigin and each ByteN at fixed offsets in the same storage.
/// Assigning the value and then reading ByteN yields its Nth in-memory byte, with no unsafe code
/// and no array allocation.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct Int16ToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public short Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public ushort UOrigin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct Int32ToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public int Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public uint UOrigin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
}

public void WriteInt32(int aValue) {
if(Imitate) {
Pos += 4;
return;
}
// Copies the four in-memory bytes of aValue in offset order 0 to 3.
Int32ToBytesProjection dataConverter = new Int32ToBytesProjection() {
Origin = aValue
};

Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Pos += 4;
}

public void WriteUInt32(uint aValue) {
if(Imitate) {
Pos += 4;
return;
}
// UOrigin shares offset zero with Origin, so an unsigned value yields the same four bytes as a
// signed value with the same bit pattern.
Int32ToBytesProjection dataConverter = new Int32ToBytesProjection() {
UOrigin = aValue
};

Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Pos += 4;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct Int64ToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public long Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public ulong UOrigin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
[System.Runtime.InteropServices.FieldOffset(4)]
public byte Byte4;
[System.Runtime.InteropServices.FieldOffset(5)]
public byte Byte5;
[System.Runtime.InteropServices.FieldOffset(6)]
public byte Byte6;
[System.Runtime.InteropServices.FieldOffset(7)]
public byte Byte7;
}

public void WriteInt64(long aValue) {
if(Imitate) {
Pos += 8;
return;
}
// Eight bytes in offset order. ReadInt64 and ReadUInt64 reassemble them through the same
// projection.
Int64ToBytesProjection dataConverter = new Int64ToBytesProjection() {
Origin = aValue
};

Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Pos += 8;
}

public void WriteUInt64(ulong aValue) {
if(Imitate) {
Pos += 8;
return;
}
Int64ToBytesProjection dataConverter = new Int64ToBytesProjection() {
UOrigin = aValue
};
Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Pos += 8;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct FloatToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public float Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
}

public void WriteFloat(float aValue) {
if(Imitate) {
Pos += 4;
return;
}
// Copies the float's raw bits with no numeric conversion, so ReadFloat restores the identical
// value.
FloatToBytesProjection dataConverter = new FloatToBytesProjection() {
Origin = aValue
};

Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;

Pos += 4;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct DoubleToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public double Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
[System.Runtime.InteropServices.FieldOffset(4)]
public byte Byte4;
[System.Runtime.InteropServices.FieldOffset(5)]
public byte Byte5;
[System.Runtime.InteropServices.FieldOffset(6)]
public byte Byte6;
[System.Runtime.InteropServices.FieldOffset(7)]
public byte Byte7;
}

public void WriteDouble(double aValue) {
if(Imitate) {
Pos += 8;
return;
}
DoubleToBytesProjection dataConverter = new DoubleToBytesProjection() {
Origin = aValue
};
Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Pos += 8;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct DecimalToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public decimal Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
[System.Runtime.InteropServices.FieldOffset(4)]
public byte Byte4;
[System.Runtime.InteropServices.FieldOffset(5)]
public byte Byte5;
[System.Runtime.InteropServices.FieldOffset(6)]
public byte Byte6;
[System.Runtime.InteropServices.FieldOffset(7)]
public byte Byte7;
[System.Runtime.InteropServices.FieldOffset(8)]
public byte Byte8;
[System.Runtime.InteropServices.FieldOffset(9)]
public byte Byte9;
[System.Runtime.InteropServices.FieldOffset(10)]
public byte Byte10;
[System.Runtime.InteropServices.FieldOffset(11)]
public byte Byte11;
[System.Runtime.InteropServices.FieldOffset(12)]
public byte Byte12;
[System.Runtime.InteropServices.FieldOffset(13)]
public byte Byte13;
[System.Runtime.InteropServices.FieldOffset(14)]
public byte Byte14;
[System.Runtime.InteropServices.FieldOffset(15)]
public byte Byte15;
}

public void WriteDecimal(decimal aValue) {
if(Imitate) {
Pos += 16;
return;
}
// Copies the full sixteen-byte representation. In Imitate mode the same width of 16 is counted.
DecimalToBytesProjection dataConverter = new DecimalToBytesProjection() {
Origin = aValue
};
Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Buffer[Pos + 8] = dataConverter.Byte8;
Buffer[Pos + 9] = dataConverter.Byte9;
Buffer[Pos + 10] = dataConverter.Byte10;
Buffer[Pos + 11] = dataConverter.Byte11;
Buffer[Pos + 12] = dataConverter.Byte12;
Buffer[Pos + 13] = dataConverter.Byte13;
Buffer[Pos + 14] = dataConverter.Byte14;
Buffer[Pos + 15] = dataConverter.Byte15;
Pos += 16;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct GuidToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public Guid Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
[System.Runtime.InteropServices.FieldOffset(4)]
public byte Byte4;
[System.Runtime.InteropServices.FieldOffset(5)]
public byte Byte5;
[System.Runtime.InteropServices.FieldOffset(6)]
public byte Byte6;
[System.Runtime.InteropServices.FieldOffset(7)]
public byte Byte7;
[System.Runtime.InteropServices.FieldOffset(8)]
public byte Byte8;
[System.Runtime.InteropServices.FieldOffset(9)]
public byte Byte9;
[System.Runtime.InteropServices.FieldOffset(10)]
public byte Byte10;
[System.Runtime.InteropServices.FieldOffset(11)]
public byte Byte11;
[System.Runtime.InteropServices.FieldOffset(12)]
public byte Byte12;
[System.Runtime.InteropServices.FieldOffset(13)]
public byte Byte13;
[System.Runtime.InteropServices.FieldOffset(14)]
public byte Byte14;
[System.Runtime.InteropServices.FieldOffset(15)]
public byte Byte15;
}

public void WriteGuid(Guid aValue) {
if(Imitate) {
Pos += 16;
return;
}
GuidToBytesProjection dataConverter = new GuidToBytesProjection() {
Origin = aValue
};
Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Buffer[Pos + 8] = dataConverter.Byte8;
Buffer[Pos + 9] = dataConverter.Byte9;
Buffer[Pos + 10] = dataConverter.Byte10;
Buffer[Pos + 11] = dataConverter.Byte11;
Buffer[Pos + 12] = dataConverter.Byte12;
Buffer[Pos + 13] = dataConverter.Byte13;
Buffer[Pos + 14] = dataConverter.Byte14;
Buffer[Pos + 15] = dataConverter.Byte15;
Pos += 16;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
private struct DateTimeToBytesProjection {
[System.Runtime.InteropServices.FieldOffset(0)]
public DateTime Origin;
[System.Runtime.InteropServices.FieldOffset(0)]
public byte Byte0;
[System.Runtime.InteropServices.FieldOffset(1)]
public byte Byte1;
[System.Runtime.InteropServices.FieldOffset(2)]
public byte Byte2;
[System.Runtime.InteropServices.FieldOffset(3)]
public byte Byte3;
[System.Runtime.InteropServices.FieldOffset(4)]
public byte Byte4;
[System.Runtime.InteropServices.FieldOffset(5)]
public byte Byte5;
[System.Runtime.InteropServices.FieldOffset(6)]
public byte Byte6;
[System.Runtime.InteropServices.FieldOffset(7)]
public byte Byte7;
}

public void WriteDateTime(DateTime aValue) {
if(Imitate) {
Pos += 8;
return;
}
// Stores only the eight bytes of the struct; no time zone conversion or text formatting takes
// place.
DateTimeToBytesProjection dataConverter = new DateTimeToBytesProjection() {
Origin = aValue
};
Buffer[Pos] = dataConverter.Byte0;
Buffer[Pos + 1] = dataConverter.Byte1;
Buffer[Pos + 2] = dataConverter.Byte2;
Buffer[Pos + 3] = dataConverter.Byte3;
Buffer[Pos + 4] = dataConverter.Byte4;
Buffer[Pos + 5] = dataConverter.Byte5;
Buffer[Pos + 6] = dataConverter.Byte6;
Buffer[Pos + 7] = dataConverter.Byte7;
Pos += 8;
}

public void WriteBool(bool aValue) {
if(Imitate) {
Pos++;
return;
}
// 1 for true and 0 for false.
Buffer[Pos] = aValue ? (byte)1: (byte)0;
Pos++;
}

public void WriteIsNull(bool aIsNull) {
if(Imitate) {
Pos++;
return;
}
// The sense is inverted: 0 marks null and 1 marks a value, matching ReadIsNull and the nullable
// bool byte, where 0 also means null.
Buffer[Pos] = aIsNull ? (byte)0: (byte)1;
Pos++;
}

/// <summary>
/// The prefix alone separates null from empty, and neither case writes any text bytes.
/// </summary>
public void WriteString(string aValue) {
if(aValue == null) {
Write7BitEncodedInt(0);
return;
}
if(aValue.Length == 0) {
Write7BitEncodedInt(1);
return;
}
// The prefix counts encoded bytes, not characters. Example: the string "é" has Length 1 but needs
// 2 UTF-8 bytes, so the prefix is 3 and the string takes 3 bytes overall.
int length = Utf8.GetByteCount(aValue);
Write7BitEncodedInt(length + 1);
// The byte count is computed even in Imitate mode, so the size pass counts exactly the bytes the
// write pass will store.
if(Imitate) {
 Pos += length;
 return;
}
// Encodes straight into Buffer at Pos, which must already have length bytes free from there on.
Utf8.GetBytes(aValue, 0, aValue.Length, Buffer, Pos);
Pos += length;
}

/// <summary>
/// Same format as Read7BitEncodedInt: low seven bits first, with the high bit set on every byte
/// except the last.
/// </summary>
public void Write7BitEncodedInt(int aValue) {
// Working on the value as uint makes negatives encode in full. Example: -1 becomes 0xFFFFFFFF and
// takes five bytes, which Read7BitEncodedInt turns back into -1.
uint cur = (uint)aValue;
while(cur >= 128) {
// Both stores are skipped in Imitate mode while Pos still advances per byte, so the size pass
// counts the exact prefix length. Example: 300 writes 0xAC, then 0x02, advancing Pos by 2.
if(!Imitate)
Buffer[Pos] = (byte)(cur | 128);
Pos++;
cur >>= 7;
}
if(!Imitate)
Buffer[Pos] = (byte)cur;
Pos++;
}

// Read/Write members }}}
}

} // namespace DrasaVex.CoreLib.Data.Internal
