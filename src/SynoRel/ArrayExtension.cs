using System.Collections.Generic;

namespace SynoRel
{
    /// <summary>
    ///     Some array utilities for copying elements of a collection into an array.
    /// </summary>
    public static class ArrayExtension
    {
        /// <summary>
        ///     Insert all elements of the specific array into the target array starting at position 0
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="arr">target array</param>
        /// <param name="list">source array</param>
        public static void addRange<T>(this T[] arr, T[] list)
        {
            // The target must hold at least list.Length elements or this throws
            // IndexOutOfRangeException. Elements past the copied range are left as they were.
            for (var i = 0; i < list.Length; i++) arr[i] = list[i];
        }

        /// <summary>
        ///     Insert all elements of the specific list into the target array starting at position 0
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="arr">target array</param>
        /// <param name="list">source list</param>
        public static void addRange<T>(this T[] arr, List<T> list)
        {
            for (var i = 0; i < list.Count; i++) arr[i] = list[i];
        }

        /// <summary>
        ///     Insert all elements of the specific enumerable into the target array starting at position 0
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="arr">target array</param>
        /// <param name="ie">source enumerable</param>
        public static void addRange<T>(this T[] arr, IEnumerable<T> ie)
        {
            // The enumerable is walked once, so it may be lazy; if it yields more items than arr
            // can hold, the copy throws partway and leaves arr partly filled.
            var i = 0;
            foreach (var t in ie) arr[i++] = t;
        }
    }
}
