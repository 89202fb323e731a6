using System;
namespace DrasaVex.CoreLib.Meta
{
	/// <summary>
	/// Immutable description of a type, where DenullType and DenullStdType describe the underlying
	/// type of a Nullable, as the names suggest; every flag is taken as given by the caller, and
	/// none is worked out here.
	/// </summary>
	public class GenericTypeInfoBase
    {
        public readonly Type Type;
        public readonly Type DenullType;
        public readonly EnStdType StdType;
        public readonly EnStdType DenullStdType;
        public readonly bool IsValueType;
        public readonly bool IsNullableType;
        public readonly bool IsReferenceType;
        public readonly bool IsIntegerType;
        public readonly bool IsIntegralType;
        public readonly bool IsUnsignedType;
        public readonly bool IsFloatType;
        public readonly bool IsEnumType;
        public readonly bool IsBool;
        public readonly bool IsDecimal;
        public readonly bool IsNumbericType;
        public readonly bool IsString;
        public readonly bool IsDateTime;
        public readonly bool IsGuid;
        public readonly int Size;

        public GenericTypeInfoBase(Type aType, Type aDenullType, EnStdType aStdType, EnStdType aDenullStdType, bool aIsValueType, bool aIsNullableType
            , bool aIsReferenceType, bool aIsIntegerType, bool aIsIntegralType, bool aIsUnsignedType, bool aIsFloatType, bool aIsEnumType, bool aIsBool
            , bool aIsDecimal, bool aIsNumbericType, bool aIsString, bool aIsDateTime, bool aIsGuid, int aSize)
        {
            Type = aType;
            DenullType = aDenullType;
            StdType = aStdType;
            DenullStdType = aDenullStdType;
            IsValueType = aIsValueType;
            IsNullableType = aIsNullableType;
            IsReferenceType = aIsReferenceType;
            IsIntegerType = aIsIntegerType;
            IsIntegralType = aIsIntegralType;
            IsUnsignedType = aIsUnsignedType;
            IsFloatType = aIsFloatType;
            IsEnumType = aIsEnumType;
            IsBool = aIsBool;
            IsDecimal = aIsDecimal;
            IsNumbericType = aIsNumbericType;
            IsString = aIsString;
            IsDateTime = aIsDateTime;
            IsGuid = aIsGuid;
            Size = aSize;
        }
    }

}
