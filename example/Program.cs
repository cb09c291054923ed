/*
 * Runs one DC voltage reading end to end against a simulated instrument. It registers a canned
 * reply for READ?, configures the 10 V range, reads the value by ref, and prints the commands sent
 * and the reading.
 */
using System;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;

namespace Example
{
    /// <summary>
    /// Takes one DC voltage reading from a DMM over the simulated instrument.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            SimulatedInstrument io = new SimulatedInstrument("Maker,34401A,0,1");
            io.Replies["READ?"] = "+4.99871000E+00";
            using (DMM dmm = new DMM(io))
            {
                dmm.DC.Voltage.Configure(DMMDcVoltageRange.Range10V);
                double reading = 0;
                dmm.MeasurementAcquisition.ReadMeasuredValue(ref reading);
                Console.WriteLine("Commands sent: " + string.Join(" | ", io.Sent));
                Console.WriteLine("DC voltage: " + reading + " V");
            }
        }
    }
}
