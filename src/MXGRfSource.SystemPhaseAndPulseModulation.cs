/*
 * Drives an MXG RF signal source by turning properties and method calls into SCPI text commands
 * and queries. The system part sets the CW frequency and power, switches the internal digital IQ
 * modulator, and reads identity, option list and LAN address. It also runs a self test under a
 * longer timeout. The phase and pulse modulation parts map enum and double properties onto :PM and
 * :PULM commands. Every member logs through common and then calls common.WriteDevice or
 * common.ReadDevice; getters either return the reply text or parse it by substring or as an
 * InvariantCulture double. The two Configure methods send a fixed sequence of writes and fold the
 * write failures into a small integer bit mask.
 */
using Agilent.Etms.Drivers.Interfaces;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;
/// <summary>
///MXG Signal Source Driver
///</summary>

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// This is the MXG Continuous wave RF Source standalone driver.
    /// </summary>
    public partial class MXGRfSource : StandAloneVisaInstrumentBase, Agilent.Etms.Drivers.Interfaces.IMXGRfSource
    {
        #region System
        public partial class MxgRfSrcSystem_xx : MxgRfSrcSystem
        {
            /// <summary>
            /// Holds 15, which is 1+2+4+8, the largest value the four-bit error masks built by the
            /// Configure methods in this file can reach.
            /// </summary>
            internal int totalBits = 15;

            #region "MxgRfSrcOnOff"
            /// <summary>
            /// Reads and writes the internal digital IQ modulator state through the
            /// :SOURce:DM:STATe query and command; the getter maps the reply text by substring and
            /// the setter maps the enum to ON or OFF.
            /// </summary>
            public override MxgRfSrcOnOff IQOnOff
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get status of Internal digital IQ modulator"));
                    // The returned error code is stored but never tested, so the result below
                    // depends only on the reply text that ends up in outputString.
                    err = common.ReadDevice(":SOURce:DM:STATe?", ref outputString);

                    // The test for 0 runs before the test for 1, so a reply holding both digits
                    // maps to Off; a reply of 1 with no 0 maps to On.
                    if (outputString.Contains("0"))
                    {
                        return MxgRfSrcOnOff.Off;
                    }
                    else if (outputString.Contains("1"))
                    {
                        return MxgRfSrcOnOff.On;
                    }
                    // When neither digit appears, for example on an empty reply, the getter
                    // returns -1 cast to the enum instead of throwing, so callers must compare
                    // against the named members.
                    return (MxgRfSrcOnOff)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Starts as ON, so any enum value other than On and Off falls through the
                    // switch untouched and still sends ON.
                    string state = "ON";

                    switch (value)
                    {
                        case MxgRfSrcOnOff.On:
                            state = "ON";
                            break;
                        case MxgRfSrcOnOff.Off:
                            state = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Internal IQ modulator state"));
                    // Sends :SOURce:DM:STATe ON or OFF; the error code is assigned locally and not
                    // passed back to the caller.
                    err = common.WriteDevice(":SOURce:DM:STATe " + state);
                }
            }

            #endregion
            #region "Instrument control"

            /// <summary>
            /// Set RF Source frequency in MHz unit
            /// </summary>     
            /// <param name="frequency"></param>
            public override void SetFrequencyMHz(double frequency)
            {
                Errors err = Errors.ERR_NONE;
                string unit = "MHz";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set RF Source Frequency"));
                // InvariantCulture keeps a period as the decimal separator whatever the machine
                // locale is, and the unit is joined with no space, so 1500.25 is sent as
                // :SOURce:FREQuency:CW 1500.25MHz.
                err = common.WriteDevice(":SOURce:FREQuency:CW " + frequency.ToString(CultureInfo.InvariantCulture) + unit);
            }
            /// <summary>
            /// Get current TXD set frequency
            /// </summary>
            public override string GetFrequency()
            {
                Errors err = Errors.ERR_NONE;
                string outputString = "";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get RF Source Center Frequency"));
                // Returns the raw reply text without parsing, so callers get the instrument's own
                // number format and must convert it themselves; a failed read is not signalled
                // beyond what ends up in the string.
                err = common.ReadDevice(":SOURce:FREQuency:CW?", ref outputString);
                return outputString;
            }
            /// <summary>
            /// Set RF Source output power level in dBm unit
            /// </summary>
            /// <param name="power"></param>
            public override void SetPowerdBm(double power)
            {
                Errors err = Errors.ERR_NONE;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set RF Source power level"));
                // Appends DBM straight after the invariant-formatted number, so -10.5 becomes
                // :SOURce:POWer:LEVel:IMMediate:AMPLitude -10.5DBM.
                err = common.WriteDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude " + power.ToString(CultureInfo.InvariantCulture) + "DBM");
            }
            /// <summary>
            /// Get current TXD set power level
            /// </summary>
            public override string GetPower()
            {
                Errors err = Errors.ERR_NONE;
                string outputString = "";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get RF Souce power level"));
                // Like GetFrequency, the reply string is returned as read and the error code from
                // ReadDevice is ignored.
                err = common.ReadDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude?", ref outputString);
                return outputString;
            }
            #endregion
            /// <summary>
            /// Sends the standard IEEE 488.2 identification query *IDN? and returns its reply
            /// unchanged.
            /// </summary>
            public override string Identity
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Identity"));
                    err = common.ReadDevice("*IDN?", ref outputString);
                    return outputString;
                }
            }
            /// <summary>
            /// Returns the reply of DIAG:INFO:OPT? as one string; splitting it into separate
            /// options is left to the caller.
            /// </summary>
            public override string GetOptions
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Option List"));
                    err = common.ReadDevice("DIAG:INFO:OPT?", ref outputString);
                    return outputString;
                }
            }
            /// <summary>
            /// Runs the instrument self test under a temporary seven-minute I/O timeout, then puts
            /// the earlier timeout back and reduces the reply to PASS or FAIL.
            /// </summary>
            public override string SelfTest()
            {
                Errors err = Errors.ERR_NONE;
                string output = "";
                // Saves the current timeout first, so the long self-test value does not carry over
                // into later calls on the same DIO.
                double timeout = DIO.TimeOutmSec;
                // The self-test query can take minutes to answer, so the timeout is raised to
                // 420000 ms before *TST? is issued.
                DIO.TimeOutmSec = 420000.0;//7mins
                common.LogInfo(LogVerbosityEnum.Normal, common.createLogMessage("Execute SelfTest and return pass/fail"), 420000.0);
                err = common.ReadDevice("*TST?", ref output);
                // Only the exact reply +0 counts as PASS; any other text, including an empty reply
                // or one with extra characters, becomes FAIL.
                if (output == "+0")
                    output = "PASS";
                else
                    output = "FAIL";
                // Restores the saved timeout; it has to come after the read so that *TST? itself
                // runs under the long limit.
                DIO.TimeOutmSec = timeout;
                return output;
            }
            /// <summary>
            /// Returns the reply of the LAN IP query as plain text, without checking its format.
            /// </summary>
            public override string GetIPAddress
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query RF Source for IP address"));
                    err = common.ReadDevice(":SYSTem:COMMunicate:LAN:IP?", ref outputString);
                    return outputString;
                }
            }
        }
        #endregion

        #region "Phase Modulation"
        /// <summary>
        /// Phase modulation settings, each exposed as a property that is a single query or command,
        /// plus a Configure method that writes all of them in one call and reports failures as
        /// bits.
        /// </summary>
        public class MxgRfSrcPhaseModulation_xx : MxgRfSrcPhaseModulation
        {
            /// <summary>
            /// Host object handed in by Initialize and kept for this instance.
            /// </summary>
            internal IMXGRfSource BaseClass;
            /// <summary>
            /// Logging and device I/O helper that every member goes through; it stays null until
            /// Initialize runs, so touching any property before then throws a
            /// NullReferenceException.
            /// </summary>
            private CommonLibrary_xx common;
            /// <summary>
            /// 15 equals 1+2+4+8, the largest value Configure's four-bit error mask can produce.
            /// </summary>
            internal int totalBits = 15;
            internal IDirectIO DIO;
            /// <summary>
            /// Must be called before any other member; it stores the host, the direct I/O handle
            /// and the common library that every read and write in this class uses.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            #region "MxgRfSrcPMState"
            /// <summary>
            /// PM State - gets whether state of PM is On or OFF.
            /// </summary>
            public override MxgRfSrcPMState PMOnOff
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of Phase Modulation for selected path"));
                    // The :PM:STAT? reply is tested for 0 before 1, so the order of the checks
                    // decides the result if both digits occur.
                    err = common.ReadDevice(":PM:STAT?",ref outputString);

                    if (outputString.Contains("0"))
                    {
                        return MxgRfSrcPMState.Off;
                    }
                    else if (outputString.Contains("1"))
                    {
                        return MxgRfSrcPMState.On;
                    }
                    // An unrecognized or empty reply yields -1 cast to MxgRfSrcPMState rather than
                    // an exception.
                    return (MxgRfSrcPMState)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to ON, so an enum value other than On and Off still sends ON.
                    string state = "ON";

                    switch (value)
                    {
                        case MxgRfSrcPMState.On:
                            state = "ON";
                            break;
                        case MxgRfSrcPMState.Off:
                            state = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Phase Modulation"));
                    err = common.WriteDevice(":PM:STAT " + state);
                }
            }
            #endregion

            #region "MxgRfSrcPMSource"
            /// <summary>
            /// PM Source - gets/sets whether Source of PM is Internal or external.
            /// </summary>
            public override MxgRfSrcPMSource PMSource
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of source of PM"));
                    err = common.ReadDevice(":PM:SOUR?",ref outputString);

                    // EXT is tested before INT, so a reply containing both maps to External; an
                    // unrecognized reply yields -1 cast to the enum.
                    if (outputString.Contains("EXT"))
                    {
                        return MxgRfSrcPMSource.External;
                    }
                    else if (outputString.Contains("INT"))
                    {
                        return MxgRfSrcPMSource.Internal;
                    }
                    return (MxgRfSrcPMSource)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to INT, so any value outside External and Internal selects the
                    // internal source.
                    string type = "INT";

                    switch (value)
                    {
                        case MxgRfSrcPMSource.External:
                            type = "EXT";
                            break;
                        case MxgRfSrcPMSource.Internal:
                            type = "INT";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set source of Phase Modulation"));
                    err = common.WriteDevice(":PM:SOUR " + type);
                }
            }
            #endregion

            #region "MxgRfSrcPMSelectBW"
            /// <summary>
            /// PM SelectBW - gets/sets whether PM Bandwidth is Normal or High
            /// </summary>
            public override MxgRfSrcPMSelectBW PMSelectBandwidth
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of selected PM bandwidth"));
                    err = common.ReadDevice(":PM:BWID?",ref outputString);
                    
                    // Substring matching accepts any reply containing HIGH or NORM, checked in
                    // that order; anything else yields -1 cast to the enum.
                    if (outputString.Contains("HIGH"))
                    {
                        return MxgRfSrcPMSelectBW.High;
                    }
                    else if (outputString.Contains("NORM"))
                    {
                        return MxgRfSrcPMSelectBW.Normal;
                    }
                    return (MxgRfSrcPMSelectBW)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to NORM, so values outside High and Normal select normal bandwidth.
                    string type = "NORM";

                    switch (value)
                    {
                        case MxgRfSrcPMSelectBW.High:
                            type = "HIGH";
                            break;
                        case MxgRfSrcPMSelectBW.Normal:
                            type = "NORM";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set selected bandwidht of Phase Modulation"));
                    err = common.WriteDevice(":PM:BWID " + type);
                }
            }
            #endregion

            #region "MxgRfSrcPMRate"
            /// <summary>
            /// PM Rate Hz - gets/sets PM Rate in Hz.
            /// </summary>
            public override double PMRateHz
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query PM Rate in Hz."));
                    err = common.ReadDevice(":PM:INT:FREQ?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        // On a read error the getter returns the underlying numeric value of the
                        // Errors code as a double, so in that case the result is not a rate.
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set PM Frequency in Hz"));
                    // Sends the invariant-formatted value followed by Hz, so 400 gives
                    // :PM:INT:FREQ 400Hz.
                    err = common.WriteDevice(":PM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }
            #endregion

            #region "MxgRfSrcPMDeviation"
            /// <summary>
            /// PM Deviation in Radians - gets/sets PM Deviation in Radians
            /// </summary>
            public override double PMDeviationRad
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query deviation of PM in Radians."));
                    // Same pattern as PMRateHz: parse the reply as a double on success, return the
                    // Errors code as a double otherwise.
                    err = common.ReadDevice(":PM:DEV?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "Rad";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set PM deviation in Radians"));
                    // Appends Rad directly after the number, so 0.5 is sent as :PM:DEV 0.5Rad.
                    err = common.WriteDevice(":PM:DEV " + value.ToString(CultureInfo.InvariantCulture)+unit);
                }                
            }

            #endregion           
          
            #region "Configure"
            /// <summary>
            /// Configure PM.
            /// </summary>
            /// <param name="PMState"> </param>
            /// <param name="PMSource"> </param>
            /// <param name="PMSelectBW"> </param>
            /// <param name="PMRateHz"> </param>
            /// <param name="PMDeviationRad"> </param>
            /// <returns>  bits</returns>
            public override int Configure(MxgRfSrcPMState PMState, MxgRfSrcPMSource PMSource, MxgRfSrcPMSelectBW PMSelectBW, double PMRateHz, double PMDeviationRad)
            {
                // Each write keeps its own error code, so a failed step does not stop the later
                // ones; commands go out in the order state, source, bandwidth, rate, deviation.
                Errors err1 = Errors.ERR_NONE;
                Errors err2 = Errors.ERR_NONE;
                Errors err3 = Errors.ERR_NONE;
                Errors err4 = Errors.ERR_NONE;
                Errors err5 = Errors.ERR_NONE;

                string state = "ON";
                // Same mapping as the PMOnOff setter, with ON as the default for values outside On
                // and Off.
                switch (PMState)
                {
                    case MxgRfSrcPMState.On :
                        state = "ON";
                        break;
                    case MxgRfSrcPMState.Off:
                        state = "OFF";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Phase Modulation"));
                err1 = common.WriteDevice(":PM:STAT " + state );

                string type = "INT";
                // Same mapping as the PMSource setter, with INT as the default.
                switch (PMSource)
                {
                    case MxgRfSrcPMSource.External:
                        type = "EXT";
                        break;
                    case MxgRfSrcPMSource.Internal:
                        type = "INT";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set source of Phase Modulation"));
                err2 = common.WriteDevice(":PM:SOUR " + type);

                string BW = "NORM";
                // Same mapping as the PMSelectBandwidth setter, with NORM as the default.
                switch (PMSelectBW)
                {
                    case MxgRfSrcPMSelectBW.High:
                        BW = "HIGH";
                        break;
                    case MxgRfSrcPMSelectBW.Normal:
                        BW = "NORM";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set BW of Phase Modulation"));
                err3 = common.WriteDevice(":PM:BWID " + BW);

                double Rate = PMRateHz ;
                string Unit = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set PM Rate"));
                // Rate is sent with Hz appended and formatted with InvariantCulture, so 1000.5
                // becomes :PM:INT:FREQ 1000.5Hz.
                err4 = common.WriteDevice(":PM:INT:FREQ " + Rate.ToString(CultureInfo.InvariantCulture) + Unit);

                double Deviation = PMDeviationRad;
                string DevUnits = "RAD";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Deviation of Phase Modulation"));
                // Deviation is sent with RAD appended, so 2.5 becomes :PM:DEV 2.5RAD.
                err5 = common.WriteDevice(":PM:DEV " + Deviation.ToString(CultureInfo.InvariantCulture) + DevUnits);


                // The result packs the outcome of the first four writes into bits: state is 1,
                // source 2, bandwidth 4 and rate 8; for example, failed source and rate writes
                // give 2 + 8 = 10, and 0 means those four writes reported no error.
                int result = 0;
                int Bit1 = 0; int Bit2 = 0; int Bit3 = 0; int Bit4 = 0;
                if ((err1) != Errors.ERR_NONE) Bit1 = 1;
                if ((err2) != Errors.ERR_NONE) Bit2 = 1;
                if ((err3) != Errors.ERR_NONE) Bit3 = 1;
                if ((err4) != Errors.ERR_NONE) Bit4 = 1;
                //Assign error bits in binary format and then convert it to decimal format
                result = (Bit4 * ((int)Math.Pow(2, 3))) + (Bit3 * ((int)Math.Pow(2, 2))) + (Bit2 * ((int)Math.Pow(2, 1))) + (Bit1 * ((int)Math.Pow(2, 0)));
                // Each Math.Pow term is cast to int before summing, so the returned value always
                // lies between 0 and 15.
                return (result);//return decimal format of errors
            }
            #endregion
        }
        #endregion

        #region "Pulse Modulation"
        public partial class MxgRfSrcPulseModulation_xx : MxgRfSrcPulseModulation
        {
            /// <summary>
            /// Host object handed in by Initialize and kept for this instance.
            /// </summary>
            internal IMXGRfSource BaseClass;
            /// <summary>
            /// Logging and device I/O helper used by every member; it is null until Initialize
            /// runs, so any access before that throws a NullReferenceException.
            /// </summary>
            private CommonLibrary_xx common;
            internal IDirectIO DIO;
            /// <summary>
            /// Must be called before any property or ConfigureFreeRunPulse; it stores the host, the
            /// direct I/O handle and the common library.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            #region "MxgRfSrcPulseState"
            /// <summary>
            /// Pulse State - gets whether state of Pulse Modulator is On or OFF.
            /// </summary>
            public override MxgRfSrcPulseState PulseOnOff
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of Pulse Modulation for selected path"));
                    // As with the PM state, the reply is tested for 0 before 1, and the error code
                    // from the read is not inspected.
                    err = common.ReadDevice(":PULM:STAT?",ref outputString);

                    if (outputString.Contains("0"))
                    {
                        return MxgRfSrcPulseState.Off;
                    }
                    else if (outputString.Contains("1"))
                    {
                        return MxgRfSrcPulseState.On;
                    }
                    // An unrecognized or empty reply yields -1 cast to MxgRfSrcPulseState.
                    return (MxgRfSrcPulseState)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to ON, so an enum value other than On and Off sends ON.
                    string state = "ON";

                    switch (value)
                    {
                        case MxgRfSrcPulseState.On :
                            state = "ON";
                            break;
                        case MxgRfSrcPulseState.Off:
                            state = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:STAT " + state );
                }
            }
            #endregion

            #region "MxgRfSrcPulseSource"
            /// <summary>
            /// Pulse Source - gets/sets whether source of Pulse Modulator is Internal or external.
            /// </summary>
            public override MxgRfSrcPulseSource PulseSource
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of Pulse Modulation source for selected path"));
                    err = common.ReadDevice(":PULM:SOUR?",ref outputString);

                    // INT is checked before EXT here, the reverse order of the PM source getter; a
                    // reply matching neither yields -1 cast to the enum.
                    if (outputString.Contains("INT"))
                    {
                        return MxgRfSrcPulseSource.Internal;
                    }
                    else if (outputString.Contains("EXT"))
                    {
                        return MxgRfSrcPulseSource.External;
                    }
                    return (MxgRfSrcPulseSource)(-1);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to INT, so values outside External and Internal select the internal
                    // source.
                    string type = "INT";

                    switch (value)
                    {
                        case MxgRfSrcPulseSource.External:
                            type = "EXT";
                            break;
                        case MxgRfSrcPulseSource.Internal:
                            type = "INT";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set source of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:SOUR " + type);
                }
            }
            #endregion

            #region "MxgRfSrcPulseDelay"
            /// <summary>
            /// Pulse Modulation Pyulse Delay in Seconds - gets/sets MXG Pulse Modulation Pulse Delay in seconds.
            /// </summary>
            public override double PulseModPulseDelaySec
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Pulse Modulation Pulse Delay in seconds."));
                    // Parses the delay in seconds with InvariantCulture on success; on a read
                    // error it returns the Errors code as a double instead.
                    err = common.ReadDevice(":PULM:INT:DEL?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "SEC";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Pulse Delay in seconds"));
                    // Appends SEC after double.ToString output, so 0.000001 formats as 1E-06 and
                    // is sent as :PULM:INT:DEL 1E-06SEC.
                    err = common.WriteDevice(":PULM:INT:DEL " + value.ToString(CultureInfo.InvariantCulture) + unit );
                }                
            }
            #endregion

            #region "MxgRfSrcPulsetype"
            /// <summary>
            /// Pulse Type - gets/sets whether Type of Pulse Modulator is Freerun, Square, Triggered or Gated.
            /// </summary>
            public override MxgRfSrcPulseType PulseModType
            {
                get
                {
                    Errors err = Errors.ERR_NONE;
                    string outputString = "";

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of Pulse Modulation control for selected path"));
                    // Queries :PULM:SOUR:INT?, the internal pulse mode, which is a separate
                    // setting from the internal or external choice read by PulseSource.
                    err = common.ReadDevice(":PULM:SOUR:INT?", ref outputString);

                    // Checks FRUN, SQU, TRIG and GATE in that order and returns the first match.
                    if (outputString.Contains("FRUN"))
                    {
                        return MxgRfSrcPulseType.Freerun;
                    }
                    else if (outputString.Contains("SQU"))
                    {
                        return MxgRfSrcPulseType.Square;
                    }
                    else if (outputString.Contains("TRIG"))
                    {
                        return MxgRfSrcPulseType.Triggered;
                    }
                    else if (outputString.Contains("GATE"))
                    {
                        return MxgRfSrcPulseType.Gated;
                    }
                    // Unlike the other getters in this file, an unrecognized reply falls back to
                    // the enum value 0 rather than -1.
                    return (MxgRfSrcPulseType)(0);
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    // Defaults to FRUN, so values outside the four named members select free run.
                    string type = "FRUN";

                    switch (value)
                    {
                        case MxgRfSrcPulseType.Freerun :
                            type = "FRUN";
                            break;
                        case MxgRfSrcPulseType.Square:
                            type = "SQU";
                            break;
                        case MxgRfSrcPulseType.Triggered:
                            type = "TRIG";
                            break;
                        case MxgRfSrcPulseType.Gated :
                            type = "GATE";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set type of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:SOUR:INT " + type );
                }
            }
            #endregion

            #region "MxgRfSrcPulseRate"
            /// <summary>
            /// Pulse Modulation Pulse Rate in Hz - gets/sets MXG Pulse Modulation Pulse Rate in Hz.
            /// </summary>
            public override double PulseModPulseRateHz
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Pulse Modulation Pulse Rate in Hz."));
                    // Reads the internal pulse rate; the reply is parsed only when ReadDevice
                    // reports no error.
                    err = common.ReadDevice(":PULM:INT:FREQ?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        // On a read error the numeric value of the Errors code is returned as the
                        // rate.
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "HZ";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Pulse Rate in Hz"));
                    // The unit here is upper-case HZ, so 1000 is sent as :PULM:INT:FREQ 1000HZ.
                    err = common.WriteDevice(":PULM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + unit );
                }
            }
            #endregion

            #region "MxgRfSrcPulseWidth"
            /// <summary>
            /// Pulse Modulation Pulse Width in Seconds - gets/sets MXG Pulse Modulation Pulse Width in seconds.
            /// </summary>
            public override double PulseModPulseWidthSec
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Pulse Modulation Pulse Width in Sec."));
                    // Reads the pulse width in seconds, parsed with InvariantCulture on success.
                    err = common.ReadDevice(":PULM:INT:PWID?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        // On a read error the Errors code is returned as a double in place of the
                        // width.
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "SEC";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Pulse Width in Seconds"));
                    // Appends SEC, so 0.00002 is formatted as 2E-05 and sent as :PULM:INT:PWID
                    // 2E-05SEC.
                    err = common.WriteDevice(":PULM:INT:PWID " + value.ToString(CultureInfo.InvariantCulture) + unit );
                }
            }
            #endregion

            #region "MxgRfSrcPulsePeriod"
            /// <summary>
            /// Pulse Modulation Pulse Period in Seconds - gets/sets MXG Pulse Modulation Pulse Period in seconds.
            /// </summary>
            public override double PulseModPulsePeriodSec
            {
                get
                {
                    string ret_val = "";
                    Errors err = Errors.ERR_NONE;
                    double return_value;

                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query Pulse Modulation Pulse Period in Seconds."));
                    // Reads the pulse period in seconds, parsed with InvariantCulture on success.
                    err = common.ReadDevice(":PULM:INT:PER?", ref ret_val);
                    if (err == Errors.ERR_NONE)
                    {
                        return_value = Convert.ToDouble(ret_val, CultureInfo.InvariantCulture);
                        return return_value;
                    }
                    else
                    {
                        // On a read error the Errors code is returned as a double in place of the
                        // period.
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                    Errors err = Errors.ERR_NONE;
                    string unit = "SEC";
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Pulse Period in seconds"));
                    // Appends SEC, so 0.001 is sent as :PULM:INT:PER 0.001SEC.
                    err = common.WriteDevice(":PULM:INT:PER " + value.ToString(CultureInfo.InvariantCulture) + unit );
                }
            }
            #endregion

            #region "Configure"
            /// <summary>
            /// Configure Freerun Pulse
            /// </summary>
            /// <param name="PulseState"> </param>
            /// <param name="PulsePeriodSec"> </param>
            /// <param name="PulseWidthSec"> </param>
            /// <param name="PulseDelaySec"> </param>
            /// <returns>  bits</returns>
            public override int ConfigureFreeRunPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec)
            {
                // Five writes go out in order (state, internal mode set to FRUN, period, delay,
                // width), each with its own error code so a failed step does not skip the rest.
                Errors err1 = Errors.ERR_NONE;
                Errors err2 = Errors.ERR_NONE;
                Errors err3 = Errors.ERR_NONE;
                Errors err4 = Errors.ERR_NONE;
                Errors err5 = Errors.ERR_NONE;

                string state = "ON";
                switch (PulseState)
                {
                    case MxgRfSrcPulseState.On :
                        state = "ON";
                        break;
                    case MxgRfSrcPulseState.Off:
                        state = "OFF";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Pulse Modulation"));
                err1 =common.WriteDevice(":PULM:STAT " + state );

                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Source to Internal:Freerun"));
                // The free-run mode is fixed here; square, triggered or gated modes can only be
                // chosen through the PulseModType setter.
                err2 = common.WriteDevice(":PULM:SOUR:INT FRUN" );

                double Pulseperiod = PulsePeriodSec;
                // Lower-case s is used for all three timing values in this method, while the
                // matching property setters send SEC.
                string unit = "s";

                //set pulse period;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Period"));
                // A period of 0.001 is sent as :PULM:INT:PER 0.001s.
                err3 = common.WriteDevice(":PULM:INT:PER " + Pulseperiod.ToString(CultureInfo.InvariantCulture) + unit );

                double PulseDelay = PulseDelaySec;
                unit = "s";
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Delay"));
                // A delay of 0.0005 is sent as :PULM:INT:DEL 0.0005s.
                err4 = common.WriteDevice(":PULM:INT:DEL " + PulseDelay.ToString(CultureInfo.InvariantCulture) + unit );

                double PulseWidth = PulseWidthSec;
                unit = "s";

                //set pulse width;
                common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                // Width goes out last, after period and delay, as :PULM:INT:PWID followed by the
                // invariant-formatted seconds and s.
                err5 = common.WriteDevice(":PULM:INT:PWID " + PulseWidth.ToString(CultureInfo.InvariantCulture) + unit);

                // Bits map to state (1), FRUN mode (2), period (4) and delay (8); a failed period
                // write alone returns 4, and failed state and delay writes together return 1 + 8 =
                // 9.
                int result = 0;
                int Bit1 = 0; int Bit2 = 0; int Bit3 = 0; int Bit4 = 0;
                if ((err1) != Errors.ERR_NONE) Bit1 = 1;
                if ((err2) != Errors.ERR_NONE) Bit2 = 1;
                if ((err3) != Errors.ERR_NONE) Bit3 = 1;
                if ((err4) != Errors.ERR_NONE) Bit4 = 1;
                //Assign error bits in binary format and then convert it to decimal format
                result = (Bit4 * ((int)Math.Pow(2, 3))) + (Bit3 * ((int)Math.Pow(2, 2))) + (Bit2 * ((int)Math.Pow(2, 1))) + (Bit1 * ((int)Math.Pow(2, 0)));
                // The returned value lies between 0 and 15, and 0 means the state, mode, period
                // and delay writes reported no error.
                return (result);//return decimal format of errors
            }
            #endregion
        }
        #endregion
	}
}
