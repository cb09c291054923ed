/*
 * Tests for the FunctionGenerator driver, each run against a SimulatedInstrument whose Sent list
 * records every outgoing string and whose Replies table supplies query answers. Each test asserts
 * the exact command text a setter sends and how a getter parses a reply. The tests also check
 * which output set the driver builds from the identity reply, and what getters return when no
 * reply arrives because FailingIO throws.
 */
using System;
using System.Linq;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class FunctionGeneratorTests
    {
        /// <summary>
        /// Only an exact "33220A" model field yields the 33220A output set. A 33250A, a model field
        /// with a leading space, and an unparseable identity all get the general Output set
        /// instead.
        /// </summary>
        [Fact]
        public void EachModelGetsItsOwnOutputSet()
        {
            using (var fg = new FunctionGenerator(new SimulatedInstrument("Agilent Technologies,33220A,SN,FW")))
            {
                Assert.Null(fg.Output);
                Assert.NotNull(fg.Output33220A.Amplitude33220A);
                Assert.NotNull(fg.Output33220A.Frequency);
            }
            foreach (var idn in new[] { "Agilent,33250A,SN,FW", "Agilent, 33220A,SN,FW", "garbage" })
                using (var fg = new FunctionGenerator(new SimulatedInstrument(idn)))
                {
                    Assert.Null(fg.Output33220A);
                    Assert.NotNull(fg.Output.Amplitude);
                    Assert.NotNull(fg.Output.Frequency);
                }
            // An empty prefix matches every string, so each write and query throws IOException.
            // Construction still completes, and the driver falls back to the general Output set as
            // it does for an unknown model.
            var broken = new FailingIO("Agilent,33220A,SN,FW") { FailOn = new[] { "" } };
            using (var fg = new FunctionGenerator(broken))
            {
                Assert.Null(fg.Output33220A);
                Assert.NotNull(fg.Output);
            }
        }

        [Fact]
        public void AMModulationStateDepthAndFrequency()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var am = fg.Modulation.AMModulation;
                // The setter accepts the aliases ON, vbOFF, On and Off. The getter always reads
                // back the upper-case ON or OFF members.
                am.AMModulationState = OnOff.ON;
                Assert.Equal("AM:STAT ON", io.Sent.Last());
                Assert.Equal(OnOff.ON, am.AMModulationState);
                am.AMModulationState = OnOff.vbOFF;
                Assert.Equal("AM:STAT OFF", io.Sent.Last());
                Assert.Equal(OnOff.OFF, am.AMModulationState);
                am.AMModulationDepth = 80;
                // Unlike the state command, the depth command begins with a colon. These strings
                // are pinned exactly, so a change in prefix or spacing fails the test.
                Assert.Equal(":AM:DEPTH 80", io.Sent.Last());
                Assert.Equal(80, am.AMModulationDepth);
                am.AMModulationFrequencykHz = 2;
                // The kHz setter sends the number with a " KHZ" suffix rather than converting it
                // to Hz.
                Assert.Equal(":AM:INTernal:FREQuency 2 KHZ", io.Sent.Last());
            }
        }

        [Fact]
        public void BurstStateAndCycleCount()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var burst = fg.Modulation.BurstModulation;
                burst.BurstModulationState = OnOff.On;
                Assert.Equal("BURS:STAT ON", io.Sent.Last());
                Assert.Equal(OnOff.ON, burst.BurstModulationState);
                burst.BurstModulationState = OnOff.Off;
                Assert.Equal("BURS:STAT OFF", io.Sent.Last());
                Assert.Equal(OnOff.OFF, burst.BurstModulationState);
                burst.BurstModulationNCycle = 5;
                Assert.Equal("BURS:NCYC 5", io.Sent.Last());
                // Replies is keyed by the query in upper case. A reply in scientific notation,
                // such as "+5.000000E+00", must parse to the integer 5.
                io.Replies["BURS:NCYC?"] = "+5.000000E+00";
                Assert.Equal(5, burst.BurstModulationNCycle);
            }
        }

        [Fact]
        public void AmplitudeVoltageOffsetAndUnits()
        {
            var io = new SimulatedInstrument("Agilent,33250A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var amp = fg.Output.Amplitude;
                amp.OutputVoltage = 1.5;
                Assert.Equal("VOLTage 1.5", io.Sent.Last());
                Assert.Equal(1.5, amp.OutputVoltage);
                amp.OutputVoltageOffset = -0.25;
                Assert.Equal("VOLTage:OFFSet -0.25", io.Sent.Last());
                Assert.Equal(-0.25, amp.OutputVoltageOffset);
                amp.SetOutputVoltage(2.5, StdFuncGenUnitSI.VPP);
                Assert.Equal("VOLTage 2.5VPP", io.Sent.Last());
                amp.SetOutputVoltage(1, StdFuncGenUnitSI.VDC);
                Assert.Equal("VOLTage 1VDC", io.Sent.Last());
                // The key here is the long form in upper case, "VOLTAGE?", although the setter
                // sends "VOLTage".
                io.Replies["VOLTAGE?"] = "+2.500000E+00";
                Assert.Equal(2.5, amp.OutputVoltage);
            }
        }

        [Fact]
        public void AmplitudeOf33220AWithOutputStateSentByName()
        {
            // The output state is sent by enum name, so the vbON alias must print as "ON", or the
            // command would carry the wrong word.
            Assert.Equal("ON", OnOff.vbON.ToString());
            Assert.Equal("OFF", OnOff.Off.ToString());
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var amp = fg.Output33220A.Amplitude33220A;
                amp.OutputState = OnOff.On;
                Assert.Equal("OUTPUT ON", io.Sent.Last());
                Assert.Equal(OnOff.ON, amp.OutputState);
                amp.OutputState = OnOff.vbOFF;
                Assert.Equal("OUTPUT OFF", io.Sent.Last());
                Assert.Equal(OnOff.OFF, amp.OutputState);
                amp.OutputVoltage = 3;
                amp.OutputVoltageOffset = 0.5;
                amp.SetOutputVoltage(2.5, StdFuncGenUnitSI.VPP);
                // The 33220A amplitude sends the same three strings as the general amplitude. The
                // unit is appended with no space, as in "2.5VPP".
                Assert.Equal(new[] { "VOLTage 3", "VOLTage:OFFSet 0.5", "VOLTage 2.5VPP" }, io.Sent.Skip(io.Sent.Count - 3));
                Assert.Equal(0.5, amp.OutputVoltageOffset);
            }
        }

        [Fact]
        public void FrequencySetAndRead()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                fg.Output33220A.Frequency.FrequencyOutputHz = 1000;
                Assert.Equal("FREQuency 1000", io.Sent.Last());
                io.Replies["FREQUENCY?"] = "+1.000000000000000E+03";
                Assert.Equal(1000, fg.Output33220A.Frequency.FrequencyOutputHz);
            }
        }

        [Fact]
        public void EachWaveFormSetAndReadBack()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                // Each pair joins a waveform member to the short token sent after "FUNCtion" and
                // returned by "FUNCTION?".
                var forms = new[]
                {
                    Tuple.Create(StdFuncGenWaveFormType.Sine, "SIN"),
                    Tuple.Create(StdFuncGenWaveFormType.Square, "SQU"),
                    Tuple.Create(StdFuncGenWaveFormType.Ramp, "RAMP"),
                    Tuple.Create(StdFuncGenWaveFormType.Pulse, "PULS"),
                    Tuple.Create(StdFuncGenWaveFormType.Noise, "NOIS"),
                    Tuple.Create(StdFuncGenWaveFormType.User, "USER"),
                    Tuple.Create(StdFuncGenWaveFormType.DC, "DC"),
                };
                foreach (var f in forms)
                {
                    fg.WaveForms.WaveFormType = f.Item1;
                    Assert.Equal("FUNCtion " + f.Item2, io.Sent.Last());
                    io.Replies["FUNCTION?"] = f.Item2;
                    Assert.Equal(f.Item1, fg.WaveForms.WaveFormType);
                }
                // A reply that matches no token, such as "TRI", reads back as DC rather than
                // throwing.
                io.Replies["FUNCTION?"] = "TRI";
                Assert.Equal(StdFuncGenWaveFormType.DC, fg.WaveForms.WaveFormType);
            }
        }

        [Fact]
        public void GettersReadTheNumericShortFormAndHzReplies()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                // These replies use numeric forms: "1" and "0" for states, and a value in Hz for
                // the AM frequency. The getter divides that value to return kHz, so 2000 Hz reads
                // as 2.
                io.Replies["AM:STAT?"] = "1";
                io.Replies["BURS:STAT?"] = "1";
                io.Replies["OUTPUT?"] = "0";
                io.Replies["AM:INTERNAL:FREQUENCY?"] = "+2.000000000000000E+03";
                Assert.Equal(OnOff.ON, fg.Modulation.AMModulation.AMModulationState);
                Assert.Equal(OnOff.ON, fg.Modulation.BurstModulation.BurstModulationState);
                Assert.Equal(OnOff.OFF, fg.Output33220A.Amplitude33220A.OutputState);
                Assert.Equal(2, fg.Modulation.AMModulation.AMModulationFrequencykHz);
            }
        }

        [Fact]
        public void SystemIdentityResetErrorsAndClearQueue()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var sys = fg.StdFuncGenSystem;
                Assert.Equal("Agilent,33220A,SN,FW", sys.Identity);
                sys.Reset();
                Assert.Equal("*RST", io.Sent.Last());
                // With no reply set, the simulator's error query answers "+0,\"No error\"".
                Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
                int before = io.Sent.Count;
                sys.ClearSystemErrorQueue();
                // When the first reply reports no error, clearing the queue sends exactly one
                // query.
                Assert.Equal(new[] { "SYST:ERR?" }, io.Sent.Skip(before));
                io.Replies["SYST:ERR?"] = "-113,\"Undefined header\"";
                before = io.Sent.Count;
                sys.ClearSystemErrorQueue();
                // A reply that keeps reporting an error makes the loop stop after 31 queries.
                // Nothing else is sent, so the loop cannot run forever on a stuck error.
                Assert.Equal(31, io.Sent.Skip(before).Count(s => s == "SYST:ERR?"));
                Assert.Equal(before + 31, io.Sent.Count);
            }
        }

        [Fact]
        public void StatusStandardEventRegister()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                // "+32" parses to 32. An empty reply, however, surfaces as a FormatException
                // rather than being turned into a default value.
                io.Replies["*ESR?"] = "+32";
                Assert.Equal(32, fg.Status.StandardEventRegister);
                Assert.Equal("*ESR?", io.Sent.Last());
                io.Replies["*ESR?"] = "";
                Assert.Throws<FormatException>(() => fg.Status.StandardEventRegister);
            }
        }

        [Fact]
        public void TriggeringSourceAndBusTrigger()
        {
            var io = new SimulatedInstrument("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                var trig = fg.Triggering;
                foreach (var s in new[] { Tuple.Create(StdFuncGenTrigger.Bus, "BUS"), Tuple.Create(StdFuncGenTrigger.External, "EXT"), Tuple.Create(StdFuncGenTrigger.Immediate, "IMM") })
                {
                    trig.TriggeringSource = s.Item1;
                    Assert.Equal("TRIG:SOUR " + s.Item2, io.Sent.Last());
                    Assert.Equal(s.Item1, trig.TriggeringSource);
                }
                trig.SetTriggerBus();
                Assert.Equal("*TRG", io.Sent.Last());
                // An unknown token such as "TIM" reads back as Immediate. This differs from the
                // waveform getter, whose fallback is DC.
                io.Replies["TRIG:SOUR?"] = "TIM";
                Assert.Equal(StdFuncGenTrigger.Immediate, trig.TriggeringSource);
            }
        }

        [Fact]
        public void FailedReadsFallBackWithoutThrowing()
        {
            var io = new FailingIO("Agilent,33220A,SN,FW");
            using (var fg = new FunctionGenerator(io))
            {
                // FailOn is set only after construction, so model detection succeeds and
                // Output33220A exists. Only the later queries fail.
                io.FailOn = new[] { "" };
                // Each failed read returns a fixed fallback: Bus, AM OFF, burst OFF, output ON,
                // DC, an empty identity, and "Error while query". ClearSystemErrorQueue returns
                // without throwing. The frequency getter instead throws FormatException, not the
                // IOException that FailingIO raised.
                Assert.Equal(StdFuncGenTrigger.Bus, fg.Triggering.TriggeringSource);
                Assert.Equal(OnOff.OFF, fg.Modulation.AMModulation.AMModulationState);
                Assert.Equal(OnOff.OFF, fg.Modulation.BurstModulation.BurstModulationState);
                Assert.Equal(OnOff.ON, fg.Output33220A.Amplitude33220A.OutputState);
                Assert.Equal(StdFuncGenWaveFormType.DC, fg.WaveForms.WaveFormType);
                Assert.Equal("", fg.StdFuncGenSystem.Identity);
                Assert.Equal("Error while query", fg.StdFuncGenSystem.SystemErrorMessage);
                fg.StdFuncGenSystem.ClearSystemErrorQueue();
                Assert.Throws<FormatException>(() => fg.Output33220A.Frequency.FrequencyOutputHz);
            }
        }
    }
}
