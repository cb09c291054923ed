/*
 * Exposes baseband I/Q adjustments, burst and I/Q calibration control, and custom
 * arbitrary-waveform output settings as properties that exchange SCPI-style text commands with the
 * device through a shared common library. Each getter logs a Diagnostics2 message and sends a
 * query ending in "?". It then either parses the reply as an invariant-culture number, scaling it
 * for some units, or maps a short mnemonic reply onto an enum value. Each setter turns the value
 * into a command string, with a unit suffix where one applies, and writes it.
 * ConfigureUserIQCalibrationMHz chains three writes and packs their failures into a bit mask. The
 * custom-arb class gets its collaborators from Initialize, which has to run before any of its
 * properties are used.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{

    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public partial class EsgRfSrcBaseBand_xx : EsgRfSrcBaseBand
        {
            
            internal int totalBits = 15;

            // query the current setting for the quadrature origin offset in percentage
            public override double QOffsetAdjustmentPercent
            {
                // Reads the quadrature origin offset. It sends the query, and if ReadDevice
                // reports NoError it parses the reply text unscaled as a percentage. Every numeric
                // getter in this class follows the same read, check and parse sequence; only the
                // command and the scale factor change.
                get
                {
                    // Starts empty so readValue is initialized before it is passed by ref;
                    // ReadDevice is expected to fill it with the reply text.
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query the current programmed origin offset for the internally generated Quadrature-phase signal in %."));
                    error = common.ReadDevice(":DM:IQAD:QOFF?", ref readValue);
                    // On a failed read the Errors value is converted to a double and returned in
                    // place of a reading, so the caller receives the enum's underlying number
                    // rather than a measured value. The other numeric getters below do the same.
                    if(error == Errors.NoError)
                    {
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Formats the value with InvariantCulture and appends "%" with no space, so 2.5 is
                // written as ":DM:IQAD:QOFF 2.5%". The setter adds no range check of its own.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "%";
                    
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set the origin offset for the internally generated Quadrature-phase signal in %."));
                    // set the desired origin offset
                    error = common.WriteDevice(":DM:IQAD:QOFF " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the I/Q Gain Balance adjustment in dB
            public override double IQGainBalanceAdjustmentDB
            {
                // Reads the I/Q gain balance and returns the parsed reply unscaled, as decibels.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query I/Q Gain Balance in dB."));
                    error = common.ReadDevice(":DM:IQAD:GAIN?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Appends "DB" directly to the invariant-culture number, so -0.5 is written as
                // ":DM:IQAD:GAIN -0.5DB".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "DB";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set I/Q Gain Balance in DB."));
                    // set the desired gain balance
                    error = common.WriteDevice(":DM:IQAD:GAIN " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the Quadrature Angle in degrees
            public override double QuadratureAngleAdjustmentDeg
            {
                // Reads the quadrature skew setting and returns it unscaled, as degrees.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query Quadrature Angle Adjustment in deg."));
                    error = common.ReadDevice(":DM:IQAD:QSKEW?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Appends "DEG" to the number, so 1.2 is written as ":DM:IQAD:QSKEW 1.2DEG".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "DEG";
                    
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set Quadrature Angle Adjustment in Deg."));
                    // set the desired Quadrature Angle
                    error = common.WriteDevice(":DM:IQAD:QSKEW " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the IQ Skew 
            public override double IQSkewAdjustmentPSec
            {
                // Reads the internal I/Q skew. Unlike the getters above, it scales the parsed
                // reply before returning it, as the comment inside shows.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query IQ Skew in psec."));
                    error = common.ReadDevice(":DM:IQAD:SKEW?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // The reply is multiplied by 1e12 before being returned as picoseconds. For
                        // example, a reply of 0.000000000005 becomes 5.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1e12;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Sends the picosecond value as given with a PSEC suffix, so 5 is written as
                // ":DM:IQAD:SKEW 5PSEC". The setter does not apply the 1e12 factor; only the
                // getter does.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "PSEC";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set IQ Skew Rate in psec."));
                    // set the desired internal Skew Rate
                    error = common.WriteDevice(":DM:IQAD:SKEW " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the IQ Delay 
            public override double IqDelayAdjustmentPSec
            {
                // Reads the I/Q delay and scales the reply to picoseconds in the same way as the
                // skew getter.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query IQ Delay in psec."));
                    error = common.ReadDevice(":DM:IQAD:DELAY?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // Same scaling as the skew getter: the reply is multiplied by 1e12, so a
                        // reply of 0.00000000002 is returned as 20.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1e12;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Writes the picosecond value as given with a PSEC suffix, so 20 becomes
                // ":DM:IQAD:DELAY 20PSEC".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "PSEC";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set IQ delay in psec."));
                    // set the desired IQ delay
                    error = common.WriteDevice(":DM:IQAD:DELAY " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }


            // query the current setting for the external I input voltange
            public override double ExtIOffsetAdjustmentMVolt
            {
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query the offset voltage applied to the Ext I Input in mV."));
                    error = common.ReadDevice(":DM:IQAD:EXT:IOFFSET?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // Multiplies the reply by 1000 to match the millivolt scale of the
                        // property and of the MV suffix the setter sends. For example, a reply of
                        // 0.012 is returned as 12.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1000;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Sends the millivolt value as given with an MV suffix, so 12 is written as
                // ":DM:IQAD:EXT:IOFFSET 12MV".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "MV";


                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set voltage to be applied to Ext I Input in mV."));
                    // set the desired external I offset
                    error = common.WriteDevice(":DM:IQAD:EXT:IOFFSET " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the external Q input voltange
            public override double ExtQOffsetAdjustmentMVolt
            {
                // Reads the offset for the external Q input. It mirrors the I-input getter but
                // uses the QOFFSET query.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query the offset voltage applied to the Ext Q Input in mV."));
                    error = common.ReadDevice(":DM:IQAD:EXT:QOFFSET?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // Applies the same factor of 1000 as the I-input getter, so a reply of
                        // -0.003 is returned as -3.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1000;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Writes with an MV suffix, so -3 becomes ":DM:IQAD:EXT:QOFFSET -3MV".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "MV";
                    

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set voltage to be applied to Ext Q Input in mV."));
                    // set the desired external Q offset
                    error = common.WriteDevice(":DM:IQAD:EXT:QOFFSET " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }

            // query the current setting for the external input quadrature angle
            public override double ExtInputQuadratureAngleAdjust
            {
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query Ext Input Quadrature Angle Adjustment."));
                    // This getter queries the external quadrature skew and returns the reply
                    // without scaling.
                    error = common.ReadDevice(":DM:IQAD:EXT:QSKEW?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Sends the bare number with no unit suffix, unlike the other numeric setters
                // here, so 3 is written as ":DM:IQAD:EXT:QSKEW 3". The getter returns the reply
                // unscaled, so both directions use the same number.
                set
                {
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set Ext Quadrature Angle Adjustment (no units)."));
                    // set the desired external Quadrature skew
                    error = common.WriteDevice(":DM:IQAD:EXT:QSKEW " + value.ToString(CultureInfo.InvariantCulture));
                    
                }
            }

            // query the current setting for the external common mode I/Q offset range
            public override EsgRfSrcIqOffsetRange CommonModeIQOffsetRange
            {
                // Maps the reply onto a range by exact, case-sensitive string comparison. Only
                // "COAR" and "FINE" are recognized, and any other text maps to coarse, including
                // an empty reply or one with extra characters. The mapping depends on readValue
                // alone.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Get selected range for Common Modde I/Q Offset."));
                    error = common.ReadDevice(":DM:IQAD:EXT:CMRANGE?", ref readValue);

                    switch (readValue)
                    {
                        case "COAR":
                            return EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_COARSE;
                        case "FINE":
                            return EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_FINE;
                        default:
                            return EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_COARSE;
                    }
                }
                // UnitString starts as "COAR", so an enum value that matches neither case still
                // writes coarse. The mnemonics written here are the same ones the getter
                // recognizes, so a value set here reads back unchanged.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "COAR";

                    switch (value)
                    {
                        case EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_COARSE:
                            UnitString = "COAR";
                            break;
                        case EsgRfSrcIqOffsetRange.ESGRFSRC_IQ_OFFSET_FINE:
                            UnitString = "FINE";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set the range of the Common Mode I/Q Offset"));
                    // The mnemonic is written as a bare keyword after a single space, for example
                    // ":DM:IQAD:EXT:CMRANGE FINE".
                    error = common.WriteDevice(":DM:IQAD:EXT:CMRANGE " + UnitString);
                    
                }
            }
            // query the current setting for the external common mode I/Q offset in Volts
            public override double CommonModeIQOffsetVolts
            {
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query Commn mode voltage applied to I and Q connectors."));
                    error = common.ReadDevice(":DM:IQAD:EXT:COFF?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Appends "V" to the number, so 0.25 is written as ":DM:IQAD:EXT:COFF 0.25V". The
                // getter and setter share a volts scale.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "V";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set the Common mode offset voltage to be applied to the I and Q output connectors."));
                    // set the desired common mode offset
                    error = common.WriteDevice(":DM:IQAD:EXT:COFF " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }
            }


            
            // query the current setting for the external I and I-bar differential mode offset in mV
            public override double DifferentialModeIOffsetMVolt
            {
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query the differential mode Offset voltage being applied to the I and I-bar output connectors."));
                    error = common.ReadDevice(":DM:IQAD:EXT:DIOFFSET?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // The reply is multiplied by 1000 to return millivolts; a reply of 0.05
                        // is returned as 50.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1000;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Sends the millivolt value with an MV suffix, so 50 becomes
                // ":DM:IQAD:EXT:DIOFFSET 50MV". The getter's factor of 1000 gives back the same
                // 50.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "MV";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set differential offset voltage to be applied to I and I-bar connectors."));
                    // set the desired differential I offset
                    error = common.WriteDevice(":DM:IQAD:EXT:DIOFFSET " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }

            }


            // query the current setting for the external Q and Q-bar differential mode offset in mV
            public override double DifferentialModeQOffsetMVolt
            {
                // Reads the differential offset between Q and Q-bar in millivolts, in the same way
                // as the I/I-bar getter but with the DQOFFSET query.
                get
                {
                    String readValue = "";
                    Errors error = Errors.NoError;
                    double queryValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query the differential mode Offset voltage being applied to the Q and Q-bar output connectors."));
                    error = common.ReadDevice(":DM:IQAD:EXT:DQOFFSET?", ref readValue);
                    if (error == Errors.NoError)
                    {
                        // The reply is multiplied by 1000 to return millivolts; a reply of 0.02
                        // is returned as 20.
                        queryValue = System.Convert.ToDouble(readValue, CultureInfo.InvariantCulture) * 1000;
                        return (queryValue);
                    }
                    else
                        return Convert.ToDouble(error);
                }
                // Writes with an MV suffix, so 20 becomes ":DM:IQAD:EXT:DQOFFSET 20MV".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "MV";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set differential offset voltage to be applied to Q and Q-bar connectors."));
                    // set the desired differential Q offset
                    error = common.WriteDevice(":DM:IQAD:EXT:DQOFFSET " + value.ToString(CultureInfo.InvariantCulture) + UnitString);
                    
                }


            }

            // query the current setting of internal phase polarity of in-phase and quadrature signal paths
            public override EsgRfSrcPhasePolarity InternalPhasePolarity
            {
                // Maps the polarity reply by exact string match. "INV" is the only reply that
                // yields inverted; every other text, an empty reply included, falls through to
                // normal.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Get current internal phase polarity setting between I and Q."));
                    error = common.ReadDevice(":DM:POL?" , ref readValue);

                    switch (readValue)
                    {
                        case "NORM ":
                            return EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_NORMAL;
                        case "INV":
                            return EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_INVERTED;
                        default:
                            return EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_NORMAL;
                    }
                }
                // UnitString starts as "NORM", so any enum value other than the two listed writes
                // normal polarity. For example, inverted is written as ":DM:POL INV".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "NORM";

                    switch (value)
                    {
                        case EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_NORMAL:
                            UnitString = "NORM";
                            break;
                        case EsgRfSrcPhasePolarity.ESGRFSRC_PHASE_POLARITY_INVERTED:
                            UnitString = "INV";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set selected internal phase polarity between I and Q."));
                    error = common.WriteDevice(":DM:POL " + UnitString);
                    
                }
            }

            // get the Burst Envelope on/off status
            public override EsgRfSrcOnOff BurstEnvelopeState
            {
                // Maps the burst state reply by exact match: "1" gives on and "0" gives off. Any
                // other text gives on, including an empty reply or a keyword reply such as "ON".
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Get status of the Burst Envelope modulator"));
                    error = common.ReadDevice(":BURS:STAT?" , ref readValue);

                    switch (readValue)
                    {
                        case "1":
                            return EsgRfSrcOnOff.ESGRFSRC_ON;
                        case "0":
                            return EsgRfSrcOnOff.ESGRFSRC_OFF;
                        default:
                            return EsgRfSrcOnOff.ESGRFSRC_ON;
                    }
                }
                // Here the fallback is "OFF", the opposite of the getter's on fallback. An enum
                // value outside the two cases therefore turns the burst envelope off, and if read
                // back with an unrecognized reply it would report on.
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "OFF";
                    

                    switch (value)
                    {
                        case EsgRfSrcOnOff.ESGRFSRC_ON:
                            UnitString = "ON";
                            break;
                        case EsgRfSrcOnOff.ESGRFSRC_OFF:
                            UnitString = "OFF";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set selected state of the Burst Envelope Modulator."));
                    error = common.WriteDevice(":BURS:STAT " + UnitString);
                    
                }
            }



            // set the type I/Q calibration to be performed 
            public override EsgRfSrcIqCalType ExecuteIQCal
            {
                // Write-only. Assigning a value starts a calibration immediately, and there is no
                // getter to read the last type back. The type becomes the final element of the
                // command path rather than an argument, so DC writes ":CAL:IQ:DC". Any unlisted
                // enum value runs the full calibration because UnitString starts as "FULL".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "FULL";

                    switch (value)
                    {
                        case EsgRfSrcIqCalType.ESGRFSRC_IQ_CAL_DC:
                            UnitString = "DC";
                            break;
                        case EsgRfSrcIqCalType.ESGRFSRC_IQ_CAL_USER:
                            UnitString = "USER";
                            break;
                        case EsgRfSrcIqCalType.ESGRFSRC_IQ_CAL_FULL:
                            UnitString = "FULL";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Initiate I/Q calibration is selected frequency mode"));
                    error = common.WriteDevice(":CAL:IQ:" + UnitString);
                    
                }
            }


            // configures the frequency band over which I/Q calibration is performed
            public override int ConfigureUserIQCalibrationMHz(double StartFreq, double EndFreq)
            {
                // Every write is attempted in a fixed order: start frequency, stop frequency, then
                // the user-calibration trigger. A failure in an earlier write does not stop the
                // later ones, so the trigger is still sent even if the band limits were rejected.
                // Each error is kept separately so the return value can report which step failed.
                Errors error1 = Errors.NoError;
                Errors error2 = Errors.NoError;
                Errors error3 = Errors.NoError;
                
                common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set IQ Cal starting frequency"));
                // The frequency is sent with an MHZ suffix, so StartFreq and EndFreq are taken in
                // megahertz; 2400.5 is sent as ":CAL:IQ:START 2400.5MHZ".
                error1 = (common.WriteDevice(":CAL:IQ:START " + StartFreq.ToString(CultureInfo.InvariantCulture) + "MHZ"));
                common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set IQ Cal ending frequency"));
                // EndFreq is formatted the same way as StartFreq, with InvariantCulture and an MHZ
                // suffix, so 2480 is written as ":CAL:IQ:STOP 2480MHZ".
                error2 = (common.WriteDevice(":CAL:IQ:STOP " + EndFreq.ToString(CultureInfo.InvariantCulture) + "MHZ"));
                common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Initiate User configured IQ Calibration"));
                // The trigger is sent last so the calibration runs over the band written by the
                // two previous commands. If the order were reversed, it would use whatever band
                // was set before.
                error3 = (common.WriteDevice(":CAL:IQ:USER "));
                int setReset = 0;
                int error1Value = 0;
                int error2Value = 0;
                int error3Value = 0;
                // Each failed write becomes a 0-or-1 flag, whatever the specific Errors value was,
                // so the mask reports only which step failed, not why.
                if (error1 != Errors.NoError) error1Value = 1;
                if (error2 != Errors.NoError) error2Value = 1;
                if (error3 != Errors.NoError) error3Value = 1;
                // Packs the flags into bits. The start write is bit 0 (value 1), the stop write is
                // bit 1 (value 2) and the trigger is bit 2 (value 4). Math.Pow on these small
                // exponents returns exactly 1.0, 2.0 and 4.0, so the int casts lose nothing. For
                // example, if only the stop write fails the result is 2, if the start and trigger
                // writes fail it is 1 + 4 = 5, and if all three fail it is 7.
                setReset = (error3Value * (int)Math.Pow(2.0, 2.0)) + (error2Value * (int)Math.Pow(2.0, 1.0)) + (error1Value * (int)Math.Pow(2.0, 0.0));
 

                // Zero means all three writes reported NoError. Any nonzero value can be decoded
                // bit by bit as described above.
                return setReset;
            }

        }

        public partial class EsgRfSrcCustomArb_xx : EsgRfSrcCustomArb
        {
            /// <summary>
            /// Holds the hosting source passed to Initialize. It stays null until Initialize runs.
            /// </summary>
            internal IESGRfSource BaseClass;

            /// <summary>
            /// The helper that every property in this class uses for logging and for device reads
            /// and writes. It is assigned only in Initialize, so it is null before that call.
            /// </summary>
            Agilent.Etms.Drivers.Interfaces.CommonLibrary_xx common;
            /// <summary>
            /// Holds the direct I/O interface passed to Initialize.
            /// </summary>
            internal IDirectIO DIO;

            /// <summary>
            /// Must be called before any property of this class is used. Every getter and setter
            /// dereferences common, which otherwise keeps its default null and throws a
            /// NullReferenceException. Calling it again replaces all three references at once.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            // query the modulation on/off status
            public override EsgRfSrcOnOff ModulationOnOff
            {
                // Reports modulation at the RF output as on or off.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query status of Modulation at RF output"));
                    error = common.ReadDevice(":OUTP:MOD:STATE?", ref readValue);

                    // Uses a substring test rather than an exact match. Any reply containing the
                    // character "0" maps to off, while "1", an empty reply or any other text
                    // without a zero maps to on.
                    if (readValue.Contains("0"))
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_OFF;
                    }
                    else
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_ON;
                    }
                }
                // UnitString starts as "ON", so an enum value outside the two cases enables
                // modulation. For example, off is written as ":OUTP:MOD:STATE OFF".
                set
                {
                    Errors error = Errors.NoError;
                    String UnitString = "ON";

                    switch (value)
                    {
                        case EsgRfSrcOnOff.ESGRFSRC_OFF:
                            UnitString = "OFF";
                            break;
                        case EsgRfSrcOnOff.ESGRFSRC_ON:
                            UnitString = "ON";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set modulation state of RF Output"));
                    error = common.WriteDevice(":OUTP:MOD:STATE " + UnitString);
                    
                }
            }

            // query the RF on/off status
            public override EsgRfSrcOnOff RFOnOff
            {
                // Reports the RF output state using the same substring test as ModulationOnOff, so
                // only a reply containing "0" yields off.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query status of RF output"));
                    error = common.ReadDevice("OUTP:STAT?", ref readValue);

                    if (readValue.Contains("0"))
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_OFF;
                    }
                    else
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_ON;
                    }
                }
                // Reads back through "OUTP:STAT?" but writes through the shorter ":OUTP" form, for
                // example ":OUTP OFF". Any enum value other than off writes on.
                set
                {
                    Errors error = Errors.NoError;
                    String UnitString = "ON";

                    switch (value)
                    {
                        case EsgRfSrcOnOff.ESGRFSRC_OFF:
                            UnitString = "OFF";
                            break;
                        case EsgRfSrcOnOff.ESGRFSRC_ON:
                            UnitString = "ON";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set state of RF Output"));
                    error = common.WriteDevice(":OUTP " + UnitString);
                    
                }
            }

            // query the state of digital modulation
            public override EsgRfSrcOnOff DigModulationOnOff
            {
                // Reports the arbitrary-waveform digital modulation state. It uses the same
                // "contains 0 means off" test as the other on/off getters in this class.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query status of Digital Modulation"));
                    error = common.ReadDevice(":RAD:DMOD:ARB?", ref readValue);

                    if (readValue.Contains("0"))
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_OFF;
                    }
                    else
                    {
                        return EsgRfSrcOnOff.ESGRFSRC_ON;
                    }
                }
                // Writes ":RAD:DMOD:ARB ON" or ":RAD:DMOD:ARB OFF", falling back to on for any
                // unlisted enum value.
                set
                {
                    Errors error = Errors.NoError;
                    String UnitString = "ON";

                    switch (value)
                    {
                        case EsgRfSrcOnOff.ESGRFSRC_OFF:
                            UnitString = "OFF";
                            break;
                        case EsgRfSrcOnOff.ESGRFSRC_ON:
                            UnitString = "ON";
                            break;
                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set digital modulation state"));
                    error = common.WriteDevice(":RAD:DMOD:ARB " + UnitString);
                    
                }

            }

            // query the selected custom digital modulator state
            public override EsgRfSrcCustDigMid CustomDigModState
            {
                // Maps the setup reply to a format by exact, case-sensitive match against thirteen
                // mnemonics, from "DEF" through "TETR". Any reply not in the table, an empty one
                // included, maps to the default format, so an unrecognized setup cannot be told
                // apart from the default.
                get
                {
                    Errors error = Errors.NoError;
                    String readValue = "";

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Query source for current state of digital modulation"));
                    error = common.ReadDevice(":RAD:DMOD:ARB:SETUP?", ref readValue);

                    switch (readValue)
                    {
                        
                        case "DEF":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_DEFAULT;
                        case "AC4F":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_APCO25_4FSK;
                        case "ACQP":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_APCO25_QPSK;
                        case "BLUE":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_BLUETOOTH;
                        case "CDPD":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_CDPD;
                        case "DECT":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_DECT;
                        case "EDGE":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_EDGE;
                        case "GSM":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_GSM;
                        case "NADC":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_NADC;
                        case "PDC":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PDC;
                        case "PHS":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PHS;
                        case "PWT":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PWT;
                        case "TETR":
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_TETRA;
                        default:
                            return EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_DEFAULT;
                    }
                }
                // Mirrors the getter's table in reverse, so each listed format round-trips. For
                // example, Tetra is written as "TETR" and a "TETR" reply reads back as Tetra. The
                // default enum value and any unlisted value are both written as "DEF".
                set
                {
                    Errors error = Errors.NoError;
                    string UnitString = "DEF";

                    switch (value)
                    {
                        
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_APCO25_4FSK:
                            UnitString = "AC4F";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_APCO25_QPSK:
                            UnitString = "ACQP";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_BLUETOOTH:
                            UnitString = "BLUE";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_CDPD:
                            UnitString = "CDPD";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_DECT:
                            UnitString = "DECT";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_EDGE:
                            UnitString = "EDGE";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_GSM:
                            UnitString = "GSM";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_NADC:
                            UnitString = "NADC";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PDC:
                            UnitString = "PDC";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PHS:
                            UnitString = "PHS";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_PWT:
                            UnitString = "PWT";
                            break;
                        case EsgRfSrcCustDigMid.ESGRFSRC_CUST_DIG_MID_TETRA:
                            UnitString = "TETR";
                            break;
                        default:
                            UnitString = "DEF";
                            break;

                    }

                    common.LogDebugInfo(LogVerbosityEnum.Diagnostics2, common.createLogMessage("Set desired digital modulation format for source."));
                    // The mnemonic follows a single space, for example ":RAD:DMOD:ARB:SETUP GSM".
                    error = common.WriteDevice(":RAD:DMOD:ARB:SETUP " + UnitString);
                    
                    
                }
            }
        }
    }
}
