/*
 * Builds SCPI-style command strings for an RF signal source and sends them through a shared common
 * library's WriteDevice and ReadDevice calls. Two nested classes do this: one configures a step
 * sweep and its point and sweep trigger sources, the other configures and queries a list sweep.
 * Numbers are always formatted with the invariant culture, so decimals use a period whatever the
 * host locale. Configure methods that send one command return that command's Errors value, while
 * those that send several return an int whose bits each flag one failed write, with 0 meaning
 * every tracked write succeeded. Queries map the instrument's text replies onto enum values and
 * fall back to a cast of -1 when a reply matches none of the known forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MfgUtils = Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class PSGRfSource : StandAloneVisaInstrumentBase, Agilent.Etms.Drivers.Interfaces.IPSGRfSource
    {
        #region HOST CLASSES

        #region Step Sweep 
        public partial class PsgRfSrcStepSweep_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcStepSweep
        {

            internal int totalBits = 15;
            /// <summary>
            /// Writes, in this fixed order, the start and stop frequency (MHz), start and stop
            /// power (dBm), repeat mode, point count, dwell time and sweep direction. It then
            /// switches frequency and power to list mode, turns modulation and RF output on, and
            /// fires the sweep. Each of the eight setting writes is kept separately so the return
            /// value can show which ones failed, and no write is skipped when an earlier one fails.
            /// </summary>
            public override int ConfigureStepSweep(double StartFreqMHz, double EndFreqMHz, double StartPowerDBm, double EndPowerDBm, Interfaces.PsgRfSrcSweepRepeat SweepRepeat, int NumPoints, double DwellTimeSec, Interfaces.PsgRfSrcSweepDirection SweepDirection)
            {

                // These eight results map one-to-one onto bits 0 to 7 of the return code, in the
                // order they are declared here.
                Agilent.Etms.Drivers.Interfaces.Errors errStartFreq, errEndFreq, errStartPower, errEndPower, errSweepRepeat, errNumPts, errDwellTime, errSweepDir;
                errStartFreq = errEndFreq = errStartPower = errEndPower = errSweepRepeat = errNumPts = errDwellTime = errSweepDir = Interfaces.Errors.NoError;

                // Set the Starting frequency
                double dblStartFreq = StartFreqMHz;
                // strUnit is reassigned before each numeric write so every command carries its own
                // unit suffix.
                string strUnit = "MHZ";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Starting Frequency Point"));
                // Value and unit are joined with no space, so a start of 1500.5 sends
                // ":SOURce:FREQuency:STARt 1500.5MHZ".
                errStartFreq = this.common.WriteDevice(":SOURce:FREQuency:STARt " + dblStartFreq.ToString(CultureInfo.InvariantCulture) + strUnit);

                // Set the Ending frequency
                double dblEndFreq = EndFreqMHz;
                strUnit = "MHZ";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Ending Frequency Point"));
                // Stop frequency uses the same MHZ suffix; nothing compares it with the start
                // value here, so whatever pair the caller passes is sent as given.
                errEndFreq = this.common.WriteDevice(":SOURce:FREQuency:STOP " + dblEndFreq.ToString(CultureInfo.InvariantCulture) + strUnit);

                // Set the Starting Power
                double dblStartPow = StartPowerDBm;
                strUnit = "DBM";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Starting Power Point"));
                // Power uses the DBM suffix; a start of -10 sends ":SOURce:POWer:STARt -10DBM".
                errStartPower = this.common.WriteDevice(":SOURce:POWer:STARt " + dblStartPow.ToString(CultureInfo.InvariantCulture) + strUnit);

                // Set the Ending Power
                double dblEndPow = EndPowerDBm;
                strUnit = "DBM";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Ending Power Point"));
                errEndPower = this.common.WriteDevice(":SOURce:POWer:STOP " + dblEndPow.ToString(CultureInfo.InvariantCulture) + strUnit);

                // Set whether the Frequency and Power sweep should be Single or Continuous

                string strSweepRepeat = "ON";

                // Only Single maps to OFF; Continuous and any other enum value keep the default
                // ON, leaving continuous initiation enabled.
                if (SweepRepeat == Interfaces.PsgRfSrcSweepRepeat.Single)
                    strSweepRepeat = "OFF";

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                errSweepRepeat = this.common.WriteDevice(":INITiate:CONTinuous:ALL " + strSweepRepeat);

                // Set number of points in Step Sweep
                double dblNumPts = NumPoints;
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set number of points in Step Sweep"));
                // NumPoints is widened to double only so the same invariant formatting applies; an
                // int such as 201 still prints as "201" with no decimal point.
                errNumPts = this.common.WriteDevice(":SOURce:SWEep:POINts " + dblNumPts.ToString(CultureInfo.InvariantCulture));

                // Set Dwell Time (in Sec)
                double dblDwellTime = DwellTimeSec;
                strUnit = "s";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Dwell Time"));
                // Dwell is sent in seconds with a lowercase s suffix, so 0.002 becomes
                // ":SOURce:SWEep:DWELl 0.002s"; very small values use the default exponent form,
                // for example 0.00001 prints as 1E-05s.
                errDwellTime = this.common.WriteDevice(":SOURce:SWEep:DWELl " + dblDwellTime.ToString(CultureInfo.InvariantCulture) + strUnit);

                // Set the step sweep direction
                strSweepRepeat = "UP";

                // The local that held the repeat text is reused for the direction word: Down gives
                // DOWN, while Up and any other value give UP.
                if (SweepDirection == Interfaces.PsgRfSrcSweepDirection.Down)
                    strSweepRepeat = "DOWN";

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set direction of sweep in Step sweep mode"));
                errSweepDir = this.common.WriteDevice(":LIST:DIR " + strSweepRepeat);

                // Enable Step Mode
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable Frequency Step Mode"));
                // Frequency and power are both put in LIST mode before the output is enabled. The
                // results of these four writes are not stored, so they never change the returned
                // code.
                this.common.WriteDevice(":SOURce:FREQuency:MODE LIST");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable Power Step Mode"));
                this.common.WriteDevice(":SOURCE:POWer:MODE LIST");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable RF MOdulation"));
                this.common.WriteDevice(":OUTPut:MODulation ON");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable RF"));
                this.common.WriteDevice(":OUTPut:STATe ON");

                // Begin Step sweep using the "IMM" trigger
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Send Trigger to start Step sweep"));
                // The trigger source is switched to immediate and *TRG is sent last, after all
                // sweep settings and RF output are on, so the sweep starts with the final
                // configuration; like the writes above, their results are not tracked.
                this.common.WriteDevice(":LIST:TRIG:SOUR IMM");

                this.common.WriteDevice("*TRG");

                // Each failed setting sets one bit: bit 0 start frequency, 1 stop frequency, 2
                // start power, 3 stop power, 4 repeat, 5 point count, 6 dwell, 7 direction.
                int intRetCode = 0;
                int bit0 = 0, bit1 = 0, bit2 = 0, bit3 = 0, bit4 = 0, bit5 = 0, bit6 = 0, bit7 = 0;

                if (errStartFreq != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errEndFreq != Interfaces.Errors.NoError)
                    bit1 = 1;

                if (errStartPower != Interfaces.Errors.NoError)
                    bit2 = 1;

                if (errEndPower != Interfaces.Errors.NoError)
                    bit3 = 1;

                if (errSweepRepeat != Interfaces.Errors.NoError)
                    bit4 = 1;

                if (errNumPts != Interfaces.Errors.NoError)
                    bit5 = 1;

                if (errDwellTime != Interfaces.Errors.NoError)
                    bit6 = 1;

                if (errSweepDir != Interfaces.Errors.NoError)
                    bit7 = 1;

                // Sums the weighted bits, so the result ranges from 0 to 255. For example, a
                // failed stop frequency (2) plus a failed dwell time (64) returns 66. Math.Pow
                // returns double, so each term is cast back to int; these powers of two are exact,
                // so nothing is lost in the cast.
                intRetCode = (int)(bit7 * Math.Pow(2, 7)) + (int)(bit6 * Math.Pow(2, 6)) + (int)(bit5 * Math.Pow(2, 5)) + (int)(bit4 * Math.Pow(2, 4)) + (int)(bit3 * Math.Pow(2, 3)) + (int)(bit2 * Math.Pow(2, 2)) + (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;

            }

            #region PsgRfSrcStepSweep Members

            /// <summary>
            /// Sends the list trigger source command with IMM and returns that single write's
            /// Errors value unchanged.
            /// </summary>
            public override Interfaces.Errors ConfigurePointTriggerFreeRun()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for FreeRun"));

                err = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");

                return err;
            }

            /// <summary>
            /// Sets the sweep trigger through :TRIGger:SEQuence:SOURce rather than the list trigger
            /// path used by the point methods, and returns the write's result.
            /// </summary>
            public override Interfaces.Errors ConfigureSweepTriggerFreeRun()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));

                err = this.common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");

                return err;
            }

            /// <summary>
            /// Same as the free-run point method but selects BUS, so the list trigger source
            /// becomes a bus trigger such as *TRG.
            /// </summary>
            public override Interfaces.Errors ConfigurePointTriggerBus()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));

                err = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");

                return err;
            }

            /// <summary>
            /// Sweep-path counterpart of the bus setting, sending BUS to :TRIGger:SEQuence:SOURce.
            /// </summary>
            public override Interfaces.Errors ConfigureSweepTriggerBus()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));

                err = this.common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");

                return err;

            }

            /// <summary>
            /// Selects EXT as list trigger source, then writes the edge polarity to
            /// :TRIGger:SEQuence:SLOPe. Returns a two-bit code: bit 0 for the source write and bit
            /// 1 for the slope write, so 0 means both succeeded and 3 means both failed.
            /// </summary>
            public override int ConfigurePointTriggerExt(Interfaces.PsgRfSrcTriggerInPolarity TrigInPolarity)
            {
                Interfaces.Errors errPointTrigSrc, errPointTrigPolarity;
                errPointTrigSrc = errPointTrigPolarity = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));

                errPointTrigSrc = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");

                // Falling is the only value that selects NEGative; Rising and any unlisted enum
                // value share the default branch and select POSitive.
                switch (TrigInPolarity)
                {
                    case Interfaces.PsgRfSrcTriggerInPolarity.Falling:

                        this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configure External trigger polarity for falling edge"));

                        errPointTrigPolarity = this.common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");

                        break;

                    case Interfaces.PsgRfSrcTriggerInPolarity.Rising:
                    default:

                        this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configure External trigger polarity for rising edge"));

                        errPointTrigPolarity = this.common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");

                        break;

                }

                int intRetCode = 0;
                int bit0 = 0, bit1 = 0;

                if (errPointTrigSrc != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errPointTrigPolarity != Interfaces.Errors.NoError)
                    bit1 = 1;

                // Example: if only the slope write fails, bit1 is 1 and bit0 is 0, giving 2.
                intRetCode = (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;

            }

            /// <summary>
            /// Mirrors the external point method on the sweep trigger path. Both methods send the
            /// same :TRIGger:SEQuence:SLOPe command, so calling one after the other leaves the
            /// polarity from the later call.
            /// </summary>
            public override int ConfigureSweepTriggerExt(Interfaces.PsgRfSrcTriggerInPolarity TrigInPolarity)
            {

                Interfaces.Errors errSweepTrigSrc, errSweepTrigPolarity;
                errSweepTrigSrc = errSweepTrigPolarity = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));

                errSweepTrigSrc = this.common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");

                switch (TrigInPolarity)
                {
                    case Interfaces.PsgRfSrcTriggerInPolarity.Falling:

                        this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configure External trigger polarity for falling edge"));

                        errSweepTrigPolarity = this.common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");

                        break;

                    case Interfaces.PsgRfSrcTriggerInPolarity.Rising:
                    default:

                        this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configure External trigger polarity for rising edge"));

                        errSweepTrigPolarity = this.common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");

                        break;

                }

                int intRetCode = 0;
                int bit0 = 0, bit1 = 0;

                if (errSweepTrigSrc != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errSweepTrigPolarity != Interfaces.Errors.NoError)
                    bit1 = 1;

                // Bit 0 is the source write and bit 1 the slope write, as in the point version; a
                // failed source write alone returns 1.
                intRetCode = (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;

            }


            /// <summary>
            /// Selects KEY, the front-panel trigger key, as the list trigger source and returns
            /// that write's result.
            /// </summary>
            public override Interfaces.Errors ConfigurePointTriggerKey()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));

                err = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");

                return err;


            }

            /// <summary>
            /// Sweep-path counterpart that sends KEY to :TRIGger:SEQuence:SOURce.
            /// </summary>
            public override Interfaces.Errors ConfigureSweepTriggerKey()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));

                err = this.common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");

                return err;
            }

            /// <summary>
            /// Selects TIM as list trigger source, then sends the timer period in seconds. A period
            /// of 0.01 sends ":TRIG:TIM 0.01s". Bit 0 of the result flags the source write and bit
            /// 1 the period write.
            /// </summary>
            public override int ConfigurePointTriggerTimed(double TriggerTimerPeriod)
            {
                Interfaces.Errors errPointTrigSrc, errPointTrigTimerPeriod;
                errPointTrigSrc = errPointTrigTimerPeriod = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for timed trigger"));

                errPointTrigSrc = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce TIM");

                double dblTrigTimerPeriod = TriggerTimerPeriod;
                string strUnit = "s";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Trigger Time Period"));
                // The period goes to the :TRIG:TIM setting, which the sweep timed method also
                // writes, so both trigger paths get whichever period was sent last.
                errPointTrigTimerPeriod = this.common.WriteDevice(":TRIG:TIM " + dblTrigTimerPeriod.ToString(CultureInfo.InvariantCulture) + strUnit);

                int intRetCode = 0;
                int bit0 = 0, bit1 = 0;

                if (errPointTrigSrc != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errPointTrigTimerPeriod != Interfaces.Errors.NoError)
                    bit1 = 1;

                intRetCode = (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;
            }

            /// <summary>
            /// Sweep-path timed trigger. It sends TIM to :TRIG:SOUR, the short SCPI form of the
            /// :TRIGger:SEQuence:SOURce path used by the other sweep methods, then writes the
            /// period in seconds to :TRIG:TIM.
            /// </summary>
            public override int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec)
            {
                Interfaces.Errors errSweepTrigSrc, errSweepTrigTimerPeriod;
                errSweepTrigSrc = errSweepTrigTimerPeriod = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));

                errSweepTrigSrc = this.common.WriteDevice(":TRIG:SOUR TIM");

                double dblTrigTimerPeriod = TriggerTimerPeriodSec;
                string strUnit = "s";
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set Trigger Time Period"));
                errSweepTrigTimerPeriod = this.common.WriteDevice(":TRIG:TIM " + dblTrigTimerPeriod.ToString(CultureInfo.InvariantCulture) + strUnit);

                int intRetCode = 0;
                int bit0 = 0, bit1 = 0;

                if (errSweepTrigSrc != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errSweepTrigTimerPeriod != Interfaces.Errors.NoError)
                    bit1 = 1;

                // Same two-bit layout as the point timed method; for example, only a failed period
                // write returns 2.
                intRetCode = (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;

            }

            #endregion
        }
        #endregion Step Sweep

        #region List Sweep
        public partial class PsgRfSrcListSweep_xx : Agilent.Etms.Drivers.Interfaces.PsgRfSrcListSweep
        {
            
            /// <summary>
            /// Host instrument handed in by Initialize; null until then.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IPSGRfSource BaseClass = null;
            /// <summary>
            /// Command library every member uses to log and to talk to the instrument. It is unset
            /// until Initialize runs, so any member called earlier fails with a
            /// NullReferenceException.
            /// </summary>
            Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            /// <summary>
            /// Direct I/O handle stored by Initialize; null until then.
            /// </summary>
            internal Agilent.Etms.Drivers.Interfaces.IDirectIO DIO = null;
            
            
            /// <summary>
            /// Stores the three collaborators. Call it once before any other member, since each of
            /// them goes through common; passing null for commonLib leaves the object unusable in
            /// the same way.
            /// </summary>
            public void Initialize(Agilent.Etms.Drivers.Interfaces.IPSGRfSource Hoster, Agilent.Etms.Drivers.Interfaces.IDirectIO IO, Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx commonLib)
            {
                this.BaseClass = Hoster;
                this.DIO = IO;
                this.common = commonLib;
            }
                      
            /// <summary>
            /// Queries the point counts of the frequency, power, waveform and dwell lists one after
            /// another. It returns the shared count only when all four agree, otherwise -1; for
            /// example, replies of 10, 10, 10 and 5 give -1.
            /// </summary>
            public override int GetNumListSweepPoints
            {
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strData = "";
                    int intFreqPoints = 0, intPowerPoints = 0, intWavePoints = 0, intDwellTime = 0;

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for number of frequency points defined in List Sweep mode"));

                    // strData is passed by ref and reused for every query, so each parse below
                    // reads the reply of the query just before it.
                    err = this.common.ReadDevice(":SOURce:LIST:FREQuency:POINts?", ref strData);

                    // Convert.ToInt32 throws FormatException for a reply that is not a plain
                    // integer and returns 0 for a null string.
                    intFreqPoints = Convert.ToInt32(strData);

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for number of power points defined in List Sweep mode"));

                    err = this.common.ReadDevice(":SOURce:LIST:POWer:POINts?", ref strData);

                    intPowerPoints = Convert.ToInt32(strData);

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for number of waveform points defined in List Sweep mode"));

                    err = this.common.ReadDevice(":LIST:WAV:POIN?", ref strData);

                    intWavePoints = Convert.ToInt32(strData);

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for number of dwell time points defined in List Sweep mode"));

                    err = this.common.ReadDevice(":LIST:DWEL:POIN?", ref strData);

                    intDwellTime = Convert.ToInt32(strData);

                    // The frequency count is compared with each of the other three, so all four
                    // must match. Four lists of length 0 return 0, not -1.
                    if (intFreqPoints == intPowerPoints && intFreqPoints == intWavePoints && intFreqPoints == intDwellTime)
                        return intFreqPoints;
                    else
                        return -1;
                }
            }

            /// <summary>
            /// Reads the list trigger source and maps the exact reply text to an enum value.
            /// </summary>
            public override Interfaces.PsgRfSrcTriggerSource GetPointTriggerSource
            {
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strData = "";
                    
                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for type of Point Trigger source"));

                    err = this.common.ReadDevice(":SOURce:LIST:TRIGger:SOURce?", ref strData);

                    // Matching is exact and case-sensitive. A reply with trailing whitespace would
                    // not match, nor would any other source name such as the TIM sent by the timed
                    // methods; both fall through to the sentinel.
                    switch (strData)
                    {
                        case "IMM":
                            return Interfaces.PsgRfSrcTriggerSource.Immediate;
                        case "KEY":
                            return Interfaces.PsgRfSrcTriggerSource.FrontPanel;
                        case "BUS":
                            return Interfaces.PsgRfSrcTriggerSource.Bus;
                        case "EXT":
                            return Interfaces.PsgRfSrcTriggerSource.External;
                    }

                    // Sentinel for unrecognised replies: -1 cast to the enum, which callers can
                    // compare against (PsgRfSrcTriggerSource)(-1).
                    return (Interfaces.PsgRfSrcTriggerSource)(-1);
                }
            }

            /// <summary>
            /// Same mapping as GetPointTriggerSource, applied to the reply of the sweep trigger
            /// source query.
            /// </summary>
            public override Interfaces.PsgRfSrcTriggerSource GetSweepTriggerSource
            {
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strData = "";

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query for type of Sweep Trigger source"));

                    err = this.common.ReadDevice(":TRIGger:SEQuence:SOURce?", ref strData);

                    switch (strData)
                    {
                        case "IMM":
                            return Interfaces.PsgRfSrcTriggerSource.Immediate;
                        case "KEY":
                            return Interfaces.PsgRfSrcTriggerSource.FrontPanel;
                        case "BUS":
                            return Interfaces.PsgRfSrcTriggerSource.Bus;
                        case "EXT":
                            return Interfaces.PsgRfSrcTriggerSource.External;
                    }

                    return (Interfaces.PsgRfSrcTriggerSource)(-1);

                }
            }

            /// <summary>
            /// Get reads the list type and uses substring tests, checking LIST before STEP; a reply
            /// containing neither yields the enum cast of -1. Set sends LIST only for List and STEP
            /// for every other value.
            /// </summary>
            public override Interfaces.PsgRfSrcSweepType SelectSweepType
            {
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strData = "STEP";
                    
                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query status of Sweep Type mode (List/Step)"));

                    err = this.common.ReadDevice(":SOURce:LIST:TYPE?", ref strData);
 
                    if (strData.Contains("LIST"))
                    {
                        return Interfaces.PsgRfSrcSweepType.List;
                        
                    }
                    else if (strData.Contains("STEP"))
                    {
                        return Interfaces.PsgRfSrcSweepType.Step;
                    }
                    else
                    {
                        return (Interfaces.PsgRfSrcSweepType)(-1);
                    }
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strSweepType = "STEP";

                    if (value == Interfaces.PsgRfSrcSweepType.List)
                        strSweepType = "LIST";

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set state of Sweep Type to Step/List mode"));

                    err = this.common.WriteDevice(":SOURce:LIST:TYPE " + strSweepType);
                }
            }

            /// <summary>
            /// Reads and writes the same :INITiate:CONTinuous:ALL state that ConfigureStepSweep
            /// sets, mapping a 0 reply to Single and a 1 reply to Continuous.
            /// </summary>
            public override Interfaces.PsgRfSrcSweepRepeat ListSweepRepeat
            {
                get
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strData = "";
                    
                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Query status of Sweep Repeat mode (Single/Continuous)"));

                    err = this.common.ReadDevice(":INITiate:CONTinuous:ALL?", ref strData);

                    // The 0 test runs first, so a reply such as "10" that contains both digits
                    // counts as Single rather than Continuous.
                    if (strData.Contains("0"))
                    {
                        strData = "SINGLE";
                        return Interfaces.PsgRfSrcSweepRepeat.Single;
                    }
                    else if (strData.Contains("1"))
                    {
                        strData = "CONTINUOUS";
                        return Interfaces.PsgRfSrcSweepRepeat.Continuous;
                    }
                    else
                    {
                        return  (Interfaces.PsgRfSrcSweepRepeat) (-1);
                    }
                }
                set
                {
                    Agilent.Etms.Drivers.Interfaces.Errors err = Interfaces.Errors.NoError;
                    string strSweepRepeat = "ON";

                    // Single sends OFF; Continuous and any other value send ON.
                    if (value == Interfaces.PsgRfSrcSweepRepeat.Single)
                        strSweepRepeat = "OFF";

                    this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));

                    err = this.common.WriteDevice(":INITiate:CONTinuous:ALL " + strSweepRepeat);

                }
            }
            #region PsgRfSrcListSweep Implementation

            /// <summary>
            /// Checks the three list lengths, then sends the frequency, power and dwell lists as
            /// comma-separated commands and sets the repeat mode. It then switches frequency and
            /// power to list mode, selects immediate list triggering and turns modulation and RF
            /// output on. Returns -1 before any write if the lengths differ; otherwise a four-bit
            /// code from 0 to 15.
            /// </summary>
            public override int ConfigureListSweep(System.Collections.Generic.List<double> FreqListMHz, System.Collections.Generic.List<double> PowerListDBm, System.Collections.Generic.List<double> DwellTimeListSec, Interfaces.PsgRfSrcSweepRepeat SweepRepeat)
            {

                Agilent.Etms.Drivers.Interfaces.Errors errFreqList, errPowerList, errDwellTimeList, errSweepRepeat;
                errFreqList = errPowerList = errDwellTimeList = errSweepRepeat = Interfaces.Errors.NoError;
                int intRetCode = 0;
                int intCount = 0;

                // The length of all 3 List must be identical 
                int intLenFreqList = FreqListMHz.Count;
                int intLenPowerList = PowerListDBm.Count;
                int intLenTimeList = DwellTimeListSec.Count;

                // The length check runs before any write, so mismatched input leaves the
                // instrument untouched; a null list throws NullReferenceException at the Count
                // reads above.
                if (intLenFreqList != intLenPowerList || intLenFreqList != intLenTimeList)
                {
                    return -1;
                }

                // 1st Set the frequency List

                double dblFreq = 0;
                double dblPower = 0;
                double dblDwellTime = 0;

                string strUnit = "MHZ";
                string strSendFreqList = "";

                intCount = FreqListMHz.Count;

                strSendFreqList = ":SOURce:LIST:FREQuency ";

                // Appends each value with its unit and puts a comma after every element except the
                // last. Values 100 and 200.5 give ":SOURce:LIST:FREQuency 100MHZ,200.5MHZ". Three
                // empty lists pass the check and send each command prefix with no values.
                for (int i = 0; i <= intCount - 1; i++)
                {
                    dblFreq = FreqListMHz[i];
                    strSendFreqList = strSendFreqList + dblFreq.ToString(CultureInfo.InvariantCulture) + strUnit;
                    if (i < intCount - 1)
                    {
                        strSendFreqList += ",";
                    }

                }

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set frequency list for List Sweep mode"));
                errFreqList = this.common.WriteDevice(strSendFreqList);

                //Set the power list

                intCount = PowerListDBm.Count;

                // The same string variable is reset to the power prefix and rebuilt; values get a
                // DBM suffix, so -5 and 0 give "-5DBM,0DBM".
                strSendFreqList = ":SOURce:LIST:POWER ";

                for (int i = 0; i <= intCount - 1; i++)
                {
                    strUnit = "DBM";
                    dblPower = PowerListDBm[i];
                    strSendFreqList = strSendFreqList + dblPower.ToString(CultureInfo.InvariantCulture) + strUnit;
                    if (i < intCount - 1)
                    {
                        strSendFreqList += ",";
                    }
                }

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set power list for List Sweep mode"));
                errPowerList = this.common.WriteDevice(strSendFreqList);

                // Set the Dwell Time List

                strSendFreqList = "";
                intCount = DwellTimeListSec.Count;
                // Dwell values use an uppercase S suffix here, so 0.5 becomes "0.5S", while the
                // step sweep sends a lowercase s.
                strUnit = "S";
                strSendFreqList = ":SOURce:LIST:DWELL ";

                for (int i = 0; i <= intCount - 1; i++)
                {
                    dblDwellTime = DwellTimeListSec[i];
                    strSendFreqList = strSendFreqList + dblDwellTime.ToString(CultureInfo.InvariantCulture) + strUnit;
                    if (i < intCount - 1)
                    {
                        strSendFreqList += ",";
                    }

                }

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set dwell time list for List Sweep mode"));
                errDwellTimeList = this.common.WriteDevice(strSendFreqList);

                //Begin the List sweep

                string strSweepRepeat = "ON";

                if (SweepRepeat == Interfaces.PsgRfSrcSweepRepeat.Single)
                    strSweepRepeat = "OFF";

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Set state of Sweep Repeat to Single/Continuous sweep"));
                // Repeat goes to :INITiate:CONTinuous without the ALL node that ConfigureStepSweep
                // and ListSweepRepeat use. Single gives OFF and anything else ON.
                errSweepRepeat = this.common.WriteDevice(":INITiate:CONTinuous " + strSweepRepeat);

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable Frequency List Mode"));
                // The mode, trigger-source and output writes from here on are not stored, so they
                // never change the returned code.
                this.common.WriteDevice(":SOURce:FREQuency:MODE LIST");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable Power List Mode"));
                this.common.WriteDevice(":SOURce:POWer:MODE LIST");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Send Trigger to start List sweep"));
                this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable RF MOdulation"));
                this.common.WriteDevice(":OUTPut:MODulation:STATe ON");
                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Enable RF"));
                this.common.WriteDevice(":OUTPut:STATe ON");


                int bit0 = 0, bit1 = 0, bit2 = 0, bit3 = 0;
                //Bit 0 - Frequency, Bit 1 - Power, Bit 2 - Time, Bit 3 - Repeat


                if (errFreqList != Interfaces.Errors.NoError)
                    bit0 = 1;

                if (errPowerList != Interfaces.Errors.NoError)
                    bit1 = 1;

                if (errDwellTimeList != Interfaces.Errors.NoError)
                    bit2 = 1;

                if (errSweepRepeat != Interfaces.Errors.NoError)
                    bit3 = 1;

                // Weights are 1, 2, 4 and 8, so a failed power list plus a failed repeat write
                // returns 2 + 8 = 10. These codes are never negative, so they stay apart from the
                // -1 of the length check.
                intRetCode = (int)(bit3 * Math.Pow(2, 3)) + (int)(bit2 * Math.Pow(2, 2)) + (int)(bit1 * Math.Pow(2, 1)) + (int)(bit0 * Math.Pow(2, 0));

                return intRetCode;

            }

            /// <summary>
            /// Same command and return as the step-sweep free-run point method: sends IMM as the
            /// list trigger source and returns that write's result.
            /// </summary>
            public override Interfaces.Errors ConfigurePointTriggerFreeRun()
            {
                Interfaces.Errors err = Interfaces.Errors.NoError;

                this.common.LogDebugInfo(MfgUtils.LogVerbosityEnum.Informational, this.common.createLogMessage("Configuring Point Trigger mode for FreeRun"));

                err = this.common.WriteDevice(":SOURce:LIST:TRIGger:SOURce IMM");

                return err;
            }


            #endregion
        }
        #endregion List Sweep
        #endregion HOST CLASSES

    }
}
