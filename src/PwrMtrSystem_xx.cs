using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// System driver covering the error queue, identification, self-test, operation complete and
    /// saved states. Initialize must run before any other member.
    /// </summary>
    public class PwrMtrSystem_xx : PwrMtrSystem
    {
        #region Class Level Variables and Enumerations

        private CommonLibrary_xx common;
        private PwrMtrUniqueLibrary_xx unique;
        /// <summary>
        /// Not read by any member of this class.
        /// </summary>
        internal int totalBits = 15;
        internal IDirectIO DIO;

        #endregion

        #region Methods


        // Function to create and initialize all class level references needed by this class.
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;						// Set the refernce to the common library functions.
            unique = uniqueLibraryRef;			// Set the refernce to the unique library functions.
        }

        /// <summary>
        /// Clears the instrument error queue. 
        /// </summary>
        public override void ClearSystemErrorQueue()
        {
            StringBuilder sBuilder = new StringBuilder();
            int index = 0;
            int maxTries = 0;

            sBuilder.Append("");
            index = 0;
            maxTries = 30;

            try
            {
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Clearing System Error Queue"));

                sBuilder.Append(SystemErrorMessage);

                while (!sBuilder.ToString().Contains("+0"))
                {
                    if (index < maxTries)				// Set up a counter for the number of tries
                    {
                        index++;


                        sBuilder.Remove(0, sBuilder.Length);
                        sBuilder.Append(SystemErrorMessage);
                    }
                    else
                        break;
                }
                // The count is the number of re-reads. It includes the read that finally returned
                // "+0" and leaves out the first read, so it may differ from the number of errors
                // removed.
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage(index.ToString() + " System Errors cleared"));



            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("Exception Caught: " + ex.Message.ToString()));
                throw ex;
            }

        }

        /// <summary>
        /// The string instrument manufacturer, model number and serial number and firmware revision.
        /// It is empty if the instrument cannot be identified. 
        /// </summary>
        /// <returns> The instrument identification description.  </returns>
        public override string Identity
        {
            get
            {
                Errors dllError = 0;
                string resultString = "";

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying for the Device Identification..."));
                dllError = common.ReadDevice("*IDN?", ref resultString);		// Send the query to the device.

                if (dllError != 0)	// A non zero result indicates an error has occurred.	
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the device Identification."));
                }

                return resultString;

            }
        }


        /// <summary>
        /// This function returns a string that indicates any installed device options an arrangement in a string. Reference Device Programing Manual
        /// for details of options. 
        /// </summary>
        /// <returns> The installed device options.  </returns>
        public override string InstallOptions
        {
            get
            {
                Errors dllError = 0;
                string resultString = "";

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying for Installed Device options..."));
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("-> *OPT?"));
                dllError = common.ReadDevice("*OPT?", ref resultString);		// Send the query to the device. 

                if (dllError != 0)	// A non zero result indicates an error has occurred.	
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query for install options."));
                }

                return resultString;
            }
        }


        /// <summary>
        /// Sets the operation/query complete processing flags.
        /// This sets the "operation complete" flag on the device. 
        /// [EXTERNAL CONTROL ONLY].
        /// </summary>
        public override bool OperationComplete
        {
            // The value comes from state kept in the unique library, not from a device query.
            get
            {
                // The program cannot query the device status for operation complete so we must query the class variable.
                return unique.GetOperationComplete();
            }


            set
            {
                Errors dllError = 0;
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting operation complete "));

                // *OPC takes no parameter, so the flag is not sent.
                dllError = common.WriteDevice("*OPC");

                if (dllError != 0)	// A non zero result indicates an error has occurred.
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to set the Operation Complete state"));
                }
            }
        }



        /// <summary>
        /// Performs the internal GPIB Self Test and records any failures.
        /// </summary>
        /// <returns> TRUE is tested pass and FALSE if it fails. </returns>
        public override bool PerformGpibSelfTest()
        {
            Errors dllError = 0;
            string resultString = "";
            double originalTimeout = DIO.TimeOutmSec;
            StringBuilder command = new StringBuilder("*TST?");

            DIO.TimeOutmSec = 300000; // Set timeout 5 min for the TEST.

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Performing the GPIB Self Test..."));

            dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

            if (dllError != 0)	 	// A non zero result indicates an error has occurred. 	
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the Perform GPIB Self Test command."));
            }

            try
            {
                // Reply 0 means pass. Every other number counts as fail. An empty or
                // non-numeric reply throws.
                switch (Convert.ToInt32(resultString))
                {
                    case 0:
                        return true;

                    case 1:
                        return false;

                    default:
                        return false;

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                DIO.TimeOutmSec = originalTimeout;
            }


        }



        /// <summary>
        /// This function recalls a set of instrument settings previously stored in internal memory.
        /// </summary>
        /// <param name="stateRegister"> Which saved register to store to.</param>

        public override PwrMtrStateRegister RecallDeviceState
        {
            set
            {
                Errors dllError = 0;
                StringBuilder command = new StringBuilder("*RCL ");

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Sending the Recall Device State command..."));

                // The register number follows *RCL after a space, for example "*RCL 1".
                command.Append(unique.ConvertStateRegisterEnum(value));
                dllError = common.WriteDevice(command.ToString());

                if (dllError != 0)	// A non zero result indicates an error has occurred. 
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the Recall Device State command."));
                }
            }
        }


        /// <summary>
        /// Resets the device to a predefined state.
        /// </summary>
        public override void Reset()
        {
            unique.Reset();
        }


        /// <summary>
        /// This function stores the present instrument state in the specified state register.
        /// </summary>
        /// <param name="stateRegister"> Which saved register to store to.</param>

        public override PwrMtrStateRegister StoreDeviceState
        {
            set
            {
                Errors dllError = 0;							// Holds the error result.
                StringBuilder command = new StringBuilder("*SAV ");

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Sending the Save Device State command..."));

                // The register number follows *SAV after a space, in the same form as the recall
                // command.
                command.Append(unique.ConvertStateRegisterEnum(value));
                dllError = common.WriteDevice(command.ToString());

                if (dllError != 0)	// A non zero result indicates an error has occurred. 
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the Save Device State command."));
                }
            }
        }


        /// <summary>
        /// This function returns any errors (inclusing optional GPIB query errors) to the command-line or program environment 
        /// from the SCPI error queue. Use system:error? instead. Reference Device Programing Manual
        /// for details of struction.
        /// </summary>
        /// <returns> The instrument error(s).  </returns>
        public override string SystemErrorMessage
        {

            get
            {
                return unique.SystemErrorMessage;
            }
        }

        #endregion
    }


}
