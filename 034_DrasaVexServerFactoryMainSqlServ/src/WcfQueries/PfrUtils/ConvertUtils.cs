/*
 * Converts between numbers, bools and the two texts "1" and "0" that represent boolean cells. Any
 * nonzero int or long counts as true. Strings are trimmed with Stuff.XTrim, and only "0" and "1"
 * are recognised, so texts such as "true" or "2" fall back to a default or to null. Nullable
 * inputs without a value map to the caller's default or to null.
 */
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils
{
    internal static class ConvertUtils
    {

        public static bool IntToBool(int aValue)
        {
            return aValue != 0;
        }

        public static bool IntToBool(long aValue)
        {
            return aValue != 0;
        }


        public static bool IntToBool(int? aValue, bool aDefault = false)
        {
            return aValue.HasValue ? (aValue.Value != 0) : aDefault;
        }

        public static bool IntToBool(long? aValue, bool aDefault = false)
        {
            return aValue.HasValue ? (aValue.Value != 0) : aDefault;
        }


        public static bool? IntToNuBool(int? aValue)
        {
            return aValue.HasValue ? (aValue.Value != 0) : default(bool?);
        }

        public static bool? IntToNuBool(long? aValue)
        {
            return aValue.HasValue ? (aValue.Value != 0) : default(bool?);
        }

        /// <summary>
        /// These overloads take a plain number yet return bool?; the result here is never null.
        /// </summary>
        public static bool? IntToNuBool(int aValue)
        {
            return aValue != 0;
        }

        public static bool? IntToNuBool(long aValue)
        {
            return aValue != 0;
        }



        /// <summary>
        /// A null, empty or unrecognised value returns aDefault. Example: "1" gives true whatever
        /// aDefault is, while "yes" gives aDefault.
        /// </summary>
        public static bool StrToBool(string aValue, bool aDefault = false)
        {
            string ts = Stuff.XTrim(aValue);
            if (Stuff.IsNullOrEmpty(ts))
            {
                return aDefault;
            }

            switch (ts)
            {
                case "0":
                {
                    return false;
                }
                case "1":
                {
                    return true;
                }
                default:
                {
                    return aDefault;
                }
            }
        }


        /// <summary>
        /// Recognises the same two texts as StrToBool, but anything else becomes null, so callers
        /// can tell an unset value from false.
        /// </summary>
        public static bool? StrToNuBool(string aValue)
        {
            string ts = Stuff.XTrim(aValue);
            if (Stuff.IsNullOrEmpty(ts))
            {
                return default(bool?);
            }

            switch (ts)
            {
                case "0":
                {
                    return false;
                }
                case "1":
                {
                    return true;
                }
                default:
                {
                    return default(bool?);
                }
            }
        }







        public static string BoolToString(bool aValue)
        {
            return aValue ? "1" : "0";
        }

        /// <summary>
        /// Null maps to a null string rather than an empty one; PfrCellsStorage.SetValue treats
        /// that as a request to remove the cell.
        /// </summary>
        public static string BoolToString(bool? aValue)
        {
            return aValue.HasValue ? (aValue.Value ? "1" : "0") : null;
        }





        public static int BoolToInt(bool aValue)
        {
            return aValue ? 1 : 0;
        }


        public static int? BoolToNuInt(bool? aValue)
        {
            return aValue.HasValue ? (aValue.Value ? 1 : 0) : default(int?);
        }


        /// <summary>
        /// Takes a plain bool yet returns int?; the result here is never null.
        /// </summary>
        public static int? BoolToNuInt(bool aValue)
        {
            return aValue ? 1 : 0;
        }


    }

}
