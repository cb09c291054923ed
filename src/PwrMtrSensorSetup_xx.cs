using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using System.Windows.Forms;
using System.Globalization;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Sensor setup driver for the power meter: each call builds one SCPI command for the given
    /// channel and either writes it here or hands the whole job to the unique library. Initialize
    /// must run before any other member, or the library references are null.
    /// </summary>
    public class PwrMtrSensorSetup_xx : PwrMtrSensorSetup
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




        /// <summary>
        /// Bit 1, 2 or 3 of the Device Status condition register marks a sensor on channel 1, 2 or
        /// 3. Any other channel value falls through and returns false.
        /// </summary>
        public override bool IsSensorConnected(PwrMtrChannel channel)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("STATus:DEVice:CONDition?");
            string resultString = "";
            bool result = false;

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Device Status Register..."));

            dllError = common.ReadDevice(command.ToString(), ref resultString);		// Send the query to the device.

            // A failed read is only logged, so execution goes on to parse whatever text the read
            // left behind.
            if (dllError != 0) 	// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the device status register."));
            }

            switch (channel)
            {
                case PwrMtrChannel.Channel1:
                    {
                        // int.Parse throws on empty or non-numeric text, so a failed or garbled
                        // query ends as an exception rather than a false result.
                        if (bf.BitState(int.Parse(resultString, CultureInfo.InvariantCulture), 1) == true)
                            result = true;
                        break;
                    }
                case PwrMtrChannel.Channel2:
                    {
                        if (bf.BitState(int.Parse(resultString, CultureInfo.InvariantCulture), 2) == true)
                            result = true;
                        break;
                    }
                case PwrMtrChannel.Channel3:
                    {
                        if (bf.BitState(int.Parse(resultString, CultureInfo.InvariantCulture), 3) == true)
                            result = true;
                        break;
                    }
            }
            return result;
        }



        /// <summary>
        /// Sensor type letters A, B, D and H count as not E-series. Every other reply counts as
        /// E-series, including an empty reply from a failed query.
        /// </summary>
        public override bool IsSensorESeries(PwrMtrChannel channel)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("");

            command.Append("SERV:SENS");
            string result = "";
            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Sensor type..."));
            command.Append(unique.ConvertChannelEnum(channel));						// Convert the Channel to a string. 
            command.Append(":TYPE?");

            dllError = common.ReadDevice(command.ToString(), ref result);		// Send the query to the device.

            if (dllError != 0) 		// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to query the sensor type connected to device."));
            }

            // Upper-casing and trimming let replies such as "a" or "A" followed by a line
            // terminator match the cases below.
            string strResult = result.ToUpper().Trim();

            switch (strResult)
            {
                case "A":
                case "B":
                case "D":
                case "H":
                    return false;

                default:
                    return true;
            }

        }

        /// <summary>
        /// Set the auto range mode of the power meter sensor.
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="state"> Specifies whether to turn on/off the autorange option. </param>

        public override void SetAutoRangeState(PwrMtrChannel channel, OnOff state)
        {
            unique.SetAutoRangeState(channel, state);

        }



        /// <summary>
        /// Set the calibration factor associated with the power meter sensor. 
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="value"> Specifies the decimal value to use for the sensor. </param>

        public override void SetCalibrationFactor(PwrMtrChannel channel, double value)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("");
            command.Append("SENSe");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Calibration Factor..."));

            command.Append(unique.ConvertChannelEnum(channel));

            command.Append(":CORRection:CFACtor:INPut:MAGNitude ");
            command.Append(value.ToString(CultureInfo.InvariantCulture));

            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0)	// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to Set the Calibration Factor."));
            }
        }



        /// <summary>
        /// Set the name associated with one of three calibration factor or reflection coefficient tables. 
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="cset"> Specifies the chosen cal set to be altered. </param>
        /// <param name="tableName"> Specifies the name to be used when creating the tables. </param>
        public override void SetCalibrationTableName(PwrMtrChannel channel, PwrMtrCalTableSet cset, String tableName)
        {
            unique.SetCalibrationTableName(channel, cset, tableName);


        }

        /// <summary>
        /// Sets whether the CSETS are appended to measurements.
        ///This command causes the CSETS to incorporate the chosen CSET into every meas­
        ///urement. 
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="cset"> Specifies the chosen cal table set to be altered. </param>
        /// <param name="state"> The chosen cal table state.</param>

        public override void SetCalibrationTableState(PwrMtrChannel channel, PwrMtrCalTableSet cset, OnOff state)
        {
            unique.SetCalibrationTableState(channel, cset, state);

        }



        /// <summary>
        /// Set the the external gain or loss correction for the power meter offset.
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="state"> The On/Off state.</param>


        public override void SetCorrectionLossState(PwrMtrChannel channel, OnOff state)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("");

            command.Append("SENSe");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Correction Loss State..."));

            command.Append(unique.ConvertChannelEnum(channel));

            // LOSS2 is the external loss correction. The value itself is set separately by
            // SetChannelOffsetCorrection.
            command.Append(":CORRection:LOSS2:STATe ");

            // Only Off and On are mapped. Any other value sends the header with no argument.
            switch (state)					// Set the command based on the supplied logic state.
            {
                case OnOff.Off:
                    command.Append("OFF");
                    break;
                case OnOff.On:
                    command.Append("ON");
                    break;
            }

            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0)	// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to Set the Correction Loss State."));
            }
        }



        /// <summary>
        /// Sets the external loss correction value for the power meter channel.
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="correctionValue"> The offset (factor or loss) to use with read back. </param>

        public override void SetChannelOffsetCorrection(PwrMtrChannel channel, double correctionValue)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("");
            command.Append("SENSe");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Correction Loss Value..."));

            command.Append(unique.ConvertChannelEnum(channel));

            command.Append(":CORRection:LOSS2:INPut:MAGNitude ");

            command.Append(correctionValue.ToString(CultureInfo.InvariantCulture));

            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0)	// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to Set the Correction Loss Value."));

            }
        }


        /// <summary>
        /// Set the frequency info associated with the power meter sensor. This is needed when setting cal mode for markers. 
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="type"> Which display type to set.</param>
        /// <param name="frequency"> The chosen frequency.</param>
        public override void SetFrequencyHz(PwrMtrChannel channel, PwrMtrSensorFrequencyType type, double frequency)
        {
            unique.SetSensorFrequencyHz(channel, type, frequency);
        }

        /// <summary>
        /// Set the linearity correction type associated with the power meter sensor. 
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="type"> The linearity type to use.</param>
        public override void SetLinearity(PwrMtrChannel channel, PwrMtrSensorLinearity type)
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("");
            command.Append("SENSe");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting Linearity..."));

            command.Append(unique.ConvertChannelEnum(channel));

            command.Append(":V2P ");

            // Only the two linearity types are mapped. Any other value leaves the command with no
            // argument.
            switch (type)
            {
                case PwrMtrSensorLinearity.AnalogType:
                    command.Append("ATYPe");
                    break;
                case PwrMtrSensorLinearity.DigitalType:
                    command.Append("DTYPe");
                    break;
            }

            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0)	// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to Set Linearity ."));
            }
        }



        /// <summary>
        /// Set the range mode for the power meter channel and sensor.  
        /// </summary>
        /// <param name="channel"> Specifies the chosen sensor.</param>
        /// <param name="range"> Specifies the range type to be used of the sensor. </param>
        public override void SetRange(PwrMtrChannel channel, PwrMtrSensorRange range)
        {
            unique.SetPowerSensorRange(channel, range);
        }

        #endregion
    }

}
