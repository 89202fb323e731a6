// Stand-in for Microsoft.Practices.ObjectBuilder2 (Unity 2-4): the two enumerable extensions the parts call.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence) action(item);
        }

        public static string JoinStrings<TItem>(this IEnumerable<TItem> sequence, string separator)
        {
            return string.Join(separator, sequence);
        }
    }
}
