using System;
using System.Diagnostics;

namespace Agilent.Apa.MfgTools.MfgUtils
{
    /// <summary>
    /// Logging helpers that are not tied to a driver instance.
    /// </summary>
    public static class LoggingUtils
    {
        public static void logErrorMessage(string source, string text)
        {
            Trace.TraceError("{0}: {1}", source, text);
        }
    }
}
