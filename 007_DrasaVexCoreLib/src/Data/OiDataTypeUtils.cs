/*
 * Maps a CLR Type to the matching OiDataType member by exact Type equality, testing the common
 * types first. Nullable value types map to their Nu members, and anything unmatched, including a
 * null aType, yields OiDataType.None.
 */
using System;

namespace DrasaVex.CoreLib.Data
{
	internal static class OiDataTypeUtils
	{
		public static OiDataType GetDataType(Type aType)
		{
			if (aType == typeof(String))          return OiDataType.String;
			if (aType == typeof(Int32))           return OiDataType.Int32;
			if (aType == typeof(Double))          return OiDataType.Double;
			if (aType == typeof(Decimal))         return OiDataType.Decimal;
			if (aType == typeof(DateTime))        return OiDataType.DateTime;
			if (aType == typeof(Guid))            return OiDataType.Guid;
			if (aType == typeof(Boolean))         return OiDataType.Bool;

			// Nullable<T> is its own Type, so Int32? never matches typeof(Int32) above and needs
			// its own test.
			if (aType == typeof(Int32?))          return OiDataType.NuInt32;
			if (aType == typeof(Double?))         return OiDataType.NuDouble;
			if (aType == typeof(DateTime?))       return OiDataType.NuDateTime;
			if (aType == typeof(Guid?))           return OiDataType.NuGuid;
			if (aType == typeof(Boolean?))        return OiDataType.NuBool;
			if (aType == typeof(Decimal?))        return OiDataType.NuDecimal;

			if (aType == typeof(UInt32))          return OiDataType.UInt32;
			if (aType == typeof(Int64))           return OiDataType.Int64;
			if (aType == typeof(UInt64))          return OiDataType.UInt64;
			if (aType == typeof(Byte))            return OiDataType.UInt8;
			if (aType == typeof(SByte))           return OiDataType.Int8;
			if (aType == typeof(Int16))           return OiDataType.Int16;
			if (aType == typeof(UInt16))          return OiDataType.UInt16;
			// Only exactly Byte[] matches; other array types fall through to None.
			if (aType == typeof(Byte[]))          return OiDataType.ByteArray;
			if (aType == typeof(Single))          return OiDataType.Float;
			if (aType == typeof(Char))            return OiDataType.Char;
			
			if (aType == typeof(UInt32?))         return OiDataType.NuUInt32;
			if (aType == typeof(Int64?))          return OiDataType.NuInt64;
			if (aType == typeof(UInt64?))         return OiDataType.NuUInt64;
			if (aType == typeof(Byte?))           return OiDataType.NuUInt8;
			if (aType == typeof(SByte?))          return OiDataType.NuInt8;
			if (aType == typeof(Int16?))          return OiDataType.NuInt16;
			if (aType == typeof(UInt16?))         return OiDataType.NuUInt16;
			if (aType == typeof(Single?))         return OiDataType.NuFloat;
			if (aType == typeof(Char?))           return OiDataType.NuChar;
			
			// Reached for enums, Object, other arrays and any type not listed above, so callers
			// must handle None.
			return OiDataType.None;
		}
	}
}
