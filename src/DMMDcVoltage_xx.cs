/*
 * Configures a multimeter for DC voltage measurement. Each Configure overload becomes a
 * CONFigure:VOLTage:DC command that the shared unique library sends, and a non-None result is
 * written to the debug log. Auto-range, power-line cycles, fixed input impedance and auto-zero are
 * pass-through properties over that library, with no caching in this class. Initialize must be
 * called first, since every member dereferences the common and unique fields it sets.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMDcVoltage_xx : DMMDcVoltage
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDMM BaseClass = null;
        internal IDirectIO DIO = null;
        /// <summary>
        /// Sets the four references. Nothing else here sets common or unique, so any call made
        /// before this one hits a null reference.
        /// </summary>
        public void Initialize(IDMM Hoster, DMMUniqueLibrary_xx uniqueLibrary, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            BaseClass = Hoster;
            DIO = IO;
            common = commonLib;
            unique = uniqueLibrary;
        }

        public override DMMAutoRange AutoRange
        {
            // This is the same unique.GetAutoRange/SetAutoRange pair that every function class
            // here uses; the property carries no DC voltage argument of its own.
            get { return unique.GetAutoRange(); }
            set { unique.SetAutoRange(value); }
        }
        public override void Configure()
        {
            Errors err = Errors.None;

            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring for DC Voltage"));
            // Only the function keyword is sent, with no range or resolution arguments.
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:DC");
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An Error condition occurred while attempting to Configure for DC Voltage"));
        }
        public override void Configure(DMMDcVoltageRange range)
        {
            Errors err = Errors.None;
            string Range = "";

            // unique maps the enum to the range text that follows the keyword after a single
            // space.
            Range = unique.SelectVoltageDcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring DC Voltage Range"));
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:DC " + Range);

            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An Error condition occurred while attempting to Configure for DC Voltage Range"));
        }
        public override void Configure(DMMDcVoltageRange range, double resolution)
        {
            Errors err = Errors.None;
            string Range = "";

            // With a range text R and a resolution of 0.00001, the command sent is
            // "CONFigure:VOLTage:DC R,0.00001".
            Range = unique.SelectVoltageDcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring DC Voltage Range"));
            // The resolution uses invariant-culture formatting, so 0.001 is always written as
            // "0.001" and the instrument sees a single argument.
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:DC " + Range + "," + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // The failure is logged at Fail level, and control returns to the caller without an
            // exception.
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An Error condition occurred while attempting to Configure for DC Voltage Range and Resolution"));
        }
        public override double PowerLineCycles
        {
            get { return unique.GetPowerLineCycles(); }
            // The value is passed to unique unchanged; any limits on it are handled there.
            set { unique.SetPowerLineCycles(value); }
        }
        public override OnOff FixedImpedance
        {
            get { return unique.GetFixedImpedance(); }
            // Takes an OnOff value, which unique applies through its own SetFixedImpedance call.
            set { unique.SetFixedImpedance(value); }
        }
        public override DMMAutoZeroMode AutoZeroState
        {
            get { return unique.GetAutoZero(); }
            // Shares auto-zero state with the DC current and system classes through unique.
            set { unique.SetAutoZero(value); }
            
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion

    }
}
