/*
 * Builds and writes CONFigure commands that set a power meter channel's measurement type and, in
 * the longer overloads, an expected value, display resolution and sensor list. Initialize stores
 * the command and unique libraries, and every Configure overload uses both, so it has to run
 * first. Each overload follows one path: a channel digit, then the measure-type text from the
 * unique library, then its extra parameters in a fixed comma-separated order, then a single
 * WriteDevice call. A failed write is logged and nothing more, so callers get no exception and no
 * return value telling them the configure failed.
 */
using System.Linq;
using System.Text;

using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    public class PwrMtrMeasurementSetup_xx : PwrMtrMeasurementSetup
    {
        internal int totalBits = 15;  //total bits for the StatusOperationRegister.
        #region Class Declarations and Constructors
        private CommonLibrary_xx common;                              //reference to the CommonLibrary
        private PwrMtrUniqueLibrary_xx unique;                        //reference to the Unique Library
        internal IDirectIO DIO = null;

        #endregion

        #region Initialization of the Class
        /// <summary>
        /// Must be called before any Configure overload; until then common and unique are null, and
        /// every overload dereferences both to build and send its command.
        /// </summary>
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            //assign any "globally passed" references...
            DIO = IO;
            common = commonLib;  //get the common driver functions local

            //assign any "local" references used within this class for this driver
            unique = uniqueLibraryRef;
        }
        #endregion

        #region Configure Methods
        /// <summary>
        /// Shortest form: for Chan1 the command is "CONFigure1" followed directly by the
        /// measure-type text, with no parameter list after it.
        /// </summary>
        public override void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...
            StringBuilder cmdBuilder = new StringBuilder("CONFigure");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring Power Meter..."));

            // The channel digit goes straight after "CONFigure" with no separator. A channel value
            // other than Chan1, Chan2 or Chan3 matches no case, so no digit is appended and the
            // header stays a bare "CONFigure".
            switch (window)
            {
                case PwrMtrChannel.Chan1:
                    cmdBuilder.Append("1");
                    break;
                case PwrMtrChannel.Chan2:
                    cmdBuilder.Append("2");
                    break;
                case PwrMtrChannel.Chan3:
                    cmdBuilder.Append("3");
                    break;
            }
            cmdBuilder.Append(unique.GenerateMeasureTypeCmdSyntax(measurement));  // add the measure type
            //write the command...
            lastError = common.WriteDevice(cmdBuilder.ToString());

            // The error is only logged and the method returns normally, so a caller that goes on
            // to query a reading has no sign that this configure was not accepted.
            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Configure the Power Meter."));

        }

        public override void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, PwrMtrSensorList sensorMeasurement)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...
            StringBuilder cmdBuilder = new StringBuilder("CONFigure");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring Power Meter for " + measurement + " measurements..."));

            switch (window)
            {
                case PwrMtrChannel.Chan1:
                    cmdBuilder.Append("1");
                    break;
                case PwrMtrChannel.Chan2:
                    cmdBuilder.Append("2");
                    break;
                case PwrMtrChannel.Chan3:
                    cmdBuilder.Append("3");
                    break;
            }
            cmdBuilder.Append(unique.GenerateMeasureTypeCmdSyntax(measurement));  // add the measure type
            // The two DEF values fill the expected-value and resolution positions, so the sensor
            // list lands in third place, the same position the five-argument overload gives it
            // after a real value and resolution.
            cmdBuilder.Append(" DEF,DEF" );  // always add the resolution options too...in this case, they are default values.
            cmdBuilder.Append("," + unique.GenerateSensorListCmdSyntax(sensorMeasurement));
            //write the command...
            lastError = common.WriteDevice(cmdBuilder.ToString());

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Configure the Power Meter."));

        }

        public override void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...
            StringBuilder cmdBuilder = new StringBuilder("CONFigure");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring Power Meter..."));

            switch (window)
            {
                case PwrMtrChannel.Chan1:
                    cmdBuilder.Append("1");
                    break;
                case PwrMtrChannel.Chan2:
                    cmdBuilder.Append("2");
                    break;
                case PwrMtrChannel.Chan3:
                    cmdBuilder.Append("3");
                    break;
            }
            cmdBuilder.Append(unique.GenerateMeasureTypeCmdSyntax(measurement));  // add the measure type
            // Invariant culture keeps '.' as the decimal separator: -12.5 is written "-12.5" even
            // where the current culture would give "-12,5", which would split into two fields of
            // this comma-separated command.
            cmdBuilder.Append(" " + expectedValue.ToString(System.Globalization.CultureInfo.InvariantCulture));  // then the expected value...
            //write the command...
            lastError = common.WriteDevice(cmdBuilder.ToString());
            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Configure the Power Meter."));
        }
        public override void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...
            StringBuilder cmdBuilder = new StringBuilder("CONFigure");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring Power Meter..."));

            switch (window)
            {
                case PwrMtrChannel.Chan1:
                    cmdBuilder.Append("1");
                    break;
                case PwrMtrChannel.Chan2:
                    cmdBuilder.Append("2");
                    break;
                case PwrMtrChannel.Chan3:
                    cmdBuilder.Append("3");
                    break;
            }
            cmdBuilder.Append(unique.GenerateMeasureTypeCmdSyntax(measurement));  // add the measure type
            cmdBuilder.Append(" " + expectedValue.ToString(System.Globalization.CultureInfo.InvariantCulture));  // then the expected value...
            // The resolution is added through the enum's default ToString, so the text sent is the
            // PwrMtrDisplayResolution member name, and renaming a member changes the command.
            cmdBuilder.Append("," + resolution);  // then the display resolution...
            //write the command...
            lastError = common.WriteDevice(cmdBuilder.ToString());
            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Configure the Power Meter."));
        }
        /// <summary>
        /// Full form with every parameter in place; the order expected value, resolution, sensor
        /// list is positional and must not be rearranged.
        /// </summary>
        public override void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution, PwrMtrSensorList sensorMeasurement)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...
            StringBuilder cmdBuilder = new StringBuilder("CONFigure");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Configuring Power Meter..."));

            switch (window)
            {
                case PwrMtrChannel.Chan1:
                    cmdBuilder.Append("1");
                    break;
                case PwrMtrChannel.Chan2:
                    cmdBuilder.Append("2");
                    break;
                case PwrMtrChannel.Chan3:
                    cmdBuilder.Append("3");
                    break;
            }
            cmdBuilder.Append(unique.GenerateMeasureTypeCmdSyntax(measurement));  // add the measure type
            cmdBuilder.Append(" " + expectedValue.ToString(System.Globalization.CultureInfo.InvariantCulture));  // then the expected value...
            cmdBuilder.Append("," + resolution);  // then the display resolution...

            // Traced example: Chan3 with an expected value of 0.5 builds "CONFigure3" plus the
            // measure-type text, then " 0.5", then "," and the resolution name, then "," and the
            // sensor-list text from the unique library.
            cmdBuilder.Append("," + unique.GenerateSensorListCmdSyntax(sensorMeasurement));  // then the sensor list...

            //write the command...
            lastError = common.WriteDevice(cmdBuilder.ToString());
            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Configure the Power Meter."));
        }
        #endregion
    }
}
