using System;
using System.Diagnostics;
using System.Reflection;

namespace MinoTia.Tracing
{
    /// <summary>
    /// Writes entry and exit lines through System.Diagnostics.Trace while the switch "IWTrace" of the config is on.
    /// </summary>
    public static class IWTrace
    {
        internal static readonly BooleanSwitch Switch = new BooleanSwitch("IWTrace", "Traced calls");

        public static bool IsEntryEnabled => Switch.Enabled;

        public static bool IsExitEnabled => Switch.Enabled;

        public static void Entry(MethodBase method, DateTime time)
        {
            Trace.WriteLine($"{method.DeclaringType}.{method.Name} entry {time:o}");
        }

        public static void Exit(MethodBase method, DateTime end, DateTime start)
        {
            Trace.WriteLine($"{method.DeclaringType}.{method.Name} exit {end:o} after {(end - start).TotalMilliseconds} ms");
        }
    }
}
