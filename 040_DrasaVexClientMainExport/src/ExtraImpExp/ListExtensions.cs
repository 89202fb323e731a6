using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export
{
    internal static class ListExtensions
    {
        // Index of the first item that matches, or -1.
        public static int FindIndex<T>(this IList<T> aList, Predicate<T> aMatch)
        {
            for (int i = 0; i < aList.Count; i++)
                if (aMatch(aList[i])) return i;
            return -1;
        }
    }
}
