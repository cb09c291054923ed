/*
 * Drives an RF signal generator over one direct I/O channel by splitting its features into
 * separate objects, one per feature area, which the host builds and exposes through read-only
 * properties. The constructor sends an identification query first, then creates each feature
 * object and hands it the host, the same I/O channel and the same common library. Every feature
 * object therefore writes through one connection and shares one debug setting. Each feature
 * property turns an enum or a number into a SCPI-style command string and sends it through the
 * common library, and each getter parses the instrument's reply back into an enum or a double. The
 * amplitude-modulation Configure method sends six settings in a fixed order and folds their
 * separate failures into one bit mask.
 */
using System;
using System.Linq;
using System.Globalization;
using Agilent.Etms.Drivers.Interfaces;
using MfgUtils = Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, 
        IESGRfSource
    {
        #region "Private Data Members"

        /// <summary>
        /// Feature objects, each created and initialized in the constructor. All of them hold the
        /// same I/O channel and common library, and the public properties below return these same
        /// instances on every call.
        /// </summary>
        internal EsgRfSrcAmplitudeModulation_xx EsgRfSrcmAM;
        internal EsgRfSrcFrequencyModulation_xx EsgRfSrcmFM;
        internal EsgRfSrcPhaseModulation_xx EsgRfSrcmPM;
        internal EsgRfSrcPulseModulation_xx EsgRfSrcmPulseMod;
        internal EsgRfSrcStepSweep_xx EsgRfSrcmStepSweep;
        internal EsgRfSrcListSweep_xx EsgRfSrcmListSweep;
        internal EsgRfSrcSystem_xx EsgRfSrcmSystem;
        internal EsgRfSrcAttenuator_xx EsgRfSrcmAttenuator;
        internal EsgRfSrcCustomArb_xx EsgRfSrcmCustomArb;
        internal EsgRfSrcDualArb_xx EsgRfSrcmDualArb;
        internal EsgRfSrcDigitalTrigger_xx EsgRfSrcmDigitalTrigger;
        internal EsgRfSrcBaseBand_xx EsgRfSrcmBaseBand;
        internal EsgRfSrcStatus_xx EsgRfSrcmStatus;

        #endregion

        # region "DLL IVisaInstrument interface members (properties,methods,events)"

        /// <summary>
        /// Pass-through to the I/O channel's timeout, so the value is stored in DirectIO and not
        /// here. Every feature object uses that channel, so a change affects all of their reads and
        /// writes.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get { return DirectIO.TimeOutmSec; }
            set { DirectIO.TimeOutmSec = value; }
        }

        #endregion

        #region "IESGRfSource interface members (properties,methods,events)"

        /// <summary>
        /// Returns the concrete instance built in the constructor, typed as its abstract base
        /// class; the other feature properties below follow the same pattern.
        /// </summary>
        public EsgRfSrcAmplitudeModulation AmplitudeModulation
        {
            get
            {
                return EsgRfSrcmAM;
            }
        }

        public EsgRfSrcFrequencyModulation FrequenceModulation
        {
            get
            {
                return EsgRfSrcmFM;
            }
        }

        public EsgRfSrcPhaseModulation PhaseModulation
        {
            get
            {
                return EsgRfSrcmPM;
            }
        }

        public EsgRfSrcPulseModulation PulseModulation
        {
            get
            {
                return EsgRfSrcmPulseMod;
            }
        }

        public EsgRfSrcStepSweep StepSweep
        {
            get
            {
                return EsgRfSrcmStepSweep;
            }
        }

        public EsgRfSrcListSweep ListSweep
        {
            get
            {
                return EsgRfSrcmListSweep;
            }
        }

        public EsgRfSrcSystem SourceSystem
        {
            get
            {
                return EsgRfSrcmSystem;
            }
        }

        public EsgRfSrcAttenuator Attenuator
        {
            get
            {
                return EsgRfSrcmAttenuator;
            }
        }

        public EsgRfSrcCustomArb CustomArb
        {
            get 
            {
                return EsgRfSrcmCustomArb;
            }
        }

        public EsgRfSrcDualArb DualArb
        {
            get
            {
                return EsgRfSrcmDualArb;
            }
        }

        public EsgRfSrcDigitalTrigger DigitalTrigger
        {
            get
            {
                return EsgRfSrcmDigitalTrigger;
            }
        }

        public EsgRfSrcBaseBand BaseBand
        {
            get
            {
                return EsgRfSrcmBaseBand;
            }
        }

        public EsgRfSrcStatus Status
        {
            get
            {
                return EsgRfSrcmStatus;
            }
        }

        /// <summary>
        /// Exposes the raw I/O channel so callers can send commands that no feature object wraps;
        /// those commands go over the same connection the feature objects use.
        /// </summary>
        public IDirectIO DirectIOCommands
        {
            get { return DirectIO; }
        }

        /// <summary>
        /// The flag lives in the common library instance that the constructor passed to every
        /// feature object, so toggling it here changes the DriverDebug setting seen by all of them
        /// at once.
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get { return mCommonLib.DriverDebug; }
            set { mCommonLib.DriverDebug = value; }
        }
        #endregion

        #region "Constructors"

        /// <summary>
        /// The reference goes to the base constructor before this body runs; the body then reads
        /// DirectIO for the identification query and for every feature object.
        /// </summary>
        public ESGRfSource(IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {
            // The identification query runs before any feature object exists. A failed query does
            // not stop construction, because GetModelNumber absorbs the error and yields
            // "unknown".
            string model = GetModelNumber(DirectIO);
            model.ToUpper();

            // Each feature object needs Initialize before use, because until then its common
            // library reference is null and any property access would throw a
            // NullReferenceException. Each one receives this host, the same DirectIO and the same
            // mCommonLib.
            EsgRfSrcmAM = new EsgRfSrcAmplitudeModulation_xx();
            EsgRfSrcmAM.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmFM = new EsgRfSrcFrequencyModulation_xx();
            EsgRfSrcmFM.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmPM = new EsgRfSrcPhaseModulation_xx();
            EsgRfSrcmPM.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmPulseMod = new EsgRfSrcPulseModulation_xx();
            EsgRfSrcmPulseMod.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmStepSweep = new EsgRfSrcStepSweep_xx();
            EsgRfSrcmStepSweep.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmListSweep = new EsgRfSrcListSweep_xx();
            EsgRfSrcmListSweep.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmSystem = new EsgRfSrcSystem_xx();
            EsgRfSrcmSystem.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmAttenuator = new EsgRfSrcAttenuator_xx();
            EsgRfSrcmAttenuator.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmCustomArb = new EsgRfSrcCustomArb_xx();
            EsgRfSrcmCustomArb.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmDualArb = new EsgRfSrcDualArb_xx();
            EsgRfSrcmDualArb.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmDigitalTrigger = new EsgRfSrcDigitalTrigger_xx();
            EsgRfSrcmDigitalTrigger.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmBaseBand = new EsgRfSrcBaseBand_xx();
            EsgRfSrcmBaseBand.Initialize(this, DirectIO, mCommonLib);
            EsgRfSrcmStatus = new EsgRfSrcStatus_xx();
            EsgRfSrcmStatus.Initialize(this, DirectIO, mCommonLib);
        }

        #endregion

        #region "Helper Methods"

        /// <summary>
        /// return device queried from *IDN.
        /// IDN response will be "property broken" into elements using the comma character delimiter.
        /// The 2nd element will be the model number: e.g., "E4428C, MY45288766, A.05.h3".
        /// </summary>
        /// <returns></returns>
        private string GetModelNumber(IDirectIO DirectIO)
        {
            // Returned whenever the query throws or the reply contains no comma.
            string model = "unknown";
            char[] delim = { ',' };
            string resp = "";

            // Any exception from the read or from the split is absorbed here, so this helper never
            // throws to the constructor.
            try
            {
                DirectIO.ReadDevice("*IDN?", ref resp);
                // A reply such as "A, B, C" splits into "A", " B" and " C", and index 1 returns "
                // B" with its leading space, since nothing trims it. A reply with no comma gives a
                // one-element array, so index 1 throws IndexOutOfRangeException, the empty catch
                // absorbs it, and the method returns "unknown".
                model = resp.Split(delim)[1];
            }
            catch {} // could not query idn or idn did not return expected value

            return model;
        }

        #endregion

        /// <summary>
        /// Amplitude-modulation settings. Each property maps an enum or a number to an :AM command
        /// and back, and Configure sends a whole set at once and reports which writes failed as a
        /// bit mask.
        /// </summary>
        public class EsgRfSrcAmplitudeModulation_xx : EsgRfSrcAmplitudeModulation
        {
            /// <summary>
            /// Set by Initialize. The properties in this class send everything through common, so
            /// it must be set before any access.
            /// </summary>
            internal IESGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Must be called once before any property is used. It stores the shared I/O channel
            /// and common library.
            /// </summary>
            public void Initialize(IESGRfSource Hoster , IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            public override EsgRfSrcAMState AMOnOff
            {
                get
                {
                    // Sample Implementation of Get
                    Errors err = Errors.NO_ERROR;
	                string response ="";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of Amplitude Modulation for selected path"));
	                err=common.ReadDevice( ":AM:STAT?", ref response);
                    // A substring test that ignores err: any reply containing the character 0 maps
                    // to AM_OFF, and every other reply, including an empty one, maps to AM_ON.
                    if (response.Contains("0"))     
                        return EsgRfSrcAMState.AM_OFF;
                    else
                        return EsgRfSrcAMState.AM_ON;
                }
                set
                {   
                    // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;
	                string sndCmd="ON";
	                // Only AM_OFF sends OFF; every other enum value sends ON.
	                if (value == EsgRfSrcAMState.AM_OFF)
                        sndCmd = "OFF";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set state of Amplitude Modulation"));
                    // The write status is kept only in the local err and is neither returned nor
                    // thrown, which is also true of the other setters in both classes.
                    err = common.WriteDevice( ":AM:STAT " + sndCmd);
                }
            }

            public override EsgRfSrcAMSource AMSource
            {
                get
                {
                    // Sample Implementation of Get
                    Errors err= Errors.NO_ERROR;
	                string response="";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of source of AM"));
	                err = common.ReadDevice( ":AM:SOUR?", ref response);

		            // Any reply containing EXT gives AMS_EXT; anything else, including an empty
		            // reply, gives AMS_INT.
		            if ((response.Contains("EXT")))     
                        return EsgRfSrcAMSource.AMS_EXT;
                    else    
                        return EsgRfSrcAMSource.AMS_INT;
                }
                set
                {
                    // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;
	                string sndCmd="INT";
	                // Only AMS_EXT sends EXT; every other value falls back to INT.
	                if (value == EsgRfSrcAMSource.AMS_EXT)
                        sndCmd="EXT";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set source of Amplitude Modulation"));
	                err = common.WriteDevice(":AM:SOUR " + sndCmd);
                }
            }

            public override EsgRfSrcAMType AMType
            {
                get
                {
                    // Sample Implementation of Get
                   Errors err= Errors.NO_ERROR;
	                string response="";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of type of AM"));
	                err = common.ReadDevice( ":AM:TYPE?", ref response);

		            // Any reply containing EXP gives AMT_EXP; anything else, including an empty
		            // reply, gives AMT_LIN.
		            if ((response.Contains("EXP")))    
                        return EsgRfSrcAMType.AMT_EXP;
                    else     
                        return EsgRfSrcAMType.AMT_LIN;
                }
                set
                {
                    // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;
	                string sndCmd="LIN";
	                // Only AMT_EXP sends EXP; every other value sends LIN.
	                if (value == EsgRfSrcAMType.AMT_EXP)
                        sndCmd="EXP";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set type of Amplitude Modulation"));
	                err = common.WriteDevice(":AM:TYPE " + sndCmd);
                 }
            }

            public override double AMDepthLinearPercent
            {
                get
                {
                    // Sample Implementation of Get with read/parse of next-line responses
                    string response="";
                    Errors err= Errors.NO_ERROR;
	                double qData = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of linear depth of AM"));

                    err = common.ReadDevice( ":AM:DEPTH:LIN?", ref response);
                    if (err == Errors.NO_ERROR)
                    {
                        qData = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                        return qData;
                    }
                    else
                    {
                        // On a failed read the getter returns the numeric value of the Errors code
                        // as a double instead of a depth reading.
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                     // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set linear depth of AM in %"));
                    // value is formatted with the invariant culture, so a period is always sent as
                    // the decimal separator.
                    err = common.WriteDevice(":AM:DEPTH:LIN " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            public override double AMDepthExponentialDBm
            {
                get
                {
                    // Sample Implementation of Get with read/parse of next-line responses
                    string response="";
                    Errors err= Errors.NO_ERROR;
	                double qData = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of exponential depth of AM"));

                    err = common.ReadDevice( ":AM:DEPTH:EXP?", ref response);
                    if (err == Errors.NO_ERROR)
                    {
                        // Parsed the same way as the linear depth, with the same error-code return
                        // on failure.
                        qData = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                        return qData;
                    }
                    else
                    {
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                     // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set exponential depth of AM in dBm"));
                    // Same invariant formatting as the linear depth, with no unit appended, so the
                    // instrument applies its own default unit.
                    err = common.WriteDevice(":AM:DEPTH:EXP " + value.ToString(CultureInfo.InvariantCulture));
                }
             }

            public override double AMRateHz
            {
                get
                {
                    // Sample Implementation of Get with read/parse of next-line responses
                    string response="";
                    Errors err= Errors.NO_ERROR;
	                double qData = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query AM Rate in Hz."));

                    err = common.ReadDevice( ":AM:INT:FREQ?", ref response);
                    // Parsed like the depth getters: an invariant-culture number on success, or
                    // the Errors code as a double on failure.
                    if (err == Errors.NO_ERROR)
                    {
                        qData = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                        return qData;
                    }
                    else
                    {
                        return Convert.ToDouble(err);
                    }
                }
                set
                {
                     // Sample Implementation of Set to Double Type with Units
                    Errors err = Errors.NO_ERROR;
                    string sSndUnit = "Hz";  // Set default units here.
        
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set AM Frequency in Hz"));
                    // The unit is appended with no space, so 1000.5 becomes ":AM:INT:FREQ
                    // 1000.5Hz".
                    err = common.WriteDevice( ":AM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + sSndUnit);
                }
            }

            public override EsgRfSrcAMMode AMMode
            {
                get
                {
                    // Sample Implementation of Get
                    Errors err= Errors.NO_ERROR;
	                string response="";

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status of AM mode"));
	                err = common.ReadDevice( ":AM:MODE?", ref response);

		            // Any reply containing DEEP gives AMM_DEEP; anything else gives AMM_NORM.
		            if ((response.Contains("DEEP")))    
                        return EsgRfSrcAMMode.AMM_DEEP;
                    else    
                        return EsgRfSrcAMMode.AMM_NORM;
                 }
           
                set
                {
                    // Sample Implementation of Set
                    Errors err = Errors.NO_ERROR;
	                string sndCmd="NORM";

	                // Only AMM_DEEP sends DEEP; every other value sends NORM.
	                if (value == EsgRfSrcAMMode.AMM_DEEP)
                        sndCmd="DEEP";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set mode of Amplitude Modulation"));
	                err = common.WriteDevice(":AM:MODE " + sndCmd);
                }
            }

            /// <summary>
            /// Helper function used to configure AM signal applied for output modulation
            /// Returns the sum of the decimal values of the parameters whose setting failed
            /// 	DecimalValue    Param
            /// 	1	AMstate
            /// 	2	AMSource
            /// 	4	AMType
            /// 	8	AMMode
            /// 	16	AMFrequencyHz
            /// 	32	AMDepth
            /// </summary>
            internal int totalBits = 15;
            /// <summary>
            /// Sends state, source, type, mode, rate and depth in that order and keeps going after
            /// a failed write, so each setting is tried once no matter what failed before it. Each
            /// write's status goes into its own variable, and these six are combined at the end.
            /// </summary>
            public override Int32 Configure(EsgRfSrcAMState AMState,
                EsgRfSrcAMSource AMSource,
                EsgRfSrcAMType AMType,
                EsgRfSrcAMMode AMMode,
                double AMFrequencyHz,
                double AMDepth)
            {
                    Errors retMToneState = Errors.NO_ERROR;
                    Errors retSource = Errors.NO_ERROR;
                    Errors retType = Errors.NO_ERROR;
                    Errors retMode = Errors.NO_ERROR;
                    Errors retFrequency = Errors.NO_ERROR;
                    Errors retDepth = Errors.NO_ERROR;

                    // Set AMState
                    string sxmtData = "ON";
                    // sxmtData starts as ON, so an enum value matching no case still sends ON. The
                    // switches below fall back the same way, to INT, LIN and NORM.
                    switch (AMState)
                    {
                        case EsgRfSrcAMState.AM_ON:
                            sxmtData = "ON";
                            break;
                        case EsgRfSrcAMState.AM_OFF:
                            sxmtData = "OFF";
                            break;
                    }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set state of Amplitude Modulation"));
                    retMToneState = common.WriteDevice(":AM:STAT " + sxmtData);

                    // Set AM Source
                    sxmtData = "INT";
                    switch (AMSource)
                    {
                        case EsgRfSrcAMSource.AMS_INT:
                            sxmtData = "INT";
                            break;
                        case EsgRfSrcAMSource.AMS_EXT:
                            sxmtData = "EXT";
                            break;
                    }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set source of Amplitude Modulation"));
                    retSource = common.WriteDevice(":AM:SOUR " + sxmtData);

                    // Set AM Type
                    sxmtData = "LIN";
                    switch (AMType)
                    {
                        case EsgRfSrcAMType.AMT_LIN:
                            sxmtData = "LIN";
                            break;
                        case EsgRfSrcAMType.AMT_EXP:
                            sxmtData = "EXP";
                            break;
                    }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set type of Amplitude Modulation"));
                    retType = common.WriteDevice(":AM:TYPE " + sxmtData);
                    
                    // Set AM Mode
                    sxmtData = "NORM";
                    switch (AMMode)
                    {
                        case EsgRfSrcAMMode.AMM_NORM:
                            sxmtData = "NORM";
                            break;
                        case EsgRfSrcAMMode.AMM_DEEP:
                            sxmtData = "DEEP";
                            break;
                    }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set mode of Amplitude Modulation Mode"));
                    retMode = common.WriteDevice(":AM:MODE " + sxmtData);

                    double sdoubData = AMFrequencyHz;
                    string sUnit = "Hz";
	                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set AM Frequency"));
	                // The rate is always sent with an Hz suffix and invariant formatting, so 2500
	                // gives ":AM:INT:FREQ 2500Hz".
	                retFrequency = common.WriteDevice( ":AM:INT:FREQ " + sdoubData.ToString(CultureInfo.InvariantCulture) + sUnit);
	
                    sdoubData = AMDepth;
                    // The depth command follows AMType, so the same AMDepth goes to :AM:DEPTH:LIN
                    // for linear and to :AM:DEPTH:EXP for exponential. A type matching neither
                    // case sends no depth and leaves retDepth at NO_ERROR.
                    switch (AMType)
                    {
                        case EsgRfSrcAMType.AMT_LIN:
	                        common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set Linear Depth of AM modulation"));
	                        retDepth = common.WriteDevice( ":AM:DEPTH:LIN " + sdoubData.ToString(CultureInfo.InvariantCulture));
                            break;
                        case EsgRfSrcAMType.AMT_EXP:
	                        common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set Exponential Depth of AM modulation"));
	                        retDepth = common.WriteDevice( ":AM:DEPTH:EXP " + sdoubData.ToString(CultureInfo.InvariantCulture));
                            break;
                    }

	                int bitResult = 0;
	                // ERROR BITS
	                Int32
		                NState          = 0,
		                NSource         = 0,
		                NType           = 0,
		                NMode           = 0,
		                NFrequency      = 0,
		                NDepth          = 0;

                    // Each failed write sets its own flag to 1. A flag stays 0 both on success and
                    // for a step that was never sent.
                    if (!(retMToneState == Errors.NO_ERROR))
		                NState=1;
	                if (!(retSource == Errors.NO_ERROR))
		                NSource=1;
	                if (!(retType == Errors.NO_ERROR))
		                NType=1;
	                if (!(retMode == Errors.NO_ERROR))
		                NMode=1;
	                if (!(retFrequency == Errors.NO_ERROR))
		                NFrequency=1;
	                if (!(retDepth == Errors.NO_ERROR))
		                NDepth=1;

                    // Weights the flags by powers of two: depth 32, rate 16, mode 8, type 4,
                    // source 2, state 1. If only the source and depth writes fail, the result is 2
                    // + 32 = 34; if all six fail, it is 63; and 0 means every write succeeded.
                    // Math.Pow returns exact doubles for these small powers, so the cast to Int32
                    // loses nothing.
                    bitResult = (Int32)(
	                    NDepth              * Math.Pow(2,5) +
	                    NFrequency          * Math.Pow(2,4) + 
	                    NMode               * Math.Pow(2,3) +
	                    NType               * Math.Pow(2,2) +
	                    NSource             * Math.Pow(2,1) +
	                    NState              * Math.Pow(2,0));
	
	                return bitResult;

            }


        }

        public partial class EsgRfSrcBaseBand_xx : EsgRfSrcBaseBand
        {
            /// <summary>
            /// Set by Initialize. The properties in this class send everything through common, so
            /// Initialize must run before any access.
            /// </summary>
            internal IESGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            public void Initialize(IESGRfSource Hoster , IDirectIO IO , CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            // Feature Modulation Library i/o origin offset setting for selected Channel.
            public override double IOffsetAdjustmentPercent
            {
                get
                {
                    string response = "";
                    Errors err= Errors.NO_ERROR;
	                double qData = 0.0;

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query the current programmed origin offset for the internally generated In-phase signal in %."));

                    err = common.ReadDevice( ":DM:IQAD:IOFF?", ref response);
                    // Parsed as an invariant-culture number on success. On a failed read the
                    // getter returns the Errors code as a double instead.
                    if (err == Errors.NO_ERROR)
                    {
                        qData = Convert.ToDouble(response, CultureInfo.InvariantCulture);
                        return qData;
                    }
                    else
                    {
                        return Convert.ToDouble(err);
                    }
                }

                set
                {
                    Errors err = Errors.NO_ERROR;
                    string sSndUnit = "%";  // Set default units here.

                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set the origin offset for the internally generated In-phase signal in %."));

                    // The percent sign is appended with no space, so 2.5 becomes ":DM:IQAD:IOFF
                    // 2.5%".
                    err = common.WriteDevice(":DM:IQAD:IOFF " + value.ToString(CultureInfo.InvariantCulture) + sSndUnit);
                }
            }

            public override EsgRfSrcIqAdjustments IQAdjustments
            {
                get
                {
                    // Sample Implementation of Get
                    Errors err= Errors.NO_ERROR;
	                string response="";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q Adjustment mode."));
                    err = common.ReadDevice( ":DM:IQADjustment:STATe?", ref response);

	                //--Get enum type for integer or string type data
	                switch (response)
	                {
		                // An exact string match, unlike the substring tests in the AM getters.
		                // Only "0" and "1" are recognized, so an empty reply or one with any extra
		                // character falls through to the default.
		                case "0":
			                return EsgRfSrcIqAdjustments.IQA_OFF;

		                case "1":
			                return EsgRfSrcIqAdjustments.IQA_ON;

		                default:
			                break;
	                }
	                // An unrecognized reply returns the enum cast from -1, so a caller comparing
	                // against the on and off values matches neither.
	                return
		                (EsgRfSrcIqAdjustments)(-1);

                  }
                set
                {
                    // Sample Implementation of Set with Sub Enum
                   Errors err= Errors.NO_ERROR;
	                string sndCmd = "ON";

	                switch(value)
	                {
		                // A value matching neither case keeps the initial ON.
		                case EsgRfSrcIqAdjustments.IQA_OFF:
			                sndCmd = "OFF";
			                break;

		                case EsgRfSrcIqAdjustments.IQA_ON:
			                sndCmd = "ON";
			                break;
	                }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set I/Q Adjustments state"));
	                err = common.WriteDevice( ":DM:IQADjustment:STATe " + sndCmd);
                 }
            }

            public override EsgRfSrcIqPath IQCorrectionOptimizedPath
            {
                get
                {
                    // Sample Implementation of Get 
                     Errors err= Errors.NO_ERROR;
	                string response="";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Query status Optimized Path (RF/Ext IQ)"));

                    err = common.ReadDevice( ":DM:CORR:OPT?", ref response);

	                //--Get enum type for integer or string type data
	                switch (response)
	                {
		                // An exact match on RFO or EXT. Any other reply returns the enum value
		                // cast from 0.
		                case "RFO":
			                return EsgRfSrcIqPath.IQPath_RF;

		                case "EXT":
			                return EsgRfSrcIqPath.IQPath_Ext;

		                default:
			                break;
	                }
	                return
		                (EsgRfSrcIqPath)(0);
                }
                set
                {
                    // Sample Implementation of Set
                    Errors err= Errors.NO_ERROR;
	                // A value matching neither case sends RFO through this initial value.
	                string sndCmd = "RFO";
	                switch(value)
	                {
		                case EsgRfSrcIqPath.IQPath_RF:
			                sndCmd = "RFO";
			                break;
		                case EsgRfSrcIqPath.IQPath_Ext:
			                sndCmd = "EXT";
			                break;

		                default:
			               break;

	                }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set which path to apply calibration factors to"));
	                err = common.WriteDevice(":DM:CORR:OPT " + sndCmd);
                }
            }

            public override EsgRfSrcOnOff IQModulationOnOff
            {
                get
                {
                    // Sample Implementation of Get
                     Errors err= Errors.NO_ERROR;
	                string response = "";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q modulator."));
                    err = common.ReadDevice( ":DM:STAT?", ref response);

	                //--Get enum type for integer or string type data
	                switch (response)
	                {
		                // An exact match on "0" and "1". Any other reply falls through to
		                // RFOnOff_Off below, so an off state and an unrecognized reply return the
		                // same value.
		                case "0":
			                return EsgRfSrcOnOff.RFOnOff_Off;

		                case "1":
			                return EsgRfSrcOnOff.RFOnOff_On;

		                default:
			                break;
	                }
	                return
		                EsgRfSrcOnOff.RFOnOff_Off;

                   }
                set
                {
                    // Sample Implementation of Set
                    Errors err= Errors.NO_ERROR;

                    // A value matching neither case sends ON.
                    string sndCmd = "ON";
	                 switch(value)
	                {
		                case EsgRfSrcOnOff.RFOnOff_Off:
			                sndCmd = "OFF";
			                break;

		                case EsgRfSrcOnOff.RFOnOff_On:
			                sndCmd = "ON";
			                break;

		                default:
			                break;
	                }
	                common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set I/Q Modulator state"));
		            err = common.WriteDevice( ":DM:STAT " + sndCmd);
                }
            }

            public override EsgRfSrcIqSource IQSignalSource
            {
                get
                {
                    // Sample Implementation of Get
                     Errors err= Errors.NO_ERROR;
	                string response="";
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Get status of I/Q modulator."));

                    err = common.ReadDevice( ":DM:SOUR?", ref response);             

	                //--Get enum type for integer or string type data
	                switch (response)
	                {
		                // An exact match on INT, EXT or SUM. Any other reply falls through to
		                // IQInt below, so an internal source and an unrecognized reply return the
		                // same value.
		                case "INT":
			                return EsgRfSrcIqSource.IQInt;

		                case "EXT":
			                return EsgRfSrcIqSource.IQExt;

		                case "SUM":
			                return EsgRfSrcIqSource.IQSum;

		                default:
			                break;
	                }
	                return
		                EsgRfSrcIqSource.IQInt;

                 }
                set
               {
                     // Sample Implementation of Set
                    Errors err= Errors.NO_ERROR;
	                // Starts at INT, so a value matching no case sends INT.
	                string sndCmd = "INT";
	                switch(value)
	                {
		                case EsgRfSrcIqSource.IQExt:
			                sndCmd = "EXT";
			                break;

		                case EsgRfSrcIqSource.IQInt:
			                sndCmd = "INT";
			                break;

		                case EsgRfSrcIqSource.IQSum:
			                sndCmd = "SUM";
			                break;
		                default:
			                break;
	                 }
                    common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Debug, common.createLogMessage("Set signal source applied to I/Q modulator"));
                    err = common.WriteDevice( ":DM:SOUR " + sndCmd);
               }
            }

        }

    }


}
