using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Generic system functions of the DMM.
    /// </summary>
    /// <CodeQuality>PI</CodeQuality>
    public class DMMSystem_xx : DMMSystem
    {
        internal CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO;
        internal int totalBits = 15;

        /// <summary>
        /// Initializes the system functions with their libraries and IO.
        /// </summary>
        /// <param name="uniqueLibraryRef">The unique library of the DMM.</param>
        /// <param name="IO">The direct IO.</param>
        /// <param name="commonLib">The common library.</param>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;
            unique = uniqueLibraryRef;
        }
        
        /// <summary>
        /// Gets the system error message.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public override string SystemErrorMessage
        {
            get { return unique.GetSystemErrorMessage(); }
        }

        /// <summary>
        /// Gets or Sets the Auto Zero Modes: Once, On/Off
        /// </summary>
        /// <value></value>
        public override DMMAutoZeroMode AutoZeroState
        {
            get
            {
                return unique.GetAutoZero();
            }
            set
            {
                unique.SetAutoZero(value);
            }
        }

        /// <summary>
        /// Clears the system error queue.
        /// </summary>
        public override void ClearSystemErrorQueue()
        {
            // Reads error messages until one contains "+0", stopping after 20 further reads so
            // that a reply which never contains "+0" cannot loop forever.
            StringBuilder data = new StringBuilder();
            int countErrors = 0;
            int maxErrors = 0;

            // Read System Error
            data.Append("");
            countErrors = 0;
            maxErrors = 20;
            try
            {
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Clearing System Error Queue"));
                data.Append(SystemErrorMessage);
                // The loop stops on any reply containing "+0" anywhere in it, not only on a
                // leading "+0".
                while (false == data.ToString().Contains("+0")) // Check for errors
                {
                    if (countErrors < maxErrors)
                    {
                        ++countErrors;
                        data.Remove(0, data.Length);
                        data.Append(SystemErrorMessage);
                    }
                    else
                        break;
                }
                // The count excludes the first read, so it equals the number of extra reads. It is
                // logged at verbosity None.
                common.LogDebugInfo(LogVerbosityEnum.None, common.createLogMessage(countErrors.ToString() + " System Errors cleared"));
            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("Exception Caught: " + ex.Message.ToString()));
                // Logs the exception, then rethrows it with "throw ex", which resets the stack
                // trace.
                throw ex;
            }
        }

        /// <summary>
        /// Presets the state of the DMM.
        /// </summary>
        /// <value></value>
        public override void Preset()
        {
            unique.PresetDevice();
        }
        /// <summary>
        /// Sets the Operation Complete status.
        /// </summary>
        /// <value></value>
        public override bool OperationComplete
        {
            get
            {
                return unique.GetOperationComplete();
            }
            set
            {
                unique.SetOperationComplete(value);
            }
        }
        /// <summary>
        /// Gets the identity of the DMM.
        /// </summary>
        /// <value></value>
        public override string Identity
        {
            get
            {
                Errors err = Errors.NoError;
                string result = "";
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Query Identity"));
                // Query Identity
                err = common.ReadDevice("*IDN?", ref result);
                return result;
            }
        }
        /// <summary>
        /// Gets and sets the beep mode.
        /// </summary>
        /// <value></value>
        public override DMMBeepControl Beep
        {
            get {
                return unique.GetBeep();
            }
            set {
                unique.SetBeep(value);
            }
        }
        /// <summary>
        /// Sends a command directly to the Device.
        /// </summary>
        /// <param name="cmd">The command to be written.</param>
        public override void WriteDevice(string cmd)
        {
            // The error code from common.WriteDevice is discarded here.
            common.WriteDevice(cmd);
        }

        /// <summary>
        /// Gets a value indicating whether [verify commands].
        /// </summary>
        /// <value><c>true</c> if [verify commands]; otherwise, <c>false</c>.</value>
        public override bool VerifyCommands
        {
            get
            {
                return common.VerifyCommandErrors;
            }
            set
            {
                common.VerifyCommandErrors = value;
            }
        }

        /// <summary>
        /// Gets the functional state of the DMM.
        /// </summary>
        /// <value></value>
        public override string FunctionalState
        {
            get
            {
                return unique.GetFunctionalState();
            }
        }
    }
}
