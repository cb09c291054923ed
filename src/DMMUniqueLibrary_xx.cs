/*
 * Wraps a multimeter's SCPI command set behind typed methods. Enum arguments become command text,
 * and instrument replies become enums, numbers or strings. Every device exchange goes through the
 * common library stored by Initialize: its WriteDevice and ReadDevice calls return an Errors code,
 * and its LogDebugInfo records progress and failures, so Initialize has to run before almost any
 * other method. The power line cycle and auto-range methods first ask the instrument for its
 * active function through CurrentFunctionState and splice the returned function and mode words
 * into the command path. Most setters and getters log a failed exchange and carry on with a
 * default instead of returning the error code.
 */
namespace Agilent.Etms.Drivers
{
	using System;
	using Agilent.Etms.Drivers.Interfaces;
	using System.Globalization;

    public class DMMUniqueLibrary_xx
    {
        internal IDirectIO DIO;
        /// <summary>
        /// Carries every write, query and log call in this class. It stays null until Initialize
        /// runs, so calling almost any method earlier throws NullReferenceException at the first
        /// access to common.
        /// </summary>
        internal global::Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
        /// <summary>
        /// Read only by QuerySystemRegister, which asks it whether each of the low sixteen bit
        /// positions of a register value is set.
        /// </summary>
        internal global::Agilent.Etms.Drivers.Interfaces.BinaryFunctions_xx binaryLibrary;
		
        //"created after appl modules and DirectIO"
        public void Initialize(IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
        {
            // Initialize only stores the three references. Nothing is checked or sent to the
            // instrument, so a null argument surfaces later, when a method first dereferences it.
            DIO = mDirectIO;
            common = commonLib;
            binaryLibrary = binaryLib;
        }

        /// <summary>
        /// Sends the caller's command text verbatim and returns the WriteDevice error code without
        /// logging. The void setters further down only log their failures and return nothing.
        /// </summary>
        internal virtual Errors ConfigureMultimeter(String InstCmd)
        {
            Errors err;
            err = Errors.NoError;
            err = common.WriteDevice(InstCmd);
            return err;
        }


        /// <summary>
        /// value is passed by reference straight into ReadDevice, so the caller sees whatever the
        /// query leaves there, on success or failure. The returned code is the only way to tell the
        /// two apart.
        /// </summary>
        internal virtual Errors GetMultimeterAutoRange(String InstCmd, ref string value)
        {
            Errors err;
            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Auto Range Setting"));
            err = common.ReadDevice(InstCmd, ref value);
            return err;
        }
        /// <summary>
        /// Same shape as ConfigureMultimeter but logs an information line first. The caller builds
        /// the whole command, including its ON or OFF argument.
        /// </summary>
        internal virtual Errors SetMultimeterAutoRange(string InstCmd)
        {
            Errors err;
            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting AutoRange State"));
            err = common.WriteDevice(InstCmd);
            return err;
        }

        /// <summary>
        /// range is the full command string, not a bare number. It is written as given and the
        /// WriteDevice code is returned.
        /// </summary>
        internal virtual Errors SetMultimeterRange(string range)
        {
            Errors err;
            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Range"));
            err = common.WriteDevice(range);
            return err;
        }

        /// <summary>
        /// Makes two writes in a fixed order: the range command first, then the resolution command.
        /// </summary>
        internal virtual Errors SetMultimeterRange(string range, string resolution)
        {
            Errors err;
            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Range"));
            err = common.WriteDevice(range);
            // The resolution is sent only when the range write came back as the zero Errors value.
            // Otherwise the range error is returned and the resolution text never reaches the
            // instrument.
            if (err == 0)
            {
                err = common.WriteDevice(resolution);
            }
            return err;
        }


        /// <summary>
        /// Turns an AC current range enum into the text of an SCPI range argument; the text is
        /// returned, not sent. MAX and MIN pass through as keywords, and Range1A and Range3A become
        /// "1" and "3".
        /// </summary>
        internal virtual String SelectCurrentAcRange(DMMAcCurrentRange range)
        {
            string retVal = "";
            switch (range)
            {
                case DMMAcCurrentRange.MAX:
                    retVal = "MAX";
                    break;
                case DMMAcCurrentRange.MIN:
                    retVal = "MIN";
                    break;
                case DMMAcCurrentRange.Range1A:
                    retVal = "1";
                    break;
                case DMMAcCurrentRange.Range3A:
                    retVal = "3";
                    break;
                // Any other enum value logs an error and falls back to MAX, so every path of this
                // method returns non-empty text.
                default:
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage(range.ToString().Substring(1) + " is not a valid AC Current Range for this DVM.  'MAX' Range will be used."));
                    retVal = "MAX";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Only two enum values are mapped, so a caller can recognise every other value by the
        /// empty result.
        /// </summary>
        internal virtual String SelectVoltageAcRange(DMMAcVoltageRange range)
        {
            //Blank string is used used to denote "is not a valid AC range for this instrument"
            string retVal = "";

            switch (range)
            {
                case DMMAcVoltageRange.Range3dot3V:
                    retVal = "100E-3";
                    break;
                case DMMAcVoltageRange.Range750V:
                    retVal = "750";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Maps DC current ranges to amperes written as engineering text, for example Range100mA to
        /// "100E-3" and Range10mA to "10E-3". No device I/O happens here.
        /// </summary>
        internal virtual String SelectCurrentDcRange(DMMDcCurrentRange range)
        {
            string retVal;
            switch (range)
            {
                case DMMDcCurrentRange.MAX:
                    retVal = "MAX";
                    break;
                case DMMDcCurrentRange.MIN:
                    retVal = "MIN";
                    break;
                case DMMDcCurrentRange.Range100mA:
                    retVal = "100E-3";
                    break;
                case DMMDcCurrentRange.Range10mA:
                    retVal = "10E-3";
                    break;
                case DMMDcCurrentRange.Range1A:
                    retVal = "1";
                    break;
                case DMMDcCurrentRange.Range3A:
                    retVal = "3";
                    break;
                // Unlisted values quietly become MAX. Unlike the AC current mapping, nothing is
                // logged.
                default:
                    retVal = "MAX";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Maps DC voltage ranges to volts in plain decimal text, for example Range100mV to "0.1"
        /// and Range1000V to "1000.0", rather than the E notation used for current and resistance.
        /// </summary>
        internal virtual String SelectVoltageDcRange(DMMDcVoltageRange range)
        {
            string retVal;
            switch (range)
            {
				case DMMDcVoltageRange.MAX:
                    retVal = "MAX";
                    break;
                case DMMDcVoltageRange.MIN:
                    retVal = "MIN";
                    break;
                case DMMDcVoltageRange.Range1000V:
                    retVal = "1000.0";
                    break;
                case DMMDcVoltageRange.Range100mV:
                    retVal = "0.1";
                    break;
                case DMMDcVoltageRange.Range100V:
                    retVal = "100";
                    break;
                case DMMDcVoltageRange.Range10V:
                    retVal = "10";
                    break;
                case DMMDcVoltageRange.Range1V:
                    retVal = "1";
                    break;
                // Unmapped values fall back to MAX without a log entry.
                default:
                    retVal = "MAX";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Maps resistance ranges to ohms, for example Range100kOhms to "100E+3" and Range1MOhms to
        /// "1E+6". There is no default branch, so an unlisted value returns the empty string from
        /// the initializer.
        /// </summary>
        internal virtual String SelectResistanceRange(DMMResistanceRange range)
        {
            string retVal = "";
            switch (range)
            {
                case DMMResistanceRange.MAX:
                    retVal = "MAX";
                    break;
                case DMMResistanceRange.MIN:
                    retVal = "MIN";
                    break;
                case DMMResistanceRange.Range100kOhms:
                    retVal = "100E+3";
                    break;
                case DMMResistanceRange.Range100MOhms:
                    retVal = "100E+6";
                    break;
                case DMMResistanceRange.Range100Ohms:
                    retVal = "100";
                    break;
                case DMMResistanceRange.Range10kOhms:
                    retVal = "10E+3";
                    break;
                case DMMResistanceRange.Range10MOhms:
                    retVal = "10E+6";
                    break;
                case DMMResistanceRange.Range1kOhms:
                    retVal = "1000";
                    break;
                case DMMResistanceRange.Range1MOhms:
                    retVal = "1E+6";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Picks the detector bandwidth in hertz and writes DETector:BANDwidth with it; for
        /// BandWidth3Hz the command sent is "DETector:BANDwidth 3". Errors are logged, not
        /// returned.
        /// </summary>
        internal virtual void SetBandwidthFilter(DMMBandwidthFilter filter)
        {
            Errors err;
            string tmpBandwidth;

            err = Errors.NoError;

            switch (filter)
            {
                case DMMBandwidthFilter.BandWidth200Hz:
                    tmpBandwidth = "200";
                    break;
                case DMMBandwidthFilter.BandWidth20Hz:
                    tmpBandwidth = "20";
                    break;
                case DMMBandwidthFilter.BandWidth3Hz:
                    tmpBandwidth = "3";
                    break;
                // Values outside the three members use 20, the same as BandWidth20Hz.
                default:
                    tmpBandwidth = "20";
                    break;
            }
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Bandwidth Filter"));
            err = common.WriteDevice("DETector:BANDwidth " + tmpBandwidth);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Bandwidth Filter."));
            }
        }

        /// <summary>
        /// Queries FUNCtion? and turns the reply into a function word and a mode word, which the
        /// NPLC and auto-range methods splice into paths such as VOLTage:DC:NPLCycles. The caller
        /// initialises both ref strings, and they are overwritten only when a branch matches.
        /// </summary>
        internal virtual void CurrentFunctionState(ref string config, ref string mode)
        {
            Errors err;
            string respStr;

            err = Errors.NoError;
            respStr = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying multimeter for current functional configured state"));
            // The ReadDevice error code is not examined. A failed read falls through to the
            // matching below with whatever respStr holds, and an empty reply matches no branch and
            // only logs.
            err = common.ReadDevice("FUNCtion?", ref respStr);

            //Replace measurement element in fct command with more user friendly descriptions
            if (respStr.ToUpper().Contains("CURR") && respStr.ToUpper().Contains("AC"))
            {
                // Current is tested before voltage. Each test upper-cases the reply and looks for
                // substrings, so a reply such as "CURR:AC" lands here with CURRent and AC.
                config = "CURRent";
                mode = "AC";
            }
            else if (respStr.ToUpper().Contains("CURR") && !respStr.ToUpper().Contains("DC"))
            {
                config = "CURRent";
                mode = "DC";
            }
            else if (respStr.ToUpper().Contains("VOLT") && respStr.ToUpper().Contains("AC"))
            {
                config = "VOLTage";
                mode = "AC";
            }
            else if (respStr.ToUpper().Contains("VOLT") && !respStr.ToUpper().Contains("DC"))
            {
                config = "VOLTage";
                mode = "DC";
            }
            else if (respStr.ToUpper().Equals("RES"))
            {
                // From this branch on, the upper-cased reply has to equal the short name exactly.
                // mode is set to empty so that callers leave the mode segment out of their command
                // paths.
                config = "RESistance";
                mode = "";
            }
            else if (respStr.ToUpper().Equals("FRES"))
            {
                config = "FRESistance";
                mode = "";
            }
            else if (respStr.ToUpper().Equals("FREQ"))
            {
                config = "FREQuency";
                mode = "";
            }
            else if (respStr.ToUpper().Equals("PER"))
            {
                config = "PERiod";
                mode = "";
            }
            else if (respStr.ToUpper().Equals("DIOD"))
            {
                config = "DIODe";
                mode = "";
            }
            else
            {
                // No branch matched, so config and mode keep the values the caller passed in.
                // Callers that preset Mode to "DC" still see DC.
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage(respStr + " has not been programmed to be recognized in CurrentFunctionState."));
            }
        }

        /// <summary>
        /// Sets the integration time in power line cycles for the active function.
        /// CurrentFunctionState is queried first because the NPLC command path depends on the
        /// function and mode.
        /// </summary>
        internal virtual void SetPowerLineCycles(double value)
        {
            Errors err;
            string Conf;
            string Mode;

            err = Errors.NoError;
            Conf = "";
            // An unrecognised function reply leaves Mode untouched, so this DC default is what the
            // AC check below then sees.
            Mode = "DC";

            //Determine the current multimeter configuration
            CurrentFunctionState(ref Conf, ref Mode);
            //Power Line Cycles can only be changed for DC modes of multimeter operation
            if (!Mode.ToUpper().Contains("AC"))
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Power Line Cycles"));
                // Functions without a mode, such as resistance, drop the middle segment. Conf
                // RESistance with value 10 gives "RESistance:NPLCycles 10", while VOLTage with DC
                // gives "VOLTage:DC:NPLCycles 10".
                if (string.IsNullOrEmpty(Mode))
                {
                    // The invariant culture keeps a period as the decimal separator, so 0.02 is
                    // sent as "0.02" even where the local culture writes a comma.
                    err = common.WriteDevice(Conf + ":NPLCycles " + value.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    err = common.WriteDevice(Conf + ":" + Mode + ":NPLCycles " + value.ToString(CultureInfo.InvariantCulture));
                }
                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Power Line Cycles."));
                }
            }
            else
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("Power Line Cycles cannot be set for AC measurement mode"));
            }
        }


        /// <summary>
        /// Reads back the NPLC setting for the active function, building the query path the same
        /// way SetPowerLineCycles builds its command.
        /// </summary>
        internal virtual double GetPowerLineCycles()
        {
            Errors err;
            string readStr;
            string Conf;
            string Mode;
            double tmpPLC;

            err = Errors.NoError;
            readStr = "";
            Conf = "";
            Mode = "DC";
            tmpPLC = 0;

            //Determine the current multimeter configuration
            CurrentFunctionState(ref Conf, ref Mode);
            //Power Line Cycles can only be changed for DC modes of multimeter operation
            if (!Mode.ToUpper().Contains("AC"))
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Power Line Cycles"));
                if (string.IsNullOrEmpty(Mode))
                {
                    err = common.ReadDevice(Conf + ":NPLCycles?", ref readStr);
                }
                else
                {
                    err = common.ReadDevice(Conf + ":" + Mode + ":NPLCycles?", ref readStr);
                }
                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Power Line Cycles."));
                }
            }
            // In an AC mode no query is made and readStr stays empty, so the conversion below
            // throws and the method returns 0. An unparsable reply after a failed read also yields
            // 0.
            try
            {
                tmpPLC = Convert.ToDouble(readStr, CultureInfo.InvariantCulture);
            }
            catch
            {
                tmpPLC = 0;
            }
            return tmpPLC;
        }
        //Intended only for AC and DC functions
        internal virtual DMMAutoRange GetAutoRange()
        {
            // Queries RANGe:AUTO? under the active function's path, for example
            // "VOLTage:DC:RANGe:AUTO?", or "RESistance:RANGe:AUTO?" for a function without a mode.
            // AC modes are not skipped here.
            Errors err;
            string result;
            string Conf;
            string Mode;

            err = Errors.NoError;
            result = "";
            Conf = "";
            Mode = "DC";

            //Determine the current multimeter configuration
            CurrentFunctionState(ref Conf, ref Mode);
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Auto Range Setting"));
            if (string.IsNullOrEmpty(Mode))
            {
                err = common.ReadDevice(Conf + ":RANGe:AUTO?", ref result);
            }
            else
            {
                err = common.ReadDevice(Conf + ":" + Mode + ":RANGe:AUTO?", ref result);
            }
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to get the Auto Range setting"));
                // A failed query reports OFF, the same as an explicit OFF reply, so the return
                // value alone cannot tell the two apart.
                return DMMAutoRange.OFF;
            }
            else
            {
                // Only "ON" or "1", compared after upper-casing, count as on. "0", "OFF" and any
                // other text give OFF.
                switch (result.ToUpper())
                {
                    case "ON":
                        return DMMAutoRange.ON;
                    case "1":
                        return DMMAutoRange.ON;
                    default:
                        return DMMAutoRange.OFF;
                }
            }
        }
        //Intended only for AC and DC functions
        internal virtual void SetAutoRange(DMMAutoRange range)
        {
            // Writes RANGe:AUTO ON or OFF under the active function's path. CurrentFunctionState
            // runs before the argument is checked, so the function query is made even when the
            // argument turns out to be invalid.
            Errors err;
            string setting;
            string Conf;
            string Mode;

            err = Errors.NoError;
            Conf = "";
            Mode = "DC";

            setting = "ON";

            CurrentFunctionState(ref Conf, ref Mode);
            switch (range)
            {
                case DMMAutoRange.OFF:
                    setting = "OFF";
                    break;
                case DMMAutoRange.ON:
                    setting = "ON";
                    break;
                default:
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage(range.ToString() + " is not a valid Auto Range setting for this multimeter. Command will not be sent to the device.")); ;
                    // VendorError here only blocks the write below. It is neither returned nor
                    // logged a second time.
                    err = Errors.VendorError;
                    break;
            }
            if (err == Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting AutoRange State"));
                if (string.IsNullOrEmpty(Mode))
                {
                    // For a function without a mode the path drops the mode segment, giving for
                    // example "FRESistance:RANGe:AUTO OFF". Otherwise the path looks like
                    // "CURRent:AC:RANGe:AUTO OFF".
                    err = common.WriteDevice(Conf + ":RANGe:AUTO " + setting);
                }
                else
                {
                    err = common.WriteDevice(Conf + ":" + Mode + ":RANGe:AUTO " + setting);
                }
                if (err != Errors.NoError)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to set the Auto Range function")); ;
                }
            }
        }



        //intended only for DC Voltage functions
        internal virtual void SetFixedImpedance(OnOff state)
        {
            Errors err;
            string setting;

            err = Errors.NoError;
            setting = "";

            switch (state)
            {
                case OnOff.OFF:
                    setting = "ON";
                    break;
                case OnOff.ON:
                    setting = "OFF";
                    break;
                // Values outside the two members write OFF, the same as OnOff.ON, which selects
                // fixed impedance.
                default:
                    setting = "OFF";
                    break;
            }
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Fixed Input Impedance"));
            // A fixed impedance is automatic impedance off, so the argument is written inverted to
            // the INPut:IMPedance:AUTO setting. This method does not check that a DC voltage
            // function is active.
            err = common.WriteDevice("INPut:IMPedance:AUTO " + setting);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Fixed Input Impedance."));
            }
        }

        //intended only for DC Voltage functions
        internal virtual OnOff GetFixedImpedance()
        {
            // Mirrors the inversion in SetFixedImpedance: automatic impedance reported as OFF or 0
            // means fixed impedance is ON.
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying Fixed Input Impedance"));
            err = common.ReadDevice("INPut:IMPedance:AUTO?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the Fixed Input Impedance."));
            }
            switch (result.ToUpper())
            {
                case "OFF":
                case "0":
                    return OnOff.ON;
                // Every other reply, including an empty one after a failed read, reports OFF,
                // meaning the impedance is not fixed.
                default:
                    return OnOff.OFF;
            }
        }

        /// <summary>
        /// Writes SYStem:BEEPer:STATe. setting starts as OFF, so an enum value other than ON and
        /// OFF turns the beeper off.
        /// </summary>
        internal virtual void SetBeep(DMMBeepControl beep)
        {
            Errors err;
            string setting;
            setting = "OFF";

            err = Errors.NoError;

            switch (beep)
            {
                case DMMBeepControl.OFF:
                    setting = "OFF";
                    break;
                case DMMBeepControl.ON:
                    setting = "ON";
                    break;
            }
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting the Beeper State"));
            err = common.WriteDevice("SYStem:BEEPer:STATe " + setting);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while trying to set the DVM Beeper"));
            }
        }

        /// <summary>
        /// result starts as "OFF", but ReadDevice may overwrite it even on failure. Any reply other
        /// than "ON" or "1" maps to OFF.
        /// </summary>
        internal virtual DMMBeepControl GetBeep()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "OFF";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying for the Beeper setting"));
            err = common.ReadDevice("SYStem:BEEPer:STATe?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while trying to query the DVM Beeper"));
            }
            switch (result.ToUpper())
            {
                case "ON":
                case "1":
                    return DMMBeepControl.ON;
                default:
                    return DMMBeepControl.OFF;
            }
        }

        /// <summary>
        /// Reads an integer register value with the caller's query and lists the names of its set
        /// bits, joined by semicolons. enumArray supplies one name per bit position, and
        /// registerType appears only in log text.
        /// </summary>
        internal virtual String QuerySystemRegister(String cmd, String registerType, String[] enumArray)
        {
            Errors err;
            string result;
            int intResult;
            System.Text.StringBuilder bitString = new System.Text.StringBuilder();
            bitString.Append("");

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying the " + registerType + " Register"));
            err = common.ReadDevice(cmd, ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to get the " + registerType + " Register value"));
            }
            // An empty or non-numeric reply, for example after a failed read, decodes as 0.
            try
            {
                // Convert.ToInt32 uses the current culture here. A number outside the int range
                // also throws and ends as 0.
                intResult = Convert.ToInt32(result);
            }
            catch
            {
                intResult = 0;
            }
            // Bits 0 to 15 are tested in ascending order. enumArray needs an entry at every set
            // position, because a set bit past its end throws outside any catch. Example: if
            // BitState reports bits 0 and 2, the result is enumArray[0] + ";" + enumArray[2].
            for (int i = 0; i <= 15; i++)
            {
                if (binaryLibrary.BitState(intResult, i) == true)
                {
                    // The separator goes only between names, so a single set bit returns its name
                    // with no semicolon.
                    if (bitString.Length == 0)
                    {
                        bitString.Append(enumArray[i]);
                    }
                    else
                    {
                        bitString.Append(";" + enumArray[i]);
                    }
                }
            }
            // A value with no set bits, including the 0 from a failed parse, returns the literal
            // "NoError" rather than an empty string.
            if (bitString.Length == 0)
                bitString.Append("NoError");
            return (bitString.ToString());
        }

        /// <summary>
        /// Enum.GetNames orders names by their underlying values. The array therefore lines up with
        /// QuerySystemRegister's bit indexes when the enum declares one member per bit, in bit
        /// order.
        /// </summary>
        internal virtual void GetStatusByteEnumNames(ref String[] namesArray)
        {
            namesArray = Enum.GetNames(typeof(DMMStatusByteRegister));
        }

        /// <summary>
        /// Same as GetStatusByteEnumNames but for the standard event register enum. The caller's
        /// array reference is replaced, not filled.
        /// </summary>
        internal virtual void GetStandardRegisterEnumNames(ref String[] namesArray)
        {
            namesArray = Enum.GetNames(typeof(DMMStandardEventRegister));
        }


        /// <summary>
        /// *CLS clears the instrument's status registers and error queue. A failure is only logged.
        /// </summary>
        internal virtual void SendClearStatusByte()
        {
            Errors err;

            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Clearing the Status Byte"));
            err = common.WriteDevice("*CLS");
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));
            }
        }

		/// <summary>
		/// Writes the complete ZERO:AUTO command chosen from the three modes.
		/// </summary>
		internal virtual void SetAutoZero(DMMAutoZeroMode state)
        {
            Errors err;
            string setting;

            err = Errors.NoError;
            setting = "";

            switch (state)
            {
                case DMMAutoZeroMode.ON:
                    setting = "ZERO:AUTO ON";
                    break;
                case DMMAutoZeroMode.OFF:
                    setting = "ZERO:AUTO OFF";
                    break;
                case DMMAutoZeroMode.ONCE:
                    setting = "ZERO:AUTO ONCE";
                    break;
            }
            // An enum value outside ON, OFF and ONCE leaves setting empty, and that empty string
            // is what gets written.
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting the Auto Zero State"));
            err = common.WriteDevice(setting);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to set the Auto Zero function"));
            }
        }

		/// <summary>
		/// "ON" or "1" map to ON and "OFF" or "0" to OFF. Every other reply, including a failed
		/// read, returns ONCE.
		/// </summary>
		internal virtual DMMAutoZeroMode GetAutoZero()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying for Auto Zero State"));
            err = common.ReadDevice("ZERO:AUTO?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the Auto Zero state"));
            }
            switch (result.ToUpper())
            {
                case "ON":
                    return DMMAutoZeroMode.ON;
                case "1":
                    return DMMAutoZeroMode.ON;
                case "OFF":
                case "0":
                    return DMMAutoZeroMode.OFF;
                default:
                    return DMMAutoZeroMode.ONCE;
            }
        }

        /// <summary>
        /// Uses FETCh?, which returns readings the instrument already holds without starting a new
        /// measurement. The raw reply text comes back as is, including several comma-separated
        /// readings if there are any.
        /// </summary>
        internal virtual String FetchInternalMeasurement()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Retrieving internal device measurement"));
            err = common.ReadDevice("FETCh?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the internal measured value"));
            }
            return result;
        }

        /// <summary>
        /// Parses a FETCH? reply into the caller's array. The array must already exist and be long
        /// enough: this overload only writes into it and never reallocates it.
        /// </summary>
        internal virtual void FetchInternalMeasurement(ref double[] resultArray)
        {
            Errors err;
            string result;
            int i;
            int columns;
            char token;

            err = Errors.NoError;
            result = "";
            // i starts at -1 because it is incremented before each store, so the first field lands
            // at index 0.
            i = -1;
            columns = 1;
            token = ',';

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Taking a measurement reading"));
            err = common.ReadDevice("FETCH?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                // numCols decides between the two paths. With more than one column every
                // comma-separated field is converted, so "1.5,2.5,3.5" fills elements 0 to 2 with
                // 1.5, 2.5 and 3.5.
                columns = common.numCols(result, token.ToString());
                if (columns > 1)
                {
                    foreach (String field in result.Split(new Char[] { token }))
                    {
                        i++;
                        // A field that fails to parse, or an index past the array's end, throws
                        // and is caught below. Elements already stored keep their new values and
                        // the rest keep their old ones.
                        resultArray[i] = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // A single reading goes to element 0. An empty reply after a failed read fails
                    // to convert and leaves the array unchanged.
                    resultArray[0] = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                }
            }
            catch (InvalidCastException e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
            catch (Exception e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
        }

        /// <summary>
        /// String version of the fetch. Nothing is parsed, so no conversion can fail, and each
        /// field keeps the instrument's own formatting.
        /// </summary>
        internal virtual void FetchInternalMeasurement(ref String[] resultArray)
        {
            Errors err;
            string result;
            int columns;
            char token;

            err = Errors.NoError;
            result = "";
            columns = 1;
            token = ',';

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Taking a measurement reading"));
            err = common.ReadDevice("FETCH?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                columns = common.numCols(result, token.ToString());
                if (columns > 1)
                {
                    // With several fields the caller's reference is replaced by a new array sized
                    // to the field count, so the array the caller passed in is not written.
                    resultArray = result.Split(new Char[] { token });
                }
                else
                {
                    // With one field the reply is stored in element 0 of the caller's array, which
                    // must already have at least one element. A null array throws and is only
                    // logged.
                    resultArray[0] = result;
                }
            }
            catch (Exception e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
        }


        /// <summary>
        /// READ? starts a new measurement and returns it, whereas FETCh? reports stored readings.
        /// The reply is parsed as one invariant-culture number.
        /// </summary>
        internal virtual double GetMeasuredValue()
        {
            Errors err;
            string result;
            double tmpVal;

            err = Errors.NoError;
            result = "";
            tmpVal = 0;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Taking a measurement reading"));
            err = common.ReadDevice("READ?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                // An empty or non-numeric reply yields 0, which looks the same as a real zero
                // reading.
                tmpVal = Convert.ToDouble(result, CultureInfo.InvariantCulture);
            }
            catch
            {
                tmpVal = 0;
            }
            return tmpVal;
        }

        /// <summary>
        /// Same parsing as the double-array FETCH? overload, but the readings come from a new
        /// READ?. The caller's array must be allocated and large enough.
        /// </summary>
        internal virtual void GetMeasuredValue(ref double[] resultArray)
        {
            Errors err;
            string result;
            int i;
            int columns;
            char token;

            err = Errors.NoError;
            result = "";
            // Starting at -1 lets the pre-increment put the first field at index 0.
            i = -1;
            columns = 1;
            token = ',';

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Taking a measurement reading"));
            err = common.ReadDevice("READ?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                columns = common.numCols(result, token.ToString());
                if (columns > 1)
                {
                    foreach (String field in result.Split(new Char[] { token }))
                    {
                        i++;
                        resultArray[i] = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    resultArray[0] = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                }
            }
            catch (InvalidCastException e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
            catch (Exception e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
        }

        /// <summary>
        /// Works like the string-array fetch overload: several fields replace the caller's array,
        /// and a single field is written into element 0.
        /// </summary>
        internal virtual void GetMeasuredValue(ref String[] resultArray)
        {
            Errors err;
            string result;
            int columns;
            char token;

            err = Errors.NoError;
            result = "";
            columns = 1;
            token = ',';

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Taking a measurement reading"));
            err = common.ReadDevice("READ?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                columns = common.numCols(result, token.ToString());
                if (columns > 1)
                {
                    resultArray = result.Split(new Char[] { token });
                }
                else
                {
                    resultArray[0] = result;
                }
            }
            catch (Exception e)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while getting a measured value. " + e.Message.ToString()));
            }
        }
        /// <summary>
        /// Returns the count reported by DATA:POINts?. An empty or non-integer reply, as after a
        /// failed read, yields 0.
        /// </summary>
        internal virtual int GetNumberofInternalReadings()
        {
            Errors err;
            string result;
            int retVal;

            err = Errors.NoError;
            result = "";
            retVal = 0;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Number of Internally stored Readings"));
            err = common.ReadDevice("DATA:POINts?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the number of internally stored readings"));
            }
            try
            {
                retVal = Convert.ToInt32(result);
            }
            catch
            {
                retVal = 0;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the ROUTE:TERMINALS? reply without interpreting it. After a failed read it is
        /// whatever ReadDevice left in a string that started empty.
        /// </summary>
        internal virtual String GetTerminalState()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Terminal State Setting"));
            err = common.ReadDevice("ROUTE:TERMINALS?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the terminal state setting"));
            }
            return result;
        }

        /// <summary>
        /// SYSTEM:ERROR? reads one entry from the instrument's error queue, so repeated calls walk
        /// through the queued errors. The text is returned unparsed.
        /// </summary>
        internal virtual String GetSystemErrorMessage()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying for System Error Message"));
            err = common.ReadDevice("SYSTEM:ERROR?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to query the system error message"));
            }
            return result;
        }



        /// <summary>
        /// *CLS is sent only if *RST succeeded. One log line covers a failure of either command.
        /// </summary>
        internal virtual void PresetDevice()
        {
            Errors err;

            err = Errors.NoError;
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Presetting to Default Values"));
            err = common.WriteDevice("*RST");
            if (err == Errors.NoError)
            {
                err = common.WriteDevice("*CLS");
            }
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An Error occurred while attempting to preset the device"));
            }
        }

        /// <summary>
        /// Only OnOff.ON sends ON; every other value, including out-of-range ones, sends OFF.
        /// </summary>
        internal virtual void SetAutoDelayMode(OnOff delayMode)
        {
            Errors err;
            string setting;

            err = Errors.NoError;
            setting = "";

            switch (delayMode)
            {
                case OnOff.ON:
                    setting = "ON";
                    break;
                default:
                    setting = "OFF";
                    break;
            }
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting auto delay trigger"));
            err = common.WriteDevice("TRIGger:DELay:AUTO " + setting);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Set the Auto Delay Mode"));
            }
        }

        /// <summary>
        /// "ON" and "1" after upper-casing report ON. Any other reply, including a failed read,
        /// reports OFF.
        /// </summary>
        internal virtual OnOff GetAutoDelayMode()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query for Auto Delay Mode Setting"));
            err = common.ReadDevice("TRIGger:DELay:AUTO?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Query for the Auto Delay Mode"));
            }
            switch (result.ToUpper())
            {
                case "ON":
                    return OnOff.ON;
                case "1":
                    return OnOff.ON;
                default:
                    return OnOff.OFF;
            }
        }

        /// <summary>
        /// INITiate arms the trigger system so readings are taken and kept in instrument memory.
        /// FetchInternalMeasurement's FETCh? queries then retrieve them.
        /// </summary>
        internal virtual void InitiateTriggerEvent()
        {
            Errors err;
            err = Errors.NoError;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Initiating a trigger event"));
            err = common.WriteDevice("INITiate");
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to Initiate a trigger event"));
            }
        }

        /// <summary>
        /// Clamps the delay to 0 through 3600 seconds before writing TRIGger:DELay. For example, -2
        /// becomes 0 and 5000 becomes 3600, each with an information log.
        /// </summary>
        internal virtual void SetDelaySec(double delay)
        {
            Errors err;

            err = Errors.NoError;

            int minDelay = 0;
            int maxDelay = 3600;

            if (delay < minDelay)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Passed in delay value is too small, using minimum allowable value"));
                delay = minDelay;
            }
            if (delay > maxDelay)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Passed in delay value is too large, using maximum allowable value"));
                delay = maxDelay;
            }

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Trigger Delay in units of Seconds"));
            // The invariant culture keeps the decimal point, so 0.5 is sent as "TRIGger:DELay
            // 0.5".
            err = common.WriteDevice("TRIGger:DELay " + delay.ToString(CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// Parses the TRIGger:DELay? reply. The empty catch leaves tmpDelay at 0 for an empty or
        /// malformed reply.
        /// </summary>
        internal virtual double GetDelaySec()
        {
            Errors err;
            string result;
            double tmpDelay;

            err = Errors.NoError;
            result = "";
            tmpDelay = 0;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying Delay Setting"));
            err = common.ReadDevice("TRIGger:DELay?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the Delay setting"));
            }
            try
            {
                tmpDelay = Convert.ToDouble(result, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return tmpDelay;
        }

        /// <summary>
        /// Writes TRIGger:SOURce with the full keyword. An enum value outside the three members
        /// leaves setting empty and sends "TRIGger:SOURce " with no argument.
        /// </summary>
        internal virtual void SetTriggerSource(DMMTriggerSource source)
        {
            Errors err;
            string setting;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Trigger Source"));
            err = Errors.NoError;
            setting = "";

            switch (source)
            {
                case DMMTriggerSource.BUS:
                    setting = "BUS";
                    break;
                case DMMTriggerSource.EXTERNAL:
                    setting = "EXTERNAL";
                    break;
                case DMMTriggerSource.IMMEDIATE:
                    setting = "IMMEDIATE";
                    break;
            }
            err = common.WriteDevice("TRIGger:SOURce " + setting);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the trigger source"));
            }
        }

        internal virtual DMMTriggerSource GetTriggerSource()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";


            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Trigger Source setting"));
            err = common.ReadDevice("TRIGger:SOURce?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the trigger source setting"));
            }
            // Full words and the short forms "EXT" and "IMM" are matched. Any other reply falls to
            // the default, IMMEDIATE, as does a failed read.
            switch (result.ToUpper())
            {
                case "BUS":
                    return DMMTriggerSource.BUS;
                case "EXTERNAL":
                case "EXT":
                    return DMMTriggerSource.EXTERNAL;
                case "IMMEDIATE":
                case "IMM":
                    return DMMTriggerSource.IMMEDIATE;
                default:
                    return DMMTriggerSource.IMMEDIATE;
            }
        }

        /// <summary>
        /// Clamps the count to 1 through 50000 before writing SAMPle:COUNt, so 0 becomes 1 and
        /// 60000 becomes 50000.
        /// </summary>
        internal virtual void SetSampleCount(int value)
        {
            Errors err;

            int minSampleCount = 1;
            int maxSampleCount = 50000;

            if (value < minSampleCount)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Passed in Sample Count value is too small, using minimum allowable value"));
                value = minSampleCount;
            }
            if (value > maxSampleCount)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Passed in Sample Count value is too large, using maximum allowable value"));
                value = maxSampleCount;
            }
            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting Trigger Sample Count"));
            err = common.WriteDevice("SAMPle:COUNt " + value.ToString());
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Sample Count"));
            }
        }

        /// <summary>
        /// Reads SAMPle:COUNt?. An unparsable reply is swallowed and 0 is returned, a value the
        /// setter itself never writes.
        /// </summary>
        internal virtual int GetSampleCount()
        {
            Errors err;
            string result;
            int tmpSampleCnt;

            err = Errors.NoError;
            result = "";
            tmpSampleCnt = 0;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Query Sample Count setting"));
            err = common.ReadDevice("SAMPle:COUNt?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the sample count setting"));
            }
            try
            {
                tmpSampleCnt = Convert.ToInt32(result);
            }
            catch
            {
            }
            return tmpSampleCnt;
        }





        /// <summary>
        /// *OPC makes the instrument set the operation complete bit in its standard event register
        /// once pending operations finish.
        /// </summary>
        internal virtual void SetOperationComplete(bool value)
        {
            Errors err;


            err = Errors.NoError;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Setting operation complete "));
            // *OPC takes no parameter, so the flag is not sent.
            err = common.WriteDevice("*OPC");
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to set the Operation Complete state"));
            }
        }

        /// <summary>
        /// Only the exact reply "1" gives true. The comparison neither trims nor ignores case, and
        /// any other text, including a failed read, gives false.
        /// </summary>
        internal virtual bool GetOperationComplete()
        {
            Errors err;
            string result;
            bool retVal;

            err = Errors.NoError;
            result = "";
            retVal = false;

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying for operation complete"));
            err = common.ReadDevice("*OPC?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query for the operation complete state"));
            }
            if (result.Equals("1"))
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the raw CONFigure? reply without mapping it, unlike CurrentFunctionState, which
        /// reads FUNCtion? and turns the reply into function and mode words.
        /// </summary>
        internal virtual String GetFunctionalState()
        {
            Errors err;
            string result;

            err = Errors.NoError;
            result = "";

            common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.INFORMATION, common.createLogMessage("Querying multimeter for current functional configured state"));
            err = common.ReadDevice("CONFigure?", ref result);
            if (err != Errors.NoError)
            {
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.ERROR, common.createLogMessage("An error occurred while attempting to query the functional setting of the "));
            }
            return result;
        }
    }
}
