/*
 * Wraps one IDirectIO session for the drivers. Every read goes through the private Query, which
 * logs and trims the reply, and the typed ReadDevice overloads parse that string into an int, a
 * double, a double array or a string list. I/O and parse failures are logged through Trace and
 * come back as Errors codes rather than exceptions: ComError for I/O, VendorError for an
 * instrument-reported error, and InvalidParameterError for an unparseable reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The common library the drivers talk through: writes and queries over the IDirectIO,
    /// reply parsing, command error checks and logging.
    /// </summary>
    public class CommonLibrary_xx
    {
        IDirectIO mDIO;

        public CommonLibrary_xx(IDirectIO directIO)
        {
            mDIO = directIO;
        }

        public IDirectIO DIO
        {
            get { return mDIO; }
        }

        /// <summary>
        /// When set, LogDebugInfo lines are logged.
        /// </summary>
        public bool DriverDebug { get; set; }

        /// <summary>
        /// When set, every write is followed by SYSTem:ERRor? and an instrument error fails it.
        /// </summary>
        public bool VerifyCommandErrors { get; set; }

        public Errors WriteDevice(string command)
        {
            try
            {
                LogDebugInfo(LogVerbosityEnum.Debug, "WriteDevice: " + command);
                mDIO.WriteDevice(command);
                // With verification off, a write counts as successful as soon as the IDirectIO
                // call returns, without asking the instrument.
                if (!VerifyCommandErrors)
                    return Errors.NoError;
                string error = Query("SYSTem:ERRor?");
                int code;
                // SYSTem:ERRor? answers with a code, a comma and a message, and only a first field
                // that parses as 0 is success. A reply such as -113,"Undefined header" gives -113,
                // so it returns VendorError, as does an unparseable first field.
                if (int.TryParse(error.Split(',')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out code) && code == 0)
                    return Errors.NoError;
                LogInfo(LogVerbosityEnum.Error, "Command " + command + " gave " + error);
                return Errors.VendorError;
            }
            catch (Exception ex)
            {
                // Any exception from the write or from the error query lands here, so a broken
                // session reads as ComError instead of throwing.
                LogInfo(LogVerbosityEnum.Error, "WriteDevice " + command + " failed: " + ex.Message);
                return Errors.ComError;
            }
        }

        public Errors ReadDevice(string query, ref string reply)
        {
            try
            {
                reply = Query(query);
                return Errors.NoError;
            }
            catch (Exception ex)
            {
                LogInfo(LogVerbosityEnum.Error, "ReadDevice " + query + " failed: " + ex.Message);
                return Errors.ComError;
            }
        }

        public Errors ReadDevice(string query, ref int reply)
        {
            // The reply is read as a double and rounded with Math.Round's default to-even rule, so
            // 1.6 gives 2 and 2.5 gives 2. On failure the caller's value is left unchanged.
            double value = reply;
            Errors result = ReadDevice(query, ref value);
            if (result == Errors.NoError)
                reply = (int)Math.Round(value);
            return result;
        }

        public Errors ReadDevice(string query, ref double reply)
        {
            string text = "";
            Errors result = ReadDevice(query, ref text);
            if (result != Errors.NoError)
                return result;
            try
            {
                // Invariant culture fixes the decimal point, so +4.99871000E+00 parses as 4.99871
                // under any locale. Text that is not a number leaves reply untouched.
                reply = Convert.ToDouble(text, CultureInfo.InvariantCulture);
                return Errors.NoError;
            }
            catch (Exception ex)
            {
                LogInfo(LogVerbosityEnum.Error, "Reply " + text + " to " + query + " is not a number: " + ex.Message);
                return Errors.InvalidParameterError;
            }
        }

        /// <summary>
        /// Fills the caller's array from comma-separated numbers, or from a definite-length block
        /// of big-endian 32-bit reals.
        /// </summary>
        public Errors ReadDevice(string query, ref double[] reply)
        {
            string text = "";
            Errors result = ReadDevice(query, ref text);
            if (result != Errors.NoError)
                return result;
            try
            {
                if (text.StartsWith("#"))
                {
                    // A block is #, then one digit giving how many length digits follow, then the
                    // byte count, then the data. For #18 followed by 8 bytes, digits is 1, start
                    // is 3 and count is 2.
                    int digits = text[1] - '0';
                    int start = 2 + digits;
                    int count = Convert.ToInt32(text.Substring(2, digits)) / 4;
                    // The caller's array is never resized: surplus values are dropped, unfilled
                    // slots keep their old contents, and a null array throws inside the try and
                    // returns InvalidParameterError.
                    for (int i = 0; i < count && i < reply.Length; i++)
                    {
                        byte[] bytes = new byte[4];
                        for (int b = 0; b < 4; b++)
                            bytes[3 - b] = (byte)text[start + 4 * i + b];
                        reply[i] = BitConverter.ToSingle(bytes, 0);
                    }
                }
                else
                {
                    string[] fields = text.Split(',');
                    // An empty reply splits into one empty field, which fails to parse and returns
                    // InvalidParameterError.
                    for (int i = 0; i < fields.Length && i < reply.Length; i++)
                        reply[i] = Convert.ToDouble(fields[i], CultureInfo.InvariantCulture);
                }
                return Errors.NoError;
            }
            catch (Exception ex)
            {
                LogInfo(LogVerbosityEnum.Error, "Reply to " + query + " is not a list of numbers: " + ex.Message);
                return Errors.InvalidParameterError;
            }
        }

        public Errors ReadDevice(string query, ref List<string> reply)
        {
            string text = "";
            Errors result = ReadDevice(query, ref text);
            if (result != Errors.NoError)
                return result;
            // The list is cleared only after a successful read. Each field loses surrounding
            // spaces and then quotes, so "34401A" becomes 34401A.
            reply.Clear();
            foreach (string field in text.Split(','))
                reply.Add(field.Trim().Trim('"'));
            return Errors.NoError;
        }

        /// <summary>
        /// Query catches nothing itself; its exceptions reach the callers' catch blocks.
        /// </summary>
        string Query(string query)
        {
            string reply = "";
            LogDebugInfo(LogVerbosityEnum.Debug, "ReadDevice: " + query);
            mDIO.ReadDevice(query, ref reply);
            // Trailing CR/LF is stripped from text replies but not from blocks, whose last data
            // bytes may themselves be 10 or 13.
            if (!reply.StartsWith("#"))
                reply = reply.TrimEnd('\r', '\n');
            LogDebugInfo(LogVerbosityEnum.Debug, "Reply: " + reply);
            return reply;
        }

        /// <summary>
        /// Logs only when DriverDebug is on.
        /// </summary>
        public void LogDebugInfo(LogVerbosityEnum verbosity, string text)
        {
            if (DriverDebug)
                LogInfo(verbosity, text);
        }

        public void LogInfo(LogVerbosityEnum verbosity, string text)
        {
            // Output reaches whichever trace listeners are registered.
            Trace.Write(new LogInfo(this, verbosity, text));
        }

        public void LogInfo(LogVerbosityEnum verbosity, string text, double value)
        {
            LogInfo(verbosity, text + " " + value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Prefixes the text with the name of the calling method.
        /// </summary>
        public string createLogMessage(string text)
        {
            // Frame 1 is the caller of createLogMessage, so a call from Configure yields
            // "Configure: text".
            return new StackFrame(1).GetMethod().Name + ": " + text;
        }

        public void waitmSec(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public int numCols(string text, string separator)
        {
            // Counts pieces, not separators: "a,b,c" with "," gives 3, and an empty string gives
            // 1.
            return text.Split(new string[] { separator }, StringSplitOptions.None).Length;
        }
    }
}
