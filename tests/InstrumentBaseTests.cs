using System;
using System.Collections.Generic;
using Agilent.Etms.Drivers;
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
            var instrument = new InstrumentBase(io);
            Assert.Equal("N9030A", instrument.ModelNumber);
            Assert.Equal("SN123", instrument.SerialNumber);
            Assert.Equal("A.01", instrument.FWRev);
            Assert.Equal(new List<string> { "B25", "P26" }, instrument.Options);
            instrument.Dispose();
        }
    }
}
