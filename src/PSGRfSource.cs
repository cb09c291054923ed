/*
 * Drives an RF signal generator over a direct I/O channel by turning property reads and writes
 * into SCPI-style text commands and queries. The PSGRfSource constructor builds one helper object
 * per instrument function. Each helper gets the same host, the same DirectIO channel and the same
 * common library object, so the timeout and debug settings made on the host apply to every helper.
 * A getter sends a query through the common library and maps the reply text onto an enum or parses
 * it as a double. A setter maps an enum or number onto command text and writes it. The AM
 * Configure method chains six such writes and folds their results into a bit mask.
 */
using System;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// PSG RF Source
    /// </summary>
    public partial class PSGRfSource : StandAloneVisaInstrumentBase, IPSGRfSource
    {
        #region Initialization
        /// <summary>
        /// Builds the driver around an already opened I/O channel, which the base constructor
        /// receives first so that DirectIO is available for the identity query and for every helper
        /// below.
        /// </summary>
        public PSGRfSource(IDirectIO IDirectIORef)
            :base(IDirectIORef)
        {
            // The identity query runs before any helper exists, so it costs one device round trip
            // per construction; the upper-cased result is kept only in this local.
            string ModelNumber = GetModelNumber(this.DirectIO);
            ModelNumber = ModelNumber.ToUpper();


            // Each helper is created and then Initialize is called right away; a helper property
            // used before Initialize would dereference a null common library and throw a
            // NullReferenceException.
            PsgRfSrcmAM = new PsgRfSrcAmplitudeModulation_xx();
            PsgRfSrcmAM.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmFM = new PsgRfSrcFrequencyModulation_xx();
            PsgRfSrcmFM.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmPM = new PsgRfSrcPhaseModulation_xx();
            PsgRfSrcmPM.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmPulseMod = new PsgRfSrcPulseModulation_xx();
            PsgRfSrcmPulseMod.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmStepSweep = new PsgRfSrcStepSweep_xx();
            PsgRfSrcmStepSweep.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmListSweep = new PsgRfSrcListSweep_xx();
            PsgRfSrcmListSweep.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmSystem = new PsgRfSrcSystem_xx();
            PsgRfSrcmSystem.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmAttenuator = new PsgRfSrcAttenuator_xx();
            PsgRfSrcmAttenuator.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmCustomArb = new PsgRfSrcCustomArb_xx();
            PsgRfSrcmCustomArb.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmDualArb = new PsgRfSrcDualArb_xx();
            PsgRfSrcmDualArb.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmDigitalTrigger = new PsgRfSrcDigitalTrigger_xx();
            PsgRfSrcmDigitalTrigger.Initialize(this, this.DirectIO, mCommonLib);

            PsgRfSrcmBaseBand = new PsgRfSrcBaseBand_xx();
            PsgRfSrcmBaseBand.Initialize(this, this.DirectIO, mCommonLib);
            
            PsgRfSrcmStatus = new PsgRfSrcStatus_xx();
            // All thirteen helpers receive the same mCommonLib instance, which is why
            // DisplayDriverDebugInfo on the host switches logging for every function group at
            // once.
            PsgRfSrcmStatus.Initialize(this, this.DirectIO, mCommonLib);


        }
        #endregion Initialization


        #region Sub Function Classes

        /// <summary>
        /// Internal concrete helper instances; the public properties below expose them through
        /// their abstract base types, so callers cannot reach Initialize or the internal fields.
        /// </summary>
        internal PsgRfSrcAmplitudeModulation_xx PsgRfSrcmAM;
        internal PsgRfSrcFrequencyModulation_xx PsgRfSrcmFM;
        internal PsgRfSrcPhaseModulation_xx PsgRfSrcmPM;
        internal PsgRfSrcPulseModulation_xx PsgRfSrcmPulseMod;
        internal PsgRfSrcStepSweep_xx PsgRfSrcmStepSweep;
        internal PsgRfSrcListSweep_xx PsgRfSrcmListSweep;
        internal PsgRfSrcSystem_xx PsgRfSrcmSystem;
        internal PsgRfSrcAttenuator_xx PsgRfSrcmAttenuator;
        internal PsgRfSrcCustomArb_xx PsgRfSrcmCustomArb;
        internal PsgRfSrcDualArb_xx PsgRfSrcmDualArb;
        internal PsgRfSrcDigitalTrigger_xx PsgRfSrcmDigitalTrigger;
        internal PsgRfSrcBaseBand_xx PsgRfSrcmBaseBand;
        internal PsgRfSrcStatus_xx PsgRfSrcmStatus;

        #endregion Sub Function Classes



        #region Properties
        /// <summary>
        /// Pass-through to the I/O channel's timeout in milliseconds; because every helper holds
        /// the same channel, a change here affects all later reads and writes made by the helpers.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get
            {
                return DirectIO.TimeOutmSec;
            }
            set
            {
                DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// Returns the same instance on every call rather than a new one, so settings cached by
        /// callers and reads made through the property refer to one shared helper.
        /// </summary>
        public PsgRfSrcAmplitudeModulation AmplitudeModulation { get { return PsgRfSrcmAM; } }


        public PsgRfSrcFrequencyModulation FrequenceModulation { get { return PsgRfSrcmFM; } }


        public PsgRfSrcPhaseModulation PhaseModulation { get { return PsgRfSrcmPM; } }

        public PsgRfSrcPulseModulation PulseModulation { get { return PsgRfSrcmPulseMod; } }

        public PsgRfSrcStepSweep StepSweep { get { return PsgRfSrcmStepSweep; } }

        public PsgRfSrcListSweep ListSweep { get { return PsgRfSrcmListSweep; } }

        public PsgRfSrcSystem SourceSystem { get { return PsgRfSrcmSystem; } }

        public PsgRfSrcAttenuator Attenuator { get { return PsgRfSrcmAttenuator; } }

        public PsgRfSrcCustomArb CustomArb { get { return PsgRfSrcmCustomArb; } }

        public PsgRfSrcDualArb DualArb { get { return PsgRfSrcmDualArb; } }

        public PsgRfSrcDigitalTrigger DigitalTrigger { get { return PsgRfSrcmDigitalTrigger; } }

        public PsgRfSrcBaseBand BaseBand { get { return PsgRfSrcmBaseBand; } }

        public PsgRfSrcStatus Status { get { return PsgRfSrcmStatus; } }

        /// <summary>
        /// Exposes the raw channel so callers can send commands that no helper covers; such
        /// commands share the timeout and session with the helpers.
        /// </summary>
        public IDirectIO DirectIOCommands { get { return DirectIO; } }
        /// <summary>
        /// This attributes can switch driver debug information on
        /// This debug information will contain the send and receive string information to VISA library
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                // Reads and writes a flag on the common library object that every helper shares,
                // so one assignment turns debug logging on or off for all of them.
                return (mCommonLib.DriverDebug);
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Returns the second comma-separated field of the identity reply; for a reply of "A,B,C,D"
        /// the result is "B".
        /// </summary>
        private string GetModelNumber(IDirectIO DirectIO)
        {
            string ModelNr = "unknown";
            char[] spliter = { ',' };
            string IDNString = "";
            try
            {
                // Goes straight to the channel rather than through the common library, so this
                // query is not logged with the helpers' debug messages.
                DirectIO.ReadDevice("*IDN?", ref IDNString);
                // If the reply holds no comma, Split yields one element and indexing [1] throws
                // IndexOutOfRangeException; the empty catch then leaves ModelNr at "unknown". A
                // failed read ends the same way.
                ModelNr = IDNString.Split(spliter)[1];
            }
            catch { }
            return ModelNr;
        }

        #region AmplitudeModulation Class

        /// <summary>
        /// PSG RF Source Amplitude Modulation Class
        /// </summary>
        public class PsgRfSrcAmplitudeModulation_xx : PsgRfSrcAmplitudeModulation
        {

            internal int totalBits = 15;

            /// <summary>
            /// Host, channel and common library references are filled only by Initialize; within
            /// this class only the common library is used to talk to the device.
            /// </summary>
            internal IPSGRfSource BaseClass;
            private  CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Stores the three references and does nothing else. It must run before any property
            /// or Configure call, because each of them calls through common.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
    
            }
            /// <summary>
            /// The getter maps any reply that contains the character "0" to OFF and every other
            /// reply to ON; the read status in retVal is not consulted.
            /// </summary>
            public override PsgRfSrcAMState AMOnOff
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of Amplitude Modulation for selected path"));

                    retVal = common.ReadDevice(":AM:STAT?", ref readStr);

                    if (readStr.Contains("0"))
                    {
                        return PsgRfSrcAMState.OFF;
                    }
                    else
                    {
                        return PsgRfSrcAMState.ON;
                    }
                }

                set
                {
                    Errors retVal = Errors.NoError;
                    // ON is the preset, so an enum value that matches no case is written as ON.
                    string AMStateWrite = "ON";
                    switch (value)
                    {
                        case PsgRfSrcAMState.OFF:
                            AMStateWrite = "OFF";
                            break;

                        case PsgRfSrcAMState.ON:
                            AMStateWrite = "ON";
                            break;

                        default:
                            break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set state of Amplitude Modulation"));

                    // The result of the write is kept in a local and then dropped, so a failed
                    // write is not reported to the caller of this setter.
                    retVal = common.WriteDevice(":AM:STAT " + AMStateWrite);
                }
            }


            /// <summary>
            /// Any reply containing "EXT" maps to EXT and every other reply to INT; a setter value
            /// outside the two cases falls back to the preset "INT".
            /// </summary>
            public override PsgRfSrcAMSource AMSource
            {

                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of source of AM"));

                    retVal = common.ReadDevice(":AM:SOUR?", ref readStr);


                    // A substring test rather than an exact compare, so a reply such as "EXT" with
                    // extra characters or a trailing terminator still matches.
                    if (readStr.Contains("EXT"))
                    {
                        return PsgRfSrcAMSource.EXT;
                    }
                    else
                    {
                        return PsgRfSrcAMSource.INT;
                    }
                }

                set
                {
                    Errors retVal = Errors.NoError;
                    string AMSourceWrite = "INT";
                    switch (value)
                    {
                        case PsgRfSrcAMSource.EXT:
                            AMSourceWrite = "EXT";
                            break;

                        case PsgRfSrcAMSource.INT:
                            AMSourceWrite = "INT";
                            break;
                        default:
                            break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set source of Amplitude Modulation"));

                    retVal = common.WriteDevice(":AM:SOUR " + AMSourceWrite);
                }
            }

            /// <summary>
            /// Selects between linear and exponential AM; the depth that the instrument uses
            /// follows this type, which is why depth has separate LIN and EXP properties.
            /// </summary>
            public override PsgRfSrcAMType AMType
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of type of AM"));

                    retVal = common.ReadDevice(":AM:TYPE?", ref readStr);

                    // Any reply containing "EXP" maps to EXP and every other reply to LIN,
                    // matching the "LIN" preset that the setter writes for values outside its
                    // cases.
                    if (readStr.Contains("EXP"))
                    {
                        return PsgRfSrcAMType.EXP;
                    }
                    else
                    {
                        return PsgRfSrcAMType.LIN;
                    }
                }


                set
                {
                    Errors retVal = Errors.NoError;
                    string AMTypeWrite = "LIN";
                    switch (value)
                    {
                        case PsgRfSrcAMType.EXP:
                            AMTypeWrite = "EXP";
                            break;
                        case PsgRfSrcAMType.LIN:
                            AMTypeWrite = "LIN";
                            break;
                        default:
                            break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set type of Amplitude Modulation"));

                    retVal = common.WriteDevice(":AM:TYPE " + AMTypeWrite);

                }
            }


            /// <summary>
            /// Sets the linear amplitude depth (%)
            /// </summary>
            public override double AMDepthLinearPercent
            {
                // Reads the linear depth and parses it with the invariant culture, so a reply of
                // "30.5" gives 30.5 on any machine locale.
                get
                {
                    string readStr = "";
                    Errors retVal = Errors.NoError;
                    double count = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of linear depth of AM"));

                    retVal = common.ReadDevice(":AM:DEPTH:LIN?", ref readStr);
                    if (retVal == Errors.NoError)
                    {
                        count = System.Convert.ToDouble(readStr, CultureInfo.InvariantCulture);
                        return count;
                    }
                    else
                    {
                        // On a failed read this returns the numeric value of the Errors code
                        // converted to double, not a depth, so a caller cannot tell it apart from
                        // a real reading by type alone.
                        return System.Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set linear depth of AM in %"));
                    // Formatting with the invariant culture always writes a dot as decimal
                    // separator, so 12.5 becomes ":AM:DEPTH:LIN 12.5" even where the local culture
                    // would write "12,5".
                    retVal = common.WriteDevice(":AM:DEPTH:LIN " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Sets the exponential amplitude depth (dBm)
            /// </summary>
            public override double AMDepthExponentialDBm
            {
                // Same read and parse path as the linear depth, but on the exponential depth
                // query; on a failed read it returns the error code as a double.
                get
                {
                    string readStr = "";
                    Errors retVal = Errors.NoError;
                    double count = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of exponential depth of AM"));

                    retVal = common.ReadDevice(":AM:DEPTH:EXP?", ref readStr);
                    if (retVal == Errors.NoError)
                    {
                        count = System.Convert.ToDouble(readStr, CultureInfo.InvariantCulture);
                        return count;
                    }
                    else
                    {
                        return System.Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set exponential depth of AM in dBm"));
                    // Sends the exponential depth unchanged; no range check is made here, so any
                    // limit is left to the instrument.
                    retVal = common.WriteDevice(":AM:DEPTH:EXP " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Sets the Amplitude Modulation Rate (Hz)
            /// </summary>
            public override double AMRateHz
            {
                get
                {
                    string readStr = "";
                    Errors retVal = Errors.NoError;
                    double count = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query AM Rate in Hz."));

                    // Reads the internal modulation frequency; the reply is parsed as a plain
                    // number, so it is taken as a value in hertz.
                    retVal = common.ReadDevice(":AM:INT:FREQ?", ref readStr);
                    if (retVal == Errors.NoError)
                    {
                        count = System.Convert.ToDouble(readStr, CultureInfo.InvariantCulture);
                        return count;
                    }
                    else
                    {
                        return System.Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    // The unit text is appended with no space, so a value of 1000 is sent as
                    // ":AM:INT:FREQ 1000Hz".
                    string AMRateWrite = "Hz";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set AM Frequency in Hz"));
                    retVal = common.WriteDevice(":AM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + AMRateWrite);
                }
            }

            /// <summary>
            /// Any reply containing "DEEP" maps to DEEP and every other reply to NORM; the setter
            /// falls back to the preset "NORM" for values outside its cases.
            /// </summary>
            public override PsgRfSrcAMMode AMMode
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of AM mode"));

                    retVal = common.ReadDevice(":AM:MODE?", ref readStr);

                    if (readStr.Contains("DEEP"))
                    {
                        return PsgRfSrcAMMode.DEEP;
                    }
                    else
                    {
                        return PsgRfSrcAMMode.NORM;
                    }
                }


                set
                {
                    Errors retVal = Errors.NoError;
                    string AMTypeWrite = "NORM";
                    switch (value)
                    {
                        case PsgRfSrcAMMode.DEEP:
                            AMTypeWrite = "DEEP";
                            break;
                        case PsgRfSrcAMMode.NORM:
                            AMTypeWrite = "NORM";
                            break;
                        default:
                            break;
                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set mode of Amplitude Modulation"));

                    retVal = common.WriteDevice(":AM:MODE " + AMTypeWrite);

                }
            }


            ///<summary>
            /// Configures all Amplitude Modulation functions
            /// </summary>
            /// <param name="AMState">Amplitude Modulation State  (ON/OFF)</param>
            /// <param name="AMSource">Amplitude Modulation Source (INT/EXT)</param>
            /// <param name="AMType">Amplitude Modulation Type  (LIN/EXP)</param>
            /// <param name="AMMode">Amplitude Modulation Mode  (NORM/DEEP)</param>
            /// <param name="AMFrequencyHz">Amplitude Modulation Frequency in Hz</param>
            /// <param name="AMDepth">Amplitude Modulation Depth in Percent for Linear & in dBm for Exponential</param>        
            public override int Configure(PsgRfSrcAMState AMState, PsgRfSrcAMSource AMSource, PsgRfSrcAMType AMType, PsgRfSrcAMMode AMMode, double AMFrequencyHz, double AMDepth)
            {
                // Six separate status slots keep each write's result so that the failures can be
                // reported together after every write has been tried; a failing write does not
                // stop the ones after it.
                Errors retVal1 = Errors.NoError;
                Errors retVal2 = Errors.NoError;
                Errors retVal3 = Errors.NoError;
                Errors retVal4 = Errors.NoError;
                Errors retVal5 = Errors.NoError;
                Errors retVal6 = Errors.NoError;
                string AMStateWrite = "ON";
                string AMSourceWrite = "INT";
                string AMTypeWrite = "LIN";
                string AMModeWrite = "NORM";
                // Rate and depth are copied unchanged and only formatted at write time; no range
                // check is made.
                double AMRateWrite = AMFrequencyHz;
                string AMRateWriteUnit = "Hz";
                double AMDepthWrite = AMDepth;
                int TotalError = 0;

                int e1 = 0;
                int e2 = 0;
                int e3 = 0;
                int e4 = 0;
                int e5 = 0;
                int e6 = 0;

                //Set Amplitude Modulation State
                switch (AMState)
                {
                    case PsgRfSrcAMState.OFF:
                        AMStateWrite = "OFF";
                        break;

                    case PsgRfSrcAMState.ON:
                        AMStateWrite = "ON";
                        break;

                    default:
                        break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set state of Amplitude Modulation"));

                // Writes run in a fixed order: state, source, type, mode, rate, depth. Type is
                // written before depth, so the depth write that follows matches the type the
                // instrument was just given.
                retVal1 = common.WriteDevice(":AM:STAT " + AMStateWrite);



                //Set Amplitude Modulation Source
                switch (AMSource)
                {
                    case PsgRfSrcAMSource.EXT:
                        AMSourceWrite = "EXT";
                        break;

                    case PsgRfSrcAMSource.INT:
                        AMSourceWrite = "INT";
                        break;

                    default:
                        break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set source of Amplitude Modulation"));

                retVal2 = common.WriteDevice(":AM:SOUR " + AMSourceWrite);


                //Set Amplitude Modulation Type
                switch (AMType)
                {
                    case PsgRfSrcAMType.EXP:
                        AMTypeWrite = "EXP";
                        break;

                    case PsgRfSrcAMType.LIN:
                        AMTypeWrite = "LIN";
                        break;

                    default:
                        break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set type of Amplitude Modulation"));

                retVal3 = common.WriteDevice(":AM:TYPE " + AMTypeWrite);


                //Set Amplitude Modulation Mode
                switch (AMMode)
                {
                    case PsgRfSrcAMMode.DEEP:
                        AMModeWrite = "DEEP";
                        break;

                    case PsgRfSrcAMMode.NORM:
                        AMModeWrite = "NORM";
                        break;

                    default:
                        break;
                }

                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set mode of Amplitude Modulation Mode"));

                retVal4 = common.WriteDevice(":AM:MODE " + AMModeWrite);






                // Setting of AM Rate in Hz
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set AM Frequency"));
                // Same text form as the AMRateHz setter, for example 250 Hz becomes ":AM:INT:FREQ
                // 250Hz".
                retVal5 = common.WriteDevice(":AM:INT:FREQ " + AMRateWrite.ToString(CultureInfo.InvariantCulture) + AMRateWriteUnit);


                //Set Amplitude Modulation Depth
                switch (AMType)
                {
                    // The depth command is chosen by the AM type argument; for a type value
                    // outside EXP and LIN no depth write is sent and retVal6 stays NoError.
                    case PsgRfSrcAMType.EXP:
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set Exponential Depth of AM modulation"));
                        retVal6 = common.WriteDevice(":AM:DEPTH:EXP " + AMDepthWrite.ToString(CultureInfo.InvariantCulture));
                        break;

                    case PsgRfSrcAMType.LIN:
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set Linear Depth of AM modulation"));
                        retVal6 = common.WriteDevice(":AM:DEPTH:LIN " + AMDepthWrite.ToString(CultureInfo.InvariantCulture));
                        break;
                }

                // Each failed write sets its own flag to 1 and each successful one leaves it at 0.
                if (retVal1 != Errors.NoError)
                    e1 = 1;
                if (retVal2 != Errors.NoError)
                    e2 = 1;
                if (retVal3 != Errors.NoError)
                    e3 = 1;
                if (retVal4 != Errors.NoError)
                    e4 = 1;
                if (retVal5 != Errors.NoError)
                    e5 = 1;
                if (retVal6 != Errors.NoError)
                    e6 = 1;

                // Packs the flags into bits: state is bit 0 (1), source bit 1 (2), type bit 2 (4),
                // mode bit 3 (8), rate bit 4 (16), depth bit 5 (32). For example, failures on the
                // source and depth writes give 2 + 32 = 34.
                TotalError = e6 * (int)Math.Pow(2, 5) + e5 * (int)Math.Pow(2, 4) + e4 * (int)Math.Pow(2, 3) + e3 * (int)Math.Pow(2, 2) + e2 * (int)Math.Pow(2, 1) + e1 * (int)Math.Pow(2, 0);

                // Zero means all six writes reported NoError; any set bit names the write that
                // failed, and the value is at most 63.
                return (TotalError);
            }
        }
        #endregion AmplitudeModulation Class

        public partial class PsgRfSrcBaseBand_xx : PsgRfSrcBaseBand
        {
            /// <summary>
            /// Host and channel references are set by Initialize along with the common library; the
            /// properties of this class reach the device only through common.
            /// </summary>
            internal IPSGRfSource BaseClass;
            private CommonLibrary_xx common;

            internal IDirectIO DIO;
            
            /// <summary>
            /// Initialize the base band function class
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                // Must run before any property here is used, because every getter and setter calls
                // through the common library.
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }



            /// <summary>
            /// Reads the in-phase origin offset and parses it with the invariant culture; on a
            /// failed read the getter returns the Errors code as a double instead of a reading.
            /// </summary>
            public override double IOffsetAdjustmentPercent
            {
                get
                {
                    string readStr = "";
                    Errors retVal = Errors.NoError;
                    double count = 0;

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query the current programmed origin offset for the internally generated In-phase signal in %."));

                    retVal = common.ReadDevice(":DM:IQAD:IOFF?", ref readStr);
                    if (retVal == Errors.NoError)
                    {
                        count = System.Convert.ToDouble(readStr, CultureInfo.InvariantCulture);
                        return count;
                    }
                    else
                    {
                        return System.Convert.ToDouble(retVal);
                    }
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    string unit = "%";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set the origin offset for the internally generated In-phase signal in %."));
                    // Appends the percent sign with no space, so 0.5 is sent as ":DM:IQAD:IOFF
                    // 0.5%".
                    retVal = common.WriteDevice(":DM:IQAD:IOFF " + value.ToString(CultureInfo.InvariantCulture) + unit);
                }
            }

            /// <summary>
            /// Unlike the AM state getter, this one compares the whole reply exactly against "0"
            /// and "1" and gives Wrong for anything else, including an empty reply.
            /// </summary>
            public override PsgRfSrcIqAdjustments IQAdjustments
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q Adjustment mode."));
                    retVal = common.ReadDevice(":DM:IQADjustment:STATe?", ref readStr);
                    switch (readStr)
                    {
                        case "0":
                            return PsgRfSrcIqAdjustments.Off;
                        case "1":
                            return PsgRfSrcIqAdjustments.On;
                    }

                    return PsgRfSrcIqAdjustments.Wrong;
                }
                set
                {
                    Errors retVal = Errors.NoError;

                    // ON is the preset, so a value outside On and Off, such as Wrong, is written
                    // as ON.
                    String Status = "ON";

                    switch (value)
                    {
                        case PsgRfSrcIqAdjustments.On:
                            Status = "ON";
                            break;

                        case PsgRfSrcIqAdjustments.Off:
                            Status = "OFF";
                            break;

                    }

                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set I/Q Adjustments state"));
                    retVal = common.WriteDevice(":DM:IQADjustment:STATe " + Status);




                }
            }



            /// <summary>
            /// Chooses which path the calibration factors are applied to; the reply must equal
            /// "RFO" or "EXT" exactly to map onto a named path.
            /// </summary>
            public override PsgRfSrcIqPath IQCorrectionOptimizedPath
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    string readStr = "";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status Optimized Path (RF/Ext IQ)"));
                    retVal = common.ReadDevice(":DM:CORR:OPT?", ref readStr);
                    switch (readStr)
                    {
                        case "RFO":
                            return PsgRfSrcIqPath.RFOut;
                        case "EXT":
                            return PsgRfSrcIqPath.ExtIQ;
                    }

                    // Any other reply yields the zero value of the path enum rather than an error
                    // indicator.
                    return default(PsgRfSrcIqPath);
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    string Status = "RFO";
                    // RFO is the preset, so a path value outside the two cases is written as RFO.
                    switch (value)
                    {
                        case PsgRfSrcIqPath.RFOut:
                            Status = "RFO";
                            break;
                        case PsgRfSrcIqPath.ExtIQ:
                            Status = "EXT";
                            break;
                    }
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set which path to apply calibration factors to"));
                    retVal = common.WriteDevice(":DM:CORR:OPT " + Status);
                }
            }
            /// <summary>
            /// Exact match on "1" gives ON; "0" and any other reply, empty included, give OFF.
            /// </summary>
            public override PsgRfSrcOnOff IQModulationOnOff
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    String readStr = "";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q modulator."));
                    retVal = common.ReadDevice(":DM:STAT?", ref readStr);
                    switch (readStr)
                    {
                        case "0":
                            return PsgRfSrcOnOff.OFF;
                        case "1":
                            return PsgRfSrcOnOff.ON;
                    }
                    return PsgRfSrcOnOff.OFF;
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String Status = "ON";
                    switch (value)
                    {
                        case PsgRfSrcOnOff.ON:
                            Status = "ON";
                            break;
                        case PsgRfSrcOnOff.OFF:
                            Status = "OFF";
                            break;
                    }
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set I/Q Modulator state"));
                    // The write result is dropped, so the caller of this setter gets no sign of a
                    // failed write.
                    retVal = common.WriteDevice(":DM:STAT " + Status);
                }
            }


            /// <summary>
            /// Three-way exact match on "INT", "EXT" and "SUM"; any other reply, including an empty
            /// one after a failed read, gives Internal.
            /// </summary>
            public override PsgRfSrcIqSource IQSignalSource
            {
                get
                {
                    Errors retVal = Errors.NoError;
                    String readStr = "";
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q modulator."));
                    retVal = common.ReadDevice(":DM:SOUR?", ref readStr);
                    switch (readStr)
                    {
                        case "INT":
                            return PsgRfSrcIqSource.Internal;
                        case "EXT":
                            return PsgRfSrcIqSource.External;
                        case "SUM":
                            return PsgRfSrcIqSource.SUM;
                    }
                    return PsgRfSrcIqSource.Internal;
                }
                set
                {
                    Errors retVal = Errors.NoError;
                    String Status = "INT";
                    // INT is the preset, so a source value outside the three cases is written as
                    // INT, the same fallback the getter uses for unknown replies.
                    switch (value)
                    {
                        case PsgRfSrcIqSource.External:
                            Status = "EXT";
                            break;
                        case PsgRfSrcIqSource.Internal:
                            Status = "INT";
                            break;
                        case PsgRfSrcIqSource.SUM:
                            Status = "SUM";
                            break;
                    }
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set signal source applied to I/Q modulator"));
                    retVal = common.WriteDevice(":DM:SOUR " + Status);
                }
            }
        }
    }
}
