using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The public members of the PXA spectrum analyzer driver.
    /// </summary>
    public interface IPXASpectrumAnalyzer
    {
        double DeviceTimeOutmSec { get; set; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
        PxaSaSystem PxaSystem { get; }
        PxaStatus Status { get; }
        PxaSaCalibration Calibration { get; }
        PxaSaMeasurementAcquisition MeasurementAcquisition { get; }
        PxaSaAmplitude Amplitude { get; }
        PxaSaVideo Video { get; }
        PxaSaScale Scale { get; }
        PxaSaMarker Marker { get; }
        PxaSaTrace Trace { get; }
        PxaSaFrequency Frequency { get; }
        PxaSaAttenuation Attenuation { get; }
        PxaSaSweep Sweep { get; }
        PxaSaTriggering Triggering { get; }
        PxaSaMemory Memory { get; }
        PxaSaAveraging Averaging { get; }
        PxaSaAnalogDemod AnalogDemodulation { get; }
    }

    /// <summary>
    /// System subsystem: identity, preset, error queue, mode, timebase and installed applications.
    /// </summary>
    public abstract class PxaSaSystem
    {
        public abstract string Identify { get; }
        public abstract bool OperationComplete { get; }
        public abstract void Preset();
        public abstract OnOff SystemErrorVerbose { get; set; }
        public abstract void ClearSystemErrorQueue();
        public abstract string SystemErrorMessage { get; }
        public abstract OnOff DisplayLineState { get; set; }
        public abstract PxaSaInstMode InstrumentMode { get; set; }
        public abstract PxaSaIntExt TimebaseSource { get; set; }
        public abstract void ConfigureMeasurementType(PxaSaMeasurementType measType);
        public abstract string CurrentApplicationOption();
        public abstract string CurrentApplicationRevision();
        public abstract string InstalledAppsByModelNumber();
        public abstract string InstrumentModeCatalog();
        public abstract int InstalledAppsCount { get; }
    }

    /// <summary>
    /// Status subsystem: clears the status registers.
    /// </summary>
    public abstract class PxaStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// Calibration subsystem: alignment and the calibrator source.
    /// </summary>
    public abstract class PxaSaCalibration
    {
        public abstract int AlignAllSubSystems();
        public abstract PxaSaAlignment AutomaticAlignment { get; set; }
        public abstract PxaSaRFCalibrator EnableCalibrator { get; set; }
    }

    /// <summary>
    /// Measurement acquisition subsystem: trace, marker, ACP, channel power and demodulation reads.
    /// </summary>
    public abstract class PxaSaMeasurementAcquisition
    {
        public abstract string ReadTraceString(PxaSaTraceNumber trace, int sweepPoints);
        public abstract double[] ReadTraceDouble(PxaSaTraceNumber trace, int sweepPoints);
        public abstract string MeasureAtMarker(PxaSaMarkers marker);
        public abstract void ReadMarkerPeakQuery(PxaSaMarkers marker, ref string amplitude, ref string frequency);
        public abstract string ReadMarkerPeakAmplitude(PxaSaMarkers marker);
        public abstract string ReadMarkerPeakFrequency(PxaSaMarkers marker);
        public abstract void ReadACP(ref string acp);
        public abstract void ReadChannelPower(ref string chpower);
        public abstract void ReadChannelPowerSpectralDensity(ref string psd);
        public abstract void ReadChannelPowerAndSpectralDensity(ref string chpower, ref string psd);
        public abstract void ReadAnalogDemodTrace(PxaSaAnalogDemodMode modType, PxaSaTraceNumber trace, ref string traceData);
    }

    /// <summary>
    /// Amplitude subsystem: reference level, ADC dither and input coupling.
    /// </summary>
    public abstract class PxaSaAmplitude
    {
        public abstract double ReferenceLeveldBm { get; set; }
        public abstract OnOff ADCDither { get; set; }
        public abstract PxaSaInputCoupling InputCoupling { get; set; }
    }

    /// <summary>
    /// Video subsystem: resolution and video bandwidths.
    /// </summary>
    public abstract class PxaSaVideo
    {
        public abstract double VideoBandwidthMHz { get; set; }
        public abstract OnOff VideoBandwidthAuto { get; set; }
        public abstract double VideoBandwidthRatio { get; set; }
        public abstract OnOff ResolutionBandwidthAuto { get; set; }
        public abstract double ResolutionBandwidthMHz { get; set; }
    }

    /// <summary>
    /// Scale subsystem: scale per division and Y axis type.
    /// </summary>
    public abstract class PxaSaScale
    {
        public abstract double ScalePerDivisiondB { get; set; }
        public abstract PxaSaYScaleType YAxisScaleType { get; set; }
    }

    /// <summary>
    /// Marker subsystem: marker placement, modes, functions, tracking and peak search settings.
    /// </summary>
    public abstract class PxaSaMarker
    {
        public abstract OnOff MarkerTracking { get; set; }
        public abstract void SetAllMarkersOff();
        public abstract void SetMarkerCount(PxaSaMarkers marker, OnOff state);
        public abstract void SetMarkerFunction(PxaSaMarkers marker, PxaSaMarkerFunction function);
        public abstract void SetMarkerFunctionBandEdge(PxaSaMarkers marker, PxaSaBandEdge edge, double value);
        public abstract void SetMarkerMode(PxaSaMarkers marker, PxaSaMarkerMode mode);
        public abstract void SetMarkerToCenter(PxaSaMarkers marker);
        public abstract void SetMarkerToFrequencyMHz(PxaSaMarkers marker, double value);
        public abstract void SetMarkerToReferenceLevel(PxaSaMarkers marker);
        public abstract void SetMarkerToMinimum(PxaSaMarkers marker);
        public abstract void SetMarkerToNextPeak(PxaSaMarkers marker);
        public abstract void SetMarkerToPeak(PxaSaMarkers marker);
        public abstract OnOff MarkerPeakExcursionState { get; set; }
        public abstract double MarkerPeakExcursiondB { get; set; }
        public abstract OnOff MarkerThresholdState { get; set; }
        public abstract double MarkerThresholddBm { get; set; }
    }

    /// <summary>
    /// Trace subsystem: trace type, detector and display state.
    /// </summary>
    public abstract class PxaSaTrace
    {
        public abstract void SetTraceType(PxaSaTraceNumber trace, PxaSaTraceType type);
        public abstract void SetDetector(PxaSaTraceNumber trace, PxaSaDetectors detector);
        public abstract void SetDisplayTrace(PxaSaTraceNumber trace, OnOff state);
    }

    /// <summary>
    /// Frequency subsystem: center, span, start, stop and center step, in MHz.
    /// </summary>
    public abstract class PxaSaFrequency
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
    /// Attenuation subsystem: mechanical and electronic attenuators.
    /// </summary>
    public abstract class PxaSaAttenuation
    {
        public abstract int AttenuationdB { get; set; }
        public abstract OnOff AttenuationAutoState { get; set; }
        public abstract int ElectronicAttenuationdB { get; set; }
        public abstract OnOff ElectronicAttenuator { get; set; }
    }

    /// <summary>
    /// Sweep subsystem: sweep control, time, points, IF gain and external gate.
    /// </summary>
    public abstract class PxaSaSweep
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
        public abstract PxaSaGateSource SweepGateSource { get; set; }
        public abstract OnOff SweepGateView { get; set; }
        public abstract PxaSaGateMethod SweepGateMethod { get; set; }
    }

    /// <summary>
    /// Triggering subsystem: swept trigger source, levels, polarity, delay and free run.
    /// </summary>
    public abstract class PxaSaTriggering
    {
        public abstract PxaSaSweptTriggerSource SweptTriggerSource { get; set; }
        public abstract void SetSweptTriggerLeveldBm(PxaSaSweptTriggerLevelSourcedBm source, double value);
        public abstract void SetSweptTriggerLevelVolts(PxaSaSweptTriggerLevelSourceVolts source, double value);
        public abstract void SetSweptTriggerPolarity(PxaSaSweptTriggerPolaritySource source, PxaSaTriggerPolarity polarity);
        public abstract void SetSweptTriggerDelaymSec(PxaSaSweptTriggerPolaritySource source, double value);
        public abstract void SetSweptTriggerDelayState(PxaSaSweptTriggerPolaritySource triggerSource, OnOff value);
        public abstract void InitiateDemodTriggerEvent(PxaSaAnalogDemodMode modType);
        public abstract void SetFreeRun();
    }

    /// <summary>
    /// Memory subsystem: recall and store instrument state registers.
    /// </summary>
    public abstract class PxaSaMemory
    {
        public abstract void RecallRegister(PxaSaMemoryRegister register);
        public abstract void StoreRegister(PxaSaMemoryRegister register);
    }

    /// <summary>
    /// Averaging subsystem: averaging type, count and auto state.
    /// </summary>
    public abstract class PxaSaAveraging
    {
        public abstract PxaSaAveragingType AveragingType { get; set; }
        public abstract OnOff AveragingAutoState { get; set; }
        public abstract int AveragingCount { get; set; }
    }

    /// <summary>
    /// Analog demodulation subsystem: AM, FM and PM measurement setup and results.
    /// </summary>
    public abstract class PxaSaAnalogDemod
    {
        public abstract void ConfigureModulationType(PxaSaAnalogDemodMode modType, OnOff measPreset);
        public abstract void SetChannelBWHz(PxaSaAnalogDemodMode modType, double frequency);
        public abstract void SetResolutionBWHz(PxaSaAnalogDemodMode modType, double frequency);
        public abstract void SetAverageCount(PxaSaAnalogDemodMode modType, int count);
        public abstract void SetAveragingState(PxaSaAnalogDemodMode modType, OnOff state);
        public abstract void SetYAxisReferencePosition(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, PxaSaReferencePosition refPosition);
        public abstract void SetYAxisReferenceLeveldBm(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, double level);
        public abstract void SetScalePerDivision(PxaSaAnalogDemodMode modType, PxaSaWindow windowType, double scale);
        public abstract void SetDisplayUnits(PxaSaAnalogDemodMode modType, PxaSaDistortionUnits units);
        public abstract void DisplayModulationRateMetrics(PxaSaAnalogDemodMode modType, OnOff state);
        public abstract PxaSaFMDeEmphasis FMDeEmphasis { set; }
        public abstract void SetDemodWaveformSweepTimems(PxaSaAnalogDemodMode modType, double sweepTime_ms);
        public abstract void SetAFSpectrumStartFrequencyHz(PxaSaAnalogDemodMode modType, double frequency);
        public abstract void SetAFSpectrumStopFrequencyHz(PxaSaAnalogDemodMode modType, double frequency);
        public abstract void SelectModulationMetrics(PxaSaAnalogDemodMode modType, PxaSaAnalogModulationMetrics metrics);
        public abstract void MeasureModulation(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValue);
        public abstract void MeasureModulationRMS(PxaSaAnalogDemodMode modType, out double carrierPower_dBm, out double modulationRate_Hz, out double sinad_dB, out double distortion, out double thd, out double modulationValueRMS);
        public abstract void SetFrequencySpanHz(PxaSaAnalogDemodMode modType, double frequency);
    }
    /// <summary>
    /// Trace number; the value is the TRACe suffix. The two spellings are aliases.
    /// </summary>
    public enum PxaSaTraceNumber
    {
        _1 = 1,
        one = 1,
        _2 = 2,
        two = 2,
        _3 = 3,
        three = 3,
        _4 = 4,
        four = 4,
        _5 = 5,
        five = 5,
        _6 = 6,
        six = 6
    }

    /// <summary>
    /// Marker number; the value is the MARKer suffix.
    /// </summary>
    public enum PxaSaMarkers
    {
        Marker1 = 1,
        Marker2 = 2,
        Marker3 = 3,
        Marker4 = 4,
        Marker5 = 5,
        Marker6 = 6,
        Marker7 = 7,
        Marker8 = 8,
        Marker9 = 9,
        Marker10 = 10,
        Marker11 = 11,
        Marker12 = 12
    }

    /// <summary>
    /// State register; the value is the *SAV / *RCL register number.
    /// </summary>
    public enum PxaSaMemoryRegister
    {
        Register1 = 1,
        Register2 = 2,
        Register3 = 3,
        Register4 = 4,
        Register5 = 5,
        Register6 = 6,
        Register7 = 7,
        Register8 = 8,
        Register9 = 9,
        Register10 = 10,
        Register11 = 11,
        Register12 = 12,
        Register13 = 13,
        Register14 = 14,
        Register15 = 15,
        Register16 = 16
    }

    /// <summary>
    /// Demodulation distortion unit; the name is sent as the keyword.
    /// </summary>
    public enum PxaSaDistortionUnits
    {
        PERCent,
        DB
    }

    /// <summary>
    /// Modulation magnitude metric of the demodulation view; the name is sent as the keyword.
    /// </summary>
    public enum PxaSaAnalogModulationMetrics
    {
        PPEak,
        NPEak,
        RMS
    }

    /// <summary>
    /// Automatic alignment mode.
    /// </summary>
    public enum PxaSaAlignment
    {
        Normal,
        Off,
        Partial
    }

    /// <summary>
    /// Calibrator (amplitude reference) source.
    /// </summary>
    public enum PxaSaRFCalibrator
    {
        RF50MHz,
        RF4800MHz,
        Comb,
        Off
    }

    /// <summary>
    /// Analog demodulation type.
    /// </summary>
    public enum PxaSaAnalogDemodMode
    {
        AM,
        FM,
        PM
    }

    /// <summary>
    /// Averaging type.
    /// </summary>
    public enum PxaSaAveragingType
    {
        Log,
        RMS,
        Scalar
    }

    /// <summary>
    /// Band edge of a marker band function.
    /// </summary>
    public enum PxaSaBandEdge
    {
        Left,
        Right
    }

    /// <summary>
    /// Trace detector.
    /// </summary>
    public enum PxaSaDetectors
    {
        Aver,
        Eav,
        Neg,
        Norm,
        Pos,
        Qpe,
        Rav,
        Samp
    }

    /// <summary>
    /// FM de-emphasis time constant.
    /// </summary>
    public enum PxaSaFMDeEmphasis
    {
        OFF,
        US25,
        US50,
        US75,
        US750
    }

    /// <summary>
    /// External gate method.
    /// </summary>
    public enum PxaSaGateMethod
    {
        sgLO,
        sgVideo,
        sgFFT
    }

    /// <summary>
    /// External gate source.
    /// </summary>
    public enum PxaSaGateSource
    {
        sgEXT1,
        sgEXT2,
        sgLine,
        sgFrame,
        sgRFBurst,
        sgTV
    }

    /// <summary>
    /// RF input coupling.
    /// </summary>
    public enum PxaSaInputCoupling
    {
        AC,
        DC
    }

    /// <summary>
    /// Instrument mode (application).
    /// </summary>
    public enum PxaSaInstMode
    {
        AnalogDemodulation,
        BasicMode,
        CdmaWlan1XEv,
        Cdma2000,
        EdgeGsm,
        NoiseFigure,
        PhaseNoise,
        Rlc,
        SpectrumAnalyzer,
        TdScdma,
        VectorSignalAnalyzer,
        Vsa89601,
        Wcdma,
        WimaxOfdma
    }

    /// <summary>
    /// Timebase (frequency reference) source.
    /// </summary>
    public enum PxaSaIntExt
    {
        Int,
        Ext,
        Sens
    }

    /// <summary>
    /// Marker function.
    /// </summary>
    public enum PxaSaMarkerFunction
    {
        BandDensity,
        BandPower,
        Noise,
        Off
    }

    /// <summary>
    /// Marker mode.
    /// </summary>
    public enum PxaSaMarkerMode
    {
        Off,
        Delta,
        Fixed,
        Normal
    }

    /// <summary>
    /// Measurement selected with CONFigure.
    /// </summary>
    public enum PxaSaMeasurementType
    {
        ACP,
        CHANNEL_POWER,
        ANALYZER
    }

    /// <summary>
    /// Y axis reference position of a demodulation window.
    /// </summary>
    public enum PxaSaReferencePosition
    {
        BOTTom,
        CENTer,
        TOP
    }

    /// <summary>
    /// Swept trigger source.
    /// </summary>
    public enum PxaSaSweptTriggerSource
    {
        EXT1,
        EXT2,
        FRAMe,
        IMMEDIATE,
        RFBURST,
        VIDEO,
        LAN,
        LINE
    }

    /// <summary>
    /// Trigger source whose slope and delay are set.
    /// </summary>
    public enum PxaSaSweptTriggerPolaritySource
    {
        EXT1,
        EXT2,
        FRAMe,
        RFBURST,
        VIDEO,
        LAN,
        LINE
    }

    /// <summary>
    /// Trigger source whose level is set in volts.
    /// </summary>
    public enum PxaSaSweptTriggerLevelSourceVolts
    {
        EXT1,
        EXT2
    }

    /// <summary>
    /// Trigger source whose level is set in dBm.
    /// </summary>
    public enum PxaSaSweptTriggerLevelSourcedBm
    {
        VIDEO
    }

    /// <summary>
    /// Trace type.
    /// </summary>
    public enum PxaSaTraceType
    {
        Average,
        MaxHold,
        MinHold,
        Write
    }

    /// <summary>
    /// Trigger slope.
    /// </summary>
    public enum PxaSaTriggerPolarity
    {
        NEGATIVE,
        POSITIVE
    }

    /// <summary>
    /// Demodulation display window; the value is the WINDow number.
    /// </summary>
    public enum PxaSaWindow
    {
        Uniform = 1,
        Flattop = 2,
        Gaussian = 3
    }

    /// <summary>
    /// Y axis scale type.
    /// </summary>
    public enum PxaSaYScaleType
    {
        Linear,
        Log
    }
}
