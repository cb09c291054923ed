using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The source that triggers the function generator.
    /// </summary>
    public enum StdFuncGenTrigger
    {
        Immediate,
        Bus,
        External
    }

    /// <summary>
    /// The output function (waveform) of the function generator.
    /// </summary>
    public enum StdFuncGenWaveFormType
    {
        DC,
        Noise,
        Pulse,
        Ramp,
        Square,
        Sine,
        User
    }

    /// <summary>
    /// The unit an output voltage is given in.
    /// </summary>
    public enum StdFuncGenUnitSI
    {
        VDC,
        VPP
    }

    /// <summary>
    /// AM modulation settings.
    /// </summary>
    public abstract class StdFuncGenAMModulation
    {
        public abstract OnOff AMModulationState { get; set; }

        public abstract double AMModulationDepth { get; set; }

        public abstract double AMModulationFrequencykHz { get; set; }
    }

    /// <summary>
    /// Burst modulation settings.
    /// </summary>
    public abstract class StdFuncGenBurstModulation
    {
        public abstract OnOff BurstModulationState { get; set; }

        public abstract double BurstModulationNCycle { get; set; }
    }

    /// <summary>
    /// The AM and burst modulation subsystems.
    /// </summary>
    public abstract class StdFuncGenModulation
    {
        public abstract StdFuncGenAMModulation AMModulation { get; }

        public abstract StdFuncGenBurstModulation BurstModulation { get; }
    }

    /// <summary>
    /// Output amplitude and offset.
    /// </summary>
    public abstract class StdFuncGenAmplitudeOutput
    {
        public abstract double OutputVoltageOffset { get; set; }

        public abstract double OutputVoltage { get; set; }

        public abstract void SetOutputVoltage(double volt, StdFuncGenUnitSI unit);
    }

    /// <summary>
    /// Output amplitude and offset of the 33220A, with the output on/off state.
    /// </summary>
    public abstract class StdFuncGenAmplitudeOutput33220A
    {
        public abstract double OutputVoltageOffset { get; set; }

        public abstract double OutputVoltage { get; set; }

        public abstract void SetOutputVoltage(double volt, StdFuncGenUnitSI unit);

        public abstract OnOff OutputState { get; set; }
    }

    /// <summary>
    /// Output frequency.
    /// </summary>
    public abstract class StdFuncGenFrequencyOutput
    {
        public abstract double FrequencyOutputHz { get; set; }
    }

    /// <summary>
    /// Output waveform.
    /// </summary>
    public abstract class StdFuncGenWaveForms
    {
        public abstract StdFuncGenWaveFormType WaveFormType { get; set; }
    }

    /// <summary>
    /// The frequency and amplitude subsystems of the output.
    /// </summary>
    public abstract class StdFuncGenOutput
    {
        public abstract StdFuncGenFrequencyOutput Frequency { get; }

        public abstract StdFuncGenAmplitudeOutput Amplitude { get; }
    }

    /// <summary>
    /// The frequency and amplitude subsystems of the 33220A output.
    /// </summary>
    public abstract class StdFuncGenOutput33220A
    {
        public abstract StdFuncGenFrequencyOutput Frequency { get; }

        public abstract StdFuncGenAmplitudeOutput33220A Amplitude33220A { get; }
    }

    /// <summary>
    /// Identity, reset and the error queue.
    /// </summary>
    public abstract class StdFuncGenSystem
    {
        public abstract void ClearSystemErrorQueue();

        public abstract string SystemErrorMessage { get; }

        public abstract void Reset();

        public abstract string Identity { get; }
    }

    /// <summary>
    /// Status registers.
    /// </summary>
    public abstract class StdFuncGenStatus
    {
        public abstract int StandardEventRegister { get; }
    }

    /// <summary>
    /// Trigger source and bus trigger.
    /// </summary>
    public abstract class StdFuncGenTriggering
    {
        public abstract StdFuncGenTrigger TriggeringSource { get; set; }

        public abstract void SetTriggerBus();
    }

    /// <summary>
    /// A function generator with the default output subsystem.
    /// </summary>
    public interface IFunctionGenerator
    {
        double DeviceTimeOutmSec { get; set; }

        StdFuncGenModulation Modulation { get; }

        StdFuncGenTriggering Triggering { get; }

        StdFuncGenWaveForms WaveForms { get; }

        StdFuncGenOutput Output { get; }

        StdFuncGenSystem StdFuncGenSystem { get; }

        StdFuncGenStatus Status { get; }

        IDirectIO DirectIOCommands { get; }

        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// A 33220A function generator, whose output subsystem also switches the output on and off.
    /// </summary>
    public interface IFunctionGenerator33220A
    {
        double DeviceTimeOutmSec { get; set; }

        StdFuncGenModulation Modulation { get; }

        StdFuncGenTriggering Triggering { get; }

        StdFuncGenWaveForms WaveForms { get; }

        StdFuncGenOutput33220A Output33220A { get; }

        StdFuncGenSystem StdFuncGenSystem { get; }

        StdFuncGenStatus Status { get; }

        IDirectIO DirectIOCommands { get; }

        bool DisplayDriverDebugInfo { get; set; }
    }
}
