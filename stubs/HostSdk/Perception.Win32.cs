// Stand-in for the host's SDK: the native helper library's assertions (Perception.Win32).
// Plain: they write to the trace.
using System;
using System.Diagnostics;

namespace Perception.Win32
{
    public static class percLib32
    {
        public enum PercSeverity { percSeverityInformation, percSeverityWarning, percSeverityError }

        public static void PERC_ASSERT_FAILURE()
        {
            Trace.WriteLine("Assertion failure");
        }

        public static void PERC_ASSERT_FAILURE_EXCEPTION(Exception e)
        {
            Trace.WriteLine("Assertion failure: " + e);
        }

        public static void PERC_ASSERT(bool condition, string message, PercSeverity severity)
        {
            if (!condition) Trace.WriteLine(severity + ": " + message);
        }
    }
}
