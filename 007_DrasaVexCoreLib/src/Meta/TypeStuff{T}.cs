using System;

namespace DrasaVex.CoreLib.Meta {

    /// <summary> Класс, содержащий различную информацию по конкретному типу данных через различные вспомогательные поля и методы. </summary>
    /// <typeparam name="T"> Тип данных, информацию по которому необходимо получить. </typeparam>
    public partial class TypeStuff<T> : IGenericTypeInfo {
        #region Static members

        /// <summary> <see cref="Type"/> для типа <typeparamref name="T"/>.</summary>
        public static readonly Type Type = typeof (T);

        /// <summary> <see cref="Type"/> для не-Nullable типа данных, привязанных к <see cref="Type"/>. </summary>
        public static readonly Type DenullType = Nullable.GetUnderlyingType(Type) ?? Type;

        /// <summary> <see cref="Type"/> для не-Enum типа данных, привязанных к <see cref="DenullType"/>. </summary>
        public static readonly Type EnumUndelyingType = Inner.CalcEnumUndelyingType();

        /// <summary> <see cref="EnStdType"/> для типа <typeparam name="T"/>. </summary>
        public static readonly EnStdType StdType = Type.ToStdType();

        /// <summary> <see cref="EnStdType"/> для не-Nullable типа <typeparam name="T"/>. </summary>
        public static readonly EnStdType DenullStdType = DenullType.ToStdType();

        /// <summary> <see cref="StdType"/> для не-Enum типа <typeparam name="T"/> через <see cref="EnumUndelyingType"/>. </summary>
        public static readonly EnStdType EnumUndelyingStdType = EnumUndelyingType.ToStdType();

        /// <summary>
        /// Type.Name is used without its namespace, and a Nullable type yields the generic name
        /// rather than the name of its underlying type.
        /// </summary>
        public static readonly string TypeName = Type.Name;

        /// <summary> Показывает, является ли <typeparamref name="T"/> типом данных-значением. </summary>
        public static readonly bool IsValueType = Type.IsValueType;

        /// <summary> Показывает, является ли <typeparamref name="T"/> типом данных-контейнером(System.Nullable). </summary>
        public static readonly bool IsNullableType = Type.IsNullableType();

        /// <summary> Показывает, является ли <typeparamref name="T"/> типом данных, размещаемых в куче. </summary>
        public static readonly bool IsReferenceType = !Type.IsValueType;

        /// <summary> Показывает, может ли значение типа <typeparamref name="T"/> равняться null. </summary>
        public static readonly bool CanBeNull = !Type.IsValueType || IsNullableType;

        /// <summary> Показывает, является ли <typeparamref name="T"/> целочисленным типом данных(знаковый и не знаковый с размерностью 8/16/32/64). </summary>
        public static readonly bool IsIntegerType = DenullStdType >= EnStdType.Int8 && DenullStdType <= EnStdType.UInt64;

        /// <summary> Показывает, является ли <typeparamref name="T"/> типом данных Integral(IntegerType + Char). </summary>
        public static readonly bool IsIntegralType = IsIntegerType || DenullStdType == EnStdType.Char;

        /// <summary> Показывает, является ли <typeparamref name="T"/> беззнаковым целочисленным типом данных. </summary>
        public static readonly bool IsUnsignedType = DenullStdType == EnStdType.UInt8 || DenullStdType == EnStdType.UInt16 || DenullStdType == EnStdType.UInt32 || DenullStdType == EnStdType.UInt64;

        /// <summary>
        /// Decimal is not included here. It has its own flag, IsDecimal.
        /// </summary>
        public static readonly bool IsFloatType = DenullStdType == EnStdType.Float || DenullStdType == EnStdType.Double;

        /// <summary>
        /// Checked on both Type and DenullType so that a Nullable enum also counts as an enum.
        /// </summary>
        public static readonly bool IsEnumType = Type.IsEnum || DenullType.IsEnum;

        public static readonly bool IsBool = DenullStdType == EnStdType.Bool;

        public static readonly bool IsDecimal = DenullStdType == EnStdType.Decimal;

        /// <summary>
        /// Char counts as numeric because it is part of IsIntegralType. Bool does not count as
        /// numeric.
        /// </summary>
        public static readonly bool IsNumbericType = IsIntegralType || IsFloatType || IsDecimal;

        public static readonly bool IsString = DenullStdType == EnStdType.String;

        public static readonly bool IsDateTime = DenullStdType == EnStdType.DateTime;

        public static readonly bool IsGuid = DenullStdType == EnStdType.Guid;

        public static readonly int Size = CalcSize();

        /// <summary>
        /// BaseInfo copies the fields declared above it, so it must stay after all of them. Static
        /// initializers run in declaration order, and a field moved below this point would be
        /// copied while still holding its default value.
        /// </summary>
        public static readonly GenericTypeInfoBase BaseInfo = new GenericTypeInfoBase {
            Type = Type,
            DenullType = DenullType,
            EnumUndelyingType = EnumUndelyingType,
            StdType = StdType,
            DenullStdType = DenullStdType,
            EnumUndelyingStdType = EnumUndelyingStdType,
            TypeName = TypeName,
            IsValueType = IsValueType,
            IsNullableType = IsNullableType,
            IsReferenceType = IsReferenceType,
            CanBeNull = CanBeNull,
            IsIntegerType = IsIntegerType,
            IsIntegralType = IsIntegralType,
            IsUnsignedType = IsUnsignedType,
            IsFloatType = IsFloatType,
            IsEnumType = IsEnumType,
            IsBool = IsBool,
            IsDecimal = IsDecimal,
            IsNumbericType = IsNumbericType,
            IsString = IsString,
            IsDateTime = IsDateTime,
            IsGuid = IsGuid,
            Size = Size
        };

        /// <summary> Возвращает конкретное дефолтное значение типа данных(аналог: T a = default(T)) </summary>
        public static readonly T DefaultValue = default (T);

        /// <summary> Возвращает 'пустое' значение типа данных(для значимых типов данных - аналогично DefaultValue; </summary>
        public static readonly T Empty = GetDefaultEvenIfConstructor();

        /// <summary> Возвращает компаратор для типа <typeparamref name="T"/>: <see cref="Func{T,T,bool}"/> </summary>
        public static readonly Func<T, T, bool> Less = Comparer<T>.IsLessThan;

        public static readonly Func<T, T, bool> Great = Comparer<T>.IsGreaterThan;

        public static readonly Func<T, T, bool> LessEqual = Comparer<T>.IsLessThanOrEqual;

        public static readonly Func<T, T, bool> GreatEqual = Comparer<T>.IsGreaterThanOrEqual;

        public static readonly Func<T, T, bool> Equal = Comparer<T>.IsEqualThan;

        public static readonly Func<T, T, bool> NonEqual = Comparer<T>.IsNotEqualThan;

        /// <summary> Возвращает компаратор для типа <typeparamref name="T"/>: <see cref="Func{T,T,int}"/> </summary>
        public static readonly Func<T, T, int> Compare = (v, w) => {
            // Equality is checked first and Less second, so any pair that is neither equal nor
            // less counts as greater and yields 1.
            if (Equal(v, w))
                return 0;
            return Less(v, w) ? -1 : 1;
        };

        /// <summary>
        /// Both arguments are passed through Denull first, so a null is compared as Empty.
        /// </summary>
        public static readonly Func<T, T, bool> Less_Denulled = (v, w) => Less(v.Denull(), w.Denull());

        public static readonly Func<T, T, bool> Great_Denulled = (v, w) => Great(v.Denull(), w.Denull());

        public static readonly Func<T, T, bool> LessEqual_Denulled = (v, w) => LessEqual(v.Denull(), w.Denull());

        public static readonly Func<T, T, bool> GreatEqual_Denulled = (v, w) => GreatEqual(v.Denull(), w.Denull());

        public static readonly Func<T, T, bool> Equal_Denulled = (v, w) => Equal(v.Denull(), w.Denull());

        public static readonly Func<T, T, bool> NonEqual_Denulled = (v, w) => NonEqual(v.Denull(), w.Denull());

        /// <summary> Возвращает компаратор для типа <typeparamref name="T"/>: <see cref="Func{T,T,int}"/> </summary>
        public static readonly Func<T, T, int> Compare_Denulled = (v, w) => {
            // Nulls sort before every non-null value, and two nulls compare as 0. Only pairs with
            // both values present reach Compare.
            if (IsNull(v)) {
                return IsNull(w) ? 0 : -1;
            }
            if (IsNull(w)) {
                return IsNull(v) ? 0 : 1;
            }
            return Compare(v.Denull(), w.Denull());
        };

        /// <summary>
        /// A null is less than any non-null value. When both are null, the call falls through to
        /// Less_Denulled, which compares Empty with Empty.
        /// </summary>
        public static readonly Func<T, T, bool> Less_LeastNull = (v, w) => {
            if (IsNull(v) && !IsNull(w)) {
                return true;
            }
            return Less_Denulled(v, w);
        };

        /// <summary>
        /// Any non-null value is greater than a null. When both are null, Great_Denulled decides on
        /// Empty against Empty.
        /// </summary>
        public static readonly Func<T, T, bool> Great_LeastNull = (v, w) => {
            if (IsNull(w) && !IsNull(v)) {
                return true;
            }
            return Great_Denulled(v, w);
        };

        /// <summary>
        /// A null on the left always counts as less-or-equal, whatever the right side holds.
        /// </summary>
        public static readonly Func<T, T, bool> LessEqual_LeastNull = (v, w) => {
            if (IsNull(v)) {
                return true;
            }
            return LessEqual_Denulled(v, w);
        };

        /// <summary>
        /// A null on the right always counts as greater-or-equal, whatever the left side holds.
        /// </summary>
        public static readonly Func<T, T, bool> GreatEqual_LeastNull = (v, w) => {
            if (IsNull(w)) {
                return true;
            }
            return GreatEqual_Denulled(v, w);
        };

        /// <summary>
        /// Any null gives false, even when both values are null. So this is not the inverse of
        /// NonEqual_LeastNull for a null-null pair.
        /// </summary>
        public static readonly Func<T, T, bool> Equal_LeastNull = (v, w) => {
            if (IsNull(v) || IsNull(w)) {
                return false;
            }
            return Equal_Denulled(v, w);
        };

        /// <summary>
        /// Exactly one null means the values differ. When both are null, NonEqual_Denulled compares
        /// Empty with Empty.
        /// </summary>
        public static readonly Func<T, T, bool> NonEqual_LeastNull = (v, w) => {
            if ((IsNull(v) && !IsNull(w)) || (IsNull(w) && !IsNull(v))) {
                return true;
            }
            return NonEqual_Denulled(v, w);
        };

        /// <summary> Возвращает компаратор для типа <typeparamref name="T"/>: <see cref="Func{T,T,int}"/> </summary>
        public static readonly Func<T, T, int> Compare_LeastNull = (v, w) => {
            // Same null ordering as Compare_Denulled: null sorts first, and two nulls compare as
            // 0.
            if (IsNull(v)) {
                return IsNull(w) ? 0 : -1;
            }
            if (IsNull(w)) {
                return IsNull(v) ? 0 : 1;
            }
            return Compare_Denulled(v, w);
        };

        public static readonly Func<T, bool> IsNullOrEmpty = v => IsNull(v) || IsEmpty(v);

        /// <summary>
        /// For a value type that is not Nullable, v == null is always false, so every LeastNull
        /// variant reduces to its Denulled one.
        /// </summary>
        public static readonly Func<T, bool> IsNull = v => v == null;

        /// <summary>
        /// A value is compared to Empty, not to DefaultValue, so a reference type counts as empty
        /// when it equals the instance built by GetDefaultEvenIfConstructor.
        /// </summary>
        public static readonly Func<T, bool> IsEmpty = v => Equal(v, Empty);

        /// <summary>
        /// Null is replaced by Empty rather than default(T), so comparisons that go through Denull
        /// see a real instance.
        /// </summary>
        public static readonly Func<T, T> Denull = v => IsNull(v) ? Empty : v;

        /// <summary>
        /// Gives the unmanaged marshaled size in bytes, for example 4 for int. It does not give the
        /// managed size.
        /// </summary>
        static int CalcSize() {
            try {
                // Marshal.SizeOf throws ArgumentException for types it cannot marshal, such as
                // generic types. Size is then 0, so 0 means "no known size", not an empty type.
                return System.Runtime.InteropServices.Marshal.SizeOf(typeof (T));
            }
            catch (ArgumentException) {
                return 0;
            }
        }

        #endregion Static members
    }
}
