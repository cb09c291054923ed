/*
 * Provides the trace, triggering, memory, averaging and analog demodulation wrappers of the PXA
 * spectrum analyzer driver, together with part of its command library. Apart from SetTraceType,
 * each public member of the wrapper classes passes its arguments straight to a matching method on
 * the shared unique library object. The triggering, memory, averaging and demod wrappers receive
 * that object, the direct-I/O handle and the common library through Initialize. Initialize must
 * run before any other member, or the references are still null. Each library method builds one
 * SCPI string, sends or queries it through the common library's WriteDevice or ReadDevice, and
 * logs a non-success result instead of throwing. Queries parse the reply text and fall back to a
 * fixed value when parsing fails.
 */
using System;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
        #region Trace

        public partial class PxaSaTrace_xx : PxaSaTrace
        {
            internal int totalBits = 15;

            /// <summary>
            /// Maps the trace enum to its number 1 to 6 and the trace type to its SCPI keyword,
            /// then sends one command. For example, trace _3 with MaxHold sends ":TRACE3:TYPE
            /// MAXHold". A failed write is only logged, so the caller gets no return value or
            /// exception to react to.
            /// </summary>
            public override void SetTraceType(PxaSaTraceNumber trace, PxaSaTraceType type)
            {
                Errors error = new Errors();
                int trace_number = 0;
                string trace_type = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Trace Type..."));
                //Trace
                switch (trace)
                {
                    case PxaSaTraceNumber._1:
                        trace_number = 1;
                        break;
                    case PxaSaTraceNumber._2:
                        trace_number = 2;
                        break;
                    case PxaSaTraceNumber._3:
                        trace_number = 3;
                        break;
                    case PxaSaTraceNumber._4:
                        trace_number = 4;
                        break;
                    case PxaSaTraceNumber._5:
                        trace_number = 5;
                        break;
                    case PxaSaTraceNumber._6:
                        trace_number = 6;
                        break;
                }

                //TRACE:TYPE - setting
                switch (type)
                {
                    case PxaSaTraceType.Average:
                        trace_type = "AVERage";
                        break;
                    case PxaSaTraceType.MaxHold:
                        trace_type = "MAXHold";
                        break;
                    case PxaSaTraceType.MinHold:
                        trace_type = "MINHold";
                        break;
                    case PxaSaTraceType.Write:
                        trace_type = "WRITe";
                        break;

                    // Any type not listed above, including a value cast from outside the enum,
                    // falls back to WRITe, the same keyword as Write.
                    default:
                        trace_type = "WRITe";
                        break;

                }

                error = common.WriteDevice(":TRACE" + trace_number + ":TYPE " + trace_type);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to Set the Trace Type."));
                }
            }


            /// <summary>
            /// Detector selection has no logic here; it is handled entirely by the unique library's
            /// SetDectectorType with the same trace and detector.
            /// </summary>
            public override void SetDetector(PxaSaTraceNumber trace, PxaSaDetectors detector)
            {
                unique.SetDectectorType(trace, detector);
            }
        }

        #endregion

        #region Triggering

        /// <summary>
        /// Holds no trigger state of its own. Each property access and method call goes through the
        /// unique library stored by Initialize.
        /// </summary>
        public class PxaSaTriggering_xx : PxaSaTriggering
        {
            CommonLibrary_xx common;
            PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;
            internal int totalBits = 15;

            /// <summary>
            /// Stores the three shared references. Call it once before any other member, since
            /// every override dereferences unique and would throw NullReferenceException while it
            /// is still null.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Getting and setting each make a separate library call, so a read returns whatever
            /// GetSweptTriggerSource reports, not a value cached by this class.
            /// </summary>
            public override PxaSaSweptTriggerSource SweptTriggerSource
            {
                get
                {
                    return unique.GetSweptTriggerSource();
                }
                set
                {
                    unique.SetSweptTriggerSource(value);
                }
            }

            public override void SetSweptTriggerLeveldBm(PxaSaSweptTriggerLevelSourcedBm source, double value)
            {
                unique.SetSweptTriggerLeveldBm(source, value);
            }

            public override void SetSweptTriggerLevelVolts(PxaSaSweptTriggerLevelSourceVolts source, double value)
            {
                unique.SetSweptTriggerLevelVolts(source, value);
            }

            public override void SetSweptTriggerPolarity(PxaSaSweptTriggerPolaritySource source, PxaSaTriggerPolarity polarity)
            {
                unique.SetSweptTriggerPolarity(source, polarity);
            }

            /// <summary>
            /// Takes the same source enum as the polarity setter, and the value is passed on
            /// unchanged with no range check here.
            /// </summary>
            public override void SetSweptTriggerDelaymSec(PxaSaSweptTriggerPolaritySource source, double value)
            {
                unique.SetSweptTriggerDelaymSec(source, value);
            }
            /// <summary>
            /// Delay state is set separately from the delay value, through its own library call.
            /// </summary>
            public override void SetSweptTriggerDelayState(PxaSaSweptTriggerPolaritySource triggerSource, OnOff value)
            {
                unique.SetSweptTriggerDelayState(triggerSource, value);
            }
            /// <summary>
            /// Forwards to the library's InitiateAnalogDemodTriggerEvent with the same demod mode.
            /// </summary>
            public override void InitiateDemodTriggerEvent(PxaSaAnalogDemodMode modType)
            {
                unique.InitiateAnalogDemodTriggerEvent(modType);
            }
            /// <summary>
            /// Forwards with no arguments to the library's SetFreeRun.
            /// </summary>
            public override void SetFreeRun()
            {
                unique.SetFreeRun();
            }
        }

        #endregion

        #region Memory

        /// <summary>
        /// Memory register store and recall, with no logic beyond forwarding to the unique library.
        /// </summary>
        public class PxaSaMemory_xx : PxaSaMemory
        {
            CommonLibrary_xx common;
            PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;
            internal int totalBits = 15;

            /// <summary>
            /// Same wiring as the triggering wrapper's Initialize. It must run first because both
            /// register methods use unique.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            /// <summary>
            /// The register enum is passed through untouched; this class does no mapping to a
            /// register number.
            /// </summary>
            public override void RecallRegister(PxaSaMemoryRegister register)
            {
                unique.RecallRegister(register);
            }
            public override void StoreRegister(PxaSaMemoryRegister register)
            {
                unique.StoreRegister(register);
            }

        }

        #endregion Memory

        #region Averaging

        /// <summary>
        /// Averaging settings, read and written through the unique library on each access.
        /// </summary>
        public class PxaSaAveraging_xx : PxaSaAveraging
        {
            CommonLibrary_xx common;
            PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;
            internal int totalBits = 15;

            /// <summary>
            /// Same wiring as the other wrappers' Initialize, and it must run before any property
            /// is touched.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Each get and set goes straight to the library, so reading right after writing
            /// returns what GetAveragingType reports, not the value just assigned.
            /// </summary>
            public override PxaSaAveragingType AveragingType
            {
                get
                {
                    return unique.GetAveragingType();
                }
                set
                {
                    unique.SetAveragingType(value);
                }
            }

            public override OnOff AveragingAutoState
            {
                get
                {
                    return unique.GetAveragingAutoState();
                }
                set
                {
                    unique.SetAveragingAutoState(value);
                }
            }
            /// <summary>
            /// The count is passed to SetAveragingCount without any range check in this class, so
            /// zero or negative values reach the library unchanged.
            /// </summary>
            public override int AveragingCount
            {
                get
                {
                    return unique.GetAveragingCount();
                }
                set
                {
                    unique.SetAveragingCount(value);
                }
            }
        }

        #endregion Averaging

        #region Analog Demod

        /// <summary>
        /// Analog demodulation wrapper. Every method passes the demod mode first, along with its
        /// own arguments, to a library method whose name usually adds "AnalogDemod" or "Analog".
        /// </summary>
        public class PxaSaAnalogDemod_xx : PxaSaAnalogDemod
        {
            CommonLibrary_xx common;
            PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;
            internal int totalBits = 15;

            /// <summary>
            /// Same wiring as the other wrappers' Initialize, and it must run before any demod
            /// call.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Both the mode and the measPreset flag go to ConfigureAnalogModulationType unchanged.
            /// </summary>
            public override void ConfigureModulationType(PxaSaAnalogDemodMode modType, OnOff measPreset)
            {
                unique.ConfigureAnalogModulationType(modType, measPreset);
            }
            public override void SetChannelBWHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                unique.SetAnalogDemodChannelBWHz(modType, frequency);
            }

            public override void SetResolutionBWHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                unique.SetAnalogDemodResBWHz(modType, frequency);
            }

            public override void SetAverageCount(PxaSaAnalogDemodMode modType, int count)
            {
                unique.SetAnalogDemodAveragingCount(modType, count);
            }

            public override void SetAveragingState(PxaSaAnalogDemodMode modType, OnOff state)
            {
                unique.SetAnalogDemodAveragingState(modType, state);
            }

            public override void SetYAxisReferencePosition(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, PxaSaReferencePosition refPosition)
            {
                // Forwards to SeAnalogDemodtYAxisReferencePosition, the library method's name as
                // it is spelled.
                unique.SeAnalogDemodtYAxisReferencePosition(modType, windowType, refPosition);
            }
            public override void SetYAxisReferenceLeveldBm(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, double level)
            {
                unique.SetAnalogDemodYAxisReferenceLeveldBm(modType, windowType, level);
            }

            public override void SetScalePerDivision(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, double scale)
            {
                unique.SetAnalogDemodScalePerDivision(modType, windowType, scale);
            }
            public override void SetDisplayUnits(PxaSaAnalogDemodMode modType, PxaSaDistortionUnits units)
            {
                unique.SetAnalogDemodDisplayUnits(modType, units);
            }

            public override void DisplayModulationRateMetrics(PxaSaAnalogDemodMode modType, OnOff state)
            {
                unique.DisplayAnalogModulationRateMetrics(modType, state);
            }
            /// <summary>
            /// Only the setter is overridden here; assigning the property forwards the value to
            /// SetFMDeEmphasis.
            /// </summary>
            public override PxaSaFMDeEmphasis FMDeEmphasis
            {
                set
                {
                    unique.SetFMDeEmphasis(value);
                }
            }


            public override void SetDemodWaveformSweepTimems(PxaSaAnalogDemodMode modType, double sweepTime_ms)
            {
                unique.SetAnalogDemodWaveformSweepTimems(modType, sweepTime_ms);
            }
            /// <summary>
            /// The AF spectrum start and stop are set by separate calls, with no check here that
            /// start lies below stop.
            /// </summary>
            public override void SetAFSpectrumStartFrequencyHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                unique.SetAFSpectrumStartFrequencyHz(modType, frequency);
            }
            public override void SetAFSpectrumStopFrequencyHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                unique.SetAFSpectrumStopFrequencyHz(modType, frequency);
            }
            public override void SelectModulationMetrics(PxaSaAnalogDemodMode modType, PxaSaAnalogModulationMetrics metrics)
            {
                unique.SelectAnalogModulationMetrics(modType, metrics);
            }

            /// <summary>
            /// All six results come back through out parameters from a single library call. This
            /// fills carrier power, rate, SINAD, distortion, THD and the modulation value together.
            /// </summary>
            public override void MeasureModulation(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValue)
            {
                unique.MeasureAnalogModulation(modType, out carrierPower_dBm, out modulationRate_Hz, out sinad_dB, out distortion, out thd, out modulationValue);
            }

            /// <summary>
            /// Same six outputs as MeasureModulation, except the last is the RMS modulation value
            /// from MeasureAnalogModulationRMS.
            /// </summary>
            public override void MeasureModulationRMS(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValueRMS)
            {
                unique.MeasureAnalogModulationRMS(modType, out carrierPower_dBm, out modulationRate_Hz, out sinad_dB, out distortion, out thd, out modulationValueRMS);
            }
            /// <summary>
            /// Forwards to SetAnalogDemodFrequencySpanHz with the same mode and frequency.
            /// </summary>
            public override void SetFrequencySpanHz(PxaSaAnalogDemodMode modType, double frequency)
            {
                unique.SetAnalogDemodFrequencySpanHz(modType, frequency);
            }
        }

        #endregion


        #region ---PxaUniqueLibrary_xx (Section 2)---

        public partial class PxaSaUniqueLibrary_xx
        {
            // global variables

            // drivers and wrappers' modules
            BinaryFunctions_xx binaryLibrary;
            CommonLibrary_xx common;          // we need to use read and write from this library
            /// <summary>
            /// Direct-I/O handle stored by Initialize.
            /// </summary>
            internal IDirectIO DIO;

            /// <summary>
            /// Must run before any command method, since each of them calls WriteDevice, ReadDevice
            /// or LogDebugInfo through common.
            /// </summary>
            public void Initialize(IDirectIO IO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = IO;
                common = commonLib;
                binaryLibrary = binaryLib;
            }

            #region **** Commands *****

            /// <summary>
            /// *CLS is the IEEE 488.2 clear-status command, which clears the status event registers
            /// and the error queue.
            /// </summary>
            internal void SendClearStatusCommand()
            {
                Errors error = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Clearing the Status Event Register"));
                error = common.WriteDevice("*CLS");
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to clear the Status Event Register"));
                }
            }


            /// <summary>
            /// Sends :SYSTem:PRESet as a single write. This method does not query *OPC? itself;
            /// GetOperationComplete is the query in this class that reports completion.
            /// </summary>
            internal void PresetDevice()
            {
                Errors error = new Errors();

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Presetting to Default Values"));

                error = common.WriteDevice(":SYSTem:PRESet");
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to preset the device"));
                }
            }

            /// <summary>
            /// *OPC? is the IEEE 488.2 query that answers 1 once pending operations are done. This
            /// returns true only when the reply is exactly "1". An empty reply, a failed read or
            /// any other text gives false.
            /// </summary>
            internal bool GetOperationComplete()
            {
                Errors error;
                string readOperator = "";
                bool opComplete = false;

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for operation complete"));

                error = common.ReadDevice("*OPC?", ref readOperator);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the operation complete state"));
                }

                if (readOperator.Equals("1"))
                {
                    if (Convert.ToInt32(readOperator) == 1)
                        opComplete = true;
                }

                return opComplete;
            }


            /// <summary>
            /// Each call reads the next entry of the instrument's error queue and returns the raw
            /// reply, leaving any code and message together in one unparsed string.
            /// </summary>
            internal string GetSystemErrorMessage()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for System Error Message"));

                error = common.ReadDevice("SYSTEM:ERROR:NEXT?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the system error message"));
                }

                return readString;
            }



            /// <summary>
            /// Returns the raw :CALibration:AUTO? reply without mapping it back to PxaSaAlignment,
            /// so callers compare the keyword text themselves.
            /// </summary>
            internal string GetAutoAlignmentMethod()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for the Automatic Alignment Method..."));

                error = common.ReadDevice(":CALibration:AUTO?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the Automatic Alignment Method."));
                }

                return readString;
            }

            internal void SetAutoAlignmentMethod(PxaSaAlignment value)
            {
                Errors error = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Automatic Alignment Method..."));
                // Normal is sent as ON and Partial as ALERT, the keywords the getter reads back;
                // Off is sent as written.
                error = common.WriteDevice(string.Format(":CALibration:AUTO {0}", value == PxaSaAlignment.Normal ? "ON" : value == PxaSaAlignment.Partial ? "ALERT" : value.ToString()));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Automatic Alignment Method."));
                }
            }

            /// <summary>
            /// Uses the query form :CALibration:ALL?, so the reply carries a numeric result that is
            /// parsed and returned.
            /// </summary>
            internal int InvokeAlignAllSubSystems()
            {
                Errors error = new Errors();
                string readstring = "";
                int result = 0;


                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Performing an Alignment Process on all Subsystems..."));
                error = common.ReadDevice(":CALibration:ALL?", ref readstring);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to run an Alignment Process on all subsystems."));
                }

                // A reply of "0" returns 0. Any reply that will not parse as an integer, such as
                // an empty one, throws and becomes 1, the value the code marks as failure.
                try
                {
                    result = Convert.ToInt32(readstring);
                }
                catch
                {
                    result = 1; //Fail
                }

                return result;
            }


            /// <summary>
            /// The OnOff value is formatted by its enum name. For example, OnOff.ON sends
            /// ":SENSe:POWer:RF:EATTenuation:STATe ON".
            /// </summary>
            internal void SetElectronicAttenuatorState(OnOff value)
            {
                Errors error = new Errors();

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Electronic Attenuator " + value));
                error = common.WriteDevice(string.Format(":SENSe:POWer:RF:EATTenuation:STATe {0}", value));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to turn the Electronic Attenuation " + value));
                }
            }

            /// <summary>
            /// Only the exact replies "1" and "0" are recognized. Unlike GetAttenuationAutoState,
            /// text such as "ON" is not accepted, and any unrecognized reply is logged and reported
            /// as OFF.
            /// </summary>
            internal OnOff GetElectronicAttenuatorState()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying the Electronic Attenuator State..."));
                error = common.ReadDevice(":SENSe:POWer:RF:EATTenuation:STATe?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("An error occurred while attempting to query for the Electronic Attenuator State."));
                }

                switch (readString)
                {
                    case "1":

                        return OnOff.ON;
                    case "0":
                        return OnOff.OFF;
                    default:
                        common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(readString + " is not a valid selection case."));
                        return OnOff.OFF;
                }

            }

            /// <summary>
            /// Parses the reply as a double with invariant culture, then converts it to int. That
            /// rounds to the nearest integer and sends ties to the even value: "10.4" gives 10,
            /// "10.5" gives 10 and "11.5" gives 12.
            /// </summary>
            internal int GetAttenuationdB()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying the current Attenuation setting..."));
                error = common.ReadDevice(":SENSe:POWer:RF:ATTenuation?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the current Attenuation setting."));
                }

                try
                {
                    return Convert.ToInt32(Convert.ToDouble(readString, CultureInfo.InvariantCulture));
                }
                catch
                {
                    // A reply that fails to parse, or is too large for int, throws inside the try
                    // and falls back to defaultValue2.
                    return Convert.ToInt32(defaultValue2);
                }

            }

            internal OnOff GetAttenuationAutoState()
            {
                Errors error = new Errors();
                // Starts as "ON", so if the read leaves the string unchanged the result is ON.
                string readString = "ON";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying the Attenuation Auto State..."));
                error = common.ReadDevice(":SENSe:POWer:RF:ATTenuation:AUTO?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Attenuation Auto State."));
                }

                // Upper-casing lets "on" or "Off" match. Both numeric and keyword forms are
                // accepted, and any other reply falls back to ON, the opposite default from
                // GetElectronicAttenuatorState.
                switch (readString.ToString().ToUpper())
                {
                    case "1":
                    case "ON":
                        return OnOff.ON;

                    case "0":
                    case "OFF":
                        return OnOff.OFF;

                    default:
                        return OnOff.ON;
                }
            }

            /// <summary>
            /// Maps OnOff to its keyword explicitly. A value outside ON and OFF leaves state at its
            /// initial "ON".
            /// </summary>
            internal void SetAttenuationAutoState(OnOff value)
            {
                Errors error = new Errors();
                string state = "ON";
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Attenuation Auto State..."));
                switch (value)
                {
                    case OnOff.ON:
                        state = "ON";
                        break;
                    case OnOff.OFF:
                        state = "OFF";
                        break;
                }
                error = common.WriteDevice(string.Format(":SENSe:POWer:RF:ATTenuation:AUTO {0}", state));

                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
                }
            }

            /// <summary>
            /// Converts the reply straight to int with Convert.ToInt32(string), so only a plain
            /// integer such as "6" parses. A decimal or exponent form like "6.00" throws and
            /// returns defaultValue2, unlike GetAttenuationdB, which parses through double first.
            /// </summary>
            internal int GetElectronicAttenuationdB()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for the current Electronic Attenuation setting..."));
                error = common.ReadDevice(":SENSe:POWer:RF:EATTenuation?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the electronic attenuator setting."));
                }
                try
                {
                    return Convert.ToInt32(readString);
                }
                catch
                {
                    return Convert.ToInt32(defaultValue2);
                }
            }

            /// <summary>
            /// Sends the integer with no unit suffix, e.g. 10 gives ":SENSe:POWer:RF:ATTenuation
            /// 10", unlike SetElectronicAttenuationdB, which appends dB.
            /// </summary>
            internal void SetAttenuationdB(int value)
            {
                Errors error = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the device Attenuation..."));
                error = common.WriteDevice(string.Format(":SENSe:POWer:RF:ATTenuation {0}", value));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the device Attenuation."));
                }
            }

            internal void SetElectronicAttenuationdB(int value)
            {
                Errors error = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Electronic Attenuation..."));
                // Here the value carries an explicit dB suffix, e.g. 4 gives
                // ":SENSe:POWer:RF:EATTenuation 4 dB".
                error = common.WriteDevice(string.Format(":SENSe:POWer:RF:EATTenuation {0} dB", value));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the electronic attenuation."));
                }
            }

            /// <summary>
            /// The reply in Hz is divided by 1e6 to give MHz.
            /// A failed parse returns defaultValue.
            /// </summary>
            internal double GetStartFrequencyMHz()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for the Start Frequency setting..."));
                error = common.ReadDevice(":SENSe:FREQuency:STARt?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the Start Frequency."));
                }

                try
                {
                    // Invariant culture keeps '.' as the decimal point whatever the machine's
                    // locale. For example, a reply of "1.5E+09" gives 1500.
                    return Convert.ToDouble(readString, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Parsed the same way as the start frequency: Hz divided by 1e6, and defaultValue on
            /// failure.
            /// </summary>
            internal double GetStopFrequencyMHz()
            {
                Errors error = new Errors();
                string readString = "";

                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Querying for the Stop Frequency setting..."));
                error = common.ReadDevice(":SENSe:FREQuency:STOP?", ref readString);
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the Stop Frequency."));
                }

                try
                {
                    // For example, a reply of "2.6E+10" gives 26000 MHz.
                    return Convert.ToDouble(readString, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// The value is tagged with " MHz", so the instrument reads it in megahertz. For
            /// example, 100.5 sends "SENSe:FREQuency:STARt 100.5 MHz".
            /// </summary>
            internal void SetStartFrequencyMHz(double value)
            {
                Errors error = new Errors();
                string mhz = " MHz";
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Start Frequency..."));
                // InvariantCulture keeps a '.' decimal point in the command even on machines whose
                // locale uses a comma, which would otherwise produce "100,5 MHz".
                error = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, "SENSe:FREQuency:STARt {0}{1}", value, mhz));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Start Frequency."));
                }
            }

            /// <summary>
            /// Mirrors SetStartFrequencyMHz with the STOP keyword. For example, 3000 sends
            /// "SENSe:FREQuency:STOP 3000 MHz", formatted with invariant culture.
            /// </summary>
            internal void SetStopFrequencyMHz(double value)
            {
                Errors error = new Errors();
                string mhz = " MHz";
                common.LogDebugInfo(LogVerbosityEnum.Medium, common.createLogMessage("Setting the Stop Frequency..."));
                error = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, "SENSe:FREQuency:STOP {0}{1}", value, mhz));
                if (error != Errors.noErr)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Stop Frequency."));
                }
            }

            /// <summary>
            /// Sets start, then stop, as two independent writes with no check that start is below
            /// stop. Because errors are only logged, a failed start write does not prevent the stop
            /// write.
            /// </summary>
            internal void ConfigureFrequencyRangeMHz(double startFrequency, double stopFrequency)
            {
                SetStartFrequencyMHz(startFrequency);
                SetStopFrequencyMHz(stopFrequency);
            }

            #endregion Commands


        }
        #endregion
    }
}
