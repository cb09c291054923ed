/*
 * Four nested classes of the MXG RF source driver turn property reads and writes into SCPI command
 * strings for the ARB player, frequency modulation, attenuator/ALC and system functions. Each
 * class holds a CommonLibrary_xx handed to it by Initialize, and every member sends text through
 * that library's WriteDevice or parses the text ReadDevice returns. Initialize must therefore run
 * before any member is used, since every member dereferences that library reference. Numeric
 * getters parse replies with the invariant culture and some return the error code in place of a
 * reading; state getters match characters in the reply, and setters keep the returned error
 * without passing it on.
 */
namespace Agilent.Etms.Drivers {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Agilent.Apa.MfgTools.MfgUtils;
    using Agilent.Etms.Drivers.Interfaces;
    using System.Globalization;
    
    public partial class MXGRfSource : StandAloneVisaInstrumentBase, Agilent.Etms.Drivers.Interfaces.IMXGRfSource {
        
        /// <summary>
        /// Drives the dual ARB waveform player: IQ modulator attenuation, run-time scaling, sample
        /// clock, baseband offset, play state and waveform selection.
        /// </summary>
        public class MxgRfSrcDualArb_xx : Agilent.Etms.Drivers.Interfaces.MxgRfSrcDualArb {
            
            /// <summary>
            /// Hosting source and direct I/O handle are kept here; every member below reaches the
            /// instrument only through the common library.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IMXGRfSource BaseClass;
            
            /// <summary>
            /// Shared library for logging, command writes and query reads; stays null until
            /// Initialize runs.
            /// </summary>
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;
            
            /// <summary>
            /// Stores the three references; call it once before touching any property, or the first
            /// member throws NullReferenceException on the null library.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IMXGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, 
                    Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib) {
                this.BaseClass = Hoster;
                this.DIO = IO;
                this.common = commonLib;
            }
            
            /// <summary>
            /// Attenuate IQ modulator in dB
            /// </summary>
            public override double ArbModulatorAttenuatorDB {
                // Sends the attenuation query and parses the reply as a dB figure with the
                // invariant culture, so a reply such as "3.5" reads as 3.5 whatever the PC's
                // locale.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query IQ Modulator Attenuation Level"));
                    error = common.ReadDevice(":RAD:ARB:IQ:MOD:ATT?", ref respond);
                    // Only a zero error code lets the reply be parsed; a nonzero code skips
                    // parsing entirely.
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture);
                        return retvalue;
                    }
                    else {
                        // On a failed read the numeric value of the error code comes back in place
                        // of a reading.
                        return Convert.ToDouble(error);
                    }
                }
                // Formats the value with the invariant culture and appends "DB", so 6.5 is sent as
                // ":RAD:ARB:IQ:MOD:ATT 6.5DB"; the write error is kept locally and not reported to
                // the caller.
                set {
                    Errors error = 0;
                    string myUnits = "DB";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set IQ Modulator Attenuation level in dB"));
                    error = common.WriteDevice((":RAD:ARB:IQ:MOD:ATT " + (value.ToString(CultureInfo.InvariantCulture) + myUnits)));
                }
            }
            
            /// <summary>
            /// Run Timescaling
            /// </summary>
            public override double ArbRunTimeScalingPercent {
                // Reads the run-time scaling percentage and returns it as sent by the instrument,
                // with no unit conversion.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query Arb Run Time Scaling factor in %"));
                    error = common.ReadDevice(":RAD:ARB:RSCALING?", ref respond);
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture);
                        return retvalue;
                    }
                    else {
                        // A failed read yields the error code's numeric value rather than a
                        // percentage.
                        return Convert.ToDouble(error);
                    }
                }
                // Unlike the other numeric setters here, no unit suffix is appended: 80 is sent as
                // ":RAD:ARB:RSCALING 80".
                set {
                    Errors error = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Arb Run Time Scale Value in %"));
                    error = common.WriteDevice((":RAD:ARB:RSCALING " 
                                    + value.ToString(CultureInfo.InvariantCulture)));
                }
            }
            
            /// <summary>
            /// Sample rate
            /// </summary>
            public override double ArbSampleClockMHz {
                // The instrument replies in Hz, so the parsed value is divided by 1,000,000 to
                // give MHz: a reply of "1.5E+07" becomes 15.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source for current Arb Sample clock rate in MHz."));
                    error = common.ReadDevice(":RAD:ARB:SCL:RATE?", ref respond);
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture)/1000000;
                        return retvalue;
                    }
                    else {
                        // On a failed read the error code's value is returned undivided, not
                        // scaled to MHz.
                        return Convert.ToDouble(error);
                    }
                }
                // The setter leaves the conversion to the instrument by appending "MHz": 15 is
                // sent as ":RAD:ARB:SCL:RATE 15MHz", which the getter then reads back as 15.
                set {
                    Errors error = 0;
                    string myUnits = "MHz";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Arb Sample clock rate in MHz."));
                    error = common.WriteDevice((":RAD:ARB:SCL:RATE " + (value.ToString(CultureInfo.InvariantCulture) + myUnits)));
                }
            }
            
            /// <summary>
            /// BaseBand Offset Frequency
            /// </summary>
            public override double BaseBandFreqOffsetMHz {
                // Same Hz-to-MHz path as the sample clock: a reply of "2500000" yields 2.5.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source for its baseband frequency offset in MHz."));
                    error = common.ReadDevice(":RAD:ARB:BAS:FREQ:OFFSET?", ref respond);
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture)/1000000;
                        return retvalue;
                    }
                    else {
                        return Convert.ToDouble(error);
                    }
                }
                // Appends "MHz" so the value goes out in the same unit the getter returns, e.g.
                // -1.25 becomes ":RAD:ARB:BAS:FREQ:OFFSET -1.25MHz".
                set {
                    Errors error = 0;
                    string myUnits = "MHz";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set baseband frequency offset value in MHz."));
                    error = common.WriteDevice((":RAD:ARB:BAS:FREQ:OFFSET " + (value.ToString(CultureInfo.InvariantCulture) + myUnits)));
                }
            }
            
            /// <summary>
            /// Play back state of DUAL ARB.
            /// </summary>
            public override MxgRfSrcArbState DualArbState {
                // Maps the play-state reply by character search, not by parsing: the "0" test runs
                // first, so any reply holding a 0 reads as OFF even if it also holds a 1.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of Dual Arb waveform play back state"));
                    // The read error is not checked; the state is decided only from whatever text
                    // ends up in the reply.
                    error = common.ReadDevice(":RAD:ARB:STAT?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcArbState.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcArbState.ON;
                        }
                        else {
                            // A reply with neither digit comes back as the enum cast from -1, a
                            // value outside the named members.
                            return ((MxgRfSrcArbState)(-1));
                        }
                    }
                }
                // Only OFF sends "OFF"; every other value, including the -1 the getter can return,
                // sends "ON".
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcArbState.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of Dual Arb waveform play back state"));
                    error = common.WriteDevice((":RAD:ARB:STAT " + outValue));
                }
            }
            
            /// <summary>
            /// Load Arb file.
            /// </summary>
            public override void LoadArbWaveform(string WaveformName) {
                Errors error = 0;
                string sCmd;
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Load selected Arb waveform into BBG memory for playback."));
                sCmd = ":RAD:ARB:WAV ";
                // The verbatim string supplies the opening double quote, and the escaped quote
                // appended after the name closes it.
                sCmd += @"""WFM1:";
                sCmd += WaveformName;
                sCmd += "\"";
                error = common.WriteDevice(sCmd);
            }
            internal int totalBits = 15;
        }
        
        /// <summary>
        /// Drives frequency modulation: on/off state, modulation source, internal rate and
        /// deviation, plus a Configure method that writes all four in one call.
        /// </summary>
        public class MxgRfSrcFrequencyModulation_xx : Agilent.Etms.Drivers.Interfaces.MxgRfSrcFrequencyModulation {
            
            internal Agilent.Etms.Drivers.Interfaces.IMXGRfSource BaseClass;
            
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;
            
            /// <summary>
            /// Must be called before any member below, which all go through the stored library
            /// reference.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IMXGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, 
                    Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib) {
                this.BaseClass = Hoster;
                this.DIO = IO;
                this.common = commonLib;
            }
            
            /// <summary>
            /// On/Off state of Frequency Modulation
            /// </summary>
            public override MxgRfSrcFMState FMOnOff {
                // The reply is matched by character: "0" is checked before "1", so a reply holding
                // both reads as OFF.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of Frequency Modulation for selected path"));
                    error = common.ReadDevice(":FM:STAT?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcFMState.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcFMState.ON;
                        }
                        else {
                            // Neither digit present gives the enum cast from -1 instead of ON or
                            // OFF.
                            return ((MxgRfSrcFMState)(-1));
                        }
                    }
                }
                // OFF maps to "OFF"; any other value falls to the default and turns FM on.
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcFMState.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of Frequency Modulation"));
                    error = common.WriteDevice((":FM:STAT " + outValue));
                }
            }
            
            /// <summary>
            /// Frequency modulation source selection
            /// </summary>
            public override MxgRfSrcFMSource FMSource {
                // Source is read by substring: "EXT" is tested before "INT", and a reply
                // containing neither comes back as the enum cast from -1.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of source of FM"));
                    error = common.ReadDevice(":FM:SOUR?", ref respond);
                    if (respond.Contains("EXT")) {
                        return MxgRfSrcFMSource.EXT;
                    }
                    else {
                        if (respond.Contains("INT")) {
                            return MxgRfSrcFMSource.INT;
                        }
                        else {
                            return ((MxgRfSrcFMSource)(-1));
                        }
                    }
                }
                // Only EXT sends "EXT"; every other value, including -1, selects the internal
                // source.
                set {
                    Errors error = 0;
                    string outValue = "INT";
                    switch (value) {
                        case MxgRfSrcFMSource.EXT:
                            outValue = "EXT";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set source of Frequency Modulation"));
                    error = common.WriteDevice((":FM:SOUR " + outValue));
                }
            }
            
            /// <summary>
            /// Rate of Internal deviation in Hz
            /// </summary>
            public override double FMRateHz {
                // Queries the internal FM rate in Hz; no scaling is applied, and a failed read
                // returns the error code's value instead.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query FM Rate in Hz."));
                    error = common.ReadDevice(":FM:INT:FREQ?", ref respond);
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture);
                        return retvalue;
                    }
                    else {
                        return Convert.ToDouble(error);
                    }
                }
                // Appends "Hz" after the invariant-culture number, so 1000 becomes ":FM:INT:FREQ
                // 1000Hz".
                set {
                    Errors error = 0;
                    string myUnits = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set FM Frequency in Hz"));
                    error = common.WriteDevice((":FM:INT:FREQ " + (value.ToString(CultureInfo.InvariantCulture) + myUnits)));
                }
            }
            
            /// <summary>
            /// Deviation of Internal deviation in Hz
            /// </summary>
            public override double FMDeviationHz {
                // Deviation is read in Hz straight from the reply; on a read error the numeric
                // error code is returned in its place.
                get {
                    string respond = "";
                    Errors error = 0;
                    double retvalue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query deviation of FM in Hz."));
                    error = common.ReadDevice(":FM:DEV?", ref respond);
                    if (error == 0) {
                        retvalue = Convert.ToDouble(respond, CultureInfo.InvariantCulture);
                        return retvalue;
                    }
                    else {
                        return Convert.ToDouble(error);
                    }
                }
                // A deviation of 5000 goes out as ":FM:DEV 5000Hz"; the write result is not passed
                // back.
                set {
                    Errors error = 0;
                    string myUnits = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set FM deviation in Hz"));
                    error = common.WriteDevice((":FM:DEV " + (value.ToString(CultureInfo.InvariantCulture) + myUnits)));
                }
            }
            
            /// <summary>
            /// FM configuration.
            /// </summary>
            public override int Configure(MxgRfSrcFMState FMState, MxgRfSrcFMSource FMSource, double FMRateHz, double FMDeviationHz) {
                // Sends state, source, rate and deviation in that order, each as its own write,
                // and packs the four write results into a bit mask instead of stopping at the
                // first failure, so later writes are still attempted after an earlier one fails.
                Errors error = 0;
                Errors error0 = 0;
                Errors error1 = 0;
                Errors error2 = 0;
                string outValue = "ON";
                // Same mapping as the FMOnOff setter: only OFF turns modulation off, every other
                // value turns it on.
                switch (FMState) {
                    case MxgRfSrcFMState.OFF:
                        outValue = "OFF";
                        break;
                    default:
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of Frequency Modulation"));
                error = common.WriteDevice((":FM:STAT " + outValue));
                string outValue0 = "INT";
                // Same mapping as the FMSource setter: only EXT selects the external source.
                switch (FMSource) {
                    case MxgRfSrcFMSource.EXT:
                        outValue0 = "EXT";
                        break;
                    default:
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set source of Frequency Modulation"));
                error0 = common.WriteDevice((":FM:SOUR " + outValue0));
                double FrequencyValue = FMRateHz;
                string unit = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Rate of Frequency Modulation"));
                // Rate and deviation go out with an "Hz" suffix in invariant culture, matching the
                // single-property setters.
                error1 = common.WriteDevice((":FM:INT:FREQ " 
                                + (FrequencyValue.ToString(CultureInfo.InvariantCulture) + unit)));
                double deviation = FMDeviationHz;
                string deviationUnit = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Deviation of Frequency Modulation"));
                error2 = common.WriteDevice((":FM:DEV " 
                                + (deviation.ToString(CultureInfo.InvariantCulture) + deviationUnit)));
                int retperEquipmentSetupItem = 0;
                int bit1 = 0;
                int bit2 = 0;
                int bit3 = 0;
                int bit4 = 0;
                // Each nonzero write result sets one flag; the flag's position records which of
                // the four writes failed.
                if ((error != 0)) {
                    bit1 = 1;
                }
                if ((error0 != 0)) {
                    bit2 = 1;
                }
                if ((error1 != 0)) {
                    bit3 = 1;
                }
                if ((error2 != 0)) {
                    bit4 = 1;
                }
                // Flags are weighted 1, 2, 4, 8 for state, source, rate and deviation; if the
                // source and deviation writes fail the result is 2 + 8 = 10, and 0 means all four
                // writes succeeded.
                retperEquipmentSetupItem = ((int)(((bit4 * ((int)(Math.Pow(2, 3)))) 
                            + ((bit3 * ((int)(Math.Pow(2, 2)))) 
                            + ((bit2 * ((int)(Math.Pow(2, 1)))) 
                            + ((bit1 * ((int)(Math.Pow(2, 0)))) + 0))))));
                return retperEquipmentSetupItem;
            }
            internal int totalBits = 15;
        }
        
        /// <summary>
        /// Drives the output attenuator and automatic level control: attenuator hold and bypass,
        /// attenuation level, ALC level and ALC on/off.
        /// </summary>
        public class MxgRfSrcAttenuator_xx : Agilent.Etms.Drivers.Interfaces.MxgRfSrcAttenuator {
            
            internal Agilent.Etms.Drivers.Interfaces.IMXGRfSource BaseClass;
            
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;
            
            /// <summary>
            /// Stores the library reference every property below depends on; call it first.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IMXGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, 
                    Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib) {
                this.BaseClass = Hoster;
                this.DIO = IO;
                this.common = commonLib;
            }
            
            /// <summary>
            /// Attenuator hold.
            /// </summary>
            public override MxgRfSrcAttenHold AttenuatorHold {
                // Hold is read from the attenuator auto setting with the sense reversed: a reply
                // of "0" (auto off) maps to hold ON, and "1" (auto on) maps to hold OFF.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of Attenuator Hold mode"));
                    error = common.ReadDevice(":SOURce:POWer:ATTenuation:AUTO?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcAttenHold.ON;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcAttenHold.OFF;
                        }
                        else {
                            // A reply holding neither digit returns the enum cast from -1.
                            return ((MxgRfSrcAttenHold)(-1));
                        }
                    }
                }
                // The write is reversed the same way as the read: hold ON sends "OFF" to the auto
                // setting, and every other value sends "ON", releasing hold.
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcAttenHold.ON:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of Attenuator Hold mode"));
                    error = common.WriteDevice((":SOURce:POWer:ATTenuation:AUTO " + outValue));
                }
            }
            
            /// <summary>
            /// Attenuator bypass.
            /// </summary>
            public override MxgRfSrcAttenBypass AttenuatorBypass {
                // Bypass is read directly: "0" gives OFF, "1" gives ON, checked in that order, and
                // anything else gives the enum cast from -1.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of Attenuator Bypass mode"));
                    error = common.ReadDevice(":POW:ATT:BYPASS?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcAttenBypass.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcAttenBypass.ON;
                        }
                        else {
                            return ((MxgRfSrcAttenBypass)(-1));
                        }
                    }
                }
                // Only OFF disables the bypass; any other value, including -1, sends "ON".
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcAttenBypass.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state Attenuation Bypass mode"));
                    error = common.WriteDevice((":POW:ATT:BYPASS " + outValue));
                }
            }
            
            /// <summary>
            /// Attenuator level
            /// </summary>
            public override int AttenuatorLevel {
                // The read error is not checked and the reply goes straight to Convert.ToInt16,
                // which uses the current culture and throws FormatException on an empty reply or
                // one with a decimal point, such as "10.00".
                get {
                    Errors error = 0;
                    string respond = "";
                    int returnValue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Get RF Source Attuation Level"));
                    error = common.ReadDevice(":SOURce:POWer:ATTenuation?", ref respond);
                    returnValue = Convert.ToInt16(respond);
                    return returnValue;
                }
                // The integer is sent with no unit, e.g. 20 becomes ":SOURce:POWer:ATTenuation
                // 20".
                set {
                    Errors error = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set RF Source Attenuation Level"));
                    error = common.WriteDevice((":SOURce:POWer:ATTenuation " + value.ToString()));
                }
            }
            
            /// <summary>
            /// ALC Level  when ALC mode = OFF
            /// </summary>
            public override double AlcLevel {
                get {
                    Errors error = 0;
                    string respond = "";
                    double returnValue = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Get RF Source ALC Level"));
                    error = common.ReadDevice(":SOURce:POWer:ALC:LEVel?", ref respond);
                    returnValue = Convert.ToDouble(respond, CultureInfo.InvariantCulture);
                    return returnValue;
                }
                // The level is written in invariant culture with no unit suffix.
                set {
                    Errors error = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set RF Source ALC Level"));
                    error = common.WriteDevice((":SOURce:POWer:ALC:LEVel " 
                                    + value.ToString(CultureInfo.InvariantCulture)));
                }
            }
            
            /// <summary>
            /// ALC mode
            /// </summary>
            public override MxgRfSrcAlcState AlcMode {
                // The ALC state is decoded like the other on/off queries: a "0" anywhere means
                // OFF, otherwise a "1" means ON, otherwise the enum cast from -1.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of ALC mode"));
                    error = common.ReadDevice(":SOURce:POWer:ALC:STATe?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcAlcState.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcAlcState.ON;
                        }
                        else {
                            return ((MxgRfSrcAlcState)(-1));
                        }
                    }
                }
                // Only OFF switches ALC off; any other value turns it on.
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcAlcState.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of ALCmode"));
                    error = common.WriteDevice((":SOURce:POWer:ALC:STATe " + outValue));
                }
            }
            internal int totalBits = 15;
        }
        
        public partial class MxgRfSrcSystem_xx : Agilent.Etms.Drivers.Interfaces.MxgRfSrcSystem {
            
            /// <summary>
            /// Stored by Initialize with the two fields below; the members of this class reach the
            /// instrument only through the common library.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IMXGRfSource BaseClass;
            
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;
            
            /// <summary>
            /// Must run before any member below, which all dereference the common library.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IMXGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, 
                    Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib) {
                this.BaseClass = Hoster;
                this.DIO = IO;
                this.common = commonLib;
            }
            
            /// <summary>
            /// Wait for all pending operations to complete
            /// </summary>
            public override bool OperationComplete {
                // Under IEEE 488.2, *OPC? replies only once all pending operations finish, so this
                // read also waits for the instrument.
                get {
                    Errors error = 0;
                    string operationVar = "";
                    bool retVar1 = false;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query operation complete Setting"));
                    error = common.ReadDevice("*OPC?", ref operationVar);
                    // A reply of exactly 1 gives true; any other number gives false, and a reply
                    // that does not parse as an integer is caught and silently gives false.
                    try {
                        if ((Convert.ToInt32(operationVar) == 1)) {
                            retVar1 = true;
                        }
                    }
                    catch {
                    }
                    return retVar1;
                }
                // The assigned value is ignored: every assignment sends the same command.
                set {
                    Errors error = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Setting operation complete "));
                    // *OPC takes no parameter, so the flag is not sent.
                    error = common.WriteDevice("*OPC");
                }
            }
            
            /// <summary>
            /// System Error Message
            /// </summary>
            public override string SystemErrorMessage {
                // Returns one raw entry from the instrument's error queue as text; the read error
                // is not checked, so a failed read returns whatever text the reply holds.
                get {
                    Errors error = 0;
                    string myResp = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Querying for System Error Message"));
                    error = common.ReadDevice("SYSTEM:ERROR?", ref myResp);
                    return myResp;
                }
            }
            
            /// <summary>
            /// Clear System Error Queue
            /// </summary>
            public override void ClearSystemErrorQueue() {
                // Drains the error queue by reading entries until one contains "+0", the SCPI code
                // for an empty queue, or until 100 reads after the first have been made.
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                int counter = 0;
                int count = 0;
                temp.Append("");
                counter = 0;
                count = 100;
                try {
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Clearing System Error Queue"));
                    // The first entry is read before the loop, so a queue that is already empty
                    // costs one read and reports 0 cleared.
                    temp.Append(this.SystemErrorMessage);
                    // Example: with two errors queued, the first read returns error one, the loop
                    // reads error two (counter 1), then "+0,No error" (counter 2), and the loop
                    // stops.
                    while (((temp.ToString().Contains("+0") != true) 
                                && (counter < count))) {
                        if ((counter < count)) {
                            counter++;
                            // The builder is emptied before each read so the "+0" test sees only
                            // the latest entry.
                            temp.Remove(0, temp.Length);
                            temp.Append(this.SystemErrorMessage);
                        }
                    }
                    // The count logged is the number of reads made inside the loop, not including
                    // the first read.
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage((counter.ToString() + " System Errors cleared")));
                }
                catch (Exception myDriverException) {
                    // Any exception from the queries is logged at error level and then rethrown to
                    // the caller.
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(("Exception Caught: " 
                                        + myDriverException.Message.ToString())));
                    // Pass the exception on to the caller
                    throw myDriverException;
                }
            }
            
            /// <summary>
            /// Performs instrument preset to default settings
            /// </summary>
            public override Errors Preset() {
                // Resets the instrument with *RST, then clears status with *CLS only if the reset
                // write returned no error; the result is the first failing write's error, or 0 if
                // both succeeded.
                Errors error = 0;
                common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Presetting to Default Values"));
                error = common.WriteDevice("*RST");
                if ((error == 0)) {
                    error = common.WriteDevice("*CLS");
                }
                return error;
            }
            
            /// <summary>
            /// On/Off state of RF Output.
            /// </summary>
            public override MxgRfSrcOnOff RFOnOff {
                // Output state is decoded by digit search, "0" before "1".
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of RF output"));
                    error = common.ReadDevice("OUTPut:STATe?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcOnOff.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcOnOff.ON;
                        }
                        else {
                            // Unlike the other state getters, an unrecognised reply reads as OFF
                            // here rather than as the enum cast from -1.
                            return MxgRfSrcOnOff.OFF;
                        }
                    }
                }
                // Only OFF turns the RF output off; every other value sends "ON".
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcOnOff.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state of RF Output"));
                    error = common.WriteDevice((":OUTPut:STATe " + outValue));
                }
            }
            
            /// <summary>
            /// On/Off state of modulation for RF output.
            /// </summary>
            public override MxgRfSrcOnOff ModulationOnOff {
                // The modulation state reply is decoded like RFOnOff except that a reply with
                // neither digit returns the enum cast from -1.
                get {
                    Errors error = 0;
                    string respond = "";
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Get status of modulation of RF output"));
                    error = common.ReadDevice("OUTPut:MODulation:STATe?", ref respond);
                    if (respond.Contains("0")) {
                        return MxgRfSrcOnOff.OFF;
                    }
                    else {
                        if (respond.Contains("1")) {
                            return MxgRfSrcOnOff.ON;
                        }
                        else {
                            return ((MxgRfSrcOnOff)(-1));
                        }
                    }
                }
                // OFF sends "OFF"; any other value, including -1, enables modulation on the
                // output.
                set {
                    Errors error = 0;
                    string outValue = "ON";
                    switch (value) {
                        case MxgRfSrcOnOff.OFF:
                            outValue = "OFF";
                            break;
                        default:
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set modulation state of RF Output"));
                    error = common.WriteDevice((":OUTPut:MODulation:STATe " + outValue));
                }
            }
            
        }
    }
}
