/*
 * Handles instrument-wide operations for the signal source: operation-complete queries, reading
 * and draining the SCPI error queue, reset, and switching the RF output and its modulation. Each
 * member sends a single SCPI command or query through the common library stored by Initialize. The
 * exception is ClearSystemErrorQueue, which reads SystemErrorMessage repeatedly until a reply
 * contains "+0" or a read limit is reached. Preset chains a reset and a status clear, and it is
 * the only member here that returns the library's Errors value to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;


namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public partial class EsgRfSrcSystem_xx : EsgRfSrcSystem
        {
            internal IESGRfSource BaseClass = null;
            CommonLibrary_xx common = null;
            internal IDirectIO DIO = null;


            /// <summary>
            /// Stores the host driver, the I/O handle and the common library. Every member here
            /// dereferences the common library, so this must run first.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            public override bool OperationComplete
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    bool opComplete = false;
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query operation complete Setting"));
                    // Under IEEE 488.2, *OPC? answers only once pending operations have finished,
                    // so this read waits while the instrument is busy.
                    errors = common.ReadDevice("*OPC?", ref resultString);
                    
                    // Any reply that does not parse as an integer, such as an empty string after a
                    // failed read, is swallowed and leaves the result false. Only a reply equal to
                    // 1, such as "1" or "+1", gives true.
                    try
                    {
                        if (Convert.ToInt32(resultString) == 1 ) opComplete = true;
                    }
                    catch
                    {
                    }
                    return opComplete;
                
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Setting operation complete "));
                    // *OPC takes no parameter, so the flag is not sent.
                    errors = common.WriteDevice("*OPC");
                }
            }

            public override string SystemErrorMessage
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                   
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Querying for System Error Message"));
                    // The reply text is returned unparsed, so ClearSystemErrorQueue can inspect it
                    // as a string.
                    errors = common.ReadDevice("SYSTEM:ERROR?", ref resultString);
                    return resultString;
                }
            }

            /// <summary>
            /// Each SYSTEM:ERROR? read takes one entry off the instrument's queue, so reading until
            /// a "+0" no-error reply empties it.
            /// </summary>
            public override void ClearSystemErrorQueue()
            {
                StringBuilder resultString = new StringBuilder();
                int count;
                int maxCount;
                resultString.Append("");
                count = 0;
                // The count caps reads at 100 beyond the first, so a reply that never contains
                // "+0" cannot loop forever. At most 101 queries are sent.
                maxCount = 100;
                try
                {


                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Clearing System Error Queue"));
                    resultString.Append(SystemErrorMessage);

                    // Example: the replies "-222,..." and then "+0,No error" run the loop once, so
                    // count ends at 1 and the log reports 1 error cleared. If the first reply
                    // already contains "+0", count stays 0.
                    while (!resultString.ToString().Contains("+0") && count < maxCount)
                    {

                        if (count < maxCount)
                        {
                            count++;
                            // The builder is emptied before each append, so the loop test only
                            // ever sees the latest reply.
                            resultString.Remove(0, resultString.Length);
                            resultString.Append(SystemErrorMessage);
                        }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage(count.ToString() + " System Errors cleared"));
                    
                }
                catch (Exception e)
                {
                    // The exception is logged at internal verbosity before it is rethrown to the
                    // caller.
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_INTERNAL, common.createLogMessage("Exception Caught: " + e.Message.ToString()));
                    throw e;
                }

            }
            /// <summary>
            /// *CLS is written only after *RST was written without error. The returned value is
            /// therefore the *RST error if that write failed, and otherwise the *CLS result.
            /// </summary>
            public override Errors Preset()
            {
                Errors errors = Errors.MC_ALL_OK;
                common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Presetting to Default Values"));
                errors = common.WriteDevice("*RST");

               
                if (errors == Errors.MC_ALL_OK)
                {
                    errors = common.WriteDevice("*CLS");
                }
               
                return errors;
            }

            public override EsgRfSrcOnOff RFOnOff
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of RF output"));
                    errors = common.ReadDevice("OUTPut:STATe?", ref resultString); 
                    // Unlike ModulationOnOff, an unrecognised or empty reply reads as OFF rather
                    // than NONE.
                    if (resultString.Contains("0")) return EsgRfSrcOnOff.OFF;
                    else if (resultString.Contains("1")) return EsgRfSrcOnOff.ON;
                    else return EsgRfSrcOnOff.OFF;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string onOff = "ON";
                    switch (value)
                    {
                        case EsgRfSrcOnOff.ON: onOff = "ON"; break;
                        case EsgRfSrcOnOff.OFF: onOff = "OFF"; break;
                        // Unrecognised values switch the RF output on.
                        default: onOff = "ON"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of RF Output"));
                    errors = common.WriteDevice(":OUTPut:STATe " + onOff);
                }
            }

           
            public override EsgRfSrcOnOff ModulationOnOff
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Get status of modulation of RF output"));
                    errors = common.ReadDevice("OUTPut:MODulation:STATe?", ref resultString); 
                    if (resultString.Contains("0")) return EsgRfSrcOnOff.OFF;
                    else if (resultString.Contains("1")) return EsgRfSrcOnOff.ON;
                    else return EsgRfSrcOnOff.NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string onOff = "ON";
                    switch (value)
                    {
                        case EsgRfSrcOnOff.ON: onOff = "ON"; break;
                        case EsgRfSrcOnOff.OFF: onOff = "OFF"; break;
                        // NONE and any other value switch modulation on.
                        default: onOff = "ON"; break;


                    }


                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set modulation state of RF Output"));
                    errors = common.WriteDevice(":OUTPut:MODulation:STATe " + onOff);

                }
            }
        }
    }
}
