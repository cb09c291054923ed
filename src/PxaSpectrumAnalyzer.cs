/*
 * Exposes one spectrum analyzer, reached over a VISA-style direct I/O link, as a set of subsystem
 * objects for frequency, markers, trace acquisition, calibration and more. The constructor reads
 * the identification string, then builds a shared unique-library object first. It hands that
 * object, the same I/O connection and the same common library to every subsystem object through
 * Initialize, so all of them drive one device through one channel and one debug flag. Most
 * subsystem members shown simply forward to the unique library. The calibrator source and the
 * trace, marker and measure-at-marker reads instead build SCPI strings here and send them through
 * the common library's WriteDevice/ReadDevice. In those local commands a non-success status is
 * only logged, and the method still returns whatever response or default value it holds.
 */
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System;
using System.Diagnostics;
using System.Text;

namespace Agilent.Etms.Drivers
{
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
        /// <summary>
        ///     Accessor for the IO Timeout property.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            // Reads the timeout directly from the base class's DirectIO connection on each call;
            // no copy of the value is kept in this class.
            get
            {
                return DirectIO.TimeOutmSec;
            }
            set
            {
                // An assignment is silently dropped when DirectIO is null, and nothing records the
                // requested value for later use.
                if (DirectIO != null) DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// Concrete subsystem objects, each created and initialized once in the constructor; the
        /// public properties below return them under their abstract base types. PxaSaUniqueLibrary
        /// is the shared command layer that each of the others receives in Initialize.
        /// </summary>
        internal PxaSaUniqueLibrary_xx PxaSaUniqueLibrary;
        internal PxaSaSystem_xx PxaSaSystem;
        internal PxaSaStatus_xx PxaSaStatus;
        internal PxaSaCalibration_xx PxaSaCalibration;
        internal PxaSaMeasurementAcquisition_xx PxaSaMeasurementAcquisition;
        internal PxaSaAmplitude_xx PxaSaAmplitude;
        internal PxaSaVideo_xx PxaSaVideo;
        internal PxaSaScale_xx PxaSaScale;
        internal PxaSaMarker_xx PxaSaMarker;
        internal PxaSaTrace_xx PxaSaTrace;
        internal PxaSaFrequency_xx PxaSaFrequency;
        internal PxaSaAttenuation_xx PxaSaAttenuation;
        internal PxaSaSweep_xx PxaSaSweep;
        internal PxaSaTriggering_xx PxaSaTriggering;
        internal PxaSaMemory_xx PxaSaMemory;
        internal PxaSaAveraging_xx PxaSaAveraging;
        internal PxaSaAnalogDemod_xx PxaSaAnalogDemod;


        /// <summary>
        /// Each accessor returns the single object built in the constructor, never a new instance.
        /// Inside these getters a name such as PxaSaSystem resolves to the field, not to the type
        /// of the same name, so the instance is what comes back.
        /// </summary>
        public PxaSaSystem PxaSystem
        {
            get
            {
                return (PxaSaSystem);
            }
        }
        public PxaStatus Status
        {
            get
            {
                return (PxaSaStatus);
            }
        }
        public PxaSaCalibration Calibration
        {
            get
            {
                return (PxaSaCalibration);
            }
        }
        public PxaSaMeasurementAcquisition MeasurementAcquisition
        {
            get
            {
                return (PxaSaMeasurementAcquisition);
            }
        }
        public PxaSaAmplitude Amplitude
        {
            get
            {
                return (PxaSaAmplitude);
            }
        }
        public PxaSaVideo Video
        {
            get
            {
                return (PxaSaVideo);
            }
        }
        public PxaSaScale Scale
        {
            get
            {
                return (PxaSaScale);
            }
        }
        public PxaSaMarker Marker
        {
            get
            {
                return (PxaSaMarker);
            }
        }
        public PxaSaTrace Trace
        {
            get
            {
                return (PxaSaTrace);
            }
        }
        public PxaSaFrequency Frequency
        {
            get
            {
                return (PxaSaFrequency);
            }
        }
        public PxaSaAttenuation Attenuation
        {
            get
            {
                return (PxaSaAttenuation);
            }
        }
        public PxaSaSweep Sweep
        {
            get
            {
                return (PxaSaSweep);
            }
        }
        public PxaSaTriggering Triggering
        {
            get
            {
                return (PxaSaTriggering);
            }
        }
        public PxaSaMemory Memory
        {
            get
            {
                return (PxaSaMemory);
            }
        }
        public PxaSaAveraging Averaging
        {
            get
            {
                return (PxaSaAveraging);
            }
        }
        public PxaSaAnalogDemod AnalogDemodulation
        {
            get
            {
                return (PxaSaAnalogDemod);
            }
        }


        #region IPXASpectrumAnalyzer Members

        /// <summary>
        /// Returns the same connection every subsystem was initialized with, so raw commands sent
        /// through it share the device and timeout the wrappers use.
        /// </summary>
        public IDirectIO DirectIOCommands
        {
            get
            {
                return DirectIO;
            }
        }

        /// <summary>
        ///     Accessor for the driver debug flag.
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                // The flag lives on mCommonLib, which every subsystem also received in Initialize,
                // so one toggle here is seen by all of them.
                return mCommonLib.DriverDebug;
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }        

        #endregion

        public PXASpectrumAnalyzer(IDirectIO IDirectIORef) : base(IDirectIORef)
        {
            // The identification query runs over the base class's DirectIO before any subsystem
            // exists; GetModelNumber absorbs any exception, so construction carries on even when
            // the query fails.
            string MX_Model = GetModelNumber(DirectIO);
            MX_Model.ToUpper();

            // The unique library must be built and initialized first, because every Initialize
            // call below receives it; it is also the only object handed mBinaryLib.
            PxaSaUniqueLibrary = new PxaSaUniqueLibrary_xx();
            PxaSaUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);
            // The remaining subsystems are wired identically with the same unique library,
            // connection and common library. Each wrapper shown in this file only stores those
            // references in Initialize, so every one must be initialized right after it is
            // constructed and before any of its members is used.
            PxaSaSystem = new PxaSaSystem_xx();
            PxaSaSystem.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaStatus = new PxaSaStatus_xx();
            PxaSaStatus.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaCalibration = new PxaSaCalibration_xx();
            PxaSaCalibration.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaMeasurementAcquisition = new PxaSaMeasurementAcquisition_xx();
            PxaSaMeasurementAcquisition.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaAmplitude = new PxaSaAmplitude_xx();
            PxaSaAmplitude.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaVideo = new PxaSaVideo_xx();
            PxaSaVideo.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaScale = new PxaSaScale_xx();
            PxaSaScale.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaMarker = new PxaSaMarker_xx();
            PxaSaMarker.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaTrace = new PxaSaTrace_xx();
            PxaSaTrace.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaFrequency = new PxaSaFrequency_xx();
            PxaSaFrequency.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaAttenuation = new PxaSaAttenuation_xx();
            PxaSaAttenuation.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaSweep = new PxaSaSweep_xx();
            PxaSaSweep.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaTriggering = new PxaSaTriggering_xx();
            PxaSaTriggering.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaMemory = new PxaSaMemory_xx();
            PxaSaMemory.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaAveraging = new PxaSaAveraging_xx();
            PxaSaAveraging.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
            PxaSaAnalogDemod = new PxaSaAnalogDemod_xx();
            PxaSaAnalogDemod.Initialize(PxaSaUniqueLibrary, DirectIO, mCommonLib);
        }

        /// <summary>
        /// Sends *IDN? and returns the second comma-separated field of the reply, for example B
        /// from a reply of A,B,C,D.
        /// </summary>
        private string GetModelNumber(IDirectIO DirectIO)
        {
            string name = "unknown";
            char[] delimiter = { ',' };
            string Model = "";
            try
            {
                DirectIO.ReadDevice("*IDN?", ref Model);
                // If the reply holds no comma, for example Model is still empty, Split yields one
                // element and index 1 throws; the empty catch then leaves name as unknown.
                name = Model.Split(delimiter)[1];
            }
            catch { }
            return name;
        }

        #region Sub System Library Definition

        /// <summary>
        /// Attenuation wrapper: each property forwards its value unchanged to the unique library,
        /// so range handling and the actual commands belong there.
        /// </summary>
        public class PxaSaAttenuation_xx : PxaSaAttenuation
        {
            internal Int32 totalBits = 15;
            /// <summary>
            /// Only stores the three references and sends nothing to the instrument; every member
            /// below dereferences unique, so this must run first.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Attenuation Sub System Commands

            public override int AttenuationdB
            {
                get
                {
                    // Both the mechanical attenuation in dB and its auto state use separate
                    // unique-library getters and setters, one call per access.
                    return unique.GetAttenuationdB();
                }
                set
                {
                    unique.SetAttenuationdB(value);
                }
            }

            public override OnOff AttenuationAutoState
            {
                get
                {
                    return unique.GetAttenuationAutoState();
                }
                set
                {
                    unique.SetAttenuationAutoState(value);
                }
            }

            /// <summary>
            /// Electronic attenuation has its own dB value and its own on/off state, each forwarded
            /// to the unique library independently.
            /// </summary>
            public override Int32 ElectronicAttenuationdB
            {
                get
                {
                    return unique.GetElectronicAttenuationdB();
                }
                set
                {
                    unique.SetElectronicAttenuationdB(value);
                }
            }

            public override OnOff ElectronicAttenuator
            {
                get
                {
                    return unique.GetElectronicAttenuatorState();
                }
                set
                {
                    unique.SetElectronicAttenuatorState(value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Calibration wrapper: alignment goes through the unique library, while the calibrator
        /// source is queried and set here with :SENSe:FEED commands through the common library.
        /// </summary>
        public class PxaSaCalibration_xx : PxaSaCalibration
        {
            internal Int32 totalBits = 15;
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Calibration Sub System Commands

            /// <summary>
            /// Returns the integer status reported by the unique library's align-all routine
            /// unchanged.
            /// </summary>
            public override Int32 AlignAllSubSystems()
            {
                return unique.InvokeAlignAllSubSystems();
            }

            public override PxaSaAlignment AutomaticAlignment
            {
                get
                {
                    // The unique library returns the instrument's alignment keyword; ON maps to
                    // Normal, OFF to Off and ALERT to Partial.
                    string autoAlignMode = unique.GetAutoAlignmentMethod();
                    switch (autoAlignMode)
                    {
                        case "ON":
                            return PxaSaAlignment.Normal;
                        case "OFF":
                            return PxaSaAlignment.Off;
                        case "ALERT":
                            return PxaSaAlignment.Partial;
                    }
                    // Any other reply, including an empty one, falls back to Normal instead of
                    // failing; matching is case-sensitive, so a lower-case on also lands here.
                    return PxaSaAlignment.Normal;
                }
                set
                {
                    // The enum value goes to the unique library as is, with no conversion in this
                    // class.
                    unique.SetAutoAlignmentMethod(value);
                }
            }

            public override PxaSaRFCalibrator EnableCalibrator
            {
                get
                {
                    Errors err = Errors.Success;
                    String response = "";
                    common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying for the Calibrator type..."));
                    // The status is checked only for logging. The switch below still runs on
                    // response, which stays empty if nothing was written into it.
                    err = common.ReadDevice(":SENSe:FEED?", ref response);
                    if (err != Errors.Success)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to query for the Calibrator type."));
                    }

                    // The reply is upper-cased before matching, so ref50 and REF50 both give
                    // RF50MHz. An unrecognized or empty reply reports Off, so a real Off cannot be
                    // told apart from an unexpected reply.
                    switch (response.ToUpper().ToString())
                    {
                        case ("REF50"):
                            {
                                return PxaSaRFCalibrator.RF50MHz;
                            }
                        case ("REF4800"):
                            {
                                return PxaSaRFCalibrator.RF4800MHz;
                            }
                        case ("COMB"):
                            {
                                return PxaSaRFCalibrator.Comb;
                            }
                        case ("OFF"):
                            {
                                return PxaSaRFCalibrator.Off;
                            }
                        default:
                            {
                                return PxaSaRFCalibrator.Off;
                            }
                    }
                }
                set
                {
                    // Comb and Off contain neither RF nor MHz, so they go out unchanged, for
                    // example :SENSe:FEED Comb.
                    Errors err = Errors.Success;
                    common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Setting the Calibrator type..."));
                    // The enum name is appended after a space, with RF50MHz/RF4800MHz sent as the
                    // keywords REF50/REF4800 that the getter reads back.
                    err = common.WriteDevice(":SENSe:FEED " + value.ToString().Replace("RF", "REF").Replace("MHz", ""));
                    // A failed write is only logged; the setter returns normally and the caller
                    // gets no signal.
                    if (err != Errors.Success)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to set the Calibrator."));
                    }
                }
            }
        #endregion
        }

        /// <summary>
        /// Frequency wrapper whose members all forward to the unique library. Range (start/stop)
        /// and span (center/width) can each be set as a pair in one call, or one value at a time
        /// through the properties.
        /// </summary>
        public class PxaSaFrequency_xx : PxaSaFrequency
        {
            internal Int32 totalBits = 15;
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Frequency Sub System Commands

            /// <summary>
            /// Passes both edges in one unique-library call rather than through two property sets.
            /// </summary>
            public override void ConfigureFrequencyRangeMHz(Double startFrequency, Double stopFrequency)
            {
                unique.ConfigureFrequencyRangeMHz(startFrequency, stopFrequency);
            }
            public override void ConfigureFrequencySpanMHz(Double centerFrequency, Double frequencySpan)
            {
                unique.ConfigureFrequencySpanMHz(centerFrequency, frequencySpan);
            }
            public override Double CenterFrequencyMHz
            {
                get
                {
                    return unique.GetCenterFrequencyMHz();
                }
                set
                {
                    unique.SetCenterFrequencyMHz(value);
                }
            }

            public override Double CenterFreqStepSizeMHz
            {
                get
                {
                    return unique.GetCenterFreqStepSizeMHz();
                }
                set
                {
                    // The setter calls SetCenterFreqStepSize while the getter calls
                    // GetCenterFreqStepSizeMHz; both are the unique library's methods as named.
                    unique.SetCenterFreqStepSize(value);
                }
            }

            public override Double StartFrequencyMHz
            {
                get
                {
                    return unique.GetStartFrequencyMHz();
                }
                set
                {
                    unique.SetStartFrequencyMHz(value);
                }
            }

            public override Double StopFrequencyMHz
            {
                get
                {
                    return unique.GetStopFrequencyMHz();
                }
                set
                {
                    unique.SetStopFrequencyMHz(value);
                }
            }

            public override Double FrequencySpanMHz
            {
                get
                {
                    return unique.GetFrequencySpanMHz();
                }
                set
                {
                    unique.SetFrequencySpanMHz(value);
                }
            }
            #endregion

        }

        /// <summary>
        /// Marker wrapper: each member forwards to the unique library, passing the PxaSaMarkers
        /// value through so it selects which marker the command acts on.
        /// </summary>
        public class PxaSaMarker_xx : PxaSaMarker
        {
            internal Int32 totalBits = 15;
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Marker Sub System Commands

            public override OnOff MarkerTracking
            {
                get
                {
                    return unique.GetMarkerTracking();
                }
                set
                {
                    unique.SetMarkerTracking(value);
                }
            }

            public override void SetAllMarkersOff()
            {
                unique.SetAllMarkersOff();
            }
            /// <summary>
            /// Forwards to the unique library's SetMarkerFrequencyCounter with the chosen marker
            /// and on/off state; no number of markers is involved.
            /// </summary>
            public override void SetMarkerCount(PxaSaMarkers marker, OnOff state)
            {
                unique.SetMarkerFrequencyCounter(marker, state);
            }
            public override void SetMarkerFunction(PxaSaMarkers marker, PxaSaMarkerFunction function)
            {
                unique.SetMarkerFunction(marker, function);
            }
            public override void SetMarkerFunctionBandEdge(PxaSaMarkers marker, PxaSaBandEdge edge, Double value)
            {
                unique.SetMarkerFunctionBandEdge(marker, edge, value);
            }
            public override void SetMarkerMode(PxaSaMarkers marker, PxaSaMarkerMode mode)
            {
                unique.SetMarkerMode(marker, mode);
            }
            public override void SetMarkerToCenter(PxaSaMarkers marker)
            {
                unique.SetMarkerToCenter(marker);
            }
            public override void SetMarkerToFrequencyMHz(PxaSaMarkers marker, Double value)
            {
                unique.SetMarkerToFrequencyMHz(marker, value);
            }
            public override void SetMarkerToReferenceLevel(PxaSaMarkers marker)
            {
                unique.SetMarkerToReferenceLevel(marker);
            }
            /// <summary>
            /// Forwards to the unique library's SetMarkerToMinmum, named as it is there.
            /// </summary>
            public override void SetMarkerToMinimum(PxaSaMarkers marker)
            {
                unique.SetMarkerToMinmum(marker);
            }
            public override void SetMarkerToNextPeak(PxaSaMarkers marker)
            {
                unique.SetMarkerToNextPeak(marker);
            }
            public override void SetMarkerToPeak(PxaSaMarkers marker)
            {
                unique.SetMarkerToPeak(marker);
            }

            /// <summary>
            /// Peak excursion has an on/off state and a dB level, each read and written through its
            /// own unique-library call.
            /// </summary>
            public override OnOff MarkerPeakExcursionState
            {
                get
                {
                    return unique.GetMarkerPeakExcursionState();
                }
                set
                {
                    unique.SetMarkerPeakExcursionState(value);
                }
            }

            public override Double MarkerPeakExcursiondB
            {
                get
                {
                    return unique.GetMarkerPeakExcursiondB();
                }
                set
                {
                    unique.SetMarkerPeakExcursiondB(value);
                }
            }

            /// <summary>
            /// The threshold state maps to the unique library's peak-threshold getter and setter,
            /// and pairs with the dBm level in MarkerThresholddBm.
            /// </summary>
            public override OnOff MarkerThresholdState
            {
                get
                {
                    return unique.GetMarkerPeakThresholdState();
                }
                set
                {
                    unique.SetMarkerPeakThresholdState(value);
                }
            }
            public override Double MarkerThresholddBm
            {
                get
                {
                    return unique.GetMarkerThresholddBm();
                }
                set
                {
                    unique.SetMarkerThresholddBm(value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Measurement acquisition: trace reads and marker queries are built here as SCPI strings
        /// and sent through the common library. Channel-power, ACP and analog-demod reads forward
        /// to the unique library, held in this class as uniqueLibrary.
        /// </summary>
        public class PxaSaMeasurementAcquisition_xx : PxaSaMeasurementAcquisition
        {
            internal Int32 totalBits = 15;
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                uniqueLibrary = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx uniqueLibrary;
            internal IDirectIO DIO;

            #region MeasurementAcquisition Sub System Commands

            /// <summary>
            /// Sets the sweep point count and ASCII trace format, then queries the trace and
            /// returns the raw reply text. Both setup writes happen on every call, so the
            /// instrument's sweep point setting changes as a side effect of reading.
            /// </summary>
            public override String ReadTraceString(PxaSaTraceNumber trace, int sweepPoints)
            {
                Errors err = Errors.Success;
                String data = "";
                int minSweepPoints = 1;
                int maxSweepPoints = 40001;
                StringBuilder sb = new StringBuilder(":TRACe:DATA? TRACE");

                // Setup Query
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying for Trace Data..."));
                // Clamps the requested count to 1..40001 before it is sent, for example 0 becomes
                // 1 and 50000 becomes 40001.
                if (sweepPoints < minSweepPoints)
                {
                    sweepPoints = minSweepPoints;
                }
                if (sweepPoints > maxSweepPoints)
                {
                    sweepPoints = maxSweepPoints;
                }
                // err is reassigned by each call, so the check below tests only the value from the
                // final query.
                err = common.WriteDevice(String.Format(":SENSe:SWEep:POINts {0}", sweepPoints));
                err = common.WriteDevice(":FORmat:TRACe:DATA ASCii");
                // ConvertTraceEnum supplies the text appended after TRACE, giving a query of the
                // form :TRACe:DATA? TRACE followed by that text.
                sb.Append(uniqueLibrary.ConvertTraceEnum(trace));

                //Query
                err = common.ReadDevice(sb.ToString(), ref data);
                if (err != Errors.Success)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while querying for Trace Data."));
                }
                return data;
            }

            /// <summary>
            /// Same setup and clamping as ReadTraceString, but the reply goes through the common
            /// library's array overload of ReadDevice instead of a string.
            /// </summary>
            public override Double[] ReadTraceDouble(PxaSaTraceNumber trace, int sweepPoints)
            {
                Errors err = Errors.Success;
                int minSweepPoints = 1;
                int maxSweepPoints = 40001;
                StringBuilder sb = new StringBuilder(":TRACe:DATA? TRACE");

                // Setup Query
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying for Trace Data..."));
                // The array is sized from the clamped count, for example a request for 0 points
                // yields a one-element array. It is passed by ref, so ReadDevice may fill it or
                // replace it.
                if (sweepPoints < minSweepPoints)
                {
                    sweepPoints = minSweepPoints;
                }
                if (sweepPoints > maxSweepPoints)
                {
                    sweepPoints = maxSweepPoints;
                }

                //Create return object using sweep points dimensioning
                Double[] traceData = new Double[sweepPoints];

                //Set Sweep Points and Trace Output
                err = common.WriteDevice(String.Format(":SENSe:SWEep:POINts {0}", sweepPoints));
                err = common.WriteDevice(":FORMat:TRACe:DATA ASCii");
                sb.Append(uniqueLibrary.ConvertTraceEnum(trace));

                //Query
                err = common.ReadDevice(sb.ToString(), ref traceData);
                // On failure the array is still returned, holding whatever ReadDevice left in it,
                // or zeros if it was not touched.
                if (err != Errors.Success)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while querying for Trace Data."));
                }
                return traceData;
            }

            /// <summary>
            /// Queries the marker's measure-at-marker function and returns the raw reply text.
            /// response starts as a four-field placeholder and comes back unchanged if ReadDevice
            /// does not overwrite it, so the -999.0 values mark a missed read.
            /// </summary>
            public override String MeasureAtMarker(PxaSaMarkers marker)
            {
                Errors err = Errors.Success;
                String response = "-999.0,-999.0,-999.0,0";
                StringBuilder sbMeasAtMark = new StringBuilder(":CALCulate:MARKer");

                // Setup Query
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Performing a Measure At Marker..."));
                // Builds :CALCulate:MARKer, then the marker text from ConvertMarkerEnum, then
                // :FUNCtion:MAMarker?.
                sbMeasAtMark.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                sbMeasAtMark.Append(":FUNCtion:MAMarker?");

                //Query
                err = common.ReadDevice(sbMeasAtMark.ToString(), ref response);
                if (err != Errors.Success)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to Perform a Measure At Marker."));
                }

                return response;
            }

            /// <summary>
            /// Runs two separate queries, amplitude first and then frequency, each with its own
            /// logging. Both ref outputs are always assigned from the methods' return values, even
            /// when a query fails.
            /// </summary>
            public override void ReadMarkerPeakQuery(PxaSaMarkers marker, ref String amplitude, ref String frequency)
            {
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying the Marker Peak Amplitude and Frequency..."));
                amplitude = ReadMarkerPeakAmplitude(marker);
                frequency = ReadMarkerPeakFrequency(marker);
            }

            /// <summary>
            /// Queries the marker's Y value with :Y? and returns the reply text; -9.9E+99 is the
            /// starting value and comes back unchanged if ReadDevice leaves response untouched.
            /// </summary>
            public override String ReadMarkerPeakAmplitude(PxaSaMarkers marker)
            {
                Errors err = Errors.Success;
                String response = "-9.9E+99";
                StringBuilder sbMarkAmp = new StringBuilder(":CALCulate:MARKer");

                // Setup Query
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying the Marker Peak Amplitude..."));
                sbMarkAmp.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                sbMarkAmp.Append(":Y?");
                err = common.ReadDevice(sbMarkAmp.ToString(), ref response);
                if (err != Errors.Success)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to query the Marker Peak Amplitude."));
                }
                return response;
            }

            /// <summary>
            /// Mirror of ReadMarkerPeakAmplitude using :X?, with the same -9.9E+99 starting value.
            /// </summary>
            public override String ReadMarkerPeakFrequency(PxaSaMarkers marker)
            {
                Errors err = Errors.Success;
                String response = "-9.9E+99";
                StringBuilder sbMarkFreq = new StringBuilder(":CALCulate:MARKer");

                // Setup Query
                common.LogDebugInfo(LogVerbosityEnum.Verbose, common.createLogMessage("Querying the Marker Peak Frequency..."));
                sbMarkFreq.Append(uniqueLibrary.ConvertMarkerEnum(marker));
                sbMarkFreq.Append(":X?");
                err = common.ReadDevice(sbMarkFreq.ToString(), ref response);
                if (err != Errors.Success)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to query the Marker Peak Frequency."));
                }

                return response;
            }

            /// <summary>
            /// The ACP, channel-power and analog-demod reads are pure forwards; their query strings
            /// and error handling live in the unique library.
            /// </summary>
            public override void ReadACP(ref String acp)
            {
                uniqueLibrary.ReadACP(ref acp);
            }

            public override void ReadChannelPower(ref String chpower)
            {
                uniqueLibrary.ReadChannelPower(ref chpower);
            }

            public override void ReadChannelPowerSpectralDensity(ref String psd)
            {
                uniqueLibrary.ReadChannelPowerSpectralDensity(ref psd);
            }

            public override void ReadChannelPowerAndSpectralDensity(ref String chpower, ref String psd)
            {
                uniqueLibrary.ReadChannelPowerAndSpectralDensity(ref chpower, ref psd);
            }

            public override void ReadAnalogDemodTrace(PxaSaAnalogDemodMode modType, PxaSaTraceNumber trace, ref String traceData)
            {
                uniqueLibrary.ReadAnalogDemodTrace(modType, trace, ref traceData);
            }

        #endregion
        }

        /// <summary>
        /// Amplitude wrapper that forwards reference level, ADC dither and input coupling to the
        /// unique library, one call per get or set.
        /// </summary>
        public class PxaSaAmplitude_xx : PxaSaAmplitude
        {
            internal Int32 totalBits = 15;
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Amplitude SubSystem Commands

            public override double ReferenceLeveldBm
            {
                get
                {
                    return unique.GetReferenceLeveldBm();
                }
                set
                {
                    unique.SetReferenceLeveldBm(value);
                }
            }

            public override OnOff ADCDither
            {
                get
                {
                    return unique.GetADCDither();
                }
                set
                {
                    unique.SetADCDither(value);
                }
            }

            public override PxaSaInputCoupling InputCoupling
            {
                get
                {
                    return unique.GetInputCoupling();
                }
                set
                {
                    unique.SetInputCoupling(value);
                }
            }

            #endregion
        }

        public partial class PxaSaVideo_xx : PxaSaVideo
        {
            /// <summary>
            /// Stores references only, as the other wrappers do; every bandwidth property below
            /// dereferences unique, so this must run first.
            /// </summary>
            public void Initialize(PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            private CommonLibrary_xx common;
            private PxaSaUniqueLibrary_xx unique;
            internal IDirectIO DIO;

            #region Video SubSystem Commands

            public override double VideoBandwidthMHz
            {
                get
                {
                    return unique.GetVideoBandwidthMHz();
                }
                set
                {
                    unique.SetVideoBandwidthMHz(value);
                }
            }

            public override OnOff VideoBandwidthAuto
            {
                get
                {
                    return unique.GetVideoBandwidthAuto();
                }
                set
                {
                    unique.SetVideoBandwidthAuto(value);
                }
            }

            /// <summary>
            /// The ratio is read and written as a plain double through the unique library, with no
            /// range check in this class.
            /// </summary>
            public override double VideoBandwidthRatio
            {
                get
                {
                    return unique.GetVideoBandwidthRatio();
                }
                set
                {
                    unique.SetVideoBandwidthRatio(value);
                }
            }

            /// <summary>
            /// Resolution bandwidth sits in this video class alongside video bandwidth. Its auto
            /// state and value each forward to their own unique-library call.
            /// </summary>
            public override OnOff ResolutionBandwidthAuto
            {
                get
                {
                    return unique.GetResolutionBandwidthAuto();
                }
                set
                {
                    unique.SetResolutionBandwidthAuto(value);
                }
            }
            public override double ResolutionBandwidthMHz
            {
                get
                {
                    return unique.GetResolutionBandwidthMHz();
                }
                set
                {
                    unique.SetResolutionBandwidthMHz(value);
                }
            }
            #endregion

         }


        #endregion
    }
}
