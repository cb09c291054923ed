/*
 * Implements the system subsystem for the multimeter model that uses DMMUniqueLibrary_34410A.
 * Error messages, auto-zero, preset, operation-complete, beep and functional state are forwarded
 * to that library. Identity, WriteDevice and the compatibility language query and write go to the
 * instrument directly through common. ClearSystemErrorQueue reads through SystemErrorMessage until
 * a reply contains "+0" or the read limit is reached. SystemCompatibility maps between the
 * SYSTem:LANGuage text and the DMMCompatibility enum, and sends Language34410A when the value
 * given is not recognised. Initialize must be called before any other member.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;


namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Concrete objects that support all of the Met/Test subsystems 
    /// residing under the System hierarchy
    /// for the parent DMMSystem.
    /// It is instantiated in the BaseDmm.
    /// </summary>
    public class DMMSystem34410A_xx : DMMSystem34410A
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_34410A unique;
        internal		IDirectIO		DIO			= null;
        /// <summary>
        /// Takes the 34410A-specific unique library rather than DMMUniqueLibrary_xx; common and
        /// unique remain null until this runs.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_34410A uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;
            unique = uniqueLibraryRef;
        }
        #region DMMSystem.Members
        public override string SystemErrorMessage
        {
            get { return unique.GetSystemErrorMessage(); }
        }
        public override DMMAutoZeroMode AutoZeroState
        {
            get { return unique.GetAutoZero(); }
            set { unique.SetAutoZero(value); }

        }
        /// <summary>
        /// Clears the queue of all errors and logs the number of errors found
        /// </summary>
        /// <returns>
        /// void
        /// </returns>
        public override void ClearSystemErrorQueue()
        {
            //Local Variables
            StringBuilder Serr = new StringBuilder();
            int NumErrorFound = 0;
            // Together with the value set below, this limits the loop to 20 extra reads after the
            // first, so at most 21 queries are sent.
            int MaxErrorFound = 0;

            Serr.Append("");
            NumErrorFound = 0;
            MaxErrorFound = 20;

            try
            {
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Clearing System Error Queue"));
                // The first read is not counted, so an already empty queue logs "0 System Errors
                // cleared".
                Serr.Append(SystemErrorMessage);
                // Worked example: with two queued errors, the first read returns error 1, the loop
                // reads error 2 and then a "+0" reply, and NumErrorFound ends at 2.
                while (!Serr.ToString().Contains("+0"))
                {
                    if (NumErrorFound < MaxErrorFound)
                    {
                        NumErrorFound++;
                        // Clears the previous reply so that the "+0" check sees only the newest
                        // message.
                        Serr.Remove(0, Serr.Length);
                        Serr.Append(SystemErrorMessage);
                    }
                    else
                    {
                        break;
                    }
                }
                common.LogDebugInfo(LogVerbosityEnum.Maximum, common.createLogMessage(NumErrorFound.ToString() + " System Errors cleared"));
            }
            catch (Exception ex) { common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("Exception Caught: " + ex.Message.ToString())); throw ex; }
        }
        public override void Preset()
        {
            unique.PresetDevice();
        }
        public override bool OperationComplete
        {
            get { return unique.GetOperationComplete(); }
            set { unique.SetOperationComplete(value); }
        }
        public override string Identity
        {
            get
            {
                string strInstrumentIDResults;
                Errors err = Errors.None;

                strInstrumentIDResults = "";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Identity"));
                // Returns the *IDN? reply text exactly as read.
                err = common.ReadDevice("*IDN?", ref strInstrumentIDResults);
                return strInstrumentIDResults;
            }
        }
        public override DMMBeepControl Beep
        {
            get { return unique.GetBeep(); }
            set { unique.SetBeep(value); }
        }
        public override void WriteDevice(string cmd)
        {
            common.WriteDevice(cmd);
        }
        /// <summary>
        /// This is the getter to get the state of Verify Command from the from the base class.
        /// </summary>
        public override bool VerifyCommands
        {
            get { return common.VerifyCommandErrors; }
            // The flag is stored on the shared common object, so changing it here affects command
            // checking in every class that holds the same instance.
            set { common.VerifyCommandErrors = value; }
        }
        public override string FunctionalState
        {
            get
            {
                return unique.GetFunctionalState();
            }
        }
        public override DMMCompatibility SystemCompatibility
        {
            get
            {
                Errors err = Errors.None;
                string strInstrumentIDResults = "";

                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Querying the System Compatibility Mode..."));
                // If the read fails, the error is logged and the method still goes on to the
                // switch with whatever text the reply holds.
                err = common.ReadDevice("SYSTem:LANGuage?", ref strInstrumentIDResults);
                if (err != Errors.None) { common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to query the System Compatibility Mode.")); }
                // The match is exact after upper-casing, so "34401a" maps to Language34401A. Any
                // other text, including an empty string or one with surrounding quotes or spaces,
                // falls through to Language34410A.
                switch (strInstrumentIDResults.ToUpper())
                {
                    case "34401A": return DMMCompatibility.Language34401A;
                    case "34410A": return DMMCompatibility.Language34410A;
                    case "34411A": return DMMCompatibility.Language34411A;
                    default: return DMMCompatibility.Language34410A;
                }
            }
            set
            {
                Errors err = Errors.None;
                // The command starts with one trailing space, so the result is, for example,
                // "SYSTem:LANGuage 34411A".
                StringBuilder SysLanguage = new StringBuilder("SYSTem:LANGuage ");
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Setting the System Compatibility Mode..."));
                switch (value)
                {
                    case DMMCompatibility.Language34401A: SysLanguage.Append("34401A"); break;
                    case DMMCompatibility.Language34410A: SysLanguage.Append("34410A"); break;
                    case DMMCompatibility.Language34411A: SysLanguage.Append("34411A"); break;
                    // An enum value outside the three named cases is sent as 34410A.
                    default: SysLanguage.Append("34410A"); break;
                }
                err = common.WriteDevice(SysLanguage.ToString());
                // A write failure is only logged; the setter does not throw.
                if (err != Errors.None) { common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to set the System Compatibility Mode.")); }
            }
        }
        #endregion
    }
}
