using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.CoreLib.Meta.Internal
{
   /// <summary>
   /// Static helpers for DateTime values, laid out the same way as the decimal helpers. The
   /// _Denulled forms treat a missing value as DateTime.MinValue rather than 0.
   /// </summary>
   static public class ConcreteTypes_DateTime
   {
      #region Comparsion for DateTime

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Less(DateTime aValue1, DateTime aValue2)
      {
         // DateTime operators compare only Ticks and ignore Kind. A UTC time and a local time with
         // the same ticks therefore compare as equal.
         return aValue1 < aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(DateTime aValue1, DateTime aValue2)
      {
         return aValue1 > aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(DateTime aValue1, DateTime aValue2)
      {
         return aValue1 <= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(DateTime aValue1, DateTime aValue2)
      {
         return aValue1 >= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(DateTime aValue1, DateTime aValue2)
      {
         // Equality is by Ticks alone, so values that differ only in Kind are equal.
         return aValue1 == aValue2;
      }
      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(DateTime aValue1, DateTime aValue2)
      {
         return aValue1 != aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public int Compare(DateTime aValue1, DateTime aValue2)
      {
         // Returns only -1, 0 or 1.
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
      static public Boolean Less(DateTime? aValue1, DateTime? aValue2)
      {
        // The null tests run first, so GetValueOrDefault never substitutes MinValue into the
        // comparison. A missing value makes every ordering test false.
        return ((aValue1 != null) && (aValue2 != null)) && (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(DateTime? aValue1, DateTime? aValue2)
      {
         return ((aValue1 != null) && (aValue2 != null)) && (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(DateTime? aValue1, DateTime? aValue2)
      {
         return ((aValue1 != null) && (aValue2 != null)) && (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(DateTime? aValue1, DateTime? aValue2)
      {
         return ((aValue1 != null) && (aValue2 != null)) && (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(DateTime? aValue1, DateTime? aValue2)
      {
        // The first part requires both sides to be null or both present. The second part compares
        // values only when both are present. Two nulls are therefore equal, and null against
        // MinValue is unequal.
        return ((aValue1 == null) == (aValue2 == null)) && ((aValue1 == null) || (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault()));
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(DateTime? aValue1, DateTime? aValue2)
      {
        // This is the exact negation of Equal: it is true when exactly one side is null, or when
        // both are present and differ.
        return ((aValue1 == null) != (aValue2 == null)) || ((aValue1 != null) && (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault()));
      }

      /// <summary>
      /// A missing value becomes DateTime.MinValue, the earliest possible date. Less_Denulled(null,
      /// any present date) is true unless that date is MinValue.
      /// </summary>
      static public Boolean Less_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      static public Boolean Equal_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         // null and DateTime.MinValue compare as equal here.
         return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// null and MinValue tie, and both sort before every other date.
      /// </summary>
      static public int Compare_Denulled(DateTime? aValue1, DateTime? aValue2)
      {
         DateTime vValue1 = aValue1.GetValueOrDefault();
         DateTime vValue2 = aValue2.GetValueOrDefault();

         if (vValue1 < vValue2) return -1;
         if (vValue1 > vValue2) return 1;

         return 0;
      }

      /// <summary>
      /// null sorts before every date, MinValue included: Less_LeastNull(null, DateTime.MinValue)
      /// is true.
      /// </summary>
      static public Boolean Less_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         // A present date, MinValue included, is always greater than null.
         return (aValue1 == null) ? false : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         // A null first operand is always less-or-equal, whatever the second operand is.
         return (aValue1 == null) ? true : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      static public Boolean Equal_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         // Only two nulls, or two dates with equal ticks, are equal; null never equals MinValue
         // here.
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// This is the total order behind the _LeastNull predicates: null first, then dates by Ticks.
      /// Two nulls give 0.
      /// </summary>
      static public int Compare_LeastNull(DateTime? aValue1, DateTime? aValue2)
      {
         DateTime? vValue1 = aValue1;
         DateTime? vValue2 = aValue2;
    
         // The nested if/else without braces pairs each else with the nearest if. The outer else
         // is therefore reached only when vValue1 is null.
         if (vValue1 != null)
            if (vValue2 != null)
            {
               // Both values are present here, so the lifted operators compare ticks.
               if (vValue1 < vValue2) return -1;
               if (vValue1 > vValue2) return 1;
               else return 0;
            }
            else
               return 1;
         else 
            if (vValue2 != null)
               return (-1);
            else
               return 0;
      }
      #endregion


      #region Empty checks for DateTime

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNullOrEmpty(DateTime aValue1)
      {
         // DateTime.MinValue marks "empty", so a real date equal to MinValue also counts as empty.
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNull(DateTime aValue1)
      {
         // A non-nullable DateTime can never be null.
         return false;
      }
      
      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsEmpty(DateTime aValue1)
      {
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public DateTime Denull(DateTime aValue1)
      {
         return aValue1;
      }


      static public Boolean IsNullOrEmpty_Nullable(DateTime? aValue1)
      {
         // Both null and MinValue count here, because null becomes MinValue first.
         return (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public Boolean IsNull_Nullable(DateTime? aValue1)
      {
         return (aValue1 == null);
      }

      static public Boolean IsEmpty_Nullable(DateTime? aValue1)
      {
         // Only a present MinValue is empty; null gives false here and is reported by
         // IsNull_Nullable instead.
         return (aValue1 != null) && (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public DateTime? Denull_Nullable(DateTime? aValue1)
      {
         // The result always has a value: null becomes DateTime.MinValue, which IsEmpty then
         // reports as empty.
         return new DateTime?(aValue1.GetValueOrDefault());
      }
      #endregion


      /// <summary>
      /// DateTime.MinValue is also default(DateTime), so an uninitialised DateTime field counts as
      /// empty.
      /// </summary>
      public static readonly DateTime EmptyValue = DateTime.MinValue;
      public static readonly DateTime? EmptyValue_Nullable = new DateTime?(DateTime.MinValue);

   }
}
