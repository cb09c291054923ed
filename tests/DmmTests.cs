/*
 * Tests for the DMM driver, run against a SimulatedInstrument that logs every written command in
 * io.Sent and answers queries from io.Replies. The tests key replies by the long-form query in
 * upper case, while sent commands keep their mixed-case SCPI spelling. Each test builds a DMM for
 * one model, primes the replies it needs, and then checks either the last logged command or the
 * value a getter returns. Several tests compare the 34401A spellings with the 34410A ones, because
 * the driver sends different command forms to each model.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class DmmTests
    {
        /// <summary>
        /// Returns the driver and, through out, the stub, so each test can prime replies and
        /// inspect the command log of the same session.
        /// </summary>
        static DMM Make(string model, out SimulatedInstrument io)
        {
            // The second comma-separated field carries the model that the DMM constructor
            // dispatches on; SystemPerModel checks that Identity returns this whole string
            // unchanged.
            io = new SimulatedInstrument("Maker," + model + ",SN1,1.0");
            return new DMM(io);
        }

        /// <summary>
        /// The model picks the parts: 34401A gets System34401A and plain Triggering; a lower-case
        /// "34410a" still gets the 34410A parts, so the match ignores case; 34411A gets the generic
        /// DmmSystem with plain Triggering, and every part that does not fit the model is left
        /// null.
        /// </summary>
        [Fact]
        public void ModelPicksTheSystemAndTriggeringParts()
        {
            SimulatedInstrument io;
            using (DMM a = Make("34401A", out io))
            {
                Assert.NotNull(a.System34401A);
                Assert.NotNull(a.Triggering);
                Assert.Null(a.DmmSystem);
                Assert.Null(a.Triggering34410A);
            }
            using (DMM b = Make("34410a", out io))
            {
                Assert.NotNull(b.System34410A);
                Assert.NotNull(b.Triggering34410A);
                Assert.Null(b.Triggering);
                // The 34410A triggering part writes the source keyword in upper case.
                b.Triggering34410A.Source = DMMTriggerSource.Bus;
                Assert.Equal("TRIGger:SOURce BUS", io.Sent[io.Sent.Count - 1]);
            }
            using (DMM c = Make("34411A", out io))
            {
                Assert.NotNull(c.DmmSystem);
                Assert.NotNull(c.Triggering);
                Assert.Null(c.System34401A);
                Assert.Null(c.System34410A);
            }
        }

        /// <summary>
        /// FUNCTION? is primed before the measurement properties are used, so any query of the
        /// active function during these calls answers VOLT.
        /// </summary>
        [Fact]
        public void DcVoltageOn34401A()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                io.Replies["FUNCTION?"] = "VOLT";
                DMMDcVoltage v = dmm.DC.Voltage;
                // Range and resolution are joined by a comma: Range10V gives 10 and 0.001 stays
                // 0.001, which yields "10,0.001". Contains only requires the command to be
                // somewhere in the log.
                v.Configure(DMMDcVoltageRange.Range10V, 0.001);
                Assert.Contains("CONFigure:VOLTage:DC 10,0.001", io.Sent);
                // A keyword range with no resolution is sent alone, with no trailing comma.
                v.Configure(DMMDcVoltageRange.MAX);
                Assert.Equal("CONFigure:VOLTage:DC MAX", io.Sent[io.Sent.Count - 1]);
                // The 34401A spells it NPLCycles, whereas the 34410A test expects NPLC.
                v.PowerLineCycles = 10;
                Assert.Equal("VOLTage:DC:NPLCycles 10", io.Sent[io.Sent.Count - 1]);
                Assert.Equal(10, v.PowerLineCycles);
                v.AutoZeroState = DMMAutoZeroMode.OFF;
                // On the 34401A, auto-zero is the global ZERO:AUTO; the 34410A prefixes it with
                // the function.
                Assert.Equal("ZERO:AUTO OFF", io.Sent[io.Sent.Count - 1]);
                // The getter maps the numeric replies 1 and 0 to ON and OFF.
                io.Replies["ZERO:AUTO?"] = "1";
                Assert.Equal(DMMAutoZeroMode.ON, v.AutoZeroState);
                io.Replies["ZERO:AUTO?"] = "0";
                Assert.Equal(DMMAutoZeroMode.OFF, v.AutoZeroState);
                // Fixed impedance is the inverse of automatic impedance, so ON is written as AUTO
                // OFF.
                v.FixedImpedance = OnOff.ON;
                Assert.Equal("INPut:IMPedance:AUTO OFF", io.Sent[io.Sent.Count - 1]);
                Assert.Equal(OnOff.ON, v.FixedImpedance);
                // Writing ON reads back as the Enabled member on this model.
                v.AutoRange = DMMAutoRange.ON;
                Assert.Equal("VOLTage:DC:RANGe:AUTO ON", io.Sent[io.Sent.Count - 1]);
                Assert.Equal(DMMAutoRange.Enabled, v.AutoRange);
            }
        }

        /// <summary>
        /// The same properties on a 34410A use the short NPLC form and put auto-zero and impedance
        /// under VOLTage:DC. The ONCE auto-zero mode is also available here.
        /// </summary>
        [Fact]
        public void DcVoltageOn34410AAcceptsTheOtherSpellings()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34410A", out io))
            {
                io.Replies["FUNCTION?"] = "VOLT";
                DMMDcVoltage v = dmm.DC.Voltage;
                v.Configure(DMMDcVoltageRange.Range1V);
                Assert.Equal("CONFigure:VOLTage:DC 1", io.Sent[io.Sent.Count - 1]);
                v.PowerLineCycles = 1;
                Assert.Equal("VOLTage:DC:NPLC 1", io.Sent[io.Sent.Count - 1]);
                v.AutoZeroState = DMMAutoZeroMode.ONCE;
                Assert.Equal("VOLTage:DC:ZERO:AUTO ONCE", io.Sent[io.Sent.Count - 1]);
                // The mixed-case Off member is accepted and inverted to AUTO ON, just as ON
                // becomes AUTO OFF.
                v.FixedImpedance = OnOff.Off;
                Assert.Equal("VOLTage:DC:IMPedance:AUTO ON", io.Sent[io.Sent.Count - 1]);
                v.AutoRange = DMMAutoRange.ON;
                Assert.Equal("VOLTage:DC:RANGe:AUTO ON", io.Sent[io.Sent.Count - 1]);
                // A textual OFF reply maps back to DMMAutoRange.OFF.
                io.Replies["VOLTAGE:DC:RANGE:AUTO?"] = "OFF";
                Assert.Equal(DMMAutoRange.OFF, v.AutoRange);
            }
        }

        [Fact]
        public void DcCurrent()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                io.Replies["FUNCTION?"] = "CURR";
                DMMDcCurrent c = dmm.DC.Current;
                // Configure with no arguments sends the bare command with no range.
                c.Configure();
                c.Configure(DMMDcCurrentRange.Range1A, 0.0001);
                // Index 1 holds the bare Configure, so exactly one command is logged before it on
                // a fresh 34401A. Index 2 holds the ranged one, which shows that each Configure
                // writes a single command.
                Assert.Equal("CONFigure:CURRent:DC", io.Sent[0 + 1]);
                Assert.Equal("CONFigure:CURRent:DC 1,0.0001", io.Sent[2]);
                // A whole NPLC value is formatted without a decimal part.
                c.PowerLineCycles = 100;
                Assert.Equal("CURRent:DC:NPLCycles 100", io.Sent[io.Sent.Count - 1]);
                c.AutoZeroState = DMMAutoZeroMode.ON;
                Assert.Equal("ZERO:AUTO ON", io.Sent[io.Sent.Count - 1]);
                c.AutoRange = DMMAutoRange.OFF;
                Assert.Equal("CURRent:DC:RANGe:AUTO OFF", io.Sent[io.Sent.Count - 1]);
            }
        }

        [Fact]
        public void AcVoltageAndCurrent()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                // Range750V is written as the plain number 750.
                dmm.AC.Voltage.Configure(DMMAcVoltageRange.Range750V);
                Assert.Equal("CONFigure:VOLTage:AC 750", io.Sent[io.Sent.Count - 1]);
                dmm.AC.Current.Configure(DMMAcCurrentRange.Range3A, 0.01);
                Assert.Equal("CONFigure:CURRent:AC 3,0.01", io.Sent[io.Sent.Count - 1]);
                io.Replies["FUNCTION?"] = "CURR:AC";
                dmm.AC.Current.AutoRange = DMMAutoRange.ON;
                Assert.Equal("CURRent:AC:RANGe:AUTO ON", io.Sent[io.Sent.Count - 1]);
                // On the 34401A the bandwidth filter goes to DETector:BANDwidth; the 34410A block
                // below expects VOLTage:AC:BANDwidth.
                dmm.AC.Voltage.SetBandwidthFilter(DMMBandwidthFilter.BandWidth20Hz);
                Assert.Equal("DETector:BANDwidth 20", io.Sent[io.Sent.Count - 1]);
            }
            using (DMM dmm = Make("34410A", out io))
            {
                io.Replies["FUNCTION?"] = "VOLT:AC";
                // The Range_100V member is written as 100.
                dmm.AC.Voltage.Configure(DMMAcVoltageRange.Range_100V);
                Assert.Equal("CONFigure:VOLTage:AC 100", io.Sent[io.Sent.Count - 1]);
                dmm.AC.Voltage.SetBandwidthFilter(DMMBandwidthFilter.BandWidth200Hz);
                Assert.Equal("VOLTage:AC:BANDwidth 200", io.Sent[io.Sent.Count - 1]);
                dmm.AC.Voltage.AutoRange = DMMAutoRange.OFF;
                Assert.Equal("VOLTage:AC:RANGe:AUTO OFF", io.Sent[io.Sent.Count - 1]);
            }
        }

        [Fact]
        public void TwoAndFourWireResistance()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                // Range1kOhms is written as 1000; four-wire measurements use the FRESistance
                // subsystem in place of RESistance.
                dmm.Resistance.TwoWire.Configure(DMMResistanceRange.Range1kOhms);
                Assert.Equal("CONFigure:RESistance 1000", io.Sent[io.Sent.Count - 1]);
                dmm.Resistance.FourWire.Configure(DMMResistanceRange.MIN, 0.1);
                Assert.Equal("CONFigure:FRESistance MIN,0.1", io.Sent[io.Sent.Count - 1]);
                // FUNCTION? is switched to FRES or RES before each group of property calls on that
                // function.
                io.Replies["FUNCTION?"] = "FRES";
                dmm.Resistance.FourWire.AutoRange = DMMAutoRange.ON;
                Assert.Equal("FRESistance:RANGe:AUTO ON", io.Sent[io.Sent.Count - 1]);
                io.Replies["FUNCTION?"] = "RES";
                // A fractional NPLC keeps its decimal point: 0.2 becomes "0.2".
                dmm.Resistance.TwoWire.PowerLineCycles = 0.2;
                Assert.Equal("RESistance:NPLCycles 0.2", io.Sent[io.Sent.Count - 1]);
                dmm.Resistance.TwoWire.AutoZeroState = DMMAutoZeroMode.OFF;
                Assert.Equal("ZERO:AUTO OFF", io.Sent[io.Sent.Count - 1]);
                dmm.Resistance.TwoWire.AutoRange = DMMAutoRange.OFF;
                Assert.Equal("RESistance:RANGe:AUTO OFF", io.Sent[io.Sent.Count - 1]);
            }
        }

        [Fact]
        public void ReadAndFetchMeasuredValues()
        {
            // Acquisition is run on both models, so the same calls must behave the same way on
            // each.
            foreach (string model in new[] { "34401A", "34410A" })
            {
                SimulatedInstrument io;
                using (DMM dmm = Make(model, out io))
                {
                    io.Replies["READ?"] = "1.5";
                    io.Replies["FETCH?"] = "1,2,3";
                    double value = 0;
                    // READ? feeds the Read overloads; the string overload returns the reply text
                    // unchanged.
                    dmm.MeasurementAcquisition.ReadMeasuredValue(ref value);
                    Assert.Equal(1.5, value);
                    string text = "";
                    dmm.MeasurementAcquisition.ReadMeasuredValue(ref text);
                    Assert.Equal("1.5", text);
                    double[] values = new double[3];
                    // The comma-separated FETCH? reply "1,2,3" fills the pre-sized three-element
                    // array in order, with one element per field.
                    dmm.MeasurementAcquisition.FetchMeasuredValue(ref values);
                    Assert.Equal(new double[] { 1, 2, 3 }, values);
                    string[] texts = new string[3];
                    dmm.MeasurementAcquisition.FetchMeasuredValue(ref texts);
                    Assert.Equal("3", texts[2]);
                    // A reply that does not parse as a number leaves -99 in the value.
                    io.Replies["FETCH?"] = "overload";
                    dmm.MeasurementAcquisition.FetchMeasuredValue(ref value);
                    Assert.Equal(-99, value);
                }
            }
        }

        /// <summary>
        /// The de-DE culture uses a comma as its decimal separator. Both the written command and
        /// the parsed reply must still use a point, so 0.001 is sent as "0.001" and "+1.25E-01" is
        /// read as 0.125.
        /// </summary>
        [Fact]
        public void NumbersKeepTheirPointUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SimulatedInstrument io;
                using (DMM dmm = Make("34401A", out io))
                {
                    dmm.DC.Voltage.Configure(DMMDcVoltageRange.Range10V, 0.001);
                    Assert.Equal("CONFigure:VOLTage:DC 10,0.001", io.Sent[io.Sent.Count - 1]);
                    io.Replies["FETCH?"] = "+1.25E-01";
                    double value = 0;
                    dmm.MeasurementAcquisition.FetchMeasuredValue(ref value);
                    Assert.Equal(0.125, value);
                }
            }
            finally
            {
                // The thread culture is restored in finally, so a failed assert cannot leak de-DE
                // into other tests on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// DelaySec is clamped to the range 0 to 3600: 5000 is sent as 3600 and -1 is sent as 0.
        /// </summary>
        [Fact]
        public void TriggeringAndTheDelayClamp()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                DMMTriggering t = dmm.Triggering;
                t.Source = DMMTriggerSource.EXTERNAL;
                Assert.Equal("TRIGger:SOURce EXTERNAL", io.Sent[io.Sent.Count - 1]);
                io.Replies["TRIGGER:SOURCE?"] = "EXTERNAL";
                // The EXTERNAL reply reads back as the External member.
                Assert.Equal(DMMTriggerSource.External, t.Source);
                t.DelaySec = 5000;
                Assert.Equal("TRIGger:DELay 3600", io.Sent[io.Sent.Count - 1]);
                t.DelaySec = -1;
                Assert.Equal("TRIGger:DELay 0", io.Sent[io.Sent.Count - 1]);
                t.AutoDelay = OnOff.ON;
                Assert.Equal("TRIGger:DELay:AUTO ON", io.Sent[io.Sent.Count - 1]);
                t.SampleCount = 10;
                Assert.Equal("SAMPle:COUNt 10", io.Sent[io.Sent.Count - 1]);
                // SampleCount reads back 10 with no reply primed for its query.
                Assert.Equal(10, t.SampleCount);
                t.Initiate();
                Assert.Equal("INITiate", io.Sent[io.Sent.Count - 1]);
            }
        }

        [Fact]
        public void Triggering34410ASampling()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34410A", out io))
            {
                DMMTriggering34410A t = dmm.Triggering34410A;
                // The sample source and slope members are written in upper case: TIMer becomes
                // TIMER and NEGative becomes NEGATIVE. The slope is written under
                // OUTPut:TRIGger:SLOPe.
                t.SampleSource = DMMSampleSource.TIMer;
                Assert.Equal("SAMPle:SOURce TIMER", io.Sent[io.Sent.Count - 1]);
                io.Replies["SAMPLE:SOURCE?"] = "TIMER";
                Assert.Equal(DMMSampleSource.TIMer, t.SampleSource);
                t.SampleSlope = DMMSampleSlope.NEGative;
                Assert.Equal("OUTPut:TRIGger:SLOPe NEGATIVE", io.Sent[io.Sent.Count - 1]);
                io.Replies["OUTPUT:TRIGGER:SLOPE?"] = "NEGATIVE";
                Assert.Equal(DMMSampleSlope.NEGative, t.SampleSlope);
                t.SampleTimerSec = 0.5;
                // SampleTimerSec reads back 0.5 with no reply primed for its query.
                Assert.Equal(0.5, t.SampleTimerSec);
                t.DelaySec = 2;
                // A delay of 2 lies inside the clamp and is sent unchanged.
                Assert.Equal("TRIGger:DELay 2", io.Sent[io.Sent.Count - 1]);
            }
        }

        /// <summary>
        /// The getters must accept numeric 0 and 1 replies as well as the short forms EXT, TIM and
        /// NEG.
        /// </summary>
        [Fact]
        public void GettersReadTheNumericAndShortFormReplies()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                io.Replies["INPUT:IMPEDANCE:AUTO?"] = "0";
                io.Replies["SYSTEM:BEEPER:STATE?"] = "1";
                io.Replies["TRIGGER:SOURCE?"] = "EXT";
                // A reply of 0 for automatic impedance means fixed impedance is ON.
                Assert.Equal(OnOff.ON, dmm.DC.Voltage.FixedImpedance);
                Assert.Equal(DMMBeepControl.ON, dmm.System34401A.Beep);
                Assert.Equal(DMMTriggerSource.EXTERNAL, dmm.Triggering.Source);
            }
            using (DMM dmm = Make("34410A", out io))
            {
                // On this model the FUNCTION? reply is primed with its surrounding quotes.
                io.Replies["FUNCTION?"] = "\"VOLT\"";
                io.Replies["VOLTAGE:DC:IMPEDANCE:AUTO?"] = "0";
                io.Replies["VOLTAGE:DC:ZERO:AUTO?"] = "1";
                io.Replies["SYSTEM:BEEPER:STATE?"] = "1";
                io.Replies["TRIGGER:DELAY:AUTO?"] = "1";
                io.Replies["TRIGGER:SOURCE?"] = "EXT";
                io.Replies["SAMPLE:SOURCE?"] = "TIM";
                io.Replies["OUTPUT:TRIGGER:SLOPE?"] = "NEG";
                Assert.Equal(OnOff.On, dmm.DC.Voltage.FixedImpedance);
                Assert.Equal(DMMAutoZeroMode.On, dmm.DC.Voltage.AutoZeroState);
                Assert.Equal(DMMBeepControl.On, dmm.System34410A.Beep);
                Assert.Equal(OnOff.On, dmm.Triggering34410A.AutoDelay);
                Assert.Equal(DMMTriggerSource.External, dmm.Triggering34410A.Source);
                Assert.Equal(DMMSampleSource.TIMer, dmm.Triggering34410A.SampleSource);
                Assert.Equal(DMMSampleSlope.NEGative, dmm.Triggering34410A.SampleSlope);
            }
        }

        [Fact]
        public void SystemPerModel()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                DMMSystem34401A s = dmm.System34401A;
                Assert.Equal("Maker,34401A,SN1,1.0", s.Identity);
                s.Preset();
                // Preset on the 34401A ends with *RST followed by *CLS, in that order.
                Assert.Equal(new[] { "*RST", "*CLS" }, io.Sent.GetRange(io.Sent.Count - 2, 2));
                // The error message starts with "+0" when no reply is primed for SYSTEM:ERROR?.
                Assert.StartsWith("+0", s.SystemErrorMessage);
                s.ClearSystemErrorQueue();
                Assert.Equal("SYSTEM:ERROR?", io.Sent[io.Sent.Count - 1]);
                s.Beep = DMMBeepControl.OFF;
                Assert.Equal("SYStem:BEEPer:STATe OFF", io.Sent[io.Sent.Count - 1]);
                Assert.Equal(DMMBeepControl.Off, s.Beep);
                s.OperationComplete = true;
                Assert.Equal("*OPC", io.Sent[io.Sent.Count - 1]);
                Assert.True(s.OperationComplete);
                // FunctionalState returns the CONFIGURE? reply verbatim, quotes included.
                io.Replies["CONFIGURE?"] = "\"VOLT +1.0E+01,+3.0E-05\"";
                Assert.Equal("\"VOLT +1.0E+01,+3.0E-05\"", s.FunctionalState);
                s.WriteDevice("DISPlay OFF");
                Assert.Equal("DISPlay OFF", io.Sent[io.Sent.Count - 1]);
                io.Replies["DATA:POINTS?"] = "12";
                Assert.Equal(12, s.TotalInternalReadings);
                // TerminalState returns the short reply FRON as it stands, without expanding it.
                io.Replies["ROUTE:TERMINALS?"] = "FRON";
                Assert.Equal("FRON", s.TerminalState);
            }
            using (DMM dmm = Make("34410A", out io))
            {
                DMMSystem34410A s = dmm.System34410A;
                // Preset on the 34410A sends SYSTem:PRESet rather than *RST and *CLS.
                s.Preset();
                Assert.Equal("SYSTem:PRESet", io.Sent[io.Sent.Count - 1]);
                s.SystemCompatibility = DMMCompatibility.Language34401A;
                Assert.Equal("SYSTem:LANGuage 34401A", io.Sent[io.Sent.Count - 1]);
                Assert.Equal(DMMCompatibility.Language34401A, s.SystemCompatibility);
                s.Beep = DMMBeepControl.On;
                // Writing the On member reads back as ON.
                Assert.Equal(DMMBeepControl.ON, s.Beep);
            }
            using (DMM dmm = Make("34411A", out io))
            {
                Assert.Equal("Maker,34411A,SN1,1.0", dmm.DmmSystem.Identity);
                // The error reply never turns to no-error, yet ClearSystemErrorQueue returns, and
                // the log holds exactly 21 SYSTEM:ERROR? queries. The draining loop therefore has
                // a bound.
                io.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
                dmm.DmmSystem.ClearSystemErrorQueue();
                Assert.Equal(21, io.Sent.FindAll(c => c == "SYSTEM:ERROR?").Count);
            }
        }

        [Fact]
        public void VerifyCommandsFailsAWriteTheInstrumentRejects()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                // With VerifyCommands on, every write is followed by a SYSTem:ERRor? query.
                dmm.System34401A.VerifyCommands = true;
                dmm.System34401A.Beep = DMMBeepControl.ON;
                Assert.Equal("SYSTem:ERRor?", io.Sent[io.Sent.Count - 1]);
                io.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
                // When the error query answers a non-zero code, WriteDevice with
                // VerifyCommandErrors returns VendorError.
                Assert.Equal(Errors.VendorError, new CommonLibrary_xx(io) { VerifyCommandErrors = true }.WriteDevice("BAD"));
                string reply = "kept";
                // A ReadDevice that fails on the I/O returns ComError and leaves the ref reply
                // unchanged.
                Assert.Equal(Errors.ComError, new CommonLibrary_xx(new FailingIO("") { FailOn = new[] { "" } }).ReadDevice("*IDN?", ref reply));
                Assert.Equal("kept", reply);
            }
        }

        [Fact]
        public void StatusRegistersDecodeToBitNames()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34401A", out io))
            {
                // 48 is 16 plus 32, which decodes to MessageAvailable;StandardEvent. 36 is 4 plus
                // 32, which gives QueryError;CommandError. Names are joined with semicolons,
                // starting from the lowest bit.
                io.Replies["*STB?"] = "48";
                Assert.Equal("MessageAvailable;StandardEvent", dmm.Status.StatusByte);
                io.Replies["*ESR?"] = "36";
                Assert.Equal("QueryError;CommandError", dmm.Status.StandardEventRegister);
                io.Replies["*ESR?"] = "0";
                Assert.Equal("NoError", dmm.Status.StandardEventRegister);
                // An empty reply decodes the same way as 0, to NoError.
                io.Replies["*ESR?"] = "";
                Assert.Equal("NoError", dmm.Status.StandardEventRegister);
                dmm.Status.StatusByteEnableRegister = 16;
                Assert.Equal(16, dmm.Status.StatusByteEnableRegister);
                dmm.Status.StandardEventEnableRegister = 4;
                Assert.Equal(4, dmm.Status.StandardEventEnableRegister);
                dmm.Status.ClearStatus();
                Assert.Equal("*CLS", io.Sent[io.Sent.Count - 1]);
            }
        }

        /// <summary>
        /// IsErrorDetected enables bit 32 through *SRE and the event bits 4, 8, 16, 32 and 128 (a
        /// total of 188) through *ESE. It then reads *ESR? only when the status byte has bit 32
        /// set: ESR 4 is an error, ESR 128 is not.
        /// </summary>
        [Fact]
        public void IsErrorDetectedEnablesTheErrorBitsAndReadsTheEventRegister()
        {
            SimulatedInstrument io;
            using (DMM dmm = Make("34410A", out io))
            {
                io.Replies["*STB?"] = "32";
                io.Replies["*ESR?"] = "4";
                Assert.True(dmm.Status.IsErrorDetected());
                Assert.Contains("*SRE 32", io.Sent);
                Assert.Contains("*ESE 188", io.Sent);
                io.Replies["*ESR?"] = "128";
                Assert.False(dmm.Status.IsErrorDetected());
                // An empty status byte reply is treated as no error.
                io.Replies["*STB?"] = "";
                Assert.False(dmm.Status.IsErrorDetected());
                io.Replies["*STB?"] = "0";
                int sent = io.Sent.Count;
                Assert.False(dmm.Status.IsErrorDetected());
                // When the status byte is 0, *ESR? is never sent after it.
                Assert.DoesNotContain("*ESR?", io.Sent.GetRange(sent, io.Sent.Count - sent));
            }
        }

        [Fact]
        public void DebugLogReachesTheConsoleOnlyWhenSwitchedOn()
        {
            SimulatedInstrument io;
            // Console output is redirected so the debug lines can be inspected; finally puts the
            // original writer back.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                DMM dmm = Make("34401A", out io);
                dmm.Triggering.Initiate();
                // With DisplayDriverDebugInfo off, sent commands are not echoed to the console.
                Assert.DoesNotContain("INITiate", output.ToString());
                dmm.DisplayDriverDebugInfo = true;
                dmm.Triggering.Initiate();
                Assert.Contains("INITiate", output.ToString());
                // After Dispose, Initiate still returns but writes no further debug text, so the
                // captured output keeps its length.
                dmm.Dispose();
                int length = output.ToString().Length;
                dmm.Triggering.Initiate();
                Assert.Equal(length, output.ToString().Length);
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
