using System;
using System.Collections.Generic;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The public members of the PSG RF source driver.
    /// </summary>
    public interface IPSGRfSource
    {
        double DeviceTimeOutmSec { get; set; }
        PsgRfSrcAmplitudeModulation AmplitudeModulation { get; }
        PsgRfSrcFrequencyModulation FrequenceModulation { get; }
        PsgRfSrcPhaseModulation PhaseModulation { get; }
        PsgRfSrcPulseModulation PulseModulation { get; }
        PsgRfSrcStepSweep StepSweep { get; }
        PsgRfSrcListSweep ListSweep { get; }
        PsgRfSrcSystem SourceSystem { get; }
        PsgRfSrcAttenuator Attenuator { get; }
        PsgRfSrcCustomArb CustomArb { get; }
        PsgRfSrcDualArb DualArb { get; }
        PsgRfSrcDigitalTrigger DigitalTrigger { get; }
        PsgRfSrcBaseBand BaseBand { get; }
        PsgRfSrcStatus Status { get; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// PSG amplitude modulation.
    /// </summary>
    public abstract class PsgRfSrcAmplitudeModulation
    {
        public abstract PsgRfSrcAMState AMOnOff { get; set; }
        public abstract PsgRfSrcAMSource AMSource { get; set; }
        public abstract PsgRfSrcAMType AMType { get; set; }
        public abstract double AMDepthLinearPercent { get; set; }
        public abstract double AMDepthExponentialDBm { get; set; }
        public abstract double AMRateHz { get; set; }
        public abstract PsgRfSrcAMMode AMMode { get; set; }
        public abstract int Configure(PsgRfSrcAMState AMState, PsgRfSrcAMSource AMSource, PsgRfSrcAMType AMType, PsgRfSrcAMMode AMMode, double AMFrequencyHz, double AMDepth);
    }

    /// <summary>
    /// PSG frequency modulation.
    /// </summary>
    public abstract class PsgRfSrcFrequencyModulation
    {
        public abstract PsgRfSrcFMState FMOnOff { get; set; }
        public abstract PsgRfSrcFMSource FMSource { get; set; }
        public abstract double FMRateHz { get; set; }
        public abstract double FMDeviationHz { get; set; }
        public abstract int Configure(PsgRfSrcFMState FMState, PsgRfSrcFMSource FMSource, double FMRateHz, double FMDeviationHz);
    }

    /// <summary>
    /// PSG phase modulation.
    /// </summary>
    public abstract class PsgRfSrcPhaseModulation
    {
        public abstract PsgRfSrcPMState PMOnOff { get; set; }
        public abstract PsgRfSrcPMSource PMSource { get; set; }
        public abstract PsgRfSrcPMSelectBW PMSelectBandwidth { get; set; }
        public abstract double PMRateHz { get; set; }
        public abstract double PMDeviationRad { get; set; }
        public abstract int Configure(PsgRfSrcPMState PMState, PsgRfSrcPMSource PMSource, PsgRfSrcPMSelectBW PMSelectBW, double PMRateHz, double PMDeviationRad);
    }

    /// <summary>
    /// PSG pulse modulation.
    /// </summary>
    public abstract class PsgRfSrcPulseModulation
    {
        public abstract PsgRfSrcPulseState PulseOnOff { get; set; }
        public abstract PsgRfSrcPulseSource PulseSource { get; set; }
        public abstract double PulseModPulseDelaySec { get; set; }
        public abstract PsgRfSrcPulseType PulseModType { get; set; }
        public abstract double PulseModPulseRateHz { get; set; }
        public abstract double PulseModPulseWidthSec { get; set; }
        public abstract double PulseModPulsePeriodSec { get; set; }
        public abstract int ConfigureFreeRunPulse(PsgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec);
        public abstract int ConfigureGatedPulse(PsgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec);
        public abstract int ConfigureSquarePulse(PsgRfSrcPulseState PulseState, double PulseRateHz);
        public abstract int ConfigureTriggeredPulse(PsgRfSrcPulseState PulseState, double PulsePeriodSec, double PulseWidthSec, double PulseDelaySec);
    }

    /// <summary>
    /// PSG step sweep and its point and sweep triggers.
    /// </summary>
    public abstract class PsgRfSrcStepSweep
    {
        public abstract PsgRfSrcSweepRepeat StepSweepRepeat { get; set; }
        public abstract PsgRfSrcSweepType StepSweepType { get; set; }
        public abstract int StepSweepNumPoints { get; set; }
        public abstract PsgRfSrcTriggerSource GetPointTriggerSource { get; }
        public abstract PsgRfSrcTriggerSource GetSweepTriggerSource { get; }
        public abstract double StepSweepStartFreqMHz { get; set; }
        public abstract double StepSweepEndFreqMHz { get; set; }
        public abstract double StepSweepStartPowerDBm { get; set; }
        public abstract double StepSweepEndPowerDBm { get; set; }
        public abstract double StepSweepDwellTimeSec { get; set; }
        public abstract PsgRfSrcSweepDirection StepSweepDirection { get; set; }
        public abstract int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm, double EndPowerDBm, PsgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec, PsgRfSrcSweepDirection SweepDirection);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriod);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// PSG list sweep and its point and sweep triggers.
    /// </summary>
    public abstract class PsgRfSrcListSweep
    {
        public abstract int GetNumListSweepPoints { get; }
        public abstract PsgRfSrcTriggerSource GetPointTriggerSource { get; }
        public abstract PsgRfSrcTriggerSource GetSweepTriggerSource { get; }
        public abstract PsgRfSrcSweepType SelectSweepType { get; set; }
        public abstract PsgRfSrcSweepRepeat ListSweepRepeat { get; set; }
        public abstract int ConfigureListSweep(List<double> FreqListMHz, List<double> PowerListDBm, List<double> DwellTimeListSec, PsgRfSrcSweepRepeat SweepRepeat);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriod);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// PSG CW frequency and power, RF, modulation and I/Q switches, and housekeeping.
    /// </summary>
    public abstract class PsgRfSrcSystem
    {
        public abstract bool OperationComplete { get; set; }
        public abstract string SystemErrorMessage { get; }
        public abstract void ClearSystemErrorQueue();
        public abstract Errors Preset();
        public abstract PsgRfSrcOnOff RFOnOff { get; set; }
        public abstract PsgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract PsgRfSrcOnOff IQOnOff { get; set; }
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
    /// PSG attenuator and ALC.
    /// </summary>
    public abstract class PsgRfSrcAttenuator
    {
        public abstract PsgRfSrcAttenHold AttenuatorHold { get; set; }
        public abstract PsgRfSrcAttenBypass AttenuatorBypass { get; set; }
        public abstract int AttenuatorLevel { get; set; }
        public abstract double AlcLevel { get; set; }
        public abstract PsgRfSrcAlcState AlcMode { get; set; }
    }

    /// <summary>
    /// PSG custom digital modulation (ARB based).
    /// </summary>
    public abstract class PsgRfSrcCustomArb
    {
        public abstract PsgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract PsgRfSrcOnOff RFOnOff { get; set; }
        public abstract PsgRfSrcOnOff DigModulationOnOff { get; set; }
        public abstract PsgRfSrcCustDigMid CustomDigModState { get; set; }
        public abstract PsgRfSrcDigModType CustumDigModType { get; set; }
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
    /// PSG dual ARB waveform playback.
    /// </summary>
    public abstract class PsgRfSrcDualArb
    {
        public abstract double ArbModulatorAttenuatorDB { get; set; }
        public abstract double ArbRunTimeScalingPercent { get; set; }
        public abstract double ArbSampleClockMHz { get; set; }
        public abstract double BaseBandFreqOffsetMHz { get; set; }
        public abstract PsgRfSrcArbState DualArbState { get; set; }
        public abstract void LoadArbWaveform(string WaveformName);
    }

    /// <summary>
    /// PSG ARB triggering.
    /// </summary>
    public abstract class PsgRfSrcDigitalTrigger
    {
        public abstract double ArbExternalTriggerDelaySec { get; set; }
        public abstract PsgRfSrcOnOff ArbExternalTriggerDelayState { get; set; }
        public abstract PsgRfSrcArbExtTrigPolarity ArbExternaltriggerPolarity { get; set; }
        public abstract PsgRfSrcArbExtTrigSource ArbExternalTriggerSource { get; set; }
        public abstract PsgRfSrcArbTrigSource ArbTriggerSource { get; set; }
        public abstract int ConfigureContinuousTrigger(PsgRfSrcContinuousTriggerType ContinuousTriggerType);
        public abstract int ConfigureGatedTrigger(PsgRfSrcGatedTriggerType GatedTriggerType);
        public abstract int ConfigureSingleTrigger(PsgRfSrcSingleTriggerType SingleTriggerType);
    }

    /// <summary>
    /// PSG baseband: I/Q modulator, I/Q adjustments and I/Q calibration.
    /// </summary>
    public abstract class PsgRfSrcBaseBand
    {
        public abstract double IOffsetAdjustmentPercent { get; set; }
        public abstract PsgRfSrcIqAdjustments IQAdjustments { get; set; }
        public abstract PsgRfSrcIqPath IQCorrectionOptimizedPath { get; set; }
        public abstract PsgRfSrcOnOff IQModulationOnOff { get; set; }
        public abstract PsgRfSrcIqSource IQSignalSource { get; set; }
        public abstract double QOffsetAdjustmentPercent { get; set; }
        public abstract double IQGainBalanceAdjustmentDB { get; set; }
        public abstract double QuadratureAngleAdjustmentDeg { get; set; }
        public abstract double IQSkewAdjustmentPSec { get; set; }
        public abstract double IqDelayAdjustmentPSec { get; set; }
        public abstract double ExtIOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtQOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtInputQuadratureAngleAdjust { get; set; }
        public abstract PsgRfSrcIqOffsetRange CommonModeIQOffsetRange { get; set; }
        public abstract double CommonModeIQOffsetVolts { get; set; }
        public abstract double DifferentialModeIOffsetMVolt { get; set; }
        public abstract double DifferentialModeQOffsetMVolt { get; set; }
        public abstract PsgRfSrcPhasePolarity InternalPhasePolarity { get; set; }
        public abstract PsgRfSrcOnOff BurstEnvelopeState { get; set; }
        public abstract PsgRfSrcIqCalType ExecuteIQCal { set; }
        public abstract int ConfigureUserIQCalibration(double StartFreqMHz, double EndFreqMHz);
    }

    /// <summary>
    /// PSG status registers.
    /// </summary>
    public abstract class PsgRfSrcStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// PSG trigger settings (its one implementation, Trigger_xx, throws on every accessor).
    /// </summary>
    public abstract class PsgRfSrcTrigger
    {
        public abstract PsgRfSrcSweepTriggerSources SweepTriggerSource { get; set; }
        public abstract PsgRfSrcPointTriggerSources PointTriggerSource { get; set; }
        public abstract double ExternalTriggerSlope { get; set; }
        public abstract double TriggerTimer { get; set; }
    }

    /// <summary>
    /// An on/off state. On/ON and Off/OFF are aliases; Unknown and IQON_Err both mean the reply
    /// was neither.
    /// </summary>
    public enum PsgRfSrcOnOff
    {
        On = 1,
        ON = 1,
        Off = 0,
        OFF = 0,
        Unknown = 2,
        IQON_Err = 2
    }

    /// <summary>
    /// Amplitude modulation state.
    /// </summary>
    public enum PsgRfSrcAMState
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Amplitude modulation source.
    /// </summary>
    public enum PsgRfSrcAMSource
    {
        INT,
        EXT
    }

    /// <summary>
    /// Amplitude modulation type.
    /// </summary>
    public enum PsgRfSrcAMType
    {
        LIN,
        EXP
    }

    /// <summary>
    /// Amplitude modulation mode.
    /// </summary>
    public enum PsgRfSrcAMMode
    {
        NORM,
        DEEP
    }

    /// <summary>
    /// Frequency modulation state.
    /// </summary>
    public enum PsgRfSrcFMState
    {
        Off = 0,
        On = 1,
        Unknown = 2
    }

    /// <summary>
    /// Frequency modulation source.
    /// </summary>
    public enum PsgRfSrcFMSource
    {
        Internal,
        External,
        Unknown
    }

    /// <summary>
    /// Phase modulation state.
    /// </summary>
    public enum PsgRfSrcPMState
    {
        OFF = 0,
        ON = 1,
        On_Off_Err = 2
    }

    /// <summary>
    /// Phase modulation source.
    /// </summary>
    public enum PsgRfSrcPMSource
    {
        INT,
        EXT,
        Source_Err
    }

    /// <summary>
    /// Phase modulation bandwidth.
    /// </summary>
    public enum PsgRfSrcPMSelectBW
    {
        NORM,
        HIGH,
        PMBW_Err
    }

    /// <summary>
    /// Pulse modulation state.
    /// </summary>
    public enum PsgRfSrcPulseState
    {
        OFF = 0,
        ON = 1,
        On_Off_Err = 2
    }

    /// <summary>
    /// Pulse modulation source.
    /// </summary>
    public enum PsgRfSrcPulseSource
    {
        INT,
        EXT,
        Source_Err
    }

    /// <summary>
    /// Internal pulse modulation type.
    /// </summary>
    public enum PsgRfSrcPulseType
    {
        FRUN,
        Squarewave,
        Trigger,
        Gate,
        PulseType_Err
    }

    /// <summary>
    /// ALC state.
    /// </summary>
    public enum PsgRfSrcAlcState
    {
        Off = 0,
        On = 1,
        Unknown = 2
    }

    /// <summary>
    /// Attenuator hold state.
    /// </summary>
    public enum PsgRfSrcAttenHold
    {
        Off = 0,
        On = 1,
        Unknown = 2
    }

    /// <summary>
    /// Attenuator bypass state.
    /// </summary>
    public enum PsgRfSrcAttenBypass
    {
        Off = 0,
        On = 1,
        Unknown = 2
    }

    /// <summary>
    /// Dual ARB playback state.
    /// </summary>
    public enum PsgRfSrcArbState
    {
        Off = 0,
        On = 1,
        Unknown = 2
    }

    /// <summary>
    /// Edge of the ARB external trigger.
    /// </summary>
    public enum PsgRfSrcArbExtTrigPolarity
    {
        Positive,
        Negative
    }

    /// <summary>
    /// Connector of the ARB external trigger.
    /// </summary>
    public enum PsgRfSrcArbExtTrigSource
    {
        ExternalInput1,
        ExternalInput2
    }

    /// <summary>
    /// ARB trigger source.
    /// </summary>
    public enum PsgRfSrcArbTrigSource
    {
        FrontPanelKey,
        GpibBus,
        ExternalInput,
        NoTrigSource
    }

    /// <summary>
    /// ARB continuous trigger sub-type.
    /// </summary>
    public enum PsgRfSrcContinuousTriggerType
    {
        Free,
        Reset,
        Trigger,
        NoContinuousTriggerType
    }

    /// <summary>
    /// ARB gated trigger level.
    /// </summary>
    public enum PsgRfSrcGatedTriggerType
    {
        HighLevel,
        LowLevel
    }

    /// <summary>
    /// ARB single trigger sub-type.
    /// </summary>
    public enum PsgRfSrcSingleTriggerType
    {
        BufferByBuffer,
        Reset,
        NoReTrigger,
        NoSingleTriggerType
    }

    /// <summary>
    /// Predefined custom digital modulation setup.
    /// </summary>
    public enum PsgRfSrcCustDigMid
    {
        Default,
        AC4FSK,
        ACQPSK,
        Bluetooth,
        CDPD,
        DECT,
        EDGE,
        GSM,
        NADC,
        PDC,
        PHS,
        PWT,
        Tetra
    }

    /// <summary>
    /// Custom digital modulation type.
    /// </summary>
    public enum PsgRfSrcDigModType
    {
        Bpsk,
        C4FM,
        D8psk,
        Edge,
        Fsk16,
        Fsk2,
        Fsk4,
        Fsk8,
        GrayQpsk,
        IS950Qpsk,
        IS95Qpsk,
        Msk,
        Oqpsk,
        P4Dquat,
        Psk16,
        Psk8,
        Qam128,
        Qam16,
        Qam256,
        Qam32,
        Qam4,
        Qam64,
        Qpsk,
        UnknownDigModType
    }

    /// <summary>
    /// I/Q adjustments state.
    /// </summary>
    public enum PsgRfSrcIqAdjustments
    {
        Off = 0,
        On = 1,
        Wrong = 2
    }

    /// <summary>
    /// I/Q calibration type.
    /// </summary>
    public enum PsgRfSrcIqCalType
    {
        DC,
        USER,
        FULL
    }

    /// <summary>
    /// Range of the common mode I/Q offset.
    /// </summary>
    public enum PsgRfSrcIqOffsetRange
    {
        COAR,
        FINE
    }

    /// <summary>
    /// Path the I/Q calibration is optimized for. RFOut is 0, the value an unknown reply gives.
    /// </summary>
    public enum PsgRfSrcIqPath
    {
        RFOut = 0,
        ExtIQ = 1
    }

    /// <summary>
    /// Signal source of the I/Q modulator.
    /// </summary>
    public enum PsgRfSrcIqSource
    {
        Internal,
        External,
        SUM
    }

    /// <summary>
    /// Internal phase polarity between I and Q.
    /// </summary>
    public enum PsgRfSrcPhasePolarity
    {
        NORM,
        INV
    }

    /// <summary>
    /// Single or continuous sweep. SINGLE/Single and CONTINUOUS/Continuous are aliases; the
    /// driver returns -1 for an unrecognised reply.
    /// </summary>
    public enum PsgRfSrcSweepRepeat
    {
        SINGLE = 0,
        Single = 0,
        CONTINUOUS = 1,
        Continuous = 1
    }

    /// <summary>
    /// Step or list sweep. STEP/Step and LIST/List are aliases; -1 is an unrecognised reply.
    /// </summary>
    public enum PsgRfSrcSweepType
    {
        STEP = 0,
        Step = 0,
        LIST = 1,
        List = 1
    }

    /// <summary>
    /// Sweep direction. DOWN/Down are aliases; -1 is an unrecognised reply.
    /// </summary>
    public enum PsgRfSrcSweepDirection
    {
        UP = 0,
        DOWN = 1,
        Down = 1
    }

    /// <summary>
    /// Point or sweep trigger source. The step sweep and list sweep spellings are aliases; -1 is
    /// an unrecognised reply.
    /// </summary>
    public enum PsgRfSrcTriggerSource
    {
        IMMEDIATE = 0,
        Immediate = 0,
        KEY = 1,
        FrontPanel = 1,
        BUS = 2,
        Bus = 2,
        EXT1 = 3,
        External = 3
    }

    /// <summary>
    /// Edge of the external sweep trigger. Rising/Positive and Falling/Negative are aliases.
    /// </summary>
    public enum PsgRfSrcTriggerInPolarity
    {
        Rising = 0,
        Positive = 0,
        Falling = 1,
        Negative = 1
    }

    /// <summary>
    /// Sweep trigger source of the unused trigger class (no member is used).
    /// </summary>
    public enum PsgRfSrcSweepTriggerSources
    {
    }

    /// <summary>
    /// Point trigger source of the unused trigger class (no member is used).
    /// </summary>
    public enum PsgRfSrcPointTriggerSources
    {
    }
}
