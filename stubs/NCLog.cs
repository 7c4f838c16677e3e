// Stand-in for the NCLog assembly (a logger): Logger.Instance and Log.Instance write each message
// to System.Diagnostics.Trace.
using System.Diagnostics;

namespace NCLog
{
    public class Logger
    {
        public static readonly Logger Instance = new Logger();

        public void Info(object message) { Trace.TraceInformation("{0}", message); }

        public void Debug(object message) { Trace.WriteLine(message, "Debug"); }

        public void Warn(object message) { Trace.TraceWarning("{0}", message); }

        public void Error(object message) { Trace.TraceError("{0}", message); }
    }

    public class Log : Logger
    {
        public static new readonly Log Instance = new Log();
    }
}
