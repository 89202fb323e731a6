/*
 * Derives the cached traits and comparison delegates of TypeStuff<T> for one closed T, all
 * starting from the StdType that TypeStuff.GetStdType returns. The first half unwraps Nullable and
 * enum layers into DenullType and EnumUndelyingType, sets one group of category flags, a byte Size
 * and the DefaultValue/Empty pair, and then copies them into BaseInfo. The second half switches on
 * StdType again. It fills the seven comparers of each of the plain, _Denulled and _LeastNull
 * families, plus four unary checks. These come from ConcreteTypes_* method groups, from
 * EmittedNullableUtils builders closed over the unwrapped primitive, from the framework comparer,
 * from small lambdas, or from the Cannot* fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DrasaVex.CoreLib.Meta.Internal;

namespace DrasaVex.CoreLib.Meta
{
    public partial class TypeStuff<T>: IGenericTypeInfo
    {
        /// <summary>
        /// Runs once per closed T, the first time TypeStuff&lt;T&gt; is touched. It fills every
        /// static trait first and then every functor, so later calls read cached values and never
        /// reflect over T again.
        /// </summary>
        static TypeStuff()
        {
            // Set first because every later step reads it. For T = int? it holds Nullable<int>;
            // the unwrapped int only appears in DenullType below.
            Type = typeof(T);
            // StdType keeps the nullable and enum distinction, for example NuInt32 versus Int32,
            // and both switches below depend on it.
            StdType = TypeStuff.GetStdType(Type);
            // Type.Name carries neither namespace nor type arguments, so int?, long? and every
            // other Nullable<X> share the TypeName "Nullable`1". It cannot serve as a key that
            // tells such types apart.
            TypeName = Type.Name;
            // Nullable<X> is a struct, so IsValueType is true for int? as well as for int.
            // CanBeNull further down therefore has to add IsNullableType to see that int? can hold
            // null.
            IsValueType = Type.IsValueType;
            // This is the opposite of IsValueType, so exactly one of the two is true for any T,
            // and int? counts as a value type here.
            IsReferenceType = !IsValueType;
            // This returns null for anything that is not Nullable<X>, including reference types.
            // That null is how the branch below tells plain types from nullable ones.
            DenullType = Nullable.GetUnderlyingType(Type);
            // Worked cases: for int, string or an enum E the lookup gave null, so this branch runs
            // with DenullType = Type. For int? or E? the else branch runs with DenullType = int or
            // E.
            if (DenullType == null)
            {
                DenullType = Type;
                // Nothing is unwrapped in this branch, so GetStdType is called on the same Type
                // that StdType came from.
                DenullStdType = TypeStuff.GetStdType(DenullType);
                IsNullableType = false;
            }
            else
            {
                // For Nullable<X>, DenullStdType is X's std type. The Size switch below reads it,
                // so a nullable non-enum type gets the same Size as X.
                DenullStdType = TypeStuff.GetStdType(DenullType);
                // Only the Nullable<X> branch sets this flag. string takes the first branch and
                // keeps false even though it can hold null; CanBeNull covers that case.
                IsNullableType = true;
            }
            // Worked values: int gives false, enum E gives false, int? gives true, E? gives true,
            // string gives true and any other class gives true. The Empty block below runs only
            // when this is true.
            CanBeNull = !IsValueType || IsNullableType;
            // Type.IsEnum is false for Nullable<E>, so DenullType is checked too. Both E and E?
            // then count as enum types.
            IsEnumType = Type.IsEnum || DenullType.IsEnum;
            // Example: for E? where E is declared ': byte', DenullType is E, so this branch runs.
            // EnumUndelyingType becomes byte, and EnumUndelyingStdType becomes the std type of
            // byte, UInt8, the label under which byte is handled in the functor switch.
            if (IsEnumType)
            {
                // DenullType is used here because Enum.GetUnderlyingType needs the enum itself,
                // not Nullable<E>.
                EnumUndelyingType = Enum.GetUnderlyingType(DenullType);
                EnumUndelyingStdType = TypeStuff.GetStdType(EnumUndelyingType);
            }
            else
            {
                // For non-enum types this field holds DenullType, so readers can always use it as
                // "the type values are stored as". Its std type stays None.
                EnumUndelyingType = DenullType;
                // None stands for 'not an enum', so for int, int? or string this std type is None
                // while EnumUndelyingType still holds int, int or string. A test for enums has to
                // read IsEnumType, not the type in this field.
                EnumUndelyingStdType = EnStdType.None;
            }

            // All type flags are cleared first. The switch below then sets only the group that
            // matches, and no flag from an earlier path can leak through.
            IsString = false;
            IsDateTime = false;
            IsBool = false;
            IsGuid = false;
            IsDecimal = false;
            IsFloatType = false;
            IsIntegerType = false;
            IsUnsignedType = false;

            // Enum and nullable std types map to the same numeric flags as their underlying
            // integers. For example, E? with an int base sets only IsIntegerType.
            switch (StdType)
            {
                // Worked example: long, long?, an enum declared ': long' and its nullable form all
                // enter here and leave with IsIntegerType alone. IsUnsignedType keeps the false it
                // was reset to.
                case EnStdType.Int32:
                case EnStdType.Int64:
                case EnStdType.Int16:
                case EnStdType.Int8:
                case EnStdType.NuInt32:
                case EnStdType.NuInt64:
                case EnStdType.NuInt16:
                case EnStdType.NuInt8:
                // From here on, an enum and its nullable form get exactly the flags of their base
                // integer. Among the type flags, only IsEnumType, set earlier, tells E apart from
                // int.
                case EnStdType.EnumInt32:
                case EnStdType.EnumInt64:
                case EnStdType.EnumInt16:
                case EnStdType.EnumInt8:
                case EnStdType.NuEnumInt32:
                case EnStdType.NuEnumInt64:
                case EnStdType.NuEnumInt16:
                case EnStdType.NuEnumInt8:
                    // Core signed integral number
                    IsIntegerType = true;
                    break;
                // For byte, uint? or an enum declared ': ushort', both IsIntegerType and
                // IsUnsignedType come out true, so a signed/unsigned split has to read
                // IsUnsignedType as well.
                case EnStdType.UInt32:
                case EnStdType.UInt64:
                case EnStdType.UInt16:
                case EnStdType.UInt8:
                case EnStdType.NuUInt32:
                case EnStdType.NuUInt64:
                case EnStdType.NuUInt16:
                case EnStdType.NuUInt8:
                // Unsigned-based enums, such as one declared ': byte', also get the unsigned flag
                // here.
                case EnStdType.EnumUInt32:
                case EnStdType.EnumUInt64:
                case EnStdType.EnumUInt16:
                case EnStdType.EnumUInt8:
                case EnStdType.NuEnumUInt32:
                case EnStdType.NuEnumUInt64:
                case EnStdType.NuEnumUInt16:
                case EnStdType.NuEnumUInt8:
                    // Core unsigned integral number
                    IsIntegerType = true;
                    IsUnsignedType = true;
                    break;
                // Only double, float and their nullable forms set IsFloatType. decimal takes the
                // next label, so IsFloatType is false for decimal, and a test for any fractional
                // type must also read IsDecimal.
                case EnStdType.Double:
                case EnStdType.Single:
                case EnStdType.NuDouble:
                case EnStdType.NuSingle:
                    // Core float number
                    IsFloatType = true;
                    break;
                case EnStdType.Decimal:
                case EnStdType.NuDecimal:
                    IsDecimal = true;
                    break;
                // This label is the only one that sets IsString. It has no nullable partner
                // because string is a reference type.
                case EnStdType.String:
                    IsString = true;
                    break;
                // DateTime and DateTime? set IsDateTime and none of the numeric flags, so
                // IsNumbericType below stays false for them. The same holds for Guid and Guid? on
                // the next label.
                case EnStdType.DateTime:
                case EnStdType.NuDateTime:
                    IsDateTime = true;
                    break;
                case EnStdType.Guid:
                case EnStdType.NuGuid:
                    IsGuid = true;
                    break;
                // bool and bool? set IsBool, which alone makes IsNumbericType true below, while
                // IsIntegerType and IsIntegralType stay false. Char and NuChar have no label in
                // this switch, so all eight flags stay false for them here.
                case EnStdType.Bool:
                case EnStdType.NuBool:
                    IsBool = true;
                    break;
            }
            // char counts as integral but not as an integer type, so IsIntegerType stays false for
            // char and char?.
            IsIntegralType = IsIntegerType || StdType == EnStdType.Char || StdType == EnStdType.NuChar;
            // bool and every enum are also treated as numeric here, even though the switch above
            // gave enums only the integer flags.
            IsNumbericType = IsIntegerType || IsIntegralType || IsFloatType || IsDecimal || IsBool || IsEnumType;
            // Holds the std type whose byte width is wanted. For int? this is Int32, so Size
            // becomes 4. For E? where E is declared ': short', it is the std type of short, so
            // Size becomes 2.
            EnStdType enumType;
            if (IsEnumType)
            {
                // For enums, the size comes from the underlying integer type. For example, an enum
                // declared as ": short" gets Size 2, and a nullable enum gets the same value
                // because DenullType has already been unwrapped.
                enumType = TypeStuff.GetStdType(Enum.GetUnderlyingType(DenullType));
            }
            else
            {
                // For string, DenullStdType is String, which has no label below, so Size stays 0.
                // DateTime? gives DateTime and Size 8.
                enumType = DenullStdType;
            }
            // Size stays 0 for any std type not listed below, such as String.
            Size = 0;
            // Every label here is a plain std type, because enumType was taken from an unwrapped
            // type. A Nu* or Enum* value would fall through and leave Size at 0.
            switch (enumType)
            {
                // The integer widths equal C# sizeof: int and uint 4, long and ulong 8, short and
                // ushort 2, sbyte and byte 1.
                case EnStdType.Int32: Size = 4; break;
                case EnStdType.UInt32: Size = 4; break;
                case EnStdType.Int64: Size = 8; break;
                case EnStdType.UInt64: Size = 8; break;
                case EnStdType.Int16: Size = 2; break;
                case EnStdType.UInt16: Size = 2; break;
                case EnStdType.Int8: Size = 1; break;
                case EnStdType.UInt8: Size = 1; break;
                // decimal is 16 bytes, double 8 and float 4, the same values sizeof gives for
                // them.
                case EnStdType.Decimal: Size = 16; break;
                case EnStdType.Double: Size = 8; break;
                case EnStdType.Single: Size = 4; break;
                // char is one UTF-16 code unit, so 2 bytes, and bool counts as 1 byte, which is
                // what sizeof(bool) gives.
                case EnStdType.Char: Size = 2; break;
                case EnStdType.Bool: Size = 1; break;
                case EnStdType.Guid: Size = 32; break;
                // DateTime is a struct over a single 64-bit field, so 8 bytes.
                case EnStdType.DateTime: Size = 8; break;
            }

            // Empty starts as default(T): null for reference and nullable types, and the zero
            // value for other structs.
            T defaultV = default(T);
            // DefaultValue stays default(T) for every T, even where Empty is replaced below. For
            // string the two differ as null and "", and for int? as null and 0.
            DefaultValue = defaultV;
            // Non-nullable enums keep default(T), which is the zero member, as their Empty.
            Empty = DefaultValue;
            // Because enum values is cannot be empty - so no setting for it.
            if (CanBeNull)
            {
                // A nullable value type gets a non-null Empty. For int?, Empty becomes a boxed 0
                // converted back to int?, not null, so "empty" and "null" stay distinct.
                if (IsNullableType)
                {
                    // Nullable<X> only accepts a struct X, so this test holds whenever
                    // IsNullableType is true. For E? the result is (E)0 even when E declares no
                    // member with value 0, and for Guid? it is Guid.Empty.
                    if (DenullType.IsValueType)
                    {
                        // Activator.CreateInstance on a value type yields its zero-filled default,
                        // for example 0, false or DateTime.MinValue.
                        Empty = (T)Activator.CreateInstance(DenullType);
                    }
                }
                else
                {
                    // Of the reference types, only string gets a non-null Empty. Every other class
                    // keeps null as its empty value.
                    if (IsString)
                    {
                        // The cast goes through object because C# allows no direct cast from
                        // string to a type parameter. T is string on this path, so the cast
                        // succeeds at run time.
                        Empty = (T)(object)string.Empty;
                    }
                }
            }

            // The shared info record is built only after every flag and Size above is final,
            // because it takes copies of these values at this point.
            BaseInfo = new GenericTypeInfoBase(
              Type, DenullType, StdType, DenullStdType,
              IsValueType, IsNullableType, IsReferenceType,
              IsIntegerType, IsIntegralType, IsUnsignedType, IsFloatType, IsEnumType,
              IsBool, IsDecimal, IsNumbericType,
              IsString, IsDateTime, IsGuid, Size);

            // Picks the functor set from StdType. Each case must assign all seven comparers in the
            // plain, _Denulled and _LeastNull families, plus IsNullOrEmpty, IsNull, IsEmpty and
            // Denull, so that none of these fields is left null for the branch taken.
            switch (StdType)
            {
                // T is exactly int here, because int? and int-based enums have labels of their
                // own. Each ConcreteTypes_Int32 method group is bound through the <int> type
                // argument. The nullable label reuses this class only for its *_Nullable unary
                // overloads and builds its comparers elsewhere.
                case EnStdType.Int32:
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.Less, ref Less);
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.Great, ref Great);
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.LessEqual, ref LessEqual);
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.Equal, ref Equal);
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.NonEqual, ref NonEqual);
                    // Compare for plain int comes from the same ConcreteTypes_Int32 class as the
                    // six bool tests. The nullable labels below take Compare from the framework
                    // comparer or from a LeastNull builder instead.
                    SetBinaryFunctor<int>(ConcreteTypes_Int32.Compare, ref Compare);
                    // A non-nullable value type can never hold null, so the Denulled and LeastNull
                    // variants alias the plain delegates. This line must stay after the
                    // SetBinaryFunctor calls above, otherwise it would copy unset fields.
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    // As above: with no null possible, "null is least" orders values the same way
                    // as the plain comparers.
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    // The four unary checks of a non-nullable primitive use the plain
                    // ConcreteTypes_Int32 overloads, whereas NuInt32 uses IsNull_Nullable,
                    // IsEmpty_Nullable and Denull_Nullable.
                    SetUnaryFunctor<int>(ConcreteTypes_Int32.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<int>(ConcreteTypes_Int32.IsNull, ref IsNull);
                    SetUnaryFunctor<int>(ConcreteTypes_Int32.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<int>(ConcreteTypes_Int32.Denull, ref Denull);
                    break;
                // T is long, and every helper comes from ConcreteTypes_Int64 through <long>. The
                // first half gave it Size 8, IsIntegerType, and an Empty equal to DefaultValue,
                // 0L, since long cannot hold null.
                case EnStdType.Int64:
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.Less, ref Less);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.Great, ref Great);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.LessEqual, ref LessEqual);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.Equal, ref Equal);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.NonEqual, ref NonEqual);
                    SetBinaryFunctor<long>(ConcreteTypes_Int64.Compare, ref Compare);
                    // After these two alias lines, the fourteen null-aware fields for long hold
                    // the very delegates of Less through Compare. Less_Denulled and Less, for
                    // example, are the same object.
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<long>(ConcreteTypes_Int64.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<long>(ConcreteTypes_Int64.IsNull, ref IsNull);
                    SetUnaryFunctor<long>(ConcreteTypes_Int64.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<long>(ConcreteTypes_Int64.Denull, ref Denull);
                    break;
                // T is short, with a range of -32768 to 32767, and uses the ConcreteTypes_Int16
                // helpers. An enum declared ': short' comes to EnumInt16 instead, although both
                // got Size 2 in the first half.
                case EnStdType.Int16:
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.Less, ref Less);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.Great, ref Great);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.LessEqual, ref LessEqual);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.Equal, ref Equal);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.NonEqual, ref NonEqual);
                    SetBinaryFunctor<short>(ConcreteTypes_Int16.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    // The unary checks for short are the plain ConcreteTypes_Int16 overloads bound
                    // through <short>, like the binary ones. The type argument has to stay the
                    // same in all eleven Set calls of this case.
                    SetUnaryFunctor<short>(ConcreteTypes_Int16.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<short>(ConcreteTypes_Int16.IsNull, ref IsNull);
                    SetUnaryFunctor<short>(ConcreteTypes_Int16.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<short>(ConcreteTypes_Int16.Denull, ref Denull);
                    break;
                // Int8 is sbyte (-128 to 127) and is paired with ConcreteTypes_SByte. EnStdType
                // names bit widths while the ConcreteTypes classes use framework type names, so
                // each case pairs them by hand: Int8 with SByte here and UInt8 with Byte below.
                case EnStdType.Int8:
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.Less, ref Less);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.Great, ref Great);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.LessEqual, ref LessEqual);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.Equal, ref Equal);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.NonEqual, ref NonEqual);
                    SetBinaryFunctor<sbyte>(ConcreteTypes_SByte.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<sbyte>(ConcreteTypes_SByte.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<sbyte>(ConcreteTypes_SByte.IsNull, ref IsNull);
                    SetUnaryFunctor<sbyte>(ConcreteTypes_SByte.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<sbyte>(ConcreteTypes_SByte.Denull, ref Denull);
                    break;
                // T is uint, 0 to 4294967295, with helpers from ConcreteTypes_UInt32. The flag
                // switch marked it with IsIntegerType and IsUnsignedType, and its Size is 4 like
                // int, but none of int's delegates is reused.
                case EnStdType.UInt32:
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.Less, ref Less);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.Great, ref Great);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.LessEqual, ref LessEqual);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.Equal, ref Equal);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.NonEqual, ref NonEqual);
                    SetBinaryFunctor<uint>(ConcreteTypes_UInt32.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<uint>(ConcreteTypes_UInt32.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<uint>(ConcreteTypes_UInt32.IsNull, ref IsNull);
                    SetUnaryFunctor<uint>(ConcreteTypes_UInt32.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<uint>(ConcreteTypes_UInt32.Denull, ref Denull);
                    break;
                // T is ulong, whose largest value 18446744073709551615 is beyond the range of
                // long, so it gets its own ConcreteTypes_UInt64 set bound through <ulong>.
                case EnStdType.UInt64:
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.Less, ref Less);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.Great, ref Great);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.LessEqual, ref LessEqual);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.Equal, ref Equal);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.NonEqual, ref NonEqual);
                    SetBinaryFunctor<ulong>(ConcreteTypes_UInt64.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<ulong>(ConcreteTypes_UInt64.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<ulong>(ConcreteTypes_UInt64.IsNull, ref IsNull);
                    SetUnaryFunctor<ulong>(ConcreteTypes_UInt64.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<ulong>(ConcreteTypes_UInt64.Denull, ref Denull);
                    break;
                // T is ushort and uses ConcreteTypes_UInt16. char is also 16 bits wide but has its
                // own Char label further down with ConcreteTypes_Char.
                case EnStdType.UInt16:
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.Less, ref Less);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.Great, ref Great);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.LessEqual, ref LessEqual);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.Equal, ref Equal);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.NonEqual, ref NonEqual);
                    SetBinaryFunctor<ushort>(ConcreteTypes_UInt16.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<ushort>(ConcreteTypes_UInt16.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<ushort>(ConcreteTypes_UInt16.IsNull, ref IsNull);
                    SetUnaryFunctor<ushort>(ConcreteTypes_UInt16.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<ushort>(ConcreteTypes_UInt16.Denull, ref Denull);
                    break;
                // UInt8 is byte (0 to 255) and is paired with ConcreteTypes_Byte, just as Int8 is
                // paired with SByte.
                case EnStdType.UInt8:
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.Less, ref Less);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.Great, ref Great);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.LessEqual, ref LessEqual);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.Equal, ref Equal);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.NonEqual, ref NonEqual);
                    SetBinaryFunctor<byte>(ConcreteTypes_Byte.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<byte>(ConcreteTypes_Byte.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<byte>(ConcreteTypes_Byte.IsNull, ref IsNull);
                    SetUnaryFunctor<byte>(ConcreteTypes_Byte.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<byte>(ConcreteTypes_Byte.Denull, ref Denull);
                    break;
                // T is double and uses ConcreteTypes_Double. From here to Char, the non-integer
                // plain types keep the integer shape: seven binary helpers, the two alias lines
                // and four plain unary helpers.
                case EnStdType.Double:
                    SetBinaryFunctor<double>(ConcreteTypes_Double.Less, ref Less);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.Great, ref Great);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.LessEqual, ref LessEqual);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.Equal, ref Equal);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.NonEqual, ref NonEqual);
                    SetBinaryFunctor<double>(ConcreteTypes_Double.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<double>(ConcreteTypes_Double.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<double>(ConcreteTypes_Double.IsNull, ref IsNull);
                    SetUnaryFunctor<double>(ConcreteTypes_Double.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<double>(ConcreteTypes_Double.Denull, ref Denull);
                    break;
                // T is float and uses ConcreteTypes_Single. float and double share IsFloatType in
                // the first half but get separate delegates here.
                case EnStdType.Single:
                    SetBinaryFunctor<float>(ConcreteTypes_Single.Less, ref Less);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.Great, ref Great);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.LessEqual, ref LessEqual);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.Equal, ref Equal);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.NonEqual, ref NonEqual);
                    SetBinaryFunctor<float>(ConcreteTypes_Single.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<float>(ConcreteTypes_Single.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<float>(ConcreteTypes_Single.IsNull, ref IsNull);
                    SetUnaryFunctor<float>(ConcreteTypes_Single.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<float>(ConcreteTypes_Single.Denull, ref Denull);
                    break;
                // T is decimal. The same ConcreteTypes_Decimal names are bound again under
                // NuDecimal with <decimal?>, so here the <decimal> type argument is what selects
                // the overloads that take decimal.
                case EnStdType.Decimal:
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.Less, ref Less);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.Great, ref Great);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.LessEqual, ref LessEqual);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.Equal, ref Equal);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.NonEqual, ref NonEqual);
                    SetBinaryFunctor<decimal>(ConcreteTypes_Decimal.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<decimal>(ConcreteTypes_Decimal.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<decimal>(ConcreteTypes_Decimal.IsNull, ref IsNull);
                    SetUnaryFunctor<decimal>(ConcreteTypes_Decimal.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<decimal>(ConcreteTypes_Decimal.Denull, ref Denull);
                    break;
                // T is DateTime. ConcreteTypes_DateTime is bound through <DateTime>, and the same
                // names with <DateTime?> serve NuDateTime. Empty for plain DateTime is
                // default(DateTime), which equals DateTime.MinValue.
                case EnStdType.DateTime:
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.Less, ref Less);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.Great, ref Great);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.LessEqual, ref LessEqual);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.Equal, ref Equal);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.NonEqual, ref NonEqual);
                    SetBinaryFunctor<DateTime>(ConcreteTypes_DateTime.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<DateTime>(ConcreteTypes_DateTime.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<DateTime>(ConcreteTypes_DateTime.IsNull, ref IsNull);
                    SetUnaryFunctor<DateTime>(ConcreteTypes_DateTime.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<DateTime>(ConcreteTypes_DateTime.Denull, ref Denull);
                    break;
                // T is Guid, and its Empty is default(Guid), which equals Guid.Empty. The
                // comparers come from ConcreteTypes_Guid through <Guid>.
                case EnStdType.Guid:
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.Less, ref Less);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.Great, ref Great);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.LessEqual, ref LessEqual);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.Equal, ref Equal);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.NonEqual, ref NonEqual);
                    SetBinaryFunctor<Guid>(ConcreteTypes_Guid.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<Guid>(ConcreteTypes_Guid.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<Guid>(ConcreteTypes_Guid.IsNull, ref IsNull);
                    SetUnaryFunctor<Guid>(ConcreteTypes_Guid.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<Guid>(ConcreteTypes_Guid.Denull, ref Denull);
                    break;
                // T is bool. It gets ordered comparers such as Less from ConcreteTypes_Boolean,
                // which matches the first half counting bool as numeric.
                case EnStdType.Bool:
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.Less, ref Less);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.Great, ref Great);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.LessEqual, ref LessEqual);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.Equal, ref Equal);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.NonEqual, ref NonEqual);
                    SetBinaryFunctor<bool>(ConcreteTypes_Boolean.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<bool>(ConcreteTypes_Boolean.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<bool>(ConcreteTypes_Boolean.IsNull, ref IsNull);
                    SetUnaryFunctor<bool>(ConcreteTypes_Boolean.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<bool>(ConcreteTypes_Boolean.Denull, ref Denull);
                    break;
                // T is char. The flag switch had no char label, yet char gets a full comparer set
                // here from ConcreteTypes_Char, and its IsIntegralType was set separately above.
                case EnStdType.Char:
                    SetBinaryFunctor<char>(ConcreteTypes_Char.Less, ref Less);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.Great, ref Great);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.LessEqual, ref LessEqual);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.Equal, ref Equal);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.NonEqual, ref NonEqual);
                    SetBinaryFunctor<char>(ConcreteTypes_Char.Compare, ref Compare);
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    SetUnaryFunctor<char>(ConcreteTypes_Char.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<char>(ConcreteTypes_Char.IsNull, ref IsNull);
                    SetUnaryFunctor<char>(ConcreteTypes_Char.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<char>(ConcreteTypes_Char.Denull, ref Denull);
                    break;
                // T is int?. EmittedNullableUtils is closed over int, the unwrapped type, and each
                // builder gets T as its type argument. The pair must match, <int> with int?, and
                // the same holds in every nullable case below.
                case EnStdType.NuInt32:
                    // Nullable primitives get delegates built through EmittedNullableUtils on the
                    // underlying type, so no boxing happens when a T is compared.
                    Less = EmittedNullableUtils<int>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<int>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<int>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<int>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<int>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<int>.Build_NonEqual_Std<T>();
                    // Comparer<int?>.Default sorts null before any value and treats two nulls as
                    // equal. For example, Compare(null, 5) < 0 and Compare(null, null) == 0.
                    SetBinaryFunctor<int?>(Comparer<int?>.Default.Compare, ref Compare);
                    // int? gets seven separate Denulled builders, Compare_Denulled included, so
                    // unlike the plain int case these fields are not copies of the plain family.
                    Less_Denulled = EmittedNullableUtils<int>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<int>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<int>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<int>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<int>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<int>.Build_NonEqual_Denulled<T>();
                    // int? ends up with three Compare fields from three sources: the framework
                    // comparer, the Compare_Denulled builder and the Compare_LeastNull builder.
                    Compare_Denulled = EmittedNullableUtils<int>.Build_Compare_Denulled<T>();

                    // The LeastNull family orders null below every value, where the Denulled
                    // family above handles null by its own rule.
                    Less_LeastNull = EmittedNullableUtils<int>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<int>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<int>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<int>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<int>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<int>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<int>.Build_Compare_LeastNull<T>();
                    // IsNullOrEmpty is emitted, while IsNull, IsEmpty and Denull below use the
                    // concrete Nullable overloads.
                    IsNullOrEmpty = EmittedNullableUtils<int>.Build_IsNullOrEmpty<T>();

                    // These three are the *_Nullable overloads of ConcreteTypes_Int32, bound
                    // through <int?>. It is the same class that served plain int above.
                    SetUnaryFunctor<int?>(ConcreteTypes_Int32.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<int?>(ConcreteTypes_Int32.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<int?>(ConcreteTypes_Int32.Denull_Nullable, ref Denull);
                    break;
                // T is long?, and the int? layout repeats with long: EmittedNullableUtils<long>
                // builders, the framework comparer for Compare, and the *_Nullable unary overloads
                // of ConcreteTypes_Int64.
                case EnStdType.NuInt64:
                    Less = EmittedNullableUtils<long>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<long>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<long>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<long>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<long>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<long>.Build_NonEqual_Std<T>();
                    // Comparer here is this namespace's own Comparer<T>, the operator functor
                    // class of this assembly, which C# name lookup finds before the
                    // System.Collections.Generic one imported by the using directive. Its Default
                    // field holds the framework Comparer<long?>.Default, so Compare is the
                    // framework's method.
                    SetBinaryFunctor<long?>(Comparer<long?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<long>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<long>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<long>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<long>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<long>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<long>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<long>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<long>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<long>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<long>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<long>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<long>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<long>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<long>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<long>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<long?>(ConcreteTypes_Int64.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<long?>(ConcreteTypes_Int64.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<long?>(ConcreteTypes_Int64.Denull_Nullable, ref Denull);
                    break;
                // T is short?, with builders over short and the *_Nullable overloads of
                // ConcreteTypes_Int16. Its Size is 2, taken from the unwrapped short.
                case EnStdType.NuInt16:
                    Less = EmittedNullableUtils<short>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<short>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<short>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<short>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<short>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<short>.Build_NonEqual_Std<T>();
                    // For present values the framework comparer calls short.CompareTo, so
                    // Compare(-5, 3) < 0, just as Compare(null, -5) < 0.
                    SetBinaryFunctor<short?>(Comparer<short?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<short>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<short>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<short>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<short>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<short>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<short>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<short>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<short>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<short>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<short>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<short>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<short>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<short>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<short>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<short>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<short?>(ConcreteTypes_Int16.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<short?>(ConcreteTypes_Int16.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<short?>(ConcreteTypes_Int16.Denull_Nullable, ref Denull);
                    break;
                // T is sbyte?, using EmittedNullableUtils<sbyte> with ConcreteTypes_SByte and
                // keeping the Int8/SByte pairing of the plain case.
                case EnStdType.NuInt8:
                    Less = EmittedNullableUtils<sbyte>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<sbyte>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<sbyte>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<sbyte>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<sbyte>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<sbyte>.Build_NonEqual_Std<T>();
                    // The framework comparer for sbyte? orders null first, then -128 up to 127.
                    SetBinaryFunctor<sbyte?>(Comparer<sbyte?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<sbyte>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<sbyte>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<sbyte>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<sbyte>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<sbyte>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<sbyte>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<sbyte>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<sbyte>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<sbyte>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<sbyte>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<sbyte>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<sbyte>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<sbyte?>(ConcreteTypes_SByte.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<sbyte?>(ConcreteTypes_SByte.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<sbyte?>(ConcreteTypes_SByte.Denull_Nullable, ref Denull);
                    break;
                // T is uint?, with builders over uint. The flags above gave it IsIntegerType,
                // IsUnsignedType and Size 4.
                case EnStdType.NuUInt32:
                    Less = EmittedNullableUtils<uint>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<uint>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<uint>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<uint>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<uint>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<uint>.Build_NonEqual_Std<T>();
                    // Comparer<uint?>.Default compares present values as unsigned, so 4000000000
                    // sorts after 1.
                    SetBinaryFunctor<uint?>(Comparer<uint?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<uint>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<uint>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<uint>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<uint>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<uint>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<uint>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<uint>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<uint>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<uint>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<uint>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<uint>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<uint>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<uint>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<uint>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<uint>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<uint?>(ConcreteTypes_UInt32.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<uint?>(ConcreteTypes_UInt32.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<uint?>(ConcreteTypes_UInt32.Denull_Nullable, ref Denull);
                    break;
                // T is ulong?, with builders over ulong and unary checks from
                // ConcreteTypes_UInt64.
                case EnStdType.NuUInt64:
                    Less = EmittedNullableUtils<ulong>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<ulong>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<ulong>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<ulong>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<ulong>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<ulong>.Build_NonEqual_Std<T>();
                    // The framework comparer ranks 18446744073709551615 above every other present
                    // ulong and puts null below 0.
                    SetBinaryFunctor<ulong?>(Comparer<ulong?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<ulong>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<ulong>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<ulong>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<ulong>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<ulong>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<ulong>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<ulong>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<ulong>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<ulong>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<ulong>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<ulong>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<ulong>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<ulong>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<ulong>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<ulong>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<ulong?>(ConcreteTypes_UInt64.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<ulong?>(ConcreteTypes_UInt64.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<ulong?>(ConcreteTypes_UInt64.Denull_Nullable, ref Denull);
                    break;
                // T is ushort?, with builders over ushort and the *_Nullable overloads of
                // ConcreteTypes_UInt16.
                case EnStdType.NuUInt16:
                    Less = EmittedNullableUtils<ushort>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<ushort>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<ushort>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<ushort>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<ushort>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<ushort>.Build_NonEqual_Std<T>();
                    SetBinaryFunctor<ushort?>(Comparer<ushort?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<ushort>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<ushort>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<ushort>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<ushort>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<ushort>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<ushort>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<ushort>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<ushort>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<ushort>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<ushort>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<ushort>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<ushort>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<ushort>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<ushort>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<ushort>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<ushort?>(ConcreteTypes_UInt16.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<ushort?>(ConcreteTypes_UInt16.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<ushort?>(ConcreteTypes_UInt16.Denull_Nullable, ref Denull);
                    break;
                // T is byte?, with builders over byte, paired with ConcreteTypes_Byte as in the
                // plain UInt8 case.
                case EnStdType.NuUInt8:
                    Less = EmittedNullableUtils<byte>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<byte>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<byte>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<byte>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<byte>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<byte>.Build_NonEqual_Std<T>();
                    // For byte? the framework comparer gives, for example, Compare(255, 0) > 0 and
                    // Compare(null, 0) < 0.
                    SetBinaryFunctor<byte?>(Comparer<byte?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<byte>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<byte>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<byte>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<byte>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<byte>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<byte>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<byte>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<byte>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<byte>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<byte>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<byte>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<byte>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<byte>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<byte>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<byte>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<byte?>(ConcreteTypes_Byte.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<byte?>(ConcreteTypes_Byte.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<byte?>(ConcreteTypes_Byte.Denull_Nullable, ref Denull);
                    break;
                // T is double?, with builders over double. double? and float? get emitted
                // comparers like the nullable integers, while decimal? below binds
                // ConcreteTypes_Decimal methods.
                case EnStdType.NuDouble:
                    Less = EmittedNullableUtils<double>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<double>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<double>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<double>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<double>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<double>.Build_NonEqual_Std<T>();
                    // The framework comparer applies double.CompareTo to present values, which
                    // ranks NaN below every other double and reports NaN equal to NaN. Compare
                    // therefore orders NaN right after null.
                    SetBinaryFunctor<double?>(Comparer<double?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<double>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<double>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<double>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<double>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<double>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<double>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<double>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<double>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<double>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<double>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<double>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<double>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<double>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<double>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<double>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<double?>(ConcreteTypes_Double.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<double?>(ConcreteTypes_Double.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<double?>(ConcreteTypes_Double.Denull_Nullable, ref Denull);
                    break;
                // T is float?, following the double? layout with float builders and
                // ConcreteTypes_Single.
                case EnStdType.NuSingle:
                    Less = EmittedNullableUtils<float>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<float>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<float>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<float>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<float>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<float>.Build_NonEqual_Std<T>();
                    // float.CompareTo also ranks float.NaN below negative infinity, so the same
                    // NaN ordering holds for float?.
                    SetBinaryFunctor<float?>(Comparer<float?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<float>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<float>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<float>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<float>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<float>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<float>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<float>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<float>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<float>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<float>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<float>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<float>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<float>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<float>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<float>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<float?>(ConcreteTypes_Single.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<float?>(ConcreteTypes_Single.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<float?>(ConcreteTypes_Single.Denull_Nullable, ref Denull);
                    break;
                // T is char?, with builders over char. char? thus gets a full comparer set,
                // although the flag switch gave it only IsIntegralType.
                case EnStdType.NuChar:
                    Less = EmittedNullableUtils<char>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<char>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<char>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<char>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<char>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<char>.Build_NonEqual_Std<T>();
                    // Present chars compare by UTF-16 code unit value, for example 'A' (65) before
                    // 'a' (97), with null first.
                    SetBinaryFunctor<char?>(Comparer<char?>.Default.Compare, ref Compare);
                    Less_Denulled = EmittedNullableUtils<char>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<char>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<char>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<char>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<char>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<char>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<char>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<char>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<char>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<char>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<char>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<char>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<char>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<char>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<char>.Build_IsNullOrEmpty<T>();

                    SetUnaryFunctor<char?>(ConcreteTypes_Char.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<char?>(ConcreteTypes_Char.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<char?>(ConcreteTypes_Char.Denull_Nullable, ref Denull);
                    break;
                // T is decimal?. Twenty of its twenty-one binary fields and all four unary fields
                // are ConcreteTypes_Decimal methods bound through <decimal?>; only Compare comes
                // from the framework comparer.
                case EnStdType.NuDecimal:
                    // Nullable decimal, DateTime, Guid and bool use the concrete overloads taking
                    // X? directly instead of emitted delegates.
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Less, ref Less);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Great, ref Great);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.LessEqual, ref LessEqual);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Equal, ref Equal);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.NonEqual, ref NonEqual);
                    // decimal.CompareTo ignores trailing zeros in the scale, so Compare(1.0m,
                    // 1.00m) == 0.
                    SetBinaryFunctor<decimal?>(Comparer<decimal?>.Default.Compare, ref Compare);
                    // ConcreteTypes_Decimal has methods with the _Denulled and _LeastNull suffixes
                    // for decimal?. The plain decimal case instead aliased these families to its
                    // plain delegates.
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Less_Denulled, ref Less_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Great_Denulled, ref Great_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.LessEqual_Denulled, ref LessEqual_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.GreatEqual_Denulled, ref GreatEqual_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Equal_Denulled, ref Equal_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.NonEqual_Denulled, ref NonEqual_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Compare_Denulled, ref Compare_Denulled);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Less_LeastNull, ref Less_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Great_LeastNull, ref Great_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.LessEqual_LeastNull, ref LessEqual_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.GreatEqual_LeastNull, ref GreatEqual_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Equal_LeastNull, ref Equal_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.NonEqual_LeastNull, ref NonEqual_LeastNull);
                    SetBinaryFunctor<decimal?>(ConcreteTypes_Decimal.Compare_LeastNull, ref Compare_LeastNull);
                    // IsNullOrEmpty for decimal? is the IsNullOrEmpty_Nullable overload, whereas
                    // the nullable integer cases emit this check.
                    SetUnaryFunctor<decimal?>(ConcreteTypes_Decimal.IsNullOrEmpty_Nullable, ref IsNullOrEmpty);
                    SetUnaryFunctor<decimal?>(ConcreteTypes_Decimal.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<decimal?>(ConcreteTypes_Decimal.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<decimal?>(ConcreteTypes_Decimal.Denull_Nullable, ref Denull);
                    break;
                // T is DateTime?, following the decimal? layout with ConcreteTypes_DateTime
                // methods bound through <DateTime?>.
                case EnStdType.NuDateTime:
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Less, ref Less);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Great, ref Great);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.LessEqual, ref LessEqual);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Equal, ref Equal);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.NonEqual, ref NonEqual);
                    // The framework comparer applies DateTime.CompareTo, which compares ticks only
                    // and ignores Kind, so a UTC value and a local value with equal ticks compare
                    // as 0.
                    SetBinaryFunctor<DateTime?>(Comparer<DateTime?>.Default.Compare, ref Compare);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Less_Denulled, ref Less_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Great_Denulled, ref Great_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.LessEqual_Denulled, ref LessEqual_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.GreatEqual_Denulled, ref GreatEqual_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Equal_Denulled, ref Equal_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.NonEqual_Denulled, ref NonEqual_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Compare_Denulled, ref Compare_Denulled);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Less_LeastNull, ref Less_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Great_LeastNull, ref Great_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.LessEqual_LeastNull, ref LessEqual_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.GreatEqual_LeastNull, ref GreatEqual_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Equal_LeastNull, ref Equal_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.NonEqual_LeastNull, ref NonEqual_LeastNull);
                    SetBinaryFunctor<DateTime?>(ConcreteTypes_DateTime.Compare_LeastNull, ref Compare_LeastNull);
                    // Empty for DateTime? is the zero DateTime set in the first half, while
                    // DefaultValue is null.
                    SetUnaryFunctor<DateTime?>(ConcreteTypes_DateTime.IsNullOrEmpty_Nullable, ref IsNullOrEmpty);
                    SetUnaryFunctor<DateTime?>(ConcreteTypes_DateTime.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<DateTime?>(ConcreteTypes_DateTime.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<DateTime?>(ConcreteTypes_DateTime.Denull_Nullable, ref Denull);
                    break;
                // T is Guid?. ConcreteTypes_Guid overloads taking Guid? fill every field, Compare
                // included.
                case EnStdType.NuGuid:
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Less, ref Less);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Great, ref Great);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.LessEqual, ref LessEqual);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Equal, ref Equal);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.NonEqual, ref NonEqual);
                    // For Guid? the general Compare uses the LeastNull ordering, so null sorts
                    // first.
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Compare_LeastNull, ref Compare);
                    // Compare above and Compare_LeastNull at the end of this block bind the same
                    // method, so for Guid? the two order values the same way.
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Less_Denulled, ref Less_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Great_Denulled, ref Great_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.LessEqual_Denulled, ref LessEqual_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.GreatEqual_Denulled, ref GreatEqual_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Equal_Denulled, ref Equal_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.NonEqual_Denulled, ref NonEqual_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Compare_Denulled, ref Compare_Denulled);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Less_LeastNull, ref Less_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Great_LeastNull, ref Great_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.LessEqual_LeastNull, ref LessEqual_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.GreatEqual_LeastNull, ref GreatEqual_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Equal_LeastNull, ref Equal_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.NonEqual_LeastNull, ref NonEqual_LeastNull);
                    SetBinaryFunctor<Guid?>(ConcreteTypes_Guid.Compare_LeastNull, ref Compare_LeastNull);
                    // The unary checks for Guid? use the *_Nullable overloads, IsNullOrEmpty
                    // included, as for decimal? and DateTime?.
                    SetUnaryFunctor<Guid?>(ConcreteTypes_Guid.IsNullOrEmpty_Nullable, ref IsNullOrEmpty);
                    SetUnaryFunctor<Guid?>(ConcreteTypes_Guid.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<Guid?>(ConcreteTypes_Guid.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<Guid?>(ConcreteTypes_Guid.Denull_Nullable, ref Denull);
                    break;
                // T is bool?. As with Guid?, every field is a ConcreteTypes_Boolean method bound
                // through <bool?>, and Compare does not come from the framework comparer.
                case EnStdType.NuBool:
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Less, ref Less);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Great, ref Great);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.LessEqual, ref LessEqual);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Equal, ref Equal);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.NonEqual, ref NonEqual);
                    // bool? likewise uses the LeastNull ordering for Compare.
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Compare_LeastNull, ref Compare);
                    // The seven Denulled fields come from ConcreteTypes_Boolean methods with that
                    // suffix, so bool? carries separate plain, Denulled and LeastNull sets of
                    // seven.
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Less_Denulled, ref Less_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Great_Denulled, ref Great_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.LessEqual_Denulled, ref LessEqual_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.GreatEqual_Denulled, ref GreatEqual_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Equal_Denulled, ref Equal_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.NonEqual_Denulled, ref NonEqual_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Compare_Denulled, ref Compare_Denulled);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Less_LeastNull, ref Less_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Great_LeastNull, ref Great_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.LessEqual_LeastNull, ref LessEqual_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.GreatEqual_LeastNull, ref GreatEqual_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Equal_LeastNull, ref Equal_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.NonEqual_LeastNull, ref NonEqual_LeastNull);
                    SetBinaryFunctor<bool?>(ConcreteTypes_Boolean.Compare_LeastNull, ref Compare_LeastNull);
                    SetUnaryFunctor<bool?>(ConcreteTypes_Boolean.IsNullOrEmpty_Nullable, ref IsNullOrEmpty);
                    SetUnaryFunctor<bool?>(ConcreteTypes_Boolean.IsNull_Nullable, ref IsNull);
                    SetUnaryFunctor<bool?>(ConcreteTypes_Boolean.IsEmpty_Nullable, ref IsEmpty);
                    SetUnaryFunctor<bool?>(ConcreteTypes_Boolean.Denull_Nullable, ref Denull);
                    break;
                // T is string, the one reference type with a label of its own; other classes have
                // no label here. Each ConcreteTypes_String method is bound through <string>.
                case EnStdType.String:
                    SetBinaryFunctor<string>(ConcreteTypes_String.Less, ref Less);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Great, ref Great);
                    SetBinaryFunctor<string>(ConcreteTypes_String.LessEqual, ref LessEqual);
                    SetBinaryFunctor<string>(ConcreteTypes_String.GreatEqual, ref GreatEqual);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Equal, ref Equal);
                    SetBinaryFunctor<string>(ConcreteTypes_String.NonEqual, ref NonEqual);
                    // For string, the general Compare also places null below every string.
                    SetBinaryFunctor<string>(ConcreteTypes_String.Compare_LeastNull, ref Compare);
                    // string has its own Denulled helpers. Empty for string was set to "" in the
                    // first half, while DefaultValue is null.
                    SetBinaryFunctor<string>(ConcreteTypes_String.Less_Denulled, ref Less_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Great_Denulled, ref Great_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.LessEqual_Denulled, ref LessEqual_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.GreatEqual_Denulled, ref GreatEqual_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Equal_Denulled, ref Equal_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.NonEqual_Denulled, ref NonEqual_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Compare_Denulled, ref Compare_Denulled);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Less_LeastNull, ref Less_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Great_LeastNull, ref Great_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.LessEqual_LeastNull, ref LessEqual_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.GreatEqual_LeastNull, ref GreatEqual_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Equal_LeastNull, ref Equal_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.NonEqual_LeastNull, ref NonEqual_LeastNull);
                    SetBinaryFunctor<string>(ConcreteTypes_String.Compare_LeastNull, ref Compare_LeastNull);
                    // The string checks use the non-Nullable overloads, since string is a
                    // reference type.
                    SetUnaryFunctor<string>(ConcreteTypes_String.IsNullOrEmpty, ref IsNullOrEmpty);
                    SetUnaryFunctor<string>(ConcreteTypes_String.IsNull, ref IsNull);
                    SetUnaryFunctor<string>(ConcreteTypes_String.IsEmpty, ref IsEmpty);
                    SetUnaryFunctor<string>(ConcreteTypes_String.Denull, ref Denull);
                    break;
                // T is a non-nullable enum with an int base. The builders are closed over int and
                // given T, the enum itself, and no ConcreteTypes class is used for enums.
                case EnStdType.EnumInt32:
                    // Non-nullable enums are compared through their underlying integer type. For
                    // example, an enum E : int compares as int, so member order follows the
                    // numeric values.
                    Less = EmittedNullableUtils<int>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<int>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<int>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<int>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<int>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<int>.Build_NonEqual_ValuedEnum<T>();
                    // Unlike plain int, Compare is emitted as well, so all seven plain comparers
                    // here come from EmittedNullableUtils<int>.
                    Compare = EmittedNullableUtils<int>.Build_Compare_ValuedEnum<T>();
                    // A non-nullable enum cannot be null, so both null-aware families share the
                    // plain delegates.
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    // An enum counts as empty when its numeric value is 0. It is never null, and
                    // Denull returns the value unchanged.
                    IsNullOrEmpty = EmittedNullableUtils<int>.Build_IsZero_ValuedEnum<T>();
                    // The lambda ignores x, so even an undefined value such as (E)99 is reported
                    // as not null.
                    IsNull = (x) => false;
                    // IsEmpty and IsNullOrEmpty are the same delegate, because a non-nullable enum
                    // has no null state to separate them.
                    IsEmpty = IsNullOrEmpty;
                    // Denull(x) returns x for every enum value, including (E)0, which is also this
                    // type's Empty.
                    Denull = (x) => x;
                    break;
                // An enum with a long base follows the EnumInt32 layout, with builders closed over
                // long. Its Size is 8 from the first half.
                case EnStdType.EnumInt64:
                    Less = EmittedNullableUtils<long>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<long>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<long>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<long>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<long>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<long>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<long>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<long>.Build_IsZero_ValuedEnum<T>();
                    // Each enum label creates fresh IsNull and Denull lambdas of type-specific
                    // delegate types, so two enum types never share these delegate objects.
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with a short base, with builders closed over short and Size 2.
                case EnStdType.EnumInt16:
                    Less = EmittedNullableUtils<short>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<short>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<short>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<short>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<short>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<short>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<short>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<short>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with an sbyte base, with builders closed over sbyte and Size 1.
                case EnStdType.EnumInt8:
                    Less = EmittedNullableUtils<sbyte>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<sbyte>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<sbyte>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<sbyte>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<sbyte>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<sbyte>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<sbyte>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<sbyte>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with a uint base, with builders closed over uint. The flag switch marked
                // it unsigned.
                case EnStdType.EnumUInt32:
                    Less = EmittedNullableUtils<uint>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<uint>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<uint>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<uint>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<uint>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<uint>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<uint>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<uint>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with a ulong base, with builders closed over ulong and Size 8.
                case EnStdType.EnumUInt64:
                    Less = EmittedNullableUtils<ulong>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<ulong>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<ulong>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<ulong>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<ulong>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<ulong>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<ulong>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<ulong>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with a ushort base, with builders closed over ushort and Size 2.
                case EnStdType.EnumUInt16:
                    Less = EmittedNullableUtils<ushort>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<ushort>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<ushort>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<ushort>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<ushort>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<ushort>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<ushort>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<ushort>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // An enum with a byte base, with builders closed over byte and Size 1.
                case EnStdType.EnumUInt8:
                    Less = EmittedNullableUtils<byte>.Build_Less_ValuedEnum<T>();
                    Great = EmittedNullableUtils<byte>.Build_Great_ValuedEnum<T>();
                    LessEqual = EmittedNullableUtils<byte>.Build_LessEqual_ValuedEnum<T>();
                    GreatEqual = EmittedNullableUtils<byte>.Build_GreatEqual_ValuedEnum<T>();
                    Equal = EmittedNullableUtils<byte>.Build_Equal_ValuedEnum<T>();
                    NonEqual = EmittedNullableUtils<byte>.Build_NonEqual_ValuedEnum<T>();
                    Compare = EmittedNullableUtils<byte>.Build_Compare_ValuedEnum<T>();
                    Less_Denulled = Less; Great_Denulled = Great; LessEqual_Denulled = LessEqual; GreatEqual_Denulled = GreatEqual; Equal_Denulled = Equal; NonEqual_Denulled = NonEqual; Compare_Denulled = Compare;
                    Less_LeastNull = Less; Great_LeastNull = Great; LessEqual_LeastNull = LessEqual; GreatEqual_LeastNull = GreatEqual; Equal_LeastNull = Equal; NonEqual_LeastNull = NonEqual; Compare_LeastNull = Compare;
                    IsNullOrEmpty = EmittedNullableUtils<byte>.Build_IsZero_ValuedEnum<T>();
                    IsNull = (x) => false;
                    IsEmpty = IsNullOrEmpty;
                    Denull = (x) => x;
                    break;
                // T is E? with an int-based E. Less through NonEqual reuse the Build_*_Std
                // builders that int? uses, now given E? as T.
                case EnStdType.NuEnumInt32:
                    Less = EmittedNullableUtils<int>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<int>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<int>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<int>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<int>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<int>.Build_NonEqual_Std<T>();
                    
                    // For nullable enums, the general Compare uses the LeastNull ordering, so a
                    // null E? sorts before every member.
                    Compare = EmittedNullableUtils<int>.Build_Compare_LeastNull<T>();
                    // The Denulled and LeastNull builders are likewise the ones int? uses, with E?
                    // as T.
                    Less_Denulled = EmittedNullableUtils<int>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<int>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<int>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<int>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<int>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<int>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<int>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<int>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<int>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<int>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<int>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<int>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<int>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<int>.Build_Compare_LeastNull<T>();
                    // IsNullOrEmpty is the same builder int? uses, not the zero test of the plain
                    // enum label.
                    IsNullOrEmpty = EmittedNullableUtils<int>.Build_IsNullOrEmpty<T>();

                    // Nullable enums get emitted IsNull, IsEmpty and Denull, unlike nullable
                    // primitives, which use the concrete overloads.
                    IsNull = EmittedNullableUtils<int>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<int>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<int>.Build_Denull<T>();
                    break;
                // E? with a long-based E, with builders closed over long.
                case EnStdType.NuEnumInt64:
                    Less = EmittedNullableUtils<long>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<long>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<long>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<long>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<long>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<long>.Build_NonEqual_Std<T>();
                    
                    // As for E? over int, Compare is the LeastNull build, whereas long? took the
                    // framework comparer.
                    Compare = EmittedNullableUtils<long>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<long>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<long>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<long>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<long>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<long>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<long>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<long>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<long>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<long>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<long>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<long>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<long>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<long>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<long>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<long>.Build_IsNullOrEmpty<T>();

                    // IsNull, IsEmpty and Denull all come from EmittedNullableUtils<long> here,
                    // each from its own builder.
                    IsNull = EmittedNullableUtils<long>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<long>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<long>.Build_Denull<T>();
                    break;
                // E? with a short-based E, with builders closed over short.
                case EnStdType.NuEnumInt16:
                    Less = EmittedNullableUtils<short>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<short>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<short>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<short>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<short>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<short>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<short>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<short>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<short>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<short>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<short>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<short>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<short>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<short>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<short>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<short>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<short>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<short>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<short>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<short>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<short>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<short>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<short>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<short>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<short>.Build_Denull<T>();
                    break;
                // E? with an sbyte-based E, with builders closed over sbyte.
                case EnStdType.NuEnumInt8:
                    Less = EmittedNullableUtils<sbyte>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<sbyte>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<sbyte>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<sbyte>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<sbyte>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<sbyte>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<sbyte>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<sbyte>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<sbyte>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<sbyte>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<sbyte>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<sbyte>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<sbyte>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<sbyte>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<sbyte>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<sbyte>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<sbyte>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<sbyte>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<sbyte>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<sbyte>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<sbyte>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<sbyte>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<sbyte>.Build_Denull<T>();
                    break;
                // E? with a uint-based E, with builders closed over uint.
                case EnStdType.NuEnumUInt32:
                    Less = EmittedNullableUtils<uint>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<uint>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<uint>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<uint>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<uint>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<uint>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<uint>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<uint>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<uint>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<uint>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<uint>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<uint>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<uint>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<uint>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<uint>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<uint>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<uint>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<uint>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<uint>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<uint>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<uint>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<uint>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<uint>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<uint>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<uint>.Build_Denull<T>();
                    break;
                // E? with a ulong-based E, with builders closed over ulong.
                case EnStdType.NuEnumUInt64:
                    Less = EmittedNullableUtils<ulong>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<ulong>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<ulong>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<ulong>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<ulong>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<ulong>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<ulong>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<ulong>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<ulong>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<ulong>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<ulong>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<ulong>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<ulong>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<ulong>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<ulong>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<ulong>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<ulong>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<ulong>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<ulong>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<ulong>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<ulong>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<ulong>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<ulong>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<ulong>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<ulong>.Build_Denull<T>();
                    break;
                // E? with a ushort-based E, with builders closed over ushort.
                case EnStdType.NuEnumUInt16:
                    Less = EmittedNullableUtils<ushort>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<ushort>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<ushort>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<ushort>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<ushort>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<ushort>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<ushort>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<ushort>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<ushort>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<ushort>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<ushort>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<ushort>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<ushort>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<ushort>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<ushort>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<ushort>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<ushort>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<ushort>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<ushort>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<ushort>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<ushort>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<ushort>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<ushort>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<ushort>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<ushort>.Build_Denull<T>();
                    break;
                // E? with a byte-based E, with builders closed over byte.
                case EnStdType.NuEnumUInt8:
                    Less = EmittedNullableUtils<byte>.Build_Less_Std<T>();
                    Great = EmittedNullableUtils<byte>.Build_Great_Std<T>();
                    LessEqual = EmittedNullableUtils<byte>.Build_LessEqual_Std<T>();
                    GreatEqual = EmittedNullableUtils<byte>.Build_GreatEqual_Std<T>();
                    Equal = EmittedNullableUtils<byte>.Build_Equal_Std<T>();
                    NonEqual = EmittedNullableUtils<byte>.Build_NonEqual_Std<T>();
                    
                    Compare = EmittedNullableUtils<byte>.Build_Compare_LeastNull<T>();
                    Less_Denulled = EmittedNullableUtils<byte>.Build_Less_Denulled<T>();
                    Great_Denulled = EmittedNullableUtils<byte>.Build_Great_Denulled<T>();
                    LessEqual_Denulled = EmittedNullableUtils<byte>.Build_LessEqual_Denulled<T>();
                    GreatEqual_Denulled = EmittedNullableUtils<byte>.Build_GreatEqual_Denulled<T>();
                    Equal_Denulled = EmittedNullableUtils<byte>.Build_Equal_Denulled<T>();
                    NonEqual_Denulled = EmittedNullableUtils<byte>.Build_NonEqual_Denulled<T>();
                    Compare_Denulled = EmittedNullableUtils<byte>.Build_Compare_Denulled<T>();

                    Less_LeastNull = EmittedNullableUtils<byte>.Build_Less_LeastNull<T>();
                    Great_LeastNull = EmittedNullableUtils<byte>.Build_Great_LeastNull<T>();
                    LessEqual_LeastNull = EmittedNullableUtils<byte>.Build_LessEqual_LeastNull<T>();
                    GreatEqual_LeastNull = EmittedNullableUtils<byte>.Build_GreatEqual_LeastNull<T>();
                    Equal_LeastNull = EmittedNullableUtils<byte>.Build_Equal_LeastNull<T>();
                    NonEqual_LeastNull = EmittedNullableUtils<byte>.Build_NonEqual_LeastNull<T>();
                    Compare_LeastNull = EmittedNullableUtils<byte>.Build_Compare_LeastNull<T>();
                    IsNullOrEmpty = EmittedNullableUtils<byte>.Build_IsNullOrEmpty<T>();

                    IsNull = EmittedNullableUtils<byte>.Build_IsNull<T>();
                    IsEmpty = EmittedNullableUtils<byte>.Build_IsEmpty<T>();
                    Denull = EmittedNullableUtils<byte>.Build_Denull<T>();
                    break;
                // Any StdType without a case, such as other reference types or structs, gets the
                // CannotCompare and CannotOperate delegates. Every field is still assigned, so
                // callers get those delegates rather than a null field.
                default:
                    // The six bool comparers share one delegate, CannotCompare_Bool, so for such a
                    // T, Less and Equal are the same object.
                    Less = CannotCompare_Bool;
                    Great = CannotCompare_Bool;
                    LessEqual = CannotCompare_Bool;
                    GreatEqual = CannotCompare_Bool;
                    Equal = CannotCompare_Bool;
                    NonEqual = CannotCompare_Bool;
                    // The Compare families return int, so they take the int-returning variant
                    // rather than the bool one.
                    Compare = CannotCompare_Int;
                    // The Denulled and LeastNull families repeat the plain assignment: six bool
                    // fields and one int Compare each.
                    Less_Denulled = CannotCompare_Bool;
                    Great_Denulled = CannotCompare_Bool;
                    LessEqual_Denulled = CannotCompare_Bool;
                    GreatEqual_Denulled = CannotCompare_Bool;
                    Equal_Denulled = CannotCompare_Bool;
                    NonEqual_Denulled = CannotCompare_Bool;
                    Compare_Denulled = CannotCompare_Int;
                    Less_LeastNull = CannotCompare_Bool;
                    Great_LeastNull = CannotCompare_Bool;
                    LessEqual_LeastNull = CannotCompare_Bool;
                    GreatEqual_LeastNull = CannotCompare_Bool;
                    Equal_LeastNull = CannotCompare_Bool;
                    NonEqual_LeastNull = CannotCompare_Bool;
                    Compare_LeastNull = CannotCompare_Int;
                    // The three bool-returning unary checks share CannotOperate1_Bool.
                    IsNullOrEmpty = CannotOperate1_Bool;
                    IsNull = CannotOperate1_Bool;
                    IsEmpty = CannotOperate1_Bool;
                    // Denull returns T, so it needs the T-returning variant.
                    Denull = CannotOperate1_T;
                    break;

            }

        }
    }
}
