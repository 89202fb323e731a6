/*
 * Hides a List behind a read-only interface. Only the extension Add changes it, and it does so by
 * casting to Impl. Add on a null list creates a one-item list instead, so callers must keep the
 * returned reference.
 */
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.Enums
{
    /// <summary>A list made only when its first item comes; Add returns the list to keep (callers reassign it), also on a null list.</summary>
    public interface IGreedyList<T> : IReadOnlyList<T>
    {
    }

    public static class GreedyList
    {
        /// <summary>
        /// The collection initializer calls Impl.Add, which works because Impl is enumerable and
        /// has an Add method.
        /// </summary>
        public static IGreedyList<T> Create<T>(this T item) => new Impl<T> { item };

        public static IGreedyList<T> Create<T>(this IEnumerable<T> items) => new Impl<T>(items);

        /// <summary>
        /// For a list argument this overload is chosen over the IEnumerable one. Both copy the
        /// items into a new list.
        /// </summary>
        public static IGreedyList<T> Create<T>(this IReadOnlyList<T> items) => new Impl<T>(items);

        public static IGreedyList<T> Add<T>(this IGreedyList<T> list, T item)
        {
            if (list == null) return item.Create();
            ((Impl<T>)list).Add(item);
            return list;
        }

        private class Impl<T> : IGreedyList<T>, IEnumerable<T>
        {
            private readonly List<T> fList;
            public Impl() { fList = new List<T>(1); }
            /// <summary>
            /// A null sequence gives an empty list.
            /// </summary>
            public Impl(IEnumerable<T> items) { fList = new List<T>(items ?? new T[0]); }
            public void Add(T item) => fList.Add(item);
            public T this[int index] => fList[index];
            public int Count => fList.Count;
            public IEnumerator<T> GetEnumerator() => fList.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => fList.GetEnumerator();
        }
    }
}
