/*
 * Decides whether reflection data for a type may be cached, caches method parameter arrays in the
 * shared fParamInfoCache only for such types, and finds user-defined conversion operators through
 * that cache. The type must come from the assembly of Object or of Expression, and so must its
 * generic arguments.
 */
using System.Linq.Expressions;
using System.Reflection;
using System;

namespace DrasaVex.CoreLib.Meta
{
  public static partial class TypeStuff
  {
    /// <summary>
    /// Проверяет возможность кэширования
    /// информации для указанного типа: тип и все его
    /// аргументы-параметры должны принадлежать системным сборкам.
    /// </summary>
    /// <param name="aType"></param>
    /// <returns></returns>
    internal static bool CanCacheTypeInfo(this Type aType)
    {
      Assembly asm = aType.Assembly;
      if (asm != fMscorLib && asm != fSystemCore)
        return false;
      if (aType.IsGenericType)
      {
        // Each generic argument is checked recursively, so List<int> passes but List of a type
        // from another assembly fails.
        Type[] args = aType.GetGenericArguments();
        //  проверяем все аргументы-параметры
        foreach(Type argType in args)
          if (!CanCacheTypeInfo(argType))
            return false;
      }
      return true;
    }

    internal static ParameterInfo[] GetParametersCached(MethodBase aMethod)
    {
      // кэшируем информацию о параметрах метода
      var paramCache = fParamInfoCache;
      ParameterInfo[] paramInfo;
      if (!paramCache.TryGetValue(aMethod, out paramInfo))
      {
      paramInfo = aMethod.GetParameters();
      Type myType = aMethod.DeclaringType;
      // Methods with no declaring type, or declared outside those assemblies, get a fresh
      // GetParameters result on every call and are never stored.
      if (myType != null && CanCacheTypeInfo(myType))
        paramCache[aMethod] = paramInfo;
      }

      return paramInfo;
    }

    private static MethodInfo FindConversionOperator(
                                MethodInfo[] aMethods,
                                Type aTypeFrom,
                                Type aTypeTo,
                                bool aImplicitOnly)
    {
      foreach (MethodInfo mi in aMethods)
      {
        // op_Implicit is always considered; op_Explicit only when aImplicitOnly is false; any
        // other method name is skipped.
        if (mi.Name != "op_Implicit")
        {
          if (aImplicitOnly)
            continue;
          if (mi.Name != "op_Explicit")
            continue;
        }

        if (!AreEquivalentTypes(mi.ReturnType, aTypeTo))
          continue;

        ParameterInfo[] pi = GetParametersCached(mi);
        // Only the first parameter is compared, since a user-defined conversion operator takes
        // exactly one.
        if (AreEquivalentTypes(pi[0].ParameterType, aTypeFrom))
          return mi;

      }

      return null;
    }

    private static bool IsCovariant(Type aType)
    {
      return (aType.GenericParameterAttributes &
              GenericParameterAttributes.Covariant) != 0;
    }

    private static bool IsContravariant(Type aType)
    {
      return (aType.GenericParameterAttributes &
              GenericParameterAttributes.Contravariant) != 0;
    }

    private static bool IsInvariant(Type aType)
    {
      // No variance bits set means the parameter is declared neither in nor out.
      return (aType.GenericParameterAttributes &
              GenericParameterAttributes.VarianceMask) == 0;
    }

    private static bool IsDelegate(Type aType)
    {
      return aType.IsSubclassOf(typeof(MulticastDelegate));
    }
  }
}
