// Stand-in for VALNEVIK's Huxley utilities: a logger writing to standard error, with only the members the SDK calls.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    public interface ILogger
    {
        void Information(string message);

        void Warning(string message);

        void Warning(string format, params object[] args);

        void WarningException(string message, Exception exception);

        void ErrorException(string message, Exception exception);
    }

    public static class LogManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetCurrentClassLogger()
        {
            return new StandardErrorLogger(new StackFrame(1, false).GetMethod().DeclaringType.FullName);
        }
    }

    class StandardErrorLogger : ILogger
    {
        private readonly string _name;

        public StandardErrorLogger(string name)
        {
            _name = name;
        }

        public void Information(string message) => Write("INFO", message, null);

        public void Warning(string message) => Write("WARN", message, null);

        public void Warning(string format, params object[] args) => Write("WARN", string.Format(format, args), null);

        public void WarningException(string message, Exception exception) => Write("WARN", message, exception);

        public void ErrorException(string message, Exception exception) => Write("ERROR", message, exception);

        private void Write(string level, string message, Exception exception)
        {
            Console.Error.WriteLine($"{DateTime.UtcNow:O} {level} {_name}: {message}{(exception == null ? "" : Environment.NewLine + exception)}");
        }
    }
}
