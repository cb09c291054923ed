using System;
using System.Collections.Generic;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The MXG RF source: its subsystems, the IO session and the debug switch.
    /// </summary>
    public interface IMXGRfSource
    {
        MxgRfSrcAmplitudeModulation AmplitudeModulation { get; }
        MxgRfSrcFrequencyModulation FrequenceModulation { get; }
        MxgRfSrcPhaseModulation PhaseModulation { get; }
        MxgRfSrcPulseModulation PulseModulation { get; }
        MxgRfSrcStepSweep StepSweep { get; }
        MxgRfSrcListSweep ListSweep { get; }
        MxgRfSrcSystem SourceSystem { get; }
        MxgRfSrcAttenuator Attenuator { get; }
        MxgRfSrcCustomArb CustomArb { get; }
        MxgRfSrcDualArb DualArb { get; }
        MxgRfSrcDigitalTrigger DigitalTrigger { get; }
        MxgRfSrcBaseBand BaseBand { get; }
        MxgRfSrcStatus Status { get; }
        double DeviceTimeOutmSec { get; set; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// Amplitude modulation.
    /// </summary>
    public abstract class MxgRfSrcAmplitudeModulation
    {
        public abstract MxgRfSrcAMState AMOnOff { get; set; }
        public abstract MxgRfSrcAMSource AMSource { get; set; }
        public abstract MxgRfSrcAMType AMType { get; set; }
        public abstract double AMDepthLinearPercent { get; set; }
        public abstract double AMDepthExponentialDBm { get; set; }
        public abstract double AMRateHz { get; set; }
        public abstract MxgRfSrcAMMode AMMode { get; set; }
        public abstract int Configure(MxgRfSrcAMState AMState, MxgRfSrcAMSource AMSource, MxgRfSrcAMType AMType,
            MxgRfSrcAMMode AMMode, double AMFrequencyHz, double AMDepth);
    }

    /// <summary>
    /// Frequency modulation.
    /// </summary>
    public abstract class MxgRfSrcFrequencyModulation
    {
        public abstract MxgRfSrcFMState FMOnOff { get; set; }
        public abstract MxgRfSrcFMSource FMSource { get; set; }
        public abstract double FMRateHz { get; set; }
        public abstract double FMDeviationHz { get; set; }
        public abstract int Configure(MxgRfSrcFMState FMState, MxgRfSrcFMSource FMSource, double FMRateHz,
            double FMDeviationHz);
    }

    /// <summary>
    /// Phase modulation.
    /// </summary>
    public abstract class MxgRfSrcPhaseModulation
    {
        public abstract MxgRfSrcPMState PMOnOff { get; set; }
        public abstract MxgRfSrcPMSource PMSource { get; set; }
        public abstract MxgRfSrcPMSelectBW PMSelectBandwidth { get; set; }
        public abstract double PMRateHz { get; set; }
        public abstract double PMDeviationRad { get; set; }
        public abstract int Configure(MxgRfSrcPMState PMState, MxgRfSrcPMSource PMSource, MxgRfSrcPMSelectBW PMSelectBW,
            double PMRateHz, double PMDeviationRad);
    }

    /// <summary>
    /// Pulse modulation.
    /// </summary>
    public abstract class MxgRfSrcPulseModulation
    {
        public abstract MxgRfSrcPulseState PulseOnOff { get; set; }
        public abstract MxgRfSrcPulseSource PulseSource { get; set; }
        public abstract double PulseModPulseDelaySec { get; set; }
        public abstract MxgRfSrcPulseType PulseModType { get; set; }
        public abstract double PulseModPulseRateHz { get; set; }
        public abstract double PulseModPulseWidthSec { get; set; }
        public abstract double PulseModPulsePeriodSec { get; set; }
        public abstract int ConfigureFreeRunPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec,
            double PulseWidthSec, double PulseDelaySec);
        public abstract int ConfigureGatedPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec);
        public abstract int ConfigureSquarePulse(MxgRfSrcPulseState PulseState, double PulseRateHz);
        public abstract int ConfigureTriggeredPulse(MxgRfSrcPulseState PulseState, double PulsePeriodSec,
            double PulseWidthSec, double PulseDelaySec);
    }

    /// <summary>
    /// Step sweep: start/stop frequency and power, points, dwell, repeat, direction and triggers.
    /// </summary>
    public abstract class MxgRfSrcStepSweep
    {
        public abstract MxgRfSrcSweepRepeat StepSweepRepeat { get; set; }
        public abstract MxgRfSrcSweepType StepSweepType { get; set; }
        public abstract int StepSweepNumPoints { get; set; }
        public abstract MxgRfSrcTriggerSource GetPointTriggerSource { get; }
        public abstract MxgRfSrcTriggerSource GetSweepTriggerSource { get; }
        public abstract double StepSweepStartFreqMHz { get; set; }
        public abstract double StepSweepEndFreqMHz { get; set; }
        public abstract double StepSweepStartPowerDBm { get; set; }
        public abstract double StepSweepEndPowerDBm { get; set; }
        public abstract double StepSweepDwellTimeSec { get; set; }
        public abstract MxgRfSrcSweepDirection StepSweepDirection { get; set; }
        public abstract int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm,
            double EndPowerDBm, MxgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec,
            MxgRfSrcSweepDirection SweepDirection);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// List sweep: the frequency, power and dwell lists, sweep type, repeat and triggers.
    /// </summary>
    public abstract class MxgRfSrcListSweep
    {
        public abstract int GetNumListSweepPoints { get; }
        public abstract MxgRfSrcTriggerSource GetPointTriggerSource { get; }
        public abstract MxgRfSrcTriggerSource GetSweepTriggerSource { get; }
        public abstract MxgRfSrcSweepType SelectSweepType { get; set; }
        public abstract MxgRfSrcSweepRepeat ListSweepRepeat { get; set; }
        public abstract int ConfigureListSweep(List<double> FreqListMHz, List<double> PowerListDBm,
            List<double> DwellTimeListSec, MxgRfSrcSweepRepeat SweepRepeat);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// Source system: CW frequency and power, outputs, identity, self-test, preset and errors.
    /// </summary>
    public abstract class MxgRfSrcSystem
    {
        public abstract bool OperationComplete { get; set; }
        public abstract string SystemErrorMessage { get; }
        public abstract void ClearSystemErrorQueue();
        public abstract Errors Preset();
        public abstract MxgRfSrcOnOff RFOnOff { get; set; }
        public abstract MxgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract MxgRfSrcOnOff IQOnOff { get; set; }
        public abstract void SetFrequencyMHz(double frequency);
        public abstract string GetFrequency();
        public abstract void SetPowerdBm(double power);
        public abstract string GetPower();
        public abstract string Identity { get; }
        public abstract string GetOptions { get; }
        public abstract string SelfTest();
        public abstract string GetIPAddress { get; }
    }

    /// <summary>
    /// Attenuator and ALC.
    /// </summary>
    public abstract class MxgRfSrcAttenuator
    {
        public abstract MxgRfSrcAttenHold AttenuatorHold { get; set; }
        public abstract MxgRfSrcAttenBypass AttenuatorBypass { get; set; }
        public abstract int AttenuatorLevel { get; set; }
        public abstract double AlcLevel { get; set; }
        public abstract MxgRfSrcAlcState AlcMode { get; set; }
    }

    /// <summary>
    /// Custom digital modulation on the ARB.
    /// </summary>
    public abstract class MxgRfSrcCustomArb
    {
        public abstract MxgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract MxgRfSrcOnOff RFOnOff { get; set; }
        public abstract MxgRfSrcOnOff DigModulationOnOff { get; set; }
        public abstract MxgRfSrcCustDigMod CustomDigModState { get; set; }
        public abstract MxgRfSrcDigModType CustumDigModType { get; set; }
        public abstract double SymbolRateMsps { get; set; }
        public abstract double ArbClockRateMHz { get; set; }
        public abstract int ConfigureRootNyquistFilter(double Alpha);
        public abstract int ConfigureNyquistFilter(double Alpha);
        public abstract int ConfigureGaussianFilter(double BbT);
        public abstract void ConfigureRectangularFilter();
        public abstract void ConfigureIS95Filter();
        public abstract void ConfigureIS95EqFilter();
        public abstract void ConfigureIS95ModFilter();
        public abstract void ConfigureIS95ModEqFilter();
        public abstract void ConfigureWcdmaFilter();
        public abstract void ConfigureApco25C4fmFilter();
        public abstract void ConfigureIS2000Sr3DsFilter();
    }

    /// <summary>
    /// Dual ARB waveform playback.
    /// </summary>
    public abstract class MxgRfSrcDualArb
    {
        public abstract double ArbModulatorAttenuatorDB { get; set; }
        public abstract double ArbRunTimeScalingPercent { get; set; }
        public abstract double ArbSampleClockMHz { get; set; }
        public abstract double BaseBandFreqOffsetMHz { get; set; }
        public abstract MxgRfSrcArbState DualArbState { get; set; }
        public abstract void LoadArbWaveform(string WaveformName);
    }

    /// <summary>
    /// ARB trigger.
    /// </summary>
    public abstract class MxgRfSrcDigitalTrigger
    {
        public abstract double ArbExternalTriggerDelaySec { get; set; }
        public abstract MxgRfSrcOnOff ArbExternalTriggerDelayState { get; set; }
        public abstract MxgRfSrcArbExtTrigPolarity ArbExternaltriggerPolarity { get; set; }
        public abstract MxgRfSrcArbExtTrigSource ArbExternalTriggerSource { get; set; }
        public abstract MxgRfSrcArbTrigSource ArbTriggerSource { get; set; }
        public abstract int ConfigureContinuousTrigger(MxgRfSrcContinuousTriggerType ContinuousTriggerType);
        public abstract int ConfigureGatedTrigger(MxgRfSrcGatedTriggerType GatedTriggerType);
        public abstract int ConfigureSingleTrigger(MxgRfSrcSingleTriggerType SingleTriggerType);
    }

    /// <summary>
    /// I/Q modulator, adjustments and calibration.
    /// </summary>
    public abstract class MxgRfSrcBaseBand
    {
        public abstract double IOffsetAdjustmentPercent { get; set; }
        public abstract MxgRfSrcIqAdjustments IQAdjustments { get; set; }
        public abstract MxgRfSrcIqPath IQCorrectionOptimizedPath { get; set; }
        public abstract MxgRfSrcOnOff IQModulationOnOff { get; set; }
        public abstract MxgRfSrcIqSource IQSignalSource { get; set; }
        public abstract double QOffsetAdjustmentPercent { get; set; }
        public abstract double IQGainBalanceAdjustmentDB { get; set; }
        public abstract double QuadratureAngleAdjustmentDeg { get; set; }
        public abstract double IQSkewAdjustmentPSec { get; set; }
        public abstract double IqDelayAdjustmentPSec { get; set; }
        public abstract double ExtIOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtQOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtInputQuadratureAngleAdjust { get; set; }
        public abstract MxgRfSrcIqOffsetRange CommonModeIQOffsetRange { get; set; }
        public abstract double CommonModeIQOffsetVolts { get; set; }
        public abstract double DifferentialModeIOffsetMVolt { get; set; }
        public abstract double DifferentialModeQOffsetMVolt { get; set; }
        public abstract MxgRfSrcPhasePolarity InternalPhasePolarity { get; set; }
        public abstract MxgRfSrcOnOff BurstEnvelopeState { get; set; }
        public abstract MxgRfSrcIqCalType ExecuteIQCal { set; }
        public abstract int ConfigureUserIQCalibrationMHz(double StartFreq, double EndFreq);
    }

    /// <summary>
    /// Status registers.
    /// </summary>
    public abstract class MxgRfSrcStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// Sweep trigger settings (no driver object is built on it).
    /// </summary>
    public abstract class MxgRfSrcTrigger
    {
        public abstract MxgRfSrcSweepTriggerSources SweepTriggerSource { get; set; }
        public abstract MxgRfSrcPointTriggerSources PointTriggerSource { get; set; }
        public abstract double ExternalTriggerSlope { get; set; }
        public abstract double TriggerTimer { get; set; }
    }

    /// <summary>
    /// AM state.
    /// </summary>
    public enum MxgRfSrcAMState
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// AM source.
    /// </summary>
    public enum MxgRfSrcAMSource
    {
        Internal,
        InternalExternal
    }

    /// <summary>
    /// AM depth type.
    /// </summary>
    public enum MxgRfSrcAMType
    {
        Linear,
        Logarithmic
    }

    /// <summary>
    /// AM mode.
    /// </summary>
    public enum MxgRfSrcAMMode
    {
        Normal,
        Deep
    }

    /// <summary>
    /// FM state.
    /// </summary>
    public enum MxgRfSrcFMState
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// FM source.
    /// </summary>
    public enum MxgRfSrcFMSource
    {
        INT,
        EXT
    }

    /// <summary>
    /// PM state.
    /// </summary>
    public enum MxgRfSrcPMState
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// PM source.
    /// </summary>
    public enum MxgRfSrcPMSource
    {
        Internal,
        External
    }

    /// <summary>
    /// PM bandwidth.
    /// </summary>
    public enum MxgRfSrcPMSelectBW
    {
        Normal,
        High
    }

    /// <summary>
    /// Pulse modulation state. The two spellings of each state are aliases.
    /// </summary>
    public enum MxgRfSrcPulseState
    {
        Off = 0,
        PULSE_OFF = 0,
        On = 1,
        PULSE_ON = 1
    }

    /// <summary>
    /// Pulse modulation source.
    /// </summary>
    public enum MxgRfSrcPulseSource
    {
        Internal,
        External
    }

    /// <summary>
    /// Internal pulse type.
    /// </summary>
    public enum MxgRfSrcPulseType
    {
        Freerun,
        Square,
        Triggered,
        Gated
    }

    /// <summary>
    /// An on/off state. The two spellings of each state are aliases.
    /// </summary>
    public enum MxgRfSrcOnOff
    {
        Off = 0,
        OFF = 0,
        On = 1,
        ON = 1
    }

    /// <summary>
    /// I/Q adjustments state.
    /// </summary>
    public enum MxgRfSrcIqAdjustments
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// Path the I/Q calibration factors are optimized for.
    /// </summary>
    public enum MxgRfSrcIqPath
    {
        RfPath,
        ExtPath
    }

    /// <summary>
    /// I/Q modulator signal source.
    /// </summary>
    public enum MxgRfSrcIqSource
    {
        Internal,
        External,
        Sum
    }

    /// <summary>
    /// Common mode I/Q offset range.
    /// </summary>
    public enum MxgRfSrcIqOffsetRange
    {
        Coarse,
        Fine
    }

    /// <summary>
    /// Internal I/Q phase polarity.
    /// </summary>
    public enum MxgRfSrcPhasePolarity
    {
        Normal,
        Inverted
    }

    /// <summary>
    /// I/Q calibration type.
    /// </summary>
    public enum MxgRfSrcIqCalType
    {
        FullCal,
        DCOffset,
        UserFrequency
    }

    /// <summary>
    /// Predefined custom digital modulation setups.
    /// </summary>
    public enum MxgRfSrcCustDigMod
    {
        _NFSetup,
        _Adj_Ch_4fsk,
        _Adj_Ch_Qpsk,
        _Bluetooth,
        _CDPD,
        _DECT,
        _EDGE,
        _GSM,
        _NA_DigCell,
        _PDC,
        _PHS,
        _PWT,
        _TETRA
    }

    /// <summary>
    /// Custom digital modulation type. Error is what an unknown reply reads as.
    /// </summary>
    public enum MxgRfSrcDigModType
    {
        BPSK,
        C4FM,
        D8PSK,
        EDGE,
        FSK16Cont,
        FSK2Cont,
        FSK4Cont,
        FSK8Cont,
        GrayQPSK,
        IS95OQPSK,
        IS95QPSK,
        MSK,
        OQPSK,
        Pi4DQPSK,
        PSK16,
        PSK8,
        QAM128,
        QAM16,
        QAM256,
        QAM32,
        QAM4,
        QAM64,
        QPSK,
        Error
    }

    /// <summary>
    /// ARB external trigger polarity.
    /// </summary>
    public enum MxgRfSrcArbExtTrigPolarity
    {
        Positive,
        Negative
    }

    /// <summary>
    /// ARB external trigger input.
    /// </summary>
    public enum MxgRfSrcArbExtTrigSource
    {
        ExtPulseTrigOne,
        ExtPulseTrigTwo
    }

    /// <summary>
    /// ARB trigger source. Error is what an unknown reply reads as.
    /// </summary>
    public enum MxgRfSrcArbTrigSource
    {
        Key,
        Bus,
        External,
        Error
    }

    /// <summary>
    /// Continuous ARB trigger subtype.
    /// </summary>
    public enum MxgRfSrcContinuousTriggerType
    {
        FreeRun,
        Resume,
        Trigger,
        Error
    }

    /// <summary>
    /// Gated ARB trigger level; any other value sends LOW.
    /// </summary>
    public enum MxgRfSrcGatedTriggerType
    {
        High = 1
    }

    /// <summary>
    /// Single ARB trigger subtype.
    /// </summary>
    public enum MxgRfSrcSingleTriggerType
    {
        BufferRandom,
        Resume,
        NoRetrigger,
        Error
    }

    /// <summary>
    /// Dual ARB playback state.
    /// </summary>
    public enum MxgRfSrcArbState
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Attenuator hold.
    /// </summary>
    public enum MxgRfSrcAttenHold
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Attenuator bypass.
    /// </summary>
    public enum MxgRfSrcAttenBypass
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// ALC state.
    /// </summary>
    public enum MxgRfSrcAlcState
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Sweep repeat. The two spellings of each mode are aliases.
    /// </summary>
    public enum MxgRfSrcSweepRepeat
    {
        SWEEP_SINGLE = 0,
        MxgRfSrc_SweepRepeatSingle = 0,
        SWEEP_CONTINUOUS = 1,
        MxgRfSrc_SweepRepeatContinuous = 1
    }

    /// <summary>
    /// Sweep type. The two spellings of each type are aliases.
    /// </summary>
    public enum MxgRfSrcSweepType
    {
        STEP = 0,
        MxgRfSrc_SweepTypeStepped = 0,
        LIST = 1,
        MxgRfSrc_SweepTypeList = 1
    }

    /// <summary>
    /// Sweep direction. The two spellings of down are aliases.
    /// </summary>
    public enum MxgRfSrcSweepDirection
    {
        SWEEP_DIRECTION_UP = 0,
        SWEEP_DIRECTION_DOWN = 1,
        MxgRfSrc_SweepDirectionDown = 1
    }

    /// <summary>
    /// Sweep or point trigger source. The two spellings of each source are aliases.
    /// </summary>
    public enum MxgRfSrcTriggerSource
    {
        IMM = 0,
        MxgRfSrc_TriggerFreeRun = 0,
        KEY = 1,
        MxgRfSrc_TriggerFrontPanelKey = 1,
        BUS = 2,
        MxgRfSrc_TriggerBus = 2,
        EXT = 3,
        MxgRfSrc_TriggerExt = 3
    }

    /// <summary>
    /// External trigger input polarity; any value but the inverted one selects the rising edge.
    /// The two spellings of inverted are aliases.
    /// </summary>
    public enum MxgRfSrcTriggerInPolarity
    {
        InvertedExtTrigInPolarity = 1,
        MXGRFSRC_TriggerPolarityNegative = 1
    }

    /// <summary>
    /// Sweep trigger sources (used as a type only).
    /// </summary>
    public enum MxgRfSrcSweepTriggerSources
    {
    }

    /// <summary>
    /// Point trigger sources (used as a type only).
    /// </summary>
    public enum MxgRfSrcPointTriggerSources
    {
    }
}
