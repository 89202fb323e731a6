using System;

namespace DrasaVex.Client.Exchange.Excel
{
    /// <summary>
    /// Вспомогательные методы
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Returns the index of the first element in the given array that matches the predicate.
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="array">Array to search in.</param>
        /// <param name="p">Predicate to match.</param>
        /// <returns>Index of the first matched element, or -1 if no element matches.</returns>
        public static int FindIndex<T>(this T[] array, Predicate<T> p)
        {
            // Returns -1 when nothing matches; a null array or predicate throws
            // ArgumentNullException.
            return Array.FindIndex(array, p);
        }
    }
}
