using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The public surface of the MXA spectrum analyzer driver: its subsystems, the I/O session
    /// and the debug flag.
    /// </summary>
    public interface IMXASpectrumAnalyzer
    {
        double DeviceTimeOutmSec { get; set; }
        MxaSaSystem MxaSystem { get; }
        MxaStatus Status { get; }
        MxaSaCalibration Calibration { get; }
        MxaSaMeasurementAcquisition MeasurementAcquisition { get; }
        MxaSaAmplitude Amplitude { get; }
        MxaSaVideo Video { get; }
        MxaSaScale Scale { get; }
        MxaSaMarker Marker { get; }
        MxaSaTrace Trace { get; }
        MxaSaFrequency Frequency { get; }
        MxaSaAttenuation Attenuation { get; }
        MxaSaSweep Sweep { get; }
        MxaSaTriggering Triggering { get; }
        MxaSaMemory Memory { get; }
        MxaSaAveraging Averaging { get; }
        MxaSaDemodulation Demodulation { get; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// MXA input attenuation: mechanical and electronic attenuator.
    /// </summary>
    public abstract class MxaSaAttenuation
    {
        public abstract int AttenuationdB { get; set; }
        public abstract OnOff AttenuationAutoState { get; set; }
        public abstract int ElectronicAttenuationdB { get; set; }
        public abstract OnOff ElectronicAttenuator { get; set; }
    }

    /// <summary>
    /// MXA alignment and calibrator signal.
    /// </summary>
    public abstract class MxaSaCalibration
    {
        public abstract int AlignAllSubSystems();
        public abstract MxaSaAlignment AutomaticAlignment { get; set; }
        public abstract MxaSaRFCalibrator EnableCalibrator { get; set; }
    }

    /// <summary>
    /// MXA frequency axis: center, span, start, stop and step size.
    /// </summary>
    public abstract class MxaSaFrequency
    {
        public abstract void ConfigureFrequencyRangeMHz(double startFrequency, double stopFrequency);
        public abstract void ConfigureFrequencySpanMHz(double centerFrequency, double frequencySpan);
        public abstract double CenterFrequencyMHz { get; set; }
        public abstract double CenterFreqStepSizeMHz { get; set; }
        public abstract double StartFrequencyMHz { get; set; }
        public abstract double StopFrequencyMHz { get; set; }
        public abstract double FrequencySpanMHz { get; set; }
    }

    /// <summary>
    /// MXA markers: placement, modes, functions, counter and peak search settings.
    /// </summary>
    public abstract class MxaSaMarker
    {
        public abstract OnOff MarkerTracking { get; set; }
        public abstract void SetAllMarkersOff();
        public abstract void SetMarkerCount(MxaSaMarkers marker, OnOff state);
        public abstract void SetMarkerFunction(MxaSaMarkers marker, MxaSaMarkerFunction function);
        public abstract void SetMarkerFunctionBandEdge(MxaSaMarkers marker, MxaSaBandEdge edge, double value);
        public abstract void SetMarkerMode(MxaSaMarkers marker, MxaSaMarkerMode mode);
        public abstract void SetMarkerToCenter(MxaSaMarkers marker);
        public abstract void SetMarkerToFrequencyMHz(MxaSaMarkers marker, double value);
        public abstract void SetMarkerToReferenceLevel(MxaSaMarkers marker);
        public abstract void SetMarkerToMinimum(MxaSaMarkers marker);
        public abstract void SetMarkerToNextPeak(MxaSaMarkers marker);
        public abstract void SetMarkerToPeak(MxaSaMarkers marker);
        public abstract OnOff MarkerPeakExcursionState { get; set; }
        public abstract double MarkerPeakExcursiondB { get; set; }
        public abstract OnOff MarkerThresholdState { get; set; }
        public abstract double MarkerThresholddBm { get; set; }
    }

    /// <summary>
    /// MXA readings: trace data, marker values, channel power and ACP.
    /// </summary>
    public abstract class MxaSaMeasurementAcquisition
    {
        public abstract string ReadTraceString(MxaSaTraceNumber trace, int sweepPoints);
        public abstract double[] ReadTraceDouble(MxaSaTraceNumber trace, int sweepPoints);
        public abstract string MeasureAtMarker(MxaSaMarkers marker);
        public abstract void ReadMarkerPeakQuery(MxaSaMarkers marker, ref string amplitude, ref string frequency);
        public abstract string ReadMarkerPeakAmplitude(MxaSaMarkers marker);
        public abstract string ReadMarkerPeakFrequency(MxaSaMarkers marker);
        public abstract void ReadACP(ref string acp);
        public abstract void ReadChannelPower(ref string chpower);
        public abstract void ReadChannelPowerSpectralDensity(ref string psd);
        public abstract void ReadChannelPowerAndSpectralDensity(ref string chpower, ref string psd);
    }

    /// <summary>
    /// MXA amplitude: reference level, ADC dither and input coupling.
    /// </summary>
    public abstract class MxaSaAmplitude
    {
        public abstract double ReferenceLeveldBm { get; set; }
        public abstract OnOff ADCDither { get; set; }
        public abstract MxaSaInputCoupling InputCoupling { get; set; }
    }

    /// <summary>
    /// MXA video and resolution bandwidths.
    /// </summary>
    public abstract class MxaSaVideo
    {
        public abstract double VideoBandwidthMHz { get; set; }
        public abstract OnOff VideoBandwidthAuto { get; set; }
        public abstract double VideoBandwidthRatio { get; set; }
        public abstract OnOff ResolutionBandwidthAuto { get; set; }
        public abstract double ResolutionBandwidthMHz { get; set; }
    }

    /// <summary>
    /// MXA Y axis scale.
    /// </summary>
    public abstract class MxaSaScale
    {
        public abstract double ScalePerDivisiondB { get; set; }
        public abstract MxaSaYScaleType YAxisScaleType { get; set; }
    }

    /// <summary>
    /// MXA status registers.
    /// </summary>
    public abstract class MxaStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// MXA sweep: continuous mode, points, time, IF gain and the gate.
    /// </summary>
    public abstract class MxaSaSweep
    {
        public abstract OnOff InitiateContinuousSweep { get; set; }
        public abstract void RestartSweep();
        public abstract void AbortSweep();
        public abstract int SweepPoints { get; set; }
        public abstract OnOff SweepTimeCoupled { get; set; }
        public abstract double SweepTimeSec { get; set; }
        public abstract OnOff SweptIFGain { get; set; }
        public abstract OnOff SweptIFGainAuto { get; set; }
        public abstract OnOff SweepGate { get; set; }
        public abstract double SweepGateDelaySec { get; set; }
        public abstract double SweepGateLengthSec { get; set; }
        public abstract MxaSaGateSource SweepGateSource { get; set; }
        public abstract OnOff SweepGateView { get; set; }
        public abstract MxaSaGateMethod SweepGateMethod { get; set; }
    }

    /// <summary>
    /// MXA system: identity, mode, preset, error queue, display line and timebase.
    /// </summary>
    public abstract class MxaSaSystem
    {
        public abstract string Identify { get; }
        public abstract bool OperationComplete { get; }
        public abstract void Preset();
        public abstract OnOff SystemErrorVerbose { get; set; }
        public abstract void ClearSystemErrorQueue();
        public abstract string SystemErrorMessage { get; }
        public abstract OnOff DisplayLineState { get; set; }
        public abstract MxaSaInstMode InstrumentMode { get; set; }
        public abstract MxaSaIntExt TimebaseSource { get; set; }
        public abstract void ConfigureMeasurementType(MxaSaMeasurementType measType);
    }

    /// <summary>
    /// MXA traces: display, type and detector.
    /// </summary>
    public abstract class MxaSaTrace
    {
        public abstract void SetDisplayTrace(MxaSaTraceNumber trace, OnOff state);
        public abstract void SetTraceType(MxaSaTraceNumber trace, MxaSaTraceType type);
        public abstract void SetDetector(MxaSaTraceNumber trace, MxaSaDetectors detector);
    }

    /// <summary>
    /// MXA swept trigger: source, levels, polarity and delay.
    /// </summary>
    public abstract class MxaSaTriggering
    {
        public abstract MxaSaSweptTriggerSource SweptTriggerSource { get; set; }
        public abstract void SetSweptTriggerLeveldBm(MxaSaSweptTriggerLevelSourcedBm source, double value);
        public abstract void SetSweptTriggerLevelVolts(MxaSaSweptTriggerLevelSourceVolts source, double value);
        public abstract void SetSweptTriggerPolarity(MxaSaSweptTriggerSource source, MxaSaTriggerPolarity polarity);
        public abstract void SetSweptTriggerDelaymSec(MxaSaSweptTriggerSource source, double value);
        public abstract void SetSweptTriggerDelayState(MxaSaSweptTriggerSource triggerSource, OnOff value);
    }

    /// <summary>
    /// MXA state registers (*SAV / *RCL).
    /// </summary>
    public abstract class MxaSaMemory
    {
        public abstract void RecallRegister(MxaSaMemoryRegister register);
        public abstract void StoreRegister(MxaSaMemoryRegister register);
    }

    /// <summary>
    /// MXA averaging: type, type auto state and count.
    /// </summary>
    public abstract class MxaSaAveraging
    {
        public abstract MxaSaAveragingType AveragingType { get; set; }
        public abstract OnOff AveragingAutoState { get; set; }
        public abstract int AveragingCount { get; set; }
    }

    /// <summary>
    /// MXA analog demodulation.
    /// </summary>
    public abstract class MxaSaDemodulation
    {
        public abstract MxaSaDemod AnalogDemodulation { get; set; }
    }

    /// <summary>
    /// Automatic alignment mode. The member name is sent as the :CALibration:AUTO argument.
    /// </summary>
    public enum MxaSaAlignment
    {
        ON,
        OFF,
        ALERT
    }

    /// <summary>
    /// Averaging type.
    /// </summary>
    public enum MxaSaAveragingType
    {
        LOGARITHMIC,
        RMS,
        SCALAR
    }

    /// <summary>
    /// Band edge of a band marker function.
    /// </summary>
    public enum MxaSaBandEdge
    {
        LEFT,
        RIGHT
    }

    /// <summary>
    /// Analog demodulation type.
    /// </summary>
    public enum MxaSaDemod
    {
        AM,
        FM,
        PM,
        OFF
    }

    /// <summary>
    /// Trace detector.
    /// </summary>
    public enum MxaSaDetectors
    {
        AVERAGE,
        ENHANCEDAVERAGE,
        NEGATIVEPEAK,
        NORMAL,
        POSITIVEPEAK,
        QUASIPEAK,
        RMSAVERAGE,
        SAMPLE
    }

    /// <summary>
    /// Sweep gate method.
    /// </summary>
    public enum MxaSaGateMethod
    {
        LocalOscillator,
        Video,
        FFT
    }

    /// <summary>
    /// Sweep gate source.
    /// </summary>
    public enum MxaSaGateSource
    {
        External1,
        External2,
        Frame,
        Line,
        RFBurst,
        TVTrigger
    }

    /// <summary>
    /// RF input coupling.
    /// </summary>
    public enum MxaSaInputCoupling
    {
        AC,
        DC
    }

    /// <summary>
    /// Instrument mode selected with :INSTrument:SELect.
    /// </summary>
    public enum MxaSaInstMode
    {
        ADEMOD,
        BASIC,
        CDMA1XEV,
        CDMA2K,
        EDGEGSM,
        NFIGURE,
        PNOISE,
        RLC,
        SA,
        TDSCDMA,
        VSA,
        VSA89601,
        WCDMA,
        WIMAXOFDMA
    }

    /// <summary>
    /// Timebase (frequency reference) source.
    /// </summary>
    public enum MxaSaIntExt
    {
        Internal,
        External,
        Sense
    }

    /// <summary>
    /// Marker function.
    /// </summary>
    public enum MxaSaMarkerFunction
    {
        BDENSITY,
        BPOWER,
        NOISE,
        OFF
    }

    /// <summary>
    /// Marker mode.
    /// </summary>
    public enum MxaSaMarkerMode
    {
        OFF,
        DELTA,
        FIXED,
        POSITION
    }

    /// <summary>
    /// Marker number. The value is the number in :CALCulate:MARKer&lt;n&gt;.
    /// </summary>
    public enum MxaSaMarkers
    {
        MARKER1 = 1,
        MARKER2 = 2,
        MARKER3 = 3,
        MARKER4 = 4,
        MARKER5 = 5,
        MARKER6 = 6,
        MARKER7 = 7,
        MARKER8 = 8,
        MARKER9 = 9,
        MARKER10 = 10,
        MARKER11 = 11,
        MARKER12 = 12
    }

    /// <summary>
    /// Measurement configured with :CONFigure.
    /// </summary>
    public enum MxaSaMeasurementType
    {
        ACP,
        CHPower,
        SA
    }

    /// <summary>
    /// State register. The value is the register number in *SAV / *RCL.
    /// </summary>
    public enum MxaSaMemoryRegister
    {
        REGISTER1 = 1,
        REGISTER2 = 2,
        REGISTER3 = 3,
        REGISTER4 = 4,
        REGISTER5 = 5,
        REGISTER6 = 6,
        REGISTER7 = 7,
        REGISTER8 = 8,
        REGISTER9 = 9,
        REGISTER10 = 10,
        REGISTER11 = 11,
        REGISTER12 = 12,
        REGISTER13 = 13,
        REGISTER14 = 14,
        REGISTER15 = 15,
        REGISTER16 = 16
    }

    /// <summary>
    /// Calibrator signal used for alignments. The member name is sent as the :SENSe:FEED argument.
    /// </summary>
    public enum MxaSaRFCalibrator
    {
        Off = 0,
        REF50 = 1,
        REF4800 = 2,
        Comb = 3
    }

    /// <summary>
    /// Swept trigger source.
    /// </summary>
    public enum MxaSaSweptTriggerSource
    {
        External1,
        External2,
        Frame,
        Immediate,
        LAN,
        Line,
        RFBURST,
        VIDEO
    }

    /// <summary>
    /// Trigger input whose level is set in volts.
    /// </summary>
    public enum MxaSaSweptTriggerLevelSourceVolts
    {
        External1,
        External2
    }

    /// <summary>
    /// Trigger input whose level is set in dBm.
    /// </summary>
    public enum MxaSaSweptTriggerLevelSourcedBm
    {
        Video
    }

    /// <summary>
    /// Trace number. The value is the number in TRACE&lt;n&gt;.
    /// </summary>
    public enum MxaSaTraceNumber
    {
        TRACE1 = 1,
        TRACE2 = 2,
        TRACE3 = 3,
        TRACE4 = 4,
        TRACE5 = 5,
        TRACE6 = 6
    }

    /// <summary>
    /// Trace type.
    /// </summary>
    public enum MxaSaTraceType
    {
        AVERAGE,
        MAXHOLD,
        MINHOLD,
        WRITE
    }

    /// <summary>
    /// Trigger slope.
    /// </summary>
    public enum MxaSaTriggerPolarity
    {
        POSITIVE,
        NEGATIVE
    }

    /// <summary>
    /// Y axis scale type.
    /// </summary>
    public enum MxaSaYScaleType
    {
        LINEAR,
        LOGARITHMIC
    }
}
