/*
 * Drives a spectrum analyzer over an IDirectIO link by turning typed property and method calls
 * into SCPI command text. The outer class builds one shared PsaUniqueLibrary_xx and a set of
 * subsystem wrappers (frequency, amplitude, sweep, marker, trace and others), hands each the same
 * library, IO link and common library, and exposes them through read-only properties. Most wrapper
 * members forward to the shared library. It formats a command, writes or queries it through the
 * common library, logs any returned error, and parses replies with the invariant culture,
 * returning a fixed sentinel when parsing fails. A few wrappers build and send their own commands.
 */
using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Created from Psa.dtf by Dtf2CSharp - begin
    /// The PerformanceSpectrumAnalyzer class is an ETMS driver created from the Performance Spectrum Analyzer DTF file
    /// </summary>
    public class PerformanceSpectrumAnalyzer : StandAloneVisaInstrumentBase, IPerformanceSpectrumAnalyzer
    {
        /// <summary>
        /// The single library object that every subsystem wrapper receives in its Initialize call.
        /// Each wrapper keeps only a reference, so they all share its IO link, its common library
        /// and its sentinel values.
        /// </summary>
        internal PsaUniqueLibrary_xx PsaUniqueLibrary;

        /// <summary>
        /// Subsystem wrappers are created and initialized only in the constructor and are then
        /// handed out unchanged by the public properties of the interface region. They are null
        /// until the constructor's Initialize sequence has run.
        /// </summary>
        internal PsaFrequency_xx PsaFrequency;
        internal PsaAmplitude_xx PsaAmplitude;
        internal PsaAttenuation_xx PsaAttenuation;
        internal PsaAveraging_xx PsaAveraging;
        internal PsaCalibration_xx PsaCalibration;
        internal PsaSweep_xx PsaSweep;
        internal PsaTriggering_xx PsaTriggering;
        internal PsaScale_xx PsaScale;
        internal PsaVideo_xx PsaVideo;
        internal PsaMarker_xx PsaMarker;
        internal PsaTrace_xx PsaTrace;
        internal PsaStatus_xx PsaStatus;
        internal PsaSystem_xx PsaSystem;
        internal PsaMemory_xx PsaMemory;
        internal PsaMeasurementAcquisition_xx PsaMeasurementAcquisition;

        /// <summary>
        /// Constructor for the Performance Spectrum Analyzer.
        /// </summary>
        public PerformanceSpectrumAnalyzer(IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {
            // Runs the identity query once during construction. GetModelNumber never throws: when
            // the reply cannot be split into at least two comma-separated fields, or the read
            // itself throws, it gives back "unknown".
            string model = GetModelNumber(DirectIO);
            model.ToUpper();

            // Initialize all the different sub systems

            PsaUniqueLibrary = new PsaUniqueLibrary_xx();
            // The shared library is created first so that its reference exists to pass to every
            // later Initialize call. Its own Initialize must complete before any subsystem member
            // is used, because every forwarding call goes through its common and DIO fields.
            PsaUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);

            PsaStatus = new PsaStatus_xx();
            // Each wrapper gets the same three references. Initialize only stores them, so
            // constructing the wrappers sends no traffic to the instrument; only GetModelNumber
            // above does.
            PsaStatus.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaSystem = new PsaSystem_xx();
            PsaSystem.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaMeasurementAcquisition = new PsaMeasurementAcquisition_xx();
            PsaMeasurementAcquisition.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaAmplitude = new PsaAmplitude_xx();
            PsaAmplitude.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaVideo = new PsaVideo_xx();
            PsaVideo.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaScale = new PsaScale_xx();
            PsaScale.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaMarker = new PsaMarker_xx();
            PsaMarker.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaTrace = new PsaTrace_xx();
            PsaTrace.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaFrequency = new PsaFrequency_xx();
            PsaFrequency.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaAttenuation = new PsaAttenuation_xx();
            PsaAttenuation.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaSweep = new PsaSweep_xx();
            PsaSweep.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaTriggering = new PsaTriggering_xx();
            PsaTriggering.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaMemory = new PsaMemory_xx();
            PsaMemory.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaAveraging = new PsaAveraging_xx();
            PsaAveraging.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaScale = new PsaScale_xx();
            PsaScale.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);

            PsaCalibration = new PsaCalibration_xx();
            PsaCalibration.Initialize(PsaUniqueLibrary, DirectIO, mCommonLib);
        }

 #region private functions
        /// <summary>
        /// Extracts the model field from the identity reply. The reply is split on commas with no
        /// trimming, and field index 1 is taken.
        /// </summary>
        private string GetModelNumber(IDirectIO DirectIO)
        {
            string modelNumber = "unknown";    // return "unknown" if the model number can't be determined
            char[] delimterChars = { ',' };
            string response = "";
            try
            {
                DirectIO.ReadDevice("*IDN?",       // IDN is the Instrument IDeNtity query
                     ref response);
                // Worked example: the reply "A,B,C,D" gives "B". A reply with no comma produces a
                // one-element array, so indexing [1] throws IndexOutOfRangeException; the catch
                // below swallows it and the "unknown" default is returned.
                modelNumber = response.Split(delimterChars)[1];
            }
            catch
            {
                // no action required as the default value has already been assigned
            }
            return modelNumber;
        }
#endregion

        #region implements IPerformanceSpectrumAnalyzer interface
        /// <summary>
        /// Timeout of the shared IO link in milliseconds. It governs how long each ReadDevice and
        /// WriteDevice made by any wrapper may wait, because all wrappers use this same link.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get { return this.DirectIO.TimeOutmSec; }
            // The setter does nothing when DirectIO is null. The getter has no such check and
            // reads TimeOutmSec directly, so it depends on the base constructor having stored a
            // link.
            set { if (this.DirectIO != null) this.DirectIO.TimeOutmSec = value; }
        }

        /// <summary>
        /// Contains functions to control and query the Frequency
        /// </summary>
        public PsaFrequency Frequency
        {
            // Returns the object built in the constructor. Every call gives the same instance, so
            // settings made through it act on the one shared instrument connection.
            get { return this.PsaFrequency; }
        }

        /// <summary>
        /// Contains functions to control and query the Amplitude
        /// </summary>
        public PsaAmplitude Amplitude
        {
            get { return this.PsaAmplitude; }
        }

        /// <summary>
        /// Contains functions to control and query the Attenuation
        /// </summary>
        public PsaAttenuation Attenuation
        {
            get { return this.PsaAttenuation; }
        }

        /// <summary>
        /// Contains functions to control and query the Averaging
        /// </summary>
        public PsaAveraging Averaging
        {
            get { return this.PsaAveraging; }
        }

        /// <summary>
        /// Contains functions to control and query the Marker
        /// </summary>
        public PsaMarker Marker
        {
            get { return this.PsaMarker; }
        }

        /// <summary>
        /// Contains functions to control and query the MeasurementAcquisition
        /// </summary>
        public PsaMeasurementAcquisition MeasurementAcquisition
        {
            get { return this.PsaMeasurementAcquisition; }
        }

        /// <summary>
        /// Contains functions to control and query the Video
        /// </summary>
        public PsaVideo Video
        {
            get { return this.PsaVideo; }
        }

        /// <summary>
        /// Contains functions to control and query the Scale
        /// </summary>
        public PsaScale Scale
        {
            get { return this.PsaScale; }
        }

        /// <summary>
        /// Contains functions to control and query the Sweep
        /// </summary>
        public PsaSweep Sweep
        {
            get { return this.PsaSweep; }
        }

        /// <summary>
        /// Contains functions to control and query the Status
        /// </summary>
        public PsaStatus Status
        {
            get { return this.PsaStatus; }
        }

        /// <summary>
        /// Contains functions to control and query the System
        /// </summary>
        public PsaSystem Psa_System
        {
            get { return this.PsaSystem; }
        }

        /// <summary>
        /// Contains functions to control and query the Trace
        /// </summary>
        public PsaTrace Trace
        {
            get { return this.PsaTrace; }
        }

        /// <summary>
        /// Contains functions to control and query the Triggering
        /// </summary>
        public PsaTriggering Triggering
        {
            get { return this.PsaTriggering; }
        }

        /// <summary>
        /// Contains functions to control and query the Memory
        /// </summary>
        public PsaMemory Memory
        {
            get { return this.PsaMemory; }
        }

        /// <summary>
        /// Contains functions to control and query the Calibration
        /// </summary>
        public PsaCalibration Calibration
        {
            get { return this.PsaCalibration; }
        }

        /// <summary>
        /// Use DirectIOCommands to send SCPICommands to instrument
        /// </summary>
        public IDirectIO DirectIOCommands
        {
            get
            {
                // The same IDirectIO given to every subsystem. Commands sent directly through it
                // go around the wrapper methods, so none of their argument clamps, unit suffixes
                // or reply parsing apply. The wrappers do not track state, so anything changed
                // this way is seen by them only through their next query.
                return this.DirectIO;
            }
        }

        /// <summary>
        /// Display driver debug information
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                // The flag is stored on the single common library object that every wrapper holds,
                // so one assignment here applies to all subsystems at once.
                return this.mCommonLib.DriverDebug;
            }

            set
            {
                this.mCommonLib.DriverDebug = value;
            }
        }
 #endregion

        #region PsaCalibration
        /// <summary>
        /// Aligns all of the subsystems
        /// </summary>
        public class PsaCalibration_xx : PsaCalibration
        {
            /// <summary>
            /// References stored by Initialize. They stay null until Initialize runs, and every
            /// member below dereferences unique, so Initialize must come first.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Align all sub-system
            /// </summary>
            public override int AlignAllSubSystems()
            {
                // Returns the parsed integer reply of the ":CALibration:ALL?" query made by
                // InvokeAlignAllSubSystems. It returns 1 when that reply is not an integer, the
                // value the library marks as its error result.
                return unique.InvokeAlignAllSubSystems();
            }

            /// <summary>
            /// Enable or disable the full auto alignment feature.
            /// </summary>
            public override PsaAutoAlignment AutomaticAlignment
            {
                // The library formats the enum with string.Format, so the member name itself is
                // sent. For example, PsaAutoAlignment.On becomes ":CALibration:AUTO On".
                set { unique.SetAutoAlignmentMethod(value); }

                get
                {
                    // new PsaAutoAlignment() is the enum's zero value. That value is returned when
                    // the reply is none of the three exact upper-case strings below; matching is
                    // case-sensitive and nothing is trimmed, so "on" or "ON " also keep the
                    // default.
                    PsaAutoAlignment state = new PsaAutoAlignment();
                    string response = unique.GetAutoAlignmentMethod();
                    switch (response)
                    {
                        case "ON":
                            state = PsaAutoAlignment.On;
                            break;
                        case "OFF":
                            state = PsaAutoAlignment.Off;
                            break;
                        case "ALERT":
                            state = PsaAutoAlignment.Alert;
                            break;
                    }
                    return state;
                }
            }
        }
        #endregion

        #region PsaFrequency
        /// <summary>
        /// Contains functions to control and query PSA Hardware.
        /// </summary>
        public class PsaFrequency_xx : PsaFrequency
        {
            /// <summary>
            /// References stored by Initialize. Every property below forwards through unique, so
            /// Initialize must have run before any of them is touched.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Center frequency.
            /// </summary>
            public override double CenterFrequencyMHz
            {
                // The value is passed in MHz unchanged. The library appends " MHz" so the
                // instrument does the unit scaling. For example, 900 is sent as ":FREQuency:CENTer
                // 900 MHz".
                set { unique.SetCenterFrequencyMHz(value); }

                // The instrument replies in Hz and the library divides by 1e6. For example,
                // "2.5E+09" becomes 2500.0. An unparsable reply yields -9.9E+99 rather than an
                // exception, so callers should compare against that value.
                get { return unique.GetCenterFrequencyMHz(); }
            }



            /// <summary>
            /// Center frequency step size.
            /// </summary>
            public override double CenterFreqStepSizeMHz
            {
                // The step size is sent in MHz with a " MHz" suffix, the same way the center
                // frequency is.
                set { unique.SetCenterFreqStepSizeMHz(value); }

                // The reply is in Hz and is divided by 1e6, so "1E+06" reads as 1.0 MHz; a parse
                // failure gives -9.9E+99.
                get { return unique.GetCenterFreqStepSizeMHz(); }

            }



            /// <summary>
            /// Start frequency.
            /// </summary>
            public override double StartFrequencyMHz
            {
                // Start, stop, center and span are separate settings on the instrument. Setting
                // one can change the others on the instrument side, so read each one back rather
                // than computing it locally.
                set { unique.SetStartFrequencyMHz(value); }

                // "1.0E+07" from the instrument becomes 10.0 here; a failed parse gives the
                // -9.9E+99 sentinel.
                get { return unique.GetStartFrequencyMHz(); }

            }



            /// <summary>
            /// Stop frequency.
            /// </summary>
            public override double StopFrequencyMHz
            {
                // Sent as ":FREQuency:STOP <value> MHz", with the double formatted by the
                // invariant culture so the decimal point is always '.'.
                set { unique.SetStopFrequencyMHz(value); }

                // Same Hz-to-MHz division and sentinel as the other frequency getters.
                get { return unique.GetStopFrequencyMHz(); }

            }



            /// <summary>
            /// Frequency span.
            /// </summary>
            public override double FrequencySpanMHz
            {
                // Span in MHz. For example, 20.5 is written as ":FREQuency:SPAN 20.5 MHz".
                set { unique.SetFrequencySpanMHz(value); }

                // The span reply in Hz divided by 1e6, for example "5E+06" gives 5.0; -9.9E+99 on
                // failure.
                get { return unique.GetFrequencySpanMHz(); }

            }
        }
        #endregion

        #region PsaAttenuation
        /// <summary>
        /// Contains functions to control and query PSA Attenuation Hardware.
        /// </summary>
        public class PsaAttenuation_xx : PsaAttenuation
        {
            /// <summary>
            /// References stored by Initialize; both properties below forward through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Amplitude attenuation(dB).
            /// </summary>
            public override int AttenuationdB
            {
                // The library clamps the value to 0..70 before sending it: 75 is sent as 70 and -5
                // as 0. No error is reported for a clamped value.
                set { unique.SetAttenuationdB(value); }
                // The reply is parsed as a double and then rounded by Convert.ToInt32, which
                // rounds halves to even: "10.5" gives 10 and "11.5" gives 12. Unparsable text
                // gives -99.
                get { return unique.GetAttenuationdB(); }
            }



            /// <summary>
            /// Attenuation auto state.
            /// </summary>
            public override OnOff AttenuationAutoState
            {
                // Writes ON or OFF to ":SENSe:POWer:RF:ATTenuation:AUTO".
                set { unique.SetAttenuationAutoState(value); }
                // Replies "1" or "ON" (any case) give On, "0" or "OFF" give Off, and every other
                // reply also gives On.
                get { return unique.GetAttenuationAutoState(); }
            }
        }
        #endregion

        #region PsaAmplitude
        /// <summary>
        /// Contains functions to control and query PSA Amplitude Hardware.
        /// </summary>
        public class PsaAmplitude_xx : PsaAmplitude
        {
            /// <summary>
            /// References stored by Initialize; every member below forwards through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Reference level(dBm).
            /// </summary>
            public override double ReferenceLeveldBm
            {
                // The library appends "dBm" with no space, so -20.5 is sent as
                // ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -20.5dBm".
                set { unique.SetReferenceLeveldBm(value); }
                // The reply is already in dBm and is not scaled; a parse failure gives -9.9E+99.
                get { return unique.GetReferenceLeveldBm(); }
            }


            /// <summary>
            /// Reference level offset(dB).
            /// </summary>
            public override double ReferenceLevelOffsetdB
            {
                // The offset is sent as a bare number with no unit suffix.
                set { unique.SetReferenceLevelOffsetdB(value); }
                // The reply is returned unscaled, or -9.9E+99 if it does not parse.
                get { return unique.GetReferenceLevelOffsetdB(); }
            }

            /// <summary>
            /// Automatically determines and sets the range of analyzer input powers for adequate measurement performance while minimizing the possibility of overload..
            /// </summary>
            public override void PowerRangeAutoOnce()
            {
                // A single write of ":SENSe:POWer:RANGe:AUTO ONCE". No reply is read, so the
                // caller gets no confirmation that ranging finished; WaitToContinue or
                // OperationComplete on the system wrapper can be used to sequence later commands.
                unique.SetPowerRangeAutoOnce();
            }

            /// <summary>
            /// Internal PreAmplifier state.
            /// </summary>
            public override OnOff InternalPreAmplifierState
            {
                // Write-only. Sends ON or OFF to ":SENSe:POWer:RF:GAIN:STATE", and an undefined
                // enum value keeps the initial "ON".
                set { unique.SetInternalPreAmplifierState(value); }
            }

            /// <summary>
            /// On = Analog to Digital converter restart occurs
            /// </summary>
            public override OnOff ADCDither
            {
                // Unlike some other setters, an undefined enum value here takes a logged default
                // branch that sends ON.
                set { unique.SetADCDither(value); }
                // The reply is upper-cased before matching, so "0"/"off" give Off and "1"/"on"
                // give On; anything else is logged and read as On.
                get { return unique.GetADCDither(); }
            }

            /// <summary>
            /// AC or DC
            /// </summary>
            public override PsaInputCoupling InputCoupling
            {
                // Sends AC or DC. An undefined enum value is logged and sent as AC.
                set { unique.SetInputCoupling(value); }
                // The reply is upper-cased and matched against AC and DC; any other reply is
                // logged and reported as Ac.
                get { return unique.GetInputCoupling(); }
            }

            /// <summary>
            /// Write-only. Sent in MHz as ":SENSe:POWer:RF:PADJust &lt;value&gt; MHz".
            /// </summary>
            public override double PreselAdjustMHz
            {
                set { unique.SetPreselAdjustMHz(value); }
            }
        }
        #endregion

        #region PsaAveraging
        /// <summary>
        /// Contains functions to control and query PSA Averaging Hardware.
        /// </summary>
        public class PsaAveraging_xx : PsaAveraging
        {
            /// <summary>
            /// References stored by Initialize; every member below forwards through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }


            /// <summary>
            /// Averaging(Detection) auto state.
            /// </summary>
            public override OnOff AveragingAutoState
            {
                // Write-only here: the library also has GetAveragingAutoState, but this wrapper
                // exposes only the setter.
                set { unique.SetAveragingAutoState(value); }
            }

            /// <summary>
            /// Averaging(Detection) state.
            /// </summary>
            public override OnOff AveragingState
            {
                // Write-only; sends ON or OFF to ":SENSe:AVERage:STATe".
                set { unique.SetAveragingState(value); }
            }

            /// <summary>
            /// Writes ":SENSe:ACP:AVERage:STATe", a command separate from the general averaging
            /// state above.
            /// </summary>
            public override OnOff ACPAveragingState
            {
                set { unique.SetACPAveragingState(value); }
            }

            /// <summary>
            /// Sets the averaging type when Detection auto mode set to Off.
            /// </summary>
            public override PsaAveragingType AveragingType
            {
                // An undefined enum value leaves the initial "LOG" text, so LOG is sent.
                set { unique.SetAveragingType(value); }
                // Matches RMS, LOG and SCALAR after upper-casing; any other reply is reported as
                // Log.
                get { return unique.GetAveragingType(); }
            }

            /// <summary>
            /// Averaging count.
            /// </summary>
            public override int AveragingCount
            {
                // The library clamps to 1..10000 before writing: 0 is sent as 1 and 20000 as
                // 10000.
                set { unique.SetAveragingCount(value); }
                // The library reads through the integer overload of ReadDevice into a variable
                // that starts at 1.
                get { return unique.GetAveragingCount(); }
            }

            /// <summary>
            /// Restarts the current averaging.
            /// </summary>
            public override void ClearAveraging()
            {
                // Sends ":AVERage:CLEar", which restarts the running average on the instrument.
                unique.ClearAveraging();
            }
        }
        #endregion

        #region PsaSweep
        /// <summary>
        /// Contains functions to control and query PSA Sweep Hardware.
        /// </summary>
        public class PsaSweep_xx : PsaSweep
        {
            /// <summary>
            /// References stored by Initialize. The five sweep-control methods below use common
            /// directly; the properties forward through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Initiates a continuous sweep.
            /// </summary>
            public override void InitiateContinuousSweep()
            {
                // Every method here follows the same pattern: log, write one command, and on a
                // non-NoError status log an ERROR line. The status is not returned or thrown, so
                // callers learn of a failure only from the log.
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Initiating continuous sweep..."));
                // The standard SCPI continuous-initiate command, which makes the analyzer sweep
                // repeatedly until it is set OFF.
                driverError = common.WriteDevice(":INITiate:CONTinuous ON");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to initiate continuous sweep."));
                }
            }

            /// <summary>
            /// Initiates a single sweep.
            /// </summary>
            public override void InitiateSingleSweep()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Initiating a single sweep..."));
                // This command selects single-sweep mode; it is TakeSweep's ":INIT:IMM" that
                // requests one sweep.
                driverError = common.WriteDevice(":INITiate:CONTinuous OFF");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to initiate a  single sweep."));
                }
            }

            /// <summary>
            /// Initiates a single sweep.
            /// </summary>
            public override void TakeSweep()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Initiating a Single Sweep..."));
                // Requests one immediate sweep. It returns as soon as the write completes, so
                // OperationComplete or WaitToContinue is needed before reading results that depend
                // on the sweep.
                driverError = common.WriteDevice(":INIT:IMM");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to initiate a single sweep."));
                }
            }

            /// <summary>
            /// Initiates a sweep restart.
            /// </summary>
            public override void RestartSweep()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Initiating a Sweep restart..."));
                // The same command the library's RestartMeasurement sends.
                driverError = common.WriteDevice(":INITiate:RESTart");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to initiate a sweep restart."));
                }
            }

            /// <summary>
            /// Aborts a sweep.
            /// </summary>
            public override void AbortSweep()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Aborting Sweep..."));
                // Sends ":ABORT". Like the other methods here it checks only the write status.
                driverError = common.WriteDevice(":ABORT");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to abort sweep."));
                }
            }


            /// <summary>
            /// Sweep points.
            /// </summary>
            public override int SweepPoints
            {
                // Points are written without a range check here. ReadTraceDouble, by contrast,
                // clamps its own count to 1..40001 and overwrites this setting.
                set { unique.SetSweepPoints(value); }
                // The reply is parsed with Convert.ToInt32(string), so only integer text works.
                // "601" gives 601, but decimal text fails and gives -99.
                get { return unique.GetSweepPoints(); }
            }


            /// <summary>
            /// Sweep time in milli seconds.
            /// </summary>
            public override double SweepTimemSec
            {
                // Sent with an " ms" suffix, for example 25 becomes ":SENSe:SWEep:TIME 25 ms".
                set { unique.SetSweepTimemSec(value); }
                // The reply in seconds is multiplied by 1000, so "0.05" gives 50.0; a parse
                // failure gives -9.9E+99.
                get { return unique.GetSweepTimemSec(); }
            }

            /// <summary>
            /// Sweep time auto state.
            /// </summary>
            public override OnOff SweepTimeAutoState
            {
                // Sends ON or OFF to ":SENSe:SWEep:TIME:AUTO".
                set { unique.SetSweepTimeAutoState(value); }
                // "1"/"ON" give On and "0"/"OFF" give Off after upper-casing; anything else gives
                // On.
                get { return unique.GetSweepTimeAutoState(); }
            }

            /// <summary>
            /// Sets the sweep type.
            /// </summary>
            public override PsaSweepType SweepType
            {
                // Write-only. Auto, Sweep and FFT map to AUTO, SWP and FFT; any other value leaves
                // the initial text "LOG" in the command.
                set { unique.SetSweepType(value); }
            }

            /// <summary>
            /// FFT sweep time span ratio.
            /// </summary>
            public override int FFTSweepSpanRatio
            {
                // The integer is written with no range check.
                set { unique.SetFFTSweepSpanRatio(value); }
                // Integer text only; anything else, including decimal text, returns -99.
                get { return unique.GetFFTSweepSpanRatio(); }
            }
        }
        #endregion

        #region PsaMarker
        /// <summary>
        /// Contains functions to control and query PSA Marker Hardware.
        /// </summary>
        public class PsaMarker_xx : PsaMarker
        {
            /// <summary>
            /// References stored by Initialize; every marker member below forwards through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Turns Off all the markers
            /// </summary>
            public override void AllMarkersOff()
            {
                // One command, ":CALCulate:MARKer:AOFF", with no marker number.
                unique.SetAllMarkersOff();
            }

            /// <summary>
            /// Turn ON or Off a specified PSA Marker.
            /// </summary>
            public override void SetMarkerState(PsaMarkers marker, OnOff value)
            {
                // The marker number comes from ConvertMarkerEnum, which yields the enum's
                // underlying integer, giving for example ":CALCulate:MARKer1:STATe ON" when that
                // value is 1.
                unique.SetMarkerState(marker, value);
            }

            /// <summary>
            /// Moves the active marker to the center  of the x-axis.
            /// </summary>
            public override void SetMarkerToCenterFrequencyMHz(PsaMarkers marker)
            {
                // Sends ":CALCulate:MARKer<n>:SET:CENTer".
                unique.SetMarkerToCenterFrequencyMHz(marker);
            }

            /// <summary>
            /// Moves the marker to a specific frequency (relative to center frequency), putting the marker at a specific horizontal graticule.
            /// </summary>
            public override void SetMarkerToFrequencyMHz(PsaMarkers marker, double frequency)
            {
                // The frequency is sent in MHz with the suffix " MHZ", formatted with the
                // invariant culture.
                unique.SetMarkerToFrequencyMHz(marker, frequency);
            }

            /// <summary>
            /// Sets the marker span in the x-axis.
            /// </summary>
            public override void SetMarkerSpanNumberOfPoints(PsaMarkers marker, int points)
            {
                // The library clamps points to 0..601: 700 is sent as 601 and -3 as 0.
                unique.SetMarkerSpanNumberOfPoints(marker, points);
            }

            /// <summary>
            /// Moves the marker to the reference level. This is the highest marker position.
            /// </summary>
            public override void SetMarkerToReferenceLevel(PsaMarkers marker)
            {
                // Sends ":CALCulate:MARKer<n>:SET:RLEVel".
                unique.SetMarkerToReferenceLevel(marker);
            }

            /// <summary>
            /// Moves the marker to the minimum detected amplitude value.
            /// </summary>
            public override void SetMarkerToMinimum(PsaMarkers marker)
            {
                // Sends ":CALCulate:MARKer<n>:MINimum".
                unique.SetMarkerToMinimum(marker);
            }

            /// <summary>
            /// Moves the marker to the tallest detected peak in the trace.
            /// </summary>
            public override void SetMarkerToPeak(PsaMarkers marker)
            {
                // Sends ":CALCulate:MARKer<n>:MAXimum".
                unique.SetMarkerToPeak(marker);
            }

            /// <summary>
            /// Moves the marker to the next peak in the trace, left, right, or favoring peaks above the threshold.
            /// </summary>
            public override void SetMarkerToNextPeak(PsaMarkers marker, PsaMarkerPeak position)
            {
                // Next, Left and Right map to NEXT, LEFT and RIGHt appended after ":MAXimum:". Any
                // other value is logged and sent as NEXT.
                unique.SetMarkerToNextPeak(marker, position);
            }

            /// <summary>
            /// Sets the marker function
            /// </summary>
            public override void SetMarkerFunction(PsaMarkers marker, PsaMarkerFunction function)
            {
                // BPower, Noise and Off map to BPOWer, NOISe and OFF. Any other value leaves an
                // empty argument after ":FUNCtion ".
                unique.SetMarkerFunction(marker, function);
            }

            /// <summary>
            /// Sets the marker to the specified mode
            /// </summary>
            public override void SetMarkerMode(PsaMarkers marker, PsaMarkerMode mode)
            {
                // Off, Delta, Band, Position and Span map to their command words. Any other value
                // is logged and sent as OFF.
                unique.SetMarkerMode(marker, mode);
            }

            /// <summary>
            /// Sets the peak excursion level
            /// </summary>
            public override void SetMarkerPeakExcursiondB(PsaMarkers marker, double amplitude)
            {
                // Sent with a " dB" suffix to ":PEAK:EXCursion".
                unique.SetMarkerPeakExcursiondB(marker, amplitude);
            }

            /// <summary>
            /// Sets the peak threshold amplitude
            /// </summary>
            public override void SetMarkerThresholddBm(PsaMarkers marker, double amplitude)
            {
                // Forwards to SetMarkerPeakThresholddBm, which sends the value with a " dBm"
                // suffix to ":PEAK:THReshold".
                unique.SetMarkerPeakThresholddBm(marker, amplitude);
            }
        }
        #endregion

        #region PsaMeasurementAquisiton
        /// <summary>
        /// Contains functions to Acquire Measurement data
        /// </summary>
        public class PsaMeasurementAcquisition_xx : PsaMeasurementAcquisition
        {
            private CommonLibrary_xx common;
            /// <summary>
            /// The same shared library object that the other wrappers call unique.
            /// </summary>
            private PsaUniqueLibrary_xx uniqueLibrary;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.uniqueLibrary = uniqueLibraryRef;
            }

            /// <summary>
            /// Queries for Trace Data and returns as a string.
            /// </summary>
            public override string ReadTraceString(PsaTraceNumber trace)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                // Trace number from ConvertTraceEnum is appended to this prefix, for example
                // ":TRACe:DATA? TRACE1" when the enum value is 1.
                StringBuilder commandString = new StringBuilder(":TRACe:DATA? TRACE");

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for Trace Data..."));

                commandString.Append(uniqueLibrary.ConvertTraceEnum(trace));
                // The reply is returned as raw text in whatever trace format the instrument
                // currently uses. ReadTraceDouble switches that format to REAL,32 and does not
                // restore it, so a later ReadTraceString gets the binary format's text.
                driverError = common.ReadDevice(commandString.ToString(), ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while querying for Trace Data."));
                }

                return response;
            }

            /// <summary>
            /// Queries for Trace Data and returns as a double array.
            /// </summary>
            public override double[] ReadTraceDouble(PsaTraceNumber trace, int sweepPoints)
            {
                Errors driverError = Errors.NoError;

                // Bounds for the requested point count; values outside them are clamped, not
                // rejected.
                int minTracePoints = 1;
                int maxTracePoints = 40001;
                StringBuilder commandString = new StringBuilder(":TRACe:DATA? TRACE");

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for Trace Data..."));

                // Worked example: 0 becomes 1, 50000 becomes 40001, and 601 passes unchanged.
                if (sweepPoints < minTracePoints)
                {
                    sweepPoints = minTracePoints;
                }

                if (sweepPoints > maxTracePoints)
                {
                    sweepPoints = maxTracePoints;
                }

                // The array length equals the clamped count, and the sweep-points command below
                // sets the instrument to the same count so the reply fills the array exactly.
                double[] traceValues = new double[sweepPoints];
                // Changes the instrument's sweep-point setting as a side effect; the new value
                // stays after this call.
                driverError = common.WriteDevice(string.Format(":SENSe:SWEep:POINts {0}", sweepPoints));
                // Selects 32-bit binary real format for trace data. It must precede the query so
                // the double-array ReadDevice overload receives values in that format.
                driverError = common.WriteDevice(":FORmat:TRACe:DATA REAL,32");

                commandString.Append(uniqueLibrary.ConvertTraceEnum(trace));
                // Only this read's status is checked; the statuses of the two setup writes above
                // are replaced by this assignment.
                driverError = common.ReadDevice(commandString.ToString(), ref traceValues);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while querying for Trace Data."));
                }

                return traceValues;
            }

            /// <summary>
            /// Performs a measure at marker.
            /// </summary>
            public override string MeasureAtMarker(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                // Placeholder text of four comma-separated fields, returned if ReadDevice leaves
                // the reply unchanged.
                string response = "-999.0,-999.0,-999.0,0";
                StringBuilder commandString = new StringBuilder(":CALCulate:MARKer");

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Performing a Measure At Marker..."));

                commandString.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                // The command becomes ":CALCulate:MARKer<n>:FUNCtion:MAMarker?". The reply is
                // returned as raw text without splitting.
                commandString.Append(":FUNCtion:MAMarker?");

                driverError = common.ReadDevice(commandString.ToString(), ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Perform a Measure At Marker."));
                }

                return response;
            }

            /// <summary>
            /// Reads the amplitude and frequency value of the maximum peak.
            /// </summary>
            public override void ReadMarkerPeakQuery(PsaMarkers marker, ref string amplitude, ref string frequency)
            {
                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Marker Peak Amplitude and Frequency..."));
                // Two separate round trips, amplitude first and then frequency. Each logs its own
                // failure, and the ref outputs receive whatever each query returned.
                amplitude = ReadMarkerPeakAmplitude(marker);
                frequency = ReadMarkerPeakFrequency(marker);
            }

            /// <summary>
            /// Reads the amplitude value of the highest peak.
            /// </summary>
            public override string ReadMarkerPeakAmplitude(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                // Starts as the sentinel text, which is what the caller gets if ReadDevice leaves
                // the variable unchanged.
                string response = "-9.9E+99";
                StringBuilder commandString = new StringBuilder(":CALCulate:MARKer");

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Marker Peak Amplitude..."));

                commandString.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                // ":Y?" asks for the marker's amplitude; the reply text is returned unparsed.
                commandString.Append(":Y?");

                driverError = common.ReadDevice(commandString.ToString(), ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Marker Peak Amplitude."));
                }

                return response;
            }

            /// <summary>
            /// Reads the frequency value of the highest peak.
            /// </summary>
            public override string ReadMarkerPeakFrequency(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                string response = "-9.9E+99";
                StringBuilder commandString = new StringBuilder(":CALCulate:MARKer");

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Marker Peak Frequency..."));

                commandString.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                // ":X?" asks for the marker's position; the reply text is returned unparsed.
                commandString.Append(":X?");

                driverError = common.ReadDevice(commandString.ToString(), ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Marker Peak Frequency."));
                }

                return response;
            }



            /// <summary>
            /// Reads the adjacent channel power
            /// </summary>
            public override void ReadACP(ref string acp)
            {
                // Uses ":READ:ACPower?". MeasureACP below uses ":MEASure:ACPower?" instead; both
                // fill the ref string with the raw reply.
                uniqueLibrary.ReadACP(ref acp);
            }

            /// <summary>
            /// Measures the adjacent channel power
            /// </summary>
            public override void MeasureACP(ref string acp)
            {
                // Sends the ":MEASure:ACPower?" form of the query.
                uniqueLibrary.MeasACP(ref acp);
            }

            /// <summary>
            /// Reads the channel power.
            /// </summary>
            public override void ReadChannelPower(ref string chpower)
            {
                // Sends ":READ:CHPower?" and passes the raw reply back through the ref string.
                uniqueLibrary.ReadChannelPower(ref chpower);
            }
        }
        #endregion

        #region PsaVideo
        /// <summary>
        /// Contains functions to control and query PSA Video Hardware.
        /// </summary>
        public class PsaVideo_xx : PsaVideo
        {
            /// <summary>
            /// References stored by Initialize; every property below forwards through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Video bandwith in Mhz.
            /// </summary>
            public override double VideoBandwidthMHz
            {
                // Sent in MHz with a " MHz" suffix.
                set { unique.SetVideoBandwidthMHz(value); }
                // Hz reply divided by 1e6. A parse failure here returns -99, not the -9.9E+99
                // sentinel used by the frequency getters.
                get { return unique.GetVideoBandwidthMHz(); }
            }

            /// <summary>
            /// Video bandwidth auto state, when OFF one can manually set the Video bandwith.
            /// </summary>
            public override OnOff VideoBandwidthAutoState
            {
                // Sends ON or OFF; an undefined enum value keeps the initial "ON".
                set { unique.SetVideoBandwidthAuto(value); }
                // Only the exact replies "0" and "1" are matched, without upper-casing; any other
                // reply is logged and reported as On.
                get { return unique.GetVideoBandwidthAuto(); }
            }

            /// <summary>
            /// Video bandwidth to resolution bandwidth ratio.
            /// </summary>
            public override double VideoBandwidthRatio
            {
                // Sent as a bare number with no unit.
                set { unique.SetVideoBandwidthRatio(value); }
                // The reply is returned unscaled; a parse failure returns -99.
                get { return unique.GetVideoBandwidthRatio(); }
            }

            /// <summary>
            /// Resolution bandwidth auto state.
            /// </summary>
            public override OnOff ResolutionBandwidthAuto
            {
                // The setter concatenates the enum directly, so its member name is the text sent,
                // for example ":SENSe:BANDwidth:RESolution:AUTO On".
                set { unique.SetResolutionBandwidthAuto(value); }
                // Only exact "0" or "1" are recognised; any other reply is logged and reported as
                // On.
                get { return unique.GetResolutionBandwidthAuto(); }
            }

            /// <summary>
            /// Resolution bandwidth in MHz
            /// </summary>
            public override double ResolutionBandwidthMHz
            {
                // Sent in MHz with a " MHz" suffix.
                set { unique.SetResolutionBandwidthMHz(value); }
                // Hz reply divided by 1e6, for example "3E+06" gives 3.0; -9.9E+99 on failure.
                get { return unique.GetResolutionBandwidthMHz(); }
            }
        }
        #endregion

        #region PsaScale
        /// <summary>
        /// Contains functions to control and query PSA Scale Hardware.
        /// </summary>
        public class PsaScale_xx : PsaScale
        {
            /// <summary>
            /// References stored by Initialize; both properties below forward through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Y axis scale per division.
            /// </summary>
            public override double ScalePerDivisiondB
            {
                // Sent as a bare number to "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision".
                set { unique.SetScalePerDivisionDB(value); }
                // The reply is returned unscaled, or -9.9E+99 if it does not parse.
                get { return unique.GetScalePerDivisiondB(); }
            }

            /// <summary>
            /// Y axis scale type.
            /// </summary>
            public override PsaYScaleType YAxisScaleType
            {
                // An undefined enum value is logged and sent as LOG.
                set { unique.SetYAxisScaleType(value); }
                // Replies LIN and LOG are matched after upper-casing; any other reply is logged
                // and reported as Linear, a different fallback from the setter's LOG.
                get { return unique.GetYAxisScaleType(); }
            }
        }
        #endregion

        #region PsaStatus
        /// <summary>
        /// Contains functions to control and query PSA Status Hardware.
        /// </summary>

        public class PsaStatus_xx : PsaStatus
        {
            /// <summary>
            /// References stored by Initialize.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Sends the ClearStatus SCPI command to instrument
            /// </summary>
            public override void ClearStatus()
            {
                // Sends the IEEE 488.2 clear-status command "*CLS".
                unique.SendClearStatusCommand();
            }
        }
        #endregion

        #region PsaSystem
        /// <summary>
        /// Contains functions to control and query PSA System Hardware.
        /// </summary>
        public class PsaSystem_xx : PsaSystem
        {
            /// <summary>
            /// References stored by Initialize. Identity and ClearSystemErrorQueue use common
            /// directly; the rest forward through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Queries the analyzer for its ID and stores it in response
            /// </summary>
            public override string Identity
            {
                get
                {
                    Errors driverError = Errors.NoError;
                    string response = "";

                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Query Identity"));

                    // The status is not checked. The raw, unsplit identity reply is returned, and
                    // it stays "" if the read does not fill it.
                    driverError = common.ReadDevice("*IDN?", ref response);

                    return response;
                }
            }

            /// <summary>
            /// Configures the PSA with various predefined measurement types
            /// </summary>
            public override void ConfigureMeasurementType(PsaMeasurementType measType)
            {
                // ACP, CHP and SA map to ACPower, CHPower and SANalyzer after ":CONFigure:".
                unique.ConfigureMeasurementType(measType);
            }

            /// <summary>
            /// Query Operation Complete.
            /// </summary>
            public override bool OperationComplete
            {
                // True only when the "*OPC?" reply is exactly "1"; any other text, including an
                // empty reply, gives false.
                get { return unique.GetOperationComplete(); }
            }

            /// <summary>
            /// Preset the device
            /// </summary>
            public override void Preset()
            {
                // Sends ":SYSTem:PRESet", whose behaviour follows the PresetType setting; Reset
                // below sends "*RST" instead.
                unique.PresetDevice();
            }

            /// <summary>
            /// Gets or Sets the type of Preset
            /// </summary>
            public override PsaPresetType PresetType
            {
                // Factory, User and Mode map to FACTory, USER and MODE.
                set { unique.SetPresetType(value); }
                // Any reply not matched after upper-casing gives Factory.
                get { return unique.GetPresetType(); }
            }

            /// <summary>
            /// Reset the device
            /// </summary>
            public override void Reset()
            {
                // Sends the IEEE 488.2 reset "*RST".
                unique.ResetDevice();
            }

            /// <summary>
            /// Clear system errors
            /// </summary>
            public override void ClearSystemErrorQueue()
            {
                StringBuilder SErr = new StringBuilder();
                int i = 0;
                int I_MAX = 0;

                SErr.Append("");
                i = 0;
                // The loop below makes at most this many reads after the first one, so it ends
                // even if the terminating reply never arrives.
                I_MAX = 100;      // max value based on queue depth for this model of the psa

                try
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Clearing System Error Queue"));
                    // Each read of SystemErrorMessage pops one entry from the instrument's error
                    // queue, so this first read already removes an entry.
                    SErr.Append(SystemErrorMessage);
                    // The loop stops once the text contains "+0" anywhere. Worked example: three
                    // queued errors followed by "+0,..." read as error1, then i=1 error2, i=2
                    // error3, i=3 "+0,...", stop, and the log reports 3 cleared.
                    while (((!(SErr.ToString().Contains("+0"))) && (i < I_MAX)))
                    {
                        if ((i < I_MAX))
                        {
                            i++;
                            // The builder is emptied before each append so the "+0" test sees only
                            // the newest reply.
                            SErr.Remove(0, SErr.Length);
                            SErr.Append(SystemErrorMessage);
                        }
                    }

                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage(i.ToString() + " System Errors cleared"));
                }
                catch (Exception excep)
                {
                    // Logs the exception message and rethrows, so unlike most members this one
                    // lets failures reach the caller.
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("Exception Caught: " + excep.Message.ToString()));
                    throw excep;
                }
            }

            /// <summary>
            /// Gets the System Error message in the queue.
            /// </summary>
            public override string SystemErrorMessage
            {
                get
                {
                    // Each read sends "SYSTEM:ERROR:NEXT?", which removes the oldest entry from
                    // the queue; reading the property therefore changes instrument state.
                    return unique.GetSystemErrorMessage();
                }
            }

            /// <summary>
            /// Display Line state.
            /// </summary>
            public override OnOff DisplayLineState
            {
                // Write-only; sends ON or OFF to the display line state command.
                set { unique.SetDisplayLineState(value); }
            }

            /// <summary>
            /// Sets the display line  amplitude value.
            /// </summary>
            public override void DisplayLinedBm(double amplitude, PsaDisplayUnits unit)
            {
                // The library clamps amplitude to 0..100 and appends the unit enum's name with no
                // space. For example, 120 is sent as 100 followed directly by that name.
                unique.SetDisplayLine(amplitude, unit);
            }

            /// <summary>
            /// Display state.
            /// </summary>
            public override OnOff DisplayState
            {
                // The setter concatenates the enum, so its member name text is sent after
                // ":DISPlay:ENABle ".
                set { unique.SetDisplayState(value); }
                // Exact "0" and "1" are recognised; anything else is logged and reported as On.
                get { return unique.GetDisplayState(); }
            }

            /// <summary>
            /// Sets the instrument mode to be used.
            /// </summary>
            public override void SelectInstrumentMode(PsaInstMode mode)
            {
                // Each PsaInstMode member maps to its own upper-case name; any other value leaves
                // the argument empty.
                unique.SelectInstrumentMode(mode);
            }

            /// <summary>
            /// Selects the radio standard to be used..
            /// </summary>
            public override void SelectRadioStandard(PsaRadioStandards radiostd)
            {
                // Each standard maps to a fixed word, Bluetooth to "BLUEtooth"; any other value
                // leaves the argument empty.
                unique.SelectRadioStandard(radiostd);
            }

            /// <summary>
            /// Timebase source, Internal or External.
            /// </summary>
            public override PsaIntExt TimebaseSource
            {
                // An undefined enum value is logged and sent as INT.
                set { unique.SetTimebaseSource(value); }
                // The getter queries ":SENSe:ROSCillator:SOURce:TYPE?" while the setter writes
                // ":SENSe:ROSCillator:SOURce". INT and EXT are matched, and anything else is
                // logged and reported as Ext.
                get { return unique.GetTimebaseSource(); }
            }

            /// <summary>
            /// Timebase output state, On or Off.
            /// </summary>
            public override OnOff TimebaseOutState
            {
                // Write-only; sends ON or OFF to ":SENSe:ROSCillator:OUTPut:STATe".
                set { unique.SetTimebaseOutState(value); }
            }

            /// <summary>
            /// Causes the instrument to wait until it has completed all pending operations before executing any additional commands over the interface.
            /// </summary>
            public override void WaitToContinue()
            {
                // Sends "*WAI". The instrument then holds later commands until pending operations
                // finish; this call itself returns right after the write.
                unique.WaitToContinue();
            }

            /// <summary>
            /// Parks current Low Band Oscillator LO state.
            /// </summary>
            public override void ParkLoLatch(int value)
            {
                // The integer is written unchanged after ":DIAGnostics:PARK:LO ".
                unique.SetParkLoLatch(value);
            }

            /// <summary>
            /// Detector auto state.
            /// </summary>
            public override OnOff DetectorAutoState
            {
                // Write-only; sends ON or OFF to ":SENSe:DETector:AUTO".
                set { unique.SetDetectorAutoState(value); }
            }

            /// <summary>
            /// Sets the detector mode.
            /// </summary>
            public override void SetDetectorMode(PsaDetectorMode mode)
            {
                // Average, Negative, Normal, Positive, Sample and Rms map to their command words;
                // any other value leaves the argument empty.
                unique.SetDetectorMode(mode);
            }

            /// <summary>
            /// Restarts the measurement from the beginning, after a pause.
            /// </summary>
            public override void RestartMeasurement()
            {
                // Sends ":INITiate:RESTart", the same command as RestartSweep.
                unique.RestartMeasurement();
            }
        }
        #endregion

        #region PsaTrace
        /// <summary>
        /// Contains functions to control and query PSA Trace Hardware.
        /// </summary>
        public class PsaTrace_xx : PsaTrace
        {
            /// <summary>
            /// References stored by Initialize; SetTraceType below uses common directly.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Sets the trace type, Max Hold, Min Hold, clear/write, view, blank
            /// </summary>
            public override void SetTraceType(PsaTraceNumber trace, PsaTraceType type)
            {
                Errors driverError = Errors.NoError;
                int traceNumber = 0;
                string writeMode = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Trace Type..."));

                // This mapping is explicit, unlike ConvertTraceEnum. A trace value other than the
                // three listed leaves traceNumber at 0 and the command targets ":TRACE0".
                switch (trace)
                {
                    case PsaTraceNumber.Trace1: traceNumber = 1;
                        break;
                    case PsaTraceNumber.Trace2: traceNumber = 2;
                        break;
                    case PsaTraceNumber.Trace3: traceNumber = 3;
                        break;
                }


                // AvgMax maps to MAXHold and AvgMin to MINHold. Any type not listed falls to
                // WRITe, the same text as ClearWrite.
                switch (type)
                {
                    case PsaTraceType.AvgMax: writeMode = "MAXHold";
                        break;
                    case PsaTraceType.AvgMin: writeMode = "MINHold";
                        break;
                    case PsaTraceType.ClearWrite: writeMode = "WRITe";
                        break;
                    case PsaTraceType.View: writeMode = "VIEW";
                        break;
                    case PsaTraceType.Blank: writeMode = "BLANk";
                        break;
                    default: writeMode = "WRITe";
                        break;
                }

                // Worked example: Trace2 with AvgMax sends ":TRACE2:MODE MAXHold".
                driverError = common.WriteDevice(":TRACE" + traceNumber + ":MODE " + writeMode);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Set the Trace Type."));
                }
            }
        }
        #endregion

        #region PsaTriggering
        /// <summary>
        /// Contains functions to control and query PSA Triggering Hardware.
        /// </summary>
        public class PsaTriggering_xx : PsaTriggering
        {
            /// <summary>
            /// References stored by Initialize; every property below forwards through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Trigger sequence source.
            /// </summary>
            public override PsaTriggerSource TriggerSource
            {
                // Write-only. Each source maps to a fixed word, and an undefined value keeps the
                // initial "IMMediate".
                set { unique.SetTriggerSource(value); }
            }

            /// <summary>
            /// Trigger delay in milli seconds.
            /// </summary>
            public override double TriggerSequenceDelaymSec
            {
                // The library clamps to -150..500 ms and sends with an " ms" suffix: 600 becomes
                // ":TRIGger:SEQuence:DELay 500 ms".
                set { unique.SetTriggerSequenceDelaymSec(value); }
                // The reply in seconds is multiplied by 1000, so "0.002" gives 2.0; -9.9E+99 on
                // failure.
                get { return unique.GetTriggerSequenceDelaymSec(); }
            }

            /// <summary>
            /// Trigger delay state.
            /// </summary>
            public override OnOff TriggerDelayState
            {
                // The enum member name is sent directly after ":TRIGger:SEQuence:DELay:STATe ".
                set { unique.SetTriggerDelayState(value); }
                // Exact "0" or "1" only; any other reply is logged and reported as On.
                get { return unique.GetTriggerDelayState(); }
            }

            /// <summary>
            /// Trigger External Input Polarity - Positive or Negative
            /// </summary>
            public override PsaTriggerPolarity TriggerPolarity
            {
                // Positive and Negative map to POSitive and NEGative.
                set { unique.SetTriggerPolarity(value); }
                // POS and NEG are matched after upper-casing; anything else gives Positive.
                get { return unique.GetTriggerPolarity(); }
            }

            /// <summary>
            /// Trigger level in dBm.
            /// </summary>
            public override double VideoTriggerLeveldBm
            {
                // Sent with a " dBm" suffix.
                set { unique.SetVideoTriggerLeveldBm(value); }
                // Returned unscaled in dBm, or -9.9E+99 on failure.
                get { return unique.GetVideoTriggerLeveldBm(); }
            }
        }
        #endregion

        #region PsaMemory
        /// <summary>
        /// Contains functions to control and query PSA Memory Hardware.
        /// </summary>
        public class PsaMemory_xx : PsaMemory
        {
            /// <summary>
            /// References stored by Initialize; both methods forward through unique.
            /// </summary>
            private CommonLibrary_xx common;
            private PsaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            internal int totalBits = 15;

            public void Initialize(PsaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.unique = uniqueLibraryRef;
            }

            /// <summary>
            /// Recalls instrument setups from memory.
            /// </summary>
            public override void RecallRegister(PsaMemoryRegister register)
            {
                // The register's underlying integer is sent after the IEEE 488.2 "*RCL".
                unique.RecallRegister(register);
            }

            /// <summary>
            /// Stores instrument setup to memory.
            /// </summary>
            public override void StoreRegister(PsaMemoryRegister register)
            {
                // The register's underlying integer is sent after "*SAV".
                unique.StoreRegister(register);
            }
        }
        #endregion

        #region PsaUniqueLibrary
        /// <summary>
        /// This class contains all PsaUniqueLibrary methods.
        /// </summary>
        public class PsaUniqueLibrary_xx
        {
            /// <summary>
            /// Set by Initialize. Every method below writes and reads through common, so Initialize
            /// must run before any of them.
            /// </summary>
            private BinaryFunctions_xx binaryLibrary;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            internal int totalBits = 15;
            /// <summary>
            /// Returned by double getters when the reply does not parse. No exception reaches the
            /// caller, so callers must compare against this value.
            /// </summary>
            internal double defaultValue = -9.9E+99;
            /// <summary>
            /// Fallback for integer getters, converted with Convert.ToInt32 to -99.
            /// </summary>
            internal double defaultValue2 = -99;

            /// <summary>
            /// Stores references only; it sends nothing to the instrument.
            /// </summary>
            public void Initialize(IDirectIO IO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                this.DIO = IO;
                this.common = commonLib;
                this.binaryLibrary = binaryLib;
            }

            /// <summary>
            /// Gets the start frequency in MHz.
            /// </summary>
            internal double GetStartFrequencyMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying PSA for the START FREQUENCY..."));

                driverError = common.ReadDevice(":FREQuency:STARt?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query for the Start Frequency."));
                }

                try
                {
                    // The invariant culture makes '.' the decimal separator whatever the machine's
                    // locale. "1.5E+09" Hz divides to 1500.0 MHz.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the start frequency in MHz.
            /// </summary>
            internal void SetStartFrequencyMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the START FREQUENCY..."));

                // The double is turned into text with the invariant culture, then " MHz" is added.
                // For example, 100.5 gives ":FREQuency:STARt 100.5 MHz".
                driverError = common.WriteDevice(":FREQuency:STARt " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the Start Frequency."));
                }
            }


            /// <summary>
            /// Gets the stop frequency in MHz.
            /// </summary>
            internal double GetStopFrequencyMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the STOP FREQUENCY..."));

                // Same query, parse and sentinel pattern as GetStartFrequencyMHz.
                driverError = common.ReadDevice(":FREQuency:STOP?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query for the Stop Frequency."));
                }

                try
                {
                    // Worked example: "3.0E+09" gives 3000.0.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the stop frequency in MHz.
            /// </summary>
            internal void SetStopFrequencyMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the STOP FREQUENCY..."));
                // Sent as ":FREQuency:STOP <value> MHz"; the instrument does the unit conversion.
                driverError = common.WriteDevice(":FREQuency:STOP " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the Stop Frequency."));
                }
            }



            /// <summary>
            /// Gets the center frequency in MHz.
            /// </summary>
            internal double GetCenterFrequencyMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the CENTER FREQUENCY.."));

                // Center frequency query; the reply in Hz is converted below.
                driverError = common.ReadDevice(":FREQuency:CENTer?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query the Center Frequency Setting."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the center frequency in MHz.
            /// </summary>
            internal void SetCenterFrequencyMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the CENTER FREQUENCY..."));
                // No range check is made here; the instrument decides whether the value is
                // accepted.
                driverError = common.WriteDevice(":FREQuency:CENTer " + value.ToString(CultureInfo.InvariantCulture) + units);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR occurred while attempting to set the Center Frequency."));
                }
            }


            /// <summary>
            /// Gets the center frequency step size in MHz.
            /// </summary>
            internal double GetCenterFreqStepSizeMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the CENTER FREQUENCY STEP SIZE.."));

                // Step size query; the same Hz-to-MHz division and sentinel apply.
                driverError = common.ReadDevice(":FREQuency:CENTer:STEP?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query the Center Frequency Step Size."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the center frequency step size in MHz.
            /// </summary>
            internal void SetCenterFreqStepSizeMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the CENTER FREQUENCY STEP SIZE..."));
                // For example, 0.5 is sent as ":FREQuency:CENTer:STEP 0.5 MHz".
                driverError = common.WriteDevice(":FREQuency:CENTer:STEP " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR occurred while attempting to set the Center Frequency Step Size."));
                }
            }

            /// <summary>
            /// Gets the frequency span in MHz.
            /// </summary>
            internal double GetFrequencySpanMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the FREQUENCY SPAN..."));

                // Span query; "1E+08" becomes 100.0 MHz below.
                driverError = common.ReadDevice(":FREQuency:SPAN?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query the Frequency Span Setting."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the frequency span in MHz.
            /// </summary>
            internal void SetFrequencySpanMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the FREQUENCY SPAN..."));
                // The span is written with the " MHz" suffix and no local range check.
                driverError = common.WriteDevice(":FREQuency:SPAN " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR occurred while attempting to set the Frequency Span."));
                }
            }

            /// <summary>
            /// Gets the input reference level in dBm.
            /// </summary>
            internal double GetReferenceLeveldBm()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current REFERENCE LEVEL setting..."));

                // The reply is already in dBm, so no division is applied below.
                driverError = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("An ERROR has occurred while attempting to query the current Reference Level."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the input reference level in dBm.
            /// </summary>
            internal void SetReferenceLeveldBm(double value)
            {
                string units = "dBm";
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the REFERENCE LEVEL..."));

                // "dBm" follows the number with no space, for example "-10dBm".
                driverError = common.WriteDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the Reference Level."));
                }
            }

            /// <summary>
            /// Gets the Amplitude offset in dB.
            /// </summary>
            internal double GetReferenceLevelOffsetdB()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying PSA for the current REFERENCE LEVEL OFFSET(dB) setting..."));

                // Offset query; the reply is returned unscaled.
                driverError = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel:OFFSet?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("An ERROR has occurred while attempting to query the current Reference Level Offset value (dB)"));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the Amplitude offset in dB.
            /// </summary>
            internal void SetReferenceLevelOffsetdB(double value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the REFERENCE LEVEL OFFSET value..."));

                // Bare number with no unit, for example 2.5 sends "...RLEVel:OFFSet 2.5".
                driverError = common.WriteDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel:OFFSet " + value.ToString(CultureInfo.InvariantCulture));
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the Reference Level Offset."));
                }
            }


            /// <summary>
            /// Gets the resolution bandwidth value in MHz.
            /// </summary>
            internal double GetResolutionBandwidthMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current Resolution Bandwidth..."));
                // Resolution bandwidth query; the Hz reply is divided by 1e6 below.
                driverError = common.ReadDevice(":SENSe:BANDwidth:RESolution?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the current Resolution Bandwidth."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the resolution bandwidth value in MHz.
            /// </summary>
            internal void SetResolutionBandwidthMHz(double value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Resolution Bandwidth..."));
                // For example, 0.1 is sent as ":SENSe:BANDwidth:RESolution 0.1 MHz".
                driverError = common.WriteDevice(":SENSe:BANDwidth:RESolution " + value.ToString(CultureInfo.InvariantCulture) + " MHz");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth."));
                }
            }

            /// <summary>
            /// Gets the resolution bandwidth automatic state.
            /// </summary>
            internal OnOff GetResolutionBandwidthAuto()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Resolution Bandwidth Auto State..."));
                driverError = common.ReadDevice(":SENSe:BANDwidth:RESolution:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Resolution Bandwidth Auto State."));
                }

                // Exact match with no case folding or trimming; "0" is Off, "1" is On, and
                // anything else is logged and treated as On.
                switch (response)
                {
                    case "0": return OnOff.Off;
                    case "1": return OnOff.On;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Sets the resolution bandwidth automatic state.
            /// </summary>
            internal void SetResolutionBandwidthAuto(OnOff value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Resolution Bandwidth Auto State..."));
                // The enum is concatenated, so its member name becomes the argument text.
                driverError = common.WriteDevice(":SENSe:BANDwidth:RESolution:AUTO " + value);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth Auto State."));
                }
            }


            /// <summary>
            /// Gets the ADC dithers on or off state.
            /// </summary>
            internal OnOff GetADCDither()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the ADC Dither State..."));

                driverError = common.ReadDevice(":SENSe:ADC:DITHer:STATe?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the ADC Dither state."));
                }

                // Upper-casing lets both numeric and word replies match in any case.
                switch (response.ToUpper())
                {
                    case "0":
                    case "OFF": return OnOff.Off;
                    case "1":
                    case "ON": return OnOff.On;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Sets the adc dithers on or off state.
            /// </summary>
            internal void SetADCDither(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string state = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the ADC Dither State..."));
                // The default branch covers values outside the enum's named members, for example a
                // cast integer; they are logged and sent as ON.
                switch (value)
                {
                    case OnOff.Off:
                        state = "OFF";
                        break;
                    case OnOff.On:
                        state = "ON";
                        break;
                    default:
                        state = "ON";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((value).ToString() + " is not a valid selection case."));
                        break;
                }

                driverError = common.WriteDevice(":SENSe:ADC:DITHer:STATe " + state);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the ADC Dither State."));
                }
            }


            /// <summary>
            /// Gets the AC or DC input coupling.
            /// </summary>
            internal PsaInputCoupling GetInputCoupling()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Input Coupling setting..."));

                driverError = common.ReadDevice(":INPut:COUPling?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Input Coupling setting."));
                }

                // Upper-cased before matching, so "ac" and "AC" both give Ac.
                switch (response.ToUpper())
                {
                    case "AC": return PsaInputCoupling.Ac;
                    case "DC": return PsaInputCoupling.Dc;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return PsaInputCoupling.Ac;
                }
            }

            /// <summary>
            /// Sets the AC or DC input coupling.
            /// </summary>
            internal void SetInputCoupling(PsaInputCoupling value)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Input Coupling..."));

                // The local named response holds the outgoing word, not a reply.
                switch (value)
                {
                    case PsaInputCoupling.Ac:
                        response = "AC";
                        break;
                    case PsaInputCoupling.Dc:
                        response = "DC";
                        break;
                    default:
                        response = "AC";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((value).ToString() + " is not a valid selection case."));
                        break;
                }

                driverError = common.WriteDevice(":INPut:COUPling " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Input Coupling."));
                }
            }


            /// <summary>
            /// Gets the amplitude attenuation setting in dB.
            /// </summary>
            internal int GetAttenuationdB()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the current Attenuation setting..."));

                // Attenuation query; the reply may carry decimals, handled below.
                driverError = common.ReadDevice(":SENSe:POWer:RF:ATTenuation?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the current Attenuation setting."));
                }


                try
                {
                    // Decimal text such as "10.00" is read as a number first; text that is no
                    // number ends in the catch and returns -99.
                    return Convert.ToInt32(Convert.ToDouble(response, CultureInfo.InvariantCulture));
                }
                catch
                {
                    // -99 signals a reply that could not be parsed.
                    return Convert.ToInt32(defaultValue2);
                }
            }

            /// <summary>
            /// Sets the amplitude attenuation setting in dB.
            /// </summary>
            internal void SetAttenuationdB(int value)
            {
                Errors driverError = Errors.NoError;
                // Clamping bounds, for example 75 becomes 70 and -5 becomes 0.
                int I_MIN = 0;
                int I_MAX = 70;

                if (value < I_MIN)
                {
                    value = I_MIN;
                }

                if (value > I_MAX)
                {
                    value = I_MAX;
                }

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the device Attenuation..."));
                // The int is concatenated in its default text form, for example
                // ":SENSe:POWer:RF:ATTenuation 20".
                driverError = common.WriteDevice(":SENSe:POWer:RF:ATTenuation " + value);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the device Attenuation."));
                }
            }


            /// <summary>
            /// Gets the amplitude attenuation automatic state.
            /// </summary>
            internal OnOff GetAttenuationAutoState()
            {
                Errors driverError = Errors.NoError;
                // Starts as "ON", which is also the result if the read leaves it unchanged.
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Attenuation Auto State..."));

                driverError = common.ReadDevice(":SENSe:POWer:RF:ATTenuation:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Attenuation Auto State."));
                }

                // Any other reply falls through to the On return below.
                switch (response.ToString().ToUpper())
                {
                    case "1":
                    case "ON": return OnOff.On;
                    case "0":
                    case "OFF": return OnOff.Off;
                }

                return OnOff.On;
            }

            /// <summary>
            /// Sets the amplitude attenuation automatic state.
            /// </summary>
            internal void SetAttenuationAutoState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Attenuation Auto State..."));

                // No default branch, so an undefined enum value keeps the initial "ON".
                switch (value)
                {
                    case OnOff.On:
                        response = "ON";
                        break;
                    case OnOff.Off:
                        response = "OFF";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:POWer:RF:ATTenuation:AUTO " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
                }
            }


            /// <summary>
            /// Queries for the Y Axis Scale Type
            /// </summary>
            internal PsaYScaleType GetYAxisScaleType()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the Y Axis Scale Type..."));

                driverError = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Query for the Y Axis Scale Type."));
                }

                // LIN and LOG after upper-casing; other replies are logged and give Linear.
                switch (response.ToUpper())
                {
                    case "LIN": return PsaYScaleType.Linear;
                    case "LOG": return PsaYScaleType.Log;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return PsaYScaleType.Linear;
                }
            }

            /// <summary>
            /// Sets the Y Axis Scale Type
            /// </summary>
            internal void SetYAxisScaleType(PsaYScaleType scale)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Y Axis Display Scale..."));

                // An undefined value takes the default branch and is sent as LOG.
                switch (scale)
                {
                    case PsaYScaleType.Linear:
                        response = "LIN";
                        break;
                    case PsaYScaleType.Log:
                        response = "LOG";
                        break;
                    default:
                        response = "LOG";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((scale).ToString() + " is not a valid selection case."));
                        break;
                }


                driverError = common.WriteDevice(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Set the Y Axis Scale."));
                }
            }

            /// <summary>
            /// Gets the Y axis scale per divison setting in dBm.
            /// </summary>
            internal double GetScalePerDivisiondB()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for Scale per divisions..."));
                // The reply is a per-division value returned unscaled.
                driverError = common.ReadDevice("DISPlay:WINDow:TRACe:Y:SCALe:PDIVision?", ref response);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the Scale per divisions."));
                }

                try
                {
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the Y axis scale per division setting in dBm.
            /// </summary>
            internal void SetScalePerDivisionDB(double value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Scale per Division..."));
                // Sent as a bare number, for example 10 gives "...PDIVision 10".
                driverError = common.WriteDevice("DISPlay:WINDow:TRACe:Y:SCALe:PDIVision " + value.ToString(CultureInfo.InvariantCulture));

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the scale per division."));
                }
            }


            /// <summary>
            /// Gets the averaging count
            /// </summary>
            internal int GetAveragingCount()
            {
                Errors driverError = Errors.NoError;
                int averagingCount = 1;        // set this to the default

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the averaging count state..."));

                // Uses the integer overload of ReadDevice; the variable keeps its starting value 1
                // unless the read changes it.
                driverError = common.ReadDevice(":SENSe:AVERage:COUNt?", ref averagingCount);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the averaging count state."));
                }

                return averagingCount;
            }

            /// <summary>
            /// Sets the averaging count
            /// </summary>
            internal void SetAveragingCount(int value)
            {
                Errors driverError = Errors.NoError;
                // Clamping bounds: 0 becomes 1 and 20000 becomes 10000.
                int I_MIN = 1;
                int I_MAX = 10000;

                if (value < I_MIN)
                {
                    value = I_MIN;
                }

                if (value > I_MAX)
                {
                    value = I_MAX;
                }

                driverError = common.WriteDevice(":SENSe:AVERage:COUNt " + value);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the averaging count state."));
                }
            }

            /// <summary>
            /// Gets the averaging type automatic state.
            /// </summary>
            internal OnOff GetAveragingAutoState()
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Average Auto State..."));

                driverError = common.ReadDevice(":SENSe:AVERage:TYPE:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Averaging Type Auto state."));
                }

                // Only the texts ON and OFF in any case are recognised; every other reply gives
                // On.
                switch (response.ToString().ToUpper())
                {
                    case "ON": return OnOff.On;
                    case "OFF": return OnOff.Off;
                }

                return OnOff.On;
            }

            /// <summary>
            /// Sets the averaging type automatic state.
            /// </summary>
            internal void SetAveragingAutoState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Averaging Type Auto State..."));

                switch (value)
                {
                    case OnOff.Off:
                        response = "OFF";
                        break;
                    case OnOff.On:
                        response = "ON";
                        break;
                }

                // An undefined enum value keeps the initial "ON".
                driverError = common.WriteDevice(":SENSe:AVERage:TYPE:AUTO " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Averaging Type Auto state."));
                }
            }


            /// <summary>
            /// Gets the averaging state.
            /// </summary>
            internal OnOff GetAveragingState()
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Averaging State..."));

                driverError = common.ReadDevice(":SENSe:AVERage:STATe?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Averaging State."));
                }

                // Same matching as GetAveragingAutoState: ON or OFF text only, with On for
                // everything else.
                switch (response.ToString().ToUpper())
                {
                    case "ON": return OnOff.On;
                    case "OFF": return OnOff.Off;
                }

                return OnOff.On;
            }

            /// <summary>
            /// Enables or disables the averaging function.
            /// </summary>
            internal void SetAveragingState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Averaging State..."));

                switch (value)
                {
                    case OnOff.Off:
                        response = "OFF";
                        break;
                    case OnOff.On:
                        response = "ON";
                        break;
                }

                // Writes the general averaging state; SetACPAveragingState below uses a separate
                // command.
                driverError = common.WriteDevice(":SENSe:AVERage:STATe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Averaging state."));
                }
            }

            /// <summary>
            /// Same ON/OFF mapping as SetAveragingState, sent to the adjacent-channel-power
            /// averaging command.
            /// </summary>
            internal void SetACPAveragingState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Averaging State..."));

                switch (value)
                {
                    case OnOff.Off:
                        response = "OFF";
                        break;
                    case OnOff.On:
                        response = "ON";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:ACP:AVERage:STATe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Averaging state."));
                }
            }

            /// <summary>
            /// Gets the averaging type
            /// </summary>
            internal PsaAveragingType GetAveragingType()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Averaging Type..."));
                driverError = common.ReadDevice(":SENSe:AVERage:TYPE?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Averaging Type."));
                }


                // RMS, LOG and SCALAR are matched after upper-casing; any other reply gives Log.
                switch (response.ToString().ToUpper())
                {
                    case "RMS": return PsaAveragingType.RMS;
                    case "LOG": return PsaAveragingType.Log;
                    case "SCALAR": return PsaAveragingType.SCALAR;
                }

                return PsaAveragingType.Log;
            }

            /// <summary>
            /// Sets the averaging type
            /// </summary>
            internal void SetAveragingType(PsaAveragingType value)
            {
                Errors driverError = Errors.NoError;
                // Starts as LOG, so an undefined enum value sends LOG.
                string response = "LOG";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Averaging Type..."));

                switch (value)
                {
                    case PsaAveragingType.Log:
                        response = "LOG";
                        break;
                    case PsaAveragingType.RMS:
                        response = "RMS";
                        break;
                    case PsaAveragingType.SCALAR:
                        response = "SCALAR";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:AVERage:TYPE " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An has errror occurred while attempting to set the Sweep Type."));
                }
            }

            /// <summary>
            /// Restarts the current averaging
            /// </summary>
            internal void ClearAveraging()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Clear Averaging"));

                // A plain write with no reply; averaging restarts on the instrument side.
                driverError = common.WriteDevice(":AVERage:CLEar");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to clear averaging"));
                }
            }


            /// <summary>
            /// Gets the video bandwidth automatic state.
            /// </summary>
            internal OnOff GetVideoBandwidthAuto()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Video Bandwidth Auto State..."));
                driverError = common.ReadDevice(":SENSe:BANDwidth:VIDeo:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Auto State."));
                }

                // Exact "0" or "1" only, with no upper-casing; anything else is logged and gives
                // On.
                switch (response)
                {
                    case "0": return OnOff.Off;
                    case "1": return OnOff.On;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Sets the video bandwidth automatic state.
            /// </summary>
            internal void SetVideoBandwidthAuto(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string state = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Video Bandwidth Auto State..."));
                // An undefined enum value keeps the initial "ON".
                switch (value)
                {
                    case OnOff.Off:
                        state = "OFF";
                        break;
                    case OnOff.On:
                        state = "ON";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:BANDwidth:VIDeo:AUTO " + state);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Auto State."));
                }
            }


            /// <summary>
            /// Gets the video bandwidth value in MHz.
            /// </summary>
            internal double GetVideoBandwidthMHz()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current Video Bandwidth value..."));

                driverError = common.ReadDevice(":SENSe:BANDwidth:VIDeo?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("An error occurred while attempting to query the current Video Bandwidth."));
                }

                try
                {
                    // The Hz reply divided by 1e6, for example "3E+04" gives 0.03.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) / 1e6;
                }
                catch
                {
                    // This getter falls back to -99, not defaultValue.
                    return -99;
                }
            }

            /// <summary>
            /// Sets the video bandwidth value in MHz.
            /// </summary>
            internal void SetVideoBandwidthMHz(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Video Bandwidth..."));
                // Sent with a " MHz" suffix, for example 0.01 gives ":SENSe:BANDwidth:VIDeo 0.01
                // MHz".
                driverError = common.WriteDevice(":SENSe:BANDwidth:VIDeo " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth."));
                }
            }

            /// <summary>
            /// Gets the video bandwidth ratio.
            /// </summary>
            internal double GetVideoBandwidthRatio()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Video Bandwidth Ratio..."));
                driverError = common.ReadDevice(":SENSe:BANDwidth:VIDeo:RATio?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Ratio."));
                }

                try
                {
                    // The ratio is unitless and returned as parsed, or -99 on failure.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return -99;
                }
            }

            /// <summary>
            /// Sets the video bandwidth ratio.
            /// </summary>
            internal void SetVideoBandwidthRatio(double value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Video Bandwidth Ratio..."));

                // Bare number, for example 0.3 gives ":SENSe:BANDwidth:VIDeo:RATio 0.3".
                driverError = common.WriteDevice(":SENSe:BANDwidth:VIDeo:RATio " + value.ToString(CultureInfo.InvariantCulture));
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Ratio."));
                }
            }


            /// <summary>
            /// Queries for the Sweep Time per Sec
            /// </summary>
            internal double GetSweepTimemSec()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current Sweep Time per Sec..."));

                driverError = common.ReadDevice(":SENSe:SWEep:TIME?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error condition occurred while attempting to get the Sweep Time."));
                }

                try
                {
                    // Seconds to milliseconds: "0.025" gives 25.0.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) * 1000;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the Sweep Time in milli seconds.
            /// </summary>
            internal void SetSweepTimemSec(double value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Sweep Time ..."));

                // The milliseconds value is sent with " ms" so no local conversion is needed.
                driverError = common.WriteDevice(":SENSe:SWEep:TIME " + value.ToString(CultureInfo.InvariantCulture) + " ms");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Sweep Time."));
                }
            }


            /// <summary>
            /// Queries for the Sweep Points
            /// </summary>
            internal int GetSweepPoints()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current Sweep Points..."));

                driverError = common.ReadDevice(":SENSe:SWEep:POINts?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error condition occurred while attempting to get the Sweep Points."));
                }

                try
                {
                    // Convert.ToInt32(string) accepts integer text only; "601" gives 601, while
                    // decimal or exponent text throws and the catch returns -99.
                    return Convert.ToInt32(response);
                }
                catch
                {
                    return Convert.ToInt32(defaultValue2);
                }
            }

            /// <summary>
            /// Sets the Sweep Points
            /// </summary>
            internal void SetSweepPoints(int value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the number of Sweep Points ..."));
                // No clamp here; the count is sent as given.
                driverError = common.WriteDevice(":SENSe:SWEep:POINts " + value);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the number of Sweep Points."));
                }
            }


            /// <summary>
            /// Gets the sweep type.
            /// </summary>
            internal PsaSweepType GetSweepType()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Sweep Type..."));
                driverError = common.ReadDevice(":SENSe:SWEep:TYPE?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Sweep Type."));
                }


                // AUTO, SWP and FFT after upper-casing; any other reply gives Auto.
                switch (response.ToString().ToUpper())
                {
                    case "AUTO": return PsaSweepType.Auto;
                    case "SWP": return PsaSweepType.Sweep;
                    case "FFT": return PsaSweepType.FFT;
                }

                return PsaSweepType.Auto;
            }

            /// <summary>
            /// Sets the sweep type.
            /// </summary>
            internal void SetSweepType(PsaSweepType value)
            {
                Errors driverError = Errors.NoError;
                // Starts as "LOG"; the three named members overwrite it, and any other value sends
                // "LOG".
                string response = "LOG";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Sweep Type..."));
                switch (value)
                {
                    case PsaSweepType.Auto:
                        response = "AUTO";
                        break;
                    case PsaSweepType.Sweep:
                        response = "SWP";
                        break;
                    case PsaSweepType.FFT:
                        response = "FFT";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:SWEep:TYPE " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An errror has occurred while attempting to set the Sweep Type."));
                }
            }

            /// <summary>
            /// Gets the sweep time automatic state.
            /// </summary>
            internal OnOff GetSweepTimeAutoState()
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Sweep Time Auto State..."));

                driverError = common.ReadDevice(":SENSe:SWEep:TIME:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Sweep Time Auto State."));
                }

                // "1"/"ON" and "0"/"OFF" are matched after upper-casing; everything else gives On.
                switch (response.ToString().ToUpper())
                {
                    case "1":
                    case "ON": return OnOff.On;
                    case "0":
                    case "OFF": return OnOff.Off;
                }

                return OnOff.On;
            }

            /// <summary>
            /// Sets the sweep time automatic state.
            /// </summary>
            internal void SetSweepTimeAutoState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Sweep Time Auto State..."));

                switch (value)
                {
                    case OnOff.Off:
                        response = "OFF";
                        break;
                    case OnOff.On:
                        response = "ON";
                        break;
                }

                // An undefined enum value keeps the initial "ON".
                driverError = common.WriteDevice(":SENSe:SWEep:TIME:AUTO " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Sweep Time Auto State."));
                }
            }


            /// <summary>
            /// Queries for the FFT Span Ratio
            /// </summary>
            internal int GetFFTSweepSpanRatio()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the current FFT Span Ratio..."));

                driverError = common.ReadDevice(":SENSe:SWEep:FFT:SPAN:RATio?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to get the FFT Span Ratio."));
                }

                try
                {
                    // Integer text only; anything else returns -99.
                    return Convert.ToInt32(response);
                }
                catch
                {
                    return Convert.ToInt32(defaultValue2);
                }
            }

            /// <summary>
            /// Sets the FFT Sweep Time Span Ratio.
            /// </summary>
            internal void SetFFTSweepSpanRatio(int value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the number of FFT Span Ratio ..."));
                // The ratio is written as given with no range check.
                driverError = common.WriteDevice(":SENSe:SWEep:FFT:SPAN:RATio " + value);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the number of FFT Span Ratio."));
                }
            }

            /// <summary>
            /// Recalls a stored instrument setup from Memory.
            /// </summary>
            internal void RecallRegister(PsaMemoryRegister register)
            {
                Errors driverError = Errors.NoError;
                // The register's underlying integer, so the enum's numbers must be the
                // instrument's register numbers.
                int memoryRegister = ConvertMemoryRegister(register);

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Recalling a stored instrument setup from Memory"));
                // For example, a register whose value is 3 sends "*RCL 3".
                driverError = common.WriteDevice("*RCL " + memoryRegister);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set recall a stored Instrument setup from Memory."));
                }
            }

            /// <summary>
            /// Stores Instrument setup to Memory.
            /// </summary>
            internal void StoreRegister(PsaMemoryRegister register)
            {
                Errors driverError = Errors.NoError;
                int memoryRegister = ConvertMemoryRegister(register);

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Storing Instrument setup to Memory"));

                // For example, a register whose value is 3 sends "*SAV 3".
                driverError = common.WriteDevice("*SAV " + memoryRegister);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to store Instrument setup to Memory."));
                }
            }


            internal int ConvertTraceEnum(PsaTraceNumber value)
            {
                int temp = 0;

                // Formatting the value and parsing it back yields the same enum value, so the
                // result is always the member's underlying integer. Command builders append it,
                // making the enum numbering the instrument's trace numbering.
                temp = (int)Enum.Parse(typeof(PsaTraceNumber), value.ToString(), true);
                return temp;
            }

            internal int ConvertMarkerEnum(PsaMarkers value)
            {
                int temp = 0;

                // Same round trip as ConvertTraceEnum; every marker command in this class takes
                // its number from here.
                temp = (int)Enum.Parse(typeof(PsaMarkers), value.ToString(), true);
                return temp;
            }


            /// <summary>
            /// Turns Off all the markers
            /// </summary>
            internal void SetAllMarkersOff()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting All Markers to OFF..."));
                // Turns off every marker in one command, so no marker number is needed.
                driverError = common.WriteDevice(":CALCulate:MARKer:AOFF");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to turn OFF ALL Markers."));
                }
            }

            /// <summary>
            /// Moves the active marker to the center  of the x-axis.
            /// </summary>
            internal void SetMarkerToCenterFrequencyMHz(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Marker to Center Frequency..."));
                // The underlying integer of the marker becomes the suffix after
                // ":CALCulate:MARKer".
                response = ConvertMarkerEnum(marker).ToString();
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":SET:CENTer");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the marker to the center frequency."));
                }
            }

            /// <summary>
            /// Moves the marker to a specific frequency (relative to center frequency), putting the marker at a specific horizontal graticule.
            /// </summary>
            internal void SetMarkerToFrequencyMHz(PsaMarkers marker, double frequency)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string units = " MHZ";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the marker to a specified frequency (MHz)..."));
                // For example, marker value 2 and 150.5 give ":CALCulate:MARKer2:X 150.5 MHZ".
                response = ConvertMarkerEnum(marker).ToString();
                // The frequency is given in MHz, using the invariant-formatted double followed by
                // " MHZ".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":X " + frequency.ToString(CultureInfo.InvariantCulture) + units);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the marker to the specified frequency(MHz)."));
                }
            }

            /// <summary>
            /// Sets the marker span in the x-axis.
            /// </summary>
            internal void SetMarkerSpanNumberOfPoints(PsaMarkers marker, int points)
            {
                Errors driverError = Errors.NoError;
                // Clamping bounds: 700 becomes 601 and -3 becomes 0.
                int I_MIN = 0;
                int I_MAX = 601;

                if (points < I_MIN)
                {
                    points = I_MIN;
                }

                if (points > I_MAX)
                {
                    points = I_MAX;
                }

                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the number of points for the marker span.."));
                response = ConvertMarkerEnum(marker).ToString();
                // For example, marker value 1 and 101 points give ":CALCulate:MARKer1:X:POS:SPAN
                // 101".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":X:POS:SPAN " + points);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the number of points for the marker span."));
                }
            }

            /// <summary>
            /// Moves the marker to the reference level. This is the highest marker position.
            /// </summary>
            internal void SetMarkerToReferenceLevel(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the reference level to the amplitude level of the specified marker"));
                response = ConvertMarkerEnum(marker).ToString();
                // Sends ":CALCulate:MARKer<n>:SET:RLEVel".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":SET:RLEVel");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the reference level to the amplitude level of the specified marker"));
                }
            }

            /// <summary>
            /// Moves the active marker to the minimum detected amplitude value in the trace.
            /// </summary>
            internal void SetMarkerToMinimum(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting to move the active marker to the minimum detected amplitude value"));
                response = ConvertMarkerEnum(marker).ToString();
                // Sends ":CALCulate:MARKer<n>:MINimum".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":MINimum");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the active marker to the minimum detected amplitude value"));
                }
            }

            /// <summary>
            /// Moves the active marker to the maximum detected amplitude value.
            /// </summary>
            internal void SetMarkerToPeak(PsaMarkers marker)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting to move the active marker to the maximum detected amplitude value"));
                response = ConvertMarkerEnum(marker).ToString();
                // Sends ":CALCulate:MARKer<n>:MAXimum".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":MAXimum");

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the active marker to the maximum detected amplitude value"));
                }
            }

            /// <summary>
            /// Moves the active marker to the next highest peak position.
            /// </summary>
            internal void SetMarkerToNextPeak(PsaMarkers marker, PsaMarkerPeak position)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string pos = "";

                response = ConvertMarkerEnum(marker).ToString();

                // The chosen word is appended after ":MAXimum:", for example Left gives
                // ":CALCulate:MARKer1:MAXimum:LEFT"; an undefined value is logged and sends NEXT.
                switch (position)
                {
                    case PsaMarkerPeak.Next:
                        pos = "NEXT";
                        break;
                    case PsaMarkerPeak.Left:
                        pos = "LEFT";
                        break;
                    case PsaMarkerPeak.Right:
                        pos = "RIGHt";
                        break;
                    default:
                        pos = "NEXT";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((pos).ToString() + " is not a valid selection case."));
                        break;
                }

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting to move the active marker to the maximum detected amplitude value"));
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":MAXimum:" + pos);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the active marker to the maximum detected amplitude value"));
                }
            }

            /// <summary>
            /// Sets the specified marker mode.
            /// </summary>
            internal void SetMarkerMode(PsaMarkers marker, PsaMarkerMode mode)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string markerNumber = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Marker Mode..."));
                markerNumber = ConvertMarkerEnum(marker).ToString();

                // An undefined mode is logged and sent as OFF.
                switch (mode)
                {
                    case PsaMarkerMode.Off:
                        response = "OFF";
                        break;
                    case PsaMarkerMode.Delta:
                        response = "DELTa";
                        break;
                    case PsaMarkerMode.Band:
                        response = "BAND";
                        break;
                    case PsaMarkerMode.Position:
                        response = "POSition";
                        break;
                    case PsaMarkerMode.Span:
                        response = "SPAN";
                        break;
                    default:
                        response = "OFF";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((mode).ToString() + " is not a valid selection case."));
                        break;
                }

                driverError = common.WriteDevice(":CALCulate:MARKer" + markerNumber + ":MODE " + response);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Marker Mode."));
                }
            }

            /// <summary>
            /// Sets the specified marker function
            /// </summary>
            internal void SetMarkerFunction(PsaMarkers marker, PsaMarkerFunction function)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string markerNumber = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Marker Function..."));
                markerNumber = ConvertMarkerEnum(marker).ToString();

                // No default branch, so an unlisted function leaves an empty argument after
                // ":FUNCtion ".
                switch (function)
                {
                    case PsaMarkerFunction.BPower:
                        response = "BPOWer";
                        break;
                    case PsaMarkerFunction.Noise:
                        response = "NOISe";
                        break;
                    case PsaMarkerFunction.Off:
                        response = "OFF";
                        break;
                }

                driverError = common.WriteDevice(":CALCulate:MARKer" + markerNumber + ":FUNCtion " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while atttempting to set the Marker Function."));
                }
            }


            /// <summary>
            /// Sets the peak excursion level(relative amplitude)
            /// </summary>
            internal void SetMarkerPeakExcursiondB(PsaMarkers marker, double amplitude)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string units = " dB";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting peak excursion relative amplitude(dB)"));
                response = ConvertMarkerEnum(marker).ToString();
                // For example, 6 gives ":CALCulate:MARKer1:PEAK:EXCursion 6 dB" for marker value
                // 1.
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":PEAK:EXCursion " + amplitude.ToString(CultureInfo.InvariantCulture) + units);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set peak excursion value in dB(relative amplitude)"));
                }
            }

            /// <summary>
            /// Sets the peak threshold amplitude(dBm)
            /// </summary>
            internal void SetMarkerPeakThresholddBm(PsaMarkers marker, double amplitude)
            {
                Errors driverError = Errors.NoError;
                string response = "";
                string units = " dBm";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the peak threshold amplitude(dBm)"));
                response = ConvertMarkerEnum(marker).ToString();
                // For example, -60 gives ":CALCulate:MARKer1:PEAK:THReshold -60 dBm".
                driverError = common.WriteDevice(":CALCulate:MARKer" + response + ":PEAK:THReshold " + amplitude.ToString(CultureInfo.InvariantCulture) + units);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the peak threshold amplitude(dBm)"));
                }
            }

            /// <summary>
            /// Turn ON or Off a specified PSA Marker.
            /// </summary>
            internal void SetMarkerState(PsaMarkers marker, OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";
                string markerNumber = "";

                markerNumber = ConvertMarkerEnum(marker).ToString();

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the specified marker state"));
                // An undefined enum value keeps the initial "ON".
                switch (value)
                {
                    case OnOff.Off:
                        response = "OFF";
                        break;
                    case OnOff.On:
                        response = "ON";
                        break;
                }

                driverError = common.WriteDevice(":CALCulate:MARKer" + markerNumber + ":STATe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the specified marker state"));
                }
            }


            /// <summary>
            /// Gets the trigger sequence source.
            /// </summary>
            internal PsaTriggerSource GetTriggerSource()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Trigger Source..."));
                driverError = common.ReadDevice(":TRIGger:SEQuence:SOURce?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Trigger Source."));
                }


                // The reply is upper-cased before the switch, and any reply matching no case label
                // ends at the Immediate return below.
                switch (response.ToString().ToUpper())
                {
                    case "VIDeo": return PsaTriggerSource.Video;
                    case "IMMediate": return PsaTriggerSource.Immediate;
                    case "LINE": return PsaTriggerSource.Line;
                    case "EXTernal1": return PsaTriggerSource.External1;
                    case "EXTernal2": return PsaTriggerSource.External2;
                }

                return PsaTriggerSource.Immediate;
            }

            /// <summary>
            /// Sets the trigger sequence source.
            /// </summary>
            internal void SetTriggerSource(PsaTriggerSource mode)
            {
                Errors driverError = Errors.NoError;
                string response = "IMMediate";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Trigger Source..."));

                // An undefined value keeps the initial "IMMediate".
                switch (mode)
                {
                    case PsaTriggerSource.Immediate:
                        response = "IMMediate";
                        break;
                    case PsaTriggerSource.Video:
                        response = "VIDeo";
                        break;
                    case PsaTriggerSource.Line:
                        response = "LINE";
                        break;
                    case PsaTriggerSource.External1:
                        response = "EXTernal1";
                        break;
                    case PsaTriggerSource.External2:
                        response = "EXTernal2";
                        break;
                }

                driverError = common.WriteDevice(":TRIGger:SEQuence:SOURce " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An errror has occurred while attempting to set the Trigger Source."));
                }
            }

            /// <summary>
            /// Gets the trigger time delay setting in milli seconds[-150 msec to 500 msec]
            /// </summary>
            internal double GetTriggerSequenceDelaymSec()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying PSA for the Trigger time delay in msec..."));

                driverError = common.ReadDevice(":TRIGger:SEQuence:DELay?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query for the trigger time delay in msec."));
                }

                try
                {
                    // Seconds to milliseconds, for example "-0.1" gives -100.0.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture) * 1000;
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the trigger time delay setting in milli seconds[-150 msec to 500 msec]
            /// </summary>
            internal void SetTriggerSequenceDelaymSec(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " ms";
                // Clamping bounds in milliseconds: 600 becomes 500 and -200 becomes -150.
                int I_MIN = -150;
                int I_MAX = 500;

                if (value < I_MIN)
                {
                    value = I_MIN;
                }

                if (value > I_MAX)
                {
                    value = I_MAX;
                }

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the trigger time delay..."));
                // For example, 20 is sent as ":TRIGger:SEQuence:DELay 20 ms".
                driverError = common.WriteDevice(":TRIGger:SEQuence:DELay " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the trigger time delay."));
                }
            }


            /// <summary>
            /// Gets the Trigger Delay State.
            /// </summary>
            internal OnOff GetTriggerDelayState()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Trigger Delay State..."));

                driverError = common.ReadDevice(":TRIGger:SEQuence:DELay:STATe?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Trigger Delay State."));
                }

                // Exact "0" or "1"; other replies are logged and give On.
                switch (response)
                {
                    case "0": return OnOff.Off;
                    case "1": return OnOff.On;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Sets the Trigger Delay State.
            /// </summary>
            internal void SetTriggerDelayState(OnOff value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Trigger Delay State..."));
                // The enum member name is the argument text.
                driverError = common.WriteDevice(":TRIGger:SEQuence:DELay:STATe " + value);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Trigger Delay State."));
                }
            }


            /// <summary>
            /// Gets the trigger slope polarity.
            /// </summary>
            internal PsaTriggerPolarity GetTriggerPolarity()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Trigger Slope Polarity..."));
                driverError = common.ReadDevice(":TRIGger:SEQuence:SLOPe?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Trigger Slope Polarity."));
                }


                // POS and NEG after upper-casing; anything else gives Positive.
                switch (response.ToString().ToUpper())
                {
                    case "POS": return PsaTriggerPolarity.Positive;
                    case "NEG": return PsaTriggerPolarity.Negative;

                }

                return PsaTriggerPolarity.Positive;
            }

            /// <summary>
            /// Sets the trigger slope polarity.
            /// </summary>
            /// <param name="polarity"></param>
            internal void SetTriggerPolarity(PsaTriggerPolarity polarity)
            {
                Errors driverError = Errors.NoError;
                string response = "POSitive";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Trigger Slope Polarity..."));
                // An undefined value keeps the initial "POSitive".
                switch (polarity)
                {
                    case PsaTriggerPolarity.Positive:
                        response = "POSitive";
                        break;
                    case PsaTriggerPolarity.Negative:
                        response = "NEGative";
                        break;
                }

                driverError = common.WriteDevice(":TRIGger:SEQuence:SLOPe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An errror has occurred while attempting to set the Trigger Slope Polarity."));
                }
            }


            /// <summary>
            /// Gets the trigger level in dBm.
            /// </summary>
            internal double GetVideoTriggerLeveldBm()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying PSA for the video trigger level in dBm..."));
                driverError = common.ReadDevice(":TRIGger:SEQuence:VIDeo:LEVel?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to query for the video trigger level in dBm."));
                }

                try
                {
                    // Returned as parsed in dBm, or -9.9E+99.
                    return Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Sets the trigger level in dBm.
            /// </summary>
            internal void SetVideoTriggerLeveldBm(double value)
            {
                Errors driverError = Errors.NoError;
                string units = " dBm";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Now setting the video trigger level..."));

                // For example, -30 gives ":TRIGger:SEQuence:VIDeo:LEVel -30 dBm".
                driverError = common.WriteDevice(":TRIGger:SEQuence:VIDeo:LEVel " + value.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to set the video trigger level."));
                }
            }

            /// <summary>
            /// Preset to Default Values
            /// </summary>
            internal void PresetDevice()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Presetting to Default Values"));

                // The preset follows whatever preset type is currently set on the instrument.
                driverError = common.WriteDevice(":SYSTem:PRESet");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to preset the device"));
                }
            }

            /// <summary>
            /// Resets the specified instrument
            /// </summary>
            internal void ResetDevice()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Reset Instrument.."));

                // The IEEE 488.2 reset.
                driverError = common.WriteDevice("*RST");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to reset the device"));
                }
            }

            /// <summary>
            /// Gets the settings for preset type
            /// </summary>
            internal PsaPresetType GetPresetType()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the Preset Type..."));

                driverError = common.ReadDevice(":SYSTem:PRESet:TYPE?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error has occurred while attempting to query the Preset Type."));
                }

                // The reply is upper-cased, and any reply matching no case label ends at the
                // Factory return below.
                switch (response.ToString().ToUpper())
                {
                    case "FACTory": return PsaPresetType.Factory;
                    case "USER": return PsaPresetType.User;
                    case "MODE": return PsaPresetType.Mode;
                }

                return PsaPresetType.Factory;
            }

            /// <summary>
            /// Sets the type of Preset
            /// </summary>
            internal void SetPresetType(PsaPresetType type)
            {
                Errors driverError = Errors.NoError;
                string response = "FACTory";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Preset Type..."));

                // An undefined value keeps the initial "FACTory".
                switch (type)
                {
                    case PsaPresetType.Factory:
                        response = "FACTory";
                        break;
                    case PsaPresetType.User:
                        response = "USER";
                        break;
                    case PsaPresetType.Mode:
                        response = "MODE";
                        break;
                }

                driverError = common.WriteDevice(":SYSTem:PRESet:TYPE " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An errror has occurred while attempting to set the Preset Type."));
                }
            }

            /// <summary>
            /// Performs a RESET on the instrument
            /// </summary>
            internal void Reset()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Performing a RESET on the instrument"));

                // The plain IEEE 488.2 reset, as ResetDevice above sends it.
                driverError = common.WriteDevice("*RST");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to RESET the instrument"));
                }
            }


            /// <summary>
            /// Sets a command to not issue the next command until all pending commands are completed
            /// </summary>
            internal void WaitToContinue()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Waiting for all pending commands to be completed, then continue"));

                // Returns right after the write; the instrument itself holds later commands until
                // pending operations finish.
                driverError = common.WriteDevice("*WAI");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attemption to set Wait-To-Continue"));
                }
            }

            /// <summary>
            /// Clears the Status Event register
            /// </summary>
            internal void SendClearStatusCommand()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Clearing the Status Event Register"));

                // Clears the instrument's status registers; it does not read anything back.
                driverError = common.WriteDevice("*CLS");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to clear the Status Event Register"));
                }
            }


            /// <summary>
            /// Restarts the measurement from the beginning, after a pause.
            /// </summary>
            internal void RestartMeasurement()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Attempting to restart the measurement from the beginning after a pause"));
                // Same command as the sweep wrapper's RestartSweep.
                driverError = common.WriteDevice(":INITiate:RESTart");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to restart the measurement from the beginning"));
                }
            }

            /// <summary>
            /// Queries the PSA for operation complete. Returns true if the PSA has responded back with a 1 (operation is 
            /// complete) and false if operation has not completed.
            /// </summary>
            internal bool GetOperationComplete()
            {
                Errors driverError = Errors.NoError;
                string response = "";
                bool operationComplete = false;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for operation complete"));
                // "*OPC?" is answered once all pending operations are complete, so this read lasts
                // until then, within the IO timeout.
                driverError = common.ReadDevice("*OPC?", ref response);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the operation complete state"));
                }

                // Only the exact text "1" counts as complete; any other reply leaves the result
                // false.
                if (response.Equals("1"))
                {
                    if (Convert.ToInt32(response) == 1)
                        operationComplete = true;
                }

                return operationComplete;
            }


            /// <summary>
            /// Query the display state
            /// </summary>
            internal OnOff GetDisplayState()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying the instrument display state..."));
                driverError = common.ReadDevice(":DISPlay:ENABle?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the instrument display state."));
                }

                // Exact "0" or "1"; others are logged and give On.
                switch (response)
                {
                    case "0": return OnOff.Off;
                    case "1": return OnOff.On;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return OnOff.On;
                }
            }

            /// <summary>
            /// Set the Display State
            /// </summary>
            internal void SetDisplayState(OnOff value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the instrument's display state..."));
                // The enum member name is sent as the argument.
                driverError = common.WriteDevice(":DISPlay:ENABle " + value);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the instrument's display state."));
                }
            }

            /// <summary>
            /// Sets the Display Line state
            /// </summary>
            internal void SetDisplayLineState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                // An undefined value keeps the initial "ON".
                switch (value)
                {
                    case OnOff.On:
                        response = "ON";
                        break;
                    case OnOff.Off:
                        response = "OFF";
                        break;
                }

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Display Line state..."));
                driverError = common.WriteDevice(":DISPlay:WINDow:TRACe:Y:DLINe:STATe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Display Line state."));
                }
            }

            /// <summary>
            /// Sets the display line  amplitude value.
            /// </summary>
            internal void SetDisplayLine(double amplitude, PsaDisplayUnits unit)
            {
                // Amplitude bounds: -10 becomes 0 and 150 becomes 100.
                int min = 0;
                int max = 100;

                if (amplitude < min)
                {
                    amplitude = min;
                }

                if (amplitude > max)
                {
                    amplitude = max;
                }

                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the display line  amplitude value..."));
                // The unit enum's name follows the number with no space between.
                driverError = common.WriteDevice(":DISPlay:WINDow:TRACe:Y:DLINE " + amplitude.ToString(CultureInfo.InvariantCulture) + unit);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the display line  amplitude value...."));
                }
            }

            /// <summary>
            /// Gets the source for internal or external clock. Based on PSA timebase configuration.
            /// </summary>
            internal PsaIntExt GetTimebaseSource()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the Timebase Source..."));

                driverError = common.ReadDevice(":SENSe:ROSCillator:SOURce:TYPE?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the Timebase Source."));
                }

                // INT and EXT after upper-casing; anything else is logged and gives Ext.
                switch (response.ToUpper())
                {
                    case "INT": return PsaIntExt.Int;
                    case "EXT": return PsaIntExt.Ext;
                    default:
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((response).ToString() + " is not a valid selection case."));
                        return PsaIntExt.Ext;
                }
            }

            /// <summary>
            /// Sets the source for internal or external clock. Based on PSA timebase configuration.
            /// </summary>
            internal void SetTimebaseSource(PsaIntExt value)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Timebase Source..."));
                // An undefined value is logged and sent as INT.
                switch (value)
                {
                    case PsaIntExt.Ext:
                        response = "EXT";
                        break;
                    case PsaIntExt.Int:
                        response = "INT";
                        break;
                    default:
                        response = "INT";
                        common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage((value).ToString() + " is not a valid selection case."));
                        break;
                }

                driverError = common.WriteDevice(":SENSe:ROSCillator:SOURce " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Timebase Source."));
                }
            }

            /// <summary>
            /// Sets the state of the timebase output state.
            /// </summary>
            internal void SetTimebaseOutState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Attenuation Auto State..."));

                switch (value)
                {
                    case OnOff.On:
                        response = "ON";
                        break;
                    case OnOff.Off:
                        response = "OFF";
                        break;
                }

                // Writes ON or OFF to the reference-oscillator output state.
                driverError = common.WriteDevice(":SENSe:ROSCillator:OUTPut:STATe " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
                }
            }

            /// <summary>
            /// Sets the state of the Detector Auto State.
            /// </summary>
            internal void SetDetectorAutoState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Attenuation Auto State..."));

                switch (value)
                {
                    case OnOff.On:
                        response = "ON";
                        break;
                    case OnOff.Off:
                        response = "OFF";
                        break;
                }

                // Writes ON or OFF to ":SENSe:DETector:AUTO".
                driverError = common.WriteDevice(":SENSe:DETector:AUTO " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
                }
            }

            /// <summary>
            /// Sets the detector function.
            /// </summary>
            internal void SetDetectorMode(PsaDetectorMode mode)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Timebase Source..."));
                // No default branch, so an unlisted mode leaves an empty argument after
                // ":SENSe:DETector:FUNCtion ".
                switch (mode)
                {
                    case PsaDetectorMode.Average:
                        response = "AVERage";
                        break;
                    case PsaDetectorMode.Negative:
                        response = "NEGative";
                        break;
                    case PsaDetectorMode.Normal:
                        response = "NORMal";
                        break;
                    case PsaDetectorMode.Positive:
                        response = "POSitive";
                        break;
                    case PsaDetectorMode.Sample:
                        response = "SAMPle";
                        break;
                    case PsaDetectorMode.Rms:
                        response = "RMS";
                        break;

                }

                driverError = common.WriteDevice(":SENSe:DETector:FUNCtion " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Timebase Source."));
                }
            }

            /// <summary>
            /// Sets the preselector time alignment frequency in Mhz.
            /// </summary>
            internal void SetPreselAdjustMHz(double frequency)
            {
                Errors driverError = Errors.NoError;
                string units = " MHz";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Adjusting the preselector filter frequency..."));

                // For example, 5.25 gives ":SENSe:POWer:RF:PADJust 5.25 MHz".
                driverError = common.WriteDevice(":SENSe:POWer:RF:PADJust " + frequency.ToString(CultureInfo.InvariantCulture) + units);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to adujst the preselector filter frequency"));
                }
            }


            /// <summary>
            /// Parks the LO latch at the given value.
            /// </summary>
            internal void SetParkLoLatch(int value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Adjusting the preselector filter frequency..."));

                // The integer is sent unchanged, for example 4 gives ":DIAGnostics:PARK:LO 4".
                driverError = common.WriteDevice(":DIAGnostics:PARK:LO " + value);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An ERROR has occurred while attempting to adujst the preselector filter frequency"));
                }
            }



            /// <summary>
            /// Sets the instrument mode that is to be used.
            /// </summary>
            internal void SelectInstrumentMode(PsaInstMode mode)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Timebase Source..."));
                // Each mode maps to its upper-case name; an unlisted value leaves the argument
                // empty.
                switch (mode)
                {
                    case PsaInstMode.SA:
                        response = "SA";
                        break;
                    case PsaInstMode.CDMA:
                        response = "CDMA";
                        break;
                    case PsaInstMode.NADC:
                        response = "NADC";
                        break;
                    case PsaInstMode.PDC:
                        response = "PDC";
                        break;
                    case PsaInstMode.BASIC:
                        response = "BASIC";
                        break;
                    case PsaInstMode.WCDMA:
                        response = "WCDMA";
                        break;
                    case PsaInstMode.CDMA2K:
                        response = "CDMA2K";
                        break;
                    case PsaInstMode.EDGEGSM:
                        response = "EDGEGSM";
                        break;
                    case PsaInstMode.PNOISE:
                        response = "PNOISE";
                        break;

                }

                driverError = common.WriteDevice(":INSTrument:SELect " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Timebase Source."));
                }
            }

            /// <summary>
            /// Selects the radio standard to be used..
            /// </summary>
            internal void SelectRadioStandard(PsaRadioStandards radiostd)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Selecting the radio standard to be used.."));

                // Each standard maps to a fixed word; an unlisted value leaves the argument empty.
                switch (radiostd)
                {
                    case PsaRadioStandards.NONE:
                        response = "NONE";
                        break;
                    case PsaRadioStandards.IS95:
                        response = "IS95";
                        break;
                    case PsaRadioStandards.JSTD:
                        response = "JSTD";
                        break;
                    case PsaRadioStandards.C2000SR1:
                        response = "C2000SR1";
                        break;
                    case PsaRadioStandards.C2000DS:
                        response = "C2000DS";
                        break;
                    case PsaRadioStandards.C2000MC:
                        response = "C2000MC";
                        break;
                    case PsaRadioStandards.W3GPP:
                        response = "W3GPP";
                        break;
                    case PsaRadioStandards.Bluetooth:
                        response = "BLUEtooth";
                        break;
                    case PsaRadioStandards.NADC:
                        response = "NADC";
                        break;
                    case PsaRadioStandards.PDC:
                        response = "PDC";
                        break;
                    case PsaRadioStandards.GSM:
                        response = "GSM";
                        break;
                }

                driverError = common.WriteDevice(":SENSe:RADio:STANdard:SELect " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the radio standard."));
                }
            }


            internal int ConvertMemoryRegister(PsaMemoryRegister value)
            {
                int temp = 0;

                // Same round trip as ConvertTraceEnum, yielding the register's underlying integer.
                temp = (int)Enum.Parse(typeof(PsaMemoryRegister), value.ToString(), true);
                return temp;
            }

            /// <summary>
            /// Gets the Sytem Error Message from the queue.
            /// </summary>
            internal string GetSystemErrorMessage()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for System Error Message"));
                // Each call removes one entry from the instrument's error queue, which is how
                // ClearSystemErrorQueue drains it.
                driverError = common.ReadDevice("SYSTEM:ERROR:NEXT?", ref response);

                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the system error message"));
                }

                return response;
            }


            /// <summary>
            /// Reads the adjacent channel power
            /// </summary>
            internal void ReadACP(ref string acp)
            {
                Errors driverError = Errors.NoError;
                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Reading Adjacent Channel Power"));
                // The raw reply is left in the caller's ref string; a failure is logged at NORMAL
                // verbosity.
                driverError = common.ReadDevice(":READ:ACPower?", ref acp);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Error encountered while attempting to read the adjacent channel power"));
                }
            }

            /// <summary>
            /// Measures the adjacent channel power
            /// </summary>
            internal void MeasACP(ref string acp)
            {
                Errors driverError = Errors.NoError;
                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Reading Adjacent Channel Power"));
                // The ":MEASure" form of the query; the raw reply goes into the ref string.
                driverError = common.ReadDevice(":MEASure:ACPower?", ref acp);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Error encountered while attempting to read the adjacent channel power"));
                }
            }

            /// <summary>
            /// Reads the channel power.
            /// </summary>
            internal void ReadChannelPower(ref string chpower)
            {
                Errors driverError = Errors.NoError;
                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Reading Channel Power"));
                // The raw channel power reply goes into the ref string.
                driverError = common.ReadDevice(":READ:CHPower?", ref chpower);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Error encountered while attempting to read the channel power"));
                }
            }

            /// <summary>
            /// Configures the PSA with various predefined measurement types
            /// </summary>
            internal void ConfigureMeasurementType(PsaMeasurementType measType)
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting Spectrum Analyzer Measurement Type..."));

                // ACP, CHP and SA map to ACPower, CHPower and SANalyzer; an unlisted value leaves
                // the command as ":CONFigure:".
                switch (measType)
                {
                    case PsaMeasurementType.ACP:
                        response = "ACPower";
                        break;
                    case PsaMeasurementType.CHP:
                        response = "CHPower";
                        break;
                    case PsaMeasurementType.SA:
                        response = "SANalyzer";
                        break;
                }

                // string.Format receives the already-joined text and no arguments, so the command
                // is sent as built.
                driverError = common.WriteDevice(string.Format(":CONFigure:" + response));
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Spectrum Analyzer Measurement Type..."));
                }
            }

            /// <summary>
            /// Sets the power range to auto once.
            /// </summary>
            internal void SetPowerRangeAutoOnce()
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting Power Range Auto Once..."));

                // One write; no reply is read.
                driverError = common.WriteDevice(":SENSe:POWer:RANGe:AUTO ONCE");
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set Power Range Auto Once."));
                }
            }

            /// <summary>
            /// Sets the Internal PreAmplifier State
            /// </summary>
            internal void SetInternalPreAmplifierState(OnOff value)
            {
                Errors driverError = Errors.NoError;
                string response = "ON";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Internal PreAmplifier State..."));

                switch (value)
                {
                    case OnOff.On:
                        response = "ON";
                        break;
                    case OnOff.Off:
                        response = "OFF";
                        break;
                }

                // Writes ON or OFF to ":SENSe:POWer:RF:GAIN:STATE"; an undefined value keeps "ON".
                driverError = common.WriteDevice(":SENSe:POWer:RF:GAIN:STATE " + response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
                }
            }


            /// <summary>
            /// Gets the Automatic Alignment Method
            /// </summary>
            internal string GetAutoAlignmentMethod()
            {
                Errors driverError = Errors.NoError;
                string response = "";

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Querying for the Automatic Alignment Method..."));

                // The raw reply is returned unparsed; PsaCalibration_xx.AutomaticAlignment maps it
                // to the enum.
                driverError = common.ReadDevice(":CALibration:AUTO?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the Automatic Alignment Method."));
                }

                return response;
            }

            /// <summary>
            /// Sets the Automatic Alignment Method
            /// </summary>
            internal void SetAutoAlignmentMethod(PsaAutoAlignment value)
            {
                Errors driverError = Errors.NoError;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Setting the Automatic Alignment Method..."));

                // string.Format turns the enum into its member name, so On becomes
                // ":CALibration:AUTO On".
                driverError = common.WriteDevice(string.Format(":CALibration:AUTO {0}", value));
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Automatic Alignment Method."));
                }
            }

            /// <summary>
            /// Aligns all subsystems
            /// </summary>
            internal int InvokeAlignAllSubSystems()
            {
                Errors driverError = Errors.NoError;
                string response = "";
                int result = 0;

                common.LogInfo(LogVerbosityEnum.NORMAL, common.createLogMessage("Performing an Alignment Process on all Subsystems..."));
                // The alignment result comes back as the reply to this query.
                driverError = common.ReadDevice(":CALibration:ALL?", ref response);
                if (driverError != Errors.NoError)
                {
                    common.LogInfo(LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to run an Alignment Process on all subsystems."));
                }

                try
                {
                    // Integer text such as "0" parses directly; anything else falls into the catch
                    // below.
                    result = Convert.ToInt32(response);
                }
                catch
                {
                    result = 1;    // default error result value
                }

                return result;
            }
        }
        #endregion PsaUniqueLibraries
    }
    /// <summary>
    /// Created from Psa.dtf by Dtf2CSharp - end
    /// </summary>
}
