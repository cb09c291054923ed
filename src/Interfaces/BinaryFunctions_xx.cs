using System;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// Bit helpers for the instruments' 16-bit status registers.
    /// </summary>
    public class BinaryFunctions_xx
    {
        IDirectIO mDIO;

        public BinaryFunctions_xx(IDirectIO directIO)
        {
            mDIO = directIO;
        }

        /// <summary>
        /// The highest bit index of a 16-bit register.
        /// </summary>
        public int NumberOfBits
        {
            get { return 15; }
        }

        public bool BitState(int value, int bit)
        {
            return ((value >> bit) & 1) == 1;
        }
    }
}
