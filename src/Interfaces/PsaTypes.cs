using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// PSA spectrum analyzer: alignment of the analyzer.
    /// </summary>
    public abstract class PsaCalibration
    {
        public abstract int AlignAllSubSystems();
        public abstract PsaAutoAlignment AutomaticAlignment { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: center, span, start, stop and step frequencies.
    /// </summary>
    public abstract class PsaFrequency
    {
        public abstract double CenterFrequencyMHz { get; set; }
        public abstract double CenterFreqStepSizeMHz { get; set; }
        public abstract double StartFrequencyMHz { get; set; }
        public abstract double StopFrequencyMHz { get; set; }
        public abstract double FrequencySpanMHz { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: input attenuation.
    /// </summary>
    public abstract class PsaAttenuation
    {
        public abstract int AttenuationdB { get; set; }
        public abstract OnOff AttenuationAutoState { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: reference level, input coupling, preamplifier and related amplitude settings.
    /// </summary>
    public abstract class PsaAmplitude
    {
        public abstract double ReferenceLeveldBm { get; set; }
        public abstract double ReferenceLevelOffsetdB { get; set; }
        public abstract void PowerRangeAutoOnce();
        public abstract OnOff InternalPreAmplifierState { set; }
        public abstract OnOff ADCDither { get; set; }
        public abstract PsaInputCoupling InputCoupling { get; set; }
        public abstract double PreselAdjustMHz { set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: averaging count, type and states.
    /// </summary>
    public abstract class PsaAveraging
    {
        public abstract OnOff AveragingAutoState { set; }
        public abstract OnOff AveragingState { set; }
        public abstract OnOff ACPAveragingState { set; }
        public abstract PsaAveragingType AveragingType { get; set; }
        public abstract int AveragingCount { get; set; }
        public abstract void ClearAveraging();
    }

    /// <summary>
    /// PSA spectrum analyzer: sweep control, points, time and type.
    /// </summary>
    public abstract class PsaSweep
    {
        public abstract void InitiateContinuousSweep();
        public abstract void InitiateSingleSweep();
        public abstract void TakeSweep();
        public abstract void RestartSweep();
        public abstract void AbortSweep();
        public abstract int SweepPoints { get; set; }
        public abstract double SweepTimemSec { get; set; }
        public abstract OnOff SweepTimeAutoState { get; set; }
        public abstract PsaSweepType SweepType { set; }
        public abstract int FFTSweepSpanRatio { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: marker placement, modes and functions.
    /// </summary>
    public abstract class PsaMarker
    {
        public abstract void AllMarkersOff();
        public abstract void SetMarkerState(PsaMarkers marker, OnOff value);
        public abstract void SetMarkerToCenterFrequencyMHz(PsaMarkers marker);
        public abstract void SetMarkerToFrequencyMHz(PsaMarkers marker, double frequency);
        public abstract void SetMarkerSpanNumberOfPoints(PsaMarkers marker, int points);
        public abstract void SetMarkerToReferenceLevel(PsaMarkers marker);
        public abstract void SetMarkerToMinimum(PsaMarkers marker);
        public abstract void SetMarkerToPeak(PsaMarkers marker);
        public abstract void SetMarkerToNextPeak(PsaMarkers marker, PsaMarkerPeak position);
        public abstract void SetMarkerFunction(PsaMarkers marker, PsaMarkerFunction function);
        public abstract void SetMarkerMode(PsaMarkers marker, PsaMarkerMode mode);
        public abstract void SetMarkerPeakExcursiondB(PsaMarkers marker, double amplitude);
        public abstract void SetMarkerThresholddBm(PsaMarkers marker, double amplitude);
    }

    /// <summary>
    /// PSA spectrum analyzer: trace, marker, ACP and channel power readings.
    /// </summary>
    public abstract class PsaMeasurementAcquisition
    {
        public abstract string ReadTraceString(PsaTraceNumber trace);
        public abstract double[] ReadTraceDouble(PsaTraceNumber trace, int sweepPoints);
        public abstract string MeasureAtMarker(PsaMarkers marker);
        public abstract void ReadMarkerPeakQuery(PsaMarkers marker, ref string amplitude, ref string frequency);
        public abstract string ReadMarkerPeakAmplitude(PsaMarkers marker);
        public abstract string ReadMarkerPeakFrequency(PsaMarkers marker);
        public abstract void ReadACP(ref string acp);
        public abstract void MeasureACP(ref string acp);
        public abstract void ReadChannelPower(ref string chpower);
    }

    /// <summary>
    /// PSA spectrum analyzer: video and resolution bandwidths.
    /// </summary>
    public abstract class PsaVideo
    {
        public abstract double VideoBandwidthMHz { get; set; }
        public abstract OnOff VideoBandwidthAutoState { get; set; }
        public abstract double VideoBandwidthRatio { get; set; }
        public abstract OnOff ResolutionBandwidthAuto { get; set; }
        public abstract double ResolutionBandwidthMHz { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: y axis scale.
    /// </summary>
    public abstract class PsaScale
    {
        public abstract double ScalePerDivisiondB { get; set; }
        public abstract PsaYScaleType YAxisScaleType { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: status registers.
    /// </summary>
    public abstract class PsaStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// PSA spectrum analyzer: identity, reset and preset, error queue, display, timebase, detector and instrument mode.
    /// </summary>
    public abstract class PsaSystem
    {
        public abstract string Identity { get; }
        public abstract void ConfigureMeasurementType(PsaMeasurementType measType);
        public abstract bool OperationComplete { get; }
        public abstract void Preset();
        public abstract PsaPresetType PresetType { get; set; }
        public abstract void Reset();
        public abstract void ClearSystemErrorQueue();
        public abstract string SystemErrorMessage { get; }
        public abstract OnOff DisplayLineState { set; }
        public abstract void DisplayLinedBm(double amplitude, PsaDisplayUnits unit);
        public abstract OnOff DisplayState { get; set; }
        public abstract void SelectInstrumentMode(PsaInstMode mode);
        public abstract void SelectRadioStandard(PsaRadioStandards radiostd);
        public abstract PsaIntExt TimebaseSource { get; set; }
        public abstract OnOff TimebaseOutState { set; }
        public abstract void WaitToContinue();
        public abstract void ParkLoLatch(int value);
        public abstract OnOff DetectorAutoState { set; }
        public abstract void SetDetectorMode(PsaDetectorMode mode);
        public abstract void RestartMeasurement();
    }

    /// <summary>
    /// PSA spectrum analyzer: trace modes.
    /// </summary>
    public abstract class PsaTrace
    {
        public abstract void SetTraceType(PsaTraceNumber trace, PsaTraceType type);
    }

    /// <summary>
    /// PSA spectrum analyzer: trigger source, delay, polarity and video level.
    /// </summary>
    public abstract class PsaTriggering
    {
        public abstract PsaTriggerSource TriggerSource { set; }
        public abstract double TriggerSequenceDelaymSec { get; set; }
        public abstract OnOff TriggerDelayState { get; set; }
        public abstract PsaTriggerPolarity TriggerPolarity { get; set; }
        public abstract double VideoTriggerLeveldBm { get; set; }
    }

    /// <summary>
    /// PSA spectrum analyzer: saved instrument states.
    /// </summary>
    public abstract class PsaMemory
    {
        public abstract void RecallRegister(PsaMemoryRegister register);
        public abstract void StoreRegister(PsaMemoryRegister register);
    }

    /// <summary>
    /// The public members of the PSA spectrum analyzer driver (PerformanceSpectrumAnalyzer).
    /// </summary>
    public interface IPerformanceSpectrumAnalyzer
    {
        double DeviceTimeOutmSec { get; set; }
        PsaFrequency Frequency { get; }
        PsaAmplitude Amplitude { get; }
        PsaAttenuation Attenuation { get; }
        PsaAveraging Averaging { get; }
        PsaMarker Marker { get; }
        PsaMeasurementAcquisition MeasurementAcquisition { get; }
        PsaVideo Video { get; }
        PsaScale Scale { get; }
        PsaSweep Sweep { get; }
        PsaStatus Status { get; }
        PsaSystem Psa_System { get; }
        PsaTrace Trace { get; }
        PsaTriggering Triggering { get; }
        PsaMemory Memory { get; }
        PsaCalibration Calibration { get; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// PSA: automatic alignment mode; the name is sent in :CALibration:AUTO.
    /// </summary>
    public enum PsaAutoAlignment
    {
        On,
        Off,
        Alert
    }

    /// <summary>
    /// PSA: averaging type.
    /// </summary>
    public enum PsaAveragingType
    {
        Log,
        RMS,
        SCALAR
    }

    /// <summary>
    /// PSA: detector function.
    /// </summary>
    public enum PsaDetectorMode
    {
        Average,
        Negative,
        Normal,
        Positive,
        Sample,
        Rms
    }

    /// <summary>
    /// PSA: display line unit; the name is appended to the amplitude as the unit.
    /// </summary>
    public enum PsaDisplayUnits
    {
        dBm,
        dBmV,
        dBuV,
        V,
        W
    }

    /// <summary>
    /// PSA: input coupling.
    /// </summary>
    public enum PsaInputCoupling
    {
        Ac,
        Dc
    }

    /// <summary>
    /// PSA: instrument mode.
    /// </summary>
    public enum PsaInstMode
    {
        SA,
        CDMA,
        NADC,
        PDC,
        BASIC,
        WCDMA,
        CDMA2K,
        EDGEGSM,
        PNOISE
    }

    /// <summary>
    /// PSA: internal or external timebase.
    /// </summary>
    public enum PsaIntExt
    {
        Int,
        Ext
    }

    /// <summary>
    /// PSA: marker function.
    /// </summary>
    public enum PsaMarkerFunction
    {
        BPower,
        Noise,
        Off
    }

    /// <summary>
    /// PSA: marker mode.
    /// </summary>
    public enum PsaMarkerMode
    {
        Off,
        Delta,
        Band,
        Position,
        Span
    }

    /// <summary>
    /// PSA: direction of the next peak search.
    /// </summary>
    public enum PsaMarkerPeak
    {
        Next,
        Left,
        Right
    }

    /// <summary>
    /// PSA: marker; the value is the marker number in :CALCulate:MARKer<n>.
    /// </summary>
    public enum PsaMarkers
    {
        Marker1 = 1,
        Marker2 = 2,
        Marker3 = 3,
        Marker4 = 4
    }

    /// <summary>
    /// PSA: measurement to configure.
    /// </summary>
    public enum PsaMeasurementType
    {
        ACP,
        CHP,
        SA
    }

    /// <summary>
    /// PSA: saved state register; the value is the register number in *SAV/*RCL.
    /// </summary>
    public enum PsaMemoryRegister
    {
        Register0 = 0,
        Register1 = 1,
        Register2 = 2,
        Register3 = 3,
        Register4 = 4,
        Register5 = 5,
        Register6 = 6,
        Register7 = 7,
        Register8 = 8,
        Register9 = 9
    }

    /// <summary>
    /// PSA: Preset type.
    /// </summary>
    public enum PsaPresetType
    {
        Factory,
        User,
        Mode
    }

    /// <summary>
    /// PSA: radio standard.
    /// </summary>
    public enum PsaRadioStandards
    {
        NONE,
        IS95,
        JSTD,
        C2000SR1,
        C2000DS,
        C2000MC,
        W3GPP,
        Bluetooth,
        NADC,
        PDC,
        GSM
    }

    /// <summary>
    /// PSA: sweep type.
    /// </summary>
    public enum PsaSweepType
    {
        Auto,
        Sweep,
        FFT
    }

    /// <summary>
    /// PSA: trace; the value is the trace number in TRACE<n>.
    /// </summary>
    public enum PsaTraceNumber
    {
        Trace1 = 1,
        Trace2 = 2,
        Trace3 = 3
    }

    /// <summary>
    /// PSA: trace mode.
    /// </summary>
    public enum PsaTraceType
    {
        AvgMax,
        AvgMin,
        ClearWrite,
        View,
        Blank
    }

    /// <summary>
    /// PSA: trigger slope.
    /// </summary>
    public enum PsaTriggerPolarity
    {
        Positive,
        Negative
    }

    /// <summary>
    /// PSA: trigger source.
    /// </summary>
    public enum PsaTriggerSource
    {
        Immediate,
        Video,
        Line,
        External1,
        External2
    }

    /// <summary>
    /// PSA: y axis scale spacing.
    /// </summary>
    public enum PsaYScaleType
    {
        Linear,
        Log
    }
}
