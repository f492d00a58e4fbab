/*
 * Wraps a list that its owner fills with add and clear, while readers enumerate it straight from
 * the inner list.
 */
using System.Collections;
using System.Collections.Generic;

namespace SynoRel.observable
{
    /// <summary>
    /// A list of values that the view side reads.
    /// </summary>
    public class MutableSeq<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int count
        {
            get { return items.Count; }
        }

        public void add(T item)
        {
            items.Add(item);
        }

        public void clear()
        {
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // The list's enumerator throws if add or clear runs while a loop is still reading.
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
