/*
 * Configures a multimeter for DC current measurement. It builds CONFigure:CURRent:DC commands with
 * optional range and resolution and sends them through the shared unique library. Auto-range,
 * power-line-cycle integration and auto-zero settings are forwarded to that library as get/set
 * pairs. Initialize must run before any other member, because the helpers it stores start out
 * null. A failed configuration is logged through common rather than reported to the caller.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMDcCurrent_xx : DMMDcCurrent
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDMM BaseClass = null;
        internal IDirectIO DIO = null;
        /// <summary>
        /// All four references are stored for later use. Only common and unique are dereferenced by
        /// the members below.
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
            // No function argument is passed, so this reads and writes the same unique setting
            // that the AC and DC voltage classes use.
            get { return unique.GetAutoRange(); }
            set { unique.SetAutoRange(value); }
        }
        public override void Configure()
        {
            Errors err = Errors.None;

            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring for DC Current"));
            // The bare function keyword is sent, with no range or resolution arguments.
            err = unique.ConfigureMultimeter("CONFigure:CURRent:DC");
            if (err != Errors.None)
                common.LogDebugInfo(LogVerbosityEnum.Fail,common.createLogMessage("An error occurred while attempting to configure for DC Current measurements"));

        }
        public override void Configure(DMMDcCurrentRange range)
        {
            Errors err = Errors.None;
            string Range = "";

            Range = unique.SelectCurrentDcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring DC Current Range"));
            // The command is "CONFigure:CURRent:DC " plus the text unique returns for the range
            // enum.
            err = unique.ConfigureMultimeter("CONFigure:CURRent:DC " + Range);

            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An Error occurred while attempting to set the DC Current Range"));
        }
        public override void Configure(DMMDcCurrentRange range, double resolution)
        {
            Errors err = Errors.None;
            string Range = "";

            // With a range text R and a resolution of 0.0001, the command sent is
            // "CONFigure:CURRent:DC R,0.0001".
            Range = unique.SelectCurrentDcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring DC Current Range"));
            // The resolution uses invariant-culture formatting, so under any locale
            // 0.001 is written as "0.001". The instrument then sees a single argument.
            err = unique.ConfigureMultimeter("CONFigure:CURRent:DC " + Range + "," + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Failure is only logged; the method still returns normally.
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An Error occurred while attempting to set the DC Current Range and Resolution"));
        }
        public override double PowerLineCycles
        {
            // The integration time in power-line cycles is read from and written to unique
            // directly, with no range check here.
            get { return unique.GetPowerLineCycles(); }
            set { unique.SetPowerLineCycles(value); }
        }
        public override DMMAutoZeroMode AutoZeroState
        {
            // Auto-zero goes through the same unique accessors as the DC voltage and system
            // classes, so changing it from one object is visible through the others.
            get { return unique.GetAutoZero(); }
            set { unique.SetAutoZero(value); }
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion
  }
}
