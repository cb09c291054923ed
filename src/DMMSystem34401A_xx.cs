/*
 * Implements the system subsystem of the multimeter. Most members forward to the shared unique
 * library for error messages, auto-zero, preset, operation-complete, beep, functional state,
 * reading count and terminal state. Identity and WriteDevice talk to the instrument directly
 * through common, and VerifyCommands exposes common's command-error checking flag.
 * ClearSystemErrorQueue reads error messages through SystemErrorMessage until a reply contains
 * "+0" or the read limit is reached. Initialize must run before any other member.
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
    public class DMMSystem34401A_xx : DMMSystem34401A
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal		IDirectIO		DIO			= null;
        /// <summary>
        /// Stores the shared helpers; common and unique stay null until this runs.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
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
            // Caps the drain loop: after the first read, at most 20 more reads are made, so no
            // more than 21 queries are ever sent.
            int MaxErrorFound = 0;

            Serr.Append("");
            NumErrorFound = 0;
            MaxErrorFound = 20;

            try
            {
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Clearing System Error Queue"));
                // The first read happens outside the loop and is not counted, so if the queue is
                // already empty the log reports 0.
                Serr.Append(SystemErrorMessage);
                // Worked example: with three queued errors, the first read returns error 1, the
                // loop reads errors 2 and 3, and then a "+0" reply, so NumErrorFound ends at 3.
                while (!Serr.ToString().Contains("+0"))
                {
                    if (NumErrorFound < MaxErrorFound)
                    {
                        NumErrorFound++;
                        // The builder is emptied before each read, so the "+0" test looks only at
                        // the latest reply.
                        Serr.Remove(0, Serr.Length);
                        Serr.Append(SystemErrorMessage);
                    }
                    else
                    {
                        break;
                    }
                }
                // The count is logged at Maximum verbosity. Reaching the cap of 20 ends the loop
                // without an error.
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
                // The *IDN? reply is returned as read, with no parsing.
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
            // Sends the raw command text through common with no changes.
            common.WriteDevice(cmd);
        }
        /// <summary>
        /// This is the getter to get the state of Verify Command from the from the base class.
        /// </summary>
        public override bool VerifyCommands
        {
            get { return common.VerifyCommandErrors; }
            // The flag belongs to the common instance, so setting it changes command checking for
            // every object that shares that CommonLibrary_xx.
            set { common.VerifyCommandErrors = value; }
        }
        public override string FunctionalState
        {
            get
            {
                return unique.GetFunctionalState();
            }
        }
        public override int TotalInternalReadings
        {
            get
            {
                // The count comes straight from unique; this class does no conversion.
                return unique.GetNumberofInternalReadings();
            }
        }
        public override string TerminalState
        {
            get { return unique.GetTerminalState(); }
        }
        #endregion
    }
}
