/*
 * Groups the AC current and AC voltage objects under one AC node; Current and Voltage return the
 * instances that were given to Initialize.
 */
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMAc_xx : DMMAc
    {
        DMMAcCurrent_xx acCurrentReference;
        DMMAcVoltage_xx acVoltageReference;

        public void Initialize(DMMAcCurrent acCurrentRef, DMMAcVoltage acVoltageRef)
        {
            // If an argument is a different DMMAcCurrent or DMMAcVoltage subtype, the cast throws
            // InvalidCastException. A null argument passes through, and the matching property then
            // returns null.
            acCurrentReference = (DMMAcCurrent_xx)acCurrentRef;
            acVoltageReference = (DMMAcVoltage_xx)acVoltageRef;
        }
        public override DMMAcCurrent Current
        {
            get { return acCurrentReference; }
        }

        public override DMMAcVoltage Voltage
        {
            get { return acVoltageReference; }
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion
    }
}
