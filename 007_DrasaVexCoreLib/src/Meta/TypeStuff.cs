using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Meta;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DrasaVex.CoreLib.Meta
{
#if DUPLICATE_ENSTDTYPE // second copy of EnStdType; Meta/IMeta_TypeInfo.cs holds the one in the build
  /// <summary>
  /// Типы перечислений, отображаемых в стандартные числовые типы .NET.
  /// </summary>
  public enum EnStdType
  {
    /// <summary>
    /// Представлено неподдерживаемым типом.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Специальное значение, указывающее отсутствие корректного типа.
    /// </summary>
    None,
    /// <summary>
    /// System.String
    /// </summary>
    String,
    /// <summary>
    /// System.Int32
    /// </summary>
    Int32,
    /// <summary>
    /// System.Int64
    /// </summary>
    Int64,
    /// <summary>
    /// System.Int16
    /// </summary>
    Int16,
    /// <summary>
    /// System.SByte
    /// </summary>
    Int8,
    /// <summary>
    /// System.UInt32
    /// </summary>
    UInt32,
    /// <summary>
    /// System.UInt64
    /// </summary>
    UInt64,
    /// <summary>
    /// System.UInt16
    /// </summary>
    UInt16,
    /// <summary>
    /// System.Byte
    /// </summary>
    UInt8,
    /// <summary>
    /// System.Double
    /// </summary>
    Double,
    /// <summary>
    /// System.Single
    /// </summary>
    Single,
    /// <summary>
    /// System.Decimal
    /// </summary>
    Decimal,
    /// <summary>
    /// System.Char
    /// </summary>
    Char,
    /// <summary>
    /// System.Boolean
    /// </summary>
    Bool,
    /// <summary>
    /// System.Guid
    /// </summary>
    Guid,
    /// <summary>
    /// System.DateTime
    /// </summary>
    DateTime,
    /// <summary>
    /// System.Nullable&lt;System.Int32&gt;
    /// </summary>
    NuInt32,
    /// <summary>
    /// System.Nullable&lt;System.Int64&gt;
    /// </summary>
    NuInt64,
    /// <summary>
    /// System.Nullable&lt;System.Int16&gt;
    /// </summary>
    NuInt16,
    /// <summary>
    /// System.Nullable&lt;System.SByte&gt;
    /// </summary>
    NuInt8,
    /// <summary>
    /// System.Nullable&lt;System.UInt32&gt;
    /// </summary>
    NuUInt32,
    /// <summary>
    /// System.Nullable&lt;System.UInt64&gt;
    /// </summary>
    NuUInt64,
    /// <summary>
    /// System.Nullable&lt;System.UInt16&gt;
    /// </summary>
    NuUInt16,
    /// <summary>
    /// System.Nullable&lt;System.Byte&gt;
    /// </summary>
    NuUInt8,
    /// <summary>
    /// System.Nullable&lt;System.Double&gt;
    /// </summary>
    NuDouble,
    /// <summary>
    /// System.Nullable&lt;System.Single&gt;
    /// </summary>
    NuSingle,
    /// <summary>
    /// System.Nullable&lt;System.Decimal&gt;
    /// </summary>
    NuDecimal,
    /// <summary>
    /// System.Nullable&lt;System.Char&gt;
    /// </summary>
    NuChar,
    /// <summary>
    /// System.Nullable&lt;System.Boolean&gt;
    /// </summary>
    NuBool,
    /// <summary>
    /// System.Nullable&lt;System.Guid&gt;
    /// </summary>
    NuGuid,
    /// <summary>
    /// System.Nullable&lt;System.DateTime&gt;
    /// </summary>
    NuDateTime,
    /// <summary>
    /// Перечисление, совместимое с System.Int32
    /// </summary>
    EnumInt32,
    /// <summary>
    /// Перечисление, совместимое с System.Int64
    /// </summary>
    EnumInt64,
    /// <summary>
    /// Перечисление, совместимое с System.Int16
    /// </summary>
    EnumInt16,
    /// <summary>
    /// Перечисление, совместимое с System.SByte
    /// </summary>
    EnumInt8,
    /// <summary>
    /// Перечисление, совместимое с System.UInt32
    /// </summary>
    EnumUInt32,
    /// <summary>
    /// Перечисление, совместимое с System.UInt64
    /// </summary>
    EnumUInt64,
    /// <summary>
    /// Перечисление, совместимое с System.UInt16
    /// </summary>
    EnumUInt16,
    /// <summary>
    /// Перечисление, совместимое с System.Byte
    /// </summary>
    EnumUInt8,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.Int32
    /// </summary>
    NuEnumInt32,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.Int64
    /// </summary>
    NuEnumInt64,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.Int16
    /// </summary>
    NuEnumInt16,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.SByte
    /// </summary>
    NuEnumInt8,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.UInt32
    /// </summary>
    NuEnumUInt32,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.UInt64
    /// </summary>
    NuEnumUInt64,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.UInt16
    /// </summary>
    NuEnumUInt16,
    /// <summary>
    /// Nullable-значение перечисления, совместимого с System.Byte
    /// </summary>
    NuEnumUInt8
  }
#endif

  ///<summary>
  ///Класс TypeStuff предоставляет вспомогательные методы
  ///классификации и проверки типов.
  ///</summary>
  public static partial class TypeStuff
  {
    /// <summary>
    /// Reference assemblies used by CanCacheTypeInfo to decide which types may be cached.
    /// </summary>
    private static readonly Assembly fMscorLib = typeof(Object).Assembly;
    private static readonly Assembly fSystemCore = typeof(Expression).Assembly;

    /// <summary>
    /// Shared cache of method parameters, created with a size argument of 200.
    /// </summary>
    private static readonly CacheDict<MethodBase, ParameterInfo[]> fParamInfoCache =
                    new CacheDict<MethodBase,ParameterInfo[]>(200);

    #region Methods: IsNullableType, AreEquivalentTypes, AreAssignable
    /// <summary>
    /// Возвращает соответствующий стандартный тип для
    /// указанного типа.
    /// </summary>
    /// <remarks>
    /// Поддерживаемые типы соответствуют:
    /// <list type="table">
    /// <listheader>
    /// <term>Имя типа</term>
    /// <description>Стандартное</description>
    /// </listheader>
    /// <item>
    /// <term>String</term>
    /// <description>System.String</description>
    /// </item>
    /// <item>
    /// <term>Int32</term>
    /// <description>System.Int32</description>
    /// </item>
    /// <item>
    /// <term>Int64</term>
    /// <description>System.Int64</description>
    /// </item>
    /// <item>
    /// <term>Int16</term>
    /// <description>System.Int16</description>
    /// </item>
    /// <item>
    /// <term>Int8</term>
    /// <description>System.SByte</description>
    /// </item>
    /// <item>
    /// <term>UInt32</term>
    /// <description>System.UInt32</description>
    /// </item>
    /// <item>
    /// <term>UInt64</term>
    /// <description>System.UInt64</description>
    /// </item>
    /// <item>
    /// <term>UInt16</term>
    /// <description>System.UInt16</description>
    /// </item>
    /// <item>
    /// <term>UInt8</term>
    /// <description>System.Byte</description>
    /// </item>
    /// <item>
    /// <term>Double</term>
    /// <description>System.Double</description>
    /// </item>
    /// <item>
    /// <term>Single</term>
    /// <description>System.Single</description>
    /// </item>
    /// <item>
    /// <term>Decimal</term>
    /// <description>System.Decimal</description>
    /// </item>
    /// <item>
    /// <term>Char</term>
    /// <description>System.Char</description>
    /// </item>
    /// <item>
    /// <term>Bool</term>
    /// <description>System.Boolean</description>
    /// </item>
    /// <item>
    /// <term>Guid</term>
    /// <description>System.Guid</description>
    /// </item>
    /// <item>
    /// <term>DateTime</term>
    /// <description>System.DateTime</description>
    /// </item>
    /// <item>
    /// <term>NuInt32</term>
    /// <description>System.Nullable&lt;System.Int32&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuInt64</term>
    /// <description>System.Nullable&lt;System.Int64&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuInt16</term>
    /// <description>System.Nullable&lt;System.Int16&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuInt8</term>
    /// <description>System.Nullable&lt;System.SByte&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuUInt32</term>
    /// <description>System.Nullable&lt;System.UInt32&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuUInt64</term>
    /// <description>System.Nullable&lt;System.UInt64&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuUInt16</term>
    /// <description>System.Nullable&lt;System.UInt16&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuUInt8</term>
    /// <description>System.Nullable&lt;System.Byte&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuDouble</term>
    /// <description>System.Nullable&lt;System.Double&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuSingle</term>
    /// <description>System.Nullable&lt;System.Single&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuDecimal</term>
    /// <description>System.Nullable&lt;System.Decimal&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuChar</term>
    /// <description>System.Nullable&lt;System.Char&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuBool</term>
    /// <description>System.Nullable&lt;System.Boolean&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuGuid</term>
    /// <description>System.Nullable&lt;System.Guid&gt;</description>
    /// </item>
    /// <item>
    /// <term>NuDateTime</term>
    /// <description>System.Nullable&lt;System.DateTime&gt;</description>
    /// </item>
    /// <item>
    /// <term>EnumInt32</term>
    /// <description>Перечисление, совместимое с System.Int32</description>
    /// </item>
    /// <item>
    /// <term>EnumInt64</term>
    /// <description>Перечисление, совместимое с System.Int64</description>
    /// </item>
    /// <item>
    /// <term>EnumInt16</term>
    /// <description>Перечисление, совместимое с System.Int16</description>
    /// </item>
    /// <item>
    /// <term>EnumInt8</term>
    /// <description>Перечисление, совместимое с System.SByte</description>
    /// </item>
    /// <item>
    /// <term>EnumUInt32</term>
    /// <description>Перечисление, совместимое с System.UInt32</description>
    /// </item>
    /// <item>
    /// <term>EnumUInt64</term>
    /// <description>Перечисление, совместимое с System.UInt64</description>
    /// </item>
    /// <item>
    /// <term>EnumUInt16</term>
    /// <description>Перечисление, совместимое с System.UInt16</description>
    /// </item>
    /// <item>
    /// <term>EnumUInt8</term>
    /// <description>Перечисление, совместимое с System.Byte</description>
    /// </item>
    /// <item>
    /// <term>NuEnumInt32</term>
    /// <description>Nullable-значение перечисления, совместимого с System.Int32</description>
    /// </item>
    /// <item>
    /// <term>NuEnumInt64</term>
    /// <description>Nullable-значение перечисления, совместимого с System.Int64</description>
    /// </item>
    /// <item>
    /// <term>NuEnumInt16</term>
    /// <description>Nullable-значение перечисления, совместимого с System.Int16</description>
    /// </item>
    /// <item>
    /// <term>NuEnumInt8</term>
    /// <description>Nullable-значение перечисления, совместимого с System.SByte</description>
    /// </item>
    /// <item>
    /// <term>NuEnumUInt32</term>
    /// <description>Nullable-значение перечисления, совместимого с System.UInt32</description>
    /// </item>
    /// <item>
    /// <term>NuEnumUInt64</term>
    /// <description>Nullable-значение перечисления, совместимого с System.UInt64</description>
    /// </item>
    /// <item>
    /// <term>NuEnumUInt16</term>
    /// <description>Nullable-значение перечисления, совместимого с System.UInt16</description>
    /// </item>
    /// <item>
    /// <term>NuEnumUInt8</term>
    /// <description>Nullable-значение перечисления, совместимого с System.Byte</description>
    /// </item>
    /// </list>
    /// </remarks>
    /// <param name="aType"></param>
    /// <returns>Возвращает один из типов, список которых 
    /// представлен выше.</returns>
    public static EnStdType GetStdType(Type aType)
    {
      // Null gives None, which is kept apart from Unknown, the result for a real but unsupported
      // type.
      if (aType == null)
        return EnStdType.None;
      #region Handling specific types
      // Exact type matches only; a derived or wrapped type falls through to the checks below.
      if (aType == typeof(String))
        return EnStdType.String;
      if (aType == typeof(Int32))
        return EnStdType.Int32;
      if (aType == typeof(Int64))
        return EnStdType.Int64;
      if (aType == typeof(Int16))
        return EnStdType.Int16;
      if (aType == typeof(SByte))
        return EnStdType.Int8;
      if (aType == typeof(UInt32))
        return EnStdType.UInt32;
      if (aType == typeof(UInt64))
        return EnStdType.UInt64;
      if (aType == typeof(UInt16))
        return EnStdType.UInt16;
      if (aType == typeof(Byte))
        return EnStdType.UInt8;
      if (aType == typeof(Double))
        return EnStdType.Double;
      if (aType == typeof(Single))
        return EnStdType.Single;
      if (aType == typeof(Decimal))
        return EnStdType.Decimal;
      if (aType == typeof(Char))
        return EnStdType.Char;
      if (aType == typeof(Boolean))
        return EnStdType.Bool;
      if (aType == typeof(Guid))
        return EnStdType.Guid;
      if (aType == typeof(DateTime))
        return EnStdType.DateTime;
      //
      if (aType == typeof(Int32?))
        return EnStdType.NuInt32;
      if (aType == typeof(Int64?))
        return EnStdType.NuInt64;
      if (aType == typeof(Int16?))
        return EnStdType.NuInt16;
      if (aType == typeof(SByte?))
        return EnStdType.NuInt8;
      if (aType == typeof(UInt32?))
        return EnStdType.NuUInt32;
      if (aType == typeof(UInt64?))
        return EnStdType.NuUInt64;
      if (aType == typeof(UInt16?))
        return EnStdType.NuUInt16;
      if (aType == typeof(Byte?))
        return EnStdType.NuUInt8;
      if (aType == typeof(Double?))
        return EnStdType.NuDouble;
      if (aType == typeof(Single?))
        return EnStdType.NuSingle;
      if (aType == typeof(Decimal?))
        return EnStdType.NuDecimal;
      if (aType == typeof(Char?))
        return EnStdType.NuChar;
      if (aType == typeof(Boolean?))
        return EnStdType.NuBool;
      if (aType == typeof(Guid?))
        return EnStdType.NuGuid;
      if (aType == typeof(DateTime?))
        return EnStdType.NuDateTime;

      // enum-types
      Type EType;
      // Enums go by their underlying type, so an enum backed by byte yields EnumUInt8 whatever its
      // own name.
      if (aType.IsEnum)
      {
        EType = Enum.GetUnderlyingType(aType);

        if (EType == typeof(Int32))
          return EnStdType.EnumInt32;
        if (EType == typeof(Int64))
          return EnStdType.EnumInt64;
        if (EType == typeof(Int16))
          return EnStdType.EnumInt16;
        if (EType == typeof(SByte))
          return EnStdType.EnumInt8;
        if (EType == typeof(UInt32))
          return EnStdType.EnumUInt32;
        if (EType == typeof(UInt64))
          return EnStdType.EnumUInt64;
        if (EType == typeof(UInt16))
          return EnStdType.EnumUInt16;
        if (EType == typeof(Byte))
          return EnStdType.EnumUInt8;
      }

      // Nullable.GetUnderlyingType returns null for non-Nullable types, which the null check
      // guards against.
      Type oType =  Nullable.GetUnderlyingType(aType);
      if (oType != null && oType.IsEnum)
      {
        EType = Enum.GetUnderlyingType(oType);
  
        if (EType == typeof(Int32))
          return EnStdType.NuEnumInt32;
        if (EType == typeof(Int64))
          return EnStdType.NuEnumInt64;
        if (EType == typeof(Int16))
          return EnStdType.NuEnumInt16;
        if (EType == typeof(SByte))
          return EnStdType.NuEnumInt8;
        if (EType == typeof(UInt32))
          return EnStdType.NuEnumUInt32;
        if (EType == typeof(UInt64))
          return EnStdType.NuEnumUInt64;
        if (EType == typeof(UInt16))
          return EnStdType.NuEnumUInt16;
        if (EType == typeof(Byte))
          return EnStdType.NuEnumUInt8;
      }

      #endregion Handling specific types
      // Reached by unlisted types such as Object or TimeSpan, and by their Nullable forms.
      return EnStdType.Unknown;
    }

    ///<summary>
    ///Возвращает тип, обёрнутый в Nullable-оболочку,
    ///либо сам указанный тип, если он не является Nullable-типом.
    ///</summary>
    ///<param name="aType"></param>
    ///<returns></returns>
    public static Type GetDenulledType(Type aType)
    {
      // Only Nullable<T> is unwrapped, and only one level; a reference type is returned unchanged.
      if (IsNullableType(aType))
        return aType.GetGenericArguments()[0];
      else
        return aType;
    }
    ///<summary>
    ///Возвращает Nullable-оболочку для значимого типа,
    ///либо сам указанный тип в остальных случаях.
    ///</summary>
    ///<param name="aType"></param>
    ///<returns></returns>
    public static Type GetNullableType(Type aType)
    {
      // Nullable types are returned as they are, since Nullable of Nullable is not a valid type.
      if (aType.IsValueType
          && !IsNullableType(aType))
        return typeof(Nullable<>).MakeGenericType(aType);
      else
        return aType;
    }

    ///<summary>
    ///Проверяет является ли указанный тип
    ///типом Nullable, то есть Nullable-оболочкой другого типа.
    ///</summary>
    ///<param name="aType"></param>
    ///<returns></returns>
    public static bool IsNullableType(this Type aType)
    {
      // Compares the open generic definition so that every Nullable<T> matches, whatever T is.
      return aType.IsGenericType
        && aType.GetGenericTypeDefinition() == typeof(Nullable<>);
    }

    ///<summary>
    ///Проверяет являются ли типы эквивалентными.
    ///</summary>
    ///<param name="aT1"></param>
    ///<param name="aT2"></param>
    ///<returns></returns>
    public static bool AreEquivalentTypes(Type aT1, Type aT2)
    {
      // IsEquivalentTo also matches types marked equivalent across assemblies, such as embedded
      // COM interop types; plain equality is the quick path.
      return aT1 == aT2 || aT1.IsEquivalentTo(aT2);
    }
    ///<summary>
    ///Проверяет является ли один Reference-тип присваиваемым
    ///другому.
    ///</summary>
    ///<param name="aDest"></param>
    ///<param name="aSrc"></param>
    ///<returns></returns>
    public static bool AreReferenceAssignable(Type aDest, Type aSrc)
    {
      if (AreEquivalentTypes(aDest, aSrc))
        return true;

      // Assignability through IsAssignableFrom counts here only when both types are reference
      // types; boxing and value conversions are not taken into account.
      if (!aDest.IsValueType
           && !aSrc.IsValueType
           && (aDest.IsAssignableFrom(aSrc)))
        return true;

      return false;
    }

    ///<summary>
    ///Проверяет допустимость указанного типа экземпляра в рамках
    ///типа объявления члена.
    ///</summary>
    ///<param name="aMember">Объект типа <see cref="MemberInfo"/>.</param>
    ///<param name="aInstanceType">Тип объекта, для которого необходимо провести проверку.</param>
    ///<returns></returns>
    public static bool IsValidInstanceType(
                            MemberInfo aMember,
                            Type aInstanceType)
    {

      Type declaringType = aMember.DeclaringType;

      // A reference instance type passes when it is the declaring type or derives from it or
      // implements it.
      if (AreReferenceAssignable(declaringType, aInstanceType))
        return true;

      // для значимых типов дополнительно проверяем
      // базовые типы и реализуемые интерфейсы
      if (aInstanceType.IsValueType)
      {
        // A value type is accepted for members declared on object, ValueType, Enum for enums, or
        // an interface it implements, since it boxes to these.
        if (AreReferenceAssignable(declaringType, typeof(Object)))
          return true;
        if (AreReferenceAssignable(declaringType, typeof(ValueType)))
          return true;
        if (aInstanceType.IsEnum && AreReferenceAssignable(declaringType, typeof(Enum)))
          return true;
        // Each interface the value type implements is compared against the declaring interface, so
        // an int fits members declared on IComparable.
        if(declaringType.IsInterface)
        {
          foreach (Type iType in aInstanceType.GetInterfaces())
            if (AreReferenceAssignable(declaringType, iType))
              return true;
        }
      }

      return false;
    }
    #endregion Methods: IsNullableType, AreEquivalentTypes, AreAssignable
  }
}
