/*
 * Drives the ARB section of an RF signal source by turning property reads and writes into
 * SCPI-style text commands and queries sent through a shared common library object. One nested
 * class sets the modulation type, symbol rate, ARB clock rate and baseband filter under
 * :RAD:DMOD:ARB. The other sets the external trigger delay, polarity, input, trigger source and
 * trigger mode under :RAD:ARB:TRIG. Each accessor and filter selector logs a debug message and
 * then sends one command, while the two-step Configure methods do this twice and fold both error
 * results into a small bit mask. The trigger class has no device connection until its Initialize
 * method supplies the common library, so Initialize must be called first.
 */
using System;
using System.Windows.Forms;

using Agilent.Apa.MfgTools.MfgUtils;

using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Etms.MeasurementDrivers.Interfaces;
using System.Globalization;


namespace Agilent.Etms.Drivers
{
    // **********************************************************************************
    // ESGRfSource class derived from StandAloneVisaInstrumentBase
    //
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, Agilent.Etms.Drivers.Interfaces.IESGRfSource
    {
        // custom arbitrary source
        ///<summary>
        /// EsgRfSrcCustomArb_xx class definition
        /// </summary>
        public partial class EsgRfSrcCustomArb_xx : Agilent.Etms.Drivers.Interfaces.EsgRfSrcCustomArb
        {
            // Internal variables that the user should not change, only tag "public"
            internal int totalBits = 15;

            // Digital Modulation type
            ///<summary>
            /// Get & Set the digital modulation type
            ///</summary>
            public override Agilent.Etms.Drivers.Interfaces.EsgRfSrcDigModType CustumDigModType
            {
                // Reads the current modulation name from the instrument and maps it back to the
                // enum by exact string match; a reply that differs in any way, such as in case or
                // surrounding whitespace, falls through to NONE.
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    string temp = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query source for current type of digital modulation"));
                    // The returned err is not consulted here; only the text in temp decides the
                    // result, so a read that leaves temp empty yields NONE.
                    err = common.ReadDevice(":RAD:DMOD:ARB:MOD:TYPE?", ref temp);

                    switch (temp)
                    {
                        case "BPSK": return EsgRfSrcDigModType.BPSK;
                        case "C4FM": return EsgRfSrcDigModType.C4FM;
                        case "D8PSK": return EsgRfSrcDigModType.D8PSK;
                        case "EDGE": return EsgRfSrcDigModType.EDGE;
                        case "FSK16": return EsgRfSrcDigModType.FSK16;
                        case "FSK2": return EsgRfSrcDigModType.FSK2;
                        case "FSK4": return EsgRfSrcDigModType.FSK4;
                        case "FSK8": return EsgRfSrcDigModType.FSK8;
                        case "GRAYQPSK": return EsgRfSrcDigModType.GRAYQPSK;
                        // This pair must match the setter's mapping for IS950QPSK so that a value
                        // written there reads back as the same enum member.
                        case "IS95OQPSK": return EsgRfSrcDigModType.IS950QPSK;
                        case "IS95QPSK": return EsgRfSrcDigModType.IS95QPSK;
                        case "MSK": return EsgRfSrcDigModType.MSK;
                        case "OQPSK": return EsgRfSrcDigModType.OQPSK;
                        case "P4DQPSK": return EsgRfSrcDigModType.P4DQPSK;
                        case "PSK16": return EsgRfSrcDigModType.PSK16;
                        case "PSK8": return EsgRfSrcDigModType.PSK8;
                        case "QAM128": return EsgRfSrcDigModType.QAM128;
                        case "QAM16": return EsgRfSrcDigModType.QAM16;
                        case "QAM256": return EsgRfSrcDigModType.QAM256;
                        case "QAM32": return EsgRfSrcDigModType.QAM32;
                        case "QAM4": return EsgRfSrcDigModType.QAM4;
                        case "QAM64": return EsgRfSrcDigModType.QAM64;
                        case "QPSK": return EsgRfSrcDigModType.QPSK;
                        // NONE is the fallback for every unrecognised reply, so a caller cannot
                        // tell an unknown modulation name from a failed query.
                        default: return EsgRfSrcDigModType.NONE;
                    }
                }
                // Translates the enum into the command token; each token is the same text the
                // getter recognises, so a value written here reads back unchanged.
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // QPSK is the starting token, so any enum value without a case below, NONE
                    // included, programs QPSK instead of being rejected.
                    string CHparam = "QPSK";

                    switch (value)
                    {
                        case EsgRfSrcDigModType.BPSK: CHparam = "BPSK"; break;
                        case EsgRfSrcDigModType.C4FM: CHparam = "C4FM"; break;
                        case EsgRfSrcDigModType.D8PSK: CHparam = "D8PSK"; break;
                        case EsgRfSrcDigModType.EDGE: CHparam = "EDGE"; break;
                        case EsgRfSrcDigModType.FSK16: CHparam = "FSK16"; break;
                        case EsgRfSrcDigModType.FSK2: CHparam = "FSK2"; break;
                        case EsgRfSrcDigModType.FSK4: CHparam = "FSK4"; break;
                        case EsgRfSrcDigModType.FSK8: CHparam = "FSK8"; break;
                        case EsgRfSrcDigModType.GRAYQPSK: CHparam = "GRAYQPSK"; break;
                        case EsgRfSrcDigModType.IS950QPSK: CHparam = "IS95OQPSK"; break;
                        case EsgRfSrcDigModType.IS95QPSK: CHparam = "IS95QPSK"; break;
                        case EsgRfSrcDigModType.MSK: CHparam = "MSK"; break;
                        case EsgRfSrcDigModType.OQPSK: CHparam = "OQPSK"; break;
                        case EsgRfSrcDigModType.P4DQPSK: CHparam = "P4DQPSK"; break;
                        case EsgRfSrcDigModType.PSK16: CHparam = "PSK16"; break;
                        case EsgRfSrcDigModType.PSK8: CHparam = "PSK8"; break;
                        case EsgRfSrcDigModType.QAM128: CHparam = "QAM128"; break;
                        case EsgRfSrcDigModType.QAM16: CHparam = "QAM16"; break;
                        case EsgRfSrcDigModType.QAM256: CHparam = "QAM256"; break;
                        case EsgRfSrcDigModType.QAM32: CHparam = "QAM32"; break;
                        case EsgRfSrcDigModType.QAM4: CHparam = "QAM4"; break;
                        case EsgRfSrcDigModType.QAM64: CHparam = "QAM64"; break;
                        case EsgRfSrcDigModType.QPSK: CHparam = "QPSK"; break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set desired digital modulation type for source."));
                    // The token follows a single space after the command header; the write's error
                    // result stays in a local and does not reach the caller.
                    err = common.WriteDevice(":RAD:DMOD:ARB:MOD:TYPE " + CHparam);
                }
            }

            // Symbol Rate
            ///<summary>
            /// Get & Set the Symbol rate in MegaSamples/sec.
            ///</summary>
            public override double SymbolRateMsps
            {
                // Treats the reply as a per-second rate and divides by 1,000,000 to return MSPS; a
                // reply of "2.5E+06" returns 2.5.
                get
                {
                    string result = "";
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    double SymbolRateInMsps = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query transmission symbol rate in MSPS."));
                    err = common.ReadDevice(":RAD:DMOD:ARB:SRATE?", ref result);

                    if (err == Errors.NO_ERRORS)
                    {
                        SymbolRateInMsps = Convert.ToDouble(result, CultureInfo.InvariantCulture) / 1000000;
                        return SymbolRateInMsps;
                    }

                    return Convert.ToDouble(err);
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // The suffix labels the number as MSPS, the same unit the getter returns after
                    // its division by one million.
                    string CHparam = "MSPS";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set transmission symbol rate in MSPS"));
                    // The unit suffix is appended straight onto the number with no space, so a
                    // value of 1.5 sends "1.5MSPS".
                    err = common.WriteDevice(":RAD:DMOD:ARB:SRATE " + value.ToString(CultureInfo.InvariantCulture) + CHparam);
                }
            }

            // Arb clock rate
            ///<summary>
            /// Get & Set the Arb clock rate in MHz.
            ///</summary>
            public override double ArbClockRateMHz
            {
                // Same pattern as the symbol rate: the reply is parsed as a per-second rate and
                // divided by 1,000,000, so "1E+08" returns 100.
                get
                {
                    string result = "";
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    double ArbClockRateInMHz = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query source for for current Arb clock rate in MHz."));
                    err = common.ReadDevice(":RAD:DMOD:ARB:SCLOCK:RATE?", ref result);

                    if (err == Errors.NO_ERRORS)
                    {
                        ArbClockRateInMHz = Convert.ToDouble(result, CultureInfo.InvariantCulture) / 1000000;
                        return ArbClockRateInMHz;
                    }

                    return Convert.ToDouble(err);
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // The MHz suffix is appended with no space, so a value of 100 sends
                    // ":RAD:DMOD:ARB:SCLOCK:RATE 100MHz", matching the unit the getter reports.
                    string CHparam = "MHz";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set Arb clock rate in MHz."));
                    err = common.WriteDevice(":RAD:DMOD:ARB:SCLOCK:RATE " + value.ToString(CultureInfo.InvariantCulture) + CHparam);
                }
            }

            // configure filter functions

            ///<summary>
            /// Configures the source to use the root nyquist filter for modulation.
            ///</summary>
            ///<param name="Alpha"> Double value. Filter parameter alpha.</param>
            ///<returns>An integer describing if every programming command generated any errors.</returns>
            public override int ConfigureRootNyquistFilter(double Alpha)
            {
                // Selects the filter type first and then writes alpha, so the alpha command
                // applies to the filter just selected; both writes are attempted even when the
                // first one fails.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = Errors.NO_ERRORS;
                err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Root Nyquist"));
                err1 = common.WriteDevice(":RAD:DMOD:ARB:FILT RNYQ");

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set Alpha of Root Nyquist filter"));
                // Alpha is formatted with the invariant culture, so a fractional value such as
                // 0.22 is always sent with a '.' decimal separator.
                err2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));

                // Errors from commands are concatenated and returned as one value.
                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // Packs the two outcomes into bits: bit 0 is the filter-type write and bit 1 the
                // alpha write. A failed type write with a good alpha write gives 0*2 + 1*1 = 1, a
                // failed alpha write alone gives 2, both failing gives 3, and 0 means both
                // succeeded.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

            ///<summary>
            /// Configures the source to use the nyquist filter for modulation.
            ///</summary>
            ///<param name="Alpha"> Double value. Filter parameter alpha.</param>
            ///<returns>An integer describing if every programming command generated any errors.</returns>
            public override int ConfigureNyquistFilter(double Alpha)
            {
                // Mirrors the root Nyquist method with the NYQ token, and the returned mask has
                // the same layout: bit 0 for the type write, bit 1 for the alpha write.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = Errors.NO_ERRORS;
                err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Nyquist"));
                err1 = common.WriteDevice(":RAD:DMOD:ARB:FILT NYQ");

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set Alpha of Nyquist filter"));
                // Alpha is written after the filter type, so it applies to the Nyquist filter that
                // was just selected.
                err2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));

                // Errors from commands are concatenated and returned as one value.
                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // A result of 2, for example, means the NYQ type write succeeded but the alpha
                // write reported an error.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

            ///<summary>
            /// Configures the source to use the gaussian filter for modulation.
            ///</summary>
            ///<param name="BbT"> Double value. BbT value.</param>
            ///<returns>An integer describing if every programming command generated any errors.</returns>
            public override int ConfigureGaussianFilter(double BbT)
            {
                // Selects GAUS and then writes BbT; as in the Nyquist methods, the second write
                // runs whatever the first one returned.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Gaussian"));
                err1 = common.WriteDevice(":RAD:DMOD:ARB:FILT GAUS");

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set BbT of Gaussian filter"));
                // BbT uses the same invariant formatting, so 0.5 is sent as
                // ":RAD:DMOD:ARB:FILT:BbT 0.5".
                err2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:BbT " + BbT.ToString(CultureInfo.InvariantCulture));

                // Errors from commands are concatenated and returned as one value.
                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // Bit 0 reports the GAUS write and bit 1 the BbT write, so 3 means neither command
                // succeeded.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

            ///<summary>
            /// Configures the source to use the rectangular filter for modulation.
            ///</summary>
            public override void ConfigureRectangularFilter()
            {
                // The parameterless filter selectors send only a filter token and return nothing,
                // so the result of the write stays in this local and the caller gets no error
                // indication.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Rectangle"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT RECT");
            }

            ///<summary>
            /// Configures the source to use the IS-95 filter for modulation.
            ///</summary>
            public override void ConfigureIS95Filter()
            {
                // Writes the IS95 token alone, with no shaping parameter to follow.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to IS-95 standard"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95");
            }

            ///<summary>
            /// Configures the source to use the IS-95 + Equalizer filter for modulation.
            ///</summary>
            public override void ConfigureIS95EqFilter()
            {
                // Same as the IS-95 selector but with the IS95_EQ token.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to IS-95 w/ Equalizer"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_EQ");
            }

            ///<summary>
            /// Configures the source to use the modified IS-95 filter for modulation.
            ///</summary>
            public override void ConfigureIS95ModFilter()
            {
                // Same single-write pattern with the IS95_MOD token.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Modified IS-95"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_MOD");
            }

            ///<summary>
            /// Configures the source to use the modified IS-95 + Equalizer filter for modulation.
            ///</summary>
            public override void ConfigureIS95ModEqFilter()
            {
                // Same single-write pattern with the IS95_MOD_EQ token, the equalized form of the
                // modified IS-95 choice.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to Modified IS-95 w/ Equalizer"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_MOD_EQ");
            }

            ///<summary>
            /// Configures the source to use the WCDMA filter for modulation.
            ///</summary>
            public override void ConfigureWcdmaFilter()
            {
                // Writes the WCDMA token with no alpha or BbT command, unlike the Nyquist and
                // Gaussian methods.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to WCDMA"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT WCDMA");
            }

            ///<summary>
            /// Configures the source to use the APCO compatible 4-level FM filter for modulation.
            ///</summary>
            public override void ConfigureApco25C4fmFilter()
            {
                // Sends the AC4FM token; like the other parameterless selectors, it returns
                // nothing to the caller.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to APCO compatible 4 level FM"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT AC4FM");
            }

            ///<summary>
            /// Configures the source to use the IS-2000 SR3 filter for modulation.
            ///</summary>
            public override void ConfigureIS2000Sr3DsFilter()
            {
                // Last of the single-token selectors; it writes IS2000SR3DS and keeps the write
                // result local.
                Agilent.Etms.Drivers.Interfaces.Errors err;
                err = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set filter type to IS-2000 SR3 DS"));
                err = common.WriteDevice(":RAD:DMOD:ARB:FILT IS2000SR3DS");
            }

        }

        // digital trigger
        ///<summary>
        /// EsgRfSrcDigitalTrigger_xx class definition
        /// </summary>
        public class EsgRfSrcDigitalTrigger_xx : Agilent.Etms.Drivers.Interfaces.EsgRfSrcDigitalTrigger
        {
            // Internal variables that the user should not change, only tag "public"
            internal int totalBits = 15;
        
            /// <summary>
            /// Handle to the host source driver, assigned only in Initialize.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IESGRfSource BaseClass;
            /// <summary>
            /// Every property and method of this class routes logging and device I/O through this
            /// field, and only Initialize assigns it, so calling any of them first fails with a
            /// NullReferenceException.
            /// </summary>
            private Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO;

            ///<summary>
            /// Initialize function that sets class variables
            ///</summary>
            ///<param name="Hoster"> Handle to source driver base class.</param>
            ///<param name="IO"> Handle to DirectIO class.</param>
            ///<param name="commonLib"> Handle to common library.</param>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IESGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                // Stores the three handles as given, without checks, so a null commonLib surfaces
                // only later, when a property or method is first used.
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            // Delay
            ///<summary>
            /// Get & Set Arb Trigger Delay in seconds.
            ///</summary>
            public override double ArbExternalTriggerDelaySec
            {
                // Unlike the rate getters, the parsed reply is returned in seconds with no
                // scaling.
                get
                {
                    string result = "";
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    double delay = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query the Arb's external Trigger for its delay in Seconds."));
                    err = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL?", ref result);

                    if (err == Errors.NO_ERRORS)
                    {
                        delay = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                        return delay;
                    }

                    return Convert.ToDouble(err);
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // The SEC suffix is appended with no space, so 0.001 sends
                    // ":RAD:ARB:TRIG:EXT:DEL 0.001SEC".
                    string CHparam = "SEC";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set Arb's external trigger delay in Sec."));
                    err = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL " + value.ToString(CultureInfo.InvariantCulture) + CHparam);
                }
            }

            // Delay State
            ///<summary>
            /// Get & Set Arb Trigger Delay state.
            ///</summary>
            public override Agilent.Etms.Drivers.Interfaces.EsgRfSrcOnOff ArbExternalTriggerDelayState
            {
                // Any reply containing the character 0 counts as OFF; every other reply, including
                // "1" and an empty string, is reported as ON.
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    string temp = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query status of Arb's external trigger delay state"));
                    err = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL:STAT?", ref temp);

                    if (temp.Contains("0"))
                        return EsgRfSrcOnOff.OFF;
                    else
                        return EsgRfSrcOnOff.ON;
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // Defaults to ON, so only OFF changes the token and any other enum value
                    // enables the delay.
                    string CHparam = "ON";

                    switch (value)
                    {
                        case (EsgRfSrcOnOff.OFF): CHparam = "OFF"; break;
                        default: break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set state Arb's external delay"));
                    // The setter writes the words ON or OFF, while the getter tests the reply for
                    // a 0, so write and read use different forms of the same state.
                    err = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL:STAT " + CHparam);
                }
            }

            // Polarity
            ///<summary>
            /// Get & Set Arb Trigger polarity.
            ///</summary>
            public override Agilent.Etms.Drivers.Interfaces.EsgRfSrcArbExtTrigPolarity ArbExternalTriggerPolarity
            {
                // Substring test: any reply containing NEG is negative, and everything else, an
                // empty reply included, is reported as POS.
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    string temp = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query polarity of the Arb's external trigger"));
                    err = common.ReadDevice(":RAD:ARB:TRIG:EXT:SLOP?", ref temp);

                    if (temp.Contains("NEG"))
                        return EsgRfSrcArbExtTrigPolarity.NEG;
                    else
                        return EsgRfSrcArbExtTrigPolarity.POS;
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // POS is sent unless the value is NEG.
                    string CHparam = "POS";

                    switch (value)
                    {
                        case (EsgRfSrcArbExtTrigPolarity.NEG): CHparam = "NEG"; break;
                        default: break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set polarity of Arb's external delay"));
                    err = common.WriteDevice(":RAD:ARB:TRIG:EXT:SLOP " + CHparam);
                }
            }

            // Source
            ///<summary>
            /// Get & Set Arb External Trigger Source.
            ///</summary>
            public override Agilent.Etms.Drivers.Interfaces.EsgRfSrcArbExtTrigSource ArbExternalTriggerSource
            {
                // Only EPT1 is tested, so any other reply, an empty one included, is reported as
                // EPT2.
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    string temp = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query source of Arb External Trigger"));
                    err = common.ReadDevice(":RAD:ARB:TRIG:EXT:SOUR?", ref temp);

                    if (temp.Contains("EPT1"))
                        return EsgRfSrcArbExtTrigSource.EPT1;
                    else
                        return EsgRfSrcArbExtTrigSource.EPT2;
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // EPT1 is the default token, and only EPT2 changes it.
                    string CHparam = "EPT1";

                    switch (value)
                    {
                        case (EsgRfSrcArbExtTrigSource.EPT2): CHparam = "EPT2"; break;
                        default: break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set source of Arb's external trigger input."));
                    err = common.WriteDevice(":RAD:ARB:TRIG:EXT:SOUR " + CHparam);
                }
            }

            // Arb Trigger Source
            ///<summary>
            /// Get & Set Arb Trigger Source.
            ///</summary>
            public override Agilent.Etms.Drivers.Interfaces.EsgRfSrcArbTrigSource ArbTriggerSource
            {
                // Tests KEY, then BUS, then EXT in that order, and returns NONE if none of them
                // appears, so unlike the other trigger getters an unrecognised reply stays
                // distinguishable.
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    string temp = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Query source of Arb Trigger"));
                    err = common.ReadDevice(":RAD:ARB:TRIG:SOUR?", ref temp);

                    if (temp.Contains("KEY"))
                        return EsgRfSrcArbTrigSource.KEY;
                    else if (temp.Contains("BUS"))
                        return EsgRfSrcArbTrigSource.BUS;
                    else if (temp.Contains("EXT"))
                        return EsgRfSrcArbTrigSource.EXTERNAL;
                    else
                        return EsgRfSrcArbTrigSource.NONE;
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Errors.NO_ERRORS;
                    // KEY is the starting token, so NONE or any unlisted value programs KEY; the
                    // explicit KEY case leaves it unchanged.
                    string CHparam = "KEY";

                    switch (value)
                    {
                        case (EsgRfSrcArbTrigSource.BUS): CHparam = "BUS"; break;
                        case (EsgRfSrcArbTrigSource.EXTERNAL): CHparam = "EXT"; break;
                        case (EsgRfSrcArbTrigSource.KEY): CHparam = "KEY"; break;
                        default: break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Set source of Arb's trigger input."));
                    // The token written is always one of BUS, EXT or KEY, each of which the getter
                    // recognises by substring.
                    err = common.WriteDevice(":RAD:ARB:TRIG:SOUR " + CHparam);
                }
            }

            ///<summary>
            /// Function that configures Arb Trigger mode to Continuous, sets continuous trigger type to Free, Reset or Triggered    
            ///</summary>
            ///<param name="ContinuousTriggerType"> Type of continuous trigger to use, Free, Reset or Triggered.
            ///                                     EsgRfSrcContinuousTriggerType </param>
            public override int ConfigureContinuousTrigger(EsgRfSrcContinuousTriggerType ContinuousTriggerType)
            {
                // Switches the trigger type to CONT before writing the continuous sub-mode, whose
                // command sits under the CONT type; both writes run even if the first one fails.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = Errors.NO_ERRORS;
                err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configuring Digital Trigger mode for Continuous"));
                err1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE CONT");

                String param = "FREE";

                switch (ContinuousTriggerType)
                {
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcContinuousTriggerType.CONTPARAM_FREE): param = "FREE"; break;
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcContinuousTriggerType.CONTPARAM_RESET): param = "RES"; break;
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcContinuousTriggerType.CONTPARAM_TRIGGERED): param = "TRIG"; break;
                    // An unlisted enum value sends the literal token ERROR in place of a sub-mode.
                    default: param = "ERROR"; ContinuousTriggerType = EsgRfSrcContinuousTriggerType.NONE; break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configure Continuous Trigger Type"));
                err2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:CONT " + param);

                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // Bit 0 reports the CONT type write and bit 1 the sub-mode write; a result of 1
                // means the mode change failed but the sub-mode write did not.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

            ///<summary>
            /// Function that configures Arb Trigger mode to Gated, sets gated trigger type to High or Low    
            ///</summary>
            ///<param name="GatedTriggerType"> Type of gated trigger to use, Low or High.
            ///                                     EsgRfSrcGatedTriggerType </param>
            public override int ConfigureGatedTrigger(EsgRfSrcGatedTriggerType GatedTriggerType)
            {
                // Sets GATE as the trigger type and then the gate level.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = Errors.NO_ERRORS;
                err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configuring Digital trigger mode for Gated"));
                err1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE GATE");

                String param = "LOW";

                switch (GatedTriggerType)
                {
                    case Agilent.Etms.Drivers.Interfaces.EsgRfSrcGatedTriggerType.GATEDPARAM_HIGH: param = "HIGH"; break;
                    // Any value other than GATEDPARAM_HIGH keeps the LOW token, so this method
                    // never sends an error token.
                    default: break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configure Gated Trigger Type"));
                err2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:GATE " + param);

                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // Same mask layout: 2 means the GATE write succeeded but the level write reported
                // an error.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

            ///<summary>
            /// Function that configures Arb Trigger mode to Single, sets single trigger type to Reset, Noretrigger or Buffered   
            ///</summary>
            ///<param name="SingleTriggerType"> Type of single trigger to use, Reset, Noretrigger or Buffered.
            ///                                     EsgRfSrcSingleTriggerType </param>
            public override int ConfigureSingleTrigger(EsgRfSrcSingleTriggerType SingleTriggerType)
            {
                // Sets the SING trigger type and then the single sub-mode.
                Agilent.Etms.Drivers.Interfaces.Errors err1, err2;
                err1 = Errors.NO_ERRORS;
                err2 = Errors.NO_ERRORS;

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configuring Digital trigger mode for Single Trigger"));
                err1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE SING");

                String param = "NORETRIG";

                switch (SingleTriggerType)
                {
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcSingleTriggerType.SINGPARAM_BUFFERED): param = "BUF"; break;
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcSingleTriggerType.SINGPARAM_RESET): param = "RES"; break;
                    case (Agilent.Etms.Drivers.Interfaces.EsgRfSrcSingleTriggerType.SINGPARAM_NORETRIGGER): param = "NORETRIG"; break;
                    // Every case of the switch overwrites the initial NORETRIG, so an unlisted
                    // value sends ERROR, not NORETRIG.
                    default: param = "ERROR"; SingleTriggerType = EsgRfSrcSingleTriggerType.NONE; break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.NORMAL, common.createLogMessage("Configure SingleTrigger Type"));
                err2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:SING " + param);

                int returnVal = 0;
                int err1b, err2b;
                err1b = 0;
                err2b = 0;

                if (err1 != Errors.NO_ERRORS)
                    err1b = 1;
                if (err2 != Errors.NO_ERRORS)
                    err2b = 1;

                // Bit 0 is the SING write and bit 1 the sub-mode write, so 3 means both failed and
                // 0 means both succeeded.
                returnVal = err2b * (int)Math.Pow(2, 1) + err1b * (int)Math.Pow(2, 0);

                return returnVal;
            }

        }
    }
}
