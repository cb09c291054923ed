using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;


namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Concrete objects that support all of the Met/Test subsystems 
    /// residing under the MI hierarchy.
    /// It is instantiated in the BaseDmm.
    /// Used for DMMs 34410A, 34411A and 34401A
    /// </summary>
    public class DMMStatus_xx : DMMStatus
    {
        #region P/Invoke

        internal int totalBits = 15;
        #endregion
        private BinaryFunctions_xx mBinary;
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO = null;
        /// <summary>
        /// Initialize must run before any register member, because StatusByte and
        /// StandardEventRegister size their name arrays from mBinary.NumberOfBits.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
        {
            DIO    = IO;
            common = commonLib;
            mBinary = binaryLib;
            unique = uniqueLibraryRef;
        }
        #region DMMStatus Members
        public override void ClearStatus()
        {
            unique.SendClearStatusByte();
           
        }

        public override string StandardEventRegister
        {
            get 
            {
                string query, queryName;
                // The array holds one name per bit position, from 0 up to and including
                // NumberOfBits, hence the extra slot.
                string[] standardEventRegisters = new string[mBinary.NumberOfBits + 1];
                string standardEventRegisterValue = "";

                query = "*ESR?";
                queryName = "Standard Event";
                unique.GetStandardRegisterEnumNames(ref standardEventRegisters);
                // QuerySystemRegister turns the numeric reply into the names of the set bits. The
                // caller then matches on those names as text.
                standardEventRegisterValue = unique.QuerySystemRegister(query, queryName, standardEventRegisters);

                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage(string.Format("{0} Registered {1}", queryName, standardEventRegisterValue)));
                return standardEventRegisterValue;
            }
        }

        public override int StandardEventEnableRegister
        {
            get
            {
                Errors err = Errors.None;
                string results = "";
                int result = 0;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query standard event enable register Setting"));
                err = common.ReadDevice("*ESE?", ref results);
                // If the reply does not parse, for example when it is empty after a failed read,
                // the exception is swallowed and the getter returns 0.
                try { result = Convert.ToInt32(results); }
                catch { }
                return result;
            }
            set
            {
                Errors err = Errors.None;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Setting standard event enable register"));
                err = common.WriteDevice("*ESE " + value.ToString());
            }
        }

        public override int StatusByteEnableRegister
        {
            get
            {
                Errors err = Errors.None;
                string results = "";
                int result = 0;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status byte enable register Setting"));
                err = common.ReadDevice("*SRE?", ref results);
                // If the reply does not parse, the exception is swallowed and the getter returns
                // 0. That value cannot be told apart from a register that really holds 0.
                try { result = Convert.ToInt32(results); }
                catch { }
                return result;
            }
            set
            {
                Errors err = Errors.None;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Setting status byte enable register"));
                err = common.WriteDevice("*SRE " + value.ToString());
            }
        }

        public override string StatusByte
        {
            get 
            {
                string query, queryName;
                string[] statusByteRegisters = new string[mBinary.NumberOfBits + 1];
                string statusByteResults = "";

                query = "*STB?";
                queryName = "Status Byte";
                unique.GetStatusByteEnumNames(ref statusByteRegisters);
                statusByteResults = unique.QuerySystemRegister(query, queryName, statusByteRegisters);

                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage(string.Format("{0} Registered {1}", queryName, statusByteResults)));
                return statusByteResults;
            }
        }
        /// <summary>
        /// This would be the easy way to get the state of the instrument, PASS/FAIL.
        /// When this is TRUE, there is not an FAILURE detected, and you can proceed.
        /// When this is FALSE, a failure has been detected and the system status and system error queue shall be checked to determine the fault.
        /// Status byte register 5-5 Standard Event is cleared when queried 
        /// so query it first and then check for errors.  
        /// This is generic, but for VXI it would be the P1Write subsystem.
        /// </summary>
        /// <returns>True if error occurred</returns>
        public override bool IsErrorDetected()
        {
            bool IsError = false;
            string statusByteResult = "";
            string standardEventRegisterResult = "";
            // The caller's setting is saved here so it can be put back afterwards.
            bool verifyCommands = common.VerifyCommandErrors;

            // Turn off error checking because there will be errors while going through this code path.
            if (verifyCommands) common.VerifyCommandErrors = false;

            // Check the Status Byte Hardware Enable Setting, set to enable the Standard Event Group Summary Bit.
            StatusByteEnableRegister = 0x20;
            // Check the Standard Event Bit Hardware Enable Setting, Set to enable Execution Error, 
            // Command Error, Query Error, Device Error, Power On
            StandardEventEnableRegister = 0xBC;
            // Check Status Byte Register for Error condition using the Standard Event Bit.
            statusByteResult = StatusByte;
            // The event register is read only when the status byte names the standard event
            // summary. Reading it clears it, so the status byte has to be checked first.
            if (statusByteResult.ToUpper().Contains("STANDARDEVENT"))
            {
                standardEventRegisterResult = StandardEventRegister;
                if (standardEventRegisterResult.ToUpper().Contains("EXECUTIONERROR")) IsError = true;
                if (standardEventRegisterResult.ToUpper().Contains("QUERYERROR")) IsError = true;
                if (standardEventRegisterResult.ToUpper().Contains("DEVICEERROR")) IsError = true;
                // Any one of these four names marks an error. Other event bits, such as power-on,
                // never do.
                if (standardEventRegisterResult.ToUpper().Contains("COMMANDERROR")) IsError = true;
            }

            // Turn Error Checking back on if we turned it off.
            common.VerifyCommandErrors = verifyCommands;
            // If one or more of the above bits is TRUE, an ERROR has occurred in the system.  
            // YOU MUST check for the error by calling SYSTEM:ERROR? until ’NO ERROR!’, for the full list.
            return IsError;
        }
        #endregion
    }
}
