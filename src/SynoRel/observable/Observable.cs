namespace SynoRel.observable
{
    public static class Observable
    {
        /// <summary>
        /// With a key the child becomes the parent's entry under it; with a null key the child's
        /// entries read through the parent, live, as the parent's own.
        /// </summary>
        public static void attachSubMap<K>(MutableMap<K, object> parent, MutableMap<K, object> child, K key)
        {
            if (key == null)
                parent.merge(child);
            else
                parent[key] = child;
        }
    }
}
