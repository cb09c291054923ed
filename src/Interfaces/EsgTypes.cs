using System;
using System.Collections.Generic;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The ESG RF source driver: its subsystems and its I/O settings.
    /// </summary>
    public interface IESGRfSource
    {
        double DeviceTimeOutmSec { get; set; }
        EsgRfSrcAmplitudeModulation AmplitudeModulation { get; }
        EsgRfSrcFrequencyModulation FrequenceModulation { get; }
        EsgRfSrcPhaseModulation PhaseModulation { get; }
        EsgRfSrcPulseModulation PulseModulation { get; }
        EsgRfSrcStepSweep StepSweep { get; }
        EsgRfSrcListSweep ListSweep { get; }
        EsgRfSrcSystem SourceSystem { get; }
        EsgRfSrcAttenuator Attenuator { get; }
        EsgRfSrcCustomArb CustomArb { get; }
        EsgRfSrcDualArb DualArb { get; }
        EsgRfSrcDigitalTrigger DigitalTrigger { get; }
        EsgRfSrcBaseBand BaseBand { get; }
        EsgRfSrcStatus Status { get; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// Amplitude modulation.
    /// </summary>
    public abstract class EsgRfSrcAmplitudeModulation
    {
        public abstract EsgRfSrcAMState AMOnOff { get; set; }
        public abstract EsgRfSrcAMSource AMSource { get; set; }
        public abstract EsgRfSrcAMType AMType { get; set; }
        public abstract double AMDepthLinearPercent { get; set; }
        public abstract double AMDepthExponentialDBm { get; set; }
        public abstract double AMRateHz { get; set; }
        public abstract EsgRfSrcAMMode AMMode { get; set; }
        public abstract int Configure(EsgRfSrcAMState AMState, EsgRfSrcAMSource AMSource, EsgRfSrcAMType AMType,
            EsgRfSrcAMMode AMMode, double AMFrequencyHz, double AMDepth);
    }

    /// <summary>
    /// Frequency modulation.
    /// </summary>
    public abstract class EsgRfSrcFrequencyModulation
    {
        public abstract EsgRfSrcFMState FMOnOff { get; set; }
        public abstract EsgRfSrcFMSource FMSource { get; set; }
        public abstract double FMRateHz { get; set; }
        public abstract double FMDeviationHz { get; set; }
        public abstract int Configure(EsgRfSrcFMState FMState, EsgRfSrcFMSource FMSource, double FMRateHz,
            double FMDeviationHz);
    }

    /// <summary>
    /// Phase modulation.
    /// </summary>
    public abstract class EsgRfSrcPhaseModulation
    {
        public abstract EsgRfSrcPMState PMOnOff { get; set; }
        public abstract EsgRfSrcPMSource PMSource { get; set; }
        public abstract EsgRfSrcPMSelectBW PMSelectBandwidth { get; set; }
        public abstract double PMRateHz { get; set; }
        public abstract double PMDeviationRad { get; set; }
        public abstract int Configure(EsgRfSrcPMState PMState, EsgRfSrcPMSource PMSource, EsgRfSrcPMSelectBW PMSelectBW,
            double PMRateHz, double PMDeviationRad);
    }

    /// <summary>
    /// Pulse modulation.
    /// </summary>
    public abstract class EsgRfSrcPulseModulation
    {
        public abstract EsgRfSrcPulseState PulseOnOff { get; set; }
        public abstract EsgRfSrcPulseSource PulseSource { get; set; }
        public abstract double PulseModPulseDelaySec { get; set; }
        public abstract EsgRfSrcPulseType PulseModType { get; set; }
        public abstract double PulseModPulseRateHz { get; set; }
        public abstract double PulseModPulseWidthSec { get; set; }
        public abstract double PulseModPulsePeriodSec { get; set; }
        public abstract int ConfigureFreeRunPulse(EsgRfSrcPulseState PulseState, double PulsePeriodSec,
            double PulseWidthSec, double PulseDelaySec);
    }

    /// <summary>
    /// Step sweep and its point and sweep triggers.
    /// </summary>
    public abstract class EsgRfSrcStepSweep
    {
        public abstract int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm,
            double EndPowerDBm, EsgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec,
            EsgRfSrcSweepDirection SweepDirection);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// List sweep, the sweep type and repeat, and the point and sweep triggers.
    /// </summary>
    public abstract class EsgRfSrcListSweep
    {
        public abstract int GetNumListSweepPoints { get; }
        public abstract EsgRfSrcTriggerSource GetPointTriggerSource { get; }
        public abstract EsgRfSrcTriggerSource GetSweepTriggerSource { get; }
        public abstract EsgRfSrcSweepType SelectSweepType { get; set; }
        public abstract EsgRfSrcSweepRepeat ListSweepRepeat { get; set; }
        public abstract int ConfigureListSweep(List<double> FreqListMHz, List<double> PowerListDBm,
            List<double> DwellTimeListSec, EsgRfSrcSweepRepeat SweepRepeat);
        public abstract Errors ConfigurePointTriggerFreeRun();
        public abstract Errors ConfigureSweepTriggerFreeRun();
        public abstract Errors ConfigurePointTriggerBus();
        public abstract Errors ConfigureSweepTriggerBus();
        public abstract int ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract int ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity);
        public abstract Errors ConfigurePointTriggerKey();
        public abstract Errors ConfigureSweepTriggerKey();
        public abstract int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec);
        public abstract int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec);
    }

    /// <summary>
    /// Source system: CW frequency and power, outputs, preset, errors, identity and self test.
    /// </summary>
    public abstract class EsgRfSrcSystem
    {
        public abstract bool OperationComplete { get; set; }
        public abstract string SystemErrorMessage { get; }
        public abstract void ClearSystemErrorQueue();
        public abstract Errors Preset();
        public abstract EsgRfSrcOnOff RFOnOff { get; set; }
        public abstract EsgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract EsgRfSrcOnOff IQOnOff { get; set; }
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
    public abstract class EsgRfSrcAttenuator
    {
        public abstract EsgRfSrcAttenHold AttenuatorHold { get; set; }
        public abstract EsgRfSrcAttenBypass AttenuatorBypass { get; set; }
        public abstract int AttenuatorLevel { get; set; }
        public abstract double AlcLevel { get; set; }
        public abstract EsgRfSrcAlcState AlcMode { get; set; }
    }

    /// <summary>
    /// Real-time custom digital modulation and its filters.
    /// </summary>
    public abstract class EsgRfSrcCustomArb
    {
        public abstract EsgRfSrcOnOff ModulationOnOff { get; set; }
        public abstract EsgRfSrcOnOff RFOnOff { get; set; }
        public abstract EsgRfSrcOnOff DigModulationOnOff { get; set; }
        public abstract EsgRfSrcCustDigMid CustomDigModState { get; set; }
        public abstract EsgRfSrcDigModType CustumDigModType { get; set; }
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
    public abstract class EsgRfSrcDualArb
    {
        public abstract double ArbModulatorAttenuatorDB { get; set; }
        public abstract double ArbRunTimeScalingPercent { get; set; }
        public abstract double ArbSampleClockMHz { get; set; }
        public abstract double BaseBandFreqOffsetMHz { get; set; }
        public abstract EsgRfSrcArbState DualArbState { get; set; }
        public abstract void LoadArbWaveform(string WaveformName);
    }

    /// <summary>
    /// ARB trigger.
    /// </summary>
    public abstract class EsgRfSrcDigitalTrigger
    {
        public abstract double ArbExternalTriggerDelaySec { get; set; }
        public abstract EsgRfSrcOnOff ArbExternalTriggerDelayState { get; set; }
        public abstract EsgRfSrcArbExtTrigPolarity ArbExternalTriggerPolarity { get; set; }
        public abstract EsgRfSrcArbExtTrigSource ArbExternalTriggerSource { get; set; }
        public abstract EsgRfSrcArbTrigSource ArbTriggerSource { get; set; }
        public abstract int ConfigureContinuousTrigger(EsgRfSrcContinuousTriggerType ContinuousTriggerType);
        public abstract int ConfigureGatedTrigger(EsgRfSrcGatedTriggerType GatedTriggerType);
        public abstract int ConfigureSingleTrigger(EsgRfSrcSingleTriggerType SingleTriggerType);
    }

    /// <summary>
    /// I/Q adjustments, paths and calibration.
    /// </summary>
    public abstract class EsgRfSrcBaseBand
    {
        public abstract double IOffsetAdjustmentPercent { get; set; }
        public abstract EsgRfSrcIqAdjustments IQAdjustments { get; set; }
        public abstract EsgRfSrcIqPath IQCorrectionOptimizedPath { get; set; }
        public abstract EsgRfSrcOnOff IQModulationOnOff { get; set; }
        public abstract EsgRfSrcIqSource IQSignalSource { get; set; }
        public abstract double QOffsetAdjustmentPercent { get; set; }
        public abstract double IQGainBalanceAdjustmentDB { get; set; }
        public abstract double QuadratureAngleAdjustmentDeg { get; set; }
        public abstract double IQSkewAdjustmentPSec { get; set; }
        public abstract double IqDelayAdjustmentPSec { get; set; }
        public abstract double ExtIOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtQOffsetAdjustmentMVolt { get; set; }
        public abstract double ExtInputQuadratureAngleAdjust { get; set; }
        public abstract EsgRfSrcIqOffsetRange CommonModeIQOffsetRange { get; set; }
        public abstract double CommonModeIQOffsetVolts { get; set; }
        public abstract double DifferentialModeIOffsetMVolt { get; set; }
        public abstract double DifferentialModeQOffsetMVolt { get; set; }
        public abstract EsgRfSrcPhasePolarity InternalPhasePolarity { get; set; }
        public abstract EsgRfSrcOnOff BurstEnvelopeState { get; set; }
        public abstract EsgRfSrcIqCalType ExecuteIQCal { set; }
        public abstract int ConfigureUserIQCalibrationMHz(double StartFreq, double EndFreq);
    }

    /// <summary>
    /// Status registers.
    /// </summary>
    public abstract class EsgRfSrcStatus
    {
        public abstract void ClearStatus();
    }

    /// <summary>
    /// Trigger settings (no driver class exposes an implementation).
    /// </summary>
    public abstract class EsgRfSrcTrigger
    {
        public abstract EsgRfSrcSweepTriggerSources SweepTriggerSource { get; set; }
        public abstract EsgRfSrcPointTriggerSources PointTriggerSource { get; set; }
        public abstract double ExternalTriggerSlope { get; set; }
        public abstract double TriggerTimer { get; set; }
    }

    /// <summary>
    /// An on/off state. The pieces spell it four ways; the spellings of one state are aliases, and
    /// NONE and Error (neither on nor off) are aliases too.
    /// </summary>
    public enum EsgRfSrcOnOff
    {
        RFOnOff_Off = 0,
        ESGRFSRC_OFF = 0,
        OFF = 0,
        Off = 0,
        RFOnOff_On = 1,
        ESGRFSRC_ON = 1,
        ON = 1,
        On = 1,
        NONE = 2,
        Error = 2
    }

    /// <summary>
    /// External trigger input edge; any value other than the falling edge selects the rising edge.
    /// </summary>
    public enum EsgRfSrcTriggerInPolarity
    {
        RISING_EDGE = 0,
        FALLING_EDGE = 1,
        ESG_RFSRC_FallingEdge = 1
    }

    /// <summary>
    /// AM state.
    /// </summary>
    public enum EsgRfSrcAMState
    {
        AM_OFF,
        AM_ON
    }

    /// <summary>
    /// AM source.
    /// </summary>
    public enum EsgRfSrcAMSource
    {
        AMS_INT,
        AMS_EXT
    }

    /// <summary>
    /// AM type: linear or exponential.
    /// </summary>
    public enum EsgRfSrcAMType
    {
        AMT_LIN,
        AMT_EXP
    }

    /// <summary>
    /// AM mode: normal or deep.
    /// </summary>
    public enum EsgRfSrcAMMode
    {
        AMM_NORM,
        AMM_DEEP
    }

    /// <summary>
    /// FM state.
    /// </summary>
    public enum EsgRfSrcFMState
    {
        ESG_RF_FM_OFF,
        ESG_RF_FM_ON,
        ESG_RF_FM_NONE
    }

    /// <summary>
    /// FM source.
    /// </summary>
    public enum EsgRfSrcFMSource
    {
        ESG_RF_FM_SOURCE_INT,
        ESG_RF_FM_SOURCE_EXT,
        ESG_RF_FM_NONE
    }

    /// <summary>
    /// PM state.
    /// </summary>
    public enum EsgRfSrcPMState
    {
        Off,
        On,
        Error
    }

    /// <summary>
    /// PM source.
    /// </summary>
    public enum EsgRfSrcPMSource
    {
        Internal,
        External,
        Error
    }

    /// <summary>
    /// PM bandwidth.
    /// </summary>
    public enum EsgRfSrcPMSelectBW
    {
        Normal,
        High,
        Error
    }

    /// <summary>
    /// Pulse modulation state.
    /// </summary>
    public enum EsgRfSrcPulseState
    {
        Off,
        On,
        Error
    }

    /// <summary>
    /// Pulse modulation source.
    /// </summary>
    public enum EsgRfSrcPulseSource
    {
        Internal,
        External,
        Error
    }

    /// <summary>
    /// Internal pulse type: free run, square, triggered or gated.
    /// </summary>
    public enum EsgRfSrcPulseType
    {
        FRUN,
        SQU,
        TRIG,
        GATE,
        ERROR
    }

    /// <summary>
    /// Attenuator hold (the inverse of automatic attenuation).
    /// </summary>
    public enum EsgRfSrcAttenHold
    {
        ESG_RF_ATTEN_HOLD_OFF,
        ESG_RF_ATTEN_HOLD_ON,
        ESG_RF_ATTEN_NONE
    }

    /// <summary>
    /// Attenuator bypass.
    /// </summary>
    public enum EsgRfSrcAttenBypass
    {
        ESG_RF_ATTEN_BYPASS_OFF,
        ESG_RF_ATTEN_BYPASS_ON,
        ESG_RF_ATTEN_BYPASS_NONE
    }

    /// <summary>
    /// ALC state.
    /// </summary>
    public enum EsgRfSrcAlcState
    {
        ESG_RF_ALC_MODE_OFF,
        ESG_RF_ALC_MODE_ON,
        ESG_RF_ALC_MODE_NONE
    }

    /// <summary>
    /// Dual ARB playback state.
    /// </summary>
    public enum EsgRfSrcArbState
    {
        ESG_RF_DUAL_ARB_OFF,
        ESG_RF_DUAL_ARB_ON,
        ESG_RF_DUAL_NONE
    }

    /// <summary>
    /// I/Q adjustments state; an unrecognised reply reads as -1, which has no name.
    /// </summary>
    public enum EsgRfSrcIqAdjustments
    {
        IQA_OFF = 0,
        IQA_ON = 1
    }

    /// <summary>
    /// Path the I/Q calibration factors apply to; 0 (RF) is the fallback.
    /// </summary>
    public enum EsgRfSrcIqPath
    {
        IQPath_RF = 0,
        IQPath_Ext = 1
    }

    /// <summary>
    /// Signal source of the I/Q modulator.
    /// </summary>
    public enum EsgRfSrcIqSource
    {
        IQInt,
        IQExt,
        IQSum
    }

    /// <summary>
    /// Range of the external common-mode I/Q offset.
    /// </summary>
    public enum EsgRfSrcIqOffsetRange
    {
        ESGRFSRC_IQ_OFFSET_COARSE,
        ESGRFSRC_IQ_OFFSET_FINE
    }

    /// <summary>
    /// Internal I/Q phase polarity.
    /// </summary>
    public enum EsgRfSrcPhasePolarity
    {
        ESGRFSRC_PHASE_POLARITY_NORMAL,
        ESGRFSRC_PHASE_POLARITY_INVERTED
    }

    /// <summary>
    /// Type of I/Q calibration to run.
    /// </summary>
    public enum EsgRfSrcIqCalType
    {
        ESGRFSRC_IQ_CAL_DC,
        ESGRFSRC_IQ_CAL_USER,
        ESGRFSRC_IQ_CAL_FULL
    }

    /// <summary>
    /// Custom digital modulation setup (standard).
    /// </summary>
    public enum EsgRfSrcCustDigMid
    {
        ESGRFSRC_CUST_DIG_MID_DEFAULT,
        ESGRFSRC_CUST_DIG_MID_APCO25_4FSK,
        ESGRFSRC_CUST_DIG_MID_APCO25_QPSK,
        ESGRFSRC_CUST_DIG_MID_BLUETOOTH,
        ESGRFSRC_CUST_DIG_MID_CDPD,
        ESGRFSRC_CUST_DIG_MID_DECT,
        ESGRFSRC_CUST_DIG_MID_EDGE,
        ESGRFSRC_CUST_DIG_MID_GSM,
        ESGRFSRC_CUST_DIG_MID_NADC,
        ESGRFSRC_CUST_DIG_MID_PDC,
        ESGRFSRC_CUST_DIG_MID_PHS,
        ESGRFSRC_CUST_DIG_MID_PWT,
        ESGRFSRC_CUST_DIG_MID_TETRA
    }

    /// <summary>
    /// Custom digital modulation type.
    /// </summary>
    public enum EsgRfSrcDigModType
    {
        NONE,
        BPSK,
        C4FM,
        D8PSK,
        EDGE,
        FSK2,
        FSK4,
        FSK8,
        FSK16,
        GRAYQPSK,
        IS950QPSK,
        IS95QPSK,
        MSK,
        OQPSK,
        P4DQPSK,
        PSK8,
        PSK16,
        QAM4,
        QAM16,
        QAM32,
        QAM64,
        QAM128,
        QAM256,
        QPSK
    }

    /// <summary>
    /// ARB external trigger polarity.
    /// </summary>
    public enum EsgRfSrcArbExtTrigPolarity
    {
        POS,
        NEG
    }

    /// <summary>
    /// ARB external trigger input.
    /// </summary>
    public enum EsgRfSrcArbExtTrigSource
    {
        EPT1,
        EPT2
    }

    /// <summary>
    /// ARB trigger source.
    /// </summary>
    public enum EsgRfSrcArbTrigSource
    {
        NONE,
        KEY,
        BUS,
        EXTERNAL
    }

    /// <summary>
    /// Sub-type of the continuous ARB trigger.
    /// </summary>
    public enum EsgRfSrcContinuousTriggerType
    {
        NONE,
        CONTPARAM_FREE,
        CONTPARAM_RESET,
        CONTPARAM_TRIGGERED
    }

    /// <summary>
    /// Level of the gated ARB trigger; any value other than high selects low.
    /// </summary>
    public enum EsgRfSrcGatedTriggerType
    {
        GATEDPARAM_HIGH = 1
    }

    /// <summary>
    /// Sub-type of the single ARB trigger.
    /// </summary>
    public enum EsgRfSrcSingleTriggerType
    {
        NONE,
        SINGPARAM_BUFFERED,
        SINGPARAM_RESET,
        SINGPARAM_NORETRIGGER
    }

    /// <summary>
    /// Sweep repeat: single or continuous.
    /// </summary>
    public enum EsgRfSrcSweepRepeat
    {
        SINGLE,
        CONTINUOUS,
        INVALID
    }

    /// <summary>
    /// Sweep direction.
    /// </summary>
    public enum EsgRfSrcSweepDirection
    {
        FORWARD,
        REVERSE
    }

    /// <summary>
    /// Sweep type: list or step.
    /// </summary>
    public enum EsgRfSrcSweepType
    {
        LIST,
        STEP,
        INVALID
    }

    /// <summary>
    /// Point or sweep trigger source as read back.
    /// </summary>
    public enum EsgRfSrcTriggerSource
    {
        FREERUN,
        FP_KEY,
        BUS,
        EXTERNAL,
        INVALID
    }

    /// <summary>
    /// Sweep trigger source of EsgRfSrcTrigger (the code names no member).
    /// </summary>
    public enum EsgRfSrcSweepTriggerSources
    {
    }

    /// <summary>
    /// Point trigger source of EsgRfSrcTrigger (the code names no member).
    /// </summary>
    public enum EsgRfSrcPointTriggerSources
    {
    }
}
