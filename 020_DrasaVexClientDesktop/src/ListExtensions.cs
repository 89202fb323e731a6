using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop
{
    internal static class ListExtensions
    {
        /// <summary>Index of the first item that matches, or -1 (the navigator lists are not List&lt;T&gt;).</summary>
        public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
        {
            for (int i = 0; i < list.Count; i++)
                if (match(list[i])) return i;
            return -1;
        }
    }
}
