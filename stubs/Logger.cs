// Stand-in for the grid framework's logger (namespace Aneka): the program subscribes to LogEvent,
// and stand-in code reports through Log while the logger is started.
using System;

namespace Aneka
{
    public enum LogLevel { Debug, Info, Warn, Error }

    public class LogEventArgs : EventArgs
    {
        public LogLevel Level { get; private set; }
        public string Source { get; private set; }
        public string Member { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }

        public LogEventArgs(LogLevel level, string source, string member, string message, Exception exception)
        {
            Level = level;
            Source = source;
            Member = member;
            Message = message;
            Exception = exception;
        }
    }

    public static class Logger
    {
        private static bool started;

        public static event EventHandler<LogEventArgs> LogEvent;

        public static void Start()
        {
            started = true;
        }

        public static void Stop()
        {
            started = false;
        }

        /// <summary>
        /// Raises LogEvent between Start and Stop; outside them the event is dropped.
        /// </summary>
        internal static void Log(LogLevel level, string source, string member, string message, Exception exception)
        {
            EventHandler<LogEventArgs> handler = LogEvent;
            if (started && handler != null)
                handler(null, new LogEventArgs(level, source, member, message, exception));
        }
    }
}
