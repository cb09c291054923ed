/*
 * Sends SCPI trigger and status commands to an RF signal source, passing each command string to
 * the shared common library, which writes it to the instrument and logs the step. The nested
 * list-sweep class picks the point and sweep trigger sources: immediate, bus, external,
 * front-panel key or timer. The external modes also set the trigger slope and the timed modes also
 * set the period, and these four methods return a small integer that packs two bits instead of an
 * Errors value. The trigger, status and device-family classes keep the references handed to their
 * Initialize methods, so Initialize has to run before any member that reaches common. Clearing
 * status sends *CLS and logs an error when that write fails.
 */
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class PSGRfSource : StandAloneVisaInstrumentBase, IPSGRfSource
    {
        public partial class PsgRfSrcListSweep_xx : PsgRfSrcListSweep
        {
            internal int totalBits = 15;

            /// <summary>
            /// Sets the whole-sweep trigger source to IMMediate, so each sweep starts without
            /// waiting for an event; the Errors value from the single write is returned unchanged.
            /// </summary>
            public override Errors ConfigureSweepTriggerFreeRun()
            {
                Errors lasterror = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));
                lasterror = common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");

                return lasterror;
            }

            /// <summary>
            /// Point triggers pace each step of the list through the SOURce:LIST branch, while the
            /// sweep methods use TRIGger:SEQuence to start the whole sweep. With BUS, every list
            /// point waits for a bus trigger command before it advances.
            /// </summary>
            public override Errors ConfigurePointTriggerBus()
            {
                Errors lasterror = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));
                lasterror = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");

                return lasterror;
            }
            /// <summary>
            /// Same command branch as the free-run method, but BUS makes each sweep wait for a bus
            /// trigger instead of starting at once.
            /// </summary>
            public override Errors ConfigureSweepTriggerBus()
            {
                Errors lasterror = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));
                lasterror = common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");

                return lasterror;
            }

            /// <summary>
            /// Selects EXTernal as the per-point trigger and then sends a slope command. The int it
            /// returns uses the same two-bit layout as ConfigureSweepTriggerTimed, not an Errors
            /// code.
            /// </summary>
            public override int ConfigurePointTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors lasterror = Errors.NoError, lasterror2 = Errors.NoError;
                Int32 RegValue = 0;                                                 //int                   
                Int32 Bit1_TriggerorGateMode = 0;                                   //int
                Int32 Bit0_TriggerInPolarity = 0;                                   //int

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));
                lasterror = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");

                // Negative maps to the falling edge. Positive and any other enum value reach the
                // shared default block and select the rising edge, so an out-of-range value still
                // produces a valid command.
                switch (TrigInPolarity)
                {
                    case PsgRfSrcTriggerInPolarity.Negative:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure External trigger polarity for falling edge"));
                            lasterror2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                            break;
                        }
                    case PsgRfSrcTriggerInPolarity.Positive:
                    default:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure External trigger polarity for rising edge"));
                            lasterror2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                            break;
                        }

                }//end switch

                // The bits are reset just before RegValue is packed, so whatever came before has
                // no effect on the packed result.
                RegValue = 0;
                Bit1_TriggerorGateMode = 0;                                                     //int
                Bit0_TriggerInPolarity = 0;                                                     //int
                // Packs Bit1 into the twos place and Bit0 into the ones place (Bit1*2 + Bit0).
                // Both are zero here, so 0 is returned; for example, bits 1 and 0 would give 1*2 +
                // 0 = 2.
                RegValue = (Int32)(Bit1_TriggerorGateMode * (Math.Pow(2, 1)) + Bit0_TriggerInPolarity * (Math.Pow(2, 0)));
                return RegValue;
            }

            /// <summary>
            /// Sweep-level version of the external setup: EXTernal becomes the source that starts
            /// each sweep, then the slope is chosen from TrigInPolarity.
            /// </summary>
            public override int ConfigureSweepTriggerExt(PsgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors lasterror = Errors.NoError, lasterror2 = Errors.NoError;
                Int32 RegValue = 0;                                                 //int                   
                Int32 Bit1_TriggerorGateMode = 0;                                   //int
                Int32 Bit0_TriggerInPolarity = 0;                                   //int

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));
                lasterror = common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");

                // Same mapping as the point version: Negative gives the falling edge, and Positive
                // or any unlisted value gives the rising edge.
                switch (TrigInPolarity)
                {
                    case PsgRfSrcTriggerInPolarity.Negative:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure External trigger polarity for falling edge"));
                            lasterror2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                            break;
                        }
                    case PsgRfSrcTriggerInPolarity.Positive:
                    default:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configure External trigger polarity for rising edge"));
                            lasterror2 = common.WriteDevice(":TRIGger:SLOPe POSitive");
                            break;
                        }

                }//end switch

                // Both bits are cleared, so the formula below yields 0.
                RegValue = 0;
                Bit1_TriggerorGateMode = 0;                                                     //int
                Bit0_TriggerInPolarity = 0;                                                     //int
                RegValue = (Int32)(Bit1_TriggerorGateMode * (Math.Pow(2, 1)) + Bit0_TriggerInPolarity * (Math.Pow(2, 0)));
                return RegValue;
            }

            /// <summary>
            /// KEY makes each list point wait for a press of the instrument's front-panel trigger
            /// key.
            /// </summary>
            public override Errors ConfigurePointTriggerKey()
            {
                Errors lasterror = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));
                lasterror = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");

                return lasterror;
            }

            /// <summary>
            /// KEY here starts each whole sweep on a press of the front-panel trigger key, not each
            /// point.
            /// </summary>
            public override Errors ConfigureSweepTriggerKey()
            {
                Errors lasterror = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));
                lasterror = common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");

                return lasterror;
            }

            /// <summary>
            /// Selects the internal timer as the per-point trigger and then sends the period.
            /// Because InvariantCulture is used, the decimal separator is always '.', whatever the
            /// host locale.
            /// </summary>
            public override int ConfigurePointTriggerTimed(Double TriggerTimerPeriod)
            {
                Errors lasterror = Errors.NoError, lasterror2 = Errors.NoError;
                Int32 RegValue = 0;                                                 //int                   
                Int32 Bit1_TriggerorGateMode = 0;                                   //int
                Int32 Bit0_TriggerInPolarity = 0;                                   //int

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Point Trigger mode for timed trigger"));
                // The source must be chosen first; the period is a separate setting, written next
                // with its own command.
                lasterror = common.WriteDevice("SOURce:LIST:TRIGger:SOURce TIM");

                Double TheTime = (Double)TriggerTimerPeriod;
                String TheUnits = "s";
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Trigger Time Period"));
                // The period goes out in seconds with the "s" suffix; 0.5 becomes ":TRIG:TIM 0.5s".
                lasterror2 = common.WriteDevice(":TRIG:TIM " + TheTime.ToString(CultureInfo.InvariantCulture) + TheUnits);

                // RegValue is built from two bits that are both zero here, so this method returns
                // 0.
                RegValue = 0;
                Bit1_TriggerorGateMode = 0;                                                     //int
                Bit0_TriggerInPolarity = 0;                                                     //int
                RegValue = (Int32)(Bit1_TriggerorGateMode * (Math.Pow(2, 1)) + Bit0_TriggerInPolarity * (Math.Pow(2, 0)));
                return RegValue;
            }

            /// <summary>
            /// Timer-paced sweep setup. Unlike the other int-returning methods, the packed result
            /// reports which of its two writes failed.
            /// </summary>
            public override int ConfigureSweepTriggerTimed(Double TriggerTimerPeriodSec)
            {
                Errors lasterror = Errors.NoError, lasterror2 = Errors.NoError;
                Int32 RegValue = 0;                                                 //int                   
                Int32 Bit1_TriggerorGateMode = 0;                                   //int
                Int32 Bit0_TriggerInPolarity = 0;                                   //int

                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));
                // ":TRIG:SOUR" is the short SCPI form of ":TRIGger:SEQuence:SOURce", so this sets
                // the same setting the other sweep methods write in long form.
                lasterror = common.WriteDevice(":TRIG:SOUR TIM");

                // The period is taken as seconds; 0.25 is sent as ":TRIG:TIM 0.25s".
                Double TheTime = (Double)TriggerTimerPeriodSec;
                String Units = "s";
                common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Set Trigger Time Period"));
                lasterror2 = common.WriteDevice(":TRIG:TIM " + TheTime.ToString(CultureInfo.InvariantCulture) + Units);

                RegValue = 0;

                // Bit0 flags a failed source write and Bit1 a failed period write. For example,
                // source OK with the period failing gives 1*2 + 0 = 2, both failing give 3, and 0
                // means both writes succeeded.
                if (lasterror != Errors.NoError)
                    Bit0_TriggerInPolarity = (Int32)(Double)1;
                if (lasterror2 != Errors.NoError)
                    Bit1_TriggerorGateMode = (Int32)(Double)1;

                // Math.Pow returns double, so the sum is cast back to Int32; with bits limited to
                // 0 or 1, the result stays in the range 0 to 3.
                RegValue = (Int32)(Bit1_TriggerorGateMode * (Math.Pow(2, 1)) + Bit0_TriggerInPolarity * (Math.Pow(2, 0)));

                return RegValue;
            }

        }

        /// <summary>
        /// Holds the host source, direct I/O and common library references that Initialize sets;
        /// the overridden trigger properties below use none of them.
        /// </summary>
        public class Trigger_xx : PsgRfSrcTrigger
        {
            internal int totalBits = 15;
            internal IPSGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Stores the three references as given, with no null checks. Any later member that
            /// needs common depends on this call having run.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            public override PsgRfSrcSweepTriggerSources SweepTriggerSource
            {
                get
                {
                    throw new Exception("The Get SweepTriggerSource is not implemented.");
                }
                set
                {
                    throw new Exception("The Set SweepTriggerSource is not implemented.");
                }

            }

            public override PsgRfSrcPointTriggerSources PointTriggerSource
            {
                get
                {
                    throw new Exception("The Get PointTriggerSource is not implemented.");
                }
                set
                {
                    throw new Exception("The Set PointTriggerSource is not implemented.");
                }
            }

            public override double ExternalTriggerSlope
            {
                get
                {
                    throw new Exception("The Get ExternalTriggerSlope is not implemented.");
                }
                set
                {
                    throw new Exception("The Set ExternalTriggerSlope is not implemented.");
                }
            }

            public override double TriggerTimer
            {
                get
                {
                    throw new Exception("The Get TriggerTimer is not implemented.");
                }
                set
                {
                    throw new Exception("The Set TriggerTimer is not implemented.");
                }
            }
        } //class Trigger_xx
        
        /// <summary>
        /// Status handling for the source; it depends on Initialize having set common before
        /// ClearStatus is called.
        /// </summary>
        public class PsgRfSrcStatus_xx : PsgRfSrcStatus
        {
            internal int totalBits = 15;
            internal IPSGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Same wiring as Trigger_xx.Initialize: host, I/O and common library are stored as
            /// passed, and ClearStatus uses only common.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            /// <summary>
            /// Sends the IEEE 488.2 *CLS common command, which clears the status event registers
            /// and the error queue.
            /// </summary>
            public override void ClearStatus()
            {
                Errors lasterror = Errors.NoError;

               common.LogDebugInfo(LogVerbosityEnum.Informational, common.createLogMessage("Clearing Status Register"));
                lasterror = common.WriteDevice("*CLS");

                // A failed write is only logged at Error level; nothing is thrown or returned, so
                // callers cannot detect the failure from this method.
                if (lasterror != Errors.NoError)
                { 
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));
                }                                
            } 
        } //class PsgRfSrcStatus_xx

        /// <summary>
        /// Bundles the direct I/O, common library and binary-function references for device-family
        /// code; only the wiring in Initialize is shown.
        /// </summary>
        public class devFamUniqueLibrary_xx
        {
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal IDirectIO DIO;
            /// Initialize the class
            public void Initialize(IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                // Assignments keep the caller's objects, so this class shares state with any other
                // holder of the same common library or binary library.
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
            }
        } //class devFamUniqueLibrary_xx

    }
}
