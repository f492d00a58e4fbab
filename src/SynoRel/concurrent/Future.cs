using System;

namespace SynoRel.concurrent
{
    /// <summary>
    /// A result that arrives later. Its producer completes it with success or failure; callbacks
    /// added before that run then, and callbacks added after it run at once.
    /// </summary>
    public class Future<T>
    {
        private bool completed;
        private T value;
        private Exception error;
        private Procedure<T> successHandlers;
        private Procedure<Exception> failureHandlers;

        public void onSuccess(Procedure<T> handler)
        {
            if (!completed)
                successHandlers += handler;
            else if (error == null)
                handler(value);
        }

        public void onFailure(Procedure<Exception> handler)
        {
            if (!completed)
                failureHandlers += handler;
            else if (error != null)
                handler(error);
        }

        public void success(T value)
        {
            this.value = value;
            completed = true;
            failureHandlers = null;
            ProcedureUtil.dispatchAndClear(ref successHandlers, value);
        }

        public void failure(Exception error)
        {
            this.error = error;
            completed = true;
            successHandlers = null;
            ProcedureUtil.dispatchAndClear(ref failureHandlers, error);
        }
    }

    /// <summary>
    /// A future whose producer also reports how far it has come, from 0 to 1.
    /// </summary>
    public class FutureWithProgress<T> : Future<T>
    {
        public float progress { get; set; }
    }
}
