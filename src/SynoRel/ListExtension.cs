/*
 * IList helpers that work by position rather than through enumerators: removing the last item,
 * null-or-empty checks, min and max by a selected key, trimming trailing empty strings, and loop,
 * filter, any and map helpers taking the package's Function delegates. minElement and maxElement
 * share one private search that keeps the earliest element on ties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SynoRel.concurrent;

namespace SynoRel
{
    public static class ListExtension
    {
        public static T removeLast<T>(this IList<T> list)
        {
            // On an empty list lastIdx is -1 and the indexer throws instead of returning a
            // default.
            var lastIdx = list.Count - 1;
            var res = list[lastIdx];
            list.RemoveAt(lastIdx);

            return res;
        }

        public static bool isNullOrEmpty<T>(this IList<T> list)
        {
            return list == null || list.Count == 0;
        }

        public static T minElement<T, TCompare>(this IList<T> list, Func<T, TCompare> selector)
            where TCompare : IComparable
        {
            return list.minMaxElement(selector, true);
        }

        public static T maxElement<T, TCompare>(this IList<T> list, Func<T, TCompare> selector)
            where TCompare : IComparable
        {
            return list.minMaxElement(selector, false);
        }

        private static T minMaxElement<T, TCompare>(this IList<T> list, Func<T, TCompare> selector, bool min)
            where TCompare : IComparable
        {
            if (list.Count == 0)
                return default(T);

            var result = list[0];
            var resultValue = selector(result);

            // Starts at 0, so the first element is compared with itself and kept; only a strictly
            // smaller or larger key replaces it, keeping the earliest on ties.
            for (var i = 0; i < list.Count; i++)
            {
                var elementResult = selector(list[i]);
                if ((min && elementResult.CompareTo(resultValue) < 0) ||
                    (!min && elementResult.CompareTo(resultValue) > 0))
                {
                    result = list[i];
                    resultValue = elementResult;
                }
            }

            return result;
        }

        /// <summary>
        ///     Trim trailing empty strings from List<string>
        /// </summary>

        public static void trimRight(this List<string> list)
        {
            // Counts trailing empty strings from the end: for ["a", "", ""] res is 3, cnt stops at
            // 2, and RemoveRange(1, 2) leaves ["a"]. An all-empty list is cleared completely,
            // while a null element stops the count because it does not equal "".
            var res = list.Count;
            var cnt = 0;
            while (res > cnt)
            {
                var elem = list[res - cnt - 1];
                if (elem == "" || elem == string.Empty)
                    cnt++;
                else
                    break;
            }

            list.RemoveRange(res - cnt, cnt);
        }

        public static List<T> empty<T>()
        {
            return new List<T>();
        }

        public static void forLoop<V>(this IList<V> sequence, Action<V> action)
        {
            if (sequence != null)
                for (var i = 0; i < sequence.Count; i++)
                    action(sequence[i]);
        }

        public static void forLoopWhere<V>(this IList<V> sequence, Function<V, bool> predicate, Action<V> action)
        {
            if (sequence != null)
                for (var i = 0; i < sequence.Count; i++)
                    if (predicate(sequence[i]))
                        action(sequence[i]);
        }

        /// <summary>
        /// Unlike forLoop and forLoopWhere, a null sequence is not tolerated here.
        /// </summary>
        public static bool any<V>(this IList<V> sequence, Function<V, bool> predicate)
        {
            for (var i = 0; i < sequence.Count; i++)
                if (predicate(sequence[i]))
                    return true;

            return false;
        }

        public static List<B> map<A, B>(this IList<A> sequence, Function<A, B> mapFn)
        {
            // Pre-sizing to the source count avoids regrowth while adding one result per element.
            var list = new List<B>(sequence.Count);

            for (var i = 0; i < sequence.Count; i++)
                list.Add(mapFn(sequence[i]));

            return list;
        }

        public static List<B> mapWithIndex<A, B>(this IList<A> sequence, Function<int, A, B> mapFn)
        {
            var list = new List<B>(sequence.Count);

            for (var i = 0; i < sequence.Count; i++)
                list.Add(mapFn(i, sequence[i]));

            return list;
        }
    }
}
