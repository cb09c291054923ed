/*
 * Drives an RF signal source with text commands, in three nested classes: general system settings,
 * phase modulation (PM) and pulse modulation. Every member builds one SCPI-style command, logs a
 * debug line, then sends it with common.WriteDevice or asks a query with common.ReadDevice. Query
 * replies become enum members by substring tests, or become doubles by parsing them in the
 * invariant culture. Some replies are returned as raw strings. The phase and pulse classes hold no
 * settings of their own. Each gets its host, I/O object and common library from Initialize, which
 * must run before any other member is used. The Configure methods send a series of writes and
 * return a small bit mask that flags which writes failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;


namespace Agilent.Etms.Drivers
{
    public partial class PSGRfSource :StandAloneVisaInstrumentBase,Agilent.Etms.Drivers.Interfaces.IPSGRfSource
    {

        public partial class PsgRfSrcSystem_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcSystem
        {
            /// <summary>
            /// Each get or set does one instrument round trip and keeps no cached copy, so a read
            /// always shows the modulator's state at that moment.
            /// </summary>
            public override PsgRfSrcOnOff IQOnOff
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string state = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Get status of Internal digital IQ modulator"));
                    // The error code is stored in err, but the branches below decide from the
                    // reply text alone.
                    err = common.ReadDevice(":SOURce:DM:STATe?", ref state);
                    // "0" is tested before "1", so a reply holding both digits, such as "10",
                    // reads as OFF. A reply that stays empty matches neither test and gives
                    // IQON_Err.
                    if (state.Contains("0"))
                    {
                        return PsgRfSrcOnOff.OFF;
                    }
                    else if (state.Contains("1"))
                    {
                        return PsgRfSrcOnOff.ON;
                    }
                    else
                    {
                        return PsgRfSrcOnOff.IQON_Err;

                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string state = "ON";
                    // Only OFF changes the default. ON and any other member, including IQON_Err,
                    // send ON.
                    switch (value)
                    {
                        case PsgRfSrcOnOff.OFF:
                            {
                                state = "OFF";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Internal IQ modulator state"));
                    // For example, OFF sends ":SOURce:DM:STATe OFF".
                    err = common.WriteDevice(":SOURce:DM:STATe " + state);

                }
            }

            /// <summary>
            /// The value is formatted in the invariant culture so the decimal separator is a period
            /// on any machine locale. The unit is appended with no space, so 1234.5 becomes
            /// ":SOURce:FREQuency:CW 1234.5MHz".
            /// </summary>
            public override void SetFrequencyMHz(double frequency)
            {
                Errors err = Errors.AGInstrumentErrorNoError;
                string FreqUnits = "MHz";

                common.LogDebugInfo(LogVerbosityEnum.MEDIUM,common.createLogMessage("Set RF Source Frequency"));
                err = common.WriteDevice(":SOURce:FREQuency:CW " + frequency.ToString(CultureInfo.InvariantCulture) + FreqUnits);
            }

            /// <summary>
            /// Returns the reply string as read, with no parsing and no conversion back to MHz, so
            /// callers must parse it themselves.
            /// </summary>
            public override  string GetFrequency()
            {
                Errors err = Errors.AGInstrumentErrorNoError;
                
                string value = "";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Get RF Source Center Frequency"));
                err = common.ReadDevice(":SOURce:FREQuency:CW?", ref value);
                return value;
            }

            public override void SetPowerdBm(double power)
            {
                Errors err = Errors.AGInstrumentErrorNoError;

               common.LogDebugInfo(LogVerbosityEnum.MEDIUM,common.createLogMessage("Set RF Source power level"));
                // The unit follows the number directly. For example, -10.5 sends
                // ":SOURce:POWer:LEVel:IMMediate:AMPLitude -10.5DBM".
                err = common.WriteDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude " + power.ToString(CultureInfo.InvariantCulture) + "DBM");

            }

            public override string GetPower()
            {
                Errors err = Errors.AGInstrumentErrorNoError;

                string power = "";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Get RF Souce power level"));
                // Like GetFrequency, this returns the raw reply text and not a parsed number.
                err = common.ReadDevice(":SOURce:POWer:LEVel:IMMediate:AMPLitude?", ref power);
                return power;
            }

            /// <summary>
            /// Each access sends the identity query again and returns the reply text unchanged.
            /// </summary>
            public override string Identity
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;

                    string value = "";
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Identity"));
                    err = common.ReadDevice("*IDN?", ref value);
                    return value;
                }
            }

            /// <summary>
            /// This is a property despite its verb-like name. Each read issues the option query and
            /// returns the raw list text.
            /// </summary>
            public override string GetOptions
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;

                    string value = "";
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Option List"));
                    err = common.ReadDevice("DIAG:INFO:OPT?", ref value);
                    return value;
                }
            }

            /// <summary>
            /// Runs the instrument self-test and reduces its numeric reply to the text PASS or
            /// FAIL.
            /// </summary>
            public override string SelfTest()
            {
                Errors err = Errors.AGInstrumentErrorNoError;
                string stateValue = "";
                // The current timeout is saved first so it can be put back after the long-running
                // self-test query.
                double tempTimeout = DIO.TimeOutmSec;
                // 420000 ms is seven minutes, long enough for the query to wait while the
                // self-test runs.
                DIO.TimeOutmSec = 420000;
                common.LogInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Execute SelfTest and return pass/fail"), 420000);
                err = common.ReadDevice("*TST?", ref stateValue);
                // This is an exact string comparison: only "+0" passes. Replies such as "0", "+0 "
                // or an empty string all give FAIL.
                if (stateValue == "+0") { stateValue = "PASS"; }
                else { stateValue = "FAIL"; }
                // Restoring the saved timeout keeps later reads and writes on their normal timeout
                // instead of seven minutes.
                DIO.TimeOutmSec = tempTimeout;
                return stateValue;
            }


            /// <summary>
            /// Each read queries the LAN IP setting and returns the reply text as is.
            /// </summary>
            public override string GetIPAddress
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;

                    string value = "";
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query RF Source for IP address"));
                    err = common.ReadDevice(":SYSTem:COMMunicate:LAN:IP?", ref value);

                    return value;
                }
            }
            /// <summary>
            /// 15 is 8+4+2+1, the value with all four failure flags of the Configure masks set.
            /// </summary>
            internal int totalBits = 15;
        }

        /// <summary>
        /// Wraps the PM subsystem: on/off state, source, bandwidth, internal rate and deviation,
        /// plus a Configure method that sets all of them at once.
        /// </summary>
        public class PsgRfSrcPhaseModulation_xx:Agilent.Etms.Drivers.Interfaces.PsgRfSrcPhaseModulation
        {                      

            internal IPSGRfSource BaseClass;
            /// <summary>
            /// Set only by Initialize. Every member calls through it, so using any member before
            /// Initialize throws a NullReferenceException.
            /// </summary>
            CommonLibrary_xx common;

            internal IDirectIO DIO;
                                  
            /// <summary>
            /// Stores the shared host, I/O object and command library. No command is sent here.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }
          
            /// <summary>
            /// Queries and sets PM on/off. The reply is mapped the same way as the IQ modulator
            /// state.
            /// </summary>
            public override PsgRfSrcPMState PMOnOff
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of Phase Modulation for selected path"));
                    err = common.ReadDevice(":PM:STAT?", ref value);
                    
                    // "0" is tested before "1". A reply with neither digit, including an empty
                    // one, gives On_Off_Err.
                    if (value.Contains("0"))
                    {
                        return PsgRfSrcPMState.OFF;
                    }
                    else if (value.Contains("1"))
                    {
                        return PsgRfSrcPMState.ON;
                    }
                    else
                    {
                        return PsgRfSrcPMState.On_Off_Err;

                    }

                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string state = "ON";
                    // Only OFF sends OFF. On_Off_Err, like ON, sends ON.
                    switch (value)
                        {
                            case PsgRfSrcPMState.OFF:
                                {
                                    state = "OFF";
                                    break;
                                }
                        }
                        common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set state of Phase Modulation"));
                        err = common.WriteDevice(":PM:STAT " + state);

                }
            }
            /// <summary>
            /// Queries and sets the PM source, which is either external or internal.
            /// </summary>
            public override PsgRfSrcPMSource PMSource
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of source of PM"));
                    err = common.ReadDevice(":PM:SOUR?", ref value);
                   
                    // EXT is tested before INT, so a reply containing both reads as EXT. An empty
                    // reply gives Source_Err.
                    if (value.Contains("EXT"))
                    {
                        return PsgRfSrcPMSource.EXT;
                    }
                    else if (value.Contains("INT"))
                    {
                        return PsgRfSrcPMSource.INT;
                    }
                    else
                    {
                        return PsgRfSrcPMSource.Source_Err;

                    }

                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string state = "INT";
                    // The default is INT, so INT and Source_Err both send INT. Only EXT changes
                    // it.
                    switch (value)
                    {
                        
                        case PsgRfSrcPMSource.EXT:
                            {
                                state = "EXT";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set source of Phase Modulation"));
                    err = common.WriteDevice(":PM:SOUR " + state);

                }
            }
            /// <summary>
            /// Queries and selects the PM bandwidth, either HIGH or NORM.
            /// </summary>
            public override PsgRfSrcPMSelectBW PMSelectBandwidth
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of selected PM bandwidth"));
                    err = common.ReadDevice(":PM:BWID?", ref value);
                    
                    // HIGH is tested before NORM. Any other reply, including an empty one, maps to
                    // PMBW_Err.
                    if (value.Contains("HIGH"))
                    {
                        return PsgRfSrcPMSelectBW.HIGH;
                    }
                    else if (value.Contains("NORM"))
                    {
                        return PsgRfSrcPMSelectBW.NORM;
                    }
                    else
                    {
                        return PsgRfSrcPMSelectBW.PMBW_Err;

                    }

                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string state = "NORM";
                    // The default is NORM, so PMBW_Err also sends NORM.
                    switch (value)
                    {
                        
                        case PsgRfSrcPMSelectBW.HIGH:
                            {
                                state = "HIGH";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set selected bandwidht of Phase Modulation"));
                    err = common.WriteDevice(":PM:BWID " + state);

                }
            }
            
            /// <summary>
            /// Reads and writes the internal PM rate in hertz.
            /// </summary>
            public override double PMRateHz
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PMR = 0.0;
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query PM Rate in Hz."));
                    err = common.ReadDevice(":PM:INT:FREQ?", ref value);
                                        
                    // Both sides are cast to int so the check compares raw error codes. The reply
                    // is parsed only when the read reported no error.
                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        // Invariant-culture parsing accepts exponent form, so a reply like
                        // "1.0E+04" gives 10000. A non-numeric reply throws FormatException.
                        PMR = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PMR;
                    }
                    else
                    {
                        // On a failed read, the numeric value of the error enum is returned in
                        // place of a rate.
                        return (Convert.ToDouble(err)); 
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "Hz";                                      
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set PM Frequency in Hz"));
                    // For example, 10000 sends ":PM:INT:FREQ 10000Hz".
                    err = common.WriteDevice(":PM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }
            }

            /// <summary>
            /// Reads and writes the PM deviation in radians. Errors are handled the same way as in
            /// PMRateHz.
            /// </summary>
            public override double PMDeviationRad
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PMD = 0.0;
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query deviation of PM in Radians."));
                    err = common.ReadDevice(":PM:DEV?", ref value);

                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        PMD = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PMD;
                    }
                    else
                    {
                        // On a failed read, the error code's numeric value is returned in place of
                        // a deviation.
                        return (Convert.ToDouble(err)); 
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "Rad";                    
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set PM deviation in Radians"));
                    // For example, 0.5 sends ":PM:DEV 0.5Rad".
                    err = common.WriteDevice(":PM:DEV " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }

            }

            /// <summary>
            /// Sends five writes in a fixed order: state, source, bandwidth, rate, deviation. Each
            /// write is tried even if an earlier one failed, and a failure mask is returned instead
            /// of throwing.
            /// </summary>
            public override Int32 Configure(PsgRfSrcPMState PMState, PsgRfSrcPMSource PMSource, PsgRfSrcPMSelectBW PMSelectBW, double PMRateHz, double PMDeviationRad)
            { 
                Errors err1 = Errors.AGInstrumentErrorNoError;
                Errors err2 = Errors.AGInstrumentErrorNoError;
                Errors err3 = Errors.AGInstrumentErrorNoError;
                Errors err4 = Errors.AGInstrumentErrorNoError;
                Errors err5 = Errors.AGInstrumentErrorNoError;
            
                string state = "ON";
                // Maps the state the same way as the PMOnOff setter: anything but OFF sends ON.
                switch (PMState)
                {
                    case PsgRfSrcPMState.OFF:
                        {
                            state = "OFF";
                            break;
                        }
                }
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set state of Phase Modulation"));
                err1 = common.WriteDevice(":PM:STAT " + state);

                string state2 = "INT";
                // Maps the source the same way as the PMSource setter: anything but EXT sends INT.
                switch (PMSource)
                {
                    case PsgRfSrcPMSource.EXT:
                        {
                            state2 = "EXT";
                            break;
                        }
                }
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set source of Phase Modulation"));
                err2 = common.WriteDevice(":PM:SOUR " + state2);


                string state3 = "NORM";
                // Maps the bandwidth the same way as the PMSelectBandwidth setter: anything but
                // HIGH sends NORM.
                switch (PMSelectBW)
                {
                    case PsgRfSrcPMSelectBW.HIGH:
                        {
                            state3 = "HIGH";
                            break;
                        }
                }
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set BW of Phase Modulation"));
                err3 = common.WriteDevice(":PM:BWID " + state3);

                double sg_rate = PMRateHz;
                string Units1 = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set PM Rate"));
                // The rate is formatted in the invariant culture, so 10000.5 goes out as
                // "10000.5Hz" on any locale.
                err4 = common.WriteDevice(":PM:INT:FREQ " + sg_rate.ToString(CultureInfo.InvariantCulture) + Units1);

                double sg_dev = PMDeviationRad;
                string Units2 = "RAD";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Deviation of Phase Modulation"));
                // The deviation is sent with an uppercase unit, e.g. 1.2 becomes ":PM:DEV 1.2RAD".
                err5 = common.WriteDevice(":PM:DEV " + sg_dev.ToString(CultureInfo.InvariantCulture) + Units2);

                Int32 bit;
                Int32 b1, b2, b3, b4;
                bit = 0;
                b1 = 0; b2 = 0; b3 = 0; b4 = 0;


                // Each of the first four writes sets one flag when its result differs from the
                // no-error code.
                if (err1 != Errors.AGInstrumentErrorNoError) b1 = 1;
                if (err2 != Errors.AGInstrumentErrorNoError) b2 = 1;
                if (err3 != Errors.AGInstrumentErrorNoError) b3 = 1;
                if (err4 != Errors.AGInstrumentErrorNoError) b4 = 1;

                // Bit 0 is state, bit 1 source, bit 2 bandwidth and bit 3 rate. If the source and
                // rate writes fail, the result is 2 + 8 = 10. A result of 0 means all four
                // reported no error. The double from Math.Pow is exact for these small powers, so
                // the Int32 cast loses nothing.
                bit = (Int32)(b4 * Math.Pow(2, 3) + b3 * Math.Pow(2, 2) + b2 * Math.Pow(2, 1) + b1 * Math.Pow(2, 0));

                return bit;
            }
            
            /// <summary>
            /// Equals 8+4+2+1, the largest mask Configure can return.
            /// </summary>
            internal int totalBits = 15;
        }

        public partial class PsgRfSrcPulseModulation_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcPulseModulation
        {          

            internal IPSGRfSource BaseClass;
         
            CommonLibrary_xx common;

            internal IDirectIO DIO;

            /// <summary>
            /// Stores the shared host, I/O object and command library used by every pulse member.
            /// It must run before any property or method below.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;               
                common = commonLib;               
            }

           
            #region Pulse Modulation

            /// <summary>
            /// Queries and sets pulse modulation on/off.
            /// </summary>
            public override PsgRfSrcPulseState PulseOnOff
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of Pulse Modulation for selected path"));
                    err = common.ReadDevice(":PULM:STAT?", ref value);

                    // "0" is tested before "1". An empty or unexpected reply gives On_Off_Err.
                    if (value.Contains("0"))
                    {
                        return PsgRfSrcPulseState.OFF;
                    }
                    else if (value.Contains("1"))
                    {
                        return PsgRfSrcPulseState.ON;
                    }
                    else
                    {
                        return PsgRfSrcPulseState.On_Off_Err;

                    }
                    
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    
                    string state1 = "ON";
                    // Only OFF sends OFF. ON and On_Off_Err both send ON.
                    switch (value)
                    {
                        case PsgRfSrcPulseState.OFF:
                            {
                                state1 = "OFF";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set state of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:STAT " + state1);

                }
            }

            /// <summary>
            /// Queries and sets the pulse source.
            /// </summary>
            public override PsgRfSrcPulseSource PulseSource
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of Pulse Modulation source for selected path"));
                    err = common.ReadDevice(":PULM:SOUR?", ref value);

                    // Unlike the PM getter, INT is tested before EXT here, so a reply containing
                    // both reads as INT. Neither gives Source_Err.
                    if (value.Contains("INT"))
                    {
                        return PsgRfSrcPulseSource.INT;
                    }
                    else if (value.Contains("EXT"))
                    {
                        return PsgRfSrcPulseSource.EXT;
                    }
                    else
                    {
                        return PsgRfSrcPulseSource.Source_Err ;

                    }

                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    
                    string state2 = "INT";
                    // The default is INT, so Source_Err also sends INT.
                    switch (value)
                    {                        
                        case PsgRfSrcPulseSource.EXT:
                            {
                                state2 = "EXT";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set source of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:SOUR " + state2);
                }
            }
            
            /// <summary>
            /// Reads and writes the internal pulse delay in seconds.
            /// </summary>
            public override double PulseModPulseDelaySec
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PD = 0.0;
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Pulse Modulation Pulse Delay in seconds."));
                    err = common.ReadDevice(":PULM:INT:DEL?", ref value);

                    // The reply is parsed only on a no-error read. Otherwise the error's numeric
                    // value is returned as if it were a delay.
                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        PD = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PD;
                    }
                    else
                    {
                        return (Convert.ToDouble(err)); ;
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "SEC";
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Pulse Delay in seconds"));
                    // Default double formatting switches to exponent form for small values, so
                    // 2.5E-06 sends ":PULM:INT:DEL 2.5E-06SEC".
                    err = common.WriteDevice(":PULM:INT:DEL " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }
                
            }
            
            /// <summary>
            /// Reads and writes the internal pulse type: free-run, square wave, triggered or gated.
            /// </summary>
            public override PsgRfSrcPulseType  PulseModType
            {
                get
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string value = "";

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query status of Pulse Modulation control for selected path"));
                    err = common.ReadDevice(":PULM:SOUR:INT?", ref value);

                    // Tests run in the order FRUN, SQU, TRIG, GATE, and the first match wins. Any
                    // other reply gives PulseType_Err.
                    if (value.Contains("FRUN"))
                    {
                        return PsgRfSrcPulseType.FRUN;
                    }

                    else if (value.Contains("SQU"))
                    {
                        return PsgRfSrcPulseType.Squarewave;
                    }
                    else if (value.Contains("TRIG"))
                    {
                        return PsgRfSrcPulseType.Trigger;
                    }
                    else if (value.Contains("GATE"))
                    {
                        return PsgRfSrcPulseType.Gate;
                    }
                    else
                    {
                        return PsgRfSrcPulseType.PulseType_Err;

                    }

                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    
                    // FRUN is the starting value, so PulseType_Err or any unlisted member sends
                    // FRUN.
                    string state3 = "FRUN";
                    switch (value)
                    {
                        case PsgRfSrcPulseType.FRUN:
                            {
                                state3 = "FRUN";
                                break;
                            }
                        case PsgRfSrcPulseType.Squarewave:
                            {
                                state3 = "SQU";
                                break;
                            }
                        case PsgRfSrcPulseType.Trigger:
                            {
                                state3 = "TRIG";
                                break;
                            }
                        case PsgRfSrcPulseType.Gate:
                            {
                                state3 = "GATE";
                                break;
                            }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set type of Pulse Modulation"));
                    err = common.WriteDevice(":PULM:SOUR:INT " + state3);
                }
            }
           
            /// <summary>
            /// Reads and writes the internal pulse rate in hertz.
            /// </summary>
            public override double PulseModPulseRateHz
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PR = 0.0;
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Pulse Modulation Pulse Rate in Hz."));
                    err = common.ReadDevice(":PULM:INT:FREQ?", ref value);

                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        PR = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PR;
                    }
                    else
                    {
                        // On a failed read, the error code's numeric value is returned in place of
                        // a rate.
                        return (Convert.ToDouble(err)); 
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "HZ";
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Pulse Rate in Hz"));
                    // For example, 1000 sends ":PULM:INT:FREQ 1000HZ".
                    err = common.WriteDevice(":PULM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }
            }
            
            /// <summary>
            /// Reads and writes the internal pulse width in seconds. Errors are handled the same
            /// way as in the rate getter.
            /// </summary>
            public override double PulseModPulseWidthSec
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PW = 0.0;

                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Pulse Modulation Pulse Width in Sec."));
                    err = common.ReadDevice(":PULM:INT:PWID?", ref value);

                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        PW = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PW;
                    }
                    else
                    {
                        return (Convert.ToDouble(err)); 
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "SEC";
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Pulse Width in Seconds"));
                    // For example, 1E-05 sends ":PULM:INT:PWID 1E-05SEC".
                    err = common.WriteDevice(":PULM:INT:PWID " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }
            }
            
            /// <summary>
            /// Reads and writes the internal pulse period in seconds.
            /// </summary>
            public override double PulseModPulsePeriodSec
            {
                get
                {
                    string value = "";
                    Errors err = Errors.AGInstrumentErrorNoError;
                    double PP = 0.0;
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Query Pulse Modulation Pulse Period in Seconds."));
                    err = common.ReadDevice(":PULM:INT:PER?", ref value);

                    if ((int)err == (int)Errors.AGInstrumentErrorNoError)
                    {
                        PP = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        return PP;
                    }
                    else
                    {
                        // On a failed read, the error code's numeric value is returned in place of
                        // a period.
                        return (Convert.ToDouble(err)); 
                    }
                }
                set
                {
                    Errors err = Errors.AGInstrumentErrorNoError;
                    string Units = "SEC";
                    
                    common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Pulse Period in seconds"));
                    // For example, 0.001 sends ":PULM:INT:PER 0.001SEC".
                    err = common.WriteDevice(":PULM:INT:PER " + value.ToString(CultureInfo.InvariantCulture) + Units);

                }
            }

            /// <summary>
            /// Sets up a free-running internal pulse in one call. Each write is tried even after an
            /// earlier failure, and a failure mask is returned. The writes go in the order state,
            /// type, period, delay, width, which differs from the parameter order.
            /// </summary>
            public override Int32 ConfigureFreeRunPulse(PsgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec)
            {
                Errors err1 = Errors.AGInstrumentErrorNoError;
                Errors err2 = Errors.AGInstrumentErrorNoError;
                Errors err3 = Errors.AGInstrumentErrorNoError;
                Errors err4 = Errors.AGInstrumentErrorNoError;
                Errors err5 = Errors.AGInstrumentErrorNoError;

                string state1 = "ON";
                // Anything but OFF sends ON, the same mapping as the PulseOnOff setter.
                switch (PulseState)
                {
                    case PsgRfSrcPulseState.OFF:
                        {
                            state1 = "OFF";
                            break;
                        }
                }
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set state of Pulse Modulation"));
                err1 = common.WriteDevice(":PULM:STAT " + state1);

                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Source to Internal:Freerun"));
                // The pulse type is always forced to free-run here, whatever PulseModType held
                // before.
                err2 = common.WriteDevice(":PULM:SOUR:INT FRUN");
                double period = PulsePeriodSec;
                string Units1 = "s";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Period"));
                // A lowercase "s" unit is used, e.g. 0.001 sends ":PULM:INT:PER 0.001s".
                err3 = common.WriteDevice(":PULM:INT:PER " + period.ToString(CultureInfo.InvariantCulture) + Units1);

                double delay = PulseDelaySec;
                string Units2 = "s";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Delay"));
                // The delay is written after the period, e.g. 1E-06 sends ":PULM:INT:DEL 1E-06s".
                err4 = common.WriteDevice(":PULM:INT:DEL " + delay.ToString(CultureInfo.InvariantCulture) + Units2);

                double width = PulseWidthSec;
                string Units3 = "s";
                common.LogDebugInfo(LogVerbosityEnum.MEDIUM, common.createLogMessage("Set Pulse Modulation Pulse Width"));
                // The width is written last, e.g. 2E-05 sends ":PULM:INT:PWID 2E-05s".
                err5 = common.WriteDevice(":PULM:INT:PWID " + width.ToString(CultureInfo.InvariantCulture) + Units3);

                Int32 bit;
                Int32 b1, b2, b3, b4;
                bit = 0;
                b1 = 0; b2 = 0; b3 = 0; b4 = 0;


                // Bit 0 is the state write, bit 1 the free-run type, bit 2 the period and bit 3
                // the delay.
                if (err1 != Errors.AGInstrumentErrorNoError) b1 = 1;
                if (err2 != Errors.AGInstrumentErrorNoError) b2 = 1;
                if (err3 != Errors.AGInstrumentErrorNoError) b3 = 1;
                if (err4 != Errors.AGInstrumentErrorNoError) b4 = 1;

                // If only the period write fails, the result is 4. If the state and delay writes
                // fail, it is 1 + 8 = 9. A result of 0 means all four reported no error.
                bit = (Int32)(b4 * Math.Pow(2, 3) + b3 * Math.Pow(2, 2) + b2 * Math.Pow(2, 1) + b1 * Math.Pow(2, 0));

                return bit;


            }

            #endregion
        }
    }

}
