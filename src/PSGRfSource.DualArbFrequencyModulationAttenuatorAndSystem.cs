/*
 * Drives an RF signal generator's dual ARB playback, frequency modulation, attenuator and ALC, and
 * system output and error-queue handling by turning property reads and writes into SCPI text sent
 * through a shared common library. Four nested classes each hold the same references, filled by
 * Initialize, which must run first because every member logs and does I/O through that library.
 * Numeric getters parse replies with the invariant culture and, on a failed read, return the
 * Errors code as a number instead. State getters match reply text to an enum member. Setters map
 * enums to command words; only Configure and Preset return a status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Agilent.Etms.Drivers.Interfaces;
using Agilent.Etms.MeasurementDrivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

// Description:     This module implements the  PSG RF Source instrument driver functionality 
//                  hosting the function calls for the Frequency, 
//                  Attenuator, System and  Modulation  PSG RF Source class driver.
namespace Agilent.Etms.Drivers
{
    public partial class PSGRfSource
    {
        /// <summary>
        /// Maps the dual ARB controls to ":RAD:ARB" commands: I/Q modulator attenuation in dB,
        /// run-time scaling in percent, sample clock and baseband offset in MHz, playback on/off
        /// and waveform selection.
        /// </summary>
        public class PsgRfSrcDualArb_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcDualArb
        {
            internal Agilent.Etms.Drivers.Interfaces.IPSGRfSource BaseClass;
            /// <summary>
            /// Every read, write and log entry in this class goes through this library, so it is
            /// null, and each member fails, until Initialize has run.
            /// </summary>
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;

            /// <summary>
            /// Only stores the three references and sends nothing to the instrument, so it can be
            /// called before any connection exists; the owning driver has to call it before using
            /// any property.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IPSGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;


                // EncapsulationWork: Instantiate the common library.
                common = commonLib;
            }


            /// <summary>
            /// Attenuation of the ARB I/Q modulator, exchanged with the instrument in dB, so no
            /// scaling is applied in either direction.
            /// </summary>
            public override double ArbModulatorAttenuatorDB
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    // Each access logs at High verbosity before doing any I/O, so a trace shows
                    // the attempt even when the read then fails.
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query IQ Modulator Attenuation Level"));

                    // ReadDevice returns the status and fills reply through ref; the reply is only
                    // parsed when that status is NoError.
                    retVal = common.ReadDevice(":RAD:ARB:IQ:MOD:ATT?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        // The invariant culture keeps '.' as the decimal mark whatever the
                        // machine's regional settings, so a reply such as "12.5" is read the same
                        // on every PC rather than being misread or rejected.
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture);
                        return dblValue;
                    }
                    else
                    {
                        // On a failed read, the Errors value is converted to its underlying number
                        // and returned in place of the attenuation reading.
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "DB";
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set IQ Modulator Attenuation level in dB"));
                    // For value 10.5 this sends ":RAD:ARB:IQ:MOD:ATT 10.5DB"; the number and the
                    // unit are joined with no space between them.
                    retVal = common.WriteDevice(":RAD:ARB:IQ:MOD:ATT " + value.ToString(CultureInfo.InvariantCulture) + param2);

                }

            }

            /// <summary>
            /// Run-time scaling as a percentage; unlike the other ARB numbers, writes carry no unit
            /// suffix.
            /// </summary>
            public override double ArbRunTimeScalingPercent
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query Arb Run Time Scaling factor in %"));

                    retVal = common.ReadDevice(":RAD:ARB:RSCALING?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture);
                        return dblValue;
                    }
                    else
                    {
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set Arb Run Time Scale Value in %"));

                    // For value 70 this sends ":RAD:ARB:RSCALING 70".
                    retVal = common.WriteDevice(":RAD:ARB:RSCALING " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// The instrument reports the sample clock in Hz, so the getter divides by 1,000,000,
            /// while the setter sends the number with an explicit MHz unit; the caller deals only
            /// in MHz both ways.
            /// </summary>
            public override double ArbSampleClockMHz
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query source for current Arb Sample clock rate in MHz."));

                    retVal = common.ReadDevice(":RAD:ARB:SCL:RATE?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        // For a reply of "1.0E+08" this yields 100 MHz.
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture) / 1000000;
                        return dblValue;
                    }
                    else
                    {
                        // The error path returns the Errors number as is, without the division by
                        // a million.
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "MHz";


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set Arb Sample clock rate in MHz."));

                    // For value 100 this sends ":RAD:ARB:SCL:RATE 100MHz".
                    retVal = common.WriteDevice(":RAD:ARB:SCL:RATE " + value.ToString(CultureInfo.InvariantCulture) + param2);
                }
            }

            /// <summary>
            /// Same handling as the sample clock: readings arrive in Hz and are divided by a
            /// million, writes carry a MHz suffix.
            /// </summary>
            public override double BaseBandFreqOffsetMHz
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query source for its baseband frequency offset in MHz."));

                    retVal = common.ReadDevice(":RAD:ARB:BAS:FREQ:OFFSET?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        // For a reply of "-2.5E+06" this yields -2.5 MHz.
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture) / 1000000;
                        return dblValue;
                    }
                    else
                    {
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "MHz";


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set baseband frequency offset value in MHz."));

                    // For value 2.5 this sends ":RAD:ARB:BAS:FREQ:OFFSET 2.5MHz".
                    retVal = common.WriteDevice(":RAD:ARB:BAS:FREQ:OFFSET " + value.ToString(CultureInfo.InvariantCulture) + param2);
                }
            }

            /// <summary>
            /// Switches dual ARB waveform playback on or off.
            /// </summary>
            public override PsgRfSrcArbState DualArbState
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    String ReadValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of Dual Arb waveform play back state"));

                    retVal = common.ReadDevice(":RAD:ARB:STAT?", ref ReadValue);
                    // The "0" test runs first, so a reply containing a 0 maps to Off before "1" is
                    // checked; a reply with neither digit gives Unknown. The status from
                    // ReadDevice is not consulted here.
                    if (ReadValue.Contains("0"))
                        return Interfaces.PsgRfSrcArbState.Off;
                    else if (ReadValue.Contains("1"))
                        return Interfaces.PsgRfSrcArbState.On;
                    else
                        return Interfaces.PsgRfSrcArbState.Unknown;

                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "ON";


                    // param2 starts as "ON" and only Off changes it, so any other value, Unknown
                    // included, sends ON.
                    PsgRfSrcArbState param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcArbState.On:
                            break;
                        case Interfaces.PsgRfSrcArbState.Off:
                            param2 = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of Dual Arb waveform play back state"));
                    retVal = common.WriteDevice(":RAD:ARB:STAT " + param2);


                }
            }

            /// <summary>
            /// Selects a stored waveform by name for playback.
            /// </summary>
            public override void LoadArbWaveform(string WaveformName)
            {
                Errors errRet = Errors.NoError;
                String Message = null;
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Load selected Arb waveform into BBG memory for playback."));
                {
                    // For WaveformName "sine" the command is :RAD:ARB:WAV "WFM1:sine"; the double
                    // quotes wrap the prefix and name together as one string argument.
                    Message = ":RAD:ARB:WAV ";
                    Message += "\"WFM1:";
                    Message += WaveformName;
                    Message += "\"";
                    // The write status stays in errRet, and the method returns nothing to the
                    // caller.
                    errRet = common.WriteDevice(Message);
                }
            }

            /// <summary>
            /// 15 is 1 + 2 + 4 + 8, all four bits of a four-flag mask set, which is also the
            /// largest value FM Configure can return.
            /// </summary>
            internal Int32 totalBits = 15;
        }


        /// <summary>
        /// Controls frequency modulation through ":FM" commands: on/off state, internal or external
        /// source, and rate and deviation in Hz. Configure sets all four in one call and reports
        /// which writes failed as bits.
        /// </summary>
        public class PsgRfSrcFrequencyModulation_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcFrequencyModulation
        {
            internal Agilent.Etms.Drivers.Interfaces.IPSGRfSource BaseClass;
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;

            public void Initialize(Agilent.Etms.Drivers.Interfaces.IPSGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;


                // EncapsulationWork: Instantiate the common library.
                common = commonLib;
            }

            public override PsgRfSrcFMState FMOnOff
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    String ReadValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of Frequency Modulation for selected path"));

                    // Uses the same check order as the other state getters: "0" means Off, "1"
                    // means On, and any other reply means Unknown.
                    retVal = common.ReadDevice(":FM:STAT?", ref  ReadValue);
                    if (ReadValue.Contains("0"))
                        return Interfaces.PsgRfSrcFMState.Off;
                    else if (ReadValue.Contains("1"))
                        return Interfaces.PsgRfSrcFMState.On;
                    else
                        return Interfaces.PsgRfSrcFMState.Unknown;


                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "ON";


                    PsgRfSrcFMState param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcFMState.On:
                            break;
                        case Interfaces.PsgRfSrcFMState.Off:
                            param2 = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of Frequency Modulation"));
                    retVal = common.WriteDevice(":FM:STAT " + param2);

                }
            }

            public override PsgRfSrcFMSource FMSource
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    String ReadValue = "";


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of source of FM"));

                    retVal = common.ReadDevice(":FM:SOUR?", ref ReadValue);
                    // The reply is matched by keyword, with "EXT" tested before "INT"; a reply
                    // containing neither keyword gives Unknown.
                    if (ReadValue.Contains("EXT"))
                        return Interfaces.PsgRfSrcFMSource.External;
                    else if (ReadValue.Contains("INT"))
                        return Interfaces.PsgRfSrcFMSource.Internal;
                    else
                        return Interfaces.PsgRfSrcFMSource.Unknown;


                }
                set
                {
                    Errors retVal = Errors.NoError;
                    // Only External changes this default, so Internal and Unknown both send INT.
                    String param2 = "INT";


                    PsgRfSrcFMSource param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcFMSource.External:
                            param2 = "EXT";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set source of Frequency Modulation"));
                    retVal = common.WriteDevice(":FM:SOUR " + param2);

                }
            }

            /// <summary>
            /// Rate of the internal FM source, exchanged in Hz both ways, so unlike the ARB MHz
            /// properties nothing is scaled.
            /// </summary>
            public override double FMRateHz
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query FM Rate in Hz."));

                    retVal = common.ReadDevice(":FM:INT:FREQ?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture);
                        return dblValue;
                    }
                    else
                    {
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "Hz";

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set FM Frequency in Hz"));
                    // For value 1000 this sends ":FM:INT:FREQ 1000Hz".
                    retVal = common.WriteDevice(":FM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + param2);
                }
            }

            /// <summary>
            /// FM deviation, also exchanged in Hz both ways without scaling.
            /// </summary>
            public override double FMDeviationHz
            {
                get
                {
                    string reply = "";
                    Errors retVal = Errors.NoError;
                    double dblValue = 0;


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query deviation of FM in Hz."));

                    retVal = common.ReadDevice(":FM:DEV?", ref reply);
                    if (retVal == Errors.NoError)
                    {
                        dblValue = Convert.ToDouble(reply, CultureInfo.InvariantCulture);
                        return dblValue;
                    }
                    else
                    {
                        return Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String param2 = "Hz";


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set FM deviation in Hz"));
                    // For value 50000 this sends ":FM:DEV 50000Hz".
                    retVal = common.WriteDevice(":FM:DEV " + value.ToString(CultureInfo.InvariantCulture) + param2);

                }
            }

            /// <summary>
            /// Sends four writes in a fixed order: state, source, rate, deviation. It does not stop
            /// at a failure, so later commands still go out after an earlier one fails. The return
            /// value is a bit mask: bit 0 for state, bit 1 for source, bit 2 for rate, bit 3 for
            /// deviation. A result of 0 means every write reported NoError.
            /// </summary>
            public override Int32 Configure(PsgRfSrcFMState FMState, PsgRfSrcFMSource FMSource, double FMRateHz, double FMDeviationHz)
            {
                Errors errCmdOn = Errors.NoError;
                Errors errCmdFMSrc = Errors.NoError;
                Errors errFMRateSet = Errors.NoError;
                Errors errFMDeviationSet = Errors.NoError;
                String param2 = "ON";

                // FM State
                param2 = "ON";
                // As in FMOnOff, anything other than Off sends ON.
                PsgRfSrcFMState param_FMstate = FMState;
                switch (param_FMstate)
                {
                    case PsgRfSrcFMState.On:
                        break;
                    case PsgRfSrcFMState.Off:
                        param2 = "OFF";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of Frequency Modulation"));
                errCmdOn = common.WriteDevice(":FM:STAT " + param2);



                // FM Source

                String param4 = "INT";
                PsgRfSrcFMSource param3 = FMSource;
                // As in FMSource, anything other than External sends INT.
                switch (param3)
                {
                    case PsgRfSrcFMSource.Internal:
                        break;
                    case PsgRfSrcFMSource.External:
                        param4 = "EXT";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set source of Frequency Modulation"));
                errCmdFMSrc = common.WriteDevice(":FM:SOUR " + param4);



                // FM Rate

                String fmRate = FMRateHz.ToString(CultureInfo.InvariantCulture);
                String unit = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set Rate of Frequency Modulation"));
                // Rate and deviation are formatted with the invariant culture, so 1000.5 goes out
                // as "1000.5Hz" on any locale.
                errFMRateSet = common.WriteDevice(":FM:INT:FREQ " + fmRate + unit);

                // FM Deviation 

                String fmDev = FMDeviationHz.ToString(CultureInfo.InvariantCulture);
                String dUnit = "Hz";
                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set Deviation of Frequency Modulation"));
                errFMDeviationSet = common.WriteDevice(":FM:DEV " + fmDev + dUnit);

                // Each failed write sets one flag below, and the flags are weighted by powers of
                // two into this single integer.
                int totalDecimal = 0;

                int bitErrOn, bitErrFMSrc, bitErrFMRateSet, bitErrorFMDeviationSet;

                bitErrOn = 0;
                bitErrFMSrc = 0;
                bitErrFMRateSet = 0;
                bitErrorFMDeviationSet = 0;

                // Error codes are obtained.
                if (errCmdOn != Errors.NoError)
                    bitErrOn = 1;

                if (errCmdFMSrc != Errors.NoError)
                    bitErrFMSrc = 1;

                if (errFMRateSet != Errors.NoError)
                    bitErrFMRateSet = 1;

                if (errFMDeviationSet != Errors.NoError)
                    bitErrorFMDeviationSet = 1;

                //These  error codes are combined into one.

                totalDecimal = (int)bitErrorFMDeviationSet * (int)Math.Pow(2, 3) + (int)bitErrFMRateSet * (int)Math.Pow(2, 2) + (int)bitErrFMSrc * (int)Math.Pow(2, 1) + (int)bitErrOn * (int)Math.Pow(2, 0);

                // For example, if only the source and deviation writes fail, the result is 2 + 8 =
                // 10; if all four fail, it is 15.
                return totalDecimal;
            }

            /// <summary>
            /// Equals 15, the value with all four Configure failure bits set.
            /// </summary>
            internal Int32 totalBits = 15;
        }


        /// <summary>
        /// Attenuator and ALC controls under ":SOURce:POWer": hold and bypass modes, a whole-number
        /// attenuation level, and the ALC level and on/off state.
        /// </summary>
        public class PsgRfSrcAttenuator_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcAttenuator
        {
            internal Agilent.Etms.Drivers.Interfaces.IPSGRfSource BaseClass;
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;

            public void Initialize(Agilent.Etms.Drivers.Interfaces.IPSGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;


                // EncapsulationWork: Instantiate the common library.
                common = commonLib;
            }

            /// <summary>
            /// Hold is the inverse of the instrument's automatic attenuation flag: a reply of 0
            /// (auto off) reads as Hold On, and 1 reads as Hold Off.
            /// </summary>
            public override PsgRfSrcAttenHold AttenuatorHold
            {
                get
                {


                    Errors errRet = Errors.NoError;
                    string readValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of Attenuator Hold mode"));

                    // The query is for the auto flag, not a hold flag; the mapping below turns it
                    // into a hold value.
                    errRet = common.ReadDevice(":SOURce:POWer:ATTenuation:AUTO?", ref readValue);

                    if (readValue.Contains("0"))
                        return Interfaces.PsgRfSrcAttenHold.On;
                    else if (readValue.Contains("1"))
                        return Interfaces.PsgRfSrcAttenHold.Off;
                    else
                        return Interfaces.PsgRfSrcAttenHold.Unknown;



                }
                set
                {

                    Errors errRet = Errors.NoError;
                    String param2 = "ON";


                    // Writes the inverse as well: Hold On sends AUTO OFF, while Off, and any other
                    // value such as Unknown, keeps the default and sends AUTO ON.
                    PsgRfSrcAttenHold param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcAttenHold.Off:
                            break;
                        case Interfaces.PsgRfSrcAttenHold.On:
                            param2 = "OFF";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of Attenuator Hold mode"));

                    errRet = common.WriteDevice(":SOURce:POWer:ATTenuation:AUTO " + param2);

                }
            }

            /// <summary>
            /// Unlike hold, bypass maps directly: "0" is Off, "1" is On, and anything else is
            /// Unknown.
            /// </summary>
            public override PsgRfSrcAttenBypass AttenuatorBypass
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    string readValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of Attenuator Bypass mode"));
                    errRet = common.ReadDevice(":POW:ATT:BYPASS?", ref readValue);


                    if (readValue.Contains("0"))
                        return Interfaces.PsgRfSrcAttenBypass.Off;
                    else if (readValue.Contains("1"))
                        return Interfaces.PsgRfSrcAttenBypass.On;
                    else
                        return Interfaces.PsgRfSrcAttenBypass.Unknown;

                }
                set
                {
                    Errors errRet = Errors.NoError;
                    String param2 = "ON";


                    // Anything other than Off, Unknown included, sends ON.
                    PsgRfSrcAttenBypass param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcAttenBypass.On:
                            break;
                        case Interfaces.PsgRfSrcAttenBypass.Off:
                            param2 = "OFF";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state Attenuation Bypass mode"));

                    errRet = common.WriteDevice(":POW:ATT:BYPASS " + param2);

                }
            }
            /// <summary>
            /// A whole-number attenuation setting, written without a unit suffix.
            /// </summary>
            public override Int32 AttenuatorLevel
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String response = "";
                    Int32 attenuatorLevel = 0;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Get RF Source Attuation Level"));

                    errRet = common.ReadDevice(":SOURce:POWer:ATTenuation?", ref response);
                    // The reply is parsed as a 16-bit integer and widened, so "10" gives 10; the
                    // read status is not checked first, so an empty, fractional or out-of-range
                    // reply throws from Convert.ToInt16.
                    attenuatorLevel = Convert.ToInt16(response);
                    return attenuatorLevel;


                }
                set
                {
                    Errors errRet = Errors.NoError;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set RF Source Attenuation Level"));

                    // For value 20 this sends ":SOURce:POWer:ATTenuation 20".
                    errRet = common.WriteDevice(":SOURce:POWer:ATTenuation " + value.ToString());
                }
            }

            /// <summary>
            /// The ALC level as a double. Unlike the ARB numeric getters, this getter does not
            /// replace a failed read with an error value. It parses whatever reply came back.
            /// </summary>
            public override double AlcLevel
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String response = "";
                    double alcLevel = 0;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Get RF Source ALC Level"));

                    errRet = common.ReadDevice(":SOURce:POWer:ALC:LEVel?", ref response);
                    alcLevel = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                    return alcLevel;

                }
                set
                {
                    Errors errRet = Errors.NoError;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set RF Source ALC Level"));

                    errRet = common.WriteDevice(":SOURce:POWer:ALC:LEVel " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// ALC on/off. The getter maps "0" and "1" in that order with Unknown as the fallback,
            /// and the setter sends ON for anything other than Off.
            /// </summary>
            public override PsgRfSrcAlcState AlcMode
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String QueryValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of ALC mode"));

                    errRet = common.ReadDevice(":SOURce:POWer:ALC:STATe?", ref QueryValue);
                    if (QueryValue.Contains("0"))
                        return Interfaces.PsgRfSrcAlcState.Off;
                    else if (QueryValue.Contains("1"))
                        return Interfaces.PsgRfSrcAlcState.On;
                    else
                        return Interfaces.PsgRfSrcAlcState.Unknown;
                }
                set
                {
                    Errors errRet = Errors.NoError;
                    String param2 = "ON";


                    PsgRfSrcAlcState param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcAlcState.On:
                            break;
                        case Interfaces.PsgRfSrcAlcState.Off:
                            param2 = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of ALCmode"));
                    errRet = common.WriteDevice(":SOURce:POWer:ALC:STATe " + param2);

                }
            }

            /// <summary>
            /// Equals 15, the value with four flag bits set.
            /// </summary>
            internal Int32 totalBits = 15;
        }

        public partial class PsgRfSrcSystem_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcSystem
        {
            /// <summary>
            /// Instrument-wide control: the operation-complete handshake, reading and draining the
            /// error queue, reset, and the RF output and modulation switches.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IPSGRfSource BaseClass;
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;

            public void Initialize(Agilent.Etms.Drivers.Interfaces.IPSGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;


                // EncapsulationWork: Instantiate the common library.
                common = commonLib;
            }

            /// <summary>
            /// Returns true only when the "*OPC?" reply parses as the integer 1. Any other number,
            /// or a reply that fails to parse, gives false.
            /// </summary>
            public override bool OperationComplete
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String readData = "";
                    Boolean opcResult = false;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query operation complete Setting"));
                    errRet = common.ReadDevice("*OPC?", ref  readData);
                    try
                    {
                        // Convert.ToInt32 throws on an empty or non-numeric reply; the empty catch
                        // turns that into false instead of letting the exception out.
                        if (Convert.ToInt32(readData) == 1)
                            opcResult = true;
                    }
                    catch { }

                    return opcResult;

                }
                set
                {


                    Errors errRet = Errors.NoError;

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting operation complete "));

                    // *OPC takes no parameter, so the flag is not sent.
                    errRet = common.WriteDevice("*OPC");

                }
            }

            /// <summary>
            /// Returns the raw reply to "SYSTEM:ERROR?" without parsing it. Each query takes one
            /// entry from the instrument's SCPI error queue, which ClearSystemErrorQueue depends
            /// on.
            /// </summary>
            public override String SystemErrorMessage
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String strErr = "";
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying for System Error Message"));


                    errRet = common.ReadDevice("SYSTEM:ERROR?", ref strErr);


                    return strErr;
                }
            }

            /// <summary>
            /// Drains the error queue by reading SystemErrorMessage until a reply contains "+0" or
            /// 100 further reads have been made. With three errors queued, the first read returns
            /// error one. The loop then reads errors two and three, and its third pass reads the
            /// "+0" entry. errCount ends at 3, and that count is logged.
            /// </summary>
            public override void ClearSystemErrorQueue()
            {

                StringBuilder strData = new StringBuilder();
                Int32 errCount = 0;
                Int32 maxErrCount = 0;
                strData.Append("");
                errCount = 0;
                // The cap stops a reply that never contains "+0", such as a repeated failed read,
                // from looping forever; at the cap the method returns normally without any error.
                maxErrCount = 100;
                try
                {
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Clearing System Error Queue"));

                    // The first read happens before the loop, so an empty queue costs one query
                    // and logs 0 errors cleared.
                    strData.Append(SystemErrorMessage);
                    while ((!strData.ToString().Contains("+0")) && (errCount < maxErrCount))
                    {
                        if (errCount < maxErrCount)
                        {
                            errCount += 1;
                            // Clearing the builder before each append keeps only the newest reply,
                            // so the "+0" test looks at one message and not the whole history.
                            strData.Remove(0, strData.Length);
                            strData.Append(SystemErrorMessage);
                        }
                    }

                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage(errCount.ToString() + " System Errors cleared"));

                }
                catch (Exception ex)
                {
                    // Any exception from the reads or logging is logged at Exception verbosity and
                    // then rethrown to the caller.
                    common.LogDebugInfo(LogVerbosityEnum.Exception, common.createLogMessage("Exception Caught: " + ex.Message.ToString()));
                    throw ex;
                }
            }


            /// <summary>
            /// Sends *RST and, only if that write succeeded, *CLS. The result is the *RST error if
            /// that write failed, otherwise the *CLS status.
            /// </summary>
            public override Errors Preset()
            {

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Presetting to Default Values"));
                Errors errRet = Errors.NoError;


                errRet = common.WriteDevice("*RST");
                if (errRet == Errors.NoError)
                {
                    errRet = common.WriteDevice("*CLS");
                }
                return errRet;
            }

            public override PsgRfSrcOnOff RFOnOff
            {
                get
                {
                    Errors errRet = Errors.NoError;
                    String QueryValue = "";



                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Query status of RF output"));

                    // Unlike the other state getters, a reply with neither "0" nor "1" also
                    // returns Off rather than Unknown.
                    errRet = common.ReadDevice("OUTPut:STATe?", ref QueryValue);
                    if (QueryValue.Contains("0"))
                        return Interfaces.PsgRfSrcOnOff.Off;
                    else if (QueryValue.Contains("1"))
                        return Interfaces.PsgRfSrcOnOff.On;
                    else
                        return Interfaces.PsgRfSrcOnOff.Off;


                }
                set
                {

                    Errors errRet = Errors.NoError;
                    String param2 = "ON";


                    // param2 stays "ON" for any value other than Off, so Unknown switches the RF
                    // output on.
                    PsgRfSrcOnOff param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcOnOff.On:
                            break;
                        case Interfaces.PsgRfSrcOnOff.Off:
                            param2 = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set state of RF Output"));
                    errRet = common.WriteDevice(":OUTPut:STATe " + param2);

                }
            }

            /// <summary>
            /// Modulation switch of the RF output: "0" reads as Off, "1" as On, and anything else
            /// as Unknown.
            /// </summary>
            public override PsgRfSrcOnOff ModulationOnOff
            {

                get
                {
                    Errors errRet = Errors.NoError;
                    String queryValue = "";


                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Get status of modulation of RF output"));

                    errRet = common.ReadDevice("OUTPut:MODulation:STATe?", ref queryValue);
                    if (queryValue.Contains("0"))
                        return Interfaces.PsgRfSrcOnOff.Off;
                    else if (queryValue.Contains("1"))
                        return Interfaces.PsgRfSrcOnOff.On;
                    else
                        return Interfaces.PsgRfSrcOnOff.Unknown;



                }
                set
                {
                    Errors errRet = Errors.NoError;
                    String param2 = "ON";


                    // Anything other than Off, Unknown included, sends ON.
                    PsgRfSrcOnOff param1 = value;
                    switch (param1)
                    {
                        case Interfaces.PsgRfSrcOnOff.On:
                            break;
                        case Interfaces.PsgRfSrcOnOff.Off:
                            param2 = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Set modulation state of RF Output"));
                    errRet = common.WriteDevice(":OUTPut:MODulation:STATe " + param2);


                }
            }
        }
    }
}
