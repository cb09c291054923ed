/*
 * Sets up list sweeps and step sweeps on an RF signal source and reads their state back, by
 * sending SCPI text commands through a shared command helper and parsing its replies. The
 * list-sweep class receives that helper through Initialize, which must run before any of its other
 * members. Its getters query one setting each and map the reply text onto an enum value, giving -1
 * cast to the enum when the reply matches no known case. The multi-command configure methods write
 * a fixed sequence of commands and return an integer whose bits mark which tracked writes failed.
 * Bit 0 is the first tracked write, and 0 means none of those writes failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class MXGRfSource : StandAloneVisaInstrumentBase, IMXGRfSource
    {
        public partial class MxgRfSrcListSweep_xx : MxgRfSrcListSweep
        {
            internal IMXGRfSource BaseClass;
            /// <summary>
            /// Every query and write in the list-sweep class goes through this helper. It stays
            /// null until Initialize assigns it, so using any other member of the class first
            /// throws a NullReferenceException.
            /// </summary>
            private CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Stores the owning instrument, the direct I/O channel and the command helper given by
            /// the caller. Nothing here is checked or contacted on the device, so passing null only
            /// fails later, at the first member that uses the null reference.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }
            /// <summary>
            /// Reads the point counts of the frequency, power, waveform and dwell lists, one query
            /// each and in that order. It returns the shared count only when all four agree, so a
            /// list sweep is reported usable only if every list has the same length.
            /// </summary>
            public override int GetNumListSweepPoints
            {
                get
                {
                    Errors Err = new Errors();
                    string cmd_response = "";
                    Int32 NumFreqPts = 0, NumPwrPts = 0, NumWavePts = 0, NumDwellPts = 0;

                    //query for number of points in frequency list
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for number of frequency points defined in List Sweep mode"));
                    Err = common.ReadDevice(":SOURce:LIST:FREQuency:POINts?", ref cmd_response);

                    // Convert.ToInt32 throws a FormatException if the reply is not a plain
                    // integer, and the exception leaves the getter before the remaining queries
                    // are sent.
                    NumFreqPts = Convert.ToInt32(cmd_response);
                    //query for number of points in power list
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for number of power points defined in List Sweep mode"));
                    Err = common.ReadDevice(":SOURce:LIST:POWer:POINts?", ref cmd_response);
                    NumPwrPts = Convert.ToInt32(cmd_response);
                    //query for number of points in modulation list
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for number of waveform points defined in List Sweep mode"));
                    Err = common.ReadDevice(":LIST:WAV:POIN?", ref cmd_response);
                    NumWavePts = Convert.ToInt32(cmd_response);
                    //query for number of points in dwell time list
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for number of dwell time points defined in List Sweep mode"));
                    Err = common.ReadDevice(":LIST:DWEL:POIN?", ref cmd_response);
                    NumDwellPts = Convert.ToInt32(cmd_response);
                    // All four counts are compared against the frequency count. For example,
                    // counts of 5, 5, 5 and 3 return -1, and 5, 5, 5 and 5 return 5.
                    if (NumFreqPts == NumPwrPts && NumFreqPts == NumWavePts && NumFreqPts == NumDwellPts)
                    {
                        return NumFreqPts;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            /// <summary>
            /// Queries the list point trigger source and maps the reply onto MxgRfSrcTriggerSource.
            /// Only four replies are recognized: IMM is free run, KEY is front-panel key, BUS is
            /// bus and EXT is external.
            /// </summary>
            public override MxgRfSrcTriggerSource GetPointTriggerSource
            {
                get
                {
                    Errors Err = new Errors();
                    string cmd_response = "";
                    MxgRfSrcTriggerSource TriggerSource = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for type of Point Trigger source"));
                    Err = common.ReadDevice(":SOURce:LIST:TRIGger:SOURce?", ref cmd_response);

                    // The switch compares whole strings, case-sensitively. A reply with a
                    // different case, any extra characters, or another source name such as TIM
                    // falls through to the default case.
                    switch (cmd_response)
                    {
                        case "IMM":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerFreeRun;
                            break;
                        case "KEY":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerFrontPanelKey;
                            break;
                        case "BUS":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerBus;
                            break;
                        case "EXT":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerExt;
                            break;

                        default:
                            // -1 is not one of the named members, so callers must check for it
                            // explicitly rather than rely on a switch over the named values.
                            TriggerSource = (MxgRfSrcTriggerSource)(-1);
                            break;
                    }
                    return (TriggerSource);
                }
            }
            /// <summary>
            /// Uses the same reply-to-enum mapping as GetPointTriggerSource, but reads the sweep
            /// trigger sequence source. The two sources are separate instrument settings and can
            /// differ.
            /// </summary>
            public override MxgRfSrcTriggerSource GetSweepTriggerSource
            {
                get
                {
                    Errors Err = new Errors();
                    string cmd_response = "";
                    MxgRfSrcTriggerSource TriggerSource = 0;
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query for type of Sweep Trigger source"));
                    //query for the trigger source for each sweep.
                    Err = common.ReadDevice(":TRIGger:SEQuence:SOURce?", ref cmd_response);

                    switch (cmd_response)
                    {
                        case "IMM":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerFreeRun;
                            break;
                        case "KEY":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerFrontPanelKey;
                            break;
                        case "BUS":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerBus;
                            break;
                        case "EXT":
                            TriggerSource = MxgRfSrcTriggerSource.MxgRfSrc_TriggerExt;
                            break;

                        default:
                            TriggerSource = (MxgRfSrcTriggerSource)(-1);
                            break;
                    }

                    return (TriggerSource);
                }
            }

            /// <summary>
            /// The getter reports whether the sweep type is list or stepped. The setter writes the
            /// type with the same LIST and STEP keywords.
            /// </summary>
            public override MxgRfSrcSweepType SelectSweepType
            {
                get
                {
                    Errors Err = new Errors();
                    string cmd_response = "STEP";
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query status of Sweep Type mode (List/Step)"));
                    //query for the the sweep type, stepped or list
                    Err = common.ReadDevice(":SOURce:LIST:TYPE?", ref cmd_response);

                    // Both tests use Contains, not equality, and LIST is tested first, so any
                    // reply that contains LIST is reported as a list sweep. A reply containing
                    // neither keyword gives -1.
                    if (cmd_response.Contains("LIST"))
                    {
                        return MxgRfSrcSweepType.MxgRfSrc_SweepTypeList;
                    }
                    else if (cmd_response.Contains("STEP"))
                    {
                        return MxgRfSrcSweepType.MxgRfSrc_SweepTypeStepped;
                    }
                    else
                    {
                        return (MxgRfSrcSweepType)(-1);
                    }
                }
                // Only MxgRfSrc_SweepTypeList maps to LIST. Every other value, including the
                // stepped member and an out-of-range -1, sends STEP.
                set
                {
                    Errors Err = new Errors();
                    string cmd_str = "STEP";
                    switch (value)
                    {
                        case MxgRfSrcSweepType.MxgRfSrc_SweepTypeList:
                            cmd_str = "LIST";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set state of Sweep Type to Step/List mode"));
                    //Select sweep type, stepped or list
                    Err = common.WriteDevice(":SOURce:LIST:TYPE " + cmd_str);
                }
            }

            /// <summary>
            /// The getter maps the instrument's continuous-initiate flag onto single or continuous
            /// repeat. The setter writes the same flag as OFF for single and ON for continuous.
            /// </summary>
            public override MxgRfSrcSweepRepeat ListSweepRepeat
            {
                get
                {
                    Errors Err = new Errors();
                    string cmd_response = "";
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Query status of Sweep Repeat mode (Single/Continuous)"));
                    //query for single/continuous sweep
                    Err = common.ReadDevice(":INITiate:CONTinuous:ALL?", ref cmd_response);

                    // The reply is searched for the digit rather than compared whole, and "0" is
                    // checked first. A reply containing both digits therefore reads as single, and
                    // one containing neither gives -1.
                    if (cmd_response.Contains("0"))
                    {
                        cmd_response = "SINGLE";
                        return MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatSingle;
                    }
                    else if (cmd_response.Contains("1"))
                    {
                        cmd_response = "CONTINUOUS";
                        return MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatContinuous;
                    }
                    else
                    {
                        return (MxgRfSrcSweepRepeat)(-1);
                    }
                }
                // Only MxgRfSrc_SweepRepeatSingle writes OFF. Any other value, including -1,
                // writes ON and so selects continuous sweeping.
                set
                {
                    Errors Err = new Errors();
                    string cmd_str = "ON";
                    switch (value)
                    {
                        case MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatSingle:
                            cmd_str = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                    //set sweep repeat mode Single/Continuous
                    Err = common.WriteDevice(":INITiate:CONTinuous:ALL " + cmd_str);
                }
            }

            /// <summary>
            /// Loads the three point lists, sets the repeat mode, switches frequency and power into
            /// list mode, selects an immediate point trigger, and then turns on modulation and RF
            /// output. The return value is a bitmask covering only the first four writes.
            /// </summary>
            public override int ConfigureListSweep(List<double> FreqListMHz, List<double> PowerListDBm, List<double> DwellTimeListSec, MxgRfSrcSweepRepeat SweepRepeat)
            {
                Errors Err1 = new Errors(), Err2 = new Errors(), Err3 = new Errors(), Err4 = new Errors();
                Int32 i;
                double pwrVal, freqVal, dwellVal;
                string unit;

                //check if all lists have same number of elements
                Int32 freqlistsize, pwrlistsize, dwelllistsize;
                freqlistsize = FreqListMHz.Count;
                pwrlistsize = PowerListDBm.Count;
                dwelllistsize = DwellTimeListSec.Count;
                // A length mismatch returns -1 before any command is sent, so the instrument is
                // left untouched. The -1 cannot be confused with the bitmask, which ranges from 0
                // to 15. Three empty lists pass this check and send list commands with no values.
                if (freqlistsize != pwrlistsize || freqlistsize != dwelllistsize)
                {
                    return (-1);
                }
                pwrVal = 0;
                freqVal = 0;
                dwellVal = 0;
                unit = "MHZ";

                string val = "";
                Int32 listsize = FreqListMHz.Count;
                val = ":SOURce:LIST:FREQuency ";
                //form list of frequency points
                for (i = 0; i <= listsize - 1; i++)
                {
                    freqVal = FreqListMHz[i];
                    // InvariantCulture always formats the decimal point as a period. A culture
                    // that uses a comma would turn 200.5 into "200,5", and the instrument would
                    // read that as two separate list values.
                    val = val + freqVal.ToString(CultureInfo.InvariantCulture) + unit;
                    if (i < listsize - 1)
                    {
                        val = val + ",";
                    }
                }
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set frequency list for List Sweep mode"));
                //Set the sweep frequency list
                Err1 = common.WriteDevice(val);



                //form list of power points
                listsize = PowerListDBm.Count;
                // The power list reuses the same builder pattern with the DBM unit. For example,
                // -10 and 0 give ":SOURce:LIST:POWER -10DBM,0DBM".
                val = ":SOURce:LIST:POWER ";
                for (i = 0; i <= listsize - 1; i++)
                {
                    unit = "DBM";
                    pwrVal = PowerListDBm[i];
                    val = val + pwrVal.ToString(CultureInfo.InvariantCulture) + unit;
                    if (i < listsize - 1)
                    {
                        val = val + ",";
                    }
                }
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set power list for List Sweep mode"));
                //Set the sweep power list
                Err2 = common.WriteDevice(val);


                //form list of dwell points
                val = "";
                listsize = DwellTimeListSec.Count;
                unit = "S";
                // Dwell times are in seconds with the S unit. For example, 0.001 and 0.5 give
                // ":SOURce:LIST:DWELL 0.001S,0.5S".
                val = ":SOURce:LIST:DWELL ";
                for (i = 0; i <= listsize - 1; i++)
                {
                    dwellVal = DwellTimeListSec[i];
                    val = val + dwellVal.ToString(CultureInfo.InvariantCulture) + unit;
                    if (i < listsize - 1)
                    {
                        val = val + ",";
                    }
                }
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set dwell time list for List Sweep mode"));
                //Set the dwell time list
                Err3 = common.WriteDevice(val);

                // Only MxgRfSrc_SweepRepeatSingle writes OFF. Any other repeat value leaves the
                // sweep continuous.
                string cmd_str = "ON";
                switch (SweepRepeat)
                {
                    case MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatSingle:
                        cmd_str = "OFF";
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                //set sweep repeat mode Single/Continuous
                Err4 = common.WriteDevice(":INITiate:CONTinuous " + cmd_str);
                // The results of the writes from here onward are discarded. A failure to enter
                // list mode, set the trigger or turn on the output does not show up in the
                // returned bitmask.
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable Frequency List Mode"));
                //Enable frequency list mode
                common.WriteDevice(":SOURce:FREQuency:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable Power List Mode"));
                //Enable power list mode
                common.WriteDevice(":SOURce:POWer:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Send Trigger to start List sweep"));
                //set immediate trigger source for list sweep
                common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable RF MOdulation"));
                //turn on RF modulation
                common.WriteDevice(":OUTPut:MODulation:STATe ON");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable RF"));
                //turn on RF
                common.WriteDevice(":OUTPut:STATe ON");

                Int32 valu = 0, bit1 = 0, bit2 = 0, bit3 = 0, bit4 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                if (Err3 != Errors.NoError)
                {
                    bit3 = 1;
                }
                if (Err4 != Errors.NoError)
                {
                    bit4 = 1;
                }
                // Bit 0 is the frequency list, bit 1 the power list, bit 2 the dwell list and bit
                // 3 the repeat mode. For example, failed power and repeat writes give 2 + 8 = 10.
                valu = bit4 * (Int32)Math.Pow(2, 3) + bit3 * (Int32)Math.Pow(2, 2) + bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }

            /// <summary>
            /// Sends a single command and returns its Errors value directly, with no bitmask.
            /// </summary>
            public override Errors ConfigurePointTriggerFreeRun()
            {
                //Set list or step point trigger to free run
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for FreeRun"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");
                return Err1;
            }
        }
        public partial class MxgRfSrcStepSweep_xx : MxgRfSrcStepSweep
        {
            internal int totalBits = 15;
            /// <summary>
            /// Writes the start and stop frequency, the start and stop power, the repeat mode, the
            /// point count, the dwell time and the direction, eight tracked writes in that order.
            /// It then switches frequency and power modes, turns on modulation and RF output, and
            /// fires an immediate trigger.
            /// </summary>
            public override int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm, double EndPowerDBm, MxgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec, MxgRfSrcSweepDirection SweepDirection)
            {
                Errors Err1 = new Errors(), Err2 = new Errors(), Err3 = new Errors(), Err4 = new Errors(), Err5 = new Errors(), Err6 = new Errors(), Err7 = new Errors(), Err8 = new Errors();
                // NumPoints is held as a double, so it is formatted through double.ToString. A
                // whole count such as 201 still prints as "201", with no decimal part.
                double val1 = StartFreqMHz, val2 = EndFreqMHz, val3 = StartPowerDBm, val4 = EndPowerDBm, val5 = NumPoints, val6 = DwellTimeSec;
                string unit = "MHZ";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Starting Frequency Point"));
                // The frequencies take the MHZ unit and are formatted with InvariantCulture. For
                // example, 1000.5 becomes ":SOURce:FREQuency:STARt 1000.5MHZ".
                Err1 = common.WriteDevice(":SOURce:FREQuency:STARt " + val1.ToString(CultureInfo.InvariantCulture) + unit);
                unit = "MHZ";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Ending Frequency Point"));
                Err2 = common.WriteDevice(":SOURce:FREQuency:STOP " + val2.ToString(CultureInfo.InvariantCulture) + unit);
                unit = "DBM";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Starting Power Point"));
                Err3 = common.WriteDevice(":SOURce:POWer:STARt " + val3.ToString(CultureInfo.InvariantCulture) + unit);
                unit = "DBM";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Ending Power Point"));
                Err4 = common.WriteDevice(":SOURce:POWer:STOP " + val4.ToString(CultureInfo.InvariantCulture) + unit);
                // Single repeat writes OFF to the continuous-initiate flag. Any other value writes
                // ON.
                string cmd_str = "ON";
                switch (SweepRepeat)
                {
                    case MxgRfSrcSweepRepeat.MxgRfSrc_SweepRepeatSingle:
                        cmd_str = "OFF";
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                //set sweep repeat mode Single/Continuous
                Err5 = common.WriteDevice(":INITiate:CONTinuous:ALL " + cmd_str);
                val5 = NumPoints;

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set number of points in Step Sweep"));
                //Set the number of Steps
                Err6 = common.WriteDevice(":SOURce:SWEep:POINts " + val5.ToString(CultureInfo.InvariantCulture));
                val6 = DwellTimeSec;
                // The dwell time is sent in seconds. For example, 0.002 becomes
                // ":SOURce:SWEep:DWELl 0.002s".
                unit = "s";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Dwell Time"));
                //Set the dwell time to be used while sweeping through specified frequencies
                Err7 = common.WriteDevice(":SOURce:SWEep:DWELl " + val6.ToString(CultureInfo.InvariantCulture) + unit);
                // Only MxgRfSrc_SweepDirectionDown sends DOWN. Every other direction value sends
                // UP.
                cmd_str = "UP";
                switch (SweepDirection)
                {
                    case MxgRfSrcSweepDirection.MxgRfSrc_SweepDirectionDown:
                        cmd_str = "DOWN";
                        break;
                }

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set direction of sweep in Step sweep mode"));
                //Specify the sweep direction to start from min and sweep till max frequency or vice versa
                Err8 = common.WriteDevice(":LIST:DIR " + cmd_str);

                // The results of the mode, output and trigger writes are not captured, so the
                // bitmask reflects only the eight setup writes above.
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable Frequency Step Mode"));
                //Enable the point triggered step sweeping mode
                common.WriteDevice(":SOURce:FREQuency:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable Power Step Mode"));
                common.WriteDevice(":SOURCE:POWer:MODE LIST");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable RF MOdulation"));
                common.WriteDevice(":OUTPut:MODulation ON");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Enable RF"));
                common.WriteDevice(":OUTPut:STATe ON");

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Send Trigger to start Step sweep"));
                //Send the instant trigger
                common.WriteDevice(":LIST:TRIG:SOUR IMM");
                common.WriteDevice("*TRG");

                //form a 8-bit number having each bit representing the error of different SCPI commands.
                Int32 valu = 0, bit1 = 0, bit2 = 0, bit3 = 0, bit4 = 0, bit5 = 0, bit6 = 0, bit7 = 0, bit8 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                if (Err3 != Errors.NoError)
                {
                    bit3 = 1;
                }
                if (Err4 != Errors.NoError)
                {
                    bit4 = 1;
                }
                if (Err5 != Errors.NoError)
                {
                    bit5 = 1;
                }
                if (Err6 != Errors.NoError)
                {
                    bit6 = 1;
                }
                if (Err7 != Errors.NoError)
                {
                    bit7 = 1;
                }
                if (Err8 != Errors.NoError)
                {
                    bit8 = 1;
                }

                // Bits 0 to 7 follow Err1 to Err8 in order: start and stop frequency, start and
                // stop power, repeat, points, dwell, then direction. For example, a
                // failed dwell write alone returns 64.
                valu = bit8 * (Int32)Math.Pow(2, 7) + bit7 * (Int32)Math.Pow(2, 6) + bit6 * (Int32)Math.Pow(2, 5) + bit5 * (Int32)Math.Pow(2, 4) +
                    bit4 * (Int32)Math.Pow(2, 3) + bit3 * (Int32)Math.Pow(2, 2) + bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }

            /// <summary>
            /// Sends a single command and returns its Errors value. It writes the same list trigger
            /// source as the list-sweep class's free-run method.
            /// </summary>
            public override Errors ConfigurePointTriggerFreeRun()
            {
                //set immediate triggering
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for FreeRun"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");
                return Err1;
            }

            /// <summary>
            /// Sets the sweep trigger sequence source, which is separate from the point trigger
            /// source set by the point methods.
            /// </summary>
            public override Errors ConfigureSweepTriggerFreeRun()
            {
                //Set step sweep trigger to free run
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));
                Err1 = common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");
                return Err1;
            }

            /// <summary>
            /// Selects bus triggering for points. Each point then waits for a bus trigger instead
            /// of advancing on its own.
            /// </summary>
            public override Errors ConfigurePointTriggerBus()
            {
                //Set list point trigger to BUS
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");
                return Err1;
            }

            /// <summary>
            /// Selects bus triggering at the sweep level, leaving the point trigger source
            /// unchanged.
            /// </summary>
            public override Errors ConfigureSweepTriggerBus()
            {
                //set sweep trigger to BUS
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));
                Err1 = common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");
                return Err1;
            }

            /// <summary>
            /// Sets the point trigger source to external, then writes the trigger slope. It returns
            /// a two-bit mask: bit 0 for the source write and bit 1 for the slope write.
            /// </summary>
            public override int ConfigurePointTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity)
            {
                //set ext point triggering
                Errors Err1 = new Errors(), Err2 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");
                // Only the negative polarity member selects the falling edge. Any other value,
                // including out-of-range ones, selects the rising edge.
                switch (TrigInPolarity)
                {
                    case MxgRfSrcTriggerInPolarity.MXGRFSRC_TriggerPolarityNegative:
                        common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        // The point and sweep external methods write the same slope command.
                        // Calling one after the other leaves the polarity from the later call.
                        Err2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                        break;
                    default:
                        common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for rising edge"));
                        Err2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                        break;
                }
                Int32 valu = 0, bit1 = 0, bit2 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                // The result ranges from 0 to 3. For example, a failed slope write alone returns
                // 2.
                valu = bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }

            /// <summary>
            /// Works like ConfigurePointTriggerExt, but sets the sweep trigger sequence source to
            /// external. It writes the same shared slope setting and returns a two-bit mask in the
            /// same layout.
            /// </summary>
            public override int ConfigureSweepTriggerExt(MxgRfSrcTriggerInPolarity TrigInPolarity)
            {
                //set ext sweep triggering
                Errors Err1 = new Errors(), Err2 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));
                Err1 = common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");
                switch (TrigInPolarity)
                {
                    case MxgRfSrcTriggerInPolarity.MXGRFSRC_TriggerPolarityNegative:
                        common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        Err2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
                        break;
                    default:
                        common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for rising edge"));
                        Err2 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
                        break;
                }
                Int32 valu = 0, bit1 = 0, bit2 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                valu = bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }

            /// <summary>
            /// Makes each point wait for the front-panel trigger key, and returns that one write's
            /// Errors value.
            /// </summary>
            public override Errors ConfigurePointTriggerKey()
            {
                //Set list point trigger to Front Panel Key mode
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");
                return Err1;
            }

            /// <summary>
            /// Makes each sweep wait for the front-panel trigger key, and returns that one write's
            /// Errors value.
            /// </summary>
            public override Errors ConfigureSweepTriggerKey()
            {
                //Set sweep trigger to Front Panel Key mode
                Errors Err1 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));
                Err1 = common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");
                return Err1;
            }

            /// <summary>
            /// Selects timer-driven point triggering, then writes the timer period. Bit 0 of the
            /// result marks the source write and bit 1 the period write.
            /// </summary>
            public override int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec)
            {
                //set timed point triggering
                Errors Err1 = new Errors(), Err2 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for timed trigger"));
                Err1 = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce TIM");
                double val = TriggerTimerPeriodSec;
                string unit = "s";

                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Trigger Time Period"));
                // The period is sent in seconds, for example 0.01 becomes "0.01s".
                Err2 = common.WriteDevice(":TRIG:TIM " + val.ToString(CultureInfo.InvariantCulture) + unit);
                Int32 valu = 0, bit1 = 0, bit2 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                valu = bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }

            /// <summary>
            /// Selects timer-driven sweep triggering, then writes the same timer-period command
            /// used for point triggering. Whichever timed method runs last sets the shared period.
            /// </summary>
            public override int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec)
            {
                //set timed sweep triggering
                Errors Err1 = new Errors(), Err2 = new Errors();
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));
                Err1 = common.WriteDevice(":TRIG:SOUR TIM");

                double val = TriggerTimerPeriodSec;
                string unit = "s";
                common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Trigger Time Period"));
                Err2 = common.WriteDevice(":TRIG:TIM " + val.ToString(CultureInfo.InvariantCulture) + unit);
                Int32 valu = 0, bit1 = 0, bit2 = 0;
                if (Err1 != Errors.NoError)
                {
                    bit1 = 1;
                }
                if (Err2 != Errors.NoError)
                {
                    bit2 = 1;
                }
                // The result ranges from 0 to 3. For example, a failed source write alone returns
                // 1.
                valu = bit2 * (Int32)Math.Pow(2, 1) + bit1 * (Int32)Math.Pow(2, 0);
                return valu;
            }
        }

    }
}
