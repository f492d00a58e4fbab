namespace SynoRel.concurrent
{
    /// <summary>
    /// Callbacks that return nothing.
    /// </summary>
    public delegate void Procedure();

    public delegate void Procedure<T>(T param);

    public delegate void Procedure<T1, T2>(T1 param1, T2 param2);

    public delegate void Procedure<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

    /// <summary>
    /// Callbacks that return a value.
    /// </summary>
    public delegate R Function<R>();

    public delegate R Function<A, R>(A a);

    public delegate R Function<A, B, R>(A a, B b);
}
