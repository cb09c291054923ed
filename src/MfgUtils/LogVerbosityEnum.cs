/*
 * Names the levels a log line can be written at, with several members that differ only in case or
 * spelling, such as Normal and NORMAL, each a distinct value.
 */
using System;

namespace Agilent.Apa.MfgTools.MfgUtils
{
    /// <summary>
    /// The level a log line is written at.
    /// </summary>
    public enum LogVerbosityEnum
    {
        /// <summary>
        /// No member sets a value, so each is numbered by its position from zero. None is 0, the
        /// default of an unset field, and inserting or moving a member renumbers every member after
        /// it.
        /// </summary>
        None,
        Normal,
        NORMAL,
        vbNormal,
        Fail,
        High,
        HIGH,
        Low,
        low,
        LOG_LOW,
        Maximum,
        Max,
        Min,
        Minimum,
        MINIMUM,
        Minimal,
        Medium,
        MEDIUM,
        medium,
        MED2,
        LOG_MID,
        Detailed,
        Detailed_message,
        DEBUG_LEVEL_DETAILED,
        Error,
        ERROR,
        Error3,
        vbError,
        Exception,
        Warning,
        Critical,
        INFORMATION,
        Informational,
        Informative,
        Debug,
        DebugVerbose,
        Diagnostics2,
        Full,
        Verbose,
        LOG,
        LOG_VERBOSITY_FB_RESULTS,
        LOG_VERBOSITY_INTERNAL,
        MethodInterface,
        levelLowLevel,
        levelMethodFailure
    }
}
