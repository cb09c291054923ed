/*
 * Exposes the triggering and sampling settings of a 34410A multimeter. AutoDelay, Initiate,
 * DelaySec, Source and SampleCount forward to the 34410A unique library. SampleSource, SampleSlope
 * and SampleTimerSec build SCPI commands themselves and send them through the common library.
 * Initialize must be called before any member is used, because every member works through the
 * fields it sets. Device errors in the three direct settings are only logged; getters still return
 * a value (a default enum member or 0.0).
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Triggering functions of the 34410A DMM.
    /// </summary>
    /// <CodeQuality>PI</CodeQuality>
    public class DMMTriggering34410A_xx : DMMTriggering34410A
    {
        /// <summary>
        /// Sends and reads the SCPI strings for the sample settings and writes the debug log.
        /// </summary>
        internal CommonLibrary_xx common;
        /// <summary>
        /// Receives every forwarded trigger call; it is the same library instance that the owning
        /// DMM passes to its other 34410A groups.
        /// </summary>
        DMMUniqueLibrary_34410A unique;
        /// <summary>
        /// Kept for access to the instrument IO, but the members here go through common and unique
        /// instead.
        /// </summary>
        internal IDirectIO DIO;
        
        /// <summary>
        /// Initializes the triggering with its libraries and IO.
        /// </summary>
        /// <param name="uniqueLibraryRef">The unique library of the DMM.</param>
        /// <param name="IO">The direct IO.</param>
        /// <param name="commonLib">The common library.</param>
        public void Initialize(DMMUniqueLibrary_34410A uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            // Only stores the references; it sends nothing to the instrument.
            DIO = IO;
            common = commonLib;
            unique = uniqueLibraryRef;
        }
        
        /// <summary>
        /// The State of the AutoDelay Mode (On/Off)
        /// </summary>
        /// <value></value>
        public override OnOff AutoDelay
        {
            get
            {
                return unique.GetAutoDelayMode();
            }
            set
            {
                unique.SetAutoDelayMode(value);
            }
        }

        /// <summary>
        /// Initiates a wait for a trigger.
        /// </summary>
        /// <value></value>
        public override void Initiate()
        {
            // Starts a trigger wait on the instrument via the unique library; the result of the
            // measurement is read elsewhere.
            unique.InitiateTriggerEvent();
        }

        /// <summary>
        /// Gets or Sets the current Delay (timeout) in seconds.
        /// </summary>
        /// <value></value>
        public override double DelaySec
        {
            get
            {
                // The delay is read and written in seconds by the unique library.
                return unique.GetDelaySec();
            }
            set
            {
                unique.SetDelaySec(value);
            }
        }

        /// <summary>
        /// Gets or Sets the DMM Trigger Source.
        /// </summary>
        /// <value></value>
        public override DMMTriggerSource Source
        {
            get
            {
                return unique.GetTriggerSource();
            }
            set
            {
                unique.SetTriggerSource(value);
            }
        }

        /// <summary>
        /// Gets or Sets The current sample count.
        /// </summary>
        /// <value></value>
        public override int SampleCount
        {
            get
            {
                return unique.GetSampleCount();
            }
            set
            {
                unique.SetSampleCount(value);
            }
        }
        /// <summary>
        /// Gets or sets the sample source.
        /// </summary>
        /// <value></value>
        public override DMMSampleSource SampleSource
        {
            get
            {
                // The query error is only logged; parsing below still runs on whatever result
                // holds, which stays "" if nothing was read.
                Errors err = Errors.NoError;
                string result = "";
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Querying the Sample Source..."));                

                err = common.ReadDevice("SAMPle:SOURce?", ref result);
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to query the Sample Source."));
                
                // The long and short forms of IMMediate and TIMer are recognized. Any other reply,
                // including an empty string, is reported as IMMediate.
                switch (result.ToUpper())
                {
                    case "IMMEDIATE":
                    case "IMM":
                        return DMMSampleSource.IMMediate;

                    case "TIMER":
                    case "TIM":
                        return DMMSampleSource.TIMer;

                }
                // Reached for an empty or unrecognized reply, so a failed query reads as IMMediate
                // rather than raising an error.
                return DMMSampleSource.IMMediate;
            }
            set
            {
                Errors err = Errors.NoError;
                string svalue = "";

                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting the Sample Source..."));

                // An enum value outside the two named members is sent as IMMEDIATE.
                switch (value)
                {
                    case DMMSampleSource.IMMediate :
                        svalue = "IMMEDIATE";
                        break;
                    case DMMSampleSource.TIMer:
                        svalue = "TIMER";
                        break;
                    default:
                        svalue = "IMMEDIATE";
                        break;
                }
                // For example, TIMer sends "SAMPle:SOURce TIMER".
                err = common.WriteDevice("SAMPle:SOURce " + svalue);
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to Set the Sample Source."));                
            }
        }

        /// <summary>
        /// Gets or sets the sample slope.
        /// </summary>
        /// <value></value>
        public override DMMSampleSlope SampleSlope
        {
            get
            {
                Errors err = Errors.NoError;
                string result = "";
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Querying the Sample Slope..."));

                // The slope is read from the trigger output setting (OUTPut:TRIGger:SLOPe), not
                // from a SAMPle command; the setter writes the same node.
                err = common.ReadDevice("OUTPut:TRIGger:SLOPe?", ref result);
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to query the Sample Slope."));

                // Any reply other than POSitive or NEGative (long or short form) is reported as POSitive.
                switch (result.ToUpper())
                {
                    case "POSITIVE":
                    case "POS":
                        return DMMSampleSlope.POSitive;

                    case "NEGATIVE":
                    case "NEG":
                        return DMMSampleSlope.NEGative;

                }
                // An empty reply after a failed query is therefore reported as POSitive.
                return DMMSampleSlope.POSitive;
            }
            set
            {
                Errors err = Errors.NoError;
                string svalue = "";

                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting the Sample Slope..."));

                switch (value)
                {
                    case DMMSampleSlope.POSitive:
                        svalue = "POSITIVE";
                        break;
                    case DMMSampleSlope.NEGative:
                        svalue = "NEGATIVE";
                        break;
                    default:
                        svalue = "POSITIVE";
                        break;
                }
                // For example, NEGative sends "OUTPut:TRIGger:SLOPe NEGATIVE".
                err = common.WriteDevice("OUTPut:TRIGger:SLOPe " + svalue);
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to Set the Sample Slope."));
            }
        }
        /// <summary>
        /// Gets or sets the sample timer sec.
        /// </summary>
        /// <value></value>
        public override double SampleTimerSec
        {
            get
            {
                Errors err = Errors.NoError;
                string result = "";
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Querying the Sample Timer..."));

                err = common.ReadDevice("SAMPle:TIMer?", ref result);
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to query the Sample Slope."));
                
                try
                {
                    // The invariant culture parses a reply such as "+1.50000000E-03" as 0.0015
                    // even on a machine whose locale uses a comma as its decimal separator.
                    return Convert.ToDouble(result, CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Any parse failure, including an empty reply after a failed query, yields
                    // 0.0, which cannot be told apart from a timer that really reads zero.
                    return 0.0;
                }
            }
            set
            {
                Errors err = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting the Sample Timer..."));

                // The invariant culture formats 0.25 as "0.25", so the command is "SAMPle:TIMer
                // 0.25" whatever the local culture is.
                err = common.WriteDevice("SAMPle:TIMer " + value.ToString(CultureInfo.InvariantCulture));
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage
                        ("An error occurred while attempting to Set the Sample Timer."));
            }
        }

    }
}
