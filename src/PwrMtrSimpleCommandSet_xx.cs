using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public class PwrMtrSimpleCommandSet_xx : PwrMtrSimpleCommandSet
    {CommonLibrary_xx common;
        PwrMtrUniqueLibrary_xx unique;
        internal IDirectIO DIO;

        internal int totalBits = 15;

        /// <summary>
        /// Initialize must run before any other member is used. Every command goes through unique
        /// or common, and those references are null until they are assigned here.
        /// </summary>
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;
            unique = uniqueLibraryRef;
        }
        #region Common Power Meter Interfaces that must be Implemented


        /// <summary>
        /// Sets the averaging count for the specified measurement channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="averagingCount"></param>
        public override void SetAveragingCount(PwrMtrChannel channel, int averagingCount)
        {
            unique.SetAveragingFilterLength(channel, averagingCount);
        }
        /// <summary>
        /// Sets the Expected Frequency for the Specified Measurement Channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="type">The Type of Measurement Source - Inband or Modulation</param>
        /// <param name="frequency">Frequency in Hz</param>
        public override void SetExpectedFrequencyHz(PwrMtrChannel channel, PwrMtrSensorFrequencyType type, double frequency)
        {
            unique.SetSensorFrequencyHz(channel, type, frequency);
        }
        /// <summary>
        /// Resets the Power Meter to the Reset State
        /// </summary>
        public override void Reset()
        {
            unique.Reset();
        }
        /// <summary>
        /// Reads the Expected Peak Pulse Power Within Allow Peak to Average Ratio Errors
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public override double ReadExpectedPower(PwrMtrChannel channel)
        {
            return unique.ReadExpectedPower(channel);
        }

        /// <summary>
        /// Zeros the Power Meter using the MMI if necessary
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="displayUserPrompt"></param>
        /// <returns></returns>
        public override PwrMtrChannelCal ZeroPowerMeter(PwrMtrChannel channel, DisplayUserPrompt displayUserPrompt)
        {
            return unique.ZeroPowerMeter(channel, displayUserPrompt);
        }

        /// <summary>
        /// Executes the Power Meter Self Calibration using the MMI if necessary
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="displayUserPrompt"></param>
        /// <returns></returns>
        public override PwrMtrChannelCal CalibratePowerMeter(PwrMtrChannel channel, DisplayUserPrompt displayUserPrompt)
        {
            return unique.CalibratePowerMeter(channel, displayUserPrompt);
        }
        /// <summary>
        /// Queries the operation complete state of the power meter
        /// </summary>
        public override void OPC()
        {
            // The operation-complete result is discarded, so this call only waits on or queries
            // the meter.
            unique.GetOperationComplete();
        }
        /// <summary>
        /// Configures the Range State Per Channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="units"></param>
        /// <param name="autoRangeEnabled"></param>
        /// <param name="range"></param>
        public override void ConfigureRange(PwrMtrChannel channel, PwrMtrDisplayUnits units, OnOff autoRangeEnabled, PwrMtrSensorRange range)
        {
            unique.SetMeasurementUnits(channel, units);
            // Only ON and OFF are handled. Any other OnOff value leaves the auto-range state
            // untouched after the units have been set.
            switch (autoRangeEnabled)
            {
                case OnOff.ON:
                    unique.SetAutoRangeState(channel, OnOff.ON);
                    break;
                // The explicit range is applied only after auto-range is turned off. With
                // auto-range on, the range argument is ignored.
                case OnOff.OFF:
                    unique.SetAutoRangeState(channel, OnOff.OFF);
                    unique.SetPowerSensorRange(channel, range);
                    break;
            }
        }
        /// <summary>
        /// Configures  the trigger state of the power sensor
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="autoDelayEnabled"></param>
        public override void ConfigureTrigger(PwrMtrChannel channel, PwrMtrTriggerSource triggerSource, OnOff autoDelayEnabled)
        {
            // Continuous triggering is switched off before the source and delay are changed. The
            // channel is therefore left not continuously triggering after this call, whatever its
            // earlier state.
            unique.InitiateContinousTriggerState(channel, OnOff.OFF);
            unique.SetTriggerSource(channel, triggerSource);
            unique.SetTriggerDelayState(channel, autoDelayEnabled);
        }
        /// <summary>
        /// Configures the averaging state of a power meter channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="avgEnabled"></param>
        /// <param name="autoFilterMode"></param>
        public override void ConfigureAveraging(PwrMtrChannel channel, OnOff avgEnabled, PwrMtrAutoAveraging autoFilterMode, OnOff AutoStepDetectionMode)
        {
            //Enable or Disable Averaging
            unique.SetAveragingState(channel, avgEnabled);
            //Select the Auto Averaging Time
            unique.SetAutoAveragingType(channel, autoFilterMode);
            //Enable of Disable Auto Detect
            unique.SetAutoStepDetection(channel, AutoStepDetectionMode);
        }

        /// <summary>
        /// Create and load a power meter cal table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="refCalFactor"></param>
        /// <param name="calArray"></param>
        public override void CreateSensorCalTable(PwrMtrCalTables tableName, double refCalFactor, double[,] calArray)
        {
            try
            {
                int freqCounter = 0;
                int calArrayUpperBound = 0;
                string freqs = "";
                string values = "";
                Errors err = Errors.NO_ERROR;
                Errors err2 = Errors.NO_ERROR;
                Errors err3 = Errors.NO_ERROR;


                common.LogDebugInfo(LogVerbosityEnum.LOG, common.createLogMessage("Formatting Sensor cal data..."));
                //Convert the cal table name to string
                string tableNm = unique.ExtractSensorCalTableName(tableName);
                //size = (calarray.length / 2)
                calArrayUpperBound = calArray.GetUpperBound(calArray.Rank - 1) + 1;
                //make sure reference cal factor is clipped within system specs#
                double refCalClipped = 0.0;
                // The reference cal factor is clamped into [1.0, 150.0] before it is rounded. For
                // example, 0.4 becomes 1.0, 200 becomes 150.0, and 98.76543 is sent as 98.765.
                refCalClipped = System.Math.Max(1.0, refCalFactor); //low limit
                refCalClipped = System.Math.Min(150.0, refCalClipped); //high limit
                //Build formatted Index cal strings - start with reference cal factor
                values = values + System.Math.Round(refCalClipped, 3).ToString(CultureInfo.InvariantCulture) + ",";
                // The loop stops one short of the last point so that it can be appended without a
                // trailing comma. With 4 points it runs for i = 0..2, and index 3 is added
                // afterwards.
                for (freqCounter = 0; freqCounter <= calArrayUpperBound - 2; freqCounter++)
                {
                    freqs = freqs + calArray[0, freqCounter].ToString(CultureInfo.InvariantCulture) + "MHz,";
                    values = values + System.Math.Round(calArray[1, freqCounter], 3).ToString(CultureInfo.InvariantCulture) + ",";
                }
                //Append the last string to avoid trailing comma
                freqs = freqs + calArray[0, calArrayUpperBound - 1].ToString(CultureInfo.InvariantCulture) + "MHz";
                values = values + System.Math.Round(calArray[1, calArrayUpperBound - 1], 3).ToString(CultureInfo.InvariantCulture);

                common.LogDebugInfo(LogVerbosityEnum.LOG, common.createLogMessage("Selecting Power Meter Cal Table..."));
                // The mapped tableNm returned by ExtractSensorCalTableName is used here, matching
                // SelectSensorCalTable. The table must be selected before FREQ and GAIN are
                // written, because those commands fill the currently selected table.
                err = common.WriteDevice("MEM:TABL:SEL \"" + tableNm + "\"");

                common.LogDebugInfo(LogVerbosityEnum.LOG, common.createLogMessage("Writing cal Frequencies to Power Meter..."));
                err2 = common.WriteDevice("MEM:TABL:FREQ " + freqs);

                common.LogDebugInfo(LogVerbosityEnum.LOG, common.createLogMessage("Writing cal factors to Power Meter..."));
                err3 = common.WriteDevice("MEM:TABL:GAIN " + values);

                // All three writes are attempted before any result is checked, so a failed select
                // does not stop the FREQ and GAIN writes. Failures are only logged. No exception
                // is raised and nothing is returned to the caller.
                if (err != 0)
                {
                    common.LogDebugInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to select the cal table."));
                }
                if (err2 != 0)
                {
                    common.LogDebugInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to write cal frequencies to power meter."));
                }
                if (err3 != 0)
                {
                    common.LogDebugInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to write cal factors to power meter."));
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Selects the Sensor Cal Table to Be Used for a Concatenated Power Measurement
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="cset"></param>
        /// <param name="tableName"></param>
        public override void SelectSensorCalTable(PwrMtrChannel channel, PwrMtrCalTableSet cset, PwrMtrCalTables tableName)
        {
            // The enum is mapped to the meter's table name before it is assigned to the channel
            // and table set.
            string tbl = unique.ExtractSensorCalTableName(tableName);
            unique.SetCalibrationTableName(channel, cset, tbl);
        }

        /// <summary>
        /// (Activates the cal table selected by SelectSensorCalTable)
        /// Turns ON or OFF the Use of Cal Tables During Power Measurements
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="Enabled"></param>
        public override void ActivateCalTable(PwrMtrChannel channel, PwrMtrCalTableSet cset, OnOff Enabled)
        {
            unique.SetCalibrationTableState(channel, cset, Enabled);
        }
        #endregion
    }
}
