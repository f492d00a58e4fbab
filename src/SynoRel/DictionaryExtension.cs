using System;
using System.Collections.Generic;

namespace SynoRel
{
    /// <summary>
    ///     Some dictionary utilities, including merging a collection into another
    ///     inserting elements into a dictionary containing collections and more.
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// The factory runs only on a miss, so a costly default is built only when it is needed.
        /// </summary>
        public static V getOrElse<K, V>(this Dictionary<K, V> dict, K key, Func<V> defaultValue)
        {
            if (dict.ContainsKey(key))
                return dict[key];

            return defaultValue();
        }

        public static V getOrElse<K, V>(this Dictionary<K, V> dict, K key, V defaultValue)
        {
            if (dict.ContainsKey(key))
                return dict[key];

            return defaultValue;
        }

        /// <summary>
        ///     Appends the specific value to the list stored in a dictionary by the specific key.
        /// </summary>
        /// <param name="dict">Source dictionary</param>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Item to be appended to the list</param>
        /// <typeparam name="K">Dictionary key type</typeparam>
        /// <typeparam name="V">Non collection type</typeparam>
        public static void listAppend<K, V>(this Dictionary<K, List<V>> dict, K key, V value)
        {
            List<V> list;

            // The list is created on the first append for a key, so callers never see a missing
            // key once they have appended to it.
            if (!dict.TryGetValue(key, out list))
            {
                list = new List<V>();
                dict[key] = list;
            }

            list.Add(value);
        }

        /// <summary>
        ///     Inserts the specific value into the set stored in a dictionary by the specific key.
        /// </summary>
        /// <param name="dict">Source dictionary</param>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Item to be inserted into the set</param>
        /// <typeparam name="K">Dictionary key type</typeparam>
        /// <typeparam name="V">Non collection type</typeparam>
        public static void setInsert<K, V>(this Dictionary<K, HashSet<V>> dict, K key, V value)
        {
            HashSet<V> list;

            // Set semantics apply, so inserting the same value twice under one key keeps one copy.
            if (!dict.TryGetValue(key, out list))
            {
                list = new HashSet<V>();
                dict[key] = list;
            }

            list.Add(value);
        }

        /// <summary>
        /// This is a linear search that returns the first match in dictionary order. A null value
        /// stored in the dictionary throws here, because Equals is called on it.
        /// </summary>
        public static bool keyOf<K, V>(this Dictionary<K, V> dict, V value, out K key)
        {
            foreach (var item in dict)
                if (item.Value.Equals(value))
                {
                    key = item.Key;
                    return true;
                }

            key = default(K);
            return false;
        }

        /// <summary>
        ///     Flatten a 2 dimensional dictionary <K1, <K2,V> > into a flat list of values
        ///     The keys of both dictionaries are discarded
        /// </summary>
        /// <param name="dict">Target dictionary</param>
        /// <typeparam name="K1">Key type of the outer dict</typeparam>
        /// <typeparam name="K2">Key type of dict in value position</typeparam>
        /// <typeparam name="V">Value type</typeparam>
        /// <returns>A flat list of non-collection type</returns>
        public static List<V> flattenValues<K1, K2, V>(this Dictionary<K1, Dictionary<K2, V>> dict)
        {
            var list = new List<V>();
            dict.flattenValuesNonAlloc(list);
            return list;
        }

        public static void flattenValuesNonAlloc<K1, K2, V>(this Dictionary<K1, Dictionary<K2, V>> dict, List<V> list)
        {
            // An unempty buffer is logged as an error and then cleared, so old contents are never
            // mixed into the result.
            if (list.Count > 0)
            {
                LogUtil.logError("Error: Expected empty collection buffer");
                list.Clear();
            }

            foreach (var keyVsDict in dict)
            foreach (var keyVsValue in keyVsDict.Value)
                list.Add(keyVsValue.Value);
        }
    }
}
