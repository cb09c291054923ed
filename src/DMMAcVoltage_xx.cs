/*
 * Sets up a multimeter for AC voltage measurement. It turns each Configure overload into a
 * CONFigure:VOLTage:AC command for the shared unique library to send, and it forwards auto-range
 * and bandwidth-filter settings to that library. Initialize has to be called before anything else,
 * because every member uses the common and unique references it stores. Instrument errors go to
 * the debug log only.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMAcVoltage_xx : DMMAcVoltage
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO = null;
        /// <summary>
        /// common and unique stay null until this runs, so it must come before any Configure call
        /// or property access.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibrary, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            common = commonLib;
            unique = uniqueLibrary;
            DIO    = IO;
        }

        public override DMMAutoRange AutoRange
        {
            // The same unique auto-range accessors are used by the AC current class, so this
            // property is not tied to AC voltage on its own.
            get { return unique.GetAutoRange(); }
            set { unique.SetAutoRange(value); }
        }
        public override void Configure()
        {
            Errors err = Errors.None;

            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring for AC Voltage"));
            // With no arguments after the keyword, range and resolution are left to the
            // instrument.
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:AC");
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to configure AC Voltage"));
        }
        public override void Configure(DMMAcVoltageRange range)
        {
            Errors err = Errors.None;
            string Range = "";

            // The enum is mapped to a range string by unique, and that string is appended after
            // one space.
            Range = unique.SelectVoltageAcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring AC Voltage Range"));
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:AC " + Range);

            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to configure AC Voltage Range"));
        }
        public override void Configure(DMMAcVoltageRange range, double resolution)
        {
            Errors err = Errors.None;
            string Range = "";

            // With a range text R and a resolution of 0.01, the command sent is
            // "CONFigure:VOLTage:AC R,0.01".
            Range = unique.SelectVoltageAcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring AC Voltage Range"));
            // The resolution is formatted with the invariant culture, so 0.001 is always written
            // as "0.001" and stays a single
            // argument.
            err = unique.ConfigureMultimeter("CONFigure:VOLTage:AC " + Range + "," + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // The error is only logged, so the caller gets no failure signal from this method.
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("An error occurred while attempting to configure AC Voltage Range and Resolution"));
        }
        public override void SetBandwidthFilter(DMMBandwidthFilter filter)
        {
            unique.SetBandwidthFilter(filter);
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion
    }
}
