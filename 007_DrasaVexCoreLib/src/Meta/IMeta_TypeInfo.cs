/*
 * Numbers the standard scalar kinds a type can map to, and declares a read-only type description
 * built on them. Codes 2–16 are plain value types, 17–31 their nullable forms, 32–47 enums by
 * underlying integer, and 48 is String.
 */
using System;

namespace DrasaVex.CoreLib.Meta
{
	public enum EnStdType
	{
		None = 0,
		Unknown = 1,

		Int32 = 2,
		Int64 = 3,
		Int16 = 4,
		Int8 = 5,
		UInt32 = 6,
		UInt64 = 7,
		UInt16 = 8,
		UInt8 = 9,
		Double = 10,
		Single = 11,
		/// <summary>
		/// Float has the same value as Single, so a switch can list only one of the two.
		/// </summary>
		Float = Single,
		Decimal = 12,
		Char = 13,
		Bool = 14,
		Guid = 15,
		DateTime = 16,

		/// <summary>
		/// Each nullable code is its plain code plus 15, which the trailing comments show, e.g.
		/// NuInt32 17 = Int32 2 + 15; NuEnum codes are Enum codes plus 8.
		/// </summary>
		NuInt32 = 17, // 2
		NuInt64 = 18, // 3
		NuInt16 = 19, // 4
		NuInt8 = 20, // 5
		NuUInt32 = 21, // 6
		NuUInt64 = 22, // 7
		NuUInt16 = 23, // 8
		NuUInt8 = 24, // 9
		NuDouble = 25, // 10
		NuSingle = 26, // 11
		NuDecimal = 27, // 12
		NuChar = 28, // 13
		NuBool = 29, // 14
		NuGuid = 30, // 15
		NuDateTime = 31, // 16

		//C Enum-ы
		// 32 - 39
		EnumInt32 = 32,
		EnumInt64 = 33,
		EnumInt16 = 34,
		EnumInt8 = 35,
		EnumUInt32 = 36,
		EnumUInt64 = 37,
		EnumUInt16 = 38,
		EnumUInt8 = 39,
		// 40 - 47
		NuEnumInt32 = 40,
		NuEnumInt64 = 41,
		NuEnumInt16 = 42,
		NuEnumInt8 = 43,
		NuEnumUInt32 = 44,
		NuEnumUInt64 = 45,
		NuEnumUInt16 = 46,
		NuEnumUInt8 = 47,

		//D String
		String = 48,
	}

	public interface IGenericTypeInfo
	{
		Type Type { get; }
		Type DenullType { get; }
		EnStdType StdType { get; }
		EnStdType DenullStdType { get; }

		bool IsValueType { get; }
		bool IsNullableType { get; }
		bool IsReferenceType { get; }
		bool IsIntegerType { get; }
		bool IsIntegralType { get; }
		bool IsUnsignedType { get; }
		bool IsFloatType { get; }
		bool IsEnumType { get; }
		bool IsBool { get; }
		bool IsDecimal { get; }
		bool IsNumbericType { get; }
		bool IsString { get; }
		bool IsDateTime { get; }
		bool IsGuid { get; }
		int Size { get; }
	}
}
