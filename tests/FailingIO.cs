using System;
using System.IO;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;

namespace Drivers.Tests
{
    /// <summary>
    /// Passes everything to a simulated instrument, but throws for a write or query that starts
    /// with one of FailOn ("" fails them all), as a broken session would. Notes the timeout in
    /// force at the last query.
    /// </summary>
    class FailingIO : IDirectIO
    {
        public SimulatedInstrument Sim;
        public string[] FailOn = new string[0];
        public double TimeoutAtLastQuery;

        public FailingIO(SimulatedInstrument sim)
        {
            Sim = sim;
        }

        public FailingIO(string identity) : this(new SimulatedInstrument(identity))
        {
        }

        void Check(string text)
        {
            if (FailOn.Any(text.StartsWith))
                throw new IOException("fails: " + text);
        }

        public double TimeOutmSec { get { return Sim.TimeOutmSec; } set { Sim.TimeOutmSec = value; } }
        public void WriteDevice(string command) { Check(command); Sim.WriteDevice(command); }
        public void ReadDevice(ref string reply) { Sim.ReadDevice(ref reply); }
        public void WriteBytes(byte[] bytes) { Sim.WriteBytes(bytes); }
        public byte[] ReadBytes(int count) { return Sim.ReadBytes(count); }

        public void ReadDevice(string query, ref string reply)
        {
            Check(query);
            TimeoutAtLastQuery = Sim.TimeOutmSec;
            Sim.ReadDevice(query, ref reply);
        }
    }
}
