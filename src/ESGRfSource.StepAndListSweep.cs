using System;
using System.Collections.Generic;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Etms.MeasurementDrivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public partial class EsgRfSrcStepSweep_xx : EsgRfSrcStepSweep
        {
            internal int totalBits = 15;
            internal IESGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            //******************************************************************************
            // Name:        ConfigureStepSweep
            //
            // Description: Configures the given: 
            //				Start Frequency in MHz,
            //				EndFrequency in MHz
            //				Start Power in dBm
            //				End Power in dBm
            //				Dwell Time per point in seconds
            //				Number of points in sweep
            //				Sweep Repeat mode (Single or Continuous)
            //				Sweep Direction ( forward or reverse)
            //			In step sweep mode in the instrument
            //			and sends a trigger to start the Sweep at the end of this function.
            //
            // Inputs:      Start,Stop Frequency & Power points, Dwell Time in Sec, number of points, repeat & direction of sweep
            //
            // Outputs:     0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm, double EndPowerDBm, EsgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec, EsgRfSrcSweepDirection SweepDirection)
            {
                // Each Errors value starts at 0. A nonzero value left by WriteDevice marks that
                // command as failed in the packed result.
                Errors startFreqErr = 0, endFreqErr = 0, startPwErr = 0, endPwErr = 0, swRepErr = 0, numPointsErr = 0, dwellTimeErr = 0, sweepDirErr = 0;

                double tmpStartFreqMHz = StartFreqMHz;
                string tmpUnits = "MHZ";

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Starting Frequency Point"));

                // Configure starting frequency
                startFreqErr = common.WriteDevice(":SOURce:FREQuency:STARt " + tmpStartFreqMHz.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                double tmpEndFreqMHz = EndFreqMHz;
                tmpUnits = "MHZ";

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Ending Frequency Point"));

                // Configure ending frequency
                endFreqErr = common.WriteDevice(":SOURce:FREQuency:STOP " + tmpEndFreqMHz.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                double tmpStartPwDBm = StartPowerDBm;
                tmpUnits = "DBM";

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Starting Power Point"));

                // Configure starting power
                startPwErr = common.WriteDevice(":SOURce:POWer:STARt " + tmpStartPwDBm.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                double tmpEndPwDBm = EndPowerDBm;
                tmpUnits = "DBM";

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Ending Power Point"));

                // Configure ending power
                endPwErr = common.WriteDevice(":SOURce:POWer:STOP " + tmpEndPwDBm.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                // Configure whether sweep should be continuous or single at the end of each sweep
                string CONTMode = "ON";

                // Any value other than SINGLE or CONTINUOUS keeps the initial "ON", so continuous
                // repeat is the fallback.
                switch (SweepRepeat)
                {
                    case EsgRfSrcSweepRepeat.SINGLE:
                        {
                            CONTMode = "OFF";
                            break;
                        }
                    case EsgRfSrcSweepRepeat.CONTINUOUS:
                        {
                            CONTMode = "ON";
                            break;
                        }
                    default:
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                swRepErr = common.WriteDevice(":INITiate:CONTinuous:ALL " + CONTMode);


                // Configure number of points per sweep
                double tmpNumPoints = NumPoints;

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set number of points in Step Sweep"));
                numPointsErr = common.WriteDevice(":SOURce:SWEep:POINts " + tmpNumPoints.ToString(CultureInfo.InvariantCulture));

                double tmpDwellTime = DwellTimeSec;
                tmpUnits = "s";

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Dwell Time"));
                // The value and unit are joined with no space. For example, 0.002 gives
                // ":SOURce:SWEep:DWELl 0.002s".
                dwellTimeErr = common.WriteDevice(":SOURce:SWEep:DWELl " + tmpDwellTime.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                // Configure sweep direction to forward or reverse
                CONTMode = "UP";

                // Any direction other than FORWARD or REVERSE keeps the initial "UP".
                switch (SweepDirection)
                {
                    case EsgRfSrcSweepDirection.FORWARD:
                        {
                            CONTMode = "UP";
                            break;
                        }
                    case EsgRfSrcSweepDirection.REVERSE:
                        {
                            CONTMode = "DOWN";
                            break;
                        }
                    default:
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set direction of sweep in Step sweep mode"));
                sweepDirErr = common.WriteDevice(":LIST:DIR " + CONTMode);

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable Frequency Step Mode"));
                // The frequency and power modes are switched to LIST only after all sweep
                // parameters have been written. After that, the output is enabled and the trigger
                // is sent last, so the sweep starts with the new settings in place.
                common.WriteDevice(":SOURce:FREQuency:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable Power Step Mode"));
                common.WriteDevice(":SOURCE:POWer:MODE LIST");
                
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable RF MOdulation"));
                common.WriteDevice(":OUTPut:MODulation ON");
                
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable RF"));
                common.WriteDevice(":OUTPut:STATe ON");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Send Trigger to start Step sweep"));
                // The return codes of the mode, output and trigger writes are discarded, so a
                // failure there never appears in the returned flags.
                common.WriteDevice(":LIST:TRIG:SOUR IMM");
                // *TRG is sent after the point trigger source is set to IMM so that the step sweep
                // starts at the end of this call.
                common.WriteDevice("*TRG");

                // Pack all the errors of the functions into an integer to return

                int retVal = 0;
                int startFreqErr1 = 0;
                int endFreqErr1 = 0;
                int startPwErr1 = 0;
                int endPwErr1 = 0;
                int swRepErr1 = 0;
                int numPointsErr1 = 0;
                int dwellTimeErr1 = 0;
                int sweepDirErr1 = 0;

                if (startFreqErr != 0) startFreqErr1 = 1; else startFreqErr1 = 0;
                if (endFreqErr != 0) endFreqErr1 = 1; else endFreqErr1 = 0;
                if (startPwErr != 0) startPwErr1 = 1; else startPwErr1 = 0;
                if (endPwErr != 0) endPwErr1 = 1; else endPwErr1 = 0;
                if (swRepErr != 0) swRepErr1 = 1; else swRepErr1 = 0;
                if (numPointsErr != 0) numPointsErr1 = 1; else numPointsErr1 = 0;
                if (dwellTimeErr != 0) dwellTimeErr1 = 1; else dwellTimeErr1 = 0;
                if (sweepDirErr != 0) sweepDirErr1 = 1; else sweepDirErr1 = 0;

                // Each failed command sets one bit: bit 0 start frequency, bit 1 stop frequency,
                // bit 2 start power, bit 3 stop power, bit 4 repeat mode, bit 5 point count, bit 6
                // dwell and bit 7 direction. For example, if the
                // start frequency and dwell writes fail, the result is 1 + 64 = 65, and 0 means
                // every tracked write returned 0.
                retVal = sweepDirErr1 * (int)Math.Pow(2, 7) + dwellTimeErr1 * (int)Math.Pow(2, 6) + numPointsErr1 * (int)Math.Pow(2, 5) + swRepErr1 * (int)Math.Pow(2, 4) + endPwErr1 * (int)Math.Pow(2, 3) + startPwErr1 * (int)Math.Pow(2, 2) + endFreqErr1 * (int)Math.Pow(2, 1) + startFreqErr1 * (int)Math.Pow(2, 0);

                return retVal;
            }


            //******************************************************************************
            // Name:        ConfigurePointTriggerFreeRun
            //
            // Description: Puts the point trigger source in FreeRun configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigurePointTriggerFreeRun()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for FreeRun"));
                // Returns the single write result directly. Nonzero means the command failed.
                iError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigureSweepTriggerFreeRun
            //
            // Description: Puts the sweep trigger source in FreeRun configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigureSweepTriggerFreeRun()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));
                // Sets the sweep trigger rather than the point trigger. The write result is
                // returned unchanged.
                iError = common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigurePointTriggerBus
            //
            // Description: Puts the Point trigger source in Bus Trigger configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigurePointTriggerBus()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));
                // Point trigger goes to BUS, so each point then waits for a bus trigger command.
                iError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigureSweepTriggerBus
            //
            // Description: Puts the Sweep trigger source in Bus Trigger configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigureSweepTriggerBus()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));
                // Sweep trigger goes to BUS. The write result is returned unchanged.
                iError = common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigurePointTriggerExt
            //
            // Description: Puts the Point trigger source in External connector configuration
            //
            // Inputs:      Polarity - (rising/falling edge)
            //
            // Outputs:     0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors iError1 = 0, iError2 = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));
                iError1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");

                // Only FALLING_EDGE selects the negative slope; RISING_EDGE and any other value
                // select the positive slope.
                switch (TrigInPolarity)
                {
                    case EsgRfSrcTriggerInPolarity.FALLING_EDGE:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configure External trigger polarity for falling edge"));
                            iError2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                            break;
                        }
                    default:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configure External trigger polarity for rising edge"));
                            iError2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                            break;
                        }
                }

                // Pack all the errors of the functions into an integer to return
                int retVal = 0;
                int iError11 = 0;
                int iError21 = 0;

                if (iError1 != 0)
                    iError11 = 1;
                else
                    iError11 = 0;

                if (iError2 != 0)
                    iError21 = 1;
                else
                    iError21 = 0;

                // Bit 0 is the trigger source write and bit 1 the slope write. If both fail the
                // result is 3; if only the slope fails it is 2.
                retVal = iError21 * (int)Math.Pow(2, 1) + iError11 * (int)Math.Pow(2, 0);
                return retVal;
            }

            //******************************************************************************
            // Name:        ConfigureSweepTriggerExt
            //
            // Description: Puts the Sweep trigger source in External connector configuration
            //
            // Inputs:      Polarity - (rising/falling edge)
            //
            // Outputs:     0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Errors iError1 = 0, iError2 = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));
                iError1 = common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");

                // Only FALLING_EDGE selects the negative slope; every other value selects the
                // positive slope.
                switch (TrigInPolarity)
                {
                    case EsgRfSrcTriggerInPolarity.FALLING_EDGE:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configure External trigger polarity for falling edge"));
                            iError2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                            break;
                        }
                    default:
                        {
                            common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configure External trigger polarity for rising edge"));
                            iError2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                            break;
                        }
                }

                // Pack all the errors of the functions into an integer to return
                int retVal = 0;
                int iError11 = 0;
                int iError21 = 0;

                if (iError1 != 0)
                    iError11 = 1;
                else
                    iError11 = 0;

                if (iError2 != 0)
                    iError21 = 1;
                else
                    iError21 = 0;

                // Same layout as the point trigger version: bit 0 is the source write and bit 1
                // the slope write. Both set gives 3.
                retVal = iError21 * (int)Math.Pow(2, 1) + iError11 * (int)Math.Pow(2, 0);
                return retVal;
            }


            //******************************************************************************
            // Name:        ConfigurePointTriggerKey
            //
            // Description: Puts the Point trigger source in Front Panel Key configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigurePointTriggerKey()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));
                // Point trigger goes to the front panel key. The write result is returned
                // unchanged.
                iError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigureSweepTriggerKey
            //
            // Description: Puts the Sweep trigger source in Front Panel Key configuration
            //
            // Inputs:      None
            //
            // Outputs:     0 - success
            //              otherwise the error of the command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override Errors ConfigureSweepTriggerKey()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));
                // Sweep trigger goes to the front panel key. The write result is returned
                // unchanged.
                iError = common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");
                return iError;
            }

            //******************************************************************************
            // Name:        ConfigurePointTriggerTimed
            //
            // Description: Puts the Point trigger source in Timed configuration
            //              and sets the period for the timed trigger
            //
            // Inputs:      Trigger timer period in seconds
            //
            // Outputs:     0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec)
            {
                Errors iError1 = 0, iError2 = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for timed trigger"));
                iError1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce TIM");

                double tmpVal = TriggerTimerPeriodSec;
                string tmpUnits = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Trigger Time Period"));
                // The period is sent in seconds with no space before the unit. For example, 0.01
                // gives ":TRIG:TIM 0.01s".
                iError2 = common.WriteDevice(":TRIG:TIM " + tmpVal.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                // Pack all the errors of the functions into an integer to return
                int retVal = 0;
                int iError11 = 0;
                int iError22 = 0;

                if (iError1 != 0)
                    iError11 = 1;
                else
                    iError11 = 0;

                if (iError2 != 0)
                    iError22 = 1;
                else
                    iError22 = 0;
                // Bit 0 is the source write and bit 1 the timer period write. If only the period
                // fails the result is 2.
                retVal = iError22 * (int)Math.Pow(2, 1) + iError11 * (int)Math.Pow(2, 0);

                return retVal;
            }

            //******************************************************************************
            // Name:        ConfigureSweepTriggerTimed
            //
            // Description: Puts the Sweep trigger source in Timed configuration
            //              and sets the period for the timed trigger
            //
            // Inputs:      Trigger timer period in seconds
            //
            // Outputs:     0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec)
            {
                Errors iError1 = 0, iError2 = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));
                iError1 = common.WriteDevice(":TRIG:SOUR TIM");

                double tmpVal = TriggerTimerPeriodSec;
                string tmpUnits = "s";
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set Trigger Time Period"));
                // Same period command as the point trigger version. For example, 0.5 gives
                // ":TRIG:TIM 0.5s".
                iError2 = common.WriteDevice(":TRIG:TIM " + tmpVal.ToString(CultureInfo.InvariantCulture) + tmpUnits);

                // Pack all the errors of the functions into an integer to return
                int retVal = 0;
                int iError11 = 0;
                int iError22 = 0;

                if (iError1 != 0)
                    iError11 = 1;
                else
                    iError11 = 0;

                if (iError2 != 0)
                    iError22 = 1;
                else
                    iError22 = 0;
                // Bit 0 is the source write and bit 1 the timer period write. If only the source
                // fails the result is 1.
                retVal = iError22 * (int)Math.Pow(2, 1) + iError11 * (int)Math.Pow(2, 0);

                return retVal;
            }
        }
        public partial class EsgRfSrcListSweep_xx : EsgRfSrcListSweep
        {
            internal IESGRfSource BaseClass;
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// This must run before any other member is used, because every query and command goes
            /// through common, which is unset until this assignment.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;

            }

            public override int GetNumListSweepPoints
            {
                //******************************************************************************
                // Name:        GetNumListSweepPoints
                //
                // Description: Queries the instrument and gets the number of points configured
                //              in the List Sweep mode in the Instrument
                //
                // Inputs:      void
                //
                // Outputs:     Number of points in the List Sweep if the sizes of all the lists match
                //              -1 if any of the list sizes mismatch
                //
                // Category:	Public
                //
                //******************************************************************************

                get
                {
                    Errors FreqListCnt = 0, PowerListCnt = 0, DwellListCnt = 0, QueryPointsListCnt = 0;
                    string dataRead = "";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for number of frequency points defined in List Sweep mode"));
                    FreqListCnt = common.ReadDevice(":SOURce:LIST:FREQuency:POINts?", ref dataRead);
                    // dataRead is reused for all four queries, so each parse reads whatever the
                    // preceding ReadDevice call left in it.
                    int FreqListLength = Convert.ToInt32(dataRead);

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for number of power points defined in List Sweep mode"));
                    PowerListCnt = common.ReadDevice(":SOURce:LIST:POWer:POINts?", ref dataRead);
                    int PowerListLength = Convert.ToInt32(dataRead);

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for number of waveform points defined in List Sweep mode"));
                    DwellListCnt = common.ReadDevice(":LIST:WAV:POIN?", ref dataRead);
                    int DwellListLength = Convert.ToInt32(dataRead);

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for number of dwell time points defined in List Sweep mode"));
                    QueryPointsListCnt = common.ReadDevice(":LIST:DWEL:POIN?", ref dataRead);
                    int PointsListLength = Convert.ToInt32(dataRead);

                    // The count is returned only when all four instrument lists agree; otherwise
                    // the result is -1. The error codes from the four reads are not checked. A
                    // reply that is not an integer makes Convert.ToInt32 throw instead of
                    // returning -1.
                    if ((FreqListLength == PowerListLength) && (FreqListLength == DwellListLength) && (FreqListLength == PointsListLength))
                    {
                        return FreqListLength;
                    }
                    else
                    {
                        return -1;
                    }

                }
            }

            //******************************************************************************
            // Name:        GetPointTriggerSource
            //
            // Description: Queries the instrument and gets the type of source selected for
            //              Point Trigger (IMM/EXT/BUS/KEY)
            //
            // Inputs:      void
            //
            // Outputs:     type of trigger source
            //
            // Category:	Public
            //
            //******************************************************************************
            public override EsgRfSrcTriggerSource GetPointTriggerSource
            {
                get
                {
                    Errors ipErr = 0;
                    String dataRead = "";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for type of Point Trigger source"));
                    ipErr = common.ReadDevice(":SOURce:LIST:TRIGger:SOURce?", ref dataRead);

                    // The match is exact and case sensitive. A reply with trailing whitespace or
                    // in a different form, such as "IMMEDIATE", returns INVALID.
                    switch (dataRead)
                    {
                        case "IMM":
                            return EsgRfSrcTriggerSource.FREERUN;
                        case "KEY":
                            return EsgRfSrcTriggerSource.FP_KEY;
                        case "BUS":
                            return EsgRfSrcTriggerSource.BUS;
                        case "EXT":
                            return EsgRfSrcTriggerSource.EXTERNAL;
                        default:
                            return EsgRfSrcTriggerSource.INVALID;
                    }
                }
            }

            //******************************************************************************
            // Name:        GetSweepTriggerSource
            //
            // Description: Queries the instrument and gets the type of source selected for
            //              Sweep Trigger (IMM/EXT/BUS/KEY)
            //
            // Inputs:      void
            //
            // Outputs:     type of trigger source
            //
            // Category:	Public
            //
            //******************************************************************************
            public override EsgRfSrcTriggerSource GetSweepTriggerSource
            {
                get
                {
                    Errors ipErr = 0;
                    String dataRead = "";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query for type of Sweep Trigger source"));
                    ipErr = common.ReadDevice(":TRIGger:SEQuence:SOURce?", ref dataRead);

                    // The match is exact, as in the point trigger query. Any other reply,
                    // including one from a failed read, returns INVALID.
                    switch (dataRead)
                    {
                        case "IMM":
                            return EsgRfSrcTriggerSource.FREERUN;
                        case "KEY":
                            return EsgRfSrcTriggerSource.FP_KEY;
                        case "BUS":
                            return EsgRfSrcTriggerSource.BUS;
                        case "EXT":
                            return EsgRfSrcTriggerSource.EXTERNAL;
                        default:
                            return EsgRfSrcTriggerSource.INVALID;
                    }
                }
            }

            //******************************************************************************
            // Name:        SelectSweepType
            //
            // Description: Gets or Sets the sweep mode to List or Step mode
            //
            //
            // Inputs:      STEP / LIST
            //
            // Outputs:     STEP / LIST - in get mode
            //
            // Category:	Public
            //
            //******************************************************************************
            public override EsgRfSrcSweepType SelectSweepType
            {
                get
                {
                    Errors Err = 0;
                    // The "STEP" default only matters if ReadDevice leaves dataRead untouched; a
                    // reply replaces it.
                    string dataRead = "STEP";
                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query status of Sweep Type mode (List/Step)"));
                    Err = common.ReadDevice(":SOURce:LIST:TYPE?", ref dataRead);

                    // LIST is tested before STEP, and any reply that contains neither maps to
                    // INVALID. Contains is case sensitive, so a lower-case reply would also map to
                    // INVALID.
                    if (dataRead.Contains("LIST"))
                    {
                        return EsgRfSrcSweepType.LIST;
                    }
                    else if (dataRead.Contains("STEP"))
                    {
                        return EsgRfSrcSweepType.STEP;
                    }
                    else
                    {
                        return EsgRfSrcSweepType.INVALID;
                    }
                }

                set
                {
                    Errors Err = 0;
                    string var = "STEP";
                    // Only LIST sends "LIST"; STEP, INVALID and any other value send "STEP".
                    switch (value)
                    {
                        case EsgRfSrcSweepType.LIST:
                            {
                                var = "LIST";
                                break;
                            }
                        default:
                            var = "STEP";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Type to Step/List mode"));
                    // The write result is kept only in a local variable, so a property setter
                    // cannot report a failure to the caller.
                    Err = common.WriteDevice(":SOURce:LIST:TYPE " + var);
                }
            }



            //******************************************************************************
            // Name:        ListSweepRepeat
            //
            // Description: Enables Continuous Sweep Repeat for each '*TRG' or Single Sweep Repeat Mode
            //
            // Inputs:      SINGLE / CONTINUOUS
            //
            // Outputs:     SINGLE / CONTINUOUS - in status mode
            //
            // Category:	Public
            //
            //******************************************************************************
            public override EsgRfSrcSweepRepeat ListSweepRepeat
            {
                get
                {
                    Errors Err = 0;
                    string dataRead = "";

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Query status of Sweep Repeat mode (Single/Continuous)"));
                    Err = common.ReadDevice(":INITiate:CONTinuous:ALL?", ref dataRead);

                    // The reply is tested for "0" before "1". A reply that contains both
                    // characters therefore reads as SINGLE.
                    if (dataRead.Contains("0"))
                    {
                        dataRead = "SINGLE";
                        return EsgRfSrcSweepRepeat.SINGLE;
                    }
                    else if (dataRead.Contains("1"))
                    {
                        dataRead = "CONTINUOUS";
                        return EsgRfSrcSweepRepeat.CONTINUOUS;
                    }
                    else
                    {
                        return EsgRfSrcSweepRepeat.INVALID;
                    }
                }

                set
                {
                    Errors Err = 0;
                    string CONTMode = "ON";
                    // An unrecognised value keeps "ON", so the setter falls back to continuous
                    // repeat.
                    switch (value)
                    {
                        case EsgRfSrcSweepRepeat.SINGLE:
                            {
                                CONTMode = "OFF";
                                break;
                            }
                        case EsgRfSrcSweepRepeat.CONTINUOUS:
                            {
                                CONTMode = "ON";
                                break;
                            }
                        default:
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                    // As with the sweep type setter, the write result is not returned to the
                    // caller.
                    Err = common.WriteDevice(":INITiate:CONTinuous:ALL " + CONTMode);
                }
            }


            //******************************************************************************
            // Name:        ConfigureListSweep
            //
            // Description: Configures Instrument to perform List Sweep stimulus using the given 
            //              Frequency, Power and Dwell list in list sweep mode. Also Sweep repitition
            //              is also configured in the same function
            //
            // Inputs:      Lists of Frequency, Power and Dwell time
            //				Sweep Type (Single/Continuous)
            //
            // Outputs:     -1- if the list sizes differ
            //              0 - success
            //              bit position reports error for a particular command
            //
            // Category:	Public
            //
            //******************************************************************************
            public override int ConfigureListSweep(List<double> FreqListMHz, List<double> PowerListDBm, List<double> DwellTimeListSec, EsgRfSrcSweepRepeat SweepRepeat)
            {
                // Only these four results are packed into the return value. The mode, trigger and
                // output writes further down are not checked.
                Errors freqErr = 0, pwErr = 0, dwellErr = 0, sweepRep = 0;

                int retVal = 0, freqErr1 = 0, pwErr1 = 0, dwellErr1 = 0, sweepRep1 = 0;
                int legitListCount = 0;
                int numFreqEntries = FreqListMHz.Count;
                int numPowerEntries = PowerListDBm.Count;
                int numDwellEntries = DwellTimeListSec.Count;
                // Mismatched list sizes return -1 before anything is written to the instrument.
                // Three empty lists pass this check and send list commands that carry no values.
                if (numFreqEntries != numPowerEntries || numFreqEntries != numDwellEntries)
                {
                    return -1;
                }

                legitListCount = numFreqEntries;

                // Set the local parameters
                double tmpVal = 0;
                double tmpPw = 0;
                double tmpDwell = 0;
                string tmpUnits = "MHZ";
                string finalCommand = "";

                // Configure the Frequency List formed
                // LIST - frequency_specifier - {frequency{,frequency}}
                finalCommand = ":SOURce:LIST:FREQuency ";
                {
                    for (int i = 0; i <= legitListCount - 1; i++)
                    {
                        tmpVal = FreqListMHz[i];
                        // Values are joined into one command, each with its unit appended. For
                        // example, 1000 and 1500.5 give ":SOURce:LIST:FREQuency
                        // 1000MHZ,1500.5MHZ".
                        finalCommand = finalCommand + tmpVal.ToString(CultureInfo.InvariantCulture) + tmpUnits;
                        // A comma is added only between entries, so the command never ends with
                        // one.
                        if (i < (legitListCount - 1))
                        {
                            finalCommand = finalCommand + ",";
                        }

                    }
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set frequency list for List Sweep mode"));
                freqErr = common.WriteDevice(finalCommand);


                // Configure the Power List formed
                // LIST - power_specifier - {power{,power}}
                legitListCount = PowerListDBm.Count;
                finalCommand = ":SOURce:LIST:POWER ";
                {
                    for (int i = 0; i <= legitListCount - 1; i++)
                    {
                        // Power entries carry DBM. For example, -10 and 0 give ":SOURce:LIST:POWER
                        // -10DBM,0DBM".
                        tmpUnits = "DBM";
                        tmpPw = PowerListDBm[i];
                        finalCommand = finalCommand + tmpPw.ToString(CultureInfo.InvariantCulture) + tmpUnits;
                        if (i < (legitListCount - 1))
                        {
                            finalCommand = finalCommand + ",";
                        }
                    }
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set power list for List Sweep mode"));
                pwErr = common.WriteDevice(finalCommand);


                // Configure the Dwellime List formed
                // LIST - dwell time_specifier - {dwell_time{,dwell_time}}
                finalCommand = "";
                tmpUnits = "S";
                // Dwell entries carry S. For example, 0.001 and 0.002 give ":SOURce:LIST:DWELL
                // 0.001S,0.002S".
                legitListCount = DwellTimeListSec.Count;
                finalCommand = ":SOURce:LIST:DWELL ";
                {
                    for (int i = 0; i <= legitListCount - 1; i++)
                    {
                        tmpDwell = DwellTimeListSec[i];
                        finalCommand = finalCommand + tmpDwell.ToString(CultureInfo.InvariantCulture) + tmpUnits;
                        if (i < (legitListCount - 1))
                        {
                            finalCommand = finalCommand + ",";
                        }
                    }
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set dwell time list for List Sweep mode"));
                dwellErr = common.WriteDevice(finalCommand);


                // Configure whether sweep should be continuous or single at the end of each sweep
                string CONTMode = "ON";

                // As in the step sweep, an unrecognised repeat value falls back to continuous
                // ("ON").
                switch (SweepRepeat)
                {
                    case EsgRfSrcSweepRepeat.SINGLE:
                        {
                            CONTMode = "OFF";
                            break;
                        }
                    case EsgRfSrcSweepRepeat.CONTINUOUS:
                        {
                            CONTMode = "ON";
                            break;
                        }
                    default:
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                sweepRep = common.WriteDevice(":INITiate:CONTinuous " + CONTMode);

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable Frequency List Mode"));
                common.WriteDevice(":SOURce:FREQuency:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable Power List Mode"));
                common.WriteDevice(":SOURce:POWer:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Send Trigger to start List sweep"));
                // The point trigger source is set to IMM here, but no *TRG is sent by this method.
                common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable RF MOdulation"));
                common.WriteDevice(":OUTPut:MODulation:STATe ON");

                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Enable RF"));
                common.WriteDevice(":OUTPut:STATe ON");


                // Pack all the errors of the functions into an integer to return
                if (freqErr != 0) freqErr1 = 1; else freqErr1 = 0;
                if (pwErr != 0) pwErr1 = 1; else pwErr1 = 0;
                if (dwellErr != 0) dwellErr1 = 1; else dwellErr1 = 0;
                if (sweepRep != 0) sweepRep1 = 1; else sweepRep1 = 0;


                // Bit 0 is the frequency list, bit 1 the power list, bit 2 the dwell list and bit
                // 3 the repeat mode. For example, if the power list and repeat writes fail, the
                // result is 2 + 8 = 10. The mode, trigger and output writes are not part of this
                // value.
                retVal = sweepRep1 * (int)System.Math.Pow(2, 3) + dwellErr1 * (int)System.Math.Pow(2, 2) + pwErr1 * (int)System.Math.Pow(2, 1) + freqErr1 * (int)System.Math.Pow(2, 0);
                return retVal;
            }


            public override Errors ConfigurePointTriggerFreeRun()
            {
                Errors iError = 0;
                common.LogDebugInfo(LogVerbosityEnum.HIGH, common.createLogMessage("Configuring Point Trigger mode for FreeRun"));
                // Same command as the step sweep version of this method. Nonzero means the command
                // failed.
                iError = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");
                return iError;
            }

        }


    }
}
