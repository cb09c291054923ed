/*
 * Implements the pulse-modulation and step-sweep parts of a PSG RF source driver by turning method
 * calls and property accesses into SCPI text commands sent through a common library object's
 * WriteDevice and ReadDevice calls, each logged at high verbosity first. The three pulse methods
 * write state, then internal source, then timing values, and pack each write's failure into one
 * bit of the returned integer. The step-sweep class gets its common library through Initialize,
 * which must run before any of its properties is used. Its getters match instrument replies
 * against keywords or parse numbers, casting -1 to the enum when a reply matches nothing, and its
 * frequency getters convert Hz replies to MHz.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Etms.MeasurementDrivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// PSG RF Source Remote Driver 
    /// </summary>
    public partial class PSGRfSource : StandAloneVisaInstrumentBase, IPSGRfSource
    {

        public partial class PsgRfSrcPulseModulation_xx : PsgRfSrcPulseModulation
        {
            // Total number of bits. Since the Configure*Pulse functions are update service functions, there is no master
            // return variable. This value is used to initialize and access the dicMasterState variable.
            internal int totalBits = 15;

            /// <summary>
            /// Configure Gated Pulse source for Pulse Modulation Mode
            /// </summary>
            /// <param name="PulseState"> Pulse state</param>
            /// <param name="PulsePeriodSec">Pulse period in seconds</param>
            /// <param name="PulseWidthSec">Pulse width in seconds</param>
            /// <returns></returns>
            public override int ConfigureGatedPulse(PsgRfSrcPulseState PulseState, 
                                                                      double PulsePeriodSec,
                                                                      double PulseWidthSec)
            {
                // Error buffers
                Errors WriteBufferError1 = Errors.NO_ERRORS;
                Errors WriteBufferError2 = Errors.NO_ERRORS;
                Errors WriteBufferError3 = Errors.NO_ERRORS;
                Errors WriteBufferError4 = Errors.NO_ERRORS;
                string strWritePulseState = "ON";

                // Only OFF maps to "OFF"; every other PsgRfSrcPulseState value keeps the default
                // "ON", so a new enum member would turn pulse modulation on.
                switch (PulseState)
                {
                    case PsgRfSrcPulseState.OFF: strWritePulseState = "OFF"; break;
                    default: break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Pulse Modulation"));
                // All four writes run in this fixed order whatever the earlier ones return, and
                // each status is kept in its own variable, so a failed state write does not stop
                // the source and timing writes from being sent.
                WriteBufferError1 = common.WriteDevice(":PULM:STAT "+strWritePulseState);

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Source to Internal:Gated Pulse"));
                // Selects the gated internal pulse source; the period and width written below are
                // the timing values for it.
                WriteBufferError2 = common.WriteDevice(":PULM:SOUR:INT GATE");

                double WriteValuePulsePeriodSec = PulsePeriodSec;
                string WriteUnitPulsePeriodSec = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Period"));
                // The number is formatted with the invariant culture and suffixed with "s". For
                // example, 0.001 becomes ":PULM:INT:PER 0.001s".
                WriteBufferError3 = common.WriteDevice(":PULM:INT:PER " + 
                                                       WriteValuePulsePeriodSec.ToString(CultureInfo.InvariantCulture) + 
                                                       WriteUnitPulsePeriodSec);

                // The period and width are sent exactly as given, with no range check or scaling
                // here; any limits are left to the instrument.
                double WriteValuePulseWidthSec = PulseWidthSec;
                string WriteUnitPulseWidthSec = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                // Formatted the same way as the period, for example 2E-05 seconds becomes
                // ":PULM:INT:PWID 2E-05s", since invariant formatting of a small double uses
                // exponent notation.
                WriteBufferError4 = common.WriteDevice(":PULM:INT:PWID " + 
                                                       WriteValuePulseWidthSec.ToString(CultureInfo.InvariantCulture) + 
                                                       WriteUnitPulseWidthSec);
                int returnVal = 0;
                int returnValDecimal1 = 0;
                int returnValDecimal2 = 0;
                int returnValDecimal3 = 0;
                int returnValDecimal4 = 0;

                // Bitwise operation to check the error status of individual functions and return total value.
                if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 =1;
                if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 =1;
                if (WriteBufferError3 != Errors.NO_ERRORS) returnValDecimal3 =1;
                if (WriteBufferError4 != Errors.NO_ERRORS) returnValDecimal4 =1;


                // Each failed write sets one bit: state write 1, source write 2, period write 4,
                // width write 8. For example, if only the period write fails the result is 4, if
                // period and width both fail it is 12, all failing gives 15, and 0 means every
                // write returned NO_ERRORS.
                returnVal = returnValDecimal4 * (Int32)Math.Pow(2, 3) +
                             returnValDecimal3 * (Int32)Math.Pow(2, 2) +
                             returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                             returnValDecimal1 * (Int32)Math.Pow(2, 0);

                return returnVal;
            }

            /// <summary>
            /// Configure Square Pulse source for Pulse Modulation Mode 
            /// </summary>
            /// <param name="PulseState">Pulse state</param>
            /// <param name="PulseRateHz">Pulse rate in Hz</param>
            /// <returns></returns>
            public override int ConfigureSquarePulse(PsgRfSrcPulseState PulseState,
                                                                      double PulseRateHz)
            {
                // Error buffers
                Errors WriteBufferError1 = Errors.NO_ERRORS;
                Errors WriteBufferError2 = Errors.NO_ERRORS;
                Errors WriteBufferError3 = Errors.NO_ERRORS;

                string strWritePulseState = "ON";

                // As in the gated method, only OFF sends "OFF"; any other state sends "ON".
                switch (PulseState)
                {
                    case PsgRfSrcPulseState.OFF: strWritePulseState = "OFF"; break;
                    default: break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Pulse Modulation"));
                WriteBufferError1 = common.WriteDevice(":PULM:STAT "+strWritePulseState);

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Source to Internal:Square Pulse"));
                // Square-wave source needs only a rate, so unlike the gated and triggered methods
                // no period or width is written.
                WriteBufferError2 = common.WriteDevice(":PULM:SOUR:INT SQU");

                double WriteValuePulseRateHz = PulseRateHz;
                string WriteUnitPulseRateHz = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Rate"));
                // The rate is formatted with the invariant culture and suffixed with "Hz", for
                // example 1000 becomes ":PULM:INT:FREQ 1000Hz".
                WriteBufferError3 = common.WriteDevice(":PULM:INT:FREQ " + 
                                                       WriteValuePulseRateHz.ToString(CultureInfo.InvariantCulture) + 
                                                       WriteUnitPulseRateHz);

                
                int returnVal = 0;
                int returnValDecimal1 = 0;
                int returnValDecimal2 = 0;
                int returnValDecimal3 = 0;
         
                // Bitwise operation to check the error status of individual functions and return total value.
                if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;
                if (WriteBufferError3 != Errors.NO_ERRORS) returnValDecimal3 = 1;


                // Three status bits: state write 1, source write 2, rate write 4. A failed rate
                // write alone returns 4; all three failing returns 7; success returns 0.
                returnVal = returnValDecimal3 * (Int32)Math.Pow(2, 2) +
                             returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                             returnValDecimal1 * (Int32)Math.Pow(2, 0);
                
                 return returnVal;
            }

            /// <summary>
            /// Configure Triggered Pulse source for Pulse Mode
            /// </summary>
            /// <param name="PulseState">Pulse state</param>
            /// <param name="PulsePeriodSec">Pulse period in seconds</param>
            /// <param name="PulseWidthSec">Pulse width in seconds</param>
            /// <param name="PulseDelaySec">Pulse delay in seconds</param>
            /// <returns></returns>
            public override int ConfigureTriggeredPulse(PsgRfSrcPulseState PulseState,
                                                             double PulsePeriodSec,
                                                             double PulseWidthSec,
                                                             double PulseDelaySec)
            {
                // Error buffers
                Errors WriteBufferError1 = Errors.NO_ERRORS;
                Errors WriteBufferError2 = Errors.NO_ERRORS;
                Errors WriteBufferError3 = Errors.NO_ERRORS;
                Errors WriteBufferError4 = Errors.NO_ERRORS;
                Errors WriteBufferError5 = Errors.NO_ERRORS;

                string strWritePulseState = "ON";

                // Same state mapping as the other pulse methods: OFF sends "OFF", anything else
                // sends "ON".
                switch (PulseState)
                {
                    case PsgRfSrcPulseState.OFF: strWritePulseState = "OFF"; break;
                    default: break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Pulse Modulation"));
                WriteBufferError1 = common.WriteDevice(":PULM:STAT "+strWritePulseState);

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Source to Internal:Triggered Pulse"));
                // Selects the triggered internal source; delay, period and width are then written
                // for it, each with an "s" suffix.
                WriteBufferError2 = common.WriteDevice(":PULM:SOUR:INT TRIG");

                double WriteValuePulseDelaySec = PulseDelaySec;
                string WriteUnitPulseDelaySec = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Delay"));
                // The delay is written before the period and width, which changes the bit
                // positions relative to the gated method: here delay is bit 2 and period moves to
                // bit 3.
                WriteBufferError3 = common.WriteDevice(":PULM:INT:DEL " + 
                                                       WriteValuePulseDelaySec.ToString(CultureInfo.InvariantCulture) + 
                                                       WriteUnitPulseDelaySec);

                double WriteValuePulsePeriodSec = PulsePeriodSec;
                string WriteUnitPulsePeriodSec = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Pulse Period"));
                WriteBufferError4 = common.WriteDevice(":PULM:INT:PER " +
                                                        WriteValuePulsePeriodSec.ToString(CultureInfo.InvariantCulture) +                                                        
                                                        WriteUnitPulsePeriodSec);

                double WriteValuePulseWidthSec = PulseWidthSec;
                string WriteUnitPulseWidthSec = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                // Width is the last write, for example 5E-06 becomes ":PULM:INT:PWID 5E-06s".
                WriteBufferError5 = common.WriteDevice(":PULM:INT:PWID " +
                                                       WriteValuePulseWidthSec.ToString(CultureInfo.InvariantCulture) +
                                                        WriteUnitPulseWidthSec);
                
                int returnVal = 0;
                int returnValDecimal1 = 0;
                int returnValDecimal2 = 0;
                int returnValDecimal3 = 0;
                int returnValDecimal4 = 0;
                int returnValDecimal5 = 0;

                // Bitwise operation to check the error status of individual functions and return total value.
                if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;
                if (WriteBufferError3 != Errors.NO_ERRORS) returnValDecimal3 = 1;
                if (WriteBufferError4 != Errors.NO_ERRORS) returnValDecimal4 = 1;
                if (WriteBufferError5 != Errors.NO_ERRORS) returnValDecimal5 = 1;

                // Five status bits: state 1, source 2, delay 4, period 8, width 16. For example, a
                // failure of only the width write returns 16, delay and width failing returns 20,
                // and all five failing returns 31.
                returnVal = returnValDecimal5 * (Int32)Math.Pow(2, 4) +
                            returnValDecimal4 * (Int32)Math.Pow(2, 3) +
                            returnValDecimal3 * (Int32)Math.Pow(2, 2) +
                            returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                            returnValDecimal1 * (Int32)Math.Pow(2, 0);

                return returnVal;
            }
        }

        public partial class PsgRfSrcStepSweep_xx : PsgRfSrcStepSweep
        {
            // Driver reference
            internal IPSGRfSource BaseClass;
            // Receive data common library reference from PSGRfSource
            private CommonLibrary_xx common;
            // Handle to Agilent.Etms.Drivers.DirectIO
            internal IDirectIO DIO;

            /// <summary>
          /// Initializes the PsgRfSrcStepSweep object
          /// </summary>
          /// <param name="Hoster">Handle to Drivers.PsgRfSource</param>
          /// <param name="IO">Handle to Agilent.Etms.DirectIO</param>
          /// <param name="commonLib">Handle to DriverCommonLibrary </param>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                // Stores the host driver, IO handle and common library; every property accessor
                // below calls through common, which this method assigns, so it has to be called
                // before any of them.
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            /// <summary>
            /// Sweep Repeat mode of PsgRfSrcSweepRepeat
            /// </summary>
            public override PsgRfSrcSweepRepeat StepSweepRepeat
            {
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query status of Sweep Repeat mode (Single/Continuous)"));
                    // The read status is not examined here; the mapping below works only on
                    // whatever text ends up in returnBuffer.
                    ReadBufferError1 = common.ReadDevice(":INITiate:CONTinuous:ALL?", ref returnBuffer);

                    // The "0" test comes first, so a reply containing both digits, such as "10",
                    // yields SINGLE; a reply with neither, including an empty buffer, falls
                    // through to the -1 cast.
                    if (returnBuffer.Contains("0"))
                    {
                        returnBuffer = "SINGLE";
                        return PsgRfSrcSweepRepeat.SINGLE;
                    }
                    else if (returnBuffer.Contains("1"))
                    {
                        returnBuffer = "CONTINUOUS";
                        return PsgRfSrcSweepRepeat.CONTINUOUS;
                    }
                    else
                    {
                        return (PsgRfSrcSweepRepeat)(-1);
                    }   
                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    string strWriteSweepRepeat = "ON";

                    // SINGLE sends "OFF" to stop continuous initiation; CONTINUOUS and every other
                    // value send "ON".
                    switch (value)
                    {
                        case PsgRfSrcSweepRepeat.SINGLE: strWriteSweepRepeat = "OFF"; break;
                        default: break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                    WriteBufferError1 = common.WriteDevice(":INITiate:CONTinuous:ALL "+strWriteSweepRepeat);

                }
            }

            /// <summary>
            /// Sweep Type status of PsgRfSrcSweepType
            /// </summary>
            public override PsgRfSrcSweepType StepSweepType
            {
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    // Starts as "LIST", so if ReadDevice leaves the buffer unchanged the getter
                    // reports LIST.
                    string returnBuffer = "LIST";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query status of Sweep Type mode (List/Step)"));
                    ReadBufferError1 = common.ReadDevice(":SOURce:LIST:TYPE?", ref returnBuffer);
                    // STEP is tested before LIST, so a reply containing both keywords yields STEP;
                    // a reply with neither gives the -1 cast.
                    if (returnBuffer.Contains("STEP"))
                    {
                        return PsgRfSrcSweepType.STEP;
                    }
                    else if (returnBuffer.Contains("LIST"))
                    {
                        return PsgRfSrcSweepType.LIST;
                    }
                    else
                    {
                        return (PsgRfSrcSweepType)(-1);
                    }
                    
                }
                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    string strWriteSweepType = "STEP";

                    // Only LIST sends "LIST"; STEP and any other value send "STEP".
                    switch (value)
                    {
                        case PsgRfSrcSweepType.LIST: strWriteSweepType = "LIST"; break;
                        default: break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Type to Step/List mode"));
                    WriteBufferError1 = common.WriteDevice(":SOURce:LIST:TYPE "+strWriteSweepType);

                }
            }

            /// <summary>
            /// Number of frequency/power points defined in the Step Sweep mode
            /// </summary>
            public override int StepSweepNumPoints
            {
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    int returnVal = 0;

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for number of Step Sweep points defined"));
                    
                    // Queries the point count; unlike the frequency and power getters, the reply
                    // is parsed without checking ReadBufferError1.
                    ReadBufferError1 = common.ReadDevice(":SOURce:SWEep:POINts?", ref returnBuffer);
                    // Convert.ToInt32 parses the reply text, for example "101" gives 101; a null
                    // buffer gives 0 and a non-integer string throws FormatException.
                    returnVal = Convert.ToInt32(returnBuffer);
                    return returnVal;

                }
                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set number of Step Sweep points"));
                    // The count is written as a plain integer with no unit, for example 101
                    // becomes ":SOURce:SWEep:POINts 101".
                    WriteBufferError1 = common.WriteDevice(":SOURce:SWEep:POINts " + value.ToString());
                }
            }

            /// <summary>
            /// Software trigger source for the Point sweep of Step sweep mode
            /// </summary>
            public override PsgRfSrcTriggerSource GetPointTriggerSource
            {
                //Indicates the type of trigger source
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for type of Point Trigger source"));
                    // Reads the list (point) trigger source, which is separate from the sweep
                    // trigger source queried by GetSweepTriggerSource.
                    ReadBufferError1 = common.ReadDevice(":SOURce:LIST:TRIGger:SOURce?", ref returnBuffer);

                    // Matches the whole reply exactly and case-sensitively, so only the short
                    // forms IMM, KEY, BUS and EXT are recognised; EXT maps to EXT1 and any other
                    // text, including surrounding whitespace, gives the -1 cast.
                    switch (returnBuffer)
                    {
                        case "IMM": return PsgRfSrcTriggerSource.IMMEDIATE;
                        case "KEY": return PsgRfSrcTriggerSource.KEY;
                        case "BUS": return PsgRfSrcTriggerSource.BUS;
                        case "EXT": return PsgRfSrcTriggerSource.EXT1;
                        default: return (PsgRfSrcTriggerSource)(-1);
                    }
                 }
            }

            /// <summary>
            /// Software trigger source for the Sweep of Step sweep mode
            /// </summary>
            public override PsgRfSrcTriggerSource GetSweepTriggerSource
            {
                //Indicates the type of trigger source
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for type of Sweep Trigger source"));
                    // Uses the general trigger-source query rather than the list trigger query;
                    // the reply mapping is the same exact-match switch as for the point trigger.
                    ReadBufferError1 = common.ReadDevice(":TRIG:SOUR?", ref returnBuffer);
                    switch (returnBuffer)
                    {
                        case "IMM": return PsgRfSrcTriggerSource.IMMEDIATE;
                        case "KEY": return PsgRfSrcTriggerSource.KEY;
                        case "BUS": return PsgRfSrcTriggerSource.BUS;
                        case "EXT": return PsgRfSrcTriggerSource.EXT1;
                        default: return (PsgRfSrcTriggerSource)(-1);
                    }
                }
            }

            /// <summary>
            /// Frequency anchor point(Start) of Step sweep mode
            /// </summary>
            public override double StepSweepStartFreqMHz
            {
                get
                {
                    
                    string returnBuffer = "";
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    double returnVal = 0;
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query Starting Frequency of Step Sweep mode in MHz."));
                    // The start frequency is read back in Hz and divided down to MHz below.
                    ReadBufferError1 = common.ReadDevice(":SOURce:FREQuency:STARt?", ref returnBuffer);

                    // Parsing happens only on a successful read; on a failed read the getter
                    // returns the Errors value converted to a double instead of a frequency.
                    if (ReadBufferError1 == Errors.NO_ERRORS)
                    {
                        // Invariant parsing then division by 1,000,000, for example a reply of
                        // "2.5E9" gives 2500 MHz.
                        returnVal = Convert.ToDouble(returnBuffer, CultureInfo.InvariantCulture) / 1000000; //convert Hz to MHz
                    return returnVal;
                }
                    else return Convert.ToDouble(ReadBufferError1);
                
                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    Errors WriteBufferError2 = Errors.NO_ERRORS;


                    string writeUnitFreqLimitMode = "MHZ";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Starting Frequency Point"));

                    // Each start-frequency write first switches the frequency mode to LIST, so
                    // setting this property also changes the instrument's frequency mode as a side
                    // effect.
                    WriteBufferError1 = common.WriteDevice(":SOURce:FREQuency:MODE LIST");
                    // The value is sent with a MHZ suffix, matching the MHz the getter returns.
                    WriteBufferError2 = common.WriteDevice(":SOURce:FREQuency:STARt " + 
                                                                value.ToString(CultureInfo.InvariantCulture)+writeUnitFreqLimitMode);
                    int returnVal = 0;
                    int returnValDecimal1 = 0;
                    int returnValDecimal2 = 0;

                    // Bitwise operation to check the error status of individual functions and return total value.
                    if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                    if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;

                    returnVal = returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                                 returnValDecimal1 * (Int32)Math.Pow(2, 0);

               }
            }


            /// <summary>
            /// Frequency anchor point(End) of Step sweep mode
            /// </summary>
            public override double StepSweepEndFreqMHz
            {
                get
                {                    
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    double returnVal = 0;

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query Ending Frequency of Step Sweep mode in MHz."));
                    // Same flow as the start-frequency getter but with the stop query, for example
                    // "6E9" gives 6000 MHz, and an Errors value converted to double on a failed
                    // read.
                    ReadBufferError1 = common.ReadDevice(":SOURce:FREQuency:STOP?", ref returnBuffer);

                    if (ReadBufferError1 == Errors.NO_ERRORS)
                    {
                        returnVal = Convert.ToDouble(returnBuffer, CultureInfo.InvariantCulture) / 1000000; //convert Hz to MHz
                        return returnVal;
                    }
                    else return Convert.ToDouble(ReadBufferError1);

                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    Errors WriteBufferError2 = Errors.NO_ERRORS;
                    
                    string writeUnitFreqLimitMode = "MHZ";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Ending Frequency Point"));

                    // As with the start setter, the frequency mode is switched to LIST before the
                    // stop value is written.
                    WriteBufferError1 = common.WriteDevice(":SOURce:FREQuency:MODE LIST");
                    // Sent in MHz with a "MHZ" suffix, for example 3000 becomes
                    // ":SOURce:FREQuency:STOP 3000MHZ", matching the MHz the getter returns.
                    WriteBufferError2 = common.WriteDevice(":SOURce:FREQuency:STOP " + 
                                                            value.ToString(CultureInfo.InvariantCulture) + 
                                                            writeUnitFreqLimitMode);

                    int returnVal = 0;
                    int returnValDecimal1 = 0;
                    int returnValDecimal2 = 0;

                    // Bitwise operation to check the error status of individual functions and return total value.
                    if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                    if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;

                    returnVal = returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                                 returnValDecimal1 * (Int32)Math.Pow(2, 0);

                }
            }

            /// <summary>
            /// Power amplitude anchor point(Start) of Step sweep mode
            /// </summary>
            public override double StepSweepStartPowerDBm
            {
                get
                {                    
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    double returnVal = 0;

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query Starting Power of Step Sweep mode in dBm."));
                    // Power is read and returned in dBm with no scaling, unlike the frequency
                    // getters; a failed read returns the Errors value as a double.
                    ReadBufferError1 = common.ReadDevice(":SOURce:POWer:STARt?", ref returnBuffer);

                    if (ReadBufferError1 == Errors.NO_ERRORS)
                    {
                        returnVal = Convert.ToDouble(returnBuffer, CultureInfo.InvariantCulture);
                        return returnVal;
                    }
                    else return Convert.ToDouble(ReadBufferError1);

                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    Errors WriteBufferError2 = Errors.NO_ERRORS;

                    string writeUnitPowerValue = "DBM";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Starting Power Point"));

                    // Switches the power mode to LIST before writing the start power, so this
                    // setter also changes the power mode.
                    WriteBufferError1 = common.WriteDevice(":SOURce:POWer:MODE LIST");
                    // Sent with a "DBM" suffix using invariant formatting, for example -10 becomes
                    // ":SOURce:POWer:STARt -10DBM".
                    WriteBufferError2 = common.WriteDevice(":SOURce:POWer:STARt " + 
                                                                value.ToString(CultureInfo.InvariantCulture)+writeUnitPowerValue);
                    int returnVal = 0;
                    int returnValDecimal1 = 0;
                    int returnValDecimal2 = 0;

                    // Bitwise operation to check the error status of individual functions and return total value.
                    if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                    if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;

                    returnVal = returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                                 returnValDecimal1 * (Int32)Math.Pow(2, 0);
                }
            }


            /// <summary>
            /// Power amplitude anchor point(End) of Step sweep mode
            /// </summary>
            public override double StepSweepEndPowerDBm
            {
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    double returnVal = 0;
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query Ending Power of Step Sweep mode in dBm."));
                    // Same handling as the start-power getter: a reply such as "-5" is returned as
                    // -5 dBm, and a failed read returns the Errors value.
                    ReadBufferError1 = common.ReadDevice(":SOURce:POWer:STOP?", ref returnBuffer);
                    if (ReadBufferError1 == Errors.NO_ERRORS)
                    {
                        returnVal = Convert.ToDouble(returnBuffer, CultureInfo.InvariantCulture);
                        return returnVal;
                    }
                    else return Convert.ToDouble(ReadBufferError1);

                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    Errors WriteBufferError2 = Errors.NO_ERRORS;
                    
                    string writeUnitPowerValue = "DBM";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Ending Power Point"));

                    // The power mode is forced to LIST before the stop power is written, as in the
                    // start-power setter.
                    WriteBufferError1 = common.WriteDevice(":SOURce:POWer:MODE LIST");
                    // For example, 0 becomes ":SOURce:POWer:STOP 0DBM".
                    WriteBufferError2 = common.WriteDevice(":SOURce:POWer:STOP " + 
                                                            value.ToString(CultureInfo.InvariantCulture) + 
                                                            writeUnitPowerValue);

                    int returnVal = 0;
                    int returnValDecimal1 = 0;
                    int returnValDecimal2 = 0;

                    // Bitwise operation to check the error status of individual functions and return total value.
                    if (WriteBufferError1 != Errors.NO_ERRORS) returnValDecimal1 = 1;
                    if (WriteBufferError2 != Errors.NO_ERRORS) returnValDecimal2 = 1;

                    returnVal = returnValDecimal2 * (Int32)Math.Pow(2, 1) +
                                 returnValDecimal1 * (Int32)Math.Pow(2, 0);
                }
            }

            /// <summary>
            /// Sweep dwell time between 2 consecutive points of Step sweep mode
            /// </summary>
            public override double StepSweepDwellTimeSec
            {
                get
                {
                    
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    double returnVal = 0;
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query dwell time in seconds between 2 consecutive points."));
                    // Dwell is read in seconds and returned unscaled; a failed read returns the
                    // Errors value as a double.
                    ReadBufferError1 = common.ReadDevice(":SOURce:SWEep:DWELl?", ref returnBuffer);
                    if (ReadBufferError1 == Errors.NO_ERRORS)
                    {
                        returnVal = Convert.ToDouble(returnBuffer, CultureInfo.InvariantCulture);
                        return returnVal;
                    }
                    else return Convert.ToDouble(ReadBufferError1);
                }

                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;

                    string writeDwellSec = "SEC";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set dwell time in seconds"));
                    // Sent with a "SEC" suffix, for example 0.002 becomes ":SOURce:SWEep:DWELl
                    // 0.002SEC".
                    WriteBufferError1 = common.WriteDevice(":SOURce:SWEep:DWELl " + 
                                                            value.ToString(CultureInfo.InvariantCulture)+writeDwellSec);
                }
            }

            /// <summary>
            /// Sweep through a continuous range between a set of start and stop points in any direction (up or down)
            /// </summary>
            public override PsgRfSrcSweepDirection StepSweepDirection
            {
                //Query status of sweep direction, and replace it to corresponding enums.
                get
                {
                    Errors ReadBufferError1 = Errors.NO_ERRORS;
                    string returnBuffer = "";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query status of sweep direction in Step Sweep mode (up/down)"));
                    // The read status is ignored; only the reply text decides the result.
                    ReadBufferError1 = common.ReadDevice(":LIST:DIR?", ref returnBuffer);
                    // UP is tested before DOWN, and the test is a substring match, so any reply
                    // containing "UP" yields UP; a reply with neither gives the -1 cast.
                    if (returnBuffer.Contains("UP"))
                    {
                        return PsgRfSrcSweepDirection.UP;
                    }
                    else if (returnBuffer.Contains("DOWN"))
                    {
                        return PsgRfSrcSweepDirection.DOWN;
                    }
                    else
                    {
                        return (PsgRfSrcSweepDirection)(-1);
                    }

                }

                //Set Sweep Direction with enums from querry results.       
                set
                {
                    Errors WriteBufferError1 = Errors.NO_ERRORS;
                    string strWriteSweepDirection = "UP";

                    // Only DOWN sends "DOWN"; UP and every other value send "UP", so this setter
                    // can select only those two directions.
                    switch (value)
                    {
                        case PsgRfSrcSweepDirection.DOWN: strWriteSweepDirection = "DOWN"; break;
                        default: break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Direction to Up/Down"));
                    //@[:SOURce]:LIST:DIRection UP|DOWN|AUTO|MANual
                    WriteBufferError1 = common.WriteDevice(":LIST:DIR "+strWriteSweepDirection);

                }
            }
        }
    }
}
