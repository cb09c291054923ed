using System;
using System.Linq;

using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Windows.Forms;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
        /// <summary>
        /// This class contains all the custom Agilent unique methods not included as
        /// part of the common M9091A library.  It can be safely deleted
        /// if nothing custom is added.
        /// </summary>
        public partial class PxaSaUniqueLibrary_xx
        {
            #region Trace Settings
            /// <summary>
            /// Returns the current marker tracking setting
            /// </summary>
            /// <returns></returns>
            internal OnOff GetMarkerTracking()
            {
                // The query result is returned even when the read reports an error. The error is
                // only logged, so callers cannot tell a failed query from a real Off.
                Errors err = Errors.NoError;
                string states = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the Marker Tracking State..."));
                //Read
                err = common.ReadDevice(":CALCulate:MARKer:TRCKing:STATe?", ref states);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the Marker Tracking State."));
                }

                // The reply is upper-cased and then matched exactly against 0/1 and OFF/ON. Any
                // other reply, including the empty string left by a failed read, falls to the
                // default and reads as Off.
                switch (states.ToUpper().ToString())
                {
                    case "0":
                    case "OFF": return OnOff.Off;
                    case "1":
                    case "ON": return OnOff.On;
                    default:
                        return OnOff.Off;
                }
            }

            /// <summary>
            /// Sets the marker tracking state according to the input state argument 
            /// </summary>
            /// <param name="state"></param>
            internal void SetMarkerTracking(OnOff state)
            {
                Errors err = Errors.NoError;
                string markerstate = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                     common.createLogMessage("Setting the Marker Tracking State..."));

                //Create the state argument according to the enum passed in
                switch (state)
                {
                    case OnOff.Off: markerstate = "OFF"; break;
                    case OnOff.On: markerstate = "ON"; break;
                    // Any enum value other than On or Off is sent as OFF and logged at low
                    // verbosity, so the instrument is never left holding an unrecognised argument.
                    default:
                        markerstate = "OFF";
                        common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        state.ToString() + " is not a valid selection case."));
                        break;
                }

                //Write                
                err = common.WriteDevice(string.Format(":CALCulate:MARKer:TRCKing:STATe {0}", markerstate));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                    "An error occurred while attempting to set the Marker Tracking State."));
                }
            }

            /// <summary>
            /// Sets the mode for the specified marker
            /// </summary>
            /// <param name="marker"></param>
            /// <param name="mode"></param>
            internal void SetMarkerMode(PxaSaMarkers marker, PxaSaMarkerMode mode)
            {
                Errors err = Errors.NoError;
                string markerMode = "";
                string markerNumber = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Marker Mode..."));

                //Select the marker number bases on the enum passed in
                markerNumber = (ConvertMarkerEnum(marker)).ToString();
                //Create the marker mode argument according to the enum passed in
                switch (mode)
                {
                    case PxaSaMarkerMode.Off: markerMode = "OFF"; break;
                    case PxaSaMarkerMode.Delta: markerMode = "DELTa"; break;
                    case PxaSaMarkerMode.Fixed: markerMode = "FIXed"; break;
                    case PxaSaMarkerMode.Normal: markerMode = "POSition"; break;
                    // An unrecognised mode turns the marker off instead of leaving it in its
                    // previous mode. The Normal mode is sent with the POSition keyword, not
                    // NORMal.
                    default:
                        markerMode = "OFF";
                        common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        mode.ToString() + " is not a valid selection case."));
                        break;
                }

                //Write
                err = common.WriteDevice(
                    string.Format(":CALCulate:MARKer{0}:MODE {1}", markerNumber, markerMode));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                     "An error occurred while attempting to set the Marker Mode."));
                }
            }

            /// <summary>
            /// Gets the marker peak excursion state(ON/OFF)
            /// </summary>
            /// <returns></returns>
            internal OnOff GetMarkerPeakExcursionState()
            {
                Errors err = Errors.NoError;
                string state = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the Marker Peak Excursion State..."));

                err = common.ReadDevice(":CALCulate:MARKer:PEAK:EXCursion:STATe?", ref state);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the Marker Peak Excursion State."));
                }

                // As with marker tracking, any reply other than 0/1 or "OFF"/"ON", including an
                // empty one after a failed read, is reported as Off.
                switch (state.ToUpper().ToString())
                {
                    case "0":
                    case "OFF": return OnOff.Off;
                    case "1":
                    case "ON": return OnOff.On;
                    default:
                        return OnOff.Off;
                }
            }

            /// <summary>
            /// Sets the marker peak excursion state according to the state
            /// argument passed in
            /// </summary>
            /// <param name="state"></param>
            internal void SetMarkerPeakExcursionState(OnOff state)
            {
                Errors err = Errors.NoError;
                string peakExState = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Marker Peak Excursion State..."));

                //Create the state argument according to the enum passed in
                switch (state)
                {
                    case OnOff.Off: peakExState = "OFF"; break;
                    case OnOff.On: peakExState = "ON"; break;
                    // An unrecognised state falls back to OFF and is logged.
                    default:
                        peakExState = "OFF";
                        common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        state.ToString() + " is not a valid selection case."));
                        break;
                }

                err = common.WriteDevice(string.Format(
                    ":CALCulate:MARKer:PEAK:EXCursion:STATe {0}", peakExState));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the Marker Peak Excursion State."));
                }
            }

            /// <summary>
            /// Gets the marker Peak Threshold state(ON/OFF)
            /// </summary>
            /// <returns></returns>
            internal OnOff GetMarkerPeakThresholdState()
            {
                Errors err = Errors.NoError;
                string peakThState = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the Marker Peak Threshold State..."));

                err = common.ReadDevice(":CALCulate:MARKer:PEAK:THReshold:STATe?", ref peakThState);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the Marker Peak Threshold State."));
                }

                // Any reply other than 0/1 or "OFF"/"ON" is reported as Off, so a failed reply
                // cannot be told apart from the threshold being disabled.
                switch (peakThState.ToUpper().ToString())
                {
                    case "0":
                    case "OFF": return OnOff.Off;
                    case "1":
                    case "ON": return OnOff.On;
                    default:
                        return OnOff.Off;
                }
            }

            /// <summary>
            /// Sets the marker Peak Threshold state (ON/OFF) according to 
            /// the arguement passed in
            /// </summary>
            /// <param name="state"></param>
            internal void SetMarkerPeakThresholdState(OnOff state)
            {
                Errors err = Errors.NoError;
                string peakThState = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                     common.createLogMessage("Setting the Marker Peak Threshold State..."));

                //Create the state argument according to the enum passed in
                switch (state)
                {
                    case OnOff.Off: peakThState = "OFF"; break;
                    case OnOff.On: peakThState = "ON"; break;
                    default:
                        // An unrecognised state falls back to OFF and is logged.
                        peakThState = "OFF";
                        common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        state.ToString() + " is not a valid selection."));
                        break;
                }

                //Write
                err = common.WriteDevice(string.Format(
                    "CALCulate:MARKer:PEAK:THReshold:STATe {0}", peakThState));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the Marker Peak Threshold State."));
                }
            }

            /// <summary>
            /// Gets the current marker Peak Excursion value in decibels
            /// </summary>
            /// <returns></returns>
            internal double GetMarkerPeakExcursiondB()
            {
                Errors err = Errors.NoError;
                // A failed read is logged but still returns the value in peakEx, which is 0.0
                // unless the read sets it.
                double peakEx = 0.0;

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Peak Excursion Amplitude(dBm)"));

                //Read
                err = common.ReadDevice("CALCulate:MARKer:PEAK:EXCursion?", ref peakEx);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to get the Peak Excursion Amplitude(dBm)"));
                }

                return peakEx;
            }

            /// <summary>
            /// Sets the marker Peak Excursion value to the 
            /// value passed in (in decibels)
            /// </summary>
            /// <param name="amplitude"></param>
            internal void SetMarkerPeakExcursiondB(double amplitude)
            {
                Errors err = Errors.NoError;
                string amplitudeUnit = "dB";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Peak Excursion Amplitude(dBm)"));

                //Write
                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer:PEAK:EXCursion {0} {1}"
                    , amplitude, amplitudeUnit));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the Peak Excursion Amplitude(dBm)"));
                }
            }

            /// <summary>
            /// Gets the marker Peak Threshold value in decibels
            /// </summary>
            /// <returns></returns>
            internal double GetMarkerThresholddBm()
            {
                Errors err = Errors.NoError;
                // A failed read returns the value in peakTh, 0.0 unless the read sets it, so a
                // real 0 dBm threshold cannot be told apart from a failed read.
                double peakTh = 0.0;

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Peak Threshold Amplitude(dBm)"));

                //Read
                err = common.ReadDevice("CALCulate:MARKer:PEAK:THReshold?", ref peakTh);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to get the Peak Threshold Amplitude(dBm)"));
                }

                return peakTh;
            }

            /// <summary>
            /// Sets the marker Peak Threshold value to the 
            /// value passed in (in decibels)
            /// </summary>
            /// <param name="amplitude"></param>
            internal void SetMarkerThresholddBm(double amplitude)
            {
                Errors err = Errors.NoError;
                string amplitudeUnit = "dBm";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Peak Threshold Amplitude(dBm)"));

                // The threshold is sent in dBm.
                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer:PEAK:THReshold {0} {1}"
                    , amplitude, amplitudeUnit));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the Peak Threshold Amplitude(dBm)"));
                }
            }

            /// <summary>
            /// Selects a memory location from which to recall a previously 
            /// stored instrument setup
            /// </summary>
            /// <param name="register"></param>
            internal void RecallRegister(PxaSaMemoryRegister register)
            {
                Errors err = Errors.NoError;
                int memoryLocation = 0;

                //Select a memory location from which to recall instrument 
                //setup according to the enum passed in
                memoryLocation = ConvertMemoryRegister(register);

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Recalling a stored Instrument setup from Memory"));
                //Write
                err = common.WriteDevice(string.Format("*RCL {0}",
                                                        memoryLocation.ToString()));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set recall a stored Instrument setup from Memory."));
                }
            }

            /// <summary>
            /// Selects a memory location from which to store an 
            /// instrument setup
            /// </summary>
            /// <param name="register"></param>
            internal void StoreRegister(PxaSaMemoryRegister register)
            {
                Errors err = Errors.NoError;
                int memoryLocation = 0;

                //Select a memory location from which to store instrument 
                //setup according to the enum passed in
                memoryLocation = ConvertMemoryRegister(register);

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Storing Instrument setup to Memory"));
                //Write
                err = common.WriteDevice(string.Format("*SAV {0}",
                                                        memoryLocation.ToString()));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to store Instrument setup to Memory."));
                }
            }

            /// <summary>
            /// Returns the current averaging count
            /// </summary>
            /// <returns></returns>
            internal int GetAveragingCount()
            {
                Errors err = Errors.NoError;
                // If the read fails, the returned count is whatever is left in averagingCount,
                // which is 1 unless the read changes it.
                int averagingCount = 1;

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the averaging count state..."));

                err = common.ReadDevice(":SENSe:AVERage:COUNt?", ref averagingCount);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the averaging count state."));
                }

                return averagingCount;
            }

            /// <summary>
            /// Set averaging count will limit the averaging count (setting
            /// to the nearest extreme)
            /// so no errors are generated from exceeding the device limits
            /// </summary>
            /// <param name="value"></param>
            internal void SetAveragingCount(int value)
            {
                Errors err = Errors.NoError;
                int lowerLimit = 1;
                int upperLimit = 10000;

                //if value is less than the lower limit, force value to 
                //the lower limit
                if (value < lowerLimit)
                {
                    value = lowerLimit;
                }

                //if value is greater than the upper limit, force value to
                //the upper limit
                if (value > upperLimit)
                {
                    value = upperLimit;
                }

                err = common.WriteDevice(string.Format(":SENSe:AVERage:COUNt {0}", value));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the averaging count state."));
                }
            }

            /// <summary>
            /// Sets Demodulation averaging count 
            /// </summary>
            /// <param name="modType">modulation type AM, FM, and PM</param>
            /// <param name="count">averaging count</param>
            internal void SetAnalogDemodAveragingCount(PxaSaAnalogDemodMode modType, int count)
            {
                Errors err = Errors.NoError;
                int lowerLimit = 1;
                int upperLimit = 9999;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod Averaging Count..."));
                string selMOD = SelectAnalogModulationType(modType);
                //if value is less than the lower limit, force value to 
                //the lower limit                
                if (count < lowerLimit) count = lowerLimit;
                //if value is greater than the upper limit, force value to
                //the upper limit                
                if (count > upperLimit) count = upperLimit;
                err = common.WriteDevice(string.Format(":SENSe:{0}:AVERage:COUNt {1}", selMOD, count));
                // The failure is logged at medium verbosity here, while the non-demod setters in
                // this class log failures at low verbosity.
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod Average Count."));
            }

            /// <summary>
            /// Returns the current averaging auto state
            /// </summary>
            /// <returns></returns>
            internal OnOff GetAveragingAutoState()
            {
                Errors err = Errors.NoError;
                string isAuto = "ON";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the Average Auto State..."));

                err = common.ReadDevice(":SENSe:AVERage:TYPE:AUTO?", ref isAuto);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the Averaging Type Auto state."));
                }

                // Unlike the other state queries, an unrecognised or empty reply maps to On here.
                // This matches the initial value of isAuto, so the fallback for this query is On
                // rather than Off.
                switch (isAuto.ToString().ToUpper())
                {
                    case "1":
                    case "ON": return OnOff.On;
                    case "0":
                    case "OFF": return OnOff.Off;
                    default:
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Sets the averaging auto state to true or false 
            /// </summary>
            /// <param name="value"></param>
            internal void SetAveragingAutoState(OnOff value)
            {
                Errors err = Errors.NoError;
                string isAuto = "ON";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                common.createLogMessage("Setting the Averaging Type Auto State..."));

                // There is no default branch, so an enum value outside On and Off keeps the
                // initial "ON" and sends it without logging anything.
                switch (value)
                {
                    case OnOff.Off: isAuto = "OFF"; break;
                    case OnOff.On: isAuto = "ON"; break;
                }

                err = common.WriteDevice(string.Format(":SENSe:AVERage:TYPE:AUTO {0}", isAuto));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to set the Averaging Type Auto state."));
                }
            }

            /// <summary>
            /// set sweep time in ms
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="sweepTime_ms"></param>
            public void SetAnalogDemodWaveformSweepTimems(PxaSaAnalogDemodMode modType, double sweepTime_ms)
            {
                Errors err = Errors.NoError;
                double lowerLimit = 0.001;
                double upperLimit = 2000.0;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod Sweep time..."));
                string selMOD = SelectAnalogModulationType(modType);
                //if value is less than the lower limit, force value to 
                //the lower limit
                if (sweepTime_ms < lowerLimit) sweepTime_ms = lowerLimit;
                //if value is greater than the upper limit, force value to
                //the upper limit
                if (sweepTime_ms > upperLimit) sweepTime_ms = upperLimit;

                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:{0}:DWSWeep:TIME {1} ms", selMOD, sweepTime_ms));
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod Sweep time."));
            }
            /// <summary>
            /// set AF spectrum start frequency in Hz
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="frequency"></param>
            public void SetAFSpectrumStartFrequencyHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                Errors err = Errors.NoError;
                double lowerLimit = 0.0;
                double upperLimit = 99999990.0;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod AFSpectrum start frequency..."));
                string selMOD = SelectAnalogModulationType(modType);
                // The value is clamped to 0 to 99999990 Hz and sent with no unit, so the
                // instrument's default unit applies. Start and stop are clamped separately, so
                // nothing here stops start from being greater than stop.
                if (frequency < lowerLimit) frequency = lowerLimit;
                if (frequency > upperLimit) frequency = upperLimit;
                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:{0}:AFSPectrum:FREQuency:STARt {1}", selMOD, frequency));
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod AFSpectrum start frequency."));
            }
            /// <summary>
            /// set AF spectrum stop frequency in Hz
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="frequency"></param>
            public void SetAFSpectrumStopFrequencyHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                Errors err = Errors.NoError;
                double lowerLimit = 0.0;
                double upperLimit = 99999990.0;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod AFSpectrum stop frequency..."));
                string selMOD = SelectAnalogModulationType(modType);
                // The value uses the same 0 to 99999990 Hz clamp as the start frequency and is not
                // checked against the current start frequency.
                if (frequency < lowerLimit) frequency = lowerLimit;
                if (frequency > upperLimit) frequency = upperLimit;
                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:{0}:AFSPectrum:FREQuency:STOP {1}", selMOD, frequency));
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod AFSpectrum stop frequency."));
            }
            /// <summary>
            /// Selects demod metrics
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="metrics"></param>
            public void SelectAnalogModulationMetrics(PxaSaAnalogDemodMode modType, PxaSaAnalogModulationMetrics metrics)
            {
                Errors err = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod metrics..."));
                string selMOD = SelectAnalogModulationType(modType);
                // The metrics enum is formatted with its default ToString, so the enum member's
                // name is what gets sent as the command argument. Renaming a member therefore
                // changes the command string.
                err = common.WriteDevice(string.Format(":DISP:{0}:VIEW:METR:MMAG {1}", selMOD, metrics));
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod metrics."));
            }

            /// <summary>
            /// Measures modulation
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="carrierPower_dBm"></param>
            /// <param name="modulationRate_Hz"></param>
            /// <param name="sinad_dB"></param>
            /// <param name="distortion"></param>
            /// <param name="thd"></param>
            /// <param name="modulationValue"></param>
            public void MeasureAnalogModulation(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValue)
            {
                Errors err = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Measuring Demod..."));
                string selMOD = SelectAnalogModulationType(modType);
                string csvString = "";
                // The read error is only checked after parsing. Any exception thrown by the
                // parsing below escapes before that check runs.
                err = common.ReadDevice(string.Format("READ:{0}?", selMOD), ref csvString);
                string[] modMetrics = csvString.Split(',');
                carrierPower_dBm = Convert.ToDouble(modMetrics[1], CultureInfo.InvariantCulture);
                modulationRate_Hz = Convert.ToDouble(modMetrics[3], CultureInfo.InvariantCulture);
                sinad_dB = Convert.ToDouble(modMetrics[4], CultureInfo.InvariantCulture);
                distortion = Convert.ToDouble(modMetrics[5], CultureInfo.InvariantCulture);
                thd = Convert.ToDouble(modMetrics[6], CultureInfo.InvariantCulture);
                modulationValue = Convert.ToDouble(modMetrics[9], CultureInfo.InvariantCulture);

                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to measure demod."));
            }


            /// <summary>
            /// Measures modulation RMS
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="carrierPower_dBm"></param>
            /// <param name="modulationRate_Hz"></param>
            /// <param name="sinad_dB"></param>
            /// <param name="distortion"></param>
            /// <param name="thd"></param>
            /// <param name="modulationValueRMS"></param>
            public void MeasureAnalogModulationRMS(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValueRMS)
            {
                double rate;
                Errors err = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Measuring Demod..."));
                string selMOD = SelectAnalogModulationType(modType);
                string csvString = "";
                err = common.ReadDevice(string.Format("READ:{0}?", selMOD), ref csvString);
                // The field layout is the same as in MeasureAnalogModulation, except that field 10
                // is also read as the RMS value. A reply with fewer than 11 fields therefore
                // throws IndexOutOfRangeException.
                string[] modMetrics = csvString.Split(',');
                carrierPower_dBm = Convert.ToDouble(modMetrics[1], CultureInfo.InvariantCulture);
                modulationRate_Hz = Convert.ToDouble(modMetrics[3], CultureInfo.InvariantCulture);
                sinad_dB = Convert.ToDouble(modMetrics[4], CultureInfo.InvariantCulture);
                distortion = Convert.ToDouble(modMetrics[5], CultureInfo.InvariantCulture);
                thd = Convert.ToDouble(modMetrics[6], CultureInfo.InvariantCulture);
                // Field 9 is parsed into a local that is not returned. Because it is still parsed,
                // a non-numeric field 9 still throws FormatException.
                rate = Convert.ToDouble(modMetrics[9], CultureInfo.InvariantCulture);
                modulationValueRMS = Convert.ToDouble(modMetrics[10], CultureInfo.InvariantCulture);

                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to measure demod."));
            }

            /// <summary>
            /// Sets demodulation frequency span
            /// </summary>
            /// <param name="modType"></param>
            /// <param name="frequency"></param>
            public void SetAnalogDemodFrequencySpanHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                Errors err = Errors.NoError;
                double lowerLimit = 10;
                common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("Setting Demod frequency span..."));
                string selMOD = SelectAnalogModulationType(modType);
                // Spans below 10 Hz are raised to 10 Hz. For example, 5 is sent as 10. There is no
                // upper clamp, so large spans are passed through to the instrument unchanged.
                if (frequency < lowerLimit) frequency = lowerLimit;
                err = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:{0}:FREQuency:SPAN {1}", selMOD, frequency));
                if (err != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.medium, common.createLogMessage("An error occurred while attempting to set the Demod frequency span."));
            }

            /// <summary>
            /// Returns the current averaging type
            /// </summary>
            /// <returns></returns>
            internal PxaSaAveragingType GetAveragingType()
            {
                Errors err = Errors.NoError;
                string avgType = "";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying the Averaging Type State..."));

                //Read
                err = common.ReadDevice(":SENSe:AVERage:TYPE?", ref avgType);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query the Averaging Type State."));
                }

                // Only "RMS", "LOG" and "SCAL"/"SCALAR" are recognised after upper-casing. An
                // unknown or empty reply is reported as Log, which matches the default used by
                // SetAveragingType.
                switch (avgType.ToString().ToUpper())
                {
                    case "RMS": return PxaSaAveragingType.RMS;
                    case "LOG": return PxaSaAveragingType.Log;
                    case "SCAL":
                    case "SCALAR": return PxaSaAveragingType.Scalar;
                    default:
                        return PxaSaAveragingType.Log;
                }
            }

            /// <summary>
            /// Sets the averaging type to the type chosen according
            /// to the enum passed in
            /// </summary>
            /// <param name="value"></param>
            internal void SetAveragingType(PxaSaAveragingType value)
            {
                Errors err = Errors.NoError;
                string type = "LOG";

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Setting the Averaging Type State..."));

                //Create the type argument according to the enum passed in
                switch (value)
                {
                    case PxaSaAveragingType.Log: type = "LOG"; break;
                    case PxaSaAveragingType.RMS: type = "RMS"; break;
                    case PxaSaAveragingType.Scalar: type = "SCALar"; break;
                }

                //Write
                err = common.WriteDevice(string.Format(":SENSe:AVERage:TYPE {0}", type));

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An errror occurred while attempting to Set the Averaging Type State."));
                }
            }

            /// <summary>
            /// Gets the center frequency step size
            /// </summary>
            /// <returns></returns>
            internal double GetCenterFreqStepSizeMHz()
            {
                Errors err = Errors.NoError;
                // The reply in Hz is divided by 1e6 to give MHz. A failed read returns 0.0 unless
                // the read sets it.
                double centerFreqStepsize = 0.0;

                common.LogDebugInfo(LogVerbosityEnum.medium,
                    common.createLogMessage("Querying for the Center Frequency Step Size..."));

                err = common.ReadDevice(":SENSe:FREQuency:CENTer:STEP:INCRement?",
                    ref centerFreqStepsize);

                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.low, common.createLogMessage(
                        "An error occurred while attempting to query for the Center Frequency Step Size."));
                }

                return centerFreqStepsize / 1e6;
            }
            #endregion
        }
    }
}
