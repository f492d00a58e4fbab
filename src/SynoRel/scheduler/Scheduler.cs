using SynoRel.concurrent;

namespace SynoRel.scheduler
{
    /// <summary>
    /// Runs procedures once their seconds have passed.
    /// </summary>
    public interface Scheduler
    {
        void addFixTimeSchedule(float seconds, Procedure procedure);

        void addFixTimeImmediate(float seconds, Procedure procedure);

        /// <summary>
        /// Drops every procedure still pending.
        /// </summary>
        void clearAll();
    }

    /// <summary>
    /// Builds the shared scheduler once, from the constructor the engine side sets.
    /// </summary>
    public static class SchedulerFactory
    {
        private static Function<Scheduler> constructor;
        private static Scheduler scheduler;

        public static void setConstructor(Function<Scheduler> constructor)
        {
            SchedulerFactory.constructor = constructor;
        }

        public static Scheduler getScheduler()
        {
            return scheduler ?? (scheduler = constructor());
        }
    }
}
