/*
 * Clears a Procedure variable before invoking what it held, so a stored callback fires at most
 * once per assignment.
 */
namespace SynoRel.concurrent
{
    public static class ProcedureUtil
    {
        public static void dispatchAndClear(ref Procedure action)
        {
            var act = action;
            // Clearing first means a callback that stores a new procedure in the same variable
            // keeps it, and a re-entrant call finds null and does nothing; a null stored action is
            // skipped by dispatch.
            action = null;
            act.dispatch();
        }

        public static void dispatchAndClear<T>(ref Procedure<T> action, T param)
        {
            var act = action;
            action = null;
            act.dispatch(param);
        }

        public static void dispatchAndClear<T1, T2>(ref Procedure<T1, T2> action, T1 param1, T2 param2)
        {
            var act = action;
            action = null;
            act.dispatch(param1, param2);
        }

        public static void dispatchAndClear<T1, T2, T3>(ref Procedure<T1, T2, T3> action, T1 param1, T2 param2, T3 param3)
        {
            var act = action;
            action = null;
            act.dispatch(param1, param2, param3);
        }
    }
}
