using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// An on/off state. The spellings of one state are aliases. The declaration order makes ON
    /// and OFF the names that go out when a value is sent by name.
    /// </summary>
    public enum OnOff
    {
        On = 1,
        ON = 1,
        vbON = 1,
        Off = 0,
        vbOFF = 0,
        OFF = 0
    }
}
