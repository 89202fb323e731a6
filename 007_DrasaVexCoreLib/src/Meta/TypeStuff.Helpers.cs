using System;

namespace DrasaVex.CoreLib.Meta
{
	public static partial class TypeStuff
	{
		public static EnStdType ToStdType(this Type aType) { return GetStdType(aType); }
	}

	/// <summary>
	/// Comparison functors for T with the meaning of the C# operators: a null on either side
	/// makes the ordering tests false, and equality holds for two nulls. Values are ordered by
	/// the framework comparer (Default), so T must be comparable when a test is called.
	/// </summary>
	public static class Comparer<T>
	{
		public static readonly System.Collections.Generic.Comparer<T> Default = System.Collections.Generic.Comparer<T>.Default;
		private static readonly bool fCanBeNull = default(T) == null;
		private static bool AnyNull(T a, T b) { return fCanBeNull && (a == null || b == null); }

		public static readonly Func<T, T, bool> IsLessThan = (a, b) => !AnyNull(a, b) && Default.Compare(a, b) < 0;
		public static readonly Func<T, T, bool> IsGreaterThan = (a, b) => !AnyNull(a, b) && Default.Compare(a, b) > 0;
		public static readonly Func<T, T, bool> IsLessThanOrEqual = (a, b) => !AnyNull(a, b) && Default.Compare(a, b) <= 0;
		public static readonly Func<T, T, bool> IsGreaterThanOrEqual = (a, b) => !AnyNull(a, b) && Default.Compare(a, b) >= 0;
		public static readonly Func<T, T, bool> IsEqualThan = (a, b) => AnyNull(a, b) ? (a == null && b == null) : Default.Compare(a, b) == 0;
		public static readonly Func<T, T, bool> IsNotEqualThan = (a, b) => !IsEqualThan(a, b);
	}

	public partial class TypeStuff<T>
	{
		private static class Inner
		{
			/// <summary>The integer type an enum (or nullable enum) is stored as; for other types the type without Nullable.</summary>
			internal static Type CalcEnumUndelyingType()
			{
				Type lType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
				return lType.IsEnum ? Enum.GetUnderlyingType(lType) : lType;
			}
		}

		/// <summary>
		/// The 'empty' value: for Nullable of a value type the zero value (not null), for string
		/// an empty string, otherwise default(T); no class instance is constructed.
		/// </summary>
		private static T GetDefaultEvenIfConstructor()
		{
			Type lUnder = Nullable.GetUnderlyingType(typeof(T));
			if (lUnder != null) return (T)Activator.CreateInstance(lUnder);
			if (typeof(T) == typeof(string)) return (T)(object)string.Empty;
			return default(T);
		}
	}
}

namespace DrasaVex.CoreLib
{
	public static class MetaStuff
	{
		/// <summary>Null replaced by the type's empty value (TypeStuff&lt;T&gt;.Empty).</summary>
		public static T Denull<T>(this T aValue) { return Meta.TypeStuff<T>.Denull(aValue); }
	}
}
