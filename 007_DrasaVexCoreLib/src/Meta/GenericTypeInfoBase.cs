/*
 * Plain record of facts about one type, held entirely in public mutable fields. The parameter
 * constructor copies nineteen of its fields. The remaining four (the enum's underlying type and
 * its standard type, TypeName and CanBeNull) keep their defaults until assigned separately, for
 * example with an object initializer.
 */
using System;
namespace DrasaVex.CoreLib.Meta
{
	/// <summary>
	/// Description of a type, where DenullType and DenullStdType describe the underlying
	/// type of a Nullable, as the names suggest; every flag is taken as given by the caller (the
	/// constructor or an initializer), and none is worked out here.
	/// </summary>
	public class GenericTypeInfoBase
    {
        public Type Type;
        public Type DenullType;
        public EnStdType StdType;
        public EnStdType DenullStdType;
        public bool IsValueType;
        public bool IsNullableType;
        public bool IsReferenceType;
        public bool IsIntegerType;
        public bool IsIntegralType;
        public bool IsUnsignedType;
        public bool IsFloatType;
        public bool IsEnumType;
        public bool IsBool;
        public bool IsDecimal;
        public bool IsNumbericType;
        public bool IsString;
        public bool IsDateTime;
        public bool IsGuid;
        public int Size;
        public Type EnumUndelyingType;
        public EnStdType EnumUndelyingStdType;
        public string TypeName;
        public bool CanBeNull;

        /// <summary>
        /// Leaves every field at its default: null types, false flags, zero Size, and the zero
        /// value for the EnStdType fields.
        /// </summary>
        public GenericTypeInfoBase() { }

        /// <summary>
        /// Arguments map one to one, in order, onto the fields of the same names. Swapping two
        /// adjacent bool arguments still compiles, so passing them by name guards against silent
        /// mix-ups.
        /// </summary>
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
