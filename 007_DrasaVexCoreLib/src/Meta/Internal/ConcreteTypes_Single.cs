using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.CoreLib.Meta.Internal
{
   /// <summary>
   /// Static helpers for float values, laid out the same way as the decimal helpers. Comparisons
   /// follow IEEE rules, so NaN is never less than, greater than or equal to anything, itself
   /// included.
   /// </summary>
   static public class ConcreteTypes_Single
   {
      #region Comparsion for real

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Less(float aValue1, float aValue2)
      {
         return aValue1 < aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(float aValue1, float aValue2)
      {
         return aValue1 > aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(float aValue1, float aValue2)
      {
         return aValue1 <= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(float aValue1, float aValue2)
      {
         return aValue1 >= aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(float aValue1, float aValue2)
      {
         // NaN == NaN is false, while 0.0f == -0.0f is true.
         return aValue1 == aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(float aValue1, float aValue2)
      {
         // This is the only ordering test that is true for NaN, since NaN != x holds for every x.
         return aValue1 != aValue2;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public int Compare(float aValue1, float aValue2)
      {
         // When either operand is NaN, both tests are false and 0 is returned, so NaN ties with
         // every value.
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
      static public Boolean Less(float? aValue1, float? aValue2)
      {
         // This is false whenever either side is null; NaN likewise makes it false.
         return (aValue1 < aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Great(float? aValue1, float? aValue2)
      {
         return (aValue1 > aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean LessEqual(float? aValue1, float? aValue2)
      {
         return (aValue1 <= aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean GreatEqual(float? aValue1, float? aValue2)
      {
         return (aValue1 >= aValue2) && (aValue1 != null) && (aValue2 != null);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean Equal(float? aValue1, float? aValue2)
      {
         // Two nulls are equal and null against a value is unequal; a NaN on either side gives
         // false.
         return (aValue1 == aValue2);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      /// <param name="aValue1"></param>
      /// <param name="aValue2"></param>
      /// <returns></returns>
      static public Boolean NonEqual(float? aValue1, float? aValue2)
      {
         return (aValue1 != aValue2);
      }

      /// <summary>
      /// A missing value becomes 0f first, so Less_Denulled(null, 0.5f) is true.
      /// </summary>
      static public Boolean Less_Denulled(Single? aValue1, Single? aValue2)
      {
         return (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_Denulled(Single? aValue1, Single? aValue2)
      {
         return (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_Denulled(Single? aValue1, Single? aValue2)
      {
         return (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_Denulled(Single? aValue1, Single? aValue2)
      {
         return (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      static public Boolean Equal_Denulled(Single? aValue1, Single? aValue2)
      {
         // Here null equals 0f (and -0f), but null against NaN is unequal.
         return (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_Denulled(Single? aValue1, Single? aValue2)
      {
         return (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Like the plain Compare, this maps null to 0 and returns 0 whenever NaN is involved.
      /// </summary>
      static public int Compare_Denulled(Single? aValue1, Single? aValue2)
      {
         Single vValue1 = aValue1.GetValueOrDefault();
         Single vValue2 = aValue2.GetValueOrDefault();

         if (vValue1 < vValue2) return -1;
         if (vValue1 > vValue2) return 1;

         return 0;
      }

      /// <summary>
      /// null is below every present value, NaN included: Less_LeastNull(null, NaN) is true.
      /// </summary>
      static public Boolean Less_LeastNull(Single? aValue1, Single? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() < aValue2.GetValueOrDefault());
      }

      static public Boolean Great_LeastNull(Single? aValue1, Single? aValue2)
      {
         // A present value, NaN included, is always greater than null.
         return (aValue1 == null) ? false : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() > aValue2.GetValueOrDefault());
      }

      static public Boolean LessEqual_LeastNull(Single? aValue1, Single? aValue2)
      {
         // A null first operand is always less-or-equal, whatever the second operand is.
         return (aValue1 == null) ? true : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() <= aValue2.GetValueOrDefault());
      }

      static public Boolean GreatEqual_LeastNull(Single? aValue1, Single? aValue2)
      {
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() >= aValue2.GetValueOrDefault());
      }

      static public Boolean Equal_LeastNull(Single? aValue1, Single? aValue2)
      {
         // Only two nulls, or two equal non-NaN values, count as equal.
         return (aValue1 == null) ? (aValue2 == null) : (aValue2 == null) ? false : (aValue1.GetValueOrDefault() == aValue2.GetValueOrDefault());
      }

      static public Boolean NonEqual_LeastNull(Single? aValue1, Single? aValue2)
      {
         return (aValue1 == null) ? (aValue2 != null) : (aValue2 == null) ? true : (aValue1.GetValueOrDefault() != aValue2.GetValueOrDefault());
      }

      /// <summary>
      /// Nulls sort first and two nulls tie. When both are present and one is NaN, both tests fail
      /// and 0 is returned.
      /// </summary>
      static public int Compare_LeastNull(Single? aValue1, Single? aValue2)
      {
         Single? vValue1 = aValue1;
         Single? vValue2 = aValue2;

         if (vValue1 != null)
         {
            if (vValue2 != null)
            {
               // Both values are present here, so the lifted operators behave as plain float
               // comparisons.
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


      #region Empty checks for real

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNullOrEmpty(float aValue1)
      {
         // Both 0f and -0f match EmptyValue, because they compare equal.
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsNull(float aValue1)
      {
         // A non-nullable float can never be null.
         return false;
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public Boolean IsEmpty(float aValue1)
      {
         return (aValue1 == EmptyValue);
      }

      /// <summary>
      /// Use the same with strings!
      /// </summary>
      static public float Denull(float aValue1)
      {
         return aValue1;
      }

      static public Boolean IsNullOrEmpty_Nullable(float? aValue1)
      {
         // null and 0 both count as null-or-empty, because null becomes 0f first.
         return (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public Boolean IsNull_Nullable(float? aValue1)
      {
         return (aValue1 == null);
      }

      static public Boolean IsEmpty_Nullable(float? aValue1)
      {
         // A present 0 is empty but null is not; IsNull_Nullable covers the null case.
         return (aValue1 != null) && (aValue1.GetValueOrDefault() == EmptyValue);
      }

      static public float? Denull_Nullable(float? aValue1)
      {
         // The result always has a value; null turns into 0f.
         return new Single?(aValue1.GetValueOrDefault());
      }
      #endregion


      /// <summary>
      /// Zero is the "empty" marker for floats.
      /// </summary>
      public static readonly float EmptyValue = 0;
      public static readonly float? EmptyValue_Nullable = new float?(0);

   }
}
