/*
 * Sets a multimeter up for four-wire resistance by building CONFigure:FRESistance command strings,
 * optionally with a range token and a resolution, and handing them to the unique library's
 * ConfigureMultimeter. Auto-range is read and written through the same library, so no state is
 * kept here. A result other than Errors.None is only logged at low verbosity; Configure neither
 * throws it nor returns it.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    public class DMMFourWireResistance_xx : DMMFourWireResistance
    {

        internal int totalBits = 15;
        private CommonLibrary_xx common;
        private DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO;

        /// <summary>
        /// Must be called before Configure or AutoRange, since both dereference common and unique
        /// and would throw NullReferenceException while those fields are still null.
        /// </summary>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibrary, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            this.DIO = IO;
            this.common = commonLib;
            this.unique = uniqueLibrary;
        }

        public override DMMAutoRange AutoRange
        {
            get { return unique.GetAutoRange(); }
            set { unique.SetAutoRange(value); }
        }

        public override void Configure()
        {
            Errors result = Errors.None;

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring for Four Wire Resistence"));

            // With no argument the command carries no range or resolution, so the meter applies
            // its own defaults for them.
            result = unique.ConfigureMultimeter("CONFigure:FRESistance");
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to configure Four Wire Resistance"));
            }

        }

        public override void Configure(DMMResistanceRange range)
        {
            Errors result = Errors.None;
            string switchRange = "";

            // The range enum is turned into the text token the command needs; for example, a token
            // of 1000 yields CONFigure:FRESistance 1000.
            switchRange = unique.SelectResistanceRange(range);

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring Four Wire Resistance Range"));
            result = unique.ConfigureMultimeter("CONFigure:FRESistance " + switchRange);
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to configure Four Wire Resistance Range"));
            }
        }

        /// <summary>
        /// Works like the range overload, with the resolution appended after a comma as the
        /// command's second parameter.
        /// </summary>
        public override void Configure(DMMResistanceRange range, double resolution)
        {
            Errors result = Errors.None;
            string switchRange = "";

            switchRange = unique.SelectResistanceRange(range);

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring Four Wire Resistance Range"));
            // Resolution is formatted with the invariant culture so the decimal separator
            // never changes the argument count sent to the meter.
            result = unique.ConfigureMultimeter("CONFigure:FRESistance " + switchRange + "," + resolution.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to configure Four Wire Resistance Range and Resolution"));
            }
        }
    }
}
