/*
 * Drives the arbitrary-waveform trigger and the custom digital-modulation settings of an RF signal
 * source by exchanging SCPI-style text commands with the instrument. Two nested classes inside the
 * source driver each map typed properties and configure calls onto command strings. One handles
 * trigger source, polarity, delay and trigger mode; the other handles modulation type, symbol and
 * clock rates, and the baseband filter. Every read and write goes through a helper held in a field
 * named common, which logs each step and returns an Errors status. Getters parse the text reply
 * into enum or double values, setters format numbers with the invariant culture, and configure
 * methods that issue two writes fold both statuses into a small bit mask.
 */
using System;
using Agilent.Etms;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;
namespace Agilent.Etms.Drivers
{
    public partial class MXGRfSource :
        StandAloneVisaInstrumentBase,
        IMXGRfSource
    {

        #region Drivers MXG Source

        #region Configure
        #region Configure Digital




        #region Configure Trigger
        #region Event Trigger

        #region Timer

        #region Delay

        #region ExternalTrigger

        /// <summary>
        /// Trigger half of the driver. Each property issues one query or one command under the ARB
        /// trigger subsystem. Each Configure method issues a trigger-mode command and then a
        /// subtype command.
        /// </summary>
        public class MxgRfSrcDigitalTrigger_xx :
            MxgRfSrcDigitalTrigger
        {
            internal IMXGRfSource BaseClass;
            /// <summary>
            /// Shared instrument helper that every member uses for logging, reads and writes. It
            /// holds the field default of null until Initialize assigns it.
            /// </summary>
            CommonLibrary_xx common;
            internal IDirectIO DIO;
            internal int totalBits = 15;
            /// <summary>
            /// Wires the class to its host driver, I/O channel and helper. Call it before any
            /// property or Configure method, because every one of them dereferences the helper.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            #region ArbExternalTriggerDelayInSec
            public override double ArbExternalTriggerDelaySec
            {
                get
                {
                    string DeviceOutput = "";
                    Errors Status = Errors.NoError;
                    double DelayInSec = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query the Arb's external Trigger for its delay in Seconds."));
                    // The reply is parsed with the invariant culture, so a reply such as "0.001"
                    // is read with a decimal point on any machine locale.
                    Status = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL?", ref DeviceOutput);
                    if (Status == Errors.NoError)
                    {
                        DelayInSec = Convert.ToDouble(DeviceOutput, CultureInfo.InvariantCulture);
                        return DelayInSec;
                    }
                    else
                    {
                        // On a failed read, no reply is parsed. The Errors status itself is
                        // converted to a double and returned where the delay would be.
                        return (Convert.ToDouble(Status));
                    }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string unitValue = "SEC";
                    ///<remarks>Send the command to the source</remarks>
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Arb's external trigger delay in Sec."));
                    // The unit suffix is appended with no space, so a value of 0.5 is sent as
                    // ":RAD:ARB:TRIG:EXT:DEL 0.5SEC". The returned status stays local and is not
                    // passed back to the caller.
                    Status = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL " + value.ToString(CultureInfo.InvariantCulture) + unitValue);
                }
            }
            #endregion

            #region ArbExternalTriggerDelayState
            public override MxgRfSrcOnOff ArbExternalTriggerDelayState
            {
                get
                {
                    Errors Status = Errors.NoError;
                    string deviceOutput = "";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query status of Arb's external trigger delay state"));
                    Status = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL:STAT?", ref deviceOutput);
                    // The read status is not checked here, so the reply alone decides. Any reply
                    // containing the character 0 maps to Off, and everything else, including an
                    // empty reply, maps to On.
                    if (deviceOutput.Contains("0")) { return (MxgRfSrcOnOff.Off); }
                    else { return (MxgRfSrcOnOff.On); }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string deviceValue = "ON";
                    // Only Off sends OFF; every other enum value sends ON.
                    if (value == MxgRfSrcOnOff.Off) { deviceValue = "OFF"; }
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set state Arb's external delay"));
                    Status = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL:STAT " + deviceValue);
                }
            }
            #endregion
            #region ArbExternaltriggerPolarity
            public override MxgRfSrcArbExtTrigPolarity ArbExternaltriggerPolarity
            {
                get
                {
                    Errors Status = Errors.NoError;

                    string deviceOutput = "";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query polarity of the Arb's external trigger"));
                    Status = common.ReadDevice(":RAD:ARB:TRIG:EXT:SLOP?", ref deviceOutput);
                    // This is a substring test: any reply containing NEG is Negative, and every
                    // other reply, including an empty one, is Positive.
                    if (deviceOutput.Contains("NEG")) { return (MxgRfSrcArbExtTrigPolarity.Negative); }
                    else { return (MxgRfSrcArbExtTrigPolarity.Positive); }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string deviceValue = "POS";
                    // The value starts from POS, so Positive and any unlisted enum value both send
                    // POS. Only Negative is rewritten to NEG.
                    switch (value)
                    {
                        case MxgRfSrcArbExtTrigPolarity.Negative:
                            deviceValue = "NEG";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set polarity of Arb's external delay"));

                    Status = common.WriteDevice(":RAD:ARB:TRIG:EXT:SLOP " + deviceValue);
                }
            }
            #endregion
            #region ArbExternalTriggerSource
            public override MxgRfSrcArbExtTrigSource ArbExternalTriggerSource
            {
                get
                {
                    Errors Status = Errors.NoError;
                    string deviceOutput = "";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query source of Arb External Trigger"));

                    Status = common.ReadDevice(":RAD:ARB:TRIG:EXT:SOUR?", ref deviceOutput);
                    // Any reply lacking EPT1 is reported as ExtPulseTrigTwo, so an empty reply
                    // also lands on the second input.
                    if (deviceOutput.Contains("EPT1")) { return (MxgRfSrcArbExtTrigSource.ExtPulseTrigOne); }
                    else { return (MxgRfSrcArbExtTrigSource.ExtPulseTrigTwo); }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string deviceValue = "EPT1";
                    // EPT1 is the default; only ExtPulseTrigTwo switches the keyword to EPT2.
                    switch (value)
                    {
                        case MxgRfSrcArbExtTrigSource.ExtPulseTrigTwo:
                            deviceValue = "EPT2";
                            break;
                    }
                    ///<remarks>Send the command to the source</remarks>
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set source of Arb's external trigger input."));
                    Status = common.WriteDevice(":RAD:ARB:TRIG:EXT:SOUR " + deviceValue);
                }
            }
            #endregion
            #endregion
            #region ArbTriggerSource
            public override MxgRfSrcArbTrigSource ArbTriggerSource
            {
                get
                {
                    Errors Status = Errors.NoError;

                    string deviceOutput = "";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query source of Arb Trigger"));

                    Status = common.ReadDevice(":RAD:ARB:TRIG:SOUR?", ref deviceOutput);
                    // The checks run in the order KEY, BUS, EXT, and the first substring found
                    // wins. A reply that matches none of them, such as an empty one, yields the
                    // Error member.
                    if (deviceOutput.Contains("KEY"))
                    {
                        return (MxgRfSrcArbTrigSource.Key);
                    }
                    else if (deviceOutput.Contains("BUS"))
                    {
                        return (MxgRfSrcArbTrigSource.Bus);
                    }
                    else if (deviceOutput.Contains("EXT"))
                    {
                        return (MxgRfSrcArbTrigSource.External);
                    }
                    else
                    {
                        return (MxgRfSrcArbTrigSource.Error);
                    }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string deviceValue = "KEY";
                    // KEY is the fallback, so Key, Error and any other unlisted value all send
                    // KEY.
                    switch (value)
                    {
                        case MxgRfSrcArbTrigSource.Bus:
                            deviceValue = "BUS";
                            break;
                        case MxgRfSrcArbTrigSource.External:
                            deviceValue = "EXT";
                            break;

                    }
                    ///<remarks>Send the command to the source</remarks>
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set source of Arb's trigger input."));
                    Status = common.WriteDevice(":RAD:ARB:TRIG:SOUR " + deviceValue);
                }
            }
            #endregion
            #region ConfigureContinuousTrigger
            /// <summary>
            /// Puts the ARB into continuous trigger mode and then selects its continuous subtype in
            /// a second write. The subtype command is sent whether or not the mode write succeeded.
            /// </summary>
            public override int ConfigureContinuousTrigger(MxgRfSrcContinuousTriggerType ContinuousTriggerType)
            {
                Errors Status = Errors.NoError;
                Errors TrigTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Digital Trigger mode for Continuous"));
                Status = common.WriteDevice(":RAD:ARB:TRIG:TYPE " + "CONT");
                string deviceValue = "FREE";
                // FreeRun, Resume and Trigger map to FREE, RES and TRIG. Any other enum value
                // sends the literal text ERROR as the subtype.
                switch (ContinuousTriggerType)
                {
                    case MxgRfSrcContinuousTriggerType.FreeRun:
                        deviceValue = "FREE";
                        break;
                    case MxgRfSrcContinuousTriggerType.Resume:
                        deviceValue = "RES";
                        break;
                    case MxgRfSrcContinuousTriggerType.Trigger:
                        deviceValue = "TRIG";
                        break;
                    default:
                        deviceValue = "ERROR";
                        ContinuousTriggerType = MxgRfSrcContinuousTriggerType.Error;
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure Continuous Trigger Type"));
                TrigTypeStatus = common.WriteDevice(":RAD:ARB:TRIG:TYPE:CONT " + deviceValue);
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                // The result is a two-bit mask: bit 0 is set when the mode write failed and bit 1
                // when the subtype write failed. For example, a failed mode write with a good
                // subtype write gives 0*2 + 1*1 = 1, and two failures give 1*2 + 1*1 = 3. A return
                // of zero means both writes returned NoError.
                if (Status != Errors.NoError) tempRetVal2 = 1;
                if (TrigTypeStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }
            #endregion
            #region ConfigureGatedTrigger
            /// <summary>
            /// Uses the same two-write sequence and status mask as the continuous case, with the
            /// gated mode keyword GATE.
            /// </summary>
            public override int ConfigureGatedTrigger(MxgRfSrcGatedTriggerType GatedTriggerType)
            {
                Errors Status = Errors.NoError;
                Errors TrigTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Digital trigger mode for Gated"));
                Status = common.WriteDevice(":RAD:ARB:TRIG:TYPE " + "GATE");
                string deviceValue = "LOW";
                // Only High sends HIGH; Low and any other value keep the initial LOW.
                switch (GatedTriggerType)
                {
                    case MxgRfSrcGatedTriggerType.High:
                        deviceValue = "HIGH";
                        break;
                    default:
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure Gated Trigger Type"));
                TrigTypeStatus = common.WriteDevice(":RAD:ARB:TRIG:TYPE:GATE " + deviceValue);
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                // Bit 0 flags the GATE mode write and bit 1 the HIGH/LOW write, so a return of 2
                // means only the level write failed.
                if (Status != Errors.NoError) tempRetVal2 = 1;
                if (TrigTypeStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }
            #endregion
            #region ConfigureSingleTrigger
            /// <summary>
            /// Uses the same two-write pattern for single-trigger mode: SING first, then the
            /// single-trigger subtype.
            /// </summary>
            public override int ConfigureSingleTrigger(MxgRfSrcSingleTriggerType SingleTriggerType)
            {
                Errors Status = Errors.NoError;
                Errors TrigTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Digital trigger mode for Single Trigger"));
                Status = common.WriteDevice(":RAD:ARB:TRIG:TYPE " + "SING");
                string deviceValue = "NORETRIG";
                // NORETRIG is both the starting value and the NoRetrigger case. Values outside the
                // three listed send the text ERROR.
                switch (SingleTriggerType)
                {
                    case MxgRfSrcSingleTriggerType.BufferRandom:
                        deviceValue = "BUF";
                        break;
                    case MxgRfSrcSingleTriggerType.Resume:
                        deviceValue = "RES";
                        break;
                    case MxgRfSrcSingleTriggerType.NoRetrigger:
                        deviceValue = "NORETRIG";
                        break;
                    default:
                        deviceValue = "ERROR";
                        SingleTriggerType = MxgRfSrcSingleTriggerType.Error;
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure SingleTrigger Type"));
                TrigTypeStatus = common.WriteDevice(":RAD:ARB:TRIG:TYPE:SING " + deviceValue);
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                // Bit 0 is for the SING mode write and bit 1 for the subtype write, as in the
                // other Configure methods; both failing returns 3.
                if (Status != Errors.NoError) tempRetVal2 = 1;
                if (TrigTypeStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }
            #endregion
        }

        #endregion
        #endregion
        #endregion
        #endregion
        #region Configure Custom
        #region Configure Arb

        public partial class MxgRfSrcCustomArb_xx :
            MxgRfSrcCustomArb
        {
            #region Custom_Modulation
            #region CustomModulationType
            internal int totalBits = 15;
            /// <summary>
            /// Reads and writes the custom modulation type. The getter maps the reply back to the
            /// enum, and the setter maps the enum to the instrument keyword.
            /// </summary>
            public override MxgRfSrcDigModType CustumDigModType {
                get
                {
                    Errors Status = Errors.NoError;
                    string deviceOutput = "";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query source for current type of digital modulation"));
                    Status = common.ReadDevice(":RAD:DMOD:ARB:MOD:TYPE?", ref deviceOutput);

                    // Unlike the trigger getters, this switch needs the whole reply to equal a
                    // keyword exactly and case-sensitively. An empty reply yields Error, as does a
                    // reply that still carries surrounding whitespace or a line ending. The read
                    // status is not consulted.
                    switch (deviceOutput)
                    {
                        case "BPSK":
                            return (MxgRfSrcDigModType.BPSK);
                        case "C4FM":
                            return (MxgRfSrcDigModType.C4FM);
                        case "D8PSK":
                            return (MxgRfSrcDigModType.D8PSK);
                        case "EDGE":
                            return (MxgRfSrcDigModType.EDGE);
                        case "FSK16":
                            // The FSK keywords pair with the enum members ending in Cont, and the
                            // setter uses the same pairing in reverse.
                            return (MxgRfSrcDigModType.FSK16Cont);
                        case "FSK2":
                            return (MxgRfSrcDigModType.FSK2Cont);
                        case "FSK4":
                            return (MxgRfSrcDigModType.FSK4Cont);
                        case "FSK8":
                            return (MxgRfSrcDigModType.FSK8Cont);
                        case "GRAYQPSK":
                            return (MxgRfSrcDigModType.GrayQPSK);
                        case "IS95OQPSK":
                            return (MxgRfSrcDigModType.IS95OQPSK);
                        case "IS95QPSK":
                            return (MxgRfSrcDigModType.IS95QPSK);
                        case "MSK":
                            return (MxgRfSrcDigModType.MSK);
                        case "OQPSK":
                            return (MxgRfSrcDigModType.OQPSK);
                        case "P4DQPSK":
                            // P4DQPSK is the instrument keyword paired with the Pi4DQPSK member in
                            // both directions.
                            return (MxgRfSrcDigModType.Pi4DQPSK);
                        case "PSK16":
                            return (MxgRfSrcDigModType.PSK16);
                        case "PSK8":
                            return (MxgRfSrcDigModType.PSK8);
                        case "QAM128":
                            return (MxgRfSrcDigModType.QAM128);
                        case "QAM16":
                            return (MxgRfSrcDigModType.QAM16);
                        case "QAM256":
                            return (MxgRfSrcDigModType.QAM256);
                        case "QAM32":
                            return (MxgRfSrcDigModType.QAM32);
                        case "QAM4":
                            return (MxgRfSrcDigModType.QAM4);
                        case "QAM64":
                            return (MxgRfSrcDigModType.QAM64);
                        case "QPSK":
                            return (MxgRfSrcDigModType.QPSK);
                        default:
                            return (MxgRfSrcDigModType.Error);
                    }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    // QPSK is the fallback. The QPSK member has no case of its own and relies on
                    // it, as do Error and any other unlisted value.
                    string deviceValue = "QPSK";
                    switch (value)
                    {
                        case MxgRfSrcDigModType.BPSK:
                            deviceValue = "BPSK";
                            break;
                        case MxgRfSrcDigModType.C4FM:
                            deviceValue = "C4FM";
                            break;
                        case MxgRfSrcDigModType.D8PSK:
                            deviceValue = "D8PSK";
                            break;
                        case MxgRfSrcDigModType.EDGE:
                            deviceValue = "EDGE";
                            break;
                        case MxgRfSrcDigModType.FSK16Cont:
                            deviceValue = "FSK16";
                            break;
                        case MxgRfSrcDigModType.FSK2Cont:
                            deviceValue = "FSK2";
                            break;
                        case MxgRfSrcDigModType.FSK4Cont:
                            deviceValue = "FSK4";
                            break;
                        case MxgRfSrcDigModType.FSK8Cont:
                            deviceValue = "FSK8";
                            break;
                        case MxgRfSrcDigModType.GrayQPSK:
                            deviceValue = "GRAYQPSK";
                            break;
                        case MxgRfSrcDigModType.IS95OQPSK:
                            deviceValue = "IS95OQPSK";
                            break;
                        case MxgRfSrcDigModType.IS95QPSK:
                            deviceValue = "IS95QPSK";
                            break; ;
                        case MxgRfSrcDigModType.MSK:
                            deviceValue = "MSK";
                            break;
                        case MxgRfSrcDigModType.OQPSK:
                            deviceValue = "OQPSK";
                            break;
                        case MxgRfSrcDigModType.Pi4DQPSK:
                            deviceValue = "P4DQPSK";
                            break;
                        case MxgRfSrcDigModType.PSK16:
                            deviceValue = "PSK16";
                            break;
                        case MxgRfSrcDigModType.PSK8:
                            deviceValue = "PSK8";
                            break;
                        case MxgRfSrcDigModType.QAM128:
                            deviceValue = "QAM128";
                            break;
                        case MxgRfSrcDigModType.QAM16:
                            deviceValue = "QAM16";
                            break;
                        case MxgRfSrcDigModType.QAM256:
                            deviceValue = "QAM256";
                            break;
                        case MxgRfSrcDigModType.QAM32:
                            deviceValue = "QAM32";
                            break;
                        case MxgRfSrcDigModType.QAM4:
                            deviceValue = "QAM4";
                            break;
                        case MxgRfSrcDigModType.QAM64:
                            deviceValue = "QAM64";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set desired digital modulation type for source."));

                    // Only the keyword is sent, and the write status stays local to the setter.
                    Status = common.WriteDevice(":RAD:DMOD:ARB:MOD:TYPE " + deviceValue);
                }
            }
            #endregion
            #region Custom_Arb
            #region SymbolRateMegaHertz
            public override double SymbolRateMsps
            {
                get
                {
                    string DeviceOutput = "";
                    Errors Status = Errors.NoError;
                    double symbolRate = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query transmission symbol rate in MSPS."));

                    Status = common.ReadDevice(":RAD:DMOD:ARB:SRATE?", ref DeviceOutput);
                    if (Status == Errors.NoError)
                    {
                        // The reply is treated as a rate in base units and scaled down by 1e6, so
                        // a reply of 2.5E6 becomes 2.5.
                        symbolRate = (Convert.ToDouble(DeviceOutput, CultureInfo.InvariantCulture)) / 1e6;
                        return symbolRate;
                    }
                    else
                    {
                        // A failed read returns the status converted to double, without the 1e6
                        // scaling, in place of the rate.
                        return (Convert.ToDouble(Status));
                    }
                }

                set
                {
                    Errors Status = Errors.NoError;
                    string unitValue = "MSPS";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set transmission symbol rate in MSPS"));

                    // The setter does not scale the value; it appends MSPS instead, so the
                    // caller's figure goes out as written. For example, 2.5 sends
                    // ":RAD:DMOD:ARB:SRATE 2.5MSPS".
                    Status = common.WriteDevice(":RAD:DMOD:ARB:SRATE " + value.ToString(CultureInfo.InvariantCulture) + unitValue);
                }
            }
            #endregion
            #region ArbClockRateMHZ
            public override double ArbClockRateMHz
            {
                get
                {
                    string DeviceOutput = "";
                    Errors Status = Errors.NoError;
                    double ClockRate = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Query source for for current Arb clock rate in MHz."));

                    Status = common.ReadDevice(":RAD:DMOD:ARB:SCLOCK:RATE?", ref DeviceOutput);
                    if (Status == Errors.NoError)
                    {
                        // Uses the same scaling as the symbol rate: a reply of 1.25E8 becomes 125.
                        ClockRate = (Convert.ToDouble(DeviceOutput, CultureInfo.InvariantCulture)) / 1e6;
                        return ClockRate;
                    }
                    else
                    {
                        // As with the symbol rate, a failed read returns the converted status
                        // rather than a clock rate.
                        return (Convert.ToDouble(Status));
                    }
                }
                set
                {
                    Errors Status = Errors.NoError;
                    string unitValue = "MHz";
                    common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Arb clock rate in MHz."));

                    // The value goes out with a MHz suffix rather than being multiplied, so 125
                    // sends ":RAD:DMOD:ARB:SCLOCK:RATE 125MHz".
                    Status = common.WriteDevice(":RAD:DMOD:ARB:SCLOCK:RATE " + value.ToString(CultureInfo.InvariantCulture) + unitValue);
                }
            }
            #endregion
            #region ConfigureNyquistFilters

            /// <summary>
            /// Selects the root Nyquist filter and then sets its alpha, as two writes in that fixed
            /// order. The alpha write is sent even if the type write failed.
            /// </summary>
            public override int ConfigureRootNyquistFilter(double Alpha)
            {
                Errors FilterTypeStatus = Errors.NoError;
                Errors FilterAlphaStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Root Nyquist"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "RNYQ");
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Alpha of Root Nyquist filter"));
                // Invariant formatting keeps the decimal point, so an alpha of 0.35 is sent as
                // 0.35 even where the machine locale writes 0,35.
                FilterAlphaStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                // Bit 0 flags the type write and bit 1 the alpha write. A good type write with a
                // failed alpha write returns 2.
                if (FilterTypeStatus != Errors.NoError) tempRetVal2 = 1;
                if (FilterAlphaStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }

            /// <summary>
            /// Identical to the root Nyquist method except for the NYQ keyword; the alpha command,
            /// write order and status mask are the same.
            /// </summary>
            public override int ConfigureNyquistFilter(double Alpha)
            {
                Errors FilterTypeStatus = Errors.NoError;
                Errors FilterAlphaStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Nyquist"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "NYQ");
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Alpha of Nyquist filter"));
                FilterAlphaStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                if (FilterTypeStatus != Errors.NoError) tempRetVal2 = 1;
                if (FilterAlphaStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }

            #endregion
            #region ConfigureGaussianFilter
            /// <summary>
            /// Gaussian counterpart of the Nyquist methods: a type write, then a BbT write, folded
            /// into the same two-bit mask.
            /// </summary>
            public override int ConfigureGaussianFilter(double BbT)
            {
                Errors FilterTypeStatus = Errors.NoError;
                Errors FilterBbTStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Gaussian"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "GAUS");
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set BbT of Gaussian filter"));
                // Uses invariant formatting as with alpha, so a BbT of 0.5 sends
                // ":RAD:DMOD:ARB:FILT:BbT 0.5".
                FilterBbTStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT:BbT " + BbT.ToString(CultureInfo.InvariantCulture));
                int bitNumber = 0;
                int tempRetVal1 = 0;
                int tempRetVal2 = 0;
                // A return of 1 means only the GAUS write failed, 2 means only the BbT write
                // failed, and 3 means both failed.
                if (FilterTypeStatus != Errors.NoError) tempRetVal2 = 1;
                if (FilterBbTStatus != Errors.NoError) tempRetVal1 = 1;
                bitNumber = (int)(tempRetVal1) * (int)Math.Pow(2, 1) + (int)(tempRetVal2) * (int)Math.Pow(2, 0);
                return bitNumber;
            }
            #endregion
            #region ConfigureRectLowpassFilter
            /// <summary>
            /// Sends only the filter type, with no parameter. The status stays local and the method
            /// returns nothing, so the caller receives no result from the write.
            /// </summary>
            public override void ConfigureRectangularFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Rectangle"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "RECT");
            }
            #endregion
            #region ConfigureIS95LowpassFilters
            #region IS95_Filter
            /// <summary>
            /// Uses the same single-write pattern as the rectangular filter, with the IS95 keyword
            /// and no status passed back.
            /// </summary>
            public override void ConfigureIS95Filter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to IS-95 standard"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "IS95");
            }
            #endregion
            #region IS95_EQ_Filter
            /// <summary>
            /// Single write with the IS95_EQ keyword; nothing is returned to the caller.
            /// </summary>
            public override void ConfigureIS95EqFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to IS-95 w/ Equalizer"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "IS95_EQ");
            }
            #endregion
            #region IS95_MOD_Filter
            /// <summary>
            /// Single write with the IS95_MOD keyword; the status is not passed back.
            /// </summary>
            public override void ConfigureIS95ModFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Modified IS-95"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "IS95_MOD");
            }
            #endregion
            #region IS95_MOD_EQ_Filter
            /// <summary>
            /// Single write with the IS95_MOD_EQ keyword, following the same pattern as the other
            /// IS-95 variants.
            /// </summary>
            public override void ConfigureIS95ModEqFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to Modified IS-95 w/ Equalizer"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "IS95_MOD_EQ");
            }
            #endregion
            #region ConfigureWcdmaFilter
            /// <summary>
            /// Single write with the WCDMA keyword; like the IS-95 methods, it takes no parameter
            /// and returns nothing.
            /// </summary>
            public override void ConfigureWcdmaFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to WCDMA"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "WCDMA");
            }
            #endregion
            #endregion
            #region ConfigureAPCO25C4fmFilter
            /// <summary>
            /// Single write with the AC4FM keyword; no parameter accompanies it and the status
            /// stays local.
            /// </summary>
            public override void ConfigureApco25C4fmFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to APCO compatible 4 level FM"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "AC4FM");
            }
            #endregion
            #region ConfigureIS2000Sr3DsFilter
            /// <summary>
            /// Single write with the IS2000SR3DS keyword, following the same pattern as the other
            /// parameterless filter methods.
            /// </summary>
            public override void ConfigureIS2000Sr3DsFilter()
            {
                Errors FilterTypeStatus = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set filter type to IS-2000 SR3 DS"));
                FilterTypeStatus = common.WriteDevice(":RAD:DMOD:ARB:FILT " + "IS2000SR3DS");
            }
            #endregion

            #endregion
            #endregion
            #endregion

        }

        #endregion
        #endregion
        #endregion
        #endregion

    }
}
