using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Status-register driver. Each getter sends one query and parses the instrument's decimal
    /// reply as an int. Initialize must run first.
    /// </summary>
    public class PwrMtrStatus_xx : PwrMtrStatus
    {
        #region Class Level Variables and Enumerations

        private CommonLibrary_xx common;
        private PwrMtrUniqueLibrary_xx unique;
        private BinaryFunctions_xx bf;
        /// <summary>
        /// Not read by any member of this class.
        /// </summary>
        internal int totalBits = 15;
        internal IDirectIO DIO;

        #endregion

        #region Methods


        // Function to create and initialize all class level references needed by this class.
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
        {
            DIO = IO;
            common = commonLib;						// Set the refernce to the common library functions.
            unique = uniqueLibraryRef;			// Set the refernce to the unique library functions.
            bf = binaryLib;
        }

        public override void ClearStatus()
        {
            unique.ClearStatus();				// No instancelevel datadescription available so redirect to private common accessible version.
        }


        /// <summary>
        /// Evaluation the Device Status Register. This retrieves the System Conditions.
        /// </summary>
        /// <returns> Returns an integer representation of teh Device Status Register.  </returns>

        public override int DeviceStatusRegister
        {
            get
            {

                int devCondition = 0;
                Errors dllError = 0;
                StringBuilder command = new StringBuilder(":STATus:DEVice:CONDition?");
                string resultString = "";

                double originalTimeout = DIO.TimeOutmSec;
                DIO.TimeOutmSec = 30000;


                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Device Status Register..."));

                dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

                if (dllError != 0) 	// A non zero result indicates an error has occurred. 
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));

                }

                // Unlike the other register getters, a bad or empty reply returns 0 here, which
                // cannot be told apart from a register with no bits set.
                try
                {
                    devCondition = int.Parse(resultString, CultureInfo.InvariantCulture);
                }
                catch
                {
                    devCondition = 0;
                }
                finally
                {
                    DIO.TimeOutmSec = originalTimeout;
                }

                return devCondition;

            }
        }

        /// <summary>
        /// Evaluation the Standard Event Register. Show the bits of the Device Event Register.
        /// </summary>
        /// <returns> Returns an integer representation of the Standard Event Register. </returns>
        public override int StandardEventRegister
        {
            get
            {

                Errors dllError = 0;
                StringBuilder command = new StringBuilder("*ESR?");
                string resultString = "";
                int standardEvent = 0;

                // This log text names the Device Status Register, but the query sent is *ESR?.
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Device Status Register..."));

                dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

                if (dllError != 0) 	// A non zero result indicates an error has occurred.
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));
                }

                // An empty or non-numeric reply after a failed read surfaces here as a parse
                // exception.
                try
                {
                    standardEvent = int.Parse(resultString, CultureInfo.InvariantCulture);
                }

                catch (Exception ex)
                {
                    throw ex;
                }

                return standardEvent;

            }
        }

        /// <summary>
        /// Evaluation the Status Register Register. Show the bits of the Status Register.
        /// </summary>
        /// <returns> Returns an integer representation of the Status Register. </returns>
        public override int StatusByte
        {
            get
            {

                Errors dllError = 0;
                StringBuilder command = new StringBuilder("*STB?");
                string resultString = "";
                int statusByte = 0;

                // This log text names the Device Status Register, but the query sent is *STB?.
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Device Status Register..."));

                dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

                if (dllError != 0) 	// A non zero result indicates an error has occurred.
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));
                }

                try
                {
                    statusByte = int.Parse(resultString, CultureInfo.InvariantCulture);
                }

                catch (Exception ex)
                {
                    throw ex;
                }

                return statusByte;

            }
        }

        /// <summary>
        /// Query the Questionable Calibration Register for the indicator of whether the autocalibration was completed.
        /// </summary>
        /// <returns> Returns an integer representation of the answer. Needs to be converted.	</returns>
        public override int QuestionableRegister
        {
            get
            {
                Errors dllError = 0;
                StringBuilder command = new StringBuilder(":STATus:QUEStionable:CONDition?");
                string resultString = "";
                int questionableRegister = 0;
                // The timeout is widened to 30 s around this query. It is restored on both the
                // success path and the exception path, so a changed exit path must restore it too.
                double originalTimeout = DIO.TimeOutmSec;
                DIO.TimeOutmSec = 30000;

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query the Questionable Calibration Register..."));

                dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

                if (dllError != 0) 	// A non zero result indicates an error has occurred.
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the Questionable Calibration Register."));
                }

                try
                {
                    questionableRegister = int.Parse(resultString, CultureInfo.InvariantCulture);
                }

                catch (Exception ex)
                {
                    DIO.TimeOutmSec = originalTimeout;
                    throw ex;
                }

                DIO.TimeOutmSec = originalTimeout;
                return questionableRegister;

            }
        }


        /// <summary>
        /// Query the Operation Register for the indicator of whether the measurement has completed.
        /// </summary>
        /// <returns> Returns an integer representation of the answer. Needs to be converted.	</returns>
        public override int OperationConditionRegister
        {
            get
            {
                Errors dllError = 0;
                StringBuilder command = new StringBuilder(":STATus:OPERation:CONDition?");
                string resultString = "";
                int operconRegister = 0;

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query the Operation Register..."));

                dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

                if (dllError != 0) 	// A non zero result indicates an error has occurred.
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the Operation Register."));
                }

                try
                {
                    operconRegister = int.Parse(resultString, CultureInfo.InvariantCulture);
                }

                catch (Exception ex)
                {
                    throw ex;
                }

                return operconRegister;

            }
        }

        /// <summary>
        /// Set the events that will affect bit 5 of the Device Status byte.
        /// </summary>
        /// <value> An Integer that represents the bit position to set.  </value>

        public override int StandardEventEnableRegister
        {
            set
            {
                unique.StandardEventEnableRegister = value;
            }
        }

        /// <summary>
        /// Determines if the instrument is calibrating.
        /// </summary>
        /// <returns> A Boolean value TRUE for calibrating or FALSE for Not Calibrating.  </returns>
        public override bool IsCalibrating(PwrMtrChannel channel)
        {
            return unique.IsCalibrating(channel);
        }

        #endregion
    }


}
