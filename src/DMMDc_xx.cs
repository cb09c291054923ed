/*
 * Groups the DC current and DC voltage objects under one DC node; Current and Voltage return the
 * instances stored by Initialize.
 */
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMDc_xx : DMMDc
    {
        DMMDcCurrent_xx dcCurrentReference;
        DMMDcVoltage_xx dcVoltageReference;
        /// <summary>
        /// Takes the concrete _xx types, so no cast is needed. A null argument is stored as is and
        /// later returned by its property.
        /// </summary>
        public void Initialize(DMMDcCurrent_xx dcCurrentRef, DMMDcVoltage_xx dcVoltageRef)
        {
            dcCurrentReference = dcCurrentRef;
            dcVoltageReference = dcVoltageRef;
        }
        public override DMMDcCurrent Current
        {
            get { return dcCurrentReference; }
        }
        public override DMMDcVoltage Voltage
        {
            get { return dcVoltageReference; }
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion

    }
}
