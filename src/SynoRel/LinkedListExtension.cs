using System.Collections.Generic;
using UnityEngine;
using SynoRel;
using SynoRel.concurrent;

namespace SynoRel
{
    /// <summary>
    /// Extension module for C# LinkedList. This module improves
    /// the utility of this class so that it actually _can_ be
    /// used for real.
    /// </summary>
    public static class LinkedListExtension
    {
        public static LinkedListNode<V> firstWhere<V>(this LinkedList<V> self, Function<V, bool> predicate)
        {
            // An empty list has a null First, and nextWhere then returns null without calling the
            // predicate.
            return self.First.nextWhere(predicate);
        }

        public static LinkedListNode<V> nextWhere<V>(this LinkedListNode<V> start, Function<V, bool> predicate)
        {
            // The search starts at start itself, not after it.
            for (var node = start; node != null; node = node.Next)
                if (predicate(node.Value)) return node;

            return null;
        }

        public static LinkedListNode<V> lastWhere<V>(this LinkedList<V> self, Function<V, bool> predicate)
        {
            return self.Last.previousWhere(predicate);
        }

        public static LinkedListNode<V> previousWhere<V>(this LinkedListNode<V> start, Function<V, bool> predicate)
        {
            for (var node = start; node != null; node = node.Previous)
                if (predicate(node.Value)) return node;

            return null;
        }
    }
}
