/*
 * Drives ESGRfSource over SimulatedInstrument and checks, command by command, the SCPI text each
 * subsystem writes and how its getters turn replies into numbers and enum values. The simulated
 * device uppercases each query and drops a leading colon before looking it up, so every Replies
 * key here is uppercase with no leading colon. A loaded reply wins over the setting the device
 * stored, which is how tests force readbacks. Tests built over FailingIO list command texts in
 * FailOn; Configure methods then return one bit per failed write, numbered in send order from 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class EsgTests
    {
        /// <summary>
        /// Returned by the simulated device for *IDN?; SourceSystem.Identity must return this text
        /// unchanged.
        /// </summary>
        const string Idn = "Agilent Technologies,E4438C,MY45000001,C.05.00";

        /// <summary>
        /// Builds the driver straight over the simulated device, then clears Sent so each test sees
        /// only the commands it causes and not those written while the driver is built.
        /// </summary>
        static ESGRfSource Esg(out SimulatedInstrument io)
        {
            io = new SimulatedInstrument(Idn);
            var esg = new ESGRfSource(io);
            io.Sent.Clear();
            return esg;
        }

        /// <summary>
        /// Same, but the driver talks through FailingIO. The asserts after failing calls show that
        /// a write matched by FailOn never reaches io.Sent. Sent is cleared after construction here
        /// too.
        /// </summary>
        static ESGRfSource Esg(out SimulatedInstrument io, out FailingIO fio)
        {
            io = new SimulatedInstrument(Idn);
            fio = new FailingIO(io);
            var esg = new ESGRfSource(fio);
            io.Sent.Clear();
            return esg;
        }

        /// <summary>
        /// Each setter writes one command, and the rate carries an Hz suffix. Source, type, mode
        /// and the depths read back from what the device stored: ':AM:DEPTH:LIN 30' is stored as
        /// '30' under AM:DEPTH:LIN and answers that query. The stored rate is '400Hz', which is not
        /// a bare number, so a reply of '400' is loaded before AMRateHz is read.
        /// </summary>
        [Fact]
        public void AmplitudeModulationSettingsGoOutAndReadBack()
        {
            var esg = Esg(out var io);
            var am = esg.AmplitudeModulation;
            am.AMOnOff = EsgRfSrcAMState.AM_OFF;
            am.AMSource = EsgRfSrcAMSource.AMS_EXT;
            am.AMType = EsgRfSrcAMType.AMT_EXP;
            am.AMMode = EsgRfSrcAMMode.AMM_DEEP;
            am.AMDepthLinearPercent = 30;
            am.AMDepthExponentialDBm = 20;
            am.AMRateHz = 400;
            Assert.Equal(new[] { ":AM:STAT OFF", ":AM:SOUR EXT", ":AM:TYPE EXP", ":AM:MODE DEEP", ":AM:DEPTH:LIN 30",
                ":AM:DEPTH:EXP 20", ":AM:INT:FREQ 400Hz" }, io.Sent);
            Assert.Equal(EsgRfSrcAMSource.AMS_EXT, am.AMSource);
            Assert.Equal(EsgRfSrcAMType.AMT_EXP, am.AMType);
            Assert.Equal(EsgRfSrcAMMode.AMM_DEEP, am.AMMode);
            Assert.Equal(30, am.AMDepthLinearPercent);
            Assert.Equal(20, am.AMDepthExponentialDBm);
            io.Replies["AM:INT:FREQ?"] = "400";
            Assert.Equal(400, am.AMRateHz);
            // AMOnOff maps a reply of 1 to AM_ON and 0 to AM_OFF.
            io.Replies["AM:STAT?"] = "1";
            Assert.Equal(EsgRfSrcAMState.AM_ON, am.AMOnOff);
            io.Replies["AM:STAT?"] = "0";
            Assert.Equal(EsgRfSrcAMState.AM_OFF, am.AMOnOff);
            esg.Dispose();
        }

        /// <summary>
        /// Configure writes state, source, type, mode, rate and then the depth for the chosen type,
        /// AM:DEPTH:LIN for AMT_LIN. Each step gets a bit in send order: state 1, source 2, type 4,
        /// mode 8, rate 16, depth 32.
        /// </summary>
        [Fact]
        public void AmplitudeModulationConfigureSendsDepthByTypeAndMasksFailedWrites()
        {
            var esg = Esg(out var io, out var fio);
            var am = esg.AmplitudeModulation;
            Assert.Equal(0, am.Configure(EsgRfSrcAMState.AM_ON, EsgRfSrcAMSource.AMS_INT, EsgRfSrcAMType.AMT_LIN,
                EsgRfSrcAMMode.AMM_NORM, 1000, 50));
            Assert.Equal(new[] { ":AM:STAT ON", ":AM:SOUR INT", ":AM:TYPE LIN", ":AM:MODE NORM", ":AM:INT:FREQ 1000Hz",
                ":AM:DEPTH:LIN 50" }, io.Sent);
            io.Sent.Clear();
            // Failing the mode and depth writes gives 8 + 32 = 40, and the other four writes still
            // go out, so one failed step does not stop the rest.
            fio.FailOn = new[] { ":AM:MODE", ":AM:DEPTH" };
            Assert.Equal(8 + 32, am.Configure(EsgRfSrcAMState.AM_OFF, EsgRfSrcAMSource.AMS_EXT, EsgRfSrcAMType.AMT_EXP,
                EsgRfSrcAMMode.AMM_DEEP, 10, 40));
            Assert.Equal(new[] { ":AM:STAT OFF", ":AM:SOUR EXT", ":AM:TYPE EXP", ":AM:INT:FREQ 10Hz" }, io.Sent);
            esg.Dispose();
        }

        /// <summary>
        /// Follows the AM pattern: rate and deviation carry an Hz suffix, so they need bare replies
        /// to read back.
        /// </summary>
        [Fact]
        public void FrequencyModulationSettingsConfigureAndMask()
        {
            var esg = Esg(out var io, out var fio);
            var fm = esg.FrequenceModulation;
            fm.FMOnOff = EsgRfSrcFMState.ESG_RF_FM_OFF;
            fm.FMSource = EsgRfSrcFMSource.ESG_RF_FM_SOURCE_EXT;
            fm.FMRateHz = 1000;
            fm.FMDeviationHz = 5000;
            Assert.Equal(new[] { ":FM:STAT OFF", ":FM:SOUR EXT", ":FM:INT:FREQ 1000Hz", ":FM:DEV 5000Hz" }, io.Sent);
            Assert.Equal(EsgRfSrcFMSource.ESG_RF_FM_SOURCE_EXT, fm.FMSource);
            io.Replies["FM:INT:FREQ?"] = "1000";
            io.Replies["FM:DEV?"] = "5000";
            Assert.Equal(1000, fm.FMRateHz);
            Assert.Equal(5000, fm.FMDeviationHz);
            io.Replies["FM:STAT?"] = "1";
            Assert.Equal(EsgRfSrcFMState.ESG_RF_FM_ON, fm.FMOnOff);
            // An empty FM:STAT? reply gives ESG_RF_FM_NONE.
            io.Replies["FM:STAT?"] = "";
            Assert.Equal(EsgRfSrcFMState.ESG_RF_FM_NONE, fm.FMOnOff);
            io.Sent.Clear();
            // Configure maps a source of ESG_RF_FM_NONE to INT. Its bits are state 1, source 2,
            // rate 4 and deviation 8, so failing the source and deviation writes below gives 2 + 8
            // = 10.
            Assert.Equal(0, fm.Configure(EsgRfSrcFMState.ESG_RF_FM_ON, EsgRfSrcFMSource.ESG_RF_FM_NONE, 200, 300));
            Assert.Equal(new[] { ":FM:STAT ON", ":FM:SOUR INT", ":FM:INT:FREQ 200Hz", ":FM:DEV 300Hz" }, io.Sent);
            fio.FailOn = new[] { ":FM:SOUR", ":FM:DEV" };
            Assert.Equal(2 + 8, fm.Configure(EsgRfSrcFMState.ESG_RF_FM_ON, EsgRfSrcFMSource.ESG_RF_FM_SOURCE_INT, 200, 300));
            esg.Dispose();
        }

        /// <summary>
        /// The deviation setter writes the unit 'Rad' while Configure writes 'RAD'; the asserts pin
        /// each spelling exactly.
        /// </summary>
        [Fact]
        public void PhaseModulationSettingsConfigureAndMask()
        {
            var esg = Esg(out var io, out var fio);
            var pm = esg.PhaseModulation;
            pm.PMOnOff = EsgRfSrcPMState.On;
            pm.PMSource = EsgRfSrcPMSource.External;
            pm.PMSelectBandwidth = EsgRfSrcPMSelectBW.High;
            pm.PMRateHz = 100;
            pm.PMDeviationRad = 1.5;
            Assert.Equal(new[] { ":PM:STAT ON", ":PM:SOUR EXT", ":PM:BWID HIGH", ":PM:INT:FREQ 100Hz", ":PM:DEV 1.5Rad" }, io.Sent);
            Assert.Equal(EsgRfSrcPMSource.External, pm.PMSource);
            Assert.Equal(EsgRfSrcPMSelectBW.High, pm.PMSelectBandwidth);
            io.Replies["PM:STAT?"] = "0";
            io.Replies["PM:INT:FREQ?"] = "100";
            io.Replies["PM:DEV?"] = "1.5";
            Assert.Equal(EsgRfSrcPMState.Off, pm.PMOnOff);
            Assert.Equal(100, pm.PMRateHz);
            Assert.Equal(1.5, pm.PMDeviationRad);
            // An empty PM:BWID? reply reads as EsgRfSrcPMSelectBW.Error.
            io.Replies["PM:BWID?"] = "";
            Assert.Equal(EsgRfSrcPMSelectBW.Error, pm.PMSelectBandwidth);
            io.Sent.Clear();
            // Configure's bits run state 1, source 2, bandwidth 4, rate 8 and deviation 16, so
            // failing only the bandwidth write gives 4.
            Assert.Equal(0, pm.Configure(EsgRfSrcPMState.Off, EsgRfSrcPMSource.Internal, EsgRfSrcPMSelectBW.Normal, 50, 2));
            Assert.Equal(new[] { ":PM:STAT OFF", ":PM:SOUR INT", ":PM:BWID NORM", ":PM:INT:FREQ 50Hz", ":PM:DEV 2RAD" }, io.Sent);
            fio.FailOn = new[] { ":PM:BWID" };
            Assert.Equal(4, pm.Configure(EsgRfSrcPMState.On, EsgRfSrcPMSource.Internal, EsgRfSrcPMSelectBW.High, 50, 2));
            esg.Dispose();
        }

        /// <summary>
        /// The pulse setters write seconds as SEC and rate as HZ, and set the pulse type through
        /// PULM:SOUR:INT. The readbacks below use bare replies because the stored settings carry
        /// those suffixes.
        /// </summary>
        [Fact]
        public void PulseModulationSettingsFreeRunPulseAndMask()
        {
            var esg = Esg(out var io, out var fio);
            var pulse = esg.PulseModulation;
            pulse.PulseOnOff = EsgRfSrcPulseState.Off;
            pulse.PulseSource = EsgRfSrcPulseSource.External;
            pulse.PulseModType = EsgRfSrcPulseType.SQU;
            pulse.PulseModPulsePeriodSec = 0.001;
            pulse.PulseModPulseWidthSec = 0.0002;
            pulse.PulseModPulseDelaySec = 0.0005;
            pulse.PulseModPulseRateHz = 1000;
            Assert.Equal(new[] { ":PULM:STAT OFF", ":PULM:SOUR EXT", ":PULM:SOUR:INT SQU", ":PULM:INT:PER 0.001SEC",
                ":PULM:INT:PWID 0.0002SEC", ":PULM:INT:DEL 0.0005SEC", ":PULM:INT:FREQ 1000HZ" }, io.Sent);
            Assert.Equal(EsgRfSrcPulseSource.External, pulse.PulseSource);
            Assert.Equal(EsgRfSrcPulseType.SQU, pulse.PulseModType);
            io.Replies["PULM:STAT?"] = "1";
            io.Replies["PULM:INT:PER?"] = "0.001";
            io.Replies["PULM:INT:PWID?"] = "0.0002";
            io.Replies["PULM:INT:DEL?"] = "0.0005";
            Assert.Equal(EsgRfSrcPulseState.On, pulse.PulseOnOff);
            Assert.Equal(0.001, pulse.PulseModPulsePeriodSec);
            Assert.Equal(0.0002, pulse.PulseModPulseWidthSec);
            Assert.Equal(0.0005, pulse.PulseModPulseDelaySec);
            io.Sent.Clear();
            // ConfigureFreeRunPulse writes type FRUN, uses 's' for seconds and sends the delay
            // before the width. Its bits run state 1, type 2, period 4, delay 8 and width 16, so
            // failing the state and delay writes gives 1 + 8 = 9.
            Assert.Equal(0, pulse.ConfigureFreeRunPulse(EsgRfSrcPulseState.On, 0.001, 0.0002, 0.0005));
            Assert.Equal(new[] { ":PULM:STAT ON", ":PULM:SOUR:INT FRUN", ":PULM:INT:PER 0.001s", ":PULM:INT:DEL 0.0005s",
                ":PULM:INT:PWID 0.0002s" }, io.Sent);
            fio.FailOn = new[] { ":PULM:STAT", ":PULM:INT:DEL" };
            Assert.Equal(1 + 8, pulse.ConfigureFreeRunPulse(EsgRfSrcPulseState.Off, 0.001, 0.0002, 0.0005));
            esg.Dispose();
        }

        /// <summary>
        /// ConfigureStepSweep writes frequencies in MHZ and powers in DBM. It maps SINGLE to
        /// ':INITiate:CONTinuous:ALL OFF' and CONTINUOUS to ON, and REVERSE to LIST:DIR DOWN and
        /// FORWARD to UP. It then puts frequency and power in list mode, turns modulation and RF
        /// on, selects an immediate list trigger and sends *TRG.
        /// </summary>
        [Fact]
        public void StepSweepConfigureSendsTheSweepAndTrigger()
        {
            var esg = Esg(out var io, out var fio);
            Assert.Equal(0, esg.StepSweep.ConfigureStepSweep(1000, 2000, -10, 0, EsgRfSrcSweepRepeat.SINGLE, 11, 0.002,
                EsgRfSrcSweepDirection.REVERSE));
            Assert.Equal(new[] { ":SOURce:FREQuency:STARt 1000MHZ", ":SOURce:FREQuency:STOP 2000MHZ",
                ":SOURce:POWer:STARt -10DBM", ":SOURce:POWer:STOP 0DBM", ":INITiate:CONTinuous:ALL OFF",
                ":SOURce:SWEep:POINts 11", ":SOURce:SWEep:DWELl 0.002s", ":LIST:DIR DOWN", ":SOURce:FREQuency:MODE LIST",
                ":SOURCE:POWer:MODE LIST", ":OUTPut:MODulation ON", ":OUTPut:STATe ON", ":LIST:TRIG:SOUR IMM", "*TRG" }, io.Sent);
            io.Sent.Clear();
            esg.StepSweep.ConfigureStepSweep(1, 2, 0, 0, EsgRfSrcSweepRepeat.CONTINUOUS, 2, 1, EsgRfSrcSweepDirection.FORWARD);
            Assert.Contains(":INITiate:CONTinuous:ALL ON", io.Sent);
            Assert.Contains(":LIST:DIR UP", io.Sent);
            // The first eight writes carry bits 1 to 128 in send order. Failing the start
            // frequency and the dwell gives 1 + 64 = 65; failing only the direction gives 128.
            fio.FailOn = new[] { ":SOURce:FREQuency:STARt", ":SOURce:SWEep:DWELl" };
            Assert.Equal(1 + 64, esg.StepSweep.ConfigureStepSweep(1, 2, 0, 0, EsgRfSrcSweepRepeat.SINGLE, 2, 1,
                EsgRfSrcSweepDirection.FORWARD));
            fio.FailOn = new[] { ":LIST:DIR" };
            Assert.Equal(128, esg.StepSweep.ConfigureStepSweep(1, 2, 0, 0, EsgRfSrcSweepRepeat.SINGLE, 2, 1,
                EsgRfSrcSweepDirection.FORWARD));
            esg.Dispose();
        }

        /// <summary>
        /// Point triggers select their source with ':SOURce:LIST:TRIGger:SOURce' and sweep triggers
        /// with ':TRIGger:SEQuence:SOURce'. The external forms then write the slope, NEGative for
        /// FALLING_EDGE and POSitive for RISING_EDGE. The timed sweep trigger selects TIM and
        /// writes the period in seconds.
        /// </summary>
        [Fact]
        public void StepSweepTriggerMethodsSelectSourcesAndSlope()
        {
            var esg = Esg(out var io, out var fio);
            var step = esg.StepSweep;
            Assert.Equal(Errors.NoError, step.ConfigurePointTriggerFreeRun());
            Assert.Equal(Errors.NoError, step.ConfigureSweepTriggerFreeRun());
            Assert.Equal(Errors.NoError, step.ConfigurePointTriggerBus());
            Assert.Equal(Errors.NoError, step.ConfigureSweepTriggerBus());
            Assert.Equal(Errors.NoError, step.ConfigurePointTriggerKey());
            Assert.Equal(Errors.NoError, step.ConfigureSweepTriggerKey());
            Assert.Equal(0, step.ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity.FALLING_EDGE));
            Assert.Equal(0, step.ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity.RISING_EDGE));
            Assert.Equal(0, step.ConfigureSweepTriggerTimed(0.5));
            Assert.Equal(new[] { ":SOURce:LIST:TRIGger:SOURce IMM", ":TRIGger:SEQuence:SOURce IMM",
                ":SOURce:LIST:TRIGger:SOURce BUS", ":TRIGger:SEQuence:SOURce BUS", ":SOURce:LIST:TRIGger:SOURce KEY",
                ":TRIGger:SEQuence:SOURce KEY", ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative",
                ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SEQuence:SLOPe POSitive", ":TRIG:SOUR TIM", ":TRIG:TIM 0.5s" }, io.Sent);
            // The external and timed forms return a bit sum, with the source as bit 1 and the
            // slope or period as bit 2. The free-run, bus and key forms return an Errors value,
            // ComError when their write fails.
            fio.FailOn = new[] { ":TRIGger:SEQuence:SLOPe" };
            Assert.Equal(2, step.ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity.FALLING_EDGE));
            fio.FailOn = new[] { ":SOURce:LIST:TRIGger:SOURce" };
            Assert.Equal(1, step.ConfigurePointTriggerTimed(0.01));
            Assert.Equal(Errors.ComError, step.ConfigurePointTriggerBus());
            esg.Dispose();
        }

        /// <summary>
        /// Each list goes out as one comma-joined command with the unit on every value, so 1500.5
        /// becomes '1500.5MHZ'. SINGLE writes ':INITiate:CONTinuous OFF', without the ALL that the
        /// step sweep uses.
        /// </summary>
        [Fact]
        public void ListSweepConfigureSendsTheListsOrRejectsUnequalOnes()
        {
            var esg = Esg(out var io, out var fio);
            var list = esg.ListSweep;
            Assert.Equal(0, list.ConfigureListSweep(new List<double> { 1000, 1500.5 }, new List<double> { -10, 0 },
                new List<double> { 0.001, 0.002 }, EsgRfSrcSweepRepeat.SINGLE));
            Assert.Equal(new[] { ":SOURce:LIST:FREQuency 1000MHZ,1500.5MHZ", ":SOURce:LIST:POWER -10DBM,0DBM",
                ":SOURce:LIST:DWELL 0.001S,0.002S", ":INITiate:CONTinuous OFF", ":SOURce:FREQuency:MODE LIST",
                ":SOURce:POWer:MODE LIST", ":SOURce:LIST:TRIGger:SOURce IMM", ":OUTPut:MODulation:STATe ON",
                ":OUTPut:STATe ON" }, io.Sent);
            io.Sent.Clear();
            // Lists of unequal length return -1 before anything is written.
            Assert.Equal(-1, list.ConfigureListSweep(new List<double> { 1000 }, new List<double> { -10, 0 },
                new List<double> { 0.001 }, EsgRfSrcSweepRepeat.CONTINUOUS));
            Assert.Empty(io.Sent);
            // Bits run frequency 1, power 2, dwell 4 and initiate 8, so failing the power list and
            // the ':INITiate' write gives 2 + 8 = 10.
            fio.FailOn = new[] { ":SOURce:LIST:POWER", ":INITiate" };
            Assert.Equal(2 + 8, list.ConfigureListSweep(new List<double> { 1 }, new List<double> { 2 },
                new List<double> { 3 }, EsgRfSrcSweepRepeat.CONTINUOUS));
            esg.Dispose();
        }

        [Fact]
        public void ListSweepPointCountTypeRepeatAndTriggers()
        {
            var esg = Esg(out var io);
            var list = esg.ListSweep;
            // GetNumListSweepPoints queries four point counts and returns the count when all four
            // agree, 5 here. One count of 4 among them makes it -1.
            foreach (var q in new[] { "SOURCE:LIST:FREQUENCY:POINTS?", "SOURCE:LIST:POWER:POINTS?", "LIST:WAV:POIN?", "LIST:DWEL:POIN?" })
                io.Replies[q] = "5";
            Assert.Equal(5, list.GetNumListSweepPoints);
            io.Replies["LIST:DWEL:POIN?"] = "4";
            Assert.Equal(-1, list.GetNumListSweepPoints);
            list.SelectSweepType = EsgRfSrcSweepType.LIST;
            Assert.Equal(EsgRfSrcSweepType.LIST, list.SelectSweepType);
            // A sweep type of INVALID reads back as STEP.
            list.SelectSweepType = EsgRfSrcSweepType.INVALID;
            Assert.Equal(EsgRfSrcSweepType.STEP, list.SelectSweepType);
            // ListSweepRepeat reads INITIATE:CONTINUOUS:ALL? from the device, so a reply of 1
            // shows CONTINUOUS even right after SINGLE was set.
            list.ListSweepRepeat = EsgRfSrcSweepRepeat.SINGLE;
            io.Replies["INITIATE:CONTINUOUS:ALL?"] = "1";
            Assert.Equal(EsgRfSrcSweepRepeat.CONTINUOUS, list.ListSweepRepeat);
            // The getters query ':SOURce:LIST:TRIGger:SOURce?' for the point trigger and
            // ':TRIGger:SEQuence:SOURce?' for the sweep trigger. With no loaded reply the device
            // answers the stored setting: IMM reads as FREERUN, KEY as FP_KEY, BUS as BUS and EXT
            // as EXTERNAL.
            io.Sent.Clear();
            Assert.Equal(Errors.NoError, list.ConfigurePointTriggerFreeRun());
            Assert.Equal(EsgRfSrcTriggerSource.FREERUN, list.GetPointTriggerSource);
            Assert.Equal(Errors.NoError, list.ConfigurePointTriggerKey());
            Assert.Equal(EsgRfSrcTriggerSource.FP_KEY, list.GetPointTriggerSource);
            Assert.Equal(Errors.NoError, list.ConfigureSweepTriggerBus());
            Assert.Equal(EsgRfSrcTriggerSource.BUS, list.GetSweepTriggerSource);
            Assert.Equal(Errors.NoError, list.ConfigureSweepTriggerKey());
            Assert.Equal(Errors.NoError, list.ConfigureSweepTriggerFreeRun());
            Assert.Equal(Errors.NoError, list.ConfigurePointTriggerBus());
            Assert.Equal(0, list.ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity.ESG_RFSRC_FallingEdge));
            Assert.Equal(EsgRfSrcTriggerSource.EXTERNAL, list.GetPointTriggerSource);
            Assert.Equal(0, list.ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity.FALLING_EDGE));
            // The timed point trigger writes 'SOURce:LIST:TRIGger:SOURce TIM' with no leading
            // colon, pinned in the list below. The device stores TIM under the same header, and
            // the getter reports that as INVALID.
            Assert.Equal(0, list.ConfigurePointTriggerTimed(0.01));
            Assert.Equal(EsgRfSrcTriggerSource.INVALID, list.GetPointTriggerSource);
            Assert.Equal(new[] { ":SOURce:LIST:TRIGger:SOURce IMM", ":SOURce:LIST:TRIGger:SOURce?",
                ":SOURce:LIST:TRIGger:SOURce KEY", ":SOURce:LIST:TRIGger:SOURce?", ":TRIGger:SEQuence:SOURce BUS",
                ":TRIGger:SEQuence:SOURce?", ":TRIGger:SEQuence:SOURce KEY", ":TRIGger:SEQuence:SOURce IMM",
                ":SOURce:LIST:TRIGger:SOURce BUS", ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative",
                ":SOURce:LIST:TRIGger:SOURce?", ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative",
                "SOURce:LIST:TRIGger:SOURce TIM", ":TRIG:TIM 0.01s", ":SOURce:LIST:TRIGger:SOURce?" }, io.Sent);
            esg.Dispose();
        }

        /// <summary>
        /// Every timed trigger, point or sweep, in either sweep subsystem, writes its period as
        /// ':TRIG:TIM &lt;seconds&gt;s'. The filter keeps commands containing 'TIM ' and drops
        /// those containing 'SOUR', which are the source selections.
        /// </summary>
        [Fact]
        public void TimedTriggersSetTheTimerPeriodWithTrigTim()
        {
            var esg = Esg(out var io);
            esg.StepSweep.ConfigurePointTriggerTimed(0.01);
            esg.StepSweep.ConfigureSweepTriggerTimed(0.5);
            esg.ListSweep.ConfigurePointTriggerTimed(0.02);
            esg.ListSweep.ConfigureSweepTriggerTimed(0.25);
            Assert.Equal(new[] { ":TRIG:TIM 0.01s", ":TRIG:TIM 0.5s", ":TRIG:TIM 0.02s", ":TRIG:TIM 0.25s" },
                io.Sent.Where(c => c.Contains("TIM ") && !c.Contains("SOUR")));
            esg.Dispose();
        }

        [Fact]
        public void ListSweepExtAndTimedTriggersReportFailedWrites()
        {
            var esg = Esg(out var io, out var fio);
            // In the list sweep the external point trigger's slope is bit 2 and the external sweep
            // trigger's source is bit 1. The colon-less source write of the timed point trigger is
            // bit 1.
            fio.FailOn = new[] { ":TRIGger:SEQuence:SLOPe" };
            Assert.Equal(2, esg.ListSweep.ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity.FALLING_EDGE));
            fio.FailOn = new[] { ":TRIGger:SEQuence:SOURce" };
            Assert.Equal(1, esg.ListSweep.ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity.FALLING_EDGE));
            fio.FailOn = new[] { "SOURce:LIST:TRIGger:SOURce" };
            Assert.Equal(1, esg.ListSweep.ConfigurePointTriggerTimed(0.01));
            // Both writes of the timed sweep trigger match ':TRIG', so the result is 1 + 2 = 3.
            fio.FailOn = new[] { ":TRIG" };
            Assert.Equal(3, esg.ListSweep.ConfigureSweepTriggerTimed(0.01));
            esg.Dispose();
        }

        /// <summary>
        /// Frequency goes out in MHz and power in DBM. GetFrequency and GetPower return the reply
        /// text unparsed, so with no loaded reply they return the stored setting with its unit,
        /// such as '1000.5MHz'.
        /// </summary>
        [Fact]
        public void SourceSystemFrequencyPowerOutputsAndIdentity()
        {
            var esg = Esg(out var io);
            var sys = esg.SourceSystem;
            sys.SetFrequencyMHz(1000.5);
            sys.SetPowerdBm(-10);
            sys.RFOnOff = EsgRfSrcOnOff.OFF;
            sys.ModulationOnOff = EsgRfSrcOnOff.ON;
            sys.IQOnOff = EsgRfSrcOnOff.Off;
            Assert.Equal(new[] { ":SOURce:FREQuency:CW 1000.5MHz", ":SOURce:POWer:LEVel:IMMediate:AMPLitude -10DBM",
                ":OUTPut:STATe OFF", ":OUTPut:MODulation:STATe ON", ":SOURce:DM:STATe OFF" }, io.Sent);
            Assert.Equal("1000.5MHz", sys.GetFrequency());
            Assert.Equal("-10DBM", sys.GetPower());
            // The on-off getters map 1 to on, 0 to off and an empty reply to NONE.
            io.Replies["OUTPUT:STATE?"] = "1";
            io.Replies["OUTPUT:MODULATION:STATE?"] = "";
            io.Replies["SOURCE:DM:STATE?"] = "0";
            Assert.Equal(EsgRfSrcOnOff.ON, sys.RFOnOff);
            Assert.Equal(EsgRfSrcOnOff.NONE, sys.ModulationOnOff);
            Assert.Equal(EsgRfSrcOnOff.Off, sys.IQOnOff);
            // Options, IP address and error message come back as the raw reply, quotes included.
            io.Replies["DIAG:INFO:OPT?"] = "UNT,601";
            io.Replies["SYSTEM:COMMUNICATE:LAN:IP?"] = "\"10.0.0.5\"";
            io.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
            Assert.Equal(Idn, sys.Identity);
            Assert.Equal("UNT,601", sys.GetOptions);
            Assert.Equal("\"10.0.0.5\"", sys.GetIPAddress);
            Assert.Equal("-113,\"Undefined header\"", sys.SystemErrorMessage);
            // The device answers *OPC? with 1 unless a reply is loaded, so OperationComplete is
            // true until '0' is set; assigning it writes *OPC.
            Assert.True(sys.OperationComplete);
            io.Replies["*OPC?"] = "0";
            Assert.False(sys.OperationComplete);
            sys.OperationComplete = true;
            Assert.Equal("*OPC", io.Sent[io.Sent.Count - 1]);
            esg.Dispose();
        }

        /// <summary>
        /// Under de-DE, where the decimal separator is a comma, 1000.5 and 12.5 must still go out
        /// with a point, and '1.25E+01' must still parse to 12.5. So the driver's formatting and
        /// parsing must not follow the thread culture. The finally block restores the culture so
        /// later tests on this thread keep theirs.
        /// </summary>
        [Fact]
        public void NumbersKeepTheirPointUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var esg = Esg(out var io);
                esg.SourceSystem.SetFrequencyMHz(1000.5);
                esg.AmplitudeModulation.AMDepthLinearPercent = 12.5;
                Assert.Equal(new[] { ":SOURce:FREQuency:CW 1000.5MHz", ":AM:DEPTH:LIN 12.5" }, io.Sent);
                io.Replies["AM:DEPTH:LIN?"] = "1.25E+01";
                Assert.Equal(12.5, esg.AmplitudeModulation.AMDepthLinearPercent);
                esg.Dispose();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SourceSystemPresetErrorQueueAndSelfTest()
        {
            var esg = Esg(out var io, out var fio);
            var sys = esg.SourceSystem;
            // Preset writes *RST then *CLS and returns NoError.
            Assert.Equal(Errors.NoError, sys.Preset());
            Assert.Equal(new[] { "*RST", "*CLS" }, io.Sent);
            io.Sent.Clear();
            // For any header containing ERR, the device's default answer is '+0,"No error"', so
            // one SYSTEM:ERROR? query ends the clearing. A reply that never changes stops it only
            // after 101 queries.
            sys.ClearSystemErrorQueue();
            Assert.Equal(new[] { "SYSTEM:ERROR?" }, io.Sent);
            io.Sent.Clear();
            io.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
            sys.ClearSystemErrorQueue();
            Assert.Equal(101, io.Sent.Count);
            // SelfTest queries *TST? at a 300000 ms timeout, as FailingIO records, then puts back
            // the 5000 ms set here. The device's default '+0' gives PASS and '1' gives FAIL.
            esg.DeviceTimeOutmSec = 5000;
            Assert.Equal("PASS", sys.SelfTest());
            Assert.Equal(300000, fio.TimeoutAtLastQuery);
            Assert.Equal(5000, esg.DeviceTimeOutmSec);
            io.Replies["*TST?"] = "1";
            Assert.Equal("FAIL", sys.SelfTest());
            io.Sent.Clear();
            // When *RST fails, Preset returns ComError and never sends *CLS.
            fio.FailOn = new[] { "*RST" };
            Assert.Equal(Errors.ComError, sys.Preset());
            Assert.Empty(io.Sent);
            esg.Dispose();
        }

        [Fact]
        public void OnOffValuesPassBetweenSubsystems()
        {
            // A getter of one subsystem feeds a setter of another, so the subsystems share the
            // EsgRfSrcOnOff values. CustomArb.RFOnOff queries 'OUTP:STAT?' and its 0 becomes
            // ':OUTPut:STATe OFF' from SourceSystem. BurstEnvelopeState's 0 becomes the ARB
            // external trigger delay state OFF.
            var esg = Esg(out var io);
            io.Replies["OUTP:STAT?"] = "0";
            io.Replies["DM:STAT?"] = "0";
            io.Replies["BURS:STAT?"] = "0";
            esg.SourceSystem.RFOnOff = esg.CustomArb.RFOnOff;
            esg.SourceSystem.IQOnOff = esg.BaseBand.IQModulationOnOff;
            esg.DigitalTrigger.ArbExternalTriggerDelayState = esg.BaseBand.BurstEnvelopeState;
            esg.BaseBand.IQModulationOnOff = EsgRfSrcOnOff.OFF;
            esg.CustomArb.ModulationOnOff = EsgRfSrcOnOff.Off;
            Assert.Equal(new[] { "OUTP:STAT?", ":OUTPut:STATe OFF", ":DM:STAT?", ":SOURce:DM:STATe OFF", ":BURS:STAT?",
                ":RAD:ARB:TRIG:EXT:DEL:STAT OFF", ":DM:STAT OFF", ":OUTP:MOD:STATE OFF" }, io.Sent);
            esg.Dispose();
        }

        /// <summary>
        /// Level and ALC level read back from the stored bare numbers.
        /// </summary>
        [Fact]
        public void AttenuatorLevelHoldBypassAndAlc()
        {
            var esg = Esg(out var io);
            var att = esg.Attenuator;
            att.AttenuatorLevel = 10;
            att.AttenuatorHold = EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_ON;
            att.AttenuatorBypass = EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_ON;
            att.AlcLevel = -2;
            att.AlcMode = EsgRfSrcAlcState.ESG_RF_ALC_MODE_OFF;
            Assert.Equal(new[] { ":SOURce:POWer:ATTenuation 10", ":SOURce:POWer:ATTenuation:AUTO OFF", ":POW:ATT:BYPASS ON",
                ":SOURce:POWer:ALC:LEVel -2", ":SOURce:POWer:ALC:STATe OFF" }, io.Sent);
            Assert.Equal(10, att.AttenuatorLevel);
            Assert.Equal(-2, att.AlcLevel);
            // AttenuatorHold is the inverse of auto attenuation. HOLD_ON writes AUTO OFF and
            // HOLD_OFF writes AUTO ON, and an AUTO? reply of 0 reads as HOLD_ON while 1 reads as
            // HOLD_OFF.
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "0";
            Assert.Equal(EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_ON, att.AttenuatorHold);
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "1";
            Assert.Equal(EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_OFF, att.AttenuatorHold);
            att.AttenuatorHold = EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_OFF;
            Assert.Equal(":SOURce:POWer:ATTenuation:AUTO ON", io.Sent.Last());
            io.Replies["POW:ATT:BYPASS?"] = "1";
            io.Replies["SOURCE:POWER:ALC:STATE?"] = "0";
            Assert.Equal(EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_ON, att.AttenuatorBypass);
            Assert.Equal(EsgRfSrcAlcState.ESG_RF_ALC_MODE_OFF, att.AlcMode);
            esg.Dispose();
        }

        [Fact]
        public void CustomArbModulationTypeRateSetupAndOutputs()
        {
            // Each modulation-type or setup read queries the device, so the list below shows a
            // query after each set. Setting the type to NONE writes QPSK.
            var esg = Esg(out var io);
            var arb = esg.CustomArb;
            arb.CustumDigModType = EsgRfSrcDigModType.QAM16;
            Assert.Equal(EsgRfSrcDigModType.QAM16, arb.CustumDigModType);
            arb.CustumDigModType = EsgRfSrcDigModType.NONE;
            Assert.Equal(EsgRfSrcDigModType.QPSK, arb.CustumDigModType);
            arb.CustomDigModState = EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_TETRA;
            Assert.Equal(EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_TETRA, arb.CustomDigModState);
            // Symbol rate is written in MSPS and clock rate in MHz, but both read back from
            // replies in symbols per second and hertz. So 1500000 reads as 1.5 and 50000000 as 50.
            arb.SymbolRateMsps = 1.5;
            arb.ArbClockRateMHz = 50;
            arb.RFOnOff = EsgRfSrcOnOff.ESGRFSRC_ON;
            arb.DigModulationOnOff = EsgRfSrcOnOff.ESGRFSRC_OFF;
            Assert.Equal(new[] { ":RAD:DMOD:ARB:MOD:TYPE QAM16", ":RAD:DMOD:ARB:MOD:TYPE?", ":RAD:DMOD:ARB:MOD:TYPE QPSK",
                ":RAD:DMOD:ARB:MOD:TYPE?", ":RAD:DMOD:ARB:SETUP TETR", ":RAD:DMOD:ARB:SETUP?", ":RAD:DMOD:ARB:SRATE 1.5MSPS",
                ":RAD:DMOD:ARB:SCLOCK:RATE 50MHz", ":OUTP ON", ":RAD:DMOD:ARB OFF" }, io.Sent);
            // The reply IS95OQPSK maps to the member IS950QPSK, and an unknown setup reply such as
            // XYZ maps to ESGRFSRC_CUST_DIG_MID_DEFAULT.
            io.Replies["RAD:DMOD:ARB:MOD:TYPE?"] = "IS95OQPSK";
            Assert.Equal(EsgRfSrcDigModType.IS950QPSK, arb.CustumDigModType);
            io.Replies["RAD:DMOD:ARB:SRATE?"] = "1500000";
            io.Replies["RAD:DMOD:ARB:SCLOCK:RATE?"] = "50000000";
            io.Replies["RAD:DMOD:ARB:SETUP?"] = "XYZ";
            io.Replies["OUTP:MOD:STATE?"] = "1";
            io.Replies["RAD:DMOD:ARB?"] = "0";
            Assert.Equal(1.5, arb.SymbolRateMsps);
            Assert.Equal(50, arb.ArbClockRateMHz);
            Assert.Equal(EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_DEFAULT, arb.CustomDigModState);
            Assert.Equal(EsgRfSrcOnOff.ESGRFSRC_ON, arb.ModulationOnOff);
            Assert.Equal(EsgRfSrcOnOff.ESGRFSRC_OFF, arb.DigModulationOnOff);
            esg.Dispose();
        }

        [Fact]
        public void CustomArbFiltersSendTypeAndParameter()
        {
            // Each filter method writes ':RAD:DMOD:ARB:FILT <type>'. The two Nyquist filters then
            // write ALPHA, and the Gaussian filter writes BbT, under ':RAD:DMOD:ARB:FILT:'. The
            // Select strips both prefixes so only the rest is compared.
            var esg = Esg(out var io, out var fio);
            var arb = esg.CustomArb;
            Assert.Equal(0, arb.ConfigureRootNyquistFilter(0.35));
            Assert.Equal(0, arb.ConfigureNyquistFilter(0.5));
            Assert.Equal(0, arb.ConfigureGaussianFilter(0.3));
            arb.ConfigureRectangularFilter();
            arb.ConfigureIS95Filter();
            arb.ConfigureIS95EqFilter();
            arb.ConfigureIS95ModFilter();
            arb.ConfigureIS95ModEqFilter();
            arb.ConfigureWcdmaFilter();
            arb.ConfigureApco25C4fmFilter();
            arb.ConfigureIS2000Sr3DsFilter();
            Assert.Equal(new[] { "RNYQ", "ALPHA 0.35", "NYQ", "ALPHA 0.5", "GAUS", "BbT 0.3", "RECT", "IS95", "IS95_EQ",
                "IS95_MOD", "IS95_MOD_EQ", "WCDMA", "AC4FM", "IS2000SR3DS" },
                io.Sent.Select(c => c.Replace(":RAD:DMOD:ARB:FILT:", "").Replace(":RAD:DMOD:ARB:FILT ", "")));
            // In the methods that take a parameter, the type is bit 1 and the parameter bit 2. So
            // a failed ALPHA write gives 2 and a failed GAUS type write gives 1.
            fio.FailOn = new[] { ":RAD:DMOD:ARB:FILT:ALPHA" };
            Assert.Equal(2, arb.ConfigureRootNyquistFilter(0.35));
            fio.FailOn = new[] { ":RAD:DMOD:ARB:FILT GAUS" };
            Assert.Equal(1, arb.ConfigureGaussianFilter(0.3));
            esg.Dispose();
        }

        [Fact]
        public void DualArbStateWaveformClockAndAttenuation()
        {
            var esg = Esg(out var io, out var fio);
            var arb = esg.DualArb;
            arb.DualArbState = EsgRfSrcArbState.ESG_RF_DUAL_ARB_ON;
            // LoadArbWaveform quotes the name after 'WFM1:' and doubles any double quote inside
            // it. A null name leaves nothing after the prefix.
            arb.LoadArbWaveform("TONE\"1");
            arb.LoadArbWaveform(null);
            arb.ArbSampleClockMHz = 100;
            arb.ArbModulatorAttenuatorDB = 3;
            arb.BaseBandFreqOffsetMHz = 2.5;
            Assert.Equal(new[] { ":RAD:ARB:STAT ON", ":RAD:ARB:WAV \"WFM1:TONE\"\"1\"", ":RAD:ARB:WAV \"WFM1:\"",
                ":RAD:ARB:SCL:RATE 100MHz", ":RAD:ARB:IQ:MOD:ATT 3DB", ":RAD:ARB:BAS:FREQ:OFFSET 2.5MHz" }, io.Sent);
            // Clock and offset read back from hertz replies: 100000000 as 100 MHz and 2500000 as
            // 2.5 MHz. An empty state reply gives ESG_RF_DUAL_NONE.
            io.Replies["RAD:ARB:STAT?"] = "1";
            io.Replies["RAD:ARB:SCL:RATE?"] = "100000000";
            io.Replies["RAD:ARB:IQ:MOD:ATT?"] = "3";
            io.Replies["RAD:ARB:BAS:FREQ:OFFSET?"] = "2500000";
            Assert.Equal(EsgRfSrcArbState.ESG_RF_DUAL_ARB_ON, arb.DualArbState);
            Assert.Equal(100, arb.ArbSampleClockMHz);
            Assert.Equal(3, arb.ArbModulatorAttenuatorDB);
            Assert.Equal(2.5, arb.BaseBandFreqOffsetMHz);
            io.Replies["RAD:ARB:STAT?"] = "";
            Assert.Equal(EsgRfSrcArbState.ESG_RF_DUAL_NONE, arb.DualArbState);
            // A failed attenuation query makes the getter return Errors.ComError cast to double
            // instead of throwing.
            fio.FailOn = new[] { ":RAD:ARB:IQ:MOD:ATT?" };
            Assert.Equal((double)Errors.ComError, arb.ArbModulatorAttenuatorDB);
            esg.Dispose();
        }

        [Fact]
        public void DigitalTriggerSourceDelayPolarityAndTypes()
        {
            var esg = Esg(out var io, out var fio);
            var trig = esg.DigitalTrigger;
            trig.ArbTriggerSource = EsgRfSrcArbTrigSource.EXTERNAL;
            Assert.Equal(EsgRfSrcArbTrigSource.EXTERNAL, trig.ArbTriggerSource);
            // Setting the ARB trigger source to NONE reads back as KEY.
            trig.ArbTriggerSource = EsgRfSrcArbTrigSource.NONE;
            Assert.Equal(EsgRfSrcArbTrigSource.KEY, trig.ArbTriggerSource);
            trig.ArbExternalTriggerDelaySec = 0.001;
            trig.ArbExternalTriggerDelayState = EsgRfSrcOnOff.ON;
            trig.ArbExternalTriggerPolarity = EsgRfSrcArbExtTrigPolarity.NEG;
            trig.ArbExternalTriggerSource = EsgRfSrcArbExtTrigSource.EPT2;
            Assert.Equal(EsgRfSrcArbExtTrigPolarity.NEG, trig.ArbExternalTriggerPolarity);
            Assert.Equal(EsgRfSrcArbExtTrigSource.EPT2, trig.ArbExternalTriggerSource);
            io.Replies["RAD:ARB:TRIG:EXT:DEL?"] = "0.001";
            io.Replies["RAD:ARB:TRIG:EXT:DEL:STAT?"] = "0";
            Assert.Equal(0.001, trig.ArbExternalTriggerDelaySec);
            Assert.Equal(EsgRfSrcOnOff.OFF, trig.ArbExternalTriggerDelayState);
            // The filter keeps only the external-trigger writes and leaves out the queries the
            // getters send.
            Assert.Equal(new[] { ":RAD:ARB:TRIG:EXT:DEL 0.001SEC", ":RAD:ARB:TRIG:EXT:DEL:STAT ON", ":RAD:ARB:TRIG:EXT:SLOP NEG",
                ":RAD:ARB:TRIG:EXT:SOUR EPT2" }, io.Sent.Where(c => c.Contains(":EXT:") && !c.EndsWith("?")));
            io.Sent.Clear();
            // Each trigger-type method writes the type, then its parameter under
            // ':RAD:ARB:TRIG:TYPE:<type>'. The default value of EsgRfSrcGatedTriggerType writes
            // LOW.
            Assert.Equal(0, trig.ConfigureContinuousTrigger(EsgRfSrcContinuousTriggerType.CONTPARAM_RESET));
            Assert.Equal(0, trig.ConfigureGatedTrigger(EsgRfSrcGatedTriggerType.GATEDPARAM_HIGH));
            Assert.Equal(0, trig.ConfigureGatedTrigger(default(EsgRfSrcGatedTriggerType)));
            Assert.Equal(0, trig.ConfigureSingleTrigger(EsgRfSrcSingleTriggerType.SINGPARAM_BUFFERED));
            Assert.Equal(new[] { ":RAD:ARB:TRIG:TYPE CONT", ":RAD:ARB:TRIG:TYPE:CONT RES", ":RAD:ARB:TRIG:TYPE GATE",
                ":RAD:ARB:TRIG:TYPE:GATE HIGH", ":RAD:ARB:TRIG:TYPE GATE", ":RAD:ARB:TRIG:TYPE:GATE LOW",
                ":RAD:ARB:TRIG:TYPE SING", ":RAD:ARB:TRIG:TYPE:SING BUF" }, io.Sent);
            // A failed parameter write gives bit 2.
            fio.FailOn = new[] { ":RAD:ARB:TRIG:TYPE:SING" };
            Assert.Equal(2, trig.ConfigureSingleTrigger(EsgRfSrcSingleTriggerType.SINGPARAM_RESET));
            esg.Dispose();
        }

        [Fact]
        public void BaseBandAdjustmentsPathSourceAndPolarity()
        {
            var esg = Esg(out var io);
            var bb = esg.BaseBand;
            // Each adjustment goes out with its unit: percent, DB, DEG, PSEC, MV or V. Path,
            // source, polarity and range read back from the stored settings.
            bb.IOffsetAdjustmentPercent = 2.5;
            bb.QOffsetAdjustmentPercent = -1;
            bb.IQGainBalanceAdjustmentDB = 0.5;
            bb.QuadratureAngleAdjustmentDeg = 3;
            bb.IQSkewAdjustmentPSec = 5;
            bb.IqDelayAdjustmentPSec = 20;
            bb.ExtIOffsetAdjustmentMVolt = 25;
            bb.ExtQOffsetAdjustmentMVolt = 10;
            bb.CommonModeIQOffsetVolts = 0.5;
            bb.DifferentialModeIOffsetMVolt = 50;
            bb.IQAdjustments = EsgRfSrcIqAdjustments.IQA_ON;
            bb.IQCorrectionOptimizedPath = EsgRfSrcIqPath.IQPath_Ext;
            bb.IQSignalSource = EsgRfSrcIqSource.IQSum;
            bb.InternalPhasePolarity = EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_INVERTED;
            bb.CommonModeIQOffsetRange = EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_FINE;
            bb.BurstEnvelopeState = EsgRfSrcOnOff.ESGRFSRC_ON;
            Assert.Equal(new[] { ":DM:IQAD:IOFF 2.5%", ":DM:IQAD:QOFF -1%", ":DM:IQAD:GAIN 0.5DB", ":DM:IQAD:QSKEW 3DEG",
                ":DM:IQAD:SKEW 5PSEC", ":DM:IQAD:DELAY 20PSEC", ":DM:IQAD:EXT:IOFFSET 25MV", ":DM:IQAD:EXT:QOFFSET 10MV",
                ":DM:IQAD:EXT:COFF 0.5V", ":DM:IQAD:EXT:DIOFFSET 50MV", ":DM:IQADjustment:STATe ON", ":DM:CORR:OPT EXT",
                ":DM:SOUR SUM", ":DM:POL INV", ":DM:IQAD:EXT:CMRANGE FINE", ":BURS:STAT ON" }, io.Sent);
            Assert.Equal(EsgRfSrcIqPath.IQPath_Ext, bb.IQCorrectionOptimizedPath);
            Assert.Equal(EsgRfSrcIqSource.IQSum, bb.IQSignalSource);
            Assert.Equal(EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_INVERTED, bb.InternalPhasePolarity);
            Assert.Equal(EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_FINE, bb.CommonModeIQOffsetRange);
            io.Replies["DM:IQAD:IOFF?"] = "2.5";
            io.Replies["DM:IQAD:QOFF?"] = "-1";
            io.Replies["DM:IQAD:GAIN?"] = "0.5";
            io.Replies["DM:IQAD:QSKEW?"] = "3";
            // The external offsets read back from volts, so a reply of 0.025 reads as 25 mV.
            io.Replies["DM:IQAD:EXT:IOFFSET?"] = "0.025";
            io.Replies["DM:IQAD:EXT:QOFFSET?"] = "0.01";
            io.Replies["DM:IQAD:EXT:COFF?"] = "0.5";
            Assert.Equal(2.5, bb.IOffsetAdjustmentPercent);
            Assert.Equal(-1, bb.QOffsetAdjustmentPercent);
            Assert.Equal(0.5, bb.IQGainBalanceAdjustmentDB);
            Assert.Equal(3, bb.QuadratureAngleAdjustmentDeg);
            Assert.Equal(25, bb.ExtIOffsetAdjustmentMVolt);
            Assert.Equal(10, bb.ExtQOffsetAdjustmentMVolt);
            Assert.Equal(0.5, bb.CommonModeIQOffsetVolts);
            // A reply of 1 gives IQA_ON, while the text 'ON' gives -1 cast to the enum.
            io.Replies["DM:IQADJUSTMENT:STATE?"] = "1";
            Assert.Equal(EsgRfSrcIqAdjustments.IQA_ON, bb.IQAdjustments);
            io.Replies["DM:IQADJUSTMENT:STATE?"] = "ON";
            Assert.Equal((EsgRfSrcIqAdjustments)(-1), bb.IQAdjustments);
            io.Replies["DM:STAT?"] = "1";
            io.Replies["BURS:STAT?"] = "0";
            Assert.Equal(EsgRfSrcOnOff.ON, bb.IQModulationOnOff);
            Assert.Equal(EsgRfSrcOnOff.OFF, bb.BurstEnvelopeState);
            esg.Dispose();
        }

        [Fact]
        public void BaseBandIQCalibration()
        {
            var esg = Esg(out var io, out var fio);
            var bb = esg.BaseBand;
            // ExecuteIQCal writes the calibration type. ConfigureUserIQCalibrationMHz writes
            // start, stop and ':CAL:IQ:USER ' with a trailing space, pinned exactly. These are
            // bits 1, 2 and 4, so failing stop and user gives 2 + 4 = 6.
            bb.ExecuteIQCal = EsgRfSrcIqCalType.ESGRFSRC_IQ_CAL_DC;
            bb.ExecuteIQCal = EsgRfSrcIqCalType.ESGRFSRC_IQ_CAL_FULL;
            Assert.Equal(0, bb.ConfigureUserIQCalibrationMHz(2400, 2500));
            Assert.Equal(new[] { ":CAL:IQ:DC", ":CAL:IQ:FULL", ":CAL:IQ:START 2400MHZ", ":CAL:IQ:STOP 2500MHZ", ":CAL:IQ:USER " },
                io.Sent);
            fio.FailOn = new[] { ":CAL:IQ:STOP", ":CAL:IQ:USER" };
            Assert.Equal(2 + 4, bb.ConfigureUserIQCalibrationMHz(2400, 2500));
            esg.Dispose();
        }

        [Fact]
        public void ExtInputQuadratureAngleSetsAndReadsTheExternalSkew()
        {
            var esg = Esg(out var io);
            // This reply differs from 2.5, so the readback passing shows the getter reads the
            // stored EXT:QSKEW setting and not the Q offset.
            io.Replies["DM:IQAD:EXT:QOFFSET?"] = "0.01";
            esg.BaseBand.ExtInputQuadratureAngleAdjust = 2.5;
            Assert.Equal(new[] { ":DM:IQAD:EXT:QSKEW 2.5" }, io.Sent);
            Assert.Equal(2.5, esg.BaseBand.ExtInputQuadratureAngleAdjust);
            esg.Dispose();
        }

        [Fact]
        public void SkewAndDelayReadBackInPicoseconds()
        {
            var esg = Esg(out var io);
            // Skew and delay replies are in seconds and read back in picoseconds, so 5E-12 reads
            // as 5. The 9-digit precision absorbs rounding from the scaling.
            io.Replies["DM:IQAD:SKEW?"] = "5E-12";
            io.Replies["DM:IQAD:DELAY?"] = "2E-11";
            Assert.Equal(5, esg.BaseBand.IQSkewAdjustmentPSec, 9);
            Assert.Equal(20, esg.BaseBand.IqDelayAdjustmentPSec, 9);
            esg.Dispose();
        }

        [Fact]
        public void DifferentialOffsetsReadBackInMillivolts()
        {
            var esg = Esg(out var io);
            // Differential offsets read back from volts in millivolts, so 0.05 reads as 50.
            io.Replies["DM:IQAD:EXT:DIOFFSET?"] = "0.05";
            io.Replies["DM:IQAD:EXT:DQOFFSET?"] = "0.02";
            Assert.Equal(50, esg.BaseBand.DifferentialModeIOffsetMVolt, 9);
            Assert.Equal(20, esg.BaseBand.DifferentialModeQOffsetMVolt, 9);
            esg.Dispose();
        }

        [Fact]
        public void StatusClearStatusSendsCls()
        {
            var esg = Esg(out var io);
            // ClearStatus writes only *CLS.
            esg.Status.ClearStatus();
            Assert.Equal(new[] { "*CLS" }, io.Sent);
            esg.Dispose();
        }
    }
}
