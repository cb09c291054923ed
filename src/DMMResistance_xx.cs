/*
 * Exposes the two-wire and four-wire resistance objects through a single DMMResistance, returning
 * them unchanged from TwoWire and FourWire.
 */
using Agilent.Etms.Drivers.Interfaces;


namespace Agilent.Etms.Drivers
{
    public class DMMResistance_xx : DMMResistance
    {
        internal int totalBits = 15;
        private DMMTwoWireResistance_xx twoWireResistance;
        private DMMFourWireResistance_xx fourWireResistance;

        /// <summary>
        /// Both properties return null until this runs; the references are stored as given, with no
        /// null check.
        /// </summary>
        public void Initialize(DMMTwoWireResistance_xx twoWireResistanceRef, DMMFourWireResistance_xx fourWireResistanceRef)
        {
            this.twoWireResistance = twoWireResistanceRef;
            this.fourWireResistance = fourWireResistanceRef;
        }

        public override DMMTwoWireResistance TwoWire
        {
            get
            {
                return twoWireResistance;
            }
        }

        public override DMMFourWireResistance FourWire
        {
            get
            {
                return fourWireResistance;
            }
        }
    }
}
