namespace DrasaVex.Core.Utils
{
    public static class StringUtils
    {
        /// <summary>At most 1000 characters, for messages shown or sent; a cut text ends with "...".</summary>
        public static string TrimTo1000(this string s)
        {
            return s == null || s.Length <= 1000 ? s : s.Substring(0, 997) + "...";
        }
    }
}
