/*
 * Unit tests for the PXASpectrumAnalyzer driver that run it against a SimulatedInstrument with no
 * hardware. Each test builds a fresh driver and simulator through Make and drives one subsystem
 * property, such as PxaSystem, Calibration, Sweep or Triggering. It then checks two things: the
 * exact SCPI text recorded in io.Sent, and how getters parse canned answers placed in io.Replies.
 * Reply keys are upper case with no leading colon, while Sent keeps the driver's mixed-case
 * spelling, so a reply under "SENSE:FEED?" answers the sent ":SENSe:FEED?". Each test disposes the
 * driver when it finishes.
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
    /// <summary>
    /// Most tests compare io.Sent.Skip(1) with an exact list, because one command is already
    /// recorded before the calls under test. Any change to command spelling, order or leading
    /// colons breaks these lists.
    /// </summary>
    public class PxaTests
    {
        /// <summary>
        /// Identity string has four comma-separated fields. Firmware-dependent code reads the last
        /// one, "A.14.05" here.
        /// </summary>
        const string Idn = "Agilent Technologies,N9030A,MY123,A.14.05";

        /// <summary>
        /// Builds a simulator that reports the given identity and wraps it in a driver. The
        /// simulator comes back through out so the test can seed Replies and read Sent. Passing a
        /// different identity changes firmware-dependent limits, or breaks identity parsing when
        /// there are too few fields.
        /// </summary>
        static PXASpectrumAnalyzer Make(out SimulatedInstrument io, string identity = Idn)
        {
            io = new SimulatedInstrument(identity);
            return new PXASpectrumAnalyzer(io);
        }

        /// <summary>
        /// Checks that Identify returns the simulator's identity unchanged. With no reply seeded,
        /// the getters read back the value just set. An unknown INSTRUMENT:SELECT reply such as
        /// "BOGUS" falls back to SpectrumAnalyzer instead of throwing.
        /// </summary>
        [Fact]
        public void SystemIdentityPresetErrorsModeTimebaseAndApps()
        {
            var pxa = Make(out var io);
            var sys = pxa.PxaSystem;
            Assert.Equal(Idn, sys.Identify);
            sys.Preset();
            Assert.Contains(":SYSTem:PRESet", io.Sent);
            Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
            // Clears Sent first so the assert can require that the error-queue drain sent exactly
            // one NEXT? query. The default reply begins with "+0", which ends the loop at once.
            io.Sent.Clear();
            sys.ClearSystemErrorQueue();
            Assert.Equal(new[] { "SYSTEM:ERROR:NEXT?" }, io.Sent);
            sys.InstrumentMode = PxaSaInstMode.AnalogDemodulation;
            Assert.Contains(":INSTrument:SELect ADEMOD", io.Sent);
            Assert.Equal(PxaSaInstMode.AnalogDemodulation, sys.InstrumentMode);
            // A reply that matches no mode keyword maps to SpectrumAnalyzer, not to the last mode
            // that was set.
            io.Replies["INSTRUMENT:SELECT?"] = "BOGUS";
            Assert.Equal(PxaSaInstMode.SpectrumAnalyzer, sys.InstrumentMode);
            sys.TimebaseSource = PxaSaIntExt.Ext;
            Assert.Contains(":SENSe:ROSCillator:SOURce:TYPE EXT", io.Sent);
            Assert.Equal(PxaSaIntExt.Ext, sys.TimebaseSource);
            // InstalledAppsCount parses the COUNT reply as an integer. InstalledAppsByModelNumber
            // returns the catalog reply verbatim, with its quotes and commas.
            io.Replies["SYSTEM:APPLICATION:CATALOG:NAME:COUNT?"] = "3";
            io.Replies["SYSTEM:APPLICATION:CATALOG:NAME?"] = "\"SA\",\"ADEMOD\",\"BASIC\"";
            Assert.Equal(3, sys.InstalledAppsCount);
            Assert.Equal("\"SA\",\"ADEMOD\",\"BASIC\"", sys.InstalledAppsByModelNumber());
            pxa.Dispose();
        }

        /// <summary>
        /// With every NEXT? reply being an error that never starts with "+0", the drain loop still
        /// stops. It stops after exactly 101 queries, so the loop has a fixed bound.
        /// </summary>
        [Fact]
        public void ClearSystemErrorQueueStopsAfter101ReadsWhenNoPlusZeroComes()
        {
            var pxa = Make(out var io);
            io.Replies["SYSTEM:ERROR:NEXT?"] = "-113,\"Undefined header\"";
            io.Sent.Clear();
            pxa.PxaSystem.ClearSystemErrorQueue();
            Assert.Equal(101, io.Sent.Count(s => s == "SYSTEM:ERROR:NEXT?"));
            pxa.Dispose();
        }

        /// <summary>
        /// AlignAllSubSystems maps the query reply to an int: "0" gives 0 and "FAIL" gives 1.
        /// AutomaticAlignment reads "ALERT" as Partial and "OFF" as Off.
        /// </summary>
        [Fact]
        public void CalibrationAlignAllAndAutoAlignmentReplies()
        {
            var pxa = Make(out var io);
            io.Replies["CALIBRATION:ALL?"] = "0";
            Assert.Equal(0, pxa.Calibration.AlignAllSubSystems());
            io.Replies["CALIBRATION:ALL?"] = "FAIL";
            Assert.Equal(1, pxa.Calibration.AlignAllSubSystems());
            io.Replies["CALIBRATION:AUTO?"] = "ALERT";
            Assert.Equal(PxaSaAlignment.Partial, pxa.Calibration.AutomaticAlignment);
            io.Replies["CALIBRATION:AUTO?"] = "OFF";
            Assert.Equal(PxaSaAlignment.Off, pxa.Calibration.AutomaticAlignment);
            pxa.Dispose();
        }

        /// <summary>
        /// The setter sends keywords that differ from the enum names: Normal goes out as ON, Off as
        /// "Off" in that exact case, and Partial as ALERT.
        /// </summary>
        [Fact]
        public void AutomaticAlignmentNormalIsSentAsOnAndPartialAsAlert()
        {
            var pxa = Make(out var io);
            pxa.Calibration.AutomaticAlignment = PxaSaAlignment.Normal;
            pxa.Calibration.AutomaticAlignment = PxaSaAlignment.Off;
            pxa.Calibration.AutomaticAlignment = PxaSaAlignment.Partial;
            Assert.Equal(new[] { ":CALibration:AUTO ON", ":CALibration:AUTO Off", ":CALibration:AUTO ALERT" }, io.Sent.Skip(1));
            pxa.Dispose();
        }

        /// <summary>
        /// The calibrator getter queries the input feed, and the reply "REF4800" maps back to
        /// RF4800MHz.
        /// </summary>
        [Fact]
        public void EnableCalibratorGetterQueriesFeed()
        {
            var pxa = Make(out var io);
            io.Replies["SENSE:FEED?"] = "REF4800";
            Assert.Equal(PxaSaRFCalibrator.RF4800MHz, pxa.Calibration.EnableCalibrator);
            Assert.Contains(":SENSe:FEED?", io.Sent);
            pxa.Dispose();
        }

        /// <summary>
        /// The setter maps RF50MHz to REF50 and RF4800MHz to REF4800, but sends Comb under its own
        /// name. The filter keeps only FEED set commands and drops the getter's query.
        /// </summary>
        [Fact]
        public void EnableCalibratorSetterSendsRefKeywords()
        {
            var pxa = Make(out var io);
            pxa.Calibration.EnableCalibrator = PxaSaRFCalibrator.RF50MHz;
            Assert.Equal(PxaSaRFCalibrator.RF50MHz, pxa.Calibration.EnableCalibrator);
            pxa.Calibration.EnableCalibrator = PxaSaRFCalibrator.RF4800MHz;
            pxa.Calibration.EnableCalibrator = PxaSaRFCalibrator.Comb;
            Assert.Equal(new[] { ":SENSe:FEED REF50", ":SENSe:FEED REF4800", ":SENSe:FEED Comb" },
                io.Sent.Where(s => s.StartsWith(":SENSe:FEED ")));
            pxa.Dispose();
        }

        /// <summary>
        /// ReadTraceDouble always sets the sweep point count and ASCII format before the TRACE2
        /// query. It then splits the comma list into doubles, so "-50.5,-60,-70.25" becomes three
        /// values. Marker, ACP and channel-power reads return the raw reply strings through ref
        /// parameters without parsing.
        /// </summary>
        [Fact]
        public void MeasurementAcquisitionTraceMarkersAcpChannelPower()
        {
            var pxa = Make(out var io);
            var acq = pxa.MeasurementAcquisition;
            io.Replies["TRACE:DATA? TRACE2"] = "-50.5,-60,-70.25";
            Assert.Equal(new[] { -50.5, -60, -70.25 }, acq.ReadTraceDouble(PxaSaTraceNumber._2, 3));
            Assert.Equal(new[] { ":SENSe:SWEep:POINts 3", ":FORMat:TRACe:DATA ASCii", ":TRACe:DATA? TRACE2" }, io.Sent.Skip(1));
            io.Replies["CALCULATE:MARKER3:Y?"] = "-12.5";
            io.Replies["CALCULATE:MARKER3:X?"] = "1.5E+09";
            string amp = "", freq = "";
            // Marker 3 is read with separate Y and X queries. The amplitude comes from the Y reply
            // and the frequency from the X reply.
            acq.ReadMarkerPeakQuery(PxaSaMarkers.Marker3, ref amp, ref freq);
            Assert.Equal("-12.5", amp);
            Assert.Equal("1.5E+09", freq);
            io.Replies["READ:ACP?"] = "-1,-2,-3";
            io.Replies["READ:CHPOWER:CHPOWER?"] = "-20.1";
            io.Replies["READ:CHPOWER:DENSITY?"] = "-80.2";
            string acp = "", chp = "", psd = "";
            acq.ReadACP(ref acp);
            acq.ReadChannelPowerAndSpectralDensity(ref chp, ref psd);
            Assert.Equal("-1,-2,-3", acp);
            Assert.Equal("-20.1", chp);
            Assert.Equal("-80.2", psd);
            pxa.Dispose();
        }

        /// <summary>
        /// The requested point count is clamped before sending. 0 becomes 1 and 50000 becomes
        /// 40001. The returned array length follows the clamped count even though no trace reply is
        /// seeded.
        /// </summary>
        [Fact]
        public void ReadTraceDoubleClampsSweepPoints()
        {
            var pxa = Make(out var io);
            Assert.Single(pxa.MeasurementAcquisition.ReadTraceDouble(PxaSaTraceNumber.one, 0));
            Assert.Equal(40001, pxa.MeasurementAcquisition.ReadTraceDouble(PxaSaTraceNumber.one, 50000).Length);
            Assert.Equal(new[] { ":SENSe:SWEep:POINts 1", ":SENSe:SWEep:POINts 40001" }, io.Sent.Where(s => s.StartsWith(":SENSe:SWEep:POINts")));
            pxa.Dispose();
        }

        /// <summary>
        /// The AM demod read for trace 1 is sent as the query "READ:AM1?", and the reply string is
        /// passed back unchanged through ref.
        /// </summary>
        [Fact]
        public void ReadAnalogDemodTraceIsAQuery()
        {
            var pxa = Make(out var io);
            io.Replies["READ:AM1?"] = "0.1,0.2,0.3";
            string data = "";
            pxa.MeasurementAcquisition.ReadAnalogDemodTrace(PxaSaAnalogDemodMode.AM, PxaSaTraceNumber._1, ref data);
            Assert.Equal("0.1,0.2,0.3", data);
            pxa.Dispose();
        }

        /// <summary>
        /// The reference level is sent with a dBm unit and dither with OFF. ADCDither and
        /// InputCoupling read back the values just set, but the reference level getter is given a
        /// seeded "-10" reply.
        /// </summary>
        [Fact]
        public void AmplitudeReferenceLevelDitherCoupling()
        {
            var pxa = Make(out var io);
            var amp = pxa.Amplitude;
            amp.ReferenceLeveldBm = -10;
            amp.ADCDither = OnOff.Off;
            amp.InputCoupling = PxaSaInputCoupling.DC;
            Assert.Equal(new[] { ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -10 dBm", ":SENSe:ADC:DITHer:STATe OFF", ":INPut:COUPling DC" }, io.Sent.Skip(1));
            io.Replies["DISPLAY:WINDOW:TRACE:Y:SCALE:RLEVEL?"] = "-10";
            Assert.Equal(-10, amp.ReferenceLeveldBm);
            Assert.Equal(OnOff.Off, amp.ADCDither);
            Assert.Equal(PxaSaInputCoupling.DC, amp.InputCoupling);
            pxa.Dispose();
        }

        /// <summary>
        /// The RBW getter divides the Hz reply by 1e6, so "+3.00000000000E+06" becomes 3. The
        /// auto-state getters map "0" to Off and "1" to On.
        /// </summary>
        [Fact]
        public void VideoBandwidthsAndAutoStates()
        {
            var pxa = Make(out var io);
            var v = pxa.Video;
            v.ResolutionBandwidthMHz = 3;
            v.VideoBandwidthMHz = 1;
            v.ResolutionBandwidthAuto = OnOff.Off;
            v.VideoBandwidthAuto = OnOff.On;
            Assert.Equal(new[] { ":SENSe:BANDwidth:RESolution 3 MHZ", ":SENSe:BANDwidth:VIDeo 1 MHz",
                ":SENSe:BANDwidth:RESolution:AUTO OFF", ":SENSe:BANDwidth:VIDeo:AUTO ON" }, io.Sent.Skip(1));
            // Replies are seeded only after the set commands are checked, so Sent holds just the
            // four setter commands.
            io.Replies["SENSE:BANDWIDTH:RESOLUTION?"] = "+3.00000000000E+06";
            io.Replies["SENSE:BANDWIDTH:RESOLUTION:AUTO?"] = "0";
            io.Replies["SENSE:BANDWIDTH:VIDEO:AUTO?"] = "1";
            Assert.Equal(3, v.ResolutionBandwidthMHz);
            Assert.Equal(OnOff.Off, v.ResolutionBandwidthAuto);
            Assert.Equal(OnOff.On, v.VideoBandwidthAuto);
            pxa.Dispose();
        }

        /// <summary>
        /// The exact strings are pinned here, including the PDIVision command that has no leading
        /// colon and the DB unit spelling.
        /// </summary>
        [Fact]
        public void ScalePerDivisionAndYAxisType()
        {
            var pxa = Make(out var io);
            pxa.Scale.ScalePerDivisiondB = 5;
            pxa.Scale.YAxisScaleType = PxaSaYScaleType.Log;
            Assert.Equal(new[] { "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision 5 DB", ":DISPlay:WINDow:TRACe:Y:SCALe:SPACing LOG" }, io.Sent.Skip(1));
            io.Replies["DISPLAY:WINDOW:TRACE:Y:SCALE:PDIVISION?"] = "5";
            Assert.Equal(5, pxa.Scale.ScalePerDivisiondB);
            Assert.Equal(PxaSaYScaleType.Log, pxa.Scale.YAxisScaleType);
            pxa.Dispose();
        }

        /// <summary>
        /// FM mode with the Flattop window value produces WINDow2 in the header. The whole command
        /// must match exactly, with no extra colon near the window number.
        /// </summary>
        [Fact]
        public void ReferencePositionWindowHasNoStrayColon()
        {
            var pxa = Make(out var io);
            pxa.AnalogDemodulation.SetYAxisReferencePosition(PxaSaAnalogDemodMode.FM, PxaSaWindow.Flattop, PxaSaReferencePosition.CENTer);
            Assert.Equal(":DISPlay:FM:WINDow2:TRACe:Y:SCALE:RPOSition CENTer", io.Sent.Last());
            pxa.Dispose();
        }

        /// <summary>
        /// Every marker call maps to one exact command. Normal mode is sent as POSition, BandPower
        /// as BPOWer, and band-edge left and right go out without a leading colon. Tracking,
        /// excursion and threshold states read back the values just set. The excursion and
        /// threshold numbers are parsed from seeded replies.
        /// </summary>
        [Fact]
        public void MarkerPlacementModesFunctionsTrackingPeakSearch()
        {
            var pxa = Make(out var io);
            var m = pxa.Marker;
            m.SetMarkerToPeak(PxaSaMarkers.Marker2);
            m.SetMarkerToNextPeak(PxaSaMarkers.Marker2);
            m.SetMarkerFunctionBandEdge(PxaSaMarkers.Marker1, PxaSaBandEdge.Left, 10);
            m.SetMarkerFunctionBandEdge(PxaSaMarkers.Marker1, PxaSaBandEdge.Right, 20);
            m.SetMarkerToFrequencyMHz(PxaSaMarkers.Marker12, 1500);
            m.SetMarkerMode(PxaSaMarkers.Marker1, PxaSaMarkerMode.Normal);
            m.SetMarkerMode(PxaSaMarkers.Marker1, PxaSaMarkerMode.Delta);
            m.SetMarkerFunction(PxaSaMarkers.Marker4, PxaSaMarkerFunction.BandPower);
            m.MarkerTracking = OnOff.On;
            m.MarkerPeakExcursionState = OnOff.On;
            m.MarkerPeakExcursiondB = 6;
            m.MarkerThresholdState = OnOff.Off;
            m.MarkerThresholddBm = -90;
            // The list pins command order as well as text: both peak searches, then the band
            // edges, the frequency, the modes, the function and the states.
            Assert.Equal(new[] {
                ":CALCulate:MARKer2:MAXimum", ":CALCulate:MARKer2:MAXimum:NEXT",
                "CALCulate:MARKer1:FUNCtion:BAND:LEFT 10", "CALCulate:MARKer1:FUNCtion:BAND:RIGHT 20",
                ":CALCulate:MARKer12:X 1500 MHZ", ":CALCulate:MARKer1:MODE POSition", ":CALCulate:MARKer1:MODE DELTa",
                ":CALCulate:MARKer4:FUNCtion BPOWer", ":CALCulate:MARKer:TRCKing:STATe ON",
                ":CALCulate:MARKer:PEAK:EXCursion:STATe ON", ":CALCulate:MARKer:PEAK:EXCursion 6 dB",
                "CALCulate:MARKer:PEAK:THReshold:STATe OFF", ":CALCulate:MARKer:PEAK:THReshold -90 dBm" }, io.Sent.Skip(1));
            Assert.Equal(OnOff.On, m.MarkerTracking);
            Assert.Equal(OnOff.On, m.MarkerPeakExcursionState);
            Assert.Equal(OnOff.Off, m.MarkerThresholdState);
            io.Replies["CALCULATE:MARKER:PEAK:EXCURSION?"] = "6";
            io.Replies["CALCULATE:MARKER:PEAK:THRESHOLD?"] = "-90";
            Assert.Equal(6, m.MarkerPeakExcursiondB);
            Assert.Equal(-90, m.MarkerThresholddBm);
            pxa.Dispose();
        }

        /// <summary>
        /// Trace numbers given as words (three, six) or with underscores (_2, _4) both become
        /// digits in the header. OnOff.OFF is sent as OFF just like Off.
        /// </summary>
        [Fact]
        public void TraceTypeDetectorAndDisplay()
        {
            var pxa = Make(out var io);
            pxa.Trace.SetTraceType(PxaSaTraceNumber.three, PxaSaTraceType.MaxHold);
            pxa.Trace.SetDetector(PxaSaTraceNumber._2, PxaSaDetectors.Pos);
            pxa.Trace.SetDisplayTrace(PxaSaTraceNumber._4, OnOff.On);
            pxa.Trace.SetDisplayTrace(PxaSaTraceNumber.six, OnOff.OFF);
            Assert.Equal(new[] { ":TRACE3:TYPE MAXHold", ":SENSe:DETector:TRACe2 POS", ":TRACE4:DISPlay:STATe ON", ":TRACE6:DISPlay:STATe OFF" }, io.Sent.Skip(1));
            pxa.Dispose();
        }

        /// <summary>
        /// ConfigureFrequencySpanMHz sends center then span. ConfigureFrequencyRangeMHz sends start
        /// then stop without leading colons. Each getter divides a Hz reply by 1e6, so
        /// "+1.10000000000E+09" becomes 1100.
        /// </summary>
        [Fact]
        public void FrequencyCenterSpanStartStopStep()
        {
            var pxa = Make(out var io);
            var f = pxa.Frequency;
            f.ConfigureFrequencySpanMHz(1000, 20);
            f.ConfigureFrequencyRangeMHz(900, 1100);
            f.CenterFreqStepSizeMHz = 5;
            Assert.Equal(new[] { ":SENSe:FREQuency:CENTer 1000 MHz", ":SENSe:FREQuency:SPAN 20 MHz",
                "SENSe:FREQuency:STARt 900 MHz", "SENSe:FREQuency:STOP 1100 MHz",
                ":SENSe:FREQuency:CENTer:STEP:INCRement 5 MHz" }, io.Sent.Skip(1));
            io.Replies["SENSE:FREQUENCY:CENTER?"] = "+1.00000000000E+09";
            io.Replies["SENSE:FREQUENCY:SPAN?"] = "+2.00000000000E+07";
            io.Replies["SENSE:FREQUENCY:START?"] = "+9.00000000000E+08";
            io.Replies["SENSE:FREQUENCY:STOP?"] = "+1.10000000000E+09";
            io.Replies["SENSE:FREQUENCY:CENTER:STEP:INCREMENT?"] = "+5.00000000000E+06";
            Assert.Equal(1000, f.CenterFrequencyMHz);
            Assert.Equal(20, f.FrequencySpanMHz);
            Assert.Equal(900, f.StartFrequencyMHz);
            Assert.Equal(1100, f.StopFrequencyMHz);
            Assert.Equal(5, f.CenterFreqStepSizeMHz);
            // An empty CENTER? reply makes the getter return -9.9E+99 instead of throwing, so
            // callers must check for that value.
            io.Replies["SENSE:FREQUENCY:CENTER?"] = "";
            Assert.Equal(-9.9E+99, f.CenterFrequencyMHz);
            pxa.Dispose();
        }

        /// <summary>
        /// Mechanical attenuation is sent with no unit, while electronic attenuation carries " dB".
        /// Both mechanical getters read back the set values before any reply is seeded.
        /// </summary>
        [Fact]
        public void AttenuationMechanicalAndElectronic()
        {
            var pxa = Make(out var io);
            var a = pxa.Attenuation;
            a.AttenuationdB = 10;
            a.AttenuationAutoState = OnOff.Off;
            a.ElectronicAttenuationdB = 6;
            a.ElectronicAttenuator = OnOff.On;
            Assert.Equal(new[] { ":SENSe:POWer:RF:ATTenuation 10", ":SENSe:POWer:RF:ATTenuation:AUTO OFF",
                ":SENSe:POWer:RF:EATTenuation 6 dB", ":SENSe:POWer:RF:EATTenuation:STATe ON" }, io.Sent.Skip(1));
            Assert.Equal(10, a.AttenuationdB);
            Assert.Equal(OnOff.Off, a.AttenuationAutoState);
            io.Replies["SENSE:POWER:RF:EATTENUATION?"] = "6";
            io.Replies["SENSE:POWER:RF:EATTENUATION:STATE?"] = "1";
            Assert.Equal(6, a.ElectronicAttenuationdB);
            Assert.Equal(OnOff.On, a.ElectronicAttenuator);
            // A reply with a three-digit exponent, "+1.00000000E+001", still parses to 10.
            io.Replies["SENSE:POWER:RF:ATTENUATION?"] = "+1.00000000E+001";
            Assert.Equal(10, a.AttenuationdB);
            pxa.Dispose();
        }

        /// <summary>
        /// InitiateContinuousSweep Off is sent as 0, not OFF, and sgFrame is sent as FRAMe. Time,
        /// delay and length setters all append " s".
        /// </summary>
        [Fact]
        public void SweepControlTimePointsIfGainAndGate()
        {
            var pxa = Make(out var io);
            var s = pxa.Sweep;
            s.InitiateContinuousSweep = OnOff.Off;
            s.AbortSweep();
            s.SweepTimeSec = 0.5;
            s.SweepPoints = 1001;
            s.SweptIFGain = OnOff.On;
            s.SweepGate = OnOff.On;
            s.SweepGateSource = PxaSaGateSource.sgFrame;
            s.SweepGateDelaySec = 2;
            s.SweepGateLengthSec = 3;
            Assert.Equal(new[] { ":INITiate:CONTinuous 0", ":ABORt", ":SENSe:SWEep:TIME 0.5 s", ":SENSe:SWEep:POINts 1001",
                ":SENSe:IF:GAIN:SWEPt:STATe ON", ":SENSe:SWEep:EGATe:STATe ON", ":SENSe:SWEep:EGATe:SOURce FRAMe",
                ":SENSe:SWEep:EGATe:DELay 2 s", ":SENSe:SWEep:EGATe:LENGth 3 s" }, io.Sent.Skip(1));
            Assert.Equal(OnOff.Off, s.InitiateContinuousSweep);
            Assert.Equal(1001, s.SweepPoints);
            Assert.Equal(OnOff.On, s.SweptIFGain);
            Assert.Equal(OnOff.On, s.SweepGate);
            Assert.Equal(PxaSaGateSource.sgFrame, s.SweepGateSource);
            // Numeric getters parse plain replies. A reply that cannot be parsed, such as "bad",
            // yields -9.9e99, the same value an empty reply gives.
            io.Replies["SENSE:SWEEP:TIME?"] = "0.5";
            io.Replies["SENSE:SWEEP:EGATE:DELAY?"] = "2";
            io.Replies["SENSE:SWEEP:EGATE:LENGTH?"] = "bad";
            Assert.Equal(0.5, s.SweepTimeSec);
            Assert.Equal(2, s.SweepGateDelaySec);
            Assert.Equal(-9.9e99, s.SweepGateLengthSec);
            pxa.Dispose();
        }

        /// <summary>
        /// The gate method setter sends VIDEO for sgVideo, and the getter maps what it reads back
        /// to the same enum value. The FFT setting must also survive the round trip.
        /// </summary>
        [Fact]
        public void SweepGateMethodSendsKeywordTheGetterReads()
        {
            var pxa = Make(out var io);
            pxa.Sweep.SweepGateMethod = PxaSaGateMethod.sgVideo;
            Assert.Equal(":SENSe:SWEep:EGATe:METHod VIDEO", io.Sent.Last());
            Assert.Equal(PxaSaGateMethod.sgVideo, pxa.Sweep.SweepGateMethod);
            pxa.Sweep.SweepGateMethod = PxaSaGateMethod.sgFFT;
            Assert.Equal(PxaSaGateMethod.sgFFT, pxa.Sweep.SweepGateMethod);
            pxa.Dispose();
        }

        /// <summary>
        /// The trigger source uses the short "TRIG:SOUR" header while level, slope and delay use
        /// the long TRIGger:SEQuence form. The volts, dBm and ms units are fixed by each method.
        /// </summary>
        [Fact]
        public void TriggeringSourceLevelsPolarityDelay()
        {
            var pxa = Make(out var io);
            var t = pxa.Triggering;
            t.SweptTriggerSource = PxaSaSweptTriggerSource.EXT2;
            t.SetSweptTriggerLevelVolts(PxaSaSweptTriggerLevelSourceVolts.EXT1, 1.5);
            t.SetSweptTriggerLeveldBm(PxaSaSweptTriggerLevelSourcedBm.VIDEO, -20);
            t.SetSweptTriggerPolarity(PxaSaSweptTriggerPolaritySource.RFBURST, PxaSaTriggerPolarity.NEGATIVE);
            t.SetSweptTriggerDelaymSec(PxaSaSweptTriggerPolaritySource.EXT2, 2.5);
            t.SetSweptTriggerDelayState(PxaSaSweptTriggerPolaritySource.EXT2, OnOff.On);
            Assert.Equal(new[] { "TRIG:SOUR EXTernal2", ":TRIGger:SEQuence:EXTernal1:LEVel 1.5 V", ":TRIGger:SEQuence:VIDeo:LEVel -20 dBm",
                ":TRIGger:SEQuence:RFBurst:SLOPe NEGative", ":TRIGger:SEQuence:EXTernal2:DELay 2.5 ms",
                ":TRIGger:SEQuence:EXTernal2:DELay:STATE ON" }, io.Sent.Skip(1));
            // The source getter accepts both the long reply "EXTERNAL2" and the short "EXT2" for
            // the same enum value.
            io.Replies["TRIG:SOUR?"] = "EXTERNAL2";
            Assert.Equal(PxaSaSweptTriggerSource.EXT2, t.SweptTriggerSource);
            io.Replies["TRIG:SOUR?"] = "EXT2";
            Assert.Equal(PxaSaSweptTriggerSource.EXT2, t.SweptTriggerSource);
            pxa.Dispose();
        }

        /// <summary>
        /// Each entry pairs a query key with the getter that sends it. The loop seeds "0" then "1"
        /// and expects Off then On, so every listed getter must parse numeric state replies.
        /// </summary>
        [Fact]
        public void GettersReadRealAnalyzerReplies()
        {
            var pxa = Make(out var io);
            io.Replies["SENSE:BANDWIDTH:VIDEO?"] = "+1.00000000000E+06";
            Assert.Equal(1, pxa.Video.VideoBandwidthMHz);
            var states = new Dictionary<string, Func<OnOff>> {
                { "SENSE:POWER:RF:ATTENUATION:AUTO?", () => pxa.Attenuation.AttenuationAutoState },
                { "DISPLAY:WINDOW:TRACE:Y:DLINE:STATE?", () => pxa.PxaSystem.DisplayLineState },
                { "SENSE:ADC:DITHER:STATE?", () => pxa.Amplitude.ADCDither },
                { "SENSE:IF:GAIN:SWEPT:STATE?", () => pxa.Sweep.SweptIFGain },
                { "SENSE:IF:GAIN:SWEPT:AUTO:STATE?", () => pxa.Sweep.SweptIFGainAuto },
                { "SENSE:SWEEP:EGATE:VIEW?", () => pxa.Sweep.SweepGateView },
                { "CALCULATE:MARKER:TRCKING:STATE?", () => pxa.Marker.MarkerTracking },
                { "CALCULATE:MARKER:PEAK:EXCURSION:STATE?", () => pxa.Marker.MarkerPeakExcursionState },
                { "CALCULATE:MARKER:PEAK:THRESHOLD:STATE?", () => pxa.Marker.MarkerThresholdState },
                { "SENSE:AVERAGE:TYPE:AUTO?", () => pxa.Averaging.AveragingAutoState } };
            foreach (var s in states)
            {
                io.Replies[s.Key] = "0";
                Assert.Equal(OnOff.Off, s.Value());
                io.Replies[s.Key] = "1";
                Assert.Equal(OnOff.On, s.Value());
            }
            // Short reply forms map to enum values: "SCAL" to Scalar, "RFB" to sgRFBurst, "FRAM"
            // to sgFrame.
            io.Replies["SENSE:AVERAGE:TYPE?"] = "SCAL";
            Assert.Equal(PxaSaAveragingType.Scalar, pxa.Averaging.AveragingType);
            io.Replies["SENSE:SWEEP:EGATE:SOURCE?"] = "RFB";
            Assert.Equal(PxaSaGateSource.sgRFBurst, pxa.Sweep.SweepGateSource);
            io.Replies["SENSE:SWEEP:EGATE:SOURCE?"] = "FRAM";
            Assert.Equal(PxaSaGateSource.sgFrame, pxa.Sweep.SweepGateSource);
            // Trigger source getter short forms: "EXT1", "VID", "FRAM" and "RFB" map to EXT1,
            // VIDEO, FRAMe and RFBURST.
            foreach (var t in new[] { Tuple.Create("EXT1", PxaSaSweptTriggerSource.EXT1), Tuple.Create("VID", PxaSaSweptTriggerSource.VIDEO),
                Tuple.Create("FRAM", PxaSaSweptTriggerSource.FRAMe), Tuple.Create("RFB", PxaSaSweptTriggerSource.RFBURST) })
            {
                io.Replies["TRIG:SOUR?"] = t.Item1;
                Assert.Equal(t.Item2, pxa.Triggering.SweptTriggerSource);
            }
            pxa.Dispose();
        }

        /// <summary>
        /// Free run is a source change, sent as the short "TRIG:SOUR IMM".
        /// </summary>
        [Fact]
        public void SetFreeRunSendsImmediateSource()
        {
            var pxa = Make(out var io);
            pxa.Triggering.SetFreeRun();
            Assert.Equal("TRIG:SOUR IMM", io.Sent.Last());
            pxa.Dispose();
        }

        /// <summary>
        /// Register enum names carry their number into the IEEE common commands: Register7 becomes
        /// "*SAV 7" and Register16 becomes "*RCL 16".
        /// </summary>
        [Fact]
        public void MemoryRegistersAndStatusClear()
        {
            var pxa = Make(out var io);
            pxa.Memory.StoreRegister(PxaSaMemoryRegister.Register7);
            pxa.Memory.RecallRegister(PxaSaMemoryRegister.Register16);
            pxa.Status.ClearStatus();
            Assert.Equal(new[] { "*SAV 7", "*RCL 16", "*CLS" }, io.Sent.Skip(1));
            pxa.Dispose();
        }

        /// <summary>
        /// The average count is clamped to 1..10000 before sending, so 0 is sent as 1 and 20000 as
        /// 10000. The count and auto-state getters read back the last set values. The type getter
        /// maps "RMS" to RMS.
        /// </summary>
        [Fact]
        public void AveragingTypeCountAutoState()
        {
            var pxa = Make(out var io);
            var a = pxa.Averaging;
            a.AveragingType = PxaSaAveragingType.Scalar;
            a.AveragingAutoState = OnOff.Off;
            a.AveragingCount = 0;
            a.AveragingCount = 20000;
            a.AveragingCount = 50;
            Assert.Equal(new[] { ":SENSe:AVERage:TYPE SCALar", ":SENSe:AVERage:TYPE:AUTO OFF", ":SENSe:AVERage:COUNt 1",
                ":SENSe:AVERage:COUNt 10000", ":SENSe:AVERage:COUNt 50" }, io.Sent.Skip(1));
            Assert.Equal(50, a.AveragingCount);
            Assert.Equal(OnOff.Off, a.AveragingAutoState);
            io.Replies["SENSE:AVERAGE:TYPE?"] = "RMS";
            Assert.Equal(PxaSaAveragingType.RMS, a.AveragingType);
            pxa.Dispose();
        }

        /// <summary>
        /// ConfigureModulationType sends ":CONFigure:FM" for On and adds ":NDEFault" for Off. Each
        /// SetChannelBWHz first sends "*IDN?" to read the firmware revision. With A.14.05, 2e8 is
        /// capped to 140000000 and 100 is raised to 390. The AF spectrum start -5 is raised to 0
        /// and the stop 1e9 is cut to 99999990.
        /// </summary>
        [Fact]
        public void AnalogDemodConfigureChannelBwAfSpectrumMeasure()
        {
            var pxa = Make(out var io);
            var d = pxa.AnalogDemodulation;
            d.ConfigureModulationType(PxaSaAnalogDemodMode.FM, OnOff.On);
            d.ConfigureModulationType(PxaSaAnalogDemodMode.FM, OnOff.Off);
            d.SetChannelBWHz(PxaSaAnalogDemodMode.FM, 2e8);
            d.SetChannelBWHz(PxaSaAnalogDemodMode.FM, 100);
            d.SetAFSpectrumStartFrequencyHz(PxaSaAnalogDemodMode.AM, -5);
            d.SetAFSpectrumStopFrequencyHz(PxaSaAnalogDemodMode.AM, 1e9);
            Assert.Equal(new[] { ":CONFigure:FM", ":CONFigure:FM:NDEFault", "*IDN?", ":SENSe:FM:BANDwidth:CHANnel 140000000",
                "*IDN?", ":SENSe:FM:BANDwidth:CHANnel 390", ":SENSe:AM:AFSPectrum:FREQuency:STARt 0",
                ":SENSe:AM:AFSPectrum:FREQuency:STOP 99999990" }, io.Sent.Skip(1));
            // MeasureModulation splits the reply on commas and takes fields 1, 3, 4, 5, 6 and 9 as
            // carrier, rate, SINAD, distortion, THD and deviation. So "-10.5" is the carrier and
            // "25000" the deviation.
            io.Replies["READ:FM?"] = "0,-10.5,0,1000,40.2,1.5,0.8,0,0,25000";
            d.MeasureModulation(PxaSaAnalogDemodMode.FM, out double carrier, out double rate, out double sinad, out double dist, out double thd, out double dev);
            Assert.Equal(new[] { -10.5, 1000, 40.2, 1.5, 0.8, 25000 }, new[] { carrier, rate, sinad, dist, thd, dev });
            pxa.Dispose();
        }

        /// <summary>
        /// With firmware A.13.02, the same 2e8 request is capped at 80000000. An identity with only
        /// two fields throws IndexOutOfRangeException before any CHANnel command goes out.
        /// </summary>
        [Fact]
        public void ChannelBwCapFollowsFirmwareAndBadIdnThrows()
        {
            var pxa = Make(out var io, "Agilent Technologies,N9030A,MY123,A.13.02");
            pxa.AnalogDemodulation.SetChannelBWHz(PxaSaAnalogDemodMode.PM, 2e8);
            Assert.Equal(":SENSe:PM:BANDwidth:CHANnel 80000000", io.Sent.Last());
            // Disposes the first driver before a second one is built with a different identity.
            pxa.Dispose();
            pxa = Make(out io, "Agilent,N9030A");
            Assert.Throws<IndexOutOfRangeException>(() => pxa.AnalogDemodulation.SetChannelBWHz(PxaSaAnalogDemodMode.PM, 1e6));
            Assert.DoesNotContain(io.Sent, s => s.Contains("CHANnel"));
            pxa.Dispose();
        }

        /// <summary>
        /// A four-field reply cannot supply field 9, so MeasureModulation throws
        /// IndexOutOfRangeException instead of returning partial results.
        /// </summary>
        [Fact]
        public void MeasureModulationShortReplyThrows()
        {
            var pxa = Make(out var io);
            io.Replies["READ:AM?"] = "0,-10,0,1000";
            Assert.Throws<IndexOutOfRangeException>(() => pxa.AnalogDemodulation.MeasureModulation(PxaSaAnalogDemodMode.AM,
                out double c, out double r, out double s, out double d, out double t, out double v));
            pxa.Dispose();
        }

        /// <summary>
        /// The vbON and vbOFF members are sent as ON and OFF. The verbose-error command has no
        /// leading colon.
        /// </summary>
        [Fact]
        public void OnOffSentByNameIsOnOrOff()
        {
            var pxa = Make(out var io);
            pxa.PxaSystem.SystemErrorVerbose = OnOff.vbON;
            pxa.Attenuation.ElectronicAttenuator = OnOff.vbOFF;
            pxa.Video.VideoBandwidthAuto = OnOff.vbON;
            Assert.Equal(new[] { "SYSTem:ERRor:VERBose ON", ":SENSe:POWer:RF:EATTenuation:STATe OFF", ":SENSe:BANDwidth:VIDeo:AUTO ON" }, io.Sent.Skip(1));
            pxa.Dispose();
        }
    }
}
