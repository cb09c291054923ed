/*
 * Configures list-sweep triggering on the MXG source and clears its status by sending SCPI command
 * strings through the shared common library's WriteDevice, logging each step at Full verbosity
 * first. Sweep-level methods set the :TRIGger:SEQuence:SOURce path, and point-level methods set
 * :SOURce:LIST:TRIGger:SOURce. Methods that send one command return its Errors value directly.
 * Methods that send two commands (source plus slope, or source plus timer period) fold both
 * results into an int bitmask. The trigger, status and device-family helper classes get their
 * host, direct IO and common library through Initialize, which must run before any member that
 * uses those fields.
 */
using System;
using System.Reflection.Emit;
using System.Resources;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class MXGRfSource : StandAloneVisaInstrumentBase, IMXGRfSource
    {
        #region Sub-Classes
        /// <summary>
        /// This class provides the XX implementation of the IMxgRfSrcListSweep_xx interface.
        /// </summary>
        public partial class MxgRfSrcListSweep_xx : MxgRfSrcListSweep
        {
            /// <summary>
            /// Sets the sweep trigger source to IMM so sweeps are not held waiting for a trigger
            /// event, and returns the Errors result of that single write (NoError on success).
            /// </summary>
            public override Errors ConfigureSweepTriggerFreeRun()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));
                localError = common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");

                return localError;
            }
            /// <summary>
            /// Makes each list point wait for a bus trigger (BUS source) instead of advancing on
            /// its own, and returns the write's Errors result unchanged.
            /// </summary>
            public override Errors ConfigurePointTriggerBus()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));
                localError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");

                return localError;
            }
            /// <summary>
            /// Same as the point-level bus setup, but on the sweep trigger path, so a bus trigger
            /// starts a whole sweep rather than stepping one point.
            /// </summary>
            public override Errors ConfigureSweepTriggerBus()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));
                localError = common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");

                return localError;
            }
            /// <summary>
            /// Selects the external trigger for list points, then sets the active edge, and returns
            /// a two-bit error mask rather than an Errors value.
            /// </summary>
            public override int ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors EP = 0;
                Errors WP = 0;
                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));
                EP = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");
                // Any polarity other than InvertedExtTrigInPolarity, including a value outside the
                // enum, falls to the default branch and selects the rising edge.
                switch (TrigInPolarity)
                {
                    case MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity:
                        common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        WP = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                        break;
                    default:
                        common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configure External trigger polarity for rising edge"));
                        WP = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                        break;
                }
                // Both writes are always attempted, because a failed source write does not skip
                // the slope write, so each can be reported separately.
                int ErrC = 0;
                int EB1 = EP != Errors.NoError ? 1 : 0;
                int WB1 = WP != Errors.NoError ? 1 : 0;
                // Bit 0 is the source write and bit 1 is the slope write. For example, source OK
                // and slope failed gives 1*2 + 0*1 = 2, only the source failing gives 1, both
                // failing give 3, and 0 means success.
                ErrC = WB1 * (int)Math.Pow(2, 1) + EB1 * (int)Math.Pow(2, 0);

                return (ErrC);
            }
            /// <summary>
            /// Sweep-level counterpart of ConfigurePointTriggerExt. It selects EXT on the sweep
            /// trigger path, sets the edge, and returns the same two-bit mask.
            /// </summary>
            public override int ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors EP = 0;
                Errors WP = 0;
                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));
                EP = common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");
                // As in the point method, every polarity except InvertedExtTrigInPolarity ends up
                // in the default branch.
                switch (TrigInPolarity)
                {
                    case MxgRfSrcTriggerInPolarity.InvertedExtTrigInPolarity:
                        common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        WP = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                        break;
                    default:
                        common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configure External trigger polarity for rising edge"));
                        WP = common.WriteDevice(":TRIGger:SLOPe POSitive");
                        break;
                }
                int ErrC = 0;
                int EB1 = EP != Errors.NoError ? 1 : 0;
                int WB1 = WP != Errors.NoError ? 1 : 0;
                // Same encoding as in the point method: bit 0 holds the EXT source write, bit 1
                // holds the slope write, and the result ranges from 0 to 3.
                ErrC = WB1 * (int)Math.Pow(2, 1) + EB1 * (int)Math.Pow(2, 0);

                return (ErrC);
            }
            /// <summary>
            /// KEY lets the front-panel trigger key step through list points. The single write's
            /// Errors value is returned as is.
            /// </summary>
            public override Errors ConfigurePointTriggerKey()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));
                localError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");

                return localError;
            }

            /// <summary>
            /// Sweep-level KEY source, so pressing the front-panel trigger key starts a sweep.
            /// </summary>
            public override Errors ConfigureSweepTriggerKey()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));
                localError = common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");

                return localError;
            }
            /// <summary>
            /// Selects the internal timer as the point trigger source, then writes the timer period
            /// in seconds, and returns a two-bit error mask.
            /// </summary>
            public override int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec)
            {
                Errors localError = Errors.NoError;
                Errors localError2 = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Point Trigger mode for timed trigger"));
                localError = common.WriteDevice("SOURce:LIST:TRIGger:SOURce TIM");

                // The period is formatted with InvariantCulture so the decimal separator is always
                // a dot. On a machine with a comma-decimal culture, 0.5 still goes out as 0.5, not
                // 0,5. No range check is made here, so the value is passed through as given.
                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Set Trigger Time Period"));
                // The period is appended with an "s" unit suffix, so 0.5 is sent as
                // ":TRIG:TIM 0.5s".
                localError2 = common.WriteDevice(":TRIG:TIM " + TriggerTimerPeriodSec.ToString(CultureInfo.InvariantCulture) + "s");

                int total = 0;
                int tempError1 = 0;
                int tempError2 = 0;

                // Each Errors result is reduced to 0 or 1 before being weighted into the mask.
                if (localError != Errors.NoError)
                    tempError1 = 1;

                if (localError2 != Errors.NoError)
                    tempError2 = 1;

                // Bit 0 is the source write and bit 1 is the period write. For example, source OK
                // and period rejected gives 1*2 + 0 = 2.
                total = tempError2 * (int)Math.Pow(2, 1) + tempError1 * (int)Math.Pow(2, 0);
                return (total);
            }

            /// <summary>
            /// Sweep-level timed trigger. It uses the abbreviated :TRIG:SOUR form, in which the
            /// optional SEQuence node is left out, then writes the same :TRIG:TIM period command as
            /// the point method.
            /// </summary>
            public override int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec)
            {
                Errors localError = Errors.NoError;
                Errors localError2 = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));
                localError = common.WriteDevice(":TRIG:SOUR TIM");

                // The period is again formatted with InvariantCulture and an "s" suffix, so the
                // command text does not depend on the host's locale.
                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Set Trigger Time Period"));
                // The period is appended with an "s" unit suffix, so 0.5 is sent as
                // ":TRIG:TIM 0.5s".
                localError2 = common.WriteDevice(":TRIG:TIM " + TriggerTimerPeriodSec.ToString(CultureInfo.InvariantCulture) + "s");

                int total = 0;
                int tempError1 = 0;
                int tempError2 = 0;

                if (localError != Errors.NoError)
                    tempError1 = 1;

                if (localError2 != Errors.NoError)
                    tempError2 = 1;

                // Same mask as the point timed method: 1 means only the source failed, 2 means
                // only the period failed, and 3 means both failed.
                total = tempError2 * (int)Math.Pow(2, 1) + tempError1 * (int)Math.Pow(2, 0);
                return (total);
            }

            internal int totalBits = 15; //15 = 0000000000001111  for 4 errors
        }
        /// <summary>
        /// This class provides the XX implementation of the IMxgRfSrcTrigger_xx interface.
        /// </summary>
        public class Trigger_xx : MxgRfSrcTrigger
        {
            /// <summary>
            /// Host instrument passed in through Initialize. Together with DIO and common, it is
            /// null until Initialize has run.
            /// </summary>
            internal IMXGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;
            /// <summary>
            /// Only stores the three references, without copying or null checks, so whatever the
            /// caller passes in, including null, is what later members use.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }
            public override MxgRfSrcSweepTriggerSources SweepTriggerSource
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
            public override MxgRfSrcPointTriggerSources PointTriggerSource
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
            internal int totalBits = 15; //15 = 0000000000001111  for 4 errors
        }

        /// <summary>
        /// This class provides the XX implementation of the IMxgRfSrcStatus_xx interface.
        /// </summary>
        public class MxgRfSrcStatus_xx : MxgRfSrcStatus
        {
            /// <summary>
            /// Host instrument reference, set only by Initialize.
            /// </summary>
            internal IMXGRfSource BaseClass;
            private CommonLibrary_xx common;                                                        //'Private class variable declaretion
            internal IDirectIO DIO;                                                                 //'Internal variable declaration
            /// <summary>
            /// Must be called before ClearStatus, which calls through common. If it has not run,
            /// common is still null when ClearStatus uses it.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;                     //'Initialize the baseclass
                DIO = IO;                               //'Initialize the direct IO.  Note the two variables are not the same. 
                common = commonLib;
            }
            /// <summary>
            /// Sends the IEEE 488.2 *CLS common command, which clears the instrument's status
            /// registers and error queue.
            /// </summary>
            public override void ClearStatus()
            {
                Errors localError = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Full, common.createLogMessage("Clearing Status Register"));
                localError = common.WriteDevice("*CLS");

                // A failed write is only logged at Error verbosity. Nothing is thrown or returned,
                // so callers cannot tell from this method whether the clear succeeded.
                if (localError != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));
                }
            }
            internal int totalBits = 15; //15 = 0000000000001111  for 4 errors
        }

        /// <summary>
        /// Holds the direct IO, common library and binary-function library references for
        /// device-family-specific helpers. All three fields are internal so other nested classes in
        /// this instrument can reach them.
        /// </summary>
        public class devFamUniqueLibrary_xx
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            /// <summary>
            /// Stores the three references as given. The object has no other setup, so it is usable
            /// only after this call.
            /// </summary>
            public void Initialize(IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;                         //'Initialize the direct IO.  Note the two variables are not the same. 
                common = commonLib;                     //'Initialize the circuit call library
                binaryLibrary = binaryLib;              //'Initialize the Binary Library that is general to all drivers
            }
        }

        #endregion
    }
}
