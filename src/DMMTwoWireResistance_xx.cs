/*
 * Sets a multimeter up for two-wire resistance by building CONFigure:RESistance commands,
 * optionally with range and resolution, and passing them to the unique library; auto-range, power
 * line cycles and auto-zero are read and written straight through that library. Initialize must
 * run first, because every other member uses the stored library references. A failed configure is
 * only logged at low verbosity and not returned.
 */
using System;
using System.Globalization;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;


namespace Agilent.Etms.Drivers
{
    public class DMMTwoWireResistance_xx : DMMTwoWireResistance
    {
        internal int totalBits = 15;
        internal IDMM BaseClass;
        private CommonLibrary_xx common;
        private DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO;

        /// <summary>
        /// Hoster is kept as BaseClass alongside the libraries; like the other arguments, it is
        /// stored without a null check.
        /// </summary>
        public void Initialize(IDMM Hoster, DMMUniqueLibrary_xx uniqueLibrary, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            this.BaseClass = Hoster;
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

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring for Two Wire Resistence"));

            // No range or resolution is sent here, so the meter uses its own defaults for both.
            result = unique.ConfigureMultimeter("CONFigure:RESistance");
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to config Two Wire Resistance"));
            }

        }

        public override void Configure(DMMResistanceRange range)
        {
            Errors result = Errors.None;
            string switchRange = "";

            // The range is converted to its command token before anything is logged or sent, so a
            // failure inside SelectResistanceRange stops the call before a command is built.
            switchRange = unique.SelectResistanceRange(range);


            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring Two Wire Resistance Range"));
            result = unique.ConfigureMultimeter("CONFigure:RESistance " + switchRange);
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to config Two Wire Resistance Range"));
            }
        }

        public override void Configure(DMMResistanceRange range, double resolution)
        {
            Errors result = Errors.None;
            string switchRange = "";

            switchRange = unique.SelectResistanceRange(range);

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Configuring Two Wire Resistance Range"));
            // resolution is formatted with the invariant culture, so the decimal separator is always
            // a dot; for example range "100" and resolution 0.001 give
            // "CONFigure:RESistance 100,0.001".
            result = unique.ConfigureMultimeter("CONFigure:RESistance " + switchRange + "," + resolution.ToString(CultureInfo.InvariantCulture));
            if (result != Errors.None)
            {
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("An error occurred while attempting to config Two Wire Resistance Range and Resolution"));
            }
        }

        /// <summary>
        /// No caching or range check here: each get and set goes to the unique library, so the
        /// value is passed on unchecked.
        /// </summary>
        public override double PowerLineCycles
        {
            get
            {
                return unique.GetPowerLineCycles();
            }
            set
            {
                unique.SetPowerLineCycles(value);
            }
        }

        /// <summary>
        /// Like PowerLineCycles, this holds no state of its own and forwards the enum to the unique
        /// library on every get and set.
        /// </summary>
        public override DMMAutoZeroMode AutoZeroState
        {
            get
            {
                return unique.GetAutoZero();
            }
            set
            {
                unique.SetAutoZero(value);
            }
        }
    }
}
