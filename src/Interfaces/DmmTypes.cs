using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// AC current measurement of a DMM.
    /// </summary>
    public abstract class DMMAcCurrent
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMAcCurrentRange range);
        public abstract void Configure(DMMAcCurrentRange range, double resolution);
        public abstract void SetBandwidthFilter(DMMBandwidthFilter filter);
    }

    /// <summary>
    /// AC voltage measurement of a DMM.
    /// </summary>
    public abstract class DMMAcVoltage
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMAcVoltageRange range);
        public abstract void Configure(DMMAcVoltageRange range, double resolution);
        public abstract void SetBandwidthFilter(DMMBandwidthFilter filter);
    }

    /// <summary>
    /// The AC current and AC voltage functions of a DMM.
    /// </summary>
    public abstract class DMMAc
    {
        public abstract DMMAcCurrent Current { get; }
        public abstract DMMAcVoltage Voltage { get; }
    }

    /// <summary>
    /// DC current measurement of a DMM.
    /// </summary>
    public abstract class DMMDcCurrent
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMDcCurrentRange range);
        public abstract void Configure(DMMDcCurrentRange range, double resolution);
        public abstract double PowerLineCycles { get; set; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
    }

    /// <summary>
    /// DC voltage measurement of a DMM.
    /// </summary>
    public abstract class DMMDcVoltage
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMDcVoltageRange range);
        public abstract void Configure(DMMDcVoltageRange range, double resolution);
        public abstract double PowerLineCycles { get; set; }
        public abstract OnOff FixedImpedance { get; set; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
    }

    /// <summary>
    /// The DC current and DC voltage functions of a DMM.
    /// </summary>
    public abstract class DMMDc
    {
        public abstract DMMDcCurrent Current { get; }
        public abstract DMMDcVoltage Voltage { get; }
    }

    /// <summary>
    /// Four-wire resistance measurement of a DMM.
    /// </summary>
    public abstract class DMMFourWireResistance
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMResistanceRange range);
        public abstract void Configure(DMMResistanceRange range, double resolution);
    }

    /// <summary>
    /// Reads and fetches a DMM's readings.
    /// </summary>
    public abstract class DMMMeasurementAcquisition
    {
        public abstract void ReadMeasuredValue(ref string result);
        public abstract void ReadMeasuredValue(ref string[] resultArray);
        public abstract void ReadMeasuredValue(ref double result);
        public abstract void ReadMeasuredValue(ref double[] resultArray);
        public abstract void FetchMeasuredValue(ref double result);
        public abstract void FetchMeasuredValue(ref double[] resultArray);
        public abstract void FetchMeasuredValue(ref string result);
        public abstract void FetchMeasuredValue(ref string[] resultArray);
    }

    /// <summary>
    /// The two-wire and four-wire resistance functions of a DMM.
    /// </summary>
    public abstract class DMMResistance
    {
        public abstract DMMTwoWireResistance TwoWire { get; }
        public abstract DMMFourWireResistance FourWire { get; }
    }

    /// <summary>
    /// The status registers of a DMM.
    /// </summary>
    public abstract class DMMStatus
    {
        public abstract void ClearStatus();
        public abstract string StandardEventRegister { get; }
        public abstract int StandardEventEnableRegister { get; set; }
        public abstract int StatusByteEnableRegister { get; set; }
        public abstract string StatusByte { get; }
        public abstract bool IsErrorDetected();
    }

    /// <summary>
    /// The system functions of a 34401A.
    /// </summary>
    public abstract class DMMSystem34401A
    {
        public abstract string SystemErrorMessage { get; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
        public abstract void ClearSystemErrorQueue();
        public abstract void Preset();
        public abstract bool OperationComplete { get; set; }
        public abstract string Identity { get; }
        public abstract DMMBeepControl Beep { get; set; }
        public abstract void WriteDevice(string cmd);
        public abstract bool VerifyCommands { get; set; }
        public abstract string FunctionalState { get; }
        public abstract int TotalInternalReadings { get; }
        public abstract string TerminalState { get; }
    }

    /// <summary>
    /// The system functions of a 34410A.
    /// </summary>
    public abstract class DMMSystem34410A
    {
        public abstract string SystemErrorMessage { get; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
        public abstract void ClearSystemErrorQueue();
        public abstract void Preset();
        public abstract bool OperationComplete { get; set; }
        public abstract string Identity { get; }
        public abstract DMMBeepControl Beep { get; set; }
        public abstract void WriteDevice(string cmd);
        public abstract bool VerifyCommands { get; set; }
        public abstract string FunctionalState { get; }
        public abstract DMMCompatibility SystemCompatibility { get; set; }
    }

    /// <summary>
    /// The system functions of a DMM.
    /// </summary>
    public abstract class DMMSystem
    {
        public abstract string SystemErrorMessage { get; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
        public abstract void ClearSystemErrorQueue();
        public abstract void Preset();
        public abstract bool OperationComplete { get; set; }
        public abstract string Identity { get; }
        public abstract DMMBeepControl Beep { get; set; }
        public abstract void WriteDevice(string cmd);
        public abstract bool VerifyCommands { get; set; }
        public abstract string FunctionalState { get; }
    }

    /// <summary>
    /// The trigger and sample functions of a 34410A.
    /// </summary>
    public abstract class DMMTriggering34410A
    {
        public abstract OnOff AutoDelay { get; set; }
        public abstract void Initiate();
        public abstract double DelaySec { get; set; }
        public abstract DMMTriggerSource Source { get; set; }
        public abstract int SampleCount { get; set; }
        public abstract DMMSampleSource SampleSource { get; set; }
        public abstract DMMSampleSlope SampleSlope { get; set; }
        public abstract double SampleTimerSec { get; set; }
    }

    /// <summary>
    /// The trigger functions of a DMM.
    /// </summary>
    public abstract class DMMTriggering
    {
        public abstract OnOff AutoDelay { get; set; }
        public abstract void Initiate();
        public abstract double DelaySec { get; set; }
        public abstract DMMTriggerSource Source { get; set; }
        public abstract int SampleCount { get; set; }
    }

    /// <summary>
    /// Two-wire resistance measurement of a DMM.
    /// </summary>
    public abstract class DMMTwoWireResistance
    {
        public abstract DMMAutoRange AutoRange { get; set; }
        public abstract void Configure();
        public abstract void Configure(DMMResistanceRange range);
        public abstract void Configure(DMMResistanceRange range, double resolution);
        public abstract double PowerLineCycles { get; set; }
        public abstract DMMAutoZeroMode AutoZeroState { get; set; }
    }

    /// <summary>
    /// Automatic ranging. ON/Enabled and OFF/Disabled are the two libraries' spellings of one
    /// state.
    /// </summary>
    public enum DMMAutoRange
    {
        OFF = 0,
        Disabled = 0,
        ON = 1,
        Enabled = 1
    }

    /// <summary>
    /// Auto-zero mode.
    /// </summary>
    public enum DMMAutoZeroMode
    {
        OFF = 0,
        Off = 0,
        ON = 1,
        On = 1,
        ONCE = 2,
        Once = 2
    }

    /// <summary>
    /// Beeper state.
    /// </summary>
    public enum DMMBeepControl
    {
        OFF = 0,
        Off = 0,
        ON = 1,
        On = 1
    }

    /// <summary>
    /// Trigger source.
    /// </summary>
    public enum DMMTriggerSource
    {
        BUS = 0,
        Bus = 0,
        EXTERNAL = 1,
        External = 1,
        IMMEDIATE = 2,
        Immediate = 2
    }

    /// <summary>
    /// AC bandwidth filter.
    /// </summary>
    public enum DMMBandwidthFilter
    {
        BandWidth3Hz = 3,
        Filter_3Hz = 3,
        BandWidth20Hz = 20,
        Filter_20Hz = 20,
        BandWidth200Hz = 200,
        Filter_200Hz = 200
    }

    /// <summary>
    /// AC current range.
    /// </summary>
    public enum DMMAcCurrentRange
    {
        MAX,
        MaxRange = MAX,
        MIN,
        MinRange = MIN,
        Range1A,
        Range_1A = Range1A,
        Range3A,
        Range_3A = Range3A,
        Range_100mA,
        Range_10mA,
        Range_1mA,
        Range_100uA
    }

    /// <summary>
    /// AC voltage range.
    /// </summary>
    public enum DMMAcVoltageRange
    {
        MaxRange,
        MinRange,
        Range3dot3V,
        Range750V,
        Range_1000V,
        Range_100V,
        Range_10V,
        Range_1V,
        Range_100mV
    }

    /// <summary>
    /// DC current range.
    /// </summary>
    public enum DMMDcCurrentRange
    {
        MAX,
        MaxRange = MAX,
        MIN,
        MinRange = MIN,
        Range3A,
        Range_3A = Range3A,
        Range1A,
        Range_1A = Range1A,
        Range100mA,
        Range_100mA = Range100mA,
        Range10mA,
        Range_10mA = Range10mA,
        Range_1mA,
        Range_100uA
    }

    /// <summary>
    /// DC voltage range.
    /// </summary>
    public enum DMMDcVoltageRange
    {
        MAX,
        MaxRange = MAX,
        MIN,
        MinRange = MIN,
        Range1000V,
        Range_1000V = Range1000V,
        Range100V,
        Range_100V = Range100V,
        Range10V,
        Range_10V = Range10V,
        Range1V,
        Range_1V = Range1V,
        Range100mV,
        Range_100mV = Range100mV
    }

    /// <summary>
    /// Resistance range.
    /// </summary>
    public enum DMMResistanceRange
    {
        MAX,
        MaxRange = MAX,
        MIN,
        MinRange = MIN,
        Range100Ohms,
        Range_100Ohms = Range100Ohms,
        Range1kOhms,
        Range_1kOhms = Range1kOhms,
        Range10kOhms,
        Range_10kOhms = Range10kOhms,
        Range100kOhms,
        Range_100kOhms = Range100kOhms,
        Range1MOhms,
        Range_1MOhms = Range1MOhms,
        Range10MOhms,
        Range_10MOhms = Range10MOhms,
        Range100MOhms,
        Range_100MOhms = Range100MOhms,
        Range_1GOhms
    }

    /// <summary>
    /// 34410A sample source.
    /// </summary>
    public enum DMMSampleSource
    {
        IMMediate,
        TIMer
    }

    /// <summary>
    /// 34410A voltmeter-complete output slope.
    /// </summary>
    public enum DMMSampleSlope
    {
        POSitive,
        NEGative
    }

    /// <summary>
    /// 34410A language (compatibility) setting.
    /// </summary>
    public enum DMMCompatibility
    {
        Language34401A,
        Language34410A,
        Language34411A
    }

    /// <summary>
    /// Status byte bits, in bit order 0..15.
    /// </summary>
    public enum DMMStatusByteRegister
    {
        NotUsed0,
        NotUsed1,
        ErrorQueue,
        QuestionableData,
        MessageAvailable,
        StandardEvent,
        RequestService,
        StandardOperation,
        NotUsed8,
        NotUsed9,
        NotUsed10,
        NotUsed11,
        NotUsed12,
        NotUsed13,
        NotUsed14,
        NotUsed15
    }

    /// <summary>
    /// Standard event register bits, in bit order 0..15.
    /// </summary>
    public enum DMMStandardEventRegister
    {
        OperationComplete,
        NotUsed1,
        QueryError,
        DeviceError,
        ExecutionError,
        CommandError,
        NotUsed6,
        PowerOn,
        NotUsed8,
        NotUsed9,
        NotUsed10,
        NotUsed11,
        NotUsed12,
        NotUsed13,
        NotUsed14,
        NotUsed15
    }

    /// <summary>
    /// A DMM driver: its subsystems and its I/O session.
    /// </summary>
    public interface IDMM
    {
        double DeviceTimeOutmSec { get; set; }
        DMMTriggering Triggering { get; }
        DMMSystem DmmSystem { get; }
        DMMMeasurementAcquisition MeasurementAcquisition { get; }
        DMMAc AC { get; }
        DMMDc DC { get; }
        DMMResistance Resistance { get; }
        DMMStatus Status { get; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// A 34401A driver.
    /// </summary>
    public interface IDMM34401A : IDMM
    {
        DMMSystem34401A System34401A { get; }
    }

    /// <summary>
    /// A 34410A driver.
    /// </summary>
    public interface IDMM34410A : IDMM
    {
        DMMSystem34410A System34410A { get; }
        DMMTriggering34410A Triggering34410A { get; }
    }
}
