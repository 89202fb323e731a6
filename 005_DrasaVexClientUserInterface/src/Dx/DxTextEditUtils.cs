/*
 * Extension methods on the DevExpress TextEdit read its EditValue, an object whose runtime type
 * varies, and turn it into an int, decimal, DateTime, string, enum or Guid. Most targets come in
 * two forms: one returns a caller-given default and a "Nu" form returns null instead. Every method
 * first maps null and DBNull to that fallback, then tests the exact runtime type through a chain
 * of equality checks, and any type not listed ends at the fallback. String values are handed to
 * Stable helpers from CoreLib, and the enum readers call EditValue_Int32 for non-enum values, so a
 * change to its rules also changes theirs.
 */
using System;

using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.UserInterface.Dx
{
    /// <summary>
    /// Has no fields and never writes to the editor; every result comes from the editor's EditValue
    /// at the time of the call.
    /// </summary>
    public static class DxTextEditUtils
    {
        //-----------------------------------------------------------------------------------------
        // EditValue_Int32
        //-----------------------------------------------------------------------------------------
        public static int EditValue_Int32(this TextEdit aEditor, int aDefault = 0)
        {
            object editValue;
            Type   type;

            // EditValue is read once into a local, so every check below tests the same object.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return aDefault;
            }

            // DBNull.Value is a real object rather than null, so it needs a separate test; it
            // gives aDefault just like null does.
            if (Convert.IsDBNull(editValue))
            {
                return aDefault;
            }

            // Each test is an exact type match, because a boxed value can only be unboxed to its
            // own type. Each branch therefore casts with exactly the type it tested; casting a
            // boxed Int16 straight to Int32 would throw InvalidCastException.
            type = editValue.GetType();
            if (type == typeof(Int32))
            {
                return (Int32)editValue;
            }

            // Enums are checked before the plain integral types because GetType on a boxed enum
            // returns the enum type, never its underlying type, so none of the later branches
            // would match. The casts below depend on C# allowing a boxed enum to be unboxed to its
            // underlying type.
            if (type.IsEnum)
            {
                Type underlyingType = Enum.GetUnderlyingType(type);
                // Int32 and the narrower underlying types (Int16, UInt16, Byte, SByte) always fit
                // in an int and widen without a check.
                if (underlyingType == typeof(Int32)) return (Int32)editValue;
                if (underlyingType == typeof(Int16)) return (Int16)editValue;
                if (underlyingType == typeof(UInt16)) return (UInt16)editValue;
                if (underlyingType == typeof(Byte)) return (Byte)editValue;
                if (underlyingType == typeof(SByte)) return (SByte)editValue;
                // Wider underlying types are range-checked before they are cast. For example, an
                // Int64-based enum value of 3000000000 is above Int32.MaxValue (2147483647), so
                // the result is aDefault rather than a wrapped number.
                if (underlyingType == typeof(Int64))
                {
                    Int64 enumVal = (Int64)editValue;
                    if ((enumVal < Int32.MinValue) || (enumVal > Int32.MaxValue))
                    {
                        return aDefault;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                if (underlyingType == typeof(UInt64))
                {
                    UInt64 enumVal = (UInt64)editValue;
                    // Unsigned values cannot be negative, so only the upper bound is checked.
                    if (enumVal > Int32.MaxValue)
                    {
                        return aDefault;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                if (underlyingType == typeof(UInt32))
                {
                    UInt32 enumVal = (UInt32)editValue;
                    if (enumVal > Int32.MaxValue)
                    {
                        return aDefault;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                // what other underlying type would that be?
                // for now just bolt through
            }

            // A value of any other underlying type falls through to these exact-type checks. None
            // of them matches an enum type, so such a value ends at aDefault.
            if (type == typeof(Int16))
            {
                return (Int16)editValue;
            }

            if (type == typeof(UInt16))
            {
                return (UInt16)editValue;
            }

            if (type == typeof(Byte))
            {
                return (Byte)editValue;
            }

            if (type == typeof(SByte))
            {
                return (SByte)editValue;
            }

            // Decimal, Double and Single values outside the int range give aDefault. Values inside
            // the range are cast, which truncates toward zero: 12.9 gives 12 and -12.9 gives -12.
            if (type == typeof(Decimal))
            {
                decimal decVal = (decimal)editValue;
                if ((decVal < Int32.MinValue) || (decVal > Int32.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)decVal;
                }
            }

            if (type == typeof(String))
            {
                // Strings are passed to Stable.StableToInt along with aDefault, so that helper
                // decides the fallback for text it cannot use.
                string strVal = (string)editValue;
                return Stable.StableToInt(strVal, aDefault);
            }

            if (type == typeof(Double))
            {
                double dblVal = (double)editValue;
                if ((dblVal < Int32.MinValue) || (dblVal > Int32.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)dblVal;
                }
            }

            if (type == typeof(Single))
            {
                float sinVal = (float)editValue;
                if ((sinVal < Int32.MinValue) || (sinVal > Int32.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)sinVal;
                }
            }

            // An Int64 value is returned only when it lies between Int32.MinValue and
            // Int32.MaxValue; for example, 5000000000 gives aDefault.
            if (type == typeof(Int64))
            {
                Int64 int64Val = (Int64)editValue;
                if ((int64Val < Int32.MinValue) || (int64Val > Int32.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)int64Val;
                }
            }

            if (type == typeof(UInt64))
            {
                UInt64 uint64Val = (UInt64)editValue;
                if (uint64Val > Int32.MaxValue)
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)uint64Val;
                }
            }

            if (type == typeof(UInt32))
            {
                UInt32 uint32Val = (UInt32)editValue;
                if (uint32Val > Int32.MaxValue)
                {
                    return aDefault;
                }
                else
                {
                    return (Int32)uint32Val;
                }
            }

            // no other types are recognized ...
            return aDefault;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_NuInt32
        //-----------------------------------------------------------------------------------------
        public static int? EditValue_NuInt32(this TextEdit aEditor)
        {
            object editValue;
            Type   type;

            // Follows EditValue_Int32 branch for branch, but every case that gives aDefault there
            // gives null here. Callers can therefore tell an empty or unconvertible value apart
            // from a real 0.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();
            if (type == typeof(Int32))
            {
                return (Int32)editValue;
            }

            if (type.IsEnum)
            {
                Type underlyingType = Enum.GetUnderlyingType(type);
                if (underlyingType == typeof(Int32)) return (Int32)editValue;
                // The explicit (Int32) casts widen the small types before they are wrapped in
                // int?, and no value is lost.
                if (underlyingType == typeof(Int16)) return (Int32)(Int16)editValue;
                if (underlyingType == typeof(UInt16)) return (Int32)(UInt16)editValue;
                if (underlyingType == typeof(Byte)) return (Int32)(Byte)editValue;
                if (underlyingType == typeof(SByte)) return (Int32)(SByte)editValue;
                if (underlyingType == typeof(Int64))
                {
                    Int64 enumVal = (Int64)editValue;
                    if ((enumVal < Int32.MinValue) || (enumVal > Int32.MaxValue))
                    {
                        return null;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                if (underlyingType == typeof(UInt64))
                {
                    UInt64 enumVal = (UInt64)editValue;
                    if (enumVal > Int32.MaxValue)
                    {
                        return null;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                if (underlyingType == typeof(UInt32))
                {
                    UInt32 enumVal = (UInt32)editValue;
                    if (enumVal > Int32.MaxValue)
                    {
                        return null;
                    }
                    else
                    {
                        return (Int32)enumVal;
                    }
                }

                // what other underlying type would that be?
                // for now just bolt through
            }

            if (type == typeof(Int16))
            {
                return (Int32)(Int16)editValue;
            }

            if (type == typeof(UInt16))
            {
                return (Int32)(UInt16)editValue;
            }

            if (type == typeof(Byte))
            {
                return (Int32)(Byte)editValue;
            }

            if (type == typeof(SByte))
            {
                return (Int32)(SByte)editValue;
            }

            if (type == typeof(Decimal))
            {
                decimal decVal = (decimal)editValue;
                // As in EditValue_Int32, an in-range fractional value is truncated toward zero
                // (7.99 gives 7), and an out-of-range value gives null instead of a default.
                if ((decVal < Int32.MinValue) || (decVal > Int32.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (Int32)decVal;
                }
            }

            if (type == typeof(String))
            {
                string strVal = (string)editValue;
                // Strings go through Stable.TryStrToInt; when it reports failure, the result is
                // null.
                if (Stable.TryStrToInt(strVal, out int intVal))
                {
                    return intVal;
                }
                else
                {
                    return null;
                }
            }

            if (type == typeof(Double))
            {
                double dblVal = (double)editValue;
                if ((dblVal < Int32.MinValue) || (dblVal > Int32.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (Int32)dblVal;
                }
            }

            if (type == typeof(Single))
            {
                float sinVal = (float)editValue;
                if ((sinVal < Int32.MinValue) || (sinVal > Int32.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (Int32)sinVal;
                }
            }

            if (type == typeof(Int64))
            {
                Int64 int64Val = (Int64)editValue;
                if ((int64Val < Int32.MinValue) || (int64Val > Int32.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (Int32)int64Val;
                }
            }

            if (type == typeof(UInt64))
            {
                UInt64 uint64Val = (UInt64)editValue;
                if (uint64Val > Int32.MaxValue)
                {
                    return null;
                }
                else
                {
                    return (Int32)uint64Val;
                }
            }

            if (type == typeof(UInt32))
            {
                UInt32 uint32Val = (UInt32)editValue;
                if (uint32Val > Int32.MaxValue)
                {
                    return null;
                }
                else
                {
                    return (Int32)uint32Val;
                }
            }

            // no other types are recognized ...
            return null;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_Decimal
        //-----------------------------------------------------------------------------------------
        public static decimal EditValue_Decimal(this TextEdit aEditor, decimal aDefault = (decimal)0.0)
        {
            object editValue;
            Type   type;

            // Null and DBNull give aDefault; the checks that follow cover decimal, the integral
            // types, strings and floating-point values.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return aDefault;
            }

            if (Convert.IsDBNull(editValue))
            {
                return aDefault;
            }

            type = editValue.GetType();
            // A decimal value is returned unchanged.
            if (type == typeof(Decimal))
            {
                return (decimal)editValue;
            }

            // Every integral type converts to decimal exactly and with no range check, because
            // decimal's range (about ±7.9e28) covers even UInt64.MaxValue. This method has no enum
            // branch, so an enum value matches nothing and gives aDefault.
            if (type == typeof(Int32))
            {
                return (decimal)(Int32)editValue;
            }

            if (type == typeof(UInt32))
            {
                return (decimal)(UInt32)editValue;
            }

            if (type == typeof(Int16))
            {
                return (decimal)(Int16)editValue;
            }

            if (type == typeof(UInt16))
            {
                return (decimal)(UInt16)editValue;
            }

            if (type == typeof(Byte))
            {
                return (decimal)(Byte)editValue;
            }

            if (type == typeof(SByte))
            {
                return (decimal)(SByte)editValue;
            }

            if (type == typeof(Int64))
            {
                return (decimal)(Int64)editValue;
            }

            if (type == typeof(UInt64))
            {
                return (decimal)(UInt64)editValue;
            }

            if (type == typeof(String))
            {
                string strVal = (string)editValue;
                // Strings are parsed by Stable.StableToDecimal, which receives aDefault as its
                // fallback.
                return Stable.StableToDecimal(strVal, aDefault);
            }

            if (type == typeof(Double))
            {
                double val = (double)editValue;
                // The bounds are decimal.MinValue and decimal.MaxValue cast to double. A value
                // outside them, infinities included, gives aDefault instead of the
                // OverflowException that a double-to-decimal conversion throws for such values.
                if ((val < (double)decimal.MinValue) || (val > (double)decimal.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (decimal)(double)val;
                }
            }

            if (type == typeof(Single))
            {
                float val = (float)editValue;
                // A Single value gets the same bound check as a Double, using the decimal limits
                // cast to float.
                if ((val < (float)decimal.MinValue) || (val > (float)decimal.MaxValue))
                {
                    return aDefault;
                }
                else
                {
                    return (decimal)(float)val;
                }
            }

            // no other types are recognized ...
            return aDefault;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_NuDecimal
        //-----------------------------------------------------------------------------------------
        public static decimal? EditValue_NuDecimal(this TextEdit aEditor)
        {
            object editValue;
            Type   type;

            editValue = aEditor.EditValue;
            // Follows EditValue_Decimal, but every fallback is null instead of a default.
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();

            if (type == typeof(Decimal))
            {
                return (decimal)editValue;
            }

            if (type == typeof(Int32))
            {
                return (decimal)(Int32)editValue;
            }

            if (type == typeof(UInt32))
            {
                return (decimal)(UInt32)editValue;
            }

            if (type == typeof(Int16))
            {
                return (decimal)(Int16)editValue;
            }

            if (type == typeof(UInt16))
            {
                return (decimal)(UInt16)editValue;
            }

            if (type == typeof(Byte))
            {
                return (decimal)(Byte)editValue;
            }

            if (type == typeof(SByte))
            {
                return (decimal)(SByte)editValue;
            }

            if (type == typeof(Int64))
            {
                return (decimal)(Int64)editValue;
            }

            if (type == typeof(UInt64))
            {
                return (decimal)(UInt64)editValue;
            }

            if (type == typeof(String))
            {
                string strVal = (string)editValue;
                // Strings go through Stable.TryStrToDecimal; when it reports failure, the result
                // is null.
                if (Stable.TryStrToDecimal(strVal, out decimal decVal))
                {
                    return decVal;
                }
                else
                {
                    return null;
                }
            }

            if (type == typeof(Double))
            {
                double val = (double)editValue;
                if ((val < (double)decimal.MinValue) || (val > (double)decimal.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (decimal)val;
                }
            }

            if (type == typeof(Single))
            {
                float val = (float)editValue;
                if ((val < (float)decimal.MinValue) || (val > (float)decimal.MaxValue))
                {
                    return null;
                }
                else
                {
                    return (decimal)val;
                }
            }

            // no other types are recognized ...
            return null;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_Date
        //-----------------------------------------------------------------------------------------
        public static DateTime? EditValue_Date(this TextEdit aEditor)
        {
            object editValue;
            Type type;

            // Only DateTime values and strings are recognized. Any other type, numeric ones
            // included, gives null.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();
            if (type == typeof(DateTime))
            {
                return (DateTime)editValue;
            }

            if (type == typeof(string))
            {
                string strVal = (string)editValue;
                // On success, TryStrToDate's own DateTime? result is returned as it is.
                if (Stable.TryStrToDate(strVal, out DateTime? dtVal))
                {
                    return dtVal;
                }
                else
                {
                    return null;
                }
            }

            // no other types are recognized ...
            return null;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_String
        //-----------------------------------------------------------------------------------------
        public static string EditValue_String(this TextEdit aEditor)
        {
            object editValue;
            Type   type;

            // Null and DBNull give null, not an empty string, and a string is returned unchanged.
            // Any type without a branch below, such as Guid, DateTime or an enum, also gives null
            // rather than its ToString() text.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();
            if (type == typeof(string))
            {
                return (string)editValue;
            }

            if (type == typeof(Int32))
            {
                // The cast to the exact type selects the Stable.StableToString overload at compile
                // time. A new numeric type therefore needs both a branch here and an overload that
                // accepts it.
                return Stable.StableToString((Int32)editValue);
            }

            if (type == typeof(Int16))
            {
                return Stable.StableToString((Int16)editValue);
            }

            if (type == typeof(UInt16))
            {
                return Stable.StableToString((UInt16)editValue);
            }

            if (type == typeof(Byte))
            {
                return Stable.StableToString((Byte)editValue);
            }

            if (type == typeof(SByte))
            {
                return Stable.StableToString((SByte)editValue);
            }

            if (type == typeof(Decimal))
            {
                return Stable.StableToString((Decimal)editValue);
            }

            if (type == typeof(Double))
            {
                return Stable.StableToString((Double)editValue);
            }

            if (type == typeof(Single))
            {
                return Stable.StableToString((Single)editValue);
            }

            if (type == typeof(Int64))
            {
                return Stable.StableToString((Int64)editValue);
            }

            if (type == typeof(UInt64))
            {
                return Stable.StableToString((UInt64)editValue);
            }

            if (type == typeof(UInt32))
            {
                return Stable.StableToString((UInt32)editValue);
            }

            // no other types are recognized ...
            return null;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_Enum
        //-----------------------------------------------------------------------------------------
        public static T EditValue_Enum<T>(this TextEdit aEditor, T aDefault = default(T))
            where T : struct
        {
            object editValue;
            Type type;

            // The where T : struct constraint does not limit T to enum types. The conversions
            // below go through CastTo<int> and CastTo<T>, so their results depend on those
            // helpers.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return aDefault;
            }

            if (Convert.IsDBNull(editValue))
            {
                return aDefault;
            }

            type = editValue.GetType();
            // A value whose type is already T is unboxed and returned directly.
            if (type == typeof(T))
            {
                return (T)editValue;
            }

            int intVal;

            if (type.IsEnum)
            {
                // A value of some other enum type is passed through CastTo<int>.From, and that int
                // is then passed to CastTo<T>.From.
                intVal = CastTo<int>.From(editValue);
                return CastTo<T>.From(intVal);
            }
            else
            {
                // For a value that is not an enum, aDefault is first made into an int so it can
                // act as EditValue_Int32's fallback. EditValue_Int32 reads EditValue again and
                // applies all of its numeric and string rules, and the int it returns goes through
                // CastTo<T>.From. For example, 2.7m becomes 2 and then CastTo<T>.From(2).
                int defVal = CastTo<int>.From(aDefault);
                return CastTo<T>.From(aEditor.EditValue_Int32(defVal));
            }
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_NuEnum
        //-----------------------------------------------------------------------------------------
        public static T? EditValue_NuEnum<T>(this TextEdit aEditor)
            where T : struct
        {
            object editValue;
            Type   type;

            // Only null and DBNull give null here. Every other value produces a T.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();
            if (type == typeof(T))
            {
                return (T)editValue;
            }

            if (type.IsEnum)
            {
                int intVal = CastTo<int>.From(editValue);
                return CastTo<T>.From(intVal);
            }
            else
            {
                // Values that are not enums go through EditValue_Int32 with a fallback of 0. An
                // unconvertible value, such as a decimal beyond the int range, therefore comes
                // back as CastTo<T>.From(0), not null.
                return CastTo<T>.From((int)(aEditor.EditValue_Int32(0)));
            }
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_Guid
        //-----------------------------------------------------------------------------------------
        public static Guid EditValue_Guid(this TextEdit aEditor, Guid aDefault = default(Guid))
        {
            object editValue;
            Type   type;

            // Null and DBNull give aDefault; the checks that follow cover Guid values and strings.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return aDefault;
            }

            if (Convert.IsDBNull(editValue))
            {
                return aDefault;
            }

            type = editValue.GetType();
            if (type == typeof(Guid))
            {
                return (Guid)editValue;
            }

            if (type == typeof(Guid?))
            {
                return ((Guid?)editValue).Value;
            }

            if (type == typeof(string))
            {
                string strVal = (string)editValue;
                // Strings are parsed with Guid.TryParse, which accepts its standard text forms
                // such as 32 hex digits with or without hyphens or braces. A string it rejects
                // gives aDefault.
                if (Guid.TryParse(strVal, out Guid guidVal))
                {
                    return guidVal;
                }
                else
                {
                    return aDefault;
                }
            }

            // no other types are recognized ...
            return aDefault;
        }

        //-----------------------------------------------------------------------------------------
        // EditValue_NuGuid
        //-----------------------------------------------------------------------------------------
        public static Guid? EditValue_NuGuid(this TextEdit aEditor)
        {
            object editValue;
            Type   type;

            // Follows EditValue_Guid, but null, DBNull, unparseable text and unknown types all
            // give null.
            editValue = aEditor.EditValue;
            if (editValue == null)
            {
                return null;
            }

            if (Convert.IsDBNull(editValue))
            {
                return null;
            }

            type = editValue.GetType();
            if (type == typeof(Guid))
            {
                return (Guid)editValue;
            }

            if (type == typeof(Guid?))
            {
                return (Guid?)editValue;
            }

            if (type == typeof(string))
            {
                string strVal = (string)editValue;
                if (Guid.TryParse(strVal, out Guid guidVal))
                {
                    return guidVal;
                }
                else
                {
                    return null;
                }
            }

            // no other types are recognized ...
            return null;
        }
    }
}
