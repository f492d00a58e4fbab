/*
 * Extension methods for the package's Procedure delegates: dispatch invokes a delegate only when
 * it is non-null, onceOnly wraps one so only its first invocation gets through, and tryCatch wraps
 * a one-argument procedure so exceptions it throws go to a handler rather than the caller.
 */
using System;

namespace SynoRel.concurrent
{
    /// <summary>
    ///     A set of Procedure type extension functions
    /// </summary>
    public static class ProcedureExtension
    {
        public static void dispatch(this Procedure action)
        {
            if (action != null) action();
        }

        public static void dispatch<T>(this Procedure<T> action, T param)
        {
            if (action != null) action(param);
        }

        public static void dispatch<T1, T2>(this Procedure<T1, T2> action, T1 param1, T2 param2)
        {
            if (action != null) action(param1, param2);
        }

        public static void dispatch<T1, T2, T3>(this Procedure<T1, T2, T3> action, T1 param1, T2 param2,
            T3 param3)
        {
            if (action != null) action(param1, param2, param3);
        }

        /// <summary>
        ///     Prevent action from being called multiple times
        /// </summary>
        /// <param name="act">The action</param>
        public static Procedure onceOnly(this Procedure act)
        {
            // Each wrapper captures its own flag, set before act runs, so a re-entrant or throwing
            // first call still counts and every later call is dropped, whatever argument the
            // generic version receives.
            var called = false;
            return () =>
            {
                if (!called)
                {
                    called = true;
                    act();
                }
            };
        }

        /// <summary>
        ///     Prevent action from being called multiple times
        /// </summary>
        /// <param name="act">The action</param>
        public static Procedure<T> onceOnly<T>(this Procedure<T> act)
        {
            var called = false;
            return t =>
            {
                if (!called)
                {
                    called = true;
                    act(t);
                }
            };
        }

        public static Procedure<T> tryCatch<T>(this Procedure<T> act, Procedure<Exception> handler)
        {
            // The returned procedure is a new delegate; the one passed in is unchanged and still
            // throws when called directly.
            return t =>
            {
                try
                {
                    act(t);
                }
                catch (Exception e)
                {
                    // Every Exception type is passed to handler and not rethrown; an exception
                    // thrown by handler itself still propagates.
                    handler(e);
                }
            };
        }
    }
}
