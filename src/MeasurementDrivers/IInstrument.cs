/*
 * Declares what a SCPI instrument driver offers: model, serial, options and firmware properties, a
 * read-write timeout in milliseconds, status and error-queue calls, operation-complete checks, and
 * raw byte or text writes, reads and queries.
 */
using System;
using System.Collections.Generic;

namespace Agilent.Etms.MeasurementDrivers.Interfaces
{
    /// <summary>
    /// A generic SCPI instrument: identity, options, errors and plain text I/O.
    /// </summary>
    public interface IInstrument
    {
        string ModelNumber { get; }
        string SerialNumber { get; }
        List<string> Options { get; }
        string FWRev { get; }
        int TimeOut_ms { get; set; }
        void ClearStatus();
        void Reset();
        string GetError();
        string GetErrorText();
        int GetErrorNumber();
        void ClearErrorQueue();
        bool OperationComplete();
        bool OperationComplete(int timeout_ms);
        void WriteDeviceBytes(byte[] bytes);
        byte[] ReadDeviceBytes(int length);
        void WriteDevice(string command);
        string ReadDevice();
        string QueryDevice(string command);
        /// <summary>
        /// These overloads return the parsed reply through the out or ref argument rather than as a
        /// return value: as an int, a double or a list of doubles.
        /// </summary>
        void QueryDevice(string command, out int readBuf);
        void QueryDevice(string command, out double readBuf);
        void QueryDevice(string command, ref List<double> readBuf);
    }
}
