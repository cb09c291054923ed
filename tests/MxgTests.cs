/*
 * Drives each sub-object of the MXG RF source driver through a SimulatedInstrument or FailingIO
 * and compares the commands sent, in order, against expected arrays. Setters are checked by their
 * writes. Getters are checked by scripting replies keyed by query and asserting the parsed or
 * unit-scaled value; values asserted with no scripted reply come from the simulator itself.
 * Configure methods must return 0 on success, and with FailingIO a mask with one bit per failed
 * write, in send order. Each test disposes the driver at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class MxgTests
    {
        /// <summary>
        /// Every test instrument answers the identity query with this string. The driver's
        /// constructor sends *IDN?, so send-log checks either skip the first entry or clear the log
        /// first.
        /// </summary>
        static SimulatedInstrument Io()
        {
            return new SimulatedInstrument("Agilent,N5182A,SN,FW");
        }

        [Fact]
        public void AmFmPmStateSourceTypeDepthRateAndConfigure()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var am = mxg.AmplitudeModulation;
            am.AMOnOff = MxgRfSrcAMState.Off;
            am.AMSource = MxgRfSrcAMSource.InternalExternal;
            am.AMType = MxgRfSrcAMType.Logarithmic;
            am.AMMode = MxgRfSrcAMMode.Deep;
            am.AMRateHz = 400;
            am.AMDepthLinearPercent = 30;
            // AMType Logarithmic is sent as EXP and source InternalExternal as EXT. The depth goes
            // to DEPTH:LIN because the linear depth property was the one set.
            Assert.Equal(new[] { ":AM:STAT OFF", ":AM:SOUR EXT", ":AM:TYPE EXP", ":AM:MODE DEEP", ":AM:INT:FREQ 400Hz", ":AM:DEPTH:LIN 30" }, io.Sent.Skip(1));
            // Only AM:STAT? is scripted here; the other AM getters that follow have no scripted
            // reply until the rate and exponential depth below.
            io.Replies["AM:STAT?"] = "0";
            Assert.Equal(MxgRfSrcAMState.Off, am.AMOnOff);
            Assert.Equal(MxgRfSrcAMSource.InternalExternal, am.AMSource);
            Assert.Equal(MxgRfSrcAMType.Logarithmic, am.AMType);
            Assert.Equal(MxgRfSrcAMMode.Deep, am.AMMode);
            Assert.Equal(30, am.AMDepthLinearPercent);
            // The rate reply is in SCPI exponent form, +4.0000000000000E+02, which must parse to
            // 400 Hz.
            io.Replies["AM:INT:FREQ?"] = "+4.0000000000000E+02";
            io.Replies["AM:DEPTH:EXP?"] = "12.5";
            Assert.Equal(400, am.AMRateHz);
            Assert.Equal(12.5, am.AMDepthExponentialDBm);
            io.Sent.Clear();
            // Configure returns 0 when no write fails. With type Logarithmic it writes the depth
            // as DEPTH:EXP rather than DEPTH:LIN, and mode Normal becomes NORM.
            Assert.Equal(0, am.Configure(MxgRfSrcAMState.On, MxgRfSrcAMSource.Internal, MxgRfSrcAMType.Logarithmic, MxgRfSrcAMMode.Normal, 1000, 20));
            Assert.Equal(new[] { ":AM:STAT ON", ":AM:SOUR INT", ":AM:TYPE EXP", ":AM:MODE NORM", ":AM:INT:FREQ 1000Hz", ":AM:DEPTH:EXP 20" }, io.Sent);

            var fm = mxg.FrequenceModulation;
            io.Sent.Clear();
            fm.FMOnOff = MxgRfSrcFMState.ON;
            fm.FMSource = MxgRfSrcFMSource.EXT;
            fm.FMRateHz = 1000;
            fm.FMDeviationHz = 5000;
            // FM writes go in the order state, source, internal rate, deviation, and that order
            // fixes which bit each write owns in the Configure mask tested later.
            Assert.Equal(new[] { ":FM:STAT ON", ":FM:SOUR EXT", ":FM:INT:FREQ 1000Hz", ":FM:DEV 5000Hz" }, io.Sent);
            io.Replies["FM:STAT?"] = "1";
            io.Replies["FM:DEV?"] = "5000";
            io.Replies["FM:INT:FREQ?"] = "1000";
            Assert.Equal(MxgRfSrcFMState.ON, fm.FMOnOff);
            Assert.Equal(MxgRfSrcFMSource.EXT, fm.FMSource);
            Assert.Equal(5000, fm.FMDeviationHz);
            Assert.Equal(1000, fm.FMRateHz);
            io.Sent.Clear();
            Assert.Equal(0, fm.Configure(MxgRfSrcFMState.OFF, MxgRfSrcFMSource.INT, 2000, 100));
            Assert.Equal(new[] { ":FM:STAT OFF", ":FM:SOUR INT", ":FM:INT:FREQ 2000Hz", ":FM:DEV 100Hz" }, io.Sent);

            var pm = mxg.PhaseModulation;
            io.Sent.Clear();
            pm.PMOnOff = MxgRfSrcPMState.On;
            pm.PMSource = MxgRfSrcPMSource.External;
            pm.PMSelectBandwidth = MxgRfSrcPMSelectBW.High;
            pm.PMRateHz = 400;
            pm.PMDeviationRad = 1;
            // PM rate and deviation carry the Hz and Rad suffixes, and bandwidth High is sent as
            // HIGH.
            Assert.Equal(new[] { ":PM:STAT ON", ":PM:SOUR EXT", ":PM:BWID HIGH", ":PM:INT:FREQ 400Hz", ":PM:DEV 1Rad" }, io.Sent);
            io.Replies["PM:STAT?"] = "1";
            io.Replies["PM:INT:FREQ?"] = "400";
            io.Replies["PM:DEV?"] = "1.5";
            Assert.Equal(MxgRfSrcPMState.On, pm.PMOnOff);
            Assert.Equal(MxgRfSrcPMSource.External, pm.PMSource);
            Assert.Equal(MxgRfSrcPMSelectBW.High, pm.PMSelectBandwidth);
            Assert.Equal(400, pm.PMRateHz);
            Assert.Equal(1.5, pm.PMDeviationRad);
            io.Sent.Clear();
            Assert.Equal(0, pm.Configure(MxgRfSrcPMState.Off, MxgRfSrcPMSource.Internal, MxgRfSrcPMSelectBW.Normal, 10, 2));
            // Configure writes the same five settings in the same order as the setters, and the
            // expected deviation suffix here is RAD.
            Assert.Equal(new[] { ":PM:STAT OFF", ":PM:SOUR INT", ":PM:BWID NORM", ":PM:INT:FREQ 10Hz", ":PM:DEV 2RAD" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void ConfigureMasksCarryOneBitPerFailedWriteAndAFailedReadGivesTheErrorCode()
        {
            var io = new FailingIO("Agilent,N5182A,SN,FW");
            var mxg = new MXGRfSource(io);
            // FailOn lists command heads without values. The expected masks show that the full
            // writes beginning with these heads are the ones that fail, and SYSTEM:ERROR? makes
            // the error read fail.
            io.FailOn = new[] { ":AM:MODE", ":AM:DEPTH", ":FM:SOUR", ":PULM:INT:DEL", ":PULM:INT:PWID", "SYSTEM:ERROR?" };
            // AM Configure writes state, source, type, mode, rate and depth as bits 1, 2, 4, 8, 16
            // and 32, so failing mode and depth gives 8 + 32 = 40.
            Assert.Equal(8 + 32, mxg.AmplitudeModulation.Configure(MxgRfSrcAMState.On, MxgRfSrcAMSource.Internal, MxgRfSrcAMType.Linear, MxgRfSrcAMMode.Deep, 1, 2));
            // The rate write after the failed mode write is still sent, so Configure keeps going
            // after a failure instead of stopping.
            Assert.Contains(":AM:INT:FREQ 1Hz", io.Sim.Sent);
            // FM order is state, source, rate, deviation, so the failed source write alone gives
            // 2.
            Assert.Equal(2, mxg.FrequenceModulation.Configure(MxgRfSrcFMState.ON, MxgRfSrcFMSource.EXT, 1, 2));
            // A triggered pulse writes state, internal type, delay, period and width as bits 1, 2,
            // 4, 8 and 16, so failing delay and width gives 4 + 16 = 20.
            Assert.Equal(4 + 16, mxg.PulseModulation.ConfigureTriggeredPulse(MxgRfSrcPulseState.On, 1, 2, 3));
            // A getter whose query fails returns the numeric value of Errors.ComError as a double
            // instead of throwing.
            Assert.Equal((double)Errors.ComError, mxg.AmplitudeModulation.AMDepthLinearPercent);
            Assert.Equal((double)Errors.ComError, mxg.PulseModulation.PulseModPulseDelaySec);
            // When the error query itself fails, the system error message comes back empty.
            Assert.Equal("", mxg.SourceSystem.SystemErrorMessage);
            mxg.Dispose();
        }

        [Fact]
        public void PulseStateSourceTypeTimingAndConfigurePulses()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var p = mxg.PulseModulation;
            p.PulseOnOff = MxgRfSrcPulseState.On;
            p.PulseSource = MxgRfSrcPulseSource.External;
            p.PulseModType = MxgRfSrcPulseType.Triggered;
            p.PulseModPulsePeriodSec = 0.001;
            p.PulseModPulseWidthSec = 0.0002;
            p.PulseModPulseDelaySec = 0.0001;
            p.PulseModPulseRateHz = 1000;
            // Pulse setters use upper-case SEC and HZ suffixes, and the triggered type is sent as
            // TRIG under PULM:SOUR:INT.
            Assert.Equal(new[] { ":PULM:STAT ON", ":PULM:SOUR EXT", ":PULM:SOUR:INT TRIG", ":PULM:INT:PER 0.001SEC", ":PULM:INT:PWID 0.0002SEC", ":PULM:INT:DEL 0.0001SEC", ":PULM:INT:FREQ 1000HZ" }, io.Sent.Skip(1));
            io.Replies["PULM:STAT?"] = "1";
            io.Replies["PULM:INT:PER?"] = "0.001";
            // Replies in exponent form, such as 2E-4, must parse to the same doubles that were
            // written.
            io.Replies["PULM:INT:PWID?"] = "2E-4";
            io.Replies["PULM:INT:DEL?"] = "1E-4";
            io.Replies["PULM:INT:FREQ?"] = "1000";
            Assert.Equal(MxgRfSrcPulseState.On, p.PulseOnOff);
            Assert.Equal(MxgRfSrcPulseSource.External, p.PulseSource);
            Assert.Equal(MxgRfSrcPulseType.Triggered, p.PulseModType);
            Assert.Equal(0.001, p.PulseModPulsePeriodSec);
            Assert.Equal(0.0002, p.PulseModPulseWidthSec);
            Assert.Equal(0.0001, p.PulseModPulseDelaySec);
            Assert.Equal(1000, p.PulseModPulseRateHz);
            // SQU maps to Square, and an unknown type such as XYZ falls back to the enum's zero
            // value.
            io.Replies["PULM:SOUR:INT?"] = "SQU";
            Assert.Equal(MxgRfSrcPulseType.Square, p.PulseModType);
            io.Replies["PULM:SOUR:INT?"] = "XYZ";
            Assert.Equal((MxgRfSrcPulseType)0, p.PulseModType);

            io.Sent.Clear();
            Assert.Equal(0, p.ConfigureFreeRunPulse(MxgRfSrcPulseState.Off, 0.001, 0.0002, 0.0001));
            Assert.Equal(0, p.ConfigureGatedPulse(MxgRfSrcPulseState.PULSE_ON, 0.002, 0.0003));
            Assert.Equal(0, p.ConfigureSquarePulse(MxgRfSrcPulseState.PULSE_OFF, 500));
            Assert.Equal(0, p.ConfigureTriggeredPulse(MxgRfSrcPulseState.On, 0.004, 0.0005, 0.0006));
            // Each configure method writes state and then internal type, followed by its timing.
            // Free-run sends period, delay and width; gated sends period and width; square sends
            // only the rate; triggered sends delay, period and width. These use lower-case s and
            // Hz, and PULSE_ON and PULSE_OFF are written as ON and OFF.
            Assert.Equal(new[] {
                ":PULM:STAT OFF", ":PULM:SOUR:INT FRUN", ":PULM:INT:PER 0.001s", ":PULM:INT:DEL 0.0001s", ":PULM:INT:PWID 0.0002s",
                ":PULM:STAT ON", ":PULM:SOUR:INT GATE", ":PULM:INT:PER 0.002s", ":PULM:INT:PWID 0.0003s",
                ":PULM:STAT OFF", ":PULM:SOUR:INT SQU", ":PULM:INT:FREQ 500Hz",
                ":PULM:STAT ON", ":PULM:SOUR:INT TRIG", ":PULM:INT:DEL 0.0006s", ":PULM:INT:PER 0.004s", ":PULM:INT:PWID 0.0005s" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void StepSweepSettingsConfigureAndTriggers()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var s = mxg.StepSweep;
            s.StepSweepStartFreqMHz = 1000;
            s.StepSweepEndFreqMHz = 2000;
            s.StepSweepStartPowerDBm = -10;
            s.StepSweepEndPowerDBm = 0;
            s.StepSweepNumPoints = 11;
            s.StepSweepDwellTimeSec = 0.01;
            s.StepSweepRepeat = MxgRfSrcSweepRepeat.SWEEP_SINGLE;
            s.StepSweepDirection = MxgRfSrcSweepDirection.SWEEP_DIRECTION_DOWN;
            s.StepSweepType = MxgRfSrcSweepType.STEP;
            // Each frequency and power start or stop setter first sends MODE LIST for its
            // subsystem, which gives two mode writes per subsystem. SWEEP_SINGLE is written as
            // INITiate:CONTinuous:ALL OFF.
            Assert.Equal(new[] {
                ":SOURce:FREQuency:MODE LIST", ":SOURce:FREQuency:STARt 1000MHZ", ":SOURce:FREQuency:MODE LIST", ":SOURce:FREQuency:STOP 2000MHZ",
                ":SOURce:POWer:MODE LIST", ":SOURce:POWer:STARt -10DBM", ":SOURce:POWer:MODE LIST", ":SOURce:POWer:STOP 0DBM",
                ":SOURce:SWEep:POINts 11", ":SOURce:SWEep:DWELl 0.01SEC", ":INITiate:CONTinuous:ALL OFF", ":LIST:DIR DOWN", ":SOURce:LIST:TYPE STEP" }, io.Sent.Skip(1));
            // Frequency replies are in Hz, so 1.0E+09 must read back as 1000 MHz. Point count,
            // direction and type are asserted with no scripted reply.
            io.Replies["SOURCE:FREQUENCY:START?"] = "1.0E+09";
            io.Replies["SOURCE:FREQUENCY:STOP?"] = "2.0E+09";
            io.Replies["SOURCE:POWER:START?"] = "-10";
            io.Replies["SOURCE:POWER:STOP?"] = "0";
            io.Replies["SOURCE:SWEEP:DWELL?"] = "0.01";
            // A continuous-initiation reply of 0 is read as SWEEP_SINGLE.
            io.Replies["INITIATE:CONTINUOUS:ALL?"] = "0";
            Assert.Equal(1000, s.StepSweepStartFreqMHz);
            Assert.Equal(2000, s.StepSweepEndFreqMHz);
            Assert.Equal(-10, s.StepSweepStartPowerDBm);
            Assert.Equal(0, s.StepSweepEndPowerDBm);
            Assert.Equal(0.01, s.StepSweepDwellTimeSec);
            Assert.Equal(11, s.StepSweepNumPoints);
            Assert.Equal(MxgRfSrcSweepRepeat.SWEEP_SINGLE, s.StepSweepRepeat);
            Assert.Equal(MxgRfSrcSweepDirection.SWEEP_DIRECTION_DOWN, s.StepSweepDirection);
            Assert.Equal(MxgRfSrcSweepType.STEP, s.StepSweepType);

            io.Sent.Clear();
            Assert.Equal(0, s.ConfigureStepSweep(100, 200, -5, 5, MxgRfSrcSweepRepeat.SWEEP_CONTINUOUS, 3, 0.5, MxgRfSrcSweepDirection.SWEEP_DIRECTION_UP));
            // ConfigureStepSweep writes range, repeat, points, dwell and direction. It then sets
            // frequency and power to list mode, turns modulation and RF output on, sets the list
            // trigger to immediate and sends *TRG last.
            Assert.Equal(new[] {
                ":SOURce:FREQuency:STARt 100MHZ", ":SOURce:FREQuency:STOP 200MHZ", ":SOURce:POWer:STARt -5DBM", ":SOURce:POWer:STOP 5DBM",
                ":INITiate:CONTinuous:ALL ON", ":SOURce:SWEep:POINts 3", ":SOURce:SWEep:DWELl 0.5s", ":LIST:DIR UP",
                ":SOURce:FREQuency:MODE LIST", ":SOURCE:POWer:MODE LIST", ":OUTPut:MODulation ON", ":OUTPut:STATe ON", ":LIST:TRIG:SOUR IMM", "*TRG" }, io.Sent);

            io.Sent.Clear();
            Assert.Equal(Errors.NoError, s.ConfigurePointTriggerFreeRun());
            Assert.Equal(Errors.NoError, s.ConfigureSweepTriggerFreeRun());
            Assert.Equal(Errors.NoError, s.ConfigurePointTriggerBus());
            Assert.Equal(Errors.NoError, s.ConfigureSweepTriggerBus());
            Assert.Equal(Errors.NoError, s.ConfigurePointTriggerKey());
            Assert.Equal(Errors.NoError, s.ConfigureSweepTriggerKey());
            Assert.Equal(0, s.ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity.MXGRFSRC_TriggerPolarityNegative));
            Assert.Equal(0, s.ConfigureSweepTriggerExt((MxgRfSrcTriggerInPolarity)0));
            // Point-trigger methods write the list trigger source, and sweep-trigger methods write
            // the trigger sequence source. The external variants then add a slope:
            // MXGRFSRC_TriggerPolarityNegative gives NEGative and enum value 0 gives POSitive.
            Assert.Equal(new[] {
                ":SOURce:LIST:TRIGger:SOURce IMM", ":TRIGger:SEQuence:SOURce IMM", ":SOURce:LIST:TRIGger:SOURce BUS", ":TRIGger:SEQuence:SOURce BUS",
                ":SOURce:LIST:TRIGger:SOURce KEY", ":TRIGger:SEQuence:SOURce KEY",
                ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative", ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SEQuence:SLOPe POSitive" }, io.Sent);
            io.Replies["SOURCE:LIST:TRIGGER:SOURCE?"] = "BUS";
            io.Replies["TRIG:SOUR?"] = "EXT";
            Assert.Equal(MxgRfSrcTriggerSource.BUS, s.GetPointTriggerSource);
            Assert.Equal(MxgRfSrcTriggerSource.EXT, s.GetSweepTriggerSource);
            io.Replies["TRIG:SOUR?"] = "TIM";
            // A sweep trigger reply with no enum mapping, TIM here, yields -1 cast to the trigger
            // source enum.
            Assert.Equal((MxgRfSrcTriggerSource)(-1), s.GetSweepTriggerSource);
            mxg.Dispose();
        }

        [Fact]
        public void ListSweepConfigurePointsTypeRepeatAndTriggers()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var l = mxg.ListSweep;
            // Frequencies, powers and dwells each become one comma-separated write with MHZ, DBM
            // and S suffixes. A single repeat turns INITiate:CONTinuous off before modes, trigger
            // and outputs are set.
            Assert.Equal(0, l.ConfigureListSweep(new List<double> { 1000, 2000 }, new List<double> { -10, -5 }, new List<double> { 0.1, 0.2 }, MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatSingle));
            Assert.Equal(new[] {
                ":SOURce:LIST:FREQuency 1000MHZ,2000MHZ", ":SOURce:LIST:POWER -10DBM,-5DBM", ":SOURce:LIST:DWELL 0.1S,0.2S", ":INITiate:CONTinuous OFF",
                ":SOURce:FREQuency:MODE LIST", ":SOURce:POWer:MODE LIST", ":SOURce:LIST:TRIGger:SOURce IMM", ":OUTPut:MODulation:STATe ON", ":OUTPut:STATe ON" }, io.Sent.Skip(1));
            // The point count comes from four separate count queries. When all four agree at 2 the
            // result is 2, and a dwell count of 3 makes the getter return -1.
            io.Replies["SOURCE:LIST:FREQUENCY:POINTS?"] = "2";
            io.Replies["SOURCE:LIST:POWER:POINTS?"] = "2";
            io.Replies["LIST:WAV:POIN?"] = "2";
            io.Replies["LIST:DWEL:POIN?"] = "2";
            Assert.Equal(2, l.GetNumListSweepPoints);
            io.Replies["LIST:DWEL:POIN?"] = "3";
            Assert.Equal(-1, l.GetNumListSweepPoints);

            io.Sent.Clear();
            l.SelectSweepType = MxgRfSrcSweepType.MxgRfSrc_SweepTypeList;
            l.ListSweepRepeat = MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatContinuous;
            // Repeat Continuous writes INITiate:CONTinuous:ALL ON, while ConfigureListSweep with
            // single repeat wrote INITiate:CONTinuous OFF without ALL.
            Assert.Equal(new[] { ":SOURce:LIST:TYPE LIST", ":INITiate:CONTinuous:ALL ON" }, io.Sent);
            io.Replies["INITIATE:CONTINUOUS:ALL?"] = "1";
            Assert.Equal(MxgRfSrcSweepType.MxgRfSrc_SweepTypeList, l.SelectSweepType);
            Assert.Equal(MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatContinuous, l.ListSweepRepeat);

            io.Sent.Clear();
            Assert.Equal(Errors.NoError, l.ConfigurePointTriggerFreeRun());
            Assert.Equal(Errors.NoError, l.ConfigureSweepTriggerFreeRun());
            Assert.Equal(Errors.NoError, l.ConfigurePointTriggerBus());
            Assert.Equal(Errors.NoError, l.ConfigureSweepTriggerBus());
            Assert.Equal(Errors.NoError, l.ConfigurePointTriggerKey());
            Assert.Equal(Errors.NoError, l.ConfigureSweepTriggerKey());
            Assert.Equal(0, l.ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity));
            Assert.Equal(0, l.ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity.MXGRFSRC_TriggerPolarityNegative));
            // For the list sweep, both polarities passed here, InvertedExtTrigInPolarity and
            // MXGRFSRC_TriggerPolarityNegative, write NEGative.
            Assert.Equal(new[] {
                ":SOURce:LIST:TRIGger:SOURce IMM", ":TRIGger:SEQuence:SOURce IMM", ":SOURce:LIST:TRIGger:SOURce BUS", ":TRIGger:SEQuence:SOURce BUS",
                ":SOURce:LIST:TRIGger:SOURce KEY", ":TRIGger:SEQuence:SOURce KEY",
                ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative", ":TRIGger:SEQuence:SOURce EXT", ":TRIGger:SEQuence:SLOPe NEGative" }, io.Sent);
            // No trigger source replies are scripted. After both getters the last command sent is
            // the trigger sequence source query, so the sweep getter asks
            // TRIGger:SEQuence:SOURce?.
            Assert.Equal(MxgRfSrcTriggerSource.MxgRfSrc_TriggerExt, l.GetPointTriggerSource);
            Assert.Equal(MxgRfSrcTriggerSource.MxgRfSrc_TriggerExt, l.GetSweepTriggerSource);
            Assert.Equal(":TRIGger:SEQuence:SOURce?", io.Sent.Last());
            mxg.Dispose();
        }

        [Fact]
        public void ListSweepWithListsOfDifferentLengthsSendsNothing()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            int before = io.Sent.Count;
            // The power list has one entry against two frequencies and two dwells. The method
            // returns -1 and the send count stays unchanged, so lengths are compared before any
            // write.
            Assert.Equal(-1, mxg.ListSweep.ConfigureListSweep(new List<double> { 1, 2 }, new List<double> { 0 }, new List<double> { 1, 2 }, MxgRfSrcSweepRepeat.SWEEP_SINGLE));
            Assert.Equal(before, io.Sent.Count);
            mxg.Dispose();
        }

        [Fact]
        public void TimedTriggersSetTheTimer()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            io.Sent.Clear();
            Assert.Equal(0, mxg.ListSweep.ConfigurePointTriggerTimed(0.5));
            Assert.Equal(0, mxg.ListSweep.ConfigureSweepTriggerTimed(0.25));
            Assert.Equal(0, mxg.StepSweep.ConfigurePointTriggerTimed(2));
            Assert.Equal(0, mxg.StepSweep.ConfigureSweepTriggerTimed(4));
            // A timed point trigger writes list trigger source TIM and then the timer. A timed
            // sweep trigger writes TRIG:SOUR TIM and then the timer.
            Assert.Equal(new[] {
                "SOURce:LIST:TRIGger:SOURce TIM", ":TRIG:TIM 0.5s", ":TRIG:SOUR TIM", ":TRIG:TIM 0.25s",
                ":SOURce:LIST:TRIGger:SOURce TIM", ":TRIG:TIM 2s", ":TRIG:SOUR TIM", ":TRIG:TIM 4s" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void ListSweepExternalTriggersReportFailedWrites()
        {
            var io = new FailingIO("Agilent,N5182A,SN,FW");
            var mxg = new MXGRfSource(io);
            io.FailOn = new[] { ":SOURce:LIST:TRIGger:SOURce EXT" };
            // Point-external writes the list trigger source and then the slope as bits 1 and 2, so
            // failing only the source write gives 1 for both list and step sweeps.
            Assert.Equal(1, mxg.ListSweep.ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity));
            Assert.Equal(1, mxg.StepSweep.ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity));
            io.FailOn = new[] { ":SOURce:LIST:TRIGger:SOURce EXT", ":TRIGger:SEQuence:SLOPe" };
            // Sweep-external sends the sequence source and then the slope, so only its slope
            // write, bit 2, fails and gives 2. Point-external fails both of its writes and gives 1
            // + 2 = 3.
            Assert.Equal(2, mxg.ListSweep.ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity));
            Assert.Equal(3, mxg.ListSweep.ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity));
            mxg.Dispose();
        }

        [Fact]
        public void SourceSystemJobs()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var sys = mxg.SourceSystem;
            // Frequency is sent in MHz and power as LEVel:IMMediate:AMPLitude in DBM. Setting
            // OperationComplete to true sends *OPC, and Preset sends *RST then *CLS.
            sys.SetFrequencyMHz(1500);
            sys.SetPowerdBm(-10);
            sys.RFOnOff = MxgRfSrcOnOff.ON;
            sys.ModulationOnOff = MxgRfSrcOnOff.OFF;
            sys.IQOnOff = MxgRfSrcOnOff.On;
            sys.OperationComplete = true;
            Assert.Equal(Errors.NoError, sys.Preset());
            Assert.Equal(new[] { ":SOURce:FREQuency:CW 1500MHz", ":SOURce:POWer:LEVel:IMMediate:AMPLitude -10DBM", ":OUTPut:STATe ON", ":OUTPut:MODulation:STATe OFF", ":SOURce:DM:STATe ON", "*OPC", "*RST", "*CLS" }, io.Sent.Skip(1));
            io.Replies["SOURCE:FREQUENCY:CW?"] = "+1.5000000000000E+09";
            io.Replies["SOURCE:POWER:LEVEL:IMMEDIATE:AMPLITUDE?"] = "-10";
            io.Replies["OUTPUT:STATE?"] = "1";
            io.Replies["OUTPUT:MODULATION:STATE?"] = "0";
            io.Replies["SOURCE:DM:STATE?"] = "1";
            io.Replies["DIAG:INFO:OPT?"] = "\"1EA,UNT\"";
            io.Replies["SYSTEM:COMMUNICATE:LAN:IP?"] = "\"10.0.0.5\"";
            // GetFrequency and GetPower return the reply strings unparsed, not numbers.
            Assert.Equal("+1.5000000000000E+09", sys.GetFrequency());
            Assert.Equal("-10", sys.GetPower());
            // The setters took both ON and On spellings, and the getters return the On and Off
            // members for replies 1 and 0.
            Assert.Equal(MxgRfSrcOnOff.On, sys.RFOnOff);
            Assert.Equal(MxgRfSrcOnOff.Off, sys.ModulationOnOff);
            Assert.Equal(MxgRfSrcOnOff.On, sys.IQOnOff);
            // Identity returns the whole identity reply, while the options and IP address getters
            // keep the quotes from their replies.
            Assert.Equal("Agilent,N5182A,SN,FW", sys.Identity);
            Assert.Equal("\"1EA,UNT\"", sys.GetOptions);
            Assert.Equal("\"10.0.0.5\"", sys.GetIPAddress);
            Assert.True(sys.OperationComplete);
            // With no scripted replies, OperationComplete and the error message come from the
            // simulator's defaults.
            Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
            // The driver's DeviceTimeOutmSec must reflect the timeout set on the I/O object.
            io.TimeOutmSec = 2000;
            // SelfTest reports PASS for the simulator's default answer and FAIL when *TST? returns
            // +1.
            Assert.Equal("PASS", sys.SelfTest());
            io.Replies["*TST?"] = "+1";
            Assert.Equal("FAIL", sys.SelfTest());
            Assert.Equal(2000, mxg.DeviceTimeOutmSec);
            io.Sent.Clear();
            sys.ClearSystemErrorQueue();
            // With no pending error, the drain reads SYSTEM:ERROR? once and stops.
            Assert.Equal(new[] { "SYSTEM:ERROR?" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void ErrorQueueDrainStopsAfterAHundredMoreReadsAndPresetStopsAfterAFailedReset()
        {
            var io = new FailingIO("Agilent,N5182A,SN,FW");
            var mxg = new MXGRfSource(io);
            // The scripted error never turns into no error, so the queue can't empty. The drain
            // must stop after 101 reads, the first plus a hundred more.
            io.Sim.Replies["SYSTEM:ERROR?"] = "-222,\"Data out of range\"";
            mxg.SourceSystem.ClearSystemErrorQueue();
            Assert.Equal(101, io.Sim.Sent.Count(c => c == "SYSTEM:ERROR?"));
            // Preset returns Errors.ComError when *RST fails and does not go on to send *CLS.
            io.FailOn = new[] { "*RST" };
            Assert.Equal(Errors.ComError, mxg.SourceSystem.Preset());
            Assert.DoesNotContain("*CLS", io.Sim.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void AttenuatorLevelHoldBypassAndAlc()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var a = mxg.Attenuator;
            a.AttenuatorLevel = 10;
            // Hold ON is written as ATTenuation:AUTO OFF, the inverse state, and bypass uses the
            // short POW:ATT:BYPASS form.
            a.AttenuatorHold = MxgRfSrcAttenHold.ON;
            a.AttenuatorBypass = MxgRfSrcAttenBypass.OFF;
            a.AlcMode = MxgRfSrcAlcState.OFF;
            a.AlcLevel = -3;
            Assert.Equal(new[] { ":SOURce:POWer:ATTenuation 10", ":SOURce:POWer:ATTenuation:AUTO OFF", ":POW:ATT:BYPASS OFF", ":SOURce:POWer:ALC:STATe OFF", ":SOURce:POWer:ALC:LEVel -3" }, io.Sent.Skip(1));
            // Reading hold back inverts again, so AUTO? 0 means hold ON and 1 means hold OFF. The
            // ALC reply 1 gives ON although OFF was written, so the getter reports the reply
            // rather than the last value written.
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "0";
            io.Replies["POW:ATT:BYPASS?"] = "0";
            io.Replies["SOURCE:POWER:ALC:STATE?"] = "1";
            Assert.Equal(10, a.AttenuatorLevel);
            Assert.Equal(MxgRfSrcAttenHold.ON, a.AttenuatorHold);
            Assert.Equal(MxgRfSrcAttenBypass.OFF, a.AttenuatorBypass);
            Assert.Equal(MxgRfSrcAlcState.ON, a.AlcMode);
            Assert.Equal(-3, a.AlcLevel);
            io.Replies["SOURCE:POWER:ATTENUATION:AUTO?"] = "1";
            Assert.Equal(MxgRfSrcAttenHold.OFF, a.AttenuatorHold);
            // Writing hold OFF sends AUTO ON.
            a.AttenuatorHold = MxgRfSrcAttenHold.OFF;
            Assert.Equal(":SOURce:POWer:ATTenuation:AUTO ON", io.Sent.Last());
            mxg.Dispose();
        }

        [Fact]
        public void CustomArbModulationSymbolRateSetupAndFilters()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var c = mxg.CustomArb;
            // QAM64 is sent by name, _NA_DigCell as setup NADC, and the symbol rate and clock
            // carry MSPS and MHz suffixes.
            c.CustumDigModType = MxgRfSrcDigModType.QAM64;
            c.CustomDigModState = MxgRfSrcCustDigMod._NA_DigCell;
            c.DigModulationOnOff = MxgRfSrcOnOff.On;
            c.RFOnOff = MxgRfSrcOnOff.Off;
            c.ModulationOnOff = MxgRfSrcOnOff.On;
            c.SymbolRateMsps = 2.5;
            c.ArbClockRateMHz = 100;
            Assert.Equal(new[] { ":RAD:DMOD:ARB:MOD:TYPE QAM64", ":RAD:DMOD:ARB:SETUP NADC", ":RAD:DMOD:ARB ON", ":OUTP OFF", ":OUTP:MOD:STATE ON", ":RAD:DMOD:ARB:SRATE 2.5MSPS", ":RAD:DMOD:ARB:SCLOCK:RATE 100MHz" }, io.Sent.Skip(1));
            io.Replies["RAD:DMOD:ARB?"] = "1";
            io.Replies["OUTP:MOD:STATE?"] = "1";
            Assert.Equal(MxgRfSrcDigModType.QAM64, c.CustumDigModType);
            Assert.Equal(MxgRfSrcCustDigMod._NA_DigCell, c.CustomDigModState);
            Assert.Equal(MxgRfSrcOnOff.On, c.DigModulationOnOff);
            Assert.Equal(MxgRfSrcOnOff.On, c.ModulationOnOff);
            // Rate replies arrive in base units: 2500000 symbols per second reads as 2.5 Msps and
            // 1.0E+08 Hz as 100 MHz.
            io.Replies["OUTP:STAT?"] = "0";
            io.Replies["RAD:DMOD:ARB:SRATE?"] = "2500000";
            io.Replies["RAD:DMOD:ARB:SCLOCK:RATE?"] = "1.0E+08";
            Assert.Equal(MxgRfSrcOnOff.Off, c.RFOnOff);
            Assert.Equal(2.5, c.SymbolRateMsps);
            Assert.Equal(100, c.ArbClockRateMHz);
            io.Replies["RAD:DMOD:ARB:MOD:TYPE?"] = "IS95OQPSK";
            Assert.Equal(MxgRfSrcDigModType.IS95OQPSK, c.CustumDigModType);
            // A modulation name with no enum member yields MxgRfSrcDigModType.Error.
            io.Replies["RAD:DMOD:ARB:MOD:TYPE?"] = "QAM1024";
            Assert.Equal(MxgRfSrcDigModType.Error, c.CustumDigModType);

            io.Sent.Clear();
            // Root Nyquist and Nyquist write the filter and then its ALPHA, Gaussian writes its
            // BbT, and each fixed filter writes one FILT command.
            Assert.Equal(0, c.ConfigureRootNyquistFilter(0.35));
            Assert.Equal(0, c.ConfigureNyquistFilter(0.5));
            Assert.Equal(0, c.ConfigureGaussianFilter(0.3));
            c.ConfigureRectangularFilter();
            c.ConfigureIS95Filter();
            c.ConfigureIS95EqFilter();
            c.ConfigureIS95ModFilter();
            c.ConfigureIS95ModEqFilter();
            c.ConfigureWcdmaFilter();
            c.ConfigureApco25C4fmFilter();
            c.ConfigureIS2000Sr3DsFilter();
            Assert.Equal(new[] {
                ":RAD:DMOD:ARB:FILT RNYQ", ":RAD:DMOD:ARB:FILT:ALPHA 0.35", ":RAD:DMOD:ARB:FILT NYQ", ":RAD:DMOD:ARB:FILT:ALPHA 0.5",
                ":RAD:DMOD:ARB:FILT GAUS", ":RAD:DMOD:ARB:FILT:BbT 0.3", ":RAD:DMOD:ARB:FILT RECT", ":RAD:DMOD:ARB:FILT IS95",
                ":RAD:DMOD:ARB:FILT IS95_EQ", ":RAD:DMOD:ARB:FILT IS95_MOD", ":RAD:DMOD:ARB:FILT IS95_MOD_EQ", ":RAD:DMOD:ARB:FILT WCDMA",
                ":RAD:DMOD:ARB:FILT AC4FM", ":RAD:DMOD:ARB:FILT IS2000SR3DS" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void DualArbStateWaveformClockAndAttenuation()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var d = mxg.DualArb;
            // The waveform name is quoted and prefixed with WFM1: before it is sent.
            d.LoadArbWaveform("TONE");
            d.DualArbState = MxgRfSrcArbState.ON;
            d.ArbSampleClockMHz = 125;
            d.ArbModulatorAttenuatorDB = 2;
            d.ArbRunTimeScalingPercent = 50;
            d.BaseBandFreqOffsetMHz = 2.5;
            Assert.Equal(new[] { ":RAD:ARB:WAV \"WFM1:TONE\"", ":RAD:ARB:STAT ON", ":RAD:ARB:SCL:RATE 125MHz", ":RAD:ARB:IQ:MOD:ATT 2DB", ":RAD:ARB:RSCALING 50", ":RAD:ARB:BAS:FREQ:OFFSET 2.5MHz" }, io.Sent.Skip(1));
            io.Replies["RAD:ARB:STAT?"] = "1";
            // Clock and offset replies in Hz, 125000000 and 2500000, read back as 125 and 2.5 MHz.
            // Run-time scaling has no scripted reply.
            io.Replies["RAD:ARB:SCL:RATE?"] = "125000000";
            io.Replies["RAD:ARB:IQ:MOD:ATT?"] = "2";
            io.Replies["RAD:ARB:BAS:FREQ:OFFSET?"] = "2500000";
            Assert.Equal(MxgRfSrcArbState.ON, d.DualArbState);
            Assert.Equal(125, d.ArbSampleClockMHz);
            Assert.Equal(2, d.ArbModulatorAttenuatorDB);
            Assert.Equal(50, d.ArbRunTimeScalingPercent);
            Assert.Equal(2.5, d.BaseBandFreqOffsetMHz);
            mxg.Dispose();
        }

        [Fact]
        public void DigitalTriggerSourceDelayPolarityAndTriggerTypes()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var t = mxg.DigitalTrigger;
            // External source is sent as EXT, ExtPulseTrigTwo as EPT2, and the delay with a SEC
            // suffix.
            t.ArbTriggerSource = MxgRfSrcArbTrigSource.External;
            t.ArbExternalTriggerSource = MxgRfSrcArbExtTrigSource.ExtPulseTrigTwo;
            t.ArbExternalTriggerDelaySec = 0.001;
            t.ArbExternalTriggerDelayState = MxgRfSrcOnOff.On;
            t.ArbExternaltriggerPolarity = MxgRfSrcArbExtTrigPolarity.Negative;
            Assert.Equal(new[] { ":RAD:ARB:TRIG:SOUR EXT", ":RAD:ARB:TRIG:EXT:SOUR EPT2", ":RAD:ARB:TRIG:EXT:DEL 0.001SEC", ":RAD:ARB:TRIG:EXT:DEL:STAT ON", ":RAD:ARB:TRIG:EXT:SLOP NEG" }, io.Sent.Skip(1));
            io.Replies["RAD:ARB:TRIG:EXT:DEL?"] = "1E-3";
            io.Replies["RAD:ARB:TRIG:EXT:DEL:STAT?"] = "1";
            Assert.Equal(MxgRfSrcArbTrigSource.External, t.ArbTriggerSource);
            Assert.Equal(MxgRfSrcArbExtTrigSource.ExtPulseTrigTwo, t.ArbExternalTriggerSource);
            Assert.Equal(0.001, t.ArbExternalTriggerDelaySec);
            Assert.Equal(MxgRfSrcOnOff.On, t.ArbExternalTriggerDelayState);
            Assert.Equal(MxgRfSrcArbExtTrigPolarity.Negative, t.ArbExternaltriggerPolarity);
            // A trigger source reply of IMM has no mapping here and yields
            // MxgRfSrcArbTrigSource.Error.
            io.Replies["RAD:ARB:TRIG:SOUR?"] = "IMM";
            Assert.Equal(MxgRfSrcArbTrigSource.Error, t.ArbTriggerSource);

            io.Sent.Clear();
            // Each trigger-type method writes the type and then the subtype under it; a gated type
            // of enum value 0 gives LOW.
            Assert.Equal(0, t.ConfigureContinuousTrigger(MxgRfSrcContinuousTriggerType.Resume));
            Assert.Equal(0, t.ConfigureGatedTrigger(MxgRfSrcGatedTriggerType.High));
            Assert.Equal(0, t.ConfigureGatedTrigger((MxgRfSrcGatedTriggerType)0));
            Assert.Equal(0, t.ConfigureSingleTrigger(MxgRfSrcSingleTriggerType.BufferRandom));
            Assert.Equal(new[] {
                ":RAD:ARB:TRIG:TYPE CONT", ":RAD:ARB:TRIG:TYPE:CONT RES", ":RAD:ARB:TRIG:TYPE GATE", ":RAD:ARB:TRIG:TYPE:GATE HIGH",
                ":RAD:ARB:TRIG:TYPE GATE", ":RAD:ARB:TRIG:TYPE:GATE LOW", ":RAD:ARB:TRIG:TYPE SING", ":RAD:ARB:TRIG:TYPE:SING BUF" }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void BaseBandAdjustmentsOffsetsPathSourcePolarityAndCalibration()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            var b = mxg.BaseBand;
            b.IQModulationOnOff = MxgRfSrcOnOff.On;
            b.IQAdjustments = MxgRfSrcIqAdjustments.On;
            b.IQCorrectionOptimizedPath = MxgRfSrcIqPath.ExtPath;
            b.IQSignalSource = MxgRfSrcIqSource.Sum;
            b.InternalPhasePolarity = MxgRfSrcPhasePolarity.Inverted;
            b.CommonModeIQOffsetRange = MxgRfSrcIqOffsetRange.Fine;
            b.BurstEnvelopeState = MxgRfSrcOnOff.Off;
            b.IOffsetAdjustmentPercent = 2.5;
            b.QOffsetAdjustmentPercent = 1.5;
            b.IQGainBalanceAdjustmentDB = 0.5;
            b.QuadratureAngleAdjustmentDeg = 3;
            b.IQSkewAdjustmentPSec = 10;
            b.IqDelayAdjustmentPSec = 20;
            b.ExtIOffsetAdjustmentMVolt = 2.5;
            b.ExtQOffsetAdjustmentMVolt = -4;
            b.CommonModeIQOffsetVolts = 0.1;
            b.DifferentialModeIOffsetMVolt = 20;
            b.DifferentialModeQOffsetMVolt = 30;
            Assert.Equal(new[] {
                ":DM:STAT ON", ":DM:IQADjustment:STATe ON", ":DM:CORR:OPT EXT", ":DM:SOUR SUM", ":DM:POL INV", ":DM:IQAD:EXT:CMRANGE FINE", ":BURS:STAT OFF",
                ":DM:IQAD:IOFF 2.5%", ":DM:IQAD:QOFF 1.5%", ":DM:IQAD:GAIN 0.5DB", ":DM:IQAD:QSKEW 3DEG", ":DM:IQAD:SKEW 10PSEC", ":DM:IQAD:DELAY 20PSEC",
                ":DM:IQAD:EXT:IOFFSET 2.5MV", ":DM:IQAD:EXT:QOFFSET -4MV", ":DM:IQAD:EXT:COFF 0.1V", ":DM:IQAD:EXT:DIOFFSET 20MV", ":DM:IQAD:EXT:DQOFFSET 30MV" }, io.Sent.Skip(1));
            io.Replies["DM:STAT?"] = "1";
            io.Replies["DM:IQADJUSTMENT:STATE?"] = "1";
            io.Replies["BURS:STAT?"] = "0";
            Assert.Equal(MxgRfSrcOnOff.On, b.IQModulationOnOff);
            Assert.Equal(MxgRfSrcIqAdjustments.On, b.IQAdjustments);
            Assert.Equal(MxgRfSrcIqPath.ExtPath, b.IQCorrectionOptimizedPath);
            Assert.Equal(MxgRfSrcIqSource.Sum, b.IQSignalSource);
            Assert.Equal(MxgRfSrcPhasePolarity.Inverted, b.InternalPhasePolarity);
            Assert.Equal(MxgRfSrcIqOffsetRange.Fine, b.CommonModeIQOffsetRange);
            Assert.Equal(MxgRfSrcOnOff.Off, b.BurstEnvelopeState);
            io.Replies["DM:IQAD:IOFF?"] = "2.5";
            io.Replies["DM:IQAD:QOFF?"] = "1.5";
            io.Replies["DM:IQAD:GAIN?"] = "0.5";
            io.Replies["DM:IQAD:QSKEW?"] = "3";
            // External offset replies are in volts, so 0.0025 and -0.004 read as 2.5 and -4 mV.
            io.Replies["DM:IQAD:EXT:IOFFSET?"] = "0.0025";
            io.Replies["DM:IQAD:EXT:QOFFSET?"] = "-0.004";
            io.Replies["DM:IQAD:EXT:COFF?"] = "0.1";
            Assert.Equal(2.5, b.IOffsetAdjustmentPercent);
            Assert.Equal(1.5, b.QOffsetAdjustmentPercent);
            Assert.Equal(0.5, b.IQGainBalanceAdjustmentDB);
            Assert.Equal(3, b.QuadratureAngleAdjustmentDeg);
            Assert.Equal(2.5, b.ExtIOffsetAdjustmentMVolt);
            Assert.Equal(-4, b.ExtQOffsetAdjustmentMVolt);
            Assert.Equal(0.1, b.CommonModeIQOffsetVolts);
            // A reply with a trailing space, "1 ", is not matched and yields -1 cast to the
            // adjustments enum.
            io.Replies["DM:IQADJUSTMENT:STATE?"] = "1 ";
            Assert.Equal((MxgRfSrcIqAdjustments)(-1), b.IQAdjustments);

            io.Sent.Clear();
            // DCOffset sends :CAL:IQ:DC and FullCal sends :CAL:IQ:FULL. The user calibration
            // writes start and stop in MHZ, then :CAL:IQ:USER with a trailing space.
            b.ExecuteIQCal = MxgRfSrcIqCalType.DCOffset;
            b.ExecuteIQCal = MxgRfSrcIqCalType.FullCal;
            Assert.Equal(0, b.ConfigureUserIQCalibrationMHz(100, 200));
            Assert.Equal(new[] { ":CAL:IQ:DC", ":CAL:IQ:FULL", ":CAL:IQ:START 100MHZ", ":CAL:IQ:STOP 200MHZ", ":CAL:IQ:USER " }, io.Sent);
            mxg.Dispose();
        }

        [Fact]
        public void PicosecondGettersScaleFromSeconds()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            // Skew and delay replies are in seconds, so 1.5E-12 must read as 1.5 ps, compared to 9
            // decimal places to allow for rounding in the scaling.
            io.Replies["DM:IQAD:SKEW?"] = "1.5E-12";
            io.Replies["DM:IQAD:DELAY?"] = "2E-12";
            Assert.Equal(1.5, mxg.BaseBand.IQSkewAdjustmentPSec, 9);
            Assert.Equal(2, mxg.BaseBand.IqDelayAdjustmentPSec, 9);
            mxg.Dispose();
        }

        [Fact]
        public void MillivoltGettersScaleFromVolts()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            // Differential offsets come back in volts, so 0.02 V reads as 20 mV.
            io.Replies["DM:IQAD:EXT:DIOFFSET?"] = "0.02";
            io.Replies["DM:IQAD:EXT:DQOFFSET?"] = "-0.03";
            Assert.Equal(20, mxg.BaseBand.DifferentialModeIOffsetMVolt, 9);
            Assert.Equal(-30, mxg.BaseBand.DifferentialModeQOffsetMVolt, 9);
            mxg.Dispose();
        }

        [Fact]
        public void ExtInputQuadratureAngleReadsAndWritesItsOwnSetting()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            // Only the QOFFSET reply is scripted, and the send log must show the getter querying
            // QSKEW, not the external Q offset.
            io.Replies["DM:IQAD:EXT:QOFFSET?"] = "-0.004";
            mxg.BaseBand.ExtInputQuadratureAngleAdjust = 1.5;
            Assert.Equal(":DM:IQAD:EXT:QSKEW 1.5", io.Sent.Last());
            Assert.Equal(1.5, mxg.BaseBand.ExtInputQuadratureAngleAdjust);
            Assert.Equal(":DM:IQAD:EXT:QSKEW?", io.Sent.Last());
            mxg.Dispose();
        }

        [Fact]
        public void StatusClearStatusSendsCls()
        {
            var io = Io();
            var mxg = new MXGRfSource(io);
            mxg.Status.ClearStatus();
            // Only the constructor's *IDN? and one *CLS appear, so ClearStatus sends exactly one
            // command.
            Assert.Equal(new[] { "*IDN?", "*CLS" }, io.Sent);
            mxg.Dispose();
        }
    }
}
