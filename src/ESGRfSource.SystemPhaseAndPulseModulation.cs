/*
 * Controls an RF signal source's system settings, phase modulation and pulse modulation by sending
 * SCPI text commands and parsing the text replies. Every member goes through a shared `common`
 * helper: setters build a command string and pass it to `WriteDevice`, and getters send a query to
 * `ReadDevice` and map the reply onto an enum or a double. The phase and pulse classes get that
 * helper, a direct I/O handle and their host from `Initialize`, which must run before any other
 * member is used. Both `Configure` methods send a fixed sequence of writes and fold some of the
 * write results into a small bit mask.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MfgUtils = Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;

namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public partial class EsgRfSrcSystem_xx : EsgRfSrcSystem
        {
            internal int totalBits = 15;

            /// <summary>
            /// Reads and sets the state of the internal digital IQ modulator through
            /// `:SOURce:DM:STATe`.
            /// </summary>
            public override EsgRfSrcOnOff IQOnOff
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Get status of Internal digital IQ modulator"));
                    localError = common.ReadDevice(":SOURce:DM:STATe?", ref data);
                    // The reply is matched by substring, with "0" tested before "1", so a reply
                    // containing a zero is read as Off even if it also contains a one. A reply
                    // with neither digit, such as an empty string, gives Error.
                    if (data.Contains("0")) return EsgRfSrcOnOff.Off;
                    else if (data.Contains("1")) return EsgRfSrcOnOff.On;
                    return EsgRfSrcOnOff.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Any value other than Off, including Error, sends "ON".
                    string setData = "ON";
                    EsgRfSrcOnOff status = value;
                    if (status == EsgRfSrcOnOff.Off)
                        setData = "OFF";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Internal IQ modulator state"));
                    // The result of the write is kept in `localError` but never reported to the
                    // caller, so a failed write is silent.
                    localError = common.WriteDevice(":SOURce:DM:STATe " + setData);
                }
            }

            public override void SetFrequencyMHz(double frequency)
            {
                Errors localError = Errors.NoError;
                string unit = "MHz";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set RF Source Frequency"));
                // The value is formatted with the invariant culture, so the decimal separator is
                // always a period. The unit suffix is appended
                // directly with no space, e.g. 1000.5 becomes "1000.5MHz".
                localError = common.WriteDevice(":SOURce:FREQuency:CW " + frequency.ToString(CultureInfo.InvariantCulture) + unit);
            }

            /// <summary>
            /// Returns the instrument's reply exactly as read, without parsing or trimming. It is
            /// "" if nothing is written into `result`.
            /// </summary>
            public override string GetFrequency()
            {
                Errors localError = Errors.NoError;
                string result = "";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Get RF Source Center Frequency"));
                localError = common.ReadDevice(":SOURce:FREQuency:CW?", ref result);
                return result;
            }

            public override void SetPowerdBm(double power)
            {
                Errors localError = Errors.NoError;
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set RF Source power level"));
                // The power is sent in dBm with the unit appended, e.g. -10 becomes "-10DBM"; the
                // same invariant culture formatting applies.
                localError = common.WriteDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude " + power.ToString(CultureInfo.InvariantCulture) + "DBM");
            }

            /// <summary>
            /// Like `GetFrequency`, this hands back the raw reply text; callers that need a number
            /// must parse it with the invariant culture.
            /// </summary>
            public override string GetPower()
            {
                Errors localError = Errors.NoError;
                string result = "";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Get RF Souce power level"));
                localError = common.ReadDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude?", ref result);
                return result;
            }

            /// <summary>
            /// Sends the IEEE 488.2 `*IDN?` common query and returns the reply text unchanged.
            /// </summary>
            public override string Identity
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string result = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Identity"));
                    localError = common.ReadDevice("*IDN?", ref result);
                    return result;

                }
            }

            /// <summary>
            /// Returns the raw reply to the option-list query; splitting it into separate options
            /// is left to the caller.
            /// </summary>
            public override string GetOptions
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string result = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Option List"));
                    localError = common.ReadDevice("DIAG:INFO:OPT?", ref result);
                    return result;
                }
            }

            /// <summary>
            /// Runs the instrument self-test and turns the numeric reply into "PASS" or "FAIL".
            /// </summary>
            public override string SelfTest()
            {
                Errors localError = Errors.NoError;
                string result = "";
                // The current I/O timeout is saved before it is raised, because the self-test can
                // take much longer than an ordinary query. It is put back once the reply has
                // arrived.
                double timeout = DIO.TimeOutmSec;
                // 300000 ms is five minutes; the same figure is passed to the log call below.
                DIO.TimeOutmSec = 300000;
                common.LogInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Execute SelfTest and return pass/fail"), 300000);
                localError = common.ReadDevice("*TST?", ref result);
                // Only the exact reply "+0" counts as a pass. Any other text, including "0"
                // without the sign, a trailing newline or an empty reply, gives "FAIL".
                if (result == "+0")
                    result = "PASS";
                else
                    result = "FAIL";
                // Restores the timeout saved above so later queries use their normal limit again.
                DIO.TimeOutmSec = timeout;
                return result;
            }

            /// <summary>
            /// Returns the LAN IP address exactly as the instrument reports it, with no parsing.
            /// </summary>
            public override string GetIPAddress
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string result = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query RF Source for IP address"));
                    localError = common.ReadDevice(":SYSTem:COMMunicate:LAN:IP?", ref result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Wraps the phase-modulation (PM) subsystem. Each property is a single query or write, and
        /// `Configure` sets all five PM settings in one call.
        /// </summary>
        public class EsgRfSrcPhaseModulation_xx : EsgRfSrcPhaseModulation
        {
            /// <summary>
            /// The host instrument object, stored by `Initialize`.
            /// </summary>
            internal IESGRfSource BaseClass;
            /// <summary>
            /// The helper for every read, write and log call here. It stays null until `Initialize`
            /// runs, and any member used before then fails on its first call through it.
            /// </summary>
            CommonLibrary_xx common;
            internal IDirectIO DIO;
            internal int totalBits = 15;

            /// <summary>
            /// Stores the host, I/O handle and helper library. It must be called once before any
            /// other member of this class.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            /// <summary>
            /// Reads and sets whether PM is on. The reply is matched by substring, with "0" tested
            /// first.
            /// </summary>
            public override EsgRfSrcPMState PMOnOff
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of Phase Modulation for selected path"));
                    localError = common.ReadDevice(":PM:STAT?", ref data);
                    if (data.Contains("0")) return EsgRfSrcPMState.Off;
                    else if (data.Contains("1")) return EsgRfSrcPMState.On;
                    return EsgRfSrcPMState.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Any value other than Off sends "ON".
                    string setData = "ON";
                    EsgRfSrcPMState status = value;
                    if (status == EsgRfSrcPMState.Off)
                        setData = "OFF";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set state of Phase Modulation"));
                    localError = common.WriteDevice(":PM:STAT " + setData);
                }
            }

            public override EsgRfSrcPMSource PMSource
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of source of PM"));
                    localError = common.ReadDevice(":PM:SOUR?", ref data);

                    // "EXT" is tested before "INT". A reply that contains neither gives Error.
                    if (data.Contains("EXT")) return EsgRfSrcPMSource.External;
                    else if (data.Contains("INT")) return EsgRfSrcPMSource.Internal;
                    return EsgRfSrcPMSource.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Anything other than External, including Error, sends "INT".
                    string setData = "INT";
                    EsgRfSrcPMSource status = value;
                    if(status == EsgRfSrcPMSource.External)
                        setData = "EXT";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set source of Phase Modulation"));
                    localError = common.WriteDevice(":PM:SOUR " + setData);
                }
            }

            public override EsgRfSrcPMSelectBW PMSelectBandwidth
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of selected PM bandwidth"));
                    localError = common.ReadDevice(":PM:BWID?", ref data);

                    // "HIGH" is tested first and "NORM" second. For example, a reply "NORM" gives
                    // Normal, and an empty reply gives Error.
                    if (data.Contains("HIGH")) return EsgRfSrcPMSelectBW.High;
                    else if (data.Contains("NORM")) return EsgRfSrcPMSelectBW.Normal ;
                    return EsgRfSrcPMSelectBW.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Anything other than High sends "NORM".
                    string setData = "NORM";
                    EsgRfSrcPMSelectBW status = value;
                    if (status == EsgRfSrcPMSelectBW.High)
                        setData = "HIGH";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set selected bandwidht of Phase Modulation"));
                    localError = common.WriteDevice(":PM:BWID " + setData);
                }
            }

            /// <summary>
            /// The PM rate in Hz, read from and written to the internal modulation frequency.
            /// </summary>
            public override double PMRateHz
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query PM Rate in Hz."));
                    localError = common.ReadDevice(":PM:INT:FREQ?", ref data);
                    // The reply is parsed only when the read succeeded. Otherwise the caller gets
                    // the numeric value of the error code in place of a reading.
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "Hz";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set PM Frequency in Hz"));
                    // For example, setting 400 sends ":PM:INT:FREQ 400Hz".
                    localError = common.WriteDevice(":PM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// The PM deviation in radians. The getter follows the same parse-or-error-code rule as
            /// `PMRateHz`.
            /// </summary>
            public override double PMDeviationRad
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query deviation of PM in Radians."));
                    localError = common.ReadDevice(":PM:DEV?", ref data);
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "Rad";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set PM deviation in Radians"));
                    // For example, setting 0.5 sends ":PM:DEV 0.5Rad".
                    localError = common.WriteDevice(":PM:DEV " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// Writes PM state, source, bandwidth, rate and deviation in that order and returns a
            /// bit mask of failed writes. A zero return means none of the counted writes failed.
            /// </summary>
            public override int Configure(EsgRfSrcPMState PMState, EsgRfSrcPMSource PMSource, EsgRfSrcPMSelectBW PMSelectBW, double PMRateHz, double PMDeviationRad)
            {
                Errors Error_PMstate = Errors.NoError;
                Errors Error_PMSource = Errors.NoError;
                Errors Error_PMSelectBW = Errors.NoError;
                Errors Error_PMRate = Errors.NoError;
                Errors Error_PMDeviation = Errors.NoError;

                // These mappings match the individual property setters: Off gives OFF and anything
                // else gives ON, External gives EXT and anything else INT, and High gives HIGH and
                // anything else NORM.
                string setData = "ON";
                EsgRfSrcPMState status1 = PMState;
                if (status1 == EsgRfSrcPMState.Off)
                    setData = "OFF";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set state of Phase Modulation"));
                // There is no early exit, so every one of the five writes is attempted even when
                // an earlier one fails.
                Error_PMstate = common.WriteDevice(":PM:STAT " + setData);

                string status2 = "INT";
                EsgRfSrcPMSource status3 = PMSource;
                if (status3 == EsgRfSrcPMSource.External)
                    status2 = "EXT";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set source of Phase Modulation"));
                Error_PMSource = common.WriteDevice(":PM:SOUR " + status2);

                string status4 = "NORM";
                EsgRfSrcPMSelectBW status5 = PMSelectBW;
                if (status5 == EsgRfSrcPMSelectBW.High)
                    status4 = "HIGH";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set BW of Phase Modulation"));
                Error_PMSelectBW = common.WriteDevice(":PM:BWID " + status4);

                double data1 = PMRateHz;
                string unit = "Hz";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set PM Rate"));
                // For example, a rate of 1000 sends ":PM:INT:FREQ 1000Hz".
                Error_PMRate = common.WriteDevice(":PM:INT:FREQ " + data1.ToString(CultureInfo.InvariantCulture) + unit);

                double data2 = PMDeviationRad;
                string unit1 = "RAD";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Deviation of Phase Modulation"));
                // For example, a deviation of 0.5 sends ":PM:DEV 0.5RAD".
                Error_PMDeviation = common.WriteDevice(":PM:DEV " + data2.ToString(CultureInfo.InvariantCulture) + unit1);

                int retValue = 0;
                int r = 0;
                int b = 0;
                int g = 0;
                int p = 0;

                // Each flag is 1 when the matching write returned anything other than `NoError`.
                if (Error_PMstate != Errors.NoError) r = 1;
                if (Error_PMSource != Errors.NoError) b = 1;
                if (Error_PMSelectBW != Errors.NoError) g = 1;
                if (Error_PMRate != Errors.NoError) p = 1;

                // Bit 0 is state, bit 1 is source, bit 2 is bandwidth and bit 3 is rate. For
                // example, failed state and rate writes give 1 + 8 = 9, and a failed bandwidth
                // write alone gives 4.
                retValue = p * (int)Math.Pow(2, 3) + g * (int)Math.Pow(2, 2) + b * (int)Math.Pow(2, 1) + r * (int)Math.Pow(2, 0);
                return retValue;

            }
        }

        public partial class EsgRfSrcPulseModulation_xx : EsgRfSrcPulseModulation
        {
            /// <summary>
            /// The host instrument object, stored by `Initialize`.
            /// </summary>
            internal IESGRfSource BaseClass;
            /// <summary>
            /// The helper for all device reads, writes and logging in this class. It stays null
            /// until `Initialize` assigns it.
            /// </summary>
            CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Stores the host, I/O handle and helper library. It must be called once before any
            /// pulse-modulation member is used.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            /// <summary>
            /// Reads and sets whether pulse modulation is on through `:PULM:STAT`.
            /// </summary>
            public override EsgRfSrcPulseState PulseOnOff
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of Pulse Modulation for selected path"));
                    localError = common.ReadDevice(":PULM:STAT?", ref data);
                    // As with the other state getters, "0" is tested before "1", and a reply with
                    // neither gives Error.
                    if (data.Contains("0")) return EsgRfSrcPulseState.Off;
                    else if (data.Contains("1")) return EsgRfSrcPulseState.On;
                    return EsgRfSrcPulseState.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Any value other than Off sends "ON".
                    string setData = "ON";
                    EsgRfSrcPulseState status = value;
                    if (status == EsgRfSrcPulseState.Off)
                        setData = "OFF";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set state of Pulse Modulation"));
                    localError = common.WriteDevice(":PULM:STAT " + setData);
                }
            }

            public override EsgRfSrcPulseSource PulseSource
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of Pulse Modulation source for selected path"));
                    localError = common.ReadDevice(":PULM:SOUR?", ref data);
                    // Here "INT" is tested before "EXT", the reverse of the PM source getter. A
                    // reply with neither gives Error.
                    if (data.Contains("INT"))
                        return EsgRfSrcPulseSource.Internal;
                    else if (data.Contains("EXT"))
                        return EsgRfSrcPulseSource.External;
                    return EsgRfSrcPulseSource.Error;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // Anything other than External sends "INT".
                    string setData = "INT";
                    EsgRfSrcPulseSource status = value;
                    if (status == EsgRfSrcPulseSource.External)
                        setData = "EXT";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set source of Pulse Modulation"));
                    localError = common.WriteDevice(":PULM:SOUR " + setData);
                }
            }

            /// <summary>
            /// The internal pulse delay in seconds. The getter parses with the invariant culture
            /// and returns the error code's numeric value when the read fails.
            /// </summary>
            public override double PulseModPulseDelaySec
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Pulse Modulation Pulse Delay in seconds."));
                    localError = common.ReadDevice(":PULM:INT:DEL?", ref data);
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "SEC";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Pulse Delay in seconds"));
                    // For example, setting 0.000001 sends ":PULM:INT:DEL 1E-06SEC", because the
                    // invariant `ToString` can switch to exponent form for small values.
                    localError = common.WriteDevice(":PULM:INT:DEL " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// Selects how the internal pulse generator runs, using the keywords FRUN, SQU, TRIG
            /// and GATE.
            /// </summary>
            public override EsgRfSrcPulseType PulseModType
            {
                get
                {
                    Errors localError = Errors.NoError;
                    string data = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query status of Pulse Modulation control for selected path"));
                    localError = common.ReadDevice(":PULM:SOUR:INT?", ref data);
                    // The keywords are tested in the order FRUN, SQU, TRIG, GATE, and the first
                    // substring found wins. A reply with none of them gives ERROR.
                    if (data.Contains("FRUN"))
                        return EsgRfSrcPulseType.FRUN;
                    else if (data.Contains("SQU"))
                        return EsgRfSrcPulseType.SQU;
                    else if (data.Contains("TRIG"))
                        return EsgRfSrcPulseType.TRIG;
                    else if (data.Contains("GATE"))
                        return EsgRfSrcPulseType.GATE;
                    return EsgRfSrcPulseType.ERROR;
                }
                set
                {
                    Errors localError = Errors.NoError;
                    // FRUN is the starting value, so ERROR or any other value not listed in the
                    // switch still sends "FRUN".
                    string setData = "FRUN";
                    switch (value)
                    {
                        case EsgRfSrcPulseType.FRUN: setData = "FRUN";
                            break;
                        case EsgRfSrcPulseType.SQU: setData = "SQU";
                            break;
                        case EsgRfSrcPulseType.TRIG: setData = "TRIG";
                            break;
                        case EsgRfSrcPulseType.GATE: setData = "GATE";
                            break;
                        default:
                            break;
                    }
                    
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set type of Pulse Modulation"));
                    // The pulse type is written to `:PULM:SOUR:INT`, not to the `:PULM:SOUR`
                    // command used by `PulseSource`.
                    localError = common.WriteDevice(":PULM:SOUR:INT " + setData);
                }
            }

            /// <summary>
            /// The internal pulse rate in Hz. The getter follows the same parse-or-error-code rule
            /// as the other numeric getters.
            /// </summary>
            public override double PulseModPulseRateHz
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Pulse Modulation Pulse Rate in Hz."));
                    localError = common.ReadDevice(":PULM:INT:FREQ?", ref data);
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "HZ";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Pulse Rate in Hz"));
                    // For example, setting 1000 sends ":PULM:INT:FREQ 1000HZ".
                    localError = common.WriteDevice(":PULM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// The internal pulse width in seconds. The reply is parsed with the invariant culture
            /// only when the read succeeds.
            /// </summary>
            public override double PulseModPulseWidthSec
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Pulse Modulation Pulse Width in Sec."));
                    localError = common.ReadDevice(":PULM:INT:PWID?", ref data);
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "SEC";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Pulse Width in Seconds"));
                    // For example, setting 0.00002 sends ":PULM:INT:PWID 2E-05SEC".
                    localError = common.WriteDevice(":PULM:INT:PWID " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// The internal pulse period in seconds. It is read and written the same way as width
            /// and delay.
            /// </summary>
            public override double PulseModPulsePeriodSec
            {
                get
                {
                    string data = "";
                    Errors localError = Errors.NoError;
                    double resultData = 0.0;
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Query Pulse Modulation Pulse Period in Seconds."));
                    localError = common.ReadDevice(":PULM:INT:PER?", ref data);
                    if (localError == Errors.NoError)
                    {
                        resultData = Convert.ToDouble(data, CultureInfo.InvariantCulture);
                        return resultData;
                    }
                    else
                        return Convert.ToDouble(localError);
                }
                set
                {
                    Errors localError = Errors.NoError;
                    string unit = "SEC";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Pulse Period in seconds"));
                    // For example, setting 0.001 sends ":PULM:INT:PER 0.001SEC".
                    localError = common.WriteDevice(":PULM:INT:PER " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// Turns pulse modulation on or off, sets free-run mode, then writes period, delay and
            /// width in that order. It returns a bit mask of failed writes.
            /// </summary>
            public override int ConfigureFreeRunPulse(EsgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec)
            {
                Errors Error_PulseState = Errors.NoError;
                Errors Error_PulseSourceState = Errors.NoError;
                Errors Error_Period = Errors.NoError;
                Errors Error_Delay = Errors.NoError;
                Errors Error_Width = Errors.NoError;

                string setData = "ON";
                EsgRfSrcPulseState status = PulseState;
                if (status == EsgRfSrcPulseState.Off)
                    setData = "OFF";

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set state of Pulse Modulation"));
                // Every write is attempted whatever the earlier results were. The state write
                // comes first, so pulse modulation can already be on before the timing values
                // below are written.
                Error_PulseState = common.WriteDevice(":PULM:STAT " + setData);

                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Source to Internal:Freerun"));
                // Free-run mode is always set here, whatever the caller's pulse state is.
                Error_PulseSourceState = common.WriteDevice(":PULM:SOUR:INT FRUN");

                double data1 = PulsePeriodSec;
                string unit = "s";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Period"));
                // For example, a period of 0.001 sends ":PULM:INT:PER 0.001s". Delay and width
                // below use the same "s" suffix.
                Error_Period = common.WriteDevice(":PULM:INT:PER " + data1.ToString(CultureInfo.InvariantCulture) + unit);

                double data2 = PulseDelaySec;
                unit = "s";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Delay"));
                Error_Delay = common.WriteDevice(":PULM:INT:DEL " + data2.ToString(CultureInfo.InvariantCulture) + unit);

                double data3 = PulseWidthSec;
                unit = "s";
                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Minimum, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                Error_Width = common.WriteDevice(":PULM:INT:PWID " + data3.ToString(CultureInfo.InvariantCulture) + unit);

                int retValue = 0;
                int r = 0;
                int b = 0;
                int g = 0;
                int v = 0;

                    // Each flag is 1 when its write returned anything other than `NoError`. Note
                    // that `v` is tied to the period and `g` to the delay.
                    if (Error_PulseState != Errors.NoError) r = 1;
                    if (Error_PulseSourceState != Errors.NoError) b = 1;
                    if (Error_Period != Errors.NoError) v = 1;
                    if (Error_Delay != Errors.NoError) g = 1;

                    // Bit 0 is state, bit 1 is source mode, bit 2 is period and bit 3 is delay.
                    // For example, failed source and delay writes give 2 + 8 = 10, and a lone
                    // period failure gives 4.
                    retValue = g * (int)Math.Pow(2, 3) + v * (int)Math.Pow(2, 2) + b * (int)Math.Pow(2, 1) + r * (int)Math.Pow(2, 0);
                    return retValue;

            }

        }
    }
}
