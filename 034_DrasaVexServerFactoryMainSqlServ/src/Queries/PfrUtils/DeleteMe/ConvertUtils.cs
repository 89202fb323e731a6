/*
 * Converts between integers, strings and booleans, where zero or "0" means false and any other
 * integer, or the string "1", means true. The string readers trim their input and fall back to a
 * default or null for empty or unrecognized text, so "0" and "1" are the only strings they accept.
 * The writers produce exactly those two strings, or null for a null bool.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.PfrUtils.DeleteMe {
    using CoreLib;

    internal static class ConvertUtils {

        /// <summary>
        /// Any non-zero value, negative ones included, counts as true.
        /// </summary>
        public static bool IntToBool(int aValue) => (aValue != 0);

        public static bool IntToBool(long aValue) => (aValue != 0L);

        public static bool IntToBool(int? aValue, bool aDefault = false) {
            if (aValue.HasValue) return (aValue.Value != 0);
            return aDefault;
        }

        public static bool IntToBool(long? aValue, bool aDefault = false) {
            if (aValue.HasValue) return (aValue.Value != 0);
            return aDefault;
        }

        public static bool? IntToNuBool(int? aValue) {
            if (aValue.HasValue) return (aValue.Value != 0);
            return null;
        }

        public static bool? IntToNuBool(long? aValue) {
            if (aValue.HasValue) return (aValue.Value != 0);
            return null;
        }

        /// <summary>
        /// Non-nullable inputs always produce a non-null result even though the return type is
        /// bool?.
        /// </summary>
        public static bool? IntToNuBool(int aValue) => (aValue != 0);

        public static bool? IntToNuBool(long aValue) => (aValue != 0);

        /// <summary>
        /// For example, " 1 " trims to "1" and returns true, while "yes" or "2" returns aDefault.
        /// </summary>
        public static bool StrToBool(string aValue, bool aDefault = false) {
            var vValue = aValue.XTrim();
            if (vValue.IsNullOrEmpty()) return aDefault;
            switch (vValue) {
                case "0":
                    return false;
                case "1":
                    return true;
                default:
                    return aDefault;
            }
        }

        public static bool? StrToNuBool(string aValue) {
            var vValue = aValue.XTrim();
            if (vValue.IsNullOrEmpty()) return null;
            switch (vValue) {
                case "0":
                    return false;
                case "1":
                    return true;
                default:
                    return null;
            }
        }

        public static string BoolToString(bool aValue) {
            return aValue ? "1" : "0";
        }

        public static string BoolToString(bool? aValue) {
            if (aValue.HasValue) return (aValue.Value ? "1" : "0");
            return null;
        }

        public static int BoolToInt(bool aValue) => aValue ? 1 : 0;

        public static int? BoolToNuInt(bool? aValue) {
            if (aValue.HasValue) return aValue.Value ? 1 : 0;
            return null;
        }

        public static int? BoolToNuInt(bool aValue) => aValue ? 1 : 0;
    }
}
