using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.CoreLib.Meta.Internal
{
   /// <summary>
   /// Static helpers for decimal values. Each nullable comparison comes in three forms: a plain
   /// overload, where a missing value fails every ordering test; _Denulled, where a missing value
   /// counts as 0; and _LeastNull, where a missing value sorts before every value.
   /// </summary>
   static public class ConcreteTypes_Decimal
   {
      #region Comparsion for decimal

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Less(Decimal aValue1, Decimal aValue2)
      {
         return aValue1 < aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(Decimal aValue1, Decimal aValue2)
      {
         return aValue1 > aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(Decimal aValue1, Decimal aValue2)
      {
         return aValue1 <= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(Decimal aValue1, Decimal aValue2)
      {
         return aValue1 >= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(Decimal aValue1, Decimal aValue2)
      {
         // Decimal equality ignores scale, so 1.0m and 1.00m are equal.
         return aValue1 == aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(Decimal aValue1, Decimal aValue2)
      {
         return aValue1 != aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public int Compare(Decimal aValue1, Decimal aValue2)
      {
         // Returns only -1, 0 or 1, never the size of the difference, so callers may test for
         // exactly -1 or 1.
         if (aValue1 < aValue2) return -1;
         if (aValue1 > aValue2) return 1;

         return 0;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Less(Decimal? aValue1, Decimal? aValue2)
      {
         // A lifted comparison is false when either side is null, so Less(null, 5) and Less(5,
         // null) are both false. The result is also false when both are null.
         return (aValue1 < aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 > aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 <= aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 >= aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(Decimal? aValue1, Decimal? aValue2)
      {
         // Lifted equality treats two nulls as equal and a null against any value as unequal. So
         // Equal(null, null) is true and Equal(null, 0) is false, unlike Equal_Denulled.
         return (aValue1 == aValue2);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(Decimal? aValue1, Decimal? aValue2)
      {
         // This is the exact negation of Equal, so NonEqual(null, 0) is true.
         return (aValue1 != aValue2);
      }

      /// <summary>
      /// A missing value becomes 0 before comparing, so Less_Denulled(null, 1) is true and
      /// Less_Denulled(null, -1) is false.
      /// </summary>
      static public Boolean Less_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// null and 0 compare as equal here: Equal_Denulled(null, 0) is true.
      /// </summary>
      static public Boolean Equal_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// A missing value is read as 0, so null and 0 give 0 and cannot be told apart in the sort
      /// order.
      /// </summary>
      static public int Compare_Denulled(Decimal? aValue1, Decimal? aValue2)
      {
         Decimal vValue1 = aValue1.GetValueOrDefault();
         Decimal vValue2 = aValue2.GetValueOrDefault();

         if (vValue1 < vValue2) return -1;
         if (vValue1 > vValue2) return 1;

         return 0;
      }

      /// <summary>
      /// null counts as smaller than any value, including negative ones: Less_LeastNull(null, -5)
      /// is true, but Less_LeastNull(null, null) is false.
      /// </summary>
      static public Boolean Less_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 == null) ? false : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         // A null first operand is always less-or-equal, whatever the second operand is.
         return (aValue1 == null) ? true : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         // A null first operand is greater-or-equal only when the second is also null.
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      static public Boolean Equal_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         // Unlike _Denulled, null and 0 are not equal here; only two nulls are.
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// This is the total order behind the _LeastNull predicates: null sorts first, two nulls tie,
      /// and two values compare normally.
      /// </summary>
      static public int Compare_LeastNull(Decimal? aValue1, Decimal? aValue2)
      {
         Decimal? vValue1 = aValue1;
         Decimal? vValue2 = aValue2;

         if (vValue1 != null)
         {
            if (vValue2 != null)
            {
               // Both values are known to be non-null here, so the lifted operators act as plain
               // decimal comparisons.
               if (vValue1 < vValue2) return -1;
               if (vValue1 > vValue2) return 1;
               else return 0;
            }
            else
               return 1;
         }
         else
            if (vValue2 != null)
            return (-1);
         else
            return 0;
      }
      #endregion


      #region Empty checks for decimal

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNullOrEmpty(Decimal aValue1)
      {
         // A value type cannot be null, so "null or empty" reduces to being equal to EmptyValue
         // (0).
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNull(Decimal aValue1)
      {
         // A non-nullable decimal can never be null.
         return false;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsEmpty(Decimal aValue1)
      {
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Decimal Denull(Decimal aValue1)
      {
         return aValue1;
      }

      static public Boolean IsNullOrEmpty_Nullable(Decimal? aValue1)
      {
         // Both null and 0 count here, because null turns into 0 first.
         return (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public Boolean IsNull_Nullable(Decimal? aValue1)
      {
         return (aValue1 == null);
      }

      static public Boolean IsEmpty_Nullable(Decimal? aValue1)
      {
         // Only a present 0 counts as empty. null gives false, which keeps this separate from
         // IsNull_Nullable.
         return (aValue1 != null) && (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public Decimal? Denull_Nullable(Decimal? aValue1)
      {
         // The result always has a value: null becomes 0, so callers never receive null.
         return new Decimal?(aValue1.GetValueOrDefault());
      }
      #endregion


      /// <summary>
      /// Zero is the "empty" marker for decimals, so a stored 0 is indistinguishable from "not
      /// entered" in the empty checks.
      /// </summary>
      public static readonly decimal EmptyValue = 0;
      public static readonly decimal? EmptyValue_Nullable = new decimal?(0);

   }
}
