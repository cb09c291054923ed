using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// The caller's I/O session to one instrument. A failure is an exception; a read with no
    /// reply pending times out.
    /// </summary>
    public interface IDirectIO
    {
        double TimeOutmSec { get; set; }
        void WriteDevice(string command);
        void ReadDevice(ref string reply);
        void ReadDevice(string query, ref string reply);
        void WriteBytes(byte[] bytes);
        byte[] ReadBytes(int count);
    }
}
