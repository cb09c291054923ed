/*
 * Exercises the spectrum-analyzer driver end to end against a simulated instrument, with no
 * hardware attached. Each test builds a fresh driver through Make, drives its sub-objects
 * (Frequency, Amplitude, Sweep, Marker and so on), and then checks two things: the exact command
 * strings recorded in the simulator's Sent list, in call order, and what the getters return for
 * replies planted in its Replies dictionary. Reply keys are written as upper-case long-form
 * headers without the leading colon, even when the driver sends mixed-case short forms. The tests
 * also cover clamping of out-of-range inputs, parsing of instrument-style replies, and fallback
 * values when a reply is missing, unrecognized or the session fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    /// <summary>
    /// Every test follows the same order: make the driver, call setters, compare Sent, plant
    /// replies, read the getters, then dispose the driver.
    /// </summary>
    public class PsaTests
    {
        /// <summary>
        /// Returns the driver and hands back its simulator through the out parameter, so the caller
        /// can both plant replies and inspect every command the driver sent.
        /// </summary>
        static PerformanceSpectrumAnalyzer Make(out SimulatedInstrument io)
        {
            // This identity string is what Psa_System.Identity is later expected to return.
            io = new SimulatedInstrument("Agilent,E4440A,SN1,A.01");
            return new PerformanceSpectrumAnalyzer(io);
        }

        [Fact]
        public void FrequencyCenterSpanStartStop()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Each setter sends exactly one command with a space and an MHz suffix; Skip(1) below
            // drops the first recorded command, which precedes anything the test does.
            psa.Frequency.CenterFrequencyMHz = 1000;
            psa.Frequency.FrequencySpanMHz = 20;
            psa.Frequency.StartFrequencyMHz = 990;
            psa.Frequency.StopFrequencyMHz = 1010;
            Assert.Equal(new[] { ":FREQuency:CENTer 1000 MHz", ":FREQuency:SPAN 20 MHz", ":FREQuency:STARt 990 MHz", ":FREQuency:STOP 1010 MHz" }, io.Sent.Skip(1));
            // Replies are in Hz and the getter divides by one million: 1000000000 Hz reads as 1000
            // MHz.
            io.Replies["FREQUENCY:CENTER?"] = "1000000000";
            io.Replies["FREQUENCY:SPAN?"] = "20000000";
            Assert.Equal(1000, psa.Frequency.CenterFrequencyMHz);
            Assert.Equal(20, psa.Frequency.FrequencySpanMHz);
            // No reply is planted for the start-frequency query, so the getter yields -9.9E+99,
            // the same fallback the failing-session test expects.
            Assert.Equal(-9.9E+99, psa.Frequency.StartFrequencyMHz);
            // Each test disposes the driver it created.
            psa.Dispose();
        }

        [Fact]
        public void GettersReadWhatARealAnalyzerAnswers()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // These replies use the analyzer's signed exponent format; 2.4E+09 Hz reads as 2400
            // MHz, and 3E+04 Hz reads as 0.03 MHz.
            io.Replies["FREQUENCY:START?"] = "+2.40000000000E+09";
            io.Replies["FREQUENCY:STOP?"] = "+2.40100000000E+09";
            io.Replies["FREQUENCY:CENTER:STEP?"] = "+1.00000000000E+06";
            io.Replies["SENSE:BANDWIDTH:RESOLUTION?"] = "+3.00000000000E+04";
            io.Replies["SENSE:BANDWIDTH:VIDEO?"] = "+3.00000000000E+05";
            Assert.Equal(2400, psa.Frequency.StartFrequencyMHz);
            Assert.Equal(2401, psa.Frequency.StopFrequencyMHz);
            Assert.Equal(1, psa.Frequency.CenterFreqStepSizeMHz);
            Assert.Equal(0.03, psa.Video.ResolutionBandwidthMHz);
            Assert.Equal(0.3, psa.Video.VideoBandwidthMHz);
            // The same loop checks both parsings for three different on/off getters: "1" maps to
            // On and "0" maps to Off.
            foreach (var state in new[] { "0", "1" })
            {
                io.Replies["SENSE:ADC:DITHER:STATE?"] = state;
                io.Replies["SENSE:POWER:RF:ATTENUATION:AUTO?"] = state;
                io.Replies["SENSE:SWEEP:TIME:AUTO?"] = state;
                var expected = state == "1" ? OnOff.On : OnOff.Off;
                Assert.Equal(expected, psa.Amplitude.ADCDither);
                Assert.Equal(expected, psa.Attenuation.AttenuationAutoState);
                Assert.Equal(expected, psa.Sweep.SweepTimeAutoState);
            }
            // The abbreviated slope replies "NEG" and "POS" must map to the two polarity values.
            io.Replies["TRIGGER:SEQUENCE:SLOPE?"] = "NEG";
            Assert.Equal(PsaTriggerPolarity.Negative, psa.Triggering.TriggerPolarity);
            io.Replies["TRIGGER:SEQUENCE:SLOPE?"] = "POS";
            Assert.Equal(PsaTriggerPolarity.Positive, psa.Triggering.TriggerPolarity);
            psa.Dispose();
        }

        [Fact]
        public void AmplitudeReferenceLevelCouplingPreampAndDisplayLineState()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Unlike the frequency setters, the reference level is sent with dBm attached
            // directly, with no space.
            psa.Amplitude.ReferenceLeveldBm = -10;
            psa.Amplitude.InputCoupling = PsaInputCoupling.Dc;
            psa.Amplitude.InternalPreAmplifierState = OnOff.On;
            psa.Psa_System.DisplayLineState = OnOff.Off;
            Assert.Equal(new[] { ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -10dBm", ":INPut:COUPling DC", ":SENSe:POWer:RF:GAIN:STATE ON", ":DISPlay:WINDow:TRACe:Y:DLINe:STATe OFF" }, io.Sent.Skip(1));
            // Even before any coupling reply is planted, the getter already reports Dc.
            Assert.Equal(PsaInputCoupling.Dc, psa.Amplitude.InputCoupling);
            // Parsing is case-insensitive ("dc" gives Dc), and an unrecognized reply such as "XX"
            // falls back to Ac.
            io.Replies["INPUT:COUPLING?"] = "dc";
            Assert.Equal(PsaInputCoupling.Dc, psa.Amplitude.InputCoupling);
            io.Replies["INPUT:COUPLING?"] = "XX";
            Assert.Equal(PsaInputCoupling.Ac, psa.Amplitude.InputCoupling);
            io.Replies["DISPLAY:WINDOW:TRACE:Y:SCALE:RLEVEL?"] = "-10";
            Assert.Equal(-10, psa.Amplitude.ReferenceLeveldBm);
            psa.Dispose();
        }

        [Fact]
        public void DisplayLineIsClampedToZeroThroughHundredNotAlwaysZero()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // The level is clamped to 0 through 100 whatever the unit: 150 becomes 100 and -20
            // becomes 0, and the unit token goes straight after the number.
            psa.Psa_System.DisplayLinedBm(50, PsaDisplayUnits.dBm);
            psa.Psa_System.DisplayLinedBm(150, PsaDisplayUnits.dBmV);
            psa.Psa_System.DisplayLinedBm(-20, PsaDisplayUnits.dBm);
            Assert.Equal(new[] { ":DISPlay:WINDow:TRACe:Y:DLINE 50dBm", ":DISPlay:WINDow:TRACe:Y:DLINE 100dBmV", ":DISPlay:WINDow:TRACe:Y:DLINE 0dBm" }, io.Sent.Skip(1));
            psa.Dispose();
        }

        [Fact]
        public void AttenuationIsClampedAndAutoStateMapsOnOff()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Attenuation is clamped to 0 through 70 dB: 80 is sent as 70, -5 as 0, and 30 passes
            // through unchanged.
            psa.Attenuation.AttenuationdB = 80;
            psa.Attenuation.AttenuationdB = -5;
            psa.Attenuation.AttenuationdB = 30;
            psa.Attenuation.AttenuationAutoState = OnOff.Off;
            Assert.Equal(new[] { ":SENSe:POWer:RF:ATTenuation 70", ":SENSe:POWer:RF:ATTenuation 0", ":SENSe:POWer:RF:ATTenuation 30", ":SENSe:POWer:RF:ATTenuation:AUTO OFF" }, io.Sent.Skip(1));
            // With no reply planted, the getters still report the last values set here.
            Assert.Equal(30, psa.Attenuation.AttenuationdB);
            Assert.Equal(OnOff.Off, psa.Attenuation.AttenuationAutoState);
            // A decimal reply "10.00" reads as 10, and a lower-case "on" reads as On.
            io.Replies["SENSE:POWER:RF:ATTENUATION?"] = "10.00";
            Assert.Equal(10, psa.Attenuation.AttenuationdB);
            io.Replies["SENSE:POWER:RF:ATTENUATION:AUTO?"] = "on";
            Assert.Equal(OnOff.On, psa.Attenuation.AttenuationAutoState);
            psa.Dispose();
        }

        [Fact]
        public void AveragingCountTypeAndStates()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // The count is clamped to 1 through 10000: 0 is sent as 1 and 20000 as 10000.
            psa.Averaging.AveragingCount = 0;
            psa.Averaging.AveragingCount = 20000;
            psa.Averaging.AveragingType = PsaAveragingType.RMS;
            psa.Averaging.AveragingAutoState = OnOff.Off;
            psa.Averaging.AveragingState = OnOff.On;
            psa.Averaging.ACPAveragingState = OnOff.Off;
            Assert.Equal(new[] { ":SENSe:AVERage:COUNt 1", ":SENSe:AVERage:COUNt 10000", ":SENSe:AVERage:TYPE RMS", ":SENSe:AVERage:TYPE:AUTO OFF", ":SENSe:AVERage:STATe ON", ":SENSe:ACP:AVERage:STATe OFF" }, io.Sent.Skip(1));
            Assert.Equal(10000, psa.Averaging.AveragingCount);
            Assert.Equal(PsaAveragingType.RMS, psa.Averaging.AveragingType);
            // Type parsing ignores case ("scalar" gives SCALAR), and an unrecognized reply such as
            // "?" falls back to Log.
            io.Replies["SENSE:AVERAGE:TYPE?"] = "scalar";
            Assert.Equal(PsaAveragingType.SCALAR, psa.Averaging.AveragingType);
            io.Replies["SENSE:AVERAGE:TYPE?"] = "?";
            Assert.Equal(PsaAveragingType.Log, psa.Averaging.AveragingType);
            psa.Dispose();
        }

        [Fact]
        public void ClearAveragingSendsTheAverageClearHeader()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            psa.Averaging.ClearAveraging();
            // Only the last recorded command is checked, so any commands sent earlier don't affect
            // this test.
            Assert.Equal(":AVERage:CLEar", io.Sent.Last());
            psa.Dispose();
        }

        [Fact]
        public void SweepModesPointsTimeAndType()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Continuous and single sweep both use INITiate:CONTinuous, with ON and OFF
            // respectively; TakeSweep sends the short form :INIT:IMM.
            psa.Sweep.InitiateContinuousSweep();
            psa.Sweep.InitiateSingleSweep();
            psa.Sweep.TakeSweep();
            psa.Sweep.SweepPoints = 601;
            psa.Sweep.SweepTimemSec = 20;
            // The Sweep value is sent as the token SWP, while FFT is sent unchanged.
            psa.Sweep.SweepType = PsaSweepType.Sweep;
            psa.Sweep.SweepType = PsaSweepType.FFT;
            Assert.Equal(new[] { ":INITiate:CONTinuous ON", ":INITiate:CONTinuous OFF", ":INIT:IMM", ":SENSe:SWEep:POINts 601", ":SENSe:SWEep:TIME 20 ms", ":SENSe:SWEep:TYPE SWP", ":SENSe:SWEep:TYPE FFT" }, io.Sent.Skip(1));
            Assert.Equal(601, psa.Sweep.SweepPoints);
            // The time reply is in seconds: 2.000E-02 s reads as 20 ms.
            io.Replies["SENSE:SWEEP:TIME?"] = "2.000E-02";
            Assert.Equal(20, psa.Sweep.SweepTimemSec);
            psa.Dispose();
        }

        [Fact]
        public void MarkerPeaksFrequencyModesFunctionsAndReadings()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            psa.Marker.SetMarkerToPeak(PsaMarkers.Marker1);
            // Right is appended as a :RIGHt suffix to the maximum-search header.
            psa.Marker.SetMarkerToNextPeak(PsaMarkers.Marker2, PsaMarkerPeak.Right);
            psa.Marker.SetMarkerToFrequencyMHz(PsaMarkers.Marker3, 900);
            psa.Marker.SetMarkerMode(PsaMarkers.Marker1, PsaMarkerMode.Delta);
            psa.Marker.SetMarkerFunction(PsaMarkers.Marker4, PsaMarkerFunction.Noise);
            // A request for 700 span points goes out as 601.
            psa.Marker.SetMarkerSpanNumberOfPoints(PsaMarkers.Marker1, 700);
            psa.Marker.SetMarkerState(PsaMarkers.Marker2, OnOff.Off);
            Assert.Equal(new[] { ":CALCulate:MARKer1:MAXimum", ":CALCulate:MARKer2:MAXimum:RIGHt", ":CALCulate:MARKer3:X 900 MHZ", ":CALCulate:MARKer1:MODE DELTa", ":CALCulate:MARKer4:FUNCtion NOISe", ":CALCulate:MARKer1:X:POS:SPAN 601", ":CALCulate:MARKer2:STATe OFF" }, io.Sent.Skip(1));
            io.Replies["CALCULATE:MARKER1:Y?"] = "-20";
            io.Replies["CALCULATE:MARKER1:X?"] = "900000000";
            // MeasureAtMarker returns this comma-separated reply as a raw string, with no parsing.
            io.Replies["CALCULATE:MARKER1:FUNCTION:MAMARKER?"] = "-20,-21,-22,1";
            string amplitude = "", frequency = "";
            // The amplitude and frequency come back unparsed through the ref strings, read from
            // the marker's Y? and X? replies.
            psa.MeasurementAcquisition.ReadMarkerPeakQuery(PsaMarkers.Marker1, ref amplitude, ref frequency);
            Assert.Equal("-20", amplitude);
            Assert.Equal("900000000", frequency);
            Assert.Equal("-20,-21,-22,1", psa.MeasurementAcquisition.MeasureAtMarker(PsaMarkers.Marker1));
            psa.Dispose();
        }

        [Fact]
        public void MeasurementTracesMarkerAmplitudeAndAcp()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            var bytes = new List<byte>();
            // These three floats are exactly representable in binary, so comparing the decoded
            // values as doubles with Assert.Equal is exact.
            foreach (float f in new[] { -10.5f, 0f, 3.25f })
            {
                // The bytes are reversed on little-endian hosts so that each float is stored
                // big-endian.
                byte[] b = BitConverter.GetBytes(f);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(b);
                bytes.AddRange(b);
            }
            // This builds a definite-length block: after the # comes one digit, 2, giving the
            // length of the count that follows, then the count "12", which is 3 floats times 4
            // bytes. ISO-8859-1 maps each byte to one character, so the raw bytes survive inside
            // the reply string.
            io.Replies["TRACE:DATA? TRACE2"] = "#212" + Encoding.GetEncoding("ISO-8859-1").GetString(bytes.ToArray());
            Assert.Equal(new[] { -10.5, 0, 3.25 }, psa.MeasurementAcquisition.ReadTraceDouble(PsaTraceNumber.Trace2, 3));
            // Reading a trace first sets the sweep points to the requested count, then selects
            // 32-bit real format, then queries the trace.
            Assert.Equal(new[] { ":SENSe:SWEep:POINts 3", ":FORmat:TRACe:DATA REAL,32", ":TRACe:DATA? TRACE2" }, io.Sent.Skip(1));
            // A requested count of 0 is raised to 1, so one point is set and exactly one value
            // comes back.
            Assert.Single(psa.MeasurementAcquisition.ReadTraceDouble(PsaTraceNumber.Trace1, 0));
            Assert.Contains(":SENSe:SWEep:POINts 1", io.Sent);
            io.Replies["TRACE:DATA? TRACE3"] = "-1,-2,-3";
            // The string form of the trace read sends only the data query and returns the reply
            // unchanged.
            Assert.Equal("-1,-2,-3", psa.MeasurementAcquisition.ReadTraceString(PsaTraceNumber.Trace3));
            Assert.Equal(":TRACe:DATA? TRACE3", io.Sent.Last());
            io.Replies["CALCULATE:MARKER2:Y?"] = "-35";
            Assert.Equal("-35", psa.MeasurementAcquisition.ReadMarkerPeakAmplitude(PsaMarkers.Marker2));
            io.Replies["MEASURE:ACPOWER?"] = "-30,-45,-46";
            string acp = "";
            // The ACP result is handed back through the ref string exactly as the instrument
            // replied.
            psa.MeasurementAcquisition.MeasureACP(ref acp);
            Assert.Equal("-30,-45,-46", acp);
            Assert.Equal(":MEASure:ACPower?", io.Sent.Last());
            psa.Dispose();
        }

        [Fact]
        public void VideoAndResolutionBandwidthsAndAutoStates()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Bandwidths are sent in MHz with a space before the unit, like the frequency setters.
            psa.Video.VideoBandwidthMHz = 3;
            psa.Video.ResolutionBandwidthMHz = 1;
            psa.Video.VideoBandwidthAutoState = OnOff.Off;
            psa.Video.ResolutionBandwidthAuto = OnOff.On;
            psa.Video.ResolutionBandwidthAuto = OnOff.Off;
            Assert.Equal(new[] { ":SENSe:BANDwidth:VIDeo 3 MHz", ":SENSe:BANDwidth:RESolution 1 MHz", ":SENSe:BANDwidth:VIDeo:AUTO OFF", ":SENSe:BANDwidth:RESolution:AUTO ON", ":SENSe:BANDwidth:RESolution:AUTO OFF" }, io.Sent.Skip(1));
            // With no video-bandwidth reply planted, this getter falls back to -99, not -9.9E+99
            // as the frequency getters do.
            Assert.Equal(-99, psa.Video.VideoBandwidthMHz);
            // 1.0E+06 Hz reads as 1 MHz.
            io.Replies["SENSE:BANDWIDTH:RESOLUTION?"] = "1.0E+06";
            Assert.Equal(1, psa.Video.ResolutionBandwidthMHz);
            io.Replies["SENSE:BANDWIDTH:RESOLUTION:AUTO?"] = "0";
            io.Replies["SENSE:BANDWIDTH:VIDEO:AUTO?"] = "1";
            Assert.Equal(OnOff.Off, psa.Video.ResolutionBandwidthAuto);
            Assert.Equal(OnOff.On, psa.Video.VideoBandwidthAutoState);
            psa.Dispose();
        }

        [Fact]
        public void ScalePerDivisionAndYAxisType()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            psa.Scale.ScalePerDivisiondB = 10;
            psa.Scale.YAxisScaleType = PsaYScaleType.Linear;
            // The per-division command is expected here with no leading colon, and Linear is sent
            // as the token LIN.
            Assert.Equal(new[] { "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision 10", ":DISPlay:WINDow:TRACe:Y:SCALe:SPACing LIN" }, io.Sent.Skip(1));
            // The getters report the values just set, and switching to Log reads back as Log.
            Assert.Equal(10, psa.Scale.ScalePerDivisiondB);
            Assert.Equal(PsaYScaleType.Linear, psa.Scale.YAxisScaleType);
            psa.Scale.YAxisScaleType = PsaYScaleType.Log;
            Assert.Equal(PsaYScaleType.Log, psa.Scale.YAxisScaleType);
            psa.Dispose();
        }

        [Fact]
        public void SystemIdentityResetPresetErrorsAndOperationComplete()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Reading Identity records *IDN? in Sent, which is why it heads the list compared
            // below.
            Assert.Equal("Agilent,E4440A,SN1,A.01", psa.Psa_System.Identity);
            psa.Psa_System.Reset();
            psa.Psa_System.Preset();
            psa.Psa_System.PresetType = PsaPresetType.User;
            Assert.Equal(new[] { "*IDN?", "*RST", ":SYSTem:PRESet", ":SYSTem:PRESet:TYPE USER" }, io.Sent.Skip(1));
            Assert.Equal(PsaPresetType.User, psa.Psa_System.PresetType);
            // With no error reply planted, the error query returns the no-error string, and
            // OperationComplete reads true; a planted "0" makes it false.
            Assert.Equal("+0,\"No error\"", psa.Psa_System.SystemErrorMessage);
            Assert.True(psa.Psa_System.OperationComplete);
            io.Replies["*OPC?"] = "0";
            Assert.False(psa.Psa_System.OperationComplete);
            // Counting the commands first means only the commands sent by the clear call are
            // compared.
            int before = io.Sent.Count;
            // While the queue reports no error, clearing sends exactly one SYSTEM:ERROR:NEXT?
            // query.
            psa.Psa_System.ClearSystemErrorQueue();
            Assert.Equal(new[] { "SYSTEM:ERROR:NEXT?" }, io.Sent.Skip(before));
            // When every reply reports an error, clearing gives up after 101 queries.
            io.Replies["SYSTEM:ERROR:NEXT?"] = "-222,\"Data out of range\"";
            before = io.Sent.Count;
            psa.Psa_System.ClearSystemErrorQueue();
            Assert.Equal(101, io.Sent.Count - before);
            psa.Dispose();
        }

        [Fact]
        public void SystemModeDisplayTimebaseDetectorAndOtherSettings()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // Each enum value maps to its own command token: WCDMA, BLUEtooth, and ACPower under
            // CONFigure.
            psa.Psa_System.SelectInstrumentMode(PsaInstMode.WCDMA);
            psa.Psa_System.SelectRadioStandard(PsaRadioStandards.Bluetooth);
            psa.Psa_System.ConfigureMeasurementType(PsaMeasurementType.ACP);
            psa.Psa_System.DisplayState = OnOff.Off;
            psa.Psa_System.TimebaseSource = PsaIntExt.Ext;
            psa.Psa_System.TimebaseOutState = OnOff.On;
            psa.Psa_System.DetectorAutoState = OnOff.Off;
            psa.Psa_System.SetDetectorMode(PsaDetectorMode.Rms);
            psa.Psa_System.WaitToContinue();
            // The latch number is sent as given.
            psa.Psa_System.ParkLoLatch(7);
            psa.Psa_System.RestartMeasurement();
            Assert.Equal(new[] { ":INSTrument:SELect WCDMA", ":SENSe:RADio:STANdard:SELect BLUEtooth", ":CONFigure:ACPower", ":DISPlay:ENABle OFF", ":SENSe:ROSCillator:SOURce EXT", ":SENSe:ROSCillator:OUTPut:STATe ON", ":SENSe:DETector:AUTO OFF", ":SENSe:DETector:FUNCtion RMS", "*WAI", ":DIAGnostics:PARK:LO 7", ":INITiate:RESTart" }, io.Sent.Skip(1));
            io.Replies["DISPLAY:ENABLE?"] = "0";
            // The source getter queries SOURCE:TYPE?, not the SOURce header the setter writes, and
            // the lower-case "int" reply parses to Int.
            io.Replies["SENSE:ROSCILLATOR:SOURCE:TYPE?"] = "int";
            Assert.Equal(OnOff.Off, psa.Psa_System.DisplayState);
            Assert.Equal(PsaIntExt.Int, psa.Psa_System.TimebaseSource);
            psa.Dispose();
        }

        [Fact]
        public void TraceTypeGoesToTheNumberedTrace()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            // The trace number picks the TRACEn header, and the type maps to a mode token: AvgMax
            // to MAXHold, Blank to BLANk, ClearWrite to WRITe.
            psa.Trace.SetTraceType(PsaTraceNumber.Trace2, PsaTraceType.AvgMax);
            psa.Trace.SetTraceType(PsaTraceNumber.Trace3, PsaTraceType.Blank);
            psa.Trace.SetTraceType(PsaTraceNumber.Trace1, PsaTraceType.ClearWrite);
            Assert.Equal(new[] { ":TRACE2:MODE MAXHold", ":TRACE3:MODE BLANk", ":TRACE1:MODE WRITe" }, io.Sent.Skip(1));
            psa.Dispose();
        }

        [Fact]
        public void TriggerSourceDelayClampAndPolarity()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            psa.Triggering.TriggerSource = PsaTriggerSource.External1;
            // The delay is clamped to -150 through 500 ms: 600 is sent as 500 and -200 as -150.
            psa.Triggering.TriggerSequenceDelaymSec = 600;
            psa.Triggering.TriggerSequenceDelaymSec = -200;
            psa.Triggering.TriggerDelayState = OnOff.On;
            psa.Triggering.TriggerPolarity = PsaTriggerPolarity.Negative;
            Assert.Equal(new[] { ":TRIGger:SEQuence:SOURce EXTernal1", ":TRIGger:SEQuence:DELay 500 ms", ":TRIGger:SEQuence:DELay -150 ms", ":TRIGger:SEQuence:DELay:STATe ON", ":TRIGger:SEQuence:SLOPe NEGative" }, io.Sent.Skip(1));
            // -1.500E-01 s reads as -150 ms.
            io.Replies["TRIGGER:SEQUENCE:DELAY?"] = "-1.500E-01";
            io.Replies["TRIGGER:SEQUENCE:DELAY:STATE?"] = "0";
            Assert.Equal(-150, psa.Triggering.TriggerSequenceDelaymSec);
            Assert.Equal(OnOff.Off, psa.Triggering.TriggerDelayState);
            psa.Dispose();
        }

        [Fact]
        public void StatusMemoryAndCalibration()
        {
            SimulatedInstrument io;
            var psa = Make(out io);
            psa.Status.ClearStatus();
            // The register's number is appended to the *SAV and *RCL common commands.
            psa.Memory.StoreRegister(PsaMemoryRegister.Register3);
            psa.Memory.RecallRegister(PsaMemoryRegister.Register3);
            psa.Calibration.AutomaticAlignment = PsaAutoAlignment.Alert;
            // The alignment query returns 0 under the default reply and 1 when the reply is
            // "failed".
            Assert.Equal(0, psa.Calibration.AlignAllSubSystems());
            Assert.Equal(new[] { "*CLS", "*SAV 3", "*RCL 3", ":CALibration:AUTO Alert", ":CALibration:ALL?" }, io.Sent.Skip(1));
            io.Replies["CALIBRATION:ALL?"] = "failed";
            Assert.Equal(1, psa.Calibration.AlignAllSubSystems());
            // Both "OFF" and the upper-case "ALERT" map back to their alignment values.
            io.Replies["CALIBRATION:AUTO?"] = "OFF";
            Assert.Equal(PsaAutoAlignment.Off, psa.Calibration.AutomaticAlignment);
            io.Replies["CALIBRATION:AUTO?"] = "ALERT";
            Assert.Equal(PsaAutoAlignment.Alert, psa.Calibration.AutomaticAlignment);
            psa.Dispose();
        }

        [Fact]
        public void DeadSessionGivesSentinelsInsteadOfExceptions()
        {
            // The failing session makes the driver's instrument calls fail; the setters and
            // TakeSweep must then return without throwing.
            var psa = new PerformanceSpectrumAnalyzer(new FailingIO("Agilent,E4440A,SN1,A.01") { FailOn = new[] { "" } });
            psa.Frequency.CenterFrequencyMHz = 100;
            psa.Sweep.TakeSweep();
            // Each getter falls back instead of throwing: -9.9E+99 as a number or a string, an
            // averaging count of 1, a calibration result of 1, and OperationComplete false.
            Assert.Equal(-9.9E+99, psa.Frequency.CenterFrequencyMHz);
            Assert.Equal("-9.9E+99", psa.MeasurementAcquisition.ReadMarkerPeakAmplitude(PsaMarkers.Marker1));
            Assert.Equal(1, psa.Averaging.AveragingCount);
            Assert.Equal(1, psa.Calibration.AlignAllSubSystems());
            Assert.False(psa.Psa_System.OperationComplete);
            // Clearing the error queue on a failed session must also return without throwing.
            psa.Psa_System.ClearSystemErrorQueue();
            psa.Dispose();
        }
    }
}
