using System;
using System.Collections.Generic;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class InstrumentBaseTests
    {
        [Fact]
        public void IdentityFieldsAndOptionsComeFromTheReplies()
        {
            var io = new SimulatedInstrument("Maker, N9030A ,SN123,A.01");
            io.Replies["*OPT?"] = "B25,P26";
            using (var instrument = new InstrumentBase(io))
            {
                Assert.Equal("N9030A", instrument.ModelNumber);
                Assert.Equal("SN123", instrument.SerialNumber);
                Assert.Equal("A.01", instrument.FWRev);
                Assert.Equal(new List<string> { "B25", "P26" }, instrument.Options);
                // Three identity properties were read above, yet exactly one *IDN? may appear in
                // the sent log, so the identity reply is parsed once and reused.
                Assert.Single(io.Sent, "*IDN?");
            }
            // An identity reply with no commas has no serial field, and the expected fallback
            // serial is the string "0".
            using (var instrument = new InstrumentBase(new SimulatedInstrument("Maker")))
                Assert.Equal("0", instrument.SerialNumber);
        }

        [Fact]
        public void ErrorsResetAndQueries()
        {
            var io = new SimulatedInstrument("Maker,X,1,2");
            using (var instrument = new InstrumentBase(io))
            {
                io.Replies["SYST:ERR?"] = "-113,\"Undefined header\"";
                Assert.Equal(-113, instrument.GetErrorNumber());
                Assert.Equal("\"Undefined header\"", instrument.GetErrorText());
                // Once the scripted error is removed, the clear and the next error read see the
                // simulator's default reply, which must read as error number 0.
                io.Replies.Remove("SYST:ERR?");
                instrument.ClearErrorQueue();
                Assert.Equal(0, instrument.GetErrorNumber());
                instrument.Reset();
                Assert.Equal(new[] { "*RST", "*OPC?" }, io.Sent.GetRange(io.Sent.Count - 2, 2));
                Assert.True(instrument.OperationComplete());
                Assert.True(instrument.OperationComplete(1000));
                io.Replies["MEAS?"] = "1.5,2.5";
                var values = new List<double> { 0, 0 };
                instrument.QueryDevice("MEAS?", ref values);
                Assert.Equal(new List<double> { 1.5, 2.5 }, values);
                int count;
                io.Replies["COUNT?"] = "+42";
                instrument.QueryDevice("COUNT?", out count);
                Assert.Equal(42, count);
                // A leading plus sign must be accepted, and 40000 checks a count beyond the 16-bit
                // range.
                io.Replies["COUNT?"] = "+40000";
                instrument.QueryDevice("COUNT?", out count);
                Assert.Equal(40000, count);
            }
        }

        [Fact]
        public void OperationCompleteReportsATimeout()
        {
            var io = new FailingIO("Maker,X,1,2");
            using (var instrument = new InstrumentBase(io))
            {
                Assert.Equal("X", instrument.ModelNumber);
                io.FailOn = new[] { "*OPC?" };
                Assert.False(instrument.OperationComplete());
            }
            // Even when the identity query fails, construction must complete, and both
            // OperationComplete overloads must return false rather than throw.
            var dead = new FailingIO("Maker,X,1,2") { FailOn = new[] { "*OPC?", "*IDN?" } };
            using (var instrument = new InstrumentBase(dead))
            {
                Assert.False(instrument.OperationComplete());
                Assert.False(instrument.OperationComplete(300));
            }
            // Here the read itself throws TimeoutException, and OperationComplete with a timeout
            // must turn that into false.
            using (var instrument = new UnansweredInstrument(new SimulatedInstrument("Maker,X,1,2")))
                Assert.False(instrument.OperationComplete(300));
        }

        /// <summary>
        /// An instrument that takes every command but never answers a read.
        /// </summary>
        class UnansweredInstrument : InstrumentBase
        {
            public UnansweredInstrument(IDirectIO io) : base(io)
            {
            }

            public override string ReadDevice()
            {
                throw new TimeoutException("No reply.");
            }
        }
    }
}
