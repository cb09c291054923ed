/*
 * Drives a digital multimeter by turning typed settings into SCPI command text, sending it through
 * common.WriteDevice or common.ReadDevice, and turning the text replies back into enums, numbers
 * or strings. Most setters and getters for per-function settings first call CurrentFunctionState,
 * which queries FUNCtion? and yields a subsystem name and an AC/DC mode that prefix the command.
 * Each such call therefore costs one extra query and acts on whatever function the meter is in at
 * that moment. The class keeps no fields of its own, so every call works only from the
 * instrument's replies. Failures are logged through common.LogDebugInfo. The void methods and
 * getters do not throw them or hand them back, and the getters fall back to a fixed default such
 * as Off, Disabled, Immediate, 0 or -99; only the methods returning Errors pass the code to the
 * caller. The Select...Range methods only translate enums into text and send nothing themselves.
 */
using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Overrides the internal members of DMMUniqueLibrary_xx for one meter model. All instrument
    /// traffic goes through common, and register bits are tested through binaryLibrary; neither is
    /// declared in this class.
    /// </summary>
    public class DMMUniqueLibrary_34410A : DMMUniqueLibrary_xx
    {
        /// <summary>
        /// Sends InstCmd unchanged in a single write and returns the write's Errors code. No
        /// function prefix is added, so the caller must supply the complete command text.
        /// </summary>
        internal override Errors ConfigureMultimeter(string InstCmd)
        {
            Errors returnValue = Errors.NoError;
            returnValue = common.WriteDevice(InstCmd);
            return returnValue;
        }

        /// <summary>
        /// Runs the caller's query text and hands the raw reply back through value without parsing
        /// it. GetAutoRange, by contrast, builds its own query from the current function and maps
        /// the reply to an enum.
        /// </summary>
        internal override Errors GetMultimeterAutoRange(string InstCmd, ref string value)
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Auto Range Setting"));
            returnValue = common.ReadDevice(InstCmd, ref value);
            return returnValue;
        }

        /// <summary>
        /// Pass-through write: the caller's text is the whole command, and the write's Errors code
        /// is returned as is, with no separate error log.
        /// </summary>
        internal override Errors SetMultimeterAutoRange(string InstCmd)
        {
            Errors returnValue = Errors.NoError;

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting AutoRange State"));
            returnValue = common.WriteDevice(InstCmd);

            return returnValue;
        }
        /// <summary>
        /// range is sent as the complete command text; nothing is prepended, so a bare value on its
        /// own is not a range command here.
        /// </summary>
        internal override Errors SetMultimeterRange(string range)
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Range"));
            returnValue = common.WriteDevice(range);
            return returnValue;
        }
        /// <summary>
        /// Range and resolution go out as two separate writes. The resolution write is attempted
        /// only when the range write returned NoError. The result is therefore the first failure's
        /// code, or NoError when both succeed, and a failed range write leaves the resolution
        /// unsent.
        /// </summary>
        internal override Errors SetMultimeterRange(string range, string resolution)
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Range"));
            returnValue = common.WriteDevice(range);
            if (returnValue == Errors.NoError)
            {
                returnValue = common.WriteDevice(resolution);
            }
            return returnValue;
        }
        //converts the DMM AC Current Enumerate into a string to be written to the Digital Multimeter 
        internal override string SelectCurrentAcRange(DMMAcCurrentRange range)
        {
            string SelectRange = "";

            switch (range)
            {
                case DMMAcCurrentRange.MaxRange:
                    SelectRange = "MAX";
                    break;
                case DMMAcCurrentRange.MinRange:
                    SelectRange = "MIN";
                    break;
                case DMMAcCurrentRange.Range_1A:
                    SelectRange = "1";
                    break;
                case DMMAcCurrentRange.Range_100mA:
                    SelectRange = "100E-3";
                    break;
                case DMMAcCurrentRange.Range_100uA:
                    SelectRange = "100E-6";
                    break;
                case DMMAcCurrentRange.Range_10mA:
                    SelectRange = "10E-3";
                    break;
                case DMMAcCurrentRange.Range_1mA:
                    SelectRange = "1E-3";
                    break;
                case DMMAcCurrentRange.Range_3A:
                    SelectRange = "3";
                    break;

                // Any enum value not listed, including a cast integer with no name, is logged as
                // an error and replaced by MAX rather than rejected, so the caller always gets
                // usable text. The log text drops the first character of the value's ToString()
                // through Substring(1).
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString().Substring(1) + " is not a valid AC Current Range for this DVM.  'MAX' Range will be used."));
                    SelectRange = "MAX";
                    break;
            }
            return SelectRange;
        }

        //converts the DMM AC Voltage Enumerate into a string to be written to the Digital Multimeter 
        internal override string SelectVoltageAcRange(DMMAcVoltageRange range)
        {
            string SelectRange = "";

            switch (range)
            {
                case DMMAcVoltageRange.MaxRange:
                    SelectRange = "MAX";
                    break;
                case DMMAcVoltageRange.MinRange:
                    SelectRange = "MIN";
                    break;
                case DMMAcVoltageRange.Range_1000V:
                    SelectRange = "1.E+3";
                    break;
                case DMMAcVoltageRange.Range_100V:
                    SelectRange = "100";
                    break;
                case DMMAcVoltageRange.Range_10V:
                    SelectRange = "10";
                    break;
                case DMMAcVoltageRange.Range_1V:
                    SelectRange = "1";
                    break;
                case DMMAcVoltageRange.Range_100mV:
                    SelectRange = "100E-3";
                    break;

                // Unlisted values again fall back to MAX after an error log instead of stopping
                // the caller.
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString().Substring(1) + " is not a valid AC Voltage Range for this DVM.  'MAX' Range will be used."));
                    SelectRange = "MAX";
                    break;
            }
            return SelectRange;
        }

        //converts the DMM DC Current Enumerate into a string to be written to the Digital Multimeter 
        internal override string SelectCurrentDcRange(DMMDcCurrentRange range)
        {
            string SelectRange = "";

            switch (range)
            {
                case DMMDcCurrentRange.MaxRange:
                    SelectRange = "MAX";
                    break;
                case DMMDcCurrentRange.MinRange:
                    SelectRange = "MIN";
                    break;
                case DMMDcCurrentRange.Range_100mA:
                    SelectRange = "100E-3";
                    break;
                case DMMDcCurrentRange.Range_100uA:
                    SelectRange = "100E-6";
                    break;
                case DMMDcCurrentRange.Range_10mA:
                    SelectRange = "10E-3";
                    break;
                case DMMDcCurrentRange.Range_1mA:
                    SelectRange = "1E-3";
                    break;
                case DMMDcCurrentRange.Range_1A:
                    SelectRange = "1";
                    break;
                case DMMDcCurrentRange.Range_3A:
                    SelectRange = "3";
                    break;

                // Falls back to MAX with an error log, as in the other selectors.
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString().Substring(1) + " is not a valid DC Current Range for this DVM.  'MAX' Range will be used."));
                    SelectRange = "MAX";
                    break;
            }
            return SelectRange;
        }

        //converts the DMM DC Voltage Enumerate into a string to be written to the Digital Multimeter 
        internal override string SelectVoltageDcRange(DMMDcVoltageRange range)
        {
            string SelectRange = "";

            switch (range)
            {
                case DMMDcVoltageRange.MaxRange:
                    SelectRange = "MAX";
                    break;
                case DMMDcVoltageRange.MinRange:
                    SelectRange = "MIN";
                    break;
                case DMMDcVoltageRange.Range_1000V:
                    SelectRange = "1000.0";
                    break;
                case DMMDcVoltageRange.Range_100mV:
                    SelectRange = "0.1";
                    break;
                case DMMDcVoltageRange.Range_100V:
                    SelectRange = "100";
                    break;
                case DMMDcVoltageRange.Range_10V:
                    SelectRange = "10";
                    break;
                case DMMDcVoltageRange.Range_1V:
                    SelectRange = "1";
                    break;

                // Unlisted values are logged and mapped to MAX.
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString().Substring(1) + " is not a valid DC Voltage Range for this DVM.  'MAX' Range will be used."));
                    SelectRange = "MAX";
                    break;
            }
            return SelectRange;
        }

        //converts the DMM Resistance Range Enumerate into a string to be written to the Digital Multimeter 
        internal override string SelectResistanceRange(DMMResistanceRange range)
        {
            string SelectRange = "";

            switch (range)
            {
                case DMMResistanceRange.MaxRange:
                    SelectRange = "MAX";
                    break;
                case DMMResistanceRange.MinRange:
                    SelectRange = "MIN";
                    break;
                case DMMResistanceRange.Range_100kOhms:
                    SelectRange = "100E+3";
                    break;
                case DMMResistanceRange.Range_100MOhms:
                    SelectRange = "100E+6";
                    break;
                case DMMResistanceRange.Range_100Ohms:
                    SelectRange = "100";
                    break;
                case DMMResistanceRange.Range_10kOhms:
                    SelectRange = "10E+3";
                    break;
                case DMMResistanceRange.Range_10MOhms:
                    SelectRange = "10E+6";
                    break;
                case DMMResistanceRange.Range_1kOhms:
                    SelectRange = "1000";
                    break;
                case DMMResistanceRange.Range_1MOhms:
                    SelectRange = "1E+6";
                    break;
                case DMMResistanceRange.Range_1GOhms:
                    SelectRange = "1E+9";
                    break;

                // An unlisted resistance value is logged and replaced by MAX.
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString().Substring(1) + " is not a valid Resistance Range for this DVM.  'MAX' Range will be used."));
                    SelectRange = "MAX";
                    break;
            }
            return SelectRange;
        }

        //converts the DMM Bandwidth Filter Enumerate into a string to be written to the Digital Multimeter 
        internal override void SetBandwidthFilter(DMMBandwidthFilter filter)
        {
            Errors returnValue = Errors.NoError;
            string setBandwidth = "";
            string functionConfig = "";
            string functionMode = "DC";
            // Must run before the command is built, because its config and mode strings form the
            // command prefix; functionMode starts as "DC" and stays so if the reply is not
            // recognised.
            CurrentFunctionState(ref functionConfig, ref functionMode);
            switch (filter)
            {
                case DMMBandwidthFilter.Filter_200Hz:
                    setBandwidth = "200";
                    break;
                case DMMBandwidthFilter.Filter_20Hz:
                    setBandwidth = "20";
                    break;
                case DMMBandwidthFilter.Filter_3Hz:
                    setBandwidth = "3";
                    break;
                // Any filter value other than the three listed is sent as 20 without an error log.
                default:
                    setBandwidth = "20";
                    break;
            }
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Bandwidth Filter"));
            // For example, with the meter in AC voltage and Filter_3Hz, the text sent is
            // "VOLTage:AC:BANDwidth 3".
            returnValue = common.WriteDevice(functionConfig + ":" + functionMode + ":BANDwidth " + setBandwidth);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Bandwidth Filter."));
            }
        }

        //retrieves the current measurement function and mode for defining the fetch command
        internal override void CurrentFunctionState(ref string config, ref string mode)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying multimeter for current functional configured state"));

            // The read's Errors result is not examined; on a failed read, whatever text is left in
            // value is classified as usual.
            returnValue = common.ReadDevice("FUNCtion?", ref value);
            // Replies mentioning CURR or VOLT are sorted by these four substring tests. For each
            // measurand the AC test comes first, so any text containing both VOLT and AC, such as
            // "VOLT:AC", yields VOLTage and AC.
            if ((value.ToUpper().Contains("CURR")) & (value.ToUpper().Contains("AC")))
            {
                config = "CURRent";
                mode = "AC";
            }
            else if ((value.ToUpper().Contains("CURR")) & (!value.ToUpper().Contains("DC")))
            {
                config = "CURRent";
                mode = "DC";
            }
            else if ((value.ToUpper().Contains("VOLT")) & (value.ToUpper().Contains("AC")))
            {
                config = "VOLTage";
                mode = "AC";
            }
            else if ((value.ToUpper().Contains("VOLT")) & (!value.ToUpper().Contains("DC")))
            {
                config = "VOLTage";
                mode = "DC";
            }
            else if (value.ToUpper().Equals("RES"))
            {
                config = "RESistance";
                mode = "";
            }
            else if (value.ToUpper().Equals("FRES"))
            {
                config = "FRESistance";
                mode = "";
            }
            else if (value.ToUpper().Equals("FREQ"))
            {
                config = "FREQuency";
                mode = "";
            }
            else if (value.ToUpper().Equals("PER"))
            {
                config = "PERiod";
                mode = "";
            }
            else if (value.ToUpper().Equals("DIOD"))
            {
                config = "DIODe";
                mode = "";
            }
            else
            {
                // Only logs; config and mode keep the caller's values, so callers go on to build
                // commands from an empty config and a mode of "DC".
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value + " has not been programmed to be recognized in CurrentFunctionState."));
            }
        }
        //sets the Digital Multimeter Power Line Cycles for the current measurement function
        internal override void SetPowerLineCycles(double value)
        {
            Errors returnValue = Errors.NoError;
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);
            if (!functionMode.ToUpper().Contains("AC"))
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Power Line Cycles"));
                // An empty mode, set for resistance, frequency, period and diode, means the
                // subsystem takes NPLC directly, with no mode segment.
                if (string.IsNullOrEmpty(functionMode))
                {
                    // The invariant culture keeps the decimal point a period whatever the
                    // machine's locale: 0.2 in resistance mode is sent as "RESistance:NPLC 0.2",
                    // and in DC voltage the other branch sends "VOLTage:DC:NPLC 0.2".
                    returnValue = common.WriteDevice(functionConfig + ":NPLC " + value.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    returnValue = common.WriteDevice(functionConfig + ":" + functionMode + ":NPLC " + value.ToString(CultureInfo.InvariantCulture));
                }

                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Power Line Cycles."));
                }
            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("Power Line Cycles cannot be set for AC measurement mode"));
            }
        }
        //retrieves the Digital Multimeter Line Cycle setting
        internal override double GetPowerLineCycles()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            string functionConfig = "";
            string functionMode = "DC";
            double returnDouble = 0;


            CurrentFunctionState(ref functionConfig, ref functionMode);
            // In AC mode no query is made and value stays "", which the conversion below turns
            // into -99.
            if (!functionMode.ToUpper().Contains("AC"))
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Power Line Cycles"));

                if (string.IsNullOrEmpty(functionMode))
                {
                    returnValue = common.ReadDevice(functionConfig + ":NPLC?", ref value);
                }
                else
                {
                    returnValue = common.ReadDevice(functionConfig + ":" + functionMode + ":NPLC?", ref value);
                }

                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Power Line Cycles."));
                }
            }

            try
            {
                returnDouble = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                returnDouble = -99;
            }

            return returnDouble;
        }
        //retreives the auto range setting of the DMM
        internal override DMMAutoRange GetAutoRange()
        {
            Errors returnValue = Errors.NoError;
            string readValue = "";
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Auto Range Setting"));//logging

            if (string.IsNullOrEmpty(functionMode))
            {
                returnValue = common.ReadDevice(functionConfig + ":RANGe:AUTO?", ref readValue);
            }
            else
            {
                returnValue = common.ReadDevice(functionConfig + ":" + functionMode + ":RANGe:AUTO?", ref readValue);
            }
            // A failed read is reported as Disabled, the same value a real OFF reply gives, so
            // callers cannot tell the two apart from the result.
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to get the Auto Range setting"));//logging
                return DMMAutoRange.Disabled;
            }
            else
            {
                // Both the keyword and numeric forms of on are accepted; anything else, including
                // "0", "OFF" or an empty reply, maps to Disabled.
                switch (readValue.ToUpper())
                {
                    case "ON":
                        return DMMAutoRange.Enabled;
                    case "1":
                        return DMMAutoRange.Enabled;
                    default:
                        return DMMAutoRange.Disabled;
                }
            }
        }
        //sets the auto range setting of the DMM
        internal override void SetAutoRange(DMMAutoRange range)
        {
            Errors returnValue = Errors.NoError;
            string rangeState = "ON";
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);

            switch (range)
            {
                case DMMAutoRange.Disabled:
                    rangeState = "OFF";
                    break;
                case DMMAutoRange.Enabled:
                    rangeState = "ON";
                    break;
                // An undefined enum value sets InvalidParameterError, which the check below uses
                // to skip the write entirely; the code is only logged, not returned.
                default:
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(range.ToString() + " is not a valid Auto Range setting for this multimeter. Command will not be sent to the device."));
                    returnValue = Errors.InvalidParameterError;
                    break;
            }

            if (returnValue == Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting AutoRange State"));
                // As elsewhere, an empty mode leaves out the mode segment: "RESistance:RANGe:AUTO
                // ON" in place of "VOLTage:DC:RANGe:AUTO ON".
                if (string.IsNullOrEmpty(functionMode))
                {
                    returnValue = common.WriteDevice(functionConfig + ":RANGe:AUTO " + rangeState);
                }
                else
                {
                    returnValue = common.WriteDevice(functionConfig + ":" + functionMode + ":RANGe:AUTO " + rangeState);
                }

                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to set the Auto Range function"));
                }
            }
        }

        //Controls whether the input impedance is fixed at 10M Ohms or set to automatically select 10 or 
        //10G Ohms depeding on range. This is only configurable in DC Voltage measurement mode.
        internal override void SetFixedImpedance(OnOff state)
        {
            Errors returnValue = Errors.NoError;
            string fixedState = "ON";
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);
            // Both tests must pass, so a reply that CurrentFunctionState did not recognise (config
            // left "") is refused here even though mode defaults to "DC".
            if ((functionMode.ToUpper().Contains("DC") & (functionConfig.ToUpper().Contains("VOLT"))))
            {
                // A state that is neither On nor Off leaves fixedState at its starting "ON", so it
                // is written as automatic impedance on.
                switch (state)
                {
                    case OnOff.Off:
                        fixedState = "ON";
                        break;
                    case OnOff.On:
                        fixedState = "OFF";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Fixed Input Impedance"));//logging
                // The command names the DC voltage subsystem directly, because the check above has
                // already confirmed that function. A fixed impedance is automatic impedance off.
                returnValue = common.WriteDevice("VOLTage:DC:IMPedance:AUTO " + fixedState);
                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Fixed Input Impedance."));//logging
                }
            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("Fixed Input Impedance can only be used in DC Voltage function settings"));
            }
        }

        //Indicates whether the input impedance is fixed at 10M Ohms or set to automatically select 10 or 
        //10G Ohms depeding on range. This is only configurable in DC Voltage measurement mode.
        internal override OnOff GetFixedImpedance()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            OnOff state = OnOff.Off;
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);
            // Uses the same DC-voltage gate as SetFixedImpedance; outside that function no query
            // is sent and Off is returned.
            if ((functionMode.ToUpper().Contains("DC") & (functionConfig.ToUpper().Contains("VOLT"))))
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying Fixed Input Impedance"));//logging
                returnValue = common.ReadDevice("VOLTage:DC:IMPedance:AUTO?", ref value);
                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Fixed Input Impedance."));//logging
                }
                // Automatic impedance off means a fixed impedance. A reply other than ON/1 or OFF/0,
                // including an empty one after a failed read, leaves state at Off.
                switch (value.ToUpper())
                {
                    case "ON":
                    case "1":
                        state = OnOff.Off;
                        break;
                    case "OFF":
                    case "0":
                        state = OnOff.On;
                        break;
                }
            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("Fixed Input Impedance can only be used in DC Voltage function settings"));
                state = OnOff.Off;
            }
            return state;
        }

        //enables/disables the Digital Multimeter state
        internal override void SetBeep(DMMBeepControl beep)
        {
            Errors returnValue = Errors.NoError;
            string beepState = "OFF";

            switch (beep)
            {
                case DMMBeepControl.Off:
                    beepState = "OFF";
                    break;
                case DMMBeepControl.On:
                    beepState = "ON";
                    break;
            }
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting the Beeper State"));
            returnValue = common.WriteDevice("SYStem:BEEPer:STATe " + beepState);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while trying to set the DVM Beeper"));
            }
        }
        //retrieves the Digital Multimeter state
        internal override DMMBeepControl GetBeep()
        {
            Errors returnValue = Errors.NoError;
            // Starts as "OFF", so the text compared below stays "OFF" if the read does not replace
            // it.
            string value = "OFF";

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying for the Beeper setting"));
            returnValue = common.ReadDevice("SYStem:BEEPer:STATe?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while trying to query the DVM Beeper"));
            }

            // ON and 1 mean on; OFF, "0", an empty reply and any other text all give Off.
            switch (value.ToUpper())
            {
                case "OFF":
                    return DMMBeepControl.Off;
                case "ON":
                case "1":
                    return DMMBeepControl.On;
                default:
                    return DMMBeepControl.Off;
            }
        }

        internal override string QuerySystemRegister(string cmd, string registerType, string[] enumArray)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int intValue = 0;
            StringBuilder tempString = new StringBuilder();
            tempString.Append("");

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying the " + registerType + " Register"));//logging
            returnValue = common.ReadDevice(cmd, ref value);

            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to get the " + registerType + " Register value"));//logging
            }
            // The reply must be a decimal integer. Empty or non-numeric text, for example after a
            // failed read, decodes as 0.
            try
            {
                intValue = Convert.ToInt32(value);
            }
            catch
            {
                intValue = 0;
            }
            //build return string
            for (int x = 0; x <= 15; x++)
            {
                if (binaryLibrary.BitState(intValue, x) == true)
                {
                    if (tempString.Length == 0)
                    {
                        tempString.Append(enumArray[x]);
                    }
                    else
                    {
                        tempString.Append(";" + enumArray[x]);
                    }
                }
            }
            // A value of 0, including the 0 substituted for an unreadable reply, gives the literal
            // text "NoError" in place of an empty string.
            if (tempString.Length == 0)
                tempString.Append("NoError");
            return tempString.ToString();
        }


        internal override void GetStatusByteEnumNames(ref string[] namesArray)
        {
            namesArray = Enum.GetNames(typeof(DMMStatusByteRegister));
        }

        internal override void GetStandardRegisterEnumNames(ref string[] namesArray)
        {
            namesArray = Enum.GetNames(typeof(DMMStandardEventRegister));
        }
        internal override void SendClearStatusByte()
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Clearing the Status Byte"));//logging
            returnValue = common.WriteDevice("*CLS");
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));//logging
            }
        }


        internal override void SetAutoZero(DMMAutoZeroMode state)
        {
            Errors returnValue = Errors.NoError;
            string zeroState = "";
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);

            // An exact comparison with "AC", whereas the NPLC methods use Contains; for the values
            // CurrentFunctionState produces (AC, DC, "" or the caller's "DC"), the two tests give
            // the same answer.
            if (functionMode.ToUpper() != "AC")
            {
                switch (state)
                {
                    case DMMAutoZeroMode.On:
                        zeroState = "ZERO:AUTO ON";
                        break;
                    case DMMAutoZeroMode.Off:
                        zeroState = "ZERO:AUTO OFF";
                        break;
                    case DMMAutoZeroMode.Once:
                        zeroState = "ZERO:AUTO ONCE";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting the Auto Zero State"));

                // For example, DC voltage with Once sends "VOLTage:DC:ZERO:AUTO ONCE", while
                // resistance with On sends "RESistance:ZERO:AUTO ON".
                if (string.IsNullOrEmpty(functionMode))
                {
                    returnValue = common.WriteDevice(functionConfig + ":" + zeroState);
                }
                else
                {
                    returnValue = common.WriteDevice(functionConfig + ":" + functionMode + ":" + zeroState);
                }

                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to set the Auto Zero function"));
                }
            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(functionConfig.ToUpper() + "[" + functionMode.ToUpper() + "] is an invalid Auto Zero state setting."));                
            }
        }

        internal override DMMAutoZeroMode GetAutoZero()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            string functionConfig = "";
            string functionMode = "DC";
            CurrentFunctionState(ref functionConfig, ref functionMode);
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying for Auto Zero State"));//logging
            if (functionMode.ToUpper() != "AC")
            {
                if (string.IsNullOrEmpty(functionMode))
                {
                    returnValue = common.ReadDevice(functionConfig + ":ZERO:AUTO?", ref value);
                }
                else
                {
                    returnValue = common.ReadDevice(functionConfig + ":" + functionMode + ":ZERO:AUTO?", ref value);
                }

                if (returnValue != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the Auto Zero state"));//logging
                }
                // Any reply other than ON, 1 or ONCE, including an empty one, is reported as Off.
                switch (value.ToUpper())
                {
                    case "ON":
                    case "1":
                        return DMMAutoZeroMode.On;
                    case "ONCE":
                        return DMMAutoZeroMode.Once;
                    default:
                        return DMMAutoZeroMode.Off;
                }
            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(functionConfig.ToUpper() + "[" + functionMode.ToUpper() + "] is an invalid Auto Zero state query."));
                return DMMAutoZeroMode.Off;
            }
        }


        //fetches the internally stored reading, and converts into a returnable format
        internal override string FetchInternalMeasurement()
        {
            Errors returnValue = Errors.NoError;
            string value = "";

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Retrieving internal device measurement"));
            returnValue = common.ReadDevice("FETCh?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the internal measured value"));//logging
            }
            return value;
        }
        //fetches the internally stored reading, and converts into a returnable format
        internal override void FetchInternalMeasurement(ref double[] resultArray)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            // Starts at -1 because it is incremented before each store, so the first field lands
            // in index 0.
            int dataChannel = -1;
            int numberOfCols = 1;
            char seperator = ',';

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Taking a measurement reading"));//logging
            returnValue = common.ReadDevice("FETCH?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                numberOfCols = common.numCols(value, seperator.ToString());
                // When common.numCols reports more than one column, the reply is split on commas.
                // For example, "1.5E+00,2.0E+00" fills resultArray[0] with 1.5 and resultArray[1]
                // with 2.0.
                if (numberOfCols > 1)
                {
                    foreach (string stringValue in value.Split(seperator))
                    {
                        dataChannel++;
                        resultArray[dataChannel] = Convert.ToDouble(stringValue, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // A single field is converted whole and stored only in resultArray[0].
                    resultArray[0] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
            }
            catch (InvalidCastException ice)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ice.Message.ToString()));
            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ex.Message.ToString()));
            }
        }
        //fetches the internally stored reading, and converts into a returnable format
        internal override void FetchInternalMeasurement(ref string[] resultArray)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int numberOfCols = 1;
            char seperator = ',';

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Taking a measurement reading"));//logging
            returnValue = common.ReadDevice("FETCH?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                numberOfCols = common.numCols(value, seperator.ToString());
                if (numberOfCols > 1)
                {
                    // With several fields, the caller's array reference is replaced by the result
                    // of Split, so its length becomes the field count whatever size was passed in.
                    resultArray = value.Split(seperator);
                }
                else
                {
                    // A single reply is written into element 0 of the existing array. A null or
                    // empty array throws, and the catch below logs it.
                    resultArray[0] = value;
                }
            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ex.Message.ToString()));
            }
        }
        //fetches the internally stored reading, and converts into a returnable format
        internal override double GetMeasuredValue()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            double returnDouble = 0;


            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Taking a measurement reading"));//logging
            returnValue = common.ReadDevice("READ?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                returnDouble = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                returnDouble = 0;
            }
            return returnDouble;
        }
        //fetches the internally stored reading, and converts into a returnable format
        internal override void GetMeasuredValue(ref double[] resultArray)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int dataChannel = -1;
            int numberOfCols = 1;
            char seperator = ',';

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Taking a measurement reading"));//logging
            returnValue = common.ReadDevice("READ?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                numberOfCols = common.numCols(value, seperator.ToString());
                if (numberOfCols > 1)
                {
                    foreach (string stringValue in value.Split(seperator))
                    {
                        dataChannel++;
                        resultArray[dataChannel] = Convert.ToDouble(stringValue, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    resultArray[0] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
            }
            catch (InvalidCastException ice)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ice.Message.ToString()));
            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ex.Message.ToString()));
            }
        }
        //fetches the internally stored reading, and converts into a returnable format
        internal override void GetMeasuredValue(ref string[] resultArray)
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int numberOfCols = 1;
            char seperator = ',';

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Taking a measurement reading"));//logging
            returnValue = common.ReadDevice("READ?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the measured value"));
            }
            try
            {
                numberOfCols = common.numCols(value, seperator.ToString());
                if (numberOfCols > 1)
                {
                    resultArray = value.Split(seperator);
                }
                else
                {
                    resultArray[0] = value;
                }
            }
            catch (Exception ex)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while getting a measured value. " + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Returns the count from DATA:POINts?, or 0 when the reply is empty or not an integer, so
        /// 0 covers both an empty store and a failed read.
        /// </summary>
        internal override int GetNumberofInternalReadings()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int intValue = 0;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Number of Internally stored Readings"));//logging
            returnValue = common.ReadDevice("DATA:POINts?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the number of internally stored readings"));//logging
            }
            try
            {
                intValue = Convert.ToInt32(value);
            }
            catch
            {
                intValue = 0;
            }
            return intValue;
        }

        /// <summary>
        /// Returns the ROUTE:TERMINALS? reply as raw text with no mapping to an enum.
        /// </summary>
        internal override string GetTerminalState()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Terminal State Setting"));//logging
            returnValue = common.ReadDevice("ROUTE:TERMINALS?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the terminal state setting"));//logging
            }
            return value;
        }

        /// <summary>
        /// Returns one SYSTEM:ERROR? reply as raw text; each call issues one query, and the text is
        /// not parsed.
        /// </summary>
        internal override string GetSystemErrorMessage()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying for System Error Message"));
            returnValue = common.ReadDevice("SYSTEM:ERROR?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the system error message"));
            }
            return value;
        }
        /// <summary>
        /// Writes SYSTem:PRESet and only logs a write failure.
        /// </summary>
        internal override void PresetDevice()
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Presetting to Default Values"));
            returnValue = common.WriteDevice("SYSTem:PRESet");
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to preset the device"));//logging
            }
        }

        /// <summary>
        /// Writes TRIGger:DELay:AUTO with ON or OFF.
        /// </summary>
        internal override void SetAutoDelayMode(OnOff delayMode)
        {
            Errors returnValue = Errors.NoError;
            string mode = "";
            switch (delayMode)
            {
                case OnOff.On:
                    mode = "ON";
                    break;
                case OnOff.Off:
                    mode = "OFF";
                    break;
            }
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting auto delay trigger"));//logging
            returnValue = common.WriteDevice("TRIGger:DELay:AUTO " + mode);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to Set the Auto Delay Mode"));//logging
            }
        }
        internal override OnOff GetAutoDelayMode()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query for Auto Delay Mode Setting"));//logging
            // On a failed read the reply left in value is still mapped, so a failed query reads as
            // Off.
            returnValue = common.ReadDevice("TRIGger:DELay:AUTO?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to Query for the Auto Delay Mode"));//logging
            }
            // Only an "ON" or "1" reply counts as enabled.
            switch (value.ToUpper())
            {
                case "ON":
                case "1":
                    return OnOff.On;
                default:
                    return OnOff.Off;
            }
        }

        /// <summary>
        /// Writes INITiate and only logs a write failure.
        /// </summary>
        internal override void InitiateTriggerEvent()
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Initiating a trigger event"));//logging
            returnValue = common.WriteDevice("INITiate");
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to Initiate a trigger event"));//logging
            }
        }
        /// <summary>
        /// Clamps the delay to 0 through 3600 seconds before writing it: -1 becomes 0, 5000 becomes
        /// 3600, and 2.5 is sent as "TRIGger:DELay 2.5". A NaN argument fails both comparisons and
        /// is written as "NaN".
        /// </summary>
        internal override void SetDelaySec(double delay)
        {
            Errors returnValue = Errors.NoError;
            int minDelaySec = 0;
            int maxDelaySec = 3600;
            if (delay < minDelaySec)
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Passed in delay value is too small, using minimum allowable value"));
                delay = minDelaySec;
            }
            if (delay > maxDelaySec)
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Passed in delay value is too large, using maximum allowable value"));
                delay = maxDelaySec;
            }

            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Trigger Delay in units of Seconds"));
            returnValue = common.WriteDevice("TRIGger:DELay " + delay.ToString(CultureInfo.InvariantCulture));
        }
        //returns the delay setting in seconds of the multimeter.
        internal override double GetDelaySec()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            double valueD = -99;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying Delay Setting"));//logging
            returnValue = common.ReadDevice("TRIGger:DELay?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the Delay setting"));//logging
            }
            try
            {
                valueD = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch { }

            return valueD;
        }

        //sets the trigger source for the multimeter
        internal override void SetTriggerSource(DMMTriggerSource source)
        {
            Errors returnValue = Errors.NoError;
            string triggerSource = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Trigger Source"));
            switch (source)
            {
                case DMMTriggerSource.Bus:
                    triggerSource = "BUS";
                    break;
                case DMMTriggerSource.External:
                    triggerSource = "EXTERNAL";
                    break;
                case DMMTriggerSource.Immediate:
                    triggerSource = "IMMEDIATE";
                    break;
            }

            returnValue = common.WriteDevice("TRIGger:SOURce " + triggerSource);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the trigger source"));
            }
        }
        //returns the trigger source for the multimeter
        internal override DMMTriggerSource GetTriggerSource()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Trigger Source setting"));//logging
            returnValue = common.ReadDevice("TRIGger:SOURce?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the trigger source setting"));
            }
            switch (value.ToUpper())
            {
                case "BUS":
                    return DMMTriggerSource.Bus;
                case "EXTERNAL":
                case "EXT":
                    return DMMTriggerSource.External;
                case "IMMEDIATE":
                case "IMM":
                    return DMMTriggerSource.Immediate;
                // Any unrecognised or empty reply, including one after a failed read, is reported
                // as Immediate.
                default:
                    return DMMTriggerSource.Immediate;
            }
        }
        //sets the number of samples to be taken in a single triggered measurement event
        internal override void SetSampleCount(int value)
        {
            Errors returnValue = Errors.NoError;
            int minRange = 1;
            int maxRange = 50000;
            if (value < minRange)
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Passed in Sample Count value is too small, using minimum allowable value"));
                value = minRange;
            }
            if (value > maxRange)
            {
                common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Passed in Sample Count value is too large, using maximum allowable value"));
                value = maxRange;
            }
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting Trigger Sample Count"));
            returnValue = common.WriteDevice("SAMPle:COUNt " + value.ToString());
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Sample Count"));//logging
            }
        }
        /// <summary>
        /// Returns the SAMPle:COUNt? reply as an integer. The empty catch keeps 0 for an empty or
        /// non-numeric reply, a value SetSampleCount never writes.
        /// </summary>
        internal override int GetSampleCount()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            int intValue = 0;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Query Sample Count setting"));//logging
            returnValue = common.ReadDevice("SAMPle:COUNt?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the sample count setting"));
            }
            try
            {
                intValue = Convert.ToInt32(value);
            }
            catch { }

            return intValue;
        }

        internal override void SetOperationComplete(bool value)
        {
            Errors returnValue = Errors.NoError;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Setting operation complete "));
            // *OPC takes no parameter, so the flag is not sent.
            returnValue = common.WriteDevice("*OPC");
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Operation Complete state"));//logging
            }
        }
        internal override bool GetOperationComplete()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            bool boolVal = false;
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying for operation complete"));//logging
            returnValue = common.ReadDevice("*OPC?", ref value);
            if (returnValue != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query for the operation complete state"));//logging
            }
            if (value.Equals("1"))
            {
                boolVal = true;
            }
            return boolVal;
        }

        internal override string GetFunctionalState()
        {
            Errors returnValue = Errors.NoError;
            string value = "";
            common.LogDebugInfo(LogVerbosityEnum.Minimal, common.createLogMessage("Querying multimeter for current functional configured state"));

            returnValue = common.ReadDevice("CONFigure?", ref value);
            if (returnValue != Errors.NoError) common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the functional setting of the DVM."));
            return value;
        }

    }

}
