using System;

namespace Agilent.Apa.MfgTools.MfgUtils
{
    /// <summary>
    /// One log entry, passed to Trace.Write so that a listener can pick its own requestor's lines.
    /// </summary>
    public class LogInfo
    {
        public object Requestor;
        public LogVerbosityEnum Verbosity;
        public string Text;

        public LogInfo(object requestor, LogVerbosityEnum verbosity, string text)
        {
            Requestor = requestor;
            Verbosity = verbosity;
            Text = text;
        }
    }
}
