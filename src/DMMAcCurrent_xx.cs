/*
 * Configures a multimeter for AC current measurement. It builds SCPI CONFigure:CURRent:AC commands
 * and hands them to the shared unique library, and it passes auto-range and bandwidth-filter
 * settings to that same library unchanged. Initialize must run first, because every other member
 * dereferences the common and unique references it stores. An error status from the instrument is
 * written to the debug log through common; it is not returned to the caller and not thrown.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers
{
    public class DMMAcCurrent_xx : DMMAcCurrent
    {
        CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO = null;
        /// <summary>
        /// Stores the shared helpers. Until this runs, common and unique are null, so any other
        /// member would throw NullReferenceException.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibrary, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            common = commonLib;
            unique = uniqueLibrary;
            DIO    = IO;
        }

        public override DMMAutoRange AutoRange
        {
            // No measurement function is passed here, so the setting reaches whatever
            // unique.GetAutoRange and SetAutoRange act on. The same calls are made from the AC
            // voltage and DC classes.
            get { return unique.GetAutoRange(); } 
            set { unique.SetAutoRange(value); }
        }
        public override void Configure()
        {
            Errors err = Errors.None;

            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring for AC Current"));
            // Sends only the function keyword with no range or resolution arguments.
            err = unique.ConfigureMultimeter("CONFigure:CURRent:AC");
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to configure for AC Current"));
        }
        public override void Configure(DMMAcCurrentRange range)
        {
            Errors err = Errors.None;
            string Range = "";

            // unique converts the range enum into the text argument, so the command sent is
            // "CONFigure:CURRent:AC " followed by that text.
            Range = unique.SelectCurrentAcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring AC Current Range"));
            err = unique.ConfigureMultimeter("CONFigure:CURRent:AC " + Range);

            // A non-None status is only logged at Fail level and the method returns normally.
            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An Error occurred while attempting to configure the AC Current Range"));
        }
        public override void Configure(DMMAcCurrentRange range, double resolution)
        {
            Errors err = Errors.None;
            string Range = "";

            // With a range text R and a resolution of 0.001, the command sent below is
            // "CONFigure:CURRent:AC R,0.001".
            Range = unique.SelectCurrentAcRange(range);
            common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Configuring AC Current Range"));
            // The resolution is formatted with the invariant culture, so under a locale that uses a
            // comma decimal, 0.001 is still written as "0.001". The instrument sees a single
            // argument.
            err = unique.ConfigureMultimeter("CONFigure:CURRent:AC " + Range + "," + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture));

            if (err != Errors.None) common.LogDebugInfo(LogVerbosityEnum.Fail, common.createLogMessage("An error occurred while attempting to configure AC Current Range and Resolution"));
        }
        public override void SetBandwidthFilter(DMMBandwidthFilter filter)
        {
            // The filter is handed to unique as given; no logging or checking happens here.
            unique.SetBandwidthFilter(filter);
        }
        #region P/Invoke
        internal int totalBits = 15;
        #endregion
    }
}
