/*
 * Looks a key up in the map's own entries first, then in each merged map, recursively, in the
 * order they were merged; enumeration yields the own entries, then each merged map's entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace SynoRel.observable
{
    /// <summary>
    /// A map of values that the view side reads. Maps merged into it read through it as its own
    /// entries.
    /// </summary>
    public class MutableMap<K, V> : IEnumerable<KeyValuePair<K, V>>
    {
        private readonly Dictionary<K, V> entries = new Dictionary<K, V>();
        /// <summary>
        /// Merged maps are held by reference, so later changes to them show through this map.
        /// </summary>
        private readonly List<MutableMap<K, V>> merged = new List<MutableMap<K, V>>();

        /// <summary>
        /// A missing key reads as default(V).
        /// </summary>
        public V this[K key]
        {
            get
            {
                V value;
                tryGetValue(key, out value);
                return value;
            }
            // Writes go only to this map's own entries and never to a merged map, and an own entry
            // shadows a merged entry with the same key.
            set { entries[key] = value; }
        }

        private bool tryGetValue(K key, out V value)
        {
            if (entries.TryGetValue(key, out value))
                return true;

            foreach (MutableMap<K, V> map in merged)
                if (map.tryGetValue(key, out value))
                    return true;

            return false;
        }

        internal void merge(MutableMap<K, V> map)
        {
            merged.Add(map);
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            foreach (KeyValuePair<K, V> entry in entries)
                yield return entry;

            foreach (MutableMap<K, V> map in merged)
                foreach (KeyValuePair<K, V> entry in map)
                    yield return entry;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
