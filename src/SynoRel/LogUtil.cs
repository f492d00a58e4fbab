using System;
using SynoRel;

namespace SynoRel
{
    public static class LogUtil
    {
        
        /// <summary>
        /// The defaults write to the console through ToString, so a null object throws. setLoggers
        /// can replace them with other loggers.
        /// </summary>
        private static System.Action<System.Object> logger = (o) => System.Console.WriteLine(o.ToString());
        private static System.Action<System.Object> warningLogger = (o) => System.Console.WriteLine(o.ToString());
        private static System.Action<System.Object> errorLogger = (o) => System.Console.WriteLine(o.ToString());
        private static System.Action<System.Exception> exceptionLogger = (o) => System.Console.WriteLine(o.Message);

        /// <summary>
        /// Replaces the default loggers (which write to the console) with new ones.
        /// This function allows you to set it to something else, for example you could make all logging
        /// go to a file while in release mode. 
        /// </summary>
        /// <param name="logger">New logging function.</param>
        /// <param name="warningLogger">New warning logging function.</param>
        /// <param name="errorLogger">New error logger.</param>
        /// <param name="exceptionLogger">New exception logger</param>
        public static void setLoggers(System.Action<System.Object> logger, System.Action<System.Object> warningLogger,
                                      System.Action<System.Object> errorLogger, System.Action<System.Exception> exceptionLogger)
        {
            // Nothing is null-checked here, so passing null makes the matching log call throw.
            LogUtil.logger = logger;
            LogUtil.warningLogger = warningLogger;
            LogUtil.errorLogger = errorLogger;
            LogUtil.exceptionLogger = exceptionLogger;
        }
        
        /// <summary>
        /// This replaces all of those "Debug.Log(obj);" calls in your code. 
        /// </summary>
        /// <param name="obj">Object, usually a string to be logged.</param>
        public static void log(System.Object obj)
        {
            logger.Invoke(obj);
        }

        /// <summary>
        /// Similar to log() for warnings.
        /// </summary>
        /// <param name="obj">Warning object (similar to log).</param>
        public static void logWarning(System.Object obj)
        {
            warningLogger.Invoke(obj);
        }

        /// <summary>
        /// Similar to log() for errors.
        /// </summary>
        /// <param name="obj">Error object (similar to log).</param>
        public static void logError(System.Object obj)
        {
            errorLogger.Invoke(obj);
        }

        /// <summary>
        /// Similar to log for exceptions.
        /// </summary>
        /// <param name="ex">Exception thrown that should be logged.</param>
        public static void logException(System.Exception ex)
        {
            exceptionLogger.Invoke(ex);
        }
        

        /// <summary>
        /// Logs the line with the standard logger.
        /// </summary>
        /// <param name="msg">Message.</param>
        public static void logLine(string msg)
        {
            logger(msg);
        }

    }

} //namespace end
