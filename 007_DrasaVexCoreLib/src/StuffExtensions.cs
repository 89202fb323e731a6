using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DrasaVex.CoreLib
{
	/// <summary>Small extension methods on framework types that callers use next to Stuff and Stable.</summary>
	public static class StuffExtensions
	{
		public static decimal ToDecimal(this int aValue) { return aValue; }
		/// <summary>Through Convert, so 0.06 gives exactly 0.06m.</summary>
		public static decimal ToDecimal(this double aValue) { return Convert.ToDecimal(aValue); }

		/// <summary>string.Format with the stable culture.</summary>
		public static string Fmt(this string aFormat, params object[] aArgs) { return string.Format(Stable.Culture, aFormat, aArgs); }

		/// <summary>The date as dd.MM.yyyy; null gives an empty string.</summary>
		public static string ToRussString(this DateTime? aDate) { return Stable.DateToStr(aDate); }
		public static string ToRussString(this DateTime aDate) { return Stable.DateToStr(aDate); }

		public static bool XIsEmpty(this Guid aValue) { return aValue == Guid.Empty; }

		/// <summary>The value stored under aKey, or aDefault when there is none.</summary>
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> aDict, TKey aKey, TValue aDefault)
		{
			TValue lValue;
			return aDict != null && aKey != null && aDict.TryGetValue(aKey, out lValue) ? lValue : aDefault;
		}

		/// <summary>The attribute's value, or aDefault when the attribute is missing.</summary>
		public static string XStringAttribute(this XElement aNode, string aName, string aDefault)
		{
			XAttribute lAttr = aNode?.Attribute(aName);
			return lAttr != null ? lAttr.Value : aDefault;
		}
		/// <summary>The attribute as an integer, or aDefault when it is missing or not a number.</summary>
		public static int XIntAttribute(this XElement aNode, string aName, int aDefault)
		{
			XAttribute lAttr = aNode?.Attribute(aName);
			return lAttr != null ? Stable.StrToInt(lAttr.Value, aDefault) : aDefault;
		}
	}
}
