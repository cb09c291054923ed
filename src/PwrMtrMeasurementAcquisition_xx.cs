using System;
using System.Linq;
using System.Text;
using System.Globalization;

using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Measurement driver for one meter. Each read raises the I/O timeout for the query, restores
    /// the previous timeout, then parses the reply as a double.
    /// </summary>
    public class PwrMtrMeasurementAcquisition_xx : PwrMtrMeasurementAcquisition
    {
        internal int totalBits = 15;  //total bits for the StatusOperationRegister.
        #region Class Declarations and Constructors
        private CommonLibrary_xx common;                              //reference to the CommonLibrary
        private PwrMtrUniqueLibrary_xx unique;                        //reference to the Unique Library
        internal IDirectIO DIO = null;
        //other setup classess this class might rely on
        private PwrMtrMeasurementSetup_xx mMeasurementSetupRef = null;  //Reference to the Measurement Setup class
        private PwrMtrTriggering_xx mTriggeringRef = null;               //Reference to the Triggering class
        #endregion

        #region Initialization of the Class
        /// <summary>
        /// Must run before any read. Until it does, DIO, common, unique and the setup/trigger
        /// references are null and every method below fails.
        /// </summary>
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, PwrMtrMeasurementSetup_xx mMeasurementSetup, PwrMtrTriggering_xx mTriggering, IDirectIO IO,
        CommonLibrary_xx commonLib)
        {
            //assign any "globally passed" references...
            DIO = IO;
            common = commonLib;  //get the common driver functions local

            //assign any "local" references used within this class for this driver
            unique = uniqueLibraryRef;
            mMeasurementSetupRef = mMeasurementSetup;
            mTriggeringRef = mTriggering;
        }
        #endregion

        //returns the expected power using a fetch command
        public override double FetchExpectedPower(PwrMtrChannel window)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("FETCh");
            string returnString = "";

            // The fetch timeout is 45 s, longer than the 40 s the measure paths use. The caller's
            // timeout is saved so it can be put back after the query.
            double measTimeOut = 45000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying(Fetch) device for expected Power reading..."));

            // Builds "FETCh<channel>:SCALar:POWer:AC?", with the channel text coming from the
            // unique library.
            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3
            cmdBuilder.Append(":SCALar:POWer:AC?");  //this gets the reading

            // The trigger is sent before the query so the meter has a triggered result for FETCh
            // to return. Swapping the two steps changes which reading is fetched.
            mTriggeringRef.SetTriggerImmediate(window);  //use trig immediate to initiate this fetch

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            // An I/O error is only logged. The reply stays empty, and Double.Parse below then
            // throws a FormatException.
            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));


            // The saved timeout goes back before parsing, so a parse failure does not leave the
            // long timeout set.
            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                // Invariant culture keeps the decimal point fixed whatever the PC locale is. For
                // example, "-12.5E+00" parses to -12.5.
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //returns the expected power using a measure command
        public override double MeasureExpectedPower(PwrMtrChannel window)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("MEASure");
            string returnString = "";

            double measTimeOut = 40000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying device for expected Power reading..."));

            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3
            cmdBuilder.Append(":SCALar:POWer:AC?");  //this gets the reading

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //returns the expected power using a read command after configuring
        public override double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("READ");
            string returnString = "";

            double measTimeOut = 40000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying device for expected Power reading..."));
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring the Power Meter for a Measurement..."));
            // The configure is written first. The bare "READ<channel>?" query that follows
            // carries no parameters of its own.
            mMeasurementSetupRef.Configure(window, measurement);
            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3

            // Query is "READ<channel>?". All measurement settings come from the configure just
            // written.
            cmdBuilder.Append("?");  //this gets the reading

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //returns the expected power using a read command after configuring
        public override double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("READ");
            string returnString = "";

            double measTimeOut = 40000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying device for expected Power reading..."));
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring the Power Meter for a Measurement..."));
            // Same sequence as above, with the expected value passed to the configure.
            mMeasurementSetupRef.Configure(window, measurement, expectedValue);
            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3

            cmdBuilder.Append("?");  //this gets the reading

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //returns the expected power using a read command after configuring
        public override double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("READ");
            string returnString = "";

            double measTimeOut = 40000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying device for expected Power reading..."));
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring the Power Meter for a Measurement..."));
            // Same sequence, adding the display resolution to the configure.
            mMeasurementSetupRef.Configure(window, measurement, expectedValue, resolution);
            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3

            cmdBuilder.Append("?");  //this gets the reading

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same sequence, adding the sensor list to the configure before the bare read query.
        /// </summary>
        public override double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement,
        double expectedValue, PwrMtrDisplayResolution resolution, PwrMtrSensorList sensorList)
        {
            Errors lastError = Errors.NoError;
            StringBuilder cmdBuilder = new StringBuilder("READ");
            string returnString = "";

            double measTimeOut = 40000; //some meas take 40 seconds
            double origTimeOut = DIO.TimeOutmSec;
            DIO.TimeOutmSec = measTimeOut;
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Querying device for expected Power reading..."));
            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring the Power Meter for a Measurement..."));
            mMeasurementSetupRef.Configure(window, measurement, expectedValue, resolution, sensorList);
            cmdBuilder.Append(unique.ConvertChannelEnum(window));  // Chan1/2/3

            cmdBuilder.Append("?");  //this gets the reading

            //query the device...
            lastError = common.ReadDevice(cmdBuilder.ToString(), ref returnString);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

            DIO.TimeOutmSec = origTimeOut;

            //my attempt to parse the return string and return double...

            try
            {
                return Double.Parse(returnString, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The read path is handled entirely by the unique library.
        /// </summary>
        public override double ReadExpectedPower(PwrMtrChannel window)
        {
            return unique.ReadExpectedPower(window);
        }
    }
}
