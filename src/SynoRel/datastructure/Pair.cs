/*
 * Holds two values set once by the constructor; the private setters keep them fixed afterwards.
 */
namespace SynoRel.datastructure
{
    /// <summary>
    /// Two values, read-only.
    /// </summary>
    public class Pair<A, B>
    {
        public Pair(A first, B second)
        {
            this.first = first;
            this.second = second;
        }

        public A first { get; private set; }

        public B second { get; private set; }
    }
}
