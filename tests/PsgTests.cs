/*
 * Drives each part of the PSG RF source driver against a SimulatedInstrument and checks two
 * things: the exact command strings it writes, and the values it parses from canned query replies.
 * Every test builds a fresh instrument and driver, takes one sub-system object off the driver and
 * disposes the driver at the end. The Sends helper clears the record of writes, runs an action,
 * then requires the recorded writes to match an expected list in order, so spelling, suffixes and
 * ordering are all part of what is checked. Replies entries prime the answer to a query, and
 * FailingIO wraps the simulator so that chosen writes fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class PsgTests
    {
        /// <summary>
        /// Identity string given to every instrument; SourceSystem.Identity is expected to hand it
        /// back unchanged.
        /// </summary>
        const string Idn = "Agilent Technologies,E8267D,US123,C.06.10";

        /// <summary>
        /// Runs act and asserts that it produced exactly the listed writes; with an empty commands
        /// array it asserts that nothing at all was written.
        /// </summary>
        static void Sends(SimulatedInstrument io, Action act, params string[] commands)
        {
            // Clearing first keeps writes from earlier steps in the same test out of the
            // comparison, so only the writes made by act are judged.
            io.Sent.Clear();
            act();
            // Assert.Equal on two sequences compares element by element, so a missing, extra,
            // reordered or differently spelled write fails the test.
            Assert.Equal(commands, io.Sent);
        }

        [Fact]
        public void AmplitudeModulationSetsReadsAndConfigures()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var am = psg.AmplitudeModulation;
            // Each setter sends one command, in the order the assignments run; the linear depth,
            // exponential depth and rate each carry their own command header, and the rate gets an
            // Hz suffix.
            Sends(io, () =>
            {
                am.AMOnOff = PsgRfSrcAMState.ON; am.AMSource = PsgRfSrcAMSource.EXT; am.AMType = PsgRfSrcAMType.EXP;
                am.AMMode = PsgRfSrcAMMode.DEEP; am.AMDepthLinearPercent = 30; am.AMDepthExponentialDBm = 20; am.AMRateHz = 1000;
            }, ":AM:STAT ON", ":AM:SOUR EXT", ":AM:TYPE EXP", ":AM:MODE DEEP", ":AM:DEPTH:LIN 30", ":AM:DEPTH:EXP 20", ":AM:INT:FREQ 1000Hz");
            // Only the rate query is primed; the other getters are expected to report the values
            // just written without a canned reply of their own.
            io.Replies["AM:INT:FREQ?"] = "1000";
            Assert.Equal(PsgRfSrcAMState.ON, am.AMOnOff);
            Assert.Equal(PsgRfSrcAMSource.EXT, am.AMSource);
            Assert.Equal(PsgRfSrcAMType.EXP, am.AMType);
            Assert.Equal(PsgRfSrcAMMode.DEEP, am.AMMode);
            Assert.Equal(30, am.AMDepthLinearPercent);
            Assert.Equal(20, am.AMDepthExponentialDBm);
            Assert.Equal(1000, am.AMRateHz);
            // A numeric state reply is mapped back to the enum, so 0 is expected to read as OFF.
            io.Replies["AM:STAT?"] = "0";
            Assert.Equal(PsgRfSrcAMState.OFF, am.AMOnOff);
            // Seeding with 1 makes the later check against 0 prove that Configure itself returned
            // 0 rather than the variable keeping its start value.
            int result = 1;
            // Configure writes rate before depth, unlike the setter sequence above; with type LIN
            // the last argument, 40, goes to the linear-depth command, and 500 becomes the
            // internal rate in Hz.
            Sends(io, () => result = am.Configure(PsgRfSrcAMState.OFF, PsgRfSrcAMSource.INT, PsgRfSrcAMType.LIN, PsgRfSrcAMMode.NORM, 500, 40),
                ":AM:STAT OFF", ":AM:SOUR INT", ":AM:TYPE LIN", ":AM:MODE NORM", ":AM:INT:FREQ 500Hz", ":AM:DEPTH:LIN 40");
            // 0 means no write failed; the bitmask test near the end shows each failed write
            // adding its own bit.
            Assert.Equal(0, result);
            psg.Dispose();
        }

        [Fact]
        public void FrequencyModulationSetsReadsAndConfigures()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var fm = psg.FrequenceModulation;
            // On and External become the ON and EXT tokens, and both rate and deviation are
            // written with an Hz suffix.
            Sends(io, () => { fm.FMOnOff = PsgRfSrcFMState.On; fm.FMSource = PsgRfSrcFMSource.External; fm.FMRateHz = 1000; fm.FMDeviationHz = 5000; },
                ":FM:STAT ON", ":FM:SOUR EXT", ":FM:INT:FREQ 1000Hz", ":FM:DEV 5000Hz");
            io.Replies["FM:STAT?"] = "1";
            io.Replies["FM:INT:FREQ?"] = "1000";
            io.Replies["FM:DEV?"] = "5000";
            Assert.Equal(PsgRfSrcFMState.On, fm.FMOnOff);
            Assert.Equal(PsgRfSrcFMSource.External, fm.FMSource);
            Assert.Equal(1000, fm.FMRateHz);
            Assert.Equal(5000, fm.FMDeviationHz);
            // An empty reply cannot be mapped to On or Off, so the state is expected to read as
            // Unknown.
            io.Replies["FM:STAT?"] = "";
            Assert.Equal(PsgRfSrcFMState.Unknown, fm.FMOnOff);
            int result = 1;
            // Configure takes state, source, rate and deviation in that order and sends one
            // command per argument in the same order.
            Sends(io, () => result = fm.Configure(PsgRfSrcFMState.Off, PsgRfSrcFMSource.Internal, 200, 100),
                ":FM:STAT OFF", ":FM:SOUR INT", ":FM:INT:FREQ 200Hz", ":FM:DEV 100Hz");
            Assert.Equal(0, result);
            psg.Dispose();
        }

        [Fact]
        public void PhaseModulationSetsReadsAndConfigures()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var pm = psg.PhaseModulation;
            Sends(io, () =>
            {
                // Bandwidth HIGH is written through the BWID header, and deviation in radians
                // carries a Rad suffix.
                pm.PMOnOff = PsgRfSrcPMState.ON; pm.PMSource = PsgRfSrcPMSource.EXT; pm.PMSelectBandwidth = PsgRfSrcPMSelectBW.HIGH;
                pm.PMRateHz = 100; pm.PMDeviationRad = 1.5;
            }, ":PM:STAT ON", ":PM:SOUR EXT", ":PM:BWID HIGH", ":PM:INT:FREQ 100Hz", ":PM:DEV 1.5Rad");
            io.Replies["PM:STAT?"] = "1";
            io.Replies["PM:INT:FREQ?"] = "100";
            io.Replies["PM:DEV?"] = "1.5";
            Assert.Equal(PsgRfSrcPMState.ON, pm.PMOnOff);
            Assert.Equal(PsgRfSrcPMSource.EXT, pm.PMSource);
            Assert.Equal(PsgRfSrcPMSelectBW.HIGH, pm.PMSelectBandwidth);
            Assert.Equal(100, pm.PMRateHz);
            Assert.Equal(1.5, pm.PMDeviationRad);
            // An empty source reply is expected to yield Source_Err, the error member of the
            // source enum.
            io.Replies["PM:SOUR?"] = "";
            Assert.Equal(PsgRfSrcPMSource.Source_Err, pm.PMSource);
            int result = 1;
            // The Configure path writes the deviation with an upper-case RAD suffix, and Sends
            // compares the text exactly.
            Sends(io, () => result = pm.Configure(PsgRfSrcPMState.OFF, PsgRfSrcPMSource.INT, PsgRfSrcPMSelectBW.NORM, 10, 0.5),
                ":PM:STAT OFF", ":PM:SOUR INT", ":PM:BWID NORM", ":PM:INT:FREQ 10Hz", ":PM:DEV 0.5RAD");
            Assert.Equal(0, result);
            psg.Dispose();
        }

        [Fact]
        public void PulseModulationSetsReadsAndConfiguresEachPulseType()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var pulse = psg.PulseModulation;
            Sends(io, () =>
            {
                // Choosing the pulse type writes to the internal-source header (SOUR:INT), not to
                // the plain SOUR header that PulseSource uses.
                pulse.PulseOnOff = PsgRfSrcPulseState.ON; pulse.PulseSource = PsgRfSrcPulseSource.EXT; pulse.PulseModType = PsgRfSrcPulseType.Squarewave;
                // The property setters write periods, widths and delays with a SEC suffix and the
                // rate with HZ.
                pulse.PulseModPulsePeriodSec = 0.001; pulse.PulseModPulseWidthSec = 0.0002; pulse.PulseModPulseDelaySec = 0.0003; pulse.PulseModPulseRateHz = 1000;
            }, ":PULM:STAT ON", ":PULM:SOUR EXT", ":PULM:SOUR:INT SQU", ":PULM:INT:PER 0.001SEC", ":PULM:INT:PWID 0.0002SEC",
               ":PULM:INT:DEL 0.0003SEC", ":PULM:INT:FREQ 1000HZ");
            // The source and type getters have no primed reply here; they are expected to report
            // what was just written.
            io.Replies["PULM:STAT?"] = "1";
            io.Replies["PULM:INT:PER?"] = "0.001";
            io.Replies["PULM:INT:PWID?"] = "0.0002";
            io.Replies["PULM:INT:DEL?"] = "0.0003";
            io.Replies["PULM:INT:FREQ?"] = "1000";
            Assert.Equal(PsgRfSrcPulseState.ON, pulse.PulseOnOff);
            Assert.Equal(PsgRfSrcPulseSource.EXT, pulse.PulseSource);
            Assert.Equal(PsgRfSrcPulseType.Squarewave, pulse.PulseModType);
            Assert.Equal(0.001, pulse.PulseModPulsePeriodSec);
            Assert.Equal(0.0002, pulse.PulseModPulseWidthSec);
            Assert.Equal(0.0003, pulse.PulseModPulseDelaySec);
            Assert.Equal(1000, pulse.PulseModPulseRateHz);
            // One list gathers all four Configure results so they can be checked together after a
            // single Sends comparison.
            var results = new List<int>();
            Sends(io, () =>
            {
                // Each Configure method writes state and pulse type first, then its own timing
                // commands with a lower-case s or Hz suffix. Free-run writes period, delay, width;
                // gated writes period, width; square writes only the rate; triggered writes delay,
                // period, width.
                results.Add(pulse.ConfigureFreeRunPulse(PsgRfSrcPulseState.ON, 0.001, 0.0002, 0.0003));
                results.Add(pulse.ConfigureGatedPulse(PsgRfSrcPulseState.OFF, 0.002, 0.001));
                results.Add(pulse.ConfigureSquarePulse(PsgRfSrcPulseState.ON, 1000));
                results.Add(pulse.ConfigureTriggeredPulse(PsgRfSrcPulseState.ON, 0.001, 0.0002, 0.0003));
            }, ":PULM:STAT ON", ":PULM:SOUR:INT FRUN", ":PULM:INT:PER 0.001s", ":PULM:INT:DEL 0.0003s", ":PULM:INT:PWID 0.0002s",
               ":PULM:STAT OFF", ":PULM:SOUR:INT GATE", ":PULM:INT:PER 0.002s", ":PULM:INT:PWID 0.001s",
               ":PULM:STAT ON", ":PULM:SOUR:INT SQU", ":PULM:INT:FREQ 1000Hz",
               ":PULM:STAT ON", ":PULM:SOUR:INT TRIG", ":PULM:INT:DEL 0.0003s", ":PULM:INT:PER 0.001s", ":PULM:INT:PWID 0.0002s");
            // Every pulse configuration is expected to report 0, meaning no write failed.
            Assert.Equal(new[] { 0, 0, 0, 0 }, results);
            psg.Dispose();
        }

        [Fact]
        public void StepSweepSetsReadsConfiguresAndTriggers()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var ss = psg.StepSweep;
            Sends(io, () =>
            {
                // Every start or stop assignment for frequency and power first switches that
                // quantity's mode to LIST, so four setters produce eight writes.
                ss.StepSweepStartFreqMHz = 100; ss.StepSweepEndFreqMHz = 200; ss.StepSweepStartPowerDBm = -10; ss.StepSweepEndPowerDBm = 0;
                // SINGLE repeat becomes ":INITiate:CONTinuous:ALL OFF"; the dwell time goes out
                // with a SEC suffix.
                ss.StepSweepNumPoints = 11; ss.StepSweepDwellTimeSec = 0.01; ss.StepSweepRepeat = PsgRfSrcSweepRepeat.SINGLE;
                ss.StepSweepDirection = PsgRfSrcSweepDirection.DOWN; ss.StepSweepType = PsgRfSrcSweepType.LIST;
            }, ":SOURce:FREQuency:MODE LIST", ":SOURce:FREQuency:STARt 100MHZ", ":SOURce:FREQuency:MODE LIST", ":SOURce:FREQuency:STOP 200MHZ",
               ":SOURce:POWer:MODE LIST", ":SOURce:POWer:STARt -10DBM", ":SOURce:POWer:MODE LIST", ":SOURce:POWer:STOP 0DBM",
               ":SOURce:SWEep:POINts 11", ":SOURce:SWEep:DWELl 0.01SEC", ":INITiate:CONTinuous:ALL OFF", ":LIST:DIR DOWN", ":SOURce:LIST:TYPE LIST");
            // Frequency replies come back in Hz in scientific form and are converted to MHz:
            // +1.00000000000E+08 divided by 1e6 gives 100, and +2.00000000000E+08 gives 200.
            io.Replies["SOURCE:FREQUENCY:START?"] = "+1.00000000000E+08";
            io.Replies["SOURCE:FREQUENCY:STOP?"] = "+2.00000000000E+08";
            io.Replies["SOURCE:POWER:START?"] = "-10";
            io.Replies["SOURCE:POWER:STOP?"] = "0";
            io.Replies["SOURCE:SWEEP:DWELL?"] = "0.01";
            // A reply of 0 for continuous mode is expected to read back as SINGLE repeat.
            io.Replies["INITIATE:CONTINUOUS:ALL?"] = "0";
            Assert.Equal(100, ss.StepSweepStartFreqMHz);
            Assert.Equal(200, ss.StepSweepEndFreqMHz);
            Assert.Equal(-10, ss.StepSweepStartPowerDBm);
            Assert.Equal(0, ss.StepSweepEndPowerDBm);
            // The point count, direction and type have no primed reply and are expected to match
            // what the setters wrote.
            Assert.Equal(11, ss.StepSweepNumPoints);
            Assert.Equal(0.01, ss.StepSweepDwellTimeSec);
            Assert.Equal(PsgRfSrcSweepRepeat.SINGLE, ss.StepSweepRepeat);
            Assert.Equal(PsgRfSrcSweepDirection.DOWN, ss.StepSweepDirection);
            Assert.Equal(PsgRfSrcSweepType.LIST, ss.StepSweepType);
            int result = 1;
            // ConfigureStepSweep writes the limits and the repeat, points, dwell and direction
            // first, then puts both modes in LIST, turns modulation and RF output on, sets the
            // list trigger to IMM and finally sends *TRG. Continuous repeat maps to ALL ON.
            Sends(io, () => result = ss.ConfigureStepSweep(100, 200, -10, 0, PsgRfSrcSweepRepeat.Continuous, 11, 0.01, PsgRfSrcSweepDirection.UP),
                ":SOURce:FREQuency:STARt 100MHZ", ":SOURce:FREQuency:STOP 200MHZ", ":SOURce:POWer:STARt -10DBM", ":SOURce:POWer:STOP 0DBM",
                ":INITiate:CONTinuous:ALL ON", ":SOURce:SWEep:POINts 11", ":SOURce:SWEep:DWELl 0.01s", ":LIST:DIR UP",
                ":SOURce:FREQuency:MODE LIST", ":SOURCE:POWer:MODE LIST", ":OUTPut:MODulation ON", ":OUTPut:STATe ON", ":LIST:TRIG:SOUR IMM", "*TRG");
            Assert.Equal(0, result);
            // An object list keeps the boxed return types distinct: Assert.Equal on objects
            // compares type as well as value, so the Errors results and the int results are
            // checked separately.
            var results = new List<object>();
            Sends(io, () =>
            {
                // Point-trigger methods write the list trigger source; sweep-trigger methods write
                // the sequence trigger source.
                results.Add(ss.ConfigurePointTriggerFreeRun()); results.Add(ss.ConfigureSweepTriggerFreeRun());
                results.Add(ss.ConfigurePointTriggerBus()); results.Add(ss.ConfigureSweepTriggerBus());
                results.Add(ss.ConfigurePointTriggerKey()); results.Add(ss.ConfigureSweepTriggerKey());
                // The external variants also set the slope: Falling maps to NEGative and Rising to
                // POSitive. The point form writes source then slope; the sweep form writes slope
                // then source.
                results.Add(ss.ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity.Falling));
                results.Add(ss.ConfigureSweepTriggerExt(PsgRfSrcTriggerInPolarity.Rising));
            }, ":SOURce:LIST:TRIGger:SOURce IMM", ":TRIGger:SEQuence:SOURce IMM", ":SOURce:LIST:TRIGger:SOURce BUS", ":TRIGger:SEQuence:SOURce BUS",
               ":SOURce:LIST:TRIGger:SOURce KEY", ":TRIGger:SEQuence:SOURce KEY",
               ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative", ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SEQuence:SLOPe POSitive");
            // The six non-external trigger methods are expected to return Errors.NoError.
            Assert.All(results.Take(6), r => Assert.Equal(Errors.NoError, r));
            // The two external-trigger methods are expected to return the int 0 instead of an
            // Errors value.
            Assert.Equal(new object[] { 0, 0 }, results.Skip(6));
            // The point source is read from the list-trigger query and the sweep source from the
            // TRIG:SOUR query, so each needs its own reply.
            io.Replies["SOURCE:LIST:TRIGGER:SOURCE?"] = "BUS";
            io.Replies["TRIG:SOUR?"] = "EXT";
            Assert.Equal(PsgRfSrcTriggerSource.BUS, ss.GetPointTriggerSource);
            // The reply EXT is expected to map to EXT1.
            Assert.Equal(PsgRfSrcTriggerSource.EXT1, ss.GetSweepTriggerSource);
            io.Replies["TRIG:SOUR?"] = "IMMEDIATE";
            // A reply the mapping does not recognise is expected to come back as the enum value
            // -1.
            Assert.Equal(-1, (int)ss.GetSweepTriggerSource);
            psg.Dispose();
        }

        [Fact]
        public void ListSweepConfiguresCountsPointsSelectsTypeAndTriggers()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var ls = psg.ListSweep;
            int result = 1;
            // Each list goes out as one comma-separated command with units added: MHZ for
            // frequencies, DBM for powers and S for dwells. Continuous repeat then sends
            // ":INITiate:CONTinuous ON", without :ALL. The modes, list trigger and outputs follow.
            Sends(io, () => result = ls.ConfigureListSweep(new List<double> { 100, 200 }, new List<double> { -10, -5 }, new List<double> { 0.01, 0.02 }, PsgRfSrcSweepRepeat.Continuous),
                ":SOURce:LIST:FREQuency 100MHZ,200MHZ", ":SOURce:LIST:POWER -10DBM,-5DBM", ":SOURce:LIST:DWELL 0.01S,0.02S", ":INITiate:CONTinuous ON",
                ":SOURce:FREQuency:MODE LIST", ":SOURce:POWer:MODE LIST", ":SOURce:LIST:TRIGger:SOURce IMM", ":OUTPut:MODulation:STATe ON", ":OUTPut:STATe ON");
            Assert.Equal(0, result);
            // The point count is gathered from four separate count queries, so all four are primed
            // with the same value.
            foreach (string q in new[] { "SOURCE:LIST:FREQUENCY:POINTS?", "SOURCE:LIST:POWER:POINTS?", "LIST:WAV:POIN?", "LIST:DWEL:POIN?" })
                io.Replies[q] = "2";
            // When all four counts agree at 2, that shared count is returned.
            Assert.Equal(2, ls.GetNumListSweepPoints);
            // Once the dwell count drops to 1 the counts no longer agree, and the getter is
            // expected to return -1.
            io.Replies["LIST:DWEL:POIN?"] = "1";
            Assert.Equal(-1, ls.GetNumListSweepPoints);
            // On the list-sweep object, both the sweep type and the repeat are written through the
            // same commands that the step-sweep object uses.
            Sends(io, () => { ls.SelectSweepType = PsgRfSrcSweepType.List; ls.ListSweepRepeat = PsgRfSrcSweepRepeat.Single; },
                ":SOURce:LIST:TYPE LIST", ":INITiate:CONTinuous:ALL OFF");
            Assert.Equal(PsgRfSrcSweepType.List, ls.SelectSweepType);
            // A reply of 1 for continuous mode is expected to read back as Continuous repeat.
            io.Replies["INITIATE:CONTINUOUS:ALL?"] = "1";
            Assert.Equal(PsgRfSrcSweepRepeat.Continuous, ls.ListSweepRepeat);
            var results = new List<object>();
            Sends(io, () =>
            {
                // The trigger methods here are expected to write the same commands as their
                // step-sweep counterparts, apart from the sweep-external slope header checked
                // below.
                results.Add(ls.ConfigurePointTriggerFreeRun()); results.Add(ls.ConfigureSweepTriggerFreeRun());
                results.Add(ls.ConfigurePointTriggerBus()); results.Add(ls.ConfigureSweepTriggerBus());
                results.Add(ls.ConfigurePointTriggerKey()); results.Add(ls.ConfigureSweepTriggerKey());
                // Negative and Positive are accepted as polarity names and map to NEGative and
                // POSitive.
                results.Add(ls.ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity.Negative));
                results.Add(ls.ConfigureSweepTriggerExt(PsgRfSrcTriggerInPolarity.Positive));
            }, ":SOURce:LIST:TRIGger:SOURce IMM", ":TRIGger:SEQuence:SOURce IMM", ":SOURce:LIST:TRIGger:SOURce BUS", ":TRIGger:SEQuence:SOURce BUS",
               ":SOURce:LIST:TRIGger:SOURce KEY", ":TRIGger:SEQuence:SOURce KEY",
               ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative", ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SLOPe POSitive");
            // As in the step-sweep test, the first six results must be Errors values and the
            // external ones plain ints.
            Assert.All(results.Take(6), r => Assert.Equal(Errors.NoError, r));
            Assert.Equal(new object[] { 0, 0 }, results.Skip(6));
            io.Replies["SOURCE:LIST:TRIGGER:SOURCE?"] = "KEY";
            io.Replies["TRIGGER:SEQUENCE:SOURCE?"] = "IMM";
            // KEY is expected to map to FrontPanel, and IMM to Immediate.
            Assert.Equal(PsgRfSrcTriggerSource.FrontPanel, ls.GetPointTriggerSource);
            Assert.Equal(PsgRfSrcTriggerSource.Immediate, ls.GetSweepTriggerSource);
            psg.Dispose();
        }

        [Fact]
        public void ListSweepWithListsOfUnequalLengthSendsNothing()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // Starting from 0 makes the -1 check below prove that the call itself returned -1.
            int result = 0;
            // No expected commands are passed, so the lengths are checked before anything is
            // written: two frequencies, one power and two dwells produce zero writes.
            Sends(io, () => result = psg.ListSweep.ConfigureListSweep(new List<double> { 100, 200 }, new List<double> { -10 }, new List<double> { 0.01, 0.02 }, PsgRfSrcSweepRepeat.Single));
            // The length mismatch is reported as -1, separately from the bitmask used for failed
            // writes.
            Assert.Equal(-1, result);
            psg.Dispose();
        }

        [Fact]
        public void SourceSystemCoversFrequencyPowerSwitchesAndHousekeeping()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var sys = psg.SourceSystem;
            Sends(io, () =>
            {
                // The frequency is written in MHz with the value as given, and the power goes out
                // on the full POWer:LEVel:IMMediate:AMPLitude path with a DBM suffix.
                sys.SetFrequencyMHz(2400.5); sys.SetPowerdBm(-10); sys.RFOnOff = PsgRfSrcOnOff.On;
                // IQOnOff drives the DM state, and setting OperationComplete to true sends *OPC.
                sys.ModulationOnOff = PsgRfSrcOnOff.Off; sys.IQOnOff = PsgRfSrcOnOff.ON; sys.OperationComplete = true;
            }, ":SOURce:FREQuency:CW 2400.5MHz", ":SOURce:POWer:LEVel:IMMediate:AMPLitude -10DBM", ":OUTPut:STATe ON",
               ":OUTPut:MODulation:STATe OFF", ":SOURce:DM:STATe ON", "*OPC");
            // The quoted options and IP replies are expected back with their quote marks still in
            // place.
            io.Replies["SOURCE:FREQUENCY:CW?"] = "+2.40050000000E+09";
            io.Replies["OUTPUT:STATE?"] = "1";
            io.Replies["OUTPUT:MODULATION:STATE?"] = "0";
            io.Replies["SOURCE:DM:STATE?"] = "1";
            io.Replies["DIAG:INFO:OPT?"] = "\"UNT,1EA\"";
            io.Replies["SYSTEM:COMMUNICATE:LAN:IP?"] = "\"10.0.0.2\"";
            // GetFrequency returns the reply text unparsed, still in Hz and in scientific form.
            Assert.Equal("+2.40050000000E+09", sys.GetFrequency());
            // GetPower has no primed reply and is expected to return the level in the form it was
            // written.
            Assert.Equal("-10DBM", sys.GetPower());
            Assert.Equal(PsgRfSrcOnOff.On, sys.RFOnOff);
            Assert.Equal(PsgRfSrcOnOff.Off, sys.ModulationOnOff);
            Assert.Equal(PsgRfSrcOnOff.ON, sys.IQOnOff);
            Assert.Equal(Idn, sys.Identity);
            Assert.Equal("\"UNT,1EA\"", sys.GetOptions);
            Assert.Equal("\"10.0.0.2\"", sys.GetIPAddress);
            // Without a primed reply, the simulator's default *OPC? answer is expected to count as
            // complete.
            Assert.True(sys.OperationComplete);
            // The error message is likewise read from the simulator's default, which is the
            // no-error entry.
            Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
            // Preset sends *RST followed by *CLS and reports NoError when both succeed.
            Sends(io, () => Assert.Equal(Errors.NoError, sys.Preset()), "*RST", "*CLS");
            // With the default no-error reply, the drain loop stops after a single error query.
            Sends(io, () => sys.ClearSystemErrorQueue(), "SYSTEM:ERROR?");
            // The timeout set here must still be 5000 after SelfTest, so any change SelfTest makes
            // to it has to be undone.
            psg.DeviceTimeOutmSec = 5000;
            Assert.Equal("PASS", sys.SelfTest());
            Assert.Equal(5000, psg.DeviceTimeOutmSec);
            // The self-test result is decided from the *TST? reply: the default gives PASS, and +1
            // gives FAIL.
            io.Replies["*TST?"] = "+1";
            Assert.Equal("FAIL", sys.SelfTest());
            psg.Dispose();
        }

        [Fact]
        public void SourceSystemEdgeCases()
        {
            // FailingIO wraps a simulator exposed as Sim; its Sent and Replies behave as they do
            // on a plain SimulatedInstrument.
            var io = new FailingIO(Idn);
            var psg = new PSGRfSource(io);
            var sys = psg.SourceSystem;
            // This reply never reports no-error, so ClearSystemErrorQueue cannot stop early and
            // instead runs into its cap.
            io.Sim.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
            io.Sim.Sent.Clear();
            sys.ClearSystemErrorQueue();
            // The drain is bounded: with a permanent error the query is sent 101 times and then
            // given up.
            Assert.Equal(101, io.Sim.Sent.Count(c => c == "SYSTEM:ERROR?"));
            io.Sim.Replies["*OPC?"] = "busy";
            // Any reply other than the completion answer, such as busy, reads as not complete.
            Assert.False(sys.OperationComplete);
            io.Sim.Replies["SOURCE:DM:STATE?"] = "";
            // An empty DM state reply is expected to map to IQON_Err.
            Assert.Equal(PsgRfSrcOnOff.IQON_Err, sys.IQOnOff);
            // Making *RST fail tests that Preset stops at the first failure.
            io.FailOn = new[] { "*RST" };
            io.Sim.Sent.Clear();
            Assert.Equal(Errors.ComError, sys.Preset());
            // Failed writes are not recorded, and *CLS is never attempted, so Sent stays empty
            // while Preset returns ComError.
            Assert.Empty(io.Sim.Sent);
            psg.Dispose();
        }

        [Fact]
        public void AttenuatorLevelHoldBypassAndAlc()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var att = psg.Attenuator;
            Sends(io, () =>
            {
                // Hold On is written as AUTO OFF: holding the attenuator means turning automatic
                // attenuation off.
                att.AttenuatorLevel = 10; att.AttenuatorHold = PsgRfSrcAttenHold.On; att.AttenuatorBypass = PsgRfSrcAttenBypass.Off;
                att.AlcMode = PsgRfSrcAlcState.Off; att.AlcLevel = 2;
            }, ":SOURce:POWer:ATTenuation 10", ":SOURce:POWer:ATTenuation:AUTO OFF", ":POW:ATT:BYPASS OFF", ":SOURce:POWer:ALC:STATe OFF", ":SOURce:POWer:ALC:LEVel 2");
            // For the same reason an auto reply of 0 reads as Hold On, while a bypass reply of 1
            // reads as Bypass On.
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "0";
            io.Replies["POW:ATT:BYPASS?"] = "1";
            io.Replies["SOURCE:POWER:ALC:STATE?"] = "0";
            // The attenuation level and ALC level have no primed reply and are expected to echo
            // what was written.
            Assert.Equal(10, att.AttenuatorLevel);
            Assert.Equal(PsgRfSrcAttenHold.On, att.AttenuatorHold);
            Assert.Equal(PsgRfSrcAttenBypass.On, att.AttenuatorBypass);
            Assert.Equal(PsgRfSrcAlcState.Off, att.AlcMode);
            Assert.Equal(2, att.AlcLevel);
            // Auto 1 is expected to flip the hold reading to Off.
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "1";
            Assert.Equal(PsgRfSrcAttenHold.Off, att.AttenuatorHold);
            // An empty ALC reply maps to Unknown.
            io.Replies["SOURCE:POWER:ALC:STATE?"] = "";
            Assert.Equal(PsgRfSrcAlcState.Unknown, att.AlcMode);
            psg.Dispose();
        }

        [Fact]
        public void CustomArbModulationSymbolRateSetupAndFilters()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var arb = psg.CustomArb;
            Sends(io, () =>
            {
                // The symbol rate is written in Msps as given, and the clock rate in MHz.
                arb.CustumDigModType = PsgRfSrcDigModType.Qam64; arb.SymbolRateMsps = 0.0243; arb.ArbClockRateMHz = 100;
                arb.CustomDigModState = PsgRfSrcCustDigMid.GSM; arb.DigModulationOnOff = PsgRfSrcOnOff.ON;
                arb.ModulationOnOff = PsgRfSrcOnOff.ON; arb.RFOnOff = PsgRfSrcOnOff.OFF;
            }, ":RAD:DMOD:ARB:MOD:TYPE QAM64", ":RAD:DMOD:ARB:SRATE 0.0243MSPS", ":RAD:DMOD:ARB:SCLOCK:RATE 100MHz", ":RAD:DMOD:ARB:SETUP GSM",
               ":RAD:DMOD:ARB ON", ":OUTP:MOD:STATE ON", ":OUTP OFF");
            // The symbol-rate reply is in symbols per second: 24300 divided by 1e6 gives 0.0243
            // Msps, which is compared to 12 decimal places to tolerate floating-point rounding.
            io.Replies["RAD:DMOD:ARB:SRATE?"] = "24300";
            // The clock reply is in Hz: 100000000 divided by 1e6 gives 100 MHz.
            io.Replies["RAD:DMOD:ARB:SCLOCK:RATE?"] = "100000000";
            io.Replies["RAD:DMOD:ARB?"] = "1";
            io.Replies["OUTP:MOD:STATE?"] = "1";
            // RFOnOff is read through OUTP:STAT? even though it was written as ":OUTP OFF".
            io.Replies["OUTP:STAT?"] = "0";
            Assert.Equal(PsgRfSrcDigModType.Qam64, arb.CustumDigModType);
            Assert.Equal(0.0243, arb.SymbolRateMsps, 12);
            Assert.Equal(100, arb.ArbClockRateMHz);
            // The setup and the modulation type have no primed reply and are expected to echo what
            // was written.
            Assert.Equal(PsgRfSrcCustDigMid.GSM, arb.CustomDigModState);
            Assert.Equal(PsgRfSrcOnOff.ON, arb.DigModulationOnOff);
            Assert.Equal(PsgRfSrcOnOff.ON, arb.ModulationOnOff);
            Assert.Equal(PsgRfSrcOnOff.OFF, arb.RFOnOff);
            var results = new List<int>();
            Sends(io, () =>
            {
                // Root-Nyquist and Nyquist filters write the filter type and then an ALPHA value;
                // Gaussian writes its type and then a BbT value. Only these three return a result.
                results.Add(arb.ConfigureRootNyquistFilter(0.35)); results.Add(arb.ConfigureNyquistFilter(0.5)); results.Add(arb.ConfigureGaussianFilter(0.3));
                // Each remaining filter method writes one FILT command naming its filter.
                arb.ConfigureRectangularFilter(); arb.ConfigureIS95Filter(); arb.ConfigureIS95EqFilter(); arb.ConfigureIS95ModFilter();
                arb.ConfigureIS95ModEqFilter(); arb.ConfigureWcdmaFilter(); arb.ConfigureApco25C4fmFilter(); arb.ConfigureIS2000Sr3DsFilter();
            }, ":RAD:DMOD:ARB:FILT RNYQ", ":RAD:DMOD:ARB:FILT:ALPHA 0.35", ":RAD:DMOD:ARB:FILT NYQ", ":RAD:DMOD:ARB:FILT:ALPHA 0.5",
               ":RAD:DMOD:ARB:FILT GAUS", ":RAD:DMOD:ARB:FILT:BbT 0.3", ":RAD:DMOD:ARB:FILT RECT", ":RAD:DMOD:ARB:FILT IS95", ":RAD:DMOD:ARB:FILT IS95_EQ",
               ":RAD:DMOD:ARB:FILT IS95_MOD", ":RAD:DMOD:ARB:FILT IS95_MOD_EQ", ":RAD:DMOD:ARB:FILT WCDMA", ":RAD:DMOD:ARB:FILT AC4FM", ":RAD:DMOD:ARB:FILT IS2000SR3DS");
            // The three filters that take a parameter are each expected to return 0.
            Assert.Equal(new[] { 0, 0, 0 }, results);
            // Matching of the modulation-type reply is case-sensitive: lower-case qam64 is
            // expected to yield UnknownDigModType.
            io.Replies["RAD:DMOD:ARB:MOD:TYPE?"] = "qam64";
            Assert.Equal(PsgRfSrcDigModType.UnknownDigModType, arb.CustumDigModType);
            // IS95OQPSK is expected to map to the member as spelled, IS950Qpsk.
            io.Replies["RAD:DMOD:ARB:MOD:TYPE?"] = "IS95OQPSK";
            Assert.Equal(PsgRfSrcDigModType.IS950Qpsk, arb.CustumDigModType);
            // Writing UnknownDigModType is expected to send QPSK, so the unknown member still
            // produces a valid command.
            Sends(io, () => arb.CustumDigModType = PsgRfSrcDigModType.UnknownDigModType, ":RAD:DMOD:ARB:MOD:TYPE QPSK");
            psg.Dispose();
        }

        [Fact]
        public void DualArbStateWaveformSampleClockAndAttenuation()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var arb = psg.DualArb;
            Sends(io, () =>
            {
                // LoadArbWaveform wraps the name in quotes and puts WFM1: in front of it, so
                // PULSE1 is sent as "WFM1:PULSE1".
                arb.DualArbState = PsgRfSrcArbState.On; arb.LoadArbWaveform("PULSE1"); arb.ArbSampleClockMHz = 100;
                arb.ArbModulatorAttenuatorDB = 2; arb.ArbRunTimeScalingPercent = 50; arb.BaseBandFreqOffsetMHz = 2.5;
            }, ":RAD:ARB:STAT ON", ":RAD:ARB:WAV \"WFM1:PULSE1\"", ":RAD:ARB:SCL:RATE 100MHz", ":RAD:ARB:IQ:MOD:ATT 2DB", ":RAD:ARB:RSCALING 50",
               ":RAD:ARB:BAS:FREQ:OFFSET 2.5MHz");
            io.Replies["RAD:ARB:STAT?"] = "1";
            // The sample-clock reply is in Hz: 1.0E+08 divided by 1e6 gives 100 MHz.
            io.Replies["RAD:ARB:SCL:RATE?"] = "1.0E+08";
            io.Replies["RAD:ARB:IQ:MOD:ATT?"] = "2";
            // The offset reply is in Hz as well: 2500000 divided by 1e6 gives 2.5 MHz.
            io.Replies["RAD:ARB:BAS:FREQ:OFFSET?"] = "2500000";
            Assert.Equal(PsgRfSrcArbState.On, arb.DualArbState);
            Assert.Equal(100, arb.ArbSampleClockMHz);
            Assert.Equal(2, arb.ArbModulatorAttenuatorDB);
            // Run-time scaling has no primed reply and is expected to return the 50 just written.
            Assert.Equal(50, arb.ArbRunTimeScalingPercent);
            Assert.Equal(2.5, arb.BaseBandFreqOffsetMHz);
            // An empty ARB state reply maps to Unknown.
            io.Replies["RAD:ARB:STAT?"] = "";
            Assert.Equal(PsgRfSrcArbState.Unknown, arb.DualArbState);
            psg.Dispose();
        }

        [Fact]
        public void DigitalTriggerSourceDelayPolarityAndTriggerTypes()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var trig = psg.DigitalTrigger;
            Sends(io, () =>
            {
                // ExternalInput becomes EXT, and the delay is written in seconds with a SEC
                // suffix.
                trig.ArbTriggerSource = PsgRfSrcArbTrigSource.ExternalInput; trig.ArbExternalTriggerDelaySec = 0.001;
                trig.ArbExternalTriggerDelayState = PsgRfSrcOnOff.Off; trig.ArbExternaltriggerPolarity = PsgRfSrcArbExtTrigPolarity.Negative;
                // ExternalInput2 becomes the EPT2 token.
                trig.ArbExternalTriggerSource = PsgRfSrcArbExtTrigSource.ExternalInput2;
            }, ":RAD:ARB:TRIG:SOUR EXT", ":RAD:ARB:TRIG:EXT:DEL 0.001SEC", ":RAD:ARB:TRIG:EXT:DEL:STAT OFF", ":RAD:ARB:TRIG:EXT:SLOP NEG", ":RAD:ARB:TRIG:EXT:SOUR EPT2");
            io.Replies["RAD:ARB:TRIG:EXT:DEL?"] = "0.001";
            io.Replies["RAD:ARB:TRIG:EXT:DEL:STAT?"] = "0";
            Assert.Equal(PsgRfSrcArbTrigSource.ExternalInput, trig.ArbTriggerSource);
            Assert.Equal(0.001, trig.ArbExternalTriggerDelaySec);
            Assert.Equal(PsgRfSrcOnOff.Off, trig.ArbExternalTriggerDelayState);
            // Polarity and external source have no primed reply and are expected to echo what was
            // written.
            Assert.Equal(PsgRfSrcArbExtTrigPolarity.Negative, trig.ArbExternaltriggerPolarity);
            Assert.Equal(PsgRfSrcArbExtTrigSource.ExternalInput2, trig.ArbExternalTriggerSource);
            // An empty trigger-source reply is expected to map to NoTrigSource.
            io.Replies["RAD:ARB:TRIG:SOUR?"] = "";
            Assert.Equal(PsgRfSrcArbTrigSource.NoTrigSource, trig.ArbTriggerSource);
            var results = new List<int>();
            Sends(io, () =>
            {
                // Each Configure trigger method writes the trigger type first, then its own
                // subtype command under TYPE:CONT, TYPE:GATE or TYPE:SING.
                results.Add(trig.ConfigureContinuousTrigger(PsgRfSrcContinuousTriggerType.Reset));
                results.Add(trig.ConfigureGatedTrigger(PsgRfSrcGatedTriggerType.HighLevel));
                results.Add(trig.ConfigureSingleTrigger(PsgRfSrcSingleTriggerType.BufferByBuffer));
                results.Add(trig.ConfigureContinuousTrigger(PsgRfSrcContinuousTriggerType.NoContinuousTriggerType));
            }, ":RAD:ARB:TRIG:TYPE CONT", ":RAD:ARB:TRIG:TYPE:CONT RES", ":RAD:ARB:TRIG:TYPE GATE", ":RAD:ARB:TRIG:TYPE:GATE HIGH",
               ":RAD:ARB:TRIG:TYPE SING", ":RAD:ARB:TRIG:TYPE:SING BUF", ":RAD:ARB:TRIG:TYPE CONT", ":RAD:ARB:TRIG:TYPE:CONT ERROR");
            Assert.Equal(new[] { 0, 0, 0, 0 }, results);
            psg.Dispose();
        }

        [Fact]
        public void BaseBandAdjustmentsPathSourcePolarityAndCalibration()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var bb = psg.BaseBand;
            Sends(io, () =>
            {
                // Each adjustment is written with its unit suffix: % for the offsets, DB for gain,
                // DEG for the quadrature angle, PSEC for skew and delay, MV for the external
                // offsets and V for the common-mode offset.
                bb.IQAdjustments = PsgRfSrcIqAdjustments.On; bb.IOffsetAdjustmentPercent = 1.5; bb.QOffsetAdjustmentPercent = -1;
                bb.IQGainBalanceAdjustmentDB = 0.25; bb.QuadratureAngleAdjustmentDeg = 2; bb.IQSkewAdjustmentPSec = 10; bb.IqDelayAdjustmentPSec = 5;
                bb.ExtIOffsetAdjustmentMVolt = 25; bb.ExtQOffsetAdjustmentMVolt = -10; bb.CommonModeIQOffsetRange = PsgRfSrcIqOffsetRange.FINE;
                bb.CommonModeIQOffsetVolts = 0.5; bb.DifferentialModeIOffsetMVolt = 5; bb.DifferentialModeQOffsetMVolt = 2;
                // ExtIQ is written as EXT, and IQModulationOnOff uses the short DM:STAT header
                // rather than SourceSystem's SOURce:DM:STATe.
                bb.IQCorrectionOptimizedPath = PsgRfSrcIqPath.ExtIQ; bb.IQModulationOnOff = PsgRfSrcOnOff.ON; bb.IQSignalSource = PsgRfSrcIqSource.SUM;
                // Assigning ExecuteIQCal starts a calibration; DC becomes ":CAL:IQ:DC".
                bb.InternalPhasePolarity = PsgRfSrcPhasePolarity.INV; bb.BurstEnvelopeState = PsgRfSrcOnOff.OFF; bb.ExecuteIQCal = PsgRfSrcIqCalType.DC;
            }, ":DM:IQADjustment:STATe ON", ":DM:IQAD:IOFF 1.5%", ":DM:IQAD:QOFF -1%", ":DM:IQAD:GAIN 0.25DB", ":DM:IQAD:QSKEW 2DEG",
               ":DM:IQAD:SKEW 10PSEC", ":DM:IQAD:DELAY 5PSEC", ":DM:IQAD:EXT:IOFFSET 25MV", ":DM:IQAD:EXT:QOFFSET -10MV", ":DM:IQAD:EXT:CMRANGE FINE",
               ":DM:IQAD:EXT:COFF 0.5V", ":DM:IQAD:EXT:DIOFFSET 5MV", ":DM:IQAD:EXT:DQOFFSET 2MV", ":DM:CORR:OPT EXT", ":DM:STAT ON", ":DM:SOUR SUM",
               ":DM:POL INV", ":BURS:STAT OFF", ":CAL:IQ:DC");
            // The external offset replies are in volts, while the setters take millivolts.
            foreach (var r in new Dictionary<string, string> { { "DM:IQADJUSTMENT:STATE?", "1" }, { "DM:IQAD:IOFF?", "1.5" }, { "DM:IQAD:QOFF?", "-1" },
                { "DM:IQAD:GAIN?", "0.25" }, { "DM:IQAD:QSKEW?", "2" }, { "DM:IQAD:EXT:IOFFSET?", "0.025" }, { "DM:IQAD:EXT:QOFFSET?", "-0.01" },
                { "DM:IQAD:EXT:COFF?", "0.5" }, { "DM:STAT?", "1" }, { "BURS:STAT?", "0" } })
                io.Replies[r.Key] = r.Value;
            Assert.Equal(PsgRfSrcIqAdjustments.On, bb.IQAdjustments);
            Assert.Equal(1.5, bb.IOffsetAdjustmentPercent);
            Assert.Equal(-1, bb.QOffsetAdjustmentPercent);
            Assert.Equal(0.25, bb.IQGainBalanceAdjustmentDB);
            Assert.Equal(2, bb.QuadratureAngleAdjustmentDeg);
            // 0.025 V times 1000 gives 25 mV; the check uses 9 decimal places because the
            // conversion need not be exact in floating point.
            Assert.Equal(25, bb.ExtIOffsetAdjustmentMVolt, 9);
            Assert.Equal(-10, bb.ExtQOffsetAdjustmentMVolt, 9);
            // The offset range and the path, source and polarity values with no primed reply are
            // expected to echo what was written.
            Assert.Equal(PsgRfSrcIqOffsetRange.FINE, bb.CommonModeIQOffsetRange);
            Assert.Equal(0.5, bb.CommonModeIQOffsetVolts);
            Assert.Equal(PsgRfSrcIqPath.ExtIQ, bb.IQCorrectionOptimizedPath);
            Assert.Equal(PsgRfSrcOnOff.ON, bb.IQModulationOnOff);
            Assert.Equal(PsgRfSrcIqSource.SUM, bb.IQSignalSource);
            Assert.Equal(PsgRfSrcPhasePolarity.INV, bb.InternalPhasePolarity);
            Assert.Equal(PsgRfSrcOnOff.OFF, bb.BurstEnvelopeState);
            int result = 1;
            // User calibration writes the start and stop frequencies in MHZ, then sends the USER
            // command with a trailing space, which Sends compares exactly.
            Sends(io, () => result = bb.ConfigureUserIQCalibration(1000, 2000), ":CAL:IQ:START 1000MHZ", ":CAL:IQ:STOP 2000MHZ", ":CAL:IQ:USER ");
            Assert.Equal(0, result);
            // Only the numeric and short reply forms are recognised: EXTERNAL is expected to yield
            // RFOut, and the word ON is expected to yield Wrong.
            io.Replies["DM:CORR:OPT?"] = "EXTERNAL";
            io.Replies["DM:IQADJUSTMENT:STATE?"] = "ON";
            Assert.Equal(PsgRfSrcIqPath.RFOut, bb.IQCorrectionOptimizedPath);
            Assert.Equal(PsgRfSrcIqAdjustments.Wrong, bb.IQAdjustments);
            psg.Dispose();
        }

        [Fact]
        public void StatusClearStatusSendsCls()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // ClearStatus is expected to send only *CLS.
            Sends(io, () => psg.Status.ClearStatus(), "*CLS");
            psg.Dispose();
        }

        /// <summary>
        /// Each Configure method returns a bitmask in which the write at position i, counting from
        /// 0 in send order, sets bit 1 &lt;&lt; i when it fails.
        /// </summary>
        [Fact]
        public void ConfigureMethodsFlagEachFailedWriteInItsBit()
        {
            var io = new FailingIO(Idn);
            var psg = new PSGRfSource(io);
            // Each entry matches the writes that begin with it. The trailing space in
            // ":INITiate:CONTinuous " keeps it from matching the ":INITiate:CONTinuous:ALL" writes
            // that step sweep sends.
            io.FailOn = new[] { ":AM:SOUR", ":AM:DEPTH:EXP", ":FM:DEV", ":PM:BWID", ":PULM:INT:DEL", ":LIST:DIR", ":INITiate:CONTinuous ", ":CAL:IQ:STOP",
                ":RAD:ARB:TRIG:TYPE SING", ":RAD:DMOD:ARB:FILT:ALPHA", ":TRIGger:SEQuence:SLOPe" };
            // AM Configure writes state, source, type, mode, rate, depth, so a failed source (bit
            // 1) and a failed exponential depth (bit 5) give 2 + 32 = 34.
            Assert.Equal(2 + 32, psg.AmplitudeModulation.Configure(PsgRfSrcAMState.ON, PsgRfSrcAMSource.EXT, PsgRfSrcAMType.EXP, PsgRfSrcAMMode.NORM, 100, 10));
            // FM writes state, source, rate, deviation; the deviation is the fourth write, which
            // gives 8.
            Assert.Equal(8, psg.FrequenceModulation.Configure(PsgRfSrcFMState.On, PsgRfSrcFMSource.Internal, 100, 10));
            Assert.Equal(4, psg.PhaseModulation.Configure(PsgRfSrcPMState.ON, PsgRfSrcPMSource.INT, PsgRfSrcPMSelectBW.HIGH, 100, 1));
            // Free-run pulse writes state, type, period, delay, width, so the delay is the fourth
            // write and gives 8; triggered pulse writes delay third, giving 4.
            Assert.Equal(8, psg.PulseModulation.ConfigureFreeRunPulse(PsgRfSrcPulseState.ON, 0.001, 0.0002, 0.0003));
            Assert.Equal(4, psg.PulseModulation.ConfigureTriggeredPulse(PsgRfSrcPulseState.ON, 0.001, 0.0002, 0.0003));
            // Step sweep writes four limits, then continuous, points, dwell, direction; the
            // direction is the eighth write, which gives 128. The later writes succeed and add
            // nothing.
            Assert.Equal(128, psg.StepSweep.ConfigureStepSweep(100, 200, -10, 0, PsgRfSrcSweepRepeat.SINGLE, 11, 0.01, PsgRfSrcSweepDirection.UP));
            // The external point trigger writes source then slope, so a failed slope gives 2.
            Assert.Equal(2, psg.StepSweep.ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity.Rising));
            // List sweep writes three lists and then the continuous command, so a failure on the
            // fourth write gives 8.
            Assert.Equal(8, psg.ListSweep.ConfigureListSweep(new List<double> { 100 }, new List<double> { 0 }, new List<double> { 0.1 }, PsgRfSrcSweepRepeat.Single));
            Assert.Equal(2, psg.BaseBand.ConfigureUserIQCalibration(1000, 2000));
            // The single trigger's first write, the type, is the one that fails, which gives bit
            // 0, that is 1.
            Assert.Equal(1, psg.DigitalTrigger.ConfigureSingleTrigger(PsgRfSrcSingleTriggerType.Reset));
            Assert.Equal(2, psg.CustomArb.ConfigureNyquistFilter(0.5));
            psg.Dispose();
        }

        [Fact]
        public void OtherPiecesSpellingsAreAliasesOfTheSetterSpellings()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // Mixed-case enum spellings such as Single, Down, List, Falling and Off are expected
            // to produce the same commands as SINGLE, DOWN, LIST, Negative and OFF.
            Sends(io, () =>
            {
                psg.StepSweep.StepSweepRepeat = PsgRfSrcSweepRepeat.Single;
                psg.StepSweep.StepSweepDirection = PsgRfSrcSweepDirection.Down;
                psg.StepSweep.StepSweepType = PsgRfSrcSweepType.List;
                psg.ListSweep.ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity.Falling);
                psg.SourceSystem.IQOnOff = PsgRfSrcOnOff.Off;
                psg.BaseBand.IQModulationOnOff = PsgRfSrcOnOff.Off;
            }, ":INITiate:CONTinuous:ALL OFF", ":LIST:DIR DOWN", ":SOURce:LIST:TYPE LIST", ":SOURce:LIST:TRIGger:SOURce EXT",
               ":TRIGger:SEQuence:SLOPe NEGative", ":SOURce:DM:STATe OFF", ":DM:STAT OFF");
            // IMM on the list-trigger query is expected to read as Immediate for step sweep as
            // well.
            io.Replies["SOURCE:LIST:TRIGGER:SOURCE?"] = "IMM";
            Assert.Equal(PsgRfSrcTriggerSource.Immediate, psg.StepSweep.GetPointTriggerSource);
            psg.Dispose();
        }

        [Fact]
        public void TimedTriggersSetTheTimerPeriodWithTrigTim()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            var results = new List<int>();
            // Timed point triggers write the list trigger source TIM and then the timer period;
            // timed sweep triggers write the sequence source TIM and then the period. Periods go
            // out in seconds with an s suffix.
            Sends(io, () =>
            {
                results.Add(psg.StepSweep.ConfigurePointTriggerTimed(0.5)); results.Add(psg.StepSweep.ConfigureSweepTriggerTimed(0.25));
                results.Add(psg.ListSweep.ConfigurePointTriggerTimed(0.5)); results.Add(psg.ListSweep.ConfigureSweepTriggerTimed(0.25));
            }, ":SOURce:LIST:TRIGger:SOURce TIM", ":TRIG:TIM 0.5s", ":TRIG:SOUR TIM", ":TRIG:TIM 0.25s",
               "SOURce:LIST:TRIGger:SOURce TIM", ":TRIG:TIM 0.5s", ":TRIG:SOUR TIM", ":TRIG:TIM 0.25s");
            // All four timed-trigger methods are expected to return 0.
            Assert.Equal(new[] { 0, 0, 0, 0 }, results);
            psg.Dispose();
        }

        [Fact]
        public void ExtInputQuadratureAngleAdjustWritesAndReadsTheExternalQuadratureSkew()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // The external quadrature angle is written to the EXT:QSKEW header with no unit
            // suffix.
            Sends(io, () => psg.BaseBand.ExtInputQuadratureAngleAdjust = 3, ":DM:IQAD:EXT:QSKEW 3");
            io.Replies["DM:IQAD:EXT:QOFFSET?"] = "0.007";
            Assert.Equal(3, psg.BaseBand.ExtInputQuadratureAngleAdjust);
            psg.Dispose();
        }

        [Fact]
        public void SkewAndDelayGettersReturnPicoseconds()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // Skew and delay replies are in seconds and are scaled by 1e12: 1.0E-11 gives 10 ps,
            // and 5.0E-13 gives 0.5 ps.
            io.Replies["DM:IQAD:SKEW?"] = "1.0E-11";
            io.Replies["DM:IQAD:DELAY?"] = "5.0E-13";
            // Nine decimal places absorb floating-point error from the scaling.
            Assert.Equal(10, psg.BaseBand.IQSkewAdjustmentPSec, 9);
            Assert.Equal(0.5, psg.BaseBand.IqDelayAdjustmentPSec, 9);
            psg.Dispose();
        }

        [Fact]
        public void DifferentialOffsetGettersReturnMillivolts()
        {
            var io = new SimulatedInstrument(Idn);
            var psg = new PSGRfSource(io);
            // Differential offset replies are in volts and are multiplied by 1000: 0.005 gives 5
            // mV and -0.002 gives -2 mV.
            io.Replies["DM:IQAD:EXT:DIOFFSET?"] = "0.005";
            io.Replies["DM:IQAD:EXT:DQOFFSET?"] = "-0.002";
            Assert.Equal(5, psg.BaseBand.DifferentialModeIOffsetMVolt, 9);
            Assert.Equal(-2, psg.BaseBand.DifferentialModeQOffsetMVolt, 9);
            psg.Dispose();
        }
    }
}
