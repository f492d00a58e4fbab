/*
 * LINQ-style helpers over IEnumerable that pair elements with their index, a computed value or a
 * second sequence, find minimum or maximum elements by a selected key, look up indexes by
 * predicate or equality, and iterate with null tolerance. zipWithIndex and the zipWith overloads
 * are iterators, so nothing runs until the result is enumerated, and each enumeration starts over.
 * firstIndexOf is built on the keyed indexOf, and firstMinElement and firstMaxElement share one
 * private search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoRel.datastructure;

namespace SynoRel
{
    public static class EnumerableExtension
    {
        public static IEnumerable<Pair<int, V>> zipWithIndex<V>(this IEnumerable<V> e)
        {
            var idx = 0;
            foreach (var v in e)
                yield return new Pair<int, V>(idx++, v);
        }

        /// <summary>
        /// Calls selectFn once per element and pairs the element with its result, e.g. [1,2] with x
        /// =&gt; x * 10 yields (1,10), (2,20).
        /// </summary>
        public static IEnumerable<Pair<A, B>> zipWith<A, B>(this IEnumerable<A> e, Func<A, B> selectFn)
        {
            using var itor = e.GetEnumerator();
            while (itor.MoveNext())
                yield return new Pair<A, B>(itor.Current, selectFn(itor.Current));
        }

        /// <summary>
        /// Stops at the end of the shorter sequence, so [1,2,3] with [a,b] yields two results; when
        /// aItor runs out, the short-circuit &amp;&amp; skips bItor.MoveNext.
        /// </summary>
        public static IEnumerable<C> zipWith<A, B, C>(this IEnumerable<A> ea, IEnumerable<B> eb, Func<A, B, C> zipFn)
        {
            using var aItor = ea.GetEnumerator();
            using var bItor = eb.GetEnumerator();
            while (aItor.MoveNext() && bItor.MoveNext())
                yield return zipFn(aItor.Current, bItor.Current);
        }

        /// <summary>
        /// DefaultIfEmpty supplies default(TResult) for an empty sequence, so the result is 0 for
        /// numbers or null for references instead of the exception Max raises on empty input.
        /// </summary>
        public static TResult maxOrDefault<T, TResult>(this IEnumerable<T> sequence, Func<T, TResult> selector)
        {
            return sequence.Select(selector).DefaultIfEmpty().Max();
        }

        public static TResult minOrDefault<T, TResult>(this IEnumerable<T> sequence, Func<T, TResult> selector)
        {
            return sequence.Select(selector).DefaultIfEmpty().Min();
        }

        public static T firstMinElement<T, TCompare>(this IEnumerable<T> sequence, Func<T, TCompare> selector)
            where TCompare : IComparable
        {
            return sequence.firstMinMaxElement(selector, true);
        }

        public static T firstMaxElement<T, TCompare>(this IEnumerable<T> sequence, Func<T, TCompare> selector)
            where TCompare : IComparable
        {
            return sequence.firstMinMaxElement(selector, false);
        }

        private static T firstMinMaxElement<T, TCompare>(this IEnumerable<T> sequence, Func<T, TCompare> selector,
            bool min)
            where TCompare : IComparable
        {
            // Empty input returns default(T). Count() and First() each enumerate the source again,
            // so a lazy sequence is iterated up to three times.
            if (sequence.Count() == 0)
                return default(T);

            var result = sequence.First();
            var resultValue = selector(result);

            foreach (var element in sequence)
            {
                var current = selector(element);
                // Strict comparison keeps the earliest element on ties: for keys [3,1,1] the
                // minimum is the first 1. The first element is compared against itself and never
                // replaces itself.
                if ((min && current.CompareTo(resultValue) < 0) || (!min && current.CompareTo(resultValue) > 0))
                {
                    result = element;
                    resultValue = current;
                }
            }

            return result;
        }

        public static int firstIndexOf<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            // Passes true as the element and predicate as the key selector, so the result is the
            // index of the first element whose predicate returns true, or -1.
            return enumerable.indexOf(true, predicate);
        }

        public static int indexOf<T, K>(this IEnumerable<T> enumerable, K element, Func<T, K> keySelector,
            IEqualityComparer<K> comparer = null)
        {
            var index = 0;
            // A null comparer falls back to the key type's default equality.
            comparer = comparer ?? EqualityComparer<K>.Default;

            foreach (var t in enumerable)
            {
                if (comparer.Equals(keySelector(t), element))
                    return index;

                index++;
            }

            return -1;
        }

        public static int indexOf<T>(this IEnumerable<T> enumerable, T element, IEqualityComparer<T> comparer = null)
        {
            return enumerable.indexOf(element, x => x, comparer);
        }

        /// <summary>
        /// A null sequence does nothing rather than throwing; action is not checked for null.
        /// </summary>
        public static void forEach<V>(this IEnumerable<V> sequence, Action<V> action)
        {
            if (sequence != null)
                foreach (var item in sequence)
                    action(item);
        }

        public static void forEachIdx<V>(this IEnumerable<V> sequence, Action<int, V> action)
        {
            if (sequence != null)
            {
                var idx = 0;
                foreach (var item in sequence)
                {
                    action(idx, item);
                    idx++;
                }
            }
        }

        public static void addRange<T>(this HashSet<T> set, IEnumerable<T> values)
        {
            foreach (var value_ in values)
                set.Add(value_);
        }

        public static List<B> toList<A, B>(this IEnumerable<A> enumerable, Func<A, B> selectFn)
        {
            var list = new List<B>();
            foreach (var item in enumerable)
                list.Add(selectFn(item));

            return list;
        }
    }
}
