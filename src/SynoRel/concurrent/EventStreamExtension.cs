/*
 * Helpers that subscribe a handler to an EventStream through handleWeak, or
 * EventStream.handleWeakWithFilter when a condition is given, and pass the returned registration
 * to a RegistrationGroup, or to a RegistrationGroupMap under a key, instead of returning it to the
 * caller.
 */
namespace SynoRel.concurrent
{
    public static class EventStreamExtension
    {
        public static void registerIntoGroup<A>(this EventStream<A> source, RegistrationGroup rg,
            Procedure<A> handler)
        {
            rg.addRegistration(source.handleWeak(handler));
        }

        public static void registerIntoGroup<A>(this EventStream<A> source, RegistrationGroup rg,
            Function<A, bool> condition, Procedure<A> handler)
        {
            rg.addRegistration(EventStream.handleWeakWithFilter(source, condition, handler));
        }

        public static void registerIntoGroupMap<A, Key>(this EventStream<A> source,
            RegistrationGroupMap<Key> rgm, Key key, Procedure<A> handler)
        {
            rgm.addRegistration(key, source.handleWeak(handler));
        }
    }
}
