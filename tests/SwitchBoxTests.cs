/*
 * Tests that drive two switch box drivers over simulated instrument links and check the exact
 * command text each call writes and how each reply becomes a value. StandardSwitchBox tests go
 * through SwitchIO, which answers canned queries in both SCPI and HP3488A modes;
 * MultifunctionSwitchBox tests mostly talk to the simulated instrument directly. Most checks read
 * the newest entry of the shared sent log right after a call, so each assertion on the last
 * command must follow the call it checks with nothing sent between. A trace listener captures the
 * multifunction driver's debug log entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    // The HP 3488A answers commands that carry no '?' (CTYPE 3, VIEW 203, SREAD 304, ERROR,
    // STATUS), which the plain simulated instrument does not queue a reply for. This wrapper
    // answers a query written exactly as in Answers, only adding it to Sim.Sent, and passes
    // everything else to the simulated instrument. It can also fail writes that start with a text.
    class SwitchIO : IDirectIO
    {
        /// <summary>
        /// Sent and Last both read this instrument's log, so commands written, queries answered by
        /// Sim and queries answered from Answers all land in one ordered list.
        /// </summary>
        public SimulatedInstrument Sim;
        /// <summary>
        /// Keyed by the exact query text. Tests change entries between calls, and the next matching
        /// query then gets the new reply.
        /// </summary>
        public Dictionary<string, string> Answers = new Dictionary<string, string>();
        /// <summary>
        /// Holds the timeout that was in force each time SYSMODE? was asked, in call order.
        /// </summary>
        public List<double> ModeQueryTimeouts = new List<double>();
        /// <summary>
        /// Null turns failing off; otherwise any write whose text starts with this prefix throws.
        /// </summary>
        public string FailWritesStartingWith;

        public SwitchIO(string identity, string mode)
        {
            Sim = new SimulatedInstrument(identity);
            // The mode text is the canned reply to SYSMODE?, and Hp is derived from it.
            Answers["SYSMODE?"] = mode;
        }

        /// <summary>
        /// True only for the exact text "HP3488A"; "SCPI" or any other text makes tests expect the
        /// SCPI command forms.
        /// </summary>
        public bool Hp { get { return Answers["SYSMODE?"] == "HP3488A"; } }
        public List<string> Sent { get { return Sim.Sent; } }
        /// <summary>
        /// LINQ Last throws InvalidOperationException when nothing has been sent yet.
        /// </summary>
        public string Last { get { return Sim.Sent.Last(); } }

        /// <summary>
        /// Registers both the SCPI and the HP form of the card type query for one slot, so one
        /// setup serves either mode; Card(3, t) answers ":SYST:CTYPE? 3" and "CTYPE 3".
        /// </summary>
        public void Card(int slot, string type)
        {
            Answers[":SYST:CTYPE? " + slot] = type;
            Answers["CTYPE " + slot] = type;
        }

        /// <summary>
        /// Forwarded so a timeout the driver sets lands on Sim, which is the value
        /// ModeQueryTimeouts records.
        /// </summary>
        public double TimeOutmSec { get { return Sim.TimeOutmSec; } set { Sim.TimeOutmSec = value; } }

        public void WriteDevice(string command)
        {
            // The check comes before forwarding, so a failed write is never added to Sent; a test
            // counts on Sent staying unchanged.
            if (FailWritesStartingWith != null && command.StartsWith(FailWritesStartingWith))
                throw new TimeoutException("link down");
            Sim.WriteDevice(command);
        }

        public void ReadDevice(ref string reply) { Sim.ReadDevice(ref reply); }

        public void ReadDevice(string query, ref string reply)
        {
            // Recorded before the lookup, so the timeout is captured whether the reply is canned
            // or comes from Sim.
            if (query == "SYSMODE?")
                ModeQueryTimeouts.Add(Sim.TimeOutmSec);
            string answer;
            if (Answers.TryGetValue(query, out answer))
            {
                // Logging the query here keeps Sent the same as if Sim had answered it.
                Sim.Sent.Add(query);
                reply = answer;
            }
            else
            {
                // No canned reply, so Sim answers by its own rules.
                Sim.ReadDevice(query, ref reply);
            }
        }

        public void WriteBytes(byte[] bytes) { Sim.WriteBytes(bytes); }
        public byte[] ReadBytes(int count) { return Sim.ReadBytes(count); }
    }

    /// <summary>
    /// Each test builds its own SwitchIO, so canned replies and the sent log never carry over
    /// between tests.
    /// </summary>
    public class StandardSwitchBoxSystemTests
    {
        [Fact]
        public void SystemInScpiMode()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            io.Card(3, "44475 BREADBOARD");
            using (var box = new StandardSwitchBox(io))
            {
                // Building the box writes and queries nothing.
                Assert.Empty(io.Sent);
                var sys = box.StdSwBoxSystem;
                Assert.Equal(StdSwBoxSystemMode.SCPI, sys.GetSystemMode());
                // Counting before the call limits the check to what SetSystemMode sends: asking
                // for the mode already in force sends no "SYSMODE " command.
                int before = io.Sent.Count;
                sys.SetSystemMode(StdSwBoxSystemMode.SCPI);
                Assert.DoesNotContain(io.Sent.Skip(before), s => s.StartsWith("SYSMODE "));
                Assert.Equal("44475 BREADBOARD", sys.GetCardType(StdSwBoxCardPosition.Slot3));
                Assert.Equal(":SYST:CTYPE? 3", io.Last);
                sys.ResetState(StdSwBoxReset.Reset2);
                Assert.Equal("SYSTEM:CPON 2", io.Last);
                sys.ResetState(StdSwBoxReset.AllResets);
                Assert.Equal("SYSTEM:CPON ALL", io.Last);
                sys.ResetState(StdSwBoxReset.AllWithPowerOn);
                Assert.Equal("*RST", io.Last);
                sys.Display("Hello, world 123");
                // The 16-character text "Hello, world 123" goes out as its first 13 characters,
                // trailing space included; in HP mode "short" is sent whole.
                Assert.Equal(":DIAG:DISPLAY \"Hello, world \"", io.Last);
                // No canned entry exists for SYST:ERR?, so this reply comes from the simulated
                // instrument.
                Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
                Assert.Equal("SYST:ERR?", io.Last);
                Assert.Equal("Agilent,3499A,0,1", sys.Identity);
                Assert.Equal("*IDN?", io.Last);
                sys.OperationComplete();
                Assert.Equal("*OPC?", io.Last);
            }
        }

        [Fact]
        public void SystemInHp3488Mode()
        {
            // The identity text is not what Identity returns in this mode; the driver asks ID?,
            // and its reply is set on Sim below.
            var io = new SwitchIO("unused", "HP3488A");
            io.Card(1, "44471 GP RELAY");
            // HP mode asks "ERROR" with no question mark, which only the canned table can answer.
            io.Answers["ERROR"] = "0";
            // ID? is not in Answers, so it falls through to Sim, which is why the reply is set on
            // Sim.Replies.
            io.Sim.Replies["ID?"] = "HP3488A";
            using (var box = new StandardSwitchBox(io))
            {
                var sys = box.StdSwBoxSystem;
                Assert.Equal(StdSwBoxSystemMode.HP3488, sys.GetSystemMode());
                int before = io.Sent.Count;
                sys.SetSystemMode(StdSwBoxSystemMode.HP3488);
                Assert.DoesNotContain(io.Sent.Skip(before), s => s.StartsWith("SYSMODE "));
                Assert.Equal("44471 GP RELAY", sys.GetCardType(StdSwBoxCardPosition.Slot1));
                Assert.Equal("CTYPE 1", io.Last);
                // HP mode sends CRESET with the reset number, where SCPI mode sends SYSTEM:CPON.
                sys.ResetState(StdSwBoxReset.Reset4);
                Assert.Equal("CRESET 4", io.Last);
                sys.ResetState(StdSwBoxReset.AllWithPowerOn);
                Assert.Equal("RESET", io.Last);
                sys.Display("short");
                Assert.Equal("DISP \"short\"", io.Last);
                Assert.Equal("0", sys.SystemErrorMessage);
                Assert.Equal("ERROR", io.Last);
                Assert.Equal("HP3488A", sys.Identity);
                Assert.Equal("ID?", io.Last);
                sys.OperationComplete();
                // Operation complete is asked as DONE? here instead of *OPC?.
                Assert.Equal("DONE?", io.Last);
            }
        }

        [Fact]
        public void ModeQueryUsesItsOwnTimeoutAndNeedsAnExactReply()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            using (var box = new StandardSwitchBox(io))
            {
                // The box timeout is 5000 ms, yet the mode query must run at 2000 ms, and
                // afterward the box must report 5000 again.
                box.DeviceTimeOutmSec = 5000;
                box.StdSwBoxSystem.GetSystemMode();
                Assert.Equal(2000, io.ModeQueryTimeouts.Last());
                Assert.Equal(5000, box.DeviceTimeOutmSec);
                // The mode reply is matched exactly: lowercase "scpi" gives Unrecognized.
                io.Answers["SYSMODE?"] = "scpi";
                Assert.Equal(StdSwBoxSystemMode.Unrecognized, box.StdSwBoxSystem.GetSystemMode());
                // With the mode unrecognized, Identity returns an empty string and sends only the
                // mode query, no identity query.
                int before = io.Sent.Count;
                Assert.Equal("", box.StdSwBoxSystem.Identity);
                Assert.Equal(new[] { "SYSMODE?" }, io.Sent.Skip(before));
            }
        }

        [Fact]
        public void StatusRegistersInScpiMode()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            // These canned texts are parsed into the integer register values asserted below.
            io.Answers["*ESR?"] = "32";
            io.Answers["*STB?"] = "64";
            io.Answers["STATUS:OPERATION:EVENT?"] = "1";
            io.Answers["STATUS:OPERATION:CONDITION?"] = "2";
            using (var box = new StandardSwitchBox(io))
            {
                var st = box.Status;
                Assert.Equal(32, st.StandardEventRegister);
                Assert.Equal(64, st.StatusByte);
                Assert.Equal(1, st.OperationEventRegister);
                Assert.Equal(2, st.OperationConditionRegister);
                st.StandardEventEnableRegister = 16;
                Assert.Equal("*ESE 16", io.Last);
                // No canned *ESE? entry exists, so this read-back of 16 comes from the simulated
                // instrument's reply.
                Assert.Equal(16, st.StandardEventEnableRegister);
                st.OperationEnableRegister = 8;
                Assert.Equal("STATUS:OPERATION:ENABLE 8", io.Last);
                Assert.Equal(8, st.OperationEnableRegister);
                st.ClearStatus();
                Assert.Equal("*CLS", io.Last);
                int before = io.Sent.Count;
                // xUnit's Assert.Throws matches the exact type, so the driver must throw
                // System.Exception itself, not a subclass.
                Assert.Throws<Exception>(() => st.ServiceRequest);
                Assert.Throws<Exception>(() => st.ServiceRequest = 4);
                // ServiceRequest is refused in SCPI mode before any STATUS or MASK command goes
                // out.
                Assert.DoesNotContain(io.Sent.Skip(before), s => s == "STATUS" || s.StartsWith("MASK"));
            }
        }

        [Fact]
        public void StatusInHp3488ModeOnlyServiceRequest()
        {
            var io = new SwitchIO("unused", "HP3488A");
            io.Sim.Replies["ID?"] = "HP3488A";
            // HP mode reads the service request state with a plain STATUS command, answered here
            // from the table.
            io.Answers["STATUS"] = "5";
            using (var box = new StandardSwitchBox(io))
            {
                var st = box.Status;
                Assert.Equal(5, st.ServiceRequest);
                Assert.Equal("STATUS", io.Last);
                st.ServiceRequest = 4;
                Assert.Equal("MASK 4", io.Last);
                Assert.Throws<Exception>(() => st.StandardEventRegister);
                // Unlike the other refused members, this getter sends *ESE? before throwing, which
                // the next assertion checks.
                Assert.Throws<Exception>(() => st.StandardEventEnableRegister);
                Assert.Equal("*ESE?", io.Last);
                Assert.Throws<Exception>(() => st.StandardEventEnableRegister = 1);
                Assert.Throws<Exception>(() => st.StatusByte);
                Assert.Throws<Exception>(() => st.OperationEnableRegister = 1);
                Assert.Throws<Exception>(() => st.OperationEventRegister);
                Assert.Throws<Exception>(() => st.OperationConditionRegister);
                Assert.Throws<Exception>(() => st.ClearStatus());
                // Checked over the whole log: none of the refused setters or register reads wrote
                // their SCPI command.
                Assert.DoesNotContain(io.Sent, s => s.StartsWith("*ESE ") || s == "*CLS" || s == "*ESR?" || s == "*STB?");
            }
        }

    }

    public class StandardSwitchBoxCardTests
    {
        /// <summary>
        /// Each card test loops over both modes with a fresh SwitchIO per mode.
        /// </summary>
        static readonly string[] Modes = { "SCPI", "HP3488A" };

        [Fact]
        public void BreadBoardRegisterReadAndWrite()
        {
            foreach (var mode in Modes)
            {
                var io = new SwitchIO("Agilent,3499A,0,1", mode);
                io.Card(3, "44475 BREADBOARD");
                // Slot 3 register reads are asked as "SREAD 304" in HP mode and ":SPEEK? 3,4" in
                // SCPI mode; the reply 17 is parsed as an integer.
                io.Answers[io.Hp ? "SREAD 304" : ":SPEEK? 3,4"] = "17";
                using (var box = new StandardSwitchBox(io))
                {
                    Assert.Equal(17, box.BreadBoardState.GetBreadBoardState(StdSwBoxCardPosition.Slot3));
                    Assert.Equal(io.Hp ? "SREAD 304" : ":SPEEK? 3,4", io.Last);
                    box.BreadBoardState.SetBreadBoardState(StdSwBoxCardPosition.Slot3, 5);
                    // Writing 5 becomes "SWRITE 300,5" in HP mode and ":SPOKE 3,0,5" in SCPI mode.
                    Assert.Equal(io.Hp ? "SWRITE 300,5" : ":SPOKE 3,0,5", io.Last);
                }
            }
        }

        /// <summary>
        /// Closes, opens, then reads one switch twice and checks the text of each. joined only
        /// matters in HP mode, where some card types put no space between the verb and the address.
        /// </summary>
        static void CheckSwitch(SwitchIO io, string address, bool joined, Action<StdSwBoxOpenClose> set, Func<StdSwBoxOpenClose> get)
        {
            // For address 203: HP joined gives "CLOSE203", HP spaced gives "CLOSE 203", SCPI gives
            // "CLOSE (@203)".
            string gap = io.Hp ? (joined ? "" : " ") : " (@";
            string end = io.Hp ? "" : ")";
            set(StdSwBoxOpenClose.Close);
            Assert.Equal("CLOSE" + gap + address + end, io.Last);
            set(StdSwBoxOpenClose.Open);
            Assert.Equal("OPEN" + gap + address + end, io.Last);
            string query = io.Hp ? "VIEW " + address : "CLOSE? (@" + address + ")";
            // HP mode reads state with VIEW, SCPI mode with CLOSE? and a channel list.
            io.Answers[query] = io.Hp ? "CLOSED 0" : "1";
            Assert.Equal(StdSwBoxOpenClose.Close, get());
            Assert.Equal(query, io.Last);
            // In SCPI mode "1 " with a trailing space reads as Open, so only the exact text "1"
            // counts as closed. The HP replies differ in both word and digit, so this does not pin
            // down which part decides.
            io.Answers[query] = io.Hp ? "OPEN 1" : "1 ";
            Assert.Equal(StdSwBoxOpenClose.Open, get());
        }

        [Fact]
        public void MicrowaveMatrixAndVhfCardsOpenCloseAndRead()
        {
            foreach (var mode in Modes)
            {
                var io = new SwitchIO("Agilent,3499A,0,1", mode);
                io.Card(2, "44471 GP RELAY");
                io.Card(1, "44473 4X4 MATRIX");
                io.Card(4, "44474 4X8 MATRIX");
                io.Card(5, "44472 VHF SW");
                using (var box = new StandardSwitchBox(io))
                {
                    // Microwave slot 2 switch 3 is address 203 and VHF slot 5 switch 1 port 3 is
                    // 513, both joined in HP mode; the 4x4 and 4x8 matrix addresses 102 and 407
                    // keep the space.
                    var s2 = StdSwBoxCardPosition.Slot2;
                    CheckSwitch(io, "203", true,
                        s => box.MicrowaveCard.SetMicrowaveCardState(s2, StdSwBoxMicrowaveSwitches.Switch3, s),
                        () => box.MicrowaveCard.GetMicrowaveCardState(s2, StdSwBoxMicrowaveSwitches.Switch3));
                    CheckSwitch(io, "102", false,
                        s => box.MUXModule4x4.SetModuleState(StdSwBoxCardPosition.Slot1, StdSwBoxMUXSwitch4x4.Port2, s),
                        () => box.MUXModule4x4.GetModuleState(StdSwBoxCardPosition.Slot1, StdSwBoxMUXSwitch4x4.Port2));
                    CheckSwitch(io, "407", false,
                        s => box.MUXModule4x8.SetModuleState(StdSwBoxCardPosition.Slot4, StdSwBoxMUXSwitch4x8.Port7, s),
                        () => box.MUXModule4x8.GetModuleState(StdSwBoxCardPosition.Slot4, StdSwBoxMUXSwitch4x8.Port7));
                    CheckSwitch(io, "513", true,
                        s => box.VHFCard.SetVHFCardState(StdSwBoxCardPosition.Slot5, StdSwBoxVHFSwitch.Switch1, StdSwBoxVHFPorts.Port3, s),
                        () => box.VHFCard.GetVHFCardState(StdSwBoxCardPosition.Slot5, StdSwBoxVHFSwitch.Switch1, StdSwBoxVHFPorts.Port3));
                }
            }
        }

        [Fact]
        public void WrongCardIsReadAsOpenAndRefusesWrites()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            io.Card(2, "44473 4X4 MATRIX");
            using (var box = new StandardSwitchBox(io))
            {
                // Slot 2 holds a 4x4 matrix, so a microwave read returns Open with no query, while
                // microwave writes, breadboard reads and 4x8 writes throw
                // InvalidOperationException.
                Assert.Equal(StdSwBoxOpenClose.Open, box.MicrowaveCard.GetMicrowaveCardState(StdSwBoxCardPosition.Slot2, StdSwBoxMicrowaveSwitches.Switch1));
                Assert.Throws<InvalidOperationException>(() => box.MicrowaveCard.SetMicrowaveCardState(StdSwBoxCardPosition.Slot2, StdSwBoxMicrowaveSwitches.Switch1, StdSwBoxOpenClose.Close));
                Assert.Throws<InvalidOperationException>(() => box.BreadBoardState.GetBreadBoardState(StdSwBoxCardPosition.Slot2));
                Assert.Throws<InvalidOperationException>(() => box.MUXModule4x8.SetModuleState(StdSwBoxCardPosition.Slot2, StdSwBoxMUXSwitch4x8.Port1, StdSwBoxOpenClose.Open));
                // None of the refused calls sent a channel list or a register read; card type
                // queries are not excluded.
                Assert.DoesNotContain(io.Sent, s => s.Contains("(@") || s.StartsWith(":SPEEK"));
            }
        }

    }

    public class StandardSwitchBox40ChTests
    {
        [Fact]
        public void Mux40ChModuleMode()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            io.Card(1, "44470 40CH MUX");
            using (var box = new StandardSwitchBox(io))
            {
                var mux = box.x40ChMUXModule;
                var replies = new[] { "WIRE1", "WIRE2", "BIWIRE2", "WIRE4" };
                var modes = new[] { StdSwBoxMUXMode.OneWireMode, StdSwBoxMUXMode.TwoWireMode, StdSwBoxMUXMode.DualTwoWireMode, StdSwBoxMUXMode.FourWireMode };
                // Each reply maps to one mode, and setting that mode sends the same word back as
                // "FUNCTION 1,<word>".
                for (int i = 0; i < 4; i++)
                {
                    io.Answers["FUNCTION? 1"] = replies[i];
                    Assert.Equal(modes[i], mux.GetModuleMode(StdSwBoxCardPosition.Slot1));
                    Assert.Equal("FUNCTION? 1", io.Last);
                    mux.SetModuleMode(StdSwBoxCardPosition.Slot1, modes[i]);
                    Assert.Equal("FUNCTION 1," + replies[i], io.Last);
                }
            }
        }

        [Fact]
        public void Mux40ChGetAndSetInEachWireMode()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            io.Card(1, "44470 40CH MUX");
            using (var box = new StandardSwitchBox(io))
            {
                var mux = box.x40ChMUXModule;
                var wire = new[] { "WIRE1", "WIRE2", "BIWIRE2", "WIRE4" };
                var other = new[] { "WIRE4", "WIRE1", "WIRE2", "BIWIRE2" };
                // One channel per mode, in the same order as wire, get and set: 7 one-wire, 39
                // two-wire, 15 dual two-wire, 19 four-wire.
                var channel = new[] { 7, 39, 15, 19 };
                var get = new Func<StdSwBoxCardPosition, int, StdSwBoxOpenClose>[] { mux.GetOneWireModeState, mux.GetTwoWireModeState, mux.GetDualTwoWireModeState, mux.GetFourWireModeState };
                var set = new Action<StdSwBoxCardPosition, int, StdSwBoxOpenClose>[] { mux.SetOneWireModeState, mux.SetTwoWireModeState, mux.SetDualTwoWireModeState, mux.SetFourWireModeState };
                for (int i = 0; i < 4; i++)
                {
                    // ToString("00") pads to two digits, so slot 1 channel 7 becomes "(@107)" and
                    // channel 39 becomes "(@139)".
                    string address = "(@1" + channel[i].ToString("00") + ")";
                    io.Answers["FUNCTION? 1"] = wire[i];
                    io.Answers["CLOSE? " + address] = "1";
                    // With the card already in the matching mode, a read sends CLOSE? for the
                    // channel, and the reply "1" means Close.
                    Assert.Equal(StdSwBoxOpenClose.Close, get[i](StdSwBoxCardPosition.Slot1, channel[i]));
                    Assert.Equal("CLOSE? " + address, io.Last);
                    // The card now reports another mode, so the setter must switch modes before
                    // closing the channel.
                    io.Answers["FUNCTION? 1"] = other[i];
                    int before = io.Sent.Count;
                    set[i](StdSwBoxCardPosition.Slot1, channel[i], StdSwBoxOpenClose.Close);
                    var sent = io.Sent.Skip(before).ToList();
                    Assert.Equal("CLOSE " + address, sent.Last());
                    // IndexOf finds the first match, so the mode change is sent once and comes
                    // directly before the CLOSE command.
                    Assert.Equal(sent.Count - 2, sent.IndexOf("FUNCTION 1," + wire[i]));
                }
                io.Answers["FUNCTION? 1"] = "WIRE1";
                int count = io.Sent.Count;
                // When the card already reports one-wire mode, no FUNCTION command is sent before
                // the OPEN.
                mux.SetOneWireModeState(StdSwBoxCardPosition.Slot1, 7, StdSwBoxOpenClose.Open);
                Assert.DoesNotContain(io.Sent.Skip(count), s => s.StartsWith("FUNCTION "));
                Assert.Equal("OPEN (@107)", io.Last);
                io.Answers["FUNCTION? 1"] = "WIRE2";
                // In the wrong mode a read returns Open, and the mode query is the last thing
                // sent, with no channel query after it.
                Assert.Equal(StdSwBoxOpenClose.Open, mux.GetOneWireModeState(StdSwBoxCardPosition.Slot1, 7));
                Assert.Equal("FUNCTION? 1", io.Last);
            }
        }

        [Fact]
        public void Mux40ChRefusesBadChannelsModesAndReplies()
        {
            var io = new SwitchIO("Agilent,3499A,0,1", "SCPI");
            io.Card(1, "44470 40CH MUX");
            io.Card(2, "44471 GP RELAY");
            io.Answers["FUNCTION? 1"] = "WIRE4";
            using (var box = new StandardSwitchBox(io))
            {
                var mux = box.x40ChMUXModule;
                // Four-wire mode accepts channel 19 but refuses channel 20.
                Assert.Throws<InvalidOperationException>(() => mux.GetFourWireModeState(StdSwBoxCardPosition.Slot1, 20));
                io.Answers["FUNCTION? 1"] = "WIRE1";
                int before = io.Sent.Count;
                // Channel 80 is refused before any mode query, mode change or channel list goes
                // out.
                Assert.Throws<InvalidOperationException>(() => mux.SetOneWireModeState(StdSwBoxCardPosition.Slot1, 80, StdSwBoxOpenClose.Close));
                Assert.DoesNotContain(io.Sent.Skip(before), s => s.StartsWith("FUNCTION") || s.Contains("(@"));
                // Slot 2 holds a GP relay card, so the 40-channel calls refuse it.
                Assert.Throws<InvalidOperationException>(() => mux.GetModuleMode(StdSwBoxCardPosition.Slot2));
                io.Answers["FUNCTION? 1"] = "WIRE3";
                // A mode reply outside the four known words throws KeyNotFoundException, not
                // InvalidOperationException.
                Assert.Throws<KeyNotFoundException>(() => mux.GetModuleMode(StdSwBoxCardPosition.Slot1));
                // Only the canned mode reply changes here, and the calls below then fail, so the
                // system mode is read again, not kept from earlier calls.
                io.Answers["SYSMODE?"] = "HP3488A";
                Assert.Throws<InvalidOperationException>(() => mux.GetModuleMode(StdSwBoxCardPosition.Slot1));
                Assert.Throws<InvalidOperationException>(() => mux.SetModuleMode(StdSwBoxCardPosition.Slot1, StdSwBoxMUXMode.OneWireMode));
                // Checked over the whole test: no refused call ever sent a mode change.
                Assert.DoesNotContain(io.Sent, s => s.StartsWith("FUNCTION 1,"));
            }
        }
    }

    public class MultifunctionSwitchBoxTests
    {
        const string Idn = "Agilent,34980A,0,1";

        /// <summary>
        /// Keeps only LogInfo objects passed to Write(object); plain string writes are dropped, so
        /// the test sees only the driver's structured log entries.
        /// </summary>
        class LogCapture : TraceListener
        {
            public List<LogInfo> Items = new List<LogInfo>();
            public override void Write(object o)
            {
                var info = o as LogInfo;
                // The list is locked both here and where the test reads or clears it.
                if (info != null)
                    lock (Items)
                        Items.Add(info);
            }
            public override void Write(string message) { }
            public override void WriteLine(string message) { }
        }

        [Fact]
        public void SystemIdentityErrorsPresetInterlockDescriptionAndDelay()
        {
            // The multifunction driver is given the simulated instrument directly, without the
            // SwitchIO wrapper.
            var io = new SimulatedInstrument(Idn);
            io.Replies["SYSTEM:CDESCRIPTION? 2"] = "\"70-Channel Armature Mux\"";
            using (var box = new MultifunctionSwitchBox(io))
            {
                // Building the box sends exactly one command, the identity query.
                Assert.Equal(new[] { "*IDN?" }, io.Sent);
                var sys = box.MultiSwBoxSystem;
                Assert.Equal(Idn, sys.Identity);
                Assert.Equal("+0,\"No error\"", sys.SystemErrorMessage);
                Assert.Equal("SYSTEM:ERROR?", io.Sent.Last());
                sys.Preset();
                Assert.Equal("SYSTem:PRESet", io.Sent.Last());
                sys.SimulateConnections(MultiSwBoxOnOff.ON);
                Assert.Equal("SYSTem:ABUS:INTerlock:SIMulate ON", io.Sent.Last());
                sys.SimulateConnections(MultiSwBoxOnOff.OFF);
                Assert.Equal("SYSTem:ABUS:INTerlock:SIMulate OFF", io.Sent.Last());
                Assert.Equal("\"70-Channel Armature Mux\"", sys.QueryModuleDescription(MultiSwBoxCardPosition.Slot2));
                Assert.Equal("SYSTem:CDEScription? 2", io.Sent.Last());
                sys.SequenceDelaySec = 3;
                Assert.Equal("SYSTem:DELay:IMMediate 3", io.Sent.Last());
                // The delay is clamped to 0 through 100: -2 goes out as 0 and 150 as 100.
                sys.SequenceDelaySec = -2;
                Assert.Equal("SYSTem:DELay:IMMediate 0", io.Sent.Last());
                sys.SequenceDelaySec = 150;
                Assert.Equal("SYSTem:DELay:IMMediate 100", io.Sent.Last());
            }
        }

        [Fact]
        public void StatusByteEventRegistersAndClear()
        {
            var io = new SimulatedInstrument(Idn);
            io.Replies["*STB?"] = "68";
            io.Replies["*ESR?"] = "32";
            using (var box = new MultifunctionSwitchBox(io))
            {
                var st = box.MultiSwBoxStatus;
                Assert.Equal(68, st.StatusByte);
                Assert.Equal("*STB?", io.Sent.Last());
                Assert.Equal(32, st.StandardEventRegister);
                Assert.Equal("*ESR?", io.Sent.Last());
                st.StandardEventEnableRegister = 32;
                Assert.Equal("*ESE 32", io.Sent.Last());
                st.ClearStatus();
                Assert.Equal("*CLS", io.Sent.Last());
                // An empty reply cannot be parsed as an integer, and the FormatException reaches
                // the caller.
                io.Replies["*STB?"] = "";
                Assert.Throws<FormatException>(() => st.StatusByte);
            }
        }

        [Fact]
        public void RfMuxAndMicrowaveCardsCloseAndCloseExclusive()
        {
            var io = new SimulatedInstrument(Idn);
            using (var box = new MultifunctionSwitchBox(io))
            {
                // Channel numbers are slot, switch or mux, then a two-digit channel: slot 1
                // Mux1Ch2 is 1102, slot 8 Sw1Ch1 is 8101. Exclusive closes use
                // ROUTe:CLOSe:EXCLusive.
                box.MultiSwBoxRFMux34941A.SetCardState(MultiSwBoxCardPosition.Slot1, MultiSwBoxRFMux1x4Card.Mux1Ch2, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe (@1102)", io.Sent.Last());
                box.MultiSwBoxRFMux34941A.SetExclusiveCardState(MultiSwBoxCardPosition.Slot1, MultiSwBoxRFMux1x4Card.Mux4Ch4, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe:EXCLusive (@1404)", io.Sent.Last());
                box.MultiSwBoxMicrowave34946A.SetCardState(MultiSwBoxCardPosition.Slot2, MultiSwBoxMicrowaveCard.Sw2Ch1, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe (@2201)", io.Sent.Last());
                box.MultiSwBoxMicrowave34946A.SetExclusiveCardState(MultiSwBoxCardPosition.Slot2, MultiSwBoxMicrowaveCard.Sw1Ch2, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe:EXCLusive (@2102)", io.Sent.Last());
                box.MultiSwBoxMicrowave34947A.SetCardState(MultiSwBoxCardPosition.Slot3, MultiSwBox34947AMicrowaveCard.Sw3Ch2, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe (@3302)", io.Sent.Last());
                box.MultiSwBoxMicrowave34947A.SetExclusiveCardState(MultiSwBoxCardPosition.Slot8, MultiSwBox34947AMicrowaveCard.Sw1Ch1, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe:EXCLusive (@8101)", io.Sent.Last());
            }
        }

        [Fact]
        public void Mux34922AChannelsAnalogBusAndReadings()
        {
            var io = new SimulatedInstrument(Idn);
            io.Replies["READ? (@1001,1002)"] = "1.25";
            io.Replies["READ? (@2023)"] = "-0.5";
            using (var box = new MultifunctionSwitchBox(io))
            {
                var mux = box.MultiSwBox70ChannelMux34922A;
                mux.SetCardState(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch5, MultiSwBoxOpenClose.Close);
                Assert.Equal("ROUTe:CLOSe (@1005)", io.Sent.Last());
                mux.SetCardState(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch70, MultiSwBoxOpenClose.Open);
                Assert.Equal("ROUTe:OPEN (@1070)", io.Sent.Last());
                mux.SetExclusiveCardState(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch5, MultiSwBoxCloseOnly.Close);
                Assert.Equal("ROUTe:CLOSe:EXCLusive (@1005)", io.Sent.Last());
                // Analog bus relays sit at 911 onward on the slot: ABus1 on slot 1 is 1911 and
                // ABus4 is 1914.
                mux.SetAnalogBusRelayState(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70ChannelAnalogRelay.ABus1, MultiSwBoxOpenClose.Close);
                Assert.Equal("ROUTe:CLOSe (@1911)", io.Sent.Last());
                mux.SetAnalogBusRelayState(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70ChannelAnalogRelay.ABus4, MultiSwBoxOpenClose.Open);
                Assert.Equal("ROUTe:OPEN (@1914)", io.Sent.Last());
                double value = 0;
                // A reading sends ROUTe:SCAN and then READ? with the same channel list, and the
                // reply 1.25 is parsed into value.
                mux.ReadMeasuredValue(new List<int> { 1001, 1002 }, ref value);
                Assert.Equal(1.25, value);
                Assert.Equal(new[] { "ROUTe:SCAN (@1001,1002)", "READ? (@1001,1002)" }, io.Sent.Skip(io.Sent.Count - 2));
                mux.ReadMeasuredValue(MultiSwBoxCardPosition.Slot2, MultiSwBoxMux70Channel.Ch23, ref value);
                Assert.Equal(-0.5, value);
                Assert.Equal(new[] { "ROUTe:SCAN (@2023)", "READ? (@2023)" }, io.Sent.Skip(io.Sent.Count - 2));
            }
        }

        [Fact]
        public void FailedScanOrReadLeavesTheValue()
        {
            // SwitchIO is used here for its write-failure switch; READ? is not in Answers, so its
            // reply comes from Sim.Replies.
            var io = new SwitchIO(Idn, "unused");
            io.Sim.Replies["READ? (@1005)"] = "OVLD";
            using (var box = new MultifunctionSwitchBox(io))
            {
                var mux = box.MultiSwBox70ChannelMux34922A;
                double value = 7;
                // "OVLD" does not parse as a number, yet no exception escapes and value keeps 7.
                mux.ReadMeasuredValue(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch5, ref value);
                Assert.Equal(7, value);
                Assert.Equal("READ? (@1005)", io.Last);
                // From here on, every ROUTe:SCAN write throws TimeoutException.
                io.FailWritesStartingWith = "ROUTe:SCAN";
                int before = io.Sent.Count;
                mux.ReadMeasuredValue(new List<int> { 1005 }, ref value);
                Assert.Equal(7, value);
                // The failed scan is not logged, and an unchanged count shows READ? was never sent
                // after it; value again keeps 7.
                Assert.Equal(before, io.Sent.Count);
            }
        }

        [Fact]
        public void DcVoltageThroughThe34922A()
        {
            var io = new SimulatedInstrument(Idn);
            var list = new List<int> { 1001, 1002 };
            using (var box = new MultifunctionSwitchBox(io))
            {
                var dcv = box.MultiSwBox70ChannelMux34922A.Dc.Voltage;
                dcv.Configure(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch5);
                // Configure with no range sends AUTO with DEF resolution.
                Assert.Equal("CONFigure:VOLTage:DC AUTO,DEF,(@1005)", io.Sent.Last());
                dcv.Configure(MultiSwBoxCardPosition.Slot1, MultiSwBoxMux70Channel.Ch5, MultiSwBoxDcVoltageRange.V_P10);
                Assert.Equal("CONFigure:VOLTage:DC 10,DEF,(@1005)", io.Sent.Last());
                dcv.Configure(list);
                Assert.Equal("CONFigure:VOLTage:DC AUTO,DEF,(@1001,1002)", io.Sent.Last());
                dcv.Configure(list, MultiSwBoxDcVoltageRange.V_P1);
                // V_P1 goes out as "0.1" and V_P10 as "10".
                Assert.Equal("CONFigure:VOLTage:DC 0.1,DEF,(@1001,1002)", io.Sent.Last());
                dcv.SetRange(MultiSwBoxDcVoltageRange.V_P300);
                Assert.Equal("SENSe:VOLTage:DC:RANGe 300", io.Sent.Last());
                dcv.SetRange(MultiSwBoxDcVoltageRange.MAX, list);
                // Forms with a channel list add " ,(@...)" with a space before the comma.
                Assert.Equal("SENSe:VOLTage:DC:RANGe MAX ,(@1001,1002)", io.Sent.Last());
                dcv.SetRange(MultiSwBoxDcVoltageRange.Auto);
                Assert.Equal("SENSe:VOLTage:DC:RANGe AUTO", io.Sent.Last());
                // ON, On and vbON all go out as "ON"; OFF, Off and vbOFF all go out as "OFF".
                dcv.SetAutoRange(OnOff.ON);
                Assert.Equal("SENSe:VOLTage:DC:RANGe:AUTO ON", io.Sent.Last());
                dcv.SetAutoRange(OnOff.vbOFF, list);
                Assert.Equal("SENSe:VOLTage:DC:RANGe:AUTO OFF ,(@1001,1002)", io.Sent.Last());
                dcv.SetAutoZero(OnOff.Off);
                Assert.Equal("SENSe:VOLTage:DC:ZERO:AUTO OFF", io.Sent.Last());
                dcv.SetAutoZero(OnOff.On, list);
                Assert.Equal("SENSe:VOLTage:DC:ZERO:AUTO ON ,(@1001,1002)", io.Sent.Last());
                dcv.SetAutoInputImpedance(OnOff.vbON);
                Assert.Equal("SENSe:VOLTage:DC:IMPedance:AUTO ON", io.Sent.Last());
                dcv.SetAutoInputImpedance(OnOff.OFF, list);
                Assert.Equal("SENSe:VOLTage:DC:IMPedance:AUTO OFF ,(@1001,1002)", io.Sent.Last());
            }
        }

        [Fact]
        public void DcCurrentThroughThe34922A()
        {
            var io = new SimulatedInstrument(Idn);
            using (var box = new MultifunctionSwitchBox(io))
            {
                var dci = box.MultiSwBox70ChannelMux34922A.Dc.Current;
                dci.SetRange(MultiSwBoxDcCurrentRange.I_P1);
                // Current range I_P1 goes out as ".1", with no leading zero, unlike the voltage
                // range's "0.1".
                Assert.Equal("SENSe:CURRent:DC:RANGe .1", io.Sent.Last());
                dci.SetAutoRange(OnOff.ON, new List<int> { 1021 });
                Assert.Equal("SENSe:CURRent:DC:RANGe:AUTO ON ,(@1021)", io.Sent.Last());
            }
        }

        [Fact]
        public void TwoWireAndFourWireResistance()
        {
            var io = new SimulatedInstrument(Idn);
            var list = new List<int> { 2010 };
            using (var box = new MultifunctionSwitchBox(io))
            {
                var two = box.MultiSwBox70ChannelMux34922A.Resistance.TwoWire;
                two.SetRange(MultiSwBoxResistanceRange.R_P1000);
                Assert.Equal("SENSe:RESistance:RANGe 1000", io.Sent.Last());
                two.SetRange(MultiSwBoxResistanceRange.R_P100000000, list);
                Assert.Equal("SENSe:RESistance:RANGe 100000000 ,(@2010)", io.Sent.Last());
                two.SetAutoRange(OnOff.ON);
                Assert.Equal("SENSe:RESistance:RANGe:AUTO ON", io.Sent.Last());
                two.SetAutoRange(OnOff.OFF, list);
                Assert.Equal("SENSe:RESistance:RANGe:AUTO OFF ,(@2010)", io.Sent.Last());
                two.SetAutoZero(OnOff.ON);
                Assert.Equal("SENSe:RESistance:ZERO:AUTO ON", io.Sent.Last());
                two.SetAutoZero(OnOff.OFF, list);
                Assert.Equal("SENSe:RESistance:ZERO:AUTO OFF ,(@2010)", io.Sent.Last());
                var four = box.MultiSwBox70ChannelMux34922A.Resistance.FourWire;
                // Four-wire commands use SENSe:FRESistance where two-wire commands use
                // SENSe:RESistance.
                four.SetRange(MultiSwBoxResistanceRange.MIN);
                Assert.Equal("SENSe:FRESistance:RANGe MIN", io.Sent.Last());
                four.SetRange(MultiSwBoxResistanceRange.R_P1000, list);
                Assert.Equal("SENSe:FRESistance:RANGe 1000 ,(@2010)", io.Sent.Last());
                four.SetAutoRange(OnOff.ON);
                Assert.Equal("SENSe:FRESistance:RANGe:AUTO ON", io.Sent.Last());
                four.SetAutoRange(OnOff.OFF, list);
                Assert.Equal("SENSe:FRESistance:RANGe:AUTO OFF ,(@2010)", io.Sent.Last());
            }
        }

        [Fact]
        public void DebugSwitchReachesThePartsLogging()
        {
            var capture = new LogCapture();
            // Trace.Listeners is process-wide, so the finally block removes the listener even when
            // an assertion fails.
            Trace.Listeners.Add(capture);
            try
            {
                using (var box = new MultifunctionSwitchBox(new SimulatedInstrument(Idn)))
                {
                    // With the debug switch on, Preset must write a LogInfo whose text holds
                    // "Presetting to Default Values".
                    box.DisplayDriverDebugInfo = true;
                    box.MultiSwBoxSystem.Preset();
                    lock (capture.Items)
                        Assert.Contains(capture.Items, i => i.Text.Contains("Presetting to Default Values"));
                    box.DisplayDriverDebugInfo = false;
                    lock (capture.Items)
                        capture.Items.Clear();
                    box.MultiSwBoxSystem.Preset();
                    lock (capture.Items)
                        Assert.DoesNotContain(capture.Items, i => i.Text.Contains("Presetting to Default Values"));
                }
            }
            finally
            {
                Trace.Listeners.Remove(capture);
            }
        }
    }
}
