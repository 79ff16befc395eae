/*
 * Diagnostic log lines go to the trace listeners (the debugger output by default), one line per
 * call with the place it came from.
 */
using System.Diagnostics;

namespace TaichiHome
{
    public static class Logger
    {
        public static void log_error(string message, int errorCode, string source, string where)
        {
            Trace.WriteLine(string.Format("{0} [{1}] {2} (code {3})", where, source, message, errorCode), "Error");
        }

        public static void log_info(string message, string name, string where)
        {
            Trace.WriteLine(string.Format("{0}: {1} = {2}", where, name, message), "Info");
        }
    }

    /// <summary>
    /// Log lines tagged with the name of T.
    /// </summary>
    public static class LogWriter<T>
    {
        public static void log_trace(string message, string where)
        {
            Trace.WriteLine(string.Format("{0}.{1}: {2}", typeof(T).Name, where, message), "Trace");
        }
    }
}
