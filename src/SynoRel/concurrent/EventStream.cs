using System;
using System.Collections.Generic;

namespace SynoRel.concurrent
{
    /// <summary>
    /// Keeps a handler alive while it is held; release detaches the handler from its stream.
    /// </summary>
    public class Registration
    {
        private object handler;
        private Procedure onRelease;

        public Registration(object handler, Procedure onRelease)
        {
            this.handler = handler;
            this.onRelease = onRelease;
        }

        public void release()
        {
            handler = null;
            ProcedureUtil.dispatchAndClear(ref onRelease);
        }
    }

    /// <summary>
    /// Publishes values to handlers that it holds only weakly: a handler lives while its
    /// registration is held.
    /// </summary>
    public class EventStream<A>
    {
        private readonly List<WeakReference<Procedure<A>>> handlers = new List<WeakReference<Procedure<A>>>();

        public Registration handleWeak(Procedure<A> handler)
        {
            WeakReference<Procedure<A>> reference = new WeakReference<Procedure<A>>(handler);
            handlers.Add(reference);
            return new Registration(handler, () => handlers.Remove(reference));
        }

        public void publish(A value)
        {
            foreach (WeakReference<Procedure<A>> reference in handlers.ToArray())
            {
                Procedure<A> handler;
                if (reference.TryGetTarget(out handler))
                    handler(value);
                else
                    handlers.Remove(reference);
            }
        }
    }

    public static class EventStream
    {
        /// <summary>
        /// As handleWeak, with the handler run only for values that meet the condition.
        /// </summary>
        public static Registration handleWeakWithFilter<A>(EventStream<A> stream, Function<A, bool> condition,
            Procedure<A> handler)
        {
            return stream.handleWeak(a =>
            {
                if (condition(a)) handler(a);
            });
        }
    }
}
