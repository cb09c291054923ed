using System;
using System.Collections.Generic;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// A power meter channel. The value is the channel number that goes into the commands;
    /// Chan and Channel are two spellings of one channel.
    /// </summary>
    public enum PwrMtrChannel
    {
        Chan1 = 1,
        Channel1 = 1,
        Chan2 = 2,
        Channel2 = 2,
        Chan3 = 3,
        Channel3 = 3
    }

    /// <summary>
    /// The result of a zero or calibration.
    /// </summary>
    public enum PwrMtrChannelCal
    {
        Pass = 0,
        Fail = 1,
        Warning = 2,
        Else = 3
    }

    /// <summary>
    /// A sensor's calibration table set; the value is the CSET number.
    /// </summary>
    public enum PwrMtrCalTableSet
    {
        Edit = 1
    }

    /// <summary>
    /// A cal-factor table in the meter; the member name is sent as the table name.
    /// </summary>
    public enum PwrMtrCalTables
    {
        CUSTOM_0 = 0
    }

    /// <summary>
    /// The kind of power measurement. The value 0 (no named member) is plain power.
    /// </summary>
    public enum PwrMtrMeasurementType
    {
        Diff = 1,
        DiffRel = 2,
        Ratio = 3,
        RatioRel = 4,
        Rel = 5
    }

    /// <summary>
    /// The display resolution; the value is the number of significant digits.
    /// </summary>
    public enum PwrMtrDisplayResolution
    {
        ThreeSignificantDigits = 3
    }

    /// <summary>
    /// The sensors a measurement combines.
    /// </summary>
    public enum PwrMtrSensorList
    {
        A,
        B,
        AB,
        Ref,
        BA,
        Diff
    }

    /// <summary>
    /// A sensor power range; the value is the RANGe number.
    /// </summary>
    public enum PwrMtrSensorRange
    {
        Lower = 0,
        Upper = 1
    }

    /// <summary>
    /// A trigger source.
    /// </summary>
    public enum PwrMtrTriggerSource
    {
        Bus,
        Hold,
        Immediate
    }

    /// <summary>
    /// Which sensor frequency is set.
    /// </summary>
    public enum PwrMtrSensorFrequencyType
    {
        CW,
        Fixed,
        Reference
    }

    /// <summary>
    /// The power display units.
    /// </summary>
    public enum PwrMtrDisplayUnits
    {
        dBm,
        Watts
    }

    /// <summary>
    /// The auto averaging mode.
    /// </summary>
    public enum PwrMtrAutoAveraging
    {
        Off = 0,
        On = 1,
        Once = 2
    }

    /// <summary>
    /// The sensor linearity correction type.
    /// </summary>
    public enum PwrMtrSensorLinearity
    {
        AnalogType,
        DigitalType
    }

    /// <summary>
    /// A saved-state register; the value is the register number.
    /// </summary>
    public enum PwrMtrStateRegister
    {
    }

    /// <summary>
    /// A numeric display line; the value is its number.
    /// </summary>
    public enum PwrMtrNumericDisplay
    {
    }

    /// <summary>
    /// A channel measurement speed; the value is the speed number.
    /// </summary>
    public enum PwrMtrChannelSpeed
    {
    }

    /// <summary>
    /// Whether the operator is prompted. The value 0 (no named member) shows no prompt.
    /// </summary>
    public enum DisplayUserPrompt
    {
        Show = 1
    }

    /// <summary>
    /// One row of a power sensor's cal-factor file.
    /// </summary>
    public class CalFactorDataItem
    {
        public double Frequency { get; set; }
        public double CalFactor { get; set; }
        public string FrequencyUnits { get; set; } = "";
    }

    /// <summary>
    /// A power sensor measurement: its cal factors.
    /// </summary>
    public interface IPowerMeasurement
    {
        List<CalFactorDataItem> CalFactors { get; set; }
    }

    /// <summary>
    /// The power meter driver.
    /// </summary>
    public interface IPowerMeter : IDisposable
    {
        PwrMtrCalFactorSetup CalFactorSetup { get; }
        PwrMtrMeasurementAcquisition MeasurementAcquisition { get; }
        PwrMtrMeasurementSetup MeasurementSetup { get; }
        PwrMtrSensorSetup SensorSetup { get; }
        PwrMtrSimpleCommandSet SimpleCommandSet { get; }
        PwrMtrStatus Status { get; }
        PwrMtrSystem PwrMtrSystem { get; }
        PwrMtrTriggering Triggering { get; }
        double DeviceTimeOutmSec { get; set; }
        IDirectIO DirectIOCommands { get; }
        bool DisplayDriverDebugInfo { get; set; }
    }

    /// <summary>
    /// The meter's cal-factor tables.
    /// </summary>
    public abstract class PwrMtrCalFactorSetup
    {
        public abstract Errors RenameCalFactorTableName(String currentName, String newName);
        public abstract List<String> CatalogCalFactorTables();
        public abstract void StoreCFactorDataInPowerMeter(PwrMtrChannel channel, String cfTableName, List<CalFactorDataItem> calFactorData);
        public abstract void ClearTableCalFactors(String cfTablename);
    }

    /// <summary>
    /// Power readings.
    /// </summary>
    public abstract class PwrMtrMeasurementAcquisition
    {
        public abstract double FetchExpectedPower(PwrMtrChannel window);
        public abstract double MeasureExpectedPower(PwrMtrChannel window);
        public abstract double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement);
        public abstract double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue);
        public abstract double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution);
        public abstract double MeasureExpectedPower(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution, PwrMtrSensorList sensorList);
        public abstract double ReadExpectedPower(PwrMtrChannel window);
    }

    /// <summary>
    /// The CONFigure commands.
    /// </summary>
    public abstract class PwrMtrMeasurementSetup
    {
        public abstract void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement);
        public abstract void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, PwrMtrSensorList sensorMeasurement);
        public abstract void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue);
        public abstract void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution);
        public abstract void Configure(PwrMtrChannel window, PwrMtrMeasurementType measurement, double expectedValue, PwrMtrDisplayResolution resolution, PwrMtrSensorList sensorMeasurement);
    }

    /// <summary>
    /// Sensor detection and corrections.
    /// </summary>
    public abstract class PwrMtrSensorSetup
    {
        public abstract bool IsSensorConnected(PwrMtrChannel channel);
        public abstract bool IsSensorESeries(PwrMtrChannel channel);
        public abstract void SetAutoRangeState(PwrMtrChannel channel, OnOff state);
        public abstract void SetCalibrationFactor(PwrMtrChannel channel, double value);
        public abstract void SetCalibrationTableName(PwrMtrChannel channel, PwrMtrCalTableSet cset, String tableName);
        public abstract void SetCalibrationTableState(PwrMtrChannel channel, PwrMtrCalTableSet cset, OnOff state);
        public abstract void SetCorrectionLossState(PwrMtrChannel channel, OnOff state);
        public abstract void SetChannelOffsetCorrection(PwrMtrChannel channel, double correctionValue);
        public abstract void SetFrequencyHz(PwrMtrChannel channel, PwrMtrSensorFrequencyType type, double frequency);
        public abstract void SetLinearity(PwrMtrChannel channel, PwrMtrSensorLinearity type);
        public abstract void SetRange(PwrMtrChannel channel, PwrMtrSensorRange range);
    }

    /// <summary>
    /// Convenience commands: averaging, frequency, zero and calibration, range, trigger and tables.
    /// </summary>
    public abstract class PwrMtrSimpleCommandSet
    {
        public abstract void SetAveragingCount(PwrMtrChannel channel, int averagingCount);
        public abstract void SetExpectedFrequencyHz(PwrMtrChannel channel, PwrMtrSensorFrequencyType type, double frequency);
        public abstract void Reset();
        public abstract double ReadExpectedPower(PwrMtrChannel channel);
        public abstract PwrMtrChannelCal ZeroPowerMeter(PwrMtrChannel channel, DisplayUserPrompt displayUserPrompt);
        public abstract PwrMtrChannelCal CalibratePowerMeter(PwrMtrChannel channel, DisplayUserPrompt displayUserPrompt);
        public abstract void OPC();
        public abstract void ConfigureRange(PwrMtrChannel channel, PwrMtrDisplayUnits units, OnOff autoRangeEnabled, PwrMtrSensorRange range);
        public abstract void ConfigureTrigger(PwrMtrChannel channel, PwrMtrTriggerSource triggerSource, OnOff autoDelayEnabled);
        public abstract void ConfigureAveraging(PwrMtrChannel channel, OnOff avgEnabled, PwrMtrAutoAveraging autoFilterMode, OnOff AutoStepDetectionMode);
        public abstract void CreateSensorCalTable(PwrMtrCalTables tableName, double refCalFactor, double[,] calArray);
        public abstract void SelectSensorCalTable(PwrMtrChannel channel, PwrMtrCalTableSet cset, PwrMtrCalTables tableName);
        public abstract void ActivateCalTable(PwrMtrChannel channel, PwrMtrCalTableSet cset, OnOff Enabled);
    }

    /// <summary>
    /// The status registers.
    /// </summary>
    public abstract class PwrMtrStatus
    {
        public abstract void ClearStatus();
        public abstract int DeviceStatusRegister { get; }
        public abstract int StandardEventRegister { get; }
        public abstract int StatusByte { get; }
        public abstract int QuestionableRegister { get; }
        public abstract int OperationConditionRegister { get; }
        public abstract int StandardEventEnableRegister { set; }
        public abstract bool IsCalibrating(PwrMtrChannel channel);
    }

    /// <summary>
    /// Error queue, identity, self-test, operation complete and saved states.
    /// </summary>
    public abstract class PwrMtrSystem
    {
        public abstract void ClearSystemErrorQueue();
        public abstract string Identity { get; }
        public abstract string InstallOptions { get; }
        public abstract bool OperationComplete { get; set; }
        public abstract bool PerformGpibSelfTest();
        public abstract PwrMtrStateRegister RecallDeviceState { set; }
        public abstract void Reset();
        public abstract PwrMtrStateRegister StoreDeviceState { set; }
        public abstract string SystemErrorMessage { get; }
    }

    /// <summary>
    /// Triggering.
    /// </summary>
    public abstract class PwrMtrTriggering
    {
        public abstract PwrMtrChannel AbortWaitForTrigger { set; }
        public abstract void InitiateContinousState(PwrMtrChannel channel, OnOff state);
        public abstract void SetAllChannelsTrigger();
        public abstract void SetTriggerDelayState(PwrMtrChannel channel, OnOff state);
        public abstract void SetTriggerImmediate(PwrMtrChannel channel);
        public abstract void SetTriggerSource(PwrMtrChannel channel, PwrMtrTriggerSource trigger);
    }
}
