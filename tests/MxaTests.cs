/*
 * Unit tests that drive the spectrum-analyzer driver against a simulated instrument and check two
 * things: the exact command text each call writes, and how each getter turns a reply into a value.
 * Each test builds a fresh analyzer through New and loads replies into io.Replies for the queries
 * it reads. Tests that compare a whole sequence first note io.Sent.Count, so commands written
 * during construction are skipped. Getters that cannot parse a reply are expected to return
 * fallback numbers such as -99 or -9.9E+99 instead of throwing. Each test disposes the analyzer at
 * the end.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class MxaTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so this constructor runs
        /// before every test.
        /// </summary>
        public MxaTests()
        {
            // Setting the invariant culture makes numbers format and parse with a period whatever
            // the machine's settings. Without it, a comma-decimal culture would turn 990.5 into
            // "990,5" in the commands, and the expected strings would no longer match.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Builds the analyzer over a new simulator and returns the simulator through out, so the
        /// test can read io.Sent and load io.Replies.
        /// </summary>
        static MXASpectrumAnalyzer New(out SimulatedInstrument io)
        {
            // The identity string given here is what MxaSystem.Identify returns later in
            // SystemIdentityModeErrorsPresetAndOpc.
            io = new SimulatedInstrument("Agilent Technologies,N9020A,SN1,A.01");
            return new MXASpectrumAnalyzer(io);
        }

        [Fact]
        public void AttenuationMechanicalAndElectronic()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            // Noting the count first means the comparison below covers only the three writes made
            // by the setters.
            int n = io.Sent.Count;
            sa.Attenuation.AttenuationdB = 10;
            sa.Attenuation.ElectronicAttenuator = OnOff.ON;
            sa.Attenuation.ElectronicAttenuationdB = 6;
            // The electronic level carries a " dB" suffix and the mechanical level is sent bare.
            // The state goes out as the keyword ON.
            Assert.Equal(new[] { ":SENSe:POWer:RF:ATTenuation 10", ":SENSe:POWer:RF:EATTenuation:STATe ON",
                ":SENSe:POWer:RF:EATTenuation 6 dB" }, io.Sent.Skip(n).ToArray());
            // With no reply loaded, the mechanical getter reads back the 10 that was just written.
            Assert.Equal(10, sa.Attenuation.AttenuationdB);
            // The state query expects 1/0, and the level query a bare integer.
            Assert.Equal(OnOff.OFF, sa.Attenuation.ElectronicAttenuator);
            Assert.Equal(-99, sa.Attenuation.ElectronicAttenuationdB);
            // The reply keys are the full query in uppercase, with no leading colon. Loading the
            // 1/0 and bare-integer forms lets both electronic getters read correctly.
            io.Replies["SENSE:POWER:RF:EATTENUATION:STATE?"] = "1";
            io.Replies["SENSE:POWER:RF:EATTENUATION?"] = "6";
            Assert.Equal(OnOff.ON, sa.Attenuation.ElectronicAttenuator);
            Assert.Equal(6, sa.Attenuation.ElectronicAttenuationdB);
            // A decimal reply still reads as 10 for the mechanical level, unlike the integer-only
            // electronic level.
            io.Replies["SENSE:POWER:RF:ATTENUATION?"] = "10.00";
            Assert.Equal(10, sa.Attenuation.AttenuationdB);
            sa.Dispose();
        }

        [Fact]
        public void CalibrationAlignmentAndCalibrator()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            // With no reply loaded for the alignment query, the result is 0.
            Assert.Equal(0, sa.Calibration.AlignAllSubSystems());
            io.Replies["CALIBRATION:ALL?"] = "+1";
            // The signed form "+1" parses to 1.
            Assert.Equal(1, sa.Calibration.AlignAllSubSystems());
            io.Replies["CALIBRATION:ALL?"] = "busy";
            // A reply that is not a number also gives 1 here.
            Assert.Equal(1, sa.Calibration.AlignAllSubSystems());
            // Before any set, automatic alignment reads ON.
            Assert.Equal(MxaSaAlignment.ON, sa.Calibration.AutomaticAlignment);
            // For each mode, the enum name is sent verbatim after ":CALibration:AUTO ", and the
            // getter reads the same mode back.
            foreach (MxaSaAlignment mode in new[] { MxaSaAlignment.ALERT, MxaSaAlignment.OFF })
            {
                sa.Calibration.AutomaticAlignment = mode;
                Assert.Equal(":CALibration:AUTO " + mode, io.Sent.Last());
                Assert.Equal(mode, sa.Calibration.AutomaticAlignment);
            }
            // The calibrator enum name goes out unchanged, including the mixed-case "Off".
            sa.Calibration.EnableCalibrator = MxaSaRFCalibrator.REF4800;
            Assert.Equal(":SENSe:FEED REF4800", io.Sent.Last());
            sa.Calibration.EnableCalibrator = MxaSaRFCalibrator.Off;
            Assert.Equal(":SENSe:FEED Off", io.Sent.Last());
            sa.Dispose();
        }

        [Fact]
        public void EnableCalibratorGetterQueriesTheFeedNode()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            sa.Calibration.EnableCalibrator = MxaSaRFCalibrator.Comb;
            Assert.Equal(MxaSaRFCalibrator.Comb, sa.Calibration.EnableCalibrator);
            // The last command sent is the feed query, so the getter asks the instrument instead
            // of returning a stored value.
            Assert.Equal(":SENSe:FEED?", io.Sent.Last());
            // A loaded reply replaces the read-back, and "REF50" maps to the matching enum member.
            io.Replies["SENSE:FEED?"] = "REF50";
            Assert.Equal(MxaSaRFCalibrator.REF50, sa.Calibration.EnableCalibrator);
            sa.Dispose();
        }

        [Fact]
        public void FrequencyCenterSpanStartStop()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            int n = io.Sent.Count;
            // The span call sends center and then span, both with a leading colon. The range call
            // sends start and then stop, without the leading colon.
            sa.Frequency.ConfigureFrequencySpanMHz(1000, 20);
            sa.Frequency.ConfigureFrequencyRangeMHz(990.5, 1010);
            Assert.Equal(new[] { ":SENSe:FREQuency:CENTer 1000 MHz", ":SENSe:FREQuency:SPAN 20 MHz",
                "SENSe:FREQuency:STARt 990.5 MHz", "SENSe:FREQuency:STOP 1010 MHz" }, io.Sent.Skip(n).ToArray());
            // Replies come in hertz and are divided by 1e6. For example, 9.905E+08 Hz gives 990.5
            // MHz and 2.0E+07 Hz gives 20 MHz.
            io.Replies["SENSE:FREQUENCY:CENTER?"] = "1.0E+09";
            io.Replies["SENSE:FREQUENCY:SPAN?"] = "2.0E+07";
            io.Replies["SENSE:FREQUENCY:START?"] = "9.905E+08";
            // An unparsable stop reply makes the getter return -9.9E+99, checked four lines down.
            io.Replies["SENSE:FREQUENCY:STOP?"] = "junk";
            Assert.Equal(1000.0, sa.Frequency.CenterFrequencyMHz);
            Assert.Equal(20.0, sa.Frequency.FrequencySpanMHz);
            Assert.Equal(990.5, sa.Frequency.StartFrequencyMHz);
            Assert.Equal(-9.9E+99, sa.Frequency.StopFrequencyMHz);
            // The property setters send the same command forms as the Configure methods. Contains
            // is used because the order of these writes is not checked.
            sa.Frequency.CenterFrequencyMHz = 2400;
            sa.Frequency.FrequencySpanMHz = 5;
            sa.Frequency.StartFrequencyMHz = 1;
            sa.Frequency.StopFrequencyMHz = 2;
            Assert.Contains(":SENSe:FREQuency:CENTer 2400 MHz", io.Sent);
            Assert.Contains(":SENSe:FREQuency:SPAN 5 MHz", io.Sent);
            Assert.Contains("SENSe:FREQuency:STARt 1 MHz", io.Sent);
            Assert.Contains("SENSe:FREQuency:STOP 2 MHz", io.Sent);
            sa.Dispose();
        }

        [Fact]
        public void MarkerPlacementModesFunctionsAndCount()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            int n = io.Sent.Count;
            var m = sa.Marker;
            // Peak search uses MAXimum, and next peak uses MAXimum:NEXT on the chosen marker
            // number.
            m.SetMarkerToPeak(MxaSaMarkers.MARKER1);
            m.SetMarkerToNextPeak(MxaSaMarkers.MARKER2);
            // Band-edge commands have no leading colon and carry the span value with no unit.
            m.SetMarkerFunctionBandEdge(MxaSaMarkers.MARKER3, MxaSaBandEdge.LEFT, 5);
            m.SetMarkerFunctionBandEdge(MxaSaMarkers.MARKER3, MxaSaBandEdge.RIGHT, 7);
            // Placing a marker by frequency appends an uppercase " MHZ"; the marker enum MARKER12
            // gives marker number 12.
            m.SetMarkerToFrequencyMHz(MxaSaMarkers.MARKER12, 2400);
            m.SetMarkerMode(MxaSaMarkers.MARKER1, MxaSaMarkerMode.DELTA);
            m.SetMarkerMode(MxaSaMarkers.MARKER1, MxaSaMarkerMode.FIXED);
            m.SetMarkerMode(MxaSaMarkers.MARKER1, MxaSaMarkerMode.POSITION);
            m.SetMarkerMode(MxaSaMarkers.MARKER1, MxaSaMarkerMode.OFF);
            m.SetMarkerFunction(MxaSaMarkers.MARKER2, MxaSaMarkerFunction.BDENSITY);
            m.SetMarkerFunction(MxaSaMarkers.MARKER2, MxaSaMarkerFunction.BPOWER);
            m.SetMarkerFunction(MxaSaMarkers.MARKER2, MxaSaMarkerFunction.NOISE);
            m.SetMarkerFunction(MxaSaMarkers.MARKER2, MxaSaMarkerFunction.OFF);
            m.SetMarkerCount(MxaSaMarkers.MARKER7, OnOff.ON);
            m.SetMarkerCount(MxaSaMarkers.MARKER7, OnOff.OFF);
            // Each mode and function enum is sent in mixed-case SCPI form: DELTA gives DELTa,
            // BDENSITY gives BDENsity and NOISE gives NOISe. OFF stays as it is.
            Assert.Equal(new[] { ":CALCulate:MARKer1:MAXimum", ":CALCulate:MARKer2:MAXimum:NEXT",
                "CALCulate:MARKer3:FUNCtion:BAND:LEFT 5", "CALCulate:MARKer3:FUNCtion:BAND:RIGHT 7",
                ":CALCulate:MARKer12:X 2400 MHZ",
                ":CALCulate:MARKer1:MODE DELTa", ":CALCulate:MARKer1:MODE FIXed",
                ":CALCulate:MARKer1:MODE POSition", ":CALCulate:MARKer1:MODE OFF",
                ":CALCulate:MARKer2:FUNCtion BDENsity", ":CALCulate:MARKer2:FUNCtion BPOWer",
                ":CALCulate:MARKer2:FUNCtion NOISe", ":CALCulate:MARKer2:FUNCtion OFF",
                ":CALCulate:MARKer7:FCOunt:STATe ON", ":CALCulate:MARKer7:FCOunt:STATe OFF" }, io.Sent.Skip(n).ToArray());
            sa.Dispose();
        }

        [Fact]
        public void ReadTraceStringClampsPointsAndSwitchesToAscii()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            // The reply key includes the trace argument, because the driver's query names the
            // trace.
            io.Replies["TRACE:DATA? TRACE2"] = "-50.1,-60.2";
            int n = io.Sent.Count;
            // A request for 0 points is raised to 1. The driver then sends the point count,
            // switches the trace format to ASCii, and queries the trace, returning the reply text
            // unchanged.
            Assert.Equal("-50.1,-60.2", sa.MeasurementAcquisition.ReadTraceString(MxaSaTraceNumber.TRACE2, 0));
            Assert.Equal(new[] { ":SENSe:SWEep:POINts 1", ":FORmat:TRACe:DATA ASCii", ":TRACe:DATA? TRACE2" },
                io.Sent.Skip(n).ToArray());
            // A request for 50000 points is lowered to 40001, the upper end of the accepted range.
            sa.MeasurementAcquisition.ReadTraceString(MxaSaTraceNumber.TRACE6, 50000);
            Assert.Contains(":SENSe:SWEep:POINts 40001", io.Sent);
            Assert.Equal(":TRACe:DATA? TRACE6", io.Sent.Last());
            sa.Dispose();
        }

        [Fact]
        public void ReadTraceDoubleParsesReal32Block()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            float[] values = { -50.5f, -61.25f, 3.0f };
            // Builds a definite-length binary block. "#2" says the byte count has two digits, and
            // "12" is that count: 3 floats times 4 bytes.
            var block = new StringBuilder("#212");
            // BitConverter gives host byte order, and reversing it gives big-endian on a
            // little-endian machine. Each byte is appended as a char so the block fits in a string
            // reply.
            foreach (float v in values)
                foreach (byte b in BitConverter.GetBytes(v).Reverse())
                    block.Append((char)b);
            io.Replies["TRACE:DATA? TRACE1"] = block.ToString();
            int n = io.Sent.Count;
            // Asking for 3 points sends a count of 3 and switches the format to REAL,32 before the
            // trace query. The three floats come back as doubles.
            double[] trace = sa.MeasurementAcquisition.ReadTraceDouble(MxaSaTraceNumber.TRACE1, 3);
            Assert.Equal(new double[] { -50.5, -61.25, 3.0 }, trace);
            Assert.Equal(new[] { ":SENSe:SWEep:POINts 3", ":FORmat:TRACe:DATA REAL,32", ":TRACe:DATA? TRACE1" },
                io.Sent.Skip(n).ToArray());
            // A negative count is raised to 1. The reply still holds three floats, yet a single
            // value is returned, so the result length follows the adjusted count.
            Assert.Single(sa.MeasurementAcquisition.ReadTraceDouble(MxaSaTraceNumber.TRACE1, -5));
            sa.Dispose();
        }

        [Fact]
        public void MarkerReadingsChannelPowerAndAcp()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var ma = sa.MeasurementAcquisition;
            io.Replies["CALCULATE:MARKER2:Y?"] = "-12.5";
            io.Replies["CALCULATE:MARKER2:X?"] = "1.0E+09";
            io.Replies["CALCULATE:MARKER1:FUNCTION:MAMARKER?"] = "-12.5,1.0E+09,0,1";
            io.Replies["READ:CHPOWER:CHPOWER?"] = "-20.1";
            io.Replies["READ:CHPOWER:DENSITY?"] = "-83.2";
            io.Replies["READ:ACP?"] = "0,-20.1,-60.3,-61.0";
            string amplitude = "", frequency = "", chp = "", psd = "", acp = "";
            int n = io.Sent.Count;
            // The peak query sends Y? and then X? on the same marker and passes both raw reply
            // strings back through the refs.
            ma.ReadMarkerPeakQuery(MxaSaMarkers.MARKER2, ref amplitude, ref frequency);
            Assert.Equal(new[] { ":CALCulate:MARKer2:Y?", ":CALCulate:MARKer2:X?" }, io.Sent.Skip(n).ToArray());
            Assert.Equal("-12.5", amplitude);
            Assert.Equal("1.0E+09", frequency);
            Assert.Equal("-12.5", ma.ReadMarkerPeakAmplitude(MxaSaMarkers.MARKER2));
            Assert.Equal("1.0E+09", ma.ReadMarkerPeakFrequency(MxaSaMarkers.MARKER2));
            // The combined marker query returns the whole comma-separated reply without splitting
            // it.
            Assert.Equal("-12.5,1.0E+09,0,1", ma.MeasureAtMarker(MxaSaMarkers.MARKER1));
            ma.ReadChannelPower(ref chp);
            Assert.Equal("-20.1", chp);
            ma.ReadChannelPowerSpectralDensity(ref psd);
            Assert.Equal("-83.2", psd);
            // The refs are reset so the combined call is shown to fill both of them itself.
            chp = psd = "";
            ma.ReadChannelPowerAndSpectralDensity(ref chp, ref psd);
            Assert.Equal(new[] { "-20.1", "-83.2" }, new[] { chp, psd });
            ma.ReadACP(ref acp);
            Assert.Equal("0,-20.1,-60.3,-61.0", acp);
            // The adjacent-channel reading uses a READ query with a leading colon and returns the
            // reply as received.
            Assert.Equal(":READ:ACP?", io.Sent.Last());
            sa.Dispose();
        }

        [Fact]
        public void AmplitudeReferenceLevelAndCoupling()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            // The reference level is written with a " dBm" suffix.
            sa.Amplitude.ReferenceLeveldBm = -10.5;
            Assert.Contains(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -10.5 dBm", io.Sent);
            // The scientific-notation reply -1.05E+01 parses to -10.5.
            io.Replies["DISPLAY:WINDOW:TRACE:Y:SCALE:RLEVEL?"] = "-1.05E+01";
            Assert.Equal(-10.5, sa.Amplitude.ReferenceLeveldBm);
            // Input coupling sends the enum name and reads it back. The AC case shows that the
            // getter tells the two members apart.
            sa.Amplitude.InputCoupling = MxaSaInputCoupling.DC;
            Assert.Equal(":INPut:COUPling DC", io.Sent.Last());
            Assert.Equal(MxaSaInputCoupling.DC, sa.Amplitude.InputCoupling);
            sa.Amplitude.InputCoupling = MxaSaInputCoupling.AC;
            Assert.Equal(MxaSaInputCoupling.AC, sa.Amplitude.InputCoupling);
            sa.Dispose();
        }

        [Fact]
        public void VideoBandwidthsAndAutoStates()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var v = sa.Video;
            v.VideoBandwidthMHz = 0.003;
            v.ResolutionBandwidthMHz = 0.1;
            v.VideoBandwidthAuto = OnOff.OFF;
            v.ResolutionBandwidthAuto = OnOff.ON;
            // Video bandwidth carries "MHz" and resolution bandwidth carries "MHZ". The auto
            // states go out as ON/OFF keywords. Only the last four commands sent are compared.
            Assert.Equal(new[] { ":SENSe:BANDwidth:VIDeo 0.003 MHz", ":SENSe:BANDwidth:RESolution 0.1 MHZ",
                ":SENSe:BANDwidth:VIDeo:AUTO OFF", ":SENSe:BANDwidth:RESolution:AUTO ON" },
                io.Sent.Skip(io.Sent.Count - 4).ToArray());
            // Bandwidth replies are in hertz and divided by 1e6: 3.0E+03 gives 0.003 MHz and
            // 1.0E+05 gives 0.1 MHz.
            io.Replies["SENSE:BANDWIDTH:VIDEO?"] = "3.0E+03";
            io.Replies["SENSE:BANDWIDTH:RESOLUTION?"] = "1.0E+05";
            Assert.Equal(0.003, v.VideoBandwidthMHz);
            Assert.Equal(0.1, v.ResolutionBandwidthMHz);
            // The auto queries take 0/1 only; the echoed keyword falls to ON.
            Assert.Equal(OnOff.ON, v.VideoBandwidthAuto);
            // Loading "0" for both auto queries makes both getters read OFF.
            io.Replies["SENSE:BANDWIDTH:VIDEO:AUTO?"] = "0";
            io.Replies["SENSE:BANDWIDTH:RESOLUTION:AUTO?"] = "0";
            Assert.Equal(OnOff.OFF, v.VideoBandwidthAuto);
            Assert.Equal(OnOff.OFF, v.ResolutionBandwidthAuto);
            io.Replies["SENSE:BANDWIDTH:VIDEO?"] = "x";
            // An unparsable bandwidth reply gives -99.0, not the -9.9E+99 the frequency getters
            // return.
            Assert.Equal(-99.0, v.VideoBandwidthMHz);
            sa.Dispose();
        }

        [Fact]
        public void ScalePerDivisionAndType()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            sa.Scale.ScalePerDivisiondB = 5;
            // The per-division command has no leading colon and carries an uppercase " DB" suffix.
            Assert.Equal("DISPlay:WINDow:TRACe:Y:SCALe:PDIVision 5 DB", io.Sent.Last());
            io.Replies["DISPLAY:WINDOW:TRACE:Y:SCALE:PDIVISION?"] = "5.00";
            Assert.Equal(5.0, sa.Scale.ScalePerDivisiondB);
            sa.Scale.YAxisScaleType = MxaSaYScaleType.LINEAR;
            // LINEAR is sent as the short keyword LIN.
            Assert.Equal(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing LIN", io.Sent.Last());
            Assert.Equal(MxaSaYScaleType.LINEAR, sa.Scale.YAxisScaleType);
            sa.Scale.YAxisScaleType = MxaSaYScaleType.LOGARITHMIC;
            Assert.Equal(MxaSaYScaleType.LOGARITHMIC, sa.Scale.YAxisScaleType);
            sa.Dispose();
        }

        [Fact]
        public void SweepContinuousPointsAndTime()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var s = sa.Sweep;
            // The continuous-sweep state goes out as 0/1 rather than as ON/OFF keywords.
            s.InitiateContinuousSweep = OnOff.OFF;
            Assert.Equal(":INITiate:CONTinuous 0", io.Sent.Last());
            Assert.Equal(OnOff.OFF, s.InitiateContinuousSweep);
            s.InitiateContinuousSweep = OnOff.ON;
            Assert.Equal(":INITiate:CONTinuous 1", io.Sent.Last());
            Assert.Equal(OnOff.ON, s.InitiateContinuousSweep);
            s.SweepPoints = 1001;
            // With no reply loaded, the point count reads back as 1001.
            Assert.Equal(1001, s.SweepPoints);
            io.Replies["SENSE:SWEEP:POINTS?"] = "1001.0";
            // "1001.0" gives -99, so the points getter accepts only an integer reply.
            Assert.Equal(-99, s.SweepPoints);
            s.SweepTimeSec = 20;
            // The setter writes the given number with an " ms" suffix. The getter returns the
            // reply number as it stands, so 2.0E-02 reads as 0.02.
            Assert.Equal(":SENSe:SWEep:TIME 20 ms", io.Sent.Last());
            io.Replies["SENSE:SWEEP:TIME?"] = "2.0E-02";
            Assert.Equal(0.02, s.SweepTimeSec);
            // The sweep-time coupling goes out as an ON/OFF keyword on the AUTO node.
            s.SweepTimeCoupled = OnOff.OFF;
            Assert.Equal(":SENSe:SWEep:TIME:AUTO OFF", io.Sent.Last());
            io.Replies["SENSE:SWEEP:TIME:AUTO?"] = "0";
            Assert.Equal(OnOff.OFF, s.SweepTimeCoupled);
            sa.Dispose();
        }

        [Fact]
        public void SweepGateSettings()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var s = sa.Sweep;
            int n = io.Sent.Count;
            s.SweepGate = OnOff.ON;
            s.SweepGateDelaySec = 0.001;
            s.SweepGateLengthSec = 0.002;
            s.SweepGateSource = MxaSaGateSource.External2;
            s.SweepGateView = OnOff.ON;
            s.SweepGateMethod = MxaSaGateMethod.Video;
            // Delay and length carry " s". The gate source is sent as the uppercase "EXTERNAL2",
            // and the Video method as "VIDeo".
            Assert.Equal(new[] { ":SENSe:SWEep:EGATe:STATe ON", ":SENSe:SWEep:EGATe:DELay 0.001 s",
                ":SENSe:SWEep:EGATe:LENGth 0.002 s", ":SENSe:SWEep:EGATe:SOURce EXTERNAL2",
                ":SENSe:SWEep:EGATe:VIEW ON", ":SENSe:SWEep:EGATe:METHod VIDeo" }, io.Sent.Skip(n).ToArray());
            // With no replies loaded, the ON/OFF and method getters read back the values just set.
            Assert.Equal(OnOff.ON, s.SweepGate);
            Assert.Equal(OnOff.ON, s.SweepGateView);
            Assert.Equal(MxaSaGateMethod.Video, s.SweepGateMethod);
            // The echoed "0.001 s" is not a number; the reply of a real instrument is.
            Assert.Equal(-9.9E+99, s.SweepGateDelaySec);
            io.Replies["SENSE:SWEEP:EGATE:DELAY?"] = "1.0E-03";
            io.Replies["SENSE:SWEEP:EGATE:LENGTH?"] = "2.0E-03";
            // Replies in seconds are taken as they stand: 1.0E-03 gives 0.001.
            Assert.Equal(0.001, s.SweepGateDelaySec);
            Assert.Equal(0.002, s.SweepGateLengthSec);
            // The source query answers in short form.
            io.Replies["SENSE:SWEEP:EGATE:SOURCE?"] = "EXT2";
            Assert.Equal(MxaSaGateSource.External2, s.SweepGateSource);
            // A reply in the long form that the setter sends reads as External1 here.
            io.Replies["SENSE:SWEEP:EGATE:SOURCE?"] = "EXTERNAL2";
            Assert.Equal(MxaSaGateSource.External1, s.SweepGateSource);
            io.Replies["SENSE:SWEEP:EGATE:STATE?"] = "0";
            // "FFT" maps to the FFT member. "0" for the state reads OFF.
            io.Replies["SENSE:SWEEP:EGATE:METHOD?"] = "FFT";
            Assert.Equal(OnOff.OFF, s.SweepGate);
            Assert.Equal(MxaSaGateMethod.FFT, s.SweepGateMethod);
            sa.Dispose();
        }

        [Fact]
        public void SystemIdentityModeErrorsPresetAndOpc()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var sys = sa.MxaSystem;
            // Identify returns the identity string the simulator was built with.
            Assert.Equal("Agilent Technologies,N9020A,SN1,A.01", sys.Identify);
            sys.InstrumentMode = MxaSaInstMode.VSA89601;
            Assert.Equal(":INSTrument:SELect VSA89601", io.Sent.Last());
            Assert.Equal(MxaSaInstMode.VSA89601, sys.InstrumentMode);
            // A mode reply that matches no member, such as "LTE", reads as SA.
            io.Replies["INSTRUMENT:SELECT?"] = "LTE";
            Assert.Equal(MxaSaInstMode.SA, sys.InstrumentMode);
            // With no reply loaded, the error query returns the no-error entry. It is sent without
            // a leading colon as the long-form NEXT query.
            Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
            Assert.Equal("SYSTEM:ERROR:NEXT?", io.Sent.Last());
            // Verbose error reporting is switched with a command that has no leading colon and an
            // ON/OFF keyword. A "1" reply reads as ON.
            sys.SystemErrorVerbose = OnOff.ON;
            Assert.Equal("SYSTem:ERRor:VERBose ON", io.Sent.Last());
            sys.SystemErrorVerbose = OnOff.OFF;
            Assert.Equal("SYSTem:ERRor:VERBose OFF", io.Sent.Last());
            io.Replies["SYSTEM:ERROR:VERBOSE?"] = "1";
            Assert.Equal(OnOff.ON, sys.SystemErrorVerbose);
            sys.Preset();
            Assert.Equal(":SYSTem:PRESet", io.Sent.Last());
            // OperationComplete reads true with no reply loaded, and false once the reply is "+1".
            Assert.True(sys.OperationComplete);
            io.Replies["*OPC?"] = "+1";
            Assert.False(sys.OperationComplete);
            sa.Dispose();
        }

        [Fact]
        public void TraceTypeAndDetector()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            int n = io.Sent.Count;
            sa.Trace.SetTraceType(MxaSaTraceNumber.TRACE3, MxaSaTraceType.MAXHOLD);
            sa.Trace.SetTraceType(MxaSaTraceNumber.TRACE1, MxaSaTraceType.AVERAGE);
            sa.Trace.SetTraceType(MxaSaTraceNumber.TRACE2, MxaSaTraceType.MINHOLD);
            sa.Trace.SetTraceType(MxaSaTraceNumber.TRACE4, MxaSaTraceType.WRITE);
            sa.Trace.SetDetector(MxaSaTraceNumber.TRACE6, MxaSaDetectors.RMSAVERAGE);
            sa.Trace.SetDetector(MxaSaTraceNumber.TRACE5, MxaSaDetectors.POSITIVEPEAK);
            sa.Trace.SetDetector(MxaSaTraceNumber.TRACE1, MxaSaDetectors.ENHANCEDAVERAGE);
            // Trace types go out as ":TRACEn:TYPE" with mixed-case keywords. Detectors use short
            // codes on ":SENSe:DETector:TRACen": RMSAVERAGE gives RAV, POSITIVEPEAK gives POS and
            // ENHANCEDAVERAGE gives EAV.
            Assert.Equal(new[] { ":TRACE3:TYPE MAXHold", ":TRACE1:TYPE AVERage", ":TRACE2:TYPE MINHold",
                ":TRACE4:TYPE WRITe", ":SENSe:DETector:TRACe6 RAV", ":SENSe:DETector:TRACe5 POS",
                ":SENSe:DETector:TRACe1 EAV" }, io.Sent.Skip(n).ToArray());
            sa.Dispose();
        }

        [Fact]
        public void TriggeringSourceLevelsPolarityDelay()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            var t = sa.Triggering;
            t.SweptTriggerSource = MxaSaSweptTriggerSource.External1;
            // The source is set with the abbreviated "TRIG:SOUR", without a leading colon, and
            // External1 is sent as "EXTernal1".
            Assert.Equal("TRIG:SOUR EXTernal1", io.Sent.Last());
            Assert.Equal(MxaSaSweptTriggerSource.External1, t.SweptTriggerSource);
            t.SweptTriggerSource = MxaSaSweptTriggerSource.RFBURST;
            Assert.Equal(MxaSaSweptTriggerSource.RFBURST, t.SweptTriggerSource);
            // The source query is read in short form, so "EXT1" maps to External1.
            io.Replies["TRIG:SOUR?"] = "EXT1";
            Assert.Equal(MxaSaSweptTriggerSource.External1, t.SweptTriggerSource);
            int n = io.Sent.Count;
            t.SetSweptTriggerLevelVolts(MxaSaSweptTriggerLevelSourceVolts.External2, 1.5);
            t.SetSweptTriggerLeveldBm(MxaSaSweptTriggerLevelSourcedBm.Video, -20);
            t.SetSweptTriggerPolarity(MxaSaSweptTriggerSource.RFBURST, MxaSaTriggerPolarity.NEGATIVE);
            t.SetSweptTriggerDelaymSec(MxaSaSweptTriggerSource.External1, 2);
            t.SetSweptTriggerDelayState(MxaSaSweptTriggerSource.Line, OnOff.ON);
            // Each setter names its source in the path. Volt levels carry " V" and power levels "
            // dBm". Polarity goes to SLOPe, delay is in " ms", and the delay state uses STATE.
            Assert.Equal(new[] { ":TRIGger:SEQuence:EXTernal2:LEVel 1.5 V", ":TRIGger:SEQuence:VIDeo:LEVel -20 dBm",
                ":TRIGger:SEQuence:RFBurst:SLOPe NEGative",
                ":TRIGger:SEQuence:EXTernal1:DELay 2 ms", ":TRIGger:SEQuence:LINE:DELay:STATE ON" },
                io.Sent.Skip(n).ToArray());
            sa.Dispose();
        }

        [Fact]
        public void StatusMemoryAveragingAndDemodulation()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            sa.Status.ClearStatus();
            Assert.Equal("*CLS", io.Sent.Last());
            sa.Memory.StoreRegister(MxaSaMemoryRegister.REGISTER5);
            // The register enum becomes its bare number after "*SAV " and "*RCL ", so REGISTER5
            // gives "*SAV 5".
            Assert.Equal("*SAV 5", io.Sent.Last());
            sa.Memory.RecallRegister(MxaSaMemoryRegister.REGISTER16);
            Assert.Equal("*RCL 16", io.Sent.Last());
            var a = sa.Averaging;
            // SCALAR is sent as SCALar and LOGARITHMIC as LOG. Each type reads back after being
            // set.
            a.AveragingType = MxaSaAveragingType.SCALAR;
            Assert.Equal(":SENSe:AVERage:TYPE SCALar", io.Sent.Last());
            Assert.Equal(MxaSaAveragingType.SCALAR, a.AveragingType);
            a.AveragingType = MxaSaAveragingType.RMS;
            Assert.Equal(MxaSaAveragingType.RMS, a.AveragingType);
            a.AveragingType = MxaSaAveragingType.LOGARITHMIC;
            Assert.Equal(":SENSe:AVERage:TYPE LOG", io.Sent.Last());
            Assert.Equal(MxaSaAveragingType.LOGARITHMIC, a.AveragingType);
            a.AveragingAutoState = OnOff.OFF;
            Assert.Equal(":SENSe:AVERage:TYPE:AUTO OFF", io.Sent.Last());
            Assert.Equal(OnOff.OFF, a.AveragingAutoState);
            // The count is held within 1 to 10000: 0 is sent as 1 and 20000 as 10000, and the
            // getter then reads 10000.
            a.AveragingCount = 0;
            Assert.Equal(":SENSe:AVERage:COUNt 1", io.Sent.Last());
            a.AveragingCount = 20000;
            Assert.Equal(":SENSe:AVERage:COUNt 10000", io.Sent.Last());
            Assert.Equal(10000, a.AveragingCount);
            // Each demodulation enum name is sent verbatim after ":SENSe:DEMod " and reads back.
            foreach (MxaSaDemod d in new[] { MxaSaDemod.AM, MxaSaDemod.FM, MxaSaDemod.PM, MxaSaDemod.OFF })
            {
                sa.Demodulation.AnalogDemodulation = d;
                Assert.Equal(":SENSe:DEMod " + d, io.Sent.Last());
                Assert.Equal(d, sa.Demodulation.AnalogDemodulation);
            }
            sa.Dispose();
        }

        [Fact]
        public void GettersReadTheRepliesOfARealAnalyzer()
        {
            SimulatedInstrument io;
            var sa = New(out io);
            // Replies from a real analyzer carry a leading plus and many digits.
            // "+2.40050000000E+09" Hz gives 2400.5 MHz, and the step increment
            // "+5.00000000000E+06" gives 5 MHz.
            io.Replies["SENSE:FREQUENCY:STOP?"] = "+2.40050000000E+09";
            io.Replies["SENSE:FREQUENCY:CENTER:STEP:INCREMENT?"] = "+5.00000000000E+06";
            Assert.Equal(2400.5, sa.Frequency.StopFrequencyMHz);
            Assert.Equal(5.0, sa.Frequency.CenterFreqStepSizeMHz);
            // This array runs parallel to reads below: each query key pairs with the getter at the
            // same index.
            string[] queries = { "SENSE:POWER:RF:ATTENUATION:AUTO?", "SENSE:ADC:DITHER:STATE?",
                "SENSE:IF:GAIN:SWEPT:STATE?", "SENSE:IF:GAIN:SWEPT:AUTO:STATE?", "SENSE:AVERAGE:TYPE:AUTO?",
                "DISPLAY:WINDOW:TRACE:Y:DLINE:STATE?", "CALCULATE:MARKER:TRCKING:STATE?",
                "CALCULATE:MARKER:PEAK:EXCURSION:STATE?", "CALCULATE:MARKER:PEAK:THRESHOLD:STATE?",
                "SENSE:SWEEP:EGATE:VIEW?" };
            Func<OnOff>[] reads = { () => sa.Attenuation.AttenuationAutoState, () => sa.Amplitude.ADCDither,
                () => sa.Sweep.SweptIFGain, () => sa.Sweep.SweptIFGainAuto, () => sa.Averaging.AveragingAutoState,
                () => sa.MxaSystem.DisplayLineState, () => sa.Marker.MarkerTracking,
                () => sa.Marker.MarkerPeakExcursionState, () => sa.Marker.MarkerThresholdState,
                () => sa.Sweep.SweepGateView };
            // Each pair is loaded with "0" and then "1", checking that every one of these ten
            // getters maps 0 to OFF and 1 to ON.
            for (int i = 0; i < queries.Length; i++)
            {
                io.Replies[queries[i]] = "0";
                Assert.Equal(OnOff.OFF, reads[i]());
                io.Replies[queries[i]] = "1";
                Assert.Equal(OnOff.ON, reads[i]());
            }
            // Short-form source replies map to members by position: EXT2 gives External2, FRAM
            // gives Frame, RFB gives RFBURST and VID gives VIDEO.
            string[] sources = { "EXT2", "FRAM", "RFB", "VID" };
            MxaSaSweptTriggerSource[] expected = { MxaSaSweptTriggerSource.External2, MxaSaSweptTriggerSource.Frame,
                MxaSaSweptTriggerSource.RFBURST, MxaSaSweptTriggerSource.VIDEO };
            for (int i = 0; i < sources.Length; i++)
            {
                io.Replies["TRIG:SOUR?"] = sources[i];
                Assert.Equal(expected[i], sa.Triggering.SweptTriggerSource);
            }
            // The gate-method getter also accepts the short form "VID" for Video.
            io.Replies["SENSE:SWEEP:EGATE:METHOD?"] = "VID";
            Assert.Equal(MxaSaGateMethod.Video, sa.Sweep.SweepGateMethod);
            sa.Dispose();
        }

    }
}
