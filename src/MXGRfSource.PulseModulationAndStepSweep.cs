/*
 * Configures pulse modulation and step/list sweep settings on an RF source by sending SCPI-style
 * command strings through the common library's WriteDevice and ReadDevice calls. The
 * pulse-modulation class turns its arguments into a fixed sequence of writes: state first, then
 * the internal source, then the timing values. It folds each write's error into one bit of an
 * integer result. The step-sweep class exposes properties whose getters query the device and map
 * the reply text to an enum or a number, and whose setters format the value and write it. That
 * class gets its library only through Initialize, which must run before any property is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using MfgUtils = Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;

namespace Agilent.Etms.Drivers
{
    public partial class MXGRfSource : StandAloneVisaInstrumentBase, IMXGRfSource
    {
        public partial class MxgRfSrcPulseModulation_xx : MxgRfSrcPulseModulation
        {
            /// <summary>
            /// Issues four writes in a fixed order: pulse state, internal source set to gated,
            /// period, then width. No write depends on an earlier one succeeding, so all four are
            /// attempted even after a failure. The result is a bitmask of which writes failed, with
            /// 0 meaning all succeeded.
            /// </summary>
            public override int ConfigureGatedPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec)
            {

                // Each error slot is tied to one write below and later becomes one bit of the
                // result: Error1 is bit 0 and Error4 is bit 3.
                Errors Error1 = Errors.NO_ERROR;
                Errors Error2 = Errors.NO_ERROR;
                Errors Error3 = Errors.NO_ERROR;
                Errors Error4 = Errors.NO_ERROR;

                string PulseState_Str = "ON";
                // Only PULSE_ON and PULSE_OFF are matched. Any other enum value keeps the initial
                // "ON", so an unexpected state turns pulse modulation on rather than off.
                switch (PulseState)
                {
                    case MxgRfSrcPulseState.PULSE_ON:
                        PulseState_Str = "ON";
                        break;

                    case MxgRfSrcPulseState.PULSE_OFF:
                        PulseState_Str = "OFF";
                        break;
                }
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Pulse Modulation"));
                // The state is written on its own, before the source and timing. Asking for OFF
                // still sends the gated source, period and width, so the timing is stored on the
                // device even while pulsing is off.
                Error1 = common.WriteDevice(":PULM:STAT " + PulseState_Str);

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Source to Internal:Gated Pulse"));
                Error2 = common.WriteDevice(":PULM:SOUR:INT GATE");

                // The seconds value is sent unscaled. The default double format can produce
                // exponent notation, for example 1e-6 becomes ":PULM:INT:PER 1E-06s".
                double PulsePeriod = PulsePeriodSec;
                string PulsePeriod_Str = "s";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Period"));
                // The value is written with the invariant culture and a literal "s" suffix.
                Error3 = common.WriteDevice(":PULM:INT:PER " + PulsePeriod.ToString(CultureInfo.InvariantCulture) + PulsePeriod_Str);

                double PulseWidth = PulseWidthSec;
                string PulseWidth_Str = "s";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                // The width goes out the same way as the period, unscaled seconds with an "s"
                // suffix. For example 0.0005 becomes ":PULM:INT:PWID 0.0005s".
                Error4 = common.WriteDevice(":PULM:INT:PWID " + PulseWidth.ToString(CultureInfo.InvariantCulture) + PulseWidth_Str);

                int returnVal = 0;
                
                int a1 = 0;
                int b1 = 0;
                int c1 = 0;
                int d1 = 0;

                // Each flag is 1 only when its write reported anything other than NO_ERROR. A flag
                // is never set by the value of another error.
                if (Error1 != Errors.NO_ERROR)
                    a1 = 1;

                if (Error2 != Errors.NO_ERROR)
                    b1 = 1;

                if (Error3 != Errors.NO_ERROR)
                    c1 = 1;

                if (Error4 != Errors.NO_ERROR)
                    d1 = 1;

                // The result packs the flags as bits: the state write is 1, the source write 2,
                // the period 4 and the width 8. For example, if the state and period writes fail,
                // the result is 1 + 4 = 5. If all four fail it is 15. Math.Pow returns exact
                // doubles for these small powers, so the int casts lose nothing.
                returnVal = ((d1 * (int)Math.Pow(2, 3)) + (c1 * (int)Math.Pow(2, 2)) + (b1 * (int)Math.Pow(2, 1)) + (a1 * (int)Math.Pow(2, 0)));

                return returnVal;
            }



            /// <summary>
            /// Issues three writes in order: pulse state, internal source set to square, then the
            /// pulse rate in hertz. Each is attempted regardless of earlier failures, and the
            /// result is a three-bit failure mask from 0 to 7.
            /// </summary>
            public override int ConfigureSquarePulse(MxgRfSrcPulseState PulseState, double PulseRateHz)
            {
                Errors Error1 = Errors.NO_ERROR;
                Errors Error2 = Errors.NO_ERROR;
                Errors Error3 = Errors.NO_ERROR;

                // As in the gated case, any state other than PULSE_ON or PULSE_OFF leaves "ON" in
                // place.
                string PulseState_Str = "ON";
                switch (PulseState)
                {
                    case MxgRfSrcPulseState.PULSE_ON:
                        PulseState_Str = "ON";
                        break;

                    case MxgRfSrcPulseState.PULSE_OFF:
                        PulseState_Str = "OFF";
                        break;
                }
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Pulse Modulation"));
                 Error1 = common.WriteDevice(":PULM:STAT " + PulseState_Str);

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Source to Internal:Square Pulse"));
                 Error2 = common.WriteDevice(":PULM:SOUR:INT SQU");

                double PulseRate = PulseRateHz;
                string PulseRate_Str = "Hz";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Rate"));
                 // The rate is written in hertz with an "Hz" suffix and invariant formatting, so
                 // 1000.5 becomes ":PULM:INT:FREQ 1000.5Hz" whatever the thread culture.
                 Error3 = common.WriteDevice(":PULM:INT:FREQ " + PulseRate.ToString(CultureInfo.InvariantCulture) + PulseRate_Str);

                int returnVal = 0;
                
                int a1 = 0;
                int b1 = 0;
                int c1 = 0;

                if (Error1 != Errors.NO_ERROR)
                    a1 = 1;

                if (Error2 != Errors.NO_ERROR)
                    b1 = 1;

                if (Error3 != Errors.NO_ERROR)
                    c1 = 1;

                // Bit 0 is the state write, bit 1 the source write and bit 2 the rate write. A
                // failure of the rate write alone returns 4, and a failure of the source and rate
                // writes returns 6.
                returnVal = ((c1 * (int)Math.Pow(2, 2)) + (b1 * (int)Math.Pow(2, 1)) + (a1 * (int)Math.Pow(2, 0)));

                return returnVal;
            }



            /// <summary>
            /// Issues five writes in order: pulse state, internal source set to triggered, delay,
            /// period, then width. Note that the delay goes out before period and width here,
            /// unlike the gated method's ordering. Each write is attempted regardless of earlier
            /// failures, and the result is a five-bit failure mask from 0 to 31.
            /// </summary>
            public override int ConfigureTriggeredPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec)                    
            {
                Errors Error1 = Errors.NO_ERROR;
                Errors Error2 = Errors.NO_ERROR;
                Errors Error3 = Errors.NO_ERROR;
                Errors Error4 = Errors.NO_ERROR;
                Errors Error5 = Errors.NO_ERROR;

                // Any state other than the two matched values keeps the default "ON", the same as
                // in the other pulse methods.
                string PulseState_Str = "ON";
                switch (PulseState)
                {
                    case MxgRfSrcPulseState.PULSE_ON:
                        PulseState_Str = "ON";
                        break;

                    case MxgRfSrcPulseState.PULSE_OFF:
                        PulseState_Str = "OFF";
                        break;
                }
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Pulse Modulation"));
                 Error1 = common.WriteDevice(":PULM:STAT " + PulseState_Str);

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Source to Internal:Triggered Pulse"));
                 Error2 = common.WriteDevice(":PULM:SOUR:INT TRIG");

                double PulseDelay = PulseDelaySec;
                string PulseDelay_Str = "s";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Delay"));
                 // The delay is sent in unscaled seconds with an "s" suffix. For example 2e-6
                 // becomes ":PULM:INT:DEL 2E-06s".
                 Error3 = common.WriteDevice(":PULM:INT:DEL " + PulseDelay.ToString(CultureInfo.InvariantCulture) + PulseDelay_Str);

                double PulsePeriod = PulsePeriodSec;
                string PulsePeriod_Str = "s";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Pulse Period"));
                 Error4 = common.WriteDevice(":PULM:INT:PER " + PulsePeriod.ToString(CultureInfo.InvariantCulture) + PulsePeriod_Str);

                double PulseWidth = PulseWidthSec;
                string PulseWidth_Str = "s";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                 Error5 = common.WriteDevice(":PULM:INT:PWID " + PulseWidth.ToString(CultureInfo.InvariantCulture) + PulseWidth_Str);

                int returnVal = 0;
                
                int a1 = 0;
                int b1 = 0;
                int c1 = 0;
                int d1 = 0;
                int e1 = 0;

                // Error1 through Error5 feed bits 0 through 4 in the same order the writes were
                // issued.
                if (Error1 != Errors.NO_ERROR)
                    a1 = 1;

                if (Error2 != Errors.NO_ERROR)
                    b1 = 1;

                if (Error3 != Errors.NO_ERROR)
                    c1 = 1;

                if (Error4 != Errors.NO_ERROR)
                    d1 = 1;

                if (Error5 != Errors.NO_ERROR)
                    e1 = 1;

                // Because the delay is the third write, its failure is worth 4, while the period
                // is 8 and the width 16, which differs from the gated mask. For example, failures
                // of the state and width writes give 1 + 16 = 17.
                returnVal = ((e1 * (int)Math.Pow(2, 4)) + (d1 * (int)Math.Pow(2, 3)) + (c1 * (int)Math.Pow(2, 2)) + (b1 * (int)Math.Pow(2, 1)) + (a1 * (int)Math.Pow(2, 0)));

                return returnVal;
            }

            internal int totalBits = 15;
        }

        public partial class MxgRfSrcStepSweep_xx : MxgRfSrcStepSweep
        {
            internal IMXGRfSource BaseClass;
            

            /// <summary>
            /// This is assigned only in Initialize. Every getter and setter in this class calls
            /// through it, so using any property before Initialize throws NullReferenceException.
            /// </summary>
            private CommonLibrary_xx common;

            internal IDirectIO DIO;



            /// <summary>
            /// Stores the references the properties use. It does no device I/O itself, and calling
            /// it again replaces the earlier references.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            /// <summary>
            /// Maps the device's continuous-initiate setting to single or continuous repeat. A
            /// reply of 0 means single and 1 means continuous.
            /// </summary>
            public override MxgRfSrcSweepRepeat StepSweepRepeat
            {

                get
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    string strQueryResponse = "";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query status of Sweep Repeat mode (Single/Continuous)"));
                    // The returned error code is not examined. The mapping below works only from
                    // the reply text.
                    sErrorObj1 = common.ReadDevice(":INITiate:CONTinuous:ALL?", ref strQueryResponse);

                    // The match is a substring test, and "0" is tested before "1". For example, a
                    // reply of "1" with no zero in it yields SWEEP_CONTINUOUS.
                    if (strQueryResponse.Contains("0"))
                    {
                        strQueryResponse = "SINGLE";
                        return ((MxgRfSrcSweepRepeat)MxgRfSrcSweepRepeat.SWEEP_SINGLE);
                    }
                    else if (strQueryResponse.Contains("1"))
                    {
                        strQueryResponse = "CONTINUOUS";
                        return MxgRfSrcSweepRepeat.SWEEP_CONTINUOUS;
                    }
                    else
                    {
                        // A reply containing neither digit, including an empty one, yields -1 cast
                        // to the enum. The other enum getters in this class use the same value for
                        // an unrecognized reply.
                        return (MxgRfSrcSweepRepeat)(-1);
                    }
                }
                set
                {

                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strSetValue = "ON";
                    // SWEEP_SINGLE maps to OFF and SWEEP_CONTINUOUS to ON. Any other value keeps
                    // the default "ON", which selects continuous.
                    switch (value)
                    {
                        case MxgRfSrcSweepRepeat.SWEEP_SINGLE:
                            strSetValue = "OFF";
                            break;
                        case MxgRfSrcSweepRepeat.SWEEP_CONTINUOUS:
                            strSetValue = "ON";
                            break;
                    }

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                    // One command sets the continuous state for all initiate systems at once, via
                    // the ALL node.
                    sErrorObj1 = common.WriteDevice(":INITiate:CONTinuous:ALL " + strSetValue);
                }
            }

            /// <summary>
            /// Reads and writes whether the sweep runs as a step sweep or a list sweep.
            /// </summary>
            public override MxgRfSrcSweepType StepSweepType
            {
                get
                {

                    Errors sErrorObj1 = Errors.NO_ERROR;
                    string strQueryResponse = "LIST";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query status of Sweep Type mode (List/Step)"));
                    sErrorObj1 = common.ReadDevice(":SOURce:LIST:TYPE?", ref strQueryResponse);

                    // "STEP" is tested before "LIST" as a substring. A reply matching neither
                    // yields -1 cast to MxgRfSrcSweepType.
                    if (strQueryResponse.Contains("STEP"))
                        return MxgRfSrcSweepType.STEP;
                    else if (strQueryResponse.Contains("LIST"))
                        return MxgRfSrcSweepType.LIST;
                    else
                        return (MxgRfSrcSweepType)(-1);

                }
                set
                {

                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strSetValue = "STEP";
                    // Only STEP and LIST are matched, so any other value is sent as "STEP".
                    switch (value)
                    {
                        case MxgRfSrcSweepType.STEP:
                            strSetValue = "STEP";
                            break;
                        case MxgRfSrcSweepType.LIST:
                            strSetValue = "LIST";
                            break;
                    }

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Sweep Type to Step/List mode"));
                    sErrorObj1 = common.WriteDevice(":SOURce:LIST:TYPE " + strSetValue);
                }
            }
            /// <summary>
            /// Reads and writes the number of sweep points as a plain integer.
            /// </summary>
            public override int StepSweepNumPoints
            {
                get
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strQueryResponse = "";
                    int returnVal = 0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query for number of Step Sweep points defined"));
                    sErrorObj1 = common.ReadDevice(":SOURce:SWEep:POINts?", ref strQueryResponse);
                    // The reply is parsed whatever the read's error code, using the current
                    // culture. For example "101" gives 101, while a non-numeric or empty reply
                    // makes Convert.ToInt32 throw FormatException.
                    returnVal = Convert.ToInt32(strQueryResponse);

                    return returnVal;
                }
                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set number of Step Sweep points"));
                    // An int has no decimal separator, so the culture-sensitive ToString is
                    // enough. For example 201 becomes ":SOURce:SWEep:POINts 201".
                    sErrorObj1 = common.WriteDevice(":SOURce:SWEep:POINts " + value.ToString());
                }
            }
            /// <summary>
            /// This property has only a getter. It reports the trigger that advances the sweep from
            /// one point to the next.
            /// </summary>
            public override MxgRfSrcTriggerSource GetPointTriggerSource
            {
                get
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    string strQueryResponse = "";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query for type of Point Trigger source"));
                    sErrorObj1 = common.ReadDevice(":SOURce:LIST:TRIGger:SOURce?", ref strQueryResponse);

                    // The reply must equal one of the four short forms exactly, with the same case
                    // and no extra characters. Anything else, such as a long form or trailing
                    // whitespace, yields -1 cast to the enum.
                    switch (strQueryResponse)
                    {
                        case "IMM":
                            return MxgRfSrcTriggerSource.IMM;                         
                        case "KEY":
                            return MxgRfSrcTriggerSource.KEY;                            
                        case "BUS":
                            return MxgRfSrcTriggerSource.BUS;                            
                        case "EXT":
                            return MxgRfSrcTriggerSource.EXT;                            
                        default:
                            return (MxgRfSrcTriggerSource)(-1);                            
                    };

                }
            }
            /// <summary>
            /// Same mapping as the point trigger, but this one queries the sweep trigger source
            /// rather than the list trigger source.
            /// </summary>
            public override MxgRfSrcTriggerSource GetSweepTriggerSource
            {
                get
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    string strQueryResponse = "";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query for type of Sweep Trigger source"));
                    sErrorObj1 = common.ReadDevice(":TRIG:SOUR?", ref strQueryResponse);

                    // The rule is the same exact, case-sensitive match. Any unmatched reply gives
                    // -1.
                    switch (strQueryResponse)
                    {
                        case "IMM":
                            return MxgRfSrcTriggerSource.IMM;                            
                        case "KEY":
                            return MxgRfSrcTriggerSource.KEY;                            
                        case "BUS":
                            return MxgRfSrcTriggerSource.BUS;                            
                        case "EXT":
                            return MxgRfSrcTriggerSource.EXT;                            
                        default:
                            return (MxgRfSrcTriggerSource)(-1);                            
                    };

                }
            }

            /// <summary>
            /// The device reports frequency in hertz, and this property converts it to megahertz on
            /// read and writes it with a MHZ suffix.
            /// </summary>
            public override double StepSweepStartFreqMHz
            {
                #region "GET"
                get
                {
                    string strQueryResponse = "";
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    double returnVal = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query Starting Frequency of Step Sweep mode in MHz."));
                    sErrorObj1 = common.ReadDevice(":SOURce:FREQuency:STARt?", ref strQueryResponse);

                    // The reply is parsed only when the read reported NO_ERROR, so text from a
                    // failed read is never converted.
                    if (sErrorObj1 == Errors.NO_ERROR)
                    {
                        // The reply is parsed with the invariant culture and divided by one
                        // million. For example "1.5E+09" becomes 1500 MHz.
                        returnVal = (Convert.ToDouble(strQueryResponse, CultureInfo.InvariantCulture) / 1000000.0);

                        return returnVal;
                    }
                    else
                    {
                        // On a failed read, the numeric value of the error code is returned in
                        // place of a frequency, converted through the enum's IConvertible
                        // implementation.
                        return (Convert.ToDouble(sErrorObj1));
                    }
                }
                #endregion

                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    Errors sErrorObj2 = Errors.NO_ERROR;

                    string strUnits = "MHZ";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Starting Frequency Point"));

                    // The frequency mode is switched to LIST before the start value is written.
                    // Each set of this property resends that mode command. Both writes are
                    // attempted even if the first fails.
                    sErrorObj1 = common.WriteDevice(":SOURce:FREQuency:MODE LIST"); 

                    // The value is sent already in megahertz with a "MHZ" suffix and invariant
                    // formatting. For example 1500.25 becomes ":SOURce:FREQuency:STARt
                    // 1500.25MHZ".
                    sErrorObj2 = common.WriteDevice(":SOURce:FREQuency:STARt " + value.ToString(CultureInfo.InvariantCulture) + strUnits); 

                    int returnVal = 0;

                    int b1 = 0;
                    int c1 = 0;

                    if (sErrorObj1 != Errors.NO_ERROR)
                        b1 = 1;

                    if (sErrorObj2 != Errors.NO_ERROR)
                        c1 = 1;

                    returnVal = ((c1 * (int)Math.Pow(2, 1)) + (b1 * (int)Math.Pow(2, 0)));
                }
            }
            /// <summary>
            /// This is the stop-frequency counterpart of the start property. It uses the same
            /// hertz-to-megahertz scaling and the same MHZ suffix on write.
            /// </summary>
            public override double StepSweepEndFreqMHz
            {
                #region "Get"
                get
                {

                    string strQueryResponse = "";
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    double returnVal = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query Ending Frequency of Step Sweep mode in MHz."));
                    sErrorObj1 = common.ReadDevice(":SOURce:FREQuency:STOP?", ref strQueryResponse);

                    if (sErrorObj1 == Errors.NO_ERROR)
                    {
                        // The reply is scaled the same way as for the start frequency. For example
                        // "6E+09" becomes 6000 MHz.
                        returnVal = (Convert.ToDouble(strQueryResponse, CultureInfo.InvariantCulture) / 1000000.0);

                        return returnVal;
                    }
                    else
                    {
                        // A failed read returns the error code's numeric value rather than a
                        // frequency, as the start getter does.
                        return (Convert.ToDouble(sErrorObj1));
                    }
                }
                #endregion

                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    Errors sErrorObj2 = Errors.NO_ERROR;

                    string strUnits = "MHZ";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Ending Frequency Point"));

                    // As with the start setter, the frequency mode is set to LIST before the stop
                    // value is written.
                    sErrorObj1 = common.WriteDevice(":SOURce:FREQuency:MODE LIST"); 

                    // For example 6000 becomes ":SOURce:FREQuency:STOP 6000MHZ".
                    sErrorObj2 = common.WriteDevice(":SOURce:FREQuency:STOP " + value.ToString(CultureInfo.InvariantCulture) + strUnits);

                    int returnVal = 0;

                    int b1 = 0;
                    int c1 = 0;

                    if (sErrorObj1 != Errors.NO_ERROR)
                        b1 = 1;

                    if (sErrorObj2 != Errors.NO_ERROR)
                        c1 = 1;

                    returnVal = ((c1 * (int)Math.Pow(2, 1)) + (b1 * (int)Math.Pow(2, 0)));
                }
            }
            /// <summary>
            /// Power is exchanged in dBm with no scaling in either direction.
            /// </summary>
            public override double StepSweepStartPowerDBm
            {
                get
                {
                    string strQueryResponse = "";
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    double returnVal = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query Starting Power of Step Sweep mode in dBm."));
                    sErrorObj1 = common.ReadDevice(":SOURce:POWer:STARt?", ref strQueryResponse);

                    if (sErrorObj1 == Errors.NO_ERROR)
                    {
                        // The reply is parsed as dBm with the invariant culture and no scaling.
                        // For example "-1.0E+01" becomes -10.
                        returnVal = (Convert.ToDouble(strQueryResponse, CultureInfo.InvariantCulture));

                        return returnVal;
                    }
                    else
                    {
                        // A failed read returns the error code's numeric value in place of a power
                        // level.
                        return (Convert.ToDouble(sErrorObj1));
                    }
                }
                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    Errors sErrorObj2 = Errors.NO_ERROR;

                    string strUnits = "DBM";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Starting Power Point"));

                    // The power mode is switched to LIST before the start level is written. Both
                    // writes are attempted in that order.
                    sErrorObj1 = common.WriteDevice(":SOURce:POWer:MODE LIST"); 

                    // For example -10.5 becomes ":SOURce:POWer:STARt -10.5DBM".
                    sErrorObj2 = common.WriteDevice(":SOURce:POWer:STARt " + value.ToString(CultureInfo.InvariantCulture) + strUnits);

                    int returnVal = 0;

                    int b1 = 0;
                    int c1 = 0;

                    if (sErrorObj1 != Errors.NO_ERROR)
                        b1 = 1;

                    if (sErrorObj2 != Errors.NO_ERROR)
                        c1 = 1;

                    returnVal = ((c1 * (int)Math.Pow(2, 1)) + (b1 * (int)Math.Pow(2, 0)));
                }
            }
            /// <summary>
            /// This is the stop-power counterpart of the start property, with the same dBm handling
            /// and the same LIST mode write before the value.
            /// </summary>
            public override double StepSweepEndPowerDBm
            {
                get
                {
                    string strQueryResponse = "";
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    double returnVal = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query Ending Power of Step Sweep mode in dBm."));
                    sErrorObj1 = common.ReadDevice(":SOURce:POWer:STOP?", ref strQueryResponse);

                    if (sErrorObj1 == Errors.NO_ERROR)
                    {
                        // The parse is the same as for the start level: invariant culture, no
                        // scaling.
                        returnVal = (Convert.ToDouble(strQueryResponse, CultureInfo.InvariantCulture));

                        return returnVal;
                    }
                    else
                    {
                        return (Convert.ToDouble(sErrorObj1));
                    }
                }
                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    Errors sErrorObj2 = Errors.NO_ERROR;

                    string strUnits = "DBM";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set Ending Power Point"));

                    sErrorObj1 = common.WriteDevice(":SOURce:POWer:MODE LIST"); 

                    // For example 5 becomes ":SOURce:POWer:STOP 5DBM".
                    sErrorObj2 = common.WriteDevice(":SOURce:POWer:STOP " + value.ToString(CultureInfo.InvariantCulture) + strUnits);

                    int returnVal = 0;

                    int b1 = 0;
                    int c1 = 0;

                    if (sErrorObj1 != Errors.NO_ERROR)
                        b1 = 1;

                    if (sErrorObj2 != Errors.NO_ERROR)
                        c1 = 1;

                    returnVal = ((c1 * (int)Math.Pow(2, 1)) + (b1 * (int)Math.Pow(2, 0)));
                }
            }
            /// <summary>
            /// Reads and writes the time spent at each sweep point, in seconds and unscaled.
            /// </summary>
            public override double StepSweepDwellTimeSec
            {
                get
                {
                    string strQueryResponse = "";
                    Errors sErrorObj1 = Errors.NO_ERROR;
                    double returnVal = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query dwell time in seconds between 2 consecutive points."));
                    sErrorObj1 = common.ReadDevice(":SOURce:SWEep:DWELl?", ref strQueryResponse);

                    if (sErrorObj1 == Errors.NO_ERROR)
                    {
                        // The reply is read as seconds with the invariant culture. For example
                        // "0.002" gives 0.002.
                        returnVal = (Convert.ToDouble(strQueryResponse, CultureInfo.InvariantCulture));

                        return returnVal;
                    }
                    else
                    {
                        // As in the other numeric getters, a failed read returns the error code's
                        // numeric value.
                        return (Convert.ToDouble(sErrorObj1));
                    }
                }
                // Unlike the frequency and power setters, this setter sends no mode command before
                // the value, only the dwell write.
                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strUnits = "SEC";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set dwell time in seconds"));
                    // The value is sent with a "SEC" suffix and is formatted with the invariant
                    // culture, as the other numeric setters are.
                    sErrorObj1 = common.WriteDevice(":SOURce:SWEep:DWELl " + value.ToString(CultureInfo.InvariantCulture) + strUnits);
                }
            }
            /// <summary>
            /// Reads and writes whether the sweep steps upward or downward through its points.
            /// </summary>
            public override MxgRfSrcSweepDirection StepSweepDirection
            {
                get
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strQueryResponse = "";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Query status of sweep direction in Step Sweep mode (up/down)"));
                    // The error code is not examined, and the direction is taken from the reply
                    // text alone.
                    sErrorObj1 = common.ReadDevice(":LIST:DIR?", ref strQueryResponse);

                    // "UP" is tested first as a substring. "DOWN" does not contain "UP", so the
                    // order of the two tests does not change the result for either expected reply.
                    if (strQueryResponse.Contains("UP"))
                    {                       
                        return MxgRfSrcSweepDirection.SWEEP_DIRECTION_UP;
                    }
                    else if (strQueryResponse.Contains("DOWN"))
                    {                        
                        return MxgRfSrcSweepDirection.SWEEP_DIRECTION_DOWN;
                    }
                    else
                    {
                        // A reply containing neither word yields -1 cast to
                        // MxgRfSrcSweepDirection.
                        return (MxgRfSrcSweepDirection)(-1);
                    }
                }
                set
                {
                    Errors sErrorObj1 = Errors.NO_ERROR;

                    string strSetValue = "UP";
                    // Only the two named directions are matched, so any other value is sent as
                    // "UP".
                    switch (value)
                    {
                        case MxgRfSrcSweepDirection.SWEEP_DIRECTION_UP:
                            strSetValue = "UP";
                            break;

                        case MxgRfSrcSweepDirection.SWEEP_DIRECTION_DOWN:
                            strSetValue = "DOWN";
                            break;
                    }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.DEBUG_LEVEL_DETAILED, common.createLogMessage("Set state of Sweep Direction to Up/Down"));
                    // For example, SWEEP_DIRECTION_DOWN sends ":LIST:DIR DOWN".
                    sErrorObj1 = common.WriteDevice(":LIST:DIR " + strSetValue);
                }
            }
        }
    }
}
