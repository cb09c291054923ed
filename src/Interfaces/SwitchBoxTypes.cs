using System;
using System.Collections.Generic;

namespace Agilent.Etms.Drivers.Interfaces
{
    // ---- Standard switch box (HP 3488A, or 3499 in HP3488 or SCPI mode) ----

    /// <summary>
    /// The command set the standard switch box is running.
    /// </summary>
    public enum StdSwBoxSystemMode
    {
        HP3488,
        SCPI,
        Unrecognized
    }

    /// <summary>
    /// The card types the standard switch box driver checks a slot for.
    /// </summary>
    public enum StdSwBoxCardType
    {
        VHF,
        BreadBoard,
        Microwave,
        Matrix4x4,
        Matrix4x8,
        MUX40Ch
    }

    /// <summary>
    /// A slot of the standard switch box. The value is the slot digit of a channel address.
    /// </summary>
    public enum StdSwBoxCardPosition
    {
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5
    }

    /// <summary>
    /// The state of a switch.
    /// </summary>
    public enum StdSwBoxOpenClose
    {
        Open,
        Close
    }

    /// <summary>
    /// A relay of the microwave (GP relay) card. The value is the last digit of the address.
    /// </summary>
    public enum StdSwBoxMicrowaveSwitches
    {
        Switch0 = 0,
        Switch1 = 1,
        Switch2 = 2,
        Switch3 = 3,
        Switch4 = 4,
        Switch5 = 5,
        Switch6 = 6,
        Switch7 = 7,
        Switch8 = 8,
        Switch9 = 9
    }

    /// <summary>
    /// A crosspoint port of the 4x4 matrix card.
    /// </summary>
    public enum StdSwBoxMUXSwitch4x4
    {
        Port0 = 0,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3
    }

    /// <summary>
    /// A crosspoint port of the 4x8 matrix card.
    /// </summary>
    public enum StdSwBoxMUXSwitch4x8
    {
        Port0 = 0,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3,
        Port4 = 4,
        Port5 = 5,
        Port6 = 6,
        Port7 = 7
    }

    /// <summary>
    /// A multiplexer of the VHF card. The value is the middle digit of the address.
    /// </summary>
    public enum StdSwBoxVHFSwitch
    {
        Switch0 = 0,
        Switch1 = 1
    }

    /// <summary>
    /// A channel of a VHF card multiplexer. The value is the last digit of the address.
    /// </summary>
    public enum StdSwBoxVHFPorts
    {
        Port0 = 0,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3
    }

    /// <summary>
    /// What ResetState resets. Reset1 to Reset5 are card slots and send their number.
    /// </summary>
    public enum StdSwBoxReset
    {
        Reset1 = 1,
        Reset2 = 2,
        Reset3 = 3,
        Reset4 = 4,
        Reset5 = 5,
        AllResets = 6,
        AllWithPowerOn = 7
    }

    /// <summary>
    /// The wire mode of a 40-channel multiplexer module.
    /// </summary>
    public enum StdSwBoxMUXMode
    {
        OneWireMode,
        TwoWireMode,
        DualTwoWireMode,
        FourWireMode
    }

    /// <summary>
    /// Register of the 44475 breadboard card.
    /// </summary>
    public abstract class StdSwBoxBreadBoardState
    {
        public abstract int GetBreadBoardState(StdSwBoxCardPosition CardPosition);

        public abstract void SetBreadBoardState(StdSwBoxCardPosition CardPosition, int value);
    }

    /// <summary>
    /// Switches of the microwave (GP relay) card.
    /// </summary>
    public abstract class StdSwBoxMicrowaveCard
    {
        public abstract StdSwBoxOpenClose GetMicrowaveCardState(StdSwBoxCardPosition CardPosition, StdSwBoxMicrowaveSwitches MicrowaveSwitch);

        public abstract void SetMicrowaveCardState(StdSwBoxCardPosition CardPosition, StdSwBoxMicrowaveSwitches MicrowaveSwitch, StdSwBoxOpenClose OpenClose);
    }

    /// <summary>
    /// Crosspoints of the 4x4 matrix card.
    /// </summary>
    public abstract class StdSwBoxMUXModule4x4
    {
        public abstract StdSwBoxOpenClose GetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x4 Port);

        public abstract void SetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x4 Port, StdSwBoxOpenClose OpenClose);
    }

    /// <summary>
    /// Crosspoints of the 4x8 matrix card.
    /// </summary>
    public abstract class StdSwBoxMUXModule4x8
    {
        public abstract StdSwBoxOpenClose GetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x8 Port);

        public abstract void SetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x8 Port, StdSwBoxOpenClose OpenClose);
    }

    /// <summary>
    /// Status registers of the standard switch box.
    /// </summary>
    public abstract class StdSwBoxStatus
    {
        public abstract int StandardEventRegister { get; }

        public abstract int StandardEventEnableRegister { get; set; }

        public abstract int StatusByte { get; }

        public abstract int OperationEnableRegister { get; set; }

        public abstract int OperationEventRegister { get; }

        public abstract int OperationConditionRegister { get; }

        public abstract void ClearStatus();

        public abstract int ServiceRequest { get; set; }
    }

    /// <summary>
    /// Mode, identity, reset, display and error queue of the standard switch box.
    /// </summary>
    public abstract class StdSwBoxSystem
    {
        public abstract void ResetState(StdSwBoxReset Reset);

        public abstract string GetCardType(StdSwBoxCardPosition Position);

        public abstract void Display(string DisplayText);

        public abstract string SystemErrorMessage { get; }

        public abstract string Identity { get; }

        public abstract StdSwBoxSystemMode GetSystemMode();

        public abstract void SetSystemMode(StdSwBoxSystemMode Mode);

        public abstract void OperationComplete();
    }

    /// <summary>
    /// Switches of the VHF card.
    /// </summary>
    public abstract class StdSwBoxVHFCard
    {
        public abstract StdSwBoxOpenClose GetVHFCardState(StdSwBoxCardPosition CardPosition, StdSwBoxVHFSwitch VHFSwitch, StdSwBoxVHFPorts VHFPorts);

        public abstract void SetVHFCardState(StdSwBoxCardPosition CardPosition, StdSwBoxVHFSwitch VHFSwitch, StdSwBoxVHFPorts VHFPorts, StdSwBoxOpenClose OpenClose);
    }

    /// <summary>
    /// Channels and wire mode of the 40-channel multiplexer module (3499 in SCPI mode).
    /// </summary>
    public abstract class StdSwBox40ChMUXModule
    {
        public abstract StdSwBoxOpenClose GetOneWireModeState(StdSwBoxCardPosition CardPosition, int Switch);

        public abstract void SetOneWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose);

        public abstract StdSwBoxOpenClose GetTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch);

        public abstract void SetTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose);

        public abstract StdSwBoxOpenClose GetDualTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch);

        public abstract void SetDualTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose);

        public abstract StdSwBoxOpenClose GetFourWireModeState(StdSwBoxCardPosition CardPosition, int Switch);

        public abstract void SetFourWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose);

        public abstract StdSwBoxMUXMode GetModuleMode(StdSwBoxCardPosition CardPosition);

        public abstract void SetModuleMode(StdSwBoxCardPosition CardPosition, StdSwBoxMUXMode Mode);
    }

    /// <summary>
    /// The public members of the StandardSwitchBox driver.
    /// </summary>
    public interface IStandardSwitchBox
    {
        double DeviceTimeOutmSec { get; set; }

        StdSwBoxSystem StdSwBoxSystem { get; }

        StdSwBoxBreadBoardState BreadBoardState { get; }

        StdSwBoxMicrowaveCard MicrowaveCard { get; }

        StdSwBoxMUXModule4x4 MUXModule4x4 { get; }

        StdSwBoxMUXModule4x8 MUXModule4x8 { get; }

        StdSwBoxStatus Status { get; }

        StdSwBoxVHFCard VHFCard { get; }

        StdSwBox40ChMUXModule x40ChMUXModule { get; }

        IDirectIO DirectIOCommands { get; }

        bool DisplayDriverDebugInfo { get; set; }
    }

    // ---- Multifunction switch box (34980A) ----

    /// <summary>
    /// An on/off state of the multifunction switch box.
    /// </summary>
    public enum MultiSwBoxOnOff
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// A slot of the multifunction switch box. The value is the slot digit of a channel address.
    /// </summary>
    public enum MultiSwBoxCardPosition
    {
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5,
        Slot6 = 6,
        Slot7 = 7,
        Slot8 = 8
    }

    /// <summary>
    /// A switch state. The name, upper-cased, is the ROUTe keyword that is sent.
    /// </summary>
    public enum MultiSwBoxOpenClose
    {
        Open = 0,
        Close = 1
    }

    /// <summary>
    /// A switch state where only closing is offered. The name, upper-cased, is the ROUTe keyword
    /// that is sent.
    /// </summary>
    public enum MultiSwBoxCloseOnly
    {
        Close = 0
    }

    /// <summary>
    /// A channel of the 34941A quad 1x4 RF multiplexer: multiplexer digit, then channel digits.
    /// </summary>
    public enum MultiSwBoxRFMux1x4Card
    {
        Mux1Ch1 = 101,
        Mux1Ch2 = 102,
        Mux1Ch3 = 103,
        Mux1Ch4 = 104,
        Mux2Ch1 = 201,
        Mux2Ch2 = 202,
        Mux2Ch3 = 203,
        Mux2Ch4 = 204,
        Mux3Ch1 = 301,
        Mux3Ch2 = 302,
        Mux3Ch3 = 303,
        Mux3Ch4 = 304,
        Mux4Ch1 = 401,
        Mux4Ch2 = 402,
        Mux4Ch3 = 403,
        Mux4Ch4 = 404
    }

    /// <summary>
    /// A channel of the 34946A dual 1x2 microwave switch: switch digit, then channel digits.
    /// </summary>
    public enum MultiSwBoxMicrowaveCard
    {
        Sw1Ch1 = 101,
        Sw1Ch2 = 102,
        Sw2Ch1 = 201,
        Sw2Ch2 = 202
    }

    /// <summary>
    /// A channel of the 34947A triple 1x2 microwave switch: switch digit, then channel digits.
    /// </summary>
    public enum MultiSwBox34947AMicrowaveCard
    {
        Sw1Ch1 = 101,
        Sw1Ch2 = 102,
        Sw2Ch1 = 201,
        Sw2Ch2 = 202,
        Sw3Ch1 = 301,
        Sw3Ch2 = 302
    }

    /// <summary>
    /// A channel of the 34922A 70-channel multiplexer.
    /// </summary>
    public enum MultiSwBoxMux70Channel
    {
        Ch1 = 1,
        Ch2 = 2,
        Ch3 = 3,
        Ch4 = 4,
        Ch5 = 5,
        Ch6 = 6,
        Ch7 = 7,
        Ch8 = 8,
        Ch9 = 9,
        Ch10 = 10,
        Ch11 = 11,
        Ch12 = 12,
        Ch13 = 13,
        Ch14 = 14,
        Ch15 = 15,
        Ch16 = 16,
        Ch17 = 17,
        Ch18 = 18,
        Ch19 = 19,
        Ch20 = 20,
        Ch21 = 21,
        Ch22 = 22,
        Ch23 = 23,
        Ch24 = 24,
        Ch25 = 25,
        Ch26 = 26,
        Ch27 = 27,
        Ch28 = 28,
        Ch29 = 29,
        Ch30 = 30,
        Ch31 = 31,
        Ch32 = 32,
        Ch33 = 33,
        Ch34 = 34,
        Ch35 = 35,
        Ch36 = 36,
        Ch37 = 37,
        Ch38 = 38,
        Ch39 = 39,
        Ch40 = 40,
        Ch41 = 41,
        Ch42 = 42,
        Ch43 = 43,
        Ch44 = 44,
        Ch45 = 45,
        Ch46 = 46,
        Ch47 = 47,
        Ch48 = 48,
        Ch49 = 49,
        Ch50 = 50,
        Ch51 = 51,
        Ch52 = 52,
        Ch53 = 53,
        Ch54 = 54,
        Ch55 = 55,
        Ch56 = 56,
        Ch57 = 57,
        Ch58 = 58,
        Ch59 = 59,
        Ch60 = 60,
        Ch61 = 61,
        Ch62 = 62,
        Ch63 = 63,
        Ch64 = 64,
        Ch65 = 65,
        Ch66 = 66,
        Ch67 = 67,
        Ch68 = 68,
        Ch69 = 69,
        Ch70 = 70
    }

    /// <summary>
    /// An analog bus relay of the 34922A (channels 911 to 914).
    /// </summary>
    public enum MultiSwBoxMux70ChannelAnalogRelay
    {
        ABus1 = 911,
        ABus2 = 912,
        ABus3 = 913,
        ABus4 = 914
    }

    /// <summary>
    /// The measurement group node of a command; NONE leaves the node out.
    /// </summary>
    public enum MultiSwBoxFunctionalGroup
    {
        AC,
        DC,
        NONE
    }

    /// <summary>
    /// The measurement function of a command.
    /// </summary>
    public enum MultiSwBoxFunctions
    {
        VOLTage,
        CURRent,
        TwoWireResistance,
        FourWireResistance,
        FREQuency,
        PERiod
    }

    /// <summary>
    /// A DC voltage range.
    /// </summary>
    public enum MultiSwBoxDcVoltageRange
    {
        Auto,
        MAX,
        MIN,
        V_P1,
        V_P10,
        V_P100,
        V_P300,
        V_P1000
    }

    /// <summary>
    /// A DC current range.
    /// </summary>
    public enum MultiSwBoxDcCurrentRange
    {
        Auto,
        MAX,
        MIN,
        I_P01,
        I_P1,
        I_P1000
    }

    /// <summary>
    /// A resistance range.
    /// </summary>
    public enum MultiSwBoxResistanceRange
    {
        Auto,
        MAX,
        MIN,
        R_P100,
        R_P1000,
        R_P10000,
        R_P100000,
        R_P1000000,
        R_P10000000,
        R_P100000000
    }

    /// <summary>
    /// Identity, preset, error queue, interlock simulation and card description of the
    /// multifunction switch box.
    /// </summary>
    public abstract class MultiSwBoxSystem
    {
        public abstract string Identity { get; }

        public abstract string SystemErrorMessage { get; }

        public abstract void Preset();

        public abstract void SimulateConnections(MultiSwBoxOnOff state);

        public abstract string QueryModuleDescription(MultiSwBoxCardPosition cardPosition);

        public abstract double SequenceDelaySec { set; }
    }

    /// <summary>
    /// Status registers of the multifunction switch box.
    /// </summary>
    public abstract class MultiSwBoxStatus
    {
        public abstract int StatusByte { get; }

        public abstract int StandardEventRegister { get; }

        public abstract int StandardEventEnableRegister { set; }

        public abstract void ClearStatus();
    }

    /// <summary>
    /// The 34941A quad 1x4 RF multiplexer.
    /// </summary>
    public abstract class MultiSwBoxRFMux34941A
    {
        public abstract void SetCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxRFMux1x4Card switches, MultiSwBoxCloseOnly state);

        public abstract void SetExclusiveCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxRFMux1x4Card switches, MultiSwBoxCloseOnly state);
    }

    /// <summary>
    /// The 34946A dual 1x2 microwave switch.
    /// </summary>
    public abstract class MultiSwBoxMicroWave34946A
    {
        public abstract void SetCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxMicrowaveCard switches, MultiSwBoxCloseOnly state);

        public abstract void SetExclusiveCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxMicrowaveCard switches, MultiSwBoxCloseOnly state);
    }

    /// <summary>
    /// The 34947A triple 1x2 microwave switch.
    /// </summary>
    public abstract class MultiSwBoxMicroWave34947A
    {
        public abstract void SetCardState(MultiSwBoxCardPosition cardPosition, MultiSwBox34947AMicrowaveCard switches, MultiSwBoxCloseOnly state);

        public abstract void SetExclusiveCardState(MultiSwBoxCardPosition cardPosition, MultiSwBox34947AMicrowaveCard switches, MultiSwBoxCloseOnly state);
    }

    /// <summary>
    /// The 34922A 70-channel multiplexer with its DC voltage and resistance measurements.
    /// </summary>
    public abstract class MultiSwBox70ChannelMux34922A
    {
        public abstract MultiSwBoxDc Dc { get; }

        public abstract MultiSwBoxResistance Resistance { get; }

        public abstract void SetCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70Channel chan, MultiSwBoxOpenClose state);

        public abstract void SetExclusiveCardState(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70Channel chan, MultiSwBoxCloseOnly state);

        public abstract void SetAnalogBusRelayState(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70ChannelAnalogRelay sw, MultiSwBoxOpenClose state);

        public abstract void ReadMeasuredValue(List<int> channelList, ref double measValue);

        public abstract void ReadMeasuredValue(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70Channel chan, ref double measValue);
    }

    /// <summary>
    /// The DC measurements.
    /// </summary>
    public abstract class MultiSwBoxDc
    {
        public abstract MultiSwBoxDcVoltage Voltage { get; }

        public abstract MultiSwBoxDcCurrent Current { get; }
    }

    /// <summary>
    /// DC voltage measurement settings.
    /// </summary>
    public abstract class MultiSwBoxDcVoltage
    {
        public abstract void Configure(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70Channel chan);

        public abstract void Configure(MultiSwBoxCardPosition cardPosition, MultiSwBoxMux70Channel chan, MultiSwBoxDcVoltageRange range);

        public abstract void Configure(List<int> channelList);

        public abstract void Configure(List<int> channelList, MultiSwBoxDcVoltageRange range);

        public abstract void SetAutoRange(OnOff state);

        public abstract void SetAutoRange(OnOff state, List<int> channelList);

        public abstract void SetAutoZero(OnOff state);

        public abstract void SetAutoZero(OnOff state, List<int> channelList);

        public abstract void SetRange(MultiSwBoxDcVoltageRange range);

        public abstract void SetRange(MultiSwBoxDcVoltageRange range, List<int> channelList);

        public abstract void SetAutoInputImpedance(OnOff state);

        public abstract void SetAutoInputImpedance(OnOff state, List<int> channelList);
    }

    /// <summary>
    /// DC current measurement settings.
    /// </summary>
    public abstract class MultiSwBoxDcCurrent
    {
        public abstract void SetAutoZero(OnOff state);

        public abstract void SetAutoZero(OnOff state, List<int> channelList);

        public abstract void SetAutoRange(OnOff state);

        public abstract void SetAutoRange(OnOff state, List<int> channelList);

        public abstract void SetRange(MultiSwBoxDcCurrentRange range);

        public abstract void SetRange(MultiSwBoxDcCurrentRange range, List<int> channelList);
    }

    /// <summary>
    /// The two-wire and four-wire resistance measurements.
    /// </summary>
    public abstract class MultiSwBoxResistance
    {
        public abstract MultiSwBoxTwoWireResistance TwoWire { get; }

        public abstract MultiSwBoxFourWireResistance FourWire { get; }
    }

    /// <summary>
    /// Two-wire resistance measurement settings.
    /// </summary>
    public abstract class MultiSwBoxTwoWireResistance
    {
        public abstract void SetAutoZero(OnOff state);

        public abstract void SetAutoZero(OnOff state, List<int> channelList);

        public abstract void SetAutoRange(OnOff state);

        public abstract void SetAutoRange(OnOff state, List<int> channelList);

        public abstract void SetRange(MultiSwBoxResistanceRange range);

        public abstract void SetRange(MultiSwBoxResistanceRange range, List<int> channelList);
    }

    /// <summary>
    /// Four-wire resistance measurement settings.
    /// </summary>
    public abstract class MultiSwBoxFourWireResistance
    {
        public abstract void SetAutoRange(OnOff state);

        public abstract void SetAutoRange(OnOff state, List<int> channelList);

        public abstract void SetRange(MultiSwBoxResistanceRange range);

        public abstract void SetRange(MultiSwBoxResistanceRange range, List<int> channelList);
    }

    /// <summary>
    /// The public members of the MultifunctionSwitchBox driver.
    /// </summary>
    public interface IMultifunctionSwitchBox
    {
        double DeviceTimeOutmSec { get; set; }

        MultiSwBoxSystem MultiSwBoxSystem { get; }

        MultiSwBoxStatus MultiSwBoxStatus { get; }

        MultiSwBoxRFMux34941A MultiSwBoxRFMux34941A { get; }

        MultiSwBoxMicroWave34946A MultiSwBoxMicrowave34946A { get; }

        MultiSwBoxMicroWave34947A MultiSwBoxMicrowave34947A { get; }

        MultiSwBox70ChannelMux34922A MultiSwBox70ChannelMux34922A { get; }

        IDirectIO DirectIOCommands { get; }

        bool DisplayDriverDebugInfo { get; set; }
    }
}
